/*
 * Carries four unsigned values: atMsgType, an input and an output channel index, and prePostEq. It
 * converts them to and from a size-prefixed big-endian record and a JSON object, and compares two
 * instances field by field. The wire record is a 4-byte length of 20 followed by the four fields
 * in declaration order. UnpackWireBytes reads that layout back, bounded by the length prefix, and
 * moves the caller's index past the whole record. The JSON keys are the field names, so ToJson
 * output feeds straight into FromJson.
 */
using System;
using System.Text.Json;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2;
using Welvitec.CmdPipe.BOA2.Tlv;
using Welvitec.CmdPipe.BOA2.Core;
using Welvitec.CmdPipe.BOA2.TTP;
using Welvitec.CmdPipe.BOA2.TTP.Core;
using Welvitec.CmdPipe.BOA2.TTP.Security;

namespace Welvitec.CmdPipe.BOA2.DSP
{
    public sealed class autoTuneReadFrequencyRespRequestPayload : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// The four fields in the order they occupy on the wire, 4 bytes each, most significant
        /// byte first.
        /// </summary>
        private uint atMsgType;
        private uint inputChannelIndex;
        private uint outputChannelIndex;
        private uint prePostEq;

        /// <summary>
        /// Zero start values; a shorter record unpacked into a fresh instance leaves its absent
        /// fields at zero.
        /// </summary>
        public autoTuneReadFrequencyRespRequestPayload()
        {
            atMsgType = (uint)0;
            inputChannelIndex = (uint)0;
            outputChannelIndex = (uint)0;
            prePostEq = (uint)0;
        }

        public uint AtMsgType
        {
            get { return atMsgType; }
            set { atMsgType = value; }
        }

        public uint InputChannelIndex
        {
            get { return inputChannelIndex; }
            set { inputChannelIndex = value; }
        }

        public uint OutputChannelIndex
        {
            get { return outputChannelIndex; }
            set { outputChannelIndex = value; }
        }

        public uint PrePostEq
        {
            get { return prePostEq; }
            set { prePostEq = value; }
        }

        /// <summary>
        /// A 4-byte length prefix plus four 4-byte fields, 4 + 4 * 4 = 20, which is also the value
        /// written into the prefix.
        /// </summary>
        public int WireByteSize
        {
            get { return 20; }
        }

        public bool SizeIsConstant
        {
            get { return true; }
        }

        public Type ValueType()
        {
            return typeof(autoTuneReadFrequencyRespRequestPayload);
        }

        public Object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Unpacks from offset 0 with the array length as the limit; the caller sees only the
        /// success flag.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Accepts a record at __index whose length prefix is more than 4 and fits before
        /// __indexLimit, then reads fields until the end the prefix marks. With a prefix of 12,
        /// atMsgType and inputChannelIndex are read, the other two fields keep their earlier
        /// values, and the call succeeds. A prefix of 10 fails because 2 bytes are left over after
        /// atMsgType, and a prefix above 20 reads all four fields and skips the rest.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;

            bool __ok = __currentIndex + 4 <= __indexLimit;

            if (__ok)
            {
                // A first byte of 0x80 or more makes this negative, which the size <= 4 test below
                // rejects.
                __structSize = (__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | (__wireBytes[__currentIndex + 3]);
                __currentIndex += 4;
                if (__structSize <= 4 || __index + __structSize > __indexLimit)
                {
                    __ok = false;
                }
                else
                {
                    // If struct size var does not match the number of bytes available for the struct, 
                    // limit buffer endpoint so it does not exceed the struct size var. 
                    __indexLimit = __index + __structSize;

                    // Fewer than 4 bytes left means the record ends here, and it succeeds only if
                    // no partial field remains.
                    if (__currentIndex + 4 > __indexLimit)
                    {
                        __ok = __currentIndex == __indexLimit;
                    }
                    else
                    {
                        atMsgType = (uint)(__wireBytes[__currentIndex] << 24) | (uint)(__wireBytes[__currentIndex + 1] << 16) | (uint)(__wireBytes[__currentIndex + 2] << 8) | (uint)(__wireBytes[__currentIndex + 3]);
                        __currentIndex += 4;
                        if (__currentIndex + 4 > __indexLimit)
                        {
                            __ok = __currentIndex == __indexLimit;
                        }
                        else
                        {
                            inputChannelIndex = (uint)(__wireBytes[__currentIndex] << 24) | (uint)(__wireBytes[__currentIndex + 1] << 16) | (uint)(__wireBytes[__currentIndex + 2] << 8) | (uint)(__wireBytes[__currentIndex + 3]);
                            __currentIndex += 4;
                            if (__currentIndex + 4 > __indexLimit)
                            {
                                __ok = __currentIndex == __indexLimit;
                            }
                            else
                            {
                                outputChannelIndex = (uint)(__wireBytes[__currentIndex] << 24) | (uint)(__wireBytes[__currentIndex + 1] << 16) | (uint)(__wireBytes[__currentIndex + 2] << 8) | (uint)(__wireBytes[__currentIndex + 3]);
                                __currentIndex += 4;
                                if (__currentIndex + 4 > __indexLimit)
                                {
                                    __ok = __currentIndex == __indexLimit;
                                }
                                else
                                {
                                    prePostEq = (uint)(__wireBytes[__currentIndex] << 24) | (uint)(__wireBytes[__currentIndex + 1] << 16) | (uint)(__wireBytes[__currentIndex + 2] << 8) | (uint)(__wireBytes[__currentIndex + 3]);
                                    __currentIndex += 4;
                                }
                            }
                        }
                    }
                }
            }

            if (__ok)
            {
                // Moves the index by the declared size whatever number of fields was read; on
                // failure the index stays put, although fields read before the failure keep their
                // new values.
                __index += __structSize;
            }
            return __ok;
        }

