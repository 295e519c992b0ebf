/*
 * Encodes and decodes the discovery request as a length-prefixed, big-endian binary struct and as
 * a JSON object, and compares two requests field by field. The wire layout is a 4-byte total size,
 * the 4-byte payload schema, the sender string, the counted string list, then two 4-byte flags.
 * WireByteSize predicts that layout, so PackWireBytes can allocate the buffer and write the size
 * header before any field. UnpackWireBytes walks the same order inside the declared size and
 * accepts an encoding that stops at a field boundary, leaving later fields unchanged. The private
 * helpers handle the string list for sizing, packing, unpacking, JSON and comparison.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.DeviceDiscovery
{
    /// <summary>
    /// The struct that represents the query sent to devices to initiate discovery
    /// </summary>
    public sealed class ReqDataType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {

        private uint payloadSchema;
        private string senderSerNo;
        private readonly List<string> kalSerNos;
        private bool isMcast;
        private bool isTruncated;

        public ReqDataType() {
            payloadSchema = 0;
            senderSerNo = string.Empty;
            kalSerNos = new();
            isMcast = false;
            isTruncated = false;
        }

        public uint PayloadSchema {
            get => payloadSchema;
            set => payloadSchema = value;
        }

        public string SenderSerNo {
            get => senderSerNo;
            set => senderSerNo = value;
        }

        /// <summary>
        /// Returns the field itself, so callers add or remove serial numbers in place. Unpacking
        /// and FromJson append to this list rather than replacing it.
        /// </summary>
        public List<string> KalSerNos => kalSerNos;

        public bool IsMcast {
            get => isMcast;
            set => isMcast = value;
        }

        public bool IsTruncated {
            get => isTruncated;
            set => isTruncated = value;
        }

        /// <summary>
        /// The 16 covers the size header, the payload schema and both 4-byte flags. The sender
        /// string costs its UTF-8 bytes plus a 4-byte length and a zero terminator. Example: sender
        /// "AB" with an empty list gives 16 + (2 + 5 + 4) = 27 bytes.
        /// </summary>
        public int WireByteSize => 16
                                   + (Encoding.UTF8.GetBytes(senderSerNo).Length + 5 + __MemberSizeHelper1(kalSerNos));

        public bool SizeIsConstant => false;

        public Type ValueType() {
            return typeof(ReqDataType);
        }

        public object AsValue() {
            return this;
        }

        /// <summary>
        /// Decodes from the start of the array, using the array length as the limit; the struct's
        /// own size header decides how much is consumed.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes) {
            var __currentIndex = 0;
            return UnpackWireBytes(__wireBytes, ref __currentIndex, __wireBytes.Length);
        }

        /// <summary>
        /// Reads the struct starting at __index and never past __indexLimit, returning false on a
        /// bad size or on a field that overruns. On success __index moves by the declared struct
        /// size. On failure __index is unchanged, but fields decoded before the failure keep their
        /// new values.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
            var __currentIndex = __index;
            var __structSize = 0;

            var __isValid = __currentIndex + 4 <= __indexLimit;
            if (__isValid) {
                // The size is built with signed int shifts, so a header whose top bit is set comes
                // out negative and is rejected by the structSize > 4 check below.
                __structSize = (__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex+1] << 16) | (__wireBytes[__currentIndex+2] << 8) | __wireBytes[__currentIndex+3];
                __currentIndex += 4;
                if (__structSize > 4 && (__index + __structSize <= __indexLimit))
                {
                    // From here the limit is the end of this struct, so no field can read into
                    // bytes that belong to whatever follows it in the buffer.
                    __indexLimit = __index + __structSize;
                    if (__currentIndex + 4 <= __indexLimit)
                    {
                        payloadSchema = ((uint)__wireBytes[__currentIndex] << 24) | ((uint)__wireBytes[__currentIndex+1] << 16) | ((uint)__wireBytes[__currentIndex+2] << 8) | __wireBytes[__currentIndex+3];
                        __currentIndex += 4;
                        if (__currentIndex + 4 <= __indexLimit)
                        {
                            // The length counts the string's UTF-8 bytes plus one terminator byte,
                            // matching what PackWireBytes writes.
                            var __member__len__ = ((uint)__wireBytes[__currentIndex] << 24) | ((uint)__wireBytes[__currentIndex+1] << 16) | ((uint)__wireBytes[__currentIndex+2] << 8) | __wireBytes[__currentIndex+3];
                            __currentIndex += 4;
                            // An int plus a uint is evaluated as long, so a huge length fails this
                            // bound instead of wrapping around. This also keeps the later int
                            // casts in range.
                            if (__currentIndex + __member__len__ <= __indexLimit)
                            {
                                if (__member__len__ > 1) {
                                    // Decodes len - 1 bytes, dropping the trailing terminator
                                    // without checking that it is zero. A length of 0 or 1 yields
                                    // an empty string.
                                    senderSerNo = Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)__member__len__ - 1);
                                } else {
                                    senderSerNo = string.Empty;
                                }
                                __currentIndex += (int)__member__len__;
                                // The struct may end right after the sender string; the list and
                                // both flags then keep whatever values they already had.
                                if (__currentIndex == __indexLimit) {
                                    __isValid = true;
                                }
                                else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, kalSerNos))
                                {
                                    __isValid = false;
                                }
                                else if (__currentIndex + 4 <= __indexLimit)
                                {
                                    // Any nonzero byte among the four counts as true, although
                                    // packing only writes 0 or 1 in the last byte.
                                    isMcast = (__wireBytes[__currentIndex] != 0) || (__wireBytes[__currentIndex+1] != 0) || (__wireBytes[__currentIndex+2] != 0) || (__wireBytes[__currentIndex+3] != 0);
                                    __currentIndex += 4;
                                    if (__currentIndex + 4 <= __indexLimit)
                                    {
                                        isTruncated = (__wireBytes[__currentIndex] != 0) || (__wireBytes[__currentIndex+1] != 0) || (__wireBytes[__currentIndex+2] != 0) || (__wireBytes[__currentIndex+3] != 0);
                                        __currentIndex += 4;
                                    }
                                    else
                                    {
                                        // With fewer than four bytes left, the result is valid
                                        // only if the struct ends exactly here, and isTruncated
                                        // keeps its old value.
                                        __isValid = (__currentIndex == __indexLimit);
                                    }
                                }
                                else
                                {
                                    __isValid = (__currentIndex == __indexLimit);
                                }
                            }
                            else
                            {
                                __isValid = false;
                            }
                        }
                        else
                        {
                            __isValid = (__currentIndex == __indexLimit);
                        }
                    }
                    else
                    {
                        __isValid = (__currentIndex == __indexLimit);
                    }
                }
                else
                {
                    __isValid = false;
                }
            }

            if (__isValid)
            {
                // Advancing by the declared size rather than by __currentIndex skips any extra
                // bytes inside the struct after isTruncated.
                __index += __structSize;
            }
            return __isValid;
        }

        /// <summary>
        /// WireByteSize is computed once and used both to size the array and as the header value,
        /// so the header matches the number of bytes written.
        /// </summary>
        public byte[] PackWireBytes() {
            var __wireByteStructSize = WireByteSize;
            byte[] __destination = new byte[__wireByteStructSize];
            var __packIndex = 0;
            PackWireBytes(__destination, ref __packIndex, __wireByteStructSize);
            return __destination;
        }

        /// <summary>
        /// The caller's array must have WireByteSize bytes free from __index; afterwards __index
        /// points just past the struct.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index) {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// The field order here must mirror UnpackWireBytes and the sum in WireByteSize. All
        /// multi-byte integers are written big-endian.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
            __destination[__index++] = (byte) (__structSize >> 24);
            __destination[__index++] = (byte) (__structSize >> 16);
            __destination[__index++] = (byte) (__structSize >> 8);
            __destination[__index++] = (byte) (__structSize);
            __destination[__index++] = (byte) (payloadSchema >> 24);
            __destination[__index++] = (byte) (payloadSchema >> 16);
            __destination[__index++] = (byte) (payloadSchema >> 8);
            __destination[__index++] = (byte) (payloadSchema);
            var __member__tmparray__ = Encoding.UTF8.GetBytes(senderSerNo);
            // One extra byte is counted for the zero terminator written after the string bytes.
            var __member__tmparray__len__ = __member__tmparray__.Length + 1;
            __destination[__index++] = (byte) (__member__tmparray__len__ >> 24);
            __destination[__index++] = (byte) (__member__tmparray__len__ >> 16);
            __destination[__index++] = (byte) (__member__tmparray__len__ >> 8);
            __destination[__index++] = (byte) (__member__tmparray__len__);
            __member__tmparray__.CopyTo(__destination, __index);
            __index += __member__tmparray__.Length;
            __destination[__index++] = 0;
            __PackHelper1(kalSerNos, __destination, ref __index);
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            // Each flag takes four bytes, with the value in the last one.
            __destination[__index++] = (byte) (isMcast?1:0);
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte) (isTruncated?1:0);
        }
        
        public JsonNode ToJson()  {
            return new JsonObject {
                { "payloadSchema", payloadSchema },
                { "senderSerNo", senderSerNo },
                { "kalSerNos", __ToJsonHelper1(kalSerNos) },
                { "isMcast", isMcast },
                { "isTruncated", isTruncated }
            };
        }
        
        /// <summary>
        /// Reads the keys that ToJson writes. List entries are appended to kalSerNos, and the
        /// existing list is not cleared first.
        /// </summary>
        public void FromJson(JsonNode jvalue) {
            payloadSchema = (uint) jvalue["payloadSchema"];
            senderSerNo = (string) jvalue["senderSerNo"];
            __FromJsonHelper1(jvalue["kalSerNos"], kalSerNos);
            isMcast = (bool) jvalue["isMcast"];
            isTruncated = (bool) jvalue["isTruncated"];
        }

        private JsonNode __ToJsonHelper1(List<string> __member) {
            var __jarray = new JsonArray();
            foreach (var __item in __member) {
                __jarray.Add((string) __item);
            }
            return __jarray;
        }

        private void __FromJsonHelper1(JsonNode jvalue, List<string> __l) {
            foreach (JsonNode __item in (JsonArray) jvalue) {
                __l.Add((string) __item);
            }
        }

        /// <summary>
        /// Compares every field: strings by ordinal value and the list by order and length. A
        /// non-null argument of another type makes the cast throw InvalidCastException instead of
        /// returning false.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
            if (__otherObj == null) {
                return false;
            }
            var __other = (ReqDataType) __otherObj;
            if (payloadSchema != __other.payloadSchema) {
                return false;
            }
            if (senderSerNo != __other.senderSerNo) {
                return false;
            }
            if (!__CompareHelper1(kalSerNos, __other.kalSerNos)) {
                return false;
            }
            if (isMcast != __other.isMcast) {
                return false;
            }
            if (isTruncated != __other.isTruncated) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Counts four bytes for the count plus, for each item, its UTF-8 bytes, a 4-byte length
        /// and a terminator. Example: ["X1", "Y"] gives 4 + 7 + 6 = 17.
        /// </summary>
        private int __MemberSizeHelper1(List<string> __member) {
            var __wireSize = 4;
            foreach (var __item in __member) {
                __wireSize += (Encoding.UTF8.GetBytes(__item).Length + 5);
            }
            return __wireSize;
        }

        /// <summary>
        /// Reads a 4-byte count, then that many length-prefixed strings, checking each header and
        /// body against the limit. It fails if the count itself does not fit, and a count of zero
        /// succeeds with nothing added. Items are appended, and items read before a failure stay in
        /// the list.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<string> __sequenceList) {
            bool __isValid = true;
            if (__currentIndex + 4 <= __indexLimit)
            {
                var __member__seqcount__ = ((uint)__wireBytes[__currentIndex] << 24) | ((uint)__wireBytes[__currentIndex+1] << 16) | ((uint)__wireBytes[__currentIndex+2] << 8) | __wireBytes[__currentIndex+3];
                __currentIndex += 4;

                for (var __idx = 0; __idx < __member__seqcount__; __idx++)
                {
                    if (__currentIndex + 4 > __indexLimit) {
                        return false;
                    }
                    string __item;
                    var __member__elemsize__ = ((uint)__wireBytes[__currentIndex] << 24) | ((uint)__wireBytes[__currentIndex + 1] << 16) | ((uint)__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3];
                    __currentIndex += 4;
                    
                    // The sum is again computed as long, so an oversized element length fails here
                    // instead of overflowing.
                    if (__currentIndex + __member__elemsize__ > __indexLimit)
                    {
                        return false;
                    }
                    
                    if (__member__elemsize__ > 1) {
                        __item = Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)__member__elemsize__ - 1);
                    } else {
                        __item = string.Empty;
                    }

                    __currentIndex += (int)__member__elemsize__;
                    
                    __sequenceList.Add(__item);
                }
                return __isValid;
            }
            return false;
        }

        /// <summary>
        /// Writes the count, then each string as its length (bytes + 1), its bytes and a zero
        /// terminator, which is the layout __UnpackHelper1 expects.
        /// </summary>
        private void __PackHelper1(List<string> __member, byte[] __destination, ref int __index) {
            var __member__seqcount__ = __member.Count;
            __destination[__index++] = (byte)(__member__seqcount__ >> 24);
            __destination[__index++] = (byte)(__member__seqcount__ >> 16);
            __destination[__index++] = (byte)(__member__seqcount__ >> 8);
            __destination[__index++] = (byte)(__member__seqcount__);
            foreach (var __item in __member) {
                var __tmp__ = Encoding.UTF8.GetBytes(__item);
                var __tmp__len__ = __tmp__.Length + 1;
                __destination[__index++] = (byte)(__tmp__len__ >> 24);
                __destination[__index++] = (byte)(__tmp__len__ >> 16);
                __destination[__index++] = (byte)(__tmp__len__ >> 8);
                __destination[__index++] = (byte)(__tmp__len__);
                __tmp__.CopyTo(__destination, __index);
                __index += __tmp__.Length;
                __destination[__index++] = 0;
            }
        }
        
        /// <summary>
        /// Walks both sequences together and returns false on the first differing item or when
        /// either one runs out first. Example: ["a"] against ["a", "b"] ends the loop with one item
        /// left, so the final MoveNext returns true and the result is false.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<string> __item1, IEnumerable<string> __item2) {
            using (var __enum1 = __item1.GetEnumerator())
            using (var __enum2 = __item2.GetEnumerator())
            {
                while (__enum1.MoveNext())
                {
                    if (!__enum2.MoveNext())
                    {
                        return false;
                    }
                    if (__enum1.Current != __enum2.Current)
                    {
                        return false;
                    }
                }
                return !__enum2.MoveNext();
            }
        }
    }
}
