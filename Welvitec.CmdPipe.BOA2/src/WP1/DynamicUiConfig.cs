/*
 * Holds nine button-appearance settings (four strings and five enums) and converts them to and
 * from a big-endian binary frame and a JSON object. The frame starts with a 4-byte total length
 * that counts itself, followed by the fields in declaration order. Both packing entry points size
 * the frame from WireByteSize, so WireByteSize must agree with what the private PackWireBytes
 * writes. UnpackWireBytes reads the fields back in the same order and accepts a frame that ends
 * after any complete field. ToJson and FromJson use the field names as keys and the enum member
 * names as values, and ValueEquals compares all nine fields.
 */
using Welvitec.CmdPipe.BWCP;
using Welvitec.CmdPipe.BOA2;
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using System.Text;

namespace Welvitec.CmdPipe.BOA2.WP1 {
using __UIntWireType = System.UInt32;
using __IntWireType = System.Int32;

/// <summary>
/// The order of the fields here matches the order PackWireBytes writes them and UnpackWireBytes
/// reads them. Adding or reordering a field means changing WireByteSize, both pack paths, the
/// unpack path, ToJson, FromJson and ValueEquals together.
/// </summary>
public sealed class DynamicUiConfig : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
	string buttonColorRgbHex;
	string buttonText;
	ItemSize buttonTextSize;
	string buttonTextColorRgbHex;
	ItemAlignment buttonTextAlignment;
	IconType buttonIconType;
	ItemSize buttonIconSize;
	string buttonIconColorRgbHex;
	ItemAlignment buttonIconAlignment;

	/// <summary>
	/// Every string starts empty and every enum starts at its INVALID_ member. When a frame ends
	/// before a field, that field keeps whatever value it had, so on a fresh instance the omitted
	/// trailing fields report these defaults.
	/// </summary>
	public DynamicUiConfig()
	 {
		buttonColorRgbHex = String.Empty;
		buttonText = String.Empty;
		buttonTextSize = ItemSize.INVALID_ITEMSIZE;
		buttonTextColorRgbHex = String.Empty;
		buttonTextAlignment = ItemAlignment.INVALID_ITEMALIGNMENT;
		buttonIconType = IconType.INVALID_ICONTYPE;
		buttonIconSize = ItemSize.INVALID_ITEMSIZE;
		buttonIconColorRgbHex = String.Empty;
		buttonIconAlignment = ItemAlignment.INVALID_ITEMALIGNMENT;
	 }

	/// <summary>
	/// Setters store the value as given and do not turn null into an empty string. A null string
	/// would make the Encoding.UTF8.GetBytes calls in WireByteSize and packing throw.
	/// </summary>
	public string ButtonColorRgbHex { get { return buttonColorRgbHex; } set { buttonColorRgbHex = value; } }
	public string ButtonText { get { return buttonText; } set { buttonText = value; } }
	public ItemSize ButtonTextSize { get { return buttonTextSize; } set { buttonTextSize = value; } }
	public string ButtonTextColorRgbHex { get { return buttonTextColorRgbHex; } set { buttonTextColorRgbHex = value; } }
	public ItemAlignment ButtonTextAlignment { get { return buttonTextAlignment; } set { buttonTextAlignment = value; } }
	public IconType ButtonIconType { get { return buttonIconType; } set { buttonIconType = value; } }
	public ItemSize ButtonIconSize { get { return buttonIconSize; } set { buttonIconSize = value; } }
	public string ButtonIconColorRgbHex { get { return buttonIconColorRgbHex; } set { buttonIconColorRgbHex = value; } }
	public ItemAlignment ButtonIconAlignment { get { return buttonIconAlignment; } set { buttonIconAlignment = value; } }

	/// <summary>
	/// The frame length is 24 bytes for the length prefix and the five enums, plus, for each
	/// string, its UTF-8 byte count and 5 (a 4-byte length prefix and 1 terminating zero). With
	/// every string empty the result is 44, and a buttonText of "OK" raises it to 46.
	/// </summary>
	public int WireByteSize
	{
		get
		{
			int __structSize = 4 + 4 + 4 + 4 + 4 + 4;	// for structureSize and the five enum fields
			__structSize += Encoding.UTF8.GetBytes(buttonColorRgbHex).Length + 5;
			__structSize += Encoding.UTF8.GetBytes(buttonText).Length + 5;
			__structSize += Encoding.UTF8.GetBytes(buttonTextColorRgbHex).Length + 5;
			__structSize += Encoding.UTF8.GetBytes(buttonIconColorRgbHex).Length + 5;

			return __structSize;
		}
	}

