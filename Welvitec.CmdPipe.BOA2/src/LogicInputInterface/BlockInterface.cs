/*
 * A per-channel record of an invert flag and a UTF-8 label is marshalled to and from wire bytes
 * and JSON, and a block type publishes its attribute table. The record uses the size-prefixed
 * layout of the other wire records: a 4-byte big-endian total size, the flag as a 4-byte word, a
 * 4-byte length counting the label bytes plus a terminating zero, the label bytes and then the
 * zero. Because the label varies, WireByteSize is recomputed from the current label on each call,
 * and packing uses that value as both the prefix and the buffer size.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.ClassCode;
using ABA = Welvitec.CmdPipe.BOA2;

namespace Welvitec.CmdPipe.BOA2.LogicInputInterface
{
public sealed class PerChannelAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
   private bool invert;
   private string label;
   
   public PerChannelAttrs() 
   {
      invert = false;
      label = string.Empty;
   }

   
   public bool Invert {
      get { return invert; }
      set { invert = value; }
   }
   public string Label {
      get { return label; }
      set { label = value; }
   }


   public int WireByteSize {
      // The 8 covers the size prefix and the flag word, and the +5 adds the length word and the
      // terminator. For example, label "In1" (3 bytes) gives 8 + 3 + 5 = 16. A null label makes
      // Encoding.UTF8.GetBytes throw ArgumentNullException.
      get { return 8 + (System.Text.Encoding.UTF8.GetBytes(label).Length + 5); }
   }
   
   public bool SizeIsConstant {
      get { return false; }
   }
   
   public System.Type ValueType() 
   {
      return typeof(PerChannelAttrs);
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
            
            if (__structStartIndex + 4 <= __indexLimit) {
               invert = __wireBytes[__structStartIndex] != 0 || __wireBytes[__structStartIndex+1] != 0 || 
                  __wireBytes[__structStartIndex+2] != 0 || __wireBytes[__structStartIndex+3] != 0;
               __structStartIndex += 4;
               
               if (__structStartIndex + 4 <= __indexLimit) {
                  // The length includes the terminator, so an empty label arrives as 1 and "In1"
                  // arrives as 4.
                  var lenIndex = (uint)(__wireBytes[__structStartIndex] << 24 |
                                 __wireBytes[__structStartIndex+1] << 16 |
                                 __wireBytes[__structStartIndex+2] << 8 |
                                 __wireBytes[__structStartIndex+3]);
                  __structStartIndex += 4;
                  
                  // A length running past the record end leaves the status false: invert is
                  // already overwritten, label is left as it was and __index does not move.
                  if (lenIndex <= (uint)(__indexLimit - __structStartIndex))
                  {
                     if (lenIndex > 1)
                     {
                        // One byte fewer than the length is decoded so the terminator stays out of
                        // the string; a length of 0 or 1 gives an empty label.
                        label = Encoding.UTF8.GetString(__wireBytes, __structStartIndex, (int)lenIndex - 1);
                     }
                     else
                     {
                        label = String.Empty;
                     }
                     
                     // Advancing by the full length steps over the terminator. Bytes after it, up
                     // to the declared record size, are skipped when __index moves by
                     // __structSize.
                     __structStartIndex += (int)lenIndex;
                     __status = true;
                  }
               } else {
                  if (__structStartIndex == __indexLimit) { __status = true; }
               }
            } else {
               if (__structStartIndex == __indexLimit) { __status = true; }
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
      __destination[__index++] = 0; // pad bytes
      __destination[__index++] = 0; // pad bytes
      __destination[__index++] = 0; // pad bytes
      __destination[__index++] = (byte)((uint)(invert ? 1 : 0));
      
      var strBytes = Encoding.UTF8.GetBytes(label);
      // The written length counts the terminator appended below, matching the one byte the reader
      // drops.
      var strLen = strBytes.Length + 1;
      
      __destination[__index++] = (byte)((uint)strLen >> 24);
      __destination[__index++] = (byte)((uint)strLen >> 16);
      __destination[__index++] = (byte)((uint)strLen >> 8);
      __destination[__index++] = (byte)((uint)strLen);
      Array.Copy(strBytes, 0, __destination, __index, strBytes.Length);
      __index = __index + strBytes.Length;
      __destination[__index++] = 0; // string terminator
   }
   
   public JsonNode ToJson()
   {
      return new JsonObject
      {
         ["invert"] = invert,
         ["label"] = label
      };
   }
   
   public void FromJson(JsonNode jvalue)
   {
      invert = (bool)jvalue["invert"];
      label = (string)jvalue["label"];
   }
   
   public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
   {
      if (__otherObj == null) { return false; }
      var __other = (PerChannelAttrs)__otherObj;
      if (invert != __other.invert) { return false; }
      // String inequality here is ordinal, so labels that differ only in letter case are unequal.
      if (label != __other.label) { return false; }
      return true;
   }
   
   
}

public class LogicInputBlock : Block
{
#region Properties

   public override DSPBlockType BlockType {get;} = DSPBlockType.LOGIC_INPUT;
   
   /// <summary>
   /// Each key repeats the id given as its entry's first argument, 64*512 through 64*512+3 (32768
   /// to 32771), so a lookup by id returns the entry that carries that same id.
   /// </summary>
   public override Dictionary<int, AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation>
   {
      [64*512]   = new AttributeInformation(64*512, "k_config", typeof(Configuration), 0, true, true, false),
      [64*512+1] = new AttributeInformation(64*512+1, "k_numInputs", typeof(UInt32Attribute), 0, true, false, false),
      [64*512+2] = new AttributeInformation(64*512+2, "k_invert", typeof(BoolAttribute), 1, true, true, false),
      [64*512+3] = new AttributeInformation(64*512+3, "k_label", typeof(StringAttribute), 1, true, true, false),
   };

   /// <summary>
   /// No services are registered for this block, so every lookup in this table finds nothing.
   /// </summary>
   public override Dictionary<int, ServiceInformation> Services  { get; } = new Dictionary<int, ServiceInformation>
   {
   };
#endregion Properties   
}

} // end namespace ABA.LogicInputInterface
