/*
 * Stores and reads three kinds of telemetry (periodic heartbeats, typed events and discovery-cycle
 * records) in their own SQLite tables, using commands created on a connection that the database
 * context owns and this class never opens or closes. Every timestamp is written as a round-trip
 * "O" string and read back with RoundtripKind. The range filters, the ordering and the pruning all
 * compare those strings as text. Booleans are stored as 1 or 0. The summary combines four separate
 * queries with an uptime computed in memory, and prune and clear each delete from the three tables
 * in turn.
 */
namespace TorneTro.Data;

using System.Globalization;
using TorneTro.Telemetry.Models;
using Microsoft.Data.Sqlite;

/// <summary>
/// The SQLite-backed implementation of <see cref="ITelemetryRepository"/>. All queries
/// are parameterized and run on the shared <see cref="ITelemetryDatabaseContext"/> connection.
/// </summary>
public sealed class TelemetryRepository : ITelemetryRepository
{
    /// <summary>
    /// Borrowed from the context and shared with its other users; each method only creates
    /// short-lived commands on its Connection and disposes them through using.
    /// </summary>
    private readonly ITelemetryDatabaseContext databaseContext;

    /// <summary>
    /// Initializes a new instance of the <see cref="TelemetryRepository"/> class.
    /// </summary>
    /// <param name="databaseContext">The telemetry database context.</param>
    public TelemetryRepository(ITelemetryDatabaseContext databaseContext)
    {
        // Stored as given, with no null check, so a null context fails on the first command rather
        // than here.
        this.databaseContext = databaseContext;
    }

    /// <inheritdoc />
    public async Task InsertHeartbeatAsync(TelemetryHeartbeat heartbeat, CancellationToken ct = default)
    {
        using SqliteCommand command = this.databaseContext.Connection.CreateCommand();
        // Twelve columns are filled from twelve parameters of the same names; adding a heartbeat
        // field means editing this text, the parameters below and both readers that map columns by
        // position.
        command.CommandText = @"INSERT INTO TelemetryHeartbeats
    (Timestamp, CpuPercent, MemoryWorkingSetBytes, MemoryGcHeapBytes,
     ThreadPoolQueueDepth, ThreadPoolActiveThreads, ProcessThreadCount,
     GcGen0Collections, GcGen1Collections, GcGen2Collections,
     DiscoveryPhase, InFlightQueries)
VALUES
    (@Timestamp, @CpuPercent, @MemoryWorkingSetBytes, @MemoryGcHeapBytes,
     @ThreadPoolQueueDepth, @ThreadPoolActiveThreads, @ProcessThreadCount,
     @GcGen0Collections, @GcGen1Collections, @GcGen2Collections,
     @DiscoveryPhase, @InFlightQueries);";
        // The "O" format always writes seven fractional digits and a kind suffix ("Z" for UTC, an
        // offset for Local, nothing for Unspecified), so text comparison orders values correctly
        // only if every stored and queried time has the same kind.
        command.Parameters.AddWithValue("@Timestamp", heartbeat.Timestamp.ToString("O"));
        command.Parameters.AddWithValue("@CpuPercent", heartbeat.CpuPercent);
        command.Parameters.AddWithValue("@MemoryWorkingSetBytes", heartbeat.MemoryWorkingSetBytes);
        command.Parameters.AddWithValue("@MemoryGcHeapBytes", heartbeat.MemoryGcHeapBytes);
        command.Parameters.AddWithValue("@ThreadPoolQueueDepth", heartbeat.ThreadPoolQueueDepth);
        command.Parameters.AddWithValue("@ThreadPoolActiveThreads", heartbeat.ThreadPoolActiveThreads);
        command.Parameters.AddWithValue("@ProcessThreadCount", heartbeat.ProcessThreadCount);
        command.Parameters.AddWithValue("@GcGen0Collections", heartbeat.GcGen0Collections);
        command.Parameters.AddWithValue("@GcGen1Collections", heartbeat.GcGen1Collections);
        command.Parameters.AddWithValue("@GcGen2Collections", heartbeat.GcGen2Collections);
        command.Parameters.AddWithValue("@DiscoveryPhase", heartbeat.DiscoveryPhase);
        command.Parameters.AddWithValue("@InFlightQueries", heartbeat.InFlightQueries);

        await command.ExecuteNonQueryAsync(ct);
    }

