/*
 * Three payload classes convert between their fields, a big-endian length-prefixed wire format,
 * and JSON. Each packed struct starts with a 4-byte size that counts itself, then the fields in
 * declaration order at 4 bytes each; the noise spectrum response ends with a 4-byte element count
 * followed by that many floats. Unpacking reads the size first, limits every later read to that
 * many bytes, and advances the caller's index by the size only on success, so consecutive structs
 * can be read from one buffer. Packing sizes its output from WireByteSize and writes without
 * bounds checks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.DSP
{
    /// <summary>
    /// Wire layout is size, inputChannelIndex, outputChannelIndex, measurementValid, gain, each 4
    /// bytes big-endian.
    /// </summary>
    public sealed class autoTuneReadGainParamResponsePayload : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private uint inputChannelIndex;
        private uint outputChannelIndex;
        private uint measurementValid;
        private float gain;

        public autoTuneReadGainParamResponsePayload()
        {
            inputChannelIndex = 0;
            outputChannelIndex = 0;
            measurementValid = 0;
            gain = 0;
        }


        public uint InputChannelIndex
        {
            get => inputChannelIndex;
            set => inputChannelIndex = value;
        }


        public uint OutputChannelIndex
        {
            get => outputChannelIndex;
            set => outputChannelIndex = value;
        }


        public uint MeasurementValid
        {
            get => measurementValid;
            set => measurementValid = value;
        }


        public float Gain
        {
            get => gain;
            set => gain = value;
        }

        /// <summary>
        /// 4-byte size prefix plus four 4-byte fields gives 20; this value is written as the size
        /// prefix, so it must change whenever a field is added or removed.
        /// </summary>
        public int WireByteSize
        {
            get
            {
                return 20;
            }
        }
        /// <summary>
        /// True because every field has a fixed width, unlike the list-bearing response further
        /// down.
        /// </summary>
        public bool SizeIsConstant
        {
            get
            {
                return true;
            }
        }
        public Type ValueType()
        {
            return typeof(autoTuneReadGainParamResponsePayload);
        }

        public object AsValue()
        {
            return this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int index = 0;
            // Treats the whole array as one struct starting at offset 0; the index result is
            // discarded, so callers that need the consumed length must use the three-argument
            // overload.
            return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }

        /// <summary>
        /// The caller's __index is advanced only when the result is true; on false it is left
        /// alone, but fields read before the failure keep their new values.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            // Reads go through a scratch index so that a failure never moves the caller's
            // position.
            int scratchBufferIndex = __index;
            int __structSize = 0;
            bool success = true;
            if (scratchBufferIndex + 4 <= __indexLimit)
            {
                // Big-endian size; a first byte of 0x80 or more makes the int negative, which the
                // next check rejects as <= 4.
                __structSize = (__wireBytes[scratchBufferIndex] << 24) | (__wireBytes[scratchBufferIndex + 1] << 16) | (__wireBytes[scratchBufferIndex + 2] << 8) | (__wireBytes[scratchBufferIndex + 3]);
                scratchBufferIndex += 4;
                // A size of 4 or less cannot hold any field, and a size that runs past
                // __indexLimit means the buffer is truncated; both fail without reading fields.
                if (__structSize <= 4 || __index + __structSize > __indexLimit)
                {
                    success = false;
                }
                else
                {
                    // Narrows the limit to this struct's own end so field reads cannot spill into
                    // the next struct in the buffer.
                    __indexLimit = __index + __structSize;
                    // Each nested check reads one field only if 4 more bytes fit before the
                    // struct's end; fields that do not fit keep their previous values.
                    if (scratchBufferIndex + 4 <= __indexLimit)
                    {
                        inputChannelIndex = (uint)((__wireBytes[scratchBufferIndex] << 24) | (__wireBytes[scratchBufferIndex + 1] << 16) | (__wireBytes[scratchBufferIndex + 2] << 8) | (__wireBytes[scratchBufferIndex + 3]));
                        scratchBufferIndex += 4;
                        if (scratchBufferIndex + 4 <= __indexLimit)
                        {
                            outputChannelIndex = (uint)((__wireBytes[scratchBufferIndex] << 24) | (__wireBytes[scratchBufferIndex + 1] << 16) | (__wireBytes[scratchBufferIndex + 2] << 8) | (__wireBytes[scratchBufferIndex + 3]));
                            scratchBufferIndex += 4;
                            if (scratchBufferIndex + 4 <= __indexLimit)
                            {
                                measurementValid = (uint)((__wireBytes[scratchBufferIndex] << 24) | (__wireBytes[scratchBufferIndex + 1] << 16) | (__wireBytes[scratchBufferIndex + 2] << 8) | (__wireBytes[scratchBufferIndex + 3]));
                                scratchBufferIndex += 4;
                                if (scratchBufferIndex + 4 <= __indexLimit)
                                {
                                    // Bytes are reversed before BitConverter so that, on a
                                    // little-endian host, the big-endian wire float is decoded
                                    // correctly; the packer reverses in the same way.
                                    byte[] __localByteArray = new byte[4];
                                    __localByteArray[0] = __wireBytes[scratchBufferIndex + 3];
                                    __localByteArray[1] = __wireBytes[scratchBufferIndex + 2];
                                    __localByteArray[2] = __wireBytes[scratchBufferIndex + 1];
                                    __localByteArray[3] = __wireBytes[scratchBufferIndex];
                                    gain = BitConverter.ToSingle(__localByteArray, 0);
                                    scratchBufferIndex += 4;
                                }
                                else
                                {
                                    // A struct may end early but only on a field boundary: with
                                    // size 16, the fields before gain fill bytes 4..15, scratch
                                    // equals the limit 16, and success stays true with gain
                                    // unchanged; with size 18 this compares 16 to 18 and fails.
                                    success = (scratchBufferIndex == __indexLimit);
                                }
                            }
                            else
                            {
                                success = (scratchBufferIndex == __indexLimit);
                            }
                        }
                        else
                        {
                            success = (scratchBufferIndex == __indexLimit);
                        }
                    }
                    else
                    {
                        success = (scratchBufferIndex == __indexLimit);
                    }
                }
            }
            else
            {
                success = false;
            }
            // When all fields were read but the size is larger, e.g. 24 instead of 20, success
            // stays true and the index still moves by 24, skipping the 4 extra bytes.
            if (success)
            {
                __index = __index + __structSize;
            }

            return success;
        }

        /// <summary>
        /// Allocates exactly WireByteSize bytes, so the size prefix and the array length always
        /// agree.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            byte[] __bytes = new byte[__structSize];
            int index = 0;
            PackWireBytes(__bytes, ref index, __structSize);
            return __bytes;
        }

        /// <summary>
        /// The destination must have at least WireByteSize bytes from __index onward; the private
        /// overload indexes the array directly and throws if it runs out.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Writes the size prefix and then each field big-endian, leaving __index just past the
        /// struct, which is where the next struct can be packed.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {

            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;


            __destination[__index++] = (byte)(inputChannelIndex >> 24);
            __destination[__index++] = (byte)(inputChannelIndex >> 16);
            __destination[__index++] = (byte)(inputChannelIndex >> 8);
            __destination[__index++] = (byte)inputChannelIndex;


            __destination[__index++] = (byte)(outputChannelIndex >> 24);
            __destination[__index++] = (byte)(outputChannelIndex >> 16);
            __destination[__index++] = (byte)(outputChannelIndex >> 8);
            __destination[__index++] = (byte)outputChannelIndex;


            __destination[__index++] = (byte)(measurementValid >> 24);
            __destination[__index++] = (byte)(measurementValid >> 16);
            __destination[__index++] = (byte)(measurementValid >> 8);
            __destination[__index++] = (byte)measurementValid;

            // The freshly allocated array is replaced at once by GetBytes; the reversed copy
            // produces big-endian output on a little-endian host, matching UnpackWireBytes.
            byte[] __localByteArray = new byte[4];
            __localByteArray = BitConverter.GetBytes(gain);
            __destination[__index++] = __localByteArray[3];
            __destination[__index++] = __localByteArray[2];
            __destination[__index++] = __localByteArray[1];
            __destination[__index++] = __localByteArray[0];
        }

        /// <summary>
        /// JSON keys match the private field names, and FromJson reads the same keys, so ToJson
        /// output can be read back in.
        /// </summary>
        public JsonNode ToJson()
        {
            JsonNode jvalue = new JsonObject();

            jvalue["inputChannelIndex"] = this.inputChannelIndex;

            jvalue["outputChannelIndex"] = this.outputChannelIndex;

            jvalue["measurementValid"] = this.measurementValid;

            jvalue["gain"] = this.gain;

            return jvalue;
        }
        /// <summary>
        /// Overwrites every field from the matching key, with each JSON value converted through an
        /// explicit cast to the field's type.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            this.inputChannelIndex = (uint)jvalue["inputChannelIndex"];

            this.outputChannelIndex = (uint)jvalue["outputChannelIndex"];

            this.measurementValid = (uint)jvalue["measurementValid"];

            this.gain = (float)jvalue["gain"];

        }

        /// <summary>
        /// Compares field by field after casting the argument to this class, so an argument of a
        /// different marshaling class throws InvalidCastException instead of returning false.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            autoTuneReadGainParamResponsePayload __tmpValue = (autoTuneReadGainParamResponsePayload)__otherObj;
            if (this.inputChannelIndex != __tmpValue.inputChannelIndex)
            {
                return false;
            }

            if (this.outputChannelIndex != __tmpValue.outputChannelIndex)
            {
                return false;
            }

            if (this.measurementValid != __tmpValue.measurementValid)
            {
                return false;
            }

            // Float comparison with != means a NaN gain never equals anything, so two objects that
            // each hold NaN compare unequal.
            if (this.gain != __tmpValue.gain)
            {
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// Wire layout is size, atMsgType, inputChannelIndex, frequencyBand, each 4 bytes big-endian,
    /// 16 bytes in all.
    /// </summary>
    public sealed class autoTuneReadNoiseSpectrumRequestPayload : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private uint atMsgType;
        private uint inputChannelIndex;
        private uint frequencyBand;

        public autoTuneReadNoiseSpectrumRequestPayload()
        {
            atMsgType = 0;
            inputChannelIndex = 0;
            frequencyBand = 0;
        }


        public uint AtMsgType
        {
            get => atMsgType;
            set => atMsgType = value;
        }


        public uint InputChannelIndex
        {
            get => inputChannelIndex;
            set => inputChannelIndex = value;
        }


        public uint FrequencyBand
        {
            get => frequencyBand;
            set => frequencyBand = value;
        }

        /// <summary>
        /// 4-byte size prefix plus three 4-byte fields.
        /// </summary>
        public int WireByteSize
        {
            get
            {
                return 16;
            }
        }
        public bool SizeIsConstant
        {
            get
            {
                return true;
            }
        }
        public Type ValueType()
        {
            return typeof(autoTuneReadNoiseSpectrumRequestPayload);
        }

        public object AsValue()
        {
            return this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int index = 0;
            return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }

        /// <summary>
        /// Uses the same size-prefix framing as the gain response: the reads are confined to the
        /// declared size, a struct may end early only on a field boundary, and the caller's index
        /// moves only on success.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int scratchBufferIndex = __index;
            int __structSize = 0;
            bool success = true;
            if (scratchBufferIndex + 4 <= __indexLimit)
            {
                __structSize = (__wireBytes[scratchBufferIndex] << 24) | (__wireBytes[scratchBufferIndex + 1] << 16) | (__wireBytes[scratchBufferIndex + 2] << 8) | (__wireBytes[scratchBufferIndex + 3]);
                scratchBufferIndex += 4;
                // Rejects sizes of 4 or less, negative sizes from a high first byte, and sizes
                // that overrun the caller's limit.
                if (__structSize <= 4 || __index + __structSize > __indexLimit)
                {
                    success = false;
                }
                else
                {
                    __indexLimit = __index + __structSize;
                    if (scratchBufferIndex + 4 <= __indexLimit)
                    {
                        atMsgType = (uint)((__wireBytes[scratchBufferIndex] << 24) | (__wireBytes[scratchBufferIndex + 1] << 16) | (__wireBytes[scratchBufferIndex + 2] << 8) | (__wireBytes[scratchBufferIndex + 3]));
                        scratchBufferIndex += 4;
                        if (scratchBufferIndex + 4 <= __indexLimit)
                        {
                            inputChannelIndex = (uint)((__wireBytes[scratchBufferIndex] << 24) | (__wireBytes[scratchBufferIndex + 1] << 16) | (__wireBytes[scratchBufferIndex + 2] << 8) | (__wireBytes[scratchBufferIndex + 3]));
                            scratchBufferIndex += 4;
                            if (scratchBufferIndex + 4 <= __indexLimit)
                            {
                                frequencyBand = (uint)((__wireBytes[scratchBufferIndex] << 24) | (__wireBytes[scratchBufferIndex + 1] << 16) | (__wireBytes[scratchBufferIndex + 2] << 8) | (__wireBytes[scratchBufferIndex + 3]));
                                scratchBufferIndex += 4;
                            }
                            else
                            {
                                // With a declared size of 12, atMsgType and inputChannelIndex are
                                // read, scratch reaches 12, and success is true while
                                // frequencyBand keeps its old value.
                                success = (scratchBufferIndex == __indexLimit);
                            }
                        }
                        else
                        {
                            success = (scratchBufferIndex == __indexLimit);
                        }
                    }
                    else
                    {
                        success = (scratchBufferIndex == __indexLimit);
                    }
                }
            }
            else
            {
                success = false;
            }
            if (success)
            {
                // The index moves by the declared size, not by the bytes read, so trailing bytes
                // within a larger declared size are skipped.
                __index = __index + __structSize;
            }

            return success;
        }

        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            byte[] __bytes = new byte[__structSize];
            int index = 0;
            PackWireBytes(__bytes, ref index, __structSize);
            return __bytes;
        }

        /// <summary>
        /// The destination must have WireByteSize bytes free from __index; nothing here checks the
        /// length.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {

            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;


            __destination[__index++] = (byte)(atMsgType >> 24);
            __destination[__index++] = (byte)(atMsgType >> 16);
            __destination[__index++] = (byte)(atMsgType >> 8);
            __destination[__index++] = (byte)atMsgType;


            __destination[__index++] = (byte)(inputChannelIndex >> 24);
            __destination[__index++] = (byte)(inputChannelIndex >> 16);
            __destination[__index++] = (byte)(inputChannelIndex >> 8);
            __destination[__index++] = (byte)inputChannelIndex;


            __destination[__index++] = (byte)(frequencyBand >> 24);
            __destination[__index++] = (byte)(frequencyBand >> 16);
            __destination[__index++] = (byte)(frequencyBand >> 8);
            __destination[__index++] = (byte)frequencyBand;
        }

        public JsonNode ToJson()
        {
            JsonNode jvalue = new JsonObject();

            jvalue["atMsgType"] = this.atMsgType;

            jvalue["inputChannelIndex"] = this.inputChannelIndex;

            jvalue["frequencyBand"] = this.frequencyBand;

            return jvalue;
        }
        /// <summary>
        /// Reads the three keys written by ToJson and casts each to uint.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            this.atMsgType = (uint)jvalue["atMsgType"];

            this.inputChannelIndex = (uint)jvalue["inputChannelIndex"];

            this.frequencyBand = (uint)jvalue["frequencyBand"];

        }

        /// <summary>
        /// Casts the argument to this class, so passing a different marshaling class throws rather
        /// than returning false.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            autoTuneReadNoiseSpectrumRequestPayload __tmpValue = (autoTuneReadNoiseSpectrumRequestPayload)__otherObj;
            if (this.atMsgType != __tmpValue.atMsgType)
            {
                return false;
            }

            if (this.inputChannelIndex != __tmpValue.inputChannelIndex)
            {
                return false;
            }

            if (this.frequencyBand != __tmpValue.frequencyBand)
            {
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// Wire layout is size, inputChannelIndex, then a 4-byte float count followed by that many
    /// big-endian floats.
    /// </summary>
    public sealed class autoTuneReadNoiseSpectrumResponsePayload : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private uint inputChannelIndex;
        /// <summary>
        /// Readonly so the list instance never changes; callers fill or clear it through Spl, and
        /// unpacking and FromJson append to it.
        /// </summary>
        private readonly List<float> spl;

        public autoTuneReadNoiseSpectrumResponsePayload()
        {
            inputChannelIndex = 0;
            spl = new List<float>();
        }


        public uint InputChannelIndex
        {
            get => inputChannelIndex;
            set => inputChannelIndex = value;
        }


        public List<float> Spl
        {
            get => spl;
        }

        /// <summary>
        /// Size prefix and inputChannelIndex take 8 bytes, then 4 for the count and 4 per float;
        /// with 3 values this gives 8 + 4 + 12 = 24.
        /// </summary>
        public int WireByteSize
        {
            get
            {
                return 8 + (4 + (spl.Count * 4));
            }
        }
        /// <summary>
        /// False because the size depends on how many floats spl holds.
        /// </summary>
        public bool SizeIsConstant
        {
            get
            {
                return false;
            }
        }
        public Type ValueType()
        {
            return typeof(autoTuneReadNoiseSpectrumResponsePayload);
        }

        public object AsValue()
        {
            return this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int index = 0;
            return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }

        /// <summary>
        /// Reuses the framing of the other payloads, but the list is read by __UnpackHelper1, which
        /// appends to spl without clearing it first.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int scratchBufferIndex = __index;
            int __structSize = 0;
            bool success = true;
            if (scratchBufferIndex + 4 <= __indexLimit)
            {
                __structSize = (__wireBytes[scratchBufferIndex] << 24) | (__wireBytes[scratchBufferIndex + 1] << 16) | (__wireBytes[scratchBufferIndex + 2] << 8) | (__wireBytes[scratchBufferIndex + 3]);
                scratchBufferIndex += 4;
                // Sizes of 4 or less, negative sizes and sizes running past the caller's limit all
                // fail before any field is read.
                if (__structSize <= 4 || __index + __structSize > __indexLimit)
                {
                    success = false;
                }
                else
                {
                    __indexLimit = __index + __structSize;
                    if (scratchBufferIndex + 4 <= __indexLimit)
                    {
                        inputChannelIndex = (uint)((__wireBytes[scratchBufferIndex] << 24) | (__wireBytes[scratchBufferIndex + 1] << 16) | (__wireBytes[scratchBufferIndex + 2] << 8) | (__wireBytes[scratchBufferIndex + 3]));
                        scratchBufferIndex += 4;
                        // A struct that ends right after inputChannelIndex, with a declared size
                        // of 8, is accepted with no count field, and spl is left as it was.
                        if (scratchBufferIndex == __indexLimit)
                        {
                            success = true;
                        }
                        else if (!__UnpackHelper1(__wireBytes, ref scratchBufferIndex, __indexLimit, spl))
                        {
                            success = false;
                        }
                    }
                    else
                    {
                        // Here fewer than 4 bytes remain for inputChannelIndex, so success depends
                        // on the struct ending exactly after the size prefix, which the <= 4 check
                        // has already ruled out.
                        success = (scratchBufferIndex == __indexLimit);
                    }
                }
            }
            else
            {
                success = false;
            }
            if (success)
            {
                // The index moves by the declared size, so bytes after the last float inside that
                // size are skipped.
                __index = __index + __structSize;
            }

            return success;
        }

        public byte[] PackWireBytes()
        {
            // WireByteSize is read once and used both for the array length and as the size prefix,
            // so spl must not change between the two.
            int __structSize = WireByteSize;
            byte[] __bytes = new byte[__structSize];
            int index = 0;
            PackWireBytes(__bytes, ref index, __structSize);
            return __bytes;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            // Calls WireByteSize again, so the destination needs room for the list as it stands
            // now.
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {

            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;


            __destination[__index++] = (byte)(inputChannelIndex >> 24);
            __destination[__index++] = (byte)(inputChannelIndex >> 16);
            __destination[__index++] = (byte)(inputChannelIndex >> 8);
            __destination[__index++] = (byte)inputChannelIndex;

            // The count and the floats follow the fixed fields directly, matching the order
            // __UnpackHelper1 reads them.
            __PackHelper1(spl, __destination, ref __index);
        }

        public JsonNode ToJson()
        {
            JsonNode jvalue = new JsonObject();

            jvalue["inputChannelIndex"] = this.inputChannelIndex;

            // Stored as a JSON array of numbers in list order.
            jvalue["spl"] = __ToJsonHelper1(this.spl);

            return jvalue;
        }
        public void FromJson(JsonNode jvalue)
        {
            this.inputChannelIndex = (uint)jvalue["inputChannelIndex"];

            // Appends the array's elements to the existing spl, so FromJson on an object that
            // already holds values produces a longer list.
            __FromJsonHelper1(jvalue["spl"], spl);

        }

        private JsonNode __ToJsonHelper1(List<float> __member)
        {
            JsonArray jarr = new JsonArray();
            foreach (float val in __member)
            {
                jarr.Add(val);
            }
            return jarr;
        }

        private void __FromJsonHelper1(JsonNode jvalue, List<float> __l)
        {
            // The cast requires the "spl" value to be a JSON array; each element is then converted
            // to float in order.
            JsonArray jarr = (JsonArray)jvalue;
            foreach (var jtok in jarr)
            {
                __l.Add((float)jtok);
            }
        }

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            autoTuneReadNoiseSpectrumResponsePayload __tmpValue = (autoTuneReadNoiseSpectrumResponsePayload)__otherObj;
            if (this.inputChannelIndex != __tmpValue.inputChannelIndex)
            {
                return false;
            }

            // The list comparison requires equal lengths and equal elements in the same order.
            if (!__CompareHelper1(this.spl, __tmpValue.spl))
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Reads a big-endian element count and then that many floats, appending each to
        /// __sequenceList; a count of 0 adds nothing and returns true.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<float> __sequenceList)
        {
            bool success = true;
            if (__currentIndex + 4 <= __indexLimit)
            {
                // Read as uint so that a count with the high bit set stays a large positive loop
                // bound; the bounds check inside the loop then fails it once the bytes run out.
                uint __localArrayLen = (uint)(__wireBytes[__currentIndex] << 24) | (uint)(__wireBytes[__currentIndex + 1] << 16) | (uint)(__wireBytes[__currentIndex + 2] << 8) | (uint)(__wireBytes[__currentIndex + 3]);
                __currentIndex += 4;
                for (uint ___idx_ = 0; ___idx_ < __localArrayLen; ___idx_++)
                {
                    // Checked per element against the struct's end, so a count larger than the
                    // data that follows is caught at the first missing float instead of reading
                    // past the limit.
                    if (__currentIndex + 4 > __indexLimit)
                    {
                        return false;
                    }
                    // Reverses the wire bytes before BitConverter, the same big-endian float
                    // decoding used by the packers.
                    byte[] __localByteArray = new byte[4];
                    __localByteArray[0] = __wireBytes[__currentIndex + 3];
                    __localByteArray[1] = __wireBytes[__currentIndex + 2];
                    __localByteArray[2] = __wireBytes[__currentIndex + 1];
                    __localByteArray[3] = __wireBytes[__currentIndex];
                    float __localElement = BitConverter.ToSingle(__localByteArray, 0);
                    __currentIndex += 4;
                    __sequenceList.Add(__localElement);
                }
                return success;
            }

            return false;
        }

        /// <summary>
        /// Writes the element count as a big-endian int and then each float in list order,
        /// advancing __index by 4 + 4 × Count.
        /// </summary>
        private void __PackHelper1(List<float> __member, byte[] __destination, ref int __index)
        {
            int __memberCount = __member.Count;
            __destination[__index++] = (byte)(__memberCount >> 24);
            __destination[__index++] = (byte)(__memberCount >> 16);
            __destination[__index++] = (byte)(__memberCount >> 8);
            __destination[__index++] = (byte)__memberCount;
            foreach (float ___elem in __member)
            {
                byte[] __localByteArray = new byte[4];
                // Reverses GetBytes' output so that, on a little-endian host, floats go out
                // big-endian like the integer fields.
                __localByteArray = BitConverter.GetBytes(___elem);
                __destination[__index++] = __localByteArray[3];
                __destination[__index++] = __localByteArray[2];
                __destination[__index++] = __localByteArray[1];
                __destination[__index++] = __localByteArray[0];
            }
        }
        /// <summary>
        /// Walks both sequences in lockstep: a mismatch or an early end of the second returns
        /// false, and leftover elements in the second are caught by the final MoveNext.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<float> __item1, IEnumerable<float> __item2)
        {
            IEnumerator<float> __item1Elem = __item1.GetEnumerator();
            IEnumerator<float> __item2Elem = __item2.GetEnumerator();
            try
            {
                while (__item1Elem.MoveNext())
                {
                    if (!__item2Elem.MoveNext())
                    {
                        return false;
                    }
                    // Uses float != so that NaN elements never match, even against the same list.
                    if (__item1Elem.Current != __item2Elem.Current)
                    {
                        return false;
                    }
                }
                // True only when the second sequence is also exhausted, so [1, 2] against [1, 2,
                // 3] is unequal.
                return !__item2Elem.MoveNext();
            }
            finally
            {
                // Both enumerators are disposed on every return path, including the early false
                // returns inside the loop.
                __item1Elem.Dispose();
                __item2Elem.Dispose();
            }
        }
    }
}
