/*
 * Converts two card-description records to and from JSON and a length-prefixed, big-endian byte
 * format, and compares them by value. Each record is packed as a 4-byte total size followed by its
 * members in declaration order. Unpacking moves one shared index forward through a single buffer.
 * A nested record or list reads from that same index, bounded by the enclosing record's end. The
 * size a record reports must match what its pack method writes, because the packers fill a
 * preallocated buffer with no bounds checks of their own.
 */
namespace Welvitec.CmdPipe.BOA2.CardManager;

using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.BOA;
using Welvitec.CmdPipe.BOA2.InternalHWTypes;
using Welvitec.CmdPipe.BOA2.SharedTypes;
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using System.Text;

/// <summary>
/// Pairs a card type with an Address. The address field is readonly, so the Address property always
/// returns the same object, and unpacking and FromJson pass their data to that object.
/// </summary>
public sealed class CardAddress_t : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
    private CardType type;
    private readonly Address address;

    public CardAddress_t() // NOLINT(cppcoreguidelines-pro-type-member-init)
    {
        this.type = CardType.INVALID_CARDTYPE;
        this.address = new Address();
    }

    public CardType Type
    {
        get => this.type;
        set => this.type = value;
    }

    public Address Address => this.address;
    /// <summary>
    /// Fixed at 24 bytes: the 4-byte size header and 4-byte type written here, plus whatever
    /// Address packs. If Address's packed length changes, this constant must change with it, or the
    /// index-based packers will run past the buffer that PackWireBytes() allocates.
    /// </summary>
    public int WireByteSize => 24;
    public bool SizeIsConstant => true;
    public Type ValueType()
    {
        return typeof(CardAddress_t);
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
    /// Reads one record starting at __index without reading past __indexLimit. Only on success does
    /// it move __index past the whole declared size, even if fewer bytes were consumed, so trailing
    /// members this reader does not know are skipped. Members that are missing because the record
    /// ends early keep their previous values. Example: a header of 00 00 00 08 followed by a 4-byte
    /// type returns true after reading only the type, leaves address untouched and advances __index
    /// by 8.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
        var __currentIndex = __index;
        var structSize = 0;
        // The 4-byte size header must fit; otherwise the method fails and __index stays unchanged.
        var __returnValue = (bool)((__currentIndex + 4) <= __indexLimit);
        if (__returnValue)
        {
            structSize = (int)(__wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]);
            __currentIndex = (int)__currentIndex + 4;
            // A size of 4 or less cannot hold any member. A header with the top bit set reads as a
            // negative int and is also rejected here. The record must fit inside the caller's
            // limit as well.
            if ((structSize <= 4) || (__index + structSize > __indexLimit))
            {
                __returnValue = false;
                goto LabelMemberUnpacked;
            }
            // From here on the limit is this record's own end, so member reads cannot run into a
            // following record.
            __indexLimit = __index + structSize;
            if ((__currentIndex + 4) > __indexLimit)
            {
                // Too few bytes remain for the next member. This succeeds only if the record ends
                // exactly here, as a shorter record does; a partly present member makes the record
                // malformed.
                __returnValue = (bool)(__currentIndex == __indexLimit);
                goto LabelMemberUnpacked;
            }
            this.type = (CardType)(__wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]);
            __currentIndex = (int)__currentIndex + 4;
            if (__currentIndex == __indexLimit)
            {
                __returnValue = true;
                goto LabelMemberUnpacked;
            }
            // Address reads from the same cursor within this record's bounds, and its result
            // decides success.
            __returnValue = (bool)(this.address.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit));
        }
