/*
 * Converts a request holding one partition identifier between this in-memory object, a big-endian
 * wire record and a JSON object. The wire record is a four-byte length prefix followed by the
 * identifier as a four-byte big-endian integer, eight bytes in all. Packing always writes that
 * fixed size. Unpacking reads the prefix first and limits all further reads to the span the prefix
 * announces. It moves the caller's index past the whole record only when parsing succeeds, so any
 * trailing bytes inside a longer record are skipped as a unit.
 */
namespace Welvitec.CmdPipe.BOA2.DSP
{
    /// <summary>
    /// Decoder and encoder for the in-memory representation of the
    /// RemovePartitionRequestPayload wire struct.
    /// </summary>
    public sealed class RemovePartitionRequestPayload : IBAWireStructMarshalingClass,
                                                        IBAJsonClass,
                                                        IBAObjectClass
    {
        /// The PartitionId member.
        private int partitionId;

        /// <summary>
        /// Constructs a new value.
        /// </summary>
        public RemovePartitionRequestPayload()
        {
            this.partitionId = 0;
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
        /// See IBAWireStructMarshalingClass interface.
        /// </summary>
        public int WireByteSize
        {
            // Four bytes of size prefix plus four for the partition identifier. PackWireBytes
            // writes exactly this many bytes and also writes this value as the prefix.
            get     { return 8; }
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
            return typeof(RemovePartitionRequestPayload);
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
            // Parses from the start of the array, using the array length as the limit. The
            // advanced index is discarded.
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
            // The four-byte size prefix must fit before the limit. Otherwise parsing fails without
            // reading anything and without moving the caller's index.
            bool __parsedOk = (__idx + 4) <= __indexLimit;

            if (__parsedOk)
            {
                // Assembles the prefix most significant byte first: bytes 00 00 00 08 give 8. A
                // first byte of 0x80 or above yields a negative size, which the next check
                // rejects.
                __structSize = (((__wireBytes[__idx] << 24) | (__wireBytes[__idx+1] << 16))
                                | ((__wireBytes[(__idx+2)] << 8) | __wireBytes[(__idx+3)]));
                __idx += 4;

                // Check if the size of the structure is valid.
                if ((__structSize <= 4)
                        || ((__index + __structSize) > __indexLimit))
                {
                    // A size of 4 or less covers no field. A size reaching past the limit would
                    // read beyond the caller's range.
                    __parsedOk = false;
                }
                else
                {
                    // From here on, reads are bounded by the record's own end rather than the
                    // caller's limit.
                    __indexLimit = (__index + __structSize);

                    if ((__idx + 4) > __indexLimit)
                    {
                        // The field counts as absent only when the record ends exactly where it
                        // would start. A record ending partway through the field fails.
                        __parsedOk = (__idx == __indexLimit);
                    }
                    else
                    {
                        this.partitionId = (((__wireBytes[__idx] << 24) | (__wireBytes[__idx+1] << 16))
                                            | ((__wireBytes[(__idx+2)] << 8) | __wireBytes[(__idx+3)]));
                        __idx += 4;
                    }
                }
            }

            if (__parsedOk)
            {
                // Advances by the announced size rather than by the bytes read. For a size of 12,
                // the index moves 12 although only 8 bytes were parsed.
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
            this.PackWireBytes(__wireBytes, ref __idx, __structSize);
            return __wireBytes;
        }

        /// <summary>
        /// See IBAWireStructMarshalingClass interface.
        /// </summary>
        public void PackWireBytes(byte[] __destination,
                                  ref int __index)
        {
            // Writes eight bytes starting at __index and leaves it just past them. The caller must
            // provide WireByteSize bytes of room from __index.
            this.PackWireBytes(__destination, ref __index, this.WireByteSize);
        }

        /// <summary>
        /// Writes the size prefix and the members at the given index.
        /// </summary>
        private void PackWireBytes(byte[] __destination,
                                   ref int __index,
                                   int __structSize)
        {
            // The size prefix goes first, most significant byte first, in the order
            // UnpackWireBytes reads it.
            __destination[__index]     = (byte)((__structSize >> 24) & 0xff);
            __destination[++__index]   = (byte)((__structSize >> 16) & 0xff);
            __destination[++__index]   = (byte)((__structSize >> 8) & 0xff);
            __destination[++__index]   = (byte) (__structSize & 0xff);
            ++__index;

            // The identifier uses the same big-endian order. A value of -1 becomes FF FF FF FF.
            __destination[__index]     = (byte)((this.partitionId >> 24) & 0xff);
            __destination[++__index]   = (byte)((this.partitionId >> 16) & 0xff);
            __destination[++__index]   = (byte)((this.partitionId >> 8) & 0xff);
            __destination[++__index]   = (byte) (this.partitionId & 0xff);
            ++__index;
        }

        /// <summary>
        /// See IBAJsonClass interface.
        /// </summary>
        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            return new System.Text.Json.Nodes.JsonObject {
                { "partitionId", this.partitionId }
            };
        }

        /// <summary>
        /// See IBAJsonClass interface.
        /// </summary>
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            // The key must match the one ToJson writes, so that a round trip restores the same
            // identifier.
            this.partitionId = (int)(jvalue["partitionId"]);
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

            // The cast requires the other object to be this payload type. Any other implementation
            // throws InvalidCastException here.
            RemovePartitionRequestPayload __other = (RemovePartitionRequestPayload)__otherObj;

            if (this.partitionId != __other.partitionId)
            {
                return false;
            }

            return true;
        }
    }
}
