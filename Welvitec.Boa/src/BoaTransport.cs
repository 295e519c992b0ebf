/*
 * Carries inner frames over TCP inside an authenticated envelope and unwraps the replies. Right
 * after connecting, SetupNonceAsync swaps 8-byte seeds with the peer. From then on, each outgoing
 * header takes the next send nonce, and each accepted reply must show the next receive nonce. An
 * outgoing message has three parts: a 76-byte header, then the 4-byte transaction id plus the
 * inner frame, then a 20-byte footer. The header holds the basic header with its checksum, the
 * principal name, the nonce, and an HMAC of the bytes before it. The footer is an HMAC of the
 * header and body. Connect and each send/receive pair run under a linked token that also expires
 * after the set timeout.
 */
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Text;
using Welvitec.Boa.Crypto;
using Serilog;

namespace Welvitec.Boa;

internal sealed class BoaTransport : IAsyncDisposable
{
    private readonly int timeoutSeconds;
    private readonly ILogger logger;
    private TcpClient? client;
    private NetworkStream? stream;
    /// <summary>
    /// Supplies the name written into headers and the key for every MAC, both sent and checked.
    /// </summary>
    private PrincipalToken principalToken = DefaultPrincipalToken.Instance;
    /// <summary>
    /// Shared by the handshake, header building and reply unwrapping. The handshake seeds it, and
    /// each header built or reply unwrapped draws its next values.
    /// </summary>
    private readonly NonceGenerator nonce = new();

    private const byte MessageTypeRequest = 1;
    private const byte MessageTypeResponse = 2;
    private const byte MessageTypeKeepAlive = 3;

    private const int BasicHeaderSize = 16;
    /// <summary>
    /// The 8 nonce bytes fill offsets 48 to 55, directly before the header MAC.
    /// </summary>
    private const int NonceOffset = 48;
    private static readonly byte[] BoaMagic = [0xbb, 0x00, 0xaa];
    private static readonly byte[] BoaVersion = [0x02, 0x00];
    private static readonly byte[] BoaFlags = new byte[2];
    private static readonly int BoaHeaderByteCount = 76;
    private static readonly int BoaFooterByteCount = 20;
    /// <summary>
    /// Equals 56, the number of header bytes the header MAC covers and the offset where that MAC is
    /// stored.
    /// </summary>
    private static readonly int BoaHeaderMinusMacByteCount = BoaHeaderByteCount - (int)BAHmacSha1.MacByteCount;

    internal BoaTransport(int timeoutSeconds, ILogger logger)
    {
        this.timeoutSeconds = timeoutSeconds;
        this.logger = logger;
    }

    internal bool IsConnected => stream != null;

    internal async Task ConnectAsync(IPAddress ipAddress, int port, CancellationToken cancellationToken)
    {
        if (stream != null)
        {
            throw new InvalidOperationException("Already connected.");
        }

        // Disables Nagle batching so small request frames go out at once.
        client = new TcpClient { NoDelay = true };
        var connectCts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
        try
        {
            // A single deadline covers both the TCP connect and the seed exchange.
            connectCts.CancelAfter(TimeSpan.FromSeconds(timeoutSeconds));
            await client.ConnectAsync(ipAddress, port, connectCts.Token).ConfigureAwait(false);
            // The stream is assigned before the handshake because SetupNonceAsync reads it.
            stream = client.GetStream();

            logger.Debug("BOA nonce handshake starting");
            await SetupNonceAsync(connectCts.Token).ConfigureAwait(false);
            logger.Debug("BOA nonce handshake completed");
        }
        finally
        {
            connectCts.Dispose();
        }
    }

