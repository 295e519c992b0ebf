namespace TorneTro.Configuration;

/// <summary>
/// Configuration options for the telemetry system.
/// </summary>
public sealed class TelemetryOptions
{
    /// <summary>
    /// Heartbeat interval in seconds. How often the service records a is-alive signal.
    /// Default is 10 seconds.
    /// </summary>
    public int HeartbeatIntervalSeconds { get; set; } = 10;

    /// <summary>
    /// Heartbeat interval as a TimeSpan.
    /// </summary>
    public TimeSpan HeartbeatInterval => TimeSpan.FromSeconds(HeartbeatIntervalSeconds);

    /// <summary>
    /// CPU percentage threshold that indicates a potential server issue.
    /// Default is 80%.
    /// </summary>
    public double SpikeThresholdPercent { get; set; } = 80.0;

    /// <summary>
    /// Number of consecutive high-CPU samples before considering it a sustained spike.
    /// Default is 3 (30 seconds at 10s heartbeat).
    /// </summary>
    public int SpikeConsecutiveSamples { get; set; } = 3;

    /// <summary>
    /// Number of days to retain telemetry data before pruning.
    /// Default is 7 days.
    /// </summary>
    public int RetentionDays { get; set; } = 7;

    /// <summary>
    /// Maximum number of heartbeats to return in a single query.
    /// </summary>
    public int MaxHeartbeatsPerQuery { get; set; } = 1000;

    /// <summary>
    /// Maximum number of events to return in a single query.
    /// </summary>
    public int MaxEventsPerQuery { get; set; } = 500;

    /// <summary>
    /// Maximum number of discovery cycles to return in a single query.
    /// </summary>
    public int MaxCyclesPerQuery { get; set; } = 500;
}
