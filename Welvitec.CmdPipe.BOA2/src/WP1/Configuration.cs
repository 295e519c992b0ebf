/*
 * Holds a device configuration (two flags, two lists of nested configurations, four UTF-8 strings
 * and a ModelType) and converts it to and from a length-prefixed big-endian wire record and a JSON
 * object. Packing first sizes the record through WireByteSize, then writes the members in a fixed
 * order; each list is a 4-byte count followed by every element's own packed record. Unpacking
 * reads the same order inside the record's declared length and accepts a record that ends exactly
 * at a field boundary or between list elements, leaving the rest unchanged. Both unpacking and
 * FromJson append to the two lists rather than replacing their contents.
 */
namespace Welvitec.CmdPipe.BOA2.WP1 {
	using System.Text.Json;
	using System;
	using System.Collections.Generic;
	using System.Text.Json.Nodes;


	public sealed class Configuration: IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {

		public Configuration() {
			configured = false;
			rotaryActive = false;
			buttons = new List<ControlConfiguration>();
			titleText = "";
			titleTextColorRgbHex = "";
			levelBarColorRgbHex = "";
			levelBarBackgroundColorRgbHex = "";
			deviceType = ModelType.INVALID_MODELTYPE;
			levels = new List<LevelConfiguration>();
		}
		public bool Configured {
			get {
				return configured;
			}
			set {
				configured = value;
			}
		}
		public bool RotaryActive {
			get {
				return rotaryActive;
			}
			set {
				rotaryActive = value;
			}
		}
		public List<ControlConfiguration> Buttons {
			get {
				return buttons;
			}
		}
		public string TitleText {
			get {
				return titleText;
			}
			set {
				titleText = value;
			}
		}
		public string TitleTextColorRgbHex {
			get {
				return titleTextColorRgbHex;
			}
			set {
				titleTextColorRgbHex = value;
			}
		}
		public string LevelBarColorRgbHex {
			get {
				return levelBarColorRgbHex;
			}
			set {
				levelBarColorRgbHex = value;
			}
		}
		public string LevelBarBackgroundColorRgbHex {
			get {
				return levelBarBackgroundColorRgbHex;
			}
			set {
				levelBarBackgroundColorRgbHex = value;
			}
		}
		public ModelType DeviceType {
			get {
				return deviceType;
			}
			set {
				deviceType = value;
			}
		}
		public List<LevelConfiguration> Levels {
			get {
				return levels;
			}
		}
		/// <summary>
		/// For empty lists and empty strings this is 4 prefix + 4 + 4 flags + 4 buttons count +
		/// 4×(4 length + 0 text + 1 terminator) + 4 deviceType + 4 levels count = 44. Strings are
		/// measured as UTF-8 bytes, not characters, so "é" adds 2.
		/// </summary>
		public int WireByteSize {
			get {
				return (4 + 4 + 4 + __MemberSizeHelper1(buttons) + 4 + System.Text.Encoding.UTF8.GetBytes(titleText).Length + 1 + 4 + System.Text.Encoding.UTF8.GetBytes(titleTextColorRgbHex).Length + 1 + 4 + System.Text.Encoding.UTF8.GetBytes(levelBarColorRgbHex).Length + 1 + 4 + System.Text.Encoding.UTF8.GetBytes(levelBarBackgroundColorRgbHex).Length + 1 + 4 + __MemberSizeHelper2(levels));
			}
		}
		public bool SizeIsConstant {
			get {
				return false;
			}
		}
		public Type ValueType() {
			return typeof(Configuration);
		}
		public Object AsValue() {
			return this;
		}
#pragma warning disable IDE0060
		/// <summary>
		/// Treats the whole array as one record; bytes after the declared record length are
		/// ignored.
		/// </summary>
		public bool UnpackWireBytes(byte[] __wireBytes) {
			int index = 0;
			return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
		}
#pragma warning restore IDE0060
		/// <summary>
		/// Advances __index by the declared record length only on true. Fields set and list entries
		/// added before a failure stay in the object.
		/// </summary>
		public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
			int tmpIndex = __index;
			int structSize = 0;
			// The 4-byte prefix itself must fit before the limit before it can be read.
			bool valid = (tmpIndex + 4) <= __indexLimit;

