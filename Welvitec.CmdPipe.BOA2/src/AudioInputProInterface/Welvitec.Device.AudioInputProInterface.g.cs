using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.AudioInputProInterface
{
    public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        public Configuration()
        {
            hdr = new Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader();
            channelAttrs = new List<PerChannelAttrs>();
        }

        public Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader Hdr
        {
            get => hdr;
        }


        public List<PerChannelAttrs> ChannelAttrs
        {
            get => channelAttrs;
        }

        // Methods and Properties
        public int WireByteSize
        {
            get => 12 +
                (4 + channelAttrs.Count * 24)
                ;
        }

        public bool SizeIsConstant
        {
            get => false;
        }


        public Type ValueType()
        {
            return typeof(Configuration);
        }

        public object AsValue()
        {
            return this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;

            int __clsLen = 0;
            bool __result = (__currentIndex + 4 <= __indexLimit);
            if (__result)
            {
                __clsLen = (__wireBytes[__currentIndex]<<24)+(__wireBytes[__currentIndex+1]<<16) +
                    (__wireBytes[__currentIndex+2]<<8)+(__wireBytes[__currentIndex+3]);
                __currentIndex += 4;

                if (__clsLen <= 4 || __index + __clsLen > __indexLimit)
                {
                    __result = false;
                }
                else
                {
                    // adjust indexLimit to the end of the sequence
                    __indexLimit = __index + __clsLen;
                    if (__currentIndex == __indexLimit)
                    {
                        __result = true;
                    }
                    else if (!hdr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        __result = false;
                    }
                    else if (__currentIndex == __indexLimit)
                    {
                        __result = true;
                    }
                    else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, channelAttrs))
                    {
                        __result = false;
                    }
                }
            }

            if (__result)
            {
                __index = __index + __clsLen;
            }
            return __result;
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
            __destination[__index++] = (byte)(__structSize);
            hdr.PackWireBytes(__destination, ref __index);
            __PackHelper1(channelAttrs, __destination, ref __index);
        }

        // JSON Functions
        public JsonNode ToJson()
        {
            return new JsonObject {
                {"channelAttrs", __ToJsonHelper1(channelAttrs)},
            };
        }

        public void FromJson(JsonNode jvalue)
        {
            __FromJsonHelper1(jvalue["channelAttrs"], channelAttrs);
        }

        private JsonNode __ToJsonHelper1(List<PerChannelAttrs> __member)
        {
            JsonArray __jArray = new JsonArray();
            foreach (PerChannelAttrs __item in __member)
            {
                __jArray.Add(__item.ToJson());
            }
            return __jArray;
        }

        private void __FromJsonHelper1(JsonNode jvalue, List<PerChannelAttrs> __l)
        {
            foreach (JsonNode __to in (JsonArray)jvalue)
            {
                var __item = new PerChannelAttrs();
                __item.FromJson(__to);
                __l.Add(__item);
            }
        }

        // Field Comparision
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            var __other = (Configuration)__otherObj;
            if (!hdr.ValueEquals(__other.hdr))
            {
                return false;
            }
            if (!__CompareHelper1(channelAttrs, __other.channelAttrs))
            {
                return false;
            }
            return true;
        }

        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<PerChannelAttrs> __sequenceList)
        {
            bool __result = true;

            if (__currentIndex + 4 <= __indexLimit)
            {
                UInt32 __sequenceLen = (UInt32)(
                    (UInt32)__wireBytes[__currentIndex] << 24 |
                    (UInt32)__wireBytes[__currentIndex + 1] << 16 |
                    (UInt32)__wireBytes[__currentIndex + 2] << 8 |
                    (UInt32)__wireBytes[__currentIndex + 3]);
                __currentIndex += 4;
                for (; __sequenceLen > 0; __sequenceLen--)
                {
                    PerChannelAttrs __item = new PerChannelAttrs();
                    if (__currentIndex == __indexLimit)
                    {
                        return false;
                    }
                    if (!__item.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        return false;
                    }
                    __sequenceList.Add(__item);
                }
                return __result;
            }
            return false;
        }

        private void __PackHelper1(List<PerChannelAttrs> __member, byte[] __destination, ref int __index)
        {
            var __len = (Int32)__member.Count;
            __destination[__index++] = (byte)((__len >> 24) & 0xFF);
            __destination[__index++] = (byte)((__len >> 16) & 0xFF);
            __destination[__index++] = (byte)((__len >> 8) & 0xFF);
            __destination[__index++] = (byte)((__len >> 0) & 0xFF);
            foreach (PerChannelAttrs __item in __member)
            {
                    __item.PackWireBytes(__destination, ref __index);
            }
        }

        private bool __CompareHelper1(IEnumerable<PerChannelAttrs> __item1, IEnumerable<PerChannelAttrs> __item2)
        {
            using (var __en1 = __item1.GetEnumerator())
            using (var __en2 = __item2.GetEnumerator())
            {
                while (__en1.MoveNext())
                {
                    if (!__en2.MoveNext())
                    {
                        return false;
                    }
                    if (!__en1.Current.ValueEquals(__en2.Current))
                    {
                        return false;
                    }
                }
                if (__en2.MoveNext())
                {
                    return false;
                }
            }
            return true;
        }

        private readonly Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader hdr;
        private readonly List<PerChannelAttrs> channelAttrs;

    } // Configuration


}
