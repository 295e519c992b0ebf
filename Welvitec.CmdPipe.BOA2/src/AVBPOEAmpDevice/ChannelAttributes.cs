/*
 * Holds one amplifier channel's audio-on, mute, level, invert and load-impedance settings and
 * converts them to and from a fixed 24-byte big-endian wire layout and a JSON object. The layout
 * is a 4-byte size prefix that counts itself, followed by five 4-byte words in field order. Three
 * of the words are bools stored as 0 or 1, one is the level as an IEEE 754 single, and one is the
 * impedance as an integer. Unpacking reads the fields in the same order and accepts data that ends
 * cleanly between fields, leaving later fields at their previous values.
 */
using System.Text;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.AVBPOEAmpDevice;

public sealed class ChannelAttributes : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
    private bool audioOn;
    private bool mute;
    private float level;
    private bool invert;
    private LoadImpedanceValue loadImpedance;

    public ChannelAttributes()
    {
        audioOn = false;
        mute = false;
        level = 0;
        invert = false;
        loadImpedance = LoadImpedanceValue.LOAD_8_OHMS;
    }

    public bool AudioOn
    {
        get => audioOn;
        set => audioOn = value;
    }

    public bool Mute
    {
        get => mute;
        set => mute = value;
    }

    public float Level
    {
        get => level;
        set => level = value;
    }

    public bool Invert
    {
        get => invert;
        set => invert = value;
    }

    public LoadImpedanceValue LoadImpedance
    {
        get => loadImpedance;
        set => loadImpedance = value;
    }

    /// <summary>
    /// 4 bytes of size prefix plus five 4-byte words gives 24.
    /// </summary>
    public int WireByteSize => 24;
    public bool SizeIsConstant => true;

    public Type ValueType()
    {
        return typeof(ChannelAttributes);
    }

    public object AsValue()
    {
        return this;
    }

    /// <summary>
    /// Reads one struct from offset 0, bounded by the array length.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes)
    {
        var __index = 0;
        return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
    }

    /// <summary>
    /// On success __index advances by the declared size, so bytes beyond the five known words are
    /// skipped. On failure __index stays put, though fields already read keep their new values.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
        var currIndex = __index;
        var structSize = 0;

        var __status = currIndex + 4 <= __indexLimit;
        if (__status)
        {
            // A prefix with its top bit set gives a negative int, which the size check below
            // rejects.
            structSize = __wireBytes[currIndex] << 24
                         | __wireBytes[currIndex + 1] << 16
                         | __wireBytes[currIndex + 2] << 8
                         | __wireBytes[currIndex + 3];
            currIndex += 4;

            // A size of 4 or less holds no field, and a size running past __indexLimit fails;
            // otherwise reads are bounded by this struct's declared end.
            if (structSize <= 4 || __index + structSize > __indexLimit)
            {
                __status = false;
            }
            else
            {
                __indexLimit = __index + structSize;
                // A size of 12 reads audioOn and mute and then succeeds at the end boundary,
                // leaving level, invert and impedance unchanged. A size of 14 fails because the
                // level word is cut short.
                if (currIndex + 4 > __indexLimit)
                {
                    __status = currIndex == __indexLimit;
                }
                else
                {
                    // Any nonzero byte makes the flag true.
                    audioOn = !(__wireBytes[currIndex] == 0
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
                        mute = !(__wireBytes[currIndex] == 0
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
                            // The wire holds the float most significant byte first, and the bytes
                            // are reversed into BitConverter's order, so on a little-endian host
                            // 3F 80 00 00 decodes as 1.0.
                            var tempLevel = new byte[4];
                            tempLevel[0] = __wireBytes[currIndex + 3];
                            tempLevel[1] = __wireBytes[currIndex + 2];
                            tempLevel[2] = __wireBytes[currIndex + 1];
                            tempLevel[3] = __wireBytes[currIndex];
                            level = BitConverter.ToSingle(tempLevel, 0);
                            currIndex += 4;

                            if (currIndex + 4 > __indexLimit)
                            {
                                __status = currIndex == __indexLimit;
                            }
                            else
                            {
                                invert = !(__wireBytes[currIndex] == 0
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
                                    // Cast without a range check, so unknown impedance codes are
                                    // kept as numbers.
                                    loadImpedance =
                                        (LoadImpedanceValue)(__wireBytes[currIndex] << 24
                                                             | __wireBytes[currIndex + 1] << 16
                                                             | __wireBytes[currIndex + 2] << 8
                                                             | __wireBytes[currIndex + 3]);
                                    currIndex += 4;
                                }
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
    /// Allocates the fixed 24 bytes and packs from offset 0.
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
    /// Writes 24 bytes at __index and advances it; the caller must leave that much room, or
    /// indexing throws IndexOutOfRangeException.
    /// </summary>
    public void PackWireBytes(byte[] __destination, ref int __index)
    {
        PackWireBytes(__destination, ref __index, WireByteSize);
    }

    /// <summary>
    /// Field order and widths here must stay in step with UnpackWireBytes and with WireByteSize,
    /// since the prefix written is the size passed in.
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
        __destination[__index++] = (byte)(audioOn ? 1 : 0);
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = (byte)(mute ? 1 : 0);
        // BitConverter gives host byte order, so writing index 3 first puts the most significant
        // byte first on a little-endian host, mirroring the reversal in UnpackWireBytes.
        var tempLevel = BitConverter.GetBytes(level);
        __destination[__index++] = tempLevel[3];
        __destination[__index++] = tempLevel[2];
        __destination[__index++] = tempLevel[1];
        __destination[__index++] = tempLevel[0];
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = (byte)(invert ? 1 : 0);
        __destination[__index++] = (byte)((int)loadImpedance >> 24);
        __destination[__index++] = (byte)((int)loadImpedance >> 16);
        __destination[__index++] = (byte)((int)loadImpedance >> 8);
        __destination[__index++] = (byte)(int)loadImpedance;
    }

    /// <summary>
    /// Level is written as a JSON number, and the impedance by enum name, or as a numeric string
    /// for an unnamed value.
    /// </summary>
    public JsonNode ToJson()
    {
        return new JsonObject
        {
            { "audioOn", audioOn },
            { "mute", mute },
            { "level", level },
            { "invert", invert },
            { "loadImpedance", loadImpedance.ToString() }
        };
    }

    /// <summary>
    /// Every key must be present; Enum.Parse matches the impedance name case-sensitively and throws
    /// on an unknown name.
    /// </summary>
    public void FromJson(JsonNode jvalue)
    {
        audioOn = (bool)jvalue["audioOn"]!;
        mute = (bool)jvalue["mute"]!;
        level = (float)(float)jvalue["level"]!;
        invert = (bool)jvalue["invert"]!;
        loadImpedance = (LoadImpedanceValue)Enum.Parse(typeof(LoadImpedanceValue),
            jvalue["loadImpedance"]!.ToString());
    }

    /// <summary>
    /// Casts the argument to ChannelAttributes, so another type throws InvalidCastException. Level
    /// is compared with !=, so a NaN level never equals anything, not even an identical copy, while
    /// 0.0 and -0.0 compare equal.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if (__otherObj == null)
        {
            return false;
        }

        var other = (ChannelAttributes)__otherObj;
        if (audioOn != other.audioOn)
        {
            return false;
        }

        if (mute != other.mute)
        {
            return false;
        }

        if (level != other.level)
        {
            return false;
        }

        if (invert != other.invert)
        {
            return false;
        }

        if (loadImpedance != other.loadImpedance)
        {
            return false;
        }

        return true;
    }
}
