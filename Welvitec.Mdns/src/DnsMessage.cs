using System.Buffers.Binary;
using System.Net;
using System.Text;

namespace Welvitec.Mdns;

/// <summary>
/// A DNS message (RFC 1035 §4) as mDNS uses it: parsed from the wire with name compression,
/// and encoded as the one-question query the browser and the unicast probe send.
/// Names are labels joined with '.' without the root dot; a label may itself hold dots or spaces
/// (DNS-SD instance names), so the joined form is for matching and display, not for re-splitting.
/// </summary>
public sealed class DnsMessage
{
    private const int HeaderLength = 12;
    private const int MaxNameLength = 255;
    private const ushort FlagResponse = 0x8000;
    private const ushort TopBit = 0x8000;

    public ushort Id { get; init; }
    public ushort Flags { get; init; }
    public bool IsResponse => (Flags & FlagResponse) != 0;

    public IReadOnlyList<ResourceRecord> Answers { get; init; } = [];
    public IReadOnlyList<ResourceRecord> AdditionalRecords { get; init; } = [];

    /// <summary>
    /// Encodes a standard query with one question and no records. mDNS multicast queries use id 0;
    /// a unicast probe gives its own id so the reply can be matched.
    /// </summary>
    public static byte[] EncodeQuery(string name, DnsType type, ushort id = 0)
    {
        var buffer = new List<byte>(HeaderLength + name.Length + 6);
        WriteUInt16(buffer, id);
        WriteUInt16(buffer, 0);  // flags: standard query
        WriteUInt16(buffer, 1);  // QDCOUNT
        WriteUInt16(buffer, 0);
        WriteUInt16(buffer, 0);
        WriteUInt16(buffer, 0);
        WriteName(buffer, name);
        WriteUInt16(buffer, (ushort)type);
        WriteUInt16(buffer, (ushort)DnsClass.IN);
        return buffer.ToArray();
    }

    public static bool TryParse(ReadOnlySpan<byte> data, out DnsMessage? message)
    {
        try
        {
            message = Parse(data);
            return true;
        }
        catch (FormatException)
        {
            message = null;
            return false;
        }
    }

    /// <summary>Parses a whole message; throws <see cref="FormatException"/> on anything malformed.</summary>
    public static DnsMessage Parse(ReadOnlySpan<byte> data)
    {
        if (data.Length < HeaderLength)
        {
            throw new FormatException($"DNS message too short: {data.Length} bytes");
        }

        var id = BinaryPrimitives.ReadUInt16BigEndian(data);
        var flags = BinaryPrimitives.ReadUInt16BigEndian(data[2..]);
        int qdCount = BinaryPrimitives.ReadUInt16BigEndian(data[4..]);
        int anCount = BinaryPrimitives.ReadUInt16BigEndian(data[6..]);
        int nsCount = BinaryPrimitives.ReadUInt16BigEndian(data[8..]);
        int arCount = BinaryPrimitives.ReadUInt16BigEndian(data[10..]);

        var offset = HeaderLength;
        for (var i = 0; i < qdCount; i++)
        {
            // Questions (name, type, class) are skipped: the callers read only records.
            ReadName(data, ref offset);
            ReadUInt32(data, ref offset);
        }

        var answers = ReadRecords(data, ref offset, anCount);
        ReadRecords(data, ref offset, nsCount); // authority records, read past
        return new DnsMessage
        {
            Id = id,
            Flags = flags,
            Answers = answers,
            AdditionalRecords = ReadRecords(data, ref offset, arCount)
        };
    }

    private static List<ResourceRecord> ReadRecords(ReadOnlySpan<byte> data, ref int offset, int count)
    {
        var records = new List<ResourceRecord>(count);
        for (var i = 0; i < count; i++)
        {
            records.Add(ReadRecord(data, ref offset));
        }
        return records;
    }

    private static ResourceRecord ReadRecord(ReadOnlySpan<byte> data, ref int offset)
    {
        var name = ReadName(data, ref offset);
        var type = (DnsType)ReadUInt16(data, ref offset);
        var rawClass = ReadUInt16(data, ref offset);
        var ttl = ReadUInt32(data, ref offset);
        int rdLength = ReadUInt16(data, ref offset);
        if (offset + rdLength > data.Length)
        {
            throw new FormatException($"Record {name} RDATA runs past the end of the message");
        }

        var rdStart = offset;
        var rdEnd = offset + rdLength;
        var rdata = data.Slice(rdStart, rdLength);
        offset = rdEnd;

        var cls = (DnsClass)(rawClass & ~TopBit);
        var cacheFlush = (rawClass & TopBit) != 0;

        switch (type)
        {
            case DnsType.A when rdLength == 4:
                return new ARecord { Name = name, Type = type, Class = cls, CacheFlush = cacheFlush, Ttl = ttl, Address = new IPAddress(rdata) };
            case DnsType.AAAA when rdLength == 16:
                return new AaaaRecord { Name = name, Type = type, Class = cls, CacheFlush = cacheFlush, Ttl = ttl, Address = new IPAddress(rdata) };
            case DnsType.A:
            case DnsType.AAAA:
                throw new FormatException($"Address record {name} has RDATA length {rdLength}");
            case DnsType.PTR:
            {
                var at = rdStart;
                var target = ReadName(data, ref at, rdEnd);
                return new PtrRecord { Name = name, Type = type, Class = cls, CacheFlush = cacheFlush, Ttl = ttl, DomainName = target };
            }
            case DnsType.SRV:
            {
                if (rdLength < 7)
                {
                    throw new FormatException($"SRV record {name} has RDATA length {rdLength}");
                }
                var at = rdStart + 6;
                var target = ReadName(data, ref at, rdEnd);
                return new SrvRecord
                {
                    Name = name, Type = type, Class = cls, CacheFlush = cacheFlush, Ttl = ttl,
                    Priority = BinaryPrimitives.ReadUInt16BigEndian(rdata),
                    Weight = BinaryPrimitives.ReadUInt16BigEndian(rdata[2..]),
                    Port = BinaryPrimitives.ReadUInt16BigEndian(rdata[4..]),
                    Target = target
                };
            }
            case DnsType.TXT:
                return new TxtRecord { Name = name, Type = type, Class = cls, CacheFlush = cacheFlush, Ttl = ttl, Entries = ParseTxt(rdata, name) };
            default:
                return new UnknownRecord { Name = name, Type = type, Class = cls, CacheFlush = cacheFlush, Ttl = ttl, Data = rdata.ToArray() };
        }
    }

