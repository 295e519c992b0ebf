using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Nodes;

using Welvitec.CmdPipe;
using Welvitec.CmdPipe.BOA2;
using Welvitec.CmdPipe.BOA2.BOA;
using Welvitec.CmdPipe.BOA2.Marshal;
using Welvitec.CmdPipe.JSON;
using Welvitec.Common.LogControl;
using Welvitec.CmdPipe.BOA2.SmallDataStore;

namespace Welvitec.CmdPipe.BOA2.SmallDataStore 
{
    /// <summary>
    /// This type, AVBCardInfo, is a custom marshaling class.
    /// </summary>
    public sealed class AVBCardInfo : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {

        // Structure Members
        private uint id;
        /// <summary>
        /// Each inner list is one MAC address. The wire format carries its own byte count, so it
        /// does not force any particular length.
        /// </summary>
        private readonly List<List<byte>> macAddresses;
    
        /// <summary>
        /// Constructs and initializes a new AVBCardInfo
        /// </summary>
        public AVBCardInfo()
        {
            id=0;
            macAddresses=new List<List<byte>>();
        }
        public uint Id { get => id; set => id = value; }
        public List<List<byte>> MacAddresses => macAddresses;


        //-----------------------------------------------------
        // Wire marshaling methods:
        //-----------------------------------------------------

        /// <summary>
        /// WireByteSize calculates the number of bytes on the wire for an instance
        /// </summary>
        public int WireByteSize
        {
            get 
            {
                // 4 bytes of size prefix, 4 bytes of id, then the list block. For example, two
                // 6-byte addresses give 8 + (4 + 10 + 10) = 32 bytes.
                return 8 + __MemberSizeHelper1(macAddresses);
            }
        }



        /// <summary>
        /// Fixed wire byte size indication
        /// This returns true if the wire byte size is constant
        /// for this type and false if it is not.
        /// </summary>
        public bool SizeIsConstant
        {
            get { return false; }
        }


        /// <summary>
        /// Always return the Type here.
        /// </summary>
        public System.Type ValueType()
        {
            return typeof(AVBCardInfo);
        }

        /// <summary>
        /// Returns a stored value, such as DValue, Int, Double or whatever.
        /// This is an operational class which contains only one value.
        /// Always return that value with this function.
        /// For this class always return a reference to "this", the class object instance.
        /// </summary>
        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// UnpackWireBytes will attempt to unpack a byte array into
        /// the structure elements.
        /// 
        /// A true return value indicates success.  False indicates
        /// failure.
        /// 
        /// Calling UnpackWireBytes long enough to unpack all fields
        /// successfully will unpack all fields from a stream at the
        /// exact start of the first byte for this struct.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index=0;

            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// UnpackWireBytes will attempt to unpack a byte array into
        /// the structure elements, starting at __index and will use
        /// characters up to __indexLimit (not including the char
        /// at __indexLimit).  On a successful full unpack, the value
        /// of __index will be incremented by the size of the message.
        ///
        /// If unpacking is not successful, __index returns its original
        /// value to the caller.
        ///
        /// This function fundamentally works while unpacking a variant
        /// array message as well as of unpacking the message from the
        /// start of the __wireBytes array. (__index==0 and __indexLimit=__wireBytes.Length)
        /// 
        /// A return value of true from this function indicates success.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
			int __sizeOfMessage = 0;
            bool __retVal = false;

