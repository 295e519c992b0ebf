using TorneTro.Telemetry.Models;

namespace TorneTro.Data;

/// <summary>
/// Repository interface for telemetry data operations
/// </summary>
public interface ITelemetryRepository
{
    /// <summary>
    /// Inserts a heartbeat record
    /// </summary>
    Task InsertHeartbeatAsync(TelemetryHeartbeat heartbeat, CancellationToken ct = default);

    /// <summary>
    /// Inserts an event record and returns the row id
    /// </summary>
    Task<long> InsertEventAsync(TelemetryEvent telemetryEvent, CancellationToken ct = default);

    /// <summary>
    /// Inserts a discovery cycle record and updates the parent cycle_record's telemetry_event_id
    /// </summary>
    Task InsertCycleAsync(DiscoveryCycleRecord cycle, CancellationToken ct = default);

    /// <summary>
    /// Queries heartbeat records within a time range with limit
    /// </summary>
    Task<IReadOnlyList<TelemetryHeartbeat>> GetHeartbeatsAsync(DateTime from, DateTime to, int limit, CancellationToken ct = default);

    /// <summary>
    /// Queries events within a time range, optionally filtered by type, with limit
    /// </summary>
    Task<IReadOnlyList<TelemetryEvent>> GetEventsAsync(DateTime from, DateTime to, string? eventType, int limit, CancellationToken ct = default);

    /// <summary>
    /// Queries cycle records within a time range with limit
    /// </summary>
    Task<IReadOnlyList<DiscoveryCycleRecord>> GetCyclesAsync(DateTime from, DateTime to, int limit, CancellationToken ct = default);

    /// <summary>
    /// Computes aggregate monthly counters (restart count, mDNS failures) within the current month
    /// </summary>
    Task<TelemetrySummary> GetSummaryAsync(DateTime? serviceStartedAt, CancellationToken ct = default);

    /// <summary>
    /// Deletes all telemetry data created before the specified date
    /// </summary>
    Task PruneAsync(DateTime olderThan, CancellationToken ct = default);

    /// <summary>
    /// Clears all telemetry data
    /// </summary>
    Task ClearAsync(CancellationToken ct = default);
}