    internal async Task<byte[]> SendReceiveAsync(byte[] requestBytes, int transactionId, CancellationToken cancellationToken)
    {
        if (stream == null)
        {
            throw new InvalidOperationException("Not connected.");
        }

        var message = WrapMessage(requestBytes, transactionId);

        var ioCts = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
        try
        {
            // A single deadline covers the write and every read, including any keep-alive messages
            // skipped while waiting.
            ioCts.CancelAfter(TimeSpan.FromSeconds(timeoutSeconds));

            logger.Verbose("BOA sending {Length} bytes", message.Length);
            await stream.WriteAsync(message, ioCts.Token).ConfigureAwait(false);
            await stream.FlushAsync(ioCts.Token).ConfigureAwait(false);

            while (true)
            {
                var headerBytes = new byte[BoaHeaderByteCount];
                // The fixed-size header is read first because the total message length is stored
                // inside it.
                await ReadExactlyAsync(stream, headerBytes, ioCts.Token).ConfigureAwait(false);

                var totalLength = ValidateHeaderAndGetLength(headerBytes);
                // Both the -1 returned for a rejected header and any declared length shorter than
                // the header end up here.
                if (totalLength < BoaHeaderByteCount)
                {
                    logger.Warning("BOA invalid response header (validation returned {Length})", totalLength);
                    throw new InvalidOperationException("Invalid BOA response header.");
                }

                // For a 116-byte reply, 40 more bytes follow the header.
                var remainingBytes = totalLength - BoaHeaderByteCount;
                var restBytes = new byte[remainingBytes];
                await ReadExactlyAsync(stream, restBytes, ioCts.Token).ConfigureAwait(false);

                var messageType = headerBytes[3];
                logger.Debug("BOA received: totalLength={TotalLength}, messageType={MessageType}, remainingBytes={Remaining}",
                    totalLength, messageType, remainingBytes);

                // The keep-alive body has already been read, so the stream stays aligned on the
                // next header. Keep-alives never reach UnwrapMessage, so they draw no receive
                // nonce.
                if (messageType == MessageTypeKeepAlive)
                {
                    logger.Debug("BOA skipping KeepAlive message");
                    continue;
                }

                var fullMessage = new byte[totalLength];
                headerBytes.CopyTo(fullMessage, 0);
                restBytes.CopyTo(fullMessage, BoaHeaderByteCount);

                // Checks the nonce and strips the envelope, and only then returns the inner frame.
                var unwrapped = UnwrapMessage(fullMessage);
                logger.Debug("BOA unwrapped: innerLength={InnerLength}", unwrapped.Length);
                return unwrapped;
            }
        }
        finally
        {
            ioCts.Dispose();
        }
    }

    internal Task DisconnectAsync()
    {
        // Afterwards IsConnected is false, and ConnectAsync can open a new connection.
        Cleanup();
        return Task.CompletedTask;
    }

    public ValueTask DisposeAsync()
    {
        Cleanup();
        return ValueTask.CompletedTask;
    }

    private async Task SetupNonceAsync(CancellationToken cancellationToken)
    {
        if (stream == null)
        {
            throw new InvalidOperationException("Not connected.");
        }

        // The generated seed never starts with the message magic, so the peer can tell it apart
        // from a framed message.
        var seedBytes = nonce.InitializeReceiveSeed();
        await stream.WriteAsync(seedBytes, cancellationToken).ConfigureAwait(false);
        await stream.FlushAsync(cancellationToken).ConfigureAwait(false);

        var receivedSeed = new byte[NonceGenerator.NonceByteCount];
        await ReadExactlyAsync(stream, receivedSeed, cancellationToken).ConfigureAwait(false);

        // Applies the same rule to the peer's seed. A framed message here means the peer did not
        // take part in the exchange.
        if (receivedSeed.AsSpan().StartsWith(BoaMagic))
        {
            throw new InvalidOperationException("Nonce handshake failed: received BOA message instead of seed.");
        }

        // The peer's seed drives the send nonces, and this side's seed drives the receive nonces.
        nonce.InitializeSendSeed(receivedSeed);
    }

    private byte[] WrapMessage(byte[] innerBytes, int transactionId)
    {
        var boaMessage = BuildBoaMessage(innerBytes, transactionId);
        // The length counts header, body and footer. A 16-byte get request gives 76 + 20 + 20 =
        // 116.
        var header = BuildBoaHeader(BoaHeaderByteCount + boaMessage.Length + BoaFooterByteCount);
        // The footer has to be built after the header is complete, because it covers all header
        // bytes, the header MAC included.
        var footer = BuildBoaFooter(header, boaMessage);

        var result = new byte[BoaHeaderByteCount + boaMessage.Length + BoaFooterByteCount];
        header.CopyTo(result, 0);
        boaMessage.CopyTo(result, BoaHeaderByteCount);
        footer.CopyTo(result, BoaHeaderByteCount + boaMessage.Length);
        return result;
    }

