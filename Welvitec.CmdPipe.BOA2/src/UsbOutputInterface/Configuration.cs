using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.BOA;
using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.UsbCommon;

namespace Welvitec.CmdPipe.BOA2.UsbOutputInterface
{
/// <summary>
/// BA marshaling container
/// </summary>
public sealed class Configuration: IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
	// class data members.
	private readonly ConfigHeader hdr;
	private readonly List<PerChannelAttrs> channelAttrs;
	private readonly Address addr;
	private TerminalType termType;
	private BitDepth bitsPerSmpl;

	public Configuration()
	{
		hdr = new ConfigHeader();
		channelAttrs = new List<PerChannelAttrs>();
		addr = new Address();
		termType = TerminalType.INVALID_TERMINALTYPE;
		bitsPerSmpl = BitDepth.INVALID_BITDEPTH;
	}

	public ConfigHeader Hdr {
		get => hdr;
	}

	public List<PerChannelAttrs> ChannelAttrs {
		get => channelAttrs;
	}

	public Address Addr {
		get => addr;
	}

	public TerminalType TermType {
		get => termType;
		set => termType = value;
	}

	public BitDepth BitsPerSmpl {
		get => bitsPerSmpl;
		set => bitsPerSmpl = value;
	}

	public int WireByteSize {
				// Size is a 4-byte length prefix plus 36 bytes for hdr, addr, termType and
				// bitsPerSmpl, a 4-byte channel count, and 20 bytes per channel; with 2 channels
				// that is 36 + 4 + 40 = 80.
				get => 36 + 4 + channelAttrs.Count * 20;
	}

	/// <summary>
	/// Gets a value indicating whether the size is constant.
	/// </summary>
	public bool SizeIsConstant {
		// The size grows with the number of channels, so it is never fixed.
		get => false;
	}

	public Type ValueType()
	{
		return typeof(Configuration);
	}


	public object AsValue()
	{
		return this;
	}

	/// <summary>
	/// Unpacks a byte array into this object
	/// </summary>
	/// <param name="__wireBytes">array of bytes with values for this object</param>
	/// <returns>true on success, false on failure</returns>
	public bool UnpackWireBytes(byte[] __wireBytes)
	{
		int index = 0;
		return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
	}

	/// <summary>
	/// Unpacks a byte array into this object starting at index
	/// </summary>
	/// <param name="__wireBytes">array of bytes with values for this object</param>
	/// <param name="__index">index in array to start at</param>
	/// <param name="__indexLimit">maximum index that can be used to parse</param>
	/// <returns>true on success, false on failure</returns>
	public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
	{
		/* Storing class state in local state should avoid processor */
		/* writebacks due to memory being out of sync with registers. */
		int read_index = __index;
		int __structSize = 0;
		// At least the 4-byte length prefix must fit before the limit, or nothing is read and
		// __index is left unchanged.
		bool parse_succeeded = (read_index + 4 <= __indexLimit);

		if(parse_succeeded)
		{
			// The length prefix is big-endian and counts itself, so a valid block is always more
			// than 4 bytes.
			__structSize = (int)((__wireBytes[read_index] << 24) | (int)(__wireBytes[read_index+1] << 16) | (int)(__wireBytes[read_index+2] << 8) | (int)(__wireBytes[read_index+3]));
			read_index += 4;

			// A size of 4 or less, or one that runs past the caller's limit, fails the parse
			// without touching __index.
			if (__structSize <= 4 || (__index + __structSize) > __indexLimit)
			{
				parse_succeeded = false;
			}
			else
			{
				// Inner reads are clamped to this block's own length, so a nested field can never
				// read into the next block.
				__indexLimit = __index + __structSize;

				// break out early if we've already used everything
				if (read_index == __indexLimit)
				{
					parse_succeeded = true;
				}
				else if (!hdr.UnpackWireBytes(__wireBytes, ref read_index, __indexLimit))
				{
					parse_succeeded = false;
				}
				else if (read_index == __indexLimit)
				{
					parse_succeeded = true;
				}
				else if (!__UnpackHelper1(__wireBytes,ref read_index, __indexLimit, channelAttrs))
				{
					parse_succeeded = false;
				}
				else if (read_index == __indexLimit)
				{
					parse_succeeded = true;
				}
				else if (!addr.UnpackWireBytes(__wireBytes, ref read_index, __indexLimit))
				{
					parse_succeeded = false;
				}
				else if (read_index + 4 > __indexLimit)
				{
					// Fewer than 4 bytes left is only accepted when none are left; a partial field
					// fails the parse.
					parse_succeeded = read_index == __indexLimit;
				}
				else
				{
					termType = (TerminalType)((int)(__wireBytes[read_index] << 24) | (int)(__wireBytes[read_index+1] << 16) | (int)(__wireBytes[read_index+2] << 8) | (int)(__wireBytes[read_index+3]));
				read_index += 4;
				if (read_index + 4 > __indexLimit)
				{
					parse_succeeded = read_index == __indexLimit;
				}
				else
				{
					bitsPerSmpl = (BitDepth)((int)(__wireBytes[read_index] << 24) | (int)(__wireBytes[read_index+1] << 16) | (int)(__wireBytes[read_index+2] << 8) | (int)(__wireBytes[read_index+3]));
				read_index += 4;

				}

				}
			}

		}

		if (parse_succeeded)
		{
			// __index moves by the declared size, not by read_index, so trailing bytes the parser
			// does not understand are skipped.
			__index += __structSize;
		}

		return parse_succeeded;
	}


