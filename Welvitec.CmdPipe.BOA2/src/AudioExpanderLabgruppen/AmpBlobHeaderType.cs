/*
 * Converts a header record of eight unsigned 32-bit values to and from a big-endian byte layout
 * and a JSON object, and compares two records field by field. On the wire the record is a 4-byte
 * size prefix that counts itself, then the eight values in declaration order: 36 bytes in all. The
 * public pack and unpack overloads all lead into one private writer and one index-based reader,
 * which share a cursor convention. The writer always moves the caller's index past the 36 bytes.
 * The reader moves it by the declared size only when it returns true.
 */
using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.AudioExpanderLabgruppen
{
  public sealed class AmpBlobHeaderType :
    IBAWireStructMarshalingClass,
    IBAJsonClass,
    IBAObjectClass
  {

    public AmpBlobHeaderType()
    {
      crc16 = 0;
      blobVerifPattern = 0;
      blobVersion = 0;
      numMappings = 0;
      reserved0 = 0;
      reserved1 = 0;
      reserved2 = 0;
      reserved3 = 0;
    }

    private uint crc16;
    public uint Crc16
    {
      get => crc16;
      set => crc16 = value;
    }

    private uint blobVerifPattern;
    public uint BlobVerifPattern
    {
      get => blobVerifPattern;
      set => blobVerifPattern = value;
    }

    private uint blobVersion;
    public uint BlobVersion
    {
      get => blobVersion;
      set => blobVersion = value;
    }

    private uint numMappings;
    public uint NumMappings
    {
      get => numMappings;
      set => numMappings = value;
    }

    private uint reserved0;
    public uint Reserved0
    {
      get => reserved0;
      set => reserved0 = value;
    }

    private uint reserved1;
    public uint Reserved1
    {
      get => reserved1;
      set => reserved1 = value;
    }

    private uint reserved2;
    public uint Reserved2
    {
      get => reserved2;
      set => reserved2 = value;
    }

    private uint reserved3;
    public uint Reserved3
    {
      get => reserved3;
      set => reserved3 = value;
    }

    /// <summary>
    /// Four bytes of size prefix plus eight 4-byte fields. The writer also emits this value as the
    /// prefix, so it must grow whenever a field is added.
    /// </summary>
    public int WireByteSize { get => 9 * 4; }

    public bool SizeIsConstant { get => true; }

    public Type ValueType()
    {
      return typeof(AmpBlobHeaderType);
    }

    public object AsValue()
    {
      return this;
    }


    /// <summary>
    /// Decodes a record that starts at offset 0 and may use the whole array. The cursor is local,
    /// so the number of bytes consumed is not reported back.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes)
    {
      var index = 0;
      return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
    }

    /// <summary>
    /// Reads the record at __index without going past __indexLimit. It returns false with __index
    /// unchanged when the prefix does not fit, is 4 or less, or runs past the limit. Otherwise it
    /// reads the fields in order until the declared size runs out. A record that stops exactly on a
    /// field boundary is accepted, and the fields it does not reach keep their previous values.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes,
                                ref int __index,
                                int __indexLimit)
    {
      var __currentIndex = __index;
      int __structSize = 0;
      bool __valid = (__currentIndex + 4 <= __indexLimit);

      if (__valid) {
        // The prefix is built as a signed int, so a first byte of 0x80 or more gives a negative
        // size, which the <= 4 test rejects.
        __structSize =
            (__wireBytes[__currentIndex] << 24)
          | (__wireBytes[__currentIndex + 1] << 16)
          | (__wireBytes[__currentIndex + 2] << 8)
          | (__wireBytes[__currentIndex + 3]);
        __currentIndex += 4;
        // A size of 4 or less would describe a record with no fields, and a size past the limit
        // would read outside the caller's range.
        if ((__structSize <= 4) || (__index + __structSize > __indexLimit)) {
          __valid = false;
        } else {
          // From here the limit is the end of this record, so field reads cannot spill into the
          // bytes that follow it. Example: __index 10 and prefix 36 give a limit of 46.
          __indexLimit = __index + __structSize;
          if (__currentIndex + 4 > __indexLimit) {
            // Running out of room counts as valid only on an exact field boundary. With a prefix
            // of 12, crc16 and blobVerifPattern are read, the cursor then equals the limit, and
            // the call succeeds. With a prefix of 14 the same two fields are overwritten, but the
            // 2 stray bytes make the call fail.
            __valid = (__currentIndex == __indexLimit);
            goto __tag0;
          }
          crc16 =
            ((uint)__wireBytes[__currentIndex] << 24)
            | ((uint)__wireBytes[__currentIndex + 1] << 16)
            | ((uint)__wireBytes[__currentIndex + 2] << 8)
            | ((uint)__wireBytes[__currentIndex + 3]);
          __currentIndex += 4;
          if (__currentIndex + 4 > __indexLimit) {
            __valid = (__currentIndex == __indexLimit);
            goto __tag0;
          }
          blobVerifPattern =
            ((uint)__wireBytes[__currentIndex] << 24)
            | ((uint)__wireBytes[__currentIndex + 1] << 16)
            | ((uint)__wireBytes[__currentIndex + 2] << 8)
            | ((uint)__wireBytes[__currentIndex + 3]);
          __currentIndex += 4;
          if (__currentIndex + 4 > __indexLimit) {
            __valid = (__currentIndex == __indexLimit);
            goto __tag0;
          }
          blobVersion =
            ((uint)__wireBytes[__currentIndex] << 24)
            | ((uint)__wireBytes[__currentIndex + 1] << 16)
            | ((uint)__wireBytes[__currentIndex + 2] << 8)
            | ((uint)__wireBytes[__currentIndex + 3]);
          __currentIndex += 4;
          if (__currentIndex + 4 > __indexLimit) {
            __valid = (__currentIndex == __indexLimit);
            goto __tag0;
          }
          numMappings =
            ((uint)__wireBytes[__currentIndex] << 24)
            | ((uint)__wireBytes[__currentIndex + 1] << 16)
            | ((uint)__wireBytes[__currentIndex + 2] << 8)
            | ((uint)__wireBytes[__currentIndex + 3]);
          __currentIndex += 4;
          if (__currentIndex + 4 > __indexLimit) {
            __valid = (__currentIndex == __indexLimit);
            goto __tag0;
          }
          reserved0 =
            ((uint)__wireBytes[__currentIndex] << 24)
            | ((uint)__wireBytes[__currentIndex + 1] << 16)
            | ((uint)__wireBytes[__currentIndex + 2] << 8)
            | ((uint)__wireBytes[__currentIndex + 3]);
          __currentIndex += 4;
          if (__currentIndex + 4 > __indexLimit) {
            __valid = (__currentIndex == __indexLimit);
            goto __tag0;
          }
          reserved1 =
            ((uint)__wireBytes[__currentIndex] << 24)
            | ((uint)__wireBytes[__currentIndex + 1] << 16)
            | ((uint)__wireBytes[__currentIndex + 2] << 8)
            | ((uint)__wireBytes[__currentIndex + 3]);
          __currentIndex += 4;
          if (__currentIndex + 4 > __indexLimit) {
            __valid = (__currentIndex == __indexLimit);
            goto __tag0;
          }
          reserved2 =
            ((uint)__wireBytes[__currentIndex] << 24)
            | ((uint)__wireBytes[__currentIndex + 1] << 16)
            | ((uint)__wireBytes[__currentIndex + 2] << 8)
            | ((uint)__wireBytes[__currentIndex + 3]);
          __currentIndex += 4;
          if (__currentIndex + 4 > __indexLimit) {
            __valid = (__currentIndex == __indexLimit);
            goto __tag0;
          }
          reserved3 =
            ((uint)__wireBytes[__currentIndex] << 24)
            | ((uint)__wireBytes[__currentIndex + 1] << 16)
            | ((uint)__wireBytes[__currentIndex + 2] << 8)
            | ((uint)__wireBytes[__currentIndex + 3]);
          __currentIndex += 4;
        }
      }

    __tag0:
      if (__valid) {
        // Moving by the declared size rather than by the bytes read skips any trailing bytes that
        // a longer record carries after the eighth field.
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


    /// <summary>
    /// Writes 36 bytes starting at __index and leaves __index just past them. The array must have
    /// that much room from __index onward.
    /// </summary>
    public void PackWireBytes(byte[] __destination, ref int __index)
    {
      PackWireBytes(__destination, ref __index, WireByteSize);
    }

    /// <summary>
    /// Emits the size prefix, then each field with its most significant byte first, matching the
    /// order the reader expects. Example: a crc16 of 0x0102A0FF is written as 01 02 A0 FF.
    /// </summary>
    private void PackWireBytes(byte[] __destination,
                               ref int __index,
                               int __structSize)
    {
      __destination[__index++] = (byte)(__structSize >> 24);
      __destination[__index++] = (byte)(__structSize >> 16);
      __destination[__index++] = (byte)(__structSize >> 8);
      __destination[__index++] = (byte)(__structSize);
      __destination[__index++] = (byte)(crc16 >> 24);
      __destination[__index++] = (byte)(crc16 >> 16);
      __destination[__index++] = (byte)(crc16 >> 8);
      __destination[__index++] = (byte)(crc16);
      __destination[__index++] = (byte)(blobVerifPattern >> 24);
      __destination[__index++] = (byte)(blobVerifPattern >> 16);
      __destination[__index++] = (byte)(blobVerifPattern >> 8);
      __destination[__index++] = (byte)(blobVerifPattern);
      __destination[__index++] = (byte)(blobVersion >> 24);
      __destination[__index++] = (byte)(blobVersion >> 16);
      __destination[__index++] = (byte)(blobVersion >> 8);
      __destination[__index++] = (byte)(blobVersion);
      __destination[__index++] = (byte)(numMappings >> 24);
      __destination[__index++] = (byte)(numMappings >> 16);
      __destination[__index++] = (byte)(numMappings >> 8);
      __destination[__index++] = (byte)(numMappings);
      __destination[__index++] = (byte)(reserved0 >> 24);
      __destination[__index++] = (byte)(reserved0 >> 16);
      __destination[__index++] = (byte)(reserved0 >> 8);
      __destination[__index++] = (byte)(reserved0);
      __destination[__index++] = (byte)(reserved1 >> 24);
      __destination[__index++] = (byte)(reserved1 >> 16);
      __destination[__index++] = (byte)(reserved1 >> 8);
      __destination[__index++] = (byte)(reserved1);
      __destination[__index++] = (byte)(reserved2 >> 24);
      __destination[__index++] = (byte)(reserved2 >> 16);
      __destination[__index++] = (byte)(reserved2 >> 8);
      __destination[__index++] = (byte)(reserved2);
      __destination[__index++] = (byte)(reserved3 >> 24);
      __destination[__index++] = (byte)(reserved3 >> 16);
      __destination[__index++] = (byte)(reserved3 >> 8);
      __destination[__index++] = (byte)(reserved3);
    }

    /// <summary>
    /// The keys are the private field names, not the property names, and FromJson reads the same
    /// keys.
    /// </summary>
    public JsonNode ToJson()
    {
      var jsonNode = new JsonObject();
      jsonNode.Add("crc16", crc16);
      jsonNode.Add("blobVerifPattern", blobVerifPattern);
      jsonNode.Add("blobVersion", blobVersion);
      jsonNode.Add("numMappings", numMappings);
      jsonNode.Add("reserved0", reserved0);
      jsonNode.Add("reserved1", reserved1);
      jsonNode.Add("reserved2", reserved2);
      jsonNode.Add("reserved3", reserved3);
      return jsonNode;
    }

    /// <summary>
    /// Overwrites the fields one by one from their keys. If a conversion throws partway, the fields
    /// assigned before it keep their new values.
    /// </summary>
    public void FromJson(JsonNode jvalue)
    {
      crc16 = (uint)jvalue["crc16"];
      blobVerifPattern = (uint)jvalue["blobVerifPattern"];
      blobVersion = (uint)jvalue["blobVersion"];
      numMappings = (uint)jvalue["numMappings"];
      reserved0 = (uint)jvalue["reserved0"];
      reserved1 = (uint)jvalue["reserved1"];
      reserved2 = (uint)jvalue["reserved2"];
      reserved3 = (uint)jvalue["reserved3"];
    }

    /// <summary>
    /// A null argument gives false. An argument of another implementing type throws
    /// InvalidCastException at the cast rather than returning false.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
      if (__otherObj == null) {
        return false;
      } else {
        var __castedObj = (AmpBlobHeaderType)__otherObj;
        if (crc16 != __castedObj.crc16) {
          return false;
        }
        if (blobVerifPattern != __castedObj.blobVerifPattern) {
          return false;
        }
        if (blobVersion != __castedObj.blobVersion) {
          return false;
        }
        if (numMappings != __castedObj.numMappings) {
          return false;
        }
        if (reserved0 != __castedObj.reserved0) {
          return false;
        }
        if (reserved1 != __castedObj.reserved1) {
          return false;
        }
        if (reserved2 != __castedObj.reserved2) {
          return false;
        }
        if (reserved3 != __castedObj.reserved3) {
          return false;
        }
        return true;
      }
    }
  }
}
