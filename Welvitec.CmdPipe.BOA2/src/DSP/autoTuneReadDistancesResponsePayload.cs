/*
 * Holds a minimum and a maximum distance, each paired with an input and an output channel index.
 * It converts them to and from a size-prefixed big-endian byte record and a JSON object, and can
 * compare two instances field by field. PackWireBytes writes a 4-byte length of 28, then the six
 * 4-byte fields in declaration order. UnpackWireBytes reads that layout back, using the length
 * prefix both to bound the record and to decide how far the caller's index moves. ToJson and
 * FromJson use the field names as keys, so the output of one is valid input for the other. All
 * state lives in the six private fields, which the properties expose without checks.
 */
using System;
using System.Text.Json;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2;
using Welvitec.CmdPipe.BOA2.Tlv;
using Welvitec.CmdPipe.BOA2.Core;
using Welvitec.CmdPipe.BOA2.TTP;
using Welvitec.CmdPipe.BOA2.TTP.Core;
using Welvitec.CmdPipe.BOA2.TTP.Security;

namespace Welvitec.CmdPipe.BOA2.DSP
{
    public sealed class autoTuneReadDistancesResponsePayload : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// These six fields make up the whole record, and their declaration order is the order
        /// PackWireBytes and UnpackWireBytes use on the wire, 4 bytes each.
        /// </summary>
        private float minDistance;
        private uint minDistanceInputChnlIndex;
        private uint minDistanceOutputChnlIndex;
        private float maxDistance;
        private uint maxDistanceInputChnlIndex;
        private uint maxDistanceOutputChnlIndex;

        /// <summary>
        /// Starts every field at zero; UnpackWireBytes only overwrites the fields that a shorter
        /// record contains, so on a fresh instance the missing ones stay zero.
        /// </summary>
        public autoTuneReadDistancesResponsePayload()
        {
            minDistance = 0f;
            minDistanceInputChnlIndex = (uint)0;
            minDistanceOutputChnlIndex = (uint)0;
            maxDistance = 0f;
            maxDistanceInputChnlIndex = (uint)0;
            maxDistanceOutputChnlIndex = (uint)0;
        }

        public float MinDistance
        {
            get { return minDistance; }
            set { minDistance = value; }
        }

        public uint MinDistanceInputChnlIndex
        {
            get { return minDistanceInputChnlIndex; }
            set { minDistanceInputChnlIndex = value; }
        }

        public uint MinDistanceOutputChnlIndex
        {
            get { return minDistanceOutputChnlIndex; }
            set { minDistanceOutputChnlIndex = value; }
        }

        public float MaxDistance
        {
            get { return maxDistance; }
            set { maxDistance = value; }
        }

        public uint MaxDistanceInputChnlIndex
        {
            get { return maxDistanceInputChnlIndex; }
            set { maxDistanceInputChnlIndex = value; }
        }

        public uint MaxDistanceOutputChnlIndex
        {
            get { return maxDistanceOutputChnlIndex; }
            set { maxDistanceOutputChnlIndex = value; }
        }

        /// <summary>
        /// 4 bytes of length prefix plus six 4-byte fields, 4 + 6 * 4 = 28; this is also the value
        /// written into the prefix itself.
        /// </summary>
        public int WireByteSize
        {
            get { return 28; }
        }

        /// <summary>
        /// True because no field varies in length, so WireByteSize is always 28.
        /// </summary>
        public bool SizeIsConstant
        {
            get { return true; }
        }

        public Type ValueType()
        {
            return typeof(autoTuneReadDistancesResponsePayload);
        }

        /// <summary>
        /// Returns this instance itself, so changes made through the result affect this payload.
        /// </summary>
        public Object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Parses a record that starts at offset 0 and may use the whole array; the advanced index
        /// is local, so the caller learns only success or failure.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Reads the big-endian length prefix at __index, then the fields in order, never past
        /// __index plus that length or __indexLimit. On success __index moves forward by the prefix
        /// length rather than by the bytes actually read, so a prefix of 32 has its last 4 bytes
        /// skipped. On failure __index stays where it was, though fields read before the failure
        /// keep their new values.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;

            // Fails at once when fewer than 4 bytes remain for the length prefix.
            bool __ok = __currentIndex + 4 <= __indexLimit;

