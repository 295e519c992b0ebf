/*
 * Holds three 32-bit unsigned request values and a float gain, and converts them to and from a
 * 20-byte big-endian wire record and a JSON object. The wire form is a 4-byte size header followed
 * by the fields in declaration order. PackWireBytes fills that layout and UnpackWireBytes reads it
 * back within the size the header gives. ToJson and FromJson share key names, and ValueEquals
 * checks the fields one at a time. No state exists apart from the four fields, so no call order is
 * required.
 */
using System;
using System.Text;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.DSP
{
    public sealed class autoTuneWriteAnalogInputGainRequestPayload
       : IBAWireStructMarshalingClass
       , IBAJsonClass
       , IBAObjectClass
    {
        /// <summary>
        /// Wire order after the header is atMsgType, numWords, inputChannel, then gain, each 4
        /// bytes.
        /// </summary>
        private uint atMsgType;
        private uint numWords;
        private uint inputChannel;
        private float gain;

        /// <summary>
        /// All fields start at zero, and a shorter wire record leaves the fields it omits at these
        /// values on a new instance.
        /// </summary>
        public autoTuneWriteAnalogInputGainRequestPayload()
        {
            this.atMsgType = 0;
            this.numWords = 0;
            this.inputChannel = 0;
            this.gain = 0;
        }

        public uint AtMsgType
        {
            get { return atMsgType; }
            set { atMsgType = value; }
        }
        public uint NumWords
        {
            get { return numWords; }
            set { numWords = value; }
        }
        public uint InputChannel
        {
            get { return inputChannel; }
            set { inputChannel = value; }
        }
        public float Gain
        {
            get { return gain; }
            set { gain = value; }
        }

        /// <summary>
        /// Size header plus four 4-byte fields: 4 + 16 = 20, written as 00 00 00 14.
        /// </summary>
        public int WireByteSize
        {
            get
            {
               return 20;
            }
        }
        /// <summary>
        /// True since every field has a fixed width.
        /// </summary>
        public bool SizeIsConstant
        {
            get
            {
                return true;
            }
        }

        public Type ValueType()
        {
            return typeof(autoTuneWriteAnalogInputGainRequestPayload);
        }
        public object AsValue()
        {
            return (this);
        }
        /// <summary>
        /// Treats the whole array as one record starting at offset 0; the index the overload
        /// advances is discarded.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __current_wire_index = 0;
            return UnpackWireBytes(__wireBytes, ref __current_wire_index, __wireBytes.Length);
        }
        /// <summary>
        /// Decodes one record at __index, bounded by __indexLimit, and on success moves __index
        /// past the header's full size, which also skips any bytes after gain inside the record. On
        /// failure __index does not move, though fields already decoded stay changed.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            bool __retVal = true;
            int __struct_sz = 0;
            // A header needs 4 bytes; with fewer the call fails immediately.
            if (__currentIndex + 4 <= __indexLimit)
            {
                // Big-endian size; a top byte of 0x80 or more gives a negative int that the
                // following check rejects.
                __struct_sz = (__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) |
                (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3];
                __currentIndex += 4;
                // Sizes of 4 or less contain no fields, and a size that goes past the limit means
                // the record is cut off.
                if ((__struct_sz <= 4) || ((__index + __struct_sz) > __indexLimit))
                {
                    return false;
                }
                // Narrowing the limit to the record's end keeps field reads inside this record.
                __indexLimit = __index + __struct_sz;
                // A field that does not fit ends decoding; the result is true only if the record
                // stops exactly on a field boundary. Example: header 16 reads three uints, gain
                // does not fit, 16 == 16 gives true and gain keeps its old value; header 18 gives
                // 16 != 18 and returns false.
                if (__currentIndex + 4 <= __indexLimit)
                {
                    atMsgType = (uint)
                    ((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) |
                    (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3]);
                    __currentIndex += 4;
                    if (__currentIndex + 4 <= __indexLimit)
                    {
                        numWords = (uint)
                        ((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) |
                        (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3]);
                        __currentIndex += 4;
                        if (__currentIndex + 4 <= __indexLimit)
                        {
                            inputChannel = (uint)
                            ((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) |
                            (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3]);
                            __currentIndex += 4;
                            // Gain is the last field, so a record of exactly 20 bytes ends here
                            // with all four fields read.
                            if (__currentIndex + 4 <= __indexLimit)
                            {
                                // Wire order is most significant byte first; reversing it into
                                // this buffer gives the order BitConverter reads on a
                                // little-endian host.
                                byte[] __conv_nr_array_bytes = new byte[4];
                                __conv_nr_array_bytes[0] = __wireBytes[__currentIndex + 3];
                                __conv_nr_array_bytes[1] = __wireBytes[__currentIndex + 2];
                                __conv_nr_array_bytes[2] = __wireBytes[__currentIndex + 1];
                                __conv_nr_array_bytes[3] = __wireBytes[__currentIndex + 0];
                                gain = BitConverter.ToSingle(__conv_nr_array_bytes, 0);
                                __currentIndex += 4;
                            } else { __retVal = (__currentIndex == __indexLimit); }
                        } else { __retVal = (__currentIndex == __indexLimit); }
                    } else { __retVal = (__currentIndex == __indexLimit); }
                }
                else { __retVal = (__currentIndex == __indexLimit); }
            }
            else { return (false); }
            if (__retVal)
            {
                __index = __index + __struct_sz;
            }
            return (__retVal);
        }
        /// <summary>
        /// Returns a new array of exactly WireByteSize bytes holding the record.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int __struct_sz = this.WireByteSize;
            byte[] __wireBytes = new byte[__struct_sz];
            int __index = 0;
            PackWireBytes(__wireBytes, ref __index, __struct_sz);
            return (__wireBytes);
        }
        /// <summary>
        /// Writes 20 bytes starting at __index and advances it by 20; the destination must have
        /// that much room, or an IndexOutOfRangeException stops the write part way.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, this.WireByteSize);
        }
        /// <summary>
        /// Header and uint fields are written most significant byte first; casting to int before
        /// shifting does not change the bytes, because the byte cast keeps only the low 8 bits.
        /// </summary>
        void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)((int)__structSize >> 24);
            __destination[__index++] = (byte)((int)__structSize >> 16);
            __destination[__index++] = (byte)((int)__structSize >> 8);
            __destination[__index++] = (byte)__structSize;
            __destination[__index++] = (byte)((int)atMsgType >> 24);
            __destination[__index++] = (byte)((int)atMsgType >> 16);
            __destination[__index++] = (byte)((int)atMsgType >> 8);
            __destination[__index++] = (byte)atMsgType;
            __destination[__index++] = (byte)((int)numWords >> 24);
            __destination[__index++] = (byte)((int)numWords >> 16);
            __destination[__index++] = (byte)((int)numWords >> 8);
            __destination[__index++] = (byte)numWords;
            __destination[__index++] = (byte)((int)inputChannel >> 24);
            __destination[__index++] = (byte)((int)inputChannel >> 16);
            __destination[__index++] = (byte)((int)inputChannel >> 8);
            __destination[__index++] = (byte)inputChannel;
            // Bytes from GetBytes are written from index 3 down to 0, the reverse that
            // UnpackWireBytes undoes when it reads gain.
            byte[] __bconv_gain = BitConverter.GetBytes(gain);
            __destination[__index++] = __bconv_gain[3];
            __destination[__index++] = __bconv_gain[2];
            __destination[__index++] = __bconv_gain[1];
            __destination[__index++] = __bconv_gain[0];
        }

        public JsonNode ToJson()
        {
            return new JsonObject
            {
               { "atMsgType", atMsgType },
               { "numWords", numWords },
               { "inputChannel", inputChannel },
               { "gain", gain },
            };
        }
        /// <summary>
        /// Expects the keys ToJson produces. A missing or out-of-range value throws during
        /// conversion, after any earlier fields have already been overwritten.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            atMsgType = (uint)jvalue["atMsgType"];
            numWords = (uint)jvalue["numWords"];
            inputChannel = (uint)jvalue["inputChannel"];
            gain = (float)(float)jvalue["gain"];
        }

        /// <summary>
        /// Null yields false, and a non-matching type throws InvalidCastException at the cast. Gain
        /// uses float !=, so NaN gains never compare equal, and 0 equals -0.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) return false;
            autoTuneWriteAnalogInputGainRequestPayload __other = (autoTuneWriteAnalogInputGainRequestPayload)__otherObj;
            if (atMsgType != __other.atMsgType) return false;
            if (numWords != __other.numWords) return false;
            if (inputChannel != __other.inputChannel) return false;
            if (gain != __other.gain) return false;
            return true;
        }
    }

}
