/*
 * Holds ten values for one port record and converts them between a big-endian wire struct and a
 * JSON object, and compares two records field by field. The wire form is a 4-byte total-size
 * header, four 4-byte fields, a length-prefixed zero-terminated UTF-8 name, then five more 4-byte
 * fields. Because the name's byte count varies, WireByteSize must be computed from the current
 * name before packing. UnpackWireBytes reads the fields in the same order PackWireBytes writes
 * them, and accepts a struct that ends cleanly after any field. ToJson and FromJson use the
 * private field names as keys.
 */
using System;
using System.Text;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.BlockInterface;

using AVPortType = AVBlockCommon.AVPortType;

public sealed class AVPortClass : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
    /// <summary>
    /// Sets the name to an empty string rather than null, so WireByteSize and PackWireBytes can
    /// encode it at once; a wire struct that stops early leaves these defaults in every field it
    /// does not carry.
    /// </summary>
    public AVPortClass()
    {
        chanIndex = 0;
        portType = AVPortType.INVALID_AVPORTTYPE;
        portIndex = 0;
        sourceDeviceId = 0;
        sourceClassName = string.Empty;
        sourceClassCode = 0;
        sourceInstanceNum = 0;
        sourceOutputChanIndex = 0;
        sourceOutputPortType = AVPortType.INVALID_AVPORTTYPE;
        sourceOutputPortIndex = 0;
    }

    public int ChanIndex
    { get { return chanIndex; } set { chanIndex = value; } }

    public AVPortType PortType
    { get { return portType; } set { portType = value; } }

    public int PortIndex
    { get { return portIndex; } set { portIndex = value; } }

    public uint SourceDeviceId
    { get { return sourceDeviceId; } set { sourceDeviceId = value; } }

    public string SourceClassName
    { get { return sourceClassName; } set { sourceClassName = value; } }

    public uint SourceClassCode
    { get { return sourceClassCode; } set { sourceClassCode = value; } }

    public uint SourceInstanceNum
    { get { return sourceInstanceNum; } set { sourceInstanceNum = value; } }

    public int SourceOutputChanIndex
    { get { return sourceOutputChanIndex; } set { sourceOutputChanIndex = value; } }

    public AVPortType SourceOutputPortType
    { get { return sourceOutputPortType; } set { sourceOutputPortType = value; } }

    public int SourceOutputPortIndex
    { get { return sourceOutputPortIndex; } set { sourceOutputPortIndex = value; } }

    /// <summary>
    /// The size is the 4-byte header, four 4-byte fields, a 4-byte name length, the UTF-8 name
    /// bytes plus one terminator byte, and five 4-byte fields, so it comes to 45 plus the name's
    /// encoded byte count. For example, "abc" gives 48 and an empty name gives 45. The name is
    /// encoded rather than measured with Length because a non-ASCII character takes more than one
    /// byte.
    /// </summary>
    public int WireByteSize => 4 + 4 + 4 + 4 + 4 + 4 + Encoding.UTF8.GetBytes(sourceClassName).Length + 1 + 4 + 4 + 4 + 4 + 4;

    /// <summary>
    /// False because the total changes with the encoded length of sourceClassName.
    /// </summary>
    public bool SizeIsConstant => false;

    public Type ValueType()
    {
        return typeof(AVPortClass);
    }

    public object AsValue()
    {
        // Returns this same instance, so changes made through the returned object change this
        // record.
        return this;
    }

    /// <summary>
    /// Parses from offset 0 with the whole array as the limit; the advanced index is dropped, so
    /// only success or failure reaches the caller.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes)
    {
        int startIndex = 0;
        return UnpackWireBytes(__wireBytes, ref startIndex, __wireBytes.Length);
    }

    /// <summary>
    /// Reads one struct starting at __index without reading past __indexLimit. It returns false and
    /// leaves __index unchanged when the header is cut off, the size is 4 or less, the size runs
    /// past the limit, a field is cut off partway, or the name runs past the struct. Fields read
    /// before such a failure keep their new values. On success, __index moves by the header's size
    /// rather than by the bytes actually read, so any extra bytes inside the struct are skipped.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
        int dataIndex = __index;
        int structSize = 0;
        bool result = (dataIndex + 4 <= __indexLimit);

        if (result)
        {
            // Big-endian: the first byte is the most significant, so bytes 00 00 00 30 give 48.
            // The result is a signed int, so a first byte of 0x80 or more makes it negative, and
            // the check below then rejects it.
            structSize = (__wireBytes[dataIndex++] << 24) | (__wireBytes[dataIndex++] << 16) | (__wireBytes[dataIndex++] << 8) | __wireBytes[dataIndex++];
            if (structSize > 4 && (__index + structSize <= __indexLimit))
            {
                // Narrowing the limit to this struct's end makes every later check stop at the
                // size the header declares, not at the end of the buffer.
                __indexLimit = __index + structSize;
                if (dataIndex + 4 > __indexLimit)
                {
                    // The same test follows every field. Fewer than four bytes left counts as
                    // success only when exactly zero are left, so a struct that ends right after
                    // any field is accepted and the fields after it keep their current values. One
                    // to three stray bytes are rejected. For example, a header of 20 covers only
                    // the header and the first four fields, and reading stops here with true.
                    result = (dataIndex == __indexLimit);
                }
                else
                {
                    // Signed fields shift the bytes without uint casts, so the top byte sets the
                    // sign, which matches the >> shifts used when packing.
                    chanIndex = (__wireBytes[dataIndex++] << 24) | (__wireBytes[dataIndex++] << 16) | (__wireBytes[dataIndex++] << 8) | __wireBytes[dataIndex++];
                    if (dataIndex + 4 > __indexLimit)
                    {
                        result = (dataIndex == __indexLimit);
                    }
                    else
                    {
                        portType = (AVPortType)((__wireBytes[dataIndex++] << 24) | (__wireBytes[dataIndex++] << 16) | (__wireBytes[dataIndex++] << 8) | __wireBytes[dataIndex++]);
                        if (dataIndex + 4 > __indexLimit)
                        {
                            result = (dataIndex == __indexLimit);
                        }
                        else
                        {
                            portIndex = (__wireBytes[dataIndex++] << 24) | (__wireBytes[dataIndex++] << 16) | (__wireBytes[dataIndex++] << 8) | __wireBytes[dataIndex++];
                            if (dataIndex + 4 > __indexLimit)
                            {
                                result = (dataIndex == __indexLimit);
                            }
                            else
                            {
                                // Each byte is cast to uint before the shift, so a high top byte
                                // stays in the unsigned range; FF FF FF FF reads as 4294967295.
                                sourceDeviceId = ((uint)__wireBytes[dataIndex++] << 24) | ((uint)__wireBytes[dataIndex++] << 16) | ((uint)__wireBytes[dataIndex++] << 8) | (uint)__wireBytes[dataIndex++];
                                if (dataIndex + 4 > __indexLimit)
                                {
                                    result = (dataIndex == __indexLimit);
                                }
                                else
                                {
                                    // The string length counts the trailing terminator byte. A
                                    // value of 0 or 1 gives an empty name. The bounds check uses
                                    // long arithmetic, so a very large uint value fails this
                                    // check.
                                    var lStructSize = ((uint)__wireBytes[dataIndex++] << 24) | ((uint)__wireBytes[dataIndex++] << 16) | ((uint)__wireBytes[dataIndex++] << 8) | (uint)__wireBytes[dataIndex++];
                                    // Unlike every other step, a name cut off by the struct's end
                                    // fails outright instead of ending the struct cleanly.
                                    if ((long)dataIndex + lStructSize > __indexLimit)
                                    {
                                        result = false;
                                    }
                                    else
                                    {
                                        if (lStructSize > 1)
                                        {
                                            // Decodes length minus one bytes, which leaves out the
                                            // terminator; the terminator byte's value is never
                                            // checked.
                                            sourceClassName = Encoding.UTF8.GetString(__wireBytes, dataIndex, (int)(lStructSize - 1));
                                        }
                                        else
                                        {
                                            sourceClassName = string.Empty;
                                        }

                                        // Skips the name and its terminator together; for "abc"
                                        // the length is 4, so dataIndex moves by 4.
                                        dataIndex += (int)lStructSize;
                                        if (dataIndex + 4 > __indexLimit)
                                        {
                                            result = (dataIndex == __indexLimit);
                                        }
                                        else
                                        {
                                            sourceClassCode = ((uint)__wireBytes[dataIndex++] << 24) | ((uint)__wireBytes[dataIndex++] << 16) | ((uint)__wireBytes[dataIndex++] << 8) | (uint)__wireBytes[dataIndex++];
                                            if (dataIndex + 4 > __indexLimit)
                                            {
                                                result = (dataIndex == __indexLimit);
                                            }
                                            else
                                            {
                                                sourceInstanceNum = ((uint)__wireBytes[dataIndex++] << 24) | ((uint)__wireBytes[dataIndex++] << 16) | ((uint)__wireBytes[dataIndex++] << 8) | (uint)__wireBytes[dataIndex++];
                                                if (dataIndex + 4 > __indexLimit)
                                                {
                                                    result = (dataIndex == __indexLimit);
                                                }
                                                else
                                                {
                                                    sourceOutputChanIndex = (__wireBytes[dataIndex++] << 24) | (__wireBytes[dataIndex++] << 16) | (__wireBytes[dataIndex++] << 8) | __wireBytes[dataIndex++];
                                                    if (dataIndex + 4 > __indexLimit)
                                                    {
                                                        result = (dataIndex == __indexLimit);
                                                    }
                                                    else
                                                    {
                                                        sourceOutputPortType = (AVPortType)((__wireBytes[dataIndex++] << 24) | (__wireBytes[dataIndex++] << 16) | (__wireBytes[dataIndex++] << 8) | __wireBytes[dataIndex++]);
                                                        if (dataIndex + 4 > __indexLimit)
                                                        {
                                                            result = (dataIndex == __indexLimit);
                                                        }
                                                        else
                                                        {
                                                            sourceOutputPortIndex = (__wireBytes[dataIndex++] << 24) | (__wireBytes[dataIndex++] << 16) | (__wireBytes[dataIndex++] << 8) | __wireBytes[dataIndex++];
                                                        }
                                                    }
                                                }
                                            }
                                        }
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
            // Advancing by the declared size, not by dataIndex, keeps the caller aligned with the
            // next struct, even when this one carried fewer or extra bytes.
            __index = __index + structSize;
        }

        return result;
    }

    /// <summary>
    /// Allocates exactly WireByteSize bytes, which is the amount the private overload writes when
    /// given that size.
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
    /// The caller must supply at least WireByteSize bytes from __index; __index ends just past the
    /// struct. If there is too little room, an IndexOutOfRangeException is thrown partway, after
    /// some bytes have been written.
    /// </summary>
    public void PackWireBytes(byte[] __destination, ref int __index)
    {
        PackWireBytes(__destination, ref __index, WireByteSize);
    }

    /// <summary>
    /// Writes big-endian, in the order UnpackWireBytes reads. The header holds __structSize as
    /// given, so it matches the bytes written only when the caller passes WireByteSize, as both
    /// public overloads do.
    /// </summary>
    void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
        __destination[__index++] = (byte)(__structSize >> 24);
        __destination[__index++] = (byte)(__structSize >> 16);
        __destination[__index++] = (byte)(__structSize >> 8);
        __destination[__index++] = (byte)__structSize;
        __destination[__index++] = (byte)(chanIndex >> 24);
        __destination[__index++] = (byte)(chanIndex >> 16);
        __destination[__index++] = (byte)(chanIndex >> 8);
        __destination[__index++] = (byte)chanIndex;
        // The enum is cast to int first; >>> and >> give the same low byte here because the cast
        // to byte keeps only the low 8 bits.
        __destination[__index++] = (byte)((int)portType >>> 24);
        __destination[__index++] = (byte)((int)portType >>> 16);
        __destination[__index++] = (byte)((int)portType >>> 8);
        __destination[__index++] = (byte)(int)portType;
        __destination[__index++] = (byte)(portIndex >> 24);
        __destination[__index++] = (byte)(portIndex >> 16);
        __destination[__index++] = (byte)(portIndex >> 8);
        __destination[__index++] = (byte)portIndex;
        __destination[__index++] = (byte)(sourceDeviceId >> 24);
        __destination[__index++] = (byte)(sourceDeviceId >> 16);
        __destination[__index++] = (byte)(sourceDeviceId >> 8);
        __destination[__index++] = (byte)sourceDeviceId;
        var __bytes0 = Encoding.UTF8.GetBytes(sourceClassName);
        // The written length counts the terminator added after the name's bytes, so an empty name
        // is written as length 1 followed by one zero byte.
        var strLength = __bytes0.Length + 1;
        __destination[__index++] = (byte)(strLength >> 24);
        __destination[__index++] = (byte)(strLength >> 16);
        __destination[__index++] = (byte)(strLength >> 8);
        __destination[__index++] = (byte)strLength;
        __bytes0.CopyTo(__destination, __index);
        __index += __bytes0.Length;
        __destination[__index++] = 0;
        __destination[__index++] = (byte)(sourceClassCode >> 24);
        __destination[__index++] = (byte)(sourceClassCode >> 16);
        __destination[__index++] = (byte)(sourceClassCode >> 8);
        __destination[__index++] = (byte)sourceClassCode;
        __destination[__index++] = (byte)(sourceInstanceNum >> 24);
        __destination[__index++] = (byte)(sourceInstanceNum >> 16);
        __destination[__index++] = (byte)(sourceInstanceNum >> 8);
        __destination[__index++] = (byte)sourceInstanceNum;
        __destination[__index++] = (byte)(sourceOutputChanIndex >> 24);
        __destination[__index++] = (byte)(sourceOutputChanIndex >> 16);
        __destination[__index++] = (byte)(sourceOutputChanIndex >> 8);
        __destination[__index++] = (byte)sourceOutputChanIndex;
        __destination[__index++] = (byte)((int)sourceOutputPortType >>> 24);
        __destination[__index++] = (byte)((int)sourceOutputPortType >>> 16);
        __destination[__index++] = (byte)((int)sourceOutputPortType >>> 8);
        __destination[__index++] = (byte)(int)sourceOutputPortType;
        __destination[__index++] = (byte)(sourceOutputPortIndex >> 24);
        __destination[__index++] = (byte)(sourceOutputPortIndex >> 16);
        __destination[__index++] = (byte)(sourceOutputPortIndex >> 8);
        __destination[__index++] = (byte)sourceOutputPortIndex;
    }

    /// <summary>
    /// Writes enums as their names via ToString, the name as a JSON string and the other fields as
    /// JSON numbers.
    /// </summary>
    public JsonNode ToJson()
    {
        var jsonResult = new JsonObject
        {
            { nameof(chanIndex), chanIndex },
            { nameof(portType), portType.ToString() },
            { nameof(portIndex), portIndex },
            { nameof(sourceDeviceId), sourceDeviceId },
            { nameof(sourceClassName), sourceClassName },
            { nameof(sourceClassCode), sourceClassCode },
            { nameof(sourceInstanceNum), sourceInstanceNum },
            { nameof(sourceOutputChanIndex), sourceOutputChanIndex },
            { nameof(sourceOutputPortType), sourceOutputPortType.ToString() },
            { nameof(sourceOutputPortIndex), sourceOutputPortIndex }
        };
        return jsonResult;
    }

    /// <summary>
    /// Expects every key that ToJson writes. The enum strings go through Enum.Parse, which is
    /// case-sensitive here and also accepts a numeric string such as "3". The fields are assigned
    /// one by one, so a failure partway leaves the earlier fields already changed.
    /// </summary>
    public void FromJson(JsonNode jvalue)
    {
        chanIndex = (int)jvalue[nameof(chanIndex)];
        portType = Enum.Parse<AVPortType>(jvalue[nameof(portType)].ToString());
        portIndex = (int)jvalue[nameof(portIndex)];
        sourceDeviceId = (uint)jvalue[nameof(sourceDeviceId)];
        sourceClassName = (string)jvalue[nameof(sourceClassName)];
        sourceClassCode = (uint)jvalue[nameof(sourceClassCode)];
        sourceInstanceNum = (uint)jvalue[nameof(sourceInstanceNum)];
        sourceOutputChanIndex = (int)jvalue[nameof(sourceOutputChanIndex)];
        sourceOutputPortType = Enum.Parse<AVPortType>(jvalue[nameof(sourceOutputPortType)].ToString());
        sourceOutputPortIndex = (int)jvalue[nameof(sourceOutputPortIndex)];
    }

    /// <summary>
    /// A null argument gives false; any other argument must be an AVPortClass, because the cast
    /// throws InvalidCastException for a different implementation. The fields are checked in
    /// declaration order and the method returns at the first difference. The name is compared with
    /// ordinal string equality.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if (__otherObj is null)
        {
            return false;
        }

        var otherObj = (AVPortClass)__otherObj;
        if (chanIndex != otherObj.chanIndex)
        {
            return false;
        }

        if (portType != otherObj.portType)
        {
            return false;
        }

        if (portIndex != otherObj.portIndex)
        {
            return false;
        }

        if (sourceDeviceId != otherObj.sourceDeviceId)
        {
            return false;
        }

        if (sourceClassName != otherObj.sourceClassName)
        {
            return false;
        }

        if (sourceClassCode != otherObj.sourceClassCode)
        {
            return false;
        }

        if (sourceInstanceNum != otherObj.sourceInstanceNum)
        {
            return false;
        }

        if (sourceOutputChanIndex != otherObj.sourceOutputChanIndex)
        {
            return false;
        }

        if (sourceOutputPortType != otherObj.sourceOutputPortType)
        {
            return false;
        }

        if (sourceOutputPortIndex != otherObj.sourceOutputPortIndex)
        {
            return false;
        }


        return true;
    }

    /// <summary>
    /// nameof on these fields supplies the JSON keys, so renaming a field changes the keys that
    /// ToJson writes and FromJson expects.
    /// </summary>
    private int chanIndex;
    private AVPortType portType;
    private int portIndex;
    private uint sourceDeviceId;
    private string sourceClassName;
    private uint sourceClassCode;
    private uint sourceInstanceNum;
    private int sourceOutputChanIndex;
    private AVPortType sourceOutputPortType;
    private int sourceOutputPortIndex;

}
