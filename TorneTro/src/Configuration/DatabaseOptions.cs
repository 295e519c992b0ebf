namespace TorneTro.Configuration;

/// <summary>
/// Database configuration options.
/// </summary>
public sealed class DatabaseOptions
{
    /// <summary>
    /// Configuration section these options bind from.
    /// </summary>
    public const string SectionName = "Database";

    /// <summary>
    /// Path to the SQLite database file.
    /// Supports environment variable expansion (e.g., %PROGRAMDATA%).
    /// </summary>
    public string Path { get; set; } = @"%PROGRAMDATA%/Welvitec/BDDSv2/discovery.db";
}
