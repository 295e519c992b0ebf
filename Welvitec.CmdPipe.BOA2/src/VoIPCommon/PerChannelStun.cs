/*
 * Carries a stunEnable flag, a stunSrvPort value and a stunAddr string for one channel, and
 * converts them to and from a length-prefixed big-endian byte record and a JSON object, plus a
 * field-by-field equality check. The record holds a 4-byte size word, the flag as four bytes, the
 * port as four bytes, a 4-byte string length that counts a trailing zero, the UTF-8 text and that
 * zero. WireByteSize, PackWireBytes and UnpackWireBytes all depend on this one layout, so a change
 * to one must be made in all three. A record that ends exactly before a field is accepted, and
 * that field is left unchanged.
 */
using System;
using System.Text;
using System.Text.Json.Nodes;
using Welvitec.Marshaling;

namespace Welvitec.CmdPipe.BOA2.VoIPCommon
{
    public sealed class PerChannelStun : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private bool stunEnable;
        private uint stunSrvPort;
        private string stunAddr;

        public bool StunEnable
        {
            get { return stunEnable; }
            set { stunEnable = value; }
        }

        public uint StunSrvPort
        {
            get { return stunSrvPort; }
            set { stunSrvPort = value; }
        }

        public string StunAddr
        {
            get { return stunAddr; }
            set { stunAddr = value; }
        }

        public PerChannelStun()
        {
            stunEnable = false;
            stunSrvPort = 0;
            // Starting as empty lets WireByteSize and PackWireBytes, which both encode stunAddr,
            // work before any value is set.
            stunAddr = string.Empty;
        }

        #region Wire Marshaling Functions
        public int WireByteSize
        {
            // 4 size + 4 flag + 4 port + text length + 5 for the length word and terminator; "ab"
            // gives 4 + 4 + 4 + 2 + 5 = 19.
            get { return (4 + (1 + 3) + 4 + (Encoding.UTF8.GetBytes(stunAddr).Length + 5)); }
        }

        public bool SizeIsConstant
        {
            get { return false; }
        }

        public Type ValueType()
        {
            return typeof (PerChannelStun);
        }

        public object AsValue()
        {
            return this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __startIndex = 0;
            return UnpackWireBytes(__wireBytes, ref __startIndex, __wireBytes.Length);
        }

        /// <summary>
        /// On success __index moves past the whole declared record; on any false result it stays
        /// where it was.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            bool __result;
            int __structStart;
            int __structSize;

