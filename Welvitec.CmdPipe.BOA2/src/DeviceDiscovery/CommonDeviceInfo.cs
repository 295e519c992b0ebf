/*
 * Encodes one device record in two forms: a length-prefixed big-endian wire format, and JSON. The
 * same record can also be compared field by field. WireByteSize predicts the exact packed length,
 * and PackWireBytes writes a 4-byte total size followed by the fields in declaration order.
 * UnpackWireBytes reads the fields back in that same order and accepts a record that stops cleanly
 * at any field boundary. ToJson and FromJson map the same fields by name and write enums as their
 * names. The three list fields are created once in the constructor and never replaced, so
 * unpacking and FromJson append to them rather than assigning new lists.
 */
using System.Text;

using BCBA;
using System.Runtime.CompilerServices;
using BCBA.JsonSupport;

#pragma warning disable 162
#pragma warning disable 219
#pragma warning disable 414

namespace Welvitec.CmdPipe.BOA2.DeviceDiscovery {
  /// <summary>
  /// Mutable record whose sizing, packing, unpacking, JSON and equality code all walk the same
  /// fifteen fields in the same order, so adding or moving a field means changing each of those
  /// paths together.
  /// </summary>
  public sealed class CommonDeviceInfo : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
    #region IBAWireStructMarshalingClass methods

    /// <summary>
    /// Sums the encoded length. The constant 42 covers ten 4-byte slots (the size prefix included)
    /// plus the 2-byte port. Each string adds a 4-byte count, its UTF-8 bytes and a terminating
    /// zero, and each list adds a 4-byte count plus its elements. With both strings and all lists
    /// empty, the total is 42 + 5 + 5 + 4 + 4 + 4 = 64.
    /// </summary>
    public int WireByteSize {
      get {
        return
          42
          +  (System.Text.Encoding.UTF8.GetBytes(senderSerNo).Length + 5)
          +  (System.Text.Encoding.UTF8.GetBytes(hostName).Length + 5)
          + (4 + activeDeviceFaultIndicators.Count * 4)
          + (4 + avbLinkStates.Count * 4)
          + __MemberSizeHelper1(avbMacAddrs)
          + 0;
      }
    }

    /// <summary>
    /// False because the strings and lists make the length depend on content, so the length has to
    /// be taken from WireByteSize for each instance.
    /// </summary>
    public bool SizeIsConstant {
      get { return false; }
    }

    public System.Type ValueType() {
      return typeof(CommonDeviceInfo);
    }

    /// <summary>
    /// Returns the instance itself, so changes made through the returned object affect this record.
    /// </summary>
    public object AsValue() {
      return this;
    }

    /// <summary>
    /// Treats the whole array as one record starting at offset 0; any bytes after the declared
    /// struct size are ignored.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes) {
      int __index = 0;
      
