using Welvitec.CmdPipe.BOA2.UsbCommon;
using System.Buffers.Binary;
using System.Text;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.TFUSBDevice;

/// <summary>
/// Setup record for the device. On the wire it is a 4-byte big-endian total size followed by
/// big-endian fields in declaration order, and its length depends on the UTF-8 length of the serial
/// number.
/// </summary>
public sealed class CfgData : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
	private uint numInputs;
	private uint numOutputs;
	private TerminalType termType;
	private BitDepth bitsPerSample;
	private string serNo;
	private bool enableAsyncSync;

	/// <summary>
	/// Constructs a new instance.
	/// </summary>
	public CfgData() {
		numInputs = 0;
		numOutputs = 0;
		termType = TerminalType.INVALID_TERMINALTYPE;
		bitsPerSample = BitDepth.INVALID_BITDEPTH;
		serNo = string.Empty;
		enableAsyncSync = false;
	}

	/// <summary>
	/// Gets or sets the number Inputs.
	/// </summary>
	public uint NumInputs {
		get { return numInputs; }
		set { numInputs = value; }
	}

	/// <summary>
	/// Gets or sets the number Outputs.
	/// </summary>
	public uint NumOutputs {
		get { return numOutputs; }
		set { numOutputs = value; }
	}

	/// <summary>
	/// Gets or sets the term Type.
	/// </summary>
	public TerminalType TermType {
		get { return termType; }
		set { termType = value; }
	}

	/// <summary>
	/// Gets or sets the bits Per Sample.
	/// </summary>
	public BitDepth BitsPerSample {
		get { return bitsPerSample; }
		set { bitsPerSample = value; }
	}

	/// <summary>
	/// Gets or sets the serial number.
	/// </summary>
	public string SerNo {
		get { return serNo; }
		set { serNo = value; }
	}

	/// <summary>
	/// Gets or sets the enable Async Sync.
	/// </summary>
	public bool EnableAsyncSync {
		get { return enableAsyncSync; }
		set { enableAsyncSync = value; }
	}

	/// <summary>
	/// Gets the number of bytes this structure uses on the wire.
	/// </summary>
	public int WireByteSize {
		get {
			// The 20 covers the five 4-byte ints (size, inputs, outputs, terminal type, bit
			// depth). Then come the serial length field, the serial bytes, 4 more bytes (the
			// terminator plus three zero bytes) and the 1 flag byte. For example, serial "AB"
			// gives 4 + 20 + 2 + 4 + 1 = 31.
			return 4 + 20 + Encoding.UTF8.GetBytes(serNo).Length + 4 + 1;
		}
	}

	/// <summary>
	/// Gets whether the size of the structure is constant.
	/// </summary>
	public bool SizeIsConstant {
		get { return false; }
	}

	/// <summary>
	/// Gets the type of structure.
	/// </summary>
	public Type ValueType() {
		return typeof(CfgData);
	}

	/// <summary>
	/// Gets an object that represents the structure.
	/// To use this object one would need to cast it to CfgData.
	/// </summary>
	public object AsValue() {
		return this;
	}

	/// <summary>
	/// Unpacks a byte array into this structure.
	/// </summary>
	/// <param name="__wireBytes">the structures in their wire from</param>
	/// <returns>whether there were any anomalies in the data</returns>
	public bool UnpackWireBytes(byte[] __wireBytes) {
		int index = 0;
		return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
	}

	/// <summary>
	/// Unpacks an array into this structure.
	/// </summary>
	/// <param name="__wireBytes">the structures in their wire from</param>
	/// <param name="__index">the index of the first byte to look at</param>
	/// <param name="__indexLimit">the index above the last byte to look at</param>
	/// <returns>whether there were any anomalies in the data</returns>
	public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
		int __currentIndex = __index;
		int __structSize = 0;
		// Returns false without touching __index, so the caller can tell that nothing was
		// consumed.
		if (__currentIndex + 4 > __indexLimit) {
			// Too few bytes to unpack struct size.
			return false;
		}
		__structSize = (__wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]);
		__currentIndex += 4;
		// A size of 4 or less would cover only the size field itself. Clamping the limit to the
		// stated size keeps reads from running into the next struct.
		if (__structSize <= 4 || __index + __structSize > __indexLimit) {
			// Expected a larger struct size or the struct size is larger than the remaining buffer.
			return false;
		}
		__indexLimit = __index + __structSize;
		// A record may end cleanly after any whole field. The fields after that point keep their
		// previous values, and the result is still true. Stopping in the middle of a field is an
		// anomaly.
		if (__currentIndex + 4 > __indexLimit) {
			if (__currentIndex != __indexLimit) {
				return false;
			}
			__index = __index + __structSize;
			return true;
		}
		numInputs = (uint)((__wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]));
		__currentIndex += 4;
		if (__currentIndex + 4 > __indexLimit) {
			if (__currentIndex != __indexLimit) {
				return false;
			}
			__index = __index + __structSize;
			return true;
		}
		numOutputs = (uint)((__wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]));
		__currentIndex += 4;
		if (__currentIndex + 4 > __indexLimit) {
			if (__currentIndex != __indexLimit) {
				return false;
			}
			__index = __index + __structSize;
			return true;
		}
		termType = (TerminalType)((__wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]));
		__currentIndex += 4;
		if (__currentIndex + 4 > __indexLimit) {
			if (__currentIndex != __indexLimit) {
				return false;
			}
			__index = __index + __structSize;
			return true;
		}
		bitsPerSample = (BitDepth)((__wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]));
		__currentIndex += 4;
		if (__currentIndex + 4 > __indexLimit) {
			if (__currentIndex != __indexLimit) {
				return false;
			}
			__index = __index + __structSize;
			return true;
		}
		// The length counts the trailing zero terminator, so a length of 0 or 1 both yield an
		// empty serial number.
		uint serNoLength = (uint)((__wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]));
		__currentIndex += 4;
		// The bound is checked on the full length, including the terminator, before any bytes are
		// decoded.
		if (__currentIndex + serNoLength > __indexLimit) {
			return false;
		}
		if (serNoLength > 1) {
			serNo = Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)serNoLength - 1);
		} else {
			serNo = string.Empty;
		}
		// Skips the terminator as well as the text, which leaves the index on the 4-byte flag
		// field.
		__currentIndex += (int)serNoLength;
		if (__currentIndex + 4 > __indexLimit) {
			if (__currentIndex != __indexLimit) {
				return false;
			}
			__index = __index + __structSize;
			return true;
		}
		// Any nonzero byte in the 4-byte field means true, so 0x00000001 and 0x01000000 both
		// decode as enabled.
		enableAsyncSync = __wireBytes[__currentIndex] != 0 || __wireBytes[__currentIndex + 1] != 0 || __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0;
		__currentIndex += 4;
		// The index always advances by the stated size, even when the size is larger than the
		// fields that were read.
		__index = __index + __structSize;
		return true;
	}

	/// <summary>
	/// Packs the struct into its wire format.
	/// </summary>
	/// <returns>the array containing the wire format</returns>
	public byte[] PackWireBytes() {
		int __structSize = WireByteSize;
		var __destination = new byte[__structSize];
		int __index = 0;
		PackWireBytes(__destination, ref __index, __structSize);
		return __destination;
	}

	/// <summary>
	/// Packs the struct into its wire format.
	/// </summary>
	/// <param name="__destination">an array to pack the structure into</param>
	/// <param name="__index">the base index to use when packing the struct</param>
	public void PackWireBytes(byte[] __destination, ref int __index) {
		PackWireBytes(__destination, ref __index, WireByteSize);
	}

	private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
		// The size is taken from the caller rather than recomputed. __destination must have at
		// least __structSize bytes free from __index.
		__destination[__index++] = (byte)(__structSize >> 24);
		__destination[__index++] = (byte)(__structSize >> 16);
		__destination[__index++] = (byte)(__structSize >> 8);
		__destination[__index++] = (byte)__structSize;
		__destination[__index++] = (byte)(numInputs >> 24);
		__destination[__index++] = (byte)(numInputs >> 16);
		__destination[__index++] = (byte)(numInputs >> 8);
		__destination[__index++] = (byte)numInputs;
		__destination[__index++] = (byte)(numOutputs >> 24);
		__destination[__index++] = (byte)(numOutputs >> 16);
		__destination[__index++] = (byte)(numOutputs >> 8);
		__destination[__index++] = (byte)numOutputs;
		// The logical shift >>> keeps the byte values the same for negative enum values.
		__destination[__index++] = (byte)(((int)termType) >>> 24);
		__destination[__index++] = (byte)(((int)termType) >>> 16);
		__destination[__index++] = (byte)(((int)termType) >>> 8);
		__destination[__index++] = (byte)((int)termType);
		__destination[__index++] = (byte)(((int)bitsPerSample) >>> 24);
		__destination[__index++] = (byte)(((int)bitsPerSample) >>> 16);
		__destination[__index++] = (byte)(((int)bitsPerSample) >>> 8);
		__destination[__index++] = (byte)((int)bitsPerSample);
		var serNo_encoded = Encoding.UTF8.GetBytes(serNo);
		// Plus one for the zero terminator. It is written as the first of the four zero bytes
		// after the text.
		int serNo_length = serNo_encoded.Length + 1;
		__destination[__index++] = (byte)(serNo_length >> 24);
		__destination[__index++] = (byte)(serNo_length >> 16);
		__destination[__index++] = (byte)(serNo_length >> 8);
		__destination[__index++] = (byte)serNo_length;
		serNo_encoded.CopyTo(__destination, __index);
		__index = __index + serNo_encoded.Length;
		// These four zeros plus the flag byte form the terminator followed by a big-endian 4-byte
		// flag, whose value is 0 or 1. The unpacker reads them that way.
		__destination[__index++] = 0;
		__destination[__index++] = 0;
		__destination[__index++] = 0;
		__destination[__index++] = 0;
		__destination[__index++] = (byte)(enableAsyncSync == false ? 0 : 1);
	}

	/// <summary>
	/// Gets the Json representation of this structure.
	/// </summary>
	/// <returns>the Json node that represents this struct</returns>
	public JsonNode ToJson() {
		// Enums are written by name, so FromJson needs the same names to parse them back.
		return new JsonObject {
			{"numInputs", numInputs},
			{"numOutputs", numOutputs},
			{"termType", termType.ToString()},
			{"bitsPerSample", bitsPerSample.ToString()},
			{"serNo", serNo},
			{"enableAsyncSync", enableAsyncSync}
		};
	}

	/// <summary>
	/// Sets this structure to the value of the Json node.
	/// </summary>
	/// <param name="jvalue">the json to unpack</param>
	public void FromJson(JsonNode jvalue) {
		numInputs = (uint)jvalue["numInputs"]!;
		numOutputs = (uint)jvalue["numOutputs"]!;
		// Enum.Parse throws on a name that is not defined, and it also accepts numeric strings.
		termType = (TerminalType)Enum.Parse(typeof(TerminalType), jvalue["termType"]!.ToString());
		bitsPerSample = (BitDepth)Enum.Parse(typeof(BitDepth), jvalue["bitsPerSample"]!.ToString());
		serNo = (string)jvalue["serNo"]!;
		enableAsyncSync = (bool)jvalue["enableAsyncSync"]!;
	}

	/// <summary>
	/// Tests whether this CfgData is equivalent to another CfgData.
	/// </summary>
	/// <param name="__otherObj">the object to compare with</param>
	public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
		if (__otherObj == null) {
			return false;
		}
		// __otherObj must be a CfgData, or the cast throws InvalidCastException.
		var __casted = (CfgData)__otherObj;
		if (this.numInputs != __casted.numInputs) {
			return false;
		}
		if (this.numOutputs != __casted.numOutputs) {
			return false;
		}
		if (this.termType != __casted.termType) {
			return false;
		}
		if (this.bitsPerSample != __casted.bitsPerSample) {
			return false;
		}
		// This is an ordinal string comparison, so it is case-sensitive.
		if (this.serNo != __casted.serNo) {
			return false;
		}
		if (this.enableAsyncSync != __casted.enableAsyncSync) {
			return false;
		}
		return true;
	}
}
