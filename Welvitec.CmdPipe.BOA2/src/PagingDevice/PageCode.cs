/*
 * Holds an id, a text label, a PageType, four unsigned settings and a list of zone numbers, and
 * converts them to and from a variable-length big-endian wire layout and a JSON object.
 * WireByteSize computes the encoded length from the current label and zone count, and
 * PackWireBytes writes exactly that many bytes, starting with that length as a size prefix.
 * UnpackWireBytes bounds every later read by the prefix and accepts a struct that ends early after
 * any whole field. It adds decoded zones to the existing list. ToJson and FromJson share key
 * names, and ValueEquals compares each field and then the zones in order.
 */
namespace Welvitec.CmdPipe.BOA2.PagingDevice;

using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

public sealed class PageCode : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
    private uint pageCodeId;
    private string label;
    private PageType type;
    private uint priority;
    private uint timeoutSeconds;
    private uint preambleId;
    private uint playbackId;
    /// <summary>
    /// The list is created once and handed out by reference through Zones. Unpacking and FromJson
    /// add to it without clearing, so a caller wanting only decoded zones starts from an empty
    /// list.
    /// </summary>
    private readonly List<uint> zones;

    /// <summary>
    /// Initializes a new instance of the <see cref="PageCode"/> class, default constructor.
    /// </summary>
    public PageCode()
    {
        this.pageCodeId = (uint) 0;
        this.label = string.Empty;
        this.type = PageType.INVALID_PAGETYPE;
        this.priority = (uint) 0;
        this.timeoutSeconds = (uint) 0;
        this.preambleId = (uint) 0;
        this.playbackId = (uint) 0;
        this.zones = new List<uint>();
    }

    public uint PageCodeId
    {
        get { return this.pageCodeId; }
        set { this.pageCodeId = value; }
    }

    public string Label
    {
        get { return this.label; }
        set { this.label = value; }
    }

    public PageType Type
    {
        get { return this.type; }
        set { this.type = value; }
    }

    public uint Priority
    {
        get { return this.priority; }
        set { this.priority = value; }
    }

    public uint TimeoutSeconds
    {
        get { return this.timeoutSeconds; }
        set { this.timeoutSeconds = value; }
    }

    public uint PreambleId
    {
        get { return this.preambleId; }
        set { this.preambleId = value; }
    }

    public uint PlaybackId
    {
        get { return this.playbackId; }
        set { this.playbackId = value; }
    }

    public List<uint> Zones
    {
        get { return this.zones; }
    }

    /// <summary>
    /// Gets the byte size in wire format.
    /// </summary>
    public int WireByteSize
    {
        get
        {
            // The 28 bytes cover the size prefix and six fixed 4-byte fields: pageCodeId, type,
            // priority, timeoutSeconds, preambleId and playbackId.
            int __structSize = (int) (28);
            // add for string label
            __structSize += System.Text.Encoding.UTF8.GetBytes(this.label).Length + 5;
            // The label adds its UTF-8 byte count plus 5: a 4-byte length and a terminating zero
            // byte. Zones take a 4-byte count plus 4 bytes each. Example: label "AB" with two
            // zones gives 28 + (2 + 5) + (4 + 8) = 47.
            __structSize += 4 + (this.zones.Count * 4);
            return __structSize;
        }
    }

    /// <summary>
    /// Gets a value indicating whether the size of the object is constant.
    /// </summary>
    public bool SizeIsConstant => false;

    /// <summary>
    /// Gets the value type.
    /// </summary>
    public System.Type ValueType()
    {
        return typeof(PageCode);
    }

    /// <summary>
    /// Gets this object as a value.
    /// </summary>
    public object AsValue()
    {
        return this;
    }

    /// <summary>
    /// Overloaded.
    /// Unpacks the wire bytes.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes)
    {
        int __index = 0;
        // Uses the whole array as the limit and discards the advanced index.
        return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
    }

    /// <summary>
    /// Overloaded.
    /// Unpacks the wire bytes.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
        // Fields are assigned as they are decoded, and __index moves only on success, so a false
        // result can leave this object partly updated.
        int __currentIndex = __index;
        int __structSize = 0;
        bool returnValue = __currentIndex + 4 <= __indexLimit;
        if (returnValue)
        {
            __structSize = (int) ((((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3])));
            __currentIndex = __currentIndex + 4;
            // The big-endian prefix counts itself. It must exceed 4 and fit the caller's limit,
            // which is then narrowed to this struct's end.
            if (__structSize > 4 && __index + __structSize <= __indexLimit)
            {
                __indexLimit = __index + __structSize;
            }
            else
            {
                returnValue = false;
            }
        }
        if (returnValue)
        {
            // Each fixed field is read only when 4 bytes remain; otherwise the struct must end
            // exactly here, and the remaining fields keep their current values.
            if (__currentIndex + 4 <= __indexLimit)
            {
                this.pageCodeId = (uint) ((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3]);
                __currentIndex = __currentIndex + 4;
            }
            else
            {
                returnValue = __currentIndex == __indexLimit;
            }
        }
        if (returnValue)
        {
            if (__currentIndex + 4 <= __indexLimit)
            {
                // The length counts the UTF-8 bytes plus the terminating zero byte that packing
                // appends.
                uint __stringLen = (uint) ((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3]);
                __currentIndex = __currentIndex + 4;
                // Long arithmetic keeps a huge length from overflowing the sum. A missing length
                // field is accepted at the struct end, but a length that runs past the end fails
                // the whole unpack.
                if ((long) __currentIndex + __stringLen <= __indexLimit)
                {
                    // Decodes length − 1 bytes, dropping the terminator, and a length of 0 or 1
                    // yields an empty label. The index still advances by the full length: "AB" is
                    // stored with length 3 and consumes 3 bytes.
                    if (__stringLen > 1)
                    {
                        this.label = System.Text.Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int) __stringLen - 1);
                    }
                    else
                    {
                        this.label = string.Empty;
                    }
                    __currentIndex += (int) __stringLen;
                }
                else
                {
                    returnValue = false;
                }
            }
            else
            {
                returnValue = __currentIndex == __indexLimit;
            }
        }
        if (returnValue)
        {
            if (__currentIndex + 4 <= __indexLimit)
            {
                // The signed 32-bit value is cast to PageType without checking that it names a
                // defined member.
                this.type = (PageType) ((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3]);
                __currentIndex = __currentIndex + 4;
            }
            else
            {
                returnValue = __currentIndex == __indexLimit;
            }
        }
        if (returnValue)
        {
            if (__currentIndex + 4 <= __indexLimit)
            {
                this.priority = (uint) ((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3]);
                __currentIndex = __currentIndex + 4;
            }
            else
            {
                returnValue = __currentIndex == __indexLimit;
            }
        }
        if (returnValue)
        {
            if (__currentIndex + 4 <= __indexLimit)
            {
                this.timeoutSeconds = (uint) ((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3]);
                __currentIndex = __currentIndex + 4;
            }
            else
            {
                returnValue = __currentIndex == __indexLimit;
            }
        }
        if (returnValue)
        {
            if (__currentIndex + 4 <= __indexLimit)
            {
                this.preambleId = (uint) ((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3]);
                __currentIndex = __currentIndex + 4;
            }
            else
            {
                returnValue = __currentIndex == __indexLimit;
            }
        }
        if (returnValue)
        {
            if (__currentIndex + 4 <= __indexLimit)
            {
                this.playbackId = (uint) ((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3]);
                __currentIndex = __currentIndex + 4;
            }
            else
            {
                returnValue = __currentIndex == __indexLimit;
            }
        }
        if (returnValue)
        {
            // If the struct ends before the zone count, the zone list stays as it was.
            if (__currentIndex == __indexLimit)
            {
                returnValue = true;
            }
            else
            {
                // Decodes straight into this.zones, which is not cleared first, so decoded zones
                // follow any zones already present.
                returnValue = this.__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, (List<uint>) this.zones);
            }
        }
        if (returnValue)
        {
            // Advances by the declared size, skipping any bytes the struct holds beyond the zone
            // list.
            __index = __index + __structSize;
        }

        return returnValue;
    }

    /// <summary>
    /// Reads a 4-byte element count, then that many 4-byte big-endian values, and appends each
    /// value to __sequenceList. It fails if the count or any element would cross __indexLimit, and
    /// the elements read before the failure stay in the list.
    /// </summary>
    private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<uint> __sequenceList)
    {
        bool __returnValue = true;
        if (__currentIndex + 4 <= __indexLimit)
        {
            uint __sequenceLength = (uint) ((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | (__wireBytes[__currentIndex + 3]));
            __currentIndex += 4;
            // __i is compared with a uint count, so both widen to long and a count above
            // int.MaxValue cannot wrap the loop. The loop stops at the first element that does not
            // fit.
            for (int __i = 0; __i < __sequenceLength; ++__i)
            {
                if (__currentIndex + 4 <= __indexLimit)
                {
                    uint __element;
                    __element = (uint) ((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | (int) __wireBytes[__currentIndex + 3]);
                    __currentIndex += 4;
                    __sequenceList.Add(__element);
                }
                else
                {
                    return false;
                }
            }
            return __returnValue;
        }
        return false;
    }

    /// <summary>
    /// Overload.
    /// Packs the wire bytes.
    /// </summary>
    public byte[] PackWireBytes()
    {
        // WireByteSize and the private overload encode the same label, so the buffer matches
        // exactly what gets written.
        int __structSize = this.WireByteSize;
        var __destination = new byte[__structSize];
        int __index = 0;
        this.PackWireBytes(__destination, ref __index, __structSize);
        return __destination;
    }

    /// <summary>
    /// Overload.
    /// Packs the wire bytes.
    /// </summary>
    public void PackWireBytes(byte[] __destination, ref int __index)
    {
        // The caller's array needs WireByteSize free bytes from __index. The label is UTF-8
        // encoded here for the size and again while writing.
        this.PackWireBytes(__destination, ref __index, this.WireByteSize);
    }

    /// <summary>
    /// Private.
    /// Packs the wire bytes.
    /// </summary>
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
        // The prefix is the full WireByteSize, which UnpackWireBytes uses both as its bound and as
        // the amount to advance.
        __destination[__index++] = (byte) (__structSize >> 24);
        __destination[__index++] = (byte) (__structSize >> 16);
        __destination[__index++] = (byte) (__structSize >> 8);
        __destination[__index++] = (byte) (__structSize);
        __destination[__index++] = (byte) (this.pageCodeId >> 24);
        __destination[__index++] = (byte) (this.pageCodeId >> 16);
        __destination[__index++] = (byte) (this.pageCodeId >> 8);
        __destination[__index++] = (byte) (this.pageCodeId);
        byte[] __stringBytes = System.Text.Encoding.UTF8.GetBytes(this.label);
        // The stored length includes the zero byte written after the text, which matches the
        // length − 1 decode in UnpackWireBytes.
        int __bytesLen = __stringBytes.Length + 1;
        __destination[__index++] = (byte) (__bytesLen >> 24);
        __destination[__index++] = (byte) (__bytesLen >> 16);
        __destination[__index++] = (byte) (__bytesLen >> 8);
        __destination[__index++] = (byte) (__bytesLen);
        __stringBytes.CopyTo((System.Array) __destination, __index);
        __index += __stringBytes.Length;
        __destination[__index++] = (byte) (0);
        // The enum goes out as its underlying int, high byte first, and UnpackWireBytes rebuilds
        // the same int from these four bytes.
        __destination[__index++] = (byte)(((int)this.type) >>> 24);
        __destination[__index++] = (byte)(((int)this.type) >>> 16);
        __destination[__index++] = (byte)(((int)this.type) >>> 8);
        __destination[__index++] = (byte)((int)this.type);
        __destination[__index++] = (byte) (this.priority >> 24);
        __destination[__index++] = (byte) (this.priority >> 16);
        __destination[__index++] = (byte) (this.priority >> 8);
        __destination[__index++] = (byte) (this.priority);
        __destination[__index++] = (byte) (this.timeoutSeconds >> 24);
        __destination[__index++] = (byte) (this.timeoutSeconds >> 16);
        __destination[__index++] = (byte) (this.timeoutSeconds >> 8);
        __destination[__index++] = (byte) (this.timeoutSeconds);
        __destination[__index++] = (byte) (this.preambleId >> 24);
        __destination[__index++] = (byte) (this.preambleId >> 16);
        __destination[__index++] = (byte) (this.preambleId >> 8);
        __destination[__index++] = (byte) (this.preambleId);
        __destination[__index++] = (byte) (this.playbackId >> 24);
        __destination[__index++] = (byte) (this.playbackId >> 16);
        __destination[__index++] = (byte) (this.playbackId >> 8);
        __destination[__index++] = (byte) (this.playbackId);
        // Fills the final 4 + 4 × count bytes that WireByteSize reserves for the zones.
        __PackHelper1(this.zones, __destination, ref __index);
    }

    public System.Text.Json.Nodes.JsonNode ToJson()
    {
        // type is stored as the name from ToString, and FromJson turns it back with Enum.Parse.
        // Zones become a JSON array of numbers.
        JsonObject __jObj = new JsonObject()
        {
            { "pageCodeId", (uint) this.pageCodeId }
            , { "label", this.label }
            , { "type", (string) this.type.ToString() }
            , { "priority", (uint) this.priority }
            , { "timeoutSeconds", (uint) this.timeoutSeconds }
            , { "preambleId", (uint) this.preambleId }
            , { "playbackId", (uint) this.playbackId }
            , { "zones", __ToJsonHelper1(this.zones) }
        };

        return __jObj;
    }

    public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
    {
        // Every key is required. The explicit JsonNode casts fail when a key is absent or its
        // value is of another kind.
        this.pageCodeId = (uint) (uint) jvalue["pageCodeId"];
        this.label = (string) jvalue["label"];
        // Enum.Parse accepts the member name that ToJson writes. It also accepts a number string,
        // which ToString produces for a value with no named member.
        this.type = (PageType) System.Enum.Parse(typeof(PageType), jvalue["type"].ToString());
        this.priority = (uint) (uint) jvalue["priority"];
        this.timeoutSeconds = (uint) (uint) jvalue["timeoutSeconds"];
        this.preambleId = (uint) (uint) jvalue["preambleId"];
        this.playbackId = (uint) (uint) jvalue["playbackId"];
        // Zones are appended to the current list rather than replacing it.
        __FromJsonHelper1((JsonNode) jvalue["zones"], (List<uint>) this.zones);
    }

    private JsonNode __ToJsonHelper1(List<uint> __member)
    {
        var __jArray = new JsonArray();
        foreach (var __element in __member)
        {
            __jArray.Add(__element);
        }

        return __jArray;
    }

    private void __FromJsonHelper1(JsonNode jvalue, List<uint> __l)
    {
        // The node must be a JSON array, and each element is cast to uint.
        foreach (JsonNode __jelement in (JsonArray) jvalue)
        {
            __l.Add((uint) __jelement);
        }
    }

    private void __PackHelper1(List<uint> __member, byte[] __destination, ref int __index)
    {
        // The count is written big-endian from the list's int Count, and the reader takes it back
        // as a uint.
        int __memberSize = __member.Count;
        __destination[__index++] = (byte) (__memberSize >> 24);
        __destination[__index++] = (byte) (__memberSize >> 16);
        __destination[__index++] = (byte) (__memberSize >> 8);
        __destination[__index++] = (byte) (__memberSize);
        foreach (var __element in __member)
        {
            __destination[__index++] = (byte) (__element >> 24);
            __destination[__index++] = (byte) (__element >> 16);
            __destination[__index++] = (byte) (__element >> 8);
            __destination[__index++] = (byte) (__element);
        }
    }


    /// <summary>
    /// Compares one PageCode to another.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if (__otherObj == null)
        {
            return false;
        }

        PageCode __item1 = this;
        // An argument that is not a PageCode makes this cast throw rather than return false.
        PageCode __item2 = (PageCode) __otherObj;
        if (__item1.pageCodeId != __item2.pageCodeId)
        {
            return false;
        }

        // String != compares content ordinally, so labels that differ only in case are unequal.
        if (__item1.label != __item2.label)
        {
            return false;
        }

        if (__item1.type != __item2.type)
        {
            return false;
        }

        if (__item1.priority != __item2.priority)
        {
            return false;
        }

        if (__item1.timeoutSeconds != __item2.timeoutSeconds)
        {
            return false;
        }

        if (__item1.preambleId != __item2.preambleId)
        {
            return false;
        }

        if (__item1.playbackId != __item2.playbackId)
        {
            return false;
        }

        if (!this.__CompareHelper1((List<uint>) __item1.zones, (List<uint>) __item2.zones))
        {
            return false;
        }

        return true;
    }

    private bool __CompareHelper1(IEnumerable<uint> __item1, IEnumerable<uint> __item2)
    {
        // Comparing counts first ensures __enumerator2 has an element for every step of
        // __enumerator1, so its unchecked MoveNext never runs past the end. The same values in a
        // different order compare unequal.
        if (__item1.Count() != __item2.Count())
        {
            return false;
        }

        var __enumerator1 = __item1.GetEnumerator();
        var __enumerator2 = __item2.GetEnumerator();
        while (__enumerator1.MoveNext())
        {
            __enumerator2.MoveNext();
            {
                uint __element1 = __enumerator1.Current;
                uint __element2 = __enumerator2.Current;
                if (__element1 != __element2)
                {
                    return false;
                }
            }
        }

        return true;
    }
}
