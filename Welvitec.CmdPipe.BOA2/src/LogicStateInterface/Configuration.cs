using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using Schema;
using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.ControlObject;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.AttributeInterface;
using Welvitec.CmdPipe.BOA2.LogicInterface;
using Welvitec.CmdPipe.BOA2.Logic;

namespace Welvitec.CmdPipe.BOA2.LogicStateInterface
{
	/// <summary>
	/// { "configuration", 32769, { { "__baseClass", "LOGIC" },{ "LogicInputs", "PERSISTENT_RM 32770 LIST" } },{ "__baseClass", "LOGIC" },{ "LogicInputs", "PERSISTENT_RM 32770 LIST" } }
	/// </summary>
	public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass, IBALogicConnectionConsumer
	{
		public Configuration()
		{
			hdr = new ConfigHeader();
			channelAttrs = new List<PerChannelAttrs>();
			isSelector = false;
			logicInputs = new List<LogicSource>();
		}

		/// <summary>
		/// VALUE ConfigHeader HDR
		/// </summary>
		public ConfigHeader Hdr { get { return hdr; } }

		/// <summary>
		/// VALUE LIST ChannelAttrs
		/// </summary>
		public List<PerChannelAttrs> ChannelAttrs { get { return channelAttrs; } }

		/// <summary>
		/// BOOL IsSelector DEFAULT(false)
		/// </summary>
		public bool IsSelector { get { return isSelector; } set { isSelector = value; } }

		/// <summary>
		/// VALUE LogicSource LogicInputs
		/// </summary>
		public List<LogicSource> LogicInputs { get { return logicInputs; } }

		/// <summary>
		/// WireByteSize
		/// </summary>
		public int WireByteSize { get { return 16 + __MemberSizeHelper1(channelAttrs) + __MemberSizeHelper2(logicInputs); } }

		/// <summary>
		/// SizeIsConstant
		/// </summary>
		public bool SizeIsConstant { get { return false; } }

		/// <summary>
		/// ValueType
		/// </summary>
		public Type ValueType()
		{
			return typeof(Configuration);
		}

		/// <summary>
		/// AsValue()
		/// </summary>
		public object AsValue()
		{
			return this;
		}

		/// <summary>
		/// Unpack(byte[] __wireBytes)
		/// </summary>
		public bool UnpackWireBytes(byte[] __wireBytes)
		{
			int __index = 0;
			return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
		}

		/// <summary>
		/// Unpack(byte[] __wireBytes, ref int __index, int __indexLimit)
		/// </summary>
		public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			int __currentIndex = __index;
			int wireSize = 0;
			bool ok = true;

			// Unpack the size of this structure
			if ((__currentIndex + 4) <= __indexLimit)
			{
				wireSize = (__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3];
				__currentIndex += 4;

				// The size must exceed the 4-byte prefix and fit before the caller's limit, or
				// nothing is read and the index is left unchanged.
				if ((wireSize <= 4) || ((__index + wireSize) > __indexLimit))
				{
					ok = false;
				}
				else
				{
					// From here on, nested reads are bounded by this structure's own declared size
					// rather than the caller's limit.
					__indexLimit = (__index + wireSize);

					// A record may end early after any whole member; members not present keep
					// their current values.
					if (__currentIndex == __indexLimit)
					{
						ok = true;
					}
					else if (!hdr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
					{
						ok = false;
					}
					else if (__currentIndex == __indexLimit)
					{
						ok = true;
					}
					else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, channelAttrs))
					{
						ok = false;
					}
					else if ((__currentIndex + 4) <= __indexLimit)
					{
						// Any nonzero byte in the 4-byte field reads as true, though packing only
						// ever writes 0 or 1 in the last byte.
						isSelector = (__wireBytes[__currentIndex] != 0) || (__wireBytes[__currentIndex + 1] != 0) || (__wireBytes[__currentIndex + 2] != 0) || (__wireBytes[__currentIndex + 3] != 0);
						__currentIndex = (__currentIndex + 4);

						if (__currentIndex == __indexLimit)
							ok = true;
						else if (!__UnpackHelper2(__wireBytes, ref __currentIndex, __indexLimit, logicInputs))
							ok = false;
					}
					else
						ok = (__currentIndex == __indexLimit);
				}
			}
			else
				ok = false;

			// The caller's index moves by the declared size, not by the bytes consumed, so
			// trailing bytes inside the record are skipped.
			if (ok)
				__index += wireSize;

