/*
 * Carries amplifier-wide fault, warning and thermal status plus a list of per-channel indicator
 * structs, and converts them to and from a big-endian wire layout and a JSON object. On the wire
 * the struct is a 4-byte size prefix that counts itself. Then come one 4-byte word each for the
 * fault flag, the warning flag and the thermal value, a 4-byte element count followed by each
 * channel struct, and the 4-byte burst value. Packing writes every field, while unpacking accepts
 * data that stops cleanly between fields and leaves the later fields as they were. The list
 * belongs to the instance, and both unpack and FromJson fill it in place.
 */
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.AVBPOEAmpDevice;

public sealed class AmplifierIndicatorsType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
    private bool ampFault;
    private uint ampBurst;

    private bool ampWarning;
    private AmpThermalFaultValue ampThermalFault;
    private readonly List<AmplifierChannelIndicatorsType> perChannelIndicators;

    public AmplifierIndicatorsType()
    {
        ampFault = false;
        ampWarning = false;
        ampThermalFault = AmpThermalFaultValue.THERMAL_NONE;
        perChannelIndicators = [];
        // AmpBurst keeps this starting value when unpacked wire data ends before the burst word.
        ampBurst = 101;
    }

    public bool AmpFault
    {
        get => ampFault;
        set => ampFault = value;
    }

    public bool AmpWarning
    {
        get => ampWarning;
        set => ampWarning = value;
    }

    public AmpThermalFaultValue AmpThermalFault
    {
        get => ampThermalFault;
        set => ampThermalFault = value;
    }

    public List<AmplifierChannelIndicatorsType> PerChannelIndicators => perChannelIndicators;

    public uint AmpBurst
    {
        get => ampBurst;
        set => ampBurst = value;
    }

    /// <summary>
    /// Counts 4 bytes for the size prefix, 12 for the three fixed words, 4 for the burst word, 4
    /// for the list count and 12 per channel element, so two channels give 20 + 4 + 24 = 48. This
    /// value is written as the size prefix, so it must match what the element structs actually
    /// pack.
    /// </summary>
    public int WireByteSize => 20 + 4 + perChannelIndicators.Count * 12;
    public bool SizeIsConstant => false;

    public Type ValueType()
    {
        return typeof(AmplifierIndicatorsType);
    }

    public object AsValue()
    {
        return this;
    }

    /// <summary>
    /// Reads one struct starting at offset 0 and bounded by the whole array; any bytes after the
    /// declared size are ignored.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes)
    {
        var __index = 0;
        return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
    }

    /// <summary>
    /// On success __index moves past the declared struct size, which skips any bytes beyond the
    /// known fields. On failure __index is left unchanged, though fields read before the failure
    /// keep their new values.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
        var currIndex = __index;
        var structSize = 0;

        var __status = currIndex + 4 <= __indexLimit;
        if (__status)
        {
            // structSize is a signed int, so a prefix with its top bit set comes out negative and
            // is rejected below along with sizes of 4 or less.
            structSize = __wireBytes[currIndex] << 24
                         | __wireBytes[currIndex + 1] << 16
                         | __wireBytes[currIndex + 2] << 8
                         | __wireBytes[currIndex + 3];
            currIndex += 4;

            // A size of at most 4 leaves no room for any field, and a size that runs past the
            // caller's limit fails too.
            if (structSize <= 4 || __index + structSize > __indexLimit)
            {
                __status = false;
            }
            else
            {
                // From here every read is bounded by this struct's own end rather than the
                // caller's limit, so nested channel structs cannot read into whatever follows.
                __indexLimit = __index + structSize;
                // Each field check succeeds early only when the struct ends exactly on a field
                // boundary. A size of 6 leaves 2 bytes for the fault word and fails. A size of 12
                // reads fault and warning and succeeds, with the thermal value, list and burst
                // unchanged.
                if (currIndex + 4 > __indexLimit)
                {
                    __status = currIndex == __indexLimit;
                }
                else
                {
                    // Any nonzero byte in the word means true, though packing only writes 0 or 1
                    // in the last byte.
                    ampFault = !(__wireBytes[currIndex] == 0
                                 && __wireBytes[currIndex + 1] == 0
                                 && __wireBytes[currIndex + 2] == 0
                                 && __wireBytes[currIndex + 3] == 0);
                    currIndex += 4;

                    if (currIndex + 4 > __indexLimit)
                    {
                        __status = currIndex == __indexLimit;
                    }
                    else
                    {
                        ampWarning = !(__wireBytes[currIndex] == 0
                                       && __wireBytes[currIndex + 1] == 0
                                       && __wireBytes[currIndex + 2] == 0
                                       && __wireBytes[currIndex + 3] == 0);
                        currIndex += 4;

                        if (currIndex + 4 > __indexLimit)
                        {
                            __status = currIndex == __indexLimit;
                        }
                        else
                        {
                            // The integer is cast without a range check, so a value outside the
                            // enum is kept as its number.
                            ampThermalFault =
                                (AmpThermalFaultValue)(__wireBytes[currIndex] << 24
                                                       | __wireBytes[currIndex + 1] << 16
                                                       | __wireBytes[currIndex + 2] << 8
                                                       | __wireBytes[currIndex + 3]);
                            currIndex += 4;

                            // A struct that ends after the thermal word leaves the list and burst
                            // untouched. Otherwise the list count must be complete, because the
                            // helper fails on a partial count instead of treating it as a clean
                            // end.
                            if (currIndex == __indexLimit)
                            {
                                __status = true;
                            }
                            else if (!__UnpackHelper1(__wireBytes, ref currIndex, __indexLimit,
                                         perChannelIndicators))
                            {
                                __status = false;
                            }
                            else if (currIndex + 4 > __indexLimit)
                            {
                                __status = currIndex == __indexLimit;
                            }
                            else
                            {
                                ampBurst = (uint)__wireBytes[currIndex] << 24
                                           | (uint)__wireBytes[currIndex + 1] << 16
                                           | (uint)__wireBytes[currIndex + 2] << 8
                                           | __wireBytes[currIndex + 3];
                                currIndex += 4;
                            }
                        }
                    }
                }
            }
        }

        if (__status)
        {
            __index += structSize;
        }

        return __status;
    }

    /// <summary>
    /// Allocates exactly WireByteSize bytes and fills them from offset 0.
    /// </summary>
    public byte[] PackWireBytes()
    {
        var structSize = WireByteSize;

        var __destination = new byte[structSize];

        var __index = 0;

        PackWireBytes(__destination, ref __index, structSize);

        return __destination;
    }

    /// <summary>
    /// Writes at __index and advances it past the packed bytes; the caller must supply an array
    /// with WireByteSize bytes of room, or indexing throws IndexOutOfRangeException.
    /// </summary>
    public void PackWireBytes(byte[] __destination, ref int __index)
    {
        PackWireBytes(__destination, ref __index, WireByteSize);
    }

    /// <summary>
    /// Bools are written as a 32-bit word holding 0 or 1, and every multi-byte value is stored most
    /// significant byte first; the field order must match UnpackWireBytes exactly.
    /// </summary>
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
        __destination[__index++] = (byte)(__structSize >> 24);
        __destination[__index++] = (byte)(__structSize >> 16);
        __destination[__index++] = (byte)(__structSize >> 8);
        __destination[__index++] = (byte)__structSize;
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = (byte)(ampFault ? 1 : 0);
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = (byte)(ampWarning ? 1 : 0);
        __destination[__index++] = (byte)((int)ampThermalFault >> 24);
        __destination[__index++] = (byte)((int)ampThermalFault >> 16);
        __destination[__index++] = (byte)((int)ampThermalFault >> 8);
        __destination[__index++] = (byte)(int)ampThermalFault;
        // The list sits between the thermal word and the burst word, so a reader reaches the burst
        // only after walking every channel element.
        __PackHelper1(perChannelIndicators, __destination, ref __index);
        __destination[__index++] = (byte)(ampBurst >> 24);
        __destination[__index++] = (byte)(ampBurst >> 16);
        __destination[__index++] = (byte)(ampBurst >> 8);
        __destination[__index++] = (byte)ampBurst;
    }

    /// <summary>
    /// The thermal value is written by enum name, or as its number in a string when it is not a
    /// named member; Enum.Parse in FromJson accepts both forms.
    /// </summary>
    public JsonNode ToJson()
    {
        return new JsonObject
        {
            { "ampFault", ampFault },
            { "ampWarning", ampWarning },
            { "ampThermalFault", ampThermalFault.ToString() },
            { "perChannelIndicators", __ToJsonHelper1(perChannelIndicators) },
            { "ampBurst", ampBurst }
        };
    }

    /// <summary>
    /// Every key must be present. Channel elements are appended to the existing list, which is not
    /// cleared first, so calling this on a populated instance keeps the old entries ahead of the
    /// new ones.
    /// </summary>
    public void FromJson(JsonNode jvalue)
    {
        ampFault = (bool)jvalue["ampFault"]!;
        ampWarning = (bool)jvalue["ampWarning"]!;
        ampThermalFault = (AmpThermalFaultValue)Enum.Parse(typeof(AmpThermalFaultValue),
            jvalue["ampThermalFault"]!.ToString());
        __FromJsonHelper1(jvalue["perChannelIndicators"]!, perChannelIndicators);
        ampBurst = (uint)jvalue["ampBurst"]!;
    }

    private JsonNode __ToJsonHelper1(List<AmplifierChannelIndicatorsType> __member)
    {
        var __jarray = new JsonArray();
        foreach (var __item in __member)
        {
            __jarray.Add(__item.ToJson());
        }

        return __jarray;
    }

    private void __FromJsonHelper1(JsonNode jvalue, List<AmplifierChannelIndicatorsType> __l)
    {
        var __jarray = (JsonArray)jvalue;
        foreach (var __jnode in __jarray)
        {
            var __item = new AmplifierChannelIndicatorsType();
            __item.FromJson(__jnode!);
            __l.Add(__item);
        }
    }

    /// <summary>
    /// The argument is cast to this type, so passing another IBAWireStructMarshalingClass throws
    /// InvalidCastException; lists compare element by element in order.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if (__otherObj == null)
        {
            return false;
        }

        var other = (AmplifierIndicatorsType)__otherObj;
        if (ampFault != other.ampFault)
        {
            return false;
        }

        if (ampWarning != other.ampWarning)
        {
            return false;
        }

        if (ampThermalFault != other.ampThermalFault)
        {
            return false;
        }

        if (!__CompareHelper1(perChannelIndicators, other.perChannelIndicators))
        {
            return false;
        }

        if (ampBurst != other.ampBurst)
        {
            return false;
        }

        return true;
    }


    /// <summary>
    /// Reads a big-endian element count, then unpacks that many channel structs in sequence,
    /// appending each to the list as it succeeds. It fails if fewer than 4 bytes remain for the
    /// count, if the struct ends before all counted elements are read, or if any element fails.
    /// Elements added before a failure stay in the list.
    /// </summary>
    private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit,
        List<AmplifierChannelIndicatorsType> __sequenceList)
    {
        if (__currentIndex + 4 <= __indexLimit)
        {
            var elementCount = (uint)__wireBytes[__currentIndex] << 24
                               | (uint)__wireBytes[__currentIndex + 1] << 16
                               | (uint)__wireBytes[__currentIndex + 2] << 8
                               | __wireBytes[__currentIndex + 3];
            __currentIndex += 4;
            // seqIndex is compared against a uint count, so both are widened to long and a count
            // above int.MaxValue does not wrap.
            for (var seqIndex = 0; seqIndex < elementCount; seqIndex++)
            {
                var __item = new AmplifierChannelIndicatorsType();
                // Reaching the limit with elements still owed means the count claimed more
                // elements than the struct holds.
                if (__currentIndex == __indexLimit)
                {
                    return false;
                }

                if (!__item.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                {
                    return false;
                }

                __sequenceList.Add(__item);
            }

            return true;
        }

        return false;
    }

    /// <summary>
    /// Writes the element count as a big-endian word, then packs each element in list order.
    /// </summary>
    private void __PackHelper1(List<AmplifierChannelIndicatorsType> __member, byte[] __destination,
        ref int __index)
    {
        var numItems = __member.Count;
        __destination[__index++] = (byte)(numItems >> 24);
        __destination[__index++] = (byte)(numItems >> 16);
        __destination[__index++] = (byte)(numItems >> 8);
        __destination[__index++] = (byte)numItems;
        foreach (var __item in __member)
        {
            __item.PackWireBytes(__destination, ref __index);
        }
    }

    /// <summary>
    /// Returns true only when both sequences run out together and every pair matches by
    /// ValueEquals; a length difference on either side returns false.
    /// </summary>
    private bool __CompareHelper1(IEnumerable<AmplifierChannelIndicatorsType> __item1,
        IEnumerable<AmplifierChannelIndicatorsType> __item2)
    {
        using var __itemEnum = __item1.GetEnumerator();
        using var __otherItemEnum = __item2.GetEnumerator();

        while (__itemEnum.MoveNext())
        {
            if (!__otherItemEnum.MoveNext())
            {
                return false;
            }

            if (!__itemEnum.Current.ValueEquals(__otherItemEnum.Current))
            {
                return false;
            }
        }

        return !__otherItemEnum.MoveNext();
    }
}
