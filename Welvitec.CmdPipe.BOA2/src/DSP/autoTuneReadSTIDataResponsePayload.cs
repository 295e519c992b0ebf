/*
 * Holds two unsigned channel indices, one float and a list of per-band floats, and converts them
 * to and from a length-prefixed big-endian byte layout and a JSON object. On the wire the size
 * word comes first, then the input index, the output index and the float. The element count with
 * its floats comes last, so the variable-length list is the final field. WireByteSize, the private
 * PackWireBytes and UnpackWireBytes share this order and must change together. Unpacking stays
 * within the declared size and accepts a struct that ends after the input index or any later whole
 * field.
 */
#pragma warning disable CS0108, CS0162, CS0219, CS0618, CS1591
#nullable enable


using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Nodes;


using IBAJsonClass = Welvitec.CmdPipe.BOA2.IBAJsonClass;
using IBAObjectClass = Welvitec.CmdPipe.BOA2.IBAObjectClass;
using IBAWireStructMarshalingClass = Welvitec.CmdPipe.BOA2.IBAWireStructMarshalingClass;
using IBAWireMarshaling = Welvitec.IBAWireMarshaling;

namespace Welvitec.CmdPipe.BOA2.DSP
{
    public sealed class autoTuneReadSTIDataResponsePayload : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        #region Members
        private UInt32 inputChannelIndex;
        private UInt32 outputChannelIndex;
        private Single stiValue;
        /// <summary>
        /// Readonly, so the list object is never replaced: UnpackWireBytes and FromJson add values
        /// into it, and callers fill it through OctaveBandLevel before packing.
        /// </summary>
        private readonly List<Single> octaveBandLevel;
        #endregion

        #region Public API
        public autoTuneReadSTIDataResponsePayload()
        {  
            inputChannelIndex = (UInt32) (0); 
            outputChannelIndex = (UInt32) (0); 
            stiValue = (Single) (0F); 
            octaveBandLevel = new List<Single>();
        }

        public UInt32 InputChannelIndex { get { return this.inputChannelIndex; } set { this.inputChannelIndex = value; } }
        public UInt32 OutputChannelIndex { get { return this.outputChannelIndex; } set { this.outputChannelIndex = value; } }
        public Single StiValue { get { return this.stiValue; } set { this.stiValue = value; } }
        public List<Single> OctaveBandLevel { get { return this.octaveBandLevel; } }

