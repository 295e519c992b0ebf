/*
 * Converts one network interface's settings (an auto-IP flag, four address strings and a disable
 * flag) between object fields, a length-prefixed big-endian byte format and a JSON object.
 * WireByteSize predicts the exact byte count that the private PackWireBytes writes, and that count
 * is also stored as the record's leading size header. UnpackWireBytes walks the same field order
 * back, bounding every read by that header. ToJson and FromJson use the field names as keys, and
 * ValueEquals compares every field one by one.
 */
using System;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Runtime.CompilerServices;
using Welvitec.Utilities.JsonConv;
using Welvitec.Utilities.Logging;
using Welvitec.WireUtilities;


namespace Welvitec.CmdPipe.BOA2.Device
{
	/// <summary>
	/// Marshaled on the wire as: a 4-byte total record size (counting itself), a 4-byte flag, four
	/// strings each written as a 4-byte length followed by bytes plus a trailing zero byte, and a
	/// final 4-byte flag.
	/// </summary>
	public sealed class DanteInterfaceConfig : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		/// <summary>
		/// Wire and JSON order both follow this declaration order, so reordering these fields means
		/// changing WireByteSize, both marshaling methods and ToJson together.
		/// </summary>
		private bool autoIPEnabled;
		private string ip;
		private string netmask;
		private string dnsServerIPAddress;
		private string gatewayIPAddress;
		private bool disableIPConfiguration;

		/// <summary>
		/// Default Constructor
		/// </summary>
		public DanteInterfaceConfig()
		{
			// Strings start empty rather than null because WireByteSize and PackWireBytes pass
			// each one to Encoding.UTF8.GetBytes, which does not accept null.
			autoIPEnabled      = false;
			ip                 = string.Empty;
			netmask            = string.Empty;
			dnsServerIPAddress = string.Empty;
			gatewayIPAddress   = string.Empty;
			disableIPConfiguration = false;
		} // End Constructor

		// Public Accessors
        public bool AutoIPEnabled
        {
            get { return autoIPEnabled; }
            set { autoIPEnabled = value; }
        }
        public string Ip
        {
            get { return ip; }
            set { ip = value; }
        }
        public string Netmask
        {
            get { return netmask; }
            set { netmask = value; }
        }
        public string DnsServerIPAddress
        {
            get { return dnsServerIPAddress; }
            set { dnsServerIPAddress = value; }
        }
        public string GatewayIPAddress
        {
            get { return gatewayIPAddress; }
            set { gatewayIPAddress = value; }
        }
        public bool DisableIPConfiguration
        {
            get { return disableIPConfiguration; }
            set { disableIPConfiguration = value; }
        }

		public int WireByteSize
		{
			get
			{
				int intBytes  = 0;

				// Struct Bytes
				intBytes += sizeof(int); // __outerStructBytes
				intBytes += sizeof(int); // autoIPEnabled
				intBytes += Encoding.UTF8.GetBytes(ip).Length + 1 + sizeof(int); // ip
				intBytes += Encoding.UTF8.GetBytes(netmask).Length + 1 + sizeof(int); // netmask
				intBytes += Encoding.UTF8.GetBytes(dnsServerIPAddress).Length + 1 + sizeof(int); // dnsServerIPAddress
				intBytes += Encoding.UTF8.GetBytes(gatewayIPAddress).Length + 1 + sizeof(int); // gatewayIPAddress
				intBytes += sizeof(int); // disableIPConfiguration

				return intBytes;
			}
		}

		public bool SizeIsConstant  { get { return false; } }
		public Type ValueType() { return typeof(DanteInterfaceConfig); }
		public object AsValue() { return this; }
		/// <summary>
		/// Treats the whole array as one record starting at offset 0.
		/// </summary>
		public bool UnpackWireBytes(byte[] __wireBytes)
		{
			int index = 0;
			return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
		}

