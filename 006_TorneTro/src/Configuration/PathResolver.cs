namespace TorneTro.Configuration;

/// <summary>
/// Resolves file paths with environment variable expansion.
/// </summary>
public sealed class PathResolver : IPathResolver
{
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
        var normalizedPath = Path.GetFullPath(expandedPath);

        return normalizedPath;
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
