/*
 * Holds one channel's settings: a stream name, a data format, a 16-bit suffix, two byte lists and
 * two 32-bit numbers. It converts them to and from a big-endian wire layout and to and from JSON.
 * The wire layout is a 4-byte total size, a length-prefixed NUL-terminated UTF-8 name, format,
 * suffix, each byte list as a 4-byte count plus bytes, then hostId and cardSlot. Unpacking reads
 * fields in that order and succeeds if the declared size ends exactly on a field boundary, so
 * trailing fields may be absent and keep their current values. The byte lists are filled in place
 * and never cleared.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.Json.Nodes;

using Welvitec.CmdPipe.BOA2.BlockInterface;

namespace Welvitec.CmdPipe.BOA2.PartitionConnectorInputInterface {
    public sealed class PerChannelAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
	private string streamName;
	private AVBTypes.DataFormat format;
	private ushort streamIdSuffix; 
	/// <summary>
	/// Readonly and exposed by reference, so callers add bytes through the properties, and
	/// unpacking and FromJson append to these lists.
	/// </summary>
	private readonly List<byte> primaryMacAddr; 
	private readonly List<byte> secondaryMacAddr; 
	private uint hostId;
	private uint cardSlot;

	public PerChannelAttrs() {
	    // These defaults stay in place for any trailing field that a shorter wire struct omits.
	    streamName = string.Empty;
	    format = AVBTypes.DataFormat.LINEAR_PCM;
	    streamIdSuffix = 0;
	    primaryMacAddr = new List<byte>();
	    secondaryMacAddr = new List<byte>();
	    hostId = 0;
	    cardSlot = 0;
        }
 
        public string StreamName { 
            get { return streamName; } 
            set { streamName = value; }
        }

        public AVBTypes.DataFormat Format { 
            get { return format; } 
            set { format = value; }
        }

        public ushort StreamIdSuffix { 
            get { return streamIdSuffix; } 
            set { streamIdSuffix = value; }
        }

        public List<byte> PrimaryMacAddr {
            get { return primaryMacAddr; }
        }

        public List<byte> SecondaryMacAddr {
            get { return secondaryMacAddr; }
        }

        public uint HostId { 
            get { return hostId; } 
            set { hostId = value; }
        }

        public uint CardSlot { 
            get { return cardSlot; } 
            set { cardSlot = value; }
        }

        /// <summary>
        /// 18 covers the size header, format, suffix, hostId and cardSlot (4+4+2+4+4); the name
        /// adds its 4-byte length, its UTF-8 bytes and a NUL, and each list adds a 4-byte count
        /// plus its bytes. A 3-byte name with two 6-byte lists gives 18 + 8 + 10 + 10 = 46.
        /// </summary>
        public int WireByteSize {
            get { return 18 + (System.Text.Encoding.UTF8.GetBytes(streamName).Length + 5) + (4 + primaryMacAddr.Count) + (4 + secondaryMacAddr.Count); }
        }

        public Boolean SizeIsConstant {
            get { return false; }
        }

        public Type ValueType() {
            return typeof(PerChannelAttrs);
        }

        public object AsValue() {
            return this;
        }

        public Boolean UnpackWireBytes(Byte[] __wireBytes) {
            int __currentIndex = 0;
            return UnpackWireBytes(__wireBytes, ref __currentIndex, (Int32)__wireBytes.Length);
        }

        /// <summary>
        /// Decodes one struct at __index within __indexLimit; a field cut partway fails, while
        /// running out of room exactly at the struct's end succeeds. On success __index moves by
        /// the declared size; on failure it stays put, though earlier fields may already be
        /// overwritten.
        /// </summary>
        public Boolean UnpackWireBytes(Byte[] __wireBytes, ref int __index, Int32 __indexLimit) {
            int  __currentIndex = __index;
            Int32 __structSize = 0;
            Boolean __retVal = true;

            // size check for the struct header 
            if (__currentIndex + 4 <= (Int64)__indexLimit) {

                // read struct header 
                __structSize = (Int32)(((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | (__wireBytes[__currentIndex + 3] << 0)));
                __currentIndex += 4;

                // declared struct wire size sanity check
                if ((__structSize <= 4) || (__index + __structSize) > (Int64)__indexLimit) {
                    __retVal = false;
                } else { 
                    // set the current struct limit index from this struct header
                    __indexLimit = __index + __structSize;

                    // string 'streamName' size check
                    if (__currentIndex + 4 > (Int64)__indexLimit) {
                        __retVal = __currentIndex == __indexLimit;
                    } else {
                        // The string length counts the terminating NUL, so a name of 3 UTF-8 bytes
                        // arrives as 4.
                        UInt32 __wireSize = (UInt32)((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | (__wireBytes[__currentIndex + 3] << 0));
                        __currentIndex += 4;

                        // string 'streamName' length check
                        if (__currentIndex + (Int64)__wireSize > __indexLimit) {
                            // A length that reaches past the struct's end fails rather than
                            // reading into the following data.
                            __retVal = false;
                        } else {
                            // Lengths 0 and 1 both give an empty name; otherwise the last counted
                            // byte is taken as the terminator and left out of the text without
                            // being checked.
                            if (__wireSize > 1) {
                                streamName = Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)__wireSize - 1);
                            } else {
                                streamName = System.String.Empty;
                            }
                            // The cursor skips the full counted length, terminator included.
                            __currentIndex += (int)__wireSize;

                            // protocol 'format' sanity check
                            if (__currentIndex + 4 > (Int64)__indexLimit) {
                                // If the struct ends exactly before this field, decoding succeeds
                                // and format keeps its current value; 1 to 3 stray bytes fail.
                                // Each later field follows the same rule.
                                __retVal = __currentIndex == __indexLimit;
                            } else {
                                // The 32-bit value is cast to DataFormat without a range check, so
                                // it may name no member.
                                format = (AVBTypes.DataFormat)((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | (__wireBytes[__currentIndex + 3] << 0));
                                __currentIndex += 4;

                                // protocol 'streamIdSuffix' size check
                                if (__currentIndex + 2 > (Int64)__indexLimit) {
                                    __retVal = __currentIndex == __indexLimit;
                                } else {
                                    // The only 2-byte field, read big-endian as high byte then low
                                    // byte.
                                    streamIdSuffix = (ushort)((__wireBytes[__currentIndex] << 8) | (__wireBytes[__currentIndex + 1] << 0));
                                    __currentIndex += 2;

                                    // empty struct check
                                    if (__currentIndex == __indexLimit) {
                                        // A struct ending after the suffix leaves both lists,
                                        // hostId and cardSlot unchanged.
                                        __retVal = true;
                                    } else {
                                        // Unpack elements within a sequence
                                        if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, primaryMacAddr)) {
                                            __retVal = false;
                                        } else {

                                            // empty struct check
                                            if (__currentIndex == __indexLimit) {
                                                __retVal = true;
                                            } else {
                                                // Unpack elements within a sequence
                                                if (!__UnpackHelper2(__wireBytes, ref __currentIndex, __indexLimit, secondaryMacAddr)) {
                                                    __retVal = false;
                                                } else {

                                                    // protocol 'hostId' size check
                                                    if (__currentIndex + 4 > (Int64)__indexLimit) {
                                                        // No separate end check precedes hostId, but this
                                                        // test gives the same result: ending exactly after
                                                        // secondaryMacAddr succeeds.
                                                        __retVal = __currentIndex == __indexLimit;
                                                    } else {
                                                        hostId = (uint)((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | (__wireBytes[__currentIndex + 3] << 0));
                                                        __currentIndex += 4;

                                                        // protocol 'cardSlot' size check
                                                        if (__currentIndex + 4 > (Int64)__indexLimit) {
                                                            __retVal = __currentIndex == __indexLimit;
                                                        } else {
                                                            // cardSlot is the last field read; bytes between
                                                            // here and the declared end are skipped when __index
                                                            // advances by the declared size.
                                                            cardSlot = (uint)((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | (__wireBytes[__currentIndex + 3] << 0));
                                                            __currentIndex += 4;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            } else {
                __retVal = false;
            }

            if (__retVal) {
                __index = __index + __structSize;
            }
            return __retVal;
        }

        /// <summary>
        /// Allocates exactly WireByteSize bytes and packs at offset 0, so the size header equals
        /// the array length.
        /// </summary>
        public Byte[] PackWireBytes() {
            Int32 structSize = this.WireByteSize;

            Byte[] __destination = new Byte[structSize];
            int __index = 0;

            PackWireBytes(__destination, ref __index, structSize);
            return __destination;
        }

        /// <summary>
        /// The buffer needs WireByteSize bytes free from __index; the size header written is that
        /// same value, which the layout below fills byte for byte.
        /// </summary>
        public void PackWireBytes(Byte[] __destination, ref int __index) {
            this.PackWireBytes(__destination, ref __index, this.WireByteSize);
        }

        private void PackWireBytes(Byte[] __destination, ref int __index, Int32 __structSize) {
            // struct header length field
            __destination[__index++] = (Byte)(__structSize >> 24); 
            __destination[__index++] = (Byte)(__structSize >> 16); 
            __destination[__index++] = (Byte)(__structSize >> 8); 
            __destination[__index++] = (Byte)(__structSize);

            Byte[] stringAsBytes = System.Text.Encoding.UTF8.GetBytes(streamName);
            // The length field counts the NUL, e.g. a 3-byte name is written as 00 00 00 04, then
            // the 3 bytes, then 00.
            Int32 length = (Int32)(stringAsBytes.Length + 1);
            // string length field
            __destination[__index++] = (Byte)(length >> 24);
            __destination[__index++] = (Byte)(length >> 16);
            __destination[__index++] = (Byte)(length >> 8);
            __destination[__index++] = (Byte)(length);
            // packing the string
            stringAsBytes.CopyTo(__destination, __index);
            __index = __index + stringAsBytes.Length;

            // null-terminated field
            __destination[__index++] = (Byte)(0);

            // format goes out as its 32-bit integer value, high byte first.
            __destination[__index++] = (Byte)((int)format >> 24);
            __destination[__index++] = (Byte)((int)format >> 16);
            __destination[__index++] = (Byte)((int)format >> 8);
            __destination[__index++] = (Byte)((int)format >> 0);
            // Monomorphic field segment
            __destination[__index++] = (Byte)((System.UInt16)(streamIdSuffix) >> 8);
            __destination[__index++] = (Byte)((System.UInt16)(streamIdSuffix) >> 0);

            // Each list is written as a 4-byte count and then its bytes, matching __UnpackHelper1
            // and __UnpackHelper2.
            __PackHelper1(primaryMacAddr, __destination, ref __index);

            __PackHelper2(secondaryMacAddr, __destination, ref __index);

            // Monomorphic field segment
            __destination[__index++] = (Byte)((System.UInt32)(hostId) >> 24);
            __destination[__index++] = (Byte)((System.UInt32)(hostId) >> 16);
            __destination[__index++] = (Byte)((System.UInt32)(hostId) >> 8);
            __destination[__index++] = (Byte)((System.UInt32)(hostId) >> 0);

            // Monomorphic field segment
            __destination[__index++] = (Byte)((System.UInt32)(cardSlot) >> 24);
            __destination[__index++] = (Byte)((System.UInt32)(cardSlot) >> 16);
            __destination[__index++] = (Byte)((System.UInt32)(cardSlot) >> 8);
            __destination[__index++] = (Byte)((System.UInt32)(cardSlot) >> 0);
        }

        /// <summary>
        /// format is written as its enum name, or as its number when it names no member; the byte
        /// lists become arrays of numbers.
        /// </summary>
        public JsonNode ToJson() {
            return new JsonObject {
					{ "streamName", streamName },
					{ "format", format.ToString() },
					{ "streamIdSuffix", streamIdSuffix },
					{ "primaryMacAddr", __ToJsonHelper1(primaryMacAddr) },
					{ "secondaryMacAddr", __ToJsonHelper2(secondaryMacAddr) },
					{ "hostId", hostId },
					{ "cardSlot", cardSlot },
				};
        }

        /// <summary>
        /// Overwrites the scalar fields but appends array contents to the existing byte lists.
        /// </summary>
        public void FromJson(JsonNode jvalue) {
            streamName = (string)jvalue["streamName"];
	    // Enum.Parse accepts both a member name and a numeric string, so either form that ToJson
	    // writes reads back.
	    format = (AVBTypes.DataFormat)Enum.Parse(typeof(AVBTypes.DataFormat), jvalue["format"].ToString());  
	    streamIdSuffix = (ushort)jvalue["streamIdSuffix"];
            __FromJsonHelper1(jvalue["primaryMacAddr"], primaryMacAddr);
            __FromJsonHelper2(jvalue["secondaryMacAddr"], secondaryMacAddr);
            hostId = (uint)jvalue["hostId"];
            cardSlot = (uint)jvalue["cardSlot"];
        }

        private JsonNode __ToJsonHelper1(List<byte> __member) {
            JsonArray __jvalue = new JsonArray();
            foreach (byte item in __member) {
                __jvalue.Add(item);
            }
            return __jvalue;
        }
        private JsonNode __ToJsonHelper2(List<byte> __member) {
            JsonArray __jvalue = new JsonArray();
            foreach (byte item in __member) {
                __jvalue.Add(item);
            }
            return __jvalue;
        }
        /// <summary>
        /// Null entries are skipped, so [1, null, 2] adds two bytes; a node that is not a JsonArray
        /// makes the cast throw.
        /// </summary>
        private void __FromJsonHelper1(JsonNode jvalue, List<byte> __l) {
            foreach (JsonNode token in (JsonArray)jvalue) {
                if (token != null) {
                    __l.Add((byte)token);
                }
            }
        }
        /// <summary>
        /// Same rule as __FromJsonHelper1, applied to the secondary list.
        /// </summary>
        private void __FromJsonHelper2(JsonNode jvalue, List<byte> __l) {
            foreach (JsonNode token in (JsonArray)jvalue) {
                if (token != null) {
                    __l.Add((byte)token);
                }
            }
        }
        /// <summary>
        /// Compares every field, the name by ordinal string equality and the lists byte by byte in
        /// order; the direct cast makes a non-null object of another class throw
        /// InvalidCastException.
        /// </summary>
        public Boolean ValueEquals(IBAWireStructMarshalingClass __otherObj) {
            if (__otherObj == null) {
                return false;
            }
            PerChannelAttrs __o = (PerChannelAttrs)__otherObj;
            if(streamName != __o.streamName) {
                return false;
            }
            if(format != __o.format) {
                return false;
            }
            if(streamIdSuffix != __o.streamIdSuffix) {
                return false;
            }
            if (!__CompareHelper1(primaryMacAddr, __o.primaryMacAddr)) {
                return false;
            }
            if (!__CompareHelper2(secondaryMacAddr, __o.secondaryMacAddr)) {
                return false;
            }
            if(hostId != __o.hostId) {
                return false;
            }
            if(cardSlot != __o.cardSlot) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads a 4-byte big-endian count, then that many single bytes, appending each; e.g. a
        /// count of 6 with 4 bytes left appends 4 and then fails.
        /// </summary>
        private Boolean __UnpackHelper1(Byte[] __wireBytes, ref int __currentIndex, int  __indexLimit, List<byte> __sequenceList) {
            if (__currentIndex + 4 <= (Int64)(__indexLimit)) {
                UInt32 __arraySize;

                __arraySize = (UInt32)((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3]);
                __currentIndex += 4;

                for (int __i = 0; __i < __arraySize; __i++) {
                    byte __wireValue;
                    // Checked before every byte, so an oversized count cannot read past the
                    // struct's limit.
                    if (__currentIndex >= __indexLimit) {
                        return false;
                    } else { 
                        __wireValue = __wireBytes[__currentIndex++];
                        __sequenceList.Add(__wireValue);
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same reading rule as __UnpackHelper1, used for secondaryMacAddr.
        /// </summary>
        private Boolean __UnpackHelper2(Byte[] __wireBytes, ref int __currentIndex, int  __indexLimit, List<byte> __sequenceList) {
            if (__currentIndex + 4 <= (Int64)(__indexLimit)) {
                UInt32 __arraySize;

                __arraySize = (UInt32)((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3]);
                __currentIndex += 4;

                for (int __i = 0; __i < __arraySize; __i++) {
                    byte __wireValue;
                    if (__currentIndex >= __indexLimit) {
                        return false;
                    } else { 
                        __wireValue = __wireBytes[__currentIndex++];
                        __sequenceList.Add(__wireValue);
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Writes the count as 4 big-endian bytes, then each byte unchanged.
        /// </summary>
        private void __PackHelper1(List<byte> __member, Byte[] __destination, ref int __index) {
            Int32 memberCount = __member.Count;
            // array length field
            __destination[__index++] = (Byte)(memberCount >> 24);
            __destination[__index++] = (Byte)(memberCount >> 16);
            __destination[__index++] = (Byte)(memberCount >> 8);
            __destination[__index++] = (Byte)(memberCount);

            foreach (byte _t in __member) {
                __destination[__index++] = (Byte)((System.Byte)_t >> 0);
            }
        }

        private void __PackHelper2(List<byte> __member, Byte[] __destination, ref int __index) {
            Int32 memberCount = __member.Count;
            // array length field
            __destination[__index++] = (Byte)(memberCount >> 24);
            __destination[__index++] = (Byte)(memberCount >> 16);
            __destination[__index++] = (Byte)(memberCount >> 8);
            __destination[__index++] = (Byte)(memberCount);

            foreach (byte _t in __member) {
                __destination[__index++] = (Byte)((System.Byte)_t >> 0);
            }
        }

        /// <summary>
        /// Equal only with the same length and the same bytes in order; both enumerators are
        /// disposed on every exit.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<byte> __item1, IEnumerable<byte> __item2) {
            var arr1 = __item1.GetEnumerator();
            var arr2 = __item2.GetEnumerator();

            try {
                while (arr1.MoveNext()) {
                    if(!arr2.MoveNext()) {
                        return false;
                    }

                    if (arr1.Current != arr2.Current) {
                        return false;
                    }
                }

                if(arr2.MoveNext()) {
                    return false;
                }
                return true;
            } finally {
                arr1.Dispose();
                arr2.Dispose();
            }
        }

        /// <summary>
        /// Same comparison as __CompareHelper1, used for the secondary list.
        /// </summary>
        private bool __CompareHelper2(IEnumerable<byte> __item1, IEnumerable<byte> __item2) {
            var arr1 = __item1.GetEnumerator();
            var arr2 = __item2.GetEnumerator();

            try {
                while (arr1.MoveNext()) {
                    if(!arr2.MoveNext()) {
                        return false;
                    }

                    if (arr1.Current != arr2.Current) {
                        return false;
                    }
                }

                if(arr2.MoveNext()) {
                    return false;
                }
                return true;
            } finally {
                arr1.Dispose();
                arr2.Dispose();
            }
        }
    }
}
