/*
 * Holds the status flags of one amplified channel and converts them to and from a big-endian
 * binary record and a JSON object. The binary record is a 4-byte size prefix followed by four
 * flags and one enum, each in a 4-byte slot, so it is 24 bytes long. Packing and unpacking follow
 * the same field order, and unpacking checks the prefix and stays within the record it declares.
 * ValueEquals compares the five fields one by one.
 */
namespace Welvitec.CmdPipe.BOA2.AbyssAmpInterface;

using System;
using System.Text.Json.Nodes;

public sealed class AmplifiedChannelIndicatorsType : IBAJsonClass, IBAWireStructMarshalingClass, IBAObjectClass
{
    private bool inputClip;
    private bool outputClip;
    private bool channelFault;
    private bool protectActive;
    private limiterAttenuationValue limiterAttenuation;

    /// <summary>
    /// A fresh object has all flags false and limiterAttenuation set to its named INVALID member.
    /// Those values remain for any field an early-ending unpack does not reach.
    /// </summary>
    public AmplifiedChannelIndicatorsType()
    {
        this.inputClip = false;
        this.outputClip = false;
        this.channelFault = false;
        this.protectActive = false;
        this.limiterAttenuation = limiterAttenuationValue.INVALID_LIMITERATTENUATIONVALUE;
    }
    public bool InputClip
    {
        get
        {
            return this.inputClip;
        }
        set
        {
            this.inputClip = value;
        }
    }
    public bool OutputClip
    {
        get
        {
            return this.outputClip;
        }
        set
        {
            this.outputClip = value;
        }
    }
    public bool ChannelFault
    {
        get
        {
            return this.channelFault;
        }
        set
        {
            this.channelFault = value;
        }
    }
    public bool ProtectActive
    {
        get
        {
            return this.protectActive;
        }
        set
        {
            this.protectActive = value;
        }
    }
    public limiterAttenuationValue LimiterAttenuation
    {
        get
        {
            return this.limiterAttenuation;
        }
        set
        {
            this.limiterAttenuation = value;
        }
    }
    /// <summary>
    /// 4 bytes of prefix plus 5 fields of 4 bytes each gives 4 + 20 = 24.
    /// </summary>
    public int WireByteSize
    {
        get
        {
            return 24;
        }
    }
    public bool SizeIsConstant
    {
        get
        {
            return true;
        }
    }
    public Type ValueType()
    {
        return typeof(AmplifiedChannelIndicatorsType);
    }
    public object AsValue()
    {
        return this;
    }
    public bool UnpackWireBytes(byte[] __wireBytes)
    {
        int __index = 0;
        return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
    }
    /// <summary>
    /// Reads the big-endian size prefix, then unpacks fields only within that declared size. On
    /// success __index moves by the declared size, so a larger prefix, such as 28, skips its
    /// unknown trailing bytes; on failure __index stays put.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
        int workingIndex = __index;
        int __structSize = 0;
        bool unpacked = workingIndex + 4 <= __indexLimit;
        if (unpacked)
        {
            __structSize = ((((__wireBytes[workingIndex + 0] << 24)) | ((__wireBytes[workingIndex + 1] << 16)) | ((__wireBytes[workingIndex + 2] << 8)) | (__wireBytes[workingIndex + 3])));
            workingIndex += 4;
            // Rejects a size with no room for fields, a size that is negative because its top byte
            // is 0x80 or more, and a size that runs past the buffer limit.
            if ((__structSize <= 4) || (__index + __structSize > __indexLimit))
            {
                unpacked = false;
            }
            else
            {
                // Limits field reads to this record so they cannot consume the bytes of whatever
                // follows it.
                __indexLimit = __index + __structSize;
                unpacked = this.UnpackFields(__wireBytes, workingIndex, __indexLimit);
            }
        }
        if (unpacked)
        {
            __index = __index + __structSize;
        }
        return unpacked;
    }
    /// <summary>
    /// Ending exactly at the limit before a field counts as success, and later fields keep their
    /// prior values. A leftover of 1 to 3 bytes fails. For example, a prefix of 12 reads inputClip
    /// and outputClip and returns true, while a prefix of 14 returns false.
    /// </summary>
    private bool UnpackFields(byte[] __wireBytes, int workingIndex, int __indexLimit)
    {
        if (workingIndex + 4 > __indexLimit) return workingIndex == __indexLimit;
        // A flag is true if any of its four bytes is nonzero.
        this.inputClip = (__wireBytes[workingIndex + 0] != 0) || (__wireBytes[workingIndex + 1] != 0) || (__wireBytes[workingIndex + 2] != 0) || (__wireBytes[workingIndex + 3] != 0);
        workingIndex += 4;
        if (workingIndex + 4 > __indexLimit) return workingIndex == __indexLimit;
        this.outputClip = (__wireBytes[workingIndex + 0] != 0) || (__wireBytes[workingIndex + 1] != 0) || (__wireBytes[workingIndex + 2] != 0) || (__wireBytes[workingIndex + 3] != 0);
        workingIndex += 4;
        if (workingIndex + 4 > __indexLimit) return workingIndex == __indexLimit;
        this.channelFault = (__wireBytes[workingIndex + 0] != 0) || (__wireBytes[workingIndex + 1] != 0) || (__wireBytes[workingIndex + 2] != 0) || (__wireBytes[workingIndex + 3] != 0);
        workingIndex += 4;
        if (workingIndex + 4 > __indexLimit) return workingIndex == __indexLimit;
        this.protectActive = (__wireBytes[workingIndex + 0] != 0) || (__wireBytes[workingIndex + 1] != 0) || (__wireBytes[workingIndex + 2] != 0) || (__wireBytes[workingIndex + 3] != 0);
        workingIndex += 4;
        if (workingIndex + 4 > __indexLimit) return workingIndex == __indexLimit;
        // Any int from the wire is cast to the enum, including numbers with no named member.
        this.limiterAttenuation = (limiterAttenuationValue)(((__wireBytes[workingIndex + 0] << 24)) | ((__wireBytes[workingIndex + 1] << 16)) | ((__wireBytes[workingIndex + 2] << 8)) | (__wireBytes[workingIndex + 3]));
        return true;
    }
    public byte[] PackWireBytes()
    {
        int __structSize = this.WireByteSize;
        byte[] __wireBytes = new byte[__structSize];
        int __index = 0;
        PackWireBytes(__wireBytes, ref __index, __structSize);
        return __wireBytes;
    }
    public void PackWireBytes(byte[] __destination, ref int __index)
    {
        PackWireBytes(__destination, ref __index, this.WireByteSize);
    }
    /// <summary>
    /// Writes exactly 24 bytes from __index onward. The caller's buffer must have that much room,
    /// or the indexer throws after a partial write.
    /// </summary>
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
        __destination[__index++] = (byte) (__structSize >> 24);
        __destination[__index++] = (byte) (__structSize >> 16);
        __destination[__index++] = (byte) (__structSize >> 8);
        __destination[__index++] = (byte) (__structSize);
        // Each flag fills a 4-byte slot as three zero bytes followed by 1 or 0.
        __destination[__index++] = (byte) 0;
        __destination[__index++] = (byte) 0;
        __destination[__index++] = (byte) 0;
        __destination[__index++] = (byte) (this.inputClip ? 1 : 0);
        __destination[__index++] = (byte) 0;
        __destination[__index++] = (byte) 0;
        __destination[__index++] = (byte) 0;
        __destination[__index++] = (byte) (this.outputClip ? 1 : 0);
        __destination[__index++] = (byte) 0;
        __destination[__index++] = (byte) 0;
        __destination[__index++] = (byte) 0;
        __destination[__index++] = (byte) (this.channelFault ? 1 : 0);
        __destination[__index++] = (byte) 0;
        __destination[__index++] = (byte) 0;
        __destination[__index++] = (byte) 0;
        __destination[__index++] = (byte) (this.protectActive ? 1 : 0);
        // The enum's int value is written most significant byte first, the same order UnpackFields
        // reads it in.
        __destination[__index++] = (byte) (((int)(this.limiterAttenuation) >>> 24));
        __destination[__index++] = (byte) (((int)(this.limiterAttenuation) >>> 16));
        __destination[__index++] = (byte) (((int)(this.limiterAttenuation) >>> 8));
        __destination[__index++] = (byte) ((int)(this.limiterAttenuation));
    }
    /// <summary>
    /// The flags become JSON booleans, and the enum becomes its member name through ToString.
    /// </summary>
    public JsonNode ToJson()
    {
        return new JsonObject
        {
            { "inputClip", this.inputClip },
 { "outputClip", this.outputClip },
 { "channelFault", this.channelFault },
 { "protectActive", this.protectActive },
 { "limiterAttenuation", this.limiterAttenuation.ToString() }
        };
    }
    /// <summary>
    /// Enum.Parse reverses the ToString from ToJson. Because assignments run in order, an exception
    /// at a later key leaves the earlier fields already changed.
    /// </summary>
    public void FromJson(JsonNode jvalue)
    {
        this.inputClip = (bool) jvalue["inputClip"];
        this.outputClip = (bool) jvalue["outputClip"];
        this.channelFault = (bool) jvalue["channelFault"];
        this.protectActive = (bool) jvalue["protectActive"];
        this.limiterAttenuation = (limiterAttenuationValue)Enum.Parse(typeof(limiterAttenuationValue), jvalue["limiterAttenuation"].ToString());
    }
    /// <summary>
    /// Returns false for null, but an object of another concrete type makes the cast throw
    /// InvalidCastException.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if (__otherObj == null) return false;
        var __otherConcrete = (AmplifiedChannelIndicatorsType) __otherObj;
        if (this.inputClip != __otherConcrete.inputClip) return false;
        if (this.outputClip != __otherConcrete.outputClip) return false;
        if (this.channelFault != __otherConcrete.channelFault) return false;
        if (this.protectActive != __otherConcrete.protectActive) return false;
        if (this.limiterAttenuation != __otherConcrete.limiterAttenuation) return false;
        return true;
    }
}
