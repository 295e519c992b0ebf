using Welvitec.CmdPipe.BOA2.MarshalHelper;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.ParametricEqualizerInterface
{
	/// <summary>
	/// A structure to hold a frequency and bandwidth pair
	/// </summary>
	public sealed class FrequencyBandwidthTuple : IBAWireStructMarshalingClass
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public FrequencyBandwidthTuple()
		{
			// A new tuple packs as zero frequency and zero bandwidth.
			this.frequency = 0;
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
				// 4-byte big-endian size prefix plus two 4-byte floats: 4 + 4 + 4 = 12. The prefix
				// counts its own bytes.
				return(12);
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
			return typeof(FrequencyBandwidthTuple);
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
			// At least the 4-byte size prefix must fit before the limit, or nothing is read and
			// __index is left unchanged.
			__allOk = i + 4 <= __indexLimit;

			// structure extent
			if(__allOk)
			{
				// Big-endian: the bytes 00 00 00 0C give a size of 12.
				size = (UInt32) ((__wireBytes[i] << 24) | (__wireBytes[i + 1] << 16) | (__wireBytes[i + 2] << 8) | __wireBytes[i + 3]);
				i += 4;

				// validate the struct size
				if(size <= 4 || i - 4 + size > __indexLimit) // structure is abnormally sized
				{
					__allOk = false;
				}
				else
				{
				// From here on, reads stop at the struct's own declared end instead of at the
				// caller's limit.
				__indexLimit = i - 4 + (int) size;
					if(i + 4 > __indexLimit)
					{
						// A shorter struct is accepted only if it ends exactly on a field
						// boundary. Fields it omits keep their previous values.
						__allOk = i == __indexLimit;
					}
					else
					{
		                // Reverses the big-endian wire bytes into BitConverter's order, which is
		                // the host order and little-endian on typical hosts.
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
						}
					}
				}
			}

			// validate all okay and provide updated location
			if(__allOk)
			{
		        // Advances by the declared size, not by the bytes read, so a larger peer struct
		        // has its extra trailing bytes skipped.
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
			// The buffer is exactly WireByteSize long, so the writes fill it with no slack.
			this.PackWireBytes(__wireData, ref i, size);
			return(__wireData);
		}

        /// <summary>
        /// replaces bytes in __destination beginning at __index with the packed representation of the origin structure
        /// </summary>
		public void PackWireBytes(byte[] __destination, ref int __index)
		{
			// Writes WireByteSize bytes; the caller must leave that much room after __index.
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
			// Highest byte first, so the float goes on the wire big-endian, matching the unpack
			// order.
			__destination[__index++] = __packedF[3];
			__destination[__index++] = __packedF[2];
			__destination[__index++] = __packedF[1];
            __destination[__index++] = __packedF[0];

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
				{ "bandwidth", (JsonNode) bandwidth },
			};
		}

        /// <summary>
        /// create a struct from a json object representation
        /// </summary>
		public void FromJson(JsonNode jvalue)
		{
			frequency = (float) jvalue!["frequency"];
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
			// A different IBAWireStructMarshalingClass type makes this cast throw
			// InvalidCastException rather than return false.
			FrequencyBandwidthTuple __cast = (FrequencyBandwidthTuple) __otherObj;

			// Float != means NaN never equals itself, and 0 equals -0.
			if(this.frequency != __cast.frequency)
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
