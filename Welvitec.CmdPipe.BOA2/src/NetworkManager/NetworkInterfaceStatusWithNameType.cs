/*
 * Pairs an interface identifier string with a nested NetworkInterfaceStatusType and converts the
 * pair to and from a big-endian, length-prefixed wire form and a JSON object. The wire form is a
 * 4-byte total size that counts itself, then the identifier as a 4-byte length, its UTF-8 bytes
 * and a null byte, then the nested struct's own size-prefixed bytes. Packing and unpacking share
 * one byte index passed by reference, so the nested struct reads and writes directly after the
 * identifier in the same buffer.
 */
using System;
namespace Welvitec.CmdPipe.BOA2.NetworkManager {
	// Run-time class for NetworkInterfaceStatusWithNameType (long_form struct)
	public sealed class NetworkInterfaceStatusWithNameType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
		private string interfaceId;
		/// <summary>
		/// Created once in the constructor and never replaced. Unpacking and FromJson overwrite its
		/// fields in place, so the object returned by NetworkInterfaceStatus is shared with this
		/// instance.
		/// </summary>
		private readonly NetworkInterfaceStatusType networkInterfaceStatus;
	
		public NetworkInterfaceStatusWithNameType() {
			this.interfaceId = string.Empty;
			this.networkInterfaceStatus = new NetworkInterfaceStatusType();
		}
	
		public string InterfaceId {
			get {
				return this.interfaceId;
			}
			set {
				this.interfaceId = value;
			}
		}
	
		public NetworkInterfaceStatusType NetworkInterfaceStatus {
			get {
				return this.networkInterfaceStatus;
			}
		}
	
		/// <summary>
		/// The strings are re-encoded on every read. For example, interfaceId "eth0" gives 4 + 4 +
		/// 5 = 13 bytes, plus 42 for a default nested struct whose strings are all empty, for a
		/// total of 55.
		/// </summary>
		public int WireByteSize {
			get {
				return 4 /* size length */
					 + 4 /* interfaceId length */ + (System.Text.Encoding.UTF8.GetBytes(this.interfaceId).Length + 1) /* interfaceId and null byte */
					 + this.networkInterfaceStatus.WireByteSize /* networkInterfaceStatus */;
			}
		}
	
		public bool SizeIsConstant {
			get {
				return false;
			}
		}
	
		public System.Type ValueType() {
			return (typeof(NetworkInterfaceStatusWithNameType));
		}
	
		public object AsValue() {
			return (this);
		}
	
		public bool UnpackWireBytes(byte[] __wireBytes) {
			int __wireIndex = 0;
			return UnpackWireBytes(__wireBytes, ref __wireIndex, __wireBytes.Length);
		}
	
