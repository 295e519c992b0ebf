/*
 * Holds three 32-bit unsigned request values and one float, and converts them to and from a
 * big-endian wire record and a JSON object. PackWireBytes writes a 4-byte size header followed by
 * the four fields, 20 bytes in all. UnpackWireBytes reads the same layout back and checks each
 * field against the end the header announces. ToJson and FromJson use the same four key names, so
 * one's output is the other's input, and ValueEquals compares the fields one by one. The only
 * state is the four fields, so these calls may come in any order.
 */
using System;
using System.Text;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.DSP
{
    public sealed class autoTuneSystemParametersRequestPayload
       : IBAWireStructMarshalingClass
       , IBAJsonClass
       , IBAObjectClass
    {
        /// <summary>
        /// The four fields go on the wire in this declaration order, each 4 bytes, after the size
        /// header.
        /// </summary>
        private uint atMsgType;
        private uint numWords;
        private float latency;
        private uint unused;

        /// <summary>
        /// Every field starts at zero; a wire record that ends early leaves the fields it lacks at
        /// these values on a fresh object.
        /// </summary>
        public autoTuneSystemParametersRequestPayload()
        {
            this.atMsgType = 0;
            this.numWords = 0;
            this.latency = 0;
            this.unused = 0;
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
        public float Latency
        {
            get { return latency; }
            set { latency = value; }
        }
        public uint Unused
        {
            get { return unused; }
            set { unused = value; }
        }

        /// <summary>
        /// A 4-byte header plus four 4-byte fields gives 4 + 4 × 4 = 20, which the packer writes as
        /// the header bytes 00 00 00 14.
        /// </summary>
        public int WireByteSize
        {
            get
            {
               return 20;
            }
        }
        /// <summary>
        /// True because no field has a variable length, so WireByteSize is the same for every
        /// instance.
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
            return typeof(autoTuneSystemParametersRequestPayload);
        }
        public object AsValue()
        {
            return (this);
        }
        /// <summary>
        /// Decodes from offset 0 with the whole array as the limit; the advanced index is thrown
        /// away.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __current_wire_index = 0;
            return UnpackWireBytes(__wireBytes, ref __current_wire_index, __wireBytes.Length);
        }
        /// <summary>
        /// Reads one record from __index without passing __indexLimit. On success __index moves on
        /// by the header's size, not by the bytes actually read, so any extra bytes inside the
        /// record are skipped. On failure __index is left where it was, but fields decoded before
        /// the failure keep their new values.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            bool __retVal = true;
            int __struct_sz = 0;
            // Fewer than 4 bytes left for the header fails at once.
            if (__currentIndex + 4 <= __indexLimit)
            {
                // The header is big-endian; a first byte of 0x80 or more makes this int negative,
                // which the next check rejects.
                __struct_sz = (__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) |
                (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3];
                __currentIndex += 4;
                // A size of 4 or less holds no fields, and a size that runs past the limit means
                // the record is incomplete.
                if ((__struct_sz <= 4) || ((__index + __struct_sz) > __indexLimit))
                {
                    return false;
                }
                // From here on the limit is the record's own end, so no field is ever read from
                // bytes that belong to whatever follows it.
                __indexLimit = __index + __struct_sz;
                // When a field does not fit, the result depends on whether the record ends exactly
                // at that field boundary. A record that stops cleanly is accepted and leaves the
                // later fields unchanged; 1 to 3 stray bytes make it fail. Example: a header of 12
                // reads atMsgType and numWords, finds 12 == 12, and returns true.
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
                            // The float is stored most significant byte first; it is copied in
                            // reverse into the order BitConverter reads on a little-endian host.
                            byte[] __conv_nr_array_bytes = new byte[4];
                            __conv_nr_array_bytes[0] = __wireBytes[__currentIndex + 3];
                            __conv_nr_array_bytes[1] = __wireBytes[__currentIndex + 2];
                            __conv_nr_array_bytes[2] = __wireBytes[__currentIndex + 1];
                            __conv_nr_array_bytes[3] = __wireBytes[__currentIndex + 0];
                            latency = BitConverter.ToSingle(__conv_nr_array_bytes, 0);
                            __currentIndex += 4;
                            if (__currentIndex + 4 <= __indexLimit)
                            {
                                unused = (uint)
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
        /// Allocates exactly WireByteSize bytes and packs into them from offset 0.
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
        /// Writes the record at __index and advances it by 20; the destination needs 20 free bytes
        /// from __index, or an IndexOutOfRangeException stops the write part way through.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, this.WireByteSize);
        }
        /// <summary>
        /// Writes the given size as the header and then each field, most significant byte first.
        /// Each uint is cast to int before the shift, and the byte cast keeps only the low 8 bits,
        /// so the bytes match an unsigned shift.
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
            // GetBytes yields the host's byte order, and taking indices 3 down to 0 writes the
            // float in the same reversed order that UnpackWireBytes undoes.
            byte[] __bconv_latency = BitConverter.GetBytes(latency);
            __destination[__index++] = __bconv_latency[3];
            __destination[__index++] = __bconv_latency[2];
            __destination[__index++] = __bconv_latency[1];
            __destination[__index++] = __bconv_latency[0];
            __destination[__index++] = (byte)((int)unused >> 24);
            __destination[__index++] = (byte)((int)unused >> 16);
            __destination[__index++] = (byte)((int)unused >> 8);
            __destination[__index++] = (byte)unused;
        }

        public JsonNode ToJson()
        {
            return new JsonObject
            {
               { "atMsgType", atMsgType },
               { "numWords", numWords },
               { "latency", latency },
               { "unused", unused },
            };
        }
        /// <summary>
        /// Reads the four keys ToJson writes. A missing key or a value that does not fit its type
        /// makes the conversion throw, and any fields set before that keep their new values.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            atMsgType = (uint)jvalue["atMsgType"];
            numWords = (uint)jvalue["numWords"];
            latency = (float)(float)jvalue["latency"];
            unused = (uint)jvalue["unused"];
        }

        /// <summary>
        /// Returns false for null. Any other object is cast to this type, so a different payload
        /// type throws InvalidCastException. Latency is compared with !=, so NaN never equals NaN,
        /// while 0 and -0 count as equal.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) return false;
            autoTuneSystemParametersRequestPayload __other = (autoTuneSystemParametersRequestPayload)__otherObj;
            if (atMsgType != __other.atMsgType) return false;
            if (numWords != __other.numWords) return false;
            if (latency != __other.latency) return false;
            if (unused != __other.unused) return false;
            return true;
        }
    }

}
