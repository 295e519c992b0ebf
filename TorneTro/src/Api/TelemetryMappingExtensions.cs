/*
 * Extension methods turn telemetry heartbeats, events and discovery cycle records into API DTOs by
 * copying each field across one to one. Every timestamp becomes a string in the "O" round-trip
 * format, an ISO 8601 form that keeps fractional seconds and zone information, so clients can
 * parse it back without losing precision. No field is computed or filtered here; any shaping of
 * the values happens before mapping.
 */
using TorneTro.Telemetry.Models;

namespace TorneTro.Api;

/// <summary>
/// Maps telemetry heartbeats to DTOs.
/// </summary>
internal static class HeartbeatMapper
{
    /// <summary>
    /// Numeric counters are copied unchanged, and DiscoveryPhase is passed through as the same text
    /// the heartbeat holds.
    /// </summary>
    public static HeartbeatDto ToDto(this TelemetryHeartbeat h) => new()
    {
        Timestamp = h.Timestamp.ToString("O"),
        CpuPercent = h.CpuPercent,
        MemoryWorkingSetBytes = h.MemoryWorkingSetBytes,
        MemoryGcHeapBytes = h.MemoryGcHeapBytes,
        ThreadPoolQueueDepth = h.ThreadPoolQueueDepth,
        ThreadPoolActiveThreads = h.ThreadPoolActiveThreads,
        ProcessThreadCount = h.ProcessThreadCount,
        GcGen0Collections = h.GcGen0Collections,
        GcGen1Collections = h.GcGen1Collections,
        GcGen2Collections = h.GcGen2Collections,
        DiscoveryPhase = h.DiscoveryPhase,
        InFlightQueries = h.InFlightQueries,
    };
}

/// <summary>
/// Maps telemetry events to DTOs.
/// </summary>
internal static class EventMapper
{
    /// <summary>
    /// Whatever Data holds, including null, replaces the DTO's empty-string default, so the API
    /// shows exactly what was recorded.
    /// </summary>
    public static EventDto ToDto(this TelemetryEvent e) => new()
    {
        Id = e.Id,
        Timestamp = e.Timestamp.ToString("O"),
        EventType = e.EventType,
        Data = e.Data,
    };
}

/// <summary>
/// Maps discovery cycle records to DTOs.
/// </summary>
internal static class CycleMapper
{
    /// <summary>
    /// Both cycle timestamps use the "O" format, durations stay as double seconds, and the mDNS.SD
    /// and Renvidex counts are copied as separate fields.
    /// </summary>
    public static CycleDto ToDto(this DiscoveryCycleRecord c) => new()
    {
        Id = c.Id,
        CycleId = c.CycleId,
        WindowOpenedAt = c.WindowOpenedAt.ToString("O"),
        CompletedAt = c.CompletedAt.ToString("O"),
        WindowDurationSeconds = c.WindowDurationSeconds,
        TotalDurationSeconds = c.TotalDurationSeconds,
        TotalEmissions = c.TotalEmissions,
        UniqueDevices = c.UniqueDevices,
        NewDevices = c.NewDevices,
        UpdatedDevices = c.UpdatedDevices,
        MissingDevices = c.MissingDevices,
        InformationRetrieved = c.InformationRetrieved,
        InformationFailures = c.InformationFailures,
        RejectedNoSerial = c.RejectedNoSerial,
        RejectedDuplicateSerial = c.RejectedDuplicateSerial,
        WasManualTrigger = c.WasManualTrigger,
        WasCanceled = c.WasCanceled,
        MdnsSdDevices = c.MdnsSdDevices,
        RenvidexDevices = c.RenvidexDevices,
    };
}
