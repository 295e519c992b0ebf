using System;
using System.Collections.Generic;
using System.Text;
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
    /// This type, DynamicDelayBlockInfo, is a custom marshaling class.
    /// </summary>
    public sealed class DynamicDelayBlockInfo : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {

        // Structure Members
        private readonly Welvitec.CmdPipe.BOA2.BOA.Address blockAddr;
        private string groupName;
        private readonly Welvitec.CmdPipe.BOA2.BOA.Address dynamicDelayAddr;
        private Int32 staticEqTimestampUs;
        private Int32 island;
        private readonly List<Welvitec.CmdPipe.BOA2.AVBlockCommon.OneAVPortLatency> perStreamLatencies;
    
        /// <summary>
        /// Constructs and initializes a new DynamicDelayBlockInfo
        /// </summary>
        public DynamicDelayBlockInfo()
        {
            blockAddr=new Welvitec.CmdPipe.BOA2.BOA.Address();
            groupName=string.Empty;
            dynamicDelayAddr=new Welvitec.CmdPipe.BOA2.BOA.Address();
            staticEqTimestampUs=0;
            island=0;
            perStreamLatencies=new List<Welvitec.CmdPipe.BOA2.AVBlockCommon.OneAVPortLatency>();
        }
        public Welvitec.CmdPipe.BOA2.BOA.Address BlockAddr => blockAddr;
        public string GroupName { get => groupName; set => groupName = value; }
        public Welvitec.CmdPipe.BOA2.BOA.Address DynamicDelayAddr => dynamicDelayAddr;
        public Int32 StaticEqTimestampUs { get => staticEqTimestampUs; set => staticEqTimestampUs = value; }
        public Int32 Island { get => island; set => island = value; }
        public List<Welvitec.CmdPipe.BOA2.AVBlockCommon.OneAVPortLatency> PerStreamLatencies => perStreamLatencies;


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
                // 44 is the fixed part: the size prefix, both addresses, the timestamp and island.
                // The name adds a 4-byte length, its bytes and a zero byte. The latency list adds
                // a 4-byte count plus 24 bytes per entry. For example, name "G1" with two
                // latencies gives 44 + 7 + 52 = 103.
                return 44 + (Encoding.UTF8.GetBytes(groupName).Length + 5) + (4 + perStreamLatencies.Count * 24);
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
            return typeof(DynamicDelayBlockInfo);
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

            if (__currentIndex + 4 <= __indexLimit)
            {
                __sizeOfMessage = __wireBytes[__currentIndex++] << 24 | __wireBytes[__currentIndex++] << 16 | __wireBytes[__currentIndex++] << 8 | __wireBytes[__currentIndex++];
                // Sizes of 4 or less, or sizes past __indexLimit, fail without moving __index.
                if (__sizeOfMessage <= 4 || __index + __sizeOfMessage > __indexLimit )
                {
                    __retVal=false;
                }
                else
                {
                    // Nested unpacks below are limited to this struct's declared size.
                    __indexLimit = __index + __sizeOfMessage;
                    __retVal = true;
                    // A message that ends at any field boundary is accepted, and later fields keep
                    // their prior values. The same rule repeats after each field.
                    if (__currentIndex == __indexLimit)
                    {
                        __retVal = true;
                    }
                    else if (!blockAddr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        __retVal = false;
                    }
                    else if (__currentIndex + 4 > __indexLimit)
                    {
                        __retVal = __currentIndex == __indexLimit;
                    }
                    else
                    {
                        uint __sz_groupName = (uint)__wireBytes[__currentIndex++] << 24 | (uint)__wireBytes[__currentIndex++] << 16 | (uint)__wireBytes[__currentIndex++] << 8 | (uint)__wireBytes[__currentIndex++];
                        // The name length includes its zero terminator and must fit inside the
                        // message.
                        if (__currentIndex + __sz_groupName > __indexLimit)
                        {
                            __retVal = false;
                        }
                        else
                        {
                            // One byte is dropped for the terminator. A length of 0 or 1 gives an
                            // empty name.
                            if (__sz_groupName > 1)
                            {
                                groupName = Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)__sz_groupName - 1);
                            }
                            else
                            {
                                groupName = string.Empty;
                            }

                            __currentIndex += (int)__sz_groupName;
                            if (__currentIndex == __indexLimit)
                            {
                                __retVal = true;
                            }
                            else if (!dynamicDelayAddr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                            {
                                __retVal = false;
                            }
                            else if (__currentIndex + 4 > __indexLimit)
                            {
                                __retVal = __currentIndex == __indexLimit;
                            }
                            else
                            {
                                // The signed fields are rebuilt from big-endian bytes, and bit 31
                                // becomes the sign.
                                Int32 __staticEqTimestampUs = __wireBytes[__currentIndex++] << 24 | __wireBytes[__currentIndex++] << 16 | __wireBytes[__currentIndex++] << 8 | __wireBytes[__currentIndex++];
                                staticEqTimestampUs = __staticEqTimestampUs;
                                if (__currentIndex + 4 > __indexLimit)
                                {
                                    __retVal = __currentIndex == __indexLimit;
                                }
                                else
                                {
                                    Int32 __island = __wireBytes[__currentIndex++] << 24 | __wireBytes[__currentIndex++] << 16 | __wireBytes[__currentIndex++] << 8 | __wireBytes[__currentIndex++];
                                    island = __island;
                                    if (__currentIndex == __indexLimit) // done - have all the data for this struct
                                    {
                                        __retVal = true;
                                    }
                                    else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, perStreamLatencies)) 
                                    {
                                        __retVal=false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (__retVal)
            {
                // __index moves by the declared size, not by the bytes consumed.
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
		    int __structSize = WireByteSize;

            PackWireBytes(__destination, ref __index, __structSize);
        }

		/// <summary>
		/// This is the PackWireBytes private routine that all other variants rely
        /// upon.
		/// </summary>
        private void PackWireBytes(byte[] __destination, ref Int32 __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;

            // Field order here must match the unpack order: blockAddr, name, dynamicDelayAddr,
            // timestamp, island, latencies.
            blockAddr.PackWireBytes(__destination, ref __index);
            byte[] __b = Encoding.UTF8.GetBytes(groupName);
            // The length written counts the trailing zero byte that follows the name.
            int __t = __b.Length + 1;
            __destination[__index++] = (byte)(__t >> 24);
            __destination[__index++] = (byte)(__t >> 16);
            __destination[__index++] = (byte)(__t >> 8);
            __destination[__index++] = (byte)(__t);
            __b.CopyTo(__destination, __index);
            __index+=__b.Length;
            __destination[__index++] = 0;

            dynamicDelayAddr.PackWireBytes(__destination, ref __index);

            __destination[__index++] = (byte)(staticEqTimestampUs >> 24);
            __destination[__index++] = (byte)(staticEqTimestampUs >> 16);
            __destination[__index++] = (byte)(staticEqTimestampUs >> 8);
            __destination[__index++] = (byte)(staticEqTimestampUs);

            __destination[__index++] = (byte)(island >> 24);
            __destination[__index++] = (byte)(island >> 16);
            __destination[__index++] = (byte)(island >> 8);
            __destination[__index++] = (byte)(island);

            __PackHelper1(perStreamLatencies, __destination, ref __index);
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
                    {"blockAddr", blockAddr.ToJson()},
                    {"groupName", groupName},
                    {"dynamicDelayAddr", dynamicDelayAddr.ToJson()},
                    {"staticEqTimestampUs", staticEqTimestampUs},
                    {"island", island},
                    {"perStreamLatencies", __ToJsonHelper1(perStreamLatencies)}
                }
            ;
        }

        /// <summary>
        /// Set this instance to the values stored in a JSON JsonNode containing
        /// a copy of this structure.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            blockAddr.FromJson(jvalue["blockAddr"]);
            groupName = (string)jvalue["groupName"];
            dynamicDelayAddr.FromJson(jvalue["dynamicDelayAddr"]);
            staticEqTimestampUs = (int)jvalue["staticEqTimestampUs"];  // int32
            island = (int)jvalue["island"];  // int32
            // Parsed entries are appended to the current list.
            __FromJsonHelper1(jvalue["perStreamLatencies"], perStreamLatencies);
        }

        private JsonNode __ToJsonHelper1(List<Welvitec.CmdPipe.BOA2.AVBlockCommon.OneAVPortLatency> __member)
        {
            JsonArray __retVal =  new JsonArray();
            foreach (Welvitec.CmdPipe.BOA2.AVBlockCommon.OneAVPortLatency __l in __member)
            {
                __retVal.Add(__l.ToJson());
            }
            return __retVal;
        }
        private void __FromJsonHelper1(JsonNode jvalue, List<Welvitec.CmdPipe.BOA2.AVBlockCommon.OneAVPortLatency> __l)
        {
            foreach (JsonNode __jn in (JsonArray)(jvalue))
            {
                Welvitec.CmdPipe.BOA2.AVBlockCommon.OneAVPortLatency __i = new Welvitec.CmdPipe.BOA2.AVBlockCommon.OneAVPortLatency();
                __i.FromJson(__jn);
                __l.Add(__i);
            }
        }
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }

            // This cast throws for a different marshaling class.
            DynamicDelayBlockInfo __o = (DynamicDelayBlockInfo)__otherObj;
            if (!blockAddr.ValueEquals(__o.blockAddr))
            {
                return false;
            }
            if (groupName != __o.groupName)
            {
                return false;
            }
            if (!dynamicDelayAddr.ValueEquals(__o.dynamicDelayAddr))
            {
                return false;
            }
            if (staticEqTimestampUs != __o.staticEqTimestampUs)
            {
                return false;
            }
            if (island != __o.island)
            {
                return false;
            }
            if (!__CompareHelper1(perStreamLatencies, __o.perStreamLatencies))
            {
                return false;
            }

            return true;
        }

        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<Welvitec.CmdPipe.BOA2.AVBlockCommon.OneAVPortLatency> __sequenceList)
        {
            bool __retVal = true;
            if (__currentIndex + 4 <= __indexLimit) 
            {
                uint __vectLen = (uint)__wireBytes[__currentIndex++] << 24 | (uint)__wireBytes[__currentIndex++] << 16 | (uint)__wireBytes[__currentIndex++] << 8 | __wireBytes[__currentIndex++];
                for (ulong __i=0;__i<__vectLen;__i++)
                {
                    Welvitec.CmdPipe.BOA2.AVBlockCommon.OneAVPortLatency __l = new Welvitec.CmdPipe.BOA2.AVBlockCommon.OneAVPortLatency();
                    // No bytes remain for an entry the count promises, so unpacking fails.
                    if (__currentIndex == __indexLimit)
                    {
                        return false;
                    }
                    if (!__l.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        return false;
                    }
                    __sequenceList.Add(__l);
                }
                return __retVal;
            }

            return false;
        }

        /// <summary>
        /// The entry count is written first, then each entry in list order, as __UnpackHelper1
        /// reads them.
        /// </summary>
        private void __PackHelper1(List<Welvitec.CmdPipe.BOA2.AVBlockCommon.OneAVPortLatency> __member, byte[] __destination, ref int __index)
        {
            int __size = __member.Count;
            __destination[__index++] = (byte)(__size >> 24);
            __destination[__index++] = (byte)(__size >> 16);
            __destination[__index++] = (byte)(__size >> 8);
            __destination[__index++] = (byte)(__size);

            foreach (Welvitec.CmdPipe.BOA2.AVBlockCommon.OneAVPortLatency __l in __member)
            {
                __l.PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>
        /// Lists are equal only with the same length and pairwise-equal entries in the same order.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<Welvitec.CmdPipe.BOA2.AVBlockCommon.OneAVPortLatency> __item1, IEnumerable<Welvitec.CmdPipe.BOA2.AVBlockCommon.OneAVPortLatency> __item2)
        {
            using var __enumerator1 = __item1.GetEnumerator();
            using var __enumerator2 = __item2.GetEnumerator();
                
            while (__enumerator1.MoveNext())
            {
                if (!__enumerator2.MoveNext()) 
                {
                    return false;
                }
                if (!__enumerator1.Current.ValueEquals(__enumerator2.Current))
                {
                    return false;
                }
            }
            return !__enumerator2.MoveNext();
        }
    } // End Custom Struct DynamicDelayBlockInfo
}
