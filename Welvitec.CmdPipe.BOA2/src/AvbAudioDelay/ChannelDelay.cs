/*
 * Holds one routing entry of an input channel byte, an output channel byte and a 32-bit delay. It
 * converts that entry to and from a fixed 10-byte big-endian record, a JSON object and a value
 * comparison. The record is a 4-byte size prefix, one byte for each channel and 4 bytes for the
 * delay. Unpacking checks the prefix against the caller's limit, then reads each field only while
 * it fits, so fields past a clean end keep their current values.
 */
using System;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.AVBTypes;
using Welvitec.CmdPipe.BOA2.BlockInterface;

namespace Welvitec.CmdPipe.BOA2.AvbAudioDelay
{
    public sealed class ChannelDelay : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private byte inputChannel;
        public byte InputChannel
        {
            get
            {
                return inputChannel;
            }
            set
            {
                inputChannel = value;
            }
        }

        private byte outputChannel;
        public byte OutputChannel
        {
            get
            {
                return outputChannel;
            }
            set
            {
                outputChannel = value;
            }
        }

        /// <summary>
        /// Stored and sent as given, with no range enforced.
        /// </summary>
        private uint delayUs;
        public uint DelayUs
        {
            get
            {
                return delayUs;
            }
            set
            {
                delayUs = value;
            }
        }

        public ChannelDelay()
        {
            inputChannel = 0;
            outputChannel = 0;
            delayUs = 0;
        }

        public int WireByteSize
        {
            get
            {
                // A 4-byte prefix, one byte per channel and a 4-byte delay: 4 + 1 + 1 + 4 = 10.
                return 10;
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
            return typeof(ChannelDelay);
        }

        public object AsValue()
        {
            return this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Success advances __index by the declared size, and failure leaves it unchanged. Fields
        /// read before a failure keep their new values.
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
                // Rejects a size of 4 or less, a negative size, or one that reaches past the
                // limit.
                if (__structSize <= 4 || (__index + __structSize) > __indexLimit)
                {
                    __unpackWellFormed = false;
                }
                else
                {
                    __indexLimit = __index + __structSize;
                    // The single-byte fields use >= because one remaining byte is enough to read
                    // them, whereas the 4-byte delay below needs four.
                    if (__currentIndex >= __indexLimit)
                    {
                        __unpackWellFormed = __currentIndex == __indexLimit;
                    }
                    else
                    {
                        inputChannel = __wireBytes[__currentIndex++];
                        if (__currentIndex >= __indexLimit)
                        {
                            __unpackWellFormed = __currentIndex == __indexLimit;
                        }
                        else
                        {
                            outputChannel = __wireBytes[__currentIndex++];
                            if (__currentIndex + 4 > __indexLimit)
                            {
                                __unpackWellFormed = __currentIndex == __indexLimit;
                            }
                            else
                            {
                                // Big-endian: the bytes 00 00 05 DC give a delay of 1500.
                                delayUs = (uint)(__wireBytes[__currentIndex] << 24 |
                                    __wireBytes[__currentIndex + 1] << 16 |
                                    __wireBytes[__currentIndex + 2] << 8 |
                                    __wireBytes[__currentIndex + 3]);
                                __currentIndex += 4;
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
        /// Input 2, output 5 and a delay of 1500 pack as 00 00 00 0A 02 05 00 00 05 DC.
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
        /// The caller must leave 10 bytes free from __index, since nothing here checks.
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
            __destination[__index++] = inputChannel;
            __destination[__index++] = outputChannel;
            __destination[__index++] = (byte)(delayUs >> 24);
            __destination[__index++] = (byte)(delayUs >> 16);
            __destination[__index++] = (byte)(delayUs >> 8);
            __destination[__index++] = (byte)(delayUs);
        }

        public JsonNode ToJson()
        {
            return new JsonObject
            {
                {"inputChannel", inputChannel},
                {"outputChannel", outputChannel},
                {"delayUs", delayUs}
            };
        }

        /// <summary>
        /// All three keys must be present, and each value is cast straight to its field's type.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            inputChannel = (byte)jvalue["inputChannel"];
            outputChannel = (byte)jvalue["outputChannel"];
            delayUs = (uint)jvalue["delayUs"];
        }

        /// <summary>
        /// Throws InvalidCastException for an argument of another type. Two entries are equal only
        /// when both channels and the delay match.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }

            ChannelDelay asstruct = (ChannelDelay)__otherObj;

            if (this.inputChannel != asstruct.inputChannel)
            {
                return false;
            }
            if (this.outputChannel != asstruct.outputChannel)
            {
                return false;
            }
            if (this.delayUs != asstruct.delayUs)
            {
                return false;
            }
            return true;
        }
    }
}
