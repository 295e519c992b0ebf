using System;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Runtime.CompilerServices;
using Welvitec.Utilities.JsonConv;
using Welvitec.Utilities.Logging;
using Welvitec.WireUtilities;
using Welvitec.CmdPipe.BOA2.SharedTypes;


namespace Welvitec.CmdPipe.BOA2.Device
{
	/// <summary>
	/// Holds one interface's hardware address and link state. The wire form is a 4-byte total
	/// length, the address as a length-prefixed string, then the link state as a 4-byte big-endian
	/// value.
	/// </summary>
	public sealed class DanteCardInterfaceStatus : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		private string macAddress;
		private LinkState linkStatus;

		/// <summary>
		/// Default Constructor
		/// </summary>
		public DanteCardInterfaceStatus()
		{
			macAddress = string.Empty;
			linkStatus = LinkState.LINK_NONE;
		} // End Constructor

		// Public Accessors
        public string MacAddress
        {
            get { return macAddress; }
            set { macAddress = value; }
        }
        public LinkState LinkStatus
        {
            get { return linkStatus;  }
            set { linkStatus = value; }
        }

		public int WireByteSize
		{
			get
			{
				int intBytes  = 0;

				// Struct Bytes
				intBytes += sizeof(int); // __outerStructBytes
				// The string costs its UTF-8 byte count, one terminating zero byte and a 4-byte
				// length prefix, so "AB" takes 2 + 1 + 4 = 7 bytes.
				intBytes += Encoding.UTF8.GetBytes(macAddress).Length + 1 + sizeof(int); // macAddress
				intBytes += sizeof(int); // linkStatus

				return intBytes;
			}
		}

		public bool SizeIsConstant  { get { return false; } }
		public Type ValueType() { return typeof(DanteCardInterfaceStatus); }
		public object AsValue() { return this; }
		public bool UnpackWireBytes(byte[] __wireBytes)
		{
			int index = 0;
			return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
		}

		public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			int __workingIndex = __index;
			int __structBytes  = 0;
			bool good          = ((__workingIndex+sizeof(int))<=__indexLimit);

			if( good ) {
				__structBytes      = (__wireBytes[__workingIndex] << 24) | (__wireBytes[__workingIndex+1] << 16) | (__wireBytes[__workingIndex+2] << 8) | __wireBytes[__workingIndex+3];
				__workingIndex    += sizeof(int);
				// The declared length must exceed the 4-byte prefix itself and must fit before the
				// caller's limit, so a zero or truncated length is rejected before any field is
				// read.
				good               = (__structBytes>sizeof(int)) && ((__index+__structBytes)<=__indexLimit);
			}

			if( good ) {
				// From here on every field check is against this record's own end, so a nested
				// reader cannot run past it into a sibling record.
				__indexLimit       = __index+__structBytes;
				// Either a full 4-byte field follows or the record ends exactly here; a record
				// that ends early leaves the remaining fields at their current values.
				good               = ((__workingIndex+sizeof(int))<=__indexLimit) || (__workingIndex==__indexLimit);
			}

			if( good && (__workingIndex<__indexLimit) ) {
				UInt32 strLength = ((UInt32)__wireBytes[__workingIndex] << 24) | ((UInt32)__wireBytes[__workingIndex+1] << 16) | ((UInt32)__wireBytes[__workingIndex+2] << 8) | __wireBytes[__workingIndex+3];
				__workingIndex   += sizeof(int);
				// The prefix counts the terminating zero, so a value of 1 or 0 means an empty
				// string and the zero byte itself is never decoded.
				good              = (__workingIndex + strLength <= __indexLimit);
				if( good ) {
					if (strLength > 1) {
						macAddress    = Encoding.UTF8.GetString(__wireBytes, __workingIndex, (int)strLength-1);
					} else {
						macAddress    = string.Empty;
					}
					__workingIndex   += (int)strLength;
					good              = ((__workingIndex+sizeof(int))<=__indexLimit) || (__workingIndex==__indexLimit);
				}
			}

