/*
 * Encodes, decodes, compares and converts to JSON a mixer configuration made of a header, a base
 * section and a grid of on/off crosspoints, and registers the attribute table of the standard
 * mixer block. Configuration's wire form is a 4-byte big-endian total size followed by the header,
 * the base and the crosspoint grid, in that fixed order, and the unpacker reads them back in the
 * same order. The grid is a count-prefixed list of rows, and each row is a count-prefixed list of
 * booleans stored as 4 bytes apiece. The JSON form carries only the base and the grid.
 * StandardMixerBlock holds fixed tables: attribute ids with their names and value types, the block
 * type, and an empty service table.
 */
using System;
using System.Text.Json.Nodes;
using System.Collections.Generic;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.MixerCommon;

namespace Welvitec.CmdPipe.BOA2.StandardMixerInterface {

    /// <summary>
    /// The constructor creates all three parts in readonly fields, so the properties return the
    /// same live objects each time and callers change a configuration by mutating those parts
    /// rather than replacing them.
    /// </summary>
    public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
        
        // Returns the wire encoded size of the IBAWireStructMarshalingClass object.
        public int WireByteSize { get { return 12 + mixerBase.WireByteSize + __MemberSizeHelper1(crosspoints); } }
        
        // Identifies whether size of encoded IBAWireStructMarshalingClass object is constant (as in C language types) or is variable.
        public bool SizeIsConstant { get { return false; } }
        
        public System.Type ValueType() { return typeof(Configuration); }
        
        public object AsValue() { return this; }
        
        private readonly ConfigHeader hdr;
                
        public ConfigHeader Hdr { get { return hdr; } }
                
        private readonly Base mixerBase;
                
        public Base MixerBase { get { return mixerBase; } }
                
        private readonly List<List<bool>> crosspoints;
                
        public List<List<bool>> Crosspoints { get { return crosspoints; } }
        
        /// <summary>
        /// Every part starts empty, so a new configuration packs an empty grid with a zero row
        /// count.
        /// </summary>
        public Configuration() {
            hdr = new ConfigHeader();
            mixerBase = new Base();
            crosspoints = new List<List<bool>>();
        }

