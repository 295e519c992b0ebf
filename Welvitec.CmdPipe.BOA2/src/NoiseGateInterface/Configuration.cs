/*
 * Holds a noise gate configuration: a header, threshold, attack and release times, a bypass flag,
 * a label and a channel count. Packing writes a 4-byte big-endian total size, the header, the
 * three floats as big-endian IEEE 754 values, bypass as a 4-byte word, the label as a
 * length-prefixed zero-terminated UTF-8 string and the channel count as a big-endian uint.
 * Unpacking reads the same order and accepts a struct that ends early, leaving later fields
 * unchanged. JSON carries every field except the header, and FromJson does not touch it.
 */
namespace Welvitec.CmdPipe.BOA2.NoiseGateInterface;

using Welvitec.CmdPipe.BOA2.BlockInterface;

public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
	private readonly ConfigHeader hdr;

	public Configuration()
	{
		hdr = new ConfigHeader();
		threshold = 0;
		attackTime = 0;
		releaseTime = 0;
		bypass = false;
		label = string.Empty;
		numChannels = 0;
	}

	public ConfigHeader Hdr => hdr;

	private float threshold;

	public float Threshold
	{
		get => threshold;
		set => threshold = value;
	}

	private float attackTime;

	public float AttackTime
	{
		get => attackTime;
		set => attackTime = value;
	}

	private float releaseTime;

	public float ReleaseTime
	{
		get => releaseTime;
		set => releaseTime = value;
	}

	private bool bypass;

	public bool Bypass
	{
		get => bypass;
		set => bypass = value;
	}

	private string label;

	public string Label
	{
		get => label;
		set => label = value;
	}

	private uint numChannels;

	public uint NumChannels
	{
		get => numChannels;
		set => numChannels = value;
	}

	/// <summary>
	/// 32 covers the 4-byte size prefix, three floats, the bypass word and the channel count (24
	/// bytes), leaving 8 bytes for the header, whose own size is not asked for here. The label adds
	/// its UTF-8 bytes plus 5, so "Gate" gives 32 + 9 = 41.
	/// </summary>
	public int WireByteSize => 32 + (System.Text.Encoding.UTF8.GetBytes(label).Length + 5);

	public bool SizeIsConstant => false;

	public Type ValueType()
	{
		return GetType();
	}

	public object AsValue()
	{
		return this;
	}

	public bool UnpackWireBytes(byte[] __wireBytes)
	{
		var __index = 0;
		return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
	}

	/// <summary>
	/// On success __index ends at the start plus the declared size; on failure it is restored to
	/// the start.
	/// </summary>
	public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
	{
		int __originalIndex = __index;
		int __structSize = 0;
		bool __success = __index + 4 <= __indexLimit;
		if (__success)
		{
			__structSize = __wireBytes[__index++] << 24;
			__structSize |= __wireBytes[__index++] << 16;
			__structSize |= __wireBytes[__index++] << 8;
			__structSize |= __wireBytes[__index++];
			// Sizes of 4 or less, negative sizes and sizes that run past the limit are rejected.
			if (__structSize <= 4 || __structSize + __originalIndex > __indexLimit) {__success = false;}
			else
			{
				// Bounds the header and every later field by this struct's declared end.
				__indexLimit = __structSize + __originalIndex;
				if (__index >= __indexLimit) {__success = true; }
				else if (!hdr.UnpackWireBytes(__wireBytes, ref __index, __indexLimit)) {__success = false;}
				else if (__index + 4 > __indexLimit) {__success = (__index == __indexLimit); }
				else
				{
					// The wire float is big-endian, so its bytes are reversed before BitConverter
					// reads them in host order; on a little-endian host this gives the sent value.
					var _4Bytes = new byte[4];
					_4Bytes[0] = __wireBytes[__index + 3];
					_4Bytes[1] = __wireBytes[__index + 2];
					_4Bytes[2] = __wireBytes[__index + 1];
					_4Bytes[3] = __wireBytes[__index];
					threshold = BitConverter.ToSingle(_4Bytes, 0);
					__index += 4;
				if (__index + 4 > __indexLimit) {__success = (__index == __indexLimit); }
				else
				{
					var _4BytesAttack = new byte[4];
					_4BytesAttack[0] = __wireBytes[__index + 3];
					_4BytesAttack[1] = __wireBytes[__index + 2];
					_4BytesAttack[2] = __wireBytes[__index + 1];
					_4BytesAttack[3] = __wireBytes[__index];
					attackTime = BitConverter.ToSingle(_4BytesAttack, 0);
					__index += 4;
				if (__index + 4 > __indexLimit) {__success = (__index == __indexLimit); }
				else
				{
					var _4BytesRelease = new byte[4];
					_4BytesRelease[0] = __wireBytes[__index + 3];
					_4BytesRelease[1] = __wireBytes[__index + 2];
					_4BytesRelease[2] = __wireBytes[__index + 1];
					_4BytesRelease[3] = __wireBytes[__index];
					releaseTime = BitConverter.ToSingle(_4BytesRelease, 0);
					__index += 4;
				if (__index + 4 > __indexLimit) {__success = (__index == __indexLimit); }
				else
				{
					// Any non-zero byte in the 4-byte word means true. Each branch leaves __index
					// at the end of the word: 00 00 00 01 reads all four bytes, while 01 00 00 00
					// reads one and skips 3.
					bypass = true;
					if (__wireBytes[__index++] == 0)
					{
						if (__wireBytes[__index++] == 0)
						{
							if (__wireBytes[__index++] == 0)
							{
								if (__wireBytes[__index++] == 0)
								{
									bypass = false;
								}
							} else
							{
								++__index;
							}
						} else
						{
							__index += 2;
						}
					} else
					{
						__index += 3;
					}
				if (__index + 4 > __indexLimit) {__success = (__index == __indexLimit); }
				else
				{
					uint __wsize = 0;
					__wsize = (uint)__wireBytes[__index++] << 24;
					__wsize |= (uint)__wireBytes[__index++] << 16;
					__wsize |= (uint)__wireBytes[__index++] << 8;
					__wsize |= __wireBytes[__index++];
					// The label length counts its terminator and must fit in what remains of the
					// struct.
					if (__wsize + __index > __indexLimit) {__success = false; }
					else
					{
					// A length of 0 or 1 gives an empty label; otherwise the terminator is left
					// out.
					if (__wsize > 1)
					{
						label = System.Text.Encoding.UTF8.GetString(__wireBytes, __index, (int)__wsize - 1);
					}
					else
					{
						label = string.Empty;
					}

					__index += (int)__wsize;
				if (__index + 4 > __indexLimit) {__success = (__index == __indexLimit); }
				else
				{
					// numChannels is read big-endian into a uint, so no sign handling is needed.
					numChannels = (uint)__wireBytes[__index++] << 24;
					numChannels |= (uint)__wireBytes[__index++] << 16;
					numChannels |= (uint)__wireBytes[__index++] << 8;
					numChannels |= __wireBytes[__index++];
				}
				}
				}
				}
				}
				}
				}
			}
		}

		// A struct that ended early still reports success here, and __index skips to its declared
		// end.
		if (__success)
		{
			__index = __originalIndex + __structSize;
		}
		else
		{
			__index = __originalIndex;
		}
		return __success;
	}

	public byte[] PackWireBytes()
	{
		var __structSize = WireByteSize;
		var __destination = new byte[__structSize];
		int __index = 0;
		PackWireBytes(__destination, ref __index, __structSize);
		return __destination;
	}

	/// <summary>
	/// The buffer must hold WireByteSize bytes from __index.
	/// </summary>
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
		hdr.PackWireBytes(__destination, ref __index);
