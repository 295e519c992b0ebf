namespace Welvitec.Mdns;

/// <summary>
/// SRV resource record (RFC 2782).
/// RDATA: Priority (2) + Weight (2) + Port (2) + Target (DNS name).
/// </summary>
public sealed class SrvRecord : ResourceRecord
{
    /// <summary>
    /// Lower Priority is tried first; Weight only ranks targets that share the same Priority.
    /// </summary>
    public ushort Priority { get; init; }
    public ushort Weight { get; init; }
    public ushort Port { get; init; }

    /// <summary>
    /// Fully-qualified target hostname (e.g. "device.local.").
    /// </summary>
    public string Target { get; init; } = string.Empty;
}
