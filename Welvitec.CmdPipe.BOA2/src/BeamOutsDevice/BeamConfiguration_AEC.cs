/*
 * Holds an input pair and an output pair of partition and buffer ids, plus an in-use flag, and
 * converts them to and from a fixed 24-byte big-endian wire record and a flat JSON object. The
 * wire record is a 4-byte total-size header followed by five 4-byte slots in field order:
 * partitionId_algoInput, bufId_algoInput, partitionId_algoOutput, bufId_algoOutput, inUse.
 * Unpacking bounds every read by the header's size, accepts a record that stops at any slot
 * boundary after the first id, and advances the caller's index by the declared size. Packing
 * always writes all 24 bytes.
 */
using System;
using System.Text.Json.Nodes;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics; 

namespace Welvitec.CmdPipe.BOA2.BeamOutsDevice
{
    public sealed class BeamConfiguration_AEC : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private int partitionId_algoInput;
        private int bufId_algoInput;
        private int partitionId_algoOutput;
        private int bufId_algoOutput;
        private bool inUse;

        public BeamConfiguration_AEC()
        {
            partitionId_algoInput = 0;
            bufId_algoInput = 0;
            partitionId_algoOutput = 0;
            bufId_algoOutput = 0;
            inUse = false;
        }

        public int PartitionId_algoInput { get { return partitionId_algoInput; } set { partitionId_algoInput = value; } }

        public int BufId_algoInput { get { return bufId_algoInput; } set { bufId_algoInput = value; } }

        public int PartitionId_algoOutput { get { return partitionId_algoOutput; } set { partitionId_algoOutput = value; } }

        public int BufId_algoOutput { get { return bufId_algoOutput; } set { bufId_algoOutput = value; } }

        public bool InUse { get { return inUse; } set { inUse = value; } }

        /// <summary>
        /// 4 header + four ids of 4 bytes each + 4 inUse = 24; this must match what the private
        /// PackWireBytes writes.
        /// </summary>
        public int WireByteSize { get { return 24; } }

        public bool SizeIsConstant { get { return true; } }

        public Type ValueType() { return typeof(BeamConfiguration_AEC); }

        public object AsValue() { return this; }

