/*
 * Stores dashboard snapshots and lifecycle events in two SQLite tables and reads them back by time
 * range, using commands built on the connection exposed by the injected context. Every timestamp
 * is written and queried as a round-trip "O" string, so range filters, ordering and pruning
 * compare text rather than dates, and readers parse the text back with RoundtripKind to restore
 * the DateTime kind. Inserts run one command per item, queries return lists capped by a limit with
 * the newest rows first, and pruning and clearing each issue one delete per table.
 */
using System.Globalization;
using TorneTro.Telemetry.Models;

namespace TorneTro.Data;

/// <summary>
/// SQLite repository for dashboard telemetry snapshots and lifecycle events.
/// Uses the shared <see cref="ITelemetryDatabaseContext"/> connection.
/// </summary>
public sealed class DashboardTelemetryRepository : IDashboardTelemetryRepository
{
    /// <summary>
    /// Source of the connection for every command here; this class never opens, closes or disposes
    /// it.
    /// </summary>
    private readonly ITelemetryDatabaseContext databaseContext;

    /// <summary>
    /// Creates the repository with the shared SQLite connection.
    /// </summary>
    public DashboardTelemetryRepository(ITelemetryDatabaseContext databaseContext)
    {
        this.databaseContext = databaseContext;
    }

    /// <summary>
    /// Inserts a batch of dashboard telemetry snapshots into the database.
    /// Timestamps are stored as ISO-8601 UTC strings for string-comparison queries.
    /// </summary>
    public async Task InsertSnapshotsAsync(
        IReadOnlyList<DashboardSnapshot> snapshots,
        CancellationToken ct = default)
    {
        const string sql = """
            INSERT INTO DashboardSnapshots
                (Timestamp, HeapUsedMB, HeapTotalMB, HeapLimitMB,
                 DomNodeCount, DeviceCount, HeartbeatCount, HistoricalHeartbeatCount,
                 EventCount, CycleCount, ConnectionStatus, CurrentPath)
            VALUES
                (@Timestamp, @HeapUsedMB, @HeapTotalMB, @HeapLimitMB,
                 @DomNodeCount, @DeviceCount, @HeartbeatCount, @HistoricalHeartbeatCount,
                 @EventCount, @CycleCount, @ConnectionStatus, @CurrentPath);
            """;

        // An empty list runs no command; each item gets its own awaited insert, so cancellation or
        // an error partway through leaves the rows already inserted in place.
        foreach (var snap in snapshots)
        {
            await using var cmd = databaseContext.Connection.CreateCommand();
            cmd.CommandText = sql;
            // The "O" format appends "Z", a numeric offset or nothing depending on DateTime.Kind,
            // so text comparisons in the queries and in PruneAsync order correctly only when
            // stored values and bounds share the same kind.
            cmd.Parameters.AddWithValue("@Timestamp", snap.Timestamp.ToString("O"));
            // The cast to object lets ?? pick between a boxed double and DBNull.Value, so a
            // missing heap reading is stored as SQL NULL rather than zero.
            cmd.Parameters.AddWithValue("@HeapUsedMB", (object?)snap.HeapUsedMB ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@HeapTotalMB", (object?)snap.HeapTotalMB ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@HeapLimitMB", (object?)snap.HeapLimitMB ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@DomNodeCount", snap.DomNodeCount);
            cmd.Parameters.AddWithValue("@DeviceCount", snap.DeviceCount);
            cmd.Parameters.AddWithValue("@HeartbeatCount", snap.HeartbeatCount);
            cmd.Parameters.AddWithValue("@HistoricalHeartbeatCount", snap.HistoricalHeartbeatCount);
            cmd.Parameters.AddWithValue("@EventCount", snap.EventCount);
            cmd.Parameters.AddWithValue("@CycleCount", snap.CycleCount);
            cmd.Parameters.AddWithValue("@ConnectionStatus", snap.ConnectionStatus);
            cmd.Parameters.AddWithValue("@CurrentPath", snap.CurrentPath);
            await cmd.ExecuteNonQueryAsync(ct);
        }
    }

    /// <summary>
    /// Inserts a batch of dashboard events into the database.
    /// Timestamps are stored as ISO-8601 UTC strings for string-comparison queries.
    /// </summary>
    public async Task InsertEventsAsync(
        IReadOnlyList<DashboardEvent> events,
        CancellationToken ct = default)
    {
        const string sql = """
            INSERT INTO DashboardEvents (Timestamp, EventType, Detail)
            VALUES (@Timestamp, @EventType, @Detail);
            """;

        foreach (var evt in events)
        {
            await using var cmd = databaseContext.Connection.CreateCommand();
            cmd.CommandText = sql;
            cmd.Parameters.AddWithValue("@Timestamp", evt.Timestamp.ToString("O"));
            cmd.Parameters.AddWithValue("@EventType", evt.EventType);
            cmd.Parameters.AddWithValue("@Detail", evt.Detail);
            await cmd.ExecuteNonQueryAsync(ct);
        }
    }

    /// <summary>
    /// Retrieves snapshots within the given time range, ordered by timestamp descending.
    /// </summary>
    public async Task<IReadOnlyList<DashboardSnapshot>> GetSnapshotsAsync(
        DateTime from,
        DateTime to,
        int limit,
        CancellationToken ct = default)
    {
        // Both bounds are inclusive, and LIMIT applies after the descending sort, so the result is
        // the newest rows in the range; a limit of 0 yields an empty list and a negative limit
        // means no cap in SQLite.
        const string sql = """
            SELECT Id, Timestamp, HeapUsedMB, HeapTotalMB, HeapLimitMB,
                   DomNodeCount, DeviceCount, HeartbeatCount, HistoricalHeartbeatCount,
                   EventCount, CycleCount, ConnectionStatus, CurrentPath
            FROM DashboardSnapshots
            WHERE Timestamp >= @From AND Timestamp <= @To
            ORDER BY Timestamp DESC
            LIMIT @Limit;
            """;

        await using var cmd = databaseContext.Connection.CreateCommand();
        cmd.CommandText = sql;
        // Bounds are formatted exactly like the stored timestamps because the comparison is on
        // text.
        cmd.Parameters.AddWithValue("@From", from.ToString("O"));
        cmd.Parameters.AddWithValue("@To", to.ToString("O"));
        cmd.Parameters.AddWithValue("@Limit", limit);

        await using var reader = await cmd.ExecuteReaderAsync(ct);
        var results = new List<DashboardSnapshot>();
        while (await reader.ReadAsync(ct))
        {
            // Reader ordinals follow the SELECT column order, so adding or reordering columns
            // there means updating these indexes; only the three heap columns are checked for
            // NULL.
            results.Add(new DashboardSnapshot
            {
                Id = reader.GetInt64(0),
                Timestamp = DateTime.Parse(reader.GetString(1), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind),
                HeapUsedMB = reader.IsDBNull(2) ? null : reader.GetDouble(2),
                HeapTotalMB = reader.IsDBNull(3) ? null : reader.GetDouble(3),
                HeapLimitMB = reader.IsDBNull(4) ? null : reader.GetDouble(4),
                DomNodeCount = reader.GetInt32(5),
                DeviceCount = reader.GetInt32(6),
                HeartbeatCount = reader.GetInt32(7),
                HistoricalHeartbeatCount = reader.GetInt32(8),
                EventCount = reader.GetInt32(9),
                CycleCount = reader.GetInt32(10),
                ConnectionStatus = reader.GetString(11),
                CurrentPath = reader.GetString(12)
            });
        }
        // With no matching rows this is an empty list, not null.
        return results;
    }

    /// <summary>
    /// Retrieves events within the given time range, optionally filtered by type,
    /// ordered by timestamp descending.
    /// </summary>
    public async Task<IReadOnlyList<DashboardEvent>> GetEventsAsync(
        DateTime from,
        DateTime to,
        string? eventType,
        int limit,
        CancellationToken ct = default)
    {
        await using var cmd = databaseContext.Connection.CreateCommand();

        // Only null skips the type filter; any other value, including an empty string, becomes an
        // exact EventType match.
        if (eventType is not null)
        {
            cmd.CommandText = """
                SELECT Id, Timestamp, EventType, Detail
                FROM DashboardEvents
                WHERE Timestamp >= @From AND Timestamp <= @To AND EventType = @EventType
                ORDER BY Timestamp DESC
                LIMIT @Limit;
                """;
            cmd.Parameters.AddWithValue("@EventType", eventType);
        }
        else
        {
            cmd.CommandText = """
                SELECT Id, Timestamp, EventType, Detail
                FROM DashboardEvents
                WHERE Timestamp >= @From AND Timestamp <= @To
                ORDER BY Timestamp DESC
                LIMIT @Limit;
                """;
        }

        // These parameters are added after the branch because both SQL variants use them;
        // @EventType exists only when the filtered text was chosen.
        cmd.Parameters.AddWithValue("@From", from.ToString("O"));
        cmd.Parameters.AddWithValue("@To", to.ToString("O"));
        cmd.Parameters.AddWithValue("@Limit", limit);

        await using var reader = await cmd.ExecuteReaderAsync(ct);
        var results = new List<DashboardEvent>();
        while (await reader.ReadAsync(ct))
        {
            // Ordinals match the four selected columns, and the timestamp is parsed with
            // RoundtripKind so a stored "Z" suffix comes back as DateTimeKind.Utc.
            results.Add(new DashboardEvent
            {
                Id = reader.GetInt64(0),
                Timestamp = DateTime.Parse(reader.GetString(1), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind),
                EventType = reader.GetString(2),
                Detail = reader.GetString(3)
            });
        }
        return results;
    }

    /// <summary>
    /// Deletes snapshots and events with timestamps older than the specified cutoff.
    /// </summary>
    public async Task PruneAsync(DateTime olderThan, CancellationToken ct = default)
    {
        // The cutoff is formatted once and shared by both deletes; the strict less-than keeps a
        // row stamped exactly at the cutoff.
        var cutoff = olderThan.ToString("O");

        const string sqlSnapshots = "DELETE FROM DashboardSnapshots WHERE Timestamp < @Cutoff;";
        const string sqlEvents = "DELETE FROM DashboardEvents WHERE Timestamp < @Cutoff;";

        // Snapshots are deleted before events as two separate statements, so a failure or
        // cancellation after the first leaves events older than the cutoff in place.
        await using var cmd1 = databaseContext.Connection.CreateCommand();
        cmd1.CommandText = sqlSnapshots;
        cmd1.Parameters.AddWithValue("@Cutoff", cutoff);
        await cmd1.ExecuteNonQueryAsync(ct);

        await using var cmd2 = databaseContext.Connection.CreateCommand();
        cmd2.CommandText = sqlEvents;
        cmd2.Parameters.AddWithValue("@Cutoff", cutoff);
        await cmd2.ExecuteNonQueryAsync(ct);
    }

    /// <summary>
    /// Deletes all dashboard telemetry rows from snapshots and events tables.
    /// </summary>
    public async Task ClearAsync(CancellationToken ct = default)
    {
        // Removes every row from both tables with two unfiltered deletes, snapshots first, each
        // awaited before the next starts.
        await using var cmd1 = databaseContext.Connection.CreateCommand();
        cmd1.CommandText = "DELETE FROM DashboardSnapshots;";
        await cmd1.ExecuteNonQueryAsync(ct);

        await using var cmd2 = databaseContext.Connection.CreateCommand();
        cmd2.CommandText = "DELETE FROM DashboardEvents;";
        await cmd2.ExecuteNonQueryAsync(ct);
    }
}
