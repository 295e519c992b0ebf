namespace TorneTro.Hubs.Dto;

/// <summary>
/// SignalR-compatible representation of a cached device.
/// </summary>
public record DeviceDto
{
    public string UniqueId { get; init; } = string.Empty;
    public string IpAddress { get; init; } = string.Empty;
    public string Hostname { get; init; } = string.Empty;
    public string DeviceType { get; init; } = string.Empty;
    public string DiscoveredBy { get; init; } = string.Empty;
    public string ProvidedBy { get; init; } = string.Empty;
    public DateTime FirstSeen { get; init; }
    public DateTime LastSeen { get; init; }
    /// <summary>
    /// The presence status as its enum member name.
    /// </summary>
    public string Status { get; init; } = string.Empty;
    public Dictionary<string, string> BasicAttributes { get; init; } = [];
    /// <summary>
    /// Null when no detailed information has been retrieved for the device.
    /// </summary>
    public DeviceInformationDto? Information { get; init; }
}

/// <summary>
/// SignalR-compatible representation of the detailed information of a device.
/// </summary>
public record DeviceInformationDto
{
    public string DeviceType { get; init; } = string.Empty;
    public string Manufacturer { get; init; } = string.Empty;
    public string ModelNumber { get; init; } = string.Empty;
    public string SerialNumber { get; init; } = string.Empty;
    public string FirmwareVersion { get; init; } = string.Empty;
    public string ProvidedBy { get; init; } = string.Empty;
    public string ProductFamily { get; init; } = string.Empty;
    public DateTime RetrievedAt { get; init; }
    public Dictionary<string, string> Capabilities { get; init; } = [];
    public Dictionary<string, string> Configuration { get; init; } = [];
    public Dictionary<string, string> Status { get; init; } = [];
}
