/*
 * Recognizes devices whose mDNS service-type attribute contains the _bwp-tinfo._tcp.local type,
 * then reads their identity from the banner a Telnet session on port 23 sends on connect.
 * CanHandle records each device's hostname by IP address in a concurrent cache, and the Telnet
 * query later reads that cache so the final record prefers the mDNS hostname over the hardware ID.
 * GetInformationAsync runs the query, and the banner's key-value pairs become an
 * MpxDeviceInformationData. ConvertToDeviceInformation flattens that data into capability,
 * configuration and status maps and keeps a JSON copy in ExtendedDataJson, which CreateDeviceModel
 * later deserializes into a DTO. The logger is assigned only in Initialize, so the logging methods
 * need Initialize to have run first.
 */
namespace TorneTro.Discovery.Mdns.Handlers;

using System.Collections.Concurrent;
using System.Net;
using System.Text.Json;
using TorneTro.Api.Dto;
using TorneTro.Discovery.Mdns.Models;
using TorneTro.Modules;
using TorneTro.Modules.Cache;
using TorneTro.Modules.Models;
using Semver;

/// <summary>
/// Handles MDNS service discovery for Welvitec MPX devices via the _bwp-tinfo._tcp.local service type.
/// </summary>
/// <remarks>
/// This handler processes devices discovered via the Welvitec Workplace _bwp-tinfo subtype.
/// It performs attribute-based detection by checking the "mdns.serviceType" attribute
/// in the device's BasicAttributes collection.
/// </remarks>
internal sealed class MpxServiceHandler : IMdnsServiceHandler
{
    /// <inheritdoc/>
    public string ServiceType => ServiceTypeMpxDiscovery;
    
    /// <inheritdoc/>
    public string HandlerName => "MPX";

    /// <inheritdoc/>
    public string DeviceModelVersion => "2.0";

    /// <inheritdoc/>
    public void Initialize(Serilog.ILogger logger, IModuleConfiguration configuration)
    {
        this.logger = logger;
        this.configuration = configuration;
        logger.Information(
            "MPX handler initialized with query timeout: {QueryTimeout:N0}s, max retries: {MaxRetries}, retry delay: {RetryDelay:N0}ms",
            QueryTimeout.TotalSeconds,
            MaxRetries,
            RetryDelay.TotalMilliseconds);
        isInitialized = true;
    }
    
    /// <summary>
    /// The stored logger is the fallback that GetInformationAsync passes to the Telnet query when
    /// the caller supplies no scoped logger; every diagnostic call uses ?., so leaving it unset
    /// only silences those debug traces.
    /// </summary>
    public void UpdateDiagnosticLogger(Serilog.ILogger diagnosticLogger)
    {
        this.diagnosticLogger = diagnosticLogger;
    }

    /// <inheritdoc/>
    public Task ShutdownAsync(CancellationToken ct)
    {
        logger.Information("MPX handler shutting down");
        // Clearing the cache drops the hostnames recorded by CanHandle, so later queries use the
        // hardware ID as hostname until CanHandle sees each device again.
        deviceHostnameCache.Clear();
        isInitialized = false;
        return Task.CompletedTask;
    }

    /// <inheritdoc/>
    public bool CanHandle(DiscoveredDevice device)
    {
        // Check for mdns.serviceType attribute in the device's basic attributes
        // and whether this device was discovered via _bwp-tinfo service
        if (!device.BasicAttributes.TryGetValue("mdns.serviceType", out var serviceType)
            || !serviceType.Contains(ServiceTypeMpxDiscovery, StringComparison.OrdinalIgnoreCase))
        {
            // The check is an ordinal, case-insensitive substring test, so a value such as
            // "Unit._BWP-TINFO._tcp.local" also matches, while a missing attribute rejects the
            // device.
            return false;
        }

        // Store hostname for CreateDeviceModel
        if (!string.IsNullOrEmpty(device.Hostname))
        {
            // The cache is keyed by the IP string. A later sighting overwrites the stored
            // hostname, and an empty hostname leaves any earlier entry in place.
            deviceHostnameCache[device.IpAddress] = device.Hostname;
        }

        logger.Information(
            "MPX handler will handle device at {Address} (hostname: {Hostname})",
            device.IpAddress,
            device.Hostname);
        return true;
    }

