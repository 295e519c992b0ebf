/*
 * Owns one SQLite connection for the telemetry store. InitializeAsync resolves the database path,
 * opens the connection, creates tables and indexes, applies migrations and runs an integrity
 * check, in that order, and only then reports IsInitialized. The Connection property hands the
 * open connection to other code and throws until initialization has assigned it. CloseAsync and
 * DisposeAsync clear the shared state first, then close and dispose the connection without
 * rethrowing failures. TelemetryDatabaseSchema supplies the table and index DDL as constants and
 * lists them in the order they are run.
 */
using TorneTro.Configuration;
using Microsoft.Data.Sqlite;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace TorneTro.Data;

public sealed class TelemetryDatabaseContext : ITelemetryDatabaseContext, IAsyncDisposable
{
    private readonly TelemetryDatabaseOptions options;
    private readonly IPathResolver pathResolver;
    private readonly ILogger<TelemetryDatabaseContext> logger;

    /// <summary>
    /// Null until InitializeAsync assigns it and again after CloseAsync; this is the only
    /// connection the class exposes.
    /// </summary>
    private SqliteConnection? connection;
    /// <summary>
    /// Set only after tables, migrations and the integrity check all succeed, so a failed
    /// initialization can leave an open connection while this stays false.
    /// </summary>
    private bool isInitialized;

    public TelemetryDatabaseContext(
        IOptions<TelemetryDatabaseOptions> options,
        IPathResolver pathResolver,
        ILogger<TelemetryDatabaseContext> logger)
    {
        this.options = options.Value;
        this.pathResolver = pathResolver;
        this.logger = logger;
    }

    /// <summary>
    /// Callers get the live connection object rather than a copy, so anything they run on it shares
    /// this instance's lifetime and is cut off by CloseAsync.
    /// </summary>
    public SqliteConnection Connection =>
        connection ?? throw new InvalidOperationException("Telemetry database not initialized.");

    public bool IsInitialized => isInitialized;

    public async Task InitializeAsync(CancellationToken cancellationToken = default)
    {
        // The path is resolved again on every call, so a repeat initialization opens whatever file
        // the resolver names at that moment.
        var databasePath = pathResolver.ResolveActiveTelemetryDatabase();
        // ReadWriteCreate creates the file if it is missing, ForeignKeys turns on foreign key
        // enforcement for the connection, and Shared selects SQLite's shared cache mode.
        var connectionString = new SqliteConnectionStringBuilder
        {
            DataSource = databasePath,
            Mode = SqliteOpenMode.ReadWriteCreate,
            ForeignKeys = true,
            Cache = SqliteCacheMode.Shared
        }.ToString();

        logger.LogInformation("Initializing telemetry database at {Path}", databasePath);
        await InitializeDatabaseAsync(connectionString, cancellationToken);
    }

    public async Task CloseAsync()
    {
        // A second call finds the field already null and does nothing, so closing twice is
        // harmless.
        if (connection is not null)
        {
            // Clearing the flag and the field before the delay makes new users of Connection throw
            // at once, while code already holding the old reference can still use it.
            isInitialized = false;

            var conn = connection;
            connection = null;

            // Give in-flight commands that still hold the old reference time to finish.
            await Task.Delay(250);

            // Failures while closing or disposing are swallowed or logged as warnings and never
            // propagate, so disposal does not fail its caller.
            try
            {
                if (conn.State != System.Data.ConnectionState.Closed)
                {
                    await conn.CloseAsync();
                }
                await conn.DisposeAsync();
            }
            catch (NullReferenceException)
            {
            }
            catch (Exception ex)
            {
                logger.LogWarning(ex, "Error closing telemetry database connection");
            }
            logger.LogDebug("Telemetry database connection closed");
        }
    }

    public async ValueTask DisposeAsync()
    {
        await CloseAsync();
    }

