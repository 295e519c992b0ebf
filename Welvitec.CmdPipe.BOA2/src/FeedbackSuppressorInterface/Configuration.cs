/*
 * Holds a configuration record and converts it to and from a length-prefixed big-endian wire
 * record and a JSON object. The record has a header, two global flags, a floating-band depth and
 * width, and a list of PerBandAttrs. PackWireBytes writes the size prefix, hands the header and
 * each band to their own packers, and writes the scalar fields between them. UnpackWireBytes reads
 * the same order back and stops cleanly when the record ends on a field boundary. JSON covers
 * every member except the header, and ValueEquals compares all members, including each band in
 * order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Nodes;


namespace Welvitec.CmdPipe.BOA2.FeedbackSuppressorInterface
{
	public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		/// <summary>
		/// Created once and never replaced. Packing and unpacking work on this instance in place,
		/// and ValueEquals compares it, but ToJson and FromJson leave it out.
		/// </summary>
		private readonly Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader hdr;
		private bool bypassAll;
		private bool fixedAll;
		private float floatingBandMaxDepth;
		private FloatingBandwidthType floatingBandWidth;
		/// <summary>
		/// The list is never replaced, so callers edit it through BandAttrs. Both UnpackWireBytes
		/// and FromJson append to it rather than clearing it first.
		/// </summary>
		private readonly System.Collections.Generic.List<PerBandAttrs> bandAttrs;

		public Configuration ()
		{
			hdr = new Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader ();
			bypassAll = false;
			fixedAll = false;
			floatingBandMaxDepth = 0;
			// Stays at this INVALID_ value until a setter, unpack or FromJson assigns one.
			floatingBandWidth = FloatingBandwidthType.INVALID_FLOATINGBANDWIDTHTYPE;
			bandAttrs = new List<PerBandAttrs> ();
		}

		public Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader Hdr { get { return hdr; } }

		public bool BypassAll { get { return bypassAll; } set { bypassAll = value; } }

		public bool FixedAll { get { return fixedAll; } set { fixedAll = value; } }

		public float FloatingBandMaxDepth { get { return floatingBandMaxDepth; } set { floatingBandMaxDepth = value; } }

		public FloatingBandwidthType FloatingBandWidth { get { return floatingBandWidth; } set { floatingBandWidth = value; } }

		public System.Collections.Generic.List<PerBandAttrs> BandAttrs { get { return bandAttrs; } }

		/// <summary>
		/// The 28 covers the 4-byte size prefix, the header and the four 4-byte scalar fields. The
		/// 4 is the band count, and each band takes 24 bytes (PerBandAttrs.WireByteSize). Example:
		/// 2 bands give 28 + 4 + 48 = 80.
		/// </summary>
		public int WireByteSize { get { return 28 + (4 + (bandAttrs.Count * 24)); } }

		/// <summary>
		/// False because the size grows with the number of bands.
		/// </summary>
		public bool SizeIsConstant { get { return false; } }

		public System.Type ValueType ()
		{
			return typeof (Welvitec.CmdPipe.BOA2.FeedbackSuppressorInterface.Configuration);
		}

		public object AsValue ()
		{
			return this;
		}

		public bool UnpackWireBytes (byte[] __wireBytes)
		{
			int __curIndex = 0;
			// Reads from offset 0 with the whole array as the limit; the end position is not
			// returned.
			return UnpackWireBytes (__wireBytes, ref __curIndex, __wireBytes.Length);
		}

		/// <summary>
		/// Reads a 4-byte big-endian size that counts itself, then clamps the limit to that record
		/// so nested reads cannot run past it. Fields are filled in wire order. On success __index
		/// advances by the full declared size, so trailing bytes this class does not know are
		/// skipped. On failure __index is left unchanged, but fields already read keep their new
		/// values.
		/// </summary>
		public bool UnpackWireBytes (byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			int __curIndex = __index;
			int structSize = 0;
			bool opStatus = true;
			if (__curIndex + 4 > __indexLimit) {
				opStatus = false;
				goto close;
			}
			structSize = ((__wireBytes [__curIndex] << 24) | (__wireBytes [__curIndex + 1] << 16) | (__wireBytes [__curIndex + 2] << 8) | (__wireBytes [__curIndex + 3]));
			__curIndex = __curIndex + 4;
			if ((structSize <= 4) || (__index + structSize > __indexLimit)) { //bad size received
				opStatus = false;
				goto close;
			}
			// From here on every check uses the end of this record, not the caller's limit.
			__indexLimit = __index + structSize;
			if (__curIndex == __indexLimit) {
				goto close;
			}
			// The header reads its own prefixed record inside the clamped limit and advances
			// __curIndex past it.
			if (!hdr.UnpackWireBytes (__wireBytes, ref __curIndex, __indexLimit)) {
				opStatus = false;
				goto close;
			}
			// align on BAWireMarshal4ByteMultiple
			if (__curIndex + 4 > __indexLimit) {
				// A record that ends exactly here succeeds and leaves the later fields at their
				// current values. A partial field fails. Example: 2 bytes left gives false, 0
				// bytes left gives true.
				opStatus = __curIndex == __indexLimit;
				goto close;
			}
			// Any nonzero byte in the 4-byte slot reads as true, although Pack only writes 00 00
			// 00 01.
			bypassAll = (((((__wireBytes [__curIndex] != 0) || (__wireBytes [__curIndex + 1] != 0)) || (__wireBytes [__curIndex + 2] != 0)) || (__wireBytes [__curIndex + 3] != 0)));
			__curIndex = __curIndex + 4;
			if (__curIndex + 4 > __indexLimit) {
				opStatus = __curIndex == __indexLimit;
				goto close;
			}
			fixedAll = (((((__wireBytes [__curIndex] != 0) || (__wireBytes [__curIndex + 1] != 0)) || (__wireBytes [__curIndex + 2] != 0)) || (__wireBytes [__curIndex + 3] != 0)));
			__curIndex = __curIndex + 4;
			if (__curIndex + 4 > __indexLimit) {
				opStatus = __curIndex == __indexLimit;
				goto close;
			}
			// The bytes are reversed because the wire is big-endian and BitConverter uses host
			// order, which is little-endian on common hosts.
			byte[] tmparr16 = new byte[4] {
				__wireBytes [__curIndex + 3],
				__wireBytes [__curIndex + 2],
				__wireBytes [__curIndex + 1],
				__wireBytes [__curIndex]
			};
			floatingBandMaxDepth = BitConverter.ToSingle (tmparr16, 0);
			__curIndex = __curIndex + 4;
			if (__curIndex + 4 > __indexLimit) {
				opStatus = __curIndex == __indexLimit;
				goto close;
			}
			// The raw int is cast without a range check, so a value not defined in the enum is
			// stored as is.
			floatingBandWidth = (FloatingBandwidthType)(((__wireBytes [__curIndex] << 24) | (__wireBytes [__curIndex + 1] << 16) | (__wireBytes [__curIndex + 2] << 8) | (__wireBytes [__curIndex + 3])));
			__curIndex = __curIndex + 4;
			// A record with no band section succeeds and leaves bandAttrs untouched.
			if (__curIndex == __indexLimit) {
				goto close;
			}
			// If a band fails, bands decoded before it stay appended.
			if (!__UnpackHelper1 (__wireBytes, ref __curIndex, __indexLimit, bandAttrs)) {
				opStatus = false;
				goto close;
			}
			// unloading any unknown future extensions
		close:
			if (opStatus == true) // if nothing bad happened move the real index up to the new position
				__index = __index + structSize;
			return opStatus;
		}

		public byte[] PackWireBytes ()
		{
			// Allocates exactly WireByteSize bytes, so the buffer is filled completely.
			int bufferSize = WireByteSize;
			byte[] buffer = new byte[bufferSize];
			int index = 0;
			PackWireBytes (buffer, ref index, bufferSize);
			return buffer;
		}

		public void PackWireBytes (byte[] __destination, ref int __index)
		{
			// The caller's buffer must hold WireByteSize bytes from __index; otherwise an array
			// write throws partway through.
			PackWireBytes (__destination, ref __index, WireByteSize);
		}

		private void PackWireBytes (byte[] __destination, ref int __index, int __structSize)
		{
			// The prefix is the whole record size including these 4 bytes, in big-endian order.
			__destination [__index++] = (byte)(__structSize >> 24);
			__destination [__index++] = (byte)(__structSize >> 16);
			__destination [__index++] = (byte)(__structSize >> 8);
			__destination [__index++] = (byte)(__structSize);
			hdr.PackWireBytes (__destination, ref __index);
			// Each bool is written as a 4-byte big-endian 0 or 1.
			__destination [__index++] = (byte)(0);
			__destination [__index++] = (byte)(0);
			__destination [__index++] = (byte)(0);
			__destination [__index++] = (byte)((bypassAll ? 1 : 0));
			__destination [__index++] = (byte)(0);
			__destination [__index++] = (byte)(0);
			__destination [__index++] = (byte)(0);
			__destination [__index++] = (byte)((fixedAll ? 1 : 0));
			// The host-order float bytes are written in reverse to put them in big-endian order.
			byte[] tmparr17 = BitConverter.GetBytes (floatingBandMaxDepth);
			__destination [__index++] = (byte)(tmparr17 [3]);
			__destination [__index++] = (byte)(tmparr17 [2]);
			__destination [__index++] = (byte)(tmparr17 [1]);
			__destination [__index++] = (byte)(tmparr17 [0]);
			// The enum is written as its underlying 32-bit value, most significant byte first.
			__destination [__index++] = (byte)(((int)floatingBandWidth >> 24) & 0xff);
			__destination [__index++] = (byte)(((int)floatingBandWidth >> 16) & 0xff);
			__destination [__index++] = (byte)(((int)floatingBandWidth >> 8) & 0xff);
			__destination [__index++] = (byte)((int)floatingBandWidth & 0xff);
			// Writes the band count, then each band as its own size-prefixed record.
			__PackHelper1 (bandAttrs, __destination, ref __index);
		}

		public JsonNode ToJson ()
		{
			// The enum is written by name, which is what FromJson's Enum.Parse expects.
			return new JsonObject {
				{ "bypassAll", bypassAll },
				{ "fixedAll", fixedAll },
				{ "floatingBandMaxDepth", floatingBandMaxDepth },
				{ "floatingBandWidth", floatingBandWidth.ToString () },
				{ "bandAttrs", __ToJsonHelper1 (bandAttrs) }
			};
		}

		public void FromJson (JsonNode jvalue)
		{
			// Each explicit JsonNode conversion throws if its key is missing or holds the wrong
			// type, so a bad document can leave earlier fields already changed.
			bypassAll = (bool)jvalue ["bypassAll"];
			fixedAll = (bool)jvalue ["fixedAll"];
			floatingBandMaxDepth = (float)jvalue ["floatingBandMaxDepth"];
			// Enum.Parse throws on a name that is not defined; it also accepts a numeric string.
			floatingBandWidth = (FloatingBandwidthType)Enum.Parse (typeof (FloatingBandwidthType), jvalue ["floatingBandWidth"].ToString ());
			__FromJsonHelper1 (jvalue ["bandAttrs"], bandAttrs);
		}
		private JsonNode __ToJsonHelper1 (System.Collections.Generic.List<PerBandAttrs> __member)
		{
			JsonArray jarr = new JsonArray ();
			foreach (var item in __member) {
				jarr.Add (item.ToJson ());
			}
			return jarr;
		}

		private void __FromJsonHelper1 (JsonNode jvalue, System.Collections.Generic.List<PerBandAttrs> __l)
		{
			// The cast throws if "bandAttrs" is not a JSON array. The items are appended after any
			// existing bands.
			foreach (var item in (JsonArray)(object)jvalue) {
				PerBandAttrs __newItem = new PerBandAttrs ();
				__newItem.FromJson (item);
				__l.Add (__newItem);
			}
		}

		public bool ValueEquals (IBAWireStructMarshalingClass __otherObj)
		{
			if (__otherObj == null)
				return false;
			// The cast throws InvalidCastException if the argument is a different marshaling
			// class.
			var __otherInstance = ((Welvitec.CmdPipe.BOA2.FeedbackSuppressorInterface.Configuration)__otherObj);
			if (!hdr.ValueEquals (__otherInstance.hdr))
				return false;
			if (this.bypassAll != __otherInstance.bypassAll)
				return false;
			if (this.fixedAll != __otherInstance.fixedAll)
				return false;
			// Exact float comparison: NaN never equals itself, so a record holding NaN is not
			// ValueEquals to its own copy.
			if (this.floatingBandMaxDepth != __otherInstance.floatingBandMaxDepth)
				return false;
			if (this.floatingBandWidth != __otherInstance.floatingBandWidth)
				return false;
			if (!__CompareHelper1 (this.bandAttrs, __otherInstance.bandAttrs))
				return false;
			return true;
		}

		private bool __UnpackHelper1 (byte[] __wireBytes, ref int __currentIndex, int __indexLimit, System.Collections.Generic.List<PerBandAttrs> __sequenceList)
		{
			if (__currentIndex + 4 <= __indexLimit) {
				// The count is read as unsigned. A count larger than the bands present ends with
				// the element check below failing, not with an overrun.
				uint unpackedArraySize = (uint)(__wireBytes [__currentIndex] << 24) | (uint)(__wireBytes [(__currentIndex + 1)] << 16) | (uint)(__wireBytes [(__currentIndex + 2)] << 8) | __wireBytes [(__currentIndex + 3)];
				__currentIndex = (__currentIndex + 4);
				for (int i = 0; i < unpackedArraySize; i++) {
					var __tmpElem = new PerBandAttrs ();
					// Running out of bytes before the declared count is reached fails the whole
					// list.
					if (__currentIndex == __indexLimit) {
						return false;
					}
					if (!__tmpElem.UnpackWireBytes (__wireBytes, ref __currentIndex, __indexLimit)) {
						return false;
					}
					__sequenceList.Add (__tmpElem);
				}
				return true;
			}
			// Fewer than 4 bytes left for the count fails.
			return false;
		}

		private void __PackHelper1 (System.Collections.Generic.List<PerBandAttrs> __member, byte[] __destination, ref int __index)
		{
			// The count is written as a big-endian int, matching the uint read in __UnpackHelper1.
			int dataSize = __member.Count;
			__destination [__index++] = (byte)(dataSize >> 24);
			__destination [__index++] = (byte)(dataSize >> 16);
			__destination [__index++] = (byte)(dataSize >> 8);
			__destination [__index++] = (byte)dataSize;
			foreach (var item in __member) {
				item.PackWireBytes (__destination, ref __index);
			}
		}

		private bool __CompareHelper1 (System.Collections.Generic.IEnumerable<PerBandAttrs> __item1, System.Collections.Generic.IEnumerable<PerBandAttrs> __item2)
		{
			// Walks both sequences in lockstep so that order matters and each pair is compared
			// with ValueEquals.
			using var __item1Enumerator = __item1.GetEnumerator ();
			using var __item2Enumerator = __item2.GetEnumerator ();
			while (__item1Enumerator.MoveNext ()) {
				if (!__item2Enumerator.MoveNext ())
					return false;
				if (!__item1Enumerator.Current.ValueEquals (__item2Enumerator.Current))
					return false;
			}
			// Bands left over in the second list mean the lengths differ.
			return __item2Enumerator.MoveNext () == false;
		}
	}
}
