/*
 * Holds a growable list of cards and converts it to and from a length-prefixed wire record and a
 * JSON object with a "dSPCards" array. The record is a 4-byte length that counts itself, then a
 * 4-byte card count, then each card's own 8-byte record in list order. The private helpers handle
 * the list part for packing, unpacking, JSON and comparison. Unpacking and FromJson add to the
 * list already held rather than replacing it, so only a fresh instance ends up with exactly the
 * decoded cards.
 */
namespace Welvitec.CmdPipe.BOA2.Device
{
	using Welvitec.CmdPipe.BOA2.HWTypes;
	using System.Collections.Generic;
	using System.Text.Json.Nodes;

	public sealed class DSPCardInfo : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
		private readonly List<DSPCard> dSPCards;

		public DSPCardInfo()
		{
			this.dSPCards = new List<DSPCard>();
		}
		
		public List<DSPCard> DSPCards {
			get {
				return this.dSPCards;
			}
		}

		/// <summary>
		/// Adds the header, the count and 8 bytes per card, so 3 cards give 4 + 4 + 3*8 = 32 bytes.
		/// </summary>
		public int WireByteSize => 4 + (4 + (this.dSPCards.Count*((0 + 4) + 4)));

		public bool SizeIsConstant => false;

		public System.Type ValueType() => typeof(DSPCardInfo);

		public object AsValue() => this;

		public bool UnpackWireBytes(byte[] __wireBytes)
		{
			int __index = 0;
			return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
		}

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
					// Limiting reads to this record's declared length stops the card loop from
					// running into the bytes that follow it.
					__indexLimit = __index + wireSize;
					if (currentIndex == __indexLimit)
					{
						success = true;
					} 
					else if (!this.__UnpackHelper1(__wireBytes, ref currentIndex, __indexLimit, dSPCards))
					{
						success = false;
					}
				}
			}

			if (success)
			{
				// As in DSPCard, __index advances by the declared length only on success, so
				// trailing bytes inside the record are skipped.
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

		private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
		{
			__destination[__index++] = (byte)(__structSize >> 24);
			__destination[__index++] = (byte)(__structSize >> 16);
			__destination[__index++] = (byte)(__structSize >> 8);
			__destination[__index++] = (byte)__structSize;
			this.__PackHelper1(dSPCards, __destination, ref __index);
		}

		public JsonNode ToJson()
		{
			return new JsonObject()
			{
				{ "dSPCards", this.__ToJsonHelper1(dSPCards)      }
			};
		}

		public void FromJson(JsonNode jvalue)
		{
			this.__FromJsonHelper1(jvalue["dSPCards"], dSPCards);
		}
		private JsonNode __ToJsonHelper1(List<DSPCard> __member)
		{
			JsonArray jarray = new JsonArray();
			foreach (DSPCard __item in __member)
			{
				jarray.Add(__item.ToJson());
			}
			return jarray;
		}

		private void __FromJsonHelper1(JsonNode jvalue, List<DSPCard> __l)
		{
			// The cast expects an array, and each element is parsed by DSPCard.FromJson and then
			// appended.
			foreach (JsonNode jvalue2 in (JsonArray)jvalue)
			{
				DSPCard __element = new DSPCard();
				__element.FromJson(jvalue2);
				__l.Add(__element);
			}
		}

		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			// null objects are considered not equal
			if (__otherObj == null)
			{
				return false;
			}

			DSPCardInfo _otherObj = (DSPCardInfo)__otherObj;

			if (!this.__CompareHelper1(dSPCards, _otherObj.dSPCards))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Reads the unsigned count, then decodes that many cards in turn. A count larger than the
		/// number of cards that fit before __indexLimit ends in false, and cards decoded before the
		/// failure stay in the list.
		/// </summary>
		private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<DSPCard> __sequenceList)
		{
			bool success = true;
			if (__currentIndex + 4 <= __indexLimit)
			{
				uint arraySizeValue = ((((uint)__wireBytes[__currentIndex] << 24) 
					| ((uint)__wireBytes[__currentIndex + 1]) << 16) 
					| ((uint)__wireBytes[__currentIndex + 2]) << 8) 
					| (uint)__wireBytes[__currentIndex + 3];
				__currentIndex += 4;
				for (int _element = 0; _element < arraySizeValue; _element++)
				{
					DSPCard __element = new DSPCard();
					// Running out of bytes partway through the count is caught here before DSPCard
					// is called, with the same false result.
					if (__currentIndex == __indexLimit)
					{
						success = false;
						break;
					}
					if (!__element.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
					{
						success = false;
						break;
					}
					__sequenceList.Add(__element);
				}
				return success;
			}

			return false;
		}

		/// <summary>
		/// The count written here is the value __UnpackHelper1 reads back before it decodes the
		/// cards.
		/// </summary>
		private void __PackHelper1(List<DSPCard> __member, byte[] __destination, ref int __index)
		{
			int __itemCount = __member.Count;
			__destination[__index++] = (byte)(__itemCount >> 24);
			__destination[__index++] = (byte)(__itemCount >> 16);
			__destination[__index++] = (byte)(__itemCount >> 8);
			__destination[__index++] = (byte)__itemCount;
			foreach (DSPCard __item in __member)
			{
				__item.PackWireBytes(__destination, ref __index);
			}
		}

		/// <summary>
		/// Walks both lists together and returns true only when they have the same length and each
		/// pair at the same position passes ValueEquals, so order matters and two empty lists are
		/// equal.
		/// </summary>
		private bool __CompareHelper1(IEnumerable<DSPCard> __item1, IEnumerable<DSPCard> __item2)
		{
			IEnumerator<DSPCard> __i1Enum = __item1.GetEnumerator();
			IEnumerator<DSPCard> __i2Enum = __item2.GetEnumerator();

			try
			{
				while (__i1Enum.MoveNext())
				{
					if (!__i2Enum.MoveNext())
					{
						return false;
					}
					if (!__i1Enum.Current.ValueEquals(__i2Enum.Current))
					{
						return false;
					}
				}
				return !__i2Enum.MoveNext();
			}
			finally
			{
				__i1Enum.Dispose();
				__i2Enum.Dispose();
			}
		}
	}
}
