/*
 * THIS CODE IS GENERATED - DO NOT MODIFY BY HAND
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.RemoteDevice;
using Welvitec.CmdPipe.BOA2.SerialPort;

///////////////////////////////////////////////////////////////////////////////
// generated production plant code
///////////////////////////////////////////////////////////////////////////////
namespace Welvitec.CmdPipe.BOA2.LogicExpander
{
   /// <summary>
   /// Defines the  class for the LogicExpander BOA plugin.
   /// </summary>
   public sealed class PersistentData : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
   {
      /// <summary>
      /// A nested struct that packs with its own size header, inside this struct's body. It is
      /// readonly, so decoding and FromJson fill it in place.
      /// </summary>
      private readonly RemoteDevice.PersistentData commonData;
      private BaudRate baudRate;
      /// <summary>
      /// Each list goes on the wire as a 4-byte count followed by one big-endian uint per element.
      /// </summary>
      private readonly List<uint> minLevels;
      private readonly List<uint> maxLevels;

      public PersistentData()
      {
         commonData = new RemoteDevice.PersistentData();
         baudRate = BaudRate.INVALID_BAUDRATE;
         minLevels = new List<uint>();
         maxLevels = new List<uint>();
      }

      public RemoteDevice.PersistentData CommonData
      {
         get { return commonData; }
      }
      public BaudRate BaudRate
      {
         get { return baudRate; }
         set { baudRate = value; }
      }
      public List<uint> MinLevels
      {
         get { return minLevels; }
      }
      public List<uint> MaxLevels
      {
         get { return maxLevels; }
      }
      public int WireByteSize
      {
         get
         {
            // The 8 covers this struct's size header plus baudRate. Each list adds a 4-byte count
            // plus 4 bytes per item. For example, two minLevels and three maxLevels give 8 +
            // commonData.WireByteSize + 12 + 16.
            return 8 + commonData.WireByteSize + (4 + (minLevels.Count * 4)) + (4 + (maxLevels.Count * 4));
         }
      }
      public bool SizeIsConstant { get { return false; } }

      public Type ValueType() { return typeof(PersistentData); }
      public object AsValue() { return this; }

      public bool UnpackWireBytes(byte[] __wireBytes)
      {
         int __index = 0;
         return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
      }

      /// <summary>
      /// Decodes the fields in order: commonData, baudRate, minLevels, then maxLevels. Each one is
      /// read only if the struct's declared size reaches it, and __index advances by that size only
      /// on success.
      /// </summary>
      public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
      {
         int __currentIndex = __index;
         int __structSize = 0;
         bool __status = __currentIndex + 4 <= __indexLimit;
         if (__status)
         {
            __structSize = __wireBytes[__currentIndex + 0] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3];
            __currentIndex += 4;
            // Negative sizes, sizes with no body, and sizes past the caller's limit all fail
            // before any field is touched.
            if (__structSize <= 4 || __index + __structSize > __indexLimit)
            {
               __status = false;
            }
            else
            {
               // From here on, the nested struct and both list helpers are bounded by this
               // struct's end, not the caller's limit.
               __indexLimit = __index + __structSize;
               // A body that ends right after the header succeeds with nothing decoded. Otherwise
               // commonData must decode fully, and it moves __currentIndex past itself.
               if (__currentIndex == __indexLimit)
               {
                  __status = true;
               }
               else if (!commonData.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
               {
                  __status = false;
               }
               else if (__currentIndex + 4 > __indexLimit)
               {
                  // After commonData the struct may end exactly, but a partial baudRate field is
                  // rejected.
                  __status = __currentIndex == __indexLimit;
               }
               else
               {
                  // Cast to the enum without checking that the value is a defined member.
                  baudRate = (BaudRate)(__wireBytes[__currentIndex + 0] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]);
                  __currentIndex += 4;
                  // Each list is optional only at a boundary. Once a list starts, its count and
                  // all its elements must fit, or the whole unpack fails.
                  if (__currentIndex == __indexLimit)
                  {
                     __status = true;
                  }
                  else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, minLevels))
                  {
                     __status = false;
                  }
                  else if (__currentIndex == __indexLimit)
                  {
                     __status = true;
                  }
                  else if (!__UnpackHelper2(__wireBytes, ref __currentIndex, __indexLimit, maxLevels))
                  {
                     __status = false;
                  }
               }
            }
         }
         // The advance uses the declared size, so bytes after maxLevels inside the struct are
         // skipped.
         if (__status)
            __index += __structSize;
         return __status;
      }
      public byte[] PackWireBytes()
      {
         int __structSize = this.WireByteSize;
         byte[] __destination = new byte[__structSize];
         int __index = 0;
         PackWireBytes(__destination, ref __index, __structSize);
         return __destination;
      }

      public void PackWireBytes(byte[] __destination, ref int __index)
      {
         PackWireBytes(__destination, ref __index, this.WireByteSize);
      }

      /// <summary>
      /// The caller must have WireByteSize bytes free from __index. The nested PackWireBytes writes
      /// commonData's own header and advances __index past it.
      /// </summary>
      private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
      {
         __destination[__index++] = (byte)((__structSize >> 24) & 0xFF);
         __destination[__index++] = (byte)((__structSize >> 16) & 0xFF);
         __destination[__index++] = (byte)((__structSize >> 8) & 0xFF);
         __destination[__index++] = (byte)(__structSize & 0xFF);
         commonData.PackWireBytes(__destination, ref __index);
         __destination[__index++] = (byte)(((int)baudRate >> 24) & 0xFF);
         __destination[__index++] = (byte)(((int)baudRate >> 16) & 0xFF);
         __destination[__index++] = (byte)(((int)baudRate >> 8) & 0xFF);
         __destination[__index++] = (byte)((int)baudRate);
         __PackHelper1(minLevels, __destination, ref __index);
         __PackHelper2(maxLevels, __destination, ref __index);
      }

      public JsonNode ToJson()
      {
         // The baud rate is stored by enum name, and the lists are stored as JSON arrays of
         // numbers.
         return new JsonObject { { "commonData", commonData.ToJson() }, { "baudRate", baudRate.ToString() }, { "minLevels", __ToJsonHelper1(minLevels) }, { "maxLevels", __ToJsonHelper2(maxLevels) } };
      }

      public void FromJson(JsonNode jvalue)
      {
         commonData.FromJson(jvalue["commonData"]);
         // Enum.Parse throws ArgumentException for a name it does not recognise.
         baudRate = (BaudRate)Enum.Parse(typeof(BaudRate), jvalue["baudRate"].ToString());
         __FromJsonHelper1(jvalue["minLevels"], minLevels);
         __FromJsonHelper2(jvalue["maxLevels"], maxLevels);
      }
      private JsonNode __ToJsonHelper1(List<uint> __member)
      {
         JsonArray __jarray = new JsonArray();
         foreach (var __listItem in __member)
         {
            __jarray.Add(__listItem);
         }
         return __jarray;
      }
      private JsonNode __ToJsonHelper2(List<uint> __member)
      {
         JsonArray __jarray = new JsonArray();
         foreach (var __listItem in __member)
         {
            __jarray.Add(__listItem);
         }
         return __jarray;
      }

      /// <summary>
      /// The cast throws if the node is not a JSON array, and each element must convert to uint.
      /// </summary>
      private void __FromJsonHelper1(JsonNode jvalue, List<uint> __l)
      {
         foreach (var __m in (JsonArray)jvalue)
         {
            __l.Add((uint)__m);
         }
      }
      private void __FromJsonHelper2(JsonNode jvalue, List<uint> __l)
      {
         foreach (var __m in (JsonArray)jvalue)
         {
            __l.Add((uint)__m);
         }
      }
      public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
      {
         if(__otherObj == null) return false;
         PersistentData __structOther = (PersistentData)__otherObj;
         // commonData is compared by its own ValueEquals. The lists are compared element by
         // element, in order.
         if (!this.commonData.ValueEquals(__structOther.commonData)) return false;
         if (this.baudRate != __structOther.baudRate) return false;
         if (!__CompareHelper1(this.minLevels, __structOther.minLevels)) return false; 
         if (!__CompareHelper2(this.maxLevels, __structOther.maxLevels)) return false; 
         return true;
      }
      /// <summary>
      /// Reads a big-endian count, then that many uints, checking before each one that 4 bytes
      /// remain. Elements are added as they are read, so for a count of 3 with 8 bytes left, two
      /// are added before false is returned.
      /// </summary>
      private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<uint> __sequenceList)
      {
         if (__currentIndex +4 > __indexLimit)
         {
            return false;
         }
         uint __length = (uint)__wireBytes[__currentIndex + 0] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 | (uint)__wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3];
         __currentIndex += 4;
         // The long comparison lets a count above int.MaxValue loop without overflow. Such a loop
         // still ends at the byte-limit check.
         for (int __i = 0; __i < (long)__length; __i++)
         {
            if (__currentIndex +4 > __indexLimit)
            {
               return false;
            }
            var __listElement = (uint)__wireBytes[__currentIndex + 0] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 | (uint)__wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3];
            __currentIndex += 4;
            __sequenceList.Add(__listElement);
         }
         return true;
      }
      /// <summary>
      /// The same decoding as __UnpackHelper1, used for maxLevels.
      /// </summary>
      private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<uint> __sequenceList)
      {
         if (__currentIndex +4 > __indexLimit)
         {
            return false;
         }
         uint __length = (uint)__wireBytes[__currentIndex + 0] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 | (uint)__wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3];
         __currentIndex += 4;
         for (int __i = 0; __i < (long)__length; __i++)
         {
            if (__currentIndex +4 > __indexLimit)
            {
               return false;
            }
            var __listElement = (uint)__wireBytes[__currentIndex + 0] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 | (uint)__wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3];
            __currentIndex += 4;
            __sequenceList.Add(__listElement);
         }
         return true;
      }
      /// <summary>
      /// Writes the list count, then each element big-endian. This matches the per-list term in
      /// WireByteSize and the read in __UnpackHelper1.
      /// </summary>
      private void __PackHelper1(List<uint> __member, byte[] __destination, ref int __index)
      {
         int __length = __member.Count;
         __destination[__index++] = (byte)((__length >> 24) & 0xFF);
         __destination[__index++] = (byte)((__length >> 16) & 0xFF);
         __destination[__index++] = (byte)((__length >> 8) & 0xFF);
         __destination[__index++] = (byte)(__length & 0xFF);
         foreach (var __listItem in __member)
         {
            __destination[__index++] = (byte)((__listItem >> 24) & 0xFF);
            __destination[__index++] = (byte)((__listItem >> 16) & 0xFF);
            __destination[__index++] = (byte)((__listItem >> 8) & 0xFF);
            __destination[__index++] = (byte)(__listItem & 0xFF);
         }
      }
      private void __PackHelper2(List<uint> __member, byte[] __destination, ref int __index)
      {
         int __length = __member.Count;
         __destination[__index++] = (byte)((__length >> 24) & 0xFF);
         __destination[__index++] = (byte)((__length >> 16) & 0xFF);
         __destination[__index++] = (byte)((__length >> 8) & 0xFF);
         __destination[__index++] = (byte)(__length & 0xFF);
         foreach (var __listItem in __member)
         {
            __destination[__index++] = (byte)((__listItem >> 24) & 0xFF);
            __destination[__index++] = (byte)((__listItem >> 16) & 0xFF);
            __destination[__index++] = (byte)((__listItem >> 8) & 0xFF);
            __destination[__index++] = (byte)(__listItem & 0xFF);
         }
      }
      /// <summary>
      /// Order matters and lengths must match: [1,2] against [1,2,3] runs out on the first
      /// sequence, and the final MoveNext on the second finds 3, so the result is false.
      /// </summary>
      private bool __CompareHelper1(IEnumerable<uint> __item1, IEnumerable<uint> __item2)
      {
         using (var __m = __item1.GetEnumerator())
         using (var __n = __item2.GetEnumerator())
         {
            while (__m.MoveNext())
            {
               if (!__n.MoveNext()) return false; // sequences are of a different length
               if (__m.Current != __n.Current) return false; 
            }
            return !__n.MoveNext();            
         }
      }
      private bool __CompareHelper2(IEnumerable<uint> __item1, IEnumerable<uint> __item2)
      {
         using (var __m = __item1.GetEnumerator())
         using (var __n = __item2.GetEnumerator())
         {
            while (__m.MoveNext())
            {
               if (!__n.MoveNext()) return false; // sequences are of a different length
               if (__m.Current != __n.Current) return false; 
            }
            return !__n.MoveNext();            
         }
      }

   }
}
