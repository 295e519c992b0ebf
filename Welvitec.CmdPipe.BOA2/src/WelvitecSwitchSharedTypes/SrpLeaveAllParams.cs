/*
 * Holds two signed 32-bit leave-all values and converts them to and from a fixed 12-byte wire
 * record (a 4-byte big-endian length, then each value big-endian) and a two-key JSON object.
 * Unpacking reads into the existing instance and advances the caller's index only on success.
 */
using System;

namespace Welvitec.CmdPipe.BOA2.WelvitecSwitchSharedTypes
{
    public sealed class SrpLeaveAllParams: IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private int leaveAllTimeout;
        private int leaveAllPeriod;
    
        public SrpLeaveAllParams()
        {
            leaveAllTimeout = 0;
            leaveAllPeriod = 0;
        }
    
        public int LeaveAllTimeout
        {
            get
            {
                return leaveAllTimeout;
            }
            set
            {
                leaveAllTimeout = value;
            }
        }
        
        public int LeaveAllPeriod
        {
            get
            {
                return leaveAllPeriod;
            }
            set
            {
                leaveAllPeriod = value;
            }
        }
        
        public int WireByteSize
        {
            get
            {
                // 4 header bytes plus two 4-byte values, so the header written by PackWireBytes is
                // always 12.
                return 12;
            }
        }
        
        public bool SizeIsConstant
        {
            get
            {
                return true;
            }
        }
        
        public Type ValueType()
        {
            return typeof(SrpLeaveAllParams);
        }
        
        public object AsValue()
        {
            return (object)this;
        }
        
        /// <summary>
        /// Treats the whole array as one record starting at offset 0; bytes after the declared
        /// length are ignored.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int index = 0;
            return this.UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }
        
        /// <summary>
        /// Reads a self-inclusive 4-byte length, rejects one of 4 or less or one past __indexLimit,
        /// then reads each value only if all four of its bytes lie inside the record. A length of 8
        /// sets leaveAllTimeout and leaves leaveAllPeriod unchanged; a length of 10 fails because
        /// the record stops partway through leaveAllPeriod, though leaveAllTimeout has already been
        /// overwritten.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int num = 0;
            bool flag = __currentIndex + 4 <= __indexLimit;
            if (flag)
            {
                num = (int) __wireBytes[__currentIndex] << 24 | (int) __wireBytes[__currentIndex + 1] << 16 | (int) __wireBytes[__currentIndex + 2] << 8 | (int) __wireBytes[__currentIndex + 3];
                __currentIndex += 4;
                if (num > 4 && __index + num <= __indexLimit)
                {
                    __indexLimit = __index + num;
                    if (__currentIndex + 4 > __indexLimit)
                    {
                        flag = __currentIndex == __indexLimit;
                    }
                    else
                    {
                        // Shifting the top byte into bit 31 of an int restores the sign, so FF FF
                        // FF FF reads back as -1.
                        leaveAllTimeout = (int) __wireBytes[__currentIndex] << 24 | (int) __wireBytes[__currentIndex + 1] << 16 | (int) __wireBytes[__currentIndex + 2] << 8 | (int) __wireBytes[__currentIndex + 3];
                        __currentIndex += 4;
                        if (__currentIndex + 4 > __indexLimit)
                        {
                            flag = __currentIndex == __indexLimit;
                        }
                        else
                        {
                            leaveAllPeriod = (int) __wireBytes[__currentIndex] << 24 | (int) __wireBytes[__currentIndex + 1] << 16 | (int) __wireBytes[__currentIndex + 2] << 8 | (int) __wireBytes[__currentIndex + 3];
                            __currentIndex += 4;
                        }
                    }
                }
                else
                    flag = false;
            }
            if (flag)
                __index += num;
            return flag;
        }
        
        /// <summary>
        /// Returns a new 12-byte array holding the full record, header included.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int wireByteSize = this.WireByteSize;
            byte[] destination = new byte[wireByteSize];
            int index = 0;
            this.PackWireBytes(destination, ref index, wireByteSize);
            return destination;
        }
        
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            this.PackWireBytes(__destination, ref __index, this.WireByteSize);
        }
        
        /// <summary>
        /// Right-shifting the signed values emits their two's-complement bytes, so negative values
        /// round-trip through UnpackWireBytes unchanged.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte) (__structSize >> 24);
            __destination[__index++] = (byte) (__structSize >> 16);
            __destination[__index++] = (byte) (__structSize >> 8);
            __destination[__index++] = (byte) __structSize;
            __destination[__index++] = (byte) (leaveAllTimeout >> 24);
            __destination[__index++] = (byte) (leaveAllTimeout >> 16);
            __destination[__index++] = (byte) (leaveAllTimeout >> 8);
            __destination[__index++] = (byte) leaveAllTimeout;
            __destination[__index++] = (byte) (leaveAllPeriod >> 24);
            __destination[__index++] = (byte) (leaveAllPeriod >> 16);
            __destination[__index++] = (byte) (leaveAllPeriod >> 8);
            __destination[__index++] = (byte) leaveAllPeriod;
        }
        
        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            return (System.Text.Json.Nodes.JsonNode) new System.Text.Json.Nodes.JsonObject() { ["leaveAllTimeout"] = (System.Text.Json.Nodes.JsonNode) leaveAllTimeout, ["leaveAllPeriod"] = (System.Text.Json.Nodes.JsonNode) leaveAllPeriod};
        }
        
        /// <summary>
        /// A missing key makes the int cast throw, with leaveAllTimeout already set if only
        /// leaveAllPeriod is absent.
        /// </summary>
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            leaveAllTimeout = (int) jvalue["leaveAllTimeout"];
            leaveAllPeriod = (int) jvalue["leaveAllPeriod"];
        }
        
        /// <summary>
        /// Null gives false and another type makes the cast throw; the result is true only when
        /// both values match.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
                return false;
            SrpLeaveAllParams srpLeaveAllParams = (SrpLeaveAllParams) __otherObj;
            if (leaveAllTimeout != srpLeaveAllParams.leaveAllTimeout)
                return false;
            return leaveAllPeriod == srpLeaveAllParams.leaveAllPeriod;
        }
    }
}
