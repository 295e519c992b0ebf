/*
 * Carries four per-channel static NAT settings, an enable flag and three 32-bit values, and
 * converts them to and from a fixed 20-byte big-endian record and a JSON object, plus a
 * field-by-field equality check. The record is a 4-byte size word followed by the flag as four
 * bytes and the three values in declaration order; PackWireBytes writes that order and
 * UnpackWireBytes reads it back. Decoding accepts a declared size that ends exactly between
 * fields, and the caller's index moves by the declared size only on success.
 */
using System;
using System.Text.Json.Nodes;
using Welvitec.Marshaling;

namespace Welvitec.CmdPipe.BOA2.VoIPCommon
{
    public sealed class PerChannelStaticNAT : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private bool natStaticEnable;
        private uint natPublicAddr;
        private uint natRtpPort;
        private uint natSignalingPort;

        public bool NatStaticEnable
        {
            get { return natStaticEnable; }
            set { natStaticEnable = value; }
        }

        public uint NatPublicAddr
        {
            get { return natPublicAddr; }
            set { natPublicAddr = value; }
        }

        public uint NatRtpPort
        {
            get { return natRtpPort; }
            set { natRtpPort = value; }
        }

        public uint NatSignalingPort
        {
            get { return natSignalingPort; }
            set { natSignalingPort = value; }
        }

        public PerChannelStaticNAT()
        {
            natStaticEnable = false;
            natPublicAddr = 0;
            natRtpPort = 0;
            natSignalingPort = 0;
        }

        #region Wire Marshaling Functions
        public int WireByteSize
        {
            // Size word, flag padded to four bytes, then three 4-byte values: 4 + 4 + 4 + 4 + 4 =
            // 20.
            get { return (4 + (1 + 3) + 4 + 4 + 4); }
        }

        /// <summary>
        /// True because no field varies in length, though UnpackWireBytes still accepts records of
        /// other declared sizes.
        /// </summary>
        public bool SizeIsConstant
        {
            get { return true; }
        }

