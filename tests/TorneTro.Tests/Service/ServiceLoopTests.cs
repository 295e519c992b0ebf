/*
 * Tests how the running service behaves over time rather than per request: hub calls and pushes,
 * network interface listing and monitoring across cycles and a restart, per-module diagnostic log
 * files, and idle back-off of the background loop. Each class gets its own fixture, a ServiceHost,
 * or a FastCycleServiceHost for back-off. Asynchronous results are awaited either through a
 * TaskCompletionSource completed from a hub handler and bounded by a timeout, or by polling with
 * ServiceHost.WaitForAsync. Several polls trigger a cycle on each attempt. Hub clients connect by
 * long polling through the test server, so no real network is used.
 */
using System.Collections.Concurrent;
using System.Net;
using System.Net.Http.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Extensions.Hosting;
using TorneTro.Data;
using TorneTro.Hubs.Dto;
using TorneTro.Models;
using TorneTro.Modules.Cache;
using TorneTro.Modules.Configuration;
using TorneTro.Modules.Loading;
using TorneTro.Modules.Models;
using Welvitec.Diagnostics;

namespace TorneTro.Tests.Service;

/// <summary>
/// The SignalR hub: its three calls and the pushes of a cycle.
/// </summary>
public sealed class DiscoveryHubTests : IClassFixture<ServiceHost>
{
    /// <summary>
    /// The fixture shared by both hub tests.
    /// </summary>
    private readonly ServiceHost host;

    public DiscoveryHubTests(ServiceHost host) => this.host = host;

    [Fact]
    public async Task Hub_AnswersStateAndSummary_AndPushesCycleAndDeviceChanges()
    {
        // The connection is disposed when the test ends. All handlers are registered before
        // StartAsync, so no push arrives before a handler exists.
        await using var connection = host.BuildHubConnection();
        var phases = new ConcurrentQueue<string>();
        // RunContinuationsAsynchronously keeps the awaiting test code off the thread that runs the
        // SignalR handler.
        var completed = new TaskCompletionSource<DiscoveryCycleStatisticsDto>(TaskCreationOptions.RunContinuationsAsynchronously);
        var batch = new TaskCompletionSource<DeviceBatchUpdateDto>(TaskCreationOptions.RunContinuationsAsynchronously);
        connection.On<DiscoveryWindowStateDto>("DiscoveryStateChanged", s => phases.Enqueue(s.Phase));
        connection.On<DiscoveryCycleStatisticsDto>("DiscoveryCycleCompleted", s =>
        {
            // A background cycle may also complete while the test runs; only the manually
            // triggered one completes the wait.
            if (s.WasManualTrigger)
            {
                completed.TrySetResult(s);
            }
        });
        connection.On<DeviceBatchUpdateDto>("DevicesBatchUpdate", b =>
        {
            // Batches that do not add this device are ignored.
            if (b.Added.Any(d => d.UniqueId == "Renvidex:HUB1"))
            {
                batch.TrySetResult(b);
            }
        });
        await connection.StartAsync();

        // The hub answers the summary call directly; a service start time must be present.
        var summary = await connection.InvokeAsync<TelemetrySummaryDto>("GetTelemetrySummaryAsync");
        Assert.False(string.IsNullOrEmpty(summary.ServiceStartedAt));

        // The trigger goes through the hub, and completion arrives as a push, awaited for at most
        // 10 seconds.
        await connection.InvokeAsync("TriggerDiscoveryAsync");
        var statistics = await completed.Task.WaitAsync(TimeSpan.FromSeconds(10));
        // During the triggered cycle the window moved through Discovering and back to Idle, each
        // change pushed as a state change.
        Assert.Contains("Discovering", phases);
        Assert.Contains("Idle", phases);

        var device = new DiscoveredDevice { UniqueId = "Renvidex:HUB1", IpAddress = "127.0.0.7", DiscoveredBy = "Renvidex", DeviceType = "Controller" };
        // The commit is tagged with the completed cycle's id. The cache change reaches clients as
        // a DevicesBatchUpdate.
        await host.Get<IDeviceCache>().CommitDeviceAsync(device, device.UniqueId, null, DevicePresenceStatus.Present, statistics.CycleId);
        var pushed = await batch.Task.WaitAsync(TimeSpan.FromSeconds(10));
        Assert.Equal("Present", pushed.Added.Single(d => d.UniqueId == "Renvidex:HUB1").Status);

        // The snapshot combines devices, the last cycle's statistics and the window phase in one
        // call.
        var snapshot = await connection.InvokeAsync<DiscoveryStateSnapshot>("GetCurrentStateAsync");
        Assert.Contains(snapshot.Devices, d => d.UniqueId == "Renvidex:HUB1" && d.IpAddress == "127.0.0.7");
        Assert.Equal(statistics.CycleId, snapshot.LastCycleStatistics?.CycleId);
        Assert.Equal("Idle", snapshot.WindowState.Phase);
    }