LabelMemberUnpacked:
        if (__returnValue)
        {
            // Advance by the declared size rather than by __currentIndex, which skips any unknown
            // trailing bytes.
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
    /// <summary>
    /// Writes big-endian, most significant byte first, with no bounds checks, so the caller must
    /// leave __structSize bytes free from __index. The size header is the value passed in, which
    /// both public overloads take from WireByteSize.
    /// </summary>
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
        __destination[__index++] = (byte)(__structSize >> 24);
        __destination[__index++] = (byte)(__structSize >> 16);
        __destination[__index++] = (byte)(__structSize >> 8);
        __destination[__index++] = (byte)(__structSize >> 0);
        __destination[__index++] = (byte)((int)this.type >> 24);
        __destination[__index++] = (byte)((int)this.type >> 16);
        __destination[__index++] = (byte)((int)this.type >> 8);
        __destination[__index++] = (byte)((int)this.type >> 0);
        this.address.PackWireBytes(__destination, ref __index);
    }
    /// <summary>
    /// The type is written as its enum name, for example "INVALID_CARDTYPE" for a new instance,
    /// which FromJson parses back.
    /// </summary>
    public JsonNode ToJson()
    {
        return new JsonObject { 
            { "type", this.type.ToString()}, 
            { "address", this.address.ToJson()}, 
        };
    }
    /// <summary>
    /// Expects "type" to hold a name that Enum.Parse accepts for CardType; other names throw. A
    /// missing key makes the indexer return null, so the ToString call throws.
    /// </summary>
    public void FromJson(JsonNode jvalue)
    {
        this.type = (CardType)Enum.Parse(typeof(CardType), jvalue["type"].ToString());
        this.address.FromJson(jvalue["address"]);
    }
    /// <summary>
    /// Precondition: __otherObj must be a CardAddress_t, because the direct cast throws
    /// InvalidCastException for any other implementation. A null argument returns false.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if (__otherObj == null)
        {
            return false;
        }
        var __castOther = (CardAddress_t)(__otherObj);
        if ((CardType)(this.type) != (CardType)(__castOther.type))
        {
            return false;
        }
        if (this.address.ValueEquals(__castOther.address) == false)
        {
            return false;
        }
        return true;
    }
}

