/*
 * Groups a channel's layer-2 and layer-3 QoS settings and converts them between a length-prefixed
 * big-endian wire record, JSON and a value comparison. Every operation hands off to the two nested
 * records in the same order, qosL2 then qosL3. The outer record adds only its own four-byte size,
 * which counts itself. Unpacking fills the existing nested objects in place.
 */
using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.VoIPCommon
{
    public sealed class PerChannelQoS : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// The nested records are readonly and built once; the getters return these same instances,
        /// and unpacking and FromJson update them without replacing them.
        /// </summary>
        private readonly PerChannelQoSL2 qosL2;
        private readonly PerChannelQoSL3 qosL3;
        public PerChannelQoS() 
        {
            qosL2 = new PerChannelQoSL2();
            qosL3 = new PerChannelQoSL3();
        }
        public PerChannelQoSL2 QosL2 => qosL2;
        public PerChannelQoSL3 QosL3 => qosL3;
        
        /// <summary>
        /// The 16 is the four-byte prefix plus qosL2's constant 12 bytes. For example, if qosL3
        /// packs to 20 bytes, the whole record is 36.
        /// </summary>
        public int WireByteSize => 16+ qosL3.WireByteSize;

        public bool SizeIsConstant => false;

        public Type ValueType() { return typeof(PerChannelQoS); }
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
          // At least four bytes must remain to read the size prefix, or the unpack fails and
          // changes nothing.
          bool __status = (__tmpIndex + 4 <= __indexLimit);
          if (__status)
          {
            // The size counts its own four bytes. A size of 4 or less, or a negative one from a
            // set top bit, is rejected by the next check.
            __structSize = (__wireBytes[__tmpIndex] << 24 | __wireBytes[__tmpIndex + 1] << 16 | __wireBytes[__tmpIndex + 2] << 8 | __wireBytes[__tmpIndex + 3]);
            __tmpIndex += 4;
            if ((__structSize <= 4) || ((__index + __structSize) > __indexLimit))
              __status = false;
            else
            {
                // After the limit is narrowed, a record that ends right after qosL2 still succeeds
                // and leaves qosL3 with its earlier values.
                __indexLimit = __index + __structSize;
                /* special trap to handle when trailing members are dropped.  these get initialized with the previous value */
                if(__indexLimit == __tmpIndex) {__status = true;}
                else if(!qosL2.UnpackWireBytes(__wireBytes, ref __tmpIndex, __indexLimit)) {__status = false;}
                else if(__indexLimit == __tmpIndex) {__status = true;}
                else if(!qosL3.UnpackWireBytes(__wireBytes, ref __tmpIndex, __indexLimit)) {__status = false;}
            }
          }
          // On success the index moves by the declared size, so unknown trailing bytes are
          // skipped. On failure the index stays put, though qosL2 may already have been
          // overwritten.
          if(__status)
          {
            /* only advance index on successful unpack */
            __index = __index + __structSize;
          }
          return __status;
        }

        public byte[] PackWireBytes()
        {
          // The array is sized exactly from WireByteSize.
          int __structSize = WireByteSize;
          byte[] __destination = new byte[__structSize];
          int __index = 0;

          PackWireBytes(__destination, ref __index, __structSize);

          return __destination;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
          // The caller must leave WireByteSize bytes of room after __index; nothing here checks
          // bounds beyond the array's own.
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
          qosL2.PackWireBytes(__destination, ref __index);
          qosL3.PackWireBytes(__destination, ref __index);
        }

        public JsonNode ToJson()
        {
          return new JsonObject()
          {
            {"qosL2", qosL2.ToJson()},
            {"qosL3", qosL3.ToJson()}
          };
        }

        /// <summary>
        /// Both keys are expected to be present; the ! adds no check.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
          qosL2.FromJson(jvalue["qosL2"]!);
          qosL3.FromJson(jvalue["qosL3"]!);
        }
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
          if(__otherObj == null) { return false; }
          // This is a direct cast, so an object of another marshaling type throws
          // InvalidCastException instead of returning false.
          PerChannelQoS __otherValue = (PerChannelQoS)__otherObj;
          if(!this.qosL2.ValueEquals(__otherValue.qosL2)) { return false; }
          if(!this.qosL3.ValueEquals(__otherValue.qosL3)) { return false; }
          return true;
        }
    }
}
