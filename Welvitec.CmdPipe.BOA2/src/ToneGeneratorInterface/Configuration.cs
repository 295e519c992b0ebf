/*
 * Holds level, mute, frequency, sweep, interval and level-range settings and converts them to and
 * from a fixed 52-byte big-endian wire struct and JSON. The wire struct is a 4-byte length that
 * counts itself, the header, then ten 4-byte fields in declaration order. Unpacking takes the
 * length from the data, so a shorter struct that ends on a field boundary is accepted and leaves
 * later fields as they were. Equality covers the header and every field, while JSON leaves the
 * header out.
 */
using System;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.BlockInterface;

namespace Welvitec.CmdPipe.BOA2.ToneGeneratorInterface
{
	public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		private readonly ConfigHeader hdr;
		private float level;
		private bool mute;
		private float frequency;
		private bool sweepEnable;
		private float sweepFrequencyStart;
		private float sweepFrequencyStop;
		/// <summary>
		/// Sent as a big-endian unsigned 32-bit value.
		/// </summary>
		private uint timeInterval;
		private FrequencyIntervalType frequencyInterval;
		private float minLevel;
		private float maxLevel;

		public Configuration()
		{
			this.hdr = new ConfigHeader();
			// These defaults remain for any field a shorter wire struct omits, since
			// __UnpackFields stops at the struct end without resetting fields.
			this.level = 0F;
			this.mute = false;
			this.frequency = 0F;
			this.sweepEnable = false;
			this.sweepFrequencyStart = 0F;
			this.sweepFrequencyStop = 0F;
			this.timeInterval = 0U;
			this.frequencyInterval = FrequencyIntervalType.INVALID_FREQUENCYINTERVALTYPE;
			// The level range starts at -100 through 36 rather than zero.
			this.minLevel = -100F;
			this.maxLevel = 36F;
		}
		public ConfigHeader Hdr {
			get { return this.hdr; }
		}

		public float Level {
			get { return this.level; }
			set { this.level = value; }
		}

		public bool Mute {
			get { return this.mute; }
			set { this.mute = value; }
		}

		public float Frequency {
			get { return this.frequency; }
			set { this.frequency = value; }
		}

		public bool SweepEnable {
			get { return this.sweepEnable; }
			set { this.sweepEnable = value; }
		}

		public float SweepFrequencyStart {
			get { return this.sweepFrequencyStart; }
			set { this.sweepFrequencyStart = value; }
		}

		public float SweepFrequencyStop {
			get { return this.sweepFrequencyStop; }
			set { this.sweepFrequencyStop = value; }
		}

		public uint TimeInterval {
			get { return this.timeInterval; }
			set { this.timeInterval = value; }
		}

		public FrequencyIntervalType FrequencyInterval {
			get { return this.frequencyInterval; }
			set { this.frequencyInterval = value; }
		}

		public float MinLevel {
			get { return this.minLevel; }
			set { this.minLevel = value; }
		}

		public float MaxLevel {
			get { return this.maxLevel; }
			set { this.maxLevel = value; }
		}
		public int WireByteSize {
			// The 4-byte prefix plus ten 4-byte fields make 44, leaving 8 bytes for the header;
			// the packed buffer has this size and the prefix carries it.
			get { return 52; }
		}

		public bool SizeIsConstant {
			get { return true; }
		}

		public Type ValueType()
		{
			return typeof(Configuration);
		}

		public object AsValue()
		{
			return this;
		}

		/// <summary>
		/// Decodes from the start of the array with the whole array as the limit.
		/// </summary>
		public bool UnpackWireBytes(byte[] __wireBytes)
		{
			int __index = 0;
			return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
		}

