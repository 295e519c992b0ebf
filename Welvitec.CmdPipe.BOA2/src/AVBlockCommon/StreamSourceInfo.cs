/*
 * Describes one stream source (an id suffix, primary and secondary MAC byte lists, a channel
 * count, a network delay and a list of SSEndpoint entries) and converts it to and from a
 * big-endian binary record and JSON, and compares two instances by value. The binary record is a
 * 4-byte total-size header followed by the fields in a fixed order, each list preceded by a 4-byte
 * count, with endpoints packed and unpacked by SSEndpoint itself. Unpacking uses the header to
 * bound every read, accepts a record that stops at certain field boundaries, and then moves the
 * caller's index past the whole record. Unpacking and FromJson both append into the three lists
 * made by the constructor, which callers can only edit in place because no setter replaces them.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;


namespace Welvitec.CmdPipe.BOA2.AVBlockCommon
{
    public sealed class StreamSourceInfo : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Starts every scalar at zero and every list empty, so the wire form of a new instance is
        /// 26 bytes (see WireByteSize).
        /// </summary>
        public StreamSourceInfo()
        {
            this.streamIdSuffix = 0;
            this.sourcePrimaryMac = new List<byte>();
            this.sourceSecondaryMac = new List<byte>();
            this.numChannelsNotIncludingMetadata = 0;
            this.networkDelayInUs = 0;
            this.ssEndPointSources = new List<Welvitec.CmdPipe.BOA2.DSP.SSEndpoint>();
        }

        public UInt16 StreamIdSuffix
        {
            get { return this.streamIdSuffix; }
            set { this.streamIdSuffix = value; }
        }

        private UInt16 streamIdSuffix;
        
        /// <summary>
        /// Getter only: the list instance never changes, so unpack, FromJson and callers all fill
        /// or edit this same list.
        /// </summary>
        public List<byte> SourcePrimaryMac
        {
            get { return this.sourcePrimaryMac; }
        }

        private readonly List<byte> sourcePrimaryMac;
        
        public List<byte> SourceSecondaryMac
        {
            get { return this.sourceSecondaryMac; }
        }

        private readonly List<byte> sourceSecondaryMac;
        
        public UInt32 NumChannelsNotIncludingMetadata
        {
            get { return this.numChannelsNotIncludingMetadata; }
            set { this.numChannelsNotIncludingMetadata = value; }
        }

        private UInt32 numChannelsNotIncludingMetadata;
        
        public UInt32 NetworkDelayInUs
        {
            get { return this.networkDelayInUs; }
            set { this.networkDelayInUs = value; }
        }

        private UInt32 networkDelayInUs;
        
        /// <summary>
        /// Each entry takes part in the wire form through its own pack and unpack methods and in
        /// JSON through its own ToJson and FromJson.
        /// </summary>
        public List<Welvitec.CmdPipe.BOA2.DSP.SSEndpoint > SsEndPointSources
        {
            get { return this.ssEndPointSources; }
        }

        private readonly List<Welvitec.CmdPipe.BOA2.DSP.SSEndpoint > ssEndPointSources;
        

        /// <summary>
        /// The 14 covers the 4-byte size header, the 2-byte suffix and the two 4-byte numbers; each
        /// list adds a 4-byte count, one byte per MAC entry and 16 bytes per endpoint. With two
        /// 6-byte MACs and one endpoint: 14+4+6+4+6+4+16 = 54.
        /// </summary>
        public int WireByteSize
        {
            get
            {
                return 14
                    + 4 + this.sourcePrimaryMac.Count
                    + 4 + this.sourceSecondaryMac.Count
                    + 4 + this.ssEndPointSources.Count * 16;
            }
        }

        /// <summary>
        /// False because the record's size depends on how many entries the three lists hold.
        /// </summary>
        public bool SizeIsConstant
        {
            get { return false; }
        }

        public Type ValueType()
        {
            return typeof(StreamSourceInfo);
        }

        public Object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Reads a single record from the start of the array, with the whole array as the read
        /// limit; the updated index is discarded.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int index = 0;
            return this.UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }

        /// <summary>
        /// Fields are read in pack order; on success __index advances by the header size, and on
        /// failure __index is left where it was, although fields already read and list items
        /// already appended stay changed.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;
            // At least 4 bytes must remain for the size header, otherwise nothing is read and
            // false is returned.
            bool __status = __currentIndex + 4 <= __indexLimit;

            if (__status)
            {
                // The header is an int built from four big-endian bytes; a first byte of 0x80 or
                // more makes it negative, and the check below then rejects it.
                __structSize = 
                    (__wireBytes[__currentIndex++] << 24) | 
                    (__wireBytes[__currentIndex++] << 16) | 
                    (__wireBytes[__currentIndex++] << 8) | 
                    __wireBytes[__currentIndex++];

                // A size of 4 or less would leave no room for any field, and a size reaching past
                // the caller's limit would make the record overrun the buffer.
                if (__structSize <= 4 || __index + __structSize > __indexLimit)
                {
                    __status = false;
                }
                else
                {
                    // From here on, reads are bounded by this record's own end, so nested list and
                    // endpoint reads cannot reach into whatever follows it.
                    __indexLimit = __index + __structSize;
                    // Because the size exceeds 4, at least one byte remains, so this branch always
                    // fails: a header of 5 leaves a single byte, too few for the 2-byte suffix.
                    if (__currentIndex + 2 > __indexLimit)
                    {
                        __status = __currentIndex == __indexLimit;
                    }
                    else
                    {
                        // Big-endian: bytes 0x12 0x34 give a suffix of 0x1234.
                        this.streamIdSuffix = (ushort)
                            ((__wireBytes[__currentIndex++] << 8) | 
                            __wireBytes[__currentIndex++]);
                        // A record that ends right after the suffix is accepted; the lists and
                        // numbers then keep the values they had before the call.
                        if (__currentIndex == __indexLimit)
                        {
                            __status=true;
                        }
                        else if (!this.__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, this.sourcePrimaryMac))
                        {
                            __status=false;
                        }
                        else if (__currentIndex == __indexLimit)
                        {
                            __status=true;
                        }
                        else if (!this.__UnpackHelper2(__wireBytes, ref __currentIndex, __indexLimit, this.sourceSecondaryMac))
                        {
                            __status=false;
                        }
                        else if (__currentIndex + 4 > __indexLimit)
                        {
                            // True only when the record ended exactly after the secondary MAC
                            // list; one to three leftover bytes form a partial number and fail.
                            __status = __currentIndex == __indexLimit;
                        }
                        else
                        {
                            this.numChannelsNotIncludingMetadata = 
                                ((uint)__wireBytes[__currentIndex++] << 24) | 
                                ((uint)__wireBytes[__currentIndex++] << 16) | 
                                ((uint)__wireBytes[__currentIndex++] << 8) | 
                                __wireBytes[__currentIndex++];
                            // The same rule applies before the delay: the record must end exactly
                            // here, or hold all four bytes.
                            if (__currentIndex + 4 > __indexLimit)
                            {
                                __status = __currentIndex == __indexLimit;
                            }
                            else
                            {
                                this.networkDelayInUs = 
                                    ((uint)__wireBytes[__currentIndex++] << 24) | 
                                    ((uint)__wireBytes[__currentIndex++] << 16) | 
                                    ((uint)__wireBytes[__currentIndex++] << 8) | 
                                    __wireBytes[__currentIndex++];
                                // The endpoint list is the last field, so any bytes left in the
                                // record after it are skipped without error.
                                if (__currentIndex == __indexLimit)
                                {
                                    __status=true;
                                }
                                else if (!this.__UnpackHelper3(__wireBytes, ref __currentIndex, __indexLimit, this.ssEndPointSources))
                                {
                                    __status=false;
                                }
                            }
                        }
                    }
                }
            }

            if (__status)
            {
                // Advancing by the header size rather than by the bytes consumed keeps the caller
                // aligned on the next record even when this record carried unread trailing bytes.
                __index = __index + __structSize;
            }

            return __status;
        }

        /// <summary>
        /// Allocates exactly WireByteSize bytes and fills them from index 0.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int wireByteSize = this.WireByteSize;
            var __result = new byte[wireByteSize];
            int __index = 0;
            this.PackWireBytes(__result, ref __index, wireByteSize);
            return __result;
        }

        /// <summary>
        /// The caller must supply a destination with WireByteSize free bytes from __index; __index
        /// ends just past the written record.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            this.PackWireBytes(__destination, ref __index, this.WireByteSize);
        }

        /// <summary>
        /// The size header written is WireByteSize, which counts 16 bytes per endpoint, so it
        /// equals the bytes written only when each SSEndpoint packs to 16 bytes.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // Header and all numbers are big-endian, mirroring the shifts in UnpackWireBytes: a
            // size of 54 becomes 00 00 00 36.
            __destination[__index++] = (byte)((__structSize >> 24) & 0xff);
            __destination[__index++] = (byte)((__structSize >> 16) & 0xff);
            __destination[__index++] = (byte)((__structSize >> 8) & 0xff);
            __destination[__index++] = (byte)((__structSize) & 0xff);

            __destination[__index++] = (byte)((this.streamIdSuffix >> 8) & 0xff);
            __destination[__index++] = (byte)((this.streamIdSuffix) & 0xff);
            
            // Each MAC list is written as a 4-byte count followed by its raw bytes.
            this.__PackHelper1(this.sourcePrimaryMac, __destination, ref __index);

            this.__PackHelper2(this.sourceSecondaryMac, __destination, ref __index);

            __destination[__index++] = (byte)((this.numChannelsNotIncludingMetadata >> 24) & 0xff);
            __destination[__index++] = (byte)((this.numChannelsNotIncludingMetadata >> 16) & 0xff);
            __destination[__index++] = (byte)((this.numChannelsNotIncludingMetadata >> 8) & 0xff);
            __destination[__index++] = (byte)((this.numChannelsNotIncludingMetadata) & 0xff);

            __destination[__index++] = (byte)((this.networkDelayInUs >> 24) & 0xff);
            __destination[__index++] = (byte)((this.networkDelayInUs >> 16) & 0xff);
            __destination[__index++] = (byte)((this.networkDelayInUs >> 8) & 0xff);
            __destination[__index++] = (byte)((this.networkDelayInUs) & 0xff);
            
            // Endpoints are written last, matching the unpack order, which treats them as the
            // final field.
            this.__PackHelper3(this.ssEndPointSources, __destination, ref __index);
        }

        /// <summary>
        /// Key names match the field names; byte lists become arrays of numbers and endpoints
        /// become arrays of their own JSON objects.
        /// </summary>
        public JsonNode ToJson()
        {
            JsonNode jstruct = 
                new JsonObject { 
                    { "streamIdSuffix", this.streamIdSuffix },
                    { "sourcePrimaryMac", this.__ToJsonHelper1(this.sourcePrimaryMac) },
                    { "sourceSecondaryMac", this.__ToJsonHelper2(this.sourceSecondaryMac) },
                    { "numChannelsNotIncludingMetadata", this.numChannelsNotIncludingMetadata },
                    { "networkDelayInUs", this.networkDelayInUs },
                    { "ssEndPointSources", this.__ToJsonHelper3(this.ssEndPointSources) },
                };
            return jstruct;
        }

        /// <summary>
        /// Scalars are overwritten, but list entries are appended to what the lists already hold,
        /// so filling an instance twice doubles the list contents.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            this.streamIdSuffix = (UInt16)jvalue["streamIdSuffix"];
            this.__FromJsonHelper1(jvalue["sourcePrimaryMac"], this.sourcePrimaryMac);
            this.__FromJsonHelper2(jvalue["sourceSecondaryMac"], this.sourceSecondaryMac);
            this.numChannelsNotIncludingMetadata = (UInt32)jvalue["numChannelsNotIncludingMetadata"];
            this.networkDelayInUs = (UInt32)jvalue["networkDelayInUs"];
            this.__FromJsonHelper3(jvalue["ssEndPointSources"], this.ssEndPointSources);
        }

        /// <summary>
        /// Copies each byte as a JSON number, preserving order; an empty list gives an empty array.
        /// </summary>
        private JsonNode __ToJsonHelper1(List<byte> __member)
        {
            var jarray = new JsonArray();
            foreach (var t in __member)
            {
                jarray.Add(t);
            }
            return jarray;
        }

        /// <summary>
        /// Same conversion as __ToJsonHelper1, used for the secondary MAC list.
        /// </summary>
        private JsonNode __ToJsonHelper2(List<byte> __member)
        {
            var jarray = new JsonArray();
            foreach (var t in __member)
            {
                jarray.Add(t);
            }
            return jarray;
        }

        /// <summary>
        /// Delegates each entry to SSEndpoint.ToJson, keeping list order.
        /// </summary>
        private JsonNode __ToJsonHelper3(List<Welvitec.CmdPipe.BOA2.DSP.SSEndpoint> __member)
        {
            var jarray = new JsonArray();
            foreach (var t in __member)
            {
                jarray.Add(t.ToJson());
            }
            return jarray;
        }

        /// <summary>
        /// Each array element is cast to byte and appended in array order.
        /// </summary>
        private void __FromJsonHelper1(JsonNode jvalue, List<byte> __l)
        {
            var __jarray = ((JsonArray)jvalue);
            foreach (var jt in __jarray)
            {
                __l.Add((byte)jt);
            }
        }

        private void __FromJsonHelper2(JsonNode jvalue, List<byte> __l)
        {
            var __jarray = ((JsonArray)jvalue);
            foreach (var jt in __jarray)
            {
                __l.Add((byte)jt);
            }
        }

        /// <summary>
        /// Builds a new SSEndpoint for each array element and lets it read its own fields before
        /// appending it.
        /// </summary>
        private void __FromJsonHelper3(JsonNode jvalue, List<Welvitec.CmdPipe.BOA2.DSP.SSEndpoint> __l)
        {
            var __jarray = ((JsonArray)jvalue);
            foreach (var jt in __jarray)
            {
                var t = new Welvitec.CmdPipe.BOA2.DSP.SSEndpoint();
                t.FromJson(jt);
                __l.Add(t);
            }
        }

        /// <summary>
        /// Compares field by field in wire order and stops at the first difference; a null argument
        /// gives false.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }

            // The direct cast means an argument of any other IBAWireStructMarshalingClass type
            // throws rather than returning false.
            var __other = (StreamSourceInfo)__otherObj;

            if (this.streamIdSuffix != __other.streamIdSuffix)
            {
                return false;
            }

            if (!__CompareHelper1(this.sourcePrimaryMac, __other.sourcePrimaryMac))
            {
                return false;
            }

            if (!__CompareHelper2(this.sourceSecondaryMac, __other.sourceSecondaryMac))
            {
                return false;
            }

            if (this.numChannelsNotIncludingMetadata != __other.numChannelsNotIncludingMetadata)
            {
                return false;
            }

            if (this.networkDelayInUs != __other.networkDelayInUs)
            {
                return false;
            }

            if (!__CompareHelper3(this.ssEndPointSources, __other.ssEndPointSources))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads a 4-byte big-endian count and then that many single bytes; fails if the count
        /// itself does not fit or the bytes run past the record's end.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<byte> __sequenceList)
        {
            bool __status = true;
            if (__currentIndex + 4 <= __indexLimit)
            {
                uint __length =
                    ((uint)__wireBytes[__currentIndex++] << 24) |
                    ((uint)__wireBytes[__currentIndex++] << 16) |
                    ((uint)__wireBytes[__currentIndex++] << 8) |
                    __wireBytes[__currentIndex++];
                // Each byte is bounds-checked before it is read, so a count far larger than the
                // record fails at the limit rather than reading past it; a count of 0 succeeds
                // after consuming only the 4 count bytes.
                for (var i = 0; i < __length; ++i)
                {
					if (__currentIndex >= __indexLimit)
					{
						return false;
					}
					byte __t = __wireBytes[__currentIndex++];
                    __sequenceList.Add(__t);
                }
                return __status;
            }
            return false;
        }

        /// <summary>
        /// Same reading rules as __UnpackHelper1, used for the secondary MAC list.
        /// </summary>
        private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<byte> __sequenceList)
        {
            bool __status = true;
            if (__currentIndex + 4 <= __indexLimit)
            {
                uint __length =
                    ((uint)__wireBytes[__currentIndex++] << 24) |
                    ((uint)__wireBytes[__currentIndex++] << 16) |
                    ((uint)__wireBytes[__currentIndex++] << 8) |
                    __wireBytes[__currentIndex++];
                for (var i = 0; i < __length; ++i)
                {
					if (__currentIndex >= __indexLimit)
					{
						return false;
					}
					byte __t = __wireBytes[__currentIndex++];
                    __sequenceList.Add(__t);
                }
                return __status;
            }
            return false;
        }

        /// <summary>
        /// Reads a 4-byte count, then unpacks that many endpoints one after another, each advancing
        /// __currentIndex itself.
        /// </summary>
        private bool __UnpackHelper3(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<Welvitec.CmdPipe.BOA2.DSP.SSEndpoint > __sequenceList)
        {
            bool __status = true;
            if (__currentIndex + 4 <= __indexLimit)
            {
                uint __length =
                    ((uint)__wireBytes[__currentIndex++] << 24) |
                    ((uint)__wireBytes[__currentIndex++] << 16) |
                    ((uint)__wireBytes[__currentIndex++] << 8) |
                    __wireBytes[__currentIndex++];
                for (var i = 0; i < __length; ++i)
                {
    				var __t = new Welvitec.CmdPipe.BOA2.DSP.SSEndpoint ( );
					// With no bytes left for a promised endpoint, the list is treated as truncated
					// and fails.
					if (__currentIndex == __indexLimit)
					{
						return false;
					}
					// The endpoint gets this record's limit, so it cannot read beyond this record.
					if (!__t.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
					{
						return false;
					}
                    __sequenceList.Add(__t);
                }
                return __status;
            }
            return false;
        }

        /// <summary>
        /// Writes the list count as 4 big-endian bytes and then each byte as is; a 6-entry list
        /// takes 10 bytes.
        /// </summary>
        private void __PackHelper1(List<byte> __member, byte[] __destination, ref int __index)
        {
            var __length = __member.Count;
            __destination[__index++] = (byte)((__length >> 24) & 0xff);
            __destination[__index++] = (byte)((__length >> 16) & 0xff);
            __destination[__index++] = (byte)((__length >> 8) & 0xff);
            __destination[__index++] = (byte)((__length) & 0xff);
            foreach (var t in __member)
            {
                __destination[__index++] = t;
            }
        }

        /// <summary>
        /// Same layout as __PackHelper1, used for the secondary MAC list.
        /// </summary>
        private void __PackHelper2(List<byte> __member, byte[] __destination, ref int __index)
        {
            var __length = __member.Count;
            __destination[__index++] = (byte)((__length >> 24) & 0xff);
            __destination[__index++] = (byte)((__length >> 16) & 0xff);
            __destination[__index++] = (byte)((__length >> 8) & 0xff);
            __destination[__index++] = (byte)((__length) & 0xff);
            foreach (var t in __member)
            {
                __destination[__index++] = t;
            }
        }

        /// <summary>
        /// After the count, each endpoint writes its own bytes and moves __index forward itself.
        /// </summary>
        private void __PackHelper3(List<Welvitec.CmdPipe.BOA2.DSP.SSEndpoint > __member, byte[] __destination, ref int __index)
        {
            var __length = __member.Count;
            __destination[__index++] = (byte)((__length >> 24) & 0xff);
            __destination[__index++] = (byte)((__length >> 16) & 0xff);
            __destination[__index++] = (byte)((__length >> 8) & 0xff);
            __destination[__index++] = (byte)((__length) & 0xff);
            foreach (var t in __member)
            {
                t.PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>
        /// Walks both sequences in step: a differing byte, or one sequence ending first, gives
        /// false; two empty lists are equal.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<byte> __item1, IEnumerable<byte> __item2)
        {
            using (var e1 = __item1.GetEnumerator())
            using (var e2 = __item2.GetEnumerator())
            {
                while (e1.MoveNext())
                {
                    if (!e2.MoveNext())
                    {
                        return false;
                    }
                    if (e1.Current != e2.Current)
                    {
                        return false;
                    }
                }
                // All of the first sequence matched; equality still needs the second to have no
                // extra items.
                return !e2.MoveNext();
            }
        }

        /// <summary>
        /// Same comparison as __CompareHelper1, used for the secondary MAC list.
        /// </summary>
        private bool __CompareHelper2(IEnumerable<byte> __item1, IEnumerable<byte> __item2)
        {
            using (var e1 = __item1.GetEnumerator())
            using (var e2 = __item2.GetEnumerator())
            {
                while (e1.MoveNext())
                {
                    if (!e2.MoveNext())
                    {
                        return false;
                    }
                    if (e1.Current != e2.Current)
                    {
                        return false;
                    }
                }
                return !e2.MoveNext();
            }
        }

        /// <summary>
        /// Same walk as the byte comparisons, but each pair of endpoints is compared with
        /// SSEndpoint.ValueEquals.
        /// </summary>
        private bool __CompareHelper3(IEnumerable<Welvitec.CmdPipe.BOA2.DSP.SSEndpoint> __item1, IEnumerable<Welvitec.CmdPipe.BOA2.DSP.SSEndpoint> __item2)
        {
            using (var e1 = __item1.GetEnumerator())
            using (var e2 = __item2.GetEnumerator())
            {
                while (e1.MoveNext())
                {
                    if (!e2.MoveNext())
                    {
                        return false;
                    }
                    if (!e1.Current.ValueEquals(e2.Current))
                    {
                        return false;
                    }
                }
                return !e2.MoveNext();
            }
        }

    }
}
