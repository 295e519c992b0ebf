/*
 * Packs seven float settings and two on/off switches into a 40-byte big-endian wire record, reads
 * them back, converts them to and from JSON and compares two instances field by field. The record
 * is a 4-byte length header, then the seven floats as 4-byte single-precision values, then the two
 * switches as 4-byte integers holding 0 or 1, all in declaration order. Unpacking honours the
 * header's length and accepts records that stop after any whole field. It then moves the caller's
 * index to the record end, or back to the start on failure.
 */
namespace Welvitec.CmdPipe.BOA2.AecCommon {
	using System;
	using System.Text;
	using Welvitec.UtilityFuncs;
	using Welvitec.CmdPipe.BOA2.AecCommon;

	public sealed class AGCConfig : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		/// <summary>
		/// Field order here matches the wire and JSON order; on the wire the seven floats come
		/// before the two switches.
		/// </summary>
		private float targetLevel;
		private float maxGain;
		private float maxAttenuation;
		private float maxGainAdjRate;
		private float minThreshold;
		private float minSnr;
		private float holdTime;
		private bool limiterEnable;
		private bool speechMode;

		//------------------------------------------------------------------/
		//
		//	Default contructor
		//
		//------------------------------------------------------------------/
		public AGCConfig()
		{
			// All settings start at zero or false; 0f is four zero bytes, so a fresh object packs
			// to the header followed by 36 zero bytes.
			targetLevel = 0f;
			maxGain = 0f;
			maxAttenuation = 0f;
			maxGainAdjRate = 0f;
			minThreshold = 0f;
			minSnr = 0f;
			holdTime = 0f;
			limiterEnable = false;
			speechMode = false;
		}

		//------------------------------------------------------------------/
		//
		//	Public non-static methods
		//
		//------------------------------------------------------------------/
		public float TargetLevel { get { return targetLevel; } set { targetLevel = value; } }
		public float MaxGain { get { return maxGain; } set { maxGain = value; } }
		public float MaxAttenuation { get { return maxAttenuation; } set { maxAttenuation = value; } }
		public float MaxGainAdjRate { get { return maxGainAdjRate; } set { maxGainAdjRate = value; } }
		public float MinThreshold { get { return minThreshold; } set { minThreshold = value; } }
		public float MinSnr { get { return minSnr; } set { minSnr = value; } }
		public float HoldTime { get { return holdTime; } set { holdTime = value; } }
		public bool LimiterEnable { get { return limiterEnable; } set { limiterEnable = value; } }
		public bool SpeechMode { get { return speechMode; } set { speechMode = value; } }

		/// <summary>
		/// Header plus seven floats plus two switches: 4 + 7 × 4 + 2 × 4 = 40.
		/// </summary>
		public int WireByteSize { get { return 40; } }
		public bool SizeIsConstant { get { return true; } }

		//------------------------------------------------------------------/
		//
		//	IBAWireStructMarshalingClass Methods
		//
		//------------------------------------------------------------------/

		public Type ValueType() { return typeof(Welvitec.CmdPipe.BOA2.AecCommon.AGCConfig); }
		/// <summary>
		/// The instance itself is handed out, not a copy, so edits through it change this object.
		/// </summary>
		public object AsValue() { return this; }

		/// <summary>
		/// Unpacks the array as a single record from offset 0; the advanced index is not passed
		/// back.
		/// </summary>
		public bool UnpackWireBytes(byte [] __wireBytes) 
		{
			int __index = 0;
			return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
		}

