/*
 * Three data classes carry an equalizer block's configuration as objects, as a big-endian wire
 * format and as JSON, and a Block subclass lists the attribute ids through which they are
 * exchanged. Configuration holds a header, three counters, a global bypass flag and a list of
 * PerBandAttrs, and each PerBandAttrs embeds one MesaHiShelf. Packing writes a 4-byte size prefix
 * and then the fields, with each child writing its own prefixed bytes inside its parent. Unpacking
 * uses that prefix to bound the struct and then to skip past it. ToJson, FromJson and ValueEquals
 * follow the same nesting, from Configuration to its band list and from each band to its shelf.
 */
using System;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Collections;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.DeviceSupport.BlockConfiguration;
using Welvitec.CmdPipe.BOA2.DeviceSupport.BlockInterface.Attributes;

namespace Welvitec.CmdPipe.BOA2.ArbitraryEqInterface
{
	/// <summary>
	/// Top-level configuration struct with a variable-length wire size, because its band list can
	/// hold any number of 40-byte PerBandAttrs entries.
	/// </summary>
	public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		/// <summary>
		/// The header is packed, unpacked and compared, but ToJson and FromJson neither write nor
		/// read it.
		/// </summary>
		private readonly Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader hdr;
		private uint numberOfBranches;
		private uint maxCoeffsPerBranch;
		private uint maxTotalDelay;
		private bool bypassAll;
		/// <summary>
		/// Readonly, so the list object is never replaced; UnpackWireBytes and FromJson add to
		/// whatever it already holds rather than clearing it.
		/// </summary>
		private readonly System.Collections.Generic.List<PerBandAttrs> bandAttrs;

		public Configuration()
		{
			this.hdr = new Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader();
			this.numberOfBranches = 0;
			this.maxCoeffsPerBranch = 0;
			this.maxTotalDelay = 0;
			this.bypassAll = false;
			this.bandAttrs = new System.Collections.Generic.List<PerBandAttrs>();
		}

		public Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader Hdr
		{
			get { return hdr; }
		}

		public uint NumberOfBranches
		{
			get { return numberOfBranches; }
			set { numberOfBranches = value; }
		}

		public uint MaxCoeffsPerBranch
		{
			get { return maxCoeffsPerBranch; }
			set { maxCoeffsPerBranch = value; }
		}

		public uint MaxTotalDelay
		{
			get { return maxTotalDelay; }
			set { maxTotalDelay = value; }
		}

		public bool BypassAll
		{
			get { return bypassAll; }
			set { bypassAll = value; }
		}

		public System.Collections.Generic.List<PerBandAttrs> BandAttrs
		{
			get { return bandAttrs; }
		}

		/// <summary>
		/// 28 covers the 4-byte size prefix plus four 4-byte scalar fields (20 bytes), which leaves
		/// 8 for the header in this count; the 4 is the list length prefix. With 2 bands: 28 + 4 +
		/// 80 = 112.
		/// </summary>
		public int WireByteSize
		{
			get
			{
				return (28 + (4 + (bandAttrs.Count * 40)));
			}
		}

		/// <summary>
		/// False because WireByteSize depends on the band list count.
		/// </summary>
		public bool SizeIsConstant
		{
			get
			{
				return false;
			}
		}

		public System.Type ValueType()
		{
			return typeof(Configuration);
		}

		public object AsValue()
		{
			return this;
		}

		/// <summary>
		/// Reads one struct starting at offset 0, with the whole array as the limit.
		/// </summary>
		public bool UnpackWireBytes(byte[] __wireBytes)
		{
			int __index = 0;
			return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
		}

