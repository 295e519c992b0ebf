/*
 * Generates 32-bit pseudo-random values from four multiply-add generators with separate moduli;
 * Seed chains all four states from one value, and each Get advances them once and mixes them into
 * one output.
 */
using System.Diagnostics.CodeAnalysis;

namespace Welvitec.Boa.Crypto;

[SuppressMessage("Major Code Smell", "S2245:\"System.Random\" is being used in a cryptographic context", Justification = "Implements the device's proprietary nonce generation.")]
internal sealed class NonceRNG
{
    private uint n1;
    private uint n2;
    private uint n3;
    private uint n4;

    public NonceRNG()
    {
        // Seed zero gives every unseeded instance the same sequence.
        Seed(0);
    }

    public void Seed(uint seed)
    {
        n1 = MulAddMod(seed, 1, 65521, 4294862729);
        n2 = MulAddMod(n1, 65521, 0, 4294574089);
        n3 = MulAddMod(n2, 65521, 0, 4293040781);
        n4 = MulAddMod(n3, 65521, 0, 4290940357);
    }

    public uint Get()
    {
        n1 = MulAddMod(n1, 4294174561, 2147483647, 4294862729);
        n2 = MulAddMod(n2, 4294558399, 1073741789, 4294574089);
        n3 = MulAddMod(n3, 4293001429, 536870909, 4293040781);
        n4 = MulAddMod(n4, 4290831689, 3000000019, 4290940357);
        // Rotating by 8, 16 and 24 bits moves each state to different byte positions before the
        // XOR.
        uint d2 = (n2 << 8) | (n2 >> 24);
        uint d3 = (n3 << 16) | (n3 >> 16);
        uint d4 = (n4 << 24) | (n4 >> 8);

        uint n = n1 ^ d2 ^ d3 ^ d4;

        return n;
    }

    private static uint MulAddMod(uint n, uint mul, uint add, uint mod)
    {
        // Widening to ulong keeps the 32-bit product from overflowing before the modulus is taken.
        return (uint)(((((ulong)n * mul) % mod) + add) % mod);
    }
}
