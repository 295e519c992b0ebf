/*
 * Holds a header object and an ordered list of per-channel attribute records, and converts them to
 * and from a length-prefixed big-endian wire layout and to and from JSON. Packing writes a 4-byte
 * total size, then the header, then a 4-byte channel count followed by each record packed by its
 * own class. Unpacking walks the same layout, with every read bounded by the size the struct
 * declares for itself. The header and the list are created once and exposed by reference, so
 * callers fill them in place, and unpacking or FromJson adds into them. JSON carries only the
 * channel list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

using Welvitec.CmdPipe.BOA2.BlockInterface;

namespace Welvitec.CmdPipe.BOA2.PartitionConnectorInputInterface {
    public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
	private readonly ConfigHeader hdr;
	/// <summary>
	/// Never replaced after construction; unpacking and FromJson append to it without clearing it,
	/// so decoding into an instance that already has channels keeps the old ones ahead of the new.
	/// </summary>
	private readonly List<PerChannelAttrs> channelAttrs; 

	public Configuration() {
	    hdr = new ConfigHeader();
	    channelAttrs = new List<PerChannelAttrs>();
        }
 
        public ConfigHeader Hdr {
            get { return hdr; }
        }

        public List<PerChannelAttrs> ChannelAttrs {
            get { return channelAttrs; }
        }

        /// <summary>
        /// The constant 12 counts the 4-byte size header plus 8 bytes for hdr (hdr's own
        /// WireByteSize is not consulted), and the helper adds the 4-byte channel count plus each
        /// record's size; with no channels the result is 12 + 4 = 16.
        /// </summary>
        public int WireByteSize {
            get { return 12 + __MemberSizeHelper1(channelAttrs); }
        }

        public Boolean SizeIsConstant {
            get { return false; }
        }

        public Type ValueType() {
            return typeof(Configuration);
        }

        public object AsValue() {
            return this;
        }

        public Boolean UnpackWireBytes(Byte[] __wireBytes) {
            int __currentIndex = 0;
            return UnpackWireBytes(__wireBytes, ref __currentIndex, (Int32)__wireBytes.Length);
        }

        /// <summary>
        /// Reads one struct at __index without passing __indexLimit; on success __index moves past
        /// the struct, on failure it stays put, though hdr and channelAttrs may already hold partly
        /// decoded data.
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

                    // empty struct check
                    if (__currentIndex == __indexLimit) {
                        __retVal = true;
                    } else {
                        // From here reads are capped at __index + __structSize, e.g. a header of
                        // 00 00 00 20 at index 10 limits this struct to bytes 10 through 41.
                        if (!hdr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) {
                            __retVal = false;
                        } else {

                            // empty struct check
                            if (__currentIndex == __indexLimit) {
                                // Data that ends right after the header is accepted and leaves
                                // channelAttrs unchanged.
                                __retVal = true;
                            } else {
                                // The channel list must end within this struct's limit.
                                if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, channelAttrs)) {
                                    __retVal = false;
                                } else {
                                    __retVal = true;
                                }
                            }
                        }
                    }
                }
            } else {
                __retVal = false;
            }

            if (__retVal) {
                // Advancing by the declared size rather than by the bytes actually read skips any
                // trailing bytes the struct declares beyond this layout.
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
        /// Writes into a caller-owned buffer and advances __index; the buffer needs WireByteSize
        /// bytes free from __index, otherwise an IndexOutOfRangeException is thrown partway
        /// through.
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

            hdr.PackWireBytes(__destination, ref __index);
            __PackHelper1(channelAttrs, __destination, ref __index);
        }

        /// <summary>
        /// hdr has no JSON form here, so a JSON round trip keeps whatever hdr the target instance
        /// already has.
        /// </summary>
        public JsonNode ToJson() {
            return new JsonObject {
					{ "channelAttrs", __ToJsonHelper1(channelAttrs) },
				};
        }

        public void FromJson(JsonNode jvalue) {
            __FromJsonHelper1(jvalue["channelAttrs"], channelAttrs);
        }

        private JsonNode __ToJsonHelper1(List<PerChannelAttrs> __member) {
            JsonArray __jvalue = new JsonArray();
            foreach (PerChannelAttrs item in __member) {
                __jvalue.Add(item.ToJson());
            }
            return __jvalue;
        }
        /// <summary>
        /// Appends one new record per array element; a node of another kind makes the JsonArray
        /// cast throw.
        /// </summary>
        private void __FromJsonHelper1(JsonNode jvalue, List<PerChannelAttrs> __l) {
            foreach (JsonNode token in (JsonArray)jvalue) {
                PerChannelAttrs _t = new PerChannelAttrs();
                _t.FromJson(token);
                __l.Add(_t);
            }
        }
        /// <summary>
        /// Compares hdr first, then the channel lists in order; the argument is cast directly, so a
        /// non-null object of another class throws InvalidCastException.
        /// </summary>
        public Boolean ValueEquals(IBAWireStructMarshalingClass __otherObj) {
            if (__otherObj == null) {
                return false;
            }
            Configuration __o = (Configuration)__otherObj;
            if (!hdr.ValueEquals(__o.hdr)) {
                return false;
            }
            if (!__CompareHelper1(channelAttrs, __o.channelAttrs)) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Starts at 4 for the count field and adds each record's own size, e.g. records of 46 and
        /// 40 bytes give 90.
        /// </summary>
        private int __MemberSizeHelper1(List<PerChannelAttrs> __member) {
            int memberWireByteSize = 4;
            foreach (PerChannelAttrs t in __member)
            {
                memberWireByteSize += t.WireByteSize;
            }
            return memberWireByteSize;
        }

        /// <summary>
        /// Reads a 4-byte big-endian count, then that many records bounded by the enclosing
        /// struct's limit; fails if the count field itself does not fit.
        /// </summary>
        private Boolean __UnpackHelper1(Byte[] __wireBytes, ref int __currentIndex, int  __indexLimit, List<PerChannelAttrs> __sequenceList) {
            if (__currentIndex + 4 <= (Int64)(__indexLimit)) {
                UInt32 __arraySize;

                __arraySize = (UInt32)((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3]);
                __currentIndex += 4;

                // Each record must declare more than 4 bytes, so an oversized count stops at a
                // limit or size check instead of reading past the struct.
                for (int __i = 0; __i < __arraySize; __i++) {
                    PerChannelAttrs __wireValue = new PerChannelAttrs();
                    // End of small/large struct check
                    if (__currentIndex == __indexLimit) {
                        // Reaching the limit while records are still expected means the count
                        // overstates the data.
                        return false;
                    } else { 
                        if (!__wireValue.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) {
                            return false;
                        } else {
                            __sequenceList.Add(__wireValue);
                        }
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Writes the count as 4 big-endian bytes, then each record in list order, the layout
        /// __UnpackHelper1 reads back.
        /// </summary>
        private void __PackHelper1(List<PerChannelAttrs> __member, Byte[] __destination, ref int __index) {
            Int32 memberCount = __member.Count;
            // array length field
            __destination[__index++] = (Byte)(memberCount >> 24);
            __destination[__index++] = (Byte)(memberCount >> 16);
            __destination[__index++] = (Byte)(memberCount >> 8);
            __destination[__index++] = (Byte)(memberCount);

            foreach (PerChannelAttrs _t in __member) {
                _t.PackWireBytes(__destination, ref __index);
            }
        }
       
        /// <summary>
        /// Equal only with the same length and pairwise ValueEquals in order; both enumerators are
        /// disposed on every exit.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<PerChannelAttrs> __item1, IEnumerable<PerChannelAttrs> __item2) {
            var arr1 = __item1.GetEnumerator();
            var arr2 = __item2.GetEnumerator();

            try {
                while (arr1.MoveNext()) {
                    if(!arr2.MoveNext()) {
                        return false;
                    }

                    if(!arr1.Current.ValueEquals(arr2.Current)) {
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
