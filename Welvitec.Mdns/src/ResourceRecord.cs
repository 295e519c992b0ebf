namespace Welvitec.Mdns;

/// <summary>
/// Common part of every resource record: owner name, type, class and TTL.
/// In mDNS responses the top bit of the class is the cache-flush bit (RFC 6762 §10.2);
/// it is split off into <see cref="CacheFlush"/> so <see cref="Class"/> holds the plain class.
/// </summary>
public abstract class ResourceRecord
{
    /// <summary>Owner name as labels joined with '.', without the root dot (e.g. "_ipp._tcp.local").</summary>
    public string Name { get; init; } = string.Empty;

    /// <summary>Wire type code; for <see cref="UnknownRecord"/> this may be a value the enum does not name.</summary>
    public DnsType Type { get; init; }

    public DnsClass Class { get; init; } = DnsClass.IN;

    public bool CacheFlush { get; init; }

    public uint Ttl { get; init; }
}
