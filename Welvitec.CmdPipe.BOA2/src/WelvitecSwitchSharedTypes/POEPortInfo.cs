using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.WelvitecSwitchSharedTypes
{
/// <summary>
/// POEPortInfo
/// </summary>
public sealed class POEPortInfo :
    IBAWireStructMarshalingClass,
    IBAJsonClass,
    IBAObjectClass
{
    /// <summary>
    /// Wire layout is size, then name as a length that counts a trailing zero byte, then the UTF-8
    /// bytes and that zero, then deliveringPower and fault as four bytes each,
    /// currentPowerMilliwatts, and a single powerClass byte.
    /// </summary>
    private string name;
    private bool deliveringPower;
    private bool fault;
    private uint currentPowerMilliwatts;
    private byte powerClass;

    // constructor
    public POEPortInfo()
    {
        name = string.Empty;
        deliveringPower = false;
        fault = false;
        currentPowerMilliwatts = 0;
        powerClass = 0;
    }

    /// <summary>
    /// Name Property
    /// </summary>
    public string Name
    {
        get
        {
            return name;
        }
        set
        {
            name =  value;
        }
    }

    /// <summary>
    /// DeliveringPower Property
    /// </summary>
    public bool DeliveringPower
    {
        get
        {
            return deliveringPower;
        }
        set
        {
            deliveringPower =  value;
        }
    }

    /// <summary>
    /// Fault Property
    /// </summary>
    public bool Fault
    {
        get
        {
            return fault;
        }
        set
        {
            fault =  value;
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
    /// PowerClass Property
    /// </summary>
    public byte PowerClass
    {
        get
        {
            return powerClass;
        }
        set
        {
            powerClass =  value;
        }
    }

    /// <summary>
    /// WireByteSize Property
    /// </summary>
    public int WireByteSize
    {
        get
        {
            // With the name "eth1" this gives 4 + 4 + 5 + 4 + 4 + 4 + 1 = 26 bytes; the length is
            // counted in UTF-8 bytes, not characters, so non-ASCII names take more.
            return (4 +                                      // for structSize
                    4 +                                      // for len of name
                    (Encoding.UTF8.GetBytes(name).Length+1) + // for actual name
                    4 +                                      // for deliveringPower
                    4 +                                      // for fault
                    4 +                                      // for currentPowerMilliwatts
                    1);                                      // for powerClass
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
    /// Returns typeof POEPortInfo
    /// </summary>
    public Type ValueType()
    {
        return typeof(POEPortInfo);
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
                    // ok, we're going to try to unpack name
                    if ((__currentIndex + 4) <= __indexLimit)
                    {
                        // This length includes the terminator, so an empty name is sent as 1.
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
                            name = Encoding.UTF8.GetString(__wireBytes, __currentIndex, __sizeOfString - 1);  // Subtract 1 to ignore the null terminator
                        else
                            name = string.Empty;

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

                    // ok, we're going to try to unpack deliveringPower
                    if ((__currentIndex + 4) <= __indexLimit)
                    {
                        // The non-short-circuit | reads all four bytes, so __currentIndex always
                        // advances by four whatever the value.
                        deliveringPower = ((__wireBytes[__currentIndex++] != 0)| (__wireBytes[__currentIndex++] != 0) | (__wireBytes[__currentIndex++] != 0) | (__wireBytes[__currentIndex++] != 0));
                    }
                    else
                    {
                        // if no bytes are left then we're done, else bad struct
                        __fullyUnpacked = (__currentIndex == __indexLimit);
                        if (!__fullyUnpacked)
                            __success = false;
                        break; // we're done with loop
                    }

                    // ok, we're going to try to unpack fault
                    if ((__currentIndex + 4) <= __indexLimit)
                    {
                        // Read the same way as deliveringPower, with the same
                        // effect on the index.
                        fault = ((__wireBytes[__currentIndex++] != 0)| (__wireBytes[__currentIndex++] != 0) | (__wireBytes[__currentIndex++] != 0) | (__wireBytes[__currentIndex++] != 0));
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

                    // ok, we're going to try to unpack powerClass
                    if (__currentIndex < __indexLimit)
                    {
                        powerClass = (__wireBytes[__currentIndex++]);
                    }
                    else
                    {
                        __success = false;
                        break;
                    }

                    // if we're here then we've successfully unpacked a POEPortInfo;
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


        // Encoded once here and reused for the length prefix and the copy, so they always agree.
        byte[] t1 = Encoding.UTF8.GetBytes(name);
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

        // deliveringPower is always packed as four bytes for legacy reason
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = (byte)(deliveringPower?1:0);

        // fault is always packed as four bytes for legacy reason
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = (byte)(fault?1:0);

        __destination[__index++] = (byte)((uint)currentPowerMilliwatts >> 24);
        __destination[__index++] = (byte)((uint)currentPowerMilliwatts >> 16);
        __destination[__index++] = (byte)((uint)currentPowerMilliwatts >> 8);
        __destination[__index++] = (byte)((uint)currentPowerMilliwatts);

        __destination[__index++] = (byte)(powerClass);
    }

    /// <summary>
    /// ToJson Method
    /// </summary>
    public JsonNode ToJson()
    {
        return new JsonObject
            {
                {"name", name},
                {"deliveringPower", deliveringPower},
                {"fault", fault},
                {"currentPowerMilliwatts", currentPowerMilliwatts},
                {"powerClass", powerClass}
            };
    }

    /// <summary>
    /// FromJson Method
    /// </summary>
    public void FromJson(JsonNode jvalue)
    {
        // A missing or null "name" leaves the field null, and WireByteSize and packing would then
        // throw on it.
        name = (string)jvalue["name"];
        deliveringPower = (bool)jvalue["deliveringPower"];
        fault = (bool)jvalue["fault"];
        currentPowerMilliwatts = (uint)jvalue["currentPowerMilliwatts"];
        // powerClass is the only optional key: when it is absent or null the current value is
        // kept, as on the wire.
        powerClass = (byte?)jvalue["powerClass"] ?? powerClass;
    }

    /// <summary>
    /// ValueEquals Method
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if (__otherObj == null)
            return false;
        POEPortInfo __otherData = (POEPortInfo)__otherObj;

        if (name != __otherData.name)
            return false;

        if (deliveringPower != __otherData.deliveringPower)
            return false;

        if (fault != __otherData.fault)
            return false;

        if (currentPowerMilliwatts != __otherData.currentPowerMilliwatts)
            return false;

        if (powerClass != __otherData.powerClass)
            return false;

        return true;
    }



}
}
