/*
 * Defines the auto-mixer combiner block's configuration and the block's attribute table.
 * Configuration holds a ConfigHeader, a mixer type and two lists, and converts them to and from a
 * big-endian, length-prefixed wire layout. That layout is a 4-byte total length, the header, the
 * 4-byte type, then each list as a 4-byte count followed by its elements. Private helpers pack,
 * unpack, convert to JSON and compare the two lists, and the main methods call them in that member
 * order. AutoMixerCombinerBlock maps attribute IDs to names and value types, with Configuration as
 * the k_config value.
 */
using System;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.BOA;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.MixerCommon;

namespace Welvitec.CmdPipe.BOA2.AutoMixerCombinerInterface {

    #region ---Configuration---
    /// <summary>
    /// Configuration for AutoMixer Block
    /// </summary>
    public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        #region ---Member variables---
        private readonly ConfigHeader hdr = new();			
        /// <summary>
        /// Starts as INVALID_AUTOMIXERTYPE until it is set directly, unpacked or read from JSON.
        /// </summary>
        private AutomixerType amType = AutomixerType.INVALID_AUTOMIXERTYPE;			
        /// <summary>
        /// The lists are readonly references exposed through the accessors. Unpacking and FromJson
        /// append to them rather than replacing them.
        /// </summary>
        private readonly List<int> inputGroups = new();			
        private readonly List<GroupAttrs> groupSettings = new();			
        #endregion
        #region ---Accessors---
        public ConfigHeader Hdr { get { return hdr; } }
        public AutomixerType AmType { get{ return amType; } set { amType = value; } }
        public List<int> InputGroups { get{ return inputGroups; } }
        public List<GroupAttrs> GroupSettings { get{ return groupSettings; } }
        #endregion
        #region ---IBAWireStructMarshalingClass Methods--
        /// <summary>
        /// Grows with the lists: 16 fixed bytes, then a 4-byte count plus 4 bytes per input group,
        /// then a 4-byte count plus 16 bytes per group setting. With 2 input groups and 1 group
        /// setting this gives 16 + 12 + 20 = 48.
        /// </summary>
        public int WireByteSize { get {
            return 16 + (4 + (inputGroups.Count * 4)) + (4 + (groupSettings.Count * 16));
        } }
        
        
        
