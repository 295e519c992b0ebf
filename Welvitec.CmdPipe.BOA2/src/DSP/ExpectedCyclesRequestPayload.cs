/*
 * Carries two signed 32-bit values, partitionId and handle, and converts them to and from JSON and
 * a 12-byte big-endian wire record. The record is a 4-byte length prefix and then the two fields
 * in that order, and packing and unpacking must keep that order. Unpacking checks the prefix
 * against the caller's limit, accepts a record that stops after partitionId and skips bytes past
 * handle.
 */
using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.DSP
{
    sealed public class ExpectedCyclesRequestPayload : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        int partitionId;
        int handle;

        public ExpectedCyclesRequestPayload()
        {
            partitionId = new int();
            handle = new int();
        }

        public int PartitionId
        {
            get { return partitionId; }
            set { partitionId = value; }
        }

        public int Handle
        {
            get { return handle; }
            set { handle = value; }
        }

        /// <summary>
        /// The 4-byte prefix plus two 4-byte fields gives 12, and this same value is written as the
        /// prefix.
        /// </summary>
        public int WireByteSize
        {
            get { return 12; }
        }

        public bool SizeIsConstant
        {
            get { return true; }
        }

        public Type ValueType()
        {
            return typeof(ExpectedCyclesRequestPayload);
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
        /// On success __index moves past the declared record. On false it stays put, though
        /// partitionId may already have been overwritten.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __firstIndex = __index;
            int __structSize = 0;

            if ((__firstIndex + 4) <= __indexLimit)
            {
                // A top byte of 0x80 or more makes this negative, and the size check rejects it.
                __structSize = ((int)(__wireBytes[__firstIndex]) << 24) + ((int)(__wireBytes[__firstIndex + 1]) << 16) + ((int)(__wireBytes[__firstIndex + 2]) << 8) + (int)__wireBytes[__firstIndex + 3];
                __firstIndex = __firstIndex + 4;    // move to the next part of the data
                if ((__structSize <= 4) || ((__index + __structSize) > __indexLimit))
                    return false;
                __indexLimit = __index + __structSize;  // adjust for what is expected

                // The size here is at least 5, so 5 to 7 fail before any field is read.
                if ((__firstIndex + 4) > __indexLimit) return (__firstIndex == __indexLimit);
                partitionId = (int)((__wireBytes[__firstIndex] << 24) + (__wireBytes[__firstIndex + 1] << 16) + (__wireBytes[__firstIndex + 2] << 8) + __wireBytes[__firstIndex + 3]);
                __firstIndex = __firstIndex + 4;    // move to the next part of the data

                // A record ending after partitionId is accepted and handle keeps its previous
                // value. A declared size of 8 returns true with __index at start plus 8, while a
                // size of 10 returns false after writing partitionId.
                if ((__firstIndex + 4) > __indexLimit) { if (__firstIndex != __indexLimit) return false; __index = __indexLimit; return true; }
                handle = (int)((__wireBytes[__firstIndex] << 24) + (__wireBytes[__firstIndex + 1] << 16) + (__wireBytes[__firstIndex + 2] << 8) + __wireBytes[__firstIndex + 3]);
                __firstIndex = __firstIndex + 4;    // move to the next part of the data
            }
            else return false;

            // Advancing by the declared size means a 16-byte record yields both fields and moves
            // __index past its 4 trailing bytes.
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
        /// The destination needs 12 free bytes from __index, or an array write throws after some
        /// bytes are written.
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
            // A negative int is widened to long for the mask and its top byte still comes out, so
            // a partitionId of -2 packs as FF FF FF FE.
            __destination[__index++] = (byte)((partitionId & 0xFF000000) >> 24);
            __destination[__index++] = (byte)((partitionId & 0x00FF0000) >> 16);
            __destination[__index++] = (byte)((partitionId & 0x0000FF00) >> 8);
            __destination[__index++] = (byte)((partitionId & 0x000000FF));
            __destination[__index++] = (byte)((handle & 0xFF000000) >> 24);
            __destination[__index++] = (byte)((handle & 0x00FF0000) >> 16);
            __destination[__index++] = (byte)((handle & 0x0000FF00) >> 8);
            __destination[__index++] = (byte)((handle & 0x000000FF));
        }

        public JsonNode ToJson()
        {
            var jsonObj = new JsonObject();
            jsonObj.Add("partitionId", partitionId);
            jsonObj.Add("handle", handle);
            return jsonObj;
        }

        public void FromJson(JsonNode jvalue)
        {
            // Both keys must hold values convertible to int. If the second cast fails, partitionId
            // has already been changed.
            partitionId = (int)jvalue["partitionId"];
            handle = (int)jvalue["handle"];
        }

        /// <summary>
        /// A non-null argument of another implementing type makes the cast throw rather than return
        /// false.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) return false;
            ExpectedCyclesRequestPayload __otherMessage = (ExpectedCyclesRequestPayload)__otherObj;
            if (!(partitionId == __otherMessage.partitionId)) return false;
            if (!(handle == __otherMessage.handle)) return false;
            return true;
        }
    }
}
