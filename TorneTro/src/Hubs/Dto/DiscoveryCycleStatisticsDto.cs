namespace TorneTro.Hubs.Dto;

/// <summary>
/// SignalR-compatible representation of discovery cycle statistics.
/// This is the complete cycle object delivered to clients after a discovery cycle completes.
/// </summary>
public record DiscoveryCycleStatisticsDto
{
    /// <summary>
    /// Correlates these statistics with the CycleId carried by DiscoveryWindowStateDto while the
    /// cycle is running.
    /// </summary>
    public Guid CycleId { get; init; }
    public DateTime WindowOpenedAt { get; init; }
    public DateTime CompletedAt { get; init; }
    /// <summary>
    /// Kept separate from TotalDurationSeconds, so the time the window was open can be told apart
    /// from the whole cycle up to CompletedAt.
    /// </summary>
    public double WindowDurationSeconds { get; init; }
    public double TotalDurationSeconds { get; init; }

    // Discovery results
    public int TotalEmissions { get; init; }
    public int UniqueDevices { get; init; }
    public int NewDevices { get; init; }
    public int UpdatedDevices { get; init; }
    public int MissingDevices { get; init; }

    // Information retrieval outcomes
    public int InformationRetrieved { get; init; }
    public int InformationFailures { get; init; }
    public int RejectedNoSerial { get; init; }
    public int RejectedDuplicateSerial { get; init; }

    // Context
    public bool WasManualTrigger { get; init; }
    /// <summary>
    /// A canceled cycle is still reported, so the counts below may cover only part of a cycle.
    /// </summary>
    public bool WasCanceled { get; init; }

    // Per-discoverer device counts
    public int MdnsSdDevices { get; init; }
    public int RenvidexDevices { get; init; }
}