	/// <summary>
	/// Packs this object into a byte array
	/// </summary>
	/// <returns>array of bytes representing this object</returns>
	public byte[] PackWireBytes()
	{
		int __structSize = WireByteSize;
		byte[] __wireBytes = new byte[__structSize];
		int __index = 0;
		PackWireBytes(__wireBytes, ref __index, __structSize);
		return __wireBytes;
	}

	/// <summary>
	/// Packs this object into byte array destination starting at __index
	/// </summary>
	/// <param name="__destination">array of bytes to hold values for this object</param>
	/// <param name="__index">index in array to start at</param>
	public void PackWireBytes(byte[] __destination, ref int __index)
	{
		PackWireBytes(__destination, ref __index, WireByteSize);
	}

	/// <summary>
	/// Fields are written in the same order Unpack reads them; changing one order without the other
	/// breaks round trips.
	/// </summary>
	private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
	{
		// The length prefix is big-endian and includes its own 4 bytes.
		__destination[__index++] = (byte)(__structSize >> 24);
		__destination[__index++] = (byte)(__structSize >> 16);
		__destination[__index++] = (byte)(__structSize >> 8);
		__destination[__index++] = (byte)__structSize;

		hdr.PackWireBytes(__destination, ref __index);

		__PackHelper1(channelAttrs, __destination,ref __index);

		addr.PackWireBytes(__destination, ref __index);

		// Enums go out as 4-byte big-endian ints.
		__destination[__index++] = (byte)((int)termType >> 24);
		__destination[__index++] = (byte)((int)termType >> 16);
		__destination[__index++] = (byte)((int)termType >> 8);
		__destination[__index++] = (byte)((int)termType);
		__destination[__index++] = (byte)((int)bitsPerSmpl >> 24);
		__destination[__index++] = (byte)((int)bitsPerSmpl >> 16);
		__destination[__index++] = (byte)((int)bitsPerSmpl >> 8);
		__destination[__index++] = (byte)((int)bitsPerSmpl);
	}


	/// <summary>
	/// Converts this object to a JSON format
	/// </summary>
	/// <returns>An instance of JsonObject containing a tree representing this object.</returns>
	public JsonNode ToJson()
	{
		JsonObject ret = new JsonObject();
		// hdr is neither written here nor read in FromJson, so after a JSON round trip it keeps
		// whatever value it already had.
		ret.Add("channelAttrs", __ToJsonHelper1(channelAttrs));
		ret.Add("addr", addr.ToJson());
		ret.Add("termType", termType.ToString());
		ret.Add("bitsPerSmpl", bitsPerSmpl.ToString());
		return ret;
	}

