/*
 * Holds a terminal's channel count, terminal type, bit depth and async-sync flag, and converts
 * them to and from a fixed 20-byte big-endian layout and a JSON object. The layout is a 4-byte
 * size prefix followed by four 4-byte words in field order. The enums are written as 32-bit
 * integers and the flag as 0 or 1 in the last byte of its word. UnpackWireBytes reads them back in
 * that order within the prefixed size, and the JSON form writes and parses the two enums by member
 * name.
 */
using System;
namespace Welvitec.CmdPipe.BOA2.ForteUsbCardInterface {
	public sealed class TerminalParams : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
		uint numChnls;
		Welvitec.CmdPipe.BOA2.UsbCommon.TerminalType termType;
		Welvitec.CmdPipe.BOA2.UsbCommon.BitDepth bitsPerSmpl;
		bool enableAsyncSync;
		/// <summary>
		/// Both enums start at their INVALID_ members, so on a new object any field missing from a
		/// short wire struct keeps that value.
		/// </summary>
		public TerminalParams () {
			numChnls = 0;
			termType = Welvitec.CmdPipe.BOA2.UsbCommon.TerminalType.INVALID_TERMINALTYPE;
			bitsPerSmpl = Welvitec.CmdPipe.BOA2.UsbCommon.BitDepth.INVALID_BITDEPTH;
			enableAsyncSync = false;
		}
		public uint NumChnls {
			get { return numChnls; }
			set { numChnls = value; }
		}
		public Welvitec.CmdPipe.BOA2.UsbCommon.TerminalType TermType {
			get { return termType; }
			set { termType = value; }
		}
		public Welvitec.CmdPipe.BOA2.UsbCommon.BitDepth BitsPerSmpl {
			get { return bitsPerSmpl; }
			set { bitsPerSmpl = value; }
		}
		public bool EnableAsyncSync {
			get { return enableAsyncSync; }
			set { enableAsyncSync = value; }
		}
		public int WireByteSize { get { return 20; } }
		public bool SizeIsConstant { get { return true; } }
		public Type ValueType ()
		{
			return typeof (TerminalParams);
		}
		public object AsValue () {
			return this;
		}
		public bool UnpackWireBytes (byte[] __wireBytes)
		{
			int __index = 0;
			return UnpackWireBytes (__wireBytes, ref __index, __wireBytes.Length);
		}
		public bool UnpackWireBytes (byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			int __currentIndex = __index;
			int __structSize = 0;
			bool __retVal = true;
			// When fewer than 4 bytes remain, the size stays 0 and the check below fails the
			// unpack.
			if (__currentIndex + 4 <= __indexLimit) {
				__structSize = (__wireBytes [__currentIndex] << 24) | (__wireBytes [__currentIndex + 1] << 16)
				| (__wireBytes [__currentIndex + 2] << 8) | __wireBytes [__currentIndex + 3];
				__currentIndex += 4;
			}
			// For example, a prefix of 20 at __index 0 needs an __indexLimit of at least 20. A
			// prefix of 0 to 4, or a negative one from a set top bit, is rejected outright.
			if (__structSize <= 4 || (__index + __structSize) > __indexLimit) {
				__retVal = false;
			}
			if (__retVal) {
				__indexLimit = __index + __structSize;
				// Each field is read only while the narrowed limit leaves room. A prefix of 16
				// reads three fields and leaves enableAsyncSync untouched. A prefix of 24 reads
				// all four, and its last 4 bytes are skipped when __index advances.
				if (__currentIndex < __indexLimit) {
					if (__currentIndex + 4 <= __indexLimit) {
						numChnls = ((uint)__wireBytes [__currentIndex] << 24) | ((uint)__wireBytes [__currentIndex + 1] << 16)
						| ((uint)__wireBytes [__currentIndex + 2] << 8) | __wireBytes [__currentIndex + 3];
						__currentIndex += 4;
					} else {
						// Reached only with 1 to 3 bytes left, so this yields false; later fields
						// then take the same branch and stay unread.
						__retVal = (__currentIndex == __indexLimit);
					}
				}
				
				if (__currentIndex < __indexLimit) {
					if (__currentIndex + 4 <= __indexLimit) {
						termType = (Welvitec.CmdPipe.BOA2.UsbCommon.TerminalType)(((int)__wireBytes [__currentIndex] << 24) | ((int)__wireBytes [__currentIndex + 1] << 16)
						| ((int)__wireBytes [__currentIndex + 2] << 8) | __wireBytes [__currentIndex + 3]);
						__currentIndex += 4;
					} else {
						__retVal = (__currentIndex == __indexLimit);
					}
				}
				
				if (__currentIndex < __indexLimit) {
					if (__currentIndex + 4 <= __indexLimit) {
						bitsPerSmpl = (Welvitec.CmdPipe.BOA2.UsbCommon.BitDepth)(((int)__wireBytes [__currentIndex] << 24) | ((int)__wireBytes [__currentIndex + 1] << 16)
						| ((int)__wireBytes [__currentIndex + 2] << 8) | __wireBytes [__currentIndex + 3]);
						__currentIndex += 4;
					} else {
						__retVal = (__currentIndex == __indexLimit);
					}
				}
				
				if (__currentIndex < __indexLimit) {
					if (__currentIndex + 4 <= __indexLimit) {
						// Any nonzero byte in the word reads as true, not only the last byte that
						// PackWireBytes sets.
						enableAsyncSync = __wireBytes [__currentIndex] != 0 || __wireBytes [__currentIndex + 1] != 0
						|| __wireBytes [__currentIndex + 2] != 0 || __wireBytes [__currentIndex + 3] != 0;
						__currentIndex += 4;
					} else {
						__retVal = (__currentIndex == __indexLimit);
					}
				}
			}
			// On failure __index stays put, but fields read before the failure keep their new
			// values.
			if (__retVal)
				__index += __structSize;
			return __retVal;
		}
		public byte[] PackWireBytes ()
		{
			int __length = WireByteSize;
			byte[] __destination = new byte[__length];
			Int32 __index = 0;
			PackWireBytes (__destination, ref __index, __length);
			return __destination;
		}
		/// <summary>
		/// Writes 20 bytes at __index and advances it by that much. An array too small throws
		/// IndexOutOfRangeException partway, after some bytes are already written.
		/// </summary>
		public void PackWireBytes (byte[] __destination, ref int __index)
		{
			PackWireBytes (__destination, ref __index, WireByteSize);
		}
		void PackWireBytes (byte[] __destination, ref int __index, int __structSize)
		{
			__destination [__index++] = (byte)((uint)__structSize >> 24);
			__destination [__index++] = (byte)((uint)__structSize >> 16);
			__destination [__index++] = (byte)((uint)__structSize >> 8);
			__destination [__index++] = (byte)__structSize;
			__destination [__index++] = (byte)((uint)numChnls >> 24);
			__destination [__index++] = (byte)((uint)numChnls >> 16);
			__destination [__index++] = (byte)((uint)numChnls >> 8);
			__destination [__index++] = (byte)numChnls;
			__destination [__index++] = (byte)(((uint)termType) >> 24);
			__destination [__index++] = (byte)(((uint)termType) >> 16);
			__destination [__index++] = (byte)(((uint)termType) >> 8);
			__destination [__index++] = (byte)termType;
			__destination [__index++] = (byte)(((uint)bitsPerSmpl) >> 24);
			__destination [__index++] = (byte)(((uint)bitsPerSmpl) >> 16);
			__destination [__index++] = (byte)(((uint)bitsPerSmpl) >> 8);
			__destination [__index++] = (byte)bitsPerSmpl;
			
			__destination [__index++] = (byte)0;
			__destination [__index++] = (byte)0;
			__destination [__index++] = (byte)0;
			__destination [__index++] = (byte)(enableAsyncSync == true ? 1 : 0);
		}
		public System.Text.Json.Nodes.JsonNode ToJson ()
		{
			return new System.Text.Json.Nodes.JsonObject {
				{"numChnls", numChnls},
				{"termType", termType.ToString()},
				{"bitsPerSmpl", bitsPerSmpl.ToString()},
				{"enableAsyncSync", enableAsyncSync}
			};
		}
		public void FromJson (System.Text.Json.Nodes.JsonNode jvalue)
		{
			numChnls = (uint)jvalue["numChnls"];
			// Enum.Parse takes the member names that ToJson writes and throws ArgumentException on
			// an unknown name.
			termType = (Welvitec.CmdPipe.BOA2.UsbCommon.TerminalType)Enum.Parse(typeof(Welvitec.CmdPipe.BOA2.UsbCommon.TerminalType), (string)jvalue["termType"].ToString());
			bitsPerSmpl = (Welvitec.CmdPipe.BOA2.UsbCommon.BitDepth)Enum.Parse(typeof(Welvitec.CmdPipe.BOA2.UsbCommon.BitDepth), (string)jvalue["bitsPerSmpl"].ToString());
			enableAsyncSync = (bool)jvalue["enableAsyncSync"];
		}
		public bool ValueEquals (IBAWireStructMarshalingClass __otherObj)
		{
			if (__otherObj == null)
				return false;
			// A non-null argument of another type throws InvalidCastException rather than
			// returning false.
			TerminalParams __o = (TerminalParams)__otherObj;
			if (numChnls != __o.numChnls)
				return false;
			if (termType != __o.termType)
				return false;
			if (bitsPerSmpl != __o.bitsPerSmpl)
				return false;
			if (enableAsyncSync != __o.enableAsyncSync)
				return false;
			return true;
		}
	}
}
