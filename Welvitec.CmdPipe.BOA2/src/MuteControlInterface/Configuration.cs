namespace Welvitec.CmdPipe.BOA2.MuteControlInterface;

using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.Data;

/// <summary>
/// A marshaling class for the Configuration structure
/// </summary>
public sealed class Configuration : 
IBAWireStructMarshalingClass, IBALogicConnectionConsumer
{
    private readonly Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader hdr;
    private readonly List<PerChannelAttrs> channelAttrs;
    private bool ganged;
    private readonly List<Welvitec.CmdPipe.BOA2.Logic.LogicSource> logicInputs;
    /// <summary>
    /// Constructor
    /// </summary>
    public Configuration()
    {
        this.hdr = new Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader();
        this.channelAttrs = new List<PerChannelAttrs>();
        this.ganged = false;
        this.logicInputs = new List<Welvitec.CmdPipe.BOA2.Logic.LogicSource>();
    }

    /// <summary>
    /// Type accessor for embedded Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader value.
    /// </summary>
    /// <value>
    /// The embedded 'Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader' value.
    /// </value>
    public Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader Hdr
    {
        get { return this.hdr; }
    }

    /// <summary>
    /// Type accessor for embedded List<PerChannelAttrs> value.
    /// </summary>
    /// <value>
    /// The embedded 'List<PerChannelAttrs>' value.
    /// </value>
    public List<PerChannelAttrs> ChannelAttrs
    {
        get { return this.channelAttrs; }
    }

    /// <summary>
    /// Type accessor for embedded bool value.
    /// </summary>
    /// <value>
    /// The embedded 'bool' value.
    /// </value>
    public bool Ganged
    {
        get { return this.ganged; }
        set { this.ganged = value; }
    }

    /// <summary>
    /// Type accessor for embedded List<Welvitec.CmdPipe.BOA2.Logic.LogicSource> value.
    /// </summary>
    /// <value>
    /// The embedded 'List<Welvitec.CmdPipe.BOA2.Logic.LogicSource>' value.
    /// </value>
    public List<Welvitec.CmdPipe.BOA2.Logic.LogicSource> LogicInputs
    {
        get { return this.logicInputs; }
    }

    /// <summary>
    /// Returns the number of bytes this structure would occupy on the wire.
    /// </summary>
    /// <value>
    /// The wire size.
    /// </value>
    public int WireByteSize
    {
        get
        {
            // The 16 is the fixed part; each sequence helper adds its own 4-byte count plus its
            // items' wire sizes.
            return 16 +
                (__MemberSizeHelper1(this.channelAttrs)) +
                (__MemberSizeHelper2(this.logicInputs));
        }
    }

    /// <summary>
    /// Returns true if UserStructureByteSize will never change.
    /// </summary>
    /// <value>
    ///   <c>true</c> if [size is constant]; otherwise, <c>false</c>.
    /// </value>
    public bool SizeIsConstant
    {
        // The size grows with channel count, label lengths and logic inputs, so it is never
        // constant.
        get { return false; }
    }

    /// <summary>
    /// Returns the System.Type for this value.
    /// </summary>
    public Type ValueType()
    {
        return typeof(Configuration);
    }

    /// <summary>
    /// Returns a general object of the structure type.
    /// </summary>
    public object AsValue()
    {
        return this;
    }

    /// <summary>
    /// Unpacks the values from their on wire representation.
    /// </summary>
    /// <param name="__wireBytes">The wire bytes.</param>
    public bool UnpackWireBytes(byte[] __wireBytes)
    {
        int index = 0;
        return this.UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
    }

    /// <summary>
    /// Unpacks the values from their on wire representation.
    /// </summary>
    /// <param name="__wireBytes">The wire bytes.</param>
    /// <param name="__index">An index into the array where the values are to be unpacked from.</param>
    /// <param name="__indexLimit">The maximum index value that the unpack operation will read from the <paramref name="__wireBytes"/> parameter.</param>
    public bool UnpackWireBytes(
        byte[] __wireBytes,
        ref int __index,
        int __indexLimit)
    {
        var index = __index;
        var result = true;
        var structLength = 0;
        if (index + 4 > __indexLimit)
        {
            result = false;
            goto ExitPoint;
        }

        structLength =
            (int)(((int)__wireBytes[index] << 24) |
            ((int)__wireBytes[index + 1] << 16) |
            ((int)__wireBytes[index + 2] << 8) |
            (int)__wireBytes[index + 3]);
        index += 4;
        // The length includes its own 4-byte prefix, so a value of 4 or less is rejected.
        if (structLength <= 4 || __index + structLength > __indexLimit)
        {
            result = false;
            goto ExitPoint;
        }

        // Nested unpacks are bounded by this struct's extent, not by the caller's limit.
        __indexLimit = __index + structLength;
        // An empty body is accepted and leaves every field at its current value.
        if (index == __indexLimit)
        {
            goto ExitPoint;
        }
        // The header comes first; the channel list, the ganged flag and then the logic inputs
        // follow in the same order the packer writes them.
        if (!this.hdr.UnpackWireBytes(__wireBytes, ref index, __indexLimit))
        {
            result = false;
            goto ExitPoint;
        }

        // Ending right after any field is accepted, and the fields that follow are left as they
        // were.
        if (index == __indexLimit)
        {
            goto ExitPoint;
        }
        if (!__UnpackHelper1(__wireBytes, ref index, __indexLimit, this.channelAttrs))
        {
            result = false;
            goto ExitPoint;
        }

        // A partial ganged field fails. A body ending exactly here succeeds.
        if (index + 4 > __indexLimit)
        {
            result = index == __indexLimit;
            goto ExitPoint;
        }
        {
            // Any nonzero byte of the 4-byte field means ganged.
            this.ganged =
                (__wireBytes[index] != 0 ||
                __wireBytes[index + 1] != 0 ||
                __wireBytes[index + 2] != 0 ||
                __wireBytes[index + 3] != 0);
            index += 4;
            if (index == __indexLimit)
            {
                goto ExitPoint;
            }
        }

        if (!__UnpackHelper2(__wireBytes, ref index, __indexLimit, this.logicInputs))
        {
            result = false;
            goto ExitPoint;
        }

    ExitPoint:

        if (result)
        {
            // The index advances by the declared length, so unknown trailing bytes are skipped.
            __index = __index + structLength;
        }
        return result;
    }

    /// <summary>
    /// Packs this class instance into a byte string suitable for over the wire transmission.
    /// </summary>
    public byte[] PackWireBytes()
    {
        var structSize = this.WireByteSize;
        var result = new byte[structSize];
        int index = 0;
        this.PackWireBytes(result, ref index, structSize);
        return result;
    }

    /// <summary>
    /// Packs this class instance into a byte string suitable for over the wire transmission.
    /// </summary>
    /// <param name="__destination">The location this object should pack itself into.</param>
    /// <param name="__index">The index into the byte array where packing should begin.</param>
    public void PackWireBytes(byte[] __destination, ref int __index)
    {
        this.PackWireBytes(__destination, ref __index, this.WireByteSize);
    }

    /// <summary>
    /// Packs this class instance into a byte string suitable for over the wire transmission.
    /// </summary>
    /// <param name="__destination">The location this object should pack itself into.</param>
    /// <param name="__index">The index into the byte array where packing should begin.</param>
    /// <param name="__structSize">The size of this structure.</param>
    private void PackWireBytes(byte[] __destination, ref int __index,
        int __structSize)
    {
        __destination[__index++] = (byte)(__structSize >> 24);
        __destination[__index++] = (byte)(__structSize >> 16);
        __destination[__index++] = (byte)(__structSize >> 8);
        __destination[__index++] = (byte)(__structSize);
        // The header packs its own length-prefixed block. Its size must be covered by WireByteSize
        // for the preallocated buffer to fit.
        this.hdr.PackWireBytes(__destination, ref __index);
        __PackHelper1(this.channelAttrs, __destination, ref __index);
        // The 4-byte bool has its value in the last byte, matching the any-nonzero read.
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = (byte)(this.ganged ? 1 : 0);
        __PackHelper2(this.logicInputs, __destination, ref __index);
    }

    /// <summary>
    /// Converts the values of this class to their Json representation.
    /// </summary>
    public JsonNode ToJson()
    {
        return new JsonObject() {
            {"channelAttrs", __ToJsonHelper1(this.channelAttrs)},
            {"ganged", ganged  },
            {"logicInputs", __ToJsonHelper2(this.logicInputs)}};
    }

    /// <summary>
    /// Configures the class values based on the the supplied Json input.
    /// </summary>
    public void FromJson(JsonNode jvalue)
    {
        // The helpers append to the existing lists, so calling this on a populated object adds
        // duplicates instead of replacing entries.
        __FromJsonHelper1(jvalue["channelAttrs"], this.channelAttrs);
        // This cast throws if "ganged" is missing or is not a boolean.
        this.ganged = (bool)jvalue["ganged"];
        __FromJsonHelper2(jvalue["logicInputs"], this.logicInputs);
    }

    private JsonNode __ToJsonHelper1(List<PerChannelAttrs> __member)
    {
        JsonArray __node = new JsonArray();
        foreach (var __v in __member)
        {
            __node.Add(__v.ToJson());
        }
        return __node;
    }

    private JsonNode __ToJsonHelper2(List<Welvitec.CmdPipe.BOA2.Logic.LogicSource> __member)
    {
        JsonArray __node = new JsonArray();
        foreach (var __v in __member)
        {
            __node.Add(__v.ToJson());
        }
        return __node;
    }

    private void __FromJsonHelper1(JsonNode jvalue, List<PerChannelAttrs> __l)
    {
        // The cast throws if the value is not a JSON array. A null node makes the enumeration
        // throw.
        foreach (var __v in (JsonArray)jvalue)
        {
            var __item = new PerChannelAttrs();
            __item.FromJson(__v);
            __l.Add(__item);
        }
    }

    private void __FromJsonHelper2(JsonNode jvalue, List<Welvitec.CmdPipe.BOA2.Logic.LogicSource> __l)
    {
        foreach (var __v in (JsonArray)jvalue)
        {
            var __item = new Welvitec.CmdPipe.BOA2.Logic.LogicSource();
            __item.FromJson(__v);
            __l.Add(__item);
        }
    }

    /// <summary>
    /// Returns true if this value equals the supplied value.
    /// Supplied value must be of the same type as implementing class.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if (__otherObj == null) return false;
        var __typedOtherObj = (Configuration)__otherObj;
        if (!this.hdr.ValueEquals(__typedOtherObj.hdr)) return false;
        if (!__CompareHelper1(this.channelAttrs, __typedOtherObj.channelAttrs)) return false;
        if (this.ganged != __typedOtherObj.ganged) return false;
        if (!__CompareHelper2(this.logicInputs, __typedOtherObj.logicInputs)) return false;
        return true;
    }

    private int __MemberSizeHelper1(List<PerChannelAttrs> __member)
    {
        // The 4 is the big-endian item count that precedes the items.
        int __size = 4;
        foreach (var __v in __member)
        {
            __size += __v.WireByteSize;
        }
        return __size;
    }

    private int __MemberSizeHelper2(List<Welvitec.CmdPipe.BOA2.Logic.LogicSource> __member)
    {
        int __size = 4;
        foreach (var __v in __member)
        {
            __size += __v.WireByteSize;
        }
        return __size;
    }

    /// <summary>
    /// Decoded channels are appended to the supplied list, which is not cleared first.
    /// </summary>
    private bool __UnpackHelper1(byte[] __wireBytes,
        ref int __currentIndex, int __indexLimit,
        List<PerChannelAttrs> __sequenceList)
    {
        var result = true;
        // If this sequence wasn't given on the wire, 
        // don't bother doing anything
        if (__currentIndex + 4 <= __indexLimit)
        {
            // The count is unsigned and read big-endian. The loop also stops on the limit check,
            // so a large count cannot read past this struct.
            uint __countValue =
            (uint)(((uint)__wireBytes[__currentIndex] << 24) |
            ((uint)__wireBytes[__currentIndex + 1] << 16) |
            ((uint)__wireBytes[__currentIndex + 2] << 8) |
            (uint)__wireBytes[__currentIndex + 3]);
            __currentIndex = __currentIndex + 4;

            for (ulong __index = 0; __index < (ulong)__countValue; ++__index)
            {
                var __item = new PerChannelAttrs();
                // This check runs before each item, so a struct that ends before the count is
                // exhausted is caught here.
                if (__currentIndex == __indexLimit)
                {
                    result = true;
                    goto ExitPoint;
                }
                // Each item carries its own length prefix and moves the index past its full
                // declared size.
                if (!__item.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                {
                    result = false;
                    goto ExitPoint;
                }
                __sequenceList.Add(__item);
            }
            return result;
        }

    ExitPoint:
        return false;
    }

    /// <summary>
    /// Decoded logic sources are appended to the supplied list, which is not cleared first.
    /// </summary>
    private bool __UnpackHelper2(byte[] __wireBytes,
        ref int __currentIndex, int __indexLimit,
        List<Welvitec.CmdPipe.BOA2.Logic.LogicSource> __sequenceList)
    {
        var result = true;
        // If this sequence wasn't given on the wire, 
        // don't bother doing anything
        if (__currentIndex + 4 <= __indexLimit)
        {
            uint __countValue =
            (uint)(((uint)__wireBytes[__currentIndex] << 24) |
            ((uint)__wireBytes[__currentIndex + 1] << 16) |
            ((uint)__wireBytes[__currentIndex + 2] << 8) |
            (uint)__wireBytes[__currentIndex + 3]);
            __currentIndex = __currentIndex + 4;

            for (ulong __index = 0; __index < (ulong)__countValue; ++__index)
            {
                var __item = new Welvitec.CmdPipe.BOA2.Logic.LogicSource();
                if (__currentIndex == __indexLimit)
                {
                    result = true;
                    goto ExitPoint;
                }
                if (!__item.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                {
                    result = false;
                    goto ExitPoint;
                }
                __sequenceList.Add(__item);
            }
            return result;
        }

    ExitPoint:
        return false;
    }

    private void __PackHelper1(
        List<PerChannelAttrs> __member,
        byte[] __destination, ref int __index)
    {
        // write the size as a uint32 big endian value
        int __strSize = __member.Count;
        __destination[__index++] = (byte)(__strSize >> 24);
        __destination[__index++] = (byte)(__strSize >> 16);
        __destination[__index++] = (byte)(__strSize >> 8);
        __destination[__index++] = (byte)(__strSize);
        for (int __x = 0; __x < __member.Count; ++__x)
        {
            __member[__x].PackWireBytes(__destination, ref __index);
        }
    }

    private void __PackHelper2(
        List<Welvitec.CmdPipe.BOA2.Logic.LogicSource> __member,
        byte[] __destination, ref int __index)
    {
        // write the size as a uint32 big endian value
        int __strSize = __member.Count;
        __destination[__index++] = (byte)(__strSize >> 24);
        __destination[__index++] = (byte)(__strSize >> 16);
        __destination[__index++] = (byte)(__strSize >> 8);
        __destination[__index++] = (byte)(__strSize);
        for (int __x = 0; __x < __member.Count; ++__x)
        {
            __member[__x].PackWireBytes(__destination, ref __index);
        }
    }

    /// <summary>
    /// Lists are equal only if they have the same length and every position matches by value, in
    /// order.
    /// </summary>
    private bool __CompareHelper1(IEnumerable<PerChannelAttrs> __item1, IEnumerable<PerChannelAttrs> __item2)
    {
        IEnumerator<PerChannelAttrs> __e1 = __item1.GetEnumerator();
        IEnumerator<PerChannelAttrs> __e2 = __item2.GetEnumerator();
        try
        {
            while (__e1.MoveNext())
            {
                if (!__e2.MoveNext())
                {
                    return false;
                }
                if (!__e1.Current.ValueEquals(__e2.Current))
                {
                    return false;
                }
            }
            // Any element left in the second list means the lengths differ.
            return !__e2.MoveNext();
        }
        finally
        {
            // Both enumerators are disposed on every return path.
            __e1.Dispose();
            __e2.Dispose();
        }
    }

    private bool __CompareHelper2(IEnumerable<Welvitec.CmdPipe.BOA2.Logic.LogicSource> __item1, IEnumerable<Welvitec.CmdPipe.BOA2.Logic.LogicSource> __item2)
    {
        IEnumerator<Welvitec.CmdPipe.BOA2.Logic.LogicSource> __e1 = __item1.GetEnumerator();
        IEnumerator<Welvitec.CmdPipe.BOA2.Logic.LogicSource> __e2 = __item2.GetEnumerator();
        try
        {
            while (__e1.MoveNext())
            {
                if (!__e2.MoveNext())
                {
                    return false;
                }
                if (!__e1.Current.ValueEquals(__e2.Current))
                {
                    return false;
                }
            }
            return !__e2.MoveNext();
        }
        finally
        {
            __e1.Dispose();
            __e2.Dispose();
        }
    }
}
