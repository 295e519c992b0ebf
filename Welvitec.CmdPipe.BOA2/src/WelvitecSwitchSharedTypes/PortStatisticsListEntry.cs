using System;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.WelvitecSwitchSharedTypes
{
/// <summary>
/// PortStatisticsListEntry
/// </summary>
public sealed class PortStatisticsListEntry :
    IBAWireStructMarshalingClass,
    IBAJsonClass,
    IBAObjectClass
{
    /// <summary>
    /// Wire layout is size, then t as four big-endian bytes, then v as eight big-endian bytes, 16
    /// bytes in all.
    /// </summary>
    private PortStatisticType t;
    private ulong v;

    // constructor
    public PortStatisticsListEntry()
    {
        t = PortStatisticType.INVALID_PORTSTATISTICTYPE;
        v = 0;
    }

    /// <summary>
    /// T Property
    /// </summary>
    public PortStatisticType T
    {
        get
        {
            return t;
        }
        set
        {
            t =  value;
        }
    }

    /// <summary>
    /// V Property
    /// </summary>
    public ulong V
    {
        get
        {
            return v;
        }
        set
        {
            v =  value;
        }
    }

    /// <summary>
    /// WireByteSize Property
    /// </summary>
    public int WireByteSize
    {
        get
        {
            return (4 +                                      // for structSize
                    4 +                                      // for t
                    8);                                      // for v
        }
    }

    /// <summary>
    /// SizeIsConstant Property - true if all instances will always have same WireByteSize (e.g., no strings, lists, conditionals)
    /// </summary>
    public bool SizeIsConstant
    {
        get
        {
            return true;
        }
    }

    /// <summary>
    /// Returns typeof PortStatisticsListEntry
    /// </summary>
    public Type ValueType()
    {
        return typeof(PortStatisticsListEntry);
    }

    /// <summary>
    /// Returns this object as object
    /// </summary>
    public object AsValue()
    {
        return (this);
    }

    /// <summary>
    /// Unpacks this structure from the byte array.  Returns true if successful.
    /// (This version assumes the full array is this struct.)
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes)
    {
        int __index = 0;
        return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
    }

    /// <summary>
    /// Unpacks this structure from the byte array starting at __index, not to exceed __indexLimit.  Returns true if successful.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
        int __currentIndex = __index;
        int __packedStructSize = 0;
        bool __success = true;

        // ok, we'll assume at least we have the size.
        if ((__currentIndex + 4) <= __indexLimit)
        {
            // unpack the next four bytes as an integer
            __packedStructSize  = (__wireBytes[__currentIndex++] << 24);
            __packedStructSize |= (__wireBytes[__currentIndex++] << 16);
            __packedStructSize |= (__wireBytes[__currentIndex++] << 8);
            __packedStructSize |= (__wireBytes[__currentIndex++]);

            // check unpacked struct size for any inconsistencies
            if ((__packedStructSize > 4) &&   // no smaller than this, can't be
                ((__index + __packedStructSize) <= __indexLimit)) // must fit
            {
                // constrain end of struct unpack to size in packed data
                __indexLimit = __index + __packedStructSize;

                // we continue as long as we haven't run out of buffer space and
                // we haven't successfully unpacked all members
                bool __fullyUnpacked = false;

                do
                {
                    // ok, we're going to try to unpack t
                    if ((__currentIndex + 4) <= __indexLimit)
                    {
                        // Values that match no PortStatisticType name come through unchanged
                        // rather than being rejected.
                        t  = (PortStatisticType)((__wireBytes[__currentIndex++] << 24));
                        t |= (PortStatisticType)((__wireBytes[__currentIndex++] << 16));
                        t |= (PortStatisticType)((__wireBytes[__currentIndex++] << 8));
                        t |= (PortStatisticType)((__wireBytes[__currentIndex++]));
                    }
                    else
                    {
                        // if no bytes are left then we're done, else bad struct
                        __fullyUnpacked = (__currentIndex == __indexLimit);
                        if (!__fullyUnpacked)
                            __success = false;
                        break; // we're done with loop
                    }

                    // ok, we're going to try to unpack v
                    if ((__currentIndex + 8) <= __indexLimit)
                    {
                        ulong __t1 = 0;
                        // Each byte is widened to ulong before shifting, so shifts of 32 and above
                        // keep their bits.
                        __t1 = (ulong)(((ulong)__wireBytes[__currentIndex++]) << 56);
                        __t1 |= (ulong)(((ulong)__wireBytes[__currentIndex++]) << 48);
                        __t1 |= (ulong)(((ulong)__wireBytes[__currentIndex++]) << 40);
                        __t1 |= (ulong)(((ulong)__wireBytes[__currentIndex++]) << 32);
                        __t1 |= (ulong)(((ulong)__wireBytes[__currentIndex++]) << 24);
                        __t1 |= (ulong)(((ulong)__wireBytes[__currentIndex++]) << 16);
                        __t1 |= (ulong)(((ulong)__wireBytes[__currentIndex++]) << 8);
                        __t1 |= (ulong)(__wireBytes[__currentIndex++]);
                        v = (ulong)__t1;
                    }
                    else
                    {
                        // if no bytes are left then we're done, else bad struct
                        __fullyUnpacked = (__currentIndex == __indexLimit);
                        if (!__fullyUnpacked)
                            __success = false;
                        break; // we're done with loop
                    }

                    // if we're here then we've successfully unpacked a PortStatisticsListEntry;
                    // any remaining bytes belong to potential future versions
                    // that include more elements and are skipped
                    __fullyUnpacked = true;

                } while (!__fullyUnpacked); // do (always executes at least once)
            }
            else
            {
                // bad packed data size element
                __success = false;
            }
        }
        else
        {
            // not enough bytes to describe the packed structure
            __success = false;
        }
        if (__success)
        {
            // advance beyond struct by size of packed data (in case it was larger
            // than our unpacked data)
            __index = __index + __packedStructSize;
        }
        return __success;
    }


    /// <summary>
    /// Packs this structure into a byte array which is returned
    /// </summary>
    public byte[] PackWireBytes()
    {
        int __structSize = WireByteSize;
        byte[] __packedArray = new byte[__structSize];
        int __index = 0;
        PackWireBytes(__packedArray, ref __index, __structSize);
        return __packedArray;
    }

    /// <summary>
    /// Packs this structure into byte array in __destination starting at __index
    /// </summary>
    public void PackWireBytes(byte[] __destination, ref int __index)
    {
        PackWireBytes(__destination, ref __index, WireByteSize);
    }

    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
        // we always pack the size of the entire packed data in the first four bytes
        __destination[__index++] = (byte)(__structSize >> 24);
        __destination[__index++] = (byte)(__structSize >> 16);
        __destination[__index++] = (byte)(__structSize >> 8);
        __destination[__index++] = (byte)(__structSize);


        __destination[__index++] = (byte)((uint)t >> 24);
        __destination[__index++] = (byte)((uint)t >> 16);
        __destination[__index++] = (byte)((uint)t >> 8);
        __destination[__index++] = (byte)((uint)t);

        __destination[__index++] = (byte)(v >> 56);
        __destination[__index++] = (byte)(v >> 48);
        __destination[__index++] = (byte)(v >> 40);
        __destination[__index++] = (byte)(v >> 32);
        // The cast to uint keeps the low 32 bits, and the shifts then take bytes 4 through 7 of v.
        __destination[__index++] = (byte)((uint)v >> 24);
        __destination[__index++] = (byte)((uint)v >> 16);
        __destination[__index++] = (byte)((uint)v >> 8);
        __destination[__index++] = (byte)((uint)v);
    }

    /// <summary>
    /// ToJson Method
    /// </summary>
    public JsonNode ToJson()
    {
        // v is written as a JSON number; values above 2^53 may lose precision in readers that
        // treat all JSON numbers as doubles.
        return new JsonObject
            {
                {"t", t.ToString()},
                {"v", v}
            };
    }

    /// <summary>
    /// FromJson Method
    /// </summary>
    public void FromJson(JsonNode jvalue)
    {
        t = (PortStatisticType)Enum.Parse(typeof(PortStatisticType), jvalue["t"].ToString());
        v = (ulong)jvalue["v"];
    }

    /// <summary>
    /// ValueEquals Method
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if (__otherObj == null)
            return false;
        PortStatisticsListEntry __otherData = (PortStatisticsListEntry)__otherObj;

        if (t != __otherData.t)
            return false;

        if (v != __otherData.v)
            return false;

        return true;
    }



}
}
