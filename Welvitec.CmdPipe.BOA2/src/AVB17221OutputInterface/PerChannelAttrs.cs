/*
 * Holds one channel's level, mute, invert and level limits, and converts them to and from a fixed
 * 24-byte big-endian record, a JSON object and a value comparison. The record is a 4-byte size
 * prefix followed by five 4-byte fields: level, mute, invert, minLevel and maxLevel. Float bytes
 * are reversed on both write and read, so on a little-endian host they travel high byte first like
 * the integers. Unpacking follows the same prefix and field-boundary rules as the enclosing
 * configuration, which reads a counted sequence of these records.
 */
using System;
using System.Text;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.AVB17221OutputInterface
{
    public sealed class PerChannelAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private float level;
        public float Level
        {
            get
            {
                return level;
            }
            set
            {
                level = value;
            }
        }

        private bool mute;
        public bool Mute
        {
            get
            {
                return mute;
            }
            set
            {
                mute = value;
            }
        }

        private bool invert;
        public bool Invert
        {
            get
            {
                return invert;
            }
            set
            {
                invert = value;
            }
        }

        /// <summary>
        /// Nothing here keeps minLevel at or below maxLevel, or level between them; each value is
        /// stored and sent as given.
        /// </summary>
        private float minLevel;
        public float MinLevel
        {
            get
            {
                return minLevel;
            }
            set
            {
                minLevel = value;
            }
        }

        private float maxLevel;
        public float MaxLevel
        {
            get
            {
                return maxLevel;
            }
            set
            {
                maxLevel = value;
            }
        }

        /// <summary>
        /// All fields default to zero or false. On a fresh instance, these are the values unpacking
        /// leaves in fields missing from a short record.
        /// </summary>
        public PerChannelAttrs()
        {
            level = 0;
            mute = false;
            invert = false;
            minLevel = 0;
            maxLevel = 0;
        }

        public int WireByteSize
        {
            get
            {
                // A 4-byte size prefix plus five 4-byte fields: 4 + 5 × 4 = 24.
                return 24;
            }
        }

        public bool SizeIsConstant
        {
            get
            {
                return true;
            }
        }

        public Type ValueType()
        {
            return typeof(PerChannelAttrs);
        }

        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Reads one record from offset 0, using the array length as the outer limit.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// On success __index advances by the declared size, so a record declared as 28 bytes has
        /// its 20 field bytes read and 4 trailing bytes skipped. On failure __index stays where it
        /// was.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;
            bool __unpackWellFormed = __currentIndex + 4 <= __indexLimit;
            if (__currentIndex + 4 <= __indexLimit)
            {
                __structSize = __wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex + 1] << 16
                    | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3];
                __currentIndex += 4;
                // Fails on a size of 4 or less, on a negative size caused by a set top bit, or on
                // a size that reaches past the limit.
                if (__structSize <= 4 || (__index + __structSize) > __indexLimit)
                {
                    __unpackWellFormed = false;
                }
                else
                {
                    __indexLimit = __index + __structSize;
                    // Each field is read only if 4 bytes remain. Ending exactly on a field
                    // boundary succeeds with the later fields unchanged, while 1 to 3 stray bytes
                    // fail.
                    if (__currentIndex + 4 > __indexLimit)
                    {
                        __unpackWellFormed = __currentIndex == __indexLimit;
                    }
                    else
                    {
                        // The bytes are copied in reverse because BitConverter reads native order.
                        // On a little-endian host, the big-endian bytes 3F 80 00 00 become 1.0f.
                        byte[] __reverseByteOrderArray = new byte[4];
                        __reverseByteOrderArray[0] = __wireBytes[__currentIndex + 3];
                        __reverseByteOrderArray[1] = __wireBytes[__currentIndex + 2];
                        __reverseByteOrderArray[2] = __wireBytes[__currentIndex + 1];
                        __reverseByteOrderArray[3] = __wireBytes[__currentIndex];
                        this.level = BitConverter.ToSingle(__reverseByteOrderArray, 0);
                        __currentIndex += 4;
                        if (__currentIndex + 4 > __indexLimit)
                        {
                            __unpackWellFormed = __currentIndex == __indexLimit;
                        }
                        else
                        {
                            // Any non-zero byte in the 4-byte field counts as true, although
                            // packing only ever sets the last byte.
                            this.mute = __wireBytes[__currentIndex] != 0 || __wireBytes[__currentIndex + 1] != 0 || __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0;
                            __currentIndex += 4;
                            if (__currentIndex + 4 > __indexLimit)
                            {
                                __unpackWellFormed = __currentIndex == __indexLimit;
                            }
                            else
                            {
                                this.invert = __wireBytes[__currentIndex] != 0 || __wireBytes[__currentIndex + 1] != 0 || __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0;
                                __currentIndex += 4;
                                if (__currentIndex + 4 > __indexLimit)
                                {
                                    __unpackWellFormed = __currentIndex == __indexLimit;
                                }
                                else
                                {
                                    byte[] __reverseByteOrderArray1 = new byte[4];
                                    __reverseByteOrderArray1[0] = __wireBytes[__currentIndex + 3];
                                    __reverseByteOrderArray1[1] = __wireBytes[__currentIndex + 2];
                                    __reverseByteOrderArray1[2] = __wireBytes[__currentIndex + 1];
                                    __reverseByteOrderArray1[3] = __wireBytes[__currentIndex];
                                    this.minLevel = BitConverter.ToSingle(__reverseByteOrderArray1, 0);
                                    __currentIndex += 4;
                                    if (__currentIndex + 4 > __indexLimit)
                                    {
                                        __unpackWellFormed = __currentIndex == __indexLimit;
                                    }
                                    else
                                    {
                                        byte[] __reverseByteOrderArray2 = new byte[4];
                                        __reverseByteOrderArray2[0] = __wireBytes[__currentIndex + 3];
                                        __reverseByteOrderArray2[1] = __wireBytes[__currentIndex + 2];
                                        __reverseByteOrderArray2[2] = __wireBytes[__currentIndex + 1];
                                        __reverseByteOrderArray2[3] = __wireBytes[__currentIndex];
                                        this.maxLevel = BitConverter.ToSingle(__reverseByteOrderArray2, 0);
                                        __currentIndex += 4;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (__unpackWellFormed)
            {
                __index = __index + __structSize;
            }
            return __unpackWellFormed;
        }

        /// <summary>
        /// Returns a new 24-byte array that starts with 00 00 00 18.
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
        /// Performs no bounds checks, so the caller must leave 24 bytes free from __index.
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
            // BitConverter.GetBytes returns native order. Writing index 3 down to 0 turns the
            // little-endian 00 00 80 3F of 1.0f into 3F 80 00 00.
            byte[] __reverseByteOrderArray = BitConverter.GetBytes(this.level);
            __destination[__index++] = __reverseByteOrderArray[3];
            __destination[__index++] = __reverseByteOrderArray[2];
            __destination[__index++] = __reverseByteOrderArray[1];
            __destination[__index++] = __reverseByteOrderArray[0];
            // Each boolean fills 4 bytes with its value in the last byte, which matches the
            // any-non-zero rule used when reading.
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(this.mute == true ? 1 : 0);
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(this.invert == true ? 1 : 0);
            byte[] __reverseByteOrderArray1 = BitConverter.GetBytes(this.minLevel);
            __destination[__index++] = __reverseByteOrderArray1[3];
            __destination[__index++] = __reverseByteOrderArray1[2];
            __destination[__index++] = __reverseByteOrderArray1[1];
            __destination[__index++] = __reverseByteOrderArray1[0];
            byte[] __reverseByteOrderArray2 = BitConverter.GetBytes(this.maxLevel);
            __destination[__index++] = __reverseByteOrderArray2[3];
            __destination[__index++] = __reverseByteOrderArray2[2];
            __destination[__index++] = __reverseByteOrderArray2[1];
            __destination[__index++] = __reverseByteOrderArray2[0];
        }

        /// <summary>
        /// The floats are stored as JSON numbers under the same names as the fields.
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject
            {
                {"level", this.level},
                {"mute", this.mute},
                {"invert", this.invert},
                {"minLevel", this.minLevel},
                {"maxLevel", this.maxLevel}
            };
        }

        /// <summary>
        /// All five keys must be present, and each value is cast straight to float or bool.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            this.level = (float)jvalue["level"];
            this.mute = (bool)jvalue["mute"];
            this.invert = (bool)jvalue["invert"];
            this.minLevel = (float)jvalue["minLevel"];
            this.maxLevel = (float)jvalue["maxLevel"];
        }

        /// <summary>
        /// Throws InvalidCastException for an argument that is not a PerChannelAttrs. Floats are
        /// compared with !=, so a NaN field makes an instance unequal even to itself, while 0.0 and
        /// -0.0 compare equal.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }

            PerChannelAttrs asstruct = (PerChannelAttrs)__otherObj;

            if (this.level != asstruct.level)
            {
                return false;
            }
            if (this.mute != asstruct.mute)
            {
                return false;
            }
            if (this.invert != asstruct.invert)
            {
                return false;
            }
            if (this.minLevel != asstruct.minLevel)
            {
                return false;
            }
            if (this.maxLevel != asstruct.maxLevel)
            {
                return false;
            }
            return true;
        }
    }
}
