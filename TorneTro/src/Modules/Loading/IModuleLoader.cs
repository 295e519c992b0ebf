using TorneTro.Models;
using TorneTro.Modules.Cache;

namespace TorneTro.Modules.Loading;

/// <summary>
/// Interface for loading and managing discovery modules.
/// </summary>
public interface IModuleLoader
{
    /// <summary>
    /// Loads all discoverable modules.
    /// </summary>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Collection of loaded modules.</returns>
    Task<IReadOnlyList<IDiscoveryModule>> LoadModulesAsync(CancellationToken cancellationToken);

    /// <summary>
    /// Gets all loaded modules matching a specific capability.
    /// </summary>
    /// <returns>Collection of modules.</returns>
    IEnumerable<IDiscoveryModule> GetDiscoveryModules();

    /// <summary>
    /// Initializes all loaded modules.
    /// </summary>
    /// <param name="cancellationToken">Cancellation token.</param>
    Task InitializeAllModulesAsync(CancellationToken cancellationToken);

    /// <summary>
    /// Shuts down all loaded modules.
    /// </summary>
    /// <param name="cancellationToken">Cancellation token.</param>
    Task ShutdownAllModulesAsync(CancellationToken cancellationToken);

    /// <summary>
    /// Checks if a module is enabled by its name
    /// </summary>
    /// <param name="moduleName">Name of the module</param>
    /// <param name="cancellationToken">Cancellation token</param>
    Task<bool> IsModuleEnabledAsync(string moduleName, CancellationToken cancellationToken = default);

    /// <summary>
    /// Sets whether a module is enabled
    /// </summary>
    /// <param name="moduleName">Name of the module</param>
    /// <param name="enabled">True to enable, false to disable</param>
    /// <param name="cancellationToken">Cancellation token</param>
    Task SetModuleEnabledAsync(string moduleName, bool enabled, CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets the selected network interface IDs for a module
    /// </summary>
    /// <param name="moduleName">Name of the module</param>
    /// <param name="cancellationToken">Cancellation token</param>
    Task<IReadOnlyList<string>> GetModuleNetworkInterfaceIdsAsync(string moduleName, CancellationToken cancellationToken = default);

    /// <summary>
    /// Sets the selected network interface IDs for a module
    /// </summary>
    /// <param name="moduleName">Name of the module</param>
    /// <param name="interfaceIds">Network interface IDs to use for discovery</param>
    /// <param name="cancellationToken">Cancellation token</param>
    Task SetModuleNetworkInterfaceIdsAsync(string moduleName, IEnumerable<string> interfaceIds, CancellationToken cancellationToken = default);

    /// <summary>
    /// Refreshes network interfaces on discovery modules
    /// </summary>
    /// <param name="availableInterfaces">Available network interfaces from scan</param>
    /// <param name="cancellationToken">Cancellation token</param>
    Task RefreshDiscoveryModuleInterfacesAsync(IEnumerable<NetworkInformation> availableInterfaces, CancellationToken cancellationToken = default);

    /// <summary>
    /// Tells all discovery modules to refresh their in-memory known devices from the database.
    /// Called after import, clear, or other bulk known device updates.
    /// </summary>
    Task RefreshDiscoveryModuleKnownDevicesAsync(CancellationToken cancellationToken = default);

    /// <summary>
    /// Writes discovery cycle markers into all enabled module log files
    /// </summary>
    /// <param name="cycleId">The discovery cycle ID</param>
    /// <param name="isStart">True for window start marker, false for window end marker</param>
    void WriteCycleMarkerToModuleLogs(Guid cycleId, bool isStart, string? summary = null);

    /// <summary>
    /// Gets the configuration for a specific module.
    /// </summary>
    /// <param name="moduleName">The module name.</param>
    /// <returns>The module configuration, or null if not found.</returns>
    IModuleConfiguration? GetModuleConfiguration(string moduleName);
}
