using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Welvitec.CmdPipe.BOA2;
using Welvitec.CmdPipe.BOA2.DeviceDiscovery;

namespace RenvidexDevice;

/// <summary>
/// Runs every device of a <see cref="StandInConfig"/>: for each device that is not Proxied, a UDP
/// discovery responder on Address:UdpPort and a BOA listener on Address:BoaPort. Addresses must be
/// loopback. Proxy ports opened by service 4162 are listeners on the proxy device's address that
/// serve the target device until service 4163 closes them.
/// </summary>
public sealed class RenvidexStandIn : IAsyncDisposable
{
    private const int ServiceGetAttribute = 3;
    private const int AttributeAllDeviceInfo = 32768;
    private const int AttributeDiscoveredServers = 32780;
    private const int ServiceRequestProxyPort = 4162;
    private const int ServiceReleaseProxyPort = 4163;

    private readonly StandInConfig config;
    private readonly TextWriter log;
    private readonly CancellationTokenSource stopping = new();
    private readonly List<UdpClient> udpClients = [];
    private readonly List<TcpListener> listeners = [];
    private readonly ConcurrentDictionary<(string Proxy, string Target), TcpListener> proxyPorts = new();
    private readonly ConcurrentBag<Task> loops = [];

    private RenvidexStandIn(StandInConfig config, TextWriter log)
    {
        this.config = config;
        this.log = log;
    }

    public static Task<RenvidexStandIn> StartAsync(StandInConfig config, TextWriter? log = null)
    {
        var standIn = new RenvidexStandIn(config, log ?? TextWriter.Null);
        try
        {
            foreach (var device in config.Devices.Where(d => !d.Proxied))
            {
                if (!IPAddress.IsLoopback(device.IpAddress))
                {
                    throw new ArgumentException($"{device.Hostname}: {device.Address} is not a loopback address");
                }
                standIn.StartUdp(device);
                standIn.StartBoa(device, device.IpAddress, device.BoaPort, null);
            }
        }
        catch
        {
            _ = standIn.DisposeAsync();
            throw;
        }
        return Task.FromResult(standIn);
    }

    public async ValueTask DisposeAsync()
    {
        stopping.Cancel();
        foreach (var udp in udpClients) udp.Dispose();
        foreach (var listener in listeners.Concat(proxyPorts.Values)) listener.Stop();
        try
        {
            await Task.WhenAll(loops).ConfigureAwait(false);
        }
        catch (Exception)
        {
            // Loops end with the sockets closed under them.
        }
    }

    private void StartUdp(DeviceData device)
    {
        var udp = new UdpClient(new IPEndPoint(device.IpAddress, config.UdpPort));
        udpClients.Add(udp);
        log.WriteLine($"{device.Hostname} ({device.Serial}): UDP discovery on {device.Address}:{config.UdpPort}");
        loops.Add(Task.Run(async () =>
        {
            while (!stopping.IsCancellationRequested)
            {
                UdpReceiveResult datagram;
                try
                {
                    datagram = await udp.ReceiveAsync(stopping.Token);
                }
                catch (Exception) when (stopping.IsCancellationRequested)
                {
                    return;
                }
                catch (SocketException)
                {
                    continue;
                }

                var request = new ReqDataType();
                if (!request.UnpackWireBytes(datagram.Buffer))
                {
                    log.WriteLine($"{device.Hostname}: ignored {datagram.Buffer.Length}-byte datagram from {datagram.RemoteEndPoint}");
                    continue;
                }
                var answer = device.BuildDiscoveryResponse(request.IsMcast).PackWireBytes();
                await udp.SendAsync(answer, datagram.RemoteEndPoint, stopping.Token);
                log.WriteLine($"{device.Hostname}: discovery answer to {datagram.RemoteEndPoint}");
            }
        }));
    }

    /// <summary>
    /// Listens on address:port (0 picks a free port) and serves BOA as <paramref name="device"/>.
    /// </summary>
    private TcpListener StartBoa(DeviceData device, IPAddress address, int port, (string, string)? proxyKey)
    {
        var listener = new TcpListener(address, port);
        listener.Start();
        if (proxyKey is { } key) proxyPorts[key] = listener; else listeners.Add(listener);
        var boundPort = ((IPEndPoint)listener.LocalEndpoint).Port;
        log.WriteLine($"{device.Hostname} ({device.Serial}): BOA on {address}:{boundPort}");
        loops.Add(Task.Run(async () =>
        {
            while (!stopping.IsCancellationRequested)
            {
                TcpClient client;
                try
                {
                    client = await listener.AcceptTcpClientAsync(stopping.Token);
                }
                catch (Exception)
                {
                    return;
                }
                _ = Task.Run(() => ServeAsync(client, device));
            }
        }));
        return listener;
    }

