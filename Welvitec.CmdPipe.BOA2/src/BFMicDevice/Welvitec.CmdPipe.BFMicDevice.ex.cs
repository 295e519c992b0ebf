/*
 * Holds a variable-length list of float input levels and converts it to and from a length-prefixed
 * binary layout and a JSON object. The binary layout is a 4-byte big-endian total length that
 * counts itself, a 4-byte element count, then one 4-byte float per element with its bytes reversed
 * from BitConverter order. PackWireBytes sizes the buffer from WireByteSize and writes the length
 * header before __PackHelper1 writes the sequence. UnpackWireBytes checks the header, narrows its
 * limit to the declared length and hands the rest to __UnpackHelper1. Unpacking and FromJson both
 * append to the existing list rather than replacing it.
 */
using System;
using System.Collections.Generic;

namespace Welvitec.CmdPipe.BOA2.BFMicDevice
{
    public sealed class CapsuleMeters : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Created once in the constructor and never reassigned; callers, unpacking and FromJson
        /// all add to this same list instance.
        /// </summary>
        private readonly List<float> inputLevels;


        public CapsuleMeters()
        {
            inputLevels = new List<float>();
        }

        public List<float> InputLevels
        {
            get { return inputLevels; }
        }



        public int WireByteSize
        {
            // Length header, count and 4 bytes per level; for three levels this is 4 + 4 + 12 =
            // 20, which PackWireBytes also writes as the leading length.
            get { return 4 + (4 + (inputLevels.Count * 4)); }
        }

        public bool SizeIsConstant
        {
            get { return false; }
        }

        public Type ValueType()
        {
            return typeof(CapsuleMeters);
        }

        public object AsValue()
        {
            return this;
        }

        public bool UnpackWireBytes(Byte[] __wireBytes)
        {
            int __currentIndex = 0;
            // Treats the whole array as one structure starting at offset 0; bytes beyond the
            // declared length are ignored.
            return UnpackWireBytes(__wireBytes, ref __currentIndex, __wireBytes.Length);
        }

