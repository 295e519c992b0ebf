/*
 * Wraps a fixed 128-byte buffer and converts it to and from a 132-byte wire record: a 4-byte
 * big-endian size header followed by the buffer's bytes in order. Unpacking copies into the
 * existing array within the declared size and advances the caller's index by that size on success.
 * ValueEquals compares all 128 bytes.
 */
using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.AvbDefs
{
    public sealed class TestDataChunk : IBAWireStructMarshalingClass,
                                        IBAJsonClass,IBAObjectClass
    {
        /// <summary>
        /// Created once and never replaced. Unpacking writes into it in place, and Data returns
        /// this same array, so edits through the property change the object.
        /// </summary>
        private readonly byte[] data;

        public TestDataChunk() 
        {
            data = new byte[(int)128];
        }


        public byte[] Data
        {
            get
            {
                return data;
            }
        }


        /// <summary>
        /// 132 is the 4-byte size header plus the 128 data bytes.
        /// </summary>
        public int WireByteSize
        {
            get
            {
                return 132;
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
            return typeof(TestDataChunk);
        }

        public object AsValue()
        {
            return this;
        }

        #region Unpacking / Decoding Methods

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// The declared size includes its own header, must be more than 4, and must fit before
        /// __indexLimit. A size from 5 to 131 passes this header check but then fails in the copy,
        /// because fewer than 128 payload bytes follow. __index moves by the declared size only on
        /// success.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;
            bool __retval = __currentIndex + 4 <= __indexLimit;

            if (__retval)
            {
                __structSize = (__wireBytes[__currentIndex] << 24) |
                               (__wireBytes[__currentIndex + 1] << 16) |
                               (__wireBytes[__currentIndex + 2] << 8) |
                                __wireBytes[__currentIndex + 3];

                __currentIndex += 4;

                if (__structSize <= 4 || __index + __structSize > __indexLimit)
                {
                    __retval = false;
                }
                else
                {
                    __indexLimit = __index + __structSize;

                    if (__currentIndex != __indexLimit &&
                        __UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, this.data) != true)
                    {
                        __retval = false;
                    }
                }
            }

            if (__retval)
            {
                __index = __index + __structSize;
            }
            return __retval;
        }

        #endregion


        #region Helper Methods

        /// <summary>
        /// Copies up to 128 bytes and returns false if the narrowed limit comes first. For example,
        /// a declared size of 100 gives 96 payload bytes, which are copied into data before the
        /// call fails; the last 32 bytes keep their old values.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes,
                                 ref int __currentIndex,
                                 int __indexLimit,
                                 byte[] __arrayBeingUnpacked)
        {
            int __itemCount = (int)128;

            for (int __i = 0; __i < __itemCount; __i++)
            {
                if (__currentIndex >= __indexLimit)
                {
                    return false;
                }
                __arrayBeingUnpacked[__i] = __wireBytes[__currentIndex++];
            }

            return true;
        }
        #endregion

        #region Packing / Encoding Methods

        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            byte[] __destination = new byte[__structSize];
            int __index = 0;
            PackWireBytes(__destination, ref __index, __structSize);
            return __destination;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Writes with no bounds checks, so the destination needs 132 bytes free from __index;
        /// __index ends just after them.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;
            __PackHelper1(this.data, __destination, ref __index);
        }


        #endregion

        #region Packing Helper Methods


        private void __PackHelper1(byte[] __member,
                                   byte[] __destination,
                                   ref int __index)
        {
            int __itemCount = (int)128;

            for (uint __i = 0; __i < __itemCount; __i++)
            {
                __destination[__index++] = __member[__i];
            }
        }
        #endregion // Packing Helper Methods

        #region Json Marshaling

        public JsonNode ToJson()
        {
            var __retnode = new JsonObject();
            __retnode["data"] = __ToJsonHelper1(this.data);
            return __retnode;
        }

        public void FromJson(JsonNode jvalue)
        {
            __FromJsonHelper1(jvalue["data"], this.data);
        }

        #endregion // Json Marshaling

        #region JSON Helper Methods
        private JsonNode __ToJsonHelper1(byte[] __member)
        {
            return new JsonObject();
        }
        
        private void __FromJsonHelper1(JsonNode jvalue, byte[] __l )
        {
        }

      
        #endregion


        #region Object Class

        /// <summary>
        /// Returns false for null and throws InvalidCastException for any other non-null class.
        /// Otherwise it compares the buffers byte by byte and stops at the first difference.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }

            TestDataChunk __obj = (TestDataChunk)__otherObj;

            if (!__CompareHelper1(this.data, __obj.data))
            {
                return false;
            }
            return true;
        }



        #endregion // Object Class

        #region Comparison Helper Methods

        /// <summary>
        /// Reads indices 0 to 127 of both arrays, which every TestDataChunk supplies because the
        /// constructor sizes data to 128 and the field is readonly.
        /// </summary>
        private bool __CompareHelper1(byte[] __item1,
                                      byte[] __item2)
        {
            int __count = (int)128;

            for (int __i = 0; __i < __count; ++__i)
            {
                if (__item1[__i] != __item2[__i])
                {
                    return false;
                }
            }
            return true;
        }

        #endregion // Comparison Helper Methods
    }
}
