 /*
  * Holds a set of channel settings: a crosspoint flag, a level and its lower and upper bounds, two
  * mute flags and a text label. It converts them to and from a variable-length big-endian wire
  * record and a JSON object. A record starts with a 4-byte size that counts itself, then six
  * 4-byte words, then a length-prefixed, zero-terminated UTF-8 label, so its length depends on the
  * label. WireByteSize supplies that size to the PackWireBytes overloads, which share one private
  * writer. UnpackWireBytes reads the fields in the same order and checks each one against the
  * record's declared end.
  */
 using System;
using System.Collections.Generic;
using System.Text;
using Welvitec;
using Welvitec.CmdPipe.BOA2;
using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.BlockInterface;

namespace Welvitec.CmdPipe.BOA2.GainSharingAutoMixerInterface
{
  public sealed class PerChannelAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
  {
    /// <summary>
    /// Sent as a 4-byte word: unpacking reads any nonzero byte as true, and packing writes 0 or 1
    /// in the last byte; channelMute and inputMute use the same rule.
    /// </summary>
    private bool crosspoint;
    /// <summary>
    /// Sent as a big-endian IEEE 754 single, like channelMinLevel and channelMaxLevel; no order
    /// between the level and its bounds is enforced here.
    /// </summary>
    private float channelLevel;
    private float channelMinLevel;
    private float channelMaxLevel;
    private bool channelMute;
    private bool inputMute;
    /// <summary>
    /// Must stay non-null, because WireByteSize and packing pass it to Encoding.UTF8.GetBytes,
    /// which throws on null, and the setter accepts any value.
    /// </summary>
    private string label;
    
