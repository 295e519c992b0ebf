using Welvitec.CmdPipe.BOA2.MarshalHelper;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.ParametricEqualizerInterface
{
	/// <summary>
	/// A structure to hold a frequency gain and bandwidth tuple
	/// </summary>
	public sealed class FrequencyGainBandwidthTuple : IBAWireStructMarshalingClass
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public FrequencyGainBandwidthTuple()
		{
			// A new tuple packs as all zero fields.
			this.frequency = 0;
			this.gain = 0;
			this.bandwidth = 0;
		}

		/// <summary>
		/// The frequency in Hertz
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
		/// The gain in Decibels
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
		/// The Q metric or the bandwidth in Octaves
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

        // IBAWireStructMarshalingClass interface

        /// <summary>
        /// returns the size of the packed structure
        /// </summary>
		public int WireByteSize
		{
			get
			{
				// 4-byte size prefix plus three 4-byte floats: 4 + 4 + 4 + 4 = 16. The prefix
				// counts its own bytes.
				return(16);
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
			return typeof(FrequencyGainBandwidthTuple);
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
			// Parses from the start of the array, using the whole array as the limit.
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
			// The 4-byte size prefix must fit before the limit; otherwise nothing is read and
			// __index is unchanged.
			__allOk = i + 4 <= __indexLimit;

			// structure extent
			if(__allOk)
			{
				// Big-endian size: 00 00 00 10 gives 16.
				size = (UInt32) ((__wireBytes[i] << 24) | (__wireBytes[i + 1] << 16) | (__wireBytes[i + 2] << 8) | __wireBytes[i + 3]);
				i += 4;

				// validate the struct size
				if(size <= 4 || i - 4 + size > __indexLimit) // structure is abnormally sized
				{
					__allOk = false;
				}
				else
				{
				// Later reads are bounded by this struct's declared end, not by the caller's
				// limit.
				__indexLimit = i - 4 + (int) size;
					if(i + 4 > __indexLimit)
					{
						// A truncated struct is accepted only if it ends exactly between fields.
						// Missing fields keep their previous values.
						__allOk = i == __indexLimit;
					}
					else
					{
		                // Byte-reverses the big-endian wire float into host order for
		                // BitConverter.
		                byte[] __packedF = new byte[]{__wireBytes[i + 3], __wireBytes[i + 2], __wireBytes[i + 1], __wireBytes[i + 0]};
						this.frequency = System.BitConverter.ToSingle(__packedF, 0);
						i += 4;
						if(i + 4 > __indexLimit)
						{
							__allOk = i == __indexLimit;
						}
						else
						{
			                byte[] __packedG = new byte[]{__wireBytes[i + 3], __wireBytes[i + 2], __wireBytes[i + 1], __wireBytes[i + 0]};
							this.gain = System.BitConverter.ToSingle(__packedG, 0);
							i += 4;
							// With a declared size of 12, reading stops here: bandwidth keeps its
							// old value and the result is still true.
							if(i + 4 > __indexLimit)
							{
								__allOk = i == __indexLimit;
							}
							else
							{
				                byte[] __packedB = new byte[]{__wireBytes[i + 3], __wireBytes[i + 2], __wireBytes[i + 1], __wireBytes[i + 0]};
								this.bandwidth = System.BitConverter.ToSingle(__packedB, 0);
								i += 4;
							}
						}
					}
				}
			}

			// validate all okay and provide updated location
			if(__allOk)
			{
		        // Moves by the declared size, so any unknown trailing bytes in a longer struct are
		        // skipped.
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
			// The buffer is exactly WireByteSize bytes, filled completely by the writes.
			this.PackWireBytes(__wireData, ref i, size);
			return(__wireData);
		}

        /// <summary>
        /// replaces bytes in __destination beginning at __index with the packed representation of the origin structure
        /// </summary>
		public void PackWireBytes(byte[] __destination, ref int __index)
		{
			// The caller must leave WireByteSize bytes free from __index.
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
			byte[] __packedF = System.BitConverter.GetBytes(this.frequency);
			// Highest byte first, so the float is big-endian on the wire, matching the unpack.
			__destination[__index++] = __packedF[3];
			__destination[__index++] = __packedF[2];
			__destination[__index++] = __packedF[1];
            __destination[__index++] = __packedF[0];

			byte[] __packedG = System.BitConverter.GetBytes(this.gain);
			__destination[__index++] = __packedG[3];
			__destination[__index++] = __packedG[2];
			__destination[__index++] = __packedG[1];
            __destination[__index++] = __packedG[0];

			byte[] __packedB = System.BitConverter.GetBytes(this.bandwidth);
			__destination[__index++] = __packedB[3];
			__destination[__index++] = __packedB[2];
			__destination[__index++] = __packedB[1];
			__destination[__index++] = __packedB[0];

			return;
		}

        /// <summary>
        /// create a json object representation of the struct
        /// </summary>
		public JsonNode ToJson()
		{
			return new JsonObject
			{
				{ "frequency", (JsonNode) frequency },
				{ "gain", (JsonNode) gain },
				{ "bandwidth", (JsonNode) bandwidth },
			};
		}

        /// <summary>
        /// create a struct from a json object representation
        /// </summary>
		public void FromJson(JsonNode jvalue)
		{
			frequency = (float) jvalue!["frequency"];
			gain = (float) jvalue!["gain"];
			bandwidth = (float) jvalue!["bandwidth"];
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
			// Passing another struct type throws InvalidCastException here instead of returning
			// false.
			FrequencyGainBandwidthTuple __cast = (FrequencyGainBandwidthTuple) __otherObj;

			// Float != means a NaN field makes two instances compare unequal.
			if(this.frequency != __cast.frequency)
			{
				return false;
			}
			if(this.gain != __cast.gain)
			{
				return false;
			}
			if(this.bandwidth != __cast.bandwidth)
			{
				return false;
			}
			return true;
		}
	}
}
