/*
 * Defines three structures for per-channel failover data and the attribute and service table for
 * an amplifier block. The structures can be packed to and from a byte layout and converted to and
 * from JSON. Every packed structure starts with a 4-byte big-endian size that counts the prefix
 * itself, followed by 4-byte fields in declaration order. Floats are stored with their
 * BitConverter bytes reversed, and booleans as three zero bytes then 0 or 1. Unpacking accepts a
 * structure that ends early at a field boundary and skips declared trailing bytes.
 * FailoverIndicatorsType nests a counted list of FailoverChannelIndicatorsType and hands each
 * element to that element's own pack, unpack, JSON and compare methods.
 */
using Welvitec.CmdPipe.BOA2;
using System;
using System.Collections.Generic;
using System.Text.Json;
using Welvitec.CmdPipe.BOA2.AudioExpanderLabgruppen;
using ClassCode = Welvitec.CmdPipe.BOA2.ClassCode;

namespace Welvitec.CmdPipe.BOA2.LabgruppenAmpInterface {
  /// <summary>
  /// Flat record of eight 4-byte fields behind a 4-byte size prefix. The wire order is level, gain,
  /// mute, invert, phantomPower, minLevel, maxLevel, signalPresentThreshold, and the unpack and
  /// pack methods must both keep that same order.
  /// </summary>
  public sealed class FailoverChannelAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
    private float level;
    private float gain;
    private bool mute;
    private bool invert;
    private bool phantomPower;
    private float minLevel;
    private float maxLevel;
    private float signalPresentThreshold;
    public FailoverChannelAttrs() {
      level = 0;
      gain = 0;
      mute = false;
      invert = false;
      phantomPower = false;
      minLevel = 0;
      maxLevel = 0;
      signalPresentThreshold = 0;
    }
    public float Level {
      get {
        return level;
      }
      set {
        level = value;
      }
    }
    public float Gain {
      get {
        return gain;
      }
      set {
        gain = value;
      }
    }
    public bool Mute {
      get {
        return mute;
      }
      set {
        mute = value;
      }
    }
    public bool Invert {
      get {
        return invert;
      }
      set {
        invert = value;
      }
    }
    public bool PhantomPower {
      get {
        return phantomPower;
      }
      set {
        phantomPower = value;
      }
    }
    public float MinLevel {
      get {
        return minLevel;
      }
      set {
        minLevel = value;
      }
    }
    public float MaxLevel {
      get {
        return maxLevel;
      }
      set {
        maxLevel = value;
      }
    }
    public float SignalPresentThreshold {
      get {
        return signalPresentThreshold;
      }
      set {
        signalPresentThreshold = value;
      }
    }
    /// <summary>
    /// 36 = 4-byte size prefix + 8 fields × 4 bytes; the size is constant because no member has
    /// variable length.
    /// </summary>
    public int WireByteSize => 36;
    public bool SizeIsConstant => true;
    
    /// <summary>
    /// The object acts as its own value, so ValueType reports this class and AsValue returns the
    /// same instance.
    /// </summary>
    public Type ValueType() => typeof(FailoverChannelAttrs);
    public object AsValue() => this;
    
