using System.Reflection;
using System.Text.Json;
using TorneTro.Data;
using TorneTro.Discovery.Mdns;
using TorneTro.Discovery.Renvidex;
using TorneTro.Models;
using TorneTro.Modules.Configuration;
using TorneTro.Modules.Exceptions;
using TorneTro.Modules.Models;
using Welvitec.Diagnostics;
using Serilog;
using ConfigurationModules = TorneTro.Modules.Configuration;

namespace TorneTro.Modules.Loading;

/// <summary>
/// Loads, configures, and manages lifecycle of discovery modules.
/// </summary>
public class ModuleLoader : IModuleLoader
{
    /// <summary>
    /// Directory path for module log files.
    /// </summary>
    private readonly string logDirectory;
    /// <summary>
    /// Service for module configuration persistence.
    /// </summary>
    private readonly IModuleConfigurationRepository configurationRepository;
    /// <summary>
    /// Repository for known device data.
    /// </summary>
    private readonly IKnownDeviceRepository knownDeviceRepository;
    /// <summary>
    /// Logger for module loader messages.
    /// </summary>
    private readonly ILogger logger;
    /// <summary>
    /// Tracked diagnostic log managers per module.
    /// </summary>
    private readonly Dictionary<string, ModuleLogEntry> moduleLogManagers = new();
    /// <summary>
    /// Loaded configuration per module.
    /// </summary>
    private readonly Dictionary<string, IModuleConfiguration> moduleConfigurations = new();
    /// <summary>
    /// Successfully discovered and instantiated modules.
    /// Null until LoadModulesAsync completes.
    /// </summary>
    private IReadOnlyList<IDiscoveryModule>? loadedModules;
    /// <summary>
    /// Successfully initialized modules for shutdown tracking.
    /// Only modules that initialized without error are tracked.
    /// </summary>
    private readonly List<IDiscoveryModule> initializedModules = new();

    /// <summary>
    /// Initializes a new instance of the <see cref="ModuleLoader"/> class.
    /// </summary>
    /// <param name="logDirectory">Directory for module log files. Must not be null or empty.</param>
    /// <param name="configurationRepository">Service for module configuration persistence. Must not be null.</param>
    /// <param name="knownDeviceRepository">Repository for known device data. Must not be null.</param>
    /// <param name="logger">Logger for module loader messages. Must not be null.</param>
    /// <exception cref="ArgumentNullException">
    /// Thrown when logger, logDirectory, configurationRepository, or knownDeviceRepository is null.
    /// </exception>
    public ModuleLoader(
        string logDirectory,
        IModuleConfigurationRepository configurationRepository,
        IKnownDeviceRepository knownDeviceRepository,
        ILogger logger
    )
    {
        ArgumentException.ThrowIfNullOrEmpty(logDirectory);
        ArgumentNullException.ThrowIfNull(configurationRepository);
        ArgumentNullException.ThrowIfNull(knownDeviceRepository);
        ArgumentNullException.ThrowIfNull(logger);

        this.logDirectory = logDirectory;
        this.configurationRepository = configurationRepository;
        this.knownDeviceRepository = knownDeviceRepository;
        this.logger = logger;
    }

    /// <summary>
    /// Creates instances of all discovery modules.
    /// </summary>
    /// <param name="cancellationToken">Token to monitor for cancellation requests.</param>
    /// <returns>Readonly list of successfully loaded modules.</returns>
    public Task<IReadOnlyList<IDiscoveryModule>> LoadModulesAsync(CancellationToken cancellationToken)
    {
        logger.Information("Creating discovery module instances");

        var modules = new List<IDiscoveryModule>
        {
            new MdnsDiscovery(),
            new RenvidexDiscovery()
        };

        // Stored before returning so that GetDiscoveryModules and InitializeAllModulesAsync can
        // see it; calling this again creates new instances and replaces the list.
        loadedModules = modules.AsReadOnly();

        foreach (var module in loadedModules)
        {
            logger.Information("Registered module: {ModuleName} v{Version}", module.Name, module.Version);
        }

        return Task.FromResult(loadedModules);
    }