    /// <summary>
    /// Allows re-initialization: any existing connection is disposed before the new one is opened,
    /// so only one connection is held at a time.
    /// </summary>
    private async Task InitializeDatabaseAsync(string connectionString, CancellationToken cancellationToken)
    {
        if (connection is not null)
        {
            await connection.DisposeAsync();
            connection = null;
        }

        connection = new SqliteConnection(connectionString);
        await connection.OpenAsync(cancellationToken);

        await CreateTablesAsync(cancellationToken);
        await RunMigrationsAsync(cancellationToken);
        await VerifyIntegrityAsync(cancellationToken);
        isInitialized = true;
    }

    private async Task CreateTablesAsync(CancellationToken cancellationToken)
    {
        // Each constant holds a CREATE TABLE plus its CREATE INDEX statements and runs as one
        // command; the IF NOT EXISTS clauses make re-running on an existing file leave it
        // unchanged.
        foreach (var sql in TelemetryDatabaseSchema.AllTableCreationStatements)
        {
            using var command = connection!.CreateCommand();
            command.CommandText = sql;
            await command.ExecuteNonQueryAsync(cancellationToken);
        }

        logger.LogDebug("Telemetry database tables created");
    }

    private async Task RunMigrationsAsync(CancellationToken cancellationToken)
    {
        foreach (var migration in TelemetryDatabaseSchema.AllMigrationStatements)
        {
            // Each migration entry may hold several statements separated by semicolons; they are
            // split, trimmed and run one at a time, with blank pieces dropped. For example, "A;
            // B;" runs A and then B.
            var statements = migration.Split(';', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
            foreach (var sql in statements)
            {
                try
                {
                    using var command = connection!.CreateCommand();
                    command.CommandText = sql;
                    await command.ExecuteNonQueryAsync(cancellationToken);
                }
                catch (SqliteException ex) when (ex.SqliteErrorCode == 1)
                {
                    // Idempotent migration — ignore duplicates
                }
            }
        }

        logger.LogDebug("Telemetry database migrations applied");
    }

    private async Task VerifyIntegrityAsync(CancellationToken cancellationToken)
    {
        using var command = connection!.CreateCommand();
        command.CommandText = "PRAGMA integrity_check;";
        var result = await command.ExecuteScalarAsync(cancellationToken);
        if (result?.ToString() != "ok")
        {
            throw new InvalidOperationException($"Telemetry database integrity check failed: {result}");
        }
        logger.LogDebug("Telemetry database integrity verified");
    }
}

public static class TelemetryDatabaseSchema
{
    /// <summary>
    /// Timestamps are stored as TEXT and indexed so that time-range queries can use the index;
    /// ProcessThreadCount defaults to 0 when an insert omits it.
    /// </summary>
    public const string CreateTelemetryHeartbeatsTable = """
        CREATE TABLE IF NOT EXISTS TelemetryHeartbeats (
            Id                      INTEGER PRIMARY KEY AUTOINCREMENT,
            Timestamp               TEXT NOT NULL,
            CpuPercent              REAL NOT NULL,
            MemoryWorkingSetBytes   INTEGER NOT NULL,
            MemoryGcHeapBytes       INTEGER NOT NULL,
            ThreadPoolQueueDepth    INTEGER NOT NULL,
            ThreadPoolActiveThreads INTEGER NOT NULL,
            ProcessThreadCount      INTEGER NOT NULL DEFAULT 0,
            GcGen0Collections       INTEGER NOT NULL,
            GcGen1Collections       INTEGER NOT NULL,
            GcGen2Collections       INTEGER NOT NULL,
            DiscoveryPhase          TEXT NOT NULL,
            InFlightQueries         INTEGER NOT NULL
        );

        CREATE INDEX IF NOT EXISTS idx_telemetry_heartbeats_ts ON TelemetryHeartbeats (Timestamp);
        """;

    public const string CreateTelemetryEventsTable = """
        CREATE TABLE IF NOT EXISTS TelemetryEvents (
            Id        INTEGER PRIMARY KEY AUTOINCREMENT,
            Timestamp TEXT NOT NULL,
            EventType TEXT NOT NULL,
            Data      TEXT NOT NULL
        );

        CREATE INDEX IF NOT EXISTS idx_telemetry_events_ts   ON TelemetryEvents (Timestamp);
        CREATE INDEX IF NOT EXISTS idx_telemetry_events_type ON TelemetryEvents (EventType);
        """;

