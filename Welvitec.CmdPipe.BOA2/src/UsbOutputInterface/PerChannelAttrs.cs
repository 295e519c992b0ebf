using System;
using System.Linq;
using System.Text;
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
public sealed class PerChannelAttrs: IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
	// class data members.
	private float level;
	private bool mute;
	private float minLevel;
	private float maxLevel;

	public PerChannelAttrs()
	{
		level = 0f;
		mute = false;
		minLevel = 0f;
		maxLevel = 0f;
	}

	public float Level {
		get => level;
		set => level = value;
	}

	public bool Mute {
		get => mute;
		set => mute = value;
	}

	public float MinLevel {
		get => minLevel;
		set => minLevel = value;
	}

	public float MaxLevel {
		get => maxLevel;
		set => maxLevel = value;
	}

	public int WireByteSize {
				// Size is a 4-byte length prefix plus four 4-byte fields: 20 bytes in all.
				get => 4 + 4 + 4 + 4 + 4;
	}

	/// <summary>
	/// Gets a value indicating whether the size is constant.
	/// </summary>
	public bool SizeIsConstant {
		get => true;
	}

	public Type ValueType()
	{
		return typeof(PerChannelAttrs);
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
		// At least the 4-byte length prefix must fit; otherwise the parse fails and __index is
		// left as it was.
		bool parse_succeeded = (read_index + 4 <= __indexLimit);

		if(parse_succeeded)
		{
			__structSize = (int)((__wireBytes[read_index] << 24) | (int)(__wireBytes[read_index+1] << 16) | (int)(__wireBytes[read_index+2] << 8) | (int)(__wireBytes[read_index+3]));
			read_index += 4;

			// A declared size of 4 or less, or one that runs past the caller's limit, is rejected.
			if (__structSize <= 4 || (__index + __structSize) > __indexLimit)
			{
				parse_succeeded = false;
			}
			else
			{
				// Reads stay inside this block's declared length, so any extra bytes after
				// maxLevel are skipped when __index advances.
				__indexLimit = __index + __structSize;

				if (read_index + 4 > __indexLimit)
				{
					// A block that ends cleanly between fields counts as success, and fields not
					// read keep their old values; a partial field fails.
					parse_succeeded = read_index == __indexLimit;
				}
				else
				{
					// The bytes are reversed into little-endian order before BitConverter reads
					// them, so this matches the wire only on a little-endian host.
					byte[] __tmpretval0 = new byte[4];
					__tmpretval0[0] = __wireBytes[read_index+3];
					__tmpretval0[1] = __wireBytes[read_index+2];
					__tmpretval0[2] = __wireBytes[read_index+1];
					__tmpretval0[3] = __wireBytes[read_index];
					level = BitConverter.ToSingle(__tmpretval0, 0);
					read_index += 4;
				if (read_index + 4 > __indexLimit)
				{
					parse_succeeded = read_index == __indexLimit;
				}
				else
				{
					// Any nonzero byte in the 4-byte field reads as true.
					mute = (__wireBytes[read_index] != 0 || __wireBytes[read_index+1] != 0 || __wireBytes[read_index+2] != 0 || __wireBytes[read_index+3] != 0);
				read_index += 4;
				if (read_index + 4 > __indexLimit)
				{
					parse_succeeded = read_index == __indexLimit;
				}
				else
				{
					byte[] __tmpretval1 = new byte[4];
					__tmpretval1[0] = __wireBytes[read_index+3];
					__tmpretval1[1] = __wireBytes[read_index+2];
					__tmpretval1[2] = __wireBytes[read_index+1];
					__tmpretval1[3] = __wireBytes[read_index];
					minLevel = BitConverter.ToSingle(__tmpretval1, 0);
					read_index += 4;
				if (read_index + 4 > __indexLimit)
				{
					parse_succeeded = read_index == __indexLimit;
				}
				else
				{
					byte[] __tmpretval2 = new byte[4];
					__tmpretval2[0] = __wireBytes[read_index+3];
					__tmpretval2[1] = __wireBytes[read_index+2];
					__tmpretval2[2] = __wireBytes[read_index+1];
					__tmpretval2[3] = __wireBytes[read_index];
					maxLevel = BitConverter.ToSingle(__tmpretval2, 0);
					read_index += 4;

				}

				}

				}

				}
			}

		}

		if (parse_succeeded)
		{
			// __index moves by the declared size, not by how far the read got.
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

	private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
	{
		__destination[__index++] = (byte)(__structSize >> 24);
		__destination[__index++] = (byte)(__structSize >> 16);
		__destination[__index++] = (byte)(__structSize >> 8);
		__destination[__index++] = (byte)(__structSize);

		{
			// Floats go out as big-endian IEEE 754 by reversing BitConverter's bytes, which
			// assumes a little-endian host.
			byte[] __tmpptr0 = BitConverter.GetBytes(level);
			__destination[__index++] = (byte)(__tmpptr0[3]);
			__destination[__index++] = (byte)(__tmpptr0[2]);
			__destination[__index++] = (byte)(__tmpptr0[1]);
			__destination[__index++] = (byte)(__tmpptr0[0]);
		}
		// mute goes out as a 4-byte big-endian 0 or 1.
		__destination[__index++] = (byte)0;
		__destination[__index++] = (byte)0;
		__destination[__index++] = (byte)0;
		__destination[__index++] = (byte)((mute == true) ? 1 : 0);
		{
			byte[] __tmpptr1 = BitConverter.GetBytes(minLevel);
			__destination[__index++] = (byte)(__tmpptr1[3]);
			__destination[__index++] = (byte)(__tmpptr1[2]);
			__destination[__index++] = (byte)(__tmpptr1[1]);
			__destination[__index++] = (byte)(__tmpptr1[0]);
		}
		{
			byte[] __tmpptr2 = BitConverter.GetBytes(maxLevel);
			__destination[__index++] = (byte)(__tmpptr2[3]);
			__destination[__index++] = (byte)(__tmpptr2[2]);
			__destination[__index++] = (byte)(__tmpptr2[1]);
			__destination[__index++] = (byte)(__tmpptr2[0]);
		}
	}


	/// <summary>
	/// Converts this object to a JSON format
	/// </summary>
	/// <returns>An instance of JsonObject containing a tree representing this object.</returns>
	public JsonNode ToJson()
	{
		JsonObject ret = new JsonObject();
		ret.Add("level", level);
		ret.Add("mute", mute);
		ret.Add("minLevel", minLevel);
		ret.Add("maxLevel", maxLevel);
		return ret;
	}

	/// <summary>
	/// Loads this object from a JSON Object or Array, depending on the type of this object.
	/// </summary>
	/// <param name="jvalue">instance of a JsonObject or JsonArray tree to load from</param>
	public void FromJson(JsonNode jvalue)
	{
		// A missing key leaves a null node, and the explicit cast then throws.
		level = (float)jvalue["level"];
		mute = (bool)jvalue["mute"];
		minLevel = (float)jvalue["minLevel"];
		maxLevel = (float)jvalue["maxLevel"];
	}

	public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
	{
		if(__otherObj == null)
		{
			return false;
		}
		PerChannelAttrs __structObj = (PerChannelAttrs)__otherObj;

		// The comparison uses float !=, so NaN never equals itself and 0.0 equals -0.0.
		if(level != __structObj.level)
		{
			return false;
		}
		if(mute != __structObj.mute)
		{
			return false;
		}
		if(minLevel != __structObj.minLevel)
		{
			return false;
		}
		if(maxLevel != __structObj.maxLevel)
		{
			return false;
		}

		return true;
	}

}

}
