// This is an automatically generated file, do not hand edit!!
// Generated from: doc/schemas/welvitec/AddPartitionRequest.json

using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.DSP
{
// Add Partition Request Payload
    public sealed class AddPartitionRequestPayload: Welvitec.CmdPipe.BOA2.IBAWireStructMarshalingClass
    {
        /// <summary>
        /// Signed 32-bit field, carried on the wire as a big-endian word right after the 4-byte
        /// length prefix.
        /// </summary>
        private int partitionId;
        private uint numTasks;
        private uint numBuffers;

        /// <summary>
        /// Every field starts at zero, so a field that an unpack never reaches keeps zero on a
        /// fresh instance.
        /// </summary>
        public AddPartitionRequestPayload()
        {
            this.partitionId = default(int);
            this.numTasks = default(uint);
            this.numBuffers = default(uint);

        }

        public int PartitionId
        {
            get => partitionId;
            set => partitionId = value;
        }
        public uint NumTasks
        {
            get => numTasks;
            set => numTasks = value;
        }
        public uint NumBuffers
        {
            get => numBuffers;
            set => numBuffers = value;
        }

        /// <summary>
        /// 16 = 4-byte length prefix + three 4-byte fields; PackWireBytes writes this same number
        /// as the prefix.
        /// </summary>
        public int WireByteSize => 16;
        public bool SizeIsConstant => true;

        public Type ValueType()
        {
            return(Type) typeof(Welvitec.CmdPipe.BOA2.DSP.AddPartitionRequestPayload);
        }
        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Parses from offset 0 with the whole array as the limit; the advanced index is dropped,
        /// so trailing bytes after the struct are ignored.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int index=0;
            return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }

        /// <summary>
        /// Reads a big-endian length prefix at __index, checks that the whole struct fits before
        /// __indexLimit, then parses fields only inside that length; on success __index moves past
        /// the prefix's length (which can exceed 16, skipping extra bytes), on failure __index is
        /// left as it was though fields read so far stay assigned.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __tmpIdx = __index;
            int __size = 0;
            if (!(__tmpIdx + 4 <= __indexLimit))
            {
               return false;
            }

            // A first byte of 0x80 or more makes the int negative, which the following check
            // rejects through __size <= 4.
            __size = ((__wireBytes[__tmpIdx] << 24)
                     | (__wireBytes[__tmpIdx + 1] << 16) 
                     | (__wireBytes[__tmpIdx + 2] << 8) 
                     | (__wireBytes[__tmpIdx + 3]));

            __tmpIdx += 4;

            // The prefix must cover more than itself and end within the limit; e.g. __index 0,
            // prefix 16, limit 20 passes and the limit narrows to 16, while prefix 24 fails.
            if (__size <= 4 || (__index + __size) > __indexLimit)
            {
               return false;
            }

            // Narrowing the limit keeps the field reads inside this struct, not in whatever
            // follows it in the buffer.
            __indexLimit = __index + __size;

            if (!UnpackFields())
            {
               return false;
            }

            __index = __index + __size;
            return true;

            // Reads fields in wire order; a struct that ends exactly on a field boundary is
            // accepted, e.g. size 8 sets only partitionId and leaves numTasks and numBuffers
            // untouched, while 1 to 3 leftover bytes make it fail.
            bool UnpackFields()
            {
                if (!(__tmpIdx + 4 <= __indexLimit))
                {
                   return __tmpIdx == __indexLimit;
                }

                // The byte shifted by 24 lands in the sign bit, so bytes FF FF FF FF give -1.
                partitionId =
                    (__wireBytes[__tmpIdx] << 24
                    | __wireBytes[__tmpIdx+1] << 16
                    | __wireBytes[__tmpIdx+2] << 8
                    | __wireBytes[__tmpIdx+3]);

                __tmpIdx += 4;

                if (!(__tmpIdx + 4 <= __indexLimit))
                {
                   return __tmpIdx == __indexLimit;
                }

                // The uint casts keep the shifts unsigned, so a high first byte gives a large
                // positive value instead of a negative one.
                numTasks =
                    ((uint)__wireBytes[__tmpIdx] << 24
                    | (uint)__wireBytes[__tmpIdx+1] << 16
                    | (uint)__wireBytes[__tmpIdx+2] << 8
                    | (uint)__wireBytes[__tmpIdx+3]);

                __tmpIdx += 4;

                if (!(__tmpIdx + 4 <= __indexLimit))
                {
                   return __tmpIdx == __indexLimit;
                }

                numBuffers =
                    ((uint)__wireBytes[__tmpIdx] << 24
                    | (uint)__wireBytes[__tmpIdx+1] << 16
                    | (uint)__wireBytes[__tmpIdx+2] << 8
                    | (uint)__wireBytes[__tmpIdx+3]);

                __tmpIdx += 4;

                return true;
            }
        }

        /// <summary>
        /// The buffer is exactly WireByteSize long and filled from offset 0.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int __size = WireByteSize;
            byte[] wireBytes = new byte[__size];
            int index=0;

            PackWireBytes(wireBytes, ref index, __size);

            return wireBytes;
        }

        /// <summary>
        /// The caller must leave 16 bytes free from __index; __index ends 16 bytes further on.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Writes the prefix, then each field most significant byte first, in the order
        /// UnpackWireBytes reads; there is no bounds check, so a short destination throws
        /// IndexOutOfRangeException partway through.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;

            __destination[__index++] = (byte)(partitionId >> 24);
            __destination[__index++] = (byte)(partitionId >> 16);
            __destination[__index++] = (byte)(partitionId >> 8);
            __destination[__index++] = (byte) partitionId;

            __destination[__index++] = (byte)(numTasks >> 24);
            __destination[__index++] = (byte)(numTasks >> 16);
            __destination[__index++] = (byte)(numTasks >> 8);
            __destination[__index++] = (byte) numTasks;

            __destination[__index++] = (byte)(numBuffers >> 24);
            __destination[__index++] = (byte)(numBuffers >> 16);
            __destination[__index++] = (byte)(numBuffers >> 8);
            __destination[__index++] = (byte) numBuffers;
        }

        /// <summary>
        /// Keys are the camelCase field names; the wire length prefix has no JSON counterpart.
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject {
                { "partitionId", partitionId},
                { "numTasks", numTasks},
                { "numBuffers", numBuffers},
            };
        }

        /// <summary>
        /// Reads the same three keys ToJson writes, converting each node to the field's numeric
        /// type.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            partitionId = (int)jvalue["partitionId"];
            numTasks = (uint)jvalue["numTasks"];
            numBuffers = (uint)jvalue["numBuffers"];
        }

        /// <summary>
        /// A null argument gives false; an argument of another implementing class makes the cast
        /// throw InvalidCastException; otherwise fields are compared in wire order.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
           if (__otherObj == null)
           {
              return false;
           }

           AddPartitionRequestPayload __other = (AddPartitionRequestPayload) __otherObj;

           if (this.partitionId != __other.partitionId)
           {
              return false;
           }

           if (this.numTasks != __other.numTasks)
           {
              return false;
           }

           if (this.numBuffers != __other.numBuffers)
           {
              return false;
           }

           return true;
        }
    }
}
