/*
 * Holds session-wide totals and averages along with the most recent heartbeat. That heartbeat is
 * nullable, so readers must handle its absence.
 */
namespace TorneTro.Hubs.Dto;

/// <summary>
/// Session-level telemetry summary.
/// </summary>
public sealed class TelemetrySummaryDto
{
    public string ServiceStartedAt { get; init; } = string.Empty;
    public double UptimeSeconds { get; init; }
    public int TotalCycles { get; init; }
    public double AverageCycleDurationSeconds { get; init; }
    public int TotalSpikes { get; init; }
    public int UngracefulTerminations { get; init; }
    public TelemetryHeartbeatDto? LatestHeartbeat { get; init; }
}
