/*
 * Converts a ramp-coefficients request between a big-endian wire record, a JSON object and
 * in-memory fields. The wire record starts with a 4-byte length that counts itself. Five 4-byte
 * values follow in fixed order: partitionId, handle, coefGroupIdx, offsetIdx and stride. Then come
 * a 4-byte count and that many 4-byte coefficient words. PackWireBytes and UnpackWireBytes must
 * agree on this order, and the private helpers handle the variable-length coefficient list for
 * packing, unpacking, JSON and comparison. The coefs list is created once and handed out through
 * Coefs, so both unpacking and FromJson add to whatever it already holds.
 */
using System.Buffers.Binary;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Collections;
using System.Collections.Generic;

#nullable enable

namespace Welvitec.CmdPipe.BOA2.DSP
{
public sealed class RampCoefsRequestPayload  : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
    int partitionId;
    int handle;
    int coefGroupIdx;
    int offsetIdx;
    uint stride;
    /// <summary>
    /// Created once in the constructor and never replaced; callers fill or clear it through Coefs,
    /// and the unpack and JSON helpers append to it.
    /// </summary>
    readonly System.Collections.Generic.List<uint> coefs;

    public RampCoefsRequestPayload()
    {
        partitionId = 0;
        handle = 0;
        coefGroupIdx = 0;
        offsetIdx = 0;
        stride = 0U;
        coefs = new System.Collections.Generic.List<uint>();
    }


    public int PartitionId
    {
        get { return partitionId; }
        set { partitionId = value; }
    }



    public int Handle
    {
        get { return handle; }
        set { handle = value; }
    }



    public int CoefGroupIdx
    {
        get { return coefGroupIdx; }
        set { coefGroupIdx = value; }
    }



    public int OffsetIdx
    {
        get { return offsetIdx; }
        set { offsetIdx = value; }
    }



    public uint Stride
    {
        get { return stride; }
        set { stride = value; }
    }



    /// <summary>
    /// Returns the live list rather than a copy, so changes made through it show up in WireByteSize
    /// and in the next pack.
    /// </summary>
    public System.Collections.Generic.List<uint> Coefs
    {
        get { return coefs; }
    }


    /// <summary>
    /// Six 4-byte words (the length prefix plus five scalar fields), plus the 4-byte element count,
    /// plus 4 bytes per coefficient; with 3 coefs this is 24 + 4 + 12 = 40. This value is written
    /// as the length prefix, so it must match what PackWireBytes actually emits.
    /// </summary>
    public int WireByteSize
    {
        get
        {
            return 4 + 4 + 4 + 4 + 4 + 4 + (4 + (coefs.Count*4));
        }
    }



    /// <summary>
    /// False because the coefficient list makes the record length vary with Coefs.Count.
    /// </summary>
    public bool SizeIsConstant
    {
        get { return false; }
    }



    public System.Type ValueType()
    {
        return typeof(RampCoefsRequestPayload);
    }



    public object AsValue()
    {
        return this;
    }



    /// <summary>
    /// Treats the whole array from offset 0 as the input; only success is reported and the advanced
    /// index is discarded.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes)
    {
        int __startIndex = 0;
        return UnpackWireBytes(__wireBytes, ref __startIndex, __wireBytes.Length);
    }



