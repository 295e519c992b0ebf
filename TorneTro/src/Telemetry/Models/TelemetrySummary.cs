using System;
using System.Linq;

namespace TorneTro.Telemetry.Models;

/// <summary>
/// Provides aggregated metrics derived from telemetry history.
/// </summary>
public sealed class TelemetrySummary
{
    /// <summary>
    /// Gets the timestamp of the original service launch.
    /// </summary>
    public DateTime? ServiceStartedAt { get; init; }

    /// <summary>
    /// Gets the cumulative uptime of the service in seconds. While the service is running,
    /// this value is virtual, calculated based on elapsed time since start.
    /// </summary>
    public double UptimeSeconds { get; init; }

    /// <summary>
    /// Gets the total number of dispatch cycles executed during the recorded period.
    /// </summary>
    public int TotalCycles { get; init; }

    /// <summary>
    /// Gets the average duration of a service cycle, in seconds.
    /// </summary>
    public double AverageCycleDurationSeconds { get; init; }

    /// <summary>
    /// Gets the total number of spikes, where a cycle took 2x or more of the average duration,
    /// recorded during the telemetry.
    /// </summary>
    public int TotalSpikes { get; init; }

    /// <summary>
    /// Gets the number of ungraceful terminations, where the service did not cleanly exit,
    /// during the recorded period.
    /// </summary>
    public int UngracefulTerminations { get; init; }

    /// <summary>
    /// Gets the latest heartbeat of the service.
    /// </summary>
    public TelemetryHeartbeat? LatestHeartbeat { get; init; }
}
