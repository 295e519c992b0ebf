using System.Net;
using System.Net.Sockets;
using RenvidexDevice;
using Welvitec.Boa;
using Welvitec.CmdPipe.BOA2.Device;

namespace TorneTro.Tests.Renvidex;

public class BoaClientTests
{
    [Fact]
    public async Task HandshakeThenGetDeviceInfoAndKnownServers()
    {
        var (net, udpPort) = RenvidexTestBed.NewBlock();
        // core-1 lists core-2 as a known server, and the .3 address asserted below can only come
        // from the second device's entry.
        await using var standIn = await RenvidexTestBed.StartAsync(udpPort,
            new DeviceData { Address = net + "2", Hostname = "core-1", Serial = "RVX-77", Model = "Core", KnownServers = ["core-2"] },
            new DeviceData { Address = net + "3", Hostname = "core-2", Serial = "RVX-78" });

        await using var client = new BoaClient(timeoutSeconds: 2);
        await client.ConnectAsync(IPAddress.Parse(net + "2"));
        // Both reads go over the one connection opened above; the payload for 32768 is decoded as
        // DeviceInfo and the one for 32780 as a list of discovered devices.
        var info = await client.GetDeviceAttributeAsync(32768);
        var servers = await client.GetDeviceAttributeAsync(32780);

        Assert.True(info.IsOk);
        var deviceInfo = new DeviceInfo();
        Assert.True(deviceInfo.UnpackWireBytes(info.Payload!));
        Assert.Equal(("RVX-77", "Core"), (deviceInfo.MyDeviceInfo.SerialNumber, deviceInfo.MyDeviceInfo.DeviceModelName));
        var list = new Welvitec.CmdPipe.BOA2.ListAttribute<Welvitec.CmdPipe.BOA2.DeviceDiscovery.DiscoveredDevice>();
        Assert.True(list.UnpackWireBytes(servers.Payload!));
        // Single() also requires that exactly one known server came back.
        Assert.Equal((net + "3", "core-2"), (list.Value.Single().Ip, list.Value.Single().Hostname));
    }

    [Fact]
    public async Task AttributeReadIsSentAsGet()
    {
        var (net, udpPort) = RenvidexTestBed.NewBlock();
        await using var standIn = await RenvidexTestBed.StartAsync(udpPort, new DeviceData { Address = net + "2", Hostname = "core-1", Serial = "RVX-77" });

        await using var client = new BoaClient(timeoutSeconds: 2);
        await client.ConnectAsync(IPAddress.Parse(net + "2"));
        var info = await client.GetDeviceAttributeAsync(32768);

        // The device repeats the request head in its answer; transaction type 1 is GET.
        Assert.Equal(new byte[] { 0, 0, 0, 1 }, info.RawResponse![..4]);
    }

    /// <summary>
    /// Responses pass a relay that alters them: a header byte changed in transit, or the first
    /// (authentic) response replayed as the answer to the second request.
    /// </summary>
    [Theory]
    [InlineData("tamper", 0, "Invalid BOA response header.")]
    [InlineData("replay", 1, "BOA response nonce validation failed.")]
    public async Task AlteredResponseIsRefused(string alteration, int failingRequest, string message)
    {
        var (net, udpPort) = RenvidexTestBed.NewBlock();
        await using var standIn = await RenvidexTestBed.StartAsync(udpPort,
            new DeviceData { Address = net + "2", Hostname = "core-1", Serial = "RVX-77" });
        // Holds a copy of the first frame passed back, so it can be replayed as the second answer.
        byte[]? firstFrame = null;
        // The relay listens on .1 and forwards to port 61451 on .2, and the client connects to the
        // relay instead of the device.
        var relay = StartRelay(new IPEndPoint(IPAddress.Parse(net + "2"), 61451), IPAddress.Parse(net + "1"), (index, frame) =>
        {
            // Tamper flips the low bit of byte 20 in every frame, so even the first answer arrives
            // altered and failingRequest is 0; the seed is not touched.
            if (alteration == "tamper") frame[20] ^= 0x01;
            if (index == 0) firstFrame = (byte[])frame.Clone();
            // Replay answers request 1 with an exact copy of the authentic frame 0, so the refusal
            // is the nonce message rather than the header one.
            return alteration == "replay" && index == 1 ? firstFrame! : frame;
        });

        await using var client = new BoaClient(timeoutSeconds: 2);
        await client.ConnectAsync(relay.Address, relay.Port);
        // Requests before failingRequest must succeed, so in the replay case frame 0 is accepted
        // before its copy is refused.
        for (var i = 0; i < failingRequest; i++)
        {
            Assert.True((await client.GetDeviceAttributeAsync(32768)).IsOk);
        }

        var ex = await Assert.ThrowsAsync<InvalidOperationException>(() => client.GetDeviceAttributeAsync(32768));
        Assert.Equal(message, ex.Message);
    }

