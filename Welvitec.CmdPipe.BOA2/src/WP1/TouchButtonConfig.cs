/*
 * Converts a touch-button description between its fields, a big-endian binary wire layout and
 * JSON. The wire layout is a 4-byte total size, a 4-byte visibility flag, then each string as a
 * 4-byte length (UTF-8 bytes plus one) followed by its bytes and a zero terminator, each enum as 4
 * bytes, and finally the nested buttonShape. WireByteSize sizes the buffer for PackWireBytes,
 * which also writes that size as the header. UnpackWireBytes reads the header, bounds every later
 * read by it, and advances the caller's index by exactly that size through FinishUnpack.
 * ValueEquals and the JSON methods visit the same fields in the same order.
 */
using System;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Collections.Generic;

namespace Welvitec.CmdPipe.BOA2.WP1
{
	/// <summary>
	/// TouchButtonConfig is the marshal/unmarshal class representing the TouchButtonConfig structure.
	/// </summary>
	public sealed class TouchButtonConfig : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		///
		/// Default constructor.
		/// 
		public TouchButtonConfig()
		{
			// Defaults are what a short wire struct leaves behind, because unpacking stops at the
			// last field present and never resets the rest.
			isVisible = false;
			// Packing and WireByteSize pass every string to Encoding.UTF8.GetBytes, which throws
			// on null, so the strings start empty rather than null.
			buttonColorRgbHex = string.Empty;
			text = string.Empty;
			textSize = ItemSize.INVALID_ITEMSIZE;
			textAlignment = ItemAlignment.INVALID_ITEMALIGNMENT;
			textColorRgbHex = string.Empty;
			iconType = IconType.INVALID_ICONTYPE;
			iconSize = ItemSize.INVALID_ITEMSIZE;
			iconAlignment = ItemAlignment.INVALID_ITEMALIGNMENT;
			iconColorRgbHex = string.Empty;
			// buttonShape is created once and is never replaced. Unpacking and FromJson update
			// this instance in place.
			buttonShape = new ButtonRect();
		}


		// ----- Wire protocol size
		
		/// <summary>
		/// Return the number of bytes that this structure will occupy in the
		/// serial wire protocol when binary marshaling is used.
		/// </summary>
		public int WireByteSize
		{
			get
			{
				// The 48 covers the seven 4-byte values (header, isVisible and five enums, 28
				// bytes) and leaves 20 bytes for buttonShape. Each string adds 4 length bytes and
				// 1 terminator to its encoded bytes. With all strings empty the result is 48 + 4×5
				// = 68, and text "OK" adds 2 more, giving 70.
				return	48 + 
				        (Encoding.UTF8.GetBytes(buttonColorRgbHex).Length + 5) +
				        (Encoding.UTF8.GetBytes(text).Length + 5) +
				        (Encoding.UTF8.GetBytes(textColorRgbHex).Length + 5) +
				        (Encoding.UTF8.GetBytes(iconColorRgbHex).Length + 5);
			}
		}

		/// <summary>
		/// Return whether the size is fixed (void/bool and integral types and typedefs thereof
		/// and structs of the preceding) or variable (everything else).
		/// </summary>
		public bool SizeIsConstant
		{
			get
			{
				// False because the four strings change the size.
				return false;
			}
		}

		/// <summary>
		/// The IBAObjectClass interface method.
		/// </summary>
		/// <returns>the type of this object</returns>
		public Type ValueType()
		{
			return typeof(TouchButtonConfig);
		}

		/// <summary>
		/// The IBAObjectClass interface method.
		/// </summary>
		/// <returns>this object</returns>
		public Object AsValue()
		{
			return this;
		}


		// ----- Unpacking

		/// <summary>
		/// Unpack the binary wire representation.
		/// </summary>
		/// <param name="__wireBytes">the wire representation</param>
		/// <returns>true:  unmarshaling was successful</returns>
		/// <returns>false: unmarshaling was unsuccessful</returns>
		public bool UnpackWireBytes(byte[] __wireBytes)
		{
			int __index = 0;
			// Starts at offset 0 and treats the whole array as available data.
			return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
		}

