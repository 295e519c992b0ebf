/*
 * Holds seven four-byte fields, six ints and a format enum, and converts them to and from a
 * big-endian byte layout and a JSON object. The wire form is a four-byte total size followed by
 * the seven fields in declaration order, 32 bytes in all. UnpackWireBytes overwrites the fields of
 * an existing instance, and PackWireBytes writes them back in the same order. ToJson and FromJson
 * map the same fields by name, and ValueEquals compares them one by one.
 */
#nullable disable
using Welvitec.CmdPipe.BOA2.Primitives;
namespace Welvitec.CmdPipe.BOA2.BlockInterface
{
	public  sealed class CardRefInputChanClass: IBAWireStructMarshalingClass,IBAJsonClass,IBAObjectClass{
		/// <summary>
		/// Every int starts at zero and the format at its INVALID member, so on a fresh instance
		/// any field that a short wire struct omits keeps these values.
		/// </summary>
		public CardRefInputChanClass()
		{
			__blockChanIndex = 0;
			__ioCardIndex = 0;
			__ioRelIndex = 0;
			__dspCardIndex = 0;
			__dspRelIndex = 0;
			__bufId = 0;
			__format = BufferDataFormatType.INVALID_BUFFERDATAFORMATTYPE;
		}






		public int BlockChanIndex{get{return __blockChanIndex;} set{__blockChanIndex=value;}}
		public int IoCardIndex{get{return __ioCardIndex;} set{__ioCardIndex=value;}}
		public int IoRelIndex{get{return __ioRelIndex;} set{__ioRelIndex=value;}}
		public int DspCardIndex{get{return __dspCardIndex;} set{__dspCardIndex=value;}}
		public int DspRelIndex{get{return __dspRelIndex;} set{__dspRelIndex=value;}}
		public int BufId{get{return __bufId;} set{__bufId=value;}}
		public BufferDataFormatType Format{get{return __format;} set{__format=value;}}






		/// <summary>
		/// Fixed at 32 bytes: the 4-byte size header plus seven 4-byte fields, which is why
		/// SizeIsConstant returns true.
		/// </summary>
		public int WireByteSize{get{return 4 + sizeof(int) + sizeof(int) + sizeof(int) + sizeof(int) + sizeof(int) + sizeof(int) + sizeof(int);}}
		public bool SizeIsConstant{ get{ return true;}}
		public System.Type ValueType(){return typeof(CardRefInputChanClass);}
		public object AsValue(){return this;}

		/// <summary>
		/// Parses from offset 0, uses the whole array length as the limit, and discards the
		/// advanced index.
		/// </summary>
		public bool UnpackWireBytes(byte[] __wireBytes)
		{
			int idx = 0;
			return UnpackWireBytes(__wireBytes, ref idx, __wireBytes.Length);
		}

		/// <summary>
		/// Reads one struct at __index without going past __indexLimit. On success __index moves
		/// forward by the size in the header, not by the bytes actually read; on failure __index
		/// stays where it was.
		/// </summary>
		public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			int ci = __index;
			int struct_size = 0;
			if(ci + 4 > __indexLimit)
			{
				return false;
			}
			// The size header counts its own four bytes, so a value of 32 covers the header and
			// all seven fields.
			struct_size = (int)((__wireBytes[ci] << 24) | (__wireBytes[ci + 1] << 16) | (__wireBytes[ci + 2] << 8) | (__wireBytes[ci + 3]));
			ci += 4;
			// A size of 4 or less, which includes a negative value from a set top bit, is rejected
			// before any field is touched, and so is a size that runs past the caller's limit.
			if (struct_size <= 4 || __index + struct_size > __indexLimit)
			{
				return false;
			}
			// From here the limit is the end of this struct, so field reads cannot spill into
			// whatever follows it in the buffer.
			__indexLimit = __index + struct_size;

			// a struct may end early at a field boundary; the remaining fields keep their values
			bool ok = true;
			bool more = true;

			// Each field is read only if four bytes remain. Running out exactly at the limit is a
			// clean early end, while running out mid-field sets ok to false.
			if(ci + sizeof(int) > __indexLimit)
			{
				ok = ci == __indexLimit;
				more = false;
			}
			else
			{
				__blockChanIndex = (int)((__wireBytes[ci] << 24) | (__wireBytes[ci + 1] << 16) | (__wireBytes[ci + 2] << 8) | (__wireBytes[ci + 3]));
				ci += sizeof(int);
			}

