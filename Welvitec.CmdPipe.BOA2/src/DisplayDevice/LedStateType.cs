/*
 * Holds an LED colour and a flashing flag, and converts them to and from a fixed 12-byte
 * big-endian wire record and a JSON object. The wire record starts with a 4-byte size that counts
 * itself, followed by one 4-byte word per field. UnpackWireBytes checks that size against the
 * caller's limit before it reads any field. Every PackWireBytes overload goes through one private
 * writer that emits the same layout.
 */
using System;
using Welvitec;
using Welvitec.CmdPipe.BOA2;
using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.BlockInterface;

namespace Welvitec.CmdPipe.BOA2.DisplayDevice
{
  public sealed class LedStateType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
  {
    /// <summary>
    /// On the wire this is the enum's integer value, sent as a big-endian 32-bit word.
    /// </summary>
    private LedColor color;
    /// <summary>
    /// Sent as a full 4-byte word: unpacking reads any nonzero byte as true, and packing writes 0
    /// or 1 in the last byte.
    /// </summary>
    private bool flashing;
    
    public LedStateType() {
      this.color = LedColor.LED_OFF;
      this.flashing = false;
    }
    public LedColor Color {
      get {
        return this.color;
      }
      set {
        this.color = value;
      }
    }
    public bool Flashing {
      get {
        return this.flashing;
      }
      set {
        this.flashing = value;
      }
    }
    /// <summary>
    /// Size
    /// </summary>
    ///
    public int WireByteSize {
      get {
        // A 4-byte size header plus two 4-byte fields.
        return 12;
      }
    }
    /// <summary>
    /// Gets a value indicating whether is constant size.
    /// </summary>
    ///
    public bool SizeIsConstant {
      get {
        return true;
      }
    } 
    /// <summary>
    /// Value Type of the specific IBAWireStructMarshalingClass class instance
    /// </summary>
    public Type ValueType() {
      return typeof(LedStateType);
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
      // Reads from offset 0 and uses the whole array as the limit; the advanced index is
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

      // Fails at once, with every field untouched, when fewer than 4 bytes remain for the size
      // header.
      bool result = (__unpackIndex + 4) <= __indexLimit;
      if(result) {
        __structSize = (uint)(__wireBytes[__unpackIndex] << 24 | __wireBytes[__unpackIndex+(1)] << 16 | __wireBytes[__unpackIndex+(2)] << 8 | __wireBytes[__unpackIndex+(3)]);
        __unpackIndex += 4;
        // A size of 4 or less leaves no room for a field, and a size that runs past the limit
        // would read outside the buffer, so both reject the record before any field changes.
        if (__structSize <= 4 || __index + __structSize > __indexLimit)
          return false; // malformed, this stops the wire parser in it's track smartly

        // From here on only the record's own bytes count, so the extra bytes of a longer record
        // are skipped rather than read as the next record.
        __indexLimit = (int)(__index + __structSize);

        // A record that ends exactly on a field boundary is accepted, and the unread fields keep
        // their old values; one that ends inside a field fails. Example: a size of 8 at index 0
        // reads color from bytes 4 to 7, finds 8 + 4 > 8 for flashing, and still returns true.
        if((__unpackIndex + 4) > __indexLimit) {
          result = ((__unpackIndex) == __indexLimit);
        } 
        else {
          color = (LedColor)(__wireBytes[__unpackIndex] << 24 | __wireBytes[__unpackIndex+(1)] << 16 | __wireBytes[__unpackIndex+(2)] << 8 | __wireBytes[__unpackIndex+(3)]);
          __unpackIndex += 4;
        }

        if((__unpackIndex + 4) > __indexLimit) {
          result = ((__unpackIndex) == __indexLimit);
        } 
        else {
          flashing = __wireBytes[__unpackIndex] != 0 || __wireBytes[__unpackIndex+(1)] != 0 || __wireBytes[__unpackIndex+(2)] != 0 || __wireBytes[__unpackIndex+(3)] != 0;
          __unpackIndex += 4;
        }
      }

      // The caller's index moves by the declared size, not by the bytes actually read, and only on
      // success.
      if (result)
        __index += (int)__structSize;

      return result;
    }
    /// <summary>
    /// Pack to Binary Bytes
    /// </summary>
    public byte[] PackWireBytes() {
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
      // Example: a color with value 2 and flashing true are written as 00 00 00 0C 00 00 00 02 00
      // 00 00 01.
      __destination[__index++] = (byte)((__structSize >> 24) & 0xff);
      __destination[__index++] = (byte)((__structSize >> 16) & 0xff);
      __destination[__index++] = (byte)((__structSize >> 8) & 0xff);
      __destination[__index++] = (byte)((__structSize) & 0xff);
      __destination[__index++] = (byte)(((int)color >> 24) & 0xff);
      __destination[__index++] = (byte)(((int)color >> 16) & 0xff);
      __destination[__index++] = (byte)(((int)color >> 8) & 0xff);
      __destination[__index++] = (byte)(((int)color) & 0xff);
      __destination[__index++] = 0;
      __destination[__index++] = 0;
      __destination[__index++] = 0;
      __destination[__index++] = (byte)((flashing ? 1 : 0));
    }
    /// <summary>
    /// Json
    /// </summary>
    public System.Text.Json.Nodes.JsonNode ToJson()
    {
      return new System.Text.Json.Nodes.JsonObject() {

                { "color", color.ToString() },
                { "flashing", flashing },
            };
    }
    /// <summary>
    /// FromJson processing
    /// </summary>
    public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
    {
            // Needs a LedColor member name or a numeric string; a missing "color" key throws
            // before any field is set.
            this.color = (LedColor)Enum.Parse<LedColor>( jvalue["color"].ToString() );
            this.flashing = (bool)jvalue["flashing"];
        }
    /// <summary>
    /// Value Equals of the specific IBAWireStructMarshalingClass class instance
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
      if(__otherObj==null)
        return false;

      // Throws if the other object is not a LedStateType, so callers must compare like with like.
      LedStateType __otherCls = (LedStateType)__otherObj;

      if(color != __otherCls.color) 
        return false;

      if(flashing != __otherCls.flashing) 
        return false;


      return true;
    }

  }
}
