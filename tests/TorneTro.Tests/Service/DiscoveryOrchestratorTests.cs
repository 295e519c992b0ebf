/*
 * Drives DiscoveryOrchestrator through whole discovery cycles with scripted modules over a real
 * SQLite database and device cache. It checks the statistics, cache contents, phases and hub
 * messages that each cycle produces. Each test loads its modules into FakeLoader, then Start
 * creates an orchestrator and feeds its StateChanged and CycleCompleted events into queues, which
 * NextCycleAsync reads in order. InitializeAsync sets a 1 s discovery window and saves one
 * interface, and DisposeAsync stops the orchestrator and deletes the database directory.
 * RecordingHub implements the hub context and records every send.
 */
using System.Collections.Concurrent;
using Microsoft.AspNetCore.SignalR;
using Microsoft.Data.Sqlite;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.Extensions.Options;
using Semver;
using TorneTro.Configuration;
using TorneTro.Data;
using TorneTro.Discovery;
using TorneTro.Hubs;
using TorneTro.Hubs.Dto;
using TorneTro.Models;
using TorneTro.Modules;
using TorneTro.Modules.Cache;
using TorneTro.Modules.Loading;
using TorneTro.Modules.Models;
using TorneTro.Telemetry;
using Welvitec.Diagnostics;

namespace TorneTro.Tests.Service;

/// <summary>
/// The orchestrator's cycle rules, with scripted modules over the real device cache and
/// SQLite repositories.
/// </summary>
public sealed class DiscoveryOrchestratorTests : IAsyncLifetime
{
    /// <summary>
    /// A fresh directory for each test instance keeps each test's database apart.
    /// </summary>
    private readonly string directory = Path.Combine(Path.GetTempPath(), "tornetro-orchestrator-" + Guid.NewGuid().ToString("N"));
    private readonly FakeLoader loader = new();
    private readonly RecordingHub hub = new();
    /// <summary>
    /// Filled by the event handlers attached in Start; entries stay across a restart within one
    /// test.
    /// </summary>
    private readonly ConcurrentQueue<DiscoveryWindowPhase> phases = new();
    private readonly ConcurrentQueue<DiscoveryCycleStatistics> cycles = new();
    private DatabaseContext database = null!;
    private DeviceCache cache = null!;
    private IdleDiscoveryTracker tracker = null!;
    private DiscoveryOrchestrator orchestrator = null!;

    public async Task InitializeAsync()
    {
        var resolver = new PathResolver(Options.Create(new TelemetryDatabaseOptions()));
        var path = Path.Combine(directory, "discovery.db");
        database = new DatabaseContext(Options.Create(new DatabaseOptions { Path = path }), resolver, NullLogger<DatabaseContext>.Instance);
        await database.InitializeAsync();
        // The cache opens its own repository on the same database file the context created.
        cache = new DeviceCache(new CachedDeviceRepository(resolver.BuildConnectionString(path), Serilog.Core.Logger.None), Serilog.Core.Logger.None);
        await cache.InitializeAsync();
        tracker = new IdleDiscoveryTracker(new NullTelemetryService());
        // A 1 s window keeps cycles short; a test may overwrite it before calling Start.
        await new UserSettingsRepository(database).SaveAsync(new UserSettings { DiscoveryWindowSeconds = 1 });
        // This is the only saved interface, and the first test checks that it reaches the loader.
        await new NetworkInterfaceRepository(database).SaveAsync(new NetworkInformation { Id = "t0", Name = "t0", IpAddress = "127.0.0.3" });
    }

    public async Task DisposeAsync()
    {
        // Every test calls Start, so orchestrator is set by the time this runs.
        await orchestrator.StopAsync(CancellationToken.None);
        await database.CloseAsync();
        // Pooled SQLite connections keep the file open, which would block the delete below.
        SqliteConnection.ClearAllPools();
        Directory.Delete(directory, recursive: true);
    }