    /// <summary>
    /// Gets the loaded discovery modules.
    /// </summary>
    /// <returns>Enumerable of loaded discovery modules, or an empty collection if modules have not been loaded.</returns>
    public IEnumerable<IDiscoveryModule> GetDiscoveryModules()
    {
        // Before loading this returns an empty set, so the refresh methods do nothing instead of
        // failing.
        return loadedModules ?? Array.Empty<IDiscoveryModule>();
    }

    /// <summary>
    /// Initializes all loaded discovery modules.
    /// </summary>
    /// <param name="cancellationToken">Token to monitor for cancellation requests.</param>
    /// <returns>A task representing the asynchronous operation.</returns>
    /// <exception cref="InvalidOperationException">
    /// Thrown when <see cref="LoadModulesAsync"/> has not been called.
    /// </exception>
    public async Task InitializeAllModulesAsync(CancellationToken cancellationToken)
    {
        if (loadedModules == null)
        {
            throw new InvalidOperationException("Modules must be loaded before initialization");
        }

        logger.Information("Initializing {Count} module(s)", loadedModules.Count);

        foreach (var module in loadedModules)
        {
            // Checked before each module, so a cancel leaves earlier modules initialized and
            // tracked for shutdown while later ones are skipped.
            cancellationToken.ThrowIfCancellationRequested();

            try
            {
                var context = await CreateModuleContextAsync(module, cancellationToken).ConfigureAwait(false);
                logger.Debug("Initializing module: {ModuleName}", module.Name);

                await module.InitializeAsync(context, cancellationToken).ConfigureAwait(false);
                // Tracked only after InitializeAsync succeeds, so shutdown never calls
                // ShutdownAsync on a module that failed or was never started.
                initializedModules.Add(module);
                logger.Information("Module initialized: {ModuleName} v{Version}", module.Name, module.Version);
            }
            catch (Exception ex) when (ex is not OperationCanceledException)
            {
                logger.Error(ex, "Failed to initialize module: {ModuleName}", module.Name);
                // The first failure aborts the whole loop; modules after it are not initialized,
                // while those before it stay in initializedModules.
                throw new ModuleInitializationException(module.Name, "Module initialization failed", ex);
            }
        }

        logger.Information("All modules initialized successfully");
    }

    /// <summary>
    /// Creates module context with all configuration data loaded and diagnostic logging configured.
    /// </summary>
    /// <param name="module">The module to create context for.</param>
    /// <param name="cancellationToken">Token to monitor for cancellation requests.</param>
    /// <returns>Configured module context with diagnostic logging.</returns>
    /// <remarks>
    /// Loads all persisted configuration data including enabled state and network interface selection.
    /// Creates a diagnostic log manager for the module using the module's log file prefix and names.
    /// Populates the context with the diagnostic logger, configuration, network interfaces, and known devices.
    /// </remarks>
    private async Task<DiscoveryModuleContext> CreateModuleContextAsync(
        IDiscoveryModule module,
        CancellationToken cancellationToken
    )
    {
        // Load module configuration
        var moduleConfiguration = new ConfigurationModules.ModuleConfiguration(module.Name, configurationRepository);
        // Configuration is loaded before the log manager is built because the log switch provider
        // reads from it.
        await moduleConfiguration.LoadAsync(cancellationToken).ConfigureAwait(false);

        // Cache configuration for log switch access
        moduleConfigurations[module.Name] = moduleConfiguration;

        // Create diagnostic log manager with log switch provider
        var logSwitchProvider = new ModuleConfigurationLogSwitchProvider(moduleConfiguration, module.DiagnosticSubLoggers);
        var diagnosticLogManager = new DiagnosticLogManager(
            logDirectory,
            module.LogFilePrefix,
            module.DiagnosticSubLoggers,
            logSwitchProvider
        );

        // The start time is kept in UTC so the session duration in the footer is unaffected by
        // local clock changes.
        moduleLogManagers[module.Name] = new ModuleLogEntry(
            diagnosticLogManager,
            module.Name,
            module.Version.ToString(),
            DateTime.UtcNow
        );

        WriteLogHeader(diagnosticLogManager.MainLogger, module.Name, module.Version.ToString());

        logger.Debug("Created diagnostic log manager for module {ModuleName}", module.Name);

        // Load known devices from repository
        var knownDevices = (await knownDeviceRepository.GetByModuleAsync(module.Name, cancellationToken)
            .ConfigureAwait(false))
            .Where(d => d.IsEnabled)
            .Select(d => new KnownDeviceEntry(d.Address, d.Description))
            .ToList();

        if (knownDevices.Count > 0)
        {
            logger.Debug(
                "Loaded {Count} known devices for module {ModuleName}",
                knownDevices.Count,
                module.Name
            );
        }

        // Interfaces start empty; a module gets real adapters only when
        // RefreshDiscoveryModuleInterfacesAsync runs.
        var context = new DiscoveryModuleContext
        {
            Logger = diagnosticLogManager.MainLogger,
            Configuration = moduleConfiguration,
            NetworkInterfaces = Array.Empty<NetworkInformation>(),
            KnownDevices = knownDevices,
            DiagnosticLogManager = diagnosticLogManager
        };

        return context;
    }

