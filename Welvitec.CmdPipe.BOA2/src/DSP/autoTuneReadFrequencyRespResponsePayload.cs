/*
 * Holds an input and an output channel index, a response deviation and a variable-length list of
 * frequency levels. It converts them to and from a size-prefixed big-endian record and a JSON
 * object, and compares two instances element by element. The wire record is a 4-byte total length,
 * the three fixed 4-byte fields, then a 4-byte element count and one 4-byte float per level;
 * WireByteSize grows with the list. Each private helper handles the list for one public method:
 * packing, unpacking, JSON in each direction, and comparison. UnpackWireBytes and FromJson both
 * append to freqLevel without clearing it, so they fill the list correctly only on an instance
 * whose list is still empty.
 */
using System;
using System.Collections.Generic;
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
    public sealed class autoTuneReadFrequencyRespResponsePayload : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private uint inputChannelIndex;
        private uint outputChannelIndex;
        private float responseDeviation;
        /// <summary>
        /// Created once in the constructor and never replaced; callers change its contents through
        /// FreqLevel, and the wire size follows its count.
        /// </summary>
        readonly private List<float> freqLevel;

        public autoTuneReadFrequencyRespResponsePayload()
        {
            inputChannelIndex = (uint)0;
            outputChannelIndex = (uint)0;
            responseDeviation = 0f;
            freqLevel = new List<float>();
        }

        public uint InputChannelIndex
        {
            get { return inputChannelIndex; }
            set { inputChannelIndex = value; }
        }

        public uint OutputChannelIndex
        {
            get { return outputChannelIndex; }
            set { outputChannelIndex = value; }
        }

        public float ResponseDeviation
        {
            get { return responseDeviation; }
            set { responseDeviation = value; }
        }

        public List<float> FreqLevel
        {
            get { return freqLevel; }
        }

        /// <summary>
        /// 4-byte length, three 4-byte fields, a 4-byte count and 4 bytes per level; with 3 levels
        /// this is 16 + (4 + 3 * 4) = 32, and with an empty list 20.
        /// </summary>
        public int WireByteSize
        {
            get { return 16 + (4 + freqLevel.Count * 4); }
        }

        public bool SizeIsConstant
        {
            get { return false; }
        }

        public Type ValueType()
        {
            return typeof(autoTuneReadFrequencyRespResponsePayload);
        }

        public Object AsValue()
        {
            return this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Reads the length prefix at __index and the three fixed fields, then the list if the
        /// record holds more bytes. On success __index moves by the declared length. On failure it
        /// stays put, while fields and list elements read so far remain.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;

            bool __ok = __currentIndex + 4 <= __indexLimit;

            if (__ok)
            {
                __structSize = (__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | (__wireBytes[__currentIndex + 3]);
                __currentIndex += 4;
                // A size that is negative, 4 or less, or reaching past __indexLimit fails before
                // any field is read.
                if (__structSize <= 4 || __index + __structSize > __indexLimit)
                {
                    __ok = false;
                }
                else
                {
                    // If struct size var does not match the number of bytes available for the struct, 
                    // limit buffer endpoint so it does not exceed the struct size var. 
                    __indexLimit = __index + __structSize;

                    // With under 4 bytes left the record ends here, and it succeeds only if it
                    // ends exactly on a field boundary; the remaining fields keep their previous
                    // values.
                    if (__currentIndex + 4 > __indexLimit)
                    {
                        __ok = __currentIndex == __indexLimit;
                    }
                    else
                    {
                        inputChannelIndex = (uint)(__wireBytes[__currentIndex] << 24) | (uint)(__wireBytes[__currentIndex + 1] << 16) | (uint)(__wireBytes[__currentIndex + 2] << 8) | (uint)(__wireBytes[__currentIndex + 3]);
                        __currentIndex += 4;
                        if (__currentIndex + 4 > __indexLimit)
                        {
                            __ok = __currentIndex == __indexLimit;
                        }
                        else
                        {
                            outputChannelIndex = (uint)(__wireBytes[__currentIndex] << 24) | (uint)(__wireBytes[__currentIndex + 1] << 16) | (uint)(__wireBytes[__currentIndex + 2] << 8) | (uint)(__wireBytes[__currentIndex + 3]);
                            __currentIndex += 4;
                            if (__currentIndex + 4 > __indexLimit)
                            {
                                __ok = __currentIndex == __indexLimit;
                            }
                            else
                            {
                                // Reversing the four bytes turns big-endian wire order into the
                                // host order that BitConverter.ToSingle expects on a little-endian
                                // machine.
                                responseDeviation = System.BitConverter.ToSingle(new byte[] { __wireBytes[__currentIndex + 3], __wireBytes[__currentIndex + 2], __wireBytes[__currentIndex + 1], __wireBytes[__currentIndex] }, 0);
                                __currentIndex += 4;
                                // A record that ends right after responseDeviation carries no list
                                // and succeeds with freqLevel untouched. Any further byte means a
                                // count prefix must follow, so 1 to 3 extra bytes fail inside the
                                // helper.
                                if (__currentIndex == __indexLimit)
                                {
                                    __ok = true;
                                }
                                else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, freqLevel))
                                {
                                    __ok = false;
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
        /// Sizes the array from the current list count, so adding or removing levels between calls
        /// changes the record length.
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
        /// Writes WireByteSize bytes at __index and advances it by that amount; the destination
        /// needs that many bytes free from __index.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Writes the length prefix and the fixed fields big-endian, then hands the list to
        /// __PackHelper1, which adds the count and the elements so the total matches WireByteSize.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);

            __destination[__index++] = (byte)(inputChannelIndex >> 24);
            __destination[__index++] = (byte)(inputChannelIndex >> 16);
            __destination[__index++] = (byte)(inputChannelIndex >> 8);
            __destination[__index++] = (byte)(inputChannelIndex);
            __destination[__index++] = (byte)(outputChannelIndex >> 24);
            __destination[__index++] = (byte)(outputChannelIndex >> 16);
            __destination[__index++] = (byte)(outputChannelIndex >> 8);
            __destination[__index++] = (byte)(outputChannelIndex);

            byte[] float_array = System.BitConverter.GetBytes(responseDeviation);
            __destination[__index++] = float_array[3];
            __destination[__index++] = float_array[2];
            __destination[__index++] = float_array[1];
            __destination[__index++] = float_array[0];
            __PackHelper1(freqLevel, __destination, ref __index);
        }

        public JsonNode ToJson()
        {
            JsonObject jo = new JsonObject();
            jo["inputChannelIndex"] = (JsonNode)inputChannelIndex;
            jo["outputChannelIndex"] = (JsonNode)outputChannelIndex;
            jo["responseDeviation"] = (JsonNode)responseDeviation;
            jo["freqLevel"] = __ToJsonHelper1(freqLevel);
            return jo;
        }

        public void FromJson(JsonNode jvalue)
        {
            inputChannelIndex = (uint)jvalue["inputChannelIndex"];
            outputChannelIndex = (uint)jvalue["outputChannelIndex"];
            responseDeviation = (float)jvalue["responseDeviation"];
            // Parses the freqLevel array into the existing list, appending after anything already
            // there.
            __FromJsonHelper1(jvalue["freqLevel"], freqLevel);
        }

        /// <summary>
        /// Copies each level into a new JsonArray in list order.
        /// </summary>
        private JsonNode __ToJsonHelper1(List<float> __member)
        {
            JsonArray jarr = new JsonArray();
            foreach(var __item in __member)
            {
                jarr.Add(__item);
            }
            return jarr;
        }

        /// <summary>
        /// Casts the node to JsonArray and appends each element, converted to float, in array
        /// order; the list is not cleared first.
        /// </summary>
        private void __FromJsonHelper1(JsonNode jvalue, List<float> __l)
        {
            JsonArray __arr = (JsonArray)jvalue;
            foreach(JsonNode __item in __arr)
            {
                __l.Add((float)__item);
            }
        }

        /// <summary>
        /// Compares the three fixed fields, then the lists element by element; null gives false,
        /// and an argument of another type fails the direct cast with InvalidCastException.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            autoTuneReadFrequencyRespResponsePayload __typedOther = (autoTuneReadFrequencyRespResponsePayload)(__otherObj);
            if (inputChannelIndex != __typedOther.inputChannelIndex)
            {
                return false;
            }
            if (outputChannelIndex != __typedOther.outputChannelIndex)
            {
                return false;
            }
            if (responseDeviation != __typedOther.responseDeviation)
            {
                return false;
            }
            if (!__CompareHelper1(freqLevel, __typedOther.freqLevel))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads a big-endian element count, then that many floats, failing as soon as a float
        /// would pass __indexLimit. A count of 3 with only 8 bytes after it appends two levels and
        /// then returns false. Bytes left after the last element are not read here; UnpackWireBytes
        /// skips them by advancing the index by the declared length.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<float> __sequenceList)
        {
            bool __ok = true;
            if (__currentIndex + 4 <= __indexLimit)
            {
                uint __sequenceLength = (uint)((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | (__wireBytes[__currentIndex + 3]));
                __currentIndex += 4;
                for (int __i = 0; __i < __sequenceLength; __i++)
                {
                    if (__currentIndex + 4 > __indexLimit)
                    {
                        return false;
                    }
                    float __member = System.BitConverter.ToSingle(new byte[] { __wireBytes[__currentIndex + 3], __wireBytes[__currentIndex + 2], __wireBytes[__currentIndex + 1], __wireBytes[__currentIndex] }, 0);
                    __currentIndex += 4;
                    __sequenceList.Add(__member);
                }
                return __ok;
            }
            return false;
        }

        /// <summary>
        /// Writes the element count as a big-endian 4-byte value, then each float with
        /// BitConverter's bytes reversed, 4 bytes per level.
        /// </summary>
        private void __PackHelper1(List<float> __member, byte[] __destination, ref int __index)
        {
            int __length = __member.Count;
            __destination[__index++] = (byte)(__length >> 24);
            __destination[__index++] = (byte)(__length >> 16);
            __destination[__index++] = (byte)(__length >> 8);
            __destination[__index++] = (byte)(__length);
            foreach (float __item in __member)
            {
                byte[] float_array = System.BitConverter.GetBytes(__item);
                __destination[__index++] = float_array[3];
                __destination[__index++] = float_array[2];
                __destination[__index++] = float_array[1];
                __destination[__index++] = float_array[0];
            }
        }

        /// <summary>
        /// Walks both sequences in step and returns false at the first unequal pair or when the
        /// first runs out early. The final MoveNext catches the second being longer, as with [1, 2]
        /// against [1, 2, 3].
        /// </summary>
        private bool __CompareHelper1(IEnumerable<float> __item1, IEnumerable<float> __item2)
        {
            using (IEnumerator<float> __iter1 = __item1.GetEnumerator())
            {
                using (IEnumerator<float> __iter2 = __item2.GetEnumerator())
                {
                    while (__iter1.MoveNext())
                    {
                        if (!__iter2.MoveNext())
                        {
                            return false;
                        }
                        if (__iter1.Current != __iter2.Current)
                        {
                            return false;
                        }
                    }
                    return !__iter2.MoveNext();
                }
            }
        }
    } // public class autoTuneReadFrequencyRespResponsePayload
} // namespace
