/*
 * Holds eleven per-channel call settings: three enum values and eight flags. It converts them to
 * and from a fixed 48-byte big-endian wire struct and a JSON object, and compares two instances
 * field by field. On the wire, each field takes 4 bytes after a 4-byte size prefix: enums as their
 * 32-bit value, flags as 0 or 1 in the last byte. UnpackWireBytes reads the fields in declaration
 * order and stops with success when the declared size ends on a field boundary, so a shorter
 * struct fills only the leading fields. ToJson writes enums as strings and flags as JSON booleans,
 * and FromJson reads the same keys back.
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

public sealed class PerChannelCallData : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
    /// <summary>
    /// A field keeps these values when a short wire struct ends before reaching it, but only on a
    /// fresh object; a reused object keeps whatever it held before.
    /// </summary>
    public PerChannelCallData()
    {
        this.aaCount = AutoAnswerCount.INVALID_AUTOANSWERCOUNT;
        this.redialEnable = false;
        this.rfc2543StyleHold = false;
        this.directDialEnable = false;
        this.callerIdEnable = false;
        this.aaEnable = false;
        this.oneAudioFormat = false;
        this.dndEnable = false;
        this.dndMode = SIPDND.DND_480;
        this.refreshMethod = SessRefreshMethod.SESS_REFRESH_UPDATE;
        this.consultativeTransfer = false;
    }

    /// <summary>
    /// The setters store values unchecked, so an enum can hold a number that has no name. Such a
    /// value packs as that number and appears in ToJson as digits.
    /// </summary>
    public AutoAnswerCount AaCount
    {
        get { return this.aaCount; }
        set { this.aaCount = value; }
    }
    
    private AutoAnswerCount aaCount;
    public bool RedialEnable
    {
        get { return this.redialEnable; }
        set { this.redialEnable = value; }
    }
    
    private bool redialEnable;
    public bool Rfc2543StyleHold
    {
        get { return this.rfc2543StyleHold; }
        set { this.rfc2543StyleHold = value; }
    }
    
    private bool rfc2543StyleHold;
    public bool DirectDialEnable
    {
        get { return this.directDialEnable; }
        set { this.directDialEnable = value; }
    }
    
    private bool directDialEnable;
    public bool CallerIdEnable
    {
        get { return this.callerIdEnable; }
        set { this.callerIdEnable = value; }
    }
    
    private bool callerIdEnable;
    public bool AaEnable
    {
        get { return this.aaEnable; }
        set { this.aaEnable = value; }
    }
    
    private bool aaEnable;
    public bool OneAudioFormat
    {
        get { return this.oneAudioFormat; }
        set { this.oneAudioFormat = value; }
    }
    
    private bool oneAudioFormat;
    public bool DndEnable
    {
        get { return this.dndEnable; }
        set { this.dndEnable = value; }
    }
    
    private bool dndEnable;
    public SIPDND DndMode
    {
        get { return this.dndMode; }
        set { this.dndMode = value; }
    }
    
    private SIPDND dndMode;
    public SessRefreshMethod RefreshMethod
    {
        get { return this.refreshMethod; }
        set { this.refreshMethod = value; }
    }
    
    private SessRefreshMethod refreshMethod;
    public bool ConsultativeTransfer
    {
        get { return this.consultativeTransfer; }
        set { this.consultativeTransfer = value; }
    }
    
    private bool consultativeTransfer;

    //IBAWireStructMarshalingClass

    public int WireByteSize { get { return 48; } }

    /// <summary>
    /// WireByteSize is fixed at 48: the 4-byte prefix plus eleven 4-byte fields, matching the 48
    /// bytes PackWireBytes writes.
    /// </summary>
    public bool SizeIsConstant { get { return true; } }

    public Type ValueType()
    {
        return typeof(PerChannelCallData);
    }

    /// <summary>
    /// Returns the object itself, not a copy, so edits through the result land on this instance.
    /// </summary>
    public object AsValue()
    {
        return this;
    }

    /// <summary>
    /// Parses from offset 0 with the array length as the limit, and discards the final index, so
    /// bytes after the struct go unchecked.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes)
    {
        int __dummyIndex = 0;
        return UnpackWireBytes(__wireBytes, ref __dummyIndex, __wireBytes.Length);
    }

    /// <summary>
    /// Before each field, the code checks that four more bytes fit before the struct end. If they
    /// do not, the call succeeds only when the struct ended exactly on a field boundary. Fields
    /// already read keep their new values even when the call then fails.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
        int __savedIndex = __index;
        int __structSize = 0;
        // Starts true only when the prefix fits; each later step either keeps this value or
        // replaces it.
        bool __retFlag = __savedIndex + 4 <= __indexLimit;

        if (__savedIndex + 4 <= __indexLimit)
        {
            // Bytes FF FF FF FF assemble to -1 here, which the size check below rejects.
            __structSize = (((__wireBytes[__savedIndex] << 24) | (__wireBytes[__savedIndex + 1] << 16) | (__wireBytes[__savedIndex + 2] << 8) | __wireBytes[__savedIndex + 3]));
            __savedIndex += 4;
            // Rejects sizes of 4 or less, and any struct that would run past __indexLimit.
            if (__structSize <= 4  ||  __index + __structSize > __indexLimit)
            {
                __retFlag = false;
            }
            else
            {
                // Clamps the limit to this struct. A size of 56 therefore reads all eleven fields,
                // and the 8 bytes after them are skipped when __index advances by 56.
                __indexLimit = __index + __structSize;
                // Sizes 5 to 7 land here with only part of the first field present and fail. The
                // chain below repeats this test before every field.
                if (__savedIndex + 4 > __indexLimit)
                {
                    __retFlag = (__savedIndex == __indexLimit); // all of the members got onto default values - having a length is important though
                }        
                else
                {
                    // Any 32-bit value is cast into the enum without checking that it is a named
                    // member.
                    this.aaCount = (AutoAnswerCount)(((__wireBytes[__savedIndex] << 24) | (__wireBytes[__savedIndex + 1] << 16) | (__wireBytes[__savedIndex + 2] << 8) | __wireBytes[__savedIndex + 3]));
                    __savedIndex += 4;
                    // A size of 8 stops here. aaCount was read, savedIndex equals the limit, and
                    // the call returns true with every flag left as it was.
                    if (__savedIndex + 4 > __indexLimit)
                    {
                        __retFlag = (__savedIndex == __indexLimit); 
                    }        
                    else
                    {
                        // A flag reads as true when any of its four bytes is non-zero. So 00 00 01
                        // 00 reads as true, although PackWireBytes only writes 0 or 1 in the last
                        // byte.
                        this.redialEnable =  ! (__wireBytes[__savedIndex] == 0 && __wireBytes[__savedIndex + 1] == 0 && __wireBytes[__savedIndex + 2] == 0 && __wireBytes[__savedIndex + 3] == 0);
                        __savedIndex += 4;
                        // A size of 14 fails here. aaCount and redialEnable are already
                        // overwritten, 2 bytes are left over, and __index does not move.
                        if (__savedIndex + 4 > __indexLimit)
                        {
                            __retFlag = (__savedIndex == __indexLimit); 
                        }        
                        else
                        {
                            this.rfc2543StyleHold =  ! (__wireBytes[__savedIndex] == 0 && __wireBytes[__savedIndex + 1] == 0 && __wireBytes[__savedIndex + 2] == 0 && __wireBytes[__savedIndex + 3] == 0);
                            __savedIndex += 4;
                            if (__savedIndex + 4 > __indexLimit)
                            {
                                __retFlag = (__savedIndex == __indexLimit); 
                            }        
                            else
                            {
                                this.directDialEnable =  ! (__wireBytes[__savedIndex] == 0 && __wireBytes[__savedIndex + 1] == 0 && __wireBytes[__savedIndex + 2] == 0 && __wireBytes[__savedIndex + 3] == 0);
                                __savedIndex += 4;
                                if (__savedIndex + 4 > __indexLimit)
                                {
                                    __retFlag = (__savedIndex == __indexLimit); 
                                }        
                                else
                                {
                                    this.callerIdEnable =  ! (__wireBytes[__savedIndex] == 0 && __wireBytes[__savedIndex + 1] == 0 && __wireBytes[__savedIndex + 2] == 0 && __wireBytes[__savedIndex + 3] == 0);
                                    __savedIndex += 4;
                                    if (__savedIndex + 4 > __indexLimit)
                                    {
                                        __retFlag = (__savedIndex == __indexLimit); 
                                    }        
                                    else
                                    {
                                        this.aaEnable =  ! (__wireBytes[__savedIndex] == 0 && __wireBytes[__savedIndex + 1] == 0 && __wireBytes[__savedIndex + 2] == 0 && __wireBytes[__savedIndex + 3] == 0);
                                        __savedIndex += 4;
                                        if (__savedIndex + 4 > __indexLimit)
                                        {
                                            __retFlag = (__savedIndex == __indexLimit); 
                                        }        
                                        else
                                        {
                                            this.oneAudioFormat =  ! (__wireBytes[__savedIndex] == 0 && __wireBytes[__savedIndex + 1] == 0 && __wireBytes[__savedIndex + 2] == 0 && __wireBytes[__savedIndex + 3] == 0);
                                            __savedIndex += 4;
                                            if (__savedIndex + 4 > __indexLimit)
                                            {
                                                __retFlag = (__savedIndex == __indexLimit); 
                                            }        
                                            else
                                            {
                                                this.dndEnable =  ! (__wireBytes[__savedIndex] == 0 && __wireBytes[__savedIndex + 1] == 0 && __wireBytes[__savedIndex + 2] == 0 && __wireBytes[__savedIndex + 3] == 0);
                                                __savedIndex += 4;
                                                if (__savedIndex + 4 > __indexLimit)
                                                {
                                                    __retFlag = (__savedIndex == __indexLimit); 
                                                }        
                                                else
                                                {
                                                    // dndMode and refreshMethod use the same unchecked
                                                    // 32-bit cast as aaCount.
                                                    this.dndMode = (SIPDND)(((__wireBytes[__savedIndex] << 24) | (__wireBytes[__savedIndex + 1] << 16) | (__wireBytes[__savedIndex + 2] << 8) | __wireBytes[__savedIndex + 3]));
                                                    __savedIndex += 4;
                                                    if (__savedIndex + 4 > __indexLimit)
                                                    {
                                                        __retFlag = (__savedIndex == __indexLimit); 
                                                    }        
                                                    else
                                                    {
                                                        this.refreshMethod = (SessRefreshMethod)(((__wireBytes[__savedIndex] << 24) | (__wireBytes[__savedIndex + 1] << 16) | (__wireBytes[__savedIndex + 2] << 8) | __wireBytes[__savedIndex + 3]));
                                                        __savedIndex += 4;
                                                        // A size of 44 stops here with success and leaves
                                                        // consultativeTransfer unchanged; reading it needs a
                                                        // size of at least 48.
                                                        if (__savedIndex + 4 > __indexLimit)
                                                        {
                                                            __retFlag = (__savedIndex == __indexLimit); 
                                                        }        
                                                        else
                                                        {
                                                            // This is the last field. Once it is read, __retFlag
                                                            // keeps its initial true value.
                                                            this.consultativeTransfer =  ! (__wireBytes[__savedIndex] == 0 && __wireBytes[__savedIndex + 1] == 0 && __wireBytes[__savedIndex + 2] == 0 && __wireBytes[__savedIndex + 3] == 0);
                                                            __savedIndex += 4;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        // __index advances by the declared size only on success; on failure it stays at the
        // prefix.
        if (__retFlag)
        {
            __index = __index + __structSize;
        }

        return __retFlag;
    }

    /// <summary>
    /// Builds a fresh 48-byte array holding the prefix and every field.
    /// </summary>
    public byte[] PackWireBytes()
    {
        int __totalSize = WireByteSize;
        byte[] __destination = new byte[__totalSize];
        int __dummyIndex = 0;
        PackWireBytes(__destination, ref __dummyIndex, __totalSize);

        return(__destination);
    }

    /// <summary>
    /// Needs 48 free bytes from __index. A shorter array throws IndexOutOfRangeException after part
    /// of the struct has been written.
    /// </summary>
    public void PackWireBytes(byte[] __destination, ref int __index)
    {
        PackWireBytes(__destination, ref __index, WireByteSize);
    }

    /// <summary>
    /// __structSize is WireByteSize from both public overloads, so the prefix always reads 48.
    /// </summary>
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
        __destination[__index++] = (byte)(__structSize >> 24);
        __destination[__index++] = (byte)(__structSize >> 16);
        __destination[__index++] = (byte)(__structSize >> 8);
        __destination[__index++] = (byte)__structSize;        
        // >>> is the unsigned right shift. Because the byte cast keeps only the low 8 bits, it
        // yields the same four bytes that >> would, most significant first.
        __destination[__index++] = (byte)((int)this.aaCount >>> 24);
        __destination[__index++] = (byte)((int)this.aaCount >>> 16);
        __destination[__index++] = (byte)((int)this.aaCount >>> 8);
        __destination[__index++] = (byte)((int)this.aaCount >>> 0);
        // Each flag is padded to 4 bytes with three zero bytes ahead of its 0 or 1, so it lines up
        // with the 4-byte steps UnpackWireBytes takes.
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = (byte)((this.redialEnable) ? 1 : 0);
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = (byte)((this.rfc2543StyleHold) ? 1 : 0);
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = (byte)((this.directDialEnable) ? 1 : 0);
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = (byte)((this.callerIdEnable) ? 1 : 0);
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = (byte)((this.aaEnable) ? 1 : 0);
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = (byte)((this.oneAudioFormat) ? 1 : 0);
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = (byte)((this.dndEnable) ? 1 : 0);
        // These fields follow dndEnable in the same order UnpackWireBytes reads them. Moving any
        // field shifts every later offset on both sides.
        __destination[__index++] = (byte)((int)this.dndMode >>> 24);
        __destination[__index++] = (byte)((int)this.dndMode >>> 16);
        __destination[__index++] = (byte)((int)this.dndMode >>> 8);
        __destination[__index++] = (byte)((int)this.dndMode >>> 0);
        __destination[__index++] = (byte)((int)this.refreshMethod >>> 24);
        __destination[__index++] = (byte)((int)this.refreshMethod >>> 16);
        __destination[__index++] = (byte)((int)this.refreshMethod >>> 8);
        __destination[__index++] = (byte)((int)this.refreshMethod >>> 0);
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = (byte)((this.consultativeTransfer) ? 1 : 0);
    }

    //IBAJsonClass

    public JsonNode ToJson()
    {
        // Enums go out via ToString, which gives digits for a value without a name; flags become
        // JSON booleans.
        return new JsonObject {
            { "aaCount", this.aaCount.ToString() },
            { "redialEnable", this.redialEnable },
            { "rfc2543StyleHold", this.rfc2543StyleHold },
            { "directDialEnable", this.directDialEnable },
            { "callerIdEnable", this.callerIdEnable },
            { "aaEnable", this.aaEnable },
            { "oneAudioFormat", this.oneAudioFormat },
            { "dndEnable", this.dndEnable },
            { "dndMode", this.dndMode.ToString() },
            { "refreshMethod", this.refreshMethod.ToString() },
            { "consultativeTransfer", this.consultativeTransfer }
        };
    }

    /// <summary>
    /// Every key must be present. A missing enum key makes ToString throw NullReferenceException,
    /// and a string that is neither a member name nor a number makes Enum.Parse throw
    /// ArgumentException. Enum.Parse also accepts numeric strings, so the digits ToJson writes for
    /// unnamed values read back. Fields are set in order, so a throw leaves the earlier fields
    /// already changed.
    /// </summary>
    public void FromJson(JsonNode jvalue)
    {
        this.aaCount = (AutoAnswerCount)System.Enum.Parse(typeof(AutoAnswerCount), jvalue["aaCount"].ToString());
        this.redialEnable = (bool)jvalue["redialEnable"];
        this.rfc2543StyleHold = (bool)jvalue["rfc2543StyleHold"];
        this.directDialEnable = (bool)jvalue["directDialEnable"];
        this.callerIdEnable = (bool)jvalue["callerIdEnable"];
        this.aaEnable = (bool)jvalue["aaEnable"];
        this.oneAudioFormat = (bool)jvalue["oneAudioFormat"];
        this.dndEnable = (bool)jvalue["dndEnable"];
        this.dndMode = (SIPDND)System.Enum.Parse(typeof(SIPDND), jvalue["dndMode"].ToString());
        this.refreshMethod = (SessRefreshMethod)System.Enum.Parse(typeof(SessRefreshMethod), jvalue["refreshMethod"].ToString());
        this.consultativeTransfer = (bool)jvalue["consultativeTransfer"];
    }


    //IBAObjectClass


    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if (__otherObj == null)
        {
            return false;
        }

        // A non-null object of another type makes this cast throw InvalidCastException.
        PerChannelCallData other = (PerChannelCallData)__otherObj;

        // Compares in wire order and returns false at the first difference; enums compare by their
        // numeric value.
        if (this.aaCount != other.aaCount)
        {
            return false;
        }
        if (this.redialEnable != other.redialEnable)
        {
            return false;
        }
        if (this.rfc2543StyleHold != other.rfc2543StyleHold)
        {
            return false;
        }
        if (this.directDialEnable != other.directDialEnable)
        {
            return false;
        }
        if (this.callerIdEnable != other.callerIdEnable)
        {
            return false;
        }
        if (this.aaEnable != other.aaEnable)
        {
            return false;
        }
        if (this.oneAudioFormat != other.oneAudioFormat)
        {
            return false;
        }
        if (this.dndEnable != other.dndEnable)
        {
            return false;
        }
        if (this.dndMode != other.dndMode)
        {
            return false;
        }
        if (this.refreshMethod != other.refreshMethod)
        {
            return false;
        }
        if (this.consultativeTransfer != other.consultativeTransfer)
        {
            return false;
        }

        return true;
    }

}
