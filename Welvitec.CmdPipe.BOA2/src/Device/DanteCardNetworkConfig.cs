using System;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Welvitec.Utilities.JsonConv;
using Welvitec.Utilities.Logging;
using Welvitec.WireUtilities;


namespace Welvitec.CmdPipe.BOA2.Device
{
	/// <summary>
	/// Holds the card hostname and both interface configurations. The wire form is a 4-byte total
	/// length, the hostname string, then the primary and secondary nested records, each with its
	/// own length header.
	/// </summary>
	public sealed class DanteCardNetworkConfig : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		private string hostname;
		/// <summary>
		/// The interface configurations are readonly and created once, so unpacking and FromJson
		/// fill these same instances in place and references handed out by the accessors stay
		/// current.
		/// </summary>
		private readonly DanteInterfaceConfig primaryInterfaceConfig;
		private readonly DanteInterfaceConfig secondaryInterfaceConfig;

		/// <summary>
		/// Default Constructor
		/// </summary>
		public DanteCardNetworkConfig()
		{
			hostname           = string.Empty;
			primaryInterfaceConfig = new DanteInterfaceConfig();
			secondaryInterfaceConfig = new DanteInterfaceConfig();
		} // End Constructor

		// Public Accessors
        public string Hostname
        {
            get { return hostname; }
            set { hostname = value; }
        }
        public DanteInterfaceConfig PrimaryInterfaceConfig
        {
            get { return primaryInterfaceConfig;  }
        }
        public DanteInterfaceConfig SecondaryInterfaceConfig
        {
            get { return secondaryInterfaceConfig; }
        }

		public int WireByteSize
		{
			get
			{
				int intBytes  = 0;

				// Struct Bytes
				intBytes += sizeof(int); // __outerStructBytes
				// Nested records are counted by their own WireByteSize, which already includes
				// their length headers.
				intBytes += Encoding.UTF8.GetBytes(hostname).Length + 1 + sizeof(int); // hostname
				intBytes += primaryInterfaceConfig.WireByteSize; // primaryInterfaceConfig
				intBytes += secondaryInterfaceConfig.WireByteSize; // secondaryInterfaceConfig

				return intBytes;
			}
		}

		public bool SizeIsConstant  { get { return false; } }
		public Type ValueType() { return typeof(DanteCardNetworkConfig); }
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
				// A length of 4 or less would describe a record with no fields, so it is treated
				// as corrupt.
				good               = (__structBytes>sizeof(int)) && ((__index+__structBytes)<=__indexLimit);
			}

			if( good ) {
				__indexLimit       = __index+__structBytes;
				// Either a full 4-byte field follows or the record ends exactly here; ending here
				// leaves every field unchanged.
				good               = ((__workingIndex+sizeof(int))<=__indexLimit) || (__workingIndex==__indexLimit);
			}

			if( good && (__workingIndex<__indexLimit) ) {
				UInt32 strLength = ((UInt32)__wireBytes[__workingIndex] << 24) | ((UInt32)__wireBytes[__workingIndex+1] << 16) | ((UInt32)__wireBytes[__workingIndex+2] << 8) | __wireBytes[__workingIndex+3];
				__workingIndex   += sizeof(int);
				good              = (__workingIndex + strLength <= __indexLimit);
				if( good ) {
					if (strLength > 1) {
						hostname      = Encoding.UTF8.GetString(__wireBytes, __workingIndex, (int)strLength-1);
					} else {
						hostname      = string.Empty;
					}
					// Unlike the other readers, no room check follows the string, because each
					// nested record checks its own header against the shared limit.
					__workingIndex   += (int)strLength;
				}
			}

			if (good) {
				// A record that stops after the hostname is accepted, and both interface
				// configurations keep their previous values.
				if (__workingIndex == __indexLimit) { good = true; }  // The struct may end before this field.
				else if (!primaryInterfaceConfig.UnpackWireBytes(__wireBytes, ref __workingIndex, __indexLimit)) { good = false; } // Marshal 'DanteInterfaceConfig' instance 'primaryInterfaceConfig' from a byte array.
			} // End if

			if (good) {
				if (__workingIndex == __indexLimit) { good = true; }  // The struct may end before this field.
				else if (!secondaryInterfaceConfig.UnpackWireBytes(__wireBytes, ref __workingIndex, __indexLimit)) { good = false; } // Marshal 'DanteInterfaceConfig' instance 'secondaryInterfaceConfig' from a byte array.
			} // End if

			// Advancing by the declared length lets newer senders append fields that this reader
			// skips.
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
			PackWireBytes(wireBytes, ref index, structSize);

			return wireBytes;
		}

		/// <summary>
		/// A method to marshal a representation of a DanteCardNetworkConfig object instance into byte[] format.
		/// Marshaled bytes are placed into __destination at the current __index
		/// </summary>
		/// <param name="__destination">byte[]</param>
		/// <param name="__index">-ref- int</param>
		public void PackWireBytes(byte[] __destination, ref int __index)
		{
			// WireByteSize encodes every string and walks both nested records, so packing this way
			// does that work twice.
			PackWireBytes(__destination, ref __index, WireByteSize);
		}


		private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
		{
			__destination[__index++] = (byte)( __structSize >>24 );
			__destination[__index++] = (byte)( __structSize >>16 );
			__destination[__index++] = (byte)( __structSize >> 8 );
			__destination[__index++] = (byte)( __structSize      );
			byte[] strBytes = Encoding.UTF8.GetBytes(hostname);
			int str_encLen = strBytes.Length+1;
			__destination[__index++] = (byte)( str_encLen >> 24 );
			__destination[__index++] = (byte)( str_encLen >> 16 );
			__destination[__index++] = (byte)( str_encLen >>  8 );
			__destination[__index++] = (byte)( str_encLen       );
			strBytes.CopyTo(__destination, __index);
			__index                 += strBytes.Length;
			__destination[__index++] = (byte)0;
			// Nested records write their own headers, so the field order here must match the read
			// order in UnpackWireBytes.
			primaryInterfaceConfig.PackWireBytes(__destination, ref __index);
			secondaryInterfaceConfig.PackWireBytes(__destination, ref __index);
		} // End PackWireBytes

		/// <summary>
		/// function to convert this object to a json object
		/// </summary>
		/// <returns>JsonNode</returns>
		public JsonNode ToJson()
		{
			return new JsonObject()
			{
				{ nameof(hostname), hostname }, 
				{ nameof(primaryInterfaceConfig), primaryInterfaceConfig.ToJson() }, 
				{ nameof(secondaryInterfaceConfig), secondaryInterfaceConfig.ToJson() }
			}; // End jsonObject
		} // End ToJson
		

		public void FromJson(JsonNode jvalue)
		{
            // A missing hostname key leaves hostname null, and WireByteSize and packing then fail
            // when they encode it.
            hostname      = (string)jvalue[nameof(hostname)];
            primaryInterfaceConfig.FromJson(jvalue[nameof(primaryInterfaceConfig)]);
            secondaryInterfaceConfig.FromJson(jvalue[nameof(secondaryInterfaceConfig)]);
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
			DanteCardNetworkConfig otherObj = (DanteCardNetworkConfig)__otherObj;

			if( hostname != otherObj.hostname ) { return false; }
			if( !primaryInterfaceConfig.ValueEquals(otherObj.primaryInterfaceConfig) ) { return false; }
			if( !secondaryInterfaceConfig.ValueEquals(otherObj.secondaryInterfaceConfig) ) { return false; }

			return true;
		} // End ValueEquals
	} // End class definition
} // End Namespace Definition
