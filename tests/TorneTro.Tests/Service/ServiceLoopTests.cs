using System.Collections.Concurrent;
using System.Net;
using System.Net.Http.Json;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.SignalR.Client;
using TorneTro.Data;
using TorneTro.Hubs.Dto;
using TorneTro.Models;
using TorneTro.Modules.Cache;
using TorneTro.Modules.Models;

namespace TorneTro.Tests.Service;

/// <summary>
/// The SignalR hub: its three calls and the pushes of a cycle.
/// </summary>
public sealed class DiscoveryHubTests : IClassFixture<ServiceHost>
{
    private readonly ServiceHost host;

    public DiscoveryHubTests(ServiceHost host) => this.host = host;

    [Fact]
    public async Task Hub_AnswersStateAndSummary_AndPushesCycleAndDeviceChanges()
    {
        await using var connection = new HubConnectionBuilder()
            .WithUrl(new Uri(host.Server.BaseAddress, "/hubs/discovery"), options =>
            {
                options.HttpMessageHandlerFactory = _ => host.Server.CreateHandler();
                options.Transports = Microsoft.AspNetCore.Http.Connections.HttpTransportType.LongPolling;
            })
            .Build();
        var phases = new ConcurrentQueue<string>();
        var completed = new TaskCompletionSource<DiscoveryCycleStatisticsDto>(TaskCreationOptions.RunContinuationsAsynchronously);
        var batch = new TaskCompletionSource<DeviceBatchUpdateDto>(TaskCreationOptions.RunContinuationsAsynchronously);
        connection.On<DiscoveryWindowStateDto>("DiscoveryStateChanged", s => phases.Enqueue(s.Phase));
        connection.On<DiscoveryCycleStatisticsDto>("DiscoveryCycleCompleted", s =>
        {
            if (s.WasManualTrigger)
            {
                completed.TrySetResult(s);
            }
        });
        connection.On<DeviceBatchUpdateDto>("DevicesBatchUpdate", b =>
        {
            if (b.Added.Any(d => d.UniqueId == "Renvidex:HUB1"))
            {
                batch.TrySetResult(b);
            }
        });
        await connection.StartAsync();

        var summary = await connection.InvokeAsync<TelemetrySummaryDto>("GetTelemetrySummaryAsync");
        Assert.False(string.IsNullOrEmpty(summary.ServiceStartedAt));

        await connection.InvokeAsync("TriggerDiscoveryAsync");
        var statistics = await completed.Task.WaitAsync(TimeSpan.FromSeconds(10));
        Assert.Contains("Discovering", phases);
        Assert.Contains("Idle", phases);

        var device = new DiscoveredDevice { UniqueId = "Renvidex:HUB1", IpAddress = "127.0.0.7", DiscoveredBy = "Renvidex", DeviceType = "Controller" };
        await host.Get<IDeviceCache>().CommitDeviceAsync(device, device.UniqueId, null, DevicePresenceStatus.Present, statistics.CycleId);
        var pushed = await batch.Task.WaitAsync(TimeSpan.FromSeconds(10));
        Assert.Equal("Present", pushed.Added.Single(d => d.UniqueId == "Renvidex:HUB1").Status);

        var snapshot = await connection.InvokeAsync<DiscoveryStateSnapshot>("GetCurrentStateAsync");
        Assert.Contains(snapshot.Devices, d => d.UniqueId == "Renvidex:HUB1" && d.IpAddress == "127.0.0.7");
        Assert.Equal(statistics.CycleId, snapshot.LastCycleStatistics?.CycleId);
        Assert.Equal("Idle", snapshot.WindowState.Phase);
    }
}

/// <summary>
/// Network interfaces as the service stores them; the scanner reports one interface that no
/// module is given, since it stays unselected until the test selects it.
/// </summary>
public sealed class NetworkEndpointTests : IClassFixture<ServiceHost>
{
    private readonly ServiceHost host;

    public NetworkEndpointTests(ServiceHost host) => this.host = host;

    [Fact]
    public async Task Network_ListsInterfacesAndTogglesSelection()
    {
        var client = host.CreateClient();
        var ni = new NetworkInformation { Id = "test0", Name = "test0", IpAddress = "127.0.0.2", IsSelected = false, Description = "bench" };
        host.Scanner.Interfaces.Add(ni);
        await host.Get<INetworkInterfaceRepository>().SaveAsync(ni);

        var listed = await host.GetJsonAsync(client, "/api/v2/network/interfaces");
        Assert.False((bool)listed["interfaces"]!.AsArray().Single(i => (string?)i!["id"] == "test0")!["isSelected"]!);

        var toggled = await client.PutAsJsonAsync("/api/v2/network/interfaces/test0", new { isSelected = true });
        Assert.True((bool)JsonNode.Parse(await toggled.Content.ReadAsStringAsync())!["isSelected"]!);
        Assert.Contains(await host.Get<INetworkInterfaceRepository>().GetSelectedAsync(), i => i.Id == "test0");
        Assert.Equal(HttpStatusCode.NotFound, (await client.PutAsJsonAsync("/api/v2/network/interfaces/none9", new { isSelected = true })).StatusCode);
    }
}

/// <summary>
/// Background cycles back off to idle after enough cycles without activity, and resume on it.
/// </summary>
public sealed class IdleBackoffTests : IClassFixture<FastCycleServiceHost>
{
    private readonly FastCycleServiceHost host;

    public IdleBackoffTests(FastCycleServiceHost host) => this.host = host;

    [Fact]
    public async Task Cycles_RampDownToIdle_StopThere_AndResumeOnKeepalive()
    {
        var client = host.CreateClient();
        var idle = await ServiceHost.WaitForAsync(
            () => host.GetJsonAsync(client, "/api/v2/discovery/idle-state"),
            s => (string?)s["state"] == "Idle",
            "the idle state");
        Assert.Equal(14, (int)idle["cyclesSinceLastActivity"]!);
        Assert.Null((int?)idle["currentDelayMultiplier"]);
        Assert.NotNull((string?)idle["idleSince"]);

        // Idle: no further cycles run on their own.
        var lastCycle = (string?)(await host.GetJsonAsync(client, "/api/v2/discovery/status"))["lastCycle"]!["cycleId"];
        await Task.Delay(300);
        Assert.Equal(lastCycle, (string?)(await host.GetJsonAsync(client, "/api/v2/discovery/status"))["lastCycle"]!["cycleId"]);
        Assert.Equal(14, (int)(await host.GetJsonAsync(client, "/api/v2/discovery/idle-state"))["cyclesSinceLastActivity"]!);

        Assert.Equal(HttpStatusCode.NoContent, (await client.PostAsync("/api/v2/discovery/keepalive", null)).StatusCode);
        await ServiceHost.WaitForAsync(
            () => host.GetJsonAsync(client, "/api/v2/discovery/status"),
            s => (string?)s["lastCycle"]!["cycleId"] != lastCycle,
            "a cycle after the keepalive");
        var resumed = await host.GetJsonAsync(client, "/api/v2/discovery/idle-state");
        Assert.NotEqual("Idle", (string?)resumed["state"]);
        Assert.Null((string?)resumed["idleSince"]);
    }
}