        /// <summary>
        /// Returns a new 20-byte array holding one complete record.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            byte[] __wireBytes = new byte[__structSize];
            int __index = 0;
            PackWireBytes(__wireBytes, ref __index, __structSize);
            return __wireBytes;
        }

        /// <summary>
        /// Writes the 20-byte record at __index and advances it by 20; the destination needs that
        /// much room from __index, or the writes throw IndexOutOfRangeException.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Writes the length prefix, then each field most significant byte first, mirroring the
        /// reads in UnpackWireBytes.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);

            __destination[__index++] = (byte)(atMsgType >> 24);
            __destination[__index++] = (byte)(atMsgType >> 16);
            __destination[__index++] = (byte)(atMsgType >> 8);
            __destination[__index++] = (byte)(atMsgType);
            __destination[__index++] = (byte)(inputChannelIndex >> 24);
            __destination[__index++] = (byte)(inputChannelIndex >> 16);
            __destination[__index++] = (byte)(inputChannelIndex >> 8);
            __destination[__index++] = (byte)(inputChannelIndex);
            __destination[__index++] = (byte)(outputChannelIndex >> 24);
            __destination[__index++] = (byte)(outputChannelIndex >> 16);
            __destination[__index++] = (byte)(outputChannelIndex >> 8);
            __destination[__index++] = (byte)(outputChannelIndex);
            __destination[__index++] = (byte)(prePostEq >> 24);
            __destination[__index++] = (byte)(prePostEq >> 16);
            __destination[__index++] = (byte)(prePostEq >> 8);
            __destination[__index++] = (byte)(prePostEq);
        }

        /// <summary>
        /// Produces one numeric property per field, keyed by the field name.
        /// </summary>
        public JsonNode ToJson()
        {
            JsonObject jo = new JsonObject();
            jo["atMsgType"] = (JsonNode)atMsgType;
            jo["inputChannelIndex"] = (JsonNode)inputChannelIndex;
            jo["outputChannelIndex"] = (JsonNode)outputChannelIndex;
            jo["prePostEq"] = (JsonNode)prePostEq;
            return jo;
        }

        /// <summary>
        /// Reads back the keys that ToJson writes, converting each with the explicit
        /// JsonNode-to-uint conversion.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            atMsgType = (uint)jvalue["atMsgType"];
            inputChannelIndex = (uint)jvalue["inputChannelIndex"];
            outputChannelIndex = (uint)jvalue["outputChannelIndex"];
            prePostEq = (uint)jvalue["prePostEq"];
        }

        /// <summary>
        /// Returns false for null or at the first field that differs; a non-null argument of
        /// another type fails the direct cast with InvalidCastException.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            autoTuneReadFrequencyRespRequestPayload __typedOther = (autoTuneReadFrequencyRespRequestPayload)(__otherObj);
            if (atMsgType != __typedOther.atMsgType)
            {
                return false;
            }
            if (inputChannelIndex != __typedOther.inputChannelIndex)
            {
                return false;
            }
            if (outputChannelIndex != __typedOther.outputChannelIndex)
            {
                return false;
            }
            if (prePostEq != __typedOther.prePostEq)
            {
                return false;
            }
            return true;
        }
    } // public class autoTuneReadFrequencyRespRequestPayload
} // namespace
