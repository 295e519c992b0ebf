/**
 * VERSION 5.4.0.8
 * AUTOMATICALLY-GENERATED CLASS: DO NOT EDIT
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;

using Welvitec.CmdPipe.BOA2.BlockInterface;

namespace Welvitec.CmdPipe.BOA2.DanteInputInterface
{
    /// Configuration attribute: holder for all per-channel and per-mixer values.
   public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
   {
      private readonly ConfigHeader hdr;
      private readonly List<PerChannelAttrs> channelAttrs;
      private uint latencyInMicroseconds;
      public Configuration()
      {
         hdr = new ConfigHeader();
         channelAttrs = new List<PerChannelAttrs>();
         latencyInMicroseconds = 0;
      }
      
      public ConfigHeader Hdr
      {
         get { return hdr; }
      }
      
      public List<PerChannelAttrs> ChannelAttrs
      {
         get { return channelAttrs; }
      }
      
      /// The measured latency of the Dante network (Fast+Slow), in microseconds,
      /// between the Tx device(s) and this device. NOTE: Always between this device
      /// as the Rx Receive (Listen) Latency and the Tx device as the Max Transmit
      /// Latency. Resolution is in microseconds but actual accuracy is subject to
      /// Dante mode/CPU/network/etc.
      /// The DanteInput Block will assume that a channel in inactive until both of
      /// the Dante association functions have been called AND Dante latency
      /// measurement has either completed or timed out. At that point, the channel
      /// becomes "Active" by definition.
      public uint LatencyInMicroseconds
      {
         get { return latencyInMicroseconds; }
         set { latencyInMicroseconds = value; }
      }
      public Int32 WireByteSize
      {
         get
         {
            return 4 + 8   // StructSize, hdr.
               + __MemberSizeHelper1(channelAttrs)
               + 4; //latencyInMicroseconds
         }
      }
      
      public bool SizeIsConstant
      {
         get { return false; }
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
         // hdr
         if (__currentIndex == __indexLimit) {
            __goodUnpack = true;
            goto __fail;
         }
         if (!hdr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) {
            __goodUnpack = false;
            goto __fail;
         }
         // channelAttrs
         if (__currentIndex == __indexLimit) {
            __goodUnpack = true;
            goto __fail;
         }
         __goodUnpack &= __UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, channelAttrs);
         if (!__goodUnpack) goto __fail;
         // latencyInMicroseconds
         if ((__currentIndex + 4) > __indexLimit) {
            __goodUnpack = (__currentIndex == __indexLimit);
            goto __fail;
         }
         latencyInMicroseconds = unchecked((uint) ((((__wireBytes[__currentIndex]) << 24) | (__wireBytes[__currentIndex + 1]) << 16) | ((__wireBytes[__currentIndex + 2]) << 8) | __wireBytes[__currentIndex + 3]));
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
         hdr.PackWireBytes(__destination, ref __index);
         __PackHelper1(channelAttrs, __destination, ref __index);
         // latencyInMicroseconds
         __destination[__index++] = (byte) (latencyInMicroseconds >> 24);
         __destination[__index++] = (byte) (latencyInMicroseconds >> 16);
         __destination[__index++] = (byte) (latencyInMicroseconds >> 8);
         __destination[__index++] = (byte) (latencyInMicroseconds);
      }
      
      public JsonNode ToJson()
      {
         return new JsonObject {
            { "channelAttrs", __ToJsonHelper1(channelAttrs) },
            { "latencyInMicroseconds", latencyInMicroseconds },
            };
      }
      
      public void FromJson(JsonNode jvalue)
      {
         __FromJsonHelper1(jvalue["channelAttrs"], channelAttrs);
         latencyInMicroseconds = (uint) jvalue["latencyInMicroseconds"];
      }
      private JsonNode __ToJsonHelper1(List<PerChannelAttrs> __member)
      {
         var __jlist = new JsonArray();
         foreach (var __item in __member) {
            __jlist.Add(__item.ToJson());
         }
         return __jlist;
      }
      
      private void __FromJsonHelper1(JsonNode jvalue, List<PerChannelAttrs> __l)
      {
         var __jlist = (JsonArray) jvalue;
         foreach (var __item in __jlist) {
            var __itemVal = new PerChannelAttrs();
            __itemVal.FromJson(__item);
            __l.Add(__itemVal);
         }
      }
      public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
      {
         if (null == __otherObj) return false;
         var __other = (Configuration) __otherObj;
         if (!hdr.ValueEquals(__other.hdr)) return false;
         if (!__CompareHelper1(channelAttrs, __other.channelAttrs)) return false;
         if (latencyInMicroseconds != __other.latencyInMicroseconds) return false;
         return true;
      }
      private int __MemberSizeHelper1(List<PerChannelAttrs> __member)
      {
         int __memSize = 4;   // Four bytes for the number of structures in the list.
         foreach (var __structElement in __member) {
            __memSize = __memSize + __structElement.WireByteSize;
         }
         return __memSize;
      }

      private bool __UnpackHelper1(byte [] __wireBytes, ref int __currentIndex, int __indexLimit, List<PerChannelAttrs> __sequenceList)
      {
         bool __goodUnpack;
         const int k_minSequenceSize = 4;  // 4 bytes to indicate number of sequence members in the list.
         if ((__currentIndex + k_minSequenceSize) <= __indexLimit) {
            var __sequenceSize = ((uint) ((((__wireBytes[__currentIndex]) << 24) | (__wireBytes[__currentIndex + 1]) << 16) | ((__wireBytes[__currentIndex + 2]) << 8) | __wireBytes[__currentIndex + 3]));
            __currentIndex += 4;
            for (int __i = 0; __i < __sequenceSize; __i++) {
               var __element = new PerChannelAttrs();
               if (__currentIndex == __indexLimit) {
                  __goodUnpack = true;
                  goto __fail;
               }
               __goodUnpack = __element.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit);
               if (!__goodUnpack) goto __fail;
               __sequenceList.Add(__element);
            }
            return true;
         }
         __fail:
         return false;
      }
      
      private void __PackHelper1(List<PerChannelAttrs> __member, byte [] __destination, ref int __index)
      {
         int __memberSize = __member.Count;
         __destination[__index++] = (byte) (__memberSize >> 24);
         __destination[__index++] = (byte) (__memberSize >> 16);
         __destination[__index++] = (byte) (__memberSize >> 8);
         __destination[__index++] = (byte) (__memberSize);
         foreach (var __element in __member) {
            __element.PackWireBytes(__destination, ref __index);
         }
      }

      private bool __CompareHelper1(IEnumerable<PerChannelAttrs> __item1, IEnumerable<PerChannelAttrs> __item2)
      {
         var enumerator1 = __item1.GetEnumerator();
         var enumerator2 = __item2.GetEnumerator();
         try
         {
            while (enumerator1.MoveNext())
            {
               if (!enumerator2.MoveNext())
                  return false;
               if (!enumerator1.Current.ValueEquals(enumerator2.Current))
                  return false;
            }
            return !enumerator2.MoveNext();
         }
         finally
         {
            enumerator1.Dispose();
            enumerator2.Dispose();
         }
      }
   }
}