    /// <summary>
    /// MdnsSdDevices and RenvidexDevices default to 0 when omitted, while every other count column
    /// must be supplied. The booleans WasManualTrigger and WasCanceled are stored as integers.
    /// </summary>
    public const string CreateDiscoveryCycleHistoryTable = """
        CREATE TABLE IF NOT EXISTS DiscoveryCycleHistory (
            Id                      INTEGER PRIMARY KEY AUTOINCREMENT,
            CycleId                 TEXT NOT NULL,
            WindowOpenedAt          TEXT NOT NULL,
            CompletedAt             TEXT NOT NULL,
            WindowDurationSeconds   REAL NOT NULL,
            TotalDurationSeconds    REAL NOT NULL,
            TotalEmissions          INTEGER NOT NULL,
            UniqueDevices           INTEGER NOT NULL,
            NewDevices              INTEGER NOT NULL,
            UpdatedDevices          INTEGER NOT NULL,
            MissingDevices          INTEGER NOT NULL,
            InformationRetrieved    INTEGER NOT NULL,
            InformationFailures     INTEGER NOT NULL,
            RejectedNoSerial        INTEGER NOT NULL,
            RejectedDuplicateSerial INTEGER NOT NULL,
            WasManualTrigger        INTEGER NOT NULL,
            WasCanceled             INTEGER NOT NULL,
            MdnsSdDevices           INTEGER NOT NULL DEFAULT 0,
            RenvidexDevices           INTEGER NOT NULL DEFAULT 0
        );

        CREATE INDEX IF NOT EXISTS idx_discovery_cycles_completed ON DiscoveryCycleHistory (CompletedAt);
        """;

    /// <summary>
    /// The three heap columns have no NOT NULL constraint, so a snapshot can be stored without heap
    /// figures; all other columns are required.
    /// </summary>
    public const string CreateDashboardSnapshotsTable = """
        CREATE TABLE IF NOT EXISTS DashboardSnapshots (
            Id                       INTEGER PRIMARY KEY AUTOINCREMENT,
            Timestamp                TEXT NOT NULL,
            HeapUsedMB               REAL,
            HeapTotalMB              REAL,
            HeapLimitMB              REAL,
            DomNodeCount             INTEGER NOT NULL,
            DeviceCount              INTEGER NOT NULL,
            HeartbeatCount           INTEGER NOT NULL,
            HistoricalHeartbeatCount INTEGER NOT NULL,
            EventCount               INTEGER NOT NULL,
            CycleCount               INTEGER NOT NULL,
            ConnectionStatus         TEXT NOT NULL,
            CurrentPath              TEXT NOT NULL
        );

        CREATE INDEX IF NOT EXISTS idx_dashboard_snapshots_ts ON DashboardSnapshots (Timestamp);
        """;

    public const string CreateDashboardEventsTable = """
        CREATE TABLE IF NOT EXISTS DashboardEvents (
            Id        INTEGER PRIMARY KEY AUTOINCREMENT,
            Timestamp TEXT NOT NULL,
            EventType TEXT NOT NULL,
            Detail    TEXT NOT NULL
        );

        CREATE INDEX IF NOT EXISTS idx_dashboard_events_ts   ON DashboardEvents (Timestamp);
        CREATE INDEX IF NOT EXISTS idx_dashboard_events_type ON DashboardEvents (EventType);
        """;

    /// <summary>
    /// The list is rebuilt on each access, and its order is the order in which CreateTablesAsync
    /// runs the statements.
    /// </summary>
    public static IReadOnlyList<string> AllTableCreationStatements =>
    [
        CreateTelemetryHeartbeatsTable,
        CreateTelemetryEventsTable,
        CreateDiscoveryCycleHistoryTable,
        CreateDashboardSnapshotsTable,
        CreateDashboardEventsTable
    ];

    /// <summary>
    /// Empty, so RunMigrationsAsync runs no statements. Entries added here are applied on every
    /// initialization after table creation.
    /// </summary>
    public static IReadOnlyList<string> AllMigrationStatements => [];
}
