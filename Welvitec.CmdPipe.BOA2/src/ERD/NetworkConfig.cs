/*
 * Holds a network configuration (hostname, an automatic-IP flag and IP, netmask and gateway as
 * text) and converts it between a big-endian wire format, JSON and value comparison. On the wire,
 * a 4-byte total-size header is followed by each string as a 4-byte length and its UTF-8 bytes
 * plus a zero terminator, with the flag as a 4-byte bool between hostname and ip. Unpacking checks
 * every length against the struct's own end and accepts a struct that stops cleanly after any
 * whole field, leaving later fields as they were. WireByteSize must match PackWireBytes exactly,
 * since it sizes both the buffer and the header.
 */
using System;

namespace Welvitec.CmdPipe.BOA2.ERD;

public sealed class NetworkConfig : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
  private string hostname;
  public string Hostname {
    get => this.hostname;
    set =>  this.hostname = value;
  }
  private bool autoIPEnabled;
  public bool AutoIPEnabled {
    get => this.autoIPEnabled;
    set =>  this.autoIPEnabled = value;
  }
  private string ip;
  public string Ip {
    get => this.ip;
    set =>  this.ip = value;
  }
  private string netmask;
  public string Netmask {
    get => this.netmask;
    set =>  this.netmask = value;
  }
  private string gateway;
  public string Gateway {
    get => this.gateway;
    set =>  this.gateway = value;
  }

  /// <summary>
  /// 8 covers the size header and the 4-byte bool; each string adds its UTF-8 length plus 4 length
  /// bytes and 1 terminator. With hostname "ab" and the other three empty, the size is 8 + 7 + 5 +
  /// 5 + 5 = 30.
  /// </summary>
  public int WireByteSize => 8 + (System.Text.Encoding.UTF8.GetBytes(this.hostname).Length + 5) + (System.Text.Encoding.UTF8.GetBytes(this.ip).Length + 5) + (System.Text.Encoding.UTF8.GetBytes(this.netmask).Length + 5) + (System.Text.Encoding.UTF8.GetBytes(this.gateway).Length + 5);
  public bool SizeIsConstant { get => false; }
  public Type ValueType() => typeof(NetworkConfig);
  public object AsValue() => this;

  public NetworkConfig() {
    this.hostname = string.Empty;
    this.autoIPEnabled = false;
    this.ip = string.Empty;
    this.netmask = string.Empty;
    this.gateway = string.Empty;
  }
  public bool UnpackWireBytes(byte[] __wireBytes) {
    int __index = 0;
    return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
  }
  /// <summary>
  /// On success, __index moves past the whole struct by its declared size; on failure it is
  /// unchanged, though fields decoded before the failure keep their new values.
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
      // A header with the top bit set reads as a negative int and is rejected here, as is any size
      // too small to hold a field or larger than the bytes available.
      if(__structSize<=4 || __index + __structSize > __indexLimit) {
        __result = false;
      }
      else {
        // Later reads are bounded by this struct's end, not the caller's limit.
        __indexLimit=__index+__structSize;
        if(__mark+4>__indexLimit) {
          __result=__mark==__indexLimit;
        }
        else {
          uint utf8ByteCount =
            (uint)(__wireBytes[__mark++] << 24) |
            (uint)(__wireBytes[__mark++] << 16) |
            (uint)(__wireBytes[__mark++] << 8) |
            (uint)__wireBytes[__mark++];
          // The sum is taken in ulong because a length near uint.MaxValue added to __mark would
          // overflow an int and could pass the check.
          if((ulong)__mark + utf8ByteCount > (ulong)__indexLimit) {
            __result = false;
          }
          else {
            // The stored length counts the trailing zero, so the text is one byte shorter; a
            // length of 0 or 1 both give an empty string, and the terminator byte itself is never
            // checked.
            if(utf8ByteCount > 1) {
              this.hostname = System.Text.Encoding.UTF8.GetString(__wireBytes, __mark, (int)utf8ByteCount - 1);
            }
            else {
              this.hostname = string.Empty;
            }
            // Skips the text and its terminator together, as the length includes both.
            __mark += (int)utf8ByteCount;
            if(__mark+4>__indexLimit) {
              __result=__mark==__indexLimit;
            }
            else {
              // Bool (4 bytes): make sure any non-zero returns true.
              this.autoIPEnabled = 0 != __wireBytes[__mark++] | 0 != __wireBytes[__mark++] | 0 != __wireBytes[__mark++] | 0 != __wireBytes[__mark++];
              if(__mark+4>__indexLimit) {
                __result=__mark==__indexLimit;
              }
              else {
                uint utf8ByteCount_2 =
                  (uint)(__wireBytes[__mark++] << 24) |
                  (uint)(__wireBytes[__mark++] << 16) |
                  (uint)(__wireBytes[__mark++] << 8) |
                  (uint)__wireBytes[__mark++];
                // Same overflow-safe length check as for hostname, now for ip.
                if((ulong)__mark + utf8ByteCount_2 > (ulong)__indexLimit) {
                  __result = false;
                }
                else {
                  if(utf8ByteCount_2 > 1) {
                    this.ip = System.Text.Encoding.UTF8.GetString(__wireBytes, __mark, (int)utf8ByteCount_2 - 1);
                  }
                  else {
                    this.ip = string.Empty;
                  }
                  __mark += (int)utf8ByteCount_2;
                  if(__mark+4>__indexLimit) {
                    __result=__mark==__indexLimit;
                  }
                  else {
                    uint utf8ByteCount_3 =
                      (uint)(__wireBytes[__mark++] << 24) |
                      (uint)(__wireBytes[__mark++] << 16) |
                      (uint)(__wireBytes[__mark++] << 8) |
                      (uint)__wireBytes[__mark++];
                    // Same overflow-safe length check, for netmask.
                    if((ulong)__mark + utf8ByteCount_3 > (ulong)__indexLimit) {
                      __result = false;
                    }
                    else {
                      if(utf8ByteCount_3 > 1) {
                        this.netmask = System.Text.Encoding.UTF8.GetString(__wireBytes, __mark, (int)utf8ByteCount_3 - 1);
                      }
                      else {
                        this.netmask = string.Empty;
                      }
                      __mark += (int)utf8ByteCount_3;
                      if(__mark+4>__indexLimit) {
                        __result=__mark==__indexLimit;
                      }
                      else {
                        uint utf8ByteCount_4 =
                          (uint)(__wireBytes[__mark++] << 24) |
                          (uint)(__wireBytes[__mark++] << 16) |
                          (uint)(__wireBytes[__mark++] << 8) |
                          (uint)__wireBytes[__mark++];
                        // Same check for gateway, the last field; anything after it inside the
                        // declared size is skipped when __index advances by __structSize.
                        if((ulong)__mark + utf8ByteCount_4 > (ulong)__indexLimit) {
                          __result = false;
                        }
                        else {
                          if(utf8ByteCount_4 > 1) {
                            this.gateway = System.Text.Encoding.UTF8.GetString(__wireBytes, __mark, (int)utf8ByteCount_4 - 1);
                          }
                          else {
                            this.gateway = string.Empty;
                          }
                          __mark += (int)utf8ByteCount_4;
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
    if(__result) {
      // Advancing by the declared size rather than __mark means bytes after the last decoded field
      // are skipped.
      __index=__index+__structSize;
    }
    return __result;
  }
  public byte[] PackWireBytes() {
    int __byteSize = this.WireByteSize;
    byte[] __destination = new byte[__byteSize];
    int __index = 0;
    // The header carries the same size used to allocate the buffer, so the two always agree.
    this.PackWireBytes(__destination, ref __index, __byteSize);
    return __destination;
  }
  /// <summary>
  /// The destination must have WireByteSize free bytes starting at __index.
  /// </summary>
  public void PackWireBytes(byte[] __destination, ref int __index) {
    this.PackWireBytes(__destination, ref __index, this.WireByteSize);
  }
  private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
    __destination[__index++]=(byte)(__structSize>>24);
    __destination[__index++]=(byte)(__structSize>>16);
    __destination[__index++]=(byte)(__structSize >> 8);
    __destination[__index++]=(byte)(__structSize);
    {
      var __serialized0 = System.Text.Encoding.UTF8.GetBytes(this.hostname);
      // The length written counts the zero terminator; "ab" is written as 00 00 00 03, 'a', 'b',
      // 00.
      int __stringLength0 = __serialized0.Length+1;
      __destination[__index++]=(byte)(__stringLength0>>24);
      __destination[__index++]=(byte)(__stringLength0>>16);
      __destination[__index++]=(byte)(__stringLength0>>8);
      __destination[__index++]=(byte)(__stringLength0);
      __serialized0.CopyTo(__destination, __index);
      // The terminator is placed after the copied bytes before __index moves, so __index then
      // lands just past it.
      __destination[__index+__serialized0.Length] = 0;
      __index += __serialized0.Length + 1;
    }
    __destination[__index++]=0;
    __destination[__index++]=0;
    __destination[__index++]=0;
    // The bool is written big-endian as 0 0 0 1 or all zeros, which the any-non-zero rule in
    // unpacking reads back correctly.
    __destination[__index++]=(byte)(this.autoIPEnabled?1:0);
    {
      // ip, netmask and gateway use the same length-plus-terminator layout as hostname.
      var __serialized1 = System.Text.Encoding.UTF8.GetBytes(this.ip);
      int __stringLength1 = __serialized1.Length+1;
      __destination[__index++]=(byte)(__stringLength1>>24);
      __destination[__index++]=(byte)(__stringLength1>>16);
      __destination[__index++]=(byte)(__stringLength1>>8);
      __destination[__index++]=(byte)(__stringLength1);
      __serialized1.CopyTo(__destination, __index);
      __destination[__index+__serialized1.Length] = 0;
      __index += __serialized1.Length + 1;
    }
    {
      var __serialized1 = System.Text.Encoding.UTF8.GetBytes(this.netmask);
      int __stringLength1 = __serialized1.Length+1;
      __destination[__index++]=(byte)(__stringLength1>>24);
      __destination[__index++]=(byte)(__stringLength1>>16);
      __destination[__index++]=(byte)(__stringLength1>>8);
      __destination[__index++]=(byte)(__stringLength1);
      __serialized1.CopyTo(__destination, __index);
      __destination[__index+__serialized1.Length] = 0;
      __index += __serialized1.Length + 1;
    }
    {
      var __serialized1 = System.Text.Encoding.UTF8.GetBytes(this.gateway);
      int __stringLength1 = __serialized1.Length+1;
      __destination[__index++]=(byte)(__stringLength1>>24);
      __destination[__index++]=(byte)(__stringLength1>>16);
      __destination[__index++]=(byte)(__stringLength1>>8);
      __destination[__index++]=(byte)(__stringLength1);
      __serialized1.CopyTo(__destination, __index);
      __destination[__index+__serialized1.Length] = 0;
      __index += __serialized1.Length + 1;
    }
  }
  public System.Text.Json.Nodes.JsonNode ToJson() {
    return new System.Text.Json.Nodes.JsonObject {
      ["hostname"] = this.hostname,
      ["autoIPEnabled"] = this.autoIPEnabled,
      ["ip"] = this.ip,
      ["netmask"] = this.netmask,
      ["gateway"] = this.gateway
    };
  }
  public void FromJson(System.Text.Json.Nodes.JsonNode jvalue) {
    // Each field is read by explicit JsonNode conversion, so a value of the wrong JSON type throws
    // rather than being skipped.
    this.hostname = (string)jvalue["hostname"];
    this.autoIPEnabled = (bool)jvalue["autoIPEnabled"];
    this.ip = (string)jvalue["ip"];
    this.netmask = (string)jvalue["netmask"];
    this.gateway = (string)jvalue["gateway"];
  }
  public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
    if(__otherObj==null) {
      return false;
    }
    // The cast is unchecked, so another struct type throws instead of returning false.
    NetworkConfig __item2=(NetworkConfig)__otherObj;
    // Strings are compared by value with ordinal ==, so case differences count as unequal.
    if(this.hostname != __item2.hostname) {
      return false;
    }
    if(this.autoIPEnabled != __item2.autoIPEnabled) {
      return false;
    }
    if(this.ip != __item2.ip) {
      return false;
    }
    if(this.netmask != __item2.netmask) {
      return false;
    }
    if(this.gateway != __item2.gateway) {
      return false;
    }
    return true;
  }
}
