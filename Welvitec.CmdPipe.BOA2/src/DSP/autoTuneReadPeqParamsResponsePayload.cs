/*
 * Converts one autotune PEQ response to and from a length-prefixed big-endian wire layout and a
 * JSON object. The response holds three unsigned scalars (two channel indices and a validity
 * value) and a variable-length list of oneFilterParams entries. Packing writes a 4-byte total
 * size, the scalars, then a 4-byte element count with each entry packed by its own PackWireBytes.
 * Unpacking reads the same order within the declared size, handing each entry to
 * oneFilterParams.UnpackWireBytes with the outer limit. The JSON helpers and ValueEquals likewise
 * delegate to each entry's ToJson, FromJson and ValueEquals.
 */
using System;
using System.Collections.Generic;

using System.Text.Json;
using System.Text.Json.Nodes;

using Welvitec.CmdPipe.Framework;


namespace Welvitec.CmdPipe.BOA2.DSP
{
    public sealed class autoTuneReadPeqParamsResponsePayload: IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private uint inputChannelIndex;
        private uint outputChannelIndex;
        private uint measurementValid;
        /// <summary>
        /// The list reference is fixed; PeqParams, unpacking and FromJson all add to this same
        /// list.
        /// </summary>
        private readonly List<oneFilterParams> peqParams;

        public autoTuneReadPeqParamsResponsePayload()
        {
            this.inputChannelIndex = 0;
            this.outputChannelIndex = 0;
            this.measurementValid = 0;
            this.peqParams = new List<oneFilterParams>();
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

        public uint MeasurementValid
        {
            get { return this.measurementValid; }
            set { this.measurementValid = value; }
        }

        /// <summary>
        /// There is no setter; callers change the returned list in place, and its count drives
        /// WireByteSize.
        /// </summary>
        public List<oneFilterParams> PeqParams
        {
            get { return this.peqParams; }
        }

public int WireByteSize
{
    // 16 covers the size prefix and three 4-byte scalars, plus a 4-byte count and 16 bytes per
    // filter entry; with 2 entries this is 16 + 4 + 32 = 52.
    get { return 16 + (4 + (peqParams.Count * 16)); }
}


        public bool SizeIsConstant { get { return false; } }

        public Type ValueType() { return typeof(autoTuneReadPeqParamsResponsePayload); }

        public object AsValue() { return this; }

        /// <summary>
        /// Decodes from the start of the array with its full length as the limit.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int ___index = 0;
            return UnpackWireBytes(__wireBytes, ref ___index, __wireBytes.Length);
        }

/// <summary>
/// On success __index advances by the declared size; on failure it stays put, though scalars and
/// entries already read keep their new values.
/// </summary>
public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
{
    int ___index = __index;
    int ___structIndexLimit = 0;
    
    bool ___retval = (___index+4 <= __indexLimit);
    if (___retval)
    {
        // The prefix is built as a signed int, so a first byte of 0x80 or more yields a negative
        // size that fails the next check.
        ___structIndexLimit = (__wireBytes[___index] << 24) |
                   (__wireBytes[___index + 1] << 16) |
                   (__wireBytes[___index + 2] << 8) |
                   __wireBytes[___index + 3];
        ___index += 4;


        
        // The declared size must exceed its own 4 bytes and fit in the caller's range, and it then
        // narrows the limit for every read below.
        if ((___structIndexLimit > 4) && ((__index + ___structIndexLimit) <= __indexLimit))
        {
            __indexLimit = __index + ___structIndexLimit;

        
        // Under 4 bytes left ends the struct; it succeeds only at the exact limit, so 1 to 3
        // leftover bytes give false.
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
        if (___index+4 > __indexLimit)
        {
            ___retval = (___index == __indexLimit);
        }
        else
        {
            measurementValid = 
                (((uint) __wireBytes[___index]) << 24) |
                (((uint) __wireBytes[___index + 1]) << 16) |
                (((uint) __wireBytes[___index + 2]) << 8) |
                __wireBytes[___index + 3];
            ___index += 4;
        
        
        // Hitting the limit here means the list was omitted, e.g. a declared size of 16, and
        // PeqParams keeps its previous contents.
        if (___index == __indexLimit)
        {
            ___retval = true;
        }
        else if (!__UnpackHelper1(__wireBytes, ref ___index, __indexLimit, peqParams))
        {
            ___retval = false;
        }
        }
        }
        }
        }
        else
        {
            // A size prefix of 4 or less, or one past the caller's limit, fails the unpack.
            ___retval = false;
        }
        }
        if (___retval)
        {
            // Advancing by the declared size skips any bytes past the fields this class knows.
            __index = __index + ___structIndexLimit;
        }
        return ___retval;
    }

        public byte[] PackWireBytes()
        {
            int __dataSize = WireByteSize;
            byte[] __dataContainer = new byte[__dataSize];
            int __index = 0;
            PackWireBytes(__dataContainer, ref __index, __dataSize);
            return __dataContainer;
        }


        /// <summary>
        /// The destination needs WireByteSize free bytes from __index, or indexing throws
        /// IndexOutOfRangeException.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            int structSize = WireByteSize;
            PackWireBytes(__destination, ref __index, structSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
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
    __destination[__index++] = (byte)((uint)measurementValid >> 24);
    __destination[__index++] = (byte)((uint)measurementValid >> 16);
    __destination[__index++] = (byte)((uint)measurementValid >> 8);
    __destination[__index++] = (byte)measurementValid;
    // The entry list comes last, after its count, as the unpacker expects.
    __PackHelper1(peqParams, __destination, ref __index);
        }

