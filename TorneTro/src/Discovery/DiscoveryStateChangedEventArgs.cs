namespace TorneTro.Discovery;

/// <summary>
/// Event args for the aggregated <see cref="IDiscoveryWindowAggregator.StateChanged"/> event.
/// </summary>
public class DiscoveryStateChangedEventArgs : EventArgs
{
    /// <summary>
    /// The current aggregated discovery-window state.
    /// Immutable; safe to read from event handlers without synchronization.
    /// </summary>
    public required DiscoveryWindowState State { get; init; }
}
