/*
 * Holds a six-value record (two enums, two strings, a flag and an unsigned count) and converts it
 * to and from a self-sized big-endian byte layout and a JSON object, and can compare two records
 * field by field. On the wire the fields follow a 4-byte total length in declaration order. Each
 * enum and the count take 4 bytes, the flag takes 4 bytes with 0 or 1 in the last, and each string
 * is a 4-byte length that counts a trailing zero, then its UTF-8 bytes, then that zero.
 * PackWireBytes writes exactly WireByteSize bytes in this order, and UnpackWireBytes reads them
 * back, accepting a record that ends after any complete field.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.VoIPCommon
{
    public sealed class NetworkTimeInfo : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
     {
        /// <summary>
        /// These defaults stay in place for any field that a short record does not reach during
        /// unpacking.
        /// </summary>
        public NetworkTimeInfo()
        {
            this.syncMode = TimeSyncMode.INVALID_TIMESYNCMODE;
            this.sntpAddr = String.Empty;
            this.dstEnable = false;
            this.timeSyncInterval = (uint)0;
            this.timeZone = VoIPTimeZone.INVALID_VOIPTIMEZONE;
            this.synchronizedTime = String.Empty;
        }
        public TimeSyncMode SyncMode
        {
            get
            {
                return this.syncMode;
            }
            set
            {
                this.syncMode = value;
            }
        }
        public string SntpAddr
        {
            get
            {
                return this.sntpAddr;
            }
            set
            {
                this.sntpAddr = value;
            }
        }
        public bool DstEnable
        {
            get
            {
                return this.dstEnable;
            }
            set
            {
                this.dstEnable = value;
            }
        }
        public uint TimeSyncInterval
        {
            get
            {
                return this.timeSyncInterval;
            }
            set
            {
                this.timeSyncInterval = value;
            }
        }
        public VoIPTimeZone TimeZone
        {
            get
            {
                return this.timeZone;
            }
            set
            {
                this.timeZone = value;
            }
        }
        public string SynchronizedTime
        {
            get
            {
                return this.synchronizedTime;
            }
            set
            {
                this.synchronizedTime = value;
            }
        }
        public int WireByteSize
        {
            get
            {
                // 20 fixed bytes cover the header, sync mode, flag, interval and time zone, and
                // each string adds 5 for its length prefix and terminator plus its UTF-8 bytes.
                // With sntpAddr "ntp1" and an empty synchronizedTime, this is 20 + (4 + 5) + (0 +
                // 5) = 34.
                return 20 +  (Encoding.UTF8.GetBytes(this.sntpAddr).Length + 5) +  (Encoding.UTF8.GetBytes(this.synchronizedTime).Length + 5);          
            }
        }

        public bool SizeIsConstant { get { return false; } }
        public Type ValueType()
        {
            return typeof(NetworkTimeInfo);
        }
        public object AsValue()
        {
            return this;
        }
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            // Treats the whole array as one record starting at offset 0.
            return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }
        /// <summary>
        /// Reads one record at __index within __indexLimit and returns false if the header or
        /// either string does not fit. Fields set before a failure remain changed, and __index
        /// advances only on success.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __structStartIndex = __index;
            int __structSize = 0;
            bool __status = (__structStartIndex + 4) <= __indexLimit;
            if (__status)
            {
                // The big-endian total includes these 4 header bytes; a first byte of 0x80 or more
                // yields a negative size, which the check below rejects.
                __structSize = (__wireBytes[__structStartIndex++] << 24)
                | (__wireBytes[__structStartIndex++] << 16)
                | (__wireBytes[__structStartIndex++] << 8)
                | __wireBytes[__structStartIndex++];
                // The size must cover more than the header and must lie within the caller's limit,
                // or nothing is read.
                if (__structSize <= 4
                    || (__index + __structSize) > __indexLimit)
                {
                    __status = false;
                }
            }
            if (__status)
            {
                // Later reads are bounded by this record's end, so bytes of a following record
                // stay untouched.
                __indexLimit = __index + __structSize;
                if ((__structStartIndex + 4) > __indexLimit)
                {

                    // Fewer than 4 bytes left succeeds only when exactly at the end, so a declared
                    // size of 5 to 7 fails.
                    __status = (__structStartIndex == __indexLimit);
                }
                else
                {
                    this.syncMode = (TimeSyncMode)((__wireBytes[__structStartIndex++] << 24)
                            | (__wireBytes[__structStartIndex++] << 16)
                            | (__wireBytes[__structStartIndex++] << 8)
                            | __wireBytes[__structStartIndex++]);
                    if ((__structStartIndex + 4) > __indexLimit)
                    {

                        // A declared size of 8 stops here after syncMode, and every later field
                        // keeps its prior value.
                        __status = (__structStartIndex == __indexLimit);
                    }
                    else
                    {
                        // This length includes the terminating zero, so an empty sntpAddr arrives
                        // as 1.
                        uint __stringByteSize = ((uint)__wireBytes[__structStartIndex++] << 24)
                                        | ((uint)__wireBytes[__structStartIndex++] << 16)
                                        | ((uint)__wireBytes[__structStartIndex++] << 8)
                                        | __wireBytes[__structStartIndex++];
                        // The int plus uint sum is computed as long, so an oversized length cannot
                        // wrap past this bound.
                        if ((__structStartIndex + __stringByteSize) > __indexLimit)
                        {
                            __status = false;
                        }
                        else
                        {
                            // Decodes length minus one bytes to drop the terminator; lengths 0 and
                            // 1 both give an empty string.
                            if (__stringByteSize > 1)
                            {
                                this.sntpAddr = Encoding.UTF8.GetString(__wireBytes, 
                                                         __structStartIndex, 
                                                         (int)(__stringByteSize - 1));
                            }
                            else
                            {
                                this.sntpAddr = String.Empty;
                            }                   
                            // Skips the whole declared length, terminator included, to reach the
                            // flag.
                            __structStartIndex += (int)__stringByteSize;
                            if ((__structStartIndex + 4) > __indexLimit)
                            {

                                // With an empty sntpAddr, the record may end here at 13 bytes (4 +
                                // 4 + 4 + 1), leaving the flag, interval, time zone and time text
                                // unchanged.
                                __status = (__structStartIndex == __indexLimit);
                            }
                            else
                            {
                                // Any nonzero byte among the four reads as true, although the
                                // packer only sets the last one.
                                this.dstEnable = ((__wireBytes[__structStartIndex++] | __wireBytes[__structStartIndex++] | __wireBytes[__structStartIndex++] | __wireBytes[__structStartIndex++]) != 0);
                                if ((__structStartIndex + 4) > __indexLimit)
                                {

                                    __status = (__structStartIndex == __indexLimit);
                                }
                                else
                                {
                                    this.timeSyncInterval = ((uint)__wireBytes[__structStartIndex++] << 24)
                                                  | ((uint)__wireBytes[__structStartIndex++] << 16)
                                                  | ((uint)__wireBytes[__structStartIndex++] << 8)
                                                  | __wireBytes[__structStartIndex++];
                                    if ((__structStartIndex + 4) > __indexLimit)
                                    {

                                        // Ending after the interval is accepted, and the time zone
                                        // and synchronizedTime keep their previous values.
                                        __status = (__structStartIndex == __indexLimit);
                                    }
                                    else
                                    {
                                        this.timeZone = (VoIPTimeZone)((__wireBytes[__structStartIndex++] << 24)
                                            | (__wireBytes[__structStartIndex++] << 16)
                                            | (__wireBytes[__structStartIndex++] << 8)
                                            | __wireBytes[__structStartIndex++]);
                                        if ((__structStartIndex + 4) > __indexLimit)
                                        {

                                            __status = (__structStartIndex == __indexLimit);
                                        }
                                        else
                                        {
                                            // The second string follows the same
                                            // length-counts-terminator rule as the first.
                                            uint __stringByteSize_2 = ((uint)__wireBytes[__structStartIndex++] << 24)
                                                            | ((uint)__wireBytes[__structStartIndex++] << 16)
                                                            | ((uint)__wireBytes[__structStartIndex++] << 8)
                                                            | __wireBytes[__structStartIndex++];
                                            // As with the first string, a length that overruns the
                                            // record end fails the whole unpack.
                                            if ((__structStartIndex + __stringByteSize_2) > __indexLimit)
                                            {
                                                __status = false;
                                            }
                                            else
                                            {
                                                if (__stringByteSize_2 > 1)
                                                {
                                                    this.synchronizedTime = Encoding.UTF8.GetString(__wireBytes, 
                                                                             __structStartIndex, 
                                                                             (int)(__stringByteSize_2 - 1));
                                                }
                                                else
                                                {
                                                    this.synchronizedTime = String.Empty;
                                                }                   
                                                // Any bytes after this string but inside the
                                                // declared size are ignored, because __index
                                                // advances by the declared size below.
                                                __structStartIndex += (int)__stringByteSize_2;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (__status)
            {
                // Moving by the declared size puts __index at the next record even if the record
                // carried extra trailing bytes.
                __index += __structSize;
            }
            return __status;
        }
        /// <summary>
        /// Allocates exactly WireByteSize bytes, so the buffer's length equals the header value
        /// written into it.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int __structSize = this.WireByteSize;
            byte[] __buffer = new byte[__structSize];
            int __index = 0;
            this.PackWireBytes(__buffer, ref __index, __structSize);
            return __buffer;
        }
        /// <summary>
        /// The caller's buffer must hold WireByteSize bytes from __index; __index ends just past
        /// the record.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            this.PackWireBytes(__destination, ref __index, this.WireByteSize);
        }
        /// <summary>
        /// The header value must match the bytes this method writes, or a reader would land in the
        /// wrong place for the next record.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);
            // Each enum is written as its 32-bit value in big-endian order, matching the signed
            // read in UnpackWireBytes.
            __destination[__index++] = (byte)((int)((uint)this.syncMode >> 24));
            __destination[__index++] = (byte)((int)((uint)this.syncMode >> 16));
            __destination[__index++] = (byte)((int)((uint)this.syncMode >> 8));
            __destination[__index++] = (byte)(this.syncMode);
            {
                byte[] __I0 = Encoding.UTF8.GetBytes(this.sntpAddr);
                // The prefix counts the zero written after the text, so "ntp1" gets 5.
                int __I0_length = __I0.Length + 1;
                __destination[__index++] = (byte)(__I0_length  >> 24);
                __destination[__index++] = (byte)(__I0_length  >> 16);
                __destination[__index++] = (byte)(__I0_length  >> 8);
                __destination[__index++] = (byte)(__I0_length);
                __I0.CopyTo(__destination, __index);
                __index += __I0.Length;
                __destination[__index++] = 0;
            }
            // The flag occupies 4 bytes, three zeros then 0 or 1, so the reader's 4-byte step
            // stays in line with the next field.
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(this.dstEnable ? 1 : 0);
            __destination[__index++] = (byte)(this.timeSyncInterval >> 24);
            __destination[__index++] = (byte)(this.timeSyncInterval >> 16);
            __destination[__index++] = (byte)(this.timeSyncInterval >> 8);
            __destination[__index++] = (byte)(this.timeSyncInterval);
            __destination[__index++] = (byte)((int)((uint)this.timeZone >> 24));
            __destination[__index++] = (byte)((int)((uint)this.timeZone >> 16));
            __destination[__index++] = (byte)((int)((uint)this.timeZone >> 8));
            __destination[__index++] = (byte)(this.timeZone);
            {
                byte[] __I2 = Encoding.UTF8.GetBytes(this.synchronizedTime);
                // The length prefix of the second string also counts its trailing zero.
                int __I2_length = __I2.Length + 1;
                __destination[__index++] = (byte)(__I2_length  >> 24);
                __destination[__index++] = (byte)(__I2_length  >> 16);
                __destination[__index++] = (byte)(__I2_length  >> 8);
                __destination[__index++] = (byte)(__I2_length);
                __I2.CopyTo(__destination, __index);
                __index += __I2.Length;
                __destination[__index++] = 0;
            }
        }

        /// <summary>
        /// Enums are written by member name, the flag as a JSON boolean, and the interval as a JSON
        /// number.
        /// </summary>
        public JsonNode ToJson()
        {
            JsonObject __jsonObject = new JsonObject
            {
                { "syncMode", (JsonNode)this.syncMode.ToString() },
                { "sntpAddr", (JsonNode)this.sntpAddr },
                { "dstEnable", (JsonNode)this.dstEnable },
                { "timeSyncInterval", (JsonNode)this.timeSyncInterval },
                { "timeZone", (JsonNode)this.timeZone.ToString() },
                { "synchronizedTime", (JsonNode)this.synchronizedTime }
            };
            return (JsonNode)__jsonObject;
        }
        /// <summary>
        /// Reads back the keys that ToJson writes; Enum.Parse throws when a mode or time-zone text
        /// names no member.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            this.syncMode = (Welvitec.CmdPipe.BOA2.VoIPCommon.TimeSyncMode)(Enum.Parse(typeof(Welvitec.CmdPipe.BOA2.VoIPCommon.TimeSyncMode), jvalue["syncMode"].ToString()));
            this.sntpAddr = (string)jvalue["sntpAddr"];
            this.dstEnable = (bool)jvalue["dstEnable"];
            this.timeSyncInterval = (uint)jvalue["timeSyncInterval"];
            this.timeZone = (Welvitec.CmdPipe.BOA2.VoIPCommon.VoIPTimeZone)(Enum.Parse(typeof(Welvitec.CmdPipe.BOA2.VoIPCommon.VoIPTimeZone), jvalue["timeZone"].ToString()));
            this.synchronizedTime = (string)jvalue["synchronizedTime"];
        }

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (null == __otherObj)
            {
                return false;
            }
            // Null gives false, but another non-null type throws InvalidCastException on this
            // cast; string fields are compared by ordinal value.
            NetworkTimeInfo __converted_otherObj = (NetworkTimeInfo)__otherObj;
            {
                if (this.syncMode != __converted_otherObj.syncMode)
                {
                    return false;
                }
                if (this.sntpAddr != __converted_otherObj.sntpAddr)
                {
                    return false;
                }
                if (this.dstEnable != __converted_otherObj.dstEnable)
                {
                    return false;
                }
                if (this.timeSyncInterval != __converted_otherObj.timeSyncInterval)
                {
                    return false;
                }
                if (this.timeZone != __converted_otherObj.timeZone)
                {
                    return false;
                }
                if (this.synchronizedTime != __converted_otherObj.synchronizedTime)
                {
                    return false;
                }
            }
            return true;
        }

        #region constituent values
        private TimeSyncMode syncMode;
        private string sntpAddr;
        private bool dstEnable;
        private uint timeSyncInterval;
        private VoIPTimeZone timeZone;
        private string synchronizedTime;
        #endregion
    }
}
