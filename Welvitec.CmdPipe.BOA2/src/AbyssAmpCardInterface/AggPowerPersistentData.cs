/*
 * Holds a version, a time value, a list of float power readings and an index into them, and
 * converts them to and from a big-endian wire record and a JSON object. The record starts with a
 * 4-byte length covering the whole record. Version, lasttime, a count-prefixed float list and
 * powerValuesIndex follow in that order. PackWireBytes sizes the record from WireByteSize, and
 * UnpackWireBytes reads it back within the declared length. Fields absent from the end of a
 * shorter record keep their current values, and bytes past the known fields are skipped.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.AbyssAmpCardInterface
{
sealed public class AggPowerPersistentData : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
    uint version;
    uint lasttime;
    readonly List<float> powerValues;
    uint powerValuesIndex;
    public AggPowerPersistentData()
    {
        version = 0;
        lasttime = 0;
        powerValues = new List<float>();
        powerValuesIndex = 0;
    }

    #region Public Properties
    public uint Version { get => version; set => version = value; }
    public uint Lasttime { get => lasttime; set => lasttime = value; }
    /// <summary>
    /// Exposes the list itself, not a copy, so callers edit the readings in place and WireByteSize
    /// follows the current count.
    /// </summary>
    public List<float> PowerValues { get => powerValues; }
    public uint PowerValuesIndex { get => powerValuesIndex; set => powerValuesIndex = value; }

    #endregion

    #region IBAWireStructMarshalingClass Implementation

    /// <summary>
    /// The 16 bytes cover the length prefix, version, lasttime and powerValuesIndex, and the 4 plus
    /// 4 per item cover the count and the floats; for 3 readings that is 16 + 4 + 12 = 32.
    /// </summary>
    public int WireByteSize { get => 16 +(4 + powerValues.Count * 4); }

    /// <summary>
    /// The size varies with the number of readings.
    /// </summary>
    public bool SizeIsConstant { get => false; }

    public Type ValueType()
    {
        return typeof(AggPowerPersistentData);
    }

    public object AsValue()
    {
        return this;
    }

    public bool UnpackWireBytes(byte[] __wireBytes)
    {
        int __index = 0;
        // Reads from the start of the array with the whole array as the limit; the advanced index
        // is discarded.
        return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
    }

    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
        int __currentIndex = __index;
        int __structSize = 0;
        // The 4-byte length prefix must fit, otherwise the method fails with the object unchanged.
        bool __unpackResult = __currentIndex + 4 <= __indexLimit;
        if (__unpackResult)
        {
            // The prefix is read big-endian as a signed int, so a value whose top byte is 0x80 or
            // more becomes negative and is rejected below.
            __structSize = __wireBytes[__currentIndex + 0] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3] << 0;
            __currentIndex += 4;
            // The length counts its own 4 bytes, so it must exceed 4, and the whole record must
            // fit within the caller's limit.
            if (__structSize > 4 && __index + __structSize <= __indexLimit)
            {
                // From here on, reads are bounded by the record's own end instead of the caller's
                // limit.
                __indexLimit = __index + __structSize;
                if (__currentIndex + 4 > __indexLimit)
                {
                    // Ending exactly at the record boundary means the later fields are absent and
                    // keep their current values; a partial field fails.
                    __unpackResult = (__currentIndex == __indexLimit);
                }
                else
                {
                    version = (uint)__wireBytes[__currentIndex + 0] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 | (uint)__wireBytes[__currentIndex + 2] << 8 | (uint)__wireBytes[__currentIndex + 3] << 0;
                    __currentIndex += 4;
                    if (__currentIndex + 4 > __indexLimit)
                    {
                        __unpackResult = (__currentIndex == __indexLimit);
                    }
                    else
                    {
                        lasttime = (uint)__wireBytes[__currentIndex + 0] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 | (uint)__wireBytes[__currentIndex + 2] << 8 | (uint)__wireBytes[__currentIndex + 3] << 0;
                        __currentIndex += 4;
                        // A record that ends after lasttime leaves powerValues and
                        // powerValuesIndex as they were.
                        if (__currentIndex == __indexLimit)
                        {
                            __unpackResult = true;
                        }
                        else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, powerValues))
                        {
                            __unpackResult = false;
                        }
                        else if (__currentIndex + 4 > __indexLimit)
                        {
                            __unpackResult = (__currentIndex == __indexLimit);
                        }
                        else
                        {
                            powerValuesIndex = (uint)__wireBytes[__currentIndex + 0] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 | (uint)__wireBytes[__currentIndex + 2] << 8 | (uint)__wireBytes[__currentIndex + 3] << 0;
                            __currentIndex += 4;
                        }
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
            // Advances by the declared length, not by what was read, so trailing bytes this reader
            // does not know are skipped. On failure the index stays put, though fields already
            // read keep their new values.
            __index = __index + __structSize;
        }
        return __unpackResult;
    }

    public byte[] PackWireBytes()
    {
        // The size is computed once and also written as the length prefix, so the buffer fits the
        // record exactly.
        int size = WireByteSize;
        byte[] __result = new byte[size];
        int __index = 0;
        PackWireBytes(__result, ref __index, size);
        return __result;
    }

    /// <summary>
    /// The destination must have WireByteSize bytes free from the index, and the index ends just
    /// after the record.
    /// </summary>
    public void PackWireBytes(byte[] __destination, ref int __index)
    {
        PackWireBytes(__destination, ref __index, WireByteSize);
    }

    /// <summary>
    /// Writes each integer most significant byte first, in the order UnpackWireBytes reads them.
    /// </summary>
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
        __destination[__index++] = (byte)((lasttime >> 24) & 0xff);
        __destination[__index++] = (byte)((lasttime >> 16) & 0xff);
        __destination[__index++] = (byte)((lasttime >> 8) & 0xff);
        __destination[__index++] = (byte)((lasttime >> 0) & 0xff);
        __PackHelper1(powerValues, __destination, ref __index);
        __destination[__index++] = (byte)((powerValuesIndex >> 24) & 0xff);
        __destination[__index++] = (byte)((powerValuesIndex >> 16) & 0xff);
        __destination[__index++] = (byte)((powerValuesIndex >> 8) & 0xff);
        __destination[__index++] = (byte)((powerValuesIndex >> 0) & 0xff);
    }
    #endregion

    #region IBAJsonClass Implementation
    public JsonNode ToJson()
    {
        return new JsonObject
        {
            ["version"] = version,
            ["lasttime"] = lasttime,
            ["powerValues"] = __ToJsonHelper1(powerValues),
            ["powerValuesIndex"] = powerValuesIndex
        };
    }

    public void FromJson(JsonNode jvalue)
    {
        version = (uint)jvalue["version"];
        lasttime = (uint)jvalue["lasttime"];
        // Items replace the existing list, so calling this on a populated object drops the old
        // readings.
        __FromJsonHelper1(jvalue["powerValues"], powerValues);
        powerValuesIndex = (uint)jvalue["powerValuesIndex"];
    }

    private JsonNode __ToJsonHelper1(List<float> __member)
    {
        var __sequenceNode = new JsonArray();
        foreach (var item in __member)
        {
            __sequenceNode.Add(item);
        }
        return __sequenceNode;
    }

    private void __FromJsonHelper1(JsonNode jvalue, List<float> __l)
    {
        __l.Clear();
        foreach (var item in (JsonArray)jvalue)
        {
          __l.Add((float)item);
        }
    }

    #endregion

    /// <summary>
    /// A different wire class makes the cast throw InvalidCastException. Readings compare with !=,
    /// so a NaN reading makes even an object unequal to itself.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if (__otherObj == null)
        {
            return false;
        }
        var __otherData = (AggPowerPersistentData)__otherObj;
        if (version != __otherData.version)
        {
            return false;
        }
        if (lasttime != __otherData.lasttime)
        {
            return false;
        }
        if (!__CompareHelper1(powerValues, __otherData.powerValues))
        {
            return false;
        }
        if (powerValuesIndex != __otherData.powerValuesIndex)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Replaces the contents of the list with the items read. The count is read as unsigned, and a count
    /// larger than the remaining bytes fails when the data runs out, not up front.
    /// </summary>
    private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<float> __sequenceList)
    {
        bool __status = true;
        if (__currentIndex + 4 <= __indexLimit)
        {
            // The count is read before the list is cleared, so a missing count leaves the old
            // readings intact. A failure after the clear leaves only the items read so far.
            var count = (uint)__wireBytes[__currentIndex + 0] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 | (uint)__wireBytes[__currentIndex + 2] << 8 | (uint)__wireBytes[__currentIndex + 3] << 0;
            __currentIndex += 4;
            __sequenceList.Clear();
            for (int __i = 0; __i < count; __i++)
            {
                if (__currentIndex + 4 > __indexLimit)
                {
                    __status = false;
                    break;
                }
                // The four bytes are reversed before BitConverter.ToSingle, undoing the order
                // written by __PackHelper1; on a little-endian host this turns the big-endian wire
                // float into native order.
                var __itemVal = BitConverter.ToSingle(new byte[] { __wireBytes[__currentIndex + 3], __wireBytes[__currentIndex + 2], __wireBytes[__currentIndex + 1], __wireBytes[__currentIndex + 0] }, 0);
                __currentIndex += 4;
                __sequenceList.Add(__itemVal);
            }
            return __status;
        }
        return false;
    }

    private void __PackHelper1(List<float> __member, byte[] __destination, ref int __index)
    {
        var __itemCount = __member.Count;
        __destination[__index++] = (byte)((__itemCount >> 24) & 0xff);
        __destination[__index++] = (byte)((__itemCount >> 16) & 0xff);
        __destination[__index++] = (byte)((__itemCount >> 8) & 0xff);
        __destination[__index++] = (byte)((__itemCount >> 0) & 0xff);
        foreach (var item in __member)
        {
            // GetBytes gives host byte order, and writing index 3 down to 0 puts the float on the
            // wire big-endian when the host is little-endian.
            var item_val_bytesRev = System.BitConverter.GetBytes(item);
            __destination[__index++] = item_val_bytesRev[3];
            __destination[__index++] = item_val_bytesRev[2];
            __destination[__index++] = item_val_bytesRev[1];
            __destination[__index++] = item_val_bytesRev[0];
        }
    }

    /// <summary>
    /// Pairs the sequences item by item and requires both to end together, so lists of different
    /// lengths are unequal.
    /// </summary>
    private bool __CompareHelper1(IEnumerable<float> __item1, IEnumerable<float> __item2)
    {
        using var __it1 = __item1.GetEnumerator();
        using var __it2 = __item2.GetEnumerator();
        while (__it1.MoveNext())
        {
            if (!__it2.MoveNext())
            {
                return false;
            }
            if (__it1.Current != __it2.Current)
            {
                return false;
            }
        }
        return !__it2.MoveNext();
    }
}
}
