/*
 * Encodes and decodes a partition connector block's settings, both as a big-endian byte stream and
 * as JSON. Configuration holds a header and a list of PerChannelAttrs. Packing writes a 4-byte
 * total size, the header, a 4-byte entry count and then each entry, and every entry again starts
 * with its own size. Unpacking walks the same order and keeps each nested read inside the size its
 * prefix declares. It then moves the caller's index past the whole declared size, and decoded
 * values overwrite fields in place while new list entries are added after those already present.
 */
namespace Welvitec.CmdPipe.BOA2.PartitionConnectorOutputInterface
{
    using System;
    using Welvitec.CmdPipe.BOA2.BlockInterface;
    using Welvitec.CmdPipe.BOA2.ClassCode;
    using Welvitec.CmdPipe.BOA2.AVBTypes;
    using System.Text.Json.Nodes;
    using System.Collections.Generic;


    /// <summary>
    /// Top-level structure whose wire size varies with the number of channel entries and the byte
    /// length of their stream names.
    /// </summary>
    public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Readonly reference that unpacking fills in place; JSON conversion leaves the header out
        /// entirely.
        /// </summary>
        private readonly ConfigHeader hdr = new ConfigHeader();
        /// <summary>
        /// The reference is readonly but the list is mutable: callers edit it through ChannelAttrs,
        /// and both decoders append to it without clearing it first.
        /// </summary>
        private readonly List<PerChannelAttrs> channelAttrs = new List<PerChannelAttrs>();

        public ConfigHeader Hdr { get { return hdr; } }

        public List<PerChannelAttrs> ChannelAttrs { get { return channelAttrs; } }

        /// <summary>
        /// The 12 fixed bytes are this structure's 4-byte size prefix plus the bytes allotted to
        /// hdr, and the helper adds the 4-byte entry count and each entry's own size. Example: one
        /// entry named "Main" (23 bytes) gives 12 + 4 + 23 = 39.
        /// </summary>
        public int WireByteSize { get { return (12 + __MemberSizeHelper1(channelAttrs)); } }
        public bool SizeIsConstant { get { return false; } }
        public Type ValueType() { return typeof(Configuration); }
        public object AsValue() { return this; }

        /// <summary>
        /// Decodes a buffer that begins at this structure's size prefix, using the buffer length as
        /// the outer limit.
        /// </summary>
        public bool UnpackWireBytes(Byte[] __wireBytes)
        {
            int __currentIndex = 0;
            return UnpackWireBytes(__wireBytes, ref __currentIndex, __wireBytes.Length);
        }

