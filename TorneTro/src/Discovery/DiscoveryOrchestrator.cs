using System.Collections.Concurrent;
using System.Threading.Channels;
using Microsoft.AspNetCore.SignalR;
using Microsoft.Extensions.Options;
using Serilog;
using TorneTro.Configuration;
using TorneTro.Data;
using TorneTro.Hubs;
using TorneTro.Hubs.Dto;
using TorneTro.Models;
using TorneTro.Modules;
using TorneTro.Modules.Cache;
using TorneTro.Modules.Loading;
using TorneTro.Modules.Models;
using TorneTro.Telemetry;

namespace TorneTro.Discovery;

/// <summary>
/// Runs discovery cycles one after another. A cycle hands every enabled module its interfaces
/// and known devices, opens the window for the user's DiscoveryWindowSeconds (closing it early
/// once every module has finished), commits each result to the device cache, drains what the
/// modules still deliver, completes the cycle in the cache and reports it. Between cycles it
/// waits the configured interval times the idle tracker's multiplier, or, when idle, for activity.
/// Device cache changes are pushed to hub clients in batches.
/// </summary>
public sealed class DiscoveryOrchestrator : IDiscoveryOrchestrator, IDisposable
{
    private static readonly ILogger logger = Log.ForContext<DiscoveryOrchestrator>();

    private readonly IModuleLoader moduleLoader;
    private readonly IDeviceCache deviceCache;
    private readonly INetworkInterfaceRepository networkInterfaceRepository;
    private readonly IUserSettingsRepository userSettingsRepository;
    private readonly IIdleDiscoveryTracker idleTracker;
    private readonly IHubContext<DiscoveryHub, IDiscoveryHubClient> hubContext;
    private readonly ITelemetryService telemetryService;
    private readonly DiscoveryOrchestratorOptions options;

    // Window state; CycleId and WindowOpenedAt keep the last cycle's values while idle.
    private readonly object stateLock = new();
    private DiscoveryWindowPhase phase = DiscoveryWindowPhase.Idle;
    private Guid? currentCycleId;
    private DateTime? windowOpenedAt;
    private int devicesDiscovered;
    private int inFlight;
    private DiscoveryCycleStatistics? lastCycleStatistics;
    private bool cycleRunning;
    private TaskCompletionSource? cycleStartedSignal;

    // Loop control.
    private CancellationTokenSource? loopCts;
    private Task? loopTask;
    private Task? batchTask;
    private readonly object wakeLock = new();
    private TaskCompletionSource wakeSignal = new(TaskCreationOptions.RunContinuationsAsynchronously);
    private int manualRequested;
    // The tracker's shared activity wait must not be cancelled between cycles (a cancelled wait
    // stays cancelled until the next activity), so one pending wait is kept across loop turns.
    private Task? idleWaitTask;

    // Device changes collected for the next hub batch, keyed by unique id.
    private readonly object batchLock = new();
    private readonly Dictionary<string, DeviceDto> addedDevices = new();
    private readonly Dictionary<string, DeviceDto> changedDevices = new();
    private readonly Dictionary<string, DeviceDto> missingDevices = new();
    private readonly HashSet<string> removedDevices = new();

    public DiscoveryOrchestrator(
        IModuleLoader moduleLoader,
        IDeviceCache deviceCache,
        INetworkInterfaceRepository networkInterfaceRepository,
        IUserSettingsRepository userSettingsRepository,
        IIdleDiscoveryTracker idleTracker,
        IHubContext<DiscoveryHub, IDiscoveryHubClient> hubContext,
        ITelemetryService telemetryService,
        IOptions<DiscoveryOrchestratorOptions> options)
    {
        this.moduleLoader = moduleLoader;
        this.deviceCache = deviceCache;
        this.networkInterfaceRepository = networkInterfaceRepository;
        this.userSettingsRepository = userSettingsRepository;
        this.idleTracker = idleTracker;
        this.hubContext = hubContext;
        this.telemetryService = telemetryService;
        this.options = options.Value;
    }

