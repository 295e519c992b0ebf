using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.DSP
{
    /// <summary>
    /// Represents a request to unmute partitions IO on DSP.
    /// </summary>
    public sealed class UnmutePartitionsIORequestPayload : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// The list is created once and never replaced, so callers fill it through PartitionIds;
        /// unpacking and FromJson append to it rather than clearing it.
        /// </summary>
        private readonly List<int> partitionIds;

        /// <summary>
        /// Initializes a new instance of the <see cref="UnmutePartitionsIORequestPayload"/> class.
        /// </summary>
        public UnmutePartitionsIORequestPayload()
        {
            partitionIds = new List<int>();
        }

        /// <summary>
        /// Gets partition Ids.
        /// </summary>
        public List<int> PartitionIds
        {
            get { return partitionIds; }
        }

        /// <summary>
        /// Gets the expected wire byte size.
        /// </summary>
        public int WireByteSize
        {
            get
            {
                // add 4 bytes for the struct size
                return 4 + (4 + (partitionIds.Count * 4)); // variable length
            }
        }

        /// <summary>
        /// Gets a value indicating whether the structure has constant byte size.
        /// </summary>
        public bool SizeIsConstant
        {
            get
            {
                // The size grows with the id list, so callers must ask WireByteSize on each pack
                // instead of caching one value.
                return false;
            }
        }

        /// <summary>
        /// Returns the type of this class.
        /// </summary>
        public Type ValueType()
        {
            return typeof(UnmutePartitionsIORequestPayload);
        }

        /// <summary>
        /// Returns this class as an object.
        /// </summary>
        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Unmarshals (unpacks) the bytes to this instance.
        /// </summary>
        /// <param name="__wireBytes">the complete byte array</param>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0; // pass by reference
            // The whole array is taken as one structure, so bytes after the stated struct size are
            // ignored rather than rejected.
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Unmarshals (unpacks) the bytes to this instance.
        /// </summary>
        /// <param name="__wireBytes">the byte array</param>
        /// <param name="__index">the starting index into the byte array, updated to the ending index upon return</param>
        /// <param name="__indexLimit">the maximum ending index</param>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;

            // short circuit if not enough bytes
            if (__currentIndex + 4 > __indexLimit)
            {
                return false;
            }

            // struct byte count:  the packed size of the structure in bytes
            int __byteCount = (__wireBytes[__currentIndex++] << 24) + (__wireBytes[__currentIndex++] << 16) + (__wireBytes[__currentIndex++] << 8) + (__wireBytes[__currentIndex++]);

            // The stated size counts the four size bytes themselves, so anything up to 4 cannot
            // hold a member; a size running past the limit is refused before any member is read.
            if (__byteCount <= 4 || __index + __byteCount > __indexLimit)
            {
                // missing or invalid structure size
                return false;
            }

            // update so that the index limit is within this structure
            __indexLimit = __index + __byteCount;

            // A structure holding only its size is accepted and leaves the list as it was, so an
            // older shorter sender still unpacks.
            if (__currentIndex == __indexLimit)
            {
                __index += __byteCount;
                return true;
            }

            // member: PartitionIds
            if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, partitionIds))
            {
                return false;
            }

            // The index moves by the stated size, not by what was read, so trailing bytes inside
            // the structure are skipped and the next structure starts where the sender meant it
            // to.
            __index += __byteCount;

            return true;
        }

        /// <summary>
        /// Marshals (packs) this instance into packed bytes.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int __wireByteSize = WireByteSize;
            byte[] __wireBytes = new byte[__wireByteSize];
            int __index = 0;

            // pack the entire structure at one time
            PackWireBytes(__wireBytes, ref __index, __wireByteSize);

            return __wireBytes;
        }

        /// <summary>
        /// Marshals (packs) this instance into packed bytes.
        /// </summary>
        /// <param name="__destination">the byte array</param>
        /// <param name="__index">the starting index into the byte array, updated to the ending index upon return</param>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            // WireByteSize is computed from the current list, so the destination must have that
            // many bytes free from the index on, or the writes overrun it.
            PackWireBytes(__destination, ref __index, WireByteSize);

            return;
        }

        /// <summary>
        /// The main packing method that takes the destination byte array and the struct size as parameters.
        /// </summary>
        /// <param name="__destination">the destination byte array</param>
        /// <param name="__index">the start index (IN), updated to the end index (OUT)</param>
        /// <param name="__structSize">the packed structure size in bytes</param>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // struct byte count:  the packed size of the structure in bytes
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);

            // member: PartitionIds
            __PackHelper1(partitionIds, __destination, ref __index);

            return;
        }

        /// <summary>
        /// Converts this class structure to a JSON object node.
        /// </summary>
        /// <returns>JsonNode</returns>
        public JsonNode ToJson()
        {
            JsonNode __jsonObject = new JsonObject
            {
                { "partitionIds", __ToJsonHelper1(partitionIds) }
            };
            return __jsonObject;
        }

        /// <summary>
        /// Initializes all fields from a JsonNode containing a JSON object.
        /// </summary>
        /// <param name="jvalue">JsonNode containing a JSON object</param>
        public void FromJson(JsonNode jvalue)
        {
            // Json member: partitionIds
            __FromJsonHelper1(jvalue["partitionIds"], partitionIds);
        }

        private JsonNode __ToJsonHelper1(List<int> __member)
        {
            JsonNode jsonArray = new JsonArray();

            foreach (int __val in __member)
            {
                ((JsonArray)jsonArray).Add(__val);
            }

            return jsonArray;
        }

        private void __FromJsonHelper1(JsonNode jvalue, List<int> __l)
        {
            // Each element is cast to int, so a non-integer or missing array throws instead of
            // being skipped.
            foreach (int __val in (JsonArray)jvalue)
            {
                __l.Add(__val);
            }
        }

        /// <summary>
        /// Returns true if they are equal.
        /// </summary>
        /// <param name="__otherObj">the other structure</param>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            // The cast throws if the other object is a different payload type, rather than
            // returning false.
            UnmutePartitionsIORequestPayload __item2 = (UnmutePartitionsIORequestPayload)__otherObj;

            // item: partitionIds
            if (!__CompareHelper1(partitionIds, __item2.partitionIds))
            {
                return false;
            }

            return true;
        }

        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<int> __sequenceList)
        {
            // short circuit if not enough bytes
            if (__currentIndex + 4 > __indexLimit)
            {
                return false;
            }

            // The count is read unsigned and never checked against the remaining bytes up front;
            // the per-element check below stops at the structure end, leaving the elements read so
            // far in the list.
            uint __count = ((uint)__wireBytes[__currentIndex++] << 24) + ((uint)__wireBytes[__currentIndex++] << 16) + ((uint)__wireBytes[__currentIndex++] << 8) + (__wireBytes[__currentIndex++]);

            for (int __i = 0; __i < __count; __i++)
            {
                // check for insufficient data
                if (__currentIndex + 4 > __indexLimit)
                {
                    return false;
                }

                int __val = (__wireBytes[__currentIndex++] << 24) + (__wireBytes[__currentIndex++] << 16) + (__wireBytes[__currentIndex++] << 8) + (__wireBytes[__currentIndex++]);

                __sequenceList.Add(__val);
            }

            return true;
        }

        private void __PackHelper1(List<int> __member, byte[] __destination, ref int __index)
        {
            int __count = __member.Count;

            __destination[__index++] = (byte)(__count >> 24);
            __destination[__index++] = (byte)(__count >> 16);
            __destination[__index++] = (byte)(__count >> 8);
            __destination[__index++] = (byte)(__count);

            foreach (int __val in __member)
            {
                __destination[__index++] = (byte)(__val >> 24);
                __destination[__index++] = (byte)(__val >> 16);
                __destination[__index++] = (byte)(__val >> 8);
                __destination[__index++] = (byte)(__val);
            }
        }

        private bool __CompareHelper1(IEnumerable<int> __item1, IEnumerable<int> __item2)
        {
            using var __item1_iter = __item1.GetEnumerator();
            using var __item2_iter = __item2.GetEnumerator();

            while (__item1_iter.MoveNext())
            {
                // check if this sequence ends before other sequence does
                if (!__item2_iter.MoveNext())
                {
                    return false;
                }

                // Order matters: the same ids in a different order compare unequal.
                if (__item1_iter.Current != __item2_iter.Current)
                {
                    return false;
                }
            }

            // check if other sequence ends before this one does
            return !__item2_iter.MoveNext();
        }
    } // class
} // namespace
