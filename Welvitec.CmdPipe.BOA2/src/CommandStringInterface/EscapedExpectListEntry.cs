/*
 * Holds two byte lists and converts them to and from a big-endian, length-prefixed binary layout,
 * and to and from a JSON object with two number arrays. The binary form is a 4-byte total size
 * that counts itself, then each list as a 4-byte element count followed by its raw bytes.
 * WireByteSize computes that total, and the pack methods write exactly that many bytes. Unpacking
 * reads the size header first, keeps every later read inside that many bytes, and on success moves
 * the caller's index past the whole struct, so several structs can sit back to back in one larger
 * buffer.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;

// This class provides the serialization, deserialization and size determination of a wire packed, serialized C# object (Struct).
// It can also pack and unpack JSON objects to the struct.
namespace Welvitec.CmdPipe.BOA2.CommandStringInterface
{
    public sealed class EscapedExpectListEntry : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Filled in place by the unpack and JSON readers, which append to it; being readonly, the
        /// list object itself is never replaced.
        /// </summary>
        private readonly List<byte> expectBytes; // string
        private readonly List<byte> sendBytes; // string

        public EscapedExpectListEntry()
        {
            expectBytes = new List<byte>();
            sendBytes = new List<byte>();

        }

        /// <summary>
        /// Returns the live list, so callers edit its contents directly, and the next WireByteSize,
        /// pack or ToJson call sees those changes.
        /// </summary>
        public List<byte> ExpectBytes
        {
            get { return expectBytes; }
        }

        public List<byte> SendBytes
        {
            get { return sendBytes; }
        }

            
        // This computes the size as plain old data struct size as in C, not packed analog of the struct.
        public int WireByteSize
        {
            get
            {
                // Each list costs a 4-byte count plus one byte per element; with 3 expect bytes
                // and 2 send bytes the total is 4 + 7 + 6 = 17.
                return (4 // plain old size of outer struct in bytes
                    + (4 + expectBytes.Count)  //expectBytes
                    + (4 + sendBytes.Count)  //sendBytes
                    );
            }
        }

        /// <summary>
        /// Reports false because the packed length depends on the two list counts.
        /// </summary>
        public bool SizeIsConstant
        {
            get { return false; }
        }

        public Type ValueType()
        {            
            return typeof(EscapedExpectListEntry);
        }

        public Object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Treats the whole array as one struct starting at offset 0; any bytes past the length in
        /// the size header are ignored.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Reads one packed struct starting at __index without reading past __indexLimit. On
        /// success __index advances by the size header, not by the bytes actually consumed, so
        /// bytes left after the last decoded field inside the struct are skipped. On failure
        /// __index is unchanged, but bytes already decoded stay appended to the lists.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;

            /* This is how we get plain old size of the struct in bytes. */
            int __structSize = 0;

            // Four bytes are needed just for the big-endian size header; with fewer, the method
            // returns false without reading anything.
            var __status = (__currentIndex + 4) <= __indexLimit;
            if (__status)
            {
                __structSize = (__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | (__wireBytes[__currentIndex + 3]);
                __currentIndex += 4;

                // A size of 4 or less cannot hold any field, and a size reaching past the limit
                // means the struct is truncated; both cases fail.
                if ((__structSize <= 4) || (__index + __structSize > __indexLimit))
                {
                    __status = false;
                }
                else
                {
                    // From here on the limit is the struct's own end, so the list readers cannot
                    // run into bytes of whatever follows it.
                    __indexLimit = __index + __structSize;
                    // A struct that ends right after its header, or right after the first list, is
                    // accepted; the unread lists keep their current contents.
                    if (__currentIndex == __indexLimit)
                    {
                        __status = true;
                    }
                    else
                if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, expectBytes))
                        __status = false;
                    else if (__currentIndex == __indexLimit)
                        __status = true;


                    else
                if (!__UnpackHelper2(__wireBytes, ref __currentIndex, __indexLimit, sendBytes))
                        __status = false;


                }


            }

            if (__status)
            {
                // Skips the full declared size; for example, starting at 10 with a header of 17,
                // the index becomes 27.
                __index = __index + __structSize;
            }

            return __status;
        }

        /// <summary>
        /// Allocates a buffer of exactly WireByteSize bytes and fills it from offset 0.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int __bufSize = WireByteSize;
            byte[] __wireBytes = new byte[__bufSize];
            int __index = 0;
            PackWireBytes(__wireBytes, ref __index, __bufSize);
            return (__wireBytes);
        }

        /// <summary>
        /// Writes at __index and advances it by WireByteSize; the destination must have that many
        /// bytes free from __index, or the array writes throw.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// The header receives the value passed in, so it must equal WireByteSize for the unpack
        /// side to find the struct's end.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            /* This is the common size for the function. We capture it here so that we */
            /* don't recomputed it for every array element, etc. */
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);

            /* We are going to copy bytes and advance the index by the number copied. */


            __PackHelper1(expectBytes, __destination, ref __index);

            __PackHelper2(sendBytes, __destination, ref __index);

        }

        /// <summary>
        /// Each list becomes a JSON array of numbers in the range 0 to 255, stored under its field
        /// name.
        /// </summary>
        public JsonNode ToJson()
        {
            JsonObject root = new JsonObject {
                                                        {"expectBytes", __ToJsonHelper1(expectBytes)},
                                                        {"sendBytes", __ToJsonHelper2(sendBytes)},
                                                    }
                                                    ;

            return root;
        }

        /// <summary>
        /// Appends the arrays under "expectBytes" and "sendBytes" to the current lists without
        /// clearing them first; each value is cast to JsonArray.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            __FromJsonHelper1(jvalue["expectBytes"], expectBytes);
            __FromJsonHelper2(jvalue["sendBytes"], sendBytes);
        }


        private JsonNode __ToJsonHelper1(List<byte> __member)
        {
            JsonArray __j = new JsonArray();
            foreach (var i in __member)
            {
                __j.Add(i);
            }

            return __j;
        }
        private JsonNode __ToJsonHelper2(List<byte> __member)
        {
            JsonArray __j = new JsonArray();
            foreach (var i in __member)
            {
                __j.Add(i);
            }

            return __j;
        }

        private void __FromJsonHelper1(JsonNode jvalue, List<byte> __l)
        {
            foreach (var jv in (JsonArray) jvalue)
            {
                // Elements that TryGetValue cannot read as a byte are skipped without error, so
                // the list may end up shorter than the array.
                if (jv is JsonValue __v && __v.TryGetValue(out byte __b))
                {
                    __l.Add(__b);
                }
            }
        }
        private void __FromJsonHelper2(JsonNode jvalue, List<byte> __l)
        {
            foreach (var jv in (JsonArray) jvalue)
            {
                if (jv is JsonValue __v && __v.TryGetValue(out byte __b))
                {
                    __l.Add(__b);
                }
            }
        }

        /// <summary>
        /// Compares both lists element by element. A null argument yields false, and an argument
        /// that is not an EscapedExpectListEntry makes the cast throw.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }

            EscapedExpectListEntry __tobj = (EscapedExpectListEntry)__otherObj;

            if (!__CompareHelper1(expectBytes, __tobj.expectBytes))
            {
                return false;
            }

            if (!__CompareHelper2(sendBytes, __tobj.sendBytes))
            {
                return false;
            }

            return true;
        }


        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<byte> __sequenceList)
        {
            var __status = true;
            if (((__currentIndex) + 4 <= __indexLimit))
            {
                // The count is read as an unsigned big-endian value, and the loop checks each byte
                // against the limit, so a count larger than the remaining bytes fails instead of
                // reading past the struct.
                uint __arraySize = (((uint)__wireBytes[__currentIndex] << 24) | ((uint)__wireBytes[__currentIndex + 1] << 16) | ((uint)__wireBytes[__currentIndex + 2] << 8) | ((uint)__wireBytes[__currentIndex + 3]));
                __currentIndex += 4;

                for (int __eltIndex = 0; __eltIndex < __arraySize; __eltIndex++)
                {
                    // Bytes ran out before the count was reached, so the read fails; bytes read so
                    // far stay in the list.
                    if (__currentIndex >= __indexLimit)
                    {
                        return false;
                    }


                    {
                        byte __elt = (byte)(__wireBytes[__currentIndex++]);

                        __sequenceList.Add( __elt);
                    }


                }

                return __status;
            }

            /* We should not get here because above, we checked to make sure there was at least */
            /* enough space left to be able to read in the array length. If we are here, that */
            /* means we aren't able to unpack, but have a silent failure to fix. */
            return false;
        }
        /// <summary>
        /// Reads the send list with the same steps as __UnpackHelper1.
        /// </summary>
        private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<byte> __sequenceList)
        {
            var __status = true;
            if (((__currentIndex) + 4 <= __indexLimit))
            {
                uint __arraySize = (((uint)__wireBytes[__currentIndex] << 24) | ((uint)__wireBytes[__currentIndex + 1] << 16) | ((uint)__wireBytes[__currentIndex + 2] << 8) | ((uint)__wireBytes[__currentIndex + 3]));
                __currentIndex += 4;

                for (int __eltIndex = 0; __eltIndex < __arraySize; __eltIndex++)
                {
                    if (__currentIndex >= __indexLimit)
                    {
                        return false;
                    }


                    {
                        byte __elt = (byte)(__wireBytes[__currentIndex++]);

                        __sequenceList.Add( __elt);
                    }


                }

                return __status;
            }

            /* We should not get here because above, we checked to make sure there was at least */
            /* enough space left to be able to read in the array length. If we are here, that */
            /* means we aren't able to unpack, but have a silent failure to fix. */
            return false;
        }

        /// <summary>
        /// Writes the list count as a 4-byte big-endian value, then each element as one raw byte,
        /// advancing __index by 4 + Count.
        /// </summary>
        private void __PackHelper1(List<byte> __member, byte[] __destination, ref int __index)
        {
            int __arraySize = __member.Count;

            __destination[__index++] = (byte)(__arraySize >> 24);
            __destination[__index++] = (byte)(__arraySize >> 16);
            __destination[__index++] = (byte)(__arraySize >> 8);
            __destination[__index++] = (byte)(__arraySize);

            foreach (var __elt in __member)
            {
                __destination[__index++] = __elt;
            }
        }
        /// <summary>
        /// Writes the send list in the same layout as __PackHelper1.
        /// </summary>
        private void __PackHelper2(List<byte> __member, byte[] __destination, ref int __index)
        {
            int __arraySize = __member.Count;

            __destination[__index++] = (byte)(__arraySize >> 24);
            __destination[__index++] = (byte)(__arraySize >> 16);
            __destination[__index++] = (byte)(__arraySize >> 8);
            __destination[__index++] = (byte)(__arraySize);

            foreach (var __elt in __member)
            {
                __destination[__index++] = __elt;
            }
        }


        /// <summary>
        /// Steps through both sequences together and returns false at the first differing byte;
        /// once the first runs out, the result is true only if the second has also ended. For
        /// example, [1,2] against [1,2,3] gives false at the final MoveNext.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<byte> __item1, IEnumerable<byte> __item2)
        {
            using var enumerator1 = __item1.GetEnumerator();
            using var enumerator2 = __item2.GetEnumerator();
            while (enumerator1.MoveNext())
            {
                if (!enumerator2.MoveNext())
                {
                    return false;
                }

                if ((byte) enumerator1.Current != (byte) enumerator2.Current)
                {
                    return false;
                }
            }

            return !enumerator2.MoveNext();
        }
        /// <summary>
        /// Compares the send lists in the same way as __CompareHelper1.
        /// </summary>
        private bool __CompareHelper2(IEnumerable<byte> __item1, IEnumerable<byte> __item2)
        {
            using var enumerator1 = __item1.GetEnumerator();
            using var enumerator2 = __item2.GetEnumerator();
            while (enumerator1.MoveNext())
            {
                if (!enumerator2.MoveNext())
                {
                    return false;
                }

                if ((byte) enumerator1.Current != (byte) enumerator2.Current)
                {
                    return false;
                }
            }

            return !enumerator2.MoveNext();
        }
    }
}
