/*
 * Converts a beam-outputs block configuration to and from a big-endian, size-prefixed binary form
 * and a JSON form, and declares the block's attribute table. Configuration writes a 4-byte total
 * size, then the header, the address, two count-prefixed lists of logic sources, a count-prefixed
 * list of per-channel records, and two 32-bit counts. PerChannelAttrs is a fixed 20-byte record
 * nested inside that list. Unpacking reads the fields in the same order as packing writes them. It
 * never reads past the declared struct size, and a struct that ends early is accepted, with the
 * fields it lacks left unchanged. BeamOutsBlock maps numeric attribute ids to names and value
 * types, with Configuration as the type for the first id.
 */
using System;
using System.Collections.Generic;

using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.ClassCode;

namespace Welvitec.CmdPipe.BOA2.BeamOutsInterface
{
    public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass, IBALogicConnectionConsumer
    {
        /// <summary>
        /// The fields are read and written on the wire in declaration order, and both directions
        /// must keep that order. hdr goes on the wire and takes part in ValueEquals, but ToJson and
        /// FromJson never touch it.
        /// </summary>
        readonly ConfigHeader hdr;
        readonly BOA.Address addr;
        readonly List<Logic.LogicSource> logicInputs;
        readonly List<Logic.LogicSource> logicOutputs;
        readonly List<PerChannelAttrs> channelAttrs;
        uint numBeamsPerMic;
        uint numMics;

        /// <summary>
        /// The lists start empty. UnpackWireBytes and FromJson only add to them, so decoding into a
        /// fresh instance yields just the decoded elements.
        /// </summary>
        public Configuration()
        {
            hdr = new ConfigHeader();
            addr = new BOA.Address();
            logicInputs = new List<Logic.LogicSource>();
            logicOutputs = new List<Logic.LogicSource>();
            channelAttrs = new List<PerChannelAttrs>();
            numBeamsPerMic = 0U;
            numMics = 0U;
        }

        public ConfigHeader Hdr { get { return hdr; } }
        public BOA.Address Addr { get { return addr; } }
        public List<Logic.LogicSource> LogicInputs { get { return logicInputs; } }
        public List<Logic.LogicSource> LogicOutputs { get { return logicOutputs; } }
        public List<PerChannelAttrs> ChannelAttrs { get { return channelAttrs; } }
        public uint NumBeamsPerMic { get { return numBeamsPerMic; } set { numBeamsPerMic = value; } }
        public uint NumMics { get { return numMics; } set { numMics = value; } }

        /// <summary>
        /// The size is recomputed on each get from the current list contents. The constant 36
        /// covers the 4-byte size prefix, the two trailing 4-byte counts and 24 bytes for hdr and
        /// addr. Each list adds a 4-byte count plus its elements, and channels are 20 bytes each.
        /// For example, two logic inputs of 10 bytes, no outputs and 3 channels give 36 + 24 + 4 +
        /// 64 = 128.
        /// </summary>
        public int WireByteSize
        {
            get { return 36 + this.__MemberSizeHelper1(this.logicInputs) + this.__MemberSizeHelper2(this.logicOutputs) + (4 + (this.channelAttrs.Count * 20)); }
        }

        public bool SizeIsConstant { get { return false; } }

        public Type ValueType() { return typeof(Configuration); }

        public object AsValue() { return this; }

        /// <summary>
        /// Decodes a buffer that holds just this struct, starting at offset 0 and bounded by the
        /// array length.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __ind = 0;
            return UnpackWireBytes(__wireBytes, ref __ind, __wireBytes.Length);
        }

