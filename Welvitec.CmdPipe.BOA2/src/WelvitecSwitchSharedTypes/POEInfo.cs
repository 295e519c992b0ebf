using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.WelvitecSwitchSharedTypes
{
/// <summary>
/// POEInfo
/// </summary>
public sealed class POEInfo :
    IBAWireStructMarshalingClass,
    IBAJsonClass,
    IBAObjectClass
{
    /// <summary>
    /// Wire layout is a four-byte big-endian total size, then maxPowerMilliwatts,
    /// currentPowerMilliwatts and the port list, each big-endian; with two ports of 20 bytes each
    /// the whole struct is 4 + 4 + 4 + (4 + 40) = 56 bytes.
    /// </summary>
    private uint maxPowerMilliwatts;
    private uint currentPowerMilliwatts;
    /// <summary>
    /// Readonly and exposed only through a getter, so callers fill this same list in place;
    /// unpacking and FromJson append to it rather than replacing it, so entries already present are
    /// kept ahead of the decoded ones.
    /// </summary>
    private readonly List<POEPortInfo> portStatus;

    // constructor
    public POEInfo()
    {
        maxPowerMilliwatts = 0;
        currentPowerMilliwatts = 0;
        portStatus = new List<POEPortInfo>();
    }

    /// <summary>
    /// MaxPowerMilliwatts Property
    /// </summary>
    public uint MaxPowerMilliwatts
    {
        get
        {
            return maxPowerMilliwatts;
        }
        set
        {
            maxPowerMilliwatts =  value;
        }
    }

    /// <summary>
    /// CurrentPowerMilliwatts Property
    /// </summary>
    public uint CurrentPowerMilliwatts
    {
        get
        {
            return currentPowerMilliwatts;
        }
        set
        {
            currentPowerMilliwatts =  value;
        }
    }

    /// <summary>
    /// PortStatus Property
    /// </summary>
    public List<POEPortInfo> PortStatus
    {
        get
        {
            return portStatus;
        }
    }

    /// <summary>
    /// WireByteSize Property
    /// </summary>
    public int WireByteSize
    {
        get
        {
            // Recomputed on every read because the list can change between calls; with an empty
            // list this gives 16, the smallest size this type ever packs.
            return (4 +                                      // for structSize
                    4 +                                      // for maxPowerMilliwatts
                    4 +                                      // for currentPowerMilliwatts
                    __MemberSizeHelper1(portStatus));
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
    /// Returns typeof POEInfo
    /// </summary>
    public Type ValueType()
    {
        return typeof(POEInfo);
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
        // Reads advance a local copy, and the caller's __index only moves on success, so a failed
        // unpack leaves the caller's position where it was.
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

                // The loop runs once; it exists so that each truncated member can break out to the
                // shared success check below.
                do
                {
                    // ok, we're going to try to unpack maxPowerMilliwatts
                    if ((__currentIndex + 4) <= __indexLimit)
                    {
                        uint __t1 = 0;
                        // first four of these is "u"
                        __t1   = (((uint)__wireBytes[__currentIndex++]) << 24);
                        __t1  |= (((uint)__wireBytes[__currentIndex++]) << 16);
                        __t1  |= (((uint)__wireBytes[__currentIndex++]) << 8);
                        __t1  |= (__wireBytes[__currentIndex++]);
                        maxPowerMilliwatts = (uint)(__t1);
                    }
                    else
                    {
                        // if no bytes are left then we're done, else bad struct
                        __fullyUnpacked = (__currentIndex == __indexLimit);
                        if (!__fullyUnpacked)
                            __success = false;
                        break; // we're done with loop
                    }

                    // ok, we're going to try to unpack currentPowerMilliwatts
                    if ((__currentIndex + 4) <= __indexLimit)
                    {
                        uint __t1 = 0;
                        // first four of these is "u"
                        __t1   = (((uint)__wireBytes[__currentIndex++]) << 24);
                        __t1  |= (((uint)__wireBytes[__currentIndex++]) << 16);
                        __t1  |= (((uint)__wireBytes[__currentIndex++]) << 8);
                        __t1  |= (__wireBytes[__currentIndex++]);
                        currentPowerMilliwatts = (uint)(__t1);
                    }
                    else
                    {
                        // if no bytes are left then we're done, else bad struct
                        __fullyUnpacked = (__currentIndex == __indexLimit);
                        if (!__fullyUnpacked)
                            __success = false;
                        break; // we're done with loop
                    }

                    // if no bytes are left then we're done
                    if (__currentIndex == __indexLimit)
                    {
                        __fullyUnpacked = true;
                        break;
                    }

                    // ok, we're going to try to unpack portStatus
                    if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, portStatus))
                    {
                        __success = false;
                        break;
                    }

                    // if we're here then we've successfully unpacked a POEInfo;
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
        // The size is computed once and passed down so the prefix written matches the buffer just
        // allocated.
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
        // The caller's buffer must have WireByteSize bytes free from __index on; nothing here
        // checks that.
        PackWireBytes(__destination, ref __index, WireByteSize);
    }

    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
        // we always pack the size of the entire packed data in the first four bytes
        __destination[__index++] = (byte)(__structSize >> 24);
        __destination[__index++] = (byte)(__structSize >> 16);
        __destination[__index++] = (byte)(__structSize >> 8);
        __destination[__index++] = (byte)(__structSize);

        __destination[__index++] = (byte)((uint)maxPowerMilliwatts >> 24);
        __destination[__index++] = (byte)((uint)maxPowerMilliwatts >> 16);
        __destination[__index++] = (byte)((uint)maxPowerMilliwatts >> 8);
        __destination[__index++] = (byte)((uint)maxPowerMilliwatts);

        __destination[__index++] = (byte)((uint)currentPowerMilliwatts >> 24);
        __destination[__index++] = (byte)((uint)currentPowerMilliwatts >> 16);
        __destination[__index++] = (byte)((uint)currentPowerMilliwatts >> 8);
        __destination[__index++] = (byte)((uint)currentPowerMilliwatts);

        __PackHelper1(portStatus, __destination, ref __index);
    }

    /// <summary>
    /// ToJson Method
    /// </summary>
    public JsonNode ToJson()
    {
        return new JsonObject
            {
                {"maxPowerMilliwatts", maxPowerMilliwatts},
                {"currentPowerMilliwatts", currentPowerMilliwatts},
                {"portStatus", __ToJsonHelper1(portStatus)}
            };
    }

    /// <summary>
    /// FromJson Method
    /// </summary>
    public void FromJson(JsonNode jvalue)
    {
        // The explicit casts throw if a key is missing or its value cannot convert to uint, so
        // every key is required here.
        maxPowerMilliwatts = (uint)jvalue["maxPowerMilliwatts"];
        currentPowerMilliwatts = (uint)jvalue["currentPowerMilliwatts"];
        // Elements are appended to the existing list, so calling FromJson on a filled instance
        // keeps the old ports ahead of the new ones.
        __FromJsonHelper1(jvalue["portStatus"], portStatus);
    }

    private JsonNode __ToJsonHelper1(List<POEPortInfo> __member)
    {
        JsonArray jarray = new JsonArray();

        foreach (var __element in __member)
            jarray.Add(__element.ToJson());

        return jarray;
    }

    private void __FromJsonHelper1(JsonNode jvalue, List<POEPortInfo> __l)
    {
        var jarray = (JsonArray)jvalue;

        foreach (JsonNode jelement in jarray)
        {
            var __newElement = new POEPortInfo();
            __newElement.FromJson(jelement);
            __l.Add(__newElement);
        }
    }

    /// <summary>
    /// ValueEquals Method
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if (__otherObj == null)
            return false;
        // The cast throws when the other object is some other marshaling type, so only null gives
        // a plain false.
        POEInfo __otherData = (POEInfo)__otherObj;

        if (maxPowerMilliwatts != __otherData.maxPowerMilliwatts)
            return false;

        if (currentPowerMilliwatts != __otherData.currentPowerMilliwatts)
            return false;

        if (!__CompareHelper1(portStatus, __otherData.portStatus))
            return false;

        return true;
    }


    private int __MemberSizeHelper1(List<POEPortInfo> __member)
    {
        // Four bytes hold the element count; each element then adds its own size-prefixed length.
        int __size = 4; // length in bytes of list encoding
        foreach (var __element in __member)
        {
            __size += __element.WireByteSize;
        }

        return __size;
    }

    private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<POEPortInfo> __sequenceList)
    {
        bool __success = true;
        // compute end of whole packed data
        if ((__currentIndex + 4) <= __indexLimit) 
        {
            uint __numberOfElements = (((uint)__wireBytes[__currentIndex++]) << 24);
            __numberOfElements |= (((uint)__wireBytes[__currentIndex++]) << 16);
            __numberOfElements |= (((uint)__wireBytes[__currentIndex++]) << 8);
            __numberOfElements |= (__wireBytes[__currentIndex++]);

            // The count comes straight from the wire; every element still has to fit inside
            // __indexLimit, so an inflated count fails once the bytes run out.
            for (int __i = 0; __i < __numberOfElements; __i++)
            {
                POEPortInfo __element = new POEPortInfo();
                // running out of bytes before all elements are unpacked is a failure
                if (__currentIndex == __indexLimit)
                {
                    __success = false;
                    break;
                }
                if (!__element.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                {
                    __success = false;
                    break;
                }
                __sequenceList.Add(__element);
            }
            return __success;
        }

        return false;
    }

    private void __PackHelper1(List<POEPortInfo> __member, byte[] __destination, ref int __index)
    {
        int __numberOfElements = __member.Count;
        __destination[__index++] = (byte)(__numberOfElements >> 24);
        __destination[__index++] = (byte)(__numberOfElements >> 16);
        __destination[__index++] = (byte)(__numberOfElements >> 8);
        __destination[__index++] = (byte)(__numberOfElements);
        foreach (var __element in __member)
        {
            __element.PackWireBytes(__destination, ref __index);
        }
    }


    /// <summary>
    /// Equal only when both sequences have the same length and each pair matches by ValueEquals in
    /// order.
    /// </summary>
    private bool __CompareHelper1(IEnumerable<POEPortInfo> __item1, IEnumerable<POEPortInfo> __item2)
    {
        using (IEnumerator<POEPortInfo> __iter1 = __item1.GetEnumerator())
        using (IEnumerator<POEPortInfo> __iter2 = __item2.GetEnumerator())
        {
            while(__iter1.MoveNext())
            {
                if (!__iter2.MoveNext())
                    return false;
                if (!((IBAWireStructMarshalingClass)__iter1.Current).ValueEquals(
                    (IBAWireStructMarshalingClass)__iter2.Current))
                    return false;
            }

            // running out of elements from __item2 means they're not equal
            return !(__iter2.MoveNext());
        }
    }
}
}
