/*
 * Converts two settings structures for a USB input block between objects, a length-prefixed
 * big-endian byte format and JSON, and compares them by value; UsbInputExBlock declares the
 * block's type and its attribute table. Packing sizes the buffer from WireByteSize, writes a
 * 4-byte total length, then writes each member in one fixed order, with nested structs and list
 * items writing themselves through their own PackWireBytes. Unpacking reads that length, narrows
 * its limit to the struct's end and reads members in the same order. It accepts data that stops at
 * a member boundary and skips bytes after the last known member. The size formula, pack order and
 * unpack order must change together.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.Logic;
using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.BOA;
using Welvitec.CmdPipe.BOA2.FilterParam;
using Welvitec.CmdPipe.BOA2.UsbDevice;

namespace Welvitec.CmdPipe.BOA2.UsbInputExInterface
{
    /// <summary> BOA2 struct marshaling class </summary>
    public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass, IBALogicConnectionConsumer
    {
        /// <summary> Constructor sets defaults </summary>
        public Configuration()
        {
            // Every member starts usable: the lists and nested structs already exist so unpacking
            // and FromJson can fill them in place, and termType holds the invalid enum value until
            // data sets it.
            hdr = new ConfigHeader();
            // The lists are readonly and only ever grow by Add during unpacking and FromJson,
            // which never clear them, so reusing one instance for a second unpack or FromJson
            // appends to the entries already present.
            channelAttrs = new List<PerChannelAttrs>();
            termType = TerminalType.INVALID_TERMINALTYPE;
            logicInputs = new List<LogicSource>();
            muteAsGroup = false;
            usbDeviceName = string.Empty;
            boaAddressValid = false;
            addr = new Address();
        }

        /// <summary> Hdr </summary>
        public ConfigHeader Hdr { get { return hdr; } }
        /// <summary>
        /// Packed first after the length prefix and compared in ValueEquals, but neither ToJson nor
        /// FromJson touches it.
        /// </summary>
        private readonly ConfigHeader hdr;

        /// <summary> Per Channel Attributes </summary>
        public List<PerChannelAttrs> ChannelAttrs { get { return channelAttrs; } }
        /// <summary>
        /// Each item packs to a fixed 20 bytes, which WireByteSize relies on by counting Count * 20
        /// instead of asking each item.
        /// </summary>
        private readonly List<PerChannelAttrs> channelAttrs;

        /// <summary> Terminal Type </summary>
        public TerminalType TermType { get { return termType; } set { termType = value; } }
        /// <summary>
        /// Sent on the wire as its 32-bit integer value and in JSON as the enum member name.
        /// </summary>
        private TerminalType termType;


        /// <summary> Logic Connections </summary>
        public List<LogicSource> LogicInputs { get { return logicInputs; } }
        /// <summary>
        /// Packed as a 4-byte count followed by each item's own prefixed encoding; its size depends
        /// on the items, so WireByteSize sums them through __MemberSizeHelper1.
        /// </summary>
        private readonly List<LogicSource> logicInputs;

        /// <summary> Mute As Group </summary>
        public bool MuteAsGroup { get { return muteAsGroup; } set { muteAsGroup = value; } }
        private bool muteAsGroup;

        /// <summary> USB Device Name </summary>
        public string UsbDeviceName { get { return usbDeviceName; } set { usbDeviceName = value; } }
        /// <summary>
        /// Encoded as UTF-8 with a length and a trailing zero byte; a name of n UTF-8 bytes adds n
        /// + 5 to the wire size, so an empty name still costs 5 bytes.
        /// </summary>
        private string usbDeviceName;

        /// <summary> Module address IsValid </summary>
        public bool BoaAddressValid { get { return boaAddressValid; } set { boaAddressValid = value; } }
        /// <summary>
        /// Travels as its own 4-byte flag just before addr; nothing in this class ties the two
        /// together, so addr is packed and compared whether or not the flag is set.
        /// </summary>
        private bool boaAddressValid;

        /// <summary> Module address </summary>
        public Address Addr { get { return addr; } }
        private readonly Address addr;

        /// <summary> Wire Size </summary>
        public int WireByteSize { get { return 40 + (4 + channelAttrs.Count * 20) + __MemberSizeHelper1(logicInputs) + ( System.Text.Encoding.UTF8.GetBytes(usbDeviceName).Length + 5 ) ; } }
        /// <summary> Fixed size struct? </summary>
        public bool SizeIsConstant { get { return false; } }

        /// <summary> Get the type of this value: used to verify attribute client/server match </summary>
        public Type ValueType()
        {
            return typeof(Configuration);
        }

        /// <summary> Retrieve copy of this value as an object </summary>
        public object AsValue()
        {
            // Returns this same instance rather than a copy, so changes made through the returned
            // object show up here.
            return (object)this;
        }

        /// <summary> Unpack from big endian format byte array </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            // Treats the whole array as one struct starting at offset 0; any bytes past the
            // encoded size are ignored.
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary> Unpack from big endian format byte array with index location and limit </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            // Work on a local cursor so the caller's __index moves only on success, and then by
            // the declared struct size rather than by the bytes actually read.
            int __currentIndex = __index;
            int __structSize = 0;
            bool __returnResult = false;


            // At least the 4-byte size prefix must fit before the limit, or the method returns
            // false without touching __index.
            if ( __currentIndex + 4 <= __indexLimit )
            {
                // Assembled as a signed int, so a value with the top bit set becomes negative and
                // fails the > 4 check below.
                __structSize = ((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | (__wireBytes[__currentIndex + 3]));
                __currentIndex = __currentIndex + 4;
                // The declared size counts the prefix itself, so it must exceed 4 and fit within
                // the caller's limit. Example: an empty configuration with a blank name declares
                // 53 bytes, so starting at __index 10 the limit must be at least 63.
                if ( __structSize > 4 && __index + __structSize <= __indexLimit )
                {
                    // Narrow the limit to this struct's end so nested members cannot read into
                    // whatever follows it in the buffer.
                    __indexLimit = __index + __structSize;
                    // A single-pass loop that exists only so any step can break out with a result;
                    // every path breaks during the first iteration.
                    while ( true )
                    {
                        if ( __currentIndex == __indexLimit )
                        {
                            // A struct holding only its size prefix counts as valid and leaves
                            // every member at its current value.
                            __returnResult = true;
                            break;
                        }

                        // unpack marshal member hdr
                        if ( ! hdr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit) )
                        {
                            __returnResult = false;
                            break;
                        }

                        // unpack list member channelAttrs
                        if ( __currentIndex == __indexLimit )
                        {
                            // Data ending exactly after hdr is accepted; the remaining members
                            // keep the values they had before this call.
                            __returnResult = true;
                            break;
                        }
                        // The list reader appends decoded items to channelAttrs and fails if its
                        // count promises more items than the struct holds.
                        if ( ! __UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, channelAttrs) )
                        {
                            __returnResult = false;
                            break;
                        }

                        // unpack enum member termType
                        if ( __currentIndex + 4 > __indexLimit )
                        {
                            // Fewer than 4 bytes left is success only when none are left; a
                            // partial member of 1 to 3 bytes makes the whole unpack fail.
                            __returnResult = (__currentIndex == __indexLimit);
                            break;
                        }
                        // The 32-bit value is cast to TerminalType without checking that it names
                        // a defined member.
                        termType = (TerminalType)((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | (__wireBytes[__currentIndex + 3]));
                        __currentIndex = __currentIndex + 4;

                        // unpack list member logicInputs
                        if ( __currentIndex == __indexLimit )
                        {
                            __returnResult = true;
                            break;
                        }
                        if ( ! __UnpackHelper2(__wireBytes, ref __currentIndex, __indexLimit, logicInputs) )
                        {
                            __returnResult = false;
                            break;
                        }

                        // unpack bool member muteAsGroup
                        if ( __currentIndex + 4 > __indexLimit )
                        {
                            __returnResult = (__currentIndex == __indexLimit);
                            break;
                        }
                        // Any nonzero byte among the four reads as true, though packing only
                        // writes 0 or 1 in the last byte.
                        muteAsGroup = ((__wireBytes[__currentIndex] != 0) || (__wireBytes[__currentIndex + 1] != 0) || (__wireBytes[__currentIndex + 2] != 0) || (__wireBytes[__currentIndex + 3] != 0));
                        __currentIndex = __currentIndex + 4;

                        // unpack string member usbDeviceName
                        if ( __currentIndex + 4 > __indexLimit )
                        {
                            __returnResult = (__currentIndex == __indexLimit);
                            break;
                        }
                        // The string length is read unsigned and counts a trailing zero byte; for
                        // the name "ab" it is 3, covering 'a', 'b' and 0.
                        var __tmpLength = ((uint)__wireBytes[__currentIndex] << 24) | ((uint)__wireBytes[__currentIndex + 1] << 16) | ((uint)__wireBytes[__currentIndex + 2] << 8) | (uint)__wireBytes[__currentIndex + 3];
                        __currentIndex = __currentIndex + 4;
                        // Widening to long stops a length near 4 billion from wrapping around and
                        // passing the bounds check; a string running past the limit fails the
                        // unpack.
                        if ( (long)__currentIndex + __tmpLength > __indexLimit )
                        {
                            __returnResult = false;
                            break;
                        }
                        // Lengths 0 and 1 both give an empty name; otherwise the last counted
                        // byte, the zero terminator, is left out of the decoded text.
                        if ( __tmpLength > 1 )
                        {
                            usbDeviceName = System.Text.Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)__tmpLength - 1);
                        }
                        else
                        {
                            usbDeviceName = string.Empty;
                        }
                        // Skip the full counted length including the terminator; a length of 0
                        // moves the cursor not at all.
                        __currentIndex = __currentIndex + (int)__tmpLength;

                        // unpack bool member boaAddressValid
                        if ( __currentIndex + 4 > __indexLimit )
                        {
                            __returnResult = (__currentIndex == __indexLimit);
                            break;
                        }
                        boaAddressValid = ((__wireBytes[__currentIndex] != 0) || (__wireBytes[__currentIndex + 1] != 0) || (__wireBytes[__currentIndex + 2] != 0) || (__wireBytes[__currentIndex + 3] != 0));
                        __currentIndex = __currentIndex + 4;

                        // unpack marshal member addr
                        if ( __currentIndex == __indexLimit )
                        {
                            __returnResult = true;
                            break;
                        }
                        // addr must decode within the struct's remaining bytes, and its failure
                        // fails the whole Configuration.
                        if ( ! addr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit) )
                        {
                            __returnResult = false;
                            break;
                        }
                        // Bytes between the end of addr and the declared size are never read; the
                        // cursor update below still skips them.
                        __returnResult = true;
                        break;
                    }
                }
            }

            if (__returnResult)
            {
                // Advance by the declared size, not by what was read, so trailing bytes are
                // skipped and the next struct in the buffer starts in the right place. On failure
                // the cursor stays put, but members read before the failure keep their new values.
                __index = __index + __structSize;
            }

            return __returnResult;
        }

        /// <summary> Pack to big endian format byte array </summary>
        public byte[] PackWireBytes()
        {
            // WireByteSize is 40 fixed bytes (the size prefix, termType, the two flags, hdr and
            // addr), plus 4 and 20 per channel, plus 4 and each logic input's size, plus the
            // name's UTF-8 bytes and 5. Example: two channels, no logic inputs and the name "ab"
            // give 40 + 44 + 4 + 7 = 95 bytes.
            int __structSize = WireByteSize;
            byte[] __returnSequence = new byte[__structSize];
            int __index = 0;
            PackWireBytes(__returnSequence, ref __index, __structSize);
            return __returnSequence;
        }

        /// <summary> Pack to provided dest buffer starting at __index </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            // The caller must supply at least WireByteSize bytes from __index; if the array is
            // shorter, the runtime's index check throws partway through and leaves the bytes
            // before that point already written.
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // The total length goes first, most significant byte first, so a reader can bound and
            // skip this struct; members follow in exactly the order UnpackWireBytes reads them.
            __destination[__index++] = (byte)((int)__structSize >> 24);
            __destination[__index++] = (byte)((int)__structSize >> 16);
            __destination[__index++] = (byte)((int)__structSize >> 8);
            __destination[__index++] = (byte)((int)__structSize);

            // pack marshal member hdr
            hdr.PackWireBytes(__destination, ref __index);

            // pack list member channelAttrs
            __PackHelper1(channelAttrs,  __destination, ref __index);

            // pack enum member termType
            __destination[__index++] = (byte)((int)termType >> 24);
            // termType is written most significant byte first, matching the big-endian read in
            // UnpackWireBytes.
            __destination[__index++] = (byte)((int)termType >> 16);
            __destination[__index++] = (byte)((int)termType >> 8);
            __destination[__index++] = (byte)((int)termType);

            // pack list member logicInputs
            __PackHelper2(logicInputs,  __destination, ref __index);

            // pack bool member muteAsGroup
            __destination[__index++] = 0;
            // A bool takes 4 bytes with the value only in the last one, always 0 or 1.
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(muteAsGroup ? 1 : 0);

            // pack string member usbDeviceName
            var __strBytes = System.Text.Encoding.UTF8.GetBytes(usbDeviceName);
            // The written length counts one extra byte for the zero terminator appended after the
            // text, which is why WireByteSize adds 5: 4 for the length and 1 for the terminator.
            var __strSize = __strBytes.Length + 1;
            __destination[__index++] = (byte)(__strSize >> 24);
            __destination[__index++] = (byte)(__strSize >> 16);
            __destination[__index++] = (byte)(__strSize >> 8);
            __destination[__index++] = (byte)(__strSize);
            // The encoded bytes follow the length directly, and the terminator follows them with
            // no padding before the next member.
            __strBytes.CopyTo(__destination, __index);
            __index = __index + __strBytes.Length;
            __destination[__index++] = (byte)0;

            // pack bool member boaAddressValid
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(boaAddressValid ? 1 : 0);

            // pack marshal member addr
            addr.PackWireBytes(__destination, ref __index);
        }

        /// <summary> Retrieve object as a JSON value </summary>
        public JsonNode ToJson()
        {
            // JSON carries every member except hdr; lists become arrays built from each item's own
            // ToJson, and termType becomes its member name instead of the integer used on the
            // wire.
            var jObject = new JsonObject()
            {
                // json member channelAttrs
                { "channelAttrs", __ToJsonHelper1(channelAttrs) },
                // json member termType
                { "termType", (JsonNode)termType.ToString() },
                // json member logicInputs
                { "logicInputs", __ToJsonHelper2(logicInputs) },
                // json member muteAsGroup
                { "muteAsGroup", (JsonNode)muteAsGroup },
                // json member usbDeviceName
                { "usbDeviceName", (JsonNode)usbDeviceName },
                // json member boaAddressValid
                { "boaAddressValid", (JsonNode)boaAddressValid },
                // json marshal member addr
                { "addr", (JsonNode)addr.ToJson() }
            };
            return (JsonNode)jObject;
        }

        /// <summary> Retrieve object from JSON value </summary>
        public void FromJson(JsonNode jvalue)
        {
            // json member channelAttrs
            __FromJsonHelper1(jvalue[ "channelAttrs"], channelAttrs);
            // json member termType
            termType = (TerminalType)Enum.Parse(typeof(TerminalType),  jvalue[ "termType"].ToString());
            // json member logicInputs
            __FromJsonHelper2(jvalue[ "logicInputs"], logicInputs);
            // json member muteAsGroup
            muteAsGroup = (bool)jvalue[ "muteAsGroup"];
            // json member usbDeviceName
            usbDeviceName = (string)jvalue[ "usbDeviceName"];
            // json member boaAddressValid
            boaAddressValid = (bool)jvalue[ "boaAddressValid"];
            // json marshal member addr
            addr.FromJson( jvalue[ "addr"]);
        }

        /// <summary> Returns true if this value is equal to the provided value </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            // A null argument yields false rather than an exception.
            if ( __otherObj == null )
            {
             return false;
            }

            // The cast throws InvalidCastException when the argument is a different marshaling
            // class.
            Configuration __other = (Configuration)__otherObj;
            // Members are compared in wire order and the first mismatch returns false; hdr is
            // included here even though JSON does not carry it.
            if ( ! (hdr.ValueEquals(__other.hdr)) )
            {
                return false;
            }
            // Lists match only with the same length and pairwise equal items in the same order.
            if ( ! __CompareHelper1(channelAttrs, __other.channelAttrs) )
            {
                return false;
            }
            if ( termType != __other.termType  )
            {
                return false;
            }
            if ( ! __CompareHelper2(logicInputs, __other.logicInputs) )
            {
                return false;
            }
            if ( muteAsGroup != __other.muteAsGroup  )
            {
                return false;
            }
            // String equality here is ordinal and case-sensitive.
            if ( usbDeviceName != __other.usbDeviceName  )
            {
                return false;
            }
            if ( boaAddressValid != __other.boaAddressValid  )
            {
                return false;
            }
            if ( ! (addr.ValueEquals(__other.addr)) )
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Each logic input contributes its own WireByteSize, which already includes that item's
        /// size prefix; an empty list costs just the 4-byte count.
        /// </summary>
        private int __MemberSizeHelper1(List<LogicSource> __member)
        {
            int __returnSize = 4;//length prefix starts the sequence
            foreach ( var __seqObj in __member )
            {
                __returnSize += __seqObj.WireByteSize;
            }
            return __returnSize;
        }

        /// <summary>
        /// Reads a 4-byte big-endian item count, then that many PerChannelAttrs, appending each to
        /// the list as soon as it decodes.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<PerChannelAttrs> __sequenceList)
        {
            bool __returnFlag = false;
            // With no room left for the count the helper returns false and adds nothing.
            if ( __currentIndex +4 <= __indexLimit )
            {
                uint __seqCount = ((uint)__wireBytes[__currentIndex] << 24) | ((uint)__wireBytes[__currentIndex + 1] << 16) | ((uint)__wireBytes[__currentIndex + 2] << 8) | (uint)__wireBytes[__currentIndex + 3];
                __currentIndex = __currentIndex + 4;
                __returnFlag = true;
                // Comparing as long keeps a count above int.MaxValue from becoming negative; a
                // count of 0 succeeds with nothing added.
                for ( int __si = 0; (long)__si < __seqCount; ++__si )
                {
                    PerChannelAttrs __item = new PerChannelAttrs();
                    // Unlike struct members, running out of data before the promised count is a
                    // failure; items already added stay in the list.
                    if ( __currentIndex == __indexLimit )
                    {
                        __returnFlag = false;
                        break;
                    }
                    if ( ! __item.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit) )
                    {
                        __returnFlag = false;
                        break;
                    }
                    __sequenceList.Add(__item);
                }
            }
            return __returnFlag;
        }

        /// <summary>
        /// Same layout and rules as __UnpackHelper1, producing LogicSource items that each decode
        /// their own prefixed encoding.
        /// </summary>
        private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<LogicSource> __sequenceList)
        {
            bool __returnFlag = false;
            if ( __currentIndex +4 <= __indexLimit )
            {
                uint __seqCount = ((uint)__wireBytes[__currentIndex] << 24) | ((uint)__wireBytes[__currentIndex + 1] << 16) | ((uint)__wireBytes[__currentIndex + 2] << 8) | (uint)__wireBytes[__currentIndex + 3];
                __currentIndex = __currentIndex + 4;
                __returnFlag = true;
                for ( int __si = 0; (long)__si < __seqCount; ++__si )
                {
                    LogicSource __item = new LogicSource();
                    if ( __currentIndex == __indexLimit )
                    {
                        __returnFlag = false;
                        break;
                    }
                    if ( ! __item.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit) )
                    {
                        __returnFlag = false;
                        break;
                    }
                    __sequenceList.Add(__item);
                }
            }
            return __returnFlag;
        }

        /// <summary>
        /// Writes the item count as a 4-byte big-endian value, then each item's own prefixed
        /// encoding, the layout __UnpackHelper1 reads back.
        /// </summary>
        private void __PackHelper1(List<PerChannelAttrs> __member, byte[] __destination, ref int __index)
        {
            int __seqCount = __member.Count;
            __destination[__index++] = (byte)((int)__seqCount >> 24);
            __destination[__index++] = (byte)((int)__seqCount >> 16);
            __destination[__index++] = (byte)((int)__seqCount >> 8);
            __destination[__index++] = (byte)((int)__seqCount);

            foreach (var __seqObj in __member )
            {
                __seqObj.PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>
        /// Same as __PackHelper1 for the logic inputs; the bytes written here must equal what
        /// __MemberSizeHelper1 counted for the buffer size.
        /// </summary>
        private void __PackHelper2(List<LogicSource> __member, byte[] __destination, ref int __index)
        {
            int __seqCount = __member.Count;
            __destination[__index++] = (byte)((int)__seqCount >> 24);
            __destination[__index++] = (byte)((int)__seqCount >> 16);
            __destination[__index++] = (byte)((int)__seqCount >> 8);
            __destination[__index++] = (byte)((int)__seqCount);

            foreach (var __seqObj in __member )
            {
                __seqObj.PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>
        /// Builds a JSON array in list order with one element per item.
        /// </summary>
        private JsonNode __ToJsonHelper1(List<PerChannelAttrs> __member)
        {
            JsonArray __seqArr = new JsonArray();
            foreach (var __seqObj in __member )
            {
                __seqArr.Add(__seqObj.ToJson());
            }
            return (JsonNode)__seqArr;
        }

        private JsonNode __ToJsonHelper2(List<LogicSource> __member)
        {
            JsonArray __seqArr = new JsonArray();
            foreach (var __seqObj in __member )
            {
                __seqArr.Add(__seqObj.ToJson());
            }
            return (JsonNode)__seqArr;
        }

        /// <summary>
        /// Casts the node to JsonArray, so a node of another kind throws InvalidCastException; each
        /// element becomes a new item appended after any entries already in the list.
        /// </summary>
        private void __FromJsonHelper1(JsonNode jvalue, List<PerChannelAttrs> __l) 
        {
            foreach (JsonNode __item in (JsonArray)jvalue )
            {
                var __o = new PerChannelAttrs();
                ((IBAJsonClass)__o ).FromJson(__item);
                __l.Add(__o);
            }
        }

        /// <summary>
        /// Same as __FromJsonHelper1 for LogicSource items.
        /// </summary>
        private void __FromJsonHelper2(JsonNode jvalue, List<LogicSource> __l) 
        {
            foreach (JsonNode __item in (JsonArray)jvalue )
            {
                var __o = new LogicSource();
                ((IBAJsonClass)__o ).FromJson(__item);
                __l.Add(__o);
            }
        }

        /// <summary>
        /// Walks both sequences in step: the first list being longer fails inside the loop, and the
        /// final MoveNext catches a second list with extra items.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<PerChannelAttrs> __item1, IEnumerable<PerChannelAttrs> __item2)
        {
            using (IEnumerator<PerChannelAttrs> __e1 = __item1.GetEnumerator())
            using (IEnumerator<PerChannelAttrs> __e2 = __item2.GetEnumerator())
            {
                while (__e1.MoveNext())
                {
                    if (!__e2.MoveNext()) return false;
                    if (!__e1.Current.ValueEquals(__e2.Current)) return false;
                }
                return !__e2.MoveNext();
            }
        }

        /// <summary>
        /// Same element-wise, order-sensitive comparison for the logic inputs.
        /// </summary>
        private bool __CompareHelper2(IEnumerable<LogicSource> __item1, IEnumerable<LogicSource> __item2)
        {
            using (IEnumerator<LogicSource> __e1 = __item1.GetEnumerator())
            using (IEnumerator<LogicSource> __e2 = __item2.GetEnumerator())
            {
                while (__e1.MoveNext())
                {
                    if (!__e2.MoveNext()) return false;
                    if (!__e1.Current.ValueEquals(__e2.Current)) return false;
                }
                return !__e2.MoveNext();
            }
        }

    }

    /// <summary> BOA2 struct marshaling class </summary>
    public sealed class PerChannelAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary> Constructor sets defaults </summary>
        public PerChannelAttrs()
        {
            // The list readers fill new items from these defaults, so members missing from
            // truncated data stay unmuted at level 0.
            mute = false;
            level = 0f;
            minLevel = 0f;
            maxLevel = 0f;
        }

        /// <summary> Mute State </summary>
        public bool Mute { get { return mute; } set { mute = value; } }
        private bool mute;

        /// <summary> Level value in Floating point dB format </summary>
        public float Level { get { return level; } set { level = value; } }
        /// <summary>
        /// Stored as a 32-bit float; the wire carries its IEEE 754 bits most significant byte
        /// first.
        /// </summary>
        private float level;

        /// <summary> Minimum level in Floating point dB format </summary>
        public float MinLevel { get { return minLevel; } set { minLevel = value; } }
        private float minLevel;

        /// <summary> Maximum level in Floating point dB format </summary>
        public float MaxLevel { get { return maxLevel; } set { maxLevel = value; } }
        private float maxLevel;

        /// <summary> Wire Size </summary>
        public int WireByteSize { get { return 20 ; } }
        /// <summary> Fixed size struct? </summary>
        public bool SizeIsConstant { get { return true; } }

        /// <summary> Get the type of this value: used to verify attribute client/server match </summary>
        public Type ValueType()
        {
            return typeof(PerChannelAttrs);
        }

        /// <summary> Retrieve copy of this value as an object </summary>
        public object AsValue()
        {
            return (object)this;
        }

        /// <summary> Unpack from big endian format byte array </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary> Unpack from big endian format byte array with index location and limit </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            // Same framing as Configuration: a declared size above 4 that fits the limit, members
            // read in order, success at any member boundary, and the cursor advanced by the
            // declared size.
            int __currentIndex = __index;
            int __structSize = 0;
            bool __returnResult = false;


            if ( __currentIndex + 4 <= __indexLimit )
            {
                __structSize = ((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | (__wireBytes[__currentIndex + 3]));
                __currentIndex = __currentIndex + 4;
                // Declared sizes above 20 are accepted and the extra bytes skipped; a declared
                // size of 12 stops after mute and level, leaving minLevel and maxLevel at their
                // previous values.
                if ( __structSize > 4 && __index + __structSize <= __indexLimit )
                {
                    __indexLimit = __index + __structSize;
                    while ( true )
                    {
                        // unpack bool member mute
                        if ( __currentIndex + 4 > __indexLimit )
                        {
                            __returnResult = (__currentIndex == __indexLimit);
                            break;
                        }
                        mute = ((__wireBytes[__currentIndex] != 0) || (__wireBytes[__currentIndex + 1] != 0) || (__wireBytes[__currentIndex + 2] != 0) || (__wireBytes[__currentIndex + 3] != 0));
                        __currentIndex = __currentIndex + 4;

                        // unpack float member level
                        if ( __currentIndex + 4 > __indexLimit )
                        {
                            __returnResult = (__currentIndex == __indexLimit);
                            break;
                        }

                        // The four wire bytes are reversed before BitConverter reads them; the
                        // reversal is unconditional, so it matches big-endian wire order on a
                        // little-endian host.
                        byte[] __tmpBuff = new byte[4];
                        __tmpBuff[0] = __wireBytes[__currentIndex + 3]; 
                        __tmpBuff[1] = __wireBytes[__currentIndex + 2]; 
                        __tmpBuff[2] = __wireBytes[__currentIndex + 1]; 
                        __tmpBuff[3] = __wireBytes[__currentIndex]; 
                        level = BitConverter.ToSingle(__tmpBuff, 0);
                        __currentIndex = __currentIndex + 4;

                        // unpack float member minLevel
                        if ( __currentIndex + 4 > __indexLimit )
                        {
                            __returnResult = (__currentIndex == __indexLimit);
                            break;
                        }

                        byte[] __tmpBuff_1= new byte[4];
                        __tmpBuff_1[0] = __wireBytes[__currentIndex + 3]; 
                        __tmpBuff_1[1] = __wireBytes[__currentIndex + 2]; 
                        __tmpBuff_1[2] = __wireBytes[__currentIndex + 1]; 
                        __tmpBuff_1[3] = __wireBytes[__currentIndex]; 
                        minLevel = BitConverter.ToSingle(__tmpBuff_1, 0);
                        __currentIndex = __currentIndex + 4;

                        // unpack float member maxLevel
                        if ( __currentIndex + 4 > __indexLimit )
                        {
                            __returnResult = (__currentIndex == __indexLimit);
                            break;
                        }

                        byte[] __tmpBuff_2= new byte[4];
                        __tmpBuff_2[0] = __wireBytes[__currentIndex + 3]; 
                        __tmpBuff_2[1] = __wireBytes[__currentIndex + 2]; 
                        __tmpBuff_2[2] = __wireBytes[__currentIndex + 1]; 
                        __tmpBuff_2[3] = __wireBytes[__currentIndex]; 
                        maxLevel = BitConverter.ToSingle(__tmpBuff_2, 0);
                        __currentIndex = __currentIndex + 4;
                        // All 20 bytes have been read and no member remains.
                        __returnResult = true;
                        break;
                    }
                }
            }

            if (__returnResult)
            {
                __index = __index + __structSize;
            }

            return __returnResult;
        }

        /// <summary> Pack to big endian format byte array </summary>
        public byte[] PackWireBytes()
        {
            // The fixed size 20 is the 4-byte prefix, 4 bytes for mute and 4 for each of the three
            // levels.
            int __structSize = WireByteSize;
            byte[] __returnSequence = new byte[__structSize];
            int __index = 0;
            PackWireBytes(__returnSequence, ref __index, __structSize);
            return __returnSequence;
        }

        /// <summary> Pack to provided dest buffer starting at __index </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // The prefix is always 20 here because every member has a fixed width.
            __destination[__index++] = (byte)((int)__structSize >> 24);
            __destination[__index++] = (byte)((int)__structSize >> 16);
            __destination[__index++] = (byte)((int)__structSize >> 8);
            __destination[__index++] = (byte)((int)__structSize);

            // pack bool member mute
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(mute ? 1 : 0);

            // pack float member level
            var __octets = System.BitConverter.GetBytes(level);
            // GetBytes returns host byte order, written here from last to first; this is the same
            // unconditional reversal as in unpacking, which keeps the pair consistent.
            __destination[__index++] = (byte)__octets[3];
            __destination[__index++] = (byte)__octets[2];
            __destination[__index++] = (byte)__octets[1];
            __destination[__index++] = (byte)__octets[0];

            // pack float member minLevel
            var __octets_1= System.BitConverter.GetBytes(minLevel);
            __destination[__index++] = (byte)__octets_1[3];
            __destination[__index++] = (byte)__octets_1[2];
            __destination[__index++] = (byte)__octets_1[1];
            __destination[__index++] = (byte)__octets_1[0];

            // pack float member maxLevel
            var __octets_2= System.BitConverter.GetBytes(maxLevel);
            __destination[__index++] = (byte)__octets_2[3];
            __destination[__index++] = (byte)__octets_2[2];
            __destination[__index++] = (byte)__octets_2[1];
            __destination[__index++] = (byte)__octets_2[0];
        }

        /// <summary> Retrieve object as a JSON value </summary>
        public JsonNode ToJson()
        {
            // The levels go into JSON as numbers from the float values, and FromJson reads them
            // back as float.
            var jObject = new JsonObject()
            {
                // json member mute
                { "mute", (JsonNode)mute },
                // json member level
                { "level", (JsonNode)level },
                // json member minLevel
                { "minLevel", (JsonNode)minLevel },
                // json member maxLevel
                { "maxLevel", (JsonNode)maxLevel }
            };
            return (JsonNode)jObject;
        }

        /// <summary> Retrieve object from JSON value </summary>
        public void FromJson(JsonNode jvalue)
        {
            // json member mute
            mute = (bool)jvalue[ "mute"];
            // json member level
            level = (float)jvalue[ "level"];
            // json member minLevel
            minLevel = (float)jvalue[ "minLevel"];
            // json member maxLevel
            maxLevel = (float)jvalue[ "maxLevel"];
        }

        /// <summary> Returns true if this value is equal to the provided value </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if ( __otherObj == null )
            {
             return false;
            }

            // The cast throws InvalidCastException for any other marshaling class.
            PerChannelAttrs __other = (PerChannelAttrs)__otherObj;
            if ( mute != __other.mute  )
            {
                return false;
            }
            // Floats compare with !=, so a NaN level makes an item unequal even to itself, while 0
            // and -0 count as equal.
            if ( level != __other.level  )
            {
                return false;
            }
            if ( minLevel != __other.minLevel  )
            {
                return false;
            }
            if ( maxLevel != __other.maxLevel  )
            {
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// Describes the USB input block to the framework: its block type, the attribute ids it
    /// exposes, and no services.
    /// </summary>
    public class UsbInputExBlock : Block
    {
        /// <summary>
        /// Identifies this block as the USB input type.
        /// </summary>
        public override DSPBlockType BlockType { get; } = DSPBlockType.EXUBT_USB_INPUT;

        /// <summary>
        /// Keys run from 0x8000 to 0x8010 without gaps, and each key repeats the id passed first to
        /// AttributeInformation. k_config is described by the Configuration class above, while the
        /// other entries use the shared attribute value types. Adding an attribute means adding a
        /// key and a matching first argument.
        /// </summary>
        public override Dictionary<int, AttributeInformation> Attributes { get; } = new()
        {
            { 0x8000, new(0x8000, "k_config", typeof(Configuration), 0, true, true, false) },
            { 0x8001, new(0x8001, "k_numChannels", typeof(UInt32Attribute), 0, true, false, false) },
            { 0x8002, new(0x8002, "k_level", typeof(FloatAttribute), 1, true, true, true) },
            { 0x8003, new(0x8003, "k_levels", typeof(ListAttribute<FloatAttribute>), 0, true, false, true) },
            { 0x8004, new(0x8004, "k_minLevel", typeof(FloatAttribute), 1, true, true, false) },
            { 0x8005, new(0x8005, "k_maxLevel", typeof(FloatAttribute), 1, true, true, false) },
            { 0x8006, new(0x8006, "k_levelMinMax", typeof(LevelMinMax), 1, true, true, false) },
            { 0x8007, new(0x8007, "k_levelPercent", typeof(FloatAttribute), 1, true, true, false) },
            { 0x8008, new(0x8008, "k_mute", typeof(BoolAttribute), 1, true, true, true) },
            { 0x8009, new(0x8009, "k_mutes", typeof(ListAttribute<BoolAttribute>), 0, true, false, true) },
            { 0x800a, new(0x800a, "k_peak", typeof(BoolAttribute), 1, true, false, true) },
            { 0x800b, new(0x800b, "k_peaks", typeof(ListAttribute<BoolAttribute>), 0, true, false, true) },
            { 0x800c, new(0x800c, "k_connected", typeof(BoolAttribute), 0, true, false, true) },
            { 0x800d, new(0x800d, "k_streaming", typeof(BoolAttribute), 0, true, false, true) },
            { 0x800e, new(0x800e, "k_muteAsGroup", typeof(BoolAttribute), 0, true, false, false) },
            { 0x800f, new(0x800f, "k_usbDeviceName", typeof(StringAttribute), 0, true, true, false) },
            { 0x8010, new(0x8010, "k_hookSwitch", typeof(BoolAttribute), 0, true, false, true) },
        };

        /// <summary>
        /// Empty: this block offers no services.
        /// </summary>
        public override Dictionary<int, ServiceInformation> Services { get; } = new();
    }
}
