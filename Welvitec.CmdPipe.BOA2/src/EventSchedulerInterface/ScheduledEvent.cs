/*
 * Holds one schedule entry (an ID, an enabled flag, a description, a preset ID, a schedule type,
 * and nested date and time ranges) and converts it to and from a size-prefixed big-endian wire
 * record and a JSON object. Unpacking walks the fields in the same order packing writes them.
 * Before each fixed-width field it checks that enough of the record remains, and it stops early
 * with success when the record ends exactly at a field boundary. The nested DateRange and
 * TimeRange are created once and filled in place, and each writes and reads its own size prefix
 * inside this record.
 */
using System.Text;

namespace Welvitec.CmdPipe.BOA2.EventSchedulerInterface;

public sealed class ScheduledEvent : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
    private uint id;
    private bool enabled;
    private string description;
    private uint presetID;
    /// <summary>
    /// Stays INVALID_SCHEDULETYPE if a wire record ends before the type field or nothing else sets
    /// it.
    /// </summary>
    private ScheduleType type;
    private readonly DateRange rangeDate;
    private readonly TimeRange rangeTime;

    public ScheduledEvent() {
        id = 0;
        enabled = false;
        description = String.Empty;
        presetID = 0;
        type = ScheduleType.INVALID_SCHEDULETYPE;
        rangeDate = new DateRange();
        rangeTime = new TimeRange();
    }

    public uint Id {
        get { return id; }
        set { id = value; }
    }

    public bool Enabled {
        get { return enabled; }
        set { enabled = value; }
    }

    public string Description {
        get { return description; }
        set { description = value; }
    }

    public uint PresetID {
        get { return presetID; }
        set { presetID = value; }
    }

    public ScheduleType Type {
        get { return type; }
        set { type = value; }
    }

    public DateRange RangeDate => rangeDate;
    public TimeRange RangeTime => rangeTime;

    /// <summary>
    /// 40 is the 4-byte prefix, ID, enabled flag, preset ID and type (20 bytes) plus the fixed
    /// 20-byte TimeRange. 5 is the description's length field and its zero byte, and the DateRange
    /// adds its own size. A 4-byte description thus gives 40 + 9 + the DateRange size.
    /// </summary>
    public int WireByteSize { get { return 40 + (Encoding.UTF8.GetBytes(description).Length + 5) + rangeDate.WireByteSize; } }
    public bool SizeIsConstant { get { return false; } }

    public Type ValueType() {
        return typeof (ScheduledEvent);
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
            // The prefix counts itself, so a size of 4 or less is rejected, as is a record
            // reaching past the limit. Otherwise the limit then shrinks to this record's end.
            if (noPreStructSize <= 4 || __index + noPreStructSize > __indexLimit) {
                __success = false;
            } else {
                __indexLimit = __index + noPreStructSize;
                // Each check of this form lets a shorter record stop after any complete field, but
                // only exactly at its end. The unread fields keep their prior values.
                if (__start + 4 > __indexLimit) {
                    __success = __start == __indexLimit;
                } else {
                    id = ((uint)(__wireBytes[__start++]) << 24) | ((uint)(__wireBytes[__start++]) << 16) | ((uint)(__wireBytes[__start++]) << 8) | ((__wireBytes[__start++]));
                    if (__start + 4 > __indexLimit) {
                        __success = __start == __indexLimit;
                    } else {
                        // Any non-zero byte among the four means enabled, although packing only
                        // ever sets the last one.
                        enabled = (__wireBytes[__start] != 0) || (__wireBytes[__start + 1] != 0) || (__wireBytes[__start + 2] != 0) || (__wireBytes[__start + 3] != 0);
                        __start += 4;
                        if (__start + 4 > __indexLimit) {
                            __success = __start == __indexLimit;
                        } else {
                            var __string_length = ((uint)(__wireBytes[__start++]) << 24) | ((uint)(__wireBytes[__start++]) << 16) | ((uint)(__wireBytes[__start++]) << 8) | ((__wireBytes[__start++]));
                            // The string length is read as unsigned and compared, unsigned,
                            // against the bytes that remain.
                            if (__string_length > (uint)(__indexLimit - __start)) {
                                __success = false;
                            } else {
                                // The length counts the zero terminator: a length of 6 decodes 5
                                // bytes, and a length of 0 or 1 gives an empty description.
                                if (__string_length > 1) {
                                    description = Encoding.UTF8.GetString(__wireBytes, __start, (int)__string_length - 1);
                                } else {
                                    description = String.Empty;
                                }
                                __start += (int)__string_length;
                                if (__start + 4 > __indexLimit) {
                                    __success = __start == __indexLimit;
                                } else {
                                    presetID = ((uint)(__wireBytes[__start++]) << 24) | ((uint)(__wireBytes[__start++]) << 16) | ((uint)(__wireBytes[__start++]) << 8) | ((__wireBytes[__start++]));
                                    if (__start + 4 > __indexLimit) {
                                        __success = __start == __indexLimit;
                                    } else {
                                        // The value is assembled as a signed 32-bit integer and
                                        // cast without a range check, so any number becomes a
                                        // ScheduleType, whether named or not.
                                        type = (ScheduleType)((__wireBytes[__start++] << 24) | (__wireBytes[__start++] << 16) | (__wireBytes[__start++] << 8) | (__wireBytes[__start++]));
                                        // The ranges are read only while bytes remain. A record
                                        // ending right after the type succeeds and leaves both
                                        // ranges as they were.
                                        if (__start < __indexLimit) {
                                            __success = rangeDate.UnpackWireBytes(__wireBytes, ref __start, __indexLimit);
                                            if (__success) {
                                                if (__start < __indexLimit) {
                                                    __success = rangeTime.UnpackWireBytes(__wireBytes, ref __start, __indexLimit);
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

        // The index moves by the declared size, so extra trailing bytes are skipped. On failure it
        // stays put, although fields already read keep their new values.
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
    /// Field order and widths here must stay in step with the unpack sequence and with
    /// WireByteSize, which supplies __structSize.
    /// </summary>
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
        __destination[__index++] = (byte)(__structSize >> 24);
        __destination[__index++] = (byte)(__structSize >> 16);
        __destination[__index++] = (byte)(__structSize >> 8);
        __destination[__index++] = (byte)__structSize;
        __destination[__index++] = (byte)(id >> 24);
        __destination[__index++] = (byte)(id >> 16);
        __destination[__index++] = (byte)(id >> 8);
        __destination[__index++] = (byte)id;
        // The enabled flag takes four bytes, with the value in the last one.
        __destination[__index++] = 0x00;
        __destination[__index++] = 0x00;
        __destination[__index++] = 0x00;
        __destination[__index++] = enabled ? (byte)1 : (byte)0;
        var __localBytes = Encoding.UTF8.GetBytes(description);
        // The written length counts the zero byte appended after the copy.
        var __string_length = __localBytes.Length + 1;
        __destination[__index++] = (byte)(__string_length >> 24);
        __destination[__index++] = (byte)(__string_length >> 16);
        __destination[__index++] = (byte)(__string_length >> 8);
        __destination[__index++] = (byte)__string_length;
        __localBytes.CopyTo(__destination, __index);
        __index += __localBytes.Length;
        __destination[__index++] = 0;
        __destination[__index++] = (byte)(presetID >> 24);
        __destination[__index++] = (byte)(presetID >> 16);
        __destination[__index++] = (byte)(presetID >> 8);
        __destination[__index++] = (byte)presetID;
        // The unsigned shifts write the enum's 32 bits high byte first, and the unpack side
        // reassembles the same 32 bits.
        __destination[__index++] = (byte)(((uint)type) >>> 24);
        __destination[__index++] = (byte)(((uint)type) >>> 16);
        __destination[__index++] = (byte)(((uint)type) >>> 8);
        __destination[__index++] = (byte)(type);
        // Each range writes its own prefix, so the DateRange size counted in WireByteSize must
        // equal what it writes here.
        rangeDate.PackWireBytes(__destination, ref __index);
        rangeTime.PackWireBytes(__destination, ref __index);
    }

    public System.Text.Json.Nodes.JsonNode ToJson() {
        // The type is written by name, not by number.
        return new System.Text.Json.Nodes.JsonObject {
            { "id", id },
            { "enabled", enabled },
            { "description", description },
            { "presetID", presetID },
            { "type", type.ToString() },
            { "rangeDate", rangeDate.ToJson() },
            { "rangeTime", rangeTime.ToJson() }
        };
    }

    public void FromJson(System.Text.Json.Nodes.JsonNode jvalue) {
        id = (uint)jvalue["id"];
        enabled = (bool)jvalue["enabled"];
        // A null description value leaves description null, which the UTF-8 encoding in
        // WireByteSize and packing cannot accept.
        description = (string)jvalue["description"];
        presetID = (uint)jvalue["presetID"];
        // Parses the name written by ToJson. Enum.Parse throws on text that is neither a defined
        // name nor a number.
        type = (ScheduleType)Enum.Parse(typeof(ScheduleType), jvalue["type"].ToString());
        rangeDate.FromJson(jvalue["rangeDate"]);
        rangeTime.FromJson(jvalue["rangeTime"]);
    }

    /// <summary>
    /// Compares fields in declaration order and stops at the first difference. The cast throws for
    /// an object of another class.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
        if (__otherObj == null) {
            return false;
        }
        var __obj = (ScheduledEvent)__otherObj;
        if (id != __obj.id) {
            return false;
        }
        if (enabled != __obj.enabled) {
            return false;
        }
        if (description != __obj.description) {
            return false;
        }
        if (presetID != __obj.presetID) {
            return false;
        }
        if (type != __obj.type) {
            return false;
        }
        if (!rangeDate.ValueEquals(__obj.rangeDate)) {
            return false;
        }
        if (!rangeTime.ValueEquals(__obj.rangeTime)) {
            return false;
        }
        return true;
    }
}
