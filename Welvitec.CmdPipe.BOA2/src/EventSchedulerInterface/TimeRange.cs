/*
 * Holds a start time, an end time and a 16-bit interval in minutes, and converts them to and from
 * a 20-byte size-prefixed big-endian wire record and a JSON object. Packing and unpacking pass the
 * two times to the owned Time instances, each with its own prefix, then handle the interval
 * themselves. The two nested records therefore sit inside this record's framing. ScheduledEvent
 * owns one instance and routes its reads and writes of the range through here.
 */
namespace Welvitec.CmdPipe.BOA2.EventSchedulerInterface;

public sealed class TimeRange : IBAWireStructMarshalingClass, IBAJsonClass {
    private readonly Time timeStart;
    private readonly Time timeEnd;
    private ushort intervalMinutes;

    public TimeRange() {
        timeStart = new Time();
        timeEnd = new Time();
        intervalMinutes = 0;
    }

    public Time TimeStart => timeStart;
    public Time TimeEnd => timeEnd;

    public ushort IntervalMinutes {
        get { return intervalMinutes; }
        set { intervalMinutes = value; }
    }

    /// <summary>
    /// 20 = 4-byte prefix + two 7-byte Time records + 2-byte interval. ScheduledEvent's constant 40
    /// includes these 20 bytes, so both must change together.
    /// </summary>
    public int WireByteSize { get { return 20; } }
    public bool SizeIsConstant { get { return true; } }

    public Type ValueType() {
        return typeof (TimeRange);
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
            // A size of 4 or less, or one reaching past the limit, fails with __index unchanged.
            if (noPreStructSize <= 4 || __index + noPreStructSize > __indexLimit) {
                __success = false;
            } else {
                // Narrowing the limit keeps the nested Time reads from consuming bytes past this
                // record.
                __indexLimit = __index + noPreStructSize;
                if (__start < __indexLimit) {
                    __success = timeStart.UnpackWireBytes(__wireBytes, ref __start, __indexLimit);
                    if (__success) {
                        if (__start < __indexLimit) {
                            __success = timeEnd.UnpackWireBytes(__wireBytes, ref __start, __indexLimit);
                            if (__success) {
                                // The interval needs two bytes. A record that ends right after the
                                // end time succeeds with the interval unchanged, but a single
                                // leftover byte fails.
                                if (__start + 2 > __indexLimit) {
                                    __success = __start == __indexLimit;
                                } else {
                                    // High byte first: bytes 0x00 0x3C give 60.
                                    intervalMinutes = (ushort)((__wireBytes[__start++] << 8) | (__wireBytes[__start++]));
                                }
                            }
                        }
                    }
                }
            }
        }

        // Success moves the index by the declared size, skipping any extra bytes.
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
        timeStart.PackWireBytes(__destination, ref __index);
        timeEnd.PackWireBytes(__destination, ref __index);
        // High byte first, matching the unpack order.
        __destination[__index++] = (byte)(intervalMinutes >> 8);
        __destination[__index++] = (byte)intervalMinutes;
    }

    public System.Text.Json.Nodes.JsonNode ToJson() {
        return new System.Text.Json.Nodes.JsonObject {
            { "timeStart", timeStart.ToJson() },
            { "timeEnd", timeEnd.ToJson() },
            { "intervalMinutes", intervalMinutes }
        };
    }

    public void FromJson(System.Text.Json.Nodes.JsonNode jvalue) {
        // A missing timeStart or timeEnd key leaves that time unchanged, since Time.FromJson
        // ignores null. The intervalMinutes key is assumed present.
        timeStart.FromJson(jvalue["timeStart"]);
        timeEnd.FromJson(jvalue["timeEnd"]);
        intervalMinutes = (ushort)jvalue["intervalMinutes"];
    }

    /// <summary>
    /// Delegates to the two times' ValueEquals, then compares the interval. The cast throws for an
    /// object of another class.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
        if (__otherObj == null) {
            return false;
        }
        var __obj = (TimeRange)__otherObj;
        if (!timeStart.ValueEquals(__obj.timeStart)) {
            return false;
        }
        if (!timeEnd.ValueEquals(__obj.timeEnd)) {
            return false;
        }
        if (intervalMinutes != __obj.intervalMinutes) {
            return false;
        }
        return true;
    }
}
