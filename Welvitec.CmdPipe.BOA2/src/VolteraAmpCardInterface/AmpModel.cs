/*
 * Holds an amplifier model as a card type, four unsigned ratings, two float full-scale values and
 * a list of AmpOutputMapping entries, and converts it to and from a length-prefixed big-endian
 * wire record and a JSON object, and compares two instances field by field. PackWireBytes writes a
 * 4-byte total size, the seven scalar fields at 4 bytes each, then a 4-byte element count followed
 * by each mapping's own packed record. UnpackWireBytes reads that layout back and succeeds when
 * the declared size ends exactly on a field boundary. WireByteSize must stay in step with the
 * packing code, because packing sizes its buffer and header from it. The one outputMappings list
 * is handed out through OutputMappings and filled in place by both readers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using System.Text.Json;
using Welvitec.CmdPipe.BOA2.InternalHWTypes;

namespace Welvitec.CmdPipe.BOA2.VolteraAmpCardInterface
{
public sealed class AmpModel : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
   private CardType  cardType;
   private uint  channelCount;
   private uint  wattsPerChannel;
   private uint  totalWatts;
   private uint  powerSupplyVolts;
   private float  aDCCurrentFS;
   private float  aDCVoltageFS;
   /// <summary>
   /// Readonly, so the list object itself never changes: callers get this same instance from
   /// OutputMappings and edit it directly, and both the wire and JSON readers add to it rather than
   /// replacing it.
   /// </summary>
   private readonly System.Collections.Generic.List<AmpOutputMapping> outputMappings;

   /// <summary>
   /// Scalars start at zero, cardType at INVALID_CARDTYPE and the list empty; when a wire record
   /// ends early, the fields it omits keep these or any later-set values.
   /// </summary>
   public AmpModel()
   {
cardType = CardType.INVALID_CARDTYPE;
channelCount = (uint)(0);
wattsPerChannel = (uint)(0);
totalWatts = (uint)(0);
powerSupplyVolts = (uint)(0);
aDCCurrentFS = (float)(0);
aDCVoltageFS = (float)(0);
outputMappings = new System.Collections.Generic.List<AmpOutputMapping>();
   }

   public CardType CardType
   {
      get { return cardType; }
      set { cardType = value; }
   }
   public uint ChannelCount
   {
      get { return channelCount; }
      set { channelCount = value; }
   }
   public uint WattsPerChannel
   {
      get { return wattsPerChannel; }
      set { wattsPerChannel = value; }
   }
   public uint TotalWatts
   {
      get { return totalWatts; }
      set { totalWatts = value; }
   }
   public uint PowerSupplyVolts
   {
      get { return powerSupplyVolts; }
      set { powerSupplyVolts = value; }
   }
   public float ADCCurrentFS
   {
      get { return aDCCurrentFS; }
      set { aDCCurrentFS = value; }
   }
   public float ADCVoltageFS
   {
      get { return aDCVoltageFS; }
      set { aDCVoltageFS = value; }
   }
   public System.Collections.Generic.List<AmpOutputMapping> OutputMappings
   {
      get { return outputMappings; }
   }

   public int WireByteSize
   {
      // A 4-byte size header plus seven 4-byte fields gives 32, then a 4-byte count and 24 bytes
      // per mapping, matching AmpOutputMapping.WireByteSize; with two mappings that is 32 + 4 + 48
      // = 84.
      get { return 32 + (4 + outputMappings.Count * 24); }
   }

   public bool SizeIsConstant
   {
      // False because the record grows by 24 bytes for every output mapping.
      get { return false; }
   }

   public Type ValueType()
   {
      return typeof(AmpModel);
   }

   public object AsValue()
   {
      return this;
   }

   /// <summary>
   /// Decodes one record from offset 0, bounded by the array length; bytes after the declared
   /// record size are not read.
   /// </summary>
   public bool UnpackWireBytes(byte[] __wireBytes)
   {
      int __index = 0;

      return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
   }

   /// <summary>
   /// Reads one record at __index without passing __indexLimit. The first 4 bytes give the record's
   /// total size, header included, and each field is read only while 4 more bytes fit inside that
   /// size. On success __index advances by the declared size, so bytes beyond the fields known here
   /// are skipped; on failure __index is unchanged, but fields decoded before the failure keep
   /// their new values.
   /// </summary>
   public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
   {
      int __structStart = __index;
      int __structSize = 0;

      bool __ret = __structStart + 4 <= __indexLimit;

      // Fewer than 4 bytes left means no size header, so __ret is already false and the method
      // returns false without moving __index.
      if (__structStart + 4 <= __indexLimit)
      {
         __structSize = ((int)__wireBytes[__structStart] << 24) | ((int)__wireBytes[__structStart + 1] << 16) | ((int)__wireBytes[__structStart + 2] << 8) | (int)__wireBytes[__structStart + 3];
         __structStart += 4;
         // A size of 4 or less holds no fields; a top bit set makes the int negative and lands
         // here too. A size running past the caller's limit also fails: __index 10, limit 50 and
         // size 84 give 94 > 50, so false.
         if ((__structSize <= 4) || (__index + __structSize > __indexLimit))
         {
            __ret = false;
         }
         else
         {
            // From here the limit is the record's own end, so later reads, including the nested
            // mappings, stay inside it. A size of 12 reads cardType and channelCount, and the next
            // check finds __structStart equal to the limit and returns true. A size of 14 fails
            // because 2 bytes remain, neither 0 nor 4.
            __indexLimit = __index + __structSize;
            if ((__structStart + 4) > __indexLimit)
            {
               __ret = (__structStart == __indexLimit);
            }
            else
            {
               // The raw int is cast to CardType with no range check, so a number with no named
               // member is kept as is.
               cardType = (Welvitec.CmdPipe.BOA2.InternalHWTypes.CardType)(((int)__wireBytes[__structStart] << 24) | ((int)__wireBytes[__structStart + 1] << 16) | ((int)__wireBytes[__structStart + 2] << 8) | (int)__wireBytes[__structStart + 3]);
               __structStart += 4;
               if ((__structStart + 4) > __indexLimit)
               {
                  __ret = (__structStart == __indexLimit);
               }
               else
               {
                  channelCount = ((uint)__wireBytes[__structStart] << 24) | ((uint)__wireBytes[__structStart + 1] << 16) | ((uint)__wireBytes[__structStart + 2] << 8) | (uint)__wireBytes[__structStart + 3];
                  __structStart += 4;
                  if ((__structStart + 4) > __indexLimit)
                  {
                     __ret = (__structStart == __indexLimit);
                  }
                  else
                  {
                     wattsPerChannel = ((uint)__wireBytes[__structStart] << 24) | ((uint)__wireBytes[__structStart + 1] << 16) | ((uint)__wireBytes[__structStart + 2] << 8) | (uint)__wireBytes[__structStart + 3];
                     __structStart += 4;
                     if ((__structStart + 4) > __indexLimit)
                     {
                        __ret = (__structStart == __indexLimit);
                     }
                     else
                     {
                        totalWatts = ((uint)__wireBytes[__structStart] << 24) | ((uint)__wireBytes[__structStart + 1] << 16) | ((uint)__wireBytes[__structStart + 2] << 8) | (uint)__wireBytes[__structStart + 3];
                        __structStart += 4;
                        if ((__structStart + 4) > __indexLimit)
                        {
                           __ret = (__structStart == __indexLimit);
                        }
                        else
                        {
                           powerSupplyVolts = ((uint)__wireBytes[__structStart] << 24) | ((uint)__wireBytes[__structStart + 1] << 16) | ((uint)__wireBytes[__structStart + 2] << 8) | (uint)__wireBytes[__structStart + 3];
                           __structStart += 4;
                           if ((__structStart + 4) > __indexLimit)
                           {
                              __ret = (__structStart == __indexLimit);
                           }
                           else
                           {
                              // The four bytes are reversed before BitConverter.ToSingle, undoing
                              // the reversal done when packing, so on a little-endian host the
                              // float travels most significant byte first like the integers.
                              byte[] __floatBytes = new byte[4];
                              __floatBytes[0] = __wireBytes[__structStart + 3];
                              __floatBytes[1] = __wireBytes[__structStart + 2];
                              __floatBytes[2] = __wireBytes[__structStart + 1];
                              __floatBytes[3] = __wireBytes[__structStart];
                              aDCCurrentFS = System.BitConverter.ToSingle(__floatBytes, 0);
                              __structStart += 4;
                              if ((__structStart + 4) > __indexLimit)
                              {
                                 __ret = (__structStart == __indexLimit);
                              }
                              else
                              {
                                 byte[] __floatBytes2 = new byte[4];
                                 __floatBytes2[0] = __wireBytes[__structStart + 3];
                                 __floatBytes2[1] = __wireBytes[__structStart + 2];
                                 __floatBytes2[2] = __wireBytes[__structStart + 1];
                                 __floatBytes2[3] = __wireBytes[__structStart];
                                 aDCVoltageFS = System.BitConverter.ToSingle(__floatBytes2, 0);
                                 __structStart += 4;
                                 // A record that ends right after the scalars has no list section;
                                 // this is accepted and outputMappings is left as it was.
                                 if (__structStart == __indexLimit)
                                 {
                                    __ret = true;
                                 }
                                 else if(!__UnpackHelper1(__wireBytes, ref __structStart, __indexLimit, outputMappings))
                                 {
                                    __ret = false;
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
      if (__ret)
      {
         __index = __index + __structSize;
      }

      return __ret;
   }

   public byte[] PackWireBytes()
   {
      // Allocates exactly WireByteSize bytes and packs into them from offset 0, so the header
      // always equals the array length.
      int __structSize = WireByteSize;

      byte[] __wireBytes = new byte[__structSize];

      int __index = 0;

      PackWireBytes(__wireBytes, ref __index, __structSize);

      return __wireBytes;
   }

   /// <summary>
   /// Packs this record inside a larger buffer, such as a parent record. __destination must have
   /// WireByteSize free bytes from __index, which ends just past the record.
   /// </summary>
   public void PackWireBytes(byte[] __destination, ref int __index)
   {
      PackWireBytes(__destination, ref __index, WireByteSize);
   }

   /// <summary>
   /// Writes the size header and then each field most significant byte first, in the order
   /// UnpackWireBytes reads them; a change here must be mirrored there and in WireByteSize.
   /// </summary>
   private void PackWireBytes(byte[] __destination, ref int __index, int  __structSize)
   {
      __destination[__index++] = (byte)(__structSize >> 24);
      __destination[__index++] = (byte)(__structSize >> 16);
      __destination[__index++] = (byte)(__structSize >> 8);
      __destination[__index++] = (byte)(__structSize);

      __destination[__index++] = (byte)(((int)cardType) >> 24);
      __destination[__index++] = (byte)(((int)cardType) >> 16);
      __destination[__index++] = (byte)(((int)cardType) >> 8);
      __destination[__index++] = (byte)(((int)cardType));
      __destination[__index++] = (byte)(channelCount >> 24);
      __destination[__index++] = (byte)(channelCount >> 16);
      __destination[__index++] = (byte)(channelCount >> 8);
      __destination[__index++] = (byte)(channelCount);
      __destination[__index++] = (byte)(wattsPerChannel >> 24);
      __destination[__index++] = (byte)(wattsPerChannel >> 16);
      __destination[__index++] = (byte)(wattsPerChannel >> 8);
      __destination[__index++] = (byte)(wattsPerChannel);
      __destination[__index++] = (byte)(totalWatts >> 24);
      __destination[__index++] = (byte)(totalWatts >> 16);
      __destination[__index++] = (byte)(totalWatts >> 8);
      __destination[__index++] = (byte)(totalWatts);
      __destination[__index++] = (byte)(powerSupplyVolts >> 24);
      __destination[__index++] = (byte)(powerSupplyVolts >> 16);
      __destination[__index++] = (byte)(powerSupplyVolts >> 8);
      __destination[__index++] = (byte)(powerSupplyVolts);
      // BitConverter.GetBytes returns the host's byte order; writing indices 3 down to 0 pairs
      // with the reader's reversal so the value comes back unchanged.
      byte[] __floatBytes = System.BitConverter.GetBytes(aDCCurrentFS);
      __destination[__index++] = __floatBytes[3];
      __destination[__index++] = __floatBytes[2];
      __destination[__index++] = __floatBytes[1];
      __destination[__index++] = __floatBytes[0];
      byte[] __floatBytes2 = System.BitConverter.GetBytes(aDCVoltageFS);
      __destination[__index++] = __floatBytes2[3];
      __destination[__index++] = __floatBytes2[2];
      __destination[__index++] = __floatBytes2[1];
      __destination[__index++] = __floatBytes2[0];

      // The list goes last, as a count and then each mapping's 24-byte record, which is why the
      // fixed part of WireByteSize is 32.
      __PackHelper1(outputMappings, __destination, ref __index);
   }

   public JsonNode ToJson()
   {
      // Enums are written by member name, numbers as JSON numbers, and the mappings as an array of
      // their own JSON objects.
      var jMember = new JsonObject
      {
         { "cardType", cardType.ToString() },
         { "channelCount", channelCount },
         { "wattsPerChannel", wattsPerChannel },
         { "totalWatts", totalWatts },
         { "powerSupplyVolts", powerSupplyVolts },
         { "aDCCurrentFS", aDCCurrentFS },
         { "aDCVoltageFS", aDCVoltageFS },
         { "outputMappings", __ToJsonHelper1(outputMappings) }
      };

      return jMember;
   }

   /// <summary>
   /// Expects every key that ToJson writes: a missing or mistyped value makes a cast or Enum.Parse
   /// throw, and fields assigned before that point keep their new values. Mappings from the array
   /// are added to the current list.
   /// </summary>
   public void FromJson(JsonNode jvalue)
   {
      cardType = (Welvitec.CmdPipe.BOA2.InternalHWTypes.CardType)Enum.Parse(typeof(Welvitec.CmdPipe.BOA2.InternalHWTypes.CardType), jvalue["cardType"].ToString());
      channelCount = (uint)jvalue["channelCount"];
      wattsPerChannel = (uint)jvalue["wattsPerChannel"];
      totalWatts = (uint)jvalue["totalWatts"];
      powerSupplyVolts = (uint)jvalue["powerSupplyVolts"];
      aDCCurrentFS = (float)jvalue["aDCCurrentFS"];
      aDCVoltageFS = (float)jvalue["aDCVoltageFS"];
      __FromJsonHelper1(jvalue["outputMappings"], outputMappings);
   }

   private JsonNode __ToJsonHelper1(System.Collections.Generic.List<AmpOutputMapping> __member)
   {
      var jSeq = new JsonArray();
      foreach(AmpOutputMapping valueMember in __member)
      {
         jSeq.Add(valueMember.ToJson());
      }
      return jSeq;
   }

   private void __FromJsonHelper1(JsonNode jvalue, System.Collections.Generic.List<AmpOutputMapping> __l)
   {
      // A node that is not a JSON array fails this cast. Each element is decoded into a new
      // AmpOutputMapping and added in array order.
      foreach(JsonNode jEle in (JsonArray)jvalue)
      {
         AmpOutputMapping __tmp = new AmpOutputMapping();
         __tmp.FromJson(jEle);
         __l.Add(__tmp);
      }
   }

   /// <summary>
   /// Returns false for null. Any other argument must be an AmpModel or the cast throws. The float
   /// fields are compared with !=, so a NaN never equals itself and makes two instances unequal.
   /// </summary>
   public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
   {
      if (__otherObj == null)
      {
         return false;
      }

      AmpModel __oValue = (AmpModel)__otherObj;

      if (cardType != __oValue.cardType)
      {
         return false;
      }
      if (channelCount != __oValue.channelCount)
      {
         return false;
      }
      if (wattsPerChannel != __oValue.wattsPerChannel)
      {
         return false;
      }
      if (totalWatts != __oValue.totalWatts)
      {
         return false;
      }
      if (powerSupplyVolts != __oValue.powerSupplyVolts)
      {
         return false;
      }
      if (aDCCurrentFS != __oValue.aDCCurrentFS)
      {
         return false;
      }
      if (aDCVoltageFS != __oValue.aDCVoltageFS)
      {
         return false;
      }
      if(!__CompareHelper1(outputMappings, __oValue.outputMappings))
      {
         return false;
      }

      return true;
   }

   /// <summary>
   /// Reads a 4-byte item count, then decodes up to that many mappings, each bounded by the
   /// enclosing record's end. Reaching that end before the count is met stops the loop and still
   /// succeeds: a count of 3 with room for 2 records yields 2 mappings. A mapping that fails to
   /// decode returns false, with earlier mappings already added. Fewer than 4 bytes for the count
   /// returns false.
   /// </summary>
   private bool __UnpackHelper1(byte[] __wireBytes, ref int  __currentIndex, int __indexLimit, System.Collections.Generic.List<AmpOutputMapping> __sequenceList)
   {
      bool ret = true;

      if (__currentIndex + 4 <= __indexLimit)
      {
         uint __numItems;

         __numItems = ((uint)__wireBytes[__currentIndex] << 24) | ((uint)__wireBytes[__currentIndex + 1] << 16) | ((uint)__wireBytes[__currentIndex + 2] << 8) | (uint)__wireBytes[__currentIndex + 3];
         __currentIndex = __currentIndex + 4;
         // The ulong counter can pass every uint count without wrapping.
         for (ulong __i = 0; __i < __numItems; __i++)
         {
            AmpOutputMapping __tmp = new AmpOutputMapping();
            if (__currentIndex == __indexLimit)
            {
               ret = true;
               break;
            }

            if(!__tmp.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
            {
               ret = false;
               break;
            }
            __sequenceList.Add(__tmp);
         }
         return ret;
      }

      return false;
   }

   private void __PackHelper1(System.Collections.Generic.List<AmpOutputMapping> __member, byte[] __destination, ref int __index)
   {
      // Count is written as a 4-byte big-endian value before the records, matching the count
      // __UnpackHelper1 reads.
      int listSize = __member.Count;
      __destination[__index++] = (byte)(listSize >> 24);
      __destination[__index++] = (byte)(listSize >> 16);
      __destination[__index++] = (byte)(listSize >> 8);
      __destination[__index++] = (byte)listSize;
      foreach (AmpOutputMapping __n in __member)
      {
         __n.PackWireBytes(__destination, ref __index);
      }
   }

   /// <summary>
   /// True only when both sequences have the same length and each pair, taken in order, is
   /// ValueEquals; the finally block disposes both enumerators even on an early return.
   /// </summary>
   private bool __CompareHelper1(System.Collections.Generic.IEnumerable<AmpOutputMapping> __item1, System.Collections.Generic.IEnumerable<AmpOutputMapping> __item2)
   {
      IEnumerator<AmpOutputMapping> __item1Enum = __item1.GetEnumerator();
      IEnumerator<AmpOutputMapping> __item2Enum = __item2.GetEnumerator();

      try
      {
         while (__item1Enum.MoveNext())
         {
            if (!__item2Enum.MoveNext())
            {
               return false;
            }
         
            if (!__item1Enum.Current.ValueEquals(__item2Enum.Current))
            {
               return false;
            }
         }
         // Once the first sequence is exhausted, any element still left in the second means the
         // lengths differ.
         return !__item2Enum.MoveNext();
     }
     finally
     {
        __item1Enum.Dispose();
        __item2Enum.Dispose();
     }
   }
}
} // namespace Welvitec.CmdPipe.BOA2.VolteraAmpCardInterface
