/*
 * Holds three variable-length lists of device records and converts them to and from a
 * length-prefixed big-endian wire format and to and from JSON, and compares two instances element
 * by element. On the wire the struct starts with a 4-byte total size that counts itself. Each list
 * follows in a fixed order as a 4-byte element count and then its elements packed one after
 * another. Packing computes WireByteSize first and writes it as that header, and unpacking uses
 * the header to bound every nested read and to advance the caller's index. The numbered helpers
 * differ only in element type.
 */
using System.Collections.Generic;
using System;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe;

namespace Welvitec.CmdPipe.BOA2.SmallDataStore
{
    /// <summary>
    /// Its wire size depends on how many elements the lists hold, so callers must ask WireByteSize
    /// for each instance rather than treat it as fixed.
    /// </summary>
    public sealed class DynamicDeviceInfoStruct : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// The three lists are created once and never replaced. The properties hand out these same
        /// instances, so callers fill or clear them in place, and unpacking or FromJson adds to
        /// whatever they already hold.
        /// </summary>
        private readonly List<TalkerStreamInfo> talkerStreams;
        private readonly List<MediaNetworkCardInfo> mediaCards;
        private readonly List<DelayEQGroupInfo> delayEQGroups;
        
        public DynamicDeviceInfoStruct()
        {
            talkerStreams = new List<TalkerStreamInfo>();
            mediaCards = new List<MediaNetworkCardInfo>();
            delayEQGroups = new List<DelayEQGroupInfo>();
        }

        public List<TalkerStreamInfo> TalkerStreams
        {
            get { return this.talkerStreams; }
        }

        public List<MediaNetworkCardInfo> MediaCards
        {
            get { return this.mediaCards; }
        }

        public List<DelayEQGroupInfo> DelayEQGroups
        {
            get { return this.delayEQGroups; }
        }

        public int WireByteSize 
        { 
            // Header of 4 bytes, then each list's 4-byte count plus its elements. Talker streams
            // are counted at a flat 10 bytes each, while the other two lists add up each element's
            // own WireByteSize. Example: two talker streams and empty other lists give 4 + (4 +
            // 20) + 4 + 4 = 36; all lists empty give 16.
            get { return 4 + (4 + 10 * talkerStreams.Count) + __MemberSizeHelper1(mediaCards) + __MemberSizeHelper2(delayEQGroups); } 
        }

        /// <summary>
        /// Always false because the lists vary in length, so the size must be recomputed from
        /// current content.
        /// </summary>
        public bool SizeIsConstant
        {
            get { return false; }
        }
        