		/// <summary>
		/// Returns false without moving __index when the header or any string length does not fit.
		/// Fields read before the failure keep their new values, so the object may be partly
		/// updated.
		/// </summary>
		public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
		{
			int __workingIndex = __index;
			int __structBytes  = 0;
			bool good          = ((__workingIndex+sizeof(int))<=__indexLimit);

			if( good ) {
				__structBytes      = (__wireBytes[__workingIndex] << 24) | (__wireBytes[__workingIndex+1] << 16) | (__wireBytes[__workingIndex+2] << 8) | __wireBytes[__workingIndex+3];
				__workingIndex    += sizeof(int);
				// A size of 4 or less, or a negative one from a high first byte, would describe a
				// record with no fields, so it is rejected.
				good               = (__structBytes>sizeof(int)) && ((__index+__structBytes)<=__indexLimit);
			}

			if( good ) {
				// From here on reads are bounded by this record's own end rather than the caller's
				// limit, so nested records cannot read into their neighbours.
				__indexLimit       = __index+__structBytes;
				good               = ((__workingIndex+sizeof(int))<=__indexLimit) || (__workingIndex==__indexLimit);
			}

			// Each field is read only while bytes remain. A shorter record that ends early is
			// accepted, and the fields it omits keep their current values. For a flag, any nonzero
			// byte among the four reads as true.
			if( good && (__workingIndex<__indexLimit) ) {
				// read boolean
				autoIPEnabled    = ((__wireBytes[__workingIndex] != 0) || (__wireBytes[__workingIndex+1] != 0) || (__wireBytes[__workingIndex+2] != 0) || (__wireBytes[__workingIndex+3] != 0));
				__workingIndex   += sizeof(int);
				good              = ((__workingIndex+sizeof(int))<=__indexLimit) || (__workingIndex==__indexLimit);
			}
			if( good && (__workingIndex<__indexLimit) ) {
				UInt32 strLength = ((UInt32)__wireBytes[__workingIndex] << 24) | ((UInt32)__wireBytes[__workingIndex+1] << 16) | ((UInt32)__wireBytes[__workingIndex+2] << 8) | __wireBytes[__workingIndex+3];
				__workingIndex   += sizeof(int);
				// Adding a uint to an int yields a long, so a huge length cannot wrap around and
				// pass this bounds check.
				good              = (__workingIndex + strLength <= __indexLimit);
				if( good ) {
					// The stored length counts the trailing zero byte, so a length of 5 decodes 4
					// bytes. Lengths 0 and 1 both yield an empty string.
					if (strLength > 1) {
						ip            = Encoding.UTF8.GetString(__wireBytes, __workingIndex, (int)strLength-1);
					} else {
						ip            = string.Empty;
					}
					__workingIndex   += (int)strLength;
					// After each field, either a full 4-byte length or flag must fit, or the
					// record must end exactly here; a stray 1 to 3 bytes makes the record fail.
					good              = ((__workingIndex+sizeof(int))<=__indexLimit) || (__workingIndex==__indexLimit);
				}
			}
			if( good && (__workingIndex<__indexLimit) ) {
				UInt32 strLength = ((UInt32)__wireBytes[__workingIndex] << 24) | ((UInt32)__wireBytes[__workingIndex+1] << 16) | ((UInt32)__wireBytes[__workingIndex+2] << 8) | __wireBytes[__workingIndex+3];
				__workingIndex   += sizeof(int);
				good              = (__workingIndex + strLength <= __indexLimit);
				if( good ) {
					if (strLength > 1) {
						netmask       = Encoding.UTF8.GetString(__wireBytes, __workingIndex, (int)strLength-1);
					} else {
						netmask       = string.Empty;
					}
					__workingIndex   += (int)strLength;
					good              = ((__workingIndex+sizeof(int))<=__indexLimit) || (__workingIndex==__indexLimit);
				}
			}
			if( good && (__workingIndex<__indexLimit) ) {
				UInt32 strLength = ((UInt32)__wireBytes[__workingIndex] << 24) | ((UInt32)__wireBytes[__workingIndex+1] << 16) | ((UInt32)__wireBytes[__workingIndex+2] << 8) | __wireBytes[__workingIndex+3];
				__workingIndex   += sizeof(int);
				good              = (__workingIndex + strLength <= __indexLimit);
				if( good ) {
					if (strLength > 1) {
						dnsServerIPAddress = Encoding.UTF8.GetString(__wireBytes, __workingIndex, (int)strLength-1);
					} else {
						dnsServerIPAddress = string.Empty;
					}
					__workingIndex   += (int)strLength;
					good              = ((__workingIndex+sizeof(int))<=__indexLimit) || (__workingIndex==__indexLimit);
				}
			}
			if( good && (__workingIndex<__indexLimit) ) {
				UInt32 strLength = ((UInt32)__wireBytes[__workingIndex] << 24) | ((UInt32)__wireBytes[__workingIndex+1] << 16) | ((UInt32)__wireBytes[__workingIndex+2] << 8) | __wireBytes[__workingIndex+3];
				__workingIndex   += sizeof(int);
				good              = (__workingIndex + strLength <= __indexLimit);
				if( good ) {
					if (strLength > 1) {
						gatewayIPAddress = Encoding.UTF8.GetString(__wireBytes, __workingIndex, (int)strLength-1);
					} else {
						gatewayIPAddress = string.Empty;
					}
					__workingIndex   += (int)strLength;
					good              = ((__workingIndex+sizeof(int))<=__indexLimit) || (__workingIndex==__indexLimit);
				}
			}

			// No check follows the last flag, so any bytes left before the record end are ignored.
			if( good && (__workingIndex<__indexLimit) ) {
				// read boolean
				disableIPConfiguration = ((__wireBytes[__workingIndex] != 0) || (__wireBytes[__workingIndex+1] != 0) || (__wireBytes[__workingIndex+2] != 0) || (__wireBytes[__workingIndex+3] != 0));
				__workingIndex   += sizeof(int);
			}

			// Advancing by the header size rather than by __workingIndex skips trailing bytes this
			// class does not read, so the next record starts at the right place.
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
			// The buffer is sized exactly, and that same size is written into the header.
			int structSize = WireByteSize;
			byte[] wireBytes = new byte[structSize];
			int index = 0;
			PackWireBytes(wireBytes, ref index, structSize);

			return wireBytes;
		}

