/*
 * Lists the host's network interfaces, sorts each into one disposition (loopback, tunnel, virtual
 * adapter, link down, no IPv4 or included), and returns either the whole inventory or only the
 * included interfaces as NetworkInformation records. Both public methods go through
 * EnumerateAllInternal, which on macOS first runs networksetup to map device names to
 * hardware-port names and then calls ClassifyOne for every interface. ClassifyOne picks a display
 * name, formats the MAC, serializes extra properties to JSON and then runs an ordered chain of
 * checks. An exception during enumeration produces an empty list instead of propagating.
 */
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text.Json;
using TorneTro.Models;

namespace TorneTro.Services;

/// <summary>
/// Service for scanning and managing network interfaces.
/// </summary>
public sealed class NetworkScanner : INetworkScanner
{
    private readonly ILogger<NetworkScanner> logger;

    /// <summary>
    /// Initializes a new instance of the <see cref="NetworkScanner"/> class.
    /// </summary>
    /// <param name="logger">The logger instance.</param>
    public NetworkScanner(ILogger<NetworkScanner> logger)
    {
        this.logger = logger;
    }

    /// <summary>
    /// Scans all network interfaces that pass the bind-eligibility filter.
    /// </summary>
    /// <returns>A read-only list of the included network interfaces.</returns>
    public IReadOnlyList<NetworkInformation> ScanInterfaces()
    {
        // One timestamp is taken before the scan, so every returned item gets the same LastSeen
        // and CreatedAt value.
        var now = DateTime.UtcNow;

        // Only Included entries pass, each marked IsSelected; FilterReason is carried over, so an
        // interface with only a link-local address still appears but tagged "LinkLocalOnly".
        var interfaces = EnumerateAllInternal()
            .Where(p => p.Entry.Disposition == NetworkInterfaceDisposition.Included)
            .Select(p => new NetworkInformation
            {
                Id = p.Entry.Id,
                Name = p.Entry.Name,
                Description = p.Entry.Description,
                IpAddress = p.Entry.IpAddress,
                MacAddress = p.Entry.MacAddress,
                IsSelected = true,
                InterfaceData = p.InterfaceData,
                LastSeen = now,
                CreatedAt = now,
                FilterReason = p.Entry.FilterReason
            })
            .ToList();

        logger.LogDebug("Scanned {Count} network interfaces", interfaces.Count);
        return interfaces;
    }

    /// <summary>
    /// Enumerates every network interface on the host along with its current
    /// eligibility classification.
    /// </summary>
    /// <returns>A read-only list of inventory entries.</returns>
    public IReadOnlyList<NetworkInterfaceInventoryEntry> EnumerateInterfaceInventory()
    {
        // No filtering here: loopback, tunnel, down and address-less interfaces are all returned
        // with their dispositions, and the JSON interface data is dropped.
        return EnumerateAllInternal()
            .Select(p => p.Entry)
            .ToList();
    }

    private IReadOnlyList<InventoryEntryWithData> EnumerateAllInternal()
    {
        var results = new List<InventoryEntryWithData>();
        // The try covers the whole loop, so a failure on one interface discards the entries
        // already gathered and the caller gets an empty list.
        try
        {
            // Friendly names are looked up only on macOS; elsewhere the empty map leaves every
            // nic.Name unchanged.
            var friendlyNames = RuntimeInformation.IsOSPlatform(OSPlatform.OSX)
                ? GetMacOsFriendlyNames()
                : new Dictionary<string, string>();

            foreach (var nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                results.Add(ClassifyOne(nic, friendlyNames));
            }
        }
        catch (Exception ex)
        {
            logger.LogError(ex, "Error enumerating network interfaces");
            return Array.Empty<InventoryEntryWithData>();
        }

        return results;
    }

    private static InventoryEntryWithData ClassifyOne(NetworkInterface nic, IReadOnlyDictionary<string, string> friendlyNames)
    {
        var name = friendlyNames.TryGetValue(nic.Name, out var friendly) ? friendly : nic.Name;
        var mac = FormatMacAddress(nic.GetPhysicalAddress());
        var ipProperties = nic.GetIPProperties();
        // MAC formatting and JSON serialization run for every interface before classification,
        // whatever its disposition turns out to be.
        var interfaceData = SerializeInterfaceData(nic, ipProperties);

        NetworkInterfaceDisposition disposition;
        // An empty string, not null, is the IP for each disposition that does not assign one.
        string ipAddress = string.Empty;
        string? filterReason = null;

        // The first matching check wins, so a loopback that is up with an IPv4 address is still
        // Loopback, and a Hyper-V adapter is VirtualAdapter even when its link is down.
        if (nic.NetworkInterfaceType == NetworkInterfaceType.Loopback)
        {
            disposition = NetworkInterfaceDisposition.Loopback;
        }
        else if (nic.NetworkInterfaceType == NetworkInterfaceType.Tunnel)
        {
            disposition = NetworkInterfaceDisposition.Tunnel;
        }
        else if (IsVirtualSwitchAdapter(nic.Description))
        {
            disposition = NetworkInterfaceDisposition.VirtualAdapter;
            // Virtual adapters keep their chosen IPv4 address (routable or link-local) for
            // display, but the filter reason from ClassifyIpv4 is discarded.
            ipAddress = ClassifyIpv4(ipProperties).ipv4 ?? string.Empty;
        }
        else if (nic.OperationalStatus != OperationalStatus.Up)
        {
            disposition = NetworkInterfaceDisposition.LinkDown;
        }
        else
        {
            var (ipv4, reason) = ClassifyIpv4(ipProperties);

            if (ipv4 is null)
            {
                disposition = NetworkInterfaceDisposition.NoIpv4;
            }
            else
            {
                disposition = NetworkInterfaceDisposition.Included;
                ipAddress = ipv4;
                filterReason = reason;
            }
        }

        var entry = new NetworkInterfaceInventoryEntry(
            Id: nic.Id,
            Name: name,
            Description: nic.Description,
            IpAddress: ipAddress,
            MacAddress: mac,
            FilterReason: filterReason,
            Disposition: disposition);

        return new InventoryEntryWithData(entry, interfaceData);
    }

