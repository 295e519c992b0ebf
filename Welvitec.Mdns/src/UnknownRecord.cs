namespace Welvitec.Mdns;

/// <summary>
/// Fallback record type for unrecognized or unparsed record types.
/// Keeps the raw RDATA bytes so no information is lost.
/// </summary>
public sealed class UnknownRecord : ResourceRecord
{
    /// <summary>Raw RDATA.</summary>
    public byte[] Data { get; init; } = [];
}