        /// <summary>
        /// Decodes one configuration that starts at offset 0, using the whole array length as the
        /// limit.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int index = 0;
            return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }

        /// <summary>
        /// Reads the 4-byte big-endian size prefix, then decodes header, base and grid in that
        /// order, each bounded by the end of this structure rather than by the caller's limit. A
        /// body that ends after any part counts as success and leaves the later parts as they were.
        /// Grid rows are appended to the existing list, so a configuration that already has rows
        /// keeps them ahead of the decoded ones. On success __index moves by the declared size; on
        /// failure it is left unchanged.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            var __currentIndex = __index;
            int __structSize = 0;
            bool __retVal = true;
            if (__currentIndex + 4 <= __indexLimit)
            {
                // Built as a signed int, so a top byte of 0x80 or more gives a negative size; the
                // next check rejects that and also any size of 4 or less, which would be a prefix
                // with no body.
                __structSize = (__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | (__wireBytes[__currentIndex + 3]);
                __currentIndex += 4;
                if (__structSize <= 4 || __index + __structSize > __indexLimit)
                {
                    return false;
                }

                // From here on the limit is this structure's end, so the inner readers cannot
                // consume bytes of whatever follows it in the buffer.
                __indexLimit = __index + __structSize;
                if (__currentIndex == __indexLimit)
                {
                    __retVal = true;
                }
                else if(!hdr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                {
                    return false;
                }
                else if (__currentIndex == __indexLimit)
                {
                    // The structure ended right after the header, which counts as success; base
                    // and grid keep their current contents.
                    __retVal = true;
                }
                else if(!mixerBase.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                {
                    return false;
                }
                else if (__currentIndex == __indexLimit)
                {
                    __retVal = true;
                }
                else if(!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, crosspoints))
                {
                    return false;
                }

            }
            else {
                __retVal = false;
            }
            if (__retVal)
            {
                // Advances by the declared size, not by the bytes consumed. For example, a
                // structure at offset 10 that declares 40 bytes leaves __index at 50 even if the
                // known parts used fewer, so trailing bytes inside it are skipped.
                __index += __structSize;
            }

            return __retVal;
        }
        
        /// <summary>
        /// Allocates exactly WireByteSize bytes and writes the size prefix and body into them.
        /// </summary>
        public byte[] PackWireBytes() {
            int __structSize = WireByteSize;
            byte[] __retVal = new byte[__structSize];
            int __index = 0;
            PackWireBytes(__retVal, ref __index, __structSize);
            return __retVal;
        }
        /// <summary>
        /// The caller's buffer must have WireByteSize bytes free from __index; afterwards __index
        /// points just past the structure.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index) {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Writes the total size big-endian, then header, base and grid in the order
        /// UnpackWireBytes reads them; changing this order breaks decoding.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);
            hdr.PackWireBytes(__destination, ref __index);
            mixerBase.PackWireBytes(__destination, ref __index);
            __PackHelper1(crosspoints, __destination, ref __index);
        }
    
        /// <summary>
        /// The header is neither written here nor read by FromJson, so a JSON round trip leaves it
        /// as it was on the receiving object.
        /// </summary>
        public JsonNode ToJson() {
            var __jsonObject = new JsonObject();
            __jsonObject["mixerBase"] = mixerBase.ToJson();
            __jsonObject["crosspoints"] = __ToJsonHelper1(crosspoints);
            return __jsonObject;
        }
        
        /// <summary>
        /// Each row becomes a nested array of booleans, so the grid appears as an array of arrays
        /// in row order.
        /// </summary>
        private JsonNode __ToJsonHelper1(List<List<bool>> __member) {
            JsonArray __jsonArray = new JsonArray();
            foreach (List<bool> __item1 in __member)
            {
                __jsonArray.Add(__ToJsonHelper2(__item1));
            }

            return __jsonArray;
        }
        
        private JsonNode __ToJsonHelper2(List<bool> __member) {
            JsonArray __jsonArray = new JsonArray();
            foreach (bool __item1 in __member)
            {
                __jsonArray.Add(__item1);
            }

            return __jsonArray;
        }
        
        /// <summary>
        /// Reads the same two keys that ToJson writes. Grid rows are appended to the existing list
        /// rather than replacing it.
        /// </summary>
        public void FromJson(JsonNode jvalue) {
            mixerBase.FromJson(jvalue["mixerBase"]);
            __FromJsonHelper1(jvalue["crosspoints"], crosspoints);
        }
        
        private void __FromJsonHelper1(JsonNode jvalue, List<List<bool>> __l) {
             // A missing key gives null and the foreach throws NullReferenceException; a key that
             // holds a non-array node makes the cast throw InvalidCastException.
             foreach (var jitem in (JsonArray)jvalue) {
                 var __v = new List<bool>();
                 __FromJsonHelper2(jitem, __v);
                 __l.Add(__v);
             }
        }
        
        private void __FromJsonHelper2(JsonNode jvalue, List<bool> __l) {
             foreach (var jitem in (JsonArray)jvalue) {
                 __l.Add((bool)jitem);
             }
        }
    
        /// <summary>
        /// Compares header, base and grid in turn and stops at the first difference. A null
        /// argument gives false; an argument of another class makes the cast throw
        /// InvalidCastException.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
            if (__otherObj == null)
            {
                return false;
            }

            Configuration __objVal = (Configuration)__otherObj;
            if (!this.hdr.ValueEquals(__objVal.hdr))
            {
                return false;
            }

            if (!this.mixerBase.ValueEquals(__objVal.mixerBase))
            {
                return false;
            }

            if (!__CompareHelper1(this.crosspoints, __objVal.crosspoints))
            {
                return false;
            }

            return true;
        }
        
        /// <summary>
        /// Counts the grid's wire bytes: 4 for the row count, then for each row 4 for its own count
        /// plus 4 per boolean. Example: 2 rows of 3 give 4 + 2 × (4 + 12) = 36.
        /// </summary>
        private int __MemberSizeHelper1(List<List<bool>> __member) {
            int _sizeVar = 4;     // size of the list length field on the wire.
            foreach(List<bool> __item1 in __member){
                _sizeVar += 4 + (__item1.Count * 4);
            }
        
            return _sizeVar;
        }
        
        /// <summary>
        /// Reads an unsigned big-endian row count, then decodes rows until that count is reached or
        /// the structure ends. If the end comes before all announced rows, decoding stops with
        /// success, so a count of 5 followed by 2 rows yields 2 rows. A row that fails makes the
        /// whole grid fail, but rows already added stay in the list.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<List<bool>> __sequenceList) {
            bool __retVal = true;
            if ((__currentIndex + 4) <= __indexLimit)
            {
                uint __item1Count = (uint)((byte)(__wireBytes[__currentIndex]) << 24) | (uint)((byte)(__wireBytes[__currentIndex+1]) << 16) | (uint)((byte)(__wireBytes[__currentIndex+2]) << 8) | (uint)((byte)__wireBytes[__currentIndex+3]);
                __currentIndex += 4;
                for(uint __item1Number = 0; __item1Number < __item1Count; ++__item1Number)
                {
                    var __item1Value = new List<bool>();
                    if(__currentIndex == __indexLimit)
                    {
                        __retVal = true;
                        break;
                    }
                    if(!__UnpackHelper2(__wireBytes, ref __currentIndex, __indexLimit, __item1Value))
                    {
                        __retVal = false;
                        break;
                    }
                    __sequenceList.Add(__item1Value);
                }
                
                return __retVal;
            }
            
            return false;
        }
        
        /// <summary>
        /// Decodes one row: an unsigned big-endian count, then 4 bytes per boolean. When fewer than
        /// 4 bytes remain, the row stops; it succeeds only if it sits exactly at the limit, so 1 to
        /// 3 leftover bytes make it fail.
        /// </summary>
        private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<bool> __sequenceList) {
            bool __retVal = true;
            if ((__currentIndex + 4) <= __indexLimit)
            {
                uint __item1Count = (uint)((byte)(__wireBytes[__currentIndex]) << 24) | (uint)((byte)(__wireBytes[__currentIndex+1]) << 16) | (uint)((byte)(__wireBytes[__currentIndex+2]) << 8) | (uint)((byte)__wireBytes[__currentIndex+3]);
                __currentIndex += 4;
                for(uint __item1Number = 0; __item1Number < __item1Count; ++__item1Number)
                {
                    if(__currentIndex+4 > __indexLimit)
                    {
                        __retVal = __currentIndex == __indexLimit;
                        break;
                    }

                    // Any nonzero byte among the four makes the value true, while the packer
                    // writes only 0,0,0,1 for true or four zeros for false.
                    bool __item1Value = ((__wireBytes[__currentIndex] != 0) || (__wireBytes[__currentIndex + 1] != 0) || (__wireBytes[__currentIndex + 2] != 0) || (__wireBytes[__currentIndex + 3] != 0));
                    __currentIndex += 4;
                    __sequenceList.Add(__item1Value);
                }
                
                return __retVal;
            }
            
            return false;
        }
        
        /// <summary>
        /// Writes the row count as 4 big-endian bytes, then each row through __PackHelper2; the
        /// destination needs the room that __MemberSizeHelper1 computes.
        /// </summary>
        private void __PackHelper1(List<List<bool>> __member, byte[] __destination, ref int __index) {
            int __item1Count = __member.Count;
            __destination[__index++] = (byte)(__item1Count >> 24);
            __destination[__index++] = (byte)(__item1Count >> 16);
            __destination[__index++] = (byte)(__item1Count >> 8);
            __destination[__index++] = (byte)(__item1Count);
            foreach(List<bool> __item1 in __member)
            {
                __PackHelper2(__item1, __destination, ref __index);
            }
        }
        
        private void __PackHelper2(List<bool> __member, byte[] __destination, ref int __index) {
            int __item1Count = __member.Count;
            __destination[__index++] = (byte)(__item1Count >> 24);
            __destination[__index++] = (byte)(__item1Count >> 16);
            __destination[__index++] = (byte)(__item1Count >> 8);
            __destination[__index++] = (byte)(__item1Count);
            foreach(bool __item1 in __member)
            {
                // Each boolean takes 4 bytes, three zeros then 1 or 0, which matches the 4 bytes
                // per item that __MemberSizeHelper1 counts.
                __destination[__index++] = 0;
                __destination[__index++] = 0;
                __destination[__index++] = 0;
                __destination[__index++] = (byte)(__item1 != false ? 1 : 0);
            }
        }
        
        /// <summary>
        /// Walks both grids in step and requires the same number of rows, each equal element by
        /// element; the final MoveNext returns false if the second grid has extra rows.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<List<bool>> __item1, IEnumerable<List<bool>> __item2) {
            using (var __item1Iter = __item1.GetEnumerator())
            using (var __item2Iter = __item2.GetEnumerator())
            {
                while(__item1Iter.MoveNext())
                {
                    if(!__item2Iter.MoveNext())
                    {
                        return false;
                    }

                    if(!__CompareHelper2(__item1Iter.Current, __item2Iter.Current))
                    {
                        return false;
                    }
                }

                return !__item2Iter.MoveNext();
            }
        }
        
        /// <summary>
        /// Same lockstep walk for one row, so rows of different lengths compare unequal even when
        /// their shared prefix matches.
        /// </summary>
        private bool __CompareHelper2(IEnumerable<bool> __item1, IEnumerable<bool> __item2) {
            using (var __item1Iter = __item1.GetEnumerator())
            using (var __item2Iter = __item2.GetEnumerator())
            {
                while(__item1Iter.MoveNext())
                {
                    if(!__item2Iter.MoveNext())
                    {
                        return false;
                    }

                    if(__item1Iter.Current != __item2Iter.Current)
                    {
                        return false;
                    }
                }

                return !__item2Iter.MoveNext();
            }
        }
    }

    /// <summary>
    /// Describes the standard mixer block through fixed tables alone; it has no per-instance state
    /// and an empty constructor.
    /// </summary>
    public class StandardMixerBlock : Block {
        
        /// <summary>
        /// Maps each attribute id from 32768 to 32789, 22 entries, to its information record. Every
        /// key repeats the record's first constructor argument, and id 32768 uses the Configuration
        /// class above as its value type.
        /// </summary>
        public override System.Collections.Generic.Dictionary<int, AttributeInformation> Attributes { get; } = new System.Collections.Generic.Dictionary<int, AttributeInformation>(){{ 32768, new AttributeInformation(32768, "k_config", typeof(Welvitec.CmdPipe.BOA2.StandardMixerInterface.Configuration), 0, true, true, false)}, { 32769, new AttributeInformation(32769, "k_numInputs", typeof(Welvitec.CmdPipe.BOA2.UInt32Attribute), 0, true, false, false)}, { 32770, new AttributeInformation(32770, "k_numOutputs", typeof(Welvitec.CmdPipe.BOA2.UInt32Attribute), 0, true, false, false)}, { 32771, new AttributeInformation(32771, "k_inputLevel", typeof(Welvitec.CmdPipe.BOA2.FloatAttribute), 1, true, true, true)}, { 32772, new AttributeInformation(32772, "k_outputLevel", typeof(Welvitec.CmdPipe.BOA2.FloatAttribute), 1, true, true, true)}, { 32773, new AttributeInformation(32773, "k_inputMute", typeof(Welvitec.CmdPipe.BOA2.BoolAttribute), 1, true, true, true)}, { 32774, new AttributeInformation(32774, "k_outputMute", typeof(Welvitec.CmdPipe.BOA2.BoolAttribute), 1, true, true, true)}, { 32775, new AttributeInformation(32775, "k_crosspoint", typeof(Welvitec.CmdPipe.BOA2.BoolAttribute), 2, true, true, true)}, { 32776, new AttributeInformation(32776, "k_inputMinLevel", typeof(Welvitec.CmdPipe.BOA2.FloatAttribute), 1, true, true, false)}, { 32777, new AttributeInformation(32777, "k_outputMinLevel", typeof(Welvitec.CmdPipe.BOA2.FloatAttribute), 1, true, true, false)}, { 32778, new AttributeInformation(32778, "k_inputMaxLevel", typeof(Welvitec.CmdPipe.BOA2.FloatAttribute), 1, true, true, false)}, { 32779, new AttributeInformation(32779, "k_outputMaxLevel", typeof(Welvitec.CmdPipe.BOA2.FloatAttribute), 1, true, true, false)}, { 32780, new AttributeInformation(32780, "k_inputLevelPercent", typeof(Welvitec.CmdPipe.BOA2.FloatAttribute), 1, true, true, false)}, { 32781, new AttributeInformation(32781, "k_outputLevelPercent", typeof(Welvitec.CmdPipe.BOA2.FloatAttribute), 1, true, true, false)}, { 32782, new AttributeInformation(32782, "k_crosspointRow", typeof(Welvitec.CmdPipe.BOA2.BoolAttribute), 1, false, true, false)}, { 32783, new AttributeInformation(32783, "k_crosspointColumn", typeof(Welvitec.CmdPipe.BOA2.BoolAttribute), 1, false, true, false)}, { 32784, new AttributeInformation(32784, "k_crosspointDiagonal", typeof(Welvitec.CmdPipe.BOA2.BoolAttribute), 2, false, true, false)}, { 32785, new AttributeInformation(32785, "k_crosspointAll", typeof(Welvitec.CmdPipe.BOA2.BoolAttribute), 0, false, true, false)}, { 32786, new AttributeInformation(32786, "k_inputLabel", typeof(Welvitec.CmdPipe.BOA2.StringAttribute), 1, true, true, false)}, { 32787, new AttributeInformation(32787, "k_outputLabel", typeof(Welvitec.CmdPipe.BOA2.StringAttribute), 1, true, true, false)}, { 32788, new AttributeInformation(32788, "k_inputLevelMinMax", typeof(Welvitec.CmdPipe.BOA2.BlockInterface.LevelMinMax), 1, true, true, false)}, { 32789, new AttributeInformation(32789, "k_outputLevelMinMax", typeof(Welvitec.CmdPipe.BOA2.BlockInterface.LevelMinMax), 1, true, true, false)}}    ;
        
        public override Welvitec.CmdPipe.BOA2.ClassCode.DSPBlockType BlockType { get; } = Welvitec.CmdPipe.BOA2.ClassCode.DSPBlockType.STANDARD_MIXER;
        
        /// <summary>
        /// No services are registered for this block.
        /// </summary>
        public override System.Collections.Generic.Dictionary<int, ServiceInformation> Services { get; } = new System.Collections.Generic.Dictionary<int, ServiceInformation>(){}    ;
        public StandardMixerBlock() {}
    }
}
