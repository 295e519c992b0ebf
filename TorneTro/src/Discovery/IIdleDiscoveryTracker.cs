namespace TorneTro.Discovery
{
    /// <summary>
    /// Tracks idle state and determines when to ramp down discovery polling frequency
    /// </summary>
    public interface IIdleDiscoveryTracker
    {
        /// <summary>
        /// Raised when idle state changes
        /// </summary>
        event EventHandler<IdleStateChangedEventArgs>? IdleStateChanged;

        /// <summary>
        /// Records that discovery activity occurred (resets idle state)
        /// </summary>
        void RecordActivity();

        /// <summary>
        /// Called when a discovery cycle completes
        /// </summary>
        void CompletedCycle();

        /// <summary>
        /// Gets the current idle state
        /// </summary>
        IdleDiscoveryState State { get; }

        /// <summary>
        /// Gets the current delay multiplier, or null if not ramping down
        /// </summary>
        int? CurrentDelayMultiplier { get; }

        /// <summary>
        /// Gets the number of cycles since last activity
        /// </summary>
        int CyclesSinceLastActivity { get; }

        /// <summary>
        /// Gets when idle state began, or null if active
        /// </summary>
        DateTime? IdleSince { get; }

        /// <summary>
        /// Waits for discovery activity signal (non-blocking check if already signaled)
        /// </summary>
        /// <param name="cancellationToken">Cancellation token</param>
        /// <returns>Task that completes when activity is recorded</returns>
        Task WaitForActivityAsync(CancellationToken cancellationToken);
    }

    /// <summary>
    /// Discovery idle state
    /// </summary>
    public enum IdleDiscoveryState
    {
        /// <summary>
        /// Actively discovering with normal timing
        /// </summary>
        Active,

        /// <summary>
        /// Gradually reducing discovery frequency
        /// </summary>
        RampingDown,

        /// <summary>
        /// Minimal heartbeat timing
        /// </summary>
        Idle
    }

    /// <summary>
    /// Current phase of a discovery window
    /// </summary>
    public enum DiscoveryWindowPhase
    {
        /// <summary>No active discovery window (idle)</summary>
        Idle,
        /// <summary>Discovery window is open, modules actively discovering</summary>
        Discovering,
        /// <summary>Discovery window closed, waiting for remaining probe finalizer results</summary>
        DrainingPipeline,
        /// <summary>Window complete, running module cleanup tasks</summary>
        Cleanup
    }

}
