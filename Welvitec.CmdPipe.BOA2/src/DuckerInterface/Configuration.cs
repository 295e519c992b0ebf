/*
 * Holds the settings of a ducking block: level and timing floats, on/off flags, a list of logic
 * sources, input level bounds and a channel count. It converts them to and from a length-prefixed
 * big-endian binary form, with a nested header written before the fields and the variable-length
 * source list between the flags and the last three fields. It also converts them to and from a
 * flat JSON object that leaves the header out. ValueEquals compares every field, the header and
 * each list element. Both the binary and JSON readers add to the existing logicInputs list and do
 * not clear it, so a fresh instance gives a clean result.
 */
#pragma warning disable 0162 // warning CS0162: Unreachable code detected.
#pragma warning disable 1591 // warning CS1591: Missing XML comment for publicly visible type or member.

using System;
using System.Text.Json.Nodes;
using System.Text;
using System.Collections.Generic;

namespace Welvitec.CmdPipe.BOA2.DuckerInterface
{
	/// <summary>
	/// Implements binary marshaling, JSON conversion, object access and logic-connection
	/// consumption over a single mutable set of fields; callers read and write those fields through
	/// the plain properties below.
	/// </summary>
	public sealed class Configuration : global::Welvitec.CmdPipe.BOA2.IBAWireStructMarshalingClass, global::Welvitec.CmdPipe.BOA2.IBAJsonClass, global::Welvitec.CmdPipe.BOA2.IBAObjectClass, global::Welvitec.CmdPipe.BOA2.IBALogicConnectionConsumer
	{
		/// <summary>
		/// Nested header, packed right after the size prefix and compared in ValueEquals; it is
		/// readonly, so unpacking fills this same instance instead of replacing it.
		/// </summary>
		private readonly BOA2.BlockInterface.ConfigHeader hdr;
		private float threshold;
		private float attackTime;
		private float releaseTime;
		private float detectorAttackTime;
		private float detectorReleaseTime;
		private float duckingLevel;
		private float inputLevel;
		private float senseLevel;
		private bool inputMute;
		private bool senseMute;
		private bool mixSense;
		private bool bypass;
		private bool logicInEnable;
		private bool logicInInvert;
		private bool logicOutEnable;
		private bool logicOutInvert;
		/// <summary>
		/// Variable-length part of the wire form; its count and items sit between logicOutInvert
		/// and minInputLevel.
		/// </summary>
		private readonly List<Logic.LogicSource> logicInputs;
		private float minInputLevel;
		private float maxInputLevel;
		private uint numChannels;

		public Configuration()
		{
			hdr = new BOA2.BlockInterface.ConfigHeader();
			threshold = 0.0f;
			attackTime = 0.0f;
			releaseTime = 0.0f;
			detectorAttackTime = 0.0f;
			detectorReleaseTime = 0.0f;
			duckingLevel = 0.0f;
			inputLevel = 0.0f;
			senseLevel = 0.0f;
			inputMute = false;
			senseMute = false;
			mixSense = false;
			bypass = false;
			logicInEnable = false;
			logicInInvert = false;
			logicOutEnable = false;
			logicOutInvert = false;
			logicInputs = new List<Logic.LogicSource>();
			// Starting bounds of -100 and 12; they stay in place whenever a binary payload ends
			// before these fields are reached.
			minInputLevel = -100.0f;
			maxInputLevel = 12.0f;
			numChannels = 0;
		}

		/// <summary>
		/// Exposes the header instance itself, so changes made through it show up in later packing
		/// and comparison.
		/// </summary>
		public BOA2.BlockInterface.ConfigHeader Hdr
		{
			get { return hdr; }
		}

		public float Threshold
		{
			get { return threshold; }
			set { threshold = value; }
		}

		public float AttackTime
		{
			get { return attackTime; }
			set { attackTime = value; }
		}

		public float ReleaseTime
		{
			get { return releaseTime; }
			set { releaseTime = value; }
		}

		public float DetectorAttackTime
		{
			get { return detectorAttackTime; }
			set { detectorAttackTime = value; }
		}

		public float DetectorReleaseTime
		{
			get { return detectorReleaseTime; }
			set { detectorReleaseTime = value; }
		}

