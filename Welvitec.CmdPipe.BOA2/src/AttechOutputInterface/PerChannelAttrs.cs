/*
 * Holds one channel's level, mute, invert, name and level range, and converts them between a
 * length-prefixed big-endian wire form, JSON and value comparison. On the wire the three floats
 * are sent with their bytes reversed from BitConverter's order and the two flags as 4-byte
 * integers. The name goes as a counted UTF-8 string with a trailing zero byte. Configuration
 * sizes, packs and unpacks lists of these through WireByteSize and the ref-index overloads, and
 * relies on each struct's size prefix to find where the next one starts.
 */
using System;
using System.Text;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.AttechOutputInterface
{
	public sealed class PerChannelAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		private float level;
		public float Level
		{
			get { return  level; }
			set { level = value; }
		}

		private bool mute;
		public bool Mute
		{
			get { return  mute; }
			set { mute = value; }
		}

		private bool invert;
		public bool Invert
		{
			get { return  invert; }
			set { invert = value; }
		}

		private string chanName;
		public string ChanName
		{
			get { return  chanName; }
			set { chanName = value; }
		}

		private float minLevel;
		public float MinLevel
		{
			get { return  minLevel; }
			set { minLevel = value; }
		}

		private float maxLevel;
		public float MaxLevel
		{
			get { return  maxLevel; }
			set { maxLevel = value; }
		}

		public PerChannelAttrs()
		{
			level = 0.0f;
			mute = false;
			invert = false;
			// WireByteSize and PackWireBytes both UTF-8 encode the name, so starting from an empty
			// string means they are not handed null unless a caller sets it.
			chanName = String.Empty;
			// These defaults remain when an unpacked struct ends before the range fields.
			minLevel = -100.0f;
			maxLevel = 0.0f;
		}

		public Int32 WireByteSize
		{
			// The 24 is the size prefix plus five 4-byte fields (level, mute, invert, minLevel,
			// maxLevel). The 5 is the string's 4-byte length plus its zero terminator. Example:
			// "Left" encodes to 4 bytes, so the size is 24 + 9 = 33.
			get { return 24 + (System.Text.Encoding.UTF8.GetBytes(this.chanName).Length + 5); }
		}

		public bool SizeIsConstant
		{
			get { return false; }
		}

		public Type ValueType() 
		{
			return typeof(PerChannelAttrs);
		}
		
		public object AsValue()
		{
			return this;
		}

		public bool UnpackWireBytes(byte[] __wireBytes)
		{
			int __index = 0;
			return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
		}
		
		public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			int __currentIndex = __index;
			Int32 __structSize = 0;
			bool __parse = true;

			Byte[] __tmpValue = new byte[4];
			
			if (__currentIndex + 4 > __indexLimit) __parse = false;
			if (__parse)
			{
				__structSize = ((Int32)__wireBytes[__currentIndex++] << 24) | ((Int32)__wireBytes[__currentIndex++] << 16) | ((Int32)__wireBytes[__currentIndex++] << 8) | (Int32)__wireBytes[__currentIndex++];
				// A size of 4 or less, or one past the caller's limit, fails at once; otherwise
				// the limit is narrowed to this struct's end.
				if (__structSize <= 4 || __index + __structSize > __indexLimit) __parse = false;
				if (__parse)
				{
					__indexLimit = __index + __structSize;

					// At each field, running out with exactly zero bytes left counts as success
					// and leaves the remaining fields unchanged, while a partial field fails.
					if (__currentIndex + 4 > __indexLimit) __parse = __currentIndex == __indexLimit;
					else
					{
						// The wire value is big-endian, so its bytes are reversed before
						// BitConverter, which yields the right float on a little-endian host.
						__tmpValue[0] = __wireBytes[__currentIndex+3];
						__tmpValue[1] = __wireBytes[__currentIndex+2];
						__tmpValue[2] = __wireBytes[__currentIndex+1];
						__tmpValue[3] = __wireBytes[__currentIndex];
						level = BitConverter.ToSingle(__tmpValue, 0);
						__currentIndex = __currentIndex + 4;
						if (__currentIndex + 4 > __indexLimit) __parse = __currentIndex == __indexLimit;
						else
						{
							// Any nonzero 4-byte value counts as true, though packing only ever
							// writes 0 or 1.
							mute = (((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3]) != 0);
							__currentIndex = __currentIndex + 4;
							if (__currentIndex + 4 > __indexLimit) __parse = __currentIndex == __indexLimit;
							else
							{
								invert = (((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3]) != 0);
								__currentIndex = __currentIndex + 4;
								if (__currentIndex + 4 > __indexLimit) __parse = __currentIndex == __indexLimit;
								else
								{
									int __utf8BytesTotalLength = (__wireBytes[__currentIndex]<<24 | __wireBytes[__currentIndex + 1] << 16 | __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]);
									__currentIndex = __currentIndex + 4;

									// The declared string length counts the terminator and must
									// fit in what remains of the struct. A negative length fails.
									if (__utf8BytesTotalLength < 0 || __utf8BytesTotalLength > __indexLimit - __currentIndex) __parse = false;
									if (__parse)
									{
										// A length of 0 or 1 carries no characters, so the name
										// becomes empty. Otherwise the last byte, the terminator,
										// is left out of the decoded text.
										if (__utf8BytesTotalLength > 1)
										{
											var __length = __utf8BytesTotalLength - 1;

											
											chanName = System.Text.Encoding.UTF8.GetString(__wireBytes, __currentIndex, __length);
										}
										else
										{
											chanName = String.Empty;
										}
										// Skipping the full declared length, terminator included,
										// lands on the minLevel field.
										__currentIndex = __currentIndex + __utf8BytesTotalLength;
										if (__currentIndex + 4 > __indexLimit) __parse = __currentIndex == __indexLimit;
										else
										{
											__tmpValue[0] = __wireBytes[__currentIndex+3];
											__tmpValue[1] = __wireBytes[__currentIndex+2];
											__tmpValue[2] = __wireBytes[__currentIndex+1];
											__tmpValue[3] = __wireBytes[__currentIndex];
											minLevel = BitConverter.ToSingle(__tmpValue, 0);
											__currentIndex = __currentIndex + 4;
											if (__currentIndex + 4 > __indexLimit) __parse = __currentIndex == __indexLimit;
											else
											{
												__tmpValue[0] = __wireBytes[__currentIndex+3];
												__tmpValue[1] = __wireBytes[__currentIndex+2];
												__tmpValue[2] = __wireBytes[__currentIndex+1];
												__tmpValue[3] = __wireBytes[__currentIndex];
												maxLevel = BitConverter.ToSingle(__tmpValue, 0);
												__currentIndex = __currentIndex + 4;
											}
										}
									}
								}
							}
						}
					}
				}
			}
			// On success __index moves by the declared size, skipping any bytes no field consumed.
			// On failure it stays, though fields read so far keep their values.
			if (__parse) { __index = __index + __structSize; }
			return __parse;
		}

		public byte[] PackWireBytes()
		{
			
			int __size = this.WireByteSize;
			
			byte[] __bytes = new byte[__size];
			
			int __index  = 0;
			
			this.PackWireBytes(__bytes, ref __index, __size);
			
			return __bytes;
			
		}
		
		public void PackWireBytes(byte[] __destination, ref int __index)
		{
			this.PackWireBytes(__destination, ref __index, this.WireByteSize);
		}
		
		/// <summary>
		/// The destination must have __structSize bytes available from __index. Configuration's
		/// size sum includes each channel's WireByteSize for this reason.
		/// </summary>
		private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
		{
			__destination[__index++] = (byte)(__structSize >> 24);
			__destination[__index++] = (byte)(__structSize >> 16);
			__destination[__index++] = (byte)(__structSize >> 8);
			__destination[__index++] = (byte)__structSize;
			// Reversing BitConverter's bytes sends the float most significant byte first on a
			// little-endian host, which matches the unpacker.
			var __tmpValueBytes = BitConverter.GetBytes(level);
			__destination[__index++] = (byte)__tmpValueBytes[3];
			__destination[__index++] = (byte)__tmpValueBytes[2];
			__destination[__index++] = (byte)__tmpValueBytes[1];
			__destination[__index++] = (byte)__tmpValueBytes[0];
			// Each flag takes four bytes with only the last one set, forming a big-endian 0 or 1.
			__destination[__index++] = (byte)(0);
			__destination[__index++] = (byte)(0);
			__destination[__index++] = (byte)(0);
			__destination[__index++] = (byte)(mute ? 1 : 0);
			__destination[__index++] = (byte)(0);
			__destination[__index++] = (byte)(0);
			__destination[__index++] = (byte)(0);
			__destination[__index++] = (byte)(invert ? 1 : 0);

			byte[] __packUTF8ByteBuffer = System.Text.Encoding.UTF8.GetBytes(this.chanName);
			int __utf8ByteBufferLength = __packUTF8ByteBuffer.Length;
			// The sent length includes the zero byte appended after the text, so "Left" is sent
			// with length 5.
			int __utf8ByteBufferTotalLength = __utf8ByteBufferLength + 1;
			__destination[__index++] = (byte)(__utf8ByteBufferTotalLength >> 24);
			__destination[__index++] = (byte)(__utf8ByteBufferTotalLength >> 16);
			__destination[__index++] = (byte)(__utf8ByteBufferTotalLength >> 8);
			__destination[__index++] = (byte)__utf8ByteBufferTotalLength;
			__packUTF8ByteBuffer.CopyTo(__destination, __index);
			__index = __index + __utf8ByteBufferLength;
			__destination[__index++] = (byte)0;
			var __tmpValueBytes0 = BitConverter.GetBytes(minLevel);
			__destination[__index++] = (byte)__tmpValueBytes0[3];
			__destination[__index++] = (byte)__tmpValueBytes0[2];
			__destination[__index++] = (byte)__tmpValueBytes0[1];
			__destination[__index++] = (byte)__tmpValueBytes0[0];
			var __tmpValueBytes1 = BitConverter.GetBytes(maxLevel);
			__destination[__index++] = (byte)__tmpValueBytes1[3];
			__destination[__index++] = (byte)__tmpValueBytes1[2];
			__destination[__index++] = (byte)__tmpValueBytes1[1];
			__destination[__index++] = (byte)__tmpValueBytes1[0];
		}
		
		public JsonNode ToJson()
		{
			JsonObject jvalue = new JsonObject ();
			jvalue ["level"] = level;
			jvalue ["mute"] = mute;
			jvalue ["invert"] = invert;
			jvalue ["chanName"] = chanName;
			jvalue ["minLevel"] = minLevel;
			jvalue ["maxLevel"] = maxLevel;

			return jvalue;
		}
		
		public void FromJson(JsonNode jvalue)
		{
			level = (float)(float)jvalue ["level"];
			mute = (bool)jvalue ["mute"];
			invert = (bool)jvalue ["invert"];
			chanName = (string)jvalue ["chanName"];
			minLevel = (float)(float)jvalue ["minLevel"];
			maxLevel = (float)(float)jvalue ["maxLevel"];
		}
		
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if (__otherObj == null) return false;
			PerChannelAttrs __castVal = (PerChannelAttrs)__otherObj;
			if (this.level != __castVal.level) return false;
			if (this.mute != __castVal.mute) return false;
			if (this.invert != __castVal.invert) return false;
			// Strings are compared by value. The float checks use !=, so a NaN in any float field
			// makes an object unequal even to an identical copy.
			if (this.chanName != __castVal.chanName) return false;
			if (this.minLevel != __castVal.minLevel) return false;
			if (this.maxLevel != __castVal.maxLevel) return false;	
			return true;
		}
	}
}
