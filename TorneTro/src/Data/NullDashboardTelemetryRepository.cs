/*
 * Implements the dashboard telemetry repository as a no-op. Inserts, pruning and clearing complete
 * at once without storing anything. Every query returns an empty list, whatever the time range,
 * event type or limit.
 */
using TorneTro.Telemetry.Models;

namespace TorneTro.Data;

public sealed class NullDashboardTelemetryRepository : IDashboardTelemetryRepository
{
    public Task InsertSnapshotsAsync(IReadOnlyList<DashboardSnapshot> snapshots, CancellationToken ct = default)
        => Task.CompletedTask;

    public Task InsertEventsAsync(IReadOnlyList<DashboardEvent> events, CancellationToken ct = default)
        => Task.CompletedTask;

    /// <summary>
    /// Callers get an empty, non-null list, so they can iterate over the result without a null
    /// check.
    /// </summary>
    public Task<IReadOnlyList<DashboardSnapshot>> GetSnapshotsAsync(
        DateTime from, DateTime to, int limit, CancellationToken ct = default)
        => Task.FromResult<IReadOnlyList<DashboardSnapshot>>(Array.Empty<DashboardSnapshot>());

    public Task<IReadOnlyList<DashboardEvent>> GetEventsAsync(
        DateTime from, DateTime to, string? eventType, int limit, CancellationToken ct = default)
        => Task.FromResult<IReadOnlyList<DashboardEvent>>(Array.Empty<DashboardEvent>());

    public Task PruneAsync(DateTime olderThan, CancellationToken ct = default)
        => Task.CompletedTask;

    public Task ClearAsync(CancellationToken ct = default)
        => Task.CompletedTask;
}
