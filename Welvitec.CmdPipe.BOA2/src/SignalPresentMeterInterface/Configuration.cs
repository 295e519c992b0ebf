/*
 * Holds a configuration header and a list of per-channel attribute records, and converts them to
 * and from a length-prefixed big-endian wire format and to and from JSON. Packing writes a 4-byte
 * total size, then the header, then a 4-byte element count followed by each element's own packed
 * bytes. Unpacking reads the same layout back and keeps every nested read inside the declared
 * record size. A record that ends after any complete field is accepted, and the fields after it
 * keep their current values. JSON carries only the channel list, while value comparison covers
 * both the header and the list.
 */
using System.Text.Json;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.BlockInterface;

namespace Welvitec.CmdPipe.BOA2.SignalPresentMeterInterface;

public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
    /// <summary>
    /// Created once here; unpacking fills this same instance in place rather than replacing it.
    /// </summary>
    private readonly ConfigHeader hdr;
    /// <summary>
    /// Unpacking and FromJson add to this list without clearing it first, so entries already
    /// present stay in front of the new ones.
    /// </summary>
    private readonly List<PerChannelAttrs> channelAttrs;
    public Configuration()
    {
        this.hdr = new Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader();
        this.channelAttrs = new List<PerChannelAttrs>();
    }

    public ConfigHeader Hdr => hdr;

    public List<PerChannelAttrs> ChannelAttrs => channelAttrs;

    public int WireByteSize
    {
        get
        {
            // The constant 12 is the 4-byte record length prefix plus 8 bytes counted for the
            // header, whose own size is not consulted here; the list adds 4 for its count plus
            // each element's size. Example: two elements of 10 bytes each give 12 + 4 + 20 = 36.
            return 12 +
                __MemberSizeHelper1(channelAttrs);
        }
    }

    public bool SizeIsConstant => false;

    public Type ValueType()
    {
        return typeof(Configuration);
    }

    public Object AsValue()
    {
        return this;
    }
    public bool UnpackWireBytes(byte[] __wireBytes)
    {
        int idx = 0;
        return UnpackWireBytes(__wireBytes, ref idx, __wireBytes.Length);
    }

 #pragma warning disable CS0219 // Variable is assigned but its value is never used

    /// <summary>
    /// Reads a record starting at __index and never past __indexLimit. On success __index moves by
    /// the declared record size, not by the bytes actually consumed, so unread trailing bytes
    /// inside the record are skipped. On failure __index is left unchanged, though the header or
    /// the list may already be partly filled.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
        int _currentIdx = __index;
        int __recIdx = 0;
        bool __result = (_currentIdx + 4 <= __indexLimit);
        if (__result) {
            // The first four bytes are the big-endian total record size, and that size includes
            // these four bytes.
            __recIdx = (int)(__wireBytes[_currentIdx] << 24 | __wireBytes[_currentIdx + 1] << 16 | __wireBytes[_currentIdx + 2] << 8 |
                     __wireBytes[_currentIdx + 3]);
            _currentIdx += 4;
            // A size of 4 or less, or one that runs past the caller's limit, rejects the record; a
            // first byte of 0x80 or more makes the value negative, so it is rejected here too.
            if (__recIdx <= 4 || __index + __recIdx > __indexLimit) {
                __result = false;
            } else {
                // From here every nested read is bounded by the end of this record rather than by
                // the caller's limit.
                __indexLimit = __index + __recIdx;
                // Reaching the record end before a field counts as success; the remaining fields
                // keep their current values.
                if (_currentIdx == __indexLimit) {
                    __result = true;
                } else if (!hdr.UnpackWireBytes(__wireBytes, ref _currentIdx, __indexLimit)) {
                    __result = false;
                } else if (_currentIdx == __indexLimit) {
                    __result = true;
                } else if (!__UnpackHelper1(__wireBytes, ref _currentIdx, __indexLimit, channelAttrs)) {
                    __result = false;
                }
            }
        }
        if (__result) {
            __index = __index + __recIdx;
        }
        return __result;
    }

 #pragma warning restore CS0219

    public byte[] PackWireBytes()
    {
        int __structSize = WireByteSize;
        byte[] __wireBytes = new byte[__structSize];

        int idx = 0;
        PackWireBytes(__wireBytes, ref idx, __structSize);
        return __wireBytes;
    }

    public void PackWireBytes(byte[] __destination, ref int __index)
    {
        PackWireBytes(__destination, ref __index, WireByteSize);
    }

    /// <summary>
    /// Writes structSize as the record length prefix, so the destination must have that many bytes
    /// free from __index; the header and the list then write themselves and advance __index.
    /// </summary>
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
        __destination[__index++] = (byte)(__structSize >> 24);
        __destination[__index++] = (byte)(__structSize >> 16);
        __destination[__index++] = (byte)(__structSize >> 8);
        __destination[__index++] = (byte)__structSize;
        hdr.PackWireBytes(__destination, ref __index);
        __PackHelper1(channelAttrs, __destination, ref __index);
    }

    public JsonNode ToJson()
    {
        return new JsonObject() {
            { "channelAttrs", __ToJsonHelper1(channelAttrs) },
        };
    }

    public void FromJson(JsonNode jvalue)
    {
        // The key must be present and must hold an array. The header is not read, matching ToJson,
        // which does not write it.
        __FromJsonHelper1(jvalue["channelAttrs"]!, channelAttrs);
    }

    private JsonNode __ToJsonHelper1(List<PerChannelAttrs> __member)
    {
        var jsonArray = new JsonArray();
        foreach (var element in __member) {
            jsonArray.Add(element.ToJson());
        }
        return jsonArray;
    }

    private void __FromJsonHelper1(JsonNode jvalue, List<PerChannelAttrs> __l)
    {
        foreach (var element in (JsonArray)jvalue) {
            PerChannelAttrs __e = new PerChannelAttrs();
            __e.FromJson(element);
            __l.Add(__e);
        }
    }
 #pragma warning disable CS0219 // Variable is assigned but its value is never used

    /// <summary>
    /// Casts the other object to Configuration, so another marshaling type throws an invalid cast;
    /// null returns false.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if (__otherObj == null) {
            return false;
        }
        Configuration otherRecord = (Configuration)__otherObj;
        if (!hdr.ValueEquals(otherRecord.hdr)) {
            return false;
        }
        if (!__CompareHelper1(this.channelAttrs, otherRecord.channelAttrs)) {
            return false;
        }
        return true;
    }

 #pragma warning restore CS0219

    private int __MemberSizeHelper1(List<PerChannelAttrs> __member)
    {
        int __len = 4;
        foreach (var element in __member) {
            __len += element.WireByteSize;
        }
        return __len;
    }

 #pragma warning disable CS0219 // Variable is assigned but its value is never used

    /// <summary>
    /// Reads a 4-byte big-endian count, then up to that many elements. If the record ends before
    /// the count is reached, the elements read so far are kept and the result is still true. A
    /// failing element stops the loop with false, and having fewer than 4 bytes for the count also
    /// returns false.
    /// </summary>
    private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<PerChannelAttrs> __sequenceList)
    {
        bool __result = true;
        if (__currentIndex + 4 <= __indexLimit) {
            UInt32 __count = (uint)(__wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 |
                               __wireBytes[__currentIndex + 3]);
            __currentIndex = __currentIndex + 4;
            for (UInt32 __idx = 0; __idx < __count; __idx++) {
                PerChannelAttrs __listElem;
                __listElem = new PerChannelAttrs();
                if (__currentIndex == __indexLimit) {
                    __result = true;
                    break;
                }
                if (!__listElem.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) {
                    __result = false;
                    break;
                }
                __sequenceList.Add(__listElem);
            }
            return __result;
        }
        return false;
    }

 #pragma warning restore CS0219

    private void __PackHelper1(List<PerChannelAttrs> __member, byte[] __destination, ref int __index)
    {
        // The count goes out as four big-endian bytes, followed by each element's packed form in
        // list order.
        UInt32 __count = (uint)__member.Count;
        __destination[__index++] = (byte)((__count >> 24) & 0xFF);
        __destination[__index++] = (byte)((__count >> 16) & 0xFF);
        __destination[__index++] = (byte)((__count >> 8) & 0xFF);
        __destination[__index++] = (byte)(__count & 0xFF);
        foreach (var element in __member) {
            element.PackWireBytes(__destination, ref __index);
        }
    }

    /// <summary>
    /// Walks both sequences in step. They are equal only when they have the same length and each
    /// pair matches by ValueEquals.
    /// </summary>
    private bool __CompareHelper1(IEnumerable<PerChannelAttrs> __item1, IEnumerable<PerChannelAttrs> __item2)
    {
        using (var enu1 = __item1.GetEnumerator())
        using (var enu2 = __item2.GetEnumerator()) {
            while (enu1.MoveNext()) {
                if (!enu2.MoveNext()) {
                    return false;
                }
                if (!enu1.Current.ValueEquals(enu2.Current)) {
                    return false;
                }
            }
            // True only if the second sequence has no extra elements left.
            return !enu2.MoveNext();
        }
    }
}
