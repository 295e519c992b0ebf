// MdnsDevice: a stand-in for a Welvitec mDNS device (MPX / Workplace), for tests and local runs.
// It binds only to the loopback address it is given (127.0.0.x) and answers, from its arguments:
//  - DNS-SD queries on UDP <address>:5353 for its service types (PTR, with SRV, TXT and A records):
//    a query from an ephemeral port (the unicast probe) gets a unicast reply with the query's id;
//  - with --multicast, queries to 224.0.0.251:5353 on the loopback interface, answered by multicast
//    (only where a multicast route exists, e.g. in a network namespace made for the purpose);
//  - on TCP <address>:<banner-port> the connection banner an MPX device sends: telnet negotiation,
//    then its "Key: value" lines.
//
// Usage:
//   MdnsDevice --address 127.0.0.20 --service _bwp-tinfo._tcp.local --instance "MPX Lab"
//              --host mpx-lab.local [--port 23] [--txt key=value]... [--ttl 120]
//              [--banner-port 23] [--banner-line "Serial Number: ABC123"]... [--banner-file path]
//              [--multicast]
// --service may be given more than once (one PTR per type, same instance, host and TXT).
// Without --banner-line/--banner-file no TCP banner is served. Prints "ready" once listening.

using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Text;

var options = Options.Parse(args);
if (options == null)
{
    Console.Error.WriteLine("usage: MdnsDevice --address 127.0.0.x --service TYPE --instance NAME --host HOST [--port N] [--txt k=v]... [--ttl S] [--banner-port N] [--banner-line L]... [--banner-file F] [--multicast]");
    return 2;
}

using var cts = new CancellationTokenSource();
Console.CancelKeyPress += (_, e) => { e.Cancel = true; cts.Cancel(); };
AppDomain.CurrentDomain.ProcessExit += (_, _) => cts.Cancel();

var responder = new Responder(options);
var tasks = new List<Task>();

using var unicast = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
unicast.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
unicast.Bind(new IPEndPoint(options.Address, Responder.MdnsPort));
// This stub sends nothing until a query arrives: no probe, no announcement at start and no goodbye
// at exit. An mDNS responder sends these on its own.
tasks.Add(responder.ServeAsync(unicast, unicast, fromGroup: false, cts.Token));

Socket? group = null;
if (options.Multicast)
{
    var index = LoopbackIndex(options.Address);
    group = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
    group.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
    group.Bind(new IPEndPoint(Responder.Group, Responder.MdnsPort));
    group.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.AddMembership, new MulticastOption(Responder.Group, index));
    unicast.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastInterface, IPAddress.HostToNetworkOrder(index));
    unicast.SetSocketOption(SocketOptionLevel.IP, SocketOptionName.MulticastTimeToLive, 255);
    tasks.Add(responder.ServeAsync(group, unicast, fromGroup: true, cts.Token));
}

TcpListener? banner = null;
if (options.Banner != null)
{
    banner = new TcpListener(options.Address, options.BannerPort);
    banner.Start();
    tasks.Add(ServeBannerAsync(banner, options.Banner, cts.Token));
}

Console.WriteLine($"MdnsDevice ready on {options.Address}: udp 5353{(options.Multicast ? " + 224.0.0.251" : "")}" +
                  $"{(banner != null ? $", tcp {options.BannerPort}" : "")}; services {string.Join(", ", options.Services)}");
try
{
    await Task.WhenAll(tasks);
}
catch (OperationCanceledException)
{
}
group?.Dispose();
banner?.Stop();
return 0;

static int LoopbackIndex(IPAddress address)
{
    foreach (var nic in NetworkInterface.GetAllNetworkInterfaces())
    {
        if (nic.NetworkInterfaceType == NetworkInterfaceType.Loopback)
        {
            return nic.GetIPProperties().GetIPv4Properties().Index;
        }
    }
    throw new InvalidOperationException($"No loopback interface for {address}");
}

