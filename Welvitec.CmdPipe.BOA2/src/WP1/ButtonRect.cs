/*
 * Holds a rectangle as four unsigned 32-bit values and converts it to and from a fixed-length
 * big-endian wire record and a JSON object. The record is a 4-byte length prefix followed by
 * width, height, xPos and yPos, each as 4 bytes with the most significant byte first. Unpacking
 * reads the prefix first and keeps every later read inside that length. A shorter record fills
 * only the leading fields, and any bytes past the four known fields are skipped as a whole.
 */
namespace Welvitec.CmdPipe.BOA2.WP1 {
	using System.Text.Json;
	using System;
	using System.Text.Json.Nodes;


	public sealed class ButtonRect: IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {

		public ButtonRect() {
			width = 0;
			height = 0;
			xPos = 0;
			yPos = 0;
		}
		public uint Width {
			get {
				return width;
			}
			set {
				width = value;
			}
		}
		public uint Height {
			get {
				return height;
			}
			set {
				height = value;
			}
		}
		public uint XPos {
			get {
				return xPos;
			}
			set {
				xPos = value;
			}
		}
		public uint YPos {
			get {
				return yPos;
			}
			set {
				yPos = value;
			}
		}
		/// <summary>
		/// 4 bytes of length prefix plus four 4-byte fields; PackWireBytes also writes this value
		/// as the prefix.
		/// </summary>
		public int WireByteSize {
			get {
				return (20);
			}
		}
		public bool SizeIsConstant {
			get {
				return true;
			}
		}
		public Type ValueType() {
			return typeof(ButtonRect);
		}
		public Object AsValue() {
			return this;
		}
#pragma warning disable IDE0060
		/// <summary>
		/// Treats the whole array as one record; bytes after the declared record length are
		/// ignored.
		/// </summary>
		public bool UnpackWireBytes(byte[] __wireBytes) {
			int index = 0;
			return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
		}
#pragma warning restore IDE0060
		/// <summary>
		/// Reads one record starting at __index and never reads past __indexLimit. On true it
		/// advances __index by the record's declared length; on false it leaves __index unchanged,
		/// though fields read before the failure keep their new values.
		/// </summary>
		public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
			int tmpIndex = __index;
			int structSize = 0;
			bool valid = (tmpIndex + 4) <= __indexLimit;

			if (valid) {
				structSize = (int)(((uint)__wireBytes[tmpIndex+0] << 24) | ((uint)__wireBytes[tmpIndex+1] << 16) | ((uint)__wireBytes[tmpIndex+2] << 8) | ((uint)__wireBytes[tmpIndex+3]));
				tmpIndex+=4;
				// A length of 4 or less holds no field, and a length past the bytes left before
				// the limit would reach beyond the caller's range; either one rejects the record.
				if ((structSize <= 4) || (structSize > (__indexLimit - __index))) {
					valid = false;
				} else {
					// From here the record's declared end replaces the caller's limit, so no field
					// read can take bytes that belong to whatever follows.
					__indexLimit = __index+structSize;
					if ((tmpIndex + 4) > __indexLimit) {
						// Stopping exactly at the record's end counts as a complete, shorter
						// record and leaves later fields at their current values. For a declared
						// length of 12, width and height are read, tmpIndex reaches 12 and the
						// result is true; a partial field, as with length 14, makes it false.
						valid = (tmpIndex == __indexLimit);
						goto exitSubStruct;
					}
					width = (uint)(((uint)__wireBytes[tmpIndex+0] << 24) | ((uint)__wireBytes[tmpIndex+1] << 16) | ((uint)__wireBytes[tmpIndex+2] << 8) | ((uint)__wireBytes[tmpIndex+3]));
					tmpIndex+=4;
					if ((tmpIndex + 4) > __indexLimit) {
						valid = (tmpIndex == __indexLimit);
						goto exitSubStruct;
					}
					height = (uint)(((uint)__wireBytes[tmpIndex+0] << 24) | ((uint)__wireBytes[tmpIndex+1] << 16) | ((uint)__wireBytes[tmpIndex+2] << 8) | ((uint)__wireBytes[tmpIndex+3]));
					tmpIndex+=4;
					if ((tmpIndex + 4) > __indexLimit) {
						valid = (tmpIndex == __indexLimit);
						goto exitSubStruct;
					}
					xPos = (uint)(((uint)__wireBytes[tmpIndex+0] << 24) | ((uint)__wireBytes[tmpIndex+1] << 16) | ((uint)__wireBytes[tmpIndex+2] << 8) | ((uint)__wireBytes[tmpIndex+3]));
					tmpIndex+=4;
					if ((tmpIndex + 4) > __indexLimit) {
						valid = (tmpIndex == __indexLimit);
						goto exitSubStruct;
					}
					yPos = (uint)(((uint)__wireBytes[tmpIndex+0] << 24) | ((uint)__wireBytes[tmpIndex+1] << 16) | ((uint)__wireBytes[tmpIndex+2] << 8) | ((uint)__wireBytes[tmpIndex+3]));
					tmpIndex+=4;
				}
			}
	exitSubStruct:
			if (valid) {
				// Advancing by structSize rather than tmpIndex skips trailing bytes beyond the
				// known fields: a record declaring 24 moves the index 24 bytes although only 20
				// were read.
				__index = __index + structSize;
			}
			return valid;
		}
		public byte[] PackWireBytes() {
			int __structSize = WireByteSize;
			byte[] __tempBytes = new byte[__structSize];
			int __index = 0;
			PackWireBytes(__tempBytes,ref __index, __structSize);
			return __tempBytes;
		}
		public void PackWireBytes(byte[] __destination, ref int __index) {
			PackWireBytes(__destination, ref __index, WireByteSize);
		}

