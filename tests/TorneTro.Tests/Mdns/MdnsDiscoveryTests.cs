/*
 * Runs the MdnsDiscovery module against MdnsStandIn processes bound to loopback addresses. Known
 * devices are probed by unicast, and a network-namespace case covers passive multicast browsing.
 * DiscoverAsync initialises the module with an in-memory configuration and subscribes to
 * StartDiscovery. It waits for the first result, gives a second result a short chance to arrive,
 * then cancels the window and waits for the stream to complete. The tests then check the result's
 * status, permanent id, device fields, information and, for some cases, the model from
 * CreateDeviceModel.
 */
using System.Net;
using System.Text.Json;
using Serilog;
using TorneTro.Api.Dto;
using TorneTro.Discovery.Mdns;
using TorneTro.Models;
using TorneTro.Modules;
using TorneTro.Modules.Cache;
using TorneTro.Modules.Models;

namespace TorneTro.Tests.Mdns;

/// <summary>
/// The MDNS-SD module on the known-device path: unicast probe of a stand-in on 127.0.0.x, then the
/// handler for its service type (MPX: telnet banner on port 23; Workplace: TXT record).
/// </summary>
public class MdnsDiscoveryTests
{
    private const string MpxType = "_bwp-tinfo._tcp.local";

    /// <summary>
    /// Shared arguments for the MPX tests, which append banner lines of their own. The mac TXT
    /// value uses dashes, while the ids the module reports use colons and upper-case hex.
    /// </summary>
    private static readonly string[] MpxAdvertised =
    [
        "--service", MpxType, "--instance", "Lab MPX", "--host", "mpx-lab.local", "--port", "23",
        "--txt", "mac=00-1a-2b-3c-4d-5e", "--txt", "model=MPX 8"
    ];

    [Fact]
    public async Task KnownMpxDeviceIsReportedWithBannerInformation()
    {
        // The banner's key-value lines supply the product, serial number, firmware version and MAC
        // that the result is checked against.
        using var device = MdnsStandIn.Start(IPAddress.Parse("127.0.0.31"),
        [
            .. MpxAdvertised,
            "--banner-line", "Welcome to MPX", "--banner-line", "Product: MPX 8 Pro", "--banner-line", "Serial Number: MPX-00042",
            "--banner-line", "Firmware Version: 3.1.4", "--banner-line", "MAC: 00:1A:2B:3C:4D:5E"
        ]);

        var (module, results) = await DiscoverAsync("127.0.0.31", MpxType);

        var result = Assert.Single(results);
        Assert.Equal(DevicePresenceStatus.Present, result.Status);
        // The permanent id is "MDNS-SD:" followed by the banner's serial number, MPX-00042.
        Assert.Equal("MDNS-SD:MPX-00042", result.PermanentId);
        // The hostname is the advertised host "mpx-lab.local" without ".local". The device type is
        // the model TXT value, and UniqueId is the MAC from the banner.
        Assert.Equal(("00:1A:2B:3C:4D:5E", "127.0.0.31", "mpx-lab", "MPX 8"),
            (result.Device.UniqueId, result.Device.IpAddress, result.Device.Hostname, result.Device.DeviceType));
        // "probe" marks the known-device unicast path. The passive test instead checks the
        // interface-name attribute.
        Assert.Equal("probe", result.Device.BasicAttributes["discovery.method"]);

        var info = result.Information!;
        Assert.Equal(("MPX", "MPX 8 Pro", "MPX-00042", "3.1.4", "mpx-lab", "MPX"),
            (info.ProvidedBy, info.ModelNumber, info.SerialNumber, info.FirmwareVersion, info.Hostname, info.ProductFamily));
        Assert.Equal("127.0.0.31", info.Configuration["network.ip"]);
        // An MPX device still yields a WorkplaceDeviceModelDto, whose EphemeralId is the MAC.
        var model = Assert.IsType<WorkplaceDeviceModelDto>(module.CreateDeviceModel(info));
        Assert.Equal("00:1A:2B:3C:4D:5E", model.EphemeralId);
    }

    [Theory]
    // No key-value line at all: the handler fails and the device carries no information.
    [InlineData("127.0.0.32", false, new[] { "Welcome", "login" })]
    // A banner without a serial number: information, but no stable id.
    [InlineData("127.0.0.33", true, new[] { "Product: MPX 8", "Firmware Version: 3.1.4" })]
    public async Task MpxDeviceWithBadBannerIsBadData(string address, bool hasInformation, string[] banner)
    {
        // Each banner line becomes its own "--banner-line" argument pair.
        using var device = MdnsStandIn.Start(IPAddress.Parse(address), [.. MpxAdvertised, .. banner.SelectMany(l => new[] { "--banner-line", l })]);

        var (_, results) = await DiscoverAsync(address, MpxType);

        var result = Assert.Single(results);
        Assert.Equal(DevicePresenceStatus.BadData, result.Status);
        // Neither banner has a MAC line, so this id has to come from the mac TXT value
        // "00-1a-2b-3c-4d-5e", turned into colon-separated upper case.
        Assert.Equal("00:1A:2B:3C:4D:5E", result.PermanentId);
        Assert.Equal(hasInformation, result.Information != null);
    }