    /// <inheritdoc/>
    public async Task<(DeviceInformation Information, DevicePresenceStatus Presence)> GetInformationAsync(
        DiscoveredDevice device,
        CancellationToken ct,
        Serilog.ILogger? scopedDiagnosticLogger = null)
    {
        logger.Debug(
            "Retrieving MPX device information from {Address}",
            device.IpAddress);

        try
        {
            // Query the device via Telnet on port 23
            var deviceInfo = await QueryDeviceViaTelnetAsync(device.IpAddress, ct, scopedDiagnosticLogger ?? diagnosticLogger);
            return (deviceInfo, DevicePresenceStatus.Present);
        }
        catch (Exception ex)
        {
            // When the device reported no hostname, the innermost exception message is placed in
            // Hostname. For example, a wrapper around a socket error yields the socket error's own
            // text. UniqueId falls back to the IP address here.
            logger.Warning(ex, "Failed to retrieve MPX device information from {Address}", device.IpAddress);
            // Any failure, including cancellation, is turned into a BadData presence record instead
            // of propagating, so callers never see an exception from this method.
            return (new DeviceInformation
            {
                UniqueId = device.IpAddress,
                Hostname = device.Hostname ?? GetRootExceptionMessage(ex),
                ProvidedBy = HandlerName,
                RetrievedAt = DateTime.UtcNow,
            }, DevicePresenceStatus.BadData);
        }
    }

    /// <inheritdoc/>
    public object? CreateDeviceModel(DeviceInformation information)
    {
        // Only a successful query fills ExtendedDataJson, so the BadData records built on failure
        // always end here with a null model.
        if (string.IsNullOrEmpty(information.ExtendedDataJson))
        {
            logger.Warning("Cannot create device model - ExtendedDataJson is null or empty");
            return null;
        }

        try
        {
            // This uses the same case-insensitive options as the serialization in
            // ConvertToDeviceInformation, so property names round-trip.
            var mpxData = JsonSerializer.Deserialize<MpxDeviceInformationData>(information.ExtendedDataJson, JsonOptions);
            if (mpxData is null)
            {
                logger.Warning("Cannot create device model - failed to deserialize MPX extended data");
                return null;
            }

            // Empty strings, empty capability maps and non-positive ports all become null in the
            // DTO. For example, Port 0 maps to null. Objects that exist but hold only empty fields
            // still produce nested DTOs whose members are all null.
            var dto = new WorkplaceDeviceModelDto
            {
                ModelVersion = DeviceModelVersion,
                EphemeralId = string.IsNullOrEmpty(mpxData.EphemeralId) ? null : mpxData.EphemeralId,
                Capabilities = mpxData.Capabilities?.Count > 0 ? mpxData.Capabilities : null,

                WorkplaceInformation = mpxData.WorkplaceInformation == null ? null : new()
                {
                    DeviceId = string.IsNullOrEmpty(mpxData.WorkplaceInformation.DeviceId) ? null : mpxData.WorkplaceInformation.DeviceId,
                    OrgId = string.IsNullOrEmpty(mpxData.WorkplaceInformation.OrgId) ? null : mpxData.WorkplaceInformation.OrgId,
                    LocationId = string.IsNullOrEmpty(mpxData.WorkplaceInformation.LocationId) ? null : mpxData.WorkplaceInformation.LocationId,
                },
                
                ProxyDevice = mpxData.ProxyDevice == null ? null : new()
                {
                    Endpoint = mpxData.ProxyDevice.Endpoint == null ? null : new()
                    {
                        Host = string.IsNullOrEmpty(mpxData.ProxyDevice.Endpoint.Host) ? null : mpxData.ProxyDevice.Endpoint.Host,
                        Ip = string.IsNullOrEmpty(mpxData.ProxyDevice.Endpoint.Ip) ? null : mpxData.ProxyDevice.Endpoint.Ip,
                        Port = mpxData.ProxyDevice.Endpoint.Port > 0 ? mpxData.ProxyDevice.Endpoint.Port : null,
                    },
                    ProxiedIp = string.IsNullOrEmpty(mpxData.ProxyDevice.ProxiedIp) ? null : mpxData.ProxyDevice.ProxiedIp,
                    ProxiedHost = string.IsNullOrEmpty(mpxData.ProxyDevice.ProxiedHost) ? null : mpxData.ProxyDevice.ProxiedHost,
                },
            };

            logger.Debug("Successfully created MPX device model from internal representation");
            return dto;
        }
        catch (JsonException ex)
        {
            // Only JsonException is caught, so malformed JSON yields null while any other
            // exception reaches the caller.
            logger.Error(ex, "Failed to deserialize MPX extended data JSON");
            return null;
        }
    }