public JsonNode ToJson()
{
    JsonObject __jo = new JsonObject
    {
        { "inputChannelIndex", inputChannelIndex },
        { "outputChannelIndex", outputChannelIndex },
        { "measurementValid", measurementValid },
        { "peqParams", __ToJsonHelper1(peqParams) },
    };
    return __jo;
}

/// <summary>
/// Reads each scalar by explicit cast, and appends decoded entries to the existing list rather than
/// replacing it.
/// </summary>
public void FromJson(JsonNode jvalue)
{
    inputChannelIndex = (uint)jvalue["inputChannelIndex"];
    outputChannelIndex = (uint)jvalue["outputChannelIndex"];
    measurementValid = (uint)jvalue["measurementValid"];
    __FromJsonHelper1((JsonArray)jvalue["peqParams"], peqParams);
}

        private static JsonNode __ToJsonHelper1(List<oneFilterParams> __member)
        {
            JsonArray __ja = new JsonArray();
            foreach (var __member_el in __member)
            {
                __ja.Add(__member_el.ToJson());
            }
            return __ja;
        }

        /// <summary>
        /// Each JSON element fills a fresh oneFilterParams that is then added; __l is not cleared.
        /// </summary>
        private static void __FromJsonHelper1(JsonArray jvalue, List<oneFilterParams> __l)
        {
            foreach (JsonNode __ja in jvalue)
            {
                var item = new oneFilterParams();
                item.FromJson(__ja);
                __l.Add(item);
            }
        }

        /// <summary>
        /// Null gives false; an object of another type makes the cast throw InvalidCastException.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            autoTuneReadPeqParamsResponsePayload other = (autoTuneReadPeqParamsResponsePayload) __otherObj;
            
            if (inputChannelIndex != other.inputChannelIndex)
            {
                return false;
            }
            
            if (outputChannelIndex != other.outputChannelIndex)
            {
                return false;
            }
            
            if (measurementValid != other.measurementValid)
            {
                return false;
            }
            
            if (!__CompareHelper1(peqParams, other.peqParams))
            {
                return false;
            }
            
            return true;
        }
/// <summary>
/// Reads a 4-byte count, then decodes that many entries in turn, each advancing __currentIndex by
/// itself; false if the count cannot be read or any entry fails.
/// </summary>
private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<oneFilterParams> __sequenceList)
{
    if ((__currentIndex + 4) <= __indexLimit)
    {
        uint __numElements = ((uint) __wireBytes[__currentIndex] << 24) |
                             ((uint) __wireBytes[__currentIndex+1] << 16) |
                             ((uint) __wireBytes[__currentIndex+2] << 8) |
                             ((uint) __wireBytes[__currentIndex+3]);
        __currentIndex += 4;
        for (uint i=0; i<__numElements; ++i)
        {
            var __value = new oneFilterParams();
            // Reaching the limit before the count is satisfied fails, e.g. a count of 3 with bytes
            // for two entries leaves two added and returns false.
            if (__currentIndex == __indexLimit)
            {
                return false;
            }
            if (!__value.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
            {
                return false;
            }
            __sequenceList.Add(__value);
        }
        return true;
    }

    return false;
}

        private void __PackHelper1(List<oneFilterParams> __member, byte[] __destination, ref int __index)
        {
            int __numElements = __member.Count;
                __destination[__index++] = (byte)((uint)((uint)__numElements) >> 24);
                __destination[__index++] = (byte)((uint)((uint)__numElements) >> 16);
                __destination[__index++] = (byte)((uint)((uint)__numElements) >> 8);
                __destination[__index++] = (byte)__numElements;
            foreach (oneFilterParams __member_el in __member)
            {
                // Each entry writes its own length-prefixed bytes and advances __index.
                __member_el.PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>
        /// Steps both sequences together, failing on the first entry whose ValueEquals is false or
        /// when the lengths differ; the last MoveNext catches a longer second list.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<oneFilterParams> __item1, IEnumerable<oneFilterParams> __item2)
        {
            using (IEnumerator<oneFilterParams> e = __item1.GetEnumerator())
            using (IEnumerator<oneFilterParams> f = __item2.GetEnumerator())
            {
                while (e.MoveNext())
                {
                    if (!f.MoveNext())
                    {
                        return false;
                    }
                    if (!e.Current.ValueEquals(f.Current))
                    {
                        return false;
                    }
                }
                return !f.MoveNext();
            }
        }



    }

}
