/*
 * Holds a header plus a list of per-channel attribute records, and converts them to and from a
 * length-prefixed big-endian wire record and to and from JSON. The wire record starts with a
 * 4-byte size that counts the whole record, itself included, then the header, then a 4-byte item
 * count and the items. UnpackWireBytes narrows its read limit to that declared size, so the header
 * and item readers cannot run past the record. JSON carries only the list, not the header, and
 * both unpack paths append to the existing list instead of replacing it.
 */
using Welvitec.CmdPipe.BOA2.BlockInterface;
using System;
using System.Collections.Generic;


namespace Welvitec.CmdPipe.BOA2.AECReferenceInterface
{
    
    public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    { 
        private readonly ConfigHeader hdr;
        /// <summary>
        /// Filled by unpacking or by FromJson, and both append to it; the getter hands out this
        /// live list, so callers can edit it and so change WireByteSize.
        /// </summary>
        private readonly List<PerChannelAttrs> channelAttrs;
        public Configuration()
        { 
            hdr = new ConfigHeader();
            channelAttrs = new List<PerChannelAttrs>();
        }

        public ConfigHeader Hdr { get { return hdr; } }
        public List<PerChannelAttrs> ChannelAttrs { get { return channelAttrs; } }

        /// <summary>
        /// The 12 covers the 4-byte size prefix plus 8 bytes taken for hdr, the next 4 hold the
        /// item count, and each item is taken as 8 bytes. With 3 channels this gives 12 + 4 + 3*8 =
        /// 40, which is both the prefix written and the buffer PackWireBytes() allocates.
        /// </summary>
        public int WireByteSize { get { return 12 + (4 + channelAttrs.Count * 8); } }
        public bool SizeIsConstant { get { return false; } }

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
            int __zero = 0;
            // Treats the whole array as one record that starts at offset 0.
            return UnpackWireBytes(__wireBytes, ref __zero, __wireBytes.Length);
        }

        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __size = 0;
            bool __validIndex = (__currentIndex + 4 <= __indexLimit);
            if (__validIndex)
            {
                // A big-endian signed read: a first byte of 0x80 or more gives a negative size,
                // which the check below rejects.
                __size = ((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | (__wireBytes[__currentIndex + 3]));
                __currentIndex += 4;
                // A size of 4 or less leaves no room past the prefix, and a size that reaches past
                // the caller's limit means the buffer is truncated.
                if (__size <= 4 || __index + __size > __indexLimit)
                {
                    __validIndex = false;
                }
                else
                {
                    // From here on, every nested read is bounded by this record's end rather than
                    // by the caller's limit.
                    __indexLimit = __index + __size;
                    if (__currentIndex == __indexLimit)
                    {
                        __validIndex = true;
                    }
                    else  if (!hdr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        __validIndex = false;
                    }
                    else
                    {
                        // A record that ends right after the header counts as valid and leaves the
                        // list as it was.
                        if (__currentIndex == __indexLimit)
                        {
                            __validIndex = true;
                        }
                        else 
                        {
                            {
                                if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, channelAttrs))
                                {
                                    __validIndex = false;
                                }
                            }
                        }
                    }
                }
            }
            if (__validIndex)
            {
                // Advances by the declared size, not by the bytes consumed, so unread bytes inside
                // the record are skipped. On failure __index is left alone, but hdr and the list
                // may already be partly filled.
                __index = __index + __size;
            }

            return __validIndex;
        }

        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            byte[] __wirebytes = new byte[__structSize];
            int __index = 0;
            // The buffer is exactly WireByteSize long, so if hdr or the items write more bytes
            // than that formula assumes, the array write throws.
            PackWireBytes(__wirebytes, ref __index, __structSize);
            return __wirebytes;
        }

        /// <summary>
        /// The caller must supply room for WireByteSize bytes from __index; the destination length
        /// is not checked here.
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
            __destination[__index++] = (byte)(__structSize);
            hdr.PackWireBytes(__destination, ref __index);
           __PackHelper1(channelAttrs, __destination,  ref __index); 
        }

        public System.Text.Json.Nodes.JsonNode ToJson() {
            // hdr is not written, so a JSON round trip keeps only the channel list.
            return new System.Text.Json.Nodes.JsonObject(null) {
                { "channelAttrs", __ToJsonHelper1(channelAttrs) },
            };
        }

        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue) {
            __FromJsonHelper1(jvalue["channelAttrs"], channelAttrs);
        }

        private System.Text.Json.Nodes.JsonNode __ToJsonHelper1(List<PerChannelAttrs> __member) {
            var __jsonArray = new System.Text.Json.Nodes.JsonArray();
            foreach (var __item in __member)
            {
                __jsonArray.Add(__item.ToJson());
            }
            return __jsonArray;
        }

        private void __FromJsonHelper1(System.Text.Json.Nodes.JsonNode jvalue, List<PerChannelAttrs> __l) {
            // A missing key gives null and a non-array node fails the cast, so both throw. Items
            // are appended to whatever the list already holds.
            foreach (System.Text.Json.Nodes.JsonNode __item in (System.Text.Json.Nodes.JsonArray)jvalue)
            {
                var __subval = new PerChannelAttrs();
                __subval.FromJson(__item);
                __l.Add(__subval);
            }
        }

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            // An argument of another type throws InvalidCastException instead of returning false.
            Configuration __otherConfiguration = (Configuration)__otherObj;
            if (!this.hdr.ValueEquals(__otherConfiguration.hdr))
            {
                return false;
            }
            if (!__CompareHelper1(this.channelAttrs, __otherConfiguration.channelAttrs))
            {
                return false;
            }
            return true;
        }

        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<PerChannelAttrs> __sequenceList)
        {
            bool __validIndex = true;
            if (__currentIndex + 4 <= __indexLimit)
            {
                // The count is read unsigned. The loop below fails as soon as the record end is
                // reached before the count is met.
                UInt32 __len = (UInt32)((((UInt32)__wireBytes[__currentIndex]) << 24) | (((UInt32)__wireBytes[__currentIndex + 1]) << 16) | (((UInt32)__wireBytes[__currentIndex + 2]) << 8) | (((UInt32)__wireBytes[__currentIndex + 3])));
                __currentIndex += 4;
                for (int __x = 0; __x < __len; ++__x)
                {
                    PerChannelAttrs __item = new PerChannelAttrs();
                    if (__currentIndex == __indexLimit)
                    {
                        __validIndex = false;
                        break;
                    }
                    else
                    {
                        if (!__item.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                        {
                            __validIndex = false;
                            break;
                        }
                        else
                        {
                            // Items read before a later failure stay in the list.
                            __sequenceList.Add(__item);
                        }
                    }
                }
                return __validIndex;
            }

            // Fewer than 4 bytes left for the count is a failure, unlike the header-only record
            // that the caller accepts.
            return false;
        }

        private void __PackHelper1(List<PerChannelAttrs> __member, byte[] __destination,  ref int __index) {
            int  __count = __member.Count;
            __destination[__index++] = (byte)(__count >> 24);
            __destination[__index++] = (byte)(__count >> 16);
            __destination[__index++] = (byte)(__count >> 8);
            __destination[__index++] = (byte)(__count);
            foreach (PerChannelAttrs __item in __member)
            {
                __item.PackWireBytes(__destination,  ref __index);
            }
        }
        
         /// <summary>
         /// An order-sensitive, length-checked comparison that walks both sequences in step. For
         /// example, [a,b] against [a,b,c] gets through the loop, then the final MoveNext on the
         /// second sequence finds c and returns false.
         /// </summary>
         private bool __CompareHelper1(IEnumerable<PerChannelAttrs> __item1, IEnumerable<PerChannelAttrs> __item2)
        {
            using (var __enumerator1 = __item1.GetEnumerator())
            {
                using (var __enumerator2 = __item2.GetEnumerator())
                {
                    while (__enumerator1.MoveNext())
                    {
                        if (!__enumerator2.MoveNext())
                        {
                            return false;
                        }
                        if (!__enumerator1.Current.ValueEquals(__enumerator2.Current))
                        {
                            return false;
                        }
                    }
                    return !__enumerator2.MoveNext();
                }
            }
        }       
   }
}