        /// <summary>
        /// Decodes a record starting at offset 0, with the whole array as the limit.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Reads one record at __index without going past __indexLimit. On success __index moves by
        /// the header's declared size, whatever number of slots was decoded; on failure __index is
        /// unchanged, but slots already decoded stay overwritten.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int index = __index;
            int struct_size = 0;
            // At least the 4-byte header must fit before the limit.
            bool __success = ((index + 4) <= __indexLimit);
            if (__success)
            {
                struct_size = (((int)(__wireBytes[index]) << 24) |

                        ((int)(__wireBytes[index + 1]) << 16) |
                        ((int)(__wireBytes[index + 2]) << 8) |
                        ((int)(__wireBytes[index + 3])));
                index = index + 4;
                // The header counts itself, so a size of 4 or less carries no fields. A header
                // whose top byte is 0x80 or more decodes as negative and fails here as well.
                // Example: a header of 6 passes this check but fails below, since 2 bytes cannot
                // hold a whole slot; the smallest record that succeeds is 8, carrying only
                // partitionId_algoInput.
                if ((struct_size <= 4)        /*  we should always have at least 4 bytes of marshaled data -- otherwise we have an error... */ ||

                (__index + struct_size > __indexLimit))             /*  overall struct sizes must not exceed upper limit... */
                {
                    __success = false;
                }
                else
                {
                    // The limit now marks this record's own end, so slot reads cannot run into a
                    // following record even when the caller's limit is larger.
                    __indexLimit = __index + (int)struct_size;
                    if ((index + 4) > __indexLimit)
                    {
                        __success = (index == __indexLimit);
                    }
                    else
                    {

                        // Each id is a signed 32-bit value assembled most significant byte first.
                        partitionId_algoInput = (((int)(__wireBytes[index]) << 24) |

                        ((int)(__wireBytes[index + 1]) << 16) |
                        ((int)(__wireBytes[index + 2]) << 8) |
                        ((int)(__wireBytes[index + 3])));
                        index = index + 4;
                        if ((index + 4) > __indexLimit)
                        {
                            // The record ended after partitionId_algoInput. It succeeds only on an
                            // exact boundary (header 8) and leaves bufId_algoInput and the later
                            // fields with their previous values.
                            __success = (index == __indexLimit);
                        }
                        else
                        {

                            bufId_algoInput = (((int)(__wireBytes[index]) << 24) |

                        ((int)(__wireBytes[index + 1]) << 16) |
                        ((int)(__wireBytes[index + 2]) << 8) |
                        ((int)(__wireBytes[index + 3])));
                            index = index + 4;
                            if ((index + 4) > __indexLimit)
                            {
                                // Header 12 stops here, keeping both output ids and inUse as they
                                // were.
                                __success = (index == __indexLimit);
                            }
                            else
                            {

                                partitionId_algoOutput = (((int)(__wireBytes[index]) << 24) |

                        ((int)(__wireBytes[index + 1]) << 16) |
                        ((int)(__wireBytes[index + 2]) << 8) |
                        ((int)(__wireBytes[index + 3])));
                                index = index + 4;
                                if ((index + 4) > __indexLimit)
                                {
                                    // Header 16 stops here, after the output partition id.
                                    __success = (index == __indexLimit);
                                }
                                else
                                {

                                    bufId_algoOutput = (((int)(__wireBytes[index]) << 24) |

                        ((int)(__wireBytes[index + 1]) << 16) |
                        ((int)(__wireBytes[index + 2]) << 8) |
                        ((int)(__wireBytes[index + 3])));
                                    index = index + 4;
                                    if ((index + 4) > __indexLimit)
                                    {
                                        // Header 20 stops here and leaves inUse unchanged; a
                                        // header of 22 or 23 fails because of the partial slot.
                                        __success = (index == __indexLimit);
                                    }
                                    else
                                    {

                                        // Any nonzero byte in the 4-byte slot reads as true,
                                        // although packing only ever sets the last byte.
                                        inUse = (((__wireBytes[index]) != 0) |
                        ((__wireBytes[index + 1]) != 0) |
                        ((__wireBytes[index + 2]) != 0) |
                        ((__wireBytes[index + 3]) != 0));
                                        index = index + 4;

                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (__success)
            {
                // Advancing by the declared size skips any bytes a record longer than 24 carries
                // after inUse.
                __index = (__index + (int)struct_size);
            }
            return __success;
        }

        /// <summary>
        /// Allocates exactly WireByteSize bytes and packs from offset 0; the final assert catches a
        /// WireByteSize that no longer matches what the private overload writes.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;

            Debug.Assert(__structSize == WireByteSize);

            byte[] __destination = new byte[__structSize];
            int index = 0; // __index not passed in, so it's a local variable starting at 0...

            PackWireBytes(__destination, ref index, __structSize);

            Debug.Assert(index == __structSize);

            return __destination;
        }

        /// <summary>
        /// The caller must supply at least 24 bytes from __index; otherwise an array write throws
        /// IndexOutOfRangeException partway, with __index already advanced past the bytes written.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Writes the size header, then each field as 4 big-endian bytes in the same order
        /// UnpackWireBytes reads them, advancing __index by 24 in total.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = ((byte)(__structSize >> 24));
            __destination[__index++] = ((byte)(__structSize >> 16));
            __destination[__index++] = ((byte)(__structSize >> 8));
            __destination[__index++] = ((byte)(__structSize));

            __destination[__index++] = ((byte)(partitionId_algoInput >> 24));
            __destination[__index++] = ((byte)(partitionId_algoInput >> 16));
            __destination[__index++] = ((byte)(partitionId_algoInput >> 8));
            __destination[__index++] = ((byte)(partitionId_algoInput));

            __destination[__index++] = ((byte)(bufId_algoInput >> 24));
            __destination[__index++] = ((byte)(bufId_algoInput >> 16));
            __destination[__index++] = ((byte)(bufId_algoInput >> 8));
            __destination[__index++] = ((byte)(bufId_algoInput));

            __destination[__index++] = ((byte)(partitionId_algoOutput >> 24));
            __destination[__index++] = ((byte)(partitionId_algoOutput >> 16));
            __destination[__index++] = ((byte)(partitionId_algoOutput >> 8));
            __destination[__index++] = ((byte)(partitionId_algoOutput));

            __destination[__index++] = ((byte)(bufId_algoOutput >> 24));
            __destination[__index++] = ((byte)(bufId_algoOutput >> 16));
            __destination[__index++] = ((byte)(bufId_algoOutput >> 8));
            __destination[__index++] = ((byte)(bufId_algoOutput));

            // A boolean takes a full 4-byte slot: three zero bytes, then 0 or 1.
            __destination[__index++] = ((byte)((byte)0));
            __destination[__index++] = ((byte)((byte)0));
            __destination[__index++] = ((byte)((byte)0));
            __destination[__index++] = ((byte)(inUse ? 1 : 0));

        }

        /// <summary>
        /// The keys match those FromJson reads, so a ToJson result round-trips.
        /// </summary>
        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            return new System.Text.Json.Nodes.JsonObject
                {      
            {"partitionId_algoInput", partitionId_algoInput},
            {"bufId_algoInput", bufId_algoInput},
            {"partitionId_algoOutput", partitionId_algoOutput},
            {"bufId_algoOutput", bufId_algoOutput},
            {"inUse", inUse} 
                };
        }

        /// <summary>
        /// Fields are assigned in order, so if a conversion throws, the fields before it stay
        /// updated.
        /// </summary>
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            partitionId_algoInput = (int)jvalue["partitionId_algoInput"];
            bufId_algoInput = (int)jvalue["bufId_algoInput"];
            partitionId_algoOutput = (int)jvalue["partitionId_algoOutput"];
            bufId_algoOutput = (int)jvalue["bufId_algoOutput"];
            inUse = (bool)jvalue["inUse"];

        }

        /// <summary>
        /// Compares all five fields, stopping at the first difference. A non-null argument of
        /// another type makes the cast throw InvalidCastException instead of returning false.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }

            // cast the other object to the applicable value type...
            BeamConfiguration_AEC __structValue = (BeamConfiguration_AEC)__otherObj;
            // compare instance data...
            if (partitionId_algoInput != __structValue.partitionId_algoInput)
            {
                return false;
            }

            if (bufId_algoInput != __structValue.bufId_algoInput)
            {
                return false;
            }

            if (partitionId_algoOutput != __structValue.partitionId_algoOutput)
            {
                return false;
            }

            if (bufId_algoOutput != __structValue.bufId_algoOutput)
            {
                return false;
            }

            if (inUse != __structValue.inUse)
            {
                return false;
            }

            return true;
        }

    }
}
