/*
 * Represents a device status report: an amplifier power state, a blob header, a time value, a
 * frame status and a variable list of per-channel entries. It converts these to and from a
 * big-endian wire form and a JSON object. The wire form is a 4-byte size prefix, the power state
 * as a 4-byte signed integer, the header, the time, the frame status, and then a 4-byte count
 * followed by each channel's encoding in list order. Nested structs and channel entries are
 * handled by their own Pack and Unpack methods, which share one running index. Unpacking and
 * FromJson both append channels to the existing list instead of clearing it.
 */
namespace Welvitec.CmdPipe.BOA2.AudioExpanderLabgruppen {

using System;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Collections.Generic;

public sealed class DeviceStatusType: IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
    /// <summary>
    /// Holds INVALID_AMPPOWERTYPE until it is assigned, decoded or read from JSON.
    /// </summary>
    private AmpPowerType ampPower;
    private readonly AmpBlobHeaderType ampBlobHeader;
    private int selectedTime;
    private readonly StatusReasonType frameStatus;
    /// <summary>
    /// A readonly reference exposed through Channels. It is never replaced, so decoding into a used
    /// instance adds to whatever entries it already holds.
    /// </summary>
    private readonly List<PerChannelStatus> channels;

    public DeviceStatusType() {
        ampPower = AmpPowerType.INVALID_AMPPOWERTYPE;
        ampBlobHeader = new AmpBlobHeaderType();
        selectedTime = 0;
        frameStatus = new StatusReasonType();
        channels = new List<PerChannelStatus>();
    }

    public AmpPowerType AmpPower {
        get {
            return ampPower;
        }
        set {
            ampPower = value;
        }
    }
    public AmpBlobHeaderType AmpBlobHeader {
        get {
            return ampBlobHeader;
        }
    }
    public int SelectedTime {
        get {
            return selectedTime;
        }
        set {
            selectedTime = value;
        }
    }
    public StatusReasonType FrameStatus {
        get {
            return frameStatus;
        }
    }
    public List<PerChannelStatus> Channels {
        get {
            return channels;
        }
    }

    public int WireByteSize {
        get {
            // Assumes 48 bytes per channel entry. The 60 covers the prefix, power state, time and
            // the two nested structs, and the 4 is the count; with two channels the size is 60 + 4
            // + 2 × 48 = 164.
            return 60 + (4 + (this.channels.Count * 48));
        }
    }

    public bool SizeIsConstant {
        get {
            return false;
        }
    }

    public Type ValueType() {
        return typeof(DeviceStatusType);
    }

    public object AsValue() {
        return this;
    }

