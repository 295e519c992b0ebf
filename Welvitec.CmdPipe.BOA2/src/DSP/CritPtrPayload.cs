/*
 * Holds three unsigned 32-bit values and converts them to and from JSON and a big-endian wire
 * record: a 4-byte length prefix of 16 followed by offset, countDWords and stride in that order.
 * Packing and unpacking must keep the same field order. Unpacking checks the prefix against the
 * caller's limit, accepts a record that ends early on a field boundary and skips any bytes past
 * the last known field.
 */
using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.DSP
{
    sealed public class CritPtrPayload : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        uint offset;
        uint countDWords;
        uint stride;

        public CritPtrPayload()
        {
            offset = new uint();
            countDWords = new uint();
            stride = new uint();
        }

        public uint Offset
        {
            get { return offset; }
            set { offset = value; }
        }

        public uint CountDWords
        {
            get { return countDWords; }
            set { countDWords = value; }
        }

        public uint Stride
        {
            get { return stride; }
            set { stride = value; }
        }

        public int WireByteSize
        {
            get { return 16; }
        }

        public bool SizeIsConstant
        {
            get { return true; }
        }

        public Type ValueType()
        {
            return typeof(CritPtrPayload);
        }

        public object AsValue()
        {
            return (object)this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// On success __index moves past the record by its declared size. On a false result __index
        /// is left unchanged, though fields read before the failure keep their new values.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __firstIndex = __index;
            int __structSize = 0;

            if ((__firstIndex + 4) <= __indexLimit)
            {
                // A first byte of 0x80 or more makes this int negative, so the check below rejects
                // it.
                __structSize = ((int)(__wireBytes[__firstIndex]) << 24) + ((int)(__wireBytes[__firstIndex + 1]) << 16) + ((int)(__wireBytes[__firstIndex + 2]) << 8) + (int)__wireBytes[__firstIndex + 3];
                __firstIndex = __firstIndex + 4;    // move to the next part of the data
                if ((__structSize <= 4) || ((__index + __structSize) > __indexLimit))
                    return false;
                __indexLimit = __index + __structSize;  // adjust for what is expected

                // The declared size is at least 5 here, so sizes 5 to 7 fail at this point without
                // touching any field.
                if ((__firstIndex + 4) > __indexLimit) return (__firstIndex == __indexLimit);
                // The sum is formed in int. In the default unchecked context the cast to uint
                // keeps the 32-bit pattern, so bytes FF FF FF FF give 4294967295.
                offset = (uint)((__wireBytes[__firstIndex] << 24) + (__wireBytes[__firstIndex + 1] << 16) + (__wireBytes[__firstIndex + 2] << 8) + __wireBytes[__firstIndex + 3]);
                __firstIndex = __firstIndex + 4;    // move to the next part of the data

                // A record that ends exactly here is accepted, and the later fields keep their
                // previous values. A declared size of 8 reads only offset and returns true with
                // __index at start plus 8, while a size of 10 returns false.
                if ((__firstIndex + 4) > __indexLimit) { if (__firstIndex != __indexLimit) return false; __index = __indexLimit; return true; }
                countDWords = (uint)((__wireBytes[__firstIndex] << 24) + (__wireBytes[__firstIndex + 1] << 16) + (__wireBytes[__firstIndex + 2] << 8) + __wireBytes[__firstIndex + 3]);
                __firstIndex = __firstIndex + 4;    // move to the next part of the data

                if ((__firstIndex + 4) > __indexLimit) { if (__firstIndex != __indexLimit) return false; __index = __indexLimit; return true; }
                stride = (uint)((__wireBytes[__firstIndex] << 24) + (__wireBytes[__firstIndex + 1] << 16) + (__wireBytes[__firstIndex + 2] << 8) + __wireBytes[__firstIndex + 3]);
                __firstIndex = __firstIndex + 4;    // move to the next part of the data
            }
            else return false;

            // Advancing by the declared size skips trailing bytes, so a record declaring 20 bytes
            // yields these three fields and moves __index past all 20.
            __index = __index + __structSize;
            return true;
        }

        public byte[] PackWireBytes()
        {
            // Example: offset 1, countDWords 2 and stride 3 pack to 00 00 00 10 00 00 00 01 00 00
            // 00 02 00 00 00 03, and the one-argument UnpackWireBytes reads them back unchanged.
            int __structSize = WireByteSize;
            byte[] __destination = new byte[__structSize];
            int __index = 0;
            PackWireBytes(__destination, ref __index, __structSize);
            return __destination;
        }

        /// <summary>
        /// The caller must leave 16 free bytes from __index, or an array write throws after the
        /// earlier bytes are already written.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)((__structSize & 0xFF000000) >> 24);
            __destination[__index++] = (byte)((__structSize & 0x00FF0000) >> 16);
            __destination[__index++] = (byte)((__structSize & 0x0000FF00) >> 8);
            __destination[__index++] = (byte)((__structSize & 0x000000FF));
            __destination[__index++] = (byte)((offset & 0xFF000000) >> 24);
            __destination[__index++] = (byte)((offset & 0x00FF0000) >> 16);
            __destination[__index++] = (byte)((offset & 0x0000FF00) >> 8);
            __destination[__index++] = (byte)((offset & 0x000000FF));
            __destination[__index++] = (byte)((countDWords & 0xFF000000) >> 24);
            __destination[__index++] = (byte)((countDWords & 0x00FF0000) >> 16);
            __destination[__index++] = (byte)((countDWords & 0x0000FF00) >> 8);
            __destination[__index++] = (byte)((countDWords & 0x000000FF));
            __destination[__index++] = (byte)((stride & 0xFF000000) >> 24);
            __destination[__index++] = (byte)((stride & 0x00FF0000) >> 16);
            __destination[__index++] = (byte)((stride & 0x0000FF00) >> 8);
            __destination[__index++] = (byte)((stride & 0x000000FF));
        }

        public JsonNode ToJson()
        {
            var jsonObj = new JsonObject();
            jsonObj.Add("offset", offset);
            jsonObj.Add("countDWords", countDWords);
            jsonObj.Add("stride", stride);
            return jsonObj;
        }

        /// <summary>
        /// Each key must hold a value convertible to uint. Fields are assigned in order, so a
        /// failing cast leaves the earlier fields already changed.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            offset = (uint)jvalue["offset"];
            countDWords = (uint)jvalue["countDWords"];
            stride = (uint)jvalue["stride"];
        }

        /// <summary>
        /// A non-null argument of another implementing type makes the cast throw rather than return
        /// false.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) return false;
            CritPtrPayload __otherMessage = (CritPtrPayload)__otherObj;
            if (!(offset == __otherMessage.offset)) return false;
            if (!(countDWords == __otherMessage.countDWords)) return false;
            if (!(stride == __otherMessage.stride)) return false;
            return true;
        }
    }
}
