using System;
using System.Collections.Generic;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.ClassCode;
using IBAJsonClass = Welvitec.CmdPipe.BOA2.IBAJsonClass;
using IBAObjectClass = Welvitec.CmdPipe.BOA2.IBAObjectClass;
using IBAWireStructMarshalingClass = Welvitec.CmdPipe.BOA2.IBAWireStructMarshalingClass;
using JsonNode = System.Text.Json.Nodes.JsonNode;
using JsonObject = System.Text.Json.Nodes.JsonObject;
using JsonNodeOptions = System.Text.Json.Nodes.JsonNodeOptions;
using JsonArray = System.Text.Json.Nodes.JsonArray;
using JsonElement = System.Text.Json.JsonElement;
using JsonValueKind = System.Text.Json.JsonValueKind;
using Welvitec.CmdPipe.BOA2.UberFilterInterface;

namespace Welvitec.CmdPipe.BOA2.PagingStationInterface
{

/// <summary>
/// KneeInfo -- Kneepoint characteristics for compressor/expander.
///
/// This structure is held by the knee member of PagingCompressor.
///
/// thresholddBu is the input signal threshold in dBu where the attack characteristics begin to exhibit ratio
/// characteristics. Valid range is -120.0 - 0.0 dBu.
///
/// ratio is the amount of output compression that should occur for a given input signal level. This ratio is a
/// time-based average. Valid range is 1.0 - 100.0.
///
/// softness is the characteristic of the knees where 0 is a "hard" knee (charateristics automatically switch from
/// pass-thru to ratio), and 100.0 is a "soft" knee (zero crossing smoothly switches from pass-thru characteristics to
/// ratio characteristics). Valid range is 0.0 - 100.0.
/// </summary>

public sealed class KneeInfo : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
    /// <summary>
    /// Wire order is thresholddBu, ratio, softness, each a 4-byte big-endian float after a 4-byte
    /// size prefix, so 4 + 3 * 4 = 16 bytes. Reordering these fields changes the packed layout and
    /// the unpack order.
    /// </summary>
    private float thresholddBu;
    private float ratio;
    private float softness;

    public KneeInfo()
    {
        thresholddBu = 0;
        ratio = 0;
        softness = 0;
    }

    /// <summary>
    /// thresholddBu is the signal level at which the downstream block begins to lower the level of the input
    /// signal.
    /// </summary>

    public float ThresholddBu
    {
        get => thresholddBu;
        set => thresholddBu = value;
    }

    /// <summary>
    /// ratio is the inverse amount by which the signal is made to fit within the range between 0 dB down to threshold
    /// dB.
    /// </summary>

    public float Ratio
    {
        get => ratio;
        set => ratio = value;
    }

    /// <summary>
    /// softness is how gradually or abruptly the attack is effected when going from no effect components to the
    /// ratio.
    /// </summary>

    public float Softness
    {
        get => softness;
        set => softness = value;
    }

    /// <summary>
    /// Must equal the 4-byte size prefix plus three 4-byte floats. PagingCompressor counts these 16
    /// bytes in its own 32, so changing this changes that size too.
    /// </summary>
    public int WireByteSize => 16;

    public bool SizeIsConstant => true;