    [Fact]
    public async Task Heartbeat_IsStoredThenPushedToClients()
    {
        await using var connection = host.BuildHubConnection();
        var pushed = new TaskCompletionSource<TelemetryHeartbeatDto>(TaskCreationOptions.RunContinuationsAsynchronously);
        // Only the first heartbeat pushed is captured.
        connection.On<TelemetryHeartbeatDto>("TelemetryHeartbeatReceivedAsync", h => pushed.TrySetResult(h));
        await connection.StartAsync();

        var heartbeat = await pushed.Task.WaitAsync(TimeSpan.FromSeconds(10));
        Assert.True(heartbeat.MemoryWorkingSetBytes > 0);
        Assert.False(string.IsNullOrEmpty(heartbeat.DiscoveryPhase));
        // A fresh client is created here because this class holds none. The timestamps are
        // compared as strings to show the pushed heartbeat was also stored.
        var stored = await host.GetJsonAsync(host.CreateClient(), "/api/v2/telemetry/heartbeats");
        Assert.Contains(stored["heartbeats"]!.AsArray(), h => (string?)h!["timestamp"] == heartbeat.Timestamp);
    }
}

/// <summary>
/// Network interfaces as the service stores them; the scanner reports one interface that no
/// module is given, since it stays unselected until the test selects it.
/// </summary>
public sealed class NetworkEndpointTests : IClassFixture<ServiceHost>
{
    /// <summary>
    /// The fixture shared with the network endpoint test.
    /// </summary>
    private readonly ServiceHost host;

    public NetworkEndpointTests(ServiceHost host) => this.host = host;

    [Fact]
    public async Task Network_ListsInterfacesAndTogglesSelection()
    {
        var client = host.CreateClient();
        // The interface is also saved straight to the repository, so the stored entry exists
        // without waiting for a cycle.
        var ni = new NetworkInformation { Id = "test0", Name = "test0", IpAddress = "127.0.0.2", IsSelected = false, Description = "bench" };
        host.Scanner.Interfaces.Add(ni);
        await host.Get<INetworkInterfaceRepository>().SaveAsync(ni);

        var listed = await host.GetJsonAsync(client, "/api/v2/network/interfaces");
        Assert.False((bool)listed["interfaces"]!.AsArray().Single(i => (string?)i!["id"] == "test0")!["isSelected"]!);

        // The toggle returns the updated interface, and the repository's selected list then
        // includes it.
        var toggled = await client.PutAsJsonAsync("/api/v2/network/interfaces/test0", new { isSelected = true });
        Assert.True((bool)JsonNode.Parse(await toggled.Content.ReadAsStringAsync())!["isSelected"]!);
        Assert.Contains(await host.Get<INetworkInterfaceRepository>().GetSelectedAsync(), i => i.Id == "test0");
        // An id the service does not know gives 404.
        Assert.Equal(HttpStatusCode.NotFound, (await client.PutAsJsonAsync("/api/v2/network/interfaces/none9", new { isSelected = true })).StatusCode);
    }
}

/// <summary>
/// Network-interface monitoring: after each cycle the scanned interfaces are stored (added,
/// changed, removed) and pushed to hub clients, and a stored selection outlasts a restart. The
/// interfaces stay unselected, so no module gets them.
/// </summary>
public sealed class NetworkInterfaceMonitorTests : IClassFixture<ServiceHost>
{
    private readonly ServiceHost host;

