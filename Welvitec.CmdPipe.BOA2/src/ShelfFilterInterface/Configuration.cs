/*
 * Holds one shelf filter's settings: a header, pass type, cutoff frequency, gain, bypass flag and
 * channel count. It converts them between the object, a fixed 32-byte big-endian wire record and a
 * JSON object. Both wire directions begin with a 4-byte size prefix, hand the header to
 * ConfigHeader, then handle the remaining fields in one fixed order. Unpacking fills the existing
 * instance in place, so fields a short record does not reach keep their previous values. JSON
 * carries every field except the header, while ValueEquals compares the header too.
 */
using System;
using System.Text;
using System.Text.Json.Nodes;

using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.Support;
using Welvitec.CmdPipe.BOA2.FilterDefs;

namespace Welvitec.CmdPipe.BOA2.ShelfFilterInterface
{
    /********************************************************************
    * ATTRIBUTE Configuration - Structure describing shelf filter configuration data.
    */
    public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Starts every field at a neutral value, with passType set to the INVALID_PASSTYPE marker
        /// so an unfilled instance does not report a real filter type.
        /// </summary>
        public Configuration()
        {
            this.hdr = new ConfigHeader();
            this.passType = PassType.INVALID_PASSTYPE;
            this.frequency = 0.0f;
            this.gain = 0.0f;
            this.bypass = false;
            this.numChannels = 0;
        }

        public ConfigHeader Hdr { get => hdr; }
        /// <summary>
        /// Read-only reference created once in the constructor; unpacking writes into this same
        /// ConfigHeader instead of replacing it, and FromJson never touches it.
        /// </summary>
        private readonly ConfigHeader hdr;

        public PassType PassType { get => passType; set => passType = value; }
        private PassType passType; // Low pass/high pass type of filter

        public float Frequency { get => frequency; set => frequency = value; }
        private float frequency; // Cutoff frequency of the filter

        public float Gain { get => gain; set => gain = value; }
        private float gain; // dB of gain

        public bool Bypass { get => bypass; set => bypass = value; }
        private bool bypass; // Bypassed, not bypassed

        public UInt32 NumChannels { get => numChannels; set => numChannels = value; } // The number of channels handled by an instance (read-only)
        private UInt32 numChannels; // The number of channels handled by an instance (read-only)

        //IBAWireStructMarshalingClass
        public int WireByteSize => 32;
        /// <summary>
        /// WireByteSize above is the value written into the size prefix; the 24 bytes this class
        /// writes itself plus whatever hdr writes must total 32 for the prefix to describe the
        /// record, and SizeIsConstant reports that the size never depends on field values.
        /// </summary>
        public bool SizeIsConstant => true;

        public Type ValueType()
        {
            return typeof(Configuration);
        }

        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Parses a record starting at offset 0 with the whole array length as the limit; the final
        /// index is discarded, so the caller cannot see how many bytes were consumed.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;

            // No prepended length here since there is no aggregate field data.
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Reads the big-endian size prefix, rejects a size of 4 or less or one that overruns
        /// __indexLimit, then narrows the limit to the end of this record so no field can read into
        /// whatever follows. For example, prefix bytes 00 00 00 20 at __index 10 give a size of 32
        /// and a new limit of 42. On success __index moves to __index plus the declared size; on
        /// failure it is left where it was.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int i = __index;
            int __objectByteSize = 0;
            // Fewer than 4 bytes left means there is no size prefix, so the call fails without
            // changing any field.
            bool __res = i + 4 <= __indexLimit;
            if (__res)
            {
                __objectByteSize = __wireBytes[i++] << 24;
                __objectByteSize += __wireBytes[i++] << 16;
                __objectByteSize += __wireBytes[i++] << 8;
                __objectByteSize += __wireBytes[i++];

                if ((__objectByteSize <= 4) || ((__index + __objectByteSize) > __indexLimit))
                {
                    return false;
                }
                else
                {
                    __indexLimit = __index + __objectByteSize;
                }

                if (i == __indexLimit)
                {
                    __res = true;
                }
                else if (!hdr.UnpackWireBytes(__wireBytes, ref i, __indexLimit))
                {
                    return false;
                }
                else if (i + 4 > __indexLimit)
                {
                    // From here each field is read only if its full width fits before the limit; a
                    // record that ends exactly on a field boundary is still accepted with later
                    // fields unchanged, while a partial field makes the call fail.
                    __res = (i == __indexLimit);
                }
                else
                {
                    // The 4-byte big-endian integer is cast straight to the enum, so values that
                    // match no defined member are kept as they are.
                    passType = (PassType)((__wireBytes[i++] << 24) + (__wireBytes[i++] << 16) + (__wireBytes[i++] << 8) + __wireBytes[i++]);

                    if (i + sizeof(float) > __indexLimit)
                    {
                        __res = (i == __indexLimit);
                    }
                    else
                    {
                        // The 4 float bytes are copied in reverse into a scratch buffer, undoing
                        // the reversal PackWireBytes applies to BitConverter's host-order bytes so
                        // a pack and unpack on the same host round-trip.
                        byte[] __tmp = new byte[sizeof(float)];

                        __tmp[0] = __wireBytes[i + 3];
                        __tmp[1] = __wireBytes[i + 2];
                        __tmp[2] = __wireBytes[i + 1];
                        __tmp[3] = __wireBytes[i];
                        frequency = BitConverter.ToSingle(__tmp, 0);
                        i += sizeof(float);

                        if (i + sizeof(float) > __indexLimit)
                        {
                            __res = (i == __indexLimit);
                        }
                        else
                        {
                            __tmp = new byte[sizeof(float)];

                            __tmp[0] = __wireBytes[i + 3];
                            __tmp[1] = __wireBytes[i + 2];
                            __tmp[2] = __wireBytes[i + 1];
                            __tmp[3] = __wireBytes[i];
                            gain = BitConverter.ToSingle(__tmp, 0);
                            i += sizeof(float);

                            if (i + 4 > __indexLimit)
                            {
                                __res = (i == __indexLimit);
                            }
                            else
                            {
                                // Any nonzero byte in the 4-byte slot reads as true, so both 00 00
                                // 00 01 as written by PackWireBytes and 01 00 00 00 decode as
                                // bypassed.
                                bypass = (__wireBytes[i] != 0) || (__wireBytes[i + 1] != 0) || (__wireBytes[i + 2] != 0) || (__wireBytes[i + 3] != 0);
                                i += 4;

                                if (i + 4 > __indexLimit)
                                {
                                    __res = (i == __indexLimit);
                                }
                                else
                                {
                                    // Channel count is the last field and is assembled big-endian;
                                    // bytes 00 00 00 02 give 2.
                                    numChannels = (UInt32)__wireBytes[i++] << 24;
                                    numChannels += (UInt32)__wireBytes[i++] << 16;
                                    numChannels += (UInt32)__wireBytes[i++] << 8;
                                    numChannels += __wireBytes[i++];
                                }
                            }
                        }
                    }
                }
            }

