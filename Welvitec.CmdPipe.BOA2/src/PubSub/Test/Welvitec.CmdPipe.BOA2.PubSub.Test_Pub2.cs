/*
 * Holds two unsigned 32-bit values, sec and nsec, and converts them to and from a fixed 12-byte
 * big-endian wire form and to and from JSON. Packing writes the total size 12, then sec, then
 * nsec. Unpacking reads the size and bounds every later read by it. It accepts a structure that
 * stops cleanly after the size or after sec, and the unread fields stay unchanged. ValueEquals
 * compares both values.
 */
using System;

using System.Text.Json;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.PubSub.Test
{
    public sealed class PubTime :  IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private uint sec;
        private uint nsec;


        public PubTime()
        {
         sec = default;
nsec = default;
}

        public uint Sec
        {
            get => sec;
            set => sec = value;
        }

        public uint Nsec
        {
            get => nsec;
            set => nsec = value;
        }

        #region IBAWireStructMarshalingClass
        public int WireByteSize
        {
            get
            {
             // Four bytes each for the size prefix, sec and nsec: 12.
             return 12;
}
        }

        public bool SizeIsConstant
        {
            get
            {
        // Both fields have fixed width, so the size never varies.
        return true;
}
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
        /// On success __index moves by the declared size, so a declared size above 12 skips the
        /// extra trailing bytes; on failure it is left in place, though sec may already be
        /// overwritten.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            /* Save the index of the start of the structure so that we can
               move the index by the packed structure size if this unpacking is
               successful. */
            int __beginIndex = __index;

            /* Variables used for unpacking */
            int __structSize = 0;
            bool __success = true;

            /* Unpack struct size */
            if (__beginIndex + 4 <= __indexLimit)
            {
                // A first byte of 0x80 or more makes the size negative, and the check below
                // rejects it.
                __structSize = (int)(__wireBytes[__beginIndex] << 24) |
                               (int)(__wireBytes[__beginIndex + 1] << 16) |
                               (int)(__wireBytes[__beginIndex + 2] << 8) |
                               (int)(__wireBytes[__beginIndex + 3]);
                __beginIndex += 4;

                // The size is counted from the original __index and must end at or before the
                // caller's limit; at index 4 with size 12 and limit 16, the structure fits
                // exactly.
                if (__structSize <= 4 || __index + __structSize > __indexLimit)
                {
                    /* __structSize cannot be <= 4 because the structSize is at least sizeof(uint32) */
                    return false;
                }

                /* Update the index limit (note this is local to this function) */
                __indexLimit = __index + __structSize;
            }
            else
            {
                return false;
            }

            /* Unpack Fields */
            if (__beginIndex + 4 <= __indexLimit)
            {
                // sec is read big-endian; 00 00 01 00 gives 256.
                sec = (uint)(__wireBytes[__beginIndex] << 24) |
                          (uint)(__wireBytes[__beginIndex + 1] << 16) |
                          (uint)(__wireBytes[__beginIndex + 2] << 8) |
                          (uint)(__wireBytes[__beginIndex + 3]);
                __beginIndex += 4;
            }
            else
            {
                // A structure that ends right after the size succeeds with sec and nsec unchanged;
                // a partial word fails.
                __success = __beginIndex == __indexLimit;
                if (__success) __index += __structSize;
                return __success;
            }

            if (__beginIndex + 4 <= __indexLimit)
            {
                // nsec is read the same way; every 32-bit value is accepted.
                nsec = (uint)(__wireBytes[__beginIndex] << 24) |
                          (uint)(__wireBytes[__beginIndex + 1] << 16) |
                          (uint)(__wireBytes[__beginIndex + 2] << 8) |
                          (uint)(__wireBytes[__beginIndex + 3]);
                __beginIndex += 4;
            }
            else
            {
                // Ending exactly after sec succeeds with nsec unchanged.
                __success = __beginIndex == __indexLimit;
                if (__success) __index += __structSize;
                return __success;
            }


            /* Update the source array's index */
            if (__success) __index += __structSize;

            return __success;
        }

        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            // Sized exactly to WireByteSize.
            byte[] __destination = new byte[__structSize];

            int __index = 0;

            PackWireBytes(__destination, ref __index, __structSize);

            return __destination;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            // The caller must leave 12 free bytes from __index, or the writes throw partway
            // through.
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            /* Pack Struct Size */
            __destination[__index++] = (byte)((__structSize >> 24) & 0xFF);
            __destination[__index++] = (byte)((__structSize >> 16) & 0xFF);
            __destination[__index++] = (byte)((__structSize >> 8) & 0xFF);
            __destination[__index++] = (byte)((__structSize) & 0xFF);

            /* Pack Fields */
            __destination[__index++] = (byte)((sec >> 24) & 0xFF);
            __destination[__index++] = (byte)((sec >> 16) & 0xFF);
            __destination[__index++] = (byte)((sec >> 8) & 0xFF);
            __destination[__index++] = (byte)((sec) & 0xFF);

            __destination[__index++] = (byte)((nsec >> 24) & 0xFF);
            __destination[__index++] = (byte)((nsec >> 16) & 0xFF);
            __destination[__index++] = (byte)((nsec >> 8) & 0xFF);
            __destination[__index++] = (byte)((nsec) & 0xFF);
        }
        #endregion //~IBAWireStructMarshalingClass


        #region IBAJsonClass
        public JsonNode ToJson() 
        {
            return new JsonObject
            {
                ["sec"] = sec,
                ["nsec"] = nsec
            };
        }

        public void FromJson(JsonNode jvalue) 
        {
            // Both keys must hold numbers in uint range, or the conversion throws; sec is assigned
            // before nsec is read.
            sec = (uint)jvalue["sec"];
            nsec = (uint)jvalue["nsec"];
        }
        #endregion //~IBAJsonClass

        #region IBAObjectClass
        public Type ValueType() { return typeof(PubTime); }

        public object AsValue() { return this; }

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) return false; /* Not equals for null */

            // An argument of another class makes this cast throw.
            PubTime __otherHdr = (PubTime)__otherObj;

            if (this.sec != __otherHdr.sec) { return false; }
            if (this.nsec != __otherHdr.nsec) { return false; }

            return true;
        }
        #endregion //~IBAObjectClass
    }
} // namespace Welvitec.CmdPipe.BOA2.PubSub.Test
