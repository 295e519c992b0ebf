/*
 * Holds the description of one stream: its type, a name with a numeric suffix, two byte lists, a
 * network index, a channel count and an active flag. It converts these to and from a wire layout
 * in which a 4-byte length that counts itself comes before big-endian fields, converts them to and
 * from JSON, and compares two instances field by field. Unpacking walks the fields in wire order
 * and accepts a struct that ends cleanly after any field, leaving later fields untouched. The two
 * byte lists have their own pack, unpack, JSON and compare helpers, which share one layout: a
 * 4-byte count followed by that many raw bytes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json.Nodes;
using System.Linq;
using Welvitec.CmdPipe.BOA2.AVBTypes;

#nullable enable

namespace Welvitec.CmdPipe.BOA2.AudioExpanderAvb
{
    /// <summary>
    /// The two MAC lists are readonly and created in the constructor, so they are never null;
    /// callers fill them in place.
    /// </summary>
    public sealed class StreamInfoType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private StreamType type;
        private string name;
        private ushort suffix;
        private readonly List<byte> primaryMac;
        private readonly List<byte> secondaryMac;
        private int networkIndex;
        private int channelCount;
        private bool active;

        public StreamInfoType()
        {
            type = StreamType.AUDIO_TALKER;
            name = string.Empty;
            suffix = 0;
            primaryMac = new List<byte>();
            secondaryMac = new List<byte>();
            networkIndex = 0;
            channelCount = 0;
            active = false;
        }

        public StreamType Type { get { return type; } set { type = value; } }

        public string Name { get { return name; } set { name = value; } }

        public ushort Suffix { get { return suffix; } set { suffix = value; } }

        public List<byte> PrimaryMac { get { return primaryMac; } }

        public List<byte> SecondaryMac { get { return secondaryMac; } }

        public int NetworkIndex { get { return networkIndex; } set { networkIndex = value; } }

        public int ChannelCount { get { return channelCount; } set { channelCount = value; } }

        public bool Active { get { return active; } set { active = value; } }

        /// <summary>
        /// There are 22 fixed bytes: length prefix, type, suffix, networkIndex, channelCount and
        /// active (4+4+2+4+4+4). The name adds a 4-byte length, its UTF-8 bytes and a zero
        /// terminator, and each MAC list adds a 4-byte count plus its bytes. Example: the name "AB"
        /// with two 6-byte MACs gives 22 + 7 + 10 + 10 = 49.
        /// </summary>
        public int WireByteSize { get { return 22 + (Encoding.UTF8.GetBytes(name).Length + 5) + (4 + primaryMac.Count) + (4 + secondaryMac.Count); } }

        public bool SizeIsConstant { get { return false; } }

        public Type ValueType()
        {
            return typeof(StreamInfoType);
        }

        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Parses from offset 0 with the whole array as the limit.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int index = 0;
            return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }

        /// <summary>
        /// Reads fields in wire order from __index, bounded by the struct's declared length. On
        /// success __index moves past that length; on failure __index is unchanged, but fields read
        /// so far keep their new values. The MAC lists are appended to, not cleared first.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __temp = __index;
            int __length = 0;
            bool __retVal = true;

            if (__temp + 4 <= __indexLimit)
            {
                // The declared length counts the 4 prefix bytes; a value of 4 or less, or one that
                // runs past __indexLimit, is refused below.
                __length = (__wireBytes[__temp] << 24) | (__wireBytes[__temp + 1] << 16) | (__wireBytes[__temp + 2] << 8) | (__wireBytes[__temp + 3]);
                __temp += 4;

                // Example: with __index 10 and a length of 49, the struct's end is 59, which must
                // not exceed __indexLimit.
                if ((__length <= 4) || ((__index + __length) > __indexLimit))
                { __retVal = false; }
                else
                {
                    __indexLimit = __index + __length;

                    if ((__temp + 4) > __indexLimit)
                    { __retVal = (__temp == __indexLimit); }
                    else
                    {
                        // Any 32-bit value is taken, including one that matches no named
                        // StreamType member.
                        type = (StreamType)((uint)((__wireBytes[__temp] << 24) | (__wireBytes[__temp + 1] << 16) | (__wireBytes[__temp + 2] << 8) | (__wireBytes[__temp + 3])));
                        __temp += 4;

                        if ((__temp + 4) > __indexLimit)
                        { __retVal = (__temp == __indexLimit); }
                        else
                        {
                            // Byte count of the name, including its trailing terminator.
                            uint temp = (uint)((__wireBytes[__temp] << 24) | (__wireBytes[__temp + 1] << 16) | (__wireBytes[__temp + 2] << 8) | (__wireBytes[__temp + 3]));
                            __temp += 4;

                            // The count is compared unsigned against the bytes remaining, so a
                            // count with the top bit set cannot get past this bound check.
                            if (temp > (uint)(__indexLimit - __temp))
                            {
                                __retVal = false;
                            }
                            else
                            {
                                // The last counted byte is taken as the terminator and dropped
                                // without being checked, and counts of 0 and 1 both give an empty
                                // name. Example: a count of 3 with the bytes 'A', 'B', 0 yields
                                // "AB".
                                if (temp > 1)
                                {
                                    name = Encoding.UTF8.GetString(__wireBytes, __temp, (int)temp - 1);
                                }
                                else
                                {
                                    name = string.Empty;
                                }
                                // Skips the whole counted run, terminator included.
                                __temp += (int)temp;

                                // If there is no room for a suffix, this succeeds only when the
                                // name ended exactly at the struct's end.
                                if ((__temp + 2) > __indexLimit)
                                { __retVal = (__temp == __indexLimit); }
                                else
                                {
                                    // Two bytes, high byte first.
                                    suffix = (ushort)(((__wireBytes[__temp] & (ushort)0xFF) << 8) | (__wireBytes[__temp + 1] & (ushort)0xFF));
                                    __temp += 2;

                                    // The struct may stop after the suffix, after either MAC list,
                                    // or after any later field; fields not reached keep their
                                    // prior values.
                                    if (__temp == __indexLimit)
                                    { __retVal = true; }
                                    else
                                    if (!__UnpackHelper1(__wireBytes, ref __temp, __indexLimit, primaryMac))
                                    { __retVal = false; }
                                    else
                                    if (__temp == __indexLimit)
                                    { __retVal = true; }
                                    else
                                    if (!__UnpackHelper2(__wireBytes, ref __temp, __indexLimit, secondaryMac))
                                    { __retVal = false; }
                                    else
                                    if ((__temp + 4) > __indexLimit)
                                    { __retVal = (__temp == __indexLimit); }
                                    else
                                    {
                                        networkIndex = (__wireBytes[__temp] << 24) | (__wireBytes[__temp + 1] << 16) | (__wireBytes[__temp + 2] << 8) | (__wireBytes[__temp + 3]);
                                        __temp += 4;

                                        if ((__temp + 4) > __indexLimit)
                                        { __retVal = (__temp == __indexLimit); }
                                        else
                                        {
                                            channelCount = (__wireBytes[__temp] << 24) | (__wireBytes[__temp + 1] << 16) | (__wireBytes[__temp + 2] << 8) | (__wireBytes[__temp + 3]);
                                            __temp += 4;

                                            if ((__temp + 4) > __indexLimit)
                                            { __retVal = (__temp == __indexLimit); }
                                            else
                                            {
                                                // Any nonzero byte among the four reads as true;
                                                // PackWireBytes writes 0 or 1 in the last byte.
                                                active = (__wireBytes[__temp] != 0) || (__wireBytes[__temp + 1] != 0) || (__wireBytes[__temp + 2] != 0) || (__wireBytes[__temp + 3] != 0);
                                                __temp += 4;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            { __retVal = false; }

            if (__retVal)
            {
                // Advances by the declared length, so any unread bytes inside the struct are
                // skipped.
                __index = __index + __length;
            }

            return __retVal;
        }

        public byte[] PackWireBytes()
        {
            int size = WireByteSize;

            byte[] buffer = new byte[size];
            int __index = 0;

            // Fills a buffer sized exactly by WireByteSize, starting at offset 0.
            PackWireBytes(buffer, ref __index, size);

            return buffer;
        }

        /// <summary>
        /// The caller must leave WireByteSize bytes free from __index; only the array's own bounds
        /// check guards the writes.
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
            // The enum is written as its 32-bit value, most significant byte first.
            __destination[__index++] = (byte)(((int)type) >>> 24);
            __destination[__index++] = (byte)(((int)type) >>> 16);
            __destination[__index++] = (byte)(((int)type) >>> 8);
            __destination[__index++] = (byte)((int)type);
            byte[] tempString = Encoding.UTF8.GetBytes(name);
            // The written length counts the terminator byte that follows the UTF-8 bytes, matching
            // the count UnpackWireBytes reads. Example: "AB" gives 3.
            int testVar = tempString.Length + 1;
            __destination[__index++] = (byte)(testVar >> 24);
            __destination[__index++] = (byte)(testVar >> 16);
            __destination[__index++] = (byte)(testVar >> 8);
            __destination[__index++] = (byte)(testVar);
            tempString.CopyTo(__destination, __index);
            __index = __index + tempString.Length;
            // This zero terminator is the byte covered by the +1 above.
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(suffix >> 8);
            __destination[__index++] = (byte)(suffix);
            // Each MAC list goes out as a 4-byte count and then its raw bytes, in the order
            // UnpackWireBytes reads them.
            __PackHelper1(primaryMac, __destination, ref __index);
            __PackHelper2(secondaryMac, __destination, ref __index);
            __destination[__index++] = (byte)((int)networkIndex >> 24);
            __destination[__index++] = (byte)((int)networkIndex >> 16);
            __destination[__index++] = (byte)((int)networkIndex >> 8);
            __destination[__index++] = (byte)((int)networkIndex);
            __destination[__index++] = (byte)(channelCount >> 24);
            __destination[__index++] = (byte)(channelCount >> 16);
            __destination[__index++] = (byte)(channelCount >> 8);
            __destination[__index++] = (byte)(channelCount);
            // active takes a full 4-byte slot, with the flag in the lowest byte.
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)((active != false) ? 1 : 0);
        }

        /// <summary>
        /// type is written as its enum name, and the MAC lists as arrays of numbers.
        /// </summary>
        public JsonNode ToJson()
        {
            JsonObject jobj = new JsonObject{
                    { "type", type.ToString() },
                    { "name", name },
                    { "suffix", suffix },
                    { "primaryMac", __ToJsonHelper1(primaryMac) },
                    { "secondaryMac", __ToJsonHelper2(secondaryMac) },

                    { "networkIndex", networkIndex },
                    { "channelCount", channelCount },
                    { "active", active }
                };

            return jobj;
        }

        /// <summary>
        /// Every key must be present. Enum.Parse turns the name back into a StreamType, and for a
        /// value with no named member ToString gave its digits, which Enum.Parse also accepts. The
        /// MAC lists are appended to, not replaced.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            type = (StreamType)Enum.Parse(typeof(StreamType), jvalue["type"]!.ToString());
            name = (string)jvalue["name"]!;
            suffix = (ushort)jvalue["suffix"]!;

            __FromJsonHelper1((JsonArray)jvalue["primaryMac"]!, primaryMac);
            __FromJsonHelper2((JsonArray)jvalue["secondaryMac"]!, secondaryMac);

            networkIndex = (int)jvalue["networkIndex"]!;
            channelCount = (int)jvalue["channelCount"]!;
            active = (bool)jvalue["active"]!;
        }

        private JsonNode __ToJsonHelper1(List<byte> __member)
        {
            JsonArray jarray = new JsonArray();
            foreach (byte memberSeqItem1 in __member)
            {
                jarray.Add(memberSeqItem1);
            }
            return jarray;
        }

        private JsonNode __ToJsonHelper2(List<byte> __member)
        {
            JsonArray jarray = new JsonArray();
            foreach (byte memberSeqItem1 in __member)
            {
                jarray.Add(memberSeqItem1);
            }
            return jarray;
        }

        /// <summary>
        /// Adds each JSON item to the list as a byte, after whatever the list already holds.
        /// </summary>
        private void __FromJsonHelper1(JsonNode __member, List<byte> __l)
        {
            foreach (JsonNode? jitem1 in (JsonArray)__member)
            {
                __l.Add((byte)jitem1!);
            }

        }

        private void __FromJsonHelper2(JsonNode __member, List<byte> __l)
        {
            foreach (JsonNode? jitem1 in (JsonArray)__member)
            {
                __l.Add((byte)jitem1!);
            }

        }

        /// <summary>
        /// null counts as unequal, and the cast throws for any argument that is not a
        /// StreamInfoType. name is compared by content, and the MAC lists byte by byte in order.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            { return false; }

            StreamInfoType __otherThis = (StreamInfoType)__otherObj;

            if (type != __otherThis.type) { return false; }

            if (name != __otherThis.name) { return false; }

            if (suffix != __otherThis.suffix) { return false; }

            if (!__CompareHelper1(primaryMac, __otherThis.primaryMac)) { return false; }

            if (!__CompareHelper2(secondaryMac, __otherThis.secondaryMac)) { return false; }

            if (networkIndex != __otherThis.networkIndex) { return false; }

            if (channelCount != __otherThis.channelCount) { return false; }

            if (active != __otherThis.active) { return false; }

            return true;
        }

        /// <summary>
        /// Reads a 4-byte count, then that many single bytes, appending each one. Example: a count
        /// of 6 with 4 bytes left appends 4 bytes and then returns false. A count of 0 succeeds and
        /// adds nothing.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<byte> __sequenceList)
        {
            bool try__retVal = true;

            if ((__currentIndex + 4) <= __indexLimit)
            {
                uint sequenceCount = (uint)((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | (__wireBytes[__currentIndex + 3]));
                __currentIndex = __currentIndex + 4;

                for (int __seqItemIndex = 0; __seqItemIndex < sequenceCount; ++__seqItemIndex)
                {
                    // Stops at the struct's end rather than reading past it.
                    if (__currentIndex >= __indexLimit)
                    {
                        return false;
                    }

                    byte itemValue = __wireBytes[__currentIndex++];

                    __sequenceList.Add(itemValue);
                }

                return try__retVal;
            }

            return false;
        }

        /// <summary>
        /// Same layout and behaviour as __UnpackHelper1, used for secondaryMac.
        /// </summary>
        private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<byte> __sequenceList)
        {
            bool try__retVal = true;

            if ((__currentIndex + 4) <= __indexLimit)
            {
                uint sequenceCount = (uint)((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | (__wireBytes[__currentIndex + 3]));
                __currentIndex = __currentIndex + 4;

                for (int __seqItemIndex = 0; __seqItemIndex < sequenceCount; ++__seqItemIndex)
                {
                    if (__currentIndex >= __indexLimit)
                    {
                        return false;
                    }

                    byte itemValue = __wireBytes[__currentIndex++];

                    __sequenceList.Add(itemValue);
                }

                return try__retVal;
            }

            return false;
        }

        /// <summary>
        /// Writes a 4-byte big-endian count, then the bytes themselves; __PackHelper2 does the same
        /// for the secondary list.
        /// </summary>
        private void __PackHelper1(List<byte> __member, byte[] __destination, ref int __index)
        {
            int __count = __member.Count;
            __destination[__index++] = (byte)(__count >> 24);
            __destination[__index++] = (byte)(__count >> 16);
            __destination[__index++] = (byte)(__count >> 8);
            __destination[__index++] = (byte)(__count);

            foreach (byte __item1 in __member)
            {
                __destination[__index++] = __item1;
            }
        }

        private void __PackHelper2(List<byte> __member, byte[] __destination, ref int __index)
        {
            int __count = __member.Count;
            __destination[__index++] = (byte)(__count >> 24);
            __destination[__index++] = (byte)(__count >> 16);
            __destination[__index++] = (byte)(__count >> 8);
            __destination[__index++] = (byte)(__count);

            foreach (byte __item1 in __member)
            {
                __destination[__index++] = __item1;
            }
        }

        /// <summary>
        /// Equal only when both lists have the same length and the same bytes in the same order;
        /// the final MoveNext catches a longer second list.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<byte> __item1, IEnumerable<byte> __item2)
        {
            using IEnumerator<byte> this1 = __item1.GetEnumerator();
            using IEnumerator<byte> that1 = __item2.GetEnumerator();

            while (this1.MoveNext())
            {
                if (!that1.MoveNext()) { return false; }

                if (this1.Current != that1.Current) { return false; }
            }

            return that1.MoveNext() == false;
        }

        /// <summary>
        /// Same comparison as __CompareHelper1, used for secondaryMac.
        /// </summary>
        private bool __CompareHelper2(IEnumerable<byte> __item1, IEnumerable<byte> __item2)
        {
            using IEnumerator<byte> this1 = __item1.GetEnumerator();
            using IEnumerator<byte> that1 = __item2.GetEnumerator();

            while (this1.MoveNext())
            {
                if (!that1.MoveNext()) { return false; }

                if (this1.Current != that1.Current) { return false; }
            }

            return that1.MoveNext() == false;
        }
    }

}
