namespace Welvitec.CmdPipe.BOA2.VoIPCommon
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Text.Json.Nodes;
    using System.Text;
    using Welvitec.CmdPipe.BOA2.Common;
    using Welvitec;

    /////start class definition
    /// <summary>
    /// PerChannelCodecData
    /// </summary>
    public sealed class PerChannelCodecData : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private readonly List<codecData> codec;

        /// <summary>
        /// PerChannelCodecData constructor
        /// </summary>
        public PerChannelCodecData()
        {
            this.codec = new List< codecData >();
        }

        /// <summary>
        /// Property for codec
        /// </summary> 
        /// <remarks>**cC++type** = List<codecData></remarks>
        public System.Collections.Generic.List<codecData> Codec
        {
            get { return this.codec; }
        }

        /// <summary>
        /// Serializes to byte array whose size is equal to this.WireByteSize.
        /// </summary>///
        /// <returns> Returns the packed bytes</returns>
        public byte[] PackWireBytes()
        {
            // Allocate space for our bytes.
            int structSize = this.WireByteSize;
            byte[] bytes = new byte[structSize];
            // Pack the bytes into our space.
            int index = 0;
            this.PackWireBytes(bytes, ref index, structSize);
            return bytes;
        }

        /// <summary>
        /// Serializes into a supplied destination array. Serialization will start at
        /// the specified starting index.  The index value passed in this method will
        /// be advanced by the number of bytes serialized.
        /// </summary>
        /// <param name="dest">The bytes must have length sufficient for serialization.</param>
        /// <param name = "index ref">Position to get or put the byte</param>
        public void PackWireBytes(byte[] dest, ref int index)
        {
            // The size prefix is computed here, so callers never pass a size of their own.
            PackWireBytes(dest, ref index, this.WireByteSize);
        }

        /// <summary>
        /// Unpacks an array of bytes into the class members using the
        /// format defined in the class specification.
        /// Starts at the beginning of the byte array.
        /// </summary>
        /// <param name="bytes">Array of bytes to extract class data from</param>
        /// <returns>Returns Whether the unpack operation was successful</returns>
        public bool UnpackWireBytes(byte[] bytes)
        {
            int index = 0;
            return UnpackWireBytes(bytes, ref index, bytes.Length);
        }

        public bool UnpackWireBytes(byte[] bytes, ref int index, int index_limit)
        {
            int idx = index;
            int byteSizeOfThisStruct = 0;

            if (idx + 4 > index_limit)
            {
                return false;
            }
            
            // The size is read as a signed int, so a first byte of 0x80 or above gives a negative
            // size, which the check below rejects.
            byteSizeOfThisStruct = (bytes[idx] << 24) | 
                                (bytes[idx + 1] << 16) | 
                                (bytes[idx + 2] << 8) | 
                                (bytes[idx + 3]);
            idx += 4;
            
            // Header sanity check: a declared size of 4 or less is rejected, even though a bare
            // header would fit. The check against index_limit stops a nested record from claiming
            // bytes beyond its parent's bound.
            if (byteSizeOfThisStruct <= 4 || index + byteSizeOfThisStruct > index_limit)
            {
                return false;
            }

            // From here on, reads are bounded by this record's own declared size rather than the
            // caller's limit. Bytes left unread inside that size are skipped, because index always
            // advances by the declared size and not by what was consumed.
            index_limit = index + byteSizeOfThisStruct;

            // If the declared size covers only the header, the codec list is left as it was and
            // the unpack still succeeds. Items are only ever appended, so unpacking into a
            // non-empty instance keeps the earlier entries.
            if (idx == index_limit)
            {
                index += byteSizeOfThisStruct;
                return true;
            }

            if (!__UnpackHelper1(bytes, ref idx, index_limit, codec))
            {
                return false;
            }

            index += byteSizeOfThisStruct;
            return true;
        } 
        
        /// <summary>
        /// Serialize the value to a JsonNode
        /// </summary>
        public JsonNode ToJson()
        {
            var jsonValue = new JsonObject
            {
                ["codec"] = __ToJsonHelper1(this.codec)
            };

            return jsonValue;
        } 

        /// <summary>
        /// Sets fields in this object to the values in the JsonNode
        /// </summary>
        public void FromJson( JsonNode jvalue )
        {
           __FromJsonHelper1(jvalue["codec"], this.codec);
        } 

        private JsonNode __ToJsonHelper1(List<codecData> __member)
        {
            var jsonArray = new JsonArray();
            foreach (var item in __member)
            {
                    jsonArray.Add(item.ToJson());
            }
            return jsonArray;
        }

        private void __FromJsonHelper1(JsonNode jvalue, List<codecData> __l)
        {
            // jvalue must be a JSON array. A missing key gives null here, and the cast and loop
            // then fail. Parsed items are appended to the existing list, not used to replace it.
            foreach (JsonNode item in (JsonArray)jvalue)
            {
                var valueInitialized = new codecData();
                valueInitialized.FromJson(item);
                __l.Add(valueInitialized);
            }
        }
        public bool SizeIsConstant
        {
            get {return false;}
        }
        public int WireByteSize
        {
            get            
            { 
                // Wire layout: 4-byte record size, then a 4-byte item count, then the items. All
                // integers are big-endian.
                int size = 4; // added for the top-level struct size property
                // Each codecData is counted as exactly 20 bytes, which must match codecData's own
                // WireByteSize. If codecData ever becomes variable-sized, this sum and the buffer
                // allocated from it will be wrong. Example: 3 codecs give 4 + 4 + 3*20 = 68 bytes.
                size += (4 + (this.codec.Count * 20));
                return size;
            } 
        }

        /// <summary>
        /// Returns the type for this value.
        /// </summary>
        public System.Type ValueType()
        {
            return typeof(PerChannelCodecData);
        }

        /// <summary>
        /// Returns this object.
        /// </summary>
        public object AsValue()
        {
            return (object)this;
        }
        
        /// <summary>
        /// Function returns if value is equal to this.Value
        /// </summary>
        ///<param name="otherObj">IBAWireStructMarshalingClass value to compare</param>
        ///
        public bool ValueEquals(IBAWireStructMarshalingClass otherObj)
        {
            if (otherObj == null)
            {
                return false;
            }

            // The cast throws InvalidCastException if otherObj is a different record type, rather
            // than returning false.
            var other = (PerChannelCodecData)otherObj;

            if (!this.__CompareHelper1(this.codec, other.codec))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Helper function for unpacking.
        /// </summary>
        ///<param name="wireBytes">Bytes from device</param>
        ///<param name="currentIndex">Current Index</param>
        ///<param name="indexLimit">Index read limit</param>
        ///<param name="sequenceList">Sequence list to add values to from the bytes</param>
        ///
        private bool __UnpackHelper1(byte[] wireBytes, ref int currentIndex, int indexLimit, List<codecData> sequenceList)
        {
            // Fewer than 4 bytes left for the count is a failure, not an empty list. The count is
            // unsigned and is not checked against the remaining bytes, so an oversized count fails
            // through the per-item bound checks rather than up front.
            if (currentIndex + 4 <= indexLimit)
            {
                uint listSize = (((uint)wireBytes[currentIndex] << 24) | 
                            ((uint)wireBytes[currentIndex + 1] << 16) | 
                            ((uint)wireBytes[currentIndex + 2] << 8) | 
                            (wireBytes[currentIndex + 3]));
                currentIndex += 4;
                for (var indexCounter = 0; indexCounter < listSize; ++indexCounter)
                {
                    var temp = new codecData();
                    // Deserialize the current value
                    if (currentIndex == indexLimit)
                    {
                        return false;
                    }
                    
                    var valueUnpack = temp.UnpackWireBytes(wireBytes, ref currentIndex, indexLimit);
                    
                    if (!valueUnpack)
                    {
                        return false;
                    }
                    
                    // Insert the new value into our sequence
                    sequenceList.Add(temp);
                
                }
                return true;
            }
            return false;
        }

        ///<summary>
        /// Packs the any List<T> data into wirebytes
        /// </summary>
        ///<param name=__member>List<T> to pack</param>
        ///<param name=__destination>Bytes to pack</param>
        ///<param name=__index>Current index of byte array</param>
        private void __PackHelper1(List<codecData> __member, byte[] __destination,
            ref int __index)
        {
            
            int __memberSsize = __member.Count;
            // The count is written big-endian. The mask -16777216 is 0xFF000000 as a signed int,
            // and the arithmetic shift is harmless because the cast to byte keeps only the low 8
            // bits.
            __destination[(__index)++] = (byte)((__memberSsize & -16777216) >> 24);
            __destination[(__index)++] = (byte)((__memberSsize & 16711680) >> 16);
            __destination[(__index)++] = (byte)((__memberSsize & 65280) >> 8);
            __destination[(__index)++] = (byte)(__memberSsize & 255);
            foreach (var item in __member) 
            {  
                item.PackWireBytes(__destination, ref __index);
            }
        }

        //--- Value comparison helper functions ---
        
        /// <summary>
        /// Value comparison of two enumerable items
        /// </summary>
        ///<param name=item1>item to compare</param>
        ///<param name=item2>item to compare</param>
        private bool __CompareHelper1(System.Collections.Generic.IEnumerable<codecData> item1, System.Collections.Generic.IEnumerable<codecData> item2)
        {
            // Order-sensitive element-by-element comparison. Lists of different lengths are
            // unequal, and two empty lists are equal.
            using var item1_enumerator = item1.GetEnumerator();
            using var item2_enumerator = item2.GetEnumerator();
            while (item1_enumerator.MoveNext())
            {
                if (!item2_enumerator.MoveNext())
                {
                    return false;
                }
                if (!item1_enumerator.Current.ValueEquals(item2_enumerator.Current))
                {
                    return false;
                }
            }
            return !item2_enumerator.MoveNext();
        }
        
        /// <summary>
        ///  Converts coded of type to byte array whose size is equal to this.WireByteSize.
        /// </summary>
        ///<param name=__destination>Byte array </param>
        ///<param name=__index length of byte array </param>
        ///<param name= __structSIze to pack</param> 
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[(__index)++] = (byte)(((uint)__structSize & 0xff000000U) >> 24);
            __destination[(__index)++] = (byte)((__structSize & 16711680) >> 16);
            __destination[(__index)++] = (byte)((__structSize & 65280) >> 8);
            __destination[(__index)++] = (byte)(__structSize & 255);
            __PackHelper1(codec, __destination, ref __index);
        }
       
    } // End Class PerChannelCodecData


    /////start class definition
    /// <summary>
    /// PerChannelCodecsPriority
    /// </summary>
    public sealed class PerChannelCodecsPriority : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private readonly List<PerChannelCodecData> codecPriority;

        /// <summary>
        /// PerChannelCodecsPriority constructor
        /// </summary>
        public PerChannelCodecsPriority()
        {
            this.codecPriority = new List< PerChannelCodecData >();
        }

        /// <summary>
        /// Property for codecPriority
        /// </summary> 
        /// <remarks>**cC++type** = List<PerChannelCodecData></remarks>
        public System.Collections.Generic.List<PerChannelCodecData> CodecPriority
        {
            get { return this.codecPriority; }
        }

        /// <summary>
        /// Serializes to byte array whose size is equal to this.WireByteSize.
        /// </summary>///
        /// <returns> Returns the packed bytes</returns>
        public byte[] PackWireBytes()
        {
            // Allocate space for our bytes.
            int structSize = this.WireByteSize;
            byte[] bytes = new byte[structSize];
            // Pack the bytes into our space.
            int index = 0;
            this.PackWireBytes(bytes, ref index, structSize);
            return bytes;
        }

        /// <summary>
        /// Serializes into a supplied destination array. Serialization will start at
        /// the specified starting index.  The index value passed in this method will
        /// be advanced by the number of bytes serialized.
        /// </summary>
        /// <param name="dest">The bytes must have length sufficient for serialization.</param>
        /// <param name = "index ref">Position to get or put the byte</param>
        public void PackWireBytes(byte[] dest, ref int index)
        {
            PackWireBytes(dest, ref index, this.WireByteSize);
        }

        /// <summary>
        /// Unpacks an array of bytes into the class members using the
        /// format defined in the class specification.
        /// Starts at the beginning of the byte array.
        /// </summary>
        /// <param name="bytes">Array of bytes to extract class data from</param>
        /// <returns>Returns Whether the unpack operation was successful</returns>
        public bool UnpackWireBytes(byte[] bytes)
        {
            int index = 0;
            return UnpackWireBytes(bytes, ref index, bytes.Length);
        }

        public bool UnpackWireBytes(byte[] bytes, ref int index, int index_limit)
        {
            int idx = index;
            int byteSizeOfThisStruct = 0;

            if (idx + 4 > index_limit)
            {
                return false;
            }
            
            byteSizeOfThisStruct = (bytes[idx] << 24) | 
                                (bytes[idx + 1] << 16) | 
                                (bytes[idx + 2] << 8) | 
                                (bytes[idx + 3]);
            idx += 4;
            
            if (byteSizeOfThisStruct <= 4 || index + byteSizeOfThisStruct > index_limit)
            {
                return false;
            }

            index_limit = index + byteSizeOfThisStruct;

            if (idx == index_limit)
            {
                index += byteSizeOfThisStruct;
                return true;
            }

            // Each nested PerChannelCodecData carries its own size prefix, and its unpack is
            // bounded by this record's limit.
            if (!__UnpackHelper1(bytes, ref idx, index_limit, codecPriority))
            {
                return false;
            }

            index += byteSizeOfThisStruct;
            return true;
        } 
        
        /// <summary>
        /// Serialize the value to a JsonNode
        /// </summary>
        public JsonNode ToJson()
        {
            var jsonValue = new JsonObject
            {
                ["codecPriority"] = __ToJsonHelper1(this.codecPriority)
            };

            return jsonValue;
        } 

        /// <summary>
        /// Sets fields in this object to the values in the JsonNode
        /// </summary>
        public void FromJson( JsonNode jvalue )
        {
           __FromJsonHelper1(jvalue["codecPriority"], this.codecPriority);
        } 

        private JsonNode __ToJsonHelper1(List<PerChannelCodecData> __member)
        {
            var jsonArray = new JsonArray();
            foreach (var item in __member)
            {
                    jsonArray.Add(item.ToJson());
            }
            return jsonArray;
        }

        private void __FromJsonHelper1(JsonNode jvalue, List<PerChannelCodecData> __l)
        {
            foreach (JsonNode item in (JsonArray)jvalue)
            {
                var valueInitialized = new PerChannelCodecData();
                valueInitialized.FromJson(item);
                __l.Add(valueInitialized);
            }
        }
        public bool SizeIsConstant
        {
            get {return false;}
        }
        public int WireByteSize
        {
            get            
            { 
                // Unlike PerChannelCodecData, the nested records vary in size, so each item's
                // WireByteSize is summed. Example: two entries of one codec each give 4 + (4 +
                // 2*(4+4+20)) = 64 bytes.
                int size = 4 + this.__MemberSizeHelper1(this.codecPriority); // added for the top-level struct size property;
        
                return size;
            } 
        }

        /// <summary>
        /// Returns the type for this value.
        /// </summary>
        public System.Type ValueType()
        {
            return typeof(PerChannelCodecsPriority);
        }

        /// <summary>
        /// Returns this object.
        /// </summary>
        public object AsValue()
        {
            return (object)this;
        }
        
        /// <summary>
        /// Function returns if value is equal to this.Value
        /// </summary>
        ///<param name="otherObj">IBAWireStructMarshalingClass value to compare</param>
        ///
        public bool ValueEquals(IBAWireStructMarshalingClass otherObj)
        {
            if (otherObj == null)
            {
                return false;
            }

            var other = (PerChannelCodecsPriority)otherObj;

            if (!this.__CompareHelper1(this.codecPriority, other.codecPriority))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Function calculates the size of the List
        /// </summary>
        ///<param name="__member">List</param>
        ///
        private int __MemberSizeHelper1(List<PerChannelCodecData> __member)
        {
            int size = 4;//length for list
            foreach (var item in __member)
            {
                size += item.WireByteSize;
            }
            return size;
        }

        /// <summary>
        /// Helper function for unpacking.
        /// </summary>
        ///<param name="wireBytes">Bytes from device</param>
        ///<param name="currentIndex">Current Index</param>
        ///<param name="indexLimit">Index read limit</param>
        ///<param name="sequenceList">Sequence list to add values to from the bytes</param>
        ///
        private bool __UnpackHelper1(byte[] wireBytes, ref int currentIndex, int indexLimit, List<PerChannelCodecData> sequenceList)
        {
            if (currentIndex + 4 <= indexLimit)
            {
                uint listSize = (((uint)wireBytes[currentIndex] << 24) | 
                            ((uint)wireBytes[currentIndex + 1] << 16) | 
                            ((uint)wireBytes[currentIndex + 2] << 8) | 
                            (wireBytes[currentIndex + 3]));
                currentIndex += 4;
                for (var indexCounter = 0; indexCounter < listSize; ++indexCounter)
                {
                    var temp = new PerChannelCodecData();
                    // Deserialize the current value
                    if (currentIndex == indexLimit)
                    {
                        return false;
                    }
                    
                    var valueUnpack = temp.UnpackWireBytes(wireBytes, ref currentIndex, indexLimit);
                    
                    if (!valueUnpack)
                    {
                        return false;
                    }
                    
                    // Insert the new value into our sequence
                    sequenceList.Add(temp);
                
                }
                return true;
            }
            return false;
        }

        ///<summary>
        /// Packs the any List<T> data into wirebytes
        /// </summary>
        ///<param name=__member>List<T> to pack</param>
        ///<param name=__destination>Bytes to pack</param>
        ///<param name=__index>Current index of byte array</param>
        private void __PackHelper1(List<PerChannelCodecData> __member, byte[] __destination,
            ref int __index)
        {
            
            int __memberSsize = __member.Count;
            __destination[(__index)++] = (byte)((__memberSsize & -16777216) >> 24);
            __destination[(__index)++] = (byte)((__memberSsize & 16711680) >> 16);
            __destination[(__index)++] = (byte)((__memberSsize & 65280) >> 8);
            __destination[(__index)++] = (byte)(__memberSsize & 255);
            foreach (var item in __member) 
            {  
                item.PackWireBytes(__destination, ref __index);
            }
        }

        //--- Value comparison helper functions ---
        
        /// <summary>
        /// Value comparison of two enumerable items
        /// </summary>
        ///<param name=item1>item to compare</param>
        ///<param name=item2>item to compare</param>
        private bool __CompareHelper1(System.Collections.Generic.IEnumerable<PerChannelCodecData> item1, System.Collections.Generic.IEnumerable<PerChannelCodecData> item2)
        {
            using var item1_enumerator = item1.GetEnumerator();
            using var item2_enumerator = item2.GetEnumerator();
            while (item1_enumerator.MoveNext())
            {
                if (!item2_enumerator.MoveNext())
                {
                    return false;
                }
                if (!item1_enumerator.Current.ValueEquals(item2_enumerator.Current))
                {
                    return false;
                }
            }
            return !item2_enumerator.MoveNext();
        }
        
        /// <summary>
        ///  Converts coded of type to byte array whose size is equal to this.WireByteSize.
        /// </summary>
        ///<param name=__destination>Byte array </param>
        ///<param name=__index length of byte array </param>
        ///<param name= __structSIze to pack</param> 
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[(__index)++] = (byte)(((uint)__structSize & 0xff000000U) >> 24);
            __destination[(__index)++] = (byte)((__structSize & 16711680) >> 16);
            __destination[(__index)++] = (byte)((__structSize & 65280) >> 8);
            __destination[(__index)++] = (byte)(__structSize & 255);
            __PackHelper1(codecPriority, __destination, ref __index);
        }
       
    } // End Class PerChannelCodecsPriority


    /////start class definition
    /// <summary>
    /// PerChannelDialPlan
    /// </summary>
    public sealed class PerChannelDialPlan : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private uint dialingTimeOut;
        private string dialPlan;
        private readonly List<NormalizationRule> normalizationRules;

        /// <summary>
        /// PerChannelDialPlan constructor
        /// </summary>
        public PerChannelDialPlan()
        {
            this.dialingTimeOut = 0;
            this.dialPlan = System.String.Empty;
            this.normalizationRules = new List< NormalizationRule >();
        }

        /// <summary>
        /// Property for dialingTimeOut
        /// </summary> 
        /// <remarks>**cC++type** = uint</remarks>
        public uint DialingTimeOut
        {
            get { return this.dialingTimeOut; }
            set { this.dialingTimeOut = value; }
        }

        /// <summary>
        /// Property for dialPlan
        /// </summary> 
        /// <remarks>**cC++type** = String</remarks>
        public System.String DialPlan
        {
            get { return this.dialPlan; }
            set { this.dialPlan = value; }
        }

        /// <summary>
        /// Property for normalizationRules
        /// </summary> 
        /// <remarks>**cC++type** = List<NormalizationRule></remarks>
        public System.Collections.Generic.List<NormalizationRule> NormalizationRules
        {
            get { return this.normalizationRules; }
        }

        /// <summary>
        /// Serializes to byte array whose size is equal to this.WireByteSize.
        /// </summary>///
        /// <returns> Returns the packed bytes</returns>
        public byte[] PackWireBytes()
        {
            // Allocate space for our bytes.
            int structSize = this.WireByteSize;
            byte[] bytes = new byte[structSize];
            // Pack the bytes into our space.
            int index = 0;
            this.PackWireBytes(bytes, ref index, structSize);
            return bytes;
        }

        /// <summary>
        /// Serializes into a supplied destination array. Serialization will start at
        /// the specified starting index.  The index value passed in this method will
        /// be advanced by the number of bytes serialized.
        /// </summary>
        /// <param name="dest">The bytes must have length sufficient for serialization.</param>
        /// <param name = "index ref">Position to get or put the byte</param>
        public void PackWireBytes(byte[] dest, ref int index)
        {
            PackWireBytes(dest, ref index, this.WireByteSize);
        }

        /// <summary>
        /// Unpacks an array of bytes into the class members using the
        /// format defined in the class specification.
        /// Starts at the beginning of the byte array.
        /// </summary>
        /// <param name="bytes">Array of bytes to extract class data from</param>
        /// <returns>Returns Whether the unpack operation was successful</returns>
        public bool UnpackWireBytes(byte[] bytes)
        {
            int index = 0;
            return UnpackWireBytes(bytes, ref index, bytes.Length);
        }

        public bool UnpackWireBytes(byte[] bytes, ref int index, int index_limit)
        {
            int idx = index;
            int byteSizeOfThisStruct = 0;

            if (idx + 4 > index_limit)
            {
                return false;
            }
            
            byteSizeOfThisStruct = (bytes[idx] << 24) | 
                                (bytes[idx + 1] << 16) | 
                                (bytes[idx + 2] << 8) | 
                                (bytes[idx + 3]);
            idx += 4;
            
            if (byteSizeOfThisStruct <= 4 || index + byteSizeOfThisStruct > index_limit)
            {
                return false;
            }

            index_limit = index + byteSizeOfThisStruct;
            // Trailing fields may be absent. If the record ends exactly at a field boundary, that
            // field and any fields after it keep their current values and the unpack succeeds. A
            // partial field, meaning 1 to 3 stray bytes, is a failure.
            if (idx + 4 > index_limit)
            {
                if (idx != index_limit)
                {
                    return false;
                }
                index += byteSizeOfThisStruct;
                return true;
            }
            
            dialingTimeOut = (uint)((bytes[idx] << 24) | 
                                (bytes[idx + 1] << 16) | 
                                (bytes[idx + 2] << 8) | 
                                (bytes[idx + 3]));
            idx += 4;
            
            
            if (idx + 4 > index_limit)
            {
                if (idx != index_limit)
                {
                    return false;
                }
                index += byteSizeOfThisStruct;
                return true;
            }
            
            // The string length includes one terminator byte. Only length-1 bytes are decoded, so
            // the terminator is dropped. A length of 0 or 1 both give an empty string, and the
            // full length is always skipped.
            var _valuedialPlanSize = (uint)((bytes[idx] << 24) | 
                                (bytes[idx + 1] << 16) | 
                                (bytes[idx + 2] << 8) | 
                                (bytes[idx + 3]));
            idx += 4;
            
            // The length is compared as unsigned against the bytes remaining, so a value of
            // 0x80000000 or more is rejected here.
            if (_valuedialPlanSize > (uint)(index_limit - idx))
            {
                return false;
            }
            if (_valuedialPlanSize > 1)
            {
                dialPlan = Encoding.UTF8.GetString(bytes, idx, ((int)_valuedialPlanSize) - 1);
            }
            else
            {
                dialPlan = string.Empty;
            }
            idx += (int)_valuedialPlanSize;

            if (idx == index_limit)
            {
                index += byteSizeOfThisStruct;
                return true;
            }

            if (!__UnpackHelper1(bytes, ref idx, index_limit, normalizationRules))
            {
                return false;
            }

            index += byteSizeOfThisStruct;
            return true;
        } 
        
        /// <summary>
        /// Serialize the value to a JsonNode
        /// </summary>
        public JsonNode ToJson()
        {
            var jsonValue = new JsonObject
            {
                ["dialingTimeOut"] = dialingTimeOut,
                ["dialPlan"] = dialPlan,
                ["normalizationRules"] = __ToJsonHelper1(this.normalizationRules)
            };

            return jsonValue;
        } 

        /// <summary>
        /// Sets fields in this object to the values in the JsonNode
        /// </summary>
        public void FromJson( JsonNode jvalue )
        {
            // An explicit cast of a JsonNode throws if the key is missing or the value is not a
            // number that fits in uint. A null dialPlan makes WireByteSize throw later, inside
            // UTF8.GetBytes.
            dialingTimeOut = (uint)jvalue["dialingTimeOut"];
             dialPlan = (string)jvalue["dialPlan"];
           __FromJsonHelper1(jvalue["normalizationRules"], this.normalizationRules);
        } 

        private JsonNode __ToJsonHelper1(List<NormalizationRule> __member)
        {
            var jsonArray = new JsonArray();
            foreach (var item in __member)
            {
                    jsonArray.Add(item.ToJson());
            }
            return jsonArray;
        }

        private void __FromJsonHelper1(JsonNode jvalue, List<NormalizationRule> __l)
        {
            foreach (JsonNode item in (JsonArray)jvalue)
            {
                var valueInitialized = new NormalizationRule();
                valueInitialized.FromJson(item);
                __l.Add(valueInitialized);
            }
        }
        public bool SizeIsConstant
        {
            get {return false;}
        }
        public int WireByteSize
        {
            get            
            { 
                // Layout: size(4), dialingTimeOut(4), dialPlan length(4) + UTF-8 bytes + NUL, rule
                // count(4), then the rules.
                int size = 4; // added for the top-level struct size property
        
                size += 4;
                // Size of the dialPlan field: a 4-byte length, then the UTF-8 bytes, then one
                // terminator byte. Example: "9x" gives 4 + 2 + 1 = 7. The byte count comes from
                // UTF-8, not from the number of characters, so non-ASCII characters take more than
                // one byte each.
                size += (4 + Encoding.UTF8.GetBytes(this.dialPlan).Length + 1);
                size += this.__MemberSizeHelper1(this.normalizationRules);
                return size;
            } 
        }

        /// <summary>
        /// Returns the type for this value.
        /// </summary>
        public System.Type ValueType()
        {
            return typeof(PerChannelDialPlan);
        }

        /// <summary>
        /// Returns this object.
        /// </summary>
        public object AsValue()
        {
            return (object)this;
        }
        
        /// <summary>
        /// Function returns if value is equal to this.Value
        /// </summary>
        ///<param name="otherObj">IBAWireStructMarshalingClass value to compare</param>
        ///
        public bool ValueEquals(IBAWireStructMarshalingClass otherObj)
        {
            if (otherObj == null)
            {
                return false;
            }

            var other = (PerChannelDialPlan)otherObj;

            if (this.dialingTimeOut != other.dialingTimeOut)
            {
                return false;
            }
            // String comparison is ordinal and case-sensitive.
            if (this.dialPlan != other.dialPlan)
            {
                return false;
            }

            if (!this.__CompareHelper1(this.normalizationRules, other.normalizationRules))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Function calculates the size of the List
        /// </summary>
        ///<param name="__member">List</param>
        ///
        private int __MemberSizeHelper1(List<NormalizationRule> __member)
        {
            int size = 4;//length for list
            foreach (var item in __member)
            {
                size += item.WireByteSize;
            }
            return size;
        }

        /// <summary>
        /// Helper function for unpacking.
        /// </summary>
        ///<param name="wireBytes">Bytes from device</param>
        ///<param name="currentIndex">Current Index</param>
        ///<param name="indexLimit">Index read limit</param>
        ///<param name="sequenceList">Sequence list to add values to from the bytes</param>
        ///
        private bool __UnpackHelper1(byte[] wireBytes, ref int currentIndex, int indexLimit, List<NormalizationRule> sequenceList)
        {
            if (currentIndex + 4 <= indexLimit)
            {
                uint listSize = (((uint)wireBytes[currentIndex] << 24) | 
                            ((uint)wireBytes[currentIndex + 1] << 16) | 
                            ((uint)wireBytes[currentIndex + 2] << 8) | 
                            (wireBytes[currentIndex + 3]));
                currentIndex += 4;
                for (var indexCounter = 0; indexCounter < listSize; ++indexCounter)
                {
                    var temp = new NormalizationRule();
                    // Deserialize the current value
                    if (currentIndex == indexLimit)
                    {
                        return false;
                    }
                    
                    var valueUnpack = temp.UnpackWireBytes(wireBytes, ref currentIndex, indexLimit);
                    
                    if (!valueUnpack)
                    {
                        return false;
                    }
                    
                    // Insert the new value into our sequence
                    sequenceList.Add(temp);
                
                }
                return true;
            }
            return false;
        }

        ///<summary>
        /// Packs the any List<T> data into wirebytes
        /// </summary>
        ///<param name=__member>List<T> to pack</param>
        ///<param name=__destination>Bytes to pack</param>
        ///<param name=__index>Current index of byte array</param>
        private void __PackHelper1(List<NormalizationRule> __member, byte[] __destination,
            ref int __index)
        {
            
            int __memberSsize = __member.Count;
            __destination[(__index)++] = (byte)((__memberSsize & -16777216) >> 24);
            __destination[(__index)++] = (byte)((__memberSsize & 16711680) >> 16);
            __destination[(__index)++] = (byte)((__memberSsize & 65280) >> 8);
            __destination[(__index)++] = (byte)(__memberSsize & 255);
            foreach (var item in __member) 
            {  
                item.PackWireBytes(__destination, ref __index);
            }
        }

        //--- Value comparison helper functions ---
        
        /// <summary>
        /// Value comparison of two enumerable items
        /// </summary>
        ///<param name=item1>item to compare</param>
        ///<param name=item2>item to compare</param>
        private bool __CompareHelper1(System.Collections.Generic.IEnumerable<NormalizationRule> item1, System.Collections.Generic.IEnumerable<NormalizationRule> item2)
        {
            using var item1_enumerator = item1.GetEnumerator();
            using var item2_enumerator = item2.GetEnumerator();
            while (item1_enumerator.MoveNext())
            {
                if (!item2_enumerator.MoveNext())
                {
                    return false;
                }
                if (!item1_enumerator.Current.ValueEquals(item2_enumerator.Current))
                {
                    return false;
                }
            }
            return !item2_enumerator.MoveNext();
        }
        
        /// <summary>
        ///  Converts coded of type to byte array whose size is equal to this.WireByteSize.
        /// </summary>
        ///<param name=__destination>Byte array </param>
        ///<param name=__index length of byte array </param>
        ///<param name= __structSIze to pack</param> 
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[(__index)++] = (byte)(((uint)__structSize & 0xff000000U) >> 24);
            __destination[(__index)++] = (byte)((__structSize & 16711680) >> 16);
            __destination[(__index)++] = (byte)((__structSize & 65280) >> 8);
            __destination[(__index)++] = (byte)(__structSize & 255);
            __destination[(__index)++] = (byte)(((uint)dialingTimeOut & 0xff000000U) >> 24);
            __destination[(__index)++] = (byte)((dialingTimeOut & 16711680) >> 16);
            __destination[(__index)++] = (byte)((dialingTimeOut & 65280) >> 8);
            __destination[(__index)++] = (byte)(dialingTimeOut & 255);
            var _packdialPlant =  Encoding.UTF8.GetBytes(dialPlan);
            // The length written counts the NUL terminator, which matches the unpacker subtracting
            // 1.
            var _packdialPlantLength = _packdialPlant.Length + 1;
            __destination[(__index)++] = (byte)((_packdialPlantLength & -16777216) >> 24);
            __destination[(__index)++] = (byte)((_packdialPlantLength & 16711680) >> 16);
            __destination[(__index)++] = (byte)((_packdialPlantLength & 65280) >> 8);
            __destination[(__index)++] = (byte)(_packdialPlantLength & 255);
            // The bytes are copied without a bounds check against WireByteSize. Encoding is done
            // twice, once here and once in WireByteSize, and both passes must produce the same
            // length.
            _packdialPlant.CopyTo(__destination, __index);
            __index += _packdialPlant.Length;
            __destination[(__index)++] = (byte)0;//Null terminator
            __PackHelper1(normalizationRules, __destination, ref __index);
        }
       
    } // End Class PerChannelDialPlan


    /////start class definition
    /// <summary>
    /// PerChannelDiffServ
    /// </summary>
    public sealed class PerChannelDiffServ : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private QoSDiffServ diffServ;

        /// <summary>
        /// PerChannelDiffServ constructor
        /// </summary>
        public PerChannelDiffServ()
        {
            // The default is the INVALID_ member until it is set or unpacked. An unpack whose size
            // covers only the header leaves it at that value.
            this.diffServ = QoSDiffServ.INVALID_QOSDIFFSERV;
        }

        /// <summary>
        /// Property for diffServ
        /// </summary> 
        /// <remarks>**cC++type** = QoSDiffServ</remarks>
        public QoSDiffServ DiffServ
        {
            get { return this.diffServ; }
            set { this.diffServ = value; }
        }

        /// <summary>
        /// Serializes to byte array whose size is equal to this.WireByteSize.
        /// </summary>///
        /// <returns> Returns the packed bytes</returns>
        public byte[] PackWireBytes()
        {
            // Allocate space for our bytes.
            int structSize = this.WireByteSize;
            byte[] bytes = new byte[structSize];
            // Pack the bytes into our space.
            int index = 0;
            this.PackWireBytes(bytes, ref index, structSize);
            return bytes;
        }

        /// <summary>
        /// Serializes into a supplied destination array. Serialization will start at
        /// the specified starting index.  The index value passed in this method will
        /// be advanced by the number of bytes serialized.
        /// </summary>
        /// <param name="dest">The bytes must have length sufficient for serialization.</param>
        /// <param name = "index ref">Position to get or put the byte</param>
        public void PackWireBytes(byte[] dest, ref int index)
        {
            PackWireBytes(dest, ref index, this.WireByteSize);
        }

        /// <summary>
        /// Unpacks an array of bytes into the class members using the
        /// format defined in the class specification.
        /// Starts at the beginning of the byte array.
        /// </summary>
        /// <param name="bytes">Array of bytes to extract class data from</param>
        /// <returns>Returns Whether the unpack operation was successful</returns>
        public bool UnpackWireBytes(byte[] bytes)
        {
            int index = 0;
            return UnpackWireBytes(bytes, ref index, bytes.Length);
        }

        public bool UnpackWireBytes(byte[] bytes, ref int index, int index_limit)
        {
            int idx = index;
            int byteSizeOfThisStruct = 0;

            if (idx + 4 > index_limit)
            {
                return false;
            }
            
            byteSizeOfThisStruct = (bytes[idx] << 24) | 
                                (bytes[idx + 1] << 16) | 
                                (bytes[idx + 2] << 8) | 
                                (bytes[idx + 3]);
            idx += 4;
            
            if (byteSizeOfThisStruct <= 4 || index + byteSizeOfThisStruct > index_limit)
            {
                return false;
            }

            index_limit = index + byteSizeOfThisStruct;
            if (idx + 4 > index_limit)
            {
                if (idx != index_limit)
                {
                    return false;
                }
                index += byteSizeOfThisStruct;
                return true;
            }
            
            // The enum is read as a signed 32-bit value and cast without validation, so values
            // outside the defined members are kept as they are.
            diffServ = (QoSDiffServ)((bytes[idx] << 24) | 
                                (bytes[idx + 1] << 16) | 
                                (bytes[idx + 2] << 8) | 
                                (bytes[idx + 3]));
            idx += 4;
            

            index += byteSizeOfThisStruct;
            return true;
        } 
        
        /// <summary>
        /// Serialize the value to a JsonNode
        /// </summary>
        public JsonNode ToJson()
        {
            var jsonValue = new JsonObject
            {
                ["diffServ"] = diffServ.ToString()
            };

            return jsonValue;
        } 

        /// <summary>
        /// Sets fields in this object to the values in the JsonNode
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            // Enum.Parse is case-sensitive here and throws on an unknown name. A missing key
            // throws NullReferenceException.
            diffServ = (QoSDiffServ)System.Enum.Parse(typeof(QoSDiffServ), jvalue["diffServ"].ToString());
        } 
        public bool SizeIsConstant
        {
            // This is constant because both fields are fixed 4-byte integers: 4 + 4 = 8 bytes in
            // total.
            get {return true;}
        }
        public int WireByteSize
        {
            get            
            { 
                int size = 4; // added for the top-level struct size property
        
                size += 4;
                return size;
            } 
        }

        /// <summary>
        /// Returns the type for this value.
        /// </summary>
        public System.Type ValueType()
        {
            return typeof(PerChannelDiffServ);
        }

        /// <summary>
        /// Returns this object.
        /// </summary>
        public object AsValue()
        {
            return (object)this;
        }
        
        /// <summary>
        /// Function returns if value is equal to this.Value
        /// </summary>
        ///<param name="otherObj">IBAWireStructMarshalingClass value to compare</param>
        ///
        public bool ValueEquals(IBAWireStructMarshalingClass otherObj)
        {
            if (otherObj == null)
            {
                return false;
            }

            var other = (PerChannelDiffServ)otherObj;

            if (this.diffServ != other.diffServ)
            {
                return false;
            }

            return true;
        }

        
        /// <summary>
        ///  Converts coded of type to byte array whose size is equal to this.WireByteSize.
        /// </summary>
        ///<param name=__destination>Byte array </param>
        ///<param name=__index length of byte array </param>
        ///<param name= __structSIze to pack</param> 
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[(__index)++] = (byte)(((uint)__structSize & 0xff000000U) >> 24);
            __destination[(__index)++] = (byte)((__structSize & 16711680) >> 16);
            __destination[(__index)++] = (byte)((__structSize & 65280) >> 8);
            __destination[(__index)++] = (byte)(__structSize & 255);
            __destination[(__index)++] = (byte)(((uint)diffServ & 0xff000000U) >> 24);
            __destination[(__index)++] = (byte)(((uint)diffServ & 16711680) >> 16);
            __destination[(__index)++] = (byte)(((uint)diffServ & 65280) >> 8);
            __destination[(__index)++] = (byte)((uint)diffServ & 255);
        }
    } // End Class PerChannelDiffServ


    /////start class definition
    /// <summary>
    /// perChannelKeepAlive
    /// </summary>
    public sealed class perChannelKeepAlive : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private KeepAliveMode mode;
        private uint keepAliveInterval;

        /// <summary>
        /// perChannelKeepAlive constructor
        /// </summary>
        public perChannelKeepAlive()
        {
            this.mode = KeepAliveMode.INVALID_KEEPALIVEMODE;
            this.keepAliveInterval = 0;
        }

        /// <summary>
        /// Property for mode
        /// </summary> 
        /// <remarks>**cC++type** = KeepAliveMode</remarks>
        public KeepAliveMode Mode
        {
            get { return this.mode; }
            set { this.mode = value; }
        }

        /// <summary>
        /// Property for keepAliveInterval
        /// </summary> 
        /// <remarks>**cC++type** = uint</remarks>
        public uint KeepAliveInterval
        {
            get { return this.keepAliveInterval; }
            set { this.keepAliveInterval = value; }
        }

        /// <summary>
        /// Serializes to byte array whose size is equal to this.WireByteSize.
        /// </summary>///
        /// <returns> Returns the packed bytes</returns>
        public byte[] PackWireBytes()
        {
            // Allocate space for our bytes.
            int structSize = this.WireByteSize;
            byte[] bytes = new byte[structSize];
            // Pack the bytes into our space.
            int index = 0;
            this.PackWireBytes(bytes, ref index, structSize);
            return bytes;
        }

        /// <summary>
        /// Serializes into a supplied destination array. Serialization will start at
        /// the specified starting index.  The index value passed in this method will
        /// be advanced by the number of bytes serialized.
        /// </summary>
        /// <param name="dest">The bytes must have length sufficient for serialization.</param>
        /// <param name = "index ref">Position to get or put the byte</param>
        public void PackWireBytes(byte[] dest, ref int index)
        {
            PackWireBytes(dest, ref index, this.WireByteSize);
        }

        /// <summary>
        /// Unpacks an array of bytes into the class members using the
        /// format defined in the class specification.
        /// Starts at the beginning of the byte array.
        /// </summary>
        /// <param name="bytes">Array of bytes to extract class data from</param>
        /// <returns>Returns Whether the unpack operation was successful</returns>
        public bool UnpackWireBytes(byte[] bytes)
        {
            int index = 0;
            return UnpackWireBytes(bytes, ref index, bytes.Length);
        }

        public bool UnpackWireBytes(byte[] bytes, ref int index, int index_limit)
        {
            int idx = index;
            int byteSizeOfThisStruct = 0;

            if (idx + 4 > index_limit)
            {
                return false;
            }
            
            byteSizeOfThisStruct = (bytes[idx] << 24) | 
                                (bytes[idx + 1] << 16) | 
                                (bytes[idx + 2] << 8) | 
                                (bytes[idx + 3]);
            idx += 4;
            
            if (byteSizeOfThisStruct <= 4 || index + byteSizeOfThisStruct > index_limit)
            {
                return false;
            }

            // Fields are read in the order mode, then keepAliveInterval. A record that ends after
            // mode leaves keepAliveInterval unchanged.
            index_limit = index + byteSizeOfThisStruct;
            if (idx + 4 > index_limit)
            {
                if (idx != index_limit)
                {
                    return false;
                }
                index += byteSizeOfThisStruct;
                return true;
            }
            
            mode = (KeepAliveMode)((bytes[idx] << 24) | 
                                (bytes[idx + 1] << 16) | 
                                (bytes[idx + 2] << 8) | 
                                (bytes[idx + 3]));
            idx += 4;
            
            
            if (idx + 4 > index_limit)
            {
                if (idx != index_limit)
                {
                    return false;
                }
                index += byteSizeOfThisStruct;
                return true;
            }
            
            keepAliveInterval = (uint)((bytes[idx] << 24) | 
                                (bytes[idx + 1] << 16) | 
                                (bytes[idx + 2] << 8) | 
                                (bytes[idx + 3]));
            idx += 4;
            

            index += byteSizeOfThisStruct;
            return true;
        } 
        
        /// <summary>
        /// Serialize the value to a JsonNode
        /// </summary>
        public JsonNode ToJson()
        {
            var jsonValue = new JsonObject
            {
                ["mode"] = mode.ToString(),
                ["keepAliveInterval"] = keepAliveInterval
            };

            return jsonValue;
        } 

        /// <summary>
        /// Sets fields in this object to the values in the JsonNode
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            mode = (KeepAliveMode)System.Enum.Parse(typeof(KeepAliveMode), jvalue["mode"].ToString());   
            // The cast throws if the value is missing, negative, or above uint.MaxValue.
            keepAliveInterval = (uint)jvalue["keepAliveInterval"];
        } 
        public bool SizeIsConstant
        {
            get {return true;}
        }
        public int WireByteSize
        {
            get            
            { 
                // Layout: size(4), mode(4), keepAliveInterval(4), 12 bytes in total.
                int size = 4; // added for the top-level struct size property
        
                size += 4;
                size += 4;
                return size;
            } 
        }

        /// <summary>
        /// Returns the type for this value.
        /// </summary>
        public System.Type ValueType()
        {
            return typeof(perChannelKeepAlive);
        }

        /// <summary>
        /// Returns this object.
        /// </summary>
        public object AsValue()
        {
            return (object)this;
        }
        
        /// <summary>
        /// Function returns if value is equal to this.Value
        /// </summary>
        ///<param name="otherObj">IBAWireStructMarshalingClass value to compare</param>
        ///
        public bool ValueEquals(IBAWireStructMarshalingClass otherObj)
        {
            if (otherObj == null)
            {
                return false;
            }

            var other = (perChannelKeepAlive)otherObj;

            if (this.mode != other.mode)
            {
                return false;
            }
            if (this.keepAliveInterval != other.keepAliveInterval)
            {
                return false;
            }

            return true;
        }

        
        /// <summary>
        ///  Converts coded of type to byte array whose size is equal to this.WireByteSize.
        /// </summary>
        ///<param name=__destination>Byte array </param>
        ///<param name=__index length of byte array </param>
        ///<param name= __structSIze to pack</param> 
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[(__index)++] = (byte)(((uint)__structSize & 0xff000000U) >> 24);
            __destination[(__index)++] = (byte)((__structSize & 16711680) >> 16);
            __destination[(__index)++] = (byte)((__structSize & 65280) >> 8);
            __destination[(__index)++] = (byte)(__structSize & 255);
            // The enum is written through a cast to uint, so negative members are packed as
            // two's-complement bytes and read back as the same value.
            __destination[(__index)++] = (byte)(((uint)mode & 0xff000000U) >> 24);
            __destination[(__index)++] = (byte)(((uint)mode & 16711680) >> 16);
            __destination[(__index)++] = (byte)(((uint)mode & 65280) >> 8);
            __destination[(__index)++] = (byte)((uint)mode & 255);
            __destination[(__index)++] = (byte)(((uint)keepAliveInterval & 0xff000000U) >> 24);
            __destination[(__index)++] = (byte)((keepAliveInterval & 16711680) >> 16);
            __destination[(__index)++] = (byte)((keepAliveInterval & 65280) >> 8);
            __destination[(__index)++] = (byte)(keepAliveInterval & 255);
        }
    } // End Class perChannelKeepAlive
}
