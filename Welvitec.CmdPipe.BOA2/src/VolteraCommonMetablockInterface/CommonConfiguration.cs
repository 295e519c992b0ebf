/*
 * Holds a header plus ordered input and output label lists, and converts them between a
 * length-prefixed big-endian byte layout, JSON and memory. On the wire this is a 4-byte total
 * size, the header's packed bytes, then each label list. Each list is a 4-byte count followed, per
 * label, by a 4-byte length, the UTF-8 bytes and a zero terminator, with the length counting the
 * terminator. WireByteSize sums this layout so PackWireBytes can fill an exact buffer.
 * UnpackWireBytes reads it back within the declared size, accepting data that ends between members
 * or between labels. Each list has its own pack, unpack, size, JSON and compare helper, and each
 * pair of helpers is identical.
 */
using System.Text;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.VolteraCommonMetablockInterface;

public sealed class CommonConfiguration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
    private readonly Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader hdr;
    /// <summary>
    /// The label lists are created once. Unpacking and FromJson append to them without clearing, so
    /// a reused instance keeps its earlier labels.
    /// </summary>
    private readonly System.Collections.Generic.List<string> inputLabels;
    private readonly System.Collections.Generic.List<string> outputLabels;
    ///<summary>Default constructor of CommonConfiguration.</summary>
    public CommonConfiguration()
    {
        hdr = new Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader();
        inputLabels = new System.Collections.Generic.List<string>();
        outputLabels = new System.Collections.Generic.List<string>();
    }

    public Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader Hdr { get { return hdr; } }

    public System.Collections.Generic.List<string> InputLabels { get { return inputLabels; } }

    public System.Collections.Generic.List<string> OutputLabels { get { return outputLabels; } }

    public int WireByteSize
    {
        get
        {
            // The 12 is the 4-byte size prefix plus 8 bytes allotted to hdr, whose packed size is
            // not measured here; each helper adds one list. Example: both lists empty give 12 + 4
            // + 4 = 20.
            return 12 + __MemberSizeHelper1(inputLabels) + __MemberSizeHelper2(outputLabels);
        }
    }

    public bool SizeIsConstant => false;

    public System.Type ValueType()
    {
        return typeof(CommonConfiguration);
    }

    public object AsValue()
    {
        return this;
    }

    public bool UnpackWireBytes(byte[] __wireBytes)
    {
        var __index = 0;
        return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
    }

    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
        var __currentIndex = __index;
        uint __structSize = 0;

        var result = (__currentIndex + 4 <= __indexLimit);
        if (result)
        {
            __structSize = ((uint)__wireBytes[__currentIndex] << 24) | ((uint)__wireBytes[__currentIndex + 1] << 16) | ((uint)__wireBytes[__currentIndex + 2] << 8) | ((uint)__wireBytes[__currentIndex + 3] << 0);
            __currentIndex += 4;
            // A size of 4 or less, or a size past the caller's limit, fails before hdr or either
            // list is touched.
            if (__structSize <= 4 || (__index + __structSize) > __indexLimit)
            {
                result = false;
            }
            else
            {
                // Nested reads are bounded by this struct's end.
                __indexLimit = (int)(__index + __structSize);

                if (__currentIndex == __indexLimit)
                {
                    result = true;
                }
                else if (!hdr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                {
                    result = false;
                }
                else if (__currentIndex == __indexLimit)
                {
                    // Data that ends after the header or after the input labels is accepted, and
                    // any lists not reached stay as they were.
                    result = true;
                }
                else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, inputLabels))
                {
                    result = false;
                }
                else if (__currentIndex == __indexLimit)
                {
                    result = true;
                }
                else if (!__UnpackHelper2(__wireBytes, ref __currentIndex, __indexLimit, outputLabels))
                {
                    result = false;
                }
            }
        }
        if (result)
        {
            // Advancing by the declared size skips unread bytes inside the struct, so the caller's
            // next read starts at the following struct.
            __index += (int)__structSize;
        }
        return result;
    }

    public byte[] PackWireBytes()
    {
        int __structSize = WireByteSize;
        var __wireBytes = new byte[__structSize];
        var __index = 0;
        PackWireBytes(__wireBytes, ref __index, __structSize);
        return __wireBytes;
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
        __destination[__index++] = (byte)(__structSize >> 0);
        // The order must match UnpackWireBytes: header, input labels, output labels.
        hdr.PackWireBytes(__destination, ref __index);
        __PackHelper1(inputLabels, __destination, ref __index);
        __PackHelper2(outputLabels, __destination, ref __index);
    }



    /// <summary>
    /// hdr is left out of the JSON form, so FromJson keeps whatever header the instance already
    /// had.
    /// </summary>
    public JsonNode ToJson()
    {
        return new JsonObject() {
            {"inputLabels", __ToJsonHelper1(inputLabels)},
            {"outputLabels", __ToJsonHelper2(outputLabels)}
        };
    }

    /// <summary>
    /// Both keys must hold JSON arrays, and their labels are appended to the current lists.
    /// </summary>
    public void FromJson(JsonNode jvalue)
    {

        __FromJsonHelper1(jvalue["inputLabels"], inputLabels);
        __FromJsonHelper2(jvalue["outputLabels"], outputLabels);
    }

    private JsonNode __ToJsonHelper1(System.Collections.Generic.List<string> __member)
    {
        var result = new JsonArray();
        foreach (var item in __member)
        {
            result.Add(item);
        }
        return result;
    }
    private JsonNode __ToJsonHelper2(System.Collections.Generic.List<string> __member)
    {
        var result = new JsonArray();
        foreach (var item in __member)
        {
            result.Add(item);
        }
        return result;
    }

    private void __FromJsonHelper1(JsonNode jvalue, System.Collections.Generic.List<string> __l)
    {
        // Each element is cast to string, which expects a JSON string value.
        foreach (string item in jvalue.AsArray())
        {
            __l.Add(item);
        }
    }

    private void __FromJsonHelper2(JsonNode jvalue, System.Collections.Generic.List<string> __l)
    {
        foreach (string item in jvalue.AsArray())
        {
            __l.Add(item);
        }
    }

    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if(__otherObj == null)
            return false;

        // The cast throws InvalidCastException when the other object is a different class.
        CommonConfiguration __temporaryObject = (CommonConfiguration)__otherObj;
        if (!hdr.ValueEquals(__temporaryObject.hdr))
        {
            return false;
        }
        if (!__CompareHelper1(inputLabels, __temporaryObject.inputLabels))
        {
            return false;
        }
        if (!__CompareHelper2(outputLabels, __temporaryObject.outputLabels))
        {
            return false;
        }

        return true;
    }

    private int __MemberSizeHelper1(System.Collections.Generic.List<string> __member)
    {
        int dynamicSize = 4; // for list size
        foreach (var listItem in __member)
        {
            // Each label costs its UTF-8 byte count, plus 1 for the zero terminator, plus 4 for
            // its length field. Example: "Ch1" takes 3 + 1 + 4 = 8 bytes, so a list holding only
            // it is 4 + 8 = 12; a character such as é counts 2 bytes.
            dynamicSize += Encoding.UTF8.GetBytes(listItem).Length + 1 + 4;
        }
        return dynamicSize;
    }
    private int __MemberSizeHelper2(System.Collections.Generic.List<string> __member)
    {
        int dynamicSize = 4; // for list size
        foreach (var listItem in __member)
        {
            dynamicSize += Encoding.UTF8.GetBytes(listItem).Length + 1 + 4;
        }
        return dynamicSize;
    }

    private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, System.Collections.Generic.List<string> __sequenceList)
    {
        bool result = true;
        uint listCount = 0;
        // Fewer than 4 bytes left for the count is a failure.
        if ((__currentIndex + 4) <= __indexLimit)
        {
            listCount = ((uint)__wireBytes[__currentIndex] << 24) | ((uint)__wireBytes[__currentIndex + 1] << 16) | ((uint)__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3];
            __currentIndex = __currentIndex + 4;
            for (var listElement = 0; listElement < listCount; listElement++)
            {
                // When the count is larger than the labels present, landing exactly on the struct
                // end stops with success. A partial length field fails instead.
                if ((__currentIndex + 4) > __indexLimit)
                {
                    result = (__currentIndex == __indexLimit);
                    break;
                }
                uint currentElementSize = ((uint)__wireBytes[__currentIndex] << 24) | ((uint)__wireBytes[__currentIndex + 1] << 16) | ((uint)__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3];
                __currentIndex = __currentIndex + 4;
                // An int plus a uint is computed as long, so a huge length cannot wrap around and
                // slip past this check.
                if ((__currentIndex + currentElementSize) > __indexLimit)
                {
                    result = false;
                    break;
                }
                string stringValue = "";
                // The stored length counts the terminator, so length - 1 bytes are decoded and the
                // last byte is skipped without being checked. Lengths 0 and 1 both give an empty
                // string.
                if(currentElementSize > 1)
                    stringValue = Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)currentElementSize - 1);

                // Advancing by the full length steps over the terminator to the next label's
                // length field.
                __currentIndex = __currentIndex + (int)currentElementSize;
                __sequenceList.Add(stringValue);
            }
        }
        else
        {
            // Fewer than 4 bytes for the count fails, and the list is left unchanged.
            result = false;
        }
        return result;
    }
    /// <summary>
    /// Same layout and rules as __UnpackHelper1, applied to the output labels.
    /// </summary>
    private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, System.Collections.Generic.List<string> __sequenceList)
    {
        bool result = true;
        uint listCount = 0;
        if ((__currentIndex + 4) <= __indexLimit)
        {
            listCount = ((uint)__wireBytes[__currentIndex] << 24) | ((uint)__wireBytes[__currentIndex + 1] << 16) | ((uint)__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3];
            __currentIndex = __currentIndex + 4;
            for (var listElement = 0; listElement < listCount; listElement++)
            {
                if ((__currentIndex + 4) > __indexLimit)
                {
                    result = (__currentIndex == __indexLimit);
                    break;
                }
                uint currentElementSize = ((uint)__wireBytes[__currentIndex] << 24) | ((uint)__wireBytes[__currentIndex + 1] << 16) | ((uint)__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3];
                __currentIndex = __currentIndex + 4;
                if ((__currentIndex + currentElementSize) > __indexLimit)
                {
                    result = false;
                    break;
                }
                string stringValue = "";
                if (currentElementSize > 1)
                    stringValue = Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)currentElementSize - 1);

                __currentIndex = __currentIndex + (int)currentElementSize;
                __sequenceList.Add(stringValue);
            }
        }
        else
        {
            result = false;
        }
        return result;
    }

    private void __PackHelper1(System.Collections.Generic.List<string> __member, byte[] __destination, ref int __index)
    {
        int listCount = __member.Count;
        __destination[__index++] = (byte)(listCount >> 24);
        __destination[__index++] = (byte)(listCount >> 16);
        __destination[__index++] = (byte)(listCount >> 8);
        __destination[__index++] = (byte)(listCount >> 0);


        foreach (var listItem in __member)
        {
            var valueBytes = Encoding.UTF8.GetBytes(listItem);
            // itemSize counts the terminator written after the bytes, matching the 1 that the
            // unpack helpers subtract.
            int itemSize = valueBytes.Length + 1;
            __destination[__index++] = (byte)(itemSize >> 24);
            __destination[__index++] = (byte)(itemSize >> 16);
            __destination[__index++] = (byte)(itemSize >> 8);
            __destination[__index++] = (byte)(itemSize >> 0);
            // The label is encoded with Encoding.UTF8, as in the size helpers, so the bytes
            // written here agree with WireByteSize.
            valueBytes.CopyTo(__destination, __index);
            __index = __index + valueBytes.Length;
            // Zero terminator that ends each label.
            __destination[__index++] = (byte)0;
        }
    }
    /// <summary>
    /// Same layout as __PackHelper1, applied to the output labels.
    /// </summary>
    private void __PackHelper2(System.Collections.Generic.List<string> __member, byte[] __destination, ref int __index)
    {
        int listCount = __member.Count;
        __destination[__index++] = (byte)(listCount >> 24);
        __destination[__index++] = (byte)(listCount >> 16);
        __destination[__index++] = (byte)(listCount >> 8);
        __destination[__index++] = (byte)(listCount >> 0);


        foreach (var listItem in __member)
        {
            var valueBytes = Encoding.UTF8.GetBytes(listItem);
            int itemSize = valueBytes.Length + 1;
            __destination[__index++] = (byte)(itemSize >> 24);
            __destination[__index++] = (byte)(itemSize >> 16);
            __destination[__index++] = (byte)(itemSize >> 8);
            __destination[__index++] = (byte)(itemSize >> 0);
            valueBytes.CopyTo(__destination, __index);
            __index = __index + valueBytes.Length;
            __destination[__index++] = (byte)0;
        }
    }

    private bool __CompareHelper1(System.Collections.Generic.IEnumerable<string> __item1, System.Collections.Generic.IEnumerable<string> __item2)
    {
        using (var it1 = __item1.GetEnumerator())
        using (var it2 = __item2.GetEnumerator())
        {
            // Strings are compared by value with ==, which is ordinal and case-sensitive, and
            // labels must match pair by pair in order.
            while (it1.MoveNext())
            {
                if (!it2.MoveNext())
                {
                    return false;
                }

                //Compare Strings             
                if (it1.Current != it2.Current)
                {
                    return false;
                }
            }
            // The second list must also be exhausted, so a longer second list is unequal.
            return !it2.MoveNext();
        }
    }

    private bool __CompareHelper2(System.Collections.Generic.IEnumerable<string> __item1, System.Collections.Generic.IEnumerable<string> __item2)
    {
        using (var it1 = __item1.GetEnumerator())
        using (var it2 = __item2.GetEnumerator())
        {
            // Same ordered, case-sensitive comparison as __CompareHelper1, used for the output
            // labels.
            while (it1.MoveNext())
            {
                if (!it2.MoveNext())
                {
                    return false;
                }

                //Compare Strings             
                if (it1.Current != it2.Current)
                {
                    return false;
                }
            }
            return !it2.MoveNext();
        }
    }
}
