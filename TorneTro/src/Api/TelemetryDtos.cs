namespace TorneTro.Api;

/// <summary>
/// DTO for telemetry heartbeat data.
/// </summary>
internal sealed class HeartbeatDto
{
    /// <summary>
    /// Holds the round-trip "O" text of the source timestamp, not a DateTime, so serialization does
    /// not reformat it.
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

/// <summary>
/// DTO for telemetry event data.
/// </summary>
internal sealed class EventDto
{
    public long Id { get; init; }
    public string Timestamp { get; init; } = string.Empty;
    public string EventType { get; init; } = string.Empty;
    /// <summary>
    /// Nullable with an empty-string default: an unset value serializes as "", while an explicit
    /// null from the mapper serializes as null.
    /// </summary>
    public string? Data { get; init; } = string.Empty;
}

/// <summary>
/// DTO for discovery cycle record data.
/// </summary>
internal sealed class CycleDto
{
    public long Id { get; init; }
    /// <summary>
    /// CycleId is a string identifier separate from the numeric storage Id.
    /// </summary>
    public string CycleId { get; init; } = string.Empty;
    public string WindowOpenedAt { get; init; } = string.Empty;
    public string CompletedAt { get; init; } = string.Empty;
    /// <summary>
    /// Window and total durations are separate values; the total can exceed the window.
    /// </summary>
    public double WindowDurationSeconds { get; init; }
    public double TotalDurationSeconds { get; init; }
    public int TotalEmissions { get; init; }
    public int UniqueDevices { get; init; }
    public int NewDevices { get; init; }
    public int UpdatedDevices { get; init; }
    public int MissingDevices { get; init; }
    public int InformationRetrieved { get; init; }
    public int InformationFailures { get; init; }
    /// <summary>
    /// The two rejection counters record devices dropped for a missing serial or a duplicate
    /// serial.
    /// </summary>
    public int RejectedNoSerial { get; init; }
    public int RejectedDuplicateSerial { get; init; }
    public bool WasManualTrigger { get; init; }
    public bool WasCanceled { get; init; }
    /// <summary>
    /// Per-source device counts; mDNS.SD and Renvidex are reported separately.
    /// </summary>
    public int MdnsSdDevices { get; init; }
    public int RenvidexDevices { get; init; }
}

/// <summary>
/// DTO for list of heartbeats.
/// </summary>
internal sealed class HeartbeatListDto
{
    public List<HeartbeatDto> Heartbeats { get; init; } = new();
}

/// <summary>
/// DTO for list of events.
/// </summary>
internal sealed class EventListDto
{
    public List<EventDto> Events { get; init; } = new();
}

/// <summary>
/// DTO for list of cycles.
/// </summary>
internal sealed class CycleListDto
{
    public List<CycleDto> Cycles { get; init; } = new();
}

/// <summary>
/// DTO for diagnostics summary.
/// </summary>
internal sealed class TelemetryDiagnosticsSummaryDto
{
    /// <summary>
    /// Null when the start time is unknown.
    /// </summary>
    public string? ServiceStartedAt { get; init; }
    public double UptimeSeconds { get; init; }
    public int TotalCycles { get; init; }
    public double AverageCycleDurationSeconds { get; init; }
    public int TotalSpikes { get; init; }
    public int UngracefulTerminations { get; init; }
    /// <summary>
    /// Null when no heartbeat has been recorded.
    /// </summary>
    public HeartbeatDto? LatestHeartbeat { get; init; }
}