    private static bool IsVirtualSwitchAdapter(string description)
    {
        if (string.IsNullOrEmpty(description))
        {
            return false;
        }

        // Case-insensitive prefix match, so any description that begins with this text counts,
        // including ones with a suffix after it.
        return description.StartsWith("Hyper-V Virtual Ethernet Adapter", StringComparison.OrdinalIgnoreCase);
    }

    private static (string? ipv4, string? filterReason) ClassifyIpv4(IPInterfaceProperties ipProperties)
    {
        var ipv4Addrs = ipProperties.UnicastAddresses
            .Where(addr => addr.Address.AddressFamily == AddressFamily.InterNetwork)
            .Select(addr => addr.Address.ToString())
            .ToList();

        // Link-local detection is a text prefix test on the dotted string, not a numeric range
        // check.
        var routable = ipv4Addrs.FirstOrDefault(addr => !addr.StartsWith("169.254"));
        if (routable is not null)
        {
            return (routable, null);
        }

        var linkLocal = ipv4Addrs.FirstOrDefault(addr => addr.StartsWith("169.254"));
        if (linkLocal is not null)
        {
            return (linkLocal, "LinkLocalOnly");
        }

        return (null, null);
    }

    private static string? FormatMacAddress(PhysicalAddress physicalAddress)
    {
        var bytes = physicalAddress.GetAddressBytes();
        // An interface with no hardware address gets a null MAC rather than an empty string.
        if (bytes.Length == 0)
        {
            return null;
        }

        // Each byte becomes two uppercase hex digits joined by colons, e.g. bytes 0x0A, 0x1B give
        // "0A:1B".
        return string.Join(":", bytes.Select(b => b.ToString("X2")));
    }

    private Dictionary<string, string> GetMacOsFriendlyNames()
    {
        var friendlyNames = new Dictionary<string, string>(StringComparer.Ordinal);

        try
        {
            using var proc = new System.Diagnostics.Process();
            proc.StartInfo = new System.Diagnostics.ProcessStartInfo
            {
                FileName = "/usr/sbin/networksetup",
                Arguments = "-listallhardwareports",
                RedirectStandardOutput = true,
                UseShellExecute = false,
                CreateNoWindow = true
            };

            proc.Start();
            // ReadToEnd blocks until the tool closes its output, so the five-second wait
            // afterwards only bounds the time spent after all output has been read.
            var output = proc.StandardOutput.ReadToEnd();
            proc.WaitForExit(TimeSpan.FromSeconds(5));

            string? currentHardwarePort = null;
            // A "Hardware Port: X" line followed by a "Device: Y" line maps Y to X; for example
            // "Hardware Port: Wi-Fi" then "Device: en0" maps en0 to Wi-Fi. Trim also strips any
            // trailing carriage return.
            foreach (var line in output.Split('\n'))
            {
                if (line.StartsWith("Hardware Port: "))
                {
                    currentHardwarePort = line["Hardware Port: ".Length..].Trim();
                }
                else if (line.StartsWith("Device: ") && currentHardwarePort is not null)
                {
                    var device = line["Device: ".Length..].Trim();
                    friendlyNames[device] = currentHardwarePort;
                    // The reset means a Device line with no Hardware Port line before it is
                    // ignored; a device listed twice keeps the later port name.
                    currentHardwarePort = null;
                }
            }
        }
        catch (Exception ex)
        {
            // Failure is only a warning: whatever names were parsed are still returned, and all
            // other interfaces keep their OS names.
            logger.LogWarning(ex, "Failed to resolve macOS friendly interface names");
        }

        return friendlyNames;
    }

    private static string SerializeInterfaceData(NetworkInterface nic, IPInterfaceProperties ipProperties)
    {
        var data = new
        {
            NetworkInterfaceType = nic.NetworkInterfaceType.ToString(),
            Speed = nic.Speed,
            SupportsMulticast = nic.SupportsMulticast,
            DnsAddresses = ipProperties.DnsAddresses.Select(a => a.ToString()).ToList(),
            GatewayAddresses = ipProperties.GatewayAddresses.Select(a => a.Address.ToString()).ToList()
        };

        // Default serializer options are used, so the JSON property names match the anonymous
        // type's member names.
        return JsonSerializer.Serialize(data);
    }

    /// <summary>
    /// Pairs each public entry with its JSON so ScanInterfaces can attach the data while
    /// EnumerateInterfaceInventory drops it.
    /// </summary>
    private sealed record InventoryEntryWithData(
        NetworkInterfaceInventoryEntry Entry,
        string InterfaceData);
}
