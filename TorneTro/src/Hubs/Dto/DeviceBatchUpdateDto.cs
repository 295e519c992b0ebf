namespace TorneTro.Hubs.Dto;

/// <summary>
/// SignalR-compatible batch of device cache changes collected since the previous batch.
/// A device appears in at most one of Added, Changed and Missing, with its latest values.
/// </summary>
public record DeviceBatchUpdateDto
{
    public IReadOnlyList<DeviceDto> Added { get; init; } = [];
    public IReadOnlyList<DeviceDto> Changed { get; init; } = [];
    public IReadOnlyList<DeviceDto> Missing { get; init; } = [];
    /// <summary>
    /// Unique ids of devices removed from the cache.
    /// </summary>
    public IReadOnlyList<string> Removed { get; init; } = [];
    public DateTime Timestamp { get; init; } = DateTime.UtcNow;
}
