/*
 * Holds the settings of one amplified channel and converts them to and from two forms: a
 * big-endian binary record and a JSON object. The binary record starts with a 4-byte size prefix
 * followed by eleven 4-byte fields in declaration order, so it is 48 bytes long. PackWireBytes
 * writes that layout. UnpackWireBytes checks the prefix, limits reading to the declared record,
 * and fills the fields in the same order. ToJson and FromJson map each field to a same-named JSON
 * key, and ValueEquals compares two instances field by field.
 */
namespace Welvitec.CmdPipe.BOA2.AbyssAmpInterface;

using System;
using System.Text.Json.Nodes;

using Welvitec.CmdPipe.BOA2.AmpCommon;

public sealed class AmplifiedChannelAttrs : IBAJsonClass, IBAWireStructMarshalingClass, IBAObjectClass
{
    private expectedLoadValue expectedLoad;
    private bool mute;
    private float level;
    private float minLevel;
    private float maxLevel;
    private bool invert;
    private uint allowedPowerWatts;
    private ampAutomuteTimeoutValue automuteTimeout;
    private bool highPassFilterEnable;
    private bool lowImpedanceMonitoringEnable;
    private float automuteThreshold;

    /// <summary>
    /// These defaults are what a fresh object reports for any field an early-ending unpack leaves
    /// untouched: the named INVALID and DISABLED enum members, zero for the numbers, and false for
    /// the flags.
    /// </summary>
    public AmplifiedChannelAttrs()
    {
        this.expectedLoad = expectedLoadValue.INVALID_EXPECTEDLOADVALUE;
        this.mute = false;
        this.level = 0.0F;
        this.minLevel = 0.0F;
        this.maxLevel = 0.0F;
        this.invert = false;
        this.allowedPowerWatts = 0;
        this.automuteTimeout = ampAutomuteTimeoutValue.AUTOMUTE_TIMEOUT_DISABLED;
        this.highPassFilterEnable = false;
        this.lowImpedanceMonitoringEnable = false;
        this.automuteThreshold = 0.0F;
    }
    public expectedLoadValue ExpectedLoad
    {
        get
        {
            return this.expectedLoad;
        }
        set
        {
            this.expectedLoad = value;
        }
    }
    public bool Mute
    {
        get
        {
            return this.mute;
        }
        set
        {
            this.mute = value;
        }
    }
    public float Level
    {
        get
        {
            return this.level;
        }
        set
        {
            this.level = value;
        }
    }
    public float MinLevel
    {
        get
        {
            return this.minLevel;
        }
        set
        {
            this.minLevel = value;
        }
    }
    public float MaxLevel
    {
        get
        {
            return this.maxLevel;
        }
        set
        {
            this.maxLevel = value;
        }
    }
    public bool Invert
    {
        get
        {
            return this.invert;
        }
        set
        {
            this.invert = value;
        }
    }
    public uint AllowedPowerWatts
    {
        get
        {
            return this.allowedPowerWatts;
        }
        set
        {
            this.allowedPowerWatts = value;
        }
    }
    public ampAutomuteTimeoutValue AutomuteTimeout
    {
        get
        {
            return this.automuteTimeout;
        }
        set
        {
            this.automuteTimeout = value;
        }
    }
    public bool HighPassFilterEnable
    {
        get
        {
            return this.highPassFilterEnable;
        }
        set
        {
            this.highPassFilterEnable = value;
        }
    }
    public bool LowImpedanceMonitoringEnable
    {
        get
        {
            return this.lowImpedanceMonitoringEnable;
        }
        set
        {
            this.lowImpedanceMonitoringEnable = value;
        }
    }
    public float AutomuteThreshold
    {
        get
        {
            return this.automuteThreshold;
        }
        set
        {
            this.automuteThreshold = value;
        }
    }
    /// <summary>
    /// 4 bytes of size prefix plus 11 fields of 4 bytes each gives 4 + 44 = 48.
    /// </summary>
    public int WireByteSize
    {
        get
        {
            return 48;
        }
    }
    /// <summary>
    /// Every field has a fixed width on the wire, so the record length never depends on the values
    /// it holds.
    /// </summary>
    public bool SizeIsConstant
    {
        get
        {
            return true;
        }
    }
    public Type ValueType()
    {
        return typeof(AmplifiedChannelAttrs);
    }
    public object AsValue()
    {
        return this;
    }
    /// <summary>
    /// Reads from offset 0 and lets the record run to the end of the array; the advanced index is
    /// discarded, so the caller only learns success or failure.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes)
    {
        int __index = 0;
        return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
    }
    /// <summary>
    /// On success, moves __index past the whole declared record; on failure, leaves __index
    /// unchanged so the caller can retry or report at the same position.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
        int workingIndex = __index;
        int __structSize = 0;
        // At least the 4 prefix bytes must fit before the limit, or nothing is read.
        bool unpacked = workingIndex + 4 <= __indexLimit;
        if (unpacked)
        {
            // The prefix is big-endian, with the first byte most significant. A first byte of 0x80
            // or more makes the int negative, so the check below rejects it.
            __structSize = ((((__wireBytes[workingIndex + 0] << 24)) | ((__wireBytes[workingIndex + 1] << 16)) | ((__wireBytes[workingIndex + 2] << 8)) | (__wireBytes[workingIndex + 3])));
            workingIndex += 4;
            // A size of 4 or less leaves no room for any field. A size reaching past __indexLimit
            // means the buffer holds only part of the record.
            if ((__structSize <= 4) || (__index + __structSize > __indexLimit))
            {
                unpacked = false;
            }
            else
            {
                // Narrowing the limit to the record's own end keeps field reads from running into
                // whatever data follows in the buffer.
                __indexLimit = __index + __structSize;
                unpacked = this.UnpackFields(__wireBytes, workingIndex, __indexLimit);
            }
        }
        if (unpacked)
        {
            // The index advances by the declared size, not by the bytes the fields used. A prefix
            // of 52 therefore reads the 48 known bytes and skips the extra 4, leaving __index on
            // the next record.
            __index = __index + __structSize;
        }
        return unpacked;
    }
    /// <summary>
    /// Before each field it checks that 4 bytes remain. If none remain at all, it returns true and
    /// keeps the earlier values of the remaining fields. If only a fragment remains, it returns
    /// false. For example, a prefix of 8 reads only expectedLoad and succeeds, while a prefix of 10
    /// stops at 8 of 10 bytes and fails.
    /// </summary>
    private bool UnpackFields(byte[] __wireBytes, int workingIndex, int __indexLimit)
    {
        if (workingIndex + 4 > __indexLimit) return workingIndex == __indexLimit;
        // A C# enum cast accepts any int, so a number with no named member is stored as is rather
        // than rejected.
        this.expectedLoad = (expectedLoadValue)(((__wireBytes[workingIndex + 0] << 24)) | ((__wireBytes[workingIndex + 1] << 16)) | ((__wireBytes[workingIndex + 2] << 8)) | (__wireBytes[workingIndex + 3]));
        workingIndex += 4;
        if (workingIndex + 4 > __indexLimit) return workingIndex == __indexLimit;
        // Any nonzero byte among the four counts as true. Packing always writes 0, 0, 0, then 1 or
        // 0.
        this.mute = (__wireBytes[workingIndex + 0] != 0) || (__wireBytes[workingIndex + 1] != 0) || (__wireBytes[workingIndex + 2] != 0) || (__wireBytes[workingIndex + 3] != 0);
        workingIndex += 4;
        if (workingIndex + 4 > __indexLimit) return workingIndex == __indexLimit;
        // BitConverter works in host byte order. Reversing the four wire bytes turns the
        // big-endian float into host order on a little-endian host.
        byte[] floatBytes = new byte[4];
        floatBytes[0] = (byte) __wireBytes[workingIndex + 3];
        floatBytes[1] = (byte) __wireBytes[workingIndex + 2];
        floatBytes[2] = (byte) __wireBytes[workingIndex + 1];
        floatBytes[3] = (byte) __wireBytes[workingIndex + 0];
        this.level = BitConverter.ToSingle(floatBytes, 0);
        workingIndex += 4;
        if (workingIndex + 4 > __indexLimit) return workingIndex == __indexLimit;
        floatBytes = new byte[4];
        floatBytes[0] = (byte) __wireBytes[workingIndex + 3];
        floatBytes[1] = (byte) __wireBytes[workingIndex + 2];
        floatBytes[2] = (byte) __wireBytes[workingIndex + 1];
        floatBytes[3] = (byte) __wireBytes[workingIndex + 0];
        this.minLevel = BitConverter.ToSingle(floatBytes, 0);
        workingIndex += 4;
        if (workingIndex + 4 > __indexLimit) return workingIndex == __indexLimit;
        floatBytes = new byte[4];
        floatBytes[0] = (byte) __wireBytes[workingIndex + 3];
        floatBytes[1] = (byte) __wireBytes[workingIndex + 2];
        floatBytes[2] = (byte) __wireBytes[workingIndex + 1];
        floatBytes[3] = (byte) __wireBytes[workingIndex + 0];
        this.maxLevel = BitConverter.ToSingle(floatBytes, 0);
        workingIndex += 4;
        if (workingIndex + 4 > __indexLimit) return workingIndex == __indexLimit;
        this.invert = (__wireBytes[workingIndex + 0] != 0) || (__wireBytes[workingIndex + 1] != 0) || (__wireBytes[workingIndex + 2] != 0) || (__wireBytes[workingIndex + 3] != 0);
        workingIndex += 4;
        if (workingIndex + 4 > __indexLimit) return workingIndex == __indexLimit;
        // Each byte is shifted into place as an unsigned value, so a power above int.MaxValue
        // survives intact.
        this.allowedPowerWatts = ((uint)((__wireBytes[workingIndex + 0] << 24)) | (uint)((__wireBytes[workingIndex + 1] << 16)) | (uint)((__wireBytes[workingIndex + 2] << 8)) | (__wireBytes[workingIndex + 3]));
        workingIndex += 4;
        if (workingIndex + 4 > __indexLimit) return workingIndex == __indexLimit;
        this.automuteTimeout = (ampAutomuteTimeoutValue)(((__wireBytes[workingIndex + 0] << 24)) | ((__wireBytes[workingIndex + 1] << 16)) | ((__wireBytes[workingIndex + 2] << 8)) | (__wireBytes[workingIndex + 3]));
        workingIndex += 4;
        if (workingIndex + 4 > __indexLimit) return workingIndex == __indexLimit;
        this.highPassFilterEnable = (__wireBytes[workingIndex + 0] != 0) || (__wireBytes[workingIndex + 1] != 0) || (__wireBytes[workingIndex + 2] != 0) || (__wireBytes[workingIndex + 3] != 0);
        workingIndex += 4;
        if (workingIndex + 4 > __indexLimit) return workingIndex == __indexLimit;
        this.lowImpedanceMonitoringEnable = (__wireBytes[workingIndex + 0] != 0) || (__wireBytes[workingIndex + 1] != 0) || (__wireBytes[workingIndex + 2] != 0) || (__wireBytes[workingIndex + 3] != 0);
        workingIndex += 4;
        if (workingIndex + 4 > __indexLimit) return workingIndex == __indexLimit;
        floatBytes = new byte[4];
        floatBytes[0] = (byte) __wireBytes[workingIndex + 3];
        floatBytes[1] = (byte) __wireBytes[workingIndex + 2];
        floatBytes[2] = (byte) __wireBytes[workingIndex + 1];
        floatBytes[3] = (byte) __wireBytes[workingIndex + 0];
        this.automuteThreshold = BitConverter.ToSingle(floatBytes, 0);
        // Bytes between the last field and the narrowed limit are never read; the caller skips
        // them through the size prefix.
        return true;
    }
    /// <summary>
    /// Allocates exactly 48 bytes, which is what the private overload writes, so the result holds
    /// one complete record.
    /// </summary>
    public byte[] PackWireBytes()
    {
        int __structSize = this.WireByteSize;
        byte[] __wireBytes = new byte[__structSize];
        int __index = 0;
        PackWireBytes(__wireBytes, ref __index, __structSize);
        return __wireBytes;
    }
    /// <summary>
    /// The caller must leave at least WireByteSize bytes free from __index. Otherwise the array
    /// indexer throws partway through, after some bytes are written and __index has moved.
    /// </summary>
    public void PackWireBytes(byte[] __destination, ref int __index)
    {
        PackWireBytes(__destination, ref __index, this.WireByteSize);
    }
    /// <summary>
    /// The prefix written here comes from __structSize. Both public overloads pass WireByteSize, so
    /// an unpack of this output consumes exactly what was written.
    /// </summary>
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
        __destination[__index++] = (byte) (__structSize >> 24);
        __destination[__index++] = (byte) (__structSize >> 16);
        __destination[__index++] = (byte) (__structSize >> 8);
        __destination[__index++] = (byte) (__structSize);
        // The enum is written as its int value, most significant byte first. The byte cast keeps
        // only the low 8 bits of each shift.
        __destination[__index++] = (byte) (((int)(this.expectedLoad) >>> 24));
        __destination[__index++] = (byte) (((int)(this.expectedLoad) >>> 16));
        __destination[__index++] = (byte) (((int)(this.expectedLoad) >>> 8));
        __destination[__index++] = (byte) ((int)(this.expectedLoad));
        // Each bool takes a full 4-byte slot: three zero bytes, then 1 or 0 in the last byte.
        __destination[__index++] = (byte) 0;
        __destination[__index++] = (byte) 0;
        __destination[__index++] = (byte) 0;
        __destination[__index++] = (byte) (this.mute ? 1 : 0);
        // BitConverter.GetBytes returns host order. Writing index 3 first gives big-endian output
        // on a little-endian host, matching the reversal in UnpackFields.
        byte[] floatToBytes = BitConverter.GetBytes(this.level);
        __destination[__index++] = (byte) floatToBytes[3];
        __destination[__index++] = (byte) floatToBytes[2];
        __destination[__index++] = (byte) floatToBytes[1];
        __destination[__index++] = (byte) floatToBytes[0];
        floatToBytes = BitConverter.GetBytes(this.minLevel);
        __destination[__index++] = (byte) floatToBytes[3];
        __destination[__index++] = (byte) floatToBytes[2];
        __destination[__index++] = (byte) floatToBytes[1];
        __destination[__index++] = (byte) floatToBytes[0];
        floatToBytes = BitConverter.GetBytes(this.maxLevel);
        __destination[__index++] = (byte) floatToBytes[3];
        __destination[__index++] = (byte) floatToBytes[2];
        __destination[__index++] = (byte) floatToBytes[1];
        __destination[__index++] = (byte) floatToBytes[0];
        __destination[__index++] = (byte) 0;
        __destination[__index++] = (byte) 0;
        __destination[__index++] = (byte) 0;
        __destination[__index++] = (byte) (this.invert ? 1 : 0);
        __destination[__index++] = (byte) (this.allowedPowerWatts >> 24);
        __destination[__index++] = (byte) (this.allowedPowerWatts >> 16);
        __destination[__index++] = (byte) (this.allowedPowerWatts >> 8);
        __destination[__index++] = (byte) (this.allowedPowerWatts);
        __destination[__index++] = (byte) (((int)(this.automuteTimeout) >>> 24));
        __destination[__index++] = (byte) (((int)(this.automuteTimeout) >>> 16));
        __destination[__index++] = (byte) (((int)(this.automuteTimeout) >>> 8));
        __destination[__index++] = (byte) ((int)(this.automuteTimeout));
        __destination[__index++] = (byte) 0;
        __destination[__index++] = (byte) 0;
        __destination[__index++] = (byte) 0;
        __destination[__index++] = (byte) (this.highPassFilterEnable ? 1 : 0);
        __destination[__index++] = (byte) 0;
        __destination[__index++] = (byte) 0;
        __destination[__index++] = (byte) 0;
        __destination[__index++] = (byte) (this.lowImpedanceMonitoringEnable ? 1 : 0);
        floatToBytes = BitConverter.GetBytes(this.automuteThreshold);
        __destination[__index++] = (byte) floatToBytes[3];
        __destination[__index++] = (byte) floatToBytes[2];
        __destination[__index++] = (byte) floatToBytes[1];
        __destination[__index++] = (byte) floatToBytes[0];
    }
    public JsonNode ToJson()
    {
        // The enum fields become their member names through ToString, while numbers and flags stay
        // JSON numbers and booleans.
        return new JsonObject
        {
            { "expectedLoad", this.expectedLoad.ToString() },
 { "mute", this.mute },
 { "level", this.level },
 { "minLevel", this.minLevel },
 { "maxLevel", this.maxLevel },
 { "invert", this.invert },
 { "allowedPowerWatts", this.allowedPowerWatts },
 { "automuteTimeout", this.automuteTimeout.ToString() },
 { "highPassFilterEnable", this.highPassFilterEnable },
 { "lowImpedanceMonitoringEnable", this.lowImpedanceMonitoringEnable },
 { "automuteThreshold", this.automuteThreshold }
        };
    }
    /// <summary>
    /// Enum.Parse reverses the ToString used in ToJson. Fields are assigned in order, so a bad or
    /// missing key that throws partway leaves the fields before it already updated.
    /// </summary>
    public void FromJson(JsonNode jvalue)
    {
        this.expectedLoad = (expectedLoadValue)Enum.Parse(typeof(expectedLoadValue), jvalue["expectedLoad"].ToString());
        this.mute = (bool) jvalue["mute"];
        this.level = (float) (float) jvalue["level"];
        this.minLevel = (float) (float) jvalue["minLevel"];
        this.maxLevel = (float) (float) jvalue["maxLevel"];
        this.invert = (bool) jvalue["invert"];
        this.allowedPowerWatts = (uint) jvalue["allowedPowerWatts"];
        this.automuteTimeout = (ampAutomuteTimeoutValue)Enum.Parse(typeof(ampAutomuteTimeoutValue), jvalue["automuteTimeout"].ToString());
        this.highPassFilterEnable = (bool) jvalue["highPassFilterEnable"];
        this.lowImpedanceMonitoringEnable = (bool) jvalue["lowImpedanceMonitoringEnable"];
        this.automuteThreshold = (float) (float) jvalue["automuteThreshold"];
    }
    /// <summary>
    /// Passing an object of another concrete type makes the cast throw InvalidCastException rather
    /// than return false. Floats are compared with !=, so two values are equal only if they are
    /// exactly equal.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if (__otherObj == null) return false;
        var __otherConcrete = (AmplifiedChannelAttrs) __otherObj;
        if (this.expectedLoad != __otherConcrete.expectedLoad) return false;
        if (this.mute != __otherConcrete.mute) return false;
        if (this.level != __otherConcrete.level) return false;
        if (this.minLevel != __otherConcrete.minLevel) return false;
        if (this.maxLevel != __otherConcrete.maxLevel) return false;
        if (this.invert != __otherConcrete.invert) return false;
        if (this.allowedPowerWatts != __otherConcrete.allowedPowerWatts) return false;
        if (this.automuteTimeout != __otherConcrete.automuteTimeout) return false;
        if (this.highPassFilterEnable != __otherConcrete.highPassFilterEnable) return false;
        if (this.lowImpedanceMonitoringEnable != __otherConcrete.lowImpedanceMonitoringEnable) return false;
        if (this.automuteThreshold != __otherConcrete.automuteThreshold) return false;
        return true;
    }
}
