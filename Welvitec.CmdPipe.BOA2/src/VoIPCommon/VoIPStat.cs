using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;

namespace  Welvitec.CmdPipe.BOA2.VoIPCommon
{

    /*
    Structure Name: VoIPStat
    type: struct 
    */
    
    public sealed class VoIPStat : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /* **** NO fields for constant packed object size. **** */

        /* ********  WireByte Fields ******** */
        readonly PerCardNetworkStat networkStat;
        /// <summary>
        /// Wire order is networkStat and firmwareInfo as nested sized structs, then callStat as a
        /// 4-byte big-endian count followed by the elements. The list has no size prefix of its
        /// own.
        /// </summary>
        readonly PerCardFirmwareInfo firmwareInfo;
        readonly List<PerChannelCallStat> callStat;
        /* **** Default constructor for class. **** */
        public VoIPStat()
        {
            // The members are readonly and created only here. Unpacking and FromJson fill these
            // same instances, and callStat is appended to rather than replaced.
            networkStat = new PerCardNetworkStat();
            firmwareInfo = new PerCardFirmwareInfo();
            callStat = new List<PerChannelCallStat>();
        }

        /* **** Properties to get fields **** */
        public PerCardNetworkStat NetworkStat
        {
            get
            {
                return networkStat;
            }
        }

        public PerCardFirmwareInfo FirmwareInfo
        {
            get
            {
                return firmwareInfo;
            }
        }

        public List<PerChannelCallStat> CallStat
        {
            get
            {
                return callStat;
            }
        }

        /* **** Wire packed structure object size **** */
        public int WireByteSize
        {
            // Each call entry is counted as 20 bytes. PackWireBytes() sizes its buffer from this
            // total, so 20 must equal what one PerChannelCallStat packs to. With 2 calls the total
            // is 4 + network + firmware + 4 + 40.
            get
            {
                /* Calculate Size */
                return 4 /* Size */ + networkStat.WireByteSize + firmwareInfo.WireByteSize +
                /* call sequence size */ 4 + callStat.Count * 20;
            }
        }

        /// <summary>
        /// False because the total grows with callStat.Count.
        /// </summary>
        public bool SizeIsConstant
        {
            get
            {
                return false;
            }
        }

        /* **** Returns the CLR type. **** */
        public Type ValueType()
        {
            return typeof(VoIPStat);
        }

        public object AsValue()
        {
            return this;
        }

        /* ************* Wire Marshaling Code ************ */

        /* **** Wrapper for unpacking byte stream received from wire. **** */
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /* **** Unpack from wire **** */
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __curIndex = __index;
            int __structSize = 0;
            bool __ret = true;
            /* Read Struct Size */
            if (__curIndex + 4 > __indexLimit)
            {
                return false;
            }
            __structSize = (int)((__wireBytes[__curIndex+0] << 24) |
                (__wireBytes[__curIndex+1] & 0xFF) << 16 |
                (__wireBytes[__curIndex+2] & 0xFF) << 8 |
                (__wireBytes[__curIndex+3] & 0xFF));
            /* Consume already unpacked length in the wire bytes */
            __curIndex += 4;

            /* size should be atleast 4 */
            if (__structSize <= 4 || __index + __structSize > __indexLimit)
            {
                return false;
            }
            __indexLimit = __index + __structSize;

            do
            {
                /* If Size is
                 * = 4 no fields in further subbuffer
                 * > 4 sub buffer can have fields */
                if (__curIndex == __indexLimit)
                {
                    break;
                }

                /* Unpack networkStat */
                __ret = networkStat.UnpackWireBytes(__wireBytes, ref __curIndex, __indexLimit);
                if (!__ret)
                {
                    break;
                }
                

                /* If Size is
                 * = 4 no fields in further subbuffer
                 * > 4 sub buffer can have fields */
                if (__curIndex == __indexLimit)
                {
                    break;
                }

                /* Unpack firmwareInfo */
                __ret = firmwareInfo.UnpackWireBytes(__wireBytes, ref __curIndex, __indexLimit);
                if (!__ret)
                {
                    break;
                }
                

                /* If Size is
                 * = 4 no fields in further subbuffer
                 * > 4 sub buffer can have fields */
                if (__curIndex == __indexLimit)
                {
                    break;
                }

                /* Unpack callStat */
                __ret = this.__UnpackHelper1(__wireBytes, ref __curIndex, __indexLimit, callStat);
                // The helper appends to callStat without clearing it first, so unpacking into an
                // instance that already holds calls keeps the earlier ones.
                if (!__ret)
                {
                    break;
                }
                

            } while(false);

            if (__ret)
            {
                /* consume the unpacked buffer from available buffer. */
                __index += __structSize;
            }