    /// <summary>
    /// Gets the loaded configuration for a module by name.
    /// </summary>
    /// <param name="moduleName">Name of the module.</param>
    /// <returns>The module configuration, or null if not loaded.</returns>
    public IModuleConfiguration? GetModuleConfiguration(string moduleName)
    {
        ArgumentException.ThrowIfNullOrEmpty(moduleName);

        // Lookup ignores case; if two stored names differ only in case, the first one enumerated
        // wins. An unknown name yields the default pair, whose Value is null.
        return moduleConfigurations
            .FirstOrDefault(kvp => kvp.Key.Equals(moduleName, StringComparison.OrdinalIgnoreCase))
            .Value;
    }

    /// <summary>
    /// Shuts down all initialized discovery modules in reverse initialization order.
    /// </summary>
    /// <param name="cancellationToken">Token to monitor for cancellation requests.</param>
    /// <returns>A task representing the asynchronous operation.</returns>
    public async Task ShutdownAllModulesAsync(CancellationToken cancellationToken)
    {
        logger.Information("Shutting down {Count} module(s)", initializedModules.Count);

        // Shutdown in reverse order of initialization
        for (int i = initializedModules.Count - 1; i >= 0; i--)
        {
            var module = initializedModules[i];

            try
            {
                logger.Debug("Shutting down module: {ModuleName}", module.Name);
                await module.ShutdownAsync(cancellationToken).ConfigureAwait(false);
                logger.Information("Module shut down: {ModuleName}", module.Name);
            }
            catch (Exception ex) when (ex is not OperationCanceledException)
            {
                logger.Error(ex, "Error shutting down module: {ModuleName}", module.Name);
                // Continue with other modules
            }
            finally
            {
                // Runs whether shutdown succeeded or failed, so every attempted module gets its
                // footer and its log manager disposed.
                WriteLogFooterAndDispose(module.Name);
            }
        }

        // Cleared so a second shutdown call does nothing.
        initializedModules.Clear();

        logger.Information("All modules shut down");
    }

    /// <summary>
    /// Gets whether a module is enabled (reads from configuration).
    /// </summary>
    /// <param name="moduleName">Name of the module.</param>
    /// <param name="cancellationToken">Token to monitor for cancellation requests.</param>
    /// <returns>True if module is enabled; false otherwise.</returns>
    public async Task<bool> IsModuleEnabledAsync(string moduleName, CancellationToken cancellationToken = default)
    {
        ArgumentException.ThrowIfNullOrEmpty(moduleName);

        var isEnabled = await configurationRepository.GetValueAsync(moduleName, "Enabled", cancellationToken)
            .ConfigureAwait(false);

        // Default to enabled if not configured
        if (string.IsNullOrEmpty(isEnabled))
        {
            return true;
        }

        // A stored value that is present but not "true" or "false" reads as disabled, unlike a
        // missing value, which reads as enabled.
        return bool.TryParse(isEnabled, out var enabled) && enabled;
    }

