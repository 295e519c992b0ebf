/*
 * Holds a header and a variable-length list of mapping entries, and converts them to and from a
 * big-endian wire form and a JSON object. The wire form is a 4-byte total-size prefix that counts
 * itself, then the header's own encoding, then a 4-byte element count followed by each mapping's
 * encoding. Packing takes its size from WireByteSize before writing. Unpacking uses the prefix to
 * bound the reads of the header and the list. Unpacking and FromJson both append decoded mappings
 * to the existing list rather than replacing it.
 */
namespace Welvitec.CmdPipe.BOA2.AudioExpanderLabgruppen {

using System;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Collections.Generic;

public sealed class AmpBlobType: IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
    private readonly AmpBlobHeaderType header;
    /// <summary>
    /// Created once and never replaced; the Mappings getter returns this same list, so callers add
    /// or remove entries in place.
    /// </summary>
    private readonly List<AmpBlobMappingType> mappings;

    public AmpBlobType() {
        header = new AmpBlobHeaderType();
        mappings = new List<AmpBlobMappingType>();
    }

    public AmpBlobHeaderType Header {
        get {
            return header;
        }
    }
    public List<AmpBlobMappingType> Mappings {
        get {
            return mappings;
        }
    }

    public int WireByteSize {
        get {
            // The constant 40 is the fixed part ahead of the list. The helper adds 4 for the
            // element count plus each mapping's own size, so an empty list gives 40 + 4 = 44
            // bytes.
            return 40 + this.__MemberSizeHelper1(this.mappings);
        }
    }

    public bool SizeIsConstant {
        get {
            return false;
        }
    }

    public Type ValueType() {
        return typeof(AmpBlobType);
    }

    public object AsValue() {
        return this;
    }

    public bool UnpackWireBytes(byte[] __wireBytes) {
        int _root_index = 0;
        // Decodes a whole buffer from offset 0, with the array length as the outer limit.
        return UnpackWireBytes(__wireBytes, ref _root_index, __wireBytes.Length);
    }
    public bool UnpackWireBytes(byte[] __wireBytes,  ref int __index, int __indexLimit) {
        int _start_index = __index;
        int _structSize = 0;
        bool _result = (_start_index+4 <= __indexLimit);
        if (_result) {
            // Big-endian size prefix. A value with the top bit set becomes negative and is
            // rejected by the <= 4 test below.
            _structSize = ((int)(__wireBytes[_start_index] & 0xff) << 24) + ((int)(__wireBytes[_start_index+1] & 0xff) << 16) + ((int)(__wireBytes[_start_index+2] & 0xff) << 8) + (int)(__wireBytes[_start_index+3] & 0xff);
            _start_index += 4;
            if ((_structSize <= 4) || ((__index+_structSize)>__indexLimit)) { _result = false; } else {
                // From here on, reads are limited to this struct's own extent, so nested decoders
                // cannot run into bytes that belong to whatever follows.
                __indexLimit = __index+_structSize;
                // A struct that ends right after its prefix, or right after the header, still
                // decodes successfully; members that are not present keep their current values.
                if (_start_index == __indexLimit) {
                    _result = true;
                } else {
                    if (!header.UnpackWireBytes(__wireBytes, ref _start_index, __indexLimit)) {
                        _result = false;
                    } else {
                        if (_start_index == __indexLimit) {
                            _result = true;
                        } else {
                            // Reached only when bytes remain after the header. The list needs at
                            // least its 4-byte count, otherwise decoding fails.
                            if (!this.__UnpackHelper1(__wireBytes, ref _start_index, __indexLimit, mappings)) { _result = false; }
                        }
                    }
                }
            }
        }
        if (_result) {
            // The caller's index moves by the declared size, not by the bytes actually read, so
            // trailing bytes inside the declared extent are skipped. On failure the index is left
            // unchanged, though members decoded before the failure stay modified.
            __index = __index + _structSize;
        }
        return _result;
    }