            return __ret;
        }

        /* **** Packs bytes into a buffer for transmitting over the wire. **** */
        public byte[] PackWireBytes()
        {
            // WireByteSize is read once here and used for both the buffer length and the size
            // prefix.
            int __structSize = WireByteSize; /* Get Size in bytes */
            byte[] __tempBytes = new byte[__structSize];
            int __index = 0;
            this.PackWireBytes(__tempBytes, ref __index, __structSize);
            return __tempBytes;
        }

        /* **** Packs bytes into a buffer for with fixed index. **** */
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            /* Struct Size */
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize >> 0);

            /* Pack network stat */
            networkStat.PackWireBytes(__destination, ref __index);
            

            /* Pack firmware info */
            firmwareInfo.PackWireBytes(__destination, ref __index);
            

            /* Pack callStat */
            this.__PackHelper1(callStat, __destination, ref __index);
            
        }


        /* ******* JSON Marshaling Code ******** */

        public JsonNode ToJson()
        {
            JsonObject __json = new JsonObject();
            __json.Add("networkStat", networkStat.ToJson()); // Pack structure
            __json.Add("firmwareInfo", firmwareInfo.ToJson()); // Pack structure
            __json.Add("callStat", this.__ToJsonHelper1(callStat));
            return __json;
        }

        /* **** Unpack data in JSON tokens to language structure or class **** */
        public void FromJson(JsonNode jvalue)
        {
            /* Struct with struct, String, number type */
            this.networkStat.FromJson(jvalue["networkStat"]); // Struct with struct, String, number type
            this.firmwareInfo.FromJson(jvalue["firmwareInfo"]); // Struct with struct, String, number type
            // The list is not cleared before the JSON elements are added, so existing entries
            // remain.
            this.__FromJsonHelper1(jvalue["callStat"], callStat);
        }
        private JsonNode __ToJsonHelper1(List<PerChannelCallStat> __member)
        {
            JsonArray __jsonArray = new JsonArray();
            foreach (PerChannelCallStat __v in __member)
            {
                JsonNode __jsonEl;
                __jsonEl = __v.ToJson();
                __jsonArray.Add(__jsonEl);
            }
            return __jsonArray;
        }
        private void __FromJsonHelper1(JsonNode jvalue, List<PerChannelCallStat> __l)
        {
            // Casting null gives null, and foreach then throws NullReferenceException. A node that
            // is not an array fails the cast.
            foreach (JsonNode __jsonEl in (JsonArray)jvalue)
            {
                PerChannelCallStat __v = new PerChannelCallStat();
                __v.FromJson(__jsonEl);
                __l.Add(__v);
            }
        }

        /**** Value comparison  ****/
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            VoIPStat __otherValue = (VoIPStat)__otherObj;
            // Field networkStat
            if (!networkStat.ValueEquals(__otherValue.networkStat))
            {
                return false;
            }

            // Field firmwareInfo
            if (!firmwareInfo.ValueEquals(__otherValue.firmwareInfo))
            {
                return false;
            }

            // Field callStat
            if (!this.__CompareHelper1(callStat, __otherValue.callStat))
            {
                return false;
            }

            return true;
        }

        /* ******* Unpack helpers for list type fields ******** */
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<PerChannelCallStat> __sequenceList)
        {
            bool __ret = true;

            // Fewer than 4 bytes left for the count fails the list. The caller stops at the limit
            // first, so zero bytes left never reaches here.
            if (__currentIndex + 4 <= __indexLimit)
            {
                UInt32 __elementCount;
                // The bytes are not masked, but each byte converts to a non-negative int, so the
                // UInt32 cast yields counts from 0 up to 4294967295.
                __elementCount = (UInt32)(((__wireBytes[__currentIndex + 0]) << 24) |
                    ((__wireBytes[__currentIndex + 1]) << 16) |
                    ((__wireBytes[__currentIndex + 2]) << 8) |
                    (__wireBytes[__currentIndex + 3]));
                
                __currentIndex += 4;
                for (UInt32 __i = 0; __i < __elementCount; __i++)
                {
                    PerChannelCallStat __elementData = new PerChannelCallStat();
                    // Running out of bytes before the count is reached counts as success. Fewer
                    // elements than the count are kept without error.
                    if (__currentIndex == __indexLimit)
                    {
                        __ret = true;
                        break;
                    }

                    // Each element reads its own prefix and is bounded by the outer limit. A
                    // failure leaves the elements already added in the list.
                    if (!__elementData.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        __ret = false;
                        break;
                    }
                    
                    __sequenceList.Add(__elementData);
                   
                }
                return __ret;
            }
            
            return false;
        }

        /* ******* Pack helpers for list type fields ******** */
        private void __PackHelper1(List<PerChannelCallStat> __member, byte[] __destination, ref int __index)
        {

            // The count is written as a 4-byte big-endian int, so 3 elements give 00 00 00 03.
            int __counter = __member.Count;
            /* Set Length of Sequence Field */
            __destination[__index++] = (byte)(__counter >> 24);
            __destination[__index++] = (byte)(__counter >> 16);
            __destination[__index++] = (byte)(__counter >> 8);
            __destination[__index++] = (byte)(__counter >> 0);

            /* pack each element */
            foreach (PerChannelCallStat __var in __member)
            {
                __var.PackWireBytes(__destination, ref __index);
            }
        }

        /******* Comparison helpers for seqence type fields ******/

        private bool __CompareHelper1(IEnumerable<PerChannelCallStat> __item1, IEnumerable<PerChannelCallStat> __item2)
        {
            // Equality depends on order and length: both sides must yield the same number of
            // elements, and each pair must be ValueEquals. The using blocks dispose both
            // enumerators on every return.
            var __collection1 = __item1.GetEnumerator();
            var __collection2 = __item2.GetEnumerator();
            using (__collection1)
            using (__collection2)
            {
                while (__collection1.MoveNext())
                {
                    if (!__collection2.MoveNext())
                    {
                        return false;
                    }

                    if(!__collection1.Current.ValueEquals(__collection2.Current))
                    {
                        return false;
                    }
                }
                // Once the first sequence ends, any element still left in the second makes them
                // unequal.
                return !__collection2.MoveNext();
            }
        }
    }
}
