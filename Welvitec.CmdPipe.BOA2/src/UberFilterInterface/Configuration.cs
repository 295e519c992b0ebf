using Welvitec.CmdPipe.BOA2.BlockInterface;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.Json.Nodes;



namespace Welvitec.CmdPipe.BOA2.UberFilterInterface
{
    /// <summary>
    /// Wire layout is a 4-byte length prefix, the header, a 4-byte bypass flag, a 4-byte maxSlope,
    /// a count-prefixed list of band entries and a 4-byte channel count, all big-endian.
    /// </summary>
    public sealed  class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private readonly ConfigHeader hdr;
        private bool bypassAll;
        private UInt32 maxSlope;
        private readonly List<PerBandAttrs> bandAttrs;
        private UInt32 numChannels;

        public Configuration()
        {
            hdr = new ConfigHeader();
            bypassAll = false;
            maxSlope = 0;
            bandAttrs = new List<PerBandAttrs>();
            numChannels = 0;
        }

        public ConfigHeader Hdr
        {
            get
            {
                return hdr;
            }
        }
        public bool BypassAll
        {
            get
            {
                return bypassAll;
            }
            set
            {
                bypassAll = value;
            }
        }
        public UInt32 MaxSlope
        {
            get
            {
                return maxSlope;
            }
            set
            {
                maxSlope = value;
            }
        }
        public List<PerBandAttrs> BandAttrs
        {
            get
            {
                return bandAttrs;
            }
        }
        public UInt32 NumChannels
        {
            get
            {
                return numChannels;
            }
            set
            {
                numChannels = value;
            }
        }

        #region IBAWireStructMarshalingClass Members

        /// <summary>
        /// The number of bytes needed to hold the serialized version of this object.
        /// </summary>
        public int WireByteSize
        {
            get
            {
                // 24 covers the prefix, header, bypass flag, maxSlope and numChannels, 4 is the
                // list count and each band entry takes 52; three bands give 24 + 4 + 156 = 184.
                return 24 + (4 + (bandAttrs.Count * 52));
            }
        }

        /// <summary>
        /// The size of this type of object on on serialization. If the w
        /// object is variable sized, false must be returned.
        /// </summary>
        public bool SizeIsConstant
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// The Type class for this type of object. This is handy for
        /// casting and it's a convenient switch value. Programmers are
        /// too lazy to use some other identifiers.
        /// </summary>
        /// <returns>
        /// The detected .net type.
        /// </returns>
        public System.Type ValueType()
        {
            return typeof(Configuration);
        }

        /// <summary>
        /// Returns a reference to the object that implements this
        /// interface.
        /// </summary>
        /// <returns>
        /// A IBAObjectClass interface for this object.
        /// </returns>
        public object AsValue()
        {
            return this;
        }

        // Variably sized.
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            // Suppress the length check oby passing __wireBytes.Length
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Same contract as the fixed-size records: the limit is narrowed to the declared length,
        /// and only success advances __index by that length.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;

            bool __result = false;