    public byte[] PackWireBytes() {
        int __size = WireByteSize;
        // The buffer is sized exactly from WireByteSize, so that value has to match what the
        // private overload writes.
        byte[] __result = new byte[(int)__size];
        int __index = 0;
        PackWireBytes((byte[])__result, ref __index, __size);
        return __result;
    }
    /// <summary>
    /// The destination needs at least WireByteSize bytes free from __index; afterwards the index
    /// sits just past the written struct.
    /// </summary>
    public void PackWireBytes(byte[] __destination, ref int __index) {
        this.PackWireBytes(__destination, ref __index, WireByteSize);
    }
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
        __destination[__index++] = (byte)((uint)__structSize >> 24);
        __destination[__index++] = (byte)((uint)__structSize >> 16);
        __destination[__index++] = (byte)((uint)__structSize >> 8);
        __destination[__index++] = (byte)__structSize;
        header.PackWireBytes(__destination, ref __index);
        this.__PackHelper1(mappings, __destination, ref __index);
    }

    public JsonNode ToJson() {
        return new JsonObject { 
            { "header", header.ToJson() },
            { "mappings", this.__ToJsonHelper1(mappings) }
        };
    }

    public void FromJson(JsonNode jvalue) {
        // Expects an object with "header" and "mappings" keys; the mappings array is appended to
        // the existing list.
        header.FromJson(jvalue["header"]);
        this.__FromJsonHelper1((JsonNode)jvalue["mappings"], mappings);
    }

    private JsonNode __ToJsonHelper1(List<AmpBlobMappingType> __member) {
        JsonArray __jarray = new JsonArray ();
        foreach(AmpBlobMappingType __element in __member) {
            __jarray.Add(__element.ToJson());
        }
        return __jarray;
    }
    private void __FromJsonHelper1(JsonNode jvalue, List<AmpBlobMappingType> __l) {
        foreach (JsonNode __element in  (JsonArray)jvalue) {
            AmpBlobMappingType __e = new AmpBlobMappingType();
            __e.FromJson(__element);
            __l.Add(__e);
        }
    }
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
        if (__otherObj == null) return false;
        // Throws InvalidCastException when the other object is a different marshaling class.
        AmpBlobType __otherType = (AmpBlobType)__otherObj;
        if (!(this.header.ValueEquals(__otherType.header))) { return false; }
        if (!this.__CompareHelper1(mappings, __otherType.mappings)) { return false; }
        return true;
    }
    private int __MemberSizeHelper1(List<AmpBlobMappingType> __member) {
        int __size = 4;
        foreach (AmpBlobMappingType __element in __member) {
            __size += __element.WireByteSize;
        }
        return __size;
    }
    private bool __UnpackHelper1(byte[] __wireBytes,  ref int __currentIndex, int __indexLimit, List<AmpBlobMappingType> __sequenceList) {
        bool __success = true;
        if (__currentIndex + 4 <= __indexLimit) {
            uint __sequenceSize = ((uint)__wireBytes[__currentIndex] << 24) + ((uint)__wireBytes[__currentIndex+1] << 16) + ((uint)__wireBytes[__currentIndex+2] << 8) + (uint)__wireBytes[__currentIndex+3];
            __currentIndex = __currentIndex + 4;
            for (ulong _cnt = 0; _cnt < __sequenceSize; _cnt++) {
                AmpBlobMappingType __e = new AmpBlobMappingType();
                // Running out of bytes before the declared count is reached fails the whole list;
                // elements already added remain in it.
                if (__currentIndex == __indexLimit) { return false; }
                if (!__e.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) { return false; }
                __sequenceList.Add(__e);
            }
            return __success;
        }
        return false;
    }
    private void __PackHelper1(List<AmpBlobMappingType> __member, byte[] __destination, ref int __index) {
        int __size = ((List<AmpBlobMappingType>)__member).Count;
        __destination[__index++] = (byte)((uint)__size >> 24);
        __destination[__index++] = (byte)((uint)__size >> 16);
        __destination[__index++] = (byte)((uint)__size >> 8);
        __destination[__index++] = (byte)__size;
        foreach (AmpBlobMappingType __element in __member) {
            __element.PackWireBytes(__destination, ref __index);
        }
    }
    private bool __CompareHelper1(IEnumerable<AmpBlobMappingType> __item1, IEnumerable<AmpBlobMappingType> __item2) {
        using (System.Collections.Generic.IEnumerator<AmpBlobMappingType> __enum1 =
               __item1.GetEnumerator())
        using (System.Collections.Generic.IEnumerator<AmpBlobMappingType> __enum2 =
               __item2.GetEnumerator()) {
            // The lists are equal only when they have the same length and each pair at the same
            // position is value-equal, so order matters.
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
