/*
 * Defines two fixed-size records, each carried both as a big-endian binary frame and as a JSON
 * object. Every frame starts with a 4-byte size that counts the header itself, followed by one
 * 4-byte slot per field in declaration order. UnpackWireBytes walks the slots under a limit set by
 * that header, and PackWireBytes writes them back in the same order. ToJson and FromJson map each
 * field to a key of the same name. ValueEquals compares the objects field by field.
 */
using System;
using System.Collections.Concurrent;

using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;

using Welvitec.CmdPipe;
using Welvitec.CmdPipe.BOA2.Interface;
using EdgeParsers;

namespace Welvitec.CmdPipe.BOA2.AmpCommon
{
	/// <summary>
	/// Two-float record whose frame is the 4-byte size header, then peak, then average. Unpack and
	/// pack must visit the fields in this same order, or the frames they exchange no longer line
	/// up.
	/// </summary>
	public sealed class PeakAndAverageValue : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		private float peak;
		private float average;
		public PeakAndAverageValue()
		{
			this.peak = (float)0;
			this.average = (float)0;
		}
		public float Peak
		{
			get { return peak; }
			set { peak = value; }
		}
		public float Average
		{
			get { return average; }
			set { average = value; }
		}
		/// <summary>
		/// 12 bytes is the 4-byte header plus two 4-byte floats. PackWireBytes writes this value as
		/// the header, and it is also the amount the public overloads move the index.
		/// </summary>
		public int WireByteSize
		{
			get { return 12; }
		}
		/// <summary>
		/// Reports that every frame this class packs has the same length; the unpack path still
		/// accepts other declared sizes.
		/// </summary>
		public bool SizeIsConstant
		{
			get { return true; }
		}
		public Type ValueType()
		{
			return typeof(Welvitec.CmdPipe.BOA2.AmpCommon.PeakAndAverageValue);
		}
		/// <summary>
		/// Returns this same instance rather than a copy, so changes made through the result show
		/// up in this object.
		/// </summary>
		public object AsValue()
		{
			return this;
		}
		/// <summary>
		/// Parses a frame that begins at offset 0 and may use the whole array. Because the local
		/// index is discarded, the caller only learns success or failure.
		/// </summary>
		public bool UnpackWireBytes(byte[] __wireBytes)
		{
			int __index = 0;
			return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
		}
		/// <summary>
		/// Reads one frame at __index without going past __indexLimit. On success __index ends at
		/// start plus the declared size; on failure it goes back to start. Fields that were read
		/// before a failure keep their new values.
		/// </summary>
		public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			int start = __index;
			int declaredSize = 0;
			// At least 4 bytes are needed before the size header can be read. With fewer, nothing
			// is read and the method fails.
			bool success = (__index + 4 <= __indexLimit);
			if(success)
			{
				declaredSize = (((__wireBytes[__index] & 0xFF)<<24) | ((__wireBytes[__index + 1] & 0xFF)<<16) | ((__wireBytes[__index + 2] & 0xFF)<<8) | (__wireBytes[__index + 3] & 0xFF));
				__index += 4;
				// The declared size must be more than the header alone and must fit within the
				// caller's limit. A header with its top bit set reads as a negative int, so it
				// fails here as well.
				if(declaredSize <= 4 || start + declaredSize > __indexLimit)
				{ 
					success = false;
				}
				else
				{
					// From here on the frame's own end is the limit, so a field can never be read
					// from the bytes of the frame that follows.
					__indexLimit = start  + declaredSize;
				}
			}
			// A field is read only if 4 full bytes remain. Otherwise the frame is accepted only
			// when it ends exactly at this field, and the field keeps its current value.
			if(success && __index + 4 <= __indexLimit)
			{
				// The four wire bytes are copied in reverse order into the scratch array before
				// BitConverter decodes them. This mirrors the reversal done when packing, so a
				// pack then unpack on the same host returns the same float.
				byte[] dvaluemBytes = new byte[4];
				dvaluemBytes[0] = (byte)((__wireBytes[__index + 3]));
				dvaluemBytes[1] = (byte)((__wireBytes[__index + 2]));
				dvaluemBytes[2] = (byte)((__wireBytes[__index + 1]));
				dvaluemBytes[3] = (byte)((__wireBytes[__index]));
				this.peak = BitConverter.ToSingle(dvaluemBytes, 0);
				__index += 4;
			}
			else if(success)
			{
				// Example: declared size 8 ends after peak. Here index equals the limit, so the
				// frame succeeds and average is left unchanged. With declared size 10, 2 bytes
				// would remain at this point, so the frame fails.
				success = (__index == __indexLimit);
			}
			if(success && __index + 4 <= __indexLimit)
			{
				byte[] dvaluemBytes = new byte[4];
				dvaluemBytes[0] = (byte)((__wireBytes[__index + 3]));
				dvaluemBytes[1] = (byte)((__wireBytes[__index + 2]));
				dvaluemBytes[2] = (byte)((__wireBytes[__index + 1]));
				dvaluemBytes[3] = (byte)((__wireBytes[__index]));
				this.average = BitConverter.ToSingle(dvaluemBytes, 0);
				__index += 4;
			}
			else if(success)
			{
				success = (__index == __indexLimit);
			}
			// A declared size larger than the fields read, for example 16, moves the index past
			// the 4 extra bytes without reading them, so the next frame can be parsed.
			if(success)
			{
				__index = start + declaredSize;
			}
			else
			{
				// Rewinding lets the caller try again at the same offset. It does not undo field
				// assignments already made.
				__index = start;
			}
			return success;
		}
		/// <summary>
		/// Allocates a new array of exactly WireByteSize bytes and fills it from offset 0.
		/// </summary>
		public byte[] PackWireBytes()
		{
			int declaredSize = this.WireByteSize;
			byte[] __wireBytes = new byte[declaredSize];
			int __index = 0;
			this.PackWireBytes(__wireBytes, ref __index, declaredSize);
			return __wireBytes ;
		}
		/// <summary>
		/// The destination must have WireByteSize free bytes starting at __index. Array indexing
		/// throws IndexOutOfRangeException if it runs past the end, and the bytes written before
		/// that stay in place.
		/// </summary>
		public void PackWireBytes(byte[] __destination, ref int __index)
		{
			this.PackWireBytes(__destination, ref __index, this.WireByteSize);
		}
		/// <summary>
		/// Writes the size header big-endian, then each field in the same order that
		/// UnpackWireBytes reads them.
		/// </summary>
		private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
		{
			__destination[__index++] = (byte)(__structSize >> 24);
			__destination[__index++] = (byte)(__structSize >> 16);
			__destination[__index++] = (byte)(__structSize >> 8);
			__destination[__index++] = (byte)(__structSize);
			// Bytes from BitConverter are written from index 3 down to 0, the same reversal that
			// UnpackWireBytes undoes.
			byte[] dvaluemBytes = BitConverter.GetBytes(peak);
			__destination[__index++] = (byte)(dvaluemBytes[3]);
			__destination[__index++] = (byte)(dvaluemBytes[2]);
			__destination[__index++] = (byte)(dvaluemBytes[1]);
			__destination[__index++] = (byte)(dvaluemBytes[0]);
			dvaluemBytes = BitConverter.GetBytes(average);
			__destination[__index++] = (byte)(dvaluemBytes[3]);
			__destination[__index++] = (byte)(dvaluemBytes[2]);
			__destination[__index++] = (byte)(dvaluemBytes[1]);
			__destination[__index++] = (byte)(dvaluemBytes[0]);
		}
		/// <summary>
		/// Floats are added as JSON numbers, under the same key names that FromJson reads.
		/// </summary>
		public JsonNode ToJson()
		{
			JsonObject jsonObject = new JsonObject(){
						{ "peak", peak},
						{ "average", average}
			};
			return jsonObject;
		}
		/// <summary>
		/// Reads both keys by exact name and overwrites the fields. The input is expected to have
		/// the shape that ToJson produces.
		/// </summary>
		public void FromJson(JsonNode jvalue)
		{
			this.peak = (float)jvalue["peak"];
			this.average = (float)jvalue["average"];
		}
		/// <summary>
		/// A null argument gives false. Any other type than PeakAndAverageValue makes the cast
		/// throw InvalidCastException.
		/// </summary>
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if(__otherObj == null)
			{
				return false;
			}
			PeakAndAverageValue __otherMarshalingStruct = (PeakAndAverageValue)__otherObj;
			// Floats are compared with !=, so a NaN field makes the objects unequal even when
			// compared with an identical copy.
			if( this.peak != __otherMarshalingStruct.peak)
			{
				return false;
			}
			if( this.average != __otherMarshalingStruct.average)
			{
				return false;
			}
			return true;
		}
	}
}
namespace Welvitec.CmdPipe.BOA2.AmpInterface
{
	/// <summary>
	/// Fourteen-field record carried in the same frame layout. Each field, whether enum, bool,
	/// float or uint, takes one 4-byte big-endian slot in declaration order.
	/// </summary>
	public sealed class AmplifiedChannelAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		/// <summary>
		/// Set to the INVALID_EXPECTEDIMPEDANCEVALUE member by the constructor, and kept at that
		/// value when a short frame ends before this slot.
		/// </summary>
		private Welvitec.CmdPipe.BOA2.AmpInterface.expectedImpedanceValue expectedImpedance;
		private bool mute;
		private float level;
		private float minLevel;
		private float maxLevel;
		private bool invert;
		private float gain;
		private bool limiterEnable;
		private float standbyThreshold;
		/// <summary>
		/// These four uint fields are sent as plain 32-bit unsigned numbers. Unlike the bool
		/// fields, they are not reduced to 0 or 1.
		/// </summary>
		private uint failoverInputChannel;
		private uint inputLevelHoldTime;
		private uint inputLevelHoldEnabled;
		private uint inputLevelIndefiniteHold;
		private bool lowImpedanceMonitoringEnable;
		/// <summary>
		/// Sets every field to its zero or invalid value, which is what a short frame leaves for
		/// any slot it does not reach.
		/// </summary>
		public AmplifiedChannelAttrs()
		{
			this.expectedImpedance = Welvitec.CmdPipe.BOA2.AmpInterface.expectedImpedanceValue.INVALID_EXPECTEDIMPEDANCEVALUE;
			this.mute = false;
			this.level = (float)0;
			this.minLevel = (float)0;
			this.maxLevel = (float)0;
			this.invert = false;
			this.gain = (float)0;
			this.limiterEnable = false;
			this.standbyThreshold = (float)0;
			this.failoverInputChannel = (uint)0;
			this.inputLevelHoldTime = (uint)0;
			this.inputLevelHoldEnabled = (uint)0;
			this.inputLevelIndefiniteHold = (uint)0;
			this.lowImpedanceMonitoringEnable = false;
		}
		public Welvitec.CmdPipe.BOA2.AmpInterface.expectedImpedanceValue ExpectedImpedance
		{
			get { return expectedImpedance; }
			set { expectedImpedance = value; }
		}
		public bool Mute
		{
			get { return mute; }
			set { mute = value; }
		}
		public float Level
		{
			get { return level; }
			set { level = value; }
		}
		public float MinLevel
		{
			get { return minLevel; }
			set { minLevel = value; }
		}
		public float MaxLevel
		{
			get { return maxLevel; }
			set { maxLevel = value; }
		}
		public bool Invert
		{
			get { return invert; }
			set { invert = value; }
		}
		public float Gain
		{
			get { return gain; }
			set { gain = value; }
		}
		public bool LimiterEnable
		{
			get { return limiterEnable; }
			set { limiterEnable = value; }
		}
		public float StandbyThreshold
		{
			get { return standbyThreshold; }
			set { standbyThreshold = value; }
		}
		public uint FailoverInputChannel
		{
			get { return failoverInputChannel; }
			set { failoverInputChannel = value; }
		}
		public uint InputLevelHoldTime
		{
			get { return inputLevelHoldTime; }
			set { inputLevelHoldTime = value; }
		}
		public uint InputLevelHoldEnabled
		{
			get { return inputLevelHoldEnabled; }
			set { inputLevelHoldEnabled = value; }
		}
		public uint InputLevelIndefiniteHold
		{
			get { return inputLevelIndefiniteHold; }
			set { inputLevelIndefiniteHold = value; }
		}
		public bool LowImpedanceMonitoringEnable
		{
			get { return lowImpedanceMonitoringEnable; }
			set { lowImpedanceMonitoringEnable = value; }
		}
		/// <summary>
		/// 60 bytes is the 4-byte header plus 14 fields of 4 bytes each.
		/// </summary>
		public int WireByteSize
		{
			get { return 60; }
		}
		public bool SizeIsConstant
		{
			get { return true; }
		}
		public Type ValueType()
		{
			return typeof(Welvitec.CmdPipe.BOA2.AmpInterface.AmplifiedChannelAttrs);
		}
		public object AsValue()
		{
			return this;
		}
		public bool UnpackWireBytes(byte[] __wireBytes)
		{
			int __index = 0;
			return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
		}
		/// <summary>
		/// Follows the same rules as the PeakAndAverageValue reader: the header sets the limit,
		/// each slot is either read or ends the frame exactly, and surplus declared bytes are
		/// skipped.
		/// </summary>
		public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			int start = __index;
			int declaredSize = 0;
			bool success = (__index + 4 <= __indexLimit);
			if(success)
			{
				declaredSize = (((__wireBytes[__index] & 0xFF)<<24) | ((__wireBytes[__index + 1] & 0xFF)<<16) | ((__wireBytes[__index + 2] & 0xFF)<<8) | (__wireBytes[__index + 3] & 0xFF));
				__index += 4;
				if(declaredSize <= 4 || start + declaredSize > __indexLimit)
				{ 
					success = false;
				}
				else
				{
					__indexLimit = start  + declaredSize;
				}
			}
			if(success && __index + 4 <= __indexLimit)
			{
				// The 32-bit value is cast straight to the enum with no check, so a number with no
				// named member is still stored.
				this.expectedImpedance = (expectedImpedanceValue)((((__wireBytes[__index] & 0xFF)<<24) | ((__wireBytes[__index + 1] & 0xFF)<<16) | ((__wireBytes[__index + 2] & 0xFF)<<8) | (__wireBytes[__index + 3] & 0xFF)));
				__index += 4;
			}
			else if(success)
			{
				success = (__index == __indexLimit);
			}
			if(success && __index + 4 <= __indexLimit)
			{
				// Any nonzero byte in the 4-byte slot gives true. For example, 00 00 01 00 reads
				// as true even though packing only ever writes 00 00 00 01.
				this.mute = (__wireBytes[__index] != 0 || __wireBytes[__index + 1] != 0 || __wireBytes[__index + 2] != 0 || __wireBytes[__index + 3] != 0);
				__index += 4;
			}
			else if(success)
			{
				success = (__index == __indexLimit);
			}
			if(success && __index + 4 <= __indexLimit)
			{
				byte[] dlevelfloatBytes = new byte[4];
				dlevelfloatBytes[0] = (byte)((__wireBytes[__index + 3]));
				dlevelfloatBytes[1] = (byte)((__wireBytes[__index + 2]));
				dlevelfloatBytes[2] = (byte)((__wireBytes[__index + 1]));
				dlevelfloatBytes[3] = (byte)((__wireBytes[__index]));
				this.level = BitConverter.ToSingle(dlevelfloatBytes, 0);
				__index += 4;
			}
			else if(success)
			{
				success = (__index == __indexLimit);
			}
			if(success && __index + 4 <= __indexLimit)
			{
				byte[] dminLevelfloatBytes = new byte[4];
				dminLevelfloatBytes[0] = (byte)((__wireBytes[__index + 3]));
				dminLevelfloatBytes[1] = (byte)((__wireBytes[__index + 2]));
				dminLevelfloatBytes[2] = (byte)((__wireBytes[__index + 1]));
				dminLevelfloatBytes[3] = (byte)((__wireBytes[__index]));
				this.minLevel = BitConverter.ToSingle(dminLevelfloatBytes, 0);
				__index += 4;
			}
			else if(success)
			{
				success = (__index == __indexLimit);
			}
			if(success && __index + 4 <= __indexLimit)
			{
				byte[] dmaxLevelfloatBytes = new byte[4];
				dmaxLevelfloatBytes[0] = (byte)((__wireBytes[__index + 3]));
				dmaxLevelfloatBytes[1] = (byte)((__wireBytes[__index + 2]));
				dmaxLevelfloatBytes[2] = (byte)((__wireBytes[__index + 1]));
				dmaxLevelfloatBytes[3] = (byte)((__wireBytes[__index]));
				this.maxLevel = BitConverter.ToSingle(dmaxLevelfloatBytes, 0);
				__index += 4;
			}
			else if(success)
			{
				success = (__index == __indexLimit);
			}
			if(success && __index + 4 <= __indexLimit)
			{
				this.invert = (__wireBytes[__index] != 0 || __wireBytes[__index + 1] != 0 || __wireBytes[__index + 2] != 0 || __wireBytes[__index + 3] != 0);
				__index += 4;
			}
			else if(success)
			{
				success = (__index == __indexLimit);
			}
			if(success && __index + 4 <= __indexLimit)
			{
				byte[] dgainfloatBytes = new byte[4];
				dgainfloatBytes[0] = (byte)((__wireBytes[__index + 3]));
				dgainfloatBytes[1] = (byte)((__wireBytes[__index + 2]));
				dgainfloatBytes[2] = (byte)((__wireBytes[__index + 1]));
				dgainfloatBytes[3] = (byte)((__wireBytes[__index]));
				this.gain = BitConverter.ToSingle(dgainfloatBytes, 0);
				__index += 4;
			}
			else if(success)
			{
				success = (__index == __indexLimit);
			}
			if(success && __index + 4 <= __indexLimit)
			{
				this.limiterEnable = (__wireBytes[__index] != 0 || __wireBytes[__index + 1] != 0 || __wireBytes[__index + 2] != 0 || __wireBytes[__index + 3] != 0);
				__index += 4;
			}
			else if(success)
			{
				success = (__index == __indexLimit);
			}
			if(success && __index + 4 <= __indexLimit)
			{
				byte[] dstandbyThresholdfloatBytes = new byte[4];
				dstandbyThresholdfloatBytes[0] = (byte)((__wireBytes[__index + 3]));
				dstandbyThresholdfloatBytes[1] = (byte)((__wireBytes[__index + 2]));
				dstandbyThresholdfloatBytes[2] = (byte)((__wireBytes[__index + 1]));
				dstandbyThresholdfloatBytes[3] = (byte)((__wireBytes[__index]));
				this.standbyThreshold = BitConverter.ToSingle(dstandbyThresholdfloatBytes, 0);
				__index += 4;
			}
			else if(success)
			{
				success = (__index == __indexLimit);
			}
			// The four bytes are combined most-significant first, as an int, and then cast to
			// uint. A value such as 0xFFFFFFFF keeps its bit pattern.
			if(success && __index + 4 <= __indexLimit)
			{
				this.failoverInputChannel = (uint)((((__wireBytes[__index] & 0xFF)<<24) | ((__wireBytes[__index + 1] & 0xFF)<<16) | ((__wireBytes[__index + 2] & 0xFF)<<8) | (__wireBytes[__index + 3] & 0xFF)));
				__index += 4;
			}
			else if(success)
			{
				success = (__index == __indexLimit);
			}
			if(success && __index + 4 <= __indexLimit)
			{
				this.inputLevelHoldTime = (uint)((((__wireBytes[__index] & 0xFF)<<24) | ((__wireBytes[__index + 1] & 0xFF)<<16) | ((__wireBytes[__index + 2] & 0xFF)<<8) | (__wireBytes[__index + 3] & 0xFF)));
				__index += 4;
			}
			else if(success)
			{
				success = (__index == __indexLimit);
			}
			if(success && __index + 4 <= __indexLimit)
			{
				this.inputLevelHoldEnabled = (uint)((((__wireBytes[__index] & 0xFF)<<24) | ((__wireBytes[__index + 1] & 0xFF)<<16) | ((__wireBytes[__index + 2] & 0xFF)<<8) | (__wireBytes[__index + 3] & 0xFF)));
				__index += 4;
			}
			else if(success)
			{
				success = (__index == __indexLimit);
			}
			if(success && __index + 4 <= __indexLimit)
			{
				this.inputLevelIndefiniteHold = (uint)((((__wireBytes[__index] & 0xFF)<<24) | ((__wireBytes[__index + 1] & 0xFF)<<16) | ((__wireBytes[__index + 2] & 0xFF)<<8) | (__wireBytes[__index + 3] & 0xFF)));
				__index += 4;
			}
			else if(success)
			{
				success = (__index == __indexLimit);
			}
			// This is the last slot. A declared size of 56 ends just before it, and the frame
			// still succeeds with lowImpedanceMonitoringEnable unchanged.
			if(success && __index + 4 <= __indexLimit)
			{
				this.lowImpedanceMonitoringEnable = (__wireBytes[__index] != 0 || __wireBytes[__index + 1] != 0 || __wireBytes[__index + 2] != 0 || __wireBytes[__index + 3] != 0);
				__index += 4;
			}
			else if(success)
			{
				success = (__index == __indexLimit);
			}
			// A declared size over 60 skips the surplus bytes, as in the other reader.
			if(success)
			{
				__index = start + declaredSize;
			}
			else
			{
				__index = start;
			}
			return success;
		}
		public byte[] PackWireBytes()
		{
			int declaredSize = this.WireByteSize;
			byte[] __wireBytes = new byte[declaredSize];
			int __index = 0;
			this.PackWireBytes(__wireBytes, ref __index, declaredSize);
			return __wireBytes ;
		}
		public void PackWireBytes(byte[] __destination, ref int __index)
		{
			this.PackWireBytes(__destination, ref __index, this.WireByteSize);
		}
		/// <summary>
		/// Writes the header and then the 14 slots in declaration order. This order has to match
		/// the reader exactly, or every field after a mismatch would be misread.
		/// </summary>
		private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
		{
			__destination[__index++] = (byte)(__structSize >> 24);
			__destination[__index++] = (byte)(__structSize >> 16);
			__destination[__index++] = (byte)(__structSize >> 8);
			__destination[__index++] = (byte)(__structSize);
			// The enum is converted to int and written most-significant byte first, as
			// UnpackWireBytes expects.
			__destination[__index++] = (byte)(((int)expectedImpedance) >> 24);
			__destination[__index++] = (byte)(((int)expectedImpedance) >> 16);
			__destination[__index++] = (byte)(((int)expectedImpedance) >> 8);
			__destination[__index++] = (byte)((int)expectedImpedance);
			// Each bool takes three zero bytes followed by 0 or 1, so true is written as 00 00 00
			// 01.
			__destination[__index++] = (byte)(0);
			__destination[__index++] = (byte)(0);
			__destination[__index++] = (byte)(0);
			__destination[__index++] = (byte)(mute == false ? 0 : 1);
			byte[] dlevelfloatBytes = BitConverter.GetBytes(level);
			__destination[__index++] = (byte)(dlevelfloatBytes[3]);
			__destination[__index++] = (byte)(dlevelfloatBytes[2]);
			__destination[__index++] = (byte)(dlevelfloatBytes[1]);
			__destination[__index++] = (byte)(dlevelfloatBytes[0]);
			byte[] dminLevelfloatBytes = BitConverter.GetBytes(minLevel);
			__destination[__index++] = (byte)(dminLevelfloatBytes[3]);
			__destination[__index++] = (byte)(dminLevelfloatBytes[2]);
			__destination[__index++] = (byte)(dminLevelfloatBytes[1]);
			__destination[__index++] = (byte)(dminLevelfloatBytes[0]);
			byte[] dmaxLevelfloatBytes = BitConverter.GetBytes(maxLevel);
			__destination[__index++] = (byte)(dmaxLevelfloatBytes[3]);
			__destination[__index++] = (byte)(dmaxLevelfloatBytes[2]);
			__destination[__index++] = (byte)(dmaxLevelfloatBytes[1]);
			__destination[__index++] = (byte)(dmaxLevelfloatBytes[0]);
			__destination[__index++] = (byte)(0);
			__destination[__index++] = (byte)(0);
			__destination[__index++] = (byte)(0);
			__destination[__index++] = (byte)(invert == false ? 0 : 1);
			byte[] dgainfloatBytes = BitConverter.GetBytes(gain);
			__destination[__index++] = (byte)(dgainfloatBytes[3]);
			__destination[__index++] = (byte)(dgainfloatBytes[2]);
			__destination[__index++] = (byte)(dgainfloatBytes[1]);
			__destination[__index++] = (byte)(dgainfloatBytes[0]);
			__destination[__index++] = (byte)(0);
			__destination[__index++] = (byte)(0);
			__destination[__index++] = (byte)(0);
			__destination[__index++] = (byte)(limiterEnable == false ? 0 : 1);
			byte[] dstandbyThresholdfloatBytes = BitConverter.GetBytes(standbyThreshold);
			__destination[__index++] = (byte)(dstandbyThresholdfloatBytes[3]);
			__destination[__index++] = (byte)(dstandbyThresholdfloatBytes[2]);
			__destination[__index++] = (byte)(dstandbyThresholdfloatBytes[1]);
			__destination[__index++] = (byte)(dstandbyThresholdfloatBytes[0]);
			// Shifting a uint and then casting to byte keeps only the low 8 bits of each shift,
			// which gives big-endian order.
			__destination[__index++] = (byte)(failoverInputChannel >> 24);
			__destination[__index++] = (byte)(failoverInputChannel >> 16);
			__destination[__index++] = (byte)(failoverInputChannel >> 8);
			__destination[__index++] = (byte)(failoverInputChannel);
			__destination[__index++] = (byte)(inputLevelHoldTime >> 24);
			__destination[__index++] = (byte)(inputLevelHoldTime >> 16);
			__destination[__index++] = (byte)(inputLevelHoldTime >> 8);
			__destination[__index++] = (byte)(inputLevelHoldTime);
			__destination[__index++] = (byte)(inputLevelHoldEnabled >> 24);
			__destination[__index++] = (byte)(inputLevelHoldEnabled >> 16);
			__destination[__index++] = (byte)(inputLevelHoldEnabled >> 8);
			__destination[__index++] = (byte)(inputLevelHoldEnabled);
			__destination[__index++] = (byte)(inputLevelIndefiniteHold >> 24);
			__destination[__index++] = (byte)(inputLevelIndefiniteHold >> 16);
			__destination[__index++] = (byte)(inputLevelIndefiniteHold >> 8);
			__destination[__index++] = (byte)(inputLevelIndefiniteHold);
			__destination[__index++] = (byte)(0);
			__destination[__index++] = (byte)(0);
			__destination[__index++] = (byte)(0);
			__destination[__index++] = (byte)(lowImpedanceMonitoringEnable == false ? 0 : 1);
		}
		/// <summary>
		/// The enum is written as its name. A value with no named member gives its number as a
		/// string instead.
		/// </summary>
		public JsonNode ToJson()
		{
			JsonObject jsonObject = new JsonObject(){
						{ "expectedImpedance", expectedImpedance.ToString()},
						{ "mute", mute},
						{ "level", level},
						{ "minLevel", minLevel},
						{ "maxLevel", maxLevel},
						{ "invert", invert},
						{ "gain", gain},
						{ "limiterEnable", limiterEnable},
						{ "standbyThreshold", standbyThreshold},
						{ "failoverInputChannel", failoverInputChannel},
						{ "inputLevelHoldTime", inputLevelHoldTime},
						{ "inputLevelHoldEnabled", inputLevelHoldEnabled},
						{ "inputLevelIndefiniteHold", inputLevelIndefiniteHold},
						{ "lowImpedanceMonitoringEnable", lowImpedanceMonitoringEnable}
			};
			return jsonObject;
		}
		public void FromJson(JsonNode jvalue)
		{
			// Enum.Parse accepts a member name or a numeric string, so both forms that ToJson can
			// write read back correctly. It is case-sensitive.
			this.expectedImpedance = (Welvitec.CmdPipe.BOA2.AmpInterface.expectedImpedanceValue)System.Enum.Parse(typeof(Welvitec.CmdPipe.BOA2.AmpInterface.expectedImpedanceValue), jvalue["expectedImpedance"].ToString());
			this.mute = (bool)jvalue["mute"];
			this.level = (float)jvalue["level"];
			this.minLevel = (float)jvalue["minLevel"];
			this.maxLevel = (float)jvalue["maxLevel"];
			this.invert = (bool)jvalue["invert"];
			this.gain = (float)jvalue["gain"];
			this.limiterEnable = (bool)jvalue["limiterEnable"];
			this.standbyThreshold = (float)jvalue["standbyThreshold"];
			this.failoverInputChannel = (uint)jvalue["failoverInputChannel"];
			this.inputLevelHoldTime = (uint)jvalue["inputLevelHoldTime"];
			this.inputLevelHoldEnabled = (uint)jvalue["inputLevelHoldEnabled"];
			this.inputLevelIndefiniteHold = (uint)jvalue["inputLevelIndefiniteHold"];
			this.lowImpedanceMonitoringEnable = (bool)jvalue["lowImpedanceMonitoringEnable"];
		}
		/// <summary>
		/// A null argument gives false, and another type throws on the cast. All 14 fields are
		/// compared in declaration order, and the method returns at the first difference.
		/// </summary>
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if(__otherObj == null)
			{
				return false;
			}
			AmplifiedChannelAttrs __otherMarshalingStruct = (AmplifiedChannelAttrs)__otherObj;
			if( this.expectedImpedance != __otherMarshalingStruct.expectedImpedance)
			{
				return false;
			}
			if( this.mute != __otherMarshalingStruct.mute)
			{
				return false;
			}
			if( this.level != __otherMarshalingStruct.level)
			{
				return false;
			}
			if( this.minLevel != __otherMarshalingStruct.minLevel)
			{
				return false;
			}
			if( this.maxLevel != __otherMarshalingStruct.maxLevel)
			{
				return false;
			}
			if( this.invert != __otherMarshalingStruct.invert)
			{
				return false;
			}
			if( this.gain != __otherMarshalingStruct.gain)
			{
				return false;
			}
			if( this.limiterEnable != __otherMarshalingStruct.limiterEnable)
			{
				return false;
			}
			if( this.standbyThreshold != __otherMarshalingStruct.standbyThreshold)
			{
				return false;
			}
			if( this.failoverInputChannel != __otherMarshalingStruct.failoverInputChannel)
			{
				return false;
			}
			if( this.inputLevelHoldTime != __otherMarshalingStruct.inputLevelHoldTime)
			{
				return false;
			}
			if( this.inputLevelHoldEnabled != __otherMarshalingStruct.inputLevelHoldEnabled)
			{
				return false;
			}
			if( this.inputLevelIndefiniteHold != __otherMarshalingStruct.inputLevelIndefiniteHold)
			{
				return false;
			}
			if( this.lowImpedanceMonitoringEnable != __otherMarshalingStruct.lowImpedanceMonitoringEnable)
			{
				return false;
			}
			return true;
		}
	}
}
