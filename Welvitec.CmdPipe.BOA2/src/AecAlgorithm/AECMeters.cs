/*
 * Holds one set of echo-cancellation and gain-control meter readings, eleven floats and two flags,
 * and converts it between a length-prefixed big-endian byte layout, a JSON object and the object
 * itself. PackWireBytes writes a 4-byte size and then every field in declaration order.
 * UnpackWireBytes reads that same order back and accepts a struct whose announced size ends early,
 * but only at a field boundary. ToJson and FromJson map each field to a key spelled like the
 * field. ValueEquals compares the held values field by field.
 */
namespace Welvitec.CmdPipe.BOA2.AecAlgorithm

{
    using System;
    using System.Text;
    using System.Text.Json;
    using System.Text.Json.Nodes;

    public sealed class AECMeters : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass 
    {
        /// <summary>
        /// Fields are declared in wire order: after the 4-byte size prefix, the eleven floats
        /// occupy bytes 4 through 47 of the packed form and the two flags bytes 48 through 55.
        /// </summary>
        private float echoReturnLoss;
        private float echoReturnLossEnhancement;
        private float adaptiveFilter;
        private float nonLinearProcessing;
        private float noiseReduction;
        private float micLevel;
        private float referenceLevel;
        private float agcGain;
        private float agcInputLevel;
        private float agcNoiseFloor;
        private float agcSignalNoiseRatio;
        /// <summary>
        /// Both flags travel as full 32-bit words on the wire, not as single bytes.
        /// </summary>
        private bool agcLimiterActive;
        private bool agcActive;

        /// <summary>
        /// Starts every meter at zero and both flags at false. When a fresh instance is unpacked
        /// from a short wire struct, the fields that struct does not carry keep these values.
        /// </summary>
        public AECMeters()
        {
            this.echoReturnLoss = default;
            this.echoReturnLossEnhancement = default;
            this.adaptiveFilter = default;
            this.nonLinearProcessing = default;
            this.noiseReduction = default;
            this.micLevel = default;
            this.referenceLevel = default;
            this.agcGain = default;
            this.agcInputLevel = default;
            this.agcNoiseFloor = default;
            this.agcSignalNoiseRatio = default;
            this.agcLimiterActive = default;
            this.agcActive = default;
        }

        public float EchoReturnLoss { get => this.echoReturnLoss; set => this.echoReturnLoss = value; }
        public float EchoReturnLossEnhancement { get => this.echoReturnLossEnhancement; set => this.echoReturnLossEnhancement = value; }
        public float AdaptiveFilter { get => this.adaptiveFilter; set => this.adaptiveFilter = value; }
        public float NonLinearProcessing { get => this.nonLinearProcessing; set => this.nonLinearProcessing = value; }
        public float NoiseReduction { get => this.noiseReduction; set => this.noiseReduction = value; }
        public float MicLevel { get => this.micLevel; set => this.micLevel = value; }
        public float ReferenceLevel { get => this.referenceLevel; set => this.referenceLevel = value; }
        public float AgcGain { get => this.agcGain; set => this.agcGain = value; }
        public float AgcInputLevel { get => this.agcInputLevel; set => this.agcInputLevel = value; }
        public float AgcNoiseFloor { get => this.agcNoiseFloor; set => this.agcNoiseFloor = value; }
        public float AgcSignalNoiseRatio { get => this.agcSignalNoiseRatio; set => this.agcSignalNoiseRatio = value; }
        public bool AgcLimiterActive { get => this.agcLimiterActive; set => this.agcLimiterActive = value; }
        public bool AgcActive { get => this.agcActive; set => this.agcActive = value; }
        /// <summary>
        /// Fixed at 56 bytes: 4 for the size prefix, 44 for eleven 4-byte floats and 8 for two
        /// 4-byte flags. PackWireBytes writes exactly this many bytes, so this number must change
        /// along with any added or removed field.
        /// </summary>
        public int WireByteSize { get => 56; }
        /// <summary>
        /// Always true because every field has a fixed 4-byte encoding.
        /// </summary>
        public bool SizeIsConstant { get => true; }

        public Type ValueType()
        {
            return typeof(AECMeters);
        }

