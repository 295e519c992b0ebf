using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using System.Numerics;
using System.Collections.Concurrent;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.Interface;
using Welvitec.CmdPipe.BOA2.ClassCode;

namespace Welvitec.CmdPipe.BOA2.AudioDelayDynamicEQInterface
{
    /// <summary>
    /// Delay + Dynamic EQ Configuration Class. 
    /// 
    /// Holds the configuration header, the maximum delay and the per-channel attributes.
    /// </summary>
    public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Packed second, after the 4-byte size prefix; its own pack and unpack are responsible for
        /// its bytes, which WireByteSize counts as 8.
        /// </summary>
        private readonly ConfigHeader hdr;
        private uint maxDelaySamples;
        private readonly List<PerChannelAttrs> channelAttrs;

        /// <summary>
        /// Parameterless constructor.
        /// </summary>
        public Configuration()
        {
            this.hdr = new ConfigHeader();
            this.maxDelaySamples = 0;
            this.channelAttrs = new List<PerChannelAttrs>();
        }

        /// <summary>
        /// Gets the hdr value.
        /// </summary>
        public ConfigHeader Hdr => this.hdr;

        /// <summary>
        /// Gets or sets the maxDelaySamples value.
        /// </summary>
        public uint MaxDelaySamples
        {
            get => this.maxDelaySamples;
            set => this.maxDelaySamples = value;
        }

        /// <summary>
        /// Gets the channelAttrs value.
        /// </summary>
        public List<PerChannelAttrs> ChannelAttrs => this.channelAttrs;

        /// <summary>
        /// Gets the size of the byte value.
        /// </summary>
        public int WireByteSize
        {
            // The per-channel list is a 4-byte count followed by 8 bytes per entry (4-byte size
            // prefix plus staticDelaySamples). Example: 3 channels gives 4 + 8 + 4 + 4 + 24 = 44
            // bytes.
            get =>
                    4 /* struct size */ +
                    8 /* hdr size */ +
                    4 /* maxDelaySamples size */ +
                    4 + (this.channelAttrs.Count * 8);
        }

        /// <summary>
        /// Gets a value indicating whether is constant size.
        /// </summary>
        public bool SizeIsConstant
        {
            // Size depends on the number of channel entries, so it cannot be treated as fixed.
            get => false;
        }

        /// <summary>
        /// Gets the type of the value.
        /// </summary>
        /// <returns></returns>
        public Type ValueType() { return typeof(Configuration); }

        /// <summary>
        /// Gets the as value.
        /// </summary>
        /// <returns></returns>
        public object AsValue() { return this; }

        /// <summary>
        /// Execute UnpackWireBytes.
        /// </summary>
        /// <param name="__wireBytes"></param>
        /// <returns></returns>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            // Reads from offset 0 and allows the whole array as the limit, so trailing bytes after
            // the struct are ignored.
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Execute UnpackWireBytes.
        /// </summary>
        /// <param name="__wireBytes"></param>
        /// <param name="__index"></param>
        /// <param name="__indexLimit"></param>
        /// <returns></returns>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            // Reading advances a local cursor; the caller's index moves only on success, and then
            // by the declared size, not by the bytes actually consumed.
            int __currentIndex = __index;
            int __structSize = 0;

