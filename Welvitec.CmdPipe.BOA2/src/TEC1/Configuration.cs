/*
 * Holds a header plus a list of control items, and converts them to and from a length-prefixed
 * big-endian wire format and a JSON object, with a value-equality test. Packing writes a 4-byte
 * total size, then the header, then a 4-byte item count followed by each item. Unpacking reads the
 * same order, but the struct may end right after the size or right after the header; the parts not
 * read are left untouched. Both unpacking and FromJson append to the existing item list, so
 * decoding into a fresh instance is the way to get exactly the decoded items. The header and item
 * types encode themselves through the same interface methods.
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
namespace Welvitec.CmdPipe.BOA2.TEC1 {
public sealed class Configuration: IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
    /// <summary>
    /// Created once in the constructor and never replaced; callers change it through the reference
    /// that Header returns.
    /// </summary>
    private readonly ConfigurationHeader header;
    /// <summary>
    /// Exposed directly by ControlItems, so callers add and remove items in place; the wire count
    /// is taken from its Count at pack time.
    /// </summary>
    private readonly List<ControlItemType> controlItems;

    public Configuration() {
        header                  = new ConfigurationHeader();
        controlItems            = new List<ControlItemType>();
    }

    // Access Methods
    public ConfigurationHeader Header {
        get {
            return header;
        }
    }

    public List<ControlItemType> ControlItems {
        get {
            return controlItems;
        }
    }

    // IBAWireStructMarshalingClass members
    public int WireByteSize {
        get {
            // Sum of the 4-byte size prefix, the header's own size and the list part (a 4-byte
            // count plus each item). For example, a 10-byte header with two 8-byte items gives 4 +
            // 10 + 4 + 16 = 34.
            return 4 + header.WireByteSize + __MemberSizeHelper1( controlItems );
        }
    }

    public bool SizeIsConstant { get { return false; }}

    public Type ValueType() {
        return typeof(Configuration);
    }

    public object AsValue() {
        return this;
    }

    public bool UnpackWireBytes(byte[] __wireBytes) {
        int __wireIndex = 0;
        // Treats the whole array as one struct starting at offset 0, so bytes past the declared
        // size are ignored.
        return UnpackWireBytes(__wireBytes, ref __wireIndex, __wireBytes.Length);
    }

    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
        int __currentIndex   = __index;
        int __structByteSize = 0;
        bool __status        = true; // assume success

        if (__currentIndex + 4 <= __indexLimit) {
            // Big-endian 32-bit size that counts its own four bytes, so a value of 4 or less can
            // carry no payload and is rejected below.
            __structByteSize = (int)(__wireBytes[__currentIndex] << 24) | (int)(__wireBytes[__currentIndex + 1] << 16) | (int)(__wireBytes[__currentIndex + 2] << 8) | (int)__wireBytes[__currentIndex + 3];
            __currentIndex += 4;

            if (__structByteSize <= 4 || (__index + __structByteSize) > __indexLimit) {
                __status = false;
            } else {
                // Narrows the limit to this struct's end so the header and item reads cannot run
                // into whatever follows it.
                __indexLimit = __index + __structByteSize;

                // A struct that ends right after its size keeps the current header and items and
                // still succeeds.
                if (__currentIndex == __indexLimit) {
                    __status = true;
                } else if (!header.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) {
                    __status = false;
                } else if (__currentIndex == __indexLimit) {
                    __status = true;
                } else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, controlItems)) {
                    __status = false;
                }
            }
        } else {
            __status = false;
        }

        if (__status) {
            // Advances by the declared size rather than by the bytes consumed, so trailing bytes
            // inside the struct are skipped. On failure the caller's index stays where it was,
            // although the header or list may already be partly filled.
            __index = (int)(__index + __structByteSize);
        }

        return __status;
    }

    public byte []PackWireBytes() {
        // The size is computed once and used both to allocate and as the size prefix, so the
        // buffer is filled exactly.
        int __structSize = WireByteSize;
        byte []__byteData = new byte[__structSize];
        int __index = 0;

        PackWireBytes(__byteData, ref __index, __structSize);

        return __byteData;
    }

    public void PackWireBytes( byte[] __destination, ref int __index ) {
        // The caller must supply at least WireByteSize free bytes from the index; the index ends
        // just past this struct.
        PackWireBytes(__destination, ref __index, WireByteSize);
    }

    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
        __destination[__index++] = (byte)(__structSize >> 24);
        __destination[__index++] = (byte)(__structSize >> 16);
        __destination[__index++] = (byte)(__structSize >>  8);
        __destination[__index++] = (byte) __structSize;
        header.PackWireBytes(__destination, ref __index);
        __PackHelper1(controlItems, __destination, ref __index);
    }

    // IBAJsonClass members
    public JsonNode ToJson() {
        JsonNode __jvalue = new JsonObject{
            	{"header", header.ToJson()},
            	{"controlItems", __ToJsonHelper1(controlItems)}
        
        };
        
        return __jvalue;
    }

    public void FromJson(JsonNode jvalue) {
        // Both keys must be present, and controlItems must hold an array whose elements are
        // appended as new items.
        header.FromJson(jvalue["header"]);
        __FromJsonHelper1(jvalue["controlItems"], controlItems);
    }

    private JsonNode __ToJsonHelper1(List<ControlItemType> __member) {
        JsonArray __jSeqValue = new() {};

        foreach (var __sArrayValue in __member) {
            __jSeqValue.Add(__sArrayValue.ToJson());
        }

        return __jSeqValue;
    }

    private void __FromJsonHelper1(JsonNode jvalue, List<ControlItemType> __l) {

        foreach (var __jSeqValue in (JsonArray)jvalue) {
            var __jobject1 = new ControlItemType();
            __jobject1.FromJson(__jSeqValue);
            __l.Add(__jobject1);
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
        Configuration __castObj = (Configuration)__otherObj;

        if (!header.ValueEquals(__castObj.header)) {
            return false;
        }

        if (!__CompareHelper1( controlItems, __castObj.controlItems)) {
            return false;
        }

        return true;
    }

    private int __MemberSizeHelper1(List<ControlItemType> __member) {
        // Return how many bytes are used by the member on the wire.
        int __byteCount = 4;

        // Starts from the 4-byte count prefix and adds each item's own size, since items can
        // differ in length.
        foreach (var __lmember in __member) {
            __byteCount += __lmember.WireByteSize;
        }

        return __byteCount;
    }

    // Unpack Methods
    private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<ControlItemType> __sequenceList) {
        bool __status = true;

        if (__currentIndex + 4 <= __indexLimit) {
            // Big-endian element count, read as unsigned.
            uint __sequenceLength = (uint)((uint)(__wireBytes[__currentIndex] << 24) | (uint)(__wireBytes[__currentIndex + 1] << 16) | (uint)(__wireBytes[__currentIndex + 2] <<  8) | __wireBytes[__currentIndex + 3]);
            __currentIndex += 4;

            for (int __element = 0; __element < __sequenceLength; __element++) {
                var __valueAtElement = new ControlItemType();

                // Reaching the struct end exactly stops the loop with success, so fewer items than
                // the count may be added.
                if (__currentIndex == __indexLimit) {
                    __status = true;
                    break;
                }

                // Each item reads its own size prefix and moves the index past itself.
                if (!__valueAtElement.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) {
                    __status = false;
                    break;
                }

                __sequenceList.Add(__valueAtElement);
            }

            return __status;
        }

        return false;
    }

    // Pack Methods
    private void __PackHelper1(List<ControlItemType> __member, byte[] __destination, ref int __index) {
        // Pack the member into the destination buffer.
        int __sequenceLength = __member.Count;
        // The count is written big-endian in four bytes, the form __UnpackHelper1 reads.
        __destination[__index++] = (byte)(__sequenceLength >> 24);
        __destination[__index++] = (byte)(__sequenceLength >> 16);
        __destination[__index++] = (byte)(__sequenceLength >>  8);
        __destination[__index++] = (byte) __sequenceLength;

        foreach(var __lmember in __member) {
            __lmember.PackWireBytes(__destination, ref __index);
        }
    }

    // Values Equals Helper methods
    private bool __CompareHelper1(IEnumerable<ControlItemType> __item1, IEnumerable<ControlItemType> __item2) {

        // Walks both lists in lockstep. They are equal only when every pair matches by ValueEquals
        // and both end together, so lists of different lengths compare unequal.
        using (IEnumerator<ControlItemType> __enumerator1 = __item1.GetEnumerator(), __enumerator2 = __item2.GetEnumerator()) {
            while (__enumerator1.MoveNext()) {
                if (!__enumerator2.MoveNext()) {
                    return false;
                }

                if (!__enumerator1.Current.ValueEquals(__enumerator2.Current)) {
                    return false;
                }
            }

            return (__enumerator2.MoveNext() == false) ;
        }
    }

}
}
