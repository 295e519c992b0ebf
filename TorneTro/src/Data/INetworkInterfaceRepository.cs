using TorneTro.Models;

namespace TorneTro.Data;

/// <summary>
/// Repository interface for network_interfaces table operations
/// </summary>
public interface INetworkInterfaceRepository
{
    /// <summary>
    /// Gets all network interfaces
    /// </summary>
    Task<IReadOnlyList<NetworkInformation>> GetAllAsync(CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets selected network interfaces
    /// </summary>
    Task<IReadOnlyList<NetworkInformation>> GetSelectedAsync(CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets a specific network interface by ID
    /// </summary>
    /// <param name="id">The interface ID (adapter name)</param>
    /// <param name="cancellationToken">Cancellation token</param>
    /// <returns>The network interface, or null if not found</returns>
    Task<NetworkInformation?> GetByIdAsync(string id, CancellationToken cancellationToken = default);

    /// <summary>
    /// Saves or updates a network interface
    /// </summary>
    Task SaveAsync(NetworkInformation networkInterface, CancellationToken cancellationToken = default);

    /// <summary>
    /// Saves or updates multiple network interfaces atomically
    /// </summary>
    Task SaveBatchAsync(IEnumerable<NetworkInformation> interfaces, CancellationToken cancellationToken = default);

    /// <summary>
    /// Deletes network interfaces that haven't been scanned since the threshold
    /// </summary>
    /// <param name="threshold">Delete interfaces with LastScanned before this time</param>
    /// <param name="cancellationToken">Cancellation token</param>
    /// <returns>Number of rows deleted</returns>
    Task<int> DeleteStaleAsync(DateTime threshold, CancellationToken cancellationToken = default);

    /// <summary>
    /// Deletes network interfaces whose ID is not in the specified list of IDs to keep
    /// </summary>
    /// <param name="idsToKeep">List of interface IDs to retain</param>
    /// <param name="cancellationToken">Cancellation token</param>
    /// <returns>Number of rows deleted</returns>
    Task<int> DeleteExceptAsync(IEnumerable<string> idsToKeep, CancellationToken cancellationToken = default);
}
