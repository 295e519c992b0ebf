using System;
using System.Text.Json;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.BAFramework;

namespace Welvitec.CmdPipe.BOA2.AvbDefs;

/// <summary>
/// AVB PTP port status.
/// </summary>
public sealed class AvbPtpPortStatus : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass  
{
    // attributes
    /// <attribute>
    /// Time in nanoseconds for a rate needed to reach neighbor on wire.
    /// </attribute>
    private uint pathDelay;
    /// <attribute>
    /// AS capable for AVB port status.
    /// </attribute>
    private bool asCapable;
    /// <attribute>
    /// PTT port enabled of AVB port status.
    /// </attribute>
    private bool pttPortEnabled;
    /// <attribute>
    /// Port role of AVB port status.
    /// </attribute>
    private byte portRole;
    /// <attribute>
    /// Announce interval of AVB port status.
    /// </attribute>
    private byte announceInterval;
    /// <attribute>
    /// Sync interval of AVB port status.
    /// </attribute>
    private byte syncInterval;
    /// <attribute>
    /// Pdelay request interval of AVB port status.
    /// </attribute>
    private byte pdelayReqInterval;

    // methods

    public AvbPtpPortStatus()
    {
        pathDelay = (uint)0;
        asCapable = false;
        pttPortEnabled = false;
        portRole = (byte)0;
        announceInterval = (byte)0;
        syncInterval = (byte)0;
        pdelayReqInterval = (byte)0;
    }

    // getters and setters
    public uint PathDelay { get => pathDelay;  set => pathDelay = value; }
    public bool AsCapable { get => asCapable;  set => asCapable = value; }
    public bool PttPortEnabled { get => pttPortEnabled;  set => pttPortEnabled = value; }
    public byte PortRole { get => portRole;  set => portRole = value; }
    public byte AnnounceInterval { get => announceInterval;  set => announceInterval = value; }
    public byte SyncInterval { get => syncInterval;  set => syncInterval = value; }
    public byte PdelayReqInterval { get => pdelayReqInterval;  set => pdelayReqInterval = value; }


    // IBAWireStructMarshalingClass

    public int WireByteSize 
    {
        // Header 4 + path delay 4 + two booleans at 4 each + four single bytes = 20.
        get { return 20; } // RESERVE 4 bytes for size
    }

    public bool SizeIsConstant 
    {
        get { return true; }
    }