    public PerChannelAttrs() {
      this.crosspoint = false;
      this.channelLevel = ((float) (0));
      this.channelMinLevel = ((float) (0));
      this.channelMaxLevel = ((float) (0));
      this.channelMute = false;
      this.inputMute = false;
      this.label = string.Empty;
    }
    public bool Crosspoint {
      get {
        return this.crosspoint;
      }
      set {
        this.crosspoint = value;
      }
    }
    public float ChannelLevel {
      get {
        return this.channelLevel;
      }
      set {
        this.channelLevel = value;
      }
    }
    public float ChannelMinLevel {
      get {
        return this.channelMinLevel;
      }
      set {
        this.channelMinLevel = value;
      }
    }
    public float ChannelMaxLevel {
      get {
        return this.channelMaxLevel;
      }
      set {
        this.channelMaxLevel = value;
      }
    }
    public bool ChannelMute {
      get {
        return this.channelMute;
      }
      set {
        this.channelMute = value;
      }
    }
    public bool InputMute {
      get {
        return this.inputMute;
      }
      set {
        this.inputMute = value;
      }
    }
    public string Label {
      get {
        return this.label;
      }
      set {
        this.label = value;
      }
    }
    /// <summary>
    /// Size
    /// </summary>
    ///
    public int WireByteSize {
      get {
        // 28 bytes cover the size header and the six fixed words; 5 more cover the 4-byte label
        // length and the terminator. Example: a label "Mic" gives 28 + 3 + 5 = 36.
        return 28 + Encoding.UTF8.GetBytes(label).Length + 5;
      }
    }
    /// <summary>
    /// Gets a value indicating whether is constant size.
    /// </summary>
    ///
    public bool SizeIsConstant {
      get {
        // The label makes the length vary, so callers must ask WireByteSize for each instance.
        return false;
      }
    } 
    /// <summary>
    /// Value Type of the specific IBAWireStructMarshalingClass class instance
    /// </summary>
    public Type ValueType() {
      return typeof(PerChannelAttrs);
    }
    /// <summary>
    /// Value of the specific IBAWireStructMarshalingClass class instance
    /// </summary>
    public Object AsValue() {
      return this;
    }
    /// <summary>
    /// Unpack Binary Wire Bytes
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes) {
      int dummy = 0;
      // Reads from offset 0 and uses the array length as the limit; the advanced index is
      // discarded.
      return UnpackWireBytes(
        __wireBytes,
        ref dummy,
        __wireBytes.Length
      );
    }
    /// <summary>
    /// Unpack Binary Wire Bytes
    /// </summary>
    public bool UnpackWireBytes(
      byte[] __wireBytes,
      ref int __index,
      int __indexLimit)
    {
      int __unpackIndex = __index;
      uint __structSize = 0;

      // Fails with every field untouched when fewer than 4 bytes remain for the size header.
      bool result = (__unpackIndex + 4) <= __indexLimit;
      if(result) {
        __structSize = (uint)(__wireBytes[__unpackIndex] << 24 | __wireBytes[__unpackIndex+(1)] << 16 | __wireBytes[__unpackIndex+(2)] << 8 | __wireBytes[__unpackIndex+(3)]);
        __unpackIndex += 4;
        // A size of 4 or less leaves no room for fields, and a size past the limit would read
        // beyond the buffer, so both stop unpacking before any field changes.
        if (__structSize <= 4 || __index + __structSize > __indexLimit)
          return false; // malformed, this stops the wire parser in it's track smartly

        // Later checks use the record's declared end, so the extra bytes of a record longer than
        // this layout are skipped.
        __indexLimit = (int)(__index + __structSize);

        // A record that ends exactly on a field boundary succeeds, and the unread fields keep
        // their values. One that ends inside a field sets result to false, and later checks repeat
        // that answer because the index no longer moves. Fields read before that point keep their
        // new values.
        if((__unpackIndex + 4) > __indexLimit) {
          result = ((__unpackIndex) == __indexLimit);
        } 
        else {
          crosspoint = __wireBytes[__unpackIndex] != 0 || __wireBytes[__unpackIndex+(1)] != 0 || __wireBytes[__unpackIndex+(2)] != 0 || __wireBytes[__unpackIndex+(3)] != 0;
          __unpackIndex += 4;
        }

        if((__unpackIndex + 4) > __indexLimit) {
          result = ((__unpackIndex) == __indexLimit);
        } 
        else {
          // BitConverter uses host byte order, so the big-endian wire bytes are reversed before
          // conversion; this gives the right value on a little-endian host.
          byte[] __netOrderUint32Array_channelLevel = {
            __wireBytes[__unpackIndex+(3)],
            __wireBytes[__unpackIndex+(2)],
            __wireBytes[__unpackIndex+(1)],
            __wireBytes[__unpackIndex] 
          };
          channelLevel = BitConverter.ToSingle(__netOrderUint32Array_channelLevel, 0);
          __unpackIndex += 4;
        }

        if((__unpackIndex + 4) > __indexLimit) {
          result = ((__unpackIndex) == __indexLimit);
        } 
        else {
          byte[] __netOrderUint32Array_channelMinLevel = {
            __wireBytes[__unpackIndex+(3)],
            __wireBytes[__unpackIndex+(2)],
            __wireBytes[__unpackIndex+(1)],
            __wireBytes[__unpackIndex] 
          };
          channelMinLevel = BitConverter.ToSingle(__netOrderUint32Array_channelMinLevel, 0);
          __unpackIndex += 4;
        }

        if((__unpackIndex + 4) > __indexLimit) {
          result = ((__unpackIndex) == __indexLimit);
        } 
        else {
          byte[] __netOrderUint32Array_channelMaxLevel = {
            __wireBytes[__unpackIndex+(3)],
            __wireBytes[__unpackIndex+(2)],
            __wireBytes[__unpackIndex+(1)],
            __wireBytes[__unpackIndex] 
          };
          channelMaxLevel = BitConverter.ToSingle(__netOrderUint32Array_channelMaxLevel, 0);
          __unpackIndex += 4;
        }

        if((__unpackIndex + 4) > __indexLimit) {
          result = ((__unpackIndex) == __indexLimit);
        } 
        else {
          channelMute = __wireBytes[__unpackIndex] != 0 || __wireBytes[__unpackIndex+(1)] != 0 || __wireBytes[__unpackIndex+(2)] != 0 || __wireBytes[__unpackIndex+(3)] != 0;
          __unpackIndex += 4;
        }

        if((__unpackIndex + 4) > __indexLimit) {
          result = ((__unpackIndex) == __indexLimit);
        } 
        else {
          inputMute = __wireBytes[__unpackIndex] != 0 || __wireBytes[__unpackIndex+(1)] != 0 || __wireBytes[__unpackIndex+(2)] != 0 || __wireBytes[__unpackIndex+(3)] != 0;
          __unpackIndex += 4;
        }

        if((__unpackIndex + 4) > __indexLimit) {
          result = ((__unpackIndex) == __indexLimit);
        } 
        else {
          // The length counts the terminator: a value of 4 means three text bytes plus the zero
          // byte.
          UInt32 string__label_strLen = (UInt32)(__wireBytes[__unpackIndex] << 24 | __wireBytes[__unpackIndex+(1)] << 16 | __wireBytes[__unpackIndex+(2)] << 8 | __wireBytes[__unpackIndex+(3)]);
          __unpackIndex += 4;

          // A label that runs past the record's end returns false at once and leaves the caller's
          // index unmoved, though the earlier fields have already been replaced.
          if((__unpackIndex + string__label_strLen) > __indexLimit)
            return false;

          // Lengths 0 and 1 both give an empty label; for longer labels the last byte is dropped
          // as the terminator without its value being checked.
          if(string__label_strLen > 1)
            label = System.Text.Encoding.UTF8.GetString(__wireBytes, __unpackIndex, (int)(string__label_strLen - 1));
          else
            label = string.Empty;
          // Advances past the terminator as well. This is the last field, so any bytes after it
          // inside the declared size are skipped by the index update below.
          __unpackIndex += (int)(string__label_strLen);
        }
      }

      // The caller's index advances by the declared size only on success; on failure it stays
      // where it was.
      if (result)
        __index += (int)__structSize;

      return result;
    }
    /// <summary>
    /// Pack to Binary Bytes
    /// </summary>
    public byte[] PackWireBytes() {
      // Read once here, so the buffer length and the size written into the header agree.
      int __structSize = WireByteSize;
      byte[] __destination = new byte[__structSize];
      int __index = 0;
      PackWireBytes(
        __destination, 
        ref __index,
        __structSize
      );

      return __destination;
    }
    
