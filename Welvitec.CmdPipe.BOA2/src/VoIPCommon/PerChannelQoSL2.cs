/*
 * Holds two unsigned priority values and converts them between a fixed 12-byte big-endian wire
 * record, JSON numbers and a field-by-field comparison. The record is a four-byte size that counts
 * itself, followed by rtpPriority and callControlPriority as four bytes each. Unpacking accepts a
 * shorter record that stops between fields and keeps the earlier value of any field it leaves out.
 */
using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.VoIPCommon
{
    public sealed class PerChannelQoSL2 : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Both values start at zero until they are set, unpacked or read from JSON.
        /// </summary>
        private uint rtpPriority;
        private uint callControlPriority;
        public PerChannelQoSL2() 
        {
            rtpPriority = 0;
            callControlPriority = 0;
        }
        public uint RtpPriority { get => rtpPriority; set => rtpPriority = value; }
        public uint CallControlPriority { get => callControlPriority; set => callControlPriority = value; }
        
        /// <summary>
        /// The 12 is the four-byte size prefix plus two four-byte fields: 4 + 4 + 4.
        /// </summary>
        public int WireByteSize => 12;

        /// <summary>
        /// True because neither field has a variable length.
        /// </summary>
        public bool SizeIsConstant => true;

        public Type ValueType() { return typeof(PerChannelQoSL2); }
        public object? AsValue() { return this; }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
          int __index = 0;
          return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
          /* read starting octet of structure */
          int __tmpIndex = __index;
          int __structSize = 0;
          // At least four bytes must remain to read the size prefix, or the unpack fails without
          // changing either field.
          bool __status = (__tmpIndex + 4 <= __indexLimit);
          if (__status)
          {
            // The size is read as an int. A size of 0x80000000 or more becomes negative and fails
            // the next check, as does any size of 4 or less.
            __structSize = (__wireBytes[__tmpIndex] << 24 | __wireBytes[__tmpIndex + 1] << 16 | __wireBytes[__tmpIndex + 2] << 8 | __wireBytes[__tmpIndex + 3]);
            __tmpIndex += 4;
            if ((__structSize <= 4) || ((__index + __structSize) > __indexLimit))
              __status = false;
            else
            {
              // The limit becomes this record's end. For example, with a declared size of 8, only
              // rtpPriority is read and callControlPriority keeps its value.
              __indexLimit = __index + __structSize;
              // Before each field, zero remaining bytes means success and one to three remaining
              // bytes mean failure.
              if (__tmpIndex + 4 > __indexLimit)
              {                
                __status = (__tmpIndex == __indexLimit);
              }
              else
              {
                /* unpack rtpPriority */
                rtpPriority = (uint)(__wireBytes[__tmpIndex] << 24 | __wireBytes[__tmpIndex + 1] << 16 | __wireBytes[__tmpIndex + 2] << 8 | __wireBytes[__tmpIndex + 3]);                __tmpIndex += 4;
                // A declared size of 12 reads both fields. A larger size leaves extra bytes that
                // are skipped when the index advances below.
                if (__tmpIndex + 4 > __indexLimit)
                {
                  __status = (__tmpIndex == __indexLimit);
                }
                else
                {
                  /* unpack callControlPriority */
                  callControlPriority = (uint)(__wireBytes[__tmpIndex] << 24 | __wireBytes[__tmpIndex + 1] << 16 | __wireBytes[__tmpIndex + 2] << 8 | __wireBytes[__tmpIndex + 3]);                  __tmpIndex += 4;
                }
              }
            }
          }
          // On success the caller's index moves by the declared size. A failure leaves it
          // unchanged.
          if(__status)
          {
            /* only advance index on successful unpack */
            __index = __index + __structSize;
          }
          return __status;
        }

        public byte[] PackWireBytes()
        {
          // This is always 12 for this type.
          int __structSize = WireByteSize;
          byte[] __destination = new byte[__structSize];
          int __index = 0;

          PackWireBytes(__destination, ref __index, __structSize);

          return __destination;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
          // The caller must leave 12 bytes of room after __index.
          PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
          /* overall struct size */
          __destination[__index++] = (byte)(__structSize >> 24);
          __destination[__index++] = (byte)(__structSize >> 16);
          __destination[__index++] = (byte)(__structSize >> 8);
          __destination[__index++] = (byte)__structSize;
          /* pack members */
          __destination[__index++] = (byte)(rtpPriority >> 24);
          __destination[__index++] = (byte)(rtpPriority >> 16);
          __destination[__index++] = (byte)(rtpPriority >> 8);
          __destination[__index++] = (byte)(rtpPriority);
          __destination[__index++] = (byte)(callControlPriority >> 24);
          __destination[__index++] = (byte)(callControlPriority >> 16);
          __destination[__index++] = (byte)(callControlPriority >> 8);
          __destination[__index++] = (byte)(callControlPriority);
        }

        public JsonNode ToJson()
        {
          // Both values are written as JSON numbers.
          return new JsonObject()
          {
            {"rtpPriority", rtpPriority},
            {"callControlPriority", callControlPriority}
          };
        }

        public void FromJson(JsonNode jvalue)
        {
          // The key must hold a value convertible to uint. The ! only silences nullable warnings
          // and adds no null check.
          rtpPriority = (uint)jvalue["rtpPriority"]!;
          callControlPriority = (uint)jvalue["callControlPriority"]!;
        }
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
          if(__otherObj == null) { return false; }
          // This is a direct cast, so an object of another marshaling type throws
          // InvalidCastException instead of returning false.
          PerChannelQoSL2 __otherValue = (PerChannelQoSL2)__otherObj;
          if(this.rtpPriority != __otherValue.rtpPriority) { return false; }
          if(this.callControlPriority != __otherValue.callControlPriority) { return false; }
          return true;
        }
    }
}
