/*
 * Defines four attribute value types for a command-string block, plus the block's tables of
 * attributes and services. Each value class encodes itself as a big-endian binary record and
 * decodes such a record back. The first four bytes of a record hold its full length, header
 * included. Each class also converts to and from a JSON object and compares itself by value.
 * NetworkConfigInfo nests a count-prefixed list of ExpectListEntry records and leaves each entry's
 * sizing, packing and unpacking to that type. CommandStringBlock maps numeric attribute and
 * service ids to descriptions that name these classes as the types they carry.
 */
namespace  Welvitec.CmdPipe.BOA2.CommandStringInterface {

// Implementation of Attribute Classes

public sealed class  NetworkConfigInfo : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {


  /// <summary>
  /// Written and read as a four-byte big-endian integer holding the enum's numeric value.
  /// </summary>
  private  NetworkProtocol               protocol;
  /// <summary>
  /// On the wire this is a four-byte length, then the UTF-8 bytes, then one zero byte; the length
  /// counts that zero byte.
  /// </summary>
  private  string                        ipAddressOrHostname;
  private  ushort                        remote_port;
  private  ushort                        local_port;
  /// <summary>
  /// Readonly, so the same list instance lives for the whole object; unpacking and FromJson add
  /// entries into it rather than replacing it.
  /// </summary>
  private readonly System.Collections.Generic.List<ExpectListEntry>        expectList;
  /// <summary>
  /// Occupies a full four-byte slot on the wire even though it holds a single flag.
  /// </summary>
  private  bool                          autoConnect;

  /// <summary>
  /// The string starts as empty rather than null so that WireByteSize and packing can encode a
  /// fresh object at once.
  /// </summary>
  public NetworkConfigInfo() {
    this.protocol                  = NetworkProtocol.INVALID_NETWORKPROTOCOL;
    this.ipAddressOrHostname       = string.Empty;
    this.remote_port               = 0;
    this.local_port                = 0;
    this.expectList                = new System.Collections.Generic.List<ExpectListEntry>();
    this.autoConnect               = false;
  }

  public NetworkProtocol Protocol {
    get { return this.protocol; }
    set { this.protocol = value; }
  }

  public string IpAddressOrHostname {
    get { return this.ipAddressOrHostname; }
    set { this.ipAddressOrHostname = value; }
  }

  public ushort Remote_port {
    get { return this.remote_port; }
    set { this.remote_port = value; }
  }

  public ushort Local_port {
    get { return this.local_port; }
    set { this.local_port = value; }
  }

  /// <summary>
  /// There is no setter; callers edit the returned list in place, and WireByteSize, packing and
  /// JSON output all read that same list.
  /// </summary>
  public System.Collections.Generic.List<ExpectListEntry> ExpectList {
    get { return this.expectList; }
  }

  public bool AutoConnect {
    get { return this.autoConnect; }
    set { this.autoConnect = value; }
  }

  /// <summary>
  /// The 16 is made up of the 4-byte size header, 4 for protocol, 2 for each port and 4 for
  /// autoConnect; the string adds a 4-byte length plus 1 terminator byte. For "host" and an empty
  /// list, the size is 16 + (4 + 5) + 4 = 29. The string is encoded again on every call, and a null
  /// string makes GetBytes throw.
  /// </summary>
  public int                             WireByteSize { get { return  (16) + ((System.Text.Encoding.UTF8.GetBytes(this.ipAddressOrHostname).Length + 5)) + (this.__MemberSizeHelper1(this.expectList)); } }
  /// <summary>
  /// The record length depends on the string and on the list contents, so callers must ask
  /// WireByteSize each time.
  /// </summary>
  public bool                            SizeIsConstant { get { return false; } }
  public System.Type                     ValueType() { return typeof(NetworkConfigInfo); }
  public object                          AsValue() { return this; }

  /// <summary>
  /// Decodes one record from the start of the array, with the array length as the limit.
  /// </summary>
  public bool UnpackWireBytes(byte[] __wireBytes) {
    int __index = 0;
    return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
  }

  /// <summary>
  /// Fails if fewer than four bytes remain, if the declared size is 4 or less, or if the record
  /// would run past the limit. Fields are then read in wire order. If the record ends exactly on a
  /// field boundary, decoding succeeds and later fields keep their current values; a partly present
  /// field fails. Fields decoded before a failure stay assigned, but __index moves only on success.
  /// </summary>
  public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
    int __currentIndex = __index;
    int __structSize = 0;
    // Starts as true whenever the header fits; it remains true if every field is read, even when
    // unread bytes remain inside the record.
    bool __result = __currentIndex + 4 <= __indexLimit;

