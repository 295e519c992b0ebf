using System.Net;

namespace Welvitec.Mdns;

/// <summary>
/// Represents a complete discovered mDNS service instance with minimum required fields
/// for equivalence with legacy mDNSResponder DNSServiceResolve results:
///   host, port, priority, weight, ip, ifname.
/// </summary>
public sealed class ServiceInstance
{
    // --- SRV record fields ---
    public string HostName { get; set; }
    /// <summary>
    /// Port from the SRV record; ToString prints it even when no address has been resolved yet, in
    /// which case it shows "no address".
    /// </summary>
    public ushort Port { get; set; }
    public ushort Priority { get; set; }
    public ushort Weight { get; set; }

    // --- A / AAAA record fields ---
    public IPAddress? IPv4Address { get; set; }
    public IPAddress? IPv6Address { get; set; }

    // --- TXT record fields ---
    public Dictionary<string, string> TxtRecords { get; } = new(StringComparer.OrdinalIgnoreCase);

    // --- Timing ---
    public uint Ttl { get; set; }
    /// <summary>
    /// Stored in UTC and set when the object is created, so an instance is stamped even before any
    /// record updates it.
    /// </summary>
    public DateTime LastSeen { get; set; } = DateTime.UtcNow;

    // --- Interface ---
    public string InterfaceId { get; set; }
    public string InterfaceName { get; set; }

    // --- Composite identity ---
    /// <summary>Service instance name (e.g. "Welvitec Renvidex._welvitec-renvidex._tcp.local.")</summary>
    public string InstanceName { get; set; } = string.Empty;

    /// <summary>Service type (e.g. "_welvitec-renvidex._tcp.local.")</summary>
    public string ServiceType { get; set; } = string.Empty;

    /// <summary>True when we have enough info to treat this as a complete resolve result.</summary>
    public bool HasMinimumInfo =>
        !string.IsNullOrEmpty(HostName) && (IPv4Address is not null || IPv6Address is not null);

    /// <summary>Preferred IP address (IPv4 first, then IPv6).</summary>
    public IPAddress? PreferredAddress =>
        IPv4Address ?? IPv6Address;

    public override string ToString()
    {
        // IPv4 is tried before IPv6 through PreferredAddress; with neither set the text is "no
        // address" rather than an empty string.
        string ip = PreferredAddress?.ToString() ?? "no address";
        return $"{InstanceName} @ {ip}:{Port}";
    }
}