    /// <summary>
    /// Connects, reads the unsolicited banner, parses it into key-value pairs and builds the device
    /// record. Each failure step throws InvalidOperationException, which GetInformationAsync turns
    /// into a BadData result.
    /// </summary>
    private async Task<DeviceInformation> QueryDeviceViaTelnetAsync(string deviceAddress, CancellationToken cancellationToken, Serilog.ILogger? diagLog)
    {
        diagLog?.Debug("Connecting to MPX device via telnet at {Address}:{Port}", deviceAddress, 23);

        // Look up stored hostname
        deviceHostnameCache.TryGetValue(deviceAddress, out var hostname);

        // Create Telnet client
        var telnetClient = new TelnetClient();

        // The finally block disposes the client on every path, including the exceptions thrown
        // below and cancellation during connect or read.
        try
        {
            // Parse IP address
            if (!IPAddress.TryParse(deviceAddress, out var ipAddress))
            {
                // The discovered address must be a literal IPv4 or IPv6 address, because a
                // hostname string fails TryParse and aborts the query.
                throw new InvalidOperationException($"Invalid IP address format: {deviceAddress}");
            }

            // Connect to the device on Telnet port
            var connected = await telnetClient.ConnectAsync(ipAddress, 23, cancellationToken);
            // ConnectAsync reports failure as false rather than throwing, so it is converted here
            // into an exception to join the shared failure path.
            if (!connected)
            {
                throw new InvalidOperationException($"Failed to connect to MPX device at {deviceAddress}:{23}");
            }
            diagLog?.Debug("Connected to MPX device at {Address}:{Port}", deviceAddress, 23);

            // Read the connection banner - MPX sends device information automatically
            diagLog?.Debug("Reading connection banner from MPX device at {Address}", deviceAddress);
            var welcomeResponse = await telnetClient.ReadConnectionBannerAsync(cancellationToken);

            // A null or empty banner is treated as a failed query, since no identity can be
            // extracted from it.
            if (string.IsNullOrEmpty(welcomeResponse))
            {
                throw new InvalidOperationException($"Empty connection banner from MPX device at {deviceAddress}");
            }

            diagLog?.Debug("Received connection banner from MPX device at {Address}: {Length} chars", deviceAddress, welcomeResponse.Length);

            // Parse the key-value pairs from the banner
            var properties = TelnetProtocol.ParseKeyValueResponse(welcomeResponse);

            // A banner that yields no pairs at all is rejected. A banner with some pairs but
            // lacking specific keys still proceeds, with defaults filled in below.
            if (properties.Count == 0)
            {
                throw new InvalidOperationException($"Failed to parse connection banner from MPX device at {deviceAddress}");
            }

            diagLog?.Debug("Parsed {Count} key-value pairs from MPX device at {Address}", properties.Count, deviceAddress);
            // The raw banner and every parsed pair are logged only when a diagnostic logger is
            // present.
            diagLog?.Debug("Raw connection banner from {Address}:\n{Response}", deviceAddress, welcomeResponse);

            foreach (var kvp in properties)
            {
                diagLog?.Debug("  [{Address}] {Key} = {Value}", deviceAddress, kvp.Key, kvp.Value);
            }

            // Extract device information from connection banner
            var hardwareId = TelnetProtocol.ExtractHardwareId(properties) ?? string.Empty;
            // The cached mDNS hostname wins. Otherwise the hardware ID is used, and when both are
            // missing the hostname is the empty string.
            var deviceHostname = !string.IsNullOrEmpty(hostname) ? hostname : hardwareId;

            // Build MPX data from telnet response
            var mpxData = new MpxDeviceInformationData
            {
                EphemeralId = hardwareId,
                HardwareId = hardwareId,
                SerialNumber = TelnetProtocol.ExtractSerialNumber(properties) ?? string.Empty,
                ModelName = TelnetProtocol.ExtractProduct(properties) ?? "MPX (Unknown Model)",
                FirmwareVersion = TelnetProtocol.ExtractFirmwareVersion(properties) ?? "0.0.0",
                ProductFamily = "MPX",
                Capabilities = new Dictionary<string, bool>
                {
                    ["OffersWelvitecWorkplaceSupport"] = true
                },
                WorkplaceInformation = new MpxWorkplaceInformation()
            };

            // Convert to DeviceInformation
            return ConvertToDeviceInformation(deviceAddress, deviceHostname, mpxData);
        }
        finally
        {
            telnetClient.Dispose();
        }
    }

