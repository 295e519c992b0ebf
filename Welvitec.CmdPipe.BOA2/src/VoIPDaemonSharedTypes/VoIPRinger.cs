/*
 * Holds a ringer name and a deletable flag, and converts them to and from JSON and a big-endian
 * wire record. The record is a 4-byte total size, then the name as a 4-byte length, its UTF-8
 * bytes and a zero byte that the length counts, then the flag as 4 bytes. WireByteSize, the size
 * header and PackWireBytes must agree, so adding a field means changing all three.
 */
using System;
using System.Text;

using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.VoIPDaemonSharedTypes
{
	public sealed class VoIPRinger : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		private string ringer;
		private bool deletable;

		public VoIPRinger()
		{
			this.ringer = String.Empty;
			this.deletable = false;
		}

		public string Ringer
		{
			get
			{
				return this.ringer;
			}
			set
			{
				this.ringer = value;
			}
		}
		public bool Deletable
		{
			get
			{
				return this.deletable;
			}
			set
			{
				this.deletable = value;
			}
		}

		/// <summary>
		/// A name of "bell" gives 4 + 4 + 4 + 5 = 17: the header, the flag, the text, and 5 for the
		/// length prefix and zero byte.
		/// </summary>
		public int WireByteSize
		{
			get
			{
				var __sumByteLength = 4 + 4;

				__sumByteLength += Encoding.UTF8.GetBytes(this.ringer).Length + 5;

				return __sumByteLength;
			}
		}

		public bool SizeIsConstant
		{
			get { return false; }
		}

		public Type ValueType()
		{
			return typeof(VoIPRinger);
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
		/// Reads one record from __index and stops at __indexLimit, which must not exceed the array
		/// length. Success moves __index by the declared size, so unknown trailing bytes are
		/// skipped. Failure leaves __index alone, but ringer may already have changed.
		/// </summary>
		public bool UnpackWireBytes(Byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			int index = __index;
			int __structSize = 0;
			bool __success = (index + 4) <= __indexLimit;

			if (__success)
			{
				__structSize = ((__wireBytes[index++] << 24) + (__wireBytes[index++] << 16) + (__wireBytes[index++] << 8) + __wireBytes[index++]);

				// Rejects sizes of 4 or less, and also headers with the top bit set, which read as
				// negative.
				if ((__structSize <= 4) || ((__index + __structSize) > __indexLimit))
				{
					__success = false;
				}
				else
				{
					// Narrows the limit to this record, so field reads stop at its end.
					__indexLimit = __index + __structSize;

					if ((index + 4) > __indexLimit)
					{
						__success = (index == __indexLimit);
					}
					else
					{
						// Read as uint and then cast to int, so a length of 0x80000000 or more
						// turns negative. The bounds check below therefore works in long arithmetic.
						uint ____ringer__Length = (uint) ((__wireBytes[index++] << 24) + (__wireBytes[index++] << 16) + (__wireBytes[index++] << 8) + __wireBytes[index++]);

						if (((long) index + ____ringer__Length) > __indexLimit)
						{
							__success = false;
						}
						else
						{
							// The counted zero byte is not decoded, and lengths 0 and 1 both give
							// an empty string.
							if (____ringer__Length > 1)
							{
								this.ringer = Encoding.UTF8.GetString(__wireBytes, index, (int) (____ringer__Length - 1));
							}
							else
							{
								this.ringer = String.Empty;
							}

							index += (int) (____ringer__Length);

							if ((index + 4) > __indexLimit)
							{
								// A record that ends right after the name is accepted and leaves
								// deletable as it was. A record that ends partway into the flag
								// fails.
								__success = (index == __indexLimit);
							}
							else
							{
								// Any nonzero byte among the four makes the flag true.
								this.deletable = ((__wireBytes[index++] != 0) || (__wireBytes[index++] != 0) || (__wireBytes[index++] != 0) || (__wireBytes[index++] != 0));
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
		/// The flag goes last as three zero bytes followed by 1 or 0, which the reader turns back
		/// into the same value.
		/// </summary>
		private void PackWireBytes(Byte[] __destination, ref int __index, int __structSize)
		{
			int index = __index;

			__destination[index++] = (Byte) (__structSize >> 24);
			__destination[index++] = (Byte) (__structSize >> 16);
			__destination[index++] = (Byte) (__structSize >> 8);
			__destination[index++] = (Byte) (__structSize >> 0);

			Byte[] ____ringer__Bytes = Encoding.UTF8.GetBytes(this.ringer);
			int ____ringer__Length = ____ringer__Bytes.Length + 1;

			__destination[index++] = (Byte) (____ringer__Length >> 24);
			__destination[index++] = (Byte) (____ringer__Length >> 16);
			__destination[index++] = (Byte) (____ringer__Length >> 8);
			__destination[index++] = (Byte) (____ringer__Length >> 0);
			____ringer__Bytes.CopyTo(__destination, index);
			__index = (index + ____ringer__Bytes.Length);
			__destination[__index++] = 0;

			__destination[__index++] = 0;
			__destination[__index++] = 0;
			__destination[__index++] = 0;
			__destination[__index++] = (Byte) (this.deletable ? 1 : 0);
		}

		public JsonNode ToJson()
		{
			var jvalue = new JsonObject();
			jvalue["ringer"] = this.ringer;
			jvalue["deletable"] = this.deletable;
			return jvalue;
		}

		public void FromJson(JsonNode jvalue)
		{
			this.ringer = (string) jvalue["ringer"];
			this.deletable = (bool) jvalue["deletable"];
		}

		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if (__otherObj == null)
			{
				return false;
			}

			// Throws if the argument is a non-null object of some other type.
			VoIPRinger __other = (VoIPRinger) __otherObj;

			if (this.ringer != __other.ringer)
			{
				return false;
			}

			if (this.deletable != __other.deletable)
			{
				return false;
			}

			return true;
		}
	}
}
