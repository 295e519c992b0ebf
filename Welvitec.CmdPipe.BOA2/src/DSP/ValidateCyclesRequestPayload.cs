using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.DSP
{
    /// <summary>
    /// Represents a request payload for validate cycles.
    /// </summary>
    public sealed class ValidateCyclesRequestPayload : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private int partitionId;
        private int handle;
        /// <summary>
        /// The three members go on the wire in declared order, partition id, handle, cycles;
        /// changing the order breaks both sides.
        /// </summary>
        private int cycles;

        /// <summary>
        /// Initializes a new instance of the <see cref="ValidateCyclesRequestPayload"/> class.
        /// </summary>
        public ValidateCyclesRequestPayload()
        {
            partitionId = 0;
            handle = 0;
            cycles = 0;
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
        /// Gets or sets the cycles.
        /// </summary>
        public int Cycles
        {
            get { return cycles; }
            set { cycles = value; }
        }

        /// <summary>
        /// Gets the expected wire byte size.
        /// </summary>
        public int WireByteSize
        {
            get
            {
                // add 4 bytes for the struct size
                return 16; // int(3) = 12 bytes
            }
        }

        /// <summary>
        /// Gets a value indicating whether the structure has constant byte size.
        /// </summary>
        public bool SizeIsConstant
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Returns the type of this class.
        /// </summary>
        public Type ValueType()
        {
            return typeof(ValidateCyclesRequestPayload);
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
            // refused.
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
                // Each member is read only if four bytes remain; a structure that ends cleanly
                // between members keeps the later members at their current values.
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
                // Ending after partition id keeps handle and cycles as they were; ending part way
                // through handle fails.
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
                // Ending after handle keeps cycles as it was; a cut inside cycles fails.
                if (__currentIndex != __indexLimit)
                {
                    return false;
                }

                __index += __byteCount;
                return true;
            }

            // member: Cycles
            cycles = (__wireBytes[__currentIndex++] << 24) + (__wireBytes[__currentIndex++] << 16) + (__wireBytes[__currentIndex++] << 8) + (__wireBytes[__currentIndex++]);

            // The index moves by the stated size, so extra trailing members from a longer sender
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
            // The destination needs 16 bytes free from the index; the write is not bounds-checked
            // beyond the array.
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

            // member: Cycles
            __destination[__index++] = (byte)(cycles >> 24);
            __destination[__index++] = (byte)(cycles >> 16);
            __destination[__index++] = (byte)(cycles >> 8);
            __destination[__index++] = (byte)(cycles);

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
                { "cycles", (JsonNode)cycles }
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

            // Json member: cycles
            cycles = (int)jvalue["cycles"];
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
            ValidateCyclesRequestPayload __item2 = (ValidateCyclesRequestPayload)__otherObj;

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

            // item: cycles
            if (cycles != __item2.cycles)
            {
                return false;
            }

            return true;
        }
    } // class
} // namespace
