/*
 * Converts a configuration made of a header and a list of per-channel records to and from a
 * big-endian, length-prefixed wire format and to and from JSON, and compares two configurations by
 * value. Packing writes a 4-byte total size, then the header, then a 4-byte channel count followed
 * by each channel record. Unpacking reads the same order and bounds every nested read by the
 * declared size. The JSON form carries only the channel list.
 */
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.ClassCode;
using System.Collections.Generic;

using System;

using System.Text.Json.Nodes;
using System.Diagnostics.CodeAnalysis;

// DO NOT CHANGE THE NAMESPACE
namespace Welvitec.CmdPipe.BOA2.VoIPReceiveInterface
{
	public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		private readonly ConfigHeader hdr;	
		private readonly List<PerChannelAttrs> channelAttrs;
			
		public Configuration ()
		{
			hdr = new ConfigHeader();
			channelAttrs = new List<PerChannelAttrs>();
		}

		public ConfigHeader Hdr { get { return hdr; } }
		public List<PerChannelAttrs> ChannelAttrs { get { return channelAttrs; } }

		/// <summary>
		/// The size is 12 bytes, plus a 4-byte count, plus 20 bytes per channel, so 3 channels give
		/// 12 + 4 + 60 = 76.
		/// </summary>
		public Int32 WireByteSize { get { return (12+(((4+(channelAttrs.Count*20)))));} }
		public Boolean SizeIsConstant { get { return false; } }

		public Type ValueType() { return typeof(Configuration); }
		public Object AsValue() { return this; }
		public Boolean UnpackWireBytes(Byte[] __wireBytes)
		{
			Int32 __i = 0;
			return UnpackWireBytes(__wireBytes, ref __i, __wireBytes.Length);
		}
		public Boolean UnpackWireBytes(Byte[] __wireBytes, ref Int32 __index, Int32 __indexLimit)
		{
			// This works on a local copy: the caller's index moves only at End, and by the
			// declared size rather than the bytes consumed, so trailing bytes inside the struct
			// are skipped.
			Int32 index = __index;
			Int32 structSize = 0;
			Boolean __success = true;

			if (index + 4 > __indexLimit)
			{
				return false;
			}

			structSize = ((((0|__wireBytes[index++]) << 0x18) | (__wireBytes[index++] << 0x10) | (__wireBytes[index++] << 0x8) | __wireBytes[index++]));
			// The declared size includes its own 4-byte prefix, so a value of 4 or less means the
			// struct has no body and is rejected.
			if (structSize <= 4) return false;
			Int32 structSizeLimit = __index + structSize;

			if (structSizeLimit > __indexLimit) return false;
			// From here on, every nested read is capped at this struct's end, not at the buffer's
			// end.
			__indexLimit = structSizeLimit;			

			// If the data ends exactly after the prefix or the header, this still counts as
			// success, and the later members keep their current values.
			if (index == __indexLimit) { goto End; }
			if (!hdr.UnpackWireBytes(__wireBytes, ref index, __indexLimit)) { __success = false; goto End; }
			if (index == __indexLimit) { goto End; }
			if (!__UnpackHelper1(__wireBytes, ref index, __indexLimit, channelAttrs)) { __success = false; goto End; }

		End:
			if (__success)
				__index += structSize;
			return __success;
		}

		public Byte[] PackWireBytes()
		{
			Int32 __size = WireByteSize;
			Byte[] dest = new Byte[__size];
			Int32 i = 0;
			PackWireBytes(dest, ref i, __size);
			return dest;
		}

		/// <summary>
		/// From __index onward, the destination must have room for WireByteSize bytes.
		/// </summary>
		public void PackWireBytes(Byte[] __destination, ref Int32 __index)
		{
		    PackWireBytes(__destination, ref __index, WireByteSize);
		}

