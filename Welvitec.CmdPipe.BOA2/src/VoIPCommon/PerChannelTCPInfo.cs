/*
 * Carries eight per-channel TCP option flags and converts them to and from a fixed 36-byte
 * big-endian record and a JSON object, plus a field-by-field equality check. The record is a
 * 4-byte size word followed by each flag as a four-byte value. PackWireBytes, UnpackWireBytes,
 * ToJson and FromJson all walk the flags in the order the fields are declared. UnpackWireBytes
 * accepts a record that stops at any flag boundary, leaves the flags it never reached untouched,
 * and moves the caller's index by the declared size only when it succeeds.
 */
using System;
using System.Text.Json.Nodes;
using Welvitec.Marshaling;

namespace Welvitec.CmdPipe.BOA2.VoIPCommon
{
    public sealed class PerChannelTCPInfo : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// The pack and unpack methods use this same order of eight flags; moving one shifts the
        /// byte position of every later flag.
        /// </summary>
        private bool tcpNoDelay;
        private bool tcpProvidedTimeStamp;
        private bool tcpPawEnable;
        private bool tcpRttAlgoEnable;
        private bool tcpUsePeerMss;
        private bool tcpPermitSack;
        private bool tcpSendSack;
        private bool tcpFastRetransmit;

        public bool TcpNoDelay
        {
            get { return tcpNoDelay; }
            set { tcpNoDelay = value; }
        }

        public bool TcpProvidedTimeStamp
        {
            get { return tcpProvidedTimeStamp; }
            set { tcpProvidedTimeStamp = value; }
        }

        public bool TcpPawEnable
        {
            get { return tcpPawEnable; }
            set { tcpPawEnable = value; }
        }

        public bool TcpRttAlgoEnable
        {
            get { return tcpRttAlgoEnable; }
            set { tcpRttAlgoEnable = value; }
        }

        public bool TcpUsePeerMss
        {
            get { return tcpUsePeerMss; }
            set { tcpUsePeerMss = value; }
        }

        public bool TcpPermitSack
        {
            get { return tcpPermitSack; }
            set { tcpPermitSack = value; }
        }

        public bool TcpSendSack
        {
            get { return tcpSendSack; }
            set { tcpSendSack = value; }
        }

        public bool TcpFastRetransmit
        {
            get { return tcpFastRetransmit; }
            set { tcpFastRetransmit = value; }
        }

        /// <summary>
        /// All flags start false, which is also what an all-zero flag word decodes to.
        /// </summary>
        public PerChannelTCPInfo()
        {
            tcpNoDelay = false;
            tcpProvidedTimeStamp = false;
            tcpPawEnable = false;
            tcpRttAlgoEnable = false;
            tcpUsePeerMss = false;
            tcpPermitSack = false;
            tcpSendSack = false;
            tcpFastRetransmit = false;
        }

        #region Wire Marshaling Functions
        public int WireByteSize
        {
            // Size word plus eight flags of four bytes each: 4 + 8 * 4 = 36.
            get { return (4 + (1 + 3) + (1 + 3) + (1 + 3) + (1 + 3) + (1 + 3) + (1 + 3) + (1 + 3) + (1 + 3)); }
        }

        /// <summary>
        /// True because every field is a four-byte flag, though UnpackWireBytes still accepts
        /// shorter and longer declared sizes.
        /// </summary>
        public bool SizeIsConstant
        {
            get { return true; }
        }

