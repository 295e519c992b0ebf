/*
 * Holds one peak flag for a network index and channel, and converts it to and from a
 * length-prefixed big-endian byte form and a JSON object. Each byte encoding begins with a
 * four-byte size that counts itself, followed by four-byte fields for network index, channel and
 * peak, so a packed value is 16 bytes. Unpacking reads the size first, decodes only inside that
 * many bytes, and fills the fields in order, stopping cleanly at a field boundary. The instance is
 * itself the value: AsValue returns this same object and ValueType reports its own type.
 */
namespace Welvitec.CmdPipe.BOA2.AudioExpanderAvb;

using System;
using Welvitec.CmdPipe;
using Welvitec.CmdPipe.ClientMethod;
using Welvitec.ApplictationClientService;
using BBPWireUtil;
using BBP5Utility;
using System.Text.Json.Nodes;

public sealed class PeakType : IBAWireStructMarshalingClass {
    private uint networkIndex;
    private uint channel;
    private bool peak;

    public PeakType() {
        networkIndex = 0;
        channel = 0;
        peak = false;
    }

    public uint NetworkIndex {
        get {
            return networkIndex;
        }

        set {
            networkIndex = value;
        }
    }

    public uint Channel {
        get {
            return channel;
        }

        set {
            channel = value;
        }
    }

    public bool Peak {
        get {
            return peak;
        }

        set {
            peak = value;
        }
    }

    /// <summary>
    /// Header plus three four-byte fields; PackWireBytes writes this number as the size prefix.
    /// </summary>
    public int WireByteSize {
        get { return 4 + 4 + 4 + 4; }
    }

    public bool SizeIsConstant {
        get { return true; }
    }

    public Type ValueType() {
        return typeof(PeakType);
    }

    public object AsValue() {
        return this;
    }

    /// <summary>
    /// Decodes from offset 0 with the whole array as the limit, and the advanced index is thrown
    /// away.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes) {
        int __localIndex = 0;
        return UnpackWireBytes(__wireBytes, ref __localIndex, __wireBytes.Length);
    }

    /// <summary>
    /// On success __index moves past the whole declared struct, not just past the fields read, so a
    /// larger struct with extra trailing fields is skipped whole; on failure __index is left
    /// unchanged.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
        int __localIndex = __index;
        int __structSize = 0;

        bool __success = (__localIndex + 4) <= __indexLimit;
        if (__success) {
            __structSize =
                (__wireBytes[__localIndex    ] << 24) +
                (__wireBytes[__localIndex + 1] << 16) +
                (__wireBytes[__localIndex + 2] <<  8) +
                (__wireBytes[__localIndex + 3]);

            __localIndex += 4;

            // The size counts its own four bytes, so a value of 4 or less leaves no room for any
            // field. A size whose top byte has its high bit set decodes as negative and also fails
            // here. The whole declared struct must fit before the caller's limit.
            __success = (__structSize > 4) && ((__index + __structSize) <= __indexLimit);
        }

        if (__success) {
            // From here the declared size, not the caller's limit, bounds every field read.
            __indexLimit = __index + __structSize;

            __success = (__localIndex + 4) <= __indexLimit;
            if (__success) {
                networkIndex =
                    (((uint)__wireBytes[__localIndex    ]) << 24) +
                    (((uint)__wireBytes[__localIndex + 1]) << 16) +
                    (((uint)__wireBytes[__localIndex + 2]) <<  8) +
                    (((uint)__wireBytes[__localIndex + 3]));

                    __localIndex += 4;


                __success = (__localIndex + 4) <= __indexLimit;
                if (__success) {
                    channel =
                        (((uint)__wireBytes[__localIndex    ]) << 24) +
                        (((uint)__wireBytes[__localIndex + 1]) << 16) +
                        (((uint)__wireBytes[__localIndex + 2]) <<  8) +
                        (((uint)__wireBytes[__localIndex + 3]));

                        __localIndex += 4;


                    __success = (__localIndex + 4) <= __indexLimit;
                    if (__success) {
                        // Any non-zero byte in the four-byte slot reads as true, though packing
                        // only writes 0 or 1 in the last byte.
                        peak = (__wireBytes[__localIndex] != 0) || (__wireBytes[__localIndex + 1] != 0) || (__wireBytes[__localIndex + 2] != 0) || (__wireBytes[__localIndex + 3] != 0);

                        __localIndex += 4;

                    } else {
                        __success = __localIndex == __indexLimit;
                    }

                } else {
                    // A missing field is accepted only when the struct ends exactly at that field
                    // boundary, and the field keeps its earlier value. Example: size 8 reads only
                    // networkIndex, then localIndex equals the limit, so the call succeeds.
                    __success = __localIndex == __indexLimit;
                }

            } else {
                // Example: size 6 sets the limit to index+6 while localIndex sits at index+4, so
                // the two stray bytes make decoding fail.
                __success = __localIndex == __indexLimit;
            }

        }

        if (__success) {
            __index += __structSize;
        }

        return __success;
    }

    public byte[] PackWireBytes() {
        int __structSize = WireByteSize;
        byte[] __destination = new byte[__structSize];
        int __localIndex = 0;

        PackWireBytes(__destination, ref __localIndex, __structSize);

        return __destination;
    }

    /// <summary>
    /// Writes the 16 bytes at __index and advances it by 16; the caller must supply that much room,
    /// because the array's own index checks are the only bounds check.
    /// </summary>
    public void PackWireBytes(byte[] __destination, ref int __index) {
        PackWireBytes(__destination, ref __index, WireByteSize);
    }

    void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
        __destination[__index++] = (byte)(__structSize >> 24);
        __destination[__index++] = (byte)(__structSize >> 16);
        __destination[__index++] = (byte)(__structSize >>  8);
        __destination[__index++] = (byte)(__structSize);

        __destination[__index++] = (byte)(networkIndex >> 24);
        __destination[__index++] = (byte)(networkIndex >> 16);
        __destination[__index++] = (byte)(networkIndex >>  8);
        __destination[__index++] = (byte)(networkIndex);

        __destination[__index++] = (byte)(channel >> 24);
        __destination[__index++] = (byte)(channel >> 16);
        __destination[__index++] = (byte)(channel >>  8);
        __destination[__index++] = (byte)(channel);

        // The boolean fills a full four-byte slot: three zero bytes, then 1 or 0.
        __destination[__index++] = (byte)0;
        __destination[__index++] = (byte)0;
        __destination[__index++] = (byte)0;
        __destination[__index++] = (byte)(peak ? 1 : 0);
    }

    public JsonNode ToJson() {
        return new JsonObject {
            { "networkIndex", (JsonNode)(networkIndex) },
            { "channel", (JsonNode)(channel) },
            { "peak", (JsonNode)(peak) },
        };
    }

    /// <summary>
    /// Reads the same three keys that ToJson writes and converts each node to the field's type.
    /// </summary>
    public void FromJson(JsonNode jvalue) {
        networkIndex = (uint)(jvalue["networkIndex"]);
        channel = (uint)(jvalue["channel"]);
        peak = (bool)(jvalue["peak"]);
    }

    /// <summary>
    /// Compares the fields one by one. A null argument gives false, and an argument of another
    /// marshaling type makes the cast throw InvalidCastException.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {

        if (__otherObj == null) return false;

        PeakType __target = (PeakType)__otherObj;

        if (networkIndex != __target.networkIndex) return false;
        if (channel != __target.channel) return false;
        if (peak != __target.peak) return false;

        return true;
    }

}
