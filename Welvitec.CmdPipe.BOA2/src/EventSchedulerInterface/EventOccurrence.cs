/*
 * Holds a date, a time of day and a preset ID, and converts them to and from a size-prefixed
 * big-endian wire record and a JSON object. Both directions pass the date and time to the nested
 * Date and Time objects, which write and read their own size prefixes, so the field order here
 * (date, time, preset ID) must be the same on both sides. The nested date and time objects are
 * created once and filled in place by unpacking or FromJson, never replaced.
 */
namespace Welvitec.CmdPipe.BOA2.EventSchedulerInterface;

public sealed class EventOccurrence : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
    /// <summary>
    /// Readonly and exposed only through RunDate, so callers edit this shared instance rather than
    /// assign a new one.
    /// </summary>
    private readonly Date runDate;
    private readonly Time runTime;
    private uint presetID;

    public EventOccurrence() {
        runDate = new Date();
        runTime = new Time();
        presetID = 0;
    }

    public Date RunDate => runDate;
    public Time RunTime => runTime;

    public uint PresetID {
        get { return presetID; }
        set { presetID = value; }
    }

    /// <summary>
    /// 23 covers the 4-byte size prefix, the nested Date record, the 7-byte Time record and the
    /// 4-byte preset ID. It is written as this record's prefix, so it must change whenever a field
    /// or a nested size changes.
    /// </summary>
    public int WireByteSize { get { return 23; } }
    public bool SizeIsConstant { get { return true; } }

    public Type ValueType() {
        return typeof (EventOccurrence);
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
        // At least the 4-byte prefix must fit. The prefix value counts itself, so a size of 4 or
        // less, or one reaching past the limit, is rejected and __index is left unchanged.
        var __success = (__start + 4 <= __indexLimit);
        if (__success) {
            noPreStructSize = ((__wireBytes[__start++]) << 24) | ((__wireBytes[__start++]) << 16) | ((__wireBytes[__start++]) << 8) | ((__wireBytes[__start++]));
            if (noPreStructSize <= 4 || __index + noPreStructSize > __indexLimit) {
                __success = false;
            } else {
                // From here the limit is this record's own end, so nested reads cannot run into
                // the record that follows.
                __indexLimit = __index + noPreStructSize;
                if (__start < __indexLimit) {
                    __success = runDate.UnpackWireBytes(__wireBytes, ref __start, __indexLimit);
                    if (__success) {
                        if (__start < __indexLimit) {
                            __success = runTime.UnpackWireBytes(__wireBytes, ref __start, __indexLimit);
                            if (__success) {
                                // A record that ends before the preset ID is accepted only when it
                                // ends exactly at that boundary, and presetID then keeps its
                                // earlier value. One to three stray bytes fail.
                                if (__start + 4 > __indexLimit) {
                                    __success = __start == __indexLimit;
                                } else {
                                    presetID = ((uint)(__wireBytes[__start++]) << 24) | ((uint)(__wireBytes[__start++]) << 16) | ((uint)(__wireBytes[__start++]) << 8) | ((__wireBytes[__start++]));
                                }
                            }
                        }
                    }
                }
            }
        }

        // On success the caller's index moves by the declared size, skipping any extra trailing
        // bytes. Fields read before a failure keep their new values.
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

    /// <summary>
    /// Writes the given size as the prefix, then each field big-endian. The destination needs
    /// __structSize free bytes from __index.
    /// </summary>
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
        __destination[__index++] = (byte)(__structSize >> 24);
        __destination[__index++] = (byte)(__structSize >> 16);
        __destination[__index++] = (byte)(__structSize >> 8);
        __destination[__index++] = (byte)__structSize;
        runDate.PackWireBytes(__destination, ref __index);
        runTime.PackWireBytes(__destination, ref __index);
        __destination[__index++] = (byte)(presetID >> 24);
        __destination[__index++] = (byte)(presetID >> 16);
        __destination[__index++] = (byte)(presetID >> 8);
        __destination[__index++] = (byte)presetID;
    }

    public System.Text.Json.Nodes.JsonNode ToJson() {
        return new System.Text.Json.Nodes.JsonObject {
            { "runDate", runDate.ToJson() },
            { "runTime", runTime.ToJson() },
            { "presetID", presetID }
        };
    }

    /// <summary>
    /// A missing runTime key leaves the time unchanged, because Time.FromJson returns on null. The
    /// presetID key is assumed present.
    /// </summary>
    public void FromJson(System.Text.Json.Nodes.JsonNode jvalue) {
        runDate.FromJson(jvalue["runDate"]);
        runTime.FromJson(jvalue["runTime"]);
        presetID = (uint)jvalue["presetID"];
    }

    /// <summary>
    /// Compares field by field, delegating date and time. An object of another class makes the cast
    /// throw rather than return false.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
        if (__otherObj == null) {
            return false;
        }
        var __obj = (EventOccurrence)__otherObj;
        if (!runDate.ValueEquals(__obj.runDate)) {
            return false;
        }
        if (!runTime.ValueEquals(__obj.runTime)) {
            return false;
        }
        if (presetID != __obj.presetID) {
            return false;
        }
        return true;
    }
}
