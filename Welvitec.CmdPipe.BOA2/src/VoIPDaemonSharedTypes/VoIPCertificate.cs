using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.VoIPDaemonSharedTypes
{
	/// <summary>
	/// Certificate setting record whose wire form is a 4-byte big-endian total size, a
	/// length-prefixed NUL-terminated UTF-8 string, then a 4-byte enum value.
	/// </summary>
	public sealed class VoIPCertificate : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		/// Construct a new VoIPCertificate with default data values
		public VoIPCertificate()
		{
			tlsCert = String.Empty;
			tlsCertPref = VoIPCertPref.INVALID_VOIPCERTPREF;
		}
		private string tlsCert;

		private VoIPCertPref tlsCertPref;

		///Get or set the TlsCert field
		public string TlsCert
		{
			get { return tlsCert; }
			set { tlsCert = value;  }
		}

		///Get or set the TlsCertPref field
		public VoIPCertPref TlsCertPref
		{
			get { return tlsCertPref; }
			set { tlsCertPref = value;  }
		}

		///Get the size of this item when it is packed into wire-format
		public int WireByteSize
		{
			get
			{
			    // Header 4 + enum 4 = 8, plus the string's UTF-8 bytes, a 4-byte length and one
			    // terminator byte; for example "abc" gives 8 + 3 + 5 = 16.
			    return 8 + (Encoding.UTF8.GetBytes(tlsCert).Length + 5);
			}
		}

		///Returns true if the size of a packed VoIPCertificate wire-format buffer is known at compile time
		public bool SizeIsConstant
		{
			get { return false; }
		}

		///Get the class instance's value-type type
		public Type ValueType()
		{
			return typeof(VoIPCertificate);
		}

		///Return the class as a copyable, deeply immutable reference
		public object AsValue()
		{
			return this;
		}

		///Unpack a wire-format byte-block
		public bool UnpackWireBytes(Byte[] __wireBytes)
		{
			int __index = 0;
			return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
		}

		///Unpack a wire-format byte-block, starting at an arbitrary point within a block, and extending to a specified limit
		public bool UnpackWireBytes(Byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			int __runningIndex = __index;
			int __structSize = 0;

			if (__runningIndex + 4 <= __indexLimit)
			{
				__structSize = (__wireBytes[__runningIndex] << 24 | __wireBytes[__runningIndex + 1] << 16 | __wireBytes[__runningIndex + 2] << 8 | __wireBytes[__runningIndex + 3]);
				__runningIndex += 4;

				// The size must exceed the 4-byte header and fit inside the caller's limit; the
				// limit is then narrowed so field reads never pass this record's end.
				if (__structSize > 4 && __index + __structSize <= __indexLimit)
				{
					__indexLimit = __index + __structSize;

					if (__runningIndex + 4 <= __indexLimit)
					{
						// The stored length counts the trailing NUL, so one byte is dropped when
						// decoding and a length of 0 or 1 yields an empty string.
						uint __strLength = ((uint)(__wireBytes[__runningIndex] << 24 | __wireBytes[__runningIndex + 1] << 16 | __wireBytes[__runningIndex + 2] << 8 | __wireBytes[__runningIndex + 3]));
						__runningIndex += 4;

						if (__runningIndex + (long)__strLength <= __indexLimit)
						{
							if (__strLength > 1)
							{
								tlsCert = Encoding.UTF8.GetString(__wireBytes, __runningIndex, (((int)__strLength) - 1));
							}
							else
							{
								tlsCert = String.Empty;
							}

							__runningIndex += (int)__strLength;

							// A record that ends exactly after the string is accepted and leaves
							// tlsCertPref unchanged; any partial trailing field is rejected.
							if (__runningIndex + 4 <= __indexLimit)
							{
								tlsCertPref = (VoIPCertPref)((__wireBytes[__runningIndex] << 24 | __wireBytes[__runningIndex + 1] << 16 | __wireBytes[__runningIndex + 2] << 8 | __wireBytes[__runningIndex + 3]));
								__runningIndex += 4;
							}
							else if (__runningIndex != __indexLimit)
							{
								return false;
							}
						}
						else
						{
							return false;
						}
					}
					else if (__runningIndex != __indexLimit)
					{
						return false;
					}
				}
				else
				{
					return false;
				}
			}
			else
			{
				return false;
			}

			// The index advances by the declared size, not by bytes read, so unknown trailing
			// fields from a larger record are skipped.
			__index = __index + __structSize;
			return true;
		}

		///Pack data into its wire-format representation
		public Byte[] PackWireBytes()
		{
			int __wireByteSize = WireByteSize;
			byte[] __dest = new byte[__wireByteSize];
			int __index = 0;
			PackWireBytes(__dest, ref __index, __wireByteSize);
			return __dest;
		}

		///Pack into a pre-allocated byte buffer
		public void PackWireBytes(Byte[] __destination, ref int __index)
		{
			PackWireBytes(__destination, ref __index, WireByteSize);
		}

		///Pack into a pre-allocated byte buffer
		private void PackWireBytes(Byte[] __destination, ref int __index, int __structSize)
		{
			__destination[__index++] = (byte)(__structSize >> 24);
			__destination[__index++] = (byte)(__structSize >> 16);
			__destination[__index++] = (byte)(__structSize >> 8);
			__destination[__index++] = (byte)__structSize;

			byte[] __tlsCert = Encoding.UTF8.GetBytes(tlsCert);
			int __tlsCertLength = __tlsCert.Length + 1;
			__destination[__index++] = (byte)(__tlsCertLength >> 24);
			__destination[__index++] = (byte)(__tlsCertLength >> 16);
			__destination[__index++] = (byte)(__tlsCertLength >> 8);
			__destination[__index++] = (byte)__tlsCertLength;
			__tlsCert.CopyTo(__destination, __index);
			__index += __tlsCert.Length;
			__destination[__index++] = 0x00;

			// The enum is written as its unsigned 32-bit value, big-endian, matching how unpacking
			// reassembles it.
			__destination[__index++] = (byte)((uint)tlsCertPref >>> 24);
			__destination[__index++] = (byte)((uint)tlsCertPref >>> 16);
			__destination[__index++] = (byte)((uint)tlsCertPref >>> 8);
			__destination[__index++] = (byte)((uint)tlsCertPref);
		}
		/// Serialize a class-instance as a JSON object tree
		public JsonNode ToJson()
		{
			return new JsonObject {
				{ "tlsCert", tlsCert },
				{ "tlsCertPref", tlsCertPref.ToString() }
			};
		}

		/// Unserialize a class-instance from a JSON object tree
		public void FromJson(JsonNode jvalue)
		{
			tlsCert = (string)jvalue["tlsCert"];
			// The enum travels as its name text; Enum.Parse throws on an unknown name rather than
			// returning a default.
			tlsCertPref = (VoIPCertPref)Enum.Parse(typeof(VoIPCertPref), (jvalue["tlsCertPref"].ToString()));
		}

		/// Get a value indicating whether another object is equal to this one
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if (__otherObj == null)
				return false;

			// The cast throws if the other object is a different record type.
			VoIPCertificate __otherInstanceOfMine = (VoIPCertificate)__otherObj;

			if (this.tlsCert != __otherInstanceOfMine.tlsCert)
				return false;

			if (this.tlsCertPref != __otherInstanceOfMine.tlsCertPref)
				return false;

			return true;
		}
	}
}
