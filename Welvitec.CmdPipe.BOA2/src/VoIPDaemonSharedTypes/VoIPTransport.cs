/*
 * Holds a transport's enable flag, port and random flag, and converts them to and from a fixed
 * 14-byte big-endian struct and JSON. The struct is a 4-byte size, then enable in 4 bytes, the
 * port in 2 bytes and random in 4 bytes. Unpacking stops cleanly at any field boundary the size
 * allows and leaves the later fields unchanged.
 */
using System;
using System.Text.Json.Nodes;
using System.IO.Compression;
using Welvitec.CmdPipe.BOA2.BaseSharedTypes;
using Welvitec.CmdPipe.BOA2.AdvStructIntfce;
using Welvitec.CmdPipe.BOA2.StandardLibrary;


namespace Welvitec.CmdPipe.BOA2.VoIPDaemonSharedTypes
{
	public sealed class VoIPTransport : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		private bool enable;
		private ushort port;
		private bool random;

		public VoIPTransport() 
		{
			enable = false;
			port = 0;
			random = false;
		}


		public bool Enable
		{
			set { enable = value; }
			get { return enable; }
		}

		public ushort Port
		{
			set { port = value; }
			get { return port; }
		}

		public bool Random
		{
			set { random = value; }
			get { return random; }
		}


		public int WireByteSize 
		{
			// 4 size + 4 enable + 2 port + 4 random = 14.
			get { return (4	+
				 4 + 2	+
				 4	); }
		}
		public bool SizeIsConstant { get { return true; } }


		public System.Type ValueType()
		{
			return typeof(VoIPTransport);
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

				if(__structSize > 4 && __index+__structSize <= __indexLimit)
				{
					__indexLimit = __index+__structSize;
					if( __idx + 4 <= __indexLimit)
					{
					// Any nonzero byte reads as true; packing writes only 0 or 1 as a 32-bit
					// integer.
					enable =		(__wireBytes[__idx+0] != 0x0) ||
									(__wireBytes[__idx+1] != 0x0) ||
									(__wireBytes[__idx+2] != 0x0) ||
									(__wireBytes[__idx+3] != 0x0);
						__idx+=4;
						// Only 2 bytes are needed for the port, unlike the 4-byte fields around
						// it.
						if( __idx + 2 <= __indexLimit)
						{
							// High byte first: bytes 13 C4 give 0x13C4 = 5060.
							port =	(ushort)(
									 0 |
									((ushort)(__wireBytes[__idx+0] << 8)) |
									((ushort)(__wireBytes[__idx+1] << 0)));
							__idx+=2;
							if( __idx + 4 <= __indexLimit)
							{
							random =		(__wireBytes[__idx+0] != 0x0) ||
											(__wireBytes[__idx+1] != 0x0) ||
											(__wireBytes[__idx+2] != 0x0) ||
											(__wireBytes[__idx+3] != 0x0);
								__idx+=4;
							}
							else
							{
								// A struct that ends right after the port succeeds and keeps the
								// old random value; one with 1 to 3 bytes left fails.
								__success = (__idx == __indexLimit);
							}
						}
						else
						{
							__success = (__idx == __indexLimit);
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
			// __index skips the whole declared size, including any bytes past random.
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
			PackWireBytes(__destination, ref __index, WireByteSize);
		}

		private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
		{
			__destination[__index++]= (byte)(__structSize >> 24);
			__destination[__index++]= (byte)(__structSize >> 16);
			__destination[__index++]= (byte)(__structSize >> 8);
			__destination[__index++]= (byte)(__structSize >> 0);
			// Booleans go out as 0 or 1 in four big-endian bytes, so only the fourth byte can be
			// nonzero.
			__destination[__index++]= (byte)((uint)(enable ? 1 : 0)>>24);
			__destination[__index++]= (byte)((uint)(enable ? 1 : 0)>>16);
			__destination[__index++]= (byte)((uint)(enable ? 1 : 0)>>8);
			__destination[__index++]= (byte)((uint)(enable ? 1 : 0)>>0);
			// The port is the only 2-byte field, so the random flag that follows starts 2 bytes
			// off 4-byte alignment.
			__destination[__index++]= (byte)((uint)(port)>>8);
			__destination[__index++]= (byte)((uint)(port)>>0);
			__destination[__index++]= (byte)((uint)(random ? 1 : 0)>>24);
			__destination[__index++]= (byte)((uint)(random ? 1 : 0)>>16);
			__destination[__index++]= (byte)((uint)(random ? 1 : 0)>>8);
			__destination[__index++]= (byte)((uint)(random ? 1 : 0)>>0);
		}


		public JsonNode ToJson()
		{
			// The port is stored as a JSON number and both flags as JSON booleans.
			return new JsonObject {
				{ "enable", (JsonNode)enable },
				{ "port", (JsonNode)port },
				{ "random", (JsonNode)random },
			};

		}
		public void FromJson(JsonNode jvalue)
		{
			enable = (bool)jvalue["enable"];
			port = (ushort)jvalue["port"];
			random = (bool)jvalue["random"];
		}


		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if(__otherObj == null)
				return false;

			// The cast throws if __otherObj is some other type; all three fields must match.
			VoIPTransport __obj = (VoIPTransport)__otherObj;

			if(enable != __obj.enable)
				return false;
			if(port != __obj.port)
				return false;
			if(random != __obj.random)
				return false;
			return true;
		}
	}
}
