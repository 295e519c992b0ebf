namespace Welvitec.Mdns;

/// <summary>
/// PTR resource record. In DNS-SD the owner name is the service type and
/// <see cref="DomainName"/> is the instance name (e.g. "Printer._ipp._tcp.local").
/// </summary>
public sealed class PtrRecord : ResourceRecord
{
    public string DomainName { get; init; } = string.Empty;
}