    public event EventHandler<DiscoveryCycleCompletedEventArgs>? CycleCompleted;

    public event EventHandler<DiscoveryStateChangedEventArgs>? StateChanged;

    public DiscoveryWindowState CurrentState
    {
        get
        {
            lock (stateLock)
            {
                return new DiscoveryWindowState
                {
                    CycleId = currentCycleId,
                    Phase = phase,
                    WindowOpenedAt = windowOpenedAt,
                    DevicesDiscovered = Volatile.Read(ref devicesDiscovered),
                    InFlightProcessing = Volatile.Read(ref inFlight)
                };
            }
        }
    }

    public DiscoveryCycleStatistics? LastCycleStatistics => Volatile.Read(ref lastCycleStatistics);

    public Task StartAsync(CancellationToken cancellationToken)
    {
        if (loopTask is not null)
        {
            throw new InvalidOperationException("Discovery orchestration has already started.");
        }

        loopCts = new CancellationTokenSource();
        deviceCache.DeviceAdded += OnDeviceAdded;
        deviceCache.DeviceChanged += OnDeviceChanged;
        deviceCache.DeviceMissing += OnDeviceMissing;
        deviceCache.DeviceRemoved += OnDeviceRemoved;
        idleTracker.IdleStateChanged += OnIdleStateChanged;

        var token = loopCts.Token;
        batchTask = Task.Run(() => RunBatchLoopAsync(token), CancellationToken.None);
        // The loop's first turn runs a cycle at once; it is the first scheduled cycle.
        loopTask = Task.Run(() => RunLoopAsync(token), CancellationToken.None);
        logger.Information(
            "Discovery orchestration started (interval {Interval}s, drain timeout {Drain}s)",
            options.IntervalSeconds, options.DrainTimeoutSeconds);
        return Task.CompletedTask;
    }

    public async Task StopAsync(CancellationToken cancellationToken)
    {
        if (loopCts is null || loopTask is null || batchTask is null)
        {
            return;
        }

        loopCts.Cancel();
        lock (stateLock)
        {
            cycleStartedSignal?.TrySetCanceled();
            cycleStartedSignal = null;
        }

        try
        {
            // A token that fires first ends the wait with OperationCanceledException, which the
            // caller treats as a shutdown timeout.
            await Task.WhenAll(loopTask, batchTask).WaitAsync(cancellationToken).ConfigureAwait(false);
        }
        finally
        {
            deviceCache.DeviceAdded -= OnDeviceAdded;
            deviceCache.DeviceChanged -= OnDeviceChanged;
            deviceCache.DeviceMissing -= OnDeviceMissing;
            deviceCache.DeviceRemoved -= OnDeviceRemoved;
            idleTracker.IdleStateChanged -= OnIdleStateChanged;
        }

        logger.Information("Discovery orchestration stopped");
    }

    public async Task TriggerDiscoveryAsync(CancellationToken cancellationToken = default)
    {
        TaskCompletionSource started;
        lock (stateLock)
        {
            if (cycleRunning)
            {
                logger.Information("Manual discovery trigger ignored: cycle {CycleId} is running", currentCycleId);
                return;
            }

            started = cycleStartedSignal ??= new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
        }

        logger.Information("Manual discovery triggered");
        Volatile.Write(ref manualRequested, 1);
        lock (wakeLock)
        {
            wakeSignal.TrySetResult();
        }

        // Before StartAsync there is no loop to wait for; the first cycle will start anyway.
        if (loopTask is null)
        {
            return;
        }

        await started.Task.WaitAsync(cancellationToken).ConfigureAwait(false);
    }

    public void Dispose()
    {
        loopCts?.Cancel();
        loopCts?.Dispose();
    }

    #region Cycle loop

