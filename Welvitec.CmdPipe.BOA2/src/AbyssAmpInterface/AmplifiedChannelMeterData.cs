/*
 * Holds a channel's input and output meter readings as two floats and converts them to and from a
 * 12-byte big-endian record and a JSON object. The record is a 4-byte size prefix followed by the
 * two floats, each written as its bytes reversed from BitConverter's host order. Unpacking checks
 * the prefix, reads only within the declared size, and advances the caller's index by that size.
 * ValueEquals compares the two floats exactly.
 */
namespace Welvitec.CmdPipe.BOA2.AbyssAmpInterface;

using System;
using System.Text.Json.Nodes;

public sealed class AmplifiedChannelMeterData : IBAJsonClass, IBAWireStructMarshalingClass, IBAObjectClass
{
    private float inputLevel;
    private float outputLevel;

    public AmplifiedChannelMeterData()
    {
        this.inputLevel = 0.0F;
        this.outputLevel = 0.0F;
    }
    public float InputLevel
    {
        get
        {
            return this.inputLevel;
        }
        set
        {
            this.inputLevel = value;
        }
    }
    public float OutputLevel
    {
        get
        {
            return this.outputLevel;
        }
        set
        {
            this.outputLevel = value;
        }
    }
    /// <summary>
    /// 4 bytes of prefix plus two 4-byte floats gives 12.
    /// </summary>
    public int WireByteSize
    {
        get
        {
            return 12;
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
        return typeof(AmplifiedChannelMeterData);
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
    /// The same framing rules apply here: the prefix must fit, must be larger than 4 and must not
    /// reach past __indexLimit. A prefix of 16, for example, reads 8 bytes of floats, skips 4
    /// unknown bytes, and moves __index by 16.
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
            if ((__structSize <= 4) || (__index + __structSize > __indexLimit))
            {
                unpacked = false;
            }
            else
            {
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
    /// A record that ends exactly after inputLevel succeeds and leaves outputLevel unchanged. A
    /// partial float at the end fails the unpack.
    /// </summary>
    private bool UnpackFields(byte[] __wireBytes, int workingIndex, int __indexLimit)
    {
        if (workingIndex + 4 > __indexLimit) return workingIndex == __indexLimit;
        // The wire carries each float most significant byte first. Reversing the bytes before
        // BitConverter.ToSingle gives host order on a little-endian host.
        byte[] floatBytes = new byte[4];
        floatBytes[0] = (byte) __wireBytes[workingIndex + 3];
        floatBytes[1] = (byte) __wireBytes[workingIndex + 2];
        floatBytes[2] = (byte) __wireBytes[workingIndex + 1];
        floatBytes[3] = (byte) __wireBytes[workingIndex + 0];
        this.inputLevel = BitConverter.ToSingle(floatBytes, 0);
        workingIndex += 4;
        if (workingIndex + 4 > __indexLimit) return workingIndex == __indexLimit;
        floatBytes = new byte[4];
        floatBytes[0] = (byte) __wireBytes[workingIndex + 3];
        floatBytes[1] = (byte) __wireBytes[workingIndex + 2];
        floatBytes[2] = (byte) __wireBytes[workingIndex + 1];
        floatBytes[3] = (byte) __wireBytes[workingIndex + 0];
        this.outputLevel = BitConverter.ToSingle(floatBytes, 0);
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
    /// The caller must supply 12 free bytes from __index, or the indexer throws partway through the
    /// write with __index already advanced.
    /// </summary>
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
        __destination[__index++] = (byte) (__structSize >> 24);
        __destination[__index++] = (byte) (__structSize >> 16);
        __destination[__index++] = (byte) (__structSize >> 8);
        __destination[__index++] = (byte) (__structSize);
        // Writing GetBytes output from index 3 down produces the big-endian order that
        // UnpackFields reverses.
        byte[] floatToBytes = BitConverter.GetBytes(this.inputLevel);
        __destination[__index++] = (byte) floatToBytes[3];
        __destination[__index++] = (byte) floatToBytes[2];
        __destination[__index++] = (byte) floatToBytes[1];
        __destination[__index++] = (byte) floatToBytes[0];
        floatToBytes = BitConverter.GetBytes(this.outputLevel);
        __destination[__index++] = (byte) floatToBytes[3];
        __destination[__index++] = (byte) floatToBytes[2];
        __destination[__index++] = (byte) floatToBytes[1];
        __destination[__index++] = (byte) floatToBytes[0];
    }
    public JsonNode ToJson()
    {
        return new JsonObject
        {
            { "inputLevel", this.inputLevel },
 { "outputLevel", this.outputLevel }
        };
    }
    /// <summary>
    /// Both keys are read as floats. If reading the second key throws, inputLevel has already been
    /// replaced.
    /// </summary>
    public void FromJson(JsonNode jvalue)
    {
        this.inputLevel = (float) (float) jvalue["inputLevel"];
        this.outputLevel = (float) (float) jvalue["outputLevel"];
    }
    /// <summary>
    /// The != comparison is exact, so readings that differ in any bit of precision count as
    /// unequal. An object of another concrete type throws InvalidCastException at the cast.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if (__otherObj == null) return false;
        var __otherConcrete = (AmplifiedChannelMeterData) __otherObj;
        if (this.inputLevel != __otherConcrete.inputLevel) return false;
        if (this.outputLevel != __otherConcrete.outputLevel) return false;
        return true;
    }
}
