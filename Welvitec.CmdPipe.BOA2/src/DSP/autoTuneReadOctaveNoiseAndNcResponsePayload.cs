/*
 * Converts one autotune noise-measurement response to and from two forms: a length-prefixed
 * big-endian wire layout and a JSON object. The response holds two channel indices, a
 * variable-length list of per-octave-band float levels, two full-band float levels and an unsigned
 * rating. Packing writes a 4-byte total size and then the fields in declaration order. Unpacking
 * reads them in the same order, bounded by that size, so trailing fields may be absent and extra
 * trailing bytes are skipped. The list goes through private helpers as a 4-byte count plus
 * elements, and ValueEquals compares every field, the list element by element.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Text.Json;
using System.Text.Json.Nodes;

using Welvitec.CmdPipe.Framework;


namespace Welvitec.CmdPipe.BOA2.DSP
{
    public sealed class autoTuneReadOctaveNoiseAndNcResponsePayload: IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private uint inputChannelIndex;
        private uint outputChannelIndex;
        /// <summary>
        /// The list reference is never replaced; OctaveBandSPL, unpacking and FromJson all work on
        /// this same instance.
        /// </summary>
        private readonly List<float> octaveBandSPL;
        private float fullBandUnweightedSPL;
        private float fullBandAweightedSPL;
        private uint ncRating;

        /// <summary>
        /// A default instance has an empty band list, so it packs to 28 bytes: the 24 fixed bytes
        /// plus a zero count.
        /// </summary>
        public autoTuneReadOctaveNoiseAndNcResponsePayload()
        {
            this.inputChannelIndex = 0;
            this.outputChannelIndex = 0;
            this.octaveBandSPL = new List<float>();
            this.fullBandUnweightedSPL = 0;
            this.fullBandAweightedSPL = 0;
            this.ncRating = 0;
        }

        public uint InputChannelIndex
        {
            get { return this.inputChannelIndex; }
            set { this.inputChannelIndex = value; }
        }

        public uint OutputChannelIndex
        {
            get { return this.outputChannelIndex; }
            set { this.outputChannelIndex = value; }
        }

        /// <summary>
        /// There is no setter; callers fill or change the returned list in place, and every element
        /// they add grows WireByteSize by 4.
        /// </summary>
        public List<float> OctaveBandSPL
        {
            get { return this.octaveBandSPL; }
        }

        public float FullBandUnweightedSPL
        {
            get { return this.fullBandUnweightedSPL; }
            set { this.fullBandUnweightedSPL = value; }
        }

        public float FullBandAweightedSPL
        {
            get { return this.fullBandAweightedSPL; }
            set { this.fullBandAweightedSPL = value; }
        }

        public uint NcRating
        {
            get { return this.ncRating; }
            set { this.ncRating = value; }
        }

public int WireByteSize
{
    // 24 covers the size prefix plus five 4-byte scalar fields, and the list adds a 4-byte count
    // plus 4 bytes per float; with 3 bands this is 24 + 4 + 12 = 40.
    get { return 24 + (4 + (octaveBandSPL.Count * 4)); }
}


        /// <summary>
        /// False because the packed length depends on the band count.
        /// </summary>
        public bool SizeIsConstant { get { return false; } }

        public Type ValueType() { return typeof(autoTuneReadOctaveNoiseAndNcResponsePayload); }

        public object AsValue() { return this; }

        /// <summary>
        /// Decodes from the start of the array, using its full length as the limit.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int ___index = 0;
            return UnpackWireBytes(__wireBytes, ref ___index, __wireBytes.Length);
        }

/// <summary>
/// Returns true and moves __index past the declared struct size on success; on failure __index is
/// unchanged, but fields and list elements already decoded keep their new values.
/// </summary>
public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
{
    int ___index = __index;
    int ___structIndexLimit = 0;
    
    // At least 4 bytes are needed for the size prefix.
    bool ___retval = (___index+4 <= __indexLimit);
    if (___retval)
    {
        // The prefix is assembled as a signed int, so a first byte of 0x80 or more gives a
        // negative size that fails the check below.
        ___structIndexLimit = (__wireBytes[___index] << 24) |
                   (__wireBytes[___index + 1] << 16) |
                   (__wireBytes[___index + 2] << 8) |
                   __wireBytes[___index + 3];
        ___index += 4;


        
        // The size counts its own 4 bytes and must cover more than that and fit in the caller's
        // range; it then becomes the limit, so no field read runs into data after this struct.
        if ((___structIndexLimit > 4) && ((__index + ___structIndexLimit) <= __indexLimit))
        {
            __indexLimit = __index + ___structIndexLimit;

        
        // Fewer than 4 bytes left means the struct ends here; that is success only at the exact
        // limit, while 1 to 3 stray bytes give false.
        if (___index+4 > __indexLimit)
        {
            ___retval = (___index == __indexLimit);
        }
        else
        {
            inputChannelIndex = 
                (((uint) __wireBytes[___index]) << 24) |
                (((uint) __wireBytes[___index + 1]) << 16) |
                (((uint) __wireBytes[___index + 2]) << 8) |
                __wireBytes[___index + 3];
            ___index += 4;
        if (___index+4 > __indexLimit)
        {
            ___retval = (___index == __indexLimit);
        }
        else
        {
            outputChannelIndex = 
                (((uint) __wireBytes[___index]) << 24) |
                (((uint) __wireBytes[___index + 1]) << 16) |
                (((uint) __wireBytes[___index + 2]) << 8) |
                __wireBytes[___index + 3];
            ___index += 4;
        
        
        // Reaching the limit before the list means the sender stopped after the indices, e.g. a
        // declared size of 12; the remaining fields keep their previous values.
        if (___index == __indexLimit)
        {
            ___retval = true;
        }
        else if (!__UnpackHelper1(__wireBytes, ref ___index, __indexLimit, octaveBandSPL))
        {
            ___retval = false;
        }
        else
        {
        if (___index+4 > __indexLimit)
        {
            ___retval = (___index == __indexLimit);
        }
        else
        {
            // Float bytes are reversed before BitConverter.ToSingle, undoing the reversal done
            // when packing.
            byte[] wireBytes_pos29 = new byte[] { 
                __wireBytes[___index + 3],
                __wireBytes[___index + 2],
                __wireBytes[___index + 1],
                __wireBytes[___index] };
            fullBandUnweightedSPL  = BitConverter.ToSingle(wireBytes_pos29, 0);
            ___index += 4;
        if (___index+4 > __indexLimit)
        {
            ___retval = (___index == __indexLimit);
        }
        else
        {
            byte[] wireBytes_pos30 = new byte[] { 
                __wireBytes[___index + 3],
                __wireBytes[___index + 2],
                __wireBytes[___index + 1],
                __wireBytes[___index] };
            fullBandAweightedSPL  = BitConverter.ToSingle(wireBytes_pos30, 0);
            ___index += 4;
        if (___index+4 > __indexLimit)
        {
            ___retval = (___index == __indexLimit);
        }
        else
        {
            ncRating = 
                (((uint) __wireBytes[___index]) << 24) |
                (((uint) __wireBytes[___index + 1]) << 16) |
                (((uint) __wireBytes[___index + 2]) << 8) |
                __wireBytes[___index + 3];
            ___index += 4;
        }
        }
        }
        }
        }
        }
        }
        else
        {
            // A size prefix of 4 or less, or one running past the caller's limit, fails the whole
            // unpack.
            ___retval = false;
        }
        }
        if (___retval)
        {
            // Advancing by the declared size rather than the bytes consumed skips any extra bytes
            // a longer struct carries.
            __index = __index + ___structIndexLimit;
        }
        return ___retval;
    }

        /// <summary>
        /// The buffer is sized by WireByteSize, which matches what the private overload writes.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int __dataSize = WireByteSize;
            byte[] __dataContainer = new byte[__dataSize];
            int __index = 0;
            PackWireBytes(__dataContainer, ref __index, __dataSize);
            return __dataContainer;
        }


        /// <summary>
        /// The destination must have WireByteSize free bytes from __index; an index past the array
        /// end throws IndexOutOfRangeException.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            int structSize = WireByteSize;
            PackWireBytes(__destination, ref __index, structSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
    // The prefix is the caller-given size, which the unpacker trusts for the struct's end.
    __destination[__index++] = (byte)((uint)__structSize >> 24);
    __destination[__index++] = (byte)((uint)__structSize >> 16);
    __destination[__index++] = (byte)((uint)__structSize >> 8);
    __destination[__index++] = (byte)__structSize;
    __destination[__index++] = (byte)((uint)inputChannelIndex >> 24);
    __destination[__index++] = (byte)((uint)inputChannelIndex >> 16);
    __destination[__index++] = (byte)((uint)inputChannelIndex >> 8);
    __destination[__index++] = (byte)inputChannelIndex;
    __destination[__index++] = (byte)((uint)outputChannelIndex >> 24);
    __destination[__index++] = (byte)((uint)outputChannelIndex >> 16);
    __destination[__index++] = (byte)((uint)outputChannelIndex >> 8);
    __destination[__index++] = (byte)outputChannelIndex;
    // The list sits between the channel indices and the full-band levels, the same position
    // UnpackWireBytes expects.
    __PackHelper1(octaveBandSPL, __destination, ref __index);
    // BitConverter output is written in reverse order, mirroring the read side.
    byte[] fullBandUnweightedSPL_bytes = BitConverter.GetBytes(fullBandUnweightedSPL);
    __destination[__index++] = fullBandUnweightedSPL_bytes[3];
    __destination[__index++] = fullBandUnweightedSPL_bytes[2];
    __destination[__index++] = fullBandUnweightedSPL_bytes[1];
    __destination[__index++] = fullBandUnweightedSPL_bytes[0];
    byte[] fullBandAweightedSPL_bytes = BitConverter.GetBytes(fullBandAweightedSPL);
    __destination[__index++] = fullBandAweightedSPL_bytes[3];
    __destination[__index++] = fullBandAweightedSPL_bytes[2];
    __destination[__index++] = fullBandAweightedSPL_bytes[1];
    __destination[__index++] = fullBandAweightedSPL_bytes[0];
    __destination[__index++] = (byte)((uint)ncRating >> 24);
    __destination[__index++] = (byte)((uint)ncRating >> 16);
    __destination[__index++] = (byte)((uint)ncRating >> 8);
    __destination[__index++] = (byte)ncRating;
        }

/// <summary>
/// Keys match the field names, and the band list becomes a JSON array of numbers.
/// </summary>
public JsonNode ToJson()
{
    JsonObject __jo = new JsonObject
    {
        { "inputChannelIndex", inputChannelIndex },
        { "outputChannelIndex", outputChannelIndex },
        { "octaveBandSPL", __ToJsonHelper1(octaveBandSPL) },
        { "fullBandUnweightedSPL", fullBandUnweightedSPL },
        { "fullBandAweightedSPL", fullBandAweightedSPL },
        { "ncRating", ncRating },
    };
    return __jo;
}

/// <summary>
/// Each key is read by explicit cast; the band list is appended to, so calling this on a used
/// instance keeps the old elements.
/// </summary>
public void FromJson(JsonNode jvalue)
{
    inputChannelIndex = (uint)jvalue["inputChannelIndex"];
    outputChannelIndex = (uint)jvalue["outputChannelIndex"];
    __FromJsonHelper1((JsonArray)jvalue["octaveBandSPL"], octaveBandSPL);
    fullBandUnweightedSPL = (float)jvalue["fullBandUnweightedSPL"];
    fullBandAweightedSPL = (float)jvalue["fullBandAweightedSPL"];
    ncRating = (uint)jvalue["ncRating"];
}

        private static JsonNode __ToJsonHelper1(List<float> __member)
        {
            JsonArray __ja = new JsonArray();
            foreach (var __member_el in __member)
            {
                __ja.Add(__member_el);
            }
            return __ja;
        }

        /// <summary>
        /// Adds to __l without clearing it first.
        /// </summary>
        private static void __FromJsonHelper1(JsonArray jvalue, List<float> __l)
        {
            foreach (JsonNode __ja in jvalue)
            {
                var item = (float) ((float)__ja);
                __l.Add(item);
            }
        }

        /// <summary>
        /// Returns false for null; any non-null object of another type makes the cast below throw
        /// InvalidCastException.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            autoTuneReadOctaveNoiseAndNcResponsePayload other = (autoTuneReadOctaveNoiseAndNcResponsePayload) __otherObj;
            
            if (inputChannelIndex != other.inputChannelIndex)
            {
                return false;
            }
            
            if (outputChannelIndex != other.outputChannelIndex)
            {
                return false;
            }
            
            if (!__CompareHelper1(octaveBandSPL, other.octaveBandSPL))
            {
                return false;
            }
            
            // Float comparison with != means a NaN level never equals anything, not even the same
            // instance.
            if (fullBandUnweightedSPL != other.fullBandUnweightedSPL)
            {
                return false;
            }
            
            if (fullBandAweightedSPL != other.fullBandAweightedSPL)
            {
                return false;
            }
            
            if (ncRating != other.ncRating)
            {
                return false;
            }
            
            return true;
        }
/// <summary>
/// Reads a 4-byte count and then that many reversed-byte floats; it returns false if the count
/// itself or any element would pass __indexLimit.
/// </summary>
private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<float> __sequenceList)
{
    if ((__currentIndex + 4) <= __indexLimit)
    {
        uint __numElements = ((uint) __wireBytes[__currentIndex] << 24) |
                             ((uint) __wireBytes[__currentIndex+1] << 16) |
                             ((uint) __wireBytes[__currentIndex+2] << 8) |
                             ((uint) __wireBytes[__currentIndex+3]);
        __currentIndex += 4;
        // The count is not checked against remaining bytes up front; e.g. a count of 3 with 8
        // bytes left adds two floats and then returns false, leaving those two in the list.
        for (uint i=0; i<__numElements; ++i)
        {
            if((__currentIndex + 4) > __indexLimit)
            {
                return false;
            }
            float tmp = BitConverter.ToSingle(new byte[] {
                __wireBytes[__currentIndex+3],
                __wireBytes[__currentIndex+2],
                __wireBytes[__currentIndex+1],
                __wireBytes[__currentIndex]
            }, 0);
            __currentIndex += 4;
            __sequenceList.Add(tmp);
        }
        return true;
    }

    return false;
}

        /// <summary>
        /// Writes the count most-significant byte first, then each float with its BitConverter
        /// bytes reversed.
        /// </summary>
        private void __PackHelper1(List<float> __member, byte[] __destination, ref int __index)
        {
            int __numElements = __member.Count;
                __destination[__index++] = (byte)((uint)((uint)__numElements) >> 24);
                __destination[__index++] = (byte)((uint)((uint)__numElements) >> 16);
                __destination[__index++] = (byte)((uint)((uint)__numElements) >> 8);
                __destination[__index++] = (byte)__numElements;
            foreach (float __member_el in __member)
            {
                byte[] bs = BitConverter.GetBytes(__member_el);
                __destination[__index++] = bs[3];
                __destination[__index++] = bs[2];
                __destination[__index++] = bs[1];
                __destination[__index++] = bs[0];
            }
        }

        /// <summary>
        /// Walks both sequences in step, returning false at the first differing element or when the
        /// first runs longer; the final MoveNext catches a longer second sequence.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<float> __item1, IEnumerable<float> __item2)
        {
            using (IEnumerator<float> e = __item1.GetEnumerator())
            using (IEnumerator<float> f = __item2.GetEnumerator())
            {
                while (e.MoveNext())
                {
                    if (!f.MoveNext())
                    {
                        return false;
                    }
                    if (e.Current != f.Current)
                    {
                        return false;
                    }
                }
                return !f.MoveNext();
            }
        }



    }

}
