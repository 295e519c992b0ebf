/*
 * Holds one filter configuration: a header, a list of float coefficients, a bypass flag and a
 * channel count. PackWireBytes writes a 4-byte big-endian total size, then the header, a 4-byte
 * count followed by the coefficients, the bypass word and the channel count, and UnpackWireBytes
 * reads them back in that order. The JSON form holds only the coefficients, bypass and channel
 * count, while ValueEquals compares all four parts.
 */
using System;
using System.Collections.Generic;
using System.Collections;
namespace Welvitec.CmdPipe.BOA2.FIRFilterInterface {
	public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
		/// <summary>
		/// Packed right after the size prefix and checked in ValueEquals, but ToJson and FromJson
		/// never touch it, so a JSON round trip keeps the header the object already had.
		/// </summary>
		readonly Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader hdr;
		readonly List<float> filterCoefs;
		bool bypass;
		uint numChannels;
		public Configuration () {
			hdr = new Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader();
			filterCoefs = new List<float>();
			bypass = false;
			numChannels = 0;
		}
		public Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader Hdr {
			get { return hdr; }
		}
		public List<float> FilterCoefs {
			get { return filterCoefs; }
		}
		public bool Bypass {
			get { return bypass; }
			set { bypass = value; }
		}
		public uint NumChannels {
			get { return numChannels; }
			set { numChannels = value; }
		}
		/// <summary>
		/// The fixed 20 bytes stand for the size prefix, header, bypass word and channel count; the
		/// rest is the 4-byte element count plus 4 bytes per coefficient, so three coefficients
		/// give 20 + 4 + 12 = 36.
		/// </summary>
		public int WireByteSize { get { return 20 + (4 + (filterCoefs.Count * 4)); } }
		public bool SizeIsConstant { get { return false; } }
		public Type ValueType ()
		{
			return typeof (Configuration);
		}
		public object AsValue () {
			return this;
		}
		public bool UnpackWireBytes (byte[] __wireBytes)
		{
			int __index = 0;
			return UnpackWireBytes (__wireBytes, ref __index, __wireBytes.Length);
		}
		/// <summary>
		/// Reads one struct starting at __index and never past __indexLimit. On success it returns
		/// true and moves __index past the whole struct. On failure __index is left unchanged, but
		/// fields read before the failure stay overwritten.
		/// </summary>
		public bool UnpackWireBytes (byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			int __currentIndex = __index;
			int __structSize = 0;
			bool __retVal = true;
			if (__currentIndex + 4 <= __indexLimit) {
				__structSize = (__wireBytes [__currentIndex] << 24) | (__wireBytes [__currentIndex + 1] << 16)
				| (__wireBytes [__currentIndex + 2] << 8) | __wireBytes [__currentIndex + 3];
				__currentIndex += 4;
			}
			// A size of 4 or less is rejected, and so is one that runs past the limit. The first
			// case covers 0, left when fewer than 4 bytes were available, and a negative value
			// from a set top bit.
			if (__structSize <= 4 || (__index + __structSize) > __indexLimit) {
				__retVal = false;
			}
			if (__retVal) {
				// From here the limit is the struct's own end, so no field can be read from the
				// bytes that follow it.
				__indexLimit = __index + __structSize;
				if (__currentIndex < __indexLimit) {
					if (__retVal && !hdr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
						__retVal = false;
				}
				
				if (__currentIndex < __indexLimit) {
					if (__retVal && !__UnpackHelper1 (__wireBytes, ref __currentIndex, __indexLimit, filterCoefs))
						__retVal = false;
				}
				
				// Later fields are read only while bytes remain inside the struct, so a shorter
				// struct leaves them at their current values.
				if (__retVal && __currentIndex < __indexLimit) {
					if (__currentIndex + 4 <= __indexLimit) {
						// Any nonzero byte counts as true, although packing sets only the last
						// byte.
						bypass = __wireBytes [__currentIndex] != 0 || __wireBytes [__currentIndex + 1] != 0
						|| __wireBytes [__currentIndex + 2] != 0 || __wireBytes [__currentIndex + 3] != 0;
						__currentIndex += 4;
					} else {
						// Reached only with 1 to 3 bytes left, which makes this false: a field cut
						// short fails the whole struct.
						__retVal = (__currentIndex == __indexLimit);
					}
				}
				
				if (__retVal && __currentIndex < __indexLimit) {
					if (__currentIndex + 4 <= __indexLimit) {
						numChannels = ((uint)__wireBytes [__currentIndex] << 24) | ((uint)__wireBytes [__currentIndex + 1] << 16)
						| ((uint)__wireBytes [__currentIndex + 2] << 8) | __wireBytes [__currentIndex + 3];
						__currentIndex += 4;
					} else {
						__retVal = (__currentIndex == __indexLimit);
					}
				}
			}
			// Advancing by the declared size rather than by bytes consumed skips extra trailing
			// bytes; a 44-byte struct whose known fields end at 36 still moves __index by 44.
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
			hdr.PackWireBytes(__destination, ref __index);
			__PackHelper1 (filterCoefs, __destination, ref __index);
			__destination [__index++] = (byte)0;
			__destination [__index++] = (byte)0;
			__destination [__index++] = (byte)0;
			__destination [__index++] = (byte)(bypass == true ? 1 : 0);
			__destination [__index++] = (byte)((uint)numChannels >> 24);
			__destination [__index++] = (byte)((uint)numChannels >> 16);
			__destination [__index++] = (byte)((uint)numChannels >> 8);
			__destination [__index++] = (byte)numChannels;
		}
		public System.Text.Json.Nodes.JsonNode ToJson ()
		{
			return new System.Text.Json.Nodes.JsonObject {
				{"filterCoefs", __ToJsonHelper1 (filterCoefs)},
				{"bypass", bypass},
				{"numChannels", numChannels}
			};
		}
		public void FromJson (System.Text.Json.Nodes.JsonNode jvalue)
		{
			// Coefficients from the JSON array are appended to the existing list rather than
			// replacing it.
			__FromJsonHelper1 ((System.Text.Json.Nodes.JsonArray)jvalue["filterCoefs"], filterCoefs);
			bypass = (bool)jvalue["bypass"];
			numChannels = (uint)jvalue["numChannels"];
		}
		System.Text.Json.Nodes.JsonNode __ToJsonHelper1 (List<float> __member)
		{
			var __list = new System.Text.Json.Nodes.JsonArray();
			foreach (float __v in __member) {
				__list.Add(__v);
			} 
			return __list;
		}
		void __FromJsonHelper1 (System.Text.Json.Nodes.JsonNode jvalue, List<float> __l)
		{
			foreach (System.Text.Json.Nodes.JsonNode __v in (System.Text.Json.Nodes.JsonArray)jvalue) {
				__l.Add((float)__v);
			}
		}
		public bool ValueEquals (IBAWireStructMarshalingClass __otherObj)
		{
			if (__otherObj == null)
				return false;
			Configuration __o = (Configuration)__otherObj;
			if (!hdr.ValueEquals(__o.hdr))
				return false;
			if (!__CompareHelper1 (filterCoefs, __o.filterCoefs))
				return false;
			if (bypass != __o.bypass)
				return false;
			if (numChannels != __o.numChannels)
				return false;
			return true;
		}
		/// <summary>
		/// Reads a 4-byte element count, then that many 4-byte floats, appending each one to
		/// __sequenceList. It returns false if the count or any element does not fit before
		/// __indexLimit, and elements already appended stay in the list.
		/// </summary>
		bool __UnpackHelper1 (byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<float> __sequenceList)
		{
			if (__currentIndex + 4 <= __indexLimit) {
				uint __arrayLength = ((uint)__wireBytes [__currentIndex] << 24) | ((uint)__wireBytes [__currentIndex + 1] << 16)
				| ((uint)__wireBytes [__currentIndex + 2] << 8) | __wireBytes [__currentIndex + 3];
				__currentIndex += 4;
				for (Int32 __count = 0; __count < __arrayLength; __count++) {
					if (__currentIndex + 4 > __indexLimit) {
						return false;
					}
					float __t1;
					// The four wire bytes are reversed before BitConverter.ToSingle, mirroring the
					// reversal in __PackHelper1.
					__t1 = BitConverter.ToSingle (new byte[] {__wireBytes [__currentIndex + 3], __wireBytes [__currentIndex + 2],
						__wireBytes [__currentIndex + 1], __wireBytes [__currentIndex]}, 0);
					__currentIndex += 4;
					__sequenceList.Add (__t1);
				}
			} else {
				return false;
			}
			return true;
		}
		void __PackHelper1 (List<float> __member, byte[] __destination, ref Int32 __index)
		{
			Int32 __count = __member.Count;
			__destination [__index++] = (byte)((uint)__count >> 24);
			__destination [__index++] = (byte)((uint)__count >> 16);
			__destination [__index++] = (byte)((uint)__count >> 8);
			__destination [__index++] = (byte)__count;
			foreach (float __v in __member) {
				byte[] __byteArray = BitConverter.GetBytes (__v);
				__destination [__index++] = __byteArray [3];
				__destination [__index++] = __byteArray [2];
				__destination [__index++] = __byteArray [1];
				__destination [__index++] = __byteArray [0];
			}
		}
		/// <summary>
		/// Walks both sequences in step, and a length mismatch either way returns false. Elements
		/// are compared with float ==, so NaN never matches and 0 matches -0.
		/// </summary>
		bool __CompareHelper1 (IEnumerable<float> __item1, IEnumerable<float> __item2)
		{
			using var __item1Enumerator = __item1.GetEnumerator ();
			using var __item2Enumerator = __item2.GetEnumerator ();
			while (__item1Enumerator.MoveNext ()) {
				if (!__item2Enumerator.MoveNext ())
					return false;
				bool __retVal = __item1Enumerator.Current == __item2Enumerator.Current;
				if (!__retVal)
					return false;
			}
			if (!__item2Enumerator.MoveNext ()) {
				return true;
			} else
				return false;
		}
	}
}
