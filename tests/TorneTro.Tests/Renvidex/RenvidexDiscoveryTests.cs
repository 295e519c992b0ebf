using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using RenvidexDevice;
using TorneTro.Models;
using TorneTro.Modules.Cache;
using TorneTro.Modules.Models;
using TorneTro.Tests.Mdns;

namespace TorneTro.Tests.Renvidex;

public class RenvidexDiscoveryTests
{
    /// <summary>
    /// gettid returns the Linux id of the calling thread, which is used below to name the namespace
    /// that receives veth0.
    /// </summary>
    [DllImport("libc")]
    private static extern int gettid();

    /// <summary>
    /// UDP broadcast from an interface: the module subscribes in a network namespace whose veth0
    /// (.1/24) is paired with veth1 (.2/24) in a second namespace, where the stand-in answers from
    /// .2. The block is a 127.x one (route_localnet) because the module's BOA connection is made from
    /// pool threads, which stay in the test's own namespace: there the device serves BOA on loopback .2.
    /// </summary>
    [Fact]
    public async Task BroadcastOnInterfaceFindsDevice()
    {
        var (net, udpPort) = RenvidexTestBed.NewBlock();
        var device = new DeviceData { Address = net + "2", Hostname = "core-1", Serial = "RVX-5001", Model = "Renvidex Core 12" };
        await using var boa = await RenvidexTestBed.StartAsync(udpPort, device);
        // Created inside the namespace callback, so it can't use await using and is disposed in
        // the finally block instead.
        RenvidexStandIn? answering = null;
        try
        {
            var results = await RenvidexTestBed.DiscoverAsync([], udpPort,
                interfaces: [new NetworkInformation { Id = "veth0", Name = "veth0", IpAddress = net + "1" }],
                runSubscribe: subscribe => NetworkNamespace.Run(() =>
                {
                    // Read in the outer namespace before entering the inner one, so the id is that
                    // of the thread holding the module's namespace; ip takes it where a process id
                    // goes.
                    var moduleSide = gettid();
                    NetworkNamespace.Run(() =>
                    {
                        // The pair is created from the inner namespace with veth0 pushed into the
                        // module's, so this must run before veth0 can be configured;
                        // route_localnet lets 127.x addresses work on a non-loopback link.
                        Shell($"ip link add veth1 type veth peer name veth0 netns {moduleSide} && sysctl -qw net.ipv4.conf.all.route_localnet=1 " +
                            $"&& ip addr add {net}2/24 dev veth1 && ip link set veth1 up");
                        // Bound to the subnet's broadcast address, the UDP socket hears the broadcast; replies leave from .2.
                        answering = RenvidexTestBed.StartAsync(udpPort, new DeviceData
                        {
                            Address = net + "255", Hostname = device.Hostname, Serial = device.Serial, Model = device.Model,
                        }).GetAwaiter().GetResult();
                    });
                    // veth0 only exists in this namespace once the inner step has run; it takes
                    // .1, the same address the interface entry given to the module names.
                    Shell($"sysctl -qw net.ipv4.conf.all.route_localnet=1 && ip addr add {net}1/24 dev veth0 && ip link set veth0 up");
                    // The module subscribes on this thread, so its UDP sockets are opened inside
                    // the module's namespace.
                    subscribe();
                }));

            var found = Assert.Single(results);
            Assert.Equal((DevicePresenceStatus.Present, "Renvidex:RVX-5001", net + "2"), (found.Status, found.PermanentId, found.Device.IpAddress));
            Assert.Equal(("broadcast", "veth0", "Renvidex Core 12"), (found.Device.BasicAttributes["discovery.method"],
                found.Device.BasicAttributes["discovery.interface.name"], found.Information!.ModelNumber));
        }
        finally
        {
            if (answering != null) await answering.DisposeAsync();
        }
    }

