/*
 * Holds an amplifier's die thermal fault, fan fault flag and list of per-channel indicators, and
 * converts them to and from a big-endian, length-prefixed binary block and a JSON object. Packing
 * writes a 4-byte total size, the thermal fault and fan flag as 4-byte words, then a 4-byte
 * channel count followed by each ChannelIndicatorType's own 32-byte block. Unpacking reads the
 * same layout and stops at the declared size. JSON conversion and equality hand each channel to
 * ChannelIndicatorType's ToJson, FromJson and ValueEquals in turn.
 */
using System;
using System.Collections.Generic;
using ss = System.Collections.Generic;
using System.Numerics;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.ClassCode;


namespace Welvitec.CmdPipe.BOA2.AbyssAmpCardInterface;

#nullable enable
public sealed class AmpIndicatorType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
	private ampThermalFaultValue dieThermalFault;
	private bool fanFault;
	/// <summary>
	/// The list is created once and exposed only by reference, so callers fill it in place; both
	/// UnpackWireBytes and FromJson append to it, and entries already present remain.
	/// </summary>
	private readonly List<ChannelIndicatorType> channelIndicators;

	public AmpIndicatorType()
	{
		dieThermalFault = ampThermalFaultValue.THERMAL_NONE;
		fanFault = false;
		channelIndicators = new List<ChannelIndicatorType>();
	}

	public ampThermalFaultValue DieThermalFault
	{
		get { return this.dieThermalFault; }
		set { this.dieThermalFault = value; }
	}

	public bool FanFault
	{
		get { return this.fanFault; }
		set { this.fanFault = value; }
	}

	public List<ChannelIndicatorType> ChannelIndicators
	{
		get { return this.channelIndicators; }
	}

	public int WireByteSize
	{
		get
		{
			// 12 bytes for the size word, thermal fault and fan flag, 4 for the channel count and
			// 32 per channel; with three channels that is 12 + 4 + 96 = 112.
			return 12 + (4 + this.channelIndicators.Count * 32);
		}
	}

	public bool SizeIsConstant
	{
		get
		{
			// The size depends on the channel count, unlike ChannelIndicatorType's fixed 32 bytes.
			return false;
		}
	}

	public Type ValueType()
	{
#pragma warning disable CS8603 // Possible null reference return.
		return typeof(AmpIndicatorType);
#pragma warning restore CS8603 // Possible null reference return.
	}

	public object AsValue()
	{
#pragma warning disable CS8603 // Possible null reference return.
		return this;
#pragma warning restore CS8603 // Possible null reference return.
	}

	public bool UnpackWireBytes(byte[] __wireBytes)
	{
		int __index = 0;
		return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
	}

	/// <summary>
	/// Returns whether one block starting at __index and within __indexLimit was well formed. On
	/// success __index moves by the size declared in the first four bytes, not by the bytes
	/// actually read, so trailing bytes this reader doesn't know are skipped; on failure __index
	/// stays put, though fields already read keep their new values.
	/// </summary>
	public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
	{
		int __currentIndex = __index;
		int s_wire1 = 0;
		bool __good = __currentIndex + 4 <= __indexLimit;
		if (__good)
		{
			s_wire1 = ((int)__wireBytes[__currentIndex] << 24) | ((int)__wireBytes[__currentIndex + 1] << 16) | ((int)__wireBytes[__currentIndex + 2] << 8) | ((int)__wireBytes[__currentIndex + 3]);
			__currentIndex = __currentIndex + 4;
			// A declared size of 4 or less, or one running past the limit, rejects the block;
			// otherwise the limit is narrowed to this block so the channel reads can't spill into
			// whatever follows it.
			if (s_wire1 <= 4 || __index + s_wire1 > __indexLimit)
			{
				__good = false;
			}
			else
			{
				__indexLimit = __index + s_wire1;
				// Each later field is optional: if fewer than 4 bytes remain, the read succeeds
				// only when it sits exactly at the end, and unread fields keep their current
				// values. A declared size of 8 yields just the thermal fault; a size of 10 fails.
				if (__currentIndex + 4 > __indexLimit)
				{
					__good = (__currentIndex == __indexLimit);
				}
				else
				{
					this.dieThermalFault = (ampThermalFaultValue)(((int)__wireBytes[__currentIndex] << 24) | ((int)__wireBytes[__currentIndex + 1] << 16) | ((int)__wireBytes[__currentIndex + 2] << 8) | ((int)__wireBytes[__currentIndex + 3]));
					__currentIndex = __currentIndex + 4;
					if (__currentIndex + 4 > __indexLimit)
					{
						__good = (__currentIndex == __indexLimit);
					}
					else
					{
						// Any nonzero byte in the 4-byte word counts as true.
						this.fanFault = ((int)__wireBytes[__currentIndex] != 0 || (int)__wireBytes[__currentIndex + 1] != 0 || (int)__wireBytes[__currentIndex + 2] != 0 || (int)__wireBytes[__currentIndex + 3] != 0);
						__currentIndex = __currentIndex + 4;
						// A block ending right after the fan flag is valid and leaves the channel
						// list untouched.
						if (__currentIndex == __indexLimit)
						{
							__good = true;
						}
						else if (!this.__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, this.channelIndicators))
						{
							__good = false;
						}
					}
				}
			}
		}
		if (__good)
		{
			__index = __index + s_wire1;
		}
		return __good;
	}

	public byte[] PackWireBytes()
	{
		int __structSize;
		__structSize = this.WireByteSize;
		byte[] __item1 = new byte[__structSize];
		int __index = (int)0;
		this.PackWireBytes(__item1, ref __index, __structSize);
		return __item1;
	}

	public void PackWireBytes(byte[] __destination, ref int __index)
	{
		this.PackWireBytes(__destination, ref __index, this.WireByteSize);
	}

	/// <summary>
	/// __destination must have WireByteSize bytes free from __index, or the array indexer throws;
	/// __structSize goes first so a reader can skip the whole block.
	/// </summary>
	private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
	{
		__destination[__index++] = (byte)(__structSize >> 24);
		__destination[__index++] = (byte)(__structSize >> 16);
		__destination[__index++] = (byte)(__structSize >> 8);
		__destination[__index++] = (byte)(__structSize);
		__destination[__index++] = (byte)((uint)this.dieThermalFault >> 24);
		__destination[__index++] = (byte)((uint)this.dieThermalFault >> 16);
		__destination[__index++] = (byte)((uint)this.dieThermalFault >> 8);
		__destination[__index++] = (byte)(this.dieThermalFault);
		__destination[__index++] = 0;
		__destination[__index++] = 0;
		__destination[__index++] = 0;
		__destination[__index++] = (byte)(this.fanFault ? 1 : 0);
		this.__PackHelper1(this.channelIndicators, __destination, ref __index);
	}

	public JsonNode ToJson()
	{
		return new JsonObject
		{
			{ "dieThermalFault", this.dieThermalFault.ToString() },
			{ "fanFault", this.fanFault },
			{ "channelIndicators", this.__ToJsonHelper1(this.channelIndicators) }
		};
	}

	public void FromJson(JsonNode jvalue)
	{
		// Enum fields travel as names; Enum.Parse throws on an unknown name, and a value with no
		// name, which ToString writes as digits, parses back as that number.
		this.dieThermalFault = (ampThermalFaultValue)Enum.Parse(typeof(ampThermalFaultValue), jvalue["dieThermalFault"]!.ToString());
		this.fanFault = (bool)jvalue["fanFault"]!;
		this.__FromJsonHelper1(jvalue["channelIndicators"]!, this.channelIndicators);
	}

	private JsonNode __ToJsonHelper1(List<ChannelIndicatorType> __member)
	{
		JsonArray __tempObj = new JsonArray();
		foreach (ChannelIndicatorType __curVal in __member)
			__tempObj.Add(__curVal.ToJson());
		return __tempObj;
	}

	private void __FromJsonHelper1(JsonNode jvalue, List<ChannelIndicatorType> __l)
	{
		foreach (JsonNode? jvalue_element in (JsonArray)jvalue)
		{
			ChannelIndicatorType __tempObj = new ChannelIndicatorType();
			__tempObj.FromJson(jvalue_element!);
			__l.Add(__tempObj);
		}
	}

	public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
	{
		if (__otherObj == null)
		{
			return false;
		}
		// Passing any other IBAWireStructMarshalingClass throws InvalidCastException here.
		AmpIndicatorType __other = (AmpIndicatorType)__otherObj;
		if (this.dieThermalFault != __other.dieThermalFault)
			return false;
		if (this.fanFault != __other.fanFault)
			return false;
		if (!this.__CompareHelper1(this.channelIndicators, __other.channelIndicators))
			return false;
		return true;
	}

	/// <summary>
	/// Reads a 4-byte unsigned count and then that many channel blocks; it fails if the count word
	/// is cut short or if any channel fails to unpack. Channels read before a failure stay in the
	/// list.
	/// </summary>
	private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, ss.List<ChannelIndicatorType> __sequenceList)
	{
		bool __res = true;
		if (__currentIndex + 4 <= __indexLimit)
		{
			uint __uinttemp = (uint)((uint)__wireBytes[__currentIndex] << 24) | ((uint)__wireBytes[__currentIndex + 1] << 16) | ((uint)__wireBytes[__currentIndex + 2] << 8) | (uint)__wireBytes[__currentIndex + 3];
			__currentIndex = __currentIndex + 4;
			for (int __count = 0; __count < __uinttemp; __count++)
			{
				ChannelIndicatorType __tempObj = new ChannelIndicatorType();
				// Running out of bytes before every counted channel is read fails the whole
				// sequence.
				if (__currentIndex == __indexLimit)
				{
					return false;
				}
				else if (!__tempObj.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
				{
					return false;
				}
				__sequenceList.Add(__tempObj);
			}
			return __res;
		}
		return false;
	}

	private void __PackHelper1(ss.List<ChannelIndicatorType> __member, byte[] __destination, ref int __index)
	{
		int length = __member.Count;
		__destination[__index++] = (byte)(length >> 24);
		__destination[__index++] = (byte)(length >> 16);
		__destination[__index++] = (byte)(length >> 8);
		__destination[__index++] = (byte)(length);
		foreach (ChannelIndicatorType __curVal in __member)
			__curVal.PackWireBytes(__destination, ref __index);
	}

	/// <summary>
	/// The lists match only when they have the same length and each pair at the same position is
	/// ValueEquals; the finally block disposes both enumerators on every return path.
	/// </summary>
	private bool __CompareHelper1(IEnumerable<ChannelIndicatorType> __item1, IEnumerable<ChannelIndicatorType> __item2)
	{
		IEnumerator<ChannelIndicatorType> __item1Enumerator = __item1.GetEnumerator();
		IEnumerator<ChannelIndicatorType> __item2Enumerator = __item2.GetEnumerator();
		try
		{
			while (__item1Enumerator.MoveNext())
			{
				if (!__item2Enumerator.MoveNext())
				{
					return false;
				}
				if (!__item1Enumerator.Current.ValueEquals(__item2Enumerator.Current))
				{
					return false;
				}
			}
			return !__item2Enumerator.MoveNext();
		}
		finally
		{
			__item1Enumerator.Dispose();
			__item2Enumerator.Dispose();
		}
	}
}