    if (__currentIndex + 4 <= __indexLimit) {
      __structSize = (int)((uint)__wireBytes[__currentIndex] << 24 |
                           (uint)__wireBytes[__currentIndex + 1] << 16 |
                           (uint)__wireBytes[__currentIndex + 2] << 8 |
                           (uint)__wireBytes[__currentIndex + 3]);
      __currentIndex += 4;
      // A record of 4 bytes or fewer would hold nothing but its own header.
      if (__structSize > 4 && __index + __structSize <= __indexLimit) {
        // The limit narrows to this record's end, so neither the string, the ports nor the nested
        // list can read into a following record.
        __indexLimit = (__index + __structSize);
        if (__currentIndex + 4 > __indexLimit) {
          // Exactly at the end means a valid short record; one to three leftover bytes means a
          // cut-off field and a failure.
          __result = (__currentIndex == __indexLimit);
        } else {
          this.protocol               = (NetworkProtocol)((int)((uint)__wireBytes[__currentIndex] << 24 |
                                                                (uint)__wireBytes[__currentIndex + 1] << 16 |
                                                                (uint)__wireBytes[__currentIndex + 2] << 8 |
                                                                (uint)__wireBytes[__currentIndex + 3]));
          __currentIndex += 4;
          if (__currentIndex + 4 > __indexLimit) {
            __result = (__currentIndex == __indexLimit);
          } else {
            uint __stringLen              = (uint)__wireBytes[__currentIndex] << 24 |
                                            (uint)__wireBytes[__currentIndex + 1] << 16 |
                                            (uint)__wireBytes[__currentIndex + 2] << 8 |
                                            (uint)__wireBytes[__currentIndex + 3];
            __currentIndex += 4;
            // The widening to long keeps a huge length (up to 4294967295) from wrapping the int
            // addition and passing the check.
            if (__currentIndex + (long)__stringLen > __indexLimit) {
              __result = false;
            } else {
              // A length of 0 or 1 yields an empty string; otherwise the last counted byte, the
              // terminator, is left out of the decoded text without being checked.
              if (__stringLen > 1) {
                this.ipAddressOrHostname    = System.Text.Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)__stringLen - 1);
              } else {
                this.ipAddressOrHostname    = string.Empty;
              }
              // Skips the full counted length, terminator included, so the ports start right after
              // it.
              __currentIndex         += (int)__stringLen;
              if (__currentIndex + 2 > __indexLimit) {
                __result = (__currentIndex == __indexLimit);
              } else {
                this.remote_port            = (ushort)(__wireBytes[__currentIndex] << 8 |
                                                       __wireBytes[__currentIndex + 1]);
                __currentIndex += 2;
                if (__currentIndex + 2 > __indexLimit) {
                  __result = (__currentIndex == __indexLimit);
                } else {
                  this.local_port             = (ushort)(__wireBytes[__currentIndex] << 8 |
                                                         __wireBytes[__currentIndex + 1]);
                  __currentIndex += 2;
                  // A record ending after local_port is complete; the expect list and autoConnect
                  // are left untouched.
                  if (__currentIndex == __indexLimit) {
                    __result = true;
                  } else if (!this.__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, this.expectList)) {
                    __result = false;
                  } else if (__currentIndex + 4 > __indexLimit) {
                    __result = (__currentIndex == __indexLimit);
                  } else {
                    // Any nonzero byte among the four counts as true, so 00 00 00 01 and 01 00 00
                    // 00 both decode as true.
                    this.autoConnect            = (bool)(__wireBytes[__currentIndex] != 0 ||
                                                         __wireBytes[__currentIndex + 1] != 0 ||
                                                         __wireBytes[__currentIndex + 2] != 0 ||
                                                         __wireBytes[__currentIndex + 3] != 0);
                    __currentIndex += 4;
                  }
                }
              }
            }
          }
        }
      } else {
        __result = false;
      }
    }

    // Advancing by the declared size rather than by __currentIndex skips any bytes past the known
    // fields, so a longer record from a newer layout still lines up the next read.
    if (__result) {
      __index = (__index + __structSize);
    }

    return __result;
  }

  /// <summary>
  /// Allocates exactly WireByteSize bytes and fills them all, header included.
  /// </summary>
  public byte[] PackWireBytes() {
    int __structSize = this.WireByteSize;
    byte[] __wireBytes = new byte[__structSize];
    int __index = 0;

    this.PackWireBytes(__wireBytes, ref __index, __structSize);

    return __wireBytes;
  }

  /// <summary>
  /// The caller must provide at least WireByteSize bytes from __index; __index ends just past the
  /// written record.
  /// </summary>
  public void PackWireBytes(byte[] __destination, ref int __index) {
    this.PackWireBytes(__destination, ref __index, this.WireByteSize);
  }

  /// <summary>
  /// The header carries __structSize as given, and the field order here must mirror UnpackWireBytes
  /// byte for byte.
  /// </summary>
  private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
    __destination[__index++] = (byte)(__structSize                   >> 24);
    __destination[__index++] = (byte)(__structSize                   >> 16);
    __destination[__index++] = (byte)(__structSize                   >> 8);
    __destination[__index++] = (byte)(__structSize);

    // The unsigned shift and the arithmetic shift give the same low eight bits, so the byte cast
    // stores the enum value's bytes in big-endian order.
    __destination[__index++] = (byte)((int)this.protocol               >>> 24);
    __destination[__index++] = (byte)((int)this.protocol               >>> 16);
    __destination[__index++] = (byte)((int)this.protocol               >>> 8);
    __destination[__index++] = (byte)((int)this.protocol);
    byte[] __stringByteArray         = System.Text.Encoding.UTF8.GetBytes(this.ipAddressOrHostname);
    // The length counts the terminator written after the bytes, so "host" is sent as length 5.
    int __stringLength                = __stringByteArray.Length + 1;
    __destination[__index++] = (byte)(__stringLength                 >> 24);
    __destination[__index++] = (byte)(__stringLength                 >> 16);
    __destination[__index++] = (byte)(__stringLength                 >> 8);
    __destination[__index++] = (byte)(__stringLength);
    __stringByteArray.CopyTo(__destination, __index);
    __index            += __stringByteArray.Length;
    __destination[__index++] = 0;
    __destination[__index++] = (byte)(this.remote_port               >> 8);
    __destination[__index++] = (byte)(this.remote_port);
    __destination[__index++] = (byte)(this.local_port                >> 8);
    __destination[__index++] = (byte)(this.local_port);
    // Writes the four-byte entry count and then each entry as its own self-sized record.
    this.__PackHelper1(this.expectList, __destination, ref __index);
    // autoConnect goes out as 00 00 00 01 or 00 00 00 00.
    __destination[__index++] = 0;
    __destination[__index++] = 0;
    __destination[__index++] = 0;
    __destination[__index++] = (byte)(this.autoConnect               != false ? 1 : 0);
  }

  /// <summary>
  /// Enums are written by name, ports as numbers and the expect list as an array of each entry's
  /// JSON object.
  /// </summary>
  public System.Text.Json.Nodes.JsonNode ToJson() {
    return  new System.Text.Json.Nodes.JsonObject() { {"protocol", this.protocol.ToString()},
      {"ipAddressOrHostname", this.ipAddressOrHostname},
      {"remote_port", this.remote_port},
      {"local_port", this.local_port},
      {"expectList", this.__ToJsonHelper1(this.expectList)},
      {"autoConnect", this.autoConnect}
   };
  }

  /// <summary>
  /// Every key must be present; a missing key yields null, and the conversion that follows throws.
  /// Enum.Parse matches the enum name case-sensitively and also accepts a numeric string.
  /// </summary>
  public void FromJson(System.Text.Json.Nodes.JsonNode jvalue) {

    this.protocol = (NetworkProtocol)System.Enum.Parse( typeof(NetworkProtocol), jvalue["protocol"].ToString());
    this.ipAddressOrHostname = (string)jvalue["ipAddressOrHostname"];
    this.remote_port = (ushort)jvalue["remote_port"];
    this.local_port = (ushort)jvalue["local_port"];
    // Parsed entries are appended after any already in expectList.
    this.__FromJsonHelper1(jvalue["expectList"], this.expectList);
    this.autoConnect = (bool)jvalue["autoConnect"];
  }

  /// <summary>
  /// Keeps list order, so a JSON round trip preserves entry order.
  /// </summary>
  private System.Text.Json.Nodes.JsonNode __ToJsonHelper1(System.Collections.Generic.List<ExpectListEntry> __member) {
    System.Text.Json.Nodes.JsonArray jsonArray = new System.Text.Json.Nodes.JsonArray();

    foreach (ExpectListEntry obj in __member) {
      jsonArray.Add(obj.ToJson());
    }

    return jsonArray;
  }

  /// <summary>
  /// The node must be a JSON array; any other kind makes the cast throw before any entry is added.
  /// </summary>
  private void __FromJsonHelper1(System.Text.Json.Nodes.JsonNode jvalue, System.Collections.Generic.List<ExpectListEntry> __l) {
    foreach (System.Text.Json.Nodes.JsonNode __item in (System.Text.Json.Nodes.JsonArray)jvalue) {
      ExpectListEntry __value = new ExpectListEntry();
      __value.FromJson(__item);
      __l.Add(__value);
    }
  }

  /// <summary>
  /// Returns false for null and throws if the other object is not a NetworkConfigInfo. Strings are
  /// compared ordinally, and the expect lists must match entry by entry in the same order.
  /// </summary>
  public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
    if ( __otherObj == null ) {
       return false;
    }

    NetworkConfigInfo __item = (NetworkConfigInfo) __otherObj;

    if (this.protocol               != __item.protocol) {
      return false;
    }

    if (this.ipAddressOrHostname    != __item.ipAddressOrHostname) {
      return false;
    }

    if (this.remote_port            != __item.remote_port) {
      return false;
    }

    if (this.local_port             != __item.local_port) {
      return false;
    }

    if (!this.__CompareHelper1(this.expectList, __item.expectList)) {
      return false;
    }

    if (this.autoConnect            != __item.autoConnect) {
      return false;
    }

    return true;
  }

  /// <summary>
  /// A 4-byte count comes first, then each entry's own size; for example, two entries of 10 bytes
  /// each give 4 + 20 = 24.
  /// </summary>
  private int __MemberSizeHelper1(System.Collections.Generic.List<ExpectListEntry> __member) {
    int result = 4; // Int32 bytes
    foreach (var item in __member) {
      result += (item.WireByteSize);
    }
    return result;
  }

  /// <summary>
  /// Returns false if no room is left for the count. Reaching the limit before count entries stops
  /// early with true, keeping the entries read so far. An entry that fails to decode returns false,
  /// and the entries added before it stay in the list.
  /// </summary>
  private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, System.Collections.Generic.List<ExpectListEntry> __sequenceList) {
    bool result = true;
    if (__currentIndex + 4 <= __indexLimit ) {
      uint __count               = (uint)__wireBytes[__currentIndex] << 24 |
                                    (uint)__wireBytes[__currentIndex + 1] << 16 |
                                    (uint)__wireBytes[__currentIndex + 2] << 8 |
                                    (uint)__wireBytes[__currentIndex + 3];
      __currentIndex          += 4;
      // Comparing int with uint widens both to long, so a huge count does not wrap. The loop still
      // ends, because each decoded entry advances at least five bytes and the limit check stops
      // it.
      for (int __n = 0; __n < __count; __n++) {
        ExpectListEntry __item   = new ExpectListEntry();
        // This check runs before each entry, so a count larger than the entries actually present
        // is accepted as a short list.
        if (__currentIndex == __indexLimit) {
          result                  = true;
          break;
        }
        if (!__item.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) {
          result                  = false;
          break;
        }
        __sequenceList.Add(__item);
      }
      return result;
    }
    return false;
  }

  /// <summary>
  /// The count comes from the list's current size, and each entry writes its own size header, which
  /// the decoder relies on to step over it.
  /// </summary>
  private void __PackHelper1(System.Collections.Generic.List<ExpectListEntry> __member, byte[] __destination, ref int __index) {
    int __numberElements = __member.Count;
    __destination[__index++] = (byte)(__numberElements >> 24);
    __destination[__index++] = (byte)(__numberElements >> 16);
    __destination[__index++] = (byte)(__numberElements >> 8);
    __destination[__index++] = (byte)(__numberElements);
    foreach (var item in __member) {
      item.PackWireBytes(__destination, ref __index);
    }
  }

  /// <summary>
  /// Compares the two sequences pairwise in order; unequal lengths or any unequal pair gives false.
  /// </summary>
  private bool __CompareHelper1(System.Collections.Generic.IEnumerable<ExpectListEntry> __item1, System.Collections.Generic.IEnumerable<ExpectListEntry> __item2) {
    using var enumerator1 = __item1.GetEnumerator();
    using var enumerator2 = __item2.GetEnumerator();

    while (enumerator1.MoveNext()) {
      if (!enumerator2.MoveNext()) {
        return false;
      }
      if (!enumerator1.Current.ValueEquals(enumerator2.Current)) {
        return false;
      }
    }

    // Once the first sequence is exhausted, the result is equal only if the second has nothing
    // left either.
    return !enumerator2.MoveNext();
  }
}
} // namespace Welvitec.CmdPipe.BOA2.CommandStringInterface
namespace  Welvitec.CmdPipe.BOA2.CommandStringInterface {

// Implementation of Attribute Classes

public sealed class  ResponseStruct : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {


