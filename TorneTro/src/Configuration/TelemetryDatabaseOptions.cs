namespace TorneTro.Configuration;

/// <summary>
/// Configuration options for the telemetry database.
/// </summary>
public sealed class TelemetryDatabaseOptions
{
    /// <summary>
    /// Configuration section these options bind from.
    /// </summary>
    public const string SectionName = "TelemetryDatabase";

    /// <summary>
    /// Path to the telemetry SQLite database file.
    /// Defaults to C:/ProgramData/Welvitec/BDDSv2/telemetry.db.
    /// </summary>
    public string Path { get; set; } = @"%PROGRAMDATA%/Welvitec/BDDSv2/telemetry.db";
}
