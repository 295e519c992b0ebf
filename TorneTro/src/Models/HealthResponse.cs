namespace TorneTro.Models;

/// <summary>
/// Represents the health check response for the service.
/// </summary>
public sealed class HealthResponse
{
    /// <summary>
    /// Gets or sets the application version string.
    /// </summary>
    /// <value>Defaults to <see cref="string.Empty"/>.</value>
    public string Version { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the build identifier.
    /// </summary>
    /// <value>Defaults to <see cref="string.Empty"/>.</value>
    public string Build { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the service status as a string.
    /// </summary>
    /// <value>Defaults to <see cref="string.Empty"/>.</value>
    public string Status { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the human-readable operational summary.
    /// </summary>
    /// <value>Status description string. Defaults to <see cref="string.Empty"/>.</value>
    public string StatusDescription { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the elapsed service uptime in seconds, or <see langword="null"/> if not available.
    /// </summary>
    public long? UptimeSeconds { get; set; }

    /// <summary>
    /// Gets or sets the number of network interfaces available to the service.
    /// </summary>
    public int NetworkInterfaceCount { get; set; }

    /// <summary>
    /// Gets or sets the number of discovery modules.
    /// </summary>
    public int ModuleCount { get; set; }

    /// <summary>
    /// Gets or sets the number of devices currently in the discovery cache.
    /// </summary>
    public int DiscoveredDeviceCount { get; set; }

    /// <summary>
    /// Gets or sets the UTC timestamp at which this health snapshot was produced.
    /// </summary>
    /// <value>UTC <see cref="DateTime"/>. Defaults to <see cref="DateTime.UtcNow"/>.</value>
    public DateTime Timestamp { get; set; } = DateTime.UtcNow;
}
