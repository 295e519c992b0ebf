/*
 * Tracks two pairs of number sequences for message nonces. The receive pair is seeded from a
 * random 8-byte seed that this side sends during the handshake. The send pair is seeded from the
 * seed the peer returns. Each nonce is the high and low sequence values written as two big-endian
 * 32-bit halves. In BoaTransport the handshake seeds both pairs before any nonce is drawn.
 */
namespace Welvitec.Boa.Crypto;

using global::System;
using global::System.Security.Cryptography;

internal sealed class NonceGenerator
{
    public const uint NonceByteCount = 8;

    private readonly NonceRNG sendSequenceHigh;
    private readonly NonceRNG sendSequenceLow;
    private readonly NonceRNG receiveSequenceHigh;
    private readonly NonceRNG receiveSequenceLow;

    public NonceGenerator()
    {
        sendSequenceHigh = new NonceRNG();
        sendSequenceLow = new NonceRNG();
        receiveSequenceHigh = new NonceRNG();
        receiveSequenceLow = new NonceRNG();
    }

    public byte[] InitializeReceiveSeed()
    {
        var receiveSeed = new byte[NonceByteCount];

        // Draws again whenever the first three bytes equal the message magic, the same prefix
        // BoaTransport checks for.
        do
        {
            RandomNumberGenerator.Fill(receiveSeed);
        }
        while (receiveSeed[0] == 0xbb && receiveSeed[1] == 0x00 && receiveSeed[2] == 0xaa);

        // Bytes 0 to 3 seed the high sequence and bytes 4 to 7 the low one, each read big-endian.
        receiveSequenceHigh.Seed((uint)(receiveSeed[0] << 24 | receiveSeed[1] << 16 | receiveSeed[2] << 8 | receiveSeed[3]));
        receiveSequenceLow.Seed((uint)(receiveSeed[4] << 24 | receiveSeed[5] << 16 | receiveSeed[6] << 8 | receiveSeed[7]));

        return receiveSeed;
    }

    public void InitializeSendSeed(byte[] seedIn)
    {
        sendSequenceHigh.Seed((uint)(seedIn[0] << 24 | seedIn[1] << 16 | seedIn[2] << 8 | seedIn[3]));
        sendSequenceLow.Seed((uint)(seedIn[4] << 24 | seedIn[5] << 16 | seedIn[6] << 8 | seedIn[7]));
    }

    public byte[] GetSendNonce()
    {
        // Each call draws one value from each send sequence, so building a header advances the
        // nonce state.
        var nonce = new byte[NonceByteCount];

        var num = sendSequenceHigh.Get();
        nonce[0] = (byte)(num >> 24);
        nonce[1] = (byte)(num >> 16);
        nonce[2] = (byte)(num >> 8);
        nonce[3] = (byte)num;

        num = sendSequenceLow.Get();
        nonce[4] = (byte)(num >> 24);
        nonce[5] = (byte)(num >> 16);
        nonce[6] = (byte)(num >> 8);
        nonce[7] = (byte)num;

        return nonce;
    }

    public bool CheckReceivedNonce(byte[] nonceIn)
    {
        var noncePart = (uint)(nonceIn[0] << 24 | nonceIn[1] << 16 | nonceIn[2] << 8 | nonceIn[3]);
        if (noncePart != receiveSequenceHigh.Get())
        {
            // The low sequence is drawn anyway, so both sequences advance together even when the
            // high half mismatches.
            receiveSequenceLow.Get();
            return false;
        }

        noncePart = (uint)(nonceIn[4] << 24 | nonceIn[5] << 16 | nonceIn[6] << 8 | nonceIn[7]);
        return noncePart == receiveSequenceLow.Get();
    }
}