	/// <summary>
	/// Loads this object from a JSON Object or Array, depending on the type of this object.
	/// </summary>
	/// <param name="jvalue">instance of a JsonObject or JsonArray tree to load from</param>
	public void FromJson(JsonNode jvalue)
	{
		// Channels are appended to the existing list, not put in place of it.
		__FromJsonHelper1(jvalue["channelAttrs"], channelAttrs);
		addr.FromJson(jvalue["addr"]);
		// Enum.Parse throws when a name is unknown or a key is missing.
		termType = Enum.Parse<TerminalType>(jvalue["termType"].ToString());
		bitsPerSmpl = Enum.Parse<BitDepth>(jvalue["bitsPerSmpl"].ToString());
	}

	private JsonNode __ToJsonHelper1(List<PerChannelAttrs> __member)
	{
		JsonArray ret = new JsonArray();
		foreach(PerChannelAttrs m in __member)
		{
			ret.Add(m.ToJson());
		}
		return ret;
	}

	private void __FromJsonHelper1(JsonNode jvalue, List<PerChannelAttrs> __l)
	{
		foreach(JsonNode e in (JsonArray)jvalue)
		{
			PerChannelAttrs x = new PerChannelAttrs();
			x.FromJson(e);
			__l.Add(x);
		}
	}

	public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
	{
		if(__otherObj == null)
		{
			return false;
		}
		// This cast throws when the object is a different marshaling type.
		Configuration __structObj = (Configuration)__otherObj;

		if(!hdr.ValueEquals(__structObj.hdr))
		{
			return false;
		}

		if(!__CompareHelper1(channelAttrs,__structObj.channelAttrs))
		{
			return false;
		}

		if(!addr.ValueEquals(__structObj.addr))
		{
			return false;
		}

		if(termType != __structObj.termType)
		{
			return false;
		}
		if(bitsPerSmpl != __structObj.bitsPerSmpl)
		{
			return false;
		}

		return true;
	}

	private bool __UnpackHelper1(byte[] __wireBytes,ref int __currentIndex,int __indexLimit, List<PerChannelAttrs> __sequenceList)
	{
		bool ret = true;
		if(__currentIndex + 4 <= __indexLimit)
		{
			// The count is an unsigned big-endian value; each element must still fit before the
			// limit, so a large count fails on bounds.
			uint __sequenceCount = (uint)(__wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex+1] << 16  | __wireBytes[__currentIndex+2] << 8  | __wireBytes[__currentIndex+3]);
			__currentIndex += 4;
			for(int __sequenceIndex = 0; __sequenceIndex < __sequenceCount; __sequenceIndex++)
			{
				PerChannelAttrs __temp_item;
				__temp_item = new PerChannelAttrs();
				// Running out of bytes while items are still expected fails, even if some items
				// were already added.
				if (__currentIndex == __indexLimit)
				{
					return false;
				}
				if (!__temp_item.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
				{
					return false;
				}
				// On failure, items added before that point stay in the list.
				__sequenceList.Add(__temp_item);
			}
			return ret;
		}
		return false;
	}

	private void __PackHelper1(List<PerChannelAttrs> __member, byte[] __destination,ref int __index)
	{
		int count = __member.Count;
		__destination[__index++] = (byte)(count >> 24);
		__destination[__index++] = (byte)(count >> 16);
		__destination[__index++] = (byte)(count >> 8);
		__destination[__index++] = (byte)(count);
		foreach(PerChannelAttrs item in __member)
		{
			item.PackWireBytes(__destination, ref __index);
		}
	}

	/// <summary>
	/// The lists are equal only when they have the same length and each pair is equal in order.
	/// </summary>
	private bool __CompareHelper1(IEnumerable<PerChannelAttrs> __item1, IEnumerable<PerChannelAttrs> __item2)
	{
		using (IEnumerator<PerChannelAttrs> ie1 = __item1.GetEnumerator(), ie2 = __item2.GetEnumerator())
		{
			while (ie1.MoveNext())
			{
				if (!ie2.MoveNext()) return false;

				if (!ie1.Current.ValueEquals(ie2.Current))
				return false;

			}

			// Leftover items in the second list mean the lengths differ.
			return !ie2.MoveNext();
		}
	}

}

}
