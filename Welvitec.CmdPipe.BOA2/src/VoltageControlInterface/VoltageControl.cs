/*
 * Defines two nested wire records for a voltage control block. Configuration is a header followed
 * by a counted list of LevelCommand entries. LevelCommand is an Address, a 16-bit attribute ID, a
 * counted byte list and a NUL-terminated UTF-8 label. Each record starts with a 4-byte big-endian
 * size that counts itself and comes from WireByteSize. Packing a Configuration writes its prefix
 * and then has the header and each entry pack themselves with their own prefixes; unpacking walks
 * the same nesting, bounding each child by the parent record's end. Unpacking adds to the existing
 * lists instead of replacing them, and so does Configuration.FromJson.
 */
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.BOA;
using Welvitec.CmdPipe.BOA2.ClassCode;
using System.Text;

using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;  // Required by ToJson()

namespace Welvitec.CmdPipe.BOA2.VoltageControlInterface; // @_file_namespace_@

public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass // @_public_class_@
{
    // PRIVATE DATA MEMBERS

    private readonly ConfigHeader       hdr;             // @_private_datamember_@
    /// <summary>
    /// The list instance is fixed, so callers fill it through ControlledLevels before packing and
    /// read it after unpacking.
    /// </summary>
    private readonly List<LevelCommand> controlledLevels;// @_private_datamember_@

    // CONSTRUCTOR

    public Configuration() // @_public_constructor_@
    {
        hdr = new ConfigHeader();
        controlledLevels = new List<LevelCommand>();

    }

    // PUBLIC DATA MEMBERS

    public ConfigHeader Hdr // @_public_datamember_@
    {
        get { return hdr; }
    }

    public List<LevelCommand> ControlledLevels // @_public_datamember_@
    {
        get { return controlledLevels; }
    }

    // IBAObjectClass INTERFACE

    public int WireByteSize // @_public_wirebytesize_@
    {
        // Example: with no entries the size is 12 + 4 = 16; with one 37-byte entry it is 12 + 4 +
        // 37 = 53.
        get { return 12                                                             // Class overhead and size of header on wire 
           + __MemberSizeHelper1(controlledLevels); }                                
    }

    public bool SizeIsConstant // @_public_sizeisconstant_@
    {
        get  { return false; }
    }

    public Type ValueType() // @_public_valuetype_@
    {
        return typeof(Configuration);
    }

    public object AsValue() // @_public_asvalue_@
    {
        return this;
    }

    // IBAWireStructMarshalingClass INTERFACE

    public bool UnpackWireBytes(byte[] __wireBytes) // @_public_unpackwirebytes_1_@
    {
        int __index = 0;
        return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
    }

    /// <summary>
    /// Uses the same framing as the other records. The declared size must be over 4 and fit the
    /// limit. Stopping cleanly right after the size or after the header counts as success. On
    /// success __index moves by the declared size.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) // @_public_unpackwirebytes_2_@
    {
        int    __currentIndex   = __index;
        int    __sizeValue      = 0;
        bool   __unpackResult   = ((__currentIndex + 4) <= __indexLimit);

        if (__unpackResult == true)
        {
            __sizeValue      = (__wireBytes[__currentIndex++] << 24)
                             | (__wireBytes[__currentIndex++] << 16)
                             | (__wireBytes[__currentIndex++] <<  8)
                             | __wireBytes[__currentIndex++];

            if ((__sizeValue <= 4) || (__index + __sizeValue > __indexLimit))
            {
                __unpackResult = false;
            }
            else
            {
                __indexLimit = __index + __sizeValue;

                // A record holding only its size prefix is accepted and leaves the header and the
                // list untouched.
                if (__currentIndex == __indexLimit)
                {
                    __unpackResult = true;
                }
                else if (hdr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit) == false)
                {
                    __unpackResult = false;
                }
                else if (__currentIndex == __indexLimit)
                {
                    // If 1 to 3 bytes are left after the header, the list helper finds no room for
                    // its count and the record fails.
                    __unpackResult = true;
                }
                else if (__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, controlledLevels) == false)
                {
                    __unpackResult = false;
                }
            }    
        }

        if (__unpackResult == true) __index = (__index + __sizeValue);

        return __unpackResult;
    }

    public byte[] PackWireBytes() // @_public_packwirebytes_1_@
    {
        int __structSize = WireByteSize;
        byte[] __wireBytes = new byte[__structSize];
        int __index = 0;
        PackWireBytes(__wireBytes, ref __index, __structSize);
        return __wireBytes;
    }

    public void PackWireBytes(byte[] __destination, ref int __index) // @_public_packwirebytes_2_@
    {
        PackWireBytes(__destination, ref __index, WireByteSize);
    }

    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) // @_private_packwirebytes_3_@
    {
        // __structSize is number of bytes in packed answer
        __destination[__index++] = (byte)(__structSize >> 24);
        __destination[__index++] = (byte)(__structSize >> 16);
        __destination[__index++] = (byte)(__structSize >>  8);
        __destination[__index++] = (byte)__structSize;

        // The header and every entry write their own size prefixes. __index ends WireByteSize
        // bytes past where it started only while each child's WireByteSize matches what that child
        // writes.
        hdr.PackWireBytes(__destination, ref __index);
        __PackHelper1(controlledLevels, __destination, ref __index);

    }

    // IBAJsonClass INTERFACE

    public JsonNode ToJson() // @_public_tojsonnode_@
    {
        var __classJV = new JsonObject();

        // Only the list goes to JSON; hdr is neither written here nor read in FromJson.
        __classJV.Add("controlledLevels", __ToJsonHelper1(controlledLevels));

        return __classJV;
    }

    public void FromJson(JsonNode jvalue) // @_public_fromjsonnode_@
    {
        // New entries are appended, so entries already in the list are kept. A "controlledLevels"
        // value that is not an array throws at the cast.
        __FromJsonHelper1((JsonArray)jvalue["controlledLevels"], controlledLevels);
    }

    private JsonNode __ToJsonHelper1(List<LevelCommand> __member)
    {
        var __jArray = new JsonArray();

        foreach (LevelCommand __item in __member)
        {
            __jArray.Add(__item.ToJson());
        }

        return __jArray;
    }

    private void __FromJsonHelper1(JsonNode jvalue, List<LevelCommand> __l)
    {
        foreach (JsonNode jv in (JsonArray)jvalue)
        {
            // A fresh LevelCommand is built for each array element and reads its own fields from
            // that element.
            LevelCommand __item = new LevelCommand();
            __item.FromJson(jv);
            __l.Add(__item);
        }
    }

    /// <summary>
    /// Compares the header first and then the entries in order. An argument of another class throws
    /// at the cast.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) // @_public_valueequals_@
    {
        if (__otherObj == null) return false;

        Configuration __eqTestValue = (Configuration)__otherObj;

        if ((hdr.ValueEquals(__eqTestValue.hdr)) == false)
            return false;

        if ((__CompareHelper1(controlledLevels, __eqTestValue.controlledLevels)) == false)
            return false;

        return true;
    }

    /// <summary>
    /// Example: two entries of 37 and 40 bytes give 4 + 37 + 40 = 81.
    /// </summary>
    private int __MemberSizeHelper1(List<LevelCommand> __member)
    {
        // 4 bytes for the sequence element count
        int __wireByteSize = 4;

        foreach (var __item in __member)
        {
            __wireByteSize += __item.WireByteSize;
        }

        return __wireByteSize;
    }

    /// <summary>
    /// Reads a 4-byte count and then up to that many entries. If the record ends before the count
    /// is reached, the loop stops with success and keeps the entries read so far. An entry that
    /// fails to unpack fails the list, but the entries added before it stay in the list. Returns
    /// false when fewer than 4 bytes remain for the count.
    /// </summary>
    private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<LevelCommand> __sequenceList)
    {
        bool __unpackResult = true;

        if ((__currentIndex + 4) <= __indexLimit)
        {
            uint __numElements = (((uint)(((uint)(((uint)(((uint)(__wireBytes[__currentIndex++])) << 24)) |
                                     (((uint)(__wireBytes[__currentIndex++])) << 16))) |
                                     (((uint)(__wireBytes[__currentIndex++])) <<  8)))) |
                                    ((uint)(__wireBytes[__currentIndex++]));
            // __numElements is a uint, so a count with the top bit set is still a large positive
            // number. In that case the loop is ended by the record's end, not by the count.
            for (int __n = 0; __n < __numElements; __n++)
            {
                LevelCommand __newInstance = new LevelCommand();
                if (__currentIndex == __indexLimit)
                {
                    __unpackResult = true;
                    break;
                }
                else if (__newInstance.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit) == false)
                {
                    __unpackResult = false;
                    break;
                }

                __sequenceList.Add(__newInstance);
            }
            return __unpackResult;
        }

        return false;
    }

    /// <summary>
    /// The count goes first as 4 big-endian bytes, then each entry packs itself with its own size
    /// prefix.
    /// </summary>
    private void __PackHelper1(List<LevelCommand> __member, byte[] __destination, ref int __index)
    {
        int __memberSize = __member.Count;
        __destination[__index++] = (byte)(__memberSize >> 24);
        __destination[__index++] = (byte)(__memberSize >> 16);
        __destination[__index++] = (byte)(__memberSize >> 8);
        __destination[__index++] = (byte)(__memberSize >> 0);

        foreach (var __member1 in __member)
        {
            __member1.PackWireBytes(__destination, ref __index);
        }

    }

    /// <summary>
    /// Walks both lists in step; they match only if they have the same length and each pair of
    /// entries is equal.
    /// </summary>
    private bool __CompareHelper1(IEnumerable<LevelCommand> __item1, IEnumerable<LevelCommand> __item2)
    {
        using var __i1 = __item1.GetEnumerator();
        using var __i2 = __item2.GetEnumerator();

        while (__i1.MoveNext())
        {
            if (__i2.MoveNext() == false) return false;

            if (__i1.Current.ValueEquals(__i2.Current) == false) return false;
        }

        // If the second list has more entries than the first, this returns false.
        return (__i2.MoveNext() == false);
    }
}

