/*
 * Converts a request holding a partition identifier and a handle between this in-memory object, a
 * big-endian wire record and a JSON object. The wire record is a four-byte length prefix followed
 * by the two fields, each a four-byte big-endian integer, in that order, twelve bytes in all.
 * Packing always writes that full size. Unpacking reads the prefix, confines reads to the
 * announced span and accepts a record that ends cleanly before the handle. The caller's index
 * advances by the announced size only on success.
 */
namespace Welvitec.CmdPipe.BOA2.DSP
{
    /// <summary>
    /// Decoder and encoder for the in-memory representation of the
    /// RemoveTaskRequestPayload wire struct.
    /// </summary>
    public sealed class RemoveTaskRequestPayload : IBAWireStructMarshalingClass,
                                                   IBAJsonClass,
                                                   IBAObjectClass
    {
        /// The PartitionId member.
        private int partitionId;

        /// The Handle member.
        private int handle;

        /// <summary>
        /// Constructs a new value.
        /// </summary>
        public RemoveTaskRequestPayload()
        {
            this.partitionId = 0;
            this.handle = 0;
        }

        /// <summary>
        /// The value of the PartitionId member.
        /// </summary>
        public int PartitionId
        {
            get     { return this.partitionId; }
            set     { this.partitionId = value; }
        }

        /// <summary>
        /// The value of the Handle member.
        /// </summary>
        public int Handle
        {
            get     { return this.handle; }
            set     { this.handle = value; }
        }

        /// <summary>
        /// See IBAWireStructMarshalingClass interface.
        /// </summary>
        public int WireByteSize
        {
            // Four bytes of prefix plus four each for the partition identifier and the handle. The
            // private PackWireBytes overload also writes this value as the prefix.
            get     { return 12; }
        }

        /// <summary>
        /// See IBAWireStructMarshalingClass interface.
        /// </summary>
        public bool SizeIsConstant
        {
            get     { return true; }
        }

        /// <summary>
        /// See IBAWireStructMarshalingClass interface.
        /// </summary>
        public System.Type ValueType()
        {
            return typeof(RemoveTaskRequestPayload);
        }

        /// <summary>
        /// See IBAObjectClass interface.
        /// </summary>
        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// See IBAWireStructMarshalingClass interface.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            // Parses from offset zero with the array length as the limit. The index advanced by
            // the parse is not returned.
            return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// See IBAWireStructMarshalingClass interface.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes,
                                    ref int __index,
                                    int __indexLimit)
        {
            int __idx = __index;
            int __structSize = 0;
            // The size prefix itself must fit before the limit, or the parse fails with nothing
            // read.
            bool __parsedOk = (__idx + 4) <= __indexLimit;

            if (__parsedOk)
            {
                // The prefix is read most significant byte first. Bytes 00 00 00 0C give 12, and a
                // leading byte of 0x80 or above gives a negative size that fails the next check.
                __structSize = (((__wireBytes[__idx] << 24) | (__wireBytes[__idx+1] << 16))
                                | ((__wireBytes[(__idx+2)] << 8) | __wireBytes[(__idx+3)]));
                __idx += 4;

                // Check if the size of the structure is valid.
                if ((__structSize <= 4)
                        || ((__index + __structSize) > __indexLimit))
                {
                    // Rejects sizes that cover no field and sizes that run past the caller's
                    // limit.
                    __parsedOk = false;
                }
                else
                {
                    // Narrows the limit to this record's end, so fields are never read from bytes
                    // belonging to whatever follows.
                    __indexLimit = (__index + __structSize);

                    if ((__idx + 4) > __indexLimit)
                    {
                        // A record ending exactly after the prefix would mean no fields. A record
                        // ending partway through the identifier fails.
                        __parsedOk = (__idx == __indexLimit);
                    }
                    else
                    {
                        this.partitionId = (((__wireBytes[__idx] << 24) | (__wireBytes[__idx+1] << 16))
                                            | ((__wireBytes[(__idx+2)] << 8) | __wireBytes[(__idx+3)]));
                        __idx += 4;
                    }

                    // The handle is read only if the identifier step did not fail.
                    if (__parsedOk)
                    {
                        if ((__idx + 4) > __indexLimit)
                        {
                            // Example: for a record of size 8, after the identifier __idx equals
                            // the record end. The handle is treated as absent, parsing succeeds,
                            // and handle keeps whatever value it held before the call.
                            __parsedOk = (__idx == __indexLimit);
                        }
                        else
                        {
                            this.handle = (((__wireBytes[__idx] << 24) | (__wireBytes[__idx+1] << 16))
                                           | ((__wireBytes[(__idx+2)] << 8) | __wireBytes[(__idx+3)]));
                            __idx += 4;
                        }
                    }
                }
            }

            if (__parsedOk)
            {
                // Skips the whole announced record, including any bytes past the handle in a
                // record longer than 12.
                __index = (__index + __structSize);
            }

            return __parsedOk;
        }

