/*
 * Holds a biquad filter's bypass flag and coefficient list and converts them to and from a
 * length-prefixed big-endian wire format and a JSON object. On the wire the class is a 4-byte size
 * that counts itself, a 4-byte bypass word, then a 4-byte element count followed by each
 * coefficient as a 4-byte float. UnpackWireBytes and PackWireBytes mirror this layout through
 * private sequence helpers. WireByteSize must equal what the private PackWireBytes writes, because
 * the public packers write it as the size header and the no-argument packer sizes its buffer from
 * it.
 */
using Welvitec.CmdPipe.BOA2.ClassCode;
using System;
using System.Collections.Generic;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.UberFilterInterface;
using IBAJsonClass = Welvitec.CmdPipe.BOA2.IBAJsonClass;
using IBAObjectClass = Welvitec.CmdPipe.BOA2.IBAObjectClass;
using IBAWireStructMarshalingClass = Welvitec.CmdPipe.BOA2.IBAWireStructMarshalingClass;
using JsonNode = System.Text.Json.Nodes.JsonNode;
using JsonObject = System.Text.Json.Nodes.JsonObject;
using JsonNodeOptions = System.Text.Json.Nodes.JsonNodeOptions;
using JsonArray = System.Text.Json.Nodes.JsonArray;
using JsonElement = System.Text.Json.JsonElement;
using JsonValueKind = System.Text.Json.JsonValueKind;

namespace Welvitec.CmdPipe.BOA2.PagingDevice
{

/// <summary>
/// Biquad -- Biquad filter parameters.
///
/// coefficients array The array of coefficients is the biquad array: [b0, b1, b2, a1, a2]
/// </summary>

public sealed class Biquad : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
    private bool bypass;
    /// <summary>
    /// Readonly so the list object never changes; callers edit its contents through Coefficients.
    /// </summary>
    private readonly List<float> coefficients;

    public Biquad()
    {
        bypass = false;
        coefficients = new List<float>();
    }

    public bool Bypass
    {
        get => bypass;
        set => bypass = value;
    }

    public List<float> Coefficients => coefficients;

    /// <summary>
    /// Size header and bypass word (8), element count (4), then 4 bytes per float; five
    /// coefficients give 8 + 4 + 20 = 32.
    /// </summary>
    public int WireByteSize => 8 + (4 + coefficients.Count * 4);

    /// <summary>
    /// False because the size grows with the coefficient count, so readers must trust the size
    /// header.
    /// </summary>
    public bool SizeIsConstant => false;