public sealed class LevelCommand : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass // @_public_class_@
{
    // PRIVATE DATA MEMBERS

    private readonly Address    targetLevelPercent;             // @_private_datamember_@
    private          ushort     attributeID;                    // @_private_datamember_@
    private readonly List<byte> indexData;                      // @_private_datamember_@
    private          string     label;                          // @_private_datamember_@

    // CONSTRUCTOR
 
    public LevelCommand() // @_public_constructor_@
    {
        targetLevelPercent = new Address();
        attributeID        = 0;
        indexData          = new List<byte>();
        label              = String.Empty;

    }

    // PUBLIC DATA MEMBERS

    public Address TargetLevelPercent // @_public_datamember_@
    {
        get { return targetLevelPercent; }
    }

    public ushort AttributeID // @_public_datamember_@
    {
        set { attributeID = value; }
        get { return attributeID; }
    }

    public List<byte> IndexData // @_public_datamember_@
    {
        get { return indexData; }
    }

    public string Label  // @_public_datamember_@
    {
        set { label = value; }
        get { return label; }
    }

    // IBAObjectClass INTERFACE

    public int WireByteSize // @_public_wirebytesize_@
    {
        // Example: a label "Gain" of 4 UTF-8 bytes and two index bytes give 22 + (4 + 2) + (4 + 1
        // + 4) = 37. The label's UTF-8 byte count decides the size, not its character count, so
        // "é" adds 2.
        get { return 22                                                             // Class overhead and size of header on wire 
           + (4 + indexData.Count)
           + (Encoding.UTF8.GetBytes(label).Length + 1 + 4); }
    }

