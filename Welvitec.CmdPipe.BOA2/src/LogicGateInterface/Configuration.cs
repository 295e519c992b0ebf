/*
 * Converts a logic gate's settings between three forms: a big-endian byte layout, a JSON object,
 * and a field-by-field value comparison. The byte layout is a 4-byte total size, then the header,
 * the gate type, the output count, and a counted list of LogicSource entries that each pack and
 * unpack themselves. Reading stops successfully at any field boundary inside the declared size, so
 * a shorter struct leaves the later fields as they were. The declared size, not the bytes actually
 * read, decides where the caller's index lands afterwards. WireByteSize must match what
 * PackWireBytes writes, since packing sizes its buffer and writes its size prefix from it.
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

namespace Welvitec.CmdPipe.BOA2.LogicGateInterface
{
    public sealed class Configuration : IBAWireStructMarshalingClass,IBAJsonClass,IBAObjectClass,IBALogicConnectionConsumer
    {
        /// <summary>
        /// Created in the constructor and never replaced; unpacking fills it in place, while ToJson
        /// and FromJson leave it out, so a JSON round trip keeps whatever header the object already
        /// had.
        /// </summary>
        private readonly ConfigHeader hdr;

        private GateType               type;
        private uint                   outputCount;
        private readonly List<LogicSource>              logicInputs;

        public ConfigHeader Hdr
        {
            get { return hdr; }
        }

        public GateType Type
        {
            get { return type; }
            set { type = value; }
        }

        public uint OutputCount
        {
            get { return outputCount; }
            set { outputCount = value; }
        }

        public List<LogicSource> LogicInputs
        {
            get { return logicInputs; }
        }  

        public Configuration()
        {
            hdr = new ConfigHeader();

            // An object whose bytes end right after the header still reports INVALID_GATETYPE,
            // because unpacking only overwrites the fields it actually finds.
            type = GateType.INVALID_GATETYPE;
            outputCount = default;
            logicInputs     = new List<LogicSource>();
        }

        public int WireByteSize
        {
            // The fixed 12 includes the 4-byte size prefix, the two 4s are type and outputCount,
            // and the helper adds 4 for the list count plus each entry's own size; for example,
            // two entries of 20 bytes give 12 + 8 + 44 = 64.
            get { return 12 + 
                                4 + 4 +
                                __MemberSizeHelper1(logicInputs); }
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
            // Treats the whole array as one struct that starts at offset 0, so any bytes past the
            // declared size are ignored.
            return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }

        /// <summary>
        /// Returns false on bad or short input, and moves __index forward only on success. Fields
        /// read before a failure keep their new values, and list items that were parsed remain
        /// appended.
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

                // A size of 4 or less would hold nothing past the prefix, and a size running past
                // the caller's limit would read outside this struct, so both are rejected.
                if (structSize <= 4 ||
                    __index + structSize > __indexLimit)
                {
                    result = false;
                }
                else
                {
                    // From here on, reads are bounded by this struct's own end; for example, with
                    // __index 10 and structSize 32, the limit becomes 42 even if the array is
                    // longer.
                    __indexLimit = __index + structSize;

                    if (currentIndex == __indexLimit)
                    {
                        result = true;
                    }
                    else if (!hdr.UnpackWireBytes(__wireBytes,
                                                              ref currentIndex,
                                                              __indexLimit))
                    {
                        result = false;
                    }
                    else if (currentIndex + 4 > __indexLimit)
                    {
                        // One to three spare bytes cannot form the next 4-byte field, so they make
                        // the read fail; exactly zero spare bytes counts as a complete but shorter
                        // struct.
                        result = currentIndex == __indexLimit;
                    }
                    else
                    {
                        // The raw 32-bit value is cast to GateType without checking that it names
                        // a defined member.
                        type = (GateType)(__wireBytes[currentIndex] << 24 |
                                 __wireBytes[currentIndex + 1] << 16 |
                                 __wireBytes[currentIndex + 2] << 8 |
                                 __wireBytes[currentIndex + 3]);
                        currentIndex += 4;
                    if (currentIndex + 4 > __indexLimit)
                    {
                        // Reaching the limit here leaves outputCount and logicInputs unchanged and
                        // still succeeds.
                        result = currentIndex == __indexLimit;
                    }
                    else
                    {
                        outputCount = (uint)(__wireBytes[currentIndex] << 24 |
                                 __wireBytes[currentIndex + 1] << 16 |
                                 __wireBytes[currentIndex + 2] << 8 |
                                 __wireBytes[currentIndex + 3]);
                        currentIndex += 4;
                    if (currentIndex == __indexLimit)
                    {
                        result = true;
                    }
                    else if (!__UnpackHelper1(__wireBytes,
                                                ref currentIndex,
                                                __indexLimit,
                                                logicInputs))
                    {
                        result = false;
                    }
                    }
                    }
                }
            }

            if (result)
            {
                // Advancing by the declared size rather than by currentIndex skips any trailing
                // bytes inside the struct that this code does not read.
                __index += structSize;
            }

            return result;
        }

        public byte[] PackWireBytes()
        {
            // The size is computed once and used both to allocate the array and as the prefix, so
            // the two always agree.
            int structSize = WireByteSize;
            byte[] __destination = new byte[structSize];

            int index = 0;

            PackWireBytes(__destination, ref index, structSize);

            return __destination;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            // The caller must supply an array with at least WireByteSize bytes free from __index
            // onward; nothing here checks the length.
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // The size prefix counts itself, most significant byte first, the same order that
            // UnpackWireBytes reassembles.
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);

            hdr.PackWireBytes(__destination, ref __index);
            {
                int enumValue = (int)type;
                
                __destination[__index++] = (byte)((uint)enumValue >> 24);
                __destination[__index++] = (byte)((uint)enumValue >> 16);
                __destination[__index++] = (byte)((uint)enumValue >> 8);
                __destination[__index++] = (byte)(enumValue);
            }
            {
                var numberValue = outputCount;
                
                __destination[__index++] = (byte)(numberValue >> 24);
                __destination[__index++] = (byte)(numberValue >> 16);
                __destination[__index++] = (byte)(numberValue >> 8);
                __destination[__index++] = (byte)(numberValue);
            }
            // The list goes last, as a 4-byte count followed by each entry's packed bytes,
            // matching the order in which it is read.
            __PackHelper1(logicInputs, __destination, ref __index);
        }

        public JsonNode ToJson()
        {
            // The type is written by its enum name rather than its number, and the header is not
            // included.
            var ret = new JsonObject {
                              {"type", (JsonNode)type.ToString()},
                              {"outputCount", (JsonNode)outputCount},
                              {"logicInputs", __ToJsonHelper1(logicInputs)}
                             };
            
            return ret;
        }

        public void FromJson(JsonNode jvalue)
        {
            // Enum.Parse matches the name and throws if no GateType member has it, leaving
            // outputCount and the list untouched.
            type = (GateType)Enum.Parse(typeof(GateType), jvalue["type"].ToString());
            outputCount = (UInt32)jvalue["outputCount"];
            // Parsed entries are appended to the current list rather than replacing it.
            __FromJsonHelper1(jvalue["logicInputs"], logicInputs);
        }

        private JsonNode __ToJsonHelper1(List<LogicSource> __member)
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
            // The cast throws if the "logicInputs" value is not a JSON array.
            foreach (JsonNode jnelem in (System.Text.Json.Nodes.JsonArray)jvalue)
            {
                LogicSource newElem = new LogicSource();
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

            // A non-null argument of another type fails this cast and throws rather than returning
            // false.
            Configuration other = (Configuration)__otherObj;

            if (!hdr.ValueEquals(other.hdr))
            {
                return false;
            }

            if (type != other.type)
            {
                return false;
            }
            if (outputCount != other.outputCount)
            {
                return false;
            }
            // The lists must match in both length and order; the same entries in a different order
            // count as unequal.
            if (!__CompareHelper1(logicInputs, other.logicInputs))
            {
                return false;
            }

            return true;
        }

        private int __MemberSizeHelper1(List<LogicSource> __member)
        {
            // Starts at 4 for the count field; for example, entries of 20 and 24 bytes give 4 + 20
            // + 24 = 48.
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
            // With fewer than 4 bytes left for the count, the whole list read fails.
            if (__currentIndex + 4 <= __indexLimit)
            {
                uint numElements = ((uint)(__wireBytes[__currentIndex] << 24 |
                                   __wireBytes[__currentIndex + 1] << 16 |
                                   __wireBytes[__currentIndex + 2] << 8 |
                                   __wireBytes[__currentIndex + 3]));
                __currentIndex += 4;

                // A count of zero adds nothing and succeeds; a count larger than the remaining
                // bytes can hold fails at the limit check below.
                for (int seqIndex = 0; seqIndex < numElements; seqIndex++)
                {
                    LogicSource newItem = new LogicSource();
                    // Hitting the limit before all counted entries are read means the bytes were
                    // cut short, so the read fails.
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
            // Uses the live list count, so the list must not change between computing WireByteSize
            // and packing.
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
            // Both sequences are walked in step and stop at the first entry whose ValueEquals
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

                // When the first sequence runs out, the second must be exhausted too; for example,
                // [a] against [a, b] returns false here.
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
