/*
 * Holds three unsigned 32-bit values (announce id, priority, timeout) and a list of 32-bit zone
 * values, and converts them to and from a big-endian byte layout and a JSON object. The byte
 * layout is a 4-byte total size that counts itself, then the three 4-byte fields, then a 4-byte
 * zone count followed by 4 bytes per zone. PackWireBytes sizes its output from WireByteSize.
 * UnpackWireBytes reads the size header first and keeps all later reads inside that span.
 * Unpacking and FromJson write into the existing instance and add zones to the list it already
 * holds.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.AVBTypes;

namespace Welvitec.CmdPipe.BOA2.PagingDevice
{
public sealed class PageEventStatus : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
	private UInt32 announceId;
	private UInt32 priority;
	private UInt32 timeoutSeconds;
	/// <summary>
	/// A read-only reference: callers change zones through the Zones list, and unpacking and
	/// FromJson add to this same list.
	/// </summary>
	private readonly List<uint> zones;

	public PageEventStatus()
	{
		announceId = 0; priority = 0; timeoutSeconds = 0; zones = new List<uint>();
	}

	public UInt32 AnnounceId
	{
		get { return announceId; }
		set { announceId = value; }
	}
	public UInt32 Priority
	{
		get { return priority; }
		set { priority = value; }
	}
	public UInt32 TimeoutSeconds
	{
		get { return timeoutSeconds; }
		set { timeoutSeconds = value; }
	}
	public List<uint> Zones
	{
		get { return zones; }
	}

	/// <summary>
	/// The 4 size bytes plus three 4-byte fields give 16, then 4 bytes of count and 4 per zone;
	/// with two zones this is 16 + 4 + 8 = 28.
	/// </summary>
	public int WireByteSize { get { return 16 + (4 + (Zones.Count * 4)); } }
	public bool SizeIsConstant { get { return false; }}

	public Type ValueType()
	{
		return typeof(PageEventStatus);
	}

	public object AsValue()
	{
		return this;
	}

	public bool UnpackWireBytes(byte[] __wireBytes)
	{
		Int32 __localIndex = 0;
		return UnpackWireBytes(__wireBytes, ref __localIndex, __wireBytes.Length);
	}

	/// <summary>
	/// Decodes one struct starting at __index. Only on success does it move __index past the
	/// declared struct size, so any bytes inside that size but after the zones are skipped. A
	/// struct may end early at a field boundary: fields past its end keep their current values, and
	/// the result is still true.
	/// </summary>
	public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
	{
		int __localIndex = __index;
		int __structSize = 0;
		bool __retVal = __localIndex+4 <= __indexLimit;
		if (__retVal)
		{
			__structSize = __wireBytes[__localIndex]<<24 |__wireBytes[__localIndex+1]<<16 | __wireBytes[__localIndex+2]<<8 | __wireBytes[__localIndex+3];
			__localIndex += 4;
			// A size of 4 or less would hold no fields, and a size running past __indexLimit means
			// the buffer is too short. Otherwise the limit is narrowed to this struct's end, e.g.
			// __index 10 and size 28 give a limit of 38.
			if( (__structSize <= 4) || (__index + __structSize > __indexLimit) )
			{
				__retVal = false;
			}
			else
			{
				__indexLimit = __index + __structSize;
			}
		}

		if(__retVal)
		{
		if(__localIndex+4 > __indexLimit)
		{
			// Fewer than 4 bytes left is success only when no bytes are left; a stray 1 to 3 bytes
			// fails the decode.
			__retVal =__localIndex == __indexLimit;
		}
		else
		{
			announceId = (uint) (__wireBytes[__localIndex]<<24 |__wireBytes[__localIndex+1]<<16 | __wireBytes[__localIndex+2]<<8 | __wireBytes[__localIndex+3]);
			__localIndex += 4;
					if(__localIndex+4 > __indexLimit)
		{
			__retVal =__localIndex == __indexLimit;
		}
		else
		{
			priority = (uint) (__wireBytes[__localIndex]<<24 |__wireBytes[__localIndex+1]<<16 | __wireBytes[__localIndex+2]<<8 | __wireBytes[__localIndex+3]);
			__localIndex += 4;
					if(__localIndex+4 > __indexLimit)
		{
			__retVal =__localIndex == __indexLimit;
		}
		else
		{
			timeoutSeconds = (uint) (__wireBytes[__localIndex]<<24 |__wireBytes[__localIndex+1]<<16 | __wireBytes[__localIndex+2]<<8 | __wireBytes[__localIndex+3]);
			__localIndex += 4;
		}
		}
		}
		}

		if (__retVal)
		{
			System.Diagnostics.Debug.Assert(zones is List<uint>);
			System.Diagnostics.Debug.Assert(__indexLimit == __localIndex || __localIndex+4<=__indexLimit);
			// No bytes left means the zone list is absent, which counts as success and leaves the
			// list unchanged.
			if(__indexLimit == __localIndex)
			{
				__retVal = true;
			}
			else if(!__UnpackHelper1(__wireBytes, ref __localIndex, __indexLimit, zones))
			{
				__retVal = false;
			}
		}

		if(__retVal)
		{
			__index = __index + __structSize;
		}
		return __retVal;
	}

	public byte[] PackWireBytes()
	{
		var __structSize = WireByteSize;
		var __retVal = new byte[__structSize];
		var __index = 0;
		PackWireBytes(__retVal, ref __index, __structSize);

		return __retVal;
	}

	public void PackWireBytes(byte[] __destination, ref int __index)
	{
		PackWireBytes(__destination, ref __index, WireByteSize);
	}

	/// <summary>
	/// Writes the header and fields in wire order from __index and advances it. The caller must
	/// supply at least __structSize bytes from __index, which PackWireBytes() does by allocating
	/// exactly WireByteSize.
	/// </summary>
	private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
	{
		__destination[__index++] = (byte) (__structSize >> 24);
		__destination[__index++] = (byte) (__structSize >> 16);
		__destination[__index++] = (byte) (__structSize >> 8);
		__destination[__index++] = (byte) __structSize;
		__destination[__index++] = (byte) (announceId >> 24);
		__destination[__index++] = (byte) (announceId >> 16);
		__destination[__index++] = (byte) (announceId >> 8);
		__destination[__index++] = (byte) announceId;
		__destination[__index++] = (byte) (priority >> 24);
		__destination[__index++] = (byte) (priority >> 16);
		__destination[__index++] = (byte) (priority >> 8);
		__destination[__index++] = (byte) priority;
		__destination[__index++] = (byte) (timeoutSeconds >> 24);
		__destination[__index++] = (byte) (timeoutSeconds >> 16);
		__destination[__index++] = (byte) (timeoutSeconds >> 8);
		__destination[__index++] = (byte) timeoutSeconds;
		__PackHelper1(zones, __destination, ref __index);
	}

	public JsonNode ToJson()
	{
		var __retVal = new JsonObject
		 {
			{ "announceId", this.announceId },
			{ "priority", this.priority },
			{ "timeoutSeconds", this.timeoutSeconds },
			{ "zones", __ToJsonHelper1(this.zones)}
		 };

		return (JsonNode) __retVal;
	}

	/// <summary>
	/// Each field is converted from its JSON node; zones are added after any entries already in the
	/// list.
	/// </summary>
	public void FromJson(JsonNode jvalue)
	{
		announceId = (UInt32) jvalue["announceId"];
		priority = (UInt32) jvalue["priority"];
		timeoutSeconds = (UInt32) jvalue["timeoutSeconds"];
		__FromJsonHelper1(jvalue["zones"], zones);
	}

	private JsonNode __ToJsonHelper1(List<uint> __member)
	{
		var __retVal = new JsonArray();
		foreach(var __node in __member)
		{
			__retVal.Add(__node);
		}
		return __retVal;
	}
	private void __FromJsonHelper1(JsonNode jvalue, List<uint> __l)
	{
		foreach (JsonNode __node in (JsonArray) jvalue)
		{
			__l.Add((uint) __node);
		}
	}

	public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
	{
		if (__otherObj == null) return false;
		// The cast throws InvalidCastException when the other object is not a PageEventStatus.
		var __castOtherObj = (PageEventStatus) __otherObj;
		if(this.announceId != __castOtherObj.announceId) return false;
		if(this.priority != __castOtherObj.priority) return false;
		if(this.timeoutSeconds != __castOtherObj.timeoutSeconds) return false;
		if(!__CompareHelper1(this.zones, __castOtherObj.zones)) return false;
		return true;
	}

	/// <summary>
	/// Reads a 4-byte element count, then that many 4-byte big-endian values, checking before each
	/// value that 4 bytes remain. A count larger than the data returns false, with the values read
	/// so far already added to the list.
	/// </summary>
	private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<uint> __sequenceList)
	{
		bool __retVal = true;
		if(__currentIndex+4 <= __indexLimit)
		{
			uint __sequenceSize = (uint) (__wireBytes[__currentIndex]<<24 |__wireBytes[__currentIndex+1]<<16 | __wireBytes[__currentIndex+2]<<8 | __wireBytes[__currentIndex+3]);
			__currentIndex = __currentIndex + 4;
			for (int __i=0; __i < __sequenceSize; __i++)
			{
				if(__currentIndex+4 > __indexLimit)
				{
					return false;
				}
				uint __unpackElement = (uint) (__wireBytes[__currentIndex]<<24 |__wireBytes[__currentIndex+1]<<16 | __wireBytes[__currentIndex+2]<<8 | __wireBytes[__currentIndex+3]);;
						__currentIndex = __currentIndex + 4;
				__sequenceList.Add(__unpackElement);
			}
			return __retVal;
		}

		return false;
	}
	private void __PackHelper1(List<uint> __member, byte[] __destination, ref int __index)
	{
		{
			int __len = __member.Count;
			__destination[__index++] = (byte) (__len >> 24);
			__destination[__index++] = (byte) (__len >> 16);
			__destination[__index++] = (byte) (__len >> 8);
			__destination[__index++] = (byte) (__len);
			foreach (uint __elem in __member)
			{
				__destination[__index++] = (byte) (__elem >> 24);
				__destination[__index++] = (byte) (__elem >> 16);
				__destination[__index++] = (byte) (__elem >> 8);
				__destination[__index++] = (byte) __elem;
			}
		}
	}
	/// <summary>
	/// Equal only when both sequences have the same length and the same values in the same order.
	/// </summary>
	private bool __CompareHelper1(IEnumerable<uint> __item1, IEnumerable<uint> __item2)
	{
		using(var item1Enumerator = __item1.GetEnumerator())
		using(var item2Enumerator = __item2.GetEnumerator())
		{
			while(item1Enumerator.MoveNext())
			{
				if(!item2Enumerator.MoveNext()) return false; // __item2 was shorter than __item1
				if(item1Enumerator.Current != item2Enumerator.Current) return false; // __item1 element is different
			}
			return !item2Enumerator.MoveNext(); // return true if both has ended.
		}
	}
}
}
