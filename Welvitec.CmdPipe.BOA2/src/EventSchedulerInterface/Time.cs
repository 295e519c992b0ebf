/*
 * Holds an hour, minute and second as single bytes and converts them to and from a 7-byte
 * size-prefixed wire record and a JSON object. EventOccurrence and TimeRange own Time instances
 * and call these methods on them, so this framing nests inside theirs. No range is enforced: any
 * byte value is stored as given.
 */
namespace Welvitec.CmdPipe.BOA2.EventSchedulerInterface;

public sealed class Time : IBAWireStructMarshalingClass, IBAJsonClass {
    private byte hour;
    private byte minute;
    private byte second;

    public Time() {
        hour = 0;
        minute = 0;
        second = 0;
    }

    public byte Hour {
        get { return hour; }
        set { hour = value; }
    }

    public byte Minute {
        get { return minute; }
        set { minute = value; }
    }

    public byte Second {
        get { return second; }
        set { second = value; }
    }

    /// <summary>
    /// The 4-byte size prefix plus three one-byte fields.
    /// </summary>
    public int WireByteSize { get { return 7; } }
    public bool SizeIsConstant { get { return true; } }

    public Type ValueType() {
        return typeof (Time);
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
            // A size of 4 or less, or one reaching past the limit, fails and leaves __index
            // unchanged.
            if (noPreStructSize <= 4 || __index + noPreStructSize > __indexLimit) {
                __success = false;
            } else {
                __indexLimit = __index + noPreStructSize;
                // A short record here succeeds after any number of the three bytes. A size of 5
                // sets only hour, leaving minute and second as they were.
                if (__start < __indexLimit) {
                    hour = __wireBytes[__start++];
                    if (__start < __indexLimit) {
                        minute = __wireBytes[__start++];
                        if (__start < __indexLimit) {
                            second = __wireBytes[__start++];
                        }
                    }
                }
            }
        }

        // Advancing by the declared size steps past the extra bytes of a record longer than 7
        // bytes.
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
        __destination[__index++] = hour;
        __destination[__index++] = minute;
        __destination[__index++] = second;
    }

    public System.Text.Json.Nodes.JsonNode ToJson() {
        return new System.Text.Json.Nodes.JsonObject {
            { "hour", hour },
            { "minute", minute },
            { "second", second }
        };
    }

    public void FromJson(System.Text.Json.Nodes.JsonNode jvalue) {
        // A missing key in the parent object yields a null node, so this time is left unchanged.
        if (jvalue == null) {
            return;
        }
        // These casts assume each key exists and holds a value that converts to a byte.
        hour = (byte)jvalue["hour"];
        minute = (byte)jvalue["minute"];
        second = (byte)jvalue["second"];
    }

    /// <summary>
    /// Compares the three bytes in order. An object of another class makes the cast throw.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
        if (__otherObj == null) {
            return false;
        }
        var __obj = (Time)__otherObj;
        if (hour != __obj.hour) {
            return false;
        }
        if (minute != __obj.minute) {
            return false;
        }
        if (second != __obj.second) {
            return false;
        }
        return true;
    }
}