        /// <summary>
        /// On success __index moves forward by the declared length, not by the bytes actually read;
        /// on failure it stays put, though the list may already hold elements appended before the
        /// failure.
        /// </summary>
        public bool UnpackWireBytes(Byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __length = 0;

            bool __valid = (__currentIndex + 4 <= __indexLimit) ? true : false;
            if (__valid)
            {
                // Big-endian signed length; a value with the top bit set comes out negative and is
                // rejected by the check below.
                __length = ((int)__wireBytes[__currentIndex] << 24 |
                                    (int)__wireBytes[__currentIndex + 1] << 16 |
                                      (int)__wireBytes[__currentIndex + 2] << 8 |
                                        (int)__wireBytes[__currentIndex + 3]);
                __currentIndex += 4;
                // Incoming length is struct length inclusive, so must be at least
                // 4 (size len).
                //
                if ((__length <= 4) || ((__index + __length) > __indexLimit))
                {
                    __valid = false;
                }
                else
                {
                    // From here on, reads are bounded by this structure's own declared end rather
                    // than the caller's limit, so the sequence cannot run into whatever follows it
                    // in the buffer.
                    __indexLimit = __index + __length;
                    if (__currentIndex == __indexLimit)
                    {
                        // No more to read. We are done.
                        __valid = true;
                    }
                    else
                    {
                        if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, this.inputLevels))
                        {
                            __valid = false;
                        }
                    }
                }
            }
            if (__valid == true)
            {
                // Advance over the sequence, as it contains exactly one structure.
                //
                __index += __length;
            }
            return __valid;
        }


        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            byte[] __destination = new byte[__structSize];

            int __index = 0;
            PackWireBytes(__destination, ref __index, __structSize);
            return __destination;
        }

        /// <summary>
        /// The caller must leave WireByteSize bytes free from __index; __index ends just past the
        /// written structure.
        /// </summary>
        public void PackWireBytes(Byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }


        /// <summary>
        /// Takes the size as a parameter so it is computed once and the header matches the bytes
        /// that follow.
        /// </summary>
        private void PackWireBytes(Byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;

            __PackHelper1(this.inputLevels, __destination, ref __index);
        }

        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            var __jobj = new System.Text.Json.Nodes.JsonObject();

            __jobj["inputLevels"] = __ToJsonHelper1(inputLevels);
            return __jobj;
        }

        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            __FromJsonHelper1(jvalue["inputLevels"], inputLevels);
        }

        private System.Text.Json.Nodes.JsonNode __ToJsonHelper1(List<float> __member)
        {
            var __array = new System.Text.Json.Nodes.JsonArray();
            foreach (var __item in __member)
            {
                var __jitem = __item;
                __array.Add(__jitem);
            }
            return __array;
        }

        private void __FromJsonHelper1(System.Text.Json.Nodes.JsonNode jvalue, List<float> __l)
        {
            // The JSON node must be an array; its items are appended after any levels already
            // held.
            foreach (System.Text.Json.Nodes.JsonNode jitem in (System.Text.Json.Nodes.JsonArray)jvalue)
            {
                float item = (float)jitem;
                __l.Add(item);
            }

        }
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            // An argument of another marshaling type makes this cast throw InvalidCastException
            // instead of returning false.
            CapsuleMeters __otherStruct = (CapsuleMeters)__otherObj;


            // Equality is element by element with float !=, so a NaN level makes two otherwise
            // identical meters unequal.
            if (!__CompareHelper1(inputLevels, __otherStruct.inputLevels))
            {
                return false;
            }
            return true;
        }

        private bool __UnpackHelper1(Byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<float> __sequenceList)
        {
            bool __valid = true;
            if (__currentIndex + 4 <= __indexLimit)
            {
                // Unsigned big-endian element count; it is only an upper bound, since the loop
                // also stops at the limit.
                uint __size = (uint)__wireBytes[__currentIndex] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 | (uint)__wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3];
                __currentIndex += 4;

                for (int __i = 0; __i < __size; __i++)
                {
                    if (__currentIndex + 4 > __indexLimit)
                    {
                        // A sequence cut short exactly at the limit is accepted with the elements
                        // read so far. For example, a declared length of 12 with a count of 5
                        // leaves room for one float and yields one level, while 1 to 3 leftover
                        // bytes make it invalid.
                        __valid = __currentIndex == __indexLimit ? true : false;
                        break;
                    }

                    // Reverses the wire bytes into BitConverter order, which assumes a
                    // little-endian host, matching the reversal in __PackHelper1.
                    byte[] __littleEndianInputLevels = { __wireBytes[__currentIndex + 3], __wireBytes[__currentIndex + 2], __wireBytes[__currentIndex + 1], __wireBytes[__currentIndex + 0] };
                    float __element = BitConverter.ToSingle(__littleEndianInputLevels, 0);
                    __currentIndex += 4;
                    __sequenceList.Add(__element);
                }
                return __valid;
            }
            return false;
        }

        private void __PackHelper1(List<float> __member, Byte[] __destination, ref int __index)
        {
            int __size = __member.Count;
            __destination[__index++] = (byte)(__size >> 24);
            __destination[__index++] = (byte)(__size >> 16);
            __destination[__index++] = (byte)(__size >> 8);
            __destination[__index++] = (byte)__size;

            foreach (float __element in __member)
            {
                // GetBytes yields host order; writing it back to front puts the most significant
                // byte first on a little-endian host.
                byte[] _littleEndianInputLevels = BitConverter.GetBytes(__element);
                __destination[__index++] = _littleEndianInputLevels[3];
                __destination[__index++] = _littleEndianInputLevels[2];
                __destination[__index++] = _littleEndianInputLevels[1];
                __destination[__index++] = _littleEndianInputLevels[0];
            }
        }

        private bool __CompareHelper1(IEnumerable<float> __item1, IEnumerable<float> __item2)
        {
            // Walks both sequences in lockstep; they are equal only with the same length and
            // pairwise equal values. So [1, 2] against [1, 2, 3] fails, because the second
            // enumerator still has an element after the first ends.
            IEnumerator<float> __iEnum1 = __item1.GetEnumerator();
            IEnumerator<float> __iEnum2 = __item2.GetEnumerator();
            try
            {
                while (true)
                {
                    if (!__iEnum1.MoveNext())
                    {
                        // end of iEnum1, check for same value in iEnum2.
                        //
                        return (!__iEnum2.MoveNext());
                    }
                    else
                    {
                        // sequence 1 element ok, check for same sequence 2 element.
                        //
                        if (!__iEnum2.MoveNext())
                        {
                            // sequence 1 has more elements than sequence 2 - inequal.
                            //
                            return false;
                        }
                    }

                    // both sequences have a matching element, check for equality between them.
                    //
                    if ((__iEnum1.Current != __iEnum2.Current))
                    {
                        return false;
                    }
                }
            }
            finally
            {
                __iEnum1.Dispose();
                __iEnum2.Dispose();
            }
        }


    }
}
