using TorneTro.Data;

namespace TorneTro.Modules.Cache;

/// <summary>
/// Repository interface for cached device operations.
/// </summary>
public interface ICachedDeviceRepository
{
    /// <summary>
    /// Saves a device to the cache.
    /// </summary>
    Task SaveDeviceAsync(CachedDevice device, CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets a device from the cache by unique ID.
    /// </summary>
    Task<CachedDevice?> GetDeviceAsync(string uniqueId, CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets all cached devices.
    /// </summary>
    Task<IEnumerable<CachedDevice>> GetAllDevicesAsync(CancellationToken cancellationToken = default);

    /// <summary>
    /// Deletes a device from the cache.
    /// </summary>
    Task<bool> DeleteDeviceAsync(string uniqueId, CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets the total number of cached devices.
    /// </summary>
    Task<int> GetDeviceCountAsync(CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets devices by presence status.
    /// </summary>
    Task<IEnumerable<CachedDevice>> GetDevicesByStatusAsync(DevicePresenceStatus status, CancellationToken cancellationToken = default);

    /// <summary>
    /// Deletes all cached devices.
    /// </summary>
    Task<int> DeleteAllDevicesAsync(CancellationToken cancellationToken = default);

    /// <summary>
    /// Deletes all cached devices for a specific module.
    /// </summary>
    Task<int> DeleteDevicesByModuleAsync(string moduleName, CancellationToken cancellationToken = default);
}
