/*
 * Holds one flag, two unsigned 32-bit words and a variable-length list of flags. It converts them
 * to and from a big-endian, length-prefixed wire record and a JSON object. Packing writes a 4-byte
 * total size, then the three fixed members in declaration order, then a 4-byte element count and
 * one 4-byte word per list flag. Unpacking walks the same order and stops cleanly wherever the
 * declared size ends. The prefix and the buffer size both come from WireByteSize, so it must
 * reflect the current list length when packing.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe;
using Welvitec.CmdPipe.BOA2;

namespace Welvitec.CmdPipe.BOA2.AudioExpander
{
    /// <summary>
    /// SizeIsConstant is false here because the card list length changes the packed size.
    /// </summary>
    public sealed class ExpanderFaults : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private bool modelFault;
        private uint fpgaFault;
        private uint fpgaBootScratch;
        /// <summary>
        /// Readonly reference: the list object is never replaced, so unpacking and FromJson append
        /// to it and callers edit it through CardFaults.
        /// </summary>
        private readonly List<bool> cardFaults;

        public ExpanderFaults()
        {
            modelFault = false;
            fpgaFault = 0;
            fpgaBootScratch = 0;
            cardFaults = new List<bool>();
        }

        public bool ModelFault
        {
            get { return modelFault; }
            set { modelFault = value; }
        }

        public uint FpgaFault
        {
            get { return fpgaFault; }
            set { fpgaFault = value; }
        }

        public uint FpgaBootScratch
        {
            get { return fpgaBootScratch; }
            set { fpgaBootScratch = value; }
        }

        public List<bool> CardFaults
        {
            get { return cardFaults; }
        }

        public int WireByteSize
        {
            // Sixteen bytes cover the size prefix, the model flag and the two 32-bit words; the
            // bracket is the 4-byte count plus 4 bytes per card flag, so three cards give 16 + 4 +
            // 12 = 32.
            get { return 16 + (4 + 4 * cardFaults.Count); }
        }

        public bool SizeIsConstant
        {
            get { return false; }
        }

        public Type ValueType()
        {
            return this.GetType();
        }

        public Object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Reads one record from the start of the array; the local index is dropped, so bytes past
        /// the record's declared size are ignored.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes) {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Reads the big-endian size prefix, which counts its own 4 bytes, and narrows the limit to
        /// this record before reading members. A prefix of 4 or less is rejected, which also
        /// rejects one with the top bit set because it reads as negative, as is one running past
        /// __indexLimit. On success __index moves past the whole declared record, so bytes inside
        /// it after the last known member are skipped. On failure __index is left unchanged, though
        /// members read before the failure have already been overwritten.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
            int __currentIndex = __index;
            int __8offset = 0;
            if (__currentIndex + 4 > __indexLimit) {
                return false;
            } else {
                __8offset = ((__wireBytes[__currentIndex] << 24) |
                    (__wireBytes[__currentIndex+1] << 16) | (__wireBytes[__currentIndex+2] << 8) |
                    __wireBytes[__currentIndex+3]);
                __currentIndex = __currentIndex + 4;
                if (__8offset <= 4) {
                    return false;
                }
                if (__index + __8offset > __indexLimit) {
                    return false;
                }
            }

            // From here on no member read can pass the end of this record, even when the outer
            // buffer is longer.
            __indexLimit = __index + __8offset;
            if (!UnpackMembers(__wireBytes, ref __currentIndex, __indexLimit)) {
                return false;
            }

            __index = __index + __8offset;
            return true;
        }

        /// <summary>
        /// Each member is read only if all its bytes fit. When the record ends exactly at a member
        /// boundary the result is true and later members keep their current values; a record that
        /// stops partway through a member returns false. Example: a declared size of 12 fills
        /// modelFault and fpgaFault, then 12 + 4 &gt; 12 with the index at 12 returns true, leaving
        /// fpgaBootScratch and cardFaults untouched.
        /// </summary>
        private bool UnpackMembers(byte[] __wireBytes, ref int __currentIndex, int __indexLimit)
        {
            if (__currentIndex + 4 > __indexLimit) {
                return __currentIndex == __indexLimit;
            }
            // A flag occupies a full 4-byte word and counts as true when any of its bytes is
            // nonzero, not only when the last byte is 1.
            modelFault = (__wireBytes[__currentIndex] != 0) || (__wireBytes[__currentIndex+1] != 0) ||
                (__wireBytes[__currentIndex+2] != 0) || (__wireBytes[__currentIndex+3] != 0);
            __currentIndex = __currentIndex + 4;

            if (__currentIndex + 4 > __indexLimit) {
                return __currentIndex == __indexLimit;
            }
            fpgaFault =
                ((uint)(__wireBytes[__currentIndex] << 24) | (uint)(__wireBytes[__currentIndex+1] << 16) |
                    (uint)(__wireBytes[__currentIndex+2] << 8) | __wireBytes[__currentIndex+3]);
            __currentIndex = __currentIndex + 4;

            if (__currentIndex + 4 > __indexLimit) {
                return __currentIndex == __indexLimit;
            }
            fpgaBootScratch =
                ((uint)(__wireBytes[__currentIndex] << 24) | (uint)(__wireBytes[__currentIndex+1] << 16) |
                    (uint)(__wireBytes[__currentIndex+2] << 8) | __wireBytes[__currentIndex+3]);
            __currentIndex = __currentIndex + 4;

            // A record that ends right after the three fixed members carries no card list;
            // otherwise the count must be present.
            if (__currentIndex == __indexLimit) {
                return true;
            }

            return __UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit,
                cardFaults);
        }

        /// <summary>
        /// WireByteSize is read once so the array length and the written prefix agree.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int __ans_size = WireByteSize;
            byte[] __ans = new byte[__ans_size];
            int __index = 0;
            PackWireBytes(__ans, ref __index, __ans_size);
            return __ans;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// __structSize only fills the prefix; the bytes written are always 16 plus the card list,
        /// so both callers pass WireByteSize to keep them matching. The destination needs that much
        /// room from __index, or array indexing throws partway through.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;
            __destination[__index++] = (byte)0;
            __destination[__index++] = (byte)0;
            __destination[__index++] = (byte)0;
            // Flags go out as three zero bytes then 0 or 1, which UnpackMembers reads back as
            // false or true.
            __destination[__index++] = (byte)(modelFault ? 1 : 0);
            __destination[__index++] = (byte)(fpgaFault >> 24);
            __destination[__index++] = (byte)(fpgaFault >> 16);
            __destination[__index++] = (byte)(fpgaFault >> 8);
            __destination[__index++] = (byte)fpgaFault;
            __destination[__index++] = (byte)(fpgaBootScratch >> 24);
            __destination[__index++] = (byte)(fpgaBootScratch >> 16);
            __destination[__index++] = (byte)(fpgaBootScratch >> 8);
            __destination[__index++] = (byte)fpgaBootScratch;
            __PackHelper1(cardFaults, __destination, ref __index);
        }

        public JsonNode ToJson()
        {
            return new JsonObject {
                {
                    "modelFault", modelFault
                },
                {
                    "fpgaFault", fpgaFault
                },
                {
                    "fpgaBootScratch", fpgaBootScratch
                },
                {
                    "cardFaults", __ToJsonHelper1(cardFaults)
                }
            };
        }

        public void FromJson(JsonNode jvalue)
        {
            // Reads the keys ToJson writes; the cardFaults entries are appended to the existing
            // list rather than replacing it.
            modelFault = (bool)jvalue["modelFault"];
            fpgaFault = (uint)jvalue["fpgaFault"];
            fpgaBootScratch = (uint)jvalue["fpgaBootScratch"];
            __FromJsonHelper1(jvalue["cardFaults"], cardFaults);
        }

        private JsonNode __ToJsonHelper1(List<bool> __member)
        {
            JsonArray __jlist = new JsonArray();
            foreach (bool __a1 in __member) {
                __jlist.Add(__a1);
            }
            return __jlist;
        }

        private void __FromJsonHelper1(JsonNode jvalue, List<bool> __l)
        {
            foreach (JsonNode __h3 in ((JsonArray)jvalue)) {
                __l.Add((bool)__h3);
            }
        }

        /// <summary>
        /// A null argument yields false, while an argument of another implementing type fails the
        /// cast and throws. The card lists must match in length and order.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
            if (__otherObj == null) {
                return false;
            }
            ExpanderFaults __other = (ExpanderFaults)__otherObj;
            if (this.modelFault != __other.modelFault) {
                return false;
            }
            if (this.fpgaFault != __other.fpgaFault) {
                return false;
            }
            if (this.fpgaBootScratch != __other.fpgaBootScratch) {
                return false;
            }
            if (!__CompareHelper1(this.cardFaults, __other.cardFaults)) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// The count is a big-endian unsigned 32-bit value; unlike the fixed members, a missing
        /// count or a list cut short fails the unpack. Each element is checked against __indexLimit
        /// before it is read, so a large count with too few bytes returns false instead of reading
        /// past the record. Elements read before that point have already been added to
        /// __sequenceList.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes,
            ref int __currentIndex, int __indexLimit, List<bool> __sequenceList)
        {
            uint __sequenceCount = 0;
            if (__currentIndex + 4 > __indexLimit) {
                return false;
            } else {
                __sequenceCount = ((uint)(__wireBytes[__currentIndex] << 24) |
                    (uint)(__wireBytes[__currentIndex+1] << 16) | (uint)(__wireBytes[__currentIndex+2] << 8) | __wireBytes[__currentIndex+3]);
                __currentIndex = __currentIndex + 4;
            }

            for (int i = 0; i < __sequenceCount; i++) {
                if (__currentIndex + 4 > __indexLimit) {
                    return false;
                } else {
                    bool __t2 = (__wireBytes[__currentIndex] != 0) || (__wireBytes[__currentIndex+1] != 0) ||
                        (__wireBytes[__currentIndex+2] != 0) || (__wireBytes[__currentIndex+3] != 0);
                    __currentIndex = __currentIndex + 4;
                    __sequenceList.Add(__t2);
                }
            }

            return true;
        }

        /// <summary>
        /// Writes the count high byte first, then each flag as a 4-byte word, producing the 4 + 4 *
        /// Count part of WireByteSize.
        /// </summary>
        private void __PackHelper1(List<bool> __member,
            byte[] __destination, ref int __index)
        {
            int __sequenceCount = __member.Count;
            __destination[__index++] = (byte)(__sequenceCount >> 24);
            __destination[__index++] = (byte)(__sequenceCount >> 16);
            __destination[__index++] = (byte)(__sequenceCount >> 8);
            __destination[__index++] = (byte)__sequenceCount;
            foreach (bool __i1 in __member) {
                __destination[__index++] = (byte)0;
                __destination[__index++] = (byte)0;
                __destination[__index++] = (byte)0;
                __destination[__index++] = (byte)(__i1 ? 1 : 0);
            }
        }

        /// <summary>
        /// Walks both sequences in step; a differing element or one sequence ending first gives
        /// false, and the finally block disposes both enumerators on every path.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<bool> __item1,
            IEnumerable<bool> __item2)
        {
            IEnumerator<bool> __ie1 = __item1.GetEnumerator();
            IEnumerator<bool> __ie2 = __item2.GetEnumerator();
            try {
                while (__ie1.MoveNext()) {
                    if (!__ie2.MoveNext()) {
                        return false;
                    }
                    if (__ie1.Current != __ie2.Current) {
                        return false;
                    }
                }
                return !__ie2.MoveNext();
            } finally {
                __ie1.Dispose();
                __ie2.Dispose();
            }
        }
    }
}