		public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
			int totalSize = 0;
			int __startIndex = __index;
			bool unpack_ok = false;
			unpack_ok = __index + 4 <= __indexLimit;
			if (unpack_ok) {
				// unpack total struct size
				totalSize = __wireBytes[__index++] << 24 | __wireBytes[__index++] << 16 | __wireBytes[__index++] << 8 | __wireBytes[__index++];
				// The size counts its own 4 bytes, so a value of 4 or less cannot hold any field,
				// and a size that runs past the limit means the input is truncated.
				if (totalSize <= 4 /* size of 'totalSize' field */ || __startIndex+totalSize > __indexLimit) {
					unpack_ok = false;
				}
				else
				{
					// Limit the region within the bytes which we can unpack to just the region containing
					// this struct
					__indexLimit = __startIndex + totalSize;
					// Because totalSize exceeds 4, at least one byte follows the size, so having
					// fewer than four bytes here fails instead of taking the early-end path.
					unpack_ok = __index + 4 <= __indexLimit;
					if (!unpack_ok) {
						unpack_ok = __index == __indexLimit;
					} else {
						// unpack interfaceId length
						uint interfaceId_length = (uint)__wireBytes[__index++] << 24 | (uint)__wireBytes[__index++] << 16 | (uint)__wireBytes[__index++] << 8 | __wireBytes[__index++];
						// The length includes the null byte, so a length of 0 or 1 yields an empty
						// string, and the null byte is skipped rather than decoded.
						unpack_ok = interfaceId_length /* interfaceId length */ <= (uint)(__indexLimit - __index);
						if (unpack_ok) {
							// unpack interfaceId
							if (interfaceId_length > 1) {
								/* Encode/Decode known string, includes character count prefix(4 bytes) and null byte suffix(1 byte), account for those */
								this.interfaceId = System.Text.Encoding.UTF8.GetString(__wireBytes, __index /* offset */, (int)interfaceId_length - 1 /* count */);
							}
							else {
								// use empty string sentinel for unpack
								this.interfaceId = string.Empty;
							}
							__index += (int)interfaceId_length;
							// A struct that ends right after the identifier leaves the nested
							// status unchanged and still succeeds.
							if (__index == __indexLimit) {
								unpack_ok = true;
							} else
							if (!this.networkInterfaceStatus.UnpackWireBytes(__wireBytes, ref __index, __indexLimit)) {
								unpack_ok = false;
							}
						}
					}
				}
			}
			// On success the index jumps to the declared end, which skips any trailing bytes the
			// fields did not use. On failure the index rewinds to the start, but fields read
			// before the failure keep their new values.
			if (unpack_ok) {
				__index = __startIndex + totalSize;
			} else {
				__index = __startIndex;
			}
			return unpack_ok;
		}
	
		public byte[] PackWireBytes() {
			int structSize = this.WireByteSize;
			byte[] __wb = new byte[structSize];
			int __dummy = 0;
			PackWireBytes(__wb, ref __dummy, structSize);
			return (__wb);
		}
	
		/// <summary>
		/// The caller must supply a buffer with at least WireByteSize bytes free from __index.
		/// </summary>
		public void PackWireBytes(byte[] __destination, ref int __index) {
			this.PackWireBytes(__destination, ref __index, this.WireByteSize);
		}
			
		private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
			__destination[__index++] = (byte)(__structSize >> 24);
				__destination[__index++] = (byte)(__structSize >> 16);
				__destination[__index++] = (byte)(__structSize >> 8);
				__destination[__index++] = (byte)__structSize;
			// encode unencoded string to byte[] in UTF8
			byte[] interfaceId_utf8bytes = System.Text.Encoding.UTF8.GetBytes(this.interfaceId);
			/* interfaceId */
			int interfaceId_string_wire_length = interfaceId_utf8bytes.Length + 1 /* utf8 bytes and 1 null terminator */;
			__destination[__index++] = (byte)(interfaceId_string_wire_length >> 24);
				__destination[__index++] = (byte)(interfaceId_string_wire_length >> 16);
				__destination[__index++] = (byte)(interfaceId_string_wire_length >> 8);
				__destination[__index++] = (byte)interfaceId_string_wire_length;
			interfaceId_utf8bytes.CopyTo(__destination, __index);
			__index += interfaceId_utf8bytes.Length;
			__destination[__index++] = 0 /* string null terminator */;
			// This uses the nested struct's public overload, which computes and writes the nested
			// size prefix itself.
			this.networkInterfaceStatus.PackWireBytes(__destination, ref __index);
		}
	
		public System.Text.Json.Nodes.JsonNode ToJson() {
			return new System.Text.Json.Nodes.JsonObject(new System.Collections.Generic.KeyValuePair<string, System.Text.Json.Nodes.JsonNode>[] {
				new System.Collections.Generic.KeyValuePair<string, System.Text.Json.Nodes.JsonNode>("interfaceId", this.interfaceId),
				new System.Collections.Generic.KeyValuePair<string, System.Text.Json.Nodes.JsonNode>("networkInterfaceStatus", this.networkInterfaceStatus.ToJson())
			});
		}
	
		public void FromJson(System.Text.Json.Nodes.JsonNode jvalue) {
			this.interfaceId = (string)jvalue["interfaceId"];
			// This fills the existing nested instance rather than creating a new one.
			this.networkInterfaceStatus.FromJson(jvalue["networkInterfaceStatus"]);
		}
	
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
			if (null == __otherObj) {
				return false;
			}
			// An argument of any other class makes this cast throw InvalidCastException instead of
			// returning false.
			NetworkInterfaceStatusWithNameType other = (NetworkInterfaceStatusWithNameType)__otherObj;
	
			if (this.interfaceId != other.interfaceId) {
				return false;
			}
	
			if (!this.networkInterfaceStatus.ValueEquals(other.networkInterfaceStatus)) {
				return false;
			}
	
			return true;
		}
	}
}