    public bool SizeIsConstant // @_public_sizeisconstant_@
    {
        get  { return false; }
    }

    public Type ValueType() // @_public_valuetype_@
    {
        return typeof(LevelCommand);
    }

    public object AsValue() // @_public_asvalue_@
    {
        return this;
    }

    // IBAWireStructMarshalingClass INTERFACE

    public bool UnpackWireBytes(byte[] __wireBytes) // @_public_unpackwirebytes_1_@
    {
        int __index = 0;
        return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
    }

    /// <summary>
    /// Reads the fields in order and succeeds when the record ends cleanly after any complete
    /// field, leaving the later fields as they were. A record that ends partway through the
    /// attribute ID or the label length fails, while a byte list cut short by the record's end is
    /// kept as read.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) // @_public_unpackwirebytes_2_@
    {
        int    __currentIndex   = __index;
        int    __sizeValue      = 0;
        bool   __unpackResult   = ((__currentIndex + 4) <= __indexLimit);

        if (__unpackResult == true)
        {
            __sizeValue      = (__wireBytes[__currentIndex++] << 24)
                             | (__wireBytes[__currentIndex++] << 16)
                             | (__wireBytes[__currentIndex++] <<  8)
                             | __wireBytes[__currentIndex++];

            if ((__sizeValue <= 4) || (__index + __sizeValue > __indexLimit))
            {
                __unpackResult = false;
            }
            else
            {
                __indexLimit = __index + __sizeValue;

                if (__currentIndex == __indexLimit)
                {
                    __unpackResult = true;
                }
                else if (targetLevelPercent.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit) == false)
                {
                    __unpackResult = false;
                }
                else if ((__currentIndex + 2) > __indexLimit)
                {
                    __unpackResult = (__currentIndex == __indexLimit);
                }
                else
                {
                    // Read as big-endian: bytes 0x01 0x2C give attributeID 300.
                    attributeID = (ushort)((__wireBytes[__currentIndex+0] << 8) |
                                           (__wireBytes[__currentIndex+1] << 0));
                    __currentIndex += 2;
                    if (__currentIndex == __indexLimit)
                    {
                        __unpackResult = true;
                    }
                    else if (__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, indexData) == false)
                    {
                        __unpackResult = false;
                    }
                    else if ((__currentIndex + 4) > __indexLimit)
                    {
                        __unpackResult = (__currentIndex == __indexLimit);
                    }
                    else
                    {
                        // The length counts the terminating NUL, so "Gain" arrives with length 5.
                        uint __strLength = ((uint)((__wireBytes[__currentIndex+0] << 24) |
                                                   (__wireBytes[__currentIndex+1] << 16) |
                                                   (__wireBytes[__currentIndex+2] <<  8) |
                                                   (__wireBytes[__currentIndex+3] <<  0)));
                        __currentIndex += 4;
                        // __currentIndex + __strLength mixes int and uint and is evaluated as
                        // long, so a huge length cannot wrap around and simply fails this check.
                        if (__currentIndex + __strLength > __indexLimit)
                        {
                            __unpackResult = false;
                        }
                        else
                        {
                            // A length of 0 or 1 both give an empty label. The last byte counted
                            // by the length is skipped without being checked.
                            if (__strLength > 1)
                            {
                                label = Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)__strLength - 1); // strLength includes \0
                            }
                            else
                            {
                                label = String.Empty;
                            }
                            __currentIndex += (int)__strLength;
                        }
                    }
                }
            }    
        }

        if (__unpackResult == true) __index = (__index + __sizeValue);

        return __unpackResult;
    }

    public byte[] PackWireBytes() // @_public_packwirebytes_1_@
    {
        int __structSize = WireByteSize;
        byte[] __wireBytes = new byte[__structSize];
        int __index = 0;
        PackWireBytes(__wireBytes, ref __index, __structSize);
        return __wireBytes;
    }

    public void PackWireBytes(byte[] __destination, ref int __index) // @_public_packwirebytes_2_@
    {
        PackWireBytes(__destination, ref __index, WireByteSize);
    }

    /// <summary>
    /// The field order here must match UnpackWireBytes: prefix, address, ID with its high byte
    /// first, counted byte list, then label length, label bytes and NUL.
    /// </summary>
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) // @_private_packwirebytes_3_@
    {
        // __structSize is number of bytes in packed answer
        __destination[__index++] = (byte)(__structSize >> 24);
        __destination[__index++] = (byte)(__structSize >> 16);
        __destination[__index++] = (byte)(__structSize >>  8);
        __destination[__index++] = (byte)__structSize;

        targetLevelPercent.PackWireBytes(__destination, ref __index);
        __destination[__index++] = (byte)((attributeID >> 8) & 0x00FF);
        __destination[__index++] = (byte)((attributeID >> 0) & 0x00FF);
        __PackHelper1(indexData, __destination, ref __index);
        
        {
            // Example: "Gain" writes 00 00 00 05, then its four bytes, then 00.
            byte[] __strBytes = Encoding.UTF8.GetBytes(label);
            int __strLength = __strBytes.Length + 1;
            __destination[__index++] = (byte)(__strLength >> 24);
            __destination[__index++] = (byte)(__strLength >> 16);
            __destination[__index++] = (byte)(__strLength >>  8);
            __destination[__index++] = (byte)__strLength;

            __strBytes.CopyTo(__destination, __index);
            __index = (__index + __strBytes.Length);
            __destination[__index++] = (byte)'\0';
        }

    }

    // IBAJsonClass INTERFACE

    public JsonNode ToJson() // @_public_tojsonnode_@
    {
        var __classJV = new JsonObject();

        __classJV.Add("targetLevelPercent", targetLevelPercent.ToJson());
        __classJV.Add("attributeID", attributeID);
        __classJV.Add("indexData", __ToJsonHelper1(indexData));
        __classJV.Add("label", (String)label);

        return __classJV;
    }

    public void FromJson(JsonNode jvalue) // @_public_fromjsonnode_@
    {
        // The Address reads its own sub-object in place, since targetLevelPercent is readonly and
        // cannot be replaced.
        targetLevelPercent.FromJson(jvalue["targetLevelPercent"]);
        attributeID = (ushort)jvalue["attributeID"];
        __FromJsonHelper1((JsonArray)jvalue["indexData"], indexData);
        label = (string)jvalue["label"];
    }

    private JsonNode __ToJsonHelper1(List<byte> __member)
    {
        var __jArray = new JsonArray();

        foreach (byte __item in __member)
        {
            __jArray.Add((Byte)__item);
        }

        return __jArray;
    }

    private void __FromJsonHelper1(JsonNode jvalue, List<byte> __l)
    {
        foreach (JsonNode jv in (JsonArray)jvalue)
        {
        }
    }

    /// <summary>
    /// Compares the address, then the ID, the byte list and the label; the label uses ordinal
    /// string comparison.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) // @_public_valueequals_@
    {
        if (__otherObj == null) return false;

        LevelCommand __eqTestValue = (LevelCommand)__otherObj;

        if ((targetLevelPercent.ValueEquals(__eqTestValue.targetLevelPercent)) == false)
            return false;

        if (attributeID != __eqTestValue.attributeID)
            return false;

        if ((__CompareHelper1(indexData, __eqTestValue.indexData)) == false)
            return false;

        if (label != __eqTestValue.label)
            return false;

        return true;
    }

    /// <summary>
    /// The count is read as a uint. If fewer bytes than the count remain, the loop stops at the
    /// record's end with success and keeps the bytes read. Returns false when fewer than 4 bytes
    /// remain for the count.
    /// </summary>
    private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<byte> __sequenceList)
    {
        bool __unpackResult = true;

        if ((__currentIndex + 4) <= __indexLimit)
        {
            uint __numElements = ((uint)((((uint)(__wireBytes[__currentIndex+0])) << 24) |
                                         (((uint)(__wireBytes[__currentIndex+1])) << 16) |
                                         (((uint)(__wireBytes[__currentIndex+2])) <<  8) |
                                         ((uint)(__wireBytes[__currentIndex+3]))));
            __currentIndex += 4;
            for (int __n = 0; __n < __numElements; __n++)
            {
                if (__currentIndex >= __indexLimit)
                {
                    __unpackResult = (__currentIndex == __indexLimit);
                    break;
                }
                byte __newElement = __wireBytes[__currentIndex++];
                __sequenceList.Add(__newElement);
            }
            return __unpackResult;
        }

        return false;
    }

    /// <summary>
    /// Writes the count as 4 big-endian bytes, then one raw byte per element.
    /// </summary>
    private void __PackHelper1(List<byte> __member, byte[] __destination, ref int __index)
    {
        int __memberSize = __member.Count;
        __destination[__index++] = (byte)(__memberSize >> 24);
        __destination[__index++] = (byte)(__memberSize >> 16);
        __destination[__index++] = (byte)(__memberSize >> 8);
        __destination[__index++] = (byte)(__memberSize >> 0);

        foreach (var __member1 in __member)
        {
            __destination[__index++] = __member1;
        }
    }

    /// <summary>
    /// Returns true only when both lists have the same length and hold the same bytes in the same
    /// order.
    /// </summary>
    private bool __CompareHelper1(IEnumerable<byte> __item1, IEnumerable<byte> __item2)
    {
        using var __i1 = __item1.GetEnumerator();
        using var __i2 = __item2.GetEnumerator();

        while (__i1.MoveNext())
        {
            if (__i2.MoveNext() == false) return false;

            if (__i1.Current != __i2.Current) return false;
        }

        return (__i2.MoveNext() == false);
    }
}