    [Fact]
    public async Task FirstCycle_CommitsResults_CountsThem_AndReportsEachPhase()
    {
        loader.Add(new ScriptedModule("MDNS-SD", async (_, emit, _) =>
        {
            // a carries a permanent id and information, while b has neither and is stored under
            // its own id.
            emit(Result("a", "127.0.0.10", DevicePresenceStatus.Present, "MDNS-SD:SER-A", new DeviceInformation { SerialNumber = "SER-A" }));
            emit(Result("b", "127.0.0.11", DevicePresenceStatus.NoData));
            await Task.CompletedTask;
        }));

        Start();
        var statistics = await NextCycleAsync();

        // Both results are new and unique, and missing is 0 because nothing was cached before.
        Assert.Equal((2, 2, 2, 0), (statistics.TotalEmissions, statistics.UniqueDevices, statistics.NewDevices, statistics.MissingDevices));
        // a carried DeviceInformation and b did not, so each adds to one information count; both
        // came from the MDNS-SD module.
        Assert.Equal((1, 1, 2, 0), (statistics.InformationRetrieved, statistics.InformationFailures, statistics.MdnsSdDevices, statistics.RenvidexDevices));
        Assert.False(statistics.WasManualTrigger);
        Assert.Equal(TimeSpan.FromSeconds(1), statistics.WindowDuration);
        Assert.Equal("SER-A", (await cache.GetDeviceAsync("MDNS-SD:SER-A"))!.Information!.SerialNumber);
        Assert.Equal(DevicePresenceStatus.NoData, (await cache.GetDeviceAsync("b"))!.Status);

        // A full cycle passes through these four phases in this order.
        Assert.Equal(
            new[] { DiscoveryWindowPhase.Discovering, DiscoveryWindowPhase.DrainingPipeline, DiscoveryWindowPhase.Cleanup, DiscoveryWindowPhase.Idle },
            phases);
        Assert.Equal(new[] { "127.0.0.3" }, loader.InterfacesGiven.Select(i => i.IpAddress));
        Assert.Equal(1, loader.KnownDeviceRefreshes);
        // One cycle has completed, and no activity has been recorded.
        Assert.Equal(1, tracker.CyclesSinceLastActivity);
        Assert.Equal(statistics.CycleId, orchestrator.CurrentState.CycleId);

        // Hub batches go out on a 20 ms interval, so the test polls for them instead of checking
        // at once.
        await WaitAsync(() => hub.Batches.SelectMany(b => b.Added).Count() == 2);
        Assert.Contains(hub.States, s => s.Phase == "Discovering" && s.CycleId == statistics.CycleId);
        Assert.Equal(statistics.CycleId, Assert.Single(hub.Completed).CycleId);
    }

    [Fact]
    public async Task LaterCycle_RekeysToPermanentId_RefreshesNoDataByAddress_AndMarksUnseenMissing()
    {
        // Counts discovery windows, so the first window emits two plain results and every later
        // window emits the re-keyed pair.
        var cycle = 0;
        loader.Add(new ScriptedModule("MDNS-SD", async (_, emit, _) =>
        {
            if (Interlocked.Increment(ref cycle) == 1)
            {
                emit(Result("tmp-1", "127.0.0.10", DevicePresenceStatus.Present));
                emit(Result("gone-1", "127.0.0.20", DevicePresenceStatus.Present));
            }
            else
            {
                // tmp-1 comes back with a permanent id, so its cache entry is re-keyed.
                emit(Result("tmp-1", "127.0.0.10", DevicePresenceStatus.Present, "MDNS-SD:SER-1", new DeviceInformation { SerialNumber = "SER-1" }));
                // This entry has the same address as tmp-1 and no data, so it refreshes by address
                // and gets no entry of its own.
                emit(Result("nodata-1", "127.0.0.10", DevicePresenceStatus.NoData));
            }

            await Task.CompletedTask;
        }));

        Start();
        await NextCycleAsync();
        // With a 3600 s interval, the second cycle only starts because of this trigger.
        await orchestrator.TriggerDiscoveryAsync();
        var second = await NextCycleAsync();

        Assert.True(second.WasManualTrigger);
        // The temporary key is gone after re-keying to MDNS-SD:SER-1.
        Assert.Null(await cache.GetDeviceAsync("tmp-1"));
        Assert.Equal(DevicePresenceStatus.Present, (await cache.GetDeviceAsync("MDNS-SD:SER-1"))!.Status);
        Assert.Null(await cache.GetDeviceAsync("nodata-1"));
        // gone-1 was not seen in the second cycle, so it is kept and its status becomes NoData.
        Assert.Equal(DevicePresenceStatus.NoData, (await cache.GetDeviceAsync("gone-1"))!.Status);
        // tmp-1 counts as updated rather than new, gone-1 is the one missing device, and the two
        // unique devices are tmp-1 and nodata-1.
        Assert.Equal((0, 1, 1), (second.NewDevices, second.UpdatedDevices, second.MissingDevices));
        Assert.Equal(2, second.UniqueDevices);
    }