			if (valid) {
				structSize = (int)(((uint)__wireBytes[tmpIndex+0] << 24) | ((uint)__wireBytes[tmpIndex+1] << 16) | ((uint)__wireBytes[tmpIndex+2] << 8) | ((uint)__wireBytes[tmpIndex+3]));
				tmpIndex+=4;
				// A prefix of 4 or less, or one running past the caller's limit, rejects the
				// record before any field is touched.
				if ((structSize <= 4) || (structSize > (__indexLimit - __index))) {
					valid = false;
				} else {
					// The declared end now bounds every member read, including nested list
					// elements, so nothing past this record is consumed.
					__indexLimit = __index+structSize;
					if ((tmpIndex + 4) > __indexLimit) {
						valid = (tmpIndex == __indexLimit);
						goto exitSubStruct;
					}
					// Any nonzero byte among the four makes the flag true, while packing writes
					// either 0,0,0,1 or four zeros.
					configured = (bool)(((__wireBytes[tmpIndex+0] != 0) || (__wireBytes[tmpIndex+1] != 0) || (__wireBytes[tmpIndex+2] != 0) || (__wireBytes[tmpIndex+3] != 0)));
					tmpIndex+=4;
					if ((tmpIndex + 4) > __indexLimit) {
						valid = (tmpIndex == __indexLimit);
						goto exitSubStruct;
					}
					rotaryActive = (bool)(((__wireBytes[tmpIndex+0] != 0) || (__wireBytes[tmpIndex+1] != 0) || (__wireBytes[tmpIndex+2] != 0) || (__wireBytes[tmpIndex+3] != 0)));
					tmpIndex+=4;
					// A record ending right after rotaryActive is accepted with buttons, the
					// strings, deviceType and levels untouched.
					if (tmpIndex == __indexLimit) { 	// old new struct
						valid = true;
						goto exitSubStruct;
					}
					// The helper needs 4 bytes for the count, so a record that ends with 1 to 3
					// bytes after rotaryActive fails here.
					if (!__UnpackHelper1(__wireBytes, ref tmpIndex, __indexLimit, buttons)) {
						valid = false;
						goto exitSubStruct;
					}
					if ((tmpIndex + 4) > __indexLimit) {
						valid = (tmpIndex == __indexLimit);
						goto exitSubStruct;
					}
					Int32 __tempLength;
					// Each string is stored as a big-endian length that counts a trailing
					// terminator byte, then the UTF-8 bytes, then that terminator; "Hi" is 00 00
					// 00 03, 'H', 'i', 0.
					__tempLength = (Int32)(((uint)__wireBytes[tmpIndex+0] << 24) | ((uint)__wireBytes[tmpIndex+1] << 16) | ((uint)__wireBytes[tmpIndex+2] << 8) | ((uint)__wireBytes[tmpIndex+3]));
					tmpIndex+=4;
					// A negative length (high bit set) or a length running past the record's end
					// rejects the whole record.
					if ((__tempLength < 0) || (__tempLength > (__indexLimit - tmpIndex))) {
						valid = false;
						goto exitSubStruct;
					}
					// Lengths 0 and 1 both give an empty string; otherwise the last byte is
					// dropped as the terminator without checking its value, so length 3 decodes 2
					// bytes.
					if (__tempLength > 1) {
						titleText = System.Text.Encoding.UTF8.GetString(__wireBytes, tmpIndex, __tempLength-1);
					} else {
						titleText = "";
					}
					// Skipping the full length, terminator included, puts tmpIndex on the next
					// length field.
					tmpIndex+= __tempLength;
					if ((tmpIndex + 4) > __indexLimit) {
						valid = (tmpIndex == __indexLimit);
						goto exitSubStruct;
					}
					__tempLength = (Int32)(((uint)__wireBytes[tmpIndex+0] << 24) | ((uint)__wireBytes[tmpIndex+1] << 16) | ((uint)__wireBytes[tmpIndex+2] << 8) | ((uint)__wireBytes[tmpIndex+3]));
					tmpIndex+=4;
					if ((__tempLength < 0) || (__tempLength > (__indexLimit - tmpIndex))) {
						valid = false;
						goto exitSubStruct;
					}
					if (__tempLength > 1) {
						titleTextColorRgbHex = System.Text.Encoding.UTF8.GetString(__wireBytes, tmpIndex, __tempLength-1);
					} else {
						titleTextColorRgbHex = "";
					}
					tmpIndex+= __tempLength;
					if ((tmpIndex + 4) > __indexLimit) {
						valid = (tmpIndex == __indexLimit);
						goto exitSubStruct;
					}
					__tempLength = (Int32)(((uint)__wireBytes[tmpIndex+0] << 24) | ((uint)__wireBytes[tmpIndex+1] << 16) | ((uint)__wireBytes[tmpIndex+2] << 8) | ((uint)__wireBytes[tmpIndex+3]));
					tmpIndex+=4;
					if ((__tempLength < 0) || (__tempLength > (__indexLimit - tmpIndex))) {
						valid = false;
						goto exitSubStruct;
					}
					if (__tempLength > 1) {
						levelBarColorRgbHex = System.Text.Encoding.UTF8.GetString(__wireBytes, tmpIndex, __tempLength-1);
					} else {
						levelBarColorRgbHex = "";
					}
					tmpIndex+= __tempLength;
					if ((tmpIndex + 4) > __indexLimit) {
						valid = (tmpIndex == __indexLimit);
						goto exitSubStruct;
					}
					__tempLength = (Int32)(((uint)__wireBytes[tmpIndex+0] << 24) | ((uint)__wireBytes[tmpIndex+1] << 16) | ((uint)__wireBytes[tmpIndex+2] << 8) | ((uint)__wireBytes[tmpIndex+3]));
					tmpIndex+=4;
					if ((__tempLength < 0) || (__tempLength > (__indexLimit - tmpIndex))) {
						valid = false;
						goto exitSubStruct;
					}
					if (__tempLength > 1) {
						levelBarBackgroundColorRgbHex = System.Text.Encoding.UTF8.GetString(__wireBytes, tmpIndex, __tempLength-1);
					} else {
						levelBarBackgroundColorRgbHex = "";
					}
					tmpIndex+= __tempLength;
					if ((tmpIndex + 4) > __indexLimit) {
						valid = (tmpIndex == __indexLimit);
						goto exitSubStruct;
					}
					// The 4 bytes are cast straight to ModelType; the value is not checked against
					// the defined members.
					deviceType = (ModelType)(((uint)__wireBytes[tmpIndex+0] << 24) | ((uint)__wireBytes[tmpIndex+1] << 16) | ((uint)__wireBytes[tmpIndex+2] << 8) | ((uint)__wireBytes[tmpIndex+3]));
					tmpIndex+=4;
					// A record ending after deviceType is accepted with levels left as they are.
					if (tmpIndex == __indexLimit) { 	// old new member
						valid = true;
						goto exitSubStruct;
					}
					// Levels use the same count-then-records layout as buttons; any bytes left
					// inside the declared length after them are skipped by the final index
					// advance.
					if (!__UnpackHelper2(__wireBytes, ref tmpIndex, __indexLimit, levels)) {
						valid = false;
						goto exitSubStruct;
					}
				}
			}
	exitSubStruct:
			if (valid) {
				// The index moves by the declared record length, not by the bytes actually read.
				__index = __index + structSize;
			}
			return valid;
		}
		/// <summary>
		/// Sizes the buffer once and passes that size down, so the written prefix equals the
		/// allocated length.
		/// </summary>
		public byte[] PackWireBytes() {
			int __structSize = WireByteSize;
			byte[] __tempBytes = new byte[__structSize];
			int __index = 0;
			PackWireBytes(__tempBytes,ref __index, __structSize);
			return __tempBytes;
		}
		/// <summary>
		/// Needs WireByteSize free bytes in the caller's buffer from __index; the size, including
		/// all string encodings, is recomputed on each call.
		/// </summary>
		public void PackWireBytes(byte[] __destination, ref int __index) {
			PackWireBytes(__destination, ref __index, WireByteSize);
		}

