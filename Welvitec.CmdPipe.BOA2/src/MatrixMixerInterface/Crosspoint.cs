/*
 * Holds one mixer crosspoint, a float level and an on/off state, and converts it to and from a
 * fixed 12-byte wire record and a two-key JSON object. The wire record is a 4-byte big-endian
 * total size that counts itself, then the level, then the state as a 4-byte value. Both public
 * Pack overloads end in the private one, which writes the size taken from WireByteSize. The
 * one-argument Unpack starts at offset 0 and uses the array length as the limit.
 */
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.ClassCode;

using System;
using System.Text.Json.Nodes;  // Required by ToJson()

namespace Welvitec.CmdPipe.BOA2.MatrixMixerInterface; // @_file_namespace_@

public sealed class Crosspoint : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass // @_public_class_@
{
    // PRIVATE DATA MEMBERS

    private float      level; // @_private_datamember_@
    private bool       state; // @_private_datamember_@

    // CONSTRUCTOR

    public Crosspoint() // @_public_constructor_@
    {
        level = 0;
        state = false;

    }

    // PUBLIC DATA MEMBERS

    public float Level // @_public_datamember_@
    {
        set { level = value; }
        get { return level; }
    }

    public bool State // @_public_datamember_@
    {
        set { state = value; }
        get { return state; }
    }

    // IBAObjectClass INTERFACE

    public int WireByteSize // @_public_wirebytesize_@
    {
        get { return 12; }
    }

    public bool SizeIsConstant // @_public_sizeisconstant_@
    {
        get { return true; }
    }

    public Type ValueType() // @_public_valuetype_@
    {
        return typeof(Crosspoint);
    }

    public object AsValue() // @_public_asvalue_@
    {
        return this;
    }

    // IBAWireStructMarshalingClass INTERFACE

    public bool UnpackWireBytes(byte[] __wireBytes) // @_public_unpackwirebytes_1_@
    {
        int __index = 0;
        return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
    }

    /// <summary>
    /// Reads one record starting at __index without going past __indexLimit. A record that ends
    /// cleanly after its size field or after the level is accepted, and the fields not present keep
    /// their previous values. On success __index moves by the declared size, not by the bytes read,
    /// so any trailing bytes after the known fields are skipped.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) // @_public_unpackwirebytes_2_@
    {
        int    __currentIndex   = __index;
        int    __sizeValue      = 0;
        bool   __unpackResult   = ((__currentIndex + 4) <= __indexLimit);

        if (__unpackResult == true)
        {
            __sizeValue      = (__wireBytes[__currentIndex++] << 24)
                             | (__wireBytes[__currentIndex++] << 16)
                             | (__wireBytes[__currentIndex++] <<  8)
                             | __wireBytes[__currentIndex++];

            // The size is read as a signed int, so a first byte of 0x80 or more gives a negative
            // value and fails here. Example: a size of 6 passes this test, but then 4 + 4 > 6 and
            // 4 != 6, so the record is rejected.
            if ((__sizeValue <= 4) || (__index + __sizeValue > __indexLimit))
            {
                __unpackResult = false;
            }
            else
            {
                // From here on, fields are bounded by the end of this record rather than by the
                // caller's limit.
                __indexLimit = __index + __sizeValue;

                if ((__currentIndex + 4) > __indexLimit)
                {
                    __unpackResult = (__currentIndex == __indexLimit);
                }
                else
                {
                    // The bytes are reversed before BitConverter, which reads in host order; on a
                    // little-endian host this makes the wire order big-endian, matching the
                    // reversal done when packing.
                    byte[] __fpArray = new byte[]{__wireBytes[__currentIndex+3],
                                                  __wireBytes[__currentIndex+2],
                                                  __wireBytes[__currentIndex+1],
                                                  __wireBytes[__currentIndex+0]};
                    level = BitConverter.ToSingle(__fpArray, 0);
                    __currentIndex += 4;

                    if ((__currentIndex + 4) > __indexLimit)
                    {
                        __unpackResult = (__currentIndex == __indexLimit);
                    }
                    else
                    {
                        // Any nonzero byte among the four counts as true, although packing only
                        // ever writes 0 or 1 in the last byte.
                        state = (__wireBytes[__currentIndex+0] != 0) ||
                                (__wireBytes[__currentIndex+1] != 0) ||
                                (__wireBytes[__currentIndex+2] != 0) ||
                                (__wireBytes[__currentIndex+3] != 0);
                        __currentIndex += 4;
                    }
                }
            }    
        }

        // Example: a full 12-byte record at offset 0 moves __index to 12; a record declaring size
        // 8 sets only the level, leaves state as it was, and moves __index to 8.
        if (__unpackResult == true) __index = (__index + __sizeValue);

        return __unpackResult;
    }

    public byte[] PackWireBytes() // @_public_packwirebytes_1_@
    {
        int __structSize = WireByteSize;
        byte[] __wireBytes = new byte[__structSize];
        int __index = 0;
        PackWireBytes(__wireBytes, ref __index, __structSize);
        return __wireBytes;
    }

    public void PackWireBytes(byte[] __destination, ref int __index) // @_public_packwirebytes_2_@
    {
        PackWireBytes(__destination, ref __index, WireByteSize);
    }

    /// <summary>
    /// The destination must have WireByteSize bytes free from __index, or the array indexer throws.
    /// Because the size prefix comes from WireByteSize, adding a field means changing WireByteSize,
    /// this method and UnpackWireBytes together.
    /// </summary>
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) // @_private_packwirebytes_3_@
    {
        // __structSize is number of bytes in packed answer
        __destination[__index++] = (byte)(__structSize >> 24);
        __destination[__index++] = (byte)(__structSize >> 16);
        __destination[__index++] = (byte)(__structSize >>  8);
        __destination[__index++] = (byte)__structSize;

        byte[] __fpArray = BitConverter.GetBytes(level);
        __destination[__index++] = __fpArray[3];
        __destination[__index++] = __fpArray[2];
        __destination[__index++] = __fpArray[1];
        __destination[__index++] = __fpArray[0];

        __destination[__index++] = 0; // State 1 (for bool false / true)
        __destination[__index++] = 0; // State 2 (for bool false / true)
        __destination[__index++] = 0; // State 3 (for bool false / true)
        // True is written as 1 in the last byte only, so a packed record always unpacks to the
        // same state.
        __destination[__index++] = (byte)((state == false) ? 0 : 1);
    }

    // IBAJsonClass INTERFACE

    public JsonNode ToJson() // @_public_tojsonnode_@
    {
        var __classJV = new JsonObject();

        __classJV.Add("level", (Single)level);
        __classJV.Add("state", (Boolean)state);

        return __classJV;
    }

    /// <summary>
    /// Reads back the "level" and "state" keys that ToJson writes, so a ToJson/FromJson round trip
    /// restores both fields.
    /// </summary>
    public void FromJson(JsonNode jvalue) // @_public_fromjsonnode_@
    {
        level = (float)jvalue["level"];
        state = (bool)jvalue["state"];
    }

    /// <summary>
    /// Compares the fields directly. An argument of another class throws at the cast, and a NaN
    /// level never equals anything, not even itself.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) // @_public_valueequals_@
    {
        if (__otherObj == null) return false;

        Crosspoint __eqTestValue = (Crosspoint)__otherObj;

        if (level != __eqTestValue.level)
            return false;

        if (state != __eqTestValue.state)
            return false;

        return true;
    }
}