    public Type ValueType()
    {
        return typeof(Biquad);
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
    /// Reads one struct starting at __index without reading at or past __indexLimit, and advances
    /// __index only when the struct is valid.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
        int __currentIndex = __index;
        int __structSize = 0;
        bool __isValidStruct = true;

        // At least the 4-byte size header must fit before anything is read.
        if (__currentIndex + 4 <= __indexLimit)
        {
            __structSize = (Int32)__wireBytes[__currentIndex] << 24 | (Int32)__wireBytes[__currentIndex + 1] << 16 | (Int32)__wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3];
            __currentIndex += 4;

            // A size of 4 or less, or one that runs past the limit, rejects the struct.
            if (__structSize > 4 && __index + __structSize <= __indexLimit)
            {
                // From here reads are fenced to this struct's own declared bytes.
                __indexLimit = __index + __structSize;

                // A struct that ends right after its header is valid and leaves bypass as it was.
                if (__currentIndex + 4 > __indexLimit)
                {
                    __isValidStruct = __currentIndex == __indexLimit;
                }
                else
                {
                    // Any nonzero byte in the bypass word means true, so 00 00 00 01 and 01 00 00
                    // 00 both read as bypassed.
                    bypass = __wireBytes[__currentIndex + 0] != 0 || __wireBytes[__currentIndex + 1] != 0 || __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0;
                    __currentIndex += 4;

                    // Ending after the bypass word is valid and leaves the coefficients untouched.
                    if (__currentIndex == __indexLimit)
                    {
                        __isValidStruct = true;
                    }
                    else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, coefficients))
                    {
                        __isValidStruct = false;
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
            // Advancing by the declared size rather than by the bytes read skips any extra
            // trailing bytes inside the struct.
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

    /// <summary>
    /// The caller must supply at least WireByteSize bytes of room from __index.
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

        // Bypass is written as a big-endian 32-bit 0 or 1.
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = (byte)(bypass ? 1 : 0);
        __PackHelper1(coefficients, __destination, ref __index);
    }

    public JsonNode ToJson()
    {
        JsonObject obj = new JsonObject
        {
            ["bypass"] = bypass,
            ["coefficients"] = __ToJsonHelper1(coefficients)
        };
        return obj;
    }

    /// <summary>
    /// Expects an object with a boolean "bypass" and an array of numbers under "coefficients".
    /// </summary>
    public void FromJson(JsonNode jvalue)
    {
        bypass = (bool) jvalue["bypass"];
        __FromJsonHelper1(jvalue["coefficients"], coefficients);
    }

    private JsonNode __ToJsonHelper1(List<float> __member)
    {
        JsonArray array = new JsonArray();

        foreach (float element in __member)
        {
            array.Add(element);
        }

        return array;
    }

    private void __FromJsonHelper1(JsonNode jvalue, List<float> __l)
    {
        foreach (JsonNode element in (JsonArray) jvalue)
        {
            __l.Add((float) element);
        }
    }

    /// <summary>
    /// A non-null argument that is not a Biquad makes the cast throw InvalidCastException.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
        if (__otherObj == null)
        {
            return false;
        }

        Biquad __compareTo = (Biquad) __otherObj;

        if (bypass != __compareTo.bypass)
        {
            return false;
        }

        if (!__CompareHelper1(coefficients, __compareTo.coefficients))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Reads a count-prefixed float sequence and fails if any element would cross __indexLimit.
    /// </summary>
    private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<float> __sequenceList)
    {
        bool __isValidStruct = true;

        if (__currentIndex + 4 <= __indexLimit)
        {
            uint __wireByteSequenceSize;

            __wireByteSequenceSize = (uint)__wireBytes[__currentIndex] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 | (uint)__wireBytes[__currentIndex + 2] << 8 | (uint)__wireBytes[__currentIndex + 3];
            __currentIndex += 4;

            // The count is unsigned and compared as long, so a large count cannot go negative; the
            // per-element limit check stops it.
            for (int __iSeq = 0; (long) __wireByteSequenceSize > __iSeq; __iSeq++)
            {
                float __element;

                if (__currentIndex + 4 > __indexLimit)
                {
                    return false;
                }

                // Wire floats are big-endian; reversing the four bytes feeds BitConverter the low
                // byte first.
                __element = BitConverter.ToSingle(new[] { __wireBytes[__currentIndex + 3], __wireBytes[__currentIndex + 2], __wireBytes[__currentIndex + 1], __wireBytes[__currentIndex] }, 0);
                __currentIndex += 4;

                __sequenceList.Add(__element);
            }
            return __isValidStruct;
        }

        return false;
    }

    private void __PackHelper1(List<float> __member, byte[] __destination, ref int __index)
    {
        int __sequenceSize = __member.Count;
        __destination[__index++] = (byte)(__sequenceSize >> 24);
        __destination[__index++] = (byte)(__sequenceSize >> 16);
        __destination[__index++] = (byte)(__sequenceSize >> 8);
        __destination[__index++] = (byte)__sequenceSize;
        foreach (float __seq_float in __member)
        {
            // Bytes are written in reverse, the inverse of the reversal used when unpacking.
            byte[] __wireBytes = BitConverter.GetBytes(__seq_float);
            __destination[__index++] = __wireBytes[3];
            __destination[__index++] = __wireBytes[2];
            __destination[__index++] = __wireBytes[1];
            __destination[__index++] = __wireBytes[0];
        }
    }

    /// <summary>
    /// Equal only when both sequences have the same length and every pair compares equal with !=,
    /// so any NaN makes the sequences unequal.
    /// </summary>
    private bool __CompareHelper1(IEnumerable<float> __item1, IEnumerable<float> __item2)
    {
        using (IEnumerator<float> __rator1 = __item1.GetEnumerator(), __rator2 = __item2.GetEnumerator())
        {
            while (__rator1.MoveNext())
            {
                if (!__rator2.MoveNext())
                {
                    return false;
                }

                if (__rator1.Current != __rator2.Current)
                {
                    return false;
                }
            }

            // Returns false if the second sequence still has elements left.
            return !__rator2.MoveNext();
        }
    }
}

}
