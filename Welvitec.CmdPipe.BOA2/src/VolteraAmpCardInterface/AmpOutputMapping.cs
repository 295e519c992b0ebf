/*
 * Holds four unsigned values and one bool, and converts them to and from a fixed 24-byte
 * big-endian wire record and a JSON object, and compares two instances. The record is a 4-byte
 * size header followed by five 4-byte slots. AmpModel packs these records back to back in its list
 * section and reads them with this class's limit-checked reader, which skips past any bytes beyond
 * the known fields.
 */
using System;
using System.Text.Json.Nodes;
using System.Text.Json;

namespace Welvitec.CmdPipe.BOA2.VolteraAmpCardInterface
{
public sealed class AmpOutputMapping : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
   private uint  blockChannel;
   private uint  audioInput;
   private uint  ampOutput;
   private bool  ampOutputInvert;
   private uint  secondaryMonitor;

   public AmpOutputMapping()
   {
blockChannel = (uint)(0);
audioInput = (uint)(0);
ampOutput = (uint)(0);
ampOutputInvert = false;
secondaryMonitor = (uint)(0);
   }

   public uint BlockChannel
   {
      get { return blockChannel; }
      set { blockChannel = value; }
   }
   public uint AudioInput
   {
      get { return audioInput; }
      set { audioInput = value; }
   }
   public uint AmpOutput
   {
      get { return ampOutput; }
      set { ampOutput = value; }
   }
   public bool AmpOutputInvert
   {
      get { return ampOutputInvert; }
      set { ampOutputInvert = value; }
   }
   public uint SecondaryMonitor
   {
      get { return secondaryMonitor; }
      set { secondaryMonitor = value; }
   }

   public int WireByteSize
   {
      // A 4-byte header plus five 4-byte slots; AmpModel.WireByteSize counts 24 bytes per mapping,
      // so both must change together.
      get { return 24; }
   }

   public bool SizeIsConstant
   {
      get { return true; }
   }

   public Type ValueType()
   {
      return typeof(AmpOutputMapping);
   }

   public object AsValue()
   {
      return this;
   }

   /// <summary>
   /// Decodes from offset 0, bounded by the array length.
   /// </summary>
   public bool UnpackWireBytes(byte[] __wireBytes)
   {
      int __index = 0;

      return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
   }

