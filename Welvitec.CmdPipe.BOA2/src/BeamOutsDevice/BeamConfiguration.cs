/*
 * Holds one beam's settings (a nested BeamLevel, a partition id, a buffer id and an in-use flag)
 * and converts them to and from a fixed 32-byte big-endian wire record and a JSON object. On the
 * wire the record is a 4-byte total-size header, then the 16-byte BeamLevel record with its own
 * header, then three 4-byte slots. Packing always writes the full record. Unpacking is bounded by
 * the header's size, accepts a record that stops at a slot boundary after the nested level, and
 * skips bytes past the last known slot. Fields decoded before an unpack or FromJson failure keep
 * their new values.
 */
using System;
using System.Text.Json.Nodes;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics;

namespace Welvitec.CmdPipe.BOA2.BeamOutsDevice
{
    public sealed class BeamConfiguration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Owned nested level; it is readonly, so unpacking and FromJson update this same instance
        /// in place, and callers who change Level change this configuration.
        /// </summary>
        private readonly BeamLevel level;
        private int partitionId;
        private int bufId;
        private bool inUse;

        public BeamConfiguration()
        {
            level = new BeamLevel();
            partitionId = 0;
            bufId = 0;
            inUse = false;
        }

        public BeamLevel Level { get { return level; } }

        public int PartitionId { get { return partitionId; } set { partitionId = value; } }

        public int BufId { get { return bufId; } set { bufId = value; } }

        public bool InUse { get { return inUse; } set { inUse = value; } }

        /// <summary>
        /// 4 header + 16 nested BeamLevel + 4 partitionId + 4 bufId + 4 inUse = 32; this must match
        /// what the private PackWireBytes writes.
        /// </summary>
        public int WireByteSize { get { return 32; } }

        public bool SizeIsConstant { get { return true; } }

        public Type ValueType() { return typeof(BeamConfiguration); }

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
        /// On success __index advances by the header's declared size, not by the bytes actually
        /// read; on failure __index is left as passed in.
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
                // The header counts itself, so a size of 4 or less has no fields; a header whose
                // top byte is 0x80 or more decodes as negative and is rejected here too.
                if ((struct_size <= 4)        /*  we should always have at least 4 bytes of marshaled data -- otherwise we have an error... */ ||

                (__index + struct_size > __indexLimit))             /*  overall struct sizes must not exceed upper limit... */
                {
                    __success = false;
                }
                else
                {
                    // From here on the limit is this record's own end, so no slot read can run
                    // into whatever follows it.
                    __indexLimit = __index + (int)struct_size;
                    if (index == __indexLimit)                      /*  we're all done... */
                    {
                        __success = true;
                    }
                    else if (!level.UnpackWireBytes(__wireBytes, ref index, __indexLimit))
                    {
                        // A failed nested level fails this record; on success the level has moved
                        // index past its own declared size.
                        __success = false;
                    }
                    else if ((index + 4) > __indexLimit)
                    {
                        // Fewer than 4 bytes left means success only on an exact boundary. Example
                        // at __index 0: header 20 ends right after the 16-byte level, so
                        // partitionId, bufId and inUse keep their old values; header 22 leaves 2
                        // stray bytes and fails.
                        __success = (index == __indexLimit);
                    }
                    else
                    {

                        partitionId = (((int)(__wireBytes[index]) << 24) |

                        ((int)(__wireBytes[index + 1]) << 16) |
                        ((int)(__wireBytes[index + 2]) << 8) |
                        ((int)(__wireBytes[index + 3])));
                        index = index + 4;
                        if ((index + 4) > __indexLimit)
                        {
                            __success = (index == __indexLimit);
                        }
                        else
                        {

                            bufId = (((int)(__wireBytes[index]) << 24) |

                        ((int)(__wireBytes[index + 1]) << 16) |
                        ((int)(__wireBytes[index + 2]) << 8) |
                        ((int)(__wireBytes[index + 3])));
                            index = index + 4;
                            if ((index + 4) > __indexLimit)
                            {
                                __success = (index == __indexLimit);
                            }
                            else
                            {

                                // Any nonzero byte in the 4-byte slot reads as true, although
                                // packing only ever sets the last byte.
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
            if (__success)
            {
                // Advancing by the declared size skips any bytes a longer record carries after
                // inUse.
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
        /// The caller must supply at least WireByteSize bytes from __index; otherwise an array
        /// write throws IndexOutOfRangeException partway, with __index already moved.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Writes the size header, then each slot as 4 big-endian bytes, advancing __index as it
        /// goes.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = ((byte)(__structSize >> 24));
            __destination[__index++] = ((byte)(__structSize >> 16));
            __destination[__index++] = ((byte)(__structSize >> 8));
            __destination[__index++] = ((byte)(__structSize));

            level.PackWireBytes(__destination, ref __index);

            __destination[__index++] = ((byte)(partitionId >> 24));
            __destination[__index++] = ((byte)(partitionId >> 16));
            __destination[__index++] = ((byte)(partitionId >> 8));
            __destination[__index++] = ((byte)(partitionId));

            __destination[__index++] = ((byte)(bufId >> 24));
            __destination[__index++] = ((byte)(bufId >> 16));
            __destination[__index++] = ((byte)(bufId >> 8));
            __destination[__index++] = ((byte)(bufId));

            // A boolean takes a full 4-byte slot: three zero bytes, then 0 or 1.
            __destination[__index++] = ((byte)((byte)0));
            __destination[__index++] = ((byte)((byte)0));
            __destination[__index++] = ((byte)((byte)0));
            __destination[__index++] = ((byte)(inUse ? 1 : 0));

        }

        /// <summary>
        /// Nests the level's own JSON object under "level"; the keys match those FromJson reads.
        /// </summary>
        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            return new System.Text.Json.Nodes.JsonObject
                {      
            {"level", level.ToJson()},
            {"partitionId", partitionId},
            {"bufId", bufId},
            {"inUse", inUse} 
                };
        }

        /// <summary>
        /// Fields are assigned in order, so if a conversion throws, the fields before it (including
        /// the in-place level) stay updated.
        /// </summary>
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            level.FromJson(jvalue["level"]);
            partitionId = (int)jvalue["partitionId"];
            bufId = (int)jvalue["bufId"];
            inUse = (bool)jvalue["inUse"];

        }

        /// <summary>
        /// Compares field by field, delegating the level to BeamLevel.ValueEquals. A non-null
        /// argument of another type makes the cast throw InvalidCastException instead of returning
        /// false.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }

            // cast the other object to the applicable value type...
            BeamConfiguration __structValue = (BeamConfiguration)__otherObj;
            // compare instance data...
            if (!level.ValueEquals(__structValue.level))
            {
                return false;
            }

            if (partitionId != __structValue.partitionId)
            {
                return false;
            }

            if (bufId != __structValue.bufId)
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