        /// <summary>
        /// False because the size depends on the two list counts.
        /// </summary>
        public bool SizeIsConstant { get { return false; } }
        #endregion
        #region ---IBAObjectClass Methods---
        public Type ValueType() { return typeof(Configuration); }
        public object AsValue() { return this; }
        #endregion
        #region ---Unpacking Methods---
        public bool UnpackWireBytes(byte[] __wireBytes) { int index = 0; return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length); }
        /// <summary>
        /// Uses the same framing as AudioRouteEntry: the 4-byte length includes itself, must exceed
        /// 4 and fit before __indexLimit, and then becomes the new limit. Members are read in wire
        /// order. Decoding may stop cleanly at any member boundary, leaving later members
        /// unchanged, while a member cut off partway fails the whole call.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int currentIndex = __index;
            int length = 0;
            bool val = currentIndex + 4 <= __indexLimit;

            if (val) {
                length = (__wireBytes[currentIndex] << 24 | __wireBytes[currentIndex + 1] << 16 | __wireBytes[currentIndex + 2] << 8 | __wireBytes[currentIndex + 3]);
                currentIndex += 4;

                if (length <= 4 || __index + length > __indexLimit) {
                    val = false;
                }
                else {
                    __indexLimit = __index + length;

                    if (currentIndex == __indexLimit) {
                        val = true;
                    }
                    else if (!(hdr.UnpackWireBytes(__wireBytes, ref currentIndex, __indexLimit))) {
                        val = false;
                    }
                    else if (currentIndex + 4 > __indexLimit) {
                        val = currentIndex == __indexLimit;
                    }
                    else {
                        // The 32-bit value is cast to the enum without a range check, so a number
                        // with no matching member is kept as it is.
                        amType = (AutomixerType)((__wireBytes[currentIndex] << 24 | __wireBytes[currentIndex + 1] << 16 | __wireBytes[currentIndex + 2] << 8 | __wireBytes[currentIndex + 3]));
                        currentIndex += 4;

                        if (currentIndex == __indexLimit) {
                            val = true;
                        }
                        else if (!(__UnpackHelper1(__wireBytes, ref currentIndex, __indexLimit, inputGroups))) {
                            val = false;
                        }
                        else if (currentIndex == __indexLimit) {
                            val = true;
                        }
                        else if (!(__UnpackHelper2(__wireBytes, ref currentIndex, __indexLimit, groupSettings))) {
                            val = false;
                        }			
                    }		
                }	
            }			
            // __index advances by the declared length even when trailing bytes in the entry were
            // not consumed.
            if (val) {__index = __index + length;}
            return val;
        }
        #endregion
        #region ---Packing Methods---
        public byte[] PackWireBytes() { int structSize = WireByteSize; byte[] argBuffer = new byte[structSize]; int index = 0; PackWireBytes(argBuffer, ref index, structSize); return argBuffer; }
        /// <summary>
        /// Recomputes WireByteSize from the current list counts, so __destination must have that
        /// many bytes free from __index. Size the buffer after the lists last change.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index) { PackWireBytes(__destination, ref __index, WireByteSize); }
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
            // wire struct length
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;
            
            hdr.PackWireBytes(__destination, ref __index);			
            
            // The type is written as its 32-bit integer value, high byte first, matching the
            // decode in UnpackWireBytes.
            __destination[__index++] = (byte)(((int)amType) >>> 24);
            __destination[__index++] = (byte)(((int)amType) >>> 16);
            __destination[__index++] = (byte)(((int)amType) >>> 8);
            __destination[__index++] = (byte)((int)amType);			
            __PackHelper1(inputGroups, __destination, ref __index);			
            __PackHelper2(groupSettings, __destination, ref __index);			
        }
        #endregion
        #region ---JSON Methods---
        /// <summary>
        /// JSON carries only the type (by name) and the two lists. The header is not written, and
        /// FromJson leaves it unchanged.
        /// </summary>
        public JsonNode ToJson() { return new JsonObject() { {"amType", amType.ToString()}, {"inputGroups", __ToJsonHelper1(inputGroups)}, {"groupSettings", __ToJsonHelper2(groupSettings)}}; }
        public void FromJson(JsonNode jvalue)
        {
            // Enum.Parse throws ArgumentException for text that is not an AutomixerType name or
            // number.
            amType = (AutomixerType) Enum.Parse(typeof(AutomixerType), jvalue["amType"].ToString());
            // List contents from JSON are appended, so any entries the instance already holds stay
            // in front.
            __FromJsonHelper1(jvalue["inputGroups"], inputGroups);
            __FromJsonHelper2(jvalue["groupSettings"], groupSettings);
        }
        private JsonNode __ToJsonHelper1(List<int> __member)
        {
            JsonArray jvalue = new();
            foreach (int x in __member) {
                jvalue.Add(x);
            }
            return jvalue;
        }
        private JsonNode __ToJsonHelper2(List<GroupAttrs> __member)
        {
            JsonArray jvalue = new();
            foreach (GroupAttrs x in __member) {
                jvalue.Add(x.ToJson());
            }
            return jvalue;
        }
        /// <summary>
        /// The node must be a JSON array, and the foreach converts each element to int.
        /// </summary>
        private void __FromJsonHelper1(JsonNode jvalue, List<int> __l)
        {
                foreach (int x in (JsonArray)jvalue)
                {
                    __l.Add(x);
                }
        }
        /// <summary>
        /// Each element gets a new GroupAttrs that fills itself from its own JSON node.
        /// </summary>
        private void __FromJsonHelper2(JsonNode jvalue, List<GroupAttrs> __l)
        {
                foreach (JsonNode x in (JsonArray)jvalue)
                {
                    GroupAttrs __m = new();
                    __m.FromJson(x);
                    __l.Add(__m);
                }
        }
        #endregion
        #region ---Comparison Methods---
        /// <summary>
        /// Compares the header, the type and both lists in order. A null argument is unequal, and a
        /// non-Configuration argument makes the cast throw.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) {
                return false;
            }

            Configuration __o = (Configuration) __otherObj;
            
            if (! (hdr.ValueEquals(__o.hdr))) {
                return false;
            }			
            if (amType != __o.amType) {
                return false;
            }			
            if (! (__CompareHelper1(inputGroups, __o.inputGroups))) {
                return false;
            }			
            if (! (__CompareHelper2(groupSettings, __o.groupSettings))) {
                return false;
            }			
            return true;
        }
        /// <summary>
        /// Reads a 4-byte unsigned count, then that many big-endian ints, checking each against
        /// __indexLimit before reading it. Fewer than 4 bytes for the count returns false. Elements
        /// read before a failure stay in the list: a count of 2 followed by only 6 bytes adds the
        /// first value and then returns false.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<int> __sequenceList)
        {
            bool retVal = true;

            if (__currentIndex + 4 <= __indexLimit)
            {
                uint length = (uint)((__wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]));
                __currentIndex += 4;

                // The unsigned count is compared as long, so a count with the high bit set is not
                // treated as negative. The bounds check still ends the loop once the bytes run
                // out.
                for (int index = 0; index < (long)length; index++)
                {
                    if (__currentIndex + 4 > __indexLimit)
                    {
                        return false;
                    }

                    int sequenceElement = (int)((__wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]));
                    __currentIndex += 4;
                    __sequenceList.Add(sequenceElement);
                }

                return retVal;
            }

            return false;
        }
        
        /// <summary>
        /// Reads a 4-byte count, then unpacks that many GroupAttrs in turn, each through its own
        /// UnpackWireBytes within the same limit. Reaching the limit before the count is met
        /// returns false, as does any element that fails. Elements decoded before that stay in the
        /// list.
        /// </summary>
        private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<GroupAttrs> __sequenceList)
        {
            bool retVal = true;

            if (__currentIndex + 4 <= __indexLimit)
            {
                uint length = (uint)((__wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]));
                __currentIndex += 4;

                for (int index = 0; index < (long)length; index++)
                {
                    GroupAttrs sequenceElement = new();

                    if (__currentIndex == __indexLimit)
                    {
                        return false;
                    }

                    if (!(sequenceElement.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)))
                    {
                        return false;
                    }

                    __sequenceList.Add(sequenceElement);
                }

                return retVal;
            }

            return false;
        }
        #endregion
        /// <summary>
        /// Writes the count big-endian, then each int as 4 bytes high byte first, which is the
        /// layout __UnpackHelper1 reads.
        /// </summary>
        private void __PackHelper1(List<int> __member, byte[] __destination, ref int __index)
        {
            int length = __member.Count;
            __destination[__index++] = (byte)(length >> 24);
            __destination[__index++] = (byte)(length >> 16);
            __destination[__index++] = (byte)(length >> 8);
            __destination[__index++] = (byte)length;

            foreach (int x in __member)
            {
            __destination[__index++] = (byte)(x >> 24);
            __destination[__index++] = (byte)(x >> 16);
            __destination[__index++] = (byte)(x >> 8);
            __destination[__index++] = (byte)x;
            }
        }
        /// <summary>
        /// Writes the count, then lets each GroupAttrs pack itself at the running index.
        /// </summary>
        private void __PackHelper2(List<GroupAttrs> __member, byte[] __destination, ref int __index)
        {
            int length = __member.Count;
            __destination[__index++] = (byte)(length >> 24);
            __destination[__index++] = (byte)(length >> 16);
            __destination[__index++] = (byte)(length >> 8);
            __destination[__index++] = (byte)length;

            foreach (GroupAttrs x in __member) {
                x.PackWireBytes(__destination, ref __index);
            }
        }
        /// <summary>
        /// Returns true only when both lists have the same length and equal elements in the same
        /// order. For [1,2] against [1,2,3] the loop ends with e2 still holding an element, so the
        /// final MoveNext returns true and the result is false.
        /// </summary>
        private bool __CompareHelper1(List<int> __item1, List<int> __item2)
        {
            var e1 = __item1.GetEnumerator();
            var e2 = __item2.GetEnumerator();

            while (e1.MoveNext())
            {
                if (!e2.MoveNext())
                {
                    return false;
                }

                if (!e1.Current.Equals(e2.Current))
                {
                    return false;
                }
            }

            return !e2.MoveNext();
        }
        /// <summary>
        /// Uses the same walk as __CompareHelper1, but compares elements with
        /// GroupAttrs.ValueEquals.
        /// </summary>
        private bool __CompareHelper2(List<GroupAttrs> __item1, List<GroupAttrs> __item2)
        {
            var e1 = __item1.GetEnumerator();
            var e2 = __item2.GetEnumerator();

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

            return !e2.MoveNext();
        }
    }
    #endregion

    #region ---AutoMixerCombinerBlock---
    /// <summary>   
    /// AutoMixer block providing the ability to automatically create a weighted sum mix of an input group as a mono output
    /// </summary>   
    public class AutoMixerCombinerBlock : Block
    {
        public override DSPBlockType BlockType { get; } = DSPBlockType.AUTO_MIXER_COMBINER;

        /// <summary>
        /// Each key repeats the first constructor argument of its entry. The collection initializer
        /// calls Add, so a repeated key throws ArgumentException when the block is created.
        /// </summary>
        public override Dictionary<int, AttributeInformation> Attributes { get; } = new() {
            {32768, new AttributeInformation(32768, "k_config", typeof(Configuration), 0, true, true, false) },
			{32769, new AttributeInformation(32769, "k_amType", typeof(EnumAttribute<AutomixerType>), 0, true, false, false) },
			{32770, new AttributeInformation(32770, "k_inputGroup", typeof(Int32Attribute), 1, true, true, false) },
			{32771, new AttributeInformation(32771, "k_lastMicHoldEnable", typeof(BoolAttribute), 1, true, true, false) },
			{32772, new AttributeInformation(32772, "k_nomLimitEnable", typeof(BoolAttribute), 1, true, true, false) },
			{32773, new AttributeInformation(32773, "k_nomLimit", typeof(UInt32Attribute), 1, true, true, false) },
			{32774, new AttributeInformation(32774, "k_numChannels", typeof(UInt32Attribute), 0, true, false, false) }
		};

        /// <summary>
        /// No services are registered for this block.
        /// </summary>
        public override Dictionary<int, ServiceInformation> Services { get; } = new() {
           
		};
    }
    #endregion
}
