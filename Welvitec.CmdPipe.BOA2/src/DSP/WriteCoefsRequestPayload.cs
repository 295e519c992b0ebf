using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.DSP
{
    /// <summary>
    /// Represents a request to write coefficients.
    /// </summary>
    public sealed class WriteCoefsRequestPayload : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private int partitionId;
        private int handle;
        private int coefGroupIdx;
        private int offsetIdx;
        private uint stride;
        /// <summary>
        /// The list is created once and only appended to by unpacking and FromJson, so reusing an
        /// instance adds to earlier coefficients.
        /// </summary>
        private readonly List<uint> coefs;

        /// <summary>
        /// Initializes a new instance of the <see cref="WriteCoefsRequestPayload"/> class.
        /// </summary>
        public WriteCoefsRequestPayload()
        {
            partitionId = 0;
            handle = 0;
            coefGroupIdx = 0;
            offsetIdx = 0;
            stride = 0;
            coefs = new List<uint>();
        }

        /// <summary>
        /// Gets or sets the partition id.
        /// </summary>
        public int PartitionId
        {
            get { return partitionId; }
            set { partitionId = value; }
        }

        /// <summary>
        /// Gets or sets the handle.
        /// </summary>
        public int Handle
        {
            get { return handle; }
            set { handle = value; }
        }

        /// <summary>
        /// Gets or sets the coef group index.
        /// </summary>
        public int CoefGroupIdx
        {
            get { return coefGroupIdx; }
            set { coefGroupIdx = value; }
        }

        /// <summary>
        /// Gets or sets the offset index.
        /// </summary>
        public int OffsetIdx
        {
            get { return offsetIdx; }
            set { offsetIdx = value; }
        }

        /// <summary>
        /// Gets or sets the stride.
        /// </summary>
        public uint Stride
        {
            get { return stride; }
            set { stride = value; }
        }

        /// <summary>
        /// Gets coefficient data.
        /// </summary>
        public List<uint> Coefs
        {
            get { return coefs; }
        }

        /// <summary>
        /// Gets the expected wire byte size.
        /// </summary>
        public int WireByteSize
        {
            get
            {
                // add 4 bytes for the struct size
                return 24 + (4 + ((int)coefs.Count * 4)); // variable length
            }
        }

        /// <summary>
        /// Gets a value indicating whether the structure has constant byte size.
        /// </summary>
        public bool SizeIsConstant
        {
            get
            {
                // The size follows the coefficient count, so WireByteSize must be read again after
                // the list changes.
                return false;
            }
        }

        /// <summary>
        /// Returns the type of this class.
        /// </summary>
        public Type ValueType()
        {
            return typeof(WriteCoefsRequestPayload);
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

            // The stated size includes its own four bytes; 4 or less, or past the limit, is
            // refused before any member is read.
            if (__byteCount <= 4 || __index + __byteCount > __indexLimit)
            {
                // missing or invalid structure size
                return false;
            }

            // update so that the index limit is within this structure
            __indexLimit = __index + __byteCount;

            // check for insufficient data
            if (__currentIndex + 4 > __indexLimit)
            {
                // Each scalar is read only when four bytes remain; a structure that ends between
                // members keeps the later ones at their current values, and a cut inside one
                // fails.
                if (__currentIndex != __indexLimit)
                {
                    return false;
                }

                __index += __byteCount;
                return true;
            }

            // member: PartitionId
            partitionId = (__wireBytes[__currentIndex++] << 24) + (__wireBytes[__currentIndex++] << 16) + (__wireBytes[__currentIndex++] << 8) + (__wireBytes[__currentIndex++]);

            // check for insufficient data
            if (__currentIndex + 4 > __indexLimit)
            {
                if (__currentIndex != __indexLimit)
                {
                    return false;
                }

                __index += __byteCount;
                return true;
            }

            // member: Handle
            handle = (__wireBytes[__currentIndex++] << 24) + (__wireBytes[__currentIndex++] << 16) + (__wireBytes[__currentIndex++] << 8) + (__wireBytes[__currentIndex++]);

            // check for insufficient data
            if (__currentIndex + 4 > __indexLimit)
            {
                if (__currentIndex != __indexLimit)
                {
                    return false;
                }

                __index += __byteCount;
                return true;
            }

            // member: CoefGroupIdx
            coefGroupIdx = (__wireBytes[__currentIndex++] << 24) + (__wireBytes[__currentIndex++] << 16) + (__wireBytes[__currentIndex++] << 8) + (__wireBytes[__currentIndex++]);

            // check for insufficient data
            if (__currentIndex + 4 > __indexLimit)
            {
                if (__currentIndex != __indexLimit)
                {
                    return false;
                }

                __index += __byteCount;
                return true;
            }

            // member: OffsetIdx
            offsetIdx = (__wireBytes[__currentIndex++] << 24) + (__wireBytes[__currentIndex++] << 16) + (__wireBytes[__currentIndex++] << 8) + (__wireBytes[__currentIndex++]);

            // check for insufficient data
            if (__currentIndex + 4 > __indexLimit)
            {
                if (__currentIndex != __indexLimit)
                {
                    return false;
                }

                __index += __byteCount;
                return true;
            }

            // member: Stride
            stride = (uint)((__wireBytes[__currentIndex++] << 24) + (__wireBytes[__currentIndex++] << 16) + (__wireBytes[__currentIndex++] << 8) + (__wireBytes[__currentIndex++]));

            // do not process the remainder if at the end of the structure
            if (__currentIndex == __indexLimit)
            {
                __index += __byteCount;
                return true;
            }

            // member: Coefs
            if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, coefs))
            {
                return false;
            }

            // The index moves by the stated size, so unread trailing bytes inside the structure
            // are skipped.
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
            // The destination must hold WireByteSize bytes from the index for the current list;
            // nothing checks this before writing.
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

            // member: PartitionId
            __destination[__index++] = (byte)(partitionId >> 24);
            __destination[__index++] = (byte)(partitionId >> 16);
            __destination[__index++] = (byte)(partitionId >> 8);
            __destination[__index++] = (byte)(partitionId);

            // member: Handle
            __destination[__index++] = (byte)(handle >> 24);
            __destination[__index++] = (byte)(handle >> 16);
            __destination[__index++] = (byte)(handle >> 8);
            __destination[__index++] = (byte)(handle);

            // member: CoefGroupIdx
            __destination[__index++] = (byte)(coefGroupIdx >> 24);
            __destination[__index++] = (byte)(coefGroupIdx >> 16);
            __destination[__index++] = (byte)(coefGroupIdx >> 8);
            __destination[__index++] = (byte)(coefGroupIdx);

            // member: OffsetIdx
            __destination[__index++] = (byte)(offsetIdx >> 24);
            __destination[__index++] = (byte)(offsetIdx >> 16);
            __destination[__index++] = (byte)(offsetIdx >> 8);
            __destination[__index++] = (byte)(offsetIdx);

            // member: Stride
            __destination[__index++] = (byte)(stride >> 24);
            __destination[__index++] = (byte)(stride >> 16);
            __destination[__index++] = (byte)(stride >> 8);
            __destination[__index++] = (byte)(stride);

            // member: Coefs
            __PackHelper1(coefs, __destination, ref __index);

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
                { "partitionId", (JsonNode)partitionId },
                { "handle", (JsonNode)handle },
                { "coefGroupIdx", (JsonNode)coefGroupIdx },
                { "offsetIdx", (JsonNode)offsetIdx },
                { "stride", (JsonNode)stride },
                { "coefs", __ToJsonHelper1(coefs) }
            };
            return __jsonObject;
        }

        /// <summary>
        /// Initializes all fields from a JsonNode containing a JSON object.
        /// </summary>
        /// <param name="jvalue">JsonNode containing a JSON object</param>
        public void FromJson(JsonNode jvalue)
        {
            // Json member: partitionId
            partitionId = (int)jvalue["partitionId"];

            // Json member: handle
            handle = (int)jvalue["handle"];

            // Json member: coefGroupIdx
            coefGroupIdx = (int)jvalue["coefGroupIdx"];

            // Json member: offsetIdx
            offsetIdx = (int)jvalue["offsetIdx"];

            // Json member: stride
            stride = (uint)jvalue["stride"];

            // Json member: coefs
            __FromJsonHelper1(jvalue["coefs"], coefs);
        }

        private JsonNode __ToJsonHelper1(List<uint> __member)
        {
            JsonNode jsonArray = new JsonArray();

            foreach (uint __val in __member)
            {
                ((JsonArray)jsonArray).Add(__val);
            }

            return jsonArray;
        }

        private void __FromJsonHelper1(JsonNode jvalue, List<uint> __l)
        {
            foreach (uint __val in (JsonArray)jvalue)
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
            // The cast throws for a different payload type instead of returning false.
            WriteCoefsRequestPayload __item2 = (WriteCoefsRequestPayload)__otherObj;

            // item: partitionId
            if (partitionId != __item2.partitionId)
            {
                return false;
            }

            // item: handle
            if (handle != __item2.handle)
            {
                return false;
            }

            // item: coefGroupIdx
            if (coefGroupIdx != __item2.coefGroupIdx)
            {
                return false;
            }

            // item: offsetIdx
            if (offsetIdx != __item2.offsetIdx)
            {
                return false;
            }

            // item: stride
            if (stride != __item2.stride)
            {
                return false;
            }

            // item: coefs
            if (!__CompareHelper1(coefs, __item2.coefs))
            {
                return false;
            }

            return true;
        }

        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<uint> __sequenceList)
        {
            // short circuit if not enough bytes
            if (__currentIndex + 4 > __indexLimit)
            {
                return false;
            }

            // The count is unsigned and not checked against the remaining bytes up front; the
            // per-element check stops at the structure end, keeping the coefficients already
            // added.
            uint __count = ((uint)__wireBytes[__currentIndex++] << 24) + ((uint)__wireBytes[__currentIndex++] << 16) + ((uint)__wireBytes[__currentIndex++] << 8) + (__wireBytes[__currentIndex++]);

            for (int __i = 0; __i < __count; __i++)
            {
                // check for insufficient data
                if (__currentIndex + 4 > __indexLimit)
                {
                    return false;
                }

                uint __val = ((uint)__wireBytes[__currentIndex++] << 24) + ((uint)__wireBytes[__currentIndex++] << 16) + ((uint)__wireBytes[__currentIndex++] << 8) + (__wireBytes[__currentIndex++]);

                __sequenceList.Add(__val);
            }

            return true;
        }

        private void __PackHelper1(List<uint> __member, byte[] __destination, ref int __index)
        {
            int __count = __member.Count;

            __destination[__index++] = (byte)(__count >> 24);
            __destination[__index++] = (byte)(__count >> 16);
            __destination[__index++] = (byte)(__count >> 8);
            __destination[__index++] = (byte)(__count);

            foreach (uint __val in __member)
            {
                __destination[__index++] = (byte)(__val >> 24);
                __destination[__index++] = (byte)(__val >> 16);
                __destination[__index++] = (byte)(__val >> 8);
                __destination[__index++] = (byte)(__val);
            }
        }

        private bool __CompareHelper1(IEnumerable<uint> __item1, IEnumerable<uint> __item2)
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

                // Comparison is element by element in order, so reordered coefficients are
                // unequal.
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