            // A size prefix that does not fit before __indexLimit fails at once and leaves __index
            // unchanged.
            if (__currentIndex + 4 <= __indexLimit)
            {
                __sizeOfMessage = __wireBytes[__currentIndex++] << 24 | __wireBytes[__currentIndex++] << 16 | __wireBytes[__currentIndex++] << 8 | __wireBytes[__currentIndex++];
                // A size of 4 or less would hold only the prefix itself. A size that runs past
                // __indexLimit would read beyond the caller's bounds. Both are rejected.
                if (__sizeOfMessage <= 4 || __index + __sizeOfMessage > __indexLimit )
                {
                    __retVal=false;
                }
                else
                {
                    // From here on, parsing is held to this struct's declared size rather than the
                    // caller's wider limit.
                    __indexLimit = __index + __sizeOfMessage;
                    __retVal = true;
                    // A message that ends exactly after the size prefix is accepted and keeps the
                    // current field values. Leftover bytes too few for the id make it fail.
                    if (__currentIndex + 4 > __indexLimit)
                    {
                        __retVal = __currentIndex == __indexLimit;
                    }
                    else
                    {
                        uint __id = (uint)__wireBytes[__currentIndex++] << 24 | (uint)__wireBytes[__currentIndex++] << 16 | (uint)__wireBytes[__currentIndex++] << 8 | (uint)__wireBytes[__currentIndex++];
                        id = __id;
                        // A message that ends right after the id is valid, and macAddresses is
                        // left untouched. It is not cleared, so addresses already in the list stay
                        // there.
                        if (__currentIndex == __indexLimit) // done - have all the data for this struct
                        {
                            __retVal = true;
                        }
                        else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, macAddresses)) 
                        {
                            __retVal=false;
                        }
                    }
                }
            }
            if (__retVal)
            {
                // __index moves by the declared message size, not by the bytes actually read.
                // Trailing bytes inside the declared size are skipped.
                __index += __sizeOfMessage;
            }

            return __retVal;
        }

        /// <summary>
        /// Packs an instance of the struct into a bytes array for wire
        /// transmission, returning the byte array.
        /// </summary>
        public byte[] PackWireBytes()
        {
            // The size is computed once and used both for the buffer length and for the size
            // prefix, so the two always agree.
            int __structSize = WireByteSize;
            byte[] __retVal = new byte[__structSize];
            int __offset = 0;

            PackWireBytes(__retVal, ref __offset, __structSize);

            return __retVal;
        }

        /// <summary>
        /// PackWireBytes packs the structure to buffer __destination
        /// starting at index __index.
        /// 
        /// PackWireBytes advances __index to one byte past the last
        /// byte written to __destination.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref Int32 __index)
        {
		    // The caller must provide room for WireByteSize bytes from __index. No bounds check is
		    // done before writing.
		    int __structSize = WireByteSize;

            PackWireBytes(__destination, ref __index, __structSize);
        }

		/// <summary>
		/// This is the PackWireBytes private routine that all other variants rely
        /// upon.
		/// </summary>
        private void PackWireBytes(byte[] __destination, ref Int32 __index, int __structSize)
        {
            // The size prefix is big-endian and counts itself, which is what UnpackWireBytes
            // expects to measure against __index.
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;

            __destination[__index++] = (byte)(id >> 24);
            __destination[__index++] = (byte)(id >> 16);
            __destination[__index++] = (byte)(id >> 8);
            __destination[__index++] = (byte)(id);

            __PackHelper1(macAddresses, __destination, ref __index);
        }
        //-----------------------------------------------------

        /// <summary>
        /// Returns the JSON representation of an instance of this struct
        /// as a JsonNode. 
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject
                {
                    {"id", id},
                    {"macAddresses", __ToJsonHelper1(macAddresses)}
                }
            ;
        }

        /// <summary>
        /// Set this instance to the values stored in a JSON JsonNode containing
        /// a copy of this structure.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            // The explicit casts throw if "id" is missing or out of range for a uint.
            id = (uint)jvalue["id"];  // uint32
            // Entries are appended to the current list rather than replacing it.
            __FromJsonHelper1(jvalue["macAddresses"], macAddresses);
        }

        private JsonNode __ToJsonHelper1(List<List<byte>> __member)
        {
            JsonArray __retVal =  new JsonArray();
            foreach (List<byte> __l in __member)
            {
                __retVal.Add(__ToJsonHelper2(__l));
            }
            return __retVal;
        }
        private JsonNode __ToJsonHelper2(List<byte> __member)
        {
            JsonArray __retVal =  new JsonArray();
            foreach (byte __l in __member)
            {
                __retVal.Add(__l);
            }
            return __retVal;
        }
        private void __FromJsonHelper1(JsonNode jvalue, List<List<byte>> __l)
        {
            foreach (JsonNode __jn in (JsonArray)(jvalue))
            {
                List<byte> __i = new List<byte>();
                __FromJsonHelper2(__jn, __i);
                __l.Add(__i);
            }
        }
        private void __FromJsonHelper2(JsonNode jvalue, List<byte> __l)
        {
            foreach (JsonNode __jn in (JsonArray)(jvalue))
            {
                // A JSON value outside 0..255 fails this conversion instead of wrapping.
                byte   __i = (byte)__jn;
                __l.Add(__i);
            }
        }
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }

            // This cast throws if the other object is a different marshaling class.
            AVBCardInfo __o = (AVBCardInfo)__otherObj;
            if (id != __o.id)
            {
                return false;
            }
            if (!__CompareHelper1(macAddresses, __o.macAddresses))
            {
                return false;
            }

            return true;
        }

        private int __MemberSizeHelper1(List<List<byte>> __member)
        {
            // The 4 bytes are the outer count. Each address then adds a 4-byte length plus its
            // bytes.
            int __retVal = 4;
            foreach(List<byte> __msg in __member)
            {
                __retVal+= 4 + __msg.Count;
            }

            return __retVal;
        }

        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<List<byte>> __sequenceList)
        {
            bool __retVal = true;
            if (__currentIndex + 4 <= __indexLimit) 
            {
                // The count is read as unsigned, so a large value cannot go negative. The per-item
                // bounds checks below stop the loop when the data runs out.
                uint __vectLen = (uint)__wireBytes[__currentIndex++] << 24 | (uint)__wireBytes[__currentIndex++] << 16 | (uint)__wireBytes[__currentIndex++] << 8 | __wireBytes[__currentIndex++];
                for (ulong __i=0;__i<__vectLen;__i++)
                {
                    List<byte> __l = new List<byte>();
                    // There are no bytes left for an item the count says exists, so the list is
                    // truncated and unpacking fails.
                    if (__currentIndex == __indexLimit)
                    {
                        return false;
                    }
                    if (!__UnpackHelper2(__wireBytes, ref __currentIndex, __indexLimit, __l))
                    {
                        return false;
                    }
                    __sequenceList.Add(__l);
                }
                return __retVal;
            }

            return false;
        }
        private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<byte> __sequenceList)
        {
            bool __retVal = true;
            if (__currentIndex + 4 <= __indexLimit) 
            {
                uint __vectLen = (uint)__wireBytes[__currentIndex++] << 24 | (uint)__wireBytes[__currentIndex++] << 16 | (uint)__wireBytes[__currentIndex++] << 8 | __wireBytes[__currentIndex++];
                for (ulong __i=0;__i<__vectLen;__i++)
                {
                    // Each byte is bounds-checked, so a length larger than the data fails instead
                    // of overrunning.
                    if (__currentIndex>=__indexLimit)
                    {
                        return false;
                    }
                    byte __temp_l = (byte)__wireBytes[__currentIndex++];
                    __sequenceList.Add(__temp_l);
                }
                return __retVal;
            }

            return false;
        }


        private void __PackHelper1(List<List<byte>> __member, byte[] __destination, ref int __index)
        {
            int __size = __member.Count;
            __destination[__index++] = (byte)(__size >> 24);
            __destination[__index++] = (byte)(__size >> 16);
            __destination[__index++] = (byte)(__size >> 8);
            __destination[__index++] = (byte)(__size);

            foreach (List<byte> __l in __member)
            {
                __PackHelper2(__l, __destination, ref __index);
            }
        }
        private void __PackHelper2(List<byte> __member, byte[] __destination, ref int __index)
        {
            int __size = __member.Count;
            __destination[__index++] = (byte)(__size >> 24);
            __destination[__index++] = (byte)(__size >> 16);
            __destination[__index++] = (byte)(__size >> 8);
            __destination[__index++] = (byte)(__size);

            foreach (byte __l in __member)
            {
                __destination[__index++] = __l;
            }
        }

        /// <summary>
        /// Lists are equal only with the same count and the same elements in the same order.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<List<byte>> __item1, IEnumerable<List<byte>> __item2)
        {
            using var __enumerator1 = __item1.GetEnumerator();
            using var __enumerator2 = __item2.GetEnumerator();
                
            while (__enumerator1.MoveNext())
            {
                if (!__enumerator2.MoveNext()) 
                {
                    return false;
                }
                if (!__CompareHelper2(__enumerator1.Current, __enumerator2.Current))
                {
                    return false;
                }
            }
            // If the second sequence still has elements, it is longer, so the lists are not equal.
            return !__enumerator2.MoveNext();
        }
        private bool __CompareHelper2(IEnumerable<byte> __item1, IEnumerable<byte> __item2)
        {
            using var __enumerator1 = __item1.GetEnumerator();
            using var __enumerator2 = __item2.GetEnumerator();
                
            while (__enumerator1.MoveNext())
            {
                if (!__enumerator2.MoveNext()) 
                {
                    return false;
                }
                if (!(__enumerator1.Current == __enumerator2.Current))
                {
                    return false;
                }
            }
            return !__enumerator2.MoveNext();
        }
    } // End Custom Struct AVBCardInfo
}