		/// <summary>
		/// Unpack the binary wire representation.
		/// </summary>
		/// <param name="__wireBytes">the wire representation</param>
		/// <param name="__index">at which to start unpacking, updated to be the packed byte index after this one</param>
		/// <param name="__indexLimit">the index of the first byte beyond the available wire data</param>
		/// <returns>true:  unmarshaling was successful</returns>
		/// <returns>false: unmarshaling was unsuccessful</returns>
		public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			// __pos walks the fields, and __index stays at the struct start until FinishUnpack
			// moves it.
			int __pos = __index;
			int __structSize = 0;

			if(__pos + 4 > __indexLimit)
			{
				return false;
			}
			// Big-endian, so bytes 00 00 00 44 give 68. A header with the top bit set comes out
			// negative and is rejected on the next check.
			__structSize = (__wireBytes[__pos] << 24) | (__wireBytes[__pos + 1] << 16) | (__wireBytes[__pos + 2] << 8) | __wireBytes[__pos + 3];
			__pos += 4;
			// The size counts its own 4 bytes, so 4 or less cannot hold any field. A size that
			// runs past the caller's limit is rejected before anything is read.
			if(__structSize <= 4 || __index + __structSize > __indexLimit)
			{
				return false;
			}
			// From here on, reads are bounded by the declared struct end, not the end of the
			// buffer.
			__indexLimit = __index + __structSize;

			// This check repeats before every field. A struct that ends exactly on a field
			// boundary is accepted, and the remaining fields keep their current values. Ending
			// partway through a 4-byte value fails, and so does any earlier failure, which leaves
			// fields already assigned changed.
			if(__pos + 4 > __indexLimit)
			{
				return FinishUnpack(__pos == __indexLimit, ref __index, __structSize);
			}
			// Any nonzero byte counts as true, although packing writes only 00 00 00 01 or all
			// zeros.
			isVisible = (__wireBytes[__pos] != 0 || __wireBytes[__pos + 1] != 0 || __wireBytes[__pos + 2] != 0 || __wireBytes[__pos + 3] != 0);
			__pos += 4;

			if(__pos + 4 > __indexLimit)
			{
				return FinishUnpack(__pos == __indexLimit, ref __index, __structSize);
			}

			// The length read here includes the trailing zero terminator.
			UInt32 __len02 = ((UInt32)__wireBytes[__pos] << 24) | ((UInt32)__wireBytes[__pos + 1] << 16) | ((UInt32)__wireBytes[__pos + 2] << 8) | __wireBytes[__pos + 3];
			__pos += 4;
			// The unsigned comparison also rejects lengths whose top bit is set, which would be
			// negative as Int32. A length of 10 with only 8 bytes left fails.
			if(__len02 > (UInt32)(__indexLimit - __pos))
			{
				return false;
			}
			// The terminator is dropped from the decoded text. A length of 0 or 1 both give an
			// empty string.
			if(__len02 > 1)
			{
				buttonColorRgbHex = Encoding.UTF8.GetString(__wireBytes, __pos, (Int32)(__len02 - 1));
			}
			else
			{
				buttonColorRgbHex = string.Empty;
			}
			// Skips the text and its terminator, for example 3 bytes for "OK" with length 3.
			__pos += (Int32)__len02;

			if(__pos + 4 > __indexLimit)
			{
				return FinishUnpack(__pos == __indexLimit, ref __index, __structSize);
			}

			UInt32 __len03 = ((UInt32)__wireBytes[__pos] << 24) | ((UInt32)__wireBytes[__pos + 1] << 16) | ((UInt32)__wireBytes[__pos + 2] << 8) | __wireBytes[__pos + 3];
			__pos += 4;
			if(__len03 > (UInt32)(__indexLimit - __pos))
			{
				return false;
			}
			if(__len03 > 1)
			{
				text = Encoding.UTF8.GetString(__wireBytes, __pos, (Int32)(__len03 - 1));
			}
			else
			{
				text = string.Empty;
			}
			__pos += (Int32)__len03;