			if( good && (__workingIndex<__indexLimit) ) {
				// The enum value is taken as read, so a number with no named LinkState member
				// still unpacks without error.
				linkStatus    = (LinkState)((__wireBytes[__workingIndex] << 24) | (__wireBytes[__workingIndex+1] << 16) | (__wireBytes[__workingIndex+2] << 8) | __wireBytes[__workingIndex+3]);
				__workingIndex   += sizeof(int);
			} // End if

			// The caller's index advances by the declared length, not by what was read, so
			// trailing bytes from a longer record are skipped.
			if( good ) {  __index = __index+__structBytes;  }
			return good;
		}


		/// <summary>
		/// A method to produce a byte[] that is a structure-specific representation of the
		/// data contained by this object.  The size of this byte[] can be determined through
		/// WireByteSize.
		/// </summary>
		/// <returns>byte[]</returns>
		public byte[] PackWireBytes()
		{
			int structSize = WireByteSize;
			byte[] wireBytes = new byte[structSize];
			int index = 0;
			// The size is computed once and passed down, so the header written always matches the
			// buffer allocated.
			PackWireBytes(wireBytes, ref index, structSize);

			return wireBytes;
		}

		/// <summary>
		/// A method to marshal a representation of a DanteCardInterfaceStatus object instance into byte[] format.
		/// Marshaled bytes are placed into __destination at the current __index
		/// </summary>
		/// <param name="__destination">byte[]</param>
		/// <param name="__index">-ref- int</param>
		public void PackWireBytes(byte[] __destination, ref int __index)
		{
			// The caller must supply a destination with at least WireByteSize bytes free from the
			// index, since no bounds are checked while writing.
			PackWireBytes(__destination, ref __index, WireByteSize);
		}


		private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
		{
			__destination[__index++] = (byte)( __structSize >>24 );
			__destination[__index++] = (byte)( __structSize >>16 );
			__destination[__index++] = (byte)( __structSize >> 8 );
			__destination[__index++] = (byte)( __structSize      );
			byte[] strBytes = Encoding.UTF8.GetBytes(macAddress);
			int str_encLen = strBytes.Length+1;
			__destination[__index++] = (byte)( str_encLen >> 24 );
			__destination[__index++] = (byte)( str_encLen >> 16 );
			__destination[__index++] = (byte)( str_encLen >>  8 );
			__destination[__index++] = (byte)( str_encLen       );
			strBytes.CopyTo(__destination, __index);
			__index                 += strBytes.Length;
			__destination[__index++] = (byte)0;
			// Unsigned shifts write the raw bit pattern, so a negative enum value round-trips
			// through the signed read in UnpackWireBytes.
			__destination[__index++] = (byte)((int)linkStatus>>> 24      );
			__destination[__index++] = (byte)((int)linkStatus>>> 16      );
			__destination[__index++] = (byte)((int)linkStatus>>>  8      );
			__destination[__index++] = (byte)((int)linkStatus            );
		} // End PackWireBytes

		/// <summary>
		/// function to convert this object to a json object
		/// </summary>
		/// <returns>JsonNode</returns>
		public JsonNode ToJson()
		{
			return new JsonObject()
			{
				{ nameof(macAddress), macAddress }, 
				{ nameof(linkStatus), linkStatus.ToString() }
			}; // End jsonObject
		} // End ToJson
		

		public void FromJson(JsonNode jvalue)
		{
            macAddress    = (string)jvalue[nameof(macAddress)];
            // The link state is stored by name, so JSON holding an unknown name or a missing key
            // throws here rather than returning false.
            linkStatus    = (LinkState)Enum.Parse(typeof(LinkState), jvalue[nameof(linkStatus)].ToString());
		} // End FromJson

		/// <summary>
		/// function to compare object Equality based on object value
		/// </summary>
		/// <param name="__otherObj">IBAWireStructMarshalingClass</param>
		/// <returns>bool</returns>
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			if (__otherObj == null) { return false; }
			// A non-null object of another type throws InvalidCastException here instead of
			// comparing unequal.
			DanteCardInterfaceStatus otherObj = (DanteCardInterfaceStatus)__otherObj;

			if( macAddress != otherObj.macAddress ) { return false; }
			if( linkStatus != otherObj.linkStatus ) { return false; }

			return true;
		} // End ValueEquals
	} // End class definition
} // End Namespace Definition
