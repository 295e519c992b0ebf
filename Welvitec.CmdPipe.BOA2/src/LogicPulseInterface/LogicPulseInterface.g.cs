using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.Logic;

namespace Welvitec.CmdPipe.BOA2.LogicPulseInterface
{
   public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass, IBALogicConnectionConsumer
   {
      private readonly ConfigHeader hdr;

      private readonly List<PerChannelAttrs> channelAttrs;

      private readonly List<LogicSource> logicInputs;

      public Configuration()
      {
         hdr = new ConfigHeader();
         channelAttrs = new List<PerChannelAttrs>();
         logicInputs = new List<LogicSource>();
      }

      public ConfigHeader Hdr => hdr;

      public List<PerChannelAttrs> ChannelAttrs => channelAttrs;

      public List<LogicSource> LogicInputs => logicInputs;

      public int WireByteSize => 12 + __MemberSizeHelper1(channelAttrs) + __MemberSizeHelper2(logicInputs);

      public bool SizeIsConstant => false;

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
         int __localindex = __index;
         int __structSize = 0;

         bool success = (__localindex + 4 <= __indexLimit);
         if (success == true)
         {
            __structSize = ((((int)__wireBytes[__localindex]) << 24) |
                            (((int)__wireBytes[__localindex+1]) << 16) |
                            (((int)__wireBytes[__localindex+2]) << 8) |
                            __wireBytes[__localindex+3] );
            __localindex += 4;

            // Check that we can actually read __structSize bytes...
            if ( (__structSize <= 4) ||
                 (__index + __structSize > __indexLimit) )
            {
               success = false;
            }
            else
            {
               __indexLimit = __index + __structSize;

               // These should all be true, unless the end of the data has been reached.
               if (__localindex == __indexLimit)
               {
                  success = true;
               }
               else
               if ( !hdr.UnpackWireBytes(__wireBytes, ref __localindex, __indexLimit) )
               {
                  success = false;
               }
               else if (__localindex == __indexLimit)
               {
                  success = true;
               }
               else
               if ( !__UnpackHelper1(__wireBytes, ref __localindex, __indexLimit, channelAttrs) )
               {
                  success = false;
               }
               else if (__localindex == __indexLimit)
               {
                  success = true;
               }
               else
               if ( !__UnpackHelper2(__wireBytes, ref __localindex, __indexLimit, logicInputs) )
               {
                  success = false;
               }

            }
         }

         if (success == true)
         {
            __index += __structSize;
         }

         return success;
      }

      public byte[] PackWireBytes()
      {
         int __array_size = WireByteSize;
         byte[] __data = new byte[ __array_size ];
         int __index = 0;

         PackWireBytes(__data, ref __index, __array_size);

         return __data;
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
         __PackHelper2(logicInputs, __destination, ref __index);
      }

      public JsonNode ToJson()
      {
         return new JsonObject() {
            { "channelAttrs", __ToJsonHelper1(channelAttrs) },
            { "logicInputs", __ToJsonHelper2(logicInputs) },
         };
      }

      public void FromJson(JsonNode jvalue)
      {
         __FromJsonHelper1(jvalue["channelAttrs"], channelAttrs);
         __FromJsonHelper2(jvalue["logicInputs"], logicInputs);
      }

      private JsonNode __ToJsonHelper1( List<PerChannelAttrs> __member )
      {
         var __l1 = new JsonArray();

         foreach (var __obj2 in __member)
         {
            __l1.Add(__obj2.ToJson());
         }

         return __l1;
      }

      private JsonNode __ToJsonHelper2( List<LogicSource> __member )
      {
         var __l1 = new JsonArray();

         foreach (var __obj2 in __member)
         {
            __l1.Add(__obj2.ToJson());
         }

         return __l1;
      }

      private void __FromJsonHelper1( JsonNode jvalue, List<PerChannelAttrs> __l )
      {
         var jlist = (JsonArray)jvalue;

         foreach (var jitem in jlist)
         {
            var __obj = new PerChannelAttrs();

            (__obj as IBAJsonClass).FromJson(jitem);
            __l.Add(__obj);
         }
      }

      private void __FromJsonHelper2( JsonNode jvalue, List<LogicSource> __l )
      {
         var jlist = (JsonArray)jvalue;

         foreach (var jitem in jlist)
         {
            var __obj = new LogicSource();

            (__obj as IBAJsonClass).FromJson(jitem);
            __l.Add(__obj);
         }
      }

