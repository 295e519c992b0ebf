/*
 * Holds a common and a digital configuration part and converts them as one unit to and from JSON
 * and a big-endian byte layout. That layout is a 4-byte total size that counts itself, followed by
 * the common part and then the digital part. Unpacking reads the parts in that same order, passing
 * each nested part the shared index and a limit clamped to this structure's end. ValueEquals
 * compares the two parts in turn.
 */
using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.VolteraDMetablockInterface {
	public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
		/// <summary>
		/// Both parts are created once in the constructor and never replaced; the properties hand
		/// out these same objects, so callers edit them in place.
		/// </summary>
		private readonly Welvitec.CmdPipe.BOA2.VolteraCommonMetablockInterface.CommonConfiguration commonConfig;
		private readonly DigitalConfiguration digitalConfig;

		public Configuration() {
			commonConfig = new Welvitec.CmdPipe.BOA2.VolteraCommonMetablockInterface.CommonConfiguration();
			digitalConfig = new DigitalConfiguration();
		}

		public Welvitec.CmdPipe.BOA2.VolteraCommonMetablockInterface.CommonConfiguration CommonConfig {
			get {
				return commonConfig;
			}
		}

		public DigitalConfiguration DigitalConfig {
			get {
				return digitalConfig;
			}
		}

		public int WireByteSize {
			// The 4 is the size prefix itself; for example a 10-byte common part and an 8-byte
			// digital part give 22, packed as 00 00 00 16.
			get { return 4 + commonConfig.WireByteSize + digitalConfig.WireByteSize; }
		}

		public bool SizeIsConstant {
			get { return false; }
		}

		public Type ValueType() {
			return typeof(Configuration);
		}

		public object AsValue() {
			return this;
		}

		public bool UnpackWireBytes(byte[] __wireBytes) {
			int __index = 0;
			return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
		}

		public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
			int __currentIndex = __index;
			int __structSize   = 0;
			bool ret           = true;

			if(__currentIndex + 4 <= __indexLimit) {
				// A prefix with its top bit set becomes a negative int here and so fails the size
				// check below.
				__structSize = (__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3];
				__currentIndex += 4;

				// A declared size of 4 or less, or one that runs past the limit, fails without
				// moving the index.
				if(__structSize > 4 && __index + __structSize <= __indexLimit) {
					// Adjust index limit to struct size, if necessary
					__indexLimit = __index + __structSize;

					if(__currentIndex == __indexLimit) {
						ret = true;
						goto done;
					}

					// commonConfig
					if(!commonConfig.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) {
						ret = false;
						goto done;
					}

					// A structure that ends right after the common part is accepted and leaves
					// digitalConfig holding its current values.
					if(__currentIndex == __indexLimit) {
						ret = true;
						goto done;
					}

					// digitalConfig
					if(!digitalConfig.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) {
						ret = false;
						goto done;
					}
				} else {
					ret = false;
				}
			} else {
				ret = false;
			}

			done:

			// If structure unpacked ok increment buffer index
			if(ret) {
				// Moving by the declared size rather than by the bytes consumed skips any extra
				// trailing bytes. On failure the index stays put, but a nested part may already
				// hold newly read values.
				__index += __structSize;
			}

			return ret;
		}

		public byte[] PackWireBytes() {
			byte[] __buffer = null;
			int __index     = 0;

			int __packedSize = WireByteSize;
			__buffer         = new byte[__packedSize];
			PackWireBytes(__buffer, ref __index, __packedSize);

			return __buffer;
		}

		public void PackWireBytes(byte[] __destination, ref int __index) {
			// The destination needs WireByteSize free bytes from the index; afterwards the index
			// points just past the structure.
			PackWireBytes(__destination, ref __index, WireByteSize);
		}

		private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
			__destination[__index++] = (byte)(__structSize  >> 24);
			__destination[__index++] = (byte)(__structSize  >> 16);
			__destination[__index++] = (byte)(__structSize  >> 8);
			__destination[__index++] = (byte)(__structSize);

			// The parts are written in the order UnpackWireBytes reads them; changing one order
			// without the other breaks round trips.
			commonConfig.PackWireBytes(__destination, ref __index);
			digitalConfig.PackWireBytes(__destination, ref __index);
		}

		public JsonNode ToJson() {
			JsonNode __jvalue = new JsonObject() {
				{ "commonConfig", commonConfig.ToJson() },
				{ "digitalConfig", digitalConfig.ToJson() },
			};

			return __jvalue;
		}

		public void FromJson(JsonNode jvalue) {
			commonConfig.FromJson(jvalue["commonConfig"]);
			digitalConfig.FromJson(jvalue["digitalConfig"]);
		}

		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
			if(__otherObj == null) {
				return false;
			}

			// The explicit cast throws InvalidCastException if the argument is another type.
			Configuration __other = (Configuration)__otherObj;

			if(!commonConfig.ValueEquals(__other.commonConfig))
			{
				return false;
			}

			if(!digitalConfig.ValueEquals(__other.digitalConfig))
			{
				return false;
			}

			return true;
		}
	}
}
