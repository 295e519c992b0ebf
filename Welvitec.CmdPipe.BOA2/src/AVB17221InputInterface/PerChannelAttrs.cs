/*
 * Holds one channel's level, mute, invert, minimum level and maximum level, and converts them to
 * and from a fixed 24-byte big-endian wire record and a JSON object; Configuration packs, unpacks
 * and compares a list of these. The record is a 4-byte size, then level, mute, invert, minLevel
 * and maxLevel in 4 bytes each. Floats are stored as IEEE-754 single bits and booleans as 32-bit 0
 * or 1. UnpackWireBytes follows the same size-prefix rules as Configuration, so a shorter record
 * that ends on a field boundary fills only the leading fields.
 */
using System;
using Json = System.Text.Json;

namespace Welvitec.CmdPipe.BOA2.AVB17221InputInterface
{
    public sealed class PerChannelAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private float level;
        private bool mute;
        private bool invert;
        private float minLevel;
        private float maxLevel;

        /// <summary>
        /// All fields start at zero or false, so a fresh instance packs as size 24 followed by
        /// twenty zero bytes.
        /// </summary>
        public PerChannelAttrs()
        {
            level = 0.0f;
            mute = false;
            invert = false;
            minLevel = 0.0f;
            maxLevel = 0.0f;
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

        public bool Invert
        {
            get { return invert; }
            set { invert = value; }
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

        #region IBAWireStructMarshalingClass Members

        /// <summary>
        /// Always 24: the 4-byte size prefix plus five 4-byte fields.
        /// </summary>
        public int WireByteSize
        {
            get { return 24; }
        }

        /// <summary>
        /// True, since no field varies in length; Configuration's WireByteSize uses the same 24
        /// bytes per channel.
        /// </summary>
        public bool SizeIsConstant { get { return true; } }

        #endregion

        #region IBAObjectClass Members

        public Type ValueType() { return typeof(PerChannelAttrs); }
        public object AsValue() { return this; }

        #endregion

        #region IBAWireStructMarshalingClass Members

        /// <summary>
        /// Reads a record from offset 0 with the whole array as its limit; the advanced index is
        /// dropped.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int index = 0;
            return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }

        /// <summary>
        /// Reads the size prefix and requires it to exceed 4 and to fit before __indexLimit. It
        /// then narrows the limit to the record's end and reads fields until the record runs out.
        /// The record must end on a field boundary: size 12 reads level and mute and leaves invert,
        /// minLevel and maxLevel untouched, while size 10 fails after level. A size above 24 is
        /// accepted and the surplus skipped, because __index advances by the declared size.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;
            bool result = ((__currentIndex + 4) <= __indexLimit);

            if (result)
            {
                // Signed int, so a first byte of 0x80 or more makes the size negative and fails
                // the next check.
                __structSize = (__wireBytes[__currentIndex] << 24)
                             | (__wireBytes[__currentIndex + 1] << 16)
                             | (__wireBytes[__currentIndex + 2] << 8)
                             | __wireBytes[__currentIndex + 3];
                __currentIndex += 4;
                if ((__structSize > 4) && ((__index + __structSize) <= __indexLimit))
                {
                    __indexLimit = __index + __structSize;
                    if (__currentIndex + 4 > __indexLimit)  // Check if we can unpack the next attribute.
                    {
                        result = (__currentIndex == __indexLimit);
                    }
                    else
                    {
                        // Reverses the big-endian wire bytes into the order BitConverter.ToSingle
                        // expects on a little-endian host; wire bytes 3F 80 00 00 decode to 1.0.
                        byte[] floatBits = new byte[4];
                        floatBits[0] = __wireBytes[__currentIndex + 3];
                        floatBits[1] = __wireBytes[__currentIndex + 2];
                        floatBits[2] = __wireBytes[__currentIndex + 1];
                        floatBits[3] = __wireBytes[__currentIndex + 0];
                        level = BitConverter.ToSingle(floatBits, 0);
                        __currentIndex += 4;
                        if (__currentIndex + 4 > __indexLimit)  // Check if we can unpack the next attribute.
                        {
                            result = (__currentIndex == __indexLimit);
                        }
                        else
                        {
                            // Any non-zero byte among the four means true.
                            mute = (__wireBytes[__currentIndex] != 0)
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
                                invert = (__wireBytes[__currentIndex] != 0)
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
                                    byte[] floatBits2 = new byte[4];
                                    floatBits2[0] = __wireBytes[__currentIndex + 3];
                                    floatBits2[1] = __wireBytes[__currentIndex + 2];
                                    floatBits2[2] = __wireBytes[__currentIndex + 1];
                                    floatBits2[3] = __wireBytes[__currentIndex + 0];
                                    minLevel = BitConverter.ToSingle(floatBits2, 0);
                                    __currentIndex += 4;
                                    if (__currentIndex + 4 > __indexLimit)  // Check if we can unpack the next attribute.
                                    {
                                        result = (__currentIndex == __indexLimit);
                                    }
                                    else
                                    {
                                        byte[] floatBits3 = new byte[4];
                                        floatBits3[0] = __wireBytes[__currentIndex + 3];
                                        floatBits3[1] = __wireBytes[__currentIndex + 2];
                                        floatBits3[2] = __wireBytes[__currentIndex + 1];
                                        floatBits3[3] = __wireBytes[__currentIndex + 0];
                                        // Last field; any bytes up to the declared size are
                                        // skipped by the final index update.
                                        maxLevel = BitConverter.ToSingle(floatBits3, 0);
                                        __currentIndex += 4;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Size of 4 or less, negative, or running past the limit.
                    result = false;
                }
            }

            if (result)
            {
                // Advance by the declared size, not by the bytes read.
                __index += __structSize;
            }

            return result;
        }

        /// <summary>
        /// Allocates exactly 24 bytes and packs from offset 0.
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
        /// Needs 24 free bytes from __index in the caller's buffer; Configuration packs its
        /// channels through this overload.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// The prefix is written from __structSize, which both callers pass as WireByteSize, 24.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)((__structSize >> 24) & 0xFF);
            __destination[__index++] = (byte)((__structSize >> 16) & 0xFF);
            __destination[__index++] = (byte)((__structSize >> 8) & 0xFF);
            __destination[__index++] = (byte)(__structSize & 0xFF);

            // BitConverter.GetBytes gives the host's byte order; on a little-endian host 1.0f
            // comes back as 00 00 80 3F, and the writes below emit 3F 80 00 00.
            byte[] level_bytes = BitConverter.GetBytes(level);
            __destination[__index++] = level_bytes[3];  // Little endian to big endian.
            __destination[__index++] = level_bytes[2];  // Little endian to big endian.
            __destination[__index++] = level_bytes[1];  // Little endian to big endian.
            __destination[__index++] = level_bytes[0];  // Little endian to big endian.
            {
                // Booleans use the full 4 bytes: 00 00 00 01 for true and all zeros for false.
                UInt32 tmp = (UInt32)(mute ? 1 : 0);
                __destination[__index++] = (byte)((UInt32)(tmp >> 24) & 0xFF);
                __destination[__index++] = (byte)((UInt32)(tmp >> 16) & 0xFF);
                __destination[__index++] = (byte)((UInt32)(tmp >> 8) & 0xFF);
                __destination[__index++] = (byte)(tmp & 0xFF);
            }
            {
                UInt32 tmp = (UInt32)(invert ? 1 : 0);
                __destination[__index++] = (byte)((UInt32)(tmp >> 24) & 0xFF);
                __destination[__index++] = (byte)((UInt32)(tmp >> 16) & 0xFF);
                __destination[__index++] = (byte)((UInt32)(tmp >> 8) & 0xFF);
                __destination[__index++] = (byte)(tmp & 0xFF);
            }
            byte[] minLevel_bytes = BitConverter.GetBytes(minLevel);
            __destination[__index++] = minLevel_bytes[3];  // Little endian to big endian.
            __destination[__index++] = minLevel_bytes[2];  // Little endian to big endian.
            __destination[__index++] = minLevel_bytes[1];  // Little endian to big endian.
            __destination[__index++] = minLevel_bytes[0];  // Little endian to big endian.
            byte[] maxLevel_bytes = BitConverter.GetBytes(maxLevel);
            __destination[__index++] = maxLevel_bytes[3];  // Little endian to big endian.
            __destination[__index++] = maxLevel_bytes[2];  // Little endian to big endian.
            __destination[__index++] = maxLevel_bytes[1];  // Little endian to big endian.
            __destination[__index++] = maxLevel_bytes[0];  // Little endian to big endian.
        }

        #endregion

        #region IBAJsonClass Members

        /// <summary>
        /// Writes the five fields under their field names; floats become JSON numbers and booleans
        /// become JSON true or false.
        /// </summary>
        public Json.Nodes.JsonNode ToJson()
        {
            var j = new Json.Nodes.JsonObject();
            j["level"] = level;
            j["mute"] = mute;
            j["invert"] = invert;
            j["minLevel"] = minLevel;
            j["maxLevel"] = maxLevel;
            return j;
        }

        /// <summary>
        /// Every key must be present and hold a value of the right kind. A missing key or a wrong
        /// kind throws, and any fields read before it have already changed.
        /// </summary>
        public void FromJson(Json.Nodes.JsonNode jvalue)
        {
             level = (float)jvalue["level"];
             mute = (bool)jvalue["mute"];
            invert = (bool)jvalue["invert"];
             minLevel = (float)jvalue["minLevel"];
             maxLevel = (float)jvalue["maxLevel"];
        }

        #endregion

        #region IBAWireStructMarshalingClass Members

        /// <summary>
        /// Compares all five fields with plain float and bool equality. Because NaN never equals
        /// NaN, a channel whose level is NaN compares unequal even to itself, while 0.0 and -0.0
        /// compare equal. The cast throws for a different IBAWireStructMarshalingClass type.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (null == __otherObj)
            {
                return false;
            }
            PerChannelAttrs __o = (PerChannelAttrs)__otherObj;
            if (level != __o.level)
            {
                return false;
            }
            if (mute != __o.mute)
            {
                return false;
            }
            if (invert != __o.invert)
            {
                return false;
            }
            if (minLevel != __o.minLevel)
            {
                return false;
            }
            if (maxLevel != __o.maxLevel)
            {
                return false;
            }
            return true;
        }

        #endregion
    }
}
