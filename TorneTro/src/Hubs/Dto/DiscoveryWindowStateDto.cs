namespace TorneTro.Hubs.Dto;

/// <summary>
/// SignalR-compatible representation of the current discovery window state.
/// Tracks whether a discovery cycle is active and how many devices have been found.
/// </summary>
public record DiscoveryWindowStateDto
{
    public Guid? CycleId { get; init; }
    /// <summary>
    /// Sent as a string rather than an enum, so clients compare by text.
    /// </summary>
    public string Phase { get; init; } = string.Empty;
    public DateTime? WindowOpenedAt { get; init; }
    /// <summary>
    /// Counts devices found so far in the open window.
    /// </summary>
    public int DevicesDiscovered { get; init; }
}
