using System.Data;
using System.Data.Common;
using System.Reflection;
using TorneTro.Data;
using TorneTro.Discovery;
using TorneTro.Models;
using TorneTro.Modules.Cache;
using TorneTro.Modules.Exceptions;
using TorneTro.Modules.Loading;
using TorneTro.Telemetry;
using Microsoft.Data.Sqlite;
using Microsoft.Extensions.Hosting;

namespace TorneTro.Services;

/// <summary>
/// Background service that initializes the device discovery system.
/// <para>
/// This service manages the complete startup and shutdown lifecycle:
/// </para>
/// <list type="number">
/// <item><description>Database initialization (ensures schema is current)</description></item>
/// <item><description>Network interface scanning and persistence</description></item>
/// <item><description>Module loading and security assignment</description></item>
/// <item><description>Module initialization (starts listeners, joins multicast groups - configured interfaces only)</description></item>
/// </list>
/// <para>
/// After the BackgroundService completes, the orchestrator performs its own initial discovery
/// (which serves as the first scheduled discovery), then continues on its configured interval.
/// </para>
/// </summary>
public sealed class DiscoveryBackgroundService : BackgroundService
{
    #region Constants

    /// <summary>
    /// Maximum time to wait for graceful shutdown before forcing termination.
    /// </summary>
    private static readonly TimeSpan ShutdownTimeout = TimeSpan.FromSeconds(15);

    #endregion

    #region Fields

    private readonly IDatabaseContext databaseContext;
    private readonly IServiceInfoRepository serviceInfoRepository;
    private readonly IUserSettingsRepository userSettingsRepository;
    private readonly INetworkInterfaceRepository networkInterfaceRepository;
    private readonly INetworkScanner networkScanner;
    private readonly IModuleLoader moduleLoader;
    private readonly IDeviceCache deviceCache;
    private readonly IDiscoveryOrchestrator discoveryOrchestrator;
    private readonly ITelemetryDatabaseContext telemetryDatabaseContext;
    private readonly ITelemetryService telemetryService;
    private readonly ITelemetryRepository telemetryRepository;
    private readonly IHostApplicationLifetime applicationLifetime;
    private readonly ILogger<DiscoveryBackgroundService> logger;
    private DateTime serviceStartTime;
    private DateTime startupStartedAt;

    #endregion

    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="DiscoveryBackgroundService"/> class.
    /// </summary>
    public DiscoveryBackgroundService(
        IDatabaseContext databaseContext,
        ITelemetryDatabaseContext telemetryDatabaseContext,
        IServiceInfoRepository serviceInfoRepository,
        IUserSettingsRepository userSettingsRepository,
        INetworkInterfaceRepository networkInterfaceRepository,
        INetworkScanner networkScanner,
        IModuleLoader moduleLoader,
        IDeviceCache deviceCache,
        IDiscoveryOrchestrator discoveryOrchestrator,
        ITelemetryService telemetryService,
        ITelemetryRepository telemetryRepository,
        IHostApplicationLifetime applicationLifetime,
        ILogger<DiscoveryBackgroundService> logger)
    {
        this.databaseContext = databaseContext;
        this.telemetryDatabaseContext = telemetryDatabaseContext;
        this.serviceInfoRepository = serviceInfoRepository;
        this.userSettingsRepository = userSettingsRepository;
        this.networkInterfaceRepository = networkInterfaceRepository;
        this.networkScanner = networkScanner;
        this.moduleLoader = moduleLoader;
        this.deviceCache = deviceCache;
        this.discoveryOrchestrator = discoveryOrchestrator;
        this.telemetryService = telemetryService;
        this.telemetryRepository = telemetryRepository;
        this.applicationLifetime = applicationLifetime;
        this.logger = logger;
    }

    #endregion

    #region BackgroundService Overrides

    /// <inheritdoc />
    public override async Task StartAsync(CancellationToken cancellationToken)
    {
        // Startup runs before base.StartAsync, so the host does not consider this service started,
        // and ExecuteAsync does not begin, until databases, modules, cache and orchestrator are
        // all up. Any exception thrown here propagates out of StartAsync.
        await this.StartupSequenceAsync(cancellationToken);
        await base.StartAsync(cancellationToken);
    }