      return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
    }

    /// <summary>
    /// Decodes a record starting at __index without reading past __indexLimit. On success, __index
    /// moves forward by the declared struct size so a following record can be read. On failure,
    /// __index is left unchanged, although fields decoded before the failure have already been
    /// overwritten.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
      // All reads advance this working cursor, so __index is updated only once the whole record
      // has been accepted.
      int __currentIndex = __index;
      
      int __structSize = 0;
      
      // Fails at once if fewer than four bytes remain for the size prefix.
      bool __result = ((__currentIndex + 4) <= __indexLimit);
      
      if (__result) {
        // Big-endian 32-bit total length that includes these four bytes; a value with the top bit
        // set comes out negative.
        __structSize =
          (((int) __wireBytes[__currentIndex]) << 24)
          + (((int) __wireBytes[__currentIndex + 1]) << 16)
          + (((int) __wireBytes[__currentIndex + 2]) << 8)
          + (((int) __wireBytes[__currentIndex + 3]))
        ;
        
        __currentIndex = __currentIndex + 4;
        
        // A size of 4 or less (negative values included) leaves no room for fields, and a size
        // reaching past __indexLimit means the record is cut short; both reject the record.
        if ((__structSize <= 4) || ((__index + __structSize) > __indexLimit)) {
          __result = false;
        } else {
          // Narrows the limit to this record's end so later reads cannot run into whatever follows
          // it in the buffer; for example, __index 10 and size 64 give a limit of 74.
          __indexLimit = __index + __structSize;

          // Each scalar field repeats this pattern. If the field does not fit before the limit,
          // the record is accepted only when the cursor sits exactly on the limit, and this field
          // and every later one keep their prior values. A field cut part-way through rejects the
          // record.
          if ((__currentIndex + 4) > __indexLimit) {
            __result = (__currentIndex == __indexLimit);
          } else {
            this.payloadSchema =
              (((uint) __wireBytes[__currentIndex]) << 24)
              + (((uint) __wireBytes[__currentIndex + 1]) << 16)
              + (((uint) __wireBytes[__currentIndex + 2]) << 8)
              + (((uint) __wireBytes[__currentIndex + 3]))
            ;
            
            __currentIndex = __currentIndex + 4;
            
          if ((__currentIndex + 4) > __indexLimit) {
            __result = (__currentIndex == __indexLimit);
          } else {
            // The string count includes the trailing zero byte that the packer writes after the
            // UTF-8 bytes.
            uint utf8Count =
              (((uint) __wireBytes[__currentIndex]) << 24)
              + (((uint) __wireBytes[__currentIndex + 1]) << 16)
              + (((uint) __wireBytes[__currentIndex + 2]) << 8)
              + (((uint) __wireBytes[__currentIndex + 3]))
            ;
            
            __currentIndex = __currentIndex + 4;
            
            // A count larger than the remaining bytes is rejected outright rather than treated as
            // a clean end.
            if ((__currentIndex + utf8Count) > __indexLimit) {
              __result = false;
            } else {
              // Counts 0 and 1 both give an empty string. Otherwise the last counted byte is the
              // terminator and is not decoded; for example, count 6 decodes 5 bytes and skips the
              // sixth.
              if (utf8Count > 1) {
                this.senderSerNo = System.Text.Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int) utf8Count - 1);
              } else {
                this.senderSerNo = string.Empty;
              }
              
              // Also steps past the terminator; a count of 0 advances nothing.
              __currentIndex = __currentIndex + (int) utf8Count;
              
          if ((__currentIndex + 4) > __indexLimit) {
            __result = (__currentIndex == __indexLimit);
          } else {
            // The enum is cast straight from the signed 32-bit value, so a number with no defined
            // member is kept as it is.
            this.deviceCategory =
              (Welvitec.CmdPipe.BOA2.HWTypes.DeviceCategory) (
              (((int) __wireBytes[__currentIndex]) << 24)
              + (((int) __wireBytes[__currentIndex + 1]) << 16)
              + (((int) __wireBytes[__currentIndex + 2]) << 8)
              + (((int) __wireBytes[__currentIndex + 3]))
              )
            ;
            
            __currentIndex = __currentIndex + 4;
            
          if ((__currentIndex + 4) > __indexLimit) {
            __result = (__currentIndex == __indexLimit);
          } else {
            this.deviceType =
              (((uint) __wireBytes[__currentIndex]) << 24)
              + (((uint) __wireBytes[__currentIndex + 1]) << 16)
              + (((uint) __wireBytes[__currentIndex + 2]) << 8)
              + (((uint) __wireBytes[__currentIndex + 3]))
            ;
            
            __currentIndex = __currentIndex + 4;
            
          if ((__currentIndex + 4) > __indexLimit) {
            __result = (__currentIndex == __indexLimit);
          } else {
            this.ttl =
              (((uint) __wireBytes[__currentIndex]) << 24)
              + (((uint) __wireBytes[__currentIndex + 1]) << 16)
              + (((uint) __wireBytes[__currentIndex + 2]) << 8)
              + (((uint) __wireBytes[__currentIndex + 3]))
            ;
            
            __currentIndex = __currentIndex + 4;
            
          if ((__currentIndex + 4) > __indexLimit) {
            __result = (__currentIndex == __indexLimit);
          } else {
            this.ipAddress =
              (((uint) __wireBytes[__currentIndex]) << 24)
              + (((uint) __wireBytes[__currentIndex + 1]) << 16)
              + (((uint) __wireBytes[__currentIndex + 2]) << 8)
              + (((uint) __wireBytes[__currentIndex + 3]))
            ;
            
            __currentIndex = __currentIndex + 4;
            
          // The port is the only 2-byte field, so its fit check uses 2 instead of 4.
          if ((__currentIndex + 2) > __indexLimit) {
            __result = (__currentIndex == __indexLimit);
          } else {
            this.tcpPort =
              (ushort) (
              (((ushort) __wireBytes[__currentIndex]) << 8)
              + (((ushort) __wireBytes[__currentIndex + 1]))
              )
            ;
            
            __currentIndex = __currentIndex + 2;
            
          if ((__currentIndex + 4) > __indexLimit) {
            __result = (__currentIndex == __indexLimit);
          } else {
            uint utf8Count__1 =
              (((uint) __wireBytes[__currentIndex]) << 24)
              + (((uint) __wireBytes[__currentIndex + 1]) << 16)
              + (((uint) __wireBytes[__currentIndex + 2]) << 8)
              + (((uint) __wireBytes[__currentIndex + 3]))
            ;
            
            __currentIndex = __currentIndex + 4;
            
            if ((__currentIndex + utf8Count__1) > __indexLimit) {
              __result = false;
            } else {
              // Same count and terminator rules as senderSerNo.
              if (utf8Count__1 > 1) {
                this.hostName = System.Text.Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int) utf8Count__1 - 1);
              } else {
                this.hostName = string.Empty;
              }
              
              __currentIndex = __currentIndex + (int) utf8Count__1;
              
          if ((__currentIndex + 4) > __indexLimit) {
            __result = (__currentIndex == __indexLimit);
          } else {
            this.fWVersion =
              (((uint) __wireBytes[__currentIndex]) << 24)
              + (((uint) __wireBytes[__currentIndex + 1]) << 16)
              + (((uint) __wireBytes[__currentIndex + 2]) << 8)
              + (((uint) __wireBytes[__currentIndex + 3]))
            ;
            
            __currentIndex = __currentIndex + 4;
            
            // Reaching the limit exactly after fWVersion ends the record cleanly. Otherwise each
            // list helper must read its full count and elements, and any helper failure rejects
            // the whole record.
            if (__currentIndex == __indexLimit) {
              __result = true;
            } else if (! __UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, this.activeDeviceFaultIndicators)) {
              __result = false;
            } else if (__currentIndex == __indexLimit) {
              __result = true;
            } else if (! __UnpackHelper2(__wireBytes, ref __currentIndex, __indexLimit, this.avbLinkStates)) {
              __result = false;
            } else if (__currentIndex == __indexLimit) {
              __result = true;
            } else if (! __UnpackHelper3(__wireBytes, ref __currentIndex, __indexLimit, this.avbMacAddrs)) {
              __result = false;
            } else if ((__currentIndex + 4) > __indexLimit) {
              __result = (__currentIndex == __indexLimit);
            } else {
              // True when any of the four bytes is nonzero, so both 00 00 01 00 and 00 00 00 01
              // decode as true; the packer writes only 00 00 00 01 or all zeros.
              this.locateMode =
                (__wireBytes[__currentIndex] != 0 || __wireBytes[__currentIndex + 1] != 0 || __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0)
              ;
              
              __currentIndex = __currentIndex + 4;
              
          if ((__currentIndex + 4) > __indexLimit) {
            __result = (__currentIndex == __indexLimit);
          } else {
            // Reverses the big-endian wire bytes because BitConverter.ToSingle reads in the
            // machine's byte order; the packer applies the mirror reversal, so the two stay
            // symmetric.
            byte[] bytes__0 = new byte[4];
            bytes__0[0] = __wireBytes[__currentIndex + 3];
            bytes__0[1] = __wireBytes[__currentIndex + 2];
            bytes__0[2] = __wireBytes[__currentIndex + 1];
            bytes__0[3] = __wireBytes[__currentIndex];
            
            this.locateLevel = System.BitConverter.ToSingle(bytes__0, 0);
            
            __currentIndex = __currentIndex + 4;
            
          if ((__currentIndex + 4) > __indexLimit) {
            __result = (__currentIndex == __indexLimit);
          } else {
            // Same any-nonzero-byte rule as locateMode.
            this.isSleeping =
              (__wireBytes[__currentIndex] != 0 || __wireBytes[__currentIndex + 1] != 0 || __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0)
              ;
              
              __currentIndex = __currentIndex + 4;
              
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
            }
            }
            }
          }
        }
      }

      // Advances by the declared size even when trailing bytes inside the record were not read,
      // which skips anything stored past isSleeping.
      if (__result) {
        __index = __index + __structSize;
      }
      
      return __result;
    }

    /// <summary>
    /// Allocates exactly WireByteSize bytes and writes the record at offset 0. WireByteSize and the
    /// pack routine must agree on every field, or the write runs past the array or leaves unused
    /// trailing bytes.
    /// </summary>
    public byte[] PackWireBytes() {
      int __structSize = this.WireByteSize;
      
      byte[] __result = new byte[__structSize];
      
      int __index = 0;
      
      PackWireBytes(__result, ref __index, __structSize);
      
      return __result;
    }

    /// <summary>
    /// Writes into a caller-supplied buffer at __index, which needs at least WireByteSize free
    /// bytes from there; __index ends just after the record.
    /// </summary>
    public void PackWireBytes(byte[] __destination, ref int __index) {
      PackWireBytes(__destination, ref __index, this.WireByteSize);
    }

    /// <summary>
    /// Writes every field big-endian, in the order the unpacker reads them, starting with the
    /// precomputed size so a reader can bound the record before decoding it. Strings are written as
    /// a count of bytes plus one, then the UTF-8 bytes, then a zero byte; for senderSerNo "abc"
    /// that is 00 00 00 04 61 62 63 00.
    /// </summary>
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
      __destination[__index++] = (byte) (__structSize >> 24);
      __destination[__index++] = (byte) (__structSize >> 16);
      __destination[__index++] = (byte) (__structSize >> 8);
      __destination[__index++] = (byte) (__structSize);
      __destination[__index++] = (byte) (payloadSchema >> 24);
      __destination[__index++] = (byte) (payloadSchema >> 16);
      __destination[__index++] = (byte) (payloadSchema >> 8);
      __destination[__index++] = (byte) (payloadSchema);
      // Encoding.UTF8.GetBytes throws for a null string, so senderSerNo must be non-null when
      // packing.
      byte[] utf8Bytes__0 = System.Text.Encoding.UTF8.GetBytes(senderSerNo);
      uint utf8ByteCount__0 = (uint) (utf8Bytes__0.Length + 1);
      __destination[__index++] = (byte) (utf8ByteCount__0 >> 24);
      __destination[__index++] = (byte) (utf8ByteCount__0 >> 16);
      __destination[__index++] = (byte) (utf8ByteCount__0 >> 8);
      __destination[__index++] = (byte) (utf8ByteCount__0);
      utf8Bytes__0.CopyTo(__destination, __index);
      __index = __index + utf8Bytes__0.Length;
      // This terminator is the extra byte counted in utf8ByteCount__0 and in the +5 of
      // WireByteSize.
      __destination[__index++] = (byte) 0;
      // The enum is written as its underlying 32-bit value, which the unpacker casts back without
      // checking it.
      __destination[__index++] = (byte) (((int) deviceCategory) >> 24);
      __destination[__index++] = (byte) (((int) deviceCategory) >> 16);
      __destination[__index++] = (byte) (((int) deviceCategory) >> 8);
      __destination[__index++] = (byte) (((int) deviceCategory));
      __destination[__index++] = (byte) (deviceType >> 24);
      __destination[__index++] = (byte) (deviceType >> 16);
      __destination[__index++] = (byte) (deviceType >> 8);
      __destination[__index++] = (byte) (deviceType);
      __destination[__index++] = (byte) (ttl >> 24);
      __destination[__index++] = (byte) (ttl >> 16);
      __destination[__index++] = (byte) (ttl >> 8);
      __destination[__index++] = (byte) (ttl);
      __destination[__index++] = (byte) (ipAddress >> 24);
      __destination[__index++] = (byte) (ipAddress >> 16);
      __destination[__index++] = (byte) (ipAddress >> 8);
      __destination[__index++] = (byte) (ipAddress);
      __destination[__index++] = (byte) (tcpPort >> 8);
      __destination[__index++] = (byte) (tcpPort);
      byte[] utf8Bytes__1 = System.Text.Encoding.UTF8.GetBytes(hostName);
      uint utf8ByteCount__1 = (uint) (utf8Bytes__1.Length + 1);
      __destination[__index++] = (byte) (utf8ByteCount__1 >> 24);
      __destination[__index++] = (byte) (utf8ByteCount__1 >> 16);
      __destination[__index++] = (byte) (utf8ByteCount__1 >> 8);
      __destination[__index++] = (byte) (utf8ByteCount__1);
      utf8Bytes__1.CopyTo(__destination, __index);
      __index = __index + utf8Bytes__1.Length;
      __destination[__index++] = (byte) 0;
      __destination[__index++] = (byte) (fWVersion >> 24);
      __destination[__index++] = (byte) (fWVersion >> 16);
      __destination[__index++] = (byte) (fWVersion >> 8);
      __destination[__index++] = (byte) (fWVersion);
      // Each helper writes a 4-byte element count followed by the elements and moves __index past
      // them.
      __PackHelper1(activeDeviceFaultIndicators, __destination, ref __index);
      __PackHelper2(avbLinkStates, __destination, ref __index);
      __PackHelper3(avbMacAddrs, __destination, ref __index);
      // Booleans take a full 4-byte slot, with the value in the last byte.
      __destination[__index++] = (byte) 0;
      __destination[__index++] = (byte) 0;
      __destination[__index++] = (byte) 0;
      __destination[__index++] = (byte) (locateMode ? 1 : 0);
      // GetBytes returns the float in the machine's byte order; writing the bytes from index 3
      // down matches the reversal done by the unpacker.
      byte[] bytes__0 = System.BitConverter.GetBytes(locateLevel);
      
      __destination[__index++] = (byte) bytes__0[3];
      __destination[__index++] = (byte) bytes__0[2];
      __destination[__index++] = (byte) bytes__0[1];
      __destination[__index++] = (byte) bytes__0[0];
      __destination[__index++] = (byte) 0;
      __destination[__index++] = (byte) 0;
      __destination[__index++] = (byte) 0;
      __destination[__index++] = (byte) (isSleeping ? 1 : 0);
    }
    #endregion

    #region IBAJsonClass methods

    /// <summary>
    /// Builds a JSON object keyed by field name. The enum field and the enum lists are written as
    /// names via ToString, and each MAC entry becomes a nested array of numbers. An enum value with
    /// no defined name is written as its number in string form, which Enum.Parse in FromJson
    /// accepts back.
    /// </summary>
    public System.Text.Json.Nodes.JsonNode ToJson() {
      return
        new System.Text.Json.Nodes.JsonObject
        {
          {"payloadSchema", payloadSchema}
          , {"senderSerNo", senderSerNo}
          , {"deviceCategory", deviceCategory.ToString()}
          , {"deviceType", deviceType}
          , {"ttl", ttl}
          , {"ipAddress", ipAddress}
          , {"tcpPort", tcpPort}
          , {"hostName", hostName}
          , {"fWVersion", fWVersion}
          , {"activeDeviceFaultIndicators", __ToJsonHelper1(activeDeviceFaultIndicators)}
          , {"avbLinkStates", __ToJsonHelper2(avbLinkStates)}
          , {"avbMacAddrs", __ToJsonHelper3(avbMacAddrs)}
          , {"locateMode", locateMode}
          , {"locateLevel", locateLevel}
          , {"isSleeping", isSleeping}
        };
    }

    /// <summary>
    /// Reads every key that ToJson writes, casting each scalar directly from its node; Enum.Parse
    /// throws for a name that matches no member. The three lists are appended to rather than
    /// replaced, so calling this on a populated instance adds to its existing entries.
    /// </summary>
    public void FromJson(System.Text.Json.Nodes.JsonNode jvalue) {
      this.payloadSchema = (uint) jvalue["payloadSchema"];
      this.senderSerNo = (string) jvalue["senderSerNo"];
      this.deviceCategory = (Welvitec.CmdPipe.BOA2.HWTypes.DeviceCategory) System.Enum.Parse(typeof(Welvitec.CmdPipe.BOA2.HWTypes.DeviceCategory), jvalue["deviceCategory"].ToString());
      this.deviceType = (uint) jvalue["deviceType"];
      this.ttl = (uint) jvalue["ttl"];
      this.ipAddress = (uint) jvalue["ipAddress"];
      this.tcpPort = (ushort) jvalue["tcpPort"];
      this.hostName = (string) jvalue["hostName"];
      this.fWVersion = (uint) jvalue["fWVersion"];
      __FromJsonHelper1(jvalue["activeDeviceFaultIndicators"], this.activeDeviceFaultIndicators);
      __FromJsonHelper2(jvalue["avbLinkStates"], this.avbLinkStates);
      __FromJsonHelper3(jvalue["avbMacAddrs"], this.avbMacAddrs);
      this.locateMode = (bool) jvalue["locateMode"];
      this.locateLevel = (float) ((float) jvalue["locateLevel"]);
      this.isSleeping = (bool) jvalue["isSleeping"];
    }

    #region Helpers for ToJson

    /// <summary>
    /// Converts each fault indicator to its enum name string, keeping list order.
    /// </summary>
    private System.Text.Json.Nodes.JsonNode __ToJsonHelper1(System.Collections.Generic.List<Welvitec.CmdPipe.BOA2.Faults.IndicatorId> __member) {
      System.Text.Json.Nodes.JsonArray __jArray = new System.Text.Json.Nodes.JsonArray();
      
      foreach (Welvitec.CmdPipe.BOA2.Faults.IndicatorId __value in __member) {
        __jArray.Add(__value.ToString());
      }
      
      return __jArray;
    }
    #endregion // Helpers for ToJson
    #region Helpers for ToJson

    /// <summary>
    /// Same conversion as the fault list, for link states.
    /// </summary>
    private System.Text.Json.Nodes.JsonNode __ToJsonHelper2(System.Collections.Generic.List<Welvitec.CmdPipe.BOA2.SharedTypes.LinkState> __member) {
      System.Text.Json.Nodes.JsonArray __jArray = new System.Text.Json.Nodes.JsonArray();
      
      foreach (Welvitec.CmdPipe.BOA2.SharedTypes.LinkState __value in __member) {
        __jArray.Add(__value.ToString());
      }
      
      return __jArray;
    }
    #endregion // Helpers for ToJson
    #region Helpers for ToJson

    /// <summary>
    /// Produces one inner JSON array per MAC entry, each built by __ToJsonHelper4.
    /// </summary>
    private System.Text.Json.Nodes.JsonNode __ToJsonHelper3(System.Collections.Generic.List<System.Collections.Generic.List<byte>> __member) {
      System.Text.Json.Nodes.JsonArray __jArray = new System.Text.Json.Nodes.JsonArray();
      
      foreach (System.Collections.Generic.List<byte> __value in __member) {
        __jArray.Add(__ToJsonHelper4(__value));
      }
      
      return __jArray;
    }
    #endregion // Helpers for ToJson
    #region Helpers for ToJson and FromJson

    /// <summary>
    /// Bytes are stored as individual JSON numbers from 0 to 255, not as one encoded string.
    /// </summary>
    private System.Text.Json.Nodes.JsonNode __ToJsonHelper4(System.Collections.Generic.List<byte> __member) {
      System.Text.Json.Nodes.JsonArray __jArray = new System.Text.Json.Nodes.JsonArray();
      
      foreach (byte __value in __member) {
        __jArray.Add(__value);
      }
      
      return __jArray;
    }

    /// <summary>
    /// Casts the node to JsonArray, so a missing or non-array value throws; each element must be a
    /// JSON string naming an IndicatorId member.
    /// </summary>
    private void __FromJsonHelper1(System.Text.Json.Nodes.JsonNode jvalue, System.Collections.Generic.List<Welvitec.CmdPipe.BOA2.Faults.IndicatorId> __l) {
      foreach (System.Text.Json.Nodes.JsonNode __value in (System.Text.Json.Nodes.JsonArray) jvalue) {
        __l.Add((Welvitec.CmdPipe.BOA2.Faults.IndicatorId) System.Enum.Parse(typeof(Welvitec.CmdPipe.BOA2.Faults.IndicatorId), __value.GetValue<string>()));
      }
    }

    private void __FromJsonHelper2(System.Text.Json.Nodes.JsonNode jvalue, System.Collections.Generic.List<Welvitec.CmdPipe.BOA2.SharedTypes.LinkState> __l) {
      foreach (System.Text.Json.Nodes.JsonNode __value in (System.Text.Json.Nodes.JsonArray) jvalue) {
        __l.Add((Welvitec.CmdPipe.BOA2.SharedTypes.LinkState) System.Enum.Parse(typeof(Welvitec.CmdPipe.BOA2.SharedTypes.LinkState), __value.GetValue<string>()));
      }
    }

    /// <summary>
    /// Builds each inner byte list completely before appending it to the outer list.
    /// </summary>
    private void __FromJsonHelper3(System.Text.Json.Nodes.JsonNode jvalue, System.Collections.Generic.List<System.Collections.Generic.List<byte>> __l) {
      foreach (System.Text.Json.Nodes.JsonNode __value in (System.Text.Json.Nodes.JsonArray) jvalue) {
        var __s = new System.Collections.Generic.List<byte>();
        
        __FromJsonHelper4(__value, __s);
        
        __l.Add(__s);
      }
    }

    /// <summary>
    /// Each element must be a JSON number that fits in a byte for the cast to succeed.
    /// </summary>
    private void __FromJsonHelper4(System.Text.Json.Nodes.JsonNode jvalue, System.Collections.Generic.List<byte> __l) {
      foreach (System.Text.Json.Nodes.JsonNode __value in (System.Text.Json.Nodes.JsonArray) jvalue) {
        __l.Add((byte) __value);
      }
    }
    #endregion // Helpers for ToJson and FromJson
    #endregion

    /// <summary>
    /// Sets every field to a known default, so a fresh instance packs to the 64-byte minimum. The
    /// strings start empty rather than null, which keeps sizing and packing from throwing.
    /// </summary>
    public CommonDeviceInfo() {
      this.payloadSchema = (uint) 0;
      this.senderSerNo = string.Empty;
      this.deviceCategory = Welvitec.CmdPipe.BOA2.HWTypes.DeviceCategory.INVALID_DEVICECATEGORY;
      this.deviceType = (uint) 0;
      this.ttl = (uint) 0;
      this.ipAddress = (uint) 0;
      this.tcpPort = (ushort) 0;
      this.hostName = string.Empty;
      this.fWVersion = (uint) 0;
      this.activeDeviceFaultIndicators = new System.Collections.Generic.List<Welvitec.CmdPipe.BOA2.Faults.IndicatorId>();
      this.avbLinkStates = new System.Collections.Generic.List<Welvitec.CmdPipe.BOA2.SharedTypes.LinkState>();
      this.avbMacAddrs = new System.Collections.Generic.List<System.Collections.Generic.List<byte>>();
      this.locateMode = false;
      this.locateLevel = -100f;
      this.isSleeping = false;
    }
    
    public uint PayloadSchema {
      
      get {
        return payloadSchema;
      }

      set {
        payloadSchema = value;
      } 
    }
    
    /// <summary>
    /// Accepts any value, including null, but sizing and packing encode it with UTF8.GetBytes,
    /// which throws for null.
    /// </summary>
    public string SenderSerNo {
      
      get {
        return senderSerNo;
      }

      set {
        senderSerNo = value;
      } 
    }
    
    public Welvitec.CmdPipe.BOA2.HWTypes.DeviceCategory DeviceCategory {
      
      get {
        return deviceCategory;
      }

      set {
        deviceCategory = value;
      } 
    }
    
    public uint DeviceType {
      
      get {
        return deviceType;
      }

      set {
        deviceType = value;
      } 
    }
    
    public uint Ttl {
      
      get {
        return ttl;
      }

      set {
        ttl = value;
      } 
    }
    
    public uint IpAddress {
      
      get {
        return ipAddress;
      }

      set {
        ipAddress = value;
      } 
    }
    
    public ushort TcpPort {
      
      get {
        return tcpPort;
      }

      set {
        tcpPort = value;
      } 
    }
    
    /// <summary>
    /// The same null restriction as SenderSerNo applies when sizing or packing.
    /// </summary>
    public string HostName {
      
      get {
        return hostName;
      }

      set {
        hostName = value;
      } 
    }
    
    public uint FWVersion {
      
      get {
        return fWVersion;
      }

      set {
        fWVersion = value;
      } 
    }
    
    /// <summary>
    /// Getter only: the list object is fixed for the instance's lifetime and is edited in place;
    /// sizing and packing read its current contents.
    /// </summary>
    public System.Collections.Generic.List<Welvitec.CmdPipe.BOA2.Faults.IndicatorId> ActiveDeviceFaultIndicators {
      get {
        return activeDeviceFaultIndicators;
      }
    }

    public System.Collections.Generic.List<Welvitec.CmdPipe.BOA2.SharedTypes.LinkState> AvbLinkStates {
      get {
        return avbLinkStates;
      }
    }

    /// <summary>
    /// Each inner list is one byte sequence with its own 4-byte count on the wire; no particular
    /// length is enforced per entry.
    /// </summary>
    public System.Collections.Generic.List<System.Collections.Generic.List<byte>> AvbMacAddrs {
      get {
        return avbMacAddrs;
      }
    }

    public bool LocateMode {
      
      get {
        return locateMode;
      }

      set {
        locateMode = value;
      } 
    }
    
    public float LocateLevel {
      
      get {
        return locateLevel;
      }

      set {
        locateLevel = value;
      } 
    }
    
    public bool IsSleeping {
      
      get {
        return isSleeping;
      }

      set {
        isSleeping = value;
      } 
    }
    private uint payloadSchema;
    private string senderSerNo;
    private Welvitec.CmdPipe.BOA2.HWTypes.DeviceCategory deviceCategory;
    private uint deviceType;
    private uint ttl;
    private uint ipAddress;
    private ushort tcpPort;
    private string hostName;
    private uint fWVersion;
    /// <summary>
    /// readonly fixes only the list reference, not its contents; the unpacker and FromJson add to
    /// these same lists.
    /// </summary>
    private readonly System.Collections.Generic.List<Welvitec.CmdPipe.BOA2.Faults.IndicatorId> activeDeviceFaultIndicators;
    private readonly System.Collections.Generic.List<Welvitec.CmdPipe.BOA2.SharedTypes.LinkState> avbLinkStates;
    private readonly System.Collections.Generic.List<System.Collections.Generic.List<byte>> avbMacAddrs;
    private bool locateMode;
    private float locateLevel;
    private bool isSleeping;
    #region IBAObjectClass methods

    /// <summary>
    /// Compares field by field in wire order and stops at the first difference. The argument is
    /// cast to CommonDeviceInfo, so passing another IBAWireStructMarshalingClass type throws
    /// InvalidCastException rather than returning false.
    /// </summary>
    public bool ValueEquals(
      IBAWireStructMarshalingClass
        __otherObj
      )
    {
      if (__otherObj == null)
      {
        return false;
      }

      CommonDeviceInfo __otherComplexObj = ((CommonDeviceInfo) __otherObj);
      if (payloadSchema != __otherComplexObj.payloadSchema)
      {
        return false;
      }

      // String != compares contents ordinally, so null and an empty string count as different.
      if (senderSerNo != __otherComplexObj.senderSerNo)
      {
        return false;
      }

      if (deviceCategory != __otherComplexObj.deviceCategory)
      {
        return false;
      }

      if (deviceType != __otherComplexObj.deviceType)
      {
        return false;
      }

      if (ttl != __otherComplexObj.ttl)
      {
        return false;
      }

      if (ipAddress != __otherComplexObj.ipAddress)
      {
        return false;
      }

      if (tcpPort != __otherComplexObj.tcpPort)
      {
        return false;
      }

      if (hostName != __otherComplexObj.hostName)
      {
        return false;
      }

      if (fWVersion != __otherComplexObj.fWVersion)
      {
        return false;
      }

      if (!__CompareHelper1(activeDeviceFaultIndicators, __otherComplexObj.activeDeviceFaultIndicators))
      {
        return false;
      }
      
      if (!__CompareHelper2(avbLinkStates, __otherComplexObj.avbLinkStates))
      {
        return false;
      }
      
      if (!__CompareHelper3(avbMacAddrs, __otherComplexObj.avbMacAddrs))
      {
        return false;
      }

      if (locateMode != __otherComplexObj.locateMode)
      {
        return false;
      }

      // Plain float comparison: a NaN locateLevel never equals anything, not even another NaN,
      // while 0 and -0 count as equal.
      if (locateLevel != __otherComplexObj.locateLevel)
      {
        return false;
      }

      if (isSleeping != __otherComplexObj.isSleeping)
      {
        return false;
      }

      return true;
    }
    #endregion

    #region helper methods

    /// <summary>
    /// Size of the MAC list on the wire: a 4-byte outer count plus, for each entry, a 4-byte count
    /// and its bytes. Two 6-byte entries give 4 + (4 + 6) + (4 + 6) = 24.
    /// </summary>
    private int __MemberSizeHelper1(System.Collections.Generic.List<System.Collections.Generic.List<byte>> __member) {
      int __result = 4;
      foreach (System.Collections.Generic.List<byte> __value in __member) {
        __result = __result + 4 + (__value.Count * 1);
      }
      
      return __result;
    }

    /// <summary>
    /// Reads a 4-byte element count, then that many big-endian 32-bit IndicatorId values, appending
    /// each one and advancing __currentIndex. Returns false if the count itself does not fit or any
    /// element would pass __indexLimit; elements added before that point stay in the list. A count
    /// of 0 reads nothing and succeeds.
    /// </summary>
    private bool __UnpackHelper1(
        byte[] __wireBytes 
      , ref int __currentIndex 
      , int __indexLimit 
      , System.Collections.Generic.List<Welvitec.CmdPipe.BOA2.Faults.IndicatorId> __sequenceList 
      ) 
    {
      if ((__currentIndex + 4) <= __indexLimit) {
        uint __sequenceCount =
                (((uint) __wireBytes[__currentIndex]) << 24)
                + (((uint) __wireBytes[__currentIndex + 1]) << 16)
                + (((uint) __wireBytes[__currentIndex + 2]) << 8)
                + (((uint) __wireBytes[__currentIndex + 3]));
      
        __currentIndex = __currentIndex + 4;
        
        // The count comes off the wire unchecked, but each pass re-checks the limit, so a huge
        // count fails at the first missing element instead of reading beyond the record.
        for (int __i = 0; __i < __sequenceCount; __i++) {
          if ((__currentIndex + 4) > __indexLimit) {
            return false;
          }
          
          Welvitec.CmdPipe.BOA2.Faults.IndicatorId __value = 
              (Welvitec.CmdPipe.BOA2.Faults.IndicatorId) (
              (((int) __wireBytes[__currentIndex]) << 24)
              + (((int) __wireBytes[__currentIndex + 1]) << 16)
              + (((int) __wireBytes[__currentIndex + 2]) << 8)
              + (((int) __wireBytes[__currentIndex + 3])));
        
          __currentIndex = __currentIndex + 4;
          
          __sequenceList.Add(__value);
        }
      
        return true;
      }
      
      return false;
    }
    
    /// <summary>
    /// Same layout and failure rules as __UnpackHelper1, for LinkState values.
    /// </summary>
    private bool __UnpackHelper2(
        byte[] __wireBytes 
      , ref int __currentIndex 
      , int __indexLimit 
      , System.Collections.Generic.List<Welvitec.CmdPipe.BOA2.SharedTypes.LinkState> __sequenceList 
      ) 
    {
      if ((__currentIndex + 4) <= __indexLimit) {
        uint __sequenceCount =
                (((uint) __wireBytes[__currentIndex]) << 24)
                + (((uint) __wireBytes[__currentIndex + 1]) << 16)
                + (((uint) __wireBytes[__currentIndex + 2]) << 8)
                + (((uint) __wireBytes[__currentIndex + 3]));
      
        __currentIndex = __currentIndex + 4;
        
        for (int __i = 0; __i < __sequenceCount; __i++) {
          if ((__currentIndex + 4) > __indexLimit) {
            return false;
          }
          
          Welvitec.CmdPipe.BOA2.SharedTypes.LinkState __value = 
              (Welvitec.CmdPipe.BOA2.SharedTypes.LinkState) (
              (((int) __wireBytes[__currentIndex]) << 24)
              + (((int) __wireBytes[__currentIndex + 1]) << 16)
              + (((int) __wireBytes[__currentIndex + 2]) << 8)
              + (((int) __wireBytes[__currentIndex + 3])));
        
          __currentIndex = __currentIndex + 4;
          
          __sequenceList.Add(__value);
        }
      
        return true;
      }
      
      return false;
    }
    
    /// <summary>
    /// Reads the outer MAC count, then one byte list per entry through __UnpackHelper4, appending
    /// each finished list.
    /// </summary>
    private bool __UnpackHelper3(
        byte[] __wireBytes 
      , ref int __currentIndex 
      , int __indexLimit 
      , System.Collections.Generic.List<System.Collections.Generic.List<byte>> __sequenceList 
      ) 
    {
      if ((__currentIndex + 4) <= __indexLimit) {
        uint __sequenceCount =
                (((uint) __wireBytes[__currentIndex]) << 24)
                + (((uint) __wireBytes[__currentIndex + 1]) << 16)
                + (((uint) __wireBytes[__currentIndex + 2]) << 8)
                + (((uint) __wireBytes[__currentIndex + 3]));
      
        __currentIndex = __currentIndex + 4;
        
        for (int __i = 0; __i < __sequenceCount; __i++) {
          System.Collections.Generic.List<byte> __value = new System.Collections.Generic.List<byte>();
      
          // Every entry needs at least its own count, so reaching the limit while entries are
          // still expected fails here; __UnpackHelper4 also rejects fewer than four remaining
          // bytes.
          if (__currentIndex == __indexLimit) {
            return false;
          }
          
          if (! __UnpackHelper4(__wireBytes, ref __currentIndex, __indexLimit, __value)) {
            return false;
          }
        
          __sequenceList.Add(__value);
        }
      
        return true;
      }
      
      return false;
    }
    
    /// <summary>
    /// Reads a 4-byte length and then that many single bytes, checking each byte against the limit
    /// before taking it.
    /// </summary>
    private bool __UnpackHelper4(
        byte[] __wireBytes 
      , ref int __currentIndex 
      , int __indexLimit 
      , System.Collections.Generic.List<byte> __sequenceList 
      ) 
    {
      if ((__currentIndex + 4) <= __indexLimit) {
        uint __sequenceCount =
                (((uint) __wireBytes[__currentIndex]) << 24)
                + (((uint) __wireBytes[__currentIndex + 1]) << 16)
                + (((uint) __wireBytes[__currentIndex + 2]) << 8)
                + (((uint) __wireBytes[__currentIndex + 3]));
      
        __currentIndex = __currentIndex + 4;
        
        for (int __i = 0; __i < __sequenceCount; __i++) {
          if (__currentIndex >= __indexLimit) {
            return false;
          }
          
          byte __value = 
              __wireBytes[__currentIndex++];
        
          __sequenceList.Add(__value);
        }
      
        return true;
      }
      
      return false;
    }
    
    /// <summary>
    /// Writes the list count, then each IndicatorId as a big-endian 32-bit value; the destination
    /// must already be sized by WireByteSize.
    /// </summary>
    private void __PackHelper1(
        System.Collections.Generic.List<Welvitec.CmdPipe.BOA2.Faults.IndicatorId> __member
      , byte[] __destination
      , ref int __index
      )
    {
      int __listCount = __member.Count;

      __destination[__index++] = (byte) (__listCount >> 24);
      __destination[__index++] = (byte) (__listCount >> 16);
      __destination[__index++] = (byte) (__listCount >> 8);
      __destination[__index++] = (byte) (__listCount);
      
      foreach (Welvitec.CmdPipe.BOA2.Faults.IndicatorId __value in __member) {
        __destination[__index++] = (byte) (((int) __value) >> 24);
        __destination[__index++] = (byte) (((int) __value) >> 16);
        __destination[__index++] = (byte) (((int) __value) >> 8);
        __destination[__index++] = (byte) (((int) __value));
      }
    }

    /// <summary>
    /// Mirror of __PackHelper1 for LinkState values, read back by __UnpackHelper2.
    /// </summary>
    private void __PackHelper2(
        System.Collections.Generic.List<Welvitec.CmdPipe.BOA2.SharedTypes.LinkState> __member
      , byte[] __destination
      , ref int __index
      )
    {
      int __listCount = __member.Count;

      __destination[__index++] = (byte) (__listCount >> 24);
      __destination[__index++] = (byte) (__listCount >> 16);
      __destination[__index++] = (byte) (__listCount >> 8);
      __destination[__index++] = (byte) (__listCount);
      
      foreach (Welvitec.CmdPipe.BOA2.SharedTypes.LinkState __value in __member) {
        __destination[__index++] = (byte) (((int) __value) >> 24);
        __destination[__index++] = (byte) (((int) __value) >> 16);
        __destination[__index++] = (byte) (((int) __value) >> 8);
        __destination[__index++] = (byte) (((int) __value));
      }
    }

    /// <summary>
    /// Writes the outer count, then each byte list through __PackHelper4; the bytes written match
    /// the size from __MemberSizeHelper1.
    /// </summary>
    private void __PackHelper3(
        System.Collections.Generic.List<System.Collections.Generic.List<byte>> __member
      , byte[] __destination
      , ref int __index
      )
    {
      int __listCount = __member.Count;

      __destination[__index++] = (byte) (__listCount >> 24);
      __destination[__index++] = (byte) (__listCount >> 16);
      __destination[__index++] = (byte) (__listCount >> 8);
      __destination[__index++] = (byte) (__listCount);
      
      foreach (System.Collections.Generic.List<byte> __value in __member) {
        __PackHelper4(__value, __destination, ref __index);
      }
    }

    /// <summary>
    /// Writes the count, then the raw bytes, one per element.
    /// </summary>
    private void __PackHelper4(
        System.Collections.Generic.List<byte> __member
      , byte[] __destination
      , ref int __index
      )
    {
      int __listCount = __member.Count;

      __destination[__index++] = (byte) (__listCount >> 24);
      __destination[__index++] = (byte) (__listCount >> 16);
      __destination[__index++] = (byte) (__listCount >> 8);
      __destination[__index++] = (byte) (__listCount);
      
      foreach (byte __value in __member) {
        __destination[__index++] = (byte) (__value);
      }
    }

    /// <summary>
    /// Walks both sequences in step and returns true only when they have the same length and equal
    /// items in the same order. For example, [A, B] against [A, B, C] leaves the loop after B; the
    /// final MoveNext on the second sequence then finds C, so the result is false.
    /// </summary>
    private bool __CompareHelper1(System.Collections.Generic.IEnumerable<Welvitec.CmdPipe.BOA2.Faults.IndicatorId> __item1, System.Collections.Generic.IEnumerable<Welvitec.CmdPipe.BOA2.Faults.IndicatorId> __item2)
    {
      using System.Collections.Generic.IEnumerator<Welvitec.CmdPipe.BOA2.Faults.IndicatorId>
          __item1Enumerator = __item1.GetEnumerator();
      using System.Collections.Generic.IEnumerator<Welvitec.CmdPipe.BOA2.Faults.IndicatorId>
          __item2Enumerator = __item2.GetEnumerator();
      
      while (__item1Enumerator.MoveNext()) {
        if (! __item2Enumerator.MoveNext()) {
          return false;
        }
        
        if (! (__item1Enumerator.Current == __item2Enumerator.Current)) {
          return false;
        }
      }
      
      // Catches the case where the second sequence is longer than the first.
      return ! __item2Enumerator.MoveNext();
    }

    /// <summary>
    /// Same ordered comparison as __CompareHelper1, for link states.
    /// </summary>
    private bool __CompareHelper2(System.Collections.Generic.IEnumerable<Welvitec.CmdPipe.BOA2.SharedTypes.LinkState> __item1, System.Collections.Generic.IEnumerable<Welvitec.CmdPipe.BOA2.SharedTypes.LinkState> __item2)
    {
      using System.Collections.Generic.IEnumerator<Welvitec.CmdPipe.BOA2.SharedTypes.LinkState>
          __item1Enumerator = __item1.GetEnumerator();
      using System.Collections.Generic.IEnumerator<Welvitec.CmdPipe.BOA2.SharedTypes.LinkState>
          __item2Enumerator = __item2.GetEnumerator();
      
      while (__item1Enumerator.MoveNext()) {
        if (! __item2Enumerator.MoveNext()) {
          return false;
        }
        
        if (! (__item1Enumerator.Current == __item2Enumerator.Current)) {
          return false;
        }
      }
      
      return ! __item2Enumerator.MoveNext();
    }

    /// <summary>
    /// Compares the MAC lists element by element, passing each pair of inner lists to
    /// __CompareHelper4, so order matters at both levels.
    /// </summary>
    private bool __CompareHelper3(System.Collections.Generic.IEnumerable<System.Collections.Generic.List<byte>> __item1, System.Collections.Generic.IEnumerable<System.Collections.Generic.List<byte>> __item2)
    {
      using System.Collections.Generic.IEnumerator<System.Collections.Generic.List<byte>>
          __item1Enumerator = __item1.GetEnumerator();
      using System.Collections.Generic.IEnumerator<System.Collections.Generic.List<byte>>
          __item2Enumerator = __item2.GetEnumerator();
      
      while (__item1Enumerator.MoveNext()) {
        if (! __item2Enumerator.MoveNext()) {
          return false;
        }
        
        if (! __CompareHelper4(__item1Enumerator.Current, __item2Enumerator.Current)) {
          return false;
        }
      }
      
      return ! __item2Enumerator.MoveNext();
    }

    /// <summary>
    /// Byte-by-byte ordered comparison; two empty lists count as equal.
    /// </summary>
    private bool __CompareHelper4(System.Collections.Generic.IEnumerable<byte> __item1, System.Collections.Generic.IEnumerable<byte> __item2)
    {
      using System.Collections.Generic.IEnumerator<byte>
          __item1Enumerator = __item1.GetEnumerator();
      using System.Collections.Generic.IEnumerator<byte>
          __item2Enumerator = __item2.GetEnumerator();
      
      while (__item1Enumerator.MoveNext()) {
        if (! __item2Enumerator.MoveNext()) {
          return false;
        }
        
        if (! (__item1Enumerator.Current == __item2Enumerator.Current)) {
          return false;
        }
      }
      
      return ! __item2Enumerator.MoveNext();
    }
    #endregion // helper methods
  }
}
