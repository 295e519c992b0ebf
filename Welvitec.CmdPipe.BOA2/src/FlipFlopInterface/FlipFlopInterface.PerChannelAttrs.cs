/*
 * THIS CODE IS GENERATED - DO NOT MODIFY BY HAND
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.ClassCode;

///////////////////////////////////////////////////////////////////////////////
// generated production plant code
///////////////////////////////////////////////////////////////////////////////
namespace Welvitec.CmdPipe.BOA2.FlipFlopInterface
{
   /// <summary>
   /// Defines the  class for the FlipFlopInterface BOA plugin.
   /// </summary>
   public sealed class PerChannelAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
   {
      /// <summary>
      /// Sent on the wire as a 4-byte slot whose last byte is 1 for true and 0 for false; the three
      /// bytes before it are written as zero.
      /// </summary>
      private bool initialState;
      /// <summary>
      /// WireByteSize and the packer both encode this string as UTF-8, so they need a string to
      /// encode; the constructor starts it as empty rather than null.
      /// </summary>
      private string label;

      public PerChannelAttrs()
      {
         initialState = false;
         label = string.Empty;
      }

      public bool InitialState
      {
         get { return initialState; }
         set { initialState = value; }
      }
      public string Label
      {
         get { return label; }
         set { label = value; }
      }
      public int WireByteSize
      {
         get
         {
            // The 8 is the 4-byte size header plus the 4-byte slot for initialState; the +5 is a
            // 4-byte length prefix plus one zero terminator. The count is in UTF-8 bytes, not
            // characters: for label "ab" this gives 8 + 2 + 5 = 15, and for "é" it gives 8 + 2 + 5
            // = 15 as well.
            return 8 + (Encoding.UTF8.GetBytes(label).Length + 5);
         }
      }
      /// <summary>
      /// False because the size depends on the length of label, as WireByteSize shows.
      /// </summary>
      public bool SizeIsConstant { get { return false; } }

      public Type ValueType() { return typeof(PerChannelAttrs); }
      public object AsValue() { return this; }

      /// <summary>
      /// Decodes a buffer that holds exactly one struct starting at offset 0, with the whole array
      /// length as the limit.
      /// </summary>
      public bool UnpackWireBytes(byte[] __wireBytes)
      {
         int __index = 0;
         return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
      }

      /// <summary>
      /// Reads one size-prefixed struct starting at __index without going past __indexLimit. On
      /// success __index moves forward by the declared size. On failure __index is left as it was,
      /// but any field decoded before the failing check keeps its new value.
      /// </summary>
      public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
      {
         int __currentIndex = __index;
         int __structSize = 0;
         // At least the 4-byte size header must fit before the limit.
         bool __status = __currentIndex + 4 <= __indexLimit;
         if (__status)
         {
            // The big-endian size counts the header itself, because the packer writes WireByteSize
            // here. A first byte of 0x80 or more makes the value negative, and the next check
            // rejects it.
            __structSize = __wireBytes[__currentIndex + 0] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3];
            __currentIndex += 4;
            // A size of 4 or less leaves no room for any field. A size that runs past the caller's
            // limit is also rejected.
            if (__structSize <= 4 || __index + __structSize > __indexLimit)
            {
               __status = false;
            }
            else
            {
               // The limit is narrowed to this struct's own end, so field reads cannot stray into
               // whatever follows it in the buffer.
               __indexLimit = __index + __structSize;
               // The struct may end cleanly before a field, and then that field keeps its current
               // value. A partial field is rejected. For example, a declared size of 6 leaves 2
               // bytes here, and 4 != 6 gives false.
               if (__currentIndex + 4 > __indexLimit)
               {
                  __status = __currentIndex == __indexLimit;
               }
               else
               {
                  // Any nonzero byte in the 4-byte slot counts as true, although the packer only
                  // ever sets the last byte.
                  initialState = __wireBytes[__currentIndex + 0] != 0 || __wireBytes[__currentIndex + 1] != 0 || __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0;
                  __currentIndex += 4;
                  if (__currentIndex + 4 > __indexLimit)
                  {
                     __status = __currentIndex == __indexLimit;
                  }
                  else
                  {
                     // This length counts the terminator byte, so "ab" arrives as 3.
                     uint __stringlen = (uint)__wireBytes[__currentIndex + 0] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 | (uint)__wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3];
                     __currentIndex += 4;
                     // Widening to long keeps a huge length such as 0xFFFFFFFF from wrapping the
                     // sum, so an oversized length fails here instead.
                     if (__currentIndex + (long)__stringlen > __indexLimit)
                     {
                        __status = false;
                     }
                     else
                     {
                        // A length of 0 or 1 carries no text. Otherwise the last counted byte is
                        // taken as the terminator and left out of the decoded string, without
                        // checking that it is zero.
                        if (__stringlen > 1u)
                        {
                           label = Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)__stringlen - 1);
                        }
                        else
                        {
                           label = string.Empty;
                        }
                        // Steps past the terminator too. Any bytes between here and the struct's
                        // end are skipped by the final advance of __index.
                        __currentIndex += (int)__stringlen;
                     }
                  }
               }
            }
         }
         // The index moves by the declared size, not by __currentIndex, so extra bytes inside the
         // struct are passed over.
         if (__status)
            __index += __structSize;
         return __status;
      }
      /// <summary>
      /// Allocates exactly WireByteSize bytes. The same value is written as the header, so a round
      /// trip through UnpackWireBytes(byte[]) sees a matching size.
      /// </summary>
      public byte[] PackWireBytes()
      {
         int __structSize = this.WireByteSize;
         byte[] __destination = new byte[__structSize];
         int __index = 0;
         PackWireBytes(__destination, ref __index, __structSize);
         return __destination;
      }

      /// <summary>
      /// There are no bounds checks here. The caller must have WireByteSize free bytes from __index
      /// on, or the array access throws partway through writing.
      /// </summary>
      public void PackWireBytes(byte[] __destination, ref int __index)
      {
         PackWireBytes(__destination, ref __index, this.WireByteSize);
      }

      /// <summary>
      /// The layout is the size header, three zero bytes plus the bool byte, the string length, the
      /// UTF-8 bytes, and a zero terminator. This is the same order the unpacker reads.
      /// </summary>
      private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
      {
         __destination[__index++] = (byte)((__structSize >> 24) & 0xFF);
         __destination[__index++] = (byte)((__structSize >> 16) & 0xFF);
         __destination[__index++] = (byte)((__structSize >> 8) & 0xFF);
         __destination[__index++] = (byte)(__structSize & 0xFF);
         __destination[__index++] = 0; //  -- padding
         __destination[__index++] = 0; //  -- padding
         __destination[__index++] = 0; //  -- padding
         __destination[__index++] = (byte)(initialState ? 1 : 0);
         {
            byte[] __stringbytes = System.Text.Encoding.UTF8.GetBytes(label);
            // For "ab" this writes 3: two text bytes plus the terminator. The result matches the
            // +5 term in WireByteSize.
            int __length = __stringbytes.Length + 1; // includes terminator
            __destination[__index++] = (byte)((__length >> 24) & 0xFF);
            __destination[__index++] = (byte)((__length >> 16) & 0xFF);
            __destination[__index++] = (byte)((__length >> 8) & 0xFF);
            __destination[__index++] = (byte)(__length & 0xFF);
            __stringbytes.CopyTo(__destination, __index);
            __index += __stringbytes.Length;
            __destination[__index++] = 0; // terminator
         }
      }

      public JsonNode ToJson()
      {
         // The JSON keys are camel-case field names: a JSON boolean for initialState and a string
         // for label.
         return new JsonObject { { "initialState", initialState }, { "label", label } };
      }

      public void FromJson(JsonNode jvalue)
      {
         // The explicit JsonNode casts require a boolean and a string value under these keys.
         initialState = (bool)jvalue["initialState"];
         label = (string)jvalue["label"];
      }

      /// <summary>
      /// Returns false for null. Any argument that is not a PerChannelAttrs makes the cast throw
      /// InvalidCastException. The label is compared with the string != operator, which is ordinal
      /// and case-sensitive.
      /// </summary>
      public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
      {
         if(__otherObj == null) return false;
         PerChannelAttrs __structOther = (PerChannelAttrs)__otherObj;
         if (this.initialState != __structOther.initialState) return false;
         if (this.label != __structOther.label) return false;
         return true;
      }
   }

   public class FlipFlopBlock : Block
   {
      public override DSPBlockType BlockType { get; } =
         DSPBlockType.LOGIC_FLIP_FLOP;

      /// <summary>
      /// Each dictionary key is the same number as the first AttributeInformation argument, running
      /// from 32768 to 32772. A new entry needs both values to agree if lookups by key and by the
      /// stored id are to match.
      /// </summary>
      public override Dictionary<int, AttributeInformation> Attributes { get; } =
         new Dictionary<int, AttributeInformation>()
         {
            { 32768, new AttributeInformation(32768, "k_state", typeof(BoolAttribute), 1, true, true, true) },
            { 32769, new AttributeInformation(32769, "k_config", typeof(Configuration), 0, true, true, false) },
            { 32770, new AttributeInformation(32770, "k_label", typeof(StringAttribute), 1, true, true, false) },
            { 32771, new AttributeInformation(32771, "k_states", typeof(ListAttribute<BoolAttribute>), 0, true, false, true) },
            { 32772, new AttributeInformation(32772, "k_numChannels", typeof(UInt32Attribute), 0, true, false, false) },
         };

      /// <summary>
      /// No services are defined for this block, so the table is empty.
      /// </summary>
      public override Dictionary<int, ServiceInformation> Services { get; } = 
         new Dictionary<int, ServiceInformation>()
         {
         };

   }
}