    private async Task RunLoopAsync(CancellationToken token)
    {
        var manual = false;
        while (!token.IsCancellationRequested)
        {
            try
            {
                await RunCycleAsync(manual, token).ConfigureAwait(false);
            }
            catch (OperationCanceledException) when (token.IsCancellationRequested)
            {
                break;
            }
            catch (Exception ex)
            {
                // A failed cycle does not end the loop; the next one runs after the usual wait.
                logger.Error(ex, "Discovery cycle failed");
            }

            try
            {
                manual = await WaitForNextCycleAsync(token).ConfigureAwait(false);
            }
            catch (OperationCanceledException) when (token.IsCancellationRequested)
            {
                break;
            }
        }
    }

    /// <summary>
    /// Waits the interval times the tracker's multiplier, or for activity while idle; a manual
    /// trigger ends either wait. Returns true when a manual trigger ended it.
    /// </summary>
    private async Task<bool> WaitForNextCycleAsync(CancellationToken token)
    {
        Task wake;
        lock (wakeLock)
        {
            // A new signal per wait; a trigger that came before this point is seen through
            // manualRequested below.
            wakeSignal = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
            wake = wakeSignal.Task;
        }

        if (Interlocked.Exchange(ref manualRequested, 0) == 1)
        {
            return true;
        }

        using var delayCts = CancellationTokenSource.CreateLinkedTokenSource(token);
        Task wait;
        if (idleTracker.State == IdleDiscoveryState.Idle)
        {
            logger.Information("Discovery is idle; waiting for activity");
            if (idleWaitTask is null || idleWaitTask.IsCompleted)
            {
                idleWaitTask = idleTracker.WaitForActivityAsync(token);
            }

            wait = idleWaitTask;
        }
        else
        {
            var multiplier = idleTracker.CurrentDelayMultiplier ?? 1;
            var delay = TimeSpan.FromSeconds(options.IntervalSeconds * multiplier);
            logger.Debug("Next discovery cycle in {Delay} (multiplier {Multiplier})", delay, multiplier);
            wait = Task.Delay(delay, delayCts.Token);
        }

        await Task.WhenAny(wait, wake).ConfigureAwait(false);
        delayCts.Cancel();
        token.ThrowIfCancellationRequested();
        return Interlocked.Exchange(ref manualRequested, 0) == 1;
    }

