/*
 * Converts three dialer message classes between a length-prefixed big-endian byte layout and JSON,
 * and compares them by value. Each class packs as a 4-byte total size followed by its members in
 * declared order. Each list is written as a 4-byte element count followed by the elements' own
 * packed forms, so Configuration nests PerChannelAttrs, which in turn nests speedDialEntry lists.
 * Unpacking mirrors packing: it narrows the readable range to the declared size and accepts
 * encodings that end early after a member, leaving later members untouched. PackWireBytes
 * allocates or frames its output from WireByteSize, so that sum must stay in step with what the
 * packers write.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json.Nodes;


namespace Welvitec.CmdPipe.BOA2.DialerInterface;

/// <summary>
/// Packs as size prefix, hdr, channelAttrs, addr, logicInputs and displayNameLabel in that order,
/// and the unpacker reads the same order, so reordering members must be matched in packing,
/// unpacking and WireByteSize.
/// </summary>
public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass, IBALogicConnectionConsumer {
	private readonly BlockInterface.ConfigHeader	hdr;
	private readonly List<PerChannelAttrs> 					channelAttrs;
	private readonly BOA.Address					addr;
	private readonly	List<Logic.LogicSource>				logicInputs;
	/// <summary>
	/// Starts as the empty string rather than null, because WireByteSize and packing both pass it
	/// to Encoding.UTF8.GetBytes.
	/// </summary>
	private string				displayNameLabel;

	public Configuration() {
		this.hdr = new BlockInterface.ConfigHeader();
		this.channelAttrs = new List<PerChannelAttrs>();
		this.addr = new BOA.Address();
		this.logicInputs = new List<Logic.LogicSource>();
		this.displayNameLabel = string.Empty;
	}

	public BlockInterface.ConfigHeader Hdr {
		get {
			return this.hdr;
		}
	}

	/// <summary>
	/// The list is handed out by reference and filled in place; unpacking and FromJson append to it
	/// rather than replacing it.
	/// </summary>
	public List<PerChannelAttrs> ChannelAttrs {
		get {
			return this.channelAttrs;
		}
	}

	public BOA.Address Addr {
		get {
			return this.addr;
		}
	}

	public List<Logic.LogicSource> LogicInputs {
		get {
			return this.logicInputs;
		}
	}

	public string DisplayNameLabel {
		get {
			return this.displayNameLabel;
		}

		set {
			this.displayNameLabel = value;
		}
	}

	/// <summary>
	/// Sum of the constant 28, each list's 4-byte count plus its items' sizes, and the label's
	/// UTF-8 bytes plus 5 for a 4-byte length and a zero terminator. For empty lists and label
	/// "Ab": 28 + 4 + 4 + 2 + 5 = 43.
	/// </summary>
	public int WireByteSize {
		get {
			return 28 + this.__MemberSizeHelper1(this.channelAttrs) + this.__MemberSizeHelper2(this.logicInputs) + (Encoding.UTF8.GetBytes(this.displayNameLabel).Length + 5);
		}
	}

	/// <summary>
	/// Size varies with list lengths and label length, so it is never constant.
	/// </summary>
	public bool SizeIsConstant {
		get {
			return false;
		}
	}

	public Type ValueType() {
		return typeof(Configuration);
	}

	public object AsValue() {
		return this;
	}

	/// <summary>
	/// Uses offset 0 with the array length as the limit; bytes beyond the declared size are
	/// ignored.
	/// </summary>
	public bool UnpackWireBytes(byte[] __wireBytes) {
		int __index = 0;
		return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
	}

	/// <summary>
	/// Reads one packed Configuration at __index without reading past __indexLimit. On success
	/// __index advances by the declared size, not by the bytes consumed, so unknown trailing bytes
	/// inside the struct are skipped. On failure __index is unchanged, though the lists may already
	/// hold items appended before the failure.
	/// </summary>
	public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
		int __currentIndex = __index;
		int __structSize = 0;
		bool __retVal = __currentIndex + 4 <= __indexLimit;
		if (__retVal) {
			// Big-endian: bytes 00 00 01 2C give 300. A value with the top bit set becomes
			// negative and fails the check below.
			__structSize = (((int)__wireBytes[(__currentIndex)]) << 24) | (((int)__wireBytes[(__currentIndex + 1)]) << 16) | (((int)__wireBytes[(__currentIndex + 2)]) << 8) | (int)__wireBytes[(__currentIndex + 3)];
			__currentIndex += 4;
			// The declared size must exceed the 4 prefix bytes and fit in the caller's range;
			// narrowing the limit to it keeps member unpackers from reading into whatever follows.
			if (__structSize > 4 && __index + __structSize <= __indexLimit) {
				__indexLimit = __index +  __structSize;
				// Reaching the narrowed limit after any member ends decoding with success, so an
				// encoding that omits trailing members is accepted and those members keep their
				// current values.
				if (__currentIndex == __indexLimit) {
					__retVal = true;
				}
				else if (!this.hdr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) {
					__retVal = false;
				}
				else if (__currentIndex == __indexLimit) {
					__retVal = true;
				}
				else if (!this.__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, channelAttrs)) {
					__retVal = false;
				}
				else if (__currentIndex == __indexLimit) {
					__retVal = true;
				}
				else if (!this.addr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) {
					__retVal = false;
				}
				else if (__currentIndex == __indexLimit) {
					__retVal = true;
				}
				else if (!this.__UnpackHelper2(__wireBytes, ref __currentIndex, __indexLimit, logicInputs)) {
					__retVal = false;
				}
				else {
					// Fewer than 4 bytes left for the label length is accepted only when none are
					// left; 1 to 3 stray bytes fail.
					if (__currentIndex + 4 > __indexLimit) {
						__retVal = __currentIndex == __indexLimit;
					}
					else {
						// The length counts the terminating zero byte, so "Ab" arrives as 00 00 00
						// 03, then 'A', 'b' and 00.
						uint __utf8Size = (((uint)__wireBytes[__currentIndex]) << 24) | (((uint)__wireBytes[__currentIndex + 1]) << 16) | (((uint)__wireBytes[__currentIndex + 2]) << 8) | (uint)__wireBytes[__currentIndex + 3];
						__currentIndex += 4;
						// int plus uint is evaluated as long, so a huge length fails here instead
						// of wrapping around.
						if (__currentIndex + __utf8Size > __indexLimit) {
							__retVal = false;
						}
						else {
							// Only length minus 1 bytes are decoded, dropping the terminator; a
							// length of 0 or 1 gives the empty string, and the index still moves
							// by the full length.
							if (__utf8Size > 1) {
								this.displayNameLabel = Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)__utf8Size - 1);
							}
							else {
								this.displayNameLabel = string.Empty;
							}
							__currentIndex += (int)__utf8Size;
						}
					}
				}
			}
			else {
				__retVal = false;
			}
		}
		if (__retVal) {
			__index += __structSize;
		}
		return __retVal;
	}

	/// <summary>
	/// Allocates exactly WireByteSize bytes; if the packers write more than that sum, the array
	/// write throws IndexOutOfRangeException.
	/// </summary>
	public byte[] PackWireBytes() {
		int __structSize = WireByteSize;
		byte[] __wireBytes = new byte[__structSize];
		int __index = 0;
		this.PackWireBytes(__wireBytes, ref __index, __structSize);
		return __wireBytes;
	}

	/// <summary>
	/// The caller must provide at least WireByteSize bytes from __index; __index ends just past the
	/// written struct.
	/// </summary>
	public void PackWireBytes(byte[] __destination, ref int __index) {
		this.PackWireBytes(__destination, ref __index, WireByteSize);
	}

	/// <summary>
	/// Takes the size as a parameter so PackWireBytes() computes WireByteSize once for both the
	/// allocation and the prefix. The prefix counts its own 4 bytes, which matches the unpacker's
	/// __index + __structSize arithmetic.
	/// </summary>
	void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
		__destination[__index++] = (byte)(__structSize >> 24);
		__destination[__index++] = (byte)(__structSize >> 16);
		__destination[__index++] = (byte)(__structSize >> 8);
		__destination[__index++] = (byte)(__structSize);
		this.hdr.PackWireBytes(__destination, ref __index);
		this.__PackHelper1(this.channelAttrs, __destination, ref __index);
		this.addr.PackWireBytes(__destination, ref __index);
		this.__PackHelper2(this.logicInputs, __destination, ref __index);
		byte[] strBytes = Encoding.UTF8.GetBytes(displayNameLabel);
		// The +1 covers the zero byte written last, which the unpacker strips by decoding length
		// minus 1 bytes.
		int __utf8Size = strBytes.Length + 1;
		__destination[__index++] = (byte)(__utf8Size >> 24);
		__destination[__index++] = (byte)(__utf8Size >> 16);
		__destination[__index++] = (byte)(__utf8Size >> 8);
		__destination[__index++] = (byte)(__utf8Size >> 0);
		strBytes.CopyTo(__destination, __index);
		__index += strBytes.Length;
		__destination[__index++] = 0;
	}
	/// <summary>
	/// The JSON form has no key for hdr, so FromJson leaves hdr as it was and a JSON round trip
	/// does not carry it.
	/// </summary>
	public JsonNode ToJson() {
		return new JsonObject {
			{ "channelAttrs", __ToJsonHelper1(this.channelAttrs) }, 
			{ "addr", this.addr.ToJson() }, 
			{ "logicInputs", __ToJsonHelper2(this.logicInputs) }, 
			{ "displayNameLabel", this.displayNameLabel }
		};
	}

	/// <summary>
	/// Appends to the existing lists, so a fresh object avoids duplicated items; each list key must
	/// hold a JSON array.
	/// </summary>
	public void FromJson(JsonNode jvalue) {
		__FromJsonHelper1(jvalue["channelAttrs"], this.channelAttrs);
		this.addr.FromJson(jvalue["addr"]);
		__FromJsonHelper2(jvalue["logicInputs"], this.logicInputs);
		displayNameLabel = (string)jvalue["displayNameLabel"];
	}

	/// <summary>
	/// Converts each element with its own ToJson and keeps list order.
	/// </summary>
	JsonNode __ToJsonHelper1(List<PerChannelAttrs> __member) {
		JsonArray __array = new JsonArray {};
		foreach (PerChannelAttrs __item in __member) {
			__array.Add(__item.ToJson());
		}
		return __array;
	}

	JsonNode __ToJsonHelper2(List<Logic.LogicSource> __member) {
		JsonArray __array = new JsonArray {};
		foreach (Logic.LogicSource __item in __member) {
			__array.Add(__item.ToJson());
		}
		return __array;
	}

	/// <summary>
	/// The cast requires a JsonArray, and a non-array value throws InvalidCastException; each
	/// element becomes a new PerChannelAttrs added at the end of __l.
	/// </summary>
	void __FromJsonHelper1(JsonNode jvalue, List<PerChannelAttrs> __l) {
	foreach (JsonNode __jn in (JsonArray)jvalue) {
		PerChannelAttrs __item = new PerChannelAttrs();
		__item.FromJson(__jn);
		__l.Add(__item);
	}
	}

	void __FromJsonHelper2(JsonNode jvalue, List<Logic.LogicSource> __l) {
	foreach (JsonNode __jn in (JsonArray)jvalue) {
		Logic.LogicSource __item = new Logic.LogicSource();
		__item.FromJson(__jn);
		__l.Add(__item);
	}
	}

	/// <summary>
	/// Compares every member, including hdr, which JSON leaves out. A null argument gives false,
	/// while an argument of another class throws InvalidCastException at the cast. The label
	/// comparison is ordinal.
	/// </summary>
	public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
		if (__otherObj == null) {
			return false;
		}
		Configuration __other = (Configuration)__otherObj;
		if (!this.hdr.ValueEquals(__other.hdr)) {
			return false;
		}
		if (!this.__CompareHelper1(this.channelAttrs, __other.channelAttrs)) {
			return false;
		}
		if (!this.addr.ValueEquals(__other.addr)) {
			return false;
		}
		if (!this.__CompareHelper2(this.logicInputs, __other.logicInputs)) {
			return false;
		}
		if (this.displayNameLabel != __other.displayNameLabel) {
			return false;
		}
		return true;
	}

	/// <summary>
	/// A list costs its 4-byte count plus each element's WireByteSize, so an empty list costs 4.
	/// </summary>
	int __MemberSizeHelper1(List<PerChannelAttrs> __member) {
		int __sum = 4 ;
		foreach (PerChannelAttrs __item in __member) {
			__sum += __item.WireByteSize ;
		}
		return __sum ;
	}

	int __MemberSizeHelper2(List<Logic.LogicSource> __member) {
		int __sum = 4 ;
		foreach (Logic.LogicSource __item in __member) {
			__sum += __item.WireByteSize ;
		}
		return __sum ;
	}

	/// <summary>
	/// Reads a big-endian element count, then unpacks items until that count is reached. Reaching
	/// the limit first ends the list with success, so fewer items than announced are accepted. An
	/// item that fails to unpack fails the list, and items read before it stay in __sequenceList.
	/// Fewer than 4 bytes for the count fails; a count of 0 succeeds without reading further.
	/// </summary>
	bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<PerChannelAttrs> __sequenceList) {
		bool __success = true;
		if (__currentIndex + 4 <= __indexLimit) {
			uint __elementCount = (((uint)__wireBytes[__currentIndex]) << 24) | (((uint)__wireBytes[__currentIndex + 1]) << 16) | (((uint)__wireBytes[__currentIndex + 2]) << 8) | (uint)__wireBytes[__currentIndex + 3];
			__currentIndex += 4;
			for ( uint __i = 0; __i < __elementCount; ++__i) {
				PerChannelAttrs __item = new PerChannelAttrs();
				if (__currentIndex == __indexLimit) {
						__success = true;
						break;
				}
				// Each item's own size prefix tells its unpacker where it ends, so this loop needs
				// no item lengths.
				if (!__item.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) {
						__success = false;
						break;
				}
				__sequenceList.Add(__item);
			}
			return __success;
		}
		return false;
	}

	/// <summary>
	/// Same count-then-items rules as __UnpackHelper1, applied to Logic.LogicSource items.
	/// </summary>
	bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<Logic.LogicSource> __sequenceList) {
		bool __success = true;
		if (__currentIndex + 4 <= __indexLimit) {
			uint __elementCount = (((uint)__wireBytes[__currentIndex]) << 24) | (((uint)__wireBytes[__currentIndex + 1]) << 16) | (((uint)__wireBytes[__currentIndex + 2]) << 8) | (uint)__wireBytes[__currentIndex + 3];
			__currentIndex += 4;
			for ( uint __i = 0; __i < __elementCount; ++__i) {
				Logic.LogicSource __item = new Logic.LogicSource();
				if (__currentIndex == __indexLimit) {
						__success = true;
						break;
				}
				if (!__item.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) {
						__success = false;
						break;
				}
				__sequenceList.Add(__item);
			}
			return __success;
		}
		return false;
	}

	/// <summary>
	/// Writes the count as 4 big-endian bytes (2 items give 00 00 00 02), then each item's packed
	/// form in list order.
	/// </summary>
	void __PackHelper1(List<PerChannelAttrs> __member, byte[] __destination, ref int __index) {
		int __cnt = __member.Count;
		__destination[__index++] = (byte)(__cnt >> 24);
		__destination[__index++] = (byte)(__cnt >> 16);
		__destination[__index++] = (byte)(__cnt >> 8);
		__destination[__index++] = (byte)(__cnt >> 0);
		foreach (PerChannelAttrs __item in __member) {
			__item.PackWireBytes(__destination, ref __index);
		}
	}

	void __PackHelper2(List<Logic.LogicSource> __member, byte[] __destination, ref int __index) {
		int __cnt = __member.Count;
		__destination[__index++] = (byte)(__cnt >> 24);
		__destination[__index++] = (byte)(__cnt >> 16);
		__destination[__index++] = (byte)(__cnt >> 8);
		__destination[__index++] = (byte)(__cnt >> 0);
		foreach (Logic.LogicSource __item in __member) {
			__item.PackWireBytes(__destination, ref __index);
		}
	}

	/// <summary>
	/// Walks both sequences in lockstep and returns false at the first unequal pair or when the
	/// second runs out first. It is true only for equal lengths with pairwise ValueEquals; for
	/// example, [a, b] against [a] fails when the second MoveNext finds no second item.
	/// </summary>
	bool __CompareHelper1(IEnumerable<PerChannelAttrs> __item1, IEnumerable<PerChannelAttrs> __item2) {
		using (IEnumerator<PerChannelAttrs> __enumerator1 = __item1.GetEnumerator( ), __enumerator2 = __item2.GetEnumerator( )) {
			while (__enumerator1.MoveNext()) {
				if (!__enumerator2.MoveNext()) {
					return false;
				}
				if (!__enumerator1.Current.ValueEquals(__enumerator2.Current)) {
					return false;
				}
			}
			// Once the first sequence ends, any remaining item in the second makes them unequal.
			return !__enumerator2.MoveNext();
		}
	}

	/// <summary>
	/// Same lockstep comparison as __CompareHelper1, for Logic.LogicSource items.
	/// </summary>
	bool __CompareHelper2(IEnumerable<Logic.LogicSource> __item1, IEnumerable<Logic.LogicSource> __item2) {
		using (IEnumerator<Logic.LogicSource> __enumerator1 = __item1.GetEnumerator( ), __enumerator2 = __item2.GetEnumerator( )) {
			while (__enumerator1.MoveNext()) {
				if (!__enumerator2.MoveNext()) {
					return false;
				}
				if (!__enumerator1.Current.ValueEquals(__enumerator2.Current)) {
					return false;
				}
			}
			return !__enumerator2.MoveNext();
		}
	}
}

/// <summary>
/// Packs as a 4-byte size followed by the callState list, so an empty list packs as 8 bytes: 00 00
/// 00 08 00 00 00 00.
/// </summary>
public sealed class Notification : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
	private readonly 	List<CallStateInfo>				callState;

	public Notification() {
		this.callState = new List<CallStateInfo>();
	}

	public List<CallStateInfo> CallState {
		get {
			return this.callState;
		}
	}

	/// <summary>
	/// 4 for the size prefix plus the list's 4-byte count and its items.
	/// </summary>
	public int WireByteSize {
		get {
			return 4 + this.__MemberSizeHelper1(this.callState);
		}
	}

	public bool SizeIsConstant {
		get {
			return false;
		}
	}

	public Type ValueType() {
		return typeof(Notification);
	}

	public object AsValue() {
		return this;
	}

	public bool UnpackWireBytes(byte[] __wireBytes) {
		int __index = 0;
		return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
	}

	/// <summary>
	/// Same framing rules as Configuration.UnpackWireBytes with callState as the only member; items
	/// are appended to the existing list, and __index advances by the declared size only on
	/// success.
	/// </summary>
	public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
		int __currentIndex = __index;
		int __structSize = 0;
		bool __retVal = __currentIndex + 4 <= __indexLimit;
		if (__retVal) {
			__structSize = (((int)__wireBytes[(__currentIndex)]) << 24) | (((int)__wireBytes[(__currentIndex + 1)]) << 16) | (((int)__wireBytes[(__currentIndex + 2)]) << 8) | (int)__wireBytes[(__currentIndex + 3)];
			__currentIndex += 4;
			if (__structSize > 4 && __index + __structSize <= __indexLimit) {
				__indexLimit = __index +  __structSize;
				if (__currentIndex == __indexLimit) {
					__retVal = true;
				}
				else if (!this.__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, callState)) {
					__retVal = false;
				}
			}
			else {
				__retVal = false;
			}
		}
		if (__retVal) {
			__index += __structSize;
		}
		return __retVal;
	}

	public byte[] PackWireBytes() {
		int __structSize = WireByteSize;
		byte[] __wireBytes = new byte[__structSize];
		int __index = 0;
		this.PackWireBytes(__wireBytes, ref __index, __structSize);
		return __wireBytes;
	}

	public void PackWireBytes(byte[] __destination, ref int __index) {
		this.PackWireBytes(__destination, ref __index, WireByteSize);
	}

	/// <summary>
	/// Writes the size prefix and then the list; there is no trailing terminator as in
	/// Configuration.
	/// </summary>
	void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
		__destination[__index++] = (byte)(__structSize >> 24);
		__destination[__index++] = (byte)(__structSize >> 16);
		__destination[__index++] = (byte)(__structSize >> 8);
		__destination[__index++] = (byte)(__structSize);
		this.__PackHelper1(this.callState, __destination, ref __index);
	}
	/// <summary>
	/// One key holding an array of each CallStateInfo's ToJson, in list order.
	/// </summary>
	public JsonNode ToJson() {
		return new JsonObject {
			{ "callState", __ToJsonHelper1(this.callState) }
		};
	}

	/// <summary>
	/// Appends to callState, and the value under "callState" must be a JSON array.
	/// </summary>
	public void FromJson(JsonNode jvalue) {
		__FromJsonHelper1(jvalue["callState"], this.callState);
	}

	JsonNode __ToJsonHelper1(List<CallStateInfo> __member) {
		JsonArray __array = new JsonArray {};
		foreach (CallStateInfo __item in __member) {
			__array.Add(__item.ToJson());
		}
		return __array;
	}

	void __FromJsonHelper1(JsonNode jvalue, List<CallStateInfo> __l) {
	foreach (JsonNode __jn in (JsonArray)jvalue) {
		CallStateInfo __item = new CallStateInfo();
		__item.FromJson(__jn);
		__l.Add(__item);
	}
	}

	/// <summary>
	/// A null argument gives false; an argument of another class throws InvalidCastException at the
	/// cast.
	/// </summary>
	public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
		if (__otherObj == null) {
			return false;
		}
		Notification __other = (Notification)__otherObj;
		if (!this.__CompareHelper1(this.callState, __other.callState)) {
			return false;
		}
		return true;
	}

	int __MemberSizeHelper1(List<CallStateInfo> __member) {
		int __sum = 4 ;
		foreach (CallStateInfo __item in __member) {
			__sum += __item.WireByteSize ;
		}
		return __sum ;
	}

	/// <summary>
	/// Same rules as Configuration's list readers: stopping at the limit succeeds, and a failing
	/// item fails the list.
	/// </summary>
	bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<CallStateInfo> __sequenceList) {
		bool __success = true;
		if (__currentIndex + 4 <= __indexLimit) {
			uint __elementCount = (((uint)__wireBytes[__currentIndex]) << 24) | (((uint)__wireBytes[__currentIndex + 1]) << 16) | (((uint)__wireBytes[__currentIndex + 2]) << 8) | (uint)__wireBytes[__currentIndex + 3];
			__currentIndex += 4;
			for ( uint __i = 0; __i < __elementCount; ++__i) {
				CallStateInfo __item = new CallStateInfo();
				if (__currentIndex == __indexLimit) {
						__success = true;
						break;
				}
				if (!__item.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) {
						__success = false;
						break;
				}
				__sequenceList.Add(__item);
			}
			return __success;
		}
		return false;
	}

	void __PackHelper1(List<CallStateInfo> __member, byte[] __destination, ref int __index) {
		int __cnt = __member.Count;
		__destination[__index++] = (byte)(__cnt >> 24);
		__destination[__index++] = (byte)(__cnt >> 16);
		__destination[__index++] = (byte)(__cnt >> 8);
		__destination[__index++] = (byte)(__cnt >> 0);
		foreach (CallStateInfo __item in __member) {
			__item.PackWireBytes(__destination, ref __index);
		}
	}

	/// <summary>
	/// True only when both lists have the same length and every pair matches by ValueEquals.
	/// </summary>
	bool __CompareHelper1(IEnumerable<CallStateInfo> __item1, IEnumerable<CallStateInfo> __item2) {
		using (IEnumerator<CallStateInfo> __enumerator1 = __item1.GetEnumerator( ), __enumerator2 = __item2.GetEnumerator( )) {
			while (__enumerator1.MoveNext()) {
				if (!__enumerator2.MoveNext()) {
					return false;
				}
				if (!__enumerator1.Current.ValueEquals(__enumerator2.Current)) {
					return false;
				}
			}
			return !__enumerator2.MoveNext();
		}
	}
}

/// <summary>
/// Holds only the sd list. Each instance packs its own size prefix, which lets Configuration's
/// channelAttrs reader call UnpackWireBytes per entry and advance to the next one.
/// </summary>
public sealed class PerChannelAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
	private readonly	List<speedDialEntry>				sd;

	public PerChannelAttrs() {
		this.sd = new List<speedDialEntry>();
	}

	public List<speedDialEntry> Sd {
		get {
			return this.sd;
		}
	}

	/// <summary>
	/// 4 for the size prefix plus the list's 4-byte count and its items; an empty instance is 8
	/// bytes.
	/// </summary>
	public int WireByteSize {
		get {
			return 4 + this.__MemberSizeHelper1(this.sd);
		}
	}

	public bool SizeIsConstant {
		get {
			return false;
		}
	}

	public Type ValueType() {
		return typeof(PerChannelAttrs);
	}

	public object AsValue() {
		return this;
	}

	public bool UnpackWireBytes(byte[] __wireBytes) {
		int __index = 0;
		return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
	}

	/// <summary>
	/// Narrowing the limit to this struct's declared size keeps the sd list from consuming bytes of
	/// the next channel entry in the enclosing list.
	/// </summary>
	public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
		int __currentIndex = __index;
		int __structSize = 0;
		bool __retVal = __currentIndex + 4 <= __indexLimit;
		if (__retVal) {
			__structSize = (((int)__wireBytes[(__currentIndex)]) << 24) | (((int)__wireBytes[(__currentIndex + 1)]) << 16) | (((int)__wireBytes[(__currentIndex + 2)]) << 8) | (int)__wireBytes[(__currentIndex + 3)];
			__currentIndex += 4;
			if (__structSize > 4 && __index + __structSize <= __indexLimit) {
				__indexLimit = __index +  __structSize;
				if (__currentIndex == __indexLimit) {
					__retVal = true;
				}
				else if (!this.__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, sd)) {
					__retVal = false;
				}
			}
			else {
				__retVal = false;
			}
		}
		if (__retVal) {
			__index += __structSize;
		}
		return __retVal;
	}

	public byte[] PackWireBytes() {
		int __structSize = WireByteSize;
		byte[] __wireBytes = new byte[__structSize];
		int __index = 0;
		this.PackWireBytes(__wireBytes, ref __index, __structSize);
		return __wireBytes;
	}

	public void PackWireBytes(byte[] __destination, ref int __index) {
		this.PackWireBytes(__destination, ref __index, WireByteSize);
	}

	void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
		__destination[__index++] = (byte)(__structSize >> 24);
		__destination[__index++] = (byte)(__structSize >> 16);
		__destination[__index++] = (byte)(__structSize >> 8);
		__destination[__index++] = (byte)(__structSize);
		this.__PackHelper1(this.sd, __destination, ref __index);
	}
	public JsonNode ToJson() {
		return new JsonObject {
			{ "sd", __ToJsonHelper1(this.sd) }
		};
	}

	/// <summary>
	/// Appends to sd, and the value under "sd" must be a JSON array.
	/// </summary>
	public void FromJson(JsonNode jvalue) {
		__FromJsonHelper1(jvalue["sd"], this.sd);
	}

	JsonNode __ToJsonHelper1(List<speedDialEntry> __member) {
		JsonArray __array = new JsonArray {};
		foreach (speedDialEntry __item in __member) {
			__array.Add(__item.ToJson());
		}
		return __array;
	}

	void __FromJsonHelper1(JsonNode jvalue, List<speedDialEntry> __l) {
	foreach (JsonNode __jn in (JsonArray)jvalue) {
		speedDialEntry __item = new speedDialEntry();
		__item.FromJson(__jn);
		__l.Add(__item);
	}
	}

	/// <summary>
	/// A null argument gives false; an argument of another class throws InvalidCastException at the
	/// cast.
	/// </summary>
	public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
		if (__otherObj == null) {
			return false;
		}
		PerChannelAttrs __other = (PerChannelAttrs)__otherObj;
		if (!this.__CompareHelper1(this.sd, __other.sd)) {
			return false;
		}
		return true;
	}

	int __MemberSizeHelper1(List<speedDialEntry> __member) {
		int __sum = 4 ;
		foreach (speedDialEntry __item in __member) {
			__sum += __item.WireByteSize ;
		}
		return __sum ;
	}

	/// <summary>
	/// Same count-then-items rules as Configuration's list readers, applied to speedDialEntry
	/// items.
	/// </summary>
	bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<speedDialEntry> __sequenceList) {
		bool __success = true;
		if (__currentIndex + 4 <= __indexLimit) {
			uint __elementCount = (((uint)__wireBytes[__currentIndex]) << 24) | (((uint)__wireBytes[__currentIndex + 1]) << 16) | (((uint)__wireBytes[__currentIndex + 2]) << 8) | (uint)__wireBytes[__currentIndex + 3];
			__currentIndex += 4;
			for ( uint __i = 0; __i < __elementCount; ++__i) {
				speedDialEntry __item = new speedDialEntry();
				if (__currentIndex == __indexLimit) {
						__success = true;
						break;
				}
				if (!__item.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) {
						__success = false;
						break;
				}
				__sequenceList.Add(__item);
			}
			return __success;
		}
		return false;
	}

	/// <summary>
	/// Writes the 4-byte big-endian count, then each entry's packed form in list order.
	/// </summary>
	void __PackHelper1(List<speedDialEntry> __member, byte[] __destination, ref int __index) {
		int __cnt = __member.Count;
		__destination[__index++] = (byte)(__cnt >> 24);
		__destination[__index++] = (byte)(__cnt >> 16);
		__destination[__index++] = (byte)(__cnt >> 8);
		__destination[__index++] = (byte)(__cnt >> 0);
		foreach (speedDialEntry __item in __member) {
			__item.PackWireBytes(__destination, ref __index);
		}
	}

	/// <summary>
	/// True only for equal-length lists whose entries match pairwise by ValueEquals.
	/// </summary>
	bool __CompareHelper1(IEnumerable<speedDialEntry> __item1, IEnumerable<speedDialEntry> __item2) {
		using (IEnumerator<speedDialEntry> __enumerator1 = __item1.GetEnumerator( ), __enumerator2 = __item2.GetEnumerator( )) {
			while (__enumerator1.MoveNext()) {
				if (!__enumerator2.MoveNext()) {
					return false;
				}
				if (!__enumerator1.Current.ValueEquals(__enumerator2.Current)) {
					return false;
				}
			}
			return !__enumerator2.MoveNext();
		}
	}
}