            if (__ok)
            {
                // Assembled as a signed big-endian int, so a first byte of 0x80 or more gives a
                // negative size, which the size <= 4 test below rejects.
                __structSize = (__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | (__wireBytes[__currentIndex + 3]);
                __currentIndex += 4;
                // A size of 4 or less holds no field, and a size reaching past __indexLimit means
                // the record is cut short, so both fail.
                if (__structSize <= 4 || __index + __structSize > __indexLimit)
                {
                    __ok = false;
                }
                else
                {
                    // If struct size var does not match the number of bytes available for the struct, 
                    // limit buffer endpoint so it does not exceed the struct size var. 
                    __indexLimit = __index + __structSize;

                    // Every field step follows the same rule: with fewer than 4 bytes left the
                    // record ends here, and it succeeds only if the bytes ran out exactly on a
                    // field boundary. A size of 12 yields minDistance and
                    // minDistanceInputChnlIndex and leaves the other four fields unchanged, while
                    // a size of 14 fails with 2 stray bytes.
                    if (__currentIndex + 4 > __indexLimit)
                    {
                        __ok = __currentIndex == __indexLimit;
                    }
                    else
                    {
                        // Reverses the four wire bytes before BitConverter.ToSingle, turning
                        // big-endian wire order into the host order on a little-endian machine;
                        // PackWireBytes applies the same reversal when writing.
                        minDistance = System.BitConverter.ToSingle(new byte[] { __wireBytes[__currentIndex + 3], __wireBytes[__currentIndex + 2], __wireBytes[__currentIndex + 1], __wireBytes[__currentIndex] }, 0);
                        __currentIndex += 4;
                        if (__currentIndex + 4 > __indexLimit)
                        {
                            __ok = __currentIndex == __indexLimit;
                        }
                        else
                        {
                            // Builds the unsigned value from four bytes, most significant byte
                            // first.
                            minDistanceInputChnlIndex = (uint)(__wireBytes[__currentIndex] << 24) | (uint)(__wireBytes[__currentIndex + 1] << 16) | (uint)(__wireBytes[__currentIndex + 2] << 8) | (uint)(__wireBytes[__currentIndex + 3]);
                            __currentIndex += 4;
                            if (__currentIndex + 4 > __indexLimit)
                            {
                                __ok = __currentIndex == __indexLimit;
                            }
                            else
                            {
                                minDistanceOutputChnlIndex = (uint)(__wireBytes[__currentIndex] << 24) | (uint)(__wireBytes[__currentIndex + 1] << 16) | (uint)(__wireBytes[__currentIndex + 2] << 8) | (uint)(__wireBytes[__currentIndex + 3]);
                                __currentIndex += 4;
                                if (__currentIndex + 4 > __indexLimit)
                                {
                                    __ok = __currentIndex == __indexLimit;
                                }
                                else
                                {
                                    maxDistance = System.BitConverter.ToSingle(new byte[] { __wireBytes[__currentIndex + 3], __wireBytes[__currentIndex + 2], __wireBytes[__currentIndex + 1], __wireBytes[__currentIndex] }, 0);
                                    __currentIndex += 4;
                                    if (__currentIndex + 4 > __indexLimit)
                                    {
                                        __ok = __currentIndex == __indexLimit;
                                    }
                                    else
                                    {
                                        maxDistanceInputChnlIndex = (uint)(__wireBytes[__currentIndex] << 24) | (uint)(__wireBytes[__currentIndex + 1] << 16) | (uint)(__wireBytes[__currentIndex + 2] << 8) | (uint)(__wireBytes[__currentIndex + 3]);
                                        __currentIndex += 4;
                                        if (__currentIndex + 4 > __indexLimit)
                                        {
                                            __ok = __currentIndex == __indexLimit;
                                        }
                                        else
                                        {
                                            maxDistanceOutputChnlIndex = (uint)(__wireBytes[__currentIndex] << 24) | (uint)(__wireBytes[__currentIndex + 1] << 16) | (uint)(__wireBytes[__currentIndex + 2] << 8) | (uint)(__wireBytes[__currentIndex + 3]);
                                            __currentIndex += 4;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (__ok)
            {
                __index += __structSize;
            }
            return __ok;
        }

        /// <summary>
        /// Allocates exactly WireByteSize bytes and packs at offset 0, so the array holds one
        /// complete record.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            byte[] __wireBytes = new byte[__structSize];
            int __index = 0;
            PackWireBytes(__wireBytes, ref __index, __structSize);
            return __wireBytes;
        }

        /// <summary>
        /// Writes the record at __index and advances it by 28; the caller must leave 28 bytes free
        /// from __index, since writing past the array end throws IndexOutOfRangeException.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Writes the length prefix, then each field big-endian; float bytes from
        /// BitConverter.GetBytes are taken from index 3 down to 0, matching the reversal in
        /// UnpackWireBytes.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);

            byte[] float_array = System.BitConverter.GetBytes(minDistance);
            __destination[__index++] = float_array[3];
            __destination[__index++] = float_array[2];
            __destination[__index++] = float_array[1];
            __destination[__index++] = float_array[0];
            __destination[__index++] = (byte)(minDistanceInputChnlIndex >> 24);
            __destination[__index++] = (byte)(minDistanceInputChnlIndex >> 16);
            __destination[__index++] = (byte)(minDistanceInputChnlIndex >> 8);
            __destination[__index++] = (byte)(minDistanceInputChnlIndex);
            __destination[__index++] = (byte)(minDistanceOutputChnlIndex >> 24);
            __destination[__index++] = (byte)(minDistanceOutputChnlIndex >> 16);
            __destination[__index++] = (byte)(minDistanceOutputChnlIndex >> 8);
            __destination[__index++] = (byte)(minDistanceOutputChnlIndex);
            float_array = System.BitConverter.GetBytes(maxDistance);
            __destination[__index++] = float_array[3];
            __destination[__index++] = float_array[2];
            __destination[__index++] = float_array[1];
            __destination[__index++] = float_array[0];
            __destination[__index++] = (byte)(maxDistanceInputChnlIndex >> 24);
            __destination[__index++] = (byte)(maxDistanceInputChnlIndex >> 16);
            __destination[__index++] = (byte)(maxDistanceInputChnlIndex >> 8);
            __destination[__index++] = (byte)(maxDistanceInputChnlIndex);
            __destination[__index++] = (byte)(maxDistanceOutputChnlIndex >> 24);
            __destination[__index++] = (byte)(maxDistanceOutputChnlIndex >> 16);
            __destination[__index++] = (byte)(maxDistanceOutputChnlIndex >> 8);
            __destination[__index++] = (byte)(maxDistanceOutputChnlIndex);
        }

        /// <summary>
        /// Builds a JSON object with one numeric property per field, keyed by the field name;
        /// FromJson reads these same keys.
        /// </summary>
        public JsonNode ToJson()
        {
            JsonObject jo = new JsonObject();
            jo["minDistance"] = (JsonNode)minDistance;
            jo["minDistanceInputChnlIndex"] = (JsonNode)minDistanceInputChnlIndex;
            jo["minDistanceOutputChnlIndex"] = (JsonNode)minDistanceOutputChnlIndex;
            jo["maxDistance"] = (JsonNode)maxDistance;
            jo["maxDistanceInputChnlIndex"] = (JsonNode)maxDistanceInputChnlIndex;
            jo["maxDistanceOutputChnlIndex"] = (JsonNode)maxDistanceOutputChnlIndex;
            return jo;
        }

        /// <summary>
        /// Overwrites each field from the key of the same name, using the explicit JsonNode
        /// conversions, so every key that ToJson writes is read back.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            minDistance = (float)jvalue["minDistance"];
            minDistanceInputChnlIndex = (uint)jvalue["minDistanceInputChnlIndex"];
            minDistanceOutputChnlIndex = (uint)jvalue["minDistanceOutputChnlIndex"];
            maxDistance = (float)jvalue["maxDistance"];
            maxDistanceInputChnlIndex = (uint)jvalue["maxDistanceInputChnlIndex"];
            maxDistanceOutputChnlIndex = (uint)jvalue["maxDistanceOutputChnlIndex"];
        }

        /// <summary>
        /// Compares the six fields in order and returns false at the first difference. A null
        /// argument gives false; any other argument is cast directly to this type, so one of
        /// another type throws InvalidCastException. Distances are compared with !=, so a NaN
        /// distance is never equal, not even to itself.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            autoTuneReadDistancesResponsePayload __typedOther = (autoTuneReadDistancesResponsePayload)(__otherObj);
            if (minDistance != __typedOther.minDistance)
            {
                return false;
            }
            if (minDistanceInputChnlIndex != __typedOther.minDistanceInputChnlIndex)
            {
                return false;
            }
            if (minDistanceOutputChnlIndex != __typedOther.minDistanceOutputChnlIndex)
            {
                return false;
            }
            if (maxDistance != __typedOther.maxDistance)
            {
                return false;
            }
            if (maxDistanceInputChnlIndex != __typedOther.maxDistanceInputChnlIndex)
            {
                return false;
            }
            if (maxDistanceOutputChnlIndex != __typedOther.maxDistanceOutputChnlIndex)
            {
                return false;
            }
            return true;
        }
    } // public class autoTuneReadDistancesResponsePayload
} // namespace
