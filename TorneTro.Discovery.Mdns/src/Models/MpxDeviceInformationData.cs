namespace TorneTro.Discovery.Mdns.Models;

/// <summary>
/// Internal representation of a Workplace-capable device (MPX or one found by Workplace discovery),
/// kept as DeviceInformation.ExtendedDataJson and read back into the WorkplaceDeviceModelDto.
/// </summary>
public sealed class MpxDeviceInformationData
{
    public string EphemeralId { get; set; } = string.Empty;
    public string HardwareId { get; set; } = string.Empty;
    public string SerialNumber { get; set; } = string.Empty;
    public string ModelName { get; set; } = string.Empty;
    public string FirmwareVersion { get; set; } = string.Empty;
    public string ProductFamily { get; set; } = string.Empty;
    public Dictionary<string, bool>? Capabilities { get; set; }
    public MpxWorkplaceInformation? WorkplaceInformation { get; set; }
    public MpxProxyDevice? ProxyDevice { get; set; }
}

public sealed class MpxWorkplaceInformation
{
    public string? DeviceId { get; set; }
    public string? OrgId { get; set; }
    public string? LocationId { get; set; }
}

/// <summary>
/// The proxy the device is reached through. Its endpoint is stored once; Host, Ip and Port read it,
/// so both the nested (Endpoint.Host) and the flat (Host) form show the same values.
/// </summary>
public sealed class MpxProxyDevice
{
    public MpxProxyEndpoint? Endpoint { get; set; }
    public string? ProxiedIp { get; set; }
    public string? ProxiedHost { get; set; }

    public string? Host => Endpoint?.Host;
    public string? Ip => Endpoint?.Ip;
    public int Port => Endpoint?.Port ?? 0;
}

public sealed class MpxProxyEndpoint
{
    public string? Host { get; set; }
    public string? Ip { get; set; }
    public int Port { get; set; }
}
