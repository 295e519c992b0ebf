/*
 * Converts a memory-read request between a fixed 20-byte big-endian wire record, a JSON object and
 * four unsigned fields. The record is a 4-byte length that counts itself, then startAddress,
 * offset, countDWords and stride as 4-byte unsigned values in that order. Packing always writes
 * all four. Unpacking reads them in the same order and accepts a shorter record that ends on a
 * field boundary, leaving the unread fields at their previous values. ToJson and FromJson use the
 * field names as keys, and ValueEquals compares all four.
 */
using System.Buffers.Binary;
using System.Text.Json;
using System.Text.Json.Nodes;

#nullable enable

namespace Welvitec.CmdPipe.BOA2.DSP
{
public sealed class ReadMemPayload  : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
    uint startAddress;
    uint offset;
    uint countDWords;
    uint stride;

    public ReadMemPayload()
    {
        startAddress = 0U;
        offset = 0U;
        countDWords = 0U;
        stride = 0U;
    }


    public uint StartAddress
    {
        get { return startAddress; }
        set { startAddress = value; }
    }



    public uint Offset
    {
        get { return offset; }
        set { offset = value; }
    }



    public uint CountDWords
    {
        get { return countDWords; }
        set { countDWords = value; }
    }



    public uint Stride
    {
        get { return stride; }
        set { stride = value; }
    }


    /// <summary>
    /// The length prefix plus four 4-byte fields, which is always 20.
    /// </summary>
    public int WireByteSize
    {
        get
        {
            return 4 + 4 + 4 + 4 + 4;
        }
    }



    public bool SizeIsConstant
    {
        get { return true; }
    }



    public System.Type ValueType()
    {
        return typeof(ReadMemPayload);
    }



    public object AsValue()
    {
        return this;
    }



    /// <summary>
    /// Unpacks from offset 0 with the array length as the limit, dropping the updated index.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes)
    {
        int __startIndex = 0;
        return UnpackWireBytes(__wireBytes, ref __startIndex, __wireBytes.Length);
    }



    /// <summary>
    /// Reads one record at __index within __indexLimit and on success moves __index forward by the
    /// declared length, skipping any bytes after stride inside that length. Fields read before a
    /// failure stay overwritten.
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
            // A declared length of 4 or less, or one that runs past the limit, fails; e.g. with
            // __index 8 and __indexLimit 20, any length above 12 is rejected.
            if (__structSize <= 4 || __index + __structSize > __indexLimit)
            {
                __ret = false;
            }
            else
            {
                __indexLimit = __index + __structSize;
                if (__currentIndex + 4 > __indexLimit)
                {
                    // Lengths 5 to 7 reach this check and fail, since 1 to 3 bytes cannot hold
                    // startAddress. At each later check a record ending exactly on a field
                    // boundary returns true and keeps the rest; e.g. a length of 12 reads only
                    // startAddress and offset.
                    __ret = (__currentIndex == __indexLimit);
                }
                else
                {
                    startAddress = BinaryPrimitives.ReadUInt32BigEndian(__wireBytes.AsSpan(__currentIndex));
                    __currentIndex += 4;
                    if (__currentIndex + 4 > __indexLimit)
                    {
                        __ret = (__currentIndex == __indexLimit);
                    }
                    else
                    {
                        offset = BinaryPrimitives.ReadUInt32BigEndian(__wireBytes.AsSpan(__currentIndex));
                        __currentIndex += 4;
                        if (__currentIndex + 4 > __indexLimit)
                        {
                            __ret = (__currentIndex == __indexLimit);
                        }
                        else
                        {
                            countDWords = BinaryPrimitives.ReadUInt32BigEndian(__wireBytes.AsSpan(__currentIndex));
                            __currentIndex += 4;
                            if (__currentIndex + 4 > __indexLimit)
                            {
                                __ret = (__currentIndex == __indexLimit);
                            }
                            else
                            {
                                stride = BinaryPrimitives.ReadUInt32BigEndian(__wireBytes.AsSpan(__currentIndex));
                                __currentIndex += 4;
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
    /// Allocates 20 bytes and packs from offset 0.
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
    /// Writes into a caller-owned buffer at __index and advances it by 20. AsSpan throws
    /// ArgumentOutOfRangeException when fewer than 20 bytes remain, after the slots that fit have
    /// been written.
    /// </summary>
    public void PackWireBytes(byte[] __destination, ref int __index)
    {
        PackWireBytes(__destination, ref __index, WireByteSize);
    }



    /// <summary>
    /// Emits __structSize as the length prefix and then the fields in the order UnpackWireBytes
    /// reads them.
    /// </summary>
    void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
        BinaryPrimitives.WriteInt32BigEndian(__destination.AsSpan(__index, 4), __structSize);
        __index += 4;
        BinaryPrimitives.WriteUInt32BigEndian(__destination.AsSpan(__index, 4), startAddress);
        __index += 4;
        BinaryPrimitives.WriteUInt32BigEndian(__destination.AsSpan(__index, 4), offset);
        __index += 4;
        BinaryPrimitives.WriteUInt32BigEndian(__destination.AsSpan(__index, 4), countDWords);
        __index += 4;
        BinaryPrimitives.WriteUInt32BigEndian(__destination.AsSpan(__index, 4), stride);
        __index += 4;
    }



    public System.Text.Json.Nodes.JsonNode ToJson()
    {
        var __jsonValue = new System.Text.Json.Nodes.JsonObject();
        __jsonValue.Add("startAddress", startAddress);
        __jsonValue.Add("offset", offset);
        __jsonValue.Add("countDWords", countDWords);
        __jsonValue.Add("stride", stride);
        return __jsonValue;
    }



    /// <summary>
    /// Overwrites each field from the matching key written by ToJson, converting the node to uint.
    /// </summary>
    public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
    {
        startAddress = (uint)jvalue["startAddress"];
        offset = (uint)jvalue["offset"];
        countDWords = (uint)jvalue["countDWords"];
        stride = (uint)jvalue["stride"];
    }



    /// <summary>
    /// Null gives false, and a different payload type throws InvalidCastException at the cast.
    /// Otherwise all four fields must match.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if (__otherObj == null)
        {
            return false;
        }
        var __repack1 = (ReadMemPayload)__otherObj;
        if (!(startAddress == __repack1.startAddress))
        {
            return false;
        }
        if (!(offset == __repack1.offset))
        {
            return false;
        }
        if (!(countDWords == __repack1.countDWords))
        {
            return false;
        }
        if (!(stride == __repack1.stride))
        {
            return false;
        }
        return true;
    }

}



}
