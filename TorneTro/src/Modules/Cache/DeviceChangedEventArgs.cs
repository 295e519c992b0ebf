namespace TorneTro.Modules.Cache;

/// <summary>
/// Event arguments for device presence changes (online/offline).
/// </summary>
/// <seealso cref="DeviceRemovedEventArgs"/>
/// <seealso cref="DeviceMissingEventArgs"/>
public class DeviceChangedEventArgs : EventArgs
{
    /// <summary>
    /// Gets the device that changed presence state.
    /// </summary>
    public CachedDevice Device { get; init; } = default!;

    /// <summary>
    /// Gets whether the device's online/offline presence state changed.
    /// </summary>
    public bool PresenceChanged { get; init; }

    /// <summary>
    /// Gets whether the device's information changed.
    /// </summary>
    public bool InformationChanged { get; init; }
}