			if(__pos + 4 > __indexLimit)
			{
				return FinishUnpack(__pos == __indexLimit, ref __index, __structSize);
			}
			// The raw 32-bit value is cast with no range check, so values the enum does not name
			// are kept as-is.
			textSize = (ItemSize)((__wireBytes[__pos] << 24) | (__wireBytes[__pos + 1] << 16) | (__wireBytes[__pos + 2] << 8) | __wireBytes[__pos + 3]);
			__pos += 4;
			if(__pos + 4 > __indexLimit)
			{
				return FinishUnpack(__pos == __indexLimit, ref __index, __structSize);
			}
			textAlignment = (ItemAlignment)((__wireBytes[__pos] << 24) | (__wireBytes[__pos + 1] << 16) | (__wireBytes[__pos + 2] << 8) | __wireBytes[__pos + 3]);
			__pos += 4;

			if(__pos + 4 > __indexLimit)
			{
				return FinishUnpack(__pos == __indexLimit, ref __index, __structSize);
			}

			UInt32 __len07 = ((UInt32)__wireBytes[__pos] << 24) | ((UInt32)__wireBytes[__pos + 1] << 16) | ((UInt32)__wireBytes[__pos + 2] << 8) | __wireBytes[__pos + 3];
			__pos += 4;
			if(__len07 > (UInt32)(__indexLimit - __pos))
			{
				return false;
			}
			if(__len07 > 1)
			{
				textColorRgbHex = Encoding.UTF8.GetString(__wireBytes, __pos, (Int32)(__len07 - 1));
			}
			else
			{
				textColorRgbHex = string.Empty;
			}
			__pos += (Int32)__len07;

			if(__pos + 4 > __indexLimit)
			{
				return FinishUnpack(__pos == __indexLimit, ref __index, __structSize);
			}
			iconType = (IconType)((__wireBytes[__pos] << 24) | (__wireBytes[__pos + 1] << 16) | (__wireBytes[__pos + 2] << 8) | __wireBytes[__pos + 3]);
			__pos += 4;
			if(__pos + 4 > __indexLimit)
			{
				return FinishUnpack(__pos == __indexLimit, ref __index, __structSize);
			}
			iconSize = (ItemSize)((__wireBytes[__pos] << 24) | (__wireBytes[__pos + 1] << 16) | (__wireBytes[__pos + 2] << 8) | __wireBytes[__pos + 3]);
			__pos += 4;
			if(__pos + 4 > __indexLimit)
			{
				return FinishUnpack(__pos == __indexLimit, ref __index, __structSize);
			}
			iconAlignment = (ItemAlignment)((__wireBytes[__pos] << 24) | (__wireBytes[__pos + 1] << 16) | (__wireBytes[__pos + 2] << 8) | __wireBytes[__pos + 3]);
			__pos += 4;

			if(__pos + 4 > __indexLimit)
			{
				return FinishUnpack(__pos == __indexLimit, ref __index, __structSize);
			}

			UInt32 __len11 = ((UInt32)__wireBytes[__pos] << 24) | ((UInt32)__wireBytes[__pos + 1] << 16) | ((UInt32)__wireBytes[__pos + 2] << 8) | __wireBytes[__pos + 3];
			__pos += 4;
			if(__len11 > (UInt32)(__indexLimit - __pos))
			{
				return false;
			}
			if(__len11 > 1)
			{
				iconColorRgbHex = Encoding.UTF8.GetString(__wireBytes, __pos, (Int32)(__len11 - 1));
			}
			else
			{
				iconColorRgbHex = string.Empty;
			}
			__pos += (Int32)__len11;

			// buttonShape is read only if bytes remain. When the struct ends exactly here it keeps
			// its previous contents.
			if(__pos != __indexLimit && !buttonShape.UnpackWireBytes(__wireBytes, ref __pos, __indexLimit))
			{
				return false;
			}

