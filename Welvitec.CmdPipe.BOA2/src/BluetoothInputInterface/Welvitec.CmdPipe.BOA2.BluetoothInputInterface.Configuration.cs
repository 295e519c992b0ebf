using System;
using System.Collections.Generic;

using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.BluetoothInputInterface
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
            // The header and list are created once and reused, so decoding and FromJson fill these
            // existing objects.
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
                // Each channel adds a fixed 20 bytes. For example, one channel gives 12 + 4 + 20 =
                // 36.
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
            // Decodes the whole array from offset 0, and the resulting index is not returned.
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

            // Without room for the 4-byte size prefix, nothing is read and false is returned.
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
                // A big-endian size with the top bit set becomes negative and is rejected below.
                __structSize = (int)__uint32Present;
                __currentIndex += 4;

                // The declared size must exceed its own prefix and stay within the caller's limit.
                if ((__structSize <= 4) || ((__index + __structSize) > __indexLimit))
                {
                    return false;
                }
                // The limit is narrowed to this struct's end so the nested reads stay inside it.
                __indexLimit = __index + __structSize;

                // A body holding only the prefix succeeds, and the existing header and channels
                // are kept.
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
                // A body that ends after the header succeeds without touching the channel list.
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
                // The index advances by the declared size, skipping any unknown trailing bytes.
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
            // WireByteSize sets both the buffer size and the written size prefix, so it must match
            // what the header and list write.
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
            // The big-endian size prefix counts the whole struct, including these 4 bytes.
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
            // The header is not included in the JSON, only the channel list.
            var jvalue = new JsonObject {
                { "channelAttrs", this.__ToJsonHelper1(channelAttrs) }
            };
            return jvalue;
        }

        /// <summary>Parse the attribute value structure values.</summary>
        /// <param name="jvalue">Json structure values.</param>
        public void FromJson(JsonNode jvalue)
        {
            // Channels are appended to the current list rather than replacing it.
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
            // The node must be a JSON array for this cast.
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
            // A non-Configuration argument makes this cast throw.
            var __other = (Configuration)__otherObj;
            if (!hdr.ValueEquals(__other.hdr))
            {
                return false;
            }
            // Channels must match in count and in order.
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
                // The wire count is limited only by the remaining bytes. Running out before the
                // count is reached fails.
                for (var index = 0; index < sequenceLength; ++index)
                {
                    var __member = new PerChannelAttrs();
                    // The data ending before all declared elements are read is a failure. Earlier
                    // elements stay appended.
                    if (__currentIndex == __indexLimit)
                    {
                        return false;
                    }
                    if (!__member.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        return false;
                    }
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
            // The count is big-endian, followed by each channel's own size-prefixed bytes.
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
                // The second sequence must also end for the lists to be equal.
                return !__enumerator2.MoveNext();
            }
        }
    }
}