// BitConverter gives host byte order; writing index 3 first produces big-endian output on a
// little-endian host, matching the unpack step.
var _4Bytes = BitConverter.GetBytes(threshold);
__destination[__index++] = _4Bytes[3];
__destination[__index++] = _4Bytes[2];
__destination[__index++] = _4Bytes[1];
__destination[__index++] = _4Bytes[0];

var _4BytesAttack = BitConverter.GetBytes(attackTime);
__destination[__index++] = _4BytesAttack[3];
__destination[__index++] = _4BytesAttack[2];
__destination[__index++] = _4BytesAttack[1];
__destination[__index++] = _4BytesAttack[0];

var _4BytesRelease = BitConverter.GetBytes(releaseTime);
__destination[__index++] = _4BytesRelease[3];
__destination[__index++] = _4BytesRelease[2];
__destination[__index++] = _4BytesRelease[1];
__destination[__index++] = _4BytesRelease[0];

// Bypass goes out as a 32-bit 0 or 1, so the unpacker reads it as a full word.
__destination[__index++] = 0;
__destination[__index++] = 0;
__destination[__index++] = 0;
__destination[__index++] = (byte)(bypass ? 1 : 0);
		// The label length is its byte count plus 1 for the terminator written after it.
		var stringBytes = System.Text.Encoding.UTF8.GetBytes(label);
		var stringSize = stringBytes.Length + 1;
	__destination[__index++] = (byte)(stringSize >> 24);
	__destination[__index++] = (byte)(stringSize >> 16);
	__destination[__index++] = (byte)(stringSize >> 8);
	__destination[__index++] = (byte)stringSize;
		stringBytes.CopyTo(__destination, __index);
__index += stringBytes.Length;
__destination[__index++] = 0;
__destination[__index++] = (byte)(numChannels >> 24);
__destination[__index++] = (byte)(numChannels >> 16);
__destination[__index++] = (byte)(numChannels >> 8);
__destination[__index++] = (byte)(numChannels);
	}

	/// <summary>
	/// The header is not included in the JSON.
	/// </summary>
	public System.Text.Json.Nodes.JsonNode ToJson()
	{
		return new System.Text.Json.Nodes.JsonObject {
			{ "threshold", threshold },
			{ "attackTime", attackTime },
			{ "releaseTime", releaseTime },
			{ "bypass", bypass },
			{ "label", label },
			{ "numChannels", numChannels },
			};
	}

	public void FromJson(System.Text.Json.Nodes.JsonNode? jvalue)
	{
// jvalue must not be null; the header keeps its current value.
threshold = (float)(float)jvalue!["threshold"];
attackTime = (float)(float)jvalue["attackTime"];
releaseTime = (float)(float)jvalue["releaseTime"];
bypass = (bool)jvalue["bypass"];
label = (string)jvalue["label"];
numChannels = (uint)jvalue["numChannels"];
	}

	/// <summary>
	/// A non-null argument of another type makes the cast throw. Floats are compared with !=, so a
	/// NaN field makes an object unequal even to itself.
	/// </summary>
	public bool ValueEquals(IBAWireStructMarshalingClass? __otherObj)
	{
		if (__otherObj == null) { return false; }
		var other = (Configuration)__otherObj!;

		if (!hdr.ValueEquals(other.hdr)) { return false; }

		if (threshold != other.threshold) { return false; }


		if (attackTime != other.attackTime) { return false; }


		if (releaseTime != other.releaseTime) { return false; }


		if (bypass != other.bypass) { return false; }


		if (label != other.label) { return false; }


		if (numChannels != other.numChannels) { return false; }

		return true;
	}
}