            if (__res)
            {
                // Advancing by the declared size rather than by i skips any bytes in the record
                // beyond the last parsed field.
                __index = __index + __objectByteSize;
            }
            return __res;
        }

        /// <summary>
        /// Allocates exactly WireByteSize bytes and fills them from offset 0, size prefix included.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int __structSize = this.WireByteSize;
            byte[] __bytes = new byte[__structSize];

            int __index = 0;
            PackWireBytes(__bytes, ref __index, __structSize);
            return __bytes;
        }

        /// <summary>
        /// Writes into the caller's buffer from __index and leaves it just past the record; the
        /// buffer needs WireByteSize bytes free from there or an IndexOutOfRangeException is thrown
        /// partway through.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, this.WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // Size prefix goes first, most significant byte first, matching what UnpackWireBytes
            // reads.
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);

            hdr.PackWireBytes(__destination, ref __index);

            // Pass type is written as its 4-byte integer value, most significant byte first.
            __destination[__index++] = (byte)((int)passType >>> 24);
            __destination[__index++] = (byte)((int)passType >>> 16);
            __destination[__index++] = (byte)((int)passType >>> 8);
            __destination[__index++] = (byte)((int)passType);

            // Floats are written in the reverse of BitConverter's byte order, the mirror of the
            // reversal in UnpackWireBytes.
            byte[] __scratch = BitConverter.GetBytes(frequency);
            __destination[__index++] = __scratch[3];
            __destination[__index++] = __scratch[2];
            __destination[__index++] = __scratch[1];
            __destination[__index++] = __scratch[0];

            __scratch = BitConverter.GetBytes(gain);
            __destination[__index++] = __scratch[3];
            __destination[__index++] = __scratch[2];
            __destination[__index++] = __scratch[1];
            __destination[__index++] = __scratch[0];

            // Print 3 bytes of padding to maintain legacy alignment of struct.
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;

            // Bypass takes the last byte of its 4-byte slot as 0 or 1, forming the slot that
            // UnpackWireBytes tests for any nonzero byte.
            __destination[__index++] = (byte)(bypass ? 1 : 0);

            __destination[__index++] = (byte)(numChannels >> 24);
            __destination[__index++] = (byte)(numChannels >> 16);
            __destination[__index++] = (byte)(numChannels >> 8);
            __destination[__index++] = (byte)(numChannels);
        }

        /// <summary>
        /// Writes pass type by enum name rather than number and leaves out the header, so a JSON
        /// round trip restores only these five fields.
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject
            {
                { "passType", this.passType.ToString() },
                { "frequency", this.frequency },
                { "gain", this.gain },
                { "bypass", this.bypass },
                { "numChannels", this.numChannels },
            };
        }

        /// <summary>
        /// Reads back the keys ToJson writes; Enum.Parse accepts a member name or a numeric string
        /// and throws ArgumentException for anything else, and the header keeps its current
        /// content.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            this.passType = (PassType)Enum.Parse(typeof(PassType), jvalue["passType"].ToString());
            this.frequency = (float)jvalue["frequency"];
            this.gain = (float)jvalue["gain"];
            this.bypass = (bool)jvalue["bypass"];
            this.numChannels = (UInt32)jvalue["numChannels"];
        }

        /// <summary>
        /// Compares field by field, header first, and stops at the first difference. Null gives
        /// false, and an argument of another type makes the cast throw InvalidCastException. Float
        /// fields use ==, so a NaN frequency or gain never equals itself, while 0.0 and -0.0
        /// compare equal.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj is null)
            {
                return false;
            }
            Configuration __o = (Configuration)__otherObj;

            if (!this.hdr.ValueEquals(__o.hdr))
            {
                return false;
            }

            if (this.passType != __o.passType)
            {
                return false;
            }

            if (this.frequency != __o.frequency)
            {
                return false;
            }

            if (this.gain != __o.gain)
            {
                return false;
            }

            if (this.bypass != __o.bypass)
            {
                return false;
            }

            if (this.numChannels != __o.numChannels)
            {
                return false;
            }
            return true;
        }
    }
}
