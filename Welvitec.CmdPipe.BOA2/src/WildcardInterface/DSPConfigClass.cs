/*
 * Holds a configuration record made of a class code, a class name, an instance number and two
 * lists of nested task and coefficient records. It converts the record to and from a big-endian,
 * length-prefixed byte layout and to and from a JSON object. On the wire the record starts with
 * its total byte size, which WireByteSize computes from the fixed fields, the encoded name and the
 * nested records' own sizes. PackWireBytes writes that size first, so WireByteSize and the pack
 * order must stay in step. UnpackWireBytes reads the same order back and succeeds when the
 * declared size ends cleanly before a field, leaving that field and later ones unchanged. Nested
 * records are packed, unpacked, converted and compared through their own methods of the same
 * names.
 */
using System.Text;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.WildcardInterface;

public sealed class DSPConfigClass : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
    private uint classCode;
    private string className;
    private uint instance;

    /// <summary>
    /// Owned by this object and exposed by reference through DSPTask; unpacking and FromJson append
    /// to this list rather than replace its contents.
    /// </summary>
    private readonly List<Welvitec.CmdPipe.BOA2.WildcardInterface.DSPTaskClass> dSPTask = [];
    /// <summary>
    /// Owned by this object and exposed by reference through Coefficients; unpacking and FromJson
    /// append to it in the same way as the task list.
    /// </summary>
    private readonly List<Welvitec.CmdPipe.BOA2.WildcardInterface.CoefficientsClass> coefficients = [];

    public DSPConfigClass()
    {
        classCode = 0;
        className = string.Empty;
        instance = 0;
        
    }

    public uint ClassCode
    {
        get => classCode;
        set => classCode = value;
    }

    public string ClassName
    {
        get => className;
        set => className = value;
    }

    public uint Instance
    {
        get => instance;
        set => instance = value;
    }

    public List<Welvitec.CmdPipe.BOA2.WildcardInterface.DSPTaskClass> DSPTask => dSPTask;
    public List<Welvitec.CmdPipe.BOA2.WildcardInterface.CoefficientsClass> Coefficients => coefficients;


    /// <summary>
    /// The size header, class code and instance take 4 bytes each. The name takes a 4-byte length,
    /// its UTF-8 bytes and a terminating zero byte. Each list takes a 4-byte count plus its
    /// elements' sizes. For name "AB" and two empty lists: 4 + 4 + 4 + (2 + 1 + 4) + 4 + 4 = 27.
    /// </summary>
    public int WireByteSize => 4 + 4 + 4 + (Encoding.UTF8.GetBytes(className).Length + 1 + 4) + __MemberSizeHelper1(dSPTask) + __MemberSizeHelper2(coefficients);

    /// <summary>
    /// The total depends on the name and the list contents, so WireByteSize must be read again
    /// after any change.
    /// </summary>
    public bool SizeIsConstant => false;

    public Type ValueType()
    {
        return typeof(DSPConfigClass);
    }
    
    public object AsValue()
    {
        return this;
    }

    /// <summary>
    /// Parses a record that starts at offset 0 and may run up to the end of the array.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes)
    {
        int __index = 0;
        return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
    }

    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
        int __currentIndex = __index;
        int __structSize = 0;
        // The 4-byte size header must lie before the limit, or parsing fails with nothing read and
        // the index unchanged.
        bool __result = __currentIndex + 4 <= __indexLimit;

        if (__result)
        {
            // The size is read into a signed int, so a header with its top bit set becomes
            // negative and fails the check below.
            __structSize = (__wireBytes[__currentIndex++] << 24 | __wireBytes[__currentIndex++] << 16 | __wireBytes[__currentIndex++] << 8 | __wireBytes[__currentIndex++]);
            // The declared size counts the header itself and must fit inside the caller's limit;
            // sizes of 4 or less are rejected.
            if (__structSize <= 4 || __index + __structSize > __indexLimit)
            {
                __result = false;
            }
            else
            {
                // From here on the limit is the end of this record, so field and nested reads
                // cannot run into bytes that follow it.
                __indexLimit = __index + __structSize;

                if (__currentIndex + 4 > __indexLimit)
                {
                    // A field may be absent only if the record ends exactly before it; then
                    // parsing succeeds and the field keeps its current value. A partial field
                    // fails: a declared size of 6 leaves 2 bytes after the header, so this returns
                    // false.
                    __result = __currentIndex == __indexLimit;
                }
                else
                {
                    this.classCode = ((uint)__wireBytes[__currentIndex++] << 24 | (uint)__wireBytes[__currentIndex++] << 16 | (uint)__wireBytes[__currentIndex++] << 8 | __wireBytes[__currentIndex++]);

                    if (__currentIndex + 4 > __indexLimit)
                    {
                        __result = __currentIndex == __indexLimit;
                    }
                    else
                    {
                        uint __stringLength = 0;
                        __stringLength = ((uint)__wireBytes[__currentIndex++] << 24 | (uint)__wireBytes[__currentIndex++] << 16 | (uint)__wireBytes[__currentIndex++] << 8 | __wireBytes[__currentIndex++]);
                        // The length is widened to long so that a very large value cannot overflow
                        // this bounds test.
                        if (__currentIndex + (long)__stringLength > __indexLimit)
                        {
                            __result = false;
                        }
                        else
                        {
                            // The stored length counts the trailing zero byte, which is not
                            // decoded, so lengths 0 and 1 both give an empty name; a length of 3
                            // decodes 2 bytes.
                            if (__stringLength > 1)
                            {
                                this.className = Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)__stringLength - 1);
                            }
                            else
                            {
                                this.className = string.Empty;
                            }
                            // Skips the declared length, including the terminator, regardless of
                            // what was decoded.
                            __currentIndex += (int)__stringLength;

                            if (__currentIndex + 4 > __indexLimit)
                            {
                                __result = __currentIndex == __indexLimit;
                            }
                            else
                            {
                                this.instance = ((uint)__wireBytes[__currentIndex++] << 24 | (uint)__wireBytes[__currentIndex++] << 16 | (uint)__wireBytes[__currentIndex++] << 8 | __wireBytes[__currentIndex++]);

                                // Either list may be absent at the record's end, but the task list
                                // always comes before the coefficient list.
                                if (__currentIndex == __indexLimit)
                                {
                                    __result = true;
                                }
                                else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, this.dSPTask))
                                {
                                    __result = false;
                                }
                                else if (__currentIndex == __indexLimit)
                                {
                                    __result = true;
                                }
                                else if (!__UnpackHelper2(__wireBytes, ref __currentIndex, __indexLimit, this.coefficients))
                                {
                                    __result = false;
                                }
                            }
                        }
                    }
                }
            }
        }

        if (__result)
        {
            // Advances by the declared size rather than by the bytes read, so unread bytes inside
            // the record are skipped. On failure the caller's index stays put, although fields and
            // list elements already read keep their new values.
            __index += __structSize;
        }
        return __result;
    }

    /// <summary>
    /// Allocates exactly WireByteSize bytes and fills them from offset 0.
    /// </summary>
    public byte[] PackWireBytes()
    {
        int __structSize = WireByteSize;
        byte[] __wireBytes = new byte[__structSize];
        int __index = 0;

        this.PackWireBytes(__wireBytes, ref __index, __structSize);

        return __wireBytes;
    }

    /// <summary>
    /// The destination must have room for WireByteSize bytes starting at __index, which ends up
    /// just past the written record.
    /// </summary>
    public void PackWireBytes(byte[] __destination, ref int __index)
    {
        this.PackWireBytes(__destination, ref __index, WireByteSize);
    }

    /// <summary>
    /// Writes the fields in the order UnpackWireBytes reads them, each integer as 4 bytes with the
    /// most significant byte first.
    /// </summary>
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
        __destination[__index++] = (byte)(__structSize >> 24);
        __destination[__index++] = (byte)(__structSize >> 16);
        __destination[__index++] = (byte)(__structSize >> 8);
        __destination[__index++] = (byte)(__structSize);

        __destination[__index++] = (byte)(this.classCode >> 24);
        __destination[__index++] = (byte)(this.classCode >> 16);
        __destination[__index++] = (byte)(this.classCode >> 8);
        __destination[__index++] = (byte)(this.classCode);

        byte[] __fieldBytes = Encoding.UTF8.GetBytes(this.className);
        // The written length includes the zero terminator, which matches the length - 1 decode on
        // unpack.
        int __fieldLength = __fieldBytes.Length + 1;

        __destination[__index++] = (byte)(__fieldLength >> 24);
        __destination[__index++] = (byte)(__fieldLength >> 16);
        __destination[__index++] = (byte)(__fieldLength >> 8);
        __destination[__index++] = (byte)(__fieldLength);
        __fieldBytes.CopyTo(__destination, __index);
        __index += __fieldBytes.Length;
        __destination[__index++] = 0;

        __destination[__index++] = (byte)(this.instance >> 24);
        __destination[__index++] = (byte)(this.instance >> 16);
        __destination[__index++] = (byte)(this.instance >> 8);
        __destination[__index++] = (byte)(this.instance);


        // Both lists are always written, each as a count followed by the elements' own packed
        // records, so a packed record never omits them.
        this.__PackHelper1(this.dSPTask, __destination, ref __index);

        this.__PackHelper2(this.coefficients, __destination, ref __index);
    }

    /// <summary>
    /// Lists become JSON arrays of the elements' own JSON objects, under the same key names that
    /// FromJson reads.
    /// </summary>
    public JsonNode ToJson()
    {
        return new JsonObject
        {
            {"classCode", this.classCode},
            {"className", this.className},
            {"instance", this.instance},
            {"dSPTask", this.__ToJsonHelper1(this.dSPTask)},
            {"coefficients", this.__ToJsonHelper2(this.coefficients)}

        };
    }    

    /// <summary>
    /// Each key must be present with a value castable to its field type, or a cast throws; list
    /// entries are appended to the existing lists, which are not cleared first.
    /// </summary>
    public void FromJson(JsonNode jvalue)
    {
        this.classCode = (uint)jvalue["classCode"]!;
        this.className = (string)jvalue["className"]!;
        this.instance = (uint)jvalue["instance"]!;
        this.__FromJsonHelper1(jvalue["dSPTask"]!, this.dSPTask);
        this.__FromJsonHelper2(jvalue["coefficients"]!, this.coefficients);
    }

    private JsonNode __ToJsonHelper1(List<Welvitec.CmdPipe.BOA2.WildcardInterface.DSPTaskClass> __member)
    {

        var jsonList = new JsonArray();
        foreach (var item in __member)
        {
            jsonList.Add(item.ToJson());
        }

        return jsonList;

    }

    private JsonNode __ToJsonHelper2(List<Welvitec.CmdPipe.BOA2.WildcardInterface.CoefficientsClass> __member)
    {

        var jsonList = new JsonArray();
        foreach (var item in __member)
        {
            jsonList.Add(item.ToJson());
        }

        return jsonList;

    }

    private void __FromJsonHelper1(JsonNode jvalue, List<Welvitec.CmdPipe.BOA2.WildcardInterface.DSPTaskClass> __l)
    {
        var jsonList = (JsonArray)jvalue;
        foreach (var jitem in jsonList)
        {
            var value = new Welvitec.CmdPipe.BOA2.WildcardInterface.DSPTaskClass();
            value.FromJson(jitem!);
            __l.Add(value);
        }
    }

    private void __FromJsonHelper2(JsonNode jvalue, List<Welvitec.CmdPipe.BOA2.WildcardInterface.CoefficientsClass> __l)
    {
        var jsonList = (JsonArray)jvalue;
        foreach (var jitem in jsonList)
        {
            var value = new Welvitec.CmdPipe.BOA2.WildcardInterface.CoefficientsClass();
            value.FromJson(jitem!);
            __l.Add(value);
        }
    }

    /// <summary>
    /// Compares the fields in packed order, then the lists element by element. The argument is cast
    /// directly, so it must be a DSPConfigClass.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if (__otherObj == null)
        {
            return false;
        }

        DSPConfigClass __tmp = (DSPConfigClass)__otherObj;

        if (this.classCode != __tmp.classCode)
        {
            return false;
        }


        if (!(this.className == __tmp.className))
        {
            return false;
        }


        if (this.instance != __tmp.instance)
        {
            return false;
        }


        if (!this.__CompareHelper1(this.dSPTask, __tmp.dSPTask))
        {
            return false;
        }


        if (!this.__CompareHelper2(this.coefficients, __tmp.coefficients))
        {
            return false;
        }

        return true;
    }



    /// <summary>
    /// Starts at 4 for the element count written before the elements.
    /// </summary>
    private int __MemberSizeHelper1(List<Welvitec.CmdPipe.BOA2.WildcardInterface.DSPTaskClass> __member)
    {
        int __totalSize = 4;

        foreach (Welvitec.CmdPipe.BOA2.WildcardInterface.DSPTaskClass __element in __member)
        {
            __totalSize += __element.WireByteSize;
        }

        return __totalSize;
    }

    private int __MemberSizeHelper2(List<Welvitec.CmdPipe.BOA2.WildcardInterface.CoefficientsClass> __member)
    {
        int __totalSize = 4;

        foreach (Welvitec.CmdPipe.BOA2.WildcardInterface.CoefficientsClass __element in __member)
        {
            __totalSize += __element.WireByteSize;
        }

        return __totalSize;
    }

    /// <summary>
    /// Reads a 4-byte element count, then that many records, each bounded by its own size header. A
    /// count of 0 consumes only the count and succeeds.
    /// </summary>
    private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<Welvitec.CmdPipe.BOA2.WildcardInterface.DSPTaskClass> __sequenceList)
    {
        if (__currentIndex + 4 <= __indexLimit)
        {
            uint __arraySize = ((uint)__wireBytes[__currentIndex++] << 24 | (uint)__wireBytes[__currentIndex++] << 16 | (uint)__wireBytes[__currentIndex++] << 8 | (uint)__wireBytes[__currentIndex++]);
            for (int __i = 0; __i < __arraySize; ++__i)
            {
                Welvitec.CmdPipe.BOA2.WildcardInterface.DSPTaskClass __value = new Welvitec.CmdPipe.BOA2.WildcardInterface.DSPTaskClass();
                // A count larger than the records present fails here instead of reading past the
                // record's end.
                if (__currentIndex == __indexLimit)
                {
                    return false;
                }
                if (!__value.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                {
                    return false;
                }
                // Elements are added as they parse, so a failure partway through leaves the
                // earlier ones in the list.
                __sequenceList.Add(__value);
            }

            return true;
        }
        return false;
    }

    private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<Welvitec.CmdPipe.BOA2.WildcardInterface.CoefficientsClass> __sequenceList)
    {
        if (__currentIndex + 4 <= __indexLimit)
        {
            uint __arraySize = ((uint)__wireBytes[__currentIndex++] << 24 | (uint)__wireBytes[__currentIndex++] << 16 | (uint)__wireBytes[__currentIndex++] << 8 | (uint)__wireBytes[__currentIndex++]);
            for (int __i = 0; __i < __arraySize; ++__i)
            {
                Welvitec.CmdPipe.BOA2.WildcardInterface.CoefficientsClass __value = new Welvitec.CmdPipe.BOA2.WildcardInterface.CoefficientsClass();
                if (__currentIndex == __indexLimit)
                {
                    return false;
                }
                if (!__value.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                {
                    return false;
                }
                __sequenceList.Add(__value);
            }

            return true;
        }
        return false;
    }

    private void __PackHelper1(List<Welvitec.CmdPipe.BOA2.WildcardInterface.DSPTaskClass> __member, byte[] __destination, ref int __index)
    {
        // The count comes from the list itself, so it always matches the number of element records
        // that follow.
        int __arraySize = __member.Count;
        __destination[__index++] = (byte)(__arraySize >> 24);
        __destination[__index++] = (byte)(__arraySize >> 16);
        __destination[__index++] = (byte)(__arraySize >> 8);
        __destination[__index++] = (byte)(__arraySize);

        foreach (Welvitec.CmdPipe.BOA2.WildcardInterface.DSPTaskClass __element in __member)
        {
            __element.PackWireBytes(__destination, ref __index);
        }

    }

    private void __PackHelper2(List<Welvitec.CmdPipe.BOA2.WildcardInterface.CoefficientsClass> __member, byte[] __destination, ref int __index)
    {
        int __arraySize = __member.Count;
        __destination[__index++] = (byte)(__arraySize >> 24);
        __destination[__index++] = (byte)(__arraySize >> 16);
        __destination[__index++] = (byte)(__arraySize >> 8);
        __destination[__index++] = (byte)(__arraySize);

        foreach (Welvitec.CmdPipe.BOA2.WildcardInterface.CoefficientsClass __element in __member)
        {
            __element.PackWireBytes(__destination, ref __index);
        }

    }

    /// <summary>
    /// Two lists are equal only if they have the same length and their elements are pairwise equal
    /// in the same order.
    /// </summary>
    private bool __CompareHelper1(IEnumerable<Welvitec.CmdPipe.BOA2.WildcardInterface.DSPTaskClass> __item1, IEnumerable<Welvitec.CmdPipe.BOA2.WildcardInterface.DSPTaskClass> __item2)
    {
        using IEnumerator<Welvitec.CmdPipe.BOA2.WildcardInterface.DSPTaskClass> __enum1 = __item1.GetEnumerator();
        using IEnumerator<Welvitec.CmdPipe.BOA2.WildcardInterface.DSPTaskClass> __enum2 = __item2.GetEnumerator();
        while (__enum1.MoveNext())
        {
            if (!__enum2.MoveNext())
            {
                return false;
            }
            if (!__enum1.Current.ValueEquals(__enum2.Current))
            {
                return false;
            }
        }
        // The second list must be exhausted as well; a remaining element means it was longer.
        return !__enum2.MoveNext();
    }

    private bool __CompareHelper2(IEnumerable<Welvitec.CmdPipe.BOA2.WildcardInterface.CoefficientsClass> __item1, IEnumerable<Welvitec.CmdPipe.BOA2.WildcardInterface.CoefficientsClass> __item2)
    {
        using IEnumerator<Welvitec.CmdPipe.BOA2.WildcardInterface.CoefficientsClass> __enum1 = __item1.GetEnumerator();
        using IEnumerator<Welvitec.CmdPipe.BOA2.WildcardInterface.CoefficientsClass> __enum2 = __item2.GetEnumerator();
        while (__enum1.MoveNext())
        {
            if (!__enum2.MoveNext())
            {
                return false;
            }
            if (!__enum1.Current.ValueEquals(__enum2.Current))
            {
                return false;
            }
        }
        return !__enum2.MoveNext();
    }
}
