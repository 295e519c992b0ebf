/*
 * Computes an HMAC-SHA1 tag using WelvitecSha1. The constructor pre-hashes the key XORed into a
 * 64-byte inner pad (0x36) and outer pad (0x5c). Process feeds data into the inner hash. Finish
 * hashes the inner digest under the outer pad and copies the 20 bytes into MacBytes. Each instance
 * produces one tag: after Finish both hashes are dropped, so any further Process or Finish call
 * throws.
 */
namespace Welvitec.Boa.Crypto;

using System;

internal sealed class BAHmacSha1
{
    public const uint MacByteCount = 20;
    public const uint KeyByteCount = 16;

    private readonly byte[] mac;
    private WelvitecSha1? ipadHash;
    private WelvitecSha1? opadHash;

    public BAHmacSha1(byte[] key)
    {
        mac = new byte[MacByteCount];
        ipadHash = new WelvitecSha1();
        opadHash = new WelvitecSha1();

        var padBuffer = new byte[64];

        SetBytes(padBuffer, 0x36);
        // Only the first 16 key bytes are mixed in, so a shorter key causes an index error. Pad
        // bytes 16 to 63 keep their pad value.
        XorData(padBuffer, 0, key, 0, KeyByteCount);
        ipadHash.Process(padBuffer);

        SetBytes(padBuffer, 0x5c);
        XorData(padBuffer, 0, key, 0, KeyByteCount);
        opadHash.Process(padBuffer);
    }

    /// <summary>
    /// Returns the same array every time. It is all zeros until Finish fills it.
    /// </summary>
    public byte[] MacBytes => mac;

    public void Process(byte[] buffer, uint offset, uint byteCount)
    {
        ipadHash!.Process(buffer, offset, byteCount);
    }

    public void Process(byte[] data)
    {
        Process(data, 0, (uint)data.Length);
    }

    public void Finish()
    {
        ipadHash!.Finish();
        // The outer hash already holds the outer pad and now takes the 20-byte inner digest.
        opadHash!.Process(ipadHash.HashBytes);
        opadHash.Finish();
        opadHash.HashBytes.CopyTo(mac, 0);

        ipadHash = null;
        opadHash = null;
    }

    private static void SetBytes(byte[] array, byte val)
    {
        for (var i = 0; i < array.Length; i++)
        {
            array[i] = val;
        }
    }

    private static void XorData(byte[] dest, uint destOffset, byte[] source, uint sourceOffset, uint byteCount)
    {
        while (byteCount-- > 0)
        {
            dest[destOffset++] ^= source[sourceOffset++];
        }
    }
}