    private async Task RunCycleAsync(bool manual, CancellationToken token)
    {
        var cycleId = Guid.NewGuid();
        CycleTally? tally = null;
        try
        {
            var settings = await userSettingsRepository.GetAsync(token).ConfigureAwait(false);
            var window = TimeSpan.FromSeconds(settings?.DiscoveryWindowSeconds ?? UserSettings.DefaultDiscoveryWindowSeconds);

            // Each cycle hands the modules the currently selected interfaces and known devices.
            var interfaces = await networkInterfaceRepository.GetSelectedAsync(token).ConfigureAwait(false);
            await moduleLoader.RefreshDiscoveryModuleInterfacesAsync(interfaces, token).ConfigureAwait(false);
            await moduleLoader.RefreshDiscoveryModuleKnownDevicesAsync(token).ConfigureAwait(false);

            var modules = new List<IDiscoveryModule>();
            foreach (var module in moduleLoader.GetDiscoveryModules())
            {
                if (await moduleLoader.IsModuleEnabledAsync(module.Name, token).ConfigureAwait(false))
                {
                    modules.Add(module);
                }
                else
                {
                    logger.Information("Module {ModuleName} is disabled and does not run in cycle {CycleId}", module.Name, cycleId);
                }
            }

            var openedAt = DateTime.UtcNow;
            var statistics = new CycleStatisticsBuilder(cycleId, openedAt, window, manual);
            lock (stateLock)
            {
                cycleRunning = true;
                currentCycleId = cycleId;
                windowOpenedAt = openedAt;
                Volatile.Write(ref devicesDiscovered, 0);
                cycleStartedSignal?.TrySetResult();
                cycleStartedSignal = null;
            }

            logger.Information(
                "Discovery cycle {CycleId} started ({Trigger}, window {Window}s, {Count} module(s))",
                cycleId, manual ? "manual" : "scheduled", window.TotalSeconds, modules.Count);
            moduleLoader.WriteCycleMarkerToModuleLogs(cycleId, isStart: true);
            await SetPhaseAsync(DiscoveryWindowPhase.Discovering).ConfigureAwait(false);

            var results = Channel.CreateUnbounded<(IDiscoveryModule Module, DiscoveredDeviceResult Result)>(
                new UnboundedChannelOptions { SingleReader = true });
            tally = new CycleTally(statistics);
            var consumer = Task.Run(() => ConsumeResultsAsync(results.Reader, cycleId, tally, token), CancellationToken.None);

            var subscriptions = new List<IDisposable>();
            var observers = new List<ModuleObserver>();
            using (var windowCts = CancellationTokenSource.CreateLinkedTokenSource(token))
            {
                windowCts.CancelAfter(window);
                foreach (var module in modules)
                {
                    var observer = new ModuleObserver(this, module, results.Writer, windowCts.Token);
                    observers.Add(observer);
                    try
                    {
                        subscriptions.Add(module.StartDiscovery(windowCts.Token).Subscribe(observer));
                    }
                    catch (Exception ex)
                    {
                        observer.OnError(ex);
                    }
                }

                var allFinished = Task.WhenAll(observers.Select(o => o.Completion));

                // The window stays open for its full length unless every module finishes sooner.
                await Task.WhenAny(allFinished, Task.Delay(Timeout.Infinite, windowCts.Token)).ConfigureAwait(false);
                windowCts.Cancel();
                token.ThrowIfCancellationRequested();

                // The closed window tells the modules to stop; what they still deliver is taken
                // until they finish or the drain timeout passes.
                await SetPhaseAsync(DiscoveryWindowPhase.DrainingPipeline).ConfigureAwait(false);
                try
                {
                    await allFinished.WaitAsync(TimeSpan.FromSeconds(options.DrainTimeoutSeconds), token).ConfigureAwait(false);
                }
                catch (TimeoutException)
                {
                    var late = observers.Where(o => !o.Completion.IsCompleted).Select(o => o.ModuleName);
                    logger.Warning("Modules {Modules} did not finish within the drain timeout of cycle {CycleId}", late, cycleId);
                }

                foreach (var subscription in subscriptions)
                {
                    subscription.Dispose();
                }
            }

            results.Writer.TryComplete();
            await consumer.ConfigureAwait(false);

            await SetPhaseAsync(DiscoveryWindowPhase.Cleanup).ConfigureAwait(false);
            var missing = await deviceCache.CompleteCycleAsync(cycleId, token).ConfigureAwait(false);
            statistics.MissingDevices = missing.Count();
            await deviceCache.RemoveDuplicateDevicesAsync(token).ConfigureAwait(false);

            await FinishCycleAsync(tally, wasCanceled: false).ConfigureAwait(false);
        }
        catch (OperationCanceledException) when (token.IsCancellationRequested)
        {
            // A cycle cut short by a stop is still reported, without completing it in the cache,
            // since its partial results must not mark devices missing.
            if (tally is not null)
            {
                await FinishCycleAsync(tally, wasCanceled: true).ConfigureAwait(false);
            }

            throw;
        }
        finally
        {
            Volatile.Write(ref inFlight, 0);
            lock (stateLock)
            {
                cycleRunning = false;
                phase = DiscoveryWindowPhase.Idle;
            }
        }
    }

