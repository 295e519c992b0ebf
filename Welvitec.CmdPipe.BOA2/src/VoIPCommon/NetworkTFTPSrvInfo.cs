/*
 * Holds one record of three values (an enum mode, a text address and an unsigned option) and
 * converts it to and from a self-sized big-endian byte layout and a JSON object, and can compare
 * two records field by field. On the wire the record is a 4-byte total length that counts itself,
 * the 4-byte mode, a 4-byte string length that counts a trailing zero byte, the UTF-8 text
 * followed by that zero, and then the 4-byte option. WireByteSize sizes the buffer that
 * PackWireBytes fills, and UnpackWireBytes reads the same layout back, accepting a record that
 * stops early on a field boundary.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.VoIPCommon
{
    public sealed class NetworkTFTPSrvInfo : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
     {
        /// <summary>
        /// These defaults are what a fresh object keeps for any field that a short record never
        /// reaches during unpacking.
        /// </summary>
        public NetworkTFTPSrvInfo()
        {
            this.mode = TFTPSrvMode.INVALID_TFTPSRVMODE;
            this.tftpSrvAddr = String.Empty;
            this.dhcpCustOption = (uint)0;
        }
        public TFTPSrvMode Mode
        {
            get
            {
                return this.mode;
            }
            set
            {
                this.mode = value;
            }
        }
        public string TftpSrvAddr
        {
            get
            {
                return this.tftpSrvAddr;
            }
            set
            {
                this.tftpSrvAddr = value;
            }
        }
        public uint DhcpCustOption
        {
            get
            {
                return this.dhcpCustOption;
            }
            set
            {
                this.dhcpCustOption = value;
            }
        }
        public int WireByteSize
        {
            get
            {
                // 12 fixed bytes cover the header, mode and option, and 5 more cover the string's
                // length prefix and zero terminator, plus the text's UTF-8 byte count; for the
                // address "abc" this is 12 + 3 + 5 = 20.
                return 12 + (Encoding.UTF8.GetBytes(this.tftpSrvAddr).Length + 5);          
            }
        }

        public bool SizeIsConstant { get { return false; } }
        public Type ValueType()
        {
            return typeof(NetworkTFTPSrvInfo);
        }
        public object AsValue()
        {
            return this;
        }
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }
        /// <summary>
        /// Reads one record starting at __index without going past __indexLimit, and returns false
        /// if the header or the string does not fit. Fields assigned before a failure stay
        /// overwritten, and __index moves only on success.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __structStartIndex = __index;
            int __structSize = 0;
            bool __status = (__structStartIndex + 4) <= __indexLimit;
            if (__status)
            {
                // The big-endian total length includes these 4 header bytes. A first byte of 0x80
                // or more makes it negative, and the next check rejects that along with any size
                // too small to hold a field.
                __structSize = (__wireBytes[__structStartIndex++] << 24)
                | (__wireBytes[__structStartIndex++] << 16)
                | (__wireBytes[__structStartIndex++] << 8)
                | __wireBytes[__structStartIndex++];
                if (__structSize <= 4
                    || (__index + __structSize) > __indexLimit)
                {
                    __status = false;
                }
            }
            if (__status)
            {
                // From here every read is bounded by this record's own end, so bytes of a
                // following record are never consumed.
                __indexLimit = __index + __structSize;
                if ((__structStartIndex + 4) > __indexLimit)
                {

                    // Fewer than 4 bytes left is accepted only exactly at the record end; a
                    // declared size of 5 to 7 therefore fails here.
                    __status = (__structStartIndex == __indexLimit);
                }
                else
                {
                    this.mode = (TFTPSrvMode)((__wireBytes[__structStartIndex++] << 24)
                            | (__wireBytes[__structStartIndex++] << 16)
                            | (__wireBytes[__structStartIndex++] << 8)
                            | __wireBytes[__structStartIndex++]);
                    if ((__structStartIndex + 4) > __indexLimit)
                    {

                        // A declared size of 8 ends here with only the mode read, and the address
                        // and option keep their previous values.
                        __status = (__structStartIndex == __indexLimit);
                    }
                    else
                    {
                        // This length counts the terminating zero, so an empty address arrives as
                        // 1.
                        uint __stringByteSize = ((uint)__wireBytes[__structStartIndex++] << 24)
                                        | ((uint)__wireBytes[__structStartIndex++] << 16)
                                        | ((uint)__wireBytes[__structStartIndex++] << 8)
                                        | __wireBytes[__structStartIndex++];
                        // Adding a uint to an int promotes the sum to long, so a huge length
                        // cannot wrap around and pass this check.
                        if ((__structStartIndex + __stringByteSize) > __indexLimit)
                        {
                            __status = false;
                        }
                        else
                        {
                            // Only length minus one bytes are decoded, which drops the terminator;
                            // lengths 0 and 1 both give an empty string.
                            if (__stringByteSize > 1)
                            {
                                this.tftpSrvAddr = Encoding.UTF8.GetString(__wireBytes, 
                                                         __structStartIndex, 
                                                         (int)(__stringByteSize - 1));
                            }
                            else
                            {
                                this.tftpSrvAddr = String.Empty;
                            }                   
                            __structStartIndex += (int)__stringByteSize;
                            if ((__structStartIndex + 4) > __indexLimit)
                            {

                                __status = (__structStartIndex == __indexLimit);
                            }
                            else
                            {
                                this.dhcpCustOption = ((uint)__wireBytes[__structStartIndex++] << 24)
                                              | ((uint)__wireBytes[__structStartIndex++] << 16)
                                              | ((uint)__wireBytes[__structStartIndex++] << 8)
                                              | __wireBytes[__structStartIndex++];
                            }
                        }
                    }
                }
            }
            if (__status)
            {
                // Advancing by the declared size rather than by the bytes read skips any extra
                // trailing bytes inside the record and leaves __index at the next record.
                __index += __structSize;
            }
            return __status;
        }
        public byte[] PackWireBytes()
        {
            int __structSize = this.WireByteSize;
            byte[] __buffer = new byte[__structSize];
            int __index = 0;
            this.PackWireBytes(__buffer, ref __index, __structSize);
            return __buffer;
        }
        /// <summary>
        /// Writes at __index and advances it by WireByteSize; the caller must provide at least that
        /// many bytes from __index.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            this.PackWireBytes(__destination, ref __index, this.WireByteSize);
        }
        /// <summary>
        /// The size passed in becomes the header, so it must equal the bytes actually written, or a
        /// reader would misplace the next record.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);
            // Shifting the enum as uint writes its 32-bit value big-endian, which is the order
            // UnpackWireBytes reads back.
            __destination[__index++] = (byte)((int)((uint)this.mode >> 24));
            __destination[__index++] = (byte)((int)((uint)this.mode >> 16));
            __destination[__index++] = (byte)((int)((uint)this.mode >> 8));
            __destination[__index++] = (byte)(this.mode);
            {
                byte[] __I0 = Encoding.UTF8.GetBytes(this.tftpSrvAddr);
                // The prefix counts the zero written after the text, for example 4 for "abc".
                int __I0_length = __I0.Length + 1;
                __destination[__index++] = (byte)(__I0_length  >> 24);
                __destination[__index++] = (byte)(__I0_length  >> 16);
                __destination[__index++] = (byte)(__I0_length  >> 8);
                __destination[__index++] = (byte)(__I0_length);
                __I0.CopyTo(__destination, __index);
                __index += __I0.Length;
                __destination[__index++] = 0;
            }
            __destination[__index++] = (byte)(this.dhcpCustOption >> 24);
            __destination[__index++] = (byte)(this.dhcpCustOption >> 16);
            __destination[__index++] = (byte)(this.dhcpCustOption >> 8);
            __destination[__index++] = (byte)(this.dhcpCustOption);
        }

        /// <summary>
        /// The mode is written by member name rather than number, and the option as a JSON number.
        /// </summary>
        public JsonNode ToJson()
        {
            JsonObject __jsonObject = new JsonObject
            {
                { "mode", (JsonNode)this.mode.ToString() },
                { "tftpSrvAddr", (JsonNode)this.tftpSrvAddr },
                { "dhcpCustOption", (JsonNode)this.dhcpCustOption }
            };
            return (JsonNode)__jsonObject;
        }
        /// <summary>
        /// Expects the keys that ToJson writes. Enum.Parse throws if the mode text names no member.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            this.mode = (Welvitec.CmdPipe.BOA2.VoIPCommon.TFTPSrvMode)(Enum.Parse(typeof(Welvitec.CmdPipe.BOA2.VoIPCommon.TFTPSrvMode), jvalue["mode"].ToString()));
            this.tftpSrvAddr = (string)jvalue["tftpSrvAddr"];
            this.dhcpCustOption = (uint)jvalue["dhcpCustOption"];
        }

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (null == __otherObj)
            {
                return false;
            }
            // Null returns false, but a non-null argument of another type throws
            // InvalidCastException on this cast; the strings are compared by ordinal value.
            NetworkTFTPSrvInfo __converted_otherObj = (NetworkTFTPSrvInfo)__otherObj;
            {
                if (this.mode != __converted_otherObj.mode)
                {
                    return false;
                }
                if (this.tftpSrvAddr != __converted_otherObj.tftpSrvAddr)
                {
                    return false;
                }
                if (this.dhcpCustOption != __converted_otherObj.dhcpCustOption)
                {
                    return false;
                }
            }
            return true;
        }

        #region constituent values
        private TFTPSrvMode mode;
        private string tftpSrvAddr;
        private uint dhcpCustOption;
        #endregion
    }
}
