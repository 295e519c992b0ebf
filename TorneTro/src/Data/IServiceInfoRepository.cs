using TorneTro.Models;

namespace TorneTro.Data;

/// <summary>
/// Repository interface for service_info table operations
/// </summary>
public interface IServiceInfoRepository
{
    /// <summary>
    /// Gets the service information
    /// </summary>
    Task<ServiceInfo> GetAsync(CancellationToken cancellationToken = default);

    /// <summary>
    /// Saves service information
    /// </summary>
    Task SaveAsync(ServiceInfo serviceInfo, CancellationToken cancellationToken = default);

    /// <summary>
    /// Updates the last heartbeat timestamp
    /// </summary>
    Task UpdateLastHeartbeatAsync(DateTime timestamp, CancellationToken cancellationToken = default);
}
