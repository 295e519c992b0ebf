using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;
namespace Welvitec.CmdPipe.BOA2.AECInterface
{
    /// <summary>
    /// Echo-canceller configuration: a size prefix, a header, then a count-prefixed list of
    /// per-channel attribute records.
    /// </summary>
    public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <value> hdr field to define hdr contextual parameter. </value>
        private readonly Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader hdr;
        /// <value> channelAttrs field to define channelAttrs contextual parameter. </value>
        private readonly List<PerChannelAttrs> channelAttrs;
        public Configuration()
        {
            this.hdr = new Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader();
            this.channelAttrs = new List<PerChannelAttrs>();
        }
        public Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader Hdr
        {
            get
            {
                return this.hdr;
            }
        }
        public List<PerChannelAttrs> ChannelAttrs
        {
            get
            {
                return this.channelAttrs;
            }
        }
        public int WireByteSize
        {
            get
            {
                // 4-byte size prefix + 12 bytes for the header + 4-byte channel count + 160 bytes
                // per channel; for two channels 4 + 12 + 4 + 320 = 340. The 12 and 160 must match
                // what the header and each PerChannelAttrs actually write.
                return 12 + (4 + (this.channelAttrs.Count * 160));
            }
        }
        public bool SizeIsConstant
        {
            get
            {
                return false;
            }
        }
        ///<summary> Returns a Reflection.Type for struct (class) of this field.</summary>
        public Type ValueType()
        {
            return typeof(Configuration);
        }
        ///<summary>  Returns a C# Object boxed. </summary>
        public object AsValue()
        {
            return this;
        }
        /// Reads type value from given array of bytes. </summary>
        /// <param name="__wireBytes">Encoded byte array of desired type.</value>
        /// <returns>True for success, else false.</returns>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int index = 0;
            return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }
        /// <summary>Reads type value from given array of bytes starting from destinated index and NOT beyond indexLimit. </summary>
        /// <param name="__wireBytes">Encoded byte array of desired type.</value>
        /// <param name="__index">Specified index of source byte.</value>
        /// <param name="__indexLimit">Maximum ranged index access of source byte.</value>
        /// <returns>True for success, else false.</returns>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int currentIndex = __index;
            int structSize = 0;
            bool result = true;
            if ((currentIndex + 4) <= __indexLimit)
            {
                structSize = (__wireBytes[currentIndex++] << 24) | (__wireBytes[currentIndex++] << 16) | (__wireBytes[currentIndex++] << 8) | __wireBytes[currentIndex++];
                // Same framing rule as the other records: the size counts its own four bytes and
                // must stay inside the caller's limit.
                if (structSize <= 4 || __index + structSize > __indexLimit)
                {
                    return false;
                }
                __indexLimit = __index + structSize;
                // A record that ends straight after its size prefix is accepted and leaves the
                // header and channel list as they were.
                if (currentIndex != __indexLimit)
                {
                    if (this.hdr.UnpackWireBytes(__wireBytes, ref currentIndex, __indexLimit) == false)
                    {
                        result = false;
                    }
                    else if (currentIndex != __indexLimit)
                    {
                        // Channels are appended to the existing list, so unpacking into an
                        // instance that already holds channels leaves the old ones in front.
                        if (this.__UnpackHelper1(__wireBytes, ref currentIndex, __indexLimit, this.channelAttrs) == false)
                        {
                            result = false;
                        }
                    }
                    else
                    {
                        result = true;
                    }
                }
                else
                {
                    result = true;
                }
            }
            else
            {
                result = false;
            }
            if (result == true)
            {
                // As with the meters, the index jumps by the declared size, so bytes beyond the
                // parsed fields are skipped.
                __index = __index + structSize;
            }
            return result;
        }
        /// <summary>Stores value of type into wire-byte array.</summary>
        /// <returns>Byte array of origin value type.</returns>
        public byte[] PackWireBytes()
        {
            int structSize = WireByteSize;
            byte[] result = new byte[structSize];
            int index = 0;
            PackWireBytes(result, ref index, structSize);
            return result;
        }
        /// <summary >Stores destinated value type into a given target buffer array.</parameter>
        /// <param name="__destination">Stoarge array to output data.</summary>
        /// <param name="__index">Starting array index for the output.</param>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, this.WireByteSize);
        }
        ///<summary> Stores destinated value type into a given target buffer array.</summary>
        /// <param name="__destination">Stoarge array to output data.</summary>
        /// <param name="__index">Starting array index for the output.</param>
        /// <param name="__structSize">Size of this structure.</param>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = ((byte) (__structSize >> 24));
            __destination[__index++] = ((byte) (__structSize >> 16));
            __destination[__index++] = ((byte) (__structSize >> 8));
            __destination[__index++] = ((byte) __structSize);
            this.hdr.PackWireBytes(__destination, ref __index);
            this.__PackHelper1(this.channelAttrs, __destination, ref __index);
        }
        ///<summary>  Returning a JSON object that represented localized value. </summary>
        public JsonNode ToJson()
        {
            // Only the channel list goes to JSON; the header is neither written here nor read back
            // in FromJson.
            JsonNode jvalue = new JsonObject
            {
                { "channelAttrs", this.__ToJsonHelper1(this.channelAttrs) }
            };
            return jvalue;
        }
        ///<summary> Overwrites the values of the localized object value from the JSON that's input by the user. </summary>
        public void FromJson(JsonNode jvalue)
        {
            // Parsed channels are appended to the current list rather than replacing it.
            this.__FromJsonHelper1(jvalue["channelAttrs"], this.channelAttrs);
        }
        /// <summary> Generated helper ToJson() function. All other member types are supported in this standard ToJsonHelper() function.</summary>
        /// <param name="__member">Member object to be operated on.</param>
        /// <returns>JSON array base type repressing an instance of all underlying object member values.</returns>
        private JsonNode __ToJsonHelper1(List<PerChannelAttrs> __member)
        {
            JsonArray jvalue = new JsonArray();
            foreach (PerChannelAttrs value in __member)
            {
                jvalue.Add(value.ToJson());
            }
            return jvalue;
        }
        /// <summary> Generated helper FromJson() function. All other member types are supported in this standard FromJsonHelper() function.</summary>
        /// <param name="jvalue">Encoded JSON value as an intermediary for FromJsonHelper() function.</param>
        ///<param name="__l">Member to be updated.</param>
        private void __FromJsonHelper1(JsonNode jvalue, List<PerChannelAttrs> __l)
        {
            // The cast throws if the key is missing or its value is not an array.
            foreach (JsonNode element in (JsonArray) jvalue)
            {
                PerChannelAttrs value = new PerChannelAttrs();
                value.FromJson(element);
                __l.Add(value);
            }
        }
        /// <summary>Performs member-wise comparisons of current struct value against another value.</summary>
        /// <param name="__otherObj">Target object to compare against.</summary>
        /// <returns>True for members-equal comparison, else false./returns>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            Configuration other = (Configuration) __otherObj;
            if (this.hdr.ValueEquals(other.hdr) == false)
            {
                return false;
            }
            if (__CompareHelper1(this.channelAttrs, other.channelAttrs) == false)
            {
                return false;
            } 
            return true;
        } 
        /// <summary> Generated helper unpackwirebytes() function. All other member types are supported in this standard UnpackWireBytesHelper() function.</summary>
        /// <param name="__wireBytes">Encoded byte array of source value.</param>
        ///<param name="__currentIndex">Pointer at current index of this operation.</param>
        ///<param name="__indexLimit">Maximum address range limit of this byte array for this operation.</param>
        ///<param name="__sequenceList">Member sequence list to be updated.</param>
        ///<returns>True for successful operation, else false.</returns>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<PerChannelAttrs> __sequenceList)
        {
            bool result = true;
            if ((__currentIndex + 4) <= __indexLimit)
            {
                // The count is read as four big-endian bytes into an unsigned value, so a high
                // first byte cannot turn it negative.
                ulong __arrayLength = (((ulong) (__wireBytes[__currentIndex + 0])) << 24) | (((ulong) (__wireBytes[__currentIndex + 1])) << 16) | (((ulong) (__wireBytes[__currentIndex + 2])) << 8) | ((ulong) (__wireBytes[__currentIndex + 3]));
                __currentIndex = __currentIndex + 4;
                for (uint ll = 0; ll < __arrayLength; ++ll)
                {
                    PerChannelAttrs value = new PerChannelAttrs();
                    // Hitting the end of the record before the declared count of channels is read
                    // fails the whole unpack; channels added so far stay in the list.
                    if (__currentIndex == __indexLimit)
                    {
                        return false;
                    }
                    else if (value.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit) == false)
                    {
                        return false;
                    }
                    __sequenceList.Add(value);
                }
                // After the last counted channel any remaining bytes within the limit are left
                // unread, and the outer unpack skips them by its size prefix.
                return result;
            }
            return false;
        } 
        /// <summary> Generated helper PackWireBytes() function. All other member types are supported in this standard PackWireBytesHelper() function.</summary>
        /// <param name="__member">Member to be operated on.</param>
        ///<param name="__destination">A byte array to be updated.</param>
        ///<param name="__index">Current index of where to update.</param>
        private void __PackHelper1(List<PerChannelAttrs> __member, byte[] __destination, ref int __index)
        {
            // The count written here must equal the number of records that follow, because the
            // reader loops exactly that many times.
            int __memberCount = __member.Count;
            __destination[__index++] = ((byte) (__memberCount >> 24));
            __destination[__index++] = ((byte) (__memberCount >> 16));
            __destination[__index++] = ((byte) (__memberCount >> 8));
            __destination[__index++] = ((byte) __memberCount);
            foreach (PerChannelAttrs item in __member)
            {
                item.PackWireBytes(__destination, ref __index);
            } 
        } 
        /// <summary> Generated helper compare() function. All other member types are supported in this standard CompareHelper() function.</summary>
        /// <param name="__item1">First member object to be operated on.</param>
        ///<param name="__item2">Second member object to be operated on.</param>
        ///<returns>True if members are equal, else false.</returns>
        private bool __CompareHelper1(IEnumerable<PerChannelAttrs> __item1, IEnumerable<PerChannelAttrs> __item2)
        {
            // Lists are equal only when they have the same length and every pair in order is
            // value-equal; order matters.
            using (IEnumerator<PerChannelAttrs> e1 = __item1.GetEnumerator())
            using (IEnumerator<PerChannelAttrs> e2 = __item2.GetEnumerator())
            {
                while (e1.MoveNext())
                {
                    if (e2.MoveNext() == false)
                    {
                        return false;
                    }
                    if (e1.Current.ValueEquals(e2.Current) == false)
                    {
                        return false;
                    }
                }
                // If the second list still has an element after the first ends, it is longer and
                // the lists differ.
                if (e2.MoveNext() == true)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
