/*
 * Holds nine settings (seven floats and two flags) and converts them to and from a fixed 40-byte
 * big-endian wire record and a JSON object. Packing writes a 4-byte size header followed by the
 * fields in a fixed order, and unpacking reads that same order back, bounded by both the header's
 * size and the caller's limit. The caller's index moves forward only when unpacking succeeds.
 * ToJson and FromJson use one property per field, and ValueEquals compares all nine fields.
 */
namespace Welvitec.CmdPipe.BOA2.AecAlgorithm;

using System;
using System.Text.Json.Nodes;

public sealed class AGCConfig: IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
	/// <summary>
	/// Every field starts at zero or false, and these values remain in place for any trailing
	/// fields that a short wire record leaves out.
	/// </summary>
	public AGCConfig()
	{
		desiredLevel = 0.0F;
		maxGainChanged = 0.0F;
		maxAttenuation = 0.0F;
		maxRateOfChange = 0.0F;
		minThreshold = 0.0F;
		noiseFloorSensitivity = 0.0F;
		holdTime = 0.0F;
		limiterEnable = false;
		speechMode = false;
	}

	public float DesiredLevel {
		get { return desiredLevel; }
		set { desiredLevel = value; }
	}

	public float MaxGainChanged {
		get { return maxGainChanged; }
		set { maxGainChanged = value; }
	}

	public float MaxAttenuation {
		get { return maxAttenuation; }
		set { maxAttenuation = value; }
	}

	public float MaxRateOfChange {
		get { return maxRateOfChange; }
		set { maxRateOfChange = value; }
	}

	public float MinThreshold {
		get { return minThreshold; }
		set { minThreshold = value; }
	}

	public float NoiseFloorSensitivity {
		get { return noiseFloorSensitivity; }
		set { noiseFloorSensitivity = value; }
	}

	public float HoldTime {
		get { return holdTime; }
		set { holdTime = value; }
	}

	public bool LimiterEnable {
		get { return limiterEnable; }
		set { limiterEnable = value; }
	}

	public bool SpeechMode {
		get { return speechMode; }
		set { speechMode = value; }
	}

	public int WireByteSize {
		// The 4-byte header plus 36 bytes of fields: seven floats at 4 bytes each (28) and two
		// booleans stored as 4 bytes each (8), for 40 in total.
		get { return 4 + 36; }
	}

	public bool SizeIsConstant {
		get { return true; }
	}

	public Type ValueType()
	{
		return typeof(AGCConfig);
	}

	public Object AsValue()
	{
		return this;
	}

	public bool UnpackWireBytes(byte[] __wireBytes)
	{
		int __index = 0;
		// Starts at offset 0 and treats the whole array as the readable limit.
		return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
	}

	public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
	{
		int __do_index = __index;
		bool __success = true;

		/* Unpack structure header with (storage) size */
		int __struct_size = 0;
		// The header is a big-endian 32-bit size that includes itself, so bytes 00 00 00 28 give
		// 40.
		if (__do_index + 4 <= __indexLimit)
		{
			__struct_size = ((int)(__wireBytes[__do_index + 0]) << 24) |
				((int)(__wireBytes[__do_index + 1]) << 16) |
				((int)(__wireBytes[__do_index + 2]) << 8) |
				(int)(__wireBytes[__do_index + 3]);
			__do_index += 4;
		}
		else
		{
			__success = false;
		}

		// The size must exceed the header and fit inside the limit. If the header could not be
		// read, the size stays 0 and fails here too. If it passes, the limit shrinks to the
		// record's end, so a record of size 40 at index 10 cannot read past byte 50.
		if ((__struct_size <= 4) || ((__index + __struct_size) > __indexLimit))
		{
			__success = false;
		}
		else
		{
			__indexLimit = __index + __struct_size;
		}

		/* Unpack structure components */
		if (__success == true)
		{
			// Each float arrives big-endian, and its four bytes are reversed into the buffer
			// before BitConverter decodes them, mirroring the reversal done when packing.
			if (__do_index + 4 <= __indexLimit)
			{
				byte[] __convbuf = new byte[4];
				__convbuf[0] = __wireBytes[__do_index + 3];
				__convbuf[1] = __wireBytes[__do_index + 2];
				__convbuf[2] = __wireBytes[__do_index + 1];
				__convbuf[3] = __wireBytes[__do_index];
				Single __conv_Value = (Single) BitConverter.ToSingle(__convbuf, 0);
				((AGCConfig) this).desiredLevel = __conv_Value;
				__do_index += 4;
			}
			else
			{
				// When fewer than 4 bytes remain, the result stays successful only if the record
				// ended exactly here. A record of size 32 (header plus seven floats) therefore
				// succeeds and leaves the two flags unchanged. A record with a stray 1–3 bytes
				// left over fails, because the index never reaches the limit.
				__success = __do_index == __indexLimit;
			}
			if (__do_index + 4 <= __indexLimit)
			{
				byte[] __convbuf = new byte[4];
				__convbuf[0] = __wireBytes[__do_index + 3];
				__convbuf[1] = __wireBytes[__do_index + 2];
				__convbuf[2] = __wireBytes[__do_index + 1];
				__convbuf[3] = __wireBytes[__do_index];
				Single __conv_Value = (Single) BitConverter.ToSingle(__convbuf, 0);
				((AGCConfig) this).maxGainChanged = __conv_Value;
				__do_index += 4;
			}
			else
			{
				__success = __do_index == __indexLimit;
			}
			if (__do_index + 4 <= __indexLimit)
			{
				byte[] __convbuf = new byte[4];
				__convbuf[0] = __wireBytes[__do_index + 3];
				__convbuf[1] = __wireBytes[__do_index + 2];
				__convbuf[2] = __wireBytes[__do_index + 1];
				__convbuf[3] = __wireBytes[__do_index];
				Single __conv_Value = (Single) BitConverter.ToSingle(__convbuf, 0);
				((AGCConfig) this).maxAttenuation = __conv_Value;
				__do_index += 4;
			}
			else
			{
				__success = __do_index == __indexLimit;
			}
			if (__do_index + 4 <= __indexLimit)
			{
				byte[] __convbuf = new byte[4];
				__convbuf[0] = __wireBytes[__do_index + 3];
				__convbuf[1] = __wireBytes[__do_index + 2];
				__convbuf[2] = __wireBytes[__do_index + 1];
				__convbuf[3] = __wireBytes[__do_index];
				Single __conv_Value = (Single) BitConverter.ToSingle(__convbuf, 0);
				((AGCConfig) this).maxRateOfChange = __conv_Value;
				__do_index += 4;
			}
			else
			{
				__success = __do_index == __indexLimit;
			}
			if (__do_index + 4 <= __indexLimit)
			{
				byte[] __convbuf = new byte[4];
				__convbuf[0] = __wireBytes[__do_index + 3];
				__convbuf[1] = __wireBytes[__do_index + 2];
				__convbuf[2] = __wireBytes[__do_index + 1];
				__convbuf[3] = __wireBytes[__do_index];
				Single __conv_Value = (Single) BitConverter.ToSingle(__convbuf, 0);
				((AGCConfig) this).minThreshold = __conv_Value;
				__do_index += 4;
			}
			else
			{
				__success = __do_index == __indexLimit;
			}
			if (__do_index + 4 <= __indexLimit)
			{
				byte[] __convbuf = new byte[4];
				__convbuf[0] = __wireBytes[__do_index + 3];
				__convbuf[1] = __wireBytes[__do_index + 2];
				__convbuf[2] = __wireBytes[__do_index + 1];
				__convbuf[3] = __wireBytes[__do_index];
				Single __conv_Value = (Single) BitConverter.ToSingle(__convbuf, 0);
				((AGCConfig) this).noiseFloorSensitivity = __conv_Value;
				__do_index += 4;
			}
			else
			{
				__success = __do_index == __indexLimit;
			}
			if (__do_index + 4 <= __indexLimit)
			{
				byte[] __convbuf = new byte[4];
				__convbuf[0] = __wireBytes[__do_index + 3];
				__convbuf[1] = __wireBytes[__do_index + 2];
				__convbuf[2] = __wireBytes[__do_index + 1];
				__convbuf[3] = __wireBytes[__do_index];
				Single __conv_Value = (Single) BitConverter.ToSingle(__convbuf, 0);
				((AGCConfig) this).holdTime = __conv_Value;
				__do_index += 4;
			}
			else
			{
				__success = __do_index == __indexLimit;
			}
			// A flag reads as true if any of its four bytes is non-zero, so any non-zero value is
			// accepted, not only 1.
			if (__do_index + 4 <= __indexLimit)
			{
				((AGCConfig) this).limiterEnable = ((__wireBytes[__do_index + 0] != 0) ||
				           (__wireBytes[__do_index + 1] != 0) ||
				           (__wireBytes[__do_index + 2] != 0) ||
				           (__wireBytes[__do_index + 3] != 0));
				__do_index += 4;
			}
			else
			{
				__success = __do_index == __indexLimit;
			}
			if (__do_index + 4 <= __indexLimit)
			{
				((AGCConfig) this).speechMode = ((__wireBytes[__do_index + 0] != 0) ||
				           (__wireBytes[__do_index + 1] != 0) ||
				           (__wireBytes[__do_index + 2] != 0) ||
				           (__wireBytes[__do_index + 3] != 0));
				__do_index += 4;
			}
			else
			{
				__success = __do_index == __indexLimit;
			}
		}

		// The caller's index advances by the header's size rather than by the bytes actually read,
		// so a record declared larger than 40 bytes has its extra trailing bytes skipped.
		if (__success == true)
		{
			__index = __index + __struct_size;
		}

		return __success;
	}

	/// <summary>
	/// Allocates exactly WireByteSize (40) bytes and fills them from offset 0, so the result always
	/// includes the full header and every field.
	/// </summary>
	public byte[] PackWireBytes()
	{
		int __byteSize = WireByteSize;
		byte[] __buf = new byte[__byteSize];
		int __index = 0;
		PackWireBytes(__buf, ref __index, __byteSize);
		return __buf;
	}

	public void PackWireBytes(byte[] __destination, ref int __index)
	{
		// The destination must hold at least 40 bytes from index onward, because every write is
		// unchecked and index advances by 40.
		PackWireBytes(__destination, ref __index, WireByteSize);
	}

	private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
	{
		// Writes the size header most-significant byte first, so 40 becomes 00 00 00 28, matching
		// what UnpackWireBytes decodes.
		__destination[__index++] = (byte) (__structSize >> 24);
		__destination[__index++] = (byte) (__structSize >> 16);
		__destination[__index++] = (byte) (__structSize >> 8);
		__destination[__index++] = (byte) __structSize;

		byte[] __convbuf;
		// BitConverter's bytes are written in reverse order, the exact inverse of the reversal in
		// UnpackWireBytes, so a packed value unpacks to the same float.
		__convbuf = BitConverter.GetBytes((Single) desiredLevel);
		__destination[__index++] = __convbuf[3];
		__destination[__index++] = __convbuf[2];
		__destination[__index++] = __convbuf[1];
		__destination[__index++] = __convbuf[0];
		__convbuf = BitConverter.GetBytes((Single) maxGainChanged);
		__destination[__index++] = __convbuf[3];
		__destination[__index++] = __convbuf[2];
		__destination[__index++] = __convbuf[1];
		__destination[__index++] = __convbuf[0];
		__convbuf = BitConverter.GetBytes((Single) maxAttenuation);
		__destination[__index++] = __convbuf[3];
		__destination[__index++] = __convbuf[2];
		__destination[__index++] = __convbuf[1];
		__destination[__index++] = __convbuf[0];
		__convbuf = BitConverter.GetBytes((Single) maxRateOfChange);
		__destination[__index++] = __convbuf[3];
		__destination[__index++] = __convbuf[2];
		__destination[__index++] = __convbuf[1];
		__destination[__index++] = __convbuf[0];
		__convbuf = BitConverter.GetBytes((Single) minThreshold);
		__destination[__index++] = __convbuf[3];
		__destination[__index++] = __convbuf[2];
		__destination[__index++] = __convbuf[1];
		__destination[__index++] = __convbuf[0];
		__convbuf = BitConverter.GetBytes((Single) noiseFloorSensitivity);
		__destination[__index++] = __convbuf[3];
		__destination[__index++] = __convbuf[2];
		__destination[__index++] = __convbuf[1];
		__destination[__index++] = __convbuf[0];
		__convbuf = BitConverter.GetBytes((Single) holdTime);
		__destination[__index++] = __convbuf[3];
		__destination[__index++] = __convbuf[2];
		__destination[__index++] = __convbuf[1];
		__destination[__index++] = __convbuf[0];
		// Each flag is written as a 4-byte big-endian integer with only the last byte set, so true
		// becomes 00 00 00 01 and false becomes four zeros.
		__destination[__index++] = (byte) (0);
		__destination[__index++] = (byte) (0);
		__destination[__index++] = (byte) (0);
		__destination[__index++] = (byte) (limiterEnable == true ? 1 : 0);
		__destination[__index++] = (byte) (0);
		__destination[__index++] = (byte) (0);
		__destination[__index++] = (byte) (0);
		__destination[__index++] = (byte) (speechMode == true ? 1 : 0);
	}

	public JsonNode ToJson()
	{
		// The property names are the field names that FromJson reads back, so this output can be
		// fed to FromJson to restore the same values.
		JsonObject __jsonObject = new
			JsonObject{
				{ "desiredLevel", (JsonNode) desiredLevel },
				{ "maxGainChanged", (JsonNode) maxGainChanged },
				{ "maxAttenuation", (JsonNode) maxAttenuation },
				{ "maxRateOfChange", (JsonNode) maxRateOfChange },
				{ "minThreshold", (JsonNode) minThreshold },
				{ "noiseFloorSensitivity", (JsonNode) noiseFloorSensitivity },
				{ "holdTime", (JsonNode) holdTime },
				{ "limiterEnable", (JsonNode) limiterEnable },
				{ "speechMode", (JsonNode) speechMode }
			};
		return __jsonObject;
	}

	public void FromJson(JsonNode jvalue)
	{
		// Fields are assigned one at a time in this order, so if a conversion throws partway
		// through, the fields assigned earlier keep their new values and the rest keep their old
		// ones.
		desiredLevel = (float)jvalue["desiredLevel"];
		maxGainChanged = (float)jvalue["maxGainChanged"];
		maxAttenuation = (float)jvalue["maxAttenuation"];
		maxRateOfChange = (float)jvalue["maxRateOfChange"];
		minThreshold = (float)jvalue["minThreshold"];
		noiseFloorSensitivity = (float)jvalue["noiseFloorSensitivity"];
		holdTime = (float)jvalue["holdTime"];
		limiterEnable = (bool)jvalue["limiterEnable"];
		speechMode = (bool)jvalue["speechMode"];
	}

	public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
	{
		if (__otherObj == null)
		{
			return false;
		}
		// The cast throws InvalidCastException when the argument is a different marshaling type
		// rather than returning false; only null is handled with false.
		AGCConfig __otherStruct = (AGCConfig)__otherObj;
		// The floats are compared with !=, so a NaN field never equals itself, and 0.0 equals -0.0
		// even though the two pack to different bytes.
		if (desiredLevel != __otherStruct.desiredLevel)
		{
			return false;
		}
		if (maxGainChanged != __otherStruct.maxGainChanged)
		{
			return false;
		}
		if (maxAttenuation != __otherStruct.maxAttenuation)
		{
			return false;
		}
		if (maxRateOfChange != __otherStruct.maxRateOfChange)
		{
			return false;
		}
		if (minThreshold != __otherStruct.minThreshold)
		{
			return false;
		}
		if (noiseFloorSensitivity != __otherStruct.noiseFloorSensitivity)
		{
			return false;
		}
		if (holdTime != __otherStruct.holdTime)
		{
			return false;
		}
		if (limiterEnable != __otherStruct.limiterEnable)
		{
			return false;
		}
		if (speechMode != __otherStruct.speechMode)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Backing storage for the properties. The wire, JSON and equality code all read and write
	/// these fields directly in this declaration order.
	/// </summary>
	private float desiredLevel;
	private float maxGainChanged;
	private float maxAttenuation;
	private float maxRateOfChange;
	private float minThreshold;
	private float noiseFloorSensitivity;
	private float holdTime;
	private bool limiterEnable;
	private bool speechMode;
}
