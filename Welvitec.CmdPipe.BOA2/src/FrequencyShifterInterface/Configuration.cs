/*
 * Groups a header object, a channel count and a list of per-channel attribute objects, and
 * converts them to and from a big-endian wire form and a JSON object. The wire form is a 4-byte
 * size prefix, the header packed by its own class, numChannels as 4 bytes, then a 4-byte element
 * count followed by each list element packed in turn. Unpacking passes the narrowed struct limit
 * down to the header and to each element, appending decoded elements to the existing list. The
 * JSON form carries numChannels and the list but not the header.
 */
using System.Collections.Generic;
using System;
using System.Runtime.Serialization.Json;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.DataTypes;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe;

namespace Welvitec.CmdPipe.BOA2.FrequencyShifterInterface
{
   //!<summary>Parameter container for Configuration of Frequency Shifter</summary>
   public sealed class Configuration :
      IBAWireStructMarshalingClass,
      IBAJsonClass,
      IBAObjectClass
   {
      /// <summary>
      /// hdr and channelAttrs are readonly and exposed through get-only properties, so callers
      /// change them in place; the instances themselves stay the same for this object's lifetime.
      /// </summary>
      private readonly ConfigHeader hdr;
      /// <summary>
      /// numChannels is a separate field. Nothing here ties it to channelAttrs.Count, and the two
      /// are written to the wire independently.
      /// </summary>
      private uint numChannels;
      private readonly List<PerChannelAttrs> channelAttrs;

      // Default constructor
      public Configuration()
      {
         hdr = new ConfigHeader();
         numChannels = 0;
         channelAttrs = new List<PerChannelAttrs>();
      }


      #region Properties
      
      public ConfigHeader Hdr 
      {
         get { return hdr; }
      }

      public uint NumChannels
      {
         get { return numChannels; }
         set { numChannels = value; }
      }

      public List<PerChannelAttrs> ChannelAttrs
      {
         get { return channelAttrs; }
      }
      #endregion

      #region IBAWireStructMarshalingClass Interface

      /// <summary>
      /// The 16 covers the size prefix, hdr and numChannels, and each element counts as 12 bytes,
      /// so these constants must track the wire sizes of the header and element classes. With 3
      /// elements the total is 16 + 4 + 3 × 12 = 56.
      /// </summary>
      public int WireByteSize
      {
         get
         { 
            return 
            16 + 	// size prefix, hdr and numChannels
             (4 + (channelAttrs.Count * 12)) + 	// channelAttrs
            0;
         }
      }
      public bool SizeIsConstant
      { 
         get{ return false; } 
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
         int i = 0;
         return UnpackWireBytes(__wireBytes, ref i, __wireBytes.Length);
      }

      public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
      {
         int structSize = 0;
         int i = __index;
         bool valid = (i + 4) <= __indexLimit;
         if (valid)
         {
            structSize = (int)((((uint)__wireBytes[i]) << 24) | (((uint)__wireBytes[i + 1]) << 16) | (((uint)__wireBytes[i + 2]) << 8) | ((uint)__wireBytes[i + 3]));
            i += 4;
            if ((structSize <= 4) || ((__index + structSize) > __indexLimit))
               valid = false;
            else
               __indexLimit = __index + structSize;
         }
			// hdr
			if (valid)
			{
				// A struct that ends right after its prefix is accepted with hdr unchanged.
				// Otherwise the header decodes itself within the struct limit and advances i.
				if (i == __indexLimit)
               valid = true;
            else if (!hdr.UnpackWireBytes(__wireBytes, ref i, __indexLimit))
               valid = false;
			}
			// numChannels
			if (valid)
			{
				if ((i + 4) <= __indexLimit)
				{
					numChannels = ((uint)__wireBytes[i]) << 24 | ((uint)__wireBytes[i + 1]) << 16 | ((uint)__wireBytes[i + 2]) << 8 | ((uint)__wireBytes[i + 3]);
					i += 4;
				}
				else 
            valid = i == __indexLimit;
			}
			// channelAttrs
			if (valid)
			{
				// Reached only when bytes remain, so the 4-byte count check in __UnpackHelper1
				// applies. Decoded elements are appended to channelAttrs, which is not cleared
				// first.
				if (i == __indexLimit)
               valid = true;
            else if (!__UnpackHelper1(__wireBytes, ref i, __indexLimit, channelAttrs))
               valid = false;
			}//channelAttrs

         if (valid)
            __index += structSize;

         return valid;
      }//UnpackWireBytes

      public byte[] PackWireBytes()
      {
         int structSize = WireByteSize;
         byte[] bytes = new byte[structSize];
         int i = 0;
         PackWireBytes(bytes, ref i, structSize);
         return bytes;
      }

      public void PackWireBytes(byte[] __destination, ref int __index)
      {
         PackWireBytes(__destination, ref __index, WireByteSize);
      }

      /// <summary>
      /// The order must match UnpackWireBytes: prefix, hdr, numChannels, then the element count and
      /// the elements.
      /// </summary>
      private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
      {
			__destination[__index++] = (byte)((__structSize >> 24) & 0xff);
			__destination[__index++] = (byte)((__structSize >> 16) & 0xff);
			__destination[__index++] = (byte)((__structSize >> 8) & 0xff);
			__destination[__index++] = (byte)(__structSize & 0xff);
			// hdr
			hdr.PackWireBytes(__destination, ref __index);
			// numChannels
			__destination[__index++] = (byte)((numChannels >> 24) & 0xff);
			__destination[__index++] = (byte)((numChannels >> 16) & 0xff);
			__destination[__index++] = (byte)((numChannels >> 8) & 0xff);
			__destination[__index++] = (byte)(numChannels & 0xff);
			// channelAttrs
			__PackHelper1(channelAttrs, __destination, ref __index);;
      }

      public JsonNode ToJson()
      {
         // hdr is left out, so a JSON round trip does not touch the header.
         var value = new JsonObject{
 {"numChannels", (System.Text.Json.Nodes.JsonNode)this.numChannels}, 
{"channelAttrs", this.__ToJsonHelper1(channelAttrs)}
			};
         return (JsonNode)value;
      }

      /// <summary>
      /// Appends the array's elements to channelAttrs instead of replacing its contents.
      /// </summary>
      public void FromJson(JsonNode jvalue)
      {
         this.numChannels = (uint)jvalue["numChannels"];
         __FromJsonHelper1(jvalue["channelAttrs"], channelAttrs);
      }

      JsonNode __ToJsonHelper1(List<PerChannelAttrs> __member)
      {
         var valueList = new JsonArray();
         foreach (var e in __member)
         {
            valueList.Add(e.ToJson());
         }
         return valueList;
      }

      /// <summary>
      /// Expects an array node. Each element is decoded into a new PerChannelAttrs before being
      /// added.
      /// </summary>
      void __FromJsonHelper1(JsonNode jvalue, List<PerChannelAttrs> __l)
      {
         foreach (JsonNode e in (JsonArray)jvalue)
         {
            PerChannelAttrs dst = new PerChannelAttrs();
            dst.FromJson(e);
            __l.Add(dst);
         }
      }

      /// <summary>
      /// Compares the header, then numChannels, then the lists element by element. An argument of
      /// another class throws InvalidCastException.
      /// </summary>
      public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
      {
         if (__otherObj == null)
            return false;
         var otherValue = (Configuration)__otherObj;
         if(!hdr.ValueEquals(otherValue.hdr))
            return false;
         if(numChannels != otherValue.numChannels)
            return false;
         if(!__CompareHelper1(channelAttrs, otherValue.channelAttrs))
            return false;
         return true;
      } //ValueEquals
      #endregion

      /// <summary>
      /// Reads the element count, then decodes up to that many elements. If the struct ends before
      /// the count is reached, the loop stops and reports success with the elements read so far. A
      /// failing element stops it with false, and that element is not added. Fewer than 4 bytes for
      /// the count returns false.
      /// </summary>
      bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<PerChannelAttrs> __sequenceList)
      {
         bool valid = true;
         if ((__currentIndex + 4) <= __indexLimit)
         {
            uint seqSize = ((uint)__wireBytes[__currentIndex++]) << 24 | 
                           ((uint)__wireBytes[__currentIndex++]) << 16 | 
                           ((uint)__wireBytes[__currentIndex++]) << 8 | 
                           ((uint)__wireBytes[__currentIndex++]);
            // i is int and seqSize is uint, so the comparison is done as long and a large count
            // does not wrap.
            for (int i = 0; i < seqSize; ++i)
            {
               var tmp = new PerChannelAttrs();
               if (__currentIndex == __indexLimit)
               {
                  valid = true;
                  break;
               }
               if (!tmp.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
               {
                  valid = false;
                  break;
               }
               __sequenceList.Add(tmp);
            }
            return valid;
         }
         return false;
      }//__UnpackHelper1

      /// <summary>
      /// Writes the list's own Count, not numChannels, as the element count.
      /// </summary>
      void __PackHelper1(List<PerChannelAttrs> __member, byte[] __destination, ref int __index)
      {
         Int32 sz = __member.Count;
         __destination[__index++] = (byte)((sz >> 24) & 0xFF);
         __destination[__index++] = (byte)((sz >> 16) & 0xFF);
         __destination[__index++] = (byte)((sz >> 8) & 0xFF);
         __destination[__index++] = (byte)(sz & 0xFF);
         foreach (var e in __member)
         {
            e.PackWireBytes(__destination, ref __index);
         }
      }

      /// <summary>
      /// Walks both sequences in step. [a, b] against [a] fails when the second sequence runs out,
      /// and [a] against [a, b] fails on the trailing MoveNext.
      /// </summary>
      bool __CompareHelper1(IEnumerable <PerChannelAttrs> __item1, IEnumerable <PerChannelAttrs> __item2)
      {
         using (var enumerator1 = __item1.GetEnumerator())
         using (var enumerator2 = __item2.GetEnumerator())
         {
            while (enumerator1.MoveNext())
            {
               if (!enumerator2.MoveNext())
                  return false; // Differing count
               if (!enumerator1.Current.ValueEquals(enumerator2.Current))
                  return false; // Differing value
            }
            if (enumerator2.MoveNext())
               return false; // Differing count
            return true;
         }
      }
   }//Configuration
}//namespace
