/*
 * Holds one band's gain, frequency and bandwidth floats and its bypass and fixed flags. It
 * converts them to and from a 24-byte wire record and a JSON object with the same five keys. The
 * wire record is a 4-byte big-endian size prefix followed by five 4-byte slots in the order gain,
 * bypass, frequency, bandwidth, isFixed. Unpacking stops cleanly when the record ends on a slot
 * boundary, and ValueEquals compares all five fields exactly.
 */
using System;
using System.Text.Json;
using System.Text.Json.Nodes;


namespace Welvitec.CmdPipe.BOA2.FeedbackSuppressorInterface
{
	public sealed class PerBandAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		/// <summary>
		/// Field order here matches the wire slot order used by Pack and Unpack; moving a slot
		/// changes the wire format.
		/// </summary>
		private float gain;
		private bool bypass;
		private float frequency;
		private float bandwidth;
		private bool isFixed;

		public PerBandAttrs ()
		{
			gain = 0;
			bypass = false;
			frequency = 0;
			bandwidth = 0;
			isFixed = false;
		}

		public float Gain { get { return gain; } set { gain = value; } }

		public bool Bypass { get { return bypass; } set { bypass = value; } }

		public float Frequency { get { return frequency; } set { frequency = value; } }

		public float Bandwidth { get { return bandwidth; } set { bandwidth = value; } }

		public bool IsFixed { get { return isFixed; } set { isFixed = value; } }

		/// <summary>
		/// Size prefix plus five 4-byte slots gives 24. The containing list's size sum relies on
		/// every band taking exactly this many bytes.
		/// </summary>
		public int WireByteSize { get { return 4 + 4 + 4 + 4 + 4 + 4; } }

		/// <summary>
		/// True: the record has no variable-length part, since bools take a full 4-byte slot.
		/// </summary>
		public bool SizeIsConstant { get { return true; } }

		public System.Type ValueType ()
		{
			return typeof (Welvitec.CmdPipe.BOA2.FeedbackSuppressorInterface.PerBandAttrs);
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
		/// Reads a self-counting size prefix, rejects sizes of 4 or less or past __indexLimit, then
		/// clamps the limit to this record. Each slot is read only if 4 bytes remain; ending
		/// exactly on a slot boundary succeeds, while a partial slot fails. On success __index
		/// moves by the declared size, skipping any trailing bytes. On failure it stays put, though
		/// slots already read keep their new values.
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
				// Example: a declared size of 12 reads gain and bypass, then lands exactly on the
				// limit here and returns true, leaving frequency, bandwidth and isFixed unchanged.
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
			gain = BitConverter.ToSingle (tmparr17, 0);
			__curIndex = __curIndex + 4;
			if (__curIndex + 4 > __indexLimit) {
				opStatus = __curIndex == __indexLimit;
				goto close;
			}
			// Any nonzero byte in the slot reads as true; Pack writes only 00 00 00 01 or all
			// zeros.
			bypass = (((((__wireBytes [__curIndex] != 0) || (__wireBytes [__curIndex + 1] != 0)) || (__wireBytes [__curIndex + 2] != 0)) || (__wireBytes [__curIndex + 3] != 0)));
			__curIndex = __curIndex + 4;
			if (__curIndex + 4 > __indexLimit) {
				opStatus = __curIndex == __indexLimit;
				goto close;
			}
			byte[] tmparr19 = new byte[4] {
				__wireBytes [__curIndex + 3],
				__wireBytes [__curIndex + 2],
				__wireBytes [__curIndex + 1],
				__wireBytes [__curIndex]
			};
			frequency = BitConverter.ToSingle (tmparr19, 0);
			__curIndex = __curIndex + 4;
			if (__curIndex + 4 > __indexLimit) {
				opStatus = __curIndex == __indexLimit;
				goto close;
			}
			byte[] tmparr21 = new byte[4] {
				__wireBytes [__curIndex + 3],
				__wireBytes [__curIndex + 2],
				__wireBytes [__curIndex + 1],
				__wireBytes [__curIndex]
			};
			bandwidth = BitConverter.ToSingle (tmparr21, 0);
			__curIndex = __curIndex + 4;
			if (__curIndex + 4 > __indexLimit) {
				opStatus = __curIndex == __indexLimit;
				goto close;
			}
			// Same nonzero rule as bypass.
			isFixed = (((((__wireBytes [__curIndex] != 0) || (__wireBytes [__curIndex + 1] != 0)) || (__wireBytes [__curIndex + 2] != 0)) || (__wireBytes [__curIndex + 3] != 0)));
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
			// The caller's buffer must have 24 bytes free from __index, or an array write throws
			// partway through.
			PackWireBytes (__destination, ref __index, WireByteSize);
		}

