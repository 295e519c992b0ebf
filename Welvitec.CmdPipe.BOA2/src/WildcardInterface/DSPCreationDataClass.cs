/*
 * Holds one list of nested item records and converts it to and from a big-endian byte layout and a
 * JSON object keyed "item". The packed record is a 4-byte total size, counting the size field
 * itself, followed by a 4-byte item count and each item's own packed record. WireByteSize computes
 * that total and PackWireBytes writes it first, so the two must agree. UnpackWireBytes checks the
 * declared size against the caller's limit, keeps item parsing inside that span and then advances
 * the caller's index by the declared size.
 */
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.WildcardInterface;

public sealed class DSPCreationDataClass : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{    private readonly List<Welvitec.CmdPipe.BOA2.WildcardInterface.ItemClass> item = [];

    public DSPCreationDataClass()
    {
        
    }


    /// <summary>
    /// Returns the owned list itself, not a copy; unpacking and FromJson append to it.
    /// </summary>
    public List<Welvitec.CmdPipe.BOA2.WildcardInterface.ItemClass> Item => item;


    /// <summary>
    /// The size header plus the list's count and elements; an empty list packs to 4 + 4 = 8 bytes.
    /// </summary>
    public int WireByteSize => 4 + __MemberSizeHelper1(item);

    public bool SizeIsConstant => false;

    public Type ValueType()
    {
        return typeof(DSPCreationDataClass);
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
        bool __result = __currentIndex + 4 <= __indexLimit;

        if (__result)
        {
            __structSize = (__wireBytes[__currentIndex++] << 24 | __wireBytes[__currentIndex++] << 16 | __wireBytes[__currentIndex++] << 8 | __wireBytes[__currentIndex++]);
            // Headers of 4 or less, including those that read as negative from the signed read,
            // are rejected, as are sizes that reach past the caller's limit.
            if (__structSize <= 4 || __index + __structSize > __indexLimit)
            {
                __result = false;
            }
            else
            {
                // Narrows the limit to this record so item parsing cannot stray past it.
                __indexLimit = __index + __structSize;

                if (__currentIndex == __indexLimit)
                {
                    __result = true;
                }
                else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, this.item))
                {
                    __result = false;
                }
            }
        }

        if (__result)
        {
            // Skips any bytes left unread inside the declared size. On failure the index stays
            // put, though items already parsed remain in the list.
            __index += __structSize;
        }
        return __result;
    }

    public byte[] PackWireBytes()
    {
        int __structSize = WireByteSize;
        byte[] __wireBytes = new byte[__structSize];
        int __index = 0;

        this.PackWireBytes(__wireBytes, ref __index, __structSize);

        return __wireBytes;
    }

    /// <summary>
    /// The destination needs WireByteSize free bytes from __index.
    /// </summary>
    public void PackWireBytes(byte[] __destination, ref int __index)
    {
        this.PackWireBytes(__destination, ref __index, WireByteSize);
    }

    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
        __destination[__index++] = (byte)(__structSize >> 24);
        __destination[__index++] = (byte)(__structSize >> 16);
        __destination[__index++] = (byte)(__structSize >> 8);
        __destination[__index++] = (byte)(__structSize);


        this.__PackHelper1(this.item, __destination, ref __index);
    }

    public JsonNode ToJson()
    {
        return new JsonObject
        {
            {"item", this.__ToJsonHelper1(this.item)}

        };
    }    

    public void FromJson(JsonNode jvalue)
    {
        // The "item" value must be a JSON array; its entries are appended after any existing
        // items.
        this.__FromJsonHelper1(jvalue["item"]!, this.item);
    }

    private JsonNode __ToJsonHelper1(List<Welvitec.CmdPipe.BOA2.WildcardInterface.ItemClass> __member)
    {

        var jsonList = new JsonArray();
        foreach (var item in __member)
        {
            jsonList.Add(item.ToJson());
        }

        return jsonList;

    }

    private void __FromJsonHelper1(JsonNode jvalue, List<Welvitec.CmdPipe.BOA2.WildcardInterface.ItemClass> __l)
    {
        var jsonList = (JsonArray)jvalue;
        foreach (var jitem in jsonList)
        {
            var value = new Welvitec.CmdPipe.BOA2.WildcardInterface.ItemClass();
            value.FromJson(jitem!);
            __l.Add(value);
        }
    }

    /// <summary>
    /// The argument is cast directly, so it must be a DSPCreationDataClass; equality is checked
    /// item by item, in order.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if (__otherObj == null)
        {
            return false;
        }

        DSPCreationDataClass __tmp = (DSPCreationDataClass)__otherObj;

        if (!this.__CompareHelper1(this.item, __tmp.item))
        {
            return false;
        }

        return true;
    }



    private int __MemberSizeHelper1(List<Welvitec.CmdPipe.BOA2.WildcardInterface.ItemClass> __member)
    {
        int __totalSize = 4;

        foreach (Welvitec.CmdPipe.BOA2.WildcardInterface.ItemClass __element in __member)
        {
            __totalSize += __element.WireByteSize;
        }

        return __totalSize;
    }

    /// <summary>
    /// Reads the item count, then each item's self-sized record, and fails if the span ends before
    /// the count is reached.
    /// </summary>
    private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<Welvitec.CmdPipe.BOA2.WildcardInterface.ItemClass> __sequenceList)
    {
        if (__currentIndex + 4 <= __indexLimit)
        {
            uint __arraySize = ((uint)__wireBytes[__currentIndex++] << 24 | (uint)__wireBytes[__currentIndex++] << 16 | (uint)__wireBytes[__currentIndex++] << 8 | (uint)__wireBytes[__currentIndex++]);
            for (int __i = 0; __i < __arraySize; ++__i)
            {
                Welvitec.CmdPipe.BOA2.WildcardInterface.ItemClass __value = new Welvitec.CmdPipe.BOA2.WildcardInterface.ItemClass();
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

    private void __PackHelper1(List<Welvitec.CmdPipe.BOA2.WildcardInterface.ItemClass> __member, byte[] __destination, ref int __index)
    {
        // The count comes from the list itself, so it matches the item records written after it.
        int __arraySize = __member.Count;
        __destination[__index++] = (byte)(__arraySize >> 24);
        __destination[__index++] = (byte)(__arraySize >> 16);
        __destination[__index++] = (byte)(__arraySize >> 8);
        __destination[__index++] = (byte)(__arraySize);

        foreach (Welvitec.CmdPipe.BOA2.WildcardInterface.ItemClass __element in __member)
        {
            __element.PackWireBytes(__destination, ref __index);
        }

    }

    private bool __CompareHelper1(IEnumerable<Welvitec.CmdPipe.BOA2.WildcardInterface.ItemClass> __item1, IEnumerable<Welvitec.CmdPipe.BOA2.WildcardInterface.ItemClass> __item2)
    {
        using IEnumerator<Welvitec.CmdPipe.BOA2.WildcardInterface.ItemClass> __enum1 = __item1.GetEnumerator();
        using IEnumerator<Welvitec.CmdPipe.BOA2.WildcardInterface.ItemClass> __enum2 = __item2.GetEnumerator();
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
