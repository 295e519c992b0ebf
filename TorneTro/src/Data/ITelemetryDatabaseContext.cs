using Microsoft.Data.Sqlite;

namespace TorneTro.Data;

/// <summary>
/// Provides access to the telemetry SQLite database
/// </summary>
public interface ITelemetryDatabaseContext : IAsyncDisposable
{
    /// <summary>
    /// Gets the SQLite connection
    /// </summary>
    SqliteConnection Connection { get; }

    /// <summary>
    /// Gets whether the database has been initialized
    /// </summary>
    bool IsInitialized { get; }

    /// <summary>
    /// Initializes the database and runs migrations
    /// </summary>
    Task InitializeAsync(CancellationToken cancellationToken = default);

    /// <summary>
    /// Closes the database connection
    /// </summary>
    Task CloseAsync();
}