		public float DuckingLevel
		{
			get { return duckingLevel; }
			set { duckingLevel = value; }
		}

		public float InputLevel
		{
			get { return inputLevel; }
			set { inputLevel = value; }
		}

		public float SenseLevel
		{
			get { return senseLevel; }
			set { senseLevel = value; }
		}

		public bool InputMute
		{
			get { return inputMute; }
			set { inputMute = value; }
		}

		public bool SenseMute
		{
			get { return senseMute; }
			set { senseMute = value; }
		}

		public bool MixSense
		{
			get { return mixSense; }
			set { mixSense = value; }
		}

		public bool Bypass
		{
			get { return bypass; }
			set { bypass = value; }
		}

		public bool LogicInEnable
		{
			get { return logicInEnable; }
			set { logicInEnable = value; }
		}

		public bool LogicInInvert
		{
			get { return logicInInvert; }
			set { logicInInvert = value; }
		}

		public bool LogicOutEnable
		{
			get { return logicOutEnable; }
			set { logicOutEnable = value; }
		}

		public bool LogicOutInvert
		{
			get { return logicOutInvert; }
			set { logicOutInvert = value; }
		}

		/// <summary>
		/// Read-only reference to the live list; callers add or remove sources directly, which
		/// changes WireByteSize.
		/// </summary>
		public List<Logic.LogicSource> LogicInputs
		{
			get { return logicInputs; }
		}

		public float MinInputLevel
		{
			get { return minInputLevel; }
			set { minInputLevel = value; }
		}

		public float MaxInputLevel
		{
			get { return maxInputLevel; }
			set { maxInputLevel = value; }
		}

		public uint NumChannels
		{
			get { return numChannels; }
			set { numChannels = value; }
		}

		#region IBAWireStructMarshalingClass members

		/// <summary>
		/// The constant 88 covers the 4-byte size prefix plus 76 bytes of fixed members (ten 4-byte
		/// floats, eight 4-byte flags, one uint), leaving 8 bytes that the header must fill; the
		/// helper adds a 4-byte count plus each source's own size, so an empty list gives 88 + 4 =
		/// 92.
		/// </summary>
		public int WireByteSize
		{
			get { return 88 + __MemberSizeHelper1(logicInputs); }
		}

		/// <summary>
		/// False because the logic source list can change length and so change WireByteSize.
		/// </summary>
		public bool SizeIsConstant
		{
			get { return false; }
		}

		public Type ValueType()
		{
			return typeof(global::Welvitec.CmdPipe.BOA2.DuckerInterface.Configuration);
		}

		public Object AsValue()
		{
			return this;
		}

		/// <summary>
		/// Parses a buffer that holds exactly one struct starting at offset 0, using the whole
		/// array length as the limit.
		/// </summary>
		public bool UnpackWireBytes(byte[] __wireBytes)
		{
			int __index = 0;
			return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
		}

		/// <summary>
		/// Reads the 4-byte big-endian size prefix, narrows the limit to this struct's extent, then
		/// unpacks the header and the members inside it; on success __index moves past the whole
		/// struct, and on failure it is left unchanged.
		/// </summary>
		public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			int __currentIndex = __index;
			int /*StructSizeType*/ __structSize = 0;
			// Needs at least the four prefix bytes before reading anything; fewer bytes fail at
			// once.
			bool __result = __currentIndex + 4 <= __indexLimit;
			if (__result)
			{
				__structSize = __wireBytes[__currentIndex++] << 24;
				__structSize |= __wireBytes[__currentIndex++] << 16;
				__structSize |= __wireBytes[__currentIndex++] << 8;
				__structSize |= __wireBytes[__currentIndex++];
				// The size counts its own four bytes, so values of 4 or less cannot hold any
				// content and are rejected, as is any size that runs past the caller's limit.
				if (__structSize <= 4 || (__index + __structSize) > __indexLimit)
				{
					__result = false;
				}
				else
				{
					// From here on, reads are bounded by this struct's declared end and not the
					// outer buffer, so a nested item cannot read into the data that follows.
					__indexLimit = __index + __structSize;
					if (__currentIndex == __indexLimit)
						__result = true;
					else if (!this.hdr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
						__result = false;
					else
						__result = __UnpackMembers(__wireBytes, ref __currentIndex, __indexLimit);
				}
			}
			// Advances by the declared size and not by the bytes actually consumed, so a payload
			// longer than the fields read here is skipped over as a whole.
			if (__result)
				__index = __index + __structSize;
			return __result;
		}