		/// <summary>
		/// Returns true only when the header is valid and the record ends on a field boundary. The
		/// index then sits just past the record; otherwise it is restored.
		/// </summary>
		public bool UnpackWireBytes(byte [] __wireBytes, ref int __index, int __indexLimit)
		{
			int __start = __index;
			int __structSize = 0;
			// Without room for the 4-byte header inside the limit, nothing is read and the call
			// fails.
			bool __good = (__index + sizeof(int)) <= __indexLimit;
			if (__good) {
				__structSize = 
				  ((__wireBytes[__index + 0]<<24) |
				  (__wireBytes[__index + 1]<<16) |
				  (__wireBytes[__index + 2]<<8) |
				  (__wireBytes[__index + 3]));
				__index += sizeof(int);

				// Rejects a length too short to hold any field (4 or less, including negative
				// values when the top header bit is set) or one that would reach past
				// __indexLimit.
				if ((__structSize <= sizeof(int)) || (__start + __structSize) > __indexLimit) {
					__good = false;
				} else  {
					// Narrows the limit to this record, so reads stop at its end even when the
					// buffer holds more data.
					__indexLimit = __start + __structSize;

					// Running out of room counts as success only at an exact field boundary. A
					// length of 32 fills the seven floats and returns true, leaving limiterEnable
					// and speechMode as they were; a length of 34 fails.
					if ((__index + sizeof(float)) > __indexLimit) {
						__good = (__index == __indexLimit);
					} else  {
						// The four wire bytes are copied in reverse into a scratch buffer before
						// BitConverter reads them in host order. On a little-endian host, wire
						// bytes 3F 80 00 00 become 00 00 80 3F and decode to 1.0.
						byte [] __convBytes = new byte[sizeof(float)];
						__convBytes[0] = __wireBytes[__index + 3];
						__convBytes[1] = __wireBytes[__index + 2];
						__convBytes[2] = __wireBytes[__index + 1];
						__convBytes[3] = __wireBytes[__index];

						targetLevel = BitConverter.ToSingle(__convBytes, 0);
						__index += sizeof(float);

						if ((__index + sizeof(float)) > __indexLimit) {
							__good = (__index == __indexLimit);
						} else  {
							__convBytes = new byte[sizeof(float)];
							__convBytes[0] = __wireBytes[__index + 3];
							__convBytes[1] = __wireBytes[__index + 2];
							__convBytes[2] = __wireBytes[__index + 1];
							__convBytes[3] = __wireBytes[__index];

							maxGain = BitConverter.ToSingle(__convBytes, 0);
							__index += sizeof(float);

							if ((__index + sizeof(float)) > __indexLimit) {
								__good = (__index == __indexLimit);
							} else  {
								__convBytes = new byte[sizeof(float)];
								__convBytes[0] = __wireBytes[__index + 3];
								__convBytes[1] = __wireBytes[__index + 2];
								__convBytes[2] = __wireBytes[__index + 1];
								__convBytes[3] = __wireBytes[__index];

								maxAttenuation = BitConverter.ToSingle(__convBytes, 0);
								__index += sizeof(float);

								if ((__index + sizeof(float)) > __indexLimit) {
									__good = (__index == __indexLimit);
								} else  {
									__convBytes = new byte[sizeof(float)];
									__convBytes[0] = __wireBytes[__index + 3];
									__convBytes[1] = __wireBytes[__index + 2];
									__convBytes[2] = __wireBytes[__index + 1];
									__convBytes[3] = __wireBytes[__index];

									maxGainAdjRate = BitConverter.ToSingle(__convBytes, 0);
									__index += sizeof(float);

									if ((__index + sizeof(float)) > __indexLimit) {
										__good = (__index == __indexLimit);
									} else  {
										__convBytes = new byte[sizeof(float)];
										__convBytes[0] = __wireBytes[__index + 3];
										__convBytes[1] = __wireBytes[__index + 2];
										__convBytes[2] = __wireBytes[__index + 1];
										__convBytes[3] = __wireBytes[__index];

										minThreshold = BitConverter.ToSingle(__convBytes, 0);
										__index += sizeof(float);

										if ((__index + sizeof(float)) > __indexLimit) {
											__good = (__index == __indexLimit);
										} else  {
											__convBytes = new byte[sizeof(float)];
											__convBytes[0] = __wireBytes[__index + 3];
											__convBytes[1] = __wireBytes[__index + 2];
											__convBytes[2] = __wireBytes[__index + 1];
											__convBytes[3] = __wireBytes[__index];

											minSnr = BitConverter.ToSingle(__convBytes, 0);
											__index += sizeof(float);

											if ((__index + sizeof(float)) > __indexLimit) {
												__good = (__index == __indexLimit);
											} else  {
												__convBytes = new byte[sizeof(float)];
												__convBytes[0] = __wireBytes[__index + 3];
												__convBytes[1] = __wireBytes[__index + 2];
												__convBytes[2] = __wireBytes[__index + 1];
												__convBytes[3] = __wireBytes[__index];

												holdTime = BitConverter.ToSingle(__convBytes, 0);
												__index += sizeof(float);

												// The switches follow the floats, and each uses the
												// same 4-byte slot test as the floats above.
												if ((__index + sizeof(int)) > __indexLimit) {
													__good = (__index == __indexLimit);
												} else  {
													// Any nonzero byte in the slot reads as true, not
													// just a 1 in the last byte.
													limiterEnable = ((__wireBytes[__index] != 0) || (__wireBytes[__index + 1] != 0) || (__wireBytes[__index + 2] != 0) || (__wireBytes[__index + 3] != 0));

													__index += sizeof(int);

													if ((__index + sizeof(int)) > __indexLimit) {
														__good = (__index == __indexLimit);
													} else  {
														// Last field; bytes past it in a record longer than
														// 40 are skipped by the index move after the
														// nesting.
														speechMode = ((__wireBytes[__index] != 0) || (__wireBytes[__index + 1] != 0) || (__wireBytes[__index + 2] != 0) || (__wireBytes[__index + 3] != 0));

														__index += sizeof(int);

													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}

			// Success jumps to the end given by the header, skipping unknown trailing bytes.
			// Failure restores the index, but fields decoded before the failure keep their new
			// values.
			if (__good) __index = __start + __structSize;
			else __index = __start;

			return __good;
		}

		/// <summary>
		/// Allocates exactly WireByteSize bytes and packs from offset 0.
		/// </summary>
		public byte [] PackWireBytes()
		{
			int __structSize = WireByteSize;
			byte [] __destination = new byte[__structSize];
			int __index = 0;

			PackWireBytes(__destination, ref __index, __structSize);

			return __destination;
		}

		/// <summary>
		/// Packs into the caller's buffer at __index and leaves it 40 bytes further on; with fewer
		/// than 40 free bytes, an array write throws partway through.
		/// </summary>
		public void PackWireBytes(byte [] __destination, ref int __index)
		{
			PackWireBytes(__destination, ref __index, WireByteSize);
		}

		private void PackWireBytes(byte [] __destination, ref int __index, int __structSize)
		{
			// The length header comes first, most-significant byte first, matching the read in
			// UnpackWireBytes.
			__destination[__index++] = (byte) (__structSize >> 24);
			__destination[__index++] = (byte) (__structSize >> 16);
			__destination[__index++] = (byte) (__structSize >> 8);
			__destination[__index++] = (byte) (__structSize);

			// GetBytes returns the float in host order, and the bytes are written in reverse. On a
			// little-endian host this puts the most-significant byte first, so 1.0 is written as
			// 3F 80 00 00.
			byte [] __convBytes = BitConverter.GetBytes(targetLevel);
			__destination[__index++] = __convBytes[3];
			__destination[__index++] = __convBytes[2];
			__destination[__index++] = __convBytes[1];
			__destination[__index++] = __convBytes[0];
			__convBytes = BitConverter.GetBytes(maxGain);
			__destination[__index++] = __convBytes[3];
			__destination[__index++] = __convBytes[2];
			__destination[__index++] = __convBytes[1];
			__destination[__index++] = __convBytes[0];
			__convBytes = BitConverter.GetBytes(maxAttenuation);
			__destination[__index++] = __convBytes[3];
			__destination[__index++] = __convBytes[2];
			__destination[__index++] = __convBytes[1];
			__destination[__index++] = __convBytes[0];
			__convBytes = BitConverter.GetBytes(maxGainAdjRate);
			__destination[__index++] = __convBytes[3];
			__destination[__index++] = __convBytes[2];
			__destination[__index++] = __convBytes[1];
			__destination[__index++] = __convBytes[0];
			__convBytes = BitConverter.GetBytes(minThreshold);
			__destination[__index++] = __convBytes[3];
			__destination[__index++] = __convBytes[2];
			__destination[__index++] = __convBytes[1];
			__destination[__index++] = __convBytes[0];
			__convBytes = BitConverter.GetBytes(minSnr);
			__destination[__index++] = __convBytes[3];
			__destination[__index++] = __convBytes[2];
			__destination[__index++] = __convBytes[1];
			__destination[__index++] = __convBytes[0];
			__convBytes = BitConverter.GetBytes(holdTime);
			__destination[__index++] = __convBytes[3];
			__destination[__index++] = __convBytes[2];
			__destination[__index++] = __convBytes[1];
			__destination[__index++] = __convBytes[0];
			// Each switch is a 4-byte big-endian integer made of three zero bytes and then 1 or 0.
			__destination[__index++] = (byte)(0 >> 24);
			__destination[__index++] = (byte)(0 >> 16);
			__destination[__index++] = (byte)(0 >> 8);
			__destination[__index++] = (byte)(limiterEnable ? 1 : 0);

			__destination[__index++] = (byte)(0 >> 24);
			__destination[__index++] = (byte)(0 >> 16);
			__destination[__index++] = (byte)(0 >> 8);

			__destination[__index++] = (byte)(speechMode ? 1 : 0);

		}

		//------------------------------------------------------------------/
		//
		//	IBAJsonClass Methods
		//
		//------------------------------------------------------------------/

		public System.Text.Json.Nodes.JsonNode ToJson()
		{
			// Produces a JSON object keyed by the field names, with a number for each float and a
			// boolean for each switch.
			return new System.Text.Json.Nodes.JsonObject { { "targetLevel", (System.Text.Json.Nodes.JsonNode)targetLevel }, { "maxGain", (System.Text.Json.Nodes.JsonNode)maxGain }, { "maxAttenuation", (System.Text.Json.Nodes.JsonNode)maxAttenuation }, { "maxGainAdjRate", (System.Text.Json.Nodes.JsonNode)maxGainAdjRate }, { "minThreshold", (System.Text.Json.Nodes.JsonNode)minThreshold }, { "minSnr", (System.Text.Json.Nodes.JsonNode)minSnr }, { "holdTime", (System.Text.Json.Nodes.JsonNode)holdTime }, { "limiterEnable", (System.Text.Json.Nodes.JsonNode)limiterEnable }, { "speechMode", (System.Text.Json.Nodes.JsonNode)speechMode }  }; }
		/// <summary>
		/// Each key is read back through the node's float or bool conversion, so a missing key
		/// makes the conversion fail. Fields assigned before the failing key keep their new values.
		/// </summary>
		public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
		{
			targetLevel = (float)(float)(((System.Text.Json.Nodes.JsonNode)(jvalue))["targetLevel"]);
			maxGain = (float)(float)(((System.Text.Json.Nodes.JsonNode)(jvalue))["maxGain"]);
			maxAttenuation = (float)(float)(((System.Text.Json.Nodes.JsonNode)(jvalue))["maxAttenuation"]);
			maxGainAdjRate = (float)(float)(((System.Text.Json.Nodes.JsonNode)(jvalue))["maxGainAdjRate"]);
			minThreshold = (float)(float)(((System.Text.Json.Nodes.JsonNode)(jvalue))["minThreshold"]);
			minSnr = (float)(float)(((System.Text.Json.Nodes.JsonNode)(jvalue))["minSnr"]);
			holdTime = (float)(float)(((System.Text.Json.Nodes.JsonNode)(jvalue))["holdTime"]);
			limiterEnable = (bool)((System.Text.Json.Nodes.JsonNode)(jvalue))["limiterEnable"];
			speechMode = (bool)((System.Text.Json.Nodes.JsonNode)(jvalue))["speechMode"];
		}

		/// <summary>
		/// Null gives false, and an object of another class makes the cast throw.
		/// </summary>
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if (__otherObj == null) return false;

			Welvitec.CmdPipe.BOA2.AecCommon.AGCConfig __castObj = (Welvitec.CmdPipe.BOA2.AecCommon.AGCConfig)__otherObj;

			// Floats are compared with !=, so a NaN on either side makes the objects unequal, even
			// against itself, while 0.0 and -0.0 count as equal.
			if (targetLevel != __castObj.targetLevel)
				return false;

			if (maxGain != __castObj.maxGain)
				return false;

			if (maxAttenuation != __castObj.maxAttenuation)
				return false;

			if (maxGainAdjRate != __castObj.maxGainAdjRate)
				return false;

			if (minThreshold != __castObj.minThreshold)
				return false;

			if (minSnr != __castObj.minSnr)
				return false;

			if (holdTime != __castObj.holdTime)
				return false;

			if (limiterEnable != __castObj.limiterEnable)
				return false;

			if (speechMode != __castObj.speechMode)
				return false;

			return true;
		}
	}
}
