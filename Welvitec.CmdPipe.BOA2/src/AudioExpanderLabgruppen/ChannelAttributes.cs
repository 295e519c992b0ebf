/*
 * Holds seven per-channel settings, three unsigned values and four flags, and converts them to and
 * from a fixed 32-byte big-endian wire form and a JSON object. The wire form is a 4-byte size
 * prefix followed by one 4-byte slot per member in declaration order: 4 + 7 × 4 = 32. Flags are
 * written as three zero bytes followed by 0 or 1, and are read back as true when any of the four
 * bytes is non-zero. Unpacking stops cleanly when the declared size ends on a slot boundary, so a
 * shorter struct decodes with its remaining members unchanged.
 */
namespace Welvitec.CmdPipe.BOA2.AudioExpanderLabgruppen {
using System;
using System.Text.Json;
using System.Text.Json.Nodes;

public sealed class ChannelAttributes: IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
    private bool audioOn;
    private uint scaledFactorLevel;
    private bool mute;
    private bool invert;
    private uint apdThreshold;
    private uint failoverInputChannel;
    private bool failoverTest;

    public ChannelAttributes() {
        this.audioOn = false;
        this.scaledFactorLevel = 0;
        this.mute = false;
        this.invert = false;
        this.apdThreshold = 0;
        this.failoverInputChannel = 0;
        this.failoverTest = false;
    }

    public bool AudioOn {
        get {
            return this.audioOn;
        }
        set {
            this.audioOn = value;
        }
    }
    public uint ScaledFactorLevel {
        get {
            return this.scaledFactorLevel;
        }
        set {
            this.scaledFactorLevel = value;
        }
    }
    public bool Mute {
        get {
            return this.mute;
        }
        set {
            this.mute = value;
        }
    }
    public bool Invert {
        get {
            return this.invert;
        }
        set {
            this.invert = value;
        }
    }
    public uint ApdThreshold {
        get {
            return this.apdThreshold;
        }
        set {
            this.apdThreshold = value;
        }
    }
    public uint FailoverInputChannel {
        get {
            return this.failoverInputChannel;
        }
        set {
            this.failoverInputChannel = value;
        }
    }
    public bool FailoverTest {
        get {
            return this.failoverTest;
        }
        set {
            this.failoverTest = value;
        }
    }

    public int WireByteSize {
        get {
            return 32;
        }
    }

    public bool SizeIsConstant {
        get {
            return true;
        }
    }

    public Type ValueType() {
        return typeof(ChannelAttributes);
    }

    public object AsValue() {
        return this;
    }

