using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.WelvitecSwitchSharedTypes
{
/// <summary>
/// PortInfoListEntry
/// </summary>
public sealed class PortInfoListEntry :
    IBAWireStructMarshalingClass,
    IBAJsonClass,
    IBAObjectClass
{
    /// <summary>
    /// Wire layout is size, then t as a four-byte big-endian enum value, then v as a length that
    /// counts a trailing zero byte, followed by its UTF-8 bytes and that zero.
    /// </summary>
    private PortInfoType t;
    private string v;

    // constructor
    public PortInfoListEntry()
    {
        t = PortInfoType.INVALID_PORTINFOTYPE;
        v = string.Empty;
    }

    /// <summary>
    /// T Property
    /// </summary>
    public PortInfoType T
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
    public string V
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
            // A value of "abc" gives 4 + 4 + 4 + 4 = 16 bytes.
            return (4 +                                      // for structSize
                    4 +                                      // for t
                    4 +                                      // for len of v
                    (Encoding.UTF8.GetBytes(v).Length+1));    // for actual v
        }
    }

    /// <summary>
    /// SizeIsConstant Property - true if all instances will always have same WireByteSize (e.g., no strings, lists, conditionals)
    /// </summary>
    public bool SizeIsConstant
    {
        get
        {
            return false;
        }
    }

    /// <summary>
    /// Returns typeof PortInfoListEntry
    /// </summary>
    public Type ValueType()
    {
        return typeof(PortInfoListEntry);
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
                        // Each byte is shifted as an int and cast separately, then combined with
                        // |, so values that match no PortInfoType name come through unchanged
                        // rather than being rejected.
                        t  = (PortInfoType)((__wireBytes[__currentIndex++] << 24));
                        t |= (PortInfoType)((__wireBytes[__currentIndex++] << 16));
                        t |= (PortInfoType)((__wireBytes[__currentIndex++] << 8));
                        t |= (PortInfoType)((__wireBytes[__currentIndex++]));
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
                    if ((__currentIndex + 4) <= __indexLimit)
                    {
                        int __sizeOfString = (__wireBytes[__currentIndex++] << 24);
                        __sizeOfString |= (__wireBytes[__currentIndex++] << 16);
                        __sizeOfString |= (__wireBytes[__currentIndex++] << 8);
                        __sizeOfString |= (__wireBytes[__currentIndex++]);
                        // Make sure there are at least (__sizeOfString) bytes left in packet
                        if (__sizeOfString < 0 || __sizeOfString > __indexLimit - __currentIndex)
                        {
                        __success = false;
                            break;
                        }
                        // There's always at least one character in a string, which is just the null
                        // terminator, but no more than that.  We can tell if a non-empty string since it
                        // should be the size of the string plus the null terminator.
                        if (__sizeOfString > 1)
                            v = Encoding.UTF8.GetString(__wireBytes, __currentIndex, __sizeOfString - 1);  // Subtract 1 to ignore the null terminator
                        else
                            v = string.Empty;

                        // Advancing by the declared length also skips any padding a sender places
                        // after the terminator.
                        __currentIndex += __sizeOfString;  // advance to next struct member (with legacy padding)
                    }
                    else
                    {
                        // if no bytes are left then we're done, else bad struct
                        __fullyUnpacked = (__currentIndex == __indexLimit);
                        if (!__fullyUnpacked)
                            __success = false;
                        break; // we're done with loop
                    }

                    // if we're here then we've successfully unpacked a PortInfoListEntry;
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


        byte[] t1 = Encoding.UTF8.GetBytes(v);
        int t2 = t1.Length+1;
        // First four bytes are length (including null terminator)
        __destination[__index++] = (byte)((uint)t2 >> 24); 
        __destination[__index++] = (byte)((uint)t2 >> 16);
        __destination[__index++] = (byte)((uint)t2 >> 8);
        __destination[__index++] = (byte)((uint)t2);
        t1.CopyTo(__destination, __index);
        __index += t1.Length;
        // always add the null terminator
        __destination[__index++] = 0;
    }

    /// <summary>
    /// ToJson Method
    /// </summary>
    public JsonNode ToJson()
    {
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
        // Enum.Parse accepts either a name or a number and throws on anything else, including a
        // missing "t".
        t = (PortInfoType)Enum.Parse(typeof(PortInfoType), jvalue["t"].ToString());
        v = (string)jvalue["v"];
    }

    /// <summary>
    /// ValueEquals Method
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if (__otherObj == null)
            return false;
        PortInfoListEntry __otherData = (PortInfoListEntry)__otherObj;

        if (t != __otherData.t)
            return false;

        if (v != __otherData.v)
            return false;

        return true;
    }



}
}