			if(more)
			{
				// Example: with a size of 12, after ioCardIndex ci equals the limit, so this check
				// sets ok to true and stops, and the other five fields keep their prior values.
				// With a size of 14, two bytes are left, which is not a field boundary, so ok
				// becomes false.
				if(ci + sizeof(int) > __indexLimit)
				{
					ok = ci == __indexLimit;
					more = false;
				}
				else
				{
					__ioCardIndex = (int)((__wireBytes[ci] << 24) | (__wireBytes[ci + 1] << 16) | (__wireBytes[ci + 2] << 8) | (__wireBytes[ci + 3]));
					ci += sizeof(int);
				}
			}

			if(more)
			{
				if(ci + sizeof(int) > __indexLimit)
				{
					ok = ci == __indexLimit;
					more = false;
				}
				else
				{
					__ioRelIndex = (int)((__wireBytes[ci] << 24) | (__wireBytes[ci + 1] << 16) | (__wireBytes[ci + 2] << 8) | (__wireBytes[ci + 3]));
					ci += sizeof(int);
				}
			}

			if(more)
			{
				if(ci + sizeof(int) > __indexLimit)
				{
					ok = ci == __indexLimit;
					more = false;
				}
				else
				{
					__dspCardIndex = (int)((__wireBytes[ci] << 24) | (__wireBytes[ci + 1] << 16) | (__wireBytes[ci + 2] << 8) | (__wireBytes[ci + 3]));
					ci += sizeof(int);
				}
			}

			if(more)
			{
				if(ci + sizeof(int) > __indexLimit)
				{
					ok = ci == __indexLimit;
					more = false;
				}
				else
				{
					__dspRelIndex = (int)((__wireBytes[ci] << 24) | (__wireBytes[ci + 1] << 16) | (__wireBytes[ci + 2] << 8) | (__wireBytes[ci + 3]));
					ci += sizeof(int);
				}
			}

			if(more)
			{
				if(ci + sizeof(int) > __indexLimit)
				{
					ok = ci == __indexLimit;
					more = false;
				}
				else
				{
					__bufId = (int)((__wireBytes[ci] << 24) | (__wireBytes[ci + 1] << 16) | (__wireBytes[ci + 2] << 8) | (__wireBytes[ci + 3]));
					ci += sizeof(int);
				}
			}

			if(more)
			{
				if(ci + sizeof(int) > __indexLimit)
				{
					ok = ci == __indexLimit;
				}
				else
				{
					// The raw int is cast to the enum without any check that it names a member.
					__format = (BufferDataFormatType)((__wireBytes[ci] << 24) | (__wireBytes[ci + 1] << 16) | (__wireBytes[ci + 2] << 8) | (__wireBytes[ci + 3]));
					ci += sizeof(int);
				}
			}

			// Fields read before a failure keep their new values even though false is returned.
			// With a size above 32, such as 40, all seven fields are read and the 8 extra bytes
			// are skipped, because the index advances by the full size.
			if(ok)
			{
				__index = __index + struct_size;
			}
			return ok;
		}

		/// <summary>
		/// Allocates exactly WireByteSize bytes and fills them from offset 0.
		/// </summary>
		public byte[] PackWireBytes()
		{
			int __struct_size = WireByteSize;
			byte[] __result = new byte[__struct_size];
			int __index = 0;
			PackWireBytes(__result, ref __index, __struct_size);
			return __result;
		}

		/// <summary>
		/// Writes into a caller's buffer at __index and advances it by 32. The buffer must have
		/// that many bytes free from __index, or the array write throws.
		/// </summary>
		public void PackWireBytes(byte[] __destination, ref int __index)
		{
			PackWireBytes(__destination, ref __index, WireByteSize);
		}
		
