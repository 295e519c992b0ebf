/*
 * Carries five 32-bit values, three indices and two enums, and converts them to and from two
 * forms: a big-endian byte record that starts with its own length, and a JSON object keyed by
 * field name. PackWireBytes and UnpackWireBytes walk the fields in the same order: dspCardIndex,
 * dspRelIndex, bufId, type, format. If either order changes alone, values land in the wrong
 * fields. ToJson and FromJson use matching key names and write enums by name, so the output of one
 * feeds the other.
 */
using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.BlockInterface;

public sealed class CardAlgoOutputChanClass : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
	
	private int dspCardIndex;	// initialized by default constructor 
	private int dspRelIndex;	// initialized by default constructor 
	private int bufId;	// initialized by default constructor 
	private CardAlgoOutputChanType type;	// initialized by default constructor 
	private BufferDataFormatType format;	// initialized by default constructor 
	
	/// <summary>
	/// A fresh instance has zero indices and both enums at their INVALID members. Any field that
	/// UnpackWireBytes never reaches keeps whatever value it held before the call.
	/// </summary>
	public CardAlgoOutputChanClass() {
		this.dspCardIndex = 0;
		this.dspRelIndex = 0;
		this.bufId = 0;
		this.type = CardAlgoOutputChanType.INVALID_CARDALGOOUTPUTCHANTYPE;
		this.format = BufferDataFormatType.INVALID_BUFFERDATAFORMATTYPE;
	}
	
	public int DspCardIndex { get { return dspCardIndex; } set { dspCardIndex = value; } }
	public int DspRelIndex { get { return dspRelIndex; } set { dspRelIndex = value; } }
	public int BufId { get { return bufId; } set { bufId = value; } }
	public CardAlgoOutputChanType Type { get { return type; } set { type = value; } }
	public BufferDataFormatType Format { get { return format; } set { format = value; } }

	#region IBAWireStructMarshalingClass Implementation

	/// <summary>
	/// The 4-byte length prefix plus five 4-byte fields. PackWireBytes writes this number as the
	/// prefix, so it has to grow with the field list.
	/// </summary>
	public int WireByteSize { get { return 24; } }
	public bool SizeIsConstant { get { return true; } }

	public System.Type ValueType() {
		return typeof (CardAlgoOutputChanClass);
	}
	
	public object AsValue() {
		return (object)this;
	}

	public bool UnpackWireBytes(byte[] __wireBytes) {
		int __index = 0;
		return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
	}

	/// <summary>
	/// Returns true and moves __index on by the prefixed length when the record parses. On false,
	/// __index stays put, but fields read before the failure keep their new values.
	/// </summary>
	public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
		int offset = __index;
		int capacity = 0;
	
		bool result = offset + 4 <= __indexLimit;
		if (result) {
			// Big-endian: bytes 00 00 00 18 give 24. A first byte of 0x80 or above gives a
			// negative number, which the capacity > 4 test below rejects.
			capacity = ((int)__wireBytes[offset] << 24) + ((int)__wireBytes[offset + 1] << 16) + ((int)__wireBytes[offset + 2] << 8) + (int)__wireBytes[offset + 3];
			offset += 4;
		}
	
		// check struct size prepended to struct wire bytes
		if (result = (capacity > 4 && __index + capacity <= __indexLimit)) {
			// Capping the limit at this record's end stops field reads from running into whatever
			// follows. A capacity above 24 leaves the extra bytes unread.
			__indexLimit = __index + capacity;
			// a shorter struct is accepted when it ends exactly on a field boundary
			if (offset + 4 > __indexLimit) {
				// Example: capacity 12 reads dspCardIndex and dspRelIndex, then offset equals the
				// limit and the call succeeds. Capacity 10 leaves two stray bytes, so it fails.
				result = offset == __indexLimit;
			} else {
				this.dspCardIndex = ((int)__wireBytes[offset] << 24) + ((int)__wireBytes[offset + 1] << 16) + ((int)__wireBytes[offset + 2] << 8) + (int)__wireBytes[offset + 3];
				offset += 4;
				if (offset + 4 > __indexLimit) {
					result = offset == __indexLimit;
				} else {
					this.dspRelIndex = ((int)__wireBytes[offset] << 24) + ((int)__wireBytes[offset + 1] << 16) + ((int)__wireBytes[offset + 2] << 8) + (int)__wireBytes[offset + 3];
					offset += 4;
					if (offset + 4 > __indexLimit) {
						result = offset == __indexLimit;
					} else {
						this.bufId = ((int)__wireBytes[offset] << 24) + ((int)__wireBytes[offset + 1] << 16) + ((int)__wireBytes[offset + 2] << 8) + (int)__wireBytes[offset + 3];
						offset += 4;
						if (offset + 4 > __indexLimit) {
							result = offset == __indexLimit;
						} else {
							// The enum cast does not check the number, so a value with no named
							// member is stored as is.
							this.type = (CardAlgoOutputChanType)(((int)__wireBytes[offset] << 24) + ((int)__wireBytes[offset + 1] << 16) + ((int)__wireBytes[offset + 2] << 8) + (int)__wireBytes[offset + 3]);
							offset += 4;
							if (offset + 4 > __indexLimit) {
								result = offset == __indexLimit;
							} else {
								this.format = (BufferDataFormatType)(((int)__wireBytes[offset] << 24) + ((int)__wireBytes[offset + 1] << 16) + ((int)__wireBytes[offset + 2] << 8) + (int)__wireBytes[offset + 3]);
								offset += 4;
							}
						}
					}
				}
			}
		}
	
		if (result) {
			// advance the buffer position to the end of this struct - regardless of wire size
			__index = __index + capacity;
		}
	
		return result;
	}

	public byte[] PackWireBytes() {
		
		int __structSize = WireByteSize;
	
		byte[] __wireBytes = new byte[__structSize];
		int __index = 0;
		
		PackWireBytes(__wireBytes, ref __index, __structSize);
		
		return __wireBytes;
	}

	/// <summary>
	/// The destination needs 24 free bytes from __index, or an array write throws part way through.
	/// __index ends 24 further on.
	/// </summary>
	public void PackWireBytes(byte[] __destination, ref int __index) {
		PackWireBytes(__destination, ref __index, WireByteSize);
	}

	private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
		
		__destination[__index++] = (byte)(__structSize >> 24);
		__destination[__index++] = (byte)(__structSize >> 16);
		__destination[__index++] = (byte)(__structSize >> 8);
		__destination[__index++] = (byte)__structSize;
		__destination[__index++] = (byte)(dspCardIndex >> 24);
		__destination[__index++] = (byte)(dspCardIndex >> 16);
		__destination[__index++] = (byte)(dspCardIndex >> 8);
		__destination[__index++] = (byte)dspCardIndex;
		__destination[__index++] = (byte)(dspRelIndex >> 24);
		__destination[__index++] = (byte)(dspRelIndex >> 16);
		__destination[__index++] = (byte)(dspRelIndex >> 8);
		__destination[__index++] = (byte)dspRelIndex;
		__destination[__index++] = (byte)(bufId >> 24);
		__destination[__index++] = (byte)(bufId >> 16);
		__destination[__index++] = (byte)(bufId >> 8);
		__destination[__index++] = (byte)bufId;
		__destination[__index++] = (byte)(((uint)type) >> 24);
		__destination[__index++] = (byte)(((uint)type) >> 16);
		__destination[__index++] = (byte)(((uint)type) >> 8);
		__destination[__index++] = (byte)type;
		__destination[__index++] = (byte)(((uint)format) >> 24);
		__destination[__index++] = (byte)(((uint)format) >> 16);
		__destination[__index++] = (byte)(((uint)format) >> 8);
		__destination[__index++] = (byte)format;
	}

	/// <summary>
	/// Enums go out as their member names, or as digits for a value with no name.
	/// </summary>
	public JsonNode ToJson() {
		JsonObject val = new JsonObject {
			{ "dspCardIndex", dspCardIndex },
			{ "dspRelIndex", dspRelIndex },
			{ "bufId", bufId },
			{ "type", type.ToString() },
			{ "format", format.ToString() }
		};
		return val;
	}

	public void FromJson(JsonNode jvalue) {
		dspCardIndex = (int)jvalue["dspCardIndex"];
		dspRelIndex = (int)jvalue["dspRelIndex"];
		bufId = (int)jvalue["bufId"];
		// Enum.Parse takes a member name or a number string, so digits written by ToJson read
		// back. An unknown name throws, and the fields assigned above are already changed by then.
		type = (CardAlgoOutputChanType)Enum.Parse(typeof(CardAlgoOutputChanType), jvalue["type"].ToString());
		format = (BufferDataFormatType)Enum.Parse(typeof(BufferDataFormatType), jvalue["format"].ToString());
	}

	public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
		if (__otherObj == null) {
			return false;
		}
		// This cast throws InvalidCastException when the other object is a different class.
		CardAlgoOutputChanClass __other = (CardAlgoOutputChanClass)__otherObj;
		if (this.dspCardIndex != __other.dspCardIndex) {
			return false;
		}
		if (this.dspRelIndex != __other.dspRelIndex) {
			return false;
		}
		if (this.bufId != __other.bufId) {
			return false;
		}
		if (this.type != __other.type) {
			return false;
		}
		if (this.format != __other.format) {
			return false;
		}
		return true;
	}

	#endregion
}
