/*
 * Holds session timer settings and converts them to and from JSON and a fixed 20-byte big-endian
 * wire record. The settings are an on/off flag, a refresher choice and two unsigned expiry values.
 * The record is a 4-byte size header followed by four 4-byte fields in declaration order, with the
 * flag stored as 0 or 1 in its last byte. SizeIsConstant reports true because no field varies in
 * length.
 */
using System;

using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.VoIPDaemonSharedTypes
{
	public sealed class VoIPSessTimer : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		private bool enable;
		private VoIPSessRefresherType refresher;
		private uint expires;
		private uint minExpires;

		public VoIPSessTimer()
		{
			this.enable = false;
			this.refresher = VoIPSessRefresherType.INVALID_VOIPSESSREFRESHERTYPE;
			this.expires = 0;
			this.minExpires = 0;
		}

		public bool Enable
		{
			get
			{
				return this.enable;
			}
			set
			{
				this.enable = value;
			}
		}
		public VoIPSessRefresherType Refresher
		{
			get
			{
				return this.refresher;
			}
			set
			{
				this.refresher = value;
			}
		}
		public uint Expires
		{
			get
			{
				return this.expires;
			}
			set
			{
				this.expires = value;
			}
		}
		public uint MinExpires
		{
			get
			{
				return this.minExpires;
			}
			set
			{
				this.minExpires = value;
			}
		}

		/// <summary>
		/// The header plus four 4-byte fields gives 4 + 4 + 4 + 4 + 4 = 20.
		/// </summary>
		public int WireByteSize
		{
			get
			{
				var __sumByteLength = 4 + 4 + sizeof(int) + sizeof(uint) + sizeof(uint);

				return __sumByteLength;
			}
		}

		public bool SizeIsConstant
		{
			get { return true; }
		}

		public Type ValueType()
		{
			return typeof(VoIPSessTimer);
		}

		public object AsValue()
		{
			return this;
		}

		public bool UnpackWireBytes(Byte[] __wireBytes)
		{
			int __index = 0;
			return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
		}

		/// <summary>
		/// __indexLimit must not exceed the array length. On success __index moves by the declared
		/// size, so the known fields are read and any larger remainder is skipped. On failure
		/// __index is unchanged, though earlier fields may already be overwritten.
		/// </summary>
		public bool UnpackWireBytes(Byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			int index = __index;
			int __structSize = 0;
			bool __success = (index + 4) <= __indexLimit;

			if (__success)
			{
				__structSize = ((__wireBytes[index++] << 24) + (__wireBytes[index++] << 16) + (__wireBytes[index++] << 8) + __wireBytes[index++]);

				// Sizes of 4 or less are rejected, and so are headers with the top bit set, which
				// read as negative.
				if ((__structSize <= 4) || ((__index + __structSize) > __indexLimit))
				{
					__success = false;
				}
				else
				{
					__indexLimit = __index + __structSize;

					if ((index + 4) > __indexLimit)
					{
						__success = (index == __indexLimit);
					}
					else
					{
						// Any nonzero byte makes the flag true. Index is advanced separately
						// because the short-circuit test may not look at all four bytes.
						this.enable = ((__wireBytes[index] != 0) || (__wireBytes[index + 1] != 0) || (__wireBytes[index + 2] != 0) || (__wireBytes[index + 3] != 0));
						index += 4;

						if ((index + 4) > __indexLimit)
						{
							// From here on, each check lets a record stop cleanly after any whole
							// field, and fields left out keep their current values. A record that
							// stops partway into a field fails.
							__success = (index == __indexLimit);
						}
						else
						{
							// The raw int is cast without checking that it names a defined
							// refresher type.
							this.refresher = (VoIPSessRefresherType) ((__wireBytes[index++] << 24) + (__wireBytes[index++] << 16) + (__wireBytes[index++] << 8) + __wireBytes[index++]);

							if ((index + 4) > __indexLimit)
							{
								// A declared size of 12 stops here, after reading the flag and the
								// refresher, and leaves both expiry values as they were.
								__success = (index == __indexLimit);
							}
							else
							{
								this.expires = (uint) ((__wireBytes[index++] << 24) + (__wireBytes[index++] << 16) + (__wireBytes[index++] << 8) + __wireBytes[index++]);

								if ((index + 4) > __indexLimit)
								{
									__success = (index == __indexLimit);
								}
								else
								{
									this.minExpires = (uint) ((__wireBytes[index++] << 24) + (__wireBytes[index++] << 16) + (__wireBytes[index++] << 8) + __wireBytes[index++]);
								}
							}
						}
					}
				}
			}

			if (__success)
			{
				__index = (__index + __structSize);
			}

			return __success;
		}

		public Byte[] PackWireBytes()
		{
			int __structSize = this.WireByteSize;
			Byte[] __wireBytes = new Byte[__structSize];
			int __index = 0;

			this.PackWireBytes(__wireBytes, ref __index, __structSize);

			return __wireBytes;
		}

		public void PackWireBytes(Byte[] __destination, ref int __index)
		{
			this.PackWireBytes(__destination, ref __index, this.WireByteSize);
		}

		/// <summary>
		/// Writes through __index directly, so the caller's offset ends 20 bytes past where it
		/// started. The destination must have that much room.
		/// </summary>
		private void PackWireBytes(Byte[] __destination, ref int __index, int __structSize)
		{
			__destination[__index++] = (Byte) (__structSize >> 24);
			__destination[__index++] = (Byte) (__structSize >> 16);
			__destination[__index++] = (Byte) (__structSize >> 8);
			__destination[__index++] = (Byte) (__structSize >> 0);

			__destination[__index++] = 0;
			__destination[__index++] = 0;
			__destination[__index++] = 0;
			__destination[__index++] = (Byte) (this.enable ? 1 : 0);

			__destination[__index++] = (Byte) (((uint) this.refresher) >> 24);
			__destination[__index++] = (Byte) (((uint) this.refresher) >> 16);
			__destination[__index++] = (Byte) (((uint) this.refresher) >> 8);
			__destination[__index++] = (Byte) (((uint) this.refresher) >> 0);

			__destination[__index++] = (Byte) (this.expires >> 24);
			__destination[__index++] = (Byte) (this.expires >> 16);
			__destination[__index++] = (Byte) (this.expires >> 8);
			__destination[__index++] = (Byte) (this.expires >> 0);

			__destination[__index++] = (Byte) (this.minExpires >> 24);
			__destination[__index++] = (Byte) (this.minExpires >> 16);
			__destination[__index++] = (Byte) (this.minExpires >> 8);
			__destination[__index++] = (Byte) (this.minExpires >> 0);
		}

		public JsonNode ToJson()
		{
			var jvalue = new JsonObject();
			jvalue["enable"] = this.enable;
			// The refresher is stored by name. FromJson parses that name back and throws on a name
			// the enum lacks.
			jvalue["refresher"] = this.refresher.ToString();
			jvalue["expires"] = this.expires;
			jvalue["minExpires"] = this.minExpires;
			return jvalue;
		}

		public void FromJson(JsonNode jvalue)
		{
			this.enable = (bool) jvalue["enable"];
			this.refresher = (VoIPSessRefresherType) Enum.Parse(typeof(VoIPSessRefresherType), jvalue["refresher"].ToString());
			this.expires = (uint) jvalue["expires"];
			this.minExpires = (uint) jvalue["minExpires"];
		}

		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if (__otherObj == null)
			{
				return false;
			}

			// Throws if the argument is a non-null object of some other type.
			VoIPSessTimer __other = (VoIPSessTimer) __otherObj;

			if (this.enable != __other.enable)
			{
				return false;
			}

			if (this.refresher != __other.refresher)
			{
				return false;
			}

			if (this.expires != __other.expires)
			{
				return false;
			}

			if (this.minExpires != __other.minExpires)
			{
				return false;
			}

			return true;
		}
	}
}
