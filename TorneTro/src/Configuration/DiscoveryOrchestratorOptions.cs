namespace TorneTro.Configuration;

/// <summary>
/// Timing of the discovery orchestrator. The window length itself is a user setting
/// (UserSettings.DiscoveryWindowSeconds).
/// </summary>
public sealed class DiscoveryOrchestratorOptions
{
    /// <summary>
    /// Configuration section name.
    /// </summary>
    public const string SectionName = "Discovery";

    /// <summary>
    /// Pause between the end of one cycle and the start of the next, before the idle tracker's
    /// multiplier is applied. Default is 30 seconds.
    /// </summary>
    public double IntervalSeconds { get; set; } = 30;

    /// <summary>
    /// Longest wait, after the window closes, for modules to deliver their last results.
    /// Default is 10 seconds.
    /// </summary>
    public double DrainTimeoutSeconds { get; set; } = 10;

    /// <summary>
    /// How often collected device changes are pushed to hub clients as one batch.
    /// Default is 500 milliseconds.
    /// </summary>
    public int BatchIntervalMilliseconds { get; set; } = 500;
}
