/*
 * Holds two flags and two fault-value enums, and converts them to and from a fixed 20-byte
 * big-endian wire record and a JSON object, and compares two instances. The wire record is a
 * 4-byte size header followed by four 4-byte slots: flags as 0 or 1 in the last byte, enums as
 * their int value. The JSON form uses true or false and the enum member names. Reading follows the
 * same limit-checked pattern as the other records, so a shorter record that ends between fields is
 * accepted.
 */
using System;
using System.Text.Json.Nodes;
using System.Text.Json;
using Welvitec.CmdPipe.BOA2.AmpCommon;

namespace Welvitec.CmdPipe.BOA2.VolteraAmpCardInterface
{
public sealed class ChannelIndicatorType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
   private bool  ampClip;
   private bool  protecting;
   private impedanceFaultValue  impedance;
   private thermalFaultValue  thermal;

   /// <summary>
   /// Defaults are false and the NONE member of each enum; these stay when a short record omits a
   /// field.
   /// </summary>
   public ChannelIndicatorType()
   {
ampClip = false;
protecting = false;
impedance = impedanceFaultValue.IMPEDANCE_NONE;
thermal = thermalFaultValue.THERMAL_NONE;
   }

   public bool AmpClip
   {
      get { return ampClip; }
      set { ampClip = value; }
   }
   public bool Protecting
   {
      get { return protecting; }
      set { protecting = value; }
   }
   public impedanceFaultValue Impedance
   {
      get { return impedance; }
      set { impedance = value; }
   }
   public thermalFaultValue Thermal
   {
      get { return thermal; }
      set { thermal = value; }
   }

   public int WireByteSize
   {
      // A 4-byte header plus four 4-byte slots.
      get { return 20; }
   }

   public bool SizeIsConstant
   {
      get { return true; }
   }

   public Type ValueType()
   {
      return typeof(ChannelIndicatorType);
   }

   public object AsValue()
   {
      return this;
   }

   public bool UnpackWireBytes(byte[] __wireBytes)
   {
      int __index = 0;

      return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
   }