    public Type ValueType()
    {
        return typeof(KneeInfo);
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
    /// Reads a size-prefixed struct starting at __index. On success __index advances by the size
    /// read from the prefix, not by the bytes consumed, so an unknown trailing field in a longer
    /// record is skipped. On failure __index is left unchanged.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
        int __currentIndex = __index;
        int __structSize = 0;
        bool __isValidStruct = true;

        if (__currentIndex + 4 <= __indexLimit)
        {
            __structSize = (Int32)__wireBytes[__currentIndex] << 24 | (Int32)__wireBytes[__currentIndex + 1] << 16 | (Int32)__wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3];
            __currentIndex += 4;

            // The prefix counts itself, so a size of 4 or less cannot hold any field and is
            // rejected. The record must also fit before the caller's limit. For example, with
            // __index = 10 and limit 30, a size of 16 passes, but a size of 24 would need a limit
            // of 34 and fails.
            if (__structSize > 4 && __index + __structSize <= __indexLimit)
            {
                // From here on the limit is this record's own end, so a field read can never run
                // into the bytes that follow it in the buffer.
                __indexLimit = __index + __structSize;

                if (__currentIndex + 4 > __indexLimit)
                {
                    // A record that ends exactly on a field boundary is valid, and the fields not
                    // read keep their current values. A partial field, where 1 to 3 bytes remain,
                    // makes the record invalid.
                    __isValidStruct = __currentIndex == __indexLimit;
                }
                else
                {
                    // Bytes are reversed before BitConverter, which reads in machine order. This
                    // assumes a little-endian host, and the packing side makes the same
                    // assumption.
                    thresholddBu = BitConverter.ToSingle(new[] { __wireBytes[__currentIndex + 3], __wireBytes[__currentIndex + 2], __wireBytes[__currentIndex + 1], __wireBytes[__currentIndex] }, 0);
                    __currentIndex += 4;

                    if (__currentIndex + 4 > __indexLimit)
                    {
                        __isValidStruct = __currentIndex == __indexLimit;
                    }
                    else
                    {
                        ratio = BitConverter.ToSingle(new[] { __wireBytes[__currentIndex + 3], __wireBytes[__currentIndex + 2], __wireBytes[__currentIndex + 1], __wireBytes[__currentIndex] }, 0);
                        __currentIndex += 4;

                        if (__currentIndex + 4 > __indexLimit)
                        {
                            __isValidStruct = __currentIndex == __indexLimit;
                        }
                        else
                        {
                            softness = BitConverter.ToSingle(new[] { __wireBytes[__currentIndex + 3], __wireBytes[__currentIndex + 2], __wireBytes[__currentIndex + 1], __wireBytes[__currentIndex] }, 0);
                            __currentIndex += 4;
                        }
                    }
                }
            }
            else
            {
                __isValidStruct = false;
            }
        }
        else
        {
            __isValidStruct = false;
        }

        if (__isValidStruct)
        {
            __index = __index + __structSize;
        }

        return __isValidStruct;
    }

    public byte[] PackWireBytes()
    {
        int __structSize = WireByteSize;
        byte[] __destination = new byte[__structSize];
        int __index = 0;
        PackWireBytes(__destination, ref __index, __structSize);
        return __destination;
    }

    public void PackWireBytes(byte[] __destination, ref int __index)
    {
        PackWireBytes(__destination, ref __index, WireByteSize);
    }

    /// <summary>
    /// The caller must supply at least __structSize bytes from __index on. No bounds check is made
    /// here, so a short buffer throws IndexOutOfRangeException partway through writing.
    /// </summary>
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
        __destination[__index++] = (byte)(__structSize >> 24);
        __destination[__index++] = (byte)(__structSize >> 16);
        __destination[__index++] = (byte)(__structSize >> 8);
        __destination[__index++] = (byte)__structSize;

        byte[] __wireBytes = BitConverter.GetBytes(thresholddBu);
        __destination[__index++] = __wireBytes[3];
        __destination[__index++] = __wireBytes[2];
        __destination[__index++] = __wireBytes[1];
        __destination[__index++] = __wireBytes[0];

        __wireBytes = BitConverter.GetBytes(ratio);
        __destination[__index++] = __wireBytes[3];
        __destination[__index++] = __wireBytes[2];
        __destination[__index++] = __wireBytes[1];
        __destination[__index++] = __wireBytes[0];

        __wireBytes = BitConverter.GetBytes(softness);
        __destination[__index++] = __wireBytes[3];
        __destination[__index++] = __wireBytes[2];
        __destination[__index++] = __wireBytes[1];
        __destination[__index++] = __wireBytes[0];
    }

    public JsonNode ToJson()
    {
        JsonObject obj = new JsonObject
        {
            ["thresholddBu"] = thresholddBu,
            ["ratio"] = ratio,
            ["softness"] = softness
        };
        return obj;
    }

    public void FromJson(JsonNode jvalue)
    {
        // Each explicit cast throws when the key is missing or the value is not a number. A
        // failure can leave earlier fields already overwritten.
        thresholddBu = (float) jvalue["thresholddBu"];
        ratio = (float) jvalue["ratio"];
        softness = (float) jvalue["softness"];
    }

    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if (__otherObj == null)
        {
            return false;
        }

        // The cast throws InvalidCastException when __otherObj is another marshaling type. The
        // float != compare treats NaN as unequal to itself, so a NaN field never compares equal.
        KneeInfo __compareTo = (KneeInfo) __otherObj;

        if (thresholddBu != __compareTo.thresholddBu)
        {
            return false;
        }

        if (ratio != __compareTo.ratio)
        {
            return false;
        }

        if (softness != __compareTo.softness)
        {
            return false;
        }

        return true;
    }
}