    private static byte[] BuildBoaMessage(byte[] innerBytes, int transactionId)
    {
        // Puts the transaction id big-endian in front of the inner frame.
        var result = new byte[4 + innerBytes.Length];
        result[0] = (byte)(transactionId >> 24);
        result[1] = (byte)(transactionId >> 16);
        result[2] = (byte)(transactionId >> 8);
        result[3] = (byte)transactionId;
        innerBytes.CopyTo(result, 4);
        return result;
    }

    private byte[] BuildBoaHeader(int totalMessageLength)
    {
        var header = new byte[BoaHeaderByteCount];
        var offset = 0;

        BoaMagic.CopyTo(header, offset);
        offset += BoaMagic.Length;
        header[offset] = MessageTypeRequest;
        offset++;

        header[offset] = (byte)(totalMessageLength >> 24);
        header[offset + 1] = (byte)(totalMessageLength >> 16);
        header[offset + 2] = (byte)(totalMessageLength >> 8);
        header[offset + 3] = (byte)totalMessageLength;
        offset += 4;

        BoaVersion.CopyTo(header, offset);
        offset += BoaVersion.Length;

        BoaFlags.CopyTo(header, offset);
        offset += BoaFlags.Length;

        // A one's-complement sum of 16-bit words over the 16 basic bytes, computed while bytes 12
        // to 15 are still zero. Carries are folded back in, so 0x2A5F3 becomes 0xA5F3 + 0x2 =
        // 0xA5F5. BitConverter uses host byte order both here and when the result is written, so a
        // check on the same host sums back to 0xFFFF.
        long sum = 0;
        for (var i = 0; i < BasicHeaderSize; i += 2)
        {
            sum += unchecked((ushort)BitConverter.ToInt16(header, i));
        }
        while (sum >> 16 != 0)
        {
            sum = (sum & 0xffff) + (sum >> 16);
        }
        // The complemented sum is stored at offset 12, right after the flags.
        BitConverter.GetBytes(unchecked((ushort)~sum)).CopyTo(header, offset);

        // The principal name goes at offset 16, between the basic header and the nonce.
        Encoding.UTF8.GetBytes(principalToken.Name).CopyTo(header, BasicHeaderSize);

        nonce.GetSendNonce().CopyTo(header, NonceOffset);

        // The MAC covers bytes 0 to 55, nonce included, and is stored in bytes 56 to 75.
        var mac = new BAHmacSha1(principalToken.SecretKey);
        mac.Process(header, 0, (uint)BoaHeaderMinusMacByteCount);
        mac.Finish();
        mac.MacBytes.CopyTo(header, BoaHeaderMinusMacByteCount);

        return header;
    }

    private byte[] BuildBoaFooter(byte[] headerBytes, byte[] messageBytes)
    {
        var footer = new byte[BoaFooterByteCount];
        var mac = new BAHmacSha1(principalToken.SecretKey);
        mac.Process(headerBytes, 0, (uint)BoaHeaderByteCount);
        mac.Process(messageBytes, 0, (uint)messageBytes.Length);
        mac.Finish();
        mac.MacBytes.CopyTo(footer, 0);
        return footer;
    }

