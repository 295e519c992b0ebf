using System.Globalization;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.AspNetCore.TestHost;
using Microsoft.Data.Sqlite;
using Microsoft.Extensions.DependencyInjection;
using TorneTro.Models;
using TorneTro.Services;

namespace TorneTro.Tests.Service;

/// <summary>
/// Hosts the service through Program's own wiring, with its databases and logs in a temp folder.
/// The only replaced part is the network scanner, which reports the interfaces the test gives it
/// (none by default), so no module ever sends anything off this machine.
/// </summary>
public class ServiceHost : WebApplicationFactory<Program>
{
    public string DataDirectory { get; init; } = Path.Combine(Path.GetTempPath(), "tornetro-service-" + Guid.NewGuid().ToString("N"));

    public TestScanner Scanner { get; } = new();

    /// <summary>Pause between cycles; long by default, so only the first cycle and triggers run.</summary>
    protected virtual double IntervalSeconds => 3600;

    protected override void ConfigureWebHost(IWebHostBuilder builder)
    {
        builder.UseSetting("Database:Path", Path.Combine(DataDirectory, "discovery.db"));
        builder.UseSetting("TelemetryDatabase:Path", Path.Combine(DataDirectory, "telemetry.db"));
        builder.UseSetting("Logs:Directory", Path.Combine(DataDirectory, "logs"));
        builder.UseSetting("Discovery:IntervalSeconds", IntervalSeconds.ToString(CultureInfo.InvariantCulture));
        builder.UseSetting("Discovery:BatchIntervalMilliseconds", "50");
        builder.UseSetting("Telemetry:HeartbeatIntervalSeconds", "1");
        builder.ConfigureTestServices(services => services.AddSingleton<INetworkScanner>(Scanner));
    }

    public T Get<T>() where T : notnull => Services.GetRequiredService<T>();

    /// <summary>A hub client on /hubs/discovery through the test server; the caller starts it.</summary>
    public HubConnection BuildHubConnection() => new HubConnectionBuilder()
        .WithUrl(new Uri(Server.BaseAddress, "/hubs/discovery"), options =>
        {
            options.HttpMessageHandlerFactory = _ => Server.CreateHandler();
            options.Transports = Microsoft.AspNetCore.Http.Connections.HttpTransportType.LongPolling;
        })
        .Build();

    public async Task<JsonNode> GetJsonAsync(HttpClient client, string url)
    {
        var response = await client.GetAsync(url);
        Assert.True(response.IsSuccessStatusCode, $"GET {url}: {(int)response.StatusCode}");
        return JsonNode.Parse(await response.Content.ReadAsStringAsync())!;
    }

    /// <summary>Polls until the condition holds, failing after a few seconds.</summary>
    public static async Task<T> WaitForAsync<T>(Func<Task<T>> read, Func<T, bool> until, string what, int timeoutMs = 10000)
    {
        var deadline = DateTime.UtcNow.AddMilliseconds(timeoutMs);
        while (true)
        {
            var value = await read();
            if (until(value))
            {
                return value;
            }

            if (DateTime.UtcNow > deadline)
            {
                throw new TimeoutException($"Timed out waiting for {what}");
            }

            await Task.Delay(25);
        }
    }

    public override async ValueTask DisposeAsync()
    {
        await base.DisposeAsync();
        RemoveData();
    }

    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
        RemoveData();
    }

    private void RemoveData()
    {
        SqliteConnection.ClearAllPools();
        try
        {
            Directory.Delete(DataDirectory, recursive: true);
        }
        catch (IOException)
        {
        }
        catch (UnauthorizedAccessException)
        {
        }
    }

    public sealed class TestScanner : INetworkScanner
    {
        public List<NetworkInformation> Interfaces { get; } = new();

        public IReadOnlyList<NetworkInformation> ScanInterfaces() => Interfaces.ToList();

        public IReadOnlyList<NetworkInterfaceInventoryEntry> EnumerateInterfaceInventory() => [];
    }
}

/// <summary>A host whose cycles follow each other quickly, for the idle back-off.</summary>
public sealed class FastCycleServiceHost : ServiceHost
{
    protected override double IntervalSeconds => 0.02;
}