		private void PackWireBytes(Byte[] __destination, ref Int32 __index, Int32 __structSize)
		{
			__destination[__index++] = (Byte) (__structSize >> 24);
			__destination[__index++] = (Byte) (__structSize >> 16);
			__destination[__index++] = (Byte) (__structSize >> 8);
			__destination[__index++] = (Byte) __structSize;

			hdr.PackWireBytes(__destination, ref __index);
			__PackHelper1(channelAttrs, __destination, ref __index);
		}		
		public JsonNode ToJson()
		{
			return new JsonObject
			{
				["channelAttrs"] = __ToJsonHelper1(channelAttrs)
			};
		}

		/// <summary>
		/// Entries are appended to the existing list, and the header is left untouched. If the key
		/// is missing, the loop throws.
		/// </summary>
		public void FromJson (JsonNode jvalue)
		{
			__FromJsonHelper1(jvalue["channelAttrs"], channelAttrs);
		}
		private JsonNode __ToJsonHelper1(List<PerChannelAttrs> __member) {
			JsonArray __a = new JsonArray();
			foreach (PerChannelAttrs __o in __member){
				__a.Add(__o.ToJson());
			}
			return __a;
		}
		private void __FromJsonHelper1(JsonNode jvalue, List<PerChannelAttrs> __l) {
			foreach(JsonNode jo in (JsonArray)jvalue) {
				PerChannelAttrs __o = new PerChannelAttrs();
				__o.FromJson(jo); 
				__l.Add(__o);
			}
		}


		public Boolean ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if (__otherObj == null) return false;
			// If the other object is not a Configuration, the cast throws.
			Configuration __value = (Configuration) __otherObj;

			if (!hdr.ValueEquals(__value.hdr)) return false;
			if (!__CompareHelper1(channelAttrs, __value.channelAttrs)) return false;


			return true;
		}
		private Boolean __UnpackHelper1(Byte[] __wireBytes, ref Int32 __currentIndex, Int32 __indexLimit, List<PerChannelAttrs> __sequenceList)
		{
			Boolean success = true;

			if (__currentIndex + 4 > __indexLimit) return false;

			UInt32 count = (UInt32) (((UInt32)(__wireBytes[__currentIndex + 0]) << 24) | ((UInt32)(__wireBytes[__currentIndex + 1]) << 16) | ((UInt32)(__wireBytes[__currentIndex + 2]) << 8) | (UInt32)(__wireBytes[__currentIndex + 3]));
			__currentIndex += 4;
			// The list is cleared before decoding, so unpacking replaces the channels rather than
			// adding to them.
			__sequenceList.Clear();
			PerChannelAttrs i;

			for(UInt32 __i = 0; __i < count; __i++) {
				i = new PerChannelAttrs();

				// The buffer check comes before each element. A huge count therefore fails once
				// the data runs out, instead of reading past this struct.
				if (__currentIndex == __indexLimit) {
					return false;
				}

				if (!i.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) {
					return false;
				}
				__sequenceList.Add(i);
			}
			return success;
		}
		private void __PackHelper1(List<PerChannelAttrs> __member, Byte[] __destination, ref Int32 __index)
		{
			Int32 arrayCount = __member.Count;
			__destination[__index++] = (Byte) (arrayCount >> 24);
			__destination[__index++] = (Byte) (arrayCount >> 16);
			__destination[__index++] = (Byte) (arrayCount >> 8);
			__destination[__index++] = (Byte) arrayCount;
			foreach (PerChannelAttrs __o in __member)
			{
				__o.PackWireBytes(__destination, ref __index);
			}
		}
		/// <summary>
		/// This returns true only when both sequences have the same length and match pair by pair,
		/// in order.
		/// </summary>
		private Boolean __CompareHelper1(IEnumerable<PerChannelAttrs> __item1, IEnumerable<PerChannelAttrs> __item2)
		{
			IEnumerator<PerChannelAttrs> enum1 = __item1.GetEnumerator();
			IEnumerator<PerChannelAttrs> enum2 = __item2.GetEnumerator();
			using (enum1) 
			using (enum2)
			{
				while (enum1.MoveNext())
				{
					if (!enum2.MoveNext()) return false;
					if (!enum1.Current.ValueEquals(enum2.Current)) return false;
				}
				return !enum2.MoveNext();
			}
		}
	}

}