/// <summary>
/// Describes one card by type, link state, the macs list of byte sequences and a serial-number
/// string. Its packed length varies with the list and the string, so WireByteSize is recomputed on
/// every read.
/// </summary>
public sealed class CardInfo_t : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
    private CardType type;
    private LinkState state;
    /// <summary>
    /// Each inner list is one entry, packed with its own count. The outer list object is never
    /// replaced, so unpacking and FromJson append to it, and only a fresh instance ends up holding
    /// just the incoming entries.
    /// </summary>
    private readonly List<List<byte>> macs;
    private string serialNumber;

    public CardInfo_t() // NOLINT(cppcoreguidelines-pro-type-member-init)
    {
        this.type = CardType.INVALID_CARDTYPE;
        this.state = LinkState.LINK_NONE;
        this.macs = new List<List<byte>>();
        this.serialNumber = (string)string.Empty;
    }

    public CardType Type
    {
        get => this.type;
        set => this.type = value;
    }

    public LinkState State
    {
        get => this.state;
        set => this.state = value;
    }

    public List<List<byte>> Macs => this.macs;

    public string SerialNumber
    {
        get => this.serialNumber;
        set => this.serialNumber = value;
    }

    /// <summary>
    /// The 12 covers the size header, type and state. The serial number takes 4 length bytes, its
    /// UTF-8 bytes and 1 terminating zero, hence the +5. Example: one 6-byte entry and serial "AB"
    /// give 12 + (4 + 4 + 6) + (2 + 5) = 33.
    /// </summary>
    public int WireByteSize => (int)(12 + __MemberSizeHelper1(macs) + ((int)Encoding.UTF8.GetBytes(this.serialNumber).Length + 5));
    public bool SizeIsConstant => false;
    public Type ValueType()
    {
        return typeof(CardInfo_t);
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
    /// Uses the same header rules and early-end rules as CardAddress_t: a record may stop after
    /// type or after state and still succeed, with later members keeping their values. Once the
    /// list is started, though, a truncated list fails the whole record.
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
            this.type = (CardType)(__wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]);
            __currentIndex = (int)__currentIndex + 4;
            if ((__currentIndex + 4) > __indexLimit)
            {
                __returnValue = (bool)(__currentIndex == __indexLimit);
                goto LabelMemberUnpacked;
            }
            this.state = (LinkState)(__wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]);
            __currentIndex = (int)__currentIndex + 4;
            // A record that ends right after state is accepted without touching macs or
            // serialNumber.
            if (__currentIndex == __indexLimit)
            {
                __returnValue = true;
                goto LabelMemberUnpacked;
            }
            // Entries are appended to macs as they are read. On a failure the list may already
            // hold some of them, while the method returns false and leaves __index unchanged.
            if ((bool)(__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, this.macs)) == false)
            {
                __returnValue = false;
                goto LabelMemberUnpacked;
            }
            if ((__currentIndex + 4) > __indexLimit)
            {
                __returnValue = (bool)(__currentIndex == __indexLimit);
                goto LabelMemberUnpacked;
            }
            // The length counts the terminating zero, so 3 means two bytes of text, and both 0 and
            // 1 decode to an empty string.
            var this_serialNumberSeqSize = (uint)(__wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]);
            __currentIndex = (int)__currentIndex + 4;
            // In C#, int plus uint is computed as long, so a huge length cannot wrap around and
            // pass this check.
            if ((__currentIndex + this_serialNumberSeqSize) > __indexLimit)
            {
                __returnValue = false;
                goto LabelMemberUnpacked;
            }
            if (this_serialNumberSeqSize > 1)
            {
                // Decodes length minus one bytes; the last byte is stepped over as the terminator.
                this.serialNumber = (string)(Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)(this_serialNumberSeqSize - 1)));
            }
            else
            {
                this.serialNumber = string.Empty;
            }
            __currentIndex = (int)(__currentIndex + this_serialNumberSeqSize);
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
    /// <summary>
    /// The layout, all big-endian, is: size, type, state, entry count, then for each entry its byte
    /// count and bytes, then the serial length (UTF-8 bytes + 1), the bytes and a zero byte.
    /// Nothing here checks bounds, so the destination needs WireByteSize bytes free from __index.
    /// </summary>
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
        __destination[__index++] = (byte)(__structSize >> 24);
        __destination[__index++] = (byte)(__structSize >> 16);
        __destination[__index++] = (byte)(__structSize >> 8);
        __destination[__index++] = (byte)(__structSize >> 0);
        __destination[__index++] = (byte)((int)this.type >> 24);
        __destination[__index++] = (byte)((int)this.type >> 16);
        __destination[__index++] = (byte)((int)this.type >> 8);
        __destination[__index++] = (byte)((int)this.type >> 0);
        __destination[__index++] = (byte)((int)this.state >> 24);
        __destination[__index++] = (byte)((int)this.state >> 16);
        __destination[__index++] = (byte)((int)this.state >> 8);
        __destination[__index++] = (byte)((int)this.state >> 0);
        __PackHelper1(macs, __destination, ref __index);
        var convertBytes = Encoding.UTF8.GetBytes(this.serialNumber);
        var seqSize = (int)(convertBytes.Length+1);
        __destination[__index++] = (byte)(seqSize >> 24);
        __destination[__index++] = (byte)(seqSize >> 16);
        __destination[__index++] = (byte)(seqSize >> 8);
        __destination[__index++] = (byte)(seqSize >> 0);
        convertBytes.CopyTo(__destination, __index);
        __index = __index + convertBytes.Length;
        // This zero byte is counted in seqSize above, which is why the reader drops the last byte.
        __destination[__index++] = 0;
    }
    public JsonNode ToJson()
    {
        return new JsonObject { 
            { "type", this.type.ToString()}, 
            { "state", this.state.ToString()}, 
            { "macs", __ToJsonHelper1(macs)}, 
            { "serialNumber", this.serialNumber}, 
        };
    }
    /// <summary>
    /// Appends the parsed "macs" arrays to the existing list. Enum fields must hold names that
    /// Enum.Parse accepts. A missing "macs" key, or a value there that is not an array, makes the
    /// method throw.
    /// </summary>
    public void FromJson(JsonNode jvalue)
    {
        this.type = (CardType)Enum.Parse(typeof(CardType), jvalue["type"].ToString());
        this.state = (LinkState)Enum.Parse(typeof(LinkState), jvalue["state"].ToString());
        __FromJsonHelper1((JsonArray)jvalue["macs"], this.macs);
        this.serialNumber = (string)(string)jvalue["serialNumber"];
    }
    private JsonNode __ToJsonHelper1(List<List<byte>> __member)
    {
        var jsonArray = new JsonArray();
        foreach (var listItem in __member)
        {
            jsonArray.Add(__ToJsonHelper2(listItem));
        }
        return jsonArray;
    }
    private JsonNode __ToJsonHelper2(List<byte> __member)
    {
        var jsonArray = new JsonArray();
        foreach (var listItem in __member)
        {
            jsonArray.Add((byte)listItem);
        }
        return jsonArray;
    }
    private void __FromJsonHelper1(JsonArray jvalue, List<List<byte>> __l)
    {
        foreach (var arItem in jvalue)
        {
            var newItem = new List<byte>();
            __FromJsonHelper2((JsonArray)arItem, newItem);
            __l.Add(newItem);
        }
    }
    /// <summary>
    /// Null array elements are skipped, so [1, null, 2] adds two bytes.
    /// </summary>
    private void __FromJsonHelper2(JsonArray jvalue, List<byte> __l)
    {
        foreach (var arItem in jvalue)
        {
            if (arItem != null)
            {
                __l.Add((byte)arItem);
            }
        }
    }
    /// <summary>
    /// Requires a CardInfo_t, since the cast throws for any other type. Entries are compared in
    /// order and byte for byte, and serial numbers by ordinal string equality.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if (__otherObj == null)
        {
            return false;
        }
        var __castOther = (CardInfo_t)(__otherObj);
        if ((CardType)(this.type) != (CardType)(__castOther.type))
        {
            return false;
        }
        if ((LinkState)(this.state) != (LinkState)(__castOther.state))
        {
            return false;
        }
        if (__CompareHelper1(this.macs, __castOther.macs) == false)
        {
            return false;
        }
        if ((string)this.serialNumber != (string)__castOther.serialNumber)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// Counts 4 bytes for the entry count plus, for each entry, a 4-byte count and its bytes. An
    /// empty list costs 4, and entries of 6 and 2 bytes cost 4 + 10 + 6 = 20.
    /// </summary>
    private int __MemberSizeHelper1(List<List<byte>> __member)
    {
        var totalSize = 4;
        foreach (var __listItem in __member)
        {
            totalSize = totalSize + 4 + __listItem.Count;
        }
        return totalSize;
    }
    /// <summary>
    /// Returns true only when every declared entry has been read. Any of these returns false: fewer
    /// than 4 bytes for the count, reaching the limit before the last entry, or a failing entry. A
    /// count of 0 reads nothing more and succeeds.
    /// </summary>
    private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<List<byte>> __sequenceList)
    {
        var returnValue = true;
        if ((__currentIndex + 4) <= __indexLimit)
        {
            var tempSize = (uint)(__wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]);
            __currentIndex = (int)__currentIndex + 4;
            // The count is read as uint and looped as long, so counts above int.MaxValue do not
            // turn negative. Each pass still checks the limit, so an oversized count fails once
            // the bytes run out.
            for (var arraySize = (long)tempSize; arraySize > 0; --arraySize)
            {
                List<byte> tempVariable;
                tempVariable = new List<byte>();
                // Reaching the record's end before all declared entries are read leads to
                // LabelError and a false result.
                if (__currentIndex == __indexLimit)
                {
                    returnValue = true;
                    goto LabelError;
                }
                if (__UnpackHelper2(__wireBytes, ref __currentIndex, __indexLimit, tempVariable) == false)
                {
                    returnValue = false;
                    goto LabelError;
                }
                __sequenceList.Add((List<byte>)(tempVariable));
            }
            return (bool)(returnValue);

        }