    /// <inheritdoc />
    public async Task<long> InsertEventAsync(TelemetryEvent telemetryEvent, CancellationToken ct = default)
    {
        using SqliteCommand command = this.databaseContext.Connection.CreateCommand();
        // The rowid is read with last_insert_rowid() on the same connection in the same command,
        // so the returned id is that of this insert.
        command.CommandText = @"INSERT INTO TelemetryEvents (Timestamp, EventType, Data)
VALUES (@Timestamp, @EventType, @Data);
SELECT last_insert_rowid();";
        command.Parameters.AddWithValue("@Timestamp", telemetryEvent.Timestamp.ToString("O"));
        command.Parameters.AddWithValue("@EventType", telemetryEvent.EventType);
        command.Parameters.AddWithValue("@Data", telemetryEvent.Data);

        // The INSERT yields no rows, so the scalar is the first column of the SELECT that follows,
        // the new rowid as a boxed 64-bit integer.
        object? result = await command.ExecuteScalarAsync(ct);
        // Turns the boxed rowid into a long; the invariant culture avoids locale effects during
        // the conversion.
        return Convert.ToInt64(result, CultureInfo.InvariantCulture);
    }

    /// <inheritdoc />
    public async Task InsertCycleAsync(DiscoveryCycleRecord cycle, CancellationToken ct = default)
    {
        using SqliteCommand command = this.databaseContext.Connection.CreateCommand();
        // Eighteen columns, all supplied by the caller; the table's Id is not listed here and is
        // only read back by GetCyclesAsync.
        command.CommandText = @"INSERT INTO DiscoveryCycleHistory
    (CycleId, WindowOpenedAt, CompletedAt, WindowDurationSeconds, TotalDurationSeconds,
     TotalEmissions, UniqueDevices, NewDevices, UpdatedDevices, MissingDevices,
     InformationRetrieved, InformationFailures, RejectedNoSerial, RejectedDuplicateSerial,
     WasManualTrigger, WasCanceled, MdnsSdDevices, RenvidexDevices)
VALUES
    (@CycleId, @WindowOpenedAt, @CompletedAt, @WindowDurationSeconds, @TotalDurationSeconds,
     @TotalEmissions, @UniqueDevices, @NewDevices, @UpdatedDevices, @MissingDevices,
     @InformationRetrieved, @InformationFailures, @RejectedNoSerial, @RejectedDuplicateSerial,
     @WasManualTrigger, @WasCanceled, @MdnsSdDevices, @RenvidexDevices);";
        command.Parameters.AddWithValue("@CycleId", cycle.CycleId);
        // Both cycle times use the same "O" text form as the other tables, so the CompletedAt
        // range and prune filters work as text comparisons.
        command.Parameters.AddWithValue("@WindowOpenedAt", cycle.WindowOpenedAt.ToString("O"));
        command.Parameters.AddWithValue("@CompletedAt", cycle.CompletedAt.ToString("O"));
        command.Parameters.AddWithValue("@WindowDurationSeconds", cycle.WindowDurationSeconds);
        command.Parameters.AddWithValue("@TotalDurationSeconds", cycle.TotalDurationSeconds);
        command.Parameters.AddWithValue("@TotalEmissions", cycle.TotalEmissions);
        command.Parameters.AddWithValue("@UniqueDevices", cycle.UniqueDevices);
        command.Parameters.AddWithValue("@NewDevices", cycle.NewDevices);
        command.Parameters.AddWithValue("@UpdatedDevices", cycle.UpdatedDevices);
        command.Parameters.AddWithValue("@MissingDevices", cycle.MissingDevices);
        command.Parameters.AddWithValue("@InformationRetrieved", cycle.InformationRetrieved);
        command.Parameters.AddWithValue("@InformationFailures", cycle.InformationFailures);
        command.Parameters.AddWithValue("@RejectedNoSerial", cycle.RejectedNoSerial);
        command.Parameters.AddWithValue("@RejectedDuplicateSerial", cycle.RejectedDuplicateSerial);
        // True becomes 1 and false becomes 0; GetCyclesAsync reads any nonzero value back as true.
        command.Parameters.AddWithValue("@WasManualTrigger", cycle.WasManualTrigger ? 1 : 0);
        command.Parameters.AddWithValue("@WasCanceled", cycle.WasCanceled ? 1 : 0);
        command.Parameters.AddWithValue("@MdnsSdDevices", cycle.MdnsSdDevices);
        command.Parameters.AddWithValue("@RenvidexDevices", cycle.RenvidexDevices);

        await command.ExecuteNonQueryAsync(ct);
    }