    public bool UnpackWireBytes(byte[] __wireBytes) {
        int _root_index = 0;
        // Decodes from offset 0 with the array length as the limit, so bytes beyond the declared
        // size are ignored.
        return UnpackWireBytes(__wireBytes, ref _root_index, __wireBytes.Length);
    }
    public bool UnpackWireBytes(byte[] __wireBytes,  ref int __index, int __indexLimit) {
        int _start_index = __index;
        int _structSize = 0;
        bool _result = (_start_index+4 <= __indexLimit);
        if (_result) {
            // The declared size counts its own 4 bytes. Values of 4 or less, negative values from
            // a set top bit, and sizes that run past the limit all fail.
            _structSize = ((int)(__wireBytes[_start_index] & 0xff) << 24) + ((int)(__wireBytes[_start_index+1] & 0xff) << 16) + ((int)(__wireBytes[_start_index+2] & 0xff) << 8) + (int)(__wireBytes[_start_index+3] & 0xff);
            _start_index += 4;
            if ((_structSize <= 4) || ((__index+_structSize)>__indexLimit)) { _result = false; } else {
                // Narrowing the limit to the declared extent means a larger struct, say of size
                // 36, is read for its seven known slots, and its extra 4 bytes are skipped when
                // the index is advanced.
                __indexLimit = __index+_structSize;
                // Each member is read only if a full 4-byte slot remains. If no bytes remain, the
                // decode succeeds and later members keep their values; a partial slot of 1 to 3
                // bytes fails.
                if (_start_index+4 > __indexLimit) {
                    _result = (_start_index == __indexLimit);
                } else {
                    // Any non-zero byte in the slot counts as true, so encodings other than the
                    // 0/1 that the packer writes are also accepted.
                    audioOn = (__wireBytes[_start_index] != 0) || (__wireBytes[_start_index+1] != 0) || (__wireBytes[_start_index+2] != 0) || (__wireBytes[_start_index+3] != 0);
                    _start_index += 4;
                    if (_start_index+4 > __indexLimit) {
                        _result = (_start_index == __indexLimit);
                    } else {
                        // Unsigned big-endian, covering the full uint range.
                        scaledFactorLevel = ((uint)(__wireBytes[_start_index] & 0xff) << 24) + ((uint)(__wireBytes[_start_index+1] & 0xff) << 16) + ((uint)(__wireBytes[_start_index+2] & 0xff) << 8) + (uint)(__wireBytes[_start_index+3] & 0xff);
                        _start_index += 4;
                        // With a declared size of 12, only audioOn and scaledFactorLevel are read;
                        // _start_index then equals the limit, so the remaining five members are
                        // left as they were.
                        if (_start_index+4 > __indexLimit) {
                            _result = (_start_index == __indexLimit);
                        } else {
                            mute = (__wireBytes[_start_index] != 0) || (__wireBytes[_start_index+1] != 0) || (__wireBytes[_start_index+2] != 0) || (__wireBytes[_start_index+3] != 0);
                            _start_index += 4;
                            if (_start_index+4 > __indexLimit) {
                                _result = (_start_index == __indexLimit);
                            } else {
                                invert = (__wireBytes[_start_index] != 0) || (__wireBytes[_start_index+1] != 0) || (__wireBytes[_start_index+2] != 0) || (__wireBytes[_start_index+3] != 0);
                                _start_index += 4;
                                if (_start_index+4 > __indexLimit) {
                                    _result = (_start_index == __indexLimit);
                                } else {
                                    apdThreshold = ((uint)(__wireBytes[_start_index] & 0xff) << 24) + ((uint)(__wireBytes[_start_index+1] & 0xff) << 16) + ((uint)(__wireBytes[_start_index+2] & 0xff) << 8) + (uint)(__wireBytes[_start_index+3] & 0xff);
                                    _start_index += 4;
                                    if (_start_index+4 > __indexLimit) {
                                        _result = (_start_index == __indexLimit);
                                    } else {
                                        failoverInputChannel = ((uint)(__wireBytes[_start_index] & 0xff) << 24) + ((uint)(__wireBytes[_start_index+1] & 0xff) << 16) + ((uint)(__wireBytes[_start_index+2] & 0xff) << 8) + (uint)(__wireBytes[_start_index+3] & 0xff);
                                        _start_index += 4;
                                        if (_start_index+4 > __indexLimit) {
                                            _result = (_start_index == __indexLimit);
                                        } else {
                                            failoverTest = (__wireBytes[_start_index] != 0) || (__wireBytes[_start_index+1] != 0) || (__wireBytes[_start_index+2] != 0) || (__wireBytes[_start_index+3] != 0);
                                            _start_index += 4;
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
            // Advancing by the declared size rather than by the bytes read keeps the caller
            // aligned on the next struct, even when this one was longer or shorter than 32 bytes.
            // On failure the index stays put, but members already read keep their new values.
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
        // Writes 32 bytes starting at __index; a destination without that much room throws
        // IndexOutOfRangeException partway through.
        this.PackWireBytes(__destination, ref __index, WireByteSize);
    }
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
        // The size prefix written here is the same 32 from WireByteSize, which UnpackWireBytes
        // checks on the way back in.
        __destination[__index++] = (byte)((uint)__structSize >> 24);
        __destination[__index++] = (byte)((uint)__structSize >> 16);
        __destination[__index++] = (byte)((uint)__structSize >> 8);
        __destination[__index++] = (byte)__structSize;
        // Each flag slot is big-endian 0 or 1: three zero bytes and then the flag byte.
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = (byte)((audioOn != false)?(byte)1:(byte)0);
        __destination[__index++] = (byte)(scaledFactorLevel >> 24);
        __destination[__index++] = (byte)(scaledFactorLevel >> 16);
        __destination[__index++] = (byte)(scaledFactorLevel >> 8);
        __destination[__index++] = (byte)scaledFactorLevel;
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = (byte)((mute != false)?(byte)1:(byte)0);
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = (byte)((invert != false)?(byte)1:(byte)0);
        __destination[__index++] = (byte)((uint)apdThreshold >> 24);
        __destination[__index++] = (byte)((uint)apdThreshold >> 16);
        __destination[__index++] = (byte)((uint)apdThreshold >> 8);
        __destination[__index++] = (byte)apdThreshold;
        __destination[__index++] = (byte)((uint)failoverInputChannel >> 24);
        __destination[__index++] = (byte)((uint)failoverInputChannel >> 16);
        __destination[__index++] = (byte)((uint)failoverInputChannel >> 8);
        __destination[__index++] = (byte)failoverInputChannel;
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = (byte)((failoverTest != false)?(byte)1:(byte)0);
    }

    public JsonNode ToJson() {
        // Numbers are written as JSON numbers and flags as JSON booleans, under the member names.
        return new JsonObject { 
            { "audioOn", audioOn },
            { "scaledFactorLevel", scaledFactorLevel },
            { "mute", mute },
            { "invert", invert },
            { "apdThreshold", apdThreshold },
            { "failoverInputChannel", failoverInputChannel },
            { "failoverTest", failoverTest }
        };
    }

    public void FromJson(JsonNode jvalue) {
        // Each key must hold a value convertible to the target type through JsonNode's explicit
        // conversions. A missing key or a value of another kind makes the conversion throw, and
        // members assigned before that point have already changed.
        audioOn = (bool)jvalue["audioOn"];
        scaledFactorLevel = (uint)jvalue["scaledFactorLevel"];
        mute = (bool)jvalue["mute"];
        invert = (bool)jvalue["invert"];
        apdThreshold = (uint)jvalue["apdThreshold"];
        failoverInputChannel = (uint)jvalue["failoverInputChannel"];
        failoverTest = (bool)jvalue["failoverTest"];
    }
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
        if (__otherObj == null) return false;
        // The cast throws InvalidCastException when the other object is not a ChannelAttributes.
        // Members are compared one by one, and the first difference returns false.
        ChannelAttributes __otherType = (ChannelAttributes)__otherObj;
        if (audioOn != __otherType.audioOn) { return false; }
        if (scaledFactorLevel != __otherType.scaledFactorLevel) { return false; }
        if (mute != __otherType.mute) { return false; }
        if (invert != __otherType.invert) { return false; }
        if (apdThreshold != __otherType.apdThreshold) { return false; }
        if (failoverInputChannel != __otherType.failoverInputChannel) { return false; }
        if (failoverTest != __otherType.failoverTest) { return false; }
        return true;
    }
}

} // end namespace Welvitec.CmdPipe.BOA2.AudioExpanderLabgruppen
