namespace TorneTro.Configuration
{
    /// <summary>
    /// Interface for resolving application paths.
    /// </summary>
    public interface IPathResolver
    {
        /// <summary>
        /// Resolves a path, expanding ~ and %ProgramData% as needed.
        /// </summary>
        /// <param name="path">Path to resolve.</param>
        /// <returns>Resolved absolute path.</returns>
        string ResolvePath(string path);

        /// <summary>
        /// Ensures the directory exists for the given file path.
        /// </summary>
        /// <param name="filePath">File path to check.</param>
        void EnsureDirectoryExists(string filePath);

        /// <summary>
        /// Builds a SQLite connection string for a database file, resolving the path and creating
        /// its directory.
        /// </summary>
        /// <param name="databasePath">Configured database path.</param>
        /// <returns>Connection string that opens the file, creating it if missing.</returns>
        string BuildConnectionString(string databasePath);

        /// <summary>
        /// Resolves the path of the telemetry database file in use, creating its directory.
        /// </summary>
        /// <returns>Absolute path of the telemetry database file.</returns>
        string ResolveActiveTelemetryDatabase();
    }
}
