/*
 * Computes SHA-1 incrementally. Process accepts data in chunks of any size: it compresses each
 * full 64-byte block immediately and keeps the remainder in messageBuffer, while messageBytes
 * counts all input. Finish pads the last block with 0x80, zeros and the 64-bit bit length,
 * compresses it, and writes the five state words big-endian into HashBytes. Finish does not reset
 * the state, so one instance hashes one message.
 */
namespace Welvitec.Boa.Crypto;

using System;

internal sealed class WelvitecSha1
{
    public const uint HashByteCount = 20;
    private const uint BlockSize = 64;

    private readonly byte[] hashBuffer;
    private readonly byte[] messageBuffer;
    private uint messageBufferBytes;
    /// <summary>
    /// Total input length in bytes, used for the length field written by Finish.
    /// </summary>
    private uint messageBytes;

    private uint h0, h1, h2, h3, h4;

    public WelvitecSha1()
    {
        hashBuffer = new byte[HashByteCount];
        messageBuffer = new byte[BlockSize];
        messageBufferBytes = 0;
        messageBytes = 0;

        h0 = 0x67452301;
        h1 = 0xEFCDAB89;
        h2 = 0x98BADCFE;
        h3 = 0x10325476;
        h4 = 0xC3D2E1F0;
    }

    public byte[] HashBytes => hashBuffer;

    public void Process(byte[] bytes)
    {
        Process(bytes, 0, (uint)bytes.Length);
    }

    public void Process(byte[] bytes, uint offset, uint count)
    {
        uint processed = 0;

        // Tops up a partly filled block first. With 60 bytes buffered and 10 arriving, 4 bytes
        // complete the block, it is compressed, and the remaining 6 are handled below.
        if (messageBufferBytes > 0)
        {
            // If the new data still does not fill a block, it is only buffered.
            if (messageBufferBytes + count < BlockSize)
            {
                Array.Copy(bytes, offset, messageBuffer, messageBufferBytes, count);
                messageBufferBytes += count;
                messageBytes += count;
                return;
            }

            processed = BlockSize - messageBufferBytes;
            Array.Copy(bytes, offset, messageBuffer, messageBufferBytes, processed);
            ProcessBlock(messageBuffer, 0);
            messageBufferBytes = 0;
        }

        // Full blocks are compressed straight from the caller's array without copying.
        while (count - processed >= BlockSize)
        {
            ProcessBlock(bytes, offset + processed);
            processed += BlockSize;
        }

        // Leftover bytes go to the start of the now empty buffer, so fewer than 64 are ever kept.
        if (processed < count)
        {
            messageBufferBytes = count - processed;
            Array.Copy(bytes, offset + processed, messageBuffer, 0, messageBufferBytes);
        }

        messageBytes += count;
    }

