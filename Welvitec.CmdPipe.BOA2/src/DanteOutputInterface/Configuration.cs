/*
 * Configuration holds a header, a list of per-channel attribute records and a latency value, and
 * converts them to and from a length-prefixed big-endian wire layout and to and from JSON. Packing
 * writes the total size taken from WireByteSize, then the header, then a 4-byte count followed by
 * each PerChannelAttrs record, then the latency. Unpacking reads the same order inside the
 * declared size and accepts a struct that ends after the header, after the channel list, or after
 * the latency. Private helpers handle the channel list for sizing, packing, unpacking, JSON and
 * equality. JSON carries only the channel list and the latency, not the header.
 */
using static System.BitConverter;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.BlockInterface;

namespace Welvitec.CmdPipe.BOA2.DanteOutputInterface
{
    // 
    // This class defines a common format for a general purpose non-atomic zgrouping
    // of wire data bytes, without regards for describing the meaning of the data.
    // 
    public sealed class Configuration:IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        // 
        // Default construtor
        // 
        public Configuration()
        {
            // Both hdr and channelAttrs are readonly, so these instances are never replaced and
            // callers change them in place through the getters.
            hdr = new();
            channelAttrs = new();
            latencyInMicroseconds = 0;
        }

        private readonly ConfigHeader hdr;
        public ConfigHeader Hdr
        {
          get { return hdr; }
        }

        /// <summary>
        /// Unpacking and FromJson append to this list as it stands rather than replacing it.
        /// </summary>
        private readonly List<PerChannelAttrs> channelAttrs;
        public List<PerChannelAttrs> ChannelAttrs
        {
          get { return channelAttrs; }
        }

        /// <summary>
        /// Keeps its current value when a decoded struct ends before the latency field.
        /// </summary>
        private uint latencyInMicroseconds;
        public uint LatencyInMicroseconds
        {
          get { return latencyInMicroseconds; }
          set { latencyInMicroseconds = value; }
        }

        // 
        // Gets the size of this struct instance when marshalled.
        // 
        public int WireByteSize
        {
            get
            {
                // The 16 fixed bytes include the 4-byte size prefix and the 4-byte latency, with
                // the remaining 8 counted for hdr, whose own WireByteSize is not asked here.
                int size = 16;
                // Adds the 4-byte channel count plus every channel's own size; with no channels
                // the total is 16 + 4 = 20.
                size += __MemberSizeHelper1(channelAttrs);
                return size;
            }
        }

        // 
        // Indicates whether the size of this struct instance is constant even for
        // sequences or substructs, and thus can be calculated statically.
        // 
        public bool SizeIsConstant
        {
            // False because the size grows with the channel count and with each channel's name
            // length.
            get { return false; }
        }

        public System.Type ValueType()
        {
            return typeof(Configuration);
        }

        public object AsValue()
        {
            return this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            // Decodes from the start of the array, using the whole array as the limit.
            int __startIndex = 0;
            return UnpackWireBytes(__wireBytes, ref __startIndex, __wireBytes.Length);
        }

        /// <summary>
        /// Reads within __indexLimit; on success __index moves past the declared struct size, on
        /// failure it stays put, although fields decoded before the failure keep their new values.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;

            // At least 4 bytes are needed for the size prefix before anything else can be read.
            bool __canExtract = __currentIndex + 4 <= __indexLimit;
            if (__canExtract)
            {
                // Extracting 'structSize' field of type 'uint32'
                __structSize = (int)((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex+1] << 16) | (__wireBytes[__currentIndex+2] << 8) | (__wireBytes[__currentIndex+3] << 0));
                // Skips past the big-endian size prefix that was just read.
                __currentIndex += 4;

