/*
 * Holds eight settings for one channel (gain, phantom power, mute, level, minimum and maximum
 * level, invert and a signal-present threshold) and converts them to and from a fixed 36-byte wire
 * record and a JSON object. The wire record is a 4-byte big-endian length followed by one 4-byte
 * slot per field, in declaration order. PackWireBytes writes the record and UnpackWireBytes reads
 * it back, both through a shared ref index, so records can sit one after another in a larger
 * buffer. ToJson and FromJson use keys named after the fields, and ValueEquals compares every
 * field.
 */
using System;
using System.Text;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2;
namespace Welvitec.CmdPipe.BOA2.AmpInterface
{
   public sealed class FailoverChannelAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
   {
      private float gain;
      private bool phantomPower;
      private bool mute;
      private float level;
      private float minLevel;
      private float maxLevel;
      private bool invert;
      private float signalPresentThreshold;

      /// <summary>
      /// Sets every field to zero or false. If a record shorter than 36 bytes is unpacked into a
      /// fresh instance, the fields past its end keep these values.
      /// </summary>
      public FailoverChannelAttrs()
      {
         this.gain = 0;
         this.phantomPower = false;
         this.mute = false;
         this.level = 0;
         this.minLevel = 0;
         this.maxLevel = 0;
         this.invert = false;
         this.signalPresentThreshold = 0;
      }
      /// <summary>
      /// Setters store values as given. No check ties Level to MinLevel and MaxLevel, and the wire
      /// and JSON forms carry whatever is stored.
      /// </summary>
      public Single Gain
      {
         get { return this.gain; }
         set { this.gain = value; }
      }
      public Boolean PhantomPower
      {
         get { return this.phantomPower; }
         set { this.phantomPower = value; }
      }
      public Boolean Mute
      {
         get { return this.mute; }
         set { this.mute = value; }
      }
      public Single Level
      {
         get { return this.level; }
         set { this.level = value; }
      }
      public Single MinLevel
      {
         get { return this.minLevel; }
         set { this.minLevel = value; }
      }
      public Single MaxLevel
      {
         get { return this.maxLevel; }
         set { this.maxLevel = value; }
      }
      public Boolean Invert
      {
         get { return this.invert; }
         set { this.invert = value; }
      }
      public Single SignalPresentThreshold
      {
         get { return this.signalPresentThreshold; }
         set { this.signalPresentThreshold = value; }
      }
      /// <summary>
      /// 36 is the 4-byte length header plus eight 4-byte field slots. PackWireBytes writes exactly
      /// this many bytes and puts this value in the header.
      /// </summary>
      public int WireByteSize
      {
         get { return 36; }
      }
      /// <summary>
      /// True because every field has a fixed slot, so WireByteSize does not depend on the field
      /// values.
      /// </summary>
      public Boolean SizeIsConstant
      {
         get { return true; }
      }
      public Type ValueType()
      {
         return typeof(FailoverChannelAttrs);
      }
      /// <summary>
      /// Returns this instance itself, not a copy, so changes made through the result change this
      /// object.
      /// </summary>
      public object AsValue()
      {
         return this;
      }
      /// <summary>
      /// Decodes from offset 0 with the array length as the limit. Bytes after the record are
      /// ignored and not reported.
      /// </summary>
      public Boolean UnpackWireBytes(byte[] __wireBytes)
      {
         var __index = 0;
         return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
      }
      /// <summary>
      /// Reads one record starting at __index without reading past __indexLimit. On success,
      /// __index moves past the whole record by the header's length. On failure, __index stays
      /// where it was, but fields decoded before the failure keep their new values.
      /// </summary>
      public Boolean UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
      {
         var __currentIndex = __index;
         int __structSize = 0;

         // The 4-byte length header must fit before the limit.
         var __status = (__currentIndex + 4 <= __indexLimit);
         if (__status)
         {
            // The length is read big-endian into an int. A first byte of 0x80 or more makes it
            // negative, which the > 4 test below rejects.
            __structSize = (int)__wireBytes[__currentIndex + 0] << 24 | (int)__wireBytes[__currentIndex + 1] << 16 | (int)__wireBytes[__currentIndex + 2] << 8 | (int)__wireBytes[__currentIndex + 3] << 0;
            __currentIndex = __currentIndex + 4;
            var __status1 = __status;
            // A length of 4 or less would hold no field data, so it is rejected.
            var __status2 = __status && __structSize > 4;
            __status = __status1 && __status2;
            if (__status)
            {
               // The whole declared record must fit inside the caller's limit.
               if (__index + __structSize > __indexLimit)
               {
                  __status = false;
               }
               else
               {
                  // From here the limit is this record's own end, so no field is read past it even
                  // when more data follows in the buffer.
                  __indexLimit = __index + __structSize;
                  if (__currentIndex + 4 > __indexLimit)
                  {
                     // With fewer than 4 bytes left, the read succeeds only if it stopped exactly
                     // at the record end. For example, a record of length 12 at index 0 reads gain
                     // and phantomPower, then currentIndex is 12, equal to the limit, so the
                     // status is true. A record of length 10 leaves currentIndex at 8 with 2 bytes
                     // over, so the status is false.
                     __status = __currentIndex == __indexLimit;
                  }
                  else
                  {
                     // The four bytes are copied in reverse before BitConverter.ToSingle. This
                     // undoes the reversal PackWireBytes applies, so packing and then unpacking on
                     // the same host gives back the same float bits.
                     byte[] __psBuff = new byte[4];
                     __psBuff[0] = __wireBytes[__currentIndex + 3];
                     __psBuff[1] = __wireBytes[__currentIndex + 2];
                     __psBuff[2] = __wireBytes[__currentIndex + 1];
                     __psBuff[3] = __wireBytes[__currentIndex + 0];
                     this.gain = System.BitConverter.ToSingle(__psBuff, 0);
                     __currentIndex = __currentIndex + 4;
                     if (__currentIndex + 4 > __indexLimit)
                     {
                        __status = __currentIndex == __indexLimit;
                     }
                     else
                     {
                        // A flag slot is true if any of its four bytes is nonzero. This accepts
                        // more than the 0 or 1 in the last byte that PackWireBytes writes.
                        this.phantomPower = (__wireBytes[__currentIndex + 0] != 0 || __wireBytes[__currentIndex + 1] != 0 || __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0);
                        __currentIndex = __currentIndex + 4;
                        if (__currentIndex + 4 > __indexLimit)
                        {
                           __status = __currentIndex == __indexLimit;
                        }
                        else
                        {
                           this.mute = (__wireBytes[__currentIndex + 0] != 0 || __wireBytes[__currentIndex + 1] != 0 || __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0);
                           __currentIndex = __currentIndex + 4;
                           if (__currentIndex + 4 > __indexLimit)
                           {
                              __status = __currentIndex == __indexLimit;
                           }
                           else
                           {
                              byte[] __psBuff1 = new byte[4];
                              __psBuff1[0] = __wireBytes[__currentIndex + 3];
                              __psBuff1[1] = __wireBytes[__currentIndex + 2];
                              __psBuff1[2] = __wireBytes[__currentIndex + 1];
                              __psBuff1[3] = __wireBytes[__currentIndex + 0];
                              this.level = System.BitConverter.ToSingle(__psBuff1, 0);
                              __currentIndex = __currentIndex + 4;
                              if (__currentIndex + 4 > __indexLimit)
                              {
                                 __status = __currentIndex == __indexLimit;
                              }
                              else
                              {
                                 byte[] __psBuff2 = new byte[4];
                                 __psBuff2[0] = __wireBytes[__currentIndex + 3];
                                 __psBuff2[1] = __wireBytes[__currentIndex + 2];
                                 __psBuff2[2] = __wireBytes[__currentIndex + 1];
                                 __psBuff2[3] = __wireBytes[__currentIndex + 0];
                                 this.minLevel = System.BitConverter.ToSingle(__psBuff2, 0);
                                 __currentIndex = __currentIndex + 4;
                                 if (__currentIndex + 4 > __indexLimit)
                                 {
                                    __status = __currentIndex == __indexLimit;
                                 }
                                 else
                                 {
                                    byte[] __psBuff3 = new byte[4];
                                    __psBuff3[0] = __wireBytes[__currentIndex + 3];
                                    __psBuff3[1] = __wireBytes[__currentIndex + 2];
                                    __psBuff3[2] = __wireBytes[__currentIndex + 1];
                                    __psBuff3[3] = __wireBytes[__currentIndex + 0];
                                    this.maxLevel = System.BitConverter.ToSingle(__psBuff3, 0);
                                    __currentIndex = __currentIndex + 4;
                                    if (__currentIndex + 4 > __indexLimit)
                                    {
                                       __status = __currentIndex == __indexLimit;
                                    }
                                    else
                                    {
                                       this.invert = (__wireBytes[__currentIndex + 0] != 0 || __wireBytes[__currentIndex + 1] != 0 || __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0);
                                       __currentIndex = __currentIndex + 4;
                                       if (__currentIndex + 4 > __indexLimit)
                                       {
                                          __status = __currentIndex == __indexLimit;
                                       }
                                       else
                                       {
                                          byte[] __psBuff4 = new byte[4];
                                          __psBuff4[0] = __wireBytes[__currentIndex + 3];
                                          __psBuff4[1] = __wireBytes[__currentIndex + 2];
                                          __psBuff4[2] = __wireBytes[__currentIndex + 1];
                                          __psBuff4[3] = __wireBytes[__currentIndex + 0];
                                          this.signalPresentThreshold = System.BitConverter.ToSingle(__psBuff4, 0);
                                          __currentIndex = __currentIndex + 4;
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
         }
         // __index moves by the declared length, not by the bytes actually read. A longer record
         // with extra trailing bytes is therefore skipped whole, and the next record starts in the
         // right place.
         if (__status)
         {
            __index = __index + __structSize;
         }
         return __status;
      }
      /// <summary>
      /// Allocates a new 36-byte array and packs the record at offset 0.
      /// </summary>
      public byte[] PackWireBytes()
      {
         var __size = this.WireByteSize;
         byte[] __destination = new byte[__size];
         var __index = 0;
         this.PackWireBytes(__destination, ref __index, __size);
         return __destination;
      }

      /// <summary>
      /// Writes WireByteSize bytes into __destination starting at __index and advances __index by
      /// that many. The caller must supply room for all of them.
      /// </summary>
      public void PackWireBytes(byte[] __destination, ref int __index)
      {
         this.PackWireBytes(__destination, ref __index, this.WireByteSize);
      }

      /// <summary>
      /// Writes __structSize as a big-endian header, then each field in the order UnpackWireBytes
      /// reads them. Floats go out as BitConverter's bytes in reverse order, which on a
      /// little-endian host puts the most significant byte first.
      /// </summary>
      private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
      {
         __destination[__index++] = (byte)(__structSize >> 24);
         __destination[__index++] = (byte)(__structSize >> 16);
         __destination[__index++] = (byte)(__structSize >> 8);
         __destination[__index++] = (byte)(__structSize >> 0);
         byte[] __buff = System.BitConverter.GetBytes(this.gain);
         __destination[__index++] = __buff[3];
         __destination[__index++] = __buff[2];
         __destination[__index++] = __buff[1];
         __destination[__index++] = __buff[0];
         // Each flag takes a full 4-byte slot: three zero bytes, then 1 or 0.
         __destination[__index++] = (byte)(0);
         __destination[__index++] = (byte)(0);
         __destination[__index++] = (byte)(0);
         __destination[__index++] = (byte)(this.phantomPower ? 1 : 0);
         __destination[__index++] = (byte)(0);
         __destination[__index++] = (byte)(0);
         __destination[__index++] = (byte)(0);
         __destination[__index++] = (byte)(this.mute ? 1 : 0);
         byte[] __buff1 = System.BitConverter.GetBytes(this.level);
         __destination[__index++] = __buff1[3];
         __destination[__index++] = __buff1[2];
         __destination[__index++] = __buff1[1];
         __destination[__index++] = __buff1[0];
         byte[] __buff2 = System.BitConverter.GetBytes(this.minLevel);
         __destination[__index++] = __buff2[3];
         __destination[__index++] = __buff2[2];
         __destination[__index++] = __buff2[1];
         __destination[__index++] = __buff2[0];
         byte[] __buff3 = System.BitConverter.GetBytes(this.maxLevel);
         __destination[__index++] = __buff3[3];
         __destination[__index++] = __buff3[2];
         __destination[__index++] = __buff3[1];
         __destination[__index++] = __buff3[0];
         __destination[__index++] = (byte)(0);
         __destination[__index++] = (byte)(0);
         __destination[__index++] = (byte)(0);
         __destination[__index++] = (byte)(this.invert ? 1 : 0);
         byte[] __buff4 = System.BitConverter.GetBytes(this.signalPresentThreshold);
         __destination[__index++] = __buff4[3];
         __destination[__index++] = __buff4[2];
         __destination[__index++] = __buff4[1];
         __destination[__index++] = __buff4[0];
      }
      /// <summary>
      /// Keys are the camelCase field names, and FromJson reads the same keys.
      /// </summary>
      public JsonNode ToJson()
      {
         JsonNode __json = new JsonObject();
         __json["gain"] = this.gain;
         __json["phantomPower"] = this.phantomPower;
         __json["mute"] = this.mute;
         __json["level"] = this.level;
         __json["minLevel"] = this.minLevel;
         __json["maxLevel"] = this.maxLevel;
         __json["invert"] = this.invert;
         __json["signalPresentThreshold"] = this.signalPresentThreshold;
         return __json;
      }
      /// <summary>
      /// Each key is read with an explicit cast, so every key that ToJson writes must be present
      /// with a value of the matching kind. Fields are assigned one by one as they are read.
      /// </summary>
      public void FromJson(JsonNode jvalue)
      {
         this.gain = (Single)jvalue["gain"];
         this.phantomPower = (Boolean)jvalue["phantomPower"];
         this.mute = (Boolean)jvalue["mute"];
         this.level = (Single)jvalue["level"];
         this.minLevel = (Single)jvalue["minLevel"];
         this.maxLevel = (Single)jvalue["maxLevel"];
         this.invert = (Boolean)jvalue["invert"];
         this.signalPresentThreshold = (Single)jvalue["signalPresentThreshold"];
      }
      /// <summary>
      /// Returns false for null. Any other argument is cast to this class, so passing a different
      /// implementation throws InvalidCastException. Floats compare with !=, so a NaN field never
      /// equals itself, while 0 and -0 compare equal.
      /// </summary>
      public Boolean ValueEquals(IBAWireStructMarshalingClass __otherObj)
      {
         var __status = (__otherObj != null);
         if (!__status) return false;
         {
            var __typedOther = (FailoverChannelAttrs)__otherObj;
            if (this.gain != __typedOther.gain)
            {
               return false;
            }
            if (this.phantomPower != __typedOther.phantomPower)
            {
               return false;
            }
            if (this.mute != __typedOther.mute)
            {
               return false;
            }
            if (this.level != __typedOther.level)
            {
               return false;
            }
            if (this.minLevel != __typedOther.minLevel)
            {
               return false;
            }
            if (this.maxLevel != __typedOther.maxLevel)
            {
               return false;
            }
            if (this.invert != __typedOther.invert)
            {
               return false;
            }
            if (this.signalPresentThreshold != __typedOther.signalPresentThreshold)
            {
               return false;
            }
            return true;
         }
      }
   }
}
