/*
 * Serializes a configuration made of a header, a list of per-channel attribute records and a list
 * of logic sources. It converts them to and from a length-prefixed big-endian byte format and to
 * and from JSON, and compares two instances by value. On the wire the struct opens with a 4-byte
 * total size that counts itself. The header follows, then each list as a 4-byte element count plus
 * its elements. WireByteSize computes that total, PackWireBytes writes it, and UnpackWireBytes
 * reads it back, accepting a struct that ends after any whole field. The two lists belong to the
 * instance but are handed out as mutable references, and both unpacking and FromJson append to
 * them rather than replace them.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.Logic;
using Welvitec.CmdPipe.BOA2.BlockInterface;

namespace Welvitec.CmdPipe.BOA2.FlipFlopInterface
{
    public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass, IBALogicConnectionConsumer
    {
        /// <summary>
        /// The header is packed and unpacked before the lists and is checked by ValueEquals. ToJson
        /// and FromJson leave it out, so a JSON round trip keeps whatever header the target
        /// instance already holds.
        /// </summary>
        private readonly ConfigHeader hdr = new ConfigHeader();
        public ConfigHeader Hdr
        {
            get { return hdr; }
        }

        /// <summary>
        /// The getter returns the live list, so callers fill it before packing; WireByteSize and
        /// the packed bytes reflect its contents at the moment of the call.
        /// </summary>
        private readonly List<PerChannelAttrs> channelAttrs = new List<PerChannelAttrs>();
        public List<PerChannelAttrs> ChannelAttrs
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
            // The 12 is a fixed count that includes the 4-byte size prefix. The header's size is
            // not asked of hdr here, so the rest of that 12 must equal what hdr.PackWireBytes
            // writes, or the array from PackWireBytes() will not match the bytes written into it.
            get { return 12 + __MemberSizeHelper1(channelAttrs) + __MemberSizeHelper2(logicInputs); }
        }

        public bool SizeIsConstant
        {
            // False because the total grows with the number of list elements and with each
            // element's own size.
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
            // Starts at offset 0 with the array length as the outer bound; the struct's own size
            // prefix then decides where reading stops, and bytes after it are ignored.
            return UnpackWireBytes(__wireBytes, ref __initializeIndex, __wireBytes.Length);
        }

        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            // A local cursor is used so the caller's index moves only on success, and then by the
            // declared size rather than by what was consumed.
            int __localIndex = __index;
            int __structSize = 0;
            bool __structUnpackResult = false;

            bool __enoughInBuffer = (__localIndex + 4) <= __indexLimit;
            if (__enoughInBuffer)
            {
                // Big-endian 32-bit size that includes these four bytes, e.g. 00 00 00 34 gives
                // 52; a value with the top bit set becomes a negative int and is rejected by the
                // next check.
                __structSize = (((__wireBytes[__localIndex + 0]) << 24) + ((__wireBytes[__localIndex + 1]) << 16) + ((__wireBytes[__localIndex + 2]) << 8) + ((__wireBytes[__localIndex + 3])));
                __localIndex += 4;
                // A size of 4 or less, or one reaching past the caller's limit, fails before any
                // field or the caller's index is touched.
                if ((__structSize <= 4) || (((__index + __structSize) > __indexLimit)))
                {
                    __structUnpackResult = false;
                    __enoughInBuffer = false;
                }
                else
                {
                    // From here every read is bounded by the end of this struct, so nested unpacks
                    // cannot run into the bytes that follow it.
                    __indexLimit = __index + __structSize;
                    // Each check of the cursor against the limit treats a struct that ends early
                    // as valid, and the fields it leaves out keep their current values.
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
                                // On success __enoughInBuffer stays true, which is how control
                                // reaches the logic-input step below.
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

            // Reached only after the channel list was read, since every earlier outcome clears
            // __enoughInBuffer.
            if (__enoughInBuffer)
            {
                if (__localIndex == __indexLimit)
                {
                    __structUnpackResult = true;
                    __enoughInBuffer = false;
                }
                else
                {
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
                // On failure the index is left where it was, but any elements the helpers already
                // appended to the lists remain in them.
                __index += __structSize;
            }
            return __structUnpackResult;
        }

        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            byte[] __destination = new byte[__structSize];
            int __index = 0;
            // The array is sized by WireByteSize, so the header and elements must write exactly
            // the bytes that property counts.
            PackWireBytes(__destination, ref __index, __structSize);
            return __destination;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            // The destination needs WireByteSize free bytes from __index; afterwards the index
            // points just past the written struct.
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // The prefix is the computed WireByteSize, which UnpackWireBytes later uses to locate
            // the end of this struct.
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
            // A missing key yields null and the helper's foreach then throws a
            // NullReferenceException; parsed items are appended to the existing lists.
            __FromJsonHelper1((JsonArray)jvalue["channelAttrs"], channelAttrs);
            __FromJsonHelper2((JsonArray)jvalue["logicInputs"], logicInputs);
        }

        private JsonNode __ToJsonHelper1(List<PerChannelAttrs> __member)
        {
            JsonArray __arr1 = new JsonArray();
            foreach (PerChannelAttrs d in __member) {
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

        private void __FromJsonHelper1(JsonNode jvalue, List<PerChannelAttrs> __l)
        {
            foreach (JsonNode jvalue2 in ((JsonArray)jvalue)) {
                PerChannelAttrs __val2 = new PerChannelAttrs();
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
            // A non-null argument of another type throws InvalidCastException here instead of
            // returning false.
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
        /// Four bytes for the element count plus each element's own WireByteSize, e.g. two 16-byte
        /// elements give 36.
        /// </summary>
        private int __MemberSizeHelper1(List<PerChannelAttrs> __member)
        {
            int __length = 4;
            foreach (PerChannelAttrs __member2 in __member) {
                __length += __member2.WireByteSize;
            }
            return __length;
        }

        private int __MemberSizeHelper2(List<LogicSource> __member)
        {
            int __length = 4;
            foreach (LogicSource __member2 in __member) {
                __length += __member2.WireByteSize;
            }
            return __length;
        }


        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<PerChannelAttrs> __sequenceList)
        {
            if ((__currentIndex + 4) <= __indexLimit) {
                // The count is read as unsigned. Each element must still fit before the limit, so
                // an oversized count fails once the bytes run out and does not loop on.
                uint __length = (uint)((((__wireBytes[__currentIndex + 0]) << 24) + ((__wireBytes[__currentIndex + 1]) << 16) + ((__wireBytes[__currentIndex + 2]) << 8) + ((__wireBytes[__currentIndex + 3]))));
                __currentIndex += 4;
                for (int __index = 0; __index < __length; ++__index) {
                    PerChannelAttrs __value = new PerChannelAttrs();
                    // An element needs at least its size prefix, so reaching the limit here means
                    // the count claimed more elements than the struct holds.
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

        private void __PackHelper1(List<PerChannelAttrs> __member, byte[] __destination, ref int __index)
        {
            // The count is written big-endian ahead of the elements, in the layout __UnpackHelper1
            // reads back.
            var __length = __member.Count;
            __destination[__index++] = (byte)(__length >> 24);
            __destination[__index++] = (byte)(__length >> 16);
            __destination[__index++] = (byte)(__length >> 8);
            __destination[__index++] = (byte)__length;
            foreach (PerChannelAttrs __member2 in __member) {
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

        private bool __CompareHelper1(IEnumerable<PerChannelAttrs> __item1, IEnumerable<PerChannelAttrs> __item2)
        {
            // Walks both sequences in step. They are equal only if every pair matches by
            // ValueEquals and both end together, e.g. [a,b] against [a,b,c] fails at the final
            // MoveNext.
            IEnumerator<PerChannelAttrs> __myEnumerator = __item1.GetEnumerator();
            IEnumerator<PerChannelAttrs> __otherEnumerator = __item2.GetEnumerator();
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
}