    private static void Shell(string command)
    {
        // sh -c runs the whole chain, and && stops at the first failing step, whose exit code
        // reaches the assertion.
        using var sh = Process.Start(new ProcessStartInfo("sh", ["-c", command]) { RedirectStandardError = true })!;
        // Standard error is read to the end before WaitForExit, because waiting first could block
        // if the child fills the pipe.
        var error = sh.StandardError.ReadToEnd();
        sh.WaitForExit();
        Assert.True(sh.ExitCode == 0, $"{command}: {error}");
    }

    /// <summary>
    /// A known device that knows a peer (whose BOA port is not the default) and a device behind
    /// its proxy, and reports an expander and a remote; plus a known address where nothing answers.
    /// </summary>
    [Fact]
    public async Task KnownDeviceWalkReachesPeerProxiedDeviceAndSubDevices()
    {
        var (net, udpPort) = RenvidexTestBed.NewBlock();
        // core-1 is the only probed device that answers; the walk must reach core-2, dante-1 and
        // both sub-devices from it.
        await using var standIn = await RenvidexTestBed.StartAsync(udpPort,
            new DeviceData
            {
                Address = net + "2", Hostname = "core-1", Serial = "RVX-1001", Model = "Renvidex Core 12",
                Firmware = "4.2.0.17", Category = "AUDIO_SERVER", Type = 1, SystemId = "SYS-A",
                KnownServers = ["core-2", "dante-1"],
                Capabilities = new() { ["OffersHTTPSEnable"] = true, ["OffersRSTPEnable"] = false },
                Expanders = [new SubDeviceData { Serial = "EXP-3001", Hostname = "exp-1", Type = "EXP_SMALL", Firmware = "1.4.0.3", Address = net + "20" }],
                Remotes = [new SubDeviceData { Serial = "REM-4001", Hostname = "remote-1", Type = "TEC1", Firmware = "1.1.0.9" }],
            },
            new DeviceData
            {
                Address = net + "3", BoaPort = 61461, Hostname = "core-2", Serial = "RVX-1002", Model = "Renvidex Core 8",
                Firmware = "4.1.2.5", Category = "AUDIO_SERVER", Type = 2, KnownServers = ["core-1"],
            },
            new DeviceData
            {
                Address = net + "4", Hostname = "dante-1", Serial = "RVX-2001", Model = "Renvidex Connect",
                Firmware = "2.0.1.3", Category = "INFRASTRUCTURE", Type = 1, Proxied = true,
            });

        // Nothing answers at .9, which is the known address that should come back NotFound.
        var results = await RenvidexTestBed.DiscoverAsync([net + "2", net + "9"], udpPort);
        // ToDictionary throws on a repeated UniqueId, so this also checks that core-1 is emitted
        // once even though core-2 lists it back as a known server.
        var byId = results.ToDictionary(r => r.Device.UniqueId);

        var core1 = byId[net + "2"];
        Assert.Equal((DevicePresenceStatus.Present, "Renvidex:RVX-1001"), (core1.Status, core1.PermanentId));
        Assert.Equal(("RVX-1001", "Renvidex Core 12", "4.2.0.17"),
            (core1.Information!.SerialNumber, core1.Information.ModelNumber, core1.Information.FirmwareVersion));
        Assert.Equal("probe", core1.Device.BasicAttributes["discovery.method"]);
        Assert.Equal("true", core1.Information.Capabilities["capability.OffersHTTPSEnable"]);
        // A false capability still produces an entry; only its presence is checked here.
        Assert.True(core1.Information.Capabilities.ContainsKey("capability.OffersRSTPEnable"));

        var core2 = byId[net + "3"];
        Assert.Equal((DevicePresenceStatus.Present, "Renvidex:RVX-1002", "4.1.2.5"),
            (core2.Status, core2.PermanentId, core2.Information!.FirmwareVersion));
        // core-2 is reached one hop away through core-1's known-server list, and its BOA port
        // 61461 is carried in the attributes.
        Assert.Equal(("known-server", "1", "61461"), (core2.Device.BasicAttributes["discovery.method"],
            core2.Device.BasicAttributes["discovery.depth"], core2.Device.BasicAttributes["renvidex.port"]));

        var dante = byId[net + "4"];
        Assert.Equal((DevicePresenceStatus.Present, "Renvidex:RVX-2001", "Renvidex Connect"),
            (dante.Status, dante.PermanentId, dante.Information!.ModelNumber));
        Assert.Equal(("proxy", net + "2", "Renvidex:RVX-1001"), (dante.Device.BasicAttributes["discovery.method"],
            dante.Device.BasicAttributes["proxy.server.ip"], dante.Device.BasicAttributes["proxy.server.permanentId"]));

        // The expander has its own address and is keyed by it; the remote has none and is keyed by
        // its permanent id.
        var expander = byId[net + "20"];
        Assert.Equal(("Renvidex:EXP-3001", "expander", "1.4.0.3"),
            (expander.PermanentId, expander.Device.BasicAttributes["discovery.method"], expander.Information!.FirmwareVersion));
        Assert.Equal("Renvidex:RVX-1001", expander.Device.BasicAttributes["discovery.parent.permanentId"]);
        var remote = byId["Renvidex:REM-4001"];
        Assert.Equal(("remote", "remote-1"), (remote.Device.BasicAttributes["discovery.method"], remote.Device.Hostname));

        Assert.Equal(DevicePresenceStatus.NotFound, byId[net + "9"].Status);
        // The six results are the two cores, the proxied device, the expander, the remote and the
        // NotFound entry for .9.
        Assert.Equal(6, results.Count);
    }

