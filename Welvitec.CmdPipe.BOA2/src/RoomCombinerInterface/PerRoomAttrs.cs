/*
 * Turns one room's settings into a big-endian, length-prefixed byte record and back, and into JSON
 * and back. The room's settings are three channel attribute groups, a group number, a label, a
 * source selection and a list of walls. Packing writes a 4-byte total size, then each field in a
 * fixed order: the nested PerChannelAttrs and WallAttrs records each write their own size header.
 * Unpacking reads the fields in that same order. It accepts a record that stops cleanly after any
 * field, in which case the later fields keep their current values. ValueEquals compares field by
 * field, and compares walls pairwise in list order.
 */
#pragma warning disable 0219 // warning CS0219: The variable '...' is assigned but never used
#pragma warning disable 8632 // warning CS8632: The annotation for nullable reference types should only be used in code within a '#nullable' annotations context.

using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2;
using Welvitec.CmdPipe.BOA2.MixerCommon;
using Welvitec.CmdPipe.BOA2.RoomCombinerInterface;
using Welvitec.CmdPipe.BOA2.T3Protocol;
using Welvitec.CmdPipe.BOA2.ClassCode;

namespace Welvitec.CmdPipe.BOA2.RoomCombinerInterface;

/// <summary>
/// Instances hold their nested objects for their whole life, so unpacking and FromJson fill
/// existing objects rather than replacing them.
/// </summary>
public sealed class PerRoomAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
    /// <summary>
    /// Created once in the constructor and never reassigned; the decoders write into these same
    /// instances.
    /// </summary>
    private readonly PerChannelAttrs inAttrs;
    private readonly PerChannelAttrs sourceAttrs;
    private readonly PerChannelAttrs outAttrs;
    private int group;
    private string label;
    private uint sourceSelection;
    /// <summary>
    /// Each entry is a fixed-size record, so the list's wire size is 4 bytes for the count plus 16
    /// bytes per wall.
    /// </summary>
    private readonly List<WallAttrs> walls;

    public PerRoomAttrs()
    {
        inAttrs = new PerChannelAttrs();
        sourceAttrs = new PerChannelAttrs();
        outAttrs = new PerChannelAttrs();
        group = 0;
        label = "";
        sourceSelection = 0;
        walls = new List<WallAttrs>();
    }

    public PerChannelAttrs InAttrs => inAttrs;
    public PerChannelAttrs SourceAttrs => sourceAttrs;
    public PerChannelAttrs OutAttrs => outAttrs;
    public int Group { get => group; set => group = value; }
    public string Label { get => label; set => label = value; }
    public uint SourceSelection { get => sourceSelection; set => sourceSelection = value; }
    public List<WallAttrs> Walls => walls;

    // --------------------------------------------------------------------
    //  Marshaling functions
    // --------------------------------------------------------------------

    public int WireByteSize =>
        4 +
        inAttrs.WireByteSize +
        sourceAttrs.WireByteSize +
        outAttrs.WireByteSize +
        sizeof(int) +
        sizeof(uint) + System.Text.Encoding.UTF8.GetBytes(label).Length + 1 +
        sizeof(uint) +
        (4 + walls.Count * (new WallAttrs()).WireByteSize);
    

    /// <summary>
    /// The wire size changes with the label's UTF-8 length and the wall count, so WireByteSize is
    /// recomputed on every read. For example, label "Hall" with two walls gives 4 + the three
    /// channel sizes + 4 + (4 + 4 + 1) + 4 + (4 + 2 * 16).
    /// </summary>
    public bool SizeIsConstant => false;

    // Define type of value to customized marshaling
    public System.Type ValueType()
    {
        return typeof(PerRoomAttrs);
    }


    // --------------------------------------------------------------------
    //  Interface impl
    // --------------------------------------------------------------------

    public object AsValue() => this;

    /// <summary>
    /// Decodes a record that starts at offset 0 and may use the whole array.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes)
    {
        var __index = 0;
        return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
    }

    /// <summary>
    /// Returns true and moves __index past the record only on success; on failure __index is
    /// unchanged, although fields read before the failing point have already been overwritten.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
        var __currentIndex = __index;
        var __structSize = 0;
        // At least the 4-byte size header must fit before the limit, otherwise decoding fails at
        // once.
        var __unpackedData = (__currentIndex + 4 <= __indexLimit);

        if (__unpackedData)
        {
            // Big-endian: the first byte is the most significant, so 00 00 00 2C reads as 44.
            __structSize = (__wireBytes[__currentIndex + 0] << 24) | (__wireBytes[__currentIndex + 1] << 16)
                        | (__wireBytes[__currentIndex + 2] << 8)  | (__wireBytes[__currentIndex + 3] << 0);
            __currentIndex += 4;

            // The size counts its own 4 header bytes, so a value of 4 or less cannot hold any
            // field, and a size that runs past the caller's limit is rejected.
            if ((__structSize <= 4) || (__index + __structSize > __indexLimit))
            {
                __unpackedData = false;
            }
            else
            {
                // From here on no nested decoder may read past this record's own end, even if the
                // buffer continues.
                __indexLimit = __index + __structSize;

                if(__currentIndex == __indexLimit)
                {
                    __unpackedData = true;
                }
                else if (!inAttrs.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                {
                    __unpackedData = false;
                }
                else if(__currentIndex == __indexLimit)
                {
                    __unpackedData = true;
                }
                else if (!sourceAttrs.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                {
                    __unpackedData = false;
                }
                else if(__currentIndex == __indexLimit)
                {
                    __unpackedData = true;
                }
                else if (!outAttrs.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                {
                    __unpackedData = false;
                }
                else if (__currentIndex + sizeof(int) > __indexLimit)
                {
                    // Fewer than 4 bytes left for the group is accepted only if nothing at all is
                    // left; a partial field fails.
                    __unpackedData = (__currentIndex == __indexLimit);
                }
                else
                {
                    // Bytes are combined as a signed int, so a first byte of 0x80 or higher yields
                    // a negative group.
                    group = (__wireBytes[__currentIndex + 0] << 24) | (__wireBytes[__currentIndex + 1] << 16)
                                | (__wireBytes[__currentIndex + 2] << 8)  | (__wireBytes[__currentIndex + 3] << 0);
                    __currentIndex += sizeof(int);

                    if (__currentIndex + sizeof(uint) > __indexLimit)
                    {
                        __unpackedData = (__currentIndex == __indexLimit);
                    }
                    else
                    {
                        // The string length counts the UTF-8 bytes plus one trailing zero byte.
                        var string_Size = (uint)(
                                (__wireBytes[__currentIndex + 0] << 24) | (__wireBytes[__currentIndex + 1] << 16)
                                | (__wireBytes[__currentIndex + 2] << 8)  | (__wireBytes[__currentIndex + 3] << 0)
                                );
                        __currentIndex += sizeof(uint);

                        // Compared as unsigned so that a huge length cannot wrap to a negative and
                        // pass the check.
                        if (string_Size > (uint)(__indexLimit - __currentIndex))
                        {
                            __unpackedData = false;
                        }
                        else
                        {
                            // A length of 0 or 1 yields an empty label; otherwise the trailing
                            // zero byte is left out of the decoded text.
                            if (string_Size > 1) {
                                this.label = System.Text.Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)string_Size - 1);
                            }
                            else {
                                this.label = "";
                            }
                            // Skips the whole declared length, zero byte included; with a length
                            // of 0 nothing is skipped.
                            __currentIndex += (int)string_Size;

                            if (__currentIndex + sizeof(uint) > __indexLimit)
                            {
                                __unpackedData = (__currentIndex == __indexLimit);
                            }
                            else
                            {
                                sourceSelection = (uint)(
                                        (__wireBytes[__currentIndex + 0] << 24) | (__wireBytes[__currentIndex + 1] << 16)
                                        | (__wireBytes[__currentIndex + 2] << 8)  | (__wireBytes[__currentIndex + 3] << 0)
                                );
                                __currentIndex += sizeof(uint);

                                // Ending right after the source selection is accepted and leaves
                                // the walls list untouched.
                                if(__currentIndex == __indexLimit)
                                {
                                    __unpackedData = true;
                                }
                                else if(!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, walls))
                                {
                                    __unpackedData = false;
                                }
                            }
                        }
                    }
                }
            }
        }

        if (__unpackedData)
        {
            // Advances by the declared size, not by the bytes actually read, so any extra bytes
            // inside the record are skipped.
            __index = __index + __structSize;
        }
        return __unpackedData;
    }

    public byte[] PackWireBytes()
    {
        // The array is sized exactly to WireByteSize, and the same value is written as the
        // record's size header.
        var __wireBytes = new byte[WireByteSize];
        var __index = 0;

        PackWireBytes(__wireBytes, ref __index, WireByteSize);

        return __wireBytes;
    }
    
    /// <summary>
    /// The caller must supply room for WireByteSize bytes from __index on; __index ends just past
    /// the record.
    /// </summary>
    public void PackWireBytes(byte[] __destination, ref int __index)
    {
        PackWireBytes(__destination, ref __index, WireByteSize);
    }

    /// <summary>
    /// Field order here must match the order UnpackWireBytes reads them in.
    /// </summary>
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
        __destination[__index++] = (byte)(__structSize >> 24);
        __destination[__index++] = (byte)(__structSize >> 16);
        __destination[__index++] = (byte)(__structSize >> 8);
        __destination[__index++] = (byte)__structSize;

        inAttrs.PackWireBytes(__destination, ref __index);
        
        sourceAttrs.PackWireBytes(__destination, ref __index);
        
        outAttrs.PackWireBytes(__destination, ref __index);
        
        __destination[__index++] = (byte)(group >> 24);
        __destination[__index++] = (byte)(group >> 16);
        __destination[__index++] = (byte)(group >> 8);
        __destination[__index++] = (byte)group;

        // Label "Hall" is written as 00 00 00 05, then the 4 text bytes, then one zero byte.
        var __tmpString = System.Text.Encoding.UTF8.GetBytes(label);
        var __tmpSize = __tmpString.Length + 1;
        __destination[__index++] = (byte)(__tmpSize >> 24);
        __destination[__index++] = (byte)(__tmpSize >> 16);
        __destination[__index++] = (byte)(__tmpSize >> 8);
        __destination[__index++] = (byte)__tmpSize;
        __tmpString.CopyTo(__destination, __index);
        __index += __tmpString.Length;
        __destination[__index++] = 0;

        __destination[__index++] = (byte)(sourceSelection >> 24);
        __destination[__index++] = (byte)(sourceSelection >> 16);
        __destination[__index++] = (byte)(sourceSelection >> 8);
        __destination[__index++] = (byte)sourceSelection;

        // Written last, so the walls list is the part a shorter record may leave out.
        __PackHelper1(walls, __destination, ref __index);
    }

    /// <summary>
    /// Nested objects and walls are written as nested JSON objects and an array, under the field
    /// names.
    /// </summary>
    public JsonNode? ToJson()
    {
        var __jsonData = new JsonObject {
            { "inAttrs", inAttrs.ToJson() },{ "sourceAttrs", sourceAttrs.ToJson() },{ "outAttrs", outAttrs.ToJson() },{ "group", group },{ "label", label },{ "sourceSelection", sourceSelection },{ "walls", __ToJsonHelper1(walls) }
        };
        return __jsonData;
    }

    /// <summary>
    /// Expects every key to be present; the nested FromJson calls fill the existing channel
    /// objects, and walls read from the array are added to the current list.
    /// </summary>
    public void FromJson(JsonNode? jvalue)
    {
        inAttrs.FromJson(jvalue["inAttrs"]);
        
        sourceAttrs.FromJson(jvalue["sourceAttrs"]);
        
        outAttrs.FromJson(jvalue["outAttrs"]);
        
        group = (int)jvalue["group"];
        
        label = (string)jvalue["label"];
        
        sourceSelection = (uint)jvalue["sourceSelection"];
        
        __FromJsonHelper1(jvalue["walls"], walls);
    }

    // ToJson method for 'walls' data-item
    private JsonNode? __ToJsonHelper1(List<WallAttrs> __member)
    {
        var __listJsonArray = new JsonArray();
        foreach (var __item in __member)
        {
            __listJsonArray.Add(__item.ToJson());
        }
        return __listJsonArray;
    }

    // FromJson method for sequence value for 'walls' data-item
    private void __FromJsonHelper1(JsonNode? jvalue, List<WallAttrs> __l)
    {
        // The node must be a JSON array; the null-forgiving operator only silences the compiler
        // check.
        foreach (var __item in (JsonArray)jvalue!)
        {
            WallAttrs __objX = new WallAttrs();
            __objX.FromJson(__item);
            __l.Add(__objX);
        }
    }


    /// <summary>
    /// Null gives false; a non-null object of another type makes the cast throw
    /// InvalidCastException.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if(__otherObj == null) { return false; }

        var __otherStructure = (PerRoomAttrs)__otherObj;

        if(!inAttrs.ValueEquals(__otherStructure.inAttrs)) { return false; }
        if(!sourceAttrs.ValueEquals(__otherStructure.sourceAttrs)) { return false; }
        if(!outAttrs.ValueEquals(__otherStructure.outAttrs)) { return false; }
        if(group != __otherStructure.group) { return false; }
        // Labels are compared as strings with ordinal value equality.
        if(label != __otherStructure.label) { return false; }
        if(sourceSelection != __otherStructure.sourceSelection) { return false; }
        if(!__CompareHelper1(walls, __otherStructure.walls)) { return false; }
        return true;
    }

    /// <summary>
    /// Reads a 4-byte wall count, then that many WallAttrs records, all within the room record's
    /// limit.
    /// </summary>
    private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<WallAttrs> __sequenceList)
    {
        var unpacked = true;

        if (__currentIndex + sizeof(uint) <= __indexLimit)
        {
            var __listSize = (uint)((__wireBytes[__currentIndex + 0] << 24) | (__wireBytes[__currentIndex + 1] << 16)
                                | (__wireBytes[__currentIndex + 2] << 8)  | (__wireBytes[__currentIndex + 3] << 0));
            __currentIndex += sizeof(uint);

            // A count larger than the bytes present ends in failure once the data runs out, rather
            // than reading past the limit.
            for (int __i = 0; __i < __listSize; __i++)
            {
                var __list_Value = new WallAttrs();

                // Running out before the counted walls are read fails, because each wall needs its
                // own size header.
                if(__currentIndex == __indexLimit)
                {
                    return false;
                }
                
                if(!__list_Value.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                {
                    return false;
                }
                __sequenceList.Add(__list_Value);
            }
            
            return unpacked;
        }

        return false;
    }

    /// <summary>
    /// Writes the count as 4 big-endian bytes, then each wall with its own 16-byte record.
    /// </summary>
    private void __PackHelper1(List<WallAttrs> __member, byte[] __destination, ref int __index)
    {
        var __listSize = __member.Count;
        __destination[__index++] = (byte)(__listSize >> 24);
        __destination[__index++] = (byte)(__listSize >> 16);
        __destination[__index++] = (byte)(__listSize >> 8);
        __destination[__index++] = (byte)(__listSize >> 0);
        foreach (var __item in __member)
        {
            __item.PackWireBytes(__destination, ref __index);
        }
    }

    /// <summary>
    /// Lists are equal only if they have the same length and each pair in order is ValueEquals; two
    /// empty lists are equal.
    /// </summary>
    private bool __CompareHelper1(IEnumerable<WallAttrs> __item1, IEnumerable<WallAttrs> __item2)
{
    using (var enumerator1 = __item1.GetEnumerator())
    using (var enumerator2 = __item2.GetEnumerator())
    {
        while (enumerator1.MoveNext())
        {
            if (!enumerator2.MoveNext())
            {
                return false;
            }

            if (!enumerator1.Current.ValueEquals(enumerator2.Current))
            {
                return false;
            }
        }

        // If the second list still has items after the first ends, the lengths differ and the
        // result is false.
        return !enumerator2.MoveNext();
    }
}
}
