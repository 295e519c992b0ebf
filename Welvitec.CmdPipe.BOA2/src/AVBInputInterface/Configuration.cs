/*
 * Holds one input-stream configuration and converts it to and from a big-endian, size-prefixed
 * wire form and a JSON object. The configuration has a header, per-channel attributes, a stream
 * name, a data format, a stream ID suffix, two MAC address byte lists, a host ID and a card slot.
 * PackWireBytes sizes its buffer from WireByteSize and writes the fields in a fixed order.
 * UnpackWireBytes reads them back in that same order, so the two methods and the WireByteSize
 * formula must change together. Nested values use their own pack, unpack, JSON and equality
 * methods, while the private numbered helpers handle the three list fields.
 */
using System.Collections.Generic;
using Welvitec.CmdPipe.BOA2.AVBTypes;
using Welvitec.CmdPipe.BOA2.BlockInterface;

namespace Welvitec.CmdPipe.BOA2.AVBInputInterface
{
    /// <summary>
    /// The header and all three lists are created once in the constructor and exposed read-only, so
    /// decoding fills these same instances in place instead of replacing them.
    /// </summary>
    public sealed class Configuration : IBAJsonClass, IBAWireStructMarshalingClass, IBAObjectClass
    {
        /// <summary>
        /// Defaults are empty lists, an empty name, LINEAR_PCM and zeros; by the WireByteSize
        /// formula such an instance packs to 26 + 4 + 5 + 4 + 4 = 43 bytes.
        /// </summary>
        public Configuration()
        {
            hdr = new ConfigHeader();
            channelAttrs = new List<PerChannelAttrs>();
            streamName = string.Empty;
            format = DataFormat.LINEAR_PCM;
            streamIdSuffix = 0;
            primaryMacAddr = new List<byte>();
            secondaryMacAddr = new List<byte>();
            hostId = 0;
            cardSlot = 0;
        }

        public ConfigHeader Hdr => hdr;
        private readonly ConfigHeader hdr;

        // List of attributes for each channel
        public List<PerChannelAttrs> ChannelAttrs => channelAttrs;
        private readonly List<PerChannelAttrs> channelAttrs;

        // Stream Name to be used for stream scanning
        public string StreamName
        {
            get { return streamName; }
            set { streamName = value; }
        }
        private string streamName;

        public DataFormat Format
        {
            get { return format; }
            set { format = value; }
        }
        private DataFormat format;

        public ushort StreamIdSuffix
        {
            get { return streamIdSuffix; }
            set { streamIdSuffix = value; }
        }
        private ushort streamIdSuffix;

        // Primary MAC address for initiating AV data.
        public List<byte> PrimaryMacAddr => primaryMacAddr;
        private readonly List<byte> primaryMacAddr;

        // Secondary MAC address for redundant AV data.
        public List<byte> SecondaryMacAddr => secondaryMacAddr;
        private readonly List<byte> secondaryMacAddr;

        public uint HostId
        {
            get { return hostId; }
            set { hostId = value; }
        }
        private uint hostId;

        public uint CardSlot
        {
            get { return cardSlot; }
            set { cardSlot = value; }
        }
        private uint cardSlot;

        /// <summary>
        /// Sums each part of the encoding. The constant 26 covers the size prefix, header, format,
        /// suffix, host ID and card slot. Each list adds a 4-byte count, with 24 bytes per channel
        /// entry or one byte per MAC byte. The name adds a 4-byte length, its UTF-8 bytes and one
        /// terminator. Example: two channels, name "ab" and two 6-byte MACs give 26 + 52 + 7 + 10 +
        /// 10 = 105.
        /// </summary>
        public int WireByteSize => 26 + (4 + channelAttrs.Count * 24) + (System.Text.Encoding.UTF8.GetBytes(streamName).Length + 5) + (4 + primaryMacAddr.Count) + (4 + secondaryMacAddr.Count);

        /// <summary>
        /// The size depends on list lengths and name length, so WireByteSize has to be asked per
        /// instance.
        /// </summary>
        public bool SizeIsConstant => false;

        public System.Type ValueType()
        {
            return typeof(Configuration);
        }
        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Decodes one record starting at offset 0, using the whole array length as the limit.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __offset = 0;
            return UnpackWireBytes(__wireBytes, ref __offset, __wireBytes.Length);
        }

