/*
 * Holds one mixer channel's level, mute state, level bounds and text label, and converts them to
 * and from a big-endian, length-prefixed wire form and a JSON object. It also compares two
 * instances field by field. Packing writes the size from WireByteSize first, then the fields in a
 * fixed order that UnpackWireBytes reads back within the bounds that size sets. Floats are stored
 * with their bytes reversed relative to BitConverter. The label is sent as a length that counts a
 * trailing zero byte, followed by the UTF-8 bytes and that zero.
 */
using System;
using System.Text;
using System.Text.Json.Nodes;
using System.Text.Json;
using System.Numerics;
using Welvitec.CmdPipe.Marshaling;

using __SystemIOPipe = System.IO.Pipes.PipeStream;

namespace Welvitec.CmdPipe.BOA2.MixerCommon
{
    public sealed class PerChannelAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Nothing here checks that level lies between minLevel and maxLevel; the bounds are only
        /// stored, sent and compared.
        /// </summary>
        private float level;
        private bool mute;
        private float minLevel;
        private float maxLevel;
        /// <summary>
        /// Starts as an empty string so WireByteSize and packing can encode it. A null label,
        /// whether set through Label or read from a JSON null, makes the UTF-8 encoding calls
        /// throw.
        /// </summary>
        private string label;

        /**
         * <summary>
         * Initialize a new instance of this class.
         * </summary>
         */
        public PerChannelAttrs()
        {
            level = 0;
            mute = false;
            minLevel = 0;
            maxLevel = 0;
            label = string.Empty;
        }

        /** Gain level of the channel */
        public float Level
        {
            get { return level; }
            set { level = value; }
        }

        /** Mute status of the channel */
        public bool Mute
        {
            get { return mute; }
            set { mute = value; }
        }

        /** Minimum allowable level for the channel */
        public float MinLevel
        {
            get { return minLevel; }
            set { minLevel = value; }
        }

        /** Maximum allowable level for the channel */
        public float MaxLevel
        {
            get { return maxLevel; }
            set { maxLevel = value; }
        }

        /** Mnemonic label for the channel */
        public string Label
        {
            get { return label; }
            set { label = value; }
        }

        /// <summary>
        /// 20 bytes cover the size prefix and four 4-byte fields. The label then adds its 4-byte
        /// length, its UTF-8 bytes and a trailing zero. For example, the label "Mic" gives 20 + (3
        /// + 5) = 28. Non-ASCII characters count by their encoded byte length, not by character
        /// count.
        /// </summary>
        public int WireByteSize => 20+(System.Text.UTF8Encoding.UTF8.GetBytes(label).Length+5);
        public bool SizeIsConstant => false;

        /** Get the .NET type of value being represented by this struct,
          * in an IBAObjectClass interface.
         */
        public Type ValueType() { return typeof(PerChannelAttrs); }
        /** Get the value being represented by this struct,
          * in an IBAObjectClass interface.
         */
        public object AsValue() { return this; }

        /// <summary>
        /// Parses the array from offset 0 up to its full length and discards the end position.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes) 
        {
            int __zero = 0;
            return UnpackWireBytes(__wireBytes, ref __zero, __wireBytes.Length); 
        }

        /// <summary>
        /// Uses the same framing as the other wire structs: the size prefix counts itself, and each
        /// field is read only within the struct's end. Running out of bytes exactly before a field
        /// is success, and later fields keep their values. A partial field is an error. On success
        /// the index moves to the struct's end.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __originalIndex = __index;
            int __structSize = 0;
            bool __result = true;

            if (__index + 4 <= __indexLimit)
            {
                __structSize = (__wireBytes[__index] << 24)
                    | (__wireBytes[__index+1] << 16)
                    | (__wireBytes[__index+2] << 8)
                    | __wireBytes[__index+3];
                __index += 4;

                if (__structSize <= 4 || __originalIndex + __structSize > __indexLimit)
                {
                    __result = false;
                    goto __exitLabel;
                }
                __indexLimit = __originalIndex + __structSize;
            }
            else
            {
                __result = false;
                goto __exitLabel;
            }

            if (__index + 4 <= __indexLimit)
            {
                // Reverses the wire bytes before BitConverter reads them, mirroring the reversal
                // done when packing. The same float therefore round-trips between hosts of the
                // same byte order.
                byte[] __arrray = new byte[4];
                __arrray[0] = __wireBytes[__index + 3];
                __arrray[1] = __wireBytes[__index + 2];
                __arrray[2] = __wireBytes[__index + 1];
                __arrray[3] = __wireBytes[__index];
                level = BitConverter.ToSingle(__arrray, 0);
                __index += 4;
            }
            else if (__index < __indexLimit)
            {
                __result = false;
                goto __exitLabel;
            }

            if (__index + 4 <= __indexLimit)
            {
                // Any non-zero byte in the 4-byte field counts as muted.
                mute = !(__wireBytes[__index] == 0 && __wireBytes[__index+1] == 0 
                            && __wireBytes[__index+2] == 0 && __wireBytes[__index+3] == 0);
                __index += 4;
            }
            else if (__index < __indexLimit)
            {
                __result = false;
                goto __exitLabel;
            }

            if (__index + 4 <= __indexLimit)
            {
                byte[] __arrray = new byte[4];
                __arrray[0] = __wireBytes[__index + 3];
                __arrray[1] = __wireBytes[__index + 2];
                __arrray[2] = __wireBytes[__index + 1];
                __arrray[3] = __wireBytes[__index];
                minLevel = BitConverter.ToSingle(__arrray, 0);
                __index += 4;
            }
            else if (__index < __indexLimit)
            {
                __result = false;
                goto __exitLabel;
            }

