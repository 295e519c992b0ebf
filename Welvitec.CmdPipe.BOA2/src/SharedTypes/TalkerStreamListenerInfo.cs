/*
 * Holds an unsigned hash and an HDCP flag and converts them to and from a big-endian byte layout
 * and a JSON object. The wire form is a 4-byte length header that counts itself, then the hash,
 * then the flag stored as a 4-byte slot, 12 bytes in all. UnpackWireBytes checks the header before
 * it reads the fields in that order. Data that ends cleanly after the hash leaves hdcpEnable
 * unchanged. PackWireBytes writes the same layout back, and ToJson and FromJson use the field
 * names as keys.
 */
using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.SharedTypes
{
    public sealed class TalkerStreamListenerInfo : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private UInt32 hash;
        private Boolean hdcpEnable;

        public TalkerStreamListenerInfo
        (
            
        )
        {
            hash = 0;
            hdcpEnable = false;
        }

        public UInt32 Hash
        {
            get { return hash; }

            set { hash = value; }
        }

        public Boolean HdcpEnable
        {
            get { return hdcpEnable; }

            set { hdcpEnable = value; }
        }

        public Int32 WireByteSize
        {
            get
            {
                // The 4-byte header, 4 bytes of hash and a 4-byte slot for the flag.
                return 12;
            }
        }

        public Boolean SizeIsConstant
        {
            get { return true; }
        }

        public System.Type ValueType()
        {
            return typeof(TalkerStreamListenerInfo);
        }

        public object AsValue()
        {
            return this;
        }

        public Boolean UnpackWireBytes(Byte[] __wireBytes)
        {
            Int32 index = 0;

            // Reads from offset 0 with the array length as the limit.
            return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }

        public Boolean UnpackWireBytes(Byte[] __wireBytes, ref Int32 __index, Int32 __indexLimit)
        {
            Int32 __ix = __index;
            Int32 __size = 0;

            // The header must fit before anything is read; on failure the index is unchanged.
            Boolean success = __ix + 4 <= __indexLimit;

            if (success)
            {
                __size = (((__wireBytes[__ix] << 24) | (__wireBytes[__ix + 1] << 16)) | (__wireBytes[__ix + 2] << 8)) | __wireBytes[__ix + 3];
                __ix += 4;

                // A size of 4 or less, which includes the negative values a first byte of 0x80 or
                // more gives, is rejected. So is a size that runs past the limit.
                if ((__size <= 4) || (__index + __size) > __indexLimit)
                {
                    success = false;
                }
                else
                {
                    // The limit is cut to this struct's declared end for the field reads below.
                    __indexLimit = __index + __size;

                    // success == true
                    if ((__ix + 4) > __indexLimit)
                    {
                        // "hash"
                        success = (__ix == __indexLimit);
                    }
                    else
                    {
                        // The bytes are assembled as a signed int and cast to UInt32, keeping the
                        // bit pattern. FF FF FF FF becomes 4294967295.
                        hash = (UInt32)((((__wireBytes[__ix] << 24) | (__wireBytes[__ix + 1] << 16)) | (__wireBytes[__ix + 2] << 8)) | __wireBytes[__ix + 3]);
                        __ix += 4;

                        // success == true
                        if ((__ix + 4) > __indexLimit)
                        {
                            // "hdcpEnable"
                            success = (__ix == __indexLimit);
                        }
                        else
                        {
                            // The flag is true if any of the 4 bytes is nonzero.
                            hdcpEnable = (__wireBytes[__ix] != 0 || __wireBytes[__ix + 1] != 0 || __wireBytes[__ix + 2] != 0 || __wireBytes[__ix + 3] != 0);
                            __ix += 4;
                        }
                    }
                }
            }

            if (success)
            {
                // The index advances by the declared size, skipping any trailing bytes a longer
                // struct carries.
                __index = __index + __size;
            }

            return success;
        }

        public Byte[] PackWireBytes()
        {
            // The array is sized from WireByteSize, and the private overload fills it exactly.
            Int32 __structSize = WireByteSize;
            Byte[] __outArr = new Byte[__structSize];
            Int32 index = 0;

            PackWireBytes(__outArr, ref index, __structSize);

            return __outArr;
        }

        public void PackWireBytes(Byte[] __destination, ref Int32 __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(Byte[] __destination, ref Int32 __index, Int32 __structSize)
        {
            __destination[__index++] = (Byte)(__structSize >> 24);
            __destination[__index++] = (Byte)(__structSize >> 16);
            __destination[__index++] = (Byte)(__structSize >> 8);
            __destination[__index++] = (Byte)__structSize;

            // Shifting the UInt32 needs no sign handling, and each cast to Byte keeps the low 8
            // bits.
            __destination[__index++] = (Byte)(hash >> 24);
            __destination[__index++] = (Byte)(hash >> 16);
            __destination[__index++] = (Byte)(hash >> 8);
            __destination[__index++] = (Byte)hash;

            // Three zero bytes, then 1 or 0, so true packs as 00 00 00 01.
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = hdcpEnable ? (Byte)1 : (Byte)0;
        }

        public JsonNode ToJson()
        {
            JsonObject retVal = new JsonObject( );

            // The hash goes into JSON as an unsigned number, which FromJson reads back with a
            // UInt32 conversion.
            retVal.Add("hash", this.hash);
            retVal.Add("hdcpEnable", this.hdcpEnable);

            return retVal;
        }

        public void FromJson(JsonNode jvalue)
        {
            // Both keys must be present; a missing key makes the conversion throw, and a negative
            // or out-of-range number cannot become a UInt32.
            this.hash = (System.UInt32)jvalue["hash"];
            this.hdcpEnable = (System.Boolean)jvalue["hdcpEnable"];
        }

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) return false;

            // A null argument gives false, but another type makes this cast throw.
            var __lhs = (TalkerStreamListenerInfo)__otherObj;

            if (this.hash != __lhs.hash) return false;
            if (this.hdcpEnable != __lhs.hdcpEnable) return false;

            return true;
        }
    }
}