/// <summary>
/// PagingCompressor -- Compressor parameters for mic paging sources
///
/// This structure is selected by the PagingStation micCompressor and playbackCompressor attributes
///
/// attackTime is the length of time it takes for the compressor to being reducing the output level after the input
/// level exceeds the threshold. From an analog perspective, this corresponds with how quickly and how accurately the
/// compressor can track the changes in input signal levels. Valid range is 0.0 - 1500.0 ms.
///
/// releaseTime is the length of time for the compessor to return to unity gain after the input level is below the
/// threshold. Valid range is 10.0 - 3000.0 ms.
/// </summary>

public sealed class PagingCompressor : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
    /// <summary>
    /// Wire order is bypass (4 bytes), attackTime, releaseTime, then the nested knee record with
    /// its own size prefix: 4 + 4 + 4 + 4 + 16 = 32.
    /// </summary>
    private bool bypass;
    private float attackTime;
    private float releaseTime;
    /// <summary>
    /// Readonly and created once: FromJson and UnpackWireBytes fill this instance in place, and the
    /// Knee getter hands out that same object.
    /// </summary>
    private readonly KneeInfo knee;

    public PagingCompressor()
    {
        bypass = false;
        attackTime = 0;
        releaseTime = 0;
        knee = new KneeInfo();
    }

    /// <summary>
    /// bypass enables/disables compressor processing.
    /// </summary>

    public bool Bypass
    {
        get => bypass;
        set => bypass = value;
    }

    /// <summary>
    /// attackTime is the length of time it takes for the compressor to being reducing the output level after the
    /// input level exceeds the threshold. From an analog perspective, this corresponds with how quickly and how
    /// accurately the compressor can track the changes in input signal levels.
    /// </summary>

    public float AttackTime
    {
        get => attackTime;
        set => attackTime = value;
    }

    /// <summary>
    /// releaseTime is the length of time the compressor will count a below threshold level before returning to unity
    /// gain.
    /// </summary>

    public float ReleaseTime
    {
        get => releaseTime;
        set => releaseTime = value;
    }

    public KneeInfo Knee => knee;

    /// <summary>
    /// Assumes KneeInfo.WireByteSize is 16. If the knee grows, this total must grow with it.
    /// </summary>
    public int WireByteSize => 32;

    public bool SizeIsConstant => true;

    public Type ValueType()
    {
        return typeof(PagingCompressor);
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

    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
        int __currentIndex = __index;
        int __structSize = 0;
        bool __isValidStruct = true;

        if (__currentIndex + 4 <= __indexLimit)
        {
            __structSize = (Int32)__wireBytes[__currentIndex] << 24 | (Int32)__wireBytes[__currentIndex + 1] << 16 | (Int32)__wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3];
            __currentIndex += 4;

            if (__structSize > 4 && __index + __structSize <= __indexLimit)
            {
                __indexLimit = __index + __structSize;

                if (__currentIndex + 4 > __indexLimit)
                {
                    __isValidStruct = __currentIndex == __indexLimit;
                }
                else
                {
                    // Any nonzero byte in the 4-byte field reads as true, while packing writes
                    // only 0 or 1 in the last byte.
                    bypass = __wireBytes[__currentIndex + 0] != 0 || __wireBytes[__currentIndex + 1] != 0 || __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0;
                    __currentIndex += 4;

                    if (__currentIndex + 4 > __indexLimit)
                    {
                        __isValidStruct = __currentIndex == __indexLimit;
                    }
                    else
                    {
                        attackTime = BitConverter.ToSingle(new[] { __wireBytes[__currentIndex + 3], __wireBytes[__currentIndex + 2], __wireBytes[__currentIndex + 1], __wireBytes[__currentIndex] }, 0);
                        __currentIndex += 4;

                        if (__currentIndex + 4 > __indexLimit)
                        {
                            __isValidStruct = __currentIndex == __indexLimit;
                        }
                        else
                        {
                            releaseTime = BitConverter.ToSingle(new[] { __wireBytes[__currentIndex + 3], __wireBytes[__currentIndex + 2], __wireBytes[__currentIndex + 1], __wireBytes[__currentIndex] }, 0);
                            __currentIndex += 4;

                            // A record that ends right after releaseTime is accepted and leaves
                            // knee unchanged. Otherwise the knee is read against this record's
                            // limit, so a knee size prefix larger than the remaining space fails
                            // the whole record.
                            if (__currentIndex == __indexLimit)
                            {
                                __isValidStruct = true;
                            }
                            else if (!knee.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                            {
                                __isValidStruct = false;
                            }
                        }
                    }
                }
            }
            else
            {
                __isValidStruct = false;
            }
        }
        else
        {
            __isValidStruct = false;
        }

        if (__isValidStruct)
        {
            __index = __index + __structSize;
        }

        return __isValidStruct;
    }

    public byte[] PackWireBytes()
    {
        int __structSize = WireByteSize;
        byte[] __destination = new byte[__structSize];
        int __index = 0;
        PackWireBytes(__destination, ref __index, __structSize);
        return __destination;
    }

    public void PackWireBytes(byte[] __destination, ref int __index)
    {
        PackWireBytes(__destination, ref __index, WireByteSize);
    }

    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
        __destination[__index++] = (byte)(__structSize >> 24);
        __destination[__index++] = (byte)(__structSize >> 16);
        __destination[__index++] = (byte)(__structSize >> 8);
        __destination[__index++] = (byte)__structSize;

        // Bypass is written as a big-endian 32-bit 0 or 1.
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = (byte)(bypass ? 1 : 0);
        byte[] __wireBytes = BitConverter.GetBytes(attackTime);
        __destination[__index++] = __wireBytes[3];
        __destination[__index++] = __wireBytes[2];
        __destination[__index++] = __wireBytes[1];
        __destination[__index++] = __wireBytes[0];

        __wireBytes = BitConverter.GetBytes(releaseTime);
        __destination[__index++] = __wireBytes[3];
        __destination[__index++] = __wireBytes[2];
        __destination[__index++] = __wireBytes[1];
        __destination[__index++] = __wireBytes[0];

        // Writes the knee's own 16-byte prefixed record directly after releaseTime.
        knee.PackWireBytes(__destination, ref __index);
    }

    public JsonNode ToJson()
    {
        JsonObject obj = new JsonObject
        {
            ["bypass"] = bypass,
            ["attackTime"] = attackTime,
            ["releaseTime"] = releaseTime,
            ["knee"] = knee.ToJson()
        };
        return obj;
    }

    public void FromJson(JsonNode jvalue)
    {
        bypass = (bool) jvalue["bypass"];
        attackTime = (float) jvalue["attackTime"];
        releaseTime = (float) jvalue["releaseTime"];
        // Throws if the "knee" key is missing, because the null node is indexed inside
        // KneeInfo.FromJson.
        knee.FromJson(jvalue["knee"]);
    }

    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if (__otherObj == null)
        {
            return false;
        }

        PagingCompressor __compareTo = (PagingCompressor) __otherObj;

        if (bypass != __compareTo.bypass)
        {
            return false;
        }

        if (attackTime != __compareTo.attackTime)
        {
            return false;
        }

        if (releaseTime != __compareTo.releaseTime)
        {
            return false;
        }

        if (!knee.ValueEquals(__compareTo.knee))
        {
            return false;
        }

        return true;
    }
}