            // Upack size of whole struct
            bool __result = __currentIndex + 4 <= __indexLimit; // test if there are enough bytes in buffer
            if (__result)
            {
                // The big-endian size prefix is read as a signed int, so a first byte of 0x80 or
                // above gives a negative size, which the check below rejects.
                __structSize = __wireBytes[__currentIndex] << 24 |
                               __wireBytes[__currentIndex + 1] << 16 |
                               __wireBytes[__currentIndex + 2] << 8 |
                               __wireBytes[__currentIndex + 3];
                __currentIndex += 4;

                // If there's something wrong, don't bother reading the message.
                if (__structSize <= 4 || __index + __structSize > __indexLimit)
                {
                    __result = false;
                }
                else
                {
                    // Unpack struct member 'hdr'
                    __indexLimit = __index + __structSize;
                    // A struct that ends right after the prefix is accepted, and every member
                    // keeps its earlier value.
                    if (__currentIndex == __indexLimit)
                    {
                        __result = true;
                    }
                    else if (!this.hdr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        __result = false;
                    }
                    // Unpack struct member 'maxDelaySamples'
                    else if (__currentIndex + 4 > __indexLimit)
                    {
                        // A struct that ends exactly at a member boundary is accepted, leaving the
                        // remaining members unchanged; a partial member is rejected.
                        __result = __currentIndex == __indexLimit;
                    }
                    else
                    {
                        this.maxDelaySamples = (uint)(__wireBytes[__currentIndex] << 24 |  __wireBytes[__currentIndex + 1] << 16 | 
                                                      __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]);
                        __currentIndex += 4;
                        if (__currentIndex == __indexLimit)
                        {
                            __result = true;
                        }
                        else if (!this.__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, this.channelAttrs))
                        {
                            __result = false;
                        }

                    }
                }
            }
            
            if (__result) // success
            {
                // Bytes left over inside the declared size after the last member are skipped.
                __index = __index + __structSize;
            }
            return __result;
        }

        /// <summary>
        /// Execute PackWireBytes.
        /// </summary>
        /// <returns></returns>
        public byte[] PackWireBytes()
        {
            // The buffer is sized from the current channel count, so the list must not change
            // between sizing and packing.
            int __structSize = this.WireByteSize;
            byte[] __destination = new byte[__structSize];
            int __index = 0;
            this.PackWireBytes(__destination, ref __index, __structSize);
            return __destination;
        }

        /// <summary>
        /// Execute PackWireBytes.
        /// </summary>
        /// <param name="__destination"></param>
        /// <param name="__index"></param>
        public void PackWireBytes(byte[] __destination, ref int __index) 
        {
            // The destination must have WireByteSize bytes free from the index; nothing here
            // checks its length.
            this.PackWireBytes(__destination, ref __index, this.WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // Struct size
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;

            // Pack struct member 'hdr'
            this.hdr.PackWireBytes(__destination, ref __index);
            // Pack struct member 'maxDelaySamples'
            __destination[__index++] = (byte)(this.maxDelaySamples >> 24);
            __destination[__index++] = (byte)(this.maxDelaySamples >> 16);
            __destination[__index++] = (byte)(this.maxDelaySamples >> 8);
            __destination[__index++] = (byte)this.maxDelaySamples;
            // Pack struct member 'channelAttrs'
            this.__PackHelper1(this.channelAttrs, __destination, ref __index);
        }

        /// <summary>
        /// Execute ToJson.
        /// </summary>
        /// <returns></returns>
        public JsonNode ToJson()
        {
            JsonObject __jsonObj = new JsonObject
                {
                    // Add entry for member 'maxDelaySamples'
                    { "maxDelaySamples", JsonValue.Create(this.maxDelaySamples)},
                    // Add entry for member 'channelAttrs'
                    { "channelAttrs", __ToJsonHelper1(this.channelAttrs) },
                };

            return __jsonObj;
        }


        /// <summary>
        /// Set the data from the JSON
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            // Set data for field 'maxDelaySamples'
            this.maxDelaySamples = (uint)jvalue["maxDelaySamples"];
            // Set data for field 'channelAttrs'
            __FromJsonHelper1(jvalue["channelAttrs"], this.channelAttrs);
        }

        private JsonNode __ToJsonHelper1(List<PerChannelAttrs> __member)
        {
            JsonArray __jsonArray = new JsonArray();
            foreach (var __arrayVal in __member)
            {
                __jsonArray.Add(__arrayVal.ToJson());
            }
            return __jsonArray;
        }

        private void __FromJsonHelper1(JsonNode jvalue, List<PerChannelAttrs> __l)
        {
            // A missing "channelAttrs" key or a value that is not an array makes this cast throw.
            foreach (var __valEntry in (JsonArray)jvalue)
            {
                var __val = new PerChannelAttrs();
                __val.FromJson(__valEntry);
                __l.Add(__val);
            }
        }

        /// <summary>
        /// Checks if the value of the object is equal to another object's value.
        /// </summary>
        /// <param name="__otherObj"></param>
        /// <returns></returns>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj != null)
            {
                 // An object of another marshaling type throws InvalidCastException here instead
                 // of returning false.
                 Configuration __other = (Configuration)__otherObj;
                if (!this.hdr.ValueEquals(__other.hdr))
                {
                    return false;
                }
                if (this.maxDelaySamples != __other.maxDelaySamples)
                {
                    return false;
                }
                // Channel lists are equal only when they have the same length and each entry
                // matches in order.
                if (!this.__CompareHelper1(this.channelAttrs, __other.channelAttrs))
                {
                    return false;
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<PerChannelAttrs> __sequenceList)
        {
            bool __result = true;
            if (__currentIndex + 4  <= __indexLimit)
            {
                // get the sequence length from the first 32bits
                uint __sequenceLength = (uint)(__wireBytes[__currentIndex] << 24 | 
                                               __wireBytes[__currentIndex + 1] << 16 |
                                               __wireBytes[__currentIndex + 2] << 8 |
                                               __wireBytes[__currentIndex + 3]);
                __currentIndex = __currentIndex + 4;
                // The count comes from the wire as uint, so a large value is limited only by the
                // bytes available; each entry needs its own size prefix inside the limit.
                for (int __sequenceIndex = 0; __sequenceIndex < __sequenceLength; __sequenceIndex += 1)
                {
                    PerChannelAttrs __value = new PerChannelAttrs();
                    // Running out of bytes before the declared count is reached is a failure,
                    // unlike the optional trailing members of the outer struct.
                    if (__currentIndex == __indexLimit)
                    {
                        return false;
                    }
                    else if (!__value.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        return false;
                    }
                    // On failure, entries added before the failing one stay in the list.
                    __sequenceList.Add(__value);
                }
                return __result;
            }
            return false;
        }

        private void __PackHelper1(List<PerChannelAttrs> __member, byte[] __destination, ref int __index)
        {
            // Pack the size of the sequence first
            int __sequenceLength = __member.Count;
            __destination[__index++] = (byte)(__sequenceLength >> 24);
            __destination[__index++] = (byte)(__sequenceLength >> 16);
            __destination[__index++] = (byte)(__sequenceLength >> 8);
            __destination[__index++] = (byte)__sequenceLength;
            // Pack the values
            foreach (var __value in __member)
            {
                __value.PackWireBytes(__destination, ref __index);
            }
        }

        private bool __CompareHelper1(IEnumerable<PerChannelAttrs> __item1, IEnumerable<PerChannelAttrs> __item2)
        {
            using IEnumerator<PerChannelAttrs> __enumerator1 = __item1.GetEnumerator();
            using IEnumerator<PerChannelAttrs> __enumerator2 = __item2.GetEnumerator();
            while (__enumerator1.MoveNext())
            {
                // Check if there's one extra entry and return false if so
                if (!__enumerator2.MoveNext())
                    return false;

                if (!__enumerator1.Current.ValueEquals(__enumerator2.Current))
                    return false;
            }
            // If the second sequence still has entries, it is longer, so the sequences are not
            // equal.
            return !__enumerator2.MoveNext();
        }
    }
    
    /// <summary>
    /// Per-channel attributes for Dynamic EQ + Delay operation.
    /// </summary>
    public sealed class PerChannelAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Each channel entry is 8 bytes on the wire: a 4-byte size prefix followed by this
        /// big-endian value.
        /// </summary>
        private uint staticDelaySamples;

        /// <summary>
        /// Parameterless constructor.
        /// </summary>
        public PerChannelAttrs()
        {
            this.staticDelaySamples = 0;
        }

        /// <summary>
        /// Gets or sets the staticDelaySamples value.
        /// </summary>
        public uint StaticDelaySamples
        {
            get => this.staticDelaySamples;
            set => this.staticDelaySamples = value;
        }

        /// <summary>
        /// Gets the size of the byte value.
        /// </summary>
        public int WireByteSize
        {
            get =>
                    4 /* struct size */ +
                    4 /* staticDelaySamples size */;
        }

        /// <summary>
        /// Gets a value indicating whether is constant size.
        /// </summary>
        public bool SizeIsConstant
        {
            get => true;
        }

        /// <summary>
        /// Gets the type of the value.
        /// </summary>
        /// <returns></returns>
        public Type ValueType() { return typeof(PerChannelAttrs); }

        /// <summary>
        /// Gets the as value.
        /// </summary>
        /// <returns></returns>
        public object AsValue() { return this; }

        /// <summary>
        /// Execute UnpackWireBytes.
        /// </summary>
        /// <param name="__wireBytes"></param>
        /// <returns></returns>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Execute UnpackWireBytes.
        /// </summary>
        /// <param name="__wireBytes"></param>
        /// <param name="__index"></param>
        /// <param name="__indexLimit"></param>
        /// <returns></returns>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;

            // Upack size of whole struct
            bool __result = __currentIndex + 4 <= __indexLimit; // test if there are enough bytes in buffer
            if (__result)
            {
                __structSize = __wireBytes[__currentIndex] << 24 |
                               __wireBytes[__currentIndex + 1] << 16 |
                               __wireBytes[__currentIndex + 2] << 8 |
                               __wireBytes[__currentIndex + 3];
                __currentIndex += 4;

                // If there's something wrong, don't bother reading the message.
                if (__structSize <= 4 || __index + __structSize > __indexLimit)
                {
                    __result = false;
                }
                else
                {
                    // Unpack struct member 'staticDelaySamples'
                    __indexLimit = __index + __structSize;
                    // Entries declaring a size of 5 to 7 bytes are accepted without setting the
                    // delay; a size over 8 leaves extra bytes that are skipped.
                    if (__currentIndex + 4 > __indexLimit)
                    {
                        __result = __currentIndex == __indexLimit;
                    }
                    else
                    {
                        this.staticDelaySamples = (uint)(__wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex + 1] << 16 |
                                                       __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]);
                        __currentIndex += 4;
                    }
                }
            }
            
            if (__result) // success
            {
                __index = __index + __structSize;
            }
            return __result;
        }

        /// <summary>
        /// Execute PackWireBytes.
        /// </summary>
        /// <returns></returns>
        public byte[] PackWireBytes()
        {
            int __structSize = this.WireByteSize;
            byte[] __destination = new byte[__structSize];
            int __index = 0;
            this.PackWireBytes(__destination, ref __index, __structSize);
            return __destination;
        }

        /// <summary>
        /// Execute PackWireBytes.
        /// </summary>
        /// <param name="__destination"></param>
        /// <param name="__index"></param>
        public void PackWireBytes(byte[] __destination, ref int __index) 
        {
            this.PackWireBytes(__destination, ref __index, this.WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // Struct size
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;

            // Pack struct member 'staticDelaySamples'
            __destination[__index++] = (byte)(this.staticDelaySamples >> 24);
            __destination[__index++] = (byte)(this.staticDelaySamples >> 16);
            __destination[__index++] = (byte)(this.staticDelaySamples >> 8);
            __destination[__index++] = (byte)this.staticDelaySamples;
        }

        /// <summary>
        /// Execute ToJson.
        /// </summary>
        /// <returns></returns>
        public JsonNode ToJson()
        {
            JsonObject __jsonObj = new JsonObject
                {
                    // Add entry for member 'staticDelaySamples'
                    { "staticDelaySamples", JsonValue.Create(this.staticDelaySamples)},
                };

            return __jsonObj;
        }


        /// <summary>
        /// Set the data from the JSON
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            // Set data for field 'staticDelaySamples'
            this.staticDelaySamples = (uint)jvalue["staticDelaySamples"];
        }

        /// <summary>
        /// Checks if the value of the object is equal to another object's value.
        /// </summary>
        /// <param name="__otherObj"></param>
        /// <returns></returns>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj != null)
            {
                 PerChannelAttrs __other = (PerChannelAttrs)__otherObj;
                if (this.staticDelaySamples != __other.staticDelaySamples)
                {
                    return false;
                }
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