    /// <inheritdoc />
    public async Task<IReadOnlyList<TelemetryHeartbeat>> GetHeartbeatsAsync(
        DateTime from, DateTime to, int limit, CancellationToken ct = default)
    {
        using SqliteCommand command = this.databaseContext.Connection.CreateCommand();
        // The select list order must match the ordinals 0 to 11 used when mapping each row below.
        command.CommandText = @"SELECT Timestamp, CpuPercent, MemoryWorkingSetBytes, MemoryGcHeapBytes,
       ThreadPoolQueueDepth, ThreadPoolActiveThreads, ProcessThreadCount,
       GcGen0Collections, GcGen1Collections, GcGen2Collections,
       DiscoveryPhase, InFlightQueries
FROM TelemetryHeartbeats
WHERE Timestamp >= @From AND Timestamp <= @To
ORDER BY Timestamp DESC
LIMIT @Limit;";
        command.Parameters.AddWithValue("@From", from.ToString("O"));
        command.Parameters.AddWithValue("@To", to.ToString("O"));
        command.Parameters.AddWithValue("@Limit", limit);

        using SqliteDataReader reader = await command.ExecuteReaderAsync(ct);
        // Rows are added in the query's newest-first order, and the list is returned as read-only.
        var heartbeats = new List<TelemetryHeartbeat>();
        while (await reader.ReadAsync(ct))
        {
            heartbeats.Add(new TelemetryHeartbeat
            {
                Timestamp = DateTime.Parse(reader.GetString(0), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind),
                CpuPercent = reader.GetDouble(1),
                MemoryWorkingSetBytes = reader.GetInt64(2),
                MemoryGcHeapBytes = reader.GetInt64(3),
                ThreadPoolQueueDepth = reader.GetInt32(4),
                ThreadPoolActiveThreads = reader.GetInt32(5),
                ProcessThreadCount = reader.GetInt32(6),
                GcGen0Collections = reader.GetInt32(7),
                GcGen1Collections = reader.GetInt32(8),
                GcGen2Collections = reader.GetInt32(9),
                DiscoveryPhase = reader.GetString(10),
                InFlightQueries = reader.GetInt32(11),
            });
        }

        return heartbeats;
    }

