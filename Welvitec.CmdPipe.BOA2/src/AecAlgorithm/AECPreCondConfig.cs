/*
 * Holds a pre-conditioning pair, a float cutoff and an AecPreEmphasis value, and converts it
 * between a 12-byte length-prefixed big-endian wire form, a JSON object and the object itself.
 * Packing and unpacking follow the same size-prefix rules as AECMeters: a short struct may stop at
 * a field boundary, and the later fields are then left as they were. The enum travels as a 32-bit
 * integer on the wire and as its ToString text in JSON.
 */
namespace Welvitec.CmdPipe.BOA2.AecAlgorithm

{
    using System;
    using System.Text;
    using System.Text.Json;
    using System.Text.Json.Nodes;
    using Welvitec.CmdPipe.BOA2.AecAlgorithmCommon;

    public sealed class AECPreCondConfig : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass 
    {
        private float hPFCutoff;
        private AecPreEmphasis preEmphasisSlope;

        public AECPreCondConfig()
        {
            this.hPFCutoff = default;
            // The slope starts at INVALID_AECPREEMPHASIS. An instance that is never set, or that
            // is unpacked from a struct too short to carry the slope, still holds that member.
            this.preEmphasisSlope = AecPreEmphasis.INVALID_AECPREEMPHASIS;
        }

        public float HPFCutoff { get => this.hPFCutoff; set => this.hPFCutoff = value; }
        public AecPreEmphasis PreEmphasisSlope { get => this.preEmphasisSlope; set => this.preEmphasisSlope = value; }
        /// <summary>
        /// 12 bytes: the 4-byte size prefix, the 4-byte float and the enum as a 4-byte integer.
        /// PackWireBytes() therefore emits the prefix 00 00 00 0C.
        /// </summary>
        public int WireByteSize { get => 12; }
        public bool SizeIsConstant { get => true; }

        public Type ValueType()
        {
            return typeof(AECPreCondConfig);
        }

        public object AsValue()
        {
            return this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            var __index = 0;
            return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __savedStartIndex = __index;
            int __structSize = 0;
            var __status = (__index + 4) <= __indexLimit;

            if (__status)
            {
                __structSize = (((int)__wireBytes[__index]) << 24) | (((int)__wireBytes[__index + 1]) << 16) | (((int)__wireBytes[__index + 2]) << 8) | __wireBytes[__index + 3];
                __index += 4;
                if (__structSize <= 4 || (__savedStartIndex + __structSize) > __indexLimit)
                {
                    __index = __savedStartIndex;
                    return false;
                }
                __indexLimit = __savedStartIndex + __structSize; // Recompute the index limit to account for the ValueStructSize field.
                if ((__index + 4) > __indexLimit)
                {
                    __status = (__index == __indexLimit);
                }
                else
                {
                    var __bytes = new[] { __wireBytes[__index + 3], __wireBytes[__index + 2], __wireBytes[__index + 1], __wireBytes[__index] };
                    this.hPFCutoff = BitConverter.ToSingle(__bytes, 0);
                    __index += 4;
                    if ((__index + 4) > __indexLimit)
                    {
                        __status = (__index == __indexLimit);
                    }
                    else
                    {
                        // Any 32-bit value is cast straight to the enum, including one with no
                        // named member. For example, bytes 00 00 00 02 give the enum value 2.
                        this.preEmphasisSlope = (AecPreEmphasis)(((__wireBytes[__index] << 24) | (__wireBytes[__index + 1] << 16) | (__wireBytes[__index + 2] << 8) | __wireBytes[__index + 3]));
                        __index += 4;
                    }
                }
            }

            __index = __savedStartIndex;
            if (__status)
            {
                __index = __index + __structSize; // Recalculate the location of the next structure.
            }

            return __status;
        }
        public byte[] PackWireBytes()
        {
            int structSize = this.WireByteSize;
            var bytes = new byte[structSize];
            var __index = 0;
            this.PackWireBytes(bytes, ref __index, structSize);
            return bytes;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            this.PackWireBytes(__destination, ref __index, this.WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = ((byte)(__structSize >> 24));
            __destination[__index++] = ((byte)(__structSize >> 16));
            __destination[__index++] = ((byte)(__structSize >> 8));
            __destination[__index++] = ((byte)(__structSize));
            var tempvar12 = BitConverter.GetBytes(this.hPFCutoff);
            __destination[__index++] = tempvar12[3];
            __destination[__index++] = tempvar12[2];
            __destination[__index++] = tempvar12[1];
            __destination[__index++] = tempvar12[0];
            // Each byte is taken with >>> (unsigned shift) and masked to 8 bits, most significant
            // first, in the order the unpack step reads.
            __destination[__index++] = (byte)(((int)this.preEmphasisSlope >>> 24) & 0xff);
            __destination[__index++] = (byte)(((int)this.preEmphasisSlope >>> 16) & 0xff);
            __destination[__index++] = (byte)(((int)this.preEmphasisSlope >>> 8) & 0xff);
            __destination[__index++] = (byte)(((int)this.preEmphasisSlope >>> 0) & 0xff);
        }
        /// <summary>
        /// The slope is written as its ToString text, which is the member name for a defined value;
        /// FromJson parses that text back.
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject
            {
                {"hPFCutoff", this.hPFCutoff},
                {"preEmphasisSlope", this.preEmphasisSlope.ToString()},
            };

        }
        /// <summary>
        /// Enum.Parse here is case-sensitive and also accepts a numeric string. A name that matches
        /// no member throws, and hPFCutoff has already been assigned by then.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            this.hPFCutoff = (float)jvalue["hPFCutoff"];
            this.preEmphasisSlope = (AecPreEmphasis)Enum.Parse(typeof(AecPreEmphasis), (string)jvalue["preEmphasisSlope"].ToString());
        }

        /// <summary>
        /// Returns false for null. Any other argument is cast to AECPreCondConfig, so another class
        /// throws InvalidCastException, and the float is compared with !=, so a NaN cutoff never
        /// compares equal.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) return false;
            var __compareObj = (AECPreCondConfig)__otherObj;
            if (this.hPFCutoff != __compareObj.hPFCutoff) return false;
            if (this.preEmphasisSlope != __compareObj.preEmphasisSlope) return false;
            return true;
        }



    }
}