    private DeviceInformation ConvertToDeviceInformation(
        string deviceAddress,
        string? hostname,
        MpxDeviceInformationData data)
    {
        var capabilities = new Dictionary<string, string>();
        if (data.Capabilities != null)
        {
            foreach (var cap in data.Capabilities)
            {
                // Values are stored as lowercase "true" or "false", e.g.
                // OffersWelvitecWorkplaceSupport becomes capability.OffersWelvitecWorkplaceSupport
                // = true.
                capabilities[$"capability.{cap.Key}"] = cap.Value.ToString().ToLowerInvariant();
            }
        }

        // The network.ip key is always present, so the configuration map is never empty.
        var configuration = new Dictionary<string, string>
        {
            ["network.ip"] = deviceAddress,
        };

        // Only non-empty workplace fields produce keys, so absent values leave no entry rather
        // than an empty string.
        if (data.WorkplaceInformation is not null)
        {
            if (!string.IsNullOrEmpty(data.WorkplaceInformation.DeviceId))
                configuration["workplace.deviceId"] = data.WorkplaceInformation.DeviceId;
            if (!string.IsNullOrEmpty(data.WorkplaceInformation.OrgId))
                configuration["workplace.orgId"] = data.WorkplaceInformation.OrgId;
            if (!string.IsNullOrEmpty(data.WorkplaceInformation.LocationId))
                configuration["workplace.locationId"] = data.WorkplaceInformation.LocationId;
        }

        var status = new Dictionary<string, string>();

        // Proxy data goes into the status map. The proxy.enabled key is written whenever a proxy
        // object exists, even if none of its fields are set.
        if (data.ProxyDevice is not null)
        {
            status["proxy.enabled"] = "true";
            if (!string.IsNullOrEmpty(data.ProxyDevice.Host))
                status["proxy.host"] = data.ProxyDevice.Host;
            if (!string.IsNullOrEmpty(data.ProxyDevice.Ip))
                status["proxy.ip"] = data.ProxyDevice.Ip;
            if (data.ProxyDevice.Port > 0)
                status["proxy.port"] = data.ProxyDevice.Port.ToString();
            if (!string.IsNullOrEmpty(data.ProxyDevice.ProxiedIp))
                status["proxy.proxiedIp"] = data.ProxyDevice.ProxiedIp;
            if (!string.IsNullOrEmpty(data.ProxyDevice.ProxiedHost))
                status["proxy.proxiedHost"] = data.ProxyDevice.ProxiedHost;
        }

        // UniqueId is the serial number, which is the empty string when the banner carried no
        // serial. The failure path uses the IP address instead. ExtendedDataJson keeps the full
        // data for CreateDeviceModel.
        var information = new DeviceInformation
        {
            UniqueId = data.SerialNumber,
            Hostname = hostname,
            DeviceType = data.ProductFamily,
            Manufacturer = "Welvitec Systems",
            ModelNumber = data.ModelName,
            SerialNumber = data.SerialNumber,
            FirmwareVersion = data.FirmwareVersion,
            ProvidedBy = HandlerName,
            ProductFamily = data.ProductFamily,
            ExtendedDataJson = JsonSerializer.Serialize(data, JsonOptions),
            RetrievedAt = DateTime.UtcNow,
            Capabilities = capabilities,
            Configuration = configuration,
            Status = status,
        };

        logger.Information("Retrieved information for MPX device {Model} ({Serial}) at {Address}",
            data.ModelName, data.SerialNumber, deviceAddress);

        logger.Information("  UniqueId:        {UniqueId}", information.UniqueId);
        logger.Information("  DeviceType:      {DeviceType}", information.DeviceType);
        logger.Information("  Manufacturer:    {Manufacturer}", information.Manufacturer);
        logger.Information("  ModelNumber:     {ModelNumber}", information.ModelNumber);
        logger.Information("  SerialNumber:    {SerialNumber}", information.SerialNumber);
        logger.Information("  FirmwareVersion: {FirmwareVersion}", information.FirmwareVersion);
        logger.Information("  Capabilities:    {Capabilities}", string.Join(", ", information.Capabilities.Select(kv => $"{kv.Key}={kv.Value}")));
        logger.Information("  Configuration:   {Configuration}", string.Join(", ", information.Configuration.Select(kv => $"{kv.Key}={kv.Value}")));
        // Capabilities and configuration are always logged, but status is logged only when a proxy
        // filled it.
        if (information.Status.Count > 0)
        {
            logger.Information("  Status:          {Status}", string.Join(", ", information.Status.Select(kv => $"{kv.Key}={kv.Value}")));
        }

        return information;
    }

