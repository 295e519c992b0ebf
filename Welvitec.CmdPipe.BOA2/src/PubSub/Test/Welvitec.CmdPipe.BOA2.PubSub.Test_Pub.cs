/*
 * Holds a bool and an int and converts them to and from a fixed 12-byte big-endian wire form and
 * to and from JSON. Packing writes the total size 12, then the bool as a four-byte word with the
 * value in its last byte, then the int. Unpacking reads the size and bounds every later read by
 * it. It accepts a structure that stops cleanly after the size or after the bool, and the unread
 * fields keep their old values. ValueEquals compares both fields.
 */
using System;

using System.Text.Json;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.PubSub.Test
{
    public sealed class BogusAddr :  IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private bool first;
        private int second;


        public BogusAddr()
        {
         first = default;
second = default;
}

        public bool First
        {
            get => first;
            set => first = value;
        }

        public int Second
        {
            get => second;
            set => second = value;
        }

        #region IBAWireStructMarshalingClass
        public int WireByteSize
        {
            get
            {
             // Four bytes each for the size prefix, first and second: 4+4+4 = 12.
             return 12;
}
        }

        public bool SizeIsConstant
        {
            get
            {
        // Both fields have fixed width, so the size never changes.
        return true;
}
        }

        /// <summary>
        /// Decodes from offset 0, bounded by the whole array.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// On success __index advances by the declared size, so a declared size above 12 skips the
        /// extra trailing bytes; on failure it stays put, though fields already set keep their new
        /// values.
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
                // A first byte of 0x80 or more gives a negative size, which the next test rejects.
                __structSize = (int)(__wireBytes[__beginIndex] << 24) |
                               (int)(__wireBytes[__beginIndex + 1] << 16) |
                               (int)(__wireBytes[__beginIndex + 2] << 8) |
                               (int)(__wireBytes[__beginIndex + 3]);
                __beginIndex += 4;

                // The size counts its own four bytes from the original __index; with index 0, size
                // 12 and a 12-byte array, the end is exactly the limit and passes.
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
                // Any nonzero byte in the four-byte word reads as true, so 00 00 00 01 and 01 00
                // 00 00 both give true.
                first = __wireBytes[__beginIndex] != 0 || __wireBytes[__beginIndex + 1] != 0 || __wireBytes[__beginIndex + 2] != 0 || __wireBytes[__beginIndex + 3] != 0;
                __beginIndex += 4;
            }
            else
            {
                // A structure that ends right after the size succeeds with both fields unchanged;
                // 1 to 3 stray bytes fail.
                __success = __beginIndex == __indexLimit;
                if (__success) __index += __structSize;
                return __success;
            }

            if (__beginIndex + 4 <= __indexLimit)
            {
                // Reassembles a signed big-endian int; the high bit of the top byte makes it
                // negative, so FF FF FF FF gives -1.
                second = (int)(__wireBytes[__beginIndex] << 24) |
                          (int)(__wireBytes[__beginIndex + 1] << 16) |
                          (int)(__wireBytes[__beginIndex + 2] << 8) |
                          (int)(__wireBytes[__beginIndex + 3]);
                __beginIndex += 4;
            }
            else
            {
                // Ending exactly after first succeeds with second unchanged.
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
            // Exactly 12 bytes, matching WireByteSize.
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
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(first == true ? 1 : 0);

            // second is written with its sign bits, so -1 becomes FF FF FF FF.
            __destination[__index++] = (byte)((second >> 24) & 0xFF);
            __destination[__index++] = (byte)((second >> 16) & 0xFF);
            __destination[__index++] = (byte)((second >> 8) & 0xFF);
            __destination[__index++] = (byte)((second) & 0xFF);
        }
        #endregion //~IBAWireStructMarshalingClass


        #region IBAJsonClass
        public JsonNode ToJson() 
        {
            return new JsonObject
            {
                ["first"] = first,
                ["second"] = second
            };
        }

        public void FromJson(JsonNode jvalue) 
        {
            // Both keys must be present, holding a JSON boolean and a number in int range, or the
            // conversion throws; first is set before second is read.
            first = (bool)jvalue["first"];
            second = (int)jvalue["second"];
        }
        #endregion //~IBAJsonClass

        #region IBAObjectClass
        public Type ValueType() { return typeof(BogusAddr); }

        public object AsValue() { return this; }

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) return false; /* Not equals for null */

            // An argument of another class makes this cast throw.
            BogusAddr __otherHdr = (BogusAddr)__otherObj;

            if (this.first != __otherHdr.first) { return false; }
            if (this.second != __otherHdr.second) { return false; }

            return true;
        }
        #endregion //~IBAObjectClass
    }
} // namespace Welvitec.CmdPipe.BOA2.PubSub.Test
