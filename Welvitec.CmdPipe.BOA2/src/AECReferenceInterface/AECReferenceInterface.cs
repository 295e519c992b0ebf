/*
 * Packs and unpacks the per-channel record of an audio reference block, a single 32-bit value
 * after the 4-byte length prefix. It also lists the block's attribute ids with their names and
 * value types. Framing and early-end handling match the other length-prefixed records.
 */
#pragma warning disable format
using System;
using System.Buffers;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using System.Threading.Channels;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.ClassCode;
namespace Welvitec.CmdPipe.BOA2.AECReferenceInterface
{
    /// <summary>
    /// Per-channel record holding one 32-bit value, 8 bytes on the wire: the 4-byte length prefix,
    /// then the value, both big-endian.
    /// </summary>
    public sealed class PerChannelAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        public PerChannelAttrs()
        {
            unused = 0;
        }
        private uint unused;
        public uint Unused { get => unused; set => unused = value; }
        public int WireByteSize => 8;
        public bool SizeIsConstant => true;
        public Type ValueType() => typeof(PerChannelAttrs);
        public object AsValue() => this;
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            var __currentIndex = (int)0;
            return UnpackWireBytes(__wireBytes, ref __currentIndex, __wireBytes.Length);
        }
        /// <summary>
        /// The prefix counts itself and is rejected if it is 4 or less or runs past the limit. A
        /// record of exactly 4 bytes therefore fails, while one of 8 reads the value. On success
        /// __index moves by the declared size.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            var __currentIndex = __index;
            var __structSize = (int)0;
            var __result = __currentIndex + 4 <= __indexLimit;
            if (__result)
            {
                __structSize = (int)__wireBytes[__currentIndex] << 24 |
                               (int)__wireBytes[__currentIndex + 1] << 16 |
                               (int)__wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3];
                __currentIndex = __currentIndex + 4;
                if (__structSize <= 4 || __index + __structSize > __indexLimit)
                {
                    __result = false;
                }
                else
                {
                    __indexLimit = __index + __structSize;
                    // With fewer than 4 bytes left, the value keeps its current contents, and
                    // success needs the limit exactly reached.
                    if (__currentIndex + 4 > __indexLimit)
                    {
                        __result = __currentIndex == __indexLimit;
                    }
                    else
                    {
                        // Big-endian: the bytes 00 00 01 02 give 258.
                        unused = (uint)__wireBytes[__currentIndex] << 24 |
                                 (uint)__wireBytes[__currentIndex + 1] << 16 |
                                 (uint)__wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3];
                        __currentIndex = __currentIndex + 4;
                    }
                }
            }
            if (__result) __index = __index + __structSize;
            return __result;
        }
        public byte[] PackWireBytes()
        {
            var __packSize = WireByteSize;
            var __destination = new byte[__packSize];
            var __packIndex = (int)0;
            PackWireBytes(__destination, ref __packIndex, __packSize);
            return __destination;
        }
        public void PackWireBytes(byte[] __destination, ref int __index) => PackWireBytes(__destination, ref __index,
            WireByteSize);

        /// <summary>
        /// Mirrors UnpackWireBytes: a prefix of 8, then the value with its most significant byte
        /// first.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;
            __destination[__index++] = (byte)(unused >> 24);
            __destination[__index++] = (byte)(unused >> 16);
            __destination[__index++] = (byte)(unused >> 8);
            __destination[__index++] = (byte)unused;
        }

        public JsonNode ToJson() => new JsonObject{{"unused", unused}};
        public void FromJson(JsonNode jvalue) => unused = (uint)jvalue["unused"];
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) return false;
            var __cmpObj = (PerChannelAttrs)__otherObj;
            if (unused != __cmpObj.unused) return false;
            return true;
        }
    }

    /// <summary>
    /// Attribute table for the reference block. The constructor replaces the empty dictionary from
    /// the property initializer, and each key repeats its AttributeInformation id.
    /// </summary>
    public class AECReferenceBlock : Block
    {
        public AECReferenceBlock() => Attributes = new Dictionary<int, AttributeInformation>
        {
            {
                32768, /// <summary>
                       /// Configuration.
                       /// </summary>
                new AttributeInformation(32768,"k_config",typeof(Configuration),0,true,true)
            },
            {
                32769, /// <summary>
                       /// Number of audio output channels carried by this capsule's AudioOut connector which will have reference data.
                       /// </summary>
                new AttributeInformation(32769,"k_numChannels",typeof(UInt32Attribute),0,true,false)
            }
        };

        public override DSPBlockType BlockType { get; } = DSPBlockType.AEC_REF;
        public override Dictionary<int, AttributeInformation> Attributes { get; } = new();
        public override Dictionary<int, ServiceInformation> Services { get; } = new();
    }
}