    public bool UnpackWireBytes(byte[] __wireBytes) {
        int _root_index = 0;
        return UnpackWireBytes(__wireBytes, ref _root_index, __wireBytes.Length);
    }
    public bool UnpackWireBytes(byte[] __wireBytes,  ref int __index, int __indexLimit) {
        int _start_index = __index;
        int _structSize = 0;
        bool _result = (_start_index+4 <= __indexLimit);
        if (_result) {
            _structSize = ((int)(__wireBytes[_start_index] & 0xff) << 24) + ((int)(__wireBytes[_start_index+1] & 0xff) << 16) + ((int)(__wireBytes[_start_index+2] & 0xff) << 8) + (int)(__wireBytes[_start_index+3] & 0xff);
            _start_index += 4;
            if ((_structSize <= 4) || ((__index+_structSize)>__indexLimit)) { _result = false; } else {
                __indexLimit = __index+_structSize;
                // The power state has no clean-stop case. Because the size must exceed 4, having
                // fewer than 4 bytes after the prefix always fails, so a successful decode always
                // sets ampPower.
                if (_start_index+4 > __indexLimit) {
                    _result = (_start_index == __indexLimit);
                } else {
                    // Any integer is accepted; values that match no named member are kept as plain
                    // numbers in the enum.
                    ampPower = (AmpPowerType)(((int)(__wireBytes[_start_index] & 0xff) << 24) + ((int)(__wireBytes[_start_index+1] & 0xff) << 16) + ((int)(__wireBytes[_start_index+2] & 0xff) << 8) + (int)(__wireBytes[_start_index+3] & 0xff));
                    _start_index += 4;
                    // Every later member may be absent. Reaching the limit exactly here, or just
                    // before the time, the frame status or the channel count, ends decoding
                    // successfully with the rest unchanged.
                    if (_start_index == __indexLimit) {
                        _result = true;
                    } else {
                        if (!ampBlobHeader.UnpackWireBytes(__wireBytes, ref _start_index, __indexLimit)) {
                            _result = false;
                        } else {
                            if (_start_index+4 > __indexLimit) {
                                _result = (_start_index == __indexLimit);
                            } else {
                                selectedTime = ((int)(__wireBytes[_start_index] & 0xff) << 24) + ((int)(__wireBytes[_start_index+1] & 0xff) << 16) + ((int)(__wireBytes[_start_index+2] & 0xff) << 8) + (int)(__wireBytes[_start_index+3] & 0xff);
                                _start_index += 4;
                                if (_start_index == __indexLimit) {
                                    _result = true;
                                } else {
                                    if (!frameStatus.UnpackWireBytes(__wireBytes, ref _start_index, __indexLimit)) {
                                        _result = false;
                                    } else {
                                        if (_start_index == __indexLimit) {
                                            _result = true;
                                        } else {
                                            // The channel list starts with an unsigned count.
                                            // Every channel must then decode in full within the
                                            // limit, or the whole struct fails.
                                            if (!this.__UnpackHelper1(__wireBytes, ref _start_index, __indexLimit, channels)) { _result = false; }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        if (_result) {
            // Moves the caller by the declared size. On failure the index stays put, though
            // members and channels decoded so far keep their changes.
            __index = __index + _structSize;
        }
        return _result;
    }

    public byte[] PackWireBytes() {
        int __size = WireByteSize;
        byte[] __result = new byte[(int)__size];
        int __index = 0;
        PackWireBytes((byte[])__result, ref __index, __size);
        return __result;
    }
    public void PackWireBytes(byte[] __destination, ref int __index) {
        this.PackWireBytes(__destination, ref __index, WireByteSize);
    }
    /// <summary>
    /// Fields go out in the same order that UnpackWireBytes reads them. The power state is written
    /// as its underlying int in 4 big-endian bytes.
    /// </summary>
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
        __destination[__index++] = (byte)((uint)__structSize >> 24);
        __destination[__index++] = (byte)((uint)__structSize >> 16);
        __destination[__index++] = (byte)((uint)__structSize >> 8);
        __destination[__index++] = (byte)__structSize;
        {int __tempVar1; __tempVar1 = (int)ampPower; __destination[__index++] = (byte)(__tempVar1 >> 24); __destination[__index++] = (byte)(__tempVar1 >> 16); __destination[__index++] = (byte)(__tempVar1 >> 8); __destination[__index++] = (byte)__tempVar1;}
        ampBlobHeader.PackWireBytes(__destination, ref __index);
        __destination[__index++] = (byte)(selectedTime >> 24);
        __destination[__index++] = (byte)(selectedTime >> 16);
        __destination[__index++] = (byte)(selectedTime >> 8);
        __destination[__index++] = (byte)selectedTime;
        frameStatus.PackWireBytes(__destination, ref __index);
        this.__PackHelper1(channels, __destination, ref __index);
    }

    /// <summary>
    /// The power state is stored by name via ToString, the nested structs as objects, and the
    /// channels as an array in list order.
    /// </summary>
    public JsonNode ToJson() {
        return new JsonObject { 
            { "ampPower", ampPower.ToString() },
            { "ampBlobHeader", ampBlobHeader.ToJson() },
            { "selectedTime", selectedTime },
            { "frameStatus", frameStatus.ToJson() },
            { "channels", this.__ToJsonHelper1(channels) }
        };
    }

    public void FromJson(JsonNode jvalue) {
        // Enum.Parse accepts the name written by ToJson and also a numeric string, which is what
        // ToString produces for values with no named member. An unknown name throws
        // ArgumentException.
        ampPower = (AmpPowerType)Enum.Parse(typeof(AmpPowerType), jvalue["ampPower"].ToString());
        ampBlobHeader.FromJson(jvalue["ampBlobHeader"]);
        selectedTime = (int)jvalue["selectedTime"];
        frameStatus.FromJson(jvalue["frameStatus"]);
        // Appends channels from the "channels" array; a missing key or a non-array value makes
        // this step throw.
        this.__FromJsonHelper1((JsonNode)jvalue["channels"], channels);
    }

    private JsonNode __ToJsonHelper1(List<PerChannelStatus> __member) {
        JsonArray __jarray = new JsonArray ();
        foreach(PerChannelStatus __element in __member) {
            __jarray.Add(__element.ToJson());
        }
        return __jarray;
    }
    private void __FromJsonHelper1(JsonNode jvalue, List<PerChannelStatus> __l) {
        foreach (JsonNode __element in  (JsonArray)jvalue) {
            PerChannelStatus __e = new PerChannelStatus();
            __e.FromJson(__element);
            __l.Add(__e);
        }
    }
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
        if (__otherObj == null) return false;
        // Throws InvalidCastException for another class. The channel lists must match in length
        // and, position by position, by value.
        DeviceStatusType __otherType = (DeviceStatusType)__otherObj;
        if (ampPower != __otherType.ampPower) { return false; }
        if (!(this.ampBlobHeader.ValueEquals(__otherType.ampBlobHeader))) { return false; }
        if (selectedTime != __otherType.selectedTime) { return false; }
        if (!(this.frameStatus.ValueEquals(__otherType.frameStatus))) { return false; }
        if (!this.__CompareHelper1(channels, __otherType.channels)) { return false; }
        return true;
    }
    private bool __UnpackHelper1(byte[] __wireBytes,  ref int __currentIndex, int __indexLimit, List<PerChannelStatus> __sequenceList) {
        bool __success = true;
        if (__currentIndex + 4 <= __indexLimit) {
            // The count is read as unsigned big-endian, so values up to 4294967295 are possible.
            // The per-element limit check below ends the loop with false once the bytes run out.
            uint __sequenceSize = ((uint)__wireBytes[__currentIndex] << 24) + ((uint)__wireBytes[__currentIndex+1] << 16) + ((uint)__wireBytes[__currentIndex+2] << 8) + (uint)__wireBytes[__currentIndex+3];
            __currentIndex = __currentIndex + 4;
            for (ulong _cnt = 0; _cnt < __sequenceSize; _cnt++) {
                PerChannelStatus __e = new PerChannelStatus();
                // Entries already appended stay in the list when a later one fails.
                if (__currentIndex == __indexLimit) { return false; }
                if (!__e.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) { return false; }
                __sequenceList.Add(__e);
            }
            return __success;
        }
        return false;
    }
    private void __PackHelper1(List<PerChannelStatus> __member, byte[] __destination, ref int __index) {
        // The count written here is the value __UnpackHelper1 reads back as the number of entries
        // to decode.
        int __size = ((List<PerChannelStatus>)__member).Count;
        __destination[__index++] = (byte)((uint)__size >> 24);
        __destination[__index++] = (byte)((uint)__size >> 16);
        __destination[__index++] = (byte)((uint)__size >> 8);
        __destination[__index++] = (byte)__size;
        foreach (PerChannelStatus __element in __member) {
            __element.PackWireBytes(__destination, ref __index);
        }
    }
    private bool __CompareHelper1(IEnumerable<PerChannelStatus> __item1, IEnumerable<PerChannelStatus> __item2) {
        using (System.Collections.Generic.IEnumerator<PerChannelStatus> __enum1 =
               __item1.GetEnumerator())
        using (System.Collections.Generic.IEnumerator<PerChannelStatus> __enum2 =
               __item2.GetEnumerator()) {
            while (__enum1.MoveNext()) {
                if (!__enum2.MoveNext()) return false;
                if (!(__enum1.Current.ValueEquals(__enum2.Current)))
                    return false;
            }
            return !__enum2.MoveNext();
        }
    }
}

} // end namespace Welvitec.CmdPipe.BOA2.AudioExpanderLabgruppen