    /// <summary>
    /// Sets whether a module is enabled (updates configuration).
    /// </summary>
    /// <param name="moduleName">Name of the module.</param>
    /// <param name="enabled">True to enable, false to disable.</param>
    /// <param name="cancellationToken">Token to monitor for cancellation requests.</param>
    /// <returns>A task representing the asynchronous operation.</returns>
    public async Task SetModuleEnabledAsync(
        string moduleName,
        bool enabled,
        CancellationToken cancellationToken = default
    )
    {
        ArgumentException.ThrowIfNullOrEmpty(moduleName);

        // Stored lowercase ("true"/"false"); bool.TryParse on the read side ignores case, so
        // either form round-trips.
        await configurationRepository.SetValueAsync(moduleName, "Enabled", enabled.ToString().ToLowerInvariant(), cancellationToken)
            .ConfigureAwait(false);

        logger.Information("Module {ModuleName} {State}", moduleName, enabled ? "enabled" : "disabled");
    }

    /// <summary>
    /// Gets the network interface IDs configured for a module.
    /// </summary>
    /// <param name="moduleName">Name of the module.</param>
    /// <param name="cancellationToken">Token to monitor for cancellation requests.</param>
    /// <returns>Readonly list of configured network interface IDs, or null if using all available interfaces.</returns>
    public async Task<IReadOnlyList<string>?> GetModuleNetworkInterfaceIdsAsync(
        string moduleName,
        CancellationToken cancellationToken = default
    )
    {
        ArgumentException.ThrowIfNullOrEmpty(moduleName);

        var value = await configurationRepository.GetValueAsync(moduleName, "SelectedNetworkInterfaceIds", cancellationToken)
            .ConfigureAwait(false);

        if (string.IsNullOrEmpty(value))
        {
            return null;
        }

        try
        {
            // A stored JSON "null" deserializes to null and so means "all interfaces", the same as
            // a missing value; "[]" gives an empty list and so no interfaces.
            return JsonSerializer.Deserialize<List<string>>(value)?.AsReadOnly();
        }
        catch (JsonException ex)
        {
            logger.Warning(ex, "Failed to parse network interface IDs for module {ModuleName}", moduleName);
            // Unparseable JSON also falls back to null, so a corrupt value makes the module use
            // every available interface rather than none.
            return null;
        }
    }

    /// <summary>
    /// Sets the network interface IDs configured for a module.
    /// </summary>
    /// <param name="moduleName">Name of the module.</param>
    /// <param name="interfaceIds">Collection of interface IDs to configure, or null to use all available interfaces.</param>
    /// <param name="cancellationToken">Token to monitor for cancellation requests.</param>
    /// <returns>A task representing the asynchronous operation.</returns>
    public async Task SetModuleNetworkInterfaceIdsAsync(
        string moduleName,
        IEnumerable<string>? interfaceIds,
        CancellationToken cancellationToken = default
    )
    {
        ArgumentException.ThrowIfNullOrEmpty(moduleName);

        if (interfaceIds == null)
        {
            // Deleting the value, rather than storing an empty list, is what makes the getter
            // return null and so select all interfaces; an empty sequence instead stores "[]" and
            // selects none.
            await configurationRepository.DeleteValueAsync(moduleName, "SelectedNetworkInterfaceIds", cancellationToken)
                .ConfigureAwait(false);
            logger.Information("Module {ModuleName} network interfaces reset to all available", moduleName);
        }
        else
        {
            // Materialized once so the same snapshot is both serialized and counted, even if the
            // caller passes a lazy sequence.
            var interfaceList = interfaceIds.ToList();
            var json = JsonSerializer.Serialize(interfaceList);
            await configurationRepository.SetValueAsync(moduleName, "SelectedNetworkInterfaceIds", json, cancellationToken)
                .ConfigureAwait(false);
            logger.Information(
                "Module {ModuleName} network interfaces updated: {Count} selected",
                moduleName,
                interfaceList.Count
            );
        }
    }