        /// <summary>
        /// See IBAWireStructMarshalingClass interface.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int __structSize = this.WireByteSize;
            byte[] __wireBytes = new byte[__structSize];
            int __idx = 0;
            // The private overload fills all twelve bytes and leaves __idx at 12.
            this.PackWireBytes(__wireBytes, ref __idx, __structSize);
            return __wireBytes;
        }

        /// <summary>
        /// See IBAWireStructMarshalingClass interface.
        /// </summary>
        public void PackWireBytes(byte[] __destination,
                                  ref int __index)
        {
            // The caller must provide twelve bytes of room from __index, which ends just past the
            // handle.
            this.PackWireBytes(__destination, ref __index, this.WireByteSize);
        }

        /// <summary>
        /// Writes the size prefix and the members at the given index.
        /// </summary>
        private void PackWireBytes(byte[] __destination,
                                   ref int __index,
                                   int __structSize)
        {
            // Big-endian size prefix, matching the order UnpackWireBytes reads it.
            __destination[__index]     = (byte)((__structSize >> 24) & 0xff);
            __destination[++__index]   = (byte)((__structSize >> 16) & 0xff);
            __destination[++__index]   = (byte)((__structSize >> 8) & 0xff);
            __destination[++__index]   = (byte) (__structSize & 0xff);
            ++__index;

            // The partition identifier comes before the handle. Reversing these writes would swap
            // the fields for any reader.
            __destination[__index]     = (byte)((this.partitionId >> 24) & 0xff);
            __destination[++__index]   = (byte)((this.partitionId >> 16) & 0xff);
            __destination[++__index]   = (byte)((this.partitionId >> 8) & 0xff);
            __destination[++__index]   = (byte) (this.partitionId & 0xff);
            ++__index;

            // The handle is written last, in the same big-endian order. A value of 258 becomes 00
            // 00 01 02.
            __destination[__index]     = (byte)((this.handle >> 24) & 0xff);
            __destination[++__index]   = (byte)((this.handle >> 16) & 0xff);
            __destination[++__index]   = (byte)((this.handle >> 8) & 0xff);
            __destination[++__index]   = (byte) (this.handle & 0xff);
            ++__index;
        }

        /// <summary>
        /// See IBAJsonClass interface.
        /// </summary>
        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            return new System.Text.Json.Nodes.JsonObject {
                { "partitionId", this.partitionId },
                { "handle", this.handle }
            };
        }

        /// <summary>
        /// See IBAJsonClass interface.
        /// </summary>
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            this.partitionId = (int)(jvalue["partitionId"]);
            // Reads the same keys ToJson writes, so a round trip restores both members.
            this.handle = (int)(jvalue["handle"]);
        }

        /// <summary>
        /// See IBAWireStructMarshalingClass interface.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }

            // The cast requires the same payload type. Another implementation of the interface
            // throws InvalidCastException here.
            RemoveTaskRequestPayload __other = (RemoveTaskRequestPayload)__otherObj;

            if (this.partitionId != __other.partitionId)
            {
                return false;
            }
            // Both members must match. The first difference returns false without checking
            // further.
            if (this.handle != __other.handle)
            {
                return false;
            }

            return true;
        }
    }
}
