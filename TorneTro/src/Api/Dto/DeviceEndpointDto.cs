namespace TorneTro.Api.Dto;

using System.Text.Json.Serialization;

/// <summary>
/// Represents an endpoint for a device (hostname or IP with optional port).
/// </summary>
public sealed class DeviceEndpointDto
{
    /// <summary>
    /// Gets the hostname. For mDNS.SD devices: the .local hostname.
    /// For Renvidex devices: empty string.
    /// </summary>
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public string? HostName { get; init; }

    /// <summary>
    /// Gets the IP address from discovery.
    /// For mDNS.SD devices: the resolved IP (IPv4 preferred).
    /// For Renvidex devices: the device IP.
    /// </summary>
    public string IpAddress { get; init; } = string.Empty;

    /// <summary>
    /// Gets the port. For mDNS.SD devices: omitted (null).
    /// For Renvidex devices: the TTP port.
    /// </summary>
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public int? Port { get; init; }
}