  /// <summary>
  /// Encoded like the host string: a length that counts a zero terminator, the UTF-8 bytes, then
  /// the zero byte.
  /// </summary>
  private  string                        pattern;
  /// <summary>
  /// Sent as four big-endian bytes; logicOut follows it in the same format.
  /// </summary>
  private  uint                          command;
  private  uint                          logicOut;


  public ResponseStruct() {
    this.pattern = string.Empty;
    this.command = 0;
    this.logicOut = 0;
  }

  public string Pattern {
    get { return this.pattern; }
    set { this.pattern = value; }
  }

  public uint Command {
    get { return this.command; }
    set { this.command = value; }
  }

  public uint LogicOut {
    get { return this.logicOut; }
    set { this.logicOut = value; }
  }

  /// <summary>
  /// The 12 is made up of the 4-byte header, 4 for command and 4 for logicOut; a pattern of "OK"
  /// adds 2 + 5, giving 19.
  /// </summary>
  public int                             WireByteSize { get { return  (12) + ((System.Text.Encoding.UTF8.GetBytes(this.pattern).Length + 5)); } }
  public bool                            SizeIsConstant { get { return false; } }
  public System.Type                     ValueType() { return typeof(ResponseStruct); }
  public object                          AsValue() { return this; }

  public bool UnpackWireBytes(byte[] __wireBytes) {
    int __index = 0;
    return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
  }

