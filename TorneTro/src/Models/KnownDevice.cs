namespace TorneTro.Models;

/// <summary>
/// Represents a known device target for discovery.
/// </summary>
public sealed class KnownDevice
{
    /// <summary>
    /// Gets or sets the database identifier.
    /// </summary>
    /// <value>Defaults to <c>0</c>.</value>
    public int Id { get; set; }

    /// <summary>
    /// Gets or sets the discovery module name that owns this device.
    /// </summary>
    /// <value>Defaults to <see cref="string.Empty"/>.</value>
    public string ModuleName { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets the endpoint address for this device.
    /// </summary>
    /// <value>Defaults to <see cref="string.Empty"/>.</value>
    public string Address { get; set; } = string.Empty;

    /// <summary>
    /// Gets or sets an optional description for this device.
    /// </summary>
    /// <value>Defaults to <see langword="null"/>.</value>
    public string? Description { get; set; }

    /// <summary>
    /// Gets or sets the enabled state for this device.
    /// </summary>
    /// <value>Defaults to <see langword="true"/>.</value>
    public bool IsEnabled { get; set; } = true;
}