    public NetworkInterfaceMonitorTests(ServiceHost host) => this.host = host;

    [Fact]
    public async Task CycleCompletion_StoresScannedChanges_AndPushesTheStoredList()
    {
        var client = host.CreateClient();
        await using var connection = host.BuildHubConnection();
        // Every interface list pushed by the hub is queued; the helper below reads the latest one.
        var pushes = new ConcurrentQueue<IReadOnlyList<NetworkInterfaceDto>>();
        connection.On<IReadOnlyList<NetworkInterfaceDto>>("NetworkInterfacesChangedAsync", pushes.Enqueue);
        await connection.StartAsync();
        var repository = host.Get<INetworkInterfaceRepository>();

        // Clears the queue, then on each poll triggers a cycle and checks the latest push, until
        // the condition holds or the wait times out.
        async Task<IReadOnlyList<NetworkInterfaceDto>> CycleUntilPushed(Func<IReadOnlyList<NetworkInterfaceDto>, bool> until, string what)
        {
            // Each poll triggers, so a cycle follows the change whatever the loop is doing.
            pushes.Clear();
            return (await ServiceHost.WaitForAsync(
                async () => { await client.PostAsync("/api/v2/discovery/trigger", null); return pushes.LastOrDefault(); },
                p => p is not null && until(p), what))!;
        }

        // A new scanned interface should be pushed and then stored with its description.
        host.Scanner.Interfaces.Add(new NetworkInformation { Id = "mon0", Name = "mon0", IpAddress = "127.0.0.3", Description = "bench", IsSelected = false });
        var added = await CycleUntilPushed(p => p.Any(i => i.Id == "mon0"), "the added interface");
        Assert.Equal("127.0.0.3", added.Single(i => i.Id == "mon0").IpAddress);
        Assert.Contains(await repository.GetAllAsync(), i => i.Id == "mon0" && i.Description == "bench");

        // The same id with a new address should replace the stored address.
        host.Scanner.Interfaces[0] = new NetworkInformation { Id = "mon0", Name = "mon0", IpAddress = "127.0.0.4", Description = "bench", IsSelected = false };
        await CycleUntilPushed(p => p.Any(i => i.Id == "mon0" && i.IpAddress == "127.0.0.4"), "the changed address");
        Assert.Equal("127.0.0.4", (await repository.GetAllAsync()).Single(i => i.Id == "mon0").IpAddress);

        // When the scanner reports nothing, both the pushed list and the repository end up empty.
        host.Scanner.Interfaces.Clear();
        await CycleUntilPushed(p => p.Count == 0, "the removal");
        Assert.Empty(await repository.GetAllAsync());
    }

    [Fact]
    public async Task Restart_KeepsTheStoredSelectionOfAScannedInterface()
    {
        // This host is separate from the class fixture and has its own temp folder.
        await using var first = new ServiceHost();
        first.Scanner.Interfaces.Add(new NetworkInformation { Id = "kept0", Name = "kept0", IpAddress = "127.0.0.5", IsSelected = false });
        var before = await first.GetJsonAsync(first.CreateClient(), "/api/v2/network/interfaces");
        Assert.False((bool)before["interfaces"]!.AsArray().Single(i => (string?)i!["id"] == "kept0")!["isSelected"]!);
        // Stopping the first host before the second opens the same folder.
        await first.Get<IHost>().StopAsync();

        // The scanner's default is selected; the restarted service keeps the stored choice.
        await using var second = new ServiceHost { DataDirectory = first.DataDirectory };
        // The rescan reports the interface as selected, yet the stored unselected choice should
        // win.
        second.Scanner.Interfaces.Add(new NetworkInformation { Id = "kept0", Name = "kept0", IpAddress = "127.0.0.5", IsSelected = true });
        var after = await second.GetJsonAsync(second.CreateClient(), "/api/v2/network/interfaces");
        Assert.False((bool)after["interfaces"]!.AsArray().Single(i => (string?)i!["id"] == "kept0")!["isSelected"]!);
    }

