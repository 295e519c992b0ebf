/*
 * Init-only sample of process and discovery load: CPU, memory in bytes, thread-pool and thread
 * counts, GC counts per generation, discovery phase and in-flight queries. RecordHeartbeatAsync
 * stores it and copies every field into the broadcast DTO.
 */
namespace TorneTro.Telemetry.Models;

public sealed class TelemetryHeartbeat
{
    public DateTime Timestamp { get; init; }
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
