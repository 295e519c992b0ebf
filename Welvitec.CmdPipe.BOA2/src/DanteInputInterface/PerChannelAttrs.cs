/**
 * VERSION 5.4.0.8
 * AUTOMATICALLY-GENERATED CLASS: DO NOT EDIT
 */
using System;
using System.Text;
using System.Text.Json.Nodes;


using Welvitec.CmdPipe.BOA2.BlockInterface;

namespace Welvitec.CmdPipe.BOA2.DanteInputInterface
{
    /// This structure holds all mixer state which is unique to a given mixer
   public sealed class PerChannelAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
   {
      private float level;
      private bool mute;
      private bool invert;
      private String chanName;
      private float minLevel;
      private float maxLevel;
      private bool faultOnInactive;
      public PerChannelAttrs()
      {
         level = 0;
         mute = false;
         invert = false;
         chanName = String.Empty;
         minLevel = -100;
         maxLevel = 12;
         faultOnInactive = true;
      }
      
      /// The current level in dB.  Between minLevel and maxLevel and muted always.
      public float Level
      {
         get { return level; }
         set { level = value; }
      }
      
      /// The current mute state.
      public bool Mute
      {
         get { return mute; }
         set { mute = value; }
      }
      
      public bool Invert
      {
         get { return invert; }
         set { invert = value; }
      }
      
      /// Maximum length of 32 chars, empty/'' case is considered valid (i.e. the
      /// chanName is not actively used).
      public String ChanName
      {
         get { return chanName; }
         set { chanName = value; }
      }
      
      /// The minimum value level is allowed to take, in dB.  Not allowed to go below this value.
      public float MinLevel
      {
         get { return minLevel; }
         set { minLevel = value; }
      }
      
      /// The maximum value level is allowed to take, in dB.  Not allowed to exceed this value.
      public float MaxLevel
      {
         get { return maxLevel; }
         set { maxLevel = value; }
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
            return 4 + 4 + 4   // StructSize, level, mute
               + 4 + 4   // invert, chanName.length
               + Encoding.UTF8.GetBytes(chanName).Length   // Actual char size, may expand in utf-8.
               + 1 // for nul-terminator
               + 4 + 4 + 4   // minLevel, maxLevel, faultOnInactive
               ;
         }
      }
      
