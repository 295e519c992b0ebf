using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.AudioMeterInterface
{
    public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        public Configuration()
        {
            hdr = new Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader();
            type = MeterType.INVALID_METERTYPE;
            channelAttrs = new List<PerChannelAttrs>();
        }

        public Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader Hdr
        {
            get => hdr;
        }


        public MeterType Type
        {
            get => type;
            set => type = value;
        }


        public List<PerChannelAttrs> ChannelAttrs
        {
            get => channelAttrs;
        }

        // Methods and Properties
        public int WireByteSize
        {
            get => 16 +
                __MemberSizeHelper1(channelAttrs)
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
                    else if (__currentIndex + 4 > __indexLimit)
                    {
                        __result = __currentIndex == __indexLimit;
                    }
                    else
                    {
                        type = (MeterType)((__wireBytes[__currentIndex]<<24)+(__wireBytes[__currentIndex+1]<<16) +
                            (__wireBytes[__currentIndex+2]<<8)+(__wireBytes[__currentIndex+3]));
                        __currentIndex += 4;
                        if (__currentIndex == __indexLimit)
                        {
                            __result = true;
                        }
                        else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, channelAttrs))
                        {
                            __result = false;
                        }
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
            __destination[__index++] = (byte)(((Int32)type >> 24) & 0xFF);
            __destination[__index++] = (byte)(((Int32)type >> 16) & 0xFF);
            __destination[__index++] = (byte)(((Int32)type >> 8) & 0xFF);
            __destination[__index++] = (byte)(((Int32)type >> 0) & 0xFF);
            __PackHelper1(channelAttrs, __destination, ref __index);
        }

        // JSON Functions
        public JsonNode ToJson()
        {
            return new JsonObject {
                {"type", type.ToString()},
                {"channelAttrs", __ToJsonHelper1(channelAttrs)},
            };
        }

        public void FromJson(JsonNode jvalue)
        {
            type = (MeterType)Enum.Parse(typeof(MeterType), jvalue["type"].ToString());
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
            if (type != __other.type) {
                return false;
            }
            if (!__CompareHelper1(channelAttrs, __other.channelAttrs))
            {
                return false;
            }
            return true;
        }

        private int __MemberSizeHelper1(List<PerChannelAttrs> __member)
        {
            int wireByteSize = 4;
            foreach (PerChannelAttrs __item in __member)
            {
                wireByteSize += __item.WireByteSize;
            }
            return wireByteSize;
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
        private MeterType type;
        private readonly List<PerChannelAttrs> channelAttrs;

    } // Configuration


    public sealed class PerChannelAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        public PerChannelAttrs()
        {
            holdTime = (float)(0);
            holdEnabled = false;
            indefiniteHold = false;
            label = "";
        }

        public float HoldTime
        {
            get => holdTime;
            set => holdTime = value;
        }


        public bool HoldEnabled
        {
            get => holdEnabled;
            set => holdEnabled = value;
        }


        public bool IndefiniteHold
        {
            get => indefiniteHold;
            set => indefiniteHold = value;
        }


        public string Label
        {
            get => label;
            set => label = value;
        }

        // Methods and Properties
        public int WireByteSize
        {
            get => 16 +
                (System.Text.Encoding.UTF8.GetBytes(label).Length + 5)
                ;
        }

        public bool SizeIsConstant
        {
            get => false;
        }


        public Type ValueType()
        {
            return typeof(PerChannelAttrs);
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
                    if (__currentIndex + 4 > __indexLimit)
                    {
                        __result = __currentIndex == __indexLimit;
                    }
                    else
                    {
                        {
                            byte[] __chars = new byte[4];
                            __chars[0] = __wireBytes[__currentIndex+3];
                            __chars[1] = __wireBytes[__currentIndex+2];
                            __chars[2] = __wireBytes[__currentIndex+1];
                            __chars[3] = __wireBytes[__currentIndex];
                            holdTime = BitConverter.ToSingle(__chars, 0);
                        }
                        __currentIndex += 4;
                        if (__currentIndex + 4 > __indexLimit)
                        {
                            __result = __currentIndex == __indexLimit;
                        }
                        else
                        {
                            holdEnabled = (__wireBytes[__currentIndex] | __wireBytes[__currentIndex+1] | __wireBytes[__currentIndex+2] |
                                __wireBytes[__currentIndex+3]) != 0;
                            __currentIndex += 4;
                            if (__currentIndex + 4 > __indexLimit)
                            {
                                __result = __currentIndex == __indexLimit;
                            }
                            else
                            {
                                indefiniteHold = (__wireBytes[__currentIndex] | __wireBytes[__currentIndex+1] | __wireBytes[__currentIndex+2] |
                                    __wireBytes[__currentIndex+3]) != 0;
                                __currentIndex += 4;
                                if (__currentIndex + 4 > __indexLimit)
                                {
                                    __result = __currentIndex == __indexLimit;
                                }
                                else
                                {
                                    UInt32 __strLen = (UInt32)(
                                        (UInt32)__wireBytes[__currentIndex] << 24 |
                                        (UInt32)__wireBytes[__currentIndex+1] << 16 |
                                        (UInt32)__wireBytes[__currentIndex+2] << 8 |
                                        (UInt32)__wireBytes[__currentIndex+3]);
                                    __currentIndex += 4;
                                    if (__currentIndex + (long)__strLen > __indexLimit)
                                    {
                                        __result = false;
                                    }
                                    else
                                    {
                                        if (__strLen > 1)
                                        {
                                            label = System.Text.Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)__strLen - 1);
                                        }
                                        else
                                        {
                                            label = "";
                                        }
                                        __currentIndex += (int)__strLen;
                                    }
                                }
                            }
                        }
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
            {
                byte[] __chars = BitConverter.GetBytes(holdTime);
                __destination[__index++] = __chars[3];
                __destination[__index++] = __chars[2];
                __destination[__index++] = __chars[1];
                __destination[__index++] = __chars[0];
            }
            __destination[__index++] = (byte)(0);
            __destination[__index++] = (byte)(0);
            __destination[__index++] = (byte)(0);
            __destination[__index++] = (byte)((holdEnabled ? 1 : 0) & 0xFF);
            __destination[__index++] = (byte)(0);
            __destination[__index++] = (byte)(0);
            __destination[__index++] = (byte)(0);
            __destination[__index++] = (byte)((indefiniteHold ? 1 : 0) & 0xFF);
            {

                var __strBytes = System.Text.Encoding.UTF8.GetBytes(label);

                __destination[__index++] = (byte)(((Int32)(__strBytes.Length + 1) >> 24) & 0xFF);
                __destination[__index++] = (byte)(((Int32)(__strBytes.Length + 1) >> 16) & 0xFF);
                __destination[__index++] = (byte)(((Int32)(__strBytes.Length + 1) >> 8) & 0xFF);
                __destination[__index++] = (byte)(((Int32)(__strBytes.Length + 1) >> 0) & 0xFF);
                __strBytes.CopyTo(__destination, __index);
                __index += __strBytes.Length;
                __destination[__index++] = 0;
            }
        }

        // JSON Functions
        public JsonNode ToJson()
        {
            return new JsonObject {
                {"holdTime", holdTime},
                {"holdEnabled", holdEnabled},
                {"indefiniteHold", indefiniteHold},
                {"label", label},
            };
        }

        public void FromJson(JsonNode jvalue)
        {
            holdTime = (float)jvalue["holdTime"];
            holdEnabled = (bool)jvalue["holdEnabled"];
            indefiniteHold = (bool)jvalue["indefiniteHold"];
            label = (string)jvalue["label"];
        }


        // Field Comparision
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            var __other = (PerChannelAttrs)__otherObj;
            if (holdTime != __other.holdTime) {
                return false;
            }
            if (holdEnabled != __other.holdEnabled) {
                return false;
            }
            if (indefiniteHold != __other.indefiniteHold) {
                return false;
            }
            if (label != __other.label) {
                return false;
            }
            return true;
        }

        private float holdTime;
        private bool holdEnabled;
        private bool indefiniteHold;
        private string label;

    } // PerChannelAttrs
    public class AudioMeterBlock : Block
    {
        public override Welvitec.CmdPipe.BOA2.ClassCode.DSPBlockType BlockType { get; } = Welvitec.CmdPipe.BOA2.ClassCode.DSPBlockType.AUDIO_METER;
        public override Dictionary<int, AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation>()
        {
        { 32768, new AttributeInformation(32768,"k_config", typeof(Configuration), 0, true, true, false)},
        { 32769, new AttributeInformation(32769,"k_numChannels", typeof(UInt32Attribute), 0, true, false, false)},
        { 32770, new AttributeInformation(32770,"k_type", typeof(EnumAttribute<MeterType>), 0, true, true, false)},
        { 32771, new AttributeInformation(32771,"k_level", typeof(FloatAttribute), 1, true, false, true)},
        { 32772, new AttributeInformation(32772,"k_levels", typeof(ListAttribute<FloatAttribute>), 0, true, false, true)},
        { 32773, new AttributeInformation(32773,"k_holdTime", typeof(FloatAttribute), 1, true, true, false)},
        { 32774, new AttributeInformation(32774,"k_holdEnabled", typeof(BoolAttribute), 1, true, true, false)},
        { 32775, new AttributeInformation(32775,"k_indefiniteHold", typeof(BoolAttribute), 1, true, true, false)},
        { 32776, new AttributeInformation(32776,"k_label", typeof(StringAttribute), 1, true, true, false)},
        };

        public override Dictionary<int, ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation>()
        {
        };
    }
}
