/*
 * A pulse-output configuration of a header and a list of logic sources is converted to and from
 * wire bytes and JSON, compared by value, and listed as an attribute of a block type. On the wire
 * it is a 4-byte big-endian total size, the header's own packed bytes, then a 4-byte item count
 * and each source's packed bytes. Private helpers handle the list for sizing, packing, unpacking,
 * JSON and comparison. Unpacking and FromJson append to the existing list, so reading into an
 * instance that already holds sources yields the old and new ones together.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.ClassCode;
using ABA = Welvitec.CmdPipe.BOA2;
using System.Collections;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.Logic;

namespace Welvitec.CmdPipe.BOA2.PulseOutputInterface
{
public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass, IBALogicConnectionConsumer
{
   /// <summary>
   /// Both members are readonly and created once. The properties hand out these same instances, so
   /// callers fill or edit them in place.
   /// </summary>
   private readonly ConfigHeader hdr;   
   private readonly List < LogicSource > logicInputs;
   
   public Configuration() 
   {
      hdr = new ConfigHeader();
      logicInputs = new List<LogicSource>();
   }

   
   public ConfigHeader Hdr {
      get { return hdr; }
   }
   public List<LogicSource> LogicInputs {
      get { return logicInputs; }
   }


   public int WireByteSize {
      // The size is a fixed 12 bytes plus the sequence size, which is 4 count bytes plus each
      // source's WireByteSize. With two 10-byte sources this gives 12 + 24 = 36.
      get { return 12 + __MemberSizeHelper1(logicInputs); }
   }
   
   public bool SizeIsConstant {
      get { return false; }
   }
   
   public System.Type ValueType() 
   {
      return typeof(Configuration);
   }
   
   public object AsValue() 
   {
      return this;
   }
   
   public bool UnpackWireBytes(byte[] __wireBytes)
   {
      int index = 0;
      return(UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length));
   }


   public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
   {
      bool __status = false;
      int __structStartIndex = __index;
      int __structSize = 0;
      if (__structStartIndex + 4 <= __indexLimit)
      {
         __structSize = (int)(__wireBytes[__structStartIndex] << 24 |
                              __wireBytes[__structStartIndex+1] << 16 |
                              __wireBytes[__structStartIndex+2] << 8 |
                              __wireBytes[__structStartIndex+3]);
         __structStartIndex += 4;
         
         if (__structSize > 4 && __index + __structSize <= __indexLimit)
         {
            __indexLimit = __index + __structSize;
            
            // A record that ends right after its prefix or right after the header is accepted, and
            // the members not yet reached are left untouched.
            if (__structStartIndex == __indexLimit) {
               __status = true;
            }
            else if (!hdr.UnpackWireBytes(__wireBytes, ref __structStartIndex, __indexLimit))
            {
               __status = false;
            }
            else if (__structStartIndex == __indexLimit) {
               __status = true;
            }
            else
            {
               // The sequence helper need not consume every byte up to the limit; any remainder is
               // skipped when __index advances by the declared size.
               __status = __UnpackHelper1(__wireBytes, ref __structStartIndex, __indexLimit, logicInputs);
            }
         }
      }
      
      if (__status)
      {
         __index = __index + __structSize;
      }
      
      return(__status);
   }
   
   public byte[] PackWireBytes()
   {
      int __structSize = WireByteSize;
      byte[] __packedBytes = new byte[__structSize];
      int index = 0;
      PackWireBytes(__packedBytes, ref index, __structSize);
      return(__packedBytes);
   }
   
   public void PackWireBytes(byte[] __destination, ref int __index) 
   {
      PackWireBytes(__destination, ref __index, WireByteSize);
   }
    
   private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
   {
      __destination[__index++] = (byte)((uint)__structSize >> 24);
      __destination[__index++] = (byte)((uint)__structSize >> 16);
      __destination[__index++] = (byte)((uint)__structSize >> 8);
      __destination[__index++] = (byte)((uint)__structSize);
      // hdr moves __index past whatever it writes, and the sequence starts where it stops.
      hdr.PackWireBytes(__destination, ref __index);
      __PackHelper1(logicInputs, __destination, ref __index);
   }
   
   /// <summary>
   /// Only logicInputs goes into the JSON. hdr is neither written here nor read by FromJson, so a
   /// JSON round trip keeps the receiving instance's header.
   /// </summary>
   public JsonNode ToJson()
   {
      return new JsonObject
      {
         ["logicInputs"] = __ToJsonHelper1(logicInputs)
      };
   }
   
   public void FromJson(JsonNode jvalue)
   {
      // The cast throws InvalidCastException when logicInputs holds something other than an array.
      // Each element becomes a new LogicSource appended to the list.
      __FromJsonHelper1((JsonArray)jvalue["logicInputs"], logicInputs);
   }
    
   private JsonNode __ToJsonHelper1(List<LogicSource> __member)
   {
      var jsequence1 = new JsonArray();
      
      foreach (var __val in __member) {
         jsequence1.Add(__val.ToJson());
      }
      return jsequence1;
   }
   
   private void __FromJsonHelper1(JsonArray jarray, List<ABA.Logic.LogicSource> __l)
   {
      foreach(JsonNode ltmp in jarray)
      {
         var tmp = new ABA.Logic.LogicSource();
         tmp.FromJson(ltmp);
         __l.Add(tmp);
      }
   }
   
   public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
   {
      if (__otherObj == null) { return false; }
      var __other = (Configuration)__otherObj;
      if (!hdr.ValueEquals(__other.hdr)) { return false; }
      if (!__CompareHelper1(logicInputs, __other.logicInputs)) { return false; }
      return true;
   }
   
   private int __MemberSizeHelper1(List<LogicSource> __member)
   {
      var structSize1 = 4;
      foreach (var val in __member) {
         structSize1 += val.WireByteSize;
      }
      return structSize1;
   }
   
   private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit,
                                List<LogicSource> __sequenceList)
   {
      // Fails when fewer than 4 bytes remain for the count.
      if (__currentIndex + 4 <= __indexLimit)
      {
         var __seqSize = (uint)(__wireBytes[__currentIndex] << 24 |
                                __wireBytes[__currentIndex+1] << 16 |
                                __wireBytes[__currentIndex+2] << 8 |
                                __wireBytes[__currentIndex+3]);
         __currentIndex = __currentIndex + 4;
         
         for (uint i = 0; i < __seqSize; i++)
         {
            var item = new ABA.Logic.LogicSource();
            
            // Reaching the record end before the count is met fails the whole read. For example, a
            // count of 3 with only two sources present fails on the third, with the first two
            // already appended.
            if (__currentIndex == __indexLimit) { return false; }
            if (!item.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) { return false; }
            __sequenceList.Add(item);
         }
         return true;
      }
      
      return false;
   }
   
   private void __PackHelper1(List<LogicSource> __member, byte[] __destination, ref int __index)
   {
      var __seqCount = __member.Count;
      __destination[__index++] = (byte)((uint)__seqCount >> 24);
      __destination[__index++] = (byte)((uint)__seqCount >> 16);
      __destination[__index++] = (byte)((uint)__seqCount >> 8);
      __destination[__index++] = (byte)((uint)__seqCount);
      foreach (var val in __member) {
         val.PackWireBytes(__destination, ref __index);
      }
   }
   
   /// <summary>
   /// Walks both sequences in lockstep. A mismatch at any position, or one sequence running out
   /// first, gives false; two empty lists compare equal.
   /// </summary>
   private bool __CompareHelper1(IEnumerable < LogicSource > __item1, IEnumerable < LogicSource > __item2)
   {
      using (var __e1 = __item1.GetEnumerator()) using (var __e2 = __item2.GetEnumerator())
      {
         while(__e1.MoveNext())
         {
            if (!__e2.MoveNext()) { return false; }
            if (!__e1.Current.ValueEquals(__e2.Current)) { return false; }
         }
         return !__e2.MoveNext();
      }
   }
}

public class PulseOutputBlock : Block
{
#region Properties

   public override DSPBlockType BlockType {get;} = DSPBlockType.LOGIC_PULSE_OUTPUT;
   
   /// <summary>
   /// Uses the same id-keyed layout as the logic input block's table, keys 32768 and 32769, with
   /// each key repeating its entry's id.
   /// </summary>
   public override Dictionary<int, AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation>
   {
      [64*512]   = new AttributeInformation(64*512, "k_config", typeof(Configuration), 0, true, true, false),
      [64*512+1] = new AttributeInformation(64*512+1, "k_numChannels", typeof(UInt32Attribute), 0, true, false, false),
   };

   /// <summary>
   /// This block registers no services.
   /// </summary>
   public override Dictionary<int, ServiceInformation> Services  { get; } = new Dictionary<int, ServiceInformation>
   {
   };
#endregion Properties   
}

} // end namespace ABA.PulseOutputInterface