    [Fact]
    public async Task PeerThatNeverSendsItsSeedTimesOutTheConnect()
    {
        var (net, _) = RenvidexTestBed.NewBlock();
        // Port 0 takes a free port; the listener accepts connections but nothing ever reads or
        // writes on them, so no seed is sent.
        var silent = new TcpListener(IPAddress.Parse(net + "5"), 0);
        silent.Start();
        try
        {
            await using var client = new BoaClient(timeoutSeconds: 1);
            var connect = client.ConnectAsync(IPAddress.Parse(net + "5"), ((IPEndPoint)silent.LocalEndpoint).Port);

            // WhenAny against a 5 s delay bounds the wait: connect must finish on its own, which
            // the 1 s client timeout should cause well before that.
            Assert.Same(connect, await Task.WhenAny(connect, Task.Delay(TimeSpan.FromSeconds(5))));
            // ThrowsAnyAsync also accepts derived types such as TaskCanceledException.
            await Assert.ThrowsAnyAsync<OperationCanceledException>(() => connect);
        }
        finally
        {
            silent.Stop();
        }
    }

    /// <summary>
    /// Forwards one connection to target; the 8-byte seed passes as is, and each BOA frame from
    /// the target goes through alter(index, frame) on its way back.
    /// </summary>
    private static IPEndPoint StartRelay(IPEndPoint target, IPAddress bindAddress, Func<int, byte[], byte[]> alter)
    {
        var listener = new TcpListener(bindAddress, 0);
        listener.Start();
        _ = Task.Run(async () =>
        {
            using var inbound = await listener.AcceptTcpClientAsync();
            // Stopping the listener after one accept makes the relay serve a single connection.
            listener.Stop();
            using var outbound = new TcpClient();
            await outbound.ConnectAsync(target);
            var fromClient = inbound.GetStream();
            var toDevice = outbound.GetStream();
            // Client-to-device bytes are copied unaltered in the background; only the
            // device-to-client direction is parsed into frames.
            _ = fromClient.CopyToAsync(toDevice);
            try
            {
                var seed = new byte[8];
                // The 8-byte seed comes before any frame and must be forwarded first, or the first
                // header read would start at the wrong offset.
                await toDevice.ReadExactlyAsync(seed);
                await fromClient.WriteAsync(seed);
                for (var index = 0; ; index++)
                {
                    var header = new byte[76];
                    await toDevice.ReadExactlyAsync(header);
                    // Bytes 4 to 7 hold the whole frame length big-endian, header included: 00 00
                    // 00 64 gives 100, so 24 more bytes follow the 76-byte header.
                    var length = (header[4] << 24) | (header[5] << 16) | (header[6] << 8) | header[7];
                    var frame = new byte[length];
                    header.CopyTo(frame, 0);
                    await toDevice.ReadExactlyAsync(frame.AsMemory(76));
                    // alter sees frame indexes counting from 0, and whatever array it returns is
                    // what the client receives.
                    await fromClient.WriteAsync(alter(index, frame));
                }
            }
            catch (Exception)
            {
                // Either side closed.
            }
        });
        return (IPEndPoint)listener.LocalEndpoint;
    }
}
