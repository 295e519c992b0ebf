/*
 * Holds whether the stream for a signed network index is active, and converts it to and from a
 * length-prefixed big-endian byte form and a JSON object. The encoding is a four-byte size that
 * counts itself, a four-byte network index and a four-byte flag, 12 bytes in total. Unpacking
 * follows the same rules as PeakType: read the size, decode only inside it, and advance the
 * caller's index by the declared size.
 */
namespace Welvitec.CmdPipe.BOA2.AudioExpanderAvb;

using System;
using Welvitec.CmdPipe;
using Welvitec.CmdPipe.ClientMethod;
using Welvitec.ApplictationClientService;
using BBPWireUtil;
using BBP5Utility;
using System.Text.Json.Nodes;

public sealed class StreamActiveType : IBAWireStructMarshalingClass {
    private int networkIndex;
    private bool active;

    public StreamActiveType() {
        networkIndex = 0;
        active = false;
    }

    public int NetworkIndex {
        get {
            return networkIndex;
        }

        set {
            networkIndex = value;
        }
    }

    public bool Active {
        get {
            return active;
        }

        set {
            active = value;
        }
    }

    /// <summary>
    /// Header, networkIndex and active, four bytes each.
    /// </summary>
    public int WireByteSize {
        get { return 4 + 4 + 4; }
    }

    public bool SizeIsConstant {
        get { return true; }
    }

    public Type ValueType() {
        return typeof(StreamActiveType);
    }

    public object AsValue() {
        return this;
    }

    public bool UnpackWireBytes(byte[] __wireBytes) {
        int __localIndex = 0;
        return UnpackWireBytes(__wireBytes, ref __localIndex, __wireBytes.Length);
    }

    /// <summary>
    /// Same bounds rules as PeakType.UnpackWireBytes. A struct that ends right after networkIndex
    /// succeeds and leaves active unchanged. A declared size of 10 fails, because the two remaining
    /// bytes cannot hold the flag.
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

            // Rejects sizes of 4 or less and any struct that would run past __indexLimit.
            __success = (__structSize > 4) && ((__index + __structSize) <= __indexLimit);
        }

        if (__success) {
            __indexLimit = __index + __structSize;

            __success = (__localIndex + 4) <= __indexLimit;
            if (__success) {
                // Decoded as int without casts, so the top byte's high bit becomes the sign: bytes
                // FF FF FF FE give -2, which matches how PackWireBytes writes a negative value.
                networkIndex =
                    (__wireBytes[__localIndex    ] << 24) +
                    (__wireBytes[__localIndex + 1] << 16) +
                    (__wireBytes[__localIndex + 2] <<  8) +
                    (__wireBytes[__localIndex + 3]);

                    __localIndex += 4;


                __success = (__localIndex + 4) <= __indexLimit;
                if (__success) {
                    active = (__wireBytes[__localIndex] != 0) || (__wireBytes[__localIndex + 1] != 0) || (__wireBytes[__localIndex + 2] != 0) || (__wireBytes[__localIndex + 3] != 0);

                    __localIndex += 4;

                } else {
                    __success = __localIndex == __indexLimit;
                }

            } else {
                __success = __localIndex == __indexLimit;
            }

        }

        // Advances by the declared size, which skips any trailing bytes beyond the known fields.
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
    /// Writes 12 bytes at __index and advances it by 12; the destination must have that room.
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

        // The flag is written as 0,0,0,1 or as four zeros; unpacking treats any non-zero byte as
        // true.
        __destination[__index++] = (byte)0;
        __destination[__index++] = (byte)0;
        __destination[__index++] = (byte)0;
        __destination[__index++] = (byte)(active ? 1 : 0);
    }

    public JsonNode ToJson() {
        return new JsonObject {
            { "networkIndex", (JsonNode)(networkIndex) },
            { "active", (JsonNode)(active) },
        };
    }

    /// <summary>
    /// Expects the keys networkIndex and active, as ToJson writes them.
    /// </summary>
    public void FromJson(JsonNode jvalue) {
        networkIndex = (int)(jvalue["networkIndex"]);
        active = (bool)(jvalue["active"]);
    }

    /// <summary>
    /// A null argument returns false, and an argument that is not a StreamActiveType makes the cast
    /// throw.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {

        if (__otherObj == null) return false;

        StreamActiveType __target = (StreamActiveType)__otherObj;

        if (networkIndex != __target.networkIndex) return false;
        if (active != __target.active) return false;

        return true;
    }

}
