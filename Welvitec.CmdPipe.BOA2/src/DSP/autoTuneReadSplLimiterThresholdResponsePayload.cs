/*
 * Holds three unsigned integers and one float, and converts them to and from a fixed 20-byte
 * big-endian layout and a JSON object. The layout is a 4-byte size word followed by
 * inputChannelIndex, outputChannelIndex, measurementValid and threshold in that order. The private
 * PackWireBytes always writes all 20 bytes. UnpackWireBytes still honours the size word read from
 * the data, accepting a struct that ends after the input index or any later whole field and
 * skipping bytes beyond the last field. ValueEquals compares the four fields one by one.
 */
#pragma warning disable CS0108, CS0162, CS0219, CS0618, CS1591
#nullable enable


using System;
using System.Text.Json;
using System.Text.Json.Nodes;


using IBAJsonClass = Welvitec.CmdPipe.BOA2.IBAJsonClass;
using IBAObjectClass = Welvitec.CmdPipe.BOA2.IBAObjectClass;
using IBAWireStructMarshalingClass = Welvitec.CmdPipe.BOA2.IBAWireStructMarshalingClass;
using IBAWireMarshaling = Welvitec.IBAWireMarshaling;

namespace Welvitec.CmdPipe.BOA2.DSP
{
    public sealed class autoTuneReadSplLimiterThresholdResponsePayload : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        #region Members
        private UInt32 inputChannelIndex;
        private UInt32 outputChannelIndex;
        private UInt32 measurementValid;
        private Single threshold;
        #endregion

        #region Public API
        public autoTuneReadSplLimiterThresholdResponsePayload()
        {  
            inputChannelIndex = (UInt32) (0); 
            outputChannelIndex = (UInt32) (0); 
            measurementValid = (UInt32) (0); 
            threshold = (Single) (0F); 
        }

        public UInt32 InputChannelIndex { get { return this.inputChannelIndex; } set { this.inputChannelIndex = value; } }
        public UInt32 OutputChannelIndex { get { return this.outputChannelIndex; } set { this.outputChannelIndex = value; } }
        public UInt32 MeasurementValid { get { return this.measurementValid; } set { this.measurementValid = value; } }
        public Single Threshold { get { return this.threshold; } set { this.threshold = value; } }

