namespace TorneTro.Modules.Configuration;

/// <summary>
/// Repository interface for module configuration.
/// </summary>
public interface IModuleConfigurationRepository
{
    /// <summary>
    /// Gets a configuration value for a module.
    /// </summary>
    /// <param name="moduleName">Module name.</param>
    /// <param name="key">Configuration key.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Configuration value, or null if not found.</returns>
    Task<string?> GetValueAsync(string moduleName, string key, CancellationToken cancellationToken = default);

    /// <summary>
    /// Sets a configuration value for a module.
    /// </summary>
    /// <param name="moduleName">Module name.</param>
    /// <param name="key">Configuration key.</param>
    /// <param name="value">Configuration value.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    Task SetValueAsync(string moduleName, string key, string value, CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets all configuration values for a module.
    /// </summary>
    /// <param name="moduleName">Module name.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Dictionary of configuration key-value pairs.</returns>
    Task<Dictionary<string, string>> GetAllAsync(string moduleName, CancellationToken cancellationToken = default);

    /// <summary>
    /// Deletes a configuration value.
    /// </summary>
    /// <param name="moduleName">Module name.</param>
    /// <param name="key">Configuration key.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>True if deleted, false if not found.</returns>
    Task<bool> DeleteValueAsync(string moduleName, string key, CancellationToken cancellationToken = default);

    /// <summary>
    /// Deletes all configuration for a module.
    /// </summary>
    /// <param name="moduleName">Module name.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    /// <returns>Number of entries deleted.</returns>
    Task<int> DeleteAllAsync(string moduleName, CancellationToken cancellationToken = default);
}
