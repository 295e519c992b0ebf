/*
 * Converts a variable-length record, holding a start address and an ordered list of 32-bit words,
 * to and from a big-endian byte layout and JSON, and compares two records element by element. The
 * wire layout is a 4-byte size prefix that counts itself, the address, a 4-byte word count and
 * then each word, all written most significant byte first. Private helpers handle the list for
 * each of these conversions. Both the byte decoder and FromJson append to the existing list
 * instead of replacing it, so after a decode the list still begins with whatever the instance
 * already held.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.AudioExpanderLabgruppen
{
  public sealed class AmpBlobMappingType :
    IBAWireStructMarshalingClass,
    IBAJsonClass,
    IBAObjectClass
  {

    public AmpBlobMappingType()
    {
      startAddress = 0;
      words = new System.Collections.Generic.List<uint>();
    }

    private uint startAddress;
    public uint StartAddress
    {
      get => startAddress;
      set => startAddress = value;
    }

    /// <summary>
    /// The reference is readonly: callers can change the list's contents through Words but cannot
    /// replace the list, and every decode appends into this same instance.
    /// </summary>
    private readonly System.Collections.Generic.List<uint> words;
    public System.Collections.Generic.List<uint> Words
    {
      get => words;
    }

    /// <summary>
    /// Prefix and address take 8 bytes, the count 4, and each word 4 more. With 3 words the size is
    /// 8 + 4 + 12 = 24, which is both the packed length and the prefix value.
    /// </summary>
    public int WireByteSize { get => 8 + ((4 + (words.Count * 4))); }

    public bool SizeIsConstant { get => false; }

    public Type ValueType()
    {
      return typeof(AmpBlobMappingType);
    }

    public object AsValue()
    {
      return this;
    }


    public bool UnpackWireBytes(byte[] __wireBytes)
    {
      var index = 0;
      return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
    }

    /// <summary>
    /// Uses the same framing rules as the fixed-size records. A prefix of 4 or less, or one that
    /// runs past __indexLimit, fails with __index unchanged. On success __index moves by the
    /// declared size, which skips any bytes left after the last word.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes,
                                ref int __index,
                                int __indexLimit)
    {
      var __currentIndex = __index;
      int __structSize = 0;
      bool __valid = (__currentIndex + 4 <= __indexLimit);

      if (__valid) {
        __structSize =
            (__wireBytes[__currentIndex] << 24)
          | (__wireBytes[__currentIndex + 1] << 16)
          | (__wireBytes[__currentIndex + 2] << 8)
          | (__wireBytes[__currentIndex + 3]);
        __currentIndex += 4;
        if ((__structSize <= 4) || (__index + __structSize > __indexLimit)) {
          __valid = false;
        } else {
          __indexLimit = __index + __structSize;
          // A prefix of 5 to 7 leaves a partial address word, and the call fails.
          if (__currentIndex + 4 > __indexLimit) {
            __valid = (__currentIndex == __indexLimit);
            goto __tag0;
          }
          startAddress =
            ((uint)__wireBytes[__currentIndex] << 24)
            | ((uint)__wireBytes[__currentIndex + 1] << 16)
            | ((uint)__wireBytes[__currentIndex + 2] << 8)
            | ((uint)__wireBytes[__currentIndex + 3]);
          __currentIndex += 4;
          // A record that ends right after the address is accepted and leaves the word list as it
          // was.
          if (__currentIndex == __indexLimit) {
            __valid = true;
            goto __tag0;
          }

          // If the count claims more words than the record holds, the call fails, but the words
          // decoded before that point have already been appended.
          if (!__UnpackHelper1(__wireBytes, ref __currentIndex,
                          __indexLimit, words)) {
            __valid = false;
            goto __tag0;
          }
        }
      }

    __tag0:
      if (__valid) {
        __index = __index + __structSize;
      }

      return __valid;
    }

    public Byte[] PackWireBytes()
    {
      var structSize = WireByteSize;
      var dest = new byte[structSize];
      var dummy = 0;
      PackWireBytes(dest, ref dummy, structSize);
      return dest;
    }


    public void PackWireBytes(byte[] __destination, ref int __index)
    {
      PackWireBytes(__destination, ref __index, WireByteSize);
    }

    private void PackWireBytes(byte[] __destination,
                               ref int __index,
                               int __structSize)
    {
      __destination[__index++] = (byte)(__structSize >> 24);
      __destination[__index++] = (byte)(__structSize >> 16);
      __destination[__index++] = (byte)(__structSize >> 8);
      __destination[__index++] = (byte)(__structSize);
      __destination[__index++] = (byte)(startAddress >> 24);
      __destination[__index++] = (byte)(startAddress >> 16);
      __destination[__index++] = (byte)(startAddress >> 8);
      __destination[__index++] = (byte)(startAddress);

      __PackHelper1(words, __destination, ref __index);
    }

    public JsonNode ToJson()
    {
      var jsonNode = new JsonObject();
      jsonNode.Add("startAddress", startAddress);
      jsonNode.Add("words", __ToJsonHelper1(words));
      return jsonNode;
    }

    public void FromJson(JsonNode jvalue)
    {
      startAddress = (uint)jvalue["startAddress"];
      __FromJsonHelper1(jvalue["words"], words);
    }

    private JsonNode __ToJsonHelper1(List<UInt32> __member)
    {
      var jsonArray = new JsonArray();
      foreach (UInt32 __item in __member) {
        jsonArray.Add(__item);
      }
      return jsonArray;
    }

    /// <summary>
    /// Appends every element to __l without clearing it first. A JSON value that is not an array
    /// throws InvalidCastException at the cast.
    /// </summary>
    private void __FromJsonHelper1(JsonNode jvalue, List<uint> __l)
    {
      foreach (var item in (JsonArray)jvalue)
      {
        __l.Add((uint) item);
      }
    }

    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
      if (__otherObj == null) {
        return false;
      } else {
        var __castedObj = (AmpBlobMappingType)__otherObj;
        if (startAddress != __castedObj.startAddress) {
          return false;
        }
        if (!__CompareHelper1(words, __castedObj.words)) {
          return false;
        }
        return true;
      }
    }

    /// <summary>
    /// Reads the count, then that many words, appending each word to __sequenceList and moving
    /// __currentIndex past it. It does not require the last word to end exactly at __indexLimit.
    /// </summary>
    private bool __UnpackHelper1(byte[] __wireBytes,
                                ref int __currentIndex,
                                int __indexLimit,
                                List<uint> __sequenceList)
    {
      var __valid = true;
      {
        if (__currentIndex + 4 > __indexLimit) {
          __valid = false;
          goto __tag0;
        }
        UInt32 __itemCount =
          ((uint)__wireBytes[__currentIndex] << 24) |
          ((uint)__wireBytes[__currentIndex + 1] << 16) |
          ((uint)__wireBytes[__currentIndex + 2] << 8) |
          ((uint)__wireBytes[__currentIndex + 3]);
        __currentIndex += 4;

        // The count is unsigned and i0 is an int, so the comparison is done as long. The room is
        // re-checked on each iteration, so a huge count fails at the bounds test instead of
        // reading out of range.
        for (int i0 = 0; i0 < __itemCount; i0++) {
          if (__currentIndex + 4 > __indexLimit) {
            __valid = false;
            goto __tag0;
          }

          UInt32 __sequenceValue =
            ((uint)__wireBytes[__currentIndex] << 24) |
            ((uint)__wireBytes[__currentIndex + 1] << 16) |
            ((uint)__wireBytes[__currentIndex + 2] << 8) |
            ((uint)__wireBytes[__currentIndex + 3]);
          __currentIndex += 4;

          __sequenceList.Add(__sequenceValue);
        }
      }

    __tag0:
      return __valid;
    }

    /// <summary>
    /// Writes the count as a signed int, then the words in list order, each with its most
    /// significant byte first.
    /// </summary>
    private void __PackHelper1(List<UInt32> __member,
                               byte[] __destination,
                               ref int __index)
    {
      var __itemCount = __member.Count;
      __destination[__index++] = (byte)(__itemCount >> 24);
      __destination[__index++] = (byte)(__itemCount >> 16);
      __destination[__index++] = (byte)(__itemCount >> 8);
      __destination[__index++] = (byte)(__itemCount);

      foreach (UInt32 __item in __member) {
        __destination[__index++] = (byte)(__item >> 24);
        __destination[__index++] = (byte)(__item >> 16);
        __destination[__index++] = (byte)(__item >> 8);
        __destination[__index++] = (byte)(__item);
      }
    }

    /// <summary>
    /// Walks both sequences in step. They are equal only when every position matches and both end
    /// together, so [1, 2] and [1, 2, 3] compare unequal.
    /// </summary>
    private bool __CompareHelper1(IEnumerable<UInt32> __item1,
                                  IEnumerable<UInt32> __item2)
    {
      using var __value1Enumerator = __item1.GetEnumerator();
      using var __value2Enumerator = __item2.GetEnumerator();
      while (__value1Enumerator.MoveNext()) {
        if (__value2Enumerator.MoveNext() == false) {
          return false;
        }
        if (__value1Enumerator.Current != __value2Enumerator.Current) {
          return false;
        }
      }
      return __value2Enumerator.MoveNext() == false;
    }
  }
}
