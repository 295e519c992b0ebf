/*
 * Converts a record that nests one ChannelAttributes record, followed by two signed integers and a
 * flag, to and from a fixed 40-byte big-endian layout and JSON, and compares two records field by
 * field. Each conversion hands the nested record to that type's own method at the point where its
 * bytes or its key belong. The nested record's framing rules therefore apply unchanged inside this
 * one. The nested instance is created once in the constructor and is only ever updated in place.
 */
using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.AudioExpanderOutput
{
  public sealed class ChannelConfiguration :
    IBAWireStructMarshalingClass,
    IBAJsonClass,
    IBAObjectClass
  {
    public ChannelConfiguration()
    {
      chnlAttrs = new ChannelAttributes();
      partitionId = 0;
      bufId = 0;
      inUse = false;
    }

    /// <summary>
    /// Readonly: decoding and FromJson write into this instance, so a reference obtained from
    /// ChnlAttrs reflects later decodes.
    /// </summary>
    private readonly ChannelAttributes chnlAttrs;
    public ChannelAttributes ChnlAttrs
    {
      get => chnlAttrs;
    }

    private int partitionId;
    public int PartitionId
    {
      get => partitionId;
      set => partitionId = value;
    }

    private int bufId;
    public int BufId
    {
      get => bufId;
      set => bufId = value;
    }

    private bool inUse;
    public bool InUse
    {
      get => inUse;
      set => inUse = value;
    }

    /// <summary>
    /// 4-byte prefix, 24 bytes for the nested record including its own prefix, then three 4-byte
    /// words: 4 + 24 + 12 = 40.
    /// </summary>
    public int WireByteSize { get => 40; }

    public bool SizeIsConstant { get => true; }

    public Type ValueType()
    {
      return typeof(ChannelConfiguration);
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
    /// A bad prefix fails with __index unchanged. A record that ends on a word boundary after the
    /// nested part is accepted, and the later fields keep their old values. If the nested decode
    /// fails, this call fails too, although any fields already decoded stay overwritten.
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
          if (__currentIndex == __indexLimit) {
            __valid = true;
            goto __tag0;
          }

          // The nested call is bounded by this record's end and advances __currentIndex by the
          // nested record's declared size. A nested prefix larger than the remaining room
          // therefore fails the whole record.
          if (!chnlAttrs.UnpackWireBytes(__wireBytes,
                                     ref __currentIndex,
                                     __indexLimit)) {
            __valid = false;
            goto __tag0;
          }

          if (__currentIndex + 4 > __indexLimit) {
            __valid = (__currentIndex == __indexLimit);
            goto __tag0;
          }
          // Built as a signed int, so a first byte of 0x80 or more gives a negative value. The
          // writer emits the same two's-complement bytes, so -1 round-trips as FF FF FF FF.
          partitionId =
            (__wireBytes[__currentIndex] << 24)
            | (__wireBytes[__currentIndex + 1] << 16)
            | (__wireBytes[__currentIndex + 2] << 8)
            | (__wireBytes[__currentIndex + 3]);
          __currentIndex += 4;
          if (__currentIndex + 4 > __indexLimit) {
            __valid = (__currentIndex == __indexLimit);
            goto __tag0;
          }
          bufId =
            (__wireBytes[__currentIndex] << 24)
            | (__wireBytes[__currentIndex + 1] << 16)
            | (__wireBytes[__currentIndex + 2] << 8)
            | (__wireBytes[__currentIndex + 3]);
          __currentIndex += 4;
          if (__currentIndex + 4 > __indexLimit) {
            __valid = (__currentIndex == __indexLimit);
            goto __tag0;
          }
          inUse =
            ((__wireBytes[__currentIndex] != 0)
             || (__wireBytes[__currentIndex + 1] != 0)
             || (__wireBytes[__currentIndex + 2] != 0)
             || (__wireBytes[__currentIndex + 3] != 0));
          __currentIndex += 4;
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

      // The nested record writes its own 24-byte prefixed block and moves __index past it before
      // the remaining words are written.
      chnlAttrs.PackWireBytes(__destination, ref __index);

      __destination[__index++] = (byte)(partitionId >> 24);
      __destination[__index++] = (byte)(partitionId >> 16);
      __destination[__index++] = (byte)(partitionId >> 8);
      __destination[__index++] = (byte)(partitionId);
      __destination[__index++] = (byte)(bufId >> 24);
      __destination[__index++] = (byte)(bufId >> 16);
      __destination[__index++] = (byte)(bufId >> 8);
      __destination[__index++] = (byte)(bufId);
      __destination[__index++] = (byte)(0);
      __destination[__index++] = (byte)(0);
      __destination[__index++] = (byte)(0);
      __destination[__index++] = (byte)((inUse) ? 1 : 0);
    }

    public JsonNode ToJson()
    {
      var jsonNode = new JsonObject();
      jsonNode.Add("chnlAttrs", chnlAttrs.ToJson());
      jsonNode.Add("partitionId", partitionId);
      jsonNode.Add("bufId", bufId);
      jsonNode.Add("inUse", inUse);
      return jsonNode;
    }

    /// <summary>
    /// The nested fields are filled first from the chnlAttrs object, then the scalars. A failure
    /// partway leaves the earlier assignments in place.
    /// </summary>
    public void FromJson(JsonNode jvalue)
    {
      chnlAttrs.FromJson(jvalue["chnlAttrs"]);
      partitionId = (int)jvalue["partitionId"];
      bufId = (int)jvalue["bufId"];
      inUse = (bool)jvalue["inUse"];
    }

    /// <summary>
    /// Compares the nested fields first through ChannelAttributes.ValueEquals, then the scalars in
    /// order. A null argument gives false.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
      if (__otherObj == null) {
        return false;
      } else {
        var __castedObj = (ChannelConfiguration)__otherObj;
        if (false == chnlAttrs.ValueEquals(__castedObj.chnlAttrs)) {
          return false;
        }
        if (partitionId != __castedObj.partitionId) {
          return false;
        }
        if (bufId != __castedObj.bufId) {
          return false;
        }
        if (inUse != __castedObj.inUse) {
          return false;
        }

        return true;
      }
    }
  }
}
