/*
 * Pairs a zone id with a block address and converts the pair to and from a fixed 24-byte
 * big-endian layout and JSON. The packed form is a 4-byte size prefix, the 4-byte zone id, then
 * the address's own packed bytes.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Nodes;
using System.Runtime.CompilerServices;

using Welvitec.CmdPipe.BOA2;
using Welvitec.CmdPipe.BOA2.BOA;


namespace Welvitec.CmdPipe.BOA2.PagingDevice {
  // Structures
  [SuppressMessage("Major Code Smell", "S1006:Method overrides should not change parameter defaults", Justification = "Auto-Generated")]
  public sealed class ZoneBlockAddr : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
    private uint zoneId;
    private readonly Welvitec.CmdPipe.BOA2.BOA.Address addr;

    public ZoneBlockAddr() {
      zoneId = 0;
      addr = new Welvitec.CmdPipe.BOA2.BOA.Address();
    }

    // Parameters
    public uint ZoneId { get => this.zoneId; set => this.zoneId = value; }
    public Welvitec.CmdPipe.BOA2.BOA.Address Addr { get => this.addr; }

    /// <summary>
    /// Fixed at 24: the 4-byte prefix, the 4-byte zone id and the address's packed form.
    /// PackWireBytes() allocates exactly this many bytes, so the constant must match what the
    /// address writes.
    /// </summary>
    public int WireByteSize => 24;

    public bool SizeIsConstant => true;

    public Type ValueType() => typeof(ZoneBlockAddr);

    public object AsValue() => this;


    public bool UnpackWireBytes(byte[] __wireBytes) {
      int __i = 0;
      return UnpackWireBytes(__wireBytes, ref __i, __wireBytes.Length);
    }


    /// <summary>
    /// Reads one structure at __index within __indexLimit and, on success, moves __index by the
    /// declared size rather than by the bytes consumed. A structure that ends right after the zone
    /// id is accepted and leaves the address as it was.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
      int __i = __index;
      int __structSize = 0;
      bool __ret = ((__i + 4) <= __indexLimit);

      if (__ret) {
        __structSize = (((__wireBytes[__i + 0]) << 24) | ((__wireBytes[__i + 1]) << 16) | ((__wireBytes[__i + 2]) << 8) | ((__wireBytes[__i + 3])));
        __i += 4;

        __ret = (__structSize > 4) && (__index + __structSize <= __indexLimit);
      }


      if (__ret) {
        // Narrowing the limit to this structure stops the address from reading past it.
        __indexLimit = __index + __structSize;

        if ((__i + 4) <= __indexLimit) {
          this.zoneId = (((uint) (__wireBytes[__i + 0])) << 24) | (((uint) (__wireBytes[__i + 1])) << 16) | (((uint) (__wireBytes[__i + 2])) << 8) | ((uint) (__wireBytes[__i + 3]));
          __i += 4;

          if (__i == __indexLimit) {
            __ret = true;
          } else {
            __ret = this.addr.UnpackWireBytes(__wireBytes, ref __i, __indexLimit);
          }

        } else {
          __ret = (__i == __indexLimit);
        }
      }

      if (__ret) {
        __index = __index + __structSize;
      }

      return __ret;
    }


    public byte[] PackWireBytes() {
      int __bytesRequired = this.WireByteSize;
      byte[] __destination = new byte[__bytesRequired];
      int __index = 0;

      PackWireBytes(__destination, ref __index, __bytesRequired);

      return __destination;
    }


    public void PackWireBytes(byte[] __destination, ref int __index) {
      PackWireBytes(__destination, ref __index, this.WireByteSize);
    }


    /// <summary>
    /// The size prefix holds the full 24 bytes, including the prefix itself, because
    /// UnpackWireBytes measures from the prefix's first byte.
    /// </summary>
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
      __destination[__index++] = (byte) ((__structSize >> 24) & 0xff);
      __destination[__index++] = (byte) ((__structSize >> 16) & 0xff);
      __destination[__index++] = (byte) ((__structSize >> 8) & 0xff);
      __destination[__index++] = (byte) (__structSize & 0xff);

      __destination[__index++] = (byte) ((this.zoneId >> 24) & 0xff);
      __destination[__index++] = (byte) ((this.zoneId >> 16) & 0xff);
      __destination[__index++] = (byte) ((this.zoneId >> 8) & 0xff);
      __destination[__index++] = (byte) ((this.zoneId) & 0xff);

      this.addr.PackWireBytes(__destination, ref __index);
    }


    public JsonNode ToJson() {
      JsonObject jobject = new() {
        { "zoneId", (JsonNode) this.zoneId },
        { "addr", this.addr.ToJson() }
        };
      return jobject;
    }


    /// <summary>
    /// The zone id is read as a JSON number, and the address is filled in place from its own
    /// object.
    /// </summary>
    public void FromJson(JsonNode jvalue) {
      this.zoneId = (UInt32) jvalue["zoneId"];
      this.addr.FromJson(jvalue["addr"]);
    }

    /// <summary>
    /// Null returns false, and any type other than ZoneBlockAddr throws on the cast. The zone id is
    /// compared first, then the address.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
      if (__otherObj == null) {
        return false;
      }

      if (this.zoneId != ((ZoneBlockAddr) __otherObj).zoneId) {
        return false;
      }

      if (!this.addr.ValueEquals(((ZoneBlockAddr) __otherObj).addr)) {
        return false;
      }

      return true;
    }

  }
}