    /// <summary>
    /// Parses from offset 0 with the whole array as the limit; the advanced index is discarded, so
    /// trailing bytes after the structure are not reported.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes) {
      int ndx = 0;
      return UnpackWireBytes(__wireBytes, ref ndx, __wireBytes.Length);
    }
    /// <summary>
    /// Reads one structure starting at __index and never reads at or past __indexLimit. On success
    /// __index moves forward by the declared size, not by the bytes actually parsed. On failure
    /// __index is left unchanged, but fields decoded before the failure keep their new values.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
      int currentIndex = __index;
      int structSize = 0;
      // At least the 4-byte size prefix must fit before anything else is read.
      bool retval = currentIndex + 4 <= __indexLimit;
      
      if (retval) {
        // Big-endian 32-bit size; a first byte of 0x80 or more makes the int negative, which the
        // next check rejects.
        structSize = (__wireBytes[currentIndex] << 24) + (__wireBytes[currentIndex + 1] << 16) + (__wireBytes[currentIndex + 2] << 8) + __wireBytes[currentIndex + 3];
        currentIndex += 4;
        
        // The size includes its own 4 bytes, so 4 or less leaves no room for fields. A size that
        // runs past the caller's limit is also refused.
        if (structSize <= 4 || (__index + structSize) > __indexLimit) {
          retval = false;
        } else {
          // Narrows the limit to this structure's end so the fields that follow never read into
          // the next structure. For example, a declared size of 12 reads only level and gain; the
          // other six fields keep their previous values and the call still succeeds.
          __indexLimit = __index + structSize;
          if (currentIndex + 4 > __indexLimit) {
            // Each field follows the same rule: if fewer than 4 bytes remain, parsing stops, and
            // it succeeds only when the structure ends exactly here. With size 10, after level the
            // index is 8, 8+4 > 10 and 8 ≠ 10, so the call fails.
            retval = currentIndex == __indexLimit;
          } else {
            {
              // Wire bytes come most-significant first, so they are reversed into the order
              // BitConverter.ToSingle reads, matching the reversal done when packing.
              byte[] __a4 = { __wireBytes[(currentIndex + 3)], __wireBytes[(currentIndex + 2)], __wireBytes[(currentIndex + 1)], __wireBytes[currentIndex] };
              level = BitConverter.ToSingle(__a4, (0));
            }
            currentIndex += 4;
            if (currentIndex + 4 > __indexLimit) {
              retval = currentIndex == __indexLimit;
            } else {
              {
                byte[] __a5 = { __wireBytes[(currentIndex + 3)], __wireBytes[(currentIndex + 2)], __wireBytes[(currentIndex + 1)], __wireBytes[currentIndex] };
                gain = BitConverter.ToSingle(__a5, (0));
              }
              currentIndex += 4;
              if (currentIndex + 4 > __indexLimit) {
                retval = currentIndex == __indexLimit;
              } else {
                {
                  // Any nonzero bit in the 4 bytes gives true, so 00 00 01 00 reads as true even
                  // though packing only ever writes 00 00 00 00 or 00 00 00 01.
                  ulong __tmpBool = (ulong)((__wireBytes[currentIndex]) | (__wireBytes[(currentIndex + 1)]) | (__wireBytes[(currentIndex + 2)]) | (__wireBytes[(currentIndex + 3)]));
                  mute = __tmpBool != 0 ? true : false;
                }
                currentIndex += 4;
                if (currentIndex + 4 > __indexLimit) {
                  retval = currentIndex == __indexLimit;
                } else {
                  {
                    ulong __tmpBool = (ulong)((__wireBytes[currentIndex]) | (__wireBytes[(currentIndex + 1)]) | (__wireBytes[(currentIndex + 2)]) | (__wireBytes[(currentIndex + 3)]));
                    invert = __tmpBool != 0 ? true : false;
                  }
                  currentIndex += 4;
                  if (currentIndex + 4 > __indexLimit) {
                    retval = currentIndex == __indexLimit;
                  } else {
                    {
                      ulong __tmpBool = (ulong)((__wireBytes[currentIndex]) | (__wireBytes[(currentIndex + 1)]) | (__wireBytes[(currentIndex + 2)]) | (__wireBytes[(currentIndex + 3)]));
                      phantomPower = __tmpBool != 0 ? true : false;
                    }
                    currentIndex += 4;
                    if (currentIndex + 4 > __indexLimit) {
                      retval = currentIndex == __indexLimit;
                    } else {
                      {
                        byte[] __a11 = { __wireBytes[(currentIndex + 3)], __wireBytes[(currentIndex + 2)], __wireBytes[(currentIndex + 1)], __wireBytes[currentIndex] };
                        minLevel = BitConverter.ToSingle(__a11, (0));
                      }
                      currentIndex += 4;
                      if (currentIndex + 4 > __indexLimit) {
                        retval = currentIndex == __indexLimit;
                      } else {
                        {
                          byte[] __a12 = { __wireBytes[(currentIndex + 3)], __wireBytes[(currentIndex + 2)], __wireBytes[(currentIndex + 1)], __wireBytes[currentIndex] };
                          maxLevel = BitConverter.ToSingle(__a12, (0));
                        }
                        currentIndex += 4;
                        if (currentIndex + 4 > __indexLimit) {
                          retval = currentIndex == __indexLimit;
                        } else {
                          {
                            byte[] __a13 = { __wireBytes[(currentIndex + 3)], __wireBytes[(currentIndex + 2)], __wireBytes[(currentIndex + 1)], __wireBytes[currentIndex] };
                            signalPresentThreshold = BitConverter.ToSingle(__a13, (0));
                          }
                          currentIndex += 4;
                        }
                      }
                    }
                  }
                }
              }
            }
          }
        }
      }
      
      // Advancing by the declared size rather than by currentIndex skips bytes the code does not
      // know about. For example, a size of 40 parses all eight fields and steps over 4 extra
      // bytes.
      if (retval) {
        __index = __index + structSize;
      }
      return retval;
    }
    /// <summary>
    /// Allocates exactly WireByteSize bytes and packs from offset 0, so the result is always 36
    /// bytes.
    /// </summary>
    public byte[] PackWireBytes() {
      int structSize = (WireByteSize);
      byte[] __destination = new byte[structSize];
      int nIndex = 0;
      PackWireBytes(__destination, ref nIndex, structSize);
      return __destination;
    }
    /// <summary>
    /// Writes at __index and advances it by 36; the destination must have at least 36 bytes from
    /// __index or the array indexing throws part-way through.
    /// </summary>
    public void PackWireBytes(byte[] __destination, ref int __index) {
      PackWireBytes(__destination, ref __index, (WireByteSize));
    }
    /// <summary>
    /// Emits the size prefix and then every field in the same order the unpack method reads them,
    /// so a packed buffer unpacks back to equal values.
    /// </summary>
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
      // Size prefix is big-endian; 36 is written as 00 00 00 24.
      __destination[__index++] = (byte)((__structSize >> 24) & 0xFF);
      __destination[__index++] = (byte)((__structSize >> 16) & 0xFF);
      __destination[__index++] = (byte)((__structSize >> 8) & 0xFF);
      __destination[__index++] = (byte)((__structSize >> 0) & 0xFF);
      
      {
        // BitConverter gives the float in host byte order; writing index 3 first stores it
        // reversed, which is the order unpack reverses back.
        byte[] __btmp = BitConverter.GetBytes(level);
        __destination[__index++] = (byte)__btmp[3];
        __destination[__index++] = (byte)__btmp[2];
        __destination[__index++] = (byte)__btmp[1];
        __destination[__index++] = (byte)__btmp[0];
      }
      {
        byte[] __btmp = BitConverter.GetBytes(gain);
        __destination[__index++] = (byte)__btmp[3];
        __destination[__index++] = (byte)__btmp[2];
        __destination[__index++] = (byte)__btmp[1];
        __destination[__index++] = (byte)__btmp[0];
      }
      {
        // Booleans take a full 4-byte slot with the value in the last byte.
        __destination[__index++] = 0x00;
        __destination[__index++] = 0x00;
        __destination[__index++] = 0x00;
        __destination[__index++] = (byte)(((mute == true) ? 1 : 0) & 0xFF);
      }
      {
        __destination[__index++] = 0x00;
        __destination[__index++] = 0x00;
        __destination[__index++] = 0x00;
        __destination[__index++] = (byte)(((invert == true) ? 1 : 0) & 0xFF);
      }
      {
        __destination[__index++] = 0x00;
        __destination[__index++] = 0x00;
        __destination[__index++] = 0x00;
        __destination[__index++] = (byte)(((phantomPower == true) ? 1 : 0) & 0xFF);
      }
      {
        byte[] __btmp = BitConverter.GetBytes(minLevel);
        __destination[__index++] = (byte)__btmp[3];
        __destination[__index++] = (byte)__btmp[2];
        __destination[__index++] = (byte)__btmp[1];
        __destination[__index++] = (byte)__btmp[0];
      }
      {
        byte[] __btmp = BitConverter.GetBytes(maxLevel);
        __destination[__index++] = (byte)__btmp[3];
        __destination[__index++] = (byte)__btmp[2];
        __destination[__index++] = (byte)__btmp[1];
        __destination[__index++] = (byte)__btmp[0];
      }
      {
        byte[] __btmp = BitConverter.GetBytes(signalPresentThreshold);
        __destination[__index++] = (byte)__btmp[3];
        __destination[__index++] = (byte)__btmp[2];
        __destination[__index++] = (byte)__btmp[1];
        __destination[__index++] = (byte)__btmp[0];
      }
    }
    /// <summary>
    /// Keys are the camel-case field names; floats become JSON numbers and booleans JSON
    /// true/false.
    /// </summary>
    public System.Text.Json.Nodes.JsonNode ToJson() {
      var __jobj = new System.Text.Json.Nodes.JsonObject();
      __jobj["level"] = level;
      __jobj["gain"] = gain;
      __jobj["mute"] = mute;
      __jobj["invert"] = invert;
      __jobj["phantomPower"] = phantomPower;
      __jobj["minLevel"] = minLevel;
      __jobj["maxLevel"] = maxLevel;
      __jobj["signalPresentThreshold"] = signalPresentThreshold;
      return __jobj;
    }
    /// <summary>
    /// Assigns the fields in key order with no partial-success path; if a conversion throws, the
    /// fields already assigned keep their new values.
    /// </summary>
    public void FromJson(System.Text.Json.Nodes.JsonNode jvalue) {
      level = (float)jvalue["level"];
      gain = (float)jvalue["gain"];
      mute = (bool)jvalue["mute"];
      invert = (bool)jvalue["invert"];
      phantomPower = (bool)jvalue["phantomPower"];
      minLevel = (float)jvalue["minLevel"];
      maxLevel = (float)jvalue["maxLevel"];
      signalPresentThreshold = (float)jvalue["signalPresentThreshold"];
    }
    
    // IBAWireStructMarshalingClass Members
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
      // A null argument is unequal. Any other argument is cast directly, so an object of a
      // different marshaling class throws InvalidCastException. Floats are compared with !=, so a
      // NaN in either object makes them unequal even to itself.
      if (__otherObj == null) {
        return false;
      } else {
        FailoverChannelAttrs __otherFailoverChannelAttrs = (FailoverChannelAttrs)__otherObj;
        if (level != __otherFailoverChannelAttrs.level) {
          return false;
        }
        if (gain != __otherFailoverChannelAttrs.gain) {
          return false;
        }
        if (mute != __otherFailoverChannelAttrs.mute) {
          return false;
        }
        if (invert != __otherFailoverChannelAttrs.invert) {
          return false;
        }
        if (phantomPower != __otherFailoverChannelAttrs.phantomPower) {
          return false;
        }
        if (minLevel != __otherFailoverChannelAttrs.minLevel) {
          return false;
        }
        if (maxLevel != __otherFailoverChannelAttrs.maxLevel) {
          return false;
        }
        if (signalPresentThreshold != __otherFailoverChannelAttrs.signalPresentThreshold) {
          return false;
        }
        return true;
      }
    }
  }

  /// <summary>
  /// Two booleans behind a size prefix: 4 + 2 × 4 = 12 bytes. FailoverIndicatorsType relies on this
  /// 12 when it computes the size of its list.
  /// </summary>
  public sealed class FailoverChannelIndicatorsType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
    private bool peak;
    private bool signalPresent;
    public FailoverChannelIndicatorsType() {
      peak = false;
      signalPresent = false;
    }
    public bool Peak {
      get {
        return peak;
      }
      set {
        peak = value;
      }
    }
    public bool SignalPresent {
      get {
        return signalPresent;
      }
      set {
        signalPresent = value;
      }
    }
    public int WireByteSize => 12;
    public bool SizeIsConstant => true;
    
    public Type ValueType() => typeof(FailoverChannelIndicatorsType);
    public object AsValue() => this;
    
    public bool UnpackWireBytes(byte[] __wireBytes) {
      int ndx = 0;
      return UnpackWireBytes(__wireBytes, ref ndx, __wireBytes.Length);
    }
    /// <summary>
    /// Uses the same size-prefix, bounded-limit and early-end rules as
    /// FailoverChannelAttrs.UnpackWireBytes. The index advances by the declared size when the call
    /// succeeds.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
      int currentIndex = __index;
      int structSize = 0;
      bool retval = currentIndex + 4 <= __indexLimit;
      
      if (retval) {
        structSize = (__wireBytes[currentIndex] << 24) + (__wireBytes[currentIndex + 1] << 16) + (__wireBytes[currentIndex + 2] << 8) + __wireBytes[currentIndex + 3];
        currentIndex += 4;
        
        // Rejects a non-positive or prefix-only size, and any size that runs past the caller's
        // limit.
        if (structSize <= 4 || (__index + structSize) > __indexLimit) {
          retval = false;
        } else {
          __indexLimit = __index + structSize;
          // With a declared size of 8, peak is read from bytes 4 to 7, the index reaches 8, and
          // 8+4 > 8 with 8 == 8 gives success. signalPresent then keeps its old value.
          if (currentIndex + 4 > __indexLimit) {
            retval = currentIndex == __indexLimit;
          } else {
            {
              // Nonzero in any of the 4 bytes means true.
              ulong __tmpBool = (ulong)((__wireBytes[currentIndex]) | (__wireBytes[(currentIndex + 1)]) | (__wireBytes[(currentIndex + 2)]) | (__wireBytes[(currentIndex + 3)]));
              peak = __tmpBool != 0 ? true : false;
            }
            currentIndex += 4;
            if (currentIndex + 4 > __indexLimit) {
              retval = currentIndex == __indexLimit;
            } else {
              {
                ulong __tmpBool = (ulong)((__wireBytes[currentIndex]) | (__wireBytes[(currentIndex + 1)]) | (__wireBytes[(currentIndex + 2)]) | (__wireBytes[(currentIndex + 3)]));
                signalPresent = __tmpBool != 0 ? true : false;
              }
              currentIndex += 4;
            }
          }
        }
      }
      
      // Declared bytes beyond signalPresent are skipped rather than parsed.
      if (retval) {
        __index = __index + structSize;
      }
      return retval;
    }
    public byte[] PackWireBytes() {
      int structSize = (WireByteSize);
      byte[] __destination = new byte[structSize];
      int nIndex = 0;
      PackWireBytes(__destination, ref nIndex, structSize);
      return __destination;
    }
    public void PackWireBytes(byte[] __destination, ref int __index) {
      PackWireBytes(__destination, ref __index, (WireByteSize));
    }
    /// <summary>
    /// Size prefix 12 is written as 00 00 00 0C, followed by two 4-byte boolean slots.
    /// </summary>
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
      __destination[__index++] = (byte)((__structSize >> 24) & 0xFF);
      __destination[__index++] = (byte)((__structSize >> 16) & 0xFF);
      __destination[__index++] = (byte)((__structSize >> 8) & 0xFF);
      __destination[__index++] = (byte)((__structSize >> 0) & 0xFF);
      {
        __destination[__index++] = 0x00;
        __destination[__index++] = 0x00;
        __destination[__index++] = 0x00;
        __destination[__index++] = (byte)(((peak == true) ? 1 : 0) & 0xFF);
      }
      {
        __destination[__index++] = 0x00;
        __destination[__index++] = 0x00;
        __destination[__index++] = 0x00;
        __destination[__index++] = (byte)(((signalPresent == true) ? 1 : 0) & 0xFF);
      }
    }
    public System.Text.Json.Nodes.JsonNode ToJson() {
      var __jobj = new System.Text.Json.Nodes.JsonObject();
      __jobj["peak"] = peak;
      __jobj["signalPresent"] = signalPresent;
      return __jobj;
    }
    /// <summary>
    /// Both keys are read and assigned in order; peak is set before signalPresent is converted.
    /// </summary>
    public void FromJson(System.Text.Json.Nodes.JsonNode jvalue) {
      peak = (bool)jvalue["peak"];
      signalPresent = (bool)jvalue["signalPresent"];
    }
    
    // IBAWireStructMarshalingClass Members
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
      // Null is unequal; any other argument must be this exact class or the cast throws.
      if (__otherObj == null) {
        return false;
      } else {
        FailoverChannelIndicatorsType __otherFailoverChannelIndicatorsType = (FailoverChannelIndicatorsType)__otherObj;
        if (peak != __otherFailoverChannelIndicatorsType.peak) {
          return false;
        }
        if (signalPresent != __otherFailoverChannelIndicatorsType.signalPresent) {
          return false;
        }
        return true;
      }
    }
  }

  /// <summary>
  /// Variable-length container holding one indicator record per channel. The wire form is a size
  /// prefix, a 4-byte element count, and then each child packed with its own 12-byte layout.
  /// </summary>
  public sealed class FailoverIndicatorsType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
    /// <summary>
    /// Readonly reference, but the list itself is mutable: PerChannelIndicators hands out this same
    /// instance, and WireByteSize and packing read its current Count.
    /// </summary>
    private readonly System.Collections.Generic.List<FailoverChannelIndicatorsType> perChannelIndicators;
    public FailoverIndicatorsType() {
      perChannelIndicators = new System.Collections.Generic.List<FailoverChannelIndicatorsType>();
    }
    public System.Collections.Generic.List<FailoverChannelIndicatorsType> PerChannelIndicators => perChannelIndicators;
    /// <summary>
    /// Size prefix + count + 12 per element; three channels give 4 + 4 + 36 = 44.
    /// </summary>
    public int WireByteSize => (4 + (4 + (perChannelIndicators.Count * 12)));
    public bool SizeIsConstant => false;
    
    public Type ValueType() => typeof(FailoverIndicatorsType);
    public object AsValue() => this;
    
    public bool UnpackWireBytes(byte[] __wireBytes) {
      int ndx = 0;
      return UnpackWireBytes(__wireBytes, ref ndx, __wireBytes.Length);
    }
    /// <summary>
    /// Unlike the flat structures, the body is a counted list decoded by __UnpackHelper1 within
    /// this structure's declared bounds.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
      int currentIndex = __index;
      int structSize = 0;
      bool retval = currentIndex + 4 <= __indexLimit;
      
      if (retval) {
        structSize = (__wireBytes[currentIndex] << 24) + (__wireBytes[currentIndex + 1] << 16) + (__wireBytes[currentIndex + 2] << 8) + __wireBytes[currentIndex + 3];
        currentIndex += 4;
        
        // The size must exceed the 4-byte prefix and fit inside the caller's limit.
        if (structSize <= 4 || (__index + structSize) > __indexLimit) {
          retval = false;
        } else {
          __indexLimit = __index + structSize;
          if (currentIndex == __indexLimit) {
            retval = true;
          } else if (!__UnpackHelper1(__wireBytes, ref currentIndex, __indexLimit, perChannelIndicators)) {
            retval = false;
          }
        }
      }
      
      // Moves past the full declared size even if the list ended earlier inside it.
      if (retval) {
        __index = __index + structSize;
      }
      return retval;
    }
    public byte[] PackWireBytes() {
      int structSize = (WireByteSize);
      // The buffer is sized from the current element count, so changing the list between sizing
      // and packing would break the match.
      byte[] __destination = new byte[structSize];
      int nIndex = 0;
      PackWireBytes(__destination, ref nIndex, structSize);
      return __destination;
    }
    public void PackWireBytes(byte[] __destination, ref int __index) {
      PackWireBytes(__destination, ref __index, (WireByteSize));
    }
    /// <summary>
    /// Writes the total size and then the counted list; the bytes written equal WireByteSize for
    /// the list as it is now.
    /// </summary>
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
      __destination[__index++] = (byte)((__structSize >> 24) & 0xFF);
      __destination[__index++] = (byte)((__structSize >> 16) & 0xFF);
      __destination[__index++] = (byte)((__structSize >> 8) & 0xFF);
      __destination[__index++] = (byte)((__structSize >> 0) & 0xFF);
      __PackHelper1(perChannelIndicators, __destination, ref __index);
    }
    public System.Text.Json.Nodes.JsonNode ToJson() {
      var __jobj = new System.Text.Json.Nodes.JsonObject();
      // The list becomes a JSON array of child objects under a single key.
      __jobj["perChannelIndicators"] = __ToJsonHelper1(perChannelIndicators);
      return __jobj;
    }
    public void FromJson(System.Text.Json.Nodes.JsonNode jvalue) {
      // Like unpacking, this appends to the current list rather than replacing its contents.
      __FromJsonHelper1(jvalue["perChannelIndicators"], perChannelIndicators);
    }
    
    // IBAWireStructMarshalingClass Members
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
      // Null is unequal; otherwise the lists are compared element by element through
      // __CompareHelper1.
      if (__otherObj == null) {
        return false;
      } else {
        FailoverIndicatorsType __otherFailoverIndicatorsType = (FailoverIndicatorsType)__otherObj;
        if (!__CompareHelper1(perChannelIndicators, __otherFailoverIndicatorsType.perChannelIndicators)) {
          return false;
        }
        return true;
      }
    }
    
    // Helper functions
    private System.Text.Json.Nodes.JsonNode __ToJsonHelper1(List<FailoverChannelIndicatorsType> __member) {
      // Converts each element with its own ToJson, keeping list order.
      var __jarr = new System.Text.Json.Nodes.JsonArray();
      foreach (FailoverChannelIndicatorsType element1 in __member) {
        __jarr.Add(element1.ToJson());
      }
      return __jarr;
    }
    /// <summary>
    /// The node is cast to JsonArray, so a non-array value throws InvalidCastException. Each array
    /// entry becomes a new child that is filled from JSON and appended.
    /// </summary>
    private void __FromJsonHelper1(System.Text.Json.Nodes.JsonNode jvalue, List<FailoverChannelIndicatorsType> __l) {
      foreach (System.Text.Json.Nodes.JsonNode element1 in (System.Text.Json.Nodes.JsonArray)jvalue) {
        FailoverChannelIndicatorsType newChildStruct = new FailoverChannelIndicatorsType();
        newChildStruct.FromJson(element1);
        __l.Add(newChildStruct);
      }
    }
    /// <summary>
    /// Reads a 4-byte element count and then exactly that many children, each bounded by the
    /// parent's limit. The method fails if the count prefix does not fit or if any child fails.
    /// </summary>
    private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<FailoverChannelIndicatorsType> __sequenceList) {
      bool __retval = true;
      if ((__currentIndex + 4) <= __indexLimit) {
        // The count is read unsigned and compared as a long, so a high first byte gives a large
        // count instead of a negative one.
        UInt32 num = ((UInt32)__wireBytes[__currentIndex] << 24) + ((UInt32)__wireBytes[__currentIndex + 1] << 16)
          + ((UInt32)__wireBytes[__currentIndex + 2] << 8) + __wireBytes[__currentIndex + 3];
        __currentIndex = __currentIndex + 4;
        for (int ndx = 0; ndx < (long)(num); ndx++) {
          FailoverChannelIndicatorsType newChildStruct = new FailoverChannelIndicatorsType();
          // Running out of bytes before the declared count is reached is a failure. For example, a
          // count of 3 with bytes for only two children stops at the limit on the third pass and
          // returns false.
          if (__currentIndex == __indexLimit) {
            return false;
          }
          // The child checks its own size prefix against the parent's limit and advances
          // __currentIndex past itself.
          if (!(newChildStruct.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))) {
            return false;
          }
          __sequenceList.Add(newChildStruct);
        }
      } else {
        return false;
      }
      return __retval;
    }
    /// <summary>
    /// Writes the count big-endian and then each child with its own size prefix, giving 4 + 12 ×
    /// Count bytes after the outer prefix.
    /// </summary>
    private void __PackHelper1(List<FailoverChannelIndicatorsType> __member, byte[] __destination, ref int __index) {
      int sequenceSize = __member.Count;
      __destination[__index++] = (byte)((sequenceSize >> 24) & 0xFF);
      __destination[__index++] = (byte)((sequenceSize >> 16) & 0xFF);
      __destination[__index++] = (byte)((sequenceSize >> 8) & 0xFF);
      __destination[__index++] = (byte)((sequenceSize >> 0) & 0xFF);
      foreach (FailoverChannelIndicatorsType element1 in __member) {
        element1.PackWireBytes(__destination, ref __index);
      }
    }
    /// <summary>
    /// Lists are equal only when they have the same length and every pair in order is ValueEquals.
    /// [a, b] against [a, b, c] fails because the second enumerator still has an element left.
    /// </summary>
    private bool __CompareHelper1(IEnumerable<FailoverChannelIndicatorsType> __item1, IEnumerable<FailoverChannelIndicatorsType> __item2) {
      var enumerator1 = __item1.GetEnumerator();
      var enumerator2 = __item2.GetEnumerator();
      try {
        while (enumerator1.MoveNext()) {
          if (!enumerator2.MoveNext()) {
            return false;
          }
          if (!enumerator1.Current.ValueEquals(enumerator2.Current)) {
            return false;
          }
        }
        return !enumerator2.MoveNext();
      } finally {
        if (enumerator1 != null)   {
          ((IDisposable)enumerator1).Dispose();
        }
        if (enumerator2 != null)   {
          ((IDisposable)enumerator2).Dispose();
        }
      }
    }
  }

  /// <summary>
  /// Describes the amplifier block type: BlockType identifies it, and two tables map attribute and
  /// service ids to their descriptions.
  /// </summary>
  public class LabgruppenAmpBlock : Block {
    /// <summary>
    /// Getter-only property initialized once per instance with a fixed block type.
    /// </summary>
    public override ClassCode.DSPBlockType BlockType { get; } = ClassCode.DSPBlockType.LABGRUPPEN_AMP;
    /// <summary>
    /// Each key is an AttributesEnum value cast to int, and each entry repeats that id with its
    /// name, value type, DSPInterfaceVersion (0 or 1) and three flags. The collection initializer
    /// calls Add, so a repeated key would throw ArgumentException when the block is constructed.
    /// </summary>
    public override Dictionary<int, AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation>()
    {
      { (int)AttributesEnum.k_config, new AttributeInformation((int)AttributesEnum.k_config, "k_config", typeof(Configuration), (DSPInterfaceVersion)0, true, true, false) },
      { (int)AttributesEnum.k_ampName, new AttributeInformation((int)AttributesEnum.k_ampName, "k_ampName", typeof(StringAttribute), (DSPInterfaceVersion)0, true, false, false) },
      { (int)AttributesEnum.k_ampPower, new AttributeInformation((int)AttributesEnum.k_ampPower, "k_ampPower", typeof(BoolAttribute), (DSPInterfaceVersion)0, true, true, false) },
      { (int)AttributesEnum.k_selectedTime, new AttributeInformation((int)AttributesEnum.k_selectedTime, "k_selectedTime", typeof(Int32Attribute), (DSPInterfaceVersion)0, true, false, true) },
      { (int)AttributesEnum.k_frameStatus, new AttributeInformation((int)AttributesEnum.k_frameStatus, "k_frameStatus", typeof(EnumAttribute<StatusType>), (DSPInterfaceVersion)0, true, false, true) },
      { (int)AttributesEnum.k_frameStatusReason, new AttributeInformation((int)AttributesEnum.k_frameStatusReason, "k_frameStatusReason", typeof(UInt32Attribute), (DSPInterfaceVersion)0, true, false, false) },
      { (int)AttributesEnum.k_indicators, new AttributeInformation((int)AttributesEnum.k_indicators, "k_indicators", typeof(AmplifiedIndicatorsType), (DSPInterfaceVersion)0, true, false, true) },
      { (int)AttributesEnum.k_failoverIndicators, new AttributeInformation((int)AttributesEnum.k_failoverIndicators, "k_failoverIndicators", typeof(FailoverIndicatorsType), (DSPInterfaceVersion)0, true, false, true) },
      { (int)AttributesEnum.k_monitorData, new AttributeInformation((int)AttributesEnum.k_monitorData, "k_monitorData", typeof(ListAttribute<UInt32Attribute>), (DSPInterfaceVersion)0, true, false, false) },
      { (int)AttributesEnum.k_level, new AttributeInformation((int)AttributesEnum.k_level, "k_level", typeof(FloatAttribute), (DSPInterfaceVersion)1, true, true, false) },
      { (int)AttributesEnum.k_mute, new AttributeInformation((int)AttributesEnum.k_mute, "k_mute", typeof(BoolAttribute), (DSPInterfaceVersion)1, true, true, false) },
      { (int)AttributesEnum.k_invert, new AttributeInformation((int)AttributesEnum.k_invert, "k_invert", typeof(BoolAttribute), (DSPInterfaceVersion)1, true, true, false) },
      { (int)AttributesEnum.k_apdThreshold, new AttributeInformation((int)AttributesEnum.k_apdThreshold, "k_apdThreshold", typeof(FloatAttribute), (DSPInterfaceVersion)1, true, true, false) },
      { (int)AttributesEnum.k_failoverInputChannel, new AttributeInformation((int)AttributesEnum.k_failoverInputChannel, "k_failoverInputChannel", typeof(UInt32Attribute), (DSPInterfaceVersion)1, true, false, false) },
      { (int)AttributesEnum.k_channelName, new AttributeInformation((int)AttributesEnum.k_channelName, "k_channelName", typeof(StringAttribute), (DSPInterfaceVersion)1, true, false, false) },
      { (int)AttributesEnum.k_failoverTest, new AttributeInformation((int)AttributesEnum.k_failoverTest, "k_failoverTest", typeof(BoolAttribute), (DSPInterfaceVersion)1, true, true, false) },
      { (int)AttributesEnum.k_signalStatus, new AttributeInformation((int)AttributesEnum.k_signalStatus, "k_signalStatus", typeof(EnumAttribute<StatusType>), (DSPInterfaceVersion)1, true, false, true) },
      { (int)AttributesEnum.k_signalStatusReason, new AttributeInformation((int)AttributesEnum.k_signalStatusReason, "k_signalStatusReason", typeof(UInt32Attribute), (DSPInterfaceVersion)1, true, false, false) },
      { (int)AttributesEnum.k_loadStatus, new AttributeInformation((int)AttributesEnum.k_loadStatus, "k_loadStatus", typeof(EnumAttribute<StatusType>), (DSPInterfaceVersion)1, true, false, true) },
      { (int)AttributesEnum.k_loadStatusReason, new AttributeInformation((int)AttributesEnum.k_loadStatusReason, "k_loadStatusReason", typeof(UInt32Attribute), (DSPInterfaceVersion)1, true, false, false) },
      { (int)AttributesEnum.k_ampStatus, new AttributeInformation((int)AttributesEnum.k_ampStatus, "k_ampStatus", typeof(EnumAttribute<StatusType>), (DSPInterfaceVersion)1, true, false, true) },
      { (int)AttributesEnum.k_ampStatusReason, new AttributeInformation((int)AttributesEnum.k_ampStatusReason, "k_ampStatusReason", typeof(UInt32Attribute), (DSPInterfaceVersion)1, true, false, false) },
      { (int)AttributesEnum.k_failoverTestActive, new AttributeInformation((int)AttributesEnum.k_failoverTestActive, "k_failoverTestActive", typeof(BoolAttribute), (DSPInterfaceVersion)1, true, false, true) },
      { (int)AttributesEnum.k_levelPercent, new AttributeInformation((int)AttributesEnum.k_levelPercent, "k_levelPercent", typeof(FloatAttribute), (DSPInterfaceVersion)1, true, true, false) },
      { (int)AttributesEnum.k_failoverLevel, new AttributeInformation((int)AttributesEnum.k_failoverLevel, "k_failoverLevel", typeof(FloatAttribute), (DSPInterfaceVersion)1, true, true, false) },
      { (int)AttributesEnum.k_failoverGain, new AttributeInformation((int)AttributesEnum.k_failoverGain, "k_failoverGain", typeof(FloatAttribute), (DSPInterfaceVersion)1, true, true, false) },
      { (int)AttributesEnum.k_failoverMute, new AttributeInformation((int)AttributesEnum.k_failoverMute, "k_failoverMute", typeof(BoolAttribute), (DSPInterfaceVersion)1, true, true, false) },
      { (int)AttributesEnum.k_failoverInvert, new AttributeInformation((int)AttributesEnum.k_failoverInvert, "k_failoverInvert", typeof(BoolAttribute), (DSPInterfaceVersion)1, true, true, false) },
      { (int)AttributesEnum.k_failoverPhantomPower, new AttributeInformation((int)AttributesEnum.k_failoverPhantomPower, "k_failoverPhantomPower", typeof(BoolAttribute), (DSPInterfaceVersion)1, true, true, false) },
      { (int)AttributesEnum.k_failoverSignalPresentThreshold, new AttributeInformation((int)AttributesEnum.k_failoverSignalPresentThreshold, "k_failoverSignalPresentThreshold", typeof(FloatAttribute), (DSPInterfaceVersion)1, true, true, false) },
      { (int)AttributesEnum.k_failoverPeak, new AttributeInformation((int)AttributesEnum.k_failoverPeak, "k_failoverPeak", typeof(BoolAttribute), (DSPInterfaceVersion)1, true, false, true) },
      { (int)AttributesEnum.k_failoverSignalPresent, new AttributeInformation((int)AttributesEnum.k_failoverSignalPresent, "k_failoverSignalPresent", typeof(BoolAttribute), (DSPInterfaceVersion)1, true, false, true) },
      { (int)AttributesEnum.k_failoverLevelPercent, new AttributeInformation((int)AttributesEnum.k_failoverLevelPercent, "k_failoverLevelPercent", typeof(FloatAttribute), (DSPInterfaceVersion)1, true, true, false) },
      { (int)AttributesEnum.k_ampBlob, new AttributeInformation((int)AttributesEnum.k_ampBlob, "k_ampBlob", typeof(AmpBlobType), (DSPInterfaceVersion)0, true, false, false) },
      { (int)AttributesEnum.k_minLevel, new AttributeInformation((int)AttributesEnum.k_minLevel, "k_minLevel", typeof(FloatAttribute), (DSPInterfaceVersion)1, true, true, false) },
      { (int)AttributesEnum.k_maxLevel, new AttributeInformation((int)AttributesEnum.k_maxLevel, "k_maxLevel", typeof(FloatAttribute), (DSPInterfaceVersion)1, true, true, false) },
      { (int)AttributesEnum.k_failoverMinLevel, new AttributeInformation((int)AttributesEnum.k_failoverMinLevel, "k_failoverMinLevel", typeof(FloatAttribute), (DSPInterfaceVersion)1, true, true, false) },
      { (int)AttributesEnum.k_failoverMaxLevel, new AttributeInformation((int)AttributesEnum.k_failoverMaxLevel, "k_failoverMaxLevel", typeof(FloatAttribute), (DSPInterfaceVersion)1, true, true, false) },
      { (int)AttributesEnum.k_levelMinMax, new AttributeInformation((int)AttributesEnum.k_levelMinMax, "k_levelMinMax", typeof(BlockInterface.LevelMinMax), (DSPInterfaceVersion)1, true, true, false) },
      { (int)AttributesEnum.k_failoverLevelMinMax, new AttributeInformation((int)AttributesEnum.k_failoverLevelMinMax, "k_failoverLevelMinMax", typeof(BlockInterface.LevelMinMax), (DSPInterfaceVersion)1, true, true, false) },
      { (int)AttributesEnum.k_apdTimeoutMins, new AttributeInformation((int)AttributesEnum.k_apdTimeoutMins, "k_apdTimeoutMins", typeof(UInt32Attribute), (DSPInterfaceVersion)0, true, true, false) },
      { (int)AttributesEnum.k_numChannels, new AttributeInformation((int)AttributesEnum.k_numChannels, "k_numChannels", typeof(UInt32Attribute), (DSPInterfaceVersion)0, true, false, false) }
    };
    /// <summary>
    /// Maps each ServicesEnum id to its name and an ordered list of named, typed parameters.
    /// k_select takes no parameters, and the order inside each list is kept as written.
    /// </summary>
    public override Dictionary<int, ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation>()
    {
      { (int)ServicesEnum.k_poke, new ServiceInformation((int)ServicesEnum.k_poke, "k_poke", new List<ServiceParameters>() {
        new ServiceParameters("startAddress", typeof(UInt32Attribute), false),
        new ServiceParameters("data", typeof(ListAttribute<UInt32Attribute>), false),
        new ServiceParameters("result", typeof(Int32Attribute), true)
      }) },
      { (int)ServicesEnum.k_peek, new ServiceInformation((int)ServicesEnum.k_peek, "k_peek", new List<ServiceParameters>() {
        new ServiceParameters("startAddress", typeof(UInt32Attribute), false),
        new ServiceParameters("length", typeof(UInt32Attribute), false),
        new ServiceParameters("data", typeof(ListAttribute<UInt32Attribute>), true),
        new ServiceParameters("result", typeof(Int32Attribute), true)
      }) },
      { (int)ServicesEnum.k_test, new ServiceInformation((int)ServicesEnum.k_test, "k_test", new List<ServiceParameters>() {
        new ServiceParameters("command", typeof(StringAttribute), false),
        new ServiceParameters("response", typeof(StringAttribute), true)
      }) },
      { (int)ServicesEnum.k_select, new ServiceInformation((int)ServicesEnum.k_select, "k_select", new List<ServiceParameters>() {
      }) },
      { (int)ServicesEnum.k_tunnelLabgruppenCommand, new ServiceInformation((int)ServicesEnum.k_tunnelLabgruppenCommand, "k_tunnelLabgruppenCommand", new List<ServiceParameters>() {
        new ServiceParameters("device", typeof(EnumAttribute<SpiDevice>), false),
        new ServiceParameters("request", typeof(ListAttribute<UInt32Attribute>), false),
        new ServiceParameters("response", typeof(ListAttribute<UInt32Attribute>), true)
      }) },
      { (int)ServicesEnum.k_peekAmpBlobCache, new ServiceInformation((int)ServicesEnum.k_peekAmpBlobCache, "k_peekAmpBlobCache", new List<ServiceParameters>() {
        new ServiceParameters("startAddress", typeof(UInt32Attribute), false),
        new ServiceParameters("length", typeof(UInt32Attribute), false),
        new ServiceParameters("data", typeof(ListAttribute<UInt32Attribute>), true)
      }) }
    };
  }
}
