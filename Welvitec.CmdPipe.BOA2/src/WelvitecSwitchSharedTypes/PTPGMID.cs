using System;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.WelvitecSwitchSharedTypes
{
/// <summary>
/// PTPGMID
/// </summary>
public sealed class PTPGMID :
    IBAWireStructMarshalingClass,
    IBAJsonClass,
    IBAObjectClass
{
    /// <summary>
    /// Fixed at eight bytes and exposed by reference, so callers change the identifier in place;
    /// the array itself cannot be replaced.
    /// </summary>
    private readonly byte[] id = new byte[8];

    // constructor
    public PTPGMID()
    {
    }

    /// <summary>
    /// Id Property
    /// </summary>
    public byte[] Id
    {
        get
        {
            return id;
        }
    }

    /// <summary>
    /// WireByteSize Property
    /// </summary>
    public int WireByteSize
    {
        get
        {
            // Always 12 bytes: the size prefix, then the eight bytes written as they are, with no
            // length of their own.
            return (4 +                                      // for structSize
                    8);                                      // for id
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
    /// Returns typeof PTPGMID
    /// </summary>
    public Type ValueType()
    {
        return typeof(PTPGMID);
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
                    // if no bytes are left then we're done
                    if (__currentIndex == __indexLimit)
                    {
                        __fullyUnpacked = true;
                        break;
                    }

                    // ok, we're going to try to unpack id
                    if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, id))
                    {
                        __success = false;
                        break;
                    }
                    // if we're here then we've successfully unpacked a PTPGMID;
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

        __PackHelper1(id, __destination, ref __index);
    }

    /// <summary>
    /// ToJson Method
    /// </summary>
    public JsonNode ToJson()
    {
        return new JsonObject
            {
                {"id", __ToJsonHelper1(id)}
            };
    }

    /// <summary>
    /// FromJson Method
    /// </summary>
    public void FromJson(JsonNode jvalue)
    {
        __FromJsonHelper1(jvalue["id"], id);
    }

    /// <summary>
    /// id always serializes as an empty JSON object, and FromJson leaves it untouched, so the
    /// identifier never survives a JSON round trip.
    /// </summary>
    private JsonNode __ToJsonHelper1(byte[] __member)
    {
        return new JsonObject();
    }

    private void __FromJsonHelper1(JsonNode jvalue, byte[] __l)
    {
    }

    /// <summary>
    /// ValueEquals Method
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if (__otherObj == null)
            return false;
        PTPGMID __otherData = (PTPGMID)__otherObj;

        if (!__CompareHelper1(id, __otherData.id))
            return false;

        return true;
    }


    private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, byte[] __arrayBeingUnpacked)
    {
        bool __success = true;
        // The length is fixed at eight, so there is no count on the wire to check.
        for (int __i=0; __i < 8; __i++)
        {
            if (__currentIndex >= __indexLimit)
            {
                __success = false;
                break;
            }
            __arrayBeingUnpacked[__i] = __wireBytes[__currentIndex++];
        }
        return __success;
    }

    private void __PackHelper1(byte[] __member, byte[] __destination, ref int __index)
    {
        // Assumes __member has at least eight bytes; id is always allocated with exactly eight.
        for (int __i=0; __i < 8; __i++)
        {
            __destination[__index++] = (byte)__member[__i];
        }
    }

    private bool __CompareHelper1(byte[] __item1, byte[] __item2)
    {
        for (int __i=0; __i < 8; __i++)
        {
            if (__item1[__i] != __item2[__i])
                return false;
        }
        return true;
    }
}
}