        public Type ValueType()
        {
            return typeof (PerChannelTCPInfo);
        }

        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Decodes from offset 0 with the array length as the limit; the advanced index is dropped.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __startIndex = 0;
            return UnpackWireBytes(__wireBytes, ref __startIndex, __wireBytes.Length);
        }

        /// <summary>
        /// Returns false, with __index unchanged, if the size word does not fit, the declared size
        /// is 4 or less or passes __indexLimit, or the record ends one to three bytes into a flag.
        /// Flags decoded before such a failure keep their new values.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            bool __result;
            int __structStart;
            int __structSize;

            __structStart = __index;
            __structSize = 0;
            // Nothing is read unless the 4-byte size word fits.
            __result = ((__structStart + 4) <= __indexLimit);
            if (__result == true)
            {
                // Big-endian int; a first byte of 0x80 or more makes it negative, which the next
                // check rejects.
                __structSize = (((__wireBytes[__structStart] << 24) | (__wireBytes[(__structStart + 1)] << 16)) | (__wireBytes[(__structStart + 2)] << 8)) | __wireBytes[(__structStart + 3)];
                __structStart = (__structStart + 4);
                // A size of exactly 4 would hold only the size word, so it is refused.
                if ((__structSize > 4) && ((__index + __structSize) <= __indexLimit))
                {
                    // Bounds every following read by the record's declared end instead of the
                    // caller's limit.
                    __indexLimit = (__index + __structSize);
                    if ((__structStart + 4) <= __indexLimit)
                    {
                        // A flag is true when any of its four bytes is nonzero, so 00 00 01 00
                        // decodes as true even though PackWireBytes never writes it.
                        tcpNoDelay = __wireBytes[__structStart] != 0 || __wireBytes[__structStart + 1] != 0 || __wireBytes[__structStart + 2] != 0 || __wireBytes[__structStart + 3] != 0;
                        __structStart += 4;
                        // Each level reads one more flag only if four more bytes fit in the
                        // record.
                        if ((__structStart + 4) <= __indexLimit)
                        {
                            tcpProvidedTimeStamp = __wireBytes[__structStart] != 0 || __wireBytes[__structStart + 1] != 0 || __wireBytes[__structStart + 2] != 0 || __wireBytes[__structStart + 3] != 0;
                            __structStart += 4;
                            if ((__structStart + 4) <= __indexLimit)
                            {
                                tcpPawEnable = __wireBytes[__structStart] != 0 || __wireBytes[__structStart + 1] != 0 || __wireBytes[__structStart + 2] != 0 || __wireBytes[__structStart + 3] != 0;
                                __structStart += 4;
                                if ((__structStart + 4) <= __indexLimit)
                                {
                                    tcpRttAlgoEnable = __wireBytes[__structStart] != 0 || __wireBytes[__structStart + 1] != 0 || __wireBytes[__structStart + 2] != 0 || __wireBytes[__structStart + 3] != 0;
                                    __structStart += 4;
                                    if ((__structStart + 4) <= __indexLimit)
                                    {
                                        tcpUsePeerMss = __wireBytes[__structStart] != 0 || __wireBytes[__structStart + 1] != 0 || __wireBytes[__structStart + 2] != 0 || __wireBytes[__structStart + 3] != 0;
                                        __structStart += 4;
                                        if ((__structStart + 4) <= __indexLimit)
                                        {
                                            tcpPermitSack = __wireBytes[__structStart] != 0 || __wireBytes[__structStart + 1] != 0 || __wireBytes[__structStart + 2] != 0 || __wireBytes[__structStart + 3] != 0;
                                            __structStart += 4;
                                            if ((__structStart + 4) <= __indexLimit)
                                            {
                                                tcpSendSack = __wireBytes[__structStart] != 0 || __wireBytes[__structStart + 1] != 0 || __wireBytes[__structStart + 2] != 0 || __wireBytes[__structStart + 3] != 0;
                                                __structStart += 4;
                                                if ((__structStart + 4) <= __indexLimit)
                                                {
                                                    tcpFastRetransmit = __wireBytes[__structStart] != 0 || __wireBytes[__structStart + 1] != 0 || __wireBytes[__structStart + 2] != 0 || __wireBytes[__structStart + 3] != 0;
                                                    __structStart += 4;
                                                }
                                                else
                                                {
                                                    // A record of declared size 32 ends here, so every
                                                    // flag but tcpFastRetransmit is set, and that flag
                                                    // keeps its previous value.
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
                                    __result = (__structStart == __indexLimit);
                                }
                            }
                            else
                            {
                                // Each else branch accepts the record only if it ends exactly at
                                // the flag it could not read. With the record at index 0 and
                                // declared size 12, tcpNoDelay and tcpProvidedTimeStamp are read,
                                // structStart reaches 12, and the result is true with the other
                                // six flags unchanged; with size 14 the same two flags are set,
                                // but 12 is not 14, so the result is false.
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
                        // Declared sizes 5 to 7 fail here because no full flag fits and the end is
                        // not reached; size 8 would have read tcpNoDelay.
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
                // Advances by the declared size, so a record declared as 40 bytes decodes all
                // eight flags and skips its last 4 bytes.
                __index = (__index + __structSize);
            }
            return __result;
        }

        /// <summary>
        /// Returns a new 36-byte array holding one record.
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
        /// The destination must have 36 bytes free from __index; the index ends just past them.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// __structSize goes out as the size word and must equal WireByteSize so that a reader
        /// stops where this record ends.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;
            // Each flag is written as the big-endian value 0 or 1 in four bytes, which is the form
            // UnpackWireBytes reads.
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(tcpNoDelay == true?1:0);
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(tcpProvidedTimeStamp == true?1:0);
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(tcpPawEnable == true?1:0);
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(tcpRttAlgoEnable == true?1:0);
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(tcpUsePeerMss == true?1:0);
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(tcpPermitSack == true?1:0);
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(tcpSendSack == true?1:0);
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            // The last flag ends the record at byte 36, matching WireByteSize.
            __destination[__index++] = (byte)(tcpFastRetransmit == true?1:0);
        }

        #endregion Wire Marshaling Functions

        #region Json Marshaling Functions

        public JsonNode ToJson()
        {
            JsonObject jsonValue;

            jsonValue = new JsonObject();
            // Flags are written as JSON booleans under the same keys that FromJson reads.
            jsonValue.Add("tcpNoDelay", tcpNoDelay);
            jsonValue.Add("tcpProvidedTimeStamp", tcpProvidedTimeStamp);
            jsonValue.Add("tcpPawEnable", tcpPawEnable);
            jsonValue.Add("tcpRttAlgoEnable", tcpRttAlgoEnable);
            jsonValue.Add("tcpUsePeerMss", tcpUsePeerMss);
            jsonValue.Add("tcpPermitSack", tcpPermitSack);
            jsonValue.Add("tcpSendSack", tcpSendSack);
            jsonValue.Add("tcpFastRetransmit", tcpFastRetransmit);
            return jsonValue;
        }

        public void FromJson(JsonNode jvalue)
        {
            // Every key must be present: a missing or null key makes its cast throw, and the flags
            // assigned before it keep their new values.
            tcpNoDelay = (bool)jvalue["tcpNoDelay"];
            tcpProvidedTimeStamp = (bool)jvalue["tcpProvidedTimeStamp"];
            tcpPawEnable = (bool)jvalue["tcpPawEnable"];
            tcpRttAlgoEnable = (bool)jvalue["tcpRttAlgoEnable"];
            tcpUsePeerMss = (bool)jvalue["tcpUsePeerMss"];
            tcpPermitSack = (bool)jvalue["tcpPermitSack"];
            tcpSendSack = (bool)jvalue["tcpSendSack"];
            tcpFastRetransmit = (bool)jvalue["tcpFastRetransmit"];
        }

        #endregion Json Marshaling Functions

        #region IBAObjectClass Functions

        /// <summary>
        /// Compares the eight flags in declaration order and returns false at the first difference
        /// or for a null argument; an argument of another class makes the cast throw
        /// InvalidCastException.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            PerChannelTCPInfo o;

            if ((__otherObj == null))
            {
                return false;
            }
            o = (PerChannelTCPInfo)__otherObj;
            if (this.tcpNoDelay != o.tcpNoDelay)
            {
                return false;
            }
            if (this.tcpProvidedTimeStamp != o.tcpProvidedTimeStamp)
            {
                return false;
            }
            if (this.tcpPawEnable != o.tcpPawEnable)
            {
                return false;
            }
            if (this.tcpRttAlgoEnable != o.tcpRttAlgoEnable)
            {
                return false;
            }
            if (this.tcpUsePeerMss != o.tcpUsePeerMss)
            {
                return false;
            }
            if (this.tcpPermitSack != o.tcpPermitSack)
            {
                return false;
            }
            if (this.tcpSendSack != o.tcpSendSack)
            {
                return false;
            }
            if (this.tcpFastRetransmit != o.tcpFastRetransmit)
            {
                return false;
            }
            return true;
        }

        #endregion IBAObjectClass Functions
    }
}