    [Fact]
    public async Task DeviceThatAnswersDiscoveryButNotBoaIsNoData()
    {
        var (net, udpPort) = RenvidexTestBed.NewBlock();
        // Answers the UDP probe with a BOA port that nothing listens on.
        var device = new DeviceData { Address = net + "2", BoaPort = 61499, Hostname = "core-1", Serial = "RVX-1" };
        // A bare UDP socket on the device's address and test port answers a single probe; no BOA
        // listener is started.
        using var udp = new UdpClient(new IPEndPoint(device.IpAddress, udpPort));
        var responder = Task.Run(async () =>
        {
            var request = await udp.ReceiveAsync();
            await udp.SendAsync(device.BuildDiscoveryResponse(false).PackWireBytes(), request.RemoteEndPoint);
        });

        var results = await RenvidexTestBed.DiscoverAsync([net + "2"], udpPort);

        // The responder only finishes after a probe arrives, so awaiting it confirms the module
        // sent one.
        await responder;
        var only = Assert.Single(results);
        // Without BOA data there is no serial, and the permanent id falls back to the IP address.
        Assert.Equal((DevicePresenceStatus.NoData, net + "2"), (only.Status, only.PermanentId));
    }

    [Theory]
    [InlineData("true", new[] { "Renvidex:RVX-1", "Renvidex:RVX-2", "Renvidex:RVX-3" })]
    [InlineData("false", new[] { "Renvidex:RVX-1", "Renvidex:RVX-2" })]
    public async Task ServerBehindProxyIsReachedOnlyWithProxyDiscovery(string enableProxy, string[] expected)
    {
        var (net, udpPort) = RenvidexTestBed.NewBlock();
        // core-1 lists both servers, but tc-1 is marked Proxied and so can only be reached through
        // core-1's proxy.
        await using var standIn = await RenvidexTestBed.StartAsync(udpPort,
            new DeviceData { Address = net + "2", Hostname = "core-1", Serial = "RVX-1", KnownServers = ["core-2", "tc-1"] },
            new DeviceData { Address = net + "3", Hostname = "core-2", Serial = "RVX-2", Type = 2 },
            new DeviceData { Address = net + "4", Hostname = "tc-1", Serial = "RVX-3", Category = "AUDIO_SERVER", Type = 16, Proxied = true });

        // The setting is passed as text and converted by the test configuration.
        var results = await RenvidexTestBed.DiscoverAsync([net + "2"], udpPort,
            new() { ["EnableProxyDiscovery"] = enableProxy });

        // Order() sorts the ids so emission order doesn't matter; the expected arrays are already
        // sorted.
        Assert.Equal(expected, results.Select(r => r.PermanentId).Order());
    }
}
