/*
 * Holds one channel's settings (two float levels, two flags, eight unsigned words and a min/max
 * pair) and converts them to and from a 60-byte big-endian wire record and a JSON object. The wire
 * record is a 4-byte length prefix followed by fourteen 4-byte slots in field declaration order.
 * Packing and unpacking both walk that order, so the two must change together. Unpacking accepts a
 * shorter record that ends on a slot boundary and leaves the unread fields as they were, so the
 * current values then stay in place. ToJson and FromJson use the same fourteen keys, and
 * ValueEquals compares every field.
 */
using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.TIReceiveInterface
{
    public sealed class PerChannelAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Fields are declared in wire order, and each takes one 4-byte slot after the length
        /// prefix, so slot n starts at byte 4 + 4n: level at 4, mute at 12, hyb1 at 20, hyb8 at 48
        /// and maxLevel at 56.
        /// </summary>
        private float level;
        private float ringLevel;
        private bool mute;
        private bool lec;
        private uint hyb1 = 0;
        private uint hyb2 = 0;
        private uint hyb3 = 0;
        private uint hyb4 = 0;
        private uint hyb5 = 0;
        private uint hyb6 = 0;
        private uint hyb7 = 0;
        private uint hyb8 = 0;
        private float minLevel;
        private float maxLevel;

        /// <summary>
        /// Every field starts at zero or false except the level bounds, which start at -100 and 12.
        /// An unpacked record that is too short to carry a slot leaves that slot's field at
        /// whatever value it already holds, which is these defaults on a fresh instance.
        /// </summary>
        public PerChannelAttrs()
        {
            this.level = 0;
            this.ringLevel = 0;
            this.mute = false;
            this.lec = false;
            this.hyb1 = 0;
            this.hyb2 = 0;
            this.hyb3 = 0;
            this.hyb4 = 0;
            this.hyb5 = 0;
            this.hyb6 = 0;
            this.hyb7 = 0;
            this.hyb8 = 0;
            this.minLevel = -100;
            this.maxLevel = 12;
        }

        /// <summary>
        /// The setters store any value as given. Nothing in this class keeps Level between MinLevel
        /// and MaxLevel.
        /// </summary>
        public float Level
        {
            get { return level; }
            set { this.level = value; }
        }

        public float RingLevel
        {
            get { return ringLevel; }
            set { this.ringLevel = value; }
        }

        public bool Mute
        {
            get { return mute; }
            set { this.mute = value; }
        }

        public bool Lec
        {
            get { return lec; }
            set { this.lec = value; }
        }

        public uint Hyb1
        {
            get { return hyb1; }
            set { this.hyb1 = value; }
        }

        public uint Hyb2
        {
            get { return hyb2; }
            set { this.hyb2 = value; }
        }

        public uint Hyb3
        {
            get { return hyb3; }
            set { this.hyb3 = value; }
        }

        public uint Hyb4
        {
            get { return hyb4; }
            set { this.hyb4 = value; }
        }

        public uint Hyb5
        {
            get { return hyb5; }
            set { this.hyb5 = value; }
        }

        public uint Hyb6
        {
            get { return hyb6; }
            set { this.hyb6 = value; }
        }

        public uint Hyb7
        {
            get { return hyb7; }
            set { this.hyb7 = value; }
        }

        public uint Hyb8
        {
            get { return hyb8; }
            set { this.hyb8 = value; }
        }

        /// <summary>
        /// MinLevel and MaxLevel are plain stored values, carried over the wire and through JSON
        /// like the other fields. No code here compares them with Level or with each other.
        /// </summary>
        public float MinLevel
        {
            get { return minLevel; }
            set { this.minLevel = value; }
        }

        public float MaxLevel
        {
            get { return maxLevel; }
            set { this.maxLevel = value; }
        }

        /// <summary>
        /// The size is the 4-byte length prefix plus fourteen 4-byte slots: 4 + 14 × 4 = 60.
        /// Packing always writes exactly this many bytes and, through the public overloads, stamps
        /// this value into the prefix.
        /// </summary>
        public int WireByteSize
        {
            get { return 60; }
        }

        /// <summary>
        /// No field varies in length, so this is true, but unpacking still honours whatever length
        /// the incoming prefix states.
        /// </summary>
        public bool SizeIsConstant
        {
            get { return true; }
        }

        /// <summary>
        /// Reports this class itself as the value type, matching AsValue, which hands back the same
        /// instance.
        /// </summary>
        public Type ValueType()
        {
            return typeof(PerChannelAttrs);
        }

        /// <summary>
        /// Returns this instance itself rather than a copy, so changes made through the returned
        /// object show up here.
        /// </summary>
        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Parses the whole array as one record starting at offset 0. The array's length is the
        /// outer limit, and the advanced index is discarded.
        /// </summary>
        public bool UnpackWireBytes(Byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Reads one record starting at __index without reading past __indexLimit. On success it
        /// returns true and advances __index by the length the prefix states. On failure __index is
        /// unchanged, but any fields read before the failure point keep their new values.
        /// </summary>
        public bool UnpackWireBytes(Byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            // Every read goes through this cursor, so __index moves only once, after the whole
            // record has been checked.
            int __temp_index = __index;
            bool __wireOk = __temp_index + 4 <= __indexLimit;
            int __structSize = 0;
            // Fewer than four bytes left for the length prefix leaves __wireOk false, so the call
            // fails without moving __index or changing any field.
            if (__temp_index + 4 <= __indexLimit)
            {
                // The length is a big-endian signed int, so the bytes 00 00 00 3C give 60. It
                // counts the prefix itself, so a record spans __index up to __index +
                // __structSize.
                __structSize = (((int)(__wireBytes[__temp_index]) << 24) | ((int)(__wireBytes[__temp_index + 1]) << 16) | ((int)(__wireBytes[__temp_index + 2]) << 8) | (int)(__wireBytes[__temp_index + 3]));
                __temp_index += 4;
                // A length of 4 or less holds no field and is rejected, as is any length that
                // would run past the caller's limit. A first byte of 0x80 or more gives a negative
                // length, which the first test also rejects.
                if (__structSize <= 4 || __index + __structSize > __indexLimit) { __wireOk = false; }
                else
                {
                    // From here the limit marks the end of this record rather than the end of the
                    // buffer, so field reads never stray into whatever follows.
                    __indexLimit = __index + __structSize;
                    if (__temp_index + 4 > __indexLimit)
                    {
                        // Each nested level repeats this test: if no full slot remains, the record
                        // is accepted only if it ends exactly here. With a prefix of 12, level and
                        // ringLevel are read, the cursor reaches 12 and the record is accepted.
                        // With 10, the cursor stops at 8, 8 is not 10, and the call fails after
                        // level has already been overwritten.
                        __wireOk = (__temp_index == __indexLimit);
                    }
                    else
                    {
                        // Floats arrive most significant byte first. Their bytes are reversed into
                        // a scratch array before BitConverter.ToSingle, mirroring the reversal
                        // PackWireBytes applies, so a pack and unpack round trip on the same host
                        // restores the value.
                        Byte[] __floatBytes = new Byte[4];
                        __floatBytes[3] = __wireBytes[__temp_index];
                        __floatBytes[2] = __wireBytes[__temp_index + 1];
                        __floatBytes[1] = __wireBytes[__temp_index + 2];
                        __floatBytes[0] = __wireBytes[__temp_index + 3];
                        this.level = BitConverter.ToSingle(__floatBytes, 0);
                        __temp_index += 4;
                        if (__temp_index + 4 > __indexLimit)
                        {
                            __wireOk = (__temp_index == __indexLimit);
                        }
                        else
                        {
                            Byte[] __ringLevelBytes = new Byte[4];
                            __ringLevelBytes[3] = __wireBytes[__temp_index];
                            __ringLevelBytes[2] = __wireBytes[__temp_index + 1];
                            __ringLevelBytes[1] = __wireBytes[__temp_index + 2];
                            __ringLevelBytes[0] = __wireBytes[__temp_index + 3];
                            this.ringLevel = BitConverter.ToSingle(__ringLevelBytes, 0);
                            __temp_index += 4;
                            if (__temp_index + 4 > __indexLimit)
                            {
                                __wireOk = (__temp_index == __indexLimit);
                            }
                            else
                            {
                                // A flag is true if any of its four bytes is nonzero. So 00 00 01
                                // 00 reads as true, even though packing only ever writes 00 00 00
                                // 01 or all zeros.
                                this.mute = ((__wireBytes[__temp_index] != 0) || (__wireBytes[__temp_index + 1] != 0) || (__wireBytes[__temp_index + 2] != 0) || (__wireBytes[__temp_index + 3] != 0));
                                __temp_index += 4;
                                if (__temp_index + 4 > __indexLimit)
                                {
                                    __wireOk = (__temp_index == __indexLimit);
                                }
                                else
                                {
                                    // lec follows the same any-nonzero rule as mute and occupies
                                    // bytes 16 to 19 of the record.
                                    this.lec = ((__wireBytes[__temp_index] != 0) || (__wireBytes[__temp_index + 1] != 0) || (__wireBytes[__temp_index + 2] != 0) || (__wireBytes[__temp_index + 3] != 0));
                                    __temp_index += 4;
                                    if (__temp_index + 4 > __indexLimit)
                                    {
                                        __wireOk = (__temp_index == __indexLimit);
                                    }
                                    else
                                    {
                                        // An unsigned word is assembled most significant byte
                                        // first, so 00 00 01 02 gives 258.
                                        this.hyb1 = (((uint)(__wireBytes[__temp_index]) << 24) | ((uint)(__wireBytes[__temp_index + 1]) << 16) | ((uint)(__wireBytes[__temp_index + 2]) << 8) | (uint)(__wireBytes[__temp_index + 3]));
                                        __temp_index += 4;
                                        if (__temp_index + 4 > __indexLimit)
                                        {
                                            __wireOk = (__temp_index == __indexLimit);
                                        }
                                        else
                                        {
                                            this.hyb2 = (((uint)(__wireBytes[__temp_index]) << 24) | ((uint)(__wireBytes[__temp_index + 1]) << 16) | ((uint)(__wireBytes[__temp_index + 2]) << 8) | (uint)(__wireBytes[__temp_index + 3]));
                                            __temp_index += 4;
                                            if (__temp_index + 4 > __indexLimit)
                                            {
                                                __wireOk = (__temp_index == __indexLimit);
                                            }
                                            else
                                            {
                                                this.hyb3 = (((uint)(__wireBytes[__temp_index]) << 24) | ((uint)(__wireBytes[__temp_index + 1]) << 16) | ((uint)(__wireBytes[__temp_index + 2]) << 8) | (uint)(__wireBytes[__temp_index + 3]));
                                                __temp_index += 4;
                                                if (__temp_index + 4 > __indexLimit)
                                                {
                                                    __wireOk = (__temp_index == __indexLimit);
                                                }
                                                else
                                                {
                                                    this.hyb4 = (((uint)(__wireBytes[__temp_index]) << 24) | ((uint)(__wireBytes[__temp_index + 1]) << 16) | ((uint)(__wireBytes[__temp_index + 2]) << 8) | (uint)(__wireBytes[__temp_index + 3]));
                                                    __temp_index += 4;
                                                    if (__temp_index + 4 > __indexLimit)
                                                    {
                                                        __wireOk = (__temp_index == __indexLimit);
                                                    }
                                                    else
                                                    {
                                                        this.hyb5 = (((uint)(__wireBytes[__temp_index]) << 24) | ((uint)(__wireBytes[__temp_index + 1]) << 16) | ((uint)(__wireBytes[__temp_index + 2]) << 8) | (uint)(__wireBytes[__temp_index + 3]));
                                                        __temp_index += 4;
                                                        if (__temp_index + 4 > __indexLimit)
                                                        {
                                                            __wireOk = (__temp_index == __indexLimit);
                                                        }
                                                        else
                                                        {
                                                            this.hyb6 = (((uint)(__wireBytes[__temp_index]) << 24) | ((uint)(__wireBytes[__temp_index + 1]) << 16) | ((uint)(__wireBytes[__temp_index + 2]) << 8) | (uint)(__wireBytes[__temp_index + 3]));
                                                            __temp_index += 4;
                                                            if (__temp_index + 4 > __indexLimit)
                                                            {
                                                                __wireOk = (__temp_index == __indexLimit);
                                                            }
                                                            else
                                                            {
                                                                this.hyb7 = (((uint)(__wireBytes[__temp_index]) << 24) | ((uint)(__wireBytes[__temp_index + 1]) << 16) | ((uint)(__wireBytes[__temp_index + 2]) << 8) | (uint)(__wireBytes[__temp_index + 3]));
                                                                __temp_index += 4;
                                                                if (__temp_index + 4 > __indexLimit)
                                                                {
                                                                    __wireOk = (__temp_index == __indexLimit);
                                                                }
                                                                else
                                                                {
                                                                    // hyb8 is the last word slot, bytes 48 to 51. A
                                                                    // record of length 52 ends right after it, passes
                                                                    // the boundary test, and keeps the current minLevel
                                                                    // and maxLevel.
                                                                    this.hyb8 = (((uint)(__wireBytes[__temp_index]) << 24) | ((uint)(__wireBytes[__temp_index + 1]) << 16) | ((uint)(__wireBytes[__temp_index + 2]) << 8) | (uint)(__wireBytes[__temp_index + 3]));
                                                                    __temp_index += 4;
                                                                    if (__temp_index + 4 > __indexLimit)
                                                                    {
                                                                        __wireOk = (__temp_index == __indexLimit);
                                                                    }
                                                                    else
                                                                    {
                                                                        // minLevel uses the same byte reversal as level. It
                                                                        // and maxLevel are the last two slots, bytes 52 to
                                                                        // 59 of a full record.
                                                                        Byte[] __minLevelBytes = new Byte[4];
                                                                        __minLevelBytes[3] = __wireBytes[__temp_index];
                                                                        __minLevelBytes[2] = __wireBytes[__temp_index + 1];
                                                                        __minLevelBytes[1] = __wireBytes[__temp_index + 2];
                                                                        __minLevelBytes[0] = __wireBytes[__temp_index + 3];
                                                                        this.minLevel = BitConverter.ToSingle(__minLevelBytes, 0);
                                                                        __temp_index += 4;
                                                                        if (__temp_index + 4 > __indexLimit)
                                                                        {
                                                                            __wireOk = (__temp_index == __indexLimit);
                                                                        }
                                                                        else
                                                                        {
                                                                            // Nothing is read after maxLevel. If the prefix
                                                                            // states more than 60, the extra bytes are passed
                                                                            // over by the advance of __index below.
                                                                            Byte[] __maxLevelBytes = new Byte[4];
                                                                            __maxLevelBytes[3] = __wireBytes[__temp_index];
                                                                            __maxLevelBytes[2] = __wireBytes[__temp_index + 1];
                                                                            __maxLevelBytes[1] = __wireBytes[__temp_index + 2];
                                                                            __maxLevelBytes[0] = __wireBytes[__temp_index + 3];
                                                                            this.maxLevel = BitConverter.ToSingle(__maxLevelBytes, 0);
                                                                            __temp_index += 4;
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The advance uses the stated length, not the cursor. A record longer than 60 bytes is
            // therefore stepped over whole, with its tail ignored.
            if (__wireOk) { __index = __index + __structSize; }
            return __wireOk;
        }

        /// <summary>
        /// Allocates exactly 60 bytes and fills them from offset 0, so the result always starts
        /// with the prefix 00 00 00 3C.
        /// </summary>
        public Byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            Byte[] __wireBytes = new Byte[__structSize];
            int __index = 0;
            PackWireBytes(__wireBytes, ref __index, __structSize);
            return __wireBytes;
        }

        /// <summary>
        /// Writes a full 60-byte record at __index and advances __index by 60. The caller must
        /// leave that much room, because otherwise array indexing throws IndexOutOfRangeException,
        /// possibly after part of the record has been written.
        /// </summary>
        public void PackWireBytes(Byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// The prefix written is __structSize, while the body is always the same fourteen slots.
        /// Both public callers pass WireByteSize, so the prefix and the body agree.
        /// </summary>
        private void PackWireBytes(Byte[] __destination, ref int __index, int __structSize)
        {
            // The length prefix goes out most significant byte first, the inverse of the decode at
            // the start of UnpackWireBytes.
            __destination[__index++] = (Byte)(__structSize >> 24);
            __destination[__index++] = (Byte)(__structSize >> 16);
            __destination[__index++] = (Byte)(__structSize >> 8);
            __destination[__index++] = (Byte)(__structSize);
            byte[] tempData;
            // BitConverter gives host-order bytes. Writing them from index 3 down to 0 reverses
            // them, the inverse of the reversal done while unpacking.
            tempData = BitConverter.GetBytes(this.level);
            __destination[__index++] = tempData[3];
            __destination[__index++] = tempData[2];
            __destination[__index++] = tempData[1];
            __destination[__index++] = tempData[0];
            tempData = BitConverter.GetBytes(this.ringLevel);
            __destination[__index++] = tempData[3];
            __destination[__index++] = tempData[2];
            __destination[__index++] = tempData[1];
            __destination[__index++] = tempData[0];
            // Each flag takes a full slot of three zero bytes followed by 1 or 0, so a true mute
            // becomes 00 00 00 01.
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (Byte)(this.mute ? 1 : 0);
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (Byte)(this.lec ? 1 : 0);
            // Unsigned words go out most significant byte first. Each cast to Byte keeps the low 8
            // bits of its shift, so 258 becomes 00 00 01 02.
            __destination[__index++] = (Byte)(this.hyb1 >> 24);
            __destination[__index++] = (Byte)(this.hyb1 >> 16);
            __destination[__index++] = (Byte)(this.hyb1 >> 8);
            __destination[__index++] = (Byte)(this.hyb1);
            __destination[__index++] = (Byte)(this.hyb2 >> 24);
            __destination[__index++] = (Byte)(this.hyb2 >> 16);
            __destination[__index++] = (Byte)(this.hyb2 >> 8);
            __destination[__index++] = (Byte)(this.hyb2);
            __destination[__index++] = (Byte)(this.hyb3 >> 24);
            __destination[__index++] = (Byte)(this.hyb3 >> 16);
            __destination[__index++] = (Byte)(this.hyb3 >> 8);
            __destination[__index++] = (Byte)(this.hyb3);
            __destination[__index++] = (Byte)(this.hyb4 >> 24);
            __destination[__index++] = (Byte)(this.hyb4 >> 16);
            __destination[__index++] = (Byte)(this.hyb4 >> 8);
            __destination[__index++] = (Byte)(this.hyb4);
            __destination[__index++] = (Byte)(this.hyb5 >> 24);
            __destination[__index++] = (Byte)(this.hyb5 >> 16);
            __destination[__index++] = (Byte)(this.hyb5 >> 8);
            __destination[__index++] = (Byte)(this.hyb5);
            __destination[__index++] = (Byte)(this.hyb6 >> 24);
            __destination[__index++] = (Byte)(this.hyb6 >> 16);
            __destination[__index++] = (Byte)(this.hyb6 >> 8);
            __destination[__index++] = (Byte)(this.hyb6);
            __destination[__index++] = (Byte)(this.hyb7 >> 24);
            __destination[__index++] = (Byte)(this.hyb7 >> 16);
            __destination[__index++] = (Byte)(this.hyb7 >> 8);
            __destination[__index++] = (Byte)(this.hyb7);
            __destination[__index++] = (Byte)(this.hyb8 >> 24);
            __destination[__index++] = (Byte)(this.hyb8 >> 16);
            __destination[__index++] = (Byte)(this.hyb8 >> 8);
            __destination[__index++] = (Byte)(this.hyb8);
            tempData = BitConverter.GetBytes(this.minLevel);
            __destination[__index++] = tempData[3];
            __destination[__index++] = tempData[2];
            __destination[__index++] = tempData[1];
            __destination[__index++] = tempData[0];
            tempData = BitConverter.GetBytes(this.maxLevel);
            __destination[__index++] = tempData[3];
            __destination[__index++] = tempData[2];
            __destination[__index++] = tempData[1];
            __destination[__index++] = tempData[0];
        }

        /// <summary>
        /// Builds an object with one key per field, named as the field is. Floats, bools and uints
        /// are stored as their own JSON values.
        /// </summary>
        public JsonNode ToJson()
        {
            JsonNode __returnValue =
                new JsonObject
                {
                    { "level", this.level },
                    { "ringLevel", this.ringLevel },
                    { "mute", this.mute },
                    { "lec", this.lec },
                    { "hyb1", this.hyb1 },
                    { "hyb2", this.hyb2 },
                    { "hyb3", this.hyb3 },
                    { "hyb4", this.hyb4 },
                    { "hyb5", this.hyb5 },
                    { "hyb6", this.hyb6 },
                    { "hyb7", this.hyb7 },
                    { "hyb8", this.hyb8 },
                    { "minLevel", this.minLevel },
                    { "maxLevel", this.maxLevel }
                };
            return __returnValue;
        }

        /// <summary>
        /// Reads back the keys ToJson writes, each through an explicit JsonNode conversion to the
        /// field's type. Fields are set in order, so if a conversion throws partway, the fields
        /// before it are already changed and the rest are not.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            this.level = (float)jvalue["level"];
            this.ringLevel = (float)jvalue["ringLevel"];
            this.mute = (bool)jvalue["mute"];
            this.lec = (bool)jvalue["lec"];
            this.hyb1 = (uint)jvalue["hyb1"];
            this.hyb2 = (uint)jvalue["hyb2"];
            this.hyb3 = (uint)jvalue["hyb3"];
            this.hyb4 = (uint)jvalue["hyb4"];
            this.hyb5 = (uint)jvalue["hyb5"];
            this.hyb6 = (uint)jvalue["hyb6"];
            this.hyb7 = (uint)jvalue["hyb7"];
            this.hyb8 = (uint)jvalue["hyb8"];
            this.minLevel = (float)jvalue["minLevel"];
            this.maxLevel = (float)jvalue["maxLevel"];
        }

        /// <summary>
        /// Compares all fourteen fields with == and stops at the first difference. A null argument
        /// gives false, and an argument of another implementing type makes the cast throw
        /// InvalidCastException. Because float == is used, a NaN level never equals itself, and 0
        /// equals -0.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            PerChannelAttrs __other;
            if (__otherObj == null) return false;
            __other = (PerChannelAttrs)__otherObj;
            if (!(this.level == __other.level)) return false;
            if (!(this.ringLevel == __other.ringLevel)) return false;
            if (!(this.mute == __other.mute)) return false;
            if (!(this.lec == __other.lec)) return false;
            if (!(this.hyb1 == __other.hyb1)) return false;
            if (!(this.hyb2 == __other.hyb2)) return false;
            if (!(this.hyb3 == __other.hyb3)) return false;
            if (!(this.hyb4 == __other.hyb4)) return false;
            if (!(this.hyb5 == __other.hyb5)) return false;
            if (!(this.hyb6 == __other.hyb6)) return false;
            if (!(this.hyb7 == __other.hyb7)) return false;
            if (!(this.hyb8 == __other.hyb8)) return false;
            if (!(this.minLevel == __other.minLevel)) return false;
            if (!(this.maxLevel == __other.maxLevel)) return false;
            return true;
        }

    }
}
