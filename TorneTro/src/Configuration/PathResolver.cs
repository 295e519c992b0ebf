using Microsoft.Data.Sqlite;
using Microsoft.Extensions.Options;

namespace TorneTro.Configuration;

/// <summary>
/// Resolves file paths with environment variable expansion.
/// </summary>
public sealed class PathResolver : IPathResolver
{
    private readonly TelemetryDatabaseOptions telemetryDatabaseOptions;

    /// <summary>
    /// Initializes a new instance of the <see cref="PathResolver"/> class.
    /// </summary>
    /// <param name="telemetryDatabaseOptions">Telemetry database settings.</param>
    public PathResolver(IOptions<TelemetryDatabaseOptions> telemetryDatabaseOptions)
    {
        this.telemetryDatabaseOptions = telemetryDatabaseOptions.Value;
    }

    /// <inheritdoc />
    public string BuildConnectionString(string databasePath)
    {
        var fullPath = ResolvePath(databasePath);
        EnsureDirectoryExists(fullPath);

        // Same settings as the telemetry database: create the file if missing and enforce foreign
        // keys on this connection.
        return new SqliteConnectionStringBuilder
        {
            DataSource = fullPath,
            Mode = SqliteOpenMode.ReadWriteCreate,
            ForeignKeys = true
        }.ToString();
    }

    /// <inheritdoc />
    public string ResolveActiveTelemetryDatabase()
    {
        var fullPath = ResolvePath(telemetryDatabaseOptions.Path);
        EnsureDirectoryExists(fullPath);
        return fullPath;
    }

    /// <summary>
    /// Resolves a path by expanding environment variables and normalizing separators.
    /// </summary>
    /// <param name="path">The path to resolve.</param>
    /// <returns>The resolved absolute path.</returns>
    public string ResolvePath(string path)
    {
        // Whitespace-only paths are rejected too, since GetFullPath would fail on them with a less
        // clear error.
        if (string.IsNullOrWhiteSpace(path))
        {
            throw new ArgumentException("Path cannot be null or empty.", nameof(path));
        }

        // Expand environment variables (e.g., %PROGRAMDATA%)
        var expandedPath = Environment.ExpandEnvironmentVariables(path);

        // Normalize path separators to platform-specific format
        return Path.GetFullPath(expandedPath);
    }

    /// <summary>
    /// Ensures the directory for the specified file path exists.
    /// </summary>
    /// <param name="filePath">The file path whose directory should exist.</param>
    public void EnsureDirectoryExists(string filePath)
    {
        if (string.IsNullOrWhiteSpace(filePath))
        {
            throw new ArgumentException("File path cannot be null or empty.", nameof(filePath));
        }

        // A bare file name or a root path gives an empty or null directory, so nothing is created.
        var directory = Path.GetDirectoryName(filePath);
        if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
        {
            // CreateDirectory also creates any missing parent directories.
            Directory.CreateDirectory(directory);
        }
    }
}
