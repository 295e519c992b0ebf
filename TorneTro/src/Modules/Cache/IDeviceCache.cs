using TorneTro.Modules.Models;

namespace TorneTro.Modules.Cache;

/// <summary>
/// Interface for the device cache that manages discovered devices with status tracking.
/// </summary>
public interface IDeviceCache
{
    /// <summary>
    /// Event raised when a device is added to the cache.
    /// </summary>
    event EventHandler<DeviceAddedEventArgs>? DeviceAdded;

    /// <summary>
    /// Event raised when a device is changed in the cache.
    /// </summary>
    event EventHandler<DeviceChangedEventArgs>? DeviceChanged;

    /// <summary>
    /// Event raised when a device is marked as missing/unreachable.
    /// </summary>
    event EventHandler<DeviceMissingEventArgs>? DeviceMissing;

    /// <summary>
    /// Event raised when a device is removed from the cache.
    /// </summary>
    event EventHandler<DeviceRemovedEventArgs>? DeviceRemoved;

    /// <summary>
    /// Saves or updates a device in the cache with its generated unique ID.
    /// Use this after generating the unique ID from all available device properties.
    /// </summary>
    /// <param name="discovery">The discovery information</param>
    /// <param name="finalUniqueId">
    /// The pre-generated unique ID using all available properties.
    /// Caller is responsible for generating via IDeviceFingerprintGenerator.
    /// </param>
    /// <param name="information">
    /// The device information retrieved via the module interface, or null when info is not availible
    /// </param>
    /// <param name="status"></param>
    /// <param name="cancellationToken"></param>
    Task<CommitResult> CommitDeviceAsync(
        DiscoveredDevice discovery,
        string finalUniqueId,
        DeviceInformation? information,
        DevicePresenceStatus status,
        Guid cycleId,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Updates a device with discovery information only (no informational phase).
    /// Automatically generates a temporary unique ID if one is not already set.
    /// The temp ID will be updated after informational phase with complete device information.
    /// Use this during discovery phase before informational phase completes.
    /// </summary>
    /// <param name="device">The discovered device to update.</param>
    /// <param name="cycleId">The discovery cycle ID.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Result of the update operation.</returns>
    Task<DeviceUpdateResult> UpdateDiscoveredDeviceAsync(
        DiscoveredDevice device,
        Guid cycleId,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Updates device information for an existing device, and reclassifies it if needed. 
    /// </summary>
    Task<bool> UpdateDeviceInformationAsync(
        string uniqueId,
        DeviceInformation information,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Rekeys a device from an old unique ID to a new one.
    /// Used when informational data has been updated whilst a device already has a discovery record at its unique key.
    /// </summary>
    /// <param name="oldUniqueId"></param>
    /// <param name="newUniqueId"></param>
    /// <param name="cancellationToken"></param>
    Task<CachedDevice?> RekeyDeviceAsync(string oldUniqueId, string newUniqueId, CancellationToken cancellationToken = default);

    /// <summary>
    /// Completes a discovery cycle and updates device statuses.
    /// </summary>
    Task<IEnumerable<CachedDevice>> CompleteCycleAsync(Guid cycleId, CancellationToken cancellationToken = default);

    /// <summary>
    /// Updates device status manually (e.g., mark as missing/online).
    /// </summary>
    Task UpdateDeviceStatusAsync(string uniqueId, DevicePresenceStatus status, CancellationToken cancellationToken = default);

    /// <summary>
    /// Removes duplicate devices by deduplicating on (module_name, dedup_rekey_id).
    /// Keeps the record with the most recent last_seen.
    /// </summary>
    Task<int> RemoveDuplicateDevicesAsync(CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets all cached devices.
    /// </summary>
    Task<IEnumerable<CachedDevice>> GetAllDevicesAsync(CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets a specific device by unique ID.
    /// </summary>
    Task<CachedDevice?> GetDeviceAsync(string uniqueId, CancellationToken cancellationToken = default);

    /// <summary>
    /// Removes a device from the cache.
    /// </summary>
    Task<bool> RemoveDeviceAsync(string uniqueId, CancellationToken cancellationToken = default);

    /// <summary>
    /// Refreshes a device's last-seen timestamp and cycle ID by IP address
    /// </summary>
    Task<bool> RefreshByIpAsync(string ipAddress, Guid cycleId, CancellationToken cancellationToken = default);

    /// <summary>
    /// Clears all devices from the cache.
    /// </summary>
    Task<int> ClearAllDevicesAsync(CancellationToken cancellationToken = default);

    /// <summary>
    /// Clears all devices from the cache belonging to a specific module.
    /// </summary>
    /// <param name="moduleName">The module name to filter by.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Number of devices cleared.</returns>
    Task<int> ClearDevicesByModuleAsync(string moduleName, CancellationToken cancellationToken = default);

    /// <summary>
    /// Initializes the cache from the database.
    /// </summary>
    Task InitializeAsync(CancellationToken cancellationToken = default);
}