    [Fact]
    public async Task BriefDrop_KeepsTheStoredSelectionOfTheReturningInterface()
    {
        var client = host.CreateClient();
        await using var connection = host.BuildHubConnection();
        var pushes = new ConcurrentQueue<IReadOnlyList<NetworkInterfaceDto>>();
        connection.On<IReadOnlyList<NetworkInterfaceDto>>("NetworkInterfacesChangedAsync", pushes.Enqueue);
        await connection.StartAsync();

        // Returns the "drop0" entry of the latest push, or null when the push no longer contains
        // it, and tests the condition on that entry.
        async Task<NetworkInterfaceDto?> CycleUntil(Func<NetworkInterfaceDto?, bool> until, string what)
        {
            pushes.Clear();
            var pushed = await ServiceHost.WaitForAsync(
                async () => { await client.PostAsync("/api/v2/discovery/trigger", null); return pushes.LastOrDefault(); },
                p => p is not null && until(p.SingleOrDefault(i => i.Id == "drop0")), what);
            return pushed!.SingleOrDefault(i => i.Id == "drop0");
        }

        // Stored unselected; one rescan misses it, and it returns with the scanner's default.
        host.Scanner.Interfaces.Add(new NetworkInformation { Id = "drop0", Name = "drop0", IpAddress = "127.0.0.6", IsSelected = false });
        // Three stages: the interface appears, it is missed by one rescan, and it returns with a
        // selected default.
        await CycleUntil(i => i is not null, "the added interface");
        host.Scanner.Interfaces.Clear();
        await CycleUntil(i => i is null, "the drop");
        host.Scanner.Interfaces.Add(new NetworkInformation { Id = "drop0", Name = "drop0", IpAddress = "127.0.0.6", IsSelected = true });
        var returned = await CycleUntil(i => i is not null, "the return");
        host.Scanner.Interfaces.Clear();

        // The returning interface keeps its stored unselected state instead of the scanner's
        // default.
        Assert.False(returned!.IsSelected);
    }
}

/// <summary>
/// Per-module diagnostic logs: each module's main log gets the cycle markers, and a sub-log
/// switched on through the API opens once its module asks for it (here the Renvidex broadcast log,
/// used when the module probes a known device on a silent loopback address).
/// </summary>
public sealed class ModuleDiagnosticLogTests : IClassFixture<ServiceHost>
{
    private readonly ServiceHost host;

    public ModuleDiagnosticLogTests(ServiceHost host) => this.host = host;

    [Fact]
    public async Task Cycle_WritesMarkersToModuleLogs_AndToSwitchedOnSubLog()
    {
        var client = host.CreateClient();
        // Waits until a cycle has completed before changing any switch.
        await ServiceHost.WaitForAsync(() => host.GetJsonAsync(client, "/api/v2/discovery/status"), s => s["lastCycle"] is not null, "the first cycle");
        // Switches on the Renvidex broadcast sub-log through the API.
        await client.PutAsJsonAsync("/api/v2/modules/Renvidex/logging", new { subLoggers = new[] { new { name = "broadcast", enabled = true } } });
        // An enabled known device on a loopback address that never answers, so Renvidex probes it
        // and writes to the broadcast log.
        await client.PostAsJsonAsync("/api/v2/known-devices", new { moduleName = "Renvidex", address = "127.0.0.66", isEnabled = true });

        var trigger = await client.PostAsync("/api/v2/discovery/trigger", null);
        var cycleId = (string)JsonNode.Parse(await trigger.Content.ReadAsStringAsync())!["cycleId"]!;
        // The longer timeout leaves room for the probe of an address that does not answer.
        await ServiceHost.WaitForAsync(
            () => host.GetJsonAsync(client, "/api/v2/discovery/status"),
            s => (string?)s["lastCycle"]?["cycleId"] == cycleId,
            "the triggered cycle", timeoutMs: 20000);

        // Reads the one log file in the logs folder that matches the pattern. Single fails if
        // there are none or several.
        string Log(string pattern) => File.ReadAllText(Directory.GetFiles(Path.Combine(host.DataDirectory, "logs"), pattern).Single());
        // A marker counts only when it and this cycle's id are on the same line.
        bool HasMarker(string log, string marker) => log.Split('\n').Any(l => l.Contains(marker) && l.Contains(cycleId));
        Assert.True(HasMarker(Log("module-MDNS-2*.log"), "CYCLE START"));
        Assert.True(HasMarker(Log("module-Renvidex-2*.log"), "CYCLE END"));
        var subLog = Log("module-Renvidex-broadcast-*.log");
        // The sub-log holds the probe's no-response line and this cycle's end marker.
        Assert.Contains("No response from 127.0.0.66", subLog);
        Assert.True(HasMarker(subLog, "CYCLE END"));
        // No other Renvidex sub-log was switched on, so none of those files exist.
        Assert.Empty(Directory.GetFiles(Path.Combine(host.DataDirectory, "logs"), "module-Renvidex-boa-*.log"));
    }