    private async Task FinishCycleAsync(CycleTally tally, bool wasCanceled)
    {
        tally.Apply();
        var statistics = tally.Builder.Build(DateTime.UtcNow, wasCanceled);
        Volatile.Write(ref lastCycleStatistics, statistics);

        var summary =
            $"Cycle {(wasCanceled ? "canceled" : "completed")}: {statistics.TotalEmissions} emission(s), " +
            $"{statistics.UniqueDevices} device(s), {statistics.NewDevices} new, {statistics.UpdatedDevices} updated, " +
            $"{statistics.MissingDevices} missing, {statistics.TotalDuration.TotalSeconds:F1}s";
        moduleLoader.WriteCycleMarkerToModuleLogs(statistics.CycleId, isStart: false, summary);
        logger.Information("Discovery cycle {CycleId}: {Summary}", statistics.CycleId, summary);

        // Device changes of the cycle reach clients before the cycle's completion.
        await FlushBatchAsync().ConfigureAwait(false);
        // From here a trigger is taken for the next cycle instead of being ignored.
        lock (stateLock)
        {
            cycleRunning = false;
        }

        await SetPhaseAsync(DiscoveryWindowPhase.Idle).ConfigureAwait(false);

        try
        {
            CycleCompleted?.Invoke(this, new DiscoveryCycleCompletedEventArgs { Statistics = statistics });
        }
        catch (Exception ex)
        {
            logger.Warning(ex, "A CycleCompleted handler failed");
        }

        try
        {
            await hubContext.Clients.All.DiscoveryCycleCompleted(statistics.ToDto()).ConfigureAwait(false);
        }
        catch (Exception ex)
        {
            logger.Warning(ex, "Failed to push cycle completion to hub clients");
        }

        idleTracker.CompletedCycle();
    }

    private async Task SetPhaseAsync(DiscoveryWindowPhase newPhase)
    {
        lock (stateLock)
        {
            phase = newPhase;
        }

        var state = CurrentState;
        try
        {
            StateChanged?.Invoke(this, new DiscoveryStateChangedEventArgs { State = state });
        }
        catch (Exception ex)
        {
            logger.Warning(ex, "A StateChanged handler failed");
        }

        try
        {
            await hubContext.Clients.All.DiscoveryStateChanged(state.ToDto()).ConfigureAwait(false);
        }
        catch (Exception ex)
        {
            logger.Warning(ex, "Failed to push discovery state to hub clients");
        }
    }

    #endregion

    #region Result processing

    /// <summary>
    /// Results are applied one at a time, in arrival order, so cache updates never interleave.
    /// </summary>
    private async Task ConsumeResultsAsync(
        ChannelReader<(IDiscoveryModule Module, DiscoveredDeviceResult Result)> reader,
        Guid cycleId,
        CycleTally tally,
        CancellationToken token)
    {
        await foreach (var (module, result) in reader.ReadAllAsync(token).ConfigureAwait(false))
        {
            try
            {
                await ProcessResultAsync(module, result, cycleId, tally, token).ConfigureAwait(false);
            }
            catch (OperationCanceledException) when (token.IsCancellationRequested)
            {
                throw;
            }
            catch (Exception ex)
            {
                logger.Warning(ex, "Failed to process result {UniqueId} from module {ModuleName}", result.Device?.UniqueId, module.Name);
            }
            finally
            {
                Interlocked.Decrement(ref inFlight);
            }
        }
    }

