/*
 * Holds codec, packetSize, rxRTPpackets and txRTPpackets for one channel. It converts them to and
 * from a fixed 20-byte big-endian wire struct and a JSON object, and compares two instances field
 * by field. The wire form is a 4-byte size prefix, codec as a 32-bit enum value, then three
 * unsigned 32-bit numbers. Unpacking stops with success when the declared size ends on a field
 * boundary, and later fields keep the values they had.
 */
using System;
using System.Text.Json.Nodes;

using Welvitec.CmdPipe.BOA2; 
using Welvitec.CmdPipe.BOA2.IOB; 
using Welvitec.CmdPipe.BOA2.DSP; 
using Welvitec.CmdPipe.BOA2.VoIPCommon; 
using Welvitec.CmdPipe.v3.CU; 
using Welvitec.CmdPipe.v3.LM; 
using Welvitec.CmdPipe.v3.DSP; 
using Welvitec.CmdPipe.v3.Native; 

#nullable disable

namespace Welvitec.CmdPipe.BOA2.VoIPCommon;

public sealed class PerChannelCallStat : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
    /// <summary>
    /// A fresh object starts with INVALID_VOIPCODECS and zero counts. These stay in place when a
    /// short wire struct ends before a field.
    /// </summary>
    public PerChannelCallStat()
    {
        this.codec = VoIPCodecs.INVALID_VOIPCODECS;
        this.packetSize = (uint)0;
        this.rxRTPpackets = (uint)0;
        this.txRTPpackets = (uint)0;
    }

    public VoIPCodecs Codec
    {
        get { return this.codec; }
        set { this.codec = value; }
    }
    
    private VoIPCodecs codec;
    public uint PacketSize
    {
        get { return this.packetSize; }
        set { this.packetSize = value; }
    }
    
    private uint packetSize;
    public uint RxRTPpackets
    {
        get { return this.rxRTPpackets; }
        set { this.rxRTPpackets = value; }
    }
    
    private uint rxRTPpackets;
    public uint TxRTPpackets
    {
        get { return this.txRTPpackets; }
        set { this.txRTPpackets = value; }
    }
    
    private uint txRTPpackets;

    //IBAWireStructMarshalingClass

    public int WireByteSize { get { return 20; } }

    /// <summary>
    /// WireByteSize is fixed at 20: the 4-byte prefix plus four 4-byte fields.
    /// </summary>
    public bool SizeIsConstant { get { return true; } }

    public Type ValueType()
    {
        return typeof(PerChannelCallStat);
    }

    public object AsValue()
    {
        return this;
    }

    public bool UnpackWireBytes(byte[] __wireBytes)
    {
        int __dummyIndex = 0;
        return UnpackWireBytes(__wireBytes, ref __dummyIndex, __wireBytes.Length);
    }

    /// <summary>
    /// __retFlag starts true here. The else branch at the end clears it when the prefix itself does
    /// not fit, so that case fails without moving __index.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
        int __savedIndex = __index;
        int __structSize = 0;
        bool __retFlag = true;

        if (__savedIndex + 4 <= __indexLimit)
        {
            // A first byte of 0x80 or above makes this negative, which the size check below
            // rejects.
            __structSize = (((__wireBytes[__savedIndex] << 24) | (__wireBytes[__savedIndex + 1] << 16) | (__wireBytes[__savedIndex + 2] << 8) | __wireBytes[__savedIndex + 3]));
            __savedIndex += 4;
            if (__structSize <= 4  ||  __index + __structSize > __indexLimit)
            {
                __retFlag = false;
            }
            else
            {
                // Clamps the limit to this struct. A size of 24 reads all four fields, then skips
                // 4 extra bytes when __index advances by 24.
                __indexLimit = __index + __structSize;
                if (__savedIndex + 4 > __indexLimit)
                {
                    __retFlag = (__savedIndex == __indexLimit); // all of the members got onto default values - having a length is important though
                }        
                else
                {
                    // Any 32-bit value is cast into VoIPCodecs without checking that it is named.
                    this.codec = (VoIPCodecs)(((__wireBytes[__savedIndex] << 24) | (__wireBytes[__savedIndex + 1] << 16) | (__wireBytes[__savedIndex + 2] << 8) | __wireBytes[__savedIndex + 3]));
                    __savedIndex += 4;
                    if (__savedIndex + 4 > __indexLimit)
                    {
                        __retFlag = (__savedIndex == __indexLimit); 
                    }        
                    else
                    {
                        // Each byte is cast to uint before shifting, so a high first byte gives a
                        // large unsigned value rather than a negative int. For example, FF FF FF
                        // FF reads as 4294967295.
                        this.packetSize = (((uint)__wireBytes[__savedIndex] << 24) | ((uint)__wireBytes[__savedIndex + 1] << 16) | ((uint)__wireBytes[__savedIndex + 2] << 8) | __wireBytes[__savedIndex + 3]);
                        __savedIndex += 4;
                        // A size of 12 stops here with success. codec and packetSize were read,
                        // and rxRTPpackets and txRTPpackets keep their values.
                        if (__savedIndex + 4 > __indexLimit)
                        {
                            __retFlag = (__savedIndex == __indexLimit); 
                        }        
                        else
                        {
                            this.rxRTPpackets = (((uint)__wireBytes[__savedIndex] << 24) | ((uint)__wireBytes[__savedIndex + 1] << 16) | ((uint)__wireBytes[__savedIndex + 2] << 8) | __wireBytes[__savedIndex + 3]);
                            __savedIndex += 4;
                            if (__savedIndex + 4 > __indexLimit)
                            {
                                __retFlag = (__savedIndex == __indexLimit); 
                            }        
                            else
                            {
                                this.txRTPpackets = (((uint)__wireBytes[__savedIndex] << 24) | ((uint)__wireBytes[__savedIndex + 1] << 16) | ((uint)__wireBytes[__savedIndex + 2] << 8) | __wireBytes[__savedIndex + 3]);
                                __savedIndex += 4;
                            }
                        }
                    }
                }
            }
        }
        else
        {
            // Fewer than four bytes remain for the prefix.
            __retFlag = false;
        }
        if (__retFlag)
        {
            __index = __index + __structSize;
        }

        return __retFlag;
    }

    public byte[] PackWireBytes()
    {
        int __totalSize = WireByteSize;
        byte[] __destination = new byte[__totalSize];
        int __dummyIndex = 0;
        PackWireBytes(__destination, ref __dummyIndex, __totalSize);

        return(__destination);
    }

    public void PackWireBytes(byte[] __destination, ref int __index)
    {
        // The destination needs 20 free bytes from __index; a shorter array throws
        // IndexOutOfRangeException after a partial write.
        PackWireBytes(__destination, ref __index, WireByteSize);
    }

    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
        __destination[__index++] = (byte)(__structSize >> 24);
        __destination[__index++] = (byte)(__structSize >> 16);
        __destination[__index++] = (byte)(__structSize >> 8);
        __destination[__index++] = (byte)__structSize;        
        __destination[__index++] = (byte)((int)this.codec >>> 24);
        __destination[__index++] = (byte)((int)this.codec >>> 16);
        __destination[__index++] = (byte)((int)this.codec >>> 8);
        __destination[__index++] = (byte)((int)this.codec >>> 0);
        // >> on a uint shifts in zeros, and the byte cast keeps the low 8 bits, so each count is
        // written most significant byte first.
        __destination[__index++] = (byte)(this.packetSize >> 24);
        __destination[__index++] = (byte)(this.packetSize >> 16);
        __destination[__index++] = (byte)(this.packetSize >> 8);
        __destination[__index++] = (byte)this.packetSize;        
        __destination[__index++] = (byte)(this.rxRTPpackets >> 24);
        __destination[__index++] = (byte)(this.rxRTPpackets >> 16);
        __destination[__index++] = (byte)(this.rxRTPpackets >> 8);
        __destination[__index++] = (byte)this.rxRTPpackets;        
        __destination[__index++] = (byte)(this.txRTPpackets >> 24);
        __destination[__index++] = (byte)(this.txRTPpackets >> 16);
        __destination[__index++] = (byte)(this.txRTPpackets >> 8);
        __destination[__index++] = (byte)this.txRTPpackets;        
    }

    //IBAJsonClass

    public JsonNode ToJson()
    {
        // codec is written via ToString, which gives digits for an unnamed value; the counts are
        // written as JSON numbers.
        return new JsonObject {
            { "codec", this.codec.ToString() },
            { "packetSize", this.packetSize },
            { "rxRTPpackets", this.rxRTPpackets },
            { "txRTPpackets", this.txRTPpackets }
        };
    }

    /// <summary>
    /// Every key must be present. A missing codec key makes ToString throw NullReferenceException,
    /// and Enum.Parse throws ArgumentException for a string that is neither a member name nor a
    /// number. Fields are set in order, so a throw leaves the earlier ones already changed.
    /// </summary>
    public void FromJson(JsonNode jvalue)
    {
        this.codec = (VoIPCodecs)System.Enum.Parse(typeof(VoIPCodecs), jvalue["codec"].ToString());
        this.packetSize = (uint)jvalue["packetSize"];
        this.rxRTPpackets = (uint)jvalue["rxRTPpackets"];
        this.txRTPpackets = (uint)jvalue["txRTPpackets"];
    }


    //IBAObjectClass


    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if (__otherObj == null)
        {
            return false;
        }

        // A non-null object of another type makes this cast throw InvalidCastException.
        PerChannelCallStat other = (PerChannelCallStat)__otherObj;

        // Fields are compared in wire order, and the method returns false at the first difference.
        if (this.codec != other.codec)
        {
            return false;
        }
        if (this.packetSize != other.packetSize)
        {
            return false;
        }
        if (this.rxRTPpackets != other.rxRTPpackets)
        {
            return false;
        }
        if (this.txRTPpackets != other.txRTPpackets)
        {
            return false;
        }

        return true;
    }

}