    [Fact]
    public void DefaultOnSwitch_OpensItsSubLogWithoutAStoredValue()
    {
        // Builds a manager directly over the MDNS-SD configuration, with one descriptor whose
        // default is on and for which nothing is stored.
        var configuration = host.Get<IModuleLoader>().GetModuleConfiguration("MDNS-SD")!;
        SubLoggerDescriptor[] descriptors = [new("traffic", "Every packet", DefaultEnabled: true)];
        using var manager = new DiagnosticLogManager(Path.Combine(host.DataDirectory, "logs"), "Switches", descriptors,
            new ModuleConfigurationLogSwitchProvider(configuration, descriptors));

        // The sub-logger exists even though no value was stored, so its default-on setting
        // applied.
        Assert.NotNull(manager.GetSubLogger("traffic"));
    }
}

/// <summary>
/// Background cycles back off to idle after enough cycles without activity, and resume on it.
/// </summary>
public sealed class IdleBackoffTests : IClassFixture<FastCycleServiceHost>
{
    /// <summary>
    /// A fixture with a 0.02-second interval, so cycles run back to back.
    /// </summary>
    private readonly FastCycleServiceHost host;

    public IdleBackoffTests(FastCycleServiceHost host) => this.host = host;

    [Fact]
    public async Task Cycles_RampDownToIdle_StopThere_AndResumeOnKeepalive()
    {
        var client = host.CreateClient();
        // Waits until the back-off has reached the Idle state.
        var idle = await ServiceHost.WaitForAsync(
            () => host.GetJsonAsync(client, "/api/v2/discovery/idle-state"),
            s => (string?)s["state"] == "Idle",
            "the idle state");
        // Idle is reached after 14 cycles without activity. In that state there is no delay
        // multiplier, and idleSince is set.
        Assert.Equal(14, (int)idle["cyclesSinceLastActivity"]!);
        Assert.Null((int?)idle["currentDelayMultiplier"]);
        Assert.NotNull((string?)idle["idleSince"]);

        // Idle: no further cycles run on their own.
        var lastCycle = (string?)(await host.GetJsonAsync(client, "/api/v2/discovery/status"))["lastCycle"]!["cycleId"];
        // At a 0.02-second interval, 300 ms would allow many cycles if the loop were still
        // running; the last cycle id must stay the same.
        await Task.Delay(300);
        Assert.Equal(lastCycle, (string?)(await host.GetJsonAsync(client, "/api/v2/discovery/status"))["lastCycle"]!["cycleId"]);
        // The count does not grow while idle.
        Assert.Equal(14, (int)(await host.GetJsonAsync(client, "/api/v2/discovery/idle-state"))["cyclesSinceLastActivity"]!);

        // A keepalive counts as activity, so a new cycle should follow.
        Assert.Equal(HttpStatusCode.NoContent, (await client.PostAsync("/api/v2/discovery/keepalive", null)).StatusCode);
        await ServiceHost.WaitForAsync(
            () => host.GetJsonAsync(client, "/api/v2/discovery/status"),
            s => (string?)s["lastCycle"]!["cycleId"] != lastCycle,
            "a cycle after the keepalive");
        // After resuming, the state has left Idle and idleSince is cleared.
        var resumed = await host.GetJsonAsync(client, "/api/v2/discovery/idle-state");
        Assert.NotEqual("Idle", (string?)resumed["state"]);
        Assert.Null((string?)resumed["idleSince"]);
    }
}
