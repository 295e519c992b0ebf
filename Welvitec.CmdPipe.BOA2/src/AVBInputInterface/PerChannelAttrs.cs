/*
 * Holds five per-channel values (level, mute, invert, minLevel and maxLevel) and converts them
 * between an object, a fixed 24-byte wire form and a JSON object. The wire form starts with a
 * 4-byte big-endian size that counts itself, followed by five 4-byte big-endian fields in
 * declaration order, with each bool stored as 0 or 1. UnpackWireBytes and the private
 * PackWireBytes mirror each other field by field, so a change to one field's width or order must
 * be made in both and in WireByteSize.
 */
using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.AVBInputInterface {

    public sealed class PerChannelAttrs
	: IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {

		private float level;
		private bool mute;
		private bool invert;
		private float minLevel;
		private float maxLevel;

    	/// <summary>
    	/// A field left unread by a short unpacked struct keeps whatever it held, which on a fresh
    	/// object is these zero and false values.
    	/// </summary>
    	public PerChannelAttrs ()
	    {
			level = 0f;
			mute = false;
			invert = false;
			minLevel = 0f;
			maxLevel = 0f;

	    }	// End of constructor


		public float Level
		{
		    get { return level; }
		    set { level = value; }
		}	// End of property Level

		public bool Mute
		{
		    get { return mute; }
		    set { mute = value; }
		}	// End of property Mute

		public bool Invert
		{
		    get { return invert; }
		    set { invert = value; }
		}	// End of property Invert

		public float MinLevel
		{
		    get { return minLevel; }
		    set { minLevel = value; }
		}	// End of property MinLevel

		public float MaxLevel
		{
		    get { return maxLevel; }
		    set { maxLevel = value; }
		}	// End of property MaxLevel



        /// <summary>
        /// 24 bytes: the 4-byte size header plus five 4-byte fields. PackWireBytes writes this
        /// number as the header.
        /// </summary>
        public int WireByteSize {
            get {
				return 24;
            }
        }	// End of property WireByteSize


        public bool SizeIsConstant {
            get {
				return true;
            }
        }	// End of property SizeIsConstant


		public System.Type ValueType()
		{
			return typeof(PerChannelAttrs);
		}	// End of ValueType()


        
		public object AsValue()
		{	
			return this;
		}	// End of AsValue()


        /// <summary>
        /// Treats the whole array as one struct starting at offset 0. The advanced index is
        /// dropped, so callers only learn success or failure.
        /// </summary>
        public bool UnpackWireBytes(
            byte[] __wireBytes
        )
        {
			var initIndex = 0;
			return UnpackWireBytes(__wireBytes, ref initIndex, __wireBytes.Length);
        }	


		/// <summary>
		/// Reads one struct at __index without reading past __indexLimit, and on success advances
		/// __index by the declared struct size. On failure __index is left unchanged, though fields
		/// read before the failure keep their new values.
		/// </summary>
		public bool UnpackWireBytes(
			byte[] __wireBytes,
			ref int __index,
			int __indexLimit
		)
		{
			var initialIndex = __index;
			var packedStructSize = 0;

            var result = true;

            if (initialIndex + 4 > __indexLimit) {
                result = false;
            }
            else {
				// Big-endian size header: for example, bytes 00 00 00 18 give 24, the size
				// PackWireBytes writes.
				packedStructSize =	(int)(((uint)__wireBytes[initialIndex + 0] << 24) + 	// PACKED_STRUCTURE_SIZE
												((uint)__wireBytes[initialIndex + 1] << 16) +
												((uint)__wireBytes[initialIndex + 2] << 8) +
												((uint)__wireBytes[initialIndex + 3]));
                initialIndex += 4;
                // The size must cover more than the header itself and must fit before
                // __indexLimit. A header of 2^31 or more turns negative through the int cast and
                // is rejected by the first test.
                if ((packedStructSize <= 4) || ((__index + packedStructSize) > __indexLimit)) {
                	result = false;
                }
                else {
					// Narrows the limit to this struct's end so the field reads below cannot run
					// into whatever follows it in the buffer.
					__indexLimit = __index + packedStructSize;

						if (initialIndex + 4 > __indexLimit) {
							// Running out exactly on a field boundary counts as success and leaves
							// the remaining fields as they were; for example, a size of 8 sets
							// only level. Because the size exceeds 4, sizes 5 to 7 leave a partial
							// field and give false.
							result = (initialIndex == __indexLimit);
						}
						else {
							var localBytes = new byte[4];
							// The wire float is big-endian, and BitConverter reads bytes in
							// machine order, so reversing them gives the right value on a
							// little-endian host.
							localBytes[0] = __wireBytes[initialIndex + 3];
							localBytes[1] = __wireBytes[initialIndex + 2];
							localBytes[2] = __wireBytes[initialIndex + 1];
							localBytes[3] = __wireBytes[initialIndex + 0];
							level = BitConverter.ToSingle(localBytes, 0);

							initialIndex += 4;

								if (initialIndex + 4 > __indexLimit) {
									result = (initialIndex == __indexLimit);
								}
								else {
							
									// Any nonzero byte among the four makes the bool true, so a
									// value packed as 0 0 0 1 reads as true. The sum of four bytes
									// cannot exceed 1020.
									mute = (((uint)__wireBytes[initialIndex + 0] +
													(uint)__wireBytes[initialIndex + 1] +
													(uint)__wireBytes[initialIndex + 2] +
													(uint)__wireBytes[initialIndex + 3]) != 0);

									initialIndex += 4;

									if (initialIndex + 4 > __indexLimit) {
										result = (initialIndex == __indexLimit);
									}
									else {
									
										invert = (((uint)__wireBytes[initialIndex + 0] +
														(uint)__wireBytes[initialIndex + 1] +
														(uint)__wireBytes[initialIndex + 2] +
														(uint)__wireBytes[initialIndex + 3]) != 0);

										initialIndex += 4;

										if (initialIndex + 4 > __indexLimit) {
											result = (initialIndex == __indexLimit);
										}
										else {
											var localBytes4 = new byte[4];
											localBytes4[0] = __wireBytes[initialIndex + 3];
											localBytes4[1] = __wireBytes[initialIndex + 2];
											localBytes4[2] = __wireBytes[initialIndex + 1];
											localBytes4[3] = __wireBytes[initialIndex + 0];
											minLevel = BitConverter.ToSingle(localBytes4, 0);

											initialIndex += 4;

												if (initialIndex + 4 > __indexLimit) {
													result = (initialIndex == __indexLimit);
												}
												else {
													var localBytes5 = new byte[4];
													localBytes5[0] = __wireBytes[initialIndex + 3];
													localBytes5[1] = __wireBytes[initialIndex + 2];
													localBytes5[2] = __wireBytes[initialIndex + 1];
													localBytes5[3] = __wireBytes[initialIndex + 0];
													maxLevel = BitConverter.ToSingle(localBytes5, 0);
													initialIndex += 4;
												}
                                        }
								    }
								}	// End of else block for verifying enough bytes for the next unpacked val
						}	// End of else block for verifying enough bytes for the next unpacked val
                }	// End of else block for verifying enough bytes for the next unpacked val
            }	// End of else block for verifying enough bytes for complete struct
            if (result)
            {
                // Advances by the declared size, not by the bytes read, so a larger size such as
                // 32 skips eight trailing bytes after maxLevel.
                __index += packedStructSize;
            }
            return result;
		}	// End of UnpackWireBytes()

		
		public byte[] PackWireBytes()
        {
            var structSize = WireByteSize;
            var bytes = new byte[structSize];
			var index = 0;
			this.PackWireBytes(bytes, ref index, structSize);
			return bytes;
        }	// End of method PackWireBytes

        /// <summary>
        /// The caller's buffer needs 24 free bytes from __index, and __index ends 24 further on.
        /// </summary>
        public void PackWireBytes(
            byte[] __destination,
            ref int __index
        )
        {
            this.PackWireBytes(__destination, ref __index, this.WireByteSize);
        }	// End of overloaded method PackWireBytes

		private void PackWireBytes(
			byte[] __destination,
			ref int __index,
			int __structSize
		)
		{
			byte[] tempBytes;

			__destination[__index++] = (byte)(__structSize >> 24);
			__destination[__index++] = (byte)(__structSize >> 16);
			__destination[__index++] = (byte)(__structSize >> 8);
			__destination[__index++] = (byte)__structSize;

			// Reverses BitConverter's machine-order bytes to write the float big-endian, the
			// inverse of the reversal in UnpackWireBytes.
			tempBytes = BitConverter.GetBytes(this.level);
			__destination[__index++] = tempBytes[3];
			__destination[__index++] = tempBytes[2];
			__destination[__index++] = tempBytes[1];
			__destination[__index++] = tempBytes[0];

			// Each bool takes four bytes, three zeros then 0 or 1, so it lines up with the 4-byte
			// fields around it.
			__destination[__index++] = 0;
			__destination[__index++] = 0;
			__destination[__index++] = 0;
			__destination[__index++] = (byte)(this.mute ? 1 : 0);

			__destination[__index++] = 0;
			__destination[__index++] = 0;
			__destination[__index++] = 0;
			__destination[__index++] = (byte)(this.invert ? 1 : 0);

			tempBytes = BitConverter.GetBytes(this.minLevel);
			__destination[__index++] = tempBytes[3];
			__destination[__index++] = tempBytes[2];
			__destination[__index++] = tempBytes[1];
			__destination[__index++] = tempBytes[0];

			tempBytes = BitConverter.GetBytes(this.maxLevel);
			__destination[__index++] = tempBytes[3];
			__destination[__index++] = tempBytes[2];
			__destination[__index++] = tempBytes[1];
			__destination[__index++] = tempBytes[0];
		}	// End of PackWireBytes

					
		public System.Text.Json.Nodes.JsonNode ToJson()
		{
			var jvalue = new JsonObject() {
				{ "level", level },
				{ "mute", mute },
				{ "invert", invert },
				{ "minLevel", minLevel },
				{ "maxLevel", maxLevel }
			};
			return jvalue;
		}	// End of method ToJson()


		/// <summary>
		/// Expects every key that ToJson writes, each holding a value of the matching kind. The
		/// explicit JsonNode casts do the conversion.
		/// </summary>
		public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
		{
			level = (float)jvalue["level"];
    	    mute = (bool)jvalue["mute"];
    	    invert = (bool)jvalue["invert"];
    	    minLevel = (float)jvalue["minLevel"];
    	    maxLevel = (float)jvalue["maxLevel"];
		}	// End of method FromJson(JsonObject jvalue)


		/// <summary>
		/// The cast throws InvalidCastException if another marshaling class is passed. Otherwise
		/// all five fields must match exactly, with the floats compared by !=.
		/// </summary>
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if (__otherObj == null) 
			{
				return false;
			}
			var otherValType = (PerChannelAttrs)__otherObj;

			if (level != otherValType.level)
            {
				return false;
			}
			if (mute != otherValType.mute)
			{
            	return false;
			}
			if (invert != otherValType.invert)
			{
            	return false;
			}
			if (minLevel != otherValType.minLevel)
            {
				return false;
			}
			if (maxLevel != otherValType.maxLevel)
            {
				return false;
			}
			return true;
		}	// End of method ValueEquals

	};  // End of class PerChannelAttrs

}
