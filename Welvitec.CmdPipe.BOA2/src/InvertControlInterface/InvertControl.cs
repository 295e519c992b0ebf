/*
 * Marshals an invert-control configuration to and from JSON and the same size-prefixed big-endian
 * wire format. The configuration holds a header, a counted list of per-channel settings and a
 * ganged flag. Configuration drives the work: it writes or reads its own size prefix, then the
 * header, then a count followed by each PerChannelAttrs, then the flag. Booleans travel as four
 * bytes with the value in the last byte, and strings as a length that counts a trailing zero. The
 * JSON form leaves out the header, and both unpacking and FromJson append channels to the list
 * already held.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using Welvitec.CmdPipe.BOA2.CommandPipe;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.DSPTypes;
using Welvitec.CmdPipe.BOA2.InvertControlInterface;

namespace Welvitec.CmdPipe.BOA2.InvertControlInterface {
/// <summary>
/// hdr and channelAttrs are created once and have no setters, so callers edit the header and the
/// list in place.
/// </summary>
public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
    private readonly Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader hdr;
    private readonly List<PerChannelAttrs> channelAttrs;
    private bool ganged;

    public Configuration() {
        hdr = new Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader();
        channelAttrs = new List<PerChannelAttrs>();
        ganged = false;
    }

    public Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader Hdr {
        get { return hdr; }
    }
    public List<PerChannelAttrs> ChannelAttrs {
        get { return channelAttrs; }
    }
    public bool Ganged {
        get { return ganged; }
        set { ganged = value; }
    }

    /// <summary>
    /// Counts hdr as a constant 8 bytes, so the size prefix matches the packed bytes only while the
    /// header packs to exactly 8. With no channels the total is 4 + 8 + 4 for the count + 4 for
    /// ganged = 20. One channel labelled "L1" adds 15, giving 35.
    /// </summary>
    public int WireByteSize {
        get {
            return sizeof(int) // struct size
                + 8 // hdr
                + __MemberSizeHelper1(this.channelAttrs)  
                + sizeof(uint)
            ;
        }
    }

    public bool SizeIsConstant { get { return false; } }

    public System.Type ValueType() {
        return typeof(InvertControlInterface.Configuration);
    }

    public object AsValue() {
        return this;
    }

    public bool UnpackWireBytes(byte[] __wireBytes) {
        int index = 0;
        return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
    }

    /// <summary>
    /// Reads the size prefix, then hdr, the channel list and ganged in that order, each bounded by
    /// the struct's end. A struct that ends after any of them leaves the later members unchanged,
    /// and __index moves by the declared size only on success.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
        int index = __index;
        int structSize = 0;
        bool ok = index + sizeof(int) <= __indexLimit;
        if (ok) {
            structSize = (__wireBytes[index+0]<<24 |
                __wireBytes[index+1]<<16 |
                __wireBytes[index+2]<<8 |
                __wireBytes[index+3]);
            index += sizeof(int);
            if (structSize <= sizeof(int)
                || __index + structSize > __indexLimit)
            {
                ok = false;
            } else {
                __indexLimit = __index + structSize;
            }
        }
        // hdr receives the narrowed limit, so it cannot read past this struct.
        if (ok && index != __indexLimit) {
            ok = hdr.UnpackWireBytes(__wireBytes, ref index, __indexLimit);
            if (ok && index != __indexLimit) {
                // Unlike the scalar fields, the list has no end-of-struct allowance here. If 1 to
                // 3 bytes remain after the header, reading the count fails.
                ok = __UnpackHelper1(__wireBytes, ref index, __indexLimit, channelAttrs);
                if (ok) {
                    if (index + sizeof(uint) > __indexLimit) {
                        ok = index == __indexLimit;
                    } else {
                        // Any nonzero byte among the four reads as true, while packing only ever
                        // writes 0 or 1 in the last byte.
                        ganged = __wireBytes[index+0] != 0 ||
                            __wireBytes[index+1] != 0 ||
                            __wireBytes[index+2] != 0 ||
                            __wireBytes[index+3] != 0;
                        index += sizeof(uint);
                    }
                }
            }
        }
        if (ok) {
            __index += structSize;
        }
        return ok;
    }

    public byte[] PackWireBytes() {
        int sz = WireByteSize;
        byte[] dest = new byte[sz];
        int index = 0;
        PackWireBytes(dest, ref index, sz);
        return dest;
    }

    public void PackWireBytes(byte[] __destination, ref int __index) {
        PackWireBytes(__destination, ref __index, WireByteSize);
    }

    /// <summary>
    /// The order must mirror UnpackWireBytes: prefix, hdr, count and channels, then ganged.
    /// </summary>
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
        __destination[__index++] = (byte)(__structSize >> 24);
        __destination[__index++] = (byte)(__structSize >> 16);
        __destination[__index++] = (byte)(__structSize >> 8);
        __destination[__index++] = (byte)(__structSize);
        hdr.PackWireBytes(__destination, ref __index);
        __PackHelper1(this.channelAttrs, __destination, ref __index);
        // ganged goes out as a big-endian 32-bit 0 or 1.
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = (byte)(ganged ? 1 : 0);
    }

    /// <summary>
    /// hdr has no JSON entry; only the channel array and ganged are written.
    /// </summary>
    public System.Text.Json.Nodes.JsonNode ToJson() {
        return new System.Text.Json.Nodes.JsonObject {
            { "channelAttrs", __ToJsonHelper1(channelAttrs) },
            { "ganged", ganged }
        };
    }

    /// <summary>
    /// Channels from the array are appended to the current list, which is not cleared here, and hdr
    /// is left as it was.
    /// </summary>
    public void FromJson(System.Text.Json.Nodes.JsonNode jvalue) {
        __FromJsonHelper1(jvalue["channelAttrs"], channelAttrs);
        ganged = (bool)jvalue["ganged"];
    }

    private System.Text.Json.Nodes.JsonNode __ToJsonHelper1(System.Collections.Generic.List<PerChannelAttrs> __member) {
        System.Text.Json.Nodes.JsonArray arr = new System.Text.Json.Nodes.JsonArray();
        foreach(PerChannelAttrs item in __member) {
            arr.Add(item.ToJson());
        }
        return arr;
    }

    private void __FromJsonHelper1(System.Text.Json.Nodes.JsonNode jvalue, System.Collections.Generic.List<PerChannelAttrs> __l) {
        // jvalue must be a JSON array; a node of any other kind fails this cast with
        // InvalidCastException.
        foreach( System.Text.Json.Nodes.JsonNode jItem in (System.Text.Json.Nodes.JsonArray)jvalue ) {
            PerChannelAttrs item = new PerChannelAttrs();
            item.FromJson(jItem);
            __l.Add(item);
        }
    }

    /// <summary>
    /// Compares the header, then the channels element by element with the list lengths required to
    /// match, then ganged. The first difference returns false.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
        if (__otherObj == null) {
            return false;
        }
        InvertControlInterface.Configuration other = (InvertControlInterface.Configuration)__otherObj;

        if (!hdr.ValueEquals(other.hdr)) {
            return false;
        }

        if(!__CompareHelper1(this.channelAttrs, other.channelAttrs)) {
            return false;
        }

        if(ganged != other.ganged) {
            return false;
        }

        return true;
    }


    /// <summary>
    /// Starts at 4 bytes for the element count and adds each channel's own size, so an empty list
    /// costs 4 bytes.
    /// </summary>
    private int __MemberSizeHelper1(System.Collections.Generic.List<PerChannelAttrs> __member) {
        int size = sizeof(UInt32);
        foreach(PerChannelAttrs item in __member) {
            size += item.WireByteSize;
        }
        return size;
    }

    /// <summary>
    /// Reads a 4-byte count, then that many PerChannelAttrs, appending each one only after it
    /// decodes. Items decoded before a failure stay in the list. A count of 0 succeeds without
    /// reading further.
    /// </summary>
    private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, System.Collections.Generic.List<PerChannelAttrs> __sequenceList) {
        bool ok = true;
        if (__currentIndex + sizeof(UInt32) > __indexLimit) {
            return false;
        }
        UInt32 __elementsCount = (UInt32)(__wireBytes[__currentIndex + 0] << 24 |
                                          __wireBytes[__currentIndex + 1] << 16 |
                                          __wireBytes[__currentIndex + 2] << 8 |
                                          __wireBytes[__currentIndex + 3]);
        __currentIndex += sizeof(UInt32);
        // The int counter is compared with the uint count as long. Every element needs at least 5
        // bytes, because a size of 4 or less is rejected, so a huge count stops at the end of the
        // data instead of looping on.
        for (int __i = 0; __i < __elementsCount; ++__i) {
            PerChannelAttrs __item = new PerChannelAttrs();
            if (__currentIndex == __indexLimit) {
                // Data ends before all announced elements were read.
                ok = false;
                break;
            }
            // Each item is bounded by the outer struct's end and moves __currentIndex forward by
            // its own declared size.
            ok = __item.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit);
            if (!ok) { break; }
            __sequenceList.Add(__item);
        }
        return ok;
    }


    
    /// <summary>
    /// Writes the element count big-endian, then each element with its own size prefix, giving the
    /// bytes __MemberSizeHelper1 counts.
    /// </summary>
    private void __PackHelper1(System.Collections.Generic.List<PerChannelAttrs> __member, byte[] __destination, ref int __index) {
        int __size = __member.Count;
        __destination[__index++] = (byte)((int)__size >> 24);
        __destination[__index++] = (byte)((int)__size >> 16);
        __destination[__index++] = (byte)((int)__size >> 8);
        __destination[__index++] = (byte)((int)__size);

        foreach (PerChannelAttrs __element in __member) {
            __element.PackWireBytes(__destination, ref __index);
        }
    }


    /// <summary>
    /// Walks both sequences in step. For example, lists of lengths 2 and 3 that agree on their
    /// first two items return false, because the final MoveNext finds the third item.
    /// </summary>
    private bool __CompareHelper1(IEnumerable<PerChannelAttrs> __item1, IEnumerable<PerChannelAttrs> __item2) {
        IEnumerator<PerChannelAttrs> __enum1 = __item1.GetEnumerator();
        IEnumerator<PerChannelAttrs> __enum2 = __item2.GetEnumerator();

        using (__enum1)
        using (__enum2) {
            while (__enum1.MoveNext()) {
                if (!__enum2.MoveNext()) {
                    return false; // 2nd list is shorter
                }
                if (!__enum1.Current.ValueEquals(__enum2.Current)) {
                    return false; // not equal
                }
            }
            return !__enum2.MoveNext();
        }
    }

} // Configuration

/// <summary>
/// One channel's settings: an invert flag encoded as four bytes and a label string, in that wire
/// order.
/// </summary>
public sealed class PerChannelAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
    private bool invert;
    private string label;

    public PerChannelAttrs() {
        invert = false;
        label = string.Empty;
    }

    public bool Invert {
        get { return invert; }
        set { invert = value; }
    }
    public string Label {
        get { return label; }
        set { label = value; }
    }

    /// <summary>
    /// With an empty label this is 4 + 4 + 5 = 13 bytes, and a label of "L1" makes it 15.
    /// </summary>
    public int WireByteSize {
        get {
            return sizeof(int) // struct size
                + sizeof(uint) // invert (bool)
                + (sizeof(int) + System.Text.Encoding.UTF8.GetBytes(label).Length + 1) // label
            ;
        }
    }

    public bool SizeIsConstant { get { return false; } }

    public System.Type ValueType() {
        return typeof(InvertControlInterface.PerChannelAttrs);
    }

    public object AsValue() {
        return this;
    }

    public bool UnpackWireBytes(byte[] __wireBytes) {
        int index = 0;
        return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
    }

    /// <summary>
    /// Narrows the limit to the declared size, then reads invert and label. A struct that ends
    /// before either member leaves that member with its prior value.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
        int index = __index;
        int structSize = 0;
        bool ok = index + sizeof(int) <= __indexLimit;
        if (ok) {
            structSize = (__wireBytes[index+0]<<24 |
                __wireBytes[index+1]<<16 |
                __wireBytes[index+2]<<8 |
                __wireBytes[index+3]);
            index += sizeof(int);
            if (structSize <= sizeof(int)
                || __index + structSize > __indexLimit)
            {
                ok = false;
            } else {
                __indexLimit = __index + structSize;
            }
        }
        if (ok) {
            if (index + sizeof(uint) > __indexLimit) {
                ok = index == __indexLimit;
            } else {
                invert = __wireBytes[index+0] != 0 ||
                    __wireBytes[index+1] != 0 ||
                    __wireBytes[index+2] != 0 ||
                    __wireBytes[index+3] != 0;
                index += sizeof(uint);
            }
        }
        if (ok) {
            if (index + sizeof(uint) > __indexLimit) {
                ok = index == __indexLimit;
            } else {
                uint size = (uint)(__wireBytes[index+0]<<24 |
                    __wireBytes[index+1]<<16 |
                    __wireBytes[index+2]<<8 |
                    __wireBytes[index+3]);
                index += sizeof(uint);
                // Computed as long because size is uint, so oversize lengths are rejected rather
                // than wrapped.
                if (index + size > __indexLimit) {
                    ok = false;
                } else {
                    if (size > 1) {
                        label = Encoding.UTF8.GetString(__wireBytes, index, (int)size-1);
                    } else {
                        label = string.Empty;
                    }
                    index += (int)size;
                }
            }
        }
        if (ok) {
            __index += structSize;
        }
        return ok;
    }

    public byte[] PackWireBytes() {
        int sz = WireByteSize;
        byte[] dest = new byte[sz];
        int index = 0;
        PackWireBytes(dest, ref index, sz);
        return dest;
    }

    public void PackWireBytes(byte[] __destination, ref int __index) {
        PackWireBytes(__destination, ref __index, WireByteSize);
    }

    /// <summary>
    /// invert takes four bytes with 0 or 1 in the last byte, then label follows as its length, its
    /// UTF-8 bytes and a zero byte.
    /// </summary>
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
        __destination[__index++] = (byte)(__structSize >> 24);
        __destination[__index++] = (byte)(__structSize >> 16);
        __destination[__index++] = (byte)(__structSize >> 8);
        __destination[__index++] = (byte)(__structSize);
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = (byte)(invert ? 1 : 0);
        {
            byte[] temp = Encoding.UTF8.GetBytes(label);
            int length = temp.Length + 1;
            __destination[__index++] = (byte)(length >> 24);
            __destination[__index++] = (byte)(length >> 16);
            __destination[__index++] = (byte)(length >> 8);
            __destination[__index++] = (byte)length;
            temp.CopyTo(__destination, __index);
            __index += temp.Length;
            __destination[__index++] = 0;
        }
    }

    public System.Text.Json.Nodes.JsonNode ToJson() {
        return new System.Text.Json.Nodes.JsonObject {
            { "invert", invert },
            { "label", label }
        };
    }

    /// <summary>
    /// Overwrites both fields from the keys that ToJson writes.
    /// </summary>
    public void FromJson(System.Text.Json.Nodes.JsonNode jvalue) {
        invert = (bool)jvalue["invert"];
        label = (string)jvalue["label"];
    }

    /// <summary>
    /// Compares invert, then label by value; Configuration's list comparison calls this for each
    /// element pair.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
        if (__otherObj == null) {
            return false;
        }
        InvertControlInterface.PerChannelAttrs other = (InvertControlInterface.PerChannelAttrs)__otherObj;

        if(invert != other.invert) {
            return false;
        }

        if(label != other.label) {
            return false;
        }

        return true;
    }


} // PerChannelAttrs

} // namespace