   /// <summary>
   /// Follows the same rules as AmpModel.UnpackWireBytes. A record that stops on a field boundary
   /// succeeds with later fields unchanged, a partial field fails, and success advances __index by
   /// the declared size. With a 28-byte header, all five fields are read, the 4 extra bytes are
   /// skipped, and __index moves 28.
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
         // Rejects header-only or negative sizes, and records that would pass __indexLimit, such
         // as the end of the enclosing AmpModel record.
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
               blockChannel = ((uint)__wireBytes[__structStart] << 24) | ((uint)__wireBytes[__structStart + 1] << 16) | ((uint)__wireBytes[__structStart + 2] << 8) | (uint)__wireBytes[__structStart + 3];
               __structStart += 4;
               if ((__structStart + 4) > __indexLimit)
               {
                  __ret = (__structStart == __indexLimit);
               }
               else
               {
                  audioInput = ((uint)__wireBytes[__structStart] << 24) | ((uint)__wireBytes[__structStart + 1] << 16) | ((uint)__wireBytes[__structStart + 2] << 8) | (uint)__wireBytes[__structStart + 3];
                  __structStart += 4;
                  if ((__structStart + 4) > __indexLimit)
                  {
                     __ret = (__structStart == __indexLimit);
                  }
                  else
                  {
                     ampOutput = ((uint)__wireBytes[__structStart] << 24) | ((uint)__wireBytes[__structStart + 1] << 16) | ((uint)__wireBytes[__structStart + 2] << 8) | (uint)__wireBytes[__structStart + 3];
                     __structStart += 4;
                     if ((__structStart + 4) > __indexLimit)
                     {
                        __ret = (__structStart == __indexLimit);
                     }
                     else
                     {
                        // Any nonzero bit in the four bytes reads as true, while packing writes
                        // only 0 or 1 in the last byte.
                        ampOutputInvert = ((__wireBytes[__structStart] << 24) | (__wireBytes[__structStart + 1] << 16) | (__wireBytes[__structStart + 2] << 8) | __wireBytes[__structStart + 3]) != 0;
                        __structStart += 4;
                        if ((__structStart + 4) > __indexLimit)
                        {
                           __ret = (__structStart == __indexLimit);
                        }
                        else
                        {
                           secondaryMonitor = ((uint)__wireBytes[__structStart] << 24) | ((uint)__wireBytes[__structStart + 1] << 16) | ((uint)__wireBytes[__structStart + 2] << 8) | (uint)__wireBytes[__structStart + 3];
                           __structStart += 4;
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
      int __structSize = WireByteSize;

      byte[] __wireBytes = new byte[__structSize];

      int __index = 0;

      PackWireBytes(__wireBytes, ref __index, __structSize);

      return __wireBytes;
   }

   /// <summary>
   /// Used by AmpModel's list packing; __destination needs 24 free bytes from __index.
   /// </summary>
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

      __destination[__index++] = (byte)(blockChannel >> 24);
      __destination[__index++] = (byte)(blockChannel >> 16);
      __destination[__index++] = (byte)(blockChannel >> 8);
      __destination[__index++] = (byte)(blockChannel);
      __destination[__index++] = (byte)(audioInput >> 24);
      __destination[__index++] = (byte)(audioInput >> 16);
      __destination[__index++] = (byte)(audioInput >> 8);
      __destination[__index++] = (byte)(audioInput);
      __destination[__index++] = (byte)(ampOutput >> 24);
      __destination[__index++] = (byte)(ampOutput >> 16);
      __destination[__index++] = (byte)(ampOutput >> 8);
      __destination[__index++] = (byte)(ampOutput);
      // The flag fills a whole 4-byte slot with its value in the lowest byte, so every field stays
      // 4 bytes wide and the reader's offsets line up.
      __destination[__index++] = 0;
      __destination[__index++] = 0;
      __destination[__index++] = 0;
      __destination[__index++] = (byte)(ampOutputInvert ? 1 : 0);
      __destination[__index++] = (byte)(secondaryMonitor >> 24);
      __destination[__index++] = (byte)(secondaryMonitor >> 16);
      __destination[__index++] = (byte)(secondaryMonitor >> 8);
      __destination[__index++] = (byte)(secondaryMonitor);
   }

   public JsonNode ToJson()
   {
      var jMember = new JsonObject
      {
         { "blockChannel", blockChannel },
         { "audioInput", audioInput },
         { "ampOutput", ampOutput },
         { "ampOutputInvert", ampOutputInvert },
         { "secondaryMonitor", secondaryMonitor }
      };

      return jMember;
   }

   /// <summary>
   /// Every key ToJson writes must be present with a compatible value, or the cast throws and
   /// leaves the fields set before it assigned.
   /// </summary>
   public void FromJson(JsonNode jvalue)
   {
      blockChannel = (uint)jvalue["blockChannel"];
      audioInput = (uint)jvalue["audioInput"];
      ampOutput = (uint)jvalue["ampOutput"];
      ampOutputInvert = (bool)jvalue["ampOutputInvert"];
      secondaryMonitor = (uint)jvalue["secondaryMonitor"];
   }

   /// <summary>
   /// Returns false for null; any other argument must be an AmpOutputMapping or the cast throws.
   /// </summary>
   public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
   {
      if (__otherObj == null)
      {
         return false;
      }

      AmpOutputMapping __oValue = (AmpOutputMapping)__otherObj;

      if (blockChannel != __oValue.blockChannel)
      {
         return false;
      }
      if (audioInput != __oValue.audioInput)
      {
         return false;
      }
      if (ampOutput != __oValue.ampOutput)
      {
         return false;
      }
      if (ampOutputInvert != __oValue.ampOutputInvert)
      {
         return false;
      }
      if (secondaryMonitor != __oValue.secondaryMonitor)
      {
         return false;
      }

      return true;
   }
}
} // namespace Welvitec.CmdPipe.BOA2.VolteraAmpCardInterface
