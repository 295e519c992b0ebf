namespace TorneTro.Modules.Cache;

/// <summary>
/// Event arguments for when a device is detected as missing.
/// </summary>
/// <seealso cref="DeviceRemovedEventArgs"/>
/// <seealso cref="DeviceChangedEventArgs"/>
public class DeviceMissingEventArgs : EventArgs
{
    /// <summary>
    /// Gets the device that was detected as missing.
    /// </summary>
    public CachedDevice Device { get; init; } = default!;
}
