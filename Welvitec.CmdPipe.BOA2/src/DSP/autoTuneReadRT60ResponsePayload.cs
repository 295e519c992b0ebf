/*
 * Holds two unsigned channel indices, a list of per-band floats and one full-band float, and
 * converts them to and from a length-prefixed big-endian byte layout and a JSON object. The byte
 * layout is a 4-byte total size, the input index, the output index, a 4-byte element count
 * followed by that many floats, and then the full-band float. WireByteSize, the private
 * PackWireBytes and UnpackWireBytes all rely on this one order, so a field moved in one must be
 * moved in all three. Unpacking confines every read to the declared size. It also accepts a struct
 * that ends cleanly after the input index or after any later whole field.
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
    public sealed class autoTuneReadRT60ResponsePayload : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        #region Members
        private UInt32 inputChannelIndex;
        private UInt32 outputChannelIndex;
        /// <summary>
        /// Readonly, so the list object is never replaced: UnpackWireBytes and FromJson add decoded
        /// values into it, and callers fill it through OctaveBandRT60 before packing.
        /// </summary>
        private readonly List<Single> octaveBandRT60;
        private Single fullBandRT60;
        #endregion

        #region Public API
        public autoTuneReadRT60ResponsePayload()
        {  
            inputChannelIndex = (UInt32) (0); 
            outputChannelIndex = (UInt32) (0); 
            octaveBandRT60 = new List<Single>();
            fullBandRT60 = (Single) (0F); 
        }

        public UInt32 InputChannelIndex { get { return this.inputChannelIndex; } set { this.inputChannelIndex = value; } }
        public UInt32 OutputChannelIndex { get { return this.outputChannelIndex; } set { this.outputChannelIndex = value; } }
        public List<Single> OctaveBandRT60 { get { return this.octaveBandRT60; } }
        public Single FullBandRT60 { get { return this.fullBandRT60; } set { this.fullBandRT60 = value; } }

        /// <summary>
        /// The 16 bytes cover the size prefix, the two indices and the full-band float; the rest is
        /// the count word plus 4 bytes per band, so three bands give 16 + 4 + 3 * 4 = 32.
        /// </summary>
        public int WireByteSize { get { return 16
             + (4 + this.octaveBandRT60.Count * 4); } }
        /// <summary>
        /// The size varies with the number of bands, so it is never constant.
        /// </summary>
        public bool SizeIsConstant { get { return false; } }
        public Type ValueType()
        {
            return typeof(autoTuneReadRT60ResponsePayload);
        }
        public object AsValue()
        {
            return this;
        }
        /// <summary>
        /// Decodes from the start of the array and uses the whole array length as the limit.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __currentIndex = 0;
            return UnpackWireBytes(__wireBytes, ref __currentIndex, __wireBytes.Length);
        }
        /// <summary>
        /// On any failure this returns false and leaves __index untouched. On success it moves
        /// __index past the declared struct size, which also skips any bytes inside that size after
        /// the last decoded field.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            var indexSnapshot = __index;
            int structSize = 0;
            // The 4-byte size prefix must fit before the limit before anything is read.
            bool succeeded = (indexSnapshot + 4) <= __indexLimit;
            if (succeeded)
            {
               
                // The size is big-endian and counts the prefix itself. A first byte of 0x80 or
                // more makes the int negative, which the next check rejects.
                structSize = (__wireBytes[indexSnapshot++] << 24) | (__wireBytes[indexSnapshot++] << 16) | (__wireBytes[indexSnapshot++] << 8) | (__wireBytes[indexSnapshot++]);
                if (structSize <= 4)
                    succeeded = false;
                
                // The declared struct must lie wholly within the caller's limit.
                if (__index + structSize > __indexLimit)
                    succeeded = false;
                
                if (succeeded)
                {
                    // From here on the limit is the end of this struct, so no field read spills
                    // into whatever follows it in the buffer; for a 32-byte struct at index 0 the
                    // limit becomes 32.
                    __indexLimit = __index + structSize;
                    if (indexSnapshot + 4 > __indexLimit)
                    {
                        // Ending exactly at the boundary means the later fields were omitted, and
                        // they keep their current values. A partial field left over is a failure.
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
                            // A struct that stops right after the output index is accepted without
                            // touching the band list or the full-band value.
                            if (indexSnapshot == __indexLimit)
                                succeeded = true;
                            else if (!__UnpackHelper1(__wireBytes, ref indexSnapshot, __indexLimit, octaveBandRT60))
                                succeeded = false;
                            else if (indexSnapshot + 4 > __indexLimit)
                            {
                                succeeded = indexSnapshot == __indexLimit;
                            }
                            else
                            {
                                // The wire float is big-endian. Reversing its four bytes suits
                                // BitConverter on a little-endian host and undoes the reversal
                                // done when packing.
                                var tmpBytes = new byte[4];
                                tmpBytes[0] = __wireBytes[indexSnapshot + 3];
                                tmpBytes[1] = __wireBytes[indexSnapshot + 2];
                                tmpBytes[2] = __wireBytes[indexSnapshot + 1];
                                tmpBytes[3] = __wireBytes[indexSnapshot + 0];
                                fullBandRT60 = BitConverter.ToSingle(tmpBytes, 0);
                                indexSnapshot = indexSnapshot + 4;
                            }
                        }
                    }
                }
            }
            // Advance by the declared size, not by the number of bytes consumed.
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
        /// The caller must supply at least WireByteSize bytes from __index; the index ends just
        /// past the packed struct.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, this.WireByteSize);
        }
        
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // The size prefix is written big-endian first. It is the same WireByteSize value that
            // UnpackWireBytes reads back as structSize.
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
            // The count word and band values go between the output index and the full-band float,
            // matching the unpack order.
            __PackHelper1(octaveBandRT60, __destination, ref __index);
            // The float's bytes are reversed the same way UnpackWireBytes undoes them.
            var tmpBytes = BitConverter.GetBytes(fullBandRT60);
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
                { "octaveBandRT60", __ToJsonHelper1(this.octaveBandRT60) },
                { "fullBandRT60", fullBandRT60 },
            };
        }

        /// <summary>
        /// Reads each key by explicit JsonNode conversion. Band values are added to whatever the
        /// list already holds.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            inputChannelIndex = (UInt32)jvalue["inputChannelIndex"];
            outputChannelIndex = (UInt32)jvalue["outputChannelIndex"];
            __FromJsonHelper1(jvalue["octaveBandRT60"], this.octaveBandRT60);
            fullBandRT60 = (Single)jvalue["fullBandRT60"];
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
            // The cast means an argument of another payload type throws InvalidCastException
            // instead of returning false.
            var __obj = (autoTuneReadRT60ResponsePayload)__otherObj;
            if (this.inputChannelIndex != __obj.inputChannelIndex)
                return false;
            if (this.outputChannelIndex != __obj.outputChannelIndex)
                return false;
            if (!__CompareHelper1(this.octaveBandRT60, __obj.octaveBandRT60))
                return false;
            // This is a plain float comparison, so a NaN value is never equal, not even to itself.
            if (this.fullBandRT60 != __obj.fullBandRT60)
                return false;
            return true;
        }
        #endregion

        #region Sequence Helpers
        /// <summary>
        /// Reads a big-endian element count, then that many big-endian floats, adding each one to
        /// the list and advancing __currentIndex. Returns false if the count word or any element
        /// would cross __indexLimit.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<Single> __sequenceList)
        {
            bool __succeeded = true;
            if (__currentIndex + 4 <= __indexLimit)
            {
                // The count is unsigned, so a large value such as 0xFFFFFFFF stays positive. The
                // loop then stops by returning false once the bytes run out, rather than reading
                // past the struct.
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
        /// Writes the list as a big-endian count followed by each float with its bytes reversed,
        /// advancing __index by 4 + 4 * Count.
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
        /// True only when both sequences have the same length and equal elements in the same order;
        /// two empty lists compare equal.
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
                    // Catches the case where the second sequence has extra elements after the
                    // first is exhausted.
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
