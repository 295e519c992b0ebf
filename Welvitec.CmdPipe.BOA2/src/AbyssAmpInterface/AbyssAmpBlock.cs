/*
 * Describes an amplifier block through a fixed attribute table and a service table. Alongside it
 * is a mute-override value type that converts between three forms: in-memory fields, a big-endian,
 * length-prefixed byte layout and a JSON object. Packing writes WireByteSize bytes in the same
 * order that unpacking reads them. Unpacking and FromJson add decoded mute states to the list the
 * object already holds rather than replacing it. ValueEquals compares the flag and then the list
 * element by element.
 */
using System;
using System.Collections.Generic;

using Welvitec.CmdPipe.BOA2.AmpCommon;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.ClassCode;

namespace Welvitec.CmdPipe.BOA2.AbyssAmpInterface
{
	/// <summary>
	/// Holds one override flag and a list of mute flags. On the wire it is a 4-byte big-endian
	/// total size that counts itself, then a 4-byte flag, then a 4-byte element count, then 4 bytes
	/// per element. Any nonzero value reads as true.
	/// </summary>
	public sealed class muteOverrideState : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
		private bool muteOverride;
		private readonly List<bool> muteStates;

		#region Constructors
		public muteOverrideState() {
			muteOverride = default;
			// The list is readonly and is exposed only by reference through MuteStates. Callers
			// therefore edit its contents in place, and decoding adds to this same list.
			muteStates = new List<bool>();
		}
		#endregion

		#region Main Variables
		public bool MuteOverride {
			get { return muteOverride; }
			set { muteOverride = value; }
		}

		public List<bool> MuteStates {
			get { return muteStates; }
		}

		#endregion
		#region Interface Methods

		public int WireByteSize {
			get {
				// For example, two mute states give 8 + (4 + 2 * 4) = 20 bytes: size header and
				// flag, then the count and the elements.
				return 8 + (4 + muteStates.Count * 4);
			}
		}

		public bool SizeIsConstant {
			get {
				// The packed size grows with muteStates.Count, so it is never fixed.
				return false;
			}
		}

		public Type ValueType() {
			return typeof(muteOverrideState);
		}

		public object AsValue() {
			return this;
		}

		public bool UnpackWireBytes(byte[] __wireBytes) {
			int __index = 0;
			// Reads from the start of the array and uses its full length as the limit. The
			// advanced index is dropped.
			return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
		}

		public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
			int __currentIndex = __index;
			UInt32 __structSize = 0;

			// if we have enough bytes to read __structSize
			if (__currentIndex + 4 <= __indexLimit) {
				__structSize = ((UInt32)(__wireBytes[__currentIndex]) << 24) | ((UInt32)(__wireBytes[__currentIndex+1]) << 16) | ((UInt32)(__wireBytes[__currentIndex+2]) << 8) | ((UInt32)(__wireBytes[__currentIndex+3]));
				__currentIndex += 4;
				// The size counts its own 4-byte header, so the end is measured from __index and
				// not from __currentIndex. Widening to UInt64 keeps the sum from overflowing.
				UInt64 __structEnd = (UInt64)__index+__structSize;

				// make sure we have enough bytes to contain the class
				if (__structSize <= 4 || (__structEnd) > (UInt64)__indexLimit) return (false);

				// limit the indexLimit to the size of the Struct
				__indexLimit = (int)(__structEnd);

				// see if we have enough bytes for the muteOverride
				if (__currentIndex + 4 <= __indexLimit) {
						muteOverride = (((UInt32)(__wireBytes[__currentIndex]) << 24) | ((UInt32)(__wireBytes[__currentIndex+1]) << 16) | ((UInt32)(__wireBytes[__currentIndex+2]) << 8) | ((UInt32)(__wireBytes[__currentIndex+3]))) != 0;
					__currentIndex += 4;
				} else {
					return (false);
				}

				// if we are at the end of the struct, return success
				if (__currentIndex == __indexLimit) {
					__index += (int)(__structSize);
					return (true);
				}

				// try to decode the sequence
				if (!__UnpackHelper1(__wireBytes, ref __currentIndex, (int)(__indexLimit), muteStates)) {
					return (false);
				}
			} else 
				return (false);

