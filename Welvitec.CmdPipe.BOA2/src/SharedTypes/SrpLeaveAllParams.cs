/*
 * Holds two 32-bit integers, a timeout and a period, and converts them to and from a big-endian
 * byte layout and a JSON object. The wire form is a 4-byte length header that counts itself,
 * followed by leaveAllTimeout and then leaveAllPeriod, 12 bytes in all. UnpackWireBytes checks the
 * header against the available bytes and reads fields in that order. It stops cleanly where the
 * declared size ends, so a shorter struct leaves the period unchanged. PackWireBytes writes the
 * same order back, and ToJson and FromJson use the field names as keys.
 */
using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.SharedTypes
{
    public sealed class SrpLeaveAllParams : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private Int32 leaveAllTimeout;
        private Int32 leaveAllPeriod;

        public SrpLeaveAllParams
        (
            
        )
        {
            leaveAllTimeout = 0;
            leaveAllPeriod = 0;
        }

        public Int32 LeaveAllTimeout
        {
            get { return leaveAllTimeout; }

            set { leaveAllTimeout = value; }
        }

        public Int32 LeaveAllPeriod
        {
            get { return leaveAllPeriod; }

            set { leaveAllPeriod = value; }
        }

        public Int32 WireByteSize
        {
            get
            {
                // The 4-byte header plus two 4-byte fields.
                return 12;
            }
        }

        public Boolean SizeIsConstant
        {
            get { return true; }
        }

        public System.Type ValueType()
        {
            return typeof(SrpLeaveAllParams);
        }

        public object AsValue()
        {
            return this;
        }

        public Boolean UnpackWireBytes(Byte[] __wireBytes)
        {
            Int32 index = 0;

            // Reads from the start of the array with its whole length as the limit.
            return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }

        public Boolean UnpackWireBytes(Byte[] __wireBytes, ref Int32 __index, Int32 __indexLimit)
        {
            Int32 __ix = __index;
            Int32 __size = 0;

            // The header must fit before anything is read; on failure the index does not move.
            Boolean success = __ix + 4 <= __indexLimit;

            if (success)
            {
                __size = (((__wireBytes[__ix] << 24) | (__wireBytes[__ix + 1] << 16)) | (__wireBytes[__ix + 2] << 8)) | __wireBytes[__ix + 3];
                __ix += 4;

                // Sizes of 4 or less, including negative values from a high first byte, carry no
                // fields and are rejected. So is a size that runs past the limit.
                if ((__size <= 4) || (__index + __size) > __indexLimit)
                {
                    success = false;
                }
                else
                {
                    // Later reads stop at this struct's declared end rather than at the caller's
                    // limit.
                    __indexLimit = __index + __size;

                    // success == true
                    if ((__ix + 4) > __indexLimit)
                    {
                        // "leaveAllTimeout"
                        success = (__ix == __indexLimit);
                    }
                    else
                    {
                        // Reached when at least 4 bytes remain. A struct declaring size 8 sets
                        // only leaveAllTimeout and ends exactly at the limit, which the next guard
                        // accepts. leaveAllPeriod then keeps its previous value, 0 on a new
                        // object.
                        leaveAllTimeout = (((__wireBytes[__ix] << 24) | (__wireBytes[__ix + 1] << 16)) | (__wireBytes[__ix + 2] << 8)) | __wireBytes[__ix + 3];
                        __ix += 4;

                        // success == true
                        if ((__ix + 4) > __indexLimit)
                        {
                            // "leaveAllPeriod"
                            success = (__ix == __indexLimit);
                        }
                        else
                        {
                            leaveAllPeriod = (((__wireBytes[__ix] << 24) | (__wireBytes[__ix + 1] << 16)) | (__wireBytes[__ix + 2] << 8)) | __wireBytes[__ix + 3];
                            __ix += 4;
                        }
                    }
                }
            }

            if (success)
            {
                // The index advances by the declared size, so a longer struct's extra bytes are
                // skipped.
                __index = __index + __size;
            }

            return success;
        }

        public Byte[] PackWireBytes()
        {
            // The array is exactly WireByteSize long, so the private overload fills it completely.
            Int32 __structSize = WireByteSize;
            Byte[] __outArr = new Byte[__structSize];
            Int32 index = 0;

            PackWireBytes(__outArr, ref index, __structSize);

            return __outArr;
        }

        public void PackWireBytes(Byte[] __destination, ref Int32 __index)
        {
            // The destination must have 12 bytes free from the index, which ends just past them.
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(Byte[] __destination, ref Int32 __index, Int32 __structSize)
        {
            __destination[__index++] = (Byte)(__structSize >> 24);
            __destination[__index++] = (Byte)(__structSize >> 16);
            __destination[__index++] = (Byte)(__structSize >> 8);
            __destination[__index++] = (Byte)__structSize;

            // Most significant byte first. A timeout of 1000 is written as 00 00 03 E8.
            __destination[__index++] = (Byte)(leaveAllTimeout >> 24);
            __destination[__index++] = (Byte)(leaveAllTimeout >> 16);
            __destination[__index++] = (Byte)(leaveAllTimeout >> 8);
            __destination[__index++] = (Byte)leaveAllTimeout;

            __destination[__index++] = (Byte)(leaveAllPeriod >> 24);
            __destination[__index++] = (Byte)(leaveAllPeriod >> 16);
            __destination[__index++] = (Byte)(leaveAllPeriod >> 8);
            __destination[__index++] = (Byte)leaveAllPeriod;
        }

        public JsonNode ToJson()
        {
            JsonObject retVal = new JsonObject( );

            retVal.Add("leaveAllTimeout", this.leaveAllTimeout);
            retVal.Add("leaveAllPeriod", this.leaveAllPeriod);

            return retVal;
        }

        public void FromJson(JsonNode jvalue)
        {
            // Both keys must be present with integer values; a missing key makes the conversion
            // throw after any earlier assignment has already happened.
            this.leaveAllTimeout = (System.Int32)jvalue["leaveAllTimeout"];
            this.leaveAllPeriod = (System.Int32)jvalue["leaveAllPeriod"];
        }

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) return false;

            // A null argument gives false, but another type makes this cast throw.
            var __lhs = (SrpLeaveAllParams)__otherObj;

            if (this.leaveAllTimeout != __lhs.leaveAllTimeout) return false;
            if (this.leaveAllPeriod != __lhs.leaveAllPeriod) return false;

            return true;
        }
    }
}
