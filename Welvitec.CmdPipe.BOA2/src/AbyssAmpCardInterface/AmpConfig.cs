/*
 * Holds a version and a list of AmpModel entries, and converts them to and from a length-prefixed
 * big-endian wire record and a JSON object. The record holds the 4-byte total length, the version
 * and a 4-byte model count. Each model follows, packed by its own PackWireBytes, so WireByteSize
 * sums the models' sizes. UnpackWireBytes reads within the declared length and passes each model
 * the shared index. ValueEquals compares the version and then the models pairwise through
 * AmpModel.ValueEquals.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.AbyssAmpCardInterface
{
sealed public class AmpConfig : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
    uint version;
    readonly List<AmpModel> models;
    public AmpConfig()
    {
        version = 0;
        models = new List<AmpModel>();
    }

    #region Public Properties
    public uint Version { get => version; set => version = value; }
    /// <summary>
    /// The list itself is exposed, so callers add or remove models in place.
    /// </summary>
    public List<AmpModel> Models { get => models; }

    #endregion

    #region IBAWireStructMarshalingClass Implementation

    /// <summary>
    /// The 8 bytes cover the length prefix and version, and the helper adds the 4-byte count and
    /// each model's own size; two 20-byte models give 8 + 4 + 40 = 52.
    /// </summary>
    public int WireByteSize { get => 8 + __MemberSizeHelper1(models); }

    public bool SizeIsConstant { get => false; }

    public Type ValueType()
    {
        return typeof(AmpConfig);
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
        bool __unpackResult = __currentIndex + 4 <= __indexLimit;
        if (__unpackResult)
        {
            // Read as a signed int, a prefix whose top byte is 0x80 or more becomes negative and
            // fails the check below.
            __structSize = __wireBytes[__currentIndex + 0] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3] << 0;
            __currentIndex += 4;
            // The length includes its own 4 bytes and must fit within the caller's limit, and
            // reads after this stay inside the record.
            if (__structSize > 4 && __index + __structSize <= __indexLimit)
            {
                __indexLimit = __index + __structSize;
                if (__currentIndex + 4 > __indexLimit)
                {
                    // Ending exactly at the record boundary keeps the current version and models;
                    // a partial field fails.
                    __unpackResult = (__currentIndex == __indexLimit);
                }
                else
                {
                    version = (uint)__wireBytes[__currentIndex + 0] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 | (uint)__wireBytes[__currentIndex + 2] << 8 | (uint)__wireBytes[__currentIndex + 3] << 0;
                    __currentIndex += 4;
                    // A record that ends after the version leaves the models list untouched.
                    if (__currentIndex == __indexLimit)
                    {
                        __unpackResult = true;
                    }
                    else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, models))
                    {
                        __unpackResult = false;
                    }
                }
            }
            else
            {
                __unpackResult = false;
            }
        }
        if (__unpackResult)
        {
            // Moves past the declared length, skipping any trailing bytes. On failure the index is
            // unchanged, though the version and any models already read stay updated.
            __index = __index + __structSize;
        }
        return __unpackResult;
    }

    public byte[] PackWireBytes()
    {
        int size = WireByteSize;
        byte[] __result = new byte[size];
        int __index = 0;
        PackWireBytes(__result, ref __index, size);
        return __result;
    }

    /// <summary>
    /// The destination needs WireByteSize free bytes from the index, and the index ends after the
    /// last model.
    /// </summary>
    public void PackWireBytes(byte[] __destination, ref int __index)
    {
        PackWireBytes(__destination, ref __index, WireByteSize);
    }

    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
        __destination[__index++] = (byte)((__structSize >> 24) & 0xff);
        __destination[__index++] = (byte)((__structSize >> 16) & 0xff);
        __destination[__index++] = (byte)((__structSize >> 8) & 0xff);
        __destination[__index++] = (byte)((__structSize >> 0) & 0xff);
        __destination[__index++] = (byte)((version >> 24) & 0xff);
        __destination[__index++] = (byte)((version >> 16) & 0xff);
        __destination[__index++] = (byte)((version >> 8) & 0xff);
        __destination[__index++] = (byte)((version >> 0) & 0xff);
        __PackHelper1(models, __destination, ref __index);
    }
    #endregion

    #region IBAJsonClass Implementation
    public JsonNode ToJson()
    {
        return new JsonObject
        {
            ["version"] = version,
            ["models"] = __ToJsonHelper1(models)
        };
    }

    public void FromJson(JsonNode jvalue)
    {
        version = (uint)jvalue["version"];
        // Parsed models are appended to the list without clearing it first.
        __FromJsonHelper1(jvalue["models"],models);
    }

    private JsonNode __ToJsonHelper1(List<AmpModel> __member)
    {
        var __sequenceNode = new JsonArray
                {
                };
        foreach (var item in __member)
        {
            __sequenceNode.Add(item.ToJson());
        }
        return __sequenceNode;
    }

    private void __FromJsonHelper1(JsonNode jvalue, List<AmpModel> __l)
    {
        foreach (var item in (JsonArray)jvalue)
        {
            var __itemVal = new AmpModel();
            __itemVal.FromJson(item);
            __l.Add(__itemVal);
        }
    }

    #endregion

    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if (__otherObj == null)
        {
            return false;
        }
        // A different wire class makes the cast throw InvalidCastException, while null returns
        // false.
        var __otherData = (AmpConfig)__otherObj;
        if (version != __otherData.version)
        {
            return false;
        }
        if (!__CompareHelper1(models, __otherData.models))
        {
            return false;
        }
        return true;
    }

    private int __MemberSizeHelper1(List<AmpModel> __member)
    {
        // Starts at 4 for the count prefix that __PackHelper1 writes.
        var __size = 4;
        foreach (var item in __member)
        {
            __size += item.WireByteSize;
        }
        return __size;
    }

    private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<AmpModel> __sequenceList)
    {
        bool __status = true;
        if (__currentIndex + 4 <= __indexLimit)
        {
            // The list is not cleared first, so decoded models are appended after any already
            // present.
            var count = (uint)__wireBytes[__currentIndex + 0] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 | (uint)__wireBytes[__currentIndex + 2] << 8 | (uint)__wireBytes[__currentIndex + 3] << 0;
            __currentIndex += 4;
            for (int __i = 0; __i < count; __i++)
            {
                AmpModel __itemVal = new AmpModel();
                // Reaching the record end before the count is met fails, so a count larger than
                // the models present cannot succeed.
                if (__currentIndex == __indexLimit)
                {
                    __status = false;
                    break;
                }
                // The index is passed by ref so each model continues where the previous one ended,
                // bounded by this record's end. A model that fails is not added.
                if (!__itemVal.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                {
                    __status = false;
                    break;
                }
                __sequenceList.Add(__itemVal);
            }
            return __status;
        }
        return false;
    }

    private void __PackHelper1(List<AmpModel> __member, byte[] __destination, ref int __index)
    {
        var __itemCount = __member.Count;
        __destination[__index++] = (byte)((__itemCount >> 24) & 0xff);
        __destination[__index++] = (byte)((__itemCount >> 16) & 0xff);
        __destination[__index++] = (byte)((__itemCount >> 8) & 0xff);
        __destination[__index++] = (byte)((__itemCount >> 0) & 0xff);
        foreach (var item in __member)
        {
            item.PackWireBytes(__destination, ref __index);
        }
    }

    /// <summary>
    /// Both sequences must end together, and each pair is compared by value, not by reference.
    /// </summary>
    private bool __CompareHelper1(IEnumerable<AmpModel> __item1, IEnumerable<AmpModel> __item2)
    {
        using var __it1 = __item1.GetEnumerator();
        using var __it2 = __item2.GetEnumerator();
        while (__it1.MoveNext())
        {
            if (!__it2.MoveNext())
            {
                return false;
            }
            if (!__it1.Current.ValueEquals(__it2.Current))
            {
                return false;
            }
        }
        return !__it2.MoveNext();
    }
}
}
