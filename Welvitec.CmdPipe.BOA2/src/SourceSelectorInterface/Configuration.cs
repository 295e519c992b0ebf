/*
 * Holds a configuration record made of flags, three float levels, a selection number, a header and
 * two lists of nested records, and converts it between the object, a size-prefixed big-endian wire
 * format and JSON. UnpackWireBytes reads fields in the same order that PackWireBytes writes them.
 * Both hand each nested record to that record's own UnpackWireBytes or PackWireBytes, and each
 * nested record carries its own size prefix. PackWireBytes allocates its buffer from WireByteSize,
 * so the two must agree byte for byte whenever a field is added or changed. The header is part of
 * the wire format and of ValueEquals, but ToJson and FromJson leave it out.
 */
using Welvitec.CmdPipe.BOA2.BlockInterface;
using System.Collections.Generic;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.SourceSelectorInterface
{
    /// <summary>
    /// On the wire, every scalar field takes exactly 4 bytes in declaration order after the header,
    /// and the two lists follow as count-prefixed sequences of self-sized records.
    /// </summary>
    public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass, IBALogicConnectionConsumer
    {
        /// <summary>
        /// The reference never changes; UnpackWireBytes fills the existing header in place, and it
        /// is packed right after the 4-byte size prefix.
        /// </summary>
        private readonly ConfigHeader hdr;
        private bool stereoEnable;
        /// <summary>
        /// This field is still packed, unpacked, compared and put in JSON like any other field, so
        /// removing it would shift the wire offset of every later field.
        /// </summary>
        private bool logicEnable_DEPRECATED;
        private float outputLevel;
        private float outputMinLevel;
        private float outputMaxLevel;
        private bool outputMute;
        private uint sourceSelection;
        /// <summary>
        /// Both lists are read-only references that callers change through the getters;
        /// UnpackWireBytes and FromJson add to them rather than replacing them.
        /// </summary>
        private readonly List<PerSourceAttrs> sourceAttrs;
        private readonly List<Logic.LogicSource> logicInputs;

        public Configuration()
        {
            hdr = new ConfigHeader();
            stereoEnable = false;
            logicEnable_DEPRECATED = false;
            outputLevel = 0;
            outputMinLevel = 0;
            outputMaxLevel = 0;
            outputMute = false;
            sourceSelection = 0;
            sourceAttrs = new List<PerSourceAttrs>();
            logicInputs = new List<Logic.LogicSource>();
        }
        public ConfigHeader Hdr
        {
            get { return hdr; }
        }
        public bool StereoEnable
        {
            get { return stereoEnable; }
            set { stereoEnable = value; }
        }
        public bool LogicEnable_DEPRECATED
        {
            get { return logicEnable_DEPRECATED; }
            set { logicEnable_DEPRECATED = value; }
        }
        public float OutputLevel
        {
            get { return outputLevel; }
            set { outputLevel = value; }
        }
        public float OutputMinLevel
        {
            get { return outputMinLevel; }
            set { outputMinLevel = value; }
        }
        public float OutputMaxLevel
        {
            get { return outputMaxLevel; }
            set { outputMaxLevel = value; }
        }
        public bool OutputMute
        {
            get { return outputMute; }
            set { outputMute = value; }
        }
        public uint SourceSelection
        {
            get { return sourceSelection; }
            set { sourceSelection = value; }
        }
        /// <summary>
        /// Returns the live list, so adding or removing entries changes WireByteSize and the next
        /// packed output.
        /// </summary>
        public List<PerSourceAttrs> SourceAttrs
        {
            get { return sourceAttrs; }
        }
        public List<Logic.LogicSource> LogicInputs
        {
            get { return logicInputs; }
        }

        /// <summary>
        /// 40 is the fixed part: the 4-byte size prefix and seven 4-byte scalars make 32, and the
        /// other 8 bytes are the only room counted for hdr. Each list adds a 4-byte count plus its
        /// elements' sizes, so with both lists empty the size is 40 + 4 + 4 = 48.
        /// </summary>
        public int WireByteSize { get { return 40 + __MemberSizeHelper1(sourceAttrs) + __MemberSizeHelper2(logicInputs); } }
        public bool SizeIsConstant { get { return false; } }
        public System.Type ValueType() { return typeof(Configuration); }
        public object AsValue() { return this; }

        /// <summary>
        /// Parses from the start of the array, using the whole array length as the limit.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }
        /// <summary>
        /// Reads one record starting at __index, never past __indexLimit. A record that ends
        /// cleanly after any whole field succeeds, and the fields after that point keep their
        /// current values. On success __index moves past the whole record; on failure __index is
        /// left unchanged, but any fields already assigned and any list items already added stay as
        /// they are.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;
            bool __success = __currentIndex + 4 <= __indexLimit;
            if (__success)
            {
                // The size counts its own 4 bytes. A first byte of 0x80 or more makes this int
                // negative, which the check below rejects.
                __structSize = __wireBytes[__currentIndex] << 24
                    | __wireBytes[__currentIndex + 1] << 16
                    | __wireBytes[__currentIndex + 2] << 8
                    | __wireBytes[__currentIndex + 3];
                __currentIndex += 4;
                // A size of 4 or less leaves no room for any field, and a size that runs past the
                // limit means the record is truncated.
                if (__structSize <= 4 || __index + __structSize > __indexLimit) // invalid size
                {
                    __success = false;
                }
                else
                {
                    // for forward compatibility, limit struct to its size
                    __indexLimit = __index + __structSize;
                    if (__currentIndex == __indexLimit) __success = true; // no attributes - keep defaults
                    else if (!hdr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) __success = false;
                    else if (__currentIndex + 4 > __indexLimit) __success = __currentIndex == __indexLimit;
                    else
                    {
                        // Any nonzero byte among the four reads as true, although PackWireBytes
                        // only ever writes 0,0,0,1 for true.
                        stereoEnable = (__wireBytes[__currentIndex] | __wireBytes[__currentIndex + 1] | __wireBytes[__currentIndex + 2] | __wireBytes[__currentIndex + 3]) != 0;
                        __currentIndex += 4;
                        if (__currentIndex + 4 > __indexLimit) __success = __currentIndex == __indexLimit;
                        else
                        {
                            logicEnable_DEPRECATED = (__wireBytes[__currentIndex] | __wireBytes[__currentIndex + 1] | __wireBytes[__currentIndex + 2] | __wireBytes[__currentIndex + 3]) != 0;
                            __currentIndex += 4;
                            if (__currentIndex + 4 > __indexLimit) __success = __currentIndex == __indexLimit;
                            else
                            {
                                // The wire holds the float most-significant byte first; reversing
                                // the bytes gives the order that BitConverter.ToSingle reads on a
                                // little-endian machine.
                                byte[] __member_b_reverse = new byte[4];
                                __member_b_reverse[0] = __wireBytes[__currentIndex + 3];
                                __member_b_reverse[1] = __wireBytes[__currentIndex + 2];
                                __member_b_reverse[2] = __wireBytes[__currentIndex + 1];
                                __member_b_reverse[3] = __wireBytes[__currentIndex + 0];
                                outputLevel = System.BitConverter.ToSingle(__member_b_reverse, 0);
                                __currentIndex += 4;
                                if (__currentIndex + 4 > __indexLimit) __success = __currentIndex == __indexLimit;
                                else
                                {
                                    byte[] __member_b_reverse1 = new byte[4];
                                    __member_b_reverse1[0] = __wireBytes[__currentIndex + 3];
                                    __member_b_reverse1[1] = __wireBytes[__currentIndex + 2];
                                    __member_b_reverse1[2] = __wireBytes[__currentIndex + 1];
                                    __member_b_reverse1[3] = __wireBytes[__currentIndex + 0];
                                    outputMinLevel = System.BitConverter.ToSingle(__member_b_reverse1, 0);
                                    __currentIndex += 4;
                                    if (__currentIndex + 4 > __indexLimit) __success = __currentIndex == __indexLimit;
                                    else
                                    {
                                        byte[] __member_b_reverse2 = new byte[4];
                                        __member_b_reverse2[0] = __wireBytes[__currentIndex + 3];
                                        __member_b_reverse2[1] = __wireBytes[__currentIndex + 2];
                                        __member_b_reverse2[2] = __wireBytes[__currentIndex + 1];
                                        __member_b_reverse2[3] = __wireBytes[__currentIndex + 0];
                                        outputMaxLevel = System.BitConverter.ToSingle(__member_b_reverse2, 0);
                                        __currentIndex += 4;
                                        if (__currentIndex + 4 > __indexLimit) __success = __currentIndex == __indexLimit;
                                        else
                                        {
                                            outputMute = (__wireBytes[__currentIndex] | __wireBytes[__currentIndex + 1] | __wireBytes[__currentIndex + 2] | __wireBytes[__currentIndex + 3]) != 0;
                                            __currentIndex += 4;
                                            if (__currentIndex + 4 > __indexLimit) __success = __currentIndex == __indexLimit;
                                            else
                                            {
                                                // Each byte is cast to uint before shifting so that
                                                // a top byte of 0x80 or more cannot produce a
                                                // negative int. For example, bytes 00 00 01 02 give
                                                // 258.
                                                sourceSelection = (uint)__wireBytes[__currentIndex] << 24
                                                    | (uint)__wireBytes[__currentIndex + 1] << 16
                                                    | (uint)__wireBytes[__currentIndex + 2] << 8
                                                    | (uint)__wireBytes[__currentIndex + 3];
                                                __currentIndex += 4;
                                                // Both lists are optional at the end of the record:
                                                // a sender that stops after sourceSelection leaves
                                                // both lists as they were, and one that stops after
                                                // sourceAttrs leaves logicInputs as it was.
                                                if (__currentIndex == __indexLimit) __success = true; // no attributes - keep defaults
                                                else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, sourceAttrs)) __success = false;
                                                else if (__currentIndex == __indexLimit) __success = true; // no attributes - keep defaults
                                                else if (!__UnpackHelper2(__wireBytes, ref __currentIndex, __indexLimit, logicInputs)) __success = false;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (__success)
            {
                // The index advances by the declared size, not by the bytes actually consumed, so
                // any trailing bytes from fields this code does not know are skipped.
                __index = __index + __structSize;
            }
            return __success;
        }

        /// <summary>
        /// Allocates exactly WireByteSize bytes and fills them from offset 0.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int __structSz = WireByteSize;
            byte[] __packedBytes = new byte[__structSz];
            int __index = 0;
            PackWireBytes(__packedBytes, ref __index, __structSz);
            return __packedBytes;
        }

        /// <summary>
        /// The caller must provide at least WireByteSize bytes of room from __index; on return
        /// __index points just past the record.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// The size value is computed once by the caller and written as the prefix; the fields are
        /// then written in the same order that UnpackWireBytes reads them.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)((__structSize >> 24) & 0xFF);
            __destination[__index++] = (byte)((__structSize >> 16) & 0xFF);
            __destination[__index++] = (byte)((__structSize >> 8) & 0xFF);
            __destination[__index++] = (byte)((__structSize >> 0) & 0xFF);
            hdr.PackWireBytes(__destination, ref __index);
            // Each boolean takes 4 bytes: three zero bytes, then 1 or 0.
            __destination[__index++] = (byte)0;
            __destination[__index++] = (byte)0;
            __destination[__index++] = (byte)0;
            __destination[__index++] = stereoEnable ? (byte)1 : (byte)0;
            __destination[__index++] = (byte)0;
            __destination[__index++] = (byte)0;
            __destination[__index++] = (byte)0;
            __destination[__index++] = logicEnable_DEPRECATED ? (byte)1 : (byte)0;
            // BitConverter.GetBytes returns bytes in machine order; writing index 3 first puts the
            // most-significant byte first on a little-endian machine, which mirrors the reversal
            // done when unpacking.
            byte[] _b_outputLevel = System.BitConverter.GetBytes(outputLevel);
            __destination[__index++] = _b_outputLevel[3];
            __destination[__index++] = _b_outputLevel[2];
            __destination[__index++] = _b_outputLevel[1];
            __destination[__index++] = _b_outputLevel[0];
            byte[] _b_outputMinLevel = System.BitConverter.GetBytes(outputMinLevel);
            __destination[__index++] = _b_outputMinLevel[3];
            __destination[__index++] = _b_outputMinLevel[2];
            __destination[__index++] = _b_outputMinLevel[1];
            __destination[__index++] = _b_outputMinLevel[0];
            byte[] _b_outputMaxLevel = System.BitConverter.GetBytes(outputMaxLevel);
            __destination[__index++] = _b_outputMaxLevel[3];
            __destination[__index++] = _b_outputMaxLevel[2];
            __destination[__index++] = _b_outputMaxLevel[1];
            __destination[__index++] = _b_outputMaxLevel[0];
            __destination[__index++] = (byte)0;
            __destination[__index++] = (byte)0;
            __destination[__index++] = (byte)0;
            __destination[__index++] = outputMute ? (byte)1 : (byte)0;
            __destination[__index++] = (byte)(sourceSelection >> 24);
            __destination[__index++] = (byte)(sourceSelection >> 16);
            __destination[__index++] = (byte)(sourceSelection >> 8);
            __destination[__index++] = (byte)sourceSelection;
            // The lists come last, each written as a 4-byte count followed by the packed elements.
            __PackHelper1(sourceAttrs, __destination, ref __index);
            __PackHelper2(logicInputs, __destination, ref __index);
        }

        /// <summary>
        /// Builds a JSON object with one key per field except hdr, with each list turned into an
        /// array of its elements' own JSON.
        /// </summary>
        public JsonNode ToJson()
        {
            var __jsonStruct = new JsonObject();
            __jsonStruct["stereoEnable"] = stereoEnable;
            __jsonStruct["logicEnable_DEPRECATED"] = logicEnable_DEPRECATED;
            __jsonStruct["outputLevel"] = outputLevel;
            __jsonStruct["outputMinLevel"] = outputMinLevel;
            __jsonStruct["outputMaxLevel"] = outputMaxLevel;
            __jsonStruct["outputMute"] = outputMute;
            __jsonStruct["sourceSelection"] = sourceSelection;
            __jsonStruct["sourceAttrs"] = __ToJsonHelper1(sourceAttrs);
            __jsonStruct["logicInputs"] = __ToJsonHelper2(logicInputs);
            return __jsonStruct;
        }
        /// <summary>
        /// Reads every key back with explicit casts; hdr is not touched. List entries already
        /// present stay, and the elements from the JSON are added after them.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            stereoEnable = (bool)jvalue["stereoEnable"];
            logicEnable_DEPRECATED = (bool)jvalue["logicEnable_DEPRECATED"];
            outputLevel = (float)jvalue["outputLevel"];
            outputMinLevel = (float)jvalue["outputMinLevel"];
            outputMaxLevel = (float)jvalue["outputMaxLevel"];
            outputMute = (bool)jvalue["outputMute"];
            sourceSelection = (uint)jvalue["sourceSelection"];
            __FromJsonHelper1(jvalue["sourceAttrs"], sourceAttrs);
            __FromJsonHelper2(jvalue["logicInputs"], logicInputs);
        }

        private JsonNode __ToJsonHelper1(List<PerSourceAttrs> __member)
        {
            JsonArray jsonArr = new JsonArray();
            foreach (var __item in __member)
            {
                jsonArr.Add(__item.ToJson());
            }
            return jsonArr;
        }
        private JsonNode __ToJsonHelper2(List<Logic.LogicSource> __member)
        {
            JsonArray jsonArr = new JsonArray();
            foreach (var __item in __member)
            {
                jsonArr.Add(__item.ToJson());
            }
            return jsonArr;
        }
        /// <summary>
        /// The node is cast to JsonArray, and each element becomes a new PerSourceAttrs filled by
        /// its own FromJson before it is appended.
        /// </summary>
        private void __FromJsonHelper1(JsonNode jvalue, List<PerSourceAttrs> __l)
        {
            foreach (var __item in (JsonArray)jvalue)
            {
                var __elem = new PerSourceAttrs();
                __elem.FromJson(__item);
                __l.Add(__elem);
            }
        }
        private void __FromJsonHelper2(JsonNode jvalue, List<Logic.LogicSource> __l)
        {
            foreach (var __item in (JsonArray)jvalue)
            {
                var __elem = new Logic.LogicSource();
                __elem.FromJson(__item);
                __l.Add(__elem);
            }
        }

        /// <summary>
        /// Compares the header, each scalar and both lists element by element in order. The
        /// argument must be a Configuration, because any other type makes the cast throw.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            Configuration __other = (Configuration)__otherObj;
            if (!hdr.ValueEquals(__other.hdr))
            {
                return false;
            }
            if (stereoEnable != __other.stereoEnable)
            {
                return false;
            }
            if (logicEnable_DEPRECATED != __other.logicEnable_DEPRECATED)
            {
                return false;
            }
            if (outputLevel != __other.outputLevel)
            {
                return false;
            }
            if (outputMinLevel != __other.outputMinLevel)
            {
                return false;
            }
            if (outputMaxLevel != __other.outputMaxLevel)
            {
                return false;
            }
            if (outputMute != __other.outputMute)
            {
                return false;
            }
            if (sourceSelection != __other.sourceSelection)
            {
                return false;
            }
            if (!__CompareHelper1(sourceAttrs, __other.sourceAttrs))
            {
                return false;
            }
            if (!__CompareHelper2(logicInputs, __other.logicInputs))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Returns the 4-byte count prefix plus every element's own WireByteSize; an empty list
        /// gives 4.
        /// </summary>
        private int __MemberSizeHelper1(List<PerSourceAttrs> __member)
        {
            int __sizeInWire = 4;
            foreach (var __item in __member)
            {
                __sizeInWire += __item.WireByteSize;
            }
            return __sizeInWire;
        }
        private int __MemberSizeHelper2(List<Logic.LogicSource> __member)
        {
            int __sizeInWire = 4;
            foreach (var __item in __member)
            {
                __sizeInWire += __item.WireByteSize;
            }
            return __sizeInWire;
        }
        /// <summary>
        /// Reads a 4-byte big-endian element count, then unpacks that many records, appending each
        /// one to the list. It fails if fewer than 4 bytes remain for the count, or if the bytes
        /// run out before the counted elements are all read.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<PerSourceAttrs> __sequenceList)
        {
            bool __success = true;
            if (__currentIndex + 4 <= __indexLimit)
            {
                uint __size = (uint)__wireBytes[__currentIndex] << 24
                    | (uint)__wireBytes[__currentIndex + 1] << 16
                    | (uint)__wireBytes[__currentIndex + 2] << 8
                    | (uint)__wireBytes[__currentIndex + 3];
                __currentIndex += 4;
                for (int i = 0; i < __size; ++i)
                {
                    PerSourceAttrs __item = new PerSourceAttrs();
                    // A count larger than the number of records actually present fails here once
                    // the record's bytes are used up.
                    if (__currentIndex == __indexLimit)
                    {
                        return false;
                    }
                    if (!__item.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        return false;
                    }
                    __sequenceList.Add(__item);
                }
                return __success;  //if count is zero, success is still true here.
            }
            return false;
        }

        /// <summary>
        /// Same as __UnpackHelper1, but builds Logic.LogicSource elements.
        /// </summary>
        private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<Logic.LogicSource> __sequenceList)
        {
            bool __success = true;
            if (__currentIndex + 4 <= __indexLimit)
            {
                uint __size = (uint)__wireBytes[__currentIndex] << 24
                    | (uint)__wireBytes[__currentIndex + 1] << 16
                    | (uint)__wireBytes[__currentIndex + 2] << 8
                    | (uint)__wireBytes[__currentIndex + 3];
                __currentIndex += 4;
                for (int i = 0; i < __size; ++i)
                {
                    Logic.LogicSource __item = new Logic.LogicSource();
                    if (__currentIndex == __indexLimit)
                    {
                        return false;
                    }
                    if (!__item.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        return false;
                    }
                    __sequenceList.Add(__item);
                }
                return __success;  //if count is zero, success is still true here.
            }
            return false;
        }

        /// <summary>
        /// Writes List.Count as 4 bytes, most significant first, then each element with its own
        /// size prefix.
        /// </summary>
        private void __PackHelper1(List<PerSourceAttrs> __member, byte[] __destination, ref int __index)
        {
            int count = __member.Count;
            __destination[__index++] = (byte)(count >> 24);
            __destination[__index++] = (byte)(count >> 16);
            __destination[__index++] = (byte)(count >> 8);
            __destination[__index++] = (byte)count;
            foreach (var __item in __member)
            {
                __item.PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>
        /// Same as __PackHelper1, for the logic inputs.
        /// </summary>
        private void __PackHelper2(List<Logic.LogicSource> __member, byte[] __destination, ref int __index)
        {
            int count = __member.Count;
            __destination[__index++] = (byte)(count >> 24);
            __destination[__index++] = (byte)(count >> 16);
            __destination[__index++] = (byte)(count >> 8);
            __destination[__index++] = (byte)count;
            foreach (var __item in __member)
            {
                __item.PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>
        /// Returns true only when both sequences have the same length and the elements at each
        /// position are ValueEquals. For example, [a, b] against [a] fails when the second sequence
        /// has no element left for b.
        /// </summary>
        private bool __CompareHelper1(System.Collections.Generic.IEnumerable<PerSourceAttrs> __item1, System.Collections.Generic.IEnumerable<PerSourceAttrs> __item2)
        {
            // Please note that this method is based on the element ORDER in the collections.
            // That is, it requires that the collections are sorted before calling this method.
            using (var __item1_enumerator = __item1.GetEnumerator())
            using (var __item2_enumerator = __item2.GetEnumerator())
            {
                while (__item1_enumerator.MoveNext())
                {
                    if (!__item2_enumerator.MoveNext() || __item1_enumerator.Current.ValueEquals(__item2_enumerator.Current) == false)
                    {
                        return false;
                    }
                }
                // After the first sequence ends, any element left in the second sequence makes
                // them unequal.
                return !(__item2_enumerator.MoveNext());
            }
        }
        /// <summary>
        /// Same comparison as __CompareHelper1, for logic inputs.
        /// </summary>
        private bool __CompareHelper2(System.Collections.Generic.IEnumerable<Logic.LogicSource> __item1, System.Collections.Generic.IEnumerable<Logic.LogicSource> __item2)
        {
            // Please note that this method is based on the element ORDER in the collections.
            // That is, it requires that the collections are sorted before calling this method.
            using (var __item1_enumerator = __item1.GetEnumerator())
            using (var __item2_enumerator = __item2.GetEnumerator())
            {
                while (__item1_enumerator.MoveNext())
                {
                    if (!__item2_enumerator.MoveNext() || __item1_enumerator.Current.ValueEquals(__item2_enumerator.Current) == false)
                    {
                        return false;
                    }
                }
                return !(__item2_enumerator.MoveNext());
            }
        }
    }
}
