using System;
using System.Text.Json;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.BAFramework;

namespace Welvitec.CmdPipe.BOA2.AvbDefs;

/// <summary>
/// GUID will uniquely identify an 8 byte ID. Commonly this ID represents an AVB mac of a device.
/// </summary>
public sealed class Guid : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass  
{
    // attributes
    /// <attribute>
    /// Guid bytes
    /// </attribute>
    private readonly byte[] data;

    // methods

    public Guid()
    {
        // The identifier is always eight bytes, all zero until set or unpacked.
        data = new byte[8];
    }

    // getters and setters
    public byte[] Data { get => data; }


    // IBAWireStructMarshalingClass

    public int WireByteSize 
    {
        // Four bytes of size header plus eight identifier bytes with no count prefix, since the
        // length is fixed.
        get { return 12; } // RESERVE 4 bytes for size
    }

    public bool SizeIsConstant 
    {
        get { return true; }
    }

    public Type ValueType()
    {
        return typeof(AvbDefs.Guid);
    }

    public Object AsValue()
    {
        return this;
    }

    /// <summary>
    /// UnpackWireBytes
    /// Sets value of this object from ByteStream described in device protocol wire format specification.
    /// </summary>
    /// <param name="__wireBytes">Byte array of device protocol wire format bytes.</param>
    /// <returns>True on success, false on failure.</returns>
    public bool UnpackWireBytes(byte[] __wireBytes)
    {
        int currentIndex = 0;
        return UnpackWireBytes(__wireBytes, ref currentIndex, __wireBytes.Length);
    }
    
    /// <summary>
    /// UnpackWireBytes
    /// Sets value of this object from ByteStream described in device protocol wire format specification.
    /// </summary>
    /// <param name="__wireBytes">Byte array of device protocol wire format bytes.</param>
    /// <param name="__index">Iterator specifying starting index into wire format byte buffer.</param>
    /// <param name="__indexLimit">Index one past the last byte available in the wire format byte array.</param>
    /// <returns>True on success, false on failure.</returns>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
        int currentIndex = __index;
        int __structSize = 0;
        bool __success = (currentIndex + 4) <= __indexLimit;
        
        // unpack size and next index value
        if (__success)
        {
            __structSize  = (((int)__wireBytes[currentIndex    ]) << 24);
            __structSize |= (((int)__wireBytes[currentIndex + 1]) << 16);
            __structSize |= (((int)__wireBytes[currentIndex + 2]) << 8);
            __structSize |=  ((int)__wireBytes[currentIndex + 3]);
            currentIndex += 4;

            // basic validity checks (against header and parent object)
            if ((__structSize <= 4) || ((__index + __structSize) > __indexLimit))
            {
                __success = false;        
            }
            else
            {
                __indexLimit = (__index + __structSize);  // reassign local index limit with updated struct size
            }
        }

        // unpack member variable -- data
        if (__success && currentIndex < __indexLimit)
        {
            // Partially read bytes stay written into data when the helper fails midway.
            __success = __UnpackHelper1(__wireBytes, ref currentIndex, __indexLimit, data);
        }

        if (__success)
        {
            // __index advances by the declared size, not by bytes read.
            __index += __structSize;
        }

        return __success;
    }

    /// <summary>
    /// PackWireBytes
    /// Creates array of wire format bytes representing the current value of this object.
    /// </summary>
    /// <returns>Byte array containing wire format byte stream.</returns>
    public byte[] PackWireBytes()
    {
        int __size = WireByteSize;
        byte[] __destination = new byte[__size];
        
        int __index = 0;
        PackWireBytes(__destination, ref __index, __size);
        return __destination;
    }

    /// <summary>
    /// PackWireBytes
    /// Packs wire format bytes representing current value of this object to argument array starting at specified index.
    /// </summary>
    /// <param name="__destination">Destination byte array.</param>
    /// <param name="__index">Iterator indicating index in __destination to begin storing packed bytes.</param>
    public void PackWireBytes(byte[] __destination, ref int __index)
    {
        PackWireBytes(__destination, ref __index, WireByteSize);
    }

    /// <summary>
    /// Private implementation of public wire packing function.
    /// </summary>
    /// <param name="__destination">Destination byte array.</param>
    /// <param name="__index">Iterator indicating index in __destination to begin storing packed bytes.</param>
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
        __destination[__index++] = (byte)((__structSize >> 24) & 0xff);
        __destination[__index++] = (byte)((__structSize >> 16) & 0xff);
        __destination[__index++] = (byte)((__structSize >> 8) & 0xff);
        __destination[__index++] = (byte)(__structSize & 0xff);
        
        // pack __data
        __PackHelper1(data, __destination, ref __index);
    }

    
    // IBAJsonClass
    
    public JsonNode ToJson()
    {
        JsonObject jo = new JsonObject();
        
        jo["data"] = this.__ToJsonHelper1(data);

        return jo;
    }
    
    public void FromJson(JsonNode jvalue)
    {
        __FromJsonHelper1(jvalue["data"], this.data);
    }

    private JsonNode __ToJsonHelper1(byte[] __member)
    {
        return (JsonNode)new JsonObject();
    }
    
    private void __FromJsonHelper1(JsonNode jvalue, byte[] __l)
    {
    }

    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if (__otherObj == null)
        {
            return false;
        }

        Guid __otherStruct = (Guid)__otherObj;
        
        // compare member variable -- data
        if (__CompareHelper1(this.data, __otherStruct.data) == false)
        {
            return false;
        }

        return true;
    }

    
    /// <summary>
    /// Reads exactly eight bytes, failing as soon as the struct's limit is reached.
    /// </summary>
    private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, byte[] __arrayBeingUnpacked)
    {
        // note that __indexLimit should equal (__index + __structSize)
        
        for (int __i = 0; __i < 8; __i++)
        {
            if (__currentIndex >= __indexLimit)
            {
                return false;
            }

            // BAWireStandardPack.PrimitiveType
            __arrayBeingUnpacked[__i] = __wireBytes[__currentIndex++];
        }

        return true;
    }

    /// <summary>
    /// Assumes the array holds at least eight bytes; Data exposes the array itself, so callers
    /// share it.
    /// </summary>
    private void __PackHelper1(byte[] __member, byte[] __destination, ref int __index)
    {
        for (int __i = 0; __i < 8; __i++)
        {
            __destination[__index++] = __member[__i];
        }
    }
    
    /// <summary>
    /// Both arrays are compared over exactly eight positions.
    /// </summary>
    private bool __CompareHelper1(byte[] __item1, byte[] __item2)
    {
        for (int __i = 0; __i < 8; __i++)
        {
          if (__item1[__i] != __item2[__i])
          {
            return false;
          }
        }

        return true;
    }
}
