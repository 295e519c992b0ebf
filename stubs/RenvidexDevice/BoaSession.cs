using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using Welvitec.Boa.Crypto;

namespace RenvidexDevice;

/// <summary>
/// The device side of one BOA TCP connection: the nonce-seed exchange, then request frames
/// checked (magic, version, header checksum, principal, nonce, header MAC and footer MAC) and
/// answered with frames built the same way. A frame that fails a check ends the connection.
///
/// Frame: 76-byte header (magic bb 00 aa, type, total length, version 02 00, flags, checksum,
/// 32-byte principal name, 8-byte nonce, 20-byte HMAC-SHA1 of the first 56 bytes), the message
/// (4-byte transaction id, then the request), a 20-byte HMAC-SHA1 footer over header and message.
/// </summary>
internal sealed class BoaSession
{
    private const int HeaderSize = 76;
    private const int FooterSize = 20;
    private const int MacOffset = 56;
    private const int NonceOffset = 48;
    private const int NameOffset = 16;
    private const byte TypeResponse = 2;
    private const byte TypeKeepAlive = 3;

    // The principal the client authenticates as.
    private const string PrincipalName = "default";
    private static readonly byte[] SecretKey = new byte[16];

    private readonly NetworkStream stream;
    private readonly NonceGenerator nonces = new();

    public BoaSession(NetworkStream stream)
    {
        this.stream = stream;
    }

    /// <summary>
    /// Reads the client's seed (which seeds the nonces this side sends) and answers with this
    /// side's seed (which seeds the nonces the client must send).
    /// </summary>
    public async Task HandshakeAsync(CancellationToken ct)
    {
        var clientSeed = new byte[NonceGenerator.NonceByteCount];
        await stream.ReadExactlyAsync(clientSeed, ct);
        nonces.InitializeSendSeed(clientSeed);
        await stream.WriteAsync(nonces.InitializeReceiveSeed(), ct);
    }

    /// <summary>
    /// Reads one request frame; returns (transaction id, request bytes), or null when the client
    /// closed the connection. Throws <see cref="InvalidDataException"/> on a frame that fails a check.
    /// </summary>
    public async Task<(uint TransactionId, byte[] Request)?> ReadRequestAsync(CancellationToken ct)
    {
        while (true)
        {
            var header = new byte[HeaderSize];
            var first = await stream.ReadAsync(header.AsMemory(0, HeaderSize), ct);
            if (first == 0)
            {
                return null;
            }
            await stream.ReadExactlyAsync(header.AsMemory(first), ct);

            if (header[0] != 0xbb || header[1] != 0x00 || header[2] != 0xaa)
                throw new InvalidDataException("bad magic");
            if (((header[8] << 8) | header[9]) > 0x0200)
                throw new InvalidDataException("unsupported version");
            if (!ChecksumIsCorrect(header))
                throw new InvalidDataException("bad header checksum");
            if (!header.AsSpan(NameOffset, 32).SequenceEqual(PaddedName()))
                throw new InvalidDataException("unknown principal");
            if (!HMACSHA1.HashData(SecretKey, header.AsSpan(0, MacOffset)).AsSpan().SequenceEqual(header.AsSpan(MacOffset, 20)))
                throw new InvalidDataException("bad header MAC");
            if (!nonces.CheckReceivedNonce(header[NonceOffset..(NonceOffset + 8)]))
                throw new InvalidDataException("bad nonce");

            var total = (int)ReadUInt32(header, 4);
            if (total < HeaderSize + FooterSize + 4 || total > 1 << 20)
                throw new InvalidDataException($"bad length {total}");
            var rest = new byte[total - HeaderSize];
            await stream.ReadExactlyAsync(rest, ct);
            var message = rest.AsSpan(0, rest.Length - FooterSize);
            if (!FooterMac(header, message).AsSpan().SequenceEqual(rest.AsSpan(rest.Length - FooterSize)))
                throw new InvalidDataException("bad footer MAC");
            if (header[3] == TypeKeepAlive)
                continue;

            return (ReadUInt32(rest, 0), message[4..].ToArray());
        }
    }

    public async Task WriteResponseAsync(uint transactionId, byte[] response, CancellationToken ct)
    {
        var message = new byte[4 + response.Length];
        WriteUInt32(message, 0, transactionId);
        response.CopyTo(message, 4);

        var total = HeaderSize + message.Length + FooterSize;
        var header = new byte[HeaderSize];
        header[0] = 0xbb; header[1] = 0x00; header[2] = 0xaa;
        header[3] = TypeResponse;
        WriteUInt32(header, 4, (uint)total);
        header[8] = 0x02;
        BitConverter.GetBytes(Checksum(header)).CopyTo(header, 12);
        PaddedName().CopyTo(header, NameOffset);
        nonces.GetSendNonce().CopyTo(header, NonceOffset);
        HMACSHA1.HashData(SecretKey, header.AsSpan(0, MacOffset)).CopyTo(header, MacOffset);

        var frame = new byte[total];
        header.CopyTo(frame, 0);
        message.CopyTo(frame, HeaderSize);
        FooterMac(header, message).CopyTo(frame, HeaderSize + message.Length);
        await stream.WriteAsync(frame, ct);
    }

    private static byte[] FooterMac(byte[] header, ReadOnlySpan<byte> message)
    {
        using var mac = IncrementalHash.CreateHMAC(HashAlgorithmName.SHA1, SecretKey);
        mac.AppendData(header);
        mac.AppendData(message);
        return mac.GetHashAndReset();
    }

    private static byte[] PaddedName()
    {
        var name = new byte[32];
        Encoding.UTF8.GetBytes(PrincipalName).CopyTo(name, 0);
        return name;
    }

    // One's-complement sum of the first 16 bytes as 16-bit words (the checksum field counted as 0
    // when building it).
    private static ushort Checksum(byte[] header)
    {
        long sum = 0;
        for (var i = 0; i < 16; i += 2)
            sum += BitConverter.ToUInt16(header, i);
        while (sum >> 16 != 0)
            sum = (sum & 0xffff) + (sum >> 16);
        return (ushort)~sum;
    }

    private static bool ChecksumIsCorrect(byte[] header) => Checksum(header) == 0;

    internal static uint ReadUInt32(byte[] b, int i) =>
        ((uint)b[i] << 24) | ((uint)b[i + 1] << 16) | ((uint)b[i + 2] << 8) | b[i + 3];

    internal static void WriteUInt32(byte[] b, int i, uint v)
    {
        b[i] = (byte)(v >> 24); b[i + 1] = (byte)(v >> 16); b[i + 2] = (byte)(v >> 8); b[i + 3] = (byte)v;
    }
}
