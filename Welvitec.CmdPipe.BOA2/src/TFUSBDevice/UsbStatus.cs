/*
 * Holds five flags (connected, playbackStreaming, recordStreaming, playbackMstrMute,
 * recordMstrMute), two signed 16-bit values (playbackMstrVol, recordMstrVol) and four lists, and
 * converts them to and from a big-endian wire format and a JSON object, with a value-equality
 * test. The wire layout is a 4-byte total size, the five flags as 4-byte words, the two 16-bit
 * values, then each list as a 4-byte count followed by 4-byte flag words or 2-byte values.
 * Unpacking reads fields in that order and accepts a struct that ends at any field boundary,
 * leaving the fields not reached as they were. Both unpacking and FromJson append to the lists
 * rather than clearing them.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using Welvitec.TsrHal;

// This class was generated from the following format file(s).
//     BoaTfUsbDevice.fmt
//
// !!!  DO NOT MODIFY  !!!
//
namespace Welvitec.CmdPipe.BOA2.TFUSBDevice {
public sealed class UsbStatus: IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
    /// <summary>
    /// Each flag travels as a 4-byte big-endian word that the packer sets to 1 for true; when
    /// reading, any nonzero word counts as true.
    /// </summary>
    private bool                connected;
    private bool                playbackStreaming;
    private bool                recordStreaming;
    private bool                playbackMstrMute;
    private bool                recordMstrMute;
    /// <summary>
    /// Signed 16-bit value sent big-endian in two bytes; the sign survives the round trip because
    /// the unpacker casts the combined bytes back to short.
    /// </summary>
    private short               playbackMstrVol;
    private short               recordMstrVol;
    /// <summary>
    /// The list fields are readonly and handed out by reference, so callers edit them in place, and
    /// the counts written on the wire follow their current Count.
    /// </summary>
    private readonly List<bool>  playbackMutes;
    private readonly List<bool>  recordMutes;
    private readonly List<short> playbackVols;
    private readonly List<short> recordVols;

    /// <summary>
    /// Starts with all flags false, both 16-bit values zero and all lists empty; on a fresh
    /// instance these are what a truncated wire struct leaves in the fields it never reaches.
    /// </summary>
    public UsbStatus() {
        connected               = false;
        playbackStreaming       = false;
        recordStreaming         = false;
        playbackMstrMute        = false;
        recordMstrMute          = false;
        playbackMstrVol         = 0;
        recordMstrVol           = 0;
        playbackMutes           = new List<bool>();
        recordMutes             = new List<bool>();
        playbackVols            = new List<short>();
        recordVols              = new List<short>();
    }

    // Access Methods
    public bool Connected {
        get {
            return connected;
        }
        set {
            connected = value;
        }
    }

    public bool PlaybackStreaming {
        get {
            return playbackStreaming;
        }
        set {
            playbackStreaming = value;
        }
    }

    public bool RecordStreaming {
        get {
            return recordStreaming;
        }
        set {
            recordStreaming = value;
        }
    }

    public bool PlaybackMstrMute {
        get {
            return playbackMstrMute;
        }
        set {
            playbackMstrMute = value;
        }
    }

    public bool RecordMstrMute {
        get {
            return recordMstrMute;
        }
        set {
            recordMstrMute = value;
        }
    }

    public short PlaybackMstrVol {
        get {
            return playbackMstrVol;
        }
        set {
            playbackMstrVol = value;
        }
    }

    public short RecordMstrVol {
        get {
            return recordMstrVol;
        }
        set {
            recordMstrVol = value;
        }
    }

    /// <summary>
    /// There is no setter, so the same list instance lasts for the object's life; this is why
    /// unpacking and FromJson append to it.
    /// </summary>
    public List<bool> PlaybackMutes {
        get {
            return playbackMutes;
        }
    }

    public List<bool> RecordMutes {
        get {
            return recordMutes;
        }
    }

    public List<short> PlaybackVols {
        get {
            return playbackVols;
        }
    }

    public List<short> RecordVols {
        get {
            return recordVols;
        }
    }

    // IBAWireStructMarshalingClass members
    public int WireByteSize {
        get {
            // 28 covers the size prefix (4), five 4-byte flags (20) and two 2-byte values (4).
            // Each list adds a 4-byte count plus 4 bytes per flag or 2 per short. With 3, 2, 3 and
            // 2 elements the total is 28 + 16 + 12 + 10 + 8 = 74.
            return 28 + (4 + (playbackMutes.Count * 4)) + (4 + (recordMutes.Count * 4)) + (4 + (playbackVols.Count * 2)) + (4 + (recordVols.Count * 2));
        }
    }

    /// <summary>
    /// False because the size depends on the four list lengths.
    /// </summary>
    public bool SizeIsConstant { get { return false; }}

    public Type ValueType() {
        return typeof(UsbStatus);
    }

    public object AsValue() {
        return this;
    }

    public bool UnpackWireBytes(byte[] __wireBytes) {
        int __wireIndex = 0;
        // Decodes from offset 0 with the whole array as the limit.
        return UnpackWireBytes(__wireBytes, ref __wireIndex, __wireBytes.Length);
    }

    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
        int __currentIndex   = __index;
        int __structByteSize = 0;
        // Fails at once unless four bytes are left for the size prefix.
        bool __status        = __currentIndex + 4 <= __indexLimit; // fail if no room for the size

        if (__currentIndex + 4 <= __indexLimit) {
            // Big-endian size that includes its own four bytes; a value of 4 or less, or one that
            // runs past the limit, fails below.
            __structByteSize = (int)(__wireBytes[__currentIndex] << 24) | (int)(__wireBytes[__currentIndex + 1] << 16) | (int)(__wireBytes[__currentIndex + 2] << 8) | (int)__wireBytes[__currentIndex + 3];
            __currentIndex += 4;

            if (__structByteSize <= 4 || (__index + __structByteSize) > __indexLimit) {
                __status = false;
            } else {
                // Narrows the limit to this struct's end so field reads cannot run into data that
                // follows it.
                __indexLimit = __index + __structByteSize;

                // A fixed field is read only if its full width fits. Otherwise decoding stops,
                // succeeding only when the index sits exactly on the struct end, so 1 to 3
                // leftover bytes for a 4-byte flag fail.
                if (__currentIndex + 4 > __indexLimit) {
                    __status = (__currentIndex == __indexLimit);
                } else {
                    // Any nonzero byte in the four-byte word makes the flag true, not only the
                    // last byte that the packer sets.
                    connected = !(__wireBytes[__currentIndex] == 0 && __wireBytes[__currentIndex + 1] == 0 && __wireBytes[__currentIndex + 2] == 0 && __wireBytes[__currentIndex + 3] == 0);
                    __currentIndex += 4;

                    if (__currentIndex + 4 > __indexLimit) {
                        __status = (__currentIndex == __indexLimit);
                    } else {
                        playbackStreaming = !(__wireBytes[__currentIndex] == 0 && __wireBytes[__currentIndex + 1] == 0 && __wireBytes[__currentIndex + 2] == 0 && __wireBytes[__currentIndex + 3] == 0);
                        __currentIndex += 4;

                        if (__currentIndex + 4 > __indexLimit) {
                            __status = (__currentIndex == __indexLimit);
                        } else {
                            recordStreaming = !(__wireBytes[__currentIndex] == 0 && __wireBytes[__currentIndex + 1] == 0 && __wireBytes[__currentIndex + 2] == 0 && __wireBytes[__currentIndex + 3] == 0);
                            __currentIndex += 4;

                            if (__currentIndex + 4 > __indexLimit) {
                                __status = (__currentIndex == __indexLimit);
                            } else {
                                playbackMstrMute = !(__wireBytes[__currentIndex] == 0 && __wireBytes[__currentIndex + 1] == 0 && __wireBytes[__currentIndex + 2] == 0 && __wireBytes[__currentIndex + 3] == 0);
                                __currentIndex += 4;

                                if (__currentIndex + 4 > __indexLimit) {
                                    __status = (__currentIndex == __indexLimit);
                                } else {
                                    recordMstrMute = !(__wireBytes[__currentIndex] == 0 && __wireBytes[__currentIndex + 1] == 0 && __wireBytes[__currentIndex + 2] == 0 && __wireBytes[__currentIndex + 3] == 0);
                                    __currentIndex += 4;

                                    // The 16-bit values need only 2 bytes, so this fit test uses 2
                                    // instead of 4.
                                    if (__currentIndex + 2 > __indexLimit) {
                                        __status = (__currentIndex == __indexLimit);
                                    } else {
                                        // Two bytes are combined big-endian and then cast to
                                        // short: bytes 0xFF 0xFE give 0xFFFE, which becomes -2.
                                        playbackMstrVol = (short)((int)(__wireBytes[__currentIndex] << 8) | (int)__wireBytes[__currentIndex + 1]);
                                        __currentIndex += 2;

                                        if (__currentIndex + 2 > __indexLimit) {
                                            __status = (__currentIndex == __indexLimit);
                                        } else {
                                            recordMstrVol = (short)((int)(__wireBytes[__currentIndex] << 8) | (int)__wireBytes[__currentIndex + 1]);
                                            __currentIndex += 2;

                                            // From here each list is optional. An exact stop at
                                            // the struct end succeeds and leaves the later lists
                                            // untouched, while 1 to 3 leftover bytes cannot hold a
                                            // list count, so the helper fails.
                                            if (__currentIndex == __indexLimit) {
                                                __status = true;
                                            } else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, playbackMutes)) {
                                                __status = false;
                                            } else if (__currentIndex == __indexLimit) {
                                                __status = true;
                                            } else if (!__UnpackHelper2(__wireBytes, ref __currentIndex, __indexLimit, recordMutes)) {
                                                __status = false;
                                            } else if (__currentIndex == __indexLimit) {
                                                __status = true;
                                            } else if (!__UnpackHelper3(__wireBytes, ref __currentIndex, __indexLimit, playbackVols)) {
                                                __status = false;
                                            } else if (__currentIndex == __indexLimit) {
                                                __status = true;
                                            } else if (!__UnpackHelper4(__wireBytes, ref __currentIndex, __indexLimit, recordVols)) {
                                                __status = false;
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

        if (__status) {
            // Moves the caller's index by the declared size, skipping any bytes this layout does
            // not read. On failure the index stays put, although fields already read keep their
            // new values.
            __index = (int)(__index + __structByteSize);
        }

        return __status;
    }

    public byte []PackWireBytes() {
        // Computed once so that the buffer length and the size prefix agree.
        int __structSize = WireByteSize;
        byte []__byteData = new byte[__structSize];
        int __index = 0;

        PackWireBytes(__byteData, ref __index, __structSize);

        return __byteData;
    }

    public void PackWireBytes( byte[] __destination, ref int __index ) {
        // The destination needs WireByteSize free bytes from the index; the index ends just past
        // the struct.
        PackWireBytes(__destination, ref __index, WireByteSize);
    }

    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
        __destination[__index++] = (byte)(__structSize >> 24);
        __destination[__index++] = (byte)(__structSize >> 16);
        __destination[__index++] = (byte)(__structSize >>  8);
        __destination[__index++] = (byte) __structSize;
        // Three zero bytes, then 0 or 1, form the 4-byte big-endian flag word that the unpacker
        // tests for nonzero.
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = (byte)(connected == false ? 0 : 1);
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = (byte)(playbackStreaming == false ? 0 : 1);
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = (byte)(recordStreaming == false ? 0 : 1);
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = (byte)(playbackMstrMute == false ? 0 : 1);
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = (byte)(recordMstrMute == false ? 0 : 1);
        // High byte first, then low byte; -2 is written as 0xFF 0xFE.
        __destination[__index++] = (byte)(playbackMstrVol >> 8);
        __destination[__index++] = (byte) playbackMstrVol;
        __destination[__index++] = (byte)(recordMstrVol >> 8);
        __destination[__index++] = (byte) recordMstrVol;
        // Lists are written in the order the unpacker reads them: playbackMutes, recordMutes,
        // playbackVols, recordVols.
        __PackHelper1(playbackMutes, __destination, ref __index);
        __PackHelper2(recordMutes, __destination, ref __index);
        __PackHelper3(playbackVols, __destination, ref __index);
        __PackHelper4(recordVols, __destination, ref __index);
    }

    // IBAJsonClass members
    public JsonNode ToJson() {
        // The keys match the field names, and FromJson reads the same keys back.
        JsonNode __jvalue = new JsonObject{
            	{"connected", connected},
            	{"playbackStreaming", playbackStreaming},
            	{"recordStreaming", recordStreaming},
            	{"playbackMstrMute", playbackMstrMute},
            	{"recordMstrMute", recordMstrMute},
            	{"playbackMstrVol", playbackMstrVol},
            	{"recordMstrVol", recordMstrVol},
            	{"playbackMutes", __ToJsonHelper1(playbackMutes)},
            	{"recordMutes", __ToJsonHelper2(recordMutes)},
            	{"playbackVols", __ToJsonHelper3(playbackVols)},
            	{"recordVols", __ToJsonHelper4(recordVols)}
        
        };
        
        return __jvalue;
    }

    public void FromJson(JsonNode jvalue) {
        // Each key must be present with a value convertible to the field's type.
        connected = (bool)jvalue["connected"];
        playbackStreaming = (bool)jvalue["playbackStreaming"];
        recordStreaming = (bool)jvalue["recordStreaming"];
        playbackMstrMute = (bool)jvalue["playbackMstrMute"];
        recordMstrMute = (bool)jvalue["recordMstrMute"];
        playbackMstrVol = (short)jvalue["playbackMstrVol"];
        recordMstrVol = (short)jvalue["recordMstrVol"];

        // List values are appended to the existing lists, so calling FromJson on a filled object
        // adds to them.
        __FromJsonHelper1(jvalue["playbackMutes"], playbackMutes);
        __FromJsonHelper2(jvalue["recordMutes"], recordMutes);
        __FromJsonHelper3(jvalue["playbackVols"], playbackVols);
        __FromJsonHelper4(jvalue["recordVols"], recordVols);
    }

    private JsonNode __ToJsonHelper1(List<bool> __member) {
        JsonArray __jSeqValue = new() {};

        foreach (var __bArrayValue in __member) {
            // Each flag becomes a JSON true or false.
            __jSeqValue.Add(__bArrayValue);
        }

        return __jSeqValue;
    }

    private JsonNode __ToJsonHelper2(List<bool> __member) {
        JsonArray __jSeqValue = new() {};

        foreach (var __bArrayValue in __member) {
            __jSeqValue.Add(__bArrayValue);
        }

        return __jSeqValue;
    }

    private JsonNode __ToJsonHelper3(List<short> __member) {
        JsonArray __jSeqValue = new() {};

        foreach (var __sArrayValue in __member) {
            // Each short is written as a plain JSON number.
            __jSeqValue.Add(__sArrayValue);
        }

        return __jSeqValue;
    }

    private JsonNode __ToJsonHelper4(List<short> __member) {
        JsonArray __jSeqValue = new() {};

        foreach (var __sArrayValue in __member) {
            __jSeqValue.Add(__sArrayValue);
        }

        return __jSeqValue;
    }

    private void __FromJsonHelper1(JsonNode jvalue, List<bool> __l) {

        // The key must hold an array; its elements are converted one by one and appended in order.
        foreach (var __jSeqValue in (JsonArray)jvalue) {
            __l.Add((bool)__jSeqValue);
        }
    }

    private void __FromJsonHelper2(JsonNode jvalue, List<bool> __l) {

        foreach (var __jSeqValue in (JsonArray)jvalue) {
            __l.Add((bool)__jSeqValue);
        }
    }

    private void __FromJsonHelper3(JsonNode jvalue, List<short> __l) {

        foreach (var __jSeqValue in (JsonArray)jvalue) {
            // Each element must be a number that fits in a short.
            __l.Add((short)__jSeqValue);
        }
    }

    private void __FromJsonHelper4(JsonNode jvalue, List<short> __l) {

        foreach (var __jSeqValue in (JsonArray)jvalue) {
            __l.Add((short)__jSeqValue);
        }
    }

    // IBAObjectClass members
    public bool ValueEquals( IBAWireStructMarshalingClass __otherObj ) {
        // Compare the other object with this object to see if they are equal.
        // Return TRUE if the compared objects' values are equal.
        // Return FALSE if the compared objects' values are not equal.

        if (__otherObj == null) {
            return false;
        }

        // A non-null object of another type makes this cast throw InvalidCastException.
        UsbStatus __castObj = (UsbStatus)__otherObj;

        // Scalars are compared first, in declaration order, and the first difference returns
        // false; the lists then compare by length and element order.
        if (connected != __castObj.connected) {
            return false;
        }

        if (playbackStreaming != __castObj.playbackStreaming) {
            return false;
        }

        if (recordStreaming != __castObj.recordStreaming) {
            return false;
        }

        if (playbackMstrMute != __castObj.playbackMstrMute) {
            return false;
        }

        if (recordMstrMute != __castObj.recordMstrMute) {
            return false;
        }

        if (playbackMstrVol != __castObj.playbackMstrVol) {
            return false;
        }

        if (recordMstrVol != __castObj.recordMstrVol) {
            return false;
        }

        // Each list has its own compare helper, but the rule is the same for all four.
        if (!__CompareHelper1( playbackMutes, __castObj.playbackMutes)) {
            return false;
        }

        if (!__CompareHelper2( recordMutes, __castObj.recordMutes)) {
            return false;
        }

        if (!__CompareHelper3( playbackVols, __castObj.playbackVols)) {
            return false;
        }

        if (!__CompareHelper4( recordVols, __castObj.recordVols)) {
            return false;
        }

        return true;
    }

    // Unpack Methods
    private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<bool> __sequenceList) {
        bool __status = true;

        if (__currentIndex + 4 <= __indexLimit) {
            // Big-endian 32-bit count, read as unsigned.
            uint __sequenceLength = (uint)((uint)(__wireBytes[__currentIndex] << 24) | (uint)(__wireBytes[__currentIndex + 1] << 16) | (uint)(__wireBytes[__currentIndex + 2] <<  8) | __wireBytes[__currentIndex + 3]);
            __currentIndex += 4;

            for (int __element = 0; __element < __sequenceLength; __element++) {
                // If the next 4-byte element does not fit, the loop stops. Ending exactly at the
                // limit means success with fewer elements than the count (a count of 5 with 8
                // bytes left adds 2), while 1 to 3 leftover bytes mean failure.
                if (__currentIndex + 4 > __indexLimit) {
                    __status = (__currentIndex == __indexLimit);
                    break;
                }

                // Any nonzero byte in the word yields true.
                bool __ele = (__wireBytes[__currentIndex] == 0 && __wireBytes[__currentIndex + 1] == 0 && __wireBytes[__currentIndex + 2] == 0 && __wireBytes[__currentIndex + 3] == 0 ? false : true);
                __currentIndex += 4;
                __sequenceList.Add(__ele);
            }

            return __status;
        }

        return false;
    }

    private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<bool> __sequenceList) {
        bool __status = true;

        if (__currentIndex + 4 <= __indexLimit) {
            uint __sequenceLength = (uint)((uint)(__wireBytes[__currentIndex] << 24) | (uint)(__wireBytes[__currentIndex + 1] << 16) | (uint)(__wireBytes[__currentIndex + 2] <<  8) | __wireBytes[__currentIndex + 3]);
            __currentIndex += 4;

            for (int __element = 0; __element < __sequenceLength; __element++) {
                // Same fit rule as __UnpackHelper1, here filling recordMutes.
                if (__currentIndex + 4 > __indexLimit) {
                    __status = (__currentIndex == __indexLimit);
                    break;
                }

                bool __ele = (__wireBytes[__currentIndex] == 0 && __wireBytes[__currentIndex + 1] == 0 && __wireBytes[__currentIndex + 2] == 0 && __wireBytes[__currentIndex + 3] == 0 ? false : true);
                __currentIndex += 4;
                __sequenceList.Add(__ele);
            }

            return __status;
        }

        return false;
    }

    private bool __UnpackHelper3(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<short> __sequenceList) {
        bool __status = true;

        if (__currentIndex + 4 <= __indexLimit) {
            uint __sequenceLength = (uint)((uint)(__wireBytes[__currentIndex] << 24) | (uint)(__wireBytes[__currentIndex + 1] << 16) | (uint)(__wireBytes[__currentIndex + 2] <<  8) | __wireBytes[__currentIndex + 3]);
            __currentIndex += 4;

            for (int __element = 0; __element < __sequenceLength; __element++) {
                // Short elements take 2 bytes; a lone trailing byte fails, and an exact end stops
                // with success.
                if (__currentIndex + 2 > __indexLimit) {
                    __status = (__currentIndex == __indexLimit);
                    break;
                }

                // Big-endian signed value; the >> 0 leaves the low byte unchanged.
                short __ele = (short)(__wireBytes[__currentIndex] << 8 | __wireBytes[__currentIndex + 1] >> 0);
                __currentIndex += 2;
                __sequenceList.Add(__ele);
            }

            return __status;
        }

        return false;
    }

    private bool __UnpackHelper4(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<short> __sequenceList) {
        bool __status = true;

        if (__currentIndex + 4 <= __indexLimit) {
            uint __sequenceLength = (uint)((uint)(__wireBytes[__currentIndex] << 24) | (uint)(__wireBytes[__currentIndex + 1] << 16) | (uint)(__wireBytes[__currentIndex + 2] <<  8) | __wireBytes[__currentIndex + 3]);
            __currentIndex += 4;

            for (int __element = 0; __element < __sequenceLength; __element++) {
                // Same fit rule as __UnpackHelper3, here filling recordVols.
                if (__currentIndex + 2 > __indexLimit) {
                    __status = (__currentIndex == __indexLimit);
                    break;
                }

                short __ele = (short)(__wireBytes[__currentIndex] << 8 | __wireBytes[__currentIndex + 1] >> 0);
                __currentIndex += 2;
                __sequenceList.Add(__ele);
            }

            return __status;
        }

        return false;
    }

    // Pack Methods
    private void __PackHelper1(List<bool> __member, byte[] __destination, ref int __index) {
        // Pack the member into the destination buffer.
        int __sequenceLength = __member.Count;
        // The count goes out in four big-endian bytes, the form the unpack helpers read.
        __destination[__index++] = (byte)(__sequenceLength >> 24);
        __destination[__index++] = (byte)(__sequenceLength >> 16);
        __destination[__index++] = (byte)(__sequenceLength >>  8);
        __destination[__index++] = (byte) __sequenceLength;

        foreach (var __lmember in __member) {
            // Each flag takes a full 4-byte word to match the 4-byte elements that __UnpackHelper1
            // expects.
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(__lmember == false ? 0 : 1);
        }
    }

    private void __PackHelper2(List<bool> __member, byte[] __destination, ref int __index) {
        // Pack the member into the destination buffer.
        int __sequenceLength = __member.Count;
        // Same count prefix as __PackHelper1, here for recordMutes.
        __destination[__index++] = (byte)(__sequenceLength >> 24);
        __destination[__index++] = (byte)(__sequenceLength >> 16);
        __destination[__index++] = (byte)(__sequenceLength >>  8);
        __destination[__index++] = (byte) __sequenceLength;

        foreach (var __lmember in __member) {
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(__lmember == false ? 0 : 1);
        }
    }

    private void __PackHelper3(List<short> __member, byte[] __destination, ref int __index) {
        // Pack the member into the destination buffer.
        int __sequenceLength = __member.Count;
        __destination[__index++] = (byte)(__sequenceLength >> 24);
        __destination[__index++] = (byte)(__sequenceLength >> 16);
        __destination[__index++] = (byte)(__sequenceLength >>  8);
        __destination[__index++] = (byte) __sequenceLength;

        foreach (var __lmember in __member) {
            // Each short takes 2 bytes, high byte first, matching the 2-byte elements that
            // __UnpackHelper3 reads.
            __destination[__index++] = (byte)(__lmember >> 8);
            __destination[__index++] = (byte) (__lmember >> 0);
        }
    }

    private void __PackHelper4(List<short> __member, byte[] __destination, ref int __index) {
        // Pack the member into the destination buffer.
        int __sequenceLength = __member.Count;
        __destination[__index++] = (byte)(__sequenceLength >> 24);
        __destination[__index++] = (byte)(__sequenceLength >> 16);
        __destination[__index++] = (byte)(__sequenceLength >>  8);
        __destination[__index++] = (byte) __sequenceLength;

        foreach (var __lmember in __member) {
            // Same 2-byte high-first layout, read back by __UnpackHelper4.
            __destination[__index++] = (byte)(__lmember >> 8);
            __destination[__index++] = (byte) (__lmember >> 0);
        }
    }

    // Values Equals Helper methods
    private bool __CompareHelper1(IEnumerable<bool> __item1, IEnumerable<bool> __item2) {

        // Walks both sequences in lockstep; the first differing element returns false.
        using (IEnumerator<bool> __enumerator1 = __item1.GetEnumerator(), __enumerator2 = __item2.GetEnumerator()) {
            while (__enumerator1.MoveNext()) {
                if (!__enumerator2.MoveNext()) {
                    return false;
                }

                if (__enumerator1.Current != __enumerator2.Current) {
                    return false;
                }
            }

            // Once the first sequence ends, any further element in the second means it is longer,
            // so the sequences differ.
            return (__enumerator2.MoveNext() == false) ;
        }
    }

    private bool __CompareHelper2(IEnumerable<bool> __item1, IEnumerable<bool> __item2) {

        using (IEnumerator<bool> __enumerator1 = __item1.GetEnumerator(), __enumerator2 = __item2.GetEnumerator()) {
            while (__enumerator1.MoveNext()) {
                if (!__enumerator2.MoveNext()) {
                    return false;
                }

                if (__enumerator1.Current != __enumerator2.Current) {
                    return false;
                }
            }

            return (__enumerator2.MoveNext() == false) ;
        }
    }

    private bool __CompareHelper3(IEnumerable<short> __item1, IEnumerable<short> __item2) {

        // Same lockstep comparison, applied to the 16-bit value lists.
        using (IEnumerator<short> __enumerator1 = __item1.GetEnumerator(), __enumerator2 = __item2.GetEnumerator()) {
            while (__enumerator1.MoveNext()) {
                if (!__enumerator2.MoveNext()) {
                    return false;
                }

                if (__enumerator1.Current != __enumerator2.Current) {
                    return false;
                }
            }

            return (__enumerator2.MoveNext() == false) ;
        }
    }

    private bool __CompareHelper4(IEnumerable<short> __item1, IEnumerable<short> __item2) {

        using (IEnumerator<short> __enumerator1 = __item1.GetEnumerator(), __enumerator2 = __item2.GetEnumerator()) {
            while (__enumerator1.MoveNext()) {
                if (!__enumerator2.MoveNext()) {
                    return false;
                }

                if (__enumerator1.Current != __enumerator2.Current) {
                    return false;
                }
            }

            // An extra element left in the second sequence makes the result false.
            return (__enumerator2.MoveNext() == false) ;
        }
    }

}
}
