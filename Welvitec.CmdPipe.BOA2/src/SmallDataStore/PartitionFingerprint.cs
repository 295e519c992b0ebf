using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using System.Text;
using Welvitec.Common.BuiltIns;
using Welvitec.Common.CommandPipe;

namespace Welvitec.CmdPipe.BOA2.SmallDataStore
{
    /// <summary>
    /// Wire form is a 4-byte big-endian total size, then a signed 32-bit part ID, then the
    /// compilation id string. Pack and unpack must keep this same order.
    /// </summary>
    public sealed class PartitionFingerprint : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		public PartitionFingerprint() : base() 
		{
			partID = (int)0;
			compilationId = String.Empty;
		}

#region "Property Accessors"

        public int PartID 
        {
            get { return partID; }
            set { this.partID = value; }
		}

        public string CompilationId 
        {
            get { return compilationId; }
            set { this.compilationId = value; }
		}

#endregion

#region "IBAWireStructMarshalingClass interface implementation"

        public int WireByteSize
        {
            get
            {
                // The 8 fixed bytes are the size prefix plus the part ID. The string adds its
                // UTF-8 bytes plus a 4-byte length and a zero terminator. For example, an id of
                // "v1" gives 8 + 2 + 5 = 15.
                int itemSize = 8;	// Designated size of this CTSS structure.
				itemSize += Encoding.UTF8.GetBytes (compilationId).Length + (3 + 2);	// The StringObject item Wire form: { UINT32 <<length of the byte array + 1>>, UTF8 encoded bytes of text, 0x00 byte terminator }
                return itemSize;
            }
        }

        public bool SizeIsConstant
        {
			get { return false; }	// This struct has a variable size, no. (Think of all the Strings in it.)
        }

        public Type ValueType()
        {
            return typeof(PartitionFingerprint);
        }

        public object AsValue()
        {
            return (object)(this);
        }

        public bool UnpackWireBytes (byte[] __wireBytes)
        {
            int index = 0;
			return UnpackWireBytes (__wireBytes, ref index, __wireBytes.Length);
        }

        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int localIndex = __index;
			int structSize = 0;