		/// <summary>
		/// Reads the fields in pack order; before each 4-byte field, a shortfall returns true only
		/// if the data ends exactly on a field boundary, so a shorter payload is accepted and the
		/// fields it lacks keep their current values.
		/// </summary>
		private bool __UnpackMembers(byte[] __wireBytes, ref int __currentIndex, int __indexLimit)
		{
			// Example: if the limit falls right after senseLevel, the next check finds too few
			// bytes with the index equal to the limit and returns true, leaving the flags and
			// later fields unchanged.
			if (__currentIndex + 4 > __indexLimit)
				return __currentIndex == __indexLimit;
			// The wire holds floats most significant byte first; the bytes are put in reverse into
			// the scratch array because BitConverter reads in machine order, which gives the right
			// value on a little-endian host.
			byte[]? __tempBytes1 = new byte[4];
			__tempBytes1[3] = __wireBytes[__currentIndex++];
			__tempBytes1[2] = __wireBytes[__currentIndex++];
			__tempBytes1[1] = __wireBytes[__currentIndex++];
			__tempBytes1[0] = __wireBytes[__currentIndex++];
			threshold = BitConverter.ToSingle(__tempBytes1, 0);
			if (__currentIndex + 4 > __indexLimit)
				return __currentIndex == __indexLimit;
			byte[]? __tempBytes2 = new byte[4];
			__tempBytes2[3] = __wireBytes[__currentIndex++];
			__tempBytes2[2] = __wireBytes[__currentIndex++];
			__tempBytes2[1] = __wireBytes[__currentIndex++];
			__tempBytes2[0] = __wireBytes[__currentIndex++];
			attackTime = BitConverter.ToSingle(__tempBytes2, 0);
			if (__currentIndex + 4 > __indexLimit)
				return __currentIndex == __indexLimit;
			byte[]? __tempBytes3 = new byte[4];
			__tempBytes3[3] = __wireBytes[__currentIndex++];
			__tempBytes3[2] = __wireBytes[__currentIndex++];
			__tempBytes3[1] = __wireBytes[__currentIndex++];
			__tempBytes3[0] = __wireBytes[__currentIndex++];
			releaseTime = BitConverter.ToSingle(__tempBytes3, 0);
			if (__currentIndex + 4 > __indexLimit)
				return __currentIndex == __indexLimit;
			byte[]? __tempBytes4 = new byte[4];
			__tempBytes4[3] = __wireBytes[__currentIndex++];
			__tempBytes4[2] = __wireBytes[__currentIndex++];
			__tempBytes4[1] = __wireBytes[__currentIndex++];
			__tempBytes4[0] = __wireBytes[__currentIndex++];
			detectorAttackTime = BitConverter.ToSingle(__tempBytes4, 0);
			if (__currentIndex + 4 > __indexLimit)
				return __currentIndex == __indexLimit;
			byte[]? __tempBytes5 = new byte[4];
			__tempBytes5[3] = __wireBytes[__currentIndex++];
			__tempBytes5[2] = __wireBytes[__currentIndex++];
			__tempBytes5[1] = __wireBytes[__currentIndex++];
			__tempBytes5[0] = __wireBytes[__currentIndex++];
			detectorReleaseTime = BitConverter.ToSingle(__tempBytes5, 0);
			if (__currentIndex + 4 > __indexLimit)
				return __currentIndex == __indexLimit;
			byte[]? __tempBytes6 = new byte[4];
			__tempBytes6[3] = __wireBytes[__currentIndex++];
			__tempBytes6[2] = __wireBytes[__currentIndex++];
			__tempBytes6[1] = __wireBytes[__currentIndex++];
			__tempBytes6[0] = __wireBytes[__currentIndex++];
			duckingLevel = BitConverter.ToSingle(__tempBytes6, 0);
			if (__currentIndex + 4 > __indexLimit)
				return __currentIndex == __indexLimit;
			byte[]? __tempBytes7 = new byte[4];
			__tempBytes7[3] = __wireBytes[__currentIndex++];
			__tempBytes7[2] = __wireBytes[__currentIndex++];
			__tempBytes7[1] = __wireBytes[__currentIndex++];
			__tempBytes7[0] = __wireBytes[__currentIndex++];
			inputLevel = BitConverter.ToSingle(__tempBytes7, 0);
			if (__currentIndex + 4 > __indexLimit)
				return __currentIndex == __indexLimit;
			byte[]? __tempBytes8 = new byte[4];
			__tempBytes8[3] = __wireBytes[__currentIndex++];
			__tempBytes8[2] = __wireBytes[__currentIndex++];
			__tempBytes8[1] = __wireBytes[__currentIndex++];
			__tempBytes8[0] = __wireBytes[__currentIndex++];
			senseLevel = BitConverter.ToSingle(__tempBytes8, 0);
			if (__currentIndex + 4 > __indexLimit)
				return __currentIndex == __indexLimit;
			// A flag takes four bytes and counts as true if any of them is non-zero, so 00 00 01
			// 00 reads as true even though the packer only writes 00 00 00 01.
			inputMute = (__wireBytes[__currentIndex] != 0 || __wireBytes[__currentIndex + 1] != 0 || __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0);
			__currentIndex += 4;
			if (__currentIndex + 4 > __indexLimit)
				return __currentIndex == __indexLimit;
			senseMute = (__wireBytes[__currentIndex] != 0 || __wireBytes[__currentIndex + 1] != 0 || __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0);
			__currentIndex += 4;
			if (__currentIndex + 4 > __indexLimit)
				return __currentIndex == __indexLimit;
			mixSense = (__wireBytes[__currentIndex] != 0 || __wireBytes[__currentIndex + 1] != 0 || __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0);
			__currentIndex += 4;
			if (__currentIndex + 4 > __indexLimit)
				return __currentIndex == __indexLimit;
			bypass = (__wireBytes[__currentIndex] != 0 || __wireBytes[__currentIndex + 1] != 0 || __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0);
			__currentIndex += 4;
			if (__currentIndex + 4 > __indexLimit)
				return __currentIndex == __indexLimit;
			logicInEnable = (__wireBytes[__currentIndex] != 0 || __wireBytes[__currentIndex + 1] != 0 || __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0);
			__currentIndex += 4;
			if (__currentIndex + 4 > __indexLimit)
				return __currentIndex == __indexLimit;
			logicInInvert = (__wireBytes[__currentIndex] != 0 || __wireBytes[__currentIndex + 1] != 0 || __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0);
			__currentIndex += 4;
			if (__currentIndex + 4 > __indexLimit)
				return __currentIndex == __indexLimit;
			logicOutEnable = (__wireBytes[__currentIndex] != 0 || __wireBytes[__currentIndex + 1] != 0 || __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0);
			__currentIndex += 4;
			if (__currentIndex + 4 > __indexLimit)
				return __currentIndex == __indexLimit;
			logicOutInvert = (__wireBytes[__currentIndex] != 0 || __wireBytes[__currentIndex + 1] != 0 || __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0);
			__currentIndex += 4;
			// Data that ends right after the last flag is complete and has no list; a limit
			// landing anywhere else is handed on to the list reader.
			if (__currentIndex == __indexLimit)
				return true;
			// Unlike the fixed fields, a partial list count or a truncated item fails the whole
			// unpack.
			if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, logicInputs))
				return false;
			if (__currentIndex + 4 > __indexLimit)
				return __currentIndex == __indexLimit;
			byte[]? __tempBytes9 = new byte[4];
			__tempBytes9[3] = __wireBytes[__currentIndex++];
			__tempBytes9[2] = __wireBytes[__currentIndex++];
			__tempBytes9[1] = __wireBytes[__currentIndex++];
			__tempBytes9[0] = __wireBytes[__currentIndex++];
			minInputLevel = BitConverter.ToSingle(__tempBytes9, 0);
			if (__currentIndex + 4 > __indexLimit)
				return __currentIndex == __indexLimit;
			byte[]? __tempBytes10 = new byte[4];
			__tempBytes10[3] = __wireBytes[__currentIndex++];
			__tempBytes10[2] = __wireBytes[__currentIndex++];
			__tempBytes10[1] = __wireBytes[__currentIndex++];
			__tempBytes10[0] = __wireBytes[__currentIndex++];
			maxInputLevel = BitConverter.ToSingle(__tempBytes10, 0);
			if (__currentIndex + 4 > __indexLimit)
				return __currentIndex == __indexLimit;
			// The channel count is a big-endian unsigned 32-bit value built from four bytes, most
			// significant byte first.
			numChannels = (uint)__wireBytes[__currentIndex++] << 24;
			numChannels |= (uint)__wireBytes[__currentIndex++] << 16;
			numChannels |= (uint)__wireBytes[__currentIndex++] << 8;
			numChannels |= __wireBytes[__currentIndex++];
			return true;
		}

		/// <summary>
		/// Allocates a buffer of exactly WireByteSize bytes and fills it from offset 0, so the
		/// header and every source must write exactly the sizes they report.
		/// </summary>
		public byte[] PackWireBytes()
		{
			int __structSize = WireByteSize;
			byte[]? __destination = new byte[__structSize];
			int __index = 0;
			PackWireBytes(__destination, ref __index, __structSize);
			return __destination;
		}

		/// <summary>
		/// Writes at the caller's offset; the caller must leave at least WireByteSize bytes from
		/// __index, and __index ends just past the struct.
		/// </summary>
		public void PackWireBytes(byte[] __destination, ref int __index)
		{
			PackWireBytes(__destination, ref __index, WireByteSize);
		}

		/// <summary>
		/// Writes in the order the unpacker reads: size prefix, header, eight floats, eight flags,
		/// list, two floats, channel count.
		/// </summary>
		private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
		{
			// The prefix is the full struct size including these four bytes, most significant byte
			// first, matching the check in UnpackWireBytes.
			__destination[__index++] = (byte)(__structSize >> 24);
			__destination[__index++] = (byte)(__structSize >> 16);
			__destination[__index++] = (byte)(__structSize >> 8);
			__destination[__index++] = (byte)(__structSize);
			// The header must come before the fields because the reader expects it right after the
			// size prefix.
			hdr.PackWireBytes(__destination, ref __index);
			// Floats are emitted most significant byte first by reversing BitConverter's output,
			// which is big-endian output on a little-endian host.
			byte[]? __tempBytes1 = BitConverter.GetBytes(threshold);
			__destination[__index++] = __tempBytes1[3];
			__destination[__index++] = __tempBytes1[2];
			__destination[__index++] = __tempBytes1[1];
			__destination[__index++] = __tempBytes1[0];
			byte[]? __tempBytes2 = BitConverter.GetBytes(attackTime);
			__destination[__index++] = __tempBytes2[3];
			__destination[__index++] = __tempBytes2[2];
			__destination[__index++] = __tempBytes2[1];
			__destination[__index++] = __tempBytes2[0];
			byte[]? __tempBytes3 = BitConverter.GetBytes(releaseTime);
			__destination[__index++] = __tempBytes3[3];
			__destination[__index++] = __tempBytes3[2];
			__destination[__index++] = __tempBytes3[1];
			__destination[__index++] = __tempBytes3[0];
			byte[]? __tempBytes4 = BitConverter.GetBytes(detectorAttackTime);
			__destination[__index++] = __tempBytes4[3];
			__destination[__index++] = __tempBytes4[2];
			__destination[__index++] = __tempBytes4[1];
			__destination[__index++] = __tempBytes4[0];
			byte[]? __tempBytes5 = BitConverter.GetBytes(detectorReleaseTime);
			__destination[__index++] = __tempBytes5[3];
			__destination[__index++] = __tempBytes5[2];
			__destination[__index++] = __tempBytes5[1];
			__destination[__index++] = __tempBytes5[0];
			byte[]? __tempBytes6 = BitConverter.GetBytes(duckingLevel);
			__destination[__index++] = __tempBytes6[3];
			__destination[__index++] = __tempBytes6[2];
			__destination[__index++] = __tempBytes6[1];
			__destination[__index++] = __tempBytes6[0];
			byte[]? __tempBytes7 = BitConverter.GetBytes(inputLevel);
			__destination[__index++] = __tempBytes7[3];
			__destination[__index++] = __tempBytes7[2];
			__destination[__index++] = __tempBytes7[1];
			__destination[__index++] = __tempBytes7[0];
			byte[]? __tempBytes8 = BitConverter.GetBytes(senseLevel);
			__destination[__index++] = __tempBytes8[3];
			__destination[__index++] = __tempBytes8[2];
			__destination[__index++] = __tempBytes8[1];
			__destination[__index++] = __tempBytes8[0];
			// Each flag goes out as a big-endian 32-bit value of 0 or 1: three zero bytes and then
			// the flag byte.
			__destination[__index++] = 0;
			__destination[__index++] = 0;
			__destination[__index++] = 0;
			__destination[__index++] = (inputMute ? (byte)1 : (byte)0);
			__destination[__index++] = 0;
			__destination[__index++] = 0;
			__destination[__index++] = 0;
			__destination[__index++] = (senseMute ? (byte)1 : (byte)0);
			__destination[__index++] = 0;
			__destination[__index++] = 0;
			__destination[__index++] = 0;
			__destination[__index++] = (mixSense ? (byte)1 : (byte)0);
			__destination[__index++] = 0;
			__destination[__index++] = 0;
			__destination[__index++] = 0;
			__destination[__index++] = (bypass ? (byte)1 : (byte)0);
			__destination[__index++] = 0;
			__destination[__index++] = 0;
			__destination[__index++] = 0;
			__destination[__index++] = (logicInEnable ? (byte)1 : (byte)0);
			__destination[__index++] = 0;
			__destination[__index++] = 0;
			__destination[__index++] = 0;
			__destination[__index++] = (logicInInvert ? (byte)1 : (byte)0);
			__destination[__index++] = 0;
			__destination[__index++] = 0;
			__destination[__index++] = 0;
			__destination[__index++] = (logicOutEnable ? (byte)1 : (byte)0);
			__destination[__index++] = 0;
			__destination[__index++] = 0;
			__destination[__index++] = 0;
			__destination[__index++] = (logicOutInvert ? (byte)1 : (byte)0);
			// Writes the 4-byte count and then each source in list order; the reader rebuilds the
			// list in that same order.
			__PackHelper1(logicInputs, __destination, ref __index);
			byte[]? __tempBytes9 = BitConverter.GetBytes(minInputLevel);
			__destination[__index++] = __tempBytes9[3];
			__destination[__index++] = __tempBytes9[2];
			__destination[__index++] = __tempBytes9[1];
			__destination[__index++] = __tempBytes9[0];
			byte[]? __tempBytes10 = BitConverter.GetBytes(maxInputLevel);
			__destination[__index++] = __tempBytes10[3];
			__destination[__index++] = __tempBytes10[2];
			__destination[__index++] = __tempBytes10[1];
			__destination[__index++] = __tempBytes10[0];
			__destination[__index++] = (byte)(numChannels >> 24);
			__destination[__index++] = (byte)(numChannels >> 16);
			__destination[__index++] = (byte)(numChannels >> 8);
			__destination[__index++] = (byte)(numChannels);
		}

		#endregion

		#region IBAJsonClass members

		/// <summary>
		/// Builds a flat object with one key per field and logicInputs as an array; the header is
		/// not included, so a JSON round trip leaves the header untouched.
		/// </summary>
		public JsonNode ToJson()
		{
			return new JsonObject
			{
				{ "threshold", threshold },
				{ "attackTime", attackTime },
				{ "releaseTime", releaseTime },
				{ "detectorAttackTime", detectorAttackTime },
				{ "detectorReleaseTime", detectorReleaseTime },
				{ "duckingLevel", duckingLevel },
				{ "inputLevel", inputLevel },
				{ "senseLevel", senseLevel },
				{ "inputMute", inputMute },
				{ "senseMute", senseMute },
				{ "mixSense", mixSense },
				{ "bypass", bypass },
				{ "logicInEnable", logicInEnable },
				{ "logicInInvert", logicInInvert },
				{ "logicOutEnable", logicOutEnable },
				{ "logicOutInvert", logicOutInvert },
				{ "logicInputs", __ToJsonHelper1(logicInputs) },
				{ "minInputLevel", minInputLevel },
				{ "maxInputLevel", maxInputLevel },
				{ "numChannels", numChannels }
			};
		}

		/// <summary>
		/// Needs every key to be present with a value of the matching type; each value is converted
		/// by an explicit cast, and the list entries are added to whatever logicInputs already
		/// holds.
		/// </summary>
		public void FromJson(JsonNode jvalue)
		{
			threshold = (float)jvalue["threshold"];
			attackTime = (float)jvalue["attackTime"];
			releaseTime = (float)jvalue["releaseTime"];
			detectorAttackTime = (float)jvalue["detectorAttackTime"];
			detectorReleaseTime = (float)jvalue["detectorReleaseTime"];
			duckingLevel = (float)jvalue["duckingLevel"];
			inputLevel = (float)jvalue["inputLevel"];
			senseLevel = (float)jvalue["senseLevel"];
			inputMute = (bool)jvalue["inputMute"];
			senseMute = (bool)jvalue["senseMute"];
			mixSense = (bool)jvalue["mixSense"];
			bypass = (bool)jvalue["bypass"];
			logicInEnable = (bool)jvalue["logicInEnable"];
			logicInInvert = (bool)jvalue["logicInInvert"];
			logicOutEnable = (bool)jvalue["logicOutEnable"];
			logicOutInvert = (bool)jvalue["logicOutInvert"];
			// Appends sources after any existing ones, so calling this twice on the same instance
			// doubles the list.
			__FromJsonHelper1(jvalue["logicInputs"], logicInputs);
			minInputLevel = (float)jvalue["minInputLevel"];
			maxInputLevel = (float)jvalue["maxInputLevel"];
			numChannels = (uint)jvalue["numChannels"];
		}

		/// <summary>
		/// Serializes each source with its own ToJson and keeps list order.
		/// </summary>
		private JsonNode __ToJsonHelper1(List<Logic.LogicSource> __member)
		{
			JsonArray jsonArray1 = new JsonArray();
			foreach (Logic.LogicSource __member1 in __member)
				jsonArray1.Add(__member1.ToJson());
			return jsonArray1;
		}

		/// <summary>
		/// The node must be a JSON array; each element becomes a new LogicSource filled by its
		/// FromJson and then appended.
		/// </summary>
		private void __FromJsonHelper1(JsonNode jvalue, List<Logic.LogicSource> __l)
		{
			foreach (JsonNode __item1 in (JsonArray)jvalue)
			{
				Logic.LogicSource __c = new Logic.LogicSource();
				__c.FromJson(__item1);
				__l.Add(__c);
			}
		}

		#endregion

		/// <summary>
		/// Returns false for null, else compares the header, each scalar field and the source list
		/// element by element; since NaN is never equal to itself, any NaN float makes two
		/// otherwise identical objects unequal.
		/// </summary>
		public bool ValueEquals(global::Welvitec.CmdPipe.BOA2.IBAWireStructMarshalingClass __otherObj)
		{
			if (__otherObj == null)
				return false;
			// A direct cast, so passing an object of another marshaling type throws
			// InvalidCastException instead of returning false.
			var __other = (global::Welvitec.CmdPipe.BOA2.DuckerInterface.Configuration)__otherObj;
			if (!this.hdr.ValueEquals(__other.hdr))
				return false;
			// Floats are compared exactly with no tolerance, so values that differ only in the
			// last bit count as different.
			if (threshold != __other.threshold)
				return false;
			if (attackTime != __other.attackTime)
				return false;
			if (releaseTime != __other.releaseTime)
				return false;
			if (detectorAttackTime != __other.detectorAttackTime)
				return false;
			if (detectorReleaseTime != __other.detectorReleaseTime)
				return false;
			if (duckingLevel != __other.duckingLevel)
				return false;
			if (inputLevel != __other.inputLevel)
				return false;
			if (senseLevel != __other.senseLevel)
				return false;
			if (inputMute != __other.inputMute)
				return false;
			if (senseMute != __other.senseMute)
				return false;
			if (mixSense != __other.mixSense)
				return false;
			if (bypass != __other.bypass)
				return false;
			if (logicInEnable != __other.logicInEnable)
				return false;
			if (logicInInvert != __other.logicInInvert)
				return false;
			if (logicOutEnable != __other.logicOutEnable)
				return false;
			if (logicOutInvert != __other.logicOutInvert)
				return false;
			if (!__CompareHelper1(logicInputs, __other.logicInputs))
				return false;
			if (minInputLevel != __other.minInputLevel)
				return false;
			if (maxInputLevel != __other.maxInputLevel)
				return false;
			if (numChannels != __other.numChannels)
				return false;
			return true;
		}

		/// <summary>
		/// Example: two sources of 12 bytes each give 4 + 12 + 12 = 28, which WireByteSize adds to
		/// 88.
		/// </summary>
		private int __MemberSizeHelper1(List<Logic.LogicSource> __member)
		{
			int __size1 = 4;
			foreach (Logic.LogicSource __item1 in __member)
				__size1 += __item1.WireByteSize;
			return __size1;
		}

		/// <summary>
		/// Reads a big-endian unsigned count and then that many sources, each unpacked within the
		/// struct's limit; each item is added only after it unpacks, so items read before a failure
		/// stay in the list.
		/// </summary>
		private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<Logic.LogicSource> __sequenceList)
		{
			bool __result = true;
			// A missing or partial count is a failure here, not an accepted end of data.
			if (__currentIndex + 4 > __indexLimit)
				return false;
			uint __dataCount = (uint)__wireBytes[__currentIndex++] << 24;
			__dataCount |= (uint)__wireBytes[__currentIndex++] << 16;
			__dataCount |= (uint)__wireBytes[__currentIndex++] << 8;
			__dataCount |= __wireBytes[__currentIndex++];
			// The int index is compared against the uint count in wider arithmetic, so large
			// counts do not wrap; a count that is too large still ends when the data runs out.
			for (int __i1 = 0; __i1 < __dataCount; ++__i1)
			{
				Logic.LogicSource __item1 = new Logic.LogicSource();
				// Stops once the data runs out, so a claimed count larger than the data present
				// fails instead of adding empty sources.
				if (__currentIndex == __indexLimit)
				{
					__result = false;
					break;
				}
				if (!__item1.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
				{
					__result = false;
					break;
				}
				__sequenceList.Add(__item1);
			}
			return __result;
		}

		/// <summary>
		/// The count is the list's int Count written as four big-endian bytes, and the items then
		/// pack themselves in order at the shared index.
		/// </summary>
		private void __PackHelper1(List<Logic.LogicSource> __member, byte[] __destination, ref int __index)
		{
			int __count1 = __member.Count;
			__destination[__index++] = (byte)(__count1 >> 24);
			__destination[__index++] = (byte)(__count1 >> 16);
			__destination[__index++] = (byte)(__count1 >> 8);
			__destination[__index++] = (byte)(__count1);
			foreach (Logic.LogicSource __item1 in __member)
				__item1.PackWireBytes(__destination, ref __index);
		}

		/// <summary>
		/// Walks both sequences together; they are equal only if they have the same length and each
		/// pair matches by ValueEquals.
		/// </summary>
		private bool __CompareHelper1(IEnumerable<Logic.LogicSource> __item1, IEnumerable<Logic.LogicSource> __item2)
		{
			IEnumerator<Logic.LogicSource> __o1 = __item1.GetEnumerator();
			IEnumerator<Logic.LogicSource> __o2 = __item2.GetEnumerator();
			try
			{
				while (__o1.MoveNext())
				{
					if (!__o2.MoveNext())
						return false;
					if (!__o1.Current.ValueEquals(__o2.Current))
						return false;
				}
				// If the second sequence still has an element after the first one ends, it is
				// longer and the two are unequal.
				return !__o2.MoveNext();
			}
			finally
			{
				// The finally block disposes both enumerators on every return path, including the
				// early false returns.
				__o1.Dispose();
				__o2.Dispose();
			}
		}
	}
}