    /// <summary>
    /// RFC 6763 §6: each character-string is "key=value" or a bare "key" (stored with an empty value).
    /// Empty strings and strings starting with '=' carry no key and are skipped; when a key repeats,
    /// the first occurrence wins (§6.4).
    /// </summary>
    private static Dictionary<string, string> ParseTxt(ReadOnlySpan<byte> rdata, string name)
    {
        var entries = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        var at = 0;
        while (at < rdata.Length)
        {
            int length = rdata[at++];
            if (at + length > rdata.Length)
            {
                throw new FormatException($"TXT record {name} string runs past its RDATA");
            }

            var text = Encoding.UTF8.GetString(rdata.Slice(at, length));
            at += length;

            var eq = text.IndexOf('=');
            var key = eq < 0 ? text : text[..eq];
            if (key.Length == 0)
            {
                continue;
            }

            entries.TryAdd(key, eq < 0 ? string.Empty : text[(eq + 1)..]);
        }
        return entries;
    }

    /// <summary>
    /// Reads a possibly compressed name. A compression pointer must point strictly before the
    /// position it was read from, so a chain of pointers can never loop.
    /// </summary>
    private static string ReadName(ReadOnlySpan<byte> data, ref int offset, int limit = int.MaxValue)
    {
        var labels = new List<string>();
        var position = offset;
        var jumped = false;
        var wireLength = 0;

        while (true)
        {
            if (position >= data.Length || (!jumped && position >= limit))
            {
                throw new FormatException("Name runs past the end of its data");
            }

            int length = data[position];
            if ((length & 0xC0) == 0xC0)
            {
                if (position + 1 >= data.Length || (!jumped && position + 1 >= limit))
                {
                    throw new FormatException("Truncated compression pointer");
                }

                var pointer = ((length & 0x3F) << 8) | data[position + 1];
                if (pointer >= position)
                {
                    throw new FormatException($"Compression pointer at {position} does not point backwards ({pointer})");
                }

                if (!jumped)
                {
                    offset = position + 2;
                    jumped = true;
                }
                position = pointer;
                continue;
            }

            if ((length & 0xC0) != 0)
            {
                throw new FormatException($"Unsupported label type 0x{length:X2}");
            }

            if (length == 0)
            {
                if (!jumped)
                {
                    offset = position + 1;
                }
                break;
            }

            wireLength += length + 1;
            if (wireLength > MaxNameLength || position + 1 + length > data.Length || (!jumped && position + 1 + length > limit))
            {
                throw new FormatException("Name label runs past its data or the name is too long");
            }

            labels.Add(Encoding.UTF8.GetString(data.Slice(position + 1, length)));
            position += 1 + length;
        }

        return string.Join('.', labels);
    }

    private static ushort ReadUInt16(ReadOnlySpan<byte> data, ref int offset)
    {
        if (offset + 2 > data.Length)
        {
            throw new FormatException("Message truncated");
        }
        var value = BinaryPrimitives.ReadUInt16BigEndian(data[offset..]);
        offset += 2;
        return value;
    }

    private static uint ReadUInt32(ReadOnlySpan<byte> data, ref int offset)
    {
        if (offset + 4 > data.Length)
        {
            throw new FormatException("Message truncated");
        }
        var value = BinaryPrimitives.ReadUInt32BigEndian(data[offset..]);
        offset += 4;
        return value;
    }

    private static void WriteUInt16(List<byte> buffer, ushort value)
    {
        buffer.Add((byte)(value >> 8));
        buffer.Add((byte)value);
    }

    /// <summary>Writes a name without compression; the names queried here (service types) hold no dotted labels.</summary>
    private static void WriteName(List<byte> buffer, string name)
    {
        foreach (var label in name.TrimEnd('.').Split('.', StringSplitOptions.RemoveEmptyEntries))
        {
            var bytes = Encoding.UTF8.GetBytes(label);
            if (bytes.Length > 63)
            {
                throw new ArgumentException($"Label '{label}' is longer than 63 bytes", nameof(name));
            }
            buffer.Add((byte)bytes.Length);
            buffer.AddRange(bytes);
        }
        buffer.Add(0);
    }
}
