/*
 * THIS CODE IS GENERATED - DO NOT MODIFY BY HAND
 */
using System;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.LogicHW;

///////////////////////////////////////////////////////////////////////////////
// generated production plant code
///////////////////////////////////////////////////////////////////////////////
namespace Welvitec.CmdPipe.BOA2.LogicExpander
{
   /// <summary>
   /// Defines the  class for the LogicExpander BOA plugin.
   /// </summary>
   public sealed class ChannelAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
   {
      /// <summary>
      /// Sent as a 4-byte big-endian integer holding the enum's numeric value.
      /// </summary>
      private DirectionType direction;
      /// <summary>
      /// Sent as a 4-byte slot where only the last byte is set, to 1 or 0.
      /// </summary>
      private bool enableCurrentSource;

      public ChannelAttrs()
      {
         direction = DirectionType.DIRECTION_NONE;
         enableCurrentSource = false;
      }

      public DirectionType Direction
      {
         get { return direction; }
         set { direction = value; }
      }
      public bool EnableCurrentSource
      {
         get { return enableCurrentSource; }
         set { enableCurrentSource = value; }
      }
      public int WireByteSize
      {
         get
         {
            // Fixed at 12 bytes: a 4-byte size header, 4 bytes for direction and 4 bytes for the
            // bool slot.
            return 12;
         }
      }
      public bool SizeIsConstant { get { return true; } }

      public Type ValueType() { return typeof(ChannelAttrs); }
      public object AsValue() { return this; }

      /// <summary>
      /// Treats the whole array as one struct that starts at offset 0.
      /// </summary>
      public bool UnpackWireBytes(byte[] __wireBytes)
      {
         int __index = 0;
         return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
      }

      /// <summary>
      /// Uses the same size-prefixed scheme as the other wire structs. On success __index advances
      /// by the declared size; on failure it is unchanged, though direction may already have been
      /// overwritten.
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
            // Rejects a size that is negative, has no body (4 or less), or runs past the caller's
            // limit.
            if (__structSize <= 4 || __index + __structSize > __indexLimit)
            {
               __status = false;
            }
            else
            {
               __indexLimit = __index + __structSize;
               // A struct may stop cleanly at a field boundary, and the missing fields keep their
               // current values. With size 8, only direction is read.
               if (__currentIndex + 4 > __indexLimit)
               {
                  __status = __currentIndex == __indexLimit;
               }
               else
               {
                  // The raw integer is cast to the enum without checking that it names a defined
                  // member.
                  direction = (DirectionType)(__wireBytes[__currentIndex + 0] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]);
                  __currentIndex += 4;
                  if (__currentIndex + 4 > __indexLimit)
                  {
                     __status = __currentIndex == __indexLimit;
                  }
                  else
                  {
                     enableCurrentSource = __wireBytes[__currentIndex + 0] != 0 || __wireBytes[__currentIndex + 1] != 0 || __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0;
                     __currentIndex += 4;
                  }
               }
            }
         }
         // Advancing by the declared size skips any bytes beyond the two known fields, for example
         // when the size is 16.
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
      /// The caller must supply 12 free bytes from __index on; there is no bounds check.
      /// </summary>
      private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
      {
         __destination[__index++] = (byte)((__structSize >> 24) & 0xFF);
         __destination[__index++] = (byte)((__structSize >> 16) & 0xFF);
         __destination[__index++] = (byte)((__structSize >> 8) & 0xFF);
         __destination[__index++] = (byte)(__structSize & 0xFF);
         // Writes the enum's integer value big-endian, mirroring the read in UnpackWireBytes.
         __destination[__index++] = (byte)(((int)direction >> 24) & 0xFF);
         __destination[__index++] = (byte)(((int)direction >> 16) & 0xFF);
         __destination[__index++] = (byte)(((int)direction >> 8) & 0xFF);
         __destination[__index++] = (byte)((int)direction);
         __destination[__index++] = 0; //  -- padding
         __destination[__index++] = 0; //  -- padding
         __destination[__index++] = 0; //  -- padding
         __destination[__index++] = (byte)(enableCurrentSource ? 1 : 0);
      }

      public JsonNode ToJson()
      {
         // The direction is stored by name. An undefined enum value turns into its number text
         // instead.
         return new JsonObject { { "direction", direction.ToString() }, { "enableCurrentSource", enableCurrentSource } };
      }

      public void FromJson(JsonNode jvalue)
      {
         // Enum.Parse is case-sensitive here and throws ArgumentException for a name it does not
         // know. Numeric text is accepted.
         direction = (DirectionType)Enum.Parse(typeof(DirectionType), jvalue["direction"].ToString());
         enableCurrentSource = (bool)jvalue["enableCurrentSource"];
      }

      public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
      {
         // Null gives false, and an argument of another class throws InvalidCastException at the
         // cast.
         if(__otherObj == null) return false;
         ChannelAttrs __structOther = (ChannelAttrs)__otherObj;
         if (this.direction != __structOther.direction) return false;
         if (this.enableCurrentSource != __structOther.enableCurrentSource) return false;
         return true;
      }
   }
}
