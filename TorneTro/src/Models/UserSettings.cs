namespace TorneTro.Models;

/// <summary>
/// Represents persisted user-configurable discovery settings.
/// </summary>
public sealed class UserSettings
{
    /// <summary>
    /// Minimum allowed discovery window duration in seconds.
    /// </summary>
    public const int MinDiscoveryWindowSeconds = 15;

    /// <summary>
    /// Maximum allowed discovery window duration in seconds.
    /// </summary>
    public const int MaxDiscoveryWindowSeconds = 300;

    /// <summary>
    /// Default discovery window duration in seconds.
    /// </summary>
    public const int DefaultDiscoveryWindowSeconds = 60;

    /// <summary>
    /// Gets or sets the configured discovery window duration in seconds.
    /// </summary>
    /// <value>Defaults to <see cref="DefaultDiscoveryWindowSeconds"/>.</value>
    public int DiscoveryWindowSeconds { get; set; } = DefaultDiscoveryWindowSeconds;

    /// <summary>
    /// Gets or sets the UTC timestamp when settings were last modified.
    /// </summary>
    /// <value>UTC timestamp. Defaults to <see cref="DateTime.UtcNow"/> at construction time.</value>
    public DateTime LastModified { get; set; } = DateTime.UtcNow;
}
