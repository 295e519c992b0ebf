/*
 * Converts a per-channel record to and from JSON and a fixed 24-byte big-endian format, and
 * compares records by value. The record holds one level, two flags and a minimum and maximum
 * level. Unpacking reads a 4-byte size header, then the members in declaration order at 4 bytes
 * each. It succeeds early if the record ends on a member boundary. A separate block class declares
 * its block type, a table mapping numeric attribute IDs to names and value types, and an empty
 * service table.
 */
namespace Welvitec.CmdPipe.BOA2.CobraNetInputInterface;

using Welvitec.CmdPipe.BOA2.BlockInterface;
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;

/// <summary>
/// All five fields start at zero or false, and unpacking overwrites only the members present in the
/// record.
/// </summary>
public sealed class PerChannelAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
    private float level;
    private bool mute;
    private bool invert;
    private float minLevel;
    private float maxLevel;

    public PerChannelAttrs() // NOLINT(cppcoreguidelines-pro-type-member-init)
    {
        this.level = default;
        this.mute = default;
        this.invert = default;
        this.minLevel = default;
        this.maxLevel = default;
    }

    public float Level
    {
        get => this.level;
        set => this.level = value;
    }

    public bool Mute
    {
        get => this.mute;
        set => this.mute = value;
    }

    public bool Invert
    {
        get => this.invert;
        set => this.invert = value;
    }

    public float MinLevel
    {
        get => this.minLevel;
        set => this.minLevel = value;
    }

    public float MaxLevel
    {
        get => this.maxLevel;
        set => this.maxLevel = value;
    }

    /// <summary>
    /// The 4-byte size header plus five 4-byte members gives 4 + 5 × 4 = 24.
    /// </summary>
    public int WireByteSize => 24;
    public bool SizeIsConstant => true;
    public Type ValueType()
    {
        return typeof(PerChannelAttrs);
    }
    public object AsValue()
    {
        return this;
    }
    public bool UnpackWireBytes(byte[] __wireBytes)
    {
        var initialIndex = 0;
        return UnpackWireBytes(__wireBytes, ref initialIndex, (int)__wireBytes.Length);
    }
    /// <summary>
    /// Applies the usual header checks: a size of 4 or less, or one past the limit, fails. The
    /// limit then shrinks to this record's end, and the record may stop after any whole member,
    /// leaving later members unchanged. __index moves by the declared size only on success.
    /// Example: a header of 12 followed by level and mute returns true and leaves invert, minLevel
    /// and maxLevel as they were.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
        var __currentIndex = __index;
        var structSize = 0;
        var __returnValue = (bool)((__currentIndex + 4) <= __indexLimit);
        if (__returnValue)
        {
            structSize = (int)(__wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]);
            __currentIndex = (int)__currentIndex + 4;
            if ((structSize <= 4) || (__index + structSize > __indexLimit))
            {
                __returnValue = false;
                goto LabelMemberUnpacked;
            }
            __indexLimit = __index + structSize;
            if ((__currentIndex + 4) > __indexLimit)
            {
                __returnValue = (bool)(__currentIndex == __indexLimit);
                goto LabelMemberUnpacked;
            }
            byte[] convertBytes;
            convertBytes = new byte[4];
            // Floats on the wire are big-endian, and BitConverter reads in host byte order.
            // Reversing the wire bytes into convertBytes therefore yields the value on a
            // little-endian host.
            convertBytes[0] = __wireBytes[__currentIndex + 3];
            convertBytes[1] = __wireBytes[__currentIndex + 2];
            convertBytes[2] = __wireBytes[__currentIndex + 1];
            convertBytes[3] = __wireBytes[__currentIndex + 0];
            this.level = BitConverter.ToSingle(convertBytes, 0);
            __currentIndex = (int)__currentIndex + 4;
            if ((__currentIndex + 4) > __indexLimit)
            {
                __returnValue = (bool)(__currentIndex == __indexLimit);
                goto LabelMemberUnpacked;
            }
            // Any non-zero byte among the four counts as true, so 00 00 01 00 reads as true,
            // although the packer only writes 0 or 1 in the last byte.
            this.mute = (bool)(__wireBytes[__currentIndex] != 0 || __wireBytes[__currentIndex + 1] != 0 || __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0);
            __currentIndex = (int)__currentIndex + 4;
            if ((__currentIndex + 4) > __indexLimit)
            {
                __returnValue = (bool)(__currentIndex == __indexLimit);
                goto LabelMemberUnpacked;
            }
            this.invert = (bool)(__wireBytes[__currentIndex] != 0 || __wireBytes[__currentIndex + 1] != 0 || __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0);
            __currentIndex = (int)__currentIndex + 4;
            if ((__currentIndex + 4) > __indexLimit)
            {
                __returnValue = (bool)(__currentIndex == __indexLimit);
                goto LabelMemberUnpacked;
            }
            byte[] convertBytes1;
            convertBytes1 = new byte[4];
            convertBytes1[0] = __wireBytes[__currentIndex + 3];
            convertBytes1[1] = __wireBytes[__currentIndex + 2];
            convertBytes1[2] = __wireBytes[__currentIndex + 1];
            convertBytes1[3] = __wireBytes[__currentIndex + 0];
            this.minLevel = BitConverter.ToSingle(convertBytes1, 0);
            __currentIndex = (int)__currentIndex + 4;
            if ((__currentIndex + 4) > __indexLimit)
            {
                __returnValue = (bool)(__currentIndex == __indexLimit);
                goto LabelMemberUnpacked;
            }
            byte[] convertBytes2;
            convertBytes2 = new byte[4];
            convertBytes2[0] = __wireBytes[__currentIndex + 3];
            convertBytes2[1] = __wireBytes[__currentIndex + 2];
            convertBytes2[2] = __wireBytes[__currentIndex + 1];
            convertBytes2[3] = __wireBytes[__currentIndex + 0];
            this.maxLevel = BitConverter.ToSingle(convertBytes2, 0);
            __currentIndex = (int)__currentIndex + 4;
        }
