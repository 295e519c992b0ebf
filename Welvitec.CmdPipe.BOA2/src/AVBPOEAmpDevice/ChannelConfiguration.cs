/*
 * Pairs a nested ChannelAttributes with a partition id, a buffer id and an in-use flag, and
 * converts the set to and from a fixed 40-byte big-endian wire layout and a JSON object. The
 * layout is a 4-byte size prefix that counts itself, then the nested attributes as their own
 * 24-byte prefixed block. Three 4-byte words follow for the two signed ids and the flag. The
 * nested instance is created once and owned here, and unpacking and FromJson overwrite it in place
 * rather than replacing it.
 */
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.AVBPOEAmpDevice;

public sealed class ChannelConfiguration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
    /// <summary>
    /// Readonly, so callers holding ChnlAttrs keep seeing the same instance after an unpack or
    /// FromJson.
    /// </summary>
    private readonly ChannelAttributes chnlAttrs;
    private int partitionId;
    private int bufId;
    private bool inUse;

    public ChannelConfiguration()
    {
        chnlAttrs = new ChannelAttributes();
        partitionId = 0;
        bufId = 0;
        inUse = false;
    }

    public ChannelAttributes ChnlAttrs => chnlAttrs;

    public int PartitionId
    {
        get => partitionId;
        set => partitionId = value;
    }

    public int BufId
    {
        get => bufId;
        set => bufId = value;
    }

    public bool InUse
    {
        get => inUse;
        set => inUse = value;
    }

    /// <summary>
    /// 4 for the prefix, 24 for the nested attributes and 12 for the three trailing words: 4 + 24 +
    /// 12 = 40. The nested size is added by hand, so a change to ChannelAttributes.WireByteSize
    /// must be reflected here.
    /// </summary>
    public int WireByteSize => 40;
    public bool SizeIsConstant => true;

    public Type ValueType()
    {
        return typeof(ChannelConfiguration);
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
    /// On success __index advances by the declared size, skipping any bytes beyond the known
    /// fields. On failure it is unchanged, though nested attributes or ids already read keep their
    /// new values.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
        var currIndex = __index;
        var structSize = 0;

        var __status = currIndex + 4 <= __indexLimit;
        if (__status)
        {
            // Signed read: a prefix with its top bit set comes out negative and fails the size
            // check.
            structSize = __wireBytes[currIndex] << 24
                         | __wireBytes[currIndex + 1] << 16
                         | __wireBytes[currIndex + 2] << 8
                         | __wireBytes[currIndex + 3];
            currIndex += 4;

            if (structSize <= 4 || __index + structSize > __indexLimit)
            {
                __status = false;
            }
            else
            {
                // Bounding reads by this struct's end keeps the nested unpack from reading past
                // it, even if the nested prefix claims more.
                __indexLimit = __index + structSize;
                if (currIndex == __indexLimit)
                {
                    __status = true;
                }
                else if (!chnlAttrs.UnpackWireBytes(__wireBytes, ref currIndex, __indexLimit))
                {
                    __status = false;
                }
                else if (currIndex + 4 > __indexLimit)
                {
                    __status = currIndex == __indexLimit;
                }
                else
                {
                    // Reached only after the nested struct has advanced currIndex by its own
                    // declared size; ids are signed big-endian, so FF FF FF FF reads as -1.
                    partitionId = __wireBytes[currIndex] << 24
                                  | __wireBytes[currIndex + 1] << 16
                                  | __wireBytes[currIndex + 2] << 8
                                  | __wireBytes[currIndex + 3];
                    currIndex += 4;

                    // Ending exactly before a word succeeds and keeps the remaining fields; for
                    // example, a size of 32 stops after the partition id with bufId and inUse
                    // unchanged.
                    if (currIndex + 4 > __indexLimit)
                    {
                        __status = currIndex == __indexLimit;
                    }
                    else
                    {
                        bufId = __wireBytes[currIndex] << 24
                                | __wireBytes[currIndex + 1] << 16
                                | __wireBytes[currIndex + 2] << 8
                                | __wireBytes[currIndex + 3];
                        currIndex += 4;

                        if (currIndex + 4 > __indexLimit)
                        {
                            __status = currIndex == __indexLimit;
                        }
                        else
                        {
                            // Any nonzero byte sets the flag.
                            inUse = !(__wireBytes[currIndex] == 0
                                      && __wireBytes[currIndex + 1] == 0
                                      && __wireBytes[currIndex + 2] == 0
                                      && __wireBytes[currIndex + 3] == 0);
                            currIndex += 4;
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
    /// Allocates the fixed 40 bytes and packs from offset 0.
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
    /// Writes 40 bytes at __index and advances it; the array needs that much room from __index.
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
        __destination[__index++] = (byte)__structSize;
        // The nested struct writes its own 24-byte size prefix and fields, advancing __index past
        // them.
        chnlAttrs.PackWireBytes(__destination, ref __index);
        __destination[__index++] = (byte)(partitionId >> 24);
        __destination[__index++] = (byte)(partitionId >> 16);
        __destination[__index++] = (byte)(partitionId >> 8);
        __destination[__index++] = (byte)partitionId;
        __destination[__index++] = (byte)(bufId >> 24);
        __destination[__index++] = (byte)(bufId >> 16);
        __destination[__index++] = (byte)(bufId >> 8);
        __destination[__index++] = (byte)bufId;
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = (byte)(inUse ? 1 : 0);
    }

    /// <summary>
    /// The attributes nest as their own JSON object under chnlAttrs.
    /// </summary>
    public JsonNode ToJson()
    {
        return new JsonObject
        {
            { "chnlAttrs", chnlAttrs.ToJson() },
            { "partitionId", partitionId },
            { "bufId", bufId },
            { "inUse", inUse }
        };
    }

    /// <summary>
    /// Every key must be present; the nested object is filled into the existing chnlAttrs instance.
    /// </summary>
    public void FromJson(JsonNode jvalue)
    {
        chnlAttrs.FromJson(jvalue["chnlAttrs"]!);
        partitionId = (int)jvalue["partitionId"]!;
        bufId = (int)jvalue["bufId"]!;
        inUse = (bool)jvalue["inUse"]!;
    }

    /// <summary>
    /// Casts the argument to ChannelConfiguration, so another type throws InvalidCastException; the
    /// nested attributes are compared first, including their NaN level rule.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if (__otherObj == null)
        {
            return false;
        }

        var other = (ChannelConfiguration)__otherObj;
        if (!chnlAttrs.ValueEquals(other.chnlAttrs))
        {
            return false;
        }

        if (partitionId != other.partitionId)
        {
            return false;
        }

        if (bufId != other.bufId)
        {
            return false;
        }

        if (inUse != other.inUse)
        {
            return false;
        }

        return true;
    }
}