        //! Unpack the object from a region, given an index and the size of the object
        public bool UnpackWireBytes(Byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            // Works on a copy so the caller's index moves only when the whole structure decodes.
            int __currentIndex = __index;

            // Check to see if there is enough data to get the length
            int __structSize = 0;
            bool __result = ((__currentIndex + 4) <= __indexLimit);

            // See if the length data is there
            if (__result)
            {
                // Get the structure size
                __structSize = ((int)(__wireBytes[__currentIndex] << 24) | (int)(__wireBytes[__currentIndex + 1] << 16) | (int)(__wireBytes[__currentIndex + 2] << 8) | (int)(__wireBytes[__currentIndex + 3]));

                // Update our index
                __currentIndex += 4;

                // Check if the structure size is valid
                if ((__structSize > 4) && ((__index + __structSize) <= __indexLimit))
                {
                    // Set the new index limit
                    __indexLimit = __index + __structSize;

                    // A structure is always at least 4 bytes
                    if (__currentIndex == __indexLimit)
                    {
                        __result = true;
                    }

                    // Unpack the Config Header
                    else if (!hdr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        // A header that fails to decode fails the whole structure and leaves the
                        // caller's index where it was.
                        __result = false;
                    }

                    // Pad Member value to greater than 4 bytes
                    else if (__currentIndex == __indexLimit)
                    {
                        // The structure ended right after the header, so the channel list keeps
                        // whatever entries it already had and the decode still succeeds.
                        __result = true;
                    }

                    // unpack the channel Attributes
                    else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, channelAttrs))
                    {
                        // A failing entry fails the whole structure, but entries decoded before it
                        // remain in channelAttrs.
                        __result = false;
                    }
                }
                else
                {
                    // Reached when the declared size is 4 or less or runs past the limit. It is
                    // also reached when the size is negative, which happens when the top byte is
                    // 0x80 or higher and the int shift sets the sign bit.
                    __result = false;
                }
            }

            // Advances by the declared size rather than by the bytes consumed, so a structure that
            // stops early or carries extra trailing bytes still leaves the index at whatever
            // follows. Example: a declared size of 40 read at index 10 puts the index at 50.
            if (__result)
            {
                // Update the index
                __index = __index + __structSize;
            }

            return __result;
        }
        //! Pack the object into a region
        public Byte[] PackWireBytes()
        {
            // The buffer is exactly WireByteSize bytes long, so that value must equal the number
            // of bytes the writes below produce.
            int __structSize = WireByteSize;
            Byte[] __destination = new Byte[__structSize];

            int __index = 0;
            PackWireBytes(__destination, ref __index, __structSize);
            return __destination;
        }
        //! Pack the object into a region, given an index
        public void PackWireBytes(Byte[] __destination, ref int __index)
        {
            // The caller must leave at least WireByteSize bytes free from __index; afterwards the
            // index points just past the written structure.
            PackWireBytes(__destination, ref __index, WireByteSize);
        }
        /// <summary>
        /// Writes the size prefix most significant byte first, then the header and the counted
        /// channel list, in the order UnpackWireBytes reads them.
        /// </summary>
        private void PackWireBytes(Byte[] __destination, ref int __index, int __structSize)
        {
            // NumBytes of member varrying in size
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;

            // Pack the hdr
            hdr.PackWireBytes(__destination, ref __index);

            // pack the channel Attributes
            __PackHelper1(channelAttrs, __destination, ref __index);
        }

        /// <summary>
        /// Only the channel list goes into JSON; hdr is neither written here nor read back by
        /// FromJson.
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject()
            {
                { "channelAttrs", __ToJsonHelper1(channelAttrs) },
            };
        }

        /// <summary>
        /// Expects a JSON array under "channelAttrs". Each element becomes a new entry appended
        /// after any entries already in the list.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            __FromJsonHelper1(jvalue["channelAttrs"], channelAttrs);
        }
        /// <summary>
        /// Keeps list order, so JSON array element i is channel entry i.
        /// </summary>
        private JsonNode __ToJsonHelper1(List<PerChannelAttrs> __member)
        {
            JsonArray arrayOut = new JsonArray();
            foreach (var entry in __member)
            {
                arrayOut.Add(entry.ToJson());
            }
            return arrayOut;
        }

        private void __FromJsonHelper1(JsonNode jvalue, List<PerChannelAttrs> __l)
        {
            foreach (var entry in (JsonArray)jvalue)
            {
                PerChannelAttrs val = new PerChannelAttrs();
                val.FromJson(entry);
                __l.Add(val);
            }
        }

        /// <summary>
        /// A null argument returns false, while an object of another marshaling class makes the
        /// cast below throw InvalidCastException.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            // Test for Null
            if (__otherObj == null) { return false; }

            var __other = (Configuration)__otherObj;

            // Test Class members for differences

            if (!hdr.ValueEquals(__other.hdr)) { return false; }

            if (!__CompareHelper1(channelAttrs, __other.channelAttrs)) { return false; }


            return true;
        }
        /// <summary>
        /// Starts at 4 for the count field that precedes the entries. Example: entries of 23 and 19
        /// bytes give 4 + 23 + 19 = 46.
        /// </summary>
        private int __MemberSizeHelper1(List<PerChannelAttrs> __member)
        {
            int structSize = 4;
            foreach (var val in __member)
            {
                structSize += val.WireByteSize;
            }

            return structSize;
        }
        /// <summary>
        /// Reads a 4-byte big-endian entry count, then decodes up to that many entries within the
        /// limit. If only 1 to 3 bytes remain for the count, it fails.
        /// </summary>
        private bool __UnpackHelper1(Byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<PerChannelAttrs> __sequenceList)
        {
            bool __result = true;
            // Check to see if there is enough data to get the length
            if (__currentIndex + 4 <= __indexLimit)
            {
                UInt32 __count = (uint)((uint)__wireBytes[__currentIndex] << 24
                        | (uint)__wireBytes[__currentIndex + 1] << 16
                        | (uint)__wireBytes[__currentIndex + 2] << 8
                        | (uint)__wireBytes[__currentIndex + 3]);
                __currentIndex += 4;

                // The count acts only as an upper bound, because the loop stops successfully as
                // soon as the region runs out. Example: a count of 5 with exactly two entries'
                // worth of bytes yields two entries and success, but bytes ending partway through
                // an entry fail.
                for (int i = 0; i < __count; i++)
                {
                    PerChannelAttrs newValue = new PerChannelAttrs();
                    // Pad Member value to greater than 4 bytes
                    if (__currentIndex == __indexLimit)
                    {
                        __result = true;
                        break;
                    }
                    else if (!newValue.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        __result = false;
                        break;
                    }

                    // An entry is appended only after it has decoded fully.
                    __sequenceList.Add(newValue);
                }
            }
            else
            {
                __result = false;
            }

            return __result;
        }

        //! Pack a variable lenhth entry into a region
        private void __PackHelper1(List<PerChannelAttrs> __member, Byte[] __destination, ref int __index)
        {
            // The count goes on the wire as a 4-byte big-endian value, followed by each entry in
            // list order.
            int __length = __member.Count;

            __destination[__index++] = (Byte)(__length >> 24);
            __destination[__index++] = (Byte)(__length >> 16);
            __destination[__index++] = (Byte)(__length >> 8);
            __destination[__index++] = (Byte)(__length);

            foreach (var entry in __member)
            {
                entry.PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>
        /// Lists match only when they have the same length and their entries match pairwise in
        /// order. Example: [a, b] against [a] fails on the second pass because the second
        /// enumerator has no next element.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<PerChannelAttrs> __item1, IEnumerable<PerChannelAttrs> __item2)
        {
            using (var enum1 = __item1.GetEnumerator())
            using (var enum2 = __item2.GetEnumerator())
            {
                while (enum1.MoveNext())
                {
                    if (!enum2.MoveNext())
                    {
                        return false;
                    }
                    if (!enum1.Current.ValueEquals(enum2.Current))
                    {
                        return false;
                    }
                }

                // Catches the case where the second list is longer, such as [a] against [a, b].
                return !enum2.MoveNext();
            }
        }
    }



    /// <summary>
    /// One channel entry made of a stream name, a network delay, a stream id suffix and a data
    /// format. Every field has a fixed width except the name.
    /// </summary>
    public sealed class PerChannelAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private String streamName = String.Empty;
        private UInt32 networkDelay = 0u;
        private UInt16 streamIdSuffix = 0;
        private DataFormat format = DataFormat.LINEAR_PCM;

        public String StreamName { get { return streamName; } set { streamName = value; } }

        public UInt32 NetworkDelay { get { return networkDelay; } set { networkDelay = value; } }

        public UInt16 StreamIdSuffix { get { return streamIdSuffix; } set { streamIdSuffix = value; } }

        public DataFormat Format { get { return format; } set { format = value; } }

        /// <summary>
        /// Counts 4 size bytes, 4 string-length bytes, the UTF-8 name with its terminating zero, 4
        /// delay bytes, 2 suffix bytes and 4 format bytes, which sums to 19 plus the name's byte
        /// length. For example, "Main" gives 23.
        /// </summary>
        public int WireByteSize { get { return (14 + (System.Text.Encoding.UTF8.GetBytes(streamName).Length + 5)); } }
        public bool SizeIsConstant { get { return false; } }
        public Type ValueType() { return typeof(PerChannelAttrs); }
        public object AsValue() { return this; }

        public bool UnpackWireBytes(Byte[] __wireBytes)
        {
            int __currentIndex = 0;
            return UnpackWireBytes(__wireBytes, ref __currentIndex, __wireBytes.Length);
        }

        //! Unpack the object from a region, given an index and the size of the object
        public bool UnpackWireBytes(Byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            // Works on a copy so the caller's index moves only on success.
            int __currentIndex = __index;

            // Check to see if there is enough data to get the length
            int __structSize = 0;
            bool __result = ((__currentIndex + 4) <= __indexLimit);

            // See if the length data is there
            if (__result)
            {
                // Get the structure size
                __structSize = ((int)(__wireBytes[__currentIndex] << 24) | (int)(__wireBytes[__currentIndex + 1] << 16) | (int)(__wireBytes[__currentIndex + 2] << 8) | (int)(__wireBytes[__currentIndex + 3]));

                // Update our index
                __currentIndex += 4;

                // Check if the structure size is valid
                if ((__structSize > 4) && ((__index + __structSize) <= __indexLimit))
                {
                    // Set the new index limit
                    __indexLimit = __index + __structSize;

                    // Check to see if there is enough data to get the length
                    if (__currentIndex + 4 > __indexLimit)
                    {
                        // Each field step ends like this when fewer bytes remain than the field
                        // needs. Landing exactly on the limit means the structure stopped at a
                        // field boundary, so the decode succeeds and this field and later ones
                        // keep their prior values; a partial field fails. Example: declared size
                        // 13 with an empty name holds only the size, the length, the terminator
                        // and the delay, so suffix and format stay unchanged.
                        __result = (__currentIndex == __indexLimit);
                    }
                    else
                    {
                        // Member is a string
                        UInt32 __stringLength = (uint)((uint)__wireBytes[__currentIndex] << 24
                                | (uint)__wireBytes[__currentIndex + 1] << 16
                                | (uint)__wireBytes[__currentIndex + 2] << 8
                                | (uint)__wireBytes[__currentIndex + 3]);
                        __currentIndex += 4;

                        // The declared string length includes the terminator byte, and all of it
                        // must fit before the limit.
                        if (__currentIndex + __stringLength > __indexLimit)
                        {
                            __result = false;
                        }
                        else
                        {
                            // A length of 0 or 1 decodes as an empty name. Otherwise the last
                            // byte, which the packer writes as the terminator, is left out of the
                            // text.
                            if (__stringLength > 1)
                            {
                                streamName = System.Text.Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)__stringLength - 1);
                            }
                            else
                            {
                                streamName = String.Empty;
                            }
                            // Skips the whole declared length, terminator included.
                            __currentIndex = __currentIndex + (int)__stringLength;

                            // Check to see if there is enough data to get the length
                            if (__currentIndex + 4 > __indexLimit)
                            {
                                __result = (__currentIndex == __indexLimit);
                            }
                            else
                            {
                                // Get networkDelay
                                networkDelay = (uint)((uint)__wireBytes[__currentIndex] << 24
                                        | (uint)__wireBytes[__currentIndex + 1] << 16
                                        | (uint)__wireBytes[__currentIndex + 2] << 8
                                        | (uint)__wireBytes[__currentIndex + 3]);
                                __currentIndex += 4;

                                // Check to see if there is enough data to get the length
                                if (__currentIndex + 2 > __indexLimit)
                                {
                                    __result = (__currentIndex == __indexLimit);
                                }
                                else
                                {
                                    // Get streamIdSuffix
                                    streamIdSuffix = (UInt16)((uint)__wireBytes[__currentIndex] << 8
                                            | (uint)__wireBytes[__currentIndex + 1]);
                                    __currentIndex += 2;

                                    // Check to see if there is enough data to get the length
                                    if (__currentIndex + 4 > __indexLimit)
                                    {
                                        __result = (__currentIndex == __indexLimit);
                                    }
                                    else
                                    {
                                        // Get format
                                        format = (DataFormat)((uint)__wireBytes[__currentIndex] << 24
                                                | (uint)__wireBytes[__currentIndex + 1] << 16
                                                | (uint)__wireBytes[__currentIndex + 2] << 8
                                                | (uint)__wireBytes[__currentIndex + 3]);
                                        // Format was read as a raw 32-bit value and cast to
                                        // DataFormat without checking that it names a defined
                                        // member.
                                        __currentIndex += 4;

                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    __result = false;
                }
            }

            // As in Configuration, the index moves by the declared size even when later fields
            // were absent.
            if (__result)
            {
                // Update the index
                __index = __index + __structSize;
            }

            return __result;
        }
        //! Pack the object into a region
        public Byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            Byte[] __destination = new Byte[__structSize];

            int __index = 0;
            PackWireBytes(__destination, ref __index, __structSize);
            return __destination;
        }
        //! Pack the object into a region, given an index
        public void PackWireBytes(Byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }
        /// <summary>
        /// Writes the size, name length, name bytes, zero terminator, delay, suffix and format,
        /// with every multi-byte integer most significant byte first.
        /// </summary>
        private void PackWireBytes(Byte[] __destination, ref int __index, int __structSize)
        {
            // NumBytes of member varrying in size
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;

            {
                // Example: "Main" encodes as length 00 00 00 05, then the four UTF-8 bytes and a
                // trailing 00. The length counts the terminator, as the reader expects.
                Byte[] lbytes = System.Text.Encoding.UTF8.GetBytes(streamName);
                int lvalue = lbytes.Length + 1;   // for null terminator

                __destination[__index++] = (Byte)(lvalue >> 24);
                __destination[__index++] = (Byte)(lvalue >> 16);
                __destination[__index++] = (Byte)(lvalue >> 8);
                __destination[__index++] = (Byte)(lvalue & 0xFF);

                lbytes.CopyTo(__destination, __index);
                __index += lbytes.Length;

                __destination[__index++] = (Byte)0;
            }

            {
                __destination[__index++] = (Byte)(networkDelay >> 24);
                __destination[__index++] = (Byte)(networkDelay >> 16);
                __destination[__index++] = (Byte)(networkDelay >> 8);
                __destination[__index++] = (Byte)(networkDelay);
            }

            {
                // The 16-bit suffix takes only two bytes.
                __destination[__index++] = (Byte)(streamIdSuffix >> 8);
                __destination[__index++] = (Byte)(streamIdSuffix);
            }

            {
                // Format goes out as its underlying 32-bit value.
                __destination[__index++] = (Byte)(((UInt32)format >> 24) & 0xFF);
                __destination[__index++] = (Byte)(((UInt32)format >> 16) & 0xFF);
                __destination[__index++] = (Byte)(((UInt32)format >> 8) & 0xFF);
                __destination[__index++] = (Byte)((UInt32)format & 0xFF);
            }

        }

        /// <summary>
        /// Format is written by name, which FromJson parses back with Enum.Parse.
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject()
            {
                { "streamName", streamName },
                { "networkDelay", networkDelay },
                { "streamIdSuffix", streamIdSuffix },
                { "format", format.ToString() },
            };
        }

        public void FromJson(JsonNode jvalue)
        {
            streamName = (String)jvalue["streamName"];
            networkDelay = (uint)jvalue["networkDelay"];
            streamIdSuffix = (UInt16)jvalue["streamIdSuffix"];
            // Enum.Parse throws ArgumentException for a name that DataFormat does not define.
            format = (DataFormat)Enum.Parse(typeof(DataFormat), (string)jvalue["format"].ToString());
        }

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            // Test for Null
            if (__otherObj == null) { return false; }

            var __other = (PerChannelAttrs)__otherObj;

            // Test Class members for differences

            if (streamName != __other.streamName) { return false; }

            if (networkDelay != __other.networkDelay) { return false; }

            if (streamIdSuffix != __other.streamIdSuffix) { return false; }

            if (format != __other.format) { return false; }


            return true;
        }
    }

}
