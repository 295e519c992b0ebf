/*
 * Holds the output block's configuration and converts it between a length-prefixed big-endian wire
 * form, JSON and value comparison. On the wire it is a 4-byte total size, then the header, a
 * counted list of PerChannelAttrs, a 4-byte latency and the address. The private helpers handle
 * that list for sizing, packing, unpacking, JSON and comparison. Unpacking ends successfully when
 * the bytes run out exactly at a field boundary, and later fields keep their earlier values. Both
 * unpacking and FromJson append to the existing channel list instead of replacing it.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.AttechOutputInterface
{
	public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		private readonly Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader hdr;
		public Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader Hdr
		{
			get { return hdr; }
		}

		/// <summary>
		/// The reference is read-only but the contents are mutable, so callers add channels through
		/// ChannelAttrs.
		/// </summary>
		private readonly List<PerChannelAttrs> channelAttrs;
		public List<PerChannelAttrs> ChannelAttrs
		{
			get { return channelAttrs; }
		}

		private UInt32 latencyInMicroseconds;
		public UInt32 LatencyInMicroseconds
		{
			get { return  latencyInMicroseconds; }
			set { latencyInMicroseconds = value; }
		}

		private readonly Welvitec.CmdPipe.BOA2.BOA.Address addr;
		public Welvitec.CmdPipe.BOA2.BOA.Address Addr
		{
			get { return addr; }
		}

		public Configuration()
		{
			hdr = new Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader();
			channelAttrs = new List<PerChannelAttrs>();
			latencyInMicroseconds = 0;
			addr = new Welvitec.CmdPipe.BOA2.BOA.Address();
		}

		public Int32 WireByteSize
		{
			// Pack allocates exactly this many bytes, so the fixed 32 has to cover the 4-byte size
			// prefix, the 4-byte latency and whatever hdr and addr write. Example: two channels
			// named "L" and "R" take 30 bytes each, giving a list of 4 + 60 = 64 and a total of
			// 96.
			get { return 32 + __MemberSizeHelper1(channelAttrs); }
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
			int __index = 0;
			return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
		}
		
		public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			int __currentIndex = __index;
			Int32 __structSize = 0;
			bool __parse = true;

			if (__currentIndex + 4 > __indexLimit) __parse = false;
			if (__parse)
			{
				__structSize = ((Int32)__wireBytes[__currentIndex++] << 24) | ((Int32)__wireBytes[__currentIndex++] << 16) | ((Int32)__wireBytes[__currentIndex++] << 8) | (Int32)__wireBytes[__currentIndex++];
				// A size of 4 or less, or one that runs past the caller's limit, is rejected
				// before any field is read.
				if (__structSize <= 4 || __index + __structSize > __indexLimit) __parse = false;
				if (__parse)
				{
					// Narrowing the limit to this struct's end keeps nested parsers from reading
					// into whatever follows it.
					__indexLimit = __index + __structSize;

					// Reaching the limit here means only the size was sent, which counts as
					// success with every field left as it was.
					if (__currentIndex == __indexLimit) __parse = true;
					else {
						if (!hdr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) __parse=false;

						if (__parse)
						{
							if (__currentIndex == __indexLimit) __parse = true;
							else {
								if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, channelAttrs)) __parse=false;

								if (__parse)
								{
									// With fewer than 4 bytes left, success depends on exactly
									// none being left, so a partial latency fails.
									if (__currentIndex + 4 > __indexLimit) __parse = __currentIndex == __indexLimit;
									else
									{
										latencyInMicroseconds = (UInt32)__wireBytes[__currentIndex++] << 24 | (UInt32)__wireBytes[__currentIndex++] << 16 | (UInt32)__wireBytes[__currentIndex++] << 8 | (UInt32)__wireBytes[__currentIndex++];
										if (__currentIndex == __indexLimit) __parse = true;
										else {
											if (!addr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) __parse=false;
										}
									}
								}
							}
						}
					}
				}
			}
			// Advancing by the declared size rather than by __currentIndex skips any bytes inside
			// the struct that no field consumed. On failure __index stays put, though fields
			// already read keep their new values.
			if (__parse) { __index = __index + __structSize; }
			return __parse;
		}

		public byte[] PackWireBytes()
		{
			
			int __size = this.WireByteSize;
			
			byte[] __bytes = new byte[__size];
			
			int __index  = 0;
			
			this.PackWireBytes(__bytes, ref __index, __size);
			
			return __bytes;
			
		}
		
		public void PackWireBytes(byte[] __destination, ref int __index)
		{
			this.PackWireBytes(__destination, ref __index, this.WireByteSize);
		}
		
		/// <summary>
		/// The caller must provide at least __structSize bytes from __index. Every multi-byte value
		/// is written most significant byte first.
		/// </summary>
		private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
		{
			__destination[__index++] = (byte)(__structSize >> 24);
			__destination[__index++] = (byte)(__structSize >> 16);
			__destination[__index++] = (byte)(__structSize >> 8);
			__destination[__index++] = (byte)__structSize;
			hdr.PackWireBytes(__destination, ref __index);
			__PackHelper1(channelAttrs, __destination, ref __index);
			__destination[__index++] = (byte)(latencyInMicroseconds >> 24);
			__destination[__index++] = (byte)(latencyInMicroseconds >> 16);
			__destination[__index++] = (byte)(latencyInMicroseconds >> 8);
			__destination[__index++] = (byte)latencyInMicroseconds;
			addr.PackWireBytes(__destination, ref __index);
		}
		
		/// <summary>
		/// hdr is not included, so the JSON carries only the channels, the latency and the address.
		/// </summary>
		public JsonNode ToJson()
		{
			JsonObject jvalue = new JsonObject ();
			jvalue ["channelAttrs"] = __ToJsonHelper1(channelAttrs);
			jvalue ["latencyInMicroseconds"] = latencyInMicroseconds;
			jvalue ["addr"] = addr.ToJson ();

			return jvalue;
		}
		
		public void FromJson(JsonNode jvalue)
		{
			__FromJsonHelper1(jvalue ["channelAttrs"], channelAttrs);
			latencyInMicroseconds = (UInt32)jvalue ["latencyInMicroseconds"];
			addr.FromJson(jvalue["addr"]);
		}
		
		private JsonNode __ToJsonHelper1(List<PerChannelAttrs> __member)
		{
			var jvalue = new JsonArray();
			foreach (var __value in __member)
			{
				jvalue.Add(__value.ToJson());
			}
			return jvalue;
		}

		private void __FromJsonHelper1(JsonNode jvalue, List<PerChannelAttrs> __l)
		{
			var jArray = (JsonArray)jvalue;
			foreach (var __value in jArray)
			{
				var newValue = new PerChannelAttrs();
				newValue.FromJson (__value);
				__l.Add (newValue);
			}
		}
		
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if (__otherObj == null) return false;
			// A non-Configuration argument makes this cast throw rather than return false.
			Configuration __castVal = (Configuration)__otherObj;
			if (this.hdr.ValueEquals(__castVal.hdr) == false) return false;
			if ((__CompareHelper1(this.channelAttrs, __castVal.channelAttrs)) == false) return false;
			if (this.latencyInMicroseconds != __castVal.latencyInMicroseconds) return false;
			if (this.addr.ValueEquals(__castVal.addr) == false) return false;
			return true;
		}

		private Int32 __MemberSizeHelper1(List<PerChannelAttrs> __member)
		{
			Int32 __wireByteSizeAcc = 4;
			foreach (var __value in __member)
			{
				__wireByteSizeAcc += __value.WireByteSize;
			}
			return __wireByteSizeAcc;
		}
		
		private bool __UnpackHelper1(byte[] __wireBytes, ref Int32 __currentIndex, Int32 __indexLimit, List<PerChannelAttrs> __sequenceList)
		{
			if (__currentIndex + 4 <= __indexLimit)
			{
				uint __seqLength = (((uint)__wireBytes[__currentIndex++] << 24) | ((uint)__wireBytes[__currentIndex++] << 16) | ((uint)__wireBytes[__currentIndex++] << 8) | (uint)__wireBytes[__currentIndex++]);
				// A count larger than the entries present is tolerated: the loop stops once the
				// limit is reached and still returns true.
				for (int __seqIdx = 0; __seqIdx < __seqLength; ++__seqIdx)
				{
					var __value = new PerChannelAttrs();
					if (__currentIndex == __indexLimit) { break; }
					if (__value.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit) == false) { return false; }
					__sequenceList.Add(__value);
				}
				return true;
			}
			return false;
		}

		private void __PackHelper1(List<PerChannelAttrs> __member, byte[] __destination, ref Int32 __index)
		{
			int __listCount = __member.Count;
			__destination[__index++] = (byte)(__listCount >> 24);
			__destination[__index++] = (byte)(__listCount >> 16);
			__destination[__index++] = (byte)(__listCount >> 8);
			__destination[__index++] = (byte)__listCount;
			foreach (var __value in __member)
			{
				__value.PackWireBytes(__destination, ref __index);
			}
		}

		/// <summary>
		/// The sequences are equal only when they have the same length and every pair matches by
		/// ValueEquals. For [a, b] against [a], the second step finds the second enumerator
		/// exhausted and returns false.
		/// </summary>
		private bool __CompareHelper1(IEnumerable<PerChannelAttrs> __item1, IEnumerable<PerChannelAttrs> __item2)
		{
			var enum_1 = __item1.GetEnumerator();
			var enum_2 = __item2.GetEnumerator();
			try
			{
				bool isValid_1 = enum_1.MoveNext();
				bool isValid_2 = enum_2.MoveNext();
				while (isValid_1)
				{
					if (isValid_2 == false) { return false; }
					if (enum_1.Current.ValueEquals(enum_2.Current) == false) { return false; }
					isValid_1 = enum_1.MoveNext();
					isValid_2 = enum_2.MoveNext();
				}
				return isValid_2 == false;
			}
			finally
			{
				enum_1.Dispose();
				enum_2.Dispose();
			}
		}
	}
}
