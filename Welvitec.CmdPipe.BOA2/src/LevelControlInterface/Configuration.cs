/*
 * Holds the configuration record of a level control block and converts it to and from a
 * length-prefixed binary wire layout and a JSON object. It also compares two records field by
 * field. The wire layout starts with a big-endian 4-byte total size. It is followed, in order, by
 * the header, the per-channel attribute sequence, two 4-byte flag words, the logic input sequence
 * and the digital mic gain float. WireByteSize, the Pack methods and UnpackWireBytes must all
 * follow this same order. Each sequence is a 4-byte item count followed by the items' own
 * size-prefixed encodings, handled by the numbered helpers. UnpackWireBytes and FromJson fill the
 * existing instance and append to its two lists rather than building a new object.
 */
namespace Welvitec.CmdPipe.BOA2.LevelControlInterface;

using System;
using System.Collections.Generic;
using System.Text;
using BAJsonNode = System.Text.Json.Nodes.JsonNode;
using BAJsonObject = System.Text.Json.Nodes.JsonObject;
using BAJsonArray = System.Text.Json.Nodes.JsonArray;

/// <summary>
/// Both list fields are readonly references exposed directly through their getters, so callers edit
/// the lists in place, and WireByteSize changes with their contents.
/// </summary>
public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass, IBALogicConnectionConsumer
{
    /// <summary>
    /// Packed and unpacked right after the size word and compared in ValueEquals. It is left out of
    /// the JSON form, so a JSON round trip keeps whatever header the instance already had.
    /// </summary>
    private readonly BlockInterface.ConfigHeader hdr;
    private readonly List<PerChannelAttrs> channelAttrs;
    /// <summary>
    /// On the wire each of the two flags takes a full 4-byte word, not a single byte.
    /// </summary>
    private bool ganged;
    private bool useRamping;
    private readonly List<Logic.LogicSource> logicInputs;
    /// <summary>
    /// Serialized to JSON under the key digitalMicGain, not under this field's name.
    /// </summary>
    private float digitalMicGainValue;

    /// <summary>
    /// Creates an uninitialized Configuration.  The created instance will contain
    /// member values set to the appropriate default values as specified by the
    /// Welvitec block specification files.
    /// </summary>
    public Configuration()
    {
        this.hdr = new BlockInterface.ConfigHeader();
        this.channelAttrs = [];
        this.ganged = false;
        this.useRamping = false;
        this.logicInputs = [];
        this.digitalMicGainValue = 0.0F;
    }

    /// <summary>
    /// Gets a field defined via a "header" declaration in the Welvitec block specification
    /// file describing the type of this class.  Header field specify a dsp block configuration
    /// header that defines header information for every Welvitec block configuration class type.
    /// </summary>
    public BlockInterface.ConfigHeader Hdr
    { 
      get { return this.hdr; }
    }

    /// <summary>
    /// Gets the values of the per-channel configuration attributes which describe
    /// the individual input channels.
    /// </summary>
    public List<PerChannelAttrs> ChannelAttrs
    { 
      get { return this.channelAttrs; }
    }

    /// <summary>
    /// Gets or sets a flag to indicate if the channels are ganged (true) or not (false).
    /// </summary>
    public bool Ganged
    {
        get { return this.ganged; }
        set { this.ganged = value; }
    }

    /// <summary>
    /// Gets or sets a flag to indicate if ramping is used (true) or not (false).
    /// </summary>
    public bool UseRamping
    {
        get { return this.useRamping; }
        set { this.useRamping = value; }
    }

    /// <summary>
    /// Gets a list of values representing control logic input sources for doing external control
    /// of this level control block.
    /// </summary>
    public List<Logic.LogicSource> LogicInputs
    { 
      get { return this.logicInputs; }
    }

    /// <summary>
    /// Gets or sets the gain value applied to the digital microphone.
    /// </summary>
    public float DigitalMicGainValue
    {
        get { return this.digitalMicGainValue; }
        set { this.digitalMicGainValue = value; }
    }

    /// <summary>
    /// Recomputed on every read by walking both lists. The constant 24 is the fixed part of the
    /// layout. Each size helper adds its list's 4-byte count word and every item's own
    /// WireByteSize. Example: two channels with empty labels (33 bytes each) and no logic inputs
    /// give 24 + (4 + 33 + 33) + 4 = 98.
    /// </summary>
    public int WireByteSize
    {
        get
        {
            return 24 +
                __MemberSizeHelper1(this.channelAttrs) +
                __MemberSizeHelper2(this.logicInputs);
        }
    }

    /// <summary>
    /// False because the two lists, and the labels inside channel items, make the encoded size
    /// vary.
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
        return typeof(Configuration);
    }

    public object AsValue()
    {
        return this;
    }


    /// <summary>
    /// Unpacks from the start of the buffer with the whole array as the limit. The updated index is
    /// discarded, so bytes after the record are not reported to the caller.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes)
    {
        int i = 0;
        return this.UnpackWireBytes(__wireBytes, ref i, __wireBytes.Length);
    }

    /// <summary>
    /// Reads the big-endian size word at __index, then narrows __indexLimit to the end of this
    /// record so nested reads stay inside it. Fields after the header are optional. When the record
    /// ends exactly on a field boundary, the remaining fields keep their current values and the
    /// call succeeds, while 1 to 3 leftover bytes where a 4-byte field is expected fail it. On
    /// success __index moves by the declared size rather than the bytes consumed, so unread bytes
    /// inside the record are skipped. On failure __index is unchanged, though fields read so far
    /// stay assigned.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
        int __saveIndex = __index;
        int __structSize = 0;
        bool res = true;
        // At least the 4-byte size word must fit before the limit.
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
        // A size of 4 or less would hold no fields. A size word with its top bit set decodes as a
        // negative int and is rejected here too. Example: a size of 16 at index 0 with a limit of
        // 12 fails because 0 + 16 > 12.
        if (res && (__structSize <= 4 || (__index + __structSize) > __indexLimit)) 
        {
            res = false;
        }

        if (res)
        {
            // From here on every read is bounded by the record's declared end instead of the
            // caller's limit.
            __indexLimit = __index + __structSize;
        }
        // Unpack the fields of this structure.
        if (res && __saveIndex != __indexLimit)
        {
            if (!this.hdr.UnpackWireBytes(__wireBytes, ref __saveIndex, __indexLimit))
            {
                res = false;
            }
            else if (__saveIndex != __indexLimit)
            {
                // The helper appends to channelAttrs, so any items already in the list stay ahead
                // of the unpacked ones.
                if (!this.__UnpackHelper1(__wireBytes, ref __saveIndex, __indexLimit, this.channelAttrs))
                {
                    res = false;
                }
                else if ((__saveIndex + 4) > __indexLimit)
                {
                    res = (__saveIndex == __indexLimit);
                }
                else
                {
                    // Any nonzero byte in the 4-byte word counts as true; the packer writes 0, 0,
                    // 0, 1 for true.
                    this.ganged = (__wireBytes[__saveIndex] != 0 || __wireBytes[__saveIndex + 1] != 0 || __wireBytes[__saveIndex + 2] != 0 || __wireBytes[__saveIndex + 3] != 0);
                    __saveIndex += 4;
                    if ((__saveIndex + 4) > __indexLimit)
                    {
                        res = (__saveIndex == __indexLimit);
                    }
                    else
                    {
                        this.useRamping = (__wireBytes[__saveIndex] != 0 || __wireBytes[__saveIndex + 1] != 0 || __wireBytes[__saveIndex + 2] != 0 || __wireBytes[__saveIndex + 3] != 0);
                        __saveIndex += 4;
                        if (__saveIndex != __indexLimit)
                        {
                            // Appends to logicInputs under the same rules as the channel sequence.
                            if (!this.__UnpackHelper2(__wireBytes, ref __saveIndex, __indexLimit, this.logicInputs))
                            {
                                res = false;
                            }
                            else if ((__saveIndex + 4) > __indexLimit)
                            {
                                res = (__saveIndex == __indexLimit);
                            }
                            else
                            {
                                // The wire carries the float most significant byte first and
                                // BitConverter reads host order. Reversing the bytes into temp
                                // matches a little-endian host, the same order the packer assumes.
                                byte[] temp = new byte[4];
                                temp[0] = __wireBytes[__saveIndex + 3];
                                temp[1] = __wireBytes[__saveIndex + 2];
                                temp[2] = __wireBytes[__saveIndex + 1];
                                temp[3] = __wireBytes[__saveIndex + 0];
                                this.digitalMicGainValue = BitConverter.ToSingle(temp, 0);
                                __saveIndex += 4;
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
    /// The caller's buffer must have WireByteSize bytes free from __index. Nothing checks this, and
    /// writing past the end throws IndexOutOfRangeException.
    /// </summary>
    public void PackWireBytes(byte[] __destination, ref int __index)
    {
        this.PackWireBytes(__destination, ref __index, this.WireByteSize);
    }

    /// <summary>
    /// Writes fields in the order UnpackWireBytes reads them. Changing the order or a field width
    /// here needs the same change in UnpackWireBytes and WireByteSize. __structSize is written as
    /// given as the leading big-endian word.
    /// </summary>
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
        __destination[__index++] = (byte)(__structSize >> 24);
        __destination[__index++] = (byte)(__structSize >> 16);
        __destination[__index++] = (byte)(__structSize >> 8);
        __destination[__index++] = (byte)(__structSize >> 0);

        this.hdr.PackWireBytes(__destination, ref __index);
        this.__PackHelper1(this.channelAttrs, __destination, ref __index);
        // Each flag becomes a full word whose last byte carries 0 or 1, matching the any-nonzero
        // test on unpack.
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = (byte)(this.ganged ? 1 : 0);
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = (byte)(this.useRamping ? 1 : 0);
        this.__PackHelper2(this.logicInputs, __destination, ref __index);
        // BitConverter gives host-order bytes; writing them reversed puts the most significant
        // byte first on a little-endian host.
        byte[] temp = BitConverter.GetBytes(this.digitalMicGainValue);
        __destination[__index++] = temp[3];
        __destination[__index++] = temp[2];
        __destination[__index++] = temp[1];
        __destination[__index++] = temp[0];
    }

    /// <summary>
    /// Each list becomes a JSON array of its items' own ToJson output. The header is not included.
    /// </summary>
    public BAJsonNode ToJson()
    {
        return new BAJsonObject {
          { "channelAttrs", this.__ToJsonHelper1(this.channelAttrs) },
          { "ganged", this.ganged },
          { "useRamping", this.useRamping },
          { "logicInputs", this.__ToJsonHelper2(this.logicInputs) },
          { "digitalMicGain", this.digitalMicGainValue },
        };
    }

    /// <summary>
    /// Reads the keys ToJson writes. The two lists are appended to, not replaced, so calling this
    /// on a populated instance keeps the old items in front of the new ones.
    /// </summary>
    public void FromJson(BAJsonNode jvalue)
    {
        this.__FromJsonHelper1(jvalue["channelAttrs"], this.channelAttrs);
        this.ganged = (bool)jvalue["ganged"];
        this.useRamping = (bool)jvalue["useRamping"];
        this.__FromJsonHelper2(jvalue["logicInputs"], this.logicInputs);
        this.digitalMicGainValue = (float)jvalue["digitalMicGain"];
    }

    private BAJsonNode __ToJsonHelper1(List<PerChannelAttrs> __member)
    {
        BAJsonArray __jarr = new BAJsonArray();
        foreach (PerChannelAttrs __item in __member)
        {
          __jarr.Add(__item.ToJson());
        }
        return __jarr;
    }

    private BAJsonNode __ToJsonHelper2(List<Logic.LogicSource> __member)
    {
        BAJsonArray __jarr = new BAJsonArray();
        foreach (Logic.LogicSource __item in __member)
        {
          __jarr.Add(__item.ToJson());
        }
        return __jarr;
    }

    /// <summary>
    /// The cast throws InvalidCastException if the node is a JSON value of another kind. Each
    /// element fills a fresh item through its FromJson, and the item is then appended.
    /// </summary>
    private void __FromJsonHelper1(BAJsonNode jvalue, List<PerChannelAttrs> __l)
    {
        BAJsonArray __jarr = (BAJsonArray)jvalue;
        foreach (BAJsonNode __jitem in __jarr)
        {
            PerChannelAttrs __newVal = new PerChannelAttrs();
            __newVal.FromJson(__jitem);
            __l.Add(__newVal);
        }
    }

    /// <summary>
    /// Same as __FromJsonHelper1, building logic input items.
    /// </summary>
    private void __FromJsonHelper2(BAJsonNode jvalue, List<Logic.LogicSource> __l)
    {
        BAJsonArray __jarr = (BAJsonArray)jvalue;
        foreach (BAJsonNode __jitem in __jarr)
        {
            Logic.LogicSource __newVal = new Logic.LogicSource();
            __newVal.FromJson(__jitem);
            __l.Add(__newVal);
        }
    }

    /// <summary>
    /// Null gives false, while an object of another type throws InvalidCastException from the cast
    /// instead of returning false. Fields are compared in wire order and the first difference
    /// returns false. Both lists must match in length and item by item in order.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if (__otherObj == null)
        {
          return false;
        }
        Configuration __otherTypedObj = (Configuration) __otherObj;
        if (!this.hdr.ValueEquals(__otherTypedObj.hdr))
        {
            return false;
        }
        if (!this.__CompareHelper1(this.channelAttrs, __otherTypedObj.channelAttrs))
        {
            return false;
        }
        if (this.ganged != __otherTypedObj.ganged)
        {
            return false;
        }
        if (this.useRamping != __otherTypedObj.useRamping)
        {
            return false;
        }
        if (!this.__CompareHelper2(this.logicInputs, __otherTypedObj.logicInputs))
        {
            return false;
        }
        if (this.digitalMicGainValue != __otherTypedObj.digitalMicGainValue)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// Starts at 4 for the sequence's count word. Example: items of 33 and 36 bytes give 4 + 33 +
    /// 36 = 73; an empty list gives 4.
    /// </summary>
    private int __MemberSizeHelper1(List<PerChannelAttrs> __member)
    {
        int __overallSize = 4;

        foreach (var item in __member)
        {
            __overallSize += item.WireByteSize;
        }
        return __overallSize;
    }
    private int __MemberSizeHelper2(List<Logic.LogicSource> __member)
    {
        int __overallSize = 4;

        foreach (var item in __member)
        {
            __overallSize += item.WireByteSize;
        }
        return __overallSize;
    }
    /// <summary>
    /// Reads a big-endian item count, then unpacks up to that many items, each bounded by
    /// __indexLimit. Reaching the limit before the count is used up ends the loop successfully. For
    /// example, a count of 3 with only 2 items left in the record appends 2 and returns true. A
    /// failing item stops the loop with false, and items appended before it stay in the list. Fewer
    /// than 4 bytes for the count fails without touching the list.
    /// </summary>
    private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<PerChannelAttrs> __sequenceList)
    {
        // Need at least 4 bytes to extract the sequence count.
        bool __result = true;
        if ((__currentIndex + 4) <= __indexLimit)
        {
            var __itemCount = ((((UInt32)__wireBytes[__currentIndex + 0]) << 24) |
                               (((UInt32)__wireBytes[__currentIndex + 1]) << 16) |
                               (((UInt32)__wireBytes[__currentIndex + 2]) << 8) |
                               (((UInt32)__wireBytes[__currentIndex + 3]) << 0));
            __currentIndex = __currentIndex + 4;

            for (UInt64 i = 0; i < __itemCount; ++i)
            {
                PerChannelAttrs __seqItem = new PerChannelAttrs();

                if (__currentIndex == __indexLimit)
                {
                    __result = true;
                    break;
                }
                if (!__seqItem.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                {
                    __result = false;
                    break;
                }
                else
                {
                    __sequenceList.Add(__seqItem);
                }
            }
        }
        else
        {
            __result = false;
        }
        return __result;
    }

    /// <summary>
    /// Same rules as __UnpackHelper1, applied to logic input items.
    /// </summary>
    private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<Logic.LogicSource> __sequenceList)
    {
        // Need at least 4 bytes to extract the sequence count.
        bool __result = true;
        if ((__currentIndex + 4) <= __indexLimit)
        {
            var __itemCount = ((((UInt32)__wireBytes[__currentIndex + 0]) << 24) |
                               (((UInt32)__wireBytes[__currentIndex + 1]) << 16) |
                               (((UInt32)__wireBytes[__currentIndex + 2]) << 8) |
                               (((UInt32)__wireBytes[__currentIndex + 3]) << 0));
            __currentIndex = __currentIndex + 4;

            for (UInt64 i = 0; i < __itemCount; ++i)
            {
                Logic.LogicSource __seqItem = new Logic.LogicSource();

                if (__currentIndex == __indexLimit)
                {
                    __result = true;
                    break;
                }
                if (!__seqItem.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                {
                    __result = false;
                    break;
                }
                else
                {
                    __sequenceList.Add(__seqItem);
                }
            }
        }
        else
        {
            __result = false;
        }
        return __result;
    }
    /// <summary>
    /// Writes the list count as a big-endian word, then each item's own size-prefixed encoding.
    /// This is the layout __UnpackHelper1 reads and __MemberSizeHelper1 measures.
    /// </summary>
    private void __PackHelper1(List<PerChannelAttrs> __member, byte[] __destination, ref int __index)
    {
        int __itemCount = __member.Count;
        __destination[__index++] = (byte)(__itemCount >> 24);
        __destination[__index++] = (byte)(__itemCount >> 16);
        __destination[__index++] = (byte)(__itemCount >> 8);
        __destination[__index++] = (byte)(__itemCount >> 0);
        foreach (var __seqItem in __member)
        {
            __seqItem.PackWireBytes(__destination, ref __index);
        }
    }
    /// <summary>
    /// Same layout as __PackHelper1, for logic input items.
    /// </summary>
    private void __PackHelper2(List<Logic.LogicSource> __member, byte[] __destination, ref int __index)
    {
        int __itemCount = __member.Count;
        __destination[__index++] = (byte)(__itemCount >> 24);
        __destination[__index++] = (byte)(__itemCount >> 16);
        __destination[__index++] = (byte)(__itemCount >> 8);
        __destination[__index++] = (byte)(__itemCount >> 0);
        foreach (var __seqItem in __member)
        {
            __seqItem.PackWireBytes(__destination, ref __index);
        }
    }
    /// <summary>
    /// Walks both sequences in step. Returns false when the second runs out first, when a pair
    /// differs by ValueEquals, or when the second still has items after the first ends. Two empty
    /// lists compare equal.
    /// </summary>
    private bool __CompareHelper1(IEnumerable<PerChannelAttrs> __item1, IEnumerable<PerChannelAttrs> __item2)
    {
        using var __enumerator1 = __item1.GetEnumerator();
        using var __enumerator2 = __item2.GetEnumerator();

        while (__enumerator1.MoveNext())
        {
            if (!__enumerator2.MoveNext())
            {
                return false;
            }
            if (!__enumerator1.Current.ValueEquals(__enumerator2.Current))
            {
                return false;
            }
        }
        // Return true if and only if __enumerator2 is not able
        // to move any beyond end of list.
        return !__enumerator2.MoveNext();
    }
    /// <summary>
    /// Same rules as __CompareHelper1, for logic input items.
    /// </summary>
    private bool __CompareHelper2(IEnumerable<Logic.LogicSource> __item1, IEnumerable<Logic.LogicSource> __item2)
    {
        using var __enumerator1 = __item1.GetEnumerator();
        using var __enumerator2 = __item2.GetEnumerator();

        while (__enumerator1.MoveNext())
        {
            if (!__enumerator2.MoveNext())
            {
                return false;
            }
            if (!__enumerator1.Current.ValueEquals(__enumerator2.Current))
            {
                return false;
            }
        }
        // Return true if and only if __enumerator2 is not able
        // to move any beyond end of list.
        return !__enumerator2.MoveNext();
    }
}
