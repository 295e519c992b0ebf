/*
 * Manages one SQLite connection for the application. InitializeAsync builds a connection string
 * from the configured path and opens a new connection. It then creates the tables, applies the
 * migrations and checks integrity, and only after that marks the context initialized. CloseAsync
 * clears the connection field and the flag before closing and disposing the old connection, and it
 * logs close failures instead of throwing them. DisposeAsync delegates to CloseAsync, so calling
 * it after a close returns at once.
 */
using System.Data;
using TorneTro.Configuration;
using Microsoft.Data.Sqlite;
using Microsoft.Extensions.Options;

namespace TorneTro.Data;

public sealed class DatabaseContext : IDatabaseContext, IAsyncDisposable
{
    private readonly DatabaseOptions options;
    private readonly IPathResolver pathResolver;
    private readonly ILogger<DatabaseContext> logger;
    private SqliteConnection? connection;
    private bool isInitialized;

    public DatabaseContext(
        IOptions<DatabaseOptions> options,
        IPathResolver pathResolver,
        ILogger<DatabaseContext> logger)
    {
        this.options = options.Value;
        this.pathResolver = pathResolver;
        this.logger = logger;
    }

    /// <summary>
    /// Throws while no connection is held, that is before initialization or after CloseAsync.
    /// </summary>
    public SqliteConnection Connection => connection ?? throw new InvalidOperationException("Database not initialized.");

    public bool IsInitialized => isInitialized;

    public async Task InitializeAsync(CancellationToken cancellationToken = default)
    {
        string connectionString = pathResolver.BuildConnectionString(options.Path);

        logger.LogInformation("Opening database: {Path}", options.Path);

        await InitializeDatabaseAsync(connectionString, cancellationToken).ConfigureAwait(false);

        // The flag is set only if every step succeeded. If a later step throws after the
        // connection opened, the flag stays false even though Connection already returns that
        // connection.
        isInitialized = true;
    }

    public async Task CloseAsync()
    {
        SqliteConnection? current = connection;
        if (current is null)
        {
            return;
        }

        // The flag and field are cleared synchronously, before the first await. Callers therefore
        // see the context as closed at once, and an overlapping CloseAsync finds a null field and
        // returns without disposing the same connection twice.
        isInitialized = false;
        connection = null;

        // Wait for any background operations to complete or timeout
        await Task.Delay(250).ConfigureAwait(false);

        try
        {
            // Close is skipped for an already closed connection, but dispose runs in either case.
            if (current.State != ConnectionState.Closed)
            {
                await current.CloseAsync().ConfigureAwait(false);
            }

            await current.DisposeAsync().ConfigureAwait(false);
        }
        catch (NullReferenceException)
        {
            // Connection was already closing/disposed - expected during shutdown
        }
        catch (Exception ex)
        {
            logger.LogWarning(ex, "Error closing database connection");
        }

        logger.LogDebug("Database connection closed");
    }

    public async ValueTask DisposeAsync()
    {
        await CloseAsync().ConfigureAwait(false);
    }


    /// <summary>
    /// Internal initialization method called by public InitializeAsync
    /// </summary>
    private async Task InitializeDatabaseAsync(string connectionString, CancellationToken cancellationToken)
    {
        // Dispose old connection if exists
        if (connection is not null)
        {
            // Initializing again replaces the earlier connection, which is disposed first.
            await connection.DisposeAsync().ConfigureAwait(false);
            connection = null;
        }

        connection = new SqliteConnection(connectionString);
        await connection.OpenAsync(cancellationToken).ConfigureAwait(false);

        // Tables are created before migrations run against them. The integrity check then inspects
        // the final schema, and its exception propagates out of InitializeAsync.
        await CreateTablesAsync(cancellationToken).ConfigureAwait(false);
        await RunMigrationsAsync(cancellationToken).ConfigureAwait(false);

        await VerifyIntegrityAsync(cancellationToken).ConfigureAwait(false);
    }

    private async Task CreateTablesAsync(CancellationToken cancellationToken)
    {
        // Creation statements run one command each with no error filtering, so any failure aborts
        // initialization.
        foreach (string sql in DatabaseSchema.AllTableCreationStatements)
        {
            await using var cmd = connection!.CreateCommand();
            cmd.CommandText = sql;
            await cmd.ExecuteNonQueryAsync(cancellationToken).ConfigureAwait(false);
        }

        logger.LogDebug("Database tables created");
    }

    private async Task RunMigrationsAsync(CancellationToken cancellationToken)
    {
        foreach (string migration in DatabaseSchema.AllMigrationStatements)
        {
            // A migration string may contain several statements. Splitting on semicolons runs them
            // one at a time, trimming each and dropping empty pieces, so "A; B;" runs "A" and then
            // "B".
            foreach (string sql in migration.Split(';', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
            {
                // Only SQLITE_ERROR (code 1) is swallowed, and only for this statement, so the
                // remaining statements still run. Every other exception aborts initialization.
                try
                {
                    await using var cmd = connection!.CreateCommand();
                    cmd.CommandText = sql;
                    await cmd.ExecuteNonQueryAsync(cancellationToken).ConfigureAwait(false);
                }
                catch (SqliteException ex) when (ex.SqliteErrorCode == 1)
                {
                    // SQLite error code 1 = SQLITE_ERROR
                }
            }
        }

        logger.LogDebug("Database migrations applied");
    }

    private async Task VerifyIntegrityAsync(CancellationToken cancellationToken)
    {
        await using var cmd = connection!.CreateCommand();
        cmd.CommandText = "PRAGMA integrity_check;";
        object? result = await cmd.ExecuteScalarAsync(cancellationToken).ConfigureAwait(false);

        // integrity_check yields the single row "ok" when it finds no problem. Otherwise the first
        // row describes a problem and is put in the message. A null result also fails.
        if (result?.ToString() is not "ok")
        {
            throw new InvalidOperationException($"Database integrity check failed: {result}");
        }

        logger.LogDebug("Database integrity verified");
    }
}