			return ok;
		}

		/// <summary>
		/// Pack()
		/// </summary>
		public byte[] PackWireBytes()
		{
			// Size is computed once and reused for the prefix, so the buffer and the written
			// length agree; WireByteSize must match exactly what the helper writes.
			int __structSize = WireByteSize;
			byte[] __tmp = new byte[__structSize];
			int __index = 0;
			PackWireBytes(__tmp, ref __index, __structSize);
			return __tmp;
		}

		/// <summary>
		/// Pack(byte[] __destination, ref int __index)
		/// </summary>
		public void PackWireBytes(byte[] __destination, ref int __index)
		{
			// The destination must have WireByteSize bytes free from the index; no bounds check is
			// made before writing.
			PackWireBytes(__destination, ref __index, WireByteSize);
		}

		/// <summary>
		/// PackWireBytes helper
		/// </summary>
		void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
		{
			// Pack the size of this structure
			__destination[__index++] = (byte)(__structSize >> 24);
			__destination[__index++] = (byte)(__structSize >> 16);
			__destination[__index++] = (byte)(__structSize >> 8);
			__destination[__index++] = (byte)(__structSize);

			hdr.PackWireBytes(__destination, ref __index);

			__PackHelper1(channelAttrs, __destination, ref __index);

			__destination[__index++] = 0;
			__destination[__index++] = 0;
			__destination[__index++] = 0;
			__destination[__index++] = (byte)((isSelector != false) ? 1 : 0);

			__PackHelper2(logicInputs, __destination, ref __index);
		}

		/// <summary>
		/// ToJson()
		/// </summary>
		public JsonNode ToJson()
		{
			// The header is not part of the JSON form, so a JSON round trip leaves it unchanged.
			return new JsonObject()
			{
					{ "channelAttrs", __ToJsonHelper1(channelAttrs) },
					{ "isSelector", isSelector },
					{ "logicInputs", __ToJsonHelper2(logicInputs) }
			};
		}

		/// <summary>
		/// FromJson
		/// </summary>
		public void FromJson(JsonNode jvalue)
		{
			// The lists are appended to, not cleared first; missing keys or wrong types throw from
			// the casts.
			__FromJsonHelper1((JsonArray)jvalue["channelAttrs"], channelAttrs);
			isSelector = (bool)jvalue["isSelector"];
			__FromJsonHelper2((JsonArray)jvalue["logicInputs"], logicInputs);
		}

		/// <summary>
		/// Json helper functions
		/// </summary>
		JsonNode __ToJsonHelper1(List<PerChannelAttrs> __member)
		{
			var array = new JsonArray();
			foreach  (var memberVal in __member)
				array.Add(memberVal.ToJson());
			return array;
		}

		/// <summary>
		/// Json helper functions
		/// </summary>
		JsonNode __ToJsonHelper2(List<LogicSource> __member)
		{
			var array = new JsonArray();
			foreach  (var memberVal in __member)
				array.Add(memberVal.ToJson());
			return array;
		}

		/// <summary>
		/// FromJson helper functions
		/// </summary>
		void __FromJsonHelper1(JsonArray jvalue, List<PerChannelAttrs> __l)
		{
			foreach (JsonNode _jvalue in jvalue)
			{
				var tmp = new PerChannelAttrs();
				tmp.FromJson(_jvalue);
				__l.Add(tmp);
			}
		}

		/// <summary>
		/// FromJson helper functions
		/// </summary>
		void __FromJsonHelper2(JsonArray jvalue, List<LogicSource> __l)
		{
			foreach (JsonNode _jvalue in jvalue)
			{
				var tmp = new LogicSource();
				tmp.FromJson(_jvalue);
				__l.Add(tmp);
			}
		}

		/// <summary>
		/// ValueEquals
		/// </summary>
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if (__otherObj == null)
				return false;

			// The cast throws if the other object is not a Configuration.
			var other = (Configuration)__otherObj;

			if (!hdr.ValueEquals(other.hdr))
				return false;

			if (!__CompareHelper1(channelAttrs, other.channelAttrs))
				return false;

			if (isSelector != other.isSelector)
				return false;

			if (!__CompareHelper2(logicInputs, other.logicInputs))
				return false;

			return true;
		}

		/// <summary>
		/// private helper functions
		/// </summary>
		int __MemberSizeHelper1(List<PerChannelAttrs> __member)
		{
			// Starts at 4 for the element-count prefix; an empty list costs 4 bytes.
			int __wireSize = 4;
			foreach  (var memberVal in __member)
				__wireSize += memberVal.WireByteSize;
			return __wireSize;
		}

		/// <summary>
		/// private helper functions
		/// </summary>
		int __MemberSizeHelper2(List<LogicSource> __member)
		{
			int __wireSize = 4;
			foreach  (var memberVal in __member)
				__wireSize += memberVal.WireByteSize;
			return __wireSize;
		}

		/// <summary>
		/// private helper functions
		/// </summary>
		bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<PerChannelAttrs> __sequenceList) // This is a Variable-length array of VALUE;
		{
			bool ok = true;

			// The count is read as unsigned, but each element is checked against the limit before
			// it is read, so a large count fails on the data instead of allocating.
			if ((__currentIndex + 4) <= __indexLimit)
			{
				// Unpack the number of values in this sequence
				UInt32 __length =  (UInt32)(__wireBytes[__currentIndex] << 24) |
				(UInt32)(__wireBytes[__currentIndex + 1] << 16) |
				(UInt32)(__wireBytes[__currentIndex + 2] << 8) |
				__wireBytes[__currentIndex + 3];
				__currentIndex += 4;

				for (int i = 0; i < __length; i++)
				{
					var __val = new PerChannelAttrs();
					// Running out of data before the declared count is reached fails the whole
					// unpack; the elements already added remain in the list.
					if (__currentIndex == __indexLimit) // No data left
					{
						return false;
					}

					if (!__val.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
					{
						return false;
					}

					__sequenceList.Add(__val);
				}

				return ok;
			}
			return false;
		}

		/// <summary>
		/// private helper functions
		/// </summary>
		bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<LogicSource> __sequenceList) // This is a Variable-length array of VALUE;
		{
			bool ok = true;

			if ((__currentIndex + 4) <= __indexLimit)
			{
				// Unpack the number of values in this sequence
				UInt32 __length =  (UInt32)(__wireBytes[__currentIndex] << 24) |
				(UInt32)(__wireBytes[__currentIndex + 1] << 16) |
				(UInt32)(__wireBytes[__currentIndex + 2] << 8) |
				__wireBytes[__currentIndex + 3];
				__currentIndex += 4;

				for (int i = 0; i < __length; i++)
				{
					var __val = new LogicSource();
					if (__currentIndex == __indexLimit) // No data left
					{
						return false;
					}

					if (!__val.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
					{
						return false;
					}

					__sequenceList.Add(__val);
				}

				return ok;
			}
			return false;
		}

		/// <summary>
		/// private helper functions
		/// </summary>
		void __PackHelper1(List<PerChannelAttrs> __member, byte[] __destination, ref int __index) // This is a Variable-length array of VALUE;
		{
			// Pack the length of this sequence
			int __length = __member.Count;
			// Big-endian element count, followed by each element in its own size-prefixed form.
			__destination[__index++] = (byte)(__length >> 24);
			__destination[__index++] = (byte)(__length >> 16);
			__destination[__index++] = (byte)(__length >> 8);
			__destination[__index++] = (byte)__length;

			foreach (var __val in __member)
			{
				__val.PackWireBytes(__destination, ref __index);
			}
		}

		/// <summary>
		/// private helper functions
		/// </summary>
		void __PackHelper2(List<LogicSource> __member, byte[] __destination, ref int __index) // This is a Variable-length array of VALUE;
		{
			// Pack the length of this sequence
			int __length = __member.Count;
			__destination[__index++] = (byte)(__length >> 24);
			__destination[__index++] = (byte)(__length >> 16);
			__destination[__index++] = (byte)(__length >> 8);
			__destination[__index++] = (byte)__length;

			foreach (var __val in __member)
			{
				__val.PackWireBytes(__destination, ref __index);
			}
		}

		/// <summary>
		/// private helper functions
		/// </summary>
		bool __CompareHelper1(IEnumerable<PerChannelAttrs> __item1, IEnumerable<PerChannelAttrs> __item2) 
		{
			IEnumerator<PerChannelAttrs> __enumerator1 = __item1.GetEnumerator();
			IEnumerator<PerChannelAttrs> __enumerator2 = __item2.GetEnumerator();

			try
			{
				// Lists are equal only with the same length and pairwise equal elements in order;
				// two empty lists are equal.
				while (__enumerator1.MoveNext())
				{
					if (!__enumerator2.MoveNext())
					{
						return false;
					}
					if (!__enumerator1.Current.ValueEquals(__enumerator2.Current))
					{
						return false;
					}
				}
				// enumerator 2 still has more stuff
				return !__enumerator2.MoveNext();
			}
			finally
			{
				__enumerator1.Dispose();
				__enumerator2.Dispose();
			}
		}

		/// <summary>
		/// private helper functions
		/// </summary>
		bool __CompareHelper2(IEnumerable<LogicSource> __item1, IEnumerable<LogicSource> __item2) 
		{
			IEnumerator<LogicSource> __enumerator1 = __item1.GetEnumerator();
			IEnumerator<LogicSource> __enumerator2 = __item2.GetEnumerator();

			try
			{
				while (__enumerator1.MoveNext())
				{
					if (!__enumerator2.MoveNext())
					{
						return false;
					}
					if (!__enumerator1.Current.ValueEquals(__enumerator2.Current))
					{
						return false;
					}
				}
				// enumerator 2 still has more stuff
				return !__enumerator2.MoveNext();
			}
			finally
			{
				__enumerator1.Dispose();
				__enumerator2.Dispose();
			}
		}

		//////////////////// Private data members ////////////////////

		readonly ConfigHeader hdr;
		readonly List<PerChannelAttrs> channelAttrs;
		bool isSelector;
		readonly List<LogicSource> logicInputs;
	}
}