static async Task ServeBannerAsync(TcpListener listener, string text, CancellationToken ct)
{
    // IAC WILL ECHO, IAC WILL SUPPRESS-GO-AHEAD, as a telnet server opens with.
    byte[] negotiation = [255, 251, 1, 255, 251, 3];
    var body = Encoding.UTF8.GetBytes(text.Replace("\r\n", "\n").Replace("\n", "\r\n"));
    while (!ct.IsCancellationRequested)
    {
        var client = await listener.AcceptTcpClientAsync(ct);
        _ = Task.Run(async () =>
        {
            using (client)
            {
                try
                {
                    var stream = client.GetStream();
                    await stream.WriteAsync(negotiation, ct);
                    await stream.WriteAsync(body, ct);
                    Console.WriteLine($"banner sent to {client.Client.RemoteEndPoint}");
                    // Like a device waiting at its prompt: hold the line until the client leaves.
                    var sink = new byte[256];
                    using var idle = CancellationTokenSource.CreateLinkedTokenSource(ct);
                    idle.CancelAfter(TimeSpan.FromSeconds(30));
                    while (await stream.ReadAsync(sink, idle.Token) > 0)
                    {
                    }
                }
                catch (Exception ex) when (ex is IOException or SocketException or OperationCanceledException)
                {
                }
            }
        }, ct);
    }
}

internal sealed record Options(
    IPAddress Address, List<string> Services, string Instance, string Host, ushort Port,
    List<string> Txt, uint Ttl, int BannerPort, string? Banner, bool Multicast)
{
    public static Options? Parse(string[] args)
    {
        IPAddress? address = null;
        var services = new List<string>();
        var txt = new List<string>();
        var bannerLines = new List<string>();
        string? instance = null, host = null, bannerFile = null;
        ushort port = 23;
        uint ttl = 120;
        var bannerPort = 23;
        var multicast = false;

        for (var i = 0; i < args.Length; i++)
        {
            string Next() => i + 1 < args.Length ? args[++i] : throw new ArgumentException($"{args[i]} needs a value");
            switch (args[i])
            {
                case "--address": address = IPAddress.Parse(Next()); break;
                case "--service": services.Add(Next().TrimEnd('.')); break;
                case "--instance": instance = Next(); break;
                case "--host": host = Next().TrimEnd('.'); break;
                case "--port": port = ushort.Parse(Next()); break;
                case "--txt": txt.Add(Next()); break;
                case "--ttl": ttl = uint.Parse(Next()); break;
                case "--banner-port": bannerPort = int.Parse(Next()); break;
                case "--banner-line": bannerLines.Add(Next()); break;
                case "--banner-file": bannerFile = Next(); break;
                case "--multicast": multicast = true; break;
                default: Console.Error.WriteLine($"unknown argument {args[i]}"); return null;
            }
        }

        if (address == null || services.Count == 0 || instance == null || host == null)
        {
            return null;
        }

        var bytes = address.GetAddressBytes();
        if (address.AddressFamily != AddressFamily.InterNetwork || bytes[0] != 127)
        {
            Console.Error.WriteLine($"{address} is not a loopback address (127.0.0.0/8)");
            return null;
        }

        string? banner = bannerFile != null ? File.ReadAllText(bannerFile)
            : bannerLines.Count > 0 ? string.Join("\n", bannerLines) + "\n" : null;
        return new Options(address, services, instance, host, port, txt, ttl, bannerPort, banner, multicast);
    }
}

/// <summary>Reads queries and writes DNS-SD answers (RFC 6762/6763) from the device's options.</summary>
internal sealed class Responder(Options options)
{
    public const int MdnsPort = 5353;
    public static readonly IPAddress Group = IPAddress.Parse("224.0.0.251");
    private const ushort PTR = 12, TXT = 16, SRV = 33, A = 1, ANY = 255, IN = 1;