        public Type ValueType()
        {
            return typeof (DynamicDeviceInfoStruct);
        }

        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Decodes from offset 0 with the whole array as the limit. The advanced index is dropped,
        /// so bytes after the struct go unreported.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int i = 0;
            return UnpackWireBytes(__wireBytes, ref i, __wireBytes.Length);
        }
        
        /// <summary>
        /// Reads one struct starting at __index without reading past __indexLimit, and adds the
        /// decoded elements to the existing lists. On any size or bounds failure it returns false
        /// and leaves __index unchanged, but elements decoded before the failure stay in the lists.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
			bool retVal = true;
			int currentIndex = __index;
			int structByteSize = 0;
			// The size header alone needs 4 bytes before any list can be read.
			if (currentIndex + 4 <= __indexLimit)
			{
				// Big-endian size that includes these 4 header bytes. If the high bit is set the
				// int goes negative, and the next check rejects it as <= 4.
				structByteSize = (int)__wireBytes[currentIndex++] << 24;
				structByteSize |= (int)__wireBytes[currentIndex++] << 16;
				structByteSize |= (int)__wireBytes[currentIndex++] << 8;
				structByteSize |= (int)__wireBytes[currentIndex++];
				// The declared size must exceed the header and fit inside the caller's limit,
				// measured from the struct's start rather than from after the header.
				if (structByteSize <= 4 || __index + structByteSize > __indexLimit) 
				{
					retVal = false;
				}
				else 
				{
					// Narrows the limit to this struct's own end, so nested reads cannot run into
					// data that follows it. Example: __index 10 and size 36 give a limit of 46.
					__indexLimit = __index + structByteSize;
					// Reaching the end right after the header, or after any list, ends decoding
					// with success and leaves the remaining lists as they were, so a sender may
					// leave out trailing lists.
					if (currentIndex == __indexLimit)
					{
						retVal = true;
					}
					else if( !__UnpackHelper1(__wireBytes, ref currentIndex, __indexLimit, this.talkerStreams))
					{
						retVal = false;
					}
					else if (currentIndex == __indexLimit)
					{
						retVal = true;
					}
					else if( !__UnpackHelper2(__wireBytes, ref currentIndex, __indexLimit, this.mediaCards))
					{
						retVal = false;
					}
					else if (currentIndex == __indexLimit)
					{
						retVal = true;
					}
					else if( !__UnpackHelper3(__wireBytes, ref currentIndex, __indexLimit, this.delayEQGroups))
					{
						retVal = false;
					}
				}
			}
			else 
			{
				retVal = false;
			}
			if (retVal)
			{
				// The index moves by the declared size, not to currentIndex, so any bytes inside
				// the declared size after the last decoded list are skipped.
				__index = __index + structByteSize;
			}
			return retVal;
        }
        /// <summary>
        /// Allocates exactly WireByteSize bytes and fills them from offset 0.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int sz = WireByteSize;
            byte[] __destination = new byte[sz];
            int pos = 0;
			PackWireBytes(__destination, ref pos, sz);
            return __destination;
        }

        /// <summary>
        /// Writes into a caller-owned buffer at __index, which must have WireByteSize bytes free
        /// from there. The size is computed here so the header matches what follows.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
			PackWireBytes(__destination, ref __index, WireByteSize);
        }
        
        /// <summary>
        /// Writes the given size as the header, then the lists in the same fixed order
        /// UnpackWireBytes reads them. Reordering these calls would break decoding.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
			// Most significant byte first, matching the big-endian read in UnpackWireBytes.
			__destination[__index++] = (byte)(__structSize >> 24);
			__destination[__index++] = (byte)(__structSize >> 16);
			__destination[__index++] = (byte)(__structSize >> 8);
			__destination[__index++] =  (byte)__structSize;
			__PackHelper1(this.talkerStreams, __destination, ref __index);
			__PackHelper2(this.mediaCards, __destination, ref __index);
			__PackHelper3(this.delayEQGroups, __destination, ref __index);
        }

        /// <summary>
        /// Produces one JSON array per list, with each element serialized by its own ToJson.
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject
            {
                {"talkerStreams", __ToJsonHelper1(this.talkerStreams)},
                {"mediaCards", __ToJsonHelper2(this.mediaCards)},
                {"delayEQGroups", __ToJsonHelper3(this.delayEQGroups)}
            };
        }

        /// <summary>
        /// Each of the three keys must be present and hold an array. A missing key passes null to
        /// the helper, where calling AsArray fails with an exception. Parsed elements are appended
        /// to the lists already held.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            
            __FromJsonHelper1(jvalue["talkerStreams"], this.talkerStreams);
            __FromJsonHelper2(jvalue["mediaCards"], this.mediaCards);
            __FromJsonHelper3(jvalue["delayEQGroups"], this.delayEQGroups);
        }
        private JsonNode __ToJsonHelper1(List<TalkerStreamInfo> __member)
        {
            JsonArray __jsonArr = new JsonArray();
            foreach (var item in __member)
            {
                __jsonArr.Add(item.ToJson());
            }
            return __jsonArr;
        }
        private JsonNode __ToJsonHelper2(List<MediaNetworkCardInfo> __member)
        {
            JsonArray __jsonArr = new JsonArray();
            foreach (var item in __member)
            {
                __jsonArr.Add(item.ToJson());
            }
            return __jsonArr;
        }
        private JsonNode __ToJsonHelper3(List<DelayEQGroupInfo> __member)
        {
            JsonArray __jsonArr = new JsonArray();
            foreach (var item in __member)
            {
                __jsonArr.Add(item.ToJson());
            }
            return __jsonArr;
        }
        /// <summary>
        /// Creates a new element for each array entry, populates it from JSON, then appends it.
        /// </summary>
        private void __FromJsonHelper1(JsonNode jvalue, List<TalkerStreamInfo> __l)
        {
            foreach (var __v in jvalue.AsArray())
            {
                var item = new TalkerStreamInfo();
                item.FromJson(__v);
                __l.Add(item);   
            }
        }
        private void __FromJsonHelper2(JsonNode jvalue, List<MediaNetworkCardInfo> __l)
        {
            foreach (var __v in jvalue.AsArray())
            {
                var item = new MediaNetworkCardInfo();
                item.FromJson(__v);
                __l.Add(item);   
            }
        }
        private void __FromJsonHelper3(JsonNode jvalue, List<DelayEQGroupInfo> __l)
        {
            foreach (var __v in jvalue.AsArray())
            {
                var item = new DelayEQGroupInfo();
                item.FromJson(__v);
                __l.Add(item);   
            }
        }

        /// <summary>
        /// Null gives false, but an object of any other type makes the cast throw instead of
        /// returning false. The lists are compared in order, and the first mismatch ends the check.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if(__otherObj == null) { return false; }
            var __other__ = (DynamicDeviceInfoStruct)__otherObj;
            if(!__CompareHelper1(this.talkerStreams,__other__.talkerStreams)) { return false; }
            if(!__CompareHelper2(this.mediaCards,__other__.mediaCards)) { return false; }
            if(!__CompareHelper3(this.delayEQGroups,__other__.delayEQGroups)) { return false; }
            return true;
        }
        /// <summary>
        /// Starts at 4 for the count prefix and adds each card's own size, so an empty list
        /// contributes just 4 bytes.
        /// </summary>
        private int __MemberSizeHelper1(List<MediaNetworkCardInfo> __member)
        {
            int structByteSize = 4;
            foreach (var __memberStructure in __member)
            {
                structByteSize += __memberStructure.WireByteSize;
            }
            return structByteSize;
        }
        private int __MemberSizeHelper2(List<DelayEQGroupInfo> __member)
        {
            int structByteSize = 4;
            foreach (var __memberStructure in __member)
            {
                structByteSize += __memberStructure.WireByteSize;
            }
            return structByteSize;
        }
        /// <summary>
        /// Reads a 4-byte big-endian element count, then that many elements, each bounded by the
        /// struct's limit. Nothing is preallocated from the count, so an oversized count fails only
        /// when the bytes run out.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<TalkerStreamInfo> __sequenceList)
        {
            if (__currentIndex + 4 <= __indexLimit)
            {
                uint __memberSequenceCount;
                __memberSequenceCount = (uint)__wireBytes[__currentIndex++] << 24;
                __memberSequenceCount |= (uint)__wireBytes[__currentIndex++] << 16;
                __memberSequenceCount |= (uint)__wireBytes[__currentIndex++] << 8;
                __memberSequenceCount |= (uint)__wireBytes[__currentIndex++];

                // Comparing the int counter with the uint count widens both to long, so counts
                // above int.MaxValue do not wrap the loop condition.
                for (int counter = 0; counter < __memberSequenceCount; ++counter)
                {
                    var memberField = new TalkerStreamInfo();
                    // Running out of bytes before the declared count is reached is an error here,
                    // unlike an empty remainder between lists, which the caller accepts.
                    if (__currentIndex == __indexLimit)
                    {
                        return false;
                    }
                    if (!memberField.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        return false;
                    }
                    __sequenceList.Add(memberField);
                }
                return true;
            }
            else 
            {
                return false;
            }
        }
        private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<MediaNetworkCardInfo> __sequenceList)
        {
            if (__currentIndex + 4 <= __indexLimit)
            {
                uint __memberSequenceCount;
                __memberSequenceCount = (uint)__wireBytes[__currentIndex++] << 24;
                __memberSequenceCount |= (uint)__wireBytes[__currentIndex++] << 16;
                __memberSequenceCount |= (uint)__wireBytes[__currentIndex++] << 8;
                __memberSequenceCount |= (uint)__wireBytes[__currentIndex++];

                for (int counter = 0; counter < __memberSequenceCount; ++counter)
                {
                    var memberField = new MediaNetworkCardInfo();
                    if (__currentIndex == __indexLimit)
                    {
                        return false;
                    }
                    if (!memberField.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        return false;
                    }
                    __sequenceList.Add(memberField);
                }
                return true;
            }
            else 
            {
                return false;
            }
        }
        private bool __UnpackHelper3(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<DelayEQGroupInfo> __sequenceList)
        {
            if (__currentIndex + 4 <= __indexLimit)
            {
                uint __memberSequenceCount;
                __memberSequenceCount = (uint)__wireBytes[__currentIndex++] << 24;
                __memberSequenceCount |= (uint)__wireBytes[__currentIndex++] << 16;
                __memberSequenceCount |= (uint)__wireBytes[__currentIndex++] << 8;
                __memberSequenceCount |= (uint)__wireBytes[__currentIndex++];

                for (int counter = 0; counter < __memberSequenceCount; ++counter)
                {
                    var memberField = new DelayEQGroupInfo();
                    if (__currentIndex == __indexLimit)
                    {
                        return false;
                    }
                    if (!memberField.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        return false;
                    }
                    __sequenceList.Add(memberField);
                }
                return true;
            }
            else 
            {
                return false;
            }
        }
        /// <summary>
        /// Writes the list's Count as a big-endian 4-byte prefix, then each element at the
        /// advancing index. The buffer must already have room for all of them.
        /// </summary>
        private void __PackHelper1(List<TalkerStreamInfo> __member, byte[] __destination, ref int __index)
        {
            __destination[__index++] = (byte)(__member.Count >> 24);
            __destination[__index++] = (byte)(__member.Count >> 16);
            __destination[__index++] = (byte)(__member.Count >> 8);
            __destination[__index++] = (byte)(__member.Count);
            foreach (var __memberStructure in __member)
            {
                __memberStructure.PackWireBytes(__destination, ref __index);
            }
        }
        private void __PackHelper2(List<MediaNetworkCardInfo> __member, byte[] __destination, ref int __index)
        {
            __destination[__index++] = (byte)(__member.Count >> 24);
            __destination[__index++] = (byte)(__member.Count >> 16);
            __destination[__index++] = (byte)(__member.Count >> 8);
            __destination[__index++] = (byte)(__member.Count);
            foreach (var __memberStructure in __member)
            {
                __memberStructure.PackWireBytes(__destination, ref __index);
            }
        }
        private void __PackHelper3(List<DelayEQGroupInfo> __member, byte[] __destination, ref int __index)
        {
            __destination[__index++] = (byte)(__member.Count >> 24);
            __destination[__index++] = (byte)(__member.Count >> 16);
            __destination[__index++] = (byte)(__member.Count >> 8);
            __destination[__index++] = (byte)(__member.Count);
            foreach (var __memberStructure in __member)
            {
                __memberStructure.PackWireBytes(__destination, ref __index);
            }
        }
        /// <summary>
        /// Walks both sequences in step and compares each position with ValueEquals. A shorter
        /// second sequence fails inside the loop.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<TalkerStreamInfo> __item1, IEnumerable<TalkerStreamInfo> __item2)
        {
            using var __objEnumerator = __item1.GetEnumerator();
            using var __valEnumerator = __item2.GetEnumerator();
            while (__objEnumerator.MoveNext())
            {
                if (!__valEnumerator.MoveNext())
                {
                    return false;
                }

                if (!__objEnumerator.Current.ValueEquals(__valEnumerator.Current))
                {
                    return false;
                }
            }
            // Once the first sequence ends, the second must also be exhausted, so a longer second
            // sequence fails here. Example: lists of 2 and 3 elements whose first two match still
            // return false.
            return !__valEnumerator.MoveNext();
        }
        private bool __CompareHelper2(IEnumerable<MediaNetworkCardInfo> __item1, IEnumerable<MediaNetworkCardInfo> __item2)
        {
            using var __objEnumerator = __item1.GetEnumerator();
            using var __valEnumerator = __item2.GetEnumerator();
            while (__objEnumerator.MoveNext())
            {
                if (!__valEnumerator.MoveNext())
                {
                    return false;
                }

                if (!__objEnumerator.Current.ValueEquals(__valEnumerator.Current))
                {
                    return false;
                }
            }
            return !__valEnumerator.MoveNext();
        }
        private bool __CompareHelper3(IEnumerable<DelayEQGroupInfo> __item1, IEnumerable<DelayEQGroupInfo> __item2)
        {
            using var __objEnumerator = __item1.GetEnumerator();
            using var __valEnumerator = __item2.GetEnumerator();
            while (__objEnumerator.MoveNext())
            {
                if (!__valEnumerator.MoveNext())
                {
                    return false;
                }

                if (!__objEnumerator.Current.ValueEquals(__valEnumerator.Current))
                {
                    return false;
                }
            }
            return !__valEnumerator.MoveNext();
        }
    }
}
