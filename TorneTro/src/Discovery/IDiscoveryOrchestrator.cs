namespace TorneTro.Discovery;

/// <summary>
/// Runs discovery cycles: opens a window in which every enabled module discovers, puts the
/// results into the device cache, completes the cycle and waits for the next one.
/// </summary>
public interface IDiscoveryOrchestrator
{
    /// <summary>
    /// Raised once per cycle, after the cycle has been completed in the cache.
    /// </summary>
    event EventHandler<DiscoveryCycleCompletedEventArgs>? CycleCompleted;

    /// <summary>
    /// Raised when the phase of the discovery window changes.
    /// </summary>
    event EventHandler<DiscoveryStateChangedEventArgs>? StateChanged;

    /// <summary>
    /// The current window state, with live device and in-flight counts.
    /// </summary>
    DiscoveryWindowState CurrentState { get; }

    /// <summary>
    /// Statistics of the last completed cycle, or null before the first one completes.
    /// </summary>
    DiscoveryCycleStatistics? LastCycleStatistics { get; }

    /// <summary>
    /// Starts the cycle loop; the first cycle starts at once.
    /// </summary>
    Task StartAsync(CancellationToken cancellationToken);

    /// <summary>
    /// Stops the loop, cancelling a running cycle, and waits for it to end.
    /// </summary>
    Task StopAsync(CancellationToken cancellationToken);

    /// <summary>
    /// Starts a manual cycle unless one is running, and returns once a cycle is running.
    /// </summary>
    Task TriggerDiscoveryAsync(CancellationToken cancellationToken = default);
}