    [Fact]
    public async Task KnownWorkplaceDeviceIsReportedFromTxtRecord()
    {
        // TXT mapping exercised: serial gives both ids, fw the firmware, deviceId and orgId go to
        // Configuration, proxyHost and proxyPort go to Status, and cap.Share=1 becomes the Share
        // capability.
        using var device = MdnsStandIn.Start(IPAddress.Parse("127.0.0.34"),
            "--service", "_welvitec-wpdiscovery._tcp.local", "--instance", "Room 4.Desk", "--host", "wp-desk.local", "--port", "8443",
            "--txt", "serial=WP-7", "--txt", "model=Desk Hub", "--txt", "fw=2.0.1", "--txt", "deviceId=dev-1", "--txt", "orgId=org-9",
            "--txt", "proxyHost=proxy.local", "--txt", "proxyPort=8080", "--txt", "cap.Share=1");

        // Default service types: the Workplace type is probed first.
        var (module, results) = await DiscoverAsync("127.0.0.34", serviceTypes: null);

        var result = Assert.Single(results);
        // Serial WP-7 gives permanent id "MDNS-SD:WP-7" and unique id "serial:WP-7".
        Assert.Equal((DevicePresenceStatus.Present, "MDNS-SD:WP-7", "serial:WP-7"), (result.Status, result.PermanentId, result.Device.UniqueId));
        var info = result.Information!;
        Assert.Equal(("Workplace", "Desk Hub", "2.0.1", "wp-desk"), (info.ProvidedBy, info.ModelNumber, info.FirmwareVersion, info.Hostname));
        Assert.Equal(("dev-1", "org-9"), (info.Configuration["workplace.deviceId"], info.Configuration["workplace.orgId"]));
        Assert.Equal(("proxy.local", "8080"), (info.Status["proxy.host"], info.Status["proxy.port"]));
        var model = Assert.IsType<WorkplaceDeviceModelDto>(module.CreateDeviceModel(info));
        // The proxy port is kept as the text "8080" in Status but becomes the number 8080 in the
        // model's endpoint.
        Assert.Equal((true, "proxy.local", 8080), (model.Capabilities["Share"], model.ProxyDevice.Endpoint.Host, model.ProxyDevice.Endpoint.Port));
        // No TXT key here supplies a location, and the model leaves LocationId null.
        Assert.Null(model.WorkplaceInformation.LocationId);
    }

    [Theory]
    // Without a model TXT key the device type comes from the Renvidex instance name.
    [InlineData("127.0.0.35", "BSP Studio.Renvidex-SERVER-1", "RenvidexSERVER")]
    [InlineData("127.0.0.36", "Room.Renvidex-EX-MOD-2", "RenvidexEX-MOD")]
    public async Task RenvidexInstanceNameGivesDeviceType(string address, string instance, string deviceType)
    {
        // No model TXT key is advertised, so the device type can come only from the instance name.
        using var device = MdnsStandIn.Start(IPAddress.Parse(address),
            "--service", "_welvitec-wpdiscovery._tcp.local", "--instance", instance, "--host", "wp-rx.local", "--txt", "serial=RX-1");

        var (_, results) = await DiscoverAsync(address, serviceTypes: null);

        // Tracing the cases: "BSP Studio.Renvidex-SERVER-1" gives "RenvidexSERVER", and
        // "Room.Renvidex-EX-MOD-2" gives "RenvidexEX-MOD". The name after the last dot loses its
        // trailing "-N" and the hyphen after "Renvidex".
        Assert.Equal(deviceType, Assert.Single(results).Device.DeviceType);
    }

    [Fact]
    public async Task UnreachableKnownDeviceIsNotFound()
    {
        // No MdnsStandIn is started for this address, so the probe gets no answer.
        var (_, results) = await DiscoverAsync("127.0.0.39", MpxType);

        var result = Assert.Single(results);
        // With no answer, the address serves as both the permanent id and the unique id.
        Assert.Equal((DevicePresenceStatus.NotFound, "127.0.0.39", "127.0.0.39"), (result.Status, result.PermanentId, result.Device.UniqueId));
        Assert.Null(result.Information);
    }

