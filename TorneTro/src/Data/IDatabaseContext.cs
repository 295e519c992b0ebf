using Microsoft.Data.Sqlite;
using Microsoft.Extensions.Logging;

namespace TorneTro.Data;

/// <summary>
/// Provides access to the SQLite database
/// </summary>
public interface IDatabaseContext : IAsyncDisposable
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