        /// <summary>
        /// On success, __index moves past the whole declared struct. On failure it stays where it
        /// was, though fields and lists may already hold partly decoded data.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;
            bool __success = true;// Assume that we will be successful.
            // At least 4 bytes are needed to read the big-endian size prefix. Otherwise decoding
            // fails at once.
            if (__currentIndex + 4 <= __indexLimit)
            {
                // The structure is prepended with its size.
                __structSize = __wireBytes[__currentIndex++] << 24
                    | __wireBytes[__currentIndex++] << 16
                    | __wireBytes[__currentIndex++] << 8
                    | __wireBytes[__currentIndex++];
                // The declared size includes its own 4-byte prefix, so it must exceed 4 and fit
                // between __index and the limit. For example, size 20 at index 10 with limit 40
                // narrows the limit to 30.
                if (__structSize > 4 && __index + __structSize <= __indexLimit)
                {
                    // Make sure we don't access beyond this structure.
                    __indexLimit = __index + __structSize;

                    // Each nested unpack advances __currentIndex through the ref parameter. The !=
                    // limit guard skips every remaining member once the struct's bytes run out,
                    // and each skipped member keeps its current value. The chain then falls to the
                    // final else, which reports success because the index sits exactly at the
                    // limit.
                    if (__currentIndex != __indexLimit && !hdr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                        __success = false;

                    else if (__currentIndex != __indexLimit && !addr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                        __success = false;

                    else if (__currentIndex != __indexLimit && !__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, logicInputs))
                        __success = false;

                    else if (__currentIndex != __indexLimit && !__UnpackHelper2(__wireBytes, ref __currentIndex, __indexLimit, logicOutputs))
                        __success = false;

                    else if (__currentIndex != __indexLimit && !__UnpackHelper3(__wireBytes, ref __currentIndex, __indexLimit, channelAttrs))
                        __success = false;

                    else if (__currentIndex + 4 <= __indexLimit)
                    {
                        // Four bytes are combined most-significant first into a uint, the same
                        // byte order PackWireBytes writes.
                        numBeamsPerMic = (uint)(__wireBytes[__currentIndex++] << 24
                            | __wireBytes[__currentIndex++] << 16
                            | __wireBytes[__currentIndex++] << 8
                            | __wireBytes[__currentIndex++]);
                        if (__currentIndex + 4 <= __indexLimit)
                        {
                            numMics = (uint)(__wireBytes[__currentIndex++] << 24
                                | __wireBytes[__currentIndex++] << 16
                                | __wireBytes[__currentIndex++] << 8
                                | __wireBytes[__currentIndex++]);
                        }
                        else
                        {
                            // A struct that ends exactly before numMics still counts as a success,
                            // and numMics keeps its previous value. One to three stray bytes fail.
                            __success = __currentIndex == __indexLimit;
                        }
                    }
                    else
                    {
                        // Reached when the lists consumed everything (success), or when fewer than
                        // 4 bytes remain for numBeamsPerMic (failure unless exactly zero remain).
                        __success = __currentIndex == __indexLimit;
                    }
                }
                else
                {
                    __success = false;
                }
            }
            else
            {
                __success = false;
            }
            // The index advances by the declared size, not by the bytes actually consumed. Any
            // bytes inside the declared size after the last known field are stepped over.
            if (__success)
                __index += __structSize;// Success!  Increment the serving index.
            return __success;
        }