    [Fact]
    public async Task Cycle_SkipsDisabledModules_AndKeepsOtherResultsWhenOneModuleFails()
    {
        // Its Starts count shows whether the orchestrator ever opened a window for it.
        var disabled = new ScriptedModule("Renvidex", (_, emit, _) => { emit(Result("r", "127.0.0.30", DevicePresenceStatus.Present)); return Task.CompletedTask; });
        loader.Add(disabled);
        loader.Disabled.Add("Renvidex");
        loader.Add(new ScriptedModule("MDNS-SD", (_, emit, _) =>
        {
            emit(Result("m", "127.0.0.31", DevicePresenceStatus.Present));
            // The error comes after the emission, so m has already reached the orchestrator.
            throw new InvalidOperationException("socket closed");
        }));
        loader.Add(new ScriptedModule("Other", (_, emit, _) => { emit(Result("o", "127.0.0.32", DevicePresenceStatus.Present)); return Task.CompletedTask; }));

        Start();
        var statistics = await NextCycleAsync();

        Assert.Equal(0, disabled.Starts);
        Assert.Null(await cache.GetDeviceAsync("r"));
        Assert.NotNull(await cache.GetDeviceAsync("m"));
        Assert.NotNull(await cache.GetDeviceAsync("o"));
        // MdnsSdDevices is 1 even though Result stamps both m and o as discovered by MDNS-SD, so
        // the count follows the emitting module; the disabled Renvidex module adds nothing.
        Assert.Equal((2, 0, 1), (statistics.UniqueDevices, statistics.RenvidexDevices, statistics.MdnsSdDevices));
        // A failing module does not mark the cycle as canceled.
        Assert.False(statistics.WasCanceled);
    }

    [Fact]
    public async Task Window_StaysOpenForItsLength_DrainsLateResults_AndIgnoresTriggerMeanwhile()
    {
        var windowClosed = new TaskCompletionSource();
        loader.Add(new ScriptedModule("MDNS-SD", async (_, emit, token) =>
        {
            emit(Result("early", "127.0.0.40", DevicePresenceStatus.Present));
            // Waits until the window token is canceled; ContinueWith swallows the cancellation, so
            // the script goes on to emit after the window has closed.
            await Task.Delay(Timeout.Infinite, token).ContinueWith(_ => { });
            windowClosed.TrySetResult();
            emit(Result("late", "127.0.0.41", DevicePresenceStatus.Present));
        }));

        Start();
        await WaitAsync(() => orchestrator.CurrentState.Phase == DiscoveryWindowPhase.Discovering);
        // Sent while the window is open; the checks below show it neither marks this cycle as
        // manual nor queues another cycle.
        await orchestrator.TriggerDiscoveryAsync();
        var statistics = await NextCycleAsync();

        Assert.True(windowClosed.Task.IsCompleted);
        // Checking for 0.9 s rather than 1 s leaves slack for timer resolution.
        Assert.True(statistics.TotalDuration >= TimeSpan.FromSeconds(0.9), statistics.TotalDuration.ToString());
        // late was emitted after the window closed, and it is still drained into this cycle.
        Assert.Equal(2, statistics.TotalEmissions);
        Assert.NotNull(await cache.GetDeviceAsync("late"));
        Assert.False(statistics.WasManualTrigger);
        // The pause gives a queued trigger time to start a second cycle, if one had been queued.
        await Task.Delay(200);
        Assert.Single(cycles);
    }