                // The cast to int turns a prefix with its top bit set into a negative number,
                // which this test rejects; a size of 4 or less leaves no room for content, and a
                // size that runs past the caller's limit is rejected too, for example prefix 40 at
                // index 0 with limit 32.
                if (__structSize <= 4 || (__index + __structSize) > __indexLimit)
                {
                    __canExtract = false;
                }
                else
                {
                    // Limit extraction to the size declared for this struct.
                    __indexLimit = __index + __structSize;

                    if (__currentIndex == __indexLimit)
                    {
                        __canExtract = true;
                    }
                    else if (!hdr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        // A header that fails to decode fails the whole struct.
                        __canExtract = false;
                    }
                    else if (__currentIndex == __indexLimit)
                    {
                        // A struct that ends right after the header is accepted, leaving the
                        // channel list and latency as they were.
                        __canExtract = true;
                    }
                    else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, channelAttrs))
                    {
                        // Any failure in the count or in a channel record fails the struct, but
                        // channels decoded before it stay in the list.
                        __canExtract = false;
                    }
                    else if (__currentIndex + 4 <= __indexLimit)
                    {
                        // Extracting 'latencyInMicroseconds' field of type 'uint32'
                        latencyInMicroseconds = (uint)((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex+1] << 16) | (__wireBytes[__currentIndex+2] << 8) | (__wireBytes[__currentIndex+3] << 0));
                        // Skips past the latency just read as a big-endian uint.
                        __currentIndex += 4;
                    }
                    else
                    {
                        // Accepts a struct that ends exactly after the channel list; 1 to 3
                        // leftover bytes fail it.
                        __canExtract = (__currentIndex == __indexLimit);
                    }
                }
            }
            if (__canExtract)
            {
                // Advancing by the declared size rather than the bytes read skips any trailing
                // bytes the struct declares beyond its known fields, for example 4 extra bytes
                // when the prefix says 28 but 24 were decoded.
                __index = __index + __structSize; // Move forward past this struct
            }
            return __canExtract;
        }

        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            // The buffer is sized exactly to WireByteSize, which is also the value written as the
            // size prefix.
            byte[] __wireBytes = new byte[__structSize];
            int __index = 0;
            PackWireBytes(__wireBytes, ref __index, __structSize);
            return __wireBytes;
        }

        /// <summary>
        /// The destination must have at least WireByteSize bytes free from __index; __index ends
        /// just past the written struct.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // The field order written here must match the order UnpackWireBytes reads: size,
            // header, channel list, latency.
            __destination[__index++] = (byte)((__structSize >> 24) & 0xFF);
            __destination[__index++] = (byte)((__structSize >> 16) & 0xFF);
            __destination[__index++] = (byte)((__structSize >> 8) & 0xFF);
            __destination[__index++] = (byte)((__structSize >> 0) & 0xFF);

            hdr.PackWireBytes(__destination, ref __index);
            __PackHelper1(channelAttrs, __destination, ref __index);
            // Latency goes out big-endian, most significant byte first.
            __destination[__index++] = (byte)((latencyInMicroseconds >> 24) & 0xFF);
            __destination[__index++] = (byte)((latencyInMicroseconds >> 16) & 0xFF);
            __destination[__index++] = (byte)((latencyInMicroseconds >> 8) & 0xFF);
            __destination[__index++] = (byte)((latencyInMicroseconds >> 0) & 0xFF);
        }

        public JsonNode ToJson()
        {
            // Only the channel list and latency are serialised; the header is left out.
            return new JsonObject() { new KeyValuePair<string, JsonNode?>("channelAttrs", __ToJsonHelper1(channelAttrs)), new KeyValuePair<string, JsonNode?>("latencyInMicroseconds", latencyInMicroseconds) };
        }

        public void FromJson(JsonNode jvalue)
        {
            // Parsed channels are appended to the existing list, and the latency must convert to
            // uint.
            __FromJsonHelper1(jvalue["channelAttrs"], channelAttrs);
            latencyInMicroseconds = (uint)jvalue["latencyInMicroseconds"];
        }

        private JsonNode __ToJsonHelper1(List<PerChannelAttrs> __member)
        {
            JsonArray __list = new();
            foreach (PerChannelAttrs __each in __member)
            {
                __list.Add(__each.ToJson());
            }
            return __list;
        }

        private void __FromJsonHelper1(JsonNode jvalue, List<PerChannelAttrs> __l)
        {
            // The value must be a JSON array; each element becomes a new PerChannelAttrs filled by
            // its own FromJson.
            JsonArray __list = (JsonArray)jvalue;
            foreach (JsonNode __each in __list)
            {
                PerChannelAttrs __value = new();
                __value.FromJson(__each);
                __l.Add(__value);
            }
        }
        // 
        // Determines if two objects of this type have the same value.
        // 
        public bool ValueEquals(IBAWireStructMarshalingClass? __otherObj)
        {
            if (__otherObj == null)
            {
                // A null argument is never equal, even to an instance holding default values.
                return false;
            }
            // Casting to the sealed class throws InvalidCastException when the argument is a
            // different implementing type.
            Configuration __other = (Configuration)__otherObj;
            if (!hdr.ValueEquals(__other.hdr))
            {
                return false;
            }
            if (!__CompareHelper1(channelAttrs, __other.channelAttrs))
            {
                return false;
            }
            if (latencyInMicroseconds != __other.latencyInMicroseconds)
            {
                return false;
            }
            return true;
        }

        private int __MemberSizeHelper1(List<PerChannelAttrs> __member)
        {
            // Every list starts with a 4-byte element count, so an empty list still takes 4 bytes.
            int __size = 4; // Size of leading length info
            foreach (PerChannelAttrs __each in __member)
            {
                __size += __each.WireByteSize;
            }
            return __size;
        }

        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<PerChannelAttrs> __sequenceList)
        {
            if (__currentIndex + 4 <= __indexLimit) // Room for sequence length info?
            {
                // Extract array length first
                uint __count = (uint)((__wireBytes[__currentIndex+0] << 24) | (__wireBytes[__currentIndex+1] << 16) | (__wireBytes[__currentIndex+2] << 8) | (__wireBytes[__currentIndex+3]));
                __currentIndex += 4;

                for (int __i = 0; __i < __count; ++__i)
                {
                    PerChannelAttrs __value = new();
                    // Reaching the limit before the count is satisfied means the count promises
                    // more records than the struct holds, so decoding fails.
                    if (__currentIndex == __indexLimit)
                    {
                        return false;
                    }
                    else if (!__value.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        return false;
                    }

                    // Records are appended one by one, so a later failure leaves the earlier ones
                    // in the list.
                    __sequenceList.Add(__value);
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        private void __PackHelper1(List<PerChannelAttrs> __member, byte[] __destination, ref int __index)
        {
            int __count = __member.Count;
            // The count is written big-endian before the records, matching __UnpackHelper1.
            __destination[__index++] = (byte)((__count >> 24) & 0xFF);
            __destination[__index++] = (byte)((__count >> 16) & 0xFF);
            __destination[__index++] = (byte)((__count >> 8) & 0xFF);
            __destination[__index++] = (byte)((__count >> 0) & 0xFF);
            foreach (PerChannelAttrs __entry in __member)
            {
                __entry.PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>
        /// Walks both sequences in step; [a, b] against [a] fails when the second runs out, and [a]
        /// against [a, b] fails at the final MoveNext check.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<PerChannelAttrs> __item1, IEnumerable<PerChannelAttrs> __item2)
        {
            IEnumerator<PerChannelAttrs> __item1enumerator = __item1.GetEnumerator();
            IEnumerator<PerChannelAttrs> __item2enumerator = __item2.GetEnumerator();
            using (__item1enumerator)
            {
                using (__item2enumerator)
                {
                    while (__item1enumerator.MoveNext())
                    {
                        if (__item2enumerator.MoveNext())
                        {
                            if (!__item1enumerator.Current.ValueEquals(__item2enumerator.Current))
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    // Equal only when the second sequence has no elements left over.
                    return !__item2enumerator.MoveNext();
                }
            }
        }
    }
}
