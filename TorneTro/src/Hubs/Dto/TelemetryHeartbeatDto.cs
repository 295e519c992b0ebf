/*
 * Holds one live sample of process and runtime metrics, together with the current discovery phase
 * and the number of in-flight queries. Every property is init-only, so a sample cannot change
 * after it is built.
 */
namespace TorneTro.Hubs.Dto;

/// <summary>
/// Live telemetry heartbeat.
/// </summary>
public sealed class TelemetryHeartbeatDto
{
    /// <summary>
    /// The timestamp is kept as text rather than a DateTime and is empty when not set.
    /// </summary>
    public string Timestamp { get; init; } = string.Empty;
    public double CpuPercent { get; init; }
    public long MemoryWorkingSetBytes { get; init; }
    public long MemoryGcHeapBytes { get; init; }
    public int ThreadPoolQueueDepth { get; init; }
    public int ThreadPoolActiveThreads { get; init; }
    public int ProcessThreadCount { get; init; }
    public int GcGen0Collections { get; init; }
    public int GcGen1Collections { get; init; }
    public int GcGen2Collections { get; init; }
    public string DiscoveryPhase { get; init; } = string.Empty;
    public int InFlightQueries { get; init; }
}