		private void PackWireBytes (byte[] __destination, ref int __index, int __structSize)
		{
			// The prefix is this record's full size, including these 4 bytes, in big-endian order.
			__destination [__index++] = (byte)(__structSize >> 24);
			__destination [__index++] = (byte)(__structSize >> 16);
			__destination [__index++] = (byte)(__structSize >> 8);
			__destination [__index++] = (byte)(__structSize);
			// Host-order float bytes are written in reverse to produce big-endian order.
			byte[] tmparr22 = BitConverter.GetBytes (gain);
			__destination [__index++] = (byte)(tmparr22 [3]);
			__destination [__index++] = (byte)(tmparr22 [2]);
			__destination [__index++] = (byte)(tmparr22 [1]);
			__destination [__index++] = (byte)(tmparr22 [0]);
			// A bool fills a 4-byte slot with its value in the last byte.
			__destination [__index++] = (byte)(0);
			__destination [__index++] = (byte)(0);
			__destination [__index++] = (byte)(0);
			__destination [__index++] = (byte)((bypass ? 1 : 0));
			byte[] tmparr23 = BitConverter.GetBytes (frequency);
			__destination [__index++] = (byte)(tmparr23 [3]);
			__destination [__index++] = (byte)(tmparr23 [2]);
			__destination [__index++] = (byte)(tmparr23 [1]);
			__destination [__index++] = (byte)(tmparr23 [0]);
			byte[] tmparr24 = BitConverter.GetBytes (bandwidth);
			__destination [__index++] = (byte)(tmparr24 [3]);
			__destination [__index++] = (byte)(tmparr24 [2]);
			__destination [__index++] = (byte)(tmparr24 [1]);
			__destination [__index++] = (byte)(tmparr24 [0]);
			// isFixed fills the last slot the same way as bypass.
			__destination [__index++] = (byte)(0);
			__destination [__index++] = (byte)(0);
			__destination [__index++] = (byte)(0);
			__destination [__index++] = (byte)((isFixed ? 1 : 0));
		}

		public JsonNode ToJson ()
		{
			// The keys use the same names as the fields, which FromJson reads back.
			return new JsonObject {
				{ "gain", gain },
				{ "bypass", bypass },
				{ "frequency", frequency },
				{ "bandwidth", bandwidth },
				{ "isFixed", isFixed }
			};
		}

		public void FromJson (JsonNode jvalue)
		{
			// Each conversion throws if its key is missing or of the wrong type, so earlier fields
			// may already be changed when it throws.
			gain = (float)jvalue ["gain"];
			bypass = (bool)jvalue ["bypass"];
			frequency = (float)jvalue ["frequency"];
			bandwidth = (float)jvalue ["bandwidth"];
			isFixed = (bool)jvalue ["isFixed"];
		}

		public bool ValueEquals (IBAWireStructMarshalingClass __otherObj)
		{
			if (__otherObj == null)
				return false;
			// Throws InvalidCastException if the argument is another marshaling class.
			var __otherInstance = ((Welvitec.CmdPipe.BOA2.FeedbackSuppressorInterface.PerBandAttrs)__otherObj);
			// Exact float comparison: NaN never compares equal, and 0 equals -0.
			if (this.gain != __otherInstance.gain)
				return false;
			if (this.bypass != __otherInstance.bypass)
				return false;
			if (this.frequency != __otherInstance.frequency)
				return false;
			if (this.bandwidth != __otherInstance.bandwidth)
				return false;
			if (this.isFixed != __otherInstance.isFixed)
				return false;
			return true;
		}
	}
}
