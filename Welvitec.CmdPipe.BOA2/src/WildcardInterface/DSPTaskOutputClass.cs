/*
 * Carries a channel index and a buffer id as unsigned 32-bit values and converts them to and from
 * JSON and a fixed 12-byte big-endian layout. The layout starts with a 4-byte size that includes
 * itself, followed by taskChanIndex and then bufId. Packing and unpacking walk the fields in that
 * same order. The JSON object uses the keys "taskChanIndex" and "bufId", and ValueEquals checks
 * both fields.
 */
using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.WildcardInterface
{
	public sealed class DSPTaskOutputClass : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		private uint taskChanIndex;
		private uint bufId;

		public DSPTaskOutputClass()
		{
			taskChanIndex = 0;
			bufId         = 0;
		}

		public uint TaskChanIndex
		{
			get
			{
				return taskChanIndex;
			}
			set
			{
				taskChanIndex = value;
			}
		}

		public uint BufId
		{
			get
			{
				return bufId;
			}
			set
			{
				bufId = value;
			}
		}

		public int WireByteSize
		{
			// The size prefix and two uint fields at 4 bytes each, so the packed prefix always
			// reads 00 00 00 0C.
			get { return 12; }
		}

		public bool SizeIsConstant
		{
			get { return true; }
		}

		public Type ValueType()
		{
			return typeof(DSPTaskOutputClass);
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

				// Rejects a declared size of 4 or less, a negative size from a top bit of 1, and a
				// size that would pass the limit; in each case the index is not moved.
				if(__structSize > 4 && __index + __structSize <= __indexLimit)
				{
					// Adjust index limit to struct size, if necessary
					__indexLimit = __index + __structSize;

					// taskChanIndex
					if(__currentIndex + 4 <= __indexLimit)
					{
						// The bytes are combined as ints, where a first byte of 0x80 or more gives
						// a negative value, but the cast to uint keeps the bits: 80 00 00 00
						// becomes 2147483648.
						taskChanIndex = (uint)((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3]);
						__currentIndex += 4;
					}
					else
					{
						// Success only when the structure ends exactly here. With a declared size
						// of 8, taskChanIndex is read and bufId keeps its current value; a size of
						// 9 to 11 leaves a partial field and fails.
						ret = (__currentIndex == __indexLimit);
						goto done;
					}

					// bufId
					if(__currentIndex + 4 <= __indexLimit)
					{
						bufId = (uint)((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3]);
						__currentIndex += 4;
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
				// Moving by the declared size lets a larger structure, say 20 bytes, be read for
				// its two known fields while its remaining 8 bytes are skipped.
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
				// Most significant byte first: bufId 258 is written as 00 00 01 02.
				__destination[__index++] = (byte)(taskChanIndex >> 24);
				__destination[__index++] = (byte)(taskChanIndex >> 16);
				__destination[__index++] = (byte)(taskChanIndex >> 8);
				__destination[__index++] = (byte)(taskChanIndex);
			}

			{
				__destination[__index++] = (byte)(bufId >> 24);
				__destination[__index++] = (byte)(bufId >> 16);
				__destination[__index++] = (byte)(bufId >> 8);
				__destination[__index++] = (byte)(bufId);
			}
		}

		public JsonNode ToJson()
		{
			JsonNode __jvalue = new JsonObject()
			{
				{ "taskChanIndex", taskChanIndex },
				{ "bufId", bufId },
			};

			return __jvalue;
		}

		public void FromJson(JsonNode jvalue)
		{
			taskChanIndex = (uint)jvalue["taskChanIndex"];
			bufId         = (uint)jvalue["bufId"];
		}

		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if(__otherObj == null)
			{
				return false;
			}

			// An argument of any other type makes this explicit cast throw InvalidCastException.
			DSPTaskOutputClass __other = (DSPTaskOutputClass)__otherObj;

			if(taskChanIndex != __other.taskChanIndex)
			{
				return false;
			}

			if(bufId != __other.bufId)
			{
				return false;
			}

			return true;
		}
	}
}
