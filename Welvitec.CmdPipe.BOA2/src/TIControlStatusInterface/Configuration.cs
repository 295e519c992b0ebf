/*
 * Converts a configuration record to and from a big-endian binary wire format and JSON, and
 * compares two records by value. The record holds a header, a list of per-channel attributes, an
 * address and a list of logic sources. The binary form is a 4-byte total size followed by the four
 * members in fixed order. Each list is written as a 4-byte element count followed by its elements,
 * and each element type packs and unpacks itself through the same calls. Unpacking and FromJson
 * write into the member objects made by the constructor and append to its two lists rather than
 * replacing them. The JSON form carries every member except the header.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;

using Welvitec.CmdPipe.BOA2.BOA;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.Logic;

namespace Welvitec.CmdPipe.BOA2.TIControlStatusInterface
{
    public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass, IBALogicConnectionConsumer
    {
        /// <summary>
        /// Created once in the constructor and never replaced. The getters hand out these same
        /// instances, so edits made through them change what is packed, and unpacking writes into
        /// them.
        /// </summary>
        private readonly ConfigHeader hdr;
        private readonly List<PerChannelAttrs> channelAttrs;
        private readonly Address addr;
        private readonly List<LogicSource> logicInputs;

        public Configuration()
        {
            this.hdr = new ConfigHeader();
            this.channelAttrs = new List<PerChannelAttrs>();
            this.addr = new Address();
            this.logicInputs = new List<LogicSource>();
        }

        public ConfigHeader Hdr
        {
            get { return this.hdr; }
        }

        public List<PerChannelAttrs> ChannelAttrs
        {
            get { return this.channelAttrs; }
        }

        public Address Addr
        {
            get { return this.addr; }
        }

        public List<LogicSource> LogicInputs
        {
            get { return this.logicInputs; }
        }

        #region IBAWireStructMarshalingClass Members

        public int WireByteSize
        {
            // Each list size already includes its own 4-byte count, so a record with both lists
            // empty gives 28 + 4 + 4 = 36. This result is also written as the leading size field
            // when packing.
            get { return 28 + __MemberSizeHelper1(this.channelAttrs) + __MemberSizeHelper2(this.logicInputs); }
        }

        public bool SizeIsConstant
        {
            // The size grows with the number and sizes of list elements.
            get { return false; }
        }

        public Type ValueType()
        {
            return typeof(TIControlStatusInterface.Configuration);
        }

        public object AsValue()
        {
            return this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int idx = 0;
            // The whole array is the limit, so the record must start at offset 0.
            return this.UnpackWireBytes(__wireBytes, ref idx, __wireBytes.Length);
        }

        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __storedIndex = __index;
            int __structSize = 0;
            // Fails without reading if fewer than 4 bytes remain for the size field.
            bool status = (__storedIndex + 4) <= __indexLimit;
            if (status)
            {
                // Read big-endian as a signed int, so a value with the top bit set comes out
                // negative and is rejected by the <= 4 test below.
                __structSize = (__wireBytes[__storedIndex] << 24) | (__wireBytes[__storedIndex + 1] << 16) |
                               (__wireBytes[__storedIndex + 2] << 8) | (__wireBytes[__storedIndex + 3]);
                __storedIndex += 4;
                // The size must exceed the prefix itself and fit before the limit. For example,
                // index 10 with size 36 and limit 40 fails because 46 > 40.
                if ((__structSize <= 4) || (__index + __structSize > __indexLimit))
                {
                    status = false;
                }
                else
                {
                    // Narrowing the limit keeps every member read inside this record even when the
                    // caller's buffer continues. Each member is read only while bytes remain.
                    // Reaching the end exactly at a member boundary ends with success and leaves
                    // the later members unchanged, while any member that fails to unpack fails the
                    // whole record.
                    __indexLimit = __index + __structSize;
                    // sequence 'hdr'
                    if (__storedIndex == __indexLimit)
                    {
                        // no more data
                        status = true;
                    }
                    else if (!this.hdr.UnpackWireBytes(__wireBytes, ref __storedIndex, __indexLimit))
                    {
                        status = false;
                    }
                    // sequence 'channelAttrs'
                    else if (__storedIndex == __indexLimit)
                    {
                        // no more data
                        status = true;
                    }
                    else if (!this.__UnpackHelper1(__wireBytes, ref __storedIndex, __indexLimit, this.channelAttrs))
                    {
                        status = false;
                    }
                    // sequence 'addr'
                    else if (__storedIndex == __indexLimit)
                    {
                        // no more data
                        status = true;
                    }
                    else if (!this.addr.UnpackWireBytes(__wireBytes, ref __storedIndex, __indexLimit))
                    {
                        status = false;
                    }
                    // sequence 'logicInputs'
                    else if (__storedIndex == __indexLimit)
                    {
                        // no more data
                        status = true;
                    }
                    else if (!this.__UnpackHelper2(__wireBytes, ref __storedIndex, __indexLimit, this.logicInputs))
                    {
                        status = false;
                    }
                }
            }
            if (status)
            {
                // On success the index skips the full declared size even if the members consumed
                // less, so trailing bytes inside the record are ignored. On failure the index
                // stays at the record start, but members read before the failure keep their new
                // values and appended list elements remain.
                __index = __index + __structSize;
            }
            return status;
        }

        public byte[] PackWireBytes()
        {
            // The buffer is sized exactly, so the member writes fill it completely.
            int structSize = this.WireByteSize;
            byte[] wirestream = new byte[structSize];
            int idx = 0;
            this.PackWireBytes(wirestream, ref idx, structSize);
            return wirestream;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            // The caller must leave WireByteSize bytes free from __index; writing past the array
            // end throws IndexOutOfRangeException.
            this.PackWireBytes(__destination, ref __index, this.WireByteSize);
        }

        /// <summary>
        /// __structSize must equal the bytes the members write, which holds when it comes from
        /// WireByteSize over the same lists. For example, 300 is written as 00 00 01 2C.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // encode length of entire struct - encoded in 4 bytes
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);
            // sequence 'hdr'
            this.hdr.PackWireBytes(__destination, ref __index);
            // sequence 'channelAttrs'
            this.__PackHelper1(this.channelAttrs, __destination, ref __index);
            // sequence 'addr'
            this.addr.PackWireBytes(__destination, ref __index);
            // sequence 'logicInputs'
            this.__PackHelper2(this.logicInputs, __destination, ref __index);
        }

        public JsonNode ToJson()
        {
            // The header is not included, so a JSON round trip leaves the target's header as it
            // was and ValueEquals can still see a difference.
            return new JsonObject
            {
                ["channelAttrs"] = this.__ToJsonHelper1(this.channelAttrs),
                ["addr"] = this.addr.ToJson(),
                ["logicInputs"] = this.__ToJsonHelper2(this.logicInputs)
            };
        }

        public void FromJson(JsonNode jvalue)
        {
            // Both list keys and "addr" must be present. A missing list key yields null, which the
            // helper cannot iterate. List entries are appended after any existing ones.
            this.__FromJsonHelper1(jvalue["channelAttrs"], this.channelAttrs);
            this.addr.FromJson(jvalue["addr"]);
            this.__FromJsonHelper2(jvalue["logicInputs"], this.logicInputs);
        }

        private JsonNode __ToJsonHelper1(List<PerChannelAttrs> __member)
        {
            JsonArray __jarr = new JsonArray();
            foreach (PerChannelAttrs __l in __member)
            {
                __jarr.Add(__l.ToJson());
            }
            return __jarr;
        }

        private JsonNode __ToJsonHelper2(List<LogicSource> __member)
        {
            JsonArray __jarr = new JsonArray();
            foreach (LogicSource __l in __member)
            {
                __jarr.Add(__l.ToJson());
            }
            return __jarr;
        }

        private void __FromJsonHelper1(JsonNode jvalue, List<PerChannelAttrs> __l)
        {
            // A node that is not an array throws InvalidCastException. Each entry is built fresh,
            // filled from its JSON and then added to the end of the list.
            foreach (JsonNode l in (JsonArray)jvalue)
            {
                PerChannelAttrs lvalue = new PerChannelAttrs();
                lvalue.FromJson(l);
                __l.Add(lvalue);
            }
        }

        private void __FromJsonHelper2(JsonNode jvalue, List<LogicSource> __l)
        {
            // Same steps as __FromJsonHelper1, for logic sources.
            foreach (JsonNode l in (JsonArray)jvalue)
            {
                LogicSource lvalue = new LogicSource();
                lvalue.FromJson(l);
                __l.Add(lvalue);
            }
        }

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            // The other object must be a Configuration, or this cast throws InvalidCastException.
            // Unlike the JSON form, the header is compared too.
            Configuration __o = (Configuration)__otherObj;
            if (!this.hdr.ValueEquals(__o.hdr))
            {
                return false;
            }
            if (!this.__CompareHelper1(this.channelAttrs, __o.channelAttrs))
            {
                return false;
            }
            if (!this.addr.ValueEquals(__o.addr))
            {
                return false;
            }
            if (!this.__CompareHelper2(this.logicInputs, __o.logicInputs))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Element sizes may differ, so each one is summed and 4 bytes are added for the count
        /// prefix.
        /// </summary>
        private int __MemberSizeHelper1(List<PerChannelAttrs> __member)
        {
            // vector size encoded as int, 4 bytes
            int __len = 4;
            foreach (PerChannelAttrs __l in __member)
            {
                __len += __l.WireByteSize;
            }
            return __len;
        }

        private int __MemberSizeHelper2(List<LogicSource> __member)
        {
            // vector size encoded as int, 4 bytes
            int __len = 4;
            foreach (LogicSource __l in __member)
            {
                __len += __l.WireByteSize;
            }
            return __len;
        }

        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit,
            List<PerChannelAttrs> __sequenceList)
        {
            if ((__currentIndex + 4) <= __indexLimit)
            {
                // The count is unsigned and the loop counter is a long, so counts above
                // int.MaxValue do not wrap the counter. A count of zero returns true after
                // consuming only these 4 bytes.
                uint __numElements = ((uint)__wireBytes[__currentIndex] << 24) |
                                     ((uint)__wireBytes[__currentIndex + 1] << 16) |
                                     ((uint)__wireBytes[__currentIndex + 2] << 8) |
                                     (__wireBytes[__currentIndex + 3]);
                __currentIndex = __currentIndex + 4;
                for (long __iter1 = 0; __iter1 < __numElements; __iter1++)
                {
                    PerChannelAttrs __l1 = new PerChannelAttrs();
                    // A count that promises more elements than remain fails here instead of
                    // reading past the record. Elements added before the failure stay in the list.
                    if (__currentIndex == __indexLimit)
                    {
                        return false;
                    }

                    if (!__l1.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        return false;
                    }

                    __sequenceList.Add(__l1);
                }

                return true;
            }

            // Fewer than 4 bytes remain, so the count itself cannot be read.
            return false;
        }

        private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit,
            List<LogicSource> __sequenceList)
        {
            if ((__currentIndex + 4) <= __indexLimit)
            {
                // Same decoding as __UnpackHelper1, producing logic sources.
                uint __numElements = ((uint)__wireBytes[__currentIndex] << 24) |
                                     ((uint)__wireBytes[__currentIndex + 1] << 16) |
                                     ((uint)__wireBytes[__currentIndex + 2] << 8) |
                                     (__wireBytes[__currentIndex + 3]);
                __currentIndex = __currentIndex + 4;
                for (long __iter1 = 0; __iter1 < __numElements; __iter1++)
                {
                    LogicSource __l1 = new LogicSource();
                    if (__currentIndex == __indexLimit)
                    {
                        return false;
                    }

                    if (!__l1.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        return false;
                    }

                    __sequenceList.Add(__l1);
                }

                return true;
            }

            return false;
        }

        private void __PackHelper1(List<PerChannelAttrs> __member, byte[] __destination, ref int __index)
        {
            // Written big-endian so that __UnpackHelper1 reads back the same count before the
            // elements.
            int __arraySize = __member.Count;
            // encode length in 4 bytes
            __destination[__index++] = (byte)(__arraySize >> 24);
            __destination[__index++] = (byte)(__arraySize >> 16);
            __destination[__index++] = (byte)(__arraySize >> 8);
            __destination[__index++] = (byte)(__arraySize);
            foreach (PerChannelAttrs __l in __member)
            {
                __l.PackWireBytes(__destination, ref __index);
            }
        }

        private void __PackHelper2(List<LogicSource> __member, byte[] __destination, ref int __index)
        {
            // Same layout as __PackHelper1, for logic sources.
            int __arraySize = __member.Count;
            // encode length in 4 bytes
            __destination[__index++] = (byte)(__arraySize >> 24);
            __destination[__index++] = (byte)(__arraySize >> 16);
            __destination[__index++] = (byte)(__arraySize >> 8);
            __destination[__index++] = (byte)(__arraySize);
            foreach (LogicSource __l in __member)
            {
                __l.PackWireBytes(__destination, ref __index);
            }
        }

        private bool __CompareHelper1(IEnumerable<PerChannelAttrs> __item1, IEnumerable<PerChannelAttrs> __item2)
        {
            // Walks both lists in lockstep, so order matters: the same elements in a different
            // order compare unequal. The first list ending early is caught by the check after the
            // loop.
            IEnumerator<PerChannelAttrs> __objEnum1 = __item1.GetEnumerator();
            IEnumerator<PerChannelAttrs> __objEnum2 = __item2.GetEnumerator();
            try
            {
                while (__objEnum1.MoveNext())
                {
                    // The second list is shorter than the first.
                    if (!__objEnum2.MoveNext())
                    {
                        return false;
                    }

                    if (!__objEnum1.Current.ValueEquals(__objEnum2.Current))
                    {
                        return false;
                    }
                }

                // The second list still has elements, so it is longer than the first.
                if (__objEnum2.MoveNext())
                {
                    return false;
                }
                return true;
            }
            finally
            {
                // Runs on every return path, including the early false results.
                __objEnum1.Dispose();
                __objEnum2.Dispose();
            }
        }

        private bool __CompareHelper2(IEnumerable<LogicSource> __item1, IEnumerable<LogicSource> __item2)
        {
            // Same lockstep comparison as __CompareHelper1, for logic sources.
            IEnumerator<LogicSource> __objEnum1 = __item1.GetEnumerator();
            IEnumerator<LogicSource> __objEnum2 = __item2.GetEnumerator();
            try
            {
                while (__objEnum1.MoveNext())
                {
                    if (!__objEnum2.MoveNext())
                    {
                        return false;
                    }

                    if (!__objEnum1.Current.ValueEquals(__objEnum2.Current))
                    {
                        return false;
                    }
                }

                if (__objEnum2.MoveNext())
                {
                    return false;
                }
                return true;
            }
            finally
            {
                __objEnum1.Dispose();
                __objEnum2.Dispose();
            }
        }

        #endregion
    }
}