    public Type ValueType()
    {
        return typeof(AvbDefs.AvbPtpPortStatus);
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

        // unpack member variable -- pathDelay
        if (__success)
        {
            // Each member may be absent when the struct ends exactly before it; absent members
            // keep their prior values.
            if ((currentIndex + 4) > __indexLimit)
            {
                __success = (currentIndex == __indexLimit);
            }
            else
            {
                pathDelay = (uint)((((int)__wireBytes[currentIndex    ]) << 24) | 
                                   (((int)__wireBytes[currentIndex + 1]) << 16) | 
                                   (((int)__wireBytes[currentIndex + 2]) << 8) | 
                                    ((int)__wireBytes[currentIndex + 3]));
                currentIndex += 4;
            }
        }

        // unpack member variable -- asCapable
        if (__success)
        {
            if ((currentIndex + 4) > __indexLimit)
            {
                __success = (currentIndex == __indexLimit);
            }
            else
            {
                // Booleans take four bytes on the wire and any nonzero byte reads as true.
                asCapable = ((__wireBytes[currentIndex    ] == 0) && 
                             (__wireBytes[currentIndex + 1] == 0) && 
                             (__wireBytes[currentIndex + 2] == 0) && 
                             (__wireBytes[currentIndex + 3] == 0)) ? false : true;
                currentIndex += 4;
            }
        }

        // unpack member variable -- pttPortEnabled
        if (__success)
        {
            if ((currentIndex + 4) > __indexLimit)
            {
                __success = (currentIndex == __indexLimit);
            }
            else
            {
                pttPortEnabled = ((__wireBytes[currentIndex    ] == 0) && 
                                  (__wireBytes[currentIndex + 1] == 0) && 
                                  (__wireBytes[currentIndex + 2] == 0) && 
                                  (__wireBytes[currentIndex + 3] == 0)) ? false : true;
                currentIndex += 4;
            }
        }

        // unpack member variable -- portRole
        if (__success)
        {
            // Single-byte members need only one byte left before the limit.
            if (currentIndex >= __indexLimit)
            {
                __success = (currentIndex == __indexLimit);
            }
            else
            {
                portRole = __wireBytes[currentIndex++];
            }
        }

        // unpack member variable -- announceInterval
        if (__success)
        {
            if (currentIndex >= __indexLimit)
            {
                __success = (currentIndex == __indexLimit);
            }
            else
            {
                announceInterval = __wireBytes[currentIndex++];
            }
        }

        // unpack member variable -- syncInterval
        if (__success)
        {
            if (currentIndex >= __indexLimit)
            {
                __success = (currentIndex == __indexLimit);
            }
            else
            {
                syncInterval = __wireBytes[currentIndex++];
            }
        }

        // unpack member variable -- pdelayReqInterval
        if (__success)
        {
            if (currentIndex >= __indexLimit)
            {
                __success = (currentIndex == __indexLimit);
            }
            else
            {
                pdelayReqInterval = __wireBytes[currentIndex++];
            }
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
        
        // pack __pathDelay
        __destination[__index++]= (byte)(((uint)this.pathDelay >> 24) & 0xff);
        __destination[__index++]= (byte)(((uint)this.pathDelay >> 16) & 0xff);
        __destination[__index++]= (byte)(((uint)this.pathDelay >> 8) & 0xff);
        __destination[__index++]= (byte)(((uint)this.pathDelay) & 0xff);
        
        // pack __asCapable
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = (byte)((asCapable) ? 1 : 0);
        
        // pack __pttPortEnabled
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = (byte)((pttPortEnabled) ? 1 : 0);
        
        // pack __portRole
        __destination[__index++] = this.portRole;
        
        // pack __announceInterval
        __destination[__index++] = this.announceInterval;
        
        // pack __syncInterval
        __destination[__index++] = this.syncInterval;
        
        // pack __pdelayReqInterval
        __destination[__index++] = this.pdelayReqInterval;
    }

    
    // IBAJsonClass
    
    public JsonNode ToJson()
    {
        JsonObject jo = new JsonObject();
        
        // Byte members become JSON numbers and booleans become JSON true or false.
        jo["pathDelay"] = this.pathDelay;
        jo["asCapable"] = this.asCapable;
        jo["pttPortEnabled"] = this.pttPortEnabled;
        jo["portRole"] = this.portRole;
        jo["announceInterval"] = this.announceInterval;
        jo["syncInterval"] = this.syncInterval;
        jo["pdelayReqInterval"] = this.pdelayReqInterval;

        return jo;
    }
    
    public void FromJson(JsonNode jvalue)
    {
        // Casting a missing key or the wrong JSON kind throws.
        this.pathDelay = (uint)jvalue["pathDelay"];
        this.asCapable = (bool)jvalue["asCapable"];
        this.pttPortEnabled = (bool)jvalue["pttPortEnabled"];
        this.portRole = (byte)jvalue["portRole"];
        this.announceInterval = (byte)jvalue["announceInterval"];
        this.syncInterval = (byte)jvalue["syncInterval"];
        this.pdelayReqInterval = (byte)jvalue["pdelayReqInterval"];
    }


    /// <summary>
    /// Compares all seven members.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if (__otherObj == null)
        {
            return false;
        }

        AvbPtpPortStatus __otherStruct = (AvbPtpPortStatus)__otherObj;
        
        // compare member variable -- pathDelay
        if (this.pathDelay != __otherStruct.pathDelay)
        {
            return false;
        }
         
        // compare member variable -- asCapable
        if (this.asCapable != __otherStruct.asCapable)
        {
            return false;
        }
         
        // compare member variable -- pttPortEnabled
        if (this.pttPortEnabled != __otherStruct.pttPortEnabled)
        {
            return false;
        }
         
        // compare member variable -- portRole
        if (this.portRole != __otherStruct.portRole)
        {
            return false;
        }
         
        // compare member variable -- announceInterval
        if (this.announceInterval != __otherStruct.announceInterval)
        {
            return false;
        }
         
        // compare member variable -- syncInterval
        if (this.syncInterval != __otherStruct.syncInterval)
        {
            return false;
        }
         
        // compare member variable -- pdelayReqInterval
        if (this.pdelayReqInterval != __otherStruct.pdelayReqInterval)
        {
            return false;
        }

        return true;
    }
}
