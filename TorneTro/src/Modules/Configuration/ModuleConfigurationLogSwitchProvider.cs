using Welvitec.Diagnostics;

namespace TorneTro.Modules.Configuration;

/// <summary>
/// Module-level log switch provider that reads configurable sub-logger switches from database-backed configuration.
/// 
/// This provider reads sub-logger switches from the module's configuration,
/// allowing for runtime configuration of log filtering for each module's configurable sub-loggers.
/// </summary>
public sealed class ModuleConfigurationLogSwitchProvider : ILogSwitchProvider
{
    /// <summary>
    /// Reads go through configuration.Get, so they see only the in-memory cache.
    /// </summary>
    private readonly IModuleConfiguration configuration;
    private readonly IReadOnlyList<SubLoggerDescriptor> descriptors;
    
    /// <summary>
    /// Initializes a new instance of the ModuleConfigurationLogSwitchProvider class.
    /// </summary>
    /// <param name="configuration">Module configuration provider for reading database-backed settings</param>
    /// <param name="descriptors">List of configurable sub-logger descriptors</param>
    public ModuleConfigurationLogSwitchProvider(
        IModuleConfiguration configuration,
        IReadOnlyList<SubLoggerDescriptor> descriptors)
    {
        ArgumentNullException.ThrowIfNull(configuration);
        ArgumentNullException.ThrowIfNull(descriptors);

        this.configuration = configuration;
        this.descriptors = descriptors;
    }
    
    /// <summary>
    /// Checks if a logging feature (sub-logger) is enabled according to current configuration.
    /// Retrieves the setting from the module's database-backed configuration.
    /// </summary>
    /// <param name="name">Log switch name to check</param>
    /// <returns>True if the feature is enabled; false otherwise</returns>
    public bool IsEnabled(string name)
    {
        // Unstored switches fall back to the descriptor default; the later descriptor wins, as in GetAll.
        var defaultEnabled = descriptors.LastOrDefault(d => d.Name == name)?.DefaultEnabled ?? false;

        // Read from module configuration which reads from database
        return configuration.Get<bool>($"DiagnosticLog.{name}", defaultEnabled);
    }

    /// <summary>
    /// Sets the enabled state of a logging feature (sub-logger) in the module's configuration.
    /// Persists the setting to the database configuration repository.
    /// </summary>
    /// <param name="name">Log switch name to modify</param>
    /// <param name="enabled">Whether to enable (true) or disable (false) the feature</param>
    /// <param name="cancellationToken">Cancellation token for async operations</param>
    /// <returns>A task that represents the operation</returns>
    public async Task SetEnabledAsync(
        string name, bool enabled, CancellationToken cancellationToken = default)
    {
        // Uses the same "DiagnosticLog." key prefix as the reads, so the new value is visible at
        // once through the cache.
        await configuration.SetAsync(
            $"DiagnosticLog.{name}", enabled, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Gets all log switches for the module from current configuration with their enabled states.
    /// Reads from the database-backed module configuration.
    /// </summary>
    /// <returns>A read-only dictionary mapping log switch names to their current enabled states</returns>
    public IReadOnlyDictionary<string, bool> GetAll()
    {
        var switches = new Dictionary<string, bool>();

        // Only names in descriptors are reported. Stored switches with other names are left out,
        // and if a name appears twice, the later descriptor wins.
        foreach (var descriptor in descriptors)
        {
            switches[descriptor.Name] = configuration.Get<bool>(
                $"DiagnosticLog.{descriptor.Name}", 
                descriptor.DefaultEnabled);
        }

        return switches;
    }
}
