using Welvitec.CmdPipe.BOA2.UsbCommon;
using System.Buffers.Binary;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.TFUSBDevice;

/// <summary>
/// Fixed block of 128 bytes. On the wire it is a 4-byte big-endian size (always 132 when packed)
/// followed by the raw bytes.
/// </summary>
public sealed class TestDataChunk : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
	private readonly byte[] data;

	/// <summary>
	/// Constructs a new instance.
	/// </summary>
	public TestDataChunk() {
		// The length is fixed at 128. All the helpers loop exactly 128 times and rely on this.
		data = new byte[128];
	}

	/// <summary>
	/// Gets the data.
	/// </summary>
	public byte[] Data {
		// Returns the live array, so callers edit the block in place. The array itself cannot be
		// replaced.
		get { return data; }
	}

	/// <summary>
	/// Gets the number of bytes this structure uses on the wire.
	/// </summary>
	public int WireByteSize {
		get {
			return 4 + 128;
		}
	}

	/// <summary>
	/// Gets whether the size of the structure is constant.
	/// </summary>
	public bool SizeIsConstant {
		get { return true; }
	}

	/// <summary>
	/// Gets the type of structure.
	/// </summary>
	public Type ValueType() {
		return typeof(TestDataChunk);
	}

	/// <summary>
	/// Gets an object that represents the structure.
	/// To use this object one would need to cast it to TestDataChunk.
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
		if (__currentIndex + 4 > __indexLimit) {
			// Too few bytes to unpack struct size.
			return false;
		}
		__structSize = (__wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]);
		__currentIndex += 4;
		// The declared size is trusted for how far __index advances, even if it exceeds 132.
		if (__structSize <= 4 || __index + __structSize > __indexLimit) {
			// Expected a larger struct size or the struct size is larger than the remaining buffer.
			return false;
		}
		__indexLimit = __index + __structSize;
		// A record that holds only the size field succeeds and leaves the data unchanged.
		if (__currentIndex == __indexLimit) {
			__index = __index + __structSize;
			return true;
		}
		// Fewer than 128 bytes within the stated size counts as an anomaly. Bytes already copied
		// stay overwritten.
		if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, data)) {
			return false;
		}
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
		__destination[__index++] = (byte)(__structSize >> 24);
		__destination[__index++] = (byte)(__structSize >> 16);
		__destination[__index++] = (byte)(__structSize >> 8);
		__destination[__index++] = (byte)__structSize;
		__PackHelper1(data, __destination, ref __index);
	}

	/// <summary>
	/// Gets the Json representation of this structure.
	/// </summary>
	/// <returns>the Json node that represents this struct</returns>
	public JsonNode ToJson() {
		return new JsonObject {
			{"data", __ToJsonHelper1(data)}
		};
	}

	/// <summary>
	/// Sets this structure to the value of the Json node.
	/// </summary>
	/// <param name="jvalue">the json to unpack</param>
	public void FromJson(JsonNode jvalue) {
		__FromJsonHelper1(jvalue["data"]!, data);
	}

	private JsonNode __ToJsonHelper1(byte[] __member) {
		JsonObject __jarray = [];
		return __jarray;
	}

	private void __FromJsonHelper1(JsonNode jvalue, byte[] __l) {
	}

	/// <summary>
	/// Tests whether this TestDataChunk is equivalent to another TestDataChunk.
	/// </summary>
	/// <param name="__otherObj">the object to compare with</param>
	public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
		if (__otherObj == null) {
			return false;
		}
		// __otherObj must be a TestDataChunk, or the cast throws InvalidCastException.
		var __casted = (TestDataChunk)__otherObj;
		if (!__CompareHelper1(this.data, __casted.data)) {
			return false;
		}
		return true;
	}

	private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, byte[] __arrayBeingUnpacked) {
		for (int __l = 0; __l < 128; __l++) {
			if (__currentIndex >= __indexLimit) {
				return false;
			}
			__arrayBeingUnpacked[__l] = __wireBytes[__currentIndex++];
		}
		return true;
	}

	/// <summary>
	/// __destination needs 128 bytes free from __index, or the loop throws IndexOutOfRangeException
	/// partway through the write.
	/// </summary>
	private void __PackHelper1(byte[] __member, byte[] __destination, ref int __index) {
		for (int __l = 0; __l < 128; __l++) {
			__destination[__index++] = __member[__l];
		}
	}

	/// <summary>
	/// Compares all 128 bytes and stops at the first difference.
	/// </summary>
	private bool __CompareHelper1(byte[] __item1, byte[] __item2) {
		for (int __l = 0; __l < 128; __l++) {
			if (__item1[__l] != __item2[__l]) {
				return false;
			}
		}
		return true;
	}
}
