/*
 * Wraps a fixed eight-byte stream identifier and converts it to and from a 12-byte wire record: a
 * 4-byte big-endian length, then the eight bytes in array order. The array is allocated once and
 * filled in place by unpacking, so a caller holding the Id array sees the new bytes.
 */
using System;

namespace Welvitec.CmdPipe.BOA2.WelvitecSwitchSharedTypes
{
    public sealed class StreamIDType: IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Only the constructor assigns this array, so it is always eight bytes long, and the
        /// getter returns the array itself: writing into Id changes what is packed and compared.
        /// </summary>
        private readonly byte[] id;
    
        public StreamIDType()
        {
            id = new byte[8];
        }
    
        public byte[] Id
        {
            get
            {
                return id;
            }
        }
        
        public int WireByteSize
        {
            get
            {
                return 4 + 8;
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
            return typeof(StreamIDType);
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
        /// A record must be longer than its header and fit within __indexLimit, and the eight id
        /// bytes are then required in full, so a record of length 10 fails. On success __index
        /// advances by the declared length, skipping any bytes past the id.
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
                    if (__currentIndex == __indexLimit)
                        flag = true;
                    else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, this.id))
                        flag = false;
                }
                else
                    flag = false;
            }
            if (flag)
                __index += num;
            return flag;
        }
        
        /// <summary>
        /// Yields a new 12-byte array whose first four bytes are 00 00 00 0C.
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
        
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte) (__structSize >> 24);
            __destination[__index++] = (byte) (__structSize >> 16);
            __destination[__index++] = (byte) (__structSize >> 8);
            __destination[__index++] = (byte) __structSize;
            __PackHelper1(id, __destination, ref __index);
        }
        
        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            return (System.Text.Json.Nodes.JsonNode) new System.Text.Json.Nodes.JsonObject() { ["id"] = __ToJsonHelper1(id)};
        }
        
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            __FromJsonHelper1(jvalue["id"],id);
        }
        
        private System.Text.Json.Nodes.JsonNode __ToJsonHelper1(byte[] __member)
        {
            System.Text.Json.Nodes.JsonNode jsonNode = (System.Text.Json.Nodes.JsonNode) new System.Text.Json.Nodes.JsonObject();
            return jsonNode;
        }
        
        private void __FromJsonHelper1(System.Text.Json.Nodes.JsonNode jvalue, byte[] __l)
        {
            
        }
        
        /// <summary>
        /// Null gives false and another type makes the cast throw.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
                return false;
            StreamIDType streamIdType = (StreamIDType) __otherObj;
            return __CompareHelper1(id, streamIdType.id);
        }
        
        /// <summary>
        /// Copies bytes one at a time and returns false at the record end; bytes copied before that
        /// point stay in the id array, so a failed unpack can leave a partly overwritten id.
        /// </summary>
        private bool __UnpackHelper1(
            byte[] __wireBytes,
            ref int __currentIndex,
            int __indexLimit,
            byte[] __arrayBeingUnpacked)
        {
            bool flag = true;
            for (int index = 0; index < 8; ++index)
            {
                if (__currentIndex >= __indexLimit)
                {
                    return false;
                }
                __arrayBeingUnpacked[index] = __wireBytes[__currentIndex++];
            }
            return flag;
        }
        
        /// <summary>
        /// Expects __member to hold at least eight bytes and the destination to have eight free
        /// from __index.
        /// </summary>
        private void __PackHelper1(
            byte[] __member,
            byte[] __destination,
            ref int __index)
        {
            for (int index = 0; index < 8; ++index)
                __destination[__index++] = __member[index];
        }
        
        /// <summary>
        /// Compares the first eight entries byte by byte; true only when all eight match.
        /// </summary>
        private bool __CompareHelper1(byte[] __item1, byte[] __item2)
        {
            for (int index = 0; index < 8; ++index)
            {
                if (__item1[index] != (int) __item2[index])
                    return false;
            }
            return true;
        }
    }
}
