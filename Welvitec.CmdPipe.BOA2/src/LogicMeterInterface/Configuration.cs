/*
 * Converts a logic meter's settings between a big-endian byte layout, a JSON object, and a
 * field-by-field value comparison. The bytes are a 4-byte total size, then the header, then two
 * counted lists: LogicSource entries, followed by PerChannelAttrs entries. Each list is stored as
 * a 4-byte count followed by entries that pack and unpack themselves, each carrying its own size
 * prefix. Reading succeeds at any field boundary inside the declared size, so a struct that ends
 * after the header or after the first list is accepted. WireByteSize and PackWireBytes must agree,
 * because the packed buffer and its size prefix both come from WireByteSize.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.Logic;
using Welvitec.CmdPipe.Util;
using Welvitec.CmdPipe.BOA2.Common;
using Welvitec.CmdPipe.BOA2.Fault;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.ClassCode;

namespace Welvitec.CmdPipe.BOA2.LogicMeterInterface
{
    public sealed class Configuration : IBAWireStructMarshalingClass,IBAJsonClass,IBAObjectClass,IBALogicConnectionConsumer
    {
        /// <summary>
        /// Created in the constructor and filled in place when unpacking; neither ToJson nor
        /// FromJson touches it.
        /// </summary>
        private readonly ConfigHeader hdr;

        /// <summary>
        /// Both lists are readonly references that are filled by appending; callers change their
        /// contents through the properties but cannot swap them for other lists.
        /// </summary>
        private readonly List<LogicSource>              logicInputs;
        private readonly List<PerChannelAttrs>          channelAttrs;

        public ConfigHeader Hdr
        {
            get { return hdr; }
        }

        public List<LogicSource> LogicInputs
        {
            get { return logicInputs; }
        }

        public List<PerChannelAttrs> ChannelAttrs
        {
            get { return channelAttrs; }
        }  

        public Configuration()
        {
            hdr = new ConfigHeader();

            // A new object packs as two empty lists, each written as a count of zero.
            logicInputs     = new List<LogicSource>();
            channelAttrs    = new List<PerChannelAttrs>();
        }

        public int WireByteSize
        {
            // The fixed 12 includes the 4-byte size prefix, and each helper adds 4 for its own
            // count plus its entries' sizes; with both lists empty this is 12 + 4 + 4 = 20.
            get { return 12 +
                                __MemberSizeHelper1(logicInputs) +
                                __MemberSizeHelper2(channelAttrs); }
        }

        public bool SizeIsConstant
        {
            get { return false; }
        }

        public System.Type ValueType()
        {
            return typeof(Configuration);
        }

        public object AsValue()
        {
            return this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int index = 0;
            // Reads one struct starting at offset 0 and bounded by the array's length.
            return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }

        /// <summary>
        /// Returns false on malformed or short input and moves __index only on success. Anything
        /// already read, including appended list entries, stays in place after a failure.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int currentIndex = __index;
            int structSize = 0;

            bool result = currentIndex + 4 <=
                          __indexLimit;
            if (result)
            {
                structSize = (__wireBytes[currentIndex] << 24 |
                              __wireBytes[currentIndex + 1] << 16 |
                              __wireBytes[currentIndex + 2] << 8 |
                              __wireBytes[currentIndex + 3]);
                currentIndex += 4;

                // A size of 4 or less holds nothing past the prefix, and a size past the caller's
                // limit would overrun the enclosing data, so both fail.
                if (structSize <= 4 ||
                    __index + structSize > __indexLimit)
                {
                    result = false;
                }
                else
                {
                    // Limits every later read to this struct's declared end; for example, __index
                    // 0 with structSize 20 stops reads at 20.
                    __indexLimit = __index + structSize;

                    if (currentIndex == __indexLimit)
                    {
                        // A struct that is only its size prefix is accepted, with the header and
                        // both lists left unchanged.
                        result = true;
                    }
                    else if (!hdr.UnpackWireBytes(__wireBytes,
                                                              ref currentIndex,
                                                              __indexLimit))
                    {
                        result = false;
                    }
                    else if (currentIndex == __indexLimit)
                    {
                        // The bytes end after the header, so both lists keep their current
                        // contents.
                        result = true;
                    }
                    else if (!__UnpackHelper1(__wireBytes,
                                                ref currentIndex,
                                                __indexLimit,
                                                logicInputs))
                    {
                        result = false;
                    }
                    else if (currentIndex == __indexLimit)
                    {
                        // The bytes end after the first list, so channelAttrs keeps its current
                        // contents.
                        result = true;
                    }
                    else if (!__UnpackHelper2(__wireBytes,
                                                ref currentIndex,
                                                __indexLimit,
                                                channelAttrs))
                    {
                        // The channel list is read last, so it fails only if its own count or
                        // entries are malformed.
                        result = false;
                    }
                }
            }

            if (result)
            {
                // Advancing by the declared size skips any bytes inside the struct that follow the
                // second list.
                __index += structSize;
            }

            return result;
        }

        public byte[] PackWireBytes()
        {
            // One size value is used for both the allocation and the prefix, so the bytes written
            // fill the array exactly.
            int structSize = WireByteSize;
            byte[] __destination = new byte[structSize];

            int index = 0;

            PackWireBytes(__destination, ref index, structSize);

            return __destination;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            // The destination must have WireByteSize bytes free from __index; the method writes
            // without checking the array length.
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // The size prefix counts its own 4 bytes and is written most significant byte first.
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);

            hdr.PackWireBytes(__destination, ref __index);
            // The list order here must match the order used by UnpackWireBytes: logic inputs
            // first, then channel attributes.
            __PackHelper1(logicInputs, __destination, ref __index);
            __PackHelper2(channelAttrs, __destination, ref __index);
        }

        public JsonNode ToJson()
        {
            // The header is not part of the JSON form, only the two lists.
            var ret = new JsonObject {
                              {"logicInputs", __ToJsonHelper1(logicInputs)},
                              {"channelAttrs", __ToJsonHelper2(channelAttrs)}
                             };
            
            return ret;
        }

        public void FromJson(JsonNode jvalue)
        {
            // Each key must hold a JSON array; entries are appended to whatever the lists already
            // contain.
            __FromJsonHelper1(jvalue["logicInputs"], logicInputs);
            __FromJsonHelper2(jvalue["channelAttrs"], channelAttrs);

        }

        private JsonNode __ToJsonHelper1(List<LogicSource> __member)
        {
            // Entries are added in list order, so the array index matches the list position.
            var ret = new JsonArray();

            foreach (var x in __member)
            {
                ret.Add(x.ToJson());            
            }

            return ret;
        }

        private JsonNode __ToJsonHelper2(List<PerChannelAttrs> __member)
        {
            var ret = new JsonArray();

            foreach (var x in __member)
            {
                ret.Add(x.ToJson());            
            }

            return ret;
        }

        private void __FromJsonHelper1(JsonNode jvalue, List<LogicSource> __l)
        {
            // The cast throws if the value is missing or is not a JSON array.
            foreach (JsonNode jnelem in (System.Text.Json.Nodes.JsonArray)jvalue)
            {
                LogicSource newElem = new LogicSource();
                newElem.FromJson(jnelem);
                __l.Add(newElem);
            }
        }

        private void __FromJsonHelper2(JsonNode jvalue, List<PerChannelAttrs> __l)
        {
            // Each element builds a fresh PerChannelAttrs, which reads its own label from the
            // element.
            foreach (JsonNode jnelem in (System.Text.Json.Nodes.JsonArray)jvalue)
            {
                PerChannelAttrs newElem = new PerChannelAttrs();
                newElem.FromJson(jnelem);
                __l.Add(newElem);
            }
        }

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }

            // An argument of another non-null type throws on this cast instead of returning false.
            Configuration other = (Configuration)__otherObj;

            if (!hdr.ValueEquals(other.hdr))
            {
                return false;
            }

            // The lists are compared entry by entry in order, so lists of different length or
            // order are unequal.
            if (!__CompareHelper1(logicInputs, other.logicInputs))
            {
                return false;
            }
            if (!__CompareHelper2(channelAttrs, other.channelAttrs))
            {
                return false;
            }

            return true;
        }

        private int __MemberSizeHelper1(List<LogicSource> __member)
        {
            // Starts at 4 for the count; for example, three entries of 16 bytes give 4 + 48 = 52.
            int memberSize = 4;
            foreach (var x in __member)
            {
                memberSize += x.WireByteSize;
            }

            return memberSize;
        }

        private int __MemberSizeHelper2(List<PerChannelAttrs> __member)
        {
            // Channel entry sizes depend on their labels' UTF-8 length, so this total changes
            // whenever a label changes.
            int memberSize = 4;
            foreach (var x in __member)
            {
                memberSize += x.WireByteSize;
            }

            return memberSize;
        }

        private bool __UnpackHelper1(byte[] __wireBytes,
                                                   ref int __currentIndex,
                                                   int __indexLimit,
                                                   List<LogicSource>
                                                    __sequenceList)
        {
            // Fewer than 4 bytes left for the count makes the list read fail.
            if (__currentIndex + 4 <= __indexLimit)
            {
                uint numElements = ((uint)(__wireBytes[__currentIndex] << 24 |
                                   __wireBytes[__currentIndex + 1] << 16 |
                                   __wireBytes[__currentIndex + 2] << 8 |
                                   __wireBytes[__currentIndex + 3]));
                __currentIndex += 4;

                // A count of zero reads nothing more and succeeds.
                for (int seqIndex = 0; seqIndex < numElements; seqIndex++)
                {
                    LogicSource newItem = new LogicSource();
                    // Reaching the limit while entries are still expected means the data was cut
                    // short, so the read fails.
                    if (__currentIndex == __indexLimit)
                    {
                        return false;
                    }
                    else if (!newItem.UnpackWireBytes(__wireBytes,
                                                       ref __currentIndex,
                                                       __indexLimit))
                    {
                        return false;
                    }
                    else
                    {
                        // Added to the existing list, which is not cleared before unpacking.
                        __sequenceList.Add(newItem);
                    }

                }

                return true;
            }

            return false;
        }

        private bool __UnpackHelper2(byte[] __wireBytes,
                                                   ref int __currentIndex,
                                                   int __indexLimit,
                                                   List<PerChannelAttrs>
                                                    __sequenceList)
        {
            // Works the same as the logic input reader, but builds PerChannelAttrs entries, each
            // of which checks and consumes its own size-prefixed bytes.
            if (__currentIndex + 4 <= __indexLimit)
            {
                uint numElements = ((uint)(__wireBytes[__currentIndex] << 24 |
                                   __wireBytes[__currentIndex + 1] << 16 |
                                   __wireBytes[__currentIndex + 2] << 8 |
                                   __wireBytes[__currentIndex + 3]));
                __currentIndex += 4;

                for (int seqIndex = 0; seqIndex < numElements; seqIndex++)
                {
                    PerChannelAttrs newItem = new PerChannelAttrs();
                    if (__currentIndex == __indexLimit)
                    {
                        return false;
                    }
                    else if (!newItem.UnpackWireBytes(__wireBytes,
                                                       ref __currentIndex,
                                                       __indexLimit))
                    {
                        return false;
                    }
                    else
                    {
                        __sequenceList.Add(newItem);
                    }

                }

                return true;
            }

            return false;
        }

        private void __PackHelper1(List<LogicSource> __member,
                                    byte[] __destination,
                                    ref int __index)
        {
            // The count comes from the list at packing time and must match the list that
            // WireByteSize measured.
            int memberCount = __member.Count;
            __destination[__index++] = (byte)(memberCount >> 24);
            __destination[__index++] = (byte)(memberCount >> 16);
            __destination[__index++] = (byte)(memberCount >> 8);
            __destination[__index++] = (byte)(memberCount);
            foreach (var member in __member)
            {
                member.PackWireBytes(__destination, ref __index);
            }
        }

        private void __PackHelper2(List<PerChannelAttrs> __member,
                                    byte[] __destination,
                                    ref int __index)
        {
            // Each channel entry writes its own size prefix and label after this count.
            int memberCount = __member.Count;
            __destination[__index++] = (byte)(memberCount >> 24);
            __destination[__index++] = (byte)(memberCount >> 16);
            __destination[__index++] = (byte)(memberCount >> 8);
            __destination[__index++] = (byte)(memberCount);
            foreach (var member in __member)
            {
                member.PackWireBytes(__destination, ref __index);
            }
        }

        private bool __CompareHelper1(IEnumerable<LogicSource> __item1,
                                        IEnumerable<LogicSource> __item2)
        {
            // Walks both sequences in step and returns false at the first pair whose ValueEquals
            // fails.
            var e1 = __item1.GetEnumerator();
            var e2 = __item2.GetEnumerator();

            try
            {
                while (e1.MoveNext())
                {
                    if (!e2.MoveNext())
                    {
                        return false;
                    }

                    if (!e1.Current.ValueEquals(e2.Current))
                    {
                        return false;
                    }
                }

                // The second sequence must also be finished; for example, [a, b] against [a]
                // already fails inside the loop, and [a] against [a, b] fails here.
                return !e2.MoveNext();
            }
            finally
            {
                e1.Dispose();
                e2.Dispose();
            }
        }

        private bool __CompareHelper2(IEnumerable<PerChannelAttrs> __item1,
                                        IEnumerable<PerChannelAttrs> __item2)
        {
            var e1 = __item1.GetEnumerator();
            var e2 = __item2.GetEnumerator();

            try
            {
                while (e1.MoveNext())
                {
                    if (!e2.MoveNext())
                    {
                        return false;
                    }

                    if (!e1.Current.ValueEquals(e2.Current))
                    {
                        return false;
                    }
                }

                // Applies the same length rule to the channel lists; both enumerators are disposed
                // in the finally block even on an early return.
                return !e2.MoveNext();
            }
            finally
            {
                e1.Dispose();
                e2.Dispose();
            }
        }
   }
}
