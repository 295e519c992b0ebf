/*
 * Defines two mixer structures that can be sent on the wire and as JSON. Base holds separate lists
 * of per-channel attributes for inputs and outputs, and GroupAttrs holds two flags and a limit.
 * Both use big-endian framing: a 4-byte size prefix that counts itself, then the members in
 * declaration order, with each list written as a 4-byte count followed by its elements. Unpacking
 * narrows the readable range to the declared size, accepts records that stop early between
 * members, and advances the caller's index by the declared size. Base hands each element's
 * packing, unpacking, JSON and equality to PerChannelAttrs.
 */
using WelvitecCPLibrary5;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.ClassCode;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.MixerCommon
{
    /// <summary>
    /// Holds two independent PerChannelAttrs lists, inputs then outputs, which are packed,
    /// unpacked, serialized and compared in that order. An empty list still takes its 4-byte count
    /// on the wire.
    /// </summary>
    public sealed class Base : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// These lists are readonly: unpacking and FromJson append into these same instances, so
        /// entries from a second read land after those already present.
        /// </summary>
        private readonly List<PerChannelAttrs> inputAttrs;
        private readonly List<PerChannelAttrs> outputAttrs;
        public Base()
        {
            inputAttrs = new List<PerChannelAttrs>();
            outputAttrs = new List<PerChannelAttrs>();
        }
        public List<PerChannelAttrs> InputAttrs
        {
            get { return inputAttrs; }
        }
        public List<PerChannelAttrs> OutputAttrs
        {
            get { return outputAttrs; }
        }
        public int WireByteSize
        {
            get
            {
                // The size is the 4-byte prefix plus each list's size. With no inputs or outputs
                // this is 4 + 4 + 4 = 12. One input element reporting 16 bytes makes it 4 + 20 + 4
                // = 28. The value depends on the elements' WireByteSize at the moment of the call.
                return (4 + __MemberSizeHelper1(inputAttrs) + __MemberSizeHelper2(outputAttrs));
            }
        }
        public bool SizeIsConstant
        {
            get
            {
                return false;
            }
        }
        public Type ValueType()
        {
            return typeof(Welvitec.CmdPipe.BOA2.MixerCommon.Base);
        }

        public object AsValue()
        {
            return this;
        }
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }
        /// <summary>
        /// The declared size must be above 4 and fit below __indexLimit. The limit then shrinks to
        /// the record end, and success moves __index by the declared size whatever was consumed. A
        /// failure leaves __index unchanged, but elements already appended stay in the lists.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __nextIndex = __index;
            int __size = 0;
            bool __retVal = (__nextIndex + 4 <= __indexLimit);
            if (__retVal)
            {
                // This is a big-endian size that includes its own four bytes. A first byte of 0x80
                // or more makes it negative, which the check below rejects.
                __size = (int)(__wireBytes[__nextIndex] << 24 | __wireBytes[__nextIndex + 1] << 16 | __wireBytes[__nextIndex + 2] << 8 | __wireBytes[__nextIndex + 3]);
                __nextIndex = __nextIndex + 4;
                if ((__size > 4) && ((__index + __size) <= __indexLimit))
                {
                    __indexLimit = __index + __size;
                    // A record ending right after the prefix or after the input list succeeds,
                    // leaving the remaining list as it was. No fixed member follows the output
                    // list, so bytes left after it inside the record are simply skipped.
                    if (__nextIndex == __indexLimit)
                        __retVal = true;
                    else if (!__UnpackHelper1(__wireBytes, ref __nextIndex, __indexLimit, inputAttrs))
                        __retVal = false;
                    else if (__nextIndex == __indexLimit)
                        __retVal = true;
                    else if (!__UnpackHelper2(__wireBytes, ref __nextIndex, __indexLimit, outputAttrs))
                        __retVal = false;
                }
                else
                {
                    __retVal = false;
                }
            }
            if (__retVal)
                __index = __index + __size;
            return __retVal;
        }
        /// <summary>
        /// Allocates exactly WireByteSize bytes. The size is read once, so the prefix and the
        /// buffer length agree, and each element's size is only summed a single time.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int structSize = WireByteSize;
            byte[] __wireBytes = new byte[structSize];
            int __index = 0;
            PackWireBytes(__wireBytes, ref __index, structSize);
            return __wireBytes;
        }
        /// <summary>
        /// The caller must provide at least WireByteSize bytes from __index; __index ends just past
        /// the record.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;
            __PackHelper1(inputAttrs, __destination, ref __index);
            __PackHelper2(outputAttrs, __destination, ref __index);
        }
        /// <summary>
        /// Each element becomes its own JSON value through PerChannelAttrs.ToJson, giving two
        /// arrays in list order.
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject {
                { "inputAttrs", __ToJsonHelper1(inputAttrs)},
                { "outputAttrs", __ToJsonHelper2(outputAttrs)}
            };
        }
        public void FromJson(JsonNode jvalue)
        {
            // Each array element is rebuilt as a fresh PerChannelAttrs and appended, inputs first.
            __FromJsonHelper1(jvalue["inputAttrs"], inputAttrs);
            __FromJsonHelper2(jvalue["outputAttrs"], outputAttrs);
        }
        /// <summary>
        /// Builds a JsonArray from the list in order; __ToJsonHelper2 does the same for the
        /// outputs.
        /// </summary>
        private JsonNode __ToJsonHelper1(List<PerChannelAttrs> __member)
        {
            System.Text.Json.Nodes.JsonArray __node = new System.Text.Json.Nodes.JsonArray();
            foreach (PerChannelAttrs __item in __member)
            {
                __node.Add(__item.ToJson());
            }
            return __node;
        }
        private JsonNode __ToJsonHelper2(List<PerChannelAttrs> __member)
        {
            System.Text.Json.Nodes.JsonArray __node = new System.Text.Json.Nodes.JsonArray();
            foreach (PerChannelAttrs __item in __member)
            {
                __node.Add(__item.ToJson());
            }
            return __node;
        }
        /// <summary>
        /// The explicit cast to JsonArray throws InvalidCastException when the value is another
        /// kind of JSON node. __FromJsonHelper2 behaves the same way for the outputs.
        /// </summary>
        private void __FromJsonHelper1(JsonNode jvalue, List<PerChannelAttrs> __l)
        {
            foreach (var __f in (JsonArray)jvalue)
            {
                var __tmp = new PerChannelAttrs();
                __tmp.FromJson(__f);
                __l.Add(__tmp);
            }
        }
        private void __FromJsonHelper2(JsonNode jvalue, List<PerChannelAttrs> __l)
        {
            foreach (var __f in (JsonArray)jvalue)
            {
                var __tmp = new PerChannelAttrs();
                __tmp.FromJson(__f);
                __l.Add(__tmp);
            }
        }
        /// <summary>
        /// A null argument gives false, and an object of another marshaling class throws
        /// InvalidCastException. Equality needs both lists to match element by element through
        /// PerChannelAttrs.ValueEquals.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
                return false;
            Welvitec.CmdPipe.BOA2.MixerCommon.Base __item2 = (Welvitec.CmdPipe.BOA2.MixerCommon.Base)__otherObj;
            if (!__CompareHelper1(this.inputAttrs, __item2.inputAttrs)) return false;
            if (!__CompareHelper2(this.outputAttrs, __item2.outputAttrs)) return false;
            return true;
        }
        /// <summary>
        /// Starts at 4 for the list's count word and adds each element's own WireByteSize, so
        /// elements of different sizes are measured one by one. For two elements of 16 and 24 bytes
        /// it returns 44.
        /// </summary>
        private int __MemberSizeHelper1(List<PerChannelAttrs> __member)
        {
            int __size = 4;
            foreach (var __item in __member)
            {
                __size = __size + __item.WireByteSize;
            }
            return __size;
        }
        private int __MemberSizeHelper2(List<PerChannelAttrs> __member)
        {
            int __size = 4;
            foreach (var __item in __member)
            {
                __size = __size + __item.WireByteSize;
            }
            return __size;
        }
        /// <summary>
        /// Reads a count-prefixed list of PerChannelAttrs. Each element unpacks itself from its own
        /// size prefix and advances __currentIndex by its declared size, never past __indexLimit.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<PerChannelAttrs> __sequenceList)
        {
            bool __retVal = true;
            if ((__currentIndex + 4) > __indexLimit)
            {
                return false;
            }
            uint __ct = (uint)((uint)(__wireBytes[__currentIndex] << 24) | (uint)(__wireBytes[__currentIndex + 1] << 16) | (uint)(__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3]);
            __currentIndex = __currentIndex + 4;
            // The int i and the unsigned count are both widened to long before comparing, so a
            // count above int.MaxValue does not wrap; such a count fails once the bytes run out.
            for (int i = 0; i < __ct; i++)
            {
                PerChannelAttrs __i0 = new PerChannelAttrs();
                // Fails when the count promises more elements than remain in the record, for
                // example a count of 3 with only two elements present. Elements already unpacked
                // stay in the list.
                if (__currentIndex == __indexLimit)
                {
                    return false;
                }
                if (!__i0.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                {
                    return false;
                }
                __sequenceList.Add(__i0);
            }
            return __retVal;
        }
        /// <summary>
        /// Same steps as __UnpackHelper1, used for the output list.
        /// </summary>
        private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<PerChannelAttrs> __sequenceList)
        {
            bool __retVal = true;
            if ((__currentIndex + 4) > __indexLimit)
            {
                return false;
            }
            uint __ct = (uint)((uint)(__wireBytes[__currentIndex] << 24) | (uint)(__wireBytes[__currentIndex + 1] << 16) | (uint)(__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3]);
            __currentIndex = __currentIndex + 4;
            for (int i = 0; i < __ct; i++)
            {
                PerChannelAttrs __i0 = new PerChannelAttrs();
                if (__currentIndex == __indexLimit)
                {
                    return false;
                }
                if (!__i0.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                {
                    return false;
                }
                __sequenceList.Add(__i0);
            }
            return __retVal;
        }
        /// <summary>
        /// Writes the element count big-endian, then each element's full record including its own
        /// size prefix. This is why the size helpers add every element's WireByteSize.
        /// </summary>
        private void __PackHelper1(List<PerChannelAttrs> __member, byte[] __destination, ref int __index)
        {
            int __count = __member.Count;
            __destination[__index++] = (byte)(__count >> 24);
            __destination[__index++] = (byte)(__count >> 16);
            __destination[__index++] = (byte)(__count >> 8);
            __destination[__index++] = (byte)(__count);
            foreach (PerChannelAttrs __item in __member)
            {
                __item.PackWireBytes(__destination, ref __index);
            }
        }
        /// <summary>
        /// Same layout as __PackHelper1, used for the output list.
        /// </summary>
        private void __PackHelper2(List<PerChannelAttrs> __member, byte[] __destination, ref int __index)
        {
            int __count = __member.Count;
            __destination[__index++] = (byte)(__count >> 24);
            __destination[__index++] = (byte)(__count >> 16);
            __destination[__index++] = (byte)(__count >> 8);
            __destination[__index++] = (byte)(__count);
            foreach (PerChannelAttrs __item in __member)
            {
                __item.PackWireBytes(__destination, ref __index);
            }
        }
        /// <summary>
        /// Equal only if both sequences have the same length and each pair matches by ValueEquals.
        /// Both enumerators are disposed even when a comparison throws.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<PerChannelAttrs> __item1, IEnumerable<PerChannelAttrs> __item2)
        {
            var __enm1 = __item1.GetEnumerator();
            var __enm2 = __item2.GetEnumerator();
            try
            {
                while (__enm1.MoveNext())
                {
                    if (!__enm2.MoveNext()) return false;
                    if (!__enm1.Current.ValueEquals(__enm2.Current)) return false;
                }
                if (__enm2.MoveNext()) return false;
            }
            finally
            {
                __enm1.Dispose();
                __enm2.Dispose();
            }
            return true;
        }
        /// <summary>
        /// Same comparison as __CompareHelper1, applied to the output lists.
        /// </summary>
        private bool __CompareHelper2(IEnumerable<PerChannelAttrs> __item1, IEnumerable<PerChannelAttrs> __item2)
        {
            var __enm1 = __item1.GetEnumerator();
            var __enm2 = __item2.GetEnumerator();
            try
            {
                while (__enm1.MoveNext())
                {
                    if (!__enm2.MoveNext()) return false;
                    if (!__enm1.Current.ValueEquals(__enm2.Current)) return false;
                }
                if (__enm2.MoveNext()) return false;
            }
            finally
            {
                __enm1.Dispose();
                __enm2.Dispose();
            }
            return true;
        }
    }
    /// <summary>
    /// Purpose : Configuration structure for group control
    /// </summary>
    public sealed class GroupAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// The fixed layout is three 32-bit big-endian words after the size prefix: this flag, then
        /// bNOMLimitEnable, then uiNOMLimit.
        /// </summary>
        private bool bLastMicHoldEnable;
        private bool bNOMLimitEnable;
        private uint uiNOMLimit;
        public GroupAttrs()
        {
            bLastMicHoldEnable = false;
            bNOMLimitEnable = false;
            uiNOMLimit = 0;
        }
        public bool BLastMicHoldEnable
        {
            get { return bLastMicHoldEnable; }
            set { bLastMicHoldEnable = value; }
        }
        public bool BNOMLimitEnable
        {
            get { return bNOMLimitEnable; }
            set { bNOMLimitEnable = value; }
        }
        public uint UiNOMLimit
        {
            get { return uiNOMLimit; }
            set { uiNOMLimit = value; }
        }
        public int WireByteSize
        {
            get
            {
                // The 4-byte size prefix plus three 4-byte words gives 4 + 4 + 4 + 4 = 16.
                return 16;
            }
        }
        public bool SizeIsConstant
        {
            get
            {
                return true;
            }
        }
        public Type ValueType()
        {
            return typeof(Welvitec.CmdPipe.BOA2.MixerCommon.GroupAttrs);
        }

        public object AsValue()
        {
            return this;
        }
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }
        /// <summary>
        /// Accepts any declared size above 4 that fits, not only 16. A shorter record sets the
        /// members it covers and leaves the rest unchanged. A longer record is read for its three
        /// words and then skipped to its declared end.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __nextIndex = __index;
            int __size = 0;
            bool __retVal = (__nextIndex + 4 <= __indexLimit);
            if (__retVal)
            {
                __size = (int)(__wireBytes[__nextIndex] << 24 | __wireBytes[__nextIndex + 1] << 16 | __wireBytes[__nextIndex + 2] << 8 | __wireBytes[__nextIndex + 3]);
                __nextIndex = __nextIndex + 4;
                if ((__size > 4) && ((__index + __size) <= __indexLimit))
                {
                    __indexLimit = __index + __size;
                    // If fewer than 4 bytes remain before a member, success requires that none
                    // remain. So a record declaring size 10 fails after reading the first flag,
                    // while size 8 succeeds with only that flag set.
                    if ((__nextIndex + 4) > __indexLimit)
                    {
                        __retVal = (__nextIndex == __indexLimit);
                    }
                    else
                    {
                        // A flag is true when any of its four bytes is nonzero, so 00 00 01 00
                        // also reads as true, although packing only ever writes 00 00 00 01.
                        bLastMicHoldEnable = (__wireBytes[__nextIndex] != 0) || (__wireBytes[__nextIndex + 1] != 0) || (__wireBytes[__nextIndex + 2] != 0) || (__wireBytes[__nextIndex + 3] != 0);
                        __nextIndex = __nextIndex + 4;
                        if ((__nextIndex + 4) > __indexLimit)
                        {
                            __retVal = (__nextIndex == __indexLimit);
                        }
                        else
                        {
                            bNOMLimitEnable = (__wireBytes[__nextIndex] != 0) || (__wireBytes[__nextIndex + 1] != 0) || (__wireBytes[__nextIndex + 2] != 0) || (__wireBytes[__nextIndex + 3] != 0);
                            __nextIndex = __nextIndex + 4;
                            if ((__nextIndex + 4) > __indexLimit)
                            {
                                __retVal = (__nextIndex == __indexLimit);
                            }
                            else
                            {
                                // The shifts are done in int and the result is cast to uint, which
                                // keeps all 32 bits: bytes FF FF FF FF give 4294967295.
                                uiNOMLimit = (uint)((__wireBytes[__nextIndex] << 24) | (__wireBytes[__nextIndex + 1] << 16) | (__wireBytes[__nextIndex + 2] << 8) | __wireBytes[__nextIndex + 3]);
                                __nextIndex = __nextIndex + 4;
                            }
                        }
                    }
                }
                else
                {
                    __retVal = false;
                }
            }
            if (__retVal)
                __index = __index + __size;
            return __retVal;
        }
        public byte[] PackWireBytes()
        {
            int structSize = WireByteSize;
            byte[] __wireBytes = new byte[structSize];
            int __index = 0;
            PackWireBytes(__wireBytes, ref __index, structSize);
            return __wireBytes;
        }
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;
            // Each flag is sent as a 32-bit 0 or 1 in big-endian order, with the upper three bytes
            // always zero.
            __destination[__index++] = (byte)(((bLastMicHoldEnable != false) ? 0x01 : 0x00) >> 24);
            __destination[__index++] = (byte)(((bLastMicHoldEnable != false) ? 0x01 : 0x00) >> 16);
            __destination[__index++] = (byte)(((bLastMicHoldEnable != false) ? 0x01 : 0x00) >> 8);
            __destination[__index++] = (byte)((bLastMicHoldEnable != false) ? 0x01 : 0x00);
            __destination[__index++] = (byte)(((bNOMLimitEnable != false) ? 0x01 : 0x00) >> 24);
            __destination[__index++] = (byte)(((bNOMLimitEnable != false) ? 0x01 : 0x00) >> 16);
            __destination[__index++] = (byte)(((bNOMLimitEnable != false) ? 0x01 : 0x00) >> 8);
            __destination[__index++] = (byte)((bNOMLimitEnable != false) ? 0x01 : 0x00);
            // The limit is sent big-endian; for example, 3 is written as 00 00 00 03.
            __destination[__index++] = (byte)(uiNOMLimit >> 24);
            __destination[__index++] = (byte)(uiNOMLimit >> 16);
            __destination[__index++] = (byte)(uiNOMLimit >> 8);
            __destination[__index++] = (byte)(uiNOMLimit);
        }
        /// <summary>
        /// The keys repeat the field names, and uiNOMLimit is written as a JSON number.
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject {
                { "bLastMicHoldEnable", bLastMicHoldEnable},
                { "bNOMLimitEnable", bNOMLimitEnable},
                { "uiNOMLimit", uiNOMLimit}
            };
        }
        /// <summary>
        /// All three keys are read through explicit JsonNode conversions, so a value that cannot
        /// convert to the target type throws.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            bLastMicHoldEnable = (bool)jvalue["bLastMicHoldEnable"];
            bNOMLimitEnable = (bool)jvalue["bNOMLimitEnable"];
            uiNOMLimit = (uint)jvalue["uiNOMLimit"];
        }
        /// <summary>
        /// Compares the three members directly. A null argument gives false, and a different
        /// marshaling class throws InvalidCastException.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
                return false;
            Welvitec.CmdPipe.BOA2.MixerCommon.GroupAttrs __item2 = (Welvitec.CmdPipe.BOA2.MixerCommon.GroupAttrs)__otherObj;
            if (this.bLastMicHoldEnable != __item2.bLastMicHoldEnable) return false;
            if (this.bNOMLimitEnable != __item2.bNOMLimitEnable) return false;
            if (this.uiNOMLimit != __item2.uiNOMLimit) return false;
            return true;
        }
    }
}
