/*
 * Implements the telemetry repository as a no-op. Writes of heartbeats, events and discovery
 * cycles are dropped, and pruning and clearing do nothing. Every range query returns an empty
 * list, whatever its arguments. Callers can keep the same code path whether or not telemetry is
 * stored.
 */
using TorneTro.Telemetry.Models;

namespace TorneTro.Data;

public sealed class NullTelemetryRepository : ITelemetryRepository
{
    public Task InsertHeartbeatAsync(TelemetryHeartbeat heartbeat, CancellationToken ct = default)
        => Task.CompletedTask;

    /// <summary>
    /// Reports 0 as the inserted event id because no row is ever written.
    /// </summary>
    public Task<long> InsertEventAsync(TelemetryEvent telemetryEvent, CancellationToken ct = default)
        => Task.FromResult(0L);

    public Task InsertCycleAsync(DiscoveryCycleRecord cycle, CancellationToken ct = default)
        => Task.CompletedTask;

    public Task<IReadOnlyList<TelemetryHeartbeat>> GetHeartbeatsAsync(
        DateTime from, DateTime to, int limit, CancellationToken ct = default)
        => Task.FromResult<IReadOnlyList<TelemetryHeartbeat>>(Array.Empty<TelemetryHeartbeat>());

    public Task<IReadOnlyList<TelemetryEvent>> GetEventsAsync(
        DateTime from, DateTime to, string? eventType, int limit, CancellationToken ct = default)
        => Task.FromResult<IReadOnlyList<TelemetryEvent>>(Array.Empty<TelemetryEvent>());

    public Task<IReadOnlyList<DiscoveryCycleRecord>> GetCyclesAsync(
        DateTime from, DateTime to, int limit, CancellationToken ct = default)
        => Task.FromResult<IReadOnlyList<DiscoveryCycleRecord>>(Array.Empty<DiscoveryCycleRecord>());

    /// <summary>
    /// The start time is ignored, and the summary holds only the default values of a newly
    /// constructed TelemetrySummary.
    /// </summary>
    public Task<TelemetrySummary> GetSummaryAsync(DateTime? serviceStartedAt, CancellationToken ct = default)
        => Task.FromResult(new TelemetrySummary());

    public Task PruneAsync(DateTime olderThan, CancellationToken ct = default)
        => Task.CompletedTask;

    public Task ClearAsync(CancellationToken ct = default)
        => Task.CompletedTask;
}