    /// <summary>
    /// Returns the declared total length, or -1 as soon as one check fails. The checks run in
    /// order: magic, version, checksum, header MAC, principal name.
    /// </summary>
    private int ValidateHeaderAndGetLength(byte[] headerBytes)
    {
        if (!headerBytes.AsSpan().StartsWith(BoaMagic))
        {
            return -1;
        }

        // The version is read big-endian, and anything newer than 0x0200 is rejected.
        var version = (ushort)((headerBytes[8] << 8) | headerBytes[9]);
        var supportedVersion = (ushort)((BoaVersion[0] << 8) | BoaVersion[1]);
        if (version > supportedVersion)
        {
            return -1;
        }

        if (!IsInternetChecksumCorrect(headerBytes, BasicHeaderSize))
        {
            return -1;
        }

        // The header MAC is recomputed with this side's key and compared byte by byte with the
        // received one.
        var mac = new BAHmacSha1(principalToken.SecretKey);
        mac.Process(headerBytes, 0, (uint)BoaHeaderMinusMacByteCount);
        mac.Finish();
        for (var i = 0; i < BAHmacSha1.MacByteCount; i++)
        {
            if (mac.MacBytes[i] != headerBytes[BoaHeaderMinusMacByteCount + i])
            {
                return -1;
            }
        }

        // The whole name region is compared against the local name, zero-padded to the maximum
        // length. A name that differs or is longer is rejected.
        var nameBytes = new byte[PrincipalToken.MaxPrincipalNameLength];
        Encoding.UTF8.GetBytes(principalToken.Name).CopyTo(nameBytes, 0);
        for (var i = 0; i < nameBytes.Length; i++)
        {
            if (nameBytes[i] != headerBytes[BasicHeaderSize + i])
            {
                return -1;
            }
        }

        // The total length is stored big-endian in bytes 4 to 7.
        return (headerBytes[4] << 24) | (headerBytes[5] << 16) | (headerBytes[6] << 8) | headerBytes[7];
    }

    private byte[] UnwrapMessage(byte[] fullMessage)
    {
        var nonceBytes = new byte[NonceGenerator.NonceByteCount];
        Array.Copy(fullMessage, NonceOffset, nonceBytes, 0, nonceBytes.Length);

        // Each check draws the next receive values, so replies must arrive in sequence. After one
        // mismatch, the next reply is compared against later values.
        if (!nonce.CheckReceivedNonce(nonceBytes))
        {
            throw new InvalidOperationException("BOA response nonce validation failed.");
        }

        // Skips the 4-byte transaction id after the header. For a 116-byte reply the inner frame
        // is bytes 80 to 95, 16 bytes long.
        var messageOffsetInWrapped = 4;
        var messageStart = BoaHeaderByteCount + messageOffsetInWrapped;
        var messageLength = fullMessage.Length - BoaFooterByteCount - messageStart;

        // A reply holding only header, transaction id and footer has no inner frame to return.
        if (messageLength <= 0)
        {
            throw new InvalidOperationException("BOA response has no message payload.");
        }

        var result = new byte[messageLength];
        Array.Copy(fullMessage, messageStart, result, 0, messageLength);
        return result;
    }

    /// <summary>
    /// Adding the stored checksum to the other words gives 0xFFFF when the header is intact, so its
    /// complement is zero.
    /// </summary>
    private static bool IsInternetChecksumCorrect(byte[] buffer, int byteCount)
    {
        long sum = 0;
        for (var i = 0; i < byteCount; i += 2)
        {
            sum += unchecked((ushort)BitConverter.ToInt16(buffer, i));
        }
        while (sum >> 16 != 0)
        {
            sum = (sum & 0xffff) + (sum >> 16);
        }
        return unchecked((ushort)~sum) == 0;
    }

    /// <summary>
    /// ReadAsync can return fewer bytes than asked for, so the loop keeps reading until the buffer
    /// is full. A zero-byte read means the peer closed the connection.
    /// </summary>
    private static async Task ReadExactlyAsync(NetworkStream stream, byte[] buffer, CancellationToken cancellationToken)
    {
        var offset = 0;
        var remaining = buffer.Length;
        while (remaining > 0)
        {
            var read = await stream.ReadAsync(buffer.AsMemory(offset, remaining), cancellationToken).ConfigureAwait(false);
            if (read == 0)
            {
                throw new IOException("Connection closed by remote host.");
            }
            offset += read;
            remaining -= read;
        }
    }

    /// <summary>
    /// Errors while disposing are swallowed, so the fields are always cleared and the transport
    /// ends up disconnected.
    /// </summary>
    private void Cleanup()
    {
        try { stream?.Dispose(); } catch (Exception) { }
        try { client?.Dispose(); } catch (Exception) { }
        stream = null;
        client = null;
    }
}
