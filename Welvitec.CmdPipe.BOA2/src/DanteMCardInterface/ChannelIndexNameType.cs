/**
 * VERSION 5.4.0.8
 * AUTOMATICALLY-GENERATED CLASS: DO NOT EDIT
 */
using System;
using System.Text;
using System.Text.Json.Nodes;

using Welvitec.CmdPipe.BOA2.DanteTypes;

namespace Welvitec.CmdPipe.BOA2.DanteMCardInterface
{
    /// Struct tying a channel index to its name.
   public sealed class ChannelIndexNameType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
   {
      private uint index;
      private String name;
      private DanteEndpointType type;
      private bool faultOnInactive;
      public ChannelIndexNameType()
      {
         index = 0;
         name = String.Empty;
         type = DanteEndpointType.INVALID_DANTEENDPOINTTYPE;
         faultOnInactive = false;
      }
      
      /// Channel index.
      public uint Index
      {
         get { return index; }
         set { index = value; }
      }
      
      /// Channel name.
      public String Name
      {
         get { return name; }
         set { name = value; }
      }
      
      /// Channel type: transmitter or receiver.
      public DanteEndpointType Type
      {
         get { return type; }
         set { type = value; }
      }
      
      /// Controls the behavior of the Dante endpoint when Dante connections are
      /// found to be inactive. A value of true means that we will return a FAULT on
      /// PROCESS_AUDIO when any inactive value is found. A value of false means that
      /// we will SUCCEED silently.
      public bool FaultOnInactive
      {
         get { return faultOnInactive; }
         set { faultOnInactive = value; }
      }
      public Int32 WireByteSize
      {
         get
         {
            return 4 + 4 + 4   // StructSize, index, name.length
               + Encoding.UTF8.GetBytes(name).Length   // Actual char size, may expand in utf-8.
               + 1 // for nul-terminator
               + 4 //type
               + 4; //faultOnInactive
         }
      }
      
      public bool SizeIsConstant
      {
         get { return false; }
      }
      
      public Type ValueType()
      {
         return typeof(ChannelIndexNameType);
      }
      
      public object AsValue()
      {
         return this;
      }
      
      public bool UnpackWireBytes(byte[] __wireBytes)
      {
         int __indexDummy = 0;
         return UnpackWireBytes(__wireBytes, ref __indexDummy, __wireBytes.Length);
      }
      