    private async Task ProcessResultAsync(
        IDiscoveryModule module,
        DiscoveredDeviceResult result,
        Guid cycleId,
        CycleTally tally,
        CancellationToken token)
    {
        var statistics = tally.Builder;
        Interlocked.Increment(ref statistics.TotalEmissions);

        var device = result.Device;
        var permanentId = string.IsNullOrEmpty(result.PermanentId) ? device.UniqueId : result.PermanentId;
        if (string.IsNullOrEmpty(permanentId))
        {
            logger.Warning("Module {ModuleName} emitted a device at {IpAddress} without an id; ignored", module.Name, device.IpAddress);
            return;
        }

        if (result.Information is not null)
        {
            Interlocked.Increment(ref statistics.InformationRetrieved);
        }
        else if (result.Status is not (DevicePresenceStatus.Present or DevicePresenceStatus.Discovered))
        {
            Interlocked.Increment(ref statistics.InformationFailures);
        }

        if (result.Status == DevicePresenceStatus.BadData)
        {
            Interlocked.Increment(ref statistics.RejectedNoSerial);
        }
        else if (result.Status == DevicePresenceStatus.Duplicate)
        {
            Interlocked.Increment(ref statistics.RejectedDuplicateSerial);
        }

        if (tally.Seen.Add(permanentId))
        {
            Interlocked.Increment(ref statistics.UniqueDevices);
            statistics.IncrementByModule(module.Name);
            Interlocked.Increment(ref devicesDiscovered);
        }

        // A NoData result for an address where a present device already stands only refreshes
        // that device, instead of adding a second entry without data.
        if (result.Status == DevicePresenceStatus.NoData
            && !string.IsNullOrEmpty(device.IpAddress)
            && await deviceCache.RefreshByIpAsync(device.IpAddress, cycleId, token).ConfigureAwait(false))
        {
            return;
        }

        // A device first cached under its discovery id moves to its permanent id once the
        // information that gives that id has arrived.
        if (!string.IsNullOrEmpty(device.UniqueId)
            && !string.Equals(device.UniqueId, permanentId, StringComparison.Ordinal)
            && await deviceCache.GetDeviceAsync(device.UniqueId, token).ConfigureAwait(false) is not null)
        {
            await deviceCache.RekeyDeviceAsync(device.UniqueId, permanentId, token).ConfigureAwait(false);
        }

        var commit = await deviceCache.CommitDeviceAsync(device, permanentId, result.Information, result.Status, cycleId, token).ConfigureAwait(false);
        if (commit.IsNew)
        {
            tally.New.Add(permanentId);
        }
        else if (commit.InformationChanged)
        {
            tally.Updated.Add(permanentId);
        }
    }

    private void OnModuleFailed(string moduleName, Exception exception)
    {
        logger.Error(exception, "Discovery window of module {ModuleName} failed", moduleName);
        _ = Task.Run(async () =>
        {
            try
            {
                await telemetryService.RecordEventAsync(TelemetryEventType.ModuleWindowFailed, new
                {
                    ModuleName = moduleName,
                    Error = exception.Message
                });
            }
            catch (Exception ex)
            {
                logger.Warning(ex, "Failed to record module window failure");
            }
        });
    }

    /// <summary>
    /// Per-cycle counts that are kept as sets while results arrive and copied into the
    /// statistics builder when the cycle ends.
    /// </summary>
    private sealed class CycleTally(CycleStatisticsBuilder builder)
    {
        public CycleStatisticsBuilder Builder { get; } = builder;
        public HashSet<string> Seen { get; } = new(StringComparer.Ordinal);
        public HashSet<string> New { get; } = new(StringComparer.Ordinal);
        public HashSet<string> Updated { get; } = new(StringComparer.Ordinal);

        public void Apply()
        {
            Builder.NewDevices = New.Count;
            // A device that was new this cycle counts as new only, however often it changed.
            Builder.UpdatedDevices = Updated.Count(id => !New.Contains(id));
        }
    }

    /// <summary>
    /// Receives one module's results for one window and queues them for processing.
    /// </summary>
    private sealed class ModuleObserver(
        DiscoveryOrchestrator owner,
        IDiscoveryModule module,
        ChannelWriter<(IDiscoveryModule Module, DiscoveredDeviceResult Result)> writer,
        CancellationToken windowToken) : IObserver<DiscoveredDeviceResult>
    {
        private readonly TaskCompletionSource completion = new(TaskCreationOptions.RunContinuationsAsynchronously);

        public string ModuleName => module.Name;

        public Task Completion => completion.Task;

        public void OnNext(DiscoveredDeviceResult value)
        {
            if (value?.Device is null)
            {
                return;
            }

            Interlocked.Increment(ref owner.inFlight);
            if (!writer.TryWrite((module, value)))
            {
                // Results that arrive after the cycle stopped taking them are dropped.
                Interlocked.Decrement(ref owner.inFlight);
            }
        }

        public void OnError(Exception error)
        {
            // Ending through the closed window is a normal end, not a failure.
            if (error is not OperationCanceledException || !windowToken.IsCancellationRequested)
            {
                owner.OnModuleFailed(module.Name, error);
            }

            completion.TrySetResult();
        }

        public void OnCompleted() => completion.TrySetResult();
    }

