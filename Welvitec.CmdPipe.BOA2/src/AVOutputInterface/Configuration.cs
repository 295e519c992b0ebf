/*
 * Converts an output configuration, a ConfigHeader, an AudioPortType and a list of per-channel
 * entries, between an object, a big-endian length-prefixed byte layout and JSON. The byte layout
 * is a 4-byte total size, the header, a 4-byte port type, a 4-byte count, then each
 * PerAVChannelAttrs packed in order. Unpacking reads that same order and accepts a struct that
 * ends after the prefix, after the header or after the port type. The JSON form holds only
 * portType and channelAttrs, so the header is neither written nor read there.
 */
using Welvitec.CmdPipe.BOA2.AVBlockCommon;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.AVOutputInterface
{
    public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Exposed through Hdr and decoded into in place, never replaced by another instance.
        /// </summary>
        private readonly ConfigHeader hdr;

        /// <summary>
        /// Starts as INVALID_AUDIOPORTTYPE and keeps that value when a decoded struct ends before
        /// the port type field.
        /// </summary>
        private AudioPortType portType;

        private readonly List<PerAVChannelAttrs> channelAttrs;

        public Configuration()
        {
            hdr = new ConfigHeader();
            portType = AudioPortType.INVALID_AUDIOPORTTYPE;
            channelAttrs = new List<PerAVChannelAttrs>();
        }

        public ConfigHeader Hdr { get { return hdr; } }

        public AudioPortType PortType { get { return portType; } set { portType = value; } }

        public List<PerAVChannelAttrs> ChannelAttrs { get { return channelAttrs; } }

        // Marshal.ObjectInterface //

        public int WireByteSize { get { return 16 + __MemberSizeHelper1(channelAttrs); } }
        public bool SizeIsConstant { get { return false; } }
        public Type ValueType() { return typeof(Configuration); }
        public object AsValue() { return this; }

        public bool UnpackWireBytes(byte[] __wireBytes) { int __index = 0; return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length); }

        /// <summary>
        /// On success __index moves by the declared size; on failure it is unchanged, though
        /// portType and channelAttrs may already be changed.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            Int32 __structSize = 0;
            bool __ok = (__currentIndex + 4 <= __indexLimit);
            if (__ok)
            {
                __structSize = (Int32)((((uint)__wireBytes[__currentIndex]) << 24) | (((uint)__wireBytes[__currentIndex + 1]) << 16) | (((uint)__wireBytes[__currentIndex + 2]) << 8) | (((uint)__wireBytes[__currentIndex + 3])));
                __currentIndex += 4;
                // Rejects sizes of 4 or less, negative sizes from a set top bit, and sizes running
                // past the limit; after this check, every read is bounded by this struct's own
                // end.
                if (__structSize <= 4 || __index + __structSize > __indexLimit)
                {
                    __ok = false;
                }
                else
                {
                    __indexLimit = __index + __structSize;
                    // A struct holding only the size prefix succeeds and leaves every field as it
                    // was.
                    if (__currentIndex == __indexLimit)
                    {
                        __ok = true;
                    }
                    else if (!hdr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
        __ok = false;
    }
    else if (__currentIndex + 4 > __indexLimit)
                    {
                        // With fewer than 4 bytes after the header, this is valid only at the
                        // exact end, leaving portType and the list unchanged.
                        __ok = (__currentIndex == __indexLimit);
                    }
                    else
                    {
                        // The raw 32-bit value is cast to the enum without checking that it names
                        // a defined member.
                        portType = (AudioPortType)((((uint)__wireBytes[__currentIndex]) << 24) | (((uint)__wireBytes[__currentIndex + 1]) << 16) | (((uint)__wireBytes[__currentIndex + 2]) << 8) | (((uint)__wireBytes[__currentIndex + 3])));
                        __currentIndex += 4;
                        // Ending after the port type is valid; otherwise the rest must be a count
                        // and entries, which are appended to channelAttrs.
                        if (__currentIndex == __indexLimit)
                        {
                            __ok = true;
                        }
                        else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, channelAttrs))
                        {
        __ok = false;
    }
                    }
                }
            }
            if (__ok)
            {
                // Skipping by the declared size passes over trailing bytes that are not read.
                __index += __structSize;
            }
            return __ok;
        }

        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            byte[] __wireBytes = new byte[__structSize];
            int __index = 0;
            PackWireBytes(__wireBytes, ref __index, __structSize);
            return __wireBytes;
        }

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
            hdr.PackWireBytes(__destination, ref __index);
            __destination[__index++] = (byte)(((UInt32)portType) >> 24);
            __destination[__index++] = (byte)(((UInt32)portType) >> 16);
            __destination[__index++] = (byte)(((UInt32)portType) >> 8);
            __destination[__index++] = (byte)(((UInt32)portType));
            __PackHelper1(channelAttrs, __destination, ref __index);
        }

        // Marshal.JsonObjectInterface //

        public JsonNode ToJson()
        {
            // portType is stored by enum name rather than by number.
            return new JsonObject
            {
                { "portType", portType.ToString() },
                { "channelAttrs", __ToJsonHelper1(channelAttrs) }
            };
        }

        public void FromJson(JsonNode jvalue)
        {
            // Enum.Parse takes a member name or a numeric string and throws for text that is
            // neither; channelAttrs is then appended to without being cleared.
            portType = (AudioPortType)System.Enum.Parse(typeof(AudioPortType), jvalue["portType"].ToString());
            __FromJsonHelper1(jvalue["channelAttrs"], channelAttrs);
        }

        private JsonNode __ToJsonHelper1(List<PerAVChannelAttrs> __member)
        {
            JsonArray __json = new JsonArray();
            foreach (var __item in __member)
            {
                __json.Add(__item.ToJson());
            }
            return __json;
        }

        private void __FromJsonHelper1(JsonNode jvalue, List<PerAVChannelAttrs> __l)
        {
            var __values = (JsonArray)jvalue;
            foreach (var __value in __values)
            {
                PerAVChannelAttrs __item = new PerAVChannelAttrs();
                __item.FromJson(__value);
                __l.Add(__item);
            }
        }

        // Marshal.ObjectInterface //

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            Configuration __other = (Configuration)__otherObj;
            if (!hdr.ValueEquals(__other.hdr))
            {
                return false;
            }
            if (portType != __other.portType)
            {
                return false;
            }
            if (!__CompareHelper1(channelAttrs, __other.channelAttrs))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Starts at 4 for the count field and adds each entry's own WireByteSize, so an empty list
        /// contributes 4.
        /// </summary>
        private int __MemberSizeHelper1(List<PerAVChannelAttrs> __member)
        {
            int __sum = 4;
            foreach (var __item in __member)
            {
                __sum += __item.WireByteSize;
            }
            return __sum;
        }

        /// <summary>
        /// Reads the count, then the entries: reaching the struct end early stops with true, a
        /// failing entry stops with false, and fewer than 4 bytes for the count gives false.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<PerAVChannelAttrs> __sequenceList)
        {
            bool __isDone = true;
            if (__currentIndex + 4 <= __indexLimit)
            {
                uint __count = (((uint)__wireBytes[__currentIndex]) << 24) | (((uint)__wireBytes[__currentIndex + 1]) << 16) | (((uint)__wireBytes[__currentIndex + 2]) << 8) | ((uint)__wireBytes[__currentIndex + 3]);
                __currentIndex += 4;
                for (int __it = 0; __it < __count; ++__it)
                {
                    PerAVChannelAttrs __value = new PerAVChannelAttrs();
                    // A count of 5 with only 2 entries present adds those 2 and returns true.
                    if (__currentIndex == __indexLimit)
                    {
                        __isDone = true;
                        break;
                    }
                    if (!__value.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        __isDone = false;
                        break;
                    }
                    __sequenceList.Add(__value);
                }
                return __isDone;
            }
            return false;
        }

        private void __PackHelper1(List<PerAVChannelAttrs> __member, byte[] __destination, ref int __index)
        {
            int __count = __member.Count;
            __destination[__index++] = (byte)(__count >> 24);
            __destination[__index++] = (byte)(__count >> 16);
            __destination[__index++] = (byte)(__count >> 8);
            __destination[__index++] = (byte)(__count);
            foreach (var __item in __member)
            {
                __item.PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>
        /// Order-sensitive comparison; lists of different lengths are unequal.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<PerAVChannelAttrs> __item1, IEnumerable<PerAVChannelAttrs> __item2)
        {
            using var __enum1 = __item1.GetEnumerator();
            using var __enum2 = __item2.GetEnumerator();
            while (__enum1.MoveNext())
            {
                if (!__enum2.MoveNext())
                {
                    return false;
                }
                if (!__enum1.Current.ValueEquals(__enum2.Current))
                {
                    return false;
                }
            }
            return !__enum2.MoveNext();
        }
    }
}
