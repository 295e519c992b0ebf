/*
 * Holds a number and a label, both strings, and converts them to and from JSON and a big-endian
 * wire record. The record is a 4-byte total size, then each string as a 4-byte length, its UTF-8
 * bytes and a zero byte that the length counts. The number comes before the label in both packing
 * and unpacking. WireByteSize must match what PackWireBytes writes, because it also supplies the
 * size header.
 */
using System;
using System.Text;

using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.VoIPDaemonSharedTypes
{
	public sealed class VoIPSpeedDial : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		private string num;
		private string label;

		public VoIPSpeedDial()
		{
			this.num = String.Empty;
			this.label = String.Empty;
		}

		public string Num
		{
			get
			{
				return this.num;
			}
			set
			{
				this.num = value;
			}
		}
		public string Label
		{
			get
			{
				return this.label;
			}
			set
			{
				this.label = value;
			}
		}

		/// <summary>
		/// A number "12" with an empty label gives 4 + (2 + 5) + (0 + 5) = 16. An empty string
		/// still takes its 4-byte length of 1 and one zero byte.
		/// </summary>
		public int WireByteSize
		{
			get
			{
				var __sumByteLength = 4;

				__sumByteLength += Encoding.UTF8.GetBytes(this.num).Length + 5;
				__sumByteLength += Encoding.UTF8.GetBytes(this.label).Length + 5;

				return __sumByteLength;
			}
		}

		public bool SizeIsConstant
		{
			get { return false; }
		}

		public Type ValueType()
		{
			return typeof(VoIPSpeedDial);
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
		/// __indexLimit must not exceed the array length. Success moves __index by the declared
		/// size, skipping unknown trailing bytes. Failure leaves __index unchanged, though num may
		/// already hold a new value.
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
						uint ____num__Length = (uint) ((__wireBytes[index++] << 24) + (__wireBytes[index++] << 16) + (__wireBytes[index++] << 8) + __wireBytes[index++]);

						// Long arithmetic keeps index plus a length near 4 GB from wrapping past
						// the limit.
						if ((index + (long) ____num__Length) > __indexLimit)
						{
							__success = false;
						}
						else
						{
							// The counted zero byte is not decoded, and lengths 0 and 1 give an
							// empty string.
							if (____num__Length > 1)
							{
								this.num = Encoding.UTF8.GetString(__wireBytes, index, (int) (____num__Length - 1));
							}
							else
							{
								this.num = String.Empty;
							}

							index += (int) (____num__Length);

							if ((index + 4) > __indexLimit)
							{
								// A record that ends right after the number succeeds and leaves
								// the label unchanged. A declared size of 11 with the number "12"
								// stops here.
								__success = (index == __indexLimit);
							}
							else
							{
								uint ____label__Length = (uint) ((__wireBytes[index++] << 24) + (__wireBytes[index++] << 16) + (__wireBytes[index++] << 8) + __wireBytes[index++]);

								if ((index + (long) ____label__Length) > __indexLimit)
								{
									__success = false;
								}
								else
								{
									if (____label__Length > 1)
									{
										this.label = Encoding.UTF8.GetString(__wireBytes, index, (int) (____label__Length - 1));
									}
									else
									{
										this.label = String.Empty;
									}

									// Moves past the label and its zero byte. Nothing else in the
									// record is read.
									index += (int) (____label__Length);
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
		/// The label part writes through __index, which ends just past the record. The caller must
		/// leave WireByteSize bytes free from the starting offset.
		/// </summary>
		private void PackWireBytes(Byte[] __destination, ref int __index, int __structSize)
		{
			int index = __index;

			__destination[index++] = (Byte) (__structSize >> 24);
			__destination[index++] = (Byte) (__structSize >> 16);
			__destination[index++] = (Byte) (__structSize >> 8);
			__destination[index++] = (Byte) (__structSize >> 0);

			Byte[] ____num__Bytes = Encoding.UTF8.GetBytes(this.num);
			int ____num__Length = ____num__Bytes.Length + 1;

			__destination[index++] = (Byte) (____num__Length >> 24);
			__destination[index++] = (Byte) (____num__Length >> 16);
			__destination[index++] = (Byte) (____num__Length >> 8);
			__destination[index++] = (Byte) (____num__Length >> 0);
			____num__Bytes.CopyTo(__destination, index);
			__index = (index + ____num__Bytes.Length);
			__destination[__index++] = 0;

			Byte[] ____label__Bytes = Encoding.UTF8.GetBytes(this.label);
			int ____label__Length = ____label__Bytes.Length + 1;

			__destination[__index++] = (Byte) (____label__Length >> 24);
			__destination[__index++] = (Byte) (____label__Length >> 16);
			__destination[__index++] = (Byte) (____label__Length >> 8);
			__destination[__index++] = (Byte) (____label__Length >> 0);
			____label__Bytes.CopyTo(__destination, __index);
			__index = (__index + ____label__Bytes.Length);
			__destination[__index++] = 0;
		}

		public JsonNode ToJson()
		{
			var jvalue = new JsonObject();
			jvalue["num"] = this.num;
			jvalue["label"] = this.label;
			return jvalue;
		}

		public void FromJson(JsonNode jvalue)
		{
			this.num = (string) jvalue["num"];
			this.label = (string) jvalue["label"];
		}

		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if (__otherObj == null)
			{
				return false;
			}

			// Throws if the argument is a non-null object of some other type.
			VoIPSpeedDial __other = (VoIPSpeedDial) __otherObj;

			if (this.num != __other.num)
			{
				return false;
			}

			if (this.label != __other.label)
			{
				return false;
			}

			return true;
		}
	}
}
