/*
 * Combines ToS and DiffServ marking settings into one length-prefixed big-endian wire record, and
 * also converts them to and from JSON and compares them by value. Every operation visits tos then
 * diffServ and hands off to their own methods, adding only a four-byte size that counts itself.
 * Unpacking writes into the existing nested objects, so a record that ends after tos leaves
 * diffServ as it was.
 */
using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.VoIPCommon
{
    public sealed class PerChannelQoSL3 : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// The nested records are readonly and built once. The getters return these same instances,
        /// which unpacking and FromJson update in place.
        /// </summary>
        private readonly VoIPQoSToS tos;
        private readonly VoIPQoSDiffServ diffServ;
        public PerChannelQoSL3() 
        {
            tos = new VoIPQoSToS();
            diffServ = new VoIPQoSDiffServ();
        }
        public VoIPQoSToS Tos => tos;
        public VoIPQoSDiffServ DiffServ => diffServ;
        
        /// <summary>
        /// Both nested sizes are asked for on every read. For example, nested sizes of 8 and 12
        /// give 4 + 8 + 12 = 24.
        /// </summary>
        public int WireByteSize => 4+ tos.WireByteSize+ diffServ.WireByteSize;

        /// <summary>
        /// False because this record does not treat the nested sizes as fixed.
        /// </summary>
        public bool SizeIsConstant => false;

        public Type ValueType() { return typeof(PerChannelQoSL3); }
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
            __structSize = (__wireBytes[__tmpIndex] << 24 | __wireBytes[__tmpIndex + 1] << 16 | __wireBytes[__tmpIndex + 2] << 8 | __wireBytes[__tmpIndex + 3]);
            __tmpIndex += 4;
            // Sizes of 4 or less, negative sizes from a set top bit, and sizes that run past the
            // caller's limit all fail here.
            if ((__structSize <= 4) || ((__index + __structSize) > __indexLimit))
              __status = false;
            else
            {
                // The limit becomes this record's end, so tos and diffServ cannot read past it.
                // Ending right after tos counts as success.
                __indexLimit = __index + __structSize;
                /* special trap to handle when trailing members are dropped.  these get initialized with the previous value */
                if(__indexLimit == __tmpIndex) {__status = true;}
                else if(!tos.UnpackWireBytes(__wireBytes, ref __tmpIndex, __indexLimit)) {__status = false;}
                else if(__indexLimit == __tmpIndex) {__status = true;}
                else if(!diffServ.UnpackWireBytes(__wireBytes, ref __tmpIndex, __indexLimit)) {__status = false;}
            }
          }
          // On success the index advances by the declared size, which skips unknown trailing
          // bytes. On failure the index stays put, but tos may already hold new values.
          if(__status)
          {
            /* only advance index on successful unpack */
            __index = __index + __structSize;
          }
          return __status;
        }

        public byte[] PackWireBytes()
        {
          int __structSize = WireByteSize;
          // The array is sized exactly from WireByteSize.
          byte[] __destination = new byte[__structSize];
          int __index = 0;

          PackWireBytes(__destination, ref __index, __structSize);

          return __destination;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
          // The caller must leave WireByteSize bytes of room after __index; only the array's own
          // bounds are checked.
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
          tos.PackWireBytes(__destination, ref __index);
          diffServ.PackWireBytes(__destination, ref __index);
        }

        public JsonNode ToJson()
        {
          return new JsonObject()
          {
            {"tos", tos.ToJson()},
            {"diffServ", diffServ.ToJson()}
          };
        }

        public void FromJson(JsonNode jvalue)
        {
          // Both keys are expected to be present; the ! adds no check.
          tos.FromJson(jvalue["tos"]!);
          diffServ.FromJson(jvalue["diffServ"]!);
        }
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
          if(__otherObj == null) { return false; }
          // This is a direct cast, so an object of another marshaling type throws
          // InvalidCastException instead of returning false.
          PerChannelQoSL3 __otherValue = (PerChannelQoSL3)__otherObj;
          if(!this.tos.ValueEquals(__otherValue.tos)) { return false; }
          if(!this.diffServ.ValueEquals(__otherValue.diffServ)) { return false; }
          return true;
        }
    }
}
