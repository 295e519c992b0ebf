using System;
using System.Text.Json;
using System.Text.Json.Nodes;
namespace Welvitec.CmdPipe.BOA2.DSP
{
    /// <summary>
    /// Message payload that picks an output channel along with its speaker type and music playback
    /// setting. On the wire it is a 4-byte big-endian total length followed by five big-endian uint
    /// words, 24 bytes in all.
    /// </summary>
    public sealed class autoTuneWriteSelectedOutputRequestPayload : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        //member data
        private uint atMsgType;
        private uint numWords;
        private uint outputChannel;
        private uint speakerType;
        private uint musicPlayback;
        

        //constructors
        public autoTuneWriteSelectedOutputRequestPayload()
        {
            atMsgType = 0;
            numWords = 0;
            outputChannel = 0;
            speakerType = 0;
            musicPlayback = 0;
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
        public uint OutputChannel
        {
            get { return outputChannel; }
            set { outputChannel = value; }
        }
        public uint SpeakerType
        {
            get { return speakerType; }
            set { speakerType = value; }
        }
        public uint MusicPlayback
        {
            get { return musicPlayback; }
            set { musicPlayback = value; }
        }
        #endregion
        // BAWireStructMarshaling Interface
        #region BAWireStructMarshaling Interface
        public int WireByteSize
        {
            // The 4-byte length prefix plus five 4-byte fields makes 24. Change this together with
            // the pack and unpack code if a field is added or removed.
            get { return (24); }
        }

        public bool SizeIsConstant
        {
            get { return (true); }
        }
        #endregion

        #region BAObject Interface
        /// <summary>Required by BAObject</summary>
        /// <returns>The typeof() of "this"</returns>
        public Type ValueType()
        {
            return (typeof(autoTuneWriteSelectedOutputRequestPayload));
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
            // Unpacking begins at index 0 and is bounded by the whole array. Bytes past the
            // declared structure size are left unread.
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
                // The leading word is the structure size written by the packer, and it counts
                // those four size bytes themselves. For a full payload it reads 0x00000018, which
                // is 24.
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
                        // The size check has already moved the limit down to the declared end of
                        // the structure. Every read from here on is bounded by that end and not by
                        // the caller's buffer.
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
                            // unpack outputChannel
                            if ((__currentIndex + 4) <= (__indexLimit))
                            {
                                outputChannel = (uint)((__wireBytes[__currentIndex + 0] << 24) |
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
                                    // A shorter but well-formed structure is accepted. When the
                                    // declared size stops exactly on a field boundary, the
                                    // remaining fields keep whatever values they held before.
                                    if ((__currentIndex + 4) <= (__indexLimit))
                                    {
                                        // unpack musicPlayback
                                        musicPlayback = (uint)((__wireBytes[__currentIndex + 0] << 24) |
                                                                 (__wireBytes[__currentIndex + 1] << 16) |
                                                                 (__wireBytes[__currentIndex + 2] << 8) |
                                                                  __wireBytes[__currentIndex + 3]);
                                        __currentIndex += 4;
                                        // Any bytes that follow the last member are ignored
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
                    __unpackSuccess = false;
            }
            else
                __unpackSuccess = false;

            // The caller's index is advanced only on success, and it moves by the declared size,
            // not by the bytes actually read. Trailing bytes inside a larger declared size are
            // therefore skipped.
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
            // The array is sized from WireByteSize, and that same value is written as the length
            // prefix, so the prefix always equals the array length.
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
            // Each value is written most significant byte first, in network order. The unpack code
            // expects the fields in exactly this order.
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
            __destination[__index++] = ((byte)(outputChannel >> 24));
            __destination[__index++] = ((byte)(outputChannel >> 16));
            __destination[__index++] = ((byte)(outputChannel >> 8));
            __destination[__index++] = ((byte)(outputChannel));
            __destination[__index++] = ((byte)(speakerType >> 24));
            __destination[__index++] = ((byte)(speakerType >> 16));
            __destination[__index++] = ((byte)(speakerType >> 8));
            __destination[__index++] = ((byte)(speakerType));
            __destination[__index++] = ((byte)(musicPlayback >> 24));
            __destination[__index++] = ((byte)(musicPlayback >> 16));
            __destination[__index++] = ((byte)(musicPlayback >> 8));
            __destination[__index++] = ((byte)(musicPlayback));
        }

        /// <summary>
        /// Return structure object as a JSON parse tree node.
        /// </summary>
        /// <returns>JsonNode.  JSON parse tree node.</returns>
        public JsonNode ToJson()
        {
            // Each JSON key matches its field name. FromJson reads the same keys, so a rename has
            // to be made in both places.
            return (new JsonObject {
 		{"atMsgType", atMsgType},
 		{"numWords", numWords},
 		{"outputChannel", outputChannel},
 		{"speakerType", speakerType},
 		{"musicPlayback", musicPlayback}
});
        }

        /// <summary>
        /// Update structure object from JSON parse tree node.
        /// </summary>
        /// <param name="jvalue">
        /// Fill in the structure object from the JSON parse tree node.
        /// </param>
        public void FromJson(JsonNode jvalue)
        {
			// The explicit JsonNode-to-uint conversion throws when a key is missing or its value
			// cannot be read as a uint. Because the fields are assigned in order, a failure
			// partway through leaves the earlier fields already overwritten.
			atMsgType = (uint) jvalue["atMsgType"];
			numWords = (uint) jvalue["numWords"];
			outputChannel = (uint) jvalue["outputChannel"];
			speakerType = (uint) jvalue["speakerType"];
			musicPlayback = (uint) jvalue["musicPlayback"];
        }
        /// <summary>
        /// Compares two autoTuneWriteSelectedOutputRequestPayload objects for equal value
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
            // The cast below throws InvalidCastException if the argument is another
            // IBAWireStructMarshalingClass type. It is not treated as a mismatch.
            if (__otherObj == null)
                return false;

            // If we got here, then cast it to our type so we can compare it...
            autoTuneWriteSelectedOutputRequestPayload __castObj = (autoTuneWriteSelectedOutputRequestPayload)__otherObj;
            
            //Now compare them and return the result of the comparison.
            if (this.atMsgType != __castObj.atMsgType)
                return (false);
            if (this.numWords != __castObj.numWords)
                return (false);
            if (this.outputChannel != __castObj.outputChannel)
                return (false);
            if (this.speakerType != __castObj.speakerType) 
                return (false);
            if (this.musicPlayback != __castObj.musicPlayback) 
                return (false);
            // It's equal to us...		
            return (true);
        }
    }
}
