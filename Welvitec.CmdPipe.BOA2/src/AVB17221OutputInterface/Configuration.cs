/*
 * Holds the output block's settings structure and converts it to and from three forms: a
 * length-prefixed big-endian byte layout, a JSON object and a value comparison. Packing writes, in
 * order, a 4-byte total size, the header, a counted list of per-channel records, a length-prefixed
 * null-terminated UTF-8 stream name, and then four 4-byte fields. Unpacking reads the same order
 * and accepts data whose declared size ends exactly on a field boundary; fields past that end keep
 * their current values. The header and the channel list are owned instances that are filled in
 * place, and both unpacking and JSON loading append to the list rather than replace it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.AVBTypes;
using Welvitec.CmdPipe.BOA2.BlockInterface;

namespace Welvitec.CmdPipe.BOA2.AVB17221OutputInterface
{
    public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Created once in the constructor and never replaced. Unpacking fills it in place through
        /// its own UnpackWireBytes, and it is written to the wire but left out of the JSON form.
        /// </summary>
        private readonly ConfigHeader hdr;
        public ConfigHeader Hdr
        {
            get
            {
                return hdr;
            }
        }

        /// <summary>
        /// The readonly reference points to a list that unpacking and FromJson add to without
        /// clearing it first. Loading into an instance that already has channels yields the old
        /// entries followed by the new ones.
        /// </summary>
        private readonly List<PerChannelAttrs> channelAttrs;
        public List<PerChannelAttrs> ChannelAttrs
        {
            get
            {
                return channelAttrs;
            }
        }

        /// <summary>
        /// Packed as UTF-8 followed by a zero byte, and the constructor sets it to empty. Packing
        /// and WireByteSize pass it to Encoding.UTF8.GetBytes, so a null assigned through the
        /// property makes both of them throw.
        /// </summary>
        private string streamName;
        public string StreamName
        {
            get
            {
                return streamName;
            }
            set
            {
                streamName = value;
            }
        }

        /// <summary>
        /// Sent on the wire as the enum's numeric value in 4 big-endian bytes, and in JSON as its
        /// name. Unpacking casts the raw 32-bit value, so an undefined number is kept as it is.
        /// </summary>
        private DataFormat format;
        public DataFormat Format
        {
            get
            {
                return format;
            }
            set
            {
                format = value;
            }
        }

        private uint networkDelay;
        public uint NetworkDelay
        {
            get
            {
                return networkDelay;
            }
            set
            {
                networkDelay = value;
            }
        }

        /// <summary>
        /// Both this flag and faultOnInactive travel as 4-byte fields, written as 00 00 00 01 for
        /// true. Reading treats any non-zero byte among the four as true.
        /// </summary>
        private bool useCableRedundancy;
        public bool UseCableRedundancy
        {
            get
            {
                return useCableRedundancy;
            }
            set
            {
                useCableRedundancy = value;
            }
        }

        private bool faultOnInactive;
        public bool FaultOnInactive
        {
            get
            {
                return faultOnInactive;
            }
            set
            {
                faultOnInactive = value;
            }
        }

        /// <summary>
        /// Unpacking only overwrites the fields it finds, so on a fresh instance these defaults are
        /// what remains in any field missing from a short payload.
        /// </summary>
        public Configuration()
        {
            hdr = new ConfigHeader();
            channelAttrs = new List<PerChannelAttrs>();
            streamName = string.Empty;
            format = DataFormat.LINEAR_PCM;
            networkDelay = 0;
            useCableRedundancy = false;
            faultOnInactive = false;
        }

        public int WireByteSize
        {
            get
            {
                // The 28 covers the 4-byte size prefix, the four trailing 4-byte fields (20 bytes)
                // and 8 bytes counted for the header. The list adds its 4-byte count plus 24 bytes
                // per channel, and the name adds its 4-byte length prefix plus the terminator. For
                // two channels and the name "out": 28 + (4 + 48) + (3 + 5) = 88.
                return 28 + (4 + channelAttrs.Count * 24) + (Encoding.UTF8.GetBytes(streamName).Length + 5);
            }
        }

        /// <summary>
        /// False because the size grows with the channel count and with the encoded length of the
        /// name.
        /// </summary>
        public bool SizeIsConstant
        {
            get
            {
                return false;
            }
        }

        public Type ValueType()
        {
            return typeof(Configuration);
        }

        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Parses one structure starting at offset 0. The buffer may be longer than the structure,
        /// because the declared size prefix, not the array length, sets the end.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// On success __index advances by the declared size. On failure __index is left unchanged,
        /// but fields and list entries read before the failure keep their new values.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;
            // With fewer than 4 bytes before the limit, even the size prefix is missing, so the
            // result starts out as failure.
            bool __unpackWellFormed = __currentIndex + 4 <= __indexLimit;
            if (__currentIndex + 4 <= __indexLimit)
            {
                // The size prefix is big-endian and counts itself: the bytes 00 00 00 58 give 88.
                __structSize = __wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex + 1] << 16
                    | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3];
                __currentIndex += 4;
                // A size of 4 or less leaves no room for content, and a prefix with the top bit
                // set reads as negative and lands here too. A size that reaches past the caller's
                // limit also fails.
                if (__structSize <= 4 || (__index + __structSize) > __indexLimit)
                {
                    __unpackWellFormed = false;
                }
                else
                {
                    // From here on, every read is bounded by the end of this structure rather than
                    // by the outer limit.
                    __indexLimit = __index + __structSize;
                    if (__currentIndex == __indexLimit)
                    {
                        __unpackWellFormed = true;
                    }
                    else if (!hdr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        // Reached when the header's own unpack rejects its bytes. On success the
                        // header has already advanced __currentIndex past itself.
                        __unpackWellFormed = false;
                    }
                    else if (__currentIndex == __indexLimit)
                    {
                        // Data that ends right after the header is accepted, and the list and all
                        // later fields keep their current values.
                        __unpackWellFormed = true;
                    }
                    else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, this.channelAttrs))
                    {
                        // The list is read through __UnpackHelper1, which appends records to
                        // channelAttrs as it goes.
                        __unpackWellFormed = false;
                    }
                    else if (__currentIndex + 4 > __indexLimit)
                    {
                        // This rule repeats for every later field: no bytes left means success,
                        // while 1 to 3 stray bytes mean failure.
                        __unpackWellFormed = __currentIndex == __indexLimit;
                    }
                    else
                    {
                        // The length includes the terminating zero byte, so a 3-byte name arrives
                        // with length 4.
                        uint __string_size = (uint)(__wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex + 1] << 16
                            | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]);
                        __currentIndex += 4;
                        // Adding an int to a uint is evaluated as long, so a huge length cannot
                        // wrap around and slip past this check.
                        if (__currentIndex + __string_size > __indexLimit)
                        {
                            __unpackWellFormed = false;
                        }
                        else
                        {
                            // Reads length − 1 bytes to drop the terminator. A length of 0 or 1
                            // yields an empty name.
                            if (__string_size > 1)
                            {
                                this.streamName = Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)__string_size - 1);
                            }
                            else
                            {
                                this.streamName = string.Empty;
                            }
                            // Advances by the full declared length, which skips the terminator as
                            // well.
                            __currentIndex = __currentIndex + (int)__string_size;

                            if (__currentIndex + 4 > __indexLimit)
                            {
                                __unpackWellFormed = __currentIndex == __indexLimit;
                            }
                            else
                            {
                                this.format = (DataFormat)(__wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex + 1] << 16
                                    | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]);
                                __currentIndex += 4;

                                if (__currentIndex + 4 > __indexLimit)
                                {
                                    __unpackWellFormed = __currentIndex == __indexLimit;
                                }
                                else
                                {
                                    this.networkDelay = (uint)(__wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex + 1] << 16
                                        | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]);
                                    __currentIndex += 4;

                                    if (__currentIndex + 4 > __indexLimit)
                                    {
                                        __unpackWellFormed = __currentIndex == __indexLimit;
                                    }
                                    else
                                    {
                                        this.useCableRedundancy = __wireBytes[__currentIndex] != 0 || __wireBytes[__currentIndex + 1] != 0
                                            || __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0;
                                        __currentIndex += 4;

                                        if (__currentIndex + 4 > __indexLimit)
                                        {
                                            __unpackWellFormed = __currentIndex == __indexLimit;
                                        }
                                        else
                                        {
                                            this.faultOnInactive = __wireBytes[__currentIndex] != 0 || __wireBytes[__currentIndex + 1] != 0
                                                || __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0;
                                            __currentIndex += 4;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Advances by the declared size rather than by the bytes actually read. Any bytes
            // inside the declared size that no field consumed are therefore skipped.
            if (__unpackWellFormed)
            {
                __index = __index + __structSize;
            }
            return __unpackWellFormed;
        }

        /// <summary>
        /// Allocates exactly WireByteSize bytes, and the returned array begins with that size as
        /// its prefix.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int __wireBytesSize = WireByteSize;
            byte[] __destination = new byte[__wireBytesSize];
            int __index = 0;
            PackWireBytes(__destination, ref __index, __wireBytesSize);
            return __destination;
        }

        /// <summary>
        /// Writes starting at __index with no bounds checks. The caller's array must have
        /// WireByteSize bytes free from __index, or an IndexOutOfRangeException stops the write
        /// partway through.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// The field order here must match UnpackWireBytes exactly. The prefix written is
        /// __structSize as passed in, not recomputed from the bytes that follow.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);

            this.hdr.PackWireBytes(__destination, ref __index);

            // Writes a 4-byte count, then each channel's 24-byte record.
            __PackHelper1(this.channelAttrs, __destination, ref __index);
            // string size = string + 1 (for the terminating null character added to the end of the string (C/C++ style)
            byte[] utf8arry = Encoding.UTF8.GetBytes(this.streamName);
            // The extra byte is the terminator, and UnpackWireBytes subtracts it again when
            // reading.
            int utf8arry_length = utf8arry.Length + 1;
            __destination[__index++] = (byte)(utf8arry_length >> 24);
            __destination[__index++] = (byte)(utf8arry_length >> 16);
            __destination[__index++] = (byte)(utf8arry_length >> 8);
            __destination[__index++] = (byte)(utf8arry_length);
            utf8arry.CopyTo(__destination, __index);
            __index = __index + utf8arry.Length;    // skip over the bytes in the string
            __destination[__index++] = 0;   // Null terminator for the UTF8 encoding

            // The enum is cast to uint and written big-endian, so its number, not its name, goes
            // on the wire.
            __destination[__index++] = (byte)(((uint)this.format >> 24));
            __destination[__index++] = (byte)(((uint)this.format >> 16));
            __destination[__index++] = (byte)(((uint)this.format >> 8));
            __destination[__index++] = (byte)(((uint)this.format));
            __destination[__index++] = (byte)(this.networkDelay >> 24);
            __destination[__index++] = (byte)(this.networkDelay >> 16);
            __destination[__index++] = (byte)(this.networkDelay >> 8);
            __destination[__index++] = (byte)(this.networkDelay);
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(this.useCableRedundancy == true ? 1 : 0);
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(this.faultOnInactive == true ? 1 : 0);
        }

        /// <summary>
        /// The header is not written here, so a JSON round trip restores every field except hdr.
        /// </summary>
        public JsonNode ToJson()
        {
            JsonNode __member;
            __member = __ToJsonHelper1(this.channelAttrs);
            return new JsonObject
            {
                {"channelAttrs", __member},
                {"streamName", this.streamName},
                {"format", this.format.ToString()},
                {"networkDelay", this.networkDelay},
                {"useCableRedundancy", this.useCableRedundancy},
                {"faultOnInactive", this.faultOnInactive}
            };
        }

        /// <summary>
        /// Expects every key to be present. The channel array is appended to the current list, the
        /// header is left untouched, and the format string is parsed by member name through
        /// Enum.Parse.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            __FromJsonHelper1(jvalue["channelAttrs"], this.channelAttrs);
            this.streamName = (string)jvalue["streamName"];
            this.format = (DataFormat)Enum.Parse(typeof(DataFormat), jvalue["format"].ToString());
            this.networkDelay = (uint)jvalue["networkDelay"];
            this.useCableRedundancy = (bool)jvalue["useCableRedundancy"];
            this.faultOnInactive = (bool)jvalue["faultOnInactive"];
        }

        private JsonNode __ToJsonHelper1(List<PerChannelAttrs> __member)
        {
            JsonArray __jarr = new JsonArray();
            foreach (PerChannelAttrs elem in __member)
            {
                __jarr.Add(elem.ToJson());
            }
            return __jarr;
        }

        /// <summary>
        /// Casts the node to JsonArray, so a missing or non-array value throws before any element
        /// is added.
        /// </summary>
        private void __FromJsonHelper1(JsonNode jvalue, List<PerChannelAttrs> __l)
        {
            foreach (JsonNode __jnode in (JsonArray)jvalue)
            {
                PerChannelAttrs __obj = new PerChannelAttrs();
                __obj.FromJson(__jnode);
                __l.Add(__obj);
            }
        }

        /// <summary>
        /// Throws InvalidCastException if the argument is not a Configuration. Otherwise it
        /// compares the header, then the channel list element by element in order, then each scalar
        /// field, stopping at the first difference.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }

            Configuration asstruct = (Configuration)__otherObj;

            if (!this.hdr.ValueEquals(asstruct.hdr))
            {
                return false;
            }
            if (!__CompareHelper1(this.channelAttrs, asstruct.channelAttrs))
            {
                return false;
            }
            if (this.streamName != asstruct.streamName)
            {
                return false;
            }
            if (this.format != asstruct.format)
            {
                return false;
            }
            if (this.networkDelay != asstruct.networkDelay)
            {
                return false;
            }
            if (this.useCableRedundancy != asstruct.useCableRedundancy)
            {
                return false;
            }
            if (this.faultOnInactive != asstruct.faultOnInactive)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads a 4-byte count and then that many records, appending each one as it succeeds.
        /// Returns false when the count itself does not fit before the limit.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<PerChannelAttrs> __sequenceList)
        {
            bool __unpackWellFormed = true;
            if (__currentIndex + 4 <= __indexLimit)
            {
                uint __size = (uint)(__wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex + 1] << 16
                    | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]);
                __currentIndex += 4;
                // The int counter is compared with the uint count as long, so a count above
                // int.MaxValue does not wrap. Such a count still fails once the data runs out.
                for (int i = 0; i < __size; i++)
                {
                    PerChannelAttrs temp = new PerChannelAttrs();
                    // Each record needs at least one byte left, so a count larger than the data
                    // fails at the first missing record. Records appended before that point stay
                    // in the list.
                    if (__currentIndex == __indexLimit)
                    {
                        return false;
                    }
                    if (!temp.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        return false;
                    }
                    __sequenceList.Add(temp);
                }
                return __unpackWellFormed;
            }
            return false;
        }

        /// <summary>
        /// The count is taken from List.Count, so the number read back equals the number of records
        /// packed.
        /// </summary>
        private void __PackHelper1(List<PerChannelAttrs> __member, byte[] __destination, ref int __index)
        {
            int __size = __member.Count;
            __destination[__index++] = (byte)(__size >> 24);
            __destination[__index++] = (byte)(__size >> 16);
            __destination[__index++] = (byte)(__size >> 8);
            __destination[__index++] = (byte)__size;
            foreach (PerChannelAttrs item in __member)
            {
                item.PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>
        /// Walks both sequences in step. It returns true only when they have the same length and
        /// every pair passes ValueEquals, so two empty lists compare equal.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<PerChannelAttrs> __item1, IEnumerable<PerChannelAttrs> __item2)
        {
            using (var oneEnumerator = __item1.GetEnumerator())
            using (var twoEnumerator = __item2.GetEnumerator())
            {
                while (oneEnumerator.MoveNext())
                {
                    if (!twoEnumerator.MoveNext())
                    {
                        return false;
                    }
                    if (!oneEnumerator.Current.ValueEquals(twoEnumerator.Current))
                    {
                        return false;
                    }
                }
                return !twoEnumerator.MoveNext();
            }
        }
    }
}