      public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
      {
         int __currentIndex = __index;
         int __structLimit = 0;
         bool __goodUnpack = true;
         if ((__currentIndex + 4) > __indexLimit) {
            __goodUnpack = false;
            goto __fail;
         }
         __structLimit = ((((__wireBytes[__currentIndex]) << 24) | (__wireBytes[__currentIndex + 1]) << 16) | ((__wireBytes[__currentIndex + 2]) << 8) | __wireBytes[__currentIndex + 3]);
         __currentIndex += 4;
         if ((__structLimit <= 4) || (__index + __structLimit > __indexLimit)) {
            __goodUnpack = false;
            goto __fail;
         }
         __indexLimit = __index + __structLimit;
         // index
         if ((__currentIndex + 4) > __indexLimit) {
            __goodUnpack = (__currentIndex == __indexLimit);
            goto __fail;
         }
         index = unchecked((uint) ((((__wireBytes[__currentIndex]) << 24) | (__wireBytes[__currentIndex + 1]) << 16) | ((__wireBytes[__currentIndex + 2]) << 8) | __wireBytes[__currentIndex + 3]));
         __currentIndex += 4;
         // name
         if ((__currentIndex + 4) > __indexLimit) {
            __goodUnpack = (__currentIndex == __indexLimit);
            goto __fail;
         }
         uint k_Listlength_name = unchecked((uint) ((((__wireBytes[__currentIndex]) << 24) | (__wireBytes[__currentIndex + 1]) << 16) | ((__wireBytes[__currentIndex + 2]) << 8) | __wireBytes[__currentIndex + 3]));
         __currentIndex += 4;
         if ((__currentIndex + (long) k_Listlength_name) > __indexLimit) {
            // Don't have enough data left.
            __goodUnpack = false;
            goto __fail;
         }
         if (k_Listlength_name > 1) {  // 1 for the terminating nul byte.
            name = System.Text.Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int) k_Listlength_name - 1);
         } else {
            name = String.Empty;
         }
         __currentIndex += (int) k_Listlength_name;
         // type
         if ((__currentIndex + 4) > __indexLimit) {
            __goodUnpack = (__currentIndex == __indexLimit);
            goto __fail;
         }
         type = (DanteEndpointType) ((((__wireBytes[__currentIndex]) << 24) | (__wireBytes[__currentIndex + 1]) << 16) | ((__wireBytes[__currentIndex + 2]) << 8) | __wireBytes[__currentIndex + 3]);
         __currentIndex += 4;
         // faultOnInactive
         if ((__currentIndex + 4) > __indexLimit) {
            __goodUnpack = (__currentIndex == __indexLimit);
            goto __fail;
         }
         faultOnInactive = (__wireBytes[__currentIndex] != 0 || __wireBytes[__currentIndex + 1] != 0 || __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0);
         __currentIndex += 4;
         __fail:
         if (__goodUnpack) __index = __index + __structLimit;
         return __goodUnpack;
      }

      public byte[] PackWireBytes()
      {
         int __packSize = WireByteSize;
         byte[] __p = new byte[__packSize];
         int __pIndex = 0;
         PackWireBytes(__p, ref __pIndex, __packSize);
         return __p;
      }
      
      public void PackWireBytes(byte[] __destination, ref int __index)
      {
         PackWireBytes(__destination, ref __index, WireByteSize);
      }
      
      private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
      {
         // Start with structure length.
         __destination[__index++] = (byte) (__structSize >> 24);
         __destination[__index++] = (byte) (__structSize >> 16);
         __destination[__index++] = (byte) (__structSize >> 8);
         __destination[__index++] = (byte) (__structSize);
         // index
         __destination[__index++] = (byte) (index >> 24);
         __destination[__index++] = (byte) (index >> 16);
         __destination[__index++] = (byte) (index >> 8);
         __destination[__index++] = (byte) (index);
         // name
         var __nameBA = System.Text.Encoding.UTF8.GetBytes(name);
         int length_name = __nameBA.Length + 1;   // +1 for the terminating nul byte.
         __destination[__index++] = (byte) (length_name >> 24);
         __destination[__index++] = (byte) (length_name >> 16);
         __destination[__index++] = (byte) (length_name >> 8);
         __destination[__index++] = (byte) (length_name);
         __nameBA.CopyTo(__destination, __index);
         __index += __nameBA.Length;
         __destination[__index++] = 0;    // embedded nul character to end listlength
         // type
         __destination[__index++] = (byte) (((int) type >> 24) & 0xFF);
         __destination[__index++] = (byte) (((int) type >> 16) & 0xFF);
         __destination[__index++] = (byte) (((int) type >> 8) & 0xFF);
         __destination[__index++] = (byte) (type);
         // faultOnInactive
         __destination[__index++] = 0;
         __destination[__index++] = 0;
         __destination[__index++] = 0;
         __destination[__index++] = (byte) (faultOnInactive ? 1 : 0);

      }
      
      public JsonNode ToJson()
      {
         return new JsonObject {
            { "index", index },
            { "name", name },
            { "type", type.ToString() },
            { "faultOnInactive", faultOnInactive },
            };
      }
      
      public void FromJson(JsonNode jvalue)
      {
         index = (uint) jvalue["index"];
         name = (String) jvalue["name"];
         type = (DanteEndpointType) Enum.Parse(typeof(DanteEndpointType), jvalue["type"].ToString());
         faultOnInactive = (bool) jvalue["faultOnInactive"];
      }
      public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
      {
         if (null == __otherObj) return false;
         var __other = (ChannelIndexNameType) __otherObj;
         if (index != __other.index) return false;
         if (name != __other.name) return false;
         if (type != __other.type) return false;
         if (faultOnInactive != __other.faultOnInactive) return false;
         return true;
      }
   }
}
