/*
 * Holds a user's SIP log text and carries it as a wire struct or as JSON. On the wire it is a
 * 4-byte big-endian size prefix, then a 4-byte count equal to the UTF-8 byte length plus one, then
 * the UTF-8 bytes and a trailing zero byte. Unpacking reverses this and drops the last counted
 * byte. JSON uses a single "log" key.
 */
using System;
using System.Text;
using System.Text.Json.Nodes;
using System.Security.Cryptography;
using Welvitec.CmdPipe.BOA2.VoIPDaemonSharedTypes;
namespace Welvitec.CmdPipe.BOA2.VoIPDaemonSharedTypes
{
   /// <summary>
   /// A copy of a user's SIP log file updated every log save cycle.
   /// </summary>
   public sealed  class VoIPUserLog : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
   {
      /// <summary>
      /// Starts as an empty string, so a fresh instance packs to a count of 1 and a lone zero byte.
      /// </summary>
      private string log;
      public VoIPUserLog() 
      {
         log = string.Empty;
      }

      /// <summary>
      /// A copy of a user's SIP log file (all messages and states).
      /// </summary>
      public string Log
      {
         get
         {
            return log;
         }

         set
         {
            log = value;
         }
      }
      #region IBAMarshalingClass
      public int WireByteSize
      {
         get
         {
            // For "ab": 2 UTF-8 bytes plus the terminator give 3, then adding the 4-byte count and
            // the 4-byte prefix gives 11 bytes in all.
            return 4 + ((Encoding.UTF8.GetByteCount(log) + 1) + 4);
         }
      }
      public bool SizeIsConstant 
      {
         get
         {
            return false;
         }
      }
      public Type ValueType()
      {
         return typeof(VoIPUserLog);
      }
      public object AsValue()
      {
         return this;
      }
      public bool UnpackWireBytes(Byte[] __wireBytes)
      {
         int __index = 0;
         return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
      }
      public bool UnpackWireBytes(Byte[] __wireBytes, ref int __index, int __indexLimit)
      {
         int __currentIndex = __index;
         int __structSize = 0;
         bool __result = false;
         if (__currentIndex + 4 <= __indexLimit)
         {
            __structSize = (__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | (__wireBytes[__currentIndex + 3]);
            __currentIndex += 4;
            if (__structSize <= 4 || (__index + __structSize > __indexLimit))
            {
               __result = false;
            }
            else
            {
               __indexLimit = __index + __structSize;
               do
               {
                  // If fewer than 4 bytes remain for the count, the result is success only when
                  // nothing at all remains, and log is left unchanged.
                  if (__currentIndex + 4 > __indexLimit)
                  {
                     __result = __currentIndex == __indexLimit;
                     break;
                  }

                  uint __structCount = ((uint)(__wireBytes[__currentIndex]) << 24) | ((uint)(__wireBytes[__currentIndex + 1]) << 16) | ((uint)(__wireBytes[__currentIndex + 2]) << 8) | ((uint)(__wireBytes[__currentIndex + 3])); 
                  __currentIndex += 4;
                  // Widened to long so a huge count cannot overflow the int index before the
                  // comparison.
                  if (__currentIndex + (long)__structCount > __indexLimit)
                  {
                     __result = false;
                     break;
                  }

                  // The last counted byte is taken as the terminator and not decoded, so a count
                  // of 3 decodes 2 bytes. Counts of 0 or 1 give an empty string.
                  if (__structCount > 1)
                  {
                     log = Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)__structCount - 1);
                  }
                  else
                  {
                     log = string.Empty;
                  }

                  __currentIndex += (int)__structCount;
                  __result = true;
               } while (false);
            }
         }

         if (__result)
         {
            // Moves past the declared size, so any bytes after the text inside the struct are
            // skipped.
            __index += __structSize;
         }

         return __result;
      }
      public Byte[] PackWireBytes()
      {
         int __structSize = WireByteSize;
         Byte[] __destination = new Byte[__structSize];
         int __index = 0;
         PackWireBytes(__destination, ref __index, __structSize);
         return __destination;
      }

      public void PackWireBytes(Byte[] __destination, ref int __index)
      {
         PackWireBytes(__destination, ref __index, WireByteSize);
      }

      private void PackWireBytes(Byte[] __destination, ref int __index, int __structSize)
      {
         __destination[__index++] = (Byte)(__structSize >> 24);
         __destination[__index++] = (Byte)(__structSize >> 16);
         __destination[__index++] = (Byte)(__structSize >> 8);
         __destination[__index++] = (Byte)(__structSize);
         {
            byte[] bytes = Encoding.UTF8.GetBytes(log);
            // The extra 1 counts the zero byte written after the text.
            uint lengthCount = (uint)(bytes.Length + 1);
            __destination[__index++] = (Byte)(lengthCount >> 24);
            __destination[__index++] = (Byte)(lengthCount >> 16);
            __destination[__index++] = (Byte)(lengthCount >> 8);
            __destination[__index++] = (Byte)(lengthCount);

            bytes.CopyTo(__destination, __index);
            __index += bytes.Length;
            __destination[__index++] = 0; // Force a null termination.
         }
      }
      #endregion

      #region IBAJson
      public JsonNode ToJson()
      {
         JsonNode jresult = new JsonObject
         {
            { "log", log },
         };
         return jresult;
      }

      public void FromJson(JsonNode jvalue)
      {
         // Replaces the whole text with the node's "log" value.
         log = (string)jvalue["log"];
      }
      #endregion
      #region IBAObject
      public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
      {
         if (__otherObj == null )
         {
            return false;
         }
         VoIPUserLog __item = (VoIPUserLog)__otherObj;
         // Ordinal comparison of the two strings.
         if (log != __item.log)
         {
            return false;
         }
         return true;
      }
      #endregion
   }
}