        /// <summary>
        /// 4 bytes of size prefix, three 4-byte integers and one 4-byte float: 4 + 12 + 4 = 20.
        /// </summary>
        public int WireByteSize { get { return 20; } }
        /// <summary>
        /// No field varies in length, so the packed size is always 20.
        /// </summary>
        public bool SizeIsConstant { get { return true; } }
        public Type ValueType()
        {
            return typeof(autoTuneReadSplLimiterThresholdResponsePayload);
        }
        public object AsValue()
        {
            return this;
        }
        /// <summary>
        /// Decodes from index 0 with the whole array length as the limit.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __currentIndex = 0;
            return UnpackWireBytes(__wireBytes, ref __currentIndex, __wireBytes.Length);
        }
        /// <summary>
        /// Returns false and leaves __index unchanged on failure. On success it advances __index by
        /// the size read from the wire, which may differ from 20.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            var indexSnapshot = __index;
            int structSize = 0;
            // The size prefix needs 4 bytes within the limit.
            bool succeeded = (indexSnapshot + 4) <= __indexLimit;
            if (succeeded)
            {
               
                // The big-endian size includes the prefix. A first byte of 0x80 or more produces a
                // negative int, which is rejected just below.
                structSize = (__wireBytes[indexSnapshot++] << 24) | (__wireBytes[indexSnapshot++] << 16) | (__wireBytes[indexSnapshot++] << 8) | (__wireBytes[indexSnapshot++]);
                if (structSize <= 4)
                    succeeded = false;
                
                // The declared struct must end within the caller's limit.
                if (__index + structSize > __indexLimit)
                    succeeded = false;
                
                if (succeeded)
                {
                    // Reads are now bounded by this struct's end; a 20-byte struct at index 0
                    // gives a limit of 20.
                    __indexLimit = __index + structSize;
                    if (indexSnapshot + 4 > __indexLimit)
                    {
                        // Exactly at the boundary means the remaining fields were omitted and keep
                        // their current values; a partial field fails.
                        succeeded = indexSnapshot == __indexLimit;
                    }
                    else
                    {
                        inputChannelIndex = (UInt32) ((__wireBytes[indexSnapshot++] << 24) | (__wireBytes[indexSnapshot++] << 16) | (__wireBytes[indexSnapshot++] << 8) | (__wireBytes[indexSnapshot++]));
                        if (indexSnapshot + 4 > __indexLimit)
                        {
                            succeeded = indexSnapshot == __indexLimit;
                        }
                        else
                        {
                            outputChannelIndex = (UInt32) ((__wireBytes[indexSnapshot++] << 24) | (__wireBytes[indexSnapshot++] << 16) | (__wireBytes[indexSnapshot++] << 8) | (__wireBytes[indexSnapshot++]));
                            if (indexSnapshot + 4 > __indexLimit)
                            {
                                succeeded = indexSnapshot == __indexLimit;
                            }
                            else
                            {
                                // measurementValid is decoded as a plain big-endian unsigned
                                // integer, with no check on its value.
                                measurementValid = (UInt32) ((__wireBytes[indexSnapshot++] << 24) | (__wireBytes[indexSnapshot++] << 16) | (__wireBytes[indexSnapshot++] << 8) | (__wireBytes[indexSnapshot++]));
                                if (indexSnapshot + 4 > __indexLimit)
                                {
                                    succeeded = indexSnapshot == __indexLimit;
                                }
                                else
                                {
                                    // Reverses the big-endian wire bytes for BitConverter on a
                                    // little-endian host, matching the reversal in packing.
                                    var tmpBytes = new byte[4];
                                    tmpBytes[0] = __wireBytes[indexSnapshot + 3];
                                    tmpBytes[1] = __wireBytes[indexSnapshot + 2];
                                    tmpBytes[2] = __wireBytes[indexSnapshot + 1];
                                    tmpBytes[3] = __wireBytes[indexSnapshot + 0];
                                    threshold = BitConverter.ToSingle(tmpBytes, 0);
                                    indexSnapshot = indexSnapshot + 4;
                                }
                            }
                        }
                    }
                }
            }
            // Advance by the declared size even if it exceeds the 20 bytes decoded.
            if (succeeded)
                __index = __index + structSize;
            return succeeded;
        }
        /// <summary>
        /// Allocates exactly 20 bytes and packs from index 0.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int structSize = this.WireByteSize; 
            var __result = new byte[structSize];
            int __index = 0;
            PackWireBytes(__result, ref __index, structSize);
            return __result;
        }
        /// <summary>
        /// The caller must leave 20 bytes free from __index, which ends just past the struct.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, this.WireByteSize);
        }
        
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // Writes the size prefix, always 20, which UnpackWireBytes reads back as structSize.
            __destination[__index++] =(byte) (__structSize >> 24);
            __destination[__index++] =(byte) (__structSize >> 16);
            __destination[__index++] =(byte) (__structSize >> 8);
            __destination[__index++] =(byte) (__structSize);
            __destination[__index++] =(byte) (inputChannelIndex >> 24);
            __destination[__index++] =(byte) (inputChannelIndex >> 16);
            __destination[__index++] =(byte) (inputChannelIndex >> 8);
            __destination[__index++] =(byte) (inputChannelIndex);
            __destination[__index++] =(byte) (outputChannelIndex >> 24);
            __destination[__index++] =(byte) (outputChannelIndex >> 16);
            __destination[__index++] =(byte) (outputChannelIndex >> 8);
            __destination[__index++] =(byte) (outputChannelIndex);
            __destination[__index++] =(byte) (measurementValid >> 24);
            __destination[__index++] =(byte) (measurementValid >> 16);
            __destination[__index++] =(byte) (measurementValid >> 8);
            __destination[__index++] =(byte) (measurementValid);
            // The float's bytes are reversed so that UnpackWireBytes can reverse them back.
            var tmpBytes = BitConverter.GetBytes(threshold);
            __destination[__index++] = tmpBytes[3];
            __destination[__index++] = tmpBytes[2];
            __destination[__index++] = tmpBytes[1];
            __destination[__index++] = tmpBytes[0];
        }

        public JsonNode ToJson()
        {
            return new JsonObject
            {
                { "inputChannelIndex", inputChannelIndex },
                { "outputChannelIndex", outputChannelIndex },
                { "measurementValid", measurementValid },
                { "threshold", threshold },
            };
        }

        /// <summary>
        /// Each key is converted explicitly from JsonNode, in the same order ToJson writes them.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            inputChannelIndex = (UInt32)jvalue["inputChannelIndex"];
            outputChannelIndex = (UInt32)jvalue["outputChannelIndex"];
            measurementValid = (UInt32)jvalue["measurementValid"];
            threshold = (Single)jvalue["threshold"];
        }
        #endregion

        #region Compare Methods
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
                return false;
            // An argument of another payload type makes this cast throw InvalidCastException
            // rather than return false.
            var __obj = (autoTuneReadSplLimiterThresholdResponsePayload)__otherObj;
            if (this.inputChannelIndex != __obj.inputChannelIndex)
                return false;
            if (this.outputChannelIndex != __obj.outputChannelIndex)
                return false;
            if (this.measurementValid != __obj.measurementValid)
                return false;
            // Plain float inequality, so a NaN threshold never compares equal, not even to itself.
            if (this.threshold != __obj.threshold)
                return false;
            return true;
        }
        #endregion
    }

}
    #pragma warning restore
