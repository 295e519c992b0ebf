/*
 * Holds two strings, a DataFormat value, a 16-bit suffix and two byte lists, and converts them to
 * and from a big-endian byte layout and a JSON object. The byte layout starts with a 4-byte total
 * size. Each string follows as a 4-byte length that counts a trailing zero byte, then its UTF-8
 * bytes, then that zero. Next come a 4-byte format value and a 2-byte suffix. Each list follows as
 * a 4-byte count and then one byte per element. WireByteSize drives allocation for packing, while
 * unpacking reads the size header and stays within that span; unpacking and FromJson overwrite
 * fields in place and add list elements to the lists already held.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using System.Text;
using Welvitec.CmdPipe.BOA2.AVBTypes;

namespace Welvitec.CmdPipe.BOA2.PagingDevice
{
public sealed class PageStream : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
	private String type;
	private String streamName;
	private DataFormat format;
	private UInt16 streamIdSuffix;
	/// <summary>
	/// Both MAC lists are fixed references exposed through read-only properties; callers, unpacking
	/// and FromJson all fill these same lists.
	/// </summary>
	private readonly List<byte> primaryMacAddr;
	private readonly List<byte> secondaryMacAddr;

	public PageStream()
	{
		type = string.Empty; streamName = string.Empty; format = DataFormat.LINEAR_PCM; streamIdSuffix = 0; primaryMacAddr = new List<byte>(); secondaryMacAddr = new List<byte>();
	}

	public String Type
	{
		get { return type; }
		set { type = value; }
	}
	public String StreamName
	{
		get { return streamName; }
		set { streamName = value; }
	}
	public DataFormat Format
	{
		get { return format; }
		set { format = value; }
	}
	public UInt16 StreamIdSuffix
	{
		get { return streamIdSuffix; }
		set { streamIdSuffix = value; }
	}
	public List<byte> PrimaryMacAddr
	{
		get { return primaryMacAddr; }
	}
	public List<byte> SecondaryMacAddr
	{
		get { return secondaryMacAddr; }
	}

	/// <summary>
	/// The 10 covers the size header, the 4-byte format and the 2-byte suffix. Each string adds its
	/// UTF-8 length plus 4 length bytes and 1 zero byte, and each list adds 4 plus its count. Type
	/// "ab", an empty name, six primary bytes and no secondary bytes give 10 + 7 + 5 + 10 + 4 = 36.
	/// </summary>
	public int WireByteSize { get { return 10 + (Encoding.UTF8.GetBytes(type).Length + 5) + (Encoding.UTF8.GetBytes(streamName).Length + 5) + (4 + (PrimaryMacAddr.Count))  + (4 + (SecondaryMacAddr.Count))
	 + 0; } }
	public bool SizeIsConstant { get { return false; }}

	public Type ValueType()
	{
		return typeof(PageStream);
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
	/// Decodes one struct from __index, advancing __index by the declared size only on success.
	/// Fields are read in wire order until the struct's span runs out. A span ending exactly at a
	/// field boundary is accepted and leaves the remaining fields with their current values, while
	/// a partial field fails the decode.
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
			// Sizes of 4 or less hold no fields, and sizes past __indexLimit overrun the buffer;
			// otherwise reads are limited to this struct's span.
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
			__retVal =__localIndex == __indexLimit;
		}
		else
		{
			uint __strLen = (uint) (__wireBytes[__localIndex]<<24 |__wireBytes[__localIndex+1]<<16 | __wireBytes[__localIndex+2]<<8 | __wireBytes[__localIndex+3]);
			__localIndex = __localIndex + 4;
			// The length is added as a long, so a huge 32-bit length cannot wrap around and slip
			// past the limit check.
			if(__localIndex + (long) __strLen > __indexLimit)
			{
				__retVal = false;
			}
			else
			{
				// The stored length counts the trailing zero byte, so length - 1 bytes are decoded
				// and the last byte is not read as text; a length of 0 or 1 gives an empty string.
				// For "ab" the length is 3 and 2 bytes are decoded.
				if(__strLen > 1)
				{
					type = Encoding.UTF8.GetString(__wireBytes, __localIndex, (int) __strLen - 1);
				}
				else
				{
					type = string.Empty;
				}
				// Skips the full stored length, including the zero byte.
				__localIndex = __localIndex + (int) __strLen;

		if(__localIndex+4 > __indexLimit)
		{
			__retVal =__localIndex == __indexLimit;
		}
		else
		{
			uint __streamNameStrLen = (uint) (__wireBytes[__localIndex]<<24 |__wireBytes[__localIndex+1]<<16 | __wireBytes[__localIndex+2]<<8 | __wireBytes[__localIndex+3]);
			__localIndex = __localIndex + 4;
			if(__localIndex + (long) __streamNameStrLen > __indexLimit)
			{
				__retVal = false;
			}
			else
			{
				if(__streamNameStrLen > 1)
				{
					streamName = Encoding.UTF8.GetString(__wireBytes, __localIndex, (int) __streamNameStrLen - 1);
				}
				else
				{
					streamName = string.Empty;
				}
				__localIndex = __localIndex + (int) __streamNameStrLen;

		if(__localIndex+4 > __indexLimit)
		{
			__retVal =__localIndex == __indexLimit;
		}
		else
		{
			// The 4-byte value is cast to DataFormat as is, so a number with no named member is
			// kept as that number.
			format = (DataFormat) (__wireBytes[__localIndex]<<24 |__wireBytes[__localIndex+1]<<16 | __wireBytes[__localIndex+2]<<8 | __wireBytes[__localIndex+3]);
			__localIndex += 4;
					// The suffix needs only 2 bytes, unlike the 4-byte fields before it.
					if(__localIndex+2 > __indexLimit)
		{
			__retVal =__localIndex == __indexLimit;
		}
		else
		{
			streamIdSuffix = (UInt16) (__wireBytes[__localIndex]<<8 | __wireBytes[__localIndex+1]);
			__localIndex += 2;
		}
		}
		}
		}
		}
		}
		}

		if (__retVal)
		{
			System.Diagnostics.Debug.Assert(primaryMacAddr is List<byte>);
			System.Diagnostics.Debug.Assert(__indexLimit == __localIndex || __localIndex+4<=__indexLimit);
			// No bytes left means both MAC lists are absent. With 1 to 3 bytes left, the helper's
			// 4-byte count check fails, so the decode returns false.
			if(__indexLimit == __localIndex)
			{
				__retVal = true;
			}
			else if(!__UnpackHelper1(__wireBytes, ref __localIndex, __indexLimit, primaryMacAddr))
			{
				__retVal = false;
			}
		}

		if (__retVal)
		{
			System.Diagnostics.Debug.Assert(secondaryMacAddr is List<byte>);
			System.Diagnostics.Debug.Assert(__indexLimit == __localIndex || __localIndex+4<=__indexLimit);
			// The secondary list may be absent even when the primary list is present.
			if(__indexLimit == __localIndex)
			{
				__retVal = true;
			}
			else if(!__UnpackHelper2(__wireBytes, ref __localIndex, __indexLimit, secondaryMacAddr))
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
	/// Writes every field in wire order from __index and advances it; the caller must provide
	/// __structSize bytes from __index. Each string's length field is its UTF-8 byte count plus one
	/// for the zero byte written after it, e.g. 3 for "ab".
	/// </summary>
	private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
	{
		__destination[__index++] = (byte) (__structSize >> 24);
		__destination[__index++] = (byte) (__structSize >> 16);
		__destination[__index++] = (byte) (__structSize >> 8);
		__destination[__index++] = (byte) __structSize;
		var __utf8Bytes = Encoding.UTF8.GetBytes(type);
		int __typestrLen = __utf8Bytes.Length+1;
		__destination[__index++] = (byte) (__typestrLen >> 24);
		__destination[__index++] = (byte) (__typestrLen >> 16);
		__destination[__index++] = (byte) (__typestrLen >> 8);
		__destination[__index++] = (byte) __typestrLen;
		__utf8Bytes.CopyTo(__destination, __index);
		__index += __utf8Bytes.Length;
		__destination[__index++] = 0;
		__utf8Bytes = Encoding.UTF8.GetBytes(streamName);
		int __streamNamestrLen = __utf8Bytes.Length+1;
		__destination[__index++] = (byte) (__streamNamestrLen >> 24);
		__destination[__index++] = (byte) (__streamNamestrLen >> 16);
		__destination[__index++] = (byte) (__streamNamestrLen >> 8);
		__destination[__index++] = (byte) __streamNamestrLen;
		__utf8Bytes.CopyTo(__destination, __index);
		__index += __utf8Bytes.Length;
		__destination[__index++] = 0;
		__destination[__index++] = (byte) ((int) format >> 24);
		__destination[__index++] = (byte) ((int) format >> 16);
		__destination[__index++] = (byte) ((int) format >> 8);
		__destination[__index++] = (byte) format;
		__destination[__index++] = (byte) (streamIdSuffix >> 8);
		__destination[__index++] = (byte) streamIdSuffix;
		__PackHelper1(primaryMacAddr, __destination, ref __index);
		__PackHelper2(secondaryMacAddr, __destination, ref __index);
	}

	/// <summary>
	/// The format is written by its enum name, which FromJson reads back with Enum.Parse; the MAC
	/// lists become arrays of numbers.
	/// </summary>
	public JsonNode ToJson()
	{
		var __retVal = new JsonObject
		 {
			{ "type", this.type },
			{ "streamName", this.streamName },
			{ "format", this.format.ToString()},
			{ "streamIdSuffix", this.streamIdSuffix },
			{ "primaryMacAddr", __ToJsonHelper1(this.primaryMacAddr)},
			{ "secondaryMacAddr", __ToJsonHelper2(this.secondaryMacAddr)}
		 };

		return (JsonNode) __retVal;
	}

	/// <summary>
	/// Strings and numbers are converted from their nodes; MAC bytes are added after any bytes
	/// already in the lists.
	/// </summary>
	public void FromJson(JsonNode jvalue)
	{
		type = (String) jvalue["type"];
		streamName = (String) jvalue["streamName"];
		format = (DataFormat) Enum.Parse(typeof(DataFormat), jvalue["format"].ToString());
		streamIdSuffix = (UInt16) jvalue["streamIdSuffix"];
		__FromJsonHelper1(jvalue["primaryMacAddr"], primaryMacAddr);
		__FromJsonHelper2(jvalue["secondaryMacAddr"], secondaryMacAddr);
	}

	private JsonNode __ToJsonHelper1(List<byte> __member)
	{
		var __retVal = new JsonArray();
		foreach(var __node in __member)
		{
			__retVal.Add(__node);
		}
		return __retVal;
	}
	private JsonNode __ToJsonHelper2(List<byte> __member)
	{
		var __retVal = new JsonArray();
		foreach(var __node in __member)
		{
			__retVal.Add(__node);
		}
		return __retVal;
	}
	private void __FromJsonHelper1(JsonNode jvalue, List<byte> __l)
	{
		foreach (JsonNode __node in (JsonArray) jvalue)
		{
			__l.Add((byte) __node);
		}
	}
	private void __FromJsonHelper2(JsonNode jvalue, List<byte> __l)
	{
		foreach (JsonNode __node in (JsonArray) jvalue)
		{
			__l.Add((byte) __node);
		}
	}

	public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
	{
		if (__otherObj == null) return false;
		// The cast throws InvalidCastException if the other object is not a PageStream. Strings
		// compare by value, and lists compare by length and element order.
		var __castOtherObj = (PageStream) __otherObj;
		if(this.type != __castOtherObj.type) return false;
		if(this.streamName != __castOtherObj.streamName) return false;
		if(this.format != __castOtherObj.format) return false;
		if(this.streamIdSuffix != __castOtherObj.streamIdSuffix) return false;
		if(!__CompareHelper1(this.primaryMacAddr, __castOtherObj.primaryMacAddr)) return false;
		if(!__CompareHelper2(this.secondaryMacAddr, __castOtherObj.secondaryMacAddr)) return false;
		return true;
	}

	/// <summary>
	/// Reads a 4-byte count, then that many single bytes, checking before each one that a byte
	/// remains. A count beyond the data returns false, with the bytes read so far left in the list.
	/// </summary>
	private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<byte> __sequenceList)
	{
		bool __retVal = true;
		if(__currentIndex+4 <= __indexLimit)
		{
			uint __sequenceSize = (uint) (__wireBytes[__currentIndex]<<24 |__wireBytes[__currentIndex+1]<<16 | __wireBytes[__currentIndex+2]<<8 | __wireBytes[__currentIndex+3]);
			__currentIndex = __currentIndex + 4;
			for (int __i=0; __i < __sequenceSize; __i++)
			{
				if ((__indexLimit == __currentIndex) || (__currentIndex + 1 > __indexLimit))
				{
					return false;
				}
				byte __unpackElement = __wireBytes[__currentIndex++];
				__sequenceList.Add(__unpackElement);				
			}
			return __retVal;
		}

		return false;
	}
	/// <summary>
	/// Same decoding as __UnpackHelper1, used for the secondary MAC list.
	/// </summary>
	private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<byte> __sequenceList)
	{
		bool __retVal = true;
		if(__currentIndex+4 <= __indexLimit)
		{
			uint __sequenceSize = (uint) (__wireBytes[__currentIndex]<<24 |__wireBytes[__currentIndex+1]<<16 | __wireBytes[__currentIndex+2]<<8 | __wireBytes[__currentIndex+3]);
			__currentIndex = __currentIndex + 4;
			for (int __i=0; __i < __sequenceSize; __i++)
			{
				if ((__indexLimit == __currentIndex) || (__currentIndex + 1 > __indexLimit))
				{
					return false;
				}
				byte __unpackElement = __wireBytes[__currentIndex++];
				__sequenceList.Add(__unpackElement);				
			}
			return __retVal;
		}

		return false;
	}
	/// <summary>
	/// Writes a 4-byte big-endian count and then each byte unchanged; __PackHelper2 does the same
	/// for the secondary list.
	/// </summary>
	private void __PackHelper1(List<byte> __member, byte[] __destination, ref int __index)
	{
		{
			int __len = __member.Count;
			__destination[__index++] = (byte) (__len >> 24);
			__destination[__index++] = (byte) (__len >> 16);
			__destination[__index++] = (byte) (__len >> 8);
			__destination[__index++] = (byte) (__len);
			foreach (byte __elem in __member)
			{
				__destination[__index++] = __elem;
			}
		}
	}
	private void __PackHelper2(List<byte> __member, byte[] __destination, ref int __index)
	{
		{
			int __len = __member.Count;
			__destination[__index++] = (byte) (__len >> 24);
			__destination[__index++] = (byte) (__len >> 16);
			__destination[__index++] = (byte) (__len >> 8);
			__destination[__index++] = (byte) (__len);
			foreach (byte __elem in __member)
			{
				__destination[__index++] = __elem;
			}
		}
	}
	/// <summary>
	/// Equal only for the same length and the same bytes in the same order; __CompareHelper2 works
	/// the same way.
	/// </summary>
	private bool __CompareHelper1(IEnumerable<byte> __item1, IEnumerable<byte> __item2)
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
	private bool __CompareHelper2(IEnumerable<byte> __item1, IEnumerable<byte> __item2)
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
