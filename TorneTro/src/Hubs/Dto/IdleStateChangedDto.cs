namespace TorneTro.Hubs.Dto;

/// <summary>
/// SignalR-compatible representation of idle detection state changes.
/// Tracks transitions between Active and Idle states for client awareness
/// without requiring session statistics in the DTO.
/// </summary>
public record IdleStateChangedDto
{
    public string State { get; init; } = string.Empty;
    public int CyclesSinceLastActivity { get; init; }
    /// <summary>
    /// Nullable, so it can be left unset when no multiplier applies.
    /// </summary>
    public int? CurrentDelayMultiplier { get; init; }
    /// <summary>
    /// Carried as a string, not a DateTime, so its format is set by whoever builds the DTO.
    /// </summary>
    public string Timestamp { get; init; } = string.Empty;
}
