/*
 * Defines a per-channel settings record and a receive block's attribute table. PerChannelAttrs
 * holds a level, a mute flag and a minimum and maximum level. It converts them to and from a fixed
 * 20-byte big-endian struct with a 4-byte size prefix and to and from JSON, and compares them
 * field by field. Decoding accepts records that end after any field and leaves later fields
 * untouched. VoIPReceiveBlock maps attribute ids to names and value types.
 */
using Welvitec.CmdPipe.BOA2;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.Logic;
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Nodes;
namespace Welvitec.CmdPipe.BOA2.VoIPReceiveInterface
{
    public sealed class PerChannelAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private float level;
        private bool mute;
        private float minLevel;
        private float maxLevel;
        public PerChannelAttrs()
        {
            // These defaults survive when a decoded record stops before a field: level 0, unmuted,
            // and a range of -100 to 12.
            this.level = 0;
            this.mute = false;
            this.minLevel = -100;
            this.maxLevel = 12;
        }
        public float Level
        {
            get { return level; }
            set { level = value; }
        }
        public bool Mute
        {
            get { return mute; }
            set { mute = value; }
        }
        public float MinLevel
        {
            get { return minLevel; }
            set { minLevel = value; }
        }
        public float MaxLevel
        {
            get { return maxLevel; }
            set { maxLevel = value; }
        }
        public int WireByteSize
        {
            get
            {
                // A 4-byte size prefix plus four 4-byte fields: level, mute, minimum level and
                // maximum level.
                return 20;
            }
        }
        public bool SizeIsConstant
        {
            get
            {
                // True because every field takes four bytes regardless of its value.
                return true;
            }
        }
        public System.Type ValueType()
        {
            return typeof(PerChannelAttrs);
        }
        public object AsValue()
        {
            return this;
        }
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __currentIndex = 0;
            return UnpackWireBytes(__wireBytes, ref __currentIndex, __wireBytes.Length);
        }
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            // A local cursor keeps the caller's index unchanged on failure, though fields decoded
            // before the failure keep their new values.
            int __currentIndex = __index;
            int __structSize = 0;
            if (__currentIndex + 4 <= __indexLimit)
            {
                // Read as a signed int, so a leading byte of 0x80 or more gives a negative size
                // that the next check rejects.
                __structSize = ((((__wireBytes[__currentIndex] << 24) +
                    (__wireBytes[__currentIndex + 1] << 16)) +
                    (__wireBytes[__currentIndex + 2] << 8)) +
                    (__wireBytes[__currentIndex + 3]));
                __currentIndex += 4;
                // The size must exceed the 4-byte prefix and fit before the limit. For example, a
                // prefix of 20 at index 0 needs a limit of at least 20.
                if ((__structSize <= 4) || (__index + __structSize > __indexLimit))
                {
                    goto fail;
                }
                // Confines the field reads to this record.
                __indexLimit = __index + __structSize;
                if (__currentIndex + 4 <= __indexLimit)
                {
                    // Reverses the big-endian wire bytes because BitConverter reads in host order.
                    // On a little-endian machine, wire bytes 3F 80 00 00 yield 1.0.
                    byte[] bytes0 = new byte[4]{
                            ((byte)__wireBytes[__currentIndex + 3]),
                            ((byte)__wireBytes[__currentIndex + 2]),
                            ((byte)__wireBytes[__currentIndex + 1]),
                            ((byte)__wireBytes[__currentIndex + 0])
                        };
                    this.level = System.BitConverter.ToSingle(bytes0, 0);
                    __currentIndex += 4;
                }
                else
                {
                    // One to three leftover bytes cannot hold a field and fail, while exactly zero
                    // means the record ended here, which is allowed. For example, a size of 12
                    // fills level and mute, and minLevel and maxLevel keep their prior values.
                    if (__currentIndex != __indexLimit)
                    {
                        goto fail;
                    }
                }

                if (__currentIndex + 4 <= __indexLimit)
                {
                    // Any nonzero byte in the 4-byte slot reads as muted, though packing writes
                    // only 00 00 00 01 for true.
                    this.mute = (bool)((__wireBytes[__currentIndex] != 0) ||
                        (__wireBytes[__currentIndex + 1] != 0) ||
                        (__wireBytes[__currentIndex + 2] != 0) ||
                        (__wireBytes[__currentIndex + 3] != 0));
                    __currentIndex += 4;
                }
                else
                {
                    if (__currentIndex != __indexLimit)
                    {
                        goto fail;
                    }
                }

                if (__currentIndex + 4 <= __indexLimit)
                {
                    byte[] bytes0 = new byte[4]{
                            ((byte)__wireBytes[__currentIndex + 3]),
                            ((byte)__wireBytes[__currentIndex + 2]),
                            ((byte)__wireBytes[__currentIndex + 1]),
                            ((byte)__wireBytes[__currentIndex + 0])
                        };
                    this.minLevel = System.BitConverter.ToSingle(bytes0, 0);
                    __currentIndex += 4;
                }
                else
                {
                    if (__currentIndex != __indexLimit)
                    {
                        goto fail;
                    }
                }

                if (__currentIndex + 4 <= __indexLimit)
                {
                    byte[] bytes0 = new byte[4]{
                            ((byte)__wireBytes[__currentIndex + 3]),
                            ((byte)__wireBytes[__currentIndex + 2]),
                            ((byte)__wireBytes[__currentIndex + 1]),
                            ((byte)__wireBytes[__currentIndex + 0])
                        };
                    this.maxLevel = System.BitConverter.ToSingle(bytes0, 0);
                    __currentIndex += 4;
                }
                else
                {
                    if (__currentIndex != __indexLimit)
                    {
                        goto fail;
                    }
                }

                // Skips to the declared end, so a size larger than 20 leaves its extra bytes
                // unread.
                __index = __index + __structSize;
                return true;
            }

        fail:
            return false;
        }
        public byte[] PackWireBytes()
        {
            // The prefix is 20 on every call because WireByteSize is constant.
            int __structSize = this.WireByteSize;
            byte[] __result = new byte[__structSize];
            int __index = 0;
            PackWireBytes(__result, ref __index, __structSize);

            return __result;
        }
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, this.WireByteSize);
        }
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            int __currentIndex = __index;
            __destination[__currentIndex++] = (byte)(__structSize >> 24);
            __destination[__currentIndex++] = (byte)(__structSize >> 16);
            __destination[__currentIndex++] = (byte)(__structSize >> 8);
            __destination[__currentIndex++] = (byte)__structSize;
            // BitConverter gives host order, so the bytes are written in reverse to put the most
            // significant byte first on a little-endian machine; 1.0 becomes 3F 80 00 00.
            byte[] bytes0 = BitConverter.GetBytes(this.level);
            __destination[__currentIndex++] = (byte)bytes0[3];
            __destination[__currentIndex++] = (byte)bytes0[2];
            __destination[__currentIndex++] = (byte)bytes0[1];
            __destination[__currentIndex++] = (byte)bytes0[0];
            // Mute is widened to four bytes, three zeros then 0x01 or 0x00, so every field has the
            // same width.
            __destination[__currentIndex++] = (byte)0x00;
            __destination[__currentIndex++] = (byte)0x00;
            __destination[__currentIndex++] = (byte)0x00;
            __destination[__currentIndex++] = (byte)(this.mute ? 0x01 : 0x00);
            byte[] bytes1 = BitConverter.GetBytes(this.minLevel);
            __destination[__currentIndex++] = (byte)bytes1[3];
            __destination[__currentIndex++] = (byte)bytes1[2];
            __destination[__currentIndex++] = (byte)bytes1[1];
            __destination[__currentIndex++] = (byte)bytes1[0];
            byte[] bytes2 = BitConverter.GetBytes(this.maxLevel);
            __destination[__currentIndex++] = (byte)bytes2[3];
            __destination[__currentIndex++] = (byte)bytes2[2];
            __destination[__currentIndex++] = (byte)bytes2[1];
            __destination[__currentIndex++] = (byte)bytes2[0];
            __index = __currentIndex;
        }
        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            return new
            System.Text.Json.Nodes.JsonObject
            {
                { "level", this.level },
                { "mute", this.mute },
                { "minLevel", this.minLevel },
                { "maxLevel", this.maxLevel },
            };
        }
        /// <summary>
        /// Reads all four keys with explicit JsonNode conversions, so a value of the wrong JSON
        /// kind makes the conversion throw.
        /// </summary>
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            this.level = (float)(float)jvalue["level"];
            this.mute = (bool)jvalue["mute"];
            this.minLevel = (float)(float)jvalue["minLevel"];
            this.maxLevel = (float)(float)jvalue["maxLevel"];
        }
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }

            // Direct cast, so a different marshaling class throws InvalidCastException rather than
            // returning false.
            PerChannelAttrs other = (PerChannelAttrs)__otherObj;
            // Floats compare with ==, so a NaN level makes an object unequal even to itself, while
            // 0 and -0 compare equal.
            if (!(this.level == other.level))
            {
                return false;
            }

            if (!(this.mute == other.mute))
            {
                return false;
            }

            if (!(this.minLevel == other.minLevel))
            {
                return false;
            }

            if (!(this.maxLevel == other.maxLevel))
            {
                return false;
            }

            return true;
        }
    }
    public class VoIPReceiveBlock : Block
    {
        public override DSPBlockType BlockType { get; } = DSPBlockType.VOIP_RECEIVE;
        /// <summary>
        /// Keys are the attribute ids in decimal and repeat in hex as the first argument. The ids
        /// run consecutively from 0x8000 to 0x8009.
        /// </summary>
        public override Dictionary<int, AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation>
        {
            { 32768, new AttributeInformation(0x8000, "k_config", typeof(Configuration), 0, true, true, false) },
            { 32769, new AttributeInformation(0x8001, "k_numChannels", typeof(UInt32Attribute), 0, true, false, false) },
            { 32770, new AttributeInformation(0x8002, "k_level", typeof(FloatAttribute), 1, true, true, false) },
            { 32771, new AttributeInformation(0x8003, "k_mute", typeof(BoolAttribute), 1, true, true, true) },
            { 32772, new AttributeInformation(0x8004, "k_levelPercent", typeof(FloatAttribute), 1, true, true, false) },
            { 32773, new AttributeInformation(0x8005, "k_minLevel", typeof(FloatAttribute), 1, true, true, false) },
            { 32774, new AttributeInformation(0x8006, "k_maxLevel", typeof(FloatAttribute), 1, true, true, false) },
            { 32775, new AttributeInformation(0x8007, "k_levelMinMax", typeof(BOA2.BlockInterface.LevelMinMax), 1, true, true, false) },
            { 32776, new AttributeInformation(0x8008, "k_muteInternal", typeof(BoolAttribute), 1, true, false, true) },
            { 32777, new AttributeInformation(0x8009, "k_levelInternal", typeof(FloatAttribute), 1, true, true, true) },
        };
        public override Dictionary<int, ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation>
        {
        };

    }
}