		private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
			__destination[__index++] = (byte)(__structSize >> 24);
			__destination[__index++] = (byte)(__structSize >> 16);
			__destination[__index++] = (byte)(__structSize >> 8);
			__destination[__index++] = (byte)__structSize;
			// Each boolean takes 4 bytes with its value in the last one, matching the 4-byte read
			// in UnpackWireBytes.
			__destination[__index++] = (byte)0;
			__destination[__index++] = (byte)0;
			__destination[__index++] = (byte)0;
			__destination[__index++] = (byte)(configured ? 1 : 0);
			__destination[__index++] = (byte)0;
			__destination[__index++] = (byte)0;
			__destination[__index++] = (byte)0;
			__destination[__index++] = (byte)(rotaryActive ? 1 : 0);
			// Each button writes its own length-prefixed record after the count, so elements of
			// different sizes can be read back one by one.
			__PackHelper1(buttons, __destination, ref __index);
			{
				byte[] __tempStrBytes = System.Text.Encoding.UTF8.GetBytes(titleText);
				// The length written is the UTF-8 byte count plus one for the terminator written
				// after the text.
				__destination[__index++] = (byte)((__tempStrBytes.Length+1) >> 24);
				__destination[__index++] = (byte)((__tempStrBytes.Length+1) >> 16);
				__destination[__index++] = (byte)((__tempStrBytes.Length+1) >> 8);
				__destination[__index++] = (byte)(__tempStrBytes.Length+1);
				__tempStrBytes.CopyTo(__destination, __index);
				__index += __tempStrBytes.Length;
				__destination[__index++] = (byte)'\0';
			}
			{
				byte[] __tempStrBytes = System.Text.Encoding.UTF8.GetBytes(titleTextColorRgbHex);
				__destination[__index++] = (byte)((__tempStrBytes.Length+1) >> 24);
				__destination[__index++] = (byte)((__tempStrBytes.Length+1) >> 16);
				__destination[__index++] = (byte)((__tempStrBytes.Length+1) >> 8);
				__destination[__index++] = (byte)(__tempStrBytes.Length+1);
				__tempStrBytes.CopyTo(__destination, __index);
				__index += __tempStrBytes.Length;
				__destination[__index++] = (byte)'\0';
			}
			{
				byte[] __tempStrBytes = System.Text.Encoding.UTF8.GetBytes(levelBarColorRgbHex);
				__destination[__index++] = (byte)((__tempStrBytes.Length+1) >> 24);
				__destination[__index++] = (byte)((__tempStrBytes.Length+1) >> 16);
				__destination[__index++] = (byte)((__tempStrBytes.Length+1) >> 8);
				__destination[__index++] = (byte)(__tempStrBytes.Length+1);
				__tempStrBytes.CopyTo(__destination, __index);
				__index += __tempStrBytes.Length;
				__destination[__index++] = (byte)'\0';
			}
			{
				byte[] __tempStrBytes = System.Text.Encoding.UTF8.GetBytes(levelBarBackgroundColorRgbHex);
				__destination[__index++] = (byte)((__tempStrBytes.Length+1) >> 24);
				__destination[__index++] = (byte)((__tempStrBytes.Length+1) >> 16);
				__destination[__index++] = (byte)((__tempStrBytes.Length+1) >> 8);
				__destination[__index++] = (byte)(__tempStrBytes.Length+1);
				__tempStrBytes.CopyTo(__destination, __index);
				__index += __tempStrBytes.Length;
				__destination[__index++] = (byte)'\0';
			}
			// The enum is written through its UInt32 value, high byte first.
			__destination[__index++] = (byte)((UInt32)((UInt32)deviceType >> 24));
			__destination[__index++] = (byte)((UInt32)((UInt32)deviceType >> 16));
			__destination[__index++] = (byte)((UInt32)((UInt32)deviceType >> 8));
			__destination[__index++] = (byte)deviceType;
			// Levels come last, which is why a record ending after deviceType still unpacks as a
			// complete, shorter one.
			__PackHelper2(levels, __destination, ref __index);
		}

		/// <summary>
		/// deviceType is written as its enum name, and each list as a JSON array of its elements'
		/// own ToJson results.
		/// </summary>
		public JsonNode ToJson() {
			JsonObject jret = new JsonObject() {
				{ "configured", this.configured },
				{ "rotaryActive", this.rotaryActive },
				{ "buttons", __ToJsonHelper1(buttons) },
				{ "titleText", this.titleText },
				{ "titleTextColorRgbHex", this.titleTextColorRgbHex },
				{ "levelBarColorRgbHex", this.levelBarColorRgbHex },
				{ "levelBarBackgroundColorRgbHex", this.levelBarBackgroundColorRgbHex },
				{ "deviceType", this.deviceType.ToString() },
				{ "levels", __ToJsonHelper2(levels) },
			};
			return jret;
		}

		/// <summary>
		/// Every key must be present. The lists are appended to, so calling this on a populated
		/// object keeps the earlier entries.
		/// </summary>
		public void FromJson(JsonNode jvalue) {
			configured = (bool)jvalue["configured"];
			rotaryActive = (bool)jvalue["rotaryActive"];
			__FromJsonHelper1(jvalue["buttons"], buttons);
			titleText = (string)jvalue["titleText"];
			titleTextColorRgbHex = (string)jvalue["titleTextColorRgbHex"];
			levelBarColorRgbHex = (string)jvalue["levelBarColorRgbHex"];
			levelBarBackgroundColorRgbHex = (string)jvalue["levelBarBackgroundColorRgbHex"];
			// Enum.Parse reads the name written by ToJson; it also accepts a numeric string and
			// throws on a name that is not a ModelType member.
			deviceType = (ModelType)Enum.Parse(typeof(ModelType), jvalue["deviceType"].ToString());
			__FromJsonHelper2(jvalue["levels"], levels);
		}

		private JsonNode __ToJsonHelper1(List<ControlConfiguration> __member) {
			JsonArray __tempArray = new JsonArray();
			foreach (ControlConfiguration __tempMember in __member) {
				__tempArray.Add(__tempMember.ToJson());
			} 
			return __tempArray;
		}

		private JsonNode __ToJsonHelper2(List<LevelConfiguration> __member) {
			JsonArray __tempArray = new JsonArray();
			foreach (LevelConfiguration __tempMember in __member) {
				__tempArray.Add(__tempMember.ToJson());
			} 
			return __tempArray;
		}

		private void __FromJsonHelper1(JsonNode jvalue, List<ControlConfiguration> __l) {
			Welvitec.CmdPipe.BOA2.WP1.ControlConfiguration __listMember;
			// jvalue must be a JSON array; each element becomes a new ControlConfiguration filled
			// by its own FromJson.
			foreach (JsonNode jelem in (JsonArray)jvalue) {
				__listMember = new Welvitec.CmdPipe.BOA2.WP1.ControlConfiguration();
				__listMember.FromJson(jelem);
				__l.Add(__listMember);
			}
		}

		private void __FromJsonHelper2(JsonNode jvalue, List<LevelConfiguration> __l) {
			Welvitec.CmdPipe.BOA2.WP1.LevelConfiguration __listMember;
			// Same as __FromJsonHelper1, but for LevelConfiguration entries.
			foreach (JsonNode jelem in (JsonArray)jvalue) {
				__listMember = new Welvitec.CmdPipe.BOA2.WP1.LevelConfiguration();
				__listMember.FromJson(jelem);
				__l.Add(__listMember);
			}
		}

		/// <summary>
		/// Returns false for null and casts any other argument to Configuration, throwing
		/// InvalidCastException for another type. Strings compare by content, and the lists compare
		/// element by element in order.
		/// </summary>
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
			if (null == __otherObj) {
				return false;
			}

			Configuration __otherStruct = (Configuration)__otherObj;

			// 'configured' itself is a primitive
			if (configured != __otherStruct.configured) {
				return false;
			}

			// 'rotaryActive' itself is a primitive
			if (rotaryActive != __otherStruct.rotaryActive) {
				return false;
			}

			// 'buttons' is already an object!
			if (true != __CompareHelper1(buttons, __otherStruct.buttons)) {
				return false;
			}

			// 'titleText' is already an object!
			if (titleText != __otherStruct.titleText)
					return false;

			// 'titleTextColorRgbHex' is already an object!
			if (titleTextColorRgbHex != __otherStruct.titleTextColorRgbHex)
					return false;

			// 'levelBarColorRgbHex' is already an object!
			if (levelBarColorRgbHex != __otherStruct.levelBarColorRgbHex)
					return false;

			// 'levelBarBackgroundColorRgbHex' is already an object!
			if (levelBarBackgroundColorRgbHex != __otherStruct.levelBarBackgroundColorRgbHex)
					return false;

			// 'deviceType' is enum
			if (deviceType != __otherStruct.deviceType) {
				return false;
			}

			// 'levels' is already an object!
			if (true != __CompareHelper2(levels, __otherStruct.levels)) {
				return false;
			}

			return true;
		}
		private bool configured;
		private bool rotaryActive;
		/// <summary>
		/// The reference never changes; unpacking, FromJson and callers using Buttons all modify
		/// this same list in place.
		/// </summary>
		private readonly List<ControlConfiguration> buttons;
		private string titleText;
		private string titleTextColorRgbHex;
		private string levelBarColorRgbHex;
		private string levelBarBackgroundColorRgbHex;
		private ModelType deviceType;
		/// <summary>
		/// Like buttons, the list instance is fixed and only its contents change.
		/// </summary>
		private readonly List<LevelConfiguration> levels;

		// marshaling support
		private int __MemberSizeHelper1(List<ControlConfiguration> __member) {
			// Starts at 4 for the count; each element adds its own WireByteSize, including that
			// element's own prefix.
			int __size = 4;
			foreach (Welvitec.CmdPipe.BOA2.WP1.ControlConfiguration __tempMember in __member) {
				__size += __tempMember.WireByteSize;
			}
			return __size;
		}

		// marshaling support
		private int __MemberSizeHelper2(List<LevelConfiguration> __member) {
			int __size = 4;
			foreach (Welvitec.CmdPipe.BOA2.WP1.LevelConfiguration __tempMember in __member) {
				__size += __tempMember.WireByteSize;
			}
			return __size;
		}

		// marshaling support
		private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<ControlConfiguration> __sequenceList) {
			// Returns false when fewer than 4 bytes remain for the count. The count is unsigned,
			// and a large value only runs the loop until the record's end is reached.
			if ((__currentIndex + 4) <= __indexLimit) {
				UInt32 __sequenceLength;
				__sequenceLength = (uint)(((uint)__wireBytes[__currentIndex+0] << 24) | ((uint)__wireBytes[__currentIndex+1] << 16) | ((uint)__wireBytes[__currentIndex+2] << 8) | ((uint)__wireBytes[__currentIndex+3]));
				__currentIndex = __currentIndex + 4;
				for (int __seqMember = 0; __seqMember < __sequenceLength; __seqMember++) {
					Welvitec.CmdPipe.BOA2.WP1.ControlConfiguration __newMember = new Welvitec.CmdPipe.BOA2.WP1.ControlConfiguration();
					// Reaching the record's end before count elements are read returns true with
					// only those elements added; a count of 3 with two element records present
					// yields two entries.
					if (__currentIndex == __indexLimit) { 	// sequence is old
						return true;
					}
				// Each element must unpack within the parent's limit. A malformed element fails
				// the whole configuration, and elements added before it remain in the list.
				if (!__newMember.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) {
						return false;
					}
					__sequenceList.Add(__newMember);
				}
				return true;
			}
			return false;
		}

		// marshaling support
		private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<LevelConfiguration> __sequenceList) {
			// Same steps as __UnpackHelper1, but for LevelConfiguration entries.
			if ((__currentIndex + 4) <= __indexLimit) {
				UInt32 __sequenceLength;
				__sequenceLength = (uint)(((uint)__wireBytes[__currentIndex+0] << 24) | ((uint)__wireBytes[__currentIndex+1] << 16) | ((uint)__wireBytes[__currentIndex+2] << 8) | ((uint)__wireBytes[__currentIndex+3]));
				__currentIndex = __currentIndex + 4;
				for (int __seqMember = 0; __seqMember < __sequenceLength; __seqMember++) {
					Welvitec.CmdPipe.BOA2.WP1.LevelConfiguration __newMember = new Welvitec.CmdPipe.BOA2.WP1.LevelConfiguration();
					if (__currentIndex == __indexLimit) { 	// sequence is old
						return true;
					}
				if (!__newMember.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) {
						return false;
					}
					__sequenceList.Add(__newMember);
				}
				return true;
			}
			return false;
		}

		// marshaling support
		private void __PackHelper1(List<ControlConfiguration> __member, byte[] __destination, ref int __index) {
			// The count comes from List.Count as 4 big-endian bytes, followed by the elements in
			// list order, the order __UnpackHelper1 appends them back.
			int __sequenceLength = __member.Count;
			__destination[__index++] = (byte)(__sequenceLength >> 24);
			__destination[__index++] = (byte)(__sequenceLength >> 16);
			__destination[__index++] = (byte)(__sequenceLength >> 8);
			__destination[__index++] = (byte)__sequenceLength;
			foreach (Welvitec.CmdPipe.BOA2.WP1.ControlConfiguration __tempMember in __member) {
				__tempMember.PackWireBytes(__destination, ref __index);
			}
		}

		// marshaling support
		private void __PackHelper2(List<LevelConfiguration> __member, byte[] __destination, ref int __index) {
			int __sequenceLength = __member.Count;
			__destination[__index++] = (byte)(__sequenceLength >> 24);
			__destination[__index++] = (byte)(__sequenceLength >> 16);
			__destination[__index++] = (byte)(__sequenceLength >> 8);
			__destination[__index++] = (byte)__sequenceLength;
			foreach (Welvitec.CmdPipe.BOA2.WP1.LevelConfiguration __tempMember in __member) {
				__tempMember.PackWireBytes(__destination, ref __index);
			}
		}

		// marshaling support
		private bool __CompareHelper1(IEnumerable<ControlConfiguration> __item1, IEnumerable<ControlConfiguration> __item2) {
			// Walks both sequences in step; they are equal only if they have the same length and
			// each pair matches by ValueEquals in order.
			using var iter1 = __item1.GetEnumerator();
			using var iter2 = __item2.GetEnumerator();
			while (iter1.MoveNext()) {
				if (iter2.MoveNext() == false) {
					return false;
				}
				if (iter1.Current.ValueEquals(iter2.Current) == false) {
					return false;
				}
			}
			// True only if the second sequence is also exhausted, so [a, b] against [a, b, c] is
			// false.
			return iter2.MoveNext() == false;
		}

		// marshaling support
		private bool __CompareHelper2(IEnumerable<LevelConfiguration> __item1, IEnumerable<LevelConfiguration> __item2) {
			// Same element-by-element comparison as __CompareHelper1, but for LevelConfiguration.
			using var iter1 = __item1.GetEnumerator();
			using var iter2 = __item2.GetEnumerator();
			while (iter1.MoveNext()) {
				if (iter2.MoveNext() == false) {
					return false;
				}
				if (iter1.Current.ValueEquals(iter2.Current) == false) {
					return false;
				}
			}
			return iter2.MoveNext() == false;
		}

	}
}
