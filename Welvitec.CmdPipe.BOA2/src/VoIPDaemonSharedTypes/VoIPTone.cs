/*
 * Holds DTMF and call-progress tone settings: two float levels, a mute flag and a DTMF type enum.
 * It converts them to and from a fixed 20-byte big-endian struct and JSON. The struct is a 4-byte
 * size, then each field in 4 bytes in declaration order. Packing always writes all 20 bytes, while
 * unpacking accepts a struct that stops at any field boundary and leaves the later fields as they
 * were.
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
	public sealed class VoIPTone : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		private float localDtmfLevel;
		private bool localDtmfMute;
		private float cPTLevel;
		private VoIPDtmfType dtmfType;

		public VoIPTone() 
		{
			localDtmfLevel = 0.0f;
			localDtmfMute = false;
			cPTLevel = 0.0f;
			dtmfType = VoIPDtmfType.INVALID_VOIPDTMFTYPE;
		}


		public float LocalDtmfLevel
		{
			set { localDtmfLevel = value; }
			get { return localDtmfLevel; }
		}

		public bool LocalDtmfMute
		{
			set { localDtmfMute = value; }
			get { return localDtmfMute; }
		}

		public float CPTLevel
		{
			set { cPTLevel = value; }
			get { return cPTLevel; }
		}

		public VoIPDtmfType DtmfType
		{
			set { dtmfType = value; }
			get { return dtmfType; }
		}


		public int WireByteSize 
		{
			// 4 bytes each for the size prefix and the four fields: 5 × 4 = 20.
			get { return (20); }
		}
		public bool SizeIsConstant { get { return true; } }


		public System.Type ValueType()
		{
			return typeof(VoIPTone);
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

				// The size prefix is not required to be 20; a larger one is accepted, and its
				// extra bytes are skipped via __structSize at the end.
				if(__structSize > 4 && __index+__structSize <= __indexLimit)
				{
					__indexLimit = __index+__structSize;
					if( __idx + 4 <= __indexLimit)
					{
						// BitConverter reads in host byte order, so the bytes are reversed into a
						// copy; on a little-endian host this turns the big-endian wire float into
						// the right value.
						byte[] __wireBytes_copy = new byte[4];
						__wireBytes_copy[0] = __wireBytes[__idx+3];
						__wireBytes_copy[1] = __wireBytes[__idx+2];
						__wireBytes_copy[2] = __wireBytes[__idx+1];
						__wireBytes_copy[3] = __wireBytes[__idx+0];
						localDtmfLevel = BitConverter.ToSingle(__wireBytes_copy, 0);
						__idx+=4;
						if( __idx + 4 <= __indexLimit)
						{
							// Any nonzero byte among the four counts as true, though packing only
							// writes 0 or 1.
							localDtmfMute =		(__wireBytes[__idx+0] != 0x0) ||
											(__wireBytes[__idx+1] != 0x0) ||
											(__wireBytes[__idx+2] != 0x0) ||
											(__wireBytes[__idx+3] != 0x0);
							__idx+=4;
							if( __idx + 4 <= __indexLimit)
							{
								__wireBytes_copy = new byte[4];
								__wireBytes_copy[0] = __wireBytes[__idx+3];
								__wireBytes_copy[1] = __wireBytes[__idx+2];
								__wireBytes_copy[2] = __wireBytes[__idx+1];
								__wireBytes_copy[3] = __wireBytes[__idx+0];
								cPTLevel = BitConverter.ToSingle(__wireBytes_copy, 0);
								__idx+=4;
								if( __idx + 4 <= __indexLimit)
								{
									// The enum value is taken from four big-endian bytes as it is,
									// whether or not it is a defined member.
									dtmfType =	(
											 0	) |
											((VoIPDtmfType)(__wireBytes[__idx+0] << 24)) |
											((VoIPDtmfType)(__wireBytes[__idx+1] << 16)) |
											((VoIPDtmfType)(__wireBytes[__idx+2] << 8)) |
											((VoIPDtmfType)(__wireBytes[__idx+3] << 0));
									__idx+=4;
								}
								else
								{
									// Each of these else branches accepts the struct only when it
									// ends exactly at this field boundary; a partial field fails
									// it.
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
			PackWireBytes(__destination, ref __index, WireByteSize);
		}

		private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
		{
			__destination[__index++]= (byte)(__structSize >> 24);
			__destination[__index++]= (byte)(__structSize >> 16);
			__destination[__index++]= (byte)(__structSize >> 8);
			__destination[__index++]= (byte)(__structSize >> 0);
			{
				// Reversing BitConverter's host-order bytes writes the float big-endian on a
				// little-endian host; for example 1.0f, with bits 0x3F800000, goes out as 3F 80 00
				// 00.
				byte[] __bytes = BitConverter.GetBytes(localDtmfLevel);
				__destination[__index++]= (byte)(__bytes[3]);
				__destination[__index++]= (byte)(__bytes[2]);
				__destination[__index++]= (byte)(__bytes[1]);
				__destination[__index++]= (byte)(__bytes[0]);
			}
			// The flag becomes the 32-bit integer 0 or 1, so only the last byte can be nonzero.
			__destination[__index++]= (byte)((uint)(localDtmfMute ? 1 : 0)>>24);
			__destination[__index++]= (byte)((uint)(localDtmfMute ? 1 : 0)>>16);
			__destination[__index++]= (byte)((uint)(localDtmfMute ? 1 : 0)>>8);
			__destination[__index++]= (byte)((uint)(localDtmfMute ? 1 : 0)>>0);
			{
				byte[] __bytes = BitConverter.GetBytes(cPTLevel);
				__destination[__index++]= (byte)(__bytes[3]);
				__destination[__index++]= (byte)(__bytes[2]);
				__destination[__index++]= (byte)(__bytes[1]);
				__destination[__index++]= (byte)(__bytes[0]);
			}
			__destination[__index++]= (byte)((uint)(dtmfType)>>24);
			__destination[__index++]= (byte)((uint)(dtmfType)>>16);
			__destination[__index++]= (byte)((uint)(dtmfType)>>8);
			__destination[__index++]= (byte)((uint)(dtmfType)>>0);
		}


		public JsonNode ToJson()
		{
			// The levels become JSON numbers, the flag a JSON boolean and the DTMF type its enum
			// name.
			return new JsonObject {
				{ "localDtmfLevel", (JsonNode)localDtmfLevel },
				{ "localDtmfMute", (JsonNode)localDtmfMute },
				{ "cPTLevel", (JsonNode)cPTLevel },
				{ "dtmfType", (JsonNode)dtmfType.ToString() },
			};

		}
		public void FromJson(JsonNode jvalue)
		{
			localDtmfLevel = (float)(float)jvalue["localDtmfLevel"];
			localDtmfMute = (bool)jvalue["localDtmfMute"];
			cPTLevel = (float)(float)jvalue["cPTLevel"];
			// Enum.Parse needs a name or number it recognises; any other string throws.
			dtmfType = (VoIPDtmfType)Enum.Parse(typeof(VoIPDtmfType), jvalue["dtmfType"].ToString());
		}


		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if(__otherObj == null)
				return false;

			VoIPTone __obj = (VoIPTone)__otherObj;

			// Floats compare with !=, so a NaN level makes two otherwise equal objects unequal,
			// even an object compared with itself.
			if(localDtmfLevel != __obj.localDtmfLevel)
				return false;
			if(localDtmfMute != __obj.localDtmfMute)
				return false;
			if(cPTLevel != __obj.cPTLevel)
				return false;
			if(dtmfType != __obj.dtmfType)
				return false;
			return true;
		}
	}
}
