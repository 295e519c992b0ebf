using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Nodes;
namespace Welvitec.CmdPipe.BOA2.DSP
{
    /// <summary>
    /// Payload that sets a speaker type's level targets, filter limits, EQ corner frequencies and a
    /// variable-length list of oneFilterParams. The float fields travel as IEEE-754
    /// single-precision values in big-endian byte order.
    /// </summary>
    public sealed class autoTuneWriteSpeakerTypeTargetRequestPayload : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        //member data
        private uint atMsgType;
        private uint numWords;
        private uint speakerType;
        private float targetSpl;
        private float maximumSpl;
        private float filterBoostLimit;
        private float filterCutLimit;
        private uint extendSpkrBw;
        private float eqLowerCornerFreq;
        private float eqUpperCornerFreq;
        /// <summary>
        /// This list is readonly and is exposed only through a getter. Callers add to it in place,
        /// and FromJson and unpacking append to it without clearing it first.
        /// </summary>
        private readonly List<oneFilterParams> peqParams;

        //constructors
        public autoTuneWriteSpeakerTypeTargetRequestPayload()
        {
            atMsgType = 0;
            numWords = 0;
            speakerType = 0;
            targetSpl = 0F;
            maximumSpl = 0F;
            filterBoostLimit = 0F;
            filterCutLimit = 0F;
            extendSpkrBw = 0;
            eqLowerCornerFreq = 0F;
            eqUpperCornerFreq = 0F;
            peqParams = new List<oneFilterParams>();
        }
        // Field Properties
        #region Field Properties
        public uint AtMsgType
        {
            get { return atMsgType; }
            set { atMsgType = value; }
        }
        public uint NumWords
        {
            get { return numWords; }
            set { numWords = value; }
        }
        public uint SpeakerType
        {
            get { return speakerType; }
            set { speakerType = value; }
        }
        public float TargetSpl
        {
            get { return targetSpl; }
            set { targetSpl = value; }
        }
        public float MaximumSpl
        {
            get { return maximumSpl; }
            set { maximumSpl = value; }
        }
        public float FilterBoostLimit
        {
            get { return filterBoostLimit; }
            set { filterBoostLimit = value; }
        }
        public float FilterCutLimit
        {
            get { return filterCutLimit; }
            set { filterCutLimit = value; }
        }
        public uint ExtendSpkrBw
        {
            get { return extendSpkrBw; }
            set { extendSpkrBw = value; }
        }
        public float EqLowerCornerFreq
        {
            get { return eqLowerCornerFreq; }
            set { eqLowerCornerFreq = value; }
        }
        public float EqUpperCornerFreq
        {
            get { return eqUpperCornerFreq; }
            set { eqUpperCornerFreq = value; }
        }
        public List<oneFilterParams> PeqParams
        {
            get { return peqParams; }
        }
        #endregion
        // BAWireStructMarshaling Interface
        #region BAWireStructMarshaling Interface
        public int WireByteSize
        {
            // The fixed part is 4 size bytes, nine 4-byte fields and a 4-byte list count, 48 in
            // total. It assumes each oneFilterParams packs to 16 bytes, so three filters give 48 +
            // 3 * 16 = 96.
            get { return (48 + (peqParams.Count * 16)); }
        }

        public bool SizeIsConstant
        {
            // The size depends on the number of filter entries, so callers must read WireByteSize
            // after the list has been filled.
            get { return (false); }
        }
        #endregion

        #region BAObject Interface
        /// <summary>Required by BAObject</summary>
        /// <returns>The typeof() of "this"</returns>
        public Type ValueType()
        {
            return (typeof(autoTuneWriteSpeakerTypeTargetRequestPayload));
        }

        /// <summary>
        /// Required by BAObject
        /// </summary>
        public object AsValue()
        {
            return (this);
        }
        #endregion