    /// <inheritdoc />
    public override async Task StopAsync(CancellationToken cancellationToken)
    {
        // The 15-second limit covers only the shutdown sequence. The host token is linked in so
        // either the host deadline or this timeout ends the wait, whichever comes first.
        using var timeoutCts = new CancellationTokenSource(ShutdownTimeout);
        using var linkedCts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken, timeoutCts.Token);

        try
        {
            await this.ShutdownSequenceAsync(linkedCts.Token);
        }
        catch (OperationCanceledException)
        {
            // This catch is reached when a step throws OperationCanceledException. Steps 1 and 2
            // let cancellation through by design, so a timeout there skips the Red status write
            // and both database closes.
            logger.LogWarning("Shutdown timed out after {Timeout} seconds", ShutdownTimeout.TotalSeconds);
        }
        catch (Exception ex)
        {
            logger.LogError(ex, "Error during shutdown");
        }

        // This runs after every outcome of the shutdown sequence (success, timeout or other
        // error), so the base class always gets to cancel ExecuteAsync and wait for it.
        await base.StopAsync(cancellationToken);
    }

    /// <inheritdoc />
    protected override async Task ExecuteAsync(CancellationToken stoppingToken)
    {
        // Subscribe to discovery cycle completions so we can record them to persistent history.
        discoveryOrchestrator.CycleCompleted += this.OnCycleCompleted;

        // The delay only ends through stoppingToken, so in normal operation this method does
        // nothing but hold the CycleCompleted subscription for the life of the service.
        try
        {
            // Background work loop - orchestrator runs its own internal timer
            await Task.Delay(Timeout.Infinite, stoppingToken);
        }
        catch (OperationCanceledException) when (stoppingToken.IsCancellationRequested)
        {
            // Expected during shutdown - exit cleanly
        }
        catch (Exception ex)
        {
            logger.LogCritical(ex, "Fatal error in discovery service");
            // A fault here brings down the whole host instead of leaving it running without a live
            // background loop.
            applicationLifetime.StopApplication();
        }
        finally
        {
            // Unsubscribing in finally stops cycles that finish after stop from queueing further
            // history writes while the databases are closing.
            discoveryOrchestrator.CycleCompleted -= this.OnCycleCompleted;
        }
    }

    #endregion

    #region Startup and Shutdown

    /// <summary>
    /// Performs the startup sequence for the discovery service.
    /// </summary>
    /// <param name="cancellationToken">Cancellation token.</param>
    private async Task StartupSequenceAsync(CancellationToken cancellationToken)
    {
        logger.LogInformation("Starting discovery service...");
        // Captured before any step so the service.started event can report the full startup
        // duration, including migrations and module initialization.
        this.startupStartedAt = DateTime.UtcNow;

        // Step 1: Initialize database (schema migrations)
        await databaseContext.InitializeAsync(cancellationToken);

        // Step 1b: Initialize telemetry database (separate file)
        await telemetryDatabaseContext.InitializeAsync(cancellationToken);

        // Step 1c: Migrate telemetry data from discovery.db to telemetry.db (one-time)
        await this.MigrateTelemetryDataAsync(cancellationToken);

        // Step 1d: Check for prior unclean shutdown (before we write our own Green status)
        await this.CheckForDirtyShutdownAsync(cancellationToken);

        // Step 2: Ensure default user settings exist
        await userSettingsRepository.EnsureDefaultsAsync(cancellationToken);

        // Step 3: Scan and persist network interfaces
        var interfaces = networkScanner.ScanInterfaces();
        // Selection is stored state: as in the monitor's re-scan, an interface already stored keeps
        // its selection, and a new one keeps the scanner's default.
        var storedById = (await networkInterfaceRepository.GetAllAsync(cancellationToken)).ToDictionary(i => i.Id);
        foreach (var ni in interfaces)
        {
            if (storedById.TryGetValue(ni.Id, out var stored))
            {
                ni.IsSelected = stored.IsSelected;
            }
        }

        // The interfaces are saved before modules load. Module initialization and the
        // configuration log below use this same scanned list, so every step sees the same snapshot
        // of interfaces.
        await networkInterfaceRepository.SaveBatchAsync(interfaces, cancellationToken);
        logger.LogInformation("Discovered {Count} network interfaces", interfaces.Count);

        // Step 4: Load modules (assigns security context)
        try
        {
            // ModuleLoadException is logged as critical and rethrown, which aborts StartAsync. Any
            // other exception type propagates without this log line.
            var modules = await moduleLoader.LoadModulesAsync(cancellationToken);
            logger.LogInformation("Loaded {Count} discovery module(s)", modules.Count);
        }
        catch (ModuleLoadException ex)
        {
            logger.LogCritical(ex, "Failed to load modules - service cannot start");
            throw;
        }

        // Step 5: Initialize modules (starts listeners, joins multicast)
        // IMPORTANT: Must await all module initialization before cache/orchestrator to prevent race condition
        // Module listeners must be ready before discovery probes are sent
        try
        {
            // This must finish before the device cache and orchestrator start. Listeners and
            // multicast joins have to be ready before the first probe goes out, or early replies
            // are lost.
            await moduleLoader.InitializeAllModulesAsync(cancellationToken);
            logger.LogInformation("All modules initialized successfully");
        }
        catch (ModuleInitializationException ex)
        {
            logger.LogCritical(ex, "Failed to initialize modules - service cannot start");
            throw;
        }

        // Step 5b: Log detailed network configuration for diagnostics
        await this.LogNetworkConfigurationAsync(interfaces, cancellationToken);

        // Step 6: Initialize device cache
        await deviceCache.InitializeAsync(cancellationToken);
        // The cache is initialized before the orchestrator starts, so the orchestrator's initial
        // discovery already has a cache to write to.
        logger.LogInformation("Device cache initialized");

        // Step 7: Start discovery orchestration (runs its own initial discovery, then continues on interval)
        await discoveryOrchestrator.StartAsync(cancellationToken);
        // The orchestrator runs its first discovery itself. There is no separate initial scan
        // here; that first run counts as the first scheduled cycle.
        logger.LogInformation("Discovery orchestration started");

        // Step 8: Write Green status only after all modules are fully initialized and discovery has started
        this.serviceStartTime = DateTime.UtcNow;
        var serviceInfo = new ServiceInfo
        {
            Version = GetVersion(),
            Build = GetBuild(),
            Status = ServiceStatus.Green,
            StatusDescription = "Service is running",
            UptimeStartedAt = this.serviceStartTime,
            LastUpdated = DateTime.UtcNow
        };
        // Green is written only now. If startup fails at any earlier step, the stored status keeps
        // whatever the previous session left. CheckForDirtyShutdownAsync reads that status on the
        // next start.
        await serviceInfoRepository.SaveAsync(serviceInfo, cancellationToken);

        // Step 9: Record service started event
        var startupDurationMs = (long)(DateTime.UtcNow - this.startupStartedAt).TotalMilliseconds;
        // This is recorded after the Green status, so a failure here is not caught locally and
        // fails StartAsync even though Green has already been saved.
        await telemetryService.RecordEventAsync("service.started", new
        {
            Version = GetVersion(),
            Build = GetBuild(),
            StartupDurationMs = startupDurationMs
        }, cancellationToken);

        logger.LogInformation("Service is running");
    }

    /// <summary>
    /// Performs the shutdown sequence for graceful service termination.
    /// <para>
    /// This method is called when the application is stopping and ensures
    /// all modules are properly shut down within the allotted time.
    /// </para>
    /// </summary>
    /// <param name="cancellationToken">Cancellation token (may already be cancelled).</param>
    private async Task ShutdownSequenceAsync(CancellationToken cancellationToken)
    {
        logger.LogInformation("Shutdown requested");

        // Step 1: Stop the discovery orchestrator FIRST
        // This cancels any pending delays and prevents new discovery cycles from starting
        try
        {
            // OperationCanceledException is deliberately not caught in this step or the next, so a
            // shutdown timeout aborts the remaining sequence instead of continuing with the time
            // already used up.
            await discoveryOrchestrator.StopAsync(cancellationToken);
            logger.LogInformation("Discovery orchestration stopped");
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            logger.LogWarning(ex, "Error during discovery orchestration shutdown");
        }

        // Step 2: Shutdown all modules - must happen while database is still open
        // This allows modules to log their shutdown events
        try
        {
            // Modules shut down after the orchestrator stops, so no new cycle starts on a module
            // that is going away. The databases are still open, so modules can log their shutdown.
            await moduleLoader.ShutdownAllModulesAsync(cancellationToken);
            logger.LogInformation("All modules shut down");
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            logger.LogWarning(ex, "Error during module shutdown");
        }

        // Step 3: Write Red status and emit service.stopped while DB is still open (best-effort)
        if (this.databaseContext.IsInitialized)
        {
            // Record telemetry service.stopped event before closing DB
            var uptimeSeconds = this.serviceStartTime != default
                ? (DateTime.UtcNow - this.serviceStartTime).TotalSeconds
                : 0;

            // This uses its own 2-second token instead of the shared one. The status writes get a
            // short independent budget and still run even if the shared token is nearly spent;
            // each write is individually caught.
            using var shutdownCts = new CancellationTokenSource(TimeSpan.FromSeconds(2));
            try
            {
                // uptimeSeconds is 0 when startup never reached Step 8, because serviceStartTime
                // stays at its default value.
                await telemetryService.RecordEventAsync("service.stopped", new
                {
                    Reason = "graceful",
                    UptimeSeconds = uptimeSeconds
                }, shutdownCts.Token);
            }
            catch (Exception ex)
            {
                logger.LogWarning(ex, "Failed to emit service.stopped event");
            }

            // A Red record with UptimeStartedAt null marks a clean stop. On the next start,
            // CheckForDirtyShutdownAsync treats Red as "nothing to report".
            var stoppingInfo = new ServiceInfo
            {
                Version = GetVersion(),
                Build = GetBuild(),
                Status = ServiceStatus.Red,
                StatusDescription = "Service stopped",
                UptimeStartedAt = null,
                LastUpdated = DateTime.UtcNow
            };

            try
            {
                await serviceInfoRepository.SaveAsync(stoppingInfo, shutdownCts.Token);
            }
            catch (Exception ex)
            {
                logger.LogWarning(ex, "Failed to write Red service status on shutdown");
            }
        }

        // Step 4: Close databases last — after all modules have finished writing
        await telemetryDatabaseContext.CloseAsync();
        // The main database closes last, after telemetry. Everything above, including the module
        // shutdown logs and the Red status, needs it to be open.
        await databaseContext.CloseAsync();
        logger.LogInformation("Service stopped successfully");
    }

    #endregion

    #region Network Configuration Logging

    /// <summary>
    /// Logs detailed network configuration for diagnostic purposes.
    /// Shows all host interfaces and which interfaces each module uses.
    /// </summary>
    /// <param name="interfaces">Discovered network interfaces.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    private async Task LogNetworkConfigurationAsync(
        IReadOnlyList<NetworkInformation> interfaces,
        CancellationToken cancellationToken)
    {
        logger.LogInformation(new string('-', 80));
        logger.LogInformation("    Network Configuration Summary");
        logger.LogInformation(new string('-', 80));

        // Log all host network interfaces
        var inventory = networkScanner.EnumerateInterfaceInventory();
        logger.LogInformation("    Host Network Interfaces ({Total} total, {Included} usable):",
            inventory.Count, inventory.Count(e => e.Disposition == NetworkInterfaceDisposition.Included));

        // An empty inventory prints "(none)" so the section is never silently blank.
        if (inventory.Count == 0)
        {
            logger.LogInformation("        (none)");
        }
        else
        {
            foreach (var entry in inventory)
            {
                // An empty or null address shows as "(no IPv4)" so the padded columns still line
                // up.
                var ip = string.IsNullOrEmpty(entry.IpAddress) ? "(no IPv4)" : entry.IpAddress;
                var mac = entry.MacAddress ?? "(no MAC)";
                var status = entry.Disposition == NetworkInterfaceDisposition.Included
                    ? (entry.FilterReason is null ? "Included" : $"Included [{entry.FilterReason}]")
                    : $"Excluded: {entry.Disposition}";

                logger.LogInformation(
                    "        {Name,-30} {IpAddress,-17} {MacAddress,-19} {Tag}",
                    entry.Name, ip, mac, status);
            }
        }

        logger.LogInformation("");

        var discoveryModules = moduleLoader.GetDiscoveryModules().ToList();
        logger.LogInformation("    Discovery Module Configuration:");
        if (discoveryModules.Count == 0)
        {
            logger.LogInformation("        (no discovery modules loaded)");
        }
        else
        {
            // Build lookup for resolving interface IDs to NetworkInformation
            var interfaceLookup = interfaces.ToDictionary(i => i.Id, i => i, StringComparer.OrdinalIgnoreCase);

            foreach (var module in discoveryModules)
            {
                var isEnabled = await moduleLoader.IsModuleEnabledAsync(module.Name, cancellationToken);

                var configuredInterfaceIds =
                    await moduleLoader.GetModuleNetworkInterfaceIdsAsync(module.Name, cancellationToken);

                var statusText = isEnabled ? "Enabled" : "DISABLED";

                logger.LogInformation("        {ModuleName} [{Status}]:", module.Name, statusText);

                IReadOnlyList<NetworkInformation> moduleInterfaces;
                string selectionLabel;

                // null means the module has no interface restriction and uses every scanned
                // interface. An empty list means it is explicitly restricted to none. The two
                // cases must stay distinct.
                if (configuredInterfaceIds is null)
                {
                    moduleInterfaces = interfaces;
                    selectionLabel = "(all interfaces selected)";
                }
                else if (configuredInterfaceIds.Count == 0)
                {
                    moduleInterfaces = Array.Empty<NetworkInformation>();
                    selectionLabel = "(no interfaces selected)";
                }
                else
                {
                    // Configured Ids that are not in this scan are dropped. For example, 3
                    // configured with 2 present logs "(2 of 3 configured interfaces present)".
                    moduleInterfaces = configuredInterfaceIds
                        .Where(interfaceLookup.ContainsKey)
                        .Select(id => interfaceLookup[id])
                        .ToList();

                    selectionLabel = $"({moduleInterfaces.Count} of {configuredInterfaceIds.Count} configured interfaces present)";
                }

                logger.LogInformation("            {SelectionLabel}", selectionLabel);

                foreach (var iface in moduleInterfaces)
                {
                    var canUse = module.CanUseInterface(iface);
                    var marker = canUse ? "+" : "-";
                    // When the module cannot use the interface, the filter reason is shown as the
                    // cause. When it can, the same reason is shown as the path it is used through.
                    var filterNote = iface.FilterReason switch
                    {
                        null => string.Empty,
                        var reason when !canUse => $"  [filtered: {reason}]",
                        var reason => $"  [via {reason}]",
                    };
                    logger.LogInformation(
                        "            {Marker} {Name} ({IpAddress}){Suffix}",
                        marker, iface.Name, iface.IpAddress, filterNote);
                }
            }
        }

        logger.LogInformation(new string('-', 80));
    }

    #endregion

    #region Helpers

    /// <summary>
    /// Returns the semantic version from <see cref="Assembly.GetName"/> Version
    /// (e.g. "2.7.5").
    /// </summary>
    private static string GetVersion()
    {
        var assemblyVersion = Assembly.GetExecutingAssembly().GetName().Version;

        // The fallback keeps the stored Version non-null when the assembly has no version.
        if (assemblyVersion is null)
        {
            return "1.0.0";
        }

        // Format as Major.Minor.Build (ignore Revision for cleaner output)
        return $"{assemblyVersion.Major}.{assemblyVersion.Minor}.{assemblyVersion.Build}";
    }

    /// <summary>
    /// Returns the informational version (build metadata) from the assembly.
    /// This could include Git commit hash, build timestamp, etc.
    /// </summary>
    private static string GetBuild()
    {
        var assembly = Assembly.GetExecutingAssembly();
        var attribute = assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>();

        return attribute?.InformationalVersion ?? "dev";
    }

    /// <summary>
    /// Migrates telemetry data from discovery.db to telemetry.db (one-time migration).
    /// Copies data from TelemetryHeartbeats, TelemetryEvents, and DiscoveryCycleHistory tables.
    /// </summary>
    private async Task MigrateTelemetryDataAsync(CancellationToken cancellationToken)
    {
        // Check if old tables exist
        using var checkCmd = this.databaseContext.Connection.CreateCommand();
        // The presence of this one table decides whether the migration runs. Once all three old
        // tables are dropped, the check is false and the migration never runs again.
        checkCmd.CommandText = "SELECT COUNT(*) FROM sqlite_master WHERE type='table' AND name='TelemetryHeartbeats';";
        var tableExists = Convert.ToInt32(await checkCmd.ExecuteScalarAsync(cancellationToken)) != 0;

        if (!tableExists)
        {
            return; // Already migrated or fresh install
        }

        logger.LogInformation("Migrating telemetry data from discovery.db to telemetry.db...");

        try
        {
            // Migrate each table
            await this.MigrateTableAsync("TelemetryHeartbeats", cancellationToken);
            await this.MigrateTableAsync("TelemetryEvents", cancellationToken);
            // All three tables are copied before any is dropped. A failure in any copy leaves
            // every old table in place, so the next startup retries from the start.
            await this.MigrateTableAsync("DiscoveryCycleHistory", cancellationToken);

            // Drop old tables after successful migration
            var tables = new[] { "TelemetryHeartbeats", "TelemetryEvents", "DiscoveryCycleHistory" };
            foreach (var table in tables)
            {
                using var dropCmd = this.databaseContext.Connection.CreateCommand();
                // Table names come from the fixed array above and are interpolated directly; SQL
                // parameters cannot name tables.
                dropCmd.CommandText = $"DROP TABLE IF EXISTS {table};";
                await dropCmd.ExecuteNonQueryAsync(cancellationToken);
            }

            logger.LogInformation("Telemetry data migration completed successfully");
        }
        catch (Exception ex)
        {
            // Swallowed so that startup continues. A table that was already committed to the
            // telemetry database before the failure is copied again on retry; only INSERT OR
            // IGNORE prevents duplicates where a unique constraint exists.
            logger.LogError(ex, "Telemetry data migration failed — old tables retained in discovery.db");
            // Don't throw — service continues; migration will retry on next startup
        }
    }

    /// <summary>
    /// Migrates rows from a single table, inserting only the data columns (excluding Id).
    /// Allows telemetry.db to auto-generate new sequential IDs.
    /// </summary>
    private async Task MigrateTableAsync(string tableName, CancellationToken cancellationToken)
    {
        // Use column NAMES (not indices) — column order in discovery.db may differ from telemetry.db schema
        using var readCommand = this.databaseContext.Connection.CreateCommand();
        readCommand.CommandText = $"PRAGMA table_info({tableName});";
        using var readerColumns = await readCommand.ExecuteReaderAsync(cancellationToken);

        var columnNames = new List<string>();
        while (await readerColumns.ReadAsync(cancellationToken))
        {
            var colName = readerColumns.GetString(1);
            if (!colName.Equals("Id", StringComparison.OrdinalIgnoreCase))
                columnNames.Add(colName);
        }

        if (columnNames.Count == 0)
            return;

        var columnList = string.Join(", ", columnNames);
        var paramList = string.Join(", ", columnNames.Select(c => "@" + c));

        // Read data from discovery.db
        using var selectCommand = this.databaseContext.Connection.CreateCommand();
        selectCommand.CommandText = $"SELECT {columnList} FROM {tableName} ORDER BY ROWID;";

        using var reader = await selectCommand.ExecuteReaderAsync(cancellationToken);
        var rowCount = 0;
        // All rows of one table go in a single transaction: either the whole table is copied or
        // none of it is.
        using var transaction = this.telemetryDatabaseContext.Connection.BeginTransaction();

        try
        {
            while (await reader.ReadAsync(cancellationToken))
            {
                using var insertCommand = this.telemetryDatabaseContext.Connection.CreateCommand();
                insertCommand.Transaction = transaction;
                insertCommand.CommandText = $"INSERT OR IGNORE INTO {tableName} ({columnList}) VALUES ({paramList});";

                for (var i = 0; i < columnNames.Count; i++)
                {
                    // Values are read by position, which matches because the SELECT lists the
                    // columns in the same order as columnNames.
                    insertCommand.Parameters.AddWithValue("@" + columnNames[i], reader.GetValue(i));
                }

                await insertCommand.ExecuteNonQueryAsync(cancellationToken);
                rowCount++;
            }

            transaction.Commit();
        }
        catch
        {
            transaction.Rollback();
            throw;
        }

        logger.LogInformation("Migrated {Count} rows from {Table}", rowCount, tableName);
    }

    #endregion

    #region Cycle History Recording

    /// <summary>
    /// Records a completed discovery cycle's statistics to the database for trend analysis.
    /// Runs off the discovery thread to avoid blocking the orchestrator during shutdown.
    /// </summary>
    private void OnCycleCompleted(object? sender, DiscoveryCycleCompletedEventArgs e)
    {
        // Fire-and-forget: persisting cycle history is a side concern that should never delay shutdown
        // or cycle logging. Failures are logged but swallowed.
        _ = Task.Run(async () =>
        {
            try
            {
                // CancellationToken.None is used because this work is detached from shutdown. Only
                // the "not initialized" case below is treated as a normal shutdown race.
                await telemetryService.RecordCycleAsync(e.Statistics, CancellationToken.None);
            }
            catch (InvalidOperationException ex) when (ex.Message.Contains("not initialized"))
            {
                // Database shut down during the cycle — expected during normal shutdown.
                logger.LogDebug(
                    "Skipping cycle history recording during shutdown for {CycleId}",
                    e.Statistics.CycleId);
            }
            catch (Exception ex)
            {
                logger.LogWarning(
                    ex,
                    "Failed to record cycle history for {CycleId}",
                    e.Statistics.CycleId);
            }
        });
    }

    /// <summary>
    /// Detects if the service terminated ungracefully based on the persisted heartbeat.
    /// Logs the finding and emits a telemetry event for fleet visibility.
    /// </summary>
    private async Task CheckForDirtyShutdownAsync(CancellationToken cancellationToken)
    {
        try
        {
            // Anything other than Red, such as Green left by a session that never reached its
            // shutdown write, counts as an ungraceful termination. This must run before Step 8
            // overwrites the status with Green.
            var prior = await serviceInfoRepository.GetAsync(cancellationToken);
            if (prior is null || prior.Status == ServiceStatus.Red)
            {
                // Fresh install or prior clean shutdown — nothing interesting to record.
                return;
            }

            var lastHeartbeatAt = prior.LastHeartbeatAt;
            // With no recorded heartbeat the gap is reported as 0 instead of being left out.
            var gapSeconds = lastHeartbeatAt.HasValue
                ? (DateTime.UtcNow - lastHeartbeatAt.Value).TotalSeconds
                : 0;

            // Detect causal spike pattern: cpu.spike.detected without matching cpu.spike.ended
            var causalSpikeDetected = false;
            double priorCpuPercent = 0;
            long priorMemoryWorkingSetBytes = 0;

            try
            {
                // Only the past 7 days are searched, and at most 200 events.
                var queryFrom = DateTime.UtcNow.AddDays(-7);
                var queryTo = DateTime.UtcNow;

                var recentEvents = await telemetryRepository.GetEventsAsync(
                    from: queryFrom,
                    to: queryTo,
                    eventType: null,
                    limit: 200,
                    ct: cancellationToken);

                // FirstOrDefault is taken as "most recent", which assumes the repository returns
                // events newest first. The timestamp comparison below decides which of the two
                // came last.
                var lastSpikeDetected = recentEvents.FirstOrDefault(e => e.EventType == "cpu.spike.detected");
                var lastSpikeEnded = recentEvents.FirstOrDefault(e => e.EventType == "cpu.spike.ended");

                if (lastSpikeDetected is not null)
                {
                    // If no ended event or the detected event is more recent, it's a causal spike
                    causalSpikeDetected = lastSpikeEnded is null
                        || lastSpikeDetected.Timestamp > lastSpikeEnded.Timestamp;
                }

                // Capture prior CPU + memory samples for the diagnostic event
                var recentHeartbeats = await telemetryRepository.GetHeartbeatsAsync(
                    from: queryFrom,
                    to: queryTo,
                    limit: 1,
                    ct: cancellationToken);
                // With no heartbeat in the window, CPU and memory are reported as 0.
                if (recentHeartbeats.Count > 0)
                {
                    priorCpuPercent = recentHeartbeats[0].CpuPercent;
                    priorMemoryWorkingSetBytes = recentHeartbeats[0].MemoryWorkingSetBytes;
                }
            }
            catch (Exception ex)
            {
                // A failed telemetry query only drops the spike and sample details. The
                // termination event is still emitted with default values.
                logger.LogDebug(ex, "Could not query prior telemetry events for spike check");
            }

            // Emit unified termination event with causal metadata
            await telemetryService.RecordEventAsync(
                "service.ungraceful_termination",
                new
                {
                    LastHeartbeatAt = lastHeartbeatAt?.ToString("O"),
                    GapSeconds = gapSeconds,
                    PriorCpuPercent = priorCpuPercent,
                    PriorMemoryWorkingSetBytes = priorMemoryWorkingSetBytes,
                    CausalSpikeDetected = causalSpikeDetected
                },
                cancellationToken);

            logger.LogWarning(
                "Detected ungraceful termination of previous session (LastHeartbeatAt={LastHeartbeat}, Gap={Gap:F1}s)",
                lastHeartbeatAt,
                gapSeconds);
        }
        catch (Exception ex)
        {
            // Detection failures never block startup; they are only logged.
            logger.LogWarning(ex, "Failed to check for dirty shutdown");
        }
    }

    #endregion
}
