/*
 * Holds a list of stream name strings and converts it to and from a big-endian wire record and a
 * JSON array. The wire record is a 4-byte total length and a 4-byte element count. Then, for each
 * name, it holds a 4-byte length that includes a trailing zero byte, the UTF-8 bytes, and that
 * zero. WireByteSize computes the length from the current list, so PackWireBytes can size its
 * buffer and header before writing. UnpackWireBytes and FromJson append to the existing list
 * rather than replacing it, and ValueEquals compares the lists element by element in order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Transactions;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Nodes;
namespace Welvitec.CmdPipe.BOA2.AVBTypes {
  /// BOA2::PoeAvbTpm::StreamDescriptorIndices(tm)
  /// <remarks>
  /// A collection of stream names used for an index
  /// </remarks>
  public sealed class StreamDescriptorIndices : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
        /// <remarks>
  /// List of stream names to index
  /// </remarks>
  
    private readonly List<System.String> streamNames;
    public StreamDescriptorIndices() {
            // The list is created once and exposed only through a getter. Callers therefore fill
            // it in place, and every decode adds to whatever it already holds.
            this.streamNames = new List<System.String>();
    }
        /// <remarks>
  /// List of stream names to index
  /// </remarks>
  
    public List<System.String> StreamNames { get { return streamNames; } }

        /// <summary>
        /// For example, ["ab", "c"] gives 4 + (4 + (2 + 5) + (1 + 5)) = 21: the header, the count,
        /// then for each name its byte length plus 4 for the prefix and 1 for the zero. The value
        /// is recomputed on every call, so the list must not change between sizing and packing.
        /// </summary>
        public int WireByteSize {
            get {
                return 4
                    + __MemberSizeHelper1(streamNames);
            }
        }

        public bool SizeIsConstant { get { return false; } }
        public System.Type ValueType() { return typeof(StreamDescriptorIndices); }
        public Object AsValue() { return this; }

        public bool UnpackWireBytes(byte[] __wireBytes) {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
            int __currentIndex = __index;
            UInt32 __structSize = 0;
            bool ok = ((__currentIndex + 4) <= __indexLimit);
            if (ok) {
                __structSize = (((UInt32) __wireBytes[__currentIndex++] << 24) | ((UInt32) __wireBytes[__currentIndex++] << 16) | ((UInt32) __wireBytes[__currentIndex++] << 8) | ((UInt32) __wireBytes[__currentIndex++]));
                // The header must count more than its own 4 bytes and fit before the limit; the
                // sum is done in long, so a large header cannot overflow the test.
                if ((__structSize > 4) && ((__index + __structSize) <= __indexLimit)) {
                    __indexLimit = __index + (int) __structSize;

                    // A record of only the 4-byte header has no count and decodes as no names. One
                    // to three bytes after the header fail, because the helper needs 4 bytes for
                    // the count.
                    if (__currentIndex == __indexLimit) {
                        ok = true;
                    } else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, streamNames)) {
                        ok = false;
                    }
                } else {
                    ok = false;
                }
            }
            // The cursor moves by the declared size, so bytes past the last name are stepped over;
            // on failure __index is left where it was.
            if (ok) {
                // Skip any unknown, extra members in the wire format, as specified by structSize
                __index += (int) __structSize;
            }
            return ok;
        }

        public byte[] PackWireBytes() {
            UInt32 __structSize = (UInt32) WireByteSize;
            byte[] __wireBytes = new byte[__structSize];
            int __index = 0;
            this.PackWireBytes(__wireBytes, ref __index, (int) __structSize);
            return __wireBytes;
        }

        public void PackWireBytes(byte[] __destination, ref int __index) {
            UInt32 __structSize = (UInt32) WireByteSize;
            PackWireBytes(__destination, ref __index, (int) __structSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
            __destination[__index++] = (byte) (__structSize >> 24);
            __destination[__index++] = (byte) (__structSize >> 16);
            __destination[__index++] = (byte) (__structSize >> 8);
            __destination[__index++] = (byte) (__structSize);
            __PackHelper1(streamNames, __destination, ref __index);
        }

        public JsonNode ToJson() {
            return new JsonObject() {
                {"streamNames", __ToJsonHelper1(streamNames)}
            };
        }

        public void FromJson(JsonNode jvalue) {
            __FromJsonHelper1(jvalue["streamNames"], streamNames);
        }

        /// <summary>
        /// Each name becomes a JSON string in list order.
        /// </summary>
        private JsonNode __ToJsonHelper1(List<System.String> __member) {
            var __list = new JsonArray();
            foreach(var __item1 in __member) {
                __list.Add(__item1);
        }
            return __list;
        }

        /// <summary>
        /// Each array element is cast to string and appended. A missing key or a value that is not
        /// an array makes this throw.
        /// </summary>
        private void __FromJsonHelper1(JsonNode jvalue, List<System.String> __l) {
            foreach(var __jval1 in jvalue.AsArray()) {
                __l.Add((System.String) __jval1);
        }
        }

        /// <summary>
        /// The argument must be a StreamDescriptorIndices, because the cast throws
        /// InvalidCastException for any other type.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
            if (__otherObj == null) return false;
            var __x = (StreamDescriptorIndices) __otherObj;
            if (!__CompareHelper1(streamNames, __x.streamNames)) return false;

            return true;
        }


        /// <summary>
        /// Starts at 4 for the count. Each name then adds its UTF-8 byte length plus 5: a 4-byte
        /// prefix and the zero byte.
        /// </summary>
        private int __MemberSizeHelper1(List<System.String> __member) {
            int __msize = 4;
            foreach( var __item1 in __member ) {
                __msize += Encoding.UTF8.GetBytes(__item1).Length + 5;
            }
            return __msize;
    }
        /// <summary>
        /// Reads the count, then each element's length prefix and bytes, all within __indexLimit.
        /// It returns false on the first element that does not fit, and names decoded before that
        /// point stay in the list.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<System.String> __sequenceList) {
            bool ok = true;
            if ((__currentIndex + 4) <= __indexLimit) {
                UInt32 __sequenceCount = (((UInt32) __wireBytes[__currentIndex++] << 24) | ((UInt32) __wireBytes[__currentIndex++] << 16) | ((UInt32) __wireBytes[__currentIndex++] << 8) | ((UInt32) __wireBytes[__currentIndex++]));
                for (UInt32 i = 0; i < __sequenceCount; i++) {
                    if ((__currentIndex + 4) > __indexLimit) {
                        return false;
                }

                    string __sequenceElement;
                    UInt32 __bytesToRead;
                    __bytesToRead = (((UInt32) __wireBytes[__currentIndex++] << 24) | ((UInt32) __wireBytes[__currentIndex++] << 16) | ((UInt32) __wireBytes[__currentIndex++] << 8) | ((UInt32) __wireBytes[__currentIndex++]));
                    // This is computed in long, since int plus UInt32 widens, so a huge length
                    // prefix cannot wrap around the bound.
                    if ((__currentIndex + __bytesToRead) > __indexLimit) {
                        return false;
                }
            
                    // The prefix counts the trailing zero, so length - 1 bytes are decoded and the
                    // last byte is stepped over with the rest. A prefix of 0 or 1 yields an empty
                    // string, and 0 advances the cursor by nothing.
                    if (__bytesToRead > 1) {
                        __sequenceElement = Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int) (__bytesToRead - 1));
                    } else {
                        __sequenceElement = string.Empty;
                    }
                    __currentIndex += (int) __bytesToRead;
                    __sequenceList.Add(__sequenceElement);
                }
                return ok;
            }
            return false;
    }
        /// <summary>
        /// Writes the count, then for each name its length + 1, its UTF-8 bytes and a zero byte;
        /// for example, "ab" becomes 00 00 00 03 61 62 00. The destination must have room for
        /// WireByteSize - 4 bytes from __index.
        /// </summary>
        private void __PackHelper1(List<System.String> __member, byte[] __destination, ref int __index) {
            UInt32 __sequenceCount = (UInt32) __member.Count;
            __destination[__index++] = (byte) (__sequenceCount >> 24);
            __destination[__index++] = (byte) (__sequenceCount >> 16);
            __destination[__index++] = (byte) (__sequenceCount >> 8);
            __destination[__index++] = (byte) (__sequenceCount);
            foreach(var __item1 in __member) {
                byte[] __wireBytes = Encoding.UTF8.GetBytes(__item1);
                UInt32 __bytesToWrite = (UInt32) __wireBytes.Length + 1;
                __destination[__index++] = (byte) (__bytesToWrite >> 24);
                __destination[__index++] = (byte) (__bytesToWrite >> 16);
                __destination[__index++] = (byte) (__bytesToWrite >> 8);
                __destination[__index++] = (byte)  __bytesToWrite;
                __wireBytes.CopyTo(__destination, __index);
                __index += __wireBytes.Length;
                __destination[__index++] = 0;
            }
        }
        /// <summary>
        /// Returns true only when both sequences have the same length and equal strings at each
        /// position. String != compares contents, and two nulls count as equal.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<System.String> __item1, IEnumerable<System.String> __item2) {
            using (IEnumerator<System.String> __enum1 = __item1.GetEnumerator(), __enum2 = __item2.GetEnumerator()) {
                while(__enum1.MoveNext())
                {
                    if(!__enum2.MoveNext())
                        return false;
                    if(__enum1.Current != __enum2.Current)
                        return false;
            }
                // Returning true also requires that the second sequence has no element left, so a
                // longer second list compares unequal.
                return (!__enum2.MoveNext());
            }
    }
  }
}
