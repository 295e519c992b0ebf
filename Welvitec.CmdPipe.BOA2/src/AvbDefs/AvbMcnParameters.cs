/*
 * Holds two MacAddress values, a priority byte, three flags and a list of ushort handles, and
 * converts them to and from a variable-length wire form and JSON. The wire form is a self-counting
 * 4-byte big-endian size, both MacAddress structs as MacAddress packs them, priority2 in one byte,
 * each flag in four bytes, then a 4-byte handle count and two big-endian bytes per handle. The MAC
 * objects and the list are created once and never replaced; unpacking and FromJson fill them in
 * place, so references from the getters stay current.
 */
using System.Text.Json.Nodes;
using System.Collections.Generic;

namespace Welvitec.CmdPipe.BOA2.AvbDefs
{
    public sealed class AvbMcnParameters
    : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {

        /// <summary>
        /// These are readonly and exposed without setters, so callers change an address through the
        /// returned object.
        /// </summary>
        private readonly MacAddress primaryMac;
        private readonly MacAddress reserveMac;
        private byte priority2;
        private bool isAdvertising;
        private bool isPrimary;
        private bool isReserve;
        private readonly List<ushort> pilotHandles;

        public AvbMcnParameters()
        {
            this.primaryMac = new MacAddress();
            this.reserveMac = new MacAddress();
            this.priority2 = 0;
            this.isAdvertising = false;
            this.isPrimary = false;
            this.isReserve = false;
            this.pilotHandles = new List<ushort>();
        }


		public MacAddress PrimaryMac
		{
			get { return primaryMac; }
		}	// End of property PrimaryMac

		public MacAddress ReserveMac
		{
			get { return reserveMac; }
		}	// End of property ReserveMac

		public byte Priority2
		{
		    get { return priority2; }
		    set { priority2 = value; }
		}	// End of property Priority2

		public bool IsAdvertising
		{
		    get { return isAdvertising; }
		    set { isAdvertising = value; }
		}	// End of property IsAdvertising

		public bool IsPrimary
		{
		    get { return isPrimary; }
		    set { isPrimary = value; }
		}	// End of property IsPrimary

		public bool IsReserve
		{
		    get { return isReserve; }
		    set { isReserve = value; }
		}	// End of property IsReserve

		public List<ushort> PilotHandles
		{
			get { return pilotHandles; }
		}	// End of property PilotHandles

		/// <summary>
		/// The size grows with the handle list, so read it after the list is final; for example,
		/// three handles give 37 + 4 + 3×2 = 47 bytes. The 37 covers everything written before the
		/// list.
		/// </summary>
		public int WireByteSize
		{
			get {
				return (37 + 												// base size
						(4 + pilotHandles.Count * 2) 				// pilotHandles (sequence)
						);
			}
		}	// End of property WireByteSize

		/// <summary>
		/// False because the handle list makes the size depend on its element count.
		/// </summary>
		public bool SizeIsConstant
		{
			get { return false; }
		}	// End of property SizeIsConstant

		public System.Type ValueType()
		{
			return typeof(AvbMcnParameters);
		}	// End of ValueType()

		public object AsValue()
		{
			return this;
		}	// End of AsValue()

		/// <summary>
		/// Unpacks from offset 0 with the whole array as the limit, and drops the advanced index.
		/// </summary>
		public bool UnpackWireBytes (byte[] __wireBytes)
		{
			int initIndex = 0;
			return UnpackWireBytes (__wireBytes, ref initIndex, __wireBytes.Length);
		}	

		/// <summary>
		/// Reads one struct at __index, stopping before __indexLimit, and on success advances
		/// __index by the declared size. The while loop runs at most once and serves only as a
		/// block that each step can leave with break.
		/// </summary>
		public bool UnpackWireBytes(	byte[] __wireBytes, ref int __index,  int __indexLimit)
		{
			int initialIndex;
			int packedStructSize;
			bool result;

			initialIndex = __index;
			packedStructSize = 0;

			result = true;


			if (initialIndex + 4 > __indexLimit) {
				result = false;
			}
			else {
				packedStructSize =	(int)(((uint)__wireBytes[initialIndex + 0] << 24) + 	// PACKED_STRUCTURE_SIZE
												((uint)__wireBytes[initialIndex + 1] << 16) +
												((uint)__wireBytes[initialIndex + 2] << 8) +
												((uint)__wireBytes[initialIndex + 3]));
                initialIndex += 4;
                // Rejects a size no bigger than the header or one that runs past the limit. Sizes
                // of 2^31 and larger become negative through the int cast and fail the first test.
                if ((packedStructSize <= 4) || ((__index + packedStructSize) > __indexLimit)) {
                	result = false;
                }
				else {
					// From here on every read, including those inside MacAddress and the handle
					// helper, is bounded by this struct's end.
					__indexLimit = __index + packedStructSize;

					while (result) {

						// Ending exactly on a field boundary is accepted and leaves later fields
						// unchanged. Before each MAC this is the only early stop, since otherwise
						// the MAC's own unpacking decides success.
						if (initialIndex == __indexLimit) {
							break;
						}

						if (!this.primaryMac.UnpackWireBytes(__wireBytes, ref initialIndex, __indexLimit)) {
							result = false;
							break;
						}

						if (initialIndex == __indexLimit) {
							break;
						}

						if (!this.reserveMac.UnpackWireBytes(__wireBytes, ref initialIndex, __indexLimit)) {
							result = false;
							break;
						}

						if (initialIndex >= __indexLimit) {
							result = (initialIndex == __indexLimit);
							break;
						}

						// priority2 takes one byte here. The three pad bytes PackWireBytes writes
						// after it are read as the leading bytes of isAdvertising.
						priority2 = __wireBytes[initialIndex++];

						if (initialIndex + 4 > __indexLimit) {
							result = (initialIndex == __indexLimit);
							break;
						}

						// Any nonzero byte among the four makes the flag true.
						isAdvertising =	(((uint)__wireBytes[initialIndex + 0] +
									(uint)__wireBytes[initialIndex + 1] +
									(uint)__wireBytes[initialIndex + 2] +
									(uint)__wireBytes[initialIndex + 3]) != 0);

						initialIndex += 4;

						if (initialIndex + 4 > __indexLimit) {
							result = (initialIndex == __indexLimit);
							break;
						}

						isPrimary =	(((uint)__wireBytes[initialIndex + 0] +
									(uint)__wireBytes[initialIndex + 1] +
									(uint)__wireBytes[initialIndex + 2] +
									(uint)__wireBytes[initialIndex + 3]) != 0);

						initialIndex += 4;

						if (initialIndex + 4 > __indexLimit) {
							result = (initialIndex == __indexLimit);
							break;
						}

						isReserve =	(((uint)__wireBytes[initialIndex + 0] +
									(uint)__wireBytes[initialIndex + 1] +
									(uint)__wireBytes[initialIndex + 2] +
									(uint)__wireBytes[initialIndex + 3]) != 0);

						initialIndex += 4;

	       				// A struct that ends right after isReserve is accepted, and the handle
	       				// list is left as it was.
	       				if (initialIndex == __indexLimit) {
							break;
						}

						if (!__UnpackHelper1(__wireBytes, ref initialIndex, __indexLimit, this.pilotHandles)) {
							result = false;
						}

		    			// Leaves the loop after a single pass, whatever the helper returned.
		    			break;
		    		}	// End of while loop
				}	// End of else block for verifying enough bytes for complete struct
            }	// End of else block for verifying enough bytes for complete struct

			// Advances by the declared size rather than by the bytes consumed, which skips any
			// extra bytes the size allows.
			if (result) {
				__index += packedStructSize;
			}
			return result;
		}	// End of UnpackWireBytes()



		public byte[] PackWireBytes()
        {
            int structSize = WireByteSize;
            byte[] bytes = new byte[structSize];
			int index = 0;
			PackWireBytes(bytes, ref index, structSize);
			return bytes;
        }	// End of method PackWireBytes

        public void PackWireBytes( byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }	// End of overloaded method PackWireBytes

		/// <summary>
		/// Writes fields in the order UnpackWireBytes reads them. The destination needs
		/// WireByteSize free bytes from __index.
		/// </summary>
		private void PackWireBytes( byte[] __destination, ref int __index, int __structSize)
		{

			__destination[__index++] = (byte)(__structSize >> 24);
			__destination[__index++] = (byte)(__structSize >> 16);
			__destination[__index++] = (byte)(__structSize >> 8);
			__destination[__index++] = (byte)__structSize;

			this.primaryMac.PackWireBytes(__destination, ref __index);
			this.reserveMac.PackWireBytes(__destination, ref __index);

			__destination[__index++] = (byte)this.priority2;

			//  pad to boundary
			__destination[__index++] =  0;
			__destination[__index++] =  0;
			__destination[__index++] =  0;

			__destination[__index++] = (this.isAdvertising ? (byte)1 : (byte)0);

			
			//  pad to boundary
			__destination[__index++] =  0;
			__destination[__index++] =  0;
			__destination[__index++] =  0;

			__destination[__index++] = (this.isPrimary ? (byte)1 : (byte)0);

			
			//  pad to boundary
			__destination[__index++] =  0;
			__destination[__index++] =  0;
			__destination[__index++] =  0;

			__destination[__index++] = (this.isReserve ? (byte)1 : (byte)0);

			// Appends the handle count and handles last, matching the 4 + 2 per handle part of
			// WireByteSize.
			__PackHelper1( this.pilotHandles, __destination, ref __index);
			
		}	// End of PackWireBytes

					
		/// <summary>
		/// The MAC values come from MacAddress.ToJson, priority2 is written as a number, and the
		/// handles go into a JSON array in list order.
		/// </summary>
		public System.Text.Json.Nodes.JsonNode ToJson()
		{

			var jvalue = new JsonObject(){
				{ "primaryMac", primaryMac.ToJson()},
				{ "reserveMac", reserveMac.ToJson()},
				{ "priority2", priority2},
				{ "isAdvertising", isAdvertising},
				{ "isPrimary", isPrimary},
				{ "isReserve", isReserve},
				{ "pilotHandles", __ToJsonHelper1(pilotHandles) },
			};

			return jvalue;
		}	// End of method ToJson()



		public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
		{

			// priority2 is restored from JSON along with the other fields that ToJson writes.
			primaryMac.FromJson(jvalue["primaryMac"]);

			reserveMac.FromJson(jvalue["reserveMac"]);

			priority2 = (byte)jvalue["priority2"];

    	    isAdvertising = (bool)jvalue["isAdvertising"];

    	    isPrimary = (bool)jvalue["isPrimary"];

    	    isReserve = (bool)jvalue["isReserve"];

			// Each array element is converted to ushort by the explicit JsonNode cast that foreach
			// applies, then added to the list.
			__FromJsonHelper1(jvalue["pilotHandles"], pilotHandles);
		}	// End of method FromJson(JsonObject jvalue)


		// -- Json Serialization methods --
		private System.Text.Json.Nodes.JsonNode __ToJsonHelper1(List<ushort> __member)
		{
			var __l = new JsonArray();
			foreach (ushort __val in __member)
			{
				__l.Add(__val);
			}
			return __l;
		}


		private void __FromJsonHelper1(System.Text.Json.Nodes.JsonNode jvalue, List<ushort> __l)
		{
			foreach (ushort __val in (JsonArray)jvalue)
			{
				__l.Add(__val);
			}
		}


		/// <summary>
		/// The cast throws InvalidCastException for another marshaling class. Otherwise the MACs
		/// are compared through MacAddress.ValueEquals and the handles in order.
		/// </summary>
		public bool ValueEquals (IBAWireStructMarshalingClass __otherObj)
		{
			if (__otherObj == null) {
				return false;
			}
			AvbMcnParameters otherValType = (AvbMcnParameters) __otherObj;

			if (!primaryMac.ValueEquals(otherValType.primaryMac))
			{
				return false;
			}
			if (!reserveMac.ValueEquals(otherValType.reserveMac))
			{
				return false;
			}
			if (priority2 != otherValType.priority2)
            {
				return false;
			}
			if (isAdvertising != otherValType.isAdvertising)
			{
            	return false;
			}
			if (isPrimary != otherValType.isPrimary)
			{
            	return false;
			}
			if (isReserve != otherValType.isReserve)
			{
            	return false;
			}
			if (!__CompareHelper1(pilotHandles, otherValType.pilotHandles))
			{
				return false;
			}
			return true;
		}	// End of method ValueEquals



		/// <summary>
		/// Reads a big-endian 4-byte count and then that many big-endian ushorts; for example, 00
		/// 00 00 02 00 05 01 00 gives handles 5 and 256. Fails if the count itself does not fit or
		/// if any handle would cross __indexLimit, and handles read before such a failure remain in
		/// the list.
		/// </summary>
		private bool __UnpackHelper1(	byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<ushort> __sequenceList)
		{
			var result = true;
			if (__currentIndex + 4 <= __indexLimit) {
				var __sizeLimit = (((uint)__wireBytes[__currentIndex + 0] << 24) + 	// SIZE OF SEQUENCE
										((uint)__wireBytes[__currentIndex + 1] << 16) +
										((uint)__wireBytes[__currentIndex + 2] << 8) +
										((uint)__wireBytes[__currentIndex + 3]));
				__currentIndex += 4;

		    	// A long counter lets counts up to 2^32 − 1 compare without overflow. A count too
		    	// large for the remaining bytes fails at the bounds check.
		    	for (long __sequenceIndex = 0; __sequenceIndex < (long)__sizeLimit; __sequenceIndex++) {
					if (__currentIndex + 2 > __indexLimit) {
						return false;
					}
					var val = (ushort)((__wireBytes[__currentIndex + 0] << 8) +
							(__wireBytes[__currentIndex + 1]));

					__currentIndex += 2;

					__sequenceList.Add(val);
				}		// End of for loop

		    	return result;
			}
			return false;
		}	// End of __UnpackHelper1()



		/// <summary>
		/// Writes the count as 4 big-endian bytes, then each handle high byte first. There is no
		/// bounds check; the buffer is expected to be sized from WireByteSize.
		/// </summary>
		private void __PackHelper1(List<ushort> __member, byte[] __destination, ref int __index)
		{
			var __sizeLimit = (long)__member.Count;
			{
				__destination[__index++] = (byte)(__sizeLimit >> 24);
				__destination[__index++] = (byte)(__sizeLimit >> 16);
				__destination[__index++] = (byte)(__sizeLimit >> 8);
				__destination[__index++] = (byte)__sizeLimit;

				foreach (var _element in __member) {
					__destination[__index++] = (byte)((int)_element >> 8);
					__destination[__index++] = (byte)(int)_element;
				}
			}
		}	// End of __PackHelper1()



		/// <summary>
		/// Walks both sequences in step. They are equal only if they have the same length and the
		/// same elements in the same order, so two empty lists are equal.
		/// </summary>
		private bool __CompareHelper1(IEnumerable<ushort> __item1, IEnumerable<ushort> __item2)
		{
			using (var enum1 = __item1.GetEnumerator())
			using (var enum2 = __item2.GetEnumerator())
			{
				while (enum1.MoveNext())
				{
					if (!enum2.MoveNext()) 
					{
						return false; 
					}
					if (enum1.Current != enum2.Current) 
					{
						return false;
					}
				}
				if (enum2.MoveNext()) 
				{ 
					return false; 
				}
				return true;
			}
		}	// End of __CompareHelper1()



    }
}