    public void PackWireBytes(
      byte[] __destination,
      ref int __index)
    {
      // The caller's buffer must hold WireByteSize bytes from the index onward, or the writes run
      // off its end with an IndexOutOfRangeException.
      PackWireBytes(
        __destination, 
        ref __index,
        WireByteSize
      );
    }
    
    private void PackWireBytes(
      byte[] __destination,
      ref int __index,
      int __structSize)
    {
      // Every public path supplies WireByteSize as this size.
      __destination[__index++] = (byte)((__structSize >> 24) & 0xff);
      __destination[__index++] = (byte)((__structSize >> 16) & 0xff);
      __destination[__index++] = (byte)((__structSize >> 8) & 0xff);
      __destination[__index++] = (byte)((__structSize) & 0xff);
      __destination[__index++] = 0;
      __destination[__index++] = 0;
      __destination[__index++] = 0;
      __destination[__index++] = (byte)((crosspoint ? 1 : 0));
      // GetBytes returns host order, so writing indexes 3 down to 0 puts the most significant byte
      // first on a little-endian host, the mirror of the unpack side.
      byte[] __netOrderUint32Array_channelLevel = BitConverter.GetBytes(channelLevel);
      __destination[__index++] = __netOrderUint32Array_channelLevel[3];
      __destination[__index++] = __netOrderUint32Array_channelLevel[2];
      __destination[__index++] = __netOrderUint32Array_channelLevel[1];
      __destination[__index++] = __netOrderUint32Array_channelLevel[0];
      byte[] __netOrderUint32Array_channelMinLevel = BitConverter.GetBytes(channelMinLevel);
      __destination[__index++] = __netOrderUint32Array_channelMinLevel[3];
      __destination[__index++] = __netOrderUint32Array_channelMinLevel[2];
      __destination[__index++] = __netOrderUint32Array_channelMinLevel[1];
      __destination[__index++] = __netOrderUint32Array_channelMinLevel[0];
      byte[] __netOrderUint32Array_channelMaxLevel = BitConverter.GetBytes(channelMaxLevel);
      __destination[__index++] = __netOrderUint32Array_channelMaxLevel[3];
      __destination[__index++] = __netOrderUint32Array_channelMaxLevel[2];
      __destination[__index++] = __netOrderUint32Array_channelMaxLevel[1];
      __destination[__index++] = __netOrderUint32Array_channelMaxLevel[0];
      __destination[__index++] = 0;
      __destination[__index++] = 0;
      __destination[__index++] = 0;
      __destination[__index++] = (byte)((channelMute ? 1 : 0));
      __destination[__index++] = 0;
      __destination[__index++] = 0;
      __destination[__index++] = 0;
      __destination[__index++] = (byte)((inputMute ? 1 : 0));
      byte[] __bytestring_label = Encoding.UTF8.GetBytes(label);
      // The length field is the UTF-8 byte count plus 1 for the terminator written last. Example:
      // "Mic" is written as 00 00 00 04 followed by 4D 69 63 00.
      int __bytestringLen_label = __bytestring_label.Length + 1;
      __destination[__index++] = (byte)((__bytestringLen_label >> 24) & 0xff);
      __destination[__index++] = (byte)((__bytestringLen_label >> 16) & 0xff);
      __destination[__index++] = (byte)((__bytestringLen_label >> 8) & 0xff);
      __destination[__index++] = (byte)((__bytestringLen_label) & 0xff);
      __bytestring_label.CopyTo(__destination, __index);
      __index += __bytestring_label.Length;
      __destination[__index++] = 0; // null terminator
    }
    /// <summary>
    /// Json
    /// </summary>
    public System.Text.Json.Nodes.JsonNode ToJson()
    {
      return new System.Text.Json.Nodes.JsonObject() {

                { "crosspoint", crosspoint },
                { "channelLevel", channelLevel },
                { "channelMinLevel", channelMinLevel },
                { "channelMaxLevel", channelMaxLevel },
                { "channelMute", channelMute },
                { "inputMute", inputMute },
                { "label", label },
            };
    }
    /// <summary>
    /// FromJson processing
    /// </summary>
    public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
    {
            // A missing boolean or number key makes its cast throw, but a missing "label" key sets
            // label to null.
            this.crosspoint = (bool)jvalue["crosspoint"];
            this.channelLevel = (float)(float)jvalue["channelLevel"];
            this.channelMinLevel = (float)(float)jvalue["channelMinLevel"];
            this.channelMaxLevel = (float)(float)jvalue["channelMaxLevel"];
            this.channelMute = (bool)jvalue["channelMute"];
            this.inputMute = (bool)jvalue["inputMute"];
            this.label = (string)jvalue["label"];
        }
    /// <summary>
    /// Value Equals of the specific IBAWireStructMarshalingClass class instance
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
      // Returns false for null; the cast below throws when the other object is not a
      // PerChannelAttrs.
      if(__otherObj==null)
        return false;

      PerChannelAttrs __otherCls = (PerChannelAttrs)__otherObj;

      if(crosspoint != __otherCls.crosspoint) 
        return false;

      // Floats are compared with !=, so two instances that both hold NaN here are reported as
      // different.
      if(channelLevel != __otherCls.channelLevel) 
        return false;

      if(channelMinLevel != __otherCls.channelMinLevel) 
        return false;

      if(channelMaxLevel != __otherCls.channelMaxLevel) 
        return false;

      if(channelMute != __otherCls.channelMute) 
        return false;

      if(inputMute != __otherCls.inputMute) 
        return false;

      // Strings are compared by value using ordinal comparison.
      if(label != __otherCls.label) 
        return false;


      return true;
    }

  }
}