        /// <summary>
        /// Returns this same instance, not a copy, so changes made through the result are seen
        /// here.
        /// </summary>
        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Decodes from the start of the array with the whole array length as the limit. The
        /// updated index is discarded, so the caller learns only whether decoding succeeded, not
        /// how many bytes were consumed.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            var __index = 0;
            return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Reads one struct starting at __index without going past __indexLimit. The first 4 bytes
        /// give the struct's total length, prefix included, most significant byte first. Each later
        /// field is read only if a full 4 bytes remain inside that length. When fewer remain, the
        /// result is true only if exactly zero remain, and the unread fields keep whatever values
        /// the object already had. On success __index ends at the start plus the announced length;
        /// on failure it is put back to the start.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __savedStartIndex = __index;
            int __structSize = 0;
            // Fails at once when even the 4-byte length does not fit; control then falls through
            // to the restore below and returns false.
            var __status = (__index + 4) <= __indexLimit;

            if (__status)
            {
                // Assembled big-endian. A first byte of 0x80 or more makes the int negative, which
                // the next check rejects because it is 4 or less.
                __structSize = (((int)__wireBytes[__index]) << 24) | (((int)__wireBytes[__index + 1]) << 16) | (((int)__wireBytes[__index + 2]) << 8) | __wireBytes[__index + 3];
                __index += 4;
                // A length of 4 or less leaves no room for any field, and a length running past
                // the limit would read outside the caller's range. Both cases restore __index and
                // fail before any field is touched.
                if (__structSize <= 4 || (__savedStartIndex + __structSize) > __indexLimit)
                {
                    __index = __savedStartIndex;
                    return false;
                }
                __indexLimit = __savedStartIndex + __structSize; // Recompute the index limit to account for the ValueStructSize field.
                // Example: with start 0 and a length of 12, echoReturnLoss is read from bytes 4..7
                // and echoReturnLossEnhancement from 8..11. Then __index is 12, 12 + 4 exceeds 12,
                // and status becomes 12 == 12, which is true. A length of 10 instead stops after
                // the first float at index 8 with 2 bytes left, which gives false.
                if ((__index + 4) > __indexLimit)
                {
                    __status = (__index == __indexLimit);
                }
                else
                {
                    // The four wire bytes are reversed before BitConverter.ToSingle, which reads
                    // in host byte order. On a little-endian host this turns the big-endian wire
                    // value back into the native float.
                    var __bytes = new[] { __wireBytes[__index + 3], __wireBytes[__index + 2], __wireBytes[__index + 1], __wireBytes[__index] };
                    this.echoReturnLoss = BitConverter.ToSingle(__bytes, 0);
                    __index += 4;
                    if ((__index + 4) > __indexLimit)
                    {
                        __status = (__index == __indexLimit);
                    }
                    else
                    {
                        var __bytes1 = new[] { __wireBytes[__index + 3], __wireBytes[__index + 2], __wireBytes[__index + 1], __wireBytes[__index] };
                        this.echoReturnLossEnhancement = BitConverter.ToSingle(__bytes1, 0);
                        __index += 4;
                        if ((__index + 4) > __indexLimit)
                        {
                            __status = (__index == __indexLimit);
                        }
                        else
                        {
                            var __bytes2 = new[] { __wireBytes[__index + 3], __wireBytes[__index + 2], __wireBytes[__index + 1], __wireBytes[__index] };
                            this.adaptiveFilter = BitConverter.ToSingle(__bytes2, 0);
                            __index += 4;
                            if ((__index + 4) > __indexLimit)
                            {
                                __status = (__index == __indexLimit);
                            }
                            else
                            {
                                var __bytes3 = new[] { __wireBytes[__index + 3], __wireBytes[__index + 2], __wireBytes[__index + 1], __wireBytes[__index] };
                                this.nonLinearProcessing = BitConverter.ToSingle(__bytes3, 0);
                                __index += 4;
                                if ((__index + 4) > __indexLimit)
                                {
                                    __status = (__index == __indexLimit);
                                }
                                else
                                {
                                    var __bytes4 = new[] { __wireBytes[__index + 3], __wireBytes[__index + 2], __wireBytes[__index + 1], __wireBytes[__index] };
                                    this.noiseReduction = BitConverter.ToSingle(__bytes4, 0);
                                    __index += 4;
                                    if ((__index + 4) > __indexLimit)
                                    {
                                        __status = (__index == __indexLimit);
                                    }
                                    else
                                    {
                                        var __bytes5 = new[] { __wireBytes[__index + 3], __wireBytes[__index + 2], __wireBytes[__index + 1], __wireBytes[__index] };
                                        this.micLevel = BitConverter.ToSingle(__bytes5, 0);
                                        __index += 4;
                                        if ((__index + 4) > __indexLimit)
                                        {
                                            __status = (__index == __indexLimit);
                                        }
                                        else
                                        {
                                            var __bytes6 = new[] { __wireBytes[__index + 3], __wireBytes[__index + 2], __wireBytes[__index + 1], __wireBytes[__index] };
                                            this.referenceLevel = BitConverter.ToSingle(__bytes6, 0);
                                            __index += 4;
                                            if ((__index + 4) > __indexLimit)
                                            {
                                                __status = (__index == __indexLimit);
                                            }
                                            else
                                            {
                                                var __bytes7 = new[] { __wireBytes[__index + 3], __wireBytes[__index + 2], __wireBytes[__index + 1], __wireBytes[__index] };
                                                this.agcGain = BitConverter.ToSingle(__bytes7, 0);
                                                __index += 4;
                                                if ((__index + 4) > __indexLimit)
                                                {
                                                    __status = (__index == __indexLimit);
                                                }
                                                else
                                                {
                                                    var __bytes8 = new[] { __wireBytes[__index + 3], __wireBytes[__index + 2], __wireBytes[__index + 1], __wireBytes[__index] };
                                                    this.agcInputLevel = BitConverter.ToSingle(__bytes8, 0);
                                                    __index += 4;
                                                    if ((__index + 4) > __indexLimit)
                                                    {
                                                        __status = (__index == __indexLimit);
                                                    }
                                                    else
                                                    {
                                                        var __bytes9 = new[] { __wireBytes[__index + 3], __wireBytes[__index + 2], __wireBytes[__index + 1], __wireBytes[__index] };
                                                        this.agcNoiseFloor = BitConverter.ToSingle(__bytes9, 0);
                                                        __index += 4;
                                                        if ((__index + 4) > __indexLimit)
                                                        {
                                                            __status = (__index == __indexLimit);
                                                        }
                                                        else
                                                        {
                                                            var __bytes10 = new[] { __wireBytes[__index + 3], __wireBytes[__index + 2], __wireBytes[__index + 1], __wireBytes[__index] };
                                                            this.agcSignalNoiseRatio = BitConverter.ToSingle(__bytes10, 0);
                                                            __index += 4;
                                                            if ((__index + 4) > __indexLimit)
                                                            {
                                                                __status = (__index == __indexLimit);
                                                            }
                                                            else
                                                            {
                                                                // Any nonzero 32-bit word counts as true, so a bit
                                                                // set in any of the four bytes reads back as true,
                                                                // not only a 1 in the last byte.
                                                                this.agcLimiterActive = (((__wireBytes[__index] << 24) | (__wireBytes[__index + 1] << 16) | (__wireBytes[__index + 2] << 8) | __wireBytes[__index + 3]) != 0);
                                                                __index += 4;
                                                                if ((__index + 4) > __indexLimit)
                                                                {
                                                                    __status = (__index == __indexLimit);
                                                                }
                                                                else
                                                                {
                                                                    // This is the last known field. If the announced
                                                                    // length is larger than 56, the extra bytes are
                                                                    // never read but are still skipped by the position
                                                                    // set below.
                                                                    this.agcActive = (((__wireBytes[__index] << 24) | (__wireBytes[__index + 1] << 16) | (__wireBytes[__index + 2] << 8) | __wireBytes[__index + 3]) != 0);
                                                                    __index += 4;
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
                        }
                    }
                }
            }

            // The final position is computed from the saved start, not from how far decoding got.
            // On failure, fields decoded before the bad remainder keep their new values.
            __index = __savedStartIndex;
            if (__status)
            {
                __index = __index + __structSize; // Recalculate the location of the next structure.
            }

            return __status;
        }
        /// <summary>
        /// Allocates exactly WireByteSize bytes and fills them, so the returned array always begins
        /// with the prefix 00 00 00 38, which is 56.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int structSize = this.WireByteSize;
            var bytes = new byte[structSize];
            var __index = 0;
            this.PackWireBytes(bytes, ref __index, structSize);
            return bytes;
        }

        /// <summary>
        /// Writes into a caller-owned buffer at __index and advances __index by 56. The caller must
        /// leave 56 bytes of room from __index; otherwise the array access throws once it runs off
        /// the end, after some bytes have already been written.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            this.PackWireBytes(__destination, ref __index, this.WireByteSize);
        }

        /// <summary>
        /// Writes __structSize as the big-endian prefix and then every field, whatever __structSize
        /// says. Both public overloads pass WireByteSize, so the prefix matches the 56 bytes
        /// written.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = ((byte)(__structSize >> 24));
            __destination[__index++] = ((byte)(__structSize >> 16));
            __destination[__index++] = ((byte)(__structSize >> 8));
            __destination[__index++] = ((byte)(__structSize));
            // Each float's BitConverter bytes are copied in reverse, mirroring the unpack step.
            // This gives most-significant-byte-first output on a little-endian host.
            var tempvar1 = BitConverter.GetBytes(this.echoReturnLoss);
            __destination[__index++] = tempvar1[3];
            __destination[__index++] = tempvar1[2];
            __destination[__index++] = tempvar1[1];
            __destination[__index++] = tempvar1[0];
            var tempvar2 = BitConverter.GetBytes(this.echoReturnLossEnhancement);
            __destination[__index++] = tempvar2[3];
            __destination[__index++] = tempvar2[2];
            __destination[__index++] = tempvar2[1];
            __destination[__index++] = tempvar2[0];
            var tempvar3 = BitConverter.GetBytes(this.adaptiveFilter);
            __destination[__index++] = tempvar3[3];
            __destination[__index++] = tempvar3[2];
            __destination[__index++] = tempvar3[1];
            __destination[__index++] = tempvar3[0];
            var tempvar4 = BitConverter.GetBytes(this.nonLinearProcessing);
            __destination[__index++] = tempvar4[3];
            __destination[__index++] = tempvar4[2];
            __destination[__index++] = tempvar4[1];
            __destination[__index++] = tempvar4[0];
            var tempvar5 = BitConverter.GetBytes(this.noiseReduction);
            __destination[__index++] = tempvar5[3];
            __destination[__index++] = tempvar5[2];
            __destination[__index++] = tempvar5[1];
            __destination[__index++] = tempvar5[0];
            var tempvar6 = BitConverter.GetBytes(this.micLevel);
            __destination[__index++] = tempvar6[3];
            __destination[__index++] = tempvar6[2];
            __destination[__index++] = tempvar6[1];
            __destination[__index++] = tempvar6[0];
            var tempvar7 = BitConverter.GetBytes(this.referenceLevel);
            __destination[__index++] = tempvar7[3];
            __destination[__index++] = tempvar7[2];
            __destination[__index++] = tempvar7[1];
            __destination[__index++] = tempvar7[0];
            var tempvar8 = BitConverter.GetBytes(this.agcGain);
            __destination[__index++] = tempvar8[3];
            __destination[__index++] = tempvar8[2];
            __destination[__index++] = tempvar8[1];
            __destination[__index++] = tempvar8[0];
            var tempvar9 = BitConverter.GetBytes(this.agcInputLevel);
            __destination[__index++] = tempvar9[3];
            __destination[__index++] = tempvar9[2];
            __destination[__index++] = tempvar9[1];
            __destination[__index++] = tempvar9[0];
            var tempvar10 = BitConverter.GetBytes(this.agcNoiseFloor);
            __destination[__index++] = tempvar10[3];
            __destination[__index++] = tempvar10[2];
            __destination[__index++] = tempvar10[1];
            __destination[__index++] = tempvar10[0];
            var tempvar11 = BitConverter.GetBytes(this.agcSignalNoiseRatio);
            __destination[__index++] = tempvar11[3];
            __destination[__index++] = tempvar11[2];
            __destination[__index++] = tempvar11[1];
            __destination[__index++] = tempvar11[0];
            // Each flag is written as a 32-bit big-endian 0 or 1: three zero bytes, then 1 for
            // true or 0 for false.
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)((this.agcLimiterActive == true) ? 1 : 0);
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)((this.agcActive == true) ? 1 : 0);
        }
        /// <summary>
        /// Builds a JSON object keyed by the field names. Floats become JSON numbers and the two
        /// flags become JSON booleans; for example, a new instance gives 0 for every meter and
        /// false for both flags.
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject
            {
                {"echoReturnLoss", this.echoReturnLoss},
                {"echoReturnLossEnhancement", this.echoReturnLossEnhancement},
                {"adaptiveFilter", this.adaptiveFilter},
                {"nonLinearProcessing", this.nonLinearProcessing},
                {"noiseReduction", this.noiseReduction},
                {"micLevel", this.micLevel},
                {"referenceLevel", this.referenceLevel},
                {"agcGain", this.agcGain},
                {"agcInputLevel", this.agcInputLevel},
                {"agcNoiseFloor", this.agcNoiseFloor},
                {"agcSignalNoiseRatio", this.agcSignalNoiseRatio},
                {"agcLimiterActive", this.agcLimiterActive},
                {"agcActive", this.agcActive},
            };

        }
        /// <summary>
        /// Reads each key that ToJson writes, using the explicit conversions of JsonNode, and
        /// assigns fields in declaration order. If a conversion throws part way, the fields before
        /// it already hold their new values. Extra keys are ignored.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            this.echoReturnLoss = (float)jvalue["echoReturnLoss"];
            this.echoReturnLossEnhancement = (float)jvalue["echoReturnLossEnhancement"];
            this.adaptiveFilter = (float)jvalue["adaptiveFilter"];
            this.nonLinearProcessing = (float)jvalue["nonLinearProcessing"];
            this.noiseReduction = (float)jvalue["noiseReduction"];
            this.micLevel = (float)jvalue["micLevel"];
            this.referenceLevel = (float)jvalue["referenceLevel"];
            this.agcGain = (float)jvalue["agcGain"];
            this.agcInputLevel = (float)jvalue["agcInputLevel"];
            this.agcNoiseFloor = (float)jvalue["agcNoiseFloor"];
            this.agcSignalNoiseRatio = (float)jvalue["agcSignalNoiseRatio"];
            this.agcLimiterActive = (bool)jvalue["agcLimiterActive"];
            this.agcActive = (bool)jvalue["agcActive"];
        }

        /// <summary>
        /// Returns false for null. Any other argument is cast to AECMeters, so an object of a
        /// different class throws InvalidCastException instead of returning false. Floats are
        /// compared with !=, so a NaN in a field makes the object unequal even to itself, while 0.0
        /// and -0.0 compare equal.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) return false;
            var __compareObj = (AECMeters)__otherObj;
            if (this.echoReturnLoss != __compareObj.echoReturnLoss) return false;
            if (this.echoReturnLossEnhancement != __compareObj.echoReturnLossEnhancement) return false;
            if (this.adaptiveFilter != __compareObj.adaptiveFilter) return false;
            if (this.nonLinearProcessing != __compareObj.nonLinearProcessing) return false;
            if (this.noiseReduction != __compareObj.noiseReduction) return false;
            if (this.micLevel != __compareObj.micLevel) return false;
            if (this.referenceLevel != __compareObj.referenceLevel) return false;
            if (this.agcGain != __compareObj.agcGain) return false;
            if (this.agcInputLevel != __compareObj.agcInputLevel) return false;
            if (this.agcNoiseFloor != __compareObj.agcNoiseFloor) return false;
            if (this.agcSignalNoiseRatio != __compareObj.agcSignalNoiseRatio) return false;
            if (this.agcLimiterActive != __compareObj.agcLimiterActive) return false;
            if (this.agcActive != __compareObj.agcActive) return false;
            return true;
        }



    }
}
