/*
 * Carries two unsigned usage values and a text field, and converts them to and from a
 * length-prefixed big-endian wire record and JSON. Packing writes a 4-byte total size, then the
 * two 4-byte values. The string follows as a 4-byte length that includes a trailing zero byte,
 * then its UTF-8 bytes and that zero. UnpackWireBytes reads the same layout back within the
 * declared size. The parameterless PackWireBytes sizes its array from WireByteSize, so that
 * property must match what is written. The usage values are not range-checked.
 */
using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.Device
{
	public sealed class FilesystemInfo : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		// Constructor - Set default values.
		public FilesystemInfo()
		{
			mainPartitionPercentUsage = 0;
			recoveryPartitionPercentUsage = 0;
			mainboardSku = string.Empty;
		}

		// Member variables (externally read-writeable)
		public uint MainPartitionPercentUsage
		{
			get
			{
				return mainPartitionPercentUsage;
			}
			set
			{
				mainPartitionPercentUsage = value;
			}
		}
		public uint RecoveryPartitionPercentUsage
		{
			get
			{
				return recoveryPartitionPercentUsage;
			}
			set
			{
				recoveryPartitionPercentUsage = value;
			}
		}
		public string MainboardSku
		{
			get
			{
				return mainboardSku;
			}
			set
			{
				mainboardSku = value;
			}
		}

		// Packing interface
		public int WireByteSize
		{
			get
			{
				// For the text "AB" the size is 4 + (4 + 4 + (2 + 1 + 4)) = 19.
				return 4 + (4 + 4 + (System.Text.Encoding.UTF8.GetBytes(mainboardSku).Length + 1 + 4));
			}
		}
		public bool SizeIsConstant
		{
			get
			{
				return false;
			}
		}
		public Type ValueType()
		{
			return (typeof(FilesystemInfo));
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
		/// __success starts true here, and the trailing else fails the call when even the 4-byte
		/// header does not fit. The record may end after any whole field, and later fields then
		/// keep their old values; a field that is cut short fails. On success __index moves by the
		/// declared size.
		/// </summary>
		public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			int index = __index;
			int __structSize = 0;
			bool __success = true;
			if (index + 4 <= __indexLimit)
			{
				__structSize = (int)((((uint)__wireBytes[index]) << 24) | (((uint)__wireBytes[index+1]) << 16) | (((uint)__wireBytes[index+2]) << 8) | ((uint)__wireBytes[index+3]));
				index += 4;
				if ((__structSize <= 4) || ((__index + __structSize) > __indexLimit))
				{
					__success = false;
				}
				else
				{
					// Caps reads at the end of this record so that data following it in a longer
					// buffer is not consumed.
					__indexLimit = __index + __structSize;
					do
					{
						if (index + 4 > __indexLimit)
						{
							__success = (index == __indexLimit);
							break;
						}
						this.mainPartitionPercentUsage = (uint)((((uint)__wireBytes[index]) << 24) | (((uint)__wireBytes[index+1]) << 16) | (((uint)__wireBytes[index+2]) << 8) | ((uint)__wireBytes[index+3]));
						index += 4;
						if (index + 4 > __indexLimit)
						{
							__success = (index == __indexLimit);
							break;
						}
						this.recoveryPartitionPercentUsage = (uint)((((uint)__wireBytes[index]) << 24) | (((uint)__wireBytes[index+1]) << 16) | (((uint)__wireBytes[index+2]) << 8) | ((uint)__wireBytes[index+3]));
						index += 4;
						{
							if (index + 4 > __indexLimit)
							{
								__success = (index == __indexLimit);
								break;
							}
							// The length counts the terminator: "AB" arrives as 3, followed by
							// 'A', 'B', 0.
							uint __length = ((((uint)__wireBytes[index]) << 24) | (((uint)__wireBytes[index+1]) << 16) | (((uint)__wireBytes[index+2]) << 8) | ((uint)__wireBytes[index+3]));
							index += 4;
							// __length is a uint, so the sum is evaluated as long and a large
							// value cannot wrap past this check.
							if (index + __length > __indexLimit)
							{
								__success = false;
							}
							else
							{
								// Lengths 0 and 1 both give an empty string; the terminator byte
								// is skipped rather than decoded.
								if (__length > 1) this.mainboardSku = System.Text.Encoding.UTF8.GetString(__wireBytes, index, (int)__length - 1);
								else this.mainboardSku = string.Empty;
								index += (int)__length;
							}
						}
						// Carries a failed string read out of the one-pass loop.
						if (!__success) break;
						break;
					} while (__success);
				}
			}
			else __success = false;
			if (__success) __index += __structSize;
			return __success;
		}

		public byte[] PackWireBytes()
		{
			int __structSize = WireByteSize;
			byte[] __sizedWireBytes = new byte[__structSize];
			int __index = 0;
			PackWireBytes(__sizedWireBytes, ref __index, __structSize);
			return __sizedWireBytes;
		}
		public void PackWireBytes(byte[] __destination, ref int __index)
		{
			PackWireBytes(__destination, ref __index, WireByteSize);
		}
		/// <summary>
		/// No bounds check: the destination needs WireByteSize free bytes from __index, and __index
		/// ends just past the zero terminator.
		/// </summary>
		private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
		{
			__destination[__index++] = (byte)(__structSize >> 24);
			__destination[__index++] = (byte)(__structSize >> 16);
			__destination[__index++] = (byte)(__structSize >> 8);
			__destination[__index++] = (byte)(__structSize >> 0);
			
			__destination[__index++] = (byte)(this.mainPartitionPercentUsage >> 24);
			__destination[__index++] = (byte)(this.mainPartitionPercentUsage >> 16);
			__destination[__index++] = (byte)(this.mainPartitionPercentUsage >> 8);
			__destination[__index++] = (byte)(this.mainPartitionPercentUsage >> 0);
			__destination[__index++] = (byte)(this.recoveryPartitionPercentUsage >> 24);
			__destination[__index++] = (byte)(this.recoveryPartitionPercentUsage >> 16);
			__destination[__index++] = (byte)(this.recoveryPartitionPercentUsage >> 8);
			__destination[__index++] = (byte)(this.recoveryPartitionPercentUsage >> 0);
			// The text is UTF-8 encoded both here and in WireByteSize; both must give the same
			// byte count for the size header to be correct.
			byte[] __stringBytes_mainboardSku = System.Text.Encoding.UTF8.GetBytes(this.mainboardSku);
			int __nullTerminatedStringLength_mainboardSku = __stringBytes_mainboardSku.Length + 1;
			__destination[__index++] = (byte)(__nullTerminatedStringLength_mainboardSku >> 24);
			__destination[__index++] = (byte)(__nullTerminatedStringLength_mainboardSku >> 16);
			__destination[__index++] = (byte)(__nullTerminatedStringLength_mainboardSku >> 8);
			__destination[__index++] = (byte)(__nullTerminatedStringLength_mainboardSku >> 0);
			__stringBytes_mainboardSku.CopyTo(__destination, __index);
			__index += __stringBytes_mainboardSku.Length;
			__destination[__index++] = (byte)0;
		}

		public JsonNode ToJson()
		{
			return new JsonObject
			{
				["mainPartitionPercentUsage"] = this.mainPartitionPercentUsage,
				["recoveryPartitionPercentUsage"] = this.recoveryPartitionPercentUsage,
				["mainboardSku"] = this.mainboardSku,
			};
		}

		public void FromJson(JsonNode jvalue)
		{
			// Direct casts with no fallback, so each of the three keys is expected to be present.
			mainPartitionPercentUsage = (uint)jvalue["mainPartitionPercentUsage"];
			recoveryPartitionPercentUsage = (uint)jvalue["recoveryPartitionPercentUsage"];
			mainboardSku = (string)jvalue["mainboardSku"];
		}

		/// <summary>
		/// Compares the two numbers and the text by value; the cast throws for another type.
		/// </summary>
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if (__otherObj == null) return false;

			FilesystemInfo __otherVal = (FilesystemInfo)__otherObj;
			if (mainPartitionPercentUsage != __otherVal.mainPartitionPercentUsage) return false;
			if (recoveryPartitionPercentUsage != __otherVal.recoveryPartitionPercentUsage) return false;
			if (mainboardSku != __otherVal.mainboardSku) return false;
			return true;
		}

		// Member variables
		private uint mainPartitionPercentUsage;
		private uint recoveryPartitionPercentUsage;
		private string mainboardSku;
	}
}