    /// <inheritdoc />
    public async Task<IReadOnlyList<TelemetryEvent>> GetEventsAsync(
        DateTime from, DateTime to, string? eventType, int limit, CancellationToken ct = default)
    {
        using SqliteCommand command = this.databaseContext.Connection.CreateCommand();
        // Two fixed query texts avoid building SQL from input: a null eventType drops the type
        // filter and returns every type in the range, while a non-null one adds an equality test.
        command.CommandText = eventType is not null
            ? @"SELECT Id, Timestamp, EventType, Data
FROM TelemetryEvents
WHERE Timestamp >= @From AND Timestamp <= @To AND EventType = @EventType
ORDER BY Timestamp DESC
LIMIT @Limit;"
            : @"SELECT Id, Timestamp, EventType, Data
FROM TelemetryEvents
WHERE Timestamp >= @From AND Timestamp <= @To
ORDER BY Timestamp DESC
LIMIT @Limit;";
        command.Parameters.AddWithValue("@From", from.ToString("O"));
        command.Parameters.AddWithValue("@To", to.ToString("O"));
        // @EventType is added only when the chosen text refers to it, so the parameter set always
        // matches the query.
        if (eventType is not null)
        {
            command.Parameters.AddWithValue("@EventType", eventType);
        }

        command.Parameters.AddWithValue("@Limit", limit);

        using SqliteDataReader reader = await command.ExecuteReaderAsync(ct);
        var events = new List<TelemetryEvent>();
        while (await reader.ReadAsync(ct))
        {
            // Unlike heartbeats, events carry their database Id, taken from column 0.
            events.Add(new TelemetryEvent
            {
                Id = reader.GetInt64(0),
                Timestamp = DateTime.Parse(reader.GetString(1), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind),
                EventType = reader.GetString(2),
                Data = reader.GetString(3),
            });
        }

        return events;
    }

    /// <inheritdoc />
    public async Task<IReadOnlyList<DiscoveryCycleRecord>> GetCyclesAsync(
        DateTime from, DateTime to, int limit, CancellationToken ct = default)
    {
        using SqliteCommand command = this.databaseContext.Connection.CreateCommand();
        // The range applies to CompletedAt only, so a cycle whose window opened before from but
        // which completed inside the range is returned.
        command.CommandText = @"SELECT Id, CycleId, WindowOpenedAt, CompletedAt, WindowDurationSeconds, TotalDurationSeconds,
       TotalEmissions, UniqueDevices, NewDevices, UpdatedDevices, MissingDevices,
       InformationRetrieved, InformationFailures, RejectedNoSerial, RejectedDuplicateSerial,
       WasManualTrigger, WasCanceled, MdnsSdDevices, RenvidexDevices
FROM DiscoveryCycleHistory
WHERE CompletedAt >= @From AND CompletedAt <= @To
ORDER BY CompletedAt DESC
LIMIT @Limit;";
        command.Parameters.AddWithValue("@From", from.ToString("O"));
        command.Parameters.AddWithValue("@To", to.ToString("O"));
        command.Parameters.AddWithValue("@Limit", limit);

        using SqliteDataReader reader = await command.ExecuteReaderAsync(ct);
        var cycles = new List<DiscoveryCycleRecord>();
        while (await reader.ReadAsync(ct))
        {
            cycles.Add(new DiscoveryCycleRecord
            {
                Id = reader.GetInt64(0),
                CycleId = reader.GetString(1),
                WindowOpenedAt = DateTime.Parse(reader.GetString(2), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind),
                CompletedAt = DateTime.Parse(reader.GetString(3), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind),
                WindowDurationSeconds = reader.GetDouble(4),
                TotalDurationSeconds = reader.GetDouble(5),
                TotalEmissions = reader.GetInt32(6),
                UniqueDevices = reader.GetInt32(7),
                NewDevices = reader.GetInt32(8),
                UpdatedDevices = reader.GetInt32(9),
                MissingDevices = reader.GetInt32(10),
                InformationRetrieved = reader.GetInt32(11),
                InformationFailures = reader.GetInt32(12),
                RejectedNoSerial = reader.GetInt32(13),
                RejectedDuplicateSerial = reader.GetInt32(14),
                WasManualTrigger = reader.GetInt32(15) != 0,
                WasCanceled = reader.GetInt32(16) != 0,
                MdnsSdDevices = reader.GetInt32(17),
                RenvidexDevices = reader.GetInt32(18),
            });
        }

        return cycles;
    }

