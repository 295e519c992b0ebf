/*
 * Holds one card's network counters (received and sent frame counts, an elapsed-time text and two
 * seconds counters) and converts them to and from a size-prefixed, big-endian wire block and a
 * JSON object. Packing writes a four-byte total size followed by the members in a fixed order, and
 * unpacking reads them back in that same order, so WireByteSize, both pack and unpack paths must
 * change together. The elapsed-time string is the only variable-length member, which is why the
 * size is computed from the current text rather than being constant. JSON conversion and
 * ValueEquals work on the same five fields, independently of the wire form.
 */
using System;
using System.Text;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.VoIPCommon
{
    public sealed class PerCardNetworkStat : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private uint rxFrames;
        private uint txFrames;
        /// <summary>
        /// Must be non-null whenever WireByteSize or packing runs, since both pass it to
        /// Encoding.UTF8.GetBytes.
        /// </summary>
        private string elapsedTime;
        private uint timeInSeconds;
        private uint timeInSecondsUTC;
        /// <summary>
        /// Members missing from a short wire block keep their current values during unpacking,
        /// which on a new instance are these defaults.
        /// </summary>
        public PerCardNetworkStat()
        {
            this.rxFrames = 0;
            this.txFrames = 0;
            this.elapsedTime = string.Empty;
            this.timeInSeconds = 0;
            this.timeInSecondsUTC = 0;
        }
        public uint RxFrames
        {
            get { return this.rxFrames;  }
            set { this.rxFrames = value; }
        }
        public uint TxFrames
        {
            get { return this.txFrames;  }
            set { this.txFrames = value; }
        }
        public string ElapsedTime
        {
            get { return this.elapsedTime;  }
            set { this.elapsedTime = value; }
        }
        public uint TimeInSeconds
        {
            get { return this.timeInSeconds;  }
            set { this.timeInSeconds = value; }
        }
        public uint TimeInSecondsUTC
        {
            get { return this.timeInSecondsUTC;  }
            set { this.timeInSecondsUTC = value; }
        }
        /// <summary>
        /// Sixteen bytes for the four uint members plus four for the size header make the fixed 20;
        /// the string adds its four-byte length, its UTF-8 bytes and one terminating zero byte. For
        /// example, "1:05" gives 20 + 4 + 1 + 4 = 29.
        /// </summary>
        public int WireByteSize
        {
            get
            {
                int __size = 20;
                __size += Encoding.UTF8.GetBytes(this.elapsedTime).Length + 1 + 4;
                return __size;
            }
        }
        /// <summary>
        /// False because the packed length depends on the UTF-8 length of elapsedTime.
        /// </summary>
        public bool SizeIsConstant
        {
            get { return false; }
        }
        public Type ValueType()
        {
            return typeof(PerCardNetworkStat);
        }
        /// <summary>
        /// Returns this instance itself, so changes made through the result change this object.
        /// </summary>
        public object AsValue()
        {
            return (object)this;
        }
        /// <summary>
        /// Treats the whole array as one struct starting at offset 0; bytes beyond the declared
        /// struct size are ignored.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }
        /// <summary>
        /// On success __index moves forward by the declared struct size rather than by the bytes
        /// actually read, so unknown trailing bytes inside the block are skipped. On failure
        /// __index is left unchanged, but members read before the failure keep their new values.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __idx = __index;
            int __structSize = 0;
            bool __ret = true;

            // -- validate and extract the struct's size ---

            if ((__idx + 4) > __indexLimit) {
                
                __ret = false;
                goto __complete;
            }

            // Big-endian; if the first byte is 0x80 or above the result is negative and the size
            // check below rejects it.
            __structSize = (__wireBytes[__idx++] << 24) +
                           (__wireBytes[__idx++] << 16) +
                           (__wireBytes[__idx++] << 8) +
                           (__wireBytes[__idx++]);

            // The struct needs some space for content.
            //  
            if ((__structSize <= 4) ||
                ((__index + __structSize) > __indexLimit))
            {
                __ret = false;
                goto __complete;
            }
            
            // Readjust the index limit to the end of the struct.
            //          
            __indexLimit = __index + __structSize;

            // -- unpack the members of the struct -----------

            // BA_Type[56:9] : uint32_t rxFrames
            if (__idx + 4 > __indexLimit)
            {
                // A block that ends exactly at a member boundary is accepted and the remaining
                // members keep their current values; one to three leftover bytes make it fail.
                __ret = (__idx == __indexLimit);
                goto __complete;
            }
            rxFrames = (uint)((__wireBytes[__idx++] << 24) +
                                 (__wireBytes[__idx++] << 16) +
                                 (__wireBytes[__idx++] << 8) +
                                 (__wireBytes[__idx++]));

            // BA_Type[56:10] : uint32_t txFrames
            if (__idx + 4 > __indexLimit)
            {
                __ret = (__idx == __indexLimit);
                goto __complete;
            }
            txFrames = (uint)((__wireBytes[__idx++] << 24) +
                                 (__wireBytes[__idx++] << 16) +
                                 (__wireBytes[__idx++] << 8) +
                                 (__wireBytes[__idx++]));

            // BA_Type[56:11] : std::string elapsedTime
            if (__idx + 4 > __indexLimit) {
                __ret = (__idx == __indexLimit);
                goto __complete;
            }
            // The length counts the terminating zero byte that packing appends.
            uint __strLen = (uint)((__wireBytes[__idx++] << 24) +
                                 (__wireBytes[__idx++] << 16) +
                                 (__wireBytes[__idx++] << 8) +
                                 (__wireBytes[__idx++]));
            // int plus uint is evaluated as long here, so a very large length cannot wrap around
            // and pass the check.
            if ((__idx + __strLen) > __indexLimit) {
                __ret = false;
                goto __complete;
            }
            // A packed "abc" carries length 4, so 3 bytes are decoded and the zero is dropped; a
            // length of 0 or 1 gives an empty string.
            if (__strLen > 1) {
                elapsedTime = Encoding.UTF8.GetString(__wireBytes, __idx, (int)(__strLen - 1));
            } else {
                elapsedTime = String.Empty;
            }
            // Skips the terminator too, so the next member starts right after the zero byte.
            __idx += (int)__strLen;

            // BA_Type[56:12] : uint32_t timeInSeconds
            if (__idx + 4 > __indexLimit)
            {
                __ret = (__idx == __indexLimit);
                goto __complete;
            }
            timeInSeconds = (uint)((__wireBytes[__idx++] << 24) +
                                 (__wireBytes[__idx++] << 16) +
                                 (__wireBytes[__idx++] << 8) +
                                 (__wireBytes[__idx++]));
            
            

            // BA_Type[56:13] : uint32_t timeInSecondsUTC
            if (__idx + 4 > __indexLimit)
            {
                __ret = (__idx == __indexLimit);
                goto __complete;
            }
            timeInSecondsUTC = (uint)((__wireBytes[__idx++] << 24) +
                                 (__wireBytes[__idx++] << 16) +
                                 (__wireBytes[__idx++] << 8) +
                                 (__wireBytes[__idx++]));
            
        // Only a successful unpack advances the caller's index, which lets an enclosing struct
        // continue after this block.
        __complete:
            if (__ret)
                __index += __structSize;

            return __ret;
        }
        /// <summary>
        /// Reads WireByteSize once and allocates exactly that many bytes, so the result holds one
        /// complete block.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;

            byte[] __destination = new byte[__structSize];
            int __index = 0;
            
            PackWireBytes(__destination, ref __index, __structSize);

            return __destination;
        }
        /// <summary>
        /// The caller must leave WireByteSize bytes free from __index; nothing is bounds-checked,
        /// so a shorter buffer throws partway. __index ends just past the block.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }
        /// <summary>
        /// The header written here is taken on trust by the unpacker, so __structSize must equal
        /// the bytes this method writes, as WireByteSize does.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // write the struct size into the byte-buffer
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;

            // BA_Type[56:9] : uint32_t rxFrames
            __destination[__index++] = (byte)(rxFrames >> 24);
            __destination[__index++] = (byte)(rxFrames >> 16);
            __destination[__index++] = (byte)(rxFrames >> 8);
            __destination[__index++] = (byte)rxFrames;
            
            // BA_Type[56:10] : uint32_t txFrames
            __destination[__index++] = (byte)(txFrames >> 24);
            __destination[__index++] = (byte)(txFrames >> 16);
            __destination[__index++] = (byte)(txFrames >> 8);
            __destination[__index++] = (byte)txFrames;
            
            // BA_Type[56:11] : std::string elapsedTime
            byte[] __strBuf = Encoding.UTF8.GetBytes(elapsedTime);
            // Adds one for the zero terminator written below; "abc" is sent as length 4, its three
            // bytes, then 0.
            int __strLen = __strBuf.Length + 1;
            __destination[__index++] = (byte)(__strLen >> 24);
            __destination[__index++] = (byte)(__strLen >> 16);
            __destination[__index++] = (byte)(__strLen >> 8);
            __destination[__index++] = (byte)__strLen;
            __strBuf.CopyTo(__destination, __index);
            __index += __strBuf.Length;
            __destination[__index++] = 0;
            
            // BA_Type[56:12] : uint32_t timeInSeconds
            __destination[__index++] = (byte)(timeInSeconds >> 24);
            __destination[__index++] = (byte)(timeInSeconds >> 16);
            __destination[__index++] = (byte)(timeInSeconds >> 8);
            __destination[__index++] = (byte)timeInSeconds;
            
            // BA_Type[56:13] : uint32_t timeInSecondsUTC
            __destination[__index++] = (byte)(timeInSecondsUTC >> 24);
            __destination[__index++] = (byte)(timeInSecondsUTC >> 16);
            __destination[__index++] = (byte)(timeInSecondsUTC >> 8);
            __destination[__index++] = (byte)timeInSecondsUTC;
            
        }
        public JsonNode ToJson()
        {
            // Numbers stay JSON numbers and the keys match the field names that FromJson reads
            // back.
            JsonNode __jstruct = new JsonObject {
                { "rxFrames", this.rxFrames },
                { "txFrames", this.txFrames },
                { "elapsedTime", this.elapsedTime },
                { "timeInSeconds", this.timeInSeconds },
                { "timeInSecondsUTC", this.timeInSecondsUTC },
            };
            return __jstruct;
        }
        /// <summary>
        /// Fields are assigned in order, so a missing or wrongly typed numeric key throws after
        /// earlier fields were already updated. An absent elapsedTime key yields null, which must
        /// be replaced before sizing or packing.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            rxFrames = (uint)jvalue["rxFrames"];
            txFrames = (uint)jvalue["txFrames"];
            elapsedTime = (string)jvalue["elapsedTime"];
            timeInSeconds = (uint)jvalue["timeInSeconds"];
            timeInSecondsUTC = (uint)jvalue["timeInSecondsUTC"];
        }
        /// <summary>
        /// Returns false for null; an object of another type makes the cast throw
        /// InvalidCastException. The string comparison is ordinal.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
                return false;

            PerCardNetworkStat __other = (PerCardNetworkStat)__otherObj;
            
            if (this.rxFrames != __other.rxFrames) 
                return false;
            if (this.txFrames != __other.txFrames) 
                return false;
            if (this.elapsedTime != __other.elapsedTime) 
                return false;
            if (this.timeInSeconds != __other.timeInSeconds) 
                return false;
            if (this.timeInSecondsUTC != __other.timeInSecondsUTC) 
                return false;
            
            return true;
        }
    }
}
