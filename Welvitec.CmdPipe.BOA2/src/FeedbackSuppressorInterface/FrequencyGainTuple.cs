/*
 * Holds a frequency and gain pair of floats and converts it to and from a 12-byte wire record and
 * a JSON object with the same two keys. The wire record is a 4-byte big-endian size prefix, then
 * each float in big-endian order. Unpacking accepts a record that ends after the first field and
 * skips bytes beyond the known fields. ValueEquals compares both floats exactly.
 */
using System;
using System.Text.Json;
using System.Text.Json.Nodes;


namespace Welvitec.CmdPipe.BOA2.FeedbackSuppressorInterface
{
	public sealed class FrequencyGainTuple : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		private float frequency;
		private float gain;

		public FrequencyGainTuple ()
		{
			frequency = 0;
			gain = 0;
		}

		public float Frequency { get { return frequency; } set { frequency = value; } }

		public float Gain { get { return gain; } set { gain = value; } }

		/// <summary>
		/// 4-byte size prefix plus two 4-byte floats gives 12, which Pack also writes as the
		/// prefix.
		/// </summary>
		public int WireByteSize { get { return 4 + 4 + 4; } }

		public bool SizeIsConstant { get { return true; } }

		public System.Type ValueType ()
		{
			return typeof (Welvitec.CmdPipe.BOA2.FeedbackSuppressorInterface.FrequencyGainTuple);
		}

		public object AsValue ()
		{
			return this;
		}

		public bool UnpackWireBytes (byte[] __wireBytes)
		{
			int __curIndex = 0;
			// Reads from offset 0 with the whole array as the limit.
			return UnpackWireBytes (__wireBytes, ref __curIndex, __wireBytes.Length);
		}

		/// <summary>
		/// The size prefix must be more than 4 and fit under __indexLimit. Fields are read only
		/// while a full 4 bytes remain inside the declared record. On success __index moves by the
		/// declared size; on failure it is unchanged, though fields already read keep their new
		/// values.
		/// </summary>
		public bool UnpackWireBytes (byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			int __curIndex = __index;
			int structSize = 0;
			bool opStatus = true;
			if (__curIndex + 4 > __indexLimit) {
				opStatus = false;
				goto close;
			}
			structSize = ((__wireBytes [__curIndex] << 24) | (__wireBytes [__curIndex + 1] << 16) | (__wireBytes [__curIndex + 2] << 8) | (__wireBytes [__curIndex + 3]));
			__curIndex = __curIndex + 4;
			if ((structSize <= 4) || (__index + structSize > __indexLimit)) { //bad size received
				opStatus = false;
				goto close;
			}
			__indexLimit = __index + structSize;
			// align on BAWireMarshal4ByteMultiple
			if (__curIndex + 4 > __indexLimit) {
				// Example: a declared size of 8 reads frequency, finds 8 == limit here and returns
				// true with gain unchanged. A size of 6 fails at the first check, since 2 stray
				// bytes are not a whole field.
				opStatus = __curIndex == __indexLimit;
				goto close;
			}
			// Reversed from big-endian wire order into the host order BitConverter reads on
			// little-endian hosts.
			byte[] tmparr17 = new byte[4] {
				__wireBytes [__curIndex + 3],
				__wireBytes [__curIndex + 2],
				__wireBytes [__curIndex + 1],
				__wireBytes [__curIndex]
			};
			frequency = BitConverter.ToSingle (tmparr17, 0);
			__curIndex = __curIndex + 4;
			if (__curIndex + 4 > __indexLimit) {
				opStatus = __curIndex == __indexLimit;
				goto close;
			}
			byte[] tmparr18 = new byte[4] {
				__wireBytes [__curIndex + 3],
				__wireBytes [__curIndex + 2],
				__wireBytes [__curIndex + 1],
				__wireBytes [__curIndex]
			};
			gain = BitConverter.ToSingle (tmparr18, 0);
			// Nothing checks for bytes after gain; any extra bytes in the declared size are
			// skipped when __index advances.
			__curIndex = __curIndex + 4;
			// unloading any unknown future extensions
		close:
			if (opStatus == true) // if nothing bad happened move the real index up to the new position
				__index = __index + structSize;
			return opStatus;
		}

		public byte[] PackWireBytes ()
		{
			int bufferSize = WireByteSize;
			byte[] buffer = new byte[bufferSize];
			int index = 0;
			PackWireBytes (buffer, ref index, bufferSize);
			return buffer;
		}

		public void PackWireBytes (byte[] __destination, ref int __index)
		{
			// The caller's buffer must have 12 bytes free from __index.
			PackWireBytes (__destination, ref __index, WireByteSize);
		}

		private void PackWireBytes (byte[] __destination, ref int __index, int __structSize)
		{
			__destination [__index++] = (byte)(__structSize >> 24);
			__destination [__index++] = (byte)(__structSize >> 16);
			__destination [__index++] = (byte)(__structSize >> 8);
			__destination [__index++] = (byte)(__structSize);
			// Host-order float bytes are written in reverse to produce big-endian order.
			byte[] tmparr19 = BitConverter.GetBytes (frequency);
			__destination [__index++] = (byte)(tmparr19 [3]);
			__destination [__index++] = (byte)(tmparr19 [2]);
			__destination [__index++] = (byte)(tmparr19 [1]);
			__destination [__index++] = (byte)(tmparr19 [0]);
			byte[] tmparr20 = BitConverter.GetBytes (gain);
			__destination [__index++] = (byte)(tmparr20 [3]);
			__destination [__index++] = (byte)(tmparr20 [2]);
			__destination [__index++] = (byte)(tmparr20 [1]);
			__destination [__index++] = (byte)(tmparr20 [0]);
		}

		public JsonNode ToJson ()
		{
			return new JsonObject {
				{ "frequency", frequency },
				{ "gain", gain }
			};
		}

		public void FromJson (JsonNode jvalue)
		{
			// Each conversion throws if its key is missing or not numeric.
			frequency = (float)jvalue ["frequency"];
			gain = (float)jvalue ["gain"];
		}

		public bool ValueEquals (IBAWireStructMarshalingClass __otherObj)
		{
			if (__otherObj == null)
				return false;
			// Throws InvalidCastException if the argument is another marshaling class.
			var __otherInstance = ((Welvitec.CmdPipe.BOA2.FeedbackSuppressorInterface.FrequencyGainTuple)__otherObj);
			// Exact float comparison; NaN never compares equal.
			if (this.frequency != __otherInstance.frequency)
				return false;
			if (this.gain != __otherInstance.gain)
				return false;
			return true;
		}
	}
}