		/// <summary>
		/// Writes exactly 20 bytes at __index and advances it by 20; if the destination lacks that
		/// room from __index, array indexing throws IndexOutOfRangeException.
		/// </summary>
		private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
			__destination[__index++] = (byte)(__structSize >> 24);
			__destination[__index++] = (byte)(__structSize >> 16);
			__destination[__index++] = (byte)(__structSize >> 8);
			__destination[__index++] = (byte)__structSize;
			__destination[__index++] = (byte)(width >> 24);
			__destination[__index++] = (byte)(width >> 16);
			__destination[__index++] = (byte)(width >> 8);
			__destination[__index++] = (byte)width;
			__destination[__index++] = (byte)(height >> 24);
			__destination[__index++] = (byte)(height >> 16);
			__destination[__index++] = (byte)(height >> 8);
			__destination[__index++] = (byte)height;
			__destination[__index++] = (byte)(xPos >> 24);
			__destination[__index++] = (byte)(xPos >> 16);
			__destination[__index++] = (byte)(xPos >> 8);
			__destination[__index++] = (byte)xPos;
			__destination[__index++] = (byte)(yPos >> 24);
			__destination[__index++] = (byte)(yPos >> 16);
			__destination[__index++] = (byte)(yPos >> 8);
			__destination[__index++] = (byte)yPos;
		}

		public JsonNode ToJson() {
			JsonObject jret = new JsonObject() {
				{ "width", this.width },
				{ "height", this.height },
				{ "xPos", this.xPos },
				{ "yPos", this.yPos },
			};
			return jret;
		}

		/// <summary>
		/// Expects all four keys with values convertible to uint; unlike unpacking, there is no
		/// partial fill from a shorter input.
		/// </summary>
		public void FromJson(JsonNode jvalue) {
			width = (uint)jvalue["width"];
			height = (uint)jvalue["height"];
			xPos = (uint)jvalue["xPos"];
			yPos = (uint)jvalue["yPos"];
		}

		/// <summary>
		/// Returns false for null; any other argument is cast to ButtonRect, so a different
		/// marshaling class raises InvalidCastException. Fields are then compared in declaration
		/// order, and the first difference ends the check.
		/// </summary>
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
			if (null == __otherObj) {
				return false;
			}

			ButtonRect __otherStruct = (ButtonRect)__otherObj;

			// 'width' itself is a primitive
			if (width != __otherStruct.width) {
				return false;
			}

			// 'height' itself is a primitive
			if (height != __otherStruct.height) {
				return false;
			}

			// 'xPos' itself is a primitive
			if (xPos != __otherStruct.xPos) {
				return false;
			}

			// 'yPos' itself is a primitive
			if (yPos != __otherStruct.yPos) {
				return false;
			}

			return true;
		}
		private uint width;
		private uint height;
		private uint xPos;
		private uint yPos;
	}

}