    /// <summary>
    /// Refreshes network interfaces for all discovery modules based on their configuration.
    /// </summary>
    /// <param name="availableInterfaces">All available network interfaces discovered by the kernel.</param>
    /// <param name="cancellationToken">Token to monitor for cancellation requests.</param>
    /// <returns>A task representing the asynchronous operation.</returns>
    public async Task RefreshDiscoveryModuleInterfacesAsync(
        IEnumerable<NetworkInformation> availableInterfaces,
        CancellationToken cancellationToken = default
    )
    {
        // Stored ids are compared ignoring case, as the endpoint that stores them does. Throws
        // ArgumentException if two available interfaces share an Id in any casing; that escapes
        // before the per-module try, so no module gets refreshed.
        var interfaceLookup = availableInterfaces.ToDictionary(i => i.Id, StringComparer.OrdinalIgnoreCase);

        foreach (var module in GetDiscoveryModules())
        {
            try
            {
                var selectedInterfaceIds = await GetModuleNetworkInterfaceIdsAsync(module.Name, cancellationToken)
                    .ConfigureAwait(false);

                IReadOnlyList<NetworkInformation> networkInterfaces;

                if (selectedInterfaceIds == null)
                {
                    // Use all available interfaces
                    networkInterfaces = availableInterfaces.ToList().AsReadOnly();
                    logger.Debug(
                        "Module {ModuleName} refreshed with all {Count} available interfaces",
                        module.Name,
                        networkInterfaces.Count
                    );
                }
                else
                {
                    // Filter to selected interfaces that still exist
                    networkInterfaces = selectedInterfaceIds
                        .Where(id => interfaceLookup.ContainsKey(id))
                        .Select(id => interfaceLookup[id])
                        .ToList()
                        .AsReadOnly();

                    logger.Debug(
                        "Module {ModuleName} refreshed with {Count} selected interfaces",
                        module.Name,
                        networkInterfaces.Count
                    );
                }

                module.UpdateNetworkInterfaces(networkInterfaces);
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Failed to refresh network interfaces for module {ModuleName}", module.Name);
            }
        }
    }

    /// <summary>
    /// Refreshes known device information for all discovery modules.
    /// </summary>
    /// <param name="cancellationToken">Token to monitor for cancellation requests.</param>
    /// <returns>A task representing the asynchronous operation.</returns>
    /// <remarks>
    /// Loads all enabled known devices from the database for each module and updates
    /// their KnownDevices property. This keeps modules in sync with database changes
    /// without requiring a restart.
    /// </remarks>
    public async Task RefreshDiscoveryModuleKnownDevicesAsync(CancellationToken cancellationToken = default)
    {
        foreach (var module in GetDiscoveryModules())
        {
            try
            {
                var knownDevices = (await knownDeviceRepository.GetByModuleAsync(module.Name, cancellationToken)
                    .ConfigureAwait(false))
                    .Where(d => d.IsEnabled)
                    .Select(d => new KnownDeviceEntry(d.Address, d.Description))
                    .ToList();

                module.UpdateKnownDevices(knownDevices);
            }
            catch (Exception ex)
            {
                logger.Error(ex, "Failed to refresh known devices for module {ModuleName}", module.Name);
            }
        }
    }