	/// <summary>
	/// Returns false because the four strings make the frame length depend on content.
	/// </summary>
	public bool SizeIsConstant { get { return false; } }
    public Type ValueType() { return typeof(DynamicUiConfig); }
    public object AsValue() { return this; }

	/// <summary>
	/// Decodes one frame starting at offset 0, bounded by the whole array. Any bytes after the
	/// frame's declared length are ignored.
	/// </summary>
	public bool UnpackWireBytes(byte[] __wireBytes) 
	{ 
	int __index = 0;
	return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
	}
    
	/// <summary>
	/// Reads one frame at __index without reading past __indexLimit. On failure __index is left
	/// unchanged, but fields decoded before the failing field keep their new values.
	/// </summary>
	public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
	{
		int __readIndex = __index;
		int __structSize = 0;
		bool __unpackOk = (__readIndex + 4 <= __indexLimit);

		if(__unpackOk)
		{
			// This is the big-endian total length, including these 4 bytes. A value of 4 or less,
			// including one with the top bit set (which reads as negative), or a frame running
			// past __indexLimit rejects it.
			__structSize = (__wireBytes[__readIndex++] << 24) | (__wireBytes[__readIndex++] << 16) | (__wireBytes[__readIndex++] << 8) | __wireBytes[__readIndex++];
			if((__structSize <= 4) || (__index + __structSize > __indexLimit))
			{
				__unpackOk = false;
			}
			else
			{
				// From here on, the limit is the end of this frame, so no field can read into the
				// data that follows it.
				__indexLimit = __index + __structSize;
				if(__readIndex + 4 > __indexLimit)
				{
					// With fewer than 4 bytes left, the frame is valid only if it ends exactly
					// here. This lets a shorter frame omit all trailing fields, while a stray 1 to
					// 3 bytes make it fail. The same test repeats before every later field.
					__unpackOk = (__readIndex == __indexLimit);
				}	
				else
				{
					// The string length prefix counts the UTF-8 bytes plus the terminating zero.
					// The int cast turns values of 2^31 or more negative, so they are rejected
					// along with lengths that run past the frame end.
					uint __size = (uint)((__wireBytes[__readIndex++] << 24) | (__wireBytes[__readIndex++] << 16) | (__wireBytes[__readIndex++] << 8) | __wireBytes[__readIndex++]);
					if((int)__size < 0 || (int)__size > __indexLimit - __readIndex) { __unpackOk = false; }
					else
					{
						// Decodes size-1 bytes and drops the last byte without checking that it is
						// zero. A size of 0 or 1 yields an empty string, and the read position
						// still moves by size. For example, size 3 over 'O','K',0 gives "OK" and
						// advances 3.
						if(__size > 1)
						{	buttonColorRgbHex = Encoding.UTF8.GetString(__wireBytes, __readIndex, (int)__size-1); }
						else
						{	buttonColorRgbHex = String.Empty; }
						__readIndex += (int)__size;	

						if(__readIndex + 4 > __indexLimit)
						{
							__unpackOk = (__readIndex == __indexLimit);
						}	
						else
						{
							__size = (uint)((__wireBytes[__readIndex++] << 24) | (__wireBytes[__readIndex++] << 16) | (__wireBytes[__readIndex++] << 8) | __wireBytes[__readIndex++]);
							if((int)__size < 0 || (int)__size > __indexLimit - __readIndex) { __unpackOk = false; }
							else
							{
								if(__size > 1)
								{	buttonText = Encoding.UTF8.GetString(__wireBytes, __readIndex, (int)__size-1); }
								else
								{	buttonText = String.Empty; }
								__readIndex += (int)__size;	

								if(__readIndex + 4 > __indexLimit)
								{
									__unpackOk = (__readIndex == __indexLimit);
								}	
								else
								{
									// Each enum is read as a signed big-endian 32-bit integer and
									// cast directly. Any value is stored as is, even one that
									// names no member.
									buttonTextSize = (ItemSize)((__wireBytes[__readIndex++] << 24) | (__wireBytes[__readIndex++] << 16) | (__wireBytes[__readIndex++] << 8) | __wireBytes[__readIndex++]);
									if(__readIndex + 4 > __indexLimit)
									{
										__unpackOk = (__readIndex == __indexLimit);
									}	
									else
									{
										__size = (uint)((__wireBytes[__readIndex++] << 24) | (__wireBytes[__readIndex++] << 16) | (__wireBytes[__readIndex++] << 8) | __wireBytes[__readIndex++]);
										if((int)__size < 0 || (int)__size > __indexLimit - __readIndex) { __unpackOk = false; }
										else
										{
											if(__size > 1)
											{	buttonTextColorRgbHex = Encoding.UTF8.GetString(__wireBytes, __readIndex, (int)__size-1); }
											else
											{	buttonTextColorRgbHex = String.Empty; }
											__readIndex += (int)__size;	

											if(__readIndex + 4 > __indexLimit)
											{
												__unpackOk = (__readIndex == __indexLimit);
											}	
											else
											{
												buttonTextAlignment = (ItemAlignment)((__wireBytes[__readIndex++] << 24) | (__wireBytes[__readIndex++] << 16) | (__wireBytes[__readIndex++] << 8) | __wireBytes[__readIndex++]);
												if(__readIndex + 4 > __indexLimit)
												{
													__unpackOk = (__readIndex == __indexLimit);
												}	
												else
												{
													buttonIconType = (IconType)((__wireBytes[__readIndex++] << 24) | (__wireBytes[__readIndex++] << 16) | (__wireBytes[__readIndex++] << 8) | __wireBytes[__readIndex++]);
													if(__readIndex + 4 > __indexLimit)
													{
														__unpackOk = (__readIndex == __indexLimit);
													}	
													else
													{
														buttonIconSize = (ItemSize)((__wireBytes[__readIndex++] << 24) | (__wireBytes[__readIndex++] << 16) | (__wireBytes[__readIndex++] << 8) | __wireBytes[__readIndex++]);
														if(__readIndex + 4 > __indexLimit)
														{
															__unpackOk = (__readIndex == __indexLimit);
														}	
														else
														{
															__size = (uint)((__wireBytes[__readIndex++] << 24) | (__wireBytes[__readIndex++] << 16) | (__wireBytes[__readIndex++] << 8) | __wireBytes[__readIndex++]);
															if((int)__size < 0 || (int)__size > __indexLimit - __readIndex) { __unpackOk = false; }
															else
															{
																if(__size > 1)
																{	buttonIconColorRgbHex = Encoding.UTF8.GetString(__wireBytes, __readIndex, (int)__size-1); }
																else
																{	buttonIconColorRgbHex = String.Empty; }
																__readIndex += (int)__size;	

																if(__readIndex + 4 > __indexLimit)
																{
																	__unpackOk = (__readIndex == __indexLimit);
																}	
																else
																{
																	// This is the last known field. Any bytes left in
																	// the frame after it are not read.
																	buttonIconAlignment = (ItemAlignment)((__wireBytes[__readIndex++] << 24) | (__wireBytes[__readIndex++] << 16) | (__wireBytes[__readIndex++] << 8) | __wireBytes[__readIndex++]);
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
					}
				}
			}
		}
		// Advancing by __structSize rather than __readIndex keeps the caller aligned to the next
		// frame, even when this frame carries extra bytes that this type does not read.
		if(__unpackOk) { __index += __structSize; }
		return __unpackOk;
	}

	/// <summary>
	/// Allocates a buffer of exactly WireByteSize bytes and fills it from offset 0.
	/// </summary>
	public byte[] PackWireBytes()
	{
		int __structSize = WireByteSize;
	    byte[] __wireBytes = new byte[__structSize];
	    int __index = 0;
PackWireBytes(__wireBytes, ref __index, __structSize);
return __wireBytes;
}

	/// <summary>
	/// Writes the frame into an existing buffer at __index and advances __index past it. The caller
	/// must provide at least WireByteSize bytes from __index; otherwise an IndexOutOfRangeException
	/// is thrown partway through, after some bytes have already been written.
	/// </summary>
	public void PackWireBytes(byte[] __destination, ref int __index)
	{
		int __structSize = WireByteSize;
		PackWireBytes(__destination, ref __index, __structSize);
	}

	/// <summary>
	/// Writes each multi-byte value most significant byte first, in the same order UnpackWireBytes
	/// reads. __structSize goes out as the leading length and must equal 4 plus the bytes that
	/// follow it.
	/// </summary>
	private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
	{
		__destination[__index++] = (byte)(__structSize >> 24);
		__destination[__index++] = (byte)(__structSize >> 16);
		__destination[__index++] = (byte)(__structSize >> 8);
		__destination[__index++] = (byte)(__structSize);
		byte[] __buttonColorRgbHexStrBytes = Encoding.UTF8.GetBytes(buttonColorRgbHex);
		// The length field is the byte count plus 1 for the zero written after the bytes. An empty
		// string therefore takes 5 bytes: 00 00 00 01 00.
		int __buttonColorRgbHexStrSize = __buttonColorRgbHexStrBytes.Length + 1;
		__destination[__index++] = (byte)(__buttonColorRgbHexStrSize >> 24);
		__destination[__index++] = (byte)(__buttonColorRgbHexStrSize >> 16);
		__destination[__index++] = (byte)(__buttonColorRgbHexStrSize >> 8);
		__destination[__index++] = (byte)(__buttonColorRgbHexStrSize);
		__buttonColorRgbHexStrBytes.CopyTo(__destination, __index);
		__index += __buttonColorRgbHexStrBytes.Length;
		__destination[__index++] = (byte)(0);		
		byte[] __buttonTextStrBytes = Encoding.UTF8.GetBytes(buttonText);
		int __buttonTextStrSize = __buttonTextStrBytes.Length + 1;
		__destination[__index++] = (byte)(__buttonTextStrSize >> 24);
		__destination[__index++] = (byte)(__buttonTextStrSize >> 16);
		__destination[__index++] = (byte)(__buttonTextStrSize >> 8);
		__destination[__index++] = (byte)(__buttonTextStrSize);
		__buttonTextStrBytes.CopyTo(__destination, __index);
		__index += __buttonTextStrBytes.Length;
		// Enums are cast to uint and shifted unsigned, so each byte comes from the
		// two's-complement bit pattern. A negative member value round-trips through the signed
		// read in UnpackWireBytes.
		__destination[__index++] = (byte)(0);		__destination[__index++] = (byte)((uint)buttonTextSize >>> 24);
		__destination[__index++] = (byte)((uint)buttonTextSize >>> 16);
		__destination[__index++] = (byte)((uint)buttonTextSize >>> 8);
		__destination[__index++] = (byte)((uint)buttonTextSize);
		byte[] __buttonTextColorRgbHexStrBytes = Encoding.UTF8.GetBytes(buttonTextColorRgbHex);
		int __buttonTextColorRgbHexStrSize = __buttonTextColorRgbHexStrBytes.Length + 1;
		__destination[__index++] = (byte)(__buttonTextColorRgbHexStrSize >> 24);
		__destination[__index++] = (byte)(__buttonTextColorRgbHexStrSize >> 16);
		__destination[__index++] = (byte)(__buttonTextColorRgbHexStrSize >> 8);
		__destination[__index++] = (byte)(__buttonTextColorRgbHexStrSize);
		__buttonTextColorRgbHexStrBytes.CopyTo(__destination, __index);
		__index += __buttonTextColorRgbHexStrBytes.Length;
		__destination[__index++] = (byte)(0);		__destination[__index++] = (byte)((uint)buttonTextAlignment >>> 24);
		__destination[__index++] = (byte)((uint)buttonTextAlignment >>> 16);
		__destination[__index++] = (byte)((uint)buttonTextAlignment >>> 8);
		__destination[__index++] = (byte)((uint)buttonTextAlignment);
		__destination[__index++] = (byte)((uint)buttonIconType >>> 24);
		__destination[__index++] = (byte)((uint)buttonIconType >>> 16);
		__destination[__index++] = (byte)((uint)buttonIconType >>> 8);
		__destination[__index++] = (byte)((uint)buttonIconType);
		__destination[__index++] = (byte)((uint)buttonIconSize >>> 24);
		__destination[__index++] = (byte)((uint)buttonIconSize >>> 16);
		__destination[__index++] = (byte)((uint)buttonIconSize >>> 8);
		__destination[__index++] = (byte)((uint)buttonIconSize);
		byte[] __buttonIconColorRgbHexStrBytes = Encoding.UTF8.GetBytes(buttonIconColorRgbHex);
		int __buttonIconColorRgbHexStrSize = __buttonIconColorRgbHexStrBytes.Length + 1;
		__destination[__index++] = (byte)(__buttonIconColorRgbHexStrSize >> 24);
		__destination[__index++] = (byte)(__buttonIconColorRgbHexStrSize >> 16);
		__destination[__index++] = (byte)(__buttonIconColorRgbHexStrSize >> 8);
		__destination[__index++] = (byte)(__buttonIconColorRgbHexStrSize);
		__buttonIconColorRgbHexStrBytes.CopyTo(__destination, __index);
		__index += __buttonIconColorRgbHexStrBytes.Length;
		__destination[__index++] = (byte)(0);		__destination[__index++] = (byte)((uint)buttonIconAlignment >>> 24);
		__destination[__index++] = (byte)((uint)buttonIconAlignment >>> 16);
		__destination[__index++] = (byte)((uint)buttonIconAlignment >>> 8);
		__destination[__index++] = (byte)((uint)buttonIconAlignment);
}

	/// <summary>
	/// Strings are written as given and enums as their member names, whereas wire frames carry the
	/// numeric enum values.
	/// </summary>
	public JsonNode ToJson()
    {
        return new JsonObject{
        {"buttonColorRgbHex", buttonColorRgbHex},
        {"buttonText", buttonText},
        {"buttonTextSize", buttonTextSize.ToString()},
        {"buttonTextColorRgbHex", buttonTextColorRgbHex},
        {"buttonTextAlignment", buttonTextAlignment.ToString()},
        {"buttonIconType", buttonIconType.ToString()},
        {"buttonIconSize", buttonIconSize.ToString()},
        {"buttonIconColorRgbHex", buttonIconColorRgbHex},
        {"buttonIconAlignment", buttonIconAlignment.ToString()}
        };
    }

    /// <summary>
    /// Reverses ToJson key by key. Enum.Parse takes member names or numeric strings and throws on
    /// unknown text. A missing enum key gives a null node whose ToString call throws, and a missing
    /// string key sets that field to null. Fields assigned before any exception keep their new
    /// values.
    /// </summary>
    public void FromJson(JsonNode jvalue)
    {
        buttonColorRgbHex = (string) jvalue["buttonColorRgbHex"];
        buttonText = (string) jvalue["buttonText"];
        buttonTextSize = (ItemSize) Enum.Parse(typeof(ItemSize), jvalue["buttonTextSize"].ToString());
        buttonTextColorRgbHex = (string) jvalue["buttonTextColorRgbHex"];
        buttonTextAlignment = (ItemAlignment) Enum.Parse(typeof(ItemAlignment), jvalue["buttonTextAlignment"].ToString());
        buttonIconType = (IconType) Enum.Parse(typeof(IconType), jvalue["buttonIconType"].ToString());
        buttonIconSize = (ItemSize) Enum.Parse(typeof(ItemSize), jvalue["buttonIconSize"].ToString());
        buttonIconColorRgbHex = (string) jvalue["buttonIconColorRgbHex"];
        buttonIconAlignment = (ItemAlignment) Enum.Parse(typeof(ItemAlignment), jvalue["buttonIconAlignment"].ToString());
	}

	/// <summary>
	/// Returns false for null and compares all nine fields, using ordinal equality for the strings.
	/// An argument of another IBAWireStructMarshalingClass type makes the cast throw
	/// InvalidCastException instead of returning false.
	/// </summary>
	public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
	{
		if(__otherObj == null)
		{ return false; }

		var __other = (DynamicUiConfig)__otherObj;

		if(this.buttonColorRgbHex != __other.buttonColorRgbHex)
		{ return false; }
		if(this.buttonText != __other.buttonText)
		{ return false; }
		if(this.buttonTextSize != __other.buttonTextSize)
		{ return false; }
		if(this.buttonTextColorRgbHex != __other.buttonTextColorRgbHex)
		{ return false; }
		if(this.buttonTextAlignment != __other.buttonTextAlignment)
		{ return false; }
		if(this.buttonIconType != __other.buttonIconType)
		{ return false; }
		if(this.buttonIconSize != __other.buttonIconSize)
		{ return false; }
		if(this.buttonIconColorRgbHex != __other.buttonIconColorRgbHex)
		{ return false; }
		if(this.buttonIconAlignment != __other.buttonIconAlignment)
		{ return false; }
		return true;
	}
}

} // end namespace