        /// <summary>
        /// Reads a 4-byte big-endian total size first, which counts the prefix itself, and requires
        /// it to exceed 4 and fit before __indexLimit. The limit is then narrowed to this record's
        /// end so that nested reads cannot run past it. Fields are read in pack order. Reaching the
        /// narrowed limit exactly at a field boundary ends decoding with true and leaves the
        /// remaining fields as they were; a field cut off partway gives false.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;
            uint __tempLen = 0;
            bool __result = 4 + __currentIndex <= __indexLimit;
            if ( __result )
            {
                __structSize = __wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3];
                __currentIndex = __currentIndex + 4;
                // A size of 4 or less, or one that reaches beyond the limit, fails before any
                // field is touched.
                if ( __structSize > 4 && (__index + __structSize) <= __indexLimit )
                {
                    __indexLimit = __index + __structSize;
                    if (__currentIndex == __indexLimit)
                        __result = true;
                    else if (!hdr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                        __result = false;
                    else if (__currentIndex == __indexLimit)
                        __result = true;
                    else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, channelAttrs))
                        __result = false;
                    else if (__currentIndex + 4 > __indexLimit)
                        __result = __currentIndex == __indexLimit;
                    else
                    {
                        // The name length is big-endian and counts the trailing zero byte that
                        // PackWireBytes writes, so "ab" arrives as length 3 followed by 'a', 'b',
                        // 0.
                        __tempLen = (uint)__wireBytes[__currentIndex] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 | (uint)__wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3];
                        __currentIndex += 4;
                        // The long cast keeps a very large length from wrapping the int index
                        // before the bounds check.
                        if ((long)__currentIndex + __tempLen > __indexLimit)
                            __result = false;
                        else
                        {
                            // Lengths 0 and 1 both give an empty name; otherwise the terminator
                            // byte is left out of the decoded text.
                            if (__tempLen > 1)
                                streamName = System.Text.Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)__tempLen - 1);
                            else
                                streamName = string.Empty;
                            // Skips the full declared length, terminator included, to land on the
                            // format field.
                            __currentIndex += (int)__tempLen;

                            if (__currentIndex + 4 > __indexLimit)
                                __result = __currentIndex == __indexLimit;
                            else
                            {
                                // The enum is rebuilt directly from its raw 32-bit big-endian
                                // value.
                                format = (DataFormat)(__wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]);
                                __currentIndex += 4;

                                if (__currentIndex + 2 > __indexLimit)
                                    __result = __currentIndex == __indexLimit;
                                else
                                {
                                    // This field is only 2 bytes, so the check just above tests
                                    // for 2 rather than 4.
                                    streamIdSuffix = (ushort)(__wireBytes[__currentIndex] << 8 | __wireBytes[__currentIndex + 1]);
                                    __currentIndex += 2;

                                    if (__currentIndex == __indexLimit)
                                        __result = true;
                                    else if (!__UnpackHelper2(__wireBytes, ref __currentIndex, __indexLimit, primaryMacAddr))
                                        __result = false;
                                    else if (__currentIndex == __indexLimit)
                                        __result = true;
                                    else if (!__UnpackHelper3(__wireBytes, ref __currentIndex, __indexLimit, secondaryMacAddr))
                                        __result = false;
                                    else if (__currentIndex + 4 > __indexLimit)
                                        __result = __currentIndex == __indexLimit;
                                    else
                                    {
                                        hostId = (uint)__wireBytes[__currentIndex] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 | (uint)__wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3];
                                        __currentIndex += 4;

                                        if (__currentIndex + 4 > __indexLimit)
                                            __result = __currentIndex == __indexLimit;
                                        else
                                        {
                                            // Card slot is the last field read; any bytes after
                                            // it, up to the declared size, are not decoded but are
                                            // still skipped below.
                                            cardSlot = (uint)__wireBytes[__currentIndex] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 | (uint)__wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3];
                                            __currentIndex += 4;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                    __result = false;
            }
            // On success the caller's index moves by the declared size, not by the bytes consumed,
            // so trailing bytes inside the record are passed over. On failure the index stays put,
            // but fields read so far are already overwritten and lists already appended to.
            if (__result)
                __index = __index + __structSize;
            return __result;
        }

        /// <summary>
        /// Allocates exactly WireByteSize bytes and fills them; the array begins with its own size
        /// prefix.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            byte[] __wireBytes = new byte[__structSize];
            int __index = 0;
            PackWireBytes(__wireBytes, ref __index, __structSize);
            return __wireBytes;
        }

        /// <summary>
        /// Writes at __index into a buffer that must have at least WireByteSize bytes of room from
        /// there; __index ends just past the record.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// The prefix written is the size passed in, not a count of the bytes written, so the
        /// WireByteSize formula must match the order and width of every write below.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);

            hdr.PackWireBytes(__destination, ref __index);
            __PackHelper1(channelAttrs, __destination, ref __index);
            // The name is encoded once here; the length written is its UTF-8 byte count plus one
            // for the terminator, matching the +5 in WireByteSize.
            byte[] __data = System.Text.Encoding.UTF8.GetBytes(streamName);
            int __tempLen = __data.Length + 1;
            __destination[__index++] = (byte)(__tempLen >> 24);
            __destination[__index++] = (byte)(__tempLen >> 16);
            __destination[__index++] = (byte)(__tempLen >> 8);
            __destination[__index++] = (byte)__tempLen;
            __data.CopyTo(__destination, __index);
            __index = __index + __data.Length;
            // This terminator is the extra byte counted in __tempLen.
            __destination[__index++] = 0;
            // The byte casts keep only the low 8 bits of each shift, so the unsigned shifts give
            // the same big-endian bytes as the signed shifts used for the other fields.
            __destination[__index++] = (byte)((int)format >>> 24);
            __destination[__index++] = (byte)((int)format >>> 16);
            __destination[__index++] = (byte)((int)format >>> 8);
            __destination[__index++] = (byte)((int)format);
            // The stream ID suffix takes 2 big-endian bytes.
            __destination[__index++] = (byte)(streamIdSuffix >> 8);
            __destination[__index++] = (byte)(streamIdSuffix);
            // Both MAC lists are written as a 4-byte count followed by their raw bytes.
            __PackHelper2(primaryMacAddr, __destination, ref __index);
            __PackHelper3(secondaryMacAddr, __destination, ref __index);
            __destination[__index++] = (byte)(hostId >> 24);
            __destination[__index++] = (byte)(hostId >> 16);
            __destination[__index++] = (byte)(hostId >> 8);
            __destination[__index++] = (byte)(hostId);
            __destination[__index++] = (byte)(cardSlot >> 24);
            __destination[__index++] = (byte)(cardSlot >> 16);
            __destination[__index++] = (byte)(cardSlot >> 8);
            __destination[__index++] = (byte)(cardSlot);
        }

        /// <summary>
        /// The header is not part of the JSON form; format is written by enum member name and the
        /// byte lists as arrays of numbers.
        /// </summary>
        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            System.Text.Json.Nodes.JsonNode __jvalue = new System.Text.Json.Nodes.JsonObject{
                { "channelAttrs", __ToJsonHelper1(channelAttrs) },
                { "streamName", streamName },
                { "format", format.ToString() },
                { "streamIdSuffix", streamIdSuffix },
                { "primaryMacAddr", __ToJsonHelper2(primaryMacAddr) },
                { "secondaryMacAddr", __ToJsonHelper3(secondaryMacAddr) },
                { "hostId", hostId },
                { "cardSlot", cardSlot }
            };

            return __jvalue;
        }

        /// <summary>
        /// Keys are read in the same set that ToJson writes; hdr keeps its current value, and the
        /// three lists are appended to as they stand rather than cleared first.
        /// </summary>
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            __FromJsonHelper1(jvalue["channelAttrs"], channelAttrs);
            streamName = (string)jvalue["streamName"];
            // Enum.Parse accepts the member name that ToJson writes and throws ArgumentException
            // for text that is neither a member name nor a number.
            format = (DataFormat)System.Enum.Parse(typeof(DataFormat), jvalue["format"].ToString());
            streamIdSuffix = (ushort)jvalue["streamIdSuffix"];
            __FromJsonHelper2(jvalue["primaryMacAddr"], primaryMacAddr);
            __FromJsonHelper3(jvalue["secondaryMacAddr"], secondaryMacAddr);
            hostId = (uint)jvalue["hostId"];
            cardSlot = (uint)jvalue["cardSlot"];
        }

        /// <summary>
        /// Each channel entry becomes its own JSON object, in list order.
        /// </summary>
        private System.Text.Json.Nodes.JsonNode __ToJsonHelper1(List<PerChannelAttrs> __member)
        {
            System.Text.Json.Nodes.JsonArray __jvalue1 = new System.Text.Json.Nodes.JsonArray();
            foreach (PerChannelAttrs __x in __member)
            {
                __jvalue1.Add(__x.ToJson());
            }
            return __jvalue1;
        }
        /// <summary>
        /// Each byte becomes one JSON number from 0 to 255, in list order.
        /// </summary>
        private System.Text.Json.Nodes.JsonNode __ToJsonHelper2(List<byte> __member)
        {
            System.Text.Json.Nodes.JsonArray __jvalue1 = new System.Text.Json.Nodes.JsonArray();
            foreach (byte __x in __member)
            {
                __jvalue1.Add(__x);
            }
            return __jvalue1;
        }
        /// <summary>
        /// Same conversion as __ToJsonHelper2, used for the secondary address.
        /// </summary>
        private System.Text.Json.Nodes.JsonNode __ToJsonHelper3(List<byte> __member)
        {
            System.Text.Json.Nodes.JsonArray __jvalue1 = new System.Text.Json.Nodes.JsonArray();
            foreach (byte __x in __member)
            {
                __jvalue1.Add(__x);
            }
            return __jvalue1;
        }
        /// <summary>
        /// The cast throws InvalidCastException if the node is not an array; each element is
        /// decoded into a new PerChannelAttrs and appended.
        /// </summary>
        private void __FromJsonHelper1(System.Text.Json.Nodes.JsonNode jvalue, List<PerChannelAttrs> __l)
        {
            foreach (System.Text.Json.Nodes.JsonNode __jvalue in (System.Text.Json.Nodes.JsonArray)jvalue)
            {
                PerChannelAttrs __x = new PerChannelAttrs();
                __x.FromJson(__jvalue);
                __l.Add(__x);
            }
        }
        /// <summary>
        /// Each array element must be a number that converts to a byte.
        /// </summary>
        private void __FromJsonHelper2(System.Text.Json.Nodes.JsonNode jvalue, List<byte> __l)
        {
            foreach (System.Text.Json.Nodes.JsonNode __jvalue in (System.Text.Json.Nodes.JsonArray)jvalue)
            {
                __l.Add((byte)__jvalue);
            }
        }
        private void __FromJsonHelper3(System.Text.Json.Nodes.JsonNode jvalue, List<byte> __l)
        {
            foreach (System.Text.Json.Nodes.JsonNode __jvalue in (System.Text.Json.Nodes.JsonArray)jvalue)
            {
                __l.Add((byte)__jvalue);
            }
        }

        /// <summary>
        /// Compares every field, including the header, in wire order and stops at the first
        /// difference. A null argument gives false, and an argument of any other type makes the
        /// cast throw InvalidCastException.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if ( __otherObj == null )
                return false;

            Configuration __rhs = (Configuration)__otherObj;
            if (!hdr.ValueEquals(__rhs.hdr))
                return false;
            if (!__CompareHelper1(channelAttrs, __rhs.channelAttrs))
                return false;
            if (streamName != __rhs.streamName)
                return false;
            if (format != __rhs.format)
                return false;
            if (streamIdSuffix != __rhs.streamIdSuffix)
                return false;
            if (!__CompareHelper2(primaryMacAddr, __rhs.primaryMacAddr))
                return false;
            if (!__CompareHelper3(secondaryMacAddr, __rhs.secondaryMacAddr))
                return false;
            if (hostId != __rhs.hostId)
                return false;
            if (cardSlot != __rhs.cardSlot)
                return false;
            return true;
        }

        /// <summary>
        /// Reads a 4-byte count and then that many entries, each decoded by PerChannelAttrs within
        /// the same limit. A count larger than the data allows fails at the limit instead of
        /// reading past it, and entries decoded before the failure stay in the list.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<PerChannelAttrs> __sequenceList)
        {
            if (__currentIndex + 4 <= __indexLimit)
            {
                uint __seqCount = (uint)__wireBytes[__currentIndex] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 | (uint)__wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3];
                __currentIndex += 4;
                for ( int __i1 = 0; __i1 < __seqCount; __i1++ )
                {
                    PerChannelAttrs __listvar = new PerChannelAttrs();
                    // An entry needs at least one byte, so reaching the limit before the count is
                    // met is a failure here, unlike at the top-level field boundaries.
                    if (__currentIndex == __indexLimit)
                        return false;

                    if (!__listvar.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                        return false;
                    __sequenceList.Add(__listvar);
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Reads a 4-byte count followed by that many raw bytes, checking bounds before each byte.
        /// For example, a count of 6 with only 4 bytes left appends 4 bytes and then returns false.
        /// </summary>
        private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<byte> __sequenceList)
        {
            if (__currentIndex + 4 <= __indexLimit)
            {
                uint __seqCount = (uint)__wireBytes[__currentIndex] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 | (uint)__wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3];
                __currentIndex += 4;
                for ( int __i1 = 0; __i1 < __seqCount; __i1++ )
                {
                    if (__currentIndex >= __indexLimit)
                        return false;
                    byte __listvar = __wireBytes[__currentIndex++];
                    __sequenceList.Add(__listvar);
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Same layout and checks as __UnpackHelper2, used for the secondary address.
        /// </summary>
        private bool __UnpackHelper3(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<byte> __sequenceList)
        {
            if (__currentIndex + 4 <= __indexLimit)
            {
                uint __seqCount = (uint)__wireBytes[__currentIndex] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 | (uint)__wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3];
                __currentIndex += 4;
                for ( int __i1 = 0; __i1 < __seqCount; __i1++ )
                {
                    if (__currentIndex >= __indexLimit)
                        return false;
                    byte __listvar = __wireBytes[__currentIndex++];
                    __sequenceList.Add(__listvar);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Writes the count as 4 big-endian bytes, then each entry's own wire form in list order.
        /// </summary>
        private void __PackHelper1(List<PerChannelAttrs> __member, byte[] __destination, ref int __index)
        {
            int __sequenceLength = __member.Count;
            __destination[__index++] = (byte)(__sequenceLength >> 24);
            __destination[__index++] = (byte)(__sequenceLength >> 16);
            __destination[__index++] = (byte)(__sequenceLength >> 8);
            __destination[__index++] = (byte)(__sequenceLength);

            foreach ( PerChannelAttrs __x in __member )
            {
                __x.PackWireBytes(__destination, ref __index);
            }
        }
        /// <summary>
        /// Writes the count as 4 big-endian bytes, then the raw bytes unchanged.
        /// </summary>
        private void __PackHelper2(List<byte> __member, byte[] __destination, ref int __index)
        {
            int __sequenceLength = __member.Count;
            __destination[__index++] = (byte)(__sequenceLength >> 24);
            __destination[__index++] = (byte)(__sequenceLength >> 16);
            __destination[__index++] = (byte)(__sequenceLength >> 8);
            __destination[__index++] = (byte)(__sequenceLength);

            foreach ( byte __x in __member )
            {
                __destination[__index++] = __x;
            }
        }
        private void __PackHelper3(List<byte> __member, byte[] __destination, ref int __index)
        {
            int __sequenceLength = __member.Count;
            __destination[__index++] = (byte)(__sequenceLength >> 24);
            __destination[__index++] = (byte)(__sequenceLength >> 16);
            __destination[__index++] = (byte)(__sequenceLength >> 8);
            __destination[__index++] = (byte)(__sequenceLength);

            foreach ( byte __x in __member )
            {
                __destination[__index++] = __x;
            }
        }

        /// <summary>
        /// Walks both sequences in step and returns false if any pair differs or the first runs
        /// longer; the final MoveNext catches a second sequence that runs longer.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<PerChannelAttrs> __item1, IEnumerable<PerChannelAttrs> __item2)
        {
            using (IEnumerator<PerChannelAttrs> __item2_iter = __item2.GetEnumerator())
            {
                foreach (PerChannelAttrs __lhs in __item1)
                {
                    if (!__item2_iter.MoveNext())
                        return false;
                    if (!__lhs.ValueEquals(__item2_iter.Current))
                        return false;
                }
                return !__item2_iter.MoveNext();
            }
        }
        /// <summary>
        /// The same lockstep comparison as __CompareHelper1, using plain byte equality.
        /// </summary>
        private bool __CompareHelper2(IEnumerable<byte> __item1, IEnumerable<byte> __item2)
        {
            using (IEnumerator<byte> __item2_iter = __item2.GetEnumerator())
            {
                foreach (byte __lhs in __item1)
                {
                    if (!__item2_iter.MoveNext())
                        return false;
                    if (__lhs != __item2_iter.Current)
                        return false;
                }
                return !__item2_iter.MoveNext();
            }
        }
        private bool __CompareHelper3(IEnumerable<byte> __item1, IEnumerable<byte> __item2)
        {
            using (IEnumerator<byte> __item2_iter = __item2.GetEnumerator())
            {
                foreach (byte __lhs in __item1)
                {
                    if (!__item2_iter.MoveNext())
                        return false;
                    if (__lhs != __item2_iter.Current)
                        return false;
                }
                return !__item2_iter.MoveNext();
            }
        }
    }
}
