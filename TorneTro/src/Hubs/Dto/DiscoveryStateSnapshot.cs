namespace TorneTro.Hubs.Dto;

/// <summary>
/// Complete state snapshot sent to newly connecting SignalR clients.
/// Includes all discovered devices, discovery window state, and last cycle statistics.
/// </summary>
public record DiscoveryStateSnapshot
{
    /// <summary>
    /// Defaults to an empty list, so a snapshot built without devices never sends null to clients.
    /// </summary>
    public IReadOnlyList<DeviceDto> Devices { get; init; } = [];
    public required DiscoveryWindowStateDto WindowState { get; init; }
    /// <summary>
    /// Null when no cycle has completed yet.
    /// </summary>
    public DiscoveryCycleStatisticsDto? LastCycleStatistics { get; init; }
    /// <summary>
    /// Set in UTC when the snapshot is created, unless a value is given.
    /// </summary>
    public DateTime Timestamp { get; init; } = DateTime.UtcNow;
}
