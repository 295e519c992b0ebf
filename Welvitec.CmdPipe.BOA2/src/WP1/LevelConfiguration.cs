/*
 * Holds a uint id, a ControlTransition enum, a string and a signed 32-bit delta, and converts them
 * to and from a big-endian binary frame and a JSON object. Packing sizes the frame with
 * WireByteSize and writes a 4-byte total length followed by the fields in declaration order.
 * UnpackWireBytes reads them back in that order and accepts a frame that ends after any complete
 * field. ToJson and FromJson key each value by its field name and write the enum as its member
 * name.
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

public sealed class LevelConfiguration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
	private __UIntWireType controlId;
	private ControlTransition transitionId;
	private string attributeIdentifier;
	private int encoderDelta;

	/// <summary>
	/// A fresh instance has id and delta 0, an INVALID_ transition and an empty string. These
	/// values remain for any trailing fields that a short frame leaves out.
	/// </summary>
	public LevelConfiguration()
	 {
		controlId = 0;
		transitionId = ControlTransition.INVALID_CONTROLTRANSITION;
		attributeIdentifier = String.Empty;
		encoderDelta = 0;
	 }

	public uint ControlId { get { return controlId; } set { controlId = value; } }
	public ControlTransition TransitionId { get { return transitionId; } set { transitionId = value; } }
	public string AttributeIdentifier { get { return attributeIdentifier; } set { attributeIdentifier = value; } }
	public int EncoderDelta { get { return encoderDelta; } set { encoderDelta = value; } }

	/// <summary>
	/// The frame length is 4 (length) + 4 (controlId) + 4 (transitionId) + the string bytes + 5 + 4
	/// (encoderDelta), which is 21 plus the UTF-8 length of attributeIdentifier. For example, "ab"
	/// gives 23.
	/// </summary>
	public int WireByteSize
	{
		get
		{
			int __structSize = 4;	// for structureSize
			__structSize += 4 + 4;
			__structSize += Encoding.UTF8.GetBytes(attributeIdentifier).Length + 5;
			__structSize += 4;

			return __structSize;
		}
	}

	public bool SizeIsConstant { get { return false; } }
    public Type ValueType() { return typeof(LevelConfiguration); }
    public object AsValue() { return this; }

	public bool UnpackWireBytes(byte[] __wireBytes) 
	{ 
	int __index = 0;
	return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
	}
    
	/// <summary>
	/// Uses the same frame rules as DynamicUiConfig. The total length must be above 4 and within
	/// __indexLimit, and reads stay inside that length. A frame may stop only exactly at a field
	/// boundary. On success __index advances by the declared length; on failure it is left
	/// unchanged.
	/// </summary>
	public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
	{
		int __readIndex = __index;
		int __structSize = 0;
		bool __unpackOk = (__readIndex + 4 <= __indexLimit);

		if(__unpackOk)
		{
			__structSize = (__wireBytes[__readIndex++] << 24) | (__wireBytes[__readIndex++] << 16) | (__wireBytes[__readIndex++] << 8) | __wireBytes[__readIndex++];
			if((__structSize <= 4) || (__index + __structSize > __indexLimit))
			{
				__unpackOk = false;
			}
			else
			{
				__indexLimit = __index + __structSize;
				if(__readIndex + 4 > __indexLimit)
				{
					__unpackOk = (__readIndex == __indexLimit);
				}	
				else
				{
					controlId = (uint)((__wireBytes[__readIndex++] << 24) | (__wireBytes[__readIndex++] << 16) | (__wireBytes[__readIndex++] << 8) | __wireBytes[__readIndex++]);
					if(__readIndex + 4 > __indexLimit)
					{
						__unpackOk = (__readIndex == __indexLimit);
					}	
					else
					{
						transitionId = (ControlTransition)((__wireBytes[__readIndex++] << 24) | (__wireBytes[__readIndex++] << 16) | (__wireBytes[__readIndex++] << 8) | __wireBytes[__readIndex++]);
						if(__readIndex + 4 > __indexLimit)
						{
							__unpackOk = (__readIndex == __indexLimit);
						}	
						else
						{
							// The length prefix counts the terminating zero, so size-1 bytes are
							// decoded, and a size of 0 or 1 gives an empty string.
							uint __size = (uint)((__wireBytes[__readIndex++] << 24) | (__wireBytes[__readIndex++] << 16) | (__wireBytes[__readIndex++] << 8) | __wireBytes[__readIndex++]);
							if((int)__size < 0 || (int)__size > __indexLimit - __readIndex) { __unpackOk = false; }
							else
							{
								if(__size > 1)
								{	attributeIdentifier = Encoding.UTF8.GetString(__wireBytes, __readIndex, (int)__size-1); }
								else
								{	attributeIdentifier = String.Empty; }
								__readIndex += (int)__size;	

								if(__readIndex + 4 > __indexLimit)
								{
									__unpackOk = (__readIndex == __indexLimit);
								}	
								else
								{
									// OR-ing the four bytes into an int restores a negative delta,
									// so FF FF FF FF reads back as -1.
									encoderDelta = (int)((__wireBytes[__readIndex++] << 24) | (__wireBytes[__readIndex++] << 16) | (__wireBytes[__readIndex++] << 8) | __wireBytes[__readIndex++]);
								}
							}
						}
					}
				}
			}
		}
		if(__unpackOk) { __index += __structSize; }
		return __unpackOk;
	}

	public byte[] PackWireBytes()
	{
		int __structSize = WireByteSize;
	    byte[] __wireBytes = new byte[__structSize];
	    int __index = 0;
PackWireBytes(__wireBytes, ref __index, __structSize);
return __wireBytes;
}

	/// <summary>
	/// The caller's buffer must hold WireByteSize bytes from __index.
	/// </summary>
	public void PackWireBytes(byte[] __destination, ref int __index)
	{
		int __structSize = WireByteSize;
		PackWireBytes(__destination, ref __index, __structSize);
	}

	/// <summary>
	/// controlId is shifted as a uint, and encoderDelta uses a signed shift. Because the byte cast
	/// keeps only the low 8 bits, -1 is written as FF FF FF FF either way.
	/// </summary>
	private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
	{
		__destination[__index++] = (byte)(__structSize >> 24);
		__destination[__index++] = (byte)(__structSize >> 16);
		__destination[__index++] = (byte)(__structSize >> 8);
		__destination[__index++] = (byte)(__structSize);
		__destination[__index++] = (byte)(controlId >> 24);
		__destination[__index++] = (byte)(controlId >> 16);
		__destination[__index++] = (byte)(controlId >> 8);
		__destination[__index++] = (byte)(controlId);
		__destination[__index++] = (byte)((uint)transitionId >>> 24);
		__destination[__index++] = (byte)((uint)transitionId >>> 16);
		__destination[__index++] = (byte)((uint)transitionId >>> 8);
		__destination[__index++] = (byte)((uint)transitionId);
		byte[] __attributeIdentifierStrBytes = Encoding.UTF8.GetBytes(attributeIdentifier);
		int __attributeIdentifierStrSize = __attributeIdentifierStrBytes.Length + 1;
		__destination[__index++] = (byte)(__attributeIdentifierStrSize >> 24);
		__destination[__index++] = (byte)(__attributeIdentifierStrSize >> 16);
		__destination[__index++] = (byte)(__attributeIdentifierStrSize >> 8);
		__destination[__index++] = (byte)(__attributeIdentifierStrSize);
		__attributeIdentifierStrBytes.CopyTo(__destination, __index);
		__index += __attributeIdentifierStrBytes.Length;
		__destination[__index++] = (byte)(0);		__destination[__index++] = (byte)(encoderDelta >> 24);
		__destination[__index++] = (byte)(encoderDelta >> 16);
		__destination[__index++] = (byte)(encoderDelta >> 8);
		__destination[__index++] = (byte)(encoderDelta);
}

	/// <summary>
	/// controlId and encoderDelta are written as JSON numbers, and transitionId as its member name.
	/// </summary>
	public JsonNode ToJson()
    {
        return new JsonObject{
        {"controlId", controlId},
        {"transitionId", transitionId.ToString()},
        {"attributeIdentifier", attributeIdentifier},
        {"encoderDelta", encoderDelta}
        };
    }

    /// <summary>
    /// A missing or non-numeric controlId or encoderDelta throws during the cast, as does a
    /// transitionId that names no member. Fields assigned before the throw keep their new values.
    /// </summary>
    public void FromJson(JsonNode jvalue)
    {
        controlId = (uint) jvalue["controlId"];
        transitionId = (ControlTransition) Enum.Parse(typeof(ControlTransition), jvalue["transitionId"].ToString());
        attributeIdentifier = (string) jvalue["attributeIdentifier"];
        encoderDelta = (int) jvalue["encoderDelta"];
	}

	/// <summary>
	/// Returns false for null, while any other type makes the cast throw. Otherwise all four fields
	/// must match, with ordinal string comparison.
	/// </summary>
	public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
	{
		if(__otherObj == null)
		{ return false; }

		var __other = (LevelConfiguration)__otherObj;

		if(this.controlId != __other.controlId)
		{ return false; }
		if(this.transitionId != __other.transitionId)
		{ return false; }
		if(this.attributeIdentifier != __other.attributeIdentifier)
		{ return false; }
		if(this.encoderDelta != __other.encoderDelta)
		{ return false; }
		return true;
	}
}

} // end namespace
