/*
 * Converts a mixer configuration between a length-prefixed byte layout, a JSON object and its own
 * fields, and compares two instances field by field. Packing writes a 4-byte total size, then the
 * header, a counted list of per-channel records, six 4-byte scalars and a zero-terminated UTF-8
 * label, in that order. Unpacking reads the same order, and it succeeds early if the declared size
 * ends exactly between two members, leaving later fields as they were. WireByteSize must match
 * what the pack path writes, because both the buffer and the size prefix come from it.
 */
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.GainSharingAutoMixerInterface;

public sealed class Configuration
    : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
    #region IBAWireStructMarshalingClass
    /// <summary>
    /// Adds a constant 36, the list helper's result (4 for the count plus each record's own size)
    /// and the label's UTF-8 byte count plus 5 for its 4-byte length and trailing zero; e.g. no
    /// channels and label "Mix" give 36 + 4 + (3 + 5) = 48.
    /// </summary>
    public int WireByteSize => 36 +
                               __MemberSizeHelper1(channelAttrs) +
                               (System.Text.Encoding.UTF8.GetBytes(mixOutputLabel).Length + 5);

    /// <summary>
    /// False because the channel list and the label change the total.
    /// </summary>
    public bool SizeIsConstant => false;
    public Type ValueType()
    {
        return typeof(Configuration);
    }
    public object AsValue()
    {
        return this;
    }
    
    /// <summary>
    /// Starts at offset 0, uses the whole array length as the bound and discards the advanced
    /// index.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes)
    {
        var __index = 0;
        return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
    }

    /// <summary>
    /// On success __index moves past the whole declared structure even if the members used fewer
    /// bytes, so unknown trailing bytes are skipped; on failure __index is unchanged, but fields
    /// read before the failure have already been overwritten.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
        var __current = __index;

        if (__current + 4 > __indexLimit)
        {
            return false;
        }

        // unpack the size
        var __size = __UnpackInt(__wireBytes, ref __current);

        // The size counts its own 4 bytes, so 4 or less leaves no room for members; a prefix with
        // the top bit set reads as negative and is rejected here too.
        if (__size <= 4 || __index + __size > __indexLimit)
        {
            return false;
        }

        // limit the next step to the actual size of this structure
        if (!__UnpackMembers(__wireBytes, ref __current, __index + __size))
        {
            return false;
        }

        // adjust the index
        __index = __index + __size;

        return true;
    }

    /// <summary>
    /// Reaching the bound exactly between members is a successful early end. Before each 4-byte
    /// scalar, fewer than 4 bytes left is a failure unless none are left.
    /// </summary>
    private bool __UnpackMembers(byte[] __wireBytes, ref int __current, int __indexLimit)
    {
        // are we there yet?
        if (__current == __indexLimit)
        {
            return true;
        } 

        // The header gets the same bound, so it cannot read past this structure.
        if (!hdr.UnpackWireBytes(__wireBytes, ref __current, __indexLimit))
        {
            return false;
        }
        
        // are we there yet?
        if (__current == __indexLimit)
        {
            return true;
        } 

        // Records are appended without clearing channelAttrs, so unpacking into an object that
        // already holds records adds to them.
        if (!__UnpackHelper1(__wireBytes, ref __current, __indexLimit, channelAttrs))
        {
            return false;
        }

        if (__current + 4 <= __indexLimit)
        {
            outputLevel = __UnpackFloat(__wireBytes, ref __current);
        }
        else
        {
            // are we done after the unpack?
            return __current == __indexLimit;
        }

        if (__current + 4 <= __indexLimit)
        {
            outputMinLevel = __UnpackFloat(__wireBytes, ref __current);
        }
        else
        {
            // are we done after the unpack?
            return __current == __indexLimit;
        }

        if (__current + 4 <= __indexLimit)
        {
            outputMaxLevel = __UnpackFloat(__wireBytes, ref __current);
        }
        else
        {
            // are we done after the unpack?
            return __current == __indexLimit;
        }

        if (__current + 4 <= __indexLimit)
        {
            // Consumes a full 4-byte slot; any nonzero byte in it makes the flag true.
            outputMute = __UnpackBool(__wireBytes, ref __current);
        }
        else
        {
            // are we done after the unpack?
            return __current == __indexLimit;
        }

        if (__current + 4 <= __indexLimit)
        {
            gainResponseTimeMs = __UnpackUInt(__wireBytes, ref __current);
        }
        else
        {
            // are we done after the unpack?
            return __current == __indexLimit;
        }

        if (__current + 4 <= __indexLimit)
        {
            micIsolationFactor = __UnpackFloat(__wireBytes, ref __current);
        }
        else
        {
            // are we done after the unpack?
            return __current == __indexLimit;
        }

        if (__current + 4 <= __indexLimit)
        {
            var stringBytes = __UnpackUInt(__wireBytes, ref __current);
            
            // Widening to long keeps a huge unsigned length from wrapping when added to the index.
            // Example: at __current 100 with length 6 and bound 106 the check passes, 5 bytes
            // decode and __current becomes 106.
            if (__current + (long)stringBytes > __indexLimit)
            {
                return false;
            }

            // The length includes the trailing zero, so 0 or 1 gives an empty label.
            if (stringBytes > 1)
            {
                mixOutputLabel = System.Text.Encoding.UTF8.GetString(__wireBytes, __current, (int)stringBytes-1);
            }
            else
            {
                mixOutputLabel = String.Empty;
            }
            __current += (int)stringBytes;
        }
        else
        {
            // are we done after the unpack?
            return __current == __indexLimit;
        }

        return true;
    }

    public byte[] PackWireBytes()
    {
        var __struct_size = WireByteSize;
        byte[] __destination = new byte[__struct_size];
        int __index = 0;
        PackWireBytes(__destination, ref __index, __struct_size);
        return __destination;
    }

    /// <summary>
    /// The buffer must have WireByteSize free bytes from __index, or a write throws
    /// IndexOutOfRangeException; __index ends just past the structure.
    /// </summary>
    public void PackWireBytes(byte[] __destination, ref int __index)
    {
        PackWireBytes(__destination, ref __index, WireByteSize);
    }

    /// <summary>
    /// Integers go most significant byte first, matching __UnpackInt and __UnpackUInt, and members
    /// go in the order __UnpackMembers reads them.
    /// </summary>
    void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
        __destination[__index++] = (byte) (__structSize >> 24);
        __destination[__index++] = (byte) (__structSize >> 16);
        __destination[__index++] = (byte) (__structSize >> 8);
        __destination[__index++] = (byte) __structSize;

        hdr.PackWireBytes(__destination, ref __index);

        __PackHelper1(channelAttrs, __destination, ref __index);
        // The BitConverter bytes are written in reverse order, and __UnpackFloat reverses them
        // back, so the pair round-trips on the same host.
        byte[] __wf = BitConverter.GetBytes((float)outputLevel);
        __destination[__index++] = __wf[3];
        __destination[__index++] = __wf[2];
        __destination[__index++] = __wf[1];
        __destination[__index++] = __wf[0];
        byte[] __wf1 = BitConverter.GetBytes((float)outputMinLevel);
        __destination[__index++] = __wf1[3];
        __destination[__index++] = __wf1[2];
        __destination[__index++] = __wf1[1];
        __destination[__index++] = __wf1[0];
        byte[] __wf2 = BitConverter.GetBytes((float)outputMaxLevel);
        __destination[__index++] = __wf2[3];
        __destination[__index++] = __wf2[2];
        __destination[__index++] = __wf2[1];
        __destination[__index++] = __wf2[0];
        // Three zero bytes, then 0 or 1 in the last byte of the slot.
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = outputMute ? (byte)1 : (byte)0;

        __destination[__index++] = (byte)(gainResponseTimeMs>>24);
        __destination[__index++] = (byte)(gainResponseTimeMs>>16);
        __destination[__index++] = (byte)(gainResponseTimeMs>>8);
        __destination[__index++] = (byte)gainResponseTimeMs;
        byte[] __wf3 = BitConverter.GetBytes((float)micIsolationFactor);
        __destination[__index++] = __wf3[3];
        __destination[__index++] = __wf3[2];
        __destination[__index++] = __wf3[1];
        __destination[__index++] = __wf3[0];
        {
            // The length written is the UTF-8 byte count plus one for the zero, so "Mix" writes
            // length 4, three bytes, then 0. A null label makes GetBytes throw
            // ArgumentNullException, here and in WireByteSize.
            var strBytes = System.Text.Encoding.UTF8.GetBytes(mixOutputLabel);
            int size123 = strBytes.Length + 1;
            __destination[__index++] = (byte)(size123 >> 24);
            __destination[__index++] = (byte)(size123 >> 16);
            __destination[__index++] = (byte)(size123 >> 8);
            __destination[__index++] = (byte)size123;
            strBytes.CopyTo(__destination, __index);
            __index += strBytes.Length;
            __destination[__index++] = 0;
        }
    }
    #endregion

    #region IBAJsonClass

    /// <summary>
    /// The header is left out; channel records become an array through their own ToJson.
    /// </summary>
    public JsonNode ToJson()
    {
        return new JsonObject
        {
            { "channelAttrs", __ToJsonHelper1(channelAttrs) },
            { "outputLevel", outputLevel },
            { "outputMinLevel", outputMinLevel },
            { "outputMaxLevel", outputMaxLevel },
            { "outputMute", outputMute },
            { "gainResponseTimeMs", gainResponseTimeMs },
            { "micIsolationFactor", micIsolationFactor },
            { "mixOutputLabel", mixOutputLabel },
        };
    }

    /// <summary>
    /// Channel records are appended to the existing list, and the header is not touched.
    /// </summary>
    public void FromJson(JsonNode jvalue)
    {
        __FromJsonHelper1(jvalue["channelAttrs"], channelAttrs);
        outputLevel = (float)jvalue["outputLevel"];
        outputMinLevel = (float)jvalue["outputMinLevel"];
        outputMaxLevel = (float)jvalue["outputMaxLevel"];
        outputMute = (bool)jvalue["outputMute"];
        gainResponseTimeMs = (uint)jvalue["gainResponseTimeMs"];
        micIsolationFactor = (float)jvalue["micIsolationFactor"];
        mixOutputLabel = (string)jvalue["mixOutputLabel"];
    }

    #endregion

    /// <summary>
    /// Throws InvalidCastException for a different class and returns false for null. Floats are
    /// compared with !=, so a NaN field makes an object unequal even to itself.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if (__otherObj == null)
        {
            return false;
        }

        Configuration __otherVal = (Configuration) __otherObj;
        
        if (!hdr.ValueEquals(__otherVal.hdr))
        {
            return false;
        }

        if (!__CompareHelper1(channelAttrs, __otherVal.channelAttrs))
        {
            return false;
        }


        if (outputLevel != __otherVal.outputLevel)
        {
            return false;
        }


        if (outputMinLevel != __otherVal.outputMinLevel)
        {
            return false;
        }


        if (outputMaxLevel != __otherVal.outputMaxLevel)
        {
            return false;
        }


        if (outputMute != __otherVal.outputMute)
        {
            return false;
        }


        if (gainResponseTimeMs != __otherVal.gainResponseTimeMs)
        {
            return false;
        }


        if (micIsolationFactor != __otherVal.micIsolationFactor)
        {
            return false;
        }

        if (mixOutputLabel != __otherVal.mixOutputLabel)
        {
            return false;
        }
        
        return true;
    }

    /// <summary>
    /// The header and the list are created once and never replaced; the properties expose them for
    /// changes in place, and unpacking writes into them.
    /// </summary>
    readonly BlockInterface.ConfigHeader hdr = new BlockInterface.ConfigHeader();
    public BlockInterface.ConfigHeader Hdr => hdr;

    readonly List<PerChannelAttrs> channelAttrs = new();
    public List<PerChannelAttrs> ChannelAttrs => channelAttrs;

    float outputLevel = (float) 0;
    public float OutputLevel
    {
        get => outputLevel;
        set => outputLevel = value;
    }

    float outputMinLevel = (float) 0;
    public float OutputMinLevel
    {
        get => outputMinLevel;
        set => outputMinLevel = value;
    }

    float outputMaxLevel = (float) 0;
    public float OutputMaxLevel
    {
        get => outputMaxLevel;
        set => outputMaxLevel = value;
    }

    bool outputMute = false;
    public bool OutputMute
    {
        get => outputMute;
        set => outputMute = value;
    }

    uint gainResponseTimeMs = 0;
    public uint GainResponseTimeMs
    {
        get => gainResponseTimeMs;
        set => gainResponseTimeMs = value;
    }

    float micIsolationFactor = (float) 0;
    public float MicIsolationFactor
    {
        get => micIsolationFactor;
        set => micIsolationFactor = value;
    }

    string mixOutputLabel = String.Empty;
    public string MixOutputLabel
    {
        get => mixOutputLabel;
        set => mixOutputLabel = value;
    }
    #region IBAWireStructMarshalingClassHelpers
    /// <summary>
    /// Reads a big-endian signed value; a first byte of 0x80 or more gives a negative result.
    /// </summary>
    private static int __UnpackInt(byte[] __wireBytes, ref int __current)
    {
        var __value = __wireBytes[__current] << 24 | __wireBytes[__current + 1] << 16 |
                      __wireBytes[__current + 2] << 8 | __wireBytes[__current + 3];
        __current += 4;
        return __value;
    }

    /// <summary>
    /// Each byte is widened to uint before shifting, so the top byte is never shifted into an int
    /// sign bit.
    /// </summary>
    private static uint __UnpackUInt(byte[] __wireBytes, ref int __current)
    {
        var __value = (uint)__wireBytes[__current] << 24 | (uint)__wireBytes[__current + 1] << 16 |
                      (uint)__wireBytes[__current + 2] << 8 | __wireBytes[__current + 3];
        __current += 4;
        return __value;
    }

    private static float __UnpackFloat(byte[] __wireBytes, ref int __current)
    {
        byte[] __bytes = new byte[4];
        __bytes[0] = __wireBytes[__current + 3];
        __bytes[1] = __wireBytes[__current + 2];
        __bytes[2] = __wireBytes[__current + 1];
        __bytes[3] = __wireBytes[__current];
        __current += 4;
        return BitConverter.ToSingle(__bytes, 0);
    }

    private static bool __UnpackBool(byte[] __wireBytes, ref int __current)
    {
        var __value = __wireBytes[__current] != 0 || __wireBytes[__current + 1] != 0 ||
                      __wireBytes[__current + 2] != 0 || __wireBytes[__current + 3] != 0;
        __current += 4;
        return __value;
    }

    private int __MemberSizeHelper1(List<PerChannelAttrs> __member)
    {
        var __size = 4;
        foreach (PerChannelAttrs val in __member)
        {
            __size = __size + val.WireByteSize;
        }

        return __size;
    }
    
    /// <summary>
    /// Reads a 4-byte count and then up to that many records. Reaching the bound exactly before a
    /// record ends with success and fewer items, while a record that fails makes the call fail with
    /// earlier records already added. Example: count 3 with room for exactly one record returns
    /// true with one record appended.
    /// </summary>
    private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<PerChannelAttrs> __sequenceList) {
        
        bool __res = true;

        if (__currentIndex + 4 <= __indexLimit) {
            var __seqSize = __UnpackUInt(__wireBytes, ref __currentIndex);

            for (uint i = 0; i < __seqSize; ++i) {
                
                PerChannelAttrs __item = new PerChannelAttrs();
                if (__currentIndex == __indexLimit)
                {
                    __res = true;
                    break;
                }
                if (!(__item.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))) 
                {
                    __res = false;
                    break;
                }
                
                __sequenceList.Add(__item);
            }

            return __res;
        }

        return false;
    }
    
    /// <summary>
    /// Each record's PackWireBytes must write exactly the WireByteSize that __MemberSizeHelper1
    /// counted for it.
    /// </summary>
    private void __PackHelper1(List<PerChannelAttrs> __member, Byte[] __destination, ref int __index)
    {
        var __itemCount = __member.Count;
     
        __destination[__index++] = (byte)(__itemCount >> 24);
        __destination[__index++] = (byte)(__itemCount >> 16);
        __destination[__index++] = (byte)(__itemCount >> 8);
        __destination[__index++] = (byte)__itemCount;

        foreach (PerChannelAttrs s in __member) {
            s.PackWireBytes(__destination, ref __index);
        }
    }
    
    /// <summary>
    /// Walks both sequences in step; they are equal only if every pair passes ValueEquals and both
    /// end together.
    /// </summary>
    private bool __CompareHelper1(IEnumerable<PerChannelAttrs> __item1, IEnumerable<PerChannelAttrs> __item2)
    {
        using var __e = __item1.GetEnumerator();
        using var __f = __item2.GetEnumerator();

        while (__e.MoveNext())
        {
            if (!__f.MoveNext())
            {
                return false;
            }

            if (!__e.Current.ValueEquals(__f.Current))
            {
                return false;
            }

        }
        return !__f.MoveNext();
    }

    private JsonNode __ToJsonHelper1(List<PerChannelAttrs> __member)
    {
        var __jarray = new JsonArray();

        foreach (var __item in __member)
        {
            __jarray.Add(__item.ToJson());
        }

        return __jarray;
    }

    /// <summary>
    /// The node must be a JSON array; each element becomes a new record appended to __l.
    /// </summary>
    private void __FromJsonHelper1(JsonNode jvalue, List<PerChannelAttrs> __l)
    {
        foreach (var __item in (JsonArray)jvalue)
        {
            var x = new PerChannelAttrs();
            x.FromJson(__item);
            
            __l.Add(x);
        }
    }
    #endregion
}