LabelMemberUnpacked:
        if (__returnValue)
        {
            __index = (int)__index + structSize;
        }
        return (bool)__returnValue;
    }
    public byte[] PackWireBytes()
    {
        var packedStructSize = WireByteSize;
        var __packer = new byte[packedStructSize];
        var index = 0;
        PackWireBytes(__packer, ref index, packedStructSize);
        return __packer;
    }
    public void PackWireBytes(byte[] __destination, ref int __index)
    {
        PackWireBytes(__destination, ref __index, WireByteSize);
    }
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
        __destination[__index++] = (byte)(__structSize >> 24);
        __destination[__index++] = (byte)(__structSize >> 16);
        __destination[__index++] = (byte)(__structSize >> 8);
        __destination[__index++] = (byte)(__structSize >> 0);
        // BitConverter.GetBytes returns host order, so writing index 3 first emits big-endian on a
        // little-endian host, which mirrors the reversal in the unpacker.
        var convertBytes = BitConverter.GetBytes(this.level);
        __destination[__index++] = convertBytes[3];
        __destination[__index++] = convertBytes[2];
        __destination[__index++] = convertBytes[1];
        __destination[__index++] = convertBytes[0];
        // Each flag is written as a 32-bit big-endian 0 or 1, so true becomes 00 00 00 01.
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = (byte)(this.mute==false ? 0 : 1);
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = (byte)(this.invert==false ? 0 : 1);
        var convertBytes1 = BitConverter.GetBytes(this.minLevel);
        __destination[__index++] = convertBytes1[3];
        __destination[__index++] = convertBytes1[2];
        __destination[__index++] = convertBytes1[1];
        __destination[__index++] = convertBytes1[0];
        var convertBytes2 = BitConverter.GetBytes(this.maxLevel);
        __destination[__index++] = convertBytes2[3];
        __destination[__index++] = convertBytes2[2];
        __destination[__index++] = convertBytes2[1];
        __destination[__index++] = convertBytes2[0];
    }
    public JsonNode ToJson()
    {
        return new JsonObject { 
            { "level", this.level}, 
            { "mute", this.mute}, 
            { "invert", this.invert}, 
            { "minLevel", this.minLevel}, 
            { "maxLevel", this.maxLevel}, 
        };
    }
    /// <summary>
    /// Every key must be present, because the explicit float and bool conversions of JsonNode throw
    /// on a missing key or on a value of another kind.
    /// </summary>
    public void FromJson(JsonNode jvalue)
    {
        this.level = (float)jvalue["level"];
        this.mute = (bool)(bool)jvalue["mute"];
        this.invert = (bool)(bool)jvalue["invert"];
        this.minLevel = (float)jvalue["minLevel"];
        this.maxLevel = (float)jvalue["maxLevel"];
    }
    /// <summary>
    /// Requires a PerChannelAttrs, since the cast throws for any other type. Floats are compared
    /// with !=, so a NaN in any float field makes otherwise identical records unequal, even a
    /// record compared with itself.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if (__otherObj == null)
        {
            return false;
        }
        var __castOther = (PerChannelAttrs)(__otherObj);
        if (this.level != __castOther.level)
        {
            return false;
        }
        if ((bool)(this.mute) != (bool)(__castOther.mute))
        {
            return false;
        }
        if ((bool)(this.invert) != (bool)(__castOther.invert))
        {
            return false;
        }
        if (this.minLevel != __castOther.minLevel)
        {
            return false;
        }
        if (this.maxLevel != __castOther.maxLevel)
        {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Fixes the block type and lists the attributes this block exposes, keyed by numeric ID. Each key
/// equals the first AttributeInformation argument. The IDs run consecutively from 32768 (0x8000) to
/// 32783.
/// </summary>
public class CobraNetInputBlock : Block
{
    public override Welvitec.CmdPipe.BOA2.ClassCode.DSPBlockType BlockType { get; } = Welvitec.CmdPipe.BOA2.ClassCode.DSPBlockType.COBRANET_INPUT;
    /// <summary>
    /// The collection initializer adds entries with Add, which throws on a duplicate key when an
    /// instance is constructed, so each ID may appear only once.
    /// </summary>
    public override Dictionary<int, AttributeInformation> Attributes { get; } = new()
    {
        { 32768, new AttributeInformation(32768, "k_config", typeof(Configuration), 0, true, true, false) },
        { 32769, new AttributeInformation(32769, "k_numChannels", typeof(Welvitec.CmdPipe.BOA2.UInt32Attribute), 0, true, false, false) },
        { 32770, new AttributeInformation(32770, "k_level", typeof(Welvitec.CmdPipe.BOA2.FloatAttribute), 1, true, true, true) },
        { 32771, new AttributeInformation(32771, "k_mute", typeof(Welvitec.CmdPipe.BOA2.BoolAttribute), 1, true, true, true) },
        { 32772, new AttributeInformation(32772, "k_invert", typeof(Welvitec.CmdPipe.BOA2.BoolAttribute), 1, true, true, false) },
        { 32773, new AttributeInformation(32773, "k_minLevel", typeof(Welvitec.CmdPipe.BOA2.FloatAttribute), 1, true, true, false) },
        { 32774, new AttributeInformation(32774, "k_maxLevel", typeof(Welvitec.CmdPipe.BOA2.FloatAttribute), 1, true, true, false) },
        { 32775, new AttributeInformation(32775, "k_bundleNumber", typeof(Welvitec.CmdPipe.BOA2.UShortAttribute), 0, true, true, true) },
        { 32776, new AttributeInformation(32776, "k_multicast", typeof(Welvitec.CmdPipe.BOA2.BoolAttribute), 0, true, true, false) },
        { 32777, new AttributeInformation(32777, "k_enable", typeof(Welvitec.CmdPipe.BOA2.BoolAttribute), 0, true, true, false) },
        { 32778, new AttributeInformation(32778, "k_peak", typeof(Welvitec.CmdPipe.BOA2.BoolAttribute), 1, true, false, true) },
        { 32779, new AttributeInformation(32779, "k_peaks", typeof(Welvitec.CmdPipe.BOA2.ListAttribute<Welvitec.CmdPipe.BOA2.BoolAttribute>), 0, true, false, true) },
        { 32780, new AttributeInformation(32780, "k_levelPercent", typeof(Welvitec.CmdPipe.BOA2.FloatAttribute), 1, true, true, false) },
        { 32781, new AttributeInformation(32781, "k_levels", typeof(Welvitec.CmdPipe.BOA2.ListAttribute<Welvitec.CmdPipe.BOA2.FloatAttribute>), 0, true, false, true) },
        { 32782, new AttributeInformation(32782, "k_mutes", typeof(Welvitec.CmdPipe.BOA2.ListAttribute<Welvitec.CmdPipe.BOA2.BoolAttribute>), 0, true, false, true) },
        { 32783, new AttributeInformation(32783, "k_levelMinMax", typeof(Welvitec.CmdPipe.BOA2.BlockInterface.LevelMinMax), 1, true, true, false) },
    };
    /// <summary>
    /// No services are declared, so every lookup in this table finds nothing.
    /// </summary>
    public override Dictionary<int, ServiceInformation> Services { get; } = new(){
    };
}
