using TorneTro.Telemetry.Models;

namespace TorneTro.Data;

/// <summary>
/// Repository interface for dashboard telemetry snapshots and events
/// </summary>
public interface IDashboardTelemetryRepository
{
    /// <summary>
    /// Inserts multiple snapshots in a batch operation
    /// </summary>
    Task InsertSnapshotsAsync(IReadOnlyList<DashboardSnapshot> snapshots, CancellationToken ct = default);

    /// <summary>
    /// Inserts multiple events in a batch operation
    /// </summary>
    Task InsertEventsAsync(IReadOnlyList<DashboardEvent> events, CancellationToken ct = default);

    /// <summary>
    /// Queries snapshots within a time range with limit
    /// </summary>
    Task<IReadOnlyList<DashboardSnapshot>> GetSnapshotsAsync(DateTime from, DateTime to, int limit, CancellationToken ct = default);

    /// <summary>
    /// Queries events within a time range, optionally filtered by type
    /// </summary>
    Task<IReadOnlyList<DashboardEvent>> GetEventsAsync(DateTime from, DateTime to, string? eventType, int limit, CancellationToken ct = default);

    /// <summary>
    /// Deletes all telemetry data created before the specified date
    /// </summary>
    Task PruneAsync(DateTime olderThan, CancellationToken ct = default);

    /// <summary>
    /// Clears all telemetry data
    /// </summary>
    Task ClearAsync(CancellationToken ct = default);
}
