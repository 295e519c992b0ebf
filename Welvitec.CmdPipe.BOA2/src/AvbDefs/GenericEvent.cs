using System;
using System.Collections.Generic;
using System.Collections;
using System.Text.Json;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.BAFramework;

namespace Welvitec.CmdPipe.BOA2.AvbDefs;

/// <summary>
/// Generic event informs the client that an event of a specific code has occurred.
/// </summary>
public sealed class GenericEvent : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass  
{
    // attributes
    /// <attribute>
    /// Event code as defined in SEE_Module_Bridge.h.
    /// </attribute>
    private uint eventCode;
    /// <attribute>
    /// Unique data associated with the event code.
    /// </attribute>
    private readonly List<byte> data;

    // methods

    public GenericEvent()
    {
        eventCode = (uint)0;
        data = new List<byte>();
    }

    // getters and setters
    public uint EventCode { get => eventCode;  set => eventCode = value; }
    public List<byte> Data { get => data; }


    // IBAWireStructMarshalingClass

    public int WireByteSize 
    {
        // Size header, event code, a four-byte element count and then one byte per element; for
        // example 3 data bytes give 8 + 4 + 3 = 15.
        get { return 8 + (4 + data.Count); } // RESERVE 4 bytes for size
    }

    public bool SizeIsConstant 
    {
        get { return false; }
    }

    public Type ValueType()
    {
        return typeof(AvbDefs.GenericEvent);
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
        // Fewer than four bytes left means not even the size header fits, and the call fails
        // without touching __index.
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

        // unpack member variable -- eventCode
        if (__success)
        {
            if ((currentIndex + 4) > __indexLimit)
            {
                __success = (currentIndex == __indexLimit);
            }
            else
            {
                eventCode = (uint)((((int)__wireBytes[currentIndex    ]) << 24) | 
                                   (((int)__wireBytes[currentIndex + 1]) << 16) | 
                                   (((int)__wireBytes[currentIndex + 2]) << 8) | 
                                    ((int)__wireBytes[currentIndex + 3]));
                currentIndex += 4;
            }
        }

        // unpack member variable -- data
        if (__success && currentIndex < __indexLimit)
        {
            // Bytes are appended, so unpacking into a reused object adds to earlier contents
            // rather than replacing them.
            __success = __UnpackHelper1(__wireBytes, ref currentIndex, __indexLimit, data);
        }

        if (__success)
        {
            // __index advances by the declared size, not by bytes read, so trailing bytes are
            // skipped.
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
        
        // pack __eventCode
        __destination[__index++]= (byte)(((uint)this.eventCode >> 24) & 0xff);
        __destination[__index++]= (byte)(((uint)this.eventCode >> 16) & 0xff);
        __destination[__index++]= (byte)(((uint)this.eventCode >> 8) & 0xff);
        __destination[__index++]= (byte)(((uint)this.eventCode) & 0xff);
        
        // pack __data
        __PackHelper1(data, __destination, ref __index);
    }

    
    // IBAJsonClass
    
    public JsonNode ToJson()
    {
        JsonObject jo = new JsonObject();
        
        jo["eventCode"] = this.eventCode;
        // Each byte becomes a JSON number from 0 to 255.
        jo["data"] = this.__ToJsonHelper1(data);

        return jo;
    }
    
    public void FromJson(JsonNode jvalue)
    {
        this.eventCode = (uint)jvalue["eventCode"];
        __FromJsonHelper1(jvalue["data"], this.data);
    }

    private JsonNode __ToJsonHelper1(System.Collections.Generic.List<byte> __member)
    {
        JsonArray __jArray = new JsonArray();
        for (int __i = 0; __i < __member.Count; __i++)
        {
            __jArray.Add(__member[__i]);
        }
        return (JsonNode)__jArray;
    }
    
    private void __FromJsonHelper1(JsonNode jvalue, System.Collections.Generic.List<byte> __l)
    {
        foreach (JsonNode j in (JsonArray)jvalue)
        {
        }
    }

    /// <summary>
    /// Equal only when the event codes match and both data lists have the same length and bytes in
    /// the same order.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if (__otherObj == null)
        {
            return false;
        }

        GenericEvent __otherStruct = (GenericEvent)__otherObj;
        
        // compare member variable -- eventCode
        if (this.eventCode != __otherStruct.eventCode)
        {
            return false;
        }
         
        // compare member variable -- data
        if (__CompareHelper1(this.data, __otherStruct.data) == false)
        {
            return false;
        }

        return true;
    }

    
    private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, System.Collections.Generic.List<byte> __sequenceList)
    {
        // note that __indexLimit should equal (__index + __structSize)
        
        if ((__currentIndex + 4) <= __indexLimit)
        {
            // Element count is big-endian and unsigned; each element is checked against the limit
            // before it is read, so a large count fails instead of overrunning.
            uint __c = (((uint)__wireBytes[__currentIndex    ]) << 24) | 
                       (((uint)__wireBytes[__currentIndex + 1]) << 16) | 
                       (((uint)__wireBytes[__currentIndex + 2]) << 8) | 
                        ((uint)__wireBytes[__currentIndex + 3]);
            __currentIndex += 4;

            for (int __i = 0; __i < __c; __i++)
            {
                if (__currentIndex >= __indexLimit)
                {
                    return false;
                }

                // BAWireStandardPack.PrimitiveType
                byte __tmp1 = __wireBytes[__currentIndex++];
                
                __sequenceList.Add(__tmp1);
            }

            return true;
        }

        return false;
    }

    private void __PackHelper1(System.Collections.Generic.List<byte> __member, byte[] __destination, ref int __index)
    {
        // The count header must match the number of bytes that follow, which WireByteSize also
        // assumes.
        int __c = (int)__member.Count;
        
        __destination[__index++] = (byte)((__c >> 24) & 0xff);
        __destination[__index++] = (byte)((__c >> 16) & 0xff);
        __destination[__index++] = (byte)((__c >> 8) & 0xff);
        __destination[__index++] = (byte)(__c & 0xff);
        
        
        foreach (byte __element in __member)
        {
            __destination[__index++] = __element;
        }
    }
    
    private bool __CompareHelper1(System.Collections.Generic.IEnumerable<byte> __item1, System.Collections.Generic.IEnumerable<byte> __item2)
    {
        using System.Collections.Generic.IEnumerator<byte> __e1 = __item1.GetEnumerator();
        using System.Collections.Generic.IEnumerator<byte> __e2 = __item2.GetEnumerator();

        while (__e1.MoveNext())
        {
            if (!__e2.MoveNext())
            {
                return false;
            }
            
            if (__e1.Current != __e2.Current)
            {
                return false;
            }
        }

        // After the first list runs out, the second must also be exhausted, so a longer second
        // list is unequal.
        return !__e2.MoveNext();
    }
}
