/*
 * Holds a user-agent name and version string, and converts them to and from a big-endian binary
 * layout and a JSON object. The binary layout starts with a 4-byte total size that counts itself.
 * Each string then follows as a 4-byte length, its UTF-8 bytes and a zero byte, where the length
 * includes that zero byte. The public pack overloads use WireByteSize as both the buffer length
 * and the size prefix, so it must match what the private pack writes. Unpacking overwrites the
 * fields in place.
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
	public sealed class VoIPSystemInfo : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		private string uaName;
		private string uaVersion;

		public VoIPSystemInfo() 
		{
			uaName = string.Empty;
			uaVersion = string.Empty;
		}


		public string UaName
		{
			set { uaName = value; }
			get { return uaName; }
		}

		public string UaVersion
		{
			set { uaVersion = value; }
			get { return uaVersion; }
		}


		public int WireByteSize 
		{
			// Example: uaName "ab" and an empty uaVersion give 4 + (2+1+4) + (0+1+4) = 16 bytes;
			// the counts are UTF-8 bytes, not characters.
			get { return (4 + ((System.Text.Encoding.UTF8.GetBytes(uaName).Length+1)+4) + ((System.Text.Encoding.UTF8.GetBytes(uaVersion).Length+1)+4)); }
		}
		public bool SizeIsConstant { get { return false; } }


		public System.Type ValueType()
		{
			return typeof(VoIPSystemInfo);
		}

		public object AsValue()
		{
			return this;
		}

		public bool UnpackWireBytes(byte[] __wireBytes)
		{
			int __index = 0;
			return(UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length));
		}

		/// <summary>
		/// On success __index moves by the declared struct size rather than by the bytes read, so
		/// bytes inside that size that no field consumed are skipped. On failure __index stays put,
		/// though fields decoded so far remain overwritten.
		/// </summary>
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

				// The size must exceed its own 4-byte prefix and fit within the caller's limit;
				// narrowing the limit keeps every field read inside this struct. A size with the
				// top bit set is negative and fails here.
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
						// Comparing as uint turns a length with the top bit set into a huge value
						// that fails, rather than a negative one that passes.
						if(__elementSize <= (uint)(__indexLimit - __idx))
						{
							// The length counts the terminator, so 0 or 1 yields an empty string,
							// and the terminator itself is never decoded.
							if(__elementSize > 1)
							{
								uaName = System.Text.Encoding.UTF8.GetString(__wireBytes, __idx, (int)__elementSize-1);
							}
							else
							{
								uaName = string.Empty;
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
										uaVersion = System.Text.Encoding.UTF8.GetString(__wireBytes, __idx, (int)__elementSize-1);
									}
									else
									{
										uaVersion = string.Empty;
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
								// Ending exactly where the next length would start still succeeds
								// and leaves uaVersion unchanged; ending anywhere else fails.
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
			// The destination needs WireByteSize free bytes from __index; __index ends just past
			// the struct.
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
				__bytes = System.Text.Encoding.UTF8.GetBytes(uaName);
				// The +1 covers the zero terminator written after the bytes.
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
				__bytes = System.Text.Encoding.UTF8.GetBytes(uaVersion);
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
				{ "uaName", (JsonNode)uaName },
				{ "uaVersion", (JsonNode)uaVersion },
			};

		}
		public void FromJson(JsonNode jvalue)
		{
			uaName = (string)jvalue["uaName"];
			uaVersion = (string)jvalue["uaVersion"];
		}


		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if(__otherObj == null)
				return false;

			// The cast throws if __otherObj is not a VoIPSystemInfo; the strings compare by
			// ordinal value.
			VoIPSystemInfo __obj = (VoIPSystemInfo)__otherObj;

			if(uaName != __obj.uaName)
				return false;
			if(uaVersion != __obj.uaVersion)
				return false;
			return true;
		}
	}
}
