/*
 * Defines the configuration record for a USB output block, its fixed-size per-channel record, and
 * the block's attribute table. Configuration converts to and from a big-endian, length-prefixed
 * byte layout with these parts in order: a 4-byte total size, the header, a counted channel list,
 * the terminal type, a counted logic-source list, two 4-byte flags and the address. Unpacking
 * accepts a record that ends early at any field boundary, and fields it never reaches keep their
 * current values. JSON conversion covers the same fields except the header. UsbOutputExBlock maps
 * numeric attribute ids to names and value types.
 */
using Welvitec.CmdPipe.BOA2.Logic;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.BOA;
using Welvitec.CmdPipe.BOA2.ClassCode;
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;
namespace Welvitec.CmdPipe.BOA2.UsbOutputExInterface {
using Welvitec.CmdPipe.BOA2.UsbDevice;
/// <summary>
/// Variable-size record, because both lists are packed with a count followed by their items. Both
/// the wire and JSON readers fill the existing objects and lists in place instead of building new
/// ones.
/// </summary>
public sealed class Configuration
	: IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass, IBALogicConnectionConsumer
{
  private readonly ConfigHeader hdr;
  private readonly List<PerChannelAttrs> channelAttrs;
  private TerminalType termType;
  /// <summary>
  /// Each entry packs to its own WireByteSize, so this list is summed item by item rather than
  /// multiplied by a fixed width.
  /// </summary>
  private readonly List<LogicSource> logicInputs;
  private bool muteAsGroup;
  private bool boaAddressValid;
  private readonly Address addr;
  // Constructor
  public Configuration()
   {
    hdr = new ConfigHeader();
    channelAttrs = new List<PerChannelAttrs>();
    // A record that unpacks without reaching the terminal type field keeps this starting value.
    termType = TerminalType.INVALID_TERMINALTYPE;
    logicInputs = new List<LogicSource>();
    muteAsGroup = false;
    boaAddressValid = false;
    addr = new Address();
}
  // Accessor method for hdr
  public ConfigHeader Hdr {
    get {
      return hdr;
    }
  }
  // Accessor method for channelAttrs
  public List<PerChannelAttrs> ChannelAttrs {
    get {
      return channelAttrs;
    }
  }
  // Accessor and mutator methods for termType
  public TerminalType TermType {
    get {
      return termType;
    }
    set {
      termType = value;
    }
  }
  // Accessor method for logicInputs
  public List<LogicSource> LogicInputs {
    get {
      return logicInputs;
    }
  }
  // Accessor and mutator methods for muteAsGroup
  public bool MuteAsGroup {
    get {
      return muteAsGroup;
    }
    set {
      muteAsGroup = value;
    }
  }
  // Accessor and mutator methods for boaAddressValid
  public bool BoaAddressValid {
    get {
      return boaAddressValid;
    }
    set {
      boaAddressValid = value;
    }
  }
  // Accessor method for addr
  public Address Addr {
    get {
      return addr;
    }
  }
  public int WireByteSize {
    // The constant 40 covers all the fixed-width parts, and each channel record is counted as 20
    // bytes to match PerChannelAttrs.WireByteSize. For example, two channels and no logic inputs
    // give 40 + (4 + 2*20) + 4 = 88.
    get { return 40 + (4 + channelAttrs.Count * 20) + __MemberSizeHelper1(logicInputs); }
  }
  /// <summary>
  /// False because the total depends on how many channels and logic inputs the lists hold.
  /// </summary>
  public bool SizeIsConstant {
    get { return false; }
  }
  public System.Type ValueType() {
    return typeof(Configuration);
  }
  public object AsValue() {
    return this;
  }
  /// <summary>
  /// Decodes one record starting at offset 0 and may read up to the end of the array.
  /// </summary>
  public bool UnpackWireBytes(byte[] __wireBytes) {
    int __index = 0;
    return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
  }
  /// <summary>
  /// The caller's index moves forward only on success, and then by the declared size, not by the
  /// bytes actually read. This skips any unread trailing bytes inside the record. On failure the
  /// index is left unchanged, but fields already decoded, and items already appended to the lists,
  /// stay changed.
  /// </summary>
  public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
    int __currentIndex = __index;
    int __structSize = 0;
    // At least four bytes are needed to read the big-endian size prefix.
    bool __success = (__currentIndex + 4) <= __indexLimit;
    if (__success) {
      __structSize = __wireBytes[__currentIndex++] << 24 |__wireBytes[__currentIndex++] << 16 | __wireBytes[__currentIndex++] << 8 | __wireBytes[__currentIndex++];
      // The size must be larger than the prefix itself and must fit inside the limit. For example,
      // with index 10, limit 50 and size 44, the end would be 54, which is past 50, so the record
      // is rejected.
      if (__structSize <= 4 || (__index + __structSize) > __indexLimit) {
        __success = false;
      } else {
        // Narrowing the limit to this record keeps every nested read from running into whatever
        // data follows it.
        __indexLimit = __index + __structSize;
        if (__currentIndex == __indexLimit) {
          __success = true;
        } else {
          if (!hdr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) {
            __success = false;
          } else if (__currentIndex == __indexLimit) {
            __success = true;
          } else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, channelAttrs)) {
            __success = false;
          } else {
            // With fewer than four bytes left, the record counts as valid only if it ends exactly
            // here. One to three stray bytes make the unpack fail.
            if (__currentIndex + 4 > __indexLimit) {
              __success = __currentIndex == __indexLimit;
            } else {
              // The 32-bit big-endian value is cast straight to the enum, so any number is
              // accepted as a TerminalType.
              termType = (TerminalType) (__wireBytes[__currentIndex++] << 24 |__wireBytes[__currentIndex++] << 16 | __wireBytes[__currentIndex++] << 8 | __wireBytes[__currentIndex++]);
              if (__currentIndex == __indexLimit) {
                __success = true;
              } else if (!__UnpackHelper2(__wireBytes, ref __currentIndex, __indexLimit, logicInputs)) {
                __success = false;
              } else {
                if (__currentIndex + 4 > __indexLimit) {
                  __success = __currentIndex == __indexLimit;
                } else {
                  // The non-short-circuit | reads all four bytes, so the cursor always advances by
                  // 4. A nonzero byte in any of the four positions makes the flag true.
                  muteAsGroup = __wireBytes[__currentIndex++] != 0 | __wireBytes[__currentIndex++] != 0 | __wireBytes[__currentIndex++] != 0 | __wireBytes[__currentIndex++] != 0;
                  if (__currentIndex + 4 > __indexLimit) {
                    __success = __currentIndex == __indexLimit;
                  } else {
                    boaAddressValid = __wireBytes[__currentIndex++] != 0 | __wireBytes[__currentIndex++] != 0 | __wireBytes[__currentIndex++] != 0 | __wireBytes[__currentIndex++] != 0;
                    if (__currentIndex == __indexLimit) {
                      __success = true;
                    } else if (!addr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) {
                      __success = false;
                    }
                  }
                }
              }
            }
          }
        }
      }
    }
    if (__success) {
      // The caller's index moves forward by the declared size, so the next record is found even if
      // this one carried extra bytes.
      __index = __index + __structSize;
    }
    return __success;
  }
  /// <summary>
  /// Allocates exactly WireByteSize bytes, which the private overload then fills completely.
  /// </summary>
  public byte[] PackWireBytes() {
    int __structSize = WireByteSize;
    byte[] __destination = new byte[__structSize];
    int __index = 0;
    PackWireBytes(__destination, ref __index, __structSize);
    return __destination;
  }
  /// <summary>
  /// The caller must provide room for WireByteSize bytes starting at index. Only the array's own
  /// bounds check guards against writing past the end.
  /// </summary>
  public void PackWireBytes(byte[] __destination, ref int __index) {
    PackWireBytes(__destination, ref __index, WireByteSize);
  }
  /// <summary>
  /// Writes the fields in the same order UnpackWireBytes reads them. The size prefix must equal the
  /// bytes actually written, or a reader would skip too far or too little.
  /// </summary>
  private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
    __destination[__index++] = (byte)(__structSize >> 24);
    __destination[__index++] = (byte)(__structSize >> 16);
    __destination[__index++] = (byte)(__structSize >> 8);
    __destination[__index++] = (byte)(__structSize >> 0);
    hdr.PackWireBytes(__destination, ref __index);
    __PackHelper1(channelAttrs, __destination, ref __index);
    __destination[__index++] = (byte)((int)termType >> 24);
    __destination[__index++] = (byte)((int)termType >> 16);
    __destination[__index++] = (byte)((int)termType >> 8);
    __destination[__index++] = (byte)((int)termType >> 0);
    __PackHelper2(logicInputs, __destination, ref __index);
    // Each flag is written as a 4-byte big-endian 0 or 1, matching the four-byte read on unpack.
    __destination[__index++] = 0;
    __destination[__index++] = 0;
    __destination[__index++] = 0;
    __destination[__index++] = (byte)((muteAsGroup == true) ? 1 : 0);
    __destination[__index++] = 0;
    __destination[__index++] = 0;
    __destination[__index++] = 0;
    __destination[__index++] = (byte)((boaAddressValid == true) ? 1 : 0);
    addr.PackWireBytes(__destination, ref __index);
}
  /// <summary>
  /// The header is left out, so a JSON round trip leaves hdr at whatever value it already has.
  /// </summary>
  public JsonNode ToJson() {
      return new JsonObject {
        { "channelAttrs", __ToJsonHelper1(channelAttrs) },
        { "termType", termType.ToString() },
        { "logicInputs", __ToJsonHelper2(logicInputs) },
        { "muteAsGroup", muteAsGroup },
        { "boaAddressValid", boaAddressValid },
        { "addr", addr.ToJson() },
      };
  }
  /// <summary>
  /// Both lists are appended to, so calling this on an object that already holds items duplicates
  /// them. Enum.Parse throws if the text is not a TerminalType name, and a missing key makes the
  /// indexer return null before the conversion.
  /// </summary>
  public void FromJson(JsonNode jvalue) {
    __FromJsonHelper1(jvalue["channelAttrs"], channelAttrs);
    termType = (TerminalType)Enum.Parse(typeof(TerminalType), jvalue["termType"].ToString());
    __FromJsonHelper2(jvalue["logicInputs"], logicInputs);
    muteAsGroup = (bool) jvalue["muteAsGroup"];
    boaAddressValid = (bool) jvalue["boaAddressValid"];
    addr.FromJson(jvalue["addr"]);
}
  private JsonNode __ToJsonHelper1(List<PerChannelAttrs> __member) {
    JsonArray __array = new JsonArray();
    foreach (PerChannelAttrs __item in __member) {
      __array.Add(__item.ToJson());
    }
    return __array;
  }
  private JsonNode __ToJsonHelper2(List<LogicSource> __member) {
    JsonArray __array = new JsonArray();
    foreach (LogicSource __item in __member) {
      __array.Add(__item.ToJson());
    }
    return __array;
  }
  /// <summary>
  /// The node must be a JSON array. Each element is read into a new item, which is then appended.
  /// </summary>
  private void __FromJsonHelper1(JsonNode jvalue, List<PerChannelAttrs> __l) {
    foreach (JsonNode __node in (JsonArray) jvalue) {
      PerChannelAttrs __item = new PerChannelAttrs();
      __item.FromJson(__node);
      __l.Add(__item);
    }
  }
  private void __FromJsonHelper2(JsonNode jvalue, List<LogicSource> __l) {
    foreach (JsonNode __node in (JsonArray) jvalue) {
      LogicSource __item = new LogicSource();
      __item.FromJson(__node);
      __l.Add(__item);
    }
  }
  /// <summary>
  /// A non-null argument of a different class makes the cast throw instead of returning false. The
  /// fields are compared in wire order, and the method stops at the first difference.
  /// </summary>
  public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
    if (__otherObj == null) {
      return false;
    }
    Configuration __other = (Configuration)__otherObj;
    if (!hdr.ValueEquals(__other.hdr)) {
      return false;
    }
    if (!__CompareHelper1(channelAttrs, __other.channelAttrs)) {
      return false;
    }
    if (termType != __other.termType) {
      return false;
    }
    if (!__CompareHelper2(logicInputs, __other.logicInputs)) {
      return false;
    }
    if (muteAsGroup != __other.muteAsGroup) {
      return false;
    }
    if (boaAddressValid != __other.boaAddressValid) {
      return false;
    }
    if (!addr.ValueEquals(__other.addr)) {
      return false;
    }
    return true;
  }
  /// <summary>
  /// Starts at 4 for the count prefix, then adds each entry's own packed size.
  /// </summary>
  private int __MemberSizeHelper1(List<LogicSource> __member) {
    int __size = 4;
    foreach (LogicSource __item in __member) {
      __size += __item.WireByteSize;
    }
    return __size;
  }

  /// <summary>
  /// Items are appended only after they decode successfully. On failure, the items decoded before
  /// it stay in the list. For example, a count of 2 with only 20 bytes left lets the first 20-byte
  /// item consume them all, and then the second item finds the cursor at the limit and returns
  /// false.
  /// </summary>
  private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<PerChannelAttrs> __sequenceList) {
    if (__currentIndex + 4 > __indexLimit) {
      return false;
    }
    // The count is read as unsigned and is not checked against the remaining bytes. A large value
    // still ends quickly, because each item needs bytes that run out.
    uint __sequencecount = (uint)__wireBytes[__currentIndex++] << 24 |
      (uint)__wireBytes[__currentIndex++] << 16 |
      (uint)__wireBytes[__currentIndex++] << 8 |
      (uint)__wireBytes[__currentIndex++];
    for (int __s = 0; __s < __sequencecount; ++__s){
      PerChannelAttrs __item = new PerChannelAttrs();
      // An item cannot start at the limit, so a count larger than the data fails here.
      if (__currentIndex == __indexLimit) {
        return false;
      }
      if (!__item.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) {
        return false;
      }
      __sequenceList.Add(__item);
    }
    return true;
  }

  /// <summary>
  /// Same scheme as the channel list: a big-endian count, then items bounded by the record's limit
  /// and appended as they decode.
  /// </summary>
  private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<LogicSource> __sequenceList) {
    if (__currentIndex + 4 > __indexLimit) {
      return false;
    }
    uint __sequencecount = (uint)__wireBytes[__currentIndex++] << 24 |
      (uint)__wireBytes[__currentIndex++] << 16 |
      (uint)__wireBytes[__currentIndex++] << 8 |
      (uint)__wireBytes[__currentIndex++];
    for (int __s = 0; __s < __sequencecount; ++__s){
      LogicSource __item = new LogicSource();
      if (__currentIndex == __indexLimit) {
        return false;
      }
      if (!__item.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) {
        return false;
      }
      __sequenceList.Add(__item);
    }
    return true;
  }

  /// <summary>
  /// Writes the item count as a big-endian uint, then each item in list order. The shared index is
  /// advanced past everything written.
  /// </summary>
  private void __PackHelper1(List<PerChannelAttrs> __member, byte[] __destination, ref int __sequencesizeindex) {
    uint __sequencecount = (uint) __member.Count;
    __destination[__sequencesizeindex++] = (byte)(__sequencecount >> 24);
    __destination[__sequencesizeindex++] = (byte)(__sequencecount >> 16);
    __destination[__sequencesizeindex++] = (byte)(__sequencecount >> 8);
    __destination[__sequencesizeindex++] = (byte)__sequencecount;
    foreach (PerChannelAttrs __item in __member) {
      __item.PackWireBytes(__destination, ref __sequencesizeindex);
    }
  }

  /// <summary>
  /// Same layout as the channel list, and the bytes it writes are counted by __MemberSizeHelper1.
  /// </summary>
  private void __PackHelper2(List<LogicSource> __member, byte[] __destination, ref int __sequencesizeindex) {
    uint __sequencecount = (uint) __member.Count;
    __destination[__sequencesizeindex++] = (byte)(__sequencecount >> 24);
    __destination[__sequencesizeindex++] = (byte)(__sequencecount >> 16);
    __destination[__sequencesizeindex++] = (byte)(__sequencecount >> 8);
    __destination[__sequencesizeindex++] = (byte)__sequencecount;
    foreach (LogicSource __item in __member) {
      __item.PackWireBytes(__destination, ref __sequencesizeindex);
    }
  }

  /// <summary>
  /// The lists are equal only if they have the same length and every pair of items is ValueEquals.
  /// Two empty lists compare as equal, and the finally block disposes both enumerators on every
  /// path.
  /// </summary>
  private bool __CompareHelper1(IEnumerable<PerChannelAttrs> __item1, IEnumerable<PerChannelAttrs> __item2) {
    IEnumerator<PerChannelAttrs> __iter1 = __item1.GetEnumerator();
    IEnumerator<PerChannelAttrs> __iter2 = __item2.GetEnumerator();
    try {
      while (__iter1.MoveNext()) {
        if (!__iter2.MoveNext()) {
          return false;
        }
        if (!__iter1.Current.ValueEquals(__iter2.Current)) {
          return false;
        }
      }
      // Any item left in the second list after the first runs out means the lengths differ.
      return !__iter2.MoveNext();
    } finally {
      __iter1.Dispose();
      __iter2.Dispose();
    }
  }

  private bool __CompareHelper2(IEnumerable<LogicSource> __item1, IEnumerable<LogicSource> __item2) {
    IEnumerator<LogicSource> __iter1 = __item1.GetEnumerator();
    IEnumerator<LogicSource> __iter2 = __item2.GetEnumerator();
    try {
      while (__iter1.MoveNext()) {
        if (!__iter2.MoveNext()) {
          return false;
        }
        if (!__iter1.Current.ValueEquals(__iter2.Current)) {
          return false;
        }
      }
      return !__iter2.MoveNext();
    } finally {
      __iter1.Dispose();
      __iter2.Dispose();
    }
  }

}
/// <summary>
/// Fixed 20-byte record: a size prefix, a 4-byte mute flag, then level, minLevel and maxLevel as
/// big-endian IEEE single-precision floats.
/// </summary>
public sealed class PerChannelAttrs
	: IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
  private bool mute;
  private float level;
  private float minLevel;
  private float maxLevel;
  // Constructor
  public PerChannelAttrs()
   {
    mute = false;
    level = 0.0f;
    minLevel = 0.0f;
    maxLevel = 0.0f;
}
  // Accessor and mutator methods for mute
  public bool Mute {
    get {
      return mute;
    }
    set {
      mute = value;
    }
  }
  // Accessor and mutator methods for level
  public float Level {
    get {
      return level;
    }
    set {
      level = value;
    }
  }
  // Accessor and mutator methods for minLevel
  public float MinLevel {
    get {
      return minLevel;
    }
    set {
      minLevel = value;
    }
  }
  // Accessor and mutator methods for maxLevel
  public float MaxLevel {
    get {
      return maxLevel;
    }
    set {
      maxLevel = value;
    }
  }
  public int WireByteSize {
    // 4 size + 4 mute + 3 floats of 4 bytes each = 20.
    get { return 20; }
  }
  public bool SizeIsConstant {
    get { return true; }
  }
  public System.Type ValueType() {
    return typeof(PerChannelAttrs);
  }
  public object AsValue() {
    return this;
  }
  public bool UnpackWireBytes(byte[] __wireBytes) {
    int __index = 0;
    return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
  }
  /// <summary>
  /// Uses the same framing as Configuration. A record that ends at a field boundary succeeds and
  /// leaves the later fields unchanged, and the index moves forward by the declared size.
  /// </summary>
  public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
    int __currentIndex = __index;
    int __structSize = 0;
    bool __success = (__currentIndex + 4) <= __indexLimit;
    if (__success) {
      __structSize = __wireBytes[__currentIndex++] << 24 |__wireBytes[__currentIndex++] << 16 | __wireBytes[__currentIndex++] << 8 | __wireBytes[__currentIndex++];
      if (__structSize <= 4 || (__index + __structSize) > __indexLimit) {
        __success = false;
      } else {
        __indexLimit = __index + __structSize;
        if (__currentIndex + 4 > __indexLimit) {
          __success = __currentIndex == __indexLimit;
        } else {
          mute = __wireBytes[__currentIndex++] != 0 | __wireBytes[__currentIndex++] != 0 | __wireBytes[__currentIndex++] != 0 | __wireBytes[__currentIndex++] != 0;
          if (__currentIndex + 4 > __indexLimit) {
            __success = __currentIndex == __indexLimit;
          } else {
            // BitConverter reads bytes in the host's byte order, so the big-endian wire bytes are
            // reversed into a scratch array first. This matches a little-endian host.
            var fbytes1 = new byte[4];
            fbytes1[0] = __wireBytes[__currentIndex + 3];
            fbytes1[1] = __wireBytes[__currentIndex + 2];
            fbytes1[2] = __wireBytes[__currentIndex + 1];
            fbytes1[3] = __wireBytes[__currentIndex];
            level = BitConverter.ToSingle(fbytes1, 0);
            __currentIndex += 4;
            if (__currentIndex + 4 > __indexLimit) {
              __success = __currentIndex == __indexLimit;
            } else {
              var fbytes2 = new byte[4];
              fbytes2[0] = __wireBytes[__currentIndex + 3];
              fbytes2[1] = __wireBytes[__currentIndex + 2];
              fbytes2[2] = __wireBytes[__currentIndex + 1];
              fbytes2[3] = __wireBytes[__currentIndex];
              minLevel = BitConverter.ToSingle(fbytes2, 0);
              __currentIndex += 4;
              if (__currentIndex + 4 > __indexLimit) {
                __success = __currentIndex == __indexLimit;
              } else {
                var fbytes3 = new byte[4];
                fbytes3[0] = __wireBytes[__currentIndex + 3];
                fbytes3[1] = __wireBytes[__currentIndex + 2];
                fbytes3[2] = __wireBytes[__currentIndex + 1];
                fbytes3[3] = __wireBytes[__currentIndex];
                maxLevel = BitConverter.ToSingle(fbytes3, 0);
                __currentIndex += 4;
              }
            }
          }
        }
      }
    }
    if (__success) {
      __index = __index + __structSize;
    }
    return __success;
  }
  public byte[] PackWireBytes() {
    int __structSize = WireByteSize;
    byte[] __destination = new byte[__structSize];
    int __index = 0;
    PackWireBytes(__destination, ref __index, __structSize);
    return __destination;
  }
  public void PackWireBytes(byte[] __destination, ref int __index) {
    PackWireBytes(__destination, ref __index, WireByteSize);
  }
  private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
    __destination[__index++] = (byte)(__structSize >> 24);
    __destination[__index++] = (byte)(__structSize >> 16);
    __destination[__index++] = (byte)(__structSize >> 8);
    __destination[__index++] = (byte)(__structSize >> 0);
    __destination[__index++] = 0;
    __destination[__index++] = 0;
    __destination[__index++] = 0;
    __destination[__index++] = (byte)((mute == true) ? 1 : 0);
    // GetBytes returns the bytes in host order, and they are written reversed so the wire stays
    // big-endian, the reverse of the unpack step.
    var bytes1 = BitConverter.GetBytes(level);
    __destination[__index++] = bytes1[3];
    __destination[__index++] = bytes1[2];
    __destination[__index++] = bytes1[1];
    __destination[__index++] = bytes1[0];
    var bytes2 = BitConverter.GetBytes(minLevel);
    __destination[__index++] = bytes2[3];
    __destination[__index++] = bytes2[2];
    __destination[__index++] = bytes2[1];
    __destination[__index++] = bytes2[0];
    var bytes3 = BitConverter.GetBytes(maxLevel);
    __destination[__index++] = bytes3[3];
    __destination[__index++] = bytes3[2];
    __destination[__index++] = bytes3[1];
    __destination[__index++] = bytes3[0];
}
  public JsonNode ToJson() {
      return new JsonObject {
        { "mute", mute },
        { "level", level },
        { "minLevel", minLevel },
        { "maxLevel", maxLevel },
      };
  }
  /// <summary>
  /// Each value must be present and convertible to the target type, or the explicit JsonNode
  /// conversion fails.
  /// </summary>
  public void FromJson(JsonNode jvalue) {
    mute = (bool) jvalue["mute"];
    level = (float) jvalue["level"];
    minLevel = (float) jvalue["minLevel"];
    maxLevel = (float) jvalue["maxLevel"];
}
  public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
    if (__otherObj == null) {
      return false;
    }
    PerChannelAttrs __other = (PerChannelAttrs)__otherObj;
    if (mute != __other.mute) {
      return false;
    }
    // The float comparison treats NaN as unequal to everything, so a record holding NaN is never
    // ValueEquals to any record, even a copy of itself.
    if (level != __other.level) {
      return false;
    }
    if (minLevel != __other.minLevel) {
      return false;
    }
    if (maxLevel != __other.maxLevel) {
      return false;
    }
    return true;
  }

}
/// <summary>
/// Declares the block type and the attribute table keyed by id. The ids are the 14 consecutive
/// values 32768 to 32781, and each entry repeats its own key.
/// </summary>
public class UsbOutputExBlock : Block {
  public override DSPBlockType BlockType {
    get;
  } = DSPBlockType.EXUBT_USB_OUTPUT;
  public override Dictionary<int, AttributeInformation> Attributes {
    get;
  } = new Dictionary<int, AttributeInformation>() {
    { 32768, new AttributeInformation(32768, "k_config", typeof(Configuration), 0, true, true, false)},
    { 32769, new AttributeInformation(32769, "k_numChannels", typeof(UInt32Attribute), 0, true, false, false)},
    { 32770, new AttributeInformation(32770, "k_level", typeof(FloatAttribute), 1, true, true, true)},
    { 32771, new AttributeInformation(32771, "k_levels", typeof(ListAttribute<FloatAttribute>), 0, true, false, true)},
    { 32772, new AttributeInformation(32772, "k_minLevel", typeof(FloatAttribute), 1, true, true, false)},
    { 32773, new AttributeInformation(32773, "k_maxLevel", typeof(FloatAttribute), 1, true, true, false)},
    { 32774, new AttributeInformation(32774, "k_levelMinMax", typeof(LevelMinMax), 1, true, true, false)},
    { 32775, new AttributeInformation(32775, "k_levelPercent", typeof(FloatAttribute), 1, true, true, false)},
    { 32776, new AttributeInformation(32776, "k_mute", typeof(BoolAttribute), 1, true, true, true)},
    { 32777, new AttributeInformation(32777, "k_mutes", typeof(ListAttribute<BoolAttribute>), 0, true, false, true)},
    { 32778, new AttributeInformation(32778, "k_connected", typeof(BoolAttribute), 0, true, false, true)},
    { 32779, new AttributeInformation(32779, "k_streaming", typeof(BoolAttribute), 0, true, false, true)},
    { 32780, new AttributeInformation(32780, "k_muteAsGroup", typeof(BoolAttribute), 0, true, false, false)},
    { 32781, new AttributeInformation(32781, "k_hookSwitch", typeof(BoolAttribute), 0, true, false, true)},
  };
  /// <summary>
  /// No services are registered, so the dictionary is empty.
  /// </summary>
  public override Dictionary<int, ServiceInformation> Services {
    get;
  } = new Dictionary<int, ServiceInformation> {
    };
}
}
