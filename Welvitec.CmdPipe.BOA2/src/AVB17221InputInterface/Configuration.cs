/*
 * Holds one input block's configuration (a header, a list of per-channel settings, a stream name,
 * a data format, a host ID, a card slot and two flags) and moves it between a big-endian wire
 * record, JSON nodes and in-memory fields. The wire record is a 4-byte total size, the header, a
 * 4-byte channel count with one 24-byte PerChannelAttrs record per channel, a 4-byte length plus a
 * zero-terminated UTF-8 stream name, and five 4-byte values. PackWireBytes sizes its buffer from
 * WireByteSize and writes that same size into the prefix, so the two must agree. UnpackWireBytes
 * reads the same order back and accepts a record that stops early after any field, leaving later
 * fields at their current values.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Json = System.Text.Json;

namespace Welvitec.CmdPipe.BOA2.AVB17221InputInterface
{
    public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Created once in the constructor and never replaced; it is packed right after the size
        /// prefix and compared first in ValueEquals, but ToJson and FromJson leave it out, so the
        /// JSON form carries no header.
        /// </summary>
        private readonly BlockInterface.ConfigHeader hdr;
        private string streamName;
        private AVBTypes.DataFormat format;
        private UInt32 hostId;
        private UInt32 cardSlot;
        private bool useCableRedundancy;
        private bool faultOnInactive;

        /// <summary>
        /// Its count drives WireByteSize. UnpackWireBytes and FromJson append to this list rather
        /// than clearing it, so the result mirrors the source only when the list starts empty, as
        /// it does after the constructor.
        /// </summary>
        private readonly List<PerChannelAttrs> channelAttrs;

        /// <summary>
        /// With zero channels and an empty name, a fresh instance packs to 32 + 4 + 0 + 0 + 5 = 41
        /// bytes, with format LINEAR_PCM and every number and flag zero.
        /// </summary>
        public Configuration()
        {
            hdr = new BlockInterface.ConfigHeader();
            channelAttrs = new List<PerChannelAttrs>();
            streamName = string.Empty;
            format = AVBTypes.DataFormat.LINEAR_PCM;
            hostId = 0;
            cardSlot = 0;
            useCableRedundancy = false;
            faultOnInactive = false;
        }

        /// <summary>
        /// Returns the header object itself, so callers can change it in place even though the
        /// field cannot be reassigned.
        /// </summary>
        public BlockInterface.ConfigHeader Hdr { get { return (BlockInterface.ConfigHeader)hdr; } }

        /// <summary>
        /// Returns the live list, not a copy; adding or removing channels here changes WireByteSize
        /// and the next packed record.
        /// </summary>
        public List<PerChannelAttrs> ChannelAttrs { get { return channelAttrs; } }

        public string StreamName
        {
            get { return streamName; }
            set { streamName = value; }
        }

        public AVBTypes.DataFormat Format
        {
            get { return format; }
            set { format = value; }
        }

        public UInt32 HostId
        {
            get { return hostId; }
            set { hostId = value; }
        }

        public UInt32 CardSlot
        {
            get { return cardSlot; }
            set { cardSlot = value; }
        }

        public bool UseCableRedundancy
        {
            get { return useCableRedundancy; }
            set { useCableRedundancy = value; }
        }

        public bool FaultOnInactive
        {
            get { return faultOnInactive; }
            set { faultOnInactive = value; }
        }

        #region IBAWireStructMarshalingClass Members

        /// <summary>
        /// Computes the packed length without packing. The constant 32 covers the 4-byte size
        /// prefix and the five trailing 4-byte values (24 bytes), so the header must pack to
        /// exactly the remaining 8 bytes for this size to match what PackWireBytes writes. Example:
        /// two channels and the name "In1" give 32 + 4 + 48 + 3 + 5 = 92.
        /// </summary>
        public int WireByteSize
        {
            get
            {
                int size = 32;
                // Four bytes for the channel count, then a fixed 24 bytes per PerChannelAttrs
                // record.
                size += 4 + (channelAttrs.Count * 24);
                // Counts UTF-8 bytes, not characters, plus 4 for the length prefix and 1 for the
                // terminating zero; "Säl" has 3 characters but 4 bytes, so it adds 9.
                size += Encoding.UTF8.GetBytes(streamName).Length + 5;
                return size;
            }
        }

        /// <summary>
        /// Reports false because the length varies with the channel count and with the stream
        /// name's byte length.
        /// </summary>
        public bool SizeIsConstant { get { return false; } }

        #endregion

        #region IBAObjectClass Members

        public Type ValueType() { return typeof(Configuration); }
        public object AsValue() { return this; }

        #endregion

        #region IBAWireStructMarshalingClass Members

        /// <summary>
        /// Reads a record that starts at offset 0 and may extend to the end of the array; the
        /// advanced index is dropped, so bytes after the record are neither checked nor reported.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int index = 0;
            return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }

        /// <summary>
        /// Reads the big-endian size prefix at __index and requires it to exceed 4 and to fit
        /// before __indexLimit. It then narrows the limit to the record's end so the header,
        /// channel and field reads cannot run past it. On success __index moves forward by the
        /// declared size rather than by the bytes read, so surplus bytes at the end of a record are
        /// skipped. On failure __index stays put, but fields already read keep their new values.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;
            // Fewer than 4 bytes left for the size prefix fails at once without reading anything.
            bool result = ((__currentIndex + 4) <= __indexLimit);

            if (result)
            {
                // Assembled as a signed int, so a first byte of 0x80 or more gives a negative
                // size, which the next check rejects.
                __structSize = (__wireBytes[__currentIndex] << 24)
                             | (__wireBytes[__currentIndex + 1] << 16)
                             | (__wireBytes[__currentIndex + 2] << 8)
                             | __wireBytes[__currentIndex + 3];
                __currentIndex += 4;
                // Example: __index 10, size 92 and limit 200 pass, and the limit becomes 102; size
                // 92 with limit 90 fails because 10 + 92 exceeds 90.
                if ((__structSize > 4) && ((__index + __structSize) <= __indexLimit))
                {
                    __indexLimit = __index + __structSize;
                    if (__currentIndex == __indexLimit)
                    {
                        result = true;
                    }
                    else if (!hdr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        result = false;
                    }
                    else if (__currentIndex == __indexLimit)
                    {
                        // A record that ends right after the header is accepted; channels, name
                        // and the remaining fields keep whatever they held.
                        result = true;
                    }
                    else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, channelAttrs))
                    {
                        result = false;
                    }
                    else if (__currentIndex + 4 > __indexLimit)  // Check if we can unpack the next attribute.
                    {
                        // Fewer than 4 bytes remain, so this succeeds only if the record ends
                        // exactly here; a stray 1 to 3 bytes fails the whole unpack. Each later
                        // field repeats this test before it is read.
                        result = (__currentIndex == __indexLimit);
                    }
                    else
                    {
                        // This length counts the terminating zero that PackWireBytes appends.
                        UInt32 __wireStringSize = (UInt32)((__wireBytes[__currentIndex] << 24)
                                             | (__wireBytes[__currentIndex + 1] << 16)
                                             | (__wireBytes[__currentIndex + 2] << 8)
                                             | __wireBytes[__currentIndex + 3]);
                        __currentIndex += 4;
                        // The sum is done in long so that a length near 0xFFFFFFFF cannot wrap
                        // past the limit check.
                        if (__currentIndex + (long)__wireStringSize > __indexLimit)
                        {
                            result = false;
                        }
                        else
                        {
                            // A length of 0 or 1 yields an empty name. For a longer length n, the
                            // first n - 1 bytes are decoded and the final byte, the terminator, is
                            // skipped without being checked; length 4 decodes 3 bytes.
                            if (__wireStringSize > 1)
                            {
                                streamName = Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)__wireStringSize - 1);
                            }
                            else
                            {
                                streamName = string.Empty;
                            }
                            // Moves past the whole counted length, terminator included.
                            __currentIndex += (int)__wireStringSize;
                            if (__currentIndex + 4 > __indexLimit)  // Check if we can unpack the next attribute.
                            {
                                result = (__currentIndex == __indexLimit);
                            }
                            else
                            {
                                // The raw 32-bit value is cast straight to the enum, so a number
                                // with no named member is kept as it is.
                                format = (AVBTypes.DataFormat)((__wireBytes[__currentIndex] << 24)
                                                             | (__wireBytes[__currentIndex + 1] << 16)
                                                             | (__wireBytes[__currentIndex + 2] << 8)
                                                             | __wireBytes[__currentIndex + 3]);
                                __currentIndex += 4;
                                if (__currentIndex + 4 > __indexLimit)  // Check if we can unpack the next attribute.
                                {
                                    result = (__currentIndex == __indexLimit);
                                }
                                else
                                {
                                    hostId = (UInt32)((__wireBytes[__currentIndex] << 24)
                                                    | (__wireBytes[__currentIndex + 1] << 16)
                                                    | (__wireBytes[__currentIndex + 2] << 8)
                                                    | __wireBytes[__currentIndex + 3]);
                                    __currentIndex += 4;
                                    if (__currentIndex + 4 > __indexLimit)  // Check if we can unpack the next attribute.
                                    {
                                        result = (__currentIndex == __indexLimit);
                                    }
                                    else
                                    {
                                        cardSlot = (UInt32)((__wireBytes[__currentIndex] << 24)
                                                          | (__wireBytes[__currentIndex + 1] << 16)
                                                          | (__wireBytes[__currentIndex + 2] << 8)
                                                          | __wireBytes[__currentIndex + 3]);
                                        __currentIndex += 4;
                                        if (__currentIndex + 4 > __indexLimit)  // Check if we can unpack the next attribute.
                                        {
                                            result = (__currentIndex == __indexLimit);
                                        }
                                        else
                                        {
                                            // Any non-zero byte among the four reads as true;
                                            // PackWireBytes writes only 0 or 1.
                                            useCableRedundancy = (__wireBytes[__currentIndex] != 0)
                                                              || (__wireBytes[__currentIndex + 1] != 0)
                                                              || (__wireBytes[__currentIndex + 2] != 0)
                                                              || (__wireBytes[__currentIndex + 3] != 0);
                                            __currentIndex += 4;
                                            if (__currentIndex + 4 > __indexLimit)  // Check if we can unpack the next attribute.
                                            {
                                                result = (__currentIndex == __indexLimit);
                                            }
                                            else
                                            {
                                                // Last field read; bytes between here and the
                                                // declared record end are ignored.
                                                faultOnInactive = (__wireBytes[__currentIndex] != 0)
                                                               || (__wireBytes[__currentIndex + 1] != 0)
                                                               || (__wireBytes[__currentIndex + 2] != 0)
                                                               || (__wireBytes[__currentIndex + 3] != 0);
                                                __currentIndex += 4;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // A size of 4 or less, a negative size, or a record running past the limit.
                    result = false;
                }
            }

            if (result)
            {
                // The caller's index moves by the declared size, which may exceed the bytes
                // actually read.
                __index += __structSize;
            }

            return result;
        }

        /// <summary>
        /// Allocates exactly WireByteSize bytes and packs from offset 0, so the result starts with
        /// its own size prefix.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int structSize = WireByteSize;
            byte[] __destination = new byte[structSize];
            int index = 0;
            PackWireBytes(__destination, ref index, structSize);
            return __destination;
        }

        /// <summary>
        /// Writes into a caller's buffer, which must have WireByteSize bytes free from __index. A
        /// shorter buffer throws IndexOutOfRangeException partway through, and bytes before that
        /// point are already written.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Writes the fields in the order UnpackWireBytes reads them. The prefix comes from
        /// __structSize, not from the bytes written, so callers pass WireByteSize.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)((__structSize >> 24) & 0xFF);
            __destination[__index++] = (byte)((__structSize >> 16) & 0xFF);
            __destination[__index++] = (byte)((__structSize >> 8) & 0xFF);
            __destination[__index++] = (byte)(__structSize & 0xFF);

            hdr.PackWireBytes(__destination, ref __index);
            __PackHelper1(channelAttrs, __destination, ref __index);
            {
                // blen counts the terminator: "In1" gives blen 4, so the output is 00 00 00 04,
                // then 'I' 'n' '1', then 00.
                byte[] b = Encoding.UTF8.GetBytes(streamName);
                int blen = b.Length + 1;
                /* Set the length of the byte string */
                __destination[__index++] = (byte)((blen >> 24) & 0xFF);
                __destination[__index++] = (byte)((blen >> 16) & 0xFF);
                __destination[__index++] = (byte)((blen >> 8) & 0xFF);
                __destination[__index++] = (byte)(blen & 0xFF);
                /* Copy the characters to the array */
                b.CopyTo(__destination, __index);
                __index += b.Length;

                /* Zero terminate the string */
                __destination[__index++] = 0;
            }
            {
                // The enum's underlying value goes out as a big-endian 32-bit number.
                UInt32 tmp = (UInt32)format;
                __destination[__index++] = (byte)((UInt32)(tmp >> 24) & 0xFF);
                __destination[__index++] = (byte)((UInt32)(tmp >> 16) & 0xFF);
                __destination[__index++] = (byte)((UInt32)(tmp >> 8) & 0xFF);
                __destination[__index++] = (byte)(tmp & 0xFF);
            }
            {
                UInt32 tmp = (UInt32)hostId;
                __destination[__index++] = (byte)((UInt32)(tmp >> 24) & 0xFF);
                __destination[__index++] = (byte)((UInt32)(tmp >> 16) & 0xFF);
                __destination[__index++] = (byte)((UInt32)(tmp >> 8) & 0xFF);
                __destination[__index++] = (byte)(tmp & 0xFF);
            }
            {
                UInt32 tmp = (UInt32)cardSlot;
                __destination[__index++] = (byte)((UInt32)(tmp >> 24) & 0xFF);
                __destination[__index++] = (byte)((UInt32)(tmp >> 16) & 0xFF);
                __destination[__index++] = (byte)((UInt32)(tmp >> 8) & 0xFF);
                __destination[__index++] = (byte)(tmp & 0xFF);
            }
            {
                // Booleans take a full 4 bytes: 00 00 00 01 for true and all zeros for false.
                UInt32 tmp = (UInt32)(useCableRedundancy ? 1 : 0);
                __destination[__index++] = (byte)((UInt32)(tmp >> 24) & 0xFF);
                __destination[__index++] = (byte)((UInt32)(tmp >> 16) & 0xFF);
                __destination[__index++] = (byte)((UInt32)(tmp >> 8) & 0xFF);
                __destination[__index++] = (byte)(tmp & 0xFF);
            }
            {
                UInt32 tmp = (UInt32)(faultOnInactive ? 1 : 0);
                __destination[__index++] = (byte)((UInt32)(tmp >> 24) & 0xFF);
                __destination[__index++] = (byte)((UInt32)(tmp >> 16) & 0xFF);
                __destination[__index++] = (byte)((UInt32)(tmp >> 8) & 0xFF);
                __destination[__index++] = (byte)(tmp & 0xFF);
            }
        }

        #endregion

        #region IBAJsonClass Members

        /// <summary>
        /// Builds a JSON object from every field except the header. Format is written as its
        /// ToString text, which is the member name for named values, and the channels as an array
        /// of per-channel objects.
        /// </summary>
        public Json.Nodes.JsonNode ToJson()
        {
            var j = new Json.Nodes.JsonObject();
            j["channelAttrs"] = __ToJsonHelper1(channelAttrs);
            j["streamName"] = streamName;
            j["format"] = format.ToString();
            j["hostId"] = hostId;
            j["cardSlot"] = cardSlot;
            j["useCableRedundancy"] = useCableRedundancy;
            j["faultOnInactive"] = faultOnInactive;
            return j;
        }

        /// <summary>
        /// Reads every key without checking that it exists, and appends the channelAttrs entries to
        /// the current list. Format must parse as a DataFormat member name or number. A missing
        /// numeric, boolean or format key throws, leaving the fields set before it already changed;
        /// a missing streamName sets the name to null.
        /// </summary>
        public void FromJson(Json.Nodes.JsonNode jvalue)
        {
            __FromJsonHelper1(jvalue["channelAttrs"], channelAttrs);
            streamName = (string)jvalue["streamName"];
            format = (AVBTypes.DataFormat)Enum.Parse(typeof(AVBTypes.DataFormat), jvalue["format"].ToString());
            hostId = (UInt32)jvalue["hostId"];
            cardSlot = (UInt32)jvalue["cardSlot"];
            useCableRedundancy = (bool)jvalue["useCableRedundancy"];
            faultOnInactive = (bool)jvalue["faultOnInactive"];
        }

        #endregion

        #region IBAWireStructMarshalingClass Members

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (null == __otherObj)
            {
                return false;
            }
            // The cast throws InvalidCastException if the other object is a different
            // IBAWireStructMarshalingClass type.
            Configuration __o = (Configuration)__otherObj;
            if (!hdr.ValueEquals(__o.hdr))
            {
                return false;
            }

            // Channels must match in count and in order.
            if (!__CompareHelper1(channelAttrs, __o.channelAttrs))
            {
                return false;
            }

            // Ordinal comparison, so names that differ only in case are unequal.
            if (streamName != __o.streamName)
            {
                return false;
            }
            if (format != __o.format)
            {
                return false;
            }
            if (hostId != __o.hostId)
            {
                return false;
            }
            if (cardSlot != __o.cardSlot)
            {
                return false;
            }
            if (useCableRedundancy != __o.useCableRedundancy)
            {
                return false;
            }
            if (faultOnInactive != __o.faultOnInactive)
            {
                return false;
            }
            return true;
        }

        #endregion

        #region Helper functions

        private Json.Nodes.JsonNode __ToJsonHelper1(List<PerChannelAttrs> __member)
        {
            var j = new Json.Nodes.JsonArray();
            foreach (var __v in __member)
            {
                j.Add(__v.ToJson());
            }
            return j;
        }

        /// <summary>
        /// The node must be a JSON array; each element becomes a new PerChannelAttrs appended to
        /// __l.
        /// </summary>
        private void __FromJsonHelper1(Json.Nodes.JsonNode jvalue, List<PerChannelAttrs> __l)
        {
            foreach (Json.Nodes.JsonNode j in (Json.Nodes.JsonArray)jvalue)
            {
                var __v = new PerChannelAttrs();
                __v.FromJson(j);
                __l.Add(__v);
            }
        }

        /// <summary>
        /// Reads a 4-byte big-endian item count, then that many PerChannelAttrs records, each of
        /// which advances __currentIndex by its own declared size. A count of 0 succeeds after
        /// reading only the count. Items read before a failure stay in the list. A count larger
        /// than the bytes allow fails once the data runs out rather than looping on.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit,
            List<PerChannelAttrs> __sequenceList)
        {
            bool result = true;
            // unpack the sequence count first.
            if (__currentIndex + 4 <= __indexLimit)
            {
                UInt32 __seqItemCount = (UInt32)((__wireBytes[__currentIndex] << 24)
                    | (__wireBytes[__currentIndex + 1] << 16)
                    | (__wireBytes[__currentIndex + 2] << 8)
                    | __wireBytes[__currentIndex + 3]);
                __currentIndex += 4;

                for (int __index = 0; __index < __seqItemCount; ++__index)
                {
                    PerChannelAttrs __val = new PerChannelAttrs();
                    // Data ended before the promised number of items.
                    if (__currentIndex == __indexLimit)
                    {
                        return false;
                    }
                    if (!(__val.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)))
                    {
                        return false;
                    }

                    __sequenceList.Add(__val);
                }
                return result;
            }

            // Not even 4 bytes are left for the count.
            return false;
        }

        /// <summary>
        /// Writes the count as a big-endian 32-bit value, then each item's 24-byte record in list
        /// order.
        /// </summary>
        private void __PackHelper1(List<PerChannelAttrs> __member, byte[] __destination, ref int __index)
        {
            int __int_member = __member.Count;
            __destination[__index++] = (byte)((UInt32)__int_member >> 24 & 0xFF);
            __destination[__index++] = (byte)((UInt32)__int_member >> 16 & 0xFF);
            __destination[__index++] = (byte)((UInt32)__int_member >> 8 & 0xFF);
            __destination[__index++] = (byte)((UInt32)__int_member & 0xFF);
            foreach (PerChannelAttrs __val in __member)
            {
                __val.PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>
        /// Walks both sequences in step and compares each pair with ValueEquals, stopping at the
        /// first mismatch or when the second sequence runs out first.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<PerChannelAttrs> __item1, IEnumerable<PerChannelAttrs> __item2)
        {
            using (IEnumerator<PerChannelAttrs> it1 = __item1.GetEnumerator())
            using (IEnumerator<PerChannelAttrs> it2 = __item2.GetEnumerator())
            {
                while (it1.MoveNext())
                {
                    if (!it2.MoveNext())
                    {
                        return false;
                    }
                    if (!it1.Current.ValueEquals(it2.Current))
                    {
                        return false;
                    }
                }
                // The first sequence is done; the two are equal only if the second has no items
                // left.
                return !it2.MoveNext();
            }
        }

        #endregion
    }
}
