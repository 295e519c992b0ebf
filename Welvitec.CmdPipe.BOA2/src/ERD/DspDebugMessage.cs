/*
 * Carries a DSP debug message (a DSP index, a transaction id and a variable-length byte list) and
 * converts it between a big-endian wire format, JSON and value comparison. Packing writes a 4-byte
 * total-size header, the two 32-bit fields, then a 4-byte count followed by the raw bytes.
 * Unpacking reads that header first and bounds every later read by it, so a short struct that ends
 * cleanly after any whole field still succeeds. WireByteSize must agree with what PackWireBytes
 * writes, because the size header and the allocated buffer both come from it.
 */
using System;
using System.Collections.Generic;

namespace Welvitec.CmdPipe.BOA2.ERD;

public sealed class DspDebugMessage : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
  private uint dspIndex;
  public uint DspIndex {
    get => this.dspIndex;
    set =>  this.dspIndex = value;
  }
  private uint transactionId;
  public uint TransactionId {
    get => this.transactionId;
    set =>  this.transactionId = value;
  }
  /// <summary>
  /// Only the reference is readonly: callers fill or change the list in place through Data, and
  /// unpacking and FromJson add to this same list.
  /// </summary>
  private readonly List<byte> data;
  public List<byte> Data => this.data;
  /// <summary>
  /// 4 size-header bytes plus 4 each for the two uints, then a 4-byte count and one byte per
  /// element; for example, 3 data bytes give 12 + 4 + 3 = 19.
  /// </summary>
  public int WireByteSize => 12 + (4 + this.data.Count);
  public bool SizeIsConstant { get => false; }
  public Type ValueType() => typeof(DspDebugMessage);
  public object AsValue() => this;

  public DspDebugMessage() {
    this.dspIndex = 0;
    this.transactionId = 0;
    this.data = [];
  }
  public bool UnpackWireBytes(byte[] __wireBytes) {
    int __index = 0;
    return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
  }
  /// <summary>
  /// On success, __index moves past the whole struct as declared by its size header; on failure
  /// __index is left unchanged and fields already decoded keep their new values.
  /// </summary>
  public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
    int __mark = __index;
    int __structSize = 0;
    bool __result = __mark + 4 <= __indexLimit;
    if(__result) {
      __structSize =
        (__wireBytes[__mark++] << 24) |
        (__wireBytes[__mark++] << 16) |
        (__wireBytes[__mark++] << 8) |
        __wireBytes[__mark++];
      // The header is read as a signed int, so a size with the top bit set comes out negative and
      // is rejected here along with sizes too small to hold any field.
      if(__structSize<=4 || __index + __structSize > __indexLimit) {
        __result = false;
      }
      else {
        // From here on, reads are bounded by this struct's own end rather than the caller's limit,
        // so a nested struct can't read into the bytes that follow it.
        __indexLimit = __index + __structSize;
        if(__mark+4>__indexLimit) {
          // Fewer than 4 bytes left is accepted only when none are left, so a struct that stops
          // right after a whole field decodes successfully and the missing fields keep their
          // current values.
          __result = __mark==__indexLimit;
        }
        else {
          this.dspIndex =
            (uint)(__wireBytes[__mark++] << 24) |
            (uint)(__wireBytes[__mark++] << 16) |
            (uint)(__wireBytes[__mark++] << 8) |
            (uint)__wireBytes[__mark++];
          if(__mark+4>__indexLimit) {
            __result = __mark==__indexLimit;
          }
          else {
            this.transactionId =
              (uint)(__wireBytes[__mark++] << 24) |
              (uint)(__wireBytes[__mark++] << 16) |
              (uint)(__wireBytes[__mark++] << 8) |
              (uint)__wireBytes[__mark++];
            // Ending exactly after transactionId is valid and leaves the byte list untouched.
            if(__mark==__indexLimit) {
              __result = true;
            }
            else if(!this.__UnpackHelper1(__wireBytes, ref __mark, __indexLimit, this.data)) {
              __result=false;
            }
          }
        }
      }
    }
    if(__result) {
      // Advancing by the declared size rather than by __mark skips any bytes inside the struct
      // that were not decoded.
      __index=__index+__structSize;
    }
    return __result;
  }
  public byte[] PackWireBytes() {
    int __byteSize = this.WireByteSize;
    byte[] __destination = new byte[__byteSize];
    int __index = 0;
    // The size just computed is written into the header, so the header always matches the buffer
    // length.
    this.PackWireBytes(__destination, ref __index, __byteSize);
    return __destination;
  }
  /// <summary>
  /// The destination must have WireByteSize free bytes from __index; no bounds check is made beyond
  /// the array's own.
  /// </summary>
  public void PackWireBytes(byte[] __destination, ref int __index) {
    this.PackWireBytes(__destination, ref __index, this.WireByteSize);
  }
  private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
    __destination[__index++]=(byte)(__structSize>>24);
    __destination[__index++]=(byte)(__structSize>>16);
    __destination[__index++]=(byte)(__structSize >> 8);
    __destination[__index++]=(byte)(__structSize);
    __destination[__index++]=(byte)(this.dspIndex>>24);
    __destination[__index++]=(byte)(this.dspIndex>>16);
    __destination[__index++]=(byte)(this.dspIndex>>8);
    __destination[__index++]=(byte)(this.dspIndex);
    __destination[__index++]=(byte)(this.transactionId>>24);
    __destination[__index++]=(byte)(this.transactionId>>16);
    __destination[__index++]=(byte)(this.transactionId>>8);
    __destination[__index++]=(byte)(this.transactionId);
    this.__PackHelper1(this.data, __destination, ref __index);
  }
  public System.Text.Json.Nodes.JsonNode ToJson() {
    return new System.Text.Json.Nodes.JsonObject {
      ["dspIndex"] = this.dspIndex,
      ["transactionId"] = this.transactionId,
      ["data"] = this.__ToJsonHelper1(this.data)
    };
  }
  public void FromJson(System.Text.Json.Nodes.JsonNode jvalue) {
    this.dspIndex = (uint)jvalue["dspIndex"];
    this.transactionId = (uint)jvalue["transactionId"];
    this.__FromJsonHelper1(jvalue["data"], this.data);
  }
  public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
    if(__otherObj==null) {
      return false;
    }
    // The cast is unchecked, so passing another struct type throws instead of returning false.
    DspDebugMessage __item2=(DspDebugMessage)__otherObj;
    if(this.dspIndex != __item2.dspIndex) {
      return false;
    }
    if(this.transactionId != __item2.transactionId) {
      return false;
    }
    if(!this.__CompareHelper1(this.data,__item2.data)) {
      return false;
    }
    return true;
  }
  private System.Text.Json.Nodes.JsonNode __ToJsonHelper1(List<byte> __member) {
    System.Text.Json.Nodes.JsonArray __varOut = new();
    foreach(var member_elem in __member) {
      __varOut.Add(member_elem);
    }
    return __varOut;
  }
  private void __FromJsonHelper1(System.Text.Json.Nodes.JsonNode jvalue, List<byte> __l) {
    // Array entries that don't read as a byte, such as 300 or a string, are skipped without error.
    foreach(System.Text.Json.Nodes.JsonNode member_elem in (System.Text.Json.Nodes.JsonArray)jvalue) {
      if(member_elem is System.Text.Json.Nodes.JsonValue member_value && member_value.TryGetValue(out byte member_byte)) {
        __l.Add(member_byte);
      }
    }
  }
  private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<byte> __sequenceList) {
    bool __result = true;
    if(__currentIndex+4<=__indexLimit) {
      // The count is an unsigned 32-bit value and the loop index is a long, so a count above
      // int.MaxValue doesn't overflow the loop; the per-byte limit check ends it instead.
      uint __sequenceCount=(uint)(__wireBytes[__currentIndex]<<24 | __wireBytes[__currentIndex+1]<<16 | __wireBytes[__currentIndex+2]<<8 | __wireBytes[__currentIndex+3]);
      __currentIndex=__currentIndex+4;
      for(long __i = 0; __i < __sequenceCount; ++__i) {
        // A count larger than the bytes left in the struct fails the whole unpack; bytes already
        // added stay in the list.
        if(__currentIndex >= __indexLimit) {
          return false;
        }
        byte __item = __wireBytes[__currentIndex++];
        __sequenceList.Add(__item);
      }
      return __result;
    }
    return false;
  }
  /// <summary>
  /// Writes the element count as 4 big-endian bytes, then each byte as-is, matching what
  /// __UnpackHelper1 reads.
  /// </summary>
  private void __PackHelper1(List<byte> __member, byte[] __destination, ref int __index) {
    int __memberCount = __member.Count;
    __destination[__index++]=(byte)(__memberCount>>24);
    __destination[__index++]=(byte)(__memberCount>>16);
    __destination[__index++]=(byte)(__memberCount>>8);
    __destination[__index++]=(byte)(__memberCount);
    foreach(var member_elem in __member) {
      __destination[__index++]=member_elem;
    }
  }
  /// <summary>
  /// Equality is element by element and order-sensitive, so equal lengths and equal bytes at every
  /// position are both needed.
  /// </summary>
  private bool __CompareHelper1(IEnumerable<byte> __item1, IEnumerable<byte> __item2) {
    using(var __enum1 = __item1.GetEnumerator())
    using(var __enum2 = __item2.GetEnumerator())
    {
      // Take a pair of list items from both enumerators until one or more runs out of items.
      while(__enum1.MoveNext()) {
        if(!__enum2.MoveNext()) {
          return false;
        }
        if(__enum1.Current != __enum2.Current) {
          return false;
        }
      }
      // If the second list also runs out of items, they're equal. Otherwise, not equal.
      return !__enum2.MoveNext();
    }
  }
}