		/// <summary>
		/// Writes the size header, then each field with its most significant byte first, in the
		/// same order that UnpackWireBytes reads them.
		/// </summary>
		private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
		{
			__destination[__index++] = (byte)(__structSize >> 24);
			__destination[__index++] = (byte)(__structSize >> 16);
			__destination[__index++] = (byte)(__structSize >> 8);
			__destination[__index++] = (byte)(__structSize);
			__destination[__index++] = (byte)(__blockChanIndex >> 24);
			__destination[__index++] = (byte)(__blockChanIndex >> 16);
			__destination[__index++] = (byte)(__blockChanIndex >> 8);
			__destination[__index++] = (byte)(__blockChanIndex);
			__destination[__index++] = (byte)(__ioCardIndex >> 24);
			__destination[__index++] = (byte)(__ioCardIndex >> 16);
			__destination[__index++] = (byte)(__ioCardIndex >> 8);
			__destination[__index++] = (byte)(__ioCardIndex);
			__destination[__index++] = (byte)(__ioRelIndex >> 24);
			__destination[__index++] = (byte)(__ioRelIndex >> 16);
			__destination[__index++] = (byte)(__ioRelIndex >> 8);
			__destination[__index++] = (byte)(__ioRelIndex);
			__destination[__index++] = (byte)(__dspCardIndex >> 24);
			__destination[__index++] = (byte)(__dspCardIndex >> 16);
			__destination[__index++] = (byte)(__dspCardIndex >> 8);
			__destination[__index++] = (byte)(__dspCardIndex);
			__destination[__index++] = (byte)(__dspRelIndex >> 24);
			__destination[__index++] = (byte)(__dspRelIndex >> 16);
			__destination[__index++] = (byte)(__dspRelIndex >> 8);
			__destination[__index++] = (byte)(__dspRelIndex);
			__destination[__index++] = (byte)(__bufId >> 24);
			__destination[__index++] = (byte)(__bufId >> 16);
			__destination[__index++] = (byte)(__bufId >> 8);
			__destination[__index++] = (byte)(__bufId);
			// Only the low eight bits of each shift are kept, so the unsigned shift yields the
			// same bytes as the signed shifts used for the int fields.
			__destination[__index++] = (byte)((int)__format>>>24);
			__destination[__index++] = (byte)((int)__format>>>16);
			__destination[__index++] = (byte)((int)__format>>>8);
			__destination[__index++] = (byte)((int)__format);

		}


		/// <summary>
		/// The keys match those FromJson reads. The format is stored by its enum name, or as digits
		/// when the value has no named member.
		/// </summary>
		public System.Text.Json.Nodes.JsonNode ToJson()
		{
			var result = new System.Text.Json.Nodes.JsonObject{
					{"blockChanIndex", (int)__blockChanIndex },
					{"ioCardIndex", (int)__ioCardIndex },
					{"ioRelIndex", (int)__ioRelIndex },
					{"dspCardIndex", (int)__dspCardIndex },
					{"dspRelIndex", (int)__dspRelIndex },
					{"bufId", (int)__bufId },
					{"format", __format.ToString()},
				};
			return result;
		}

		public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
		{
			__blockChanIndex = (int) jvalue["blockChanIndex"];
			__ioCardIndex = (int) jvalue["ioCardIndex"];
			__ioRelIndex = (int) jvalue["ioRelIndex"];
			__dspCardIndex = (int) jvalue["dspCardIndex"];
			__dspRelIndex = (int) jvalue["dspRelIndex"];
			__bufId = (int) jvalue["bufId"];
			// Enum.Parse accepts the name that ToJson wrote and also a numeric string, so format
			// values with no name still round-trip.
			__format = (BufferDataFormatType)System.Enum.Parse(typeof( BufferDataFormatType ), jvalue["format"].ToString());
		}

		/// <summary>
		/// Two records are equal when all seven fields match. A non-null argument of another class
		/// makes the cast throw.
		/// </summary>
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj){
			if(__otherObj == null){
				return false;
			}

			CardRefInputChanClass __other = (CardRefInputChanClass)__otherObj;
			if(__blockChanIndex != __other.__blockChanIndex){
				return false;
			}
			if(__ioCardIndex != __other.__ioCardIndex){
				return false;
			}
			if(__ioRelIndex != __other.__ioRelIndex){
				return false;
			}
			if(__dspCardIndex != __other.__dspCardIndex){
				return false;
			}
			if(__dspRelIndex != __other.__dspRelIndex){
				return false;
			}
			if(__bufId != __other.__bufId){
				return false;
			}
			if(__format != __other.__format){
				return false;
			}
			return true;
		}
		
		private int __blockChanIndex;

		///
		/// IO 板名索引(即 IO 卡的名字)
		///
		private int __ioCardIndex;

		///
		/// IO 板上的相对第几个输入通道
		///
		private int __ioRelIndex;

		///
		/// 板名索引(即系统物理设备的名字)
		///
		private int __dspCardIndex;

		///
		/// PP 板/DSP 板上的相对第几个输入通道
		///
		private int __dspRelIndex;

		private int __bufId;

		///
		/// 数据格式
		///
		private BufferDataFormatType __format;
		
		
	}
}
