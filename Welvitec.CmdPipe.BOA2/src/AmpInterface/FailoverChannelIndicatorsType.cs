/*
 * Holds two per-channel indicator flags, peak and signal present, and converts them to and from a
 * fixed 12-byte wire record and a JSON object keyed peak and signalPresent. The wire record is a
 * 4-byte big-endian length followed by one 4-byte slot per flag. UnpackWireBytes reads a record
 * within a caller-given limit and advances a shared index; PackWireBytes writes one at a shared
 * index. This lets records be laid out one after another, as a list of channels needs.
 */
using System;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2;
namespace Welvitec.CmdPipe.BOA2.AmpInterface
{
   public sealed class FailoverChannelIndicatorsType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
   {
      private bool peak;
      private bool signalPresent;

      public FailoverChannelIndicatorsType()
      {
         this.peak = false;
         this.signalPresent = false;
      }
      public Boolean Peak
      {
         get { return this.peak; }
         set { this.peak = value; }
      }
      public Boolean SignalPresent
      {
         get { return this.signalPresent; }
         set { this.signalPresent = value; }
      }
      /// <summary>
      /// 12 is the 4-byte length header plus two 4-byte flag slots. It is also the length
      /// PackWireBytes puts in the header.
      /// </summary>
      public int WireByteSize
      {
         get { return 12; }
      }
      public Boolean SizeIsConstant
      {
         get { return true; }
      }
      public Type ValueType()
      {
         return typeof(FailoverChannelIndicatorsType);
      }
      /// <summary>
      /// Returns this same instance, not a copy.
      /// </summary>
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
      /// The length header must exceed 4 and fit within the limit, and each flag is read only if
      /// its 4 bytes fit inside the record. A record of length 8 therefore sets only peak and still
      /// succeeds. __index advances by the declared length, and only on success.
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
                  // The limit narrows to this record's end, so a following record in the same
                  // buffer is never read as a flag.
                  __indexLimit = __index + __structSize;
                  if (__currentIndex + 4 > __indexLimit)
                  {
                     __status = __currentIndex == __indexLimit;
                  }
                  else
                  {
                     // Any nonzero byte among the four makes the flag true.
                     this.peak = (__wireBytes[__currentIndex + 0] != 0 || __wireBytes[__currentIndex + 1] != 0 || __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0);
                     __currentIndex = __currentIndex + 4;
                     if (__currentIndex + 4 > __indexLimit)
                     {
                        __status = __currentIndex == __indexLimit;
                     }
                     else
                     {
                        this.signalPresent = (__wireBytes[__currentIndex + 0] != 0 || __wireBytes[__currentIndex + 1] != 0 || __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0);
                        __currentIndex = __currentIndex + 4;
                     }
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

      public void PackWireBytes(byte[] __destination, ref int __index)
      {
         this.PackWireBytes(__destination, ref __index, this.WireByteSize);
      }

      /// <summary>
      /// After the length header, each flag is written as three zero bytes followed by 1 or 0.
      /// </summary>
      private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
      {
         __destination[__index++] = (byte)(__structSize >> 24);
         __destination[__index++] = (byte)(__structSize >> 16);
         __destination[__index++] = (byte)(__structSize >> 8);
         __destination[__index++] = (byte)(__structSize >> 0);
         __destination[__index++] = (byte)(0);
         __destination[__index++] = (byte)(0);
         __destination[__index++] = (byte)(0);
         __destination[__index++] = (byte)(this.peak ? 1 : 0);
         __destination[__index++] = (byte)(0);
         __destination[__index++] = (byte)(0);
         __destination[__index++] = (byte)(0);
         __destination[__index++] = (byte)(this.signalPresent ? 1 : 0);
      }
      public JsonNode ToJson()
      {
         JsonNode __json = new JsonObject();
         __json["peak"] = this.peak;
         __json["signalPresent"] = this.signalPresent;
         return __json;
      }
      /// <summary>
      /// Both keys must be present with boolean values for the casts to succeed.
      /// </summary>
      public void FromJson(JsonNode jvalue)
      {
         this.peak = (Boolean)jvalue["peak"];
         this.signalPresent = (Boolean)jvalue["signalPresent"];
      }
      /// <summary>
      /// Returns false for null. Any other argument is cast to this class, which throws
      /// InvalidCastException for a different implementation.
      /// </summary>
      public Boolean ValueEquals(IBAWireStructMarshalingClass __otherObj)
      {
         var __status = (__otherObj != null);
         if (!__status) return false;
         {
            var __typedOther = (FailoverChannelIndicatorsType)__otherObj;
            if (this.peak != __typedOther.peak)
            {
               return false;
            }
            if (this.signalPresent != __typedOther.signalPresent)
            {
               return false;
            }
            return true;
         }
      }
   }
}