    [Fact]
    public async Task Stop_CancelsRunningCycle_ReportsItCanceled_WithoutMarkingDevicesMissing()
    {
        // kept is cached before the cycle starts and is never emitted, so the cycle could count it
        // as missing.
        await cache.CommitDeviceAsync(new DiscoveredDevice { UniqueId = "kept", IpAddress = "127.0.0.50", DiscoveredBy = "MDNS-SD" }, "kept", null, DevicePresenceStatus.Present, Guid.NewGuid());
        // A 60 s window keeps the cycle open until StopAsync cancels it.
        await new UserSettingsRepository(database).SaveAsync(new UserSettings { DiscoveryWindowSeconds = 60 });
        loader.Add(new ScriptedModule("MDNS-SD", async (_, emit, token) =>
        {
            emit(Result("seen", "127.0.0.51", DevicePresenceStatus.Present));
            // Unlike the window test, the cancellation propagates here, so the module's stream
            // fails.
            await Task.Delay(Timeout.Infinite, token);
        }));

        Start();
        // Result blocks on each cache read inside the poll, and the loop ends once seen is
        // committed.
        await WaitAsync(() => cache.GetDeviceAsync("seen").Result is not null);
        await orchestrator.StopAsync(CancellationToken.None);
        // A canceled cycle still raises CycleCompleted.
        var statistics = await NextCycleAsync();

        Assert.True(statistics.WasCanceled);
        Assert.Equal(1, statistics.TotalEmissions);
        // Cancellation skips the marking of unseen devices, so kept stays Present.
        Assert.Equal(DevicePresenceStatus.Present, (await cache.GetDeviceAsync("kept"))!.Status);
    }

    [Fact]
    public async Task RestartWhileIdle_WaitsForActivityBeforeTheNextCycle()
    {
        // Fourteen cycles complete with no recorded activity before the first Start; no modules
        // are loaded, so every cycle in this test is empty.
        for (var i = 0; i < 14; i++)
        {
            tracker.CompletedCycle();
        }

        // A first cycle runs after this start even so.
        Start();
        await NextCycleAsync();
        await Task.Delay(100);
        await orchestrator.StopAsync(CancellationToken.None);

        // The stopped loop's idle wait was cancelled; the next loop waits for activity again.
        Start();
        var first = await NextCycleAsync();
        // No further cycle starts on its own within 300 ms; recording activity then starts the
        // next one.
        await Task.Delay(300);
        Assert.Equal(first.CycleId, orchestrator.CurrentState.CycleId);
        tracker.RecordActivity();
        Assert.NotEqual(first.CycleId, (await NextCycleAsync()).CycleId);
    }

    private void Start()
    {
        // IntervalSeconds 3600 rules out a timed second cycle during any test, so later cycles
        // come only from triggers or activity.
        orchestrator = new DiscoveryOrchestrator(
            loader, cache, new NetworkInterfaceRepository(database), new UserSettingsRepository(database), tracker, hub,
            new NullTelemetryService(),
            Options.Create(new DiscoveryOrchestratorOptions { IntervalSeconds = 3600, DrainTimeoutSeconds = 5, BatchIntervalMilliseconds = 20 }));
        // The handlers are attached before StartAsync, so the first phase change is not missed.
        orchestrator.StateChanged += (_, e) => phases.Enqueue(e.State.Phase);
        orchestrator.CycleCompleted += (_, e) => cycles.Enqueue(e.Statistics);
        // Not awaited: the cycle loop runs in the background, and results are seen through the
        // queues.
        orchestrator.StartAsync(CancellationToken.None);
    }

    /// <summary>
    /// Index of the next unread entry in cycles, kept across restarts within one test.
    /// </summary>
    private int handled;

    private async Task<DiscoveryCycleStatistics> NextCycleAsync()
    {
        await WaitAsync(() => cycles.Count > handled);
        // ElementAt walks the queue in order, and the queue only grows during a test.
        return cycles.ElementAt(handled++);
    }

    private static async Task WaitAsync(Func<bool> condition)
    {
        // Polls every 10 ms and fails the test with "timed out" after 10 s.
        var deadline = DateTime.UtcNow.AddSeconds(10);
        while (!condition())
        {
            Assert.True(DateTime.UtcNow < deadline, "timed out");
            await Task.Delay(10);
        }
    }

