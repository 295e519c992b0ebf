/*
 * Converts two device records to and from a big-endian wire format and JSON, and compares them
 * member by member. On the wire, each record starts with a 4-byte size that counts itself,
 * followed by its members in declaration order. A bool takes 4 bytes, a list is a 4-byte count
 * followed by its elements, and a nested record carries its own header. PersistentData has a fixed
 * size and hands one nested member to SrpLeaveAllParams. PktBridgeData works out its size from its
 * lists and recurses through numbered helpers, one per nesting depth. Unpacking accepts a record
 * that ends at a field boundary, and skips any bytes past the fields it knows.
 */
using Welvitec.BOA.ClientLib.DevicePipe;
using Welvitec.BOA.ClientLib.SharedTypes;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.AvbCardInterface
{
	/// <summary>
	/// Record of nine settings that is packed, unpacked, converted to JSON and compared. Every one
	/// of these methods walks the members in the same declaration order, so adding or moving a
	/// member means changing all of them together.
	/// </summary>
	public sealed class PersistentData : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		private bool avbAutoSrpMode;
		private uint avbPDelayThreshold;
		private byte avbPtpGrandmasterPriority1;
		private byte avbPtpGrandmasterPriority2;
		private int avbSrpJoinTimeout;
		private int avbSrpPeriodicTransTimeout;
		private int avbSrpTransmitInterval;
		/// <summary>
		/// Readonly and created in the constructor, so unpacking and FromJson fill this object in
		/// place rather than replacing it.
		/// </summary>
		private readonly Welvitec.CmdPipe.BOA2.SharedTypes.SrpLeaveAllParams avbSrpLeaveAllParameters;
		private int avbSrpLeaveTimeout;
	
		/// <summary>
		/// Starts every member at zero or false; these are the values left in members that a
		/// shortened wire record does not carry.
		/// </summary>
		public PersistentData()
		{
			avbAutoSrpMode = false;
			avbPDelayThreshold = 0;
			avbPtpGrandmasterPriority1 = 0;
			avbPtpGrandmasterPriority2 = 0;
			avbSrpJoinTimeout = 0;
			avbSrpPeriodicTransTimeout = 0;
			avbSrpTransmitInterval = 0;
			avbSrpLeaveAllParameters = new Welvitec.CmdPipe.BOA2.SharedTypes.SrpLeaveAllParams();
			avbSrpLeaveTimeout = 0;
		}

		public bool AvbAutoSrpMode
		{
			get {
				return avbAutoSrpMode;
			}
			set {
				avbAutoSrpMode = value;
			}
		}
		
		public uint AvbPDelayThreshold
		{
			get {
				return avbPDelayThreshold;
			}
			set {
				avbPDelayThreshold = value;
			}
		}
		
		public byte AvbPtpGrandmasterPriority1
		{
			get {
				return avbPtpGrandmasterPriority1;
			}
			set {
				avbPtpGrandmasterPriority1 = value;
			}
		}
		
		public byte AvbPtpGrandmasterPriority2
		{
			get {
				return avbPtpGrandmasterPriority2;
			}
			set {
				avbPtpGrandmasterPriority2 = value;
			}
		}
		
		public int AvbSrpJoinTimeout
		{
			get {
				return avbSrpJoinTimeout;
			}
			set {
				avbSrpJoinTimeout = value;
			}
		}
		
		public int AvbSrpPeriodicTransTimeout
		{
			get {
				return avbSrpPeriodicTransTimeout;
			}
			set {
				avbSrpPeriodicTransTimeout = value;
			}
		}
		
		public int AvbSrpTransmitInterval
		{
			get {
				return avbSrpTransmitInterval;
			}
			set {
				avbSrpTransmitInterval = value;
			}
		}
		
		/// <summary>
		/// No setter: callers change the nested parameters through the returned object.
		/// </summary>
		public Welvitec.CmdPipe.BOA2.SharedTypes.SrpLeaveAllParams AvbSrpLeaveAllParameters
		{
			get {
				return avbSrpLeaveAllParameters;
			}
		}
		
		public int AvbSrpLeaveTimeout
		{
			get {
				return avbSrpLeaveTimeout;
			}
			set {
				avbSrpLeaveTimeout = value;
			}
		}
	
		// -- IBAWireStructMarshalingClass interface: --
		public int WireByteSize 
		{
			// Fixed total that includes the header. The members this class writes itself take 30
			// bytes (4 header, 4 bool, 4 uint, two 1-byte priorities, four 4-byte ints), which
			// leaves 12 bytes of a PackWireBytes() buffer for the nested parameters.
			get { return 42; }
		}
		
		public bool SizeIsConstant
		{
			get { return true; }
		}
		
		// -- IBAObjectClass interface: --
		public Type ValueType()
		{
			return typeof(PersistentData);
		}
		
		public object AsValue()
		{
			return (object)this;
		}
		
		// -- Unmarshaling code: --
		public bool UnpackWireBytes( byte[] __wireBytes )
		{
			// Unpacks from the start of the buffer with the whole array length as the limit; the
			// final position is discarded.
			int __index = 0;
			return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
		}
		
		public bool UnpackWireBytes( byte[] __wireBytes, ref int __index, int __indexLimit )
		{
			// Works on a copy of the position, so the caller's __index changes only on success. It
			// then moves by the header's declared size rather than by the bytes consumed.
			int __currentIndex = __index;
			int __structSize = 0;	
			
			// Needs the 4-byte size header within the limit; otherwise it fails without touching
			// any member.
			bool __result = __currentIndex + 4 <= __indexLimit;
			
			if (__result)
			{
				// Read compound object size.
				__structSize =	((int)__wireBytes[__currentIndex]) << 24 |
								((int)__wireBytes[__currentIndex + 1]) << 16 |
								((int)__wireBytes[__currentIndex + 2]) << 8 |
								((int)__wireBytes[__currentIndex + 3]);
				__currentIndex += 4;	// move beyond compound obj size field.
				// The size counts its own header, so a record is accepted only if it has at least
				// one byte after the header and ends within the caller's limit. Example: at
				// __index 10 with limit 60, a size of 42 ends at 52 and passes; a size of 55 ends
				// at 65 and fails.
				if (// Min compound object size.
					__structSize <= 4 ||	
					// The compound object size is beyond the limit of the input buffer.
					__index + __structSize > __indexLimit)
				{
					__result = false;
				}
				else
				{
					// realign the pointer limit to the end of the current compound object. that way
					//  if processing of any member would go past the end, the unpack process fails.
					__indexLimit = __index + __structSize;
					
					// Unpack each of the structure members.
					// avbAutoSrpMode:
					if (__currentIndex + 4 > __indexLimit)
					{
						// Each scalar field follows this rule. If the record ends exactly before
						// the field, the unpack succeeds and this and all later members keep their
						// current values; if only part of the field's bytes remain, it fails.
						// Example: size 8 holds the header and avbAutoSrpMode, then 8 == 8 gives
						// true; size 5 gives 4 != 5 and fails.
						__result = __currentIndex == __indexLimit;
					}
					else
					{
						// The bool travels as a 4-byte big-endian integer; any nonzero value reads
						// as true, not only 1.
						avbAutoSrpMode = (((int)__wireBytes[__currentIndex]) << 24 | ((int)__wireBytes[__currentIndex + 1]) << 16 | ((int)__wireBytes[__currentIndex + 2]) << 8 | ((int)__wireBytes[__currentIndex + 3])) != 0;
						__currentIndex += 4;
						// avbPDelayThreshold:
						if (__currentIndex + 4 > __indexLimit)
						{
							__result = __currentIndex == __indexLimit;
						}
						else
						{
							// Built as a uint, so a top byte of 0x80 or more stays a large
							// positive value.
							avbPDelayThreshold = ((uint)__wireBytes[__currentIndex]) << 24 | ((uint)__wireBytes[__currentIndex + 1]) << 16 | ((uint)__wireBytes[__currentIndex + 2]) << 8 | ((uint)__wireBytes[__currentIndex + 3]);
							__currentIndex += 4;
							// avbPtpGrandmasterPriority1:
							if ( __currentIndex >= __indexLimit )
							{
								__result = __currentIndex == __indexLimit;
							}
							else
							{
								// The two priorities are single bytes, so their checks need only
								// one byte left rather than four.
								avbPtpGrandmasterPriority1 = __wireBytes[__currentIndex++];
								// avbPtpGrandmasterPriority2:
								if ( __currentIndex >= __indexLimit )
								{
									__result = __currentIndex == __indexLimit;
								}
								else
								{
									avbPtpGrandmasterPriority2 = __wireBytes[__currentIndex++];
									// avbSrpJoinTimeout:
									if (__currentIndex + 4 > __indexLimit)
									{
										__result = __currentIndex == __indexLimit;
									}
									else
									{
										// Built as an int, so a top byte of 0x80 or more gives a
										// negative value; the pack code writes the same
										// two's-complement bytes back.
										avbSrpJoinTimeout = ((int)__wireBytes[__currentIndex]) << 24 | ((int)__wireBytes[__currentIndex + 1]) << 16 | ((int)__wireBytes[__currentIndex + 2]) << 8 | ((int)__wireBytes[__currentIndex + 3]);
										__currentIndex += 4;
										// avbSrpPeriodicTransTimeout:
										if (__currentIndex + 4 > __indexLimit)
										{
											__result = __currentIndex == __indexLimit;
										}
										else
										{
											avbSrpPeriodicTransTimeout = ((int)__wireBytes[__currentIndex]) << 24 | ((int)__wireBytes[__currentIndex + 1]) << 16 | ((int)__wireBytes[__currentIndex + 2]) << 8 | ((int)__wireBytes[__currentIndex + 3]);
											__currentIndex += 4;
											// avbSrpTransmitInterval:
											if (__currentIndex + 4 > __indexLimit)
											{
												__result = __currentIndex == __indexLimit;
											}
											else
											{
												avbSrpTransmitInterval = ((int)__wireBytes[__currentIndex]) << 24 | ((int)__wireBytes[__currentIndex + 1]) << 16 | ((int)__wireBytes[__currentIndex + 2]) << 8 | ((int)__wireBytes[__currentIndex + 3]);
												__currentIndex += 4;
												// avbSrpLeaveAllParameters:
												if (__currentIndex == __indexLimit)
												{
													// Unlike the scalar fields, the nested record is
													// skipped only when no bytes remain. Any partial
													// data goes to its own UnpackWireBytes, which checks
													// it against this record's limit and advances
													// __currentIndex itself.
													__result = true; // no more fields to unpack, even though more fields are specified for this struct.
												}
												else if (!avbSrpLeaveAllParameters.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
												{
													// A nested failure fails the whole record, but
													// members unpacked before it keep their new values.
													__result = false;
												}
												else
												{
													// avbSrpLeaveTimeout:
													if (__currentIndex + 4 > __indexLimit)
													{
														__result = __currentIndex == __indexLimit;
													}
													else
													{
														avbSrpLeaveTimeout = ((int)__wireBytes[__currentIndex]) << 24 | ((int)__wireBytes[__currentIndex + 1]) << 16 | ((int)__wireBytes[__currentIndex + 2]) << 8 | ((int)__wireBytes[__currentIndex + 3]);
														__currentIndex += 4;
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

			// Advance the position pointer if the structure was unpacked correctly.
			if (__result)
			{
				// Moves by the declared size, not to __currentIndex, so any bytes between the last
				// known field and the record's end are skipped and the caller lands on whatever
				// follows.
				__index += __structSize;
			}
			
			return __result;
		}
		
		// -- Marshaling code: --
		public byte[] PackWireBytes() 
		{
			// Allocates exactly WireByteSize bytes and writes from offset 0, so the header written
			// equals the buffer length.
			int __structSize = WireByteSize;
			byte[] __result = new byte[__structSize];
			
			int __currentIndex = 0;
			PackWireBytes(__result, ref __currentIndex, __structSize);
			
			return __result;
		}

		public void PackWireBytes( byte[] __destination, ref int __index)
		{
			// Writes at the caller's position and advances it. __destination must have
			// WireByteSize bytes free from __index; only the array's own bounds checks guard the
			// writes.
			PackWireBytes(__destination, ref __index, WireByteSize);
		}

		private void PackWireBytes( byte[] __destination, ref int __index, int __structSize)
		{
			// We must write the size header at the beginning.
			__destination[__index++] = (byte)(__structSize >> 24);
			// Header bytes go most significant first, matching the shifts in UnpackWireBytes.
			__destination[__index++] = (byte)(__structSize >> 16);
			__destination[__index++] = (byte)(__structSize >> 8);
			__destination[__index++] = (byte)(__structSize);
				
			// Padding bytes to widen the bool to a 4-byte integer.
			__destination[__index++] = 0;
			// Three zero bytes, then 0 or 1, so the bool fills the 4 bytes the reader expects.
			__destination[__index++] = 0;
			__destination[__index++] = 0;
			// avbAutoSrpMode =
			__destination[__index++] = avbAutoSrpMode ? (byte)1 : (byte)0;
			// avbPDelayThreshold =
			__destination[__index++] = (byte)(avbPDelayThreshold >> 24);
			__destination[__index++] = (byte)(avbPDelayThreshold >> 16);
			__destination[__index++] = (byte)(avbPDelayThreshold >> 8);
			__destination[__index++] = (byte) avbPDelayThreshold;
			// avbPtpGrandmasterPriority1 =
			__destination[__index++] = avbPtpGrandmasterPriority1;
			// avbPtpGrandmasterPriority2 =
			__destination[__index++] = avbPtpGrandmasterPriority2;
			// avbSrpJoinTimeout =
			__destination[__index++] = (byte)(avbSrpJoinTimeout >> 24);
			__destination[__index++] = (byte)(avbSrpJoinTimeout >> 16);
			__destination[__index++] = (byte)(avbSrpJoinTimeout >> 8);
			__destination[__index++] = (byte) avbSrpJoinTimeout;
			// avbSrpPeriodicTransTimeout =
			__destination[__index++] = (byte)(avbSrpPeriodicTransTimeout >> 24);
			__destination[__index++] = (byte)(avbSrpPeriodicTransTimeout >> 16);
			__destination[__index++] = (byte)(avbSrpPeriodicTransTimeout >> 8);
			__destination[__index++] = (byte) avbSrpPeriodicTransTimeout;
			// avbSrpTransmitInterval =
			__destination[__index++] = (byte)(avbSrpTransmitInterval >> 24);
			__destination[__index++] = (byte)(avbSrpTransmitInterval >> 16);
			__destination[__index++] = (byte)(avbSrpTransmitInterval >> 8);
			__destination[__index++] = (byte) avbSrpTransmitInterval;
			// avbSrpLeaveAllParameters =
			avbSrpLeaveAllParameters.PackWireBytes(__destination, ref __index);
			// avbSrpLeaveTimeout =
			__destination[__index++] = (byte)(avbSrpLeaveTimeout >> 24);
			// Reached after the nested record has written its own header and fields and moved
			// __index past them.
			__destination[__index++] = (byte)(avbSrpLeaveTimeout >> 16);
			__destination[__index++] = (byte)(avbSrpLeaveTimeout >> 8);
			__destination[__index++] = (byte) avbSrpLeaveTimeout;
		}
		
		// -- IBAJsonClass interface: --
		public JsonNode ToJson()
		{
			// Keys repeat the field names; the nested parameters become a JSON object of their
			// own.
			return new JsonObject()
			{
				{"avbAutoSrpMode", avbAutoSrpMode},
				{"avbPDelayThreshold", avbPDelayThreshold},
				{"avbPtpGrandmasterPriority1", avbPtpGrandmasterPriority1},
				{"avbPtpGrandmasterPriority2", avbPtpGrandmasterPriority2},
				{"avbSrpJoinTimeout", avbSrpJoinTimeout},
				{"avbSrpPeriodicTransTimeout", avbSrpPeriodicTransTimeout},
				{"avbSrpTransmitInterval", avbSrpTransmitInterval},
				{"avbSrpLeaveAllParameters", avbSrpLeaveAllParameters.ToJson()},
				{"avbSrpLeaveTimeout", avbSrpLeaveTimeout},
			};
		}
		
		public void FromJson(JsonNode jvalue)
		{
			// Members read with non-nullable casts need their keys present; a missing key gives a
			// null node and the cast throws, possibly after earlier members were already assigned.
			avbAutoSrpMode = (bool)jvalue["avbAutoSrpMode"];
			avbPDelayThreshold = (uint)jvalue["avbPDelayThreshold"];
			// The nullable cast makes these two keys optional: a missing or null key keeps the
			// current value.
			avbPtpGrandmasterPriority1 = (byte?)jvalue["avbPtpGrandmasterPriority1"] ?? avbPtpGrandmasterPriority1;
			avbPtpGrandmasterPriority2 = (byte?)jvalue["avbPtpGrandmasterPriority2"] ?? avbPtpGrandmasterPriority2;
			avbSrpJoinTimeout = (int)jvalue["avbSrpJoinTimeout"];
			avbSrpPeriodicTransTimeout = (int)jvalue["avbSrpPeriodicTransTimeout"];
			avbSrpTransmitInterval = (int)jvalue["avbSrpTransmitInterval"];
			// The nested object updates itself in place from its sub-node.
			avbSrpLeaveAllParameters.FromJson(jvalue["avbSrpLeaveAllParameters"]);
			avbSrpLeaveTimeout = (int)jvalue["avbSrpLeaveTimeout"];
		}
		
		/// <summary>
		/// Compares members in declaration order and stops at the first difference; the nested
		/// parameters use their own ValueEquals. An argument of another class makes the cast below
		/// throw rather than return false.
		/// </summary>
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			// sanity check
			if (__otherObj == null)
			{
				return false;
			}
			
			// value equality:
			PersistentData __other = (PersistentData)__otherObj;
			if (this.avbAutoSrpMode != __other.avbAutoSrpMode)
			{
				return false;
			}
			if (this.avbPDelayThreshold != __other.avbPDelayThreshold)
			{
				return false;
			}
			if (this.avbPtpGrandmasterPriority1 != __other.avbPtpGrandmasterPriority1)
			{
				return false;
			}
			if (this.avbPtpGrandmasterPriority2 != __other.avbPtpGrandmasterPriority2)
			{
				return false;
			}
			if (this.avbSrpJoinTimeout != __other.avbSrpJoinTimeout)
			{
				return false;
			}
			if (this.avbSrpPeriodicTransTimeout != __other.avbSrpPeriodicTransTimeout)
			{
				return false;
			}
			if (this.avbSrpTransmitInterval != __other.avbSrpTransmitInterval)
			{
				return false;
			}
			if (!this.avbSrpLeaveAllParameters.ValueEquals(__other.avbSrpLeaveAllParameters))
			{
				return false;
			}
			if (this.avbSrpLeaveTimeout != __other.avbSrpLeaveTimeout)
			{
				return false;
			}
			return true;
		}
	}

	/// <summary>
	/// Record of a flat list of bools and a three-level nested list of bytes. Its size depends on
	/// the list contents, so WireByteSize walks the lists on every call.
	/// </summary>
	public sealed class PktBridgeData : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		/// <summary>
		/// Readonly and exposed only through getters, so callers fill and clear these lists in
		/// place. Unpacking and FromJson append to whatever the lists already hold; they do not
		/// clear them first.
		/// </summary>
		private readonly List<bool> portEnabled;
		private readonly List<List<List<byte>>> portMatchFilters;
	
		public PktBridgeData()
		{
			portEnabled = new List<bool>();
			portMatchFilters = new List<List<List<byte>>>();
		}

		public List<bool> PortEnabled
		{
			get {
				return portEnabled;
			}
		}

		public List<List<List<byte>>> PortMatchFilters
		{
			get {
				return portMatchFilters;
			}
		}
	
		// -- IBAWireStructMarshalingClass interface: --
		public int WireByteSize 
		{
			// Header, plus the bool list (a 4-byte count and 4 bytes per bool), plus the nested
			// list size. Example: two bools and one outer entry holding one 3-byte list give 4 +
			// (4 + 8) + (4 + (4 + (4 + 3))) = 31.
			get { return 4 + 
					(4 + (portEnabled.Count * 4)) +
					__MemberSizeHelper1(portMatchFilters)
; }
		}
		
		public bool SizeIsConstant
		{
			get { return false; }
		}
		
		// -- IBAObjectClass interface: --
		public Type ValueType()
		{
			return typeof(PktBridgeData);
		}
		
		public object AsValue()
		{
			return (object)this;
		}
		
		// -- Unmarshaling code: --
		public bool UnpackWireBytes( byte[] __wireBytes )
		{
			int __index = 0;
			return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
		}
		
		public bool UnpackWireBytes( byte[] __wireBytes, ref int __index, int __indexLimit )
		{
			// Same header and limit handling as PersistentData: the size counts itself, must
			// exceed 4, and caps every list read below.
			int __currentIndex = __index;
			int __structSize = 0;	
			
			bool __result = __currentIndex + 4 <= __indexLimit;
			
			if (__result)
			{
				// Read compound object size.
				__structSize =	((int)__wireBytes[__currentIndex]) << 24 |
								((int)__wireBytes[__currentIndex + 1]) << 16 |
								((int)__wireBytes[__currentIndex + 2]) << 8 |
								((int)__wireBytes[__currentIndex + 3]);
				__currentIndex += 4;	// move beyond compound obj size field.
				if (// Min compound object size.
					__structSize <= 4 ||	
					// The compound object size is beyond the limit of the input buffer.
					__index + __structSize > __indexLimit)
				{
					__result = false;
				}
				else
				{
					// realign the pointer limit to the end of the current compound object. that way
					//  if processing of any member would go past the end, the unpack process fails.
					__indexLimit = __index + __structSize;
					
					// Unpack each of the structure members.
					// portEnabled:
					if (__currentIndex == __indexLimit)
					{
						// A record that ends right after its header leaves both lists as they are
						// and succeeds; portMatchFilters is treated the same way after
						// portEnabled.
						__result = true; // no more fields to unpack, even though more fields are specified for this struct.
					}
					else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, portEnabled))
					{
						// A list that has begun must be complete: its helper fails on any count or
						// element that does not fit before the record's end.
						__result = false;
					}
					else
					{
						// portMatchFilters:
						if (__currentIndex == __indexLimit)
						{
							__result = true; // no more fields to unpack, even though more fields are specified for this struct.
						}
						else if (!__UnpackHelper2(__wireBytes, ref __currentIndex, __indexLimit, portMatchFilters))
						{
							__result = false;
						}
					}
				}
			}

			// Advance the position pointer if the structure was unpacked correctly.
			if (__result)
			{
				// As in PersistentData, the caller's position moves by the declared size.
				__index += __structSize;
			}
			
			return __result;
		}
		
		// -- Marshaling code: --
		public byte[] PackWireBytes() 
		{
			// WireByteSize is computed once and used for both the buffer length and the header, so
			// the lists must not change while packing.
			int __structSize = WireByteSize;
			byte[] __result = new byte[__structSize];
			
			int __currentIndex = 0;
			PackWireBytes(__result, ref __currentIndex, __structSize);
			
			return __result;
		}

		public void PackWireBytes( byte[] __destination, ref int __index)
		{
			// Recomputes WireByteSize from the current lists; __destination needs that many bytes
			// free from __index.
			PackWireBytes(__destination, ref __index, WireByteSize);
		}

		private void PackWireBytes( byte[] __destination, ref int __index, int __structSize)
		{
			// We must write the size header at the beginning.
			__destination[__index++] = (byte)(__structSize >> 24);
			__destination[__index++] = (byte)(__structSize >> 16);
			__destination[__index++] = (byte)(__structSize >> 8);
			__destination[__index++] = (byte)(__structSize);
				
			// portEnabled =
			__PackHelper1(portEnabled, __destination, ref __index);
			// portMatchFilters =
			__PackHelper2(portMatchFilters, __destination, ref __index);
		}
		
		// -- IBAJsonClass interface: --
		public JsonNode ToJson()
		{
			// Produces arrays nested as deep as the lists: portMatchFilters becomes an array of
			// arrays of byte arrays.
			return new JsonObject()
			{
				{"portEnabled", __ToJsonHelper1(portEnabled)},
				{"portMatchFilters", __ToJsonHelper2(portMatchFilters)},
			};
		}
		
		// Json is formatted like: { "portEnabled": [], "portMatchFilters": [] }
		public void FromJson(JsonNode jvalue)
		{
			// Both keys must be present and hold arrays; the helpers cast each node to JsonArray
			// and iterate it.
			__FromJsonHelper1(jvalue["portEnabled"], portEnabled);
			__FromJsonHelper2(jvalue["portMatchFilters"], portMatchFilters);
		}
		
		
		// -- Json Conversion Helper: --
		private JsonNode __ToJsonHelper1(List<bool> __member)
		{
			JsonArray __result = new JsonArray();
			
			// Iterate through the List<bool>.
			foreach (bool __x in __member)
			{
				__result.Add(__x);					
			}
				
			return __result;
		}
		
		private JsonNode __ToJsonHelper2(List<List<List<byte>>> __member)
		{
			// Each depth has its own helper: 2 walks the outer entries, 3 the byte lists inside
			// them, and 4 the bytes.
			JsonArray __result = new JsonArray();
			
			// Iterate through the List<List<List<byte>>>.
			foreach (List<List<byte>> __x in __member)
			{
				__result.Add(__ToJsonHelper3(__x));					
			}
				
			return __result;
		}
		
		private JsonNode __ToJsonHelper3(List<List<byte>> __member)
		{
			JsonArray __result = new JsonArray();
			
			// Iterate through the List<List<byte>>.
			foreach (List<byte> __x in __member)
			{
				__result.Add(__ToJsonHelper4(__x));					
			}
				
			return __result;
		}
		
		private JsonNode __ToJsonHelper4(List<byte> __member)
		{
			JsonArray __result = new JsonArray();
			
			// Iterate through the List<byte>.
			foreach (byte __x in __member)
			{
				__result.Add(__x);					
			}
				
			return __result;
		}
		
		// -- Json Conversion Helper: --
		private void __FromJsonHelper1(JsonNode jvalue, List<bool> __l)
		{
			// A missing key gives a null node, the JsonArray cast yields null and the foreach
			// throws.
			foreach (JsonNode __element in (JsonArray)jvalue)
			{
				// Unlike the byte helper below, this one does not skip null elements.
				__l.Add((bool)__element);
			}
		}
		
		private void __FromJsonHelper2(JsonNode jvalue, List<List<List<byte>>> __l)
		{
			foreach (JsonNode __element in (JsonArray)jvalue)
			{
				// A new list per element keeps the nesting, so an empty inner array becomes an
				// empty list rather than being dropped.
				List<List<byte>> __elementObj = new List<List<byte>>();
				__FromJsonHelper3(__element, __elementObj);
				__l.Add(__elementObj);
			}
		}
		
		private void __FromJsonHelper3(JsonNode jvalue, List<List<byte>> __l)
		{
			foreach (JsonNode __element in (JsonArray)jvalue)
			{
				List<byte> __elementObj = new List<byte>();
				__FromJsonHelper4(__element, __elementObj);
				__l.Add(__elementObj);
			}
		}
		
		private void __FromJsonHelper4(JsonNode jvalue, List<byte> __l)
		{
			foreach (JsonNode __element in (JsonArray)jvalue)
			{
				// Null entries are skipped rather than stored, so [1, null, 2] becomes two bytes.
				if (__element != null)
				{
					__l.Add((byte)__element);
				}
			}
		}
		
		/// <summary>
		/// Lists compare element by element in order, so the same contents in a different order are
		/// unequal. As in PersistentData, an argument of another class makes the cast throw.
		/// </summary>
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			// sanity check
			if (__otherObj == null)
			{
				return false;
			}
			
			// value equality:
			PktBridgeData __other = (PktBridgeData)__otherObj;
			if (!__CompareHelper1(this.portEnabled, __other.portEnabled))
			{
				return false;
			}
			if (!__CompareHelper2(this.portMatchFilters, __other.portMatchFilters))
			{
				return false;
			}
			return true;
		}
		
		private int __MemberSizeHelper1(List<List<List<byte>>> __member)
		{
			// Starts with the outer 4-byte count, then adds each entry's size.
			int __result = 4;
			
			// Iterate through the List<List<List<byte>>>.
			foreach (List<List<byte>> __x in __member)
			{
				__result += __MemberSizeHelper2(__x);
			}

			return __result;
		}
		
		private int __MemberSizeHelper2(List<List<byte>> __member)
		{
			// Each entry adds its own 4-byte count, plus a 4-byte count and one byte per element
			// for each inner list. Example: inner lists of 3 and 0 bytes give 4 + (4 + 3) + (4 +
			// 0) = 15.
			int __result = 4;
			
			// Iterate through the List<List<byte>>.
			foreach (List<byte> __x in __member)
			{
				__result += 4 + __x.Count;
			}

			return __result;
		}
		
		// -- Unpack Helper: --
		private bool __UnpackHelper1 ( byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<bool> __sequenceList )
		{
			// The count itself must fit before the limit; if it does not, the list fails.
			if (__currentIndex + 4 <= __indexLimit) 
			{
				// Read array size.
				UInt32 __sequenceLength = (UInt32)(((int)__wireBytes[__currentIndex]) << 24 |
									((int)__wireBytes[__currentIndex + 1]) << 16 |
									((int)__wireBytes[__currentIndex + 2]) << 8 |
									((int)__wireBytes[__currentIndex + 3]));
				// The count is read as unsigned and compared as Int64 in the loop. A count with
				// the top bit set therefore stays large instead of turning negative and ending the
				// loop at once; the per-element bounds check then fails it when the record runs
				// out.
				__currentIndex += 4;
				
				// Unpack the elements.
				for (int __i = 0; __i < (Int64)__sequenceLength; __i++)
				{
					// Check the min size the of next element to avoid to avoid overrunning the end of the buffer.
					if (__currentIndex + 4 > __indexLimit) 
					{
						// Each bool needs 4 bytes within the record's limit; elements added before
						// a failure stay in the list.
						return false;
					}
					
					// Marshal a new element into the list.
					bool __temp = (((int)__wireBytes[__currentIndex]) << 24 | ((int)__wireBytes[__currentIndex + 1]) << 16 | ((int)__wireBytes[__currentIndex + 2]) << 8 | ((int)__wireBytes[__currentIndex + 3])) != 0;
					__currentIndex += 4;
					__sequenceList.Add(__temp);
				}
				
				return true;
			}
						
			return false;
		}
		
		private bool __UnpackHelper2 ( byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<List<List<byte>>> __sequenceList )
		{
			if (__currentIndex + 4 <= __indexLimit) 
			{
				// Read array size.
				UInt32 __sequenceLength = (UInt32)(((int)__wireBytes[__currentIndex]) << 24 |
									((int)__wireBytes[__currentIndex + 1]) << 16 |
									((int)__wireBytes[__currentIndex + 2]) << 8 |
									((int)__wireBytes[__currentIndex + 3]));
				__currentIndex += 4;
				
				// Unpack the elements.
				for (int __i = 0; __i < (Int64)__sequenceLength; __i++)
				{
					List<List<byte>> __temp = new List<List<byte>>();
					// Unpack new list object.
					if (__currentIndex == __indexLimit) 
					{
						// Unlike at record level, running out of bytes here fails, because the
						// count promised more entries.
						return false; // no elements left to unpack
					}
					else if (!__UnpackHelper3(__wireBytes, ref __currentIndex, __indexLimit, __temp))
					{
						return false;
					}
					
					// Marshal a new element into the list.
					__sequenceList.Add(__temp);
				}
				
				return true;
			}
						
			return false;
		}
		
		private bool __UnpackHelper3 ( byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<List<byte>> __sequenceList )
		{
			if (__currentIndex + 4 <= __indexLimit) 
			{
				// Read array size.
				UInt32 __sequenceLength = (UInt32)(((int)__wireBytes[__currentIndex]) << 24 |
									((int)__wireBytes[__currentIndex + 1]) << 16 |
									((int)__wireBytes[__currentIndex + 2]) << 8 |
									((int)__wireBytes[__currentIndex + 3]));
				__currentIndex += 4;
				
				// Unpack the elements.
				for (int __i = 0; __i < (Int64)__sequenceLength; __i++)
				{
					List<byte> __temp = new List<byte>();
					// Unpack new list object.
					if (__currentIndex == __indexLimit) 
					{
						return false; // no elements left to unpack
					}
					else if (!__UnpackHelper4(__wireBytes, ref __currentIndex, __indexLimit, __temp))
					{
						return false;
					}
					
					// Marshal a new element into the list.
					__sequenceList.Add(__temp);
				}
				
				return true;
			}
						
			return false;
		}
		
		private bool __UnpackHelper4 ( byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<byte> __sequenceList )
		{
			if (__currentIndex + 4 <= __indexLimit) 
			{
				// Read array size.
				UInt32 __sequenceLength = (UInt32)(((int)__wireBytes[__currentIndex]) << 24 |
									((int)__wireBytes[__currentIndex + 1]) << 16 |
									((int)__wireBytes[__currentIndex + 2]) << 8 |
									((int)__wireBytes[__currentIndex + 3]));
				__currentIndex += 4;
				
				// Unpack the elements.
				for (int __i = 0; __i < (Int64)__sequenceLength; __i++)
				{
					// Check the end of the buffer.
					if (__currentIndex >= __indexLimit) 
					{
						// Bytes are one each, so a single remaining byte is enough; with a count
						// of 0 nothing is read and the empty list succeeds.
						return false;
					}
					// Marshal a new element into the list.
					byte __temp = __wireBytes[__currentIndex++];
					__sequenceList.Add(__temp);
				}
				
				return true;
			}
						
			return false;
		}
		
		// -- Marshaling Helper: --
		private void __PackHelper1( List<bool> __member, byte[] __destination, ref int __index)
		{
			// Write sequence length.
			int __count = __member.Count;
			// Every list is written as its Count, big-endian, then its elements. Helpers 2 to 4
			// nest this so each level carries its own count, which is what the matching unpack
			// helpers read back.
			__destination[__index++] = (byte)(__count >> 24);
			__destination[__index++] = (byte)(__count >> 16);
			__destination[__index++] = (byte)(__count >> 8);
			__destination[__index++] = (byte)(__count);
			
			// Marshal each element.
			foreach (bool __x in __member)
			{
				// Each bool is widened to 4 bytes, matching the 4 bytes per element that
				// WireByteSize counts.
				__destination[__index++] = 0;
				__destination[__index++] = 0;
				__destination[__index++] = 0;
				__destination[__index++] = __x ? (byte)1 : (byte)0;
			}
		}
		
		private void __PackHelper2( List<List<List<byte>>> __member, byte[] __destination, ref int __index)
		{
			// Write sequence length.
			int __count = __member.Count;
			__destination[__index++] = (byte)(__count >> 24);
			__destination[__index++] = (byte)(__count >> 16);
			__destination[__index++] = (byte)(__count >> 8);
			__destination[__index++] = (byte)(__count);
			
			// Marshal each element.
			foreach (List<List<byte>> __x in __member)
			{
				__PackHelper3(__x, __destination, ref __index);
			}
		}
		
		private void __PackHelper3( List<List<byte>> __member, byte[] __destination, ref int __index)
		{
			// Write sequence length.
			int __count = __member.Count;
			__destination[__index++] = (byte)(__count >> 24);
			__destination[__index++] = (byte)(__count >> 16);
			__destination[__index++] = (byte)(__count >> 8);
			__destination[__index++] = (byte)(__count);
			
			// Marshal each element.
			foreach (List<byte> __x in __member)
			{
				__PackHelper4(__x, __destination, ref __index);
			}
		}
		
		private void __PackHelper4( List<byte> __member, byte[] __destination, ref int __index)
		{
			// Write sequence length.
			int __count = __member.Count;
			__destination[__index++] = (byte)(__count >> 24);
			__destination[__index++] = (byte)(__count >> 16);
			__destination[__index++] = (byte)(__count >> 8);
			__destination[__index++] = (byte)(__count);
			
			// Marshal each element.
			foreach (byte __x in __member)
			{
				__destination[__index++] = __x;
			}
		}
		
		// -- Compare Helpers: --
		private bool __CompareHelper1(IEnumerable<bool> __item1, IEnumerable<bool> __item2)
		{
			// Walks both sequences in step. It returns false on the first unequal pair or when the
			// second sequence ends first, and the final MoveNext catches a second sequence that is
			// longer.
			using (IEnumerator<bool> __enumerator1 = __item1.GetEnumerator())
			using( IEnumerator<bool> __enumerator2 = __item2.GetEnumerator())
			{
				while (__enumerator1.MoveNext())
				{
					// advance both lists.
					if (!__enumerator2.MoveNext())
					{
						return false;
					}
					
					// preform the element comparison.
					if (__enumerator1.Current != __enumerator2.Current)
					{
						return false;
					}
				}

				// verify the end simultaneously...
				return !__enumerator2.MoveNext();
			}
		}
		
		private bool __CompareHelper2(IEnumerable<List<List<byte>>> __item1, IEnumerable<List<List<byte>>> __item2)
		{
			using (IEnumerator<List<List<byte>>> __enumerator1 = __item1.GetEnumerator())
			using( IEnumerator<List<List<byte>>> __enumerator2 = __item2.GetEnumerator())
			{
				// Same lockstep walk, with each pair of entries passed to the next deeper helper.
				while (__enumerator1.MoveNext())
				{
					// advance both lists.
					if (!__enumerator2.MoveNext())
					{
						return false;
					}
					
					// recursive comparison.
					if (!__CompareHelper3(__enumerator1.Current, __enumerator2.Current))
					{
						return false;
					}
				}

				// verify the end simultaneously...
				return !__enumerator2.MoveNext();
			}
		}
		
		private bool __CompareHelper3(IEnumerable<List<byte>> __item1, IEnumerable<List<byte>> __item2)
		{
			using (IEnumerator<List<byte>> __enumerator1 = __item1.GetEnumerator())
			using( IEnumerator<List<byte>> __enumerator2 = __item2.GetEnumerator())
			{
				while (__enumerator1.MoveNext())
				{
					// advance both lists.
					if (!__enumerator2.MoveNext())
					{
						return false;
					}
					
					// recursive comparison.
					if (!__CompareHelper4(__enumerator1.Current, __enumerator2.Current))
					{
						return false;
					}
				}

				// verify the end simultaneously...
				return !__enumerator2.MoveNext();
			}
		}
		
		private bool __CompareHelper4(IEnumerable<byte> __item1, IEnumerable<byte> __item2)
		{
			// The innermost level compares bytes directly; two empty lists are equal.
			using (IEnumerator<byte> __enumerator1 = __item1.GetEnumerator())
			using( IEnumerator<byte> __enumerator2 = __item2.GetEnumerator())
			{
				while (__enumerator1.MoveNext())
				{
					// advance both lists.
					if (!__enumerator2.MoveNext())
					{
						return false;
					}
					
					// preform the element comparison.
					if (__enumerator1.Current != __enumerator2.Current)
					{
						return false;
					}
				}

				// verify the end simultaneously...
				return !__enumerator2.MoveNext();
			}
		}
	}
}