  /// <summary>
  /// Follows the same header, limit and short-record rules as the network config decoder, reading
  /// pattern, command and logicOut in that order. On success it skips to the declared record end.
  /// </summary>
  public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
    int __currentIndex = __index;
    int __structSize = 0;
    bool __result = __currentIndex + 4 <= __indexLimit;

    if (__currentIndex + 4 <= __indexLimit) {
      __structSize = (int)((uint)__wireBytes[__currentIndex] << 24 |
                           (uint)__wireBytes[__currentIndex + 1] << 16 |
                           (uint)__wireBytes[__currentIndex + 2] << 8 |
                           (uint)__wireBytes[__currentIndex + 3]);
      __currentIndex += 4;
      if (__structSize > 4 && __index + __structSize <= __indexLimit) {
        __indexLimit = (__index + __structSize);
        if (__currentIndex + 4 > __indexLimit) {
          __result = (__currentIndex == __indexLimit);
        } else {
          uint __stringLen              = (uint)__wireBytes[__currentIndex] << 24 |
                                          (uint)__wireBytes[__currentIndex + 1] << 16 |
                                          (uint)__wireBytes[__currentIndex + 2] << 8 |
                                          (uint)__wireBytes[__currentIndex + 3];
          __currentIndex += 4;
          // The widening to long stops a near-4 GB length from wrapping the int sum and passing
          // the bounds check.
          if (__currentIndex + (long)__stringLen > __indexLimit) {
            __result = false;
          } else {
            // A length of 0 or 1 is an empty pattern; otherwise the terminator byte is excluded
            // from the text.
            if (__stringLen > 1) {
              this.pattern            = System.Text.Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)__stringLen - 1);
            } else {
              this.pattern            = string.Empty;
            }
            __currentIndex         += (int)__stringLen;
            // A record that ends right after the pattern is valid and leaves command and logicOut
            // unchanged.
            if (__currentIndex + 4 > __indexLimit) {
              __result = (__currentIndex == __indexLimit);
            } else {
              this.command                = (uint)__wireBytes[__currentIndex] << 24 |
                                            (uint)__wireBytes[__currentIndex + 1] << 16 |
                                            (uint)__wireBytes[__currentIndex + 2] << 8 |
                                            (uint)__wireBytes[__currentIndex + 3];
              __currentIndex += 4;
              if (__currentIndex + 4 > __indexLimit) {
                __result = (__currentIndex == __indexLimit);
              } else {
                this.logicOut               = (uint)__wireBytes[__currentIndex] << 24 |
                                              (uint)__wireBytes[__currentIndex + 1] << 16 |
                                              (uint)__wireBytes[__currentIndex + 2] << 8 |
                                              (uint)__wireBytes[__currentIndex + 3];
                __currentIndex += 4;
              }
            }
          }
        }
      } else {
        __result = false;
      }
    }

    if (__result) {
      __index = (__index + __structSize);
    }

    return __result;
  }

  public byte[] PackWireBytes() {
    int __structSize = this.WireByteSize;
    byte[] __wireBytes = new byte[__structSize];
    int __index = 0;

    this.PackWireBytes(__wireBytes, ref __index, __structSize);

    return __wireBytes;
  }

  public void PackWireBytes(byte[] __destination, ref int __index) {
    this.PackWireBytes(__destination, ref __index, this.WireByteSize);
  }

  /// <summary>
  /// The pattern, command and logicOut order must match UnpackWireBytes; the header takes the size
  /// passed in.
  /// </summary>
  private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
    __destination[__index++] = (byte)(__structSize                   >> 24);
    __destination[__index++] = (byte)(__structSize                   >> 16);
    __destination[__index++] = (byte)(__structSize                   >> 8);
    __destination[__index++] = (byte)(__structSize);

    byte[] __stringByteArray         = System.Text.Encoding.UTF8.GetBytes(this.pattern);
    int __stringLength                = __stringByteArray.Length + 1;
    __destination[__index++] = (byte)(__stringLength                 >> 24);
    __destination[__index++] = (byte)(__stringLength                 >> 16);
    __destination[__index++] = (byte)(__stringLength                 >> 8);
    __destination[__index++] = (byte)(__stringLength);
    __stringByteArray.CopyTo(__destination, __index);
    __index            += __stringByteArray.Length;
    __destination[__index++] = 0;
    __destination[__index++] = (byte)(this.command                   >> 24);
    __destination[__index++] = (byte)(this.command                   >> 16);
    __destination[__index++] = (byte)(this.command                   >> 8);
    __destination[__index++] = (byte)(this.command);
    __destination[__index++] = (byte)(this.logicOut                  >> 24);
    __destination[__index++] = (byte)(this.logicOut                  >> 16);
    __destination[__index++] = (byte)(this.logicOut                  >> 8);
    __destination[__index++] = (byte)(this.logicOut);
  }

  /// <summary>
  /// command and logicOut are written as JSON numbers, not names.
  /// </summary>
  public System.Text.Json.Nodes.JsonNode ToJson() {
    return  new System.Text.Json.Nodes.JsonObject() { {"pattern", this.pattern},
      {"command", this.command},
      {"logicOut", this.logicOut}
   };
  }

  /// <summary>
  /// All three keys are required; the uint casts throw on a missing, non-numeric or out-of-range
  /// value.
  /// </summary>
  public void FromJson(System.Text.Json.Nodes.JsonNode jvalue) {

    this.pattern = (string)jvalue["pattern"];
    this.command = (uint)jvalue["command"];
    this.logicOut = (uint)jvalue["logicOut"];
  }

  /// <summary>
  /// Null gives false, and a non-ResponseStruct makes the cast throw; the pattern is compared
  /// ordinally.
  /// </summary>
  public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
    if ( __otherObj == null ) {
       return false;
    }

    ResponseStruct __item = (ResponseStruct) __otherObj;

    if (this.pattern                != __item.pattern) {
      return false;
    }

    if (this.command                != __item.command) {
      return false;
    }

    if (this.logicOut               != __item.logicOut) {
      return false;
    }

    return true;
  }
}
} // namespace Welvitec.CmdPipe.BOA2.CommandStringInterface
namespace  Welvitec.CmdPipe.BOA2.CommandStringInterface {

// Implementation of Attribute Classes

public sealed class  SerialConfigInfo : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {


  /// <summary>
  /// Written as a four-byte big-endian enum value after the header.
  /// </summary>
  private  SerialPortId                  id;

  public SerialConfigInfo() {
    this.id = SerialPortId.INVALID_SERIALPORTID;
  }

  public SerialPortId Id {
    get { return this.id; }
    set { this.id = value; }
  }

  /// <summary>
  /// Constant at 8, made up of the 4-byte header and the 4-byte id.
  /// </summary>
  public int                             WireByteSize { get { return 8; } }
  public bool                            SizeIsConstant { get { return true; } }
  public System.Type                     ValueType() { return typeof(SerialConfigInfo); }
  public object                          AsValue() { return this; }

  public bool UnpackWireBytes(byte[] __wireBytes) {
    int __index = 0;
    return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
  }

  /// <summary>
  /// The declared size must exceed 4 and fit the limit. A size of 5 to 7 fails, because the id is
  /// cut off; a size above 8 succeeds and skips the extra bytes.
  /// </summary>
  public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
    int __currentIndex = __index;
    int __structSize = 0;
    bool __result = __currentIndex + 4 <= __indexLimit;

    if (__currentIndex + 4 <= __indexLimit) {
      __structSize = (int)((uint)__wireBytes[__currentIndex] << 24 |
                           (uint)__wireBytes[__currentIndex + 1] << 16 |
                           (uint)__wireBytes[__currentIndex + 2] << 8 |
                           (uint)__wireBytes[__currentIndex + 3]);
      __currentIndex += 4;
      if (__structSize > 4 && __index + __structSize <= __indexLimit) {
        __indexLimit = (__index + __structSize);
        if (__currentIndex + 4 > __indexLimit) {
          __result = (__currentIndex == __indexLimit);
        } else {
          this.id                     = (SerialPortId)((int)((uint)__wireBytes[__currentIndex] << 24 |
                                                             (uint)__wireBytes[__currentIndex + 1] << 16 |
                                                             (uint)__wireBytes[__currentIndex + 2] << 8 |
                                                             (uint)__wireBytes[__currentIndex + 3]));
          __currentIndex += 4;
        }
      } else {
        __result = false;
      }
    }

