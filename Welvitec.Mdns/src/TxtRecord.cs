namespace Welvitec.Mdns;

/// <summary>
/// TXT resource record (RFC 1035 / RFC 6763).
/// RDATA: one or more character-strings, each prefixed with a length byte.
/// Zero-length RDATA is valid and means "no attributes" (common for Welvitec Renvidex drop-in).
/// </summary>
public sealed class TxtRecord : ResourceRecord
{
    /// <summary>
    /// Parsed key-value attributes from the TXT RDATA.
    /// Each entry is stored as "key=value". A bare "key" without "=" is stored with empty value.
    /// Keys are case-insensitive per RFC 6763 Section 6.4.
    /// </summary>
    public IReadOnlyDictionary<string, string> Entries { get; init; } =
        new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
}
