/*
 * Carries two strings, one named tftp and one named mac, and moves them between objects, a
 * big-endian byte layout and JSON. Each packed struct starts with its total length in 4 bytes.
 * Each string follows as a 4-byte length that counts a trailing zero byte, then the UTF-8 bytes
 * and that zero byte. WireByteSize predicts this length, and the public pack methods rely on it
 * for both the buffer size and the prefix, so any change to the field layout must change both.
 * Decoding writes straight into the fields, so a failed or short read can leave some of them
 * updated.
 */
using System;
using System.Text;
using System.Text.Json.Nodes;
using System.IO.Compression;
using Welvitec.CmdPipe.BOA2.BaseSharedTypes;
using Welvitec.CmdPipe.BOA2.AdvStructIntfce;
using Welvitec.CmdPipe.BOA2.StandardLibrary;


namespace Welvitec.CmdPipe.BOA2.VoIPDaemonSharedTypes
{
	public sealed class VoIPTFTPProv : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		private string tftp;
		private string mac;

		public VoIPTFTPProv() 
		{
			tftp = string.Empty;
			mac = string.Empty;
		}


		public string Tftp
		{
			set { tftp = value; }
			get { return tftp; }
		}

		public string Mac
		{
			set { mac = value; }
			get { return mac; }
		}


		public int WireByteSize 
		{
			// Example: a 3-byte tftp and a 17-byte mac give 4 + (3+1+4) + (17+1+4) = 34 bytes.
			get { return (4 + ((System.Text.Encoding.UTF8.GetBytes(tftp).Length+1)+4) + ((System.Text.Encoding.UTF8.GetBytes(mac).Length+1)+4)); }
		}
		public bool SizeIsConstant { get { return false; } }


		public System.Type ValueType()
		{
			return typeof(VoIPTFTPProv);
		}

		public object AsValue()
		{
			return this;
		}

		/// <summary>
		/// Decodes from offset 0 with the whole array as the limit; bytes after the declared size
		/// are ignored.
		/// </summary>
		public bool UnpackWireBytes(byte[] __wireBytes)
		{
			int __index = 0;
			return(UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length));
		}

		public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			int __idx = __index;
			int __structSize = 0;
			bool __success = __idx + 4 <= __indexLimit;

			if(__success)
			{
				__structSize =	(int)(__wireBytes[__idx+0] <<  24) |
								(int)(__wireBytes[__idx+1] <<  16) |
								(int)(__wireBytes[__idx+2] <<  8) |
								(int)(__wireBytes[__idx+3]);
				__idx+=4;

				// Rejects a size no larger than its prefix or one that runs past the limit, then
				// clips the limit to this struct so later reads cannot leave it.
				if(__structSize > 4 && __index+__structSize <= __indexLimit)
				{
					__indexLimit = __index+__structSize;
					if(	__idx+4 <= __indexLimit)
					{
						uint __elementSize = (uint)((uint)(__wireBytes[__idx+0] <<  24) |
													(uint)(__wireBytes[__idx+1] <<  16) |
													(uint)(__wireBytes[__idx+2] <<  8) |
													(uint)(__wireBytes[__idx+3]));
						__idx+=4;
						// The uint comparison keeps a length with the top bit set from becoming a
						// negative int that would pass.
						if(__elementSize <= (uint)(__indexLimit - __idx))
						{
							if(__elementSize > 1)
							{
								// The decoded text drops the last byte counted by the length,
								// which is the zero terminator.
								tftp = System.Text.Encoding.UTF8.GetString(__wireBytes, __idx, (int)__elementSize-1);
							}
							else
							{
								tftp = string.Empty;
							}
							__idx += (int)__elementSize;

							if(__idx + 4 <= __indexLimit)
							{
								__elementSize =	(uint)((uint)(__wireBytes[__idx+0] <<  24) |
														(uint)(__wireBytes[__idx+1] <<  16) |
														(uint)(__wireBytes[__idx+2] <<  8) |
														(uint)(__wireBytes[__idx+3]));
								__idx+=4;
								if(__elementSize <= (uint)(__indexLimit - __idx))
								{
									if(__elementSize > 1)
									{
										mac = System.Text.Encoding.UTF8.GetString(__wireBytes, __idx, (int)__elementSize-1);
									}
									else
									{
										mac = string.Empty;
									}
									__idx += (int)__elementSize;
								}
								else
								{
									return false;
								}
							}
							else
							{
								// A struct that stops right before the mac length is accepted, and
								// mac keeps its previous value.
								__success = (__idx == __indexLimit);
							}
						}
						else
						{
							return false;
						}
					}
					else
					{
						__success = (__idx == __indexLimit);
					}
				}
				else
				{
					__success = false;
				}
			}
			// Advancing by __structSize, not __idx, skips any bytes inside the declared size that
			// no field consumed.
			if(__success)
				__index += __structSize;
			return __success;
		}

		public byte[] PackWireBytes()
		{
			int __wireByteSize = WireByteSize;
			byte[] __value = new byte[__wireByteSize];
			int __index = 0;
			PackWireBytes(__value, ref __index, __wireByteSize);
			return (__value);
		}
	
		public void PackWireBytes(byte[] __destination, ref int __index)
		{
			// The caller must leave WireByteSize bytes free at __index, or the writes throw
			// IndexOutOfRangeException.
			PackWireBytes(__destination, ref __index, WireByteSize);
		}

		private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
		{
			__destination[__index++]= (byte)(__structSize >> 24);
			__destination[__index++]= (byte)(__structSize >> 16);
			__destination[__index++]= (byte)(__structSize >> 8);
			__destination[__index++]= (byte)(__structSize >> 0);
			{
				byte[] __bytes;
				int __size;
				__bytes = System.Text.Encoding.UTF8.GetBytes(tftp);
				__size = __bytes.Length+1;

				__destination[__index++]= (byte)(__size >> 24);
				__destination[__index++]= (byte)(__size >> 16);
				__destination[__index++]= (byte)(__size >> 8);
				__destination[__index++]= (byte)(__size >> 0);


				__bytes.CopyTo(__destination, __index);
				__index+=__bytes.Length;
				__destination[__index++] = (byte)0x0; // Null Termination
			}
			{
				byte[] __bytes;
				int __size;
				__bytes = System.Text.Encoding.UTF8.GetBytes(mac);
				__size = __bytes.Length+1;

				__destination[__index++]= (byte)(__size >> 24);
				__destination[__index++]= (byte)(__size >> 16);
				__destination[__index++]= (byte)(__size >> 8);
				__destination[__index++]= (byte)(__size >> 0);


				__bytes.CopyTo(__destination, __index);
				__index+=__bytes.Length;
				__destination[__index++] = (byte)0x0; // Null Termination
			}
		}


		public JsonNode ToJson()
		{
			return new JsonObject {
				{ "tftp", (JsonNode)tftp },
				{ "mac", (JsonNode)mac },
			};

		}
		public void FromJson(JsonNode jvalue)
		{
			tftp = (string)jvalue["tftp"];
			mac = (string)jvalue["mac"];
		}


		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if(__otherObj == null)
				return false;

			// Any type other than VoIPTFTPProv makes this cast throw; both strings must match
			// ordinally.
			VoIPTFTPProv __obj = (VoIPTFTPProv)__otherObj;

			if(tftp != __obj.tftp)
				return false;
			if(mac != __obj.mac)
				return false;
			return true;
		}
	}
}
