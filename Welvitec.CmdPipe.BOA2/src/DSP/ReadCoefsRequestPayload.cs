/*
 * Converts a read-coefficients request between a fixed 28-byte big-endian wire record, a JSON
 * object and in-memory fields. The record is a 4-byte length that counts itself, followed by six
 * 4-byte values in fixed order: partitionId, handle, coefGroupIdx, offsetIdx, stride and numCoefs.
 * Packing writes all six. Unpacking reads them in the same order but accepts a shorter record that
 * ends on a field boundary, leaving the unread fields unchanged. JSON uses the field names as
 * keys, and ValueEquals compares all six fields.
 */
using System.Buffers.Binary;
using System.Text.Json;
using System.Text.Json.Nodes;

#nullable enable

namespace Welvitec.CmdPipe.BOA2.DSP
{
public sealed class ReadCoefsRequestPayload  : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
    int partitionId;
    int handle;
    int coefGroupIdx;
    int offsetIdx;
    uint stride;
    uint numCoefs;

    public ReadCoefsRequestPayload()
    {
        partitionId = 0;
        handle = 0;
        coefGroupIdx = 0;
        offsetIdx = 0;
        stride = 0U;
        numCoefs = 0U;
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



    public uint NumCoefs
    {
        get { return numCoefs; }
        set { numCoefs = value; }
    }


    /// <summary>
    /// Seven 4-byte words, the length prefix plus the six fields, which is always 28.
    /// </summary>
    public int WireByteSize
    {
        get
        {
            return 4 + 4 + 4 + 4 + 4 + 4 + 4;
        }
    }



    /// <summary>
    /// True because every field is a fixed-width 4-byte value.
    /// </summary>
    public bool SizeIsConstant
    {
        get { return true; }
    }



    public System.Type ValueType()
    {
        return typeof(ReadCoefsRequestPayload);
    }



    public object AsValue()
    {
        return this;
    }



    /// <summary>
    /// Unpacks from offset 0 using the whole array as the limit; the updated index is discarded.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes)
    {
        int __startIndex = 0;
        return UnpackWireBytes(__wireBytes, ref __startIndex, __wireBytes.Length);
    }



    /// <summary>
    /// Reads one record at __index within __indexLimit, assigning each field as soon as its 4 bytes
    /// are available, and on success advances __index by the declared length. A false return can
    /// leave the fields read before the failure already overwritten.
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
            // Rejects a length of 4 or less, or one that would run past the caller's limit; e.g.
            // with __index 0 and 20 bytes available, a declared length of 28 fails here.
            if (__structSize <= 4 || __index + __structSize > __indexLimit)
            {
                __ret = false;
            }
            else
            {
                // Narrows the limit to the record end, so the field reads stop there even when the
                // buffer holds more data.
                __indexLimit = __index + __structSize;
                if (__currentIndex + 4 > __indexLimit)
                {
                    // Each check of this form accepts a record that ends exactly at the current
                    // field boundary and leaves the later fields at their previous values. It
                    // rejects a record that ends with 1 to 3 leftover bytes; lengths 5 to 7 reach
                    // this first check and fail.
                    __ret = (__currentIndex == __indexLimit);
                }
                else
                {
                    partitionId = BinaryPrimitives.ReadInt32BigEndian(__wireBytes.AsSpan(__currentIndex));
                    __currentIndex += 4;
                    if (__currentIndex + 4 > __indexLimit)
                    {
                        __ret = (__currentIndex == __indexLimit);
                    }
                    else
                    {
                        handle = BinaryPrimitives.ReadInt32BigEndian(__wireBytes.AsSpan(__currentIndex));
                        __currentIndex += 4;
                        if (__currentIndex + 4 > __indexLimit)
                        {
                            // A length of 12 ends here with partitionId and handle read, and
                            // returns true. A length of 14 also reaches this check and fails
                            // because 12 + 4 > 14 and 12 != 14.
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
                                    if (__currentIndex + 4 > __indexLimit)
                                    {
                                        __ret = (__currentIndex == __indexLimit);
                                    }
                                    else
                                    {
                                        // Any bytes after numCoefs within the declared length are
                                        // not read, but __index still moves past them.
                                        numCoefs = BinaryPrimitives.ReadUInt32BigEndian(__wireBytes.AsSpan(__currentIndex));
                                        __currentIndex += 4;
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
    /// Allocates exactly 28 bytes and packs from offset 0.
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
    /// Writes into a caller-owned buffer at __index, which needs 28 free bytes from there. AsSpan
    /// throws ArgumentOutOfRangeException if a slot runs past the end, after the slots that fit
    /// have already been written.
    /// </summary>
    public void PackWireBytes(byte[] __destination, ref int __index)
    {
        PackWireBytes(__destination, ref __index, WireByteSize);
    }



    /// <summary>
    /// Writes the length prefix and then the six fields in the order UnpackWireBytes expects,
    /// advancing __index by 4 after each.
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
        BinaryPrimitives.WriteUInt32BigEndian(__destination.AsSpan(__index, 4), numCoefs);
        __index += 4;
    }



    public System.Text.Json.Nodes.JsonNode ToJson()
    {
        var __jsonValue = new System.Text.Json.Nodes.JsonObject();
        __jsonValue.Add("partitionId", partitionId);
        __jsonValue.Add("handle", handle);
        __jsonValue.Add("coefGroupIdx", coefGroupIdx);
        __jsonValue.Add("offsetIdx", offsetIdx);
        __jsonValue.Add("stride", stride);
        __jsonValue.Add("numCoefs", numCoefs);
        return __jsonValue;
    }



    /// <summary>
    /// Reads the six keys written by ToJson, converting each node to the field's signed or unsigned
    /// type and overwriting the field.
    /// </summary>
    public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
    {
        partitionId = (int)jvalue["partitionId"];
        handle = (int)jvalue["handle"];
        coefGroupIdx = (int)jvalue["coefGroupIdx"];
        offsetIdx = (int)jvalue["offsetIdx"];
        stride = (uint)jvalue["stride"];
        numCoefs = (uint)jvalue["numCoefs"];
    }



    /// <summary>
    /// A null argument returns false. Any other argument is cast to this type, so a different
    /// payload class throws InvalidCastException. All six fields must be equal.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if (__otherObj == null)
        {
            return false;
        }
        var __repack1 = (ReadCoefsRequestPayload)__otherObj;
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
        if (!(numCoefs == __repack1.numCoefs))
        {
            return false;
        }
        return true;
    }

}



}