    /// <summary>
    /// Every result is stamped as discovered by MDNS-SD, whichever module emits it, and the
    /// permanent id defaults to the unique id.
    /// </summary>
    private static DiscoveredDeviceResult Result(string id, string ip, DevicePresenceStatus status, string? permanentId = null, DeviceInformation? information = null) => new()
    {
        Device = new DiscoveredDevice { UniqueId = id, IpAddress = ip, DiscoveredBy = "MDNS-SD", DeviceType = "Test" },
        PermanentId = permanentId ?? id,
        Status = status,
        Information = information
    };

    /// <summary>
    /// A module whose window runs a script that emits results; the stream completes when the
    /// script returns and fails when it throws.
    /// </summary>
    private sealed class ScriptedModule(string name, Func<ScriptedModule, Action<DiscoveredDeviceResult>, CancellationToken, Task> script)
        : IDiscoveryModule, IObservable<DiscoveredDeviceResult>
    {
        /// <summary>
        /// Set by StartDiscovery and read by Subscribe, so StartDiscovery must come first; a later
        /// window replaces the token.
        /// </summary>
        private CancellationToken windowToken;
        /// <summary>
        /// A public field, so Interlocked.Increment can take it by reference; KnownDeviceRefreshes
        /// below is built the same way.
        /// </summary>
        public int Starts;
        public string Name => name;
        public string Description => name;
        public SemVersion Version => new(1, 0, 0);
        public IReadOnlyList<string> SupportedProtocols => [];
        public IReadOnlyList<SubLoggerDescriptor> DiagnosticSubLoggers => [];
        public Task InitializeAsync(DiscoveryModuleContext context, CancellationToken cancellationToken) => Task.CompletedTask;
        public Task ShutdownAsync(CancellationToken cancellationToken) => Task.CompletedTask;
        public void UpdateNetworkInterfaces(IEnumerable<NetworkInformation> interfaces) { }
        public void UpdateKnownDevices(IEnumerable<KnownDeviceEntry> knownDevices) { }
        public object CreateDeviceModel(DeviceInformation information) => new();

        /// <summary>
        /// Returns the module itself, and the script only runs once the orchestrator subscribes.
        /// </summary>
        public IObservable<DiscoveredDeviceResult> StartDiscovery(CancellationToken cancellationToken)
        {
            Interlocked.Increment(ref Starts);
            windowToken = cancellationToken;
            return this;
        }

        public IDisposable Subscribe(IObserver<DiscoveredDeviceResult> observer)
        {
            // Runs the script on a pool thread so Subscribe returns at once.
            _ = Task.Run(async () =>
            {
                try
                {
                    await script(this, observer.OnNext, windowToken);
                    observer.OnCompleted();
                }
                catch (Exception ex)
                {
                    observer.OnError(ex);
                }
            });
            // The returned handle has no tie to the script: disposing it doesn't stop the script,
            // which ends only through the window token or by returning.
            return new CancellationTokenSource();
        }
    }

    private sealed class FakeLoader : IModuleLoader
    {
        private readonly List<IDiscoveryModule> modules = new();
        public HashSet<string> Disabled { get; } = new();
        public IReadOnlyList<NetworkInformation> InterfacesGiven { get; private set; } = [];
        public int KnownDeviceRefreshes;

        public void Add(IDiscoveryModule module) => modules.Add(module);
        public Task<IReadOnlyList<IDiscoveryModule>> LoadModulesAsync(CancellationToken cancellationToken) => Task.FromResult<IReadOnlyList<IDiscoveryModule>>(modules);
        public IEnumerable<IDiscoveryModule> GetDiscoveryModules() => modules;
        public Task InitializeAllModulesAsync(CancellationToken cancellationToken) => Task.CompletedTask;
        public Task ShutdownAllModulesAsync(CancellationToken cancellationToken) => Task.CompletedTask;
        /// <summary>
        /// Modules named in Disabled report as disabled, and every other module reports as enabled.
        /// </summary>
        public Task<bool> IsModuleEnabledAsync(string moduleName, CancellationToken cancellationToken = default) => Task.FromResult(!Disabled.Contains(moduleName));
        public Task SetModuleEnabledAsync(string moduleName, bool enabled, CancellationToken cancellationToken = default) => Task.CompletedTask;
        public Task<IReadOnlyList<string>> GetModuleNetworkInterfaceIdsAsync(string moduleName, CancellationToken cancellationToken = default) => Task.FromResult<IReadOnlyList<string>>([]);
        public Task SetModuleNetworkInterfaceIdsAsync(string moduleName, IEnumerable<string> interfaceIds, CancellationToken cancellationToken = default) => Task.CompletedTask;
        public void WriteCycleMarkerToModuleLogs(Guid cycleId, bool isStart, string? summary = null) { }
        public IModuleConfiguration? GetModuleConfiguration(string moduleName) => null;