        public Type ValueType()
        {
            return typeof (PerChannelStaticNAT);
        }

        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Decodes one record from offset 0, bounded by the array length; the advanced index is not
        /// returned.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __startIndex = 0;
            return UnpackWireBytes(__wireBytes, ref __startIndex, __wireBytes.Length);
        }

        /// <summary>
        /// Returns false, leaving __index unchanged, when the size word does not fit, the declared
        /// size is 4 or less or runs past __indexLimit, or the record stops one to three bytes into
        /// a field.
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
                // The declared size includes the size word itself; a first byte of 0x80 or more
                // makes it negative, so it fails here.
                if ((__structSize > 4) && ((__index + __structSize) <= __indexLimit))
                {
                    // Narrowing the limit to the record's end keeps every later read inside this
                    // record.
                    __indexLimit = (__index + __structSize);
                    if ((__structStart + 4) <= __indexLimit)
                    {
                        // True if any of the four bytes is nonzero; PackWireBytes sets only the
                        // last one.
                        natStaticEnable = __wireBytes[__structStart] != 0 || __wireBytes[__structStart + 1] != 0 || __wireBytes[__structStart + 2] != 0 || __wireBytes[__structStart + 3] != 0;
                        __structStart += 4;
                        if ((__structStart + 4) <= __indexLimit)
                        {
                            // The shifts run in int, so a first byte of 0x80 or more gives a
                            // negative int whose bits the uint cast keeps; bytes 01 02 03 04 give
                            // 0x01020304.
                            natPublicAddr = (uint)(((__wireBytes[__structStart] << 24) | (__wireBytes[(__structStart + 1)] << 16)) | (__wireBytes[(__structStart + 2)] << 8)) | __wireBytes[(__structStart + 3)];
                            __structStart += 4;
                            if ((__structStart + 4) <= __indexLimit)
                            {
                                natRtpPort = (uint)(((__wireBytes[__structStart] << 24) | (__wireBytes[(__structStart + 1)] << 16)) | (__wireBytes[(__structStart + 2)] << 8)) | __wireBytes[(__structStart + 3)];
                                __structStart += 4;
                                if ((__structStart + 4) <= __indexLimit)
                                {
                                    natSignalingPort = (uint)(((__wireBytes[__structStart] << 24) | (__wireBytes[(__structStart + 1)] << 16)) | (__wireBytes[(__structStart + 2)] << 8)) | __wireBytes[(__structStart + 3)];
                                    __structStart += 4;
                                }
                                else
                                {
                                    // Each else branch accepts a record only if it ends exactly at
                                    // a field boundary, and the unread fields keep their previous
                                    // values; a declared size of 12 sets only the flag and
                                    // natPublicAddr. Fields already read keep their new values
                                    // even when the result is false.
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
                // Moves by the declared size, so a record declared as 24 bytes decodes all four
                // fields and skips its last 4 bytes.
                __index = (__index + __structSize);
            }
            return __result;
        }

        /// <summary>
        /// Returns a new 20-byte array holding one record.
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
        /// Needs 20 writable bytes at __index and leaves the index just past them.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// __structSize is written as the size word, so it must match WireByteSize for
        /// UnpackWireBytes to stop at the right place.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;
            // Three zero bytes and then 0 or 1 encode the flag as a 4-byte big-endian value.
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(natStaticEnable == true?1:0);
            // Each uint goes out most significant byte first, matching the reads in
            // UnpackWireBytes.
            __destination[__index++] = (byte)(natPublicAddr >> 24);
            __destination[__index++] = (byte)(natPublicAddr >> 16);
            __destination[__index++] = (byte)(natPublicAddr >> 8);
            __destination[__index++] = (byte)natPublicAddr;
            __destination[__index++] = (byte)(natRtpPort >> 24);
            __destination[__index++] = (byte)(natRtpPort >> 16);
            __destination[__index++] = (byte)(natRtpPort >> 8);
            __destination[__index++] = (byte)natRtpPort;
            __destination[__index++] = (byte)(natSignalingPort >> 24);
            __destination[__index++] = (byte)(natSignalingPort >> 16);
            __destination[__index++] = (byte)(natSignalingPort >> 8);
            __destination[__index++] = (byte)natSignalingPort;
        }

        #endregion Wire Marshaling Functions

        #region Json Marshaling Functions

        public JsonNode ToJson()
        {
            JsonObject jsonValue;

            jsonValue = new JsonObject();
            // The three values are stored as JSON numbers under the same names that FromJson
            // reads.
            jsonValue.Add("natStaticEnable", natStaticEnable);
            jsonValue.Add("natPublicAddr", natPublicAddr);
            jsonValue.Add("natRtpPort", natRtpPort);
            jsonValue.Add("natSignalingPort", natSignalingPort);
            return jsonValue;
        }

        public void FromJson(JsonNode jvalue)
        {
            // Each key must be present: a missing or null key makes its cast throw, and fields
            // assigned before that point keep their new values.
            natStaticEnable = (bool)jvalue["natStaticEnable"];
            natPublicAddr = (uint)jvalue["natPublicAddr"];
            natRtpPort = (uint)jvalue["natRtpPort"];
            natSignalingPort = (uint)jvalue["natSignalingPort"];
        }

        #endregion Json Marshaling Functions

        #region IBAObjectClass Functions

        /// <summary>
        /// Returns false for null and at the first differing field; an argument of another class
        /// makes the cast throw InvalidCastException.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            PerChannelStaticNAT o;

            if ((__otherObj == null))
            {
                return false;
            }
            o = (PerChannelStaticNAT)__otherObj;
            if (this.natStaticEnable != o.natStaticEnable)
            {
                return false;
            }
            if (this.natPublicAddr != o.natPublicAddr)
            {
                return false;
            }
            if (this.natRtpPort != o.natRtpPort)
            {
                return false;
            }
            if (this.natSignalingPort != o.natSignalingPort)
            {
                return false;
            }
            return true;
        }

        #endregion IBAObjectClass Functions
    }
}
