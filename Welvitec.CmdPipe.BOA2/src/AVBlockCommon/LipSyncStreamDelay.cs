using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.AVBlockCommon
{
    /// <summary>
    /// Lip-sync delay for one stream port, in microseconds. Its fixed wire form is a 4-byte length
    /// followed by five 4-byte big-endian fields.
    /// </summary>
    public sealed class LipSyncStreamDelay : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        public LipSyncStreamDelay()
        {
            this.avChannel = 0;
            this.portType = AVPortType.INVALID_AVPORTTYPE;
            this.portIndex = 0;
            this.delayInUs = 0;
            this.pathLengthInUs = 0;
        }

        private uint avChannel;
        private AVPortType portType;
        private uint portIndex;
        private uint delayInUs;
        private int pathLengthInUs;

        public uint AvChannel { get { return this.avChannel; } set { this.avChannel = value; } }
        public AVPortType PortType { get { return this.portType; } set { this.portType = value; } }
        public uint PortIndex { get { return this.portIndex; } set { this.portIndex = value; } }
        public uint DelayInUs { get { return this.delayInUs; } set { this.delayInUs = value; } }
        public int PathLengthInUs { get { return this.pathLengthInUs; } set { this.pathLengthInUs = value; } }

        #region IBAWireStructMarshalingClass
        /// <summary>
        /// Wire size in bytes.
        /// </summary>
        public int WireByteSize { get { return 24; } }
        /// <summary>
        /// The size is always 24: a 4-byte length plus 5 fields of 4 bytes each.
        /// </summary>
        public bool SizeIsConstant { get { return true; } }

        public Type ValueType()
        {
            return typeof(LipSyncStreamDelay);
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
            // The index moves by the declared length, so any extra bytes a newer peer sends are
            // skipped along with the struct.
            if (res) __index = __index + l;         // update the counter.
            return res;
        }

        private bool __UnpackFields(byte[] __wireBytes, int v, int __indexLimit)
        {
            // If the struct ends exactly here the unpack succeeds. A partial field of 1 to 3 bytes
            // makes it fail.
            if (v + 4 > __indexLimit) return v == __indexLimit;     // the struct may end before this field.
            avChannel = (uint)((((uint)__wireBytes[v]) << 24) + (((uint)__wireBytes[v + 1]) << 16) + (((uint)__wireBytes[v + 2]) << 8) + (((uint)__wireBytes[v + 3])));
            v += 4;                         // consume the wire bytes.

            if (v + 4 > __indexLimit) return v == __indexLimit;     // the struct may end before this field.
            // The enum is cast without a range check, so unknown values pass through unchanged.
            portType = (AVPortType)((((uint)__wireBytes[v]) << 24) + (((uint)__wireBytes[v + 1]) << 16) + (((uint)__wireBytes[v + 2]) << 8) + (((uint)__wireBytes[v + 3])));
            v += 4;                         // consume the wire bytes.

            if (v + 4 > __indexLimit) return v == __indexLimit;     // the struct may end before this field.
            portIndex = (uint)((((uint)__wireBytes[v]) << 24) + (((uint)__wireBytes[v + 1]) << 16) + (((uint)__wireBytes[v + 2]) << 8) + (((uint)__wireBytes[v + 3])));
            v += 4;                         // consume the wire bytes.

            if (v + 4 > __indexLimit) return v == __indexLimit;     // the struct may end before this field.
            delayInUs = (uint)((((uint)__wireBytes[v]) << 24) + (((uint)__wireBytes[v + 1]) << 16) + (((uint)__wireBytes[v + 2]) << 8) + (((uint)__wireBytes[v + 3])));
            v += 4;                         // consume the wire bytes.

            if (v + 4 > __indexLimit) return v == __indexLimit;     // the struct may end before this field.
            // The value is reinterpreted as signed, so a wire value of 0xFFFFFFFF gives -1.
            pathLengthInUs = (int)((((uint)__wireBytes[v]) << 24) + (((uint)__wireBytes[v + 1]) << 16) + (((uint)__wireBytes[v + 2]) << 8) + (((uint)__wireBytes[v + 3])));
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
            // The caller must leave 24 bytes free from __index onward. No bounds check is made
            // before writing.
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)((__structSize >> 24) & 0xFF);
            __destination[__index++] = (byte)((__structSize >> 16) & 0xFF);
            __destination[__index++] = (byte)((__structSize >> 8) & 0xFF);
            __destination[__index++] = (byte)(__structSize & 0xFF);
            __destination[__index++] = (byte)((this.avChannel >> 24) & 0xFF);
            __destination[__index++] = (byte)((this.avChannel >> 16) & 0xFF);
            __destination[__index++] = (byte)((this.avChannel >> 8) & 0xFF);
            __destination[__index++] = (byte)(this.avChannel & 0xFF);
            __destination[__index++] = (byte)(((uint)this.portType >> 24) & 0xFF);
            __destination[__index++] = (byte)(((uint)this.portType >> 16) & 0xFF);
            __destination[__index++] = (byte)(((uint)this.portType >> 8) & 0xFF);
            __destination[__index++] = (byte)(((uint)this.portType) & 0xFF);
            __destination[__index++] = (byte)((this.portIndex >> 24) & 0xFF);
            __destination[__index++] = (byte)((this.portIndex >> 16) & 0xFF);
            __destination[__index++] = (byte)((this.portIndex >> 8) & 0xFF);
            __destination[__index++] = (byte)(this.portIndex & 0xFF);
            __destination[__index++] = (byte)((this.delayInUs >> 24) & 0xFF);
            __destination[__index++] = (byte)((this.delayInUs >> 16) & 0xFF);
            __destination[__index++] = (byte)((this.delayInUs >> 8) & 0xFF);
            __destination[__index++] = (byte)(this.delayInUs & 0xFF);
            // A negative value shifts arithmetically, but masking with 0xFF still produces its
            // two's-complement bytes. For example, -1 is written as FF FF FF FF.
            __destination[__index++] = (byte)((this.pathLengthInUs >> 24) & 0xFF);
            __destination[__index++] = (byte)((this.pathLengthInUs >> 16) & 0xFF);
            __destination[__index++] = (byte)((this.pathLengthInUs >> 8) & 0xFF);
            __destination[__index++] = (byte)(this.pathLengthInUs & 0xFF);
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
                {"avChannel", this.avChannel},
                {"portType", this.portType.ToString()},
                {"portIndex", this.portIndex},
                {"delayInUs", this.delayInUs},
                {"pathLengthInUs", this.pathLengthInUs},
            };
        }

        /// <summary>
        /// Serialize the struct from a Json Node.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            this.avChannel = (uint)jvalue["avChannel"];
            // The name must match an AVPortType member or be numeric, otherwise it throws. If a
            // key is missing the lookup is null and this call throws.
            this.portType = (AVPortType)Enum.Parse(typeof(AVPortType), jvalue["portType"].ToString());
            this.portIndex = (uint)jvalue["portIndex"];
            this.delayInUs = (uint)jvalue["delayInUs"];
            this.pathLengthInUs = (int)jvalue["pathLengthInUs"];
        }

        #endregion
        #region IBAObjectClass

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) return false;
            // Passing another struct type throws InvalidCastException instead of returning false.
            LipSyncStreamDelay __other = (LipSyncStreamDelay)__otherObj;
            if (this.avChannel != __other.avChannel) return false;
            if (this.portType != __other.portType) return false;
            if (this.portIndex != __other.portIndex) return false;
            if (this.delayInUs != __other.delayInUs) return false;
            if (this.pathLengthInUs != __other.pathLengthInUs) return false;
            return true;
        }
        #endregion
    }
}