        public Task RefreshDiscoveryModuleInterfacesAsync(IEnumerable<NetworkInformation> availableInterfaces, CancellationToken cancellationToken = default)
        {
            // Keeps the last list given, for the first test's interface check.
            InterfacesGiven = availableInterfaces.ToList();
            return Task.CompletedTask;
        }

        public Task RefreshDiscoveryModuleKnownDevicesAsync(CancellationToken cancellationToken = default)
        {
            Interlocked.Increment(ref KnownDeviceRefreshes);
            return Task.CompletedTask;
        }
    }

    /// <summary>Records what the orchestrator sends to all hub clients.</summary>
    private sealed class RecordingHub : IHubContext<DiscoveryHub, IDiscoveryHubClient>, IHubClients<IDiscoveryHubClient>, IDiscoveryHubClient
    {
        public ConcurrentQueue<DeviceBatchUpdateDto> Batches { get; } = new();
        public ConcurrentQueue<DiscoveryWindowStateDto> States { get; } = new();
        public ConcurrentQueue<DiscoveryCycleStatisticsDto> Completed { get; } = new();

        /// <summary>
        /// Every client-selection member returns this object, so whichever clients the orchestrator
        /// addresses, its sends land in the three queues above.
        /// </summary>
        IHubClients<IDiscoveryHubClient> IHubContext<DiscoveryHub, IDiscoveryHubClient>.Clients => this;
        /// <summary>
        /// Group management isn't supported and throws.
        /// </summary>
        IGroupManager IHubContext<DiscoveryHub, IDiscoveryHubClient>.Groups => throw new NotSupportedException();
        public IDiscoveryHubClient All => this;
        public IDiscoveryHubClient AllExcept(IReadOnlyList<string> excludedConnectionIds) => this;
        public IDiscoveryHubClient Client(string connectionId) => this;
        public IDiscoveryHubClient Clients(IReadOnlyList<string> connectionIds) => this;
        public IDiscoveryHubClient Group(string groupName) => this;
        public IDiscoveryHubClient GroupExcept(string groupName, IReadOnlyList<string> excludedConnectionIds) => this;
        public IDiscoveryHubClient Groups(IReadOnlyList<string> groupNames) => this;
        public IDiscoveryHubClient User(string userId) => this;
        public IDiscoveryHubClient Users(IReadOnlyList<string> userIds) => this;

        public Task DevicesBatchUpdate(DeviceBatchUpdateDto batch) { Batches.Enqueue(batch); return Task.CompletedTask; }
        public Task DiscoveryStateChanged(DiscoveryWindowStateDto state) { States.Enqueue(state); return Task.CompletedTask; }
        public Task DiscoveryCycleCompleted(DiscoveryCycleStatisticsDto statistics) { Completed.Enqueue(statistics); return Task.CompletedTask; }
        /// <summary>
        /// Telemetry, interface and idle messages are accepted and dropped.
        /// </summary>
        public Task TelemetryHeartbeatReceivedAsync(TelemetryHeartbeatDto heartbeat, CancellationToken cancellationToken = default) => Task.CompletedTask;
        public Task TelemetryEventOccurredAsync(TelemetryEventDto telemetryEvent, CancellationToken cancellationToken = default) => Task.CompletedTask;
        public Task NetworkInterfacesChangedAsync(IReadOnlyList<NetworkInterfaceDto> interfaces) => Task.CompletedTask;
        public Task IdleStateChangedAsync(IdleStateChangedDto state) => Task.CompletedTask;
    }
}
