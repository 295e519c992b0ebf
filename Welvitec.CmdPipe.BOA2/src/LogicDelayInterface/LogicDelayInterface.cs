/*
 * Describes a logic delay block to the command pipe and defines the configuration structs it
 * exchanges. LogicDelayBlock publishes its block type plus lookup tables of attributes and
 * services keyed by numeric id, and each entry repeats its id as the first constructor argument.
 * Configuration carries a header, one DelayAttributes record per channel and a list of logic
 * sources. It packs them into a length-prefixed big-endian format, unpacks them, converts them to
 * and from JSON and compares them. DelayAttributes is the fixed 16-byte record of on delay, off
 * delay and bypass that makes up Configuration's channel list.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.Logic;
using Welvitec.CmdPipe.BOA2.BlockInterface;

namespace Welvitec.CmdPipe.BOA2.LogicDelayInterface
{
    public class LogicDelayBlock : Block
    {
        public override DSPBlockType BlockType { get; } = DSPBlockType.LOGIC_DELAY;

        /// <summary>
        /// Each dictionary key equals the id passed as that entry's first argument, so a lookup by
        /// key and the id stored in the entry agree. The 0x8003 entry names the Configuration
        /// struct below instead of a scalar attribute type.
        /// </summary>
        public override Dictionary<int, AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation>()
        {
            [0x8000] = new AttributeInformation(0x8000, "k_onDelayMs", typeof(UInt32Attribute), 1, true, true, false),
            [0x8001] = new AttributeInformation(0x8001, "k_offDelayMs", typeof(UInt32Attribute), 1, true, true, false),
            [0x8002] = new AttributeInformation(0x8002, "k_bypass", typeof(BoolAttribute), 1, true, true, false),
            [0x8003] = new AttributeInformation(0x8003, "k_config", typeof(Configuration), 0, true, true, false),
            [0x8004] = new AttributeInformation(0x8004, "k_numChannels", typeof(UInt32Attribute), 0, true, false, false)
        };

        /// <summary>
        /// A single service, 0x1001, whose two parameters, a channel number and a boolean value,
        /// are listed in the order given here.
        /// </summary>
        public override Dictionary<int, ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation>()
        {
            [0x1001] = new ServiceInformation(0x1001, "k_setOutput", new List<ServiceParameters>() {
                new ServiceParameters("channel", typeof(UInt32Attribute), false),
                new ServiceParameters("value", typeof(BoolAttribute), false)})
        };
    }

    //-------------------------------------------------------------------------------------------------------------------------
    // Nested Structure Definitions
    //-------------------------------------------------------------------------------------------------------------------------
    public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass, IBALogicConnectionConsumer
    {
        /// <summary>
        /// Packed and unpacked ahead of the channel list and compared by ValueEquals, but absent
        /// from the JSON form, so FromJson leaves the current header as it is.
        /// </summary>
        private readonly ConfigHeader hdr = new ConfigHeader();
        public ConfigHeader Hdr
        {
            get { return hdr; }
        }

        /// <summary>
        /// Every element packs to exactly 16 bytes, and WireByteSize relies on that instead of
        /// asking each element its size.
        /// </summary>
        private readonly List<DelayAttributes> channelAttrs = new List<DelayAttributes>();
        public List<DelayAttributes> ChannelAttrs
        {
            get { return channelAttrs; }
        }

        private readonly List<LogicSource> logicInputs = new List<LogicSource>();
        public List<LogicSource> LogicInputs
        {
            get { return logicInputs; }
        }

        public int WireByteSize
        {
            // Channel bytes are counted as 4 for the count plus 16 per element, e.g. 3 channels
            // and no logic inputs give 12 + (4 + 48) + 4 = 68. This formula holds only while
            // DelayAttributes.WireByteSize is 16.
            get { return 12 + (4 + channelAttrs.Count * 16) + __MemberSizeHelper1(logicInputs); }
        }

        public bool SizeIsConstant
        {
            // False because the channel count and the logic sources' own sizes change the total.
            get { return false; }
        }

        public Type ValueType()
        {
            return typeof(Configuration);
        }

        public object AsValue()
        {
            return this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __initializeIndex = 0;
            // Reads from offset 0 with the array length as the outer limit, while the declared
            // size still decides where the struct ends.
            return UnpackWireBytes(__wireBytes, ref __initializeIndex, __wireBytes.Length);
        }

        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            // Parsing advances only this local cursor; the caller's index is updated once, at the
            // end, and only when the result is true.
            int __localIndex = __index;
            int __structSize = 0;
            bool __structUnpackResult = false;

            bool __enoughInBuffer = (__localIndex + 4) <= __indexLimit;
            if (__enoughInBuffer)
            {
                // For example, bytes 00 00 00 44 declare a 68-byte struct that starts at __index,
                // prefix included.
                __structSize = (((__wireBytes[__localIndex + 0]) << 24) + ((__wireBytes[__localIndex + 1]) << 16) + ((__wireBytes[__localIndex + 2]) << 8) + ((__wireBytes[__localIndex + 3])));
                __localIndex += 4;
                // Rejects a declared size that leaves no room for any field or that would run past
                // the caller's limit.
                if ((__structSize <= 4) || (((__index + __structSize) > __indexLimit)))
                {
                    __structUnpackResult = false;
                    __enoughInBuffer = false;
                }
                else
                {
                    // Narrowing the limit to this struct's end keeps the header and list readers
                    // from consuming bytes that belong to whatever follows.
                    __indexLimit = __index + __structSize;
                    // A struct may stop after its prefix, after the header or after the channel
                    // list, and still unpack successfully, leaving the later members as they were.
                    if (__localIndex == __indexLimit)
                    {
                        __structUnpackResult = true;
                        __enoughInBuffer = false;
                    }
                    else
                    {
                        if (!hdr.UnpackWireBytes(__wireBytes, ref __localIndex, __indexLimit))
                        {
                            __structUnpackResult = false;
                            __enoughInBuffer = false;
                        }
                        else
                        {
                            if (__localIndex == __indexLimit)
                            {
                                __structUnpackResult = true;
                                __enoughInBuffer = false;
                            }
                            else
                            {
                                // Delay records are appended to channelAttrs; the list is not
                                // cleared first, so unpacking into a populated instance adds to
                                // what it already held.
                                if (!__UnpackHelper1(__wireBytes, ref __localIndex, __indexLimit, channelAttrs))
                                {
                                    __structUnpackResult = false;
                                    __enoughInBuffer = false;
                                }
                            }
                        }
                    }
                }
            }

            // Still true only when the header and channel list were both read and bytes remain,
            // which is the one route to the logic-input list.
            if (__enoughInBuffer)
            {
                if (__localIndex == __indexLimit)
                {
                    __structUnpackResult = true;
                    __enoughInBuffer = false;
                }
                else
                {
                    // Once the logic sources are read the result is true even if bytes remain
                    // before the struct's end; those bytes are skipped below.
                    if (!__UnpackHelper2(__wireBytes, ref __localIndex, __indexLimit, logicInputs))
                    {
                        __structUnpackResult = false;
                        __enoughInBuffer = false;
                    }
                    else
                    {
                        __structUnpackResult = true;
                    }
                }
            }

            if (__structUnpackResult)
            {
                // Advancing by the declared size skips unread trailing bytes, e.g. a declared 80
                // with 68 bytes consumed leaves the cursor 12 bytes past the last field read.
                __index += __structSize;
            }
            return __structUnpackResult;
        }

        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            byte[] __destination = new byte[__structSize];
            int __index = 0;
            // The 68-byte example above produces a 68-byte array whose first four bytes repeat
            // that length.
            PackWireBytes(__destination, ref __index, __structSize);
            return __destination;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // Writing the size first lets a reader skip or bound this struct without parsing its
            // members.
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;
            hdr.PackWireBytes(__destination, ref __index);
            __PackHelper1(channelAttrs, __destination, ref __index);
            __PackHelper2(logicInputs, __destination, ref __index);
        }

        public JsonNode ToJson()
        {
            return new JsonObject() {
                {"channelAttrs", __ToJsonHelper1(channelAttrs)},
                {"logicInputs", __ToJsonHelper2(logicInputs)}
            };
        }

        public void FromJson(JsonNode jvalue)
        {
            // Each array entry becomes a new element appended to the matching list; a missing key
            // gives null and the helper's foreach throws.
            __FromJsonHelper1((JsonArray)jvalue["channelAttrs"], channelAttrs);
            __FromJsonHelper2((JsonArray)jvalue["logicInputs"], logicInputs);
        }

        private JsonNode __ToJsonHelper1(List<DelayAttributes> __member)
        {
            JsonArray __arr1 = new JsonArray();
            foreach (DelayAttributes d in __member) {
                __arr1.Add(d.ToJson());
            }
            return __arr1;
        }

        private JsonNode __ToJsonHelper2(List<LogicSource> __member)
        {
            JsonArray __arr2 = new JsonArray();
            foreach (LogicSource d in __member) {
                __arr2.Add(d.ToJson());
            }
            return __arr2;
        }

        private void __FromJsonHelper1(JsonNode jvalue, List<DelayAttributes> __l)
        {
            foreach (JsonNode jvalue2 in ((JsonArray)jvalue)) {
                DelayAttributes __val2 = new DelayAttributes();
                __val2.FromJson(jvalue2);
                __l.Add(__val2);
            }
        }

        private void __FromJsonHelper2(JsonNode jvalue, List<LogicSource> __l)
        {
            foreach (JsonNode jvalue2 in ((JsonArray)jvalue)) {
                LogicSource __val2 = new LogicSource();
                __val2.FromJson(jvalue2);
                __l.Add(__val2);
            }
        }

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) {
                return false;
            }
            // Casting a non-null argument of another type throws InvalidCastException rather than
            // yielding false.
            Configuration __other = (Configuration)__otherObj;
            if (!hdr.ValueEquals(__other.hdr)) {
                return false;
            }
            if (!__CompareHelper1(channelAttrs, __other.channelAttrs)) {
                return false;
            }
            if (!__CompareHelper2(logicInputs, __other.logicInputs)) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Unlike the channel list, logic sources are sized one by one through their own
        /// WireByteSize, plus 4 for the count.
        /// </summary>
        private int __MemberSizeHelper1(List<LogicSource> __member)
        {
            int __length = 4;
            foreach (LogicSource __member2 in __member) {
                __length += __member2.WireByteSize;
            }
            return __length;
        }


        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<DelayAttributes> __sequenceList)
        {
            if ((__currentIndex + 4) <= __indexLimit) {
                // The count comes from the same big-endian layout as the size prefix; zero
                // elements leaves the list untouched and succeeds.
                uint __length = (uint)((((__wireBytes[__currentIndex + 0]) << 24) + ((__wireBytes[__currentIndex + 1]) << 16) + ((__wireBytes[__currentIndex + 2]) << 8) + ((__wireBytes[__currentIndex + 3]))));
                __currentIndex += 4;
                for (int __index = 0; __index < __length; ++__index) {
                    DelayAttributes __value = new DelayAttributes();
                    // Each record needs at least its 4-byte prefix, so hitting the limit here
                    // means the count exceeds the records actually present.
                    if (__currentIndex == __indexLimit) {
                        return false;
                    }
                    if (!__value.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) {
                        return false;
                    }
                    __sequenceList.Add(__value);
                }
                return true;
            }
            return false;
        }

        private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<LogicSource> __sequenceList)
        {
            if ((__currentIndex + 4) <= __indexLimit) {
                uint __length = (uint)((((__wireBytes[__currentIndex + 0]) << 24) + ((__wireBytes[__currentIndex + 1]) << 16) + ((__wireBytes[__currentIndex + 2]) << 8) + ((__wireBytes[__currentIndex + 3]))));
                __currentIndex += 4;
                for (int __index = 0; __index < __length; ++__index) {
                    LogicSource __value = new LogicSource();
                    if (__currentIndex == __indexLimit) {
                        return false;
                    }
                    if (!__value.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) {
                        return false;
                    }
                    __sequenceList.Add(__value);
                }
                return true;
            }
            return false;
        }

        private void __PackHelper1(List<DelayAttributes> __member, byte[] __destination, ref int __index)
        {
            // The count precedes the records so __UnpackHelper1 knows how many 16-byte entries to
            // read.
            var __length = __member.Count;
            __destination[__index++] = (byte)(__length >> 24);
            __destination[__index++] = (byte)(__length >> 16);
            __destination[__index++] = (byte)(__length >> 8);
            __destination[__index++] = (byte)__length;
            foreach (DelayAttributes __member2 in __member) {
                __member2.PackWireBytes(__destination, ref __index);
            }
        }

        private void __PackHelper2(List<LogicSource> __member, byte[] __destination, ref int __index)
        {
            var __length = __member.Count;
            __destination[__index++] = (byte)(__length >> 24);
            __destination[__index++] = (byte)(__length >> 16);
            __destination[__index++] = (byte)(__length >> 8);
            __destination[__index++] = (byte)__length;
            foreach (LogicSource __member2 in __member) {
                __member2.PackWireBytes(__destination, ref __index);
            }
        }

        private bool __CompareHelper1(IEnumerable<DelayAttributes> __item1, IEnumerable<DelayAttributes> __item2)
        {
            // Order matters: lists with the same records in a different order compare unequal, and
            // differing lengths fail at one of the MoveNext checks.
            IEnumerator<DelayAttributes> __myEnumerator = __item1.GetEnumerator();
            IEnumerator<DelayAttributes> __otherEnumerator = __item2.GetEnumerator();
            try {
                while (__myEnumerator.MoveNext()) {
                    if (!__otherEnumerator.MoveNext()) {
                        return false;
                    }
                    if (!__myEnumerator.Current.ValueEquals(__otherEnumerator.Current)) {
                        return false;
                    }
                }
                return !__otherEnumerator.MoveNext();
            } finally {
                __myEnumerator.Dispose();
                __otherEnumerator.Dispose();
            }
        }

        private bool __CompareHelper2(IEnumerable<LogicSource> __item1, IEnumerable<LogicSource> __item2)
        {
            IEnumerator<LogicSource> __myEnumerator = __item1.GetEnumerator();
            IEnumerator<LogicSource> __otherEnumerator = __item2.GetEnumerator();
            try {
                while (__myEnumerator.MoveNext()) {
                    if (!__otherEnumerator.MoveNext()) {
                        return false;
                    }
                    if (!__myEnumerator.Current.ValueEquals(__otherEnumerator.Current)) {
                        return false;
                    }
                }
                return !__otherEnumerator.MoveNext();
            } finally {
                __myEnumerator.Dispose();
                __otherEnumerator.Dispose();
            }
        }
    }

    /// <summary>
    /// Its packed form is always 16 bytes: a 4-byte size prefix, then on delay, off delay and
    /// bypass, each stored as a big-endian 32-bit word.
    /// </summary>
    public sealed class DelayAttributes : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private uint onDelayMs;
        public uint OnDelayMs
        {
            get { return onDelayMs; }
            set { onDelayMs = value; }
        }

        private uint offDelayMs;
        public uint OffDelayMs
        {
            get { return offDelayMs; }
            set { offDelayMs = value; }
        }

        private bool bypass;
        public bool Bypass
        {
            get { return bypass; }
            set { bypass = value; }
        }

        /// <summary>
        /// Fields start at zero, so on a fresh instance any field that a short encoded struct omits
        /// stays zero.
        /// </summary>
        public DelayAttributes()
        {
            onDelayMs = 0;
            offDelayMs = 0;
            bypass = false;
        }

        public int WireByteSize
        {
            // Matches the 16 bytes PackWireBytes writes, and Configuration.WireByteSize hard-codes
            // the same number.
            get { return 16; }
        }

        public bool SizeIsConstant
        {
            get { return true; }
        }

        public Type ValueType()
        {
            return typeof(DelayAttributes);
        }

        public object AsValue()
        {
            return this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __initializeIndex = 0;
            return UnpackWireBytes(__wireBytes, ref __initializeIndex, __wireBytes.Length);
        }

        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __localIndex = __index;
            int __structSize = 0;

            // Here the result flag doubles as the continue flag: it stays true while everything
            // read so far is valid.
            bool __structUnpackResult = (__localIndex + 4) <= __indexLimit;
            if (__structUnpackResult)
            {
                __structSize = (((__wireBytes[__localIndex + 0]) << 24) + ((__wireBytes[__localIndex + 1]) << 16) + ((__wireBytes[__localIndex + 2]) << 8) + ((__wireBytes[__localIndex + 3])));
                __localIndex += 4;
                // A size of 4 or less, or one past the caller's limit, fails with the fields and
                // the caller's index unchanged.
                if ((__structSize <= 4) || (((__index + __structSize) > __indexLimit)))
                {
                    __structUnpackResult = false;
                }
                else
                {
                    __indexLimit = __index + __structSize;
                    // A field is read only if four bytes remain inside the struct; otherwise
                    // success requires the cursor to sit exactly at the end. A declared size of 8
                    // yields only onDelayMs, while 10 fails because two stray bytes remain.
                    if ((__localIndex + 4) > __indexLimit) {
                        __structUnpackResult = __localIndex == __indexLimit;
                    } else {
                        // Fields are assigned as soon as they are read, so a later failure leaves
                        // the earlier fields already overwritten.
                        this.onDelayMs = (uint)((((__wireBytes[__localIndex + 0]) << 24) + ((__wireBytes[__localIndex + 1]) << 16) + ((__wireBytes[__localIndex + 2]) << 8) + ((__wireBytes[__localIndex + 3]))));
                        __localIndex += 4;
                        if ((__localIndex + 4) > __indexLimit) {
                            __structUnpackResult = __localIndex == __indexLimit;
                        } else {
                            this.offDelayMs = (uint)((((__wireBytes[__localIndex + 0]) << 24) + ((__wireBytes[__localIndex + 1]) << 16) + ((__wireBytes[__localIndex + 2]) << 8) + ((__wireBytes[__localIndex + 3]))));
                            __localIndex += 4;
                            if ((__localIndex + 4) > __indexLimit) {
                                __structUnpackResult = __localIndex == __indexLimit;
                            } else {
                                // Any nonzero byte in the word counts as true, though packing
                                // writes only 00 00 00 00 or 00 00 00 01.
                                this.bypass = ((__wireBytes[__localIndex + 0] != 0) || (__wireBytes[__localIndex + 1] != 0) || (__wireBytes[__localIndex + 2] != 0) || (__wireBytes[__localIndex + 3] != 0));
                                __localIndex += 4;
                            }
                        }
                    }
                }
            }

            if (__structUnpackResult)
            {
                // Advancing by the declared size steps over bytes beyond the three fields, e.g. a
                // 20-byte struct leaves 4 unread bytes behind the new index.
                __index += __structSize;
            }
            return __structUnpackResult;
        }

        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            byte[] __destination = new byte[__structSize];
            int __index = 0;
            PackWireBytes(__destination, ref __index, __structSize);
            return __destination;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // The prefix written here is always 16, which is enough for UnpackWireBytes to read
            // all three fields.
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;
            // Delays go out most significant byte first, e.g. 1000 ms becomes 00 00 03 E8.
            __destination[__index++] = (byte)(onDelayMs >> 24);
            __destination[__index++] = (byte)(onDelayMs >> 16);
            __destination[__index++] = (byte)(onDelayMs >> 8);
            __destination[__index++] = (byte)onDelayMs;
            __destination[__index++] = (byte)(offDelayMs >> 24);
            __destination[__index++] = (byte)(offDelayMs >> 16);
            __destination[__index++] = (byte)(offDelayMs >> 8);
            __destination[__index++] = (byte)offDelayMs;
            // Bypass fills a whole word with the flag in its lowest byte, keeping every field
            // 4-byte aligned after the prefix.
            __destination[__index++] = 0x0;
            __destination[__index++] = 0x0;
            __destination[__index++] = 0x0;
            __destination[__index++] = (byte)(bypass ? 1 : 0);
        }

        public JsonNode ToJson()
        {
            return new JsonObject() {
                {"onDelayMs", onDelayMs},
                {"offDelayMs", offDelayMs},
                {"bypass", bypass}
            };
        }

        public void FromJson(JsonNode jvalue)
        {
            // Values go through JsonNode's explicit conversions, so the three keys ToJson writes
            // must be present with a number, a number and a boolean.
            onDelayMs = (uint)jvalue["onDelayMs"];
            offDelayMs = (uint)jvalue["offDelayMs"];
            bypass = (bool)jvalue["bypass"];
        }

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) {
                return false;
            }
            // Casting a non-null argument of another type throws InvalidCastException; otherwise
            // the three fields are compared one by one.
            DelayAttributes __other = (DelayAttributes)__otherObj;
            if (onDelayMs != __other.onDelayMs) {
                return false;
            }
            if (offDelayMs != __other.offDelayMs) {
                return false;
            }
            if (bypass != __other.bypass) {
                return false;
            }
            return true;
        }
    }
}
