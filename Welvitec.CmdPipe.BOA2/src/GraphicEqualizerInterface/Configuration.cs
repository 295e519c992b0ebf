/*
 * Holds a configuration made of a header, a bypass-all flag, a list of per-band attribute records
 * and a channel count, and converts it to and from a big-endian, length-prefixed wire form and to
 * and from JSON. On the wire the struct opens with its own 4-byte total size, then the header, a
 * 4-byte bypass word, a count-prefixed band list and the channel count, in that order, and
 * PackWireBytes and UnpackWireBytes must keep that order in step. Unpacking treats every field
 * after the size as optional and moves the caller's index by the declared size, not by the bytes
 * it read. The JSON form carries the flag, the bands and the channel count, but not the header.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;

using Welvitec.CmdPipe.BOA2.BlockInterface;

namespace Welvitec.CmdPipe.BOA2.GraphicEqualizerInterface
{

    /// <summary>
    /// ValueType and AsValue report this class and return the instance itself rather than a copy.
    /// </summary>
    public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        readonly ConfigHeader hdr;

        bool bypassAll;

        /// <summary>
        /// The list instance is fixed for the object's life; UnpackWireBytes and FromJson add to it
        /// and do not clear it first.
        /// </summary>
        readonly List<PerBandAttrs> bandAttrs;

        UInt32 numChannels;

        public Configuration()
        {
            hdr = new ConfigHeader();
            bypassAll = false;
            bandAttrs = new List<PerBandAttrs>();
            numChannels = 0;
        }

        public ConfigHeader Hdr { get { return hdr; } }

        public Boolean BypassAll
        {
            get
            {
                return bypassAll;
            }
            set
            {
                this.bypassAll = value;
            }
        }

        public List<PerBandAttrs> BandAttrs { get { return bandAttrs; } }

        public UInt32 NumChannels
        {
            get
            {
                return numChannels;
            }
            set
            {
                this.numChannels = value;
            }
        }

        /// <summary>
        /// A fixed 20 bytes, plus 4 for the band count, plus 20 counted per band; for example 3
        /// bands give 20 + 4 + 60 = 84. PackWireBytes allocates exactly this many bytes, so the
        /// figure has to agree with what hdr and each PerBandAttrs actually write.
        /// </summary>
        public int WireByteSize
        {
            get
            {
                int structSize = 20;
                structSize += (4 + bandAttrs.Count * 20);
                return structSize;
            }
        }

        /// <summary>
        /// False because the size grows with the band list.
        /// </summary>
        public Boolean SizeIsConstant
        {
            get
            {
                return false;
            }
        }

        public Type ValueType()
        {
            return typeof(Configuration);
        }

        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Parses from offset 0, taking the whole array as the available range.
        /// </summary>
        public Boolean UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Reads the 4-byte big-endian size at __index and then decodes fields inside that size. On
        /// success __index moves forward by the declared size and true is returned; on failure
        /// __index is unchanged, although fields decoded before the failure keep their new values.
        /// </summary>
        public Boolean UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;
            // With fewer than 4 bytes left there is no size prefix to read.
            bool __continue = (__currentIndex + 4 <= __indexLimit);
            if(__continue)
            {
                __structSize = ((__wireBytes[__currentIndex]<<24) | (__wireBytes[__currentIndex+1]<<16) | (__wireBytes[__currentIndex+2]<<8) | (__wireBytes[__currentIndex+3]));
                __currentIndex += 4;
                // A size of 4 or less, or one that runs past the caller's limit, is rejected; for
                // example at __index 10 with a limit of 40, a size of 32 fails because 42 > 40.
                if(__structSize <= 4 || __index + __structSize > __indexLimit)
                    __continue = false;
                else
                {
                    // From here on the limit is the end of this struct, so nested reads cannot run
                    // into the data that follows it.
                    __indexLimit = __index + __structSize;
                    // If the data ends exactly at a field boundary, decoding succeeds and the
                    // later fields keep their current values; the same check comes before each
                    // field.
                    if(__currentIndex == __indexLimit)
                        __continue = true;
                    else if(!hdr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                        __continue = false;
                    else if(__currentIndex + 4 > __indexLimit)
                        __continue = __currentIndex == __indexLimit;
                    else
                    {
                        // Any nonzero byte in the 4-byte word reads as true, while packing writes
                        // only 0 or 1 in the last byte.
                        bypassAll = __wireBytes[__currentIndex] != 0 || __wireBytes[__currentIndex+1] != 0 || __wireBytes[__currentIndex+2] != 0 || __wireBytes[__currentIndex+3] != 0;
                        __currentIndex += 4;
                        if(__currentIndex == __indexLimit)
                            __continue = true;
                        else if(!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, bandAttrs))
                            __continue = false;
                        else if(__currentIndex + 4 > __indexLimit)
                            __continue = __currentIndex == __indexLimit;
                        else
                        {
                            // Big-endian unsigned 32-bit value.
                            numChannels = (uint)(((__wireBytes[__currentIndex]<<24) | (__wireBytes[__currentIndex+1]<<16) | (__wireBytes[__currentIndex+2]<<8) | (__wireBytes[__currentIndex+3])));
                            __currentIndex += 4;
                        }
                    }
                }
            }
            // Moving by the declared size rather than by __currentIndex skips any trailing bytes
            // in the struct that this code does not read.
            if(__continue)
                __index += __structSize;
            return __continue;
        }

        public byte[] PackWireBytes()
        {
            // The buffer length comes from WireByteSize, so it is exactly the computed size.
            int __structSize = WireByteSize;
            byte[] __destination = new byte[__structSize];
            int __index = 0;
            PackWireBytes(__destination, ref __index, __structSize);
            return __destination;
        }

        /// <summary>
        /// Writes at __index into the caller's buffer, which needs WireByteSize free bytes from
        /// that point; this method does no bounds check of its own.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// The size prefix written is __structSize as passed in, not a count of the bytes actually
        /// written; the field order must mirror UnpackWireBytes.
        /// </summary>
        void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize>>24);
            __destination[__index++] = (byte)(__structSize>>16);
            __destination[__index++] = (byte)(__structSize>>8);
            __destination[__index++] = (byte)(__structSize);
            hdr.PackWireBytes(__destination, ref __index);
            // The bypass flag takes a full big-endian 4-byte word.
            __destination[__index++] = (byte)0;
            __destination[__index++] = (byte)0;
            __destination[__index++] = (byte)0;
            __destination[__index++] = (byte)(bypassAll ? 1 : 0);
            __PackHelper1(bandAttrs, __destination, ref __index);
            __destination[__index++] = (byte)(numChannels>>24);
            __destination[__index++] = (byte)(numChannels>>16);
            __destination[__index++] = (byte)(numChannels>>8);
            __destination[__index++] = (byte)(numChannels);
        }

        /// <summary>
        /// hdr is left out of the JSON object.
        /// </summary>
        public JsonNode ToJson()
        {
            JsonObject jvalue = new JsonObject();
            jvalue["bypassAll"] = bypassAll;
            jvalue["bandAttrs"] = __ToJsonHelper1(bandAttrs);
            jvalue["numChannels"] = numChannels;
            return jvalue;
        }

        /// <summary>
        /// Reads the three keys that ToJson writes; bands are appended to the existing list and hdr
        /// is left as it is.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            bypassAll = (Boolean)jvalue["bypassAll"];
            __FromJsonHelper1(jvalue["bandAttrs"], bandAttrs);
            numChannels = (UInt32)jvalue["numChannels"];
        }

        JsonNode __ToJsonHelper1(List<PerBandAttrs> __member)
        {
            JsonArray jvalue = new JsonArray();
            foreach(PerBandAttrs item in __member)
            {
                jvalue.Add(item.ToJson());
            }
            return jvalue;
        }

        void __FromJsonHelper1(JsonNode jvalue, List<PerBandAttrs> __l)
        {
            foreach(JsonNode item in (JsonArray)jvalue)
            {
                PerBandAttrs __value = new PerBandAttrs();
                __value.FromJson(item);
                __l.Add(__value);
            }
        }

        /// <summary>
        /// Compares hdr, the flag, the bands in order and the channel count. Null returns false,
        /// and an argument of another implementing type makes the cast throw InvalidCastException.
        /// </summary>
        public Boolean ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if(__otherObj == null)
                return false;
            Configuration __other = (Configuration)__otherObj;
            if(!this.hdr.ValueEquals(__other.hdr))
                return false;
            if(this.bypassAll != __other.bypassAll)
                return false;
            if(!__CompareHelper1(this.bandAttrs, __other.bandAttrs))
                return false;
            if(this.numChannels != __other.numChannels)
                return false;
            return true;
        }

        /// <summary>
        /// Reads a 4-byte band count and then up to that many PerBandAttrs, each limited by
        /// __indexLimit. It returns false if the count does not fit or an item fails to unpack. If
        /// the limit is reached before every counted item has been read, it returns true with only
        /// the items read so far added.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<PerBandAttrs> __sequenceList)
        {
            if (__currentIndex + 4 <= __indexLimit)
            {
                uint __sequenceCount = (uint)(((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex+1] << 16) | (__wireBytes[__currentIndex+2] << 8) | __wireBytes[__currentIndex+3]));
                __currentIndex += 4;
                for (int i = 0; i < __sequenceCount; ++i)
                {
                    PerBandAttrs __item = new PerBandAttrs();
                    if(__currentIndex == __indexLimit)
                        return true;
                    if(!__item.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                        return false;
                    __sequenceList.Add(__item);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Writes the band count as a big-endian 32-bit value, then the wire form of each band in
        /// list order.
        /// </summary>
        void __PackHelper1(List<PerBandAttrs> __member, byte[] __destination, ref int __index)
        {
            int __count = __member.Count;
            __destination[__index++] = (byte)(__count >> 24);
            __destination[__index++] = (byte)(__count >> 16);
            __destination[__index++] = (byte)(__count >> 8);
            __destination[__index++] = (byte)__count;
            foreach(PerBandAttrs item in __member)
            {
                item.PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>
        /// True only when both sequences have the same length and every pair is ValueEquals; the
        /// final MoveNext detects a longer second sequence.
        /// </summary>
        bool __CompareHelper1(IEnumerable<PerBandAttrs> __item1, IEnumerable<PerBandAttrs> __item2)
        {
            using var iter1 = __item1.GetEnumerator();
            using var iter2 = __item2.GetEnumerator();
            while(iter1.MoveNext())
            {
                if(!iter2.MoveNext())
                    return false;
                if(!iter1.Current.ValueEquals(iter2.Current))
                    return false;
            }
            return !iter2.MoveNext();
        }
    }
}
