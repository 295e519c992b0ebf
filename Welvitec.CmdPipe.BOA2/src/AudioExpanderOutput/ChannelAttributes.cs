/*
 * Converts a five-field settings record (three boolean flags, a float and an unsigned integer) to
 * and from a fixed 24-byte big-endian layout and JSON, and compares two records field by field.
 * After the 4-byte size prefix, each value takes one 4-byte word, flags included. The reader and
 * writer use the same framing as the other records here. ChannelConfiguration embeds this record
 * by calling its index-based pack and unpack overloads.
 */
using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.AudioExpanderOutput
{
  public sealed class ChannelAttributes :
    IBAWireStructMarshalingClass,
    IBAJsonClass,
    IBAObjectClass
  {

    public ChannelAttributes()
    {
      audioOn = false;
      fullScale = 0.0f;
      scaledFactorLevel = 0;
      mute = false;
      invert = false;
    }

    private bool audioOn;
    public bool AudioOn
    {
      get => audioOn;
      set => audioOn = value;
    }

    private float fullScale;
    public float FullScale
    {
      get => fullScale;
      set => fullScale = value;
    }

    private uint scaledFactorLevel;
    public uint ScaledFactorLevel
    {
      get => scaledFactorLevel;
      set => scaledFactorLevel = value;
    }

    private bool mute;
    public bool Mute
    {
      get => mute;
      set => mute = value;
    }

    private bool invert;
    public bool Invert
    {
      get => invert;
      set => invert = value;
    }

    /// <summary>
    /// Prefix plus five 4-byte words: 4 + 5 * 4 = 24.
    /// </summary>
    public int WireByteSize { get => 24; }

    public bool SizeIsConstant { get => true; }

    public Type ValueType()
    {
      return typeof(ChannelAttributes);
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
    /// Fails with __index unchanged on a missing, too small or overlong prefix. A record that ends
    /// on a word boundary is accepted, and the later fields keep their old values. A stray partial
    /// word fails the call after the earlier fields have already been overwritten.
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
          if (__currentIndex + 4 > __indexLimit) {
            __valid = (__currentIndex == __indexLimit);
            goto __tag0;
          }
          // A flag is true when any of its four bytes is nonzero, so 00 00 01 00 and 00 00 00 01
          // both decode as true.
          audioOn =
            ((__wireBytes[__currentIndex] != 0)
             || (__wireBytes[__currentIndex + 1] != 0)
             || (__wireBytes[__currentIndex + 2] != 0)
             || (__wireBytes[__currentIndex + 3] != 0));
          __currentIndex += 4;

          if (__currentIndex + 4 > __indexLimit) {
            __valid = (__currentIndex == __indexLimit);
            goto __tag0;
          }
          {
            // The wire float is a big-endian IEEE single. Reversing its bytes into a scratch array
            // gives the order BitConverter reads on a little-endian host. Example: 3F 80 00 00 on
            // the wire yields 1.0f.
            var word = new byte[4];
            word[0] = __wireBytes[__currentIndex + 3];
            word[1] = __wireBytes[__currentIndex + 2];
            word[2] = __wireBytes[__currentIndex + 1];
            word[3] = __wireBytes[__currentIndex];
            fullScale = BitConverter.ToSingle(word, 0);
          }
          __currentIndex += 4;

          if (__currentIndex + 4 > __indexLimit) {
            __valid = (__currentIndex == __indexLimit);
            goto __tag0;
          }
          scaledFactorLevel =
            ((uint)__wireBytes[__currentIndex] << 24)
            | ((uint)__wireBytes[__currentIndex + 1] << 16)
            | ((uint)__wireBytes[__currentIndex + 2] << 8)
            | ((uint)__wireBytes[__currentIndex + 3]);
          __currentIndex += 4;

          if (__currentIndex + 4 > __indexLimit) {
            __valid = (__currentIndex == __indexLimit);
            goto __tag0;
          }
          mute =
            ((__wireBytes[__currentIndex] != 0)
              || (__wireBytes[__currentIndex + 1] != 0)
              || (__wireBytes[__currentIndex + 2] != 0)
              || (__wireBytes[__currentIndex + 3] != 0));
          __currentIndex += 4;
          if (__currentIndex + 4 > __indexLimit) {
            __valid = (__currentIndex == __indexLimit);
            goto __tag0;
          }
          invert =
            ((__wireBytes[__currentIndex] != 0)
              || (__wireBytes[__currentIndex + 1] != 0)
              || (__wireBytes[__currentIndex + 2] != 0)
              || (__wireBytes[__currentIndex + 3] != 0));
          __currentIndex += 4;
        }
      }

    __tag0:
      if (__valid) {
        // Moving by the declared size skips any bytes a longer record carries after the fifth
        // word.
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
      // The prefix is whatever size the caller passes. The public overloads always pass
      // WireByteSize, 24.
      __destination[__index++] = (byte)(__structSize >> 24);
      __destination[__index++] = (byte)(__structSize >> 16);
      __destination[__index++] = (byte)(__structSize >> 8);
      __destination[__index++] = (byte)(__structSize);
      __destination[__index++] = (byte)(0);
      __destination[__index++] = (byte)(0);
      __destination[__index++] = (byte)(0);
      // Flags are always written as a whole word of 00 00 00 00 or 00 00 00 01. Any other nonzero
      // pattern the reader accepted therefore comes back as 00 00 00 01 after a round trip.
      __destination[__index++] = (byte)((audioOn) ? 1 : 0);
      {
        // GetBytes returns bytes in host order. Writing them in reverse makes a little-endian host
        // emit the big-endian form, so 1.0f becomes 3F 80 00 00.
        var word = BitConverter.GetBytes(fullScale);
        __destination[__index++] = word[3];
        __destination[__index++] = word[2];
        __destination[__index++] = word[1];
        __destination[__index++] = word[0];
      }
      __destination[__index++] = (byte)(scaledFactorLevel >> 24);
      __destination[__index++] = (byte)(scaledFactorLevel >> 16);
      __destination[__index++] = (byte)(scaledFactorLevel >> 8);
      __destination[__index++] = (byte)(scaledFactorLevel);
      __destination[__index++] = (byte)(0);
      __destination[__index++] = (byte)(0);
      __destination[__index++] = (byte)(0);
      __destination[__index++] = (byte)((mute) ? 1 : 0);
      __destination[__index++] = (byte)(0);
      __destination[__index++] = (byte)(0);
      __destination[__index++] = (byte)(0);
      __destination[__index++] = (byte)((invert) ? 1 : 0);
    }

    public JsonNode ToJson()
    {
      var jsonNode = new JsonObject();
      jsonNode.Add("audioOn", audioOn);
      jsonNode.Add("fullScale", fullScale);
      jsonNode.Add("scaledFactorLevel", scaledFactorLevel);
      jsonNode.Add("mute", mute);
      jsonNode.Add("invert", invert);
      return jsonNode;
    }

    /// <summary>
    /// Reads the same keys that ToJson writes. Fields assigned before a failing conversion keep
    /// their new values.
    /// </summary>
    public void FromJson(JsonNode jvalue)
    {
      audioOn = (bool)jvalue["audioOn"];
      fullScale = (float)jvalue["fullScale"];
      scaledFactorLevel = (uint)jvalue["scaledFactorLevel"];
      mute = (bool)jvalue["mute"];
      invert = (bool)jvalue["invert"];
    }

    /// <summary>
    /// The float comparison uses !=, so a NaN fullScale makes two otherwise identical instances
    /// unequal. A null argument gives false, and another implementing type throws at the cast.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
      if (__otherObj == null) {
        return false;
      } else {
        var __castedObj = (ChannelAttributes)__otherObj;
        if (audioOn != __castedObj.audioOn) {
          return false;
        }
        if (fullScale != __castedObj.fullScale) {
          return false;
        }
        if (scaledFactorLevel != __castedObj.scaledFactorLevel) {
          return false;
        }
        if (mute != __castedObj.mute) {
          return false;
        }
        if (invert != __castedObj.invert) {
          return false;
        }
        return true;
      }
    }
  }
}