		/// <summary>
		/// A method to marshal a representation of a DanteInterfaceConfig object instance into byte[] format.
		/// Marshaled bytes are placed into __destination at the current __index
		/// </summary>
		/// <param name="__destination">byte[]</param>
		/// <param name="__index">-ref- int</param>
		public void PackWireBytes(byte[] __destination, ref int __index)
		{
			// The caller must supply at least WireByteSize bytes from __index, since writes go
			// through the array indexer without any length check.
			PackWireBytes(__destination, ref __index, WireByteSize);
		}


		/// <summary>
		/// Advances __index by exactly the bytes written. This total must equal __structSize, or
		/// the header will disagree with the data and the reader will misplace what follows.
		/// </summary>
		private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
		{
			__destination[__index++] = (byte)( __structSize >>24 );
			__destination[__index++] = (byte)( __structSize >>16 );
			__destination[__index++] = (byte)( __structSize >> 8 );
			__destination[__index++] = (byte)( __structSize      );
			// A flag occupies four bytes with its value 0 or 1 in the last one, matching the
			// four-byte slot that UnpackWireBytes reads.
			__destination[__index++] = (byte)0;
			__destination[__index++] = (byte)0;
			__destination[__index++] = (byte)0;
			__destination[__index++] = (byte)(autoIPEnabled == false ? 0 : 1);
			byte[] strBytes = Encoding.UTF8.GetBytes(ip);
			// The written length includes the zero terminator, so "abc" is sent as length 4
			// followed by 4 bytes.
			int str_encLen = strBytes.Length+1;
			__destination[__index++] = (byte)( str_encLen >> 24 );
			__destination[__index++] = (byte)( str_encLen >> 16 );
			__destination[__index++] = (byte)( str_encLen >>  8 );
			__destination[__index++] = (byte)( str_encLen       );
			strBytes.CopyTo(__destination, __index);
			__index                 += strBytes.Length;
			// This terminator is counted in the length but dropped again by UnpackWireBytes.
			__destination[__index++] = (byte)0;
			strBytes = Encoding.UTF8.GetBytes(netmask);
			str_encLen = strBytes.Length+1;
			__destination[__index++] = (byte)( str_encLen >> 24 );
			__destination[__index++] = (byte)( str_encLen >> 16 );
			__destination[__index++] = (byte)( str_encLen >>  8 );
			__destination[__index++] = (byte)( str_encLen       );
			strBytes.CopyTo(__destination, __index);
			__index                 += strBytes.Length;
			__destination[__index++] = (byte)0;
			strBytes = Encoding.UTF8.GetBytes(dnsServerIPAddress);
			str_encLen = strBytes.Length+1;
			__destination[__index++] = (byte)( str_encLen >> 24 );
			__destination[__index++] = (byte)( str_encLen >> 16 );
			__destination[__index++] = (byte)( str_encLen >>  8 );
			__destination[__index++] = (byte)( str_encLen       );
			strBytes.CopyTo(__destination, __index);
			__index                 += strBytes.Length;
			__destination[__index++] = (byte)0;
			strBytes = Encoding.UTF8.GetBytes(gatewayIPAddress);
			str_encLen = strBytes.Length+1;
			__destination[__index++] = (byte)( str_encLen >> 24 );
			__destination[__index++] = (byte)( str_encLen >> 16 );
			__destination[__index++] = (byte)( str_encLen >>  8 );
			__destination[__index++] = (byte)( str_encLen       );
			strBytes.CopyTo(__destination, __index);
			__index                 += strBytes.Length;
			__destination[__index++] = (byte)0;
			__destination[__index++] = (byte)0;
			__destination[__index++] = (byte)0;
			__destination[__index++] = (byte)0;
			__destination[__index++] = (byte)(disableIPConfiguration == false ? 0 : 1);
		} // End PackWireBytes