    public void Finish()
    {
        // With at most 55 bytes buffered, the 0x80 marker and the 8-byte length both fit in this
        // block.
        if (messageBufferBytes <= 55)
        {
            messageBuffer[messageBufferBytes++] = 0x80;
            while (messageBufferBytes < 56)
                messageBuffer[messageBufferBytes++] = 0;
        }
        else if (messageBufferBytes < BlockSize)
        {
            // With 56 to 63 bytes buffered, the marker fills this block and the length moves to an
            // extra block. At 60 bytes, 0x80 goes at 60, zeros fill 61 to 63, the block is
            // compressed, and a zeroed block then takes the length in bytes 56 to 63.
            messageBuffer[messageBufferBytes++] = 0x80;
            while (messageBufferBytes < BlockSize)
                messageBuffer[messageBufferBytes++] = 0;
            ProcessBlock(messageBuffer, 0);
            Array.Clear(messageBuffer, 0, 56);
            messageBufferBytes = 56;
        }
        else
        {
            ProcessBlock(messageBuffer, 0);
            messageBuffer[0] = 0x80;
            Array.Clear(messageBuffer, 1, 55);
            messageBufferBytes = 56;
        }

        // Writes the bit length, messageBytes times 8, big-endian in bytes 56 to 63. A 32-bit byte
        // count times 8 fits in 35 bits, so the first three bytes are zero. For 3 bytes the last
        // byte is 0x18.
        messageBuffer[messageBufferBytes++] = 0;
        messageBuffer[messageBufferBytes++] = 0;
        messageBuffer[messageBufferBytes++] = 0;
        messageBuffer[messageBufferBytes++] = (byte)(messageBytes >> 29);
        messageBuffer[messageBufferBytes++] = (byte)(messageBytes >> 21);
        messageBuffer[messageBufferBytes++] = (byte)(messageBytes >> 13);
        messageBuffer[messageBufferBytes++] = (byte)(messageBytes >> 5);
        messageBuffer[messageBufferBytes] = (byte)(messageBytes << 3);
        ProcessBlock(messageBuffer, 0);
        messageBufferBytes = 0;

        hashBuffer[0] = (byte)(h0 >> 24);
        hashBuffer[1] = (byte)(h0 >> 16);
        hashBuffer[2] = (byte)(h0 >> 8);
        hashBuffer[3] = (byte)h0;
        hashBuffer[4] = (byte)(h1 >> 24);
        hashBuffer[5] = (byte)(h1 >> 16);
        hashBuffer[6] = (byte)(h1 >> 8);
        hashBuffer[7] = (byte)h1;
        hashBuffer[8] = (byte)(h2 >> 24);
        hashBuffer[9] = (byte)(h2 >> 16);
        hashBuffer[10] = (byte)(h2 >> 8);
        hashBuffer[11] = (byte)h2;
        hashBuffer[12] = (byte)(h3 >> 24);
        hashBuffer[13] = (byte)(h3 >> 16);
        hashBuffer[14] = (byte)(h3 >> 8);
        hashBuffer[15] = (byte)h3;
        hashBuffer[16] = (byte)(h4 >> 24);
        hashBuffer[17] = (byte)(h4 >> 16);
        hashBuffer[18] = (byte)(h4 >> 8);
        hashBuffer[19] = (byte)h4;
    }

    private static uint LeftRotate(uint input, byte bits)
    {
        // Masks the shift to 0 to 31.
        bits &= 31;
        return (input << bits) | (input >> (32 - bits));
    }

    private void ProcessBlock(byte[] bytes, uint offset)
    {
        var block = new uint[80];

        for (var i = 0; i < 16; i++)
        {
            // Reads the block as 16 big-endian words.
            block[i] = ((uint)bytes[offset + i * 4] << 24)
                     | ((uint)bytes[offset + i * 4 + 1] << 16)
                     | ((uint)bytes[offset + i * 4 + 2] << 8)
                     | bytes[offset + i * 4 + 3];
        }

        for (var i = 16; i < 80; i++)
        {
            // Expands them to the 80-word schedule, each new word being an XOR of four earlier
            // words rotated left by 1.
            block[i] = LeftRotate(block[i - 3] ^ block[i - 8] ^ block[i - 14] ^ block[i - 16], 1);
        }

        uint a = h0, b = h1, c = h2, d = h3, e = h4;
        uint f, tmp;

        for (var i = 0; i < 20; i++)
        {
            // Rounds 0 to 19 use the choose function: bits of c where b is set, bits of d
            // elsewhere.
            f = (b & c) | (~b & d);
            tmp = LeftRotate(a, 5) + f + e + 0x5a827999 + block[i];
            e = d;
            d = c;
            c = LeftRotate(b, 30);
            b = a;
            a = tmp;
        }

        for (var i = 20; i < 40; i++)
        {
            // Rounds 20 to 39 use parity.
            f = b ^ c ^ d;
            tmp = LeftRotate(a, 5) + f + e + 0x6ed9eba1 + block[i];
            e = d;
            d = c;
            c = LeftRotate(b, 30);
            b = a;
            a = tmp;
        }

        for (var i = 40; i < 60; i++)
        {
            // Rounds 40 to 59 use majority: a bit is set when at least two of b, c and d have it.
            f = (b & c) | (b & d) | (c & d);
            tmp = LeftRotate(a, 5) + f + e + 0x8f1bbcdc + block[i];
            e = d;
            d = c;
            c = LeftRotate(b, 30);
            b = a;
            a = tmp;
        }

        for (var i = 60; i < 80; i++)
        {
            // Rounds 60 to 79 use parity again.
            f = b ^ c ^ d;
            tmp = LeftRotate(a, 5) + f + e + 0xca62c1d6 + block[i];
            e = d;
            d = c;
            c = LeftRotate(b, 30);
            b = a;
            a = tmp;
        }

        // Adding the block result into the state wraps modulo 2^32, as uint arithmetic does.
        h0 += a;
        h1 += b;
        h2 += c;
        h3 += d;
        h4 += e;
    }
}
