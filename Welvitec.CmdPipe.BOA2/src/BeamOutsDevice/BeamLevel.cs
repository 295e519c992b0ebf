/*
 * Holds an audio-on flag, a mute flag and a float level, and converts them to and from a fixed
 * 16-byte big-endian wire record and a JSON object; BeamConfiguration embeds one as a nested
 * record. The wire record is a 4-byte size header, two 4-byte boolean slots, then the float's 4
 * bytes. The float bytes are written and read in the reverse of BitConverter's order, so on a
 * little-endian host the most significant byte comes first. Unpacking is bounded by the header's
 * size, accepts a record that stops at any slot boundary after audioOn, and advances the caller's
 * index by the declared size.
 */
using System;
using System.Linq;
using System.Text.Json.Nodes;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics;

namespace Welvitec.CmdPipe.BOA2.BeamOutsDevice
{
    public sealed class BeamLevel : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private bool audioOn;
        private bool mute;
        private float level;

        public BeamLevel()
        {
            audioOn = false;
            mute = false;
            level = 0.0f;
        }

        public bool AudioOn { get { return audioOn; } set { audioOn = value; } }

        public bool Mute { get { return mute; } set { mute = value; } }

        public float Level { get { return level; } set { level = value; } }

        /// <summary>
        /// 4 header + 4 audioOn + 4 mute + 4 level = 16; this must match what the private
        /// PackWireBytes writes.
        /// </summary>
        public int WireByteSize { get { return 16; } }

        public bool SizeIsConstant { get { return true; } }

        public Type ValueType() { return typeof(BeamLevel); }

        public object AsValue() { return this; }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// On success __index moves by the header's declared size; on failure __index is unchanged,
        /// but slots already decoded stay overwritten.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int index = __index;
            int struct_size = 0;
            bool __success = ((index + 4) <= __indexLimit);
            if (__success)
            {
                struct_size = (((int)(__wireBytes[index]) << 24) |

                        ((int)(__wireBytes[index + 1]) << 16) |
                        ((int)(__wireBytes[index + 2]) << 8) |
                        ((int)(__wireBytes[index + 3])));
                index = index + 4;
                // The header counts itself, so a size of 4 or less carries no fields; a header
                // whose top byte is 0x80 or more decodes as negative and fails here too.
                if ((struct_size <= 4)        /*  we should always have at least 4 bytes of marshaled data -- otherwise we have an error... */ ||

                (__index + struct_size > __indexLimit))             /*  overall struct sizes must not exceed upper limit... */
                {
                    __success = false;
                }
                else
                {
                    // The limit now marks this record's own end, so a nested record inside a
                    // larger one stops at its own size.
                    __indexLimit = __index + (int)struct_size;
                    if ((index + 4) > __indexLimit)
                    {
                        __success = (index == __indexLimit);
                    }
                    else
                    {

                        // Any nonzero byte in the 4-byte slot reads as true, although packing only
                        // ever sets the last byte.
                        audioOn = (((__wireBytes[index]) != 0) |
                        ((__wireBytes[index + 1]) != 0) |
                        ((__wireBytes[index + 2]) != 0) |
                        ((__wireBytes[index + 3]) != 0));
                        index = index + 4;
                        if ((index + 4) > __indexLimit)
                        {
                            __success = (index == __indexLimit);
                        }
                        else
                        {

                            mute = (((__wireBytes[index]) != 0) |
                        ((__wireBytes[index + 1]) != 0) |
                        ((__wireBytes[index + 2]) != 0) |
                        ((__wireBytes[index + 3]) != 0));
                            index = index + 4;
                            if ((index + 4) > __indexLimit)
                            {
                                // Example at __index 0: header 12 ends after mute, succeeds and
                                // keeps the old level; header 14 leaves 2 stray bytes and fails.
                                __success = (index == __indexLimit);
                            }
                            else
                            {

                                // Reverses the big-endian slot back into BitConverter's order,
                                // mirroring PackWireBytes.
                                level = BitConverter.ToSingle(new byte[] { __wireBytes[index + 3], __wireBytes[index + 2], __wireBytes[index + 1], __wireBytes[index] }, 0);
                                index = index + 4;
                            }
                        }
                    }
                }
            }
            if (__success)
            {
                // Advancing by the declared size skips any bytes a longer record carries after
                // level.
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
        /// The caller must supply at least 16 bytes from __index; otherwise an array write throws
        /// IndexOutOfRangeException partway.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = ((byte)(__structSize >> 24));
            __destination[__index++] = ((byte)(__structSize >> 16));
            __destination[__index++] = ((byte)(__structSize >> 8));
            __destination[__index++] = ((byte)(__structSize));

            // A boolean takes a full 4-byte slot: three zero bytes, then 0 or 1.
            __destination[__index++] = ((byte)((byte)0));
            __destination[__index++] = ((byte)((byte)0));
            __destination[__index++] = ((byte)((byte)0));
            __destination[__index++] = ((byte)(audioOn ? 1 : 0));

            __destination[__index++] = ((byte)((byte)0));
            __destination[__index++] = ((byte)((byte)0));
            __destination[__index++] = ((byte)((byte)0));
            __destination[__index++] = ((byte)(mute ? 1 : 0));

            // GetBytes returns host-order bytes, and writing them from index 3 down to 0 puts the
            // float in the same reversed order UnpackWireBytes expects.
            byte[] level_b = System.BitConverter.GetBytes(level);
            __destination[__index++] = level_b[3];
            __destination[__index++] = level_b[2];
            __destination[__index++] = level_b[1];
            __destination[__index++] = level_b[0];

        }

        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            return new System.Text.Json.Nodes.JsonObject
                {      
            {"audioOn", audioOn},
            {"mute", mute},
            {"level", level} 
                };
        }

        /// <summary>
        /// Fields are assigned in order, so if a conversion throws, the fields before it stay
        /// updated.
        /// </summary>
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            audioOn = (bool)jvalue["audioOn"];
            mute = (bool)jvalue["mute"];
            level = (System.Single)jvalue["level"];

        }

        /// <summary>
        /// The floats are compared exactly, so two NaN levels count as different. A non-null
        /// argument of another type makes the cast throw InvalidCastException.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }

            // cast the other object to the applicable value type...
            BeamLevel __structValue = (BeamLevel)__otherObj;
            // compare instance data...
            if (audioOn != __structValue.audioOn)
            {
                return false;
            }

            if (mute != __structValue.mute)
            {
                return false;
            }

            if (level != __structValue.level)
            {
                return false;
            }

            return true;
        }

    }
}