    /// <summary>
    /// Follows InnerException to the end of the chain and returns that exception's message. For
    /// example, A wrapping B wrapping C yields C.Message, and a null argument yields null.
    /// </summary>
    private static string? GetRootExceptionMessage(Exception? exception)
    {
        if (exception is null)
        {
            return null;
        }

        while (exception.InnerException != null)
        {
            exception = exception.InnerException;
        }

        return exception.Message;
    }

    // --- Static constants ---

    private const string ServiceTypeMpxDiscovery = "_bwp-tinfo._tcp.local";
    /// <summary>
    /// These values, together with QueryTimeout and RetryDelay, appear in the message logged by
    /// Initialize.
    /// </summary>
    private const int MaxRetries = 5;

    /// <summary>
    /// One shared options instance with case-insensitive property matching is used for both
    /// serializing and deserializing ExtendedDataJson.
    /// </summary>
    private static readonly JsonSerializerOptions JsonOptions = new() { PropertyNameCaseInsensitive = true };
    private static readonly TimeSpan QueryTimeout = TimeSpan.FromSeconds(10);
    private static readonly TimeSpan RetryDelay = TimeSpan.FromMilliseconds(1000);

    /// <summary>
    /// This field is null until Initialize assigns it.
    /// </summary>
    private Serilog.ILogger? logger;
    private bool isInitialized;

    private Serilog.ILogger? diagnosticLogger;
    private IModuleConfiguration? configuration;

    /// <summary>
    /// Maps an IP string to the hostname seen at discovery. CanHandle writes it, and the Telnet
    /// query reads it without any external locking.
    /// </summary>
    private readonly ConcurrentDictionary<string, string> deviceHostnameCache = new();
}
