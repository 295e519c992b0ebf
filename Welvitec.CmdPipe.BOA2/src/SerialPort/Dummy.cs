/*
 * Holds a single BaudRate value and converts it to and from a big-endian byte layout and a JSON
 * object. The wire form is a 4-byte length header that counts itself, followed by x as a 4-byte
 * integer, 8 bytes in all. UnpackWireBytes checks the header against the available bytes before it
 * reads x, and PackWireBytes writes the same layout back. ToJson stores x by its enum name and
 * FromJson parses that name back, so the two forms round-trip.
 */
using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.SerialPort
{
    public sealed class Dummy : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Starts as INVALID_BAUDRATE and goes on the wire as the enum's underlying 32-bit integer.
        /// </summary>
        private BaudRate x;

        public Dummy
        (
            
        )
        {
            x = BaudRate.INVALID_BAUDRATE;
        }

        public BaudRate X
        {
            get { return x; }

            set { x = value; }
        }

        /// <summary>
        /// The 4-byte size header plus the 4-byte x field. If the enum holds 3, the packed bytes
        /// are 00 00 00 08 00 00 00 03.
        /// </summary>
        public Int32 WireByteSize
        {
            get
            {
                return 8;
            }
        }

        public Boolean SizeIsConstant
        {
            get { return true; }
        }

        public System.Type ValueType()
        {
            return typeof(Dummy);
        }

        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Reads from the start of the array and uses the whole array as the limit; any bytes past
        /// the declared size are ignored.
        /// </summary>
        public Boolean UnpackWireBytes(Byte[] __wireBytes)
        {
            Int32 index = 0;

            return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }

        public Boolean UnpackWireBytes(Byte[] __wireBytes, ref Int32 __index, Int32 __indexLimit)
        {
            Int32 __ix = __index;
            Int32 __size = 0;

            // At least the 4-byte header must fit before the limit, or nothing is read and the
            // index stays put.
            Boolean success = __ix + 4 <= __indexLimit;

            if (success)
            {
                __size = (((__wireBytes[__ix] << 24) | (__wireBytes[__ix + 1] << 16)) | (__wireBytes[__ix + 2] << 8)) | __wireBytes[__ix + 3];
                __ix += 4;

                // The size counts its own header, so 4 or less means no fields. A first byte of
                // 0x80 or more makes the shifted value negative, and that is rejected here too.
                if ((__size <= 4) || (__index + __size) > __indexLimit)
                {
                    success = false;
                }
                else
                {
                    // The limit narrows to this struct's declared end, so field reads cannot run
                    // into the bytes of whatever follows.
                    __indexLimit = __index + __size;

                    // success == true
                    if ((__ix + 4) > __indexLimit)
                    {
                        // "x"
                        success = (__ix == __indexLimit);
                    }
                    else
                    {
                        x = (BaudRate)((((__wireBytes[__ix] << 24) | (__wireBytes[__ix + 1] << 16)) | (__wireBytes[__ix + 2] << 8)) | __wireBytes[__ix + 3]);
                        __ix += 4;
                    }
                }
            }

            if (success)
            {
                // The index advances by the declared size, not by the bytes read, so a longer
                // struct with extra trailing fields is skipped as a whole.
                __index = __index + __size;
            }

            return success;
        }

        public Byte[] PackWireBytes()
        {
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

        /// <summary>
        /// The destination must have WireByteSize bytes free from the index; the index ends just
        /// past the last byte written.
        /// </summary>
        private void PackWireBytes(Byte[] __destination, ref Int32 __index, Int32 __structSize)
        {
            __destination[__index++] = (Byte)(__structSize >> 24);
            __destination[__index++] = (Byte)(__structSize >> 16);
            __destination[__index++] = (Byte)(__structSize >> 8);
            __destination[__index++] = (Byte)__structSize;

            __destination[__index++] = (Byte)((Int32)x >> 24);
            __destination[__index++] = (Byte)((Int32)x >> 16);
            __destination[__index++] = (Byte)((Int32)x >> 8);
            __destination[__index++] = (Byte)x;
        }

        public JsonNode ToJson()
        {
            JsonObject retVal = new JsonObject( );

            retVal.Add("x", this.x.ToString());

            return retVal;
        }

        public void FromJson(JsonNode jvalue)
        {
            // Parses the name that ToJson wrote. Enum.Parse throws on an unknown name, and a
            // missing "x" key makes the indexer return null, so the call throws.
            this.x = Enum.Parse<BaudRate>(jvalue["x"].ToString());
        }

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) return false;

            // A null argument gives false, but an object of any other type makes this cast throw.
            var __lhs = (Dummy)__otherObj;

            if (this.x != __lhs.x) return false;

            return true;
        }
    }
}
