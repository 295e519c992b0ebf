/*
 * Encodes and decodes a pass filter's settings as a fixed 44-byte big-endian record and as JSON.
 * Packing writes a 4-byte size prefix, the header, max slope, pass type, frequency as a 32-bit
 * float, a 4-byte bypass flag, the filter type-and-slope structure and the channel count, and
 * unpacking reads them in the same order. Decoding keeps nested reads inside the declared size and
 * accepts a record that stops early at a field boundary. It then moves the caller's index past the
 * whole declared size, and JSON carries every field except the header.
 */
namespace Welvitec.CmdPipe.BOA2.PassFilterInterface
{
    using System;
    using Welvitec.CmdPipe.BOA2.BlockInterface;
    using Welvitec.CmdPipe.BOA2.ClassCode;
    using Welvitec.CmdPipe.BOA2.FilterDefs;
    using System.Text.Json.Nodes;



    public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// hdr and typeSlope are readonly references that unpacking fills in place; FromJson also
        /// fills typeSlope in place.
        /// </summary>
        private readonly ConfigHeader hdr = new ConfigHeader();
        private UInt32 maxSlope = 0u;
        private PassType passType = PassType.INVALID_PASSTYPE;
        private float frequency = 0;
        private Boolean bypass = false;
        private readonly FilterTypeSlope typeSlope = new FilterTypeSlope();
        private UInt32 numChannels = 0u;

        public ConfigHeader Hdr { get { return hdr; } }

        public UInt32 MaxSlope { get { return maxSlope; } set { maxSlope = value; } }

        public PassType PassType { get { return passType; } set { passType = value; } }

        public float Frequency { get { return frequency; } set { frequency = value; } }

        public Boolean Bypass { get { return bypass; } set { bypass = value; } }

        public FilterTypeSlope TypeSlope { get { return typeSlope; } }

        public UInt32 NumChannels { get { return numChannels; } set { numChannels = value; } }

        /// <summary>
        /// Fixed at 44 bytes: the 4-byte prefix and five 4-byte scalar fields make 24, so hdr and
        /// typeSlope together must pack into the remaining 20.
        /// </summary>
        public int WireByteSize { get { return (44); } }
        public bool SizeIsConstant { get { return true; } }
        public Type ValueType() { return typeof(Configuration); }
        public object AsValue() { return this; }

        public bool UnpackWireBytes(Byte[] __wireBytes)
        {
            int __currentIndex = 0;
            return UnpackWireBytes(__wireBytes, ref __currentIndex, __wireBytes.Length);
        }

