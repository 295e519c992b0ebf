using System.Globalization;
using System.Net;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using RenvidexDevice;
using Serilog;
using TorneTro.Discovery.Renvidex;
using TorneTro.Models;
using TorneTro.Modules;
using TorneTro.Modules.Models;

namespace TorneTro.Tests.Renvidex;

/// <summary>
/// Each test gets its own 127.a.b.0/24 block and UDP port, so runs in parallel (or beside a
/// stand-in started by hand) don't collide.
/// </summary>
internal static class RenvidexTestBed
{
    /// <summary>
    /// Starting at a random offset from 0 to 2999 keeps separate test processes from counting up
    /// from the same value.
    /// </summary>
    private static int next = Random.Shared.Next(0, 3000);

    public static (string Prefix, int UdpPort) NewBlock()
    {
        // Example: n = 1000 gives 1000 / 256 = 3, so the prefix is 127.104.232. and the port is
        // 41000; the second octet stays within 101 to 250 and the port within 40000 to 59999.
        var n = Interlocked.Increment(ref next);
        return ($"127.{101 + n / 256 % 150}.{n % 256}.", 40000 + n % 20000);
    }

    public static Task<RenvidexStandIn> StartAsync(int udpPort, params DeviceData[] devices) =>
        RenvidexStandIn.StartAsync(new StandInConfig { UdpPort = udpPort, Devices = [.. devices] });

    /// <summary>
    /// Runs one discovery through the module as the service does: InitializeAsync with a
    /// context, then StartDiscovery to completion. <paramref name="runSubscribe"/> can run the
    /// subscription elsewhere, e.g. on a thread in a network namespace.
    /// </summary>
    public static async Task<IList<DiscoveredDeviceResult>> DiscoverAsync(
        IEnumerable<string> knownAddresses, int udpPort, Dictionary<string, string>? settings = null,
        NetworkInformation[]? interfaces = null, Action<Action>? runSubscribe = null)
    {
        // A 300 ms discovery timeout and no delay between proxy queries keep each run short;
        // caller settings override these defaults.
        var values = new Dictionary<string, string>
        {
            ["DiscoveryTimeout"] = "00:00:00.300",
            ["UdpDiscoveryPort"] = udpPort.ToString(CultureInfo.InvariantCulture),
            ["ProxyInterQueryDelayMs"] = "0",
        };
        // Caller settings overwrite the defaults key by key.
        foreach (var (key, value) in settings ?? []) values[key] = value;

        var module = new RenvidexDiscovery();
        await module.InitializeAsync(new DiscoveryModuleContext
        {
            Logger = new LoggerConfiguration().CreateLogger(),
            Configuration = new DictionaryConfiguration(values),
            KnownDevices = knownAddresses.Select(a => new KnownDeviceEntry(a, "test entry")).ToList(),
            NetworkInterfaces = interfaces ?? [],
        }, CancellationToken.None);

        using var cts = new CancellationTokenSource(TimeSpan.FromSeconds(20));
        // ToList gathers all emissions into a single list that is produced when the stream
        // completes.
        var all = module.StartDiscovery(cts.Token).ToList();
        // run is assigned inside the callback, and subscribing happens in ToTask, so the module
        // starts its work on whatever thread runs it; runSubscribe must call the callback before
        // returning, or run is still null at the await.
        Task<IList<DiscoveredDeviceResult>>? run = null;
        (runSubscribe ?? (subscribe => subscribe()))(() => run = all.ToTask(cts.Token));
        return await run!;
    }

    private sealed class DictionaryConfiguration(Dictionary<string, string> values) : IModuleConfiguration
    {
        public string ModuleName => "Renvidex";

        public T Get<T>(string key, T defaultValue = default!)
        {
            // A missing key returns the caller's default.
            if (!values.TryGetValue(key, out var text)) return defaultValue;
            // Convert.ChangeType doesn't handle TimeSpan, so TimeSpan is parsed separately;
            // "00:00:00.300" gives 300 ms.
            object value = typeof(T) == typeof(TimeSpan)
                ? TimeSpan.Parse(text, CultureInfo.InvariantCulture)
                : Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);
            return (T)value;
        }

        public Task<T> GetAsync<T>(string key, T defaultValue = default!, CancellationToken cancellationToken = default) =>
            Task.FromResult(Get(key, defaultValue));

        public Task SetAsync<T>(string key, T value, CancellationToken cancellationToken = default)
        {
            // Writes go into the same dictionary that later Get calls read.
            values[key] = Convert.ToString(value, CultureInfo.InvariantCulture) ?? string.Empty;
            return Task.CompletedTask;
        }

        /// <summary>
        /// Returns a copy, so callers can't change the stored values through it.
        /// </summary>
        public Task<Dictionary<string, string>> GetAllAsync(CancellationToken cancellationToken = default) =>
            Task.FromResult(new Dictionary<string, string>(values));
    }
}