    public async Task ServeAsync(Socket receive, Socket send, bool fromGroup, CancellationToken ct)
    {
        var buffer = new byte[9000];
        EndPoint any = new IPEndPoint(IPAddress.Any, 0);
        while (!ct.IsCancellationRequested)
        {
            var result = await receive.ReceiveFromAsync(buffer, SocketFlags.None, any, ct);
            var from = (IPEndPoint)result.RemoteEndPoint;
            byte[]? reply;
            try
            {
                reply = Answer(buffer.AsSpan(0, result.ReceivedBytes), legacyUnicast: from.Port != MdnsPort, out var unicastAsked);
                if (reply == null)
                {
                    continue;
                }
                var to = fromGroup && from.Port == MdnsPort && !unicastAsked ? new IPEndPoint(Group, MdnsPort) : from;
                await send.SendToAsync(reply, SocketFlags.None, to, ct);
                Console.WriteLine($"answered query from {from} -> {to}");
            }
            catch (Exception ex) when (ex is IndexOutOfRangeException or ArgumentOutOfRangeException or FormatException)
            {
                Console.WriteLine($"ignored malformed packet from {from}");
            }
        }
    }

    /// <summary>Builds the reply to a query, or null when it is a response or asks nothing this device has.</summary>
    private byte[]? Answer(ReadOnlySpan<byte> query, bool legacyUnicast, out bool unicastAsked)
    {
        unicastAsked = false;
        if (query.Length < 12 || (query[2] & 0x80) != 0)
        {
            return null;
        }

        var id = (ushort)(query[0] << 8 | query[1]);
        // Only the question section is read; known answers carried by the query are ignored, so
        // every match is answered. An mDNS responder instead leaves out records that the querier
        // already lists with enough TTL left.
        int qdCount = query[4] << 8 | query[5];
        var at = 12;
        var questions = new List<(string Name, ushort Type, ushort Class)>();
        for (var q = 0; q < qdCount; q++)
        {
            var name = ReadName(query, ref at);
            var type = (ushort)(query[at] << 8 | query[at + 1]);
            var cls = (ushort)(query[at + 2] << 8 | query[at + 3]);
            at += 4;
            questions.Add((name, type, cls));
            unicastAsked |= (cls & 0x8000) != 0;
        }

        var instanceName = new[] { options.Instance };
        var asked = false;
        var writer = new Writer();
        var answers = new List<Action>();
        var wanted = new List<string>();
        foreach (var (name, type, _) in questions)
        {
            foreach (var service in options.Services)
            {
                if (Same(name, service) && type is PTR or ANY)
                {
                    answers.Add(() => writer.Record(Labels(service), PTR, false, Ttl(legacyUnicast), w => w.Name([.. instanceName, .. Labels(service)])));
                    wanted.Add(service);
                }
                else if (Same(name, $"{options.Instance}.{service}") && type is SRV or TXT or ANY)
                {
                    wanted.Add(service);
                }
            }
            if (Same(name, options.Host) && type is A or ANY)
            {
                asked = true;
            }
        }

        if (!asked && wanted.Count == 0)
        {
            return null;
        }

        var extras = new List<Action>();
        foreach (var service in wanted.Distinct(StringComparer.OrdinalIgnoreCase))
        {
            var owner = instanceName.Concat(Labels(service)).ToArray();
            extras.Add(() => writer.Record(owner, SRV, !legacyUnicast, Ttl(legacyUnicast), w =>
            {
                w.UInt16(0);
                w.UInt16(0);
                w.UInt16(options.Port);
                w.Name(Labels(options.Host));
            }));
            // With no --txt given, this TXT record has empty rdata. DNS-SD requires a TXT record
            // to hold at least one string, which is a single zero byte when there are no keys.
            extras.Add(() => writer.Record(owner, TXT, !legacyUnicast, Ttl(legacyUnicast), w =>
            {
                foreach (var entry in options.Txt)
                {
                    var bytes = Encoding.UTF8.GetBytes(entry);
                    w.Byte((byte)bytes.Length);
                    w.Bytes(bytes);
                }
            }));
        }
        extras.Add(() => writer.Record(Labels(options.Host), A, !legacyUnicast, Ttl(legacyUnicast), w => w.Bytes(options.Address.GetAddressBytes())));

        // Header: id echoed only for a legacy unicast query (RFC 6762 §6.7), which also repeats the questions.
        writer.UInt16(legacyUnicast ? id : (ushort)0);
        writer.UInt16(0x8400); // response, authoritative
        writer.UInt16((ushort)(legacyUnicast ? questions.Count : 0));
        writer.UInt16((ushort)answers.Count);
        writer.UInt16(0);
        writer.UInt16((ushort)extras.Count);
        if (legacyUnicast)
        {
            foreach (var (name, type, cls) in questions)
            {
                writer.Name(name.Split('.'));
                writer.UInt16(type);
                writer.UInt16((ushort)(cls & 0x7FFF));
            }
        }
        answers.ForEach(a => a());
        extras.ForEach(a => a());
        return writer.ToArray();
    }