      public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
      {
         if (__otherObj == null)
         {
            return false;
         }

         Configuration otherObj = (Configuration) __otherObj;
         if (!(hdr.ValueEquals(otherObj.hdr)))
         {
            return false;
         }

         if (!(__CompareHelper1(channelAttrs, otherObj.channelAttrs)))
         {
            return false;
         }

         if (!(__CompareHelper2(logicInputs, otherObj.logicInputs)))
         {
            return false;
         }

         return true;
      }

      private int __MemberSizeHelper1(List<PerChannelAttrs> __member)
      {
         int size = 4;

         foreach (var item1 in __member)
         {
            size += item1.WireByteSize;
         }

         return size;
      }

      private int __MemberSizeHelper2(List<LogicSource> __member)
      {
         int size = 4;

         foreach (var item1 in __member)
         {
            size += item1.WireByteSize;
         }

         return size;
      }

      private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<PerChannelAttrs> __sequenceList)
      {
         if (__currentIndex + 4 > __indexLimit)
         {
            return false;
         }

         UInt32 __item1Count = ((((UInt32)__wireBytes[__currentIndex]) << 24) |
                               (((UInt32)__wireBytes[__currentIndex+1]) << 16) |
                               (((UInt32)__wireBytes[__currentIndex+2]) << 8) |
                               __wireBytes[__currentIndex+3] );
         __currentIndex += 4;

         for (int __item1Index = 0; __item1Index < __item1Count; __item1Index++)
         {
            var __item1 = new PerChannelAttrs();
            if (__currentIndex == __indexLimit)
            {
               return false;
            }
            if ( !__item1.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit) )
            {
               return false;
            }
            
            __sequenceList.Add(__item1);
         }

         return true;
      }

      private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<LogicSource> __sequenceList)
      {
         if (__currentIndex + 4 > __indexLimit)
         {
            return false;
         }

         UInt32 __item1Count = ((((UInt32)__wireBytes[__currentIndex]) << 24) |
                               (((UInt32)__wireBytes[__currentIndex+1]) << 16) |
                               (((UInt32)__wireBytes[__currentIndex+2]) << 8) |
                               __wireBytes[__currentIndex+3] );
         __currentIndex += 4;

         for (int __item1Index = 0; __item1Index < __item1Count; __item1Index++)
         {
            var __item1 = new LogicSource();
            if (__currentIndex == __indexLimit)
            {
               return false;
            }
            if ( !__item1.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit) )
            {
               return false;
            }
            
            __sequenceList.Add(__item1);
         }

         return true;
      }

      private void __PackHelper1(List<PerChannelAttrs> __member, byte[] __destination, ref int __index)
      {
         int __item1Count = __member.Count;
         __destination[__index++] = (byte)(__item1Count >> 24);
         __destination[__index++] = (byte)(__item1Count >> 16);
         __destination[__index++] = (byte)(__item1Count >> 8);
         __destination[__index++] = (byte)(__item1Count);

         foreach (var __item1 in __member)
         {
            __item1.PackWireBytes(__destination, ref __index);
         }
      }

      private void __PackHelper2(List<LogicSource> __member, byte[] __destination, ref int __index)
      {
         int __item1Count = __member.Count;
         __destination[__index++] = (byte)(__item1Count >> 24);
         __destination[__index++] = (byte)(__item1Count >> 16);
         __destination[__index++] = (byte)(__item1Count >> 8);
         __destination[__index++] = (byte)(__item1Count);

         foreach (var __item1 in __member)
         {
            __item1.PackWireBytes(__destination, ref __index);
         }
      }

      private bool __CompareHelper1(IEnumerable<PerChannelAttrs> __item1, IEnumerable<PerChannelAttrs> __item2)
      {
         using (var __enum1_item1 = __item1.GetEnumerator())
         using (var __enum2_item2 = __item2.GetEnumerator())
         {
            while (__enum1_item1.MoveNext())
            {
               if (!__enum2_item2.MoveNext())
               {
                  return false;
               }

               if (!__enum1_item1.Current.ValueEquals(__enum2_item2.Current))
               {
                  return false;
               }
            }

            if (__enum2_item2.MoveNext())
            {
               return false;
            }
         }

         return true;
      }

      private bool __CompareHelper2(IEnumerable<LogicSource> __item1, IEnumerable<LogicSource> __item2)
      {
         using (var __enum1_item1 = __item1.GetEnumerator())
         using (var __enum2_item2 = __item2.GetEnumerator())
         {
            while (__enum1_item1.MoveNext())
            {
               if (!__enum2_item2.MoveNext())
               {
                  return false;
               }

               if (!__enum1_item1.Current.ValueEquals(__enum2_item2.Current))
               {
                  return false;
               }
            }

            if (__enum2_item2.MoveNext())
            {
               return false;
            }
         }

         return true;
      }


   }

   public sealed class PerChannelAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
   {
      private string label;

      private uint durationOn;

      private uint durationOff;

      private uint pulseCount;

      private bool infinite;

      public PerChannelAttrs()
      {
         label = string.Empty;
         durationOn = 0;
         durationOff = 0;
         pulseCount = 0;
         infinite = false;
      }

      public string Label { get => label; set => label = value; }

      public uint DurationOn { get => durationOn; set => durationOn = value; }

      public uint DurationOff { get => durationOff; set => durationOff = value; }

      public uint PulseCount { get => pulseCount; set => pulseCount = value; }

      public bool Infinite { get => infinite; set => infinite = value; }

      public int WireByteSize => 20 + (System.Text.Encoding.UTF8.GetBytes(this.Label).Length + 5);

      public bool SizeIsConstant => false;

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
         int __localindex = __index;
         int __structSize = 0;

         bool success = (__localindex + 4 <= __indexLimit);
         if (success == true)
         {
            __structSize = ((((int)__wireBytes[__localindex]) << 24) |
                            (((int)__wireBytes[__localindex+1]) << 16) |
                            (((int)__wireBytes[__localindex+2]) << 8) |
                            __wireBytes[__localindex+3] );
            __localindex += 4;

            // Check that we can actually read __structSize bytes...
            if ( (__structSize <= 4) ||
                 (__index + __structSize > __indexLimit) )
            {
               success = false;
            }
            else
            {
               __indexLimit = __index + __structSize;
               success = __UnpackMembers(__wireBytes, ref __localindex, __indexLimit);
            }
         }

         if (success == true)
         {
            __index += __structSize;
         }

         return success;
      }

      private bool __UnpackMembers(byte[] __wireBytes, ref int __localindex, int __indexLimit)
      {
         if (__localindex + 4 > __indexLimit) // label._WireByteSize
         {
            return (__localindex == __indexLimit);
         }

         UInt32 label_StringSize = ((((UInt32)__wireBytes[__localindex]) << 24) |
                                       (((UInt32)__wireBytes[__localindex+1]) << 16) |
                                       (((UInt32)__wireBytes[__localindex+2]) << 8) |
                                       __wireBytes[__localindex+3] );
         __localindex += 4;
         if (__localindex + (long)label_StringSize > __indexLimit)
         {
            return false;
         }
         else if (label_StringSize > 1)
         {
            label = System.Text.Encoding.UTF8.GetString(__wireBytes, __localindex, (int)(label_StringSize - 1));
         }
         else
         {
            label = string.Empty;
         }
         __localindex += (int)label_StringSize;

         if (__localindex + 4 > __indexLimit) // durationOn
         {
            return (__localindex == __indexLimit);
         }

         durationOn = ((((UInt32)__wireBytes[__localindex]) << 24) |
                       (((UInt32)__wireBytes[__localindex+1]) << 16) |
                       (((UInt32)__wireBytes[__localindex+2]) << 8) |
                       __wireBytes[__localindex+3] );
         __localindex += 4;

         if (__localindex + 4 > __indexLimit) // durationOff
         {
            return (__localindex == __indexLimit);
         }

         durationOff = ((((UInt32)__wireBytes[__localindex]) << 24) |
                        (((UInt32)__wireBytes[__localindex+1]) << 16) |
                        (((UInt32)__wireBytes[__localindex+2]) << 8) |
                        __wireBytes[__localindex+3] );
         __localindex += 4;

         if (__localindex + 4 > __indexLimit) // pulseCount
         {
            return (__localindex == __indexLimit);
         }

         pulseCount = ((((UInt32)__wireBytes[__localindex]) << 24) |
                       (((UInt32)__wireBytes[__localindex+1]) << 16) |
                       (((UInt32)__wireBytes[__localindex+2]) << 8) |
                       __wireBytes[__localindex+3] );
         __localindex += 4;

         if (__localindex + 4 > __indexLimit) // infinite
         {
            return (__localindex == __indexLimit);
         }

         infinite = (__wireBytes[__localindex] != 0 ||
                     __wireBytes[__localindex+1] != 0 || 
                     __wireBytes[__localindex+2] != 0 ||
                     __wireBytes[__localindex+3] != 0);
         __localindex += 4;

         return true;
      }

      public byte[] PackWireBytes()
      {
         int __array_size = WireByteSize;
         byte[] __data = new byte[ __array_size ];
         int __index = 0;

         PackWireBytes(__data, ref __index, __array_size);

         return __data;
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
         byte[] label_value = System.Text.Encoding.UTF8.GetBytes(this.Label);
         int label_Size = label_value.Length + 1;
         __destination[__index++] = (byte)(label_Size >> 24);
         __destination[__index++] = (byte)(label_Size >> 16);
         __destination[__index++] = (byte)(label_Size >> 8);
         __destination[__index++] = (byte)(label_Size);
         label_value.CopyTo(__destination, __index);
         __index += label_value.Length;
         __destination[__index++] = 0;
         __destination[__index++] = (byte)(durationOn >> 24);
         __destination[__index++] = (byte)(durationOn >> 16);
         __destination[__index++] = (byte)(durationOn >> 8);
         __destination[__index++] = (byte) durationOn;
         __destination[__index++] = (byte)(durationOff >> 24);
         __destination[__index++] = (byte)(durationOff >> 16);
         __destination[__index++] = (byte)(durationOff >> 8);
         __destination[__index++] = (byte) durationOff;
         __destination[__index++] = (byte)(pulseCount >> 24);
         __destination[__index++] = (byte)(pulseCount >> 16);
         __destination[__index++] = (byte)(pulseCount >> 8);
         __destination[__index++] = (byte) pulseCount;
         __destination[__index++] = 0;
         __destination[__index++] = 0;
         __destination[__index++] = 0;
         __destination[__index++] = (byte) (infinite ? 1 : 0);
      }

      public JsonNode ToJson()
      {
         return new JsonObject() {
            { "label", label },
            { "durationOn", durationOn },
            { "durationOff", durationOff },
            { "pulseCount", pulseCount },
            { "infinite", infinite },
         };
      }

      public void FromJson(JsonNode jvalue)
      {
         label = (string)jvalue["label"];
         durationOn = (UInt32)jvalue["durationOn"];
         durationOff = (UInt32)jvalue["durationOff"];
         pulseCount = (UInt32)jvalue["pulseCount"];
         infinite = (bool)jvalue["infinite"];
      }

      public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
      {
         if (__otherObj == null)
         {
            return false;
         }

         PerChannelAttrs otherObj = (PerChannelAttrs) __otherObj;
         if (label != otherObj.label)
         {
            return false;
         }
         
         if (durationOn != otherObj.durationOn)
         {
            return false;
         }
         
         if (durationOff != otherObj.durationOff)
         {
            return false;
         }
         
         if (pulseCount != otherObj.pulseCount)
         {
            return false;
         }
         
         if (infinite != otherObj.infinite)
         {
            return false;
         }

         return true;
      }


   }

   public class LogicPulseBlock : Block
   {
      public override DSPBlockType BlockType => DSPBlockType.LOGIC_STATE_PULSE;

      public override Dictionary<int, AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation>()
      {
         { 32768, new AttributeInformation(32768, "k_config", typeof(Configuration), 0, true, true, false) },
         { 32769, new AttributeInformation(32769, "k_label", typeof(StringAttribute), 1, true, true, false) },
         { 32770, new AttributeInformation(32770, "k_durationOn", typeof(UInt32Attribute), 1, true, true, false) },
         { 32771, new AttributeInformation(32771, "k_durationOff", typeof(UInt32Attribute), 1, true, true, false) },
         { 32772, new AttributeInformation(32772, "k_pulseCount", typeof(UInt32Attribute), 1, true, true, false) },
         { 32773, new AttributeInformation(32773, "k_active", typeof(BoolAttribute), 1, true, false, false) },
         { 32774, new AttributeInformation(32774, "k_activeChannels", typeof(ListAttribute<BoolAttribute>), 0, true, false, true) },
         { 32775, new AttributeInformation(32775, "k_indefinite", typeof(BoolAttribute), 1, true, true, false) },
         { 32776, new AttributeInformation(32776, "k_numChannels", typeof(UInt32Attribute), 0, true, false, false) },
      };

      public override Dictionary<int, ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation>()
      {
         { 4097, new ServiceInformation(4097, "k_startPulse", new List<ServiceParameters>() { new ServiceParameters("channel", typeof(UInt32Attribute), false), })},
         { 4098, new ServiceInformation(4098, "k_stopPulse", new List<ServiceParameters>() { new ServiceParameters("channel", typeof(UInt32Attribute), false), })},
      };
   }
}
