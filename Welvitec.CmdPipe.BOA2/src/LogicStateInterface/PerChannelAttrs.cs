/*
 * Holds one channel's output state and label, and converts them to and from a big-endian wire
 * record and a JSON object. The wire record has a 4-byte total size, then the state as a 4-byte
 * word, then a 4-byte length that counts the label's UTF-8 bytes plus a zero terminator, then
 * those bytes, then the terminator. WireByteSize must match what the pack path writes, because
 * both the size header and the buffer from PackWireBytes() come from it. Unpacking reads the same
 * layout, accepts a record that ends cleanly before a field, and advances the caller's index by
 * the declared size.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using Schema;

namespace Welvitec.CmdPipe.BOA2.LogicStateInterface
{
	/// <summary>
	/// { "PerChannelAttrs", 9, { { "outputState", "BOOL FIELD" },{ "label", "STRING PERSISTENT_RM" } },{ "outputState", "BOOL FIELD" },{ "label", "STRING PERSISTENT_RM" } }
	/// </summary>
	public sealed class PerChannelAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		public PerChannelAttrs()
		{
			outputState = false;
			label = string.Empty;
		}

		/// <summary>
		/// BOOL OutputState
		/// </summary>
		public bool OutputState { get { return outputState; } set { outputState = value; } }

		/// <summary>
		/// STRING Label
		/// </summary>
		public string Label { get { return label; } set { label = value; } }

		/// <summary>
		/// WireByteSize
		/// </summary>
		public int WireByteSize { get { return 8 + (System.Text.Encoding.UTF8.GetBytes(label).Length + 5); } }

		/// <summary>
		/// SizeIsConstant
		/// </summary>
		public bool SizeIsConstant { get { return false; } }

		/// <summary>
		/// ValueType
		/// </summary>
		public Type ValueType()
		{
			return typeof(PerChannelAttrs);
		}

		/// <summary>
		/// AsValue()
		/// </summary>
		public object AsValue()
		{
			return this;
		}

		/// <summary>
		/// Unpack(byte[] __wireBytes)
		/// </summary>
		public bool UnpackWireBytes(byte[] __wireBytes)
		{
			int __index = 0;
			return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
		}

		/// <summary>
		/// Unpack(byte[] __wireBytes, ref int __index, int __indexLimit)
		/// </summary>
		public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			int __currentIndex = __index;
			int wireSize = 0;
			bool ok = true;

			// Unpack the size of this structure
			if ((__currentIndex + 4) <= __indexLimit)
			{
				wireSize = (__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3];
				__currentIndex += 4;

				// A size of 4 or less cannot hold any field, and a size that runs past the limit
				// means a truncated buffer; both fail without moving the caller's index.
				if ((wireSize <= 4) || ((__index + wireSize) > __indexLimit))
				{
					ok = false;
				}
				else
				{
					// Narrowing the limit keeps the field reads inside this record, so a short
					// record cannot consume the next record's bytes.
					__indexLimit = (__index + wireSize);

					if ((__currentIndex + 4) <= __indexLimit)
					{
						// Any nonzero byte in the word counts as true, though packing only ever
						// sets the last byte.
						outputState = (__wireBytes[__currentIndex] != 0) || (__wireBytes[__currentIndex + 1] != 0) || (__wireBytes[__currentIndex + 2] != 0) || (__wireBytes[__currentIndex + 3] != 0);
						__currentIndex = (__currentIndex + 4);
					}
					else
					{
						// A record that ends exactly here is accepted and leaves outputState and
						// label as they were; any other partial field fails.
						ok = (__currentIndex == __indexLimit);
					}

					if ((__currentIndex + 4) <= __indexLimit)
					{
						UInt32 length = (UInt32)(__wireBytes[__currentIndex] << 24) +
							 (UInt32)(__wireBytes[__currentIndex + 1] << 16) +
							 (UInt32)(__wireBytes[__currentIndex + 2] << 8) +
							 __wireBytes[__currentIndex + 3];
						__currentIndex = __currentIndex + 4;

						// The long cast keeps a huge length such as 0xFFFFFFFF from overflowing
						// the sum and slipping past the bound.
						if ((__currentIndex + (long)length) > __indexLimit)
						{
							ok = false;
						}
						else
						{
							if (length > 1)
							{
								// The length counts the terminator, so length - 1 bytes are
								// decoded; lengths 0 and 1 both give an empty label.
								label = System.Text.Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int) length-1);
							}
							else
							{
								label = string.Empty;
							}

							__currentIndex += (int) length;
						}
					}
					else
					{
						ok = (__currentIndex == __indexLimit);
					}
				}
			}
			else
			{
				ok = false;
			}

			// Advancing by the declared size rather than by __currentIndex skips any bytes left
			// unread inside the record.
			if (ok)
				__index += wireSize;

			return ok;
		}

		/// <summary>
		/// Pack()
		/// </summary>
		public byte[] PackWireBytes()
		{
			// For the label "ab", WireByteSize is 8 + 2 + 5 = 15: the size word, the state word,
			// the length word, two bytes and the terminator, so the buffer is filled exactly.
			int __structSize = WireByteSize;
			byte[] __tmp = new byte[__structSize];
			int __index = 0;
			PackWireBytes(__tmp, ref __index, __structSize);
			return __tmp;
		}

		/// <summary>
		/// Pack(byte[] __destination, ref int __index)
		/// </summary>
		public void PackWireBytes(byte[] __destination, ref int __index)
		{
			// The destination must have WireByteSize bytes free from __index, because the writes
			// below do not check for room.
			PackWireBytes(__destination, ref __index, WireByteSize);
		}

		/// <summary>
		/// PackWireBytes helper
		/// </summary>
		void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
		{
			// Pack the size of this structure
			__destination[__index++] = (byte)(__structSize >> 24);
			__destination[__index++] = (byte)(__structSize >> 16);
			__destination[__index++] = (byte)(__structSize >> 8);
			__destination[__index++] = (byte)(__structSize);

			// begin pack outputState
			__destination[__index++] = (byte)0;
			__destination[__index++] = (byte)0;
			__destination[__index++] = (byte)0;
			__destination[__index++] = (byte)((outputState != false) ? 1 : 0);
			// end pack outputState

			// begin pack label__str
			byte[] __strArr = System.Text.Encoding.UTF8.GetBytes(label);
			// The + 1 reserves the zero terminator written after the bytes, which is the 1 inside
			// the + 5 of WireByteSize.
			int __length = __strArr.Length + 1;

			__destination[__index++] = (byte)(__length >> 24);
			__destination[__index++] = (byte)(__length >> 16);
			__destination[__index++] = (byte)(__length >> 8);
			__destination[__index++] = (byte)__length;

			__strArr.CopyTo(__destination, __index);
			__index += __strArr.Length;

			// terminate string
			__destination[__index++] = (byte) 0;
			// end of pack label__str
		}

		/// <summary>
		/// ToJson()
		/// </summary>
		public JsonNode ToJson()
		{
			return new JsonObject()
			{
					{ "outputState", outputState },
					{ "label", label }
			};
		}

		/// <summary>
		/// FromJson
		/// </summary>
		public void FromJson(JsonNode jvalue)
		{
			// Both keys are read with casts, so the JSON must have the shape that ToJson writes.
			outputState = (bool)jvalue["outputState"];
			label = (string)jvalue["label"];
		}

		/// <summary>
		/// ValueEquals
		/// </summary>
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if (__otherObj == null)
				return false;

			// An argument of another type makes this cast throw InvalidCastException instead of
			// returning false.
			var other = (PerChannelAttrs)__otherObj;

			if (outputState != other.outputState)
				return false;

			// String != compares by ordinal value, so labels that differ only in case are unequal.
			if (label != other.label)
				return false;

			return true;
		}

		//////////////////// Private data members ////////////////////

		bool outputState;
		string label;
	}
}