/// <summary>
/// Attribute ids start at 32768 and are the keys into Attributes. Each entry repeats its id as the
/// first constructor argument, and the two must match.
/// </summary>
public class PagingStationBlock : Block
{
    public override DSPBlockType BlockType { get; } = DSPBlockType.PAGING_STATION;

    /// <summary>
    /// All attributes supported by this type of Block.
    /// </summary>

    public override System.Collections.Generic.Dictionary<Int32, AttributeInformation> Attributes { get; } = new()
    {
        { 32768, new AttributeInformation(32768, "k_config", typeof(Configuration), 0, true, true, false) },
        { 32769, new AttributeInformation(32769, "k_stationType", typeof(EnumAttribute<PagingDevice.StationType>), 0, true, false, false) },
        { 32770, new AttributeInformation(32770, "k_mediaType", typeof(EnumAttribute<PagingDevice.MediaType>), 0, true, false, false) },
        { 32771, new AttributeInformation(32771, "k_pageOutLevel", typeof(FloatAttribute), 0, true, true, true) },
        { 32772, new AttributeInformation(32772, "k_minPageOutLevel", typeof(FloatAttribute), 0, true, true, false) },
        { 32773, new AttributeInformation(32773, "k_maxPageOutLevel", typeof(FloatAttribute), 0, true, true, false) },
        { 32774, new AttributeInformation(32774, "k_pageOutLevelMinMax", typeof(LevelMinMax), 0, true, true, false) },
        { 32775, new AttributeInformation(32775, "k_micLevel", typeof(FloatAttribute), 0, true, true, true) },
        { 32776, new AttributeInformation(32776, "k_micMinLevel", typeof(FloatAttribute), 0, true, true, false) },
        { 32777, new AttributeInformation(32777, "k_micMaxLevel", typeof(FloatAttribute), 0, true, true, false) },
        { 32778, new AttributeInformation(32778, "k_playbackLevel", typeof(FloatAttribute), 0, true, true, true) },
        { 32779, new AttributeInformation(32779, "k_playbackMinLevel", typeof(FloatAttribute), 0, true, true, false) },
        { 32780, new AttributeInformation(32780, "k_playbackMaxLevel", typeof(FloatAttribute), 0, true, true, false) },
        { 32781, new AttributeInformation(32781, "k_peak", typeof(BoolAttribute), 0, true, false, true) },
        { 32782, new AttributeInformation(32782, "k_meters", typeof(PagingDevice.Meters), 0, true, false, true) },
        { 32783, new AttributeInformation(32783, "k_pageCodeAssignments", typeof(ListAttribute<UInt32Attribute>), 0, true, true, false) },
        { 32784, new AttributeInformation(32784, "k_pageActive", typeof(BoolAttribute), 0, true, false, true) },
        { 32785, new AttributeInformation(32785, "k_playPageCode", typeof(UInt32Attribute), 0, false, true, false) },
        { 32786, new AttributeInformation(32786, "k_microphoneEqBand", typeof(PerBandAttrs), 1, true, true, false) },
        { 32787, new AttributeInformation(32787, "k_numMicEqBands", typeof(UInt32Attribute), 0, true, false, false) },
        { 32788, new AttributeInformation(32788, "k_playbackEqBand", typeof(PerBandAttrs), 1, true, true, false) },
        { 32789, new AttributeInformation(32789, "k_numPlaybackEqBands", typeof(UInt32Attribute), 0, true, false, false) },
        { 32790, new AttributeInformation(32790, "k_micCompressor", typeof(PagingCompressor), 0, true, true, false) },
        { 32791, new AttributeInformation(32791, "k_playbackCompressor", typeof(PagingCompressor), 0, true, true, false) },
        { 32792, new AttributeInformation(32792, "k_micLevelMinMax", typeof(LevelMinMax), 0, true, true, false) },
        { 32793, new AttributeInformation(32793, "k_playbackLevelMinMax", typeof(LevelMinMax), 0, true, true, false) },
        { 32794, new AttributeInformation(32794, "k_compMeters", typeof(PagingDevice.CompMeters), 0, true, false, true) }
    };

    /// <summary>
    /// All services supported by this type of Block.
    /// </summary>

    public override System.Collections.Generic.Dictionary<Int32, ServiceInformation> Services { get; } = new();
}

}
