/*
 * Groups a stream ID, one talker record and a variable-length list of listener records, and moves
 * them between a length-prefixed binary form, JSON and value comparison. The wire form is a 4-byte
 * big-endian total size, then the stream ID and talker record, each packed by its own type, then a
 * 4-byte listener count followed by that many MSRPListenerInfo structures. Unpacking walks the
 * same order inside the window set by the declared size and may end early at a member boundary.
 * Packing writes the size from WireByteSize and then delegates to each member in turn.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.WelvitecSwitchSharedTypes;

public sealed class MSRPInfo : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {

   /// <summary>
   /// Readonly and built in the constructor, so unpacking and FromJson fill this object in place
   /// rather than replacing it.
   /// </summary>
   private readonly StreamIDType streamID;

   private readonly MSRPTalkerInfo talkerInfo;

   /// <summary>
   /// Never replaced: both unpacking and FromJson append to it without clearing, so reusing an
   /// instance adds to the entries already present.
   /// </summary>
   private readonly List<MSRPListenerInfo> listenerInfoList;

   public MSRPInfo() {
      streamID = new StreamIDType();
      talkerInfo = new MSRPTalkerInfo();
      listenerInfoList = new List<MSRPListenerInfo>();
   }

   public StreamIDType StreamID { get { return streamID; } }
   public MSRPTalkerInfo TalkerInfo { get { return talkerInfo; } }
   /// <summary>
   /// Returns the live list; adding or removing entries changes WireByteSize and what gets packed.
   /// </summary>
   public List<MSRPListenerInfo> ListenerInfoList { get { return listenerInfoList; } }

   /// <summary>
   /// Counts 4 header bytes, 12 for the stream ID, the talker's own size, 4 for the listener count
   /// and 17 per listener, the same as MSRPListenerInfo.WireByteSize. Example: a 20-byte talker and
   /// 2 listeners give 4+12+20+4+34 = 74. PackWireBytes allocates exactly this many bytes, so the
   /// sum must match what it writes.
   /// </summary>
   public int WireByteSize {
      get {
         return 4 + 12 + talkerInfo.WireByteSize + (4 + (listenerInfoList.Count *
            (4 + 8 + 1 + 4))); // one instance of ListenerInfo
      }
   }

   public bool SizeIsConstant { get { return false; } }

   public Type ValueType() { return typeof(MSRPInfo); }
   public object AsValue() { return this; }

   public bool UnpackWireBytes(byte[] __wireBytes) {
      int __currentIndex = 0;
      return this.UnpackWireBytes(__wireBytes, ref __currentIndex, __wireBytes.Length);
   }

   /// <summary>
   /// Reaching the narrowed limit exactly at a boundary between members counts as success and
   /// leaves the later members as they were. Example: a size that covers only the header and stream
   /// ID leaves the talker and list untouched. __index advances by the declared size only on
   /// success.
   /// </summary>
   public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
      int __currentIndex = __index;
      int __structSize = 0;
      bool __goodWire = true;

      if (__goodWire && (__currentIndex + 4 <= __indexLimit)) {
         // get the size of the MSRPInfo instance
         __structSize = ((__wireBytes[__currentIndex++] << 24) +
         (__wireBytes[__currentIndex++] << 16) +
         (__wireBytes[__currentIndex++] << 8) +
         (__wireBytes[__currentIndex++]));

         // Sizes of 4 or less, negative sizes from a first byte of 0x80 or more, and sizes that
         // run past __indexLimit are all rejected.
         if ((__structSize <= 4) || (__index + __structSize > __indexLimit)) {
            __goodWire = false;
         } else {
            // the structure had better fit in the wire bytes
            __indexLimit = __index + __structSize;

            if (__currentIndex == __indexLimit) {
               __goodWire = true;
            } else if (!this.streamID.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) {
               __goodWire = false;
            } else if (__currentIndex == __indexLimit) {
               __goodWire = true;
            } else if (!this.talkerInfo.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) {
               __goodWire = false;
            } else if (__currentIndex == __indexLimit) {
               __goodWire = true;
            } else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, this.listenerInfoList)) {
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

   public byte[] PackWireBytes() {
      int __structSize = WireByteSize;
      byte[] __destination = new byte[__structSize];
      int __index = 0;
      this.PackWireBytes(__destination, ref __index, __structSize);
      return __destination;
   }

   public void PackWireBytes(byte[] __destination, ref int __index) {
      this.PackWireBytes(__destination, ref __index, WireByteSize);
   }

   /// <summary>
   /// The members must be written in the same order that UnpackWireBytes reads them: stream ID,
   /// talker, then the counted list.
   /// </summary>
   private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
      // pack the wire size
      __destination[__index++] = (byte)((__structSize & 0xff000000) >> 24);
      __destination[__index++] = (byte)((__structSize & 0x00ff0000) >> 16);
      __destination[__index++] = (byte)((__structSize & 0x0000ff00) >> 8);
      __destination[__index++] = (byte)(__structSize & 0x000000ff);

      this.streamID.PackWireBytes(__destination, ref __index);
      this.talkerInfo.PackWireBytes(__destination, ref __index);
      __PackHelper1(this.listenerInfoList, __destination, ref __index);
   }

   public JsonNode ToJson() {
      return new JsonObject {
         ["streamID"] = streamID.ToJson(),
         ["talkerInfo"] = talkerInfo.ToJson(),
         ["listenerInfoList"] = __ToJsonHelper1(listenerInfoList)
      };
   }

   /// <summary>
   /// The listener entries are appended to the list. A missing listenerInfoList key gives a null
   /// node, and the loop over it then throws.
   /// </summary>
   public void FromJson(JsonNode jvalue) {
      this.streamID.FromJson(jvalue["streamID"]);
      this.talkerInfo.FromJson(jvalue["talkerInfo"]);
      __FromJsonHelper1(jvalue["listenerInfoList"], listenerInfoList);
   }

   /// <summary>
   /// The list becomes a JSON array with one object per listener, in list order.
   /// </summary>
   private JsonNode __ToJsonHelper1(List<MSRPListenerInfo> __member) {
      var jlist = new JsonArray();

      foreach (MSRPListenerInfo __item1 in __member) {
         jlist.Add(__item1.ToJson());
      }

      return jlist;
   }

   /// <summary>
   /// The node is cast to JsonArray, so any other kind of node throws InvalidCastException. Each
   /// element is parsed into a new MSRPListenerInfo before being added.
   /// </summary>
   private void __FromJsonHelper1(JsonNode jvalue, List<MSRPListenerInfo> __l) {
      foreach (JsonNode __item1 in (JsonArray)jvalue) {
         var __item2 = new MSRPListenerInfo();
         __item2.FromJson(__item1);
         __l.Add(__item2);
      }
   }

   /// <summary>
   /// Compares the stream ID, then the talker, then the listener list, and stops at the first
   /// mismatch; a non-null argument of another type makes the cast throw.
   /// </summary>
   public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
      if (__otherObj == null) {
         return false;
      }

      var __other = (MSRPInfo)__otherObj;

      if (!streamID.ValueEquals(__other.streamID)) {
         return false;
      }
      if (!talkerInfo.ValueEquals(__other.talkerInfo)) {
         return false;
      }
      if (!__CompareHelper1(this.listenerInfoList, __other.listenerInfoList)) {
         return false;
      }
      return true;
   }

   /// <summary>
   /// Reads a big-endian unsigned count, then that many listener structures, each with its own size
   /// header. A count of 0 succeeds without reading further, and fewer than 4 bytes for the count
   /// fails. Elements are added only after they unpack fully, but those added before a failure stay
   /// in the list.
   /// </summary>
   private bool __UnpackHelper1(
      byte[] __wireBytes,
      ref int __currentIndex,
      int __indexLimit,
      List<MSRPListenerInfo> __sequenceList) {
      bool __goodWire1 = true;
      if ((__currentIndex + 4) <= __indexLimit) {
         uint __sequenceSize1 = (((uint)__wireBytes[__currentIndex++] << 24) +
         ((uint)__wireBytes[__currentIndex++] << 16) +
         ((uint)__wireBytes[__currentIndex++] << 8) + ((uint)__wireBytes[__currentIndex++]));

         // Widening to long lets counts above int.MaxValue be compared without a cast overflow;
         // such counts fail once the bytes run out.
         for (int __element1 = 0; __element1 < (long)__sequenceSize1; ++__element1) {
            var __e1 = new MSRPListenerInfo();
            // An element that would start exactly at the limit fails, so a count larger than the
            // elements present is rejected. Example: a count of 3 with only two elements fails.
            if (__currentIndex == __indexLimit) {
               return false;
            }
            if (!__e1.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) {
               return false;
            }
            __sequenceList.Add(__e1);
         }
         return __goodWire1;
      }
      return false;
   }

   /// <summary>
   /// Writes the count big-endian in 4 bytes, then each listener with its own header, taking 17
   /// bytes per listener.
   /// </summary>
   private void __PackHelper1(List<MSRPListenerInfo> __member, byte[] __destination, ref int __index) {
      int __seqSize = __member.Count;

      __destination[__index++] = (byte)((__seqSize & 0xff000000) >> 24);
      __destination[__index++] = (byte)((__seqSize & 0x00ff0000) >> 16);
      __destination[__index++] = (byte)((__seqSize & 0x0000ff00) >> 8);
      __destination[__index++] = (byte)(__seqSize & 0x000000ff);

      foreach (MSRPListenerInfo onev in __member) {
         onev.PackWireBytes(__destination, ref __index);
      }
   }

   /// <summary>
   /// Walks both sequences in step, so order matters and lengths must match. Example: [a, b]
   /// against [a] fails when the second enumerator runs out, and [a] against [a, b] fails at the
   /// final MoveNext.
   /// </summary>
   private bool __CompareHelper1(IEnumerable<MSRPListenerInfo> __item1, IEnumerable<MSRPListenerInfo> __item2) {
      using var __e1 = __item1.GetEnumerator();
      using var __e2 = __item2.GetEnumerator();

      while (__e1.MoveNext()) {
         if (!__e2.MoveNext()) {
            return false;           // more items in item1
         }

         if (!__e1.Current.ValueEquals(__e2.Current)) {
            return false;           // item mismatch
         }
      }
      return !__e2.MoveNext();      // if more items in item2, then it doesn't match
   }
}
