/*
 * Holds one card type value and converts it to and from an 8-byte big-endian wire record and a
 * JSON object with a "type" name. The wire record is a 4-byte length that counts itself, followed
 * by the 4-byte type. Unpacking checks that length against the caller's limit before reading the
 * type, and packing writes the same two fields in the same order.
 */
namespace Welvitec.CmdPipe.BOA2.Device
{
	using Welvitec.CmdPipe.BOA2.HWTypes;
	using System;
	using System.Text.Json.Nodes;

	public sealed class DSPCard : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
		private DSPCardType type;

		public DSPCard()
		{;
			this.type = DSPCardType.INVALID_DSPCARDTYPE;
		}
		
		public DSPCardType Type {
			get {
				return this.type;
			}
			set {
				this.type = value;
			}
		}

		public int WireByteSize => 8;

		public bool SizeIsConstant => true;

		public System.Type ValueType() => typeof(DSPCard);

		public object AsValue() => this;

		public bool UnpackWireBytes(byte[] __wireBytes)
		{
			int __index = 0;
			return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
		}

		/// <summary>
		/// Reads one record starting at __index without reading past __indexLimit. On success
		/// __index moves by the length in the header, so a 12-byte record moves it by 12 and its
		/// last 4 bytes are skipped. On failure __index and the stored type are left unchanged.
		/// </summary>
		public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			int currentIndex = __index;
			int wireSize = 0;
			bool success = (currentIndex + 4 <= __indexLimit);
			if (success)
			{
				wireSize = ((((__wireBytes[currentIndex++] << 24) | (__wireBytes[currentIndex++] << 16)) | (__wireBytes[currentIndex++] << 8)) | __wireBytes[currentIndex++]);
				if ((wireSize <= 4) || (__index + wireSize > __indexLimit))
				{
					success = false;
				}
				else
				{
					// Narrowing the limit to this record keeps the type read inside it, so a
					// record of 5 to 7 bytes fails here because the type does not fit.
					__indexLimit = __index + wireSize;
					if (currentIndex + 4 > __indexLimit)
					{
						success = (currentIndex == __indexLimit);
					} else
					{
						this.type = (DSPCardType)((((__wireBytes[currentIndex++] << 24) | (__wireBytes[currentIndex++] << 16)) | (__wireBytes[currentIndex++] << 8)) | __wireBytes[currentIndex++]);
					}
				}
			}
			if (success)
			{
				__index = __index + wireSize;
			}
			return success;
		}

		public byte[] PackWireBytes()
		{
			int __structSize = this.WireByteSize;
			byte[] __shwire = new byte[__structSize];
			int __index = 0;
			this.PackWireBytes(__shwire, ref __index, __structSize);
			return __shwire;
		}

		public void PackWireBytes(byte[] __destination, ref int __index) => this.PackWireBytes(__destination, ref __index, this.WireByteSize);

		/// <summary>
		/// Writes __structSize as the length header, and the caller must leave 8 writable bytes
		/// from __index.
		/// </summary>
		private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
		{
			__destination[__index++] = (byte)(__structSize >> 24);
			__destination[__index++] = (byte)(__structSize >> 16);
			__destination[__index++] = (byte)(__structSize >> 8);
			__destination[__index++] = (byte)__structSize;
			__destination[__index++] = (byte)((uint)this.type >> 24);
			__destination[__index++] = (byte)((uint)this.type >> 16);
			__destination[__index++] = (byte)((uint)this.type >> 8);
			__destination[__index++] = (byte)this.type;
		}

		public JsonNode ToJson()
		{
			return new JsonObject()
			{
				{ "type", this.type.ToString() }
			};
		}

		public void FromJson(JsonNode jvalue)
		{
			// Enum.Parse takes the member name that ToJson writes, and it throws if the text names
			// no member.
			this.type = (DSPCardType)Enum.Parse(typeof(DSPCardType), jvalue["type"].ToString());
		}

		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			// null objects are considered not equal
			if (__otherObj == null)
			{
				return false;
			}

			// Any object that is not a DSPCard throws InvalidCastException here.
			DSPCard _otherObj = (DSPCard)__otherObj;

			if ((this.type != _otherObj.type))
			{
				return false;
			}
			return true;
		}
	}
}
