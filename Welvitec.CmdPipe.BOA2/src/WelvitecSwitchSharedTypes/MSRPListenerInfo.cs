/*
 * Holds one listener record (a port, a listener state, an allocated flag and a stream age in
 * seconds) and converts it to and from a length-prefixed binary form and JSON, with field-by-field
 * equality. On the wire it is a 4-byte big-endian size, then 1 port byte, 4 state bytes, 4 flag
 * bytes and 4 age bytes, 17 in all. Unpacking reads the fields in that order within the declared
 * size and can stop cleanly at a field boundary, leaving the remaining fields untouched. Packing
 * writes the same order after a size header taken from WireByteSize.
 */
using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.WelvitecSwitchSharedTypes;

public sealed class MSRPListenerInfo : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
   private byte listenerPort;
   private MSRPListenerState listenerState;
   private bool allocatedOnPort;
   private UInt32 streamAgeSeconds;

   /// <summary>
   /// These defaults are what a fresh instance keeps for any field that a truncated wire structure
   /// does not reach.
   /// </summary>
   public MSRPListenerInfo() {
      this.listenerPort = (byte)0;
      this.listenerState = MSRPListenerState.INVALID_MSRPLISTENERSTATE;
      this.allocatedOnPort = false;
      this.streamAgeSeconds = (uint)0;
   }

   public byte ListenerPort {
      get {
         return listenerPort;
      }
      set {
         listenerPort = value;
      }
   }

   public MSRPListenerState ListenerState {
      get {
         return listenerState;
      }
      set {
         listenerState = value;
      }
   }

   public bool AllocatedOnPort {
      get {
         return allocatedOnPort;
      }
      set {
         allocatedOnPort = value;
      }
   }

   public UInt32 StreamAgeSeconds {
      get {
         return streamAgeSeconds;
      }
      set {
         streamAgeSeconds = value;
      }
   }

   /// <summary>
   /// 4 header bytes plus 1 + 4 + 4 + 4 field bytes, so always 17; MSRPInfo counts the same 17 per
   /// listener.
   /// </summary>
   public int WireByteSize {
      get {
         return 4 + (1 + 4 + 4 + 4);
      }
   }

   public bool SizeIsConstant { get { return true; } }

   public Type ValueType() { return typeof(MSRPListenerInfo); }
   public object AsValue() { return this; }

   public bool UnpackWireBytes(byte[] __wireBytes) {
      int __currentIndex = 0;
      return this.UnpackWireBytes(__wireBytes, ref __currentIndex, __wireBytes.Length);
   }

   /// <summary>
   /// Fields are read one at a time, each needing its full width. A field that does not fully fit
   /// ends the read, which succeeds only if no bytes remain. On success __index moves by the
   /// declared size, so a size above 17 skips the extra bytes.
   /// </summary>
   public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
      int __currentIndex = __index;
      int __structSize = 0;
      bool __goodWire = true;

      if (__goodWire && (__currentIndex + 4 <= __indexLimit)) {
         // get the size of the MSRPListenerInfo instance
         __structSize = ((__wireBytes[__currentIndex++] << 24) +
         (__wireBytes[__currentIndex++] << 16) +
         (__wireBytes[__currentIndex++] << 8) +
         (__wireBytes[__currentIndex++]));

         // Rejects sizes of 4 or less, negative sizes from a first byte of 0x80 or more, and sizes
         // that run past __indexLimit.
         if ((__structSize <= 4) || (__index + __structSize > __indexLimit)) {
            __goodWire = false;
         } else {
            // the structure had better fit in the wire bytes
            __indexLimit = __index + __structSize;

            if (__currentIndex >= __indexLimit) {
               __goodWire = (__currentIndex == __indexLimit);
            } else {
               this.listenerPort = (byte)(__wireBytes[__currentIndex++]);
               // Example: a declared size of 5 reads only the port and succeeds, while a size of 7
               // leaves 2 bytes after the port, too few for the state, and fails.
               if (__currentIndex + 4 > __indexLimit) {
                  __goodWire = (__currentIndex == __indexLimit);
               } else {
                  // The 32-bit value is cast straight to the enum, so numbers without a named
                  // member are accepted as they are.
                  this.listenerState = (MSRPListenerState)((__wireBytes[__currentIndex++] << 24) +
                     (__wireBytes[__currentIndex++] << 16) +
                     (__wireBytes[__currentIndex++] << 8) +
                     (__wireBytes[__currentIndex++]));
                  if (__currentIndex + 4 > __indexLimit) {
                     __goodWire = (__currentIndex == __indexLimit);
                  } else {
                     // Any nonzero byte among the four gives true, so both 00 00 00 01 and 01 00
                     // 00 00 decode as allocated.
                     this.allocatedOnPort = ((__wireBytes[__currentIndex++] |
                     __wireBytes[__currentIndex++] |
                     __wireBytes[__currentIndex++] |
                     __wireBytes[__currentIndex++]) != 0) ? true : false;
                     if (__currentIndex + 4 > __indexLimit) {
                        __goodWire = (__currentIndex == __indexLimit);
                     } else {
                        this.streamAgeSeconds = (uint)((__wireBytes[__currentIndex++] << 24) +
                           (__wireBytes[__currentIndex++] << 16) +
                           (__wireBytes[__currentIndex++] << 8) +
                           (__wireBytes[__currentIndex++]));
                     }
                  }
               }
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

   public byte[] PackWireBytes() {
      int __structSize = this.WireByteSize;
      byte[] __destination = new byte[__structSize];
      int __index = 0;

      this.PackWireBytes(__destination, ref __index, __structSize);

      return __destination;
   }

   public void PackWireBytes(byte[] __destination, ref int __index) {
      this.PackWireBytes(__destination, ref __index, WireByteSize);
   }

   /// <summary>
   /// Writes the port, the state as a big-endian int, the flag as a 4-byte big-endian 0 or 1, and
   /// the age big-endian, matching the order UnpackWireBytes reads.
   /// </summary>
   private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
      // pack the wire size
      __destination[__index++] = (byte)((__structSize & 0xff000000) >> 24);
      __destination[__index++] = (byte)((__structSize & 0x00ff0000) >> 16);
      __destination[__index++] = (byte)((__structSize & 0x0000ff00) >> 8);
      __destination[__index++] = (byte)(__structSize & 0x000000ff);

      __destination[__index++] = (byte)this.listenerPort;
      __destination[__index++] = (byte)(((int)this.listenerState & 0xff000000) >> 24);
      __destination[__index++] = (byte)(((int)this.listenerState & 0x00ff0000) >> 16);
      __destination[__index++] = (byte)(((int)this.listenerState & 0x0000ff00) >> 8);
      __destination[__index++] = (byte)((int)this.listenerState & 0x000000ff);
      __destination[__index++] = 0;
      __destination[__index++] = 0;
      __destination[__index++] = 0;
      __destination[__index++] = (byte)(this.allocatedOnPort ? 1 : 0);
      __destination[__index++] = (byte)((this.streamAgeSeconds & 0xff000000) >> 24);
      __destination[__index++] = (byte)((this.streamAgeSeconds & 0x00ff0000) >> 16);
      __destination[__index++] = (byte)((this.streamAgeSeconds & 0x0000ff00) >> 8);
      __destination[__index++] = (byte)(this.streamAgeSeconds & 0x000000ff);
   }

   /// <summary>
   /// The state is written as its enum name; a value with no name becomes its number as a string,
   /// which Enum.Parse in FromJson also accepts.
   /// </summary>
   public JsonNode ToJson() {
      return new JsonObject {
         ["listenerPort"] = (JsonNode)listenerPort,
         ["listenerState"] = (JsonNode)listenerState.ToString(),
         ["allocatedOnPort"] = (JsonNode)allocatedOnPort,
         ["streamAgeSeconds"] = (JsonNode)streamAgeSeconds
      };
   }

   public void FromJson(JsonNode jvalue) {
      // Only the port falls back to its current value when the key is missing or null. A missing
      // state, flag or age makes the conversion or Enum.Parse throw, and so does an unknown state
      // name.
      listenerPort = (byte?)jvalue["listenerPort"] ?? listenerPort;
      listenerState = (MSRPListenerState)Enum.Parse(typeof(MSRPListenerState), (jvalue["listenerState"]).ToString());
      allocatedOnPort = (bool)jvalue["allocatedOnPort"];
      streamAgeSeconds = (uint)jvalue["streamAgeSeconds"];
   }

   /// <summary>
   /// Compares all four fields; null gives false, and a non-null argument of another type makes the
   /// cast throw InvalidCastException.
   /// </summary>
   public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
      if (__otherObj == null) {
         return false;
      }

      var __other = (MSRPListenerInfo)__otherObj;

      if (this.listenerPort != __other.listenerPort) {
         return false;
      }
      if (this.listenerState != __other.listenerState) {
         return false;
      }
      if (this.allocatedOnPort != __other.allocatedOnPort) {
         return false;
      }
      if (this.streamAgeSeconds != __other.streamAgeSeconds) {
         return false;
      }
      return true;
   }
}