		/// <summary>
		/// Reads the size prefix, narrows the limit to that struct, then reads header, scalars and
		/// band list in wire order; returns false without moving __index when the prefix or a
		/// nested struct is bad.
		/// </summary>
		public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			int index = __index;
			int __structSize = 0;
			bool result = false;
			if ((index + 4) > __indexLimit)
			{
				goto label_Restore;
			}
			// Big-endian 4-byte size; a value with the high bit set becomes a negative int and
			// fails the next check.
			__structSize = (int)(__wireBytes[index + 0] << 24 | __wireBytes[index + 1] << 16 | __wireBytes[index + 2] << 8 | __wireBytes[index + 3]);
			index += 4;
			// The size must exceed its own 4-byte prefix and must fit inside the caller's limit,
			// counted from the struct start (__index), not from the current position.
			if ((__structSize <= 4) || ((__index + __structSize) > __indexLimit))
			{
				goto label_Restore;
			}
			// Bound struct by size:
			__indexLimit = __index + __structSize;
			if (index == __indexLimit)
			{
				result = true;
				goto label_Restore;
			}
			// The header reads its own prefixed bytes within the narrowed limit; if it fails,
			// fields read earlier keep their values and the method returns false.
			if (!hdr.UnpackWireBytes(__wireBytes, ref index, __indexLimit))
			{
				goto label_Restore;
			}
			// Running out of room before a scalar is not an error in itself;
			// label_IncompleteMessage decides.
			if ((index + 4) > __indexLimit)
			{
				goto label_IncompleteMessage;
			}
			numberOfBranches = (uint)(__wireBytes[index + 0] << 24 | __wireBytes[index + 1] << 16 | __wireBytes[index + 2] << 8 | __wireBytes[index + 3]);
			index += 4;
			if ((index + 4) > __indexLimit)
			{
				goto label_IncompleteMessage;
			}
			maxCoeffsPerBranch = (uint)(__wireBytes[index + 0] << 24 | __wireBytes[index + 1] << 16 | __wireBytes[index + 2] << 8 | __wireBytes[index + 3]);
			index += 4;
			if ((index + 4) > __indexLimit)
			{
				goto label_IncompleteMessage;
			}
			maxTotalDelay = (uint)(__wireBytes[index + 0] << 24 | __wireBytes[index + 1] << 16 | __wireBytes[index + 2] << 8 | __wireBytes[index + 3]);
			index += 4;
			if ((index + 4) > __indexLimit)
			{
				goto label_IncompleteMessage;
			}
			// Any nonzero byte of the 4-byte slot reads as true, so 00 00 00 01 and 01 00 00 00
			// both give true.
			bypassAll = ((__wireBytes[index + 0] != 0) || (__wireBytes[index + 1] != 0) || (__wireBytes[index + 2] != 0) || (__wireBytes[index + 3] != 0));
			index += 4;
			// A struct that ends right after the scalars is accepted and leaves the band list as
			// it was.
			if (index == __indexLimit)
			{
				result = true;
				goto label_Restore;
			}
			// Bands are appended to bandAttrs; a failure here returns false, but bands added
			// before the failure stay in the list.
			if (!__UnpackHelper1(__wireBytes, ref index, __indexLimit, bandAttrs))
			{
				goto label_Restore;
			}
			result = true;
			goto label_Restore;
		// Accepted only when the data stopped exactly at a field boundary, e.g. a 12-byte struct
		// ending after numberOfBranches; fields not reached keep their current values.
		label_IncompleteMessage:
			result = (index == __indexLimit);
		// On success __index moves by the declared size, not by the bytes consumed, so trailing
		// bytes this code does not read are skipped; on failure __index is left unchanged.
		label_Restore:
			if (result)
				__index = __index + __structSize;
			return result;
		}

		/// <summary>
		/// Allocates exactly WireByteSize bytes, so the write fills the buffer.
		/// </summary>
		public byte[] PackWireBytes()
		{
			int __structSize = WireByteSize;
			byte[] result = new byte[__structSize];
			int __index = 0;
			PackWireBytes(result, ref __index, __structSize);
			return result;
		}

		/// <summary>
		/// The caller must provide at least WireByteSize bytes from __index; the array is not
		/// checked or grown.
		/// </summary>
		public void PackWireBytes(byte[] __destination, ref int __index)
		{
			PackWireBytes(__destination, ref __index, WireByteSize);
		}

		/// <summary>
		/// Field order must stay the same as in UnpackWireBytes; the prefix written is the full
		/// struct size, which is what the reader checks against its limit.
		/// </summary>
		private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
		{
			__destination[__index++] = (byte)((__structSize >> 24) & 0xff);
			__destination[__index++] = (byte)((__structSize >> 16) & 0xff);
			__destination[__index++] = (byte)((__structSize >>  8) & 0xff);
			__destination[__index++] = (byte)((__structSize >>  0) & 0xff);
			hdr.PackWireBytes(__destination, ref __index);
			__destination[__index++] = (byte)((numberOfBranches >> 24) & 0xff);
			__destination[__index++] = (byte)((numberOfBranches >> 16) & 0xff);
			__destination[__index++] = (byte)((numberOfBranches >>  8) & 0xff);
			__destination[__index++] = (byte)((numberOfBranches >>  0) & 0xff);
			__destination[__index++] = (byte)((maxCoeffsPerBranch >> 24) & 0xff);
			__destination[__index++] = (byte)((maxCoeffsPerBranch >> 16) & 0xff);
			__destination[__index++] = (byte)((maxCoeffsPerBranch >>  8) & 0xff);
			__destination[__index++] = (byte)((maxCoeffsPerBranch >>  0) & 0xff);
			__destination[__index++] = (byte)((maxTotalDelay >> 24) & 0xff);
			__destination[__index++] = (byte)((maxTotalDelay >> 16) & 0xff);
			__destination[__index++] = (byte)((maxTotalDelay >>  8) & 0xff);
			__destination[__index++] = (byte)((maxTotalDelay >>  0) & 0xff);
			// Shifting the 0 or 1 leaves the first three bytes zero, so true is written as 00 00
			// 00 01.
			__destination[__index++] = (byte)(((bypassAll != false) ? 1 : 0) >> 24);
			__destination[__index++] = (byte)(((bypassAll != false) ? 1 : 0) >> 16);
			__destination[__index++] = (byte)(((bypassAll != false) ? 1 : 0) >>  8);
			__destination[__index++] = (byte)(((bypassAll != false) ? 1 : 0) >>  0);
			// Writes the band count and then each band's own prefixed 40 bytes.
			__PackHelper1(bandAttrs, __destination, ref __index);
		}

		/// <summary>
		/// Scalars become JSON numbers and booleans, and bands become an array of their own
		/// objects; the header is left out.
		/// </summary>
		public System.Text.Json.Nodes.JsonNode ToJson()
		{
			return new System.Text.Json.Nodes.JsonObject()
			{
				{"numberOfBranches", numberOfBranches},
				{"maxCoeffsPerBranch", maxCoeffsPerBranch},
				{"maxTotalDelay", maxTotalDelay},
				{"bypassAll", bypassAll},
				{"bandAttrs", __ToJsonHelper1(bandAttrs)}
			};
		}

		/// <summary>
		/// A missing key gives a null node, and calling GetValue on it throws
		/// NullReferenceException; bands are appended to the existing list.
		/// </summary>
		public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
		{
			numberOfBranches = (((System.Text.Json.Nodes.JsonValue)jvalue["numberOfBranches"]).GetValue<uint>());
			maxCoeffsPerBranch = (((System.Text.Json.Nodes.JsonValue)jvalue["maxCoeffsPerBranch"]).GetValue<uint>());
			maxTotalDelay = (((System.Text.Json.Nodes.JsonValue)jvalue["maxTotalDelay"]).GetValue<uint>());
			bypassAll = (((System.Text.Json.Nodes.JsonValue)jvalue["bypassAll"]).GetValue<bool>());
			__FromJsonHelper1(jvalue["bandAttrs"], bandAttrs);
		}

		private System.Text.Json.Nodes.JsonNode __ToJsonHelper1(System.Collections.Generic.List<PerBandAttrs> __member)
		{
			System.Text.Json.Nodes.JsonArray __results = new System.Text.Json.Nodes.JsonArray();
			foreach (PerBandAttrs item0 in __member)
			{
				__results.Add(item0.ToJson());
			}
			return __results;
		}

		private void __FromJsonHelper1(System.Text.Json.Nodes.JsonNode jvalue, System.Collections.Generic.List<PerBandAttrs> __l)
		{
			// The node must be a JsonArray; a null node makes the foreach throw.
			foreach (System.Text.Json.Nodes.JsonNode item0 in (System.Text.Json.Nodes.JsonArray)jvalue)
			{
				PerBandAttrs item1 = new PerBandAttrs();
				item1.FromJson(item0);
				__l.Add(item1);
			}
		}

		/// <summary>
		/// The argument is cast without a type check, so a different IBAWireStructMarshalingClass
		/// throws InvalidCastException; null returns false.
		/// </summary>
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if ((__otherObj == null))
			{
				return false;
			}
			Configuration __otherStructType = ((Configuration)(__otherObj));
			if (!hdr.ValueEquals(__otherStructType.hdr))
			{
				return false;
			}
			if (numberOfBranches != __otherStructType.numberOfBranches)
			{
				return false;
			}
			if (maxCoeffsPerBranch != __otherStructType.maxCoeffsPerBranch)
			{
				return false;
			}
			if (maxTotalDelay != __otherStructType.maxTotalDelay)
			{
				return false;
			}
			if (bypassAll != __otherStructType.bypassAll)
			{
				return false;
			}
			if (!__CompareHelper1(bandAttrs, __otherStructType.bandAttrs))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Reads a 4-byte big-endian count, then that many PerBandAttrs, adding each to the list as
		/// it succeeds; returns true only if every counted item was read.
		/// </summary>
		private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, System.Collections.Generic.List<PerBandAttrs> __sequenceList)
		{
			bool __success = true;
			if ((__currentIndex + 4) <= __indexLimit)
			{
				uint __sequenceLength = ((uint)(__wireBytes[__currentIndex + 0] << 24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]));
				__currentIndex += 4;
				// The int counter is compared with the uint count by promotion to long; each item
				// consumes its own size prefix and moves __currentIndex past it.
				for (int i = 0; i < __sequenceLength; i++)
				{
					PerBandAttrs __structMember = new PerBandAttrs();
					// Reaching the limit before the counted items are read jumps to
					// label_BreakOuter, which returns false even though __success was set.
					if ((__currentIndex == __indexLimit))
					{
						__success = true;
						goto label_BreakOuter;
					}
					// A failed item leaves __currentIndex where it was and ends the loop with
					// false; earlier items remain in the list.
					if (!__structMember.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
					{
						__success = false;
						goto label_BreakOuter;
					}
					__sequenceList.Add(__structMember);
				}
				return __success;
			}
		// Reached on fewer than 4 bytes for the count, on an early end, or on a failed item.
		label_BreakOuter:
			return false;
		}

		/// <summary>
		/// The count is written from List.Count as a signed int in big-endian order, matching the
		/// uint read by __UnpackHelper1.
		/// </summary>
		private void __PackHelper1(System.Collections.Generic.List<PerBandAttrs> __member, byte[] __destination, ref int __index)
		{
			// pack length
			int __sequenceLength = __member.Count;
			__destination[__index++] = (byte)((__sequenceLength >> 24) & 0xff);
			__destination[__index++] = (byte)((__sequenceLength >> 16) & 0xff);
			__destination[__index++] = (byte)((__sequenceLength >>  8) & 0xff);
			__destination[__index++] = (byte)((__sequenceLength >>  0) & 0xff);
			foreach (PerBandAttrs item0 in __member)
			{
				item0.PackWireBytes(__destination, ref __index);
			}
		}

		/// <summary>
		/// Walks both sequences in step and is true only when they have the same length and every
		/// pair is ValueEquals.
		/// </summary>
		private bool __CompareHelper1(System.Collections.Generic.IEnumerable<PerBandAttrs> __item1, System.Collections.Generic.IEnumerable<PerBandAttrs> __item2)
		{
			System.Collections.Generic.IEnumerator<PerBandAttrs> item1 = __item1.GetEnumerator();
			System.Collections.Generic.IEnumerator<PerBandAttrs> item0 = __item2.GetEnumerator();
			try
			{
				while (item1.MoveNext())
				{
					if (!(item0.MoveNext()))
					{
						return false;
					}
					if (!item1.Current.ValueEquals(item0.Current))
					{
						return false;
					}
				}
				// The first sequence is exhausted, so any item left in the second one means the
				// lengths differ.
				return !(item0.MoveNext());
			}
			finally
			{
				// Both enumerators are disposed on every return path.
				item1.Dispose();
				item0.Dispose();
			}
		}
	}

	/// <summary>
	/// Fixed-size shelf parameters: a size prefix and two big-endian floats, nested inside each
	/// PerBandAttrs.
	/// </summary>
	public sealed class MesaHiShelf : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		private float frequency;
		private float bandwidth;

		public MesaHiShelf()
		{
			this.frequency = 0;
			this.bandwidth = 0;
		}

		public float Frequency
		{
			get { return frequency; }
			set { frequency = value; }
		}

		public float Bandwidth
		{
			get { return bandwidth; }
			set { bandwidth = value; }
		}

		public int WireByteSize
		{
			get
			{
				// 4-byte prefix + 4-byte frequency + 4-byte bandwidth = 12.
				return 12;
			}
		}

		public bool SizeIsConstant
		{
			get
			{
				return true;
			}
		}

		public System.Type ValueType()
		{
			return typeof(MesaHiShelf);
		}

		public object AsValue()
		{
			return this;
		}

		public bool UnpackWireBytes(byte[] __wireBytes)
		{
			int __index = 0;
			return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
		}

		/// <summary>
		/// Same prefix and limit rules as Configuration.UnpackWireBytes, with no nested members.
		/// </summary>
		public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			int index = __index;
			int __structSize = 0;
			bool result = false;
			if ((index + 4) > __indexLimit)
			{
				goto label_Restore;
			}
			__structSize = (int)(__wireBytes[index + 0] << 24 | __wireBytes[index + 1] << 16 | __wireBytes[index + 2] << 8 | __wireBytes[index + 3]);
			index += 4;
			if ((__structSize <= 4) || ((__index + __structSize) > __indexLimit))
			{
				goto label_Restore;
			}
			// Bound struct by size:
			__indexLimit = __index + __structSize;
			if ((index + 4) > __indexLimit)
			{
				goto label_IncompleteMessage;
			}
			// The wire holds the float big-endian; the bytes are reversed before
			// BitConverter.ToSingle, which reads host order, so a little-endian host gets the
			// right value.
			float tmpfrequency = 0;
			byte[] frequency_bytes = new byte[4];
			frequency_bytes[0 + 0] = __wireBytes[index + 3];
			frequency_bytes[0 + 1] = __wireBytes[index + 2];
			frequency_bytes[0 + 2] = __wireBytes[index + 1];
			frequency_bytes[0 + 3] = __wireBytes[index + 0];
			tmpfrequency = BitConverter.ToSingle(frequency_bytes, 0);
			frequency = tmpfrequency;
			index += 4;
			if ((index + 4) > __indexLimit)
			{
				goto label_IncompleteMessage;
			}
			float tmpbandwidth = 0;
			byte[] bandwidth_bytes = new byte[4];
			bandwidth_bytes[0 + 0] = __wireBytes[index + 3];
			bandwidth_bytes[0 + 1] = __wireBytes[index + 2];
			bandwidth_bytes[0 + 2] = __wireBytes[index + 1];
			bandwidth_bytes[0 + 3] = __wireBytes[index + 0];
			tmpbandwidth = BitConverter.ToSingle(bandwidth_bytes, 0);
			bandwidth = tmpbandwidth;
			index += 4;
			// After bandwidth, success does not depend on bytes left in the struct; the size-based
			// advance skips them.
			result = true;
			goto label_Restore;
		label_IncompleteMessage:
			result = (index == __indexLimit);
		label_Restore:
			if (result)
				__index = __index + __structSize;
			return result;
		}

		public byte[] PackWireBytes()
		{
			int __structSize = WireByteSize;
			byte[] result = new byte[__structSize];
			int __index = 0;
			PackWireBytes(result, ref __index, __structSize);
			return result;
		}

		public void PackWireBytes(byte[] __destination, ref int __index)
		{
			PackWireBytes(__destination, ref __index, WireByteSize);
		}

		private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
		{
			__destination[__index++] = (byte)((__structSize >> 24) & 0xff);
			__destination[__index++] = (byte)((__structSize >> 16) & 0xff);
			__destination[__index++] = (byte)((__structSize >>  8) & 0xff);
			__destination[__index++] = (byte)((__structSize >>  0) & 0xff);
			// BitConverter.GetBytes gives host-order bytes; writing them from index 3 down
			// reverses them, mirroring the read.
			byte[] frequency_bytes = BitConverter.GetBytes(frequency);
			__destination[__index++] = (byte)(frequency_bytes[3] & 0xff);
			__destination[__index++] = (byte)(frequency_bytes[2] & 0xff);
			__destination[__index++] = (byte)(frequency_bytes[1] & 0xff);
			__destination[__index++] = (byte)(frequency_bytes[0] & 0xff);
			byte[] bandwidth_bytes = BitConverter.GetBytes(bandwidth);
			__destination[__index++] = (byte)(bandwidth_bytes[3] & 0xff);
			__destination[__index++] = (byte)(bandwidth_bytes[2] & 0xff);
			__destination[__index++] = (byte)(bandwidth_bytes[1] & 0xff);
			__destination[__index++] = (byte)(bandwidth_bytes[0] & 0xff);
		}

		public System.Text.Json.Nodes.JsonNode ToJson()
		{
			return new System.Text.Json.Nodes.JsonObject()
			{
				{"frequency", frequency},
				{"bandwidth", bandwidth}
			};
		}

		public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
		{
			frequency = (((System.Text.Json.Nodes.JsonValue)jvalue["frequency"]).GetValue<float>());
			bandwidth = (((System.Text.Json.Nodes.JsonValue)jvalue["bandwidth"]).GetValue<float>());
		}

		/// <summary>
		/// Same cast and null rules as Configuration.ValueEquals; floats use ==, so a NaN field
		/// never compares equal, even to itself.
		/// </summary>
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if ((__otherObj == null))
			{
				return false;
			}
			MesaHiShelf __otherStructType = ((MesaHiShelf)(__otherObj));
			if (frequency != __otherStructType.frequency)
			{
				return false;
			}
			if (bandwidth != __otherStructType.bandwidth)
			{
				return false;
			}
			return true;
		}
	}

	/// <summary>
	/// Per-band settings packed as a fixed 40-byte struct, with a MesaHiShelf nested at the end.
	/// </summary>
	public sealed class PerBandAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		private BandType type;
		private Welvitec.CmdPipe.BOA2.FilterDefs.PassType passType;
		private bool bypass;
		private float gain;
		private float frequency;
		private float bandwidth;
		/// <summary>
		/// Readonly; unpack and FromJson fill this instance in place.
		/// </summary>
		private readonly MesaHiShelf mesaHiShelfAttrs;

		public PerBandAttrs()
		{
			// Both enums start at their INVALID members until unpack or FromJson sets them.
			this.type = BandType.INVALID_BANDTYPE;
			this.passType = Welvitec.CmdPipe.BOA2.FilterDefs.PassType.INVALID_PASSTYPE;
			this.bypass = false;
			this.gain = 0;
			this.frequency = 0;
			this.bandwidth = 0;
			this.mesaHiShelfAttrs = new MesaHiShelf();
		}

		public BandType Type
		{
			get { return type; }
			set { type = value; }
		}

		public Welvitec.CmdPipe.BOA2.FilterDefs.PassType PassType
		{
			get { return passType; }
			set { passType = value; }
		}

		public bool Bypass
		{
			get { return bypass; }
			set { bypass = value; }
		}

		public float Gain
		{
			get { return gain; }
			set { gain = value; }
		}

		public float Frequency
		{
			get { return frequency; }
			set { frequency = value; }
		}

		public float Bandwidth
		{
			get { return bandwidth; }
			set { bandwidth = value; }
		}

		public MesaHiShelf MesaHiShelfAttrs
		{
			get { return mesaHiShelfAttrs; }
		}

		public int WireByteSize
		{
			get
			{
				// 4 prefix + 6 fields of 4 bytes (24) + 12 for the nested MesaHiShelf = 40.
				return 40;
			}
		}

		public bool SizeIsConstant
		{
			get
			{
				return true;
			}
		}

		public System.Type ValueType()
		{
			return typeof(PerBandAttrs);
		}

		public object AsValue()
		{
			return this;
		}

		public bool UnpackWireBytes(byte[] __wireBytes)
		{
			int __index = 0;
			return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
		}

		/// <summary>
		/// Reads type, passType, bypass, gain, frequency and bandwidth in wire order, then the
		/// nested shelf, using the same prefix and limit rules as the other structs.
		/// </summary>
		public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			int index = __index;
			int __structSize = 0;
			bool result = false;
			if ((index + 4) > __indexLimit)
			{
				goto label_Restore;
			}
			__structSize = (int)(__wireBytes[index + 0] << 24 | __wireBytes[index + 1] << 16 | __wireBytes[index + 2] << 8 | __wireBytes[index + 3]);
			index += 4;
			if ((__structSize <= 4) || ((__index + __structSize) > __indexLimit))
			{
				goto label_Restore;
			}
			// Bound struct by size:
			__indexLimit = __index + __structSize;
			if ((index + 4) > __indexLimit)
			{
				goto label_IncompleteMessage;
			}
			// The raw 32-bit value is cast to the enum without a range check, so undefined numbers
			// are kept as they are.
			type = ((BandType)(__wireBytes[index + 0] << 24 | __wireBytes[index + 1] << 16 | __wireBytes[index + 2] << 8 | __wireBytes[index + 3]));
			index += 4;
			if ((index + 4) > __indexLimit)
			{
				goto label_IncompleteMessage;
			}
			passType = ((Welvitec.CmdPipe.BOA2.FilterDefs.PassType)(__wireBytes[index + 0] << 24 | __wireBytes[index + 1] << 16 | __wireBytes[index + 2] << 8 | __wireBytes[index + 3]));
			index += 4;
			if ((index + 4) > __indexLimit)
			{
				goto label_IncompleteMessage;
			}
			bypass = ((__wireBytes[index + 0] != 0) || (__wireBytes[index + 1] != 0) || (__wireBytes[index + 2] != 0) || (__wireBytes[index + 3] != 0));
			index += 4;
			if ((index + 4) > __indexLimit)
			{
				goto label_IncompleteMessage;
			}
			float tmpgain = 0;
			byte[] gain_bytes = new byte[4];
			gain_bytes[0 + 0] = __wireBytes[index + 3];
			gain_bytes[0 + 1] = __wireBytes[index + 2];
			gain_bytes[0 + 2] = __wireBytes[index + 1];
			gain_bytes[0 + 3] = __wireBytes[index + 0];
			tmpgain = BitConverter.ToSingle(gain_bytes, 0);
			gain = tmpgain;
			index += 4;
			if ((index + 4) > __indexLimit)
			{
				goto label_IncompleteMessage;
			}
			float tmpfrequency = 0;
			byte[] frequency_bytes = new byte[4];
			frequency_bytes[0 + 0] = __wireBytes[index + 3];
			frequency_bytes[0 + 1] = __wireBytes[index + 2];
			frequency_bytes[0 + 2] = __wireBytes[index + 1];
			frequency_bytes[0 + 3] = __wireBytes[index + 0];
			tmpfrequency = BitConverter.ToSingle(frequency_bytes, 0);
			frequency = tmpfrequency;
			index += 4;
			if ((index + 4) > __indexLimit)
			{
				goto label_IncompleteMessage;
			}
			float tmpbandwidth = 0;
			byte[] bandwidth_bytes = new byte[4];
			bandwidth_bytes[0 + 0] = __wireBytes[index + 3];
			bandwidth_bytes[0 + 1] = __wireBytes[index + 2];
			bandwidth_bytes[0 + 2] = __wireBytes[index + 1];
			bandwidth_bytes[0 + 3] = __wireBytes[index + 0];
			tmpbandwidth = BitConverter.ToSingle(bandwidth_bytes, 0);
			bandwidth = tmpbandwidth;
			index += 4;
			// A band that ends right after bandwidth is accepted, and the shelf keeps its previous
			// values.
			if (index == __indexLimit)
			{
				result = true;
				goto label_Restore;
			}
			// The shelf reads its own prefix and must fit inside this band's narrowed limit.
			if (!mesaHiShelfAttrs.UnpackWireBytes(__wireBytes, ref index, __indexLimit))
			{
				goto label_Restore;
			}
			result = true;
			goto label_Restore;
		label_IncompleteMessage:
			result = (index == __indexLimit);
		label_Restore:
			if (result)
				__index = __index + __structSize;
			return result;
		}

		public byte[] PackWireBytes()
		{
			int __structSize = WireByteSize;
			byte[] result = new byte[__structSize];
			int __index = 0;
			PackWireBytes(result, ref __index, __structSize);
			return result;
		}

		public void PackWireBytes(byte[] __destination, ref int __index)
		{
			PackWireBytes(__destination, ref __index, WireByteSize);
		}

		/// <summary>
		/// Field order must mirror UnpackWireBytes; enums are written as their uint values in
		/// big-endian order.
		/// </summary>
		private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
		{
			__destination[__index++] = (byte)((__structSize >> 24) & 0xff);
			__destination[__index++] = (byte)((__structSize >> 16) & 0xff);
			__destination[__index++] = (byte)((__structSize >>  8) & 0xff);
			__destination[__index++] = (byte)((__structSize >>  0) & 0xff);
			__destination[__index++] = (byte)((((uint)(type)) >> 24) & 0xff);
			__destination[__index++] = (byte)((((uint)(type)) >> 16) & 0xff);
			__destination[__index++] = (byte)((((uint)(type)) >>  8) & 0xff);
			__destination[__index++] = (byte)((((uint)(type)) >>  0) & 0xff);
			__destination[__index++] = (byte)((((uint)(passType)) >> 24) & 0xff);
			__destination[__index++] = (byte)((((uint)(passType)) >> 16) & 0xff);
			__destination[__index++] = (byte)((((uint)(passType)) >>  8) & 0xff);
			__destination[__index++] = (byte)((((uint)(passType)) >>  0) & 0xff);
			__destination[__index++] = (byte)((((bypass != false) ? 1 : 0)) >> 24);
			__destination[__index++] = (byte)((((bypass != false) ? 1 : 0)) >> 16);
			__destination[__index++] = (byte)((((bypass != false) ? 1 : 0)) >>  8);
			__destination[__index++] = (byte)((((bypass != false) ? 1 : 0)) >>  0);
			byte[] gain_bytes = BitConverter.GetBytes(gain);
			__destination[__index++] = (byte)(gain_bytes[3] & 0xff);
			__destination[__index++] = (byte)(gain_bytes[2] & 0xff);
			__destination[__index++] = (byte)(gain_bytes[1] & 0xff);
			__destination[__index++] = (byte)(gain_bytes[0] & 0xff);
			byte[] frequency_bytes = BitConverter.GetBytes(frequency);
			__destination[__index++] = (byte)(frequency_bytes[3] & 0xff);
			__destination[__index++] = (byte)(frequency_bytes[2] & 0xff);
			__destination[__index++] = (byte)(frequency_bytes[1] & 0xff);
			__destination[__index++] = (byte)(frequency_bytes[0] & 0xff);
			byte[] bandwidth_bytes = BitConverter.GetBytes(bandwidth);
			__destination[__index++] = (byte)(bandwidth_bytes[3] & 0xff);
			__destination[__index++] = (byte)(bandwidth_bytes[2] & 0xff);
			__destination[__index++] = (byte)(bandwidth_bytes[1] & 0xff);
			__destination[__index++] = (byte)(bandwidth_bytes[0] & 0xff);
			mesaHiShelfAttrs.PackWireBytes(__destination, ref __index);
		}

		/// <summary>
		/// Enums are written as member names, so undefined numeric values appear as digit strings.
		/// </summary>
		public System.Text.Json.Nodes.JsonNode ToJson()
		{
			return new System.Text.Json.Nodes.JsonObject()
			{
				{"type", type.ToString()},
				{"passType", passType.ToString()},
				{"bypass", bypass},
				{"gain", gain},
				{"frequency", frequency},
				{"bandwidth", bandwidth},
				{"mesaHiShelfAttrs", mesaHiShelfAttrs.ToJson()}
			};
		}

		/// <summary>
		/// Enum.Parse throws on a name that is not defined; it also accepts numeric strings, which
		/// matches what ToJson writes for undefined values.
		/// </summary>
		public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
		{
			type = ((BandType)(System.Enum.Parse(typeof(BandType), jvalue["type"].ToString())));
			passType = ((Welvitec.CmdPipe.BOA2.FilterDefs.PassType)(System.Enum.Parse(typeof(Welvitec.CmdPipe.BOA2.FilterDefs.PassType), jvalue["passType"].ToString())));
			bypass = (((System.Text.Json.Nodes.JsonValue)jvalue["bypass"]).GetValue<bool>());
			gain = (((System.Text.Json.Nodes.JsonValue)jvalue["gain"]).GetValue<float>());
			frequency = (((System.Text.Json.Nodes.JsonValue)jvalue["frequency"]).GetValue<float>());
			bandwidth = (((System.Text.Json.Nodes.JsonValue)jvalue["bandwidth"]).GetValue<float>());
			mesaHiShelfAttrs.FromJson(jvalue["mesaHiShelfAttrs"]);
		}

		/// <summary>
		/// Compares every field, including the nested shelf; float fields that are NaN make the
		/// result false.
		/// </summary>
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if ((__otherObj == null))
			{
				return false;
			}
			PerBandAttrs __otherStructType = ((PerBandAttrs)(__otherObj));
			if (type != __otherStructType.type)
			{
				return false;
			}
			if (passType != __otherStructType.passType)
			{
				return false;
			}
			if (bypass != __otherStructType.bypass)
			{
				return false;
			}
			if (gain != __otherStructType.gain)
			{
				return false;
			}
			if (frequency != __otherStructType.frequency)
			{
				return false;
			}
			if (bandwidth != __otherStructType.bandwidth)
			{
				return false;
			}
			if (!mesaHiShelfAttrs.ValueEquals(__otherStructType.mesaHiShelfAttrs))
			{
				return false;
			}
			return true;
		}
	}

	/// <summary>
	/// Describes the equalizer block type by listing the attribute ids that map to the classes
	/// above.
	/// </summary>
	public class ArbitraryEqBlock : Block
	{
		public override Welvitec.CmdPipe.BOA2.ClassCode.DSPBlockType BlockType {get;} = Welvitec.CmdPipe.BOA2.ClassCode.DSPBlockType.ARBITRARY_EQ;

		/// <summary>
		/// Each key repeats the first constructor argument, so the two must be changed together.
		/// </summary>
		public override System.Collections.Generic.Dictionary<int, AttributeInformation> Attributes {get;} = new System.Collections.Generic.Dictionary<int, AttributeInformation>()
		{
			{32768, new AttributeInformation( 
				32768, 
				"k_config", 
				typeof(Configuration), 
				0, 
				true, 
				true, 
				false
			)},
			{32769, new AttributeInformation( 
				32769, 
				"k_numBands", 
				typeof(UInt32Attribute), 
				0, 
				true, 
				false, 
				false
			)},
			{32770, new AttributeInformation( 
				32770, 
				"k_bypassAll", 
				typeof(BoolAttribute), 
				0, 
				true, 
				true, 
				false
			)},
			{32771, new AttributeInformation( 
				32771, 
				"k_bandAttrs", 
				typeof(PerBandAttrs), 
				1, 
				true, 
				true, 
				false
			)},
			{32772, new AttributeInformation( 
				32772, 
				"k_bypass", 
				typeof(BoolAttribute), 
				1, 
				true, 
				true, 
				false
			)},
			{32773, new AttributeInformation( 
				32773, 
				"k_bandwidth", 
				typeof(FloatAttribute), 
				1, 
				true, 
				true, 
				false
			)},
			{32774, new AttributeInformation( 
				32774, 
				"k_frequency", 
				typeof(FloatAttribute), 
				1, 
				true, 
				true, 
				false
			)},
			{32775, new AttributeInformation( 
				32775, 
				"k_gain", 
				typeof(FloatAttribute), 
				1, 
				true, 
				true, 
				false
			)},
			{32776, new AttributeInformation( 
				32776, 
				"k_passType", 
				typeof(EnumAttribute<Welvitec.CmdPipe.BOA2.FilterDefs.PassType>), 
				1, 
				true, 
				true, 
				false
			)},
			{32777, new AttributeInformation( 
				32777, 
				"k_mesaHiShelfAttrs", 
				typeof(MesaHiShelf), 
				1, 
				true, 
				true, 
				false
			)},
		};

		/// <summary>
		/// This block declares no services.
		/// </summary>
		public override System.Collections.Generic.Dictionary<int, ServiceInformation> Services {get;} = new System.Collections.Generic.Dictionary<int, ServiceInformation>()
		{
		};
	}
}
