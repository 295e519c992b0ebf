using TorneTro.Api.Dto;
using TorneTro.Modules;
using TorneTro.Modules.Cache;
using TorneTro.Modules.Loading;
using TorneTro.Modules.Models;

namespace TorneTro.Api;

public static class DeviceResponseMapper
{
    /// <summary>
    /// Groups devices by the discoverer that reported them, so each key of Discovery is a
    /// DiscoveredBy value. An empty sequence gives an empty dictionary, not null.
    /// </summary>
    public static DevicesApiResponse MapToApiResponse(
        IEnumerable<CachedDevice> devices,
        int serviceMajorVersion,
        IModuleLoader moduleLoader)
    {
        // A major version of 3 yields "3.0"; the minor part is always zero.
        var versionString = $"{serviceMajorVersion}.0";

        // GroupBy keys compare case-sensitively, so "Renvidex" and "renvidex" would form separate
        // groups even though later checks ignore case.
        var discovery = devices
            .GroupBy(d => d.DiscoveredBy)
            .ToDictionary(
                g => g.Key,
                g => g.Select(d => MapToDeviceEntry(d, moduleLoader)).ToList());

        return new DevicesApiResponse
        {
            ModelVersion = versionString,
            Discovery = discovery
        };
    }

    public static DeviceEntryDto MapToDeviceEntry(CachedDevice device, IModuleLoader moduleLoader)
    {
        return new DeviceEntryDto
        {
            DiscoveryInformation = MapToDiscoveryInfo(device),
            DeviceInformation = MapToDeviceInfo(device, moduleLoader)
        };
    }

    private static DiscoveryInformationDto MapToDiscoveryInfo(CachedDevice device)
    {
        // Get network interface name from BasicAttributes
        var networkAdapter = device.BasicAttributes.TryGetValue("discovery.interface.name", out var iface)
            ? iface
            : string.Empty;

        // Get service type from BasicAttributes
        string? service = null;
        // The service type is read only for MDNS-SD devices; all others report a null Service.
        if (device.DiscoveredBy.Equals("MDNS-SD", StringComparison.OrdinalIgnoreCase))
        {
            device.BasicAttributes.TryGetValue("mdns.serviceType", out service);
        }

        // Get port from BasicAttributes or infer from discoveredBy
        var port = GetDevicePort(device);

        return new DiscoveryInformationDto
        {
            ModelVersion = "2.0",
            FirstSeen = device.FirstSeen,
            LastSeen = device.LastSeen,
            NetworkAdapter = networkAdapter,
            Service = service,
            Device = new DeviceEndpointDto
            {
                HostName = string.IsNullOrEmpty(device.Hostname) ? null : device.Hostname,
                IpAddress = device.IpAddress,
                Port = port
            }
        };
    }

    /// <summary>
    /// Returns null when no rule applies, including an MDNS-SD device whose "mdns.port" is missing
    /// or not a valid integer.
    /// </summary>
    private static int? GetDevicePort(CachedDevice device)
    {
        // For MDNS-SD devices, port is set in BasicAttributes
        if (device.DiscoveredBy.Equals("MDNS-SD", StringComparison.OrdinalIgnoreCase) &&
            device.BasicAttributes.TryGetValue("mdns.port", out var portStr) &&
            int.TryParse(portStr, out var port))
        {
            // For MDNS-SD, a port parsed from the attributes takes precedence over any default.
            return port;
        }

        // For Renvidex, default port
        if (device.DiscoveredBy.Equals("Renvidex", StringComparison.OrdinalIgnoreCase))
        {
            // Renvidex devices always report this fixed port, regardless of attributes.
            return 61451;
        }

        return null;
    }

    /// <summary>
    /// Returns null for non-Renvidex devices without Information. Renvidex devices always get an entry
    /// so their status is still reported.
    /// </summary>
    private static DeviceInformationDto? MapToDeviceInfo(CachedDevice device, IModuleLoader moduleLoader)
    {
        var info = device.Information;

        // For Renvidex devices without Information, create minimal output
        var isRenvidex = device.DiscoveredBy.Equals("Renvidex", StringComparison.OrdinalIgnoreCase);
        if (!isRenvidex && info is null)
            return null;

        // This stub leaves UniversalData null but still sets a Renvidex device model, so clients see
        // the device type.
        if (isRenvidex && info is null)
        {
            return new DeviceInformationDto
            {
                ModelVersion = "2.0",
                UniversalData = null,
                Status = device.Status.ToString(),
                DeviceModel = new RenvidexDeviceModelDto { ModelVersion = "2.0" }
            };
        }

        // Build universal data section
        UniversalDataDto? universalData = null;
        // At this point info is never null, since both null cases returned above. The check only
        // keeps the compiler's null analysis satisfied.
        if (info is not null)
        {
            universalData = new UniversalDataDto
            {
                ModelVersion = "1.0",
                HostName = string.IsNullOrEmpty(device.Hostname) ? null : device.Hostname,
                IpAddress = device.IpAddress,
                SerialNumber = string.IsNullOrEmpty(info.SerialNumber) ? null : info.SerialNumber,
                Model = string.IsNullOrEmpty(info.ModelNumber) ? null : info.ModelNumber,
                FirmwareVersion = string.IsNullOrEmpty(info.FirmwareVersion) ? null : info.FirmwareVersion,
                ProductFamily = string.IsNullOrEmpty(info.ProductFamily) ? null : info.ProductFamily
            };
        }

        // Build device-specific model
        object? deviceModel = null;
        if (info is not null)
        {
            deviceModel = CreateDeviceModel(device.DiscoveredBy, info, moduleLoader);
        }

        // Unlike the Renvidex stub, this result leaves the DTO's ModelVersion at its default.
        return new DeviceInformationDto
        {
            UniversalData = universalData,
            Status = device.Status.ToString(),
            DeviceModel = deviceModel
        };
    }

    /// <summary>
    /// A module whose name matches the discoverer, ignoring case, builds the model. If none
    /// matches, a generic object holds only the non-empty dictionaries. With all three empty the
    /// result is null.
    /// </summary>
    private static object? CreateDeviceModel(string discoveredBy, DeviceInformation info, IModuleLoader moduleLoader)
    {
        var module = moduleLoader.GetDiscoveryModules()
            .FirstOrDefault(m => m.Name.Equals(discoveredBy, StringComparison.OrdinalIgnoreCase));

        if (module is not null)
        {
            return module.CreateDeviceModel(info);
        }

        if (info.Capabilities.Count > 0 || info.Configuration.Count > 0 || info.Status.Count > 0)
        {
            // Anonymous type with lowercase member names, so it serializes the same whatever
            // naming policy applies to DTO properties.
            return new
            {
                capabilities = info.Capabilities.Count > 0 ? info.Capabilities : null,
                configuration = info.Configuration.Count > 0 ? info.Configuration : null,
                status = info.Status.Count > 0 ? info.Status : null
            };
        }

        return null;
    }
}
