/*
 * Holds one meter reading (a peak flag, a float input level, a list of LobeData records and a list
 * of per-lobe peak flags) and converts it to and from a length-prefixed binary layout and JSON.
 * The binary layout is a 4-byte big-endian total length counting itself, the flag as a 4-byte
 * big-endian 0 or 1, the float with bytes reversed from BitConverter order, then two
 * count-prefixed sequences. UnpackWireBytes reads the fields in that order and treats the
 * structure as finished wherever the declared length ends on a field boundary, so trailing fields
 * can be absent and keep their current values. Sequence elements from unpacking or FromJson are
 * appended to the existing lists.
 */
using System;
using System.Collections.Generic;

namespace Welvitec.CmdPipe.BOA2.BFMicDevice
{

    public sealed class BFMicMeters : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private bool peak;
        private float inputLevel;
        /// <summary>
        /// The two lists are created once and exposed by reference; callers add to them, and
        /// unpacking and FromJson append to them.
        /// </summary>
        private readonly List<LobeData> audioSources;
        private readonly List<bool> lobePeaks;


        public BFMicMeters()
        {
            peak = false;
            // A fresh object reports -100 for the level, and that value survives an unpack whose
            // declared length stops before the level field.
            inputLevel = -100;
            audioSources = new List<LobeData>();
            lobePeaks = new List<bool>();
        }

        public bool Peak
        {
            get { return peak; }
            set { peak = value; }
        }

        public float InputLevel
        {
            get { return inputLevel; }
            set { inputLevel = value; }
        }

        public List<LobeData> AudioSources
        {
            get { return audioSources; }
        }

        public List<bool> LobePeaks
        {
            get { return lobePeaks; }
        }



        public int WireByteSize
        {
            // Length header, then 8 bytes for peak and level, then a count plus 16 bytes per
            // LobeData, then a count plus 4 bytes per lobe flag. With 2 sources and 3 flags this
            // is 4 + 8 + 36 + 16 = 64. Because the packed buffer is allocated from this value, the
            // 16 per source must equal the bytes each LobeData packs.
            get { return 4 + 8 + (4 + (audioSources.Count * 16)) + (4 + (lobePeaks.Count * 4)); }
        }

        public bool SizeIsConstant
        {
            get { return false; }
        }

        public Type ValueType()
        {
            return typeof(BFMicMeters);
        }

        public object AsValue()
        {
            return this;
        }

        public bool UnpackWireBytes(Byte[] __wireBytes)
        {
            int __currentIndex = 0;
            return UnpackWireBytes(__wireBytes, ref __currentIndex, __wireBytes.Length);
        }