   /// <summary>
   /// A header of 12 fills ampClip and protecting and leaves impedance and thermal as they were. A
   /// header of 10 fails because only 2 bytes follow ampClip. On success __index moves by the
   /// header's size, even when that is larger than 20.
   /// </summary>
   public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
   {
      int __structStart = __index;
      int __structSize = 0;

      bool __ret = __structStart + 4 <= __indexLimit;

      if (__structStart + 4 <= __indexLimit)
      {
         __structSize = ((int)__wireBytes[__structStart] << 24) | ((int)__wireBytes[__structStart + 1] << 16) | ((int)__wireBytes[__structStart + 2] << 8) | (int)__wireBytes[__structStart + 3];
         __structStart += 4;
         if ((__structSize <= 4) || (__index + __structSize > __indexLimit))
         {
            __ret = false;
         }
         else
         {
            __indexLimit = __index + __structSize;
            if ((__structStart + 4) > __indexLimit)
            {
               __ret = (__structStart == __indexLimit);
            }
            else
            {
               ampClip = ((__wireBytes[__structStart] << 24) | (__wireBytes[__structStart + 1] << 16) | (__wireBytes[__structStart + 2] << 8) | __wireBytes[__structStart + 3]) != 0;
               __structStart += 4;
               if ((__structStart + 4) > __indexLimit)
               {
                  __ret = (__structStart == __indexLimit);
               }
               else
               {
                  protecting = ((__wireBytes[__structStart] << 24) | (__wireBytes[__structStart + 1] << 16) | (__wireBytes[__structStart + 2] << 8) | __wireBytes[__structStart + 3]) != 0;
                  __structStart += 4;
                  if ((__structStart + 4) > __indexLimit)
                  {
                     __ret = (__structStart == __indexLimit);
                  }
                  else
                  {
                     // The raw int is cast to the enum without a range check, so undefined numbers
                     // are kept.
                     impedance = (Welvitec.CmdPipe.BOA2.AmpCommon.impedanceFaultValue)(((int)__wireBytes[__structStart] << 24) | ((int)__wireBytes[__structStart + 1] << 16) | ((int)__wireBytes[__structStart + 2] << 8) | (int)__wireBytes[__structStart + 3]);
                     __structStart += 4;
                     if ((__structStart + 4) > __indexLimit)
                     {
                        __ret = (__structStart == __indexLimit);
                     }
                     else
                     {
                        thermal = (Welvitec.CmdPipe.BOA2.AmpCommon.thermalFaultValue)(((int)__wireBytes[__structStart] << 24) | ((int)__wireBytes[__structStart + 1] << 16) | ((int)__wireBytes[__structStart + 2] << 8) | (int)__wireBytes[__structStart + 3]);
                        __structStart += 4;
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
      int __structSize = WireByteSize;

      byte[] __wireBytes = new byte[__structSize];

      int __index = 0;

      PackWireBytes(__wireBytes, ref __index, __structSize);

      return __wireBytes;
   }

   public void PackWireBytes(byte[] __destination, ref int __index)
   {
      PackWireBytes(__destination, ref __index, WireByteSize);
   }

   private void PackWireBytes(byte[] __destination, ref int __index, int  __structSize)
   {
      __destination[__index++] = (byte)(__structSize >> 24);
      __destination[__index++] = (byte)(__structSize >> 16);
      __destination[__index++] = (byte)(__structSize >> 8);
      __destination[__index++] = (byte)(__structSize);

      // Each flag fills a 4-byte slot with 0 or 1 in the last byte; the reader treats any nonzero
      // slot as true.
      __destination[__index++] = 0;
      __destination[__index++] = 0;
      __destination[__index++] = 0;
      __destination[__index++] = (byte)(ampClip ? 1 : 0);
      __destination[__index++] = 0;
      __destination[__index++] = 0;
      __destination[__index++] = 0;
      __destination[__index++] = (byte)(protecting ? 1 : 0);
      __destination[__index++] = (byte)(((int)impedance) >> 24);
      __destination[__index++] = (byte)(((int)impedance) >> 16);
      __destination[__index++] = (byte)(((int)impedance) >> 8);
      __destination[__index++] = (byte)(((int)impedance));
      __destination[__index++] = (byte)(((int)thermal) >> 24);
      __destination[__index++] = (byte)(((int)thermal) >> 16);
      __destination[__index++] = (byte)(((int)thermal) >> 8);
      __destination[__index++] = (byte)(((int)thermal));
   }

   public JsonNode ToJson()
   {
      // Enums become their member names, or the number as text when the value has no name.
      var jMember = new JsonObject
      {
         { "ampClip", ampClip },
         { "protecting", protecting },
         { "impedance", impedance.ToString() },
         { "thermal", thermal.ToString() }
      };

      return jMember;
   }

   /// <summary>
   /// Enum.Parse accepts both the names and the numeric text that ToJson can write, and throws on
   /// anything else. A missing key throws before any later field is set.
   /// </summary>
   public void FromJson(JsonNode jvalue)
   {
      ampClip = (bool)jvalue["ampClip"];
      protecting = (bool)jvalue["protecting"];
      impedance = (Welvitec.CmdPipe.BOA2.AmpCommon.impedanceFaultValue)Enum.Parse(typeof(Welvitec.CmdPipe.BOA2.AmpCommon.impedanceFaultValue), jvalue["impedance"].ToString());
      thermal = (Welvitec.CmdPipe.BOA2.AmpCommon.thermalFaultValue)Enum.Parse(typeof(Welvitec.CmdPipe.BOA2.AmpCommon.thermalFaultValue), jvalue["thermal"].ToString());
   }

   /// <summary>
   /// Returns false for null. Any other argument must be a ChannelIndicatorType or the cast throws,
   /// and all four fields must match for true.
   /// </summary>
   public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
   {
      if (__otherObj == null)
      {
         return false;
      }

      ChannelIndicatorType __oValue = (ChannelIndicatorType)__otherObj;

      if (ampClip != __oValue.ampClip)
      {
         return false;
      }
      if (protecting != __oValue.protecting)
      {
         return false;
      }
      if (impedance != __oValue.impedance)
      {
         return false;
      }
      if (thermal != __oValue.thermal)
      {
         return false;
      }

      return true;
   }
}
} // namespace Welvitec.CmdPipe.BOA2.VolteraAmpCardInterface