    if (__result) {
      __index = (__index + __structSize);
    }

    return __result;
  }

  public byte[] PackWireBytes() {
    int __structSize = this.WireByteSize;
    byte[] __wireBytes = new byte[__structSize];
    int __index = 0;

    this.PackWireBytes(__wireBytes, ref __index, __structSize);

    return __wireBytes;
  }

  public void PackWireBytes(byte[] __destination, ref int __index) {
    this.PackWireBytes(__destination, ref __index, this.WireByteSize);
  }

  private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
    __destination[__index++] = (byte)(__structSize                   >> 24);
    __destination[__index++] = (byte)(__structSize                   >> 16);
    __destination[__index++] = (byte)(__structSize                   >> 8);
    __destination[__index++] = (byte)(__structSize);

    // The unsigned shift keeps the same low bytes as a signed one would, so the id's four bytes go
    // out in big-endian order.
    __destination[__index++] = (byte)((int)this.id                     >>> 24);
    __destination[__index++] = (byte)((int)this.id                     >>> 16);
    __destination[__index++] = (byte)((int)this.id                     >>> 8);
    __destination[__index++] = (byte)((int)this.id);
  }

  public System.Text.Json.Nodes.JsonNode ToJson() {
    return  new System.Text.Json.Nodes.JsonObject() { {"id", this.id.ToString()}
   };
  }

  /// <summary>
  /// The id key must be present and must hold a SerialPortId name or number that Enum.Parse
  /// accepts.
  /// </summary>
  public void FromJson(System.Text.Json.Nodes.JsonNode jvalue) {

    this.id = (SerialPortId)System.Enum.Parse( typeof(SerialPortId), jvalue["id"].ToString());
  }

  /// <summary>
  /// Null gives false, and a non-SerialConfigInfo makes the cast throw.
  /// </summary>
  public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
    if ( __otherObj == null ) {
       return false;
    }

    SerialConfigInfo __item = (SerialConfigInfo) __otherObj;

    if (this.id                     != __item.id) {
      return false;
    }

    return true;
  }
}
} // namespace Welvitec.CmdPipe.BOA2.CommandStringInterface
namespace  Welvitec.CmdPipe.BOA2.CommandStringInterface {

// Implementation of Attribute Classes

public sealed class  StatusInfo : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {


  /// <summary>
  /// Sent as four big-endian bytes holding the enum's value.
  /// </summary>
  private  StatusType                    status;
  /// <summary>
  /// Signed; bytes FF FF FF FF decode to -1.
  /// </summary>
  private  int                           param;