		public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			int __currentIndex = __index;
			int __structSize = 0;
				// The length prefix needs 4 bytes; shorter input fails with __index unchanged.
				bool __ok = (__currentIndex + 4) <= __indexLimit;
			if (__ok) {
				__structSize = (__wireBytes[__currentIndex++] << 24) |
						(__wireBytes[__currentIndex++] << 16) |
						(__wireBytes[__currentIndex++] << 8) |
						(__wireBytes[__currentIndex++] << 0);
				// Rejects lengths of 4 or less, negative ones from a set top bit, or ones past the
				// limit, then clips the limit to the struct end.
				if ((__structSize > 4) && ((__index + __structSize) <= __indexLimit)) {
					__indexLimit = __index + __structSize;
				} else {
					__ok = false;
				}
			}
			if (__ok) {
				__ok = this.__UnpackFields(__wireBytes, ref __currentIndex, __indexLimit);
			}
			if (__ok) {
				// Advances by the declared length, so bytes left unread inside the struct are
				// skipped; on failure __index stays put.
				__index = __index + __structSize;
			}
			return __ok;
		}

		/// <summary>
		/// Reads fields in wire order and returns true as soon as the clipped limit is reached
		/// exactly at a field boundary; a field cut off partway returns false. Example: with 6
		/// bytes after the header, level takes 4, then 2 remain, the next check fails and false is
		/// returned. Fields read before a failure keep their new values.
		/// </summary>
		private bool __UnpackFields(byte[] __wireBytes, ref int __currentIndex, int __indexLimit)
		{
				// A struct carrying only the length prefix decodes to success without touching any
				// field.
				if (__currentIndex == __indexLimit) { 
					return true;
				}
				if (!hdr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) {
					return false;
				}
				if (__currentIndex == __indexLimit) { 
					return true;
				}
				// From here each field checks for a full 4 bytes; a limit reached exactly between
				// fields counts as success, a partial field as failure.
				if ((__currentIndex + 4) > __indexLimit) { 
					return __currentIndex == __indexLimit;
				}
				// Bytes are reversed before BitConverter so a big-endian wire float lands in host
				// order on little-endian machines; the index is moved afterwards because the array
				// indexing does not advance it.
				level =
					BitConverter.ToSingle(new byte[4]{
							__wireBytes[__currentIndex+3],
							__wireBytes[__currentIndex+2],
							__wireBytes[__currentIndex+1],
							__wireBytes[__currentIndex+0]
						}, 0);
				__currentIndex = __currentIndex + 4;
				if ((__currentIndex + 4) > __indexLimit) { 
					return __currentIndex == __indexLimit;
				}
				// Any nonzero byte among the four makes the flag true; packing writes three zeros
				// then 0 or 1.
				mute =
					(__wireBytes[__currentIndex++] != 0) |
						(__wireBytes[__currentIndex++] != 0) |
						(__wireBytes[__currentIndex++] != 0) |
						(__wireBytes[__currentIndex++] != 0);
				if ((__currentIndex + 4) > __indexLimit) { 
					return __currentIndex == __indexLimit;
				}
				frequency =
					BitConverter.ToSingle(new byte[4]{
							__wireBytes[__currentIndex+3],
							__wireBytes[__currentIndex+2],
							__wireBytes[__currentIndex+1],
							__wireBytes[__currentIndex+0]
						}, 0);
				__currentIndex = __currentIndex + 4;
				if ((__currentIndex + 4) > __indexLimit) { 
					return __currentIndex == __indexLimit;
				}
				sweepEnable =
					(__wireBytes[__currentIndex++] != 0) |
						(__wireBytes[__currentIndex++] != 0) |
						(__wireBytes[__currentIndex++] != 0) |
						(__wireBytes[__currentIndex++] != 0);
				if ((__currentIndex + 4) > __indexLimit) { 
					return __currentIndex == __indexLimit;
				}
				sweepFrequencyStart =
					BitConverter.ToSingle(new byte[4]{
							__wireBytes[__currentIndex+3],
							__wireBytes[__currentIndex+2],
							__wireBytes[__currentIndex+1],
							__wireBytes[__currentIndex+0]
						}, 0);
				__currentIndex = __currentIndex + 4;
				if ((__currentIndex + 4) > __indexLimit) { 
					return __currentIndex == __indexLimit;
				}
				sweepFrequencyStop =
					BitConverter.ToSingle(new byte[4]{
							__wireBytes[__currentIndex+3],
							__wireBytes[__currentIndex+2],
							__wireBytes[__currentIndex+1],
							__wireBytes[__currentIndex+0]
						}, 0);
				__currentIndex = __currentIndex + 4;
				if ((__currentIndex + 4) > __indexLimit) { 
					return __currentIndex == __indexLimit;
				}
				timeInterval =
					((uint)__wireBytes[__currentIndex++] << 24) |
						((uint)__wireBytes[__currentIndex++] << 16) |
						((uint)__wireBytes[__currentIndex++] << 8) |
						((uint)__wireBytes[__currentIndex++] << 0);
				if ((__currentIndex + 4) > __indexLimit) { 
					return __currentIndex == __indexLimit;
				}
				// The raw signed value is cast to the enum without checking that it names a
				// defined member.
				frequencyInterval = 
					(FrequencyIntervalType)(((__wireBytes[__currentIndex++] << 24) |
						(__wireBytes[__currentIndex++] << 16) |
						(__wireBytes[__currentIndex++] << 8) |
						(__wireBytes[__currentIndex++] << 0)));
				if ((__currentIndex + 4) > __indexLimit) { 
					return __currentIndex == __indexLimit;
				}
				minLevel =
					BitConverter.ToSingle(new byte[4]{
							__wireBytes[__currentIndex+3],
							__wireBytes[__currentIndex+2],
							__wireBytes[__currentIndex+1],
							__wireBytes[__currentIndex+0]
						}, 0);
				__currentIndex = __currentIndex + 4;
				if ((__currentIndex + 4) > __indexLimit) { 
					return __currentIndex == __indexLimit;
				}
				maxLevel =
					BitConverter.ToSingle(new byte[4]{
							__wireBytes[__currentIndex+3],
							__wireBytes[__currentIndex+2],
							__wireBytes[__currentIndex+1],
							__wireBytes[__currentIndex+0]
						}, 0);
				__currentIndex = __currentIndex + 4;
				// Bytes past maxLevel but inside the struct are not read here; the caller skips
				// them through the declared length.
				return true;
		}

		/// <summary>
		/// Allocates exactly WireByteSize bytes, so the packed buffer is always 52 long.
		/// </summary>
		public byte[] PackWireBytes()
		{
			int __structSize = this.WireByteSize;
			byte[] __wireBytes = new byte[__structSize];
			int __index = 0;
			this.PackWireBytes(__wireBytes, ref __index, __structSize);
			return __wireBytes;
		}

		public void PackWireBytes(byte[] __destination, ref int __index)
		{
			PackWireBytes(__destination, ref __index, this.WireByteSize);
		}

		/// <summary>
		/// Writes exactly WireByteSize bytes from __index, so the destination must have that much
		/// room; the layout mirrors __UnpackFields field for field.
		/// </summary>
		private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
		{
			__destination[__index++] = (byte)(__structSize >> 24);
			__destination[__index++] = (byte)(__structSize >> 16);
			__destination[__index++] = (byte)(__structSize >> 8);
			__destination[__index++] = (byte)(__structSize >> 0);
			hdr.PackWireBytes(__destination, ref __index);
			// GetBytes returns host order; taking indices 3 down to 0 writes the float big-endian
			// on little-endian hosts.
			byte[] __byteX_levelFloat = BitConverter.GetBytes(this.level);
			__destination[__index++] = __byteX_levelFloat[3];
			__destination[__index++] = __byteX_levelFloat[2];
			__destination[__index++] = __byteX_levelFloat[1];
			__destination[__index++] = __byteX_levelFloat[0];
			// A boolean fills a 4-byte slot with its value in the last byte.
			__destination[__index++] = 0;
			__destination[__index++] = 0;
			__destination[__index++] = 0;
			__destination[__index++] = (byte)(this.mute ? 1 : 0);
			byte[] __byteX_frequencyFloat = BitConverter.GetBytes(this.frequency);
			__destination[__index++] = __byteX_frequencyFloat[3];
			__destination[__index++] = __byteX_frequencyFloat[2];
			__destination[__index++] = __byteX_frequencyFloat[1];
			__destination[__index++] = __byteX_frequencyFloat[0];
			__destination[__index++] = 0;
			__destination[__index++] = 0;
			__destination[__index++] = 0;
			__destination[__index++] = (byte)(this.sweepEnable ? 1 : 0);
			byte[] __byteX_sweepFrequencyStartFloat = BitConverter.GetBytes(this.sweepFrequencyStart);
			__destination[__index++] = __byteX_sweepFrequencyStartFloat[3];
			__destination[__index++] = __byteX_sweepFrequencyStartFloat[2];
			__destination[__index++] = __byteX_sweepFrequencyStartFloat[1];
			__destination[__index++] = __byteX_sweepFrequencyStartFloat[0];
			byte[] __byteX_sweepFrequencyStopFloat = BitConverter.GetBytes(this.sweepFrequencyStop);
			__destination[__index++] = __byteX_sweepFrequencyStopFloat[3];
			__destination[__index++] = __byteX_sweepFrequencyStopFloat[2];
			__destination[__index++] = __byteX_sweepFrequencyStopFloat[1];
			__destination[__index++] = __byteX_sweepFrequencyStopFloat[0];
			__destination[__index++] = (byte)(this.timeInterval >> 24);
			__destination[__index++] = (byte)(this.timeInterval >> 16);
			__destination[__index++] = (byte)(this.timeInterval >> 8);
			__destination[__index++] = (byte)(this.timeInterval >> 0);
			// The enum goes out as its signed 32-bit value, most significant byte first.
			__destination[__index++] = (byte)(((int)this.frequencyInterval) >> 24);
			__destination[__index++] = (byte)(((int)this.frequencyInterval) >> 16);
			__destination[__index++] = (byte)(((int)this.frequencyInterval) >> 8);
			__destination[__index++] = (byte)(((int)this.frequencyInterval) >> 0);
			byte[] __byteX_minLevelFloat = BitConverter.GetBytes(this.minLevel);
			__destination[__index++] = __byteX_minLevelFloat[3];
			__destination[__index++] = __byteX_minLevelFloat[2];
			__destination[__index++] = __byteX_minLevelFloat[1];
			__destination[__index++] = __byteX_minLevelFloat[0];
			byte[] __byteX_maxLevelFloat = BitConverter.GetBytes(this.maxLevel);
			__destination[__index++] = __byteX_maxLevelFloat[3];
			__destination[__index++] = __byteX_maxLevelFloat[2];
			__destination[__index++] = __byteX_maxLevelFloat[1];
			__destination[__index++] = __byteX_maxLevelFloat[0];
		}

		/// <summary>
		/// The header is omitted and the enum is written by name.
		/// </summary>
		public JsonNode ToJson()
		{
			return new JsonObject {
				{"level", this.level},
				{"mute", this.mute},
				{"frequency", this.frequency},
				{"sweepEnable", this.sweepEnable},
				{"sweepFrequencyStart", this.sweepFrequencyStart},
				{"sweepFrequencyStop", this.sweepFrequencyStop},
				{"timeInterval", this.timeInterval},
				{"frequencyInterval", this.frequencyInterval.ToString()},
				{"minLevel", this.minLevel},
				{"maxLevel", this.maxLevel}
			};
		}

		public void FromJson(JsonNode jvalue)
		{
			// Every key must be present; the header keeps whatever it held.
			this.level = (float)jvalue["level"];
			this.mute = (bool)jvalue["mute"];
			this.frequency = (float)jvalue["frequency"];
			this.sweepEnable = (bool)jvalue["sweepEnable"];
			this.sweepFrequencyStart = (float)jvalue["sweepFrequencyStart"];
			this.sweepFrequencyStop = (float)jvalue["sweepFrequencyStop"];
			this.timeInterval = (uint)jvalue["timeInterval"];
			// Enum.Parse takes the name ToJson wrote and throws on a name the enum lacks.
			this.frequencyInterval = (FrequencyIntervalType)Enum.Parse(typeof(FrequencyIntervalType), jvalue["frequencyInterval"].ToString ());
			this.minLevel = (float)jvalue["minLevel"];
			this.maxLevel = (float)jvalue["maxLevel"];
		}
		/// <summary>
		/// A non-null argument of another type throws on the cast. Floats compare with !=, so a NaN
		/// field never equals itself while 0 equals -0.
		/// </summary>
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if (__otherObj == null) return false;
			Configuration __item2 = (Configuration)__otherObj;
			if(!this.hdr.ValueEquals(__item2.hdr)) {
				return false;
			}
			if(this.level != __item2.level) {
				return false;
			}
			if(this.mute != __item2.mute) {
				return false;
			}
			if(this.frequency != __item2.frequency) {
				return false;
			}
			if(this.sweepEnable != __item2.sweepEnable) {
				return false;
			}
			if(this.sweepFrequencyStart != __item2.sweepFrequencyStart) {
				return false;
			}
			if(this.sweepFrequencyStop != __item2.sweepFrequencyStop) {
				return false;
			}
			if(this.timeInterval != __item2.timeInterval) {
				return false;
			}
			if(this.frequencyInterval != __item2.frequencyInterval) {
				return false;
			}
			if(this.minLevel != __item2.minLevel) {
				return false;
			}
			if(this.maxLevel != __item2.maxLevel) {
				return false;
			}
			return true;
		}

	}
}
