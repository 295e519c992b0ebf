/*
 * Holds the settings of one channel (a float level with a float minimum and maximum, mute and
 * invert flags, a name, and a fault flag). It converts them to and from a variable-length
 * big-endian wire frame, a JSON object and a field-by-field equality check. WireByteSize derives
 * the frame length from the name's UTF-8 length, the private PackWireBytes writes that length into
 * the 4-byte header and then each field in declaration order, and UnpackWireBytes walks the same
 * layout. The name is the only variable part: a 4-byte count that includes a trailing zero byte,
 * then the UTF-8 bytes, then that zero. Pack and unpack must change together.
 */
using System;
using System.Text.Json.Nodes;
using Welvitec.Runtime;

namespace Welvitec.CmdPipe.BOA2.AudioExpanderDante 
{
    public sealed class ChannelAttributes : IBAWireStructMarshalingClass, 
        IBAJsonClass, IBAObjectClass
    {
        private float level;
        private bool mute;
        private bool invert;
        /// <summary>
        /// Sizes on the wire are counted in UTF-8 bytes, not characters, so a name with an accented
        /// letter takes more bytes than its length.
        /// </summary>
        private string chanName;
        private float minLevel;
        private float maxLevel;
        private bool faultOnInactive;

        // --- Constructors ---
        public ChannelAttributes()
        {
            this.level = 0;
            this.mute = false;
            this.invert = false;
            this.chanName = string.Empty;
            this.minLevel = 0;
            this.maxLevel = 0;
            this.faultOnInactive = false;
        }

        // --- Properties ---
        public float Level
        {
            get { return this.level; }
            set { this.level = value; }
        }

        public bool Mute
        {
            get { return this.mute; }
            set { this.mute = value; }
        }

        public bool Invert
        {
            get { return this.invert; }
            set { this.invert = value; }
        }

        public string ChanName
        {
            get { return this.chanName; }
            set { this.chanName = value; }
        }

        public float MinLevel
        {
            get { return this.minLevel; }
            set { this.minLevel = value; }
        }

        public float MaxLevel
        {
            get { return this.maxLevel; }
            set { this.maxLevel = value; }
        }

        public bool FaultOnInactive
        {
            get { return this.faultOnInactive; }
            set { this.faultOnInactive = value; }
        }

        // --- IBAMarshalingClass Methods ---
        public int WireByteSize
        {
            // The fixed part is 28 = header 4 + level 4 + mute 4 + invert 4 + minLevel 4 +
            // maxLevel 4 + faultOnInactive 4, and the 5 is the name's 4-byte count plus its zero
            // terminator. Example: the name "In1" has 3 UTF-8 bytes, so the size is 28 + 3 + 5 =
            // 36. The name is re-encoded on every call.
            get { return 28 + (System.Text.Encoding.UTF8.GetBytes(this.chanName).Length + 5); }
        }

        public bool SizeIsConstant
        {
            // This is false because the size follows the name, so callers must ask WireByteSize
            // for each instance.
            get { return false; }
        }

        public Type ValueType()
        {
            return typeof(ChannelAttributes);
        }

        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Parses from offset 0 with the whole array as the allowed range; the advanced index is
        /// discarded.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Reads one frame at __index within __indexLimit. On success __index advances by the
        /// declared frame size, and on failure it stays put; in either case, fields read before the
        /// outcome remain overwritten.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            // 4 byte frame size
            int __frameIndex = __index;
            int __structSize = 0;
            bool __rc = __frameIndex + 4 <= __indexLimit;

            if (__rc)
            {
                __structSize = (int)(((int)(__wireBytes[__frameIndex] & 0x000000ff) << 24)
                            | ((__wireBytes[1+__frameIndex] << 16) & 0x00ff0000)
                            | ((__wireBytes[2+__frameIndex] << 8) & 0x0000ff00)
                            | (__wireBytes[3+__frameIndex] & 0x000000ff));
                __frameIndex = __frameIndex + 4;

                // The frame must be larger than its header and fit inside the caller's range;
                // after this check the limit shrinks to the end of the frame.
                if ((__structSize > 4) && (__index + __structSize <= __indexLimit))
                {
                    __indexLimit = __index + __structSize;

                    // Before each fixed-size field, fewer than 4 remaining bytes end parsing, and
                    // the result is success only at exactly the frame end; so a frame may stop
                    // after any whole field and leave the later fields unchanged.
                    if (__frameIndex + 4 > __indexLimit)
                    {
                        __rc = __frameIndex == __indexLimit;
                    }
                    else
                    {
                        // float : label : Level
                        var __float = new byte[4];
                        // The big-endian wire bytes are reversed into a scratch array before
                        // BitConverter.ToSingle, mirroring the reversal done when packing.
                        __float[0] = __wireBytes[(__frameIndex + 3)];
                        __float[1] = __wireBytes[(__frameIndex + 2)];
                        __float[2] = __wireBytes[(__frameIndex + 1)];
                        __float[3] = __wireBytes[(__frameIndex)];
                        this.level = System.BitConverter.ToSingle(__float, 0);
                        __frameIndex = __frameIndex + 4;
                        if (__frameIndex + 4 > __indexLimit)
                        {
                            __rc = __frameIndex == __indexLimit;
                        }
                        else
                        {
                            // bool : label : Mute
                            this.mute = ((__wireBytes[(__frameIndex)] != 0) 
                                || (__wireBytes[1+(__frameIndex)] != 0) 
                                || (__wireBytes[2+(__frameIndex)] != 0) 
                                || (__wireBytes[3+(__frameIndex)] != 0));
                            // As in every flag slot, any nonzero byte among the four makes the
                            // flag true.
                            __frameIndex = __frameIndex + 4;
                            if (__frameIndex + 4 > __indexLimit)
                            {
                                __rc = __frameIndex == __indexLimit;
                            }
                            else
                            {
                                // bool : label : Invert
                                this.invert = ((__wireBytes[(__frameIndex)] != 0) 
                                    || (__wireBytes[1+(__frameIndex)] != 0) 
                                    || (__wireBytes[2+(__frameIndex)] != 0) 
                                    || (__wireBytes[3+(__frameIndex)] != 0));
                                __frameIndex = __frameIndex + 4;
                                if (__frameIndex + 4 > __indexLimit)
                                {
                                    __rc = __frameIndex == __indexLimit;
                                }
                                else
                                {
                                    // precision length string : label : ChanName
                                    var __precisionLength = (uint)((uint)(__wireBytes[(__frameIndex)] & 0x000000ff) << 24) 
                                                | (uint)((__wireBytes[1+(__frameIndex)] << 16) & 0x00ff0000) 
                                                | (uint)((__wireBytes[2+(__frameIndex)] << 8) & 0x0000ff00) 
                                                | (uint)(__wireBytes[3+(__frameIndex)] & 0x000000ff);
                                    // The count covers the name's UTF-8 bytes plus the trailing
                                    // zero, e.g. 4 for "In1".
                                    __frameIndex = __frameIndex + 4;

                                    // Adding the uint count to the int index happens in long
                                    // arithmetic, so a huge count fails this check instead of
                                    // wrapping. A name that runs past the frame end fails the
                                    // whole unpack, unlike the fixed fields, which may end
                                    // cleanly.
                                    if ((__frameIndex + __precisionLength) > __indexLimit)
                                    {
                                        __rc = false;
                                    }
                                    else
                                    {
                                        // The last counted byte is taken as the terminator and is
                                        // not decoded, so only count - 1 bytes become the name; a
                                        // count of 0 or 1 gives an empty name. The terminator's
                                        // value is not examined.
                                        if (__precisionLength > 1)
                                        {
                                            this.chanName = System.Text.Encoding.UTF8.GetString(
                                                            __wireBytes, __frameIndex, (int)__precisionLength - 1);
                                        }
                                        else
                                        {
                                            this.chanName = string.Empty;
                                        }

                                        // Skipping the full count, terminator included, lands on
                                        // MinLevel; with a count of 0 the index does not move.
                                        __frameIndex = __frameIndex + (int)__precisionLength;
                                        // From here the fixed-field rule resumes, so a frame that
                                        // ends right after the name is still valid.
                                        if (__frameIndex + 4 > __indexLimit)
                                        {
                                            __rc = __frameIndex == __indexLimit;
                                        }
                                        else
                                        {
                                            // float : label : MinLevel
                                            var __float2 = new byte[4];
                                            __float2[0] = __wireBytes[(__frameIndex + 3)];
                                            __float2[1] = __wireBytes[(__frameIndex + 2)];
                                            __float2[2] = __wireBytes[(__frameIndex + 1)];
                                            __float2[3] = __wireBytes[(__frameIndex)];
                                            this.minLevel = System.BitConverter.ToSingle(__float2, 0);
                                            __frameIndex = __frameIndex + 4;
                                            if (__frameIndex + 4 > __indexLimit)
                                            {
                                                __rc = __frameIndex == __indexLimit;
                                            }
                                            else
                                            {
                                                // float : label : MaxLevel
                                                var __float3 = new byte[4];
                                                __float3[0] = __wireBytes[(__frameIndex + 3)];
                                                __float3[1] = __wireBytes[(__frameIndex + 2)];
                                                __float3[2] = __wireBytes[(__frameIndex + 1)];
                                                __float3[3] = __wireBytes[(__frameIndex)];
                                                this.maxLevel = System.BitConverter.ToSingle(__float3, 0);
                                                __frameIndex = __frameIndex + 4;
                                                if (__frameIndex + 4 > __indexLimit)
                                                {
                                                    __rc = __frameIndex == __indexLimit;
                                                }
                                                else
                                                {
                                                    // bool : label : FaultOnInactive
                                                    this.faultOnInactive = ((__wireBytes[(__frameIndex)] != 0) 
                                                        || (__wireBytes[1+(__frameIndex)] != 0) 
                                                        || (__wireBytes[2+(__frameIndex)] != 0) 
                                                        || (__wireBytes[3+(__frameIndex)] != 0));
                                                    __frameIndex = __frameIndex + 4;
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
                {
                    __rc = false;
                }
            }

            if (__rc)
            {
                // Advancing by the declared size skips any bytes a longer frame carries after
                // FaultOnInactive.
                __index = __index + __structSize;
            }

            return __rc;
        }

        /// <summary>
        /// Computes the size once, which encodes the name, and writes one frame into a new array of
        /// exactly that length.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int __structSize = this.WireByteSize;
            byte[] __wireBytes = new byte[__structSize];
            int __index = 0;
            this.PackWireBytes(__wireBytes, ref __index, __structSize);
            return __wireBytes;
        }

        /// <summary>
        /// This recomputes WireByteSize from the current name, so the space the caller reserved
        /// must match that same name; __index advances by that size.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            this.PackWireBytes(__destination, ref __index, this.WireByteSize);
        }

        // == BOA : pack ================
        private void PackWireBytes(byte[] __destination, 
            ref int __index, int __structSize)
        {
            // 4 byte frame size
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)((__structSize & 0x00ff0000) >> 16);
            __destination[__index++] = (byte)((__structSize & 0x0000ff00) >> 8);
            __destination[__index++] = (byte)(__structSize & 0x000000ff);

            // GetBytes uses the machine's byte order, and writing index 3 down to 0 reverses it,
            // which the unpack side undoes. For example, 1.0f, whose bits are 0x3F800000, goes out
            // as 3F 80 00 00 on a little-endian machine.
            var __byteArray = System.BitConverter.GetBytes(this.level);
            __destination[__index++] = __byteArray[3];
            __destination[__index++] = __byteArray[2];
            __destination[__index++] = __byteArray[1];
            __destination[__index++] = __byteArray[0];
            __destination[__index++] = (byte)(0);
            __destination[__index++] = (byte)(0);
            __destination[__index++] = (byte)(0);
            __destination[__index++] = (byte)(this.mute ? 1 : 0);
            __destination[__index++] = (byte)(0);
            __destination[__index++] = (byte)(0);
            __destination[__index++] = (byte)(0);
            __destination[__index++] = (byte)(this.invert ? 1 : 0);
            // The count written is the byte count plus one for the terminator; for example, "In1"
            // becomes 00 00 00 04 49 6E 31 00.
            var __stringBytes = System.Text.Encoding.UTF8.GetBytes(this.chanName);
            var __precision = __stringBytes.Length + 1;
            __destination[__index++] = (byte)((__precision 
                        & 0xff000000) >> 24);
            __destination[__index++] = (byte)((__precision 
                        & 0x00ff0000) >> 16);
            __destination[__index++] = (byte)((__precision 
                        & 0x0000ff00) >> 8);
            __destination[__index++] = (byte)(__precision 
                        & 0x000000ff);
            __stringBytes.CopyTo(__destination, __index);
            __index += __stringBytes.Length;
            __destination[__index++] = (byte)0; // Adding null character
            var __byteArray2 = System.BitConverter.GetBytes(this.minLevel);
            __destination[__index++] = __byteArray2[3];
            __destination[__index++] = __byteArray2[2];
            __destination[__index++] = __byteArray2[1];
            __destination[__index++] = __byteArray2[0];
            var __byteArray3 = System.BitConverter.GetBytes(this.maxLevel);
            __destination[__index++] = __byteArray3[3];
            __destination[__index++] = __byteArray3[2];
            __destination[__index++] = __byteArray3[1];
            __destination[__index++] = __byteArray3[0];
            // The fault flag fills the last 4-byte slot, so the frame ends at exactly WireByteSize
            // bytes.
            __destination[__index++] = (byte)(0);
            __destination[__index++] = (byte)(0);
            __destination[__index++] = (byte)(0);
            __destination[__index++] = (byte)(this.faultOnInactive ? 1 : 0);
        }

        // --- IBAJsonClass Methods ---
        public JsonNode ToJson()
        {
            // The float fields become JSON numbers, and FromJson expects these same seven keys.
            return new JsonObject
            {
                { "level", this.level },
                { "mute", this.mute },
                { "invert", this.invert },
                { "chanName", this.chanName },
                { "minLevel", this.minLevel },
                { "maxLevel", this.maxLevel },
                { "faultOnInactive", this.faultOnInactive }
            };
        }

        /// <summary>
        /// Overwrites every field from the keys ToJson writes; each key is expected to be present,
        /// and the name is read as a JSON string.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            this.level = (float)(float)jvalue["level"]!;
            this.mute = (bool)jvalue["mute"]!;
            this.invert = (bool)jvalue["invert"]!;
            this.chanName = (string)jvalue["chanName"]!;
            this.minLevel = (float)(float)jvalue["minLevel"]!;
            this.maxLevel = (float)(float)jvalue["maxLevel"]!;
            this.faultOnInactive = (bool)jvalue["faultOnInactive"]!;
        }

        // --- IBAObjectClass Methods ---
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }

            // The cast requires the other object to be this same ChannelAttributes type; any other
            // implementation throws InvalidCastException.
            var __typedObj = (ChannelAttributes)__otherObj;

            // The floats are compared with !=, so a NaN in any float field makes this return false
            // even when both sides hold NaN, while 0.0 and -0.0 compare equal.
            if (this.level != __typedObj.level)
            {
                return false;
            }
            if (this.mute.Equals(__typedObj.mute) == false)
            {
                return false;
            }
            if (this.invert.Equals(__typedObj.invert) == false)
            {
                return false;
            }
            // String != compares ordinally, so case and every character count.
            if (this.chanName != __typedObj.chanName)
            {
                return false;
            }
            if (this.minLevel != __typedObj.minLevel)
            {
                return false;
            }
            if (this.maxLevel != __typedObj.maxLevel)
            {
                return false;
            }
            if (this.faultOnInactive.Equals(__typedObj.faultOnInactive) == false)
            {
                return false;
            }

            return true;
        }
    }
}