        /// <summary>
        /// Fields are read only while whole 4-byte units remain, and a declared end that falls on a
        /// field boundary ends the parse successfully. A declared length of 8 sets only the peak
        /// flag, 12 also sets the level, and 5 to 7 is rejected because the flag is incomplete.
        /// </summary>
        public bool UnpackWireBytes(Byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __length = 0;

            bool __valid = (__currentIndex + 4 <= __indexLimit) ? true : false;
            if (__valid)
            {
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
                    // Nested reads are bounded by this structure's declared end, not the caller's
                    // limit.
                    __indexLimit = __index + __length;
                    if (__currentIndex + 4 > __indexLimit)
                    {
                        // Outer structure length insufficient to hold minimal data.
                        //
                        __valid = (__currentIndex == __indexLimit) ? true :
                                  false;
                    }
                    else
                    {

                        // Any nonzero byte in the 4-byte field counts as true, while packing
                        // writes either 0 0 0 1 or all zeros.
                        peak = ((__wireBytes[__currentIndex] != 0) || (__wireBytes[__currentIndex + 1] != 0) || (__wireBytes[__currentIndex + 2] != 0) || (__wireBytes[__currentIndex + 3] != 0));
                        __currentIndex += 4;
                        if (__currentIndex + 4 > __indexLimit)
                        {
                            // Outer structure length insufficient to hold minimal data.
                            //
                            __valid = (__currentIndex == __indexLimit) ? true :
                                      false;
                        }
                        else
                        {
                            // Reverses the big-endian wire bytes into BitConverter order, assuming
                            // a little-endian host just as the packer does.
                            byte[] __littleEndianInputLevel = { __wireBytes[__currentIndex + 3], __wireBytes[__currentIndex + 2], __wireBytes[__currentIndex + 1], __wireBytes[__currentIndex + 0] };
                            inputLevel = BitConverter.ToSingle(__littleEndianInputLevel, 0);
                            __currentIndex += 4;
                            if (__currentIndex == __indexLimit)
                            {
                                // No more to read. We are done.
                                __valid = true;
                            }
                            else
                            {
                                // The lobe flags are read only if bytes remain after the LobeData
                                // sequence; when the sources end exactly at the limit, lobePeaks
                                // keeps its current contents.
                                if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, this.audioSources))
                                {
                                    __valid = false;
                                }
                                else if (__currentIndex == __indexLimit)
                                {
                                    // No more to read. We are done.
                                    __valid = true;
                                }
                                else if (!__UnpackHelper2(__wireBytes, ref __currentIndex, __indexLimit, this.lobePeaks))
                                {
                                    __valid = false;
                                }
                            }
                        }
                    }
                }
            }
            // Success advances __index by the declared length, skipping any unread trailing bytes
            // inside it. Failure leaves __index unchanged even if fields or list elements were
            // already written.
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

        public void PackWireBytes(Byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }


        /// <summary>
        /// The destination must have WireByteSize bytes of room from __index; the header written
        /// here is that precomputed size, not a count of what the elements actually emit.
        /// </summary>
        private void PackWireBytes(Byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;


            // pack any padding area
            //
            __destination[__index++] = (byte)0;
            __destination[__index++] = (byte)0;
            __destination[__index++] = (byte)0;

            // The flag occupies the last byte of a 4-byte big-endian field, the three zero bytes
            // above being its high bytes.
            __destination[__index++] = (byte)(peak == true ? 1 : 0);
            byte[] _inputLevel = BitConverter.GetBytes(inputLevel);
            __destination[__index++] = _inputLevel[3];
            __destination[__index++] = _inputLevel[2];
            __destination[__index++] = _inputLevel[1];
            __destination[__index++] = _inputLevel[0];

            // The sequences must follow in this order because UnpackWireBytes reads sources before
            // lobe flags.
            __PackHelper1(this.audioSources, __destination, ref __index);
            __PackHelper2(this.lobePeaks, __destination, ref __index);
        }

        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            var __jobj = new System.Text.Json.Nodes.JsonObject();

            __jobj["peak"] = peak;
            __jobj["inputLevel"] = inputLevel;
            __jobj["audioSources"] = __ToJsonHelper1(audioSources);
            __jobj["lobePeaks"] = __ToJsonHelper2(lobePeaks);
            return __jobj;
        }

        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            // The explicit JSON casts require both keys, holding a bool and a number; list items
            // are appended to what the lists already hold.
            peak = (bool)jvalue["peak"];
            inputLevel = (float)jvalue["inputLevel"];
            __FromJsonHelper1(jvalue["audioSources"], audioSources);
            __FromJsonHelper2(jvalue["lobePeaks"], lobePeaks);
        }

        private System.Text.Json.Nodes.JsonNode __ToJsonHelper1(List<LobeData> __member)
        {
            var __array = new System.Text.Json.Nodes.JsonArray();
            foreach (var __item in __member)
            {
                // Each source is serialised by its own ToJson, and __FromJsonHelper1 rebuilds each
                // one into a new LobeData through FromJson.
                var __jitem = __item.ToJson();
                __array.Add(__jitem);
            }
            return __array;
        }

        private System.Text.Json.Nodes.JsonNode __ToJsonHelper2(List<bool> __member)
        {
            var __array = new System.Text.Json.Nodes.JsonArray();
            foreach (var __item in __member)
            {
                var __jitem = __item;
                __array.Add(__jitem);
            }
            return __array;
        }

        private void __FromJsonHelper1(System.Text.Json.Nodes.JsonNode jvalue, List<LobeData> __l)
        {
            foreach (System.Text.Json.Nodes.JsonNode jitem in (System.Text.Json.Nodes.JsonArray)jvalue)
            {
                LobeData item = new LobeData();
                item.FromJson(jitem);
                __l.Add(item);
            }

        }
        private void __FromJsonHelper2(System.Text.Json.Nodes.JsonNode jvalue, List<bool> __l)
        {
            foreach (System.Text.Json.Nodes.JsonNode jitem in (System.Text.Json.Nodes.JsonArray)jvalue)
            {
                bool item = (bool)jitem;
                __l.Add(item);
            }

        }
        /// <summary>
        /// Compares fields in packing order and stops at the first difference. inputLevel uses
        /// float !=, so NaN never matches, and sources are matched pairwise through
        /// LobeData.ValueEquals. A non-BFMicMeters argument makes the cast throw rather than return
        /// false.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            BFMicMeters __otherStruct = (BFMicMeters)__otherObj;


            if (peak != __otherStruct.peak)
            {
                return false;
            }

            if (inputLevel != __otherStruct.inputLevel)
            {
                return false;
            }


            if (!__CompareHelper1(audioSources, __otherStruct.audioSources))
            {
                return false;
            }


            if (!__CompareHelper2(lobePeaks, __otherStruct.lobePeaks))
            {
                return false;
            }
            return true;
        }

        private bool __UnpackHelper1(Byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<LobeData> __sequenceList)
        {
            bool __valid = true;
            if (__currentIndex + 4 <= __indexLimit)
            {
                uint __size = (uint)__wireBytes[__currentIndex] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 | (uint)__wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3];
                __currentIndex += 4;

                // The unsigned count is an upper bound only: a sequence that reaches the limit
                // after fewer elements is accepted, so a count of 4 with the limit right after two
                // records yields two sources.
                for (int __i = 0; __i < __size; __i++)
                {
                    // A new LobeData is built on each pass so every list entry is a distinct
                    // object; its unpack is bounded by this structure's limit and moves the shared
                    // __currentIndex by ref.
                    LobeData __element = new LobeData();
                    if (__currentIndex == __indexLimit)
                    {
                        __valid = true;
                        break;
                    }
                    else if (!__element.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        __valid = false;
                        break;
                    }
                    __sequenceList.Add(__element);
                }
                return __valid;
            }
            return false;
        }

        private bool __UnpackHelper2(Byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<bool> __sequenceList)
        {
            bool __valid = true;
            if (__currentIndex + 4 <= __indexLimit)
            {
                uint __size = (uint)__wireBytes[__currentIndex] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 | (uint)__wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3];
                __currentIndex += 4;

                for (int __i = 0; __i < __size; __i++)
                {
                    // As with the sources, a short sequence ending exactly at the limit is valid,
                    // but 1 to 3 leftover bytes fail it.
                    if (__currentIndex + 4 > __indexLimit)
                    {
                        __valid = __currentIndex == __indexLimit ? true : false;
                        break;
                    }

                    // A nonzero value in any byte means true, mirroring how the peak field is
                    // read.
                    bool __element = ((__wireBytes[__currentIndex] != 0) || (__wireBytes[__currentIndex + 1] != 0) || (__wireBytes[__currentIndex + 2] != 0) || (__wireBytes[__currentIndex + 3] != 0));
                    __currentIndex += 4;
                    __sequenceList.Add(__element);
                }
                return __valid;
            }
            return false;
        }

        private void __PackHelper1(List<LobeData> __member, Byte[] __destination, ref int __index)
        {
            int __size = __member.Count;
            __destination[__index++] = (byte)(__size >> 24);
            __destination[__index++] = (byte)(__size >> 16);
            __destination[__index++] = (byte)(__size >> 8);
            __destination[__index++] = (byte)__size;

            foreach (LobeData __element in __member)
            {
                // The shared __index is passed by ref so each element starts where the previous
                // one's packing left it.
                __element.PackWireBytes(__destination, ref __index);
            }
        }

        private void __PackHelper2(List<bool> __member, Byte[] __destination, ref int __index)
        {
            int __size = __member.Count;
            __destination[__index++] = (byte)(__size >> 24);
            __destination[__index++] = (byte)(__size >> 16);
            __destination[__index++] = (byte)(__size >> 8);
            __destination[__index++] = (byte)__size;

            foreach (bool __element in __member)
            {
                // Each flag takes a full 4-byte big-endian field holding 0 or 1, which is why
                // WireByteSize counts 4 bytes per flag.
                __destination[__index++] = (byte)0;
                __destination[__index++] = (byte)0;
                __destination[__index++] = (byte)0;
                __destination[__index++] = (byte)(__element == true ? 1 : 0);
            }
        }

        /// <summary>
        /// Lockstep comparison: the lists are equal only when both have the same length and each
        /// pair of sources reports ValueEquals.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<LobeData> __item1, IEnumerable<LobeData> __item2)
        {
            IEnumerator<LobeData> __iEnum1 = __item1.GetEnumerator();
            IEnumerator<LobeData> __iEnum2 = __item2.GetEnumerator();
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
                    if (!__iEnum1.Current.ValueEquals(__iEnum2.Current))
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

        /// <summary>
        /// Same lockstep rule for the flag lists: [true] against [true, false] is unequal because
        /// the second list has an element left over.
        /// </summary>
        private bool __CompareHelper2(IEnumerable<bool> __item1, IEnumerable<bool> __item2)
        {
            IEnumerator<bool> __iEnum1 = __item1.GetEnumerator();
            IEnumerator<bool> __iEnum2 = __item2.GetEnumerator();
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
