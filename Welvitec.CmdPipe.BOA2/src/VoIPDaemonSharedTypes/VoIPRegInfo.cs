/*
 * Holds a registration state and a reason text, and converts them to and from JSON and a
 * big-endian wire record. The record is a 4-byte total size, then the state as 4 bytes, then the
 * reason as a 4-byte length, its UTF-8 bytes and a zero byte that the length counts. WireByteSize,
 * the size header and PackWireBytes must agree, so adding a field means changing all three.
 */
using System;
using System.Text;

using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.VoIPDaemonSharedTypes
{
	public sealed class VoIPRegInfo : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		/// <summary>
		/// On the wire this is 4 signed big-endian bytes, and unpacking casts any int value without
		/// checking that it names a defined state.
		/// </summary>
		private VoIPRegState regState;
		private string reason;

		public VoIPRegInfo()
		{
			this.regState = VoIPRegState.INVALID_VOIPREGSTATE;
			this.reason = String.Empty;
		}

		public VoIPRegState RegState
		{
			get
			{
				return this.regState;
			}
			set
			{
				this.regState = value;
			}
		}
		public string Reason
		{
			get
			{
				return this.reason;
			}
			set
			{
				this.reason = value;
			}
		}

		/// <summary>
		/// A reason of "ok" gives 4 + 4 + 2 + 5 = 15: the header, the state, the text, and 5 for
		/// the length prefix and zero byte. The string is encoded again on each call.
		/// </summary>
		public int WireByteSize
		{
			get
			{
				var __sumByteLength = 4 + sizeof(int);

				__sumByteLength += Encoding.UTF8.GetBytes(this.reason).Length + 5;

				return __sumByteLength;
			}
		}

		public bool SizeIsConstant
		{
			get { return false; }
		}

		public Type ValueType()
		{
			return typeof(VoIPRegInfo);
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
		/// size, which skips any unknown trailing bytes. On failure __index stays where it was, but
		/// fields read before the failure keep their new values.
		/// </summary>
		public bool UnpackWireBytes(Byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			int index = __index;
			int __structSize = 0;
			bool __success = (index + 4) <= __indexLimit;

			if (__success)
			{
				__structSize = ((__wireBytes[index++] << 24) + (__wireBytes[index++] << 16) + (__wireBytes[index++] << 8) + __wireBytes[index++]);

				// Sizes of 4 or less carry no field and are rejected. A header with its top bit
				// set reads as negative and fails here too.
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
						this.regState = (VoIPRegState) ((__wireBytes[index++] << 24) + (__wireBytes[index++] << 16) + (__wireBytes[index++] << 8) + __wireBytes[index++]);

						if ((index + 4) > __indexLimit)
						{
							// Ending exactly at the record end means the later fields were left
							// out, so the read succeeds and those fields keep their current
							// values. A declared size of 8 stops here with only the state read.
							__success = (index == __indexLimit);
						}
						else
						{
							uint ____reason__Length = (uint) ((__wireBytes[index++] << 24) + (__wireBytes[index++] << 16) + (__wireBytes[index++] << 8) + __wireBytes[index++]);

							// The comparison is unsigned, so a huge length cannot wrap round and
							// pass.
							if (____reason__Length > (uint) (__indexLimit - index))
							{
								__success = false;
							}
							else
							{
								// Lengths 0 and 1 both give an empty string, and the last counted
								// byte is not decoded.
								if (____reason__Length > 1)
								{
									this.reason = Encoding.UTF8.GetString(__wireBytes, index, (int) (____reason__Length - 1));
								}
								else
								{
									this.reason = String.Empty;
								}

								index += (int) (____reason__Length);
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

		/// <summary>
		/// The caller must leave WireByteSize bytes free from __index, and __index ends just past
		/// the record.
		/// </summary>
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

			__destination[index++] = (Byte) (((uint) this.regState) >> 24);
			__destination[index++] = (Byte) (((uint) this.regState) >> 16);
			__destination[index++] = (Byte) (((uint) this.regState) >> 8);
			__destination[index++] = (Byte) (((uint) this.regState) >> 0);

			Byte[] ____reason__Bytes = Encoding.UTF8.GetBytes(this.reason);
			int ____reason__Length = ____reason__Bytes.Length + 1;

			__destination[index++] = (Byte) (____reason__Length >> 24);
			__destination[index++] = (Byte) (____reason__Length >> 16);
			__destination[index++] = (Byte) (____reason__Length >> 8);
			__destination[index++] = (Byte) (____reason__Length >> 0);
			____reason__Bytes.CopyTo(__destination, index);
			__index = (index + ____reason__Bytes.Length);
			__destination[__index++] = 0;
		}

		public JsonNode ToJson()
		{
			var jvalue = new JsonObject();
			jvalue["regState"] = this.regState.ToString();
			jvalue["reason"] = this.reason;
			return jvalue;
		}

		public void FromJson(JsonNode jvalue)
		{
			// Throws on a name the enum lacks, and on a missing key, where the indexer yields
			// null.
			this.regState = (VoIPRegState) Enum.Parse(typeof(VoIPRegState), jvalue["regState"].ToString());
			this.reason = (string) jvalue["reason"];
		}

		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if (__otherObj == null)
			{
				return false;
			}

			VoIPRegInfo __other = (VoIPRegInfo)__otherObj;

			if (this.regState != __other.regState)
			{
				return false;
			}

			if (this.reason != __other.reason)
			{
				return false;
			}

			return true;
		}
	}
}