        /// <summary>
        /// The buffer is sized exactly to WireByteSize, and the final write index is discarded
        /// because the array holds only this struct.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int __structSize = this.WireByteSize;
            byte[] __wireBytes = new byte[__structSize];
            int __disregard = 0;
            this.PackWireBytes(__wireBytes, ref __disregard, __structSize);
            return __wireBytes;
        }

        /// <summary>
        /// Writes at __index and advances it by WireByteSize. The caller must supply at least that
        /// many bytes from __index, or an index-out-of-range exception occurs partway through.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, this.WireByteSize);
        }

        /// <summary>
        /// __structSize is written as the prefix, then each member in the same order
        /// UnpackWireBytes reads them. Nested structs write their own size prefixes, and the list
        /// helpers write their element counts.
        /// </summary>
        void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;

            this.hdr.PackWireBytes(__destination, ref __index);
            this.addr.PackWireBytes(__destination, ref __index);
            this.__PackHelper1(this.logicInputs, __destination, ref __index);
            this.__PackHelper2(this.logicOutputs, __destination, ref __index);
            this.__PackHelper3(this.channelAttrs, __destination, ref __index);
            __destination[__index++] = (byte)(numBeamsPerMic >> 24);
            __destination[__index++] = (byte)(numBeamsPerMic >> 16);
            __destination[__index++] = (byte)(numBeamsPerMic >> 8);
            __destination[__index++] = (byte)numBeamsPerMic;
            __destination[__index++] = (byte)(numMics >> 24);
            __destination[__index++] = (byte)(numMics >> 16);
            __destination[__index++] = (byte)(numMics >> 8);
            __destination[__index++] = (byte)numMics;
        }

        /// <summary>
        /// Builds a JSON object of addr, the three lists as arrays and the two counts as numbers.
        /// hdr has no key, so it does not survive a JSON round trip.
        /// </summary>
        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            return new System.Text.Json.Nodes.JsonObject
            {
                  { "addr", this.addr.ToJson() }
                , { "logicInputs", this.__ToJsonHelper1(this.logicInputs) }
                , { "logicOutputs", this.__ToJsonHelper2(this.logicOutputs) }
                , { "channelAttrs", this.__ToJsonHelper3(this.channelAttrs) }
                , { "numBeamsPerMic", this.numBeamsPerMic }
                , { "numMics", this.numMics }
            };
        }

        /// <summary>
        /// Every key is read unconditionally. The list helpers add to the existing lists, so
        /// calling this twice on one instance duplicates list contents. hdr is left untouched.
        /// </summary>
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            this.addr.FromJson(jvalue["addr"]);
            this.__FromJsonHelper1(jvalue["logicInputs"], this.logicInputs);
            this.__FromJsonHelper2(jvalue["logicOutputs"], this.logicOutputs);
            this.__FromJsonHelper3(jvalue["channelAttrs"], this.channelAttrs);
            numBeamsPerMic = (uint)jvalue["numBeamsPerMic"];
            numMics = (uint)jvalue["numMics"];
        }

        /// <summary>
        /// Maps each logic input to its own JSON node, in list order. The next two helpers do the
        /// same for the outputs and the channel records.
        /// </summary>
        private System.Text.Json.Nodes.JsonNode __ToJsonHelper1(List<Logic.LogicSource> __member)
        {
            System.Text.Json.Nodes.JsonArray __arrayNode = new System.Text.Json.Nodes.JsonArray();
            foreach (var __item in __member)
            {
                __arrayNode.Add(__item.ToJson());
            }
            return __arrayNode;
        }

        private System.Text.Json.Nodes.JsonNode __ToJsonHelper2(List<Logic.LogicSource> __member)
        {
            System.Text.Json.Nodes.JsonArray __arrayNode = new System.Text.Json.Nodes.JsonArray();
            foreach (var __item in __member)
            {
                __arrayNode.Add(__item.ToJson());
            }
            return __arrayNode;
        }

        private System.Text.Json.Nodes.JsonNode __ToJsonHelper3(List<PerChannelAttrs> __member)
        {
            System.Text.Json.Nodes.JsonArray __arrayNode = new System.Text.Json.Nodes.JsonArray();
            foreach (var __item in __member)
            {
                __arrayNode.Add(__item.ToJson());
            }
            return __arrayNode;
        }

        /// <summary>
        /// Casts the node to an array and builds one new LogicSource per entry, appending it after
        /// any elements already present. Helpers 2 and 3 follow the same pattern for outputs and
        /// channel records.
        /// </summary>
        private void __FromJsonHelper1(System.Text.Json.Nodes.JsonNode jvalue, List<Logic.LogicSource> __l)
        {
            foreach (System.Text.Json.Nodes.JsonNode __item in (System.Text.Json.Nodes.JsonArray)jvalue)
            {
                Logic.LogicSource __nextObj = new Logic.LogicSource();
                __nextObj.FromJson(__item);
                __l.Add(__nextObj);
            }
        }

        private void __FromJsonHelper2(System.Text.Json.Nodes.JsonNode jvalue, List<Logic.LogicSource> __l)
        {
            foreach (System.Text.Json.Nodes.JsonNode __item in (System.Text.Json.Nodes.JsonArray)jvalue)
            {
                Logic.LogicSource __nextObj = new Logic.LogicSource();
                __nextObj.FromJson(__item);
                __l.Add(__nextObj);
            }
        }

        private void __FromJsonHelper3(System.Text.Json.Nodes.JsonNode jvalue, List<PerChannelAttrs> __l)
        {
            foreach (System.Text.Json.Nodes.JsonNode __item in (System.Text.Json.Nodes.JsonArray)jvalue)
            {
                PerChannelAttrs __nextObj = new PerChannelAttrs();
                __nextObj.FromJson(__item);
                __l.Add(__nextObj);
            }
        }

        /// <summary>
        /// The other object is cast directly, so a non-null object of a different class throws
        /// InvalidCastException instead of returning false. Members are compared in wire order, and
        /// the first difference returns false.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
                return false;
            var __other = (Configuration)__otherObj;
            if (!this.hdr.ValueEquals(__other.hdr)) return false;
            if (!this.addr.ValueEquals(__other.addr)) return false;
            if (!this.__CompareHelper1(this.logicInputs, __other.logicInputs)) return false;
            if (!this.__CompareHelper2(this.logicOutputs, __other.logicOutputs)) return false;
            if (!this.__CompareHelper3(this.channelAttrs, __other.channelAttrs)) return false;
            if (this.numBeamsPerMic != __other.numBeamsPerMic) return false;
            if (this.numMics != __other.numMics) return false;
            return true;
        }

        /// <summary>
        /// Starts at 4 for the element count, then adds each element's own variable size. For
        /// example, three elements of 12 bytes give 4 + 36 = 40.
        /// </summary>
        private int __MemberSizeHelper1(List<Logic.LogicSource> __member)
        {
            int __sizeSoFar = 4;
            foreach (var __element in __member)
                __sizeSoFar += __element.WireByteSize;
            return __sizeSoFar;
        }

        private int __MemberSizeHelper2(List<Logic.LogicSource> __member)
        {
            int __sizeSoFar = 4;
            foreach (var __element in __member)
                __sizeSoFar += __element.WireByteSize;
            return __sizeSoFar;
        }

        /// <summary>
        /// Reads a big-endian element count, then decodes up to that many LogicSource elements,
        /// each bounded by the enclosing struct's limit. Fewer than 4 bytes for the count makes it
        /// return false.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<Logic.LogicSource> __sequenceList)
        {
            bool __success = true; //Assume success until we know otherwise.
            if (__currentIndex + 4 <= __indexLimit)
            {
                uint __sequenceLength = (uint)(__wireBytes[__currentIndex++] << 24
                    | __wireBytes[__currentIndex++] << 16
                    | __wireBytes[__currentIndex++] << 8
                    | __wireBytes[__currentIndex++]);
                for (int __seqInd = 0; __seqInd < __sequenceLength; ++__seqInd)
                {
                    Logic.LogicSource __nextElement = new Logic.LogicSource();
                    // Running out of struct bytes before the declared count is reached ends the
                    // list without error. For example, a count of 3 with room for only 2 elements
                    // adds 2 and reports success.
                    if (__currentIndex == __indexLimit)
                    {
                        __success = true;
                        break;
                    }
                    // A failed element stops the loop and fails the whole struct. Elements decoded
                    // before it stay in the list.
                    if (!__nextElement.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        __success = false;
                        break;
                    }
                    else
                    {
                        __sequenceList.Add(__nextElement);
                    }
                }
                return __success;
            }

            return false;
        }

        /// <summary>
        /// Same decoding as __UnpackHelper1, applied to the logic outputs list.
        /// </summary>
        private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<Logic.LogicSource> __sequenceList)
        {
            bool __success = true; //Assume success until we know otherwise.
            if (__currentIndex + 4 <= __indexLimit)
            {
                uint __sequenceLength = (uint)(__wireBytes[__currentIndex++] << 24
                    | __wireBytes[__currentIndex++] << 16
                    | __wireBytes[__currentIndex++] << 8
                    | __wireBytes[__currentIndex++]);
                for (int __seqInd = 0; __seqInd < __sequenceLength; ++__seqInd)
                {
                    Logic.LogicSource __nextElement = new Logic.LogicSource();
                    if (__currentIndex == __indexLimit)
                    {
                        __success = true;
                        break;
                    }
                    if (!__nextElement.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        __success = false;
                        break;
                    }
                    else
                    {
                        __sequenceList.Add(__nextElement);
                    }
                }
                return __success;
            }

            return false;
        }

        /// <summary>
        /// Same decoding as __UnpackHelper1, with fixed 20-byte PerChannelAttrs elements.
        /// </summary>
        private bool __UnpackHelper3(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<PerChannelAttrs> __sequenceList)
        {
            bool __success = true; //Assume success until we know otherwise.
            if (__currentIndex + 4 <= __indexLimit)
            {
                uint __sequenceLength = (uint)(__wireBytes[__currentIndex++] << 24
                    | __wireBytes[__currentIndex++] << 16
                    | __wireBytes[__currentIndex++] << 8
                    | __wireBytes[__currentIndex++]);
                for (int __seqInd = 0; __seqInd < __sequenceLength; ++__seqInd)
                {
                    PerChannelAttrs __nextElement = new PerChannelAttrs();
                    if (__currentIndex == __indexLimit)
                    {
                        __success = true;
                        break;
                    }
                    if (!__nextElement.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        __success = false;
                        break;
                    }
                    else
                    {
                        __sequenceList.Add(__nextElement);
                    }
                }
                return __success;
            }

            return false;
        }

        /// <summary>
        /// Writes the element count as 4 big-endian bytes, then each element's full wire form,
        /// including its own size prefix. This is the layout __UnpackHelper1 reads back.
        /// </summary>
        private void __PackHelper1(List<Logic.LogicSource> __member, byte[] __destination, ref int __index)
        {
            int __elementCount = __member.Count;
            __destination[__index++] = (byte)(__elementCount >> 24);
            __destination[__index++] = (byte)(__elementCount >> 16);
            __destination[__index++] = (byte)(__elementCount >> 8);
            __destination[__index++] = (byte)__elementCount;
            foreach (var __element in __member)
                __element.PackWireBytes(__destination, ref __index);
        }

        /// <summary>
        /// Same layout as __PackHelper1, for the logic outputs.
        /// </summary>
        private void __PackHelper2(List<Logic.LogicSource> __member, byte[] __destination, ref int __index)
        {
            int __elementCount = __member.Count;
            __destination[__index++] = (byte)(__elementCount >> 24);
            __destination[__index++] = (byte)(__elementCount >> 16);
            __destination[__index++] = (byte)(__elementCount >> 8);
            __destination[__index++] = (byte)__elementCount;
            foreach (var __element in __member)
                __element.PackWireBytes(__destination, ref __index);
        }

        /// <summary>
        /// Same layout as __PackHelper1, for the channel records. Each element takes 20 bytes,
        /// which matches the 4 + Count * 20 term in WireByteSize.
        /// </summary>
        private void __PackHelper3(List<PerChannelAttrs> __member, byte[] __destination, ref int __index)
        {
            int __elementCount = __member.Count;
            __destination[__index++] = (byte)(__elementCount >> 24);
            __destination[__index++] = (byte)(__elementCount >> 16);
            __destination[__index++] = (byte)(__elementCount >> 8);
            __destination[__index++] = (byte)__elementCount;
            foreach (var __element in __member)
                __element.PackWireBytes(__destination, ref __index);
        }

        /// <summary>
        /// Walks both sequences in step. It returns false on the first unequal pair, or when the
        /// first sequence is longer than the second.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<Logic.LogicSource> __item1, IEnumerable<Logic.LogicSource> __item2)
        {
            // Loop over each set
            using (var __enum1 = __item1.GetEnumerator())
            using (var __enum2 = __item2.GetEnumerator())
            {
                while (__enum1.MoveNext())
                {
                    if (!__enum2.MoveNext())
                        return false;

                    if (!__enum1.Current.ValueEquals(__enum2.Current))
                        return false;
                }

                // Every element of the first sequence matched, so the sequences are equal only if
                // the second has nothing left over.
                return !__enum2.MoveNext();
            }
        }

        /// <summary>
        /// Same lockstep comparison as __CompareHelper1, for the outputs.
        /// </summary>
        private bool __CompareHelper2(IEnumerable<Logic.LogicSource> __item1, IEnumerable<Logic.LogicSource> __item2)
        {
            // Loop over each set
            using (var __enum1 = __item1.GetEnumerator())
            using (var __enum2 = __item2.GetEnumerator())
            {
                while (__enum1.MoveNext())
                {
                    if (!__enum2.MoveNext())
                        return false;

                    if (!__enum1.Current.ValueEquals(__enum2.Current))
                        return false;
                }

                return !__enum2.MoveNext();
            }
        }

        /// <summary>
        /// Same lockstep comparison as __CompareHelper1, for the channel records, using
        /// PerChannelAttrs.ValueEquals.
        /// </summary>
        private bool __CompareHelper3(IEnumerable<PerChannelAttrs> __item1, IEnumerable<PerChannelAttrs> __item2)
        {
            // Loop over each set
            using (var __enum1 = __item1.GetEnumerator())
            using (var __enum2 = __item2.GetEnumerator())
            {
                while (__enum1.MoveNext())
                {
                    if (!__enum2.MoveNext())
                        return false;

                    if (!__enum1.Current.ValueEquals(__enum2.Current))
                        return false;
                }

                return !__enum2.MoveNext();
            }
        }
    }

    /// <summary>
    /// A fixed 20-byte record: a 4-byte size prefix, mute stored as a 4-byte word, then three
    /// big-endian 32-bit floats. The constructor defaults are level 0, minLevel -100 and maxLevel
    /// 12.
    /// </summary>
    public sealed class PerChannelAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        bool mute;
        float level;
        float minLevel;
        float maxLevel;

        public PerChannelAttrs()
        {
            mute = false;
            level = 0.000000f;
            minLevel = -100.000000f;
            maxLevel = 12.000000f;
        }

        public bool Mute { get { return mute; } set { mute = value; } }
        public float Level { get { return level; } set { level = value; } }
        public float MinLevel { get { return minLevel; } set { minLevel = value; } }
        public float MaxLevel { get { return maxLevel; } set { maxLevel = value; } }

        public int WireByteSize
        {
            get { return 20; }
        }

        public bool SizeIsConstant { get { return true; } }

        public Type ValueType() { return typeof(PerChannelAttrs); }

        public object AsValue() { return this; }

        /// <summary>
        /// Decodes a buffer that holds just this record, starting at offset 0 and bounded by the
        /// array length.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __ind = 0;
            return UnpackWireBytes(__wireBytes, ref __ind, __wireBytes.Length);
        }

        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;
            bool __success = true;// Assume that we will be successful.
            if (__currentIndex + 4 <= __indexLimit)
            {
                // The structure is prepended with its size.
                __structSize = __wireBytes[__currentIndex++] << 24
                    | __wireBytes[__currentIndex++] << 16
                    | __wireBytes[__currentIndex++] << 8
                    | __wireBytes[__currentIndex++];
                // The same rule as in Configuration applies: the declared size counts its own
                // prefix and must fit within the limit. A declared size larger than 20 is
                // accepted, and the surplus bytes are skipped when __index advances.
                if (__structSize > 4 && __index + __structSize <= __indexLimit)
                {
                    // Make sure we don't access beyond this structure.
                    __indexLimit = __index + __structSize;
                    if (__currentIndex + 4 <= __indexLimit)
                    {
                        // Any nonzero byte in the 4-byte word reads as true, so the packed form
                        // 0,0,0,1 and any other nonzero word both decode to muted.
                        mute = !(0 == __wireBytes[__currentIndex]
                                            && 0 == __wireBytes[__currentIndex + 1]
                                            && 0 == __wireBytes[__currentIndex + 2]
                                            && 0 == __wireBytes[__currentIndex + 3]);
                        __currentIndex += 4;

                        if (__currentIndex + 4 <= __indexLimit)
                        {
                            // The wire holds the float most-significant byte first. Reversing the
                            // four bytes gives the order that BitConverter reads on a
                            // little-endian host.
                            level = BitConverter.ToSingle(new[] { __wireBytes[__currentIndex + 3], __wireBytes[__currentIndex + 2], __wireBytes[__currentIndex + 1], __wireBytes[__currentIndex] }, 0);
                            __currentIndex += 4;

                            if (__currentIndex + 4 <= __indexLimit)
                            {
                                minLevel = BitConverter.ToSingle(new[] { __wireBytes[__currentIndex + 3], __wireBytes[__currentIndex + 2], __wireBytes[__currentIndex + 1], __wireBytes[__currentIndex] }, 0);
                                __currentIndex += 4;

                                if (__currentIndex + 4 <= __indexLimit)
                                {
                                    maxLevel = BitConverter.ToSingle(new[] { __wireBytes[__currentIndex + 3], __wireBytes[__currentIndex + 2], __wireBytes[__currentIndex + 1], __wireBytes[__currentIndex] }, 0);
                                    __currentIndex += 4;
                                }
                                else
                                {
                                    // A record that stops exactly after minLevel still succeeds,
                                    // and maxLevel keeps its prior value. The same early-end rule
                                    // applies to each of the else branches above.
                                    __success = __currentIndex == __indexLimit;
                                }
                            }
                            else
                            {
                                __success = __currentIndex == __indexLimit;
                            }
                        }
                        else
                        {
                            __success = __currentIndex == __indexLimit;
                        }
                    }
                    else
                    {
                        __success = __currentIndex == __indexLimit;
                    }
                }
                else
                {
                    __success = false;
                }
            }
            else
            {
                __success = false;
            }
            if (__success)
                __index += __structSize;// Success!  Increment the serving index.
            return __success;
        }

        /// <summary>
        /// Allocates exactly 20 bytes and discards the final index, since the array holds only this
        /// record.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int __structSize = this.WireByteSize;
            byte[] __wireBytes = new byte[__structSize];
            int __disregard = 0;
            this.PackWireBytes(__wireBytes, ref __disregard, __structSize);
            return __wireBytes;
        }

        /// <summary>
        /// Writes 20 bytes at __index and advances it by 20. The caller must have room for them.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, this.WireByteSize);
        }

        void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // Convert.ToByte is range-checked and throws OverflowException above 255. With the
            // constant size of 20, the four prefix bytes are 0, 0, 0 and 20.
            __destination[__index++] = Convert.ToByte(__structSize >> 24);
            __destination[__index++] = Convert.ToByte(__structSize >> 16);
            __destination[__index++] = Convert.ToByte(__structSize >> 8);
            __destination[__index++] = Convert.ToByte(__structSize);

            // mute takes a full 4-byte big-endian word whose last byte is 1 or 0, which matches
            // the four-byte test in UnpackWireBytes.
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = Convert.ToByte(mute ? 1 : 0);
            {
                // On a little-endian host GetBytes yields the least-significant byte first, so
                // writing indexes 3 down to 0 produces big-endian. For example, 1.0f becomes 3F 80
                // 00 00.
                byte[] __serialized = BitConverter.GetBytes(level);
                __destination[__index++] = __serialized[3];
                __destination[__index++] = __serialized[2];
                __destination[__index++] = __serialized[1];
                __destination[__index++] = __serialized[0];
            }
            {
                byte[] __serialized = BitConverter.GetBytes(minLevel);
                __destination[__index++] = __serialized[3];
                __destination[__index++] = __serialized[2];
                __destination[__index++] = __serialized[1];
                __destination[__index++] = __serialized[0];
            }
            {
                byte[] __serialized = BitConverter.GetBytes(maxLevel);
                __destination[__index++] = __serialized[3];
                __destination[__index++] = __serialized[2];
                __destination[__index++] = __serialized[1];
                __destination[__index++] = __serialized[0];
            }
        }

        /// <summary>
        /// float and Single are the same type, so these casts only make the stored JSON value type
        /// explicit.
        /// </summary>
        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            return new System.Text.Json.Nodes.JsonObject
            {
                  { "mute", this.mute }
                , { "level", (Single)this.level }
                , { "minLevel", (Single)this.minLevel }
                , { "maxLevel", (Single)this.maxLevel }
            };
        }

        /// <summary>
        /// All four keys are read unconditionally. Unlike the wire form, there is no path that
        /// leaves a field at its previous value.
        /// </summary>
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            mute = (bool)jvalue["mute"];
            level = (float)(Single)jvalue["level"];
            minLevel = (float)(Single)jvalue["minLevel"];
            maxLevel = (float)(Single)jvalue["maxLevel"];
        }

        /// <summary>
        /// Floats are compared with !=, so a record holding NaN in any level never equals even an
        /// exact copy of itself. A non-null argument of another class makes the cast throw.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
                return false;
            var __other = (PerChannelAttrs)__otherObj;
            if (this.mute != __other.mute) return false;
            if (this.level != __other.level) return false;
            if (this.minLevel != __other.minLevel) return false;
            if (this.maxLevel != __other.maxLevel) return false;
            return true;
        }
    }

    /// <summary>
    /// Associates the BEAMOUTS block type with its attribute table and an empty service table.
    /// </summary>
    public class BeamOutsBlock : Block
    {
        public override DSPBlockType BlockType { get; } = ClassCode.DSPBlockType.BEAMOUTS;

        /// <summary>
        /// Each key repeats the first constructor argument, and the ids run consecutively from
        /// 32768 to 32777. k_config maps to the Configuration class above, and the other entries
        /// map to bool, float, list or LevelMinMax value types.
        /// </summary>
        public override Dictionary<int, AttributeInformation> Attributes { get; } =
            new Dictionary<int, AttributeInformation>
            {
                { 32768, new AttributeInformation(32768, "k_config", typeof(Configuration), 0, true, true, false) },
                { 32769, new AttributeInformation(32769, "k_mute", typeof(BoolAttribute), 1, true, true, false) },
                { 32770, new AttributeInformation(32770, "k_mutes", typeof(ListAttribute<BoolAttribute>), 0, true, false, false) },
                { 32771, new AttributeInformation(32771, "k_level", typeof(FloatAttribute), 1, true, true, false) },
                { 32772, new AttributeInformation(32772, "k_levels", typeof(ListAttribute<FloatAttribute>), 0, true, false, false) },
                { 32773, new AttributeInformation(32773, "k_minLevel", typeof(FloatAttribute), 1, true, true, false) },
                { 32774, new AttributeInformation(32774, "k_maxLevel", typeof(FloatAttribute), 1, true, true, false) },
                { 32775, new AttributeInformation(32775, "k_levelMinMax", typeof(BlockInterface.LevelMinMax), 1, true, true, false) },
                { 32776, new AttributeInformation(32776, "k_peak", typeof(BoolAttribute), 1, true, false, true) },
                { 32777, new AttributeInformation(32777, "k_peaks", typeof(ListAttribute<BoolAttribute>), 0, true, false, true) },
            };

        /// <summary>
        /// No services are registered for this block, so lookups in this dictionary find nothing.
        /// </summary>
        public override Dictionary<int, ServiceInformation> Services { get; } =
            new Dictionary<int, ServiceInformation>
            {
            };
    }
}
