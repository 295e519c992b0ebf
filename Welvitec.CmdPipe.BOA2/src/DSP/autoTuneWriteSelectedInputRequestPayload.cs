/*
 * Holds four 32-bit unsigned request values and converts them to and from a 20-byte big-endian
 * wire record and a JSON object. The wire form starts with a 4-byte size header, then the fields
 * in declaration order. PackWireBytes and UnpackWireBytes write and read that layout, with every
 * field handled the same way since all are uints. ToJson and FromJson share key names, and
 * ValueEquals checks each field. Nothing outside the fields is shared, so calls may come in any
 * order.
 */
using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.DSP
{
    public sealed class autoTuneWriteSelectedInputRequestPayload
       : IBAWireStructMarshalingClass
       , IBAJsonClass
       , IBAObjectClass
    {
        /// <summary>
        /// On the wire these follow the size header in this order, each 4 bytes, most significant
        /// byte first.
        /// </summary>
        private uint atMsgType;
        private uint numWords;
        private uint inputChannel;
        private uint micType;

        /// <summary>
        /// Zero is the starting value of every field and stays in place for any field a shorter
        /// wire record omits.
        /// </summary>
        public autoTuneWriteSelectedInputRequestPayload()
        {
            this.atMsgType = 0;
            this.numWords = 0;
            this.inputChannel = 0;
            this.micType = 0;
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
        public uint MicType
        {
            get { return micType; }
            set { micType = value; }
        }

        /// <summary>
        /// Four 4-byte fields plus the 4-byte header: 4 + 16 = 20, written as header bytes 00 00 00
        /// 14.
        /// </summary>
        public int WireByteSize
        {
            get
            {
               return 20;
            }
        }
        /// <summary>
        /// Always true, since no field varies in length.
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
            return typeof(autoTuneWriteSelectedInputRequestPayload);
        }
        public object AsValue()
        {
            return (this);
        }
        /// <summary>
        /// Decodes from offset 0 with the array length as the limit; the advanced index is
        /// discarded.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __current_wire_index = 0;
            return UnpackWireBytes(__wireBytes, ref __current_wire_index, __wireBytes.Length);
        }
        /// <summary>
        /// Decodes one record at __index within __indexLimit. On success __index moves by the
        /// header's size, which skips any bytes after micType inside the record. On failure __index
        /// does not move, but fields already decoded keep their new values.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            bool __retVal = true;
            int __struct_sz = 0;
            // Less than 4 bytes for the header is an immediate failure.
            if (__currentIndex + 4 <= __indexLimit)
            {
                // Big-endian size; a first byte of 0x80 or more makes it negative, and the check
                // below rejects it.
                __struct_sz = (__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) |
                (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3];
                __currentIndex += 4;
                // A size of 4 or less has no fields, and a size past the limit means the record is
                // incomplete.
                if ((__struct_sz <= 4) || ((__index + __struct_sz) > __indexLimit))
                {
                    return false;
                }
                // The limit becomes the record's end, so reads cannot run into the next record.
                __indexLimit = __index + __struct_sz;
                // If a field does not fit, the result is true only when the record ends exactly
                // before it, and the later fields keep their old values. Example: header 8 reads
                // only atMsgType and returns true; header 10 leaves 8 != 10 and returns false.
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
                            if (__currentIndex + 4 <= __indexLimit)
                            {
                                micType = (uint)
                                ((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) |
                                (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3]);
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
        /// Creates a buffer of exactly 20 bytes and packs the record into it from offset 0.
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
        /// Writes 20 bytes at __index and advances it by 20; with less room an
        /// IndexOutOfRangeException stops the write part way.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, this.WireByteSize);
        }
        /// <summary>
        /// Each value is cast to int before shifting, and the byte cast keeps only the low 8 bits,
        /// so values of 0x80000000 and above still come out as their unsigned big-endian bytes.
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
            __destination[__index++] = (byte)((int)micType >> 24);
            __destination[__index++] = (byte)((int)micType >> 16);
            __destination[__index++] = (byte)((int)micType >> 8);
            __destination[__index++] = (byte)micType;
        }

        public JsonNode ToJson()
        {
            return new JsonObject
            {
               { "atMsgType", atMsgType },
               { "numWords", numWords },
               { "inputChannel", inputChannel },
               { "micType", micType },
            };
        }
        /// <summary>
        /// Reads the four keys ToJson writes. A missing key or a value outside the uint range
        /// throws, after any earlier fields have already been set.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            atMsgType = (uint)jvalue["atMsgType"];
            numWords = (uint)jvalue["numWords"];
            inputChannel = (uint)jvalue["inputChannel"];
            micType = (uint)jvalue["micType"];
        }

        /// <summary>
        /// Null gives false. A payload of another type throws InvalidCastException at the cast
        /// instead of returning false.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) return false;
            autoTuneWriteSelectedInputRequestPayload __other = (autoTuneWriteSelectedInputRequestPayload)__otherObj;
            if (atMsgType != __other.atMsgType) return false;
            if (numWords != __other.numWords) return false;
            if (inputChannel != __other.inputChannel) return false;
            if (micType != __other.micType) return false;
            return true;
        }
    }

}
