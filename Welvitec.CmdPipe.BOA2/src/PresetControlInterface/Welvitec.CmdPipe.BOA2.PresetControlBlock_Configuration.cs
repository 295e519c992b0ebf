/*
 * Holds a header, a list of 32-bit presets and a list of LogicSource items for the k_config
 * attribute of the preset control block. It converts them to and from a big-endian wire format and
 * to and from JSON. Packing writes a four-byte total size that counts itself, then the header,
 * then each list as a four-byte count followed by its items. Unpacking reads the fields in the
 * same order, and that size bounds every read. Unpacking and FromJson append decoded items to the
 * lists already held. ValueEquals compares the header and then both lists, item by item and in
 * order.
 */
using System;
using System.Collections.Generic;

using System.Text.Json;
using System.Text.Json.Nodes;

using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.Logic;

namespace Welvitec.CmdPipe.BOA2.PresetControlInterface
{
    /// <summary>
    /// Each instance owns its header and lists for its whole life; the fields are readonly, so
    /// unpacking and FromJson fill the same objects rather than replacing them.
    /// </summary>
    public sealed class Configuration :  IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass,
        IBALogicConnectionConsumer
    {
        private readonly ConfigHeader hdr;
        /// <summary>
        /// Presets travel as a four-byte count followed by one big-endian 32-bit word each.
        /// </summary>
        private readonly List<uint> presets;
        /// <summary>
        /// Each LogicSource packs and unpacks itself, so its size comes from its own WireByteSize
        /// and can differ from item to item.
        /// </summary>
        private readonly List<LogicSource> logicInputs;


        /// <summary>
        /// Starts with empty lists, so a new instance packs as the size, the header and two zero
        /// counts.
        /// </summary>
        public Configuration()
        {
         hdr = new ConfigHeader();
presets = new List<uint>();
logicInputs = new List<LogicSource>();
}

        /// <summary>
        /// The getters hand out the fields themselves, so edits made through them change what is
        /// packed, compared and serialised.
        /// </summary>
        public ConfigHeader Hdr
        {
            get => hdr;
        }

        public List<uint> Presets
        {
            get => presets;
        }

        public List<LogicSource> LogicInputs
        {
            get => logicInputs;
        }

        #region IBAWireStructMarshalingClass
        public int WireByteSize
        {
            get
            {
             // Counts the 4-byte size prefix, 8 bytes for the header, the preset count plus 4
             // bytes per preset, and the logic-input count plus each item's size; with 2 presets
             // and no logic inputs this is 4+8+(4+8)+4 = 28.
             return 4+8+(4+(presets.Count*4))+__MemberSizeHelper1(logicInputs);
}
        }

        public bool SizeIsConstant
        {
            get
            {
        // The total depends on both list lengths, so it must be read again after any list change.
        return false;
}
        }

        /// <summary>
        /// Decodes one structure starting at offset 0, bounded by the whole array.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// On success __index moves by the declared struct size rather than by the bytes consumed,
        /// so unknown trailing bytes inside the structure are skipped; on failure __index does not
        /// move, though anything decoded before the failure stays in the header and lists.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            /* Save the index of the start of the structure so that we can
               move the index by the packed structure size if this unpacking is
               successful. */
            int __beginIndex = __index;

            /* Variables used for unpacking */
            int __structSize = 0;
            bool __success = true;

            /* Unpack struct size */
            if (__beginIndex + 4 <= __indexLimit)
            {
                // Reads the size big-endian; a first byte of 0x80 or more yields a negative int,
                // which the <= 4 test below rejects.
                __structSize = (int)(__wireBytes[__beginIndex] << 24) |
                               (int)(__wireBytes[__beginIndex + 1] << 16) |
                               (int)(__wireBytes[__beginIndex + 2] << 8) |
                               (int)(__wireBytes[__beginIndex + 3]);
                __beginIndex += 4;

                // The size is measured from the original __index, so it includes its own four
                // bytes; with __index 10, size 28 and limit 30 the end would be 38, past the
                // limit, and decoding fails.
                if (__structSize <= 4 || __index + __structSize > __indexLimit)
                {
                    /* __structSize cannot be <= 4 because the structSize is at least sizeof(uint32) */
                    return false;
                }

                /* Update the index limit (note this is local to this function) */
                __indexLimit = __index + __structSize;
            }
            else
            {
                return false;
            }

            /* Unpack Fields */
            if (__beginIndex == __indexLimit) { __index += __structSize; return true; }
            // The header decodes against the narrowed limit, so it cannot read past this
            // structure.
            if (!hdr.UnpackWireBytes(__wireBytes, ref __beginIndex, __indexLimit))
            {
                return false;
            }

            if (__beginIndex == __indexLimit) { __index += __structSize; return true; }
            // Decoded presets are appended; the list is not cleared first, so unpacking into a
            // used instance keeps the old entries ahead of the new ones.
            if (!__UnpackHelper1(__wireBytes, ref __beginIndex, __indexLimit, presets))
            {
                return false;
            }

            if (__beginIndex == __indexLimit) { __index += __structSize; return true; }
            // Logic inputs follow the presets and are appended in the same way.
            if (!__UnpackHelper2(__wireBytes, ref __beginIndex, __indexLimit, logicInputs))
            {
                return false;
            }


            /* Update the source array's index */
            if (__success) __index += __structSize;

            return __success;
        }

