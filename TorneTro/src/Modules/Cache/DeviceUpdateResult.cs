namespace TorneTro.Modules.Cache;

/// <summary>
/// Result of a device update operation indicating whether the device was newly discovered,
/// updated in cache, or seen for the first time in the current discovery cycle.
/// </summary>
/// <seealso cref="DeviceChangedEventArgs"/>
public class DeviceUpdateResult
{
    /// <summary>
    /// Gets whether the device was not previously in the cache.
    /// </summary>
    public bool IsNew { get; init; }

    /// <summary>
    /// Gets whether this is the first time the device has been seen during the current discovery cycle.
    /// </summary>
    public bool IsFirstSeenThisCycle { get; init; }

    /// <summary>
    /// Gets whether the device was updated in the cache.
    /// </summary>
    public bool WasUpdated { get; init; }

    /// <summary>
    /// Gets the cached device record resulting from the update operation.
    /// </summary>
    public required CachedDevice Device { get; init; }
}
