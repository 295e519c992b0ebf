/*
 * Serializes a configuration made of a header and a variable-length list of per-channel records to
 * and from a big-endian wire layout and JSON, and compares two instances by value. The wire form
 * is a 4-byte length that counts itself, then the header, a 4-byte entry count and the entries in
 * order. Unpacking narrows its read limit to that length so nested unpacks stay inside the struct.
 * Packing needs a destination sized from WireByteSize, and the JSON form carries only the channel
 * list.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.BlockInterface;

namespace Welvitec.CmdPipe.BOA2.TITransmitInterface
{
	public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		private readonly ConfigHeader hdr;
		/// <summary>
		/// Unpacking and FromJson append to this list and never clear it.
		/// </summary>
		private readonly List<PerChannelAttrs> channelAttrs;

		public Configuration()
		{
			this.hdr = new ConfigHeader();
			this.channelAttrs = new List<PerChannelAttrs>();
		}
		public ConfigHeader Hdr {
			get { return this.hdr; }
		}

		public List<PerChannelAttrs> ChannelAttrs {
			get { return this.channelAttrs; }
		}
		public int WireByteSize {
			// Counts 12 bytes for the length prefix and header, 4 for the entry count and 24 per
			// entry; with two entries that is 12 + 4 + 48 = 64, the value also written as the
			// length prefix.
			get { return 12 + (4 + this.channelAttrs.Count * 24); }
		}

		public bool SizeIsConstant {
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
			int __index = 0;
			return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
		}

		public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			int __currentIndex = __index;
			int __structSize = 0;
				// The length prefix needs 4 bytes; shorter input fails with __index unchanged.
				bool __ok = (__currentIndex + 4) <= __indexLimit;
			if (__ok) {
				__structSize = (__wireBytes[__currentIndex++] << 24) |
						(__wireBytes[__currentIndex++] << 16) |
						(__wireBytes[__currentIndex++] << 8) |
						(__wireBytes[__currentIndex++] << 0);
				// A length of 4 or less, a negative one from a set top bit, or one running past
				// the limit is rejected; otherwise the limit shrinks to the struct end so nested
				// reads cannot go beyond it.
				if ((__structSize > 4) && ((__index + __structSize) <= __indexLimit)) {
					__indexLimit = __index + __structSize;
				} else {
					__ok = false;
				}
			}
			if (__ok) {
				// A struct holding only its prefix leaves header and list untouched, and the list
				// is read only if bytes remain after the header.
				if (__currentIndex != __indexLimit) { 
					__ok = hdr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit);
					if (__ok && (__currentIndex != __indexLimit)) { 
						__ok = this.__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, this.channelAttrs);
					}
				}
			}
			if (__ok) {
				// Advances by the declared length, not by the bytes consumed, so trailing bytes
				// inside the struct are skipped; on failure __index stays put.
				__index = __index + __structSize;
			}
			return __ok;
		}

		public byte[] PackWireBytes()
		{
			int __structSize = this.WireByteSize;
			byte[] __wireBytes = new byte[__structSize];
			int __index = 0;
			this.PackWireBytes(__wireBytes, ref __index, __structSize);
			return __wireBytes;
		}

		/// <summary>
		/// The destination must have WireByteSize bytes free from __index; nothing checks the room.
		/// </summary>
		public void PackWireBytes(byte[] __destination, ref int __index)
		{
			PackWireBytes(__destination, ref __index, this.WireByteSize);
		}

		private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
		{
			__destination[__index++] = (byte)(__structSize >> 24);
			__destination[__index++] = (byte)(__structSize >> 16);
			__destination[__index++] = (byte)(__structSize >> 8);
			__destination[__index++] = (byte)(__structSize >> 0);
			hdr.PackWireBytes(__destination, ref __index);
			__PackHelper1(this.channelAttrs, __destination, ref __index);
		}

		public JsonNode ToJson()
		{
			return new JsonObject {
				{"channelAttrs", this.__ToJsonHelper1(this.channelAttrs)}
			};
		}

		public void FromJson(JsonNode jvalue)
		{
			// Expects an array under channelAttrs; the header is not read from JSON.
			this.__FromJsonHelper1(jvalue["channelAttrs"], this.channelAttrs);
		}

		private JsonNode __ToJsonHelper1(List<PerChannelAttrs> __member)
		{
			JsonArray __jlist = new JsonArray();
			foreach(PerChannelAttrs __listitem in __member) {
				__jlist.Add(__listitem.ToJson());
			}
			return __jlist;
		}

		private void __FromJsonHelper1(JsonNode jvalue, List<PerChannelAttrs> __l)
		{
			foreach(JsonNode __listitem in (JsonArray)jvalue) {
				PerChannelAttrs __item = new PerChannelAttrs();
				__item.FromJson(__listitem);
				__l.Add(__item);
			}
		}
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if (__otherObj == null) return false;
			// A non-null argument of another type makes this cast throw instead of returning
			// false.
			Configuration __item2 = (Configuration)__otherObj;
			if(!this.hdr.ValueEquals(__item2.hdr)) {
				return false;
			}
			if(!this.__CompareHelper1(this.channelAttrs, __item2.channelAttrs)) {
				return false;
			}
			return true;
		}

		private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<PerChannelAttrs>	__sequenceList)
		{
			if ((__currentIndex + 4) <= __indexLimit) {
				uint __count = ((uint)__wireBytes[__currentIndex++] << 24) |
					((uint)__wireBytes[__currentIndex++] << 16) |
					((uint)__wireBytes[__currentIndex++] << 8) |
					(uint)__wireBytes[__currentIndex++];
				for (uint  __current = 0; __current < __count; __current++) {
					PerChannelAttrs __next = new PerChannelAttrs();
					// Each declared entry needs at least one byte left; hitting the limit first
					// fails and leaves already decoded entries in the list.
					if (__currentIndex == __indexLimit) {
						return false;
					}
					if (!__next.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) {
						return false;
					}
					__sequenceList.Add(__next);
				}
				return true;
			}
			return false;
		}


		private void __PackHelper1(List<PerChannelAttrs> __member, byte[] __destination, ref int __index)
		{
			int __count =  __member.Count;
			__destination[__index++] = (byte)(__count >> 24);
			__destination[__index++] = (byte)(__count >> 16);
			__destination[__index++] = (byte)(__count >> 8);
			__destination[__index++] = (byte)(__count >> 0);
			foreach (PerChannelAttrs __next in __member) {
				__next.PackWireBytes(__destination, ref __index);
			}
		}

		/// <summary>
		/// True only when both sequences have the same length and pairwise equal entries in the
		/// same order.
		/// </summary>
		private bool __CompareHelper1(IEnumerable<PerChannelAttrs> __item1, IEnumerable<PerChannelAttrs> __item2)
		{
			using (IEnumerator<PerChannelAttrs> __e1 = __item1.GetEnumerator(),__e2 = __item2.GetEnumerator())
			{
				while (__e1.MoveNext()) {
					if (!__e2.MoveNext()) return false;
					if (!__e1.Current.ValueEquals(__e2.Current)) return false;
				}
			   return !__e2.MoveNext();
			}
		}

	}
}
