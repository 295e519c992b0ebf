/*
 * Holds a logic sequence configuration and converts it to and from a big-endian wire record and a
 * JSON object. The configuration is a header, a list of per-channel attributes, a list of logic
 * sources, a sequence count and an infinite flag. On the wire the record starts with its own total
 * length. Each list is a 4-byte item count followed by the items' own records. The unpacker stops
 * cleanly at any whole-field boundary and then skips to the declared end. JSON carries only the
 * two lists and the two scalar fields. ValueEquals compares every field, header included, in wire
 * order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.Attr;
using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.Logic;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe;

namespace Welvitec.CmdPipe.BOA2.LogicSequenceInterface
{
	/// <summary>
	///  Logic Sequence Configuration
	/// </summary>
	public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass, IBALogicConnectionConsumer
	{
		/// <summary>
		/// Header record packed first after the size prefix; ValueEquals compares it but JSON never
		/// carries it.
		/// </summary>
		private readonly	ConfigHeader			hdr;
		private readonly	List<PerChannelAttrs>	channelAttrs;
		private readonly	List<LogicSource>		logicInputs;
		/// <summary>
		/// Both scalars are packed after the two lists; on the wire the flag takes a full 4-byte
		/// word.
		/// </summary>
		private				uint					sequenceCount;
		private				bool					infinite;

		public Configuration()
		{
			hdr					= new ConfigHeader();
			channelAttrs		= new List<PerChannelAttrs>();
			logicInputs			= new List<LogicSource>();
			sequenceCount		= 0;
			infinite			= false;
		}

		public ConfigHeader Hdr
		{
			get { return hdr; }
		}

		public List<PerChannelAttrs> ChannelAttrs
		{
			get { return channelAttrs; }
		}

		/// <summary>
		/// Logic Source
		/// </summary>
		public List<LogicSource> LogicInputs
		{
			get { return logicInputs; }
		}

		public uint SequenceCount
		{
			get	{return sequenceCount;}
			set	{sequenceCount = value;}
		}

		public bool Infinite
		{
			get	{return infinite;}
			set	{infinite = value;}
		}
		////////////////////////////
		// IBAWireStructMarshalingClass
		/////////////////////////////
		public int WireByteSize
		{
			get
			{
				// The constant 20 includes the 4-byte size prefix, the 4-byte sequence count and
				// the 4-byte infinite word; each list adds its 4-byte count plus each item's
				// WireByteSize. Example: one channel with a 2-byte label (19 bytes) and no logic
				// inputs gives 20 + 23 + 4 = 47.
				return 20	+
					   __MemberSizeHelper1(channelAttrs)	+
					   __MemberSizeHelper2(logicInputs)	;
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

		public Object AsValue()
		{
			return this;
		}

		public bool UnpackWireBytes(byte[] __wireBytes)
		{
			var __index = 0;
			return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
		}

		public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			var __currentIndex		= __index;
			var __currentStructSize	= 0;
			// The first 4 bytes hold the big-endian total record length, and that length counts
			// those 4 bytes too.
			var __result			= (__currentIndex + 4) <= __indexLimit;

			if (__result)
			{
				__currentStructSize =	(__wireBytes[__currentIndex + 0] << 24) |
										(__wireBytes[__currentIndex + 1] << 16) |
										(__wireBytes[__currentIndex + 2] <<	8) |
										(__wireBytes[__currentIndex + 3]);
				__currentIndex += 4;
				// A length of 4 or less, which includes negative values from a set top bit, or one
				// running past the caller's limit, rejects the record.
				if ((__currentStructSize <= 4) || ((__index + __currentStructSize) > __indexLimit))
				{
					__result = false;
				}
				else
				{
					// From here the limit is this record's end, so the nested readers cannot
					// consume bytes of the next record.
					__indexLimit = __index + __currentStructSize;
					// Reaching the end at any field boundary counts as success, and fields not yet
					// reached keep their current values, so a record cut short after a whole field
					// still loads.
					if (__currentIndex == __indexLimit )
					{
						__result = true;
					}
					else if (!hdr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
					{
						__result = false;
					}
					else if (__currentIndex == __indexLimit)
					{
						__result = true;
					}
					else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, channelAttrs))
					{
						__result = false;
					}
					else if (__currentIndex == __indexLimit)
					{
						__result = true;
					}
					else if (!__UnpackHelper2(__wireBytes, ref __currentIndex, __indexLimit, logicInputs))
					{
						__result = false;
					}
					else	// sequence count
					{
						// Fewer than 4 bytes left is success only when none are left; 1 to 3 stray
						// bytes fail.
						if ((__currentIndex + 4) > __indexLimit)
						{
							__result = (__currentIndex == __indexLimit);
						}
						else
						{
							sequenceCount =	(uint) (__wireBytes[__currentIndex + 0] << 24) |
											(uint) (__wireBytes[__currentIndex + 1] << 16) |
											(uint) (__wireBytes[__currentIndex + 2] <<  8) |
											(uint) (__wireBytes[__currentIndex + 3]);
							__currentIndex += 4;
									
							if ((__currentIndex + 4) > __indexLimit)
							{
								__result = (__currentIndex == __indexLimit);
							}
							else
							{
								// Any nonzero byte in the 4-byte word reads as true, though the
								// packer only ever sets the last byte.
								infinite = (((__wireBytes[__currentIndex + 0] != 0)) ||
										   ((__wireBytes[__currentIndex + 1] != 0)) ||
										   ((__wireBytes[__currentIndex + 2] != 0)) ||
										   ((__wireBytes[__currentIndex + 3] != 0)));
								__currentIndex += 4;
							}
						}
					}
				}
			}

			// Advancing by the declared size rather than by __currentIndex skips trailing bytes
			// that are not read here and keeps the caller aligned on the next record. On failure
			// __index stays put, but fields decoded before the failure keep their new values.
			if (__result)
			{
				__index = __index + __currentStructSize;	// always advance by the size given in the packet header
			}

			return __result;
		}

		public byte[] PackWireBytes()
		{
			// WireByteSize both sizes the buffer and becomes the size prefix, so it must equal
			// what the writer below actually emits.
			var		__size			= WireByteSize;
			var		__destination	= new byte[__size];
			var		__index			= 0;
	
			PackWireBytes(__destination, ref __index, __size);

			return __destination;
		}

		public void PackWireBytes(byte[] __destination, ref int __index)
		{
			PackWireBytes(__destination, ref __index, WireByteSize);
		}

		/// <summary>
		/// The caller must leave at least __structSize bytes free from __index, and __index ends
		/// just past the last byte written. The order must match the unpacker: size, header,
		/// channel list, logic inputs, sequence count, infinite word.
		/// </summary>
		void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
		{
			__destination[__index++]	= (byte)(__structSize >> 24);
			__destination[__index++]	= (byte)(__structSize >> 16);
			__destination[__index++]	= (byte)(__structSize >>  8);
			__destination[__index++]	= (byte)(__structSize);
			hdr.PackWireBytes(__destination, ref __index);
			__PackHelper1(channelAttrs, __destination, ref __index);
			__PackHelper2(logicInputs, __destination, ref __index);
			__destination[__index++]	= (byte)(sequenceCount >> 24);
			__destination[__index++]	= (byte)(sequenceCount >> 16);
			__destination[__index++]	= (byte)(sequenceCount >>  8);
			__destination[__index++]	= (byte)(sequenceCount);
			// The flag goes out as three zero bytes followed by 1 or 0.
			__destination[__index++]	= (byte)0;
			__destination[__index++]	= (byte)0;
			__destination[__index++]	= (byte)0;
			__destination[__index++]	= (byte)((infinite)?(1):(0));
		}

		////////////////////////////
		// IBAJsonClass
		/////////////////////////////
		public JsonNode ToJson()
		{
			// The header is left out, so a JSON round trip never changes it.
			return new JsonObject()
				   {
					   {	"channelAttrs",		__ToJsonHelper1(channelAttrs)			},
					   {	"logicInputs",		__ToJsonHelper2(logicInputs)			},
					   {	"sequenceCount",	sequenceCount									},
					   {	"infinite",			infinite										}
				   };
		}

		/// <summary>
		/// Decoded items are appended to the existing lists, which are not cleared first. Each of
		/// the four keys must hold a value of the matching JSON kind, or the conversion throws.
		/// </summary>
		public void FromJson(JsonNode jvalue)
		{
			__FromJsonHelper1(jvalue["channelAttrs"],		channelAttrs);
			__FromJsonHelper2(jvalue["logicInputs"],		logicInputs);
			sequenceCount			= (uint)jvalue["sequenceCount"];
			infinite				= (bool)jvalue["infinite"];
		}

		private JsonNode __ToJsonHelper1(List<PerChannelAttrs> __member)
		{
			var __jarray		= new JsonArray();

			foreach (var __member_item in __member)
			{
				__jarray.Add(__member_item.ToJson());
			}
			return __jarray;
		}

		private JsonNode __ToJsonHelper2(List<LogicSource> __member)
		{
			var __jarray		= new JsonArray();

			foreach (var __member_item in __member)
			{
				__jarray.Add(__member_item.ToJson());
			}
			return __jarray;
		}

		private void __FromJsonHelper1(JsonNode jvalue,	List<PerChannelAttrs> __l)
		{
			// The node is cast to JsonArray, so a JSON value of another kind throws
			// InvalidCastException.
			foreach (var __member_item in (JsonArray)jvalue)
			{
				var __member		= new PerChannelAttrs();
				__member.FromJson(__member_item);
				__l.Add(__member);
			}
		}

		private void __FromJsonHelper2(JsonNode jvalue,	List<LogicSource> __l)
		{
			foreach (var __member_item in (JsonArray)jvalue)
			{
				var __member		= new LogicSource();
				__member.FromJson(__member_item);
				__l.Add(__member);
			}
		}

		////////////////////////////
		// IBAObjectClass
		/////////////////////////////
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if (__otherObj == null)
			{
				return false;
			}

			// The cast throws InvalidCastException when the other object is not a Configuration;
			// the first field that differs returns false.
			var __other			= (Configuration)__otherObj;


			if (hdr.ValueEquals(__other.hdr) == false)
			{
				return false;
			}
			if (__CompareHelper1(channelAttrs, __other.channelAttrs) == false)
			{
				return false;
			}
			if (__CompareHelper2(logicInputs, __other.logicInputs) == false)
			{
				return false;
			}
			if (sequenceCount != __other.sequenceCount)
			{
				return false;
			}
			if (infinite != __other.infinite)
			{
				return false;
			}
			return true;
		}

		////////////////////////////
		// boilerplate
		/////////////////////////////
		private int __MemberSizeHelper1(List<PerChannelAttrs> __member)
		{
			// The starting 4 is the big-endian item count written before the items. Example: two
			// 19-byte items give 4 + 38 = 42.
			var			__items	= 4;

			foreach (var __member_item in __member)
			{
				__items += __member_item.WireByteSize;
			}
			return __items;
		}

		private int __MemberSizeHelper2(List<LogicSource> __member)
		{
			var			__items	= 4;

			foreach (var __member_item in __member)
			{
				__items += __member_item.WireByteSize;
			}
			return __items;
		}

		private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<PerChannelAttrs> __sequenceList)
		{
			if ((__currentIndex + 4) <= __indexLimit)
			{
				// The count is unsigned and big-endian; every item is then read against the same
				// record-end limit.
				var			__sequenceLen	=	(uint) (__wireBytes[__currentIndex + 0] << 24) |
												(uint) (__wireBytes[__currentIndex + 1] << 16) |
												(uint) (__wireBytes[__currentIndex + 2] <<  8) |
												(uint) (__wireBytes[__currentIndex + 3]);

				__currentIndex += 4;
				for (var i = 0; i < __sequenceLen; i++)
				{
					var			__sequenceItem	= new PerChannelAttrs();
					// Hitting the limit before all counted items are read means the list is
					// truncated, and that fails rather than returning a short list.
					if (__currentIndex == __indexLimit)
					{
						return false;
					}
					if (__sequenceItem.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit) == false)
					{
						return false;
					}
					__sequenceList.Add(__sequenceItem);
				}
				return true;
			}
			return false;
		}

		private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<LogicSource> __sequenceList)
		{
			if ((__currentIndex + 4) <= __indexLimit)
			{
				// Same layout as __UnpackHelper1: a 4-byte count, then that many LogicSource
				// records, all bounded by the enclosing record's end.
				var			__sequenceLen	=	(uint) (__wireBytes[__currentIndex + 0] << 24) |
												(uint) (__wireBytes[__currentIndex + 1] << 16) |
												(uint) (__wireBytes[__currentIndex + 2] <<  8) |
												(uint) (__wireBytes[__currentIndex + 3]);

				__currentIndex += 4;
				for (var i = 0; i < __sequenceLen; i++)
				{
					var			__sequenceItem	= new LogicSource();
					if (__currentIndex == __indexLimit)
					{
						return false;
					}
					if (__sequenceItem.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit) == false)
					{
						return false;
					}
					__sequenceList.Add(__sequenceItem);
				}
				return true;
			}
			return false;
		}

		private void __PackHelper1(List<PerChannelAttrs> __member, byte[] __destination, ref int __index)
		{
			// The count goes out big-endian in 4 bytes, matching what __UnpackHelper1 reads back.
			var __items	= __member.Count;

			__destination[__index++]	= (byte)(__items >> 24);
			__destination[__index++]	= (byte)(__items >> 16);
			__destination[__index++]	= (byte)(__items >>  8);
			__destination[__index++]	= (byte)(__items);
			foreach (var __member_item in __member)
			{
				__member_item.PackWireBytes(__destination, ref __index);
			}
		}

		private void __PackHelper2(List<LogicSource> __member, byte[] __destination, ref int __index)
		{
			var __items	= __member.Count;

			__destination[__index++]	= (byte)(__items >> 24);
			__destination[__index++]	= (byte)(__items >> 16);
			__destination[__index++]	= (byte)(__items >>  8);
			__destination[__index++]	= (byte)(__items);
			foreach (var __member_item in __member)
			{
				__member_item.PackWireBytes(__destination, ref __index);
			}
		}

		private bool __CompareHelper1(IEnumerable<PerChannelAttrs> __item1, IEnumerable<PerChannelAttrs> __item2)
		{
			// Walks both sequences in step; they are equal only if every pair matches by
			// ValueEquals and both end together. Example: [a, b] against [a] fails when the second
			// list cannot advance to a second item.
			using var	item1Enum	= __item1.GetEnumerator();
			using var	item2Enum	= __item2.GetEnumerator();

			while (item1Enum.MoveNext())
			{
				if (!item2Enum.MoveNext())
				{
					return false; //__item1 is longer 
				}
				if (item1Enum.Current.ValueEquals(item2Enum.Current) == false)
				{
					return false; //items not equal
				}
			}
			if (item2Enum.MoveNext())
			{
				return false; //__item2 is longer
			}
			return true;
		}

		private bool __CompareHelper2(IEnumerable<LogicSource> __item1, IEnumerable<LogicSource> __item2)
		{
			// Same lockstep comparison as __CompareHelper1, applied to LogicSource items.
			using var	item1Enum	= __item1.GetEnumerator();
			using var	item2Enum	= __item2.GetEnumerator();

			while (item1Enum.MoveNext())
			{
				if (!item2Enum.MoveNext())
				{
					return false; //__item1 is longer 
				}
				if (item1Enum.Current.ValueEquals(item2Enum.Current) == false)
				{
					return false; //items not equal
				}
			}
			if (item2Enum.MoveNext())
			{
				return false; //__item2 is longer
			}
			return true;
		}
	}
}