    /// <summary>
    /// Reads one record starting at __index without reading past __indexLimit. On success __index
    /// advances by the declared record length, not by the bytes read, so unknown trailing bytes
    /// inside the record are skipped. Fields are assigned as they are read, so a false return can
    /// leave earlier fields already overwritten.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
        int __currentIndex = __index;
        int __structSize = 0;
        bool __ret = true;
        if (__currentIndex + 4 > __indexLimit)
        {
            __ret = false;
        }
        else
        {
            __structSize = BinaryPrimitives.ReadInt32BigEndian(__wireBytes.AsSpan(__currentIndex));
            __currentIndex += 4;
            // The length must cover more than its own 4 bytes and fit before the caller's limit;
            // e.g. at __index 10 with a limit of 50, a length of 48 is rejected because 10 + 48 >
            // 50.
            if (__structSize <= 4 || __index + __structSize > __indexLimit)
            {
                __ret = false;
            }
            else
            {
                // From here the limit is the end of this record, so no field read crosses into
                // whatever follows it.
                __indexLimit = __index + __structSize;
                if (__currentIndex + 4 > __indexLimit)
                {
                    // Each check of this form accepts a record that ends exactly on a field
                    // boundary and leaves the later fields at their previous values. It rejects a
                    // record that ends with 1 to 3 leftover bytes; lengths 5 to 7 reach this first
                    // check and fail.
                    __ret = (__currentIndex == __indexLimit);
                }
                else
                {
                    partitionId = BinaryPrimitives.ReadInt32BigEndian(__wireBytes.AsSpan(__currentIndex));
                    __currentIndex += 4;
                    if (__currentIndex + 4 > __indexLimit)
                    {
                        // A length of 8 reaches this point with only partitionId read, and returns
                        // true because 8 == 8.
                        __ret = (__currentIndex == __indexLimit);
                    }
                    else
                    {
                        handle = BinaryPrimitives.ReadInt32BigEndian(__wireBytes.AsSpan(__currentIndex));
                        __currentIndex += 4;
                        if (__currentIndex + 4 > __indexLimit)
                        {
                            __ret = (__currentIndex == __indexLimit);
                        }
                        else
                        {
                            coefGroupIdx = BinaryPrimitives.ReadInt32BigEndian(__wireBytes.AsSpan(__currentIndex));
                            __currentIndex += 4;
                            if (__currentIndex + 4 > __indexLimit)
                            {
                                __ret = (__currentIndex == __indexLimit);
                            }
                            else
                            {
                                offsetIdx = BinaryPrimitives.ReadInt32BigEndian(__wireBytes.AsSpan(__currentIndex));
                                __currentIndex += 4;
                                if (__currentIndex + 4 > __indexLimit)
                                {
                                    __ret = (__currentIndex == __indexLimit);
                                }
                                else
                                {
                                    stride = BinaryPrimitives.ReadUInt32BigEndian(__wireBytes.AsSpan(__currentIndex));
                                    __currentIndex += 4;
                                    // A record of exactly 24 bytes carries no coefficient count
                                    // and leaves Coefs untouched; otherwise the count and entries
                                    // must be present, and they are appended to the list rather
                                    // than replacing it.
                                    if (__currentIndex == __indexLimit)
                                    {
                                        __ret = true;
                                    }
                                    else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, coefs))
                                    {
                                        __ret = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        if (__ret)
        {
            __index = __index + __structSize;
        }
        return __ret;
    }



    /// <summary>
    /// Allocates exactly WireByteSize bytes and fills them from offset 0, so the array length
    /// equals the record's length prefix.
    /// </summary>
    public byte[] PackWireBytes()
    {
        int __capacity = WireByteSize;
        var __wireBytes = new byte [__capacity];
        int __index = 0;
        PackWireBytes(__wireBytes, ref __index, __capacity);
        return __wireBytes;
    }



    /// <summary>
    /// Writes into a caller-owned buffer at __index and advances __index past the record. The
    /// caller must leave WireByteSize bytes free, because AsSpan throws ArgumentOutOfRangeException
    /// when a 4-byte slot runs past the array end.
    /// </summary>
    public void PackWireBytes(byte[] __destination, ref int __index)
    {
        PackWireBytes(__destination, ref __index, WireByteSize);
    }



    /// <summary>
    /// Writes __structSize as the length prefix, then each field in the order UnpackWireBytes reads
    /// them, then the coefficient list; both public overloads pass WireByteSize here.
    /// </summary>
    void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
        BinaryPrimitives.WriteInt32BigEndian(__destination.AsSpan(__index, 4), __structSize);
        __index += 4;
        BinaryPrimitives.WriteInt32BigEndian(__destination.AsSpan(__index, 4), partitionId);
        __index += 4;
        BinaryPrimitives.WriteInt32BigEndian(__destination.AsSpan(__index, 4), handle);
        __index += 4;
        BinaryPrimitives.WriteInt32BigEndian(__destination.AsSpan(__index, 4), coefGroupIdx);
        __index += 4;
        BinaryPrimitives.WriteInt32BigEndian(__destination.AsSpan(__index, 4), offsetIdx);
        __index += 4;
        BinaryPrimitives.WriteUInt32BigEndian(__destination.AsSpan(__index, 4), stride);
        __index += 4;
        __PackHelper1(coefs, __destination, ref __index);
    }



    /// <summary>
    /// Builds a flat JSON object keyed by the field names, with coefs as a number array; FromJson
    /// reads back the same keys.
    /// </summary>
    public System.Text.Json.Nodes.JsonNode ToJson()
    {
        var __jsonValue = new System.Text.Json.Nodes.JsonObject();
        __jsonValue.Add("partitionId", partitionId);
        __jsonValue.Add("handle", handle);
        __jsonValue.Add("coefGroupIdx", coefGroupIdx);
        __jsonValue.Add("offsetIdx", offsetIdx);
        __jsonValue.Add("stride", stride);
        __jsonValue.Add("coefs", __ToJsonHelper1(coefs));
        return __jsonValue;
    }



    /// <summary>
    /// Overwrites each scalar field from its key and appends the coefs array to the existing list,
    /// so coefficients already in the list stay in front of the new ones.
    /// </summary>
    public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
    {
        partitionId = (int)jvalue["partitionId"];
        handle = (int)jvalue["handle"];
        coefGroupIdx = (int)jvalue["coefGroupIdx"];
        offsetIdx = (int)jvalue["offsetIdx"];
        stride = (uint)jvalue["stride"];
        __FromJsonHelper1(jvalue["coefs"], coefs);
    }



    System.Text.Json.Nodes.JsonNode __ToJsonHelper1(System.Collections.Generic.List<uint> __member)
    {
        var __jsonValue = new System.Text.Json.Nodes.JsonArray();
        foreach (var __entry in __member)
        {
            __jsonValue.Add(__entry);
        }
        return __jsonValue;
    }



    /// <summary>
    /// The cast requires the coefs node to be a JsonArray; each element is converted to uint and
    /// appended in array order.
    /// </summary>
    void __FromJsonHelper1(System.Text.Json.Nodes.JsonNode jvalue, System.Collections.Generic.List<uint> __l)
    {
        var __jsonArray = (System.Text.Json.Nodes.JsonArray)jvalue;
        foreach (var jsonValue in __jsonArray)
        {
            var __seqentry = (uint)jsonValue;
            __l.Add(__seqentry);
        }
    }



    /// <summary>
    /// A null argument returns false. Any other argument is cast to this type, so a different
    /// payload class throws InvalidCastException rather than returning false. Coefficients must
    /// match in both order and count.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if (__otherObj == null)
        {
            return false;
        }
        var __repack1 = (RampCoefsRequestPayload)__otherObj;
        if (!(partitionId == __repack1.partitionId))
        {
            return false;
        }
        if (!(handle == __repack1.handle))
        {
            return false;
        }
        if (!(coefGroupIdx == __repack1.coefGroupIdx))
        {
            return false;
        }
        if (!(offsetIdx == __repack1.offsetIdx))
        {
            return false;
        }
        if (!(stride == __repack1.stride))
        {
            return false;
        }
        if (!__CompareHelper1(coefs, __repack1.coefs))
        {
            return false;
        }
        return true;
    }



    /// <summary>
    /// Reads a uint element count, then that many big-endian uint words, never reading past
    /// __indexLimit. If the count promises more words than remain, it returns false after appending
    /// the ones it did read; e.g. a count of 5 with 12 bytes left adds 3 entries before failing.
    /// Bytes after the last element are left unread.
    /// </summary>
    bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, System.Collections.Generic.List<uint> __sequenceList)
    {
        bool __success = true;
        uint __seqCount;
        if (__currentIndex + 4 > __indexLimit)
        {
            return false;
        }
        __seqCount = BinaryPrimitives.ReadUInt32BigEndian(__wireBytes.AsSpan(__currentIndex));
        __currentIndex += 4;
        for (var __counter1 = 0; __counter1 < __seqCount; ++ __counter1)
        {
            if (__currentIndex + 4 > __indexLimit)
            {
                return false;
            }
            var __entry = BinaryPrimitives.ReadUInt32BigEndian(__wireBytes.AsSpan(__currentIndex));
            __currentIndex += 4;
            __sequenceList.Add(__entry);
        }
        return __success;
    }



    /// <summary>
    /// Writes Count as a signed 32-bit value, which the unpack helper reads back as unsigned,
    /// followed by each element in list order.
    /// </summary>
    void __PackHelper1(System.Collections.Generic.List<uint> __member, byte[] __destination, ref int __index)
    {
        int __count = __member.Count;
        BinaryPrimitives.WriteInt32BigEndian(__destination.AsSpan(__index, 4), __count);
        __index += 4;
        foreach (var __entry in __member)
        {
            BinaryPrimitives.WriteUInt32BigEndian(__destination.AsSpan(__index, 4), __entry);
            __index += 4;
        }
    }



    /// <summary>
    /// Walks both sequences in lockstep and returns true only when they have the same length and
    /// equal elements at every position. For example, [1, 2] against [1, 2, 3] fails at the final
    /// MoveNext because the second sequence still has an element.
    /// </summary>
    bool __CompareHelper1(IEnumerable<uint> __item1, IEnumerable<uint> __item2) {
        using var __ee1 = __item1.GetEnumerator();
        using var __ee2 = __item2.GetEnumerator();
        while (__ee1.MoveNext())
        {
            if (!__ee2.MoveNext())
            {
                return false;
            }
            if (!(__ee1.Current == __ee2.Current))
            {
                return false;
            }
        }
        return !__ee2.MoveNext();
    }

}



}
