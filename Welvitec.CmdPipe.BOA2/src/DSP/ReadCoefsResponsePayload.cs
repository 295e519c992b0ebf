/*
 * Converts a read-coefficients response, a variable-length list of 32-bit coefficient words,
 * between a big-endian wire record, a JSON object and an in-memory list. The record is a 4-byte
 * length that counts itself, a 4-byte element count, and 4 bytes per element. The list is created
 * once and exposed live through Coefs. Unpacking and FromJson append to it and packing reads it,
 * so its current contents decide both WireByteSize and the bytes written.
 */
using System.Buffers.Binary;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Collections;
using System.Collections.Generic;

#nullable enable

namespace Welvitec.CmdPipe.BOA2.DSP
{
public sealed class ReadCoefsResponsePayload  : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
    readonly System.Collections.Generic.List<uint> coefs;

    public ReadCoefsResponsePayload()
    {
        coefs = new System.Collections.Generic.List<uint>();
    }


    public System.Collections.Generic.List<uint> Coefs
    {
        get { return coefs; }
    }


    /// <summary>
    /// Length prefix plus count word plus 4 bytes per coefficient; 5 coefs give 4 + 4 + 20 = 28,
    /// and an empty list gives 8.
    /// </summary>
    public int WireByteSize
    {
        get
        {
            return 4 + (4 + (coefs.Count*4));
        }
    }



    public bool SizeIsConstant
    {
        get { return false; }
    }



    public System.Type ValueType()
    {
        return typeof(ReadCoefsResponsePayload);
    }



    public object AsValue()
    {
        return this;
    }



    public bool UnpackWireBytes(byte[] __wireBytes)
    {
        int __startIndex = 0;
        return UnpackWireBytes(__wireBytes, ref __startIndex, __wireBytes.Length);
    }



    /// <summary>
    /// Reads one record at __index without passing __indexLimit, and on success advances __index by
    /// the declared length, so bytes after the last element but inside that length are skipped. A
    /// length of 5 to 7 passes the first checks but fails in the helper because the count word does
    /// not fit.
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
            // The length must exceed 4 and fit within the caller's limit; after this the limit is
            // narrowed to the record end, so the helper cannot read into the next record.
            if (__structSize <= 4 || __index + __structSize > __indexLimit)
            {
                __ret = false;
            }
            else
            {
                __indexLimit = __index + __structSize;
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
        if (__ret)
        {
            __index = __index + __structSize;
        }
        return __ret;
    }



    public byte[] PackWireBytes()
    {
        int __capacity = WireByteSize;
        var __wireBytes = new byte [__capacity];
        int __index = 0;
        PackWireBytes(__wireBytes, ref __index, __capacity);
        return __wireBytes;
    }



    public void PackWireBytes(byte[] __destination, ref int __index)
    {
        PackWireBytes(__destination, ref __index, WireByteSize);
    }



    void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
        BinaryPrimitives.WriteInt32BigEndian(__destination.AsSpan(__index, 4), __structSize);
        __index += 4;
        __PackHelper1(coefs, __destination, ref __index);
    }



    public System.Text.Json.Nodes.JsonNode ToJson()
    {
        var __jsonValue = new System.Text.Json.Nodes.JsonObject();
        __jsonValue.Add("coefs", __ToJsonHelper1(coefs));
        return __jsonValue;
    }



    public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
    {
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
    /// Requires the node to be a JsonArray and appends each element as a uint, so existing
    /// coefficients stay ahead of the new ones.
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
    /// Null returns false, and a different payload type throws InvalidCastException at the cast.
    /// Otherwise the two lists must match in length and order.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if (__otherObj == null)
        {
            return false;
        }
        var __repack1 = (ReadCoefsResponsePayload)__otherObj;
        if (!__CompareHelper1(coefs, __repack1.coefs))
        {
            return false;
        }
        return true;
    }



    /// <summary>
    /// Reads a uint count and then that many uint words, returning false as soon as one would cross
    /// __indexLimit; words read before that point stay in the list. For example, a record length of
    /// 16 holds the count and 2 words, so a count of 3 appends 2 entries and then fails.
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
    /// Writes the count as a signed 32-bit value, which is read back as unsigned, and then each
    /// coefficient in list order; the destination needs 4 + 4 × Count bytes from __index.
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
    /// Returns false at the first unequal pair or when either sequence is longer; [4, 5] against
    /// [4] fails when the second list has no second element to move to.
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
