namespace TorneTro.Api.Dto;

/// <summary>
/// Represents a device entry in the API response.
/// Contains discovery information from mDNS.SD and device information from Renvidex.
/// </summary>
public sealed class DeviceEntryDto
{
    /// <summary>
    /// Gets the discovery information from mDNS.SD.
    /// </summary>
    public DiscoveryInformationDto DiscoveryInformation { get; init; } = new();

    /// <summary>
    /// Gets the device information from Renvidex (SESSION + DEVICE queries).
    /// </summary>
    public DeviceInformationDto? DeviceInformation { get; init; }
}
