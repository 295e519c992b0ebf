/*
 * Pairs a preset ID with a name and converts the pair to and from a size-prefixed big-endian wire
 * record and a JSON object. The wire record is the 4-byte total size, then the 4-byte ID, then the
 * name. The name is written as a 4-byte length followed by its UTF-8 bytes and a terminating zero
 * byte, which the length includes. The size depends on the name, so WireByteSize re-encodes it on
 * every call and packing encodes it again. Both must see the same name for the prefix to match the
 * bytes written.
 */
using System.Text;

namespace Welvitec.CmdPipe.BOA2.EventSchedulerInterface;

public sealed class SchedulablePreset : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
    private uint presetID;
    private string name;

    public SchedulablePreset() {
        presetID = 0;
        name = String.Empty;
    }

    public uint PresetID {
        get { return presetID; }
        set { presetID = value; }
    }

    public string Name {
        get { return name; }
        set { name = value; }
    }

    /// <summary>
    /// 8 covers the size prefix and the ID, and 5 covers the string's length field plus its zero
    /// byte. For the name "Lobby" that gives 8 + 5 + 5 = 18 bytes.
    /// </summary>
    public int WireByteSize { get { return 8 + (Encoding.UTF8.GetBytes(name).Length + 5); } }
    public bool SizeIsConstant { get { return false; } }

    public Type ValueType() {
        return typeof (SchedulablePreset);
    }

    public object AsValue() {
        return this;
    }

    public bool UnpackWireBytes(byte[] __wireBytes)
    {
        var  ___index = 0;
        return UnpackWireBytes(__wireBytes, ref ___index, __wireBytes.Length);
    }

    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
        var __start = __index;
        var noPreStructSize = 0;
        var __success = (__start + 4 <= __indexLimit);
        if (__success) {
            noPreStructSize = ((__wireBytes[__start++]) << 24) | ((__wireBytes[__start++]) << 16) | ((__wireBytes[__start++]) << 8) | ((__wireBytes[__start++]));
            // The prefix counts itself, so a size of 4 or less is rejected, as is a record running
            // past the limit. In either case __index stays unchanged.
            if (noPreStructSize <= 4 || __index + noPreStructSize > __indexLimit) {
                __success = false;
            } else {
                __indexLimit = __index + noPreStructSize;
                // A missing trailing field is accepted only when the record ends exactly here, and
                // the field keeps its earlier value.
                if (__start + 4 > __indexLimit) {
                    __success = __start == __indexLimit;
                } else {
                    presetID = ((uint)(__wireBytes[__start++]) << 24) | ((uint)(__wireBytes[__start++]) << 16) | ((uint)(__wireBytes[__start++]) << 8) | ((__wireBytes[__start++]));
                    if (__start + 4 > __indexLimit) {
                        __success = __start == __indexLimit;
                    } else {
                        var __string_length = ((uint)(__wireBytes[__start++]) << 24) | ((uint)(__wireBytes[__start++]) << 16) | ((uint)(__wireBytes[__start++]) << 8) | ((__wireBytes[__start++]));
                        // The string length is read as unsigned, so the bound is checked in long
                        // arithmetic to keep a very large value from turning negative.
                        if ((long)__start + __string_length > __indexLimit) {
                            __success = false;
                        } else {
                            // The length includes the zero terminator, so only length - 1 bytes
                            // are decoded. A length of 0 or 1 gives an empty name. The terminator
                            // byte itself is not inspected.
                            if (__string_length > 1) {
                                name = Encoding.UTF8.GetString(__wireBytes, __start, (int)__string_length - 1);
                            } else {
                                name = String.Empty;
                            }
                            // Skips the whole declared length, terminator included. For "Lobby"
                            // the length is 6: five bytes are decoded and the read moves six.
                            __start += (int)__string_length;
                        }
                    }
                }
            }
        }

        // Success advances the caller by the declared size, so any bytes after the name within the
        // record are skipped.
        if (__success) {
            __index += noPreStructSize;
        }
        return __success;
    }

    public byte[] PackWireBytes() {
        var __string_bytes_size = WireByteSize;
        var __local_buffer = new byte[__string_bytes_size];
        var __destination_index = 0;
        PackWireBytes(__local_buffer, ref __destination_index, __string_bytes_size);
        return __local_buffer;
    }

    public void PackWireBytes(byte[] __destination, ref int __index) {
        PackWireBytes(__destination, ref __index, WireByteSize);
    }

    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
        __destination[__index++] = (byte)(__structSize >> 24);
        __destination[__index++] = (byte)(__structSize >> 16);
        __destination[__index++] = (byte)(__structSize >> 8);
        __destination[__index++] = (byte)__structSize;
        __destination[__index++] = (byte)(presetID >> 24);
        __destination[__index++] = (byte)(presetID >> 16);
        __destination[__index++] = (byte)(presetID >> 8);
        __destination[__index++] = (byte)presetID;
        var __localBytes = Encoding.UTF8.GetBytes(name);
        // The written length counts the zero byte appended after the copy, which matches the
        // length - 1 decode on unpack.
        var __string_length = __localBytes.Length + 1;
        __destination[__index++] = (byte)(__string_length >> 24);
        __destination[__index++] = (byte)(__string_length >> 16);
        __destination[__index++] = (byte)(__string_length >> 8);
        __destination[__index++] = (byte)__string_length;
        __localBytes.CopyTo(__destination, __index);
        __index += __localBytes.Length;
        __destination[__index++] = 0;
    }

    public System.Text.Json.Nodes.JsonNode ToJson() {
        return new System.Text.Json.Nodes.JsonObject {
            { "presetID", presetID },
            { "name", name }
        };
    }

    public void FromJson(System.Text.Json.Nodes.JsonNode jvalue) {
        presetID = (uint)jvalue["presetID"];
        // A null name value leaves name null. It must be non-null before sizing or packing,
        // because Encoding.UTF8.GetBytes throws on null.
        name = (string)jvalue["name"];
    }

    /// <summary>
    /// Names compare by ordinal string equality. An object of another class makes the cast throw.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
        if (__otherObj == null) {
            return false;
        }
        var __obj = (SchedulablePreset)__otherObj;
        if (presetID != __obj.presetID) {
            return false;
        }
        if (name != __obj.name) {
            return false;
        }
        return true;
    }
}