      public bool SizeIsConstant
      {
         get { return false; }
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
         // level
         if ((__currentIndex + 4) > __indexLimit) {
            __goodUnpack = (__currentIndex == __indexLimit);
            goto __fail;
         }
         {
            var temp_u8_level = new byte [4];
            temp_u8_level[0] = __wireBytes[__currentIndex + 3];
            temp_u8_level[1] = __wireBytes[__currentIndex + 2];
            temp_u8_level[2] = __wireBytes[__currentIndex + 1];
            temp_u8_level[3] = __wireBytes[__currentIndex];
            level = BitConverter.ToSingle(temp_u8_level, 0);
         }
         __currentIndex += 4;
         // mute
         if ((__currentIndex + 4) > __indexLimit) {
            __goodUnpack = (__currentIndex == __indexLimit);
            goto __fail;
         }
         mute = (__wireBytes[__currentIndex] != 0 || __wireBytes[__currentIndex + 1] != 0 || __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0);
         __currentIndex += 4;
         // invert
         if ((__currentIndex + 4) > __indexLimit) {
            __goodUnpack = (__currentIndex == __indexLimit);
            goto __fail;
         }
         invert = (__wireBytes[__currentIndex] != 0 || __wireBytes[__currentIndex + 1] != 0 || __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0);
         __currentIndex += 4;
         // chanName
         if ((__currentIndex + 4) > __indexLimit) {
            __goodUnpack = (__currentIndex == __indexLimit);
            goto __fail;
         }
         uint k_Listlength_chanName = unchecked((uint) ((((__wireBytes[__currentIndex]) << 24) | (__wireBytes[__currentIndex + 1]) << 16) | ((__wireBytes[__currentIndex + 2]) << 8) | __wireBytes[__currentIndex + 3]));
         __currentIndex += 4;
         if ((__currentIndex + (long) k_Listlength_chanName) > __indexLimit) {
            // Don't have enough data left.
            __goodUnpack = false;
            goto __fail;
         }
         if (k_Listlength_chanName > 1) {  // 1 for the terminating nul byte.
            chanName = System.Text.Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int) k_Listlength_chanName - 1);
         } else {
            chanName = String.Empty;
         }
         __currentIndex += (int) k_Listlength_chanName;
         // minLevel
         if ((__currentIndex + 4) > __indexLimit) {
            __goodUnpack = (__currentIndex == __indexLimit);
            goto __fail;
         }
         {
            var temp_u8_minLevel = new byte [4];
            temp_u8_minLevel[0] = __wireBytes[__currentIndex + 3];
            temp_u8_minLevel[1] = __wireBytes[__currentIndex + 2];
            temp_u8_minLevel[2] = __wireBytes[__currentIndex + 1];
            temp_u8_minLevel[3] = __wireBytes[__currentIndex];
            minLevel = BitConverter.ToSingle(temp_u8_minLevel, 0);
         }
         __currentIndex += 4;
         // maxLevel
         if ((__currentIndex + 4) > __indexLimit) {
            __goodUnpack = (__currentIndex == __indexLimit);
            goto __fail;
         }
         {
            var temp_u8_maxLevel = new byte [4];
            temp_u8_maxLevel[0] = __wireBytes[__currentIndex + 3];
            temp_u8_maxLevel[1] = __wireBytes[__currentIndex + 2];
            temp_u8_maxLevel[2] = __wireBytes[__currentIndex + 1];
            temp_u8_maxLevel[3] = __wireBytes[__currentIndex];
            maxLevel = BitConverter.ToSingle(temp_u8_maxLevel, 0);
         }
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
         // level
         var __u8_level = BitConverter.GetBytes(level);
         __destination[__index++] = __u8_level[3];
         __destination[__index++] = __u8_level[2];
         __destination[__index++] = __u8_level[1];
         __destination[__index++] = __u8_level[0];
         // mute
         __destination[__index++] = 0;
         __destination[__index++] = 0;
         __destination[__index++] = 0;
         __destination[__index++] = (byte) (mute ? 1 : 0);
         // invert
         __destination[__index++] = 0;
         __destination[__index++] = 0;
         __destination[__index++] = 0;
         __destination[__index++] = (byte) (invert ? 1 : 0);
         // chanName
         var __chanNameBA = System.Text.Encoding.UTF8.GetBytes(chanName);
         int length_chanName = __chanNameBA.Length + 1;   // +1 for the terminating nul byte.
         __destination[__index++] = (byte) (length_chanName >> 24);
         __destination[__index++] = (byte) (length_chanName >> 16);
         __destination[__index++] = (byte) (length_chanName >> 8);
         __destination[__index++] = (byte) (length_chanName);
         __chanNameBA.CopyTo(__destination, __index);
         __index += __chanNameBA.Length;
         __destination[__index++] = 0;    // embedded nul character to end listlength
         // minLevel
         var __u8_minLevel = BitConverter.GetBytes(minLevel);
         __destination[__index++] = __u8_minLevel[3];
         __destination[__index++] = __u8_minLevel[2];
         __destination[__index++] = __u8_minLevel[1];
         __destination[__index++] = __u8_minLevel[0];
         // maxLevel
         var __u8_maxLevel = BitConverter.GetBytes(maxLevel);
         __destination[__index++] = __u8_maxLevel[3];
         __destination[__index++] = __u8_maxLevel[2];
         __destination[__index++] = __u8_maxLevel[1];
         __destination[__index++] = __u8_maxLevel[0];
         // faultOnInactive
         __destination[__index++] = 0;
         __destination[__index++] = 0;
         __destination[__index++] = 0;
         __destination[__index++] = (byte) (faultOnInactive ? 1 : 0);

      }
      
      public JsonNode ToJson()
      {
         return new JsonObject {
            { "level", level },
            { "mute", mute },
            { "invert", invert },
            { "chanName", chanName },
            { "minLevel", minLevel },
            { "maxLevel", maxLevel },
            { "faultOnInactive", faultOnInactive },
            };
      }
      
      public void FromJson(JsonNode jvalue)
      {
         level = (float) (float) jvalue["level"];
         mute = (bool) jvalue["mute"];
         invert = (bool) jvalue["invert"];
         chanName = (String) jvalue["chanName"];
         minLevel = (float) (float) jvalue["minLevel"];
         maxLevel = (float) (float) jvalue["maxLevel"];
         faultOnInactive = (bool) jvalue["faultOnInactive"];
      }
      public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
      {
         if (null == __otherObj) return false;
         var __other = (PerChannelAttrs) __otherObj;
         if (level != __other.level) return false;
         if (mute != __other.mute) return false;
         if (invert != __other.invert) return false;
         if (chanName != __other.chanName) return false;
         if (minLevel != __other.minLevel) return false;
         if (maxLevel != __other.maxLevel) return false;
         if (faultOnInactive != __other.faultOnInactive) return false;
         return true;
      }
   }
}
