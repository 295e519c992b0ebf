/*
 * Holds one channel's settings and converts them between a length-prefixed big-endian byte layout
 * and a flat JSON object, and compares them field by field. The byte layout is a 4-byte total size
 * followed by level, mute, invert, chanName, minLevel, maxLevel, gain, lowCut, locateMode,
 * phantomPower, ipAddress and faultOnInactive. Each scalar takes 4 bytes, and each string is a
 * 4-byte length, its UTF-8 bytes and one zero byte. WireByteSize computes that size, PackWireBytes
 * writes the fields in that order and UnpackWireBytes reads them back in the same order, so a
 * change to any one of the three must be matched in the other two.
 */
using System;
using Welvitec.CmdPipe.BOA2.InternalInterface;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.DanteMicInterface
{
    /// <summary>
    /// Implements the three interfaces over one set of private fields; the properties read and
    /// write those fields directly.
    /// </summary>
    public sealed class PerChannelAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private float level;
        private bool mute;
        private bool invert;
        /// <summary>
        /// chanName and ipAddress are passed to UTF8.GetBytes by WireByteSize and packing, which
        /// throws on null, so both must be non-null before those calls.
        /// </summary>
        private string chanName;
        private float minLevel;
        private float maxLevel;
        private int gain;
        private bool lowCut;
        private bool locateMode;
        private bool phantomPower;
        private string ipAddress;
        private bool faultOnInactive;

        /// <summary>
        /// Gives every field a known value. The strings start empty, so WireByteSize and packing
        /// work at once. These values are also what remain after UnpackWireBytes reads a short
        /// struct that omits later fields.
        /// </summary>
        public PerChannelAttrs()
        {
            this.level = 0f;
            this.mute = false;
            this.invert = false;
            this.chanName = string.Empty;
            this.minLevel = -100f;
            this.maxLevel = 12f;
            this.gain = 0;
            this.lowCut = false;
            this.locateMode = false;
            this.phantomPower = false;
            this.ipAddress = string.Empty;
            // faultOnInactive is the only boolean that starts true.
            this.faultOnInactive = true;
        }

        /// <summary>
        /// This and the following accessors neither validate nor clamp; for example, Level is not
        /// held between MinLevel and MaxLevel here.
        /// </summary>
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

        public string ChanName
        {
            get
            {
                return chanName;
            }
            set
            {
                chanName = value;
            }
        }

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

        public int Gain
        {
            get
            {
                return gain;
            }
            set
            {
                gain = value;
            }
        }

        public bool LowCut
        {
            get
            {
                return lowCut;
            }
            set
            {
                lowCut = value;
            }
        }

        public bool LocateMode
        {
            get
            {
                return locateMode;
            }
            set
            {
                locateMode = value;
            }
        }

        public bool PhantomPower
        {
            get
            {
                return phantomPower;
            }
            set
            {
                phantomPower = value;
            }
        }

        public string IpAddress
        {
            get
            {
                return ipAddress;
            }
            set
            {
                ipAddress = value;
            }
        }

        public bool FaultOnInactive
        {
            get
            {
                return faultOnInactive;
            }
            set
            {
                faultOnInactive = value;
            }
        }

        /// <summary>
        /// Sums 44 fixed bytes, which are the 4-byte size header plus ten 4-byte scalars. Each
        /// string then adds 4 length bytes, its UTF-8 bytes and one zero byte. Example: chanName
        /// "Mic1" (4 bytes) with an empty ipAddress gives 44 + 9 + 5 = 58. Multi-byte characters
        /// count by encoded bytes, not by chars.
        /// </summary>
        public int WireByteSize
        {
            get
            {
                return 44 + (System.Text.Encoding.UTF8.GetBytes(chanName).Length + 5) + (System.Text.Encoding.UTF8.GetBytes(ipAddress).Length + 5);
            }
        }

        /// <summary>
        /// False because the two strings make the encoded length depend on their contents.
        /// </summary>
        public bool SizeIsConstant
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Reports this class itself, matching AsValue, which returns the instance.
        /// </summary>
        public Type ValueType()
        {
            return typeof(Welvitec.CmdPipe.BOA2.DanteMicInterface.PerChannelAttrs);
        }

        /// <summary>
        /// Returns this instance rather than a copy, so changes made through the result affect this
        /// object.
        /// </summary>
        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Parses from offset 0 with the whole array as the limit; only success is reported,
        /// because the end index is discarded.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Reads one struct starting at __index without passing __indexLimit, and on success moves
        /// __index to the end given by the struct's own size field. On failure __index stays where
        /// parsing stopped, and fields decoded before the failure keep their new values.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __originalIndex = __index;
            int __structSize = 0;
            // The 4-byte size header must fit before anything else is read.
            bool __okay = ((__index + 4) <= __indexLimit);
            if (__okay)
            {
                // The size is big-endian and counts the header itself. A value with the top bit
                // set turns negative in the int cast and is rejected by the <= 4 test below.
                __structSize = (int)((__wireBytes[__index] << 24) | (__wireBytes[__index + 1] << 16) | (__wireBytes[__index + 2] << 8) | (__wireBytes[__index + 3] << 0));
                __index += 4;
                // A size of 4 or less leaves no room for any field, and a size reaching past the
                // limit would read beyond the caller's range.
                if ((__structSize <= 4) || ((__originalIndex + __structSize) > __indexLimit))
                {
                    __okay = false;
                }
                else
                {
                    // From here on every check uses the struct's own end, so a field cannot spill
                    // into whatever follows this struct.
                    __indexLimit = __originalIndex + __structSize;

                    // This check repeats before every field: if fewer than 4 bytes remain, parsing
                    // stops and succeeds only when it stopped exactly at the struct end. Example:
                    // a size of 8 holds only the header and level, so after level __index is 8,
                    // equal to the limit, and the call succeeds with mute through faultOnInactive
                    // unchanged. A size of 10 stops at 8 with 2 bytes left over and fails.
                    if (__index + 4 > __indexLimit)
                    {
                        __okay = (__index == __indexLimit);
                    }
                    else
                    {
                        // Floats arrive big-endian; reversing the four bytes gives the order
                        // BitConverter expects on a little-endian host.
                        byte[] __ll_level = new byte[4];
                        __ll_level[0] = __wireBytes[__index + 3];
                        __ll_level[1] = __wireBytes[__index + 2];
                        __ll_level[2] = __wireBytes[__index + 1];
                        __ll_level[3] = __wireBytes[__index + 0];
                        level = BitConverter.ToSingle(__ll_level, 0);
                        __index += 4;
                        if (__index + 4 > __indexLimit)
                        {
                            __okay = (__index == __indexLimit);
                        }
                        else
                        {
                            // Booleans take 4 bytes and read as true when any of them is nonzero,
                            // so both the 00 00 00 01 that packing writes and any other nonzero
                            // pattern give true.
                            mute = ((__wireBytes[__index + 0] | __wireBytes[__index + 1] | __wireBytes[__index + 2] | __wireBytes[__index + 3]) != 0);
                            __index += 4;
                            if (__index + 4 > __indexLimit)
                            {
                                __okay = (__index == __indexLimit);
                            }
                            else
                            {
                                invert = ((__wireBytes[__index + 0] | __wireBytes[__index + 1] | __wireBytes[__index + 2] | __wireBytes[__index + 3]) != 0);
                                __index += 4;
                                if (__index + 4 > __indexLimit)
                                {
                                    __okay = (__index == __indexLimit);
                                }
                                else
                                {
                                    // The length counts the trailing zero byte that packing adds
                                    // after the text.
                                    UInt32 __str_byteSize = (UInt32)((__wireBytes[__index] << 24) | (__wireBytes[__index + 1] << 16) | (__wireBytes[__index + 2] << 8) | (__wireBytes[__index + 3] << 0));
                                    __index += 4;
                                    // The length is compared unsigned against the bytes left, so
                                    // a length with the top bit set is bounded too.
                                    if (__str_byteSize > (UInt32)(__indexLimit - __index))
                                    {
                                        __okay = false;
                                    }
                                    else
                                    {
                                        // A length of 0 or 1 has no text bytes and yields an empty
                                        // string. Otherwise the last counted byte is skipped
                                        // without checking that it is zero. Example: a length of 5
                                        // decodes 4 bytes and advances __index by 5.
                                        if (__str_byteSize > 1)
                                        {
                                            chanName = System.Text.Encoding.UTF8.GetString(__wireBytes, __index, (int)(__str_byteSize - 1));
                                        }
                                        else
                                        {
                                            chanName = string.Empty;
                                        }
                                        __index += (int)__str_byteSize;
                                        if (__index + 4 > __indexLimit)
                                        {
                                            __okay = (__index == __indexLimit);
                                        }
                                        else
                                        {
                                            byte[] __ll_minLevel = new byte[4];
                                            __ll_minLevel[0] = __wireBytes[__index + 3];
                                            __ll_minLevel[1] = __wireBytes[__index + 2];
                                            __ll_minLevel[2] = __wireBytes[__index + 1];
                                            __ll_minLevel[3] = __wireBytes[__index + 0];
                                            minLevel = BitConverter.ToSingle(__ll_minLevel, 0);
                                            __index += 4;
                                            if (__index + 4 > __indexLimit)
                                            {
                                                __okay = (__index == __indexLimit);
                                            }
                                            else
                                            {
                                                byte[] __ll_maxLevel = new byte[4];
                                                __ll_maxLevel[0] = __wireBytes[__index + 3];
                                                __ll_maxLevel[1] = __wireBytes[__index + 2];
                                                __ll_maxLevel[2] = __wireBytes[__index + 1];
                                                __ll_maxLevel[3] = __wireBytes[__index + 0];
                                                maxLevel = BitConverter.ToSingle(__ll_maxLevel, 0);
                                                __index += 4;
                                                if (__index + 4 > __indexLimit)
                                                {
                                                    __okay = (__index == __indexLimit);
                                                }
                                                else
                                                {
                                                    // gain is a signed big-endian 32-bit value, so FF FF
                                                    // FF FF decodes to -1.
                                                    gain = (int)((__wireBytes[__index] << 24) | (__wireBytes[__index + 1] << 16) | (__wireBytes[__index + 2] << 8) | (__wireBytes[__index + 3] << 0));
                                                    __index += 4;
                                                    if (__index + 4 > __indexLimit)
                                                    {
                                                        __okay = (__index == __indexLimit);
                                                    }
                                                    else
                                                    {
                                                        lowCut = ((__wireBytes[__index + 0] | __wireBytes[__index + 1] | __wireBytes[__index + 2] | __wireBytes[__index + 3]) != 0);
                                                        __index += 4;
                                                        if (__index + 4 > __indexLimit)
                                                        {
                                                            __okay = (__index == __indexLimit);
                                                        }
                                                        else
                                                        {
                                                            locateMode = ((__wireBytes[__index + 0] | __wireBytes[__index + 1] | __wireBytes[__index + 2] | __wireBytes[__index + 3]) != 0);
                                                            __index += 4;
                                                            if (__index + 4 > __indexLimit)
                                                            {
                                                                __okay = (__index == __indexLimit);
                                                            }
                                                            else
                                                            {
                                                                phantomPower = ((__wireBytes[__index + 0] | __wireBytes[__index + 1] | __wireBytes[__index + 2] | __wireBytes[__index + 3]) != 0);
                                                                __index += 4;
                                                                if (__index + 4 > __indexLimit)
                                                                {
                                                                    __okay = (__index == __indexLimit);
                                                                }
                                                                else
                                                                {
                                                                    // Same rules as chanName: the length includes the
                                                                    // zero byte and is bounded by the bytes left in the
                                                                    // struct.
                                                                    UInt32 __str_byteSize_ipAddress = (UInt32)((__wireBytes[__index] << 24) | (__wireBytes[__index + 1] << 16) | (__wireBytes[__index + 2] << 8) | (__wireBytes[__index + 3] << 0));
                                                                    __index += 4;
                                                                    if (__str_byteSize_ipAddress > (UInt32)(__indexLimit - __index))
                                                                    {
                                                                        __okay = false;
                                                                    }
                                                                    else
                                                                    {
                                                                        if (__str_byteSize_ipAddress > 1)
                                                                        {
                                                                            ipAddress = System.Text.Encoding.UTF8.GetString(__wireBytes, __index, (int)(__str_byteSize_ipAddress - 1));
                                                                        }
                                                                        else
                                                                        {
                                                                            ipAddress = string.Empty;
                                                                        }
                                                                        __index += (int)__str_byteSize_ipAddress;
                                                                        if (__index + 4 > __indexLimit)
                                                                        {
                                                                            __okay = (__index == __indexLimit);
                                                                        }
                                                                        else
                                                                        {
                                                                            // faultOnInactive is the last field; any bytes after
                                                                            // it inside the struct size are not read.
                                                                            faultOnInactive = ((__wireBytes[__index + 0] | __wireBytes[__index + 1] | __wireBytes[__index + 2] | __wireBytes[__index + 3]) != 0);
                                                                            __index += 4;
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

            if (__okay)
            {
                // Jumping to originalIndex + structSize passes over unread bytes inside the
                // struct, such as any after faultOnInactive, so the caller's next read starts
                // where the size field says this struct ends.
                __index = __originalIndex + __structSize;
            }

            return __okay;
        }

        /// <summary>
        /// Allocates exactly WireByteSize bytes and fills every one, so the array holds one
        /// complete struct.
        /// </summary>
        public byte[] PackWireBytes()
        {
            UInt32 __structSize = (UInt32)WireByteSize;
            byte[] __wireBytes = new byte[__structSize];
            int __index = 0;
            // The helper fills the whole array; its advanced index is not needed here.
            PackWireBytes(__wireBytes, ref __index, __structSize);
            return __wireBytes;
        }

        /// <summary>
        /// Writes into an existing buffer at __index and advances it by WireByteSize. The buffer
        /// must have that many bytes free from __index; otherwise a write runs past its end and
        /// throws IndexOutOfRangeException after part of the struct has been written.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            UInt32 __structSize = (UInt32)WireByteSize;
            PackWireBytes(__destination, ref __index, __structSize);
        }

        /// <summary>
        /// __structSize goes into the header and must equal the bytes written below, which holds
        /// only while WireByteSize and this method encode the same fields.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, UInt32 __structSize)
        {
            // Size header, big-endian, counting its own 4 bytes.
            __destination[__index++] = (byte)((__structSize >> 24) & 0xFF);
            __destination[__index++] = (byte)((__structSize >> 16) & 0xFF);
            __destination[__index++] = (byte)((__structSize >> 8) & 0xFF);
            __destination[__index++] = (byte)((__structSize >> 0) & 0xFF);

            // BitConverter returns host byte order; writing index 3 first makes the float
            // big-endian on a little-endian host, mirroring the reversal in UnpackWireBytes.
            byte[] bytes_level = BitConverter.GetBytes(level);
            __destination[__index++] = bytes_level[3];
            __destination[__index++] = bytes_level[2];
            __destination[__index++] = bytes_level[1];
            __destination[__index++] = bytes_level[0];

            // Booleans are written as 00 00 00 00 or 00 00 00 01.
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(mute ? 1 : 0);

            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(invert ? 1 : 0);

            // The string is encoded again here, and the byte count matches what WireByteSize used
            // only if chanName has not changed in between; the same holds for ipAddress below.
            byte[] __str_bytes_chanName = System.Text.Encoding.UTF8.GetBytes(chanName);
            // The length includes the zero byte written after the text; for example, "Mic1" gives
            // 5.
            UInt32 __str_byteSize_chanName = (UInt32)(__str_bytes_chanName.Length + 1);
            __destination[__index++] = (byte)((__str_byteSize_chanName >> 24) & 0xFF);
            __destination[__index++] = (byte)((__str_byteSize_chanName >> 16) & 0xFF);
            __destination[__index++] = (byte)((__str_byteSize_chanName >> 8) & 0xFF);
            __destination[__index++] = (byte)((__str_byteSize_chanName >> 0) & 0xFF);
            __str_bytes_chanName.CopyTo(__destination, __index);
            __index += __str_bytes_chanName.Length;
            // This zero terminator is counted in the length above and skipped by unpacking.
            __destination[__index++] = 0;

            byte[] bytes_minLevel = BitConverter.GetBytes(minLevel);
            __destination[__index++] = bytes_minLevel[3];
            __destination[__index++] = bytes_minLevel[2];
            __destination[__index++] = bytes_minLevel[1];
            __destination[__index++] = bytes_minLevel[0];

            byte[] bytes_maxLevel = BitConverter.GetBytes(maxLevel);
            __destination[__index++] = bytes_maxLevel[3];
            __destination[__index++] = bytes_maxLevel[2];
            __destination[__index++] = bytes_maxLevel[1];
            __destination[__index++] = bytes_maxLevel[0];

            // Shifting the signed gain and masking each byte writes its two's-complement
            // big-endian form, so -1 becomes FF FF FF FF.
            __destination[__index++] = (byte)((gain >> 24) & 0xFF);
            __destination[__index++] = (byte)((gain >> 16) & 0xFF);
            __destination[__index++] = (byte)((gain >> 8) & 0xFF);
            __destination[__index++] = (byte)((gain >> 0) & 0xFF);

            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(lowCut ? 1 : 0);

            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(locateMode ? 1 : 0);

            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(phantomPower ? 1 : 0);

            byte[] __str_bytes_ipAddress = System.Text.Encoding.UTF8.GetBytes(ipAddress);
            UInt32 __str_byteSize_ipAddress = (UInt32)(__str_bytes_ipAddress.Length + 1);
            __destination[__index++] = (byte)((__str_byteSize_ipAddress >> 24) & 0xFF);
            __destination[__index++] = (byte)((__str_byteSize_ipAddress >> 16) & 0xFF);
            __destination[__index++] = (byte)((__str_byteSize_ipAddress >> 8) & 0xFF);
            __destination[__index++] = (byte)((__str_byteSize_ipAddress >> 0) & 0xFF);
            __str_bytes_ipAddress.CopyTo(__destination, __index);
            __index += __str_bytes_ipAddress.Length;
            __destination[__index++] = 0;

            // faultOnInactive ends the struct, leaving __index WireByteSize bytes past where it
            // started.
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(faultOnInactive ? 1 : 0);
        }

        /// <summary>
        /// Builds a flat object whose keys match the field names and the keys FromJson reads, so
        /// this output can be passed straight back to FromJson.
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject
            {
                ["level"] = level,
                ["mute"] = mute,
                ["invert"] = invert,
                ["chanName"] = chanName,
                ["minLevel"] = minLevel,
                ["maxLevel"] = maxLevel,
                ["gain"] = gain,
                ["lowCut"] = lowCut,
                ["locateMode"] = locateMode,
                ["phantomPower"] = phantomPower,
                ["ipAddress"] = ipAddress,
                ["faultOnInactive"] = faultOnInactive
            };
        }

        /// <summary>
        /// Every key must be present with a value of the right kind. The ! operator only silences
        /// the compiler's null warning, so a missing numeric or boolean key makes its cast throw,
        /// while a missing string key leaves that string null, which later breaks WireByteSize and
        /// packing. Fields assigned before a failing key keep their new values.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            level = (float)jvalue["level"]!;
            mute = (bool)jvalue["mute"]!;
            invert = (bool)jvalue["invert"]!;
            chanName = (string)jvalue["chanName"]!;
            minLevel = (float)jvalue["minLevel"]!;
            maxLevel = (float)jvalue["maxLevel"]!;
            gain = (int)jvalue["gain"]!;
            lowCut = (bool)jvalue["lowCut"]!;
            locateMode = (bool)jvalue["locateMode"]!;
            phantomPower = (bool)jvalue["phantomPower"]!;
            ipAddress = (string)jvalue["ipAddress"]!;
            faultOnInactive = (bool)jvalue["faultOnInactive"]!;
        }

        /// <summary>
        /// Compares all twelve fields in order and returns false at the first difference; a null
        /// argument gives false.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }

            // The cast throws InvalidCastException when the other object is a different marshaling
            // class, instead of returning false.
            Welvitec.CmdPipe.BOA2.DanteMicInterface.PerChannelAttrs __other = (Welvitec.CmdPipe.BOA2.DanteMicInterface.PerChannelAttrs)__otherObj;

            // Floats are compared with !=, so a NaN makes the pair unequal even when both hold
            // NaN, while 0 and -0 compare equal.
            if (level != __other.level)
            {
                return false;
            }

            if (mute != __other.mute)
            {
                return false;
            }

            if (invert != __other.invert)
            {
                return false;
            }

            // String != compares contents ordinally, not references.
            if (chanName != __other.chanName)
            {
                return false;
            }

            if (minLevel != __other.minLevel)
            {
                return false;
            }

            if (maxLevel != __other.maxLevel)
            {
                return false;
            }

            if (gain != __other.gain)
            {
                return false;
            }

            if (lowCut != __other.lowCut)
            {
                return false;
            }

            if (locateMode != __other.locateMode)
            {
                return false;
            }

            if (phantomPower != __other.phantomPower)
            {
                return false;
            }

            if (ipAddress != __other.ipAddress)
            {
                return false;
            }

            if (faultOnInactive != __other.faultOnInactive)
            {
                return false;
            }

            // Reached only when every field matched.
            return true;
        }
    }
}
