/*
 * Marshals two message structures between their fields, a big-endian byte wire format and JSON.
 * Each wire structure starts with a 4-byte size that counts itself, followed by its fields in a
 * fixed order. Unpacking reads that size and keeps every field read inside it. It then advances
 * the caller's index past the whole structure, so trailing fields may be missing and extra
 * trailing bytes are skipped. Packing sizes its buffer from WireByteSize and writes the fields in
 * the same order that unpacking reads them. ToJson, FromJson and ValueEquals work directly on the
 * same fields, separately from the wire path.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.AVBTypes
{
  /// <summary>
  /// Wire layout: 4-byte size, 4-byte crc, 4-byte item count, then one byte per item of contents.
  /// </summary>
  public sealed class AvbFileType : IBAWireStructMarshalingClass
  {
    private uint crc;
    /// <summary>
    /// Readonly and only changed in place: unpacking and FromJson append to it without clearing it,
    /// so a reused instance keeps its earlier bytes.
    /// </summary>
    private readonly List<byte> contents;

    public AvbFileType()
    {
      this.crc = 0;
      this.contents = new List<byte>();
    }

    public uint Crc {
      get { return crc; }
      set { crc = value; }
    }

    public List<byte> Contents
    {
      get { return contents; }
    }

    public int WireByteSize
    {
      get
      {
        // Size prefix and crc, then the count prefix and one byte per item; e.g. three content
        // bytes give 8 + 4 + 3 = 15.
        return (4 + 4) +
            (4 + contents.Count);
      }
    }

    public bool SizeIsConstant { get { return false; } }

    public Type ValueType() { return typeof(AvbFileType); }

    public object AsValue() { return this; }

    /// <summary>
    /// Treats the whole array as one structure starting at 0; the advanced index is thrown away, so
    /// only success or failure is reported.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes)
    {
      int __startingIndex = 0;
      return UnpackWireBytes(__wireBytes, ref __startingIndex, __wireBytes.Length);
    }

    /// <summary>
    /// The caller's index must point at the size prefix. On failure the index is left unchanged,
    /// but fields already read may have been overwritten.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
      int __currentIndex = __index;
      int __structSize = 0;
      if (__currentIndex + 4 > __indexLimit)
        return false;

      // Big-endian; a first byte of 0x80 or more shifts into the sign bit and gives a negative
      // size.
      __structSize = ((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3]);
      __currentIndex += 4;
      // The size must be larger than its own 4-byte prefix and fit within the caller's limit;
      // negative sizes fail the first test.
      if (__structSize <= 4 || __index + __structSize > __indexLimit)
        return false;
      // From here on, every field read is bounded by this structure's declared end rather than the
      // caller's limit.
      __indexLimit = __index + __structSize;;

      // The structure may only end at a field boundary; a crc that only partly fits fails.
      if (__currentIndex + 4 > __indexLimit)
      {
        if (__currentIndex != __indexLimit)
          return false;
      }
      else
      {
        crc = (uint)((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3]);
        __currentIndex += 4;

        // A structure that ends right after crc leaves contents as it was; e.g. size 8 carries
        // only the crc.
        if (__currentIndex != __indexLimit)
        {
          if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, contents))
            return false;
        }
      }

      // Advances by the declared size, not by the bytes consumed, so a longer structure's unknown
      // trailing bytes are skipped.
      __index += __structSize;
      return true;
    }

    public byte[] PackWireBytes()
    {
      // The buffer is exactly WireByteSize long, so packing from 0 fills it completely.
      int __structSize = WireByteSize;
      byte[] __wireBytes = new byte[__structSize];
      int __index = 0;
      PackWireBytes(__wireBytes, ref __index, __structSize);
      return __wireBytes;
    }

    /// <summary>
    /// The destination must have WireByteSize bytes free from __index; afterwards __index sits just
    /// past the structure.
    /// </summary>
    public void PackWireBytes(byte[] __destination, ref int __index)
    {
      PackWireBytes(__destination, ref __index, WireByteSize);
    }

    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
      // Each byte cast keeps only the low 8 bits, so these four writes emit the value most
      // significant byte first; the extra masks do not change the result.
      __destination[__index++] = (byte)((__structSize >> 24));
      __destination[__index++] = (byte)((__structSize >> 16) & 0xFF);
      __destination[__index++] = (byte)((__structSize >> 8) & 0xFFFF);
      __destination[__index++] = (byte)(__structSize & 0xFFFFFF);

      __destination[__index++] = (byte)((crc >> 24));
      __destination[__index++] = (byte)((crc >> 16) & 0xFF);
      __destination[__index++] = (byte)((crc >> 8) & 0xFFFF);
      __destination[__index++] = (byte)(crc & 0xFFFFFF);

      // Must come last to match the read order in UnpackWireBytes.
      __PackHelper1(contents, __destination, ref __index);
    }

    public JsonNode ToJson()
    {
      // crc becomes a JSON number and contents an array of numbers.
      return new JsonObject()
      {
        { "crc", (JsonNode)crc },
        { "contents", __ToJsonHelper1(contents) },
      };
    }

    public void FromJson(JsonNode jvalue)
    {
      crc = (uint)jvalue["crc"];
      // Appends to the existing list, as unpacking does.
      __FromJsonHelper1(jvalue["contents"], contents);
    }

    private JsonNode __ToJsonHelper1(List<byte> __member)
    {
      var __jarray = new JsonArray();
      foreach (var __item in __member)
        __jarray.Add(__item);
      return __jarray;
    }
    private void __FromJsonHelper1(JsonNode jvalue, List<byte> __l)
    {
      foreach (var __item in (JsonArray)jvalue)
      {
        // Null array elements are skipped, so the list can come out shorter than the JSON array.
        if (__item != null)
          __l.Add((byte)__item);
      }
    }

    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
      if (__otherObj == null)
        return false;

      // A null argument returns false, but an argument of another class makes this cast throw
      // InvalidCastException.
      AvbFileType __other = (AvbFileType)__otherObj;

      if (crc != __other.crc)
        { return false; }

      if (!__CompareHelper1(contents, __other.contents))
        { return false; }

      return true;
    }
    /// <summary>
    /// Reads a 4-byte count, then that many single bytes, each of which must lie before the limit.
    /// Bytes read before a failure stay in the list; e.g. a count of 5 with 3 bytes left adds 3 and
    /// then returns false.
    /// </summary>
    private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<byte> __sequenceList)
    {
      bool __success = true;
      if (__currentIndex + 4 > __indexLimit)
        return false;

      UInt32 __length = (uint)((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3]);
      __currentIndex += 4;

      for (var i = 0; i < __length; i++)
      {
        if (__currentIndex >= __indexLimit)
        {
          return false;
        }
        byte __item = __wireBytes[__currentIndex++];

        __sequenceList.Add(__item);
      }

      return __success;
    }

    private void __PackHelper1(List<byte> __member, byte[] __destination, ref int __index)
    {
      // The count is written from the list's current size, so it matches the bytes that follow.
      int __size = __member.Count;
      __destination[__index++] = (byte)((__size >> 24));
      __destination[__index++] = (byte)((__size >> 16) & 0xFF);
      __destination[__index++] = (byte)((__size >> 8) & 0xFFFF);
      __destination[__index++] = (byte)(__size & 0xFFFFFF);
      foreach (var __item in __member)
      {
        __destination[__index++] = __item;
      }
    }
    /// <summary>
    /// Walks both sequences in step. They are equal only if every pair matches and neither has
    /// items left over; both enumerators are disposed even on an early return.
    /// </summary>
    private bool __CompareHelper1(IEnumerable<byte> __item1, IEnumerable<byte> __item2)
    {
      IEnumerator<byte> __enumerator1 = __item1.GetEnumerator();
      IEnumerator<byte> __enumerator2 = __item2.GetEnumerator();
      try
      {
        while (__enumerator1.MoveNext())
        {
          if (!__enumerator2.MoveNext())
            return false;  // the first list is longer than the second
          if (__enumerator1.Current != __enumerator2.Current)
            return false;
        }
        // See if the second list still has more...
        return !__enumerator2.MoveNext();
      }
      finally
      {
        __enumerator1.Dispose();
        __enumerator2.Dispose();
      }
    }
  }

  /// <summary>
  /// Wire layout: 4-byte size, 2-byte descriptorIndex, 4-byte string length that counts a trailing
  /// zero byte, the UTF-8 bytes, then that zero byte.
  /// </summary>
  public sealed class ClockSourceStreamFileType : IBAWireStructMarshalingClass
  {
    private ushort descriptorIndex;
    private string streamName;
    public ClockSourceStreamFileType()
    {
      this.descriptorIndex = 0x0000;
      this.streamName = string.Empty;
    }

    public ushort DescriptorIndex {
      get { return descriptorIndex; }
      set { descriptorIndex = value; }
    }

    public string StreamName {
      get { return streamName; }
      set { streamName = value; }
    }

    public int WireByteSize
    {
      get
      {
        // Uses the UTF-8 byte count, not the character count; e.g. "ab" gives 6 + 4 + 3 = 13.
        return (4 + 2) +
            (4 + (Encoding.UTF8.GetBytes(streamName).Length + 1));
      }
    }

    public bool SizeIsConstant { get { return false; } }

    public Type ValueType() { return typeof(ClockSourceStreamFileType); }

    public object AsValue() { return this; }

    public bool UnpackWireBytes(byte[] __wireBytes)
    {
      int __startingIndex = 0;
      return UnpackWireBytes(__wireBytes, ref __startingIndex, __wireBytes.Length);
    }

    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
      int __currentIndex = __index;
      int __structSize = 0;
      if (__currentIndex + 4 > __indexLimit)
        return false;

      __structSize = ((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3]);
      __currentIndex += 4;
      if (__structSize <= 4 || __index + __structSize > __indexLimit)
        return false;
      __indexLimit = __index + __structSize;;

      // Same tolerance as for other fields: the structure may end before descriptorIndex, but not
      // in the middle of it.
      if (__currentIndex + 2 > __indexLimit)
      {
        if (__currentIndex != __indexLimit)
          return false;
      }
      else
      {
        descriptorIndex = (ushort)((__wireBytes[__currentIndex] << 8) | __wireBytes[__currentIndex + 1]);
        __currentIndex += 2;

        // If the structure ends after descriptorIndex, streamName keeps its current value.
        if (__currentIndex + 4 > __indexLimit)
        {
          if (__currentIndex != __indexLimit)
            return false;
        }
        else
        {
          UInt32 __byteLength = (uint)((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3]);
          __currentIndex += 4;
          // The whole declared length, terminator included, must fit inside the structure.
          if (__currentIndex + __byteLength > __indexLimit)
            return false;
          // The last counted byte is treated as the terminator and is not decoded, and its value
          // is not checked; a length of 0 or 1 yields an empty string.
          if (__byteLength > 1)
          {
            streamName = Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)__byteLength - 1);
          }
          else
          {
            streamName = string.Empty;
          }
          // Skips the terminator together with the text.
          __currentIndex += (int)__byteLength;
        }
      }

      __index += __structSize;
      return true;
    }

    public byte[] PackWireBytes()
    {
      int __structSize = WireByteSize;
      byte[] __wireBytes = new byte[__structSize];
      int __index = 0;
      PackWireBytes(__wireBytes, ref __index, __structSize);
      return __wireBytes;
    }

    public void PackWireBytes(byte[] __destination, ref int __index)
    {
      PackWireBytes(__destination, ref __index, WireByteSize);
    }

    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
      __destination[__index++] = (byte)((__structSize >> 24));
      __destination[__index++] = (byte)((__structSize >> 16) & 0xFF);
      __destination[__index++] = (byte)((__structSize >> 8) & 0xFFFF);
      __destination[__index++] = (byte)(__structSize & 0xFFFFFF);

      // Big-endian: high byte first, and the byte cast drops the rest.
      __destination[__index++] = (byte)((descriptorIndex >> 8) & 0xFF);
      __destination[__index++] = (byte)(descriptorIndex & 0xFFFF);

      // WireByteSize encodes the same string separately, so both counts agree only while
      // streamName is not changed between sizing and packing.
      var __size1 = Encoding.UTF8.GetBytes(streamName);
      // Plus one for the zero byte written after the text, which UnpackWireBytes drops again.
      int __string1Length = __size1.Length + 1;
      __destination[__index++] = (byte)((__string1Length >> 24));
      __destination[__index++] = (byte)((__string1Length >> 16) & 0xFF);
      __destination[__index++] = (byte)((__string1Length >> 8) & 0xFFFF);
      __destination[__index++] = (byte)(__string1Length & 0xFFFFFF);

      __size1.CopyTo(__destination, __index);
      __index += __size1.Length;
      __destination[__index++] = 0;

    }

    public JsonNode ToJson()
    {
      return new JsonObject()
      {
        { "descriptorIndex", (JsonNode)descriptorIndex },
        { "streamName", (JsonNode)streamName },
      };
    }

    public void FromJson(JsonNode jvalue)
    {
      descriptorIndex = (ushort)jvalue["descriptorIndex"];
      streamName = (string)jvalue["streamName"];
    }

    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
      if (__otherObj == null)
        return false;

      ClockSourceStreamFileType __other = (ClockSourceStreamFileType)__otherObj;

      if (descriptorIndex != __other.descriptorIndex)
        { return false; }

      // C# string equality compares characters ordinally, not references.
      if (streamName != __other.streamName)
        { return false; }

      return true;
    }
  }
}
