/*
 * Holds six unsigned 32-bit values and converts them to and from JSON and a 28-byte big-endian
 * wire record. The record is a 4-byte length prefix followed by atMsgType, numWords, partitionId,
 * taskId, taskType and channel in that fixed order, which PackWireBytes writes and UnpackWireBytes
 * reads back. Unpacking checks the prefix against the caller's limit, stops cleanly when a record
 * ends on a field boundary and skips any bytes past channel. ToJson and FromJson use the same six
 * camel-case keys, so a renamed key must change in both.
 */
using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.DSP
{
    sealed public class autoTuneWriteTaskIndexRequestPayload : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        uint atMsgType;
        uint numWords;
        uint partitionId;
        uint taskId;
        uint taskType;
        uint channel;

        public autoTuneWriteTaskIndexRequestPayload()
        {
            atMsgType = new uint();
            numWords = new uint();
            partitionId = new uint();
            taskId = new uint();
            taskType = new uint();
            channel = new uint();
        }

        public uint AtMsgType
        {
            get { return atMsgType; }
            set { atMsgType = value; }
        }

        public uint NumWords
        {
            get { return numWords; }
            set { numWords = value; }
        }

        public uint PartitionId
        {
            get { return partitionId; }
            set { partitionId = value; }
        }

        public uint TaskId
        {
            get { return taskId; }
            set { taskId = value; }
        }

        public uint TaskType
        {
            get { return taskType; }
            set { taskType = value; }
        }

        public uint Channel
        {
            get { return channel; }
            set { channel = value; }
        }

        /// <summary>
        /// The 4-byte prefix plus six 4-byte fields gives 28, and this is also the value written
        /// into the prefix.
        /// </summary>
        public int WireByteSize
        {
            get { return 28; }
        }

        public bool SizeIsConstant
        {
            get { return true; }
        }

        public Type ValueType()
        {
            return typeof(autoTuneWriteTaskIndexRequestPayload);
        }

        public object AsValue()
        {
            return (object)this;
        }

        /// <summary>
        /// Reads from the start of the array with the array length as limit. The advanced position
        /// is discarded, so only the success flag reaches the caller.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// On success __index moves past the record by its declared size. On false it is left
        /// unchanged, but any fields read before the failing check keep their new values.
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
                // A size of 4 or less holds no field, and a size past __indexLimit would read
                // beyond the caller's data.
                if ((__structSize <= 4) || ((__index + __structSize) > __indexLimit))
                    return false;
                // From here every read is bounded by the declared record rather than by the buffer
                // or the caller's limit.
                __indexLimit = __index + __structSize;  // adjust for what is expected

                // The size is at least 5 here, so a declared size of 5 to 7 fails before atMsgType
                // is read.
                if ((__firstIndex + 4) > __indexLimit) return (__firstIndex == __indexLimit);
                // The sum is formed in int. In the default unchecked context the cast to uint
                // keeps the 32-bit pattern, so FF FF FF FF reads as 4294967295.
                atMsgType = (uint)((__wireBytes[__firstIndex] << 24) + (__wireBytes[__firstIndex + 1] << 16) + (__wireBytes[__firstIndex + 2] << 8) + __wireBytes[__firstIndex + 3]);
                __firstIndex = __firstIndex + 4;    // move to the next part of the data

                // Each later field accepts a record that ends exactly here, leaving the remaining
                // fields with their previous values. For example, a declared size of 16 reads
                // atMsgType, numWords and partitionId, reaches the taskId check with __firstIndex
                // equal to the limit and returns true. A size of 18 fails at that same check after
                // those three fields are written.
                if ((__firstIndex + 4) > __indexLimit) { if (__firstIndex != __indexLimit) return false; __index = __indexLimit; return true; }
                numWords = (uint)((__wireBytes[__firstIndex] << 24) + (__wireBytes[__firstIndex + 1] << 16) + (__wireBytes[__firstIndex + 2] << 8) + __wireBytes[__firstIndex + 3]);
                __firstIndex = __firstIndex + 4;    // move to the next part of the data

                if ((__firstIndex + 4) > __indexLimit) { if (__firstIndex != __indexLimit) return false; __index = __indexLimit; return true; }
                partitionId = (uint)((__wireBytes[__firstIndex] << 24) + (__wireBytes[__firstIndex + 1] << 16) + (__wireBytes[__firstIndex + 2] << 8) + __wireBytes[__firstIndex + 3]);
                __firstIndex = __firstIndex + 4;    // move to the next part of the data

                if ((__firstIndex + 4) > __indexLimit) { if (__firstIndex != __indexLimit) return false; __index = __indexLimit; return true; }
                taskId = (uint)((__wireBytes[__firstIndex] << 24) + (__wireBytes[__firstIndex + 1] << 16) + (__wireBytes[__firstIndex + 2] << 8) + __wireBytes[__firstIndex + 3]);
                __firstIndex = __firstIndex + 4;    // move to the next part of the data

                if ((__firstIndex + 4) > __indexLimit) { if (__firstIndex != __indexLimit) return false; __index = __indexLimit; return true; }
                taskType = (uint)((__wireBytes[__firstIndex] << 24) + (__wireBytes[__firstIndex + 1] << 16) + (__wireBytes[__firstIndex + 2] << 8) + __wireBytes[__firstIndex + 3]);
                __firstIndex = __firstIndex + 4;    // move to the next part of the data

                // A record of 24 bytes ends here, so channel keeps its previous value while the
                // other five fields are updated.
                if ((__firstIndex + 4) > __indexLimit) { if (__firstIndex != __indexLimit) return false; __index = __indexLimit; return true; }
                channel = (uint)((__wireBytes[__firstIndex] << 24) + (__wireBytes[__firstIndex + 1] << 16) + (__wireBytes[__firstIndex + 2] << 8) + __wireBytes[__firstIndex + 3]);
                __firstIndex = __firstIndex + 4;    // move to the next part of the data
            }
            else return false;

            // Advancing by the declared size skips trailing bytes: a record declaring 32 bytes
            // yields the six fields and moves __index past all 32.
            __index = __index + __structSize;
            return true;
        }

        public byte[] PackWireBytes()
        {
            // Example: atMsgType 1 with all other fields 0 packs to 00 00 00 1C, then 00 00 00 01,
            // then twenty zero bytes.
            int __structSize = WireByteSize;
            byte[] __destination = new byte[__structSize];
            int __index = 0;
            PackWireBytes(__destination, ref __index, __structSize);
            return __destination;
        }

        /// <summary>
        /// The caller must leave 28 writable bytes from __index, or an array write throws after the
        /// earlier bytes are already written. __index ends 28 further on.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Each value is split most significant byte first, matching the order UnpackWireBytes
        /// reassembles.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)((__structSize & 0xFF000000) >> 24);
            __destination[__index++] = (byte)((__structSize & 0x00FF0000) >> 16);
            __destination[__index++] = (byte)((__structSize & 0x0000FF00) >> 8);
            __destination[__index++] = (byte)((__structSize & 0x000000FF));
            __destination[__index++] = (byte)((atMsgType & 0xFF000000) >> 24);
            __destination[__index++] = (byte)((atMsgType & 0x00FF0000) >> 16);
            __destination[__index++] = (byte)((atMsgType & 0x0000FF00) >> 8);
            __destination[__index++] = (byte)((atMsgType & 0x000000FF));
            __destination[__index++] = (byte)((numWords & 0xFF000000) >> 24);
            __destination[__index++] = (byte)((numWords & 0x00FF0000) >> 16);
            __destination[__index++] = (byte)((numWords & 0x0000FF00) >> 8);
            __destination[__index++] = (byte)((numWords & 0x000000FF));
            __destination[__index++] = (byte)((partitionId & 0xFF000000) >> 24);
            __destination[__index++] = (byte)((partitionId & 0x00FF0000) >> 16);
            __destination[__index++] = (byte)((partitionId & 0x0000FF00) >> 8);
            __destination[__index++] = (byte)((partitionId & 0x000000FF));
            __destination[__index++] = (byte)((taskId & 0xFF000000) >> 24);
            __destination[__index++] = (byte)((taskId & 0x00FF0000) >> 16);
            __destination[__index++] = (byte)((taskId & 0x0000FF00) >> 8);
            __destination[__index++] = (byte)((taskId & 0x000000FF));
            __destination[__index++] = (byte)((taskType & 0xFF000000) >> 24);
            __destination[__index++] = (byte)((taskType & 0x00FF0000) >> 16);
            __destination[__index++] = (byte)((taskType & 0x0000FF00) >> 8);
            __destination[__index++] = (byte)((taskType & 0x000000FF));
            __destination[__index++] = (byte)((channel & 0xFF000000) >> 24);
            __destination[__index++] = (byte)((channel & 0x00FF0000) >> 16);
            __destination[__index++] = (byte)((channel & 0x0000FF00) >> 8);
            __destination[__index++] = (byte)((channel & 0x000000FF));
        }

        public JsonNode ToJson()
        {
            var jsonObj = new JsonObject();
            jsonObj.Add("atMsgType", atMsgType);
            jsonObj.Add("numWords", numWords);
            jsonObj.Add("partitionId", partitionId);
            jsonObj.Add("taskId", taskId);
            jsonObj.Add("taskType", taskType);
            jsonObj.Add("channel", channel);
            return jsonObj;
        }

        /// <summary>
        /// Every key must hold a value convertible to uint. Fields are assigned top to bottom, so a
        /// failing cast leaves the earlier ones already changed.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            atMsgType = (uint)jvalue["atMsgType"];
            numWords = (uint)jvalue["numWords"];
            partitionId = (uint)jvalue["partitionId"];
            taskId = (uint)jvalue["taskId"];
            taskType = (uint)jvalue["taskType"];
            channel = (uint)jvalue["channel"];
        }

        /// <summary>
        /// Fields are compared in wire order and the first mismatch returns false. A non-null
        /// argument of another implementing type makes the cast throw.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) return false;
            autoTuneWriteTaskIndexRequestPayload __otherMessage = (autoTuneWriteTaskIndexRequestPayload)__otherObj;
            if (!(atMsgType == __otherMessage.atMsgType)) return false;
            if (!(numWords == __otherMessage.numWords)) return false;
            if (!(partitionId == __otherMessage.partitionId)) return false;
            if (!(taskId == __otherMessage.taskId)) return false;
            if (!(taskType == __otherMessage.taskType)) return false;
            if (!(channel == __otherMessage.channel)) return false;
            return true;
        }
    }
}
