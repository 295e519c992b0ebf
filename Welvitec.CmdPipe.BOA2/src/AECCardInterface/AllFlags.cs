/*
 * Packs nine on/off switches into a 40-byte big-endian wire record, reads them back, converts them
 * to and from JSON and compares two instances field by field. The record is a 4-byte length header
 * followed by one 4-byte integer per flag, in declaration order, and packing and unpacking must
 * keep that order in step. Unpacking reads the header, limits reading to the length it states, and
 * fills flags while whole 4-byte slots remain. It then moves the caller's index past the whole
 * record, or back to where it started on failure.
 */
namespace Welvitec.CmdPipe.BOA2.AECCardInterface {
	using System;
	using Welvitec.UtilityFuncs;
	using Welvitec.CmdPipe.BOA2.AECCardInterface;

	public sealed class AllFlags : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		/// <summary>
		/// Flags in wire and JSON order; each travels as a 4-byte big-endian integer that is 1 when
		/// set and 0 when clear.
		/// </summary>
		private bool aecBypass;
		private bool aecBypassAdaptiveFilter;
		private bool aecAdaptOff;
		private bool nlpOff;
		private bool nrdOff;
		private bool refLoopback;
		private bool testLoopback;
		private bool genSpkNse;
		private bool agcBypass;

		//------------------------------------------------------------------/
		//
		//	Default contructor
		//
		//------------------------------------------------------------------/
		public AllFlags()
		{
			// Every flag starts clear, so a fresh object packs to the length header followed by 36
			// zero bytes.
			aecBypass = false;
			aecBypassAdaptiveFilter = false;
			aecAdaptOff = false;
			nlpOff = false;
			nrdOff = false;
			refLoopback = false;
			testLoopback = false;
			genSpkNse = false;
			agcBypass = false;
		}

		//------------------------------------------------------------------/
		//
		//	Public non-static methods
		//
		//------------------------------------------------------------------/
		public bool AecBypass { get { return aecBypass; } set { aecBypass = value; } }
		public bool AecBypassAdaptiveFilter { get { return aecBypassAdaptiveFilter; } set { aecBypassAdaptiveFilter = value; } }
		public bool AecAdaptOff { get { return aecAdaptOff; } set { aecAdaptOff = value; } }
		public bool NlpOff { get { return nlpOff; } set { nlpOff = value; } }
		public bool NrdOff { get { return nrdOff; } set { nrdOff = value; } }
		public bool RefLoopback { get { return refLoopback; } set { refLoopback = value; } }
		public bool TestLoopback { get { return testLoopback; } set { testLoopback = value; } }
		public bool GenSpkNse { get { return genSpkNse; } set { genSpkNse = value; } }
		public bool AgcBypass { get { return agcBypass; } set { agcBypass = value; } }

		/// <summary>
		/// A 4-byte header plus nine 4-byte flag slots gives 4 + 9 × 4 = 40; both packing overloads
		/// write exactly this many bytes.
		/// </summary>
		public int WireByteSize { get { return 40; } }
		public bool SizeIsConstant { get { return true; } }

		//------------------------------------------------------------------/
		//
		//	IBAWireStructMarshalingClass Methods
		//
		//------------------------------------------------------------------/

		public Type ValueType() { return typeof(Welvitec.CmdPipe.BOA2.AECCardInterface.AllFlags); }
		/// <summary>
		/// Returns this same instance, so changes made through the returned object show up here.
		/// </summary>
		public object AsValue() { return this; }

		/// <summary>
		/// Treats the whole array as one record starting at offset 0; the advanced index is
		/// dropped, so the caller only learns success or failure.
		/// </summary>
		public bool UnpackWireBytes(byte [] __wireBytes) 
		{
			int __index = 0;
			return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
		}

