/*
 * Holds a server address string and a 16-bit port, and converts them to and from JSON and a
 * big-endian wire record. The record is a 4-byte total size, then the address as a 4-byte length,
 * its UTF-8 bytes and a zero byte that the length counts, then the port as 2 bytes. Packing and
 * WireByteSize must agree, because the size header that gets written is the value WireByteSize
 * returns.
 */
using System;
using System.Text;

using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.VoIPDaemonSharedTypes
{
	public sealed class VoIPServer : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		private string addr;
		private ushort port;

		public VoIPServer()
		{
			this.addr = String.Empty;
			this.port = 0;
		}

		public string Addr
		{
			get
			{
				return this.addr;
			}
			set
			{
				this.addr = value;
			}
		}
		public ushort Port
		{
			get
			{
				return this.port;
			}
			set
			{
				this.port = value;
			}
		}

		public int WireByteSize
		{
			get
			{
				var __sumByteLength = 4 + sizeof(ushort);

				__sumByteLength += Encoding.UTF8.GetBytes(this.addr).Length + 5;

				return __sumByteLength;
			}
		}

		public bool SizeIsConstant
		{
			get { return false; }
		}

		public Type ValueType()
		{
			return typeof(VoIPServer);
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
		/// size, skipping unknown trailing bytes. On failure __index is unchanged, although addr
		/// may already be overwritten.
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
						uint ____addr__Length = (uint) ((__wireBytes[index++] << 24) + (__wireBytes[index++] << 16) + (__wireBytes[index++] << 8) + __wireBytes[index++]);

						// Widening to long keeps index plus a length near 4 GB from overflowing
						// int and slipping past the check.
						if ((index + (long) ____addr__Length) > __indexLimit)
						{
							__success = false;
						}
						else
						{
							if (____addr__Length > 1)
							{
								this.addr = Encoding.UTF8.GetString(__wireBytes, index, (int) (____addr__Length - 1));
							}
							else
							{
								this.addr = String.Empty;
							}

							index += (int) (____addr__Length);

							// A record that ends right after the address succeeds and leaves the
							// port as it was. A single stray byte in place of the port fails.
							if ((index + 2) > __indexLimit)
							{
								__success = (index == __indexLimit);
							}
							else
							{
								// The port is big-endian: the bytes 0x13 0xC4 give 5060.
								this.port = (ushort) ((ushort) (__wireBytes[index++] << 8) + (ushort) __wireBytes[index++]);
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

		private void PackWireBytes(Byte[] __destination, ref int __index, int __structSize)
		{
			int index = __index;

			__destination[index++] = (Byte) (__structSize >> 24);
			__destination[index++] = (Byte) (__structSize >> 16);
			__destination[index++] = (Byte) (__structSize >> 8);
			__destination[index++] = (Byte) (__structSize >> 0);

			Byte[] ____addr__Bytes = Encoding.UTF8.GetBytes(this.addr);
			int ____addr__Length = ____addr__Bytes.Length + 1;

			__destination[index++] = (Byte) (____addr__Length >> 24);
			__destination[index++] = (Byte) (____addr__Length >> 16);
			__destination[index++] = (Byte) (____addr__Length >> 8);
			__destination[index++] = (Byte) (____addr__Length >> 0);
			____addr__Bytes.CopyTo(__destination, index);
			__index = (index + ____addr__Bytes.Length);
			__destination[__index++] = 0;

			// The port is written high byte first, matching the reader.
			__destination[__index++] = (Byte) (((ushort) this.port) >> 8);
			__destination[__index++] = (Byte) (((ushort) this.port) >> 0);
		}

		public JsonNode ToJson()
		{
			var jvalue = new JsonObject();
			jvalue["addr"] = this.addr;
			jvalue["port"] = this.port;
			return jvalue;
		}

		public void FromJson(JsonNode jvalue)
		{
			this.addr = (string) jvalue["addr"];
			this.port = (ushort) jvalue["port"];
		}

		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if (__otherObj == null)
			{
				return false;
			}

			// Throws if the argument is a non-null object of some other type.
			VoIPServer __other = (VoIPServer) __otherObj;

			if (this.addr != __other.addr)
			{
				return false;
			}

			if (this.port != __other.port)
			{
				return false;
			}

			return true;
		}
	}
}
