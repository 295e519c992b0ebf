using Welvitec.CmdPipe.BOA2.MarshalHelper;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.ParametricEqualizerInterface
{
	/// <summary>
	/// A structure to hold a bunch of per-band attrs
	/// </summary>
	public sealed class PerBandAttrs : IBAWireStructMarshalingClass
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public PerBandAttrs()
		{
			// A new instance packs as all zero fields with bypass false.
			this.gain = 0;
			this.bypass = false;
			this.frequency = 0;
			this.bandwidth = 0;
			this.minGain = 0;
			this.maxGain = 0;
		}

		/// <summary>
		/// The gain value in Db
		/// </summary>
		private float gain;
		public float Gain
		{
			get
			{
				return gain;
			}
			set
			{
				gain = value;
			}
		}
		/// <summary>
		/// The flag to indicate if this band is bypassed or not
		/// </summary>
		private bool bypass;
		public bool Bypass
		{
			get
			{
				return bypass;
			}
			set
			{
				bypass = value;
			}
		}
		/// <summary>
		/// The Frequency in Hertz
		/// </summary>
		private float frequency;
		public float Frequency
		{
			get
			{
				return frequency;
			}
			set
			{
				frequency = value;
			}
		}
		/// <summary>
		/// The Q or bandwidth in Octaves
		/// </summary>
		private float bandwidth;
		public float Bandwidth
		{
			get
			{
				return bandwidth;
			}
			set
			{
				bandwidth = value;
			}
		}
		/// <summary>
		/// The minimum gain value supported by this band in Db
		/// </summary>
		private float minGain;
		public float MinGain
		{
			get
			{
				return minGain;
			}
			set
			{
				minGain = value;
			}
		}
		/// <summary>
		/// The maximum gain value supported by this band in Db
		/// </summary>
		private float maxGain;
		public float MaxGain
		{
			get
			{
				return maxGain;
			}
			set
			{
				maxGain = value;
			}
		}

        // IBAWireStructMarshalingClass interface

        /// <summary>
        /// returns the size of the packed structure
        /// </summary>
		public int WireByteSize
		{
			get
			{
				// 4-byte size prefix plus six 4-byte fields: gain, bypass, frequency, bandwidth,
				// minGain and maxGain, for 4 + 6 × 4 = 28.
				return(28);
			}
		}

        /// <summary>
        /// Returns true if the struct has a constant size
        /// </summary>
		public bool SizeIsConstant
		{
			get
			{
				return(true);
			}
		}

		/// <summary>
		/// Return the instance type for this class
		/// </summary>
		public Type ValueType()
		{
			return typeof(PerBandAttrs);
		}

		/// <summary>
		/// Return the value of this class as a returned type
		/// </summary>
		public object AsValue()
		{
			return this;
		}

        /// <summary>
        /// set the origin value of the structure based on the provided packed representation
        /// returns true if all bytes are used
        /// </summary>
		public bool UnpackWireBytes(byte[] __wireBytes)
		{
			int i;

			i = 0;
			// Parses from index 0 with the whole array as the limit.
			return(this.UnpackWireBytes(__wireBytes, ref i, __wireBytes.Length));
		}

        /// <summary>
        /// set the origin value of the structure based on the provided packed representation
        /// returns true if __index extends to __indexLimit, else false
        /// </summary>
		public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			bool __allOk;

			int i;
			i = __index;
			UInt32 size;
			size = 0;
			// The size prefix must fit first; on failure nothing is read and __index is unchanged.
			__allOk = i + 4 <= __indexLimit;

			// structure extent
			if(__allOk)
			{
				// Big-endian: the bytes 00 00 00 1C read as 28.
				size = (UInt32) ((__wireBytes[i] << 24) | (__wireBytes[i + 1] << 16) | (__wireBytes[i + 2] << 8) | __wireBytes[i + 3]);
				i += 4;

				// validate the struct size
				if(size <= 4 || i - 4 + size > __indexLimit) // structure is abnormally sized
				{
					__allOk = false;
				}
				else
				{
				// Field reads are now bounded by this struct's declared end.
				__indexLimit = i - 4 + (int) size;
					if(i + 4 > __indexLimit)
					{
						// A truncated struct is valid only if it ends exactly between fields. For
						// example, a size of 12 sets only gain and bypass, and the remaining
						// fields keep their old values.
						__allOk = i == __indexLimit;
					}
					else
					{
		                // Byte-reverses the big-endian wire float into host order.
		                byte[] __packedG = new byte[]{__wireBytes[i + 3], __wireBytes[i + 2], __wireBytes[i + 1], __wireBytes[i + 0]};
						this.gain = System.BitConverter.ToSingle(__packedG, 0);
						i += 4;
						if(i + 4 > __indexLimit)
						{
							__allOk = i == __indexLimit;
						}
						else
						{
						    // Bypass travels as a 4-byte value. Any nonzero byte in it reads as
						    // true, not just the value 1.
						    this.bypass = !(__wireBytes[i] == 0
			                && __wireBytes[i + 1] == 0
			                && __wireBytes[i + 2] == 0
			                && __wireBytes[i + 3] == 0);
							i += 4;
							if(i + 4 > __indexLimit)
							{
								__allOk = i == __indexLimit;
							}
							else
							{
				                byte[] __packedF = new byte[]{__wireBytes[i + 3], __wireBytes[i + 2], __wireBytes[i + 1], __wireBytes[i + 0]};
								this.frequency = System.BitConverter.ToSingle(__packedF, 0);
								i += 4;
								if(i + 4 > __indexLimit)
								{
									__allOk = i == __indexLimit;
								}
								else
								{
					                byte[] __packedB = new byte[]{__wireBytes[i + 3], __wireBytes[i + 2], __wireBytes[i + 1], __wireBytes[i + 0]};
									this.bandwidth = System.BitConverter.ToSingle(__packedB, 0);
									i += 4;
									if(i + 4 > __indexLimit)
									{
										__allOk = i == __indexLimit;
									}
									else
									{
						                byte[] __packedMN = new byte[]{__wireBytes[i + 3], __wireBytes[i + 2], __wireBytes[i + 1], __wireBytes[i + 0]};
										this.minGain = System.BitConverter.ToSingle(__packedMN, 0);
										i += 4;
										if(i + 4 > __indexLimit)
										{
											__allOk = i == __indexLimit;
										}
										else
										{
							                byte[] __packedMX = new byte[]{__wireBytes[i + 3], __wireBytes[i + 2], __wireBytes[i + 1], __wireBytes[i + 0]};
											this.maxGain = System.BitConverter.ToSingle(__packedMX, 0);
											i += 4;
										}
									}
								}
							}
						}
					}
				}
			}

			// validate all okay and provide updated location
			if(__allOk)
			{
		        // Advances by the declared size, so a longer struct's extra fields are skipped.
		        __index = __index + (int) size;
			}
			return(__allOk);
		}

        /// <summary>
        /// create a packed wire representation of the structure
        /// </summary>
		public byte[] PackWireBytes()
		{
			int size = this.WireByteSize;
			byte[] __wireData = new byte[size];
			int i = 0;
			// The buffer is exactly WireByteSize bytes and is fully written.
			this.PackWireBytes(__wireData, ref i, size);
			return(__wireData);
		}

        /// <summary>
        /// replaces bytes in __destination beginning at __index with the packed representation of the origin structure
        /// </summary>
		public void PackWireBytes(byte[] __destination, ref int __index)
		{
			// The caller must leave 28 bytes free from __index.
			PackWireBytes(__destination, ref __index, this.WireByteSize);
		}

		/// <summary>
        /// replaces bytes in __destination beginning at __index with the packed representation of the origin structure
        /// </summary>
		private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
		{
			// fields

            // Size of the struct
            __destination[__index++] = (byte) (__structSize >> 24);
            __destination[__index++] = (byte) (__structSize >> 16);
            __destination[__index++] = (byte) (__structSize >> 8);
            __destination[__index++] = (byte) __structSize;
			byte[] __packedG = System.BitConverter.GetBytes(this.gain);
			__destination[__index++] = __packedG[3];
			__destination[__index++] = __packedG[2];
			__destination[__index++] = __packedG[1];
            __destination[__index++] = __packedG[0];

			// Bypass is written as a big-endian 32-bit 0 or 1, taking the same 4 bytes the unpack
			// reads.
			__destination[__index++] = 0;
			__destination[__index++] = 0;
			__destination[__index++] = 0;
			// True packs as 00 00 00 01.
			__destination[__index++] = (byte) (this.bypass ? 1 : 0);
			byte[] __packedF = System.BitConverter.GetBytes(this.frequency);
			__destination[__index++] = __packedF[3];
			__destination[__index++] = __packedF[2];
			__destination[__index++] = __packedF[1];
            __destination[__index++] = __packedF[0];

			byte[] __packedB = System.BitConverter.GetBytes(this.bandwidth);
			__destination[__index++] = __packedB[3];
			__destination[__index++] = __packedB[2];
			__destination[__index++] = __packedB[1];
			__destination[__index++] = __packedB[0];

			byte[] __packedMN = System.BitConverter.GetBytes(this.minGain);
			__destination[__index++] = __packedMN[3];
			__destination[__index++] = __packedMN[2];
			__destination[__index++] = __packedMN[1];
			__destination[__index++] = __packedMN[0];

			byte[] __packedMX = System.BitConverter.GetBytes(this.maxGain);
			__destination[__index++] = __packedMX[3];
			__destination[__index++] = __packedMX[2];
			__destination[__index++] = __packedMX[1];
			__destination[__index++] = __packedMX[0];

			return;
		}

        /// <summary>
        /// create a json object representation of the struct
        /// </summary>
		public JsonNode ToJson()
		{
			// The JSON keys must match the names FromJson reads.
			return new JsonObject
			{
				{ "gain", (JsonNode) gain },
				{ "bypass", (JsonNode) bypass },
				{ "frequency", (JsonNode) frequency },
				{ "bandwidth", (JsonNode) bandwidth },
				{ "minGain", (JsonNode) minGain },
				{ "maxGain", (JsonNode) maxGain },
			};
		}

        /// <summary>
        /// create a struct from a json object representation
        /// </summary>
		public void FromJson(JsonNode jvalue)
		{
			gain = (float) jvalue!["gain"];
			bypass = (bool) jvalue!["bypass"];
			frequency = (float) jvalue!["frequency"];
			bandwidth = (float) jvalue!["bandwidth"];
			minGain = (float) jvalue!["minGain"];
			maxGain = (float) jvalue!["maxGain"];
		}

		/// <summary>
		/// compare this instance against another
		/// </summary>
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if(__otherObj == null)
			{
				return false;
			}
			// Another struct type throws InvalidCastException here rather than returning false.
			PerBandAttrs __cast = (PerBandAttrs) __otherObj;

			// Float comparisons, so a NaN in any field makes the instances compare unequal.
			if(this.gain != __cast.gain)
			{
				return false;
			}
			if(this.bypass != __cast.bypass)
			{
				return false;
			}
			if(this.frequency != __cast.frequency)
			{
				return false;
			}
			if(this.bandwidth != __cast.bandwidth)
			{
				return false;
			}
			if(this.minGain != __cast.minGain)
			{
				return false;
			}
			if(this.maxGain != __cast.maxGain)
			{
				return false;
			}
			return true;
		}
	}
}
