/*
 * Holds the eight 32-bit values of a coefficient subscription request and converts them to and
 * from a 36-byte big-endian wire record and a flat JSON object. Packing writes a 4-byte length
 * prefix followed by each field in declaration order. Unpacking reads the prefix, confines itself
 * to that many bytes and reads the fields back in the same order. The only state is the eight
 * fields, so the field order in PackWireBytes, UnpackWireBytes and WireByteSize must stay in step.
 * ToJson and FromJson use keys spelled like the fields, and ValueEquals compares every field.
 */
using System;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.DSP
{
    /// <summary>
    /// Marshaling .Net object supporting binary wire/JSON encoding for oc "BOA2/DSP/SubscribeCoefsRequestPayload" objct.
    /// </summary>
    public sealed class SubscribeCoefsRequestPayload : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// partitionId and handle are signed while the remaining six are unsigned; each still
        /// occupies exactly four bytes on the wire, so signedness only affects the casts and the
        /// JSON values.
        /// </summary>
        private int partitionId;
        private int handle;
        private UInt32 group;
        private UInt32 offset;
        private UInt32 stride;
        private UInt32 numCoefs;
        private UInt32 rate;
        private UInt32 highPriority;

        //constructor
        public SubscribeCoefsRequestPayload()
        {
            // Every field starts at zero. A short wire record leaves the unread trailing fields at
            // whatever value they already held, which is zero on a fresh instance.
            partitionId = (int)0;
            handle = (int)0;
            group = (UInt32)0;
            offset = (UInt32)0;
            stride = (UInt32)0;
            numCoefs = (UInt32)0;
            rate = (UInt32)0;
            highPriority = (UInt32)0;
        }
        public int PartitionId
        {
            get
            {
                return partitionId;
            }
            set
            {
                partitionId = value;
            }
        }
        public int Handle
        {
            get
            {
                return handle;
            }
            set
            {
                handle = value;
            }
        }
        public UInt32 Group
        {
            get
            {
                return group;
            }
            set
            {
                group = value;
            }
        }
        public UInt32 Offset
        {
            get
            {
                return offset;
            }
            set
            {
                offset = value;
            }
        }
        public UInt32 Stride
        {
            get
            {
                return stride;
            }
            set
            {
                stride = value;
            }
        }
        public UInt32 NumCoefs
        {
            get
            {
                return numCoefs;
            }
            set
            {
                numCoefs = value;
            }
        }
        public UInt32 Rate
        {
            get
            {
                return rate;
            }
            set
            {
                rate = value;
            }
        }
        public UInt32 HighPriority
        {
            get
            {
                return highPriority;
            }
            set
            {
                highPriority = value;
            }
        }
        //byte size of this object in a byte vector
        public int WireByteSize
        {
            get
            {
                // 36 is the 4-byte length prefix plus eight fields of 4 bytes each (4 + 8 × 4).
                // Adding or removing a field requires changing this number and both pack and
                // unpack together.
                return 36;
            }
        }
        /// <summary>
        /// Indicates whether the wire byte size is the same for this marshaling object or can change.
        /// </summary>
        public bool SizeIsConstant
        {
            get
            {
                // The size never depends on field values, since every field is a fixed four bytes.
                return true;
            }
        }
        //returns the concrete type that we are wrapping
        public Type ValueType()
        {
            return typeof(SubscribeCoefsRequestPayload);
        }
        public object AsValue()
        {
            // Returns this same instance, so changes made through the returned object are visible
            // here.
            return ((object)this);
        }
        /// <summary>
        /// Deserializes the byte vector according to the wire protocol.
        /// </summary>
        /// <param name="__wireBytes">Byte array to deserialize.</param>
        /// <returns>false if deserialization failed</returns>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            // Decoding starts at the first byte and may use the whole array as its limit; a null
            // array throws when Length is read.
            int __index = 0;
            return (UnpackWireBytes(__wireBytes, ref  __index, __wireBytes.Length));
        }
        /// <summary>
        /// Deserializes the byte vector according to the wire protocol.
        /// </summary>
        /// <param name="__wireBytes">Byte array to deserialize.</param>
        /// <param name="__index">Location within the bytes to start unmarshaling.</param>
        /// <param name="__indexLimit">Maximum index.</param>
        /// <returns>false if deserialization failed</returns>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int i = __index;
            int CN_WIRE_BYTE_SIZE = 0;
            // At least four bytes are needed for the length prefix. If they are missing, the
            // method returns false with __index unchanged.
            bool OK = ((i + (4)) <= __indexLimit);
            if (OK)
            {
                // Assembles the prefix most-significant byte first, so bytes 00 00 00 24 give 36.
                // A first byte of 0x80 or more yields a negative int, which the check below
                // rejects.
                CN_WIRE_BYTE_SIZE = ((((((__wireBytes[i + 0])) << 24) | (((__wireBytes[i + 1])) << 16)) | (((__wireBytes[i + 2])) << 8)) | ((__wireBytes[i + 3])));
                i += 4;
                // A prefix of 4 or less leaves no room for any field, and this includes negative
                // values. A prefix reaching past the caller's limit means the record is truncated.
                // Either case fails.
                if ((CN_WIRE_BYTE_SIZE <= 4) || (__index + CN_WIRE_BYTE_SIZE) > __indexLimit)
                {
                    OK = false;
                }
                else
                {
                    // From here on the record's own declared end is the limit, so no field is read
                    // from bytes that belong to whatever follows the record.
                    __indexLimit = __index + CN_WIRE_BYTE_SIZE;
                    if (((i + (4)) > __indexLimit))
                    {
                        // Fewer than four bytes remain, so the read succeeds only if the record
                        // ends exactly on a field boundary. Example: prefix 8 → partitionId is
                        // read, i reaches 8, handle's check finds i == limit and returns true with
                        // the other seven fields untouched. A leftover of 1 to 3 bytes fails.
                        OK = (i == __indexLimit);
                    }
                    else
                    {
                        // Signed fields take the assembled bit pattern directly, so FF FF FF FF
                        // reads as -1.
                        partitionId = ((int)(((((((__wireBytes[i + 0])) << 24) | (((__wireBytes[i + 1])) << 16)) | (((__wireBytes[i + 2])) << 8)) | ((__wireBytes[i + 3])))));
                        i += 4;
                        if (((i + (4)) > __indexLimit))
                        {
                            OK = (i == __indexLimit);
                        }
                        else
                        {
                            handle = ((int)(((((((__wireBytes[i + 0])) << 24) | (((__wireBytes[i + 1])) << 16)) | (((__wireBytes[i + 2])) << 8)) | ((__wireBytes[i + 3])))));
                            i += 4;
                            if (((i + (4)) > __indexLimit))
                            {
                                OK = (i == __indexLimit);
                            }
                            else
                            {
                                // The unsigned cast keeps the same 32 bits under the default
                                // unchecked context, so FF FF FF FF reads as 4294967295.
                                group = ((UInt32)(((((((__wireBytes[i + 0])) << 24) | (((__wireBytes[i + 1])) << 16)) | (((__wireBytes[i + 2])) << 8)) | ((__wireBytes[i + 3])))));
                                i += 4;
                                if (((i + (4)) > __indexLimit))
                                {
                                    OK = (i == __indexLimit);
                                }
                                else
                                {
                                    offset = ((UInt32)(((((((__wireBytes[i + 0])) << 24) | (((__wireBytes[i + 1])) << 16)) | (((__wireBytes[i + 2])) << 8)) | ((__wireBytes[i + 3])))));
                                    i += 4;
                                    if (((i + (4)) > __indexLimit))
                                    {
                                        OK = (i == __indexLimit);
                                    }
                                    else
                                    {
                                        stride = ((UInt32)(((((((__wireBytes[i + 0])) << 24) | (((__wireBytes[i + 1])) << 16)) | (((__wireBytes[i + 2])) << 8)) | ((__wireBytes[i + 3])))));
                                        i += 4;
                                        if (((i + (4)) > __indexLimit))
                                        {
                                            OK = (i == __indexLimit);
                                        }
                                        else
                                        {
                                            numCoefs = ((UInt32)(((((((__wireBytes[i + 0])) << 24) | (((__wireBytes[i + 1])) << 16)) | (((__wireBytes[i + 2])) << 8)) | ((__wireBytes[i + 3])))));
                                            i += 4;
                                            if (((i + (4)) > __indexLimit))
                                            {
                                                OK = (i == __indexLimit);
                                            }
                                            else
                                            {
                                                rate = ((UInt32)(((((((__wireBytes[i + 0])) << 24) | (((__wireBytes[i + 1])) << 16)) | (((__wireBytes[i + 2])) << 8)) | ((__wireBytes[i + 3])))));
                                                i += 4;
                                                if (((i + (4)) > __indexLimit))
                                                {
                                                    OK = (i == __indexLimit);
                                                }
                                                else
                                                {
                                                    // This is the last field. Any extra bytes a longer
                                                    // declared record carries after it are not
                                                    // interpreted.
                                                    highPriority = ((UInt32)(((((((__wireBytes[i + 0])) << 24) | (((__wireBytes[i + 1])) << 16)) | (((__wireBytes[i + 2])) << 8)) | ((__wireBytes[i + 3])))));
                                                    i += 4;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // On success __index moves by the declared record size rather than by the bytes
            // actually read, so trailing bytes inside the record are skipped. On failure __index
            // is left where it was, although fields read before the failure keep their new values.
            if (OK)
            {
                __index += CN_WIRE_BYTE_SIZE;
            }
            return OK;
        }
        /// <summary>
        /// Serializes the byte vector according to the device API wire protocol.
        /// </summary>
        /// <returns>A byte array containing the wire-formated object.</returns>
        public byte[] PackWireBytes()
        {
            // Allocates exactly WireByteSize bytes and writes the record at offset 0, so the
            // prefix in the result is always 36.
            int __wirebytes_size = WireByteSize;
            byte[] __wirebytes = new byte[__wirebytes_size];
            int __index = 0;
            PackWireBytes(__wirebytes, ref __index, __wirebytes_size);
            return __wirebytes;
        }
        /// <summary>
        /// Pre-allocated api to serialize the byte vector according to the wire protocol.
        /// </summary>
        /// <param name="__index">Location within the destination byte vector.</param>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            // The caller must provide at least 36 free bytes from __index. If fewer are available,
            // an IndexOutOfRangeException occurs partway through, after earlier bytes were written
            // and __index advanced. On success __index ends 36 bytes further on.
            PackWireBytes(__destination, ref __index, WireByteSize);
        }
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // Writes the length prefix most-significant byte first, so 36 becomes 00 00 00 24,
            // matching how UnpackWireBytes reads it back.
            __destination[__index++] = (byte)((__structSize) >> 24);
            __destination[__index++] = (byte)((__structSize) >> 16);
            __destination[__index++] = (byte)((__structSize) >> 8);
            __destination[__index++] = (byte)((__structSize) >> 0);
            // The shift is arithmetic for signed fields, but each byte cast keeps only the low 8
            // bits, so -1 is written as FF FF FF FF.
            __destination[__index++] = (byte)((partitionId) >> 24);
            __destination[__index++] = (byte)((partitionId) >> 16);
            __destination[__index++] = (byte)((partitionId) >> 8);
            __destination[__index++] = (byte)((partitionId) >> 0);
            __destination[__index++] = (byte)((handle) >> 24);
            __destination[__index++] = (byte)((handle) >> 16);
            __destination[__index++] = (byte)((handle) >> 8);
            __destination[__index++] = (byte)((handle) >> 0);
            __destination[__index++] = (byte)((group) >> 24);
            __destination[__index++] = (byte)((group) >> 16);
            __destination[__index++] = (byte)((group) >> 8);
            __destination[__index++] = (byte)((group) >> 0);
            __destination[__index++] = (byte)((offset) >> 24);
            __destination[__index++] = (byte)((offset) >> 16);
            __destination[__index++] = (byte)((offset) >> 8);
            __destination[__index++] = (byte)((offset) >> 0);
            __destination[__index++] = (byte)((stride) >> 24);
            __destination[__index++] = (byte)((stride) >> 16);
            __destination[__index++] = (byte)((stride) >> 8);
            __destination[__index++] = (byte)((stride) >> 0);
            __destination[__index++] = (byte)((numCoefs) >> 24);
            __destination[__index++] = (byte)((numCoefs) >> 16);
            __destination[__index++] = (byte)((numCoefs) >> 8);
            __destination[__index++] = (byte)((numCoefs) >> 0);
            __destination[__index++] = (byte)((rate) >> 24);
            __destination[__index++] = (byte)((rate) >> 16);
            __destination[__index++] = (byte)((rate) >> 8);
            __destination[__index++] = (byte)((rate) >> 0);
            __destination[__index++] = (byte)((highPriority) >> 24);
            __destination[__index++] = (byte)((highPriority) >> 16);
            __destination[__index++] = (byte)((highPriority) >> 8);
            __destination[__index++] = (byte)((highPriority) >> 0);
        }
        /// <summary>
        /// Serializes this instance according to the json protocol.
        /// </summary>
        public JsonNode ToJson()
        {
            // Keys are the field names in camelCase. The six unsigned fields are stored as uint
            // values and the two signed ones as int.
            return new JsonObject
            {
                { "partitionId", JsonValue.Create(partitionId) },
                { "handle", JsonValue.Create(handle) },
                { "group", JsonValue.Create(group) },
                { "offset", JsonValue.Create(offset) },
                { "stride", JsonValue.Create(stride) },
                { "numCoefs", JsonValue.Create(numCoefs) },
                { "rate", JsonValue.Create(rate) },
                { "highPriority", JsonValue.Create(highPriority) },
            };
        }

        /// <summary>
        /// Provisions this instance based on the json protocol.
        /// </summary>
        /// <param name="jvalue">JSON node to deserialize.</param>
        public void FromJson(JsonNode jvalue)
        {
            // Fields are assigned one by one in this order. A missing key or a value that cannot
            // convert throws after the earlier fields have already been overwritten.
            partitionId = ((int)(jvalue["partitionId"]));
            handle = ((int)(jvalue["handle"]));
            group = ((UInt32)(jvalue["group"]));
            offset = ((UInt32)(jvalue["offset"]));
            stride = ((UInt32)(jvalue["stride"]));
            numCoefs = ((UInt32)(jvalue["numCoefs"]));
            rate = ((UInt32)(jvalue["rate"]));
            highPriority = ((UInt32)(jvalue["highPriority"]));
        }

        /// <summary>
        /// Generic test interface to determine if two objects are marhsal equivalent.
        /// </summary>
        /// <returns>false if objects do not match</returns>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            // A null argument is never equal.
            if (__otherObj == null)
            {
                return false;
            }
            // The direct cast requires the argument to be this same type; any other marshaling
            // class throws InvalidCastException instead of returning false.
            SubscribeCoefsRequestPayload other = ((SubscribeCoefsRequestPayload)(__otherObj));
            // Fields are compared in declaration order, and the method returns false at the first
            // difference, so true means all eight fields match exactly.
            if ((partitionId != other.partitionId))
            {
                return false;
            }
            if ((handle != other.handle))
            {
                return false;
            }
            if ((group != other.group))
            {
                return false;
            }
            if ((offset != other.offset))
            {
                return false;
            }
            if ((stride != other.stride))
            {
                return false;
            }
            if ((numCoefs != other.numCoefs))
            {
                return false;
            }
            if ((rate != other.rate))
            {
                return false;
            }
            if ((highPriority != other.highPriority))
            {
                return false;
            }
            return true;
        }
    }
}
