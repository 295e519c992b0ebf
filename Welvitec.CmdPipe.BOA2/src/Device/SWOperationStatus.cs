/*
 * Carries two unsigned 32-bit values, a cookie and an operation result, and converts them to a
 * fixed 12-byte big-endian wire form and to and from JSON. The wire form is a 4-byte total length
 * that counts itself, then each value as 4 bytes, most significant first. PackWireBytes stamps
 * WireByteSize as the length, while UnpackWireBytes goes by the received length, so a structure
 * that is shorter or longer is still read as far as its members go.
 */
using System;

using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.Device
{
    // SW Operation Status
    public sealed class SWOperationStatus : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Both fields start at 0 and are replaced during unpacking only by members actually
        /// present in the data.
        /// </summary>
        private uint sWCookie;
        private uint operationResult;

        // Structure Constructor
        public SWOperationStatus()
        {
            sWCookie = 0;
            operationResult = 0;
        }

        // Member Accessors
        public uint SWCookie
        {
            get { return sWCookie; }
            set { sWCookie = value; }
        }

        public uint OperationResult
        {
            get { return operationResult; }
            set { operationResult = value; }
        }

        // IBAWireStructMarshalingClass methods
        public int WireByteSize
        {
            get
            {
                // 4 length bytes plus 4 for sWCookie plus 4 for operationResult.
                return 12; 
            }
        }

        /// <summary>
        /// True because no member varies in length.
        /// </summary>
        public bool SizeIsConstant { get { return true; } }

        public Type ValueType()
        {
            return typeof(SWOperationStatus);
        }

        public object AsValue()
        {
            return this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int  __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Decodes from __index within __indexLimit. On success __index moves past the declared
        /// structure size. On failure it keeps its old value, though sWCookie may already be
        /// overwritten.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __startIndex = __index;
            int __structSize = 0;

            // unpack the struct size
            bool __success = ((__startIndex + 4) <= __indexLimit);
            if (__success)
            {
                // Big-endian structure length, including these 4 bytes.
                __structSize = ((__wireBytes[__startIndex] << 24) | (__wireBytes[__startIndex+1] << 16) | (__wireBytes[__startIndex+2] << 8) | (__wireBytes[__startIndex+3]));
                __startIndex += 4;
                // validate the length
                if ((__structSize <= 4) || ((__index + __structSize) > __indexLimit))
                {
                    // A length of 4 or less holds no member, and one that runs past the limit
                    // cannot be complete.
                    __success = false;
                }
                else
                {
                    // reset the limit to the structure end
                    __indexLimit = __index + __structSize;
                    // First member
                    if ((__startIndex + 4) > __indexLimit)
                    {
                        // Lengths 5 to 7 leave fewer than 4 bytes here and fail.
                        __success = (__startIndex == __indexLimit);
                    }
                    else
                    {
                        sWCookie = ((uint) (__wireBytes[__startIndex] << 24) | (uint) (__wireBytes[__startIndex+1] << 16) | (uint) (__wireBytes[__startIndex+2] << 8) | (uint) (__wireBytes[__startIndex+3]));
                        __startIndex += 4;
                        // Second member
                        if ((__startIndex + 4) > __indexLimit)
                        {
                            // A length of 8 ends exactly here, so the cookie is read and
                            // operationResult keeps its earlier value. Lengths 9 to 11 fail.
                            __success = (__startIndex == __indexLimit);
                        }
                        else
                        {
                            operationResult = ((uint) (__wireBytes[__startIndex] << 24) | (uint) (__wireBytes[__startIndex+1] << 16) | (uint) (__wireBytes[__startIndex+2] << 8) | (uint) (__wireBytes[__startIndex+3]));
                            __startIndex += 4;
                        }
                    }
                }
            }
            // Advancing by the declared length skips bytes past operationResult, so a length of 16
            // consumes 16 bytes though only 12 are decoded.
            if (__success)
            {
                // update the index
                __index = __index + __structSize;
            }
            return __success;
        }

        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            // Always 12 bytes, filled completely by the packer.
            byte[] __destination = new Byte[__structSize];
            int __index = 0;
            PackWireBytes(__destination, ref __index, __structSize);
            return __destination;
        }

        /// <summary>
        /// The caller's buffer needs 12 free bytes from __index, and __index ends 12 bytes further
        /// on.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // pack the struct length
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);
            // First Member
            __destination[__index++] = (byte)(sWCookie >> 24);
            __destination[__index++] = (byte)(sWCookie >> 16);
            __destination[__index++] = (byte)(sWCookie >> 8);
            __destination[__index++] = (byte)(sWCookie);
            // Second Member
            __destination[__index++] = (byte)(operationResult >> 24);
            __destination[__index++] = (byte)(operationResult >> 16);
            __destination[__index++] = (byte)(operationResult >> 8);
            __destination[__index++] = (byte)(operationResult);
        }

        ///////////////////////////////////////////////////////////////////////

        // IBAJsonClass methods
        public JsonNode ToJson()
        {
            JsonObject uj = new JsonObject();
            // Both values go into JSON as plain numbers.
            uj.Add("sWCookie", sWCookie); 
            uj.Add("operationResult", operationResult); 
            return uj;
        }

        public void FromJson(JsonNode jvalue)
        {
            // Reads back the same keys ToJson writes.
            sWCookie = (uint) jvalue["sWCookie"];
            operationResult = (uint) jvalue["operationResult"];
        }

        // IBAObjectClass methods
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
                return false;

            // The cast throws InvalidCastException when the other object is a different wire type.
            SWOperationStatus __other = (SWOperationStatus) __otherObj;

            if (sWCookie != __other.sWCookie)
                return false;

            if (operationResult != __other.operationResult)
                return false;

            return true;
        }
    } // end SWOperationStatus
}
