using System;
using System.Collections.Generic;

using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.BluetoothOutputInterface
{
    /// <summary>An attribute value as a structured type.</summary>
    public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>All Status related definitions.</summary>
        private readonly Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader hdr;
        /// <summary>All Status related definitions.</summary>
        private readonly List<PerChannelAttrs> channelAttrs;

        /// <summary>Initializes a new instance of the <see cref="Configuration"/> class. </summary>
        public Configuration()
        {
            // The header and list are created once and kept for the instance's life, so decoding
            // and JSON parsing fill these same objects rather than replacing them.
            hdr = new Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader();
            channelAttrs = new List<PerChannelAttrs>();
        }

        /// <summary>Gets the value of the embedded Hdr value.</summary>
        /// <value>The embedded Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader.</value>
        public Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader Hdr { get { return hdr; } }
        /// <summary>Gets the value of the embedded ChannelAttrs value.</summary>
        /// <value>The embedded List&lt;PerChannelAttrs&gt;.</value>
        public List<PerChannelAttrs> ChannelAttrs { get { return channelAttrs; } }

        /// <summary>Gets the Size of the structure in wire bytes.</summary>
        /// <value>An Int32.</value>
        public int WireByteSize
        {
            get
            {
                // The size grows by 20 bytes per channel, the fixed size of PerChannelAttrs. For
                // example, two channels give 12 + 4 + 40 = 56 bytes.
                return 12 + (4 + (channelAttrs.Count * 20));
            }
        }

        /// <summary>Gets a value indicating whether the wire size of this type is constant.</summary>
        /// <value>
        /// <c>true</c> if size is constant; otherwise, <c>false</c>.</value>
        public bool SizeIsConstant { get { return false; } }

        /// <summary>Returns the type of the value.</summary>
        /// <returns>Attribute value type.</returns>
        public Type ValueType()
        {
            return typeof(Configuration);
        }

        /// <summary>Equivalent cast operator to recover the actual value being wrapped.</summary>
        /// <returns>The value instance.</returns>
        public object AsValue()
        {
            return this;
        }

        /// <summary>Unpacks the embedded value from wire encoded bytes.</summary>
        /// <param name="__wireBytes">Wire encoded bytes.</param>
        /// <returns>True if the unpack operation succeeded.</returns>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int ignore = 0;
            // Decodes from offset 0 with the whole array as the limit. The advanced index is
            // dropped, so trailing bytes after the struct are not reported.
            return this.UnpackWireBytes(__wireBytes, ref ignore, __wireBytes.Length);
        }

        /// <summary>Unpacks the embedded value from wire encoded bytes.</summary>
        /// <param name="__wireBytes">Wire encoded bytes.</param>
        /// <param name="__index">Index to start decode operation.</param>
        /// <param name="__indexLimit">Maximum index for decoding operation.</param>
        /// <returns>True if the unpack operation succeeded.</returns>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;

            // At least the 4-byte size prefix must fit before the limit. Otherwise nothing is read
            // and false is returned with the index unchanged.
            bool __success = (__currentIndex + 4 <= __indexLimit);
            if (__success)
            {
                // end struct, header is a 32-bit size
                uint __uint32Present =
                           ((uint)__wireBytes[__currentIndex] << 24)
                       | ((uint)__wireBytes[__currentIndex + 1] << 16)
                       | ((uint)__wireBytes[__currentIndex + 2] << 8)
                       | (uint)(__wireBytes[__currentIndex + 3])
                ;
                // The prefix is big-endian. A value with the top bit set becomes negative here and
                // is rejected by the check below.
                __structSize = (int)__uint32Present;
                __currentIndex += 4;

                // The declared size must cover more than its own 4-byte prefix and must fit inside
                // the caller's limit. This keeps nested reads from running past this struct.
                if ((__structSize <= 4) || ((__index + __structSize) > __indexLimit))
                {
                    return false;
                }
                // From here on, the limit is this struct's end, so the header and list cannot read
                // into the caller's following data.
                __indexLimit = __index + __structSize;

                // A body that ends right after the prefix is accepted. The header and channel list
                // keep whatever values they already held.
                if (__currentIndex == __indexLimit)
                {
                    __index += __structSize;
                    return true;
                }
                __success = hdr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit);
                if (!__success)
                {
                    return false;
                }
                // A body that ends after the header is also accepted, and the channel list is left
                // untouched.
                if (__currentIndex == __indexLimit)
                {
                    __index += __structSize;
                    return true;
                }
                {
                    __success = __UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, channelAttrs);
                    if (!__success)
                    {
                        return false;
                    }
                }
            }

            if (__success)
            {
                // The index always advances by the declared size, not by the bytes consumed, so
                // unknown trailing bytes inside the struct are skipped.
                __index += __structSize;
            }
            return __success;
        }

        /// <summary>Packs the embedded value to wire encoded bytes.</summary>
        /// <returns>The byte[] representation of the binary, packed or wire encoded value.</returns>
        public byte[] PackWireBytes()
        {
            int __computedByteSize = WireByteSize;
            byte[] __intermediatePacked = new byte[__computedByteSize];
            int __index = 0;
            // The buffer is sized from WireByteSize, and that same value is written as the size
            // prefix, so the two must stay in step with what the header and list actually write.
            this.PackWireBytes(__intermediatePacked, ref __index, __computedByteSize);
            return __intermediatePacked;
        }

        /// <summary>Packs the embedded value to wire encoded bytes.</summary>
        /// <param name="__destination">Destination to encode bytes.</param>
        /// <param name="__index">Index to start decode operation.</param>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            this.PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>Packs the embedded value to wire encoded bytes.</summary>
        /// <param name="__destination">Destination to encode bytes.</param>
        /// <param name="__index">Index to start decode operation.</param>
        /// <param name="__structSize">The binary size of this structure.</param>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // The size prefix is written big-endian. It counts the whole struct, including these 4
            // bytes, to match the decoder's check.
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;
            hdr.PackWireBytes(__destination, ref __index);
            this.__PackHelper1(channelAttrs, __destination, ref __index);
        }

        /// <summary>Converts the Json object structure to .Net objects.</summary>
        /// <returns>An attribute value as Json object.</returns>
        public JsonNode ToJson()
        {
            // Only the channel list goes to JSON. The header is not written.
            var jvalue = new JsonObject {
                { "channelAttrs", this.__ToJsonHelper1(channelAttrs) }
            };
            return jvalue;
        }

        /// <summary>Parse the attribute value structure values.</summary>
        /// <param name="jvalue">Json structure values.</param>
        public void FromJson(JsonNode jvalue)
        {
            // Parsed channels are appended to the existing list, so parsing into an instance that
            // already has channels leaves the old entries in front.
            this.__FromJsonHelper1(jvalue["channelAttrs"], channelAttrs);
        }

        /// <summary>Serialize the structure to json object</summary>
        /// <param name="__member">struct vector<t> to be serialized.</param>
        /// <returns>Json object of structure.</returns>
        private JsonNode __ToJsonHelper1(List<PerChannelAttrs> __member)
        {
            var jvalue = new JsonArray();
            foreach (var item in __member) {
                jvalue.Add(item.ToJson());
            }
            return jvalue;
        }

        /// <summary>Populates structure with Json values</summary>
        /// <param name="jvalue">Jason object to be serialized.</param>
        /// <param name="__l">Output parameter with parsed vector value.</param>
        private void __FromJsonHelper1(JsonNode jvalue, List<PerChannelAttrs> __l)
        {
            // The cast requires the node to be a JSON array.
            foreach (var item in (JsonArray)jvalue)
            {
                var member = new PerChannelAttrs();
                member.FromJson(item);
                __l.Add(member);
            }
        }

        /// <summary>Compares another opaque object to this value</summary>
        /// <returns>True if the members are equal.</returns>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            // The argument must be a Configuration. Any other type makes this cast throw instead
            // of returning false.
            var __other = (Configuration)__otherObj;
            if (!hdr.ValueEquals(__other.hdr))
            {
                return false;
            }
            // The lists match only if they have the same length and are pairwise equal in order.
            if (!__CompareHelper1(channelAttrs, __other.channelAttrs))
            {
                return false;
            }
            return true;
        }


        /// <summary>Packs the embedded value to wire encoded bytes.</summary>
        /// <param name="__wireBytes">Wire encoded bytes.</param>
        /// <param name="__currentIndex">Current unpack index for decoding operation.</param>
        /// <param name="__indexLimit">Maximum index for decoding operation.</param>
        /// <param name="__sequenceList">Destination to store decode bytes.</param>
        /// <returns>True if unpack/decode operation succeeded.</returns>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<PerChannelAttrs> __sequenceList)
        {
            bool __success = true;
            if (__currentIndex + 4 <= __indexLimit)
            {
                uint sequenceLength =
                           ((uint)__wireBytes[__currentIndex] << 24)
                       | ((uint)__wireBytes[__currentIndex + 1] << 16)
                       | ((uint)__wireBytes[__currentIndex + 2] << 8)
                       | (uint)(__wireBytes[__currentIndex + 3])
                ;
                __currentIndex += 4;
                // The count comes from the wire and is bounded only by the bytes left. Each
                // element needs at least its own size prefix, so a count larger than the remaining
                // data fails partway through.
                for (var index = 0; index < sequenceLength; ++index)
                {
                    var __member = new PerChannelAttrs();
                    // If the data runs out before the declared count is reached, decoding fails.
                    // Elements already decoded stay in the list.
                    if (__currentIndex == __indexLimit)
                    {
                        return false;
                    }
                    if (!__member.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        return false;
                    }
                    // Elements are appended, so decoding into a list that already holds entries
                    // keeps them.
                    __sequenceList.Add(__member);
                }
                return __success;
            }
            return false;
        }

        /// <summary>Packs the embedded value to wire encoded bytes.</summary>
        /// <param name="__member">Embedded List of PerChannelAttrs to pack.</param>
        /// <param name="__destination">Destination to store decode bytes.</param>
        /// <param name="__index">Index to start encode operation.</param>
        private void __PackHelper1(List<PerChannelAttrs> __member, byte[] __destination, ref int __index)
        {
            // The element count is written as a big-endian 32-bit value, followed by each element
            // with its own size prefix.
            int __count = __member.Count;
            __destination[__index++] = (byte)(__count >> 24);
            __destination[__index++] = (byte)(__count >> 16);
            __destination[__index++] = (byte)(__count >> 8);
            __destination[__index++] = (byte)__count;

            foreach (var __subMember in __member)
            {
                __subMember.PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>Compares the List of PerChannelAttrs object to the in-memory value.</summary>
        /// <param name="__item1">The In-Memory value.</param>
        /// <param name="__item2">The other value to compare.</param>
        /// <returns>True if the members are equal.</returns>
        private bool __CompareHelper1(IEnumerable<PerChannelAttrs> __item1, IEnumerable<PerChannelAttrs> __item2)
        {
            using (var __enumerator1 = __item1.GetEnumerator())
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
                // Equal only if the second sequence is also exhausted, so a longer second list
                // compares unequal.
                return !__enumerator2.MoveNext();
            }
        }
    }
}
