/*
 * Holds an 8-byte identifier and converts it to and from a length-prefixed binary form, with JSON
 * conversion and byte-by-byte comparison alongside. On the wire an instance is a 4-byte big-endian
 * total size followed by the 8 id bytes, 12 bytes in all. Unpacking reads the header, narrows the
 * readable window to the declared size and hands the body to a helper that copies exactly 8 bytes.
 * Packing writes WireByteSize as the header and then the array bytes. Both directions move a
 * caller-owned index forward, so an instance can sit inside a larger structure.
 */
using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.WelvitecSwitchSharedTypes;

public sealed class BridgeID : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
   /// <summary>
   /// Created once with 8 bytes and never replaced; unpacking writes into this same array in place.
   /// </summary>
   private readonly byte[] id;

   public BridgeID() {
      this.id = new byte[8];
   }

   /// <summary>
   /// Returns the backing array itself, not a copy, so writes through it change what this instance
   /// packs and compares.
   /// </summary>
   public byte[] Id { get { return this.id; } }
   /// <summary>
   /// 4 header bytes plus 8 id bytes, so always 12.
   /// </summary>
   public int WireByteSize { get { return 4 + (1 * 8); } }
   public bool SizeIsConstant { get { return true; } }

   public Type ValueType() { return typeof(BridgeID); }
   public object AsValue() { return this; }

   /// <summary>
   /// Starts at offset 0 with the whole array as the readable range; bytes past the declared size
   /// are not read.
   /// </summary>
   public bool UnpackWireBytes(byte[] __wireBytes) {
      int __currentIndex = 0;
      return this.UnpackWireBytes(__wireBytes, ref __currentIndex, __wireBytes.Length);
   }

   /// <summary>
   /// On success __index moves by the declared size, not by the bytes consumed, so a header of 20
   /// skips 8 unread bytes after the id. On failure __index is left unchanged, but id bytes already
   /// copied stay in place.
   /// </summary>
   public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
      int __currentIndex = __index;
      int __structSize = 0;
      bool __goodWire = true;

      if (__goodWire && (__currentIndex + 4 <= __indexLimit)) {
         // get the size of the BridgeID instance
         __structSize = ((__wireBytes[__currentIndex++] << 24) +
         (__wireBytes[__currentIndex++] << 16) +
         (__wireBytes[__currentIndex++] << 8) +
         (__wireBytes[__currentIndex++]));

         // A first header byte of 0x80 or more makes the shifted sum negative, so it is rejected
         // here along with any size of 4 or less. Example: header 00 00 00 0C at index 0 with a
         // limit of 12 passes.
         if ((__structSize <= 4) || (__index + __structSize > __indexLimit)) {
            __goodWire = false;
         } else {
            // the structure had better fit in the wire bytes
            __indexLimit = __index + __structSize;

            if (__currentIndex == __indexLimit) {
               __goodWire = true;
            } else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, this.id)) {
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
   /// The result is sized from WireByteSize, so it is always exactly 12 bytes.
   /// </summary>
   public byte[] PackWireBytes() {
      int __structSize = WireByteSize;
      byte[] __destination = new byte[__structSize];
      int __index = 0;
      this.PackWireBytes(__destination, ref __index, __structSize);
      return __destination;
   }

   /// <summary>
   /// The caller must leave at least WireByteSize bytes from __index; a shorter buffer ends in an
   /// index-out-of-range exception partway through.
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

      this.__PackHelper1(this.id, __destination, ref __index);
   }

   public JsonNode ToJson() {
      return new JsonObject {
         ["id"] = __ToJsonHelper1(id)
      };
   }

   public void FromJson(JsonNode jvalue) {
      __FromJsonHelper1(jvalue["id"], id);
   }

   private JsonNode __ToJsonHelper1(byte[] __member) {
      return new JsonObject();
   }

   private void __FromJsonHelper1(JsonNode jvalue, byte[] __l) {
   }

   /// <summary>
   /// Returns false for null; an argument of any other implementing type makes the cast throw
   /// InvalidCastException.
   /// </summary>
   public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
      if (__otherObj == null) {
         return false;
      }

      var __other = (BridgeID)__otherObj;

      if (!__CompareHelper1(this.id, __other.id)) {
         return false;
      }
      return true;
   }

   /// <summary>
   /// Copies exactly 8 bytes and returns false if the limit comes first. Example: a declared size
   /// of 8 leaves room for only 4 id bytes, so unpacking fails.
   /// </summary>
   private bool __UnpackHelper1(
      byte[] __wireBytes,
      ref int __currentIndex,
      int __indexLimit,
      byte[] __arrayBeingUnpacked) {
      bool __goodWire = true;

      for (int __count1 = 0; __count1 < 8; ++__count1) {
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
      for (int __element1 = 0; __element1 < 8; ++__element1) {
         __destination[__index++] = __member[__element1];
      }
   }
   private bool __CompareHelper1(byte[] __item1, byte[] __item2) {
      for (int __element1 = 0; __element1 < 8; ++__element1) {
         if (__item1[__element1] != __item2[__element1]) {
            return false;
         }
      }
      return true;
   }
}