			bool haveValidData = (localIndex + 4 <= __indexLimit);
			if (haveValidData)
			{
				// Get the entire struct's byte size. It is the first property in the incoming byte array.
				structSize = (__wireBytes [localIndex] << 24) | (__wireBytes [localIndex + 1] << 16) | (__wireBytes [localIndex + 2] << 8) | (__wireBytes [localIndex + 3]);
				localIndex += 4;
				// A size of 4 or less would hold no content. A size that runs past the limit means
				// the buffer is truncated.
				if (structSize <= 4 || (__index + structSize) > __indexLimit)
				{
					haveValidData = false;
				}
				else
				{
					// From here on, reads stop at the end of this struct, not at the end of the
					// caller's buffer.
					__indexLimit = __index + structSize; // Restrict the data unpacking limit to this item size. Notice this {__index} is the index value when this method began, that sets this adjusted limit.
			if (localIndex + 4 > __indexLimit)
			{
				// Ending exactly at a field boundary counts as valid. Any fields not yet read keep
				// their previous values.
				haveValidData = (localIndex == __indexLimit);
			}
			else
			{
				partID = (__wireBytes [localIndex] << 24) | (__wireBytes [localIndex + 1] << 16) | (__wireBytes [localIndex + 2] << 8) | (__wireBytes [localIndex + 3]);
				localIndex += 4;
				if (localIndex + 4 > __indexLimit)
				{
					haveValidData = (localIndex == __indexLimit);
				}
				else
				{
					UInt32 stringLengthx = (UInt32)__wireBytes [localIndex] << 24 | (UInt32)__wireBytes [localIndex + 1] << 16 | (UInt32)__wireBytes [localIndex + 2] << 8 | (UInt32)__wireBytes [localIndex + 3];
					localIndex += 4;
					// The string length counts the text plus its zero terminator, and it is
					// bounded by the struct's own limit.
					if (localIndex + (long)stringLengthx > __indexLimit)
					{
						haveValidData = false;
					}
					else
					{      // The rest are the bytes of this StringObjectClassx instance.
						if (stringLengthx > 1)
						{
							compilationId = Encoding.UTF8.GetString (__wireBytes, localIndex, (int)(stringLengthx - 1)); // Subtract 1 from the 'stringLengthx'  since the UTF8 wire encoding format of the CTSS StringObjectClassx class had this count one larger than the actual 'Length' of the String.
						}
						else
						{
							compilationId = String.Empty;
						}
						localIndex += (int)stringLengthx;
					}
				}
			}
				}
			}
			if (haveValidData)
			{
				// On success the index advances by the declared struct size, skipping any trailing
				// bytes this reader does not parse.
				__index = __index + structSize;
			}
            return (haveValidData);
        }

        public byte[] PackWireBytes()
        {
            int __wireBytesSize = this.WireByteSize;
            byte[] __wireBytes = new byte[__wireBytesSize];
            int __wireBytesIndex = 0;
            PackWireBytes(__wireBytes, ref __wireBytesIndex, __wireBytesSize);
            return __wireBytes;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, this.WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
			// This method does NOT handle a __destination of null. Caller beware.

			// Store size of this struct instance's content. 
			__destination[__index++] = (byte) (__structSize >> 24);
			__destination[__index++] = (byte) (__structSize >> 16);
			__destination[__index++] = (byte) (__structSize >>  8);
			__destination[__index++] = (byte)  __structSize;

			// Pack in the wire bytes form of this SInt32Class member instance.
			__destination[__index++] = (byte) (partID >> 24);
			__destination[__index++] = (byte) (partID >> 16);
			__destination[__index++] = (byte) (partID >>  8);
			__destination[__index++] = (byte)  partID;
			// Pack in the wire bytes form of this StringObjectClassx member instance.
            byte[] compilationId_Bytes = Encoding.UTF8.GetBytes (compilationId);
            // Written as one more than the UTF-8 byte count, to include the zero terminator
            // appended below.
            int compilationId_BytesSize = compilationId_Bytes.Length + 1;
			__destination[__index++] = (byte) (compilationId_BytesSize >> 24);
			__destination[__index++] = (byte) (compilationId_BytesSize >> 16);
			__destination[__index++] = (byte) (compilationId_BytesSize >>  8);
			__destination[__index++] = (byte)  compilationId_BytesSize;
			compilationId_Bytes.CopyTo (__destination, __index);
			__index += compilationId_Bytes.Length;
			__destination[__index++] = 0x00;	// Append the trailing, terminating NUL (null) byte. For printability.
        }

#endregion

#region "IBAJsonClass interface implementation"

        public JsonNode ToJson ()
        {
            JsonNode jvalue = new JsonObject()
            {
                { "partID", partID },
				{ "compilationId", compilationId }
			};

            return jvalue;
        }

        /// <summary>
        /// Both keys must be present. The int cast throws if the part ID is missing or not a
        /// number.
        /// </summary>
        public void FromJson (JsonNode jvalue)
        {
            partID = (int) jvalue ["partID"];
			compilationId = (string) jvalue ["compilationId"];
        }
#endregion
        /// <summary>
        /// Returns false for null. Any non-PartitionFingerprint argument throws on the cast.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            bool rBool = true;

            if(__otherObj == null) 
            {
                rBool = false;
            }
            else {
                PartitionFingerprint otherObj = (PartitionFingerprint)((object)__otherObj);
                
                // Equality test for 'partID'
                rBool = partID == otherObj.partID;
                if (rBool == false) return rBool;

                // Equality test for 'compilationId'
                rBool = compilationId == otherObj.compilationId;
                if (rBool == false) return rBool;
            }

            return rBool;
        }

        private int partID;
        private string compilationId;
    }
}