			// Advances by the declared size rather than __pos, so any bytes after buttonShape
			// inside the struct are skipped.
			return FinishUnpack(true, ref __index, __structSize);
		}

		/// <summary>
		/// Moves the caller's index only on success, so a failed unpack leaves the caller's
		/// position unchanged.
		/// </summary>
		private static bool FinishUnpack(bool __success, ref int __index, int __structSize)
		{
			if(__success)
			{
				__index = __index + __structSize;
			}
			return __success;
		}

		// ----- Packing

		/// <summary>
		/// Pack the binary wire representation.
		/// </summary>
		/// <returns>the wire representation</returns>
		public byte[] PackWireBytes()
		{
			// The size is computed once and used both for the buffer length and for the header, so
			// they agree.
			int __structSize = WireByteSize;
			byte[] __wireBytes = new byte[__structSize];
			int __index = 0;
			PackWireBytes(__wireBytes, ref __index, __structSize);
			return __wireBytes;
		}

		/// <summary>
		/// Pack the binary wire representation.
		/// </summary>
		/// <param name="__destination">the array into which to pack</param>
		/// <param name="__index">at which to start packing, updated to be the packed byte index after this one</param>
		public void PackWireBytes(byte[] __destination, ref int __index)
		{
			// The destination must have WireByteSize free bytes from __index. The method writes
			// without bounds checks and leaves __index just past the struct.
			PackWireBytes(__destination, ref __index, WireByteSize);
		}

		private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
		{
			// The header holds the full struct size including these 4 bytes, as UnpackWireBytes
			// expects.
			__destination[__index++] = (byte)(__structSize >> 24);
			__destination[__index++] = (byte)(__structSize >> 16);
			__destination[__index++] = (byte)(__structSize >> 8);
			__destination[__index++] = (byte)(__structSize);
			// The bool takes 4 bytes, with the value in the last byte.
			__destination[__index++] = 0;
			__destination[__index++] = 0;
			__destination[__index++] = 0;
			__destination[__index++] = (byte)(isVisible == true ? 1 : 0);

			byte[] __bytes03 = Encoding.UTF8.GetBytes(buttonColorRgbHex);
			// The length counts the zero terminator written after the bytes, so "OK" is sent as 00
			// 00 00 03 'O' 'K' 00.
			Int32 __bytes03length = __bytes03.Length + 1;

			__destination[__index++] = (byte)(__bytes03length >> 24);
			__destination[__index++] = (byte)(__bytes03length >> 16);
			__destination[__index++] = (byte)(__bytes03length >> 8);
			__destination[__index++] = (byte)(__bytes03length);

			// The byte length is used here, not the character count, so multi-byte characters are
			// sized correctly.
			__bytes03.CopyTo(__destination, __index);
			__index += __bytes03.Length;
			// Writes the zero terminator that the stored length already counts.
			__destination[__index++] = 0;

			byte[] __bytes04 = Encoding.UTF8.GetBytes(text);
			Int32 __bytes04length = __bytes04.Length + 1;

			__destination[__index++] = (byte)(__bytes04length >> 24);
			__destination[__index++] = (byte)(__bytes04length >> 16);
			__destination[__index++] = (byte)(__bytes04length >> 8);
			__destination[__index++] = (byte)(__bytes04length);

			__bytes04.CopyTo(__destination, __index);
			__index += __bytes04.Length;
			__destination[__index++] = 0;
			// Going through UInt32 sends negative enum values as their two's-complement bytes,
			// which the unpacker's Int32 cast restores.
			__destination[__index++] = (byte)((UInt32)textSize >> 24);
			__destination[__index++] = (byte)((UInt32)textSize >> 16);
			__destination[__index++] = (byte)((UInt32)textSize >> 8);
			__destination[__index++] = (byte)textSize;
			__destination[__index++] = (byte)((UInt32)textAlignment >> 24);
			__destination[__index++] = (byte)((UInt32)textAlignment >> 16);
			__destination[__index++] = (byte)((UInt32)textAlignment >> 8);
			__destination[__index++] = (byte)textAlignment;

			byte[] __bytes07 = Encoding.UTF8.GetBytes(textColorRgbHex);
			Int32 __bytes07length = __bytes07.Length + 1;

			__destination[__index++] = (byte)(__bytes07length >> 24);
			__destination[__index++] = (byte)(__bytes07length >> 16);
			__destination[__index++] = (byte)(__bytes07length >> 8);
			__destination[__index++] = (byte)(__bytes07length);

			__bytes07.CopyTo(__destination, __index);
			__index += __bytes07.Length;
			__destination[__index++] = 0;
			__destination[__index++] = (byte)((UInt32)iconType >> 24);
			__destination[__index++] = (byte)((UInt32)iconType >> 16);
			__destination[__index++] = (byte)((UInt32)iconType >> 8);
			__destination[__index++] = (byte)iconType;
			__destination[__index++] = (byte)((UInt32)iconSize >> 24);
			__destination[__index++] = (byte)((UInt32)iconSize >> 16);
			__destination[__index++] = (byte)((UInt32)iconSize >> 8);
			__destination[__index++] = (byte)iconSize;
			__destination[__index++] = (byte)((UInt32)iconAlignment >> 24);
			__destination[__index++] = (byte)((UInt32)iconAlignment >> 16);
			__destination[__index++] = (byte)((UInt32)iconAlignment >> 8);
			__destination[__index++] = (byte)iconAlignment;

			byte[] __bytes11 = Encoding.UTF8.GetBytes(iconColorRgbHex);
			Int32 __bytes11length = __bytes11.Length + 1;

			__destination[__index++] = (byte)(__bytes11length >> 24);
			__destination[__index++] = (byte)(__bytes11length >> 16);
			__destination[__index++] = (byte)(__bytes11length >> 8);
			__destination[__index++] = (byte)(__bytes11length);

			__bytes11.CopyTo(__destination, __index);
			__index += __bytes11.Length;
			__destination[__index++] = 0;

			// Written last, into space that WireByteSize's constant leaves for it.
			buttonShape.PackWireBytes(__destination, ref __index);
		}

		// ----- Json marshaling

		/// <summary>
		/// Write this object as a JSON object.
		/// </summary>
		/// <returns>the JSON object</returns>
		public JsonNode ToJson()
		{
			// Enums are written by name through ToString. A value without a name is written as its
			// number in text.
			var __jObj = new JsonObject() {
				{ "isVisible", isVisible },
				{ "buttonColorRgbHex", buttonColorRgbHex },
				{ "text", text },
				{ "textSize", textSize .ToString() },
				{ "textAlignment", textAlignment .ToString() },
				{ "textColorRgbHex", textColorRgbHex },
				{ "iconType", iconType .ToString() },
				{ "iconSize", iconSize .ToString() },
				{ "iconAlignment", iconAlignment .ToString() },
				{ "iconColorRgbHex", iconColorRgbHex },
				{ "buttonShape", buttonShape.ToJson() }
			};
			return __jObj;
		}

		/// <summary>
		/// Write the supplied JSON node value to this object.
		/// </summary>
		public void FromJson(JsonNode jvalue)
		{
			// The null-forgiving operator does no check at runtime, so a missing or wrong-typed
			// key makes the conversions throw.
			isVisible = (bool)jvalue["isVisible"]!;
			buttonColorRgbHex = (string)jvalue["buttonColorRgbHex"]!;
			text = (string)jvalue["text"]!;
			// Enum.Parse accepts either the name or the numeric text that ToJson may produce.
			// Unknown names throw ArgumentException.
			textSize = (ItemSize)Enum.Parse(typeof(ItemSize), jvalue["textSize"]!.ToString());
			textAlignment = (ItemAlignment)Enum.Parse(typeof(ItemAlignment), jvalue["textAlignment"]!.ToString());
			textColorRgbHex = (string)jvalue["textColorRgbHex"]!;
			iconType = (IconType)Enum.Parse(typeof(IconType), jvalue["iconType"]!.ToString());
			iconSize = (ItemSize)Enum.Parse(typeof(ItemSize), jvalue["iconSize"]!.ToString());
			iconAlignment = (ItemAlignment)Enum.Parse(typeof(ItemAlignment), jvalue["iconAlignment"]!.ToString());
			iconColorRgbHex = (string)jvalue["iconColorRgbHex"]!;
			// Fills the existing buttonShape rather than replacing it.
			buttonShape.FromJson(jvalue["buttonShape"]);
		}

		/// <summary>
		/// Check whether an object is value-wise equal to the supplied object.
		/// </summary>
		/// <returns>true if value-wise equal</returns>
		/// <returns>false if not value-wise equal</returns>
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			// Any object of another type makes the cast below throw InvalidCastException rather
			// than return false.
			if(__otherObj == null)
			{
				return false;
			}
			TouchButtonConfig o = (TouchButtonConfig)__otherObj;
			if(this.isVisible != o.isVisible)
			{
				return false;
			}
			// String == compares content ordinally, with case mattering.
			if(this.buttonColorRgbHex != o.buttonColorRgbHex)
			{
				return false;
			}
			if(this.text != o.text)
			{
				return false;
			}
			if(this.textSize != o.textSize)
			{
				return false;
			}
			if(this.textAlignment != o.textAlignment)
			{
				return false;
			}
			if(this.textColorRgbHex != o.textColorRgbHex)
			{
				return false;
			}
			if(this.iconType != o.iconType)
			{
				return false;
			}
			if(this.iconSize != o.iconSize)
			{
				return false;
			}
			if(this.iconAlignment != o.iconAlignment)
			{
				return false;
			}
			if(this.iconColorRgbHex != o.iconColorRgbHex)
			{
				return false;
			}
			// Nested equality is delegated to ButtonRect's own ValueEquals.
			if(!this.buttonShape.ValueEquals(o.buttonShape))
			{
				return false;
			}
			return true;
		}

		// ----- Fields
		private bool isVisible;
		/// <summary>
		/// isVisible
		/// </summary>
		public bool IsVisible
		{
			get { return isVisible; }
			set { isVisible = value; }
		}
		private		   string buttonColorRgbHex;
		/// <summary>
		/// buttonColorRgbHex
		/// </summary>
		public  		  string ButtonColorRgbHex
		{
			get { return buttonColorRgbHex; }
			set { buttonColorRgbHex = value; }
		}
		private		   string text;
		/// <summary>
		/// text
		/// </summary>
		public  		  string Text
		{
			get { return text; }
			set { text = value; }
		}
		private		   ItemSize textSize;
		/// <summary>
		/// textSize
		/// </summary>
		public  		  ItemSize TextSize
		{
			get { return textSize; }
			set { textSize = value; }
		}
		private		   ItemAlignment textAlignment;
		/// <summary>
		/// textAlignment
		/// </summary>
		public  		  ItemAlignment TextAlignment
		{
			get { return textAlignment; }
			set { textAlignment = value; }
		}
		private		   string textColorRgbHex;
		/// <summary>
		/// textColorRgbHex
		/// </summary>
		public  		  string TextColorRgbHex
		{
			get { return textColorRgbHex; }
			set { textColorRgbHex = value; }
		}
		private		   IconType iconType;
		/// <summary>
		/// iconType
		/// </summary>
		public  		  IconType IconType
		{
			get { return iconType; }
			set { iconType = value; }
		}
		private		   ItemSize iconSize;
		/// <summary>
		/// iconSize
		/// </summary>
		public  		  ItemSize IconSize
		{
			get { return iconSize; }
			set { iconSize = value; }
		}
		private		   ItemAlignment iconAlignment;
		/// <summary>
		/// iconAlignment
		/// </summary>
		public  		  ItemAlignment IconAlignment
		{
			get { return iconAlignment; }
			set { iconAlignment = value; }
		}
		private		   string iconColorRgbHex;
		/// <summary>
		/// iconColorRgbHex
		/// </summary>
		public  		  string IconColorRgbHex
		{
			get { return iconColorRgbHex; }
			set { iconColorRgbHex = value; }
		}
		/// <summary>
		/// The field is readonly, so callers change the shape only through the instance's own
		/// members or setters.
		/// </summary>
		private readonly  ButtonRect buttonShape;
		/// <summary>
		/// buttonShape
		/// </summary>
		public ButtonRect ButtonShape
		{
			// There is no setter. Callers get the shared instance itself, and changes made to it
			// are packed with this object.
			get { return buttonShape; }
		}
	}
}
