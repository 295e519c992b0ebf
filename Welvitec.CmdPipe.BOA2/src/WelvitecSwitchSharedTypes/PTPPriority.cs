/*
 * Holds the two one-byte priority values and converts them to and from a six-byte wire record (a
 * 4-byte big-endian length of 6, then priority1 and priority2) and a two-key JSON object. PTPInfo
 * embeds one of these and reads it through the three-argument UnpackWireBytes with its own record
 * end as the limit.
 */
using System;

namespace Welvitec.CmdPipe.BOA2.WelvitecSwitchSharedTypes
{
    public sealed class PTPPriority: IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private byte priority1;
        private byte priority2;
    
        /// <summary>
        /// Both priorities start at 0, which is what a fresh instance still holds after unpacking a
        /// record that ends before them.
        /// </summary>
        public PTPPriority()
        {
            priority1 = 0;
            priority2 = 0;
        }
    
        public byte Priority1
        {
            get
            {
                return priority1;
            }
            set
            {
                priority1 = value;
            }
        }
        
        public byte Priority2
        {
            get
            {
                return priority2;
            }
            set
            {
                priority2 = value;
            }
        }
        
        public int WireByteSize
        {
            get
            {
                return 6;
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
            return typeof(PTPPriority);
        }
        
        public object AsValue()
        {
            return (object)this;
        }
        
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int index = 0;
            return this.UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }
        
        /// <summary>
        /// Each member is one byte, so a single remaining byte is enough to read it. A record whose
        /// length is 5 supplies only priority1: priority2 keeps its previous value, the call
        /// succeeds and __index advances by 5. Bytes past priority2 inside a longer record are
        /// skipped.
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
                // A header-only length of 4, or a length reaching past __indexLimit, fails without
                // touching either value.
                if (num > 4 && __index + num <= __indexLimit)
                {
                    __indexLimit = __index + num;
                    if (__currentIndex >= __indexLimit)
                    {
                        flag = __currentIndex == __indexLimit;
                    }
                    else
                    {
                        priority1 = __wireBytes[__currentIndex++];
                        if (__currentIndex >= __indexLimit)
                        {
                            flag = __currentIndex == __indexLimit;
                        }
                        else
                        {
                            priority2 = __wireBytes[__currentIndex++];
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
        /// Example: priority1 128 and priority2 248 pack as 00 00 00 06 80 F8, with the header
        /// taken from WireByteSize.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte) (__structSize >> 24);
            __destination[__index++] = (byte) (__structSize >> 16);
            __destination[__index++] = (byte) (__structSize >> 8);
            __destination[__index++] = (byte) __structSize;
            __destination[__index++] = priority1;
            __destination[__index++] = priority2;
        }
        
 
        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            return (System.Text.Json.Nodes.JsonNode) new System.Text.Json.Nodes.JsonObject() { ["priority1"] = (System.Text.Json.Nodes.JsonNode) priority1, ["priority2"] = (System.Text.Json.Nodes.JsonNode) priority2};
        }
        
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            // A missing key makes the byte cast throw, and priority1 is already overwritten if
            // only priority2 is absent.
            priority1 = (byte) jvalue["priority1"];
            priority2 = (byte) jvalue["priority2"];
        }
        
        /// <summary>
        /// Null gives false and a non-PTPPriority argument makes the cast throw; the result is true
        /// only when both bytes match.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
                return false;
            PTPPriority ptpPriority = (PTPPriority) __otherObj;
            if (priority1 != ptpPriority.priority1)
                return false;
            return (int) priority2 == (int) ptpPriority.priority2;
        }
    }
}
