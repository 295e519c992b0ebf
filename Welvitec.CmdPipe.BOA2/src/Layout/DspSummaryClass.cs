/*
 * Holds one summary record of five 32-bit values (card index, DSP index, task count, buffer count
 * and a code image id) and converts it to and from a fixed 24-byte big-endian layout and a JSON
 * object. The layout is a 4-byte size header followed by the five values in declaration order.
 * UnpackWireBytes reads them back in that order, accepts a record that ends cleanly after any
 * value, and advances the caller's index by the header's size, which skips any bytes past the
 * fifth value. ValueEquals compares all five values.
 */
using Welvitec.CmdPipe.BOA2;
using System;
using System.Text.Json.Nodes;


namespace Welvitec.CmdPipe.BOA2.Layout
	{
   public sealed class DspSummaryClass : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
   {
      private uint cardIndex;
      private uint dspIndex;
      private uint numTasks;
      private uint numBuffers;
      private DSPCodeImageIdEnum dspCodeImageId;

      /// <summary>
      /// These defaults remain for any value that a shorter unpacked record leaves out.
      /// </summary>
      public DspSummaryClass()
      {
           cardIndex = 0;
           dspIndex = 0;
           numTasks = 0;
           numBuffers = 0;
           dspCodeImageId = DSPCodeImageIdEnum.INVALID_DSPCODEIMAGEIDENUM;
      }

      public uint CardIndex
      {
         get { return cardIndex; }
         set { cardIndex = value; }
      }
	  
      public uint DspIndex
      {
         get { return dspIndex; }
         set { dspIndex = value; }
      }
	  
      public uint NumTasks
      {
         get { return numTasks; }
         set { numTasks = value; }
      }
	  
      public uint NumBuffers
      {
         get { return numBuffers; }
         set { numBuffers = value; }
      }
	  
      public DSPCodeImageIdEnum DspCodeImageId
      {
         get { return dspCodeImageId; }
         set { dspCodeImageId = value; }
      }
	  

      /// <summary>
      /// The size is a 4-byte header plus five 4-byte values: 4 + 5 × 4 = 24.
      /// </summary>
      public int WireByteSize
      {
         get { return 24; }
      }

      /// <summary>
      /// This is true because no member varies in length.
      /// </summary>
      public bool SizeIsConstant
      {
         get { return true; }
      }

      public Type ValueType()
      {
         return typeof(DspSummaryClass);
      }

      public object AsValue()
      {
         return this;
      }

      public bool UnpackWireBytes(byte[] __wireBytes)
      {
         int __index = 0;
         return UnpackWireBytes(__wireBytes, ref __index,  __wireBytes.Length);
      }

      /// <summary>
      /// Fails without moving __index when the header is missing, is 4 or less, or runs past
      /// __indexLimit, or when a value is cut to 1 to 3 bytes; values read before that stay set. On
      /// success, __index moves by the header's size.
      /// </summary>
      public bool UnpackWireBytes(byte[] __wireBytes, ref int __index,  int __indexLimit)
      {
         int __current = __index;
         int __structSize = 0;

         bool __status = (__current + 4 <= __indexLimit);
         if(__status)
         {
            __structSize = (__wireBytes[__current] << 24) | (__wireBytes[__current+1] << 16) | (__wireBytes[__current+2] << 8) | (__wireBytes[__current+3]);
            __current += 4;
            // The header must exceed 4 and fit the caller's range; after that, the limit is
            // narrowed to this record's end.
            if(__structSize <= 4 || ((__index + __structSize) > __indexLimit))
            {
               __status = false;
            }
            else
            {
               __indexLimit = __index + __structSize;

               // A record that ends exactly here succeeds with the remaining values left at their
               // current contents.
               if(__current + 4 > __indexLimit)
               {
                  __status = (__current == __indexLimit);
               }
               else
               {
                  // The uint casts keep a first byte of 0x80 or above from turning the value
                  // negative; bytes 00 00 01 02 give 258.
                  cardIndex = ((uint) __wireBytes[__current] << 24) | ((uint) __wireBytes[__current+1] << 16) | ((uint) __wireBytes[__current+2] << 8) | ((uint) __wireBytes[__current+3]);
                  __current += 4;

                  if(__current + 4 > __indexLimit)
                  {
                     __status = (__current == __indexLimit);
                  }
                  else
                  {
                     dspIndex = ((uint) __wireBytes[__current] << 24) | ((uint) __wireBytes[__current+1] << 16) | ((uint) __wireBytes[__current+2] << 8) | ((uint) __wireBytes[__current+3]);
                     __current += 4;

                     if(__current + 4 > __indexLimit)
                     {
                        __status = (__current == __indexLimit);
                     }
                     else
                     {
                        numTasks = ((uint) __wireBytes[__current] << 24) | ((uint) __wireBytes[__current+1] << 16) | ((uint) __wireBytes[__current+2] << 8) | ((uint) __wireBytes[__current+3]);
                        __current += 4;

                        if(__current + 4 > __indexLimit)
                        {
                           __status = (__current == __indexLimit);
                        }
                        else
                        {
                           numBuffers = ((uint) __wireBytes[__current] << 24) | ((uint) __wireBytes[__current+1] << 16) | ((uint) __wireBytes[__current+2] << 8) | ((uint) __wireBytes[__current+3]);
                           __current += 4;

                           if(__current + 4 > __indexLimit)
                           {
                              __status = (__current == __indexLimit);
                           }
                           else
                           {
                              // This value is read as an int and cast without a range check, so a
                              // number that matches no enum name is kept as it is.
                              dspCodeImageId = (DSPCodeImageIdEnum) ((__wireBytes[__current] << 24) | (__wireBytes[__current+1] << 16) | (__wireBytes[__current+2] << 8) | (__wireBytes[__current+3]));
                              __current += 4;
                           }
                        }
                     }
                  }
               } 
            }
         }

         if(__status)
         {
            __index = __index + __structSize;
         }
         return __status;
      }

      public byte[] PackWireBytes()
      {
         int __structSize = WireByteSize;
         byte[] __wireBytes = new byte[__structSize];
         int __dstIndex = 0;
         PackWireBytes(__wireBytes, ref __dstIndex, __structSize);
         return __wireBytes;
      }

      public void PackWireBytes(byte[] __destination, ref int __index)
      {
         PackWireBytes(__destination, ref __index, WireByteSize);
      }

      /// <summary>
      /// The header comes from WireByteSize, which is 24 for both public callers, so a reader that
      /// walks a list of these records lands exactly on the next one.
      /// </summary>
      private void PackWireBytes(byte[] __destination, ref int __index,  int __structSize)
      {
         __destination[__index++] = (byte) (__structSize >> 24);
         __destination[__index++] = (byte) (__structSize >> 16);
         __destination[__index++] = (byte) (__structSize >> 8);
         __destination[__index++] = (byte) (__structSize);
         __destination[__index++] = (byte) (cardIndex >> 24);
         __destination[__index++] = (byte) (cardIndex >> 16);
         __destination[__index++] = (byte) (cardIndex >> 8);
         __destination[__index++] = (byte) (cardIndex);
         __destination[__index++] = (byte) (dspIndex >> 24);
         __destination[__index++] = (byte) (dspIndex >> 16);
         __destination[__index++] = (byte) (dspIndex >> 8);
         __destination[__index++] = (byte) (dspIndex);
         __destination[__index++] = (byte) (numTasks >> 24);
         __destination[__index++] = (byte) (numTasks >> 16);
         __destination[__index++] = (byte) (numTasks >> 8);
         __destination[__index++] = (byte) (numTasks);
         __destination[__index++] = (byte) (numBuffers >> 24);
         __destination[__index++] = (byte) (numBuffers >> 16);
         __destination[__index++] = (byte) (numBuffers >> 8);
         __destination[__index++] = (byte) (numBuffers);
         __destination[__index++] = (byte) ((uint) dspCodeImageId >>24);
         __destination[__index++] = (byte) ((uint) dspCodeImageId >> 16);
         __destination[__index++] = (byte) ((uint) dspCodeImageId >> 8);
         __destination[__index++] = (byte) ((uint) dspCodeImageId);
      }

      public JsonNode ToJson()
      {
         // The four counts become JSON numbers and the enum becomes its name; no size header is
         // written.
         return new JsonObject {{"cardIndex",(JsonNode)(cardIndex)} ,{"dspIndex",(JsonNode)(dspIndex)} ,{"numTasks",(JsonNode)(numTasks)} ,{"numBuffers",(JsonNode)(numBuffers)} ,{"dspCodeImageId",(JsonNode)(dspCodeImageId.ToString())}};
      }

      /// <summary>
      /// Enum.Parse throws ArgumentException when the text matches no DSPCodeImageIdEnum name or
      /// number.
      /// </summary>
      public void FromJson(JsonNode jvalue)
      {
         cardIndex = (uint)jvalue["cardIndex"];
         dspIndex = (uint)jvalue["dspIndex"];
         numTasks = (uint)jvalue["numTasks"];
         numBuffers = (uint)jvalue["numBuffers"];
         dspCodeImageId = (DSPCodeImageIdEnum) System.Enum.Parse(typeof(DSPCodeImageIdEnum), (string)jvalue["dspCodeImageId"].ToString());
      }

      /// <summary>
      /// A null argument gives false, and an argument of another class makes the cast throw
      /// InvalidCastException. Otherwise the values are compared in declaration order, stopping at
      /// the first difference.
      /// </summary>
      public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
      {
         if(__otherObj == null)
         {
             return false;
         }
         else
         {
            DspSummaryClass other = (DspSummaryClass)(IBAWireStructMarshalingClass)__otherObj;
            if(cardIndex != other.cardIndex)
            {
               return false;
            }
            if(dspIndex != other.dspIndex)
            {
               return false;
            }
            if(numTasks != other.numTasks)
            {
               return false;
            }
            if(numBuffers != other.numBuffers)
            {
               return false;
            }
            if(dspCodeImageId != other.dspCodeImageId)
            {
               return false;
            }
            return true;
         }
      }
   }
}
