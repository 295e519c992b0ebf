/*
 * Holds the configuration of a block and carries it both as a length-prefixed big-endian wire
 * struct and as JSON. The wire layout is a 4-byte total size, then the header, the card
 * configuration and the address, each packed by its own type, then a 4-byte count followed by the
 * logic source entries. Packing writes the members in that order, and unpacking reads them back in
 * the same order within the bounds set by the size prefix, so the two must be changed together.
 * The JSON form carries every member except the header, while value equality compares all four
 * members, with the list compared in order.
 */
using System;
using System.Text.Json.Nodes;
using System.Security.Cryptography;
using Welvitec.CmdPipe.BOA2.VoIPControlStatusInterface;
using Welvitec.CmdPipe.BOA2.VoIPCommon;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.BOA;
using Welvitec.CmdPipe.BOA2.Logic;
namespace Welvitec.CmdPipe.BOA2.VoIPControlStatusInterface
{
   /// <summary>
   /// This structure is used for setting the configuration of a block.
   ///
   /// see related class CardConfiguration
   /// see related class ConfigHeader
   /// see related class Address
   /// </summary>
   public sealed  class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass, IBALogicConnectionConsumer
   {
      /// <summary>
      /// Members are created once in the constructor and never replaced. Unpacking and JSON loading
      /// fill these instances in place, so references handed out by the getters stay valid.
      /// </summary>
      private readonly Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader hdr;
      private readonly Welvitec.CmdPipe.BOA2.VoIPCommon.CardConfiguration cardConfig;
      private readonly Welvitec.CmdPipe.BOA2.BOA.Address addr;
      /// <summary>
      /// Unpacking and FromJson add to this list rather than replacing what it already holds.
      /// </summary>
      private readonly System.Collections.Generic.List<Welvitec.CmdPipe.BOA2.Logic.LogicSource> logicInputs;
      public Configuration() 
      {
         hdr = new Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader();
         cardConfig = new Welvitec.CmdPipe.BOA2.VoIPCommon.CardConfiguration();
         addr = new Welvitec.CmdPipe.BOA2.BOA.Address();
         logicInputs = new();
      }

      /// <summary>
      /// The following fields control the assignment of block resources and memory space. Normally they are left unchanged and are written to a block for information.
      /// </summary>
      public Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader Hdr
      {
         get
         {
            return hdr;
         }
      }

      public Welvitec.CmdPipe.BOA2.VoIPCommon.CardConfiguration CardConfig
      {
         get
         {
            return cardConfig;
         }
      }

      public Welvitec.CmdPipe.BOA2.BOA.Address Addr
      {
         get
         {
            return addr;
         }
      }