        //! Unpack the object from a region, given an index and the size of the object
        public bool UnpackWireBytes(Byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            // Works on a copy so the caller's index moves only when the record decodes.
            int __currentIndex = __index;

            // Check to see if there is enough data to get the length
            int __structSize = 0;
            bool __result = ((__currentIndex + 4) <= __indexLimit);

            // See if the length data is there
            if (__result)
            {
                // Get the structure size
                __structSize = ((int)(__wireBytes[__currentIndex] << 24) | (int)(__wireBytes[__currentIndex + 1] << 16) | (int)(__wireBytes[__currentIndex + 2] << 8) | (int)(__wireBytes[__currentIndex + 3]));

                // Update our index
                __currentIndex += 4;

                // Check if the structure size is valid
                if ((__structSize > 4) && ((__index + __structSize) <= __indexLimit))
                {
                    // Set the new index limit
                    __indexLimit = __index + __structSize;

                    // A structure is always at least 4 bytes
                    if (__currentIndex == __indexLimit)
                    {
                        __result = true;
                    }

                    // Unpack the Config Header
                    else if (!hdr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        // A header that fails to decode fails the whole record.
                        __result = false;
                    }
                    // Check to see if there is enough data to get the length
                    else if (__currentIndex + 4 > __indexLimit)
                    {
                        // With fewer than 4 bytes left, the decode succeeds only if the record
                        // ended exactly after the header, leaving maxSlope and every later field
                        // unchanged. Each later step follows the same rule.
                        __result = (__currentIndex == __indexLimit);
                    }
                    else
                    {
                        // Get maxSlope
                        maxSlope = (uint)((uint)__wireBytes[__currentIndex] << 24
                                | (uint)__wireBytes[__currentIndex + 1] << 16
                                | (uint)__wireBytes[__currentIndex + 2] << 8
                                | (uint)__wireBytes[__currentIndex + 3]);
                        __currentIndex += 4;

                        // Check to see if there is enough data to get the length
                        if (__currentIndex + 4 > __indexLimit)
                        {
                            __result = (__currentIndex == __indexLimit);
                        }
                        else
                        {
                            // Get passType
                            passType = (PassType)((uint)__wireBytes[__currentIndex] << 24
                                    | (uint)__wireBytes[__currentIndex + 1] << 16
                                    | (uint)__wireBytes[__currentIndex + 2] << 8
                                    | (uint)__wireBytes[__currentIndex + 3]);
                            __currentIndex += 4;

                            // Check to see if there is enough data to get the length
                            if (__currentIndex + 4 > __indexLimit)
                            {
                                __result = (__currentIndex == __indexLimit);
                            }
                            else
                            {
                                // The bytes are reversed into a temporary array before
                                // BitConverter reads them. On a little-endian host this turns the
                                // big-endian wire float into the machine's order.
                                Byte[] lbytes = new Byte[4];
                                lbytes[0] = __wireBytes[__currentIndex + 3];
                                lbytes[1] = __wireBytes[__currentIndex + 2];
                                lbytes[2] = __wireBytes[__currentIndex + 1];
                                lbytes[3] = __wireBytes[__currentIndex];
                                frequency = BitConverter.ToSingle(lbytes, 0);
                                __currentIndex += 4;

                                // Check to see if there is enough data to get the length
                                if (__currentIndex + 4 > __indexLimit)
                                {
                                    __result = (__currentIndex == __indexLimit);
                                }
                                else
                                {
                                    // Get bypass
                                    bypass = ((uint)__wireBytes[__currentIndex + 0] != 0)
                                        || ((uint)__wireBytes[__currentIndex + 1] != 0)
                                        || ((uint)__wireBytes[__currentIndex + 2] != 0)
                                        || ((uint)__wireBytes[__currentIndex + 3] != 0);
                                    // Bypass was decoded as true when any of its 4 bytes is
                                    // nonzero, so the packer's 00 00 00 01 reads back as true.
                                    __currentIndex += 4;

                                    // Pad Member value to greater than 4 bytes
                                    if (__currentIndex == __indexLimit)
                                    {
                                        // The record stopped after bypass, so typeSlope and
                                        // numChannels keep their prior values.
                                        __result = true;
                                    }

                                    // Unpack  typeSlope
                                    else if (!typeSlope.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                                    {
                                        // A typeSlope failure fails the record, although the
                                        // fields decoded before it are already overwritten.
                                        __result = false;
                                    }
                                    // Check to see if there is enough data to get the length
                                    else if (__currentIndex + 4 > __indexLimit)
                                    {
                                        __result = (__currentIndex == __indexLimit);
                                    }
                                    else
                                    {
                                        // Get numChannels
                                        numChannels = (uint)((uint)__wireBytes[__currentIndex] << 24
                                                | (uint)__wireBytes[__currentIndex + 1] << 16
                                                | (uint)__wireBytes[__currentIndex + 2] << 8
                                                | (uint)__wireBytes[__currentIndex + 3]);
                                        __currentIndex += 4;

                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Reached for a declared size of 4 or less, a negative size from a top byte of
                    // 0x80 or higher, or a size past the limit.
                    __result = false;
                }
            }

            // Moves by the declared size, so bytes inside it beyond numChannels are skipped.
            if (__result)
            {
                // Update the index
                __index = __index + __structSize;
            }

            return __result;
        }
        //! Pack the object into a region
        public Byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            Byte[] __destination = new Byte[__structSize];

            int __index = 0;
            PackWireBytes(__destination, ref __index, __structSize);
            return __destination;
        }
        //! Pack the object into a region, given an index
        public void PackWireBytes(Byte[] __destination, ref int __index)
        {
            // The caller must leave WireByteSize (44) bytes free from __index.
            PackWireBytes(__destination, ref __index, WireByteSize);
        }
        /// <summary>
        /// Writes the fields in the order UnpackWireBytes reads them.
        /// </summary>
        private void PackWireBytes(Byte[] __destination, ref int __index, int __structSize)
        {
            // NumBytes of member varrying in size
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;

            // Pack the hdr
            hdr.PackWireBytes(__destination, ref __index);

            {
                __destination[__index++] = (Byte)(maxSlope >> 24);
                __destination[__index++] = (Byte)(maxSlope >> 16);
                __destination[__index++] = (Byte)(maxSlope >> 8);
                __destination[__index++] = (Byte)(maxSlope);
            }

            {
                __destination[__index++] = (Byte)(((UInt32)passType >> 24) & 0xFF);
                __destination[__index++] = (Byte)(((UInt32)passType >> 16) & 0xFF);
                __destination[__index++] = (Byte)(((UInt32)passType >> 8) & 0xFF);
                __destination[__index++] = (Byte)((UInt32)passType & 0xFF);
            }

            {
                // On a little-endian host, taking the bytes from index 3 down to 0 puts the float
                // on the wire most significant byte first, like the integer fields.
                Byte[] lbytes = BitConverter.GetBytes(frequency);
                __destination[__index++] = lbytes[3];
                __destination[__index++] = lbytes[2];
                __destination[__index++] = lbytes[1];
                __destination[__index++] = lbytes[0];

                // These three zero bytes are the high bytes of the 4-byte bypass field, so
                // together with the next byte true goes out as 00 00 00 01.
                __destination[__index++] = (Byte)(0);
                __destination[__index++] = (Byte)(0);
                __destination[__index++] = (Byte)(0);
            }

            __destination[__index++] = bypass ? (Byte)1 : (Byte)0;

            // Pack typeSlope
            typeSlope.PackWireBytes(__destination, ref __index);

            {
                __destination[__index++] = (Byte)(numChannels >> 24);
                __destination[__index++] = (Byte)(numChannels >> 16);
                __destination[__index++] = (Byte)(numChannels >> 8);
                __destination[__index++] = (Byte)(numChannels);
            }

        }

        /// <summary>
        /// hdr is omitted; passType is written by name so FromJson can parse it back.
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject()
            {
                { "maxSlope", maxSlope },
                { "passType", passType.ToString() },
                { "frequency", frequency },
                { "bypass", bypass },
                { "typeSlope", typeSlope.ToJson() },
                { "numChannels", numChannels },
            };
        }

        public void FromJson(JsonNode jvalue)
        {
            maxSlope = (uint)jvalue["maxSlope"];
            // Enum.Parse throws ArgumentException for a name that PassType does not define.
            passType = (PassType)Enum.Parse(typeof(PassType), (string)jvalue["passType"].ToString());
            frequency = (float)(float)jvalue["frequency"];
            bypass = (Boolean)jvalue["bypass"];
            // typeSlope is filled in place from its nested JSON object.
            typeSlope.FromJson(jvalue["typeSlope"]);
            numChannels = (uint)jvalue["numChannels"];
        }

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            // Test for Null
            if (__otherObj == null) { return false; }

            // A null argument returns false above, while another marshaling class makes this cast
            // throw InvalidCastException.
            var __other = (Configuration)__otherObj;

            // Test Class members for differences

            if (!hdr.ValueEquals(__other.hdr)) { return false; }

            if (maxSlope != __other.maxSlope) { return false; }

            if (passType != __other.passType) { return false; }

            // Float != follows IEEE rules: a NaN frequency never equals anything, so two records
            // that both hold NaN compare unequal.
            if (frequency != __other.frequency) { return false; }

            if (bypass != __other.bypass) { return false; }

            if (!typeSlope.ValueEquals(__other.typeSlope)) { return false; }

            if (numChannels != __other.numChannels) { return false; }


            return true;
        }
    }

}
