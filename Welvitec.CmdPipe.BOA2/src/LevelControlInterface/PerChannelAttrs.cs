/*
 * Holds the settings of one level control channel and converts them to and from a size-prefixed
 * binary wire layout and a JSON object. The settings are three levels, a mute flag, two ramp
 * settings and a text label. It also compares two instances field by field. Configuration packs a
 * list of these inside its own record and rebuilds them through UnpackWireBytes and FromJson. The
 * wire layout is a big-endian 4-byte total size, then six 4-byte fields in declaration order. The
 * label follows as a 4-byte length that counts a terminating zero byte, then the UTF-8 bytes, then
 * that zero byte.
 */
namespace Welvitec.CmdPipe.BOA2.LevelControlInterface;

using System;
using System.Collections.Generic;
using System.Text;
using BAJsonNode = System.Text.Json.Nodes.JsonNode;
using BAJsonObject = System.Text.Json.Nodes.JsonObject;

public sealed class PerChannelAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
    private float level;
    private float minLevel;
    private float maxLevel;
    private bool mute;
    private float rampStep;
    private UInt32 rampInterval;
    /// <summary>
    /// Encoded as UTF-8 with a trailing zero byte on the wire. Its encoded byte length, not its
    /// character count, drives WireByteSize.
    /// </summary>
    private string label;

    /// <summary>
    /// Creates an uninitialized PerChannelAttrs.  The created instance will contain
    /// member values set to the appropriate default values as specified by the
    /// Welvitec block specification files.
    /// </summary>
    public PerChannelAttrs()
    {
        this.level = 0.0F;
        this.minLevel = 0.0F;
        this.maxLevel = 0.0F;
        this.mute = false;
        this.rampStep = 0.0F;
        this.rampInterval = 0;
        // An empty label packs as a length word of 1 followed by the single zero byte.
        this.label = String.Empty;
    }

    public float Level
    {
        get { return this.level; }
        set { this.level = value; }
    }

    public float MinLevel
    {
        get { return this.minLevel; }
        set { this.minLevel = value; }
    }

    public float MaxLevel
    {
        get { return this.maxLevel; }
        set { this.maxLevel = value; }
    }

    public bool Mute
    {
        get { return this.mute; }
        set { this.mute = value; }
    }

    public float RampStep
    {
        get { return this.rampStep; }
        set { this.rampStep = value; }
    }

    public UInt32 RampInterval
    {
        get { return this.rampInterval; }
        set { this.rampInterval = value; }
    }

    public string Label
    {
        get { return this.label; }
        set { this.label = value; }
    }

    /// <summary>
    /// The 28 covers the size word and the six fixed 4-byte fields; the 5 covers the label's length
    /// word and its terminating zero. Example: label "Mic" gives 28 + 3 + 5 = 36, and an empty
    /// label gives 33. Characters outside ASCII take more than one UTF-8 byte each.
    /// </summary>
    public int WireByteSize
    {
        get
        {
            return 28 +
                Encoding.UTF8.GetBytes(this.label).Length + 5;
        }
    }

    /// <summary>
    /// False because the label's encoded length varies.
    /// </summary>
    public bool SizeIsConstant
    {
        get
        {
            return false;
        }
    }

    public Type ValueType()
    {
        return typeof(PerChannelAttrs);
    }

    public object AsValue()
    {
        return this;
    }


    /// <summary>
    /// Unpacks from the start of the buffer with the whole array as the limit and discards the
    /// updated index.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes)
    {
        int i = 0;
        return this.UnpackWireBytes(__wireBytes, ref i, __wireBytes.Length);
    }

    /// <summary>
    /// Uses the same framing as Configuration. It reads the size word, rejects sizes of 4 or less
    /// or sizes that run past the limit, then bounds all reads by the record's declared end. Each
    /// field is optional once the record ends exactly at a field boundary, and fields not reached
    /// keep their current values. On success __index advances by the declared size, skipping any
    /// extra bytes after the label. On failure __index is unchanged.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
        int __saveIndex = __index;
        int __structSize = 0;
        bool res = true;
        if ((__saveIndex + 4) > __indexLimit)
        {
            res = false;
        }
        if (res)
        {
            __structSize = (((int)(__wireBytes[__saveIndex + 0])) << 24) |
                        (((int)(__wireBytes[__saveIndex + 1])) << 16) |
                        (((int)(__wireBytes[__saveIndex + 2])) << 8) |
                        (((int)(__wireBytes[__saveIndex + 3])) << 0);
            __saveIndex = __saveIndex + 4;
        }
        if (res && (__structSize <= 4 || (__index + __structSize) > __indexLimit)) 
        {
            res = false;
        }

        if (res)
        {
            __indexLimit = __index + __structSize;
        }
        // Unpack the fields of this structure.
        if (res && (__saveIndex + 4) > __indexLimit)
        {
            res = (__saveIndex == __indexLimit);
        }
        else if (res)
        {
            // Floats arrive most significant byte first. Reversing them into temp hands
            // BitConverter the layout it expects on a little-endian host, mirroring the packer.
            byte[] temp = new byte[4];
            temp[0] = __wireBytes[__saveIndex + 3];
            temp[1] = __wireBytes[__saveIndex + 2];
            temp[2] = __wireBytes[__saveIndex + 1];
            temp[3] = __wireBytes[__saveIndex + 0];
            this.level = BitConverter.ToSingle(temp, 0);
            __saveIndex += 4;
            if ((__saveIndex + 4) > __indexLimit)
            {
                res = (__saveIndex == __indexLimit);
            }
            else
            {
                temp = new byte[4];
                temp[0] = __wireBytes[__saveIndex + 3];
                temp[1] = __wireBytes[__saveIndex + 2];
                temp[2] = __wireBytes[__saveIndex + 1];
                temp[3] = __wireBytes[__saveIndex + 0];
                this.minLevel = BitConverter.ToSingle(temp, 0);
                __saveIndex += 4;
                if ((__saveIndex + 4) > __indexLimit)
                {
                    res = (__saveIndex == __indexLimit);
                }
                else
                {
                    temp = new byte[4];
                    temp[0] = __wireBytes[__saveIndex + 3];
                    temp[1] = __wireBytes[__saveIndex + 2];
                    temp[2] = __wireBytes[__saveIndex + 1];
                    temp[3] = __wireBytes[__saveIndex + 0];
                    this.maxLevel = BitConverter.ToSingle(temp, 0);
                    __saveIndex += 4;
                    if ((__saveIndex + 4) > __indexLimit)
                    {
                        res = (__saveIndex == __indexLimit);
                    }
                    else
                    {
                        // Any nonzero byte in the word makes mute true.
                        this.mute = (__wireBytes[__saveIndex] != 0 || __wireBytes[__saveIndex + 1] != 0 || __wireBytes[__saveIndex + 2] != 0 || __wireBytes[__saveIndex + 3] != 0);
                        __saveIndex += 4;
                        if ((__saveIndex + 4) > __indexLimit)
                        {
                            res = (__saveIndex == __indexLimit);
                        }
                        else
                        {
                            temp = new byte[4];
                            temp[0] = __wireBytes[__saveIndex + 3];
                            temp[1] = __wireBytes[__saveIndex + 2];
                            temp[2] = __wireBytes[__saveIndex + 1];
                            temp[3] = __wireBytes[__saveIndex + 0];
                            this.rampStep = BitConverter.ToSingle(temp, 0);
                            __saveIndex += 4;
                            if ((__saveIndex + 4) > __indexLimit)
                            {
                                res = (__saveIndex == __indexLimit);
                            }
                            else
                            {
                                // Assembled most significant byte first, the same order the packer
                                // shifts it out.
                                this.rampInterval = ((((UInt32)__wireBytes[__saveIndex + 0]) << 24) |
                                                     (((UInt32)__wireBytes[__saveIndex + 1]) << 16) |
                                                     (((UInt32)__wireBytes[__saveIndex + 2]) << 8) |
                                                     (((UInt32)__wireBytes[__saveIndex + 3]) << 0));
                                __saveIndex = __saveIndex + 4;
                                if ((__saveIndex + 4) > __indexLimit)
                                {
                                    res = (__saveIndex == __indexLimit);
                                }
                                else
                                {
                                    // The length counts the terminating zero, so "Mic" arrives as
                                    // 4 followed by M, i, c and 0.
                                    var __stringByteLength = ((((UInt32)__wireBytes[__saveIndex + 0]) << 24) |
                                                              (((UInt32)__wireBytes[__saveIndex + 1]) << 16) |
                                                              (((UInt32)__wireBytes[__saveIndex + 2]) << 8) |
                                                              (((UInt32)__wireBytes[__saveIndex + 3]) << 0));
                                    __saveIndex = __saveIndex + 4;
                                    // Adding an int and a UInt32 is done in long arithmetic, so a
                                    // huge length such as 0xFFFFFFFF cannot wrap and is rejected
                                    // here. Unlike a missing earlier field, a truncated label
                                    // fails the whole unpack.
                                    if ((__saveIndex + __stringByteLength) > __indexLimit)  // Include trailing null
                                    {
                                        res = false;
                                    }
                                    else
                                    {
                                        // A length of 0 or 1 yields an empty label. Otherwise the
                                        // last byte is dropped as the terminator without being
                                        // checked, and the rest is decoded as UTF-8.
                                        if (__stringByteLength > 1)
                                        {
                                            this.label = Encoding.UTF8.GetString(__wireBytes, __saveIndex, (int)__stringByteLength - 1);
                                        }
                                        else
                                        {
                                            this.label = String.Empty;
                                        }
                                        // Advances past the whole length, terminator included.
                                        __saveIndex += (int)__stringByteLength;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        if (res)
        {
            __index = __index + __structSize;
        }
        return res;
    }

    /// <summary>
    /// Allocates exactly WireByteSize bytes, so the buffer is completely filled when packing ends.
    /// </summary>
    public byte[] PackWireBytes()
    {
        int __structSize = this.WireByteSize;
        byte[] __destination = new byte[__structSize];
        int __index = 0;
        this.PackWireBytes(__destination, ref __index, __structSize);
        return __destination;
    }

    /// <summary>
    /// The caller's buffer must have WireByteSize bytes free from __index. Writing past the end
    /// throws IndexOutOfRangeException.
    /// </summary>
    public void PackWireBytes(byte[] __destination, ref int __index)
    {
        this.PackWireBytes(__destination, ref __index, this.WireByteSize);
    }

    /// <summary>
    /// Writes fields in the order UnpackWireBytes reads them. Floats are written with
    /// BitConverter's bytes reversed. The mute flag becomes a word whose last byte is 0 or 1.
    /// rampInterval is shifted out most significant byte first.
    /// </summary>
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
        __destination[__index++] = (byte)(__structSize >> 24);
        __destination[__index++] = (byte)(__structSize >> 16);
        __destination[__index++] = (byte)(__structSize >> 8);
        __destination[__index++] = (byte)(__structSize >> 0);

        byte[] temp = BitConverter.GetBytes(this.level);
        __destination[__index++] = temp[3];
        __destination[__index++] = temp[2];
        __destination[__index++] = temp[1];
        __destination[__index++] = temp[0];
        temp = BitConverter.GetBytes(this.minLevel);
        __destination[__index++] = temp[3];
        __destination[__index++] = temp[2];
        __destination[__index++] = temp[1];
        __destination[__index++] = temp[0];
        temp = BitConverter.GetBytes(this.maxLevel);
        __destination[__index++] = temp[3];
        __destination[__index++] = temp[2];
        __destination[__index++] = temp[1];
        __destination[__index++] = temp[0];
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = (byte)(this.mute ? 1 : 0);
        temp = BitConverter.GetBytes(this.rampStep);
        __destination[__index++] = temp[3];
        __destination[__index++] = temp[2];
        __destination[__index++] = temp[1];
        __destination[__index++] = temp[0];
        __destination[__index++] = (byte)(this.rampInterval >> 24);
        __destination[__index++] = (byte)(this.rampInterval >> 16);
        __destination[__index++] = (byte)(this.rampInterval >> 8);
        __destination[__index++] = (byte)(this.rampInterval >> 0);
        // The length word is the UTF-8 byte count plus one for the trailing zero, which the
        // unpacker subtracts again before decoding.
        temp = Encoding.UTF8.GetBytes(this.label);
        var nullTerminatedStringLen = temp.Length + 1;
        __destination[__index++] = (byte)(nullTerminatedStringLen >> 24);
        __destination[__index++] = (byte)(nullTerminatedStringLen >> 16);
        __destination[__index++] = (byte)(nullTerminatedStringLen >> 8);
        __destination[__index++] = (byte)(nullTerminatedStringLen >> 0);
        temp.CopyTo(__destination, __index);
        __index = __index + temp.Length;
        __destination[__index++] = 0;
    }

    /// <summary>
    /// Keys match the field names; rampInterval is written as a JSON number.
    /// </summary>
    public BAJsonNode ToJson()
    {
        return new BAJsonObject {
          { "level", this.level },
          { "minLevel", this.minLevel },
          { "maxLevel", this.maxLevel },
          { "mute", this.mute },
          { "rampStep", this.rampStep },
          { "rampInterval", this.rampInterval },
          { "label", this.label },
        };
    }

    /// <summary>
    /// Reads the keys ToJson writes and overwrites every field. Configuration.FromJson, by
    /// contrast, appends to its lists.
    /// </summary>
    public void FromJson(BAJsonNode jvalue)
    {
        this.level = (float)jvalue["level"];
        this.minLevel = (float)jvalue["minLevel"];
        this.maxLevel = (float)jvalue["maxLevel"];
        this.mute = (bool)jvalue["mute"];
        this.rampStep = (float)jvalue["rampStep"];
        this.rampInterval = (UInt32)jvalue["rampInterval"];
        this.label = (string)jvalue["label"];
    }

    /// <summary>
    /// Null gives false, and an object of another type throws InvalidCastException from the cast.
    /// Floats must match exactly under !=. The label uses string inequality, which compares
    /// characters ordinally.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if (__otherObj == null)
        {
          return false;
        }
        PerChannelAttrs __otherTypedObj = (PerChannelAttrs) __otherObj;
        if (this.level != __otherTypedObj.level)
        {
            return false;
        }
        if (this.minLevel != __otherTypedObj.minLevel)
        {
            return false;
        }
        if (this.maxLevel != __otherTypedObj.maxLevel)
        {
            return false;
        }
        if (this.mute != __otherTypedObj.mute)
        {
            return false;
        }
        if (this.rampStep != __otherTypedObj.rampStep)
        {
            return false;
        }
        if (this.rampInterval != __otherTypedObj.rampInterval)
        {
            return false;
        }
        if (this.label != __otherTypedObj.label)
        {
            return false;
        }
        return true;
    }
}