      /// <summary>
      /// This logic connection consumer field controls the mapping of logic status sources onto logic inputs of a block.
      /// </summary>
      public System.Collections.Generic.List<Welvitec.CmdPipe.BOA2.Logic.LogicSource> LogicInputs
      {
         get
         {
            return logicInputs;
         }
      }
      #region IBAMarshalingClass
      public int WireByteSize
      {
         get
         {
            // Sum of the 4-byte size prefix, a fixed 24 bytes, the card configuration's own size,
            // and the list's count and elements. This value is also written as the size prefix, so
            // it must match exactly what PackWireBytes emits.
            return 4
               + 24
               + cardConfig.WireByteSize
               + __MemberSizeHelper1(logicInputs);
         }
      }
      public bool SizeIsConstant 
      {
         get
         {
            // False because the logic source list varies in length.
            return false;
         }
      }
      public Type ValueType()
      {
         return typeof(Configuration);
      }
      public object AsValue()
      {
         return this;
      }
      public bool UnpackWireBytes(Byte[] __wireBytes)
      {
         int __index = 0;
         // Treats the whole array as one struct starting at offset 0.
         return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
      }
      /// <summary>
      /// Returns false on a short or malformed buffer and then leaves index untouched. Members
      /// unpacked before the failure keep their new values.
      /// </summary>
      public bool UnpackWireBytes(Byte[] __wireBytes, ref int __index, int __indexLimit)
      {
         int __currentIndex = __index;
         int __structSize = 0;
         bool __result = false;
         if (__currentIndex + 4 <= __indexLimit)
         {
            // Big-endian size of the whole struct, including these 4 bytes; for example, bytes 00
            // 00 01 00 give 256. A first byte of 0x80 or more yields a negative int, which the
            // check below rejects.
            __structSize = (__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | (__wireBytes[__currentIndex + 3]);
            __currentIndex += 4;
            // A size of 4 or less cannot hold any member, and a size that runs past the caller's
            // limit is refused.
            if (__structSize <= 4 || (__index + __structSize > __indexLimit))
            {
               __result = false;
            }
            else
            {
               // Limits all member reads to this struct's own bytes, so no member reads into
               // whatever follows it.
               __indexLimit = __index + __structSize;
               do
               {
                  // Reaching the struct end before a member counts as success. That member and all
                  // later ones keep their current values, so a struct shorter than this layout
                  // still unpacks.
                  if (__currentIndex == __indexLimit)
                  {
                     __result = true;
                     break;
                  }

                  if (!hdr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                  {
                     __result = false;
                     break;
                  }

                  if (__currentIndex == __indexLimit)
                  {
                     __result = true;
                     break;
                  }

                  if (!cardConfig.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                  {
                     __result = false;
                     break;
                  }

                  if (__currentIndex == __indexLimit)
                  {
                     __result = true;
                     break;
                  }

                  if (!addr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                  {
                     __result = false;
                     break;
                  }

                  if (__currentIndex == __indexLimit)
                  {
                     __result = true;
                     break;
                  }

                  if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, logicInputs))
                  {
                     __result = false;
                     break;
                  }
                  __result = true;
               } while (false);
            }
         }

         if (__result)
         {
            // Advances by the declared size rather than by what was read, so bytes inside the
            // struct past the last known member are skipped.
            __index += __structSize;
         }

         return __result;
      }
      public Byte[] PackWireBytes()
      {
         int __structSize = WireByteSize;
         // The buffer is sized exactly from WireByteSize, so the nested pack calls fill it
         // completely.
         Byte[] __destination = new Byte[__structSize];
         int __index = 0;
         PackWireBytes(__destination, ref __index, __structSize);
         return __destination;
      }

      /// <summary>
      /// The caller must provide room for WireByteSize bytes starting at index.
      /// </summary>
      public void PackWireBytes(Byte[] __destination, ref int __index)
      {
         PackWireBytes(__destination, ref __index, WireByteSize);
      }

      private void PackWireBytes(Byte[] __destination, ref int __index, int __structSize)
      {
         // Writes the size prefix big-endian, most significant byte first, matching the decoding
         // in UnpackWireBytes.
         __destination[__index++] = (Byte)(__structSize >> 24);
         __destination[__index++] = (Byte)(__structSize >> 16);
         __destination[__index++] = (Byte)(__structSize >> 8);
         __destination[__index++] = (Byte)(__structSize);
         hdr.PackWireBytes(__destination, ref __index);
         cardConfig.PackWireBytes(__destination, ref __index);
         addr.PackWireBytes(__destination, ref __index);
         __PackHelper1(logicInputs, __destination, ref __index);
      }
      #endregion

      #region IBAJson
      public JsonNode ToJson()
      {
         // The header is left out of the JSON, so a JSON round trip does not change hdr.
         JsonNode jresult = new JsonObject
         {
            { "cardConfig", cardConfig.ToJson() },
            { "addr", addr.ToJson() },
            { "logicInputs", __ToJsonHelper1(logicInputs) },
         };
         return jresult;
      }

      public void FromJson(JsonNode jvalue)
      {
         // Fills the existing members in place. logicInputs must be present as a JSON array, and
         // its entries are added after any already in the list.
         cardConfig.FromJson(jvalue["cardConfig"]);
         addr.FromJson(jvalue["addr"]);
         __FromJsonHelper1(jvalue["logicInputs"], logicInputs);
      }
      #endregion
      #region IBAObject
      public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
      {
         if (__otherObj == null )
         {
            return false;
         }
         // The cast throws InvalidCastException when the other object is a different marshaling
         // class.
         Configuration __item = (Configuration)__otherObj;
         if (!hdr.ValueEquals(__item.hdr))
         {
           return false;
         }
         if (!cardConfig.ValueEquals(__item.cardConfig))
         {
           return false;
         }
         if (!addr.ValueEquals(__item.addr))
         {
           return false;
         }
         if (!__CompareHelper1(logicInputs, __item.logicInputs))
         {
           return false;
         }
         return true;
      }
      #endregion
      #region HelperFunctions
      private int __MemberSizeHelper1(System.Collections.Generic.List<Welvitec.CmdPipe.BOA2.Logic.LogicSource> __member)
      {
        // Starts with 4 bytes for the element count, so an empty list costs 4 bytes.
        int __structSize = 4;
        foreach (Welvitec.CmdPipe.BOA2.Logic.LogicSource __iter in __member)
        {
            __structSize += __iter.WireByteSize;
        }
        return __structSize;
      }

      private bool __UnpackHelper1(Byte[] __wireBytes, ref int __currentIndex, int __indexLimit, System.Collections.Generic.List<Welvitec.CmdPipe.BOA2.Logic.LogicSource> __sequenceList)
      {
         bool __result = true;
         if (__currentIndex + 4 <= __indexLimit)
         {
            // Element count, read as big-endian and unsigned.
            uint __structsCount = ((uint)(__wireBytes[__currentIndex]) << 24) | ((uint)(__wireBytes[__currentIndex + 1]) << 16) | ((uint)(__wireBytes[__currentIndex + 2]) << 8) | ((uint)(__wireBytes[__currentIndex + 3]));
            __currentIndex += 4;
            for (int __i = 0; __i < __structsCount; ++__i)
            {
               Welvitec.CmdPipe.BOA2.Logic.LogicSource __structElement = new Welvitec.CmdPipe.BOA2.Logic.LogicSource();
               // Running out of struct bytes before all counted elements are read is a failure.
               // Elements read before that point stay in the list.
               if (__currentIndex == __indexLimit)
               {
                 __result = false;
                 break;
               }

               if (!__structElement.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
               {
                 __result = false;
                 break;
               }

               __sequenceList.Add(__structElement);
            }
            return __result;
         }
         else
         {
            return false;
         }
      }

      private void __PackHelper1(System.Collections.Generic.List<Welvitec.CmdPipe.BOA2.Logic.LogicSource> __member, Byte[] __destination, ref int __index)
      {
         // Writes the count in the same 4-byte big-endian form that __UnpackHelper1 reads.
         int __structsCount = __member.Count;
         __destination[__index++] = (Byte)(__structsCount >> 24);
         __destination[__index++] = (Byte)(__structsCount >> 16);
         __destination[__index++] = (Byte)(__structsCount >> 8);
         __destination[__index++] = (Byte)(__structsCount);
         foreach (Welvitec.CmdPipe.BOA2.Logic.LogicSource __e in __member)
         {
            __e.PackWireBytes(__destination, ref __index);
         }
      }

      private JsonNode __ToJsonHelper1(System.Collections.Generic.List<Welvitec.CmdPipe.BOA2.Logic.LogicSource> __member)
      {
         JsonArray __jarray = new JsonArray();
         foreach (Welvitec.CmdPipe.BOA2.Logic.LogicSource __e in __member)
         {
            __jarray.Add(__e.ToJson());
         }
         return __jarray;
      }

      private void __FromJsonHelper1(JsonNode jvalue, System.Collections.Generic.List<Welvitec.CmdPipe.BOA2.Logic.LogicSource> __l)
      {
       foreach (JsonNode __t in (JsonArray)jvalue)
       {
            Welvitec.CmdPipe.BOA2.Logic.LogicSource __uv = new Welvitec.CmdPipe.BOA2.Logic.LogicSource();
            __uv.FromJson(__t);
            __l.Add(__uv);
       }
      }

      /// <summary>
      /// The comparison is order-sensitive: two lists are equal only if they have the same length
      /// and their elements are equal pairwise. Two empty lists are equal.
      /// </summary>
      private bool __CompareHelper1(System.Collections.Generic.IEnumerable<Welvitec.CmdPipe.BOA2.Logic.LogicSource> __item1, System.Collections.Generic.IEnumerable<Welvitec.CmdPipe.BOA2.Logic.LogicSource> __item2)
      {
         using var __iter1 = __item1.GetEnumerator();
         using var __iter2 = __item2.GetEnumerator();
         while (__iter1.MoveNext())
         {
            if (!__iter2.MoveNext())
            {
               return false;
            }
            else if (!__iter1.Current.ValueEquals(__iter2.Current))
            {
               return false;
            }
         }
         // True only if the second list is also exhausted, so a longer second list is unequal.
         return !__iter2.MoveNext();
      }

      #endregion
   }
}
