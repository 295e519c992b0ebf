/*
 * Holds a network configuration in which IP, netmask and gateway are 32-bit unsigned numbers
 * rather than text, alongside a hostname string and an automatic-IP flag. It converts between a
 * big-endian wire format, JSON and value comparison. The wire layout is a 4-byte total-size
 * header, hostname as a 4-byte length and UTF-8 bytes plus a zero terminator, a 4-byte bool, then
 * the three uints. Unpacking bounds each read by the declared size and accepts a struct that ends
 * cleanly after any whole field, leaving the rest unchanged; WireByteSize must match
 * PackWireBytes, which sizes both buffer and header from it.
 */
using System;

namespace Welvitec.CmdPipe.BOA2.ERD;

public sealed class NetworkConfigData : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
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
  private uint ip;
  public uint Ip {
    get => this.ip;
    set =>  this.ip = value;
  }
  private uint netmask;
  public uint Netmask {
    get => this.netmask;
    set =>  this.netmask = value;
  }
  private uint gateway;
  public uint Gateway {
    get => this.gateway;
    set =>  this.gateway = value;
  }

  /// <summary>
  /// 20 is the size header, the 4-byte bool and three 4-byte uints; hostname adds its UTF-8 length
  /// plus 4 length bytes and 1 terminator, so "dev" gives 20 + 8 = 28.
  /// </summary>
  public int WireByteSize => 20 + (System.Text.Encoding.UTF8.GetBytes(this.hostname).Length + 5);
  public bool SizeIsConstant { get => false; }
  public Type ValueType() => typeof(NetworkConfigData);
  public object AsValue() => this;

  public NetworkConfigData() {
    this.hostname = string.Empty;
    this.autoIPEnabled = false;
    this.ip = 0;
    this.netmask = 0;
    this.gateway = 0;
  }
  public bool UnpackWireBytes(byte[] __wireBytes) {
    int __index = 0;
    return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
  }
  /// <summary>
  /// On success, __index advances by the declared struct size; on failure it is unchanged but
  /// fields already decoded keep their new values.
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
      // A size with its top bit set reads as negative and is rejected, as are sizes too small for
      // any field or past the available bytes.
      if(__structSize<=4 || __index + __structSize > __indexLimit) {
        __result = false;
      }
      else {
        // Reads from here on stop at this struct's own end, not the caller's limit.
        __indexLimit = __index + __structSize;
        if(__mark+4>__indexLimit) {
          __result = __mark==__indexLimit;
        }
        else {
          uint utf8ByteCount =
            (uint)(__wireBytes[__mark++] << 24) |
            (uint)(__wireBytes[__mark++] << 16) |
            (uint)(__wireBytes[__mark++] << 8) |
            (uint)__wireBytes[__mark++];
          // ulong arithmetic keeps a huge length from overflowing __mark and slipping past the
          // bound.
          if((ulong)__mark + utf8ByteCount > (ulong)__indexLimit) {
            __result = false;
          }
          else {
            // The length includes the zero terminator, so one byte fewer is decoded; lengths 0 and
            // 1 both yield an empty hostname.
            if(utf8ByteCount > 1) {
              this.hostname = System.Text.Encoding.UTF8.GetString(__wireBytes, __mark, (int)utf8ByteCount - 1);
            }
            else {
              this.hostname = string.Empty;
            }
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
                this.ip =
                  (uint)(__wireBytes[__mark++] << 24) |
                  (uint)(__wireBytes[__mark++] << 16) |
                  (uint)(__wireBytes[__mark++] << 8) |
                  (uint)__wireBytes[__mark++];
                // Each uint is optional in the same way: a struct ending exactly before it
                // succeeds and leaves the current value.
                if(__mark+4>__indexLimit) {
                  __result=__mark==__indexLimit;
                }
                else {
                  this.netmask =
                    (uint)(__wireBytes[__mark++] << 24) |
                    (uint)(__wireBytes[__mark++] << 16) |
                    (uint)(__wireBytes[__mark++] << 8) |
                    (uint)__wireBytes[__mark++];
                  if(__mark+4>__indexLimit) {
                    __result=__mark==__indexLimit;
                  }
                  else {
                    // gateway is the last field; extra bytes inside the declared size are skipped
                    // when __index advances by __structSize.
                    this.gateway =
                      (uint)(__wireBytes[__mark++] << 24) |
                      (uint)(__wireBytes[__mark++] << 16) |
                      (uint)(__wireBytes[__mark++] << 8) |
                      (uint)__wireBytes[__mark++];
                  }
                }
              }
            }
          }
        }
      }
    }
    if(__result) {
      __index=__index+__structSize;
    }
    return __result;
  }
  public byte[] PackWireBytes() {
    int __byteSize = this.WireByteSize;
    byte[] __destination = new byte[__byteSize];
    int __index = 0;
    // The header is written with the same size used to allocate the buffer.
    this.PackWireBytes(__destination, ref __index, __byteSize);
    return __destination;
  }
  /// <summary>
  /// The destination needs WireByteSize free bytes from __index.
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
      // The written length counts the zero terminator, matching the one-byte-shorter decode in
      // UnpackWireBytes.
      int __stringLength0 = __serialized0.Length+1;
      __destination[__index++]=(byte)(__stringLength0>>24);
      __destination[__index++]=(byte)(__stringLength0>>16);
      __destination[__index++]=(byte)(__stringLength0>>8);
      __destination[__index++]=(byte)(__stringLength0);
      __serialized0.CopyTo(__destination, __index);
      __destination[__index+__serialized0.Length] = 0;
      __index += __serialized0.Length + 1;
    }
    __destination[__index++]=0;
    __destination[__index++]=0;
    __destination[__index++]=0;
    // The bool goes out as 0 0 0 1 or all zeros.
    __destination[__index++]=(byte)(this.autoIPEnabled?1:0);
    // Each uint is written most significant byte first, the order UnpackWireBytes reassembles.
    __destination[__index++]=(byte)(this.ip>>24);
    __destination[__index++]=(byte)(this.ip>>16);
    __destination[__index++]=(byte)(this.ip>>8);
    __destination[__index++]=(byte)(this.ip);
    __destination[__index++]=(byte)(this.netmask>>24);
    __destination[__index++]=(byte)(this.netmask>>16);
    __destination[__index++]=(byte)(this.netmask>>8);
    __destination[__index++]=(byte)(this.netmask);
    __destination[__index++]=(byte)(this.gateway>>24);
    __destination[__index++]=(byte)(this.gateway>>16);
    __destination[__index++]=(byte)(this.gateway>>8);
    __destination[__index++]=(byte)(this.gateway);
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
    // GetValue<string> throws if the hostname node is not a JSON string, and the other fields
    // throw on a wrong type as well.
    this.hostname = jvalue["hostname"].GetValue<string>();
    this.autoIPEnabled = (bool)jvalue["autoIPEnabled"];
    this.ip = (uint)jvalue["ip"];
    this.netmask = (uint)jvalue["netmask"];
    this.gateway = (uint)jvalue["gateway"];
  }
  public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
    if(__otherObj==null) {
      return false;
    }
    // The cast is unchecked, so a different struct type throws instead of returning false.
    NetworkConfigData __item2=(NetworkConfigData)__otherObj;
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