            __structStart = __index;
            __structSize = 0;
            __result = ((__structStart + 4) <= __indexLimit);
            if (__result == true)
            {
                __structSize = (((__wireBytes[__structStart] << 24) | (__wireBytes[(__structStart + 1)] << 16)) | (__wireBytes[(__structStart + 2)] << 8)) | __wireBytes[(__structStart + 3)];
                __structStart = (__structStart + 4);
                // Rejects a declared size of 4 or less, negative sizes from a high first byte, and
                // records that run past __indexLimit.
                if ((__structSize > 4) && ((__index + __structSize) <= __indexLimit))
                {
                    // Later reads are bounded by this record's own end.
                    __indexLimit = (__index + __structSize);
                    if ((__structStart + 4) <= __indexLimit)
                    {
                        stunEnable = __wireBytes[__structStart] != 0 || __wireBytes[__structStart + 1] != 0 || __wireBytes[__structStart + 2] != 0 || __wireBytes[__structStart + 3] != 0;
                        __structStart += 4;
                        if ((__structStart + 4) <= __indexLimit)
                        {
                            // Read as big-endian; the uint cast keeps the bit pattern when the
                            // first byte is 0x80 or more.
                            stunSrvPort = (uint)(((__wireBytes[__structStart] << 24) | (__wireBytes[(__structStart + 1)] << 16)) | (__wireBytes[(__structStart + 2)] << 8)) | __wireBytes[(__structStart + 3)];
                            __structStart += 4;
                            if ((__structStart + 4) <= __indexLimit)
                            {
                                uint strSize;

                                // The stored length is the text's byte count plus one for the
                                // terminator.
                                strSize = (uint)(((__wireBytes[__structStart] << 24) | (__wireBytes[(__structStart + 1)] << 16)) | (__wireBytes[(__structStart + 2)] << 8)) | __wireBytes[(__structStart + 3)];
                                __structStart = (__structStart + 4);
                                // The int and uint operands are added as long, so an oversized
                                // length fails this check instead of overflowing; stunAddr is left
                                // as it was while the flag and port already hold the new values.
                                if ((__structStart + strSize) > __indexLimit)
                                {
                                    __result = false;
                                }
                                else
                                {
                                    // The terminator is dropped from the decoded text; a length of
                                    // 0 or 1 yields an empty string.
                                    if (strSize > 1)
                                    {
                                        stunAddr = Encoding.UTF8.GetString(__wireBytes, __structStart, ((int)strSize - 1));
                                    }
                                    else
                                    {
                                        stunAddr = string.Empty;
                                    }
                                    __structStart = (int)(__structStart + strSize);
                                }
                            }
                            else
                            {
                                // Accepts a record that ends exactly here and leaves stunAddr
                                // unchanged; one to three trailing bytes fail.
                                __result = (__structStart == __indexLimit);
                            }
                        }
                        else
                        {
                            // A record of declared size 8 ends here and sets only stunEnable.
                            __result = (__structStart == __indexLimit);
                        }
                    }
                    else
                    {
                        __result = (__structStart == __indexLimit);
                    }
                }
                else
                {
                    __result = false;
                }
            }
            if (__result == true)
            {
                // Moves by the declared size, skipping any bytes the record holds after the
                // string.
                __index = (__index + __structSize);
            }
            return __result;
        }

        /// <summary>
        /// Returns a new array of exactly WireByteSize bytes.
        /// </summary>
        public byte[] PackWireBytes()
        {
            byte[] wireBytes;
            int __index;
            int __structSize;

            __structSize = WireByteSize;
            wireBytes = new byte[__structSize];
            __index = 0;
            PackWireBytes(wireBytes, ref __index, __structSize);
            return wireBytes;
        }

        /// <summary>
        /// The destination needs WireByteSize free bytes at __index, and the index ends just past
        /// the record.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Writes in the order UnpackWireBytes reads; __structSize becomes the size word and must
        /// equal WireByteSize.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(stunEnable == true?1:0);
            __destination[__index++] = (byte)(stunSrvPort >> 24);
            __destination[__index++] = (byte)(stunSrvPort >> 16);
            __destination[__index++] = (byte)(stunSrvPort >> 8);
            __destination[__index++] = (byte)stunSrvPort;
            byte[] strBytes;
            int strSize;

            strBytes = Encoding.UTF8.GetBytes(stunAddr);
            // For "ab", strSize is 3 and the record is 00 00 00 13, the flag word, the port word,
            // 00 00 00 03, 61 62, 00.
            strSize = strBytes.Length + 1;
            __destination[__index++] = (byte)(strSize >> 24);
            __destination[__index++] = (byte)(strSize >> 16);
            __destination[__index++] = (byte)(strSize >> 8);
            __destination[__index++] = (byte)strSize;
            strBytes.CopyTo(__destination, __index);
            __index = __index + strBytes.Length;
            // This zero terminator is counted in strSize and is the last byte of the record.
            __destination[__index++] = 0;
        }

        #endregion Wire Marshaling Functions

        #region Json Marshaling Functions

        public JsonNode ToJson()
        {
            JsonObject jsonValue;

            jsonValue = new JsonObject();
            jsonValue.Add("stunEnable", stunEnable);
            jsonValue.Add("stunSrvPort", stunSrvPort);
            jsonValue.Add("stunAddr", stunAddr);
            return jsonValue;
        }

        public void FromJson(JsonNode jvalue)
        {
            // A missing or null stunEnable or stunSrvPort makes its cast throw; stunAddr instead
            // becomes null when its key is missing or null, with no exception here.
            stunEnable = (bool)jvalue["stunEnable"];
            stunSrvPort = (uint)jvalue["stunSrvPort"];
            stunAddr = (string)jvalue["stunAddr"];
        }

        #endregion Json Marshaling Functions

        #region IBAObjectClass Functions

        /// <summary>
        /// Returns false for null or at the first differing field, comparing stunAddr by ordinal
        /// string value; an argument of another class makes the cast throw InvalidCastException.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            PerChannelStun o;

            if ((__otherObj == null))
            {
                return false;
            }
            o = (PerChannelStun)__otherObj;
            if (this.stunEnable != o.stunEnable)
            {
                return false;
            }
            if (this.stunSrvPort != o.stunSrvPort)
            {
                return false;
            }
            if (this.stunAddr != o.stunAddr)
            {
                return false;
            }
            return true;
        }

        #endregion IBAObjectClass Functions
    }
}
