/*
 * Holds an ordered list of per-channel indicator records and converts it to and from a
 * variable-length wire record and a JSON object whose perChannelIndicators key holds an array. The
 * wire record is a 4-byte big-endian total length, then a 4-byte big-endian item count, then each
 * item's own 12-byte record. Private helpers pack, unpack, convert and compare the list on behalf
 * of the matching public methods. Decoding, from wire or JSON, appends to the list already held
 * rather than replacing it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2;
namespace Welvitec.CmdPipe.BOA2.AmpInterface
{
   public sealed class FailoverIndicatorsType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
   {
      /// <summary>
      /// Only the reference is readonly. Callers add and remove items through PerChannelIndicators,
      /// and WireByteSize follows its Count.
      /// </summary>
      private readonly List<FailoverChannelIndicatorsType> perChannelIndicators;

      public FailoverIndicatorsType()
      {
         this.perChannelIndicators = new List<FailoverChannelIndicatorsType>();
      }
      public List<FailoverChannelIndicatorsType> PerChannelIndicators
      {
         get { return this.perChannelIndicators; }
      }
      public int WireByteSize
      {
         // The size is the 4-byte header, plus the 4-byte count, plus 12 bytes per item. For
         // example, 3 channels give 4 + (4 + 36) = 44 bytes.
         get { return 4 + (4 + (this.perChannelIndicators.Count) * 12); }
      }
      public Boolean SizeIsConstant
      {
         // False because the size grows with the number of channels.
         get { return false; }
      }
      public Type ValueType()
      {
         return typeof(FailoverIndicatorsType);
      }
      public object AsValue()
      {
         return this;
      }
      public Boolean UnpackWireBytes(byte[] __wireBytes)
      {
         var __index = 0;
         return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
      }
      /// <summary>
      /// Checks the length header the same way the fixed records do, narrows the limit to this
      /// record, then passes the count and items to __UnpackHelper1. On success, __index moves past
      /// the declared length.
      /// </summary>
      public Boolean UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
      {
         var __currentIndex = __index;
         int __structSize = 0;

         var __status = (__currentIndex + 4 <= __indexLimit);
         if (__status)
         {
            __structSize = (int)__wireBytes[__currentIndex + 0] << 24 | (int)__wireBytes[__currentIndex + 1] << 16 | (int)__wireBytes[__currentIndex + 2] << 8 | (int)__wireBytes[__currentIndex + 3] << 0;
            __currentIndex = __currentIndex + 4;
            var __status1 = __status;
            var __status2 = __status && __structSize > 4;
            __status = __status1 && __status2;
            if (__status)
            {
               if (__index + __structSize > __indexLimit)
               {
                  __status = false;
               }
               else
               {
                  // Items are decoded against this narrowed limit, so no item can extend past this
                  // record's end.
                  __indexLimit = __index + __structSize;
                  if (__currentIndex == __indexLimit)
                  {
                     __status = true;
                  }
                  else if (!this.__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, this.perChannelIndicators))
                  {
                     __status = false;
                  }
               }
            }
         }
         if (__status)
         {
            __index = __index + __structSize;
         }
         return __status;
      }
      public byte[] PackWireBytes()
      {
         var __size = this.WireByteSize;
         byte[] __destination = new byte[__size];
         var __index = 0;
         this.PackWireBytes(__destination, ref __index, __size);
         return __destination;
      }

      /// <summary>
      /// Writes WireByteSize bytes at __index. The destination must already have room for the whole
      /// list.
      /// </summary>
      public void PackWireBytes(byte[] __destination, ref int __index)
      {
         this.PackWireBytes(__destination, ref __index, this.WireByteSize);
      }

      /// <summary>
      /// Writes the total length, then __PackHelper1 adds the count and the items.
      /// </summary>
      private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
      {
         __destination[__index++] = (byte)(__structSize >> 24);
         __destination[__index++] = (byte)(__structSize >> 16);
         __destination[__index++] = (byte)(__structSize >> 8);
         __destination[__index++] = (byte)(__structSize >> 0);
         this.__PackHelper1(this.perChannelIndicators, __destination, ref __index);
      }
      public JsonNode ToJson()
      {
         JsonNode __json = new JsonObject();
         __json["perChannelIndicators"] = this.__ToJsonHelper1(this.perChannelIndicators);
         return __json;
      }
      /// <summary>
      /// Appends one item per array element to the current list. The key must hold a JSON array for
      /// the cast in __FromJsonHelper1.
      /// </summary>
      public void FromJson(JsonNode jvalue)
      {
         this.__FromJsonHelper1(jvalue["perChannelIndicators"], this.perChannelIndicators);
      }
      private System.Text.Json.Nodes.JsonNode __ToJsonHelper1(List<FailoverChannelIndicatorsType> __member)
      {
         JsonArray __jsonArr = new JsonArray();
         foreach (var item in __member)
         {
            __jsonArr.Add(item.ToJson());
         }
         return __jsonArr;
      }

      private void __FromJsonHelper1(System.Text.Json.Nodes.JsonNode jvalue, List<FailoverChannelIndicatorsType> __l)
      {
         foreach (var jitem in (JsonArray)jvalue)
         {
            var new_item = new FailoverChannelIndicatorsType();
            new_item.FromJson(jitem);
            __l.Add(new_item);
         }
      }
      /// <summary>
      /// Returns false for null. Otherwise the argument is cast to this class, and the two lists
      /// are compared item by item in order.
      /// </summary>
      public Boolean ValueEquals(IBAWireStructMarshalingClass __otherObj)
      {
         var __status = (__otherObj != null);
         if (!__status) return false;
         {
            var __typedOther = (FailoverIndicatorsType)__otherObj;
            if (!this.__CompareHelper1(this.perChannelIndicators, __typedOther.perChannelIndicators))
            {
               return false;
            }
            return true;
         }
      }
      /// <summary>
      /// Returns false if the 4-byte count does not fit or any item fails to decode. Each item must
      /// start before the limit and is read by its own UnpackWireBytes, which moves __currentIndex
      /// by that item's declared length. Items decoded before a failure stay in the list.
      /// </summary>
      private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<FailoverChannelIndicatorsType> __sequenceList)
      {
         var __status = true;
         if (__currentIndex + 4 <= __indexLimit)
         {
            // The count is read unsigned, so a first byte of 0x80 or more gives a large count
            // rather than a negative one. The loop then stops at the first item that has no bytes
            // left.
            var __psNumItems = (UInt32)__wireBytes[__currentIndex + 0] << 24 | (UInt32)__wireBytes[__currentIndex + 1] << 16 | (UInt32)__wireBytes[__currentIndex + 2] << 8 | (UInt32)__wireBytes[__currentIndex + 3];
            __currentIndex = __currentIndex + 4;
            for (int __items = 0; __items < __psNumItems; __items++)
            {
               var __BTestVar1 = new FailoverChannelIndicatorsType();
               // Reaching the record end while the count still expects more items is a failure,
               // not an empty item.
               if (__currentIndex == __indexLimit)
               {
                  return false;
               }
               if (!__BTestVar1.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
               {
                  return false;
               }
               __sequenceList.Add(__BTestVar1);
            }
            return __status;
         }
         return false;
      }

      /// <summary>
      /// The count goes out big-endian. Each item then packs its own 12-byte record, including its
      /// own length header.
      /// </summary>
      private void __PackHelper1(List<FailoverChannelIndicatorsType> __member, byte[] __destination, ref int __index)
      {
         var __cnt = __member.Count;
         __destination[__index++] = (byte)(__cnt >> 24);
         __destination[__index++] = (byte)(__cnt >> 16);
         __destination[__index++] = (byte)(__cnt >> 8);
         __destination[__index++] = (byte)(__cnt >> 0);
         foreach (FailoverChannelIndicatorsType __t1 in __member)
         {
            __t1.PackWireBytes(__destination, ref __index);
         }
      }

      /// <summary>
      /// The lists are equal only when both have the same length and each pair, taken in order,
      /// passes ValueEquals. The final MoveNext check catches a second sequence that is longer than
      /// the first. The finally block disposes both enumerators on every return path.
      /// </summary>
      private bool __CompareHelper1(IEnumerable<FailoverChannelIndicatorsType> __item1, IEnumerable<FailoverChannelIndicatorsType> __item2)
      {
         var __e1 = __item1.GetEnumerator();
         var __e2 = __item2.GetEnumerator();
         try
         {
            while (__e1.MoveNext())
            {
               if (!__e2.MoveNext())
               {
                  return false;
               }
               if (!__e1.Current.ValueEquals(__e2.Current))
               {
                  return false;
               }
            }
            return !(__e2.MoveNext());
         }
         finally
         {
            __e1.Dispose();
            __e2.Dispose();
         }
      }
   }
}
