using System.Net;

namespace Welvitec.Mdns;

/// <summary>A resource record: one IPv4 address for the owner host name.</summary>
public sealed class ARecord : ResourceRecord
{
    public IPAddress Address { get; init; } = IPAddress.None;
}

/// <summary>AAAA resource record: one IPv6 address for the owner host name.</summary>
public sealed class AaaaRecord : ResourceRecord
{
    public IPAddress Address { get; init; } = IPAddress.IPv6None;
}
