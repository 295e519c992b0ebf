///////////////////////////////////////////////////////
//
// Defines and implements the following parameterized datatype(s):
//
//       Welvitec.CmdPipe.BOA2.AnalogInput.PotAttachedType

using System;
using System.Text.Json;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2;

// Namespace and Name of this struct type:
namespace Welvitec.CmdPipe.BOA2.AnalogInput {
 /// <summary>
 /// Holds a channel number and an attached flag, and converts them both ways between a 12-byte wire
 /// form (a 4-byte big-endian length prefix plus two 4-byte slots) and a two-key JSON object. It
 /// uses the same length-prefixed scheme as PerChannelAttrs, so shorter or longer structs from the
 /// wire are handled the same way.
 /// </summary>
 public sealed class PotAttachedType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass { 

    private uint channel;
    private bool isAttached;

    // constructor initializing fields to their defaults:
  public PotAttachedType() { 
      channel = (uint) 0; 
      isAttached = (bool) false; 
    } 

    public uint Channel { 
      get { return this.channel; } 
      set { this.channel = value;  } 
    } 

    public bool IsAttached { 
      get { return this.isAttached; } 
      set { this.isAttached = value;  } 
    } 

    /// <summary>
    /// 12 = 4-byte prefix + 4-byte channel + 4-byte isAttached slot.
    /// </summary>
    public int WireByteSize { get { return 12; } }
    public bool SizeIsConstant { get { return true; } }

    public Type ValueType() { return typeof(PotAttachedType); }
    public Object AsValue() { return this; }  // return the complete object as a whole

    /// <summary>
    /// Unpacks from offset 0, using the array length as the limit; the advanced index is discarded.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes) {
       int __startingIndex = 0;
       return UnpackWireBytes(__wireBytes, ref __startingIndex, __wireBytes.Length);
    }

    /// <summary>
    /// Reads the big-endian length prefix and narrows the limit to it, then reads each field only
    /// while four bytes remain. For example, prefix 8 reads only channel, then finds ptr equal to
    /// the limit and succeeds with isAttached unchanged. Prefix 6 fails. Prefix 16 reads both
    /// fields and the caller's index skips the extra 4 bytes. On failure __index is not moved.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
       uint structSize = 0; int ptr = __index;
       bool success = (ptr + 4) <= __indexLimit;
       if (success) {
          structSize = ((uint)__wireBytes[ptr] << 24) | ((uint)__wireBytes[ptr+1] << 16) 
                    | ((uint)__wireBytes[ptr+2] << 8) | (uint)__wireBytes[ptr+3];
          unchecked { ptr += 4; }   // this never overflows
          // Lengths of 4 or less hold no fields; the sum is computed in long, so an oversized
          // prefix is rejected instead of wrapping.
          if ((structSize <= 4) || ((__index + structSize) > __indexLimit)) { 
             success = false; 
          } else { 
              __indexLimit = __index + (int) structSize;
              if ((ptr + 4) <= __indexLimit) {
                // The channel is assembled high byte first, and ptr advances within the expression
                // itself, so no separate step follows it.
                channel = (uint) // high byte...
                        (((uint)__wireBytes[ptr++] << 24 ) |
                        ((uint)__wireBytes[ptr++] << 16) | 
                        ((uint)__wireBytes[ptr++] << 8) | 
                        (uint)__wireBytes[ptr++]);
                if ((ptr + 4) <= __indexLimit) {
                   // Any non-zero byte in the slot reads as attached; packing only writes 00 00 00
                   // 01 or all zeros.
                   isAttached = (__wireBytes[ptr] != 0) || (__wireBytes[ptr+1] != 0) || 
                            (__wireBytes[ptr+2] != 0) || (__wireBytes[ptr+3] != 0);
                unchecked { ptr += 4; }
                } else { success = (ptr == __indexLimit); }
                } else { success = (ptr == __indexLimit); }
              // whether or not extension fields succeed, the size of this struct is known
              if (success) { __index += (int) structSize; }
          }
       }
       return success;
    }

    /// <summary>
    /// Returns a new 12-byte array that starts with the prefix 00 00 00 0C.
    /// </summary>
    public byte[] PackWireBytes() {
       int __allocatedSize = WireByteSize;
       byte[] __tempWireBytes = new byte[__allocatedSize];
       int __setAllocatedIndex = 0;
       PackWireBytes(__tempWireBytes, ref __setAllocatedIndex, __allocatedSize);
       return __tempWireBytes;
    }

    /// <summary>
    /// The destination needs 12 bytes from __index onward; __index ends 12 further on.
    /// </summary>
    public void PackWireBytes(byte[] __destination, ref int __index) {
       PackWireBytes(__destination, ref __index, WireByteSize);
    }

    /// <summary>
    /// Both public overloads pass WireByteSize, which keeps the prefix equal to the 8 field bytes
    /// plus the 4 prefix bytes written here.
    /// </summary>
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
       // Store Length Prefix
       __destination[__index++] = (byte) ( __structSize >> (int)24);
       __destination[__index++] = (byte) ( __structSize >> (int)16 );
       __destination[__index++] = (byte) ( __structSize >> (int)8 );
       __destination[__index++] = (byte) (__structSize);

       unchecked {
                // channel is written high byte first, matching the read in UnpackWireBytes.
                __destination[__index++] = (byte)(channel >> (int)24);
                __destination[__index++] = (byte)(channel >> (int)16);
                __destination[__index++] = (byte)(channel >> (int)8);
                __destination[__index++] = (byte)(channel);
                  // The flag takes a full 4-byte slot, with its value in the last byte.
                  __destination[__index++] = 0; 
                  __destination[__index++] = 0; 
                  __destination[__index++] = 0; 
                  __destination[__index++] = (byte)( isAttached ? 0x01 : 0);

       }
    }

    /// <summary>
    /// channel is written as a JSON number and isAttached as a JSON boolean, under the same names
    /// that FromJson reads.
    /// </summary>
    public JsonNode ToJson() {
    return new JsonObject() {
      { "channel",  channel },      { "isAttached",  isAttached }    };
    }

    
    /// <summary>
    /// channel is set first, so it keeps its new value if the isAttached conversion then throws.
    /// </summary>
    public void FromJson(JsonNode jvalue) {
        channel = (uint)jvalue["channel"]; 
        isAttached = (bool)jvalue["isAttached"]; 
    }

    /// <summary>
    /// Returns false for null; the cast throws if the other object is not a PotAttachedType;
    /// otherwise both fields must match.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
      if (__otherObj == null) {
        return false;
      } else {
        PotAttachedType a = (PotAttachedType)__otherObj;
        if (channel != a.channel) { return false;}
        if (isAttached != a.isAttached) { return false;}
      }
      return true;
    }
  } // end of struct class

} // end of namespace
