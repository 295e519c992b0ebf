namespace TorneTro.Discovery.Mdns.Handlers;

using System.Text.Json;
using TorneTro.Api.Dto;
using TorneTro.Discovery.Mdns.Models;
using TorneTro.Modules;
using TorneTro.Modules.Cache;
using TorneTro.Modules.Models;

/// <summary>
/// Handles devices advertising the Welvitec Workplace discovery service (_welvitec-wpdiscovery._tcp.local).
/// Such a device publishes its Workplace identity in its TXT record, so the information is read from the
/// "txt.*" attributes the module copied from it, with no further query to the device.
/// </summary>
/// <remarks>
/// TXT keys read (case-insensitive): serial/serialnumber/sn, ephemeralId/eid, mac/hwaddr, model/product,
/// fw/firmware/version, family, deviceId, orgId, locationId, proxyHost, proxyIp, proxyPort, proxiedIp,
/// proxiedHost, and cap.&lt;Name&gt;=true|false|1|0 for each capability.
/// </remarks>
internal sealed class WorkplaceServiceHandler : IMdnsServiceHandler
{
    private const string TxtPrefix = "txt.";
    private const string CapabilityPrefix = "cap.";

    private static readonly JsonSerializerOptions JsonOptions = new() { PropertyNameCaseInsensitive = true };

    private Serilog.ILogger? logger;
    private Serilog.ILogger? diagnosticLogger;

    /// <inheritdoc/>
    public string ServiceType => MdnsDiscovery.DefaultServiceType;

    /// <inheritdoc/>
    public string HandlerName => "Workplace";

    /// <inheritdoc/>
    public string DeviceModelVersion => "2.0";

    /// <inheritdoc/>
    public void Initialize(Serilog.ILogger logger, IModuleConfiguration configuration)
    {
        this.logger = logger;
        logger.Information("Workplace handler initialized for {ServiceType}", ServiceType);
    }

    public void UpdateDiagnosticLogger(Serilog.ILogger? diagnosticLogger)
    {
        this.diagnosticLogger = diagnosticLogger;
    }

    /// <inheritdoc/>
    public Task ShutdownAsync(CancellationToken ct)
    {
        logger?.Information("Workplace handler shutting down");
        return Task.CompletedTask;
    }

    /// <inheritdoc/>
    public bool CanHandle(DiscoveredDevice device) =>
        device.BasicAttributes.TryGetValue("mdns.serviceType", out var serviceType)
        && serviceType.Contains(ServiceType, StringComparison.OrdinalIgnoreCase);