    /// <inheritdoc />
    public async Task<TelemetrySummary> GetSummaryAsync(DateTime? serviceStartedAt, CancellationToken ct = default)
    {
        // Total-row count + average over the whole retained window.
        int totalCycles = 0;
        // On an empty table COUNT gives 0 and AVG gives NULL, which is why the reads below check
        // IsDBNull and fall back to 0.
        double averageCycleDurationSeconds = 0;
        using (SqliteCommand cyclesCommand = this.databaseContext.Connection.CreateCommand())
        {
            cyclesCommand.CommandText = @"SELECT COUNT(*), AVG(TotalDurationSeconds)
FROM DiscoveryCycleHistory;";
            using (SqliteDataReader reader = await cyclesCommand.ExecuteReaderAsync(ct))
            {
                if (await reader.ReadAsync(ct))
                {
                    totalCycles = reader.IsDBNull(0) ? 0 : reader.GetInt32(0);
                    averageCycleDurationSeconds = reader.IsDBNull(1) ? 0 : reader.GetDouble(1);
                }
            }
        }

        int totalSpikes = 0;
        using (SqliteCommand spikeCommand = this.databaseContext.Connection.CreateCommand())
        {
            // The event type is matched against an exact literal, so it counts only events whose
            // EventType text is exactly this string.
            spikeCommand.CommandText = "SELECT COUNT(*) FROM TelemetryEvents WHERE EventType = 'cpu.spike.detected';";
            object? spikeScalar = await spikeCommand.ExecuteScalarAsync(ct);
            // COUNT comes back as a boxed long; Convert.ToInt32 would throw an OverflowException
            // above int.MaxValue rows.
            totalSpikes = Convert.ToInt32(spikeScalar, CultureInfo.InvariantCulture);
        }

        int ungracefulTerminations = 0;
        using (SqliteCommand ungracefulCommand = this.databaseContext.Connection.CreateCommand())
        {
            // Counts all stored events of this type over the retained data, with no time filter;
            // pruned events stop counting.
            ungracefulCommand.CommandText = "SELECT COUNT(*) FROM TelemetryEvents WHERE EventType = 'service.ungraceful_termination';";
            object? ungracefulScalar = await ungracefulCommand.ExecuteScalarAsync(ct);
            ungracefulTerminations = Convert.ToInt32(ungracefulScalar, CultureInfo.InvariantCulture);
        }

        // Stays null when the heartbeat table is empty, and the summary passes that null on.
        TelemetryHeartbeat? latestHeartbeat = null;
        using (SqliteCommand latestHeartbeatCommand = this.databaseContext.Connection.CreateCommand())
        {
            // This is the same column list and mapping as GetHeartbeatsAsync, without a range,
            // taking only the newest row by text order.
            latestHeartbeatCommand.CommandText = @"SELECT Timestamp, CpuPercent, MemoryWorkingSetBytes, MemoryGcHeapBytes,
       ThreadPoolQueueDepth, ThreadPoolActiveThreads, ProcessThreadCount,
       GcGen0Collections, GcGen1Collections, GcGen2Collections,
       DiscoveryPhase, InFlightQueries
FROM TelemetryHeartbeats
ORDER BY Timestamp DESC
LIMIT 1;";
            using (SqliteDataReader reader = await latestHeartbeatCommand.ExecuteReaderAsync(ct))
            {
                if (await reader.ReadAsync(ct))
                {
                    latestHeartbeat = new TelemetryHeartbeat
                    {
                        Timestamp = DateTime.Parse(reader.GetString(0), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind),
                        CpuPercent = reader.GetDouble(1),
                        MemoryWorkingSetBytes = reader.GetInt64(2),
                        MemoryGcHeapBytes = reader.GetInt64(3),
                        ThreadPoolQueueDepth = reader.GetInt32(4),
                        ThreadPoolActiveThreads = reader.GetInt32(5),
                        ProcessThreadCount = reader.GetInt32(6),
                        GcGen0Collections = reader.GetInt32(7),
                        GcGen1Collections = reader.GetInt32(8),
                        GcGen2Collections = reader.GetInt32(9),
                        DiscoveryPhase = reader.GetString(10),
                        InFlightQueries = reader.GetInt32(11),
                    };
                }
            }
        }

        // The difference is taken against UtcNow and DateTime subtraction ignores kind, so
        // serviceStartedAt must be UTC. For example, a Local start of 10:00 at UTC+2 compared with
        // a UtcNow of 09:00 gives -3600 seconds. A null start gives 0.
        double uptimeSeconds = serviceStartedAt.HasValue
            ? (DateTime.UtcNow - serviceStartedAt.Value).TotalSeconds
            : 0;

        return new TelemetrySummary
        {
            ServiceStartedAt = serviceStartedAt,
            UptimeSeconds = uptimeSeconds,
            TotalCycles = totalCycles,
            AverageCycleDurationSeconds = averageCycleDurationSeconds,
            TotalSpikes = totalSpikes,
            UngracefulTerminations = ungracefulTerminations,
            LatestHeartbeat = latestHeartbeat,
        };
    }

