/*
 * Holds one equalizer band's gain, bypass flag and gain limits, and converts them to and from a
 * big-endian wire struct and a JSON object. The wire form is a 4-byte size prefix followed by four
 * 4-byte fields in this order: gain, bypass, minGain, maxGain. Unpacking reads the prefix, then
 * fills fields in order until the struct's stated size runs out, so any later fields keep their
 * current values. Packing writes all four fields.
 */
using System;
using Welvitec.CmdPipe.BOA2;
using System.Text.Json.Nodes;
using System.Text.Json;

namespace Welvitec.CmdPipe.BOA2.GraphicEqualizerInterface
{
	public sealed class PerBandAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		public PerBandAttrs()
		{
			gain = 0;
			bypass = false;
			minGain = 0;
			maxGain = 0;
		}
		public float Gain
		{
			get { return gain; }
			set { gain = value; }
		}
		private float gain;

		public bool Bypass
		{
			get { return bypass; }
			set { bypass = value; }
		}
		private bool bypass;

		public float MinGain
		{
			get { return minGain; }
			set { minGain = value; }
		}
		private float minGain;

		public float MaxGain
		{
			get { return maxGain; }
			set { maxGain = value; }
		}
		private float maxGain;

		/// <summary>
		/// Four bytes of size prefix plus four bytes each for four fields: 4 + 4×4 = 20.
		/// </summary>
		public int WireByteSize { get { return 20; } }

		public bool SizeIsConstant { get { return true; } }

		public Type ValueType()
		{
			return typeof(PerBandAttrs);
		}

