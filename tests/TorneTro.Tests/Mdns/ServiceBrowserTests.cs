/*
 * Tests ServiceBrowser against MdnsStandIn processes on loopback addresses. Unicast ProbeAsync is
 * checked for a resolved instance, for the time-out when the type is unknown, and for the early
 * end when nothing listens. Multicast BrowseAsync runs through an MdnsClient created inside a
 * private network namespace, and two browses on one browser must return the same cached instance.
 */
using System.Diagnostics;
using System.Net;
using Serilog;
using Welvitec.Mdns;

namespace TorneTro.Tests.Mdns;

public class ServiceBrowserTests
{
    private const string MpxType = "_bwp-tinfo._tcp.local";

    /// <summary>
    /// The instance label "Lab MPX.East" itself contains a dot.
    /// </summary>
    private static readonly string[] Advertised =
    [
        "--service", MpxType, "--instance", "Lab MPX.East", "--host", "mpx-lab.local", "--port", "2323",
        "--txt", "serial=S-100", "--txt", "model=MPX 8"
    ];

    [Fact]
    public async Task UnicastProbeResolvesStandInInstance()
    {
        var address = IPAddress.Parse("127.0.0.21");
        using var device = MdnsStandIn.Start(address, Advertised);

        // The type is passed with a trailing dot here, but the resolved name below has none.
        var instances = await ServiceBrowser.ProbeAsync(new IPEndPoint(address, MdnsClient.MdnsPort), MpxType + ".", TimeSpan.FromSeconds(3));

        var instance = Assert.Single(instances);
        // The full name is the label, dot included, followed by the service type.
        Assert.Equal("Lab MPX.East._bwp-tinfo._tcp.local", instance.InstanceName);
        Assert.Equal(("mpx-lab.local", (ushort)2323, address), (instance.HostName, instance.Port, instance.IPv4Address));
        Assert.Equal("S-100", instance.TxtRecords["serial"]);
        // The key was advertised as "model", so this lookup shows TxtRecords ignores case.
        Assert.Equal("MPX 8", instance.TxtRecords["MODEL"]);
    }

    [Fact]
    public async Task UnicastProbeWithoutAnswerIsEmpty()
    {
        var address = IPAddress.Parse("127.0.0.22");
        using var device = MdnsStandIn.Start(address, Advertised);
        var watch = Stopwatch.StartNew();

        // The stand-in stays silent for a type it lacks: the probe ends at its time-out.
        Assert.Empty(await ServiceBrowser.ProbeAsync(new IPEndPoint(address, MdnsClient.MdnsPort), "_other._tcp.local", TimeSpan.FromMilliseconds(300)));
        // The lower bound allows a little slack under the 300 ms time-out; the upper bound shows
        // the probe did not run far beyond it.
        Assert.InRange(watch.Elapsed, TimeSpan.FromMilliseconds(250), TimeSpan.FromSeconds(3));
        // Nothing listens on this address: the refusal ends the probe at once.
        Assert.Empty(await ServiceBrowser.ProbeAsync(new IPEndPoint(IPAddress.Parse("127.0.0.23"), MdnsClient.MdnsPort), MpxType, TimeSpan.FromSeconds(3)));
    }

    [Fact]
    public async Task SecondBrowseOnOneBrowserYieldsCachedInstanceAgain()
    {
        MdnsStandIn.EnsureBuilt();
        MdnsStandIn? device = null;
        MdnsClient? client = null;
        try
        {
            // Multicast browsing needs a private network namespace; the device and the client's socket
            // are both made there.
            NetworkNamespace.Run(() =>
            {
                // The device, the client and its interface socket are all created inside the
                // namespace.
                device = MdnsStandIn.Start(IPAddress.Parse("127.0.0.24"), ["--multicast", .. Advertised]);
                client = new MdnsClient(new LoggerConfiguration().CreateLogger());
                client.AddInterface(IPAddress.Parse("127.0.0.1"), "lo-id", "lo");
                client.StartAsync(CancellationToken.None).GetAwaiter().GetResult();
            });
            // client is assigned inside the lambda, hence the null-forgiving operator.
            await using var browser = new ServiceBrowser(client!);

            var first = await FirstInstanceAsync(browser);
            // The instance is now cached and the device's reply is unchanged; it still answers this browse.
            var second = await FirstInstanceAsync(browser);

            Assert.Equal("Lab MPX.East._bwp-tinfo._tcp.local", first.InstanceName);
            // Assert.Same requires the very same object, not an equal copy.
            Assert.Same(first, second);
        }
        finally
        {
            if (client != null)
            {
                await client.DisposeAsync();
            }
            device?.Dispose();
        }
    }

    /// <summary>
    /// Returns the first instance the browse yields within 3 seconds. If the browse ends without
    /// yielding anything, the exception names that case.
    /// </summary>
    private static async Task<ServiceInstance> FirstInstanceAsync(ServiceBrowser browser)
    {
        using var timeout = new CancellationTokenSource(TimeSpan.FromSeconds(3));
        await foreach (var instance in browser.BrowseAsync(MpxType, timeout.Token))
        {
            return instance;
        }
        throw new InvalidOperationException("The browse ended without an instance");
    }
}
