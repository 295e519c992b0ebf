/*
 * Holds three strings, name, type and itemValue, and converts them to and from JSON and a
 * big-endian byte layout. In that layout a 4-byte size that counts itself comes first. Each string
 * then follows as a 4-byte buffer size, its UTF-8 bytes and a zero byte, where the buffer size is
 * the byte count plus one. Packing and unpacking handle the strings in the order name, type,
 * itemValue. The JSON keys match the field names, and ValueEquals compares the three strings by
 * content.
 */
using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.WildcardInterface
{
	public sealed class ItemClass : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		/// <summary>
		/// The fields start empty. WireByteSize and packing pass each one to UTF8.GetBytes, which
		/// throws ArgumentNullException if a setter or FromJson has left one null.
		/// </summary>
		private string name;
		private string type;
		private string itemValue;

		public ItemClass()
		{
			name      = string.Empty;
			type      = string.Empty;
			itemValue = string.Empty;
		}

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		public string Type
		{
			get
			{
				return type;
			}
			set
			{
				type = value;
			}
		}

		public string ItemValue
		{
			get
			{
				return itemValue;
			}
			set
			{
				itemValue = value;
			}
		}

		public int WireByteSize
		{
			// Each string costs 5 bytes beyond its UTF-8 bytes: 4 for its buffer size and 1 for
			// the zero byte. For name "ab", an empty type and itemValue "xyz" this gives 4 + 7 + 5
			// + 8 = 24. The count is in bytes, so a character outside ASCII adds 2 to 4.
			get { return 4 + (System.Text.Encoding.UTF8.GetBytes(name).Length + 5) + (System.Text.Encoding.UTF8.GetBytes(type).Length + 5) + (System.Text.Encoding.UTF8.GetBytes(itemValue).Length + 5); }
		}

		public bool SizeIsConstant
		{
			get { return false; }
		}

		public System.Type ValueType()
		{
			return typeof(ItemClass);
		}

		public object AsValue()
		{
			return this;
		}

		public bool UnpackWireBytes(byte[] __wireBytes)
		{
			int __index = 0;
			return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
		}

		public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			int __currentIndex = __index;
			int __structSize   = 0;
			bool ret           = true;

			if(__currentIndex + 4 <= __indexLimit)
			{
				__structSize = (__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3];
				__currentIndex += 4;

				// A size of 4 or less, a negative size from a set top bit, or one running past the
				// limit fails with the index unmoved.
				if(__structSize > 4 && __index + __structSize <= __indexLimit)
				{
					// Adjust index limit to struct size, if necessary
					__indexLimit = __index + __structSize;

					// name
					if(__currentIndex + 4 <= __indexLimit)
					{
						uint __stringBufferSize = (uint)((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3]);
						__currentIndex += 4;

						// Comparing as uint makes a buffer size with its top bit set fail here
						// instead of turning negative. Any size larger than the bytes left in the
						// structure fails the whole unpack.
						if(__stringBufferSize <= (uint)(__indexLimit - __currentIndex))
						{
							// Subtract 1 for the \0 terminator.
							int __stringLength = (int)(__stringBufferSize) - 1;

							// Buffer sizes 0 and 1 both give an empty string, and size 0 advances
							// the index by nothing. For larger sizes the last byte is stepped over
							// without checking that it is zero.
							if(__stringBufferSize > 1)
							{
								name = System.Text.Encoding.UTF8.GetString(__wireBytes, __currentIndex, __stringLength);
							}
							else
							{
								name = string.Empty;
							}

							__currentIndex += (int)__stringBufferSize;
						}
						else
						{
							ret = false;
							goto done;
						}
					}
					else
					{
						// This point is always inside the structure, so fewer than 4 bytes left
						// for name's size fails.
						ret = (__currentIndex == __indexLimit);
						goto done;
					}

					// type
					if(__currentIndex + 4 <= __indexLimit)
					{
						uint __stringBufferSize = (uint)((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3]);
						__currentIndex += 4;

						if(__stringBufferSize <= (uint)(__indexLimit - __currentIndex))
						{
							// Subtract 1 for the \0 terminator.
							int __stringLength = (int)(__stringBufferSize) - 1;

							if(__stringBufferSize > 1)
							{
								type = System.Text.Encoding.UTF8.GetString(__wireBytes, __currentIndex, __stringLength);
							}
							else
							{
								type = string.Empty;
							}

							__currentIndex += (int)__stringBufferSize;
						}
						else
						{
							ret = false;
							goto done;
						}
					}
					else
					{
						// A structure that ends right after name is accepted and keeps the current
						// type and itemValue; 1 to 3 leftover bytes fail.
						ret = (__currentIndex == __indexLimit);
						goto done;
					}

					// itemValue
					if(__currentIndex + 4 <= __indexLimit)
					{
						uint __stringBufferSize = (uint)((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3]);
						__currentIndex += 4;

						if(__stringBufferSize <= (uint)(__indexLimit - __currentIndex))
						{
							// Subtract 1 for the \0 terminator.
							int __stringLength = (int)(__stringBufferSize) - 1;

							if(__stringBufferSize > 1)
							{
								itemValue = System.Text.Encoding.UTF8.GetString(__wireBytes, __currentIndex, __stringLength);
							}
							else
							{
								itemValue = string.Empty;
							}

							__currentIndex += (int)__stringBufferSize;
						}
						else
						{
							ret = false;
							goto done;
						}
					}
					else
					{
						ret = (__currentIndex == __indexLimit);
						goto done;
					}
				}
				else
				{
					ret = false;
				}
			}
			else
			{
				ret = false;
			}

			done:

			// If structure unpacked ok increment buffer index
			if(ret)
			{
				// The index moves by the declared size. On failure it stays put, but strings
				// decoded before the failing one keep their new values.
				__index += __structSize;
			}

			return ret;
		}

		public byte[] PackWireBytes()
		{
			byte[] __buffer = null;
			int __index     = 0;

			int __packedSize = WireByteSize;
			__buffer         = new byte[__packedSize];
			PackWireBytes(__buffer, ref __index, __packedSize);

			return __buffer;
		}

		public void PackWireBytes(byte[] __destination, ref int __index)
		{
			PackWireBytes(__destination, ref __index, WireByteSize);
		}

		private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
		{
			__destination[__index++] = (byte)(__structSize >> 24);
			__destination[__index++] = (byte)(__structSize >> 16);
			__destination[__index++] = (byte)(__structSize >> 8);
			__destination[__index++] = (byte)(__structSize);

			{
				byte[] __stringBuffer = System.Text.Encoding.UTF8.GetBytes(name);
				// Plus one for the zero byte written after the copy. For "ab" this gives 00 00 00
				// 03 61 62 00.
				int __stringBufferSize = __stringBuffer.Length + 1;

				__destination[__index++] = (byte)(__stringBufferSize >> 24);
				__destination[__index++] = (byte)(__stringBufferSize >> 16);
				__destination[__index++] = (byte)(__stringBufferSize >> 8);
				__destination[__index++] = (byte)(__stringBufferSize);

				// CopyTo does not move the index, so it is advanced by the byte count just after.
				__stringBuffer.CopyTo(__destination, __index);
				__index += __stringBuffer.Length;
				__destination[__index++] = 0;
			}

			{
				byte[] __stringBuffer = System.Text.Encoding.UTF8.GetBytes(type);
				int __stringBufferSize = __stringBuffer.Length + 1;

				__destination[__index++] = (byte)(__stringBufferSize >> 24);
				__destination[__index++] = (byte)(__stringBufferSize >> 16);
				__destination[__index++] = (byte)(__stringBufferSize >> 8);
				__destination[__index++] = (byte)(__stringBufferSize);

				__stringBuffer.CopyTo(__destination, __index);
				__index += __stringBuffer.Length;
				__destination[__index++] = 0;
			}

			{
				byte[] __stringBuffer = System.Text.Encoding.UTF8.GetBytes(itemValue);
				int __stringBufferSize = __stringBuffer.Length + 1;

				__destination[__index++] = (byte)(__stringBufferSize >> 24);
				__destination[__index++] = (byte)(__stringBufferSize >> 16);
				__destination[__index++] = (byte)(__stringBufferSize >> 8);
				__destination[__index++] = (byte)(__stringBufferSize);

				__stringBuffer.CopyTo(__destination, __index);
				__index += __stringBuffer.Length;
				__destination[__index++] = 0;
			}
		}

		public JsonNode ToJson()
		{
			JsonNode __jvalue = new JsonObject()
			{
				{ "name", name },
				{ "type", type },
				{ "itemValue", itemValue },
			};

			return __jvalue;
		}

		public void FromJson(JsonNode jvalue)
		{
			name      = (string)jvalue["name"];
			type      = (string)jvalue["type"];
			itemValue = (string)jvalue["itemValue"];
		}

		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if(__otherObj == null)
			{
				return false;
			}

			// The explicit cast throws InvalidCastException if the argument is another type.
			ItemClass __other = (ItemClass)__otherObj;

			// String != compares contents ordinally, so strings that differ only in case are
			// unequal.
			if(name != __other.name)
			{
				return false;
			}

			if(type != __other.type)
			{
				return false;
			}

			if(itemValue != __other.itemValue)
			{
				return false;
			}

			return true;
		}
	}
}