		public object AsValue()
		{
			return this;
		}
		public bool UnpackWireBytes(byte[] __wireBytes)
		{
			int index = 0;
			return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
		}
		/// <summary>
		/// On success, __index advances by the size prefix rather than by the bytes read, so
		/// trailing fields in a larger struct are skipped; on failure __index is unchanged. A short
		/// struct that ends exactly on a field boundary still succeeds; for example, a size of 12
		/// sets only gain and bypass.
		/// </summary>
		public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			int index = __index;
			bool result = true;
			int structSize = 0;
			if (index + 4 > __indexLimit)
			{
				result = false;
			}
			else
			{
				// Big-endian 32-bit length that includes these four bytes; for example, 00 00 00
				// 14 gives 20.
				structSize =
					(__wireBytes[index++] << 24) |
					(__wireBytes[index++] << 16) |
					(__wireBytes[index++] << 8) |
					(__wireBytes[index++]);
				// A size of 4 or less holds no field, and a size reaching past the limit would
				// read outside the caller's range, so both cases fail.
				if (
					structSize <= 4 /* minimum legal size */ ||
					__index + structSize > __indexLimit
				)
				{
					result = false;
				}
				else
				{
					// Narrows the limit to this struct, so field reads stop at its end instead of
					// at the end of the buffer.
					__indexLimit = __index + structSize;
				}
				if (result == true)
				{
					// gain is a float
					if (index + 4 > __indexLimit)
					{
						// Reached the end of the struct
						result = (index == __indexLimit);
					}
					else
					{
						// Interpret 4 bytes to a float
						byte[] tempArray = new byte[4];

						// The bytes are reversed because BitConverter reads in host order; on a
						// little-endian host this turns the big-endian wire float into the right
						// value.
						tempArray[0] = __wireBytes[index + 3];
						tempArray[1] = __wireBytes[index + 2];
						tempArray[2] = __wireBytes[index + 1];
						tempArray[3] = __wireBytes[index + 0];

						gain = BitConverter.ToSingle(tempArray, 0);
						index += 4;
					}
					if (result == true)
					{
						// bypass is a bool
						if (index + 4 > __indexLimit)
						{
							// Reached the end of the struct
							result = (index == __indexLimit);
						}
						else
						{
							// Combines the four bytes with OR and no shifts, so any nonzero byte
							// makes bypass true.
							int intBypass = (__wireBytes[index]) |
									(__wireBytes[index + 1]) |
							        (__wireBytes[index + 2]) |
							        (__wireBytes[index + 3]);

							// Set value of bool to other
							bypass = intBypass != 0;
							index += 4;
						}
					}
					if (result == true)
					{
						// minGain is a float
						if (index + 4 > __indexLimit)
						{
							// Reached the end of the struct
							result = (index == __indexLimit);
						}
						else
						{
							// Interpret 4 bytes to a float
							byte[] tempArray = new byte[4];
							tempArray[0] = __wireBytes[index + 3];
							tempArray[1] = __wireBytes[index + 2];
							tempArray[2] = __wireBytes[index + 1];
							tempArray[3] = __wireBytes[index + 0];

							minGain = BitConverter.ToSingle(tempArray, 0);
							index += 4;
						}
					}
					if (result == true)
					{
						// maxGain is a float
						if (index + 4 > __indexLimit)
						{
							// Reached the end of the struct
							result = (index == __indexLimit);
						}
						else
						{
							// Interpret 4 bytes to a float
							byte[] tempArray = new byte[4];
							tempArray[0] = __wireBytes[index + 3];
							tempArray[1] = __wireBytes[index + 2];
							tempArray[2] = __wireBytes[index + 1];
							tempArray[3] = __wireBytes[index + 0];

							maxGain = BitConverter.ToSingle(tempArray, 0);
							index += 4;
						}
					}
				}
			}
			if (result == true)
			{
				__index = __index + structSize;
			}
			return result;
		}
		/// <summary>
		/// Allocates exactly WireByteSize bytes, so the size prefix written here is always 20.
		/// </summary>
		public byte[] PackWireBytes()
		{
			int structSize = WireByteSize;
			byte[] __destination = new byte[structSize];
		    int __index = 0;
			PackWireBytes(__destination, ref __index, structSize);
			return __destination;
		}
		/// <summary>
		/// Writes at __index and advances it by 20. Without 20 free bytes from __index, an
		/// IndexOutOfRangeException is thrown partway through the write.
		/// </summary>
		public void PackWireBytes(byte[] __destination, ref int __index)
		{
			PackWireBytes(__destination, ref __index, WireByteSize);
		}
		private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
		{
			__destination[__index++] = (byte) ((__structSize >> 24) & 0xFF);
			__destination[__index++] = (byte) ((__structSize >> 16) & 0xFF);
			__destination[__index++] = (byte) ((__structSize >> 8) & 0xFF);
			__destination[__index++] = (byte) ((__structSize) & 0xFF);

			// Pack gain
			{
				// Clone the args to a temporary array
				byte[] tempBytes = BitConverter.GetBytes(gain);

				__destination[__index++] = tempBytes[3];
				__destination[__index++] = tempBytes[2];
				__destination[__index++] = tempBytes[1];
				__destination[__index++] = tempBytes[0];
			}

			// Pack bypass
			{
				// Bypass is sent as a big-endian 32-bit 0 or 1.
				__destination[__index++] = 0;
				__destination[__index++] = 0;
				__destination[__index++] = 0;
				__destination[__index++] = bypass == false ? (byte) 0x0 : (byte) 0x1;
			}

			// Pack minGain
			{
				// Clone the args to a temporary array
				byte[] tempBytes = BitConverter.GetBytes(minGain);

				__destination[__index++] = tempBytes[3];
				__destination[__index++] = tempBytes[2];
				__destination[__index++] = tempBytes[1];
				__destination[__index++] = tempBytes[0];
			}

			// Pack maxGain
			{
				// Clone the args to a temporary array
				byte[] tempBytes = BitConverter.GetBytes(maxGain);

				__destination[__index++] = tempBytes[3];
				__destination[__index++] = tempBytes[2];
				__destination[__index++] = tempBytes[1];
				__destination[__index++] = tempBytes[0];
			}
		}


		public JsonNode ToJson()
		{
			var jvalue = new JsonObject();
			jvalue["gain"] = gain;
			jvalue["bypass"] = bypass;
			jvalue["minGain"] = minGain;
			jvalue["maxGain"] = maxGain;

			return jvalue;
		}
		public void FromJson(JsonNode jvalue)
		{
			// A missing or wrongly typed key makes a cast throw, and fields already assigned keep
			// their new values.
			gain = (float)jvalue["gain"];
			bypass = (bool)jvalue["bypass"];
			minGain = (float)jvalue["minGain"];
			maxGain = (float)jvalue["maxGain"];
		}
		/// <summary>
		/// Returns false for null; an object of any other type makes the cast throw. The float
		/// comparisons make NaN unequal to itself and 0 equal to -0.
		/// </summary>
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if (__otherObj == null)
			{
				return false;
			}
			PerBandAttrs __other = (PerBandAttrs)__otherObj;

			if (gain != __other.gain)
			{
				return false;
			}

			if (bypass != __other.bypass)
			{
				return false;
			}

			if (minGain != __other.minGain)
			{
				return false;
			}

			if (maxGain != __other.maxGain)
			{
				return false;
			}

			return true;
		}

		
	}
}
