/*
 * Carries one signed 32-bit partitionId and moves it between JSON and an 8-byte wire record: a
 * 4-byte big-endian length followed by the id, most significant byte first. Unpacking accepts any
 * declared length from 8 up to the caller's limit, reads the id and moves the position past the
 * whole declared length.
 */
using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.DSP
{
    sealed public class EnablePartitionRequestPayload : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        int partitionId;

        public EnablePartitionRequestPayload()
        {
            partitionId = new int();
        }

        public int PartitionId
        {
            get { return partitionId; }
            set { partitionId = value; }
        }

        /// <summary>
        /// The 4-byte length prefix plus the single 4-byte id. PackWireBytes writes this number
        /// into the prefix.
        /// </summary>
        public int WireByteSize
        {
            get { return 8; }
        }

        public bool SizeIsConstant
        {
            get { return true; }
        }

        public Type ValueType()
        {
            return typeof(EnablePartitionRequestPayload);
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
        /// On success, __index moves forward by the declared size. On any false result __index is
        /// untouched, and a declared size of 5, 6 or 7 fails before the id is read.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __firstIndex = __index;
            int __structSize = 0;

            if ((__firstIndex + 4) <= __indexLimit)
            {
                // This is read as a signed int, so a prefix with its top bit set comes out
                // negative and fails the size check.
                __structSize = ((int)(__wireBytes[__firstIndex]) << 24) + ((int)(__wireBytes[__firstIndex + 1]) << 16) + ((int)(__wireBytes[__firstIndex + 2]) << 8) + (int)__wireBytes[__firstIndex + 3];
                __firstIndex = __firstIndex + 4;    // move to the next part of the data
                if ((__structSize <= 4) || ((__index + __structSize) > __indexLimit))
                    return false;
                __indexLimit = __index + __structSize;  // adjust for what is expected

                if ((__firstIndex + 4) > __indexLimit) return (__firstIndex == __indexLimit);
                // The sign bit carries through the int sum: bytes 80 00 00 00 read as -2147483648.
                partitionId = (int)((__wireBytes[__firstIndex] << 24) + (__wireBytes[__firstIndex + 1] << 16) + (__wireBytes[__firstIndex + 2] << 8) + __wireBytes[__firstIndex + 3]);
                __firstIndex = __firstIndex + 4;    // move to the next part of the data
            }
            else return false;

            __index = __index + __structSize;
            return true;
        }

        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            byte[] __destination = new byte[__structSize];
            int __index = 0;
            PackWireBytes(__destination, ref __index, __structSize);
            return __destination;
        }

        /// <summary>
        /// The caller must leave 8 writable bytes from __index, or an array write throws partway
        /// through the record.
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
            // A negative id is widened to long before the mask, so each byte still comes out right
            // and -1 packs as FF FF FF FF.
            __destination[__index++] = (byte)((partitionId & 0xFF000000) >> 24);
            __destination[__index++] = (byte)((partitionId & 0x00FF0000) >> 16);
            __destination[__index++] = (byte)((partitionId & 0x0000FF00) >> 8);
            __destination[__index++] = (byte)((partitionId & 0x000000FF));
        }

        public JsonNode ToJson()
        {
            var jsonObj = new JsonObject();
            jsonObj.Add("partitionId", partitionId);
            return jsonObj;
        }

        public void FromJson(JsonNode jvalue)
        {
            // A missing key, or a value not convertible to int, makes this cast fail rather than
            // default to zero.
            partitionId = (int)jvalue["partitionId"];
        }

        /// <summary>
        /// The cast throws for a non-null argument of a different implementing type.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) return false;
            EnablePartitionRequestPayload __otherMessage = (EnablePartitionRequestPayload)__otherObj;
            if (!(partitionId == __otherMessage.partitionId)) return false;
            return true;
        }
    }
}
