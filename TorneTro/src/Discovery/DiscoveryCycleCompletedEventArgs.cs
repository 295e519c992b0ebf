namespace TorneTro.Discovery;

/// <summary>
/// Event arguments for the <see cref="DiscoveryService.DiscoveryCycleCompleted"/> event.
/// </summary>
public class DiscoveryCycleCompletedEventArgs : EventArgs
{
    /// <summary>
    /// The statistics for the completed discovery cycle.
    /// </summary>
    public required DiscoveryCycleStatistics Statistics { get; init; }
}
