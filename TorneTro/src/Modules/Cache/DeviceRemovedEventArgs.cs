namespace TorneTro.Modules.Cache;

/// <summary>
/// Event arguments for when a device is removed from the cache.
/// </summary>
/// <seealso cref="DeviceChangedEventArgs"/>
/// <seealso cref="DeviceMissingEventArgs"/>
public class DeviceRemovedEventArgs : EventArgs
{
    /// <summary>
    /// Gets the unique identifier of the device that was removed from the cache.
    /// </summary>
    /// <value>Defaults to <see cref="string.Empty"/>.</value>
    public string UniqueId { get; init; } = string.Empty;
}
