using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.VoIPDaemonSharedTypes
{
	/// <summary>
	/// Codec options: fixed 20-byte record of a 4-byte size, a 32-bit big-endian bitRate and three
	/// 4-byte boolean flags.
	/// </summary>
	public sealed class VoIPCodecConf : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		/// Construct a new VoIPCodecConf with default data values
		public VoIPCodecConf()
		{
			bitRate = 0;
			useinbandfec = false;
			usedtx = false;
			cbr = false;
		}
		private uint bitRate;

		private bool useinbandfec;

		private bool usedtx;

		private bool cbr;

		///Get or set the BitRate field
		public uint BitRate
		{
			get { return bitRate; }
			set { bitRate = value;  }
		}

		///Get or set the Useinbandfec field
		public bool Useinbandfec
		{
			get { return useinbandfec; }
			set { useinbandfec = value;  }
		}

		///Get or set the Usedtx field
		public bool Usedtx
		{
			get { return usedtx; }
			set { usedtx = value;  }
		}

		///Get or set the Cbr field
		public bool Cbr
		{
			get { return cbr; }
			set { cbr = value;  }
		}

		///Get the size of this item when it is packed into wire-format
		public int WireByteSize
		{
			get
			{
			    // Header 4 + bitRate 4 + three flags × 4 = 20.
			    return 20;
			}
		}

		///Returns true if the size of a packed VoIPCodecConf wire-format buffer is known at compile time
		public bool SizeIsConstant
		{
			get { return true; }
		}

		///Get the class instance's value-type type
		public Type ValueType()
		{
			return typeof(VoIPCodecConf);
		}

		///Return the class as a copyable, deeply immutable reference
		public object AsValue()
		{
			return this;
		}

		///Unpack a wire-format byte-block
		public bool UnpackWireBytes(Byte[] __wireBytes)
		{
			int __index = 0;
			return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
		}

		///Unpack a wire-format byte-block, starting at an arbitrary point within a block, and extending to a specified limit
		public bool UnpackWireBytes(Byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			int __runningIndex = __index;
			int __structSize = 0;

			if (__runningIndex + 4 <= __indexLimit)
			{
				__structSize = (__wireBytes[__runningIndex] << 24 | __wireBytes[__runningIndex + 1] << 16 | __wireBytes[__runningIndex + 2] << 8 | __wireBytes[__runningIndex + 3]);
				__runningIndex += 4;

				// A size of 4 or less, or one running past the limit, is rejected; a valid size
				// bounds all following reads.
				if (__structSize > 4 && __index + __structSize <= __indexLimit)
				{
					__indexLimit = __index + __structSize;

					if (__runningIndex + 4 <= __indexLimit)
					{
						// Read as unsigned so rates above int.MaxValue round-trip without turning
						// negative.
						bitRate = ((uint)(__wireBytes[__runningIndex] << 24 | __wireBytes[__runningIndex + 1] << 16 | __wireBytes[__runningIndex + 2] << 8 | __wireBytes[__runningIndex + 3]));
						__runningIndex += 4;

						if (__runningIndex + 4 <= __indexLimit)
						{
							useinbandfec = ((__wireBytes[__runningIndex]!=0) || (__wireBytes[__runningIndex+1]!=0) || (__wireBytes[__runningIndex+2]!=0) || (__wireBytes[__runningIndex+3]!=0));
							__runningIndex += 4;

							if (__runningIndex + 4 <= __indexLimit)
							{
								usedtx = ((__wireBytes[__runningIndex]!=0) || (__wireBytes[__runningIndex+1]!=0) || (__wireBytes[__runningIndex+2]!=0) || (__wireBytes[__runningIndex+3]!=0));
								__runningIndex += 4;

								// Trailing fields may be missing only if the record ends exactly
								// there; missing flags keep their previous values.
								if (__runningIndex + 4 <= __indexLimit)
								{
									cbr = ((__wireBytes[__runningIndex]!=0) || (__wireBytes[__runningIndex+1]!=0) || (__wireBytes[__runningIndex+2]!=0) || (__wireBytes[__runningIndex+3]!=0));
									__runningIndex += 4;
								}
								else if (__runningIndex != __indexLimit)
								{
									return false;
								}
							}
							else if (__runningIndex != __indexLimit)
							{
								return false;
							}
						}
						else if (__runningIndex != __indexLimit)
						{
							return false;
						}
					}
					else if (__runningIndex != __indexLimit)
					{
						return false;
					}
				}
				else
				{
					return false;
				}
			}
			else
			{
				return false;
			}

			// The index moves by the declared size, so a larger record from a newer sender is
			// skipped past cleanly.
			__index = __index + __structSize;
			return true;
		}

		///Pack data into its wire-format representation
		public Byte[] PackWireBytes()
		{
			int __wireByteSize = WireByteSize;
			byte[] __dest = new byte[__wireByteSize];
			int __index = 0;
			PackWireBytes(__dest, ref __index, __wireByteSize);
			return __dest;
		}

		///Pack into a pre-allocated byte buffer
		public void PackWireBytes(Byte[] __destination, ref int __index)
		{
			PackWireBytes(__destination, ref __index, WireByteSize);
		}

		///Pack into a pre-allocated byte buffer
		private void PackWireBytes(Byte[] __destination, ref int __index, int __structSize)
		{
			__destination[__index++] = (byte)(__structSize >> 24);
			__destination[__index++] = (byte)(__structSize >> 16);
			__destination[__index++] = (byte)(__structSize >> 8);
			__destination[__index++] = (byte)__structSize;
			__destination[__index++] = (byte)(bitRate >> 24);
			__destination[__index++] = (byte)(bitRate >> 16);
			__destination[__index++] = (byte)(bitRate >> 8);
			__destination[__index++] = (byte)bitRate;
			// Each flag fills a 4-byte big-endian slot with 0 or 1 in the last byte; unpacking
			// treats any nonzero byte as true.
			__destination[__index++] = 0x00;
			__destination[__index++] = 0x00;
			__destination[__index++] = 0x00;
			__destination[__index++] = ((byte)(useinbandfec?1:0));
			__destination[__index++] = 0x00;
			__destination[__index++] = 0x00;
			__destination[__index++] = 0x00;
			__destination[__index++] = ((byte)(usedtx?1:0));
			__destination[__index++] = 0x00;
			__destination[__index++] = 0x00;
			__destination[__index++] = 0x00;
			__destination[__index++] = ((byte)(cbr?1:0));

		}
		/// Serialize a class-instance as a JSON object tree
		public JsonNode ToJson()
		{
			return new JsonObject {
				{ "bitRate", bitRate },
				{ "useinbandfec", useinbandfec },
				{ "usedtx", usedtx },
				{ "cbr", cbr }
			};
		}

		/// Unserialize a class-instance from a JSON object tree
		public void FromJson(JsonNode jvalue)
		{
			// The cast throws if bitRate is absent, negative or too large for uint.
			bitRate = (uint)jvalue["bitRate"];
			useinbandfec = (bool)jvalue["useinbandfec"];
			usedtx = (bool)jvalue["usedtx"];
			cbr = (bool)jvalue["cbr"];
		}

		/// Get a value indicating whether another object is equal to this one
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if (__otherObj == null)
				return false;

			VoIPCodecConf __otherInstanceOfMine = (VoIPCodecConf)__otherObj;

			if (this.bitRate != __otherInstanceOfMine.bitRate)
				return false;

			if (this.useinbandfec != __otherInstanceOfMine.useinbandfec)
				return false;

			if (this.usedtx != __otherInstanceOfMine.usedtx)
				return false;

			if (this.cbr != __otherInstanceOfMine.cbr)
				return false;

			return true;
		}
	}
}
