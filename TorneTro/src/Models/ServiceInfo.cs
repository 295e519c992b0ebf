namespace TorneTro.Models;

/// <summary>
/// Represents service-level information.
/// </summary>
public sealed class ServiceInfo
{
    /// <summary>
    /// Gets or sets the service version string.
    /// </summary>
    /// <value>Defaults to <see cref="string.Empty"/>.</value>
    public string Version { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the build identifier string.
    /// </summary>
    /// <value>Defaults to <see cref="string.Empty"/>.</value>
    public string Build { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the service status.
    /// </summary>
    /// <value>One of the <see cref="TorneTro.Models.ServiceStatus"/> enum values.
    /// Defaults to <see cref="ServiceStatus.Red"/>.</value>
    public ServiceStatus Status { get; set; } = ServiceStatus.Red;

    /// <summary>
    /// Gets or sets the human-readable operational summary.
    /// </summary>
    /// <value>Status description string. Defaults to <see cref="string.Empty"/>.</value>
    public string StatusDescription { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the timestamp when the service uptime started.
    /// </summary>
    /// <value>Defaults to <see langword="null"/>.</value>
    public DateTime? UptimeStartedAt { get; set; }

    /// <summary>
    /// Gets or sets the timestamp of the last service heartbeat.
    /// </summary>
    /// <value>Defaults to <see langword="null"/>.</value>
    public DateTime? LastHeartbeatAt { get; set; }

    /// <summary>
    /// Gets or sets the timestamp when this record was last updated.
    /// </summary>
    /// <value>Defaults to <see cref="DateTime.UtcNow"/>.</value>
    public DateTime LastUpdated { get; set; } = DateTime.UtcNow;
}
