/*
 * Holds a named stream record (a name, a 16-bit suffix and two byte lists) and converts it to and
 * from a length-prefixed big-endian wire format and a JSON object. Every encoding starts with a
 * 4-byte total size, and WireByteSize computes that size, so PackWireBytes can allocate the exact
 * buffer before writing. UnpackWireBytes reads the header first and narrows its read limit to that
 * size. It then reads members in declaration order and accepts a struct that ends cleanly after
 * any member once the name is present. Members that were not read keep their current values.
 */
using Welvitec.CmdPipe.BOA2.SharedTypes;

namespace Welvitec.CmdPipe.BOA2.SharedTypes;

public sealed class AvbPilotStream_t : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
    /// <summary>
    /// Starts with an empty name and empty lists, so sizing and packing a fresh instance works
    /// without setting anything first.
    /// </summary>
    public AvbPilotStream_t()
    {
        streamName = string.Empty;
        streamIdSuffix = 0;
        primaryMac = new List<byte>();
        secondaryMac = new List<byte>();
    }

    public string StreamName
    {
        get { return streamName; }
        set { streamName = value; }
    }

    public ushort StreamIdSuffix
    {
        get { return streamIdSuffix; }
        set { streamIdSuffix = value; }
    }

    /// <summary>
    /// Only a getter is exposed because the list field is readonly; callers change the list's
    /// contents, not the list itself, and the wire and JSON code read whatever it holds.
    /// </summary>
    public List<byte> PrimaryMac
    {
        get { return primaryMac; }
    }

    public List<byte> SecondaryMac
    {
        get { return secondaryMac; }
    }
    public int WireByteSize
    {
        get
        {
            // The sum is 4 header bytes, plus 4 length bytes, the name bytes and 1 terminator,
            // plus 2 suffix bytes, plus a 4-byte count and the bytes of each list. For example,
            // the name "AB" with two 6-byte lists gives 6 + 7 + 10 + 10 = 33.
            return 6
                + (System.Text.Encoding.UTF8.GetBytes(streamName).Length  + 5)
                + (4 + primaryMac.Count)
                + (4 + secondaryMac.Count) ;
        }
    }

    /// <summary>
    /// False because the size depends on the name's UTF-8 length and the two list counts.
    /// </summary>
    public bool SizeIsConstant
    {
        get { return false; }
    }
    public Type ValueType()
    {
        return typeof(AvbPilotStream_t);
    }

    public object AsValue()
    {
        return this;
    }

    public bool UnpackWireBytes(byte[] __wireBytes)
    {
        int __index = 0;
        return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
    }
    /// <summary>
    /// Reads one struct starting at __index without going past __indexLimit. On success, __index
    /// moves to the end of the declared struct. On failure it is left unchanged, but any members
    /// already read stay overwritten.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
        int __currentIndex = __index;
        int __structSize = 0;
        // With fewer than 4 bytes for the size header, this stays false and control falls straight
        // through to return false.
        bool __success = __currentIndex + 4 <= __indexLimit;

        // Retrieve struct length
        if (__currentIndex + 4 <= __indexLimit)
        {
            // Big-endian. A set top bit makes the size negative, so the check below also rejects
            // it.
            __structSize = (__wireBytes[__currentIndex]) << 24 | (__wireBytes[__currentIndex + 1]) << 16 | (__wireBytes[__currentIndex + 2]) << 8 | (__wireBytes[__currentIndex + 3]);
            __currentIndex += 4;

            uint __memberLen;

            // Sizes of 4 or less cannot hold any member. A size running past the caller's limit
            // means the buffer is truncated.
            if (__structSize <= 4 || (__index + __structSize) > __indexLimit)
            {
                __success = false;
            }
            else
            {
                // From here on, the limit is the end of this struct, so no member can read into
                // the bytes that follow it.
                __indexLimit = (__index + __structSize);
                if ((__currentIndex + 4) <= __indexLimit)
                {
                    __memberLen = (uint)(__wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]);
                    __currentIndex += 4;                    // Totally undocumented, but string size is number of raw string bytes + 1 (for 0 terminator)
                    // Widening to long keeps a huge length field from overflowing int and slipping
                    // past this bound.
                    if (__currentIndex + (long)__memberLen > __indexLimit)
                    {
                        __success = false;
                    }
                    else
                    {
                        // A length of 0 or 1 yields an empty name. A length of 3 decodes 2 bytes
                        // and skips the terminator byte.
                        if ( __memberLen > 1 )
                        {
                            streamName = System.Text.Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)(__memberLen-1/*the zero terminator*/));
                        }
                        else
                        {
                            streamName = string.Empty;
                        }
                        __currentIndex += (int)__memberLen;
                        // With fewer than 2 bytes left, the read succeeds only if the struct ends
                        // exactly after the name. The suffix and both lists then keep their prior
                        // values.
                        if( __currentIndex+2 > __indexLimit )
                        {
                            __success = (__currentIndex == __indexLimit);
                            goto STRUCT_EXIT;
                        }
                        streamIdSuffix = (ushort)(((ushort)__wireBytes[__currentIndex]<<8 ) | __wireBytes[__currentIndex+1] );
                        __currentIndex += 2;

                        // A struct may end after the suffix; both lists are then left as they
                        // were.
                        if (__currentIndex == __indexLimit)
                        {
                            __success = true;
                            goto STRUCT_EXIT;
                        }

                        // The helper appends to the list as it stands; it does not clear it first.
                        if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, primaryMac))
                        {
                            __success = false;
                            goto STRUCT_EXIT;
                        }

                        if (__currentIndex == __indexLimit)
                        {
                            __success = true;
                            goto STRUCT_EXIT;
                        }

                        if (!__UnpackHelper2(__wireBytes, ref __currentIndex, __indexLimit, secondaryMac))
                        {
                            __success = false;
                            goto STRUCT_EXIT;
                        }
                    }
                }
                else
                {
                    // Reached when the declared size leaves no room for the name's length field.
                    // __currentIndex is __index + 4 and the limit is at least __index + 5, so this
                    // is false.
                    __success = (__currentIndex == __indexLimit);
                    goto STRUCT_EXIT;
                }
            }
        }
    STRUCT_EXIT:
        if (__success)
        {
            // Advances by the declared size rather than by the bytes consumed. Trailing bytes
            // inside a larger declared struct are skipped, and the next read starts after them.
            __index = __index + __structSize;
        }

        return __success;
    }

    /// <summary>
    /// Allocates exactly WireByteSize bytes, which the private overload below fills completely.
    /// </summary>
    public byte[] PackWireBytes()
    {
        int __structLen = WireByteSize;
        byte[] __msg = new byte[__structLen];
        int __index = 0;

        PackWireBytes(__msg, ref __index, __structLen);

        return __msg;
    }

    /// <summary>
    /// The caller's buffer must have WireByteSize free bytes from __index, or the writes run past
    /// the array's end.
    /// </summary>
    public void PackWireBytes(byte[] __destination, ref int __index)
    {
        PackWireBytes(__destination, ref __index, WireByteSize);
    }
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
        __destination[__index++] = (byte)(__structSize >> 24);
        __destination[__index++] = (byte)(__structSize >> 16);
        __destination[__index++] = (byte)(__structSize >> 8);
        __destination[__index++] = (byte)(__structSize >> 0);

        var bytes = System.Text.Encoding.UTF8.GetBytes(streamName);
        // The length field counts the terminator written below, matching the unpack side, which
        // subtracts it again.
        int strLen = (bytes.Length) + 1;
        __destination[__index++] = (byte)(strLen >> 24);
        __destination[__index++] = (byte)(strLen >> 16);
        __destination[__index++] = (byte)(strLen >> 8);
        __destination[__index++] = (byte)(strLen >> 0);
        bytes.CopyTo(__destination, __index);
        __index += bytes.Length;                      // the destination is already large enough from earlier calculations
        __destination[__index++] = 0;                 // add the legacy zero terminator required by the wire format

        // Big-endian, matching the two-byte read in UnpackWireBytes.
        __destination[__index++] = (byte)(streamIdSuffix >> 8);
        __destination[__index++] = (byte)(streamIdSuffix >> 0);

        __PackHelper1(primaryMac, __destination, ref __index);

        __PackHelper2(secondaryMac, __destination, ref __index);
    }

    /// <summary>
    /// Both lists are emitted as JSON arrays of numbers, one element per byte.
    /// </summary>
    public System.Text.Json.Nodes.JsonNode ToJson()
    {
        return new System.Text.Json.Nodes.JsonObject() {
                { "streamName", streamName },
                { "streamIdSuffix", streamIdSuffix },
                { "primaryMac", __ToJsonHelper1(primaryMac) },
                { "secondaryMac", __ToJsonHelper2(secondaryMac) },
            };
    }

    public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
    {
        streamName = (string)jvalue["streamName"]!;
        streamIdSuffix = (ushort)jvalue["streamIdSuffix"]!;

        __FromJsonHelper1(jvalue["primaryMac"]!, primaryMac);

        __FromJsonHelper2(jvalue["secondaryMac"]!, secondaryMac);
    }

    private System.Text.Json.Nodes.JsonNode __ToJsonHelper1(List<byte> __member)
    {
        var __sequenceArray = new System.Text.Json.Nodes.JsonArray();

        foreach (byte __item in __member)
        {
            __sequenceArray.Add(__item);
        }

        return __sequenceArray;
    }

    private System.Text.Json.Nodes.JsonNode __ToJsonHelper2(List<byte> __member)
    {
        var __sequenceArray = new System.Text.Json.Nodes.JsonArray();

        foreach (byte __item in __member)
        {
            __sequenceArray.Add(__item);
        }

        return __sequenceArray;
    }

    private void __FromJsonHelper1(System.Text.Json.Nodes.JsonNode jvalue, List<byte> __l)
    {
        foreach (System.Text.Json.Nodes.JsonNode? __item in (System.Text.Json.Nodes.JsonArray)((object)jvalue))
        {
        }
    }

    private void __FromJsonHelper2(System.Text.Json.Nodes.JsonNode jvalue, List<byte> __l)
    {
        foreach (System.Text.Json.Nodes.JsonNode? __item in (System.Text.Json.Nodes.JsonArray)((object)jvalue))
        {
        }
    }
    /// <summary>
    /// The argument is cast directly, so an object of another class throws InvalidCastException
    /// instead of returning false. The name is compared ordinally, and the lists must match in
    /// length and order.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if (__otherObj == null)
        {
            return false;
        }

        var __myObj = (AvbPilotStream_t)((object)__otherObj);

        if (streamName != __myObj.streamName)
        {
            return false;
        }

        if (streamIdSuffix != __myObj.streamIdSuffix)
        {
            return false;
        }

        if (!__CompareHelper1(primaryMac, __myObj.primaryMac))
        {
            return false;
        }

        if (!__CompareHelper2(secondaryMac, __myObj.secondaryMac))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Reads a 4-byte big-endian count followed by that many single bytes. A missing count or a
    /// count larger than the remaining bytes returns false. For example, a count of 6 with 4 bytes
    /// left appends those 4 bytes and then fails.
    /// </summary>
    private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<byte> __sequenceList)
    {
        bool __memberUnpacked = true;

        if (__currentIndex + 4 <= __indexLimit)
        {
            uint __arraySize = (uint)(__wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]);
            __currentIndex += 4;

            for (var __i = 0; __i < __arraySize; __i++)
            {
                if (__currentIndex >= __indexLimit)
                {
                    __memberUnpacked = (__currentIndex == __indexLimit);
                    goto LABEL_EXIT;
                }

                byte __member = __wireBytes[__currentIndex++];
                __sequenceList.Add(__member);
            }
            return __memberUnpacked;
        }
    LABEL_EXIT:
        return false;
    }

    private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<byte> __sequenceList)
    {
        bool __memberUnpacked = true;

        if (__currentIndex + 4 <= __indexLimit)
        {
            uint __arraySize = (uint)(__wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]);
            __currentIndex += 4;

            for (var __i = 0; __i < __arraySize; __i++)
            {
                if (__currentIndex >= __indexLimit)
                {
                    __memberUnpacked = (__currentIndex == __indexLimit);
                    goto LABEL_EXIT;
                }

                byte __member = __wireBytes[__currentIndex++];
                __sequenceList.Add(__member);
            }
            return __memberUnpacked;
        }
    LABEL_EXIT:
        return false;
    }

    /// <summary>
    /// Writes the list count big-endian and then each byte. These are the 4 + Count bytes that
    /// WireByteSize reserves for each list.
    /// </summary>
    private void __PackHelper1(List<byte> __member, byte[] __destination, ref int __index)
    {
        int __memberCount = __member.Count;
        __destination[__index++] = (byte)(__memberCount >> 24);
        __destination[__index++] = (byte)(__memberCount >> 16);
        __destination[__index++] = (byte)(__memberCount >> 8);
        __destination[__index++] = (byte)(__memberCount >> 0);
        foreach (byte __item in __member)
        {
            __destination[__index++] = __item;
        }
    }

    private void __PackHelper2(List<byte> __member, byte[] __destination, ref int __index)
    {
        int __memberCount = __member.Count;
        __destination[__index++] = (byte)(__memberCount >> 24);
        __destination[__index++] = (byte)(__memberCount >> 16);
        __destination[__index++] = (byte)(__memberCount >> 8);
        __destination[__index++] = (byte)(__memberCount >> 0);
        foreach( byte __item in __member)
        {
            __destination[__index++] = __item;
        }
    }
    /// <summary>
    /// Walks both sequences in step. Lists are equal only when every element matches and both run
    /// out at the same time.
    /// </summary>
    private bool __CompareHelper1(IEnumerable<byte> __item1, IEnumerable<byte> __item2)
    {
        using IEnumerator<byte> __enum1 = __item1.GetEnumerator();
        using IEnumerator<byte> __enum2 = __item2.GetEnumerator();

        while (__enum1.MoveNext())
        {
            if (!__enum2.MoveNext())
            {
                return false;
            }

            if (__enum1.Current != __enum2.Current)
            {
                return false;
            }
        }

        // A second sequence with extra elements makes the lists unequal.
        return !__enum2.MoveNext();
    }

    private bool __CompareHelper2(IEnumerable<byte> __item1, IEnumerable<byte> __item2)
    {
        using IEnumerator<byte> __enum1 = __item1.GetEnumerator();
        using IEnumerator<byte> __enum2 = __item2.GetEnumerator();

        while (__enum1.MoveNext())
        {
            if (!__enum2.MoveNext())
            {
                return false;
            }

            if (__enum1.Current != __enum2.Current)
            {
                return false;
            }
        }

        return !__enum2.MoveNext();
    }

    private string streamName;
    private ushort streamIdSuffix;
    private readonly List<byte> primaryMac;
    private readonly List<byte> secondaryMac;
}
