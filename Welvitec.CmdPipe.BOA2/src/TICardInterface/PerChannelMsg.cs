//≡===============================================≡
// M A R S H A L   F I L E   ≡   D O   N O T
// Y O U   E D I T   T H I S ≡   F I L E ! ! !
//≡===============================================≡

using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;

// Mappings
// int8 -> sbyte (SByte)
// uint8 -> byte (Byte)
// int16 -> short (Int16)
// uint16 -> ushort (UInt16)
// int32 -> int (Int32)
// uint32 -> uint (UInt32)
// int64 -> long (Int64)
// uint64 -> ulong (UInt64)
// float -> float (Single)
// double -> double (Double)

namespace Welvitec.CmdPipe.BOA2.TICardInterface
{
    /// <summary>
    /// A list of 16-bit message words for one channel. Wire layout: a 4-byte size, a 4-byte count,
    /// then 2 bytes per word, big-endian.
    /// </summary>
    public sealed class PerChannelMsg : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private readonly List<ushort> msg;

        public PerChannelMsg()
        {
            msg = new List<ushort>();
        }

        public List<ushort> Msg
        {
          get { return msg; }
        }

        public int WireByteSize
        {
            // Size header, count, and 2 bytes per word. For example, 5 words give 4 + 4 + 10 = 18.
            get { return 4 + (4 + ((msg.Count) * 2)); }
        }

        public bool SizeIsConstant
        {
            get { return false; }
        }

        public System.Type ValueType()
        {
            return typeof(PerChannelMsg);
        }
        public Object AsValue()
        {
            return this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
          int __index = 0;
          return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;
            bool unpackSucceeded = ((__currentIndex + 4) <= __indexLimit);
            if (unpackSucceeded)
            {
                // Unpack the struct marshaling size
                {
                    __structSize = (__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3];
                    __currentIndex = __currentIndex + 4;
                }

                // Did the size marshal correctly?
                if ((__structSize <= 4) || (__index + __structSize) > __indexLimit)
                {
                    unpackSucceeded = false;
                }
                else
                {
                    // Adjust the index limit based on the structure size
                    __indexLimit = __index + __structSize;

                    // If next field won't exist, need to check the they match anyway
                    if (__currentIndex == __indexLimit)
                    {
                        // no next field -- everything is all good
                        unpackSucceeded = true;
                    }
                    else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, msg)) // UInt16
                    {
                        unpackSucceeded = false;
                    }
                }
            }

            // All is well -- reset the index to the end of the struct and return
            if (unpackSucceeded)
            {
                __index = __index + __structSize;
            }
            return unpackSucceeded;
        }

        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            byte[] __packedBytes = new byte[__structSize];
            int __index = 0;
            PackWireBytes(__packedBytes, ref __index, __structSize);
            return __packedBytes;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // Pack the struct marshaling size
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;

            // Pack the msg member
            __PackHelper1(msg, __destination, ref __index);
        }

        // IBAJsonClass methods ... 

        public JsonNode ToJson()
        {
            return new JsonObject
            {
                { "msg", __ToJsonHelper1(msg) },
            };
        }

        public void FromJson(JsonNode jvalue)
        {
            __FromJsonHelper1(jvalue["msg"],msg);
        }

        private JsonNode __ToJsonHelper1(List<ushort> __member)
        {
            var __jarray= new JsonArray();
            foreach (var m in __member)
            {
                __jarray.Add(m);
            }
            return __jarray;
        }

        private void __FromJsonHelper1(JsonNode jvalue, List<ushort> __l)
        {
            JsonArray __jarray=(JsonArray)jvalue;
            foreach (JsonNode __i in __jarray)
            {
                // The explicit ushort conversion throws if a JSON value is not a number or is out
                // of the 0 to 65535 range.
                __l.Add((ushort) __i);
            }
        }

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
                return false;
            PerChannelMsg __other = (PerChannelMsg)__otherObj;
            if (!__CompareHelper1(msg, __other.msg))
            {
                return false;
            }

            return true;
        }

        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<ushort> __sequenceList)
        {
            bool __unpackSucceeded = true;

            // 'uint' element count must be present to unpack
            if (__currentIndex + 4 <= __indexLimit)
            {
                // Unpack sequence element count
                uint __elementCount = (((uint)__wireBytes[__currentIndex]) << 24) | (((uint)__wireBytes[__currentIndex + 1]) << 16) | (((uint)__wireBytes[__currentIndex + 2]) << 8) | ((uint)__wireBytes[__currentIndex + 3]);
                __currentIndex = __currentIndex + 4;

                for (int _loop1 = 0; _loop1 < __elementCount; _loop1++)
                {
                    // The words may stop before the count is reached. That is accepted only on a
                    // word boundary; a single trailing byte makes the unpack fail.
                    if (__currentIndex + 2 > __indexLimit)
                    {
                        __unpackSucceeded = (__currentIndex == __indexLimit);
                        break;
                    }
                    // The high byte comes first: bytes 0x12 0x34 give 0x1234.
                    ushort __newVal = (ushort)((__wireBytes[__currentIndex] << 8) | __wireBytes[__currentIndex + 1]);
                    __currentIndex = __currentIndex + 2;
                    __sequenceList.Add(__newVal);
                }
                return __unpackSucceeded;
            }
            return false;
        }

        private void __PackHelper1(List<ushort> __member, byte[] __destination, ref int __index)
        {
            // Pack the list element count
            int elementCount = __member.Count;
            __destination[__index++] = (byte)(elementCount >> 24);
            __destination[__index++] = (byte)(elementCount >> 16);
            __destination[__index++] = (byte)(elementCount >> 8);
            __destination[__index++] = (byte)elementCount;

            // Pack the list elements
            foreach (ushort __number in __member)
            {
                __destination[__index++] = (byte)(__number >> 8);
                __destination[__index++] = (byte)__number;
            }
        }

        private bool __CompareHelper1(IEnumerable<ushort> __item1, IEnumerable<ushort> __item2)
        {
            using (IEnumerator<ushort> __enumerator1 = __item1.GetEnumerator(), __enumerator2 = __item2.GetEnumerator())
            {
                while (__enumerator1.MoveNext())
                {
                    if (!__enumerator2.MoveNext())
                    {
                        return false;
                    }
                    if (__enumerator1.Current != __enumerator2.Current)
                    {
                        return false;
                    }
                }
                return !__enumerator2.MoveNext();
            }
        }

    }

} // end namespace Welvitec.CmdPipe.BOA2.TICardInterface
