using System;
using System.Text.Json;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.BAFramework;

namespace Welvitec.CmdPipe.BOA2.AvbDefs;

/// <summary>
/// Firmware update event.
/// </summary>
public sealed class FirmwareUpdateEvent : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass  
{
    // attributes
    /// <attribute>
    /// Firmware update execution state.
    /// </attribute>
    private FirmwareUpdateExecutionState executionState;

    // methods

    public FirmwareUpdateEvent()
    {
        // A new event reports success until it is unpacked or set otherwise.
        executionState = FirmwareUpdateExecutionState.UPDATE_SUCCESS;
    }

    // getters and setters
    public FirmwareUpdateExecutionState ExecutionState { get => executionState;  set => executionState = value; }


    // IBAWireStructMarshalingClass

    public int WireByteSize 
    {
        // Four bytes of size header plus four bytes of state, so the header written by the packer
        // always holds 8.
        get { return 8; } // RESERVE 4 bytes for size
    }

    public bool SizeIsConstant 
    {
        get { return true; }
    }

    public Type ValueType()
    {
        return typeof(AvbDefs.FirmwareUpdateEvent);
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
                // From here on the limit is this struct's own end, so members can never read past
                // the size the header declared.
                __indexLimit = (__index + __structSize);  // reassign local index limit with updated struct size
            }
        }

        // unpack member variable -- executionState
        if (__success)
        {
            // A struct that ends before this member is accepted only if it ends exactly on the
            // boundary; the member then keeps its prior value.
            if ((currentIndex + 4) > __indexLimit)
            {
                __success = (currentIndex == __indexLimit);
            }
            else
            {
                // Any 32-bit value is cast into the enum without a range check, so an unlisted
                // state is kept as its raw number.
                executionState = (FirmwareUpdateExecutionState)((((int)__wireBytes[currentIndex    ]) << 24) | 
                                                                 (((int)__wireBytes[currentIndex + 1]) << 16) | 
                                                                 (((int)__wireBytes[currentIndex + 2]) << 8) | 
                                                                  ((int)__wireBytes[currentIndex + 3]));
                currentIndex += 4;
            }
        }

        if (__success)
        {
            // __index advances by the declared size, not by bytes read, so trailing bytes from a
            // larger sender are skipped.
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
        // Fixed-size struct: the buffer is exactly WireByteSize, 8 bytes for this type.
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
        // The size header is written big-endian, most significant byte first, to match the
        // unpacker.
        __destination[__index++] = (byte)((__structSize >> 24) & 0xff);
        __destination[__index++] = (byte)((__structSize >> 16) & 0xff);
        __destination[__index++] = (byte)((__structSize >> 8) & 0xff);
        __destination[__index++] = (byte)(__structSize & 0xff);
        
        // pack __executionState
        __destination[__index++]= (byte)(((uint)this.executionState >> 24) & 0xff);
        __destination[__index++]= (byte)(((uint)this.executionState >> 16) & 0xff);
        __destination[__index++]= (byte)(((uint)this.executionState >> 8) & 0xff);
        __destination[__index++]= (byte)(((uint)this.executionState) & 0xff);
    }

    
    // IBAJsonClass
    
    public JsonNode ToJson()
    {
        JsonObject jo = new JsonObject();
        
        // JSON carries the enum name, not its number, so an unnamed value turns into a digit
        // string.
        jo["executionState"] = this.executionState.ToString();

        return jo;
    }
    
    public void FromJson(JsonNode jvalue)
    {
        // Enum.Parse throws on a missing key or an unknown name, unlike the wire path which
        // returns false.
        this.executionState = (Welvitec.CmdPipe.BOA2.AvbDefs.FirmwareUpdateExecutionState)Enum.Parse(typeof(Welvitec.CmdPipe.BOA2.AvbDefs.FirmwareUpdateExecutionState), jvalue["executionState"].ToString());
    }


    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if (__otherObj == null)
        {
            return false;
        }

        // The cast throws if the other object is a different struct type.
        FirmwareUpdateEvent __otherStruct = (FirmwareUpdateEvent)__otherObj;
        
        // compare member variable -- executionState
        if (this.executionState != __otherStruct.executionState)
        {
            return false;
        }

        return true;
    }
}