            // Get the length of this struct
            if (__currentIndex + 4 <= __indexLimit)   //  (4 being the number of bytes of our length size value)
            {
                __structSize = __wireBytes[__currentIndex++] << 24;
                __structSize |= __wireBytes[__currentIndex++] << 16;
                __structSize |= __wireBytes[__currentIndex++] << 8;
                __structSize |= __wireBytes[__currentIndex++];

                if (__structSize > 4 && __index + __structSize <= __indexLimit) // (4 being the number of bytes of our length size value)
                {
                    __indexLimit = __index + __structSize;

                    // A record holding only its length prefix succeeds and leaves every field
                    // unchanged.
                    if (__currentIndex == __indexLimit)
                        __result = true;    // Nothing.
                    else if(!hdr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                        __result = false;
                    else if(__currentIndex + 4 <= __indexLimit)
                    {
                        // Any nonzero byte in the four-byte flag counts as true, although the
                        // packer only ever writes 0 or 1 in the last byte.
                        bypassAll = (__wireBytes[__currentIndex] != 0 || __wireBytes[__currentIndex + 1] != 0 || __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0);
                        __currentIndex += 4;
                        if (__currentIndex + 4 <= __indexLimit)
                        {
                            maxSlope = ((UInt32)(__wireBytes[__currentIndex++])) << 24;
                            maxSlope |= ((UInt32)__wireBytes[__currentIndex++]) << 16;
                            maxSlope |= ((UInt32)__wireBytes[__currentIndex++]) << 8;
                            maxSlope |= ((UInt32)__wireBytes[__currentIndex++]);

                            // A record ending right after maxSlope is accepted and leaves the band
                            // list and channel count untouched.
                            if (__currentIndex == __indexLimit)
                                __result = true;    // Nothing.
                            else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, bandAttrs))
                                __result = false;
                            else if (__currentIndex + 4 <= __indexLimit)
                            {
                                numChannels = ((UInt32)(__wireBytes[__currentIndex++])) << 24;
                                numChannels |= ((UInt32)__wireBytes[__currentIndex++]) << 16;
                                numChannels |= ((UInt32)__wireBytes[__currentIndex++]) << 8;
                                numChannels |= ((UInt32)__wireBytes[__currentIndex++]);
                                __result = true;
                            }
                            else
                                __result = (__currentIndex == __indexLimit);
                        }
                        else
                            __result = (__currentIndex == __indexLimit);
                    }
                    else
                        __result = (__currentIndex == __indexLimit);
                }
            }
            if (__result == true)
            {
                __index = __index + __structSize;
            }

            return __result;
        }

   
        /// <summary>
        /// Serialize this object into a byte[] buffer.
        /// </summary>
        /// <returns>
        /// A byte[] buffer containing the serialized object.
        /// </returns>
        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            byte[] __buffer = new byte[__structSize];

            int __index = 0;
            PackWireBytes(__buffer, ref __index, __structSize);
            return __buffer;
        }



        /// <summary>
        /// Serialize this object into a supplied byte[] buffer at a
        /// specified position. Designed to accept read and write
        /// buffers to reduce memory copying.
        /// </summary>
        /// <param name="__destination">
        /// A reference to the byte[] buffer where the objects serialized
        /// will be written. It is assumed that the supplier of the output
        /// buffer has made any desired bounds test.
        /// </param>
        /// <param name="__index">
        /// A reference to an int value where the serialized data will be
        /// written to, and on return, the index for the next byte after
        /// the serialized object will be stored.
        /// Updated on successful return.
        /// </param>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        // Manage packing a fully sized structure.
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);

            hdr.PackWireBytes(__destination, ref __index);
            // Three zero bytes then the flag byte form the 4-byte big-endian bypass field the
            // unpacker reads.
            __destination[__index++] = (byte)(0);
            __destination[__index++] = (byte)(0);
            __destination[__index++] = (byte)(0);
            
            __destination[__index++] = (byte)((bypassAll ? 1 : 0 ));
            __destination[__index++] = (byte)((maxSlope >> 24) & 0xFF);
            __destination[__index++] = (byte)((maxSlope >> 16) & 0xFF);
            __destination[__index++] = (byte)((maxSlope >> 8) & 0xFF);
            __destination[__index++] = (byte)((maxSlope) & 0xFF);
            // Writes the band count followed by each band's own length-prefixed encoding.
            __PackHelper1(bandAttrs, __destination, ref __index);
            __destination[__index++] = (byte)((numChannels >> 24) & 0xFF);
            __destination[__index++] = (byte)((numChannels >> 16) & 0xFF);
            __destination[__index++] = (byte)((numChannels >> 8) & 0xFF);
            __destination[__index++] = (byte)((numChannels) & 0xFF);
        }


        #endregion
        #region IBAJsonClass Members

        /// <summary>
        /// Encodes the data value of this objct to a Json encoded object.
        /// </summary>
        public JsonNode ToJson()
        {
            // The header is not part of the JSON form, so a JSON round trip keeps whatever header
            // this object already holds.
            return new JsonObject
            {
                ["bypassAll"] = bypassAll,
                ["maxSlope"] = maxSlope,
                ["bandAttrs"] = __ToJsonHelper1(bandAttrs),
                ["numChannels"] = numChannels
            };
        }

        /// <summary>
        /// Populates the data value of this object from a Json encoded object.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            bypassAll = (bool)jvalue["bypassAll"];
            maxSlope = (UInt32)jvalue["maxSlope"];
            // Bands are appended to the existing list rather than replacing it; a missing or
            // non-array bandAttrs value throws.
            __FromJsonHelper1(jvalue["bandAttrs"], bandAttrs);
            numChannels = (UInt32)jvalue["numChannels"];

        }
        #endregion
   
        JsonNode __ToJsonHelper1(List<PerBandAttrs> __member)
        {
            JsonArray sarray = new JsonArray();
            foreach (var item in __member)
            {
                sarray.Add(item.ToJson());        
            }
            return sarray;
        }
        
        void __FromJsonHelper1(JsonNode jvalue, List<PerBandAttrs> __l)
        {
            // Entries are added in array order, keeping the band order used on the wire.
            foreach (JsonNode jval in (JsonArray)jvalue)
            {
                PerBandAttrs __newitem = new PerBandAttrs();
                __newitem.FromJson((JsonNode)jval);
                __l.Add(__newitem);
            }
        }
        
        /// <summary>
        /// Bands are compared pairwise in order, so lists of different length or order are unequal;
        /// a non-null argument of another type throws InvalidCastException.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
                return false;
    
            Configuration __other = (Configuration)__otherObj;
    
            if (!this.hdr.ValueEquals(__other.hdr))
               return false;

            if (this.bypassAll != __other.bypassAll)
               return false;

            if (this.maxSlope != __other.maxSlope)
               return false;

            if (!__CompareHelper1(this.bandAttrs, __other.bandAttrs))
                return false;
            if (this.numChannels != __other.numChannels)
               return false;
    
            return true;
    
        }
        
        /// <summary>
        /// The count is the number of band entries, not bytes; each entry carries its own length
        /// prefix and is bounded by the record limit.
        /// </summary>
        bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, System.Collections.Generic.List<PerBandAttrs> __sequenceList)
        {
            const int __unpack_success = 0;
            const int __unpack_fail = 1;
            const int __unpack_end_of_buffer = 2;
            int __state = __unpack_success; 
            
            if (__currentIndex + 4 <= __indexLimit)
            {
                
                UInt32 __count = ((UInt32)(__wireBytes[__currentIndex++])) << 24;
                __count |= ((UInt32)__wireBytes[__currentIndex++]) << 16;
                __count |= ((UInt32)__wireBytes[__currentIndex++]) << 8;
                __count |= ((UInt32)__wireBytes[__currentIndex++]);
                
                // Running out of bytes before the count is reached fails the whole list, and
                // entries read before that point stay in the list.
                for (int i = 0; i < __count; ++i)
                {
                    var __newItem = new  PerBandAttrs();
                    if(__currentIndex == __indexLimit)
                    {
                        __state = __unpack_end_of_buffer;
                        break;
                    }                    
                    if(!__newItem.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        __state = __unpack_fail;
                        break;
                    }

                    __sequenceList.Add(__newItem);
                }
                
                if(__state == __unpack_success)
                {
                    return true; 
                }

            }
            return false;        
        }
        void __PackHelper1(System.Collections.Generic.List<PerBandAttrs> __member, byte[] __destination, ref int __index)
        {

            int __count = __member.Count;
            __destination[__index++] = (byte)((__count >> 24) & 0xFF);
            __destination[__index++] = (byte)((__count >> 16) & 0xFF);
            __destination[__index++] = (byte)((__count >> 8) & 0xFF);
            __destination[__index++] = (byte)((__count) & 0xFF);

            foreach(var __seqEntryInst in __member)
            {
                __seqEntryInst.PackWireBytes(__destination, ref __index);
            }
        }
        
        /// <summary>
        /// True only when both sequences reach their end together with every pair equal; two empty
        /// lists compare equal.
        /// </summary>
        bool __CompareHelper1(IEnumerable<PerBandAttrs> __item1, IEnumerable<PerBandAttrs> __item2)
        {
            using var __e1 = __item1.GetEnumerator();
            using var __e2 = __item2.GetEnumerator();
    
            while (__e1.MoveNext())
            {
                if (!__e2.MoveNext())
                    return false;  // Second sequence is shorter
        
                if (!__e1.Current.ValueEquals(__e2.Current))
                    return false;  // Items not equal
        
            }
            return !__e2.MoveNext();
        }
        
    }
}
