// RenvidexDevice: a stand-in for one or more Renvidex devices on loopback (127.0.0.x) addresses.
// It answers the Renvidex UDP discovery request and speaks BOA over TCP (nonce handshake,
// HMAC-SHA1 header and footer) the way Welvitec.Boa's client expects: GET 32768 (DeviceInfo),
// GET 32780 (known servers), and services 4162/4163 to open and close proxy ports to the devices
// it knows. Every answer is packed with the Welvitec.CmdPipe.BOA2 types from the JSON file given.
//
//   dotnet run --project stubs/RenvidexDevice -- stubs/RenvidexDevice/devices.json [--udp-port N]
using RenvidexDevice;

if (args.Length == 0 || args[0] is "-h" or "--help")
{
    Console.Error.WriteLine("usage: RenvidexDevice <devices.json> [--udp-port N]");
    return 2;
}

var config = StandInConfig.Load(args[0]);
var portIndex = Array.IndexOf(args, "--udp-port");
if (portIndex > 0 && portIndex + 1 < args.Length)
{
    config.UdpPort = int.Parse(args[portIndex + 1]);
}

await using var standIn = await RenvidexStandIn.StartAsync(config, Console.Out);
var stop = new TaskCompletionSource();
Console.CancelKeyPress += (_, e) => { e.Cancel = true; stop.TrySetResult(); };
AppDomain.CurrentDomain.ProcessExit += (_, _) => stop.TrySetResult();
Console.WriteLine("RenvidexDevice running; Ctrl+C stops it.");
await stop.Task;
return 0;
