using TorneTro.Models;

namespace TorneTro.Data;

/// <summary>
/// Repository interface for known device operations
/// </summary>
public interface IKnownDeviceRepository
{
    /// <summary>
    /// Gets all known devices
    /// </summary>
    Task<IReadOnlyList<KnownDevice>> GetAllAsync(CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets known devices by module name
    /// </summary>
    Task<IReadOnlyList<KnownDevice>> GetByModuleAsync(string moduleName, CancellationToken cancellationToken = default);

    /// <summary>
    /// Adds a new known device. Returns null if a duplicate exists (unique constraint violation).
    /// </summary>
    Task<int?> AddAsync(KnownDevice device, CancellationToken cancellationToken = default);

    /// <summary>
    /// Deletes a known device by ID
    /// </summary>
    Task<bool> DeleteAsync(int id, CancellationToken cancellationToken = default);

    /// <summary>
    /// Deletes a known device by module name and address
    /// </summary>
    Task<bool> DeleteAsync(string moduleName, string address, CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets a known device by ID
    /// </summary>
    Task<KnownDevice?> GetByIdAsync(int id, CancellationToken cancellationToken = default);

    /// <summary>
    /// Updates an existing known device
    /// </summary>
    Task<bool> UpdateAsync(KnownDevice device, CancellationToken cancellationToken = default);

    /// <summary>
    /// Replaces all known devices for a given module with a new list.
    /// Deletes old devices and inserts new ones atomically.
    /// Returns the newly inserted entries with their database-generated IDs.
    /// </summary>
    Task<IReadOnlyList<KnownDevice>> ReplaceByModuleAsync(string moduleName, IReadOnlyList<KnownDevice> devices, CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets the total count of known devices
    /// </summary>
    Task<int> GetCountAsync(CancellationToken cancellationToken = default);
}