            if (__index + 4 <= __indexLimit)
            {
                byte[] __arrray = new byte[4];
                __arrray[0] = __wireBytes[__index + 3];
                __arrray[1] = __wireBytes[__index + 2];
                __arrray[2] = __wireBytes[__index + 1];
                __arrray[3] = __wireBytes[__index];
                maxLevel = BitConverter.ToSingle(__arrray, 0);
                __index += 4;
            }
            else if (__index < __indexLimit)
            {
                __result = false;
                goto __exitLabel;
            }

            if (__index + 4 <= __indexLimit)
            {
                // The length counts the trailing zero byte. For example, "Mic" arrives as the
                // length 4 followed by the bytes for M, i, c and 0.
                UInt32 __stringSize = ((UInt32)__wireBytes[__index] << 24)
                    | ((UInt32)__wireBytes[__index+1] << 16)
                    | ((UInt32)__wireBytes[__index+2] << 8)
                    | __wireBytes[__index+3];
                __index += 4;
                // A length reaching past the struct's end fails. Because the comparison is
                // unsigned, it also rejects lengths that would be negative as an int.
                if (__stringSize > (UInt32)(__indexLimit - __index)) 
                {
                    __result = false;
                    goto __exitLabel;
                }
                // Lengths of 0 or 1 give an empty label. Otherwise the last byte is dropped as the
                // terminator without being checked.
                if (__stringSize > 1)
                {
                    label = UTF8Encoding.UTF8.GetString(__wireBytes, __index, (int)__stringSize-1);
                }
                else
                {
                    label = string.Empty;
                } 
                // Moves past the whole counted length, including the terminator byte.
                __index += (int)__stringSize;
            }
            else if (__index < __indexLimit)
            {
                __result = false;
                goto __exitLabel;
            }

        __exitLabel:
            if (__result)
            {
                __index = __originalIndex+__structSize;
            }
            return __result;
        }

        public byte[] PackWireBytes()
        {
            int __structSize = this.WireByteSize;
            byte[] __buffer = new byte[__structSize];
            int __zero = 0;
            PackWireBytes(__buffer, ref __zero, __structSize);
            return __buffer;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, this.WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;
            // BitConverter gives host byte order; writing the bytes reversed puts the float on the
            // wire big-endian when the host is little-endian.
            byte[] __arrayLevel = BitConverter.GetBytes(level);
            __destination[__index++] = __arrayLevel[3];
            __destination[__index++] = __arrayLevel[2];
            __destination[__index++] = __arrayLevel[1];
            __destination[__index++] = __arrayLevel[0];
            // Mute is written as three zero bytes followed by 0 or 1.
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)((mute) ? 1 : 0);
            byte[] __arrayMinLevel = BitConverter.GetBytes(minLevel);
            __destination[__index++] = __arrayMinLevel[3];
            __destination[__index++] = __arrayMinLevel[2];
            __destination[__index++] = __arrayMinLevel[1];
            __destination[__index++] = __arrayMinLevel[0];
            byte[] __arrayMaxLevel = BitConverter.GetBytes(maxLevel);
            __destination[__index++] = __arrayMaxLevel[3];
            __destination[__index++] = __arrayMaxLevel[2];
            __destination[__index++] = __arrayMaxLevel[1];
            __destination[__index++] = __arrayMaxLevel[0];
            {
                // The length written is the UTF-8 byte count plus one for the zero byte added
                // after the text, matching WireByteSize's label term.
                byte[] __arrayLabel = UTF8Encoding.UTF8.GetBytes(label);
                int __arrayLabelSize = __arrayLabel.Length + 1;
                __destination[__index++] = (byte)(__arrayLabelSize >> 24);
                __destination[__index++] = (byte)(__arrayLabelSize >> 16);
                __destination[__index++] = (byte)(__arrayLabelSize >> 8);
                __destination[__index++] = (byte)__arrayLabelSize;
                __arrayLabel.CopyTo(__destination, __index);
                __index += __arrayLabel.Length;
                __destination[__index++] = (byte)0;
            }
        }

        /** Turn the value represented by this instance into a JSON structure
          */
        public JsonNode ToJson()
        {
            return new JsonObject() 
                    {
                        ["level"]  = level,
                        ["mute"]  = mute,
                        ["minLevel"]  = minLevel,
                        ["maxLevel"]  = maxLevel,
                        ["label"]  = label
                    };
        }

        /** Set the value represented by this instance from the specified JSON
          * structure
          */
        public void FromJson(JsonNode jvalue)
        {
            level = (float)(jvalue["level"]);
            mute = (bool)(jvalue["mute"]);
            minLevel = (float)(jvalue["minLevel"]);
            maxLevel = (float)(jvalue["maxLevel"]);
            // Takes whatever string the JSON holds, including null for a JSON null, which later
            // breaks WireByteSize and packing.
            label = (string)(jvalue["label"]);
        }

        /** Check equality of therepresented value
         */
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            // A non-null argument of another type throws on the cast. Floats compare with !=, so a
            // NaN in any of the three level fields makes the result false even against an
            // identical copy. Labels compare by ordinal string content.
            if (__otherObj == null)
                return false;
            var __item2 = (PerChannelAttrs)(__otherObj);
            if (this.level != __item2.level)
                return false;
            if (this.mute != __item2.mute)
                return false;
            if (this.minLevel != __item2.minLevel)
                return false;
            if (this.maxLevel != __item2.maxLevel)
                return false;
            if (this.label != __item2.label)
                return false;
            return true;
        }

    }

};