    /// <inheritdoc/>
    public Task<(DeviceInformation Information, DevicePresenceStatus Presence)> GetInformationAsync(
        DiscoveredDevice device,
        CancellationToken ct,
        Serilog.ILogger? scopedDiagnosticLogger = null)
    {
        var diagLog = scopedDiagnosticLogger ?? diagnosticLogger;
        var txt = device.BasicAttributes
            .Where(kv => kv.Key.StartsWith(TxtPrefix, StringComparison.OrdinalIgnoreCase))
            .ToDictionary(kv => kv.Key[TxtPrefix.Length..], kv => kv.Value, StringComparer.OrdinalIgnoreCase);
        diagLog?.Debug("Workplace TXT of {Address}: {Txt}", device.IpAddress, string.Join(", ", txt.Select(kv => $"{kv.Key}={kv.Value}")));

        var serial = Txt(txt, "serial", "serialnumber", "sn") ?? string.Empty;
        var ephemeralId = Txt(txt, "ephemeralId", "eid") ?? string.Empty;
        var deviceId = Txt(txt, "deviceId");
        if (serial.Length == 0 && ephemeralId.Length == 0 && string.IsNullOrEmpty(deviceId))
        {
            logger?.Warning("Workplace device at {Address} advertises no serial, ephemeral id or device id", device.IpAddress);
            return Task.FromResult((new DeviceInformation
            {
                UniqueId = device.IpAddress,
                Hostname = device.Hostname,
                ProvidedBy = HandlerName,
            }, DevicePresenceStatus.BadData));
        }

        var capabilities = txt
            .Where(kv => kv.Key.StartsWith(CapabilityPrefix, StringComparison.OrdinalIgnoreCase))
            .ToDictionary(kv => kv.Key[CapabilityPrefix.Length..], kv => kv.Value is "1" || bool.TryParse(kv.Value, out var on) && on);
        var proxyHost = Txt(txt, "proxyHost");
        var proxyIp = Txt(txt, "proxyIp");
        var proxiedIp = Txt(txt, "proxiedIp");
        var proxiedHost = Txt(txt, "proxiedHost");
        _ = int.TryParse(Txt(txt, "proxyPort"), out var proxyPort);

        var data = new MpxDeviceInformationData
        {
            EphemeralId = ephemeralId,
            HardwareId = Txt(txt, "mac", "hwaddr") ?? string.Empty,
            SerialNumber = serial,
            ModelName = Txt(txt, "model", "product") ?? string.Empty,
            FirmwareVersion = Txt(txt, "fw", "firmware", "version") ?? string.Empty,
            ProductFamily = Txt(txt, "family") ?? "Workplace",
            Capabilities = capabilities,
            WorkplaceInformation = new MpxWorkplaceInformation { DeviceId = deviceId, OrgId = Txt(txt, "orgId"), LocationId = Txt(txt, "locationId") },
            ProxyDevice = proxyHost == null && proxyIp == null && proxiedIp == null && proxiedHost == null ? null : new MpxProxyDevice
            {
                Endpoint = new MpxProxyEndpoint { Host = proxyHost, Ip = proxyIp, Port = proxyPort },
                ProxiedIp = proxiedIp,
                ProxiedHost = proxiedHost,
            },
        };

        var configuration = new Dictionary<string, string> { ["network.ip"] = device.IpAddress };
        AddIfSet(configuration, "workplace.deviceId", data.WorkplaceInformation.DeviceId);
        AddIfSet(configuration, "workplace.orgId", data.WorkplaceInformation.OrgId);
        AddIfSet(configuration, "workplace.locationId", data.WorkplaceInformation.LocationId);

        var status = new Dictionary<string, string>();
        if (data.ProxyDevice is not null)
        {
            status["proxy.enabled"] = "true";
            AddIfSet(status, "proxy.host", data.ProxyDevice.Host);
            AddIfSet(status, "proxy.ip", data.ProxyDevice.Ip);
            AddIfSet(status, "proxy.port", data.ProxyDevice.Port > 0 ? data.ProxyDevice.Port.ToString() : null);
            AddIfSet(status, "proxy.proxiedIp", data.ProxyDevice.ProxiedIp);
            AddIfSet(status, "proxy.proxiedHost", data.ProxyDevice.ProxiedHost);
        }

        var information = new DeviceInformation
        {
            UniqueId = serial,
            Hostname = device.Hostname,
            DeviceType = data.ProductFamily,
            Manufacturer = "Welvitec Systems",
            ModelNumber = data.ModelName,
            SerialNumber = serial,
            FirmwareVersion = data.FirmwareVersion,
            ProvidedBy = HandlerName,
            ProductFamily = data.ProductFamily,
            ExtendedDataJson = JsonSerializer.Serialize(data, JsonOptions),
            Capabilities = capabilities.ToDictionary(kv => $"capability.{kv.Key}", kv => kv.Value.ToString().ToLowerInvariant()),
            Configuration = configuration,
            Status = status,
        };

        logger?.Information("Retrieved Workplace information for {Model} ({Serial}) at {Address}", data.ModelName, serial, device.IpAddress);
        return Task.FromResult((information, DevicePresenceStatus.Present));
    }

    /// <inheritdoc/>
    public object? CreateDeviceModel(DeviceInformation information)
    {
        if (string.IsNullOrEmpty(information.ExtendedDataJson))
        {
            return null;
        }

        MpxDeviceInformationData? data;
        try
        {
            data = JsonSerializer.Deserialize<MpxDeviceInformationData>(information.ExtendedDataJson, JsonOptions);
        }
        catch (JsonException ex)
        {
            logger?.Error(ex, "Failed to deserialize Workplace extended data JSON");
            return null;
        }

        if (data is null)
        {
            return null;
        }

        return new WorkplaceDeviceModelDto
        {
            ModelVersion = DeviceModelVersion,
            EphemeralId = NullIfEmpty(data.EphemeralId),
            Capabilities = data.Capabilities?.Count > 0 ? data.Capabilities : null,
            WorkplaceInformation = data.WorkplaceInformation == null ? null : new()
            {
                DeviceId = NullIfEmpty(data.WorkplaceInformation.DeviceId),
                OrgId = NullIfEmpty(data.WorkplaceInformation.OrgId),
                LocationId = NullIfEmpty(data.WorkplaceInformation.LocationId),
            },
            ProxyDevice = data.ProxyDevice == null ? null : new()
            {
                Endpoint = data.ProxyDevice.Endpoint == null ? null : new()
                {
                    Host = NullIfEmpty(data.ProxyDevice.Endpoint.Host),
                    Ip = NullIfEmpty(data.ProxyDevice.Endpoint.Ip),
                    Port = data.ProxyDevice.Endpoint.Port > 0 ? data.ProxyDevice.Endpoint.Port : null,
                },
                ProxiedIp = NullIfEmpty(data.ProxyDevice.ProxiedIp),
                ProxiedHost = NullIfEmpty(data.ProxyDevice.ProxiedHost),
            },
        };
    }

    private static string? Txt(Dictionary<string, string> txt, params string[] keys)
    {
        foreach (var key in keys)
        {
            if (txt.TryGetValue(key, out var value) && !string.IsNullOrWhiteSpace(value))
            {
                return value.Trim();
            }
        }
        return null;
    }

    private static void AddIfSet(Dictionary<string, string> target, string key, string? value)
    {
        if (!string.IsNullOrEmpty(value))
        {
            target[key] = value;
        }
    }

    private static string? NullIfEmpty(string? value) => string.IsNullOrEmpty(value) ? null : value;
}