LabelError:
        return false;
    }
    /// <summary>
    /// Reads one entry: a 4-byte count, then that many single bytes. It fails if fewer than 4 bytes
    /// are left for the count or if any byte would lie at or past __indexLimit.
    /// </summary>
    private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<byte> __sequenceList)
    {
        var returnValue = true;
        if ((__currentIndex + 4) <= __indexLimit)
        {
            var tempSize = (uint)(__wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]);
            __currentIndex = (int)__currentIndex + 4;
            for (var arraySize = (long)tempSize; arraySize > 0; --arraySize)
            {
                byte tempVariable;
                if (__currentIndex >= __indexLimit)
                {
                    returnValue = (bool)(__currentIndex == __indexLimit);
                    goto LabelError;
                }
                tempVariable = (byte)__wireBytes[__currentIndex++];
                __sequenceList.Add((byte)(tempVariable));
            }
            return (bool)(returnValue);

        }
LabelError:
        return false;
    }
    /// <summary>
    /// The count is written from List.Count, and together with the entries it must fill exactly the
    /// space that __MemberSizeHelper1 reserved.
    /// </summary>
    private void __PackHelper1(List<List<byte>> __member, byte[] __destination, ref int __index)
    {
        var size = (int)__member.Count;
        __destination[__index++] = (byte)(size >> 24);
        __destination[__index++] = (byte)(size >> 16);
        __destination[__index++] = (byte)(size >> 8);
        __destination[__index++] = (byte)(size >> 0);
        foreach (var __listItem in __member)
        {
            __PackHelper2((List<byte>)(__listItem), __destination, ref __index);
        }
    }
    private void __PackHelper2(List<byte> __member, byte[] __destination, ref int __index)
    {
        var size = (int)__member.Count;
        __destination[__index++] = (byte)(size >> 24);
        __destination[__index++] = (byte)(size >> 16);
        __destination[__index++] = (byte)(size >> 8);
        __destination[__index++] = (byte)(size >> 0);
        foreach (var __listItem in __member)
        {
            __destination[__index++] = (byte)__listItem;
        }
    }
    /// <summary>
    /// Two sequences match only if they have equal length and matching elements in order. The final
    /// MoveNext check catches a second sequence that is longer.
    /// </summary>
    private bool __CompareHelper1(IEnumerable<List<byte>> __item1, IEnumerable<List<byte>> __item2)
    {
        using var enumerator1 = __item1.GetEnumerator();
        using var enumerator2 = __item2.GetEnumerator();
        while (enumerator1.MoveNext())
        {
            if (enumerator2.MoveNext() == false)
            {
                return false;
            }
            if (__CompareHelper2(enumerator1.Current, enumerator2.Current) == false)
            {
                return false;
            }
        }
        return enumerator2.MoveNext() == false;
    }
    private bool __CompareHelper2(IEnumerable<byte> __item1, IEnumerable<byte> __item2)
    {
        using var enumerator1 = __item1.GetEnumerator();
        using var enumerator2 = __item2.GetEnumerator();
        while (enumerator1.MoveNext())
        {
            if (enumerator2.MoveNext() == false)
            {
                return false;
            }
            if ((byte)enumerator1.Current != (byte)enumerator2.Current)
            {
                return false;
            }
        }
        return enumerator2.MoveNext() == false;
    }
}
