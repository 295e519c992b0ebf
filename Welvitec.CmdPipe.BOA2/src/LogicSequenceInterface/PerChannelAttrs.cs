/*
 * Holds one channel's label and its on and off durations, and converts them to and from a
 * length-prefixed big-endian wire record and a JSON object. The record is a 4-byte total size,
 * then a 4-byte string length that counts a trailing zero byte, then the UTF-8 label and that
 * zero. Last come durationOn and durationOff as 4-byte words. WireByteSize sets both the buffer
 * size and the size prefix when packing, and the unpacker relies on that prefix to find the next
 * record.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.Attr;
using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.Logic;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe;

namespace Welvitec.CmdPipe.BOA2.LogicSequenceInterface
{
	/// <summary>
	///  PerChannelAttrs
	/// </summary>
	public sealed class PerChannelAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		/// <summary>
		/// Label must not be null when sizing or packing, since Encoding.UTF8.GetBytes throws
		/// ArgumentNullException for a null string.
		/// </summary>
		private string				label;
		private uint				durationOn;
		private uint				durationOff;


		public PerChannelAttrs()
		{
			label				= string.Empty;
			durationOn			= 0;
			durationOff			= 0;
		}

		public string Label
		{
			get	{return label;}
			set	{label = value;}
		}

		public uint DurationOn
		{
			get	{return durationOn;}
			set	{durationOn = value;}
		}

		public uint DurationOff
		{
			get	{return durationOff;}
			set	{durationOff = value;}
		}
		////////////////////////////
		// IBAWireStructMarshalingClass
		/////////////////////////////
		public int WireByteSize
		{
			get
			{
				// The 12 covers the size prefix and the two duration words, and the 5 covers the
				// string length word and the trailing zero. The label counts in UTF-8 bytes, not
				// characters. Example: "Ch1" encodes to 3 bytes, giving 12 + 3 + 5 = 20.
				return 12	+
					   (Encoding.UTF8.GetBytes(label).Length + 5);				}
		}

		public bool SizeIsConstant
		{
			get { return false; }
		}

		public Type ValueType()
		{
			return typeof(PerChannelAttrs);
		}

		public Object AsValue()
		{
			return this;
		}

		public bool UnpackWireBytes(byte[] __wireBytes)
		{
			var __index = 0;
			return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
		}

		public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			var __currentIndex		= __index;
			var __currentStructSize	= 0;
			var __result			= (__currentIndex + 4) <= __indexLimit;

			if (__result)
			{
				__currentStructSize =	(__wireBytes[__currentIndex + 0] << 24) |
										(__wireBytes[__currentIndex + 1] << 16) |
										(__wireBytes[__currentIndex + 2] <<	8) |
										(__wireBytes[__currentIndex + 3]);
				__currentIndex += 4;
				// A length of 4 or less, or one past the caller's limit, rejects the record;
				// otherwise the limit narrows to this record's end.
				if ((__currentStructSize <= 4) || ((__index + __currentStructSize) > __indexLimit))
				{
					__result = false;
				}
				else
				{
					__indexLimit = __index + __currentStructSize;
						// Each field is read only if enough bytes remain. Running out exactly at a
						// field boundary succeeds and leaves later fields at their current values,
						// while a partial field fails.
						if ((__currentIndex + 4) > __indexLimit)
						{
							__result = (__currentIndex == __indexLimit);
						}
						else
						{
							var _stringLen	=	(uint) (__wireBytes[__currentIndex + 0] << 24) |
												(uint) (__wireBytes[__currentIndex + 1] << 16) |
												(uint) (__wireBytes[__currentIndex + 2] <<  8) |
												(uint) (__wireBytes[__currentIndex + 3]);
							__currentIndex += 4;
							// The declared string length must fit inside this record, terminator
							// included.
							if ((__currentIndex + _stringLen) > __indexLimit)
							{
								__result = false;
							}
							else
							{
								// The length includes the trailing zero, so only length minus 1
								// bytes are decoded, and a length of 0 or 1 gives an empty label.
								// Example: a length of 4 decodes 3 bytes of text.
								if (_stringLen > 1)
								{
									label = Encoding.UTF8.GetString(__wireBytes, __currentIndex, ((int)_stringLen) - 1);
								}
								else
								{
									label = string.Empty;
								}
								// The whole declared length, terminator included, is skipped
								// before the durations.
								__currentIndex += (int)_stringLen;

								if ((__currentIndex + 4) > __indexLimit)
								{
									__result = (__currentIndex == __indexLimit);
								}
								else
								{
									durationOn = (uint) (__wireBytes[__currentIndex + 0] << 24) |
												 (uint) (__wireBytes[__currentIndex + 1] << 16) |
												 (uint) (__wireBytes[__currentIndex + 2] <<  8) |
												 (uint) (__wireBytes[__currentIndex + 3]);
									__currentIndex += 4;

									if ((__currentIndex + 4) > __indexLimit)
									{
										__result = (__currentIndex == __indexLimit);
									}
									else
									{
										durationOff = (uint) (__wireBytes[__currentIndex + 0] << 24) |
													  (uint) (__wireBytes[__currentIndex + 1] << 16) |
													  (uint) (__wireBytes[__currentIndex + 2] <<  8) |
													  (uint) (__wireBytes[__currentIndex + 3]);
										__currentIndex += 4;
									}
								}
							}
						}
				}
			}

			// On failure __index is not moved, though fields decoded before the failure keep their
			// new values.
			if (__result)
			{
				__index = __index + __currentStructSize;	// always advance by the size given in the packet header
			}

			return __result;
		}

		public byte[] PackWireBytes()
		{
			var		__size			= WireByteSize;
			var		__destination	= new byte[__size];
			var		__index			= 0;
	
			PackWireBytes(__destination, ref __index, __size);

			return __destination;
		}

		public void PackWireBytes(byte[] __destination, ref int __index)
		{
			PackWireBytes(__destination, ref __index, WireByteSize);
		}

		void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
		{
			__destination[__index++]	= (byte)(__structSize >> 24);
			__destination[__index++]	= (byte)(__structSize >> 16);
			__destination[__index++]	= (byte)(__structSize >>  8);
			__destination[__index++]	= (byte)(__structSize);
			// The length word is the UTF-8 byte count plus 1 for the zero byte written after the
			// text, which is the byte the unpacker drops.
			var __str1					= Encoding.UTF8.GetBytes(label);
			var __str1Size				= __str1.Length + 1;
			__destination[__index++]	= (byte)(__str1Size >> 24);
			__destination[__index++]	= (byte)(__str1Size >> 16);
			__destination[__index++]	= (byte)(__str1Size >>  8);
			__destination[__index++]	= (byte)(__str1Size);
			__str1.CopyTo(__destination, __index);
			__index						= __index + __str1.Length;
			__destination[__index++]	= (byte)0;
			__destination[__index++]	= (byte)(durationOn >> 24);
			__destination[__index++]	= (byte)(durationOn >> 16);
			__destination[__index++]	= (byte)(durationOn >>  8);
			__destination[__index++]	= (byte)(durationOn);
			__destination[__index++]	= (byte)(durationOff >> 24);
			__destination[__index++]	= (byte)(durationOff >> 16);
			__destination[__index++]	= (byte)(durationOff >>  8);
			__destination[__index++]	= (byte)(durationOff);
		}

		////////////////////////////
		// IBAJsonClass
		/////////////////////////////
		public JsonNode ToJson()
		{
			return new JsonObject()
				   {
					   {	"label",			label											},
					   {	"durationOn",		durationOn										},
					   {	"durationOff",		durationOff										}
				   };
		}

		/// <summary>
		/// Each key must hold a value of the matching JSON kind, or the conversion throws.
		/// </summary>
		public void FromJson(JsonNode jvalue)
		{
			label					= (string)jvalue["label"];
			durationOn				= (uint)jvalue["durationOn"];
			durationOff				= (uint)jvalue["durationOff"];
		}

		////////////////////////////
		// IBAObjectClass
		/////////////////////////////
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if (__otherObj == null)
			{
				return false;
			}

			var __other			= (PerChannelAttrs)__otherObj;


			// Labels are compared with the string == operator, which is ordinal and
			// case-sensitive.
			if (label != __other.label)
			{
				return false;
			}
			if (durationOn != __other.durationOn)
			{
				return false;
			}
			if (durationOff != __other.durationOff)
			{
				return false;
			}
			return true;
		}
	}
}
