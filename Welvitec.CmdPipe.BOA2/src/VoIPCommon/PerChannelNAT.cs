/*
 * Holds three nested per-channel NAT settings objects and converts them between a length-prefixed
 * big-endian wire record, JSON and a member-by-member comparison. Every conversion visits the
 * members in the same order, keepAlive, then staticNAT, then stun, and hands each one to that
 * member's own method. The wire record wraps them in a four-byte size that counts its own four
 * bytes. Unpacking writes into the existing member objects in place, so members missing from a
 * short record keep their earlier values.
 */
using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.VoIPCommon
{
    public sealed class PerChannelNAT : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// The members are readonly and built once. The getters hand out these same instances, so
        /// changes made through KeepAlive, StaticNAT or Stun, and by unpacking or FromJson, all
        /// land in this object.
        /// </summary>
        private readonly perChannelKeepAlive keepAlive;
        private readonly PerChannelStaticNAT staticNAT;
        private readonly PerChannelStun stun;

        public PerChannelNAT() 
        {
            keepAlive = new perChannelKeepAlive();
            staticNAT = new PerChannelStaticNAT();
            stun = new PerChannelStun();
        }
        public perChannelKeepAlive KeepAlive => keepAlive;
        public PerChannelStaticNAT StaticNAT => staticNAT;
        public PerChannelStun Stun => stun;
        
        /// <summary>
        /// Only stun is asked for its size at run time. Of the fixed 36, four bytes are the size
        /// prefix, and the other 32 are taken as the packed length of keepAlive and staticNAT
        /// together.
        /// </summary>
        public int WireByteSize => 36+ stun.WireByteSize;

        public bool SizeIsConstant => false;

        public Type ValueType() { return typeof(PerChannelNAT); }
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
          // At least four bytes must remain before the limit to read the size prefix; otherwise
          // the unpack fails and changes nothing.
          bool __status = (__tmpIndex + 4 <= __indexLimit);
          if (__status)
          {
            // The big-endian size includes its own four bytes. A value with the top bit set
            // becomes negative here, so the check below rejects it, along with any size of 4 or
            // less.
            __structSize = (__wireBytes[__tmpIndex] << 24 | __wireBytes[__tmpIndex + 1] << 16 | __wireBytes[__tmpIndex + 2] << 8 | __wireBytes[__tmpIndex + 3]);
            __tmpIndex += 4;
            if ((__structSize <= 4) || ((__index + __structSize) > __indexLimit))
              __status = false;
            else
            {
                // From here the limit is the end of this record, so nested unpacks cannot read
                // into whatever follows it. Reaching that end after keepAlive or staticNAT counts
                // as success and leaves the later members unchanged.
                __indexLimit = __index + __structSize;
                /* special trap to handle when trailing members are dropped.  these get initialized with the previous value */
                if(__indexLimit == __tmpIndex) {__status = true;}
                else if(!keepAlive.UnpackWireBytes(__wireBytes, ref __tmpIndex, __indexLimit)) {__status = false;}
                else if(__indexLimit == __tmpIndex) {__status = true;}
                else if(!staticNAT.UnpackWireBytes(__wireBytes, ref __tmpIndex, __indexLimit)) {__status = false;}
                else if(__indexLimit == __tmpIndex) {__status = true;}
                else if(!stun.UnpackWireBytes(__wireBytes, ref __tmpIndex, __indexLimit)) {__status = false;}
            }
          }
          // On failure the caller's index stays where it was, but members unpacked before the
          // failing one keep their new values. On success the index moves by the declared size
          // rather than by what was read, so extra trailing bytes inside the record are skipped.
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
          byte[] __destination = new byte[__structSize];
          int __index = 0;

          // The array is sized from WireByteSize, so the write fills it exactly only when the
          // members pack to the lengths that size assumed.
          PackWireBytes(__destination, ref __index, __structSize);

          return __destination;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
          // Writes at __index and advances it past the record. The caller must leave WireByteSize
          // bytes of room, because nothing here checks bounds beyond the array's own.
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
          keepAlive.PackWireBytes(__destination, ref __index);
          staticNAT.PackWireBytes(__destination, ref __index);
          stun.PackWireBytes(__destination, ref __index);
        }

        public JsonNode ToJson()
        {
          return new JsonObject()
          {
            {"keepAlive", keepAlive.ToJson()},
            {"staticNAT", staticNAT.ToJson()},
            {"stun", stun.ToJson()}
          };
        }

        /// <summary>
        /// Each key is expected to be present. The ! only silences nullable warnings and adds no
        /// check.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
          keepAlive.FromJson(jvalue["keepAlive"]!);
          staticNAT.FromJson(jvalue["staticNAT"]!);
          stun.FromJson(jvalue["stun"]!);
        }
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
          if(__otherObj == null) { return false; }
          // This is a direct cast, so an object of another marshaling type throws
          // InvalidCastException instead of returning false.
          PerChannelNAT __otherValue = (PerChannelNAT)__otherObj;
          if(!this.keepAlive.ValueEquals(__otherValue.keepAlive)) { return false; }
          if(!this.staticNAT.ValueEquals(__otherValue.staticNAT)) { return false; }
          if(!this.stun.ValueEquals(__otherValue.stun)) { return false; }
          return true;
        }
    }
}