    #endregion

    #region Hub batches

    private async Task RunBatchLoopAsync(CancellationToken token)
    {
        var interval = TimeSpan.FromMilliseconds(Math.Max(10, options.BatchIntervalMilliseconds));
        while (!token.IsCancellationRequested)
        {
            try
            {
                await Task.Delay(interval, token).ConfigureAwait(false);
            }
            catch (OperationCanceledException)
            {
                break;
            }

            await FlushBatchAsync().ConfigureAwait(false);
        }
    }

    private async Task FlushBatchAsync()
    {
        DeviceBatchUpdateDto batch;
        lock (batchLock)
        {
            if (addedDevices.Count == 0 && changedDevices.Count == 0 && missingDevices.Count == 0 && removedDevices.Count == 0)
            {
                return;
            }

            batch = new DeviceBatchUpdateDto
            {
                Added = addedDevices.Values.ToList(),
                Changed = changedDevices.Values.ToList(),
                Missing = missingDevices.Values.ToList(),
                Removed = removedDevices.ToList(),
                Timestamp = DateTime.UtcNow
            };
            addedDevices.Clear();
            changedDevices.Clear();
            missingDevices.Clear();
            removedDevices.Clear();
        }

        try
        {
            await hubContext.Clients.All.DevicesBatchUpdate(batch).ConfigureAwait(false);
        }
        catch (Exception ex)
        {
            logger.Warning(ex, "Failed to push device batch to hub clients");
        }
    }

    private void OnDeviceAdded(object? sender, DeviceAddedEventArgs e)
    {
        var dto = e.Device.ToDto();
        lock (batchLock)
        {
            removedDevices.Remove(dto.UniqueId);
            changedDevices.Remove(dto.UniqueId);
            missingDevices.Remove(dto.UniqueId);
            addedDevices[dto.UniqueId] = dto;
        }
    }

    private void OnDeviceChanged(object? sender, DeviceChangedEventArgs e)
    {
        var dto = e.Device.ToDto();
        lock (batchLock)
        {
            if (addedDevices.ContainsKey(dto.UniqueId))
            {
                addedDevices[dto.UniqueId] = dto;
                return;
            }

            missingDevices.Remove(dto.UniqueId);
            changedDevices[dto.UniqueId] = dto;
        }
    }

    private void OnDeviceMissing(object? sender, DeviceMissingEventArgs e)
    {
        var dto = e.Device.ToDto();
        lock (batchLock)
        {
            if (addedDevices.ContainsKey(dto.UniqueId))
            {
                addedDevices[dto.UniqueId] = dto;
                return;
            }

            changedDevices.Remove(dto.UniqueId);
            missingDevices[dto.UniqueId] = dto;
        }
    }

    private void OnDeviceRemoved(object? sender, DeviceRemovedEventArgs e)
    {
        lock (batchLock)
        {
            changedDevices.Remove(e.UniqueId);
            missingDevices.Remove(e.UniqueId);
            // A device added and removed within one batch is never sent.
            if (!addedDevices.Remove(e.UniqueId))
            {
                removedDevices.Add(e.UniqueId);
            }
        }
    }

    private void OnIdleStateChanged(object? sender, IdleStateChangedEventArgs e)
    {
        var dto = new IdleStateChangedDto
        {
            State = e.NewState.ToString(),
            CyclesSinceLastActivity = e.CyclesSinceLastActivity,
            CurrentDelayMultiplier = e.CurrentDelayMultiplier,
            Timestamp = DateTime.UtcNow.ToString("O")
        };

        _ = Task.Run(async () =>
        {
            try
            {
                await hubContext.Clients.All.IdleStateChangedAsync(dto).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                logger.Warning(ex, "Failed to push idle state to hub clients");
            }
        });
    }

    #endregion
}