    [Fact]
    public async Task PassiveBrowsingOnInterfaceReportsWorkplaceDevice()
    {
        MdnsStandIn.EnsureBuilt();
        // Declared outside the try so the finally can dispose the process even when discovery
        // fails or times out.
        MdnsStandIn? device = null;
        try
        {
            // No known device: the device can only come from the multicast browse that the first
            // discovery window starts, inside a private network namespace.
            var (_, results) = await DiscoverAsync(null, serviceTypes: null, subscribe => NetworkNamespace.Run(() =>
            {
                // "--multicast" makes the device reachable by the multicast browse. Its address
                // differs from the interface address 127.0.0.1.
                device = MdnsStandIn.Start(IPAddress.Parse("127.0.0.41"), "--multicast",
                    "--service", "_welvitec-wpdiscovery._tcp.local", "--instance", "Desk 9", "--host", "wp-9.local", "--txt", "serial=WP-9");
                // Subscribing inside the namespace means the discovery window, and the browse it
                // starts, run there too.
                subscribe();
            }), [new NetworkInformation { Id = "lo-id", Name = "lo", IpAddress = "127.0.0.1" }]);

            var result = Assert.Single(results);
            // IpAddress is the device's own address, not the interface's.
            Assert.Equal((DevicePresenceStatus.Present, "MDNS-SD:WP-9", "127.0.0.41"), (result.Status, result.PermanentId, result.Device.IpAddress));
            // A passive result records the name of the interface it was seen on, taken from the
            // NetworkInformation entry.
            Assert.Equal(("lo", "MDNS-SD"), (result.Device.BasicAttributes["discovery.interface.name"], result.Device.ProvidedBy));
        }
        finally
        {
            device?.Dispose();
        }
    }

    /// <summary>
    /// Runs one discovery window (a known device, or interfaces for passive browsing) until the first
    /// result settles. <paramref name="runSubscribe"/> can run the subscription elsewhere, e.g. in a namespace.
    /// </summary>
    private static async Task<(MdnsDiscovery Module, List<DiscoveredDeviceResult> Results)> DiscoverAsync(
        string? address, string? serviceTypes, Action<Action>? runSubscribe = null, NetworkInformation[]? interfaces = null)
    {
        var module = new MdnsDiscovery();
        // A null entry fails the type test in TestConfiguration.Get, so the module receives its
        // own default. That is how serviceTypes: null selects the default service types.
        var settings = new Dictionary<string, object?> { ["ServiceType"] = serviceTypes };
        await module.InitializeAsync(new DiscoveryModuleContext
        {
            Logger = new LoggerConfiguration().CreateLogger(),
            Configuration = new TestConfiguration(settings),
            KnownDevices = address == null ? [] : [new KnownDeviceEntry(address, "stand-in")],
            NetworkInterfaces = interfaces ?? [],
        }, CancellationToken.None);

        // Results are locked because OnNext may arrive on another thread than the asserts.
        var results = new List<DiscoveredDeviceResult>();
        // first completes on the first result. completed ends with the stream, either by
        // completion or by error.
        var first = new TaskCompletionSource();
        var completed = new TaskCompletionSource();
        // The 20-second window is only an upper bound; it is cancelled explicitly once a result
        // has arrived.
        using var window = new CancellationTokenSource(TimeSpan.FromSeconds(20));
        IDisposable? subscription = null;
        (runSubscribe ?? (subscribe => subscribe()))(() => subscription = module.StartDiscovery(window.Token).Subscribe(
            r => { lock (results) { results.Add(r); } first.TrySetResult(); },
            e => completed.TrySetException(e),
            () => completed.TrySetResult()));
        // The subscription is assigned inside the callback, so it is disposed only when the method
        // returns.
        using var _ = subscription;

        // If no result arrives within 15 seconds, WaitAsync throws and the test fails.
        await first.Task.WaitAsync(TimeSpan.FromSeconds(15));
        // Give a second result (which should not come) a moment, then close the window.
        await Task.Delay(200);
        // Cancelling the window must end the stream. The next wait rethrows an OnError exception,
        // or times out if the stream never completes.
        await window.CancelAsync();
        await completed.Task.WaitAsync(TimeSpan.FromSeconds(10));
        // The module is shut down after the stream completes but is still returned, because tests
        // call CreateDeviceModel on it.
        await module.ShutdownAsync(CancellationToken.None);
        return (module, results);
    }

    /// <summary>
    /// In-memory configuration. SetAsync writes into the same dictionary that Get reads.
    /// </summary>
    private sealed class TestConfiguration(Dictionary<string, object?> values) : IModuleConfiguration
    {
        public string ModuleName => "MDNS-SD";

        /// <summary>
        /// A missing key, a null value or a value of another type all return defaultValue.
        /// </summary>
        public T Get<T>(string key, T defaultValue = default!) =>
            values.TryGetValue(key, out var value) && value is T typed ? typed : defaultValue;

        public Task<T> GetAsync<T>(string key, T defaultValue = default!, CancellationToken cancellationToken = default) =>
            Task.FromResult(Get(key, defaultValue));

        public Task SetAsync<T>(string key, T value, CancellationToken cancellationToken = default)
        {
            values[key] = value;
            return Task.CompletedTask;
        }

        /// <summary>
        /// Each value is JSON-serialised: the string x becomes "x" with quotes, and null becomes
        /// null.
        /// </summary>
        public Task<Dictionary<string, string>> GetAllAsync(CancellationToken cancellationToken = default) =>
            Task.FromResult(values.ToDictionary(kv => kv.Key, kv => JsonSerializer.Serialize(kv.Value)));
    }
}