    private async Task ServeAsync(TcpClient client, DeviceData device)
    {
        using (client)
        {
            var peer = client.Client.RemoteEndPoint;
            try
            {
                var session = new BoaSession(client.GetStream());
                await session.HandshakeAsync(stopping.Token);
                while (await session.ReadRequestAsync(stopping.Token) is { } request)
                {
                    var response = Handle(device, request.Request);
                    await session.WriteResponseAsync(request.TransactionId, response, stopping.Token);
                }
            }
            catch (InvalidDataException ex)
            {
                log.WriteLine($"{device.Hostname}: dropped {peer}: {ex.Message}");
            }
            catch (Exception) when (stopping.IsCancellationRequested)
            {
            }
            catch (IOException)
            {
            }
        }
    }

    /// <summary>
    /// A request is a 16-byte head (transaction type, instance, class, attribute, service) and
    /// the service's data. The response repeats the head, then a 4-byte error code and the payload.
    /// </summary>
    private byte[] Handle(DeviceData device, byte[] request)
    {
        ErrorCode error;
        byte[] payload = [];
        if (request.Length < 16)
        {
            error = ErrorCode.INSUFFICIENT_DATA;
        }
        else
        {
            var attribute = (request[10] << 8) | request[11];
            var service = (int)BoaSession.ReadUInt32(request, 12);
            (error, payload) = service switch
            {
                ServiceGetAttribute when attribute == AttributeAllDeviceInfo => (ErrorCode.SUCCESS, device.BuildDeviceInfo().PackWireBytes()),
                ServiceGetAttribute when attribute == AttributeDiscoveredServers => (ErrorCode.SUCCESS, device.BuildKnownServers(config).PackWireBytes()),
                ServiceGetAttribute => (ErrorCode.ATTRIBUTE_NOT_SUPPORTED, []),
                ServiceRequestProxyPort => OpenProxyPort(device, ReadString(request)),
                ServiceReleaseProxyPort => CloseProxyPort(device, ReadString(request)),
                _ => (ErrorCode.SERVICE_NOT_SUPPORTED, []),
            };
            log.WriteLine($"{device.Hostname}: service {service} attribute {attribute} -> {error}, {payload.Length} bytes");
        }

        var response = new byte[20 + payload.Length];
        request.AsSpan(0, Math.Min(16, request.Length)).CopyTo(response);
        BoaSession.WriteUInt32(response, 16, (uint)error);
        payload.CopyTo(response, 20);
        return response;
    }

    private (ErrorCode, byte[]) OpenProxyPort(DeviceData proxy, string? hostname)
    {
        var target = hostname is null ? null : config.FindByHostname(hostname);
        if (target is null || !proxy.KnownServers.Contains(target.Hostname, StringComparer.OrdinalIgnoreCase))
        {
            return (ErrorCode.OBJECT_DOES_NOT_EXIST, []);
        }
        var key = (proxy.Address, target.Hostname.ToLowerInvariant());
        var listener = proxyPorts.TryGetValue(key, out var open) ? open : StartBoa(target, proxy.IpAddress, 0, key);
        var port = ((IPEndPoint)listener.LocalEndpoint).Port;
        return (ErrorCode.SUCCESS, [(byte)(port >> 8), (byte)port]);
    }

    private (ErrorCode, byte[]) CloseProxyPort(DeviceData proxy, string? hostname)
    {
        if (hostname is null || !proxyPorts.TryRemove((proxy.Address, hostname.ToLowerInvariant()), out var listener))
        {
            return (ErrorCode.OBJECT_DOES_NOT_EXIST, []);
        }
        log.WriteLine($"{proxy.Hostname}: closing proxy port {((IPEndPoint)listener.LocalEndpoint).Port} for {hostname}");
        listener.Stop();
        return (ErrorCode.SUCCESS, []);
    }

    /// <summary>Service data: a 4-byte length counting a trailing zero, then UTF-8 text.</summary>
    private static string? ReadString(byte[] request)
    {
        if (request.Length < 20) return null;
        var length = (int)BoaSession.ReadUInt32(request, 16);
        if (length < 1 || 20 + length > request.Length) return null;
        return Encoding.UTF8.GetString(request, 20, length - 1);
    }
}
