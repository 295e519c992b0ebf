/*
 * Holds one amplifier channel's status flags, load impedance, power-limit state and thermal fault,
 * and converts them to and from a fixed 32-byte big-endian block and a JSON object. The block is a
 * 4-byte size word followed by seven 4-byte fields in declaration order. The four booleans are
 * each written as three zero bytes and a 0 or 1, then the three enums follow as 32-bit integers.
 * AmpIndicatorType packs and unpacks a counted sequence of these blocks and compares them with
 * ValueEquals.
 */
using System;
using ss = System.Collections.Generic;
using System.Numerics;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.ClassCode;


namespace Welvitec.CmdPipe.BOA2.AbyssAmpCardInterface;

#nullable enable
public sealed class ChannelIndicatorType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
	private bool ampClip;
	private bool protecting;
	private bool dcVoltageProtect;
	private bool overcurrentWarning;
	/// <summary>
	/// The enum fields are 32-bit integers on the wire; a number outside the enum's named members
	/// is stored as the raw value, since the cast in UnpackWireBytes does no range check.
	/// </summary>
	private loadImpedanceValue impedance;
	private powerLimterState powerLimit;
	private ampThermalFaultValue thermal;

	public ChannelIndicatorType()
	{
		ampClip = false;
		protecting = false;
		dcVoltageProtect = false;
		overcurrentWarning = false;
		impedance = loadImpedanceValue.LOAD_IMPEDANCE_NONE;
		powerLimit = powerLimterState.POWER_LIMIT_NONE;
		thermal = ampThermalFaultValue.THERMAL_NONE;
	}

	public bool AmpClip
	{
		get { return this.ampClip; }
		set { this.ampClip = value; }
	}

	public bool Protecting
	{
		get { return this.protecting; }
		set { this.protecting = value; }
	}

	public bool DcVoltageProtect
	{
		get { return this.dcVoltageProtect; }
		set { this.dcVoltageProtect = value; }
	}

	public bool OvercurrentWarning
	{
		get { return this.overcurrentWarning; }
		set { this.overcurrentWarning = value; }
	}

	public loadImpedanceValue Impedance
	{
		get { return this.impedance; }
		set { this.impedance = value; }
	}

	public powerLimterState PowerLimit
	{
		get { return this.powerLimit; }
		set { this.powerLimit = value; }
	}

	public ampThermalFaultValue Thermal
	{
		get { return this.thermal; }
		set { this.thermal = value; }
	}

	public int WireByteSize
	{
		get
		{
			// A 4-byte size word plus seven 4-byte fields: 4 + 7 × 4 = 32.
			return 32;
		}
	}

	public bool SizeIsConstant
	{
		get
		{
			// Every field is fixed width; AmpIndicatorType's own size sum counts 32 bytes per
			// channel.
			return true;
		}
	}

	public Type ValueType()
	{
#pragma warning disable CS8603 // Possible null reference return.
		return typeof(ChannelIndicatorType);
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
	/// Reads one block from __index within __indexLimit. A shorter declared size is accepted if it
	/// ends on a field boundary and fills only the leading fields: size 12 sets ampClip and
	/// protecting and leaves the other five as they were. A size that cuts a field, such as 14,
	/// fails. A longer size, such as 40, reads all seven fields and then advances __index by 40,
	/// skipping the 8 extra bytes.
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
			// Sizes 5 to 7 pass this check but fail at the first field, because the 4-byte header
			// leaves only a partial word.
			if (s_wire1 <= 4 || __index + s_wire1 > __indexLimit)
			{
				__good = false;
			}
			else
			{
				// Narrowing the limit keeps every read inside this block even when the caller's
				// buffer holds more data after it.
				__indexLimit = __index + s_wire1;
				if (__currentIndex + 4 > __indexLimit)
				{
					__good = (__currentIndex == __indexLimit);
				}
				else
				{
					// Any nonzero byte in the word makes the flag true, so a word of 01 00 00 00
					// also reads as set.
					this.ampClip = ((int)__wireBytes[__currentIndex] != 0 || (int)__wireBytes[__currentIndex + 1] != 0 || (int)__wireBytes[__currentIndex + 2] != 0 || (int)__wireBytes[__currentIndex + 3] != 0);
					__currentIndex = __currentIndex + 4;
					if (__currentIndex + 4 > __indexLimit)
					{
						__good = (__currentIndex == __indexLimit);
					}
					else
					{
						this.protecting = ((int)__wireBytes[__currentIndex] != 0 || (int)__wireBytes[__currentIndex + 1] != 0 || (int)__wireBytes[__currentIndex + 2] != 0 || (int)__wireBytes[__currentIndex + 3] != 0);
						__currentIndex = __currentIndex + 4;
						if (__currentIndex + 4 > __indexLimit)
						{
							__good = (__currentIndex == __indexLimit);
						}
						else
						{
							this.dcVoltageProtect = ((int)__wireBytes[__currentIndex] != 0 || (int)__wireBytes[__currentIndex + 1] != 0 || (int)__wireBytes[__currentIndex + 2] != 0 || (int)__wireBytes[__currentIndex + 3] != 0);
							__currentIndex = __currentIndex + 4;
							if (__currentIndex + 4 > __indexLimit)
							{
								__good = (__currentIndex == __indexLimit);
							}
							else
							{
								this.overcurrentWarning = ((int)__wireBytes[__currentIndex] != 0 || (int)__wireBytes[__currentIndex + 1] != 0 || (int)__wireBytes[__currentIndex + 2] != 0 || (int)__wireBytes[__currentIndex + 3] != 0);
								__currentIndex = __currentIndex + 4;
								if (__currentIndex + 4 > __indexLimit)
								{
									__good = (__currentIndex == __indexLimit);
								}
								else
								{
									// The 32-bit value is cast directly to the enum; an unnamed
									// number is kept as is.
									this.impedance = (loadImpedanceValue)(((int)__wireBytes[__currentIndex] << 24) | ((int)__wireBytes[__currentIndex + 1] << 16) | ((int)__wireBytes[__currentIndex + 2] << 8) | ((int)__wireBytes[__currentIndex + 3]));
									__currentIndex = __currentIndex + 4;
									if (__currentIndex + 4 > __indexLimit)
									{
										__good = (__currentIndex == __indexLimit);
									}
									else
									{
										this.powerLimit = (powerLimterState)(((int)__wireBytes[__currentIndex] << 24) | ((int)__wireBytes[__currentIndex + 1] << 16) | ((int)__wireBytes[__currentIndex + 2] << 8) | ((int)__wireBytes[__currentIndex + 3]));
										__currentIndex = __currentIndex + 4;
										if (__currentIndex + 4 > __indexLimit)
										{
											__good = (__currentIndex == __indexLimit);
										}
										else
										{
											this.thermal = (ampThermalFaultValue)(((int)__wireBytes[__currentIndex] << 24) | ((int)__wireBytes[__currentIndex + 1] << 16) | ((int)__wireBytes[__currentIndex + 2] << 8) | ((int)__wireBytes[__currentIndex + 3]));
											__currentIndex = __currentIndex + 4;
										}
									}
								}
							}
						}
					}
				}
			}
		}
		// __index moves only on success; on failure it stays put, although fields read before the
		// failure keep their new values.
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
	/// Writes exactly 32 bytes at __index; the caller must leave room or the array indexer throws.
	/// Each boolean goes in the last byte of its word, which the reader's any-nonzero test picks
	/// up.
	/// </summary>
	private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
	{
		__destination[__index++] = (byte)(__structSize >> 24);
		__destination[__index++] = (byte)(__structSize >> 16);
		__destination[__index++] = (byte)(__structSize >> 8);
		__destination[__index++] = (byte)(__structSize);
		__destination[__index++] = 0;
		__destination[__index++] = 0;
		__destination[__index++] = 0;
		__destination[__index++] = (byte)(this.ampClip ? 1 : 0);
		__destination[__index++] = 0;
		__destination[__index++] = 0;
		__destination[__index++] = 0;
		__destination[__index++] = (byte)(this.protecting ? 1 : 0);
		__destination[__index++] = 0;
		__destination[__index++] = 0;
		__destination[__index++] = 0;
		__destination[__index++] = (byte)(this.dcVoltageProtect ? 1 : 0);
		__destination[__index++] = 0;
		__destination[__index++] = 0;
		__destination[__index++] = 0;
		__destination[__index++] = (byte)(this.overcurrentWarning ? 1 : 0);
		// Enums are written most significant byte first, matching the shifts in UnpackWireBytes.
		__destination[__index++] = (byte)((uint)this.impedance >> 24);
		__destination[__index++] = (byte)((uint)this.impedance >> 16);
		__destination[__index++] = (byte)((uint)this.impedance >> 8);
		__destination[__index++] = (byte)(this.impedance);
		__destination[__index++] = (byte)((uint)this.powerLimit >> 24);
		__destination[__index++] = (byte)((uint)this.powerLimit >> 16);
		__destination[__index++] = (byte)((uint)this.powerLimit >> 8);
		__destination[__index++] = (byte)(this.powerLimit);
		__destination[__index++] = (byte)((uint)this.thermal >> 24);
		__destination[__index++] = (byte)((uint)this.thermal >> 16);
		__destination[__index++] = (byte)((uint)this.thermal >> 8);
		__destination[__index++] = (byte)(this.thermal);
	}

	public JsonNode ToJson()
	{
		// Enums are written as their names, or as digits for a value with no name, and FromJson's
		// Enum.Parse reads either back.
		return new JsonObject
		{
			{ "ampClip", this.ampClip },
			{ "protecting", this.protecting },
			{ "dcVoltageProtect", this.dcVoltageProtect },
			{ "overcurrentWarning", this.overcurrentWarning },
			{ "impedance", this.impedance.ToString() },
			{ "powerLimit", this.powerLimit.ToString() },
			{ "thermal", this.thermal.ToString() }
		};
	}

	/// <summary>
	/// Every key must be present: the null-forgiving operators only silence warnings, so a missing
	/// key throws instead of keeping the default. Enum.Parse also throws on an unrecognised name.
	/// </summary>
	public void FromJson(JsonNode jvalue)
	{
		this.ampClip = (bool)jvalue["ampClip"]!;
		this.protecting = (bool)jvalue["protecting"]!;
		this.dcVoltageProtect = (bool)jvalue["dcVoltageProtect"]!;
		this.overcurrentWarning = (bool)jvalue["overcurrentWarning"]!;
		this.impedance = (loadImpedanceValue)Enum.Parse(typeof(loadImpedanceValue), jvalue["impedance"]!.ToString());
		this.powerLimit = (powerLimterState)Enum.Parse(typeof(powerLimterState), jvalue["powerLimit"]!.ToString());
		this.thermal = (ampThermalFaultValue)Enum.Parse(typeof(ampThermalFaultValue), jvalue["thermal"]!.ToString());
	}

	/// <summary>
	/// Compares all seven fields; null gives false, and an argument of any other type throws
	/// InvalidCastException at the cast.
	/// </summary>
	public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
	{
		if (__otherObj == null)
		{
			return false;
		}
		ChannelIndicatorType __other = (ChannelIndicatorType)__otherObj;
		if (this.ampClip != __other.ampClip)
			return false;
		if (this.protecting != __other.protecting)
			return false;
		if (this.dcVoltageProtect != __other.dcVoltageProtect)
			return false;
		if (this.overcurrentWarning != __other.overcurrentWarning)
			return false;
		if (this.impedance != __other.impedance)
			return false;
		if (this.powerLimit != __other.powerLimit)
			return false;
		if (this.thermal != __other.thermal)
			return false;
		return true;
	}
}
