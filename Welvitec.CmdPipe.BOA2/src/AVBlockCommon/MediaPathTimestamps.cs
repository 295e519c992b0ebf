using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.AVBlockCommon
{
    /// <summary>
    /// Ingress and egress timestamps for a media path, in microseconds, as signed 32-bit values.
    /// Its fixed wire form is a 4-byte length plus two 4-byte big-endian fields.
    /// </summary>
    public sealed class MediaPathTimestamps : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        public MediaPathTimestamps()
        {
            this.ingressTimestampInUs = 0;
            this.egressTimestampInUs = 0;
        }

        private int ingressTimestampInUs;
        private int egressTimestampInUs;

        public int IngressTimestampInUs { get { return this.ingressTimestampInUs; } set { this.ingressTimestampInUs = value; } }
        public int EgressTimestampInUs { get { return this.egressTimestampInUs; } set { this.egressTimestampInUs = value; } }

        #region IBAWireStructMarshalingClass
        /// <summary>
        /// Wire size in bytes.
        /// </summary>
        public int WireByteSize { get { return 12; } }
        /// <summary>
        /// The size is always 12: a 4-byte length plus 2 fields of 4 bytes each.
        /// </summary>
        public bool SizeIsConstant { get { return true; } }

        public Type ValueType()
        {
            return typeof(MediaPathTimestamps);
        }

        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Initializes the struct from a byte buffer.
        /// </summary>
        /// <param name="__wireBytes">The packed byte stream.</param>
        /// <returns>True if successful.</returns>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            // The whole array is treated as one struct, so the limit is the array length.
            int v = 0;
            return UnpackWireBytes(__wireBytes, ref v, __wireBytes.Length);
        }
        /// <summary>
        /// Initializes the struct from a byte buffer.
        /// </summary>
        /// <param name="__wireBytes">The packed byte stream.</param>
        /// <param name="__index">Index of the first byte to convert, updated to one after the last byte to convert.</param>
        /// <returns>True if successful.</returns>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int v = __index;
            int l=0;              // length of the whole struct, as read from the stream.
            bool res = v + 4 <= __indexLimit;   // there must be enough wire bytes for a length.

            if (res)
            {
                // read the length of the whole struct.
                l = (int)((((uint)__wireBytes[v]) << 24) + (((uint)__wireBytes[v + 1]) << 16) + (((uint)__wireBytes[v + 2]) << 8) + (((uint)__wireBytes[v + 3])));
                v += 4;                         // consume the length.
                // zero-length or too large structs are not allowed.
                if (l <= 4 || __index + l > __indexLimit) res = false;
                else res = __UnpackFields(__wireBytes, v, __index + l);    // unpack no further than the length of this struct.
            }
            // The index moves by the declared length, skipping any fields a newer peer adds.
            if (res) __index = __index + l;         // update the counter.
            return res;
        }

        private bool __UnpackFields(byte[] __wireBytes, int v, int __indexLimit)
        {
            // If the struct ends exactly here the unpack succeeds. A partial field of 1 to 3 bytes
            // makes it fail.
            if (v + 4 > __indexLimit) return v == __indexLimit;     // the struct may end before this field.
            // The bytes are assembled as unsigned and then reinterpreted, so 0x80000000 comes back
            // as int.MinValue rather than overflowing.
            ingressTimestampInUs = (int)((((uint)__wireBytes[v]) << 24) + (((uint)__wireBytes[v + 1]) << 16) + (((uint)__wireBytes[v + 2]) << 8) + (((uint)__wireBytes[v + 3])));
            v += 4;                         // consume the wire bytes.

            if (v + 4 > __indexLimit) return v == __indexLimit;     // the struct may end before this field.
            egressTimestampInUs = (int)((((uint)__wireBytes[v]) << 24) + (((uint)__wireBytes[v + 1]) << 16) + (((uint)__wireBytes[v + 2]) << 8) + (((uint)__wireBytes[v + 3])));
            v += 4;                         // consume the wire bytes.

            // if there are more fields, they are to be ignored (since we are in the "new" version of this struct).
            return true;
        }
        /// <summary>
        /// Serialize the whole struct as a byte buffer.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int __structSize_ = WireByteSize;
            byte[] __destination = new byte[__structSize_];
            int __index = 0;
            PackWireBytes(__destination, ref __index, __structSize_);
            return __destination;
        }

        /// <summary>
        /// Serialize the whole struct as a byte buffer.
        /// </summary>
        /// <param name="__destination">Output byte array.</param>
        /// <param name="__index">Index of the first byte result; updated to next byte.</param>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            // The caller must leave 12 bytes free from __index onward. No bounds check is made
            // before writing.
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)((__structSize >> 24) & 0xFF);
            __destination[__index++] = (byte)((__structSize >> 16) & 0xFF);
            __destination[__index++] = (byte)((__structSize >> 8) & 0xFF);
            __destination[__index++] = (byte)(__structSize & 0xFF);
            __destination[__index++] = (byte)((this.ingressTimestampInUs >> 24) & 0xFF);
            __destination[__index++] = (byte)((this.ingressTimestampInUs >> 16) & 0xFF);
            __destination[__index++] = (byte)((this.ingressTimestampInUs >> 8) & 0xFF);
            __destination[__index++] = (byte)(this.ingressTimestampInUs & 0xFF);
            __destination[__index++] = (byte)((this.egressTimestampInUs >> 24) & 0xFF);
            __destination[__index++] = (byte)((this.egressTimestampInUs >> 16) & 0xFF);
            __destination[__index++] = (byte)((this.egressTimestampInUs >> 8) & 0xFF);
            __destination[__index++] = (byte)(this.egressTimestampInUs & 0xFF);
        }

        #endregion
        #region IBAJsonClass

        /// <summary>
        /// Serialize the struct into a Json Node.
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject
            {
                {"ingressTimestampInUs", this.ingressTimestampInUs},
                {"egressTimestampInUs", this.egressTimestampInUs},
            };
        }

        /// <summary>
        /// Serialize the struct from a Json Node.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            // Both keys must be present and must be numbers that fit in an int, otherwise the cast
            // throws.
            this.ingressTimestampInUs = (int)jvalue["ingressTimestampInUs"];
            this.egressTimestampInUs = (int)jvalue["egressTimestampInUs"];
        }

        #endregion
        #region IBAObjectClass

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) return false;
            // Passing another struct type throws InvalidCastException instead of returning false.
            MediaPathTimestamps __other = (MediaPathTimestamps)__otherObj;
            if (this.ingressTimestampInUs != __other.ingressTimestampInUs) return false;
            if (this.egressTimestampInUs != __other.egressTimestampInUs) return false;
            return true;
        }
        #endregion
    }
}
