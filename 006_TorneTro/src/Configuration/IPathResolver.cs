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
    }
}
