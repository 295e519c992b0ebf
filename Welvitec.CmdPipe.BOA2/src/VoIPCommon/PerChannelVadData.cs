/*
 * Holds a per-channel voice activity flag and threshold and converts them to and from a 12-byte
 * big-endian wire record and a JSON object. The record follows the same layout as the tone data: a
 * 4-byte length header, then one 4-byte slot per field in declaration order. UnpackWireBytes reads
 * as many fields as the header declares, PackWireBytes always writes all 12 bytes, and ValueEquals
 * compares both fields.
 */
using System;
using System.Text;

using System.Text.Json.Nodes;
using Welvitec.CmdPipe.Shared.BPApiClasses;


namespace Welvitec.CmdPipe.BOA2.VoIPCommon
{
	public sealed class PerChannelVadData  : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		private	bool	vadEnable;
		private	float	vadThreshold;

		public PerChannelVadData()
		{
			vadEnable = false;
			vadThreshold = 0f;
		}

		public bool VadEnable  
		{  
			get { return vadEnable; }
			set { vadEnable = value; }  
		}
		public float VadThreshold  
		{  
			get { return vadThreshold; }
			set { vadThreshold = value; }  
		}

		/// <summary>
		/// 12 bytes are the 4-byte header, a four-byte bool slot and a four-byte float.
		/// </summary>
		public int WireByteSize
		{
			get { return 12; }
		}

		public bool SizeIsConstant
		{
		    get { return true; }
		}

		public Type ValueType()	//	Used to implement IBAObjectClass.
		{	
			return this.GetType();
		}
		
		public object AsValue()	//	Used to implement IBAObjectClass.
		{	
			return this;
		}

		public bool UnpackWireBytes(byte[] __wireBytes)
		{
			int __index = 0;
			return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
		}

		/// <summary>
		/// Header sizes of 8, or of 12 and more, succeed: a size of 8 reads only vadEnable and
		/// keeps the current threshold. Sizes 5 to 7 and 9 to 11 fail because a field would be cut.
		/// __index moves by the header size only on success.
		/// </summary>
		public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			int __idx = __index;
			int __structSize = 0;
			bool __success = (__idx + 4 <= __indexLimit);
			if ( __success )
			{
				__structSize = (int)(__wireBytes[__idx] << 24);
				__structSize |= (__wireBytes[__idx + 1] << 16);
				__structSize |= (__wireBytes[__idx + 2] << 8);
				__structSize |= (__wireBytes[__idx + 3]);
				__idx += 4;
				if ( __structSize <= 4 || (__index + __structSize) > __indexLimit )
				{
					__success = false;
				}
				else
				{
					__indexLimit = __index + __structSize;

			if ( __idx + 4 > __indexLimit )
			{
				__success = (__idx == __indexLimit);
			}
			else
			{
				// Any nonzero byte in the slot reads as true.
				this.vadEnable = ((__wireBytes[__idx] != 0) || (__wireBytes[__idx + 1] != 0) || (__wireBytes[__idx + 2] != 0) || (__wireBytes[__idx + 3] != 0));
				__idx += 4;

				if ( __idx + 4 > __indexLimit )
				{
					__success = (__idx == __indexLimit);
				}
				else
				{
					// The float's bytes are put back into BitConverter order, undoing the reversal
					// in PackWireBytes.
					byte[] __fourBytes = new byte[4];
					// 4-Byte Float Representation  --  Reverse byte order.
					__fourBytes[0] = __wireBytes[__idx + 3];
					__fourBytes[1] = __wireBytes[__idx + 2];
					__fourBytes[2] = __wireBytes[__idx + 1];
					__fourBytes[3] = __wireBytes[__idx];
					this.vadThreshold = BitConverter.ToSingle(__fourBytes, 0 );
					__idx += 4;

				} //  END OF ELSE FOR if ( __idx + 4 > __indexLimit )  for (float) vadThreshold  

			} //  END OF ELSE FOR if ( __idx + 4 > __indexLimit )  for (bool) vadEnable  


				}  //  END OF IF ELSE  __structSize <= 4 ...
			}  //  END OF IF  __idx + 4 <= __indexLimit ...

			if ( __success )
			{
				__index = __index + __structSize;
			}				

			return __success;
		}
		

		public byte[] PackWireBytes()
		{
			int __size = WireByteSize;
			byte[] __res = new byte[__size];
			int __index = 0;
			PackWireBytes(__res, ref __index, __size);
			return __res;
		}
	
		public void PackWireBytes(byte[] __destination, ref int __index)
		{
			PackWireBytes(__destination, ref __index, WireByteSize );
		}

		/// <summary>
		/// Writes 12 bytes at __index and advances it by 12. The flag goes in the last byte of its
		/// slot, and the float is written in reverse BitConverter order so it travels most
		/// significant byte first, like the header.
		/// </summary>
		private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
		{
			__destination[__index++] = (byte)( __structSize >> 24 );
			__destination[__index++] = (byte)( __structSize >> 16 );
			__destination[__index++] = (byte)( __structSize >> 8 );
			__destination[__index++] = (byte)( __structSize );

			__destination[ __index++ ] = 0;
		__destination[ __index++ ] = 0;
		__destination[ __index++ ] = 0;
		__destination[ __index++ ] = (byte)( this.vadEnable ? 1 : 0);
		byte[] __fourBytes = BitConverter.GetBytes(this.vadThreshold);
		__destination[ __index++ ] = __fourBytes[3];
		__destination[ __index++ ] = __fourBytes[2];
		__destination[ __index++ ] = __fourBytes[1];
		__destination[ __index++ ] = __fourBytes[0];

		}

		public JsonNode ToJson()
		{
			return new JsonObject()
			{
				["vadEnable"] = this.vadEnable,
			            ["vadThreshold"] = this.vadThreshold,
			        
			};
		}
		
		/// <summary>
		/// Reads the two keys that ToJson writes and replaces both fields in order.
		/// </summary>
		public void FromJson(JsonNode jvalue)
		{
			this.vadEnable = (bool)jvalue["vadEnable"];
			        this.vadThreshold = (float)jvalue["vadThreshold"];
			        
		}

		/// <summary>
		/// Null gives false, and an object of another type throws on the cast. A NaN threshold
		/// never compares equal, even to itself.
		/// </summary>
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if ( __otherObj == null )
			{
				return false;
			}
			else
			{
				Welvitec.CmdPipe.BOA2.VoIPCommon.PerChannelVadData other = (Welvitec.CmdPipe.BOA2.VoIPCommon.PerChannelVadData)__otherObj;
				
				if ( this.vadEnable != other.vadEnable )
				{
					return false;
				}
				if ( this.vadThreshold != other.vadThreshold )
				{
					return false;
				}

				return true;
			}
		}
	}
} 