  public StatusInfo() {
    this.status = StatusType.INVALID_STATUSTYPE;
    this.param = 0;
  }

  public StatusType Status {
    get { return this.status; }
    set { this.status = value; }
  }

  public int Param {
    get { return this.param; }
    set { this.param = value; }
  }

  /// <summary>
  /// Constant at 12, made up of the 4-byte header, 4 for status and 4 for param.
  /// </summary>
  public int                             WireByteSize { get { return 12; } }
  public bool                            SizeIsConstant { get { return true; } }
  public System.Type                     ValueType() { return typeof(StatusInfo); }
  public object                          AsValue() { return this; }

  public bool UnpackWireBytes(byte[] __wireBytes) {
    int __index = 0;
    return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
  }

  /// <summary>
  /// A record of 8 bytes sets status only and keeps param; sizes 5 to 7 and 9 to 11 fail on a
  /// cut-off field.
  /// </summary>
  public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
    int __currentIndex = __index;
    int __structSize = 0;
    bool __result = __currentIndex + 4 <= __indexLimit;

    if (__currentIndex + 4 <= __indexLimit) {
      __structSize = (int)((uint)__wireBytes[__currentIndex] << 24 |
                           (uint)__wireBytes[__currentIndex + 1] << 16 |
                           (uint)__wireBytes[__currentIndex + 2] << 8 |
                           (uint)__wireBytes[__currentIndex + 3]);
      __currentIndex += 4;
      if (__structSize > 4 && __index + __structSize <= __indexLimit) {
        __indexLimit = (__index + __structSize);
        if (__currentIndex + 4 > __indexLimit) {
          __result = (__currentIndex == __indexLimit);
        } else {
          // The bytes are shifted as int rather than uint; a top byte of 0x80 or above gives a
          // negative int with the same bit pattern.
          this.status                 = (StatusType)((__wireBytes[__currentIndex] << 24 |
                                                      __wireBytes[__currentIndex + 1] << 16 |
                                                      __wireBytes[__currentIndex + 2] << 8 |
                                                      __wireBytes[__currentIndex + 3]));
          __currentIndex += 4;
          if (__currentIndex + 4 > __indexLimit) {
            __result = (__currentIndex == __indexLimit);
          } else {
            this.param                  = (int)(__wireBytes[__currentIndex] << 24 |
                                                __wireBytes[__currentIndex + 1] << 16 |
                                                __wireBytes[__currentIndex + 2] << 8 |
                                                __wireBytes[__currentIndex + 3]);
            __currentIndex += 4;
          }
        }
      } else {
        __result = false;
      }
    }

    if (__result) {
      __index = (__index + __structSize);
    }

    return __result;
  }

  public byte[] PackWireBytes() {
    int __structSize = this.WireByteSize;
    byte[] __wireBytes = new byte[__structSize];
    int __index = 0;

    this.PackWireBytes(__wireBytes, ref __index, __structSize);

    return __wireBytes;
  }

  public void PackWireBytes(byte[] __destination, ref int __index) {
    this.PackWireBytes(__destination, ref __index, this.WireByteSize);
  }

  private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
    __destination[__index++] = (byte)(__structSize                   >> 24);
    __destination[__index++] = (byte)(__structSize                   >> 16);
    __destination[__index++] = (byte)(__structSize                   >> 8);
    __destination[__index++] = (byte)(__structSize);

    __destination[__index++] = (byte)((int)this.status                 >>> 24);
    __destination[__index++] = (byte)((int)this.status                 >>> 16);
    __destination[__index++] = (byte)((int)this.status                 >>> 8);
    __destination[__index++] = (byte)((int)this.status);
    // The arithmetic shift on a negative param still yields the right low bytes, so -1 is written
    // as FF FF FF FF.
    __destination[__index++] = (byte)(this.param                     >> 24);
    __destination[__index++] = (byte)(this.param                     >> 16);
    __destination[__index++] = (byte)(this.param                     >> 8);
    __destination[__index++] = (byte)(this.param);
  }

  public System.Text.Json.Nodes.JsonNode ToJson() {
    return  new System.Text.Json.Nodes.JsonObject() { {"status", this.status.ToString()},
      {"param", this.param}
   };
  }

  /// <summary>
  /// Both keys must be present; status is parsed by name, and param must fit in an int.
  /// </summary>
  public void FromJson(System.Text.Json.Nodes.JsonNode jvalue) {

    this.status = (StatusType)System.Enum.Parse( typeof(StatusType), jvalue["status"].ToString());
    this.param = (int)jvalue["param"];
  }

  /// <summary>
  /// Null gives false, and a non-StatusInfo makes the cast throw.
  /// </summary>
  public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
    if ( __otherObj == null ) {
       return false;
    }

    StatusInfo __item = (StatusInfo) __otherObj;

    if (this.status                 != __item.status) {
      return false;
    }

    if (this.param                  != __item.param) {
      return false;
    }

    return true;
  }
}
} // namespace Welvitec.CmdPipe.BOA2.CommandStringInterface
// Implementation of Device Class
// Filename: CommandStringBlock.cs

