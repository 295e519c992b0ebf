/*
 * Holds a header, a list of PerChannelAttrs, a stream name, a DataFormat, a network delay and a
 * stream id suffix. It converts them to and from a big-endian wire record and to and from JSON,
 * and compares two instances by value. WireByteSize predicts the packed length, and PackWireBytes
 * writes that length as a 4-byte prefix, then the fields in a fixed order. UnpackWireBytes reads
 * the prefix and limits every later read by it. It accepts records that end after any whole field,
 * and on success moves the caller's index to the end of the record. Nested header and channel
 * items are handled by their own pack and unpack methods.
 */
namespace Welvitec.CmdPipe.BOA2.AVBOutputInterface
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Text.Json.Nodes;
    using Welvitec.CmdPipe.BOA2.BlockInterface;
    using Welvitec.CmdPipe.BOA2.ClassCode;
    using Welvitec.CmdPipe.BOA2.AVBTypes;

    public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        // CTOR
        //
        public Configuration()
        {
            // Every field starts non-null, so WireByteSize, packing and ToJson work on a fresh
            // object; with no channels and an empty name the packed size is 31 bytes.
            hdr = new ConfigHeader();
            channelAttrs = new List<PerChannelAttrs>();
            streamName = string.Empty;
            format = DataFormat.LINEAR_PCM;
            networkDelay = 0;
            streamIdSuffix = 0;
        }

        // Data members
        //
        private readonly ConfigHeader hdr;
        /// <summary>
        /// ChannelAttrs returns this same list, so callers edit channels in place. Unpacking and
        /// FromJson append to it without clearing it first.
        /// </summary>
        private readonly List<PerChannelAttrs> channelAttrs;
        private string streamName;
        private DataFormat format;
        private uint networkDelay;
        private ushort streamIdSuffix;

        // Properties
        //
        public ConfigHeader Hdr
        {
            get { return hdr; }
        }

        public List<PerChannelAttrs> ChannelAttrs
        {
            get { return channelAttrs; }
        }

        public string StreamName
        {
            get { return streamName; }
            set { streamName = value; }
        }

        public DataFormat Format
        {
            get { return format; }
            set { format = value; }
        }

        public uint NetworkDelay
        {
            get { return networkDelay; }
            set { networkDelay = value; }
        }

        public ushort StreamIdSuffix
        {
            get { return streamIdSuffix; }
            set { streamIdSuffix = value; }
        }

        // IBAWireStructMarshalingClass members
        //
        public int WireByteSize
        {
            get
            {
                // Adds up what PackWireBytes writes: 4-byte prefix, 8 bytes for the header, a
                // 4-byte count plus 24 bytes per channel, the UTF-8 name plus a zero byte, a
                // 4-byte name length, then format, delay and suffix. Two channels and "abc" give
                // 4+8+4+48+3+1+4+4+4+2 = 82.
                return
                    4 +                                                          // Struct (msg) Length
                    8 +                                                          // Struct Header
                    4 + channelAttrs.Count * 24 +                                // Array Length, items
                    Encoding.UTF8.GetBytes(streamName).Length + 1 + 4 + 4 +      // streamName, format
                    4 +                                                          // networkDelay
                    2;                                                           // streamIdSuffix
            }
        }

        public bool SizeIsConstant
        {
            // False because the channel count and the name length change the packed size.
            get { return false; }
        }

        public Type ValueType()
        {
            // This is only conformance tested types.
            //
            return typeof(Configuration);
        }

        public object AsValue()
        {
            return this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            // Treats the array as one record starting at offset 0; bytes past the record's
            // declared length are ignored.
            return (this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length));
        }

        /// <summary>
        /// On a framing failure this returns false and puts __index back at its start, but fields
        /// assigned before the failure keep their new values.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int wireByteSize = 0;
            bool __unpacked = false;

            // Remember the start, so that we can skip to the end.
            //
            int __start = __index;

            try
            {
                if (__index + 4 > __indexLimit)
                {
                    return false;
                }

                // Big-endian length of the whole record, counting these 4 bytes. The cast to int
                // turns a prefix with the top bit set into a negative number, which the next check
                // rejects.
                wireByteSize = (int)((__wireBytes[__index] << 24) | (__wireBytes[__index + 1] << 16) | (__wireBytes[__index + 2] << 8) | (__wireBytes[__index + 3]));
                __index += 4;

                // A record must be longer than its own prefix and must fit below the caller's
                // limit. For example, start 10 with length 31 and limit 40 fails, because 41 > 40.
                if (wireByteSize <= 4 || __start + wireByteSize > __indexLimit)
                {
                    return false;
                }

                // Check the new limit...does it go beyond the old limit? probably should be no.
                //
                int __newIndexLimit = __start + wireByteSize;

                // Every later field is optional. A record that ends exactly at a field boundary is
                // complete, and the fields not present keep their current values.
                if (__index == __newIndexLimit)
                {
                    // There is no header. That is currently acceptable
                    //
                    return __unpacked = true;
                }

                // The header reads against the record's own limit, so it cannot run into the next
                // record.
                if (!(hdr.UnpackWireBytes(__wireBytes, ref __index, __newIndexLimit)))
                {
                    return false;
                }

                if (__index == __newIndexLimit)
                {
                    // There is no channelAttrs. That is currently acceptable
                    //
                    return __unpacked = true;
                }

                // Reads a 4-byte count, then that many 24-byte channel records, and appends each
                // to channelAttrs.
                if (!(__UnpackHelper1(__wireBytes, ref __index, __newIndexLimit, channelAttrs)))
                {
                    return false;
                }

                // With fewer than 4 bytes left, the record succeeds only if no bytes are left; 1
                // to 3 stray bytes fail it.
                if (__index + 4 > __newIndexLimit)
                {
                    return __unpacked = (__index == __newIndexLimit);
                }

                // This length counts the terminating zero, so "abc" arrives as a length of 4
                // followed by 4 bytes.
                UInt32 streamNameLen = (UInt32)((__wireBytes[__index] << 24) | (__wireBytes[__index + 1] << 16) | (__wireBytes[__index + 2] << 8) | (__wireBytes[__index + 3]));
                __index += 4;

                // Widened to long so a huge length from the wire cannot overflow the sum before
                // the bounds check.
                if (__index + (long)streamNameLen > __newIndexLimit)
                {
                    return false;
                }

                // A length of 0 or 1 gives an empty name; otherwise the final byte, the
                // terminator, is left out of the text.
                if (streamNameLen > 1)
                {
                    streamName = Encoding.UTF8.GetString(__wireBytes, __index, (int)(streamNameLen - 1));
                }
                else
                {
                    streamName = string.Empty;
                }
                __index += (int)streamNameLen;

                if (__index + 4 > __newIndexLimit)
                {
                    return __unpacked = (__index == __newIndexLimit);
                }

                // Any 32-bit value is cast to DataFormat without checking that it is a defined
                // member.
                format = (DataFormat)((__wireBytes[__index] << 24) | (__wireBytes[__index + 1] << 16) | (__wireBytes[__index + 2] << 8) | (__wireBytes[__index + 3]));
                __index += 4;

                if (__index + 4 > __newIndexLimit)
                {
                    return __unpacked = (__index == __newIndexLimit);
                }

                UInt32 networkDelayUInt32 = (UInt32)((__wireBytes[__index] << 24) | (__wireBytes[__index + 1] << 16) | (__wireBytes[__index + 2] << 8) | (__wireBytes[__index + 3]));
                networkDelay = networkDelayUInt32;
                __index += 4;

                if (__index + 2 > __newIndexLimit)
                {
                    return __unpacked = (__index == __newIndexLimit);
                }

                UInt16 streamIdSuffixUInt16 = (UInt16)((__wireBytes[__index] << 8) | (__wireBytes[__index + 1]));
                streamIdSuffix = streamIdSuffixUInt16;
                __index += 2;

                return __unpacked = true;
            }
            finally
            {
                // On success, set the index to the end of the struct. That ensures that even if we fail to unpack items that come after this item,
                // we won't get confused when we try to unpack the next item. On failure, leave the index where it was.
                //
                __index = __unpacked ? (int)(__start + wireByteSize) : __start;
            }
        }

        public byte[] PackWireBytes()
        {
            int wireByteSize = this.WireByteSize;
            // The buffer is sized from WireByteSize, and the same number is written as the prefix,
            // so the prefix equals the buffer length.
            byte[] __wireBytes = new byte[wireByteSize];
            int __index = 0;
            this.PackWireBytes(__wireBytes, ref __index, wireByteSize);
            return __wireBytes;
        }

        /// <summary>
        /// There are no bounds checks. The destination needs WireByteSize bytes from __index, or an
        /// IndexOutOfRangeException is thrown partway, after some bytes are already written.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            this.PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Writes in the order UnpackWireBytes reads: prefix, header, channel count and items, name
        /// length, name, a zero byte, format, delay, suffix.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // Pack the struct's size itself.
            __destination[__index++] = (byte)((__structSize >> 24) & 0xff);
            __destination[__index++] = (byte)((__structSize >> 16) & 0xff);
            __destination[__index++] = (byte)((__structSize >> 8) & 0xff);
            __destination[__index++] = (byte)((__structSize >> 0) & 0xff);

            hdr.PackWireBytes(__destination, ref __index);

            __PackHelper1(channelAttrs, __destination, ref __index);


            byte[] streamNameBytes = (Encoding.UTF8.GetBytes(streamName));
            // Plus one for the zero byte written after the name; unpacking subtracts it again.
            int streamNameLen = streamNameBytes.Length + 1;
            __destination[__index++] = (byte)((streamNameLen >> 24) & 0xff);
            __destination[__index++] = (byte)((streamNameLen >> 16) & 0xff);
            __destination[__index++] = (byte)((streamNameLen >> 8) & 0xff);
            __destination[__index++] = (byte)((streamNameLen >> 0) & 0xff);

            streamNameBytes.CopyTo(__destination, __index);
            __index += streamNameBytes.Length;

            __destination[__index++] = 0;


            (__destination)[__index++] = (byte)(((int)format) >> 0x18);
            (__destination)[__index++] = (byte)(((int)format) >> 0x10);
            (__destination)[__index++] = (byte)(((int)format) >> 8);
            (__destination)[__index++] = (byte)((int)format);
            (__destination)[__index++] = (byte)((networkDelay >> 24) & 0xff);
            (__destination)[__index++] = (byte)((networkDelay >> 16) & 0xff);
            (__destination)[__index++] = (byte)((networkDelay >> 8) & 0xff);
            (__destination)[__index++] = (byte)((networkDelay >> 0) & 0xff);
            (__destination)[__index++] = (byte)((streamIdSuffix >> 8) & 0xff);
            (__destination)[__index++] = (byte)((streamIdSuffix >> 0) & 0xff);
            return;
        }

        // IBAJsonClass members
        //
        public JsonNode ToJson()
        {
            // The header is not included, so a ToJson and FromJson round trip leaves the
            // receiver's hdr unchanged, while ValueEquals still compares it.
            return new JsonObject
            {
                { "channelAttrs", __ToJsonHelper1(channelAttrs) }
                , { "streamName", streamName }
                , { "format", format.ToString() }
                , { "networkDelay", networkDelay }
                , { "streamIdSuffix", streamIdSuffix }
            };
        }

        public void FromJson(JsonNode jvalue)
        {

            __FromJsonHelper1(jvalue["channelAttrs"], channelAttrs);

            streamName = (string)jvalue["streamName"];

            {                                                                                        
                // Enum.Parse accepts the member name that ToJson writes, and also a numeric
                // string.
                format = (DataFormat)Enum.Parse(typeof(DataFormat), jvalue["format"].ToString());    
            }
            networkDelay = (UInt32)jvalue["networkDelay"];
            streamIdSuffix = (UInt16)jvalue["streamIdSuffix"];
        }

        private JsonNode __ToJsonHelper1(List<PerChannelAttrs> __member)
        {
            JsonArray __j = [];
            foreach (PerChannelAttrs item in __member)
            {
                __j.Add(item.ToJson());
            }

            return __j;
        }

        private void __FromJsonHelper1(JsonNode jvalue, List<PerChannelAttrs> __l)
        {
            // The cast throws if channelAttrs is missing or is not an array.
            foreach (JsonNode e in (JsonArray)jvalue)
            {
                PerChannelAttrs item = new PerChannelAttrs();
                item.FromJson(e);
                __l.Add(item);
            }
        }

        // IBAObjectClass members
        //
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) { return false; }

            // Throws InvalidCastException if the other object is a different marshaling class.
            Configuration __other = (Configuration)__otherObj;

            if ((!hdr.ValueEquals(__other.hdr))) { return false; }
            if (!(__CompareHelper1(channelAttrs, __other.channelAttrs))) { return false; }
            // The static string.Equals compares ordinally and treats two null names as equal.
            if ((!string.Equals(streamName, __other.streamName))) { return false; }
            if (format != __other.format) { return false; }
            if (networkDelay != __other.networkDelay) { return false; }
            if (streamIdSuffix != __other.streamIdSuffix) { return false; }

            return true;
        }

        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<PerChannelAttrs> __sequenceList)
        {
            // With fewer than 4 bytes for the count, the list cannot be read and the whole record
            // fails.
            if (__currentIndex + 4 <= __indexLimit)
            {
                UInt32 length = (UInt32)((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | (__wireBytes[__currentIndex + 3]));
                __currentIndex += 4;

                // Widened to long so a count above int.MaxValue still compares correctly. Each
                // pass either fails or uses up a whole item record of more than 4 bytes, so the
                // limit checks end the loop.
                for (int i = 0; i < (long)length; i++)
                {
                    PerChannelAttrs __tempStruct = new PerChannelAttrs();
                    // Reaching the limit before the full count is accepted. For example, a count
                    // of 3 with only 2 records present yields 2 channels.
                    if (__currentIndex == __indexLimit)
                    {
                        return true; // backwards compat.
                    }

                    if (!(__tempStruct.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)))
                    {
                        return false;
                    }

                    // Added only after its unpack succeeds, so a failed item is dropped, while
                    // items before it stay in the list.
                    __sequenceList.Add(__tempStruct);
                }

                return true;
            }

            return false;
        }

        private void __PackHelper1(List<PerChannelAttrs> __member, byte[] __destination, ref int __index)
        {
            // The count is taken from the list itself, so it matches the number of items written
            // after it.
            int length = __member.Count;

            __destination[__index++] = (byte)((length >> 24) & 0xff);
            __destination[__index++] = (byte)((length >> 16) & 0xff);
            __destination[__index++] = (byte)((length >> 8) & 0xff);
            __destination[__index++] = (byte)((length >> 0) & 0xff);

            foreach (PerChannelAttrs __pos in __member)
            {
                __pos.PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>
        /// Walks both sequences in step and returns false when one ends early or a pair differs. At
        /// the end it returns true only if the second sequence has no extra item.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<PerChannelAttrs> __item1, IEnumerable<PerChannelAttrs> __item2)
        {
            using IEnumerator<PerChannelAttrs> __item1Next = __item1.GetEnumerator();
            using IEnumerator<PerChannelAttrs> __item2Next = __item2.GetEnumerator();
            while (__item1Next.MoveNext())
            {
                if (!__item2Next.MoveNext())
                {
                    return false;
                }

                if (!__item1Next.Current.ValueEquals(__item2Next.Current))
                {
                    return false;
                }
            }

            return !__item2Next.MoveNext();
        }
    }
}