        /// <summary>
        /// The 16 bytes cover the size prefix, both indices and stiValue; the list adds a count
        /// word plus 4 bytes per element, so two bands give 16 + 4 + 2 * 4 = 28.
        /// </summary>
        public int WireByteSize { get { return 16
             + (4 + this.octaveBandLevel.Count * 4); } }
        /// <summary>
        /// The length depends on the list count, so it is never constant.
        /// </summary>
        public bool SizeIsConstant { get { return false; } }
        public Type ValueType()
        {
            return typeof(autoTuneReadSTIDataResponsePayload);
        }
        public object AsValue()
        {
            return this;
        }
        /// <summary>
        /// Decodes from index 0, with the array length as the limit.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __currentIndex = 0;
            return UnpackWireBytes(__wireBytes, ref __currentIndex, __wireBytes.Length);
        }
        /// <summary>
        /// Returns false without moving __index on failure. On success it advances __index by the
        /// declared size, even when that size holds bytes beyond the last decoded field.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            var indexSnapshot = __index;
            int structSize = 0;
            // The 4-byte size prefix must fit before anything else is read.
            bool succeeded = (indexSnapshot + 4) <= __indexLimit;
            if (succeeded)
            {
               
                // The big-endian size includes the prefix itself. A first byte of 0x80 or more
                // yields a negative int, which the next check rejects.
                structSize = (__wireBytes[indexSnapshot++] << 24) | (__wireBytes[indexSnapshot++] << 16) | (__wireBytes[indexSnapshot++] << 8) | (__wireBytes[indexSnapshot++]);
                if (structSize <= 4)
                    succeeded = false;
                
                // The whole declared struct must fit within the caller's limit.
                if (__index + structSize > __indexLimit)
                    succeeded = false;
                
                if (succeeded)
                {
                    // Narrowing the limit to this struct's end keeps every later read inside it,
                    // even when the buffer holds more data after it.
                    __indexLimit = __index + structSize;
                    if (indexSnapshot + 4 > __indexLimit)
                    {
                        // Stopping exactly at the boundary leaves the omitted fields unchanged; a
                        // partial field fails.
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
                                // Reverses the big-endian wire bytes for BitConverter on a
                                // little-endian host, mirroring the packing code.
                                var tmpBytes = new byte[4];
                                tmpBytes[0] = __wireBytes[indexSnapshot + 3];
                                tmpBytes[1] = __wireBytes[indexSnapshot + 2];
                                tmpBytes[2] = __wireBytes[indexSnapshot + 1];
                                tmpBytes[3] = __wireBytes[indexSnapshot + 0];
                                stiValue = BitConverter.ToSingle(tmpBytes, 0);
                                indexSnapshot = indexSnapshot + 4;
                                // A struct ending right after stiValue is accepted with the list
                                // untouched. Otherwise the remaining bytes must start a valid
                                // count and elements.
                                if (indexSnapshot == __indexLimit)
                                    succeeded = true;
                                else if (!__UnpackHelper1(__wireBytes, ref indexSnapshot, __indexLimit, octaveBandLevel))
                                    succeeded = false;
                            }
                        }
                    }
                }
            }
            // Advance by the declared size rather than by the bytes actually read.
            if (succeeded)
                __index = __index + structSize;
            return succeeded;
        }
        /// <summary>
        /// Allocates exactly WireByteSize bytes and packs from index 0.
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
        /// The destination needs at least WireByteSize bytes from __index; on return __index sits
        /// just past the struct.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, this.WireByteSize);
        }
        
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // The size prefix written here is WireByteSize, which UnpackWireBytes reads back as
            // structSize.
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
            // The float's bytes are reversed so that UnpackWireBytes can reverse them back.
            var tmpBytes = BitConverter.GetBytes(stiValue);
            __destination[__index++] = tmpBytes[3];
            __destination[__index++] = tmpBytes[2];
            __destination[__index++] = tmpBytes[1];
            __destination[__index++] = tmpBytes[0];
            // The list is written last, matching the unpack order in which it follows stiValue.
            __PackHelper1(octaveBandLevel, __destination, ref __index);
        }

        public JsonNode ToJson()
        {
            return new JsonObject
            {
                { "inputChannelIndex", inputChannelIndex },
                { "outputChannelIndex", outputChannelIndex },
                { "stiValue", stiValue },
                { "octaveBandLevel", __ToJsonHelper1(this.octaveBandLevel) },
            };
        }

        /// <summary>
        /// Converts each key explicitly from JsonNode; list values are added to whatever
        /// octaveBandLevel already holds.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            inputChannelIndex = (UInt32)jvalue["inputChannelIndex"];
            outputChannelIndex = (UInt32)jvalue["outputChannelIndex"];
            stiValue = (Single)jvalue["stiValue"];
            __FromJsonHelper1(jvalue["octaveBandLevel"], this.octaveBandLevel);
        }
        #endregion

        #region struct Helpers
        private JsonNode __ToJsonHelper1(List<Single> __member)
        {
            var jvalue = new JsonArray();
            foreach (var __item in __member)
            {
                jvalue.Add(__item);
            }
            return jvalue;
        }
        
        private void __FromJsonHelper1(JsonNode jvalue, List<Single> __l)
        {
            // The node must be a JSON array; each entry is converted to Single.
            var jlist = (JsonArray)jvalue;
            foreach (var entry in jlist)
                __l.Add((Single)entry);
        }

        #endregion

        #region Compare Methods
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
                return false;
            // An argument of another payload type makes this cast throw InvalidCastException
            // instead of returning false.
            var __obj = (autoTuneReadSTIDataResponsePayload)__otherObj;
            if (this.inputChannelIndex != __obj.inputChannelIndex)
                return false;
            if (this.outputChannelIndex != __obj.outputChannelIndex)
                return false;
            // A plain float comparison, so NaN never compares equal.
            if (this.stiValue != __obj.stiValue)
                return false;
            if (!__CompareHelper1(this.octaveBandLevel, __obj.octaveBandLevel))
                return false;
            return true;
        }
        #endregion

        #region Sequence Helpers
        /// <summary>
        /// Reads a big-endian count, then that many byte-reversed floats, adding each to the list.
        /// Returns false if the count word or any element would pass __indexLimit.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<Single> __sequenceList)
        {
            bool __succeeded = true;
            if (__currentIndex + 4 <= __indexLimit)
            {
                // The count is unsigned, so an oversized value cannot go negative; the per-element
                // bounds check ends the loop with false once the struct runs out.
                UInt32 __extractedSize = ((UInt32)__wireBytes[__currentIndex++] << 24) + ((UInt32)__wireBytes[__currentIndex++] << 16) + ((UInt32)__wireBytes[__currentIndex++] << 8) + __wireBytes[__currentIndex++];
                for (int __listIndex = 0; __listIndex < __extractedSize; __listIndex++)
                {
                    if (__currentIndex + 4 > __indexLimit)
                    {
                        return false;
                    }
                    Single nextValue = BitConverter.ToSingle(new byte[] { __wireBytes[__currentIndex + 3], __wireBytes[__currentIndex + 2], __wireBytes[__currentIndex + 1], __wireBytes[__currentIndex + 0] }, 0);
                    __currentIndex = __currentIndex + 4;
                    __sequenceList.Add(nextValue);
                }
                return __succeeded;
            }
            return false;
        }

        /// <summary>
        /// Writes a big-endian count, then each float with its bytes reversed, for 4 + 4 * Count
        /// bytes in all.
        /// </summary>
        private void __PackHelper1(List<Single> __member, byte[] __destination, ref int __index)
        {
            int sequenceSize = __member.Count;
            __destination[__index++] = (byte) (sequenceSize >> 24);
            __destination[__index++] = (byte) (sequenceSize >> 16);
            __destination[__index++] = (byte) (sequenceSize >> 8);
            __destination[__index++] = (byte) (sequenceSize);
            foreach (var listItem in __member)
            {
                var tmpBytes = BitConverter.GetBytes(listItem);
                __destination[__index++] = tmpBytes[3];
                __destination[__index++] = tmpBytes[2];
                __destination[__index++] = tmpBytes[1];
                __destination[__index++] = tmpBytes[0];
            }
        }

        /// <summary>
        /// Equal only with the same length and equal elements in order; empty lists match.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<Single> __item1, IEnumerable<Single> __item2)
        {
            using (var item1_enumerator = __item1.GetEnumerator())
            {
                using (var item2_enumerator = __item2.GetEnumerator())
                {
                    while (item1_enumerator.MoveNext())
                    {
                        if (!item2_enumerator.MoveNext())
                           return false;
                        if (item1_enumerator.Current != item2_enumerator.Current)
                           return false;
                    }
                    // The second sequence still has elements after the first ended, so the lengths
                    // differ.
                    if (item2_enumerator.MoveNext())
                        return false;
                    return true;
                }
            }
        }
    
        #endregion
    }

}
    #pragma warning restore
