namespace TorneTro.Discovery;

/// <summary>
/// High-level presentation state of the discovery window, published via
/// <see cref="DiscoveryStateChangedEventArgs"/>.
/// </summary>
/// <remarks>
/// Immutable record.
/// </remarks>
public record DiscoveryWindowState
{
    /// <summary>
    /// Correlation ID for the current discovery cycle.
    /// </summary>
    public Guid? CycleId { get; init; }

    /// <summary>Current presentation phase.</summary>
    public DiscoveryWindowPhase Phase { get; init; } = DiscoveryWindowPhase.Idle;

    /// <summary>
    /// UTC timestamp when the current window opened.
    /// </summary>
    public DateTime? WindowOpenedAt { get; init; }

    /// <summary>
    /// Number of devices discovered in the current cycle.
    /// </summary>
    public int DevicesDiscovered { get; init; }

    /// <summary>
    /// Number of response dispatches currently in flight.
    /// </summary>
    public int InFlightProcessing { get; init; }
}
