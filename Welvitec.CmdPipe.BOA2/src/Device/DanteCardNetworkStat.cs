using System;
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
	/// Aggregates the current network configuration and the status of both interfaces. The wire
	/// form is a 4-byte total length followed by three nested records, each carrying its own length
	/// header.
	/// </summary>
	public sealed class DanteCardNetworkStat : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		/// <summary>
		/// All three parts are readonly and created once, so unpacking and FromJson overwrite them
		/// in place.
		/// </summary>
		private readonly DanteCardNetworkConfig currentSettings;
		private readonly DanteCardInterfaceStatus primaryStatus;
		private readonly DanteCardInterfaceStatus secondaryStatus;

		/// <summary>
		/// Default Constructor
		/// </summary>
		public DanteCardNetworkStat()
		{
			currentSettings    = new DanteCardNetworkConfig();
			primaryStatus      = new DanteCardInterfaceStatus();
			secondaryStatus    = new DanteCardInterfaceStatus();
		} // End Constructor

		// Public Accessors
        public DanteCardNetworkConfig CurrentSettings
        {
            get { return currentSettings; }
        }
        public DanteCardInterfaceStatus PrimaryStatus
        {
            get { return primaryStatus; }
        }
        public DanteCardInterfaceStatus SecondaryStatus
        {
            get { return secondaryStatus; }
        }

		public int WireByteSize
		{
			get
			{
				int intBytes  = 0;

				// Struct Bytes
				intBytes += sizeof(int); // __outerStructBytes
				// Each part's size includes its own 4-byte header, so this header plus three
				// nested headers is at least 16 bytes.
				intBytes += currentSettings.WireByteSize; // currentSettings
				intBytes += primaryStatus.WireByteSize; // primaryStatus
				intBytes += secondaryStatus.WireByteSize; // secondaryStatus

				return intBytes;
			}
		}

		public bool SizeIsConstant  { get { return false; } }
		public Type ValueType() { return typeof(DanteCardNetworkStat); }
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
				// The outer length must cover more than its own 4 bytes and must fit within the
				// caller's limit before any nested record is read.
				good               = (__structBytes>sizeof(int)) && ((__index+__structBytes)<=__indexLimit);
			}

			if( good ) {
				// There is no room check for a following field here, because each nested reader
				// validates its own 4-byte header against this limit.
				__indexLimit       = __index+__structBytes;
			}

			if (good) {
				// Each part is optional from the end, so a shorter record fills only its leading
				// parts and leaves the rest as they were.
				if (__workingIndex == __indexLimit) { good = true; }  // The struct may end before this field.
				else if (!currentSettings.UnpackWireBytes(__wireBytes, ref __workingIndex, __indexLimit)) { good = false; } // Marshal 'DanteCardNetworkConfig' instance 'currentSettings' from a byte array.
			} // End if

			if (good) {
				if (__workingIndex == __indexLimit) { good = true; }  // The struct may end before this field.
				else if (!primaryStatus.UnpackWireBytes(__wireBytes, ref __workingIndex, __indexLimit)) { good = false; } // Marshal 'DanteCardInterfaceStatus' instance 'primaryStatus' from a byte array.
			} // End if

			if (good) {
				if (__workingIndex == __indexLimit) { good = true; }  // The struct may end before this field.
				else if (!secondaryStatus.UnpackWireBytes(__wireBytes, ref __workingIndex, __indexLimit)) { good = false; } // Marshal 'DanteCardInterfaceStatus' instance 'secondaryStatus' from a byte array.
			} // End if

			// On failure the caller's index is left unchanged, although parts unpacked before the
			// failure keep their new values.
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
		/// A method to marshal a representation of a DanteCardNetworkStat object instance into byte[] format.
		/// Marshaled bytes are placed into __destination at the current __index
		/// </summary>
		/// <param name="__destination">byte[]</param>
		/// <param name="__index">-ref- int</param>
		public void PackWireBytes(byte[] __destination, ref int __index)
		{
			// The destination must have WireByteSize bytes free from the index, since writing does
			// no bounds checking.
			PackWireBytes(__destination, ref __index, WireByteSize);
		}


		private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
		{
			__destination[__index++] = (byte)( __structSize >>24 );
			__destination[__index++] = (byte)( __structSize >>16 );
			__destination[__index++] = (byte)( __structSize >> 8 );
			__destination[__index++] = (byte)( __structSize      );
			// The write order must match the read order in UnpackWireBytes: settings, then
			// primary, then secondary status.
			currentSettings.PackWireBytes(__destination, ref __index);
			primaryStatus.PackWireBytes(__destination, ref __index);
			secondaryStatus.PackWireBytes(__destination, ref __index);
		} // End PackWireBytes

		/// <summary>
		/// function to convert this object to a json object
		/// </summary>
		/// <returns>JsonNode</returns>
		public JsonNode ToJson()
		{
			return new JsonObject()
			{
				{ nameof(currentSettings), currentSettings.ToJson() }, 
				{ nameof(primaryStatus), primaryStatus.ToJson() }, 
				{ nameof(secondaryStatus), secondaryStatus.ToJson() }
			}; // End jsonObject
		} // End ToJson
		

		public void FromJson(JsonNode jvalue)
		{
            // A missing key passes null to the nested FromJson, which then throws when it indexes
            // into it.
            currentSettings.FromJson(jvalue[nameof(currentSettings)]);
            primaryStatus.FromJson(jvalue[nameof(primaryStatus)]);
            secondaryStatus.FromJson(jvalue[nameof(secondaryStatus)]);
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
			DanteCardNetworkStat otherObj = (DanteCardNetworkStat)__otherObj;

			if( !currentSettings.ValueEquals(otherObj.currentSettings) ) { return false; }
			if( !primaryStatus.ValueEquals(otherObj.primaryStatus) ) { return false; }
			if( !secondaryStatus.ValueEquals(otherObj.secondaryStatus) ) { return false; }

			return true;
		} // End ValueEquals
	} // End class definition
} // End Namespace Definition