		/// <summary>
		/// function to convert this object to a json object
		/// </summary>
		/// <returns>JsonNode</returns>
		public JsonNode ToJson()
		{
			// Keys come from nameof on the private fields, so renaming a field changes the JSON
			// keys that FromJson reads as well.
			return new JsonObject()
			{
				{ nameof(autoIPEnabled), autoIPEnabled }, 
				{ nameof(ip), ip }, 
				{ nameof(netmask), netmask }, 
				{ nameof(dnsServerIPAddress), dnsServerIPAddress }, 
				{ nameof(gatewayIPAddress), gatewayIPAddress }, 
				{ nameof(disableIPConfiguration), disableIPConfiguration }
			}; // End jsonObject
		} // End ToJson
		

		/// <summary>
		/// Overwrites every field from the keys written by ToJson. The flags use JsonNode's
		/// explicit bool conversion, so their values must be JSON booleans.
		/// </summary>
		public void FromJson(JsonNode jvalue)
		{
            autoIPEnabled = (bool)jvalue[nameof(autoIPEnabled)];
            ip            = (string)jvalue[nameof(ip)];
            netmask       = (string)jvalue[nameof(netmask)];
            dnsServerIPAddress = (string)jvalue[nameof(dnsServerIPAddress)];
            gatewayIPAddress = (string)jvalue[nameof(gatewayIPAddress)];
            disableIPConfiguration = (bool)jvalue[nameof(disableIPConfiguration)];
		} // End FromJson

		/// <summary>
		/// function to compare object Equality based on object value
		/// </summary>
		/// <param name="__otherObj">IBAWireStructMarshalingClass</param>
		/// <returns>bool</returns>
		public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
		{
			// Casts without a type check, so an argument of another IBAWireStructMarshalingClass
			// type throws InvalidCastException instead of returning false. Strings are compared
			// ordinally and case-sensitively.
			if (__otherObj == null) { return false; }
			DanteInterfaceConfig otherObj = (DanteInterfaceConfig)__otherObj;

			if( autoIPEnabled != otherObj.autoIPEnabled ) { return false; }
			if( ip != otherObj.ip ) { return false; }
			if( netmask != otherObj.netmask ) { return false; }
			if( dnsServerIPAddress != otherObj.dnsServerIPAddress ) { return false; }
			if( gatewayIPAddress != otherObj.gatewayIPAddress ) { return false; }
			if( disableIPConfiguration != otherObj.disableIPConfiguration ) { return false; }

			return true;
		} // End ValueEquals
	} // End class definition
} // End Namespace Definition