        public byte[] PackWireBytes()
        {
            // The buffer is sized exactly to WireByteSize, so the size prefix and the bytes
            // written agree.
            int __structSize = WireByteSize;
            byte[] __destination = new byte[__structSize];

            int __index = 0;

            PackWireBytes(__destination, ref __index, __structSize);

            return __destination;
        }

        /// <summary>
        /// The caller must leave at least WireByteSize bytes free from __index; a shorter buffer
        /// throws IndexOutOfRangeException partway through, after some bytes are already written.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Fields go out in the order UnpackWireBytes reads them: header, presets, logic inputs.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            /* Pack Struct Size */
            __destination[__index++] = (byte)((__structSize >> 24) & 0xFF);
            __destination[__index++] = (byte)((__structSize >> 16) & 0xFF);
            __destination[__index++] = (byte)((__structSize >> 8) & 0xFF);
            __destination[__index++] = (byte)((__structSize) & 0xFF);

            /* Pack Fields */
            hdr.PackWireBytes(__destination, ref __index);

            __PackHelper1(presets, __destination, ref __index);

            __PackHelper2(logicInputs, __destination, ref __index);
        }
        #endregion //~IBAWireStructMarshalingClass


        #region IBAJsonClass
        public JsonNode ToJson() 
        {
            return new JsonObject
            {
                ["presets"] = __ToJsonHelper1(presets),
                ["logicInputs"] = __ToJsonHelper2(logicInputs)
            };
        }

        /// <summary>
        /// Expects both keys to hold arrays and appends the parsed items to the current lists
        /// without clearing them.
        /// </summary>
        public void FromJson(JsonNode jvalue) 
        {
            __FromJsonHelper1(jvalue["presets"], presets);
            __FromJsonHelper2(jvalue["logicInputs"], logicInputs);
        }

        private JsonNode __ToJsonHelper1(List<uint> __member)
        {
            JsonArray a = new JsonArray();
            foreach (uint element in __member)
            {
                a.Add(element);
            }

            return a;
        }

        private JsonNode __ToJsonHelper2(List<LogicSource> __member)
        {
            JsonArray a = new JsonArray();
            foreach (LogicSource element in __member)
            {
                // Each logic input is nested as the JSON node its own ToJson produces.
                a.Add(element.ToJson());
            }

            return a;
        }

        private void __FromJsonHelper1(JsonNode jvalue, List<uint> __l)
        {
            // A value that is not a JSON array makes this cast throw; a missing key yields null,
            // and the loop then throws.
            JsonArray a = (JsonArray)jvalue;
            foreach (JsonNode element in a)
            {
                // Each element must be a number that fits a uint, otherwise the conversion throws.
                __l.Add((uint)element);
            }
        }

        private void __FromJsonHelper2(JsonNode jvalue, List<LogicSource> __l)
        {
            JsonArray a = (JsonArray)jvalue;
            foreach (JsonNode element in a)
            {
                // A fresh LogicSource is filled from each element and only then added.
                LogicSource newElement = new LogicSource();
                newElement.FromJson(element);
                __l.Add(newElement);
            }
        }
        #endregion //~IBAJsonClass

        #region IBAObjectClass
        public Type ValueType() { return typeof(Configuration); }

        public object AsValue() { return this; }

        /// <summary>
        /// Compares by content: the header through its own ValueEquals and the lists item by item
        /// in order.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) return false; /* Not equals for null */

            // An argument of any other class makes this cast throw InvalidCastException.
            Configuration __otherHdr = (Configuration)__otherObj;

            if (!this.hdr.ValueEquals(__otherHdr.hdr)) { return false; }
            if (!__CompareHelper1(this.presets, __otherHdr.presets)) { return false; }
            if (!__CompareHelper2(this.logicInputs, __otherHdr.logicInputs)) { return false; }

            return true;
        }
        #endregion //~IBAObjectClass


        #region PrivateHelpers
        /// <summary>
        /// Starts at 4 for the count word and adds each item's own size; two items of 12 bytes give
        /// 28.
        /// </summary>
        private int __MemberSizeHelper1(IEnumerable<LogicSource> __member)
        {
            int refCount = 4;

            foreach (LogicSource element in __member)
            {
                refCount += element.WireByteSize;
            }

            return refCount;
        }

        /// <summary>
        /// Reads a four-byte count and then up to that many big-endian words, stopping early if the
        /// structure runs out.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<uint> __sequenceList)
        {
            /* The reason we return true when the first count is too large is because *IF* we are at the end of the buffer, we still want to return true */
            bool ret = true;
            /* First, unpack the count */
            if (__currentIndex + 4 <= __indexLimit)
            {
                // The count is only an upper bound; the loop still stops at __indexLimit, so a
                // huge count cannot read beyond the structure.
                uint __count = (uint)((__wireBytes[__currentIndex] << 24) +
                                      (__wireBytes[__currentIndex + 1] << 16) +
                                      (__wireBytes[__currentIndex + 2] << 8) +
                                      (__wireBytes[__currentIndex + 3]));
                __currentIndex += 4;
                
                for (uint i = 0; i < __count; ++i)
                {
                    // Fewer than four bytes left ends the list: stopping exactly at the limit
                    // counts as success, while 1 to 3 stray bytes mean failure; words read so far
                    // stay in the list.
                    if (__currentIndex + 4 > __indexLimit)
                    {
                        ret = __currentIndex == __indexLimit;
                        break;
                    }

                    uint currentVal = (uint)((__wireBytes[__currentIndex] << 24) +
                                             (__wireBytes[__currentIndex + 1] << 16) +
                                             (__wireBytes[__currentIndex + 2] << 8) +
                                             (__wireBytes[__currentIndex + 3]));
                    __currentIndex += 4;
					__sequenceList.Add(currentVal);
                }
                return ret;
            }
            // Not even the count fits, so the field is treated as malformed.
            return false;
        }
        private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<LogicSource> __sequenceList)
        {
            /* The reason we return true when the first count is too large is because *IF* we are at the end of the buffer, we still want to return true */
            bool ret = true;
            /* First, unpack the count */
            if (__currentIndex + 4 <= __indexLimit)
            {
                uint __count = (uint)((__wireBytes[__currentIndex] << 24) +
                                      (__wireBytes[__currentIndex + 1] << 16) +
                                      (__wireBytes[__currentIndex + 2] << 8) +
                                      (__wireBytes[__currentIndex + 3]));
                __currentIndex += 4;
                
                for (uint i = 0; i < __count; ++i)
                {
                    LogicSource currentVal = new LogicSource();
                    // Running out at the structure boundary ends the list successfully with the
                    // items read so far.
                    if (__currentIndex == __indexLimit) { ret = true; break; }
                    // Each item advances __currentIndex by its own declared size; a failing item
                    // stops the list and is not added.
                    if (!currentVal.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) { ret = false; break; }
					__sequenceList.Add(currentVal);
                }
                return ret;
            }
            return false;
        }
        /// <summary>
        /// Writes the count as a big-endian int, then each preset big-endian, matching what
        /// __UnpackHelper1 reads.
        /// </summary>
        private void __PackHelper1(List<uint> __member, byte[] __destination, ref int __index)
        {
            int __quantity = __member.Count;

            __destination[__index++] = (byte)((__quantity >> 24) & 0xFF);
            __destination[__index++] = (byte)((__quantity >> 16) & 0xFF);
            __destination[__index++] = (byte)((__quantity >> 8) & 0xFF);
            __destination[__index++] = (byte)((__quantity) & 0xFF);

            foreach (uint val in __member)
            {
                __destination[__index++] = (byte)((val >> 24) & 0xFF);
                __destination[__index++] = (byte)((val >> 16) & 0xFF);
                __destination[__index++] = (byte)((val >> 8) & 0xFF);
                __destination[__index++] = (byte)((val) & 0xFF);
            }
        }

        private void __PackHelper2(List<LogicSource> __member, byte[] __destination, ref int __index)
        {
            int __quantity = __member.Count;

            __destination[__index++] = (byte)((__quantity >> 24) & 0xFF);
            __destination[__index++] = (byte)((__quantity >> 16) & 0xFF);
            __destination[__index++] = (byte)((__quantity >> 8) & 0xFF);
            __destination[__index++] = (byte)((__quantity) & 0xFF);

            foreach (LogicSource val in __member)
            {
                // Each item writes its own size prefix and fields.
                val.PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>
        /// Walks both sequences in step: they are equal only when they have the same length and
        /// every pair matches in order.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<uint> __item1, IEnumerable<uint> __item2)
        {
            using (var e1 = __item1.GetEnumerator())
            using (var e2 = __item2.GetEnumerator())
            {
                while (e1.MoveNext())
                {
                    if (!e2.MoveNext())
                    {
                        return false; // __item2 is shorter
                    }

                    if (e1.Current != e2.Current)
                    {
                        return false; // found a mismatch
                    }
                }

                return !e2.MoveNext(); // make sure __item2 is not longer
            }
        }
        /// <summary>
        /// Same walk as __CompareHelper1, but each pair is compared with LogicSource.ValueEquals.
        /// </summary>
        private bool __CompareHelper2(IEnumerable<LogicSource> __item1, IEnumerable<LogicSource> __item2)
        {
            using (var e1 = __item1.GetEnumerator())
            using (var e2 = __item2.GetEnumerator())
            {
                while (e1.MoveNext())
                {
                    if (!e2.MoveNext())
                    {
                        return false; // __item2 is shorter
                    }

                    if (!e1.Current.ValueEquals(e2.Current))
                    {
                        return false; // found a mismatch
                    }
                }

                return !e2.MoveNext(); // make sure __item2 is not longer
            }
        }
        #endregion //~PrivateHelpers
    }
} // namespace Welvitec.CmdPipe.BOA2.PresetControlInterface
