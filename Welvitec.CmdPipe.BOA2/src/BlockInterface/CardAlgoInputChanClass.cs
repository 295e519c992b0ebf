/*
 * Holds six values for one input channel record and converts them to and from a fixed 28-byte
 * big-endian wire struct and a JSON object, and compares two records field by field. The wire form
 * is a 4-byte size header followed by the six fields in declaration order, with the boolean stored
 * as a full 4-byte word. UnpackWireBytes reads in the order PackWireBytes writes. It accepts a
 * struct that ends right after any field and leaves the unread fields unchanged.
 */
using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.BlockInterface;


public sealed class CardAlgoInputChanClass : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
    /// <summary>
    /// Both enums start at their INVALID_ values, so a record unpacked from a short struct shows
    /// which of these fields were never sent.
    /// </summary>
    public CardAlgoInputChanClass()
    {
        dspCardIndex = 0;
        dspRelIndex = 0;
        bufId = 0;
        connectedToCardRawInput = false;
        type = CardAlgoInputChanType.INVALID_CARDALGOINPUTCHANTYPE;
        format = BufferDataFormatType.INVALID_BUFFERDATAFORMATTYPE;
    }

    public int DspCardIndex
    { get { return dspCardIndex; } set { dspCardIndex = value; } }

    public int DspRelIndex
    { get { return dspRelIndex; } set { dspRelIndex = value; } }

    public int BufId
    { get { return bufId; } set { bufId = value; } }

    public bool ConnectedToCardRawInput
    { get { return connectedToCardRawInput; } set { connectedToCardRawInput = value; } }

    public CardAlgoInputChanType Type
    { get { return type; } set { type = value; } }

    public BufferDataFormatType Format
    { get { return format; } set { format = value; } }

    /// <summary>
    /// The header plus six 4-byte fields is 7 × 4 = 28 bytes, whatever the values, which is why
    /// SizeIsConstant is true.
    /// </summary>
    public int WireByteSize => 4 + 4 + 4 + 4 + 4 + 4 + 4;

    public bool SizeIsConstant => true;

    public Type ValueType()
    {
        return typeof(CardAlgoInputChanClass);
    }

    public object AsValue()
    {
        return this;
    }

    public bool UnpackWireBytes(byte[] __wireBytes)
    {
        int startIndex = 0;
        return UnpackWireBytes(__wireBytes, ref startIndex, __wireBytes.Length);
    }

    /// <summary>
    /// Requires a header larger than 4 that fits before __indexLimit, then narrows the limit to the
    /// struct's end. Fewer than four bytes left before a field counts as success only when none are
    /// left. For example, a header of 16 reads dspCardIndex, dspRelIndex and bufId and returns
    /// true, leaving the last three fields as they were. A header of 18 fails after bufId, with
    /// those three already overwritten.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
        int dataIndex = __index;
        int structSize = 0;
        bool result = (dataIndex + 4 <= __indexLimit);

        if (result)
        {
            structSize = (__wireBytes[dataIndex++] << 24) | (__wireBytes[dataIndex++] << 16) | (__wireBytes[dataIndex++] << 8) | __wireBytes[dataIndex++];
            if (structSize > 4 && (__index + structSize <= __indexLimit))
            {
                __indexLimit = __index + structSize;
                if (dataIndex + 4 > __indexLimit)
                {
                    result = (dataIndex == __indexLimit);
                }
                else
                {
                    dspCardIndex = (__wireBytes[dataIndex++] << 24) | (__wireBytes[dataIndex++] << 16) | (__wireBytes[dataIndex++] << 8) | __wireBytes[dataIndex++];
                    if (dataIndex + 4 > __indexLimit)
                    {
                        result = (dataIndex == __indexLimit);
                    }
                    else
                    {
                        dspRelIndex = (__wireBytes[dataIndex++] << 24) | (__wireBytes[dataIndex++] << 16) | (__wireBytes[dataIndex++] << 8) | __wireBytes[dataIndex++];
                        if (dataIndex + 4 > __indexLimit)
                        {
                            result = (dataIndex == __indexLimit);
                        }
                        else
                        {
                            bufId = (__wireBytes[dataIndex++] << 24) | (__wireBytes[dataIndex++] << 16) | (__wireBytes[dataIndex++] << 8) | __wireBytes[dataIndex++];
                            if (dataIndex + 4 > __indexLimit)
                            {
                                result = (dataIndex == __indexLimit);
                            }
                            else
                            {
                                // The four bytes are ORed without shifting, so any nonzero byte
                                // gives true; 01 00 00 00 reads as true even though packing only
                                // ever writes 00 00 00 01 or all zeros.
                                connectedToCardRawInput = (__wireBytes[dataIndex++] | __wireBytes[dataIndex++] | __wireBytes[dataIndex++] | __wireBytes[dataIndex++]) != 0;
                                if (dataIndex + 4 > __indexLimit)
                                {
                                    result = (dataIndex == __indexLimit);
                                }
                                else
                                {
                                    // The raw int is cast to the enum without checking that it is
                                    // defined, so an unknown number is kept as is and ToJson would
                                    // write it as digits rather than as a name.
                                    type = (CardAlgoInputChanType)((__wireBytes[dataIndex++] << 24) | (__wireBytes[dataIndex++] << 16) | (__wireBytes[dataIndex++] << 8) | __wireBytes[dataIndex++]);
                                    if (dataIndex + 4 > __indexLimit)
                                    {
                                        result = (dataIndex == __indexLimit);
                                    }
                                    else
                                    {
                                        format = (BufferDataFormatType)((__wireBytes[dataIndex++] << 24) | (__wireBytes[dataIndex++] << 16) | (__wireBytes[dataIndex++] << 8) | __wireBytes[dataIndex++]);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                result = false;
            }
        }

        if (result)
        {
            // On success __index advances by the header's size, so extra bytes inside the struct
            // are skipped and the caller lands on the next struct.
            __index = __index + structSize;
        }

        return result;
    }

    /// <summary>
    /// Always returns a new 28-byte array, header included.
    /// </summary>
    public byte[] PackWireBytes()
    {
        int structSize = WireByteSize;
        var wireBytes = new byte[structSize];
        int startIndex = 0;
        PackWireBytes(wireBytes, ref startIndex, structSize);
        return wireBytes;
    }

    /// <summary>
    /// The caller needs 28 bytes of room from __index; __index ends just past the struct.
    /// </summary>
    public void PackWireBytes(byte[] __destination, ref int __index)
    {
        PackWireBytes(__destination, ref __index, WireByteSize);
    }

    void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
        __destination[__index++] = (byte)(__structSize >> 24);
        __destination[__index++] = (byte)(__structSize >> 16);
        __destination[__index++] = (byte)(__structSize >> 8);
        __destination[__index++] = (byte)__structSize;
        __destination[__index++] = (byte)(dspCardIndex >> 24);
        __destination[__index++] = (byte)(dspCardIndex >> 16);
        __destination[__index++] = (byte)(dspCardIndex >> 8);
        __destination[__index++] = (byte)dspCardIndex;
        __destination[__index++] = (byte)(dspRelIndex >> 24);
        __destination[__index++] = (byte)(dspRelIndex >> 16);
        __destination[__index++] = (byte)(dspRelIndex >> 8);
        __destination[__index++] = (byte)dspRelIndex;
        __destination[__index++] = (byte)(bufId >> 24);
        __destination[__index++] = (byte)(bufId >> 16);
        __destination[__index++] = (byte)(bufId >> 8);
        __destination[__index++] = (byte)bufId;
        // The boolean fills a 4-byte word: three zero bytes, then 1 for true or 0 for false.
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = (byte)((connectedToCardRawInput) ? 1 : 0);
        __destination[__index++] = (byte)((int)type >>> 24);
        __destination[__index++] = (byte)((int)type >>> 16);
        __destination[__index++] = (byte)((int)type >>> 8);
        __destination[__index++] = (byte)(int)type;
        __destination[__index++] = (byte)((int)format >>> 24);
        __destination[__index++] = (byte)((int)format >>> 16);
        __destination[__index++] = (byte)((int)format >>> 8);
        __destination[__index++] = (byte)(int)format;
    }

    /// <summary>
    /// The boolean becomes a JSON true or false, and the enums become their names via ToString.
    /// </summary>
    public JsonNode ToJson()
    {
        var jsonResult = new JsonObject
        {
            { nameof(dspCardIndex), dspCardIndex },
            { nameof(dspRelIndex), dspRelIndex },
            { nameof(bufId), bufId },
            { nameof(connectedToCardRawInput), connectedToCardRawInput },
            { nameof(type), type.ToString() },
            { nameof(format), format.ToString() }
        };
        return jsonResult;
    }

    /// <summary>
    /// Expects all six keys that ToJson writes. The enum strings go through Enum.Parse, which also
    /// accepts numeric strings. Fields are set in order, so a failure partway leaves the earlier
    /// ones changed.
    /// </summary>
    public void FromJson(JsonNode jvalue)
    {
        dspCardIndex = (int)jvalue[nameof(dspCardIndex)];
        dspRelIndex = (int)jvalue[nameof(dspRelIndex)];
        bufId = (int)jvalue[nameof(bufId)];
        connectedToCardRawInput = (bool)jvalue[nameof(connectedToCardRawInput)];
        type = Enum.Parse<CardAlgoInputChanType>(jvalue[nameof(type)].ToString());
        format = Enum.Parse<BufferDataFormatType>(jvalue[nameof(format)].ToString());
    }

    /// <summary>
    /// A null argument gives false; any other argument must be a CardAlgoInputChanClass, or the
    /// cast throws InvalidCastException. The method returns at the first field that differs.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if (__otherObj is null)
        {
            return false;
        }

        var otherObj = (CardAlgoInputChanClass)__otherObj;
        if (dspCardIndex != otherObj.dspCardIndex)
        {
            return false;
        }

        if (dspRelIndex != otherObj.dspRelIndex)
        {
            return false;
        }

        if (bufId != otherObj.bufId)
        {
            return false;
        }

        if (connectedToCardRawInput != otherObj.connectedToCardRawInput)
        {
            return false;
        }

        if (type != otherObj.type)
        {
            return false;
        }

        if (format != otherObj.format)
        {
            return false;
        }


        return true;
    }

    /// <summary>
    /// nameof on these fields supplies the JSON keys, so renaming one changes the format that
    /// ToJson and FromJson share.
    /// </summary>
    private int dspCardIndex;
    private int dspRelIndex;
    private int bufId;
    private bool connectedToCardRawInput;
    private CardAlgoInputChanType type;
    private BufferDataFormatType format;

}