    /// <summary>
    /// Writes a log header to the module's diagnostic log.
    /// </summary>
    /// <param name="moduleLogger">The module's logger.</param>
    /// <param name="moduleName">Name of the module.</param>
    /// <param name="moduleVersion">Version of the module.</param>
    private void WriteLogHeader(ILogger moduleLogger, string moduleName, string moduleVersion)
    {
        var appVersion = GetServiceVersion();
        // Local time in a 12-hour format with AM/PM; the footer and cycle markers use the same
        // format so entries in the log line up.
        var now = DateTime.Now.ToString("MM-dd-yyyy hh:mm:ss tt");

        moduleLogger.Information("================================================================================");
        moduleLogger.Information("    Module Session Start");
        moduleLogger.Information("    Module:   {ModuleName} v{Version}", moduleName, moduleVersion);
        moduleLogger.Information("    Service:  TorneTro v{ServiceVersion}", appVersion);
        moduleLogger.Information("    Time:     {Timestamp}", now);
        moduleLogger.Information("");
    }

    /// <summary>
    /// Writes a log footer to the module's diagnostic log and disposes the log manager.
    /// </summary>
    /// <param name="moduleName">Name of the module.</param>
    private void WriteLogFooterAndDispose(string moduleName)
    {
        // Does nothing for a module with no log entry, so calling it twice for the same name is
        // harmless.
        if (!moduleLogManagers.TryGetValue(moduleName, out var logEntry))
        {
            return;
        }

        // UTC on both ends, matching the start time stored in ModuleLogEntry.
        var uptime = DateTime.UtcNow - logEntry.StartTime;
        var timestamp = DateTime.Now.ToString("MM-dd-yyyy hh:mm:ss tt");
        // The hh format holds only the hours part of the TimeSpan, so a session of one day or more
        // drops the days (for example 1 day 2 h shows as 02:00:00.000).
        var duration = uptime.ToString(@"hh\:mm\:ss\.fff");

        var logger = logEntry.LogManager.MainLogger;
        logger.Information("");
        logger.Information("    Module Session End");
        logger.Information("    Module:   {ModuleName} v{Version}", logEntry.ModuleName, logEntry.ModuleVersion);
        logger.Information("    Duration: {Duration}", duration);
        logger.Information("    Time:     {Timestamp}", timestamp);
        logger.Information("================================================================================");

        logEntry.LogManager.Dispose();
        // Removed after disposal so cycle markers are no longer written to a closed log.
        moduleLogManagers.Remove(moduleName);
    }

    /// <summary>
    /// Writes a cycle marker line to all module diagnostic logs.
    /// </summary>
    /// <param name="cycleId">The cycle identifier.</param>
    /// <param name="isStart">True if this is a cycle start marker, false if end marker.</param>
    /// <param name="summary">Optional summary message for end of cycle.</param>
    public void WriteCycleMarkerToModuleLogs(Guid cycleId, bool isStart, string? summary = null)
    {
        var now = DateTime.Now.ToString("MM-dd-yyyy hh:mm:ss tt");
        var marker = isStart ? "CYCLE START" : "CYCLE END";

        // Only modules whose log is still open get markers; this covers modules whose context was
        // built even if InitializeAsync then failed.
        foreach (var kvp in moduleLogManagers)
        {
            kvp.Value.LogManager.WriteMarker(
                "--------------------------- {Marker} {CycleId} {Timestamp} ---------------------------",
                marker,
                cycleId,
                now
            );

            // For end of cycle, also log summary to module-specific log
            if (!isStart && summary != null)
            {
                kvp.Value.LogManager.MainLogger.Information("    {Summary}", summary);
            }
        }
    }

    /// <summary>
    /// Gets the service version from the assembly.
    /// </summary>
    /// <returns>Service version string.</returns>
    private static string GetServiceVersion()
    {
        var assembly = Assembly.GetExecutingAssembly();
        var informationalVersion = assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion;

        if (!string.IsNullOrEmpty(informationalVersion))
        {
            // Strips build metadata after '+', so "1.2.3+abc" is logged as "1.2.3". A '+' at index
            // 0 is left in place because plusIndex must be greater than zero.
            var plusIndex = informationalVersion.IndexOf('+');
            if (plusIndex > 0)
            {
                return informationalVersion.Substring(0, plusIndex);
            }
            return informationalVersion;
        }

        return assembly.GetName().Version?.ToString(3) ?? "Unknown";
    }
}