			// Advances by the declared size rather than to __currentIndex, so bytes left inside
			// the struct after the sequence are skipped. The index is changed only on success, so
			// a failed call leaves it where it was.
			__index += (int)(__structSize);
			return (true);
		}

		public byte[] PackWireBytes() {
			UInt64 __size = (UInt64)WireByteSize;

			byte[] __dest = new byte[__size];
			int __index = 0;

			// The buffer is exactly WireByteSize long, which matches the size header written
			// first.
			PackWireBytes(__dest, ref __index, (int)(__size));
			return (__dest);
		}

		public void PackWireBytes(byte[] __destination, ref int __index) {
			// The caller must provide at least WireByteSize bytes starting at __index. The index
			// ends just past the packed struct.
			PackWireBytes(__destination, ref __index, WireByteSize);
		}

		private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
			// The size goes out big-endian; for example, 20 is written as 00 00 00 14.
			__destination[__index++] = (byte)(__structSize >> 24);
			__destination[__index++] = (byte)(__structSize >> 16);
			__destination[__index++] = (byte)(__structSize >> 8);
			__destination[__index++] = (byte)__structSize;
			// The flag fills 4 bytes like every value on the wire: three zero bytes, then 1 or 0.
			__destination[__index++] = (byte)0;
			__destination[__index++] = (byte)0;
			__destination[__index++] = (byte)0;
			__destination[__index++] = (byte)(muteOverride ? (byte)1 : (byte)0);
			__PackHelper1(muteStates, __destination, ref __index);
		}
		#endregion

		#region JSON Methods
		public System.Text.Json.Nodes.JsonNode ToJson() {
			System.Text.Json.Nodes.JsonNode jvalue = new System.Text.Json.Nodes.JsonObject();

			// For example, this produces {"muteOverride": true, "muteStates": [false, true]}.
			jvalue["muteOverride"] = muteOverride;
			jvalue["muteStates"] = __ToJsonHelper1(muteStates);
			return jvalue;
		}

		public void FromJson(System.Text.Json.Nodes.JsonNode jvalue) {

			// The casts expect a JSON boolean and a JSON array of booleans. Array items are added
			// to the existing list.
			muteOverride = (bool)jvalue["muteOverride"];
			__FromJsonHelper1(jvalue["muteStates"], muteStates);
		}

		private System.Text.Json.Nodes.JsonNode __ToJsonHelper1(List<bool> __member) {
			System.Text.Json.Nodes.JsonArray jarray = new System.Text.Json.Nodes.JsonArray();

			foreach (bool itemref in __member) {
				jarray.Add(itemref);
			}
			return jarray;
		}

		private void __FromJsonHelper1(System.Text.Json.Nodes.JsonNode jvalue, List<bool> __l) 
		{
			foreach (System.Text.Json.Nodes.JsonNode jitem in (System.Text.Json.Nodes.JsonArray)jvalue) 
			{
				bool i;

				i = (bool)jitem;
				__l.Add(i);
			}
		}

		#endregion

		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
			if (__otherObj == null) return (false);

			// This is a direct cast, so a non-null argument of another type throws
			// InvalidCastException instead of returning false.
			muteOverrideState __obj = (muteOverrideState)__otherObj;

			if (muteOverride != __obj.muteOverride) return (false);
			if (!__CompareHelper1(muteStates, __obj.muteStates)) return (false);

			return true;
		}

		private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<bool> __sequenceList) {
			// if we have enough bytes to read __elementCount
			if (__currentIndex + 4 <= __indexLimit) {
				// The count is read big-endian. Room for each element is checked before it is
				// read, so a count larger than the bytes left fails at the first missing element.
				UInt32 __elementCount = ((UInt32)(__wireBytes[__currentIndex]) << 24) | ((UInt32)(__wireBytes[__currentIndex+1]) << 16) | ((UInt32)(__wireBytes[__currentIndex+2]) << 8) | ((UInt32)(__wireBytes[__currentIndex+3]));
				__currentIndex += 4;

				// A ulong index covers the full UInt32 range of the count.
				for (ulong __i = 0; __i < __elementCount; ++__i) {
					// if we have enough bytes to read muteStates
					if (__currentIndex + 4 <= __indexLimit) {
						bool __item = (((UInt32)(__wireBytes[__currentIndex]) << 24) | ((UInt32)(__wireBytes[__currentIndex+1]) << 16) | ((UInt32)(__wireBytes[__currentIndex+2]) << 8) | ((UInt32)(__wireBytes[__currentIndex+3]))) != 0;
						__currentIndex += 4;

						__sequenceList.Add(__item);
					} else {
						return (false);
					}
				}
				return (true);
			} else 
				return (false);
		}

		private void __PackHelper1(List<bool> __member, byte[] __destination, ref int __index) {
			// Output the element count of the sequence in big-endian order
			int count = (int)__member.Count;
			__destination[__index++] = (byte)(count >> 24);
			__destination[__index++] = (byte)(count >> 16);
			__destination[__index++] = (byte)(count >> 8);
			__destination[__index++] = (byte)(count);
			// Iterate across the sequence and pack each element
			foreach (bool __item in __member) {
				__destination[__index++] = (byte)0;
				__destination[__index++] = (byte)0;
				__destination[__index++] = (byte)0;

				__destination[__index++] = (byte)(__item ? (byte)1 : (byte)0);
			}
		}

		/// <summary>
		/// Two sequences match only when they have the same length and equal elements in order. If
		/// the first runs out early, the final MoveNext on the second returns true and the result
		/// is false.
		/// </summary>
		private bool __CompareHelper1(IEnumerable<bool> __item1, IEnumerable<bool> __item2) {
			using (var __en1 = __item1.GetEnumerator())
			using (var __en2 = __item2.GetEnumerator())	{
				while (__en1.MoveNext()) {
					if (!__en2.MoveNext())
						return (false);

					if (!__en1.Current.Equals(__en2.Current))
						return (false);
				}

				return (!__en2.MoveNext());
			}
		}

	}
	/// <summary>
	/// Describes the amplifier block to the rest of the pipeline through its block type, its
	/// attribute table keyed by id and its service table.
	/// </summary>
	public class AbyssAmpBlock : Block
	{
		#region BlockType Definition

		public override DSPBlockType BlockType { get; } = DSPBlockType.ABYSS_AMP_4K1;

		#endregion
		#region Attribute Defintions

		/// <summary>
		/// Each key repeats the id passed to its AttributeInformation. The ids run from 32768 to
		/// 32804 without gaps, and a new entry needs its key and id to match.
		/// </summary>
		public override Dictionary<int, AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation>
		{
			{ 32768, new AttributeInformation(32768, "k_config", typeof(Configuration), 0x0, true, true, false) },
			{ 32769, new AttributeInformation(32769, "k_expectedLoad", typeof(EnumAttribute <expectedLoadValue>), 0x1, true, false, false) },
			{ 32770, new AttributeInformation(32770, "k_allowedPowerWatts", typeof(UInt32Attribute), 0x1, true, false, false) },
			{ 32771, new AttributeInformation(32771, "k_mute", typeof(BoolAttribute), 0x1, true, true, true) },
			{ 32772, new AttributeInformation(32772, "k_level", typeof(FloatAttribute), 0x1, true, true, true) },
			{ 32773, new AttributeInformation(32773, "k_minLevel", typeof(FloatAttribute), 0x1, true, true, false) },
			{ 32774, new AttributeInformation(32774, "k_maxLevel", typeof(FloatAttribute), 0x1, true, true, false) },
			{ 32775, new AttributeInformation(32775, "k_levelMinMax", typeof(LevelMinMax), 0x1, true, true, false) },
			{ 32776, new AttributeInformation(32776, "k_levelPercent", typeof(FloatAttribute), 0x1, true, true, false) },
			{ 32777, new AttributeInformation(32777, "k_invert", typeof(BoolAttribute), 0x1, true, true, false) },
			{ 32778, new AttributeInformation(32778, "k_highPassFilterEnable", typeof(BoolAttribute), 0x1, true, true, false) },
			{ 32779, new AttributeInformation(32779, "k_automuteTimeout", typeof(EnumAttribute <ampAutomuteTimeoutValue>), 0x1, true, true, false) },
			{ 32780, new AttributeInformation(32780, "k_automuteThreshold", typeof(FloatAttribute), 0x1, true, true, false) },
			{ 32781, new AttributeInformation(32781, "k_reportingEnable", typeof(BoolAttribute), 0x1, true, true, false) },
			{ 32782, new AttributeInformation(32782, "k_inputLevel", typeof(FloatAttribute), 0x1, true, false, true) },
			{ 32783, new AttributeInformation(32783, "k_inputLevels", typeof(ListAttribute<FloatAttribute>), 0x0, true, false, true) },
			{ 32784, new AttributeInformation(32784, "k_inputClip", typeof(BoolAttribute), 0x1, true, false, true) },
			{ 32785, new AttributeInformation(32785, "k_outputLevel", typeof(FloatAttribute), 0x1, true, false, true) },
			{ 32786, new AttributeInformation(32786, "k_outputLevels", typeof(ListAttribute<FloatAttribute>), 0x0, true, false, true) },
			{ 32787, new AttributeInformation(32787, "k_outputClip", typeof(BoolAttribute), 0x1, true, false, true) },
			{ 32788, new AttributeInformation(32788, "k_limiterAttenuation", typeof(EnumAttribute <limiterAttenuationValue>), 0x1, true, false, true) },
			{ 32789, new AttributeInformation(32789, "k_impedance", typeof(EnumAttribute <impedanceFaultValue>), 0x1, true, false, true) },
			{ 32790, new AttributeInformation(32790, "k_protect", typeof(BoolAttribute), 0x1, true, false, true) },
			{ 32791, new AttributeInformation(32791, "k_thermal", typeof(EnumAttribute <thermalFaultValue>), 0x1, true, false, true) },
			{ 32792, new AttributeInformation(32792, "k_ampMuteAll", typeof(BoolAttribute), 0x0, true, true, true) },
			{ 32793, new AttributeInformation(32793, "k_frontPanelLock", typeof(BoolAttribute), 0x0, true, true, true) },
			{ 32794, new AttributeInformation(32794, "k_ampWarning", typeof(BoolAttribute), 0x0, true, false, true) },
			{ 32795, new AttributeInformation(32795, "k_ampFault", typeof(BoolAttribute), 0x0, true, false, true) },
			{ 32796, new AttributeInformation(32796, "k_aggregatePowerFault", typeof(BoolAttribute), 0x0, true, false, true) },
			{ 32797, new AttributeInformation(32797, "k_ampFaultString", typeof(StringAttribute), 0x0, true, false, true) },
			{ 32798, new AttributeInformation(32798, "k_indicators", typeof(AmplifiedIndicatorsType), 0x0, true, false, true) },
			{ 32799, new AttributeInformation(32799, "k_selectedTime", typeof(Int32Attribute), 0x0, true, false, true) },
			{ 32800, new AttributeInformation(32800, "k_outputVoltageLevel", typeof(FloatAttribute), 0x1, true, false, true) },
			{ 32801, new AttributeInformation(32801, "k_outputVoltageLevels", typeof(ListAttribute<FloatAttribute>), 0x0, true, false, true) },
			{ 32802, new AttributeInformation(32802, "k_outputCurrentLevel", typeof(FloatAttribute), 0x1, true, false, true) },
			{ 32803, new AttributeInformation(32803, "k_outputCurrentLevels", typeof(ListAttribute<FloatAttribute>), 0x0, true, false, true) },
			{ 32804, new AttributeInformation(32804, "k_numChannels", typeof(UInt32Attribute), 0x0, true, false, false) },
		};

		#endregion
		#region Service Definitions

		/// <summary>
		/// There is one service, id 4097 named k_select, and it takes no parameters.
		/// </summary>
		public override Dictionary<int, ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation>
		{
			{ 4097, new ServiceInformation(4097, "k_select", new List<ServiceParameters>{} ) },
		};

		#endregion
	}
}