		public bool UnpackWireBytes(byte [] __wireBytes, ref int __index, int __indexLimit)
		{
			// __start lets a failed unpack put the index back, and lets a good one jump to the
			// record end given by the header.
			int __start = __index;
			int __structSize = 0;
			// The 4-byte header must fit inside the limit; otherwise nothing is read and the index
			// stays where it was.
			bool __good = (__index + sizeof(int)) <= __indexLimit;
			if (__good) {
				// The header is the record length, most-significant byte first, counting the
				// header itself; a packed record starts 00 00 00 28, which is 40.
				__structSize = 
				  ((__wireBytes[__index + 0]<<24) |
				  (__wireBytes[__index + 1]<<16) |
				  (__wireBytes[__index + 2]<<8) |
				  (__wireBytes[__index + 3]));
				__index += sizeof(int);

				// A length of 4 or less, including a negative value when the top header bit is
				// set, leaves no room for a flag; a length reaching past __indexLimit would read
				// outside the caller's range. Both fail.
				if ((__structSize <= sizeof(int)) || (__start + __structSize) > __indexLimit) {
					__good = false;
				} else  {
					// From here the record's own length bounds every read, so a following record
					// in the same buffer is never consumed.
					__indexLimit = __start + __structSize;

					// With fewer than four bytes left, the record is accepted only if it ends
					// exactly here: a length of 8 fills only aecBypass and returns true, leaving
					// the other flags as they were, while a length of 6 returns false.
					if ((__index + sizeof(int)) > __indexLimit) {
						__good = (__index == __indexLimit);
					} else  {
						// A slot counts as set if any of its four bytes is nonzero, so 00 00 01 00
						// reads as true although packing only puts 0 or 1 in the last byte.
						aecBypass = ((__wireBytes[__index] != 0) || (__wireBytes[__index + 1] != 0) || (__wireBytes[__index + 2] != 0) || (__wireBytes[__index + 3] != 0));

						__index += sizeof(int);

						if ((__index + sizeof(int)) > __indexLimit) {
							__good = (__index == __indexLimit);
						} else  {
							aecBypassAdaptiveFilter = ((__wireBytes[__index] != 0) || (__wireBytes[__index + 1] != 0) || (__wireBytes[__index + 2] != 0) || (__wireBytes[__index + 3] != 0));

							__index += sizeof(int);

							if ((__index + sizeof(int)) > __indexLimit) {
								__good = (__index == __indexLimit);
							} else  {
								aecAdaptOff = ((__wireBytes[__index] != 0) || (__wireBytes[__index + 1] != 0) || (__wireBytes[__index + 2] != 0) || (__wireBytes[__index + 3] != 0));

								__index += sizeof(int);

								if ((__index + sizeof(int)) > __indexLimit) {
									__good = (__index == __indexLimit);
								} else  {
									nlpOff = ((__wireBytes[__index] != 0) || (__wireBytes[__index + 1] != 0) || (__wireBytes[__index + 2] != 0) || (__wireBytes[__index + 3] != 0));

									__index += sizeof(int);

									if ((__index + sizeof(int)) > __indexLimit) {
										__good = (__index == __indexLimit);
									} else  {
										nrdOff = ((__wireBytes[__index] != 0) || (__wireBytes[__index + 1] != 0) || (__wireBytes[__index + 2] != 0) || (__wireBytes[__index + 3] != 0));

										__index += sizeof(int);

										if ((__index + sizeof(int)) > __indexLimit) {
											__good = (__index == __indexLimit);
										} else  {
											refLoopback = ((__wireBytes[__index] != 0) || (__wireBytes[__index + 1] != 0) || (__wireBytes[__index + 2] != 0) || (__wireBytes[__index + 3] != 0));

											__index += sizeof(int);

											if ((__index + sizeof(int)) > __indexLimit) {
												__good = (__index == __indexLimit);
											} else  {
												testLoopback = ((__wireBytes[__index] != 0) || (__wireBytes[__index + 1] != 0) || (__wireBytes[__index + 2] != 0) || (__wireBytes[__index + 3] != 0));

												__index += sizeof(int);

												if ((__index + sizeof(int)) > __indexLimit) {
													__good = (__index == __indexLimit);
												} else  {
													genSpkNse = ((__wireBytes[__index] != 0) || (__wireBytes[__index + 1] != 0) || (__wireBytes[__index + 2] != 0) || (__wireBytes[__index + 3] != 0));

													__index += sizeof(int);

													if ((__index + sizeof(int)) > __indexLimit) {
														__good = (__index == __indexLimit);
													} else  {
														// Last flag; a record longer than 40 bytes still
														// succeeds, and the bytes after this slot are
														// skipped by the index move below.
														agcBypass = ((__wireBytes[__index] != 0) || (__wireBytes[__index + 1] != 0) || (__wireBytes[__index + 2] != 0) || (__wireBytes[__index + 3] != 0));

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

			// On success the index moves by the header's length, not by the bytes read, so unknown
			// trailing bytes are skipped. On failure it returns to __start, but flags decoded
			// before the failure keep their new values.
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
		/// Writes the record at __index and advances it by 40; the buffer needs 40 free bytes from
		/// __index, or an array write throws partway through.
		/// </summary>
		public void PackWireBytes(byte [] __destination, ref int __index)
		{
			PackWireBytes(__destination, ref __index, WireByteSize);
		}

		private void PackWireBytes(byte [] __destination, ref int __index, int __structSize)
		{
			// Length header first, most-significant byte first, as UnpackWireBytes reads it.
			__destination[__index++] = (byte) (__structSize >> 24);
			__destination[__index++] = (byte) (__structSize >> 16);
			__destination[__index++] = (byte) (__structSize >> 8);
			__destination[__index++] = (byte) (__structSize);

			// Each flag fills a 4-byte big-endian slot of three zero bytes and then 1 or 0; with
			// aecBypass set, bytes 4 to 7 are 00 00 00 01.
			__destination[__index++] = (byte)(0 >> 24);
			__destination[__index++] = (byte)(0 >> 16);
			__destination[__index++] = (byte)(0 >> 8);
			__destination[__index++] = (byte)(aecBypass ? 1 : 0);

			__destination[__index++] = (byte)(0 >> 24);
			__destination[__index++] = (byte)(0 >> 16);
			__destination[__index++] = (byte)(0 >> 8);
			__destination[__index++] = (byte)(aecBypassAdaptiveFilter ? 1 : 0);

			__destination[__index++] = (byte)(0 >> 24);
			__destination[__index++] = (byte)(0 >> 16);
			__destination[__index++] = (byte)(0 >> 8);
			__destination[__index++] = (byte)(aecAdaptOff ? 1 : 0);

			__destination[__index++] = (byte)(0 >> 24);
			__destination[__index++] = (byte)(0 >> 16);
			__destination[__index++] = (byte)(0 >> 8);
			__destination[__index++] = (byte)(nlpOff ? 1 : 0);

			__destination[__index++] = (byte)(0 >> 24);
			__destination[__index++] = (byte)(0 >> 16);
			__destination[__index++] = (byte)(0 >> 8);
			__destination[__index++] = (byte)(nrdOff ? 1 : 0);

			__destination[__index++] = (byte)(0 >> 24);
			__destination[__index++] = (byte)(0 >> 16);
			__destination[__index++] = (byte)(0 >> 8);
			__destination[__index++] = (byte)(refLoopback ? 1 : 0);

			__destination[__index++] = (byte)(0 >> 24);
			__destination[__index++] = (byte)(0 >> 16);
			__destination[__index++] = (byte)(0 >> 8);
			__destination[__index++] = (byte)(testLoopback ? 1 : 0);

			__destination[__index++] = (byte)(0 >> 24);
			__destination[__index++] = (byte)(0 >> 16);
			__destination[__index++] = (byte)(0 >> 8);
			__destination[__index++] = (byte)(genSpkNse ? 1 : 0);

			__destination[__index++] = (byte)(0 >> 24);
			__destination[__index++] = (byte)(0 >> 16);
			__destination[__index++] = (byte)(0 >> 8);
			__destination[__index++] = (byte)(agcBypass ? 1 : 0);

		}

		//------------------------------------------------------------------/
		//
		//	IBAJsonClass Methods
		//
		//------------------------------------------------------------------/

		public System.Text.Json.Nodes.JsonNode ToJson()
		{
			// Builds a JSON object keyed by the field names, each holding a JSON boolean.
			return new System.Text.Json.Nodes.JsonObject { { "aecBypass", (System.Text.Json.Nodes.JsonNode)aecBypass }, { "aecBypassAdaptiveFilter", (System.Text.Json.Nodes.JsonNode)aecBypassAdaptiveFilter }, { "aecAdaptOff", (System.Text.Json.Nodes.JsonNode)aecAdaptOff }, { "nlpOff", (System.Text.Json.Nodes.JsonNode)nlpOff }, { "nrdOff", (System.Text.Json.Nodes.JsonNode)nrdOff }, { "refLoopback", (System.Text.Json.Nodes.JsonNode)refLoopback }, { "testLoopback", (System.Text.Json.Nodes.JsonNode)testLoopback }, { "genSpkNse", (System.Text.Json.Nodes.JsonNode)genSpkNse }, { "agcBypass", (System.Text.Json.Nodes.JsonNode)agcBypass }  }; }
		/// <summary>
		/// Each of the nine keys must be present with a boolean value for its cast to succeed.
		/// Fields are assigned in order, so a failure on a later key leaves the earlier fields
		/// already changed.
		/// </summary>
		public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
		{
			aecBypass = (bool)((System.Text.Json.Nodes.JsonNode)(jvalue))["aecBypass"];
			aecBypassAdaptiveFilter = (bool)((System.Text.Json.Nodes.JsonNode)(jvalue))["aecBypassAdaptiveFilter"];
			aecAdaptOff = (bool)((System.Text.Json.Nodes.JsonNode)(jvalue))["aecAdaptOff"];
			nlpOff = (bool)((System.Text.Json.Nodes.JsonNode)(jvalue))["nlpOff"];
			nrdOff = (bool)((System.Text.Json.Nodes.JsonNode)(jvalue))["nrdOff"];
			refLoopback = (bool)((System.Text.Json.Nodes.JsonNode)(jvalue))["refLoopback"];
			testLoopback = (bool)((System.Text.Json.Nodes.JsonNode)(jvalue))["testLoopback"];
			genSpkNse = (bool)((System.Text.Json.Nodes.JsonNode)(jvalue))["genSpkNse"];
			agcBypass = (bool)((System.Text.Json.Nodes.JsonNode)(jvalue))["agcBypass"];
		}

		/// <summary>
		/// Null gives false, and an object of another class makes the cast throw rather than return
		/// false.
		/// </summary>
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if (__otherObj == null) return false;

			Welvitec.CmdPipe.BOA2.AECCardInterface.AllFlags __castObj = (Welvitec.CmdPipe.BOA2.AECCardInterface.AllFlags)__otherObj;

			if (aecBypass != __castObj.aecBypass)
				return false;

			if (aecBypassAdaptiveFilter != __castObj.aecBypassAdaptiveFilter)
				return false;

			if (aecAdaptOff != __castObj.aecAdaptOff)
				return false;

			if (nlpOff != __castObj.nlpOff)
				return false;

			if (nrdOff != __castObj.nrdOff)
				return false;

			if (refLoopback != __castObj.refLoopback)
				return false;

			if (testLoopback != __castObj.testLoopback)
				return false;

			if (genSpkNse != __castObj.genSpkNse)
				return false;

			if (agcBypass != __castObj.agcBypass)
				return false;

			return true;
		}
	}
}