namespace Welvitec.CmdPipe.BOA2.CommandStringInterface {
  /// <summary>
  /// Describes the block entirely through overridden tables: the block type, attributes by id and
  /// services by id. It has no behavior of its own.
  /// </summary>
  public class CommandStringBlock : Block {
    public override Welvitec.CmdPipe.BOA2.ClassCode.DSPBlockType  BlockType   { get;} =
           Welvitec.CmdPipe.BOA2.ClassCode.DSPBlockType.COMMAND_STRING;
    /// <summary>
    /// Each key repeats the id passed as the first constructor argument, so a lookup by key returns
    /// the entry carrying that id. This property initializer runs for every instance, and a
    /// repeated key would make the dictionary initializer throw.
    /// </summary>
    public override System.Collections.Generic.Dictionary<int, AttributeInformation> Attributes { get;} =
    new System.Collections.Generic.Dictionary<int, AttributeInformation>() {
    { 0x00008000, new AttributeInformation(0x00008000, "k_config"                  , typeof(Configuration)             , 0, true , true , false) },
    { 0x00008001, new AttributeInformation(0x00008001, "k_type"                    , typeof(EnumAttribute<CommandDestinationType>), 0, true , false, false) },
    { 0x00008002, new AttributeInformation(0x00008002, "k_serialConfig"            , typeof(SerialConfigInfo)          , 0, true , false, false) },
    { 0x00008003, new AttributeInformation(0x00008003, "k_networkConfig"           , typeof(NetworkConfigInfo)         , 0, true , false, false) },
    { 0x00008004, new AttributeInformation(0x00008004, "k_label"                   , typeof(StringAttribute)           , 1, true , true , false) },
    { 0x00008005, new AttributeInformation(0x00008005, "k_command"                 , typeof(StringAttribute)           , 1, true , true , false) },
    { 0x00008006, new AttributeInformation(0x00008006, "k_labelCommand"            , typeof(CommandStruct)             , 1, true , true , false) },
    { 0x00008007, new AttributeInformation(0x00008007, "k_status"                  , typeof(StatusInfo)                , 0, true , false, true ) },
    { 0x00008008, new AttributeInformation(0x00008008, "k_commandLogPath"          , typeof(StringAttribute)           , 0, true , true , false) },
    { 0x00008009, new AttributeInformation(0x00008009, "k_expect"                  , typeof(ExpectListEntry)           , 1, true , true , false) },
    { 0x0000800A, new AttributeInformation(0x0000800A, "k_response"                , typeof(ResponseStruct)            , 1, true , true , false) },
    { 0x0000800B, new AttributeInformation(0x0000800B, "k_connectionLog"           , typeof(StringAttribute)           , 0, true , false, true ) },
    { 0x0000800C, new AttributeInformation(0x0000800C, "k_autoConnect"             , typeof(BoolAttribute)             , 0, true , true , false) },
    { 0x0000800D, new AttributeInformation(0x0000800D, "k_numChannels"             , typeof(UInt32Attribute)           , 0, true , false, false) }};
    /// <summary>
    /// Service ids run from 0x1001 to 0x1006, and each key again repeats the id. Parameters are
    /// listed in order with a name and a value type; k_resetCommandLog takes an empty list.
    /// </summary>
    public override System.Collections.Generic.Dictionary<int, ServiceInformation> Services { get;} =
    new System.Collections.Generic.Dictionary<int, ServiceInformation>() {
    { 0x00001001, new ServiceInformation(0x00001001, "k_send"                      , new System.Collections.Generic.List<ServiceParameters>()
      {
      new ServiceParameters( "channel" , typeof(UInt32Attribute) , false ) }) },
    { 0x00001002, new ServiceInformation(0x00001002, "k_resetCommandLog"           , new System.Collections.Generic.List<ServiceParameters>()
      {
         }) },
    { 0x00001003, new ServiceInformation(0x00001003, "k_addExpect"                 , new System.Collections.Generic.List<ServiceParameters>()
      {
      new ServiceParameters( "newExpect" , typeof(ExpectListEntry) , false ) ,
      new ServiceParameters( "value" , typeof(UInt32Attribute) , true ) }) },
    { 0x00001004, new ServiceInformation(0x00001004, "k_removeExpect"              , new System.Collections.Generic.List<ServiceParameters>()
      {
      new ServiceParameters( "id" , typeof(UInt32Attribute) , false ) }) },
    { 0x00001005, new ServiceInformation(0x00001005, "k_addResponse"               , new System.Collections.Generic.List<ServiceParameters>()
      {
      new ServiceParameters( "newResponse" , typeof(ResponseStruct) , false ) ,
      new ServiceParameters( "value" , typeof(UInt32Attribute) , true ) }) },
    { 0x00001006, new ServiceInformation(0x00001006, "k_removeResponse"            , new System.Collections.Generic.List<ServiceParameters>()
      {
      new ServiceParameters( "id" , typeof(UInt32Attribute) , false ) }) }};

    /// <summary>
    /// The body is empty because the block type and both tables come from property initializers,
    /// which run before it.
    /// </summary>
    public CommandStringBlock() {
    }
  }
} // namespace Welvitec.CmdPipe.BOA2.CommandStringInterface
