/*
 * Holds a 6-byte MAC address and converts it to and from a length-prefixed binary form, with JSON
 * conversion and byte-by-byte comparison alongside. On the wire an instance is a 4-byte big-endian
 * total size followed by the 6 address bytes, 10 bytes in all. Unpacking reads the header, narrows
 * the readable window to the declared size and passes the body to a helper that copies exactly 6
 * bytes. Packing writes WireByteSize as the header and then the bytes. Both directions advance a
 * caller-owned index, so the address can be embedded in larger structures.
 */
using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.WelvitecSwitchSharedTypes;

public sealed class MacAddress : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {

   /// <summary>
   /// Allocated once with 6 bytes and never replaced; unpacking overwrites its contents in place.
   /// </summary>
   private readonly byte[] mac;

   public MacAddress() {
      this.mac = new byte[6];
   }

   /// <summary>
   /// Exposes the backing array itself, so writes through it change what this instance packs and
   /// compares.
   /// </summary>
   public byte[] Mac { get { return this.mac; } }
   /// <summary>
   /// 4 header bytes plus 6 address bytes, so always 10.
   /// </summary>
   public int WireByteSize { get { return 4 + (1 * 6); } }
   public bool SizeIsConstant { get { return true; } }

   public Type ValueType() { return typeof(MacAddress); }
   public object AsValue() { return this; }

   /// <summary>
   /// Uses offset 0 and the whole array as the readable range; anything past the declared size is
   /// ignored.
   /// </summary>
   public bool UnpackWireBytes(byte[] __wireBytes) {
      int __currentIndex = 0;
      return this.UnpackWireBytes(__wireBytes, ref __currentIndex, __wireBytes.Length);
   }

   /// <summary>
   /// On success __index advances by the declared size rather than by the 10 bytes read, so a
   /// header of 16 skips 6 trailing bytes. On failure __index is not moved, though any address
   /// bytes already copied remain.
   /// </summary>
   public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
      int __currentIndex = __index;
      int __structSize = 0;
      bool __goodWire = true;

      if (__goodWire && (__currentIndex + 4 <= __indexLimit)) {
         // get the size of the MacAddress instance
         __structSize = ((__wireBytes[__currentIndex++] << 24) +
         (__wireBytes[__currentIndex++] << 16) +
         (__wireBytes[__currentIndex++] << 8) +
         (__wireBytes[__currentIndex++]));

         // Rejects sizes of 4 or less, including negative sums from a first byte of 0x80 or more,
         // and sizes past __indexLimit. Example: header 00 00 00 0A with 10 bytes available
         // passes.
         if ((__structSize <= 4) || (__index + __structSize > __indexLimit)) {
            __goodWire = false;
         } else {
            // the structure had better fit in the wire bytes
            __indexLimit = __index + __structSize;

            if (__currentIndex == __indexLimit) {
               __goodWire = true;
            } else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, this.mac)) {
               __goodWire = false;
            }
         }
      } else {
         __goodWire = false;
      }

      if (__goodWire) {
         __index += __structSize;
      }

      return __goodWire;
   }

   /// <summary>
   /// Allocates exactly WireByteSize bytes, so the result is always 10 bytes long.
   /// </summary>
   public byte[] PackWireBytes() {
      int __structSize = WireByteSize;
      byte[] __destination = new byte[__structSize];
      int __index = 0;
      this.PackWireBytes(__destination, ref __index, __structSize);
      return __destination;
   }
   /// <summary>
   /// The destination must have at least WireByteSize bytes free from __index, or the writes end in
   /// an index-out-of-range exception.
   /// </summary>
   public void PackWireBytes(byte[] __destination, ref int __index) {
      this.PackWireBytes(__destination, ref __index, WireByteSize);
   }
   private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
      // pack the wire size
      __destination[__index++] = (byte)((__structSize & 0xff000000) >> 24);
      __destination[__index++] = (byte)((__structSize & 0x00ff0000) >> 16);
      __destination[__index++] = (byte)((__structSize & 0x0000ff00) >> 8);
      __destination[__index++] = (byte)(__structSize & 0x000000ff);

      this.__PackHelper1(this.mac, __destination, ref __index);
   }

   public JsonNode ToJson() {
      return new JsonObject {
         ["mac"] = __ToJsonHelper1(mac)
      };
   }

   public void FromJson(JsonNode jvalue) {
      __FromJsonHelper1(jvalue["mac"], mac);
   }

   private JsonNode __ToJsonHelper1(byte[] __member) {
      return new JsonObject();
   }

   private void __FromJsonHelper1(JsonNode jvalue, byte[] __l) {
   }

   /// <summary>
   /// Null gives false; an argument of any other implementing type makes the cast throw
   /// InvalidCastException.
   /// </summary>
   public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
      if (__otherObj == null) {
         return false;
      }

      var __other = (MacAddress)__otherObj;

      if (!__CompareHelper1(mac, __other.mac)) {
         return false;
      }
      return true;
   }

   /// <summary>
   /// Copies exactly 6 bytes and returns false if the limit is reached first. Example: a declared
   /// size of 7 leaves room for only 3 address bytes, so unpacking fails.
   /// </summary>
   private bool __UnpackHelper1(
      byte[] __wireBytes,
      ref int __currentIndex,
      int __indexLimit,
      byte[] __arrayBeingUnpacked) {
      bool __goodWire = true;

      for (int __count1 = 0; __count1 < 6; ++__count1) {
         if (__currentIndex >= __indexLimit) {
            __goodWire = (__currentIndex == __indexLimit);
            return false;
         } else {
            __arrayBeingUnpacked[__count1] = __wireBytes[__currentIndex++];
         }
      }
      return __goodWire;
   }
   private void __PackHelper1(byte[] __member, byte[] __destination, ref int __index) {
      for (int __element1 = 0; __element1 < 6; ++__element1) {
         __destination[__index++] = __member[__element1];
      }
   }
   /// <summary>
   /// Compares all 6 bytes and returns false at the first difference.
   /// </summary>
   private bool __CompareHelper1(byte[] __item1, byte[] __item2) {
      for (int __element1 = 0; __element1 < 6; ++__element1) {
         if (__item1[__element1] != __item2[__element1]) {
            return false;
         }
      }
      return true;
   }
}