    /// <inheritdoc />
    public async Task PruneAsync(DateTime olderThan, CancellationToken ct = default)
    {
        // The cutoff is formatted once and shared by all three deletes. The test is strictly less
        // than, so rows stamped exactly at olderThan are kept.
        string cutoff = olderThan.ToString("O");

        using SqliteCommand heartbeatCommand = this.databaseContext.Connection.CreateCommand();
        heartbeatCommand.CommandText = "DELETE FROM TelemetryHeartbeats WHERE Timestamp < @Cutoff;";
        heartbeatCommand.Parameters.AddWithValue("@Cutoff", cutoff);
        // Heartbeats, events and cycles are deleted by three separate commands in that order; if a
        // later command is canceled or fails, the earlier deletes have already run.
        await heartbeatCommand.ExecuteNonQueryAsync(ct);

        using SqliteCommand eventCommand = this.databaseContext.Connection.CreateCommand();
        eventCommand.CommandText = "DELETE FROM TelemetryEvents WHERE Timestamp < @Cutoff;";
        eventCommand.Parameters.AddWithValue("@Cutoff", cutoff);
        await eventCommand.ExecuteNonQueryAsync(ct);

        using SqliteCommand cycleCommand = this.databaseContext.Connection.CreateCommand();
        // Cycles are pruned by CompletedAt, the same column GetCyclesAsync filters on, rather than
        // by WindowOpenedAt.
        cycleCommand.CommandText = "DELETE FROM DiscoveryCycleHistory WHERE CompletedAt < @Cutoff;";
        cycleCommand.Parameters.AddWithValue("@Cutoff", cutoff);
        await cycleCommand.ExecuteNonQueryAsync(ct);
    }

    /// <inheritdoc />
    public async Task ClearAsync(CancellationToken ct = default)
    {
        using SqliteCommand command = this.databaseContext.Connection.CreateCommand();
        // Removes every row but keeps the tables, so inserts work again right away; the same
        // three-command order as PruneAsync applies.
        command.CommandText = "DELETE FROM TelemetryHeartbeats;";
        await command.ExecuteNonQueryAsync(ct);

        using SqliteCommand eventCommand = this.databaseContext.Connection.CreateCommand();
        eventCommand.CommandText = "DELETE FROM TelemetryEvents;";
        await eventCommand.ExecuteNonQueryAsync(ct);

        using SqliteCommand cycleCommand = this.databaseContext.Connection.CreateCommand();
        cycleCommand.CommandText = "DELETE FROM DiscoveryCycleHistory;";
        await cycleCommand.ExecuteNonQueryAsync(ct);
    }
}
