/*
 * Carries a port handle and an AvbPortState and converts them between an object, a fixed 10-byte
 * wire form and JSON. The wire form is a 4-byte big-endian size that counts itself, the handle in
 * two big-endian bytes, then the state as a 32-bit big-endian integer. In JSON the state appears
 * as its enum name, which FromJson parses back with Enum.Parse.
 */
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.AvbDefs
{
    public sealed class AvbPortEvent
	: IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{

		private ushort portHandle;
		private AvbPortState portState;

    	public AvbPortEvent ()
	    {
			this.portHandle = 0;
			this.portState = AvbPortState.PORT_LINK_DOWN;

	    }	// End of constructor


		public ushort PortHandle
		{
		    get { return portHandle; }
		    set { portHandle = value; }
		}	// End of property PortHandle

		public AvbPortState PortState
		{
		    get { return portState; }
		    set { portState = value; }
		}	// End of property PortState



        /// <summary>
        /// 10 = 4-byte header + 2-byte handle + 4-byte state.
        /// </summary>
        public int WireByteSize {
            get {
				return 10;
            }
        }	// End of property WireByteSize


        public bool SizeIsConstant {
            get {
				return true;
            }
        }	// End of property SizeIsConstant


		public System.Type ValueType()
		{
			return typeof(AvbPortEvent);
		}	// End of ValueType()


        
		public object AsValue()
		{	
			return this;
		}	// End of AsValue()


        /// <summary>
        /// Unpacks from offset 0 with the whole array as the limit, discarding the advanced index.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int index = 0;
            return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }	



		/// <summary>
		/// Validates the size header, bounds reads to the struct's end, accepts a stop exactly on a
		/// field boundary, and on success advances __index by the declared size.
		/// </summary>
		public bool UnpackWireBytes(
			byte[] __wireBytes,
			ref int __index,
			int __indexLimit
		)
		{
			int initialIndex = __index;
			int packedStructSize = 0;

            bool result = true;

            if (initialIndex + 4 > __indexLimit) {
                result = false;
            }
            else {
				packedStructSize =	(int)(((uint)__wireBytes[initialIndex + 0] << 24) + 	// PACKED_STRUCTURE_SIZE
												((uint)__wireBytes[initialIndex + 1] << 16) +
												((uint)__wireBytes[initialIndex + 2] << 8) +
												((uint)__wireBytes[initialIndex + 3]));
                initialIndex += 4;
                // Rejects sizes not larger than the header or running past the limit. Values of
                // 2^31 and above go negative through the int cast.
                if ((packedStructSize <= 4) || ((__index + packedStructSize) > __indexLimit)) {
                	result = false;
                }
                else {
					__indexLimit = __index + packedStructSize;

						if (initialIndex + 2 > __indexLimit) {
							// Because the size exceeds 4, the shortest accepted struct is 6 bytes
							// holding only the handle. Sizes 5 and 7 to 9 leave a partial field
							// and give false.
							result = (initialIndex == __indexLimit);
						}
						else {
						    // High byte first: for example, 01 02 gives handle 258.
						    portHandle = (ushort)((__wireBytes[initialIndex + 0] << 8) +
												(__wireBytes[initialIndex + 1]));

							initialIndex += 2;

							if (initialIndex + 4 > __indexLimit) {
								result = (initialIndex == __indexLimit);
							}
							else {
							   	// The cast to AvbPortState does not check that the value names a
							   	// defined member, so unknown numbers are kept as they are.
							   	portState = (AvbPortState)((__wireBytes[initialIndex + 0] << 24) +
												(__wireBytes[initialIndex + 1] << 16) +
												(__wireBytes[initialIndex + 2] << 8) +
												(__wireBytes[initialIndex + 3]));

								initialIndex += 4;
							}
                        }
                }	// End of else block for verifying enough bytes for the next unpacked val
            }	// End of else block for verifying enough bytes for complete struct

            if (result) {
                // Advancing by the declared size skips any bytes the size allows beyond the state.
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

        public void PackWireBytes(
            byte[] __destination,
            ref int __index
        )
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }	// End of overloaded method PackWireBytes

		/// <summary>
		/// Writes the layout UnpackWireBytes reads. The destination needs 10 free bytes from
		/// __index.
		/// </summary>
		private void PackWireBytes(
			byte[] __destination,
			ref int __index,
			int __structSize
		)
		{

			__destination[__index++] = (byte)(__structSize >> 24);
			__destination[__index++] = (byte)(__structSize >> 16);
			__destination[__index++] = (byte)(__structSize >> 8);
			__destination[__index++] = (byte)__structSize;

			__destination[__index++] = (byte)(this.portHandle >> 8);
			__destination[__index++] = (byte)this.portHandle;


			// The state goes out as its int value, most significant byte first.
			__destination[__index++] = (byte)((int)this.portState >> 24);
			__destination[__index++] = (byte)((int)this.portState >> 16);
			__destination[__index++] = (byte)((int)this.portState >> 8);
			__destination[__index++] = (byte)(int)this.portState;

		}	// End of PackWireBytes

					
		/// <summary>
		/// The state is written through ToString, so the JSON holds the enum member name rather
		/// than its number.
		/// </summary>
		public System.Text.Json.Nodes.JsonNode ToJson()
		{
			var jvalue = new JsonObject() {
				{ "portHandle", portHandle },
				{ "portState", portState.ToString() }
			};
			return jvalue;
		}	// End of method ToJson()


		public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
		{
			portHandle = (ushort)jvalue["portHandle"];
    	    // Enum.Parse accepts a member name or a numeric string and throws on anything else. A
    	    // missing portState key leaves nothing to call ToString on and also throws.
    	    portState = (AvbPortState)System.Enum.Parse(typeof(AvbPortState), jvalue["portState"].ToString());
		}	// End of method FromJson(JsonObject jvalue)


		/// <summary>
		/// The cast throws InvalidCastException when given another marshaling class. Otherwise both
		/// fields must match.
		/// </summary>
		public bool ValueEquals (IBAWireStructMarshalingClass __otherObj)
		{
			if (__otherObj == null) 
			{
				return false;
			}
			var otherValType = (AvbPortEvent) __otherObj;

			if (portHandle != otherValType.portHandle)
            {
				return false;
			}
			if (portState != otherValType.portState)
            {
				return false;
			}
			return true;
		}	// End of method ValueEquals

	};  // End of class AvbPortEvent

}
