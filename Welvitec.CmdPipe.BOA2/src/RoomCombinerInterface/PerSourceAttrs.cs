/*
 * Turns a single source label into a length-prefixed big-endian byte record and back, and into
 * JSON and back. The record is a 4-byte total size that counts itself, then a 4-byte string
 * length, then the UTF-8 label bytes and a zero byte. Unpacking checks each length against the
 * record's own end. A record that stops right after its header cannot be decoded, because any
 * declared size of 4 or less is rejected.
 */
#pragma warning disable 0219 // warning CS0219: The variable '...' is assigned but never used
#pragma warning disable 8632 // warning CS8632: The annotation for nullable reference types should only be used in code within a '#nullable' annotations context.

using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2;
using Welvitec.CmdPipe.BOA2.MixerCommon;
using Welvitec.CmdPipe.BOA2.RoomCombinerInterface;
using Welvitec.CmdPipe.BOA2.T3Protocol;
using Welvitec.CmdPipe.BOA2.ClassCode;

namespace Welvitec.CmdPipe.BOA2.RoomCombinerInterface;

public sealed class PerSourceAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
    /// <summary>
    /// Starts empty; an empty label still takes 9 wire bytes, since the string length is 1 for the
    /// trailing zero byte.
    /// </summary>
    private string label;

    public PerSourceAttrs()
    {
        label = "";
    }

    public string Label { get => label; set => label = value; }

    // --------------------------------------------------------------------
    //  Marshaling functions
    // --------------------------------------------------------------------

    public int WireByteSize =>
        4 +
        sizeof(uint) + System.Text.Encoding.UTF8.GetBytes(label).Length + 1;
    

    /// <summary>
    /// The size varies with the label, so WireByteSize is computed from the current text each time.
    /// For example, "Mic" gives 4 + 4 + 3 + 1 = 12 bytes.
    /// </summary>
    public bool SizeIsConstant => false;

    // Define type of value to customized marshaling
    public System.Type ValueType()
    {
        return typeof(PerSourceAttrs);
    }


    // --------------------------------------------------------------------
    //  Interface impl
    // --------------------------------------------------------------------

    public object AsValue() => this;

    /// <summary>
    /// Decodes a record starting at offset 0 and bounded by the array length.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes)
    {
        var __index = 0;
        return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
    }

    /// <summary>
    /// On success __index moves past the whole declared record; on failure it stays put.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
        var __currentIndex = __index;
        var __structSize = 0;
        var __unpackedData = (__currentIndex + 4 <= __indexLimit);

        if (__unpackedData)
        {
            __structSize = (__wireBytes[__currentIndex + 0] << 24) | (__wireBytes[__currentIndex + 1] << 16)
                        | (__wireBytes[__currentIndex + 2] << 8)  | (__wireBytes[__currentIndex + 3] << 0);
            __currentIndex += 4;

            // A size of 4 or less, or one that reaches past the caller's limit, fails decoding.
            if ((__structSize <= 4) || (__index + __structSize > __indexLimit))
            {
                __unpackedData = false;
            }
            else
            {
                // The label may not be read past the record's own end.
                __indexLimit = __index + __structSize;

                if (__currentIndex + sizeof(uint) > __indexLimit)
                {
                    // With a declared size of 5 to 7, the length field is partial, so this yields
                    // false; a bare header of exactly 4 was already rejected above.
                    __unpackedData = (__currentIndex == __indexLimit);
                }
                else
                {
                    var string_Size = (uint)(
                            (__wireBytes[__currentIndex + 0] << 24) | (__wireBytes[__currentIndex + 1] << 16)
                            | (__wireBytes[__currentIndex + 2] << 8)  | (__wireBytes[__currentIndex + 3] << 0)
                            );
                    __currentIndex += sizeof(uint);

                    // The unsigned comparison keeps a very large length from turning negative and
                    // slipping past the bounds check.
                    if (string_Size > (uint)(__indexLimit - __currentIndex))
                    {
                        __unpackedData = false;
                    }
                    else
                    {
                        // A length of 0 or 1 means an empty label; a longer one drops the trailing
                        // zero byte from the text.
                        if (string_Size > 1) {
                            this.label = System.Text.Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)string_Size - 1);
                        }
                        else {
                            this.label = "";
                        }
                        __currentIndex += (int)string_Size;
                    }
                }
            }
        }

        if (__unpackedData)
        {
            // Skips to the declared end, so any bytes after the label inside the record are
            // ignored.
            __index = __index + __structSize;
        }
        return __unpackedData;
    }

    public byte[] PackWireBytes()
    {
        // The same WireByteSize is used both to size the buffer and as the size header.
        var __wireBytes = new byte[WireByteSize];
        var __index = 0;

        PackWireBytes(__wireBytes, ref __index, WireByteSize);

        return __wireBytes;
    }
    
    /// <summary>
    /// The caller must have WireByteSize bytes free from __index on.
    /// </summary>
    public void PackWireBytes(byte[] __destination, ref int __index)
    {
        PackWireBytes(__destination, ref __index, WireByteSize);
    }

    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
        __destination[__index++] = (byte)(__structSize >> 24);
        __destination[__index++] = (byte)(__structSize >> 16);
        __destination[__index++] = (byte)(__structSize >> 8);
        __destination[__index++] = (byte)__structSize;

        // For "Mic" the bytes are 00 00 00 0C, 00 00 00 04, 'M' 'i' 'c', 00.
        var __tmpString = System.Text.Encoding.UTF8.GetBytes(label);
        var __tmpSize = __tmpString.Length + 1;
        __destination[__index++] = (byte)(__tmpSize >> 24);
        __destination[__index++] = (byte)(__tmpSize >> 16);
        __destination[__index++] = (byte)(__tmpSize >> 8);
        __destination[__index++] = (byte)__tmpSize;
        __tmpString.CopyTo(__destination, __index);
        __index += __tmpString.Length;
        __destination[__index++] = 0;
    }

    public JsonNode? ToJson()
    {
        var __jsonData = new JsonObject {
            { "label", label }
        };
        return __jsonData;
    }

    /// <summary>
    /// Reads the "label" key written by ToJson.
    /// </summary>
    public void FromJson(JsonNode? jvalue)
    {
        label = (string)jvalue["label"];
    }


    /// <summary>
    /// Null gives false; an object of another type makes the cast throw.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if(__otherObj == null) { return false; }

        var __otherStructure = (PerSourceAttrs)__otherObj;

        if(label != __otherStructure.label) { return false; }
        return true;
    }
}
