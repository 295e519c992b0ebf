/*
 * Holds two single-byte priority values and converts them to and from a fixed 6-byte wire form and
 * a JSON object. The wire form is a 4-byte big-endian size header followed by each byte in order.
 * Unpacking takes the declared size as its limit, reads members until that limit, and then skips
 * any remaining bytes the size claims.
 */
using Welvitec.CmdPipe.BOA2.SharedTypes;

namespace Welvitec.CmdPipe.BOA2.SharedTypes;

public sealed class AvbPtpPriorities : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
    public AvbPtpPriorities()
    {
        priority1 = 0x00;
        priority2 = 0x00;
    }

    public byte Priority1
    {
        get { return priority1; }
        set { priority1 = value; }
    }

    public byte Priority2
    {
        get { return priority2; }
        set { priority2 = value; }
    }
    public int WireByteSize
    {
        get
        {
            // 4 header bytes plus one byte for each priority.
            return 6;
        }
    }

    public bool SizeIsConstant
    {
        get { return true; }
    }
    public Type ValueType()
    {
        return typeof(AvbPtpPriorities);
    }

    public object AsValue()
    {
        return this;
    }

    public bool UnpackWireBytes(byte[] __wireBytes)
    {
        int __index = 0;
        return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
    }
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
        int __currentIndex = __index;
        int __structSize = 0;
        // With no room for the 4-byte header, this is false and control falls through to return
        // false.
        bool __success = __currentIndex + 4 <= __indexLimit;

        // Retrieve struct length
        if (__currentIndex + 4 <= __indexLimit)
        {
            __structSize = (__wireBytes[__currentIndex]) << 24 | (__wireBytes[__currentIndex + 1]) << 16 | (__wireBytes[__currentIndex + 2]) << 8 | (__wireBytes[__currentIndex + 3]);
            __currentIndex += 4;

            if (__structSize <= 4 || (__index + __structSize) > __indexLimit)
            {
                __success = false;
            }
            else
            {
                __indexLimit = (__index + __structSize);
                // A declared size of 5 reads only priority1: after that byte, the index equals the
                // limit, so the read succeeds and priority2 keeps its old value.
                if (__currentIndex >= __indexLimit)
                {
                    __success = (__currentIndex == __indexLimit);
                    goto STRUCT_EXIT;
                }
                priority1 = __wireBytes[__currentIndex++];
                if (__currentIndex >= __indexLimit)
                {
                    __success = (__currentIndex == __indexLimit);
                    goto STRUCT_EXIT;
                }
                priority2 = __wireBytes[__currentIndex++];
            }
        }
    STRUCT_EXIT:
        if (__success)
        {
            // A declared size of 8 reads both priorities and then moves __index past the 2 extra
            // bytes.
            __index = __index + __structSize;
        }

        return __success;
    }

    public byte[] PackWireBytes()
    {
        int __structLen = WireByteSize;
        byte[] __msg = new byte[__structLen];
        int __index = 0;

        PackWireBytes(__msg, ref __index, __structLen);

        return __msg;
    }

    public void PackWireBytes(byte[] __destination, ref int __index)
    {
        PackWireBytes(__destination, ref __index, WireByteSize);
    }
    /// <summary>
    /// Writes the header, then the two bytes. Callers of the public overload must supply 6 free
    /// bytes from __index.
    /// </summary>
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
        __destination[__index++] = (byte)(__structSize >> 24);
        __destination[__index++] = (byte)(__structSize >> 16);
        __destination[__index++] = (byte)(__structSize >> 8);
        __destination[__index++] = (byte)(__structSize >> 0);

        __destination[__index++] = priority1;
        __destination[__index++] = priority2;
    }

    public System.Text.Json.Nodes.JsonNode ToJson()
    {
        return new System.Text.Json.Nodes.JsonObject() {
                { "priority1", priority1 },
                { "priority2", priority2 },
            };
    }

    public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
    {
        // Each node goes through JsonNode's explicit byte conversion, so a value that does not fit
        // a byte makes that conversion fail.
        priority1 = (byte)jvalue["priority1"];
        priority2 = (byte)jvalue["priority2"];
    }
    /// <summary>
    /// Casts the argument directly, so an object of another class throws InvalidCastException.
    /// Otherwise both bytes must match.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if (__otherObj == null)
        {
            return false;
        }

        var __myObj = (AvbPtpPriorities)((object)__otherObj);

        if (priority1 != __myObj.priority1)
        {
            return false;
        }

        if (priority2 != __myObj.priority2)
        {
            return false;
        }

        return true;
    }

    private byte priority1;
    private byte priority2;
}
