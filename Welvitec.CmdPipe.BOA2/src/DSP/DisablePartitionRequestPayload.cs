/*
 * Carries one signed 32-bit partitionId and converts it to and from JSON and an 8-byte big-endian
 * wire record: a 4-byte length prefix and then the id. Unpacking checks the prefix against the
 * caller's limit and advances by the declared length, so a longer record is accepted and its extra
 * bytes are skipped.
 */
using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.DSP
{
    sealed public class DisablePartitionRequestPayload : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        int partitionId;

        public DisablePartitionRequestPayload()
        {
            partitionId = new int();
        }

        public int PartitionId
        {
            get { return partitionId; }
            set { partitionId = value; }
        }

        /// <summary>
        /// This is the 4-byte length prefix plus one 4-byte field, and it is also the value written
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
            return typeof(DisablePartitionRequestPayload);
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
        /// __index advances only on success, and a false result leaves it where it was. Declared
        /// sizes 5 to 7 fail at the field check. A size of 12 reads the id and skips the remaining
        /// 4 bytes.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __firstIndex = __index;
            int __structSize = 0;

            if ((__firstIndex + 4) <= __indexLimit)
            {
                // A first byte of 0x80 or more gives a negative size, which the check below
                // rejects.
                __structSize = ((int)(__wireBytes[__firstIndex]) << 24) + ((int)(__wireBytes[__firstIndex + 1]) << 16) + ((int)(__wireBytes[__firstIndex + 2]) << 8) + (int)__wireBytes[__firstIndex + 3];
                __firstIndex = __firstIndex + 4;    // move to the next part of the data
                if ((__structSize <= 4) || ((__index + __structSize) > __indexLimit))
                    return false;
                __indexLimit = __index + __structSize;  // adjust for what is expected

                if ((__firstIndex + 4) > __indexLimit) return (__firstIndex == __indexLimit);
                // The int sum keeps the sign bit, so bytes FF FF FF FE read as -2.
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
        /// The destination needs 8 free bytes from __index, or an array write throws after part of
        /// the record is written.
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
            // For the mask, a negative id is widened to long and still yields its top byte, so -2
            // packs as FF FF FF FE and unpacks back to -2.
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
            // The key must hold a value convertible to int, otherwise the cast fails and
            // partitionId stays as it was.
            partitionId = (int)jvalue["partitionId"];
        }

        /// <summary>
        /// A non-null argument of another implementing type makes the cast throw instead of
        /// returning false.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) return false;
            DisablePartitionRequestPayload __otherMessage = (DisablePartitionRequestPayload)__otherObj;
            if (!(partitionId == __otherMessage.partitionId)) return false;
            return true;
        }
    }
}