    private uint Ttl(bool legacyUnicast) => legacyUnicast ? Math.Min(options.Ttl, 10u) : options.Ttl;

    private static string[] Labels(string name) => name.Split('.', StringSplitOptions.RemoveEmptyEntries);

    private static bool Same(string a, string b) => string.Equals(a.TrimEnd('.'), b.TrimEnd('.'), StringComparison.OrdinalIgnoreCase);

    private static string ReadName(ReadOnlySpan<byte> data, ref int at)
    {
        var labels = new List<string>();
        var position = at;
        var jumps = 0;
        while (true)
        {
            int length = data[position];
            if ((length & 0xC0) == 0xC0)
            {
                if (jumps++ == 0)
                {
                    at = position + 2;
                }
                if (jumps > 32)
                {
                    throw new FormatException("compression loop");
                }
                position = (length & 0x3F) << 8 | data[position + 1];
                continue;
            }
            if (length == 0)
            {
                if (jumps == 0)
                {
                    at = position + 1;
                }
                return string.Join('.', labels);
            }
            labels.Add(Encoding.UTF8.GetString(data.Slice(position + 1, length)));
            position += 1 + length;
        }
    }

    /// <summary>Message writer with name compression (a suffix already written becomes a pointer).</summary>
    private sealed class Writer
    {
        private readonly List<byte> bytes = [];
        private readonly Dictionary<string, int> suffixes = new(StringComparer.OrdinalIgnoreCase);

        public void Byte(byte value) => bytes.Add(value);
        public void Bytes(byte[] value) => bytes.AddRange(value);
        public void UInt16(ushort value) { bytes.Add((byte)(value >> 8)); bytes.Add((byte)value); }
        public void UInt32(uint value) { UInt16((ushort)(value >> 16)); UInt16((ushort)value); }
        public byte[] ToArray() => bytes.ToArray();

        public void Name(string[] labels)
        {
            for (var i = 0; i < labels.Length; i++)
            {
                var suffix = string.Join('\u0000', labels[i..]);
                if (suffixes.TryGetValue(suffix, out var offset))
                {
                    UInt16((ushort)(0xC000 | offset));
                    return;
                }
                if (bytes.Count < 0x3FFF)
                {
                    suffixes[suffix] = bytes.Count;
                }
                var label = Encoding.UTF8.GetBytes(labels[i]);
                Byte((byte)label.Length);
                Bytes(label);
            }
            Byte(0);
        }

        public void Record(string[] owner, ushort type, bool cacheFlush, uint ttl, Action<Writer> rdata)
        {
            Name(owner);
            UInt16(type);
            UInt16((ushort)(IN | (cacheFlush ? 0x8000 : 0)));
            UInt32(ttl);
            var lengthAt = bytes.Count;
            UInt16(0);
            rdata(this);
            var length = bytes.Count - lengthAt - 2;
            bytes[lengthAt] = (byte)(length >> 8);
            bytes[lengthAt + 1] = (byte)length;
        }
    }
}
