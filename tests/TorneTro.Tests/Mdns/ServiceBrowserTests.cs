using System.Diagnostics;
using System.Net;
using Welvitec.Mdns;

namespace TorneTro.Tests.Mdns;

public class ServiceBrowserTests
{
    private const string MpxType = "_bwp-tinfo._tcp.local";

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

        // The type is given with a trailing dot here; the reported instance names carry none.
        var instances = await ServiceBrowser.ProbeAsync(new IPEndPoint(address, MdnsClient.MdnsPort), MpxType + ".", TimeSpan.FromSeconds(3));

        var instance = Assert.Single(instances);
        // The dot inside the instance label is kept as part of the name.
        Assert.Equal("Lab MPX.East._bwp-tinfo._tcp.local", instance.InstanceName);
        Assert.Equal(("mpx-lab.local", (ushort)2323, address), (instance.HostName, instance.Port, instance.IPv4Address));
        Assert.Equal("S-100", instance.TxtRecords["serial"]);
        // TXT keys are looked up without regard to case.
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
        // The lower bound leaves 50 ms of slack below the 300 ms time-out.
        Assert.InRange(watch.Elapsed, TimeSpan.FromMilliseconds(250), TimeSpan.FromSeconds(3));
        // Nothing listens on this address: the refusal ends the probe at once.
        Assert.Empty(await ServiceBrowser.ProbeAsync(new IPEndPoint(IPAddress.Parse("127.0.0.23"), MdnsClient.MdnsPort), MpxType, TimeSpan.FromSeconds(3)));
    }
}
