/*
 * Holds four 32-bit unsigned header values plus a variable-length list of 16-bit signed words, and
 * converts them to and from a big-endian wire record and a JSON object. On the wire a 4-byte size
 * header comes first, then the four uints, a 4-byte item count, and each word as 2 bytes. Because
 * the list can grow, WireByteSize is recomputed from its count each time it is read. The private
 * helpers do the list work for packing, unpacking, JSON and comparison. Unpacking and FromJson add
 * to the existing list instead of replacing it, so what the list holds afterwards depends on what
 * was in it before.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.DSP
{
    public sealed class autoTuneWriteAnnouncementDataMessageRequestPayload
       : IBAWireStructMarshalingClass
       , IBAJsonClass
       , IBAObjectClass
    {
        /// <summary>
        /// The four uints follow the size header in this order, each 4 bytes, before the sequence.
        /// </summary>
        private uint atMsgType;
        private uint numWords;
        private uint messageId;
        private uint wordOffset;
        /// <summary>
        /// Readonly, so the same list object lives as long as the payload; callers change it
        /// through Data, and every size and pack call reads its current contents.
        /// </summary>
        private readonly List<Int16> data;

        /// <summary>
        /// The list starts empty, so a fresh payload packs to 24 bytes: header, four uints and a
        /// zero count.
        /// </summary>
        public autoTuneWriteAnnouncementDataMessageRequestPayload()
        {
            this.atMsgType = 0;
            this.numWords = 0;
            this.messageId = 0;
            this.wordOffset = 0;
            this.data = new List<Int16>();
        }

        public uint AtMsgType
        {
            get { return atMsgType; }
            set { atMsgType = value; }
        }
        public uint NumWords
        {
            get { return numWords; }
            set { numWords = value; }
        }
        public uint MessageId
        {
            get { return messageId; }
            set { messageId = value; }
        }
        public uint WordOffset
        {
            get { return wordOffset; }
            set { wordOffset = value; }
        }
        public List<Int16> Data
        {
            get { return data; }
        }

        /// <summary>
        /// 20 bytes for the header and four uints, 4 for the item count, and 2 per item. Example: 3
        /// items give 20 + 4 + 6 = 30.
        /// </summary>
        public int WireByteSize
        {
            get
            {
               return 20 + (4 + (data.Count * 2));
            }
        }
        /// <summary>
        /// False because the size follows data.Count.
        /// </summary>
        public bool SizeIsConstant
        {
            get
            {
                return false;
            }
        }

        public Type ValueType()
        {
            return typeof(autoTuneWriteAnnouncementDataMessageRequestPayload);
        }
        public object AsValue()
        {
            return (this);
        }
        /// <summary>
        /// Decodes from offset 0 with the whole array as the limit; the advanced index is
        /// discarded.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __current_wire_index = 0;
            return UnpackWireBytes(__wireBytes, ref __current_wire_index, __wireBytes.Length);
        }
        /// <summary>
        /// Decodes one record at __index within __indexLimit. On success __index advances by the
        /// header's size, so any bytes inside the record but after the last item are skipped. On
        /// failure __index stays put, though fields and list items decoded so far remain.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            bool __retVal = true;
            int __struct_sz = 0;
            // With fewer than 4 bytes for the header the call fails immediately.
            if (__currentIndex + 4 <= __indexLimit)
            {
                // Big-endian size; a first byte of 0x80 or more makes it negative and the next
                // check rejects it.
                __struct_sz = (__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) |
                (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3];
                __currentIndex += 4;
                // A size of 4 or less contains nothing, and one past the limit means the record is
                // incomplete.
                if ((__struct_sz <= 4) || ((__index + __struct_sz) > __indexLimit))
                {
                    return false;
                }
                // The limit becomes the record's end so neither fields nor items are read from the
                // bytes that follow.
                __indexLimit = __index + __struct_sz;
                // For the fixed fields, a field that does not fit gives true only if the record
                // ends exactly before it; later fields and the list are then left untouched.
                if (__currentIndex + 4 <= __indexLimit)
                {
                    atMsgType = (uint)
                    ((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) |
                    (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3]);
                    __currentIndex += 4;
                    if (__currentIndex + 4 <= __indexLimit)
                    {
                        numWords = (uint)
                        ((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) |
                        (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3]);
                        __currentIndex += 4;
                        if (__currentIndex + 4 <= __indexLimit)
                        {
                            messageId = (uint)
                            ((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) |
                            (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3]);
                            __currentIndex += 4;
                            if (__currentIndex + 4 <= __indexLimit)
                            {
                                wordOffset = (uint)
                                ((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) |
                                (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3]);
                                __currentIndex += 4;
                                // A record that ends right after wordOffset carries no count at
                                // all and is accepted with data left as it was; packing always
                                // writes the count, so this case arises only from shorter records
                                // built elsewhere.
                                if (__currentIndex == __indexLimit)
                                {
                                    __retVal = true;
                                }
                                else
                                {
                                    // With at least one byte left, the helper must find a count
                                    // and its items within the limit, or the whole unpack fails.
                                    __retVal = __UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, data);
                                }
                            } else { __retVal = (__currentIndex == __indexLimit); }
                        } else { __retVal = (__currentIndex == __indexLimit); }
                    } else { __retVal = (__currentIndex == __indexLimit); }
                }
                else { __retVal = (__currentIndex == __indexLimit); }
            }
            else { return (false); }
            if (__retVal)
            {
                __index = __index + __struct_sz;
            }
            return (__retVal);
        }
        /// <summary>
        /// Sizes the buffer from the current list count, then packs into it from offset 0.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int __struct_sz = this.WireByteSize;
            byte[] __wireBytes = new byte[__struct_sz];
            int __index = 0;
            PackWireBytes(__wireBytes, ref __index, __struct_sz);
            return (__wireBytes);
        }
        /// <summary>
        /// Writes WireByteSize bytes at __index and advances it by that many; the destination must
        /// have room for the whole record, list included.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, this.WireByteSize);
        }
        /// <summary>
        /// Writes the header, the four uints most significant byte first, and then the list through
        /// __PackHelper1; the int cast before each shift does not change the low 8 bits that the
        /// byte cast keeps.
        /// </summary>
        void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)((int)__structSize >> 24);
            __destination[__index++] = (byte)((int)__structSize >> 16);
            __destination[__index++] = (byte)((int)__structSize >> 8);
            __destination[__index++] = (byte)__structSize;
            __destination[__index++] = (byte)((int)atMsgType >> 24);
            __destination[__index++] = (byte)((int)atMsgType >> 16);
            __destination[__index++] = (byte)((int)atMsgType >> 8);
            __destination[__index++] = (byte)atMsgType;
            __destination[__index++] = (byte)((int)numWords >> 24);
            __destination[__index++] = (byte)((int)numWords >> 16);
            __destination[__index++] = (byte)((int)numWords >> 8);
            __destination[__index++] = (byte)numWords;
            __destination[__index++] = (byte)((int)messageId >> 24);
            __destination[__index++] = (byte)((int)messageId >> 16);
            __destination[__index++] = (byte)((int)messageId >> 8);
            __destination[__index++] = (byte)messageId;
            __destination[__index++] = (byte)((int)wordOffset >> 24);
            __destination[__index++] = (byte)((int)wordOffset >> 16);
            __destination[__index++] = (byte)((int)wordOffset >> 8);
            __destination[__index++] = (byte)wordOffset;
            __PackHelper1(data, __destination, ref __index);
        }

        /// <summary>
        /// The data key holds a JSON array of the items in list order.
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject
            {
               { "atMsgType", atMsgType },
               { "numWords", numWords },
               { "messageId", messageId },
               { "wordOffset", wordOffset },
               { "data", __ToJsonHelper1(data) },
            };
        }
        /// <summary>
        /// The uint keys throw if missing or out of range. The data key must be an array, and its
        /// items are added after whatever the list already holds.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            atMsgType = (uint)jvalue["atMsgType"];
            numWords = (uint)jvalue["numWords"];
            messageId = (uint)jvalue["messageId"];
            wordOffset = (uint)jvalue["wordOffset"];
            __FromJsonHelper1(jvalue["data"], data);
        }

        /// <summary>
        /// Builds a JSON array with one number per item, in list order.
        /// </summary>
        private JsonNode __ToJsonHelper1(List<Int16> __member)
        {
            JsonArray __jvalue = new JsonArray();
            foreach (var item in __member)
            {
                __jvalue.Add(item);
            }
            return __jvalue;
        }

        /// <summary>
        /// Casts the node to JsonArray and each element to Int16, adding them to the given list
        /// without clearing it first.
        /// </summary>
        private void __FromJsonHelper1(JsonNode jvalue, List<Int16> __l)
        {
            foreach (var item in (JsonArray)jvalue)
            {
                __l.Add((Int16)item);
            }
        }

        /// <summary>
        /// Null gives false and a different payload type throws InvalidCastException at the cast.
        /// The list must match item for item and in length.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) return false;
            autoTuneWriteAnnouncementDataMessageRequestPayload __other = (autoTuneWriteAnnouncementDataMessageRequestPayload)__otherObj;
            if (atMsgType != __other.atMsgType) return false;
            if (numWords != __other.numWords) return false;
            if (messageId != __other.messageId) return false;
            if (wordOffset != __other.wordOffset) return false;
            if (!__CompareHelper1(data, __other.data)) return false;
            return true;
        }

        /// <summary>
        /// Reads a 4-byte big-endian count and then that many 2-byte items, adding each to the
        /// list. Every item is bounds-checked against __indexLimit, so a count larger than the
        /// remaining bytes returns false, with the items read before that already added. A count of
        /// 0 adds nothing and succeeds, and bytes after the last item are not checked here.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<Int16> __sequenceList)
        {
            bool __retVal = true;
            if (__currentIndex + 4 <= __indexLimit)
            {
#pragma warning disable CA1806
                UInt32 __seq_size = ((UInt32)__wireBytes[__currentIndex] << 24) | ((UInt32)__wireBytes[__currentIndex + 1] << 16) | ((UInt32)__wireBytes[__currentIndex + 2] << 8) | ((UInt32)__wireBytes[__currentIndex + 3]);
#pragma warning restore CA1806
                __currentIndex += 4;
                for (int __index = 0; __index < __seq_size; __index++)
                {
                    if (__currentIndex + 2 > __indexLimit)
                    {
                        return false;
                    }
                    // The high byte comes first; the unchecked Int16 cast restores negatives, so
                    // FF FE becomes 65534 and then -2.
                    Int16 __item = (Int16)((__wireBytes[__currentIndex] << 8) | (__wireBytes[__currentIndex + 1]));
                    __currentIndex += 2;
                    __sequenceList.Add(__item);
                }
                return (__retVal);
            }
            // 1 to 3 bytes left is too few for a count, so the call fails.
            return false;
        }
        /// <summary>
        /// Writes the list count as 4 big-endian bytes, then each item as 2 bytes, high byte first.
        /// </summary>
        private void __PackHelper1(List<Int16> __member, byte[] __destination, ref int __index)
        {
            int __count1 = __member.Count;
            __destination[__index++] = (byte)((UInt32)__count1 >> 24);
            __destination[__index++] = (byte)((UInt32)__count1 >> 16);
            __destination[__index++] = (byte)((UInt32)__count1 >> 8);
            __destination[__index++] = (byte)__count1;
            foreach (var __item in __member)
            {
#pragma warning disable CA1806
                // The UInt16 cast keeps the bit pattern, so -2 becomes 0xFFFE and is written FF
                // FE, which __UnpackHelper1 reads back as -2.
                __destination[__index++] = (byte)((UInt16)__item >> 8);
                __destination[__index++] = (byte)((UInt16)__item);
#pragma warning restore CA1806
            }
        }

        /// <summary>
        /// Walks both sequences in step. The first differing item, or one sequence ending first,
        /// gives false; two empty sequences are equal.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<Int16> __item1, IEnumerable<Int16> __item2)
        {
            using (var __e1 = __item1.GetEnumerator())
            using (var __e2 = __item2.GetEnumerator())
            {
                while (__e1.MoveNext())
                {
                    if (!__e2.MoveNext()) return false;
                    if (__e1.Current != __e2.Current) return false;
                }
                // True only when the second sequence runs out at the same point as the first.
                return !__e2.MoveNext();
            }
        }

    }

}