        /// <summary>Unpack the network wire bytes into the structure fields.</summary>
        /// <param name="__wireBytes">Network representation buffer to unpack.</param>
        /// <returns>TRUE if the __wireBytes represent this structure type and were successfully unpacked.
        /// Returns FALSE if the wire bytes were improperly formed or didn't represent this structure type.
        /// </returns>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __curIndex = 0;
            return (UnpackWireBytes(__wireBytes, ref __curIndex, __wireBytes.Length));
        }
        //Unpacks the struct from the wire bytes at the indicated index
        /// <summary>Unpack the network wire bytes into the structure fields.</summary>
        /// <param name="__wireBytes">Network representation buffer to unpack.</param>
        /// <param name="__index">
        /// Reference to an integer containing the index to start unpacking at.  This value
        /// will be advanced by the size of the structure found in the wire bytes UNLESS
        /// the unpack fails due to incorrectly formed or mis-identified wire bytes.
        /// </param>
        /// <param name="__indexLimit">
        /// An integer containing the upper index limit of the array to unpack from.  Unpacking can not exceed
        /// beyond this index.
        /// </param>
        /// <returns>TRUE if the __wireBytes represent this structure type and were successfully unpacked.
        /// Returns FALSE if the wire bytes were improperly formed or didn't represent this structure type.
        /// </returns>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            // Unpack the structure from the wire bytes directly into our member variables.
            int __currentIndex = __index;
            //Define our structure length variables;
            int __structSize = 0;

            //Define our success flag
            bool __unpackSuccess;
         
            //Determine if we can peek at the struct size or not..
            if ((__currentIndex + 4) <= __indexLimit)
            {
                // The declared size covers the prefix, the fixed fields and every filter entry.
                // Checking it against the limit guards all of the nested reads below.
                __structSize = (__wireBytes[__currentIndex + 0] << 24) |
                               (__wireBytes[__currentIndex + 1] << 16) |
                               (__wireBytes[__currentIndex + 2] << 8) |
                                __wireBytes[__currentIndex + 3];

                //update our current index because we peeked at the length and thus have an effect...
                __currentIndex += 4;


                //check the structure length to make sure this is the type of structure we are unpacking
                // heading off crashes and making sure we aren't going to be reading outside the buffer limits
                if ((__structSize > 4) && ((__index + __structSize) <= __indexLimit))
                {
                    //Unpack our members, tightly bounding to the indexLimit.  We set the indexLimit to the structSize +
                    //the start index because that effectively sets it to the end of the struct...
                    __indexLimit = __index + __structSize;

                    // unpack atMsgType
                    if ((__currentIndex + 4) <= (__indexLimit))
                    {
                        atMsgType = (uint)((__wireBytes[__currentIndex + 0] << 24) |
                                                    (__wireBytes[__currentIndex + 1] << 16) |
                                                    (__wireBytes[__currentIndex + 2] << 8) |
                                                     __wireBytes[__currentIndex + 3]);
                        __currentIndex += 4;
                        // unpack numWords
                        if ((__currentIndex + 4) <= (__indexLimit))
                        {
                            numWords = (uint)((__wireBytes[__currentIndex + 0] << 24) |
                                                        (__wireBytes[__currentIndex + 1] << 16) |
                                                        (__wireBytes[__currentIndex + 2] << 8) |
                                                         __wireBytes[__currentIndex + 3]);
                            __currentIndex += 4;
                            // unpack speakerType
                            if ((__currentIndex + 4) <= (__indexLimit))
                            {
                                speakerType = (uint)((__wireBytes[__currentIndex + 0] << 24) |
                                                                (__wireBytes[__currentIndex + 1] << 16) |
                                                                (__wireBytes[__currentIndex + 2] << 8) |
                                                                 __wireBytes[__currentIndex + 3]);
                                __currentIndex += 4;
                                // unpack targetSpl
                                if ((__currentIndex + 4) <= (__indexLimit))
                                {
                                    // BitConverter uses host byte order. The big-endian wire bytes
                                    // are reversed into a temporary array, which assumes a
                                    // little-endian host, as the pack code also does.
                                    byte[] __targetSplBytes = { __wireBytes[__currentIndex + 3], __wireBytes[__currentIndex + 2], __wireBytes[__currentIndex + 1], __wireBytes[__currentIndex + 0] };
                                    targetSpl = BitConverter.ToSingle(__targetSplBytes, 0);
                                    __currentIndex += 4;
                                    // unpack maximumSpl
                                    if ((__currentIndex + 4) <= (__indexLimit))
                                    {
                                        byte[] __maximumSplBytes = { __wireBytes[__currentIndex + 3], __wireBytes[__currentIndex + 2], __wireBytes[__currentIndex + 1], __wireBytes[__currentIndex + 0] };
                                        maximumSpl = BitConverter.ToSingle(__maximumSplBytes, 0);
                                        __currentIndex += 4;
                                        // unpack filterBoostLimit
                                        if ((__currentIndex + 4) <= (__indexLimit))
                                        {
                                            byte[] __filterBoostLimitBytes = { __wireBytes[__currentIndex + 3], __wireBytes[__currentIndex + 2], __wireBytes[__currentIndex + 1], __wireBytes[__currentIndex + 0] };
                                            filterBoostLimit = BitConverter.ToSingle(__filterBoostLimitBytes, 0);
                                            __currentIndex += 4;
                                            // unpack filterCutLimit
                                            if ((__currentIndex + 4) <= (__indexLimit))
                                            {
                                                byte[] __filterCutLimitBytes = { __wireBytes[__currentIndex + 3], __wireBytes[__currentIndex + 2], __wireBytes[__currentIndex + 1], __wireBytes[__currentIndex + 0] };
                                                filterCutLimit = BitConverter.ToSingle(__filterCutLimitBytes, 0);
                                                __currentIndex += 4;
                                                // unpack extendSpkrBw
                                                if ((__currentIndex + 4) <= (__indexLimit))
                                                {
                                                    extendSpkrBw = (uint)((__wireBytes[__currentIndex + 0] << 24) |
                                                                                    (__wireBytes[__currentIndex + 1] << 16) |
                                                                                    (__wireBytes[__currentIndex + 2] << 8) |
                                                                                     __wireBytes[__currentIndex + 3]);
                                                    __currentIndex += 4;
                                                    // unpack eqLowerCornerFreq
                                                    if ((__currentIndex + 4) <= (__indexLimit))
                                                    {
                                                        byte[] __eqLowerCornerFreqBytes = { __wireBytes[__currentIndex + 3], __wireBytes[__currentIndex + 2], __wireBytes[__currentIndex + 1], __wireBytes[__currentIndex + 0] };
                                                        eqLowerCornerFreq = BitConverter.ToSingle(__eqLowerCornerFreqBytes, 0);
                                                        __currentIndex += 4;
                                                        // unpack eqUpperCornerFreq
                                                        if ((__currentIndex + 4) <= (__indexLimit))
                                                        {
                                                            byte[] __eqUpperCornerFreqBytes = { __wireBytes[__currentIndex + 3], __wireBytes[__currentIndex + 2], __wireBytes[__currentIndex + 1], __wireBytes[__currentIndex + 0] };
                                                            eqUpperCornerFreq = BitConverter.ToSingle(__eqUpperCornerFreqBytes, 0);
                                                            __currentIndex += 4;
                                                            // unpack peqParams
                                                            if (__currentIndex == __indexLimit)
                                                            {
                                                                __unpackSuccess = true;
                                                            }
                                                            else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, peqParams))
                                                                __unpackSuccess = false;
                                                            else
                                                                __unpackSuccess = true;
                                                        }
                                                        else
                                                            __unpackSuccess = (__currentIndex == __indexLimit);
                                                    }
                                                    else
                                                        __unpackSuccess = (__currentIndex == __indexLimit);
                                                }
                                                else
                                                    __unpackSuccess = (__currentIndex == __indexLimit);
                                            }
                                            else
                                                __unpackSuccess = (__currentIndex == __indexLimit);
                                        }
                                        else
                                            __unpackSuccess = (__currentIndex == __indexLimit);
                                    }
                                    else
                                        __unpackSuccess = (__currentIndex == __indexLimit);
                                }
                                else
                                    __unpackSuccess = (__currentIndex == __indexLimit);
                            }
                            else
                                __unpackSuccess = (__currentIndex == __indexLimit);
                        }
                        else
                            __unpackSuccess = (__currentIndex == __indexLimit);
                    }
                    else
                        __unpackSuccess = (__currentIndex == __indexLimit);
                }
                else
                    __unpackSuccess = false;
            }
            else
                __unpackSuccess = false;

            // On success the index moves by the declared size, so nested list data is skipped
            // correctly even if the helper read less than that.
            if (__unpackSuccess)
            {
                //Advance the index by the size of this element...
                __index = (__index + __structSize);
            }

            return (__unpackSuccess);
        }

        /// <summary>Marshal this structure into its network representation.</summary>
        /// <returns>A  buffer containing the network representation of the structure.</returns>
        public byte[] PackWireBytes()
        {
            int __sizeToPack = WireByteSize;
            byte[] __wireBytes = new byte[__sizeToPack];

            // Blank index to point to the beginning of the array, and ignore after this since
            // this method always sends back a packed array.
            int __index = 0;
            // Call our backing method to do the packing
            PackWireBytes(__wireBytes, ref __index, __sizeToPack);

            return (__wireBytes);
        }

        /// <summary>
        /// Marshal this structure into its network representation at the indicated index in the buffer.
        /// </summary>
        /// <param name="__destination">Buffer to hold the network representation of this structure.</param>
        /// <param name="__index">
        /// Index within the destination buffer at which to place the byte array.  The index will be advanced
        /// by this routine to account for the wire bytes buffer placed into the destination.
        /// </param>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            // Call our backing method to do the packing
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        //Packs the struct into the wire bytes at the specified index
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            //pack the struct size information in the first four bytes...
            __destination[__index++] = ((byte)(__structSize >> 24));
            __destination[__index++] = ((byte)(__structSize >> 16));
            __destination[__index++] = ((byte)(__structSize >> 8));
            __destination[__index++] = ((byte)(__structSize));

            // Pack our member variables into the buffer
            __destination[__index++] = ((byte)(atMsgType >> 24));
            __destination[__index++] = ((byte)(atMsgType >> 16));
            __destination[__index++] = ((byte)(atMsgType >> 8));
            __destination[__index++] = ((byte)(atMsgType));
            __destination[__index++] = ((byte)(numWords >> 24));
            __destination[__index++] = ((byte)(numWords >> 16));
            __destination[__index++] = ((byte)(numWords >> 8));
            __destination[__index++] = ((byte)(numWords));
            __destination[__index++] = ((byte)(speakerType >> 24));
            __destination[__index++] = ((byte)(speakerType >> 16));
            __destination[__index++] = ((byte)(speakerType >> 8));
            __destination[__index++] = ((byte)(speakerType));
            { byte[] __bytes = BitConverter.GetBytes(targetSpl);
            __destination[__index++] = (__bytes[3]);
            __destination[__index++] = (__bytes[2]);
            __destination[__index++] = (__bytes[1]);
            __destination[__index++] = (__bytes[0]); }
            { byte[] __bytes = BitConverter.GetBytes(maximumSpl);
            __destination[__index++] = (__bytes[3]);
            __destination[__index++] = (__bytes[2]);
            __destination[__index++] = (__bytes[1]);
            __destination[__index++] = (__bytes[0]); }
            { byte[] __bytes = BitConverter.GetBytes(filterBoostLimit);
            __destination[__index++] = (__bytes[3]);
            __destination[__index++] = (__bytes[2]);
            __destination[__index++] = (__bytes[1]);
            __destination[__index++] = (__bytes[0]); }
            { byte[] __bytes = BitConverter.GetBytes(filterCutLimit);
            __destination[__index++] = (__bytes[3]);
            __destination[__index++] = (__bytes[2]);
            __destination[__index++] = (__bytes[1]);
            __destination[__index++] = (__bytes[0]); }
            __destination[__index++] = ((byte)(extendSpkrBw >> 24));
            __destination[__index++] = ((byte)(extendSpkrBw >> 16));
            __destination[__index++] = ((byte)(extendSpkrBw >> 8));
            __destination[__index++] = ((byte)(extendSpkrBw));
            { byte[] __bytes = BitConverter.GetBytes(eqLowerCornerFreq);
            __destination[__index++] = (__bytes[3]);
            __destination[__index++] = (__bytes[2]);
            __destination[__index++] = (__bytes[1]);
            __destination[__index++] = (__bytes[0]); }
            { byte[] __bytes = BitConverter.GetBytes(eqUpperCornerFreq);
            __destination[__index++] = (__bytes[3]);
            __destination[__index++] = (__bytes[2]);
            __destination[__index++] = (__bytes[1]);
            __destination[__index++] = (__bytes[0]); }
            // The list must come last. Unpacking treats everything after the fixed fields as the
            // count-prefixed filter list.
            __PackHelper1(peqParams, __destination, ref __index);
        }

        /// <summary>
        /// Return structure object as a JSON parse tree node.
        /// </summary>
        /// <returns>JsonNode.  JSON parse tree node.</returns>
        public JsonNode ToJson()
        {
            return (new JsonObject {
 		{"atMsgType", atMsgType},
 		{"numWords", numWords},
 		{"speakerType", speakerType},
 		{"targetSpl", targetSpl},
 		{"maximumSpl", maximumSpl},
 		{"filterBoostLimit", filterBoostLimit},
 		{"filterCutLimit", filterCutLimit},
 		{"extendSpkrBw", extendSpkrBw},
 		{"eqLowerCornerFreq", eqLowerCornerFreq},
 		{"eqUpperCornerFreq", eqUpperCornerFreq},
 		{"peqParams", __ToJsonHelper1(peqParams)}
});
        }

        /// <summary>
        /// Update structure object from JSON parse tree node.
        /// </summary>
        /// <param name="jvalue">
        /// Fill in the structure object from the JSON parse tree node.
        /// The filter parameters found in the parse tree are appended to the existing list.
        /// </param>
        public void FromJson(JsonNode jvalue)
        {
			atMsgType = (uint) jvalue["atMsgType"];
			numWords = (uint) jvalue["numWords"];
			speakerType = (uint) jvalue["speakerType"];
			// The float conversion of a JsonNode throws when a key is missing or holds a
			// non-number. The repeated cast to float has no effect.
			targetSpl = (float) (float)jvalue["targetSpl"];
			maximumSpl = (float) (float)jvalue["maximumSpl"];
			filterBoostLimit = (float) (float)jvalue["filterBoostLimit"];
			filterCutLimit = (float) (float)jvalue["filterCutLimit"];
			extendSpkrBw = (uint) jvalue["extendSpkrBw"];
			eqLowerCornerFreq = (float) (float)jvalue["eqLowerCornerFreq"];
			eqUpperCornerFreq = (float) (float)jvalue["eqUpperCornerFreq"];
			// Filters are appended, so reading into an object that already holds entries keeps the
			// old ones. A missing "peqParams" key makes the helper throw on its cast.
			__FromJsonHelper1(jvalue["peqParams"], peqParams);
        }
        private JsonNode __ToJsonHelper1(List<oneFilterParams> __member)
        { 
            JsonArray __array = new JsonArray();
            foreach (oneFilterParams __val in __member)
            {
                __array.Add(__val.ToJson());
            }
            return __array;
        }
        private void __FromJsonHelper1(JsonNode jvalue, List<oneFilterParams> __l)
        {
            // The hard cast throws if "peqParams" is not a JSON array.
            foreach (JsonNode ___val in ((JsonArray)jvalue))
            {
                oneFilterParams __val = new oneFilterParams();
                __val.FromJson(___val);
                __l.Add(__val);
            }
        }
        /// <summary>
        /// Compares two autoTuneWriteSpeakerTypeTargetRequestPayload objects for equal value
        /// </summary>
        /// <param name="__otherObj">
        /// The object to value-compare to
        /// </param>
        /// <returns>
        /// true if the objects are equal in value, false if the objects are not equal or
        /// the otherObj is null.
        /// </returns>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
                return false;

            // If we got here, then cast it to our type so we can compare it...
            autoTuneWriteSpeakerTypeTargetRequestPayload __castObj = (autoTuneWriteSpeakerTypeTargetRequestPayload)__otherObj;
            
            //Now compare them and return the result of the comparison.
            if (this.atMsgType != __castObj.atMsgType)
                return (false);
            if (this.numWords != __castObj.numWords)
                return (false);
            if (this.speakerType != __castObj.speakerType)
                return (false);
            // Floats are compared with !=, so a NaN value never equals itself and the objects
            // compare as unequal.
            if (this.targetSpl != __castObj.targetSpl)
                return (false);
            if (this.maximumSpl != __castObj.maximumSpl)
                return (false);
            if (this.filterBoostLimit != __castObj.filterBoostLimit)
                return (false);
            if (this.filterCutLimit != __castObj.filterCutLimit)
                return (false);
            if (this.extendSpkrBw != __castObj.extendSpkrBw)
                return (false);
            if (this.eqLowerCornerFreq != __castObj.eqLowerCornerFreq)
                return (false);
            if (this.eqUpperCornerFreq != __castObj.eqUpperCornerFreq)
                return (false);
            // The lists must match in length and order. Each element is compared by value, not by
            // reference.
            if (!__CompareHelper1(peqParams,__castObj.peqParams))
                return (false);
            // It's equal to us...		
            return (true);
        }
        private bool __UnpackHelper1(byte[] __wireBytes,ref int __currentIndex,int __indexLimit,List<oneFilterParams> __sequenceList)
        {
            if ((__currentIndex+4) <= __indexLimit)
            {
                // The count is not checked against the remaining bytes in advance. Each element's
                // own unpack bounds the reads, so an oversized count fails once the data runs out.
                uint __sequenceCount = (uint)((__wireBytes[__currentIndex + 0] << 24) |
                                             (__wireBytes[__currentIndex + 1] << 16) |
                                             (__wireBytes[__currentIndex + 2] << 8) |
                                             __wireBytes[__currentIndex + 3]);
                __currentIndex += 4;

                for (uint __arrayIndex = 0; __arrayIndex < __sequenceCount; ++__arrayIndex)
                {
                    oneFilterParams __arrayElement = new oneFilterParams();

                    // A sequence cut short by the end of the structure fails the unpack
                    if (__currentIndex == __indexLimit)
                        return (false);

                    if (!__arrayElement.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                        return (false);

                    //If it all went well, add it to the list
                    __sequenceList.Add(__arrayElement);
                }

                return (true);
            }

            // There was no room for the 4-byte count even though bytes remained, so the data is
            // malformed.
            return (false);
        }
        private void __PackHelper1(List<oneFilterParams> __member,byte[] __destination,ref int __index)
        {
        
            // The count is written as a big-endian 4-byte word that precedes the entries, which is
            // the layout the unpack helper reads.
            int __totalSequenceCount = __member.Count;
            __destination[__index++] = ((byte)(__totalSequenceCount >> 24));
            __destination[__index++] = ((byte)(__totalSequenceCount >> 16));
            __destination[__index++] = ((byte)(__totalSequenceCount >> 8));
            __destination[__index++] = ((byte)(__totalSequenceCount));
        
            foreach (oneFilterParams __arrayElement in __member)
            {
                __arrayElement.PackWireBytes(__destination, ref __index);
            }
        }
        private bool __CompareHelper1(IEnumerable<oneFilterParams> __item1,IEnumerable<oneFilterParams> __item2)
        {
            using (IEnumerator<oneFilterParams> __ienumerator = __item1.GetEnumerator(), __ienumerator2 = __item2.GetEnumerator())
            {
                while (__ienumerator.MoveNext())
                {
                    if (!__ienumerator2.MoveNext())
			            return (false);
                    if (!__ienumerator.Current.ValueEquals(__ienumerator2.Current))
			            return (false);
                }

                // If the second sequence still has elements after the first runs out, the lengths
                // differ and the comparison is false.
                return (!__ienumerator2.MoveNext());
            }
        }
 
    }
}
