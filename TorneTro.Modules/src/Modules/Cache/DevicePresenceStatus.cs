namespace TorneTro.Modules.Cache;

/// <summary>
/// Statuses of devices known to the device cache, presented in prioritized order of importance
/// </summary>
public enum DevicePresenceStatus
{
    /// <summary>
    /// Device is present in the cache
    /// </summary>
    Present,

    /// <summary>
    /// Device is known, but was not discovered
    /// </summary>
    Missing,

    /// <summary>
    /// Device endpoint did not reply to device id / address poll
    /// </summary>
    NotFound,

    /// <summary>
    /// Device endpoint replied to discovery with incomplete or incorrect device id / address
    /// </summary>
    BadData,

    /// <summary>
    /// Multiple devices were found by the sae id or address
    /// </summary>
    Duplicate,
    
    /// <summary>
    /// Device is not known
    /// </summary>
    NoData,

    /// <summary>
    /// Device was seen but not yet confirmed by its module
    /// </summary>
    Discovered,

    /// <summary>
    /// Device is due to be removed from the cache
    /// </summary>
    PendingForget
}
