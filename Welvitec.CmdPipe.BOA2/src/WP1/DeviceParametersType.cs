using Welvitec.CmdPipe.BOA2.JsonSupport;
using Welvitec.CmdPipe.BOA2.RemoteDevice;

using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.WP1
{
	/// <summary>
	/// Used by the IRemoteDevice interface
	/// </summary>
	public sealed class DeviceParametersType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		#region Attributes
		/// <summary>
		/// The plain text station identifier for this device
		/// </summary>
		private string stationId;

		/// <summary>
		/// Password required to perform the panel unlock command
		/// </summary>
		private string unlockCode;

		/// <summary>
		/// Configurable timeouts
		/// </summary>
		private readonly TimeoutsType timeouts;

		/// <summary>
		/// From 1 to 5 where 5 is the brightest
		/// </summary>
		private uint normalBrightness;

		/// <summary>
		/// From 1 to 5 where 5 is the brightest
		/// </summary>
		private uint dimBrightness;

		/// <summary>
		/// While the device is in the sleep state
		/// should the device periodically asses the room lighting conditions
		/// and adjust brightness values accordingly
		/// </summary>
		private bool enableAutoBrightness;

		/// <summary>
		/// Represents the brightness of LEDs on the control bar.
		/// A value of 0 disables the lights.
		/// All other values enable the lights
		/// and set light intensity on a scale of 1 (dimmest) to 5 (brightest).
		/// Setting the device into sleep mode via dim or normal brightness state changes will
		/// result in turning the lights off as this is a reserved display for the system.
		/// These state changes will also restore the user provided value set for the brightness value.
		/// </summary>
		private uint lightbarBrightness;
		#endregion // Attributes

		#region Constructors
		/// <summary>
		/// Defaults are empty strings, default timeouts, and zero for both brightness values, the
		/// lightbar brightness and auto-brightness. Any member missing from a shorter wire record
		/// keeps these values.
		/// </summary>
		public DeviceParametersType ( )
		{
			stationId = String.Empty;
			unlockCode = String.Empty;
			timeouts = new TimeoutsType ( );
			normalBrightness = 0u;
			dimBrightness = 0u;
			enableAutoBrightness = false;
			lightbarBrightness = 0u;
		} // end constructor
		#endregion // Constructors

		#region Properties
		/// <summary>
		/// Read/Write access to attribute 'stationId'
		/// </summary>
		public string StationId
		{
			get { return stationId; }
			set { stationId = value; }
		} // end property

		/// <summary>
		/// Read/Write access to attribute 'unlockCode'
		/// </summary>
		public string UnlockCode
		{
			get { return unlockCode; }
			set { unlockCode = value; }
		} // end property

		/// <summary>
		/// Read only access to attribute 'timeouts'
		/// </summary>
		public TimeoutsType Timeouts
		{
			get { return timeouts; }
		} // end property

		/// <summary>
		/// Read/Write access to attribute 'normalBrightness'
		/// </summary>
		public uint NormalBrightness
		{
			get { return normalBrightness; }
			set { normalBrightness = value; }
		} // end property

		/// <summary>
		/// Read/Write access to attribute 'dimBrightness'
		/// </summary>
		public uint DimBrightness
		{
			get { return dimBrightness; }
			set { dimBrightness = value; }
		} // end property

		/// <summary>
		/// Read/Write access to attribute 'enableAutoBrightness'
		/// </summary>
		public bool EnableAutoBrightness
		{
			get { return enableAutoBrightness; }
			set { enableAutoBrightness = value; }
		} // end property

		/// <summary>
		/// Read/Write access to attribute 'lightbarBrightness'
		/// </summary>
		public uint LightbarBrightness
		{
			get { return lightbarBrightness; }
			set { lightbarBrightness = value; }
		} // end property

		/// <summary>
		/// Read only access to wire byte size
		/// </summary>
		public int WireByteSize
		{
			// The layout is a 4-byte prefix, each string as a 4-byte length, its UTF-8 bytes and a
			// 0 terminator, then the nested timeouts, then four 4-byte values. With stationId
			// "AB", an empty unlockCode and T bytes of timeouts the total is 4+4+3+4+1+T+16 =
			// 32+T.
			get { return ( (sizeof ( int )) + (sizeof ( uint )) + Encoding.UTF8.GetBytes ( stationId ).Length + 1 + (sizeof ( uint )) + Encoding.UTF8.GetBytes ( unlockCode ).Length + 1 + timeouts.WireByteSize + (sizeof ( uint )) + (sizeof ( uint )) + (sizeof ( uint )) + (sizeof ( uint )) ); }
		} // end property

		/// <summary>
		/// Read only access to a flag that indicates whether the size of this struct is constant
		/// </summary>
		public bool SizeIsConstant
		{
			// This is false because both strings and the nested timeouts vary the size.
			get { return false; }
		} // end property
		#endregion // Properties

		#region Methods
		/// <summary>
		/// Returns the type of the structure corresponding to the implementing class
		/// </summary>
		public Type ValueType ( )
		{
			return typeof ( DeviceParametersType );
		} // end method

		/// <summary>
		/// Casts a value of (IBAWireStructMarshalingClass, IAJsonNodeUser) to type Object
		/// </summary>
		/// <returns>A struct represented as Object</returns>
		public Object AsValue ( )
		{
			return (Object)this;
		} // end routine

		/// <summary>
		/// Unpacks the bytes from the byte array
		/// </summary>
		/// <param name = "__wireBytes">Source byte buffer</param>
		/// <returns>True when successful</returns>
		public Boolean UnpackWireBytes ( Byte[] __wireBytes )
		{
			Int32 __index = 0;
			// The whole array is one record, and the limit is the array length.
			return UnpackWireBytes ( __wireBytes, ref __index, __wireBytes.Length );
		} // end routine

		/// <summary>
		/// Unpacks the bytes from the byte array
		/// </summary>
		/// <param name = "__wireBytes">Source byte buffer</param>
		/// <param name = "__index">First index in the buffer to use</param>
		/// <param name = "__indexLimit">The last index</param>
		/// <returns>True when successful</returns>
		public Boolean UnpackWireBytes ( Byte[] __wireBytes, ref Int32 __index, Int32 __indexLimit )
		{
			// Mark the current offset
			int myOffset = __index;

			// Count of consumed bytes
			int myConsumedBytes = 0;

			// The 4-byte big-endian length prefix must fit. Without it nothing is read, and
			// __index stays where it was.
			if ( myOffset + sizeof ( Int32 ) <= __indexLimit )
			{
				myConsumedBytes = (Int32)(((UInt32)(__wireBytes [ myOffset ] & 0xff) << 24) | ( ( UInt32 ) ( __wireBytes [ myOffset + 1 ] & 0xff ) << 16 ) | ( ( UInt32 ) ( __wireBytes [ myOffset + 2 ] & 0xff ) << 8 ) | ( ( UInt32 ) ( __wireBytes [ myOffset + 3 ] & 0xff ) ));
				// Advance to next member
				myOffset += 4;
				// A declared size of 4 or less, a negative one, or one past the caller's limit is
				// rejected.
				if ( myConsumedBytes <= 4
					 || __index + myConsumedBytes > __indexLimit )
				{
					return false;
				} // end if

				// The limit narrows to this record's end, so nested and later reads stay inside
				// it.
				__indexLimit = __index + myConsumedBytes;
			}
			else
			{
				return false;
			} // end if


			// do/while(false) gives each member check one common exit. Stopping exactly on a
			// member boundary succeeds and leaves later members unchanged. A partial member fails.
			bool myAttributesAreMissing = false;
			do
			{
				// Ensure we have enough space to read the length of array MemberName
				if ( myOffset + sizeof ( UInt32 ) > __indexLimit )
				{
					myAttributesAreMissing = (myOffset == __indexLimit) ? false : true;
					break;
				} // end if

				// Get the size of the array
				uint myStationIdArraySize = ( UInt32 ) ( ( UInt32 ) ( __wireBytes [ myOffset ] & 0xff ) << 24 ) | ( UInt32 ) ( ( UInt32 ) ( __wireBytes [ myOffset + 1 ] & 0xff ) << 16 ) | ( UInt32 ) ( ( UInt32 ) ( __wireBytes [ myOffset + 2 ] & 0xff ) << 8 ) | ( UInt32 ) ( ( UInt32 ) ( __wireBytes [ myOffset + 3 ] & 0xff ) );
				// The length counts the trailing 0 terminator.
				myOffset += 4;

				// Advance to next member
				if ( myOffset + myStationIdArraySize > __indexLimit )
				{
					// A string longer than the remaining record is always a failure.
					myAttributesAreMissing = true;
					break;
				} // end if

				// Perform string conversion
				if ( myStationIdArraySize > 1 )
				{
					stationId = Encoding.UTF8.GetString ( __wireBytes, myOffset, ( int ) ( myStationIdArraySize - 1 ) );
				}
				else
				{
					stationId = String.Empty;
				} // end if
				// The cursor skips the full declared length, terminator included.
				myOffset += ( Int32 ) myStationIdArraySize;

				// Ensure we have enough space to read the length of array MemberName
				if ( myOffset + sizeof ( UInt32 ) > __indexLimit )
				{
					myAttributesAreMissing = (myOffset == __indexLimit) ? false : true;
					break;
				} // end if

				// Get the size of the array
				uint myUnlockCodeArraySize = ( UInt32 ) ( ( UInt32 ) ( __wireBytes [ myOffset ] & 0xff ) << 24 ) | ( UInt32 ) ( ( UInt32 ) ( __wireBytes [ myOffset + 1 ] & 0xff ) << 16 ) | ( UInt32 ) ( ( UInt32 ) ( __wireBytes [ myOffset + 2 ] & 0xff ) << 8 ) | ( UInt32 ) ( ( UInt32 ) ( __wireBytes [ myOffset + 3 ] & 0xff ) );
				myOffset += 4;

				// Advance to next member
				if ( myOffset + myUnlockCodeArraySize > __indexLimit )
				{
					// An unlockCode longer than the remaining record is always a failure.
					// stationId has already been overwritten by then.
					myAttributesAreMissing = true;
					break;
				} // end if

				// Perform string conversion
				if ( myUnlockCodeArraySize > 1 )
				{
					unlockCode = Encoding.UTF8.GetString ( __wireBytes, myOffset, ( int ) ( myUnlockCodeArraySize - 1 ) );
				}
				else
				{
					unlockCode = String.Empty;
				} // end if
				// The cursor skips the full declared length, terminator included.
				myOffset += ( Int32 ) myUnlockCodeArraySize;

				// Ensure we have enough space to read the next member
				if ( myOffset == __indexLimit )
				{
					break;
				} // end if

				// Get the next packed structure from the bytes
				if ( !timeouts.UnpackWireBytes ( __wireBytes, ref myOffset, __indexLimit ) )
				{
					// Fails at once and leaves __index unmoved. Both strings have already been
					// overwritten.
					return false;
				} // end if

				// Ensure we have enough space to read the next member
				if ( myOffset + sizeof ( UInt32 ) > __indexLimit )
				{
					myAttributesAreMissing = (myOffset == __indexLimit) ? false : true;
					break;
				} // end if

				// Get the next value from buffer
				normalBrightness = ( UInt32 ) ( ( UInt32 ) ( __wireBytes [ myOffset ] & 0xff ) << 24 ) | ( UInt32 ) ( ( UInt32 ) ( __wireBytes [ myOffset + 1 ] & 0xff ) << 16 ) | ( UInt32 ) ( ( UInt32 ) ( __wireBytes [ myOffset + 2 ] & 0xff ) << 8 ) | ( UInt32 ) ( ( UInt32 ) ( __wireBytes [ myOffset + 3 ] & 0xff ) );
				// Advance to next member
				myOffset += 4;

				// Ensure we have enough space to read the next member
				if ( myOffset + sizeof ( UInt32 ) > __indexLimit )
				{
					myAttributesAreMissing = (myOffset == __indexLimit) ? false : true;
					break;
				} // end if

				// Get the next value from buffer
				dimBrightness = ( UInt32 ) ( ( UInt32 ) ( __wireBytes [ myOffset ] & 0xff ) << 24 ) | ( UInt32 ) ( ( UInt32 ) ( __wireBytes [ myOffset + 1 ] & 0xff ) << 16 ) | ( UInt32 ) ( ( UInt32 ) ( __wireBytes [ myOffset + 2 ] & 0xff ) << 8 ) | ( UInt32 ) ( ( UInt32 ) ( __wireBytes [ myOffset + 3 ] & 0xff ) );
				// Advance to next member
				myOffset += 4;

				// Ensure we have enough space to read the next member
				if ( myOffset + sizeof ( UInt32 ) > __indexLimit )
				{
					myAttributesAreMissing = (myOffset == __indexLimit) ? false : true;
					break;
				} // end if

				// Get the next value from buffer
				enableAutoBrightness = ( ( UInt32 ) ( __wireBytes [ myOffset ] & 0xff ) << 24 ) != 0 || ( ( UInt32 ) ( __wireBytes [ myOffset + 1 ] & 0xff ) << 16 ) != 0 || ( ( UInt32 ) ( __wireBytes [ myOffset + 2 ] & 0xff ) << 8 ) != 0 || ( ( UInt32 ) ( __wireBytes [ myOffset + 3 ] & 0xff ) ) != 0;
				// Advance to next member
				myOffset += 4;

				// Ensure we have enough space to read the next member
				if ( myOffset + sizeof ( UInt32 ) > __indexLimit )
				{
					myAttributesAreMissing = (myOffset == __indexLimit) ? false : true;
					break;
				} // end if

				// Get the next value from buffer
				lightbarBrightness = ( UInt32 ) ( ( UInt32 ) ( __wireBytes [ myOffset ] & 0xff ) << 24 ) | ( UInt32 ) ( ( UInt32 ) ( __wireBytes [ myOffset + 1 ] & 0xff ) << 16 ) | ( UInt32 ) ( ( UInt32 ) ( __wireBytes [ myOffset + 2 ] & 0xff ) << 8 ) | ( UInt32 ) ( ( UInt32 ) ( __wireBytes [ myOffset + 3 ] & 0xff ) );
				// Advance to next member
				myOffset += 4;
			} while ( false );

			// Update index only after successful unpacking
			if ( !myAttributesAreMissing )
			{
				// __index moves by the declared size, so trailing bytes past lightbarBrightness
				// are skipped.
				__index += myConsumedBytes;
			} // end if

			return !myAttributesAreMissing;
		} // end routine

		/// <summary>
		/// Packs the fields of this structure into a byte array.
		/// Better to pack the fields directly into a common destination buffer.
		/// </summary>
		/// <returns>The byte buffer</returns>
		public Byte[] PackWireBytes ( )
		{
			int __structSize = WireByteSize;
			byte[] __buffer = new byte[__structSize];
			int __initialIndex = 0;
			// The buffer is sized from WireByteSize, so the private packer fills it exactly.
			PackWireBytes ( __buffer, ref __initialIndex, __structSize );
			return __buffer;
		} // end routine

		/// <summary>
		/// Packs the fields of this structure into the destination byte buffer at the specified offset
		/// </summary>
		/// <param name = "__destination">The byte buffer to use</param>
		/// <param name = "__index">The position to use as the first index of the buffer</param>
		public void PackWireBytes ( Byte[] __destination, ref Int32 __index )
		{
			// The caller's buffer must hold WireByteSize bytes from __index. There is no bounds
			// check.
			PackWireBytes ( __destination, ref __index, WireByteSize );
		} // end routine

		/// <summary>
		/// Packs the fields of this structure into the destination byte buffer at the specified offset
		/// </summary>
		/// <param name = "__destination">The byte buffer to use</param>
		/// <param name = "__index">The position to use as the first index of the buffer</param>
		private void PackWireBytes ( Byte[] __destination, ref Int32 __index, Int32 __structSize )
		{
			// Pack the size into the buffer
			__destination [ __index++ ] = ( Byte ) ( __structSize >> 24 );
			// The size prefix is big-endian and must match the bytes written below. The strings
			// are encoded again here, the same way WireByteSize encodes them, so the two agree.
			__destination [ __index++ ] = ( Byte ) ( __structSize >> 16 );
			__destination [ __index++ ] = ( Byte ) ( __structSize >> 8 );
			__destination [ __index++ ] = ( Byte ) ( __structSize );

			// Encode as UTF-8
			Byte[] stationIdChars = Encoding.UTF8.GetBytes ( stationId );

			// Save the size as the first element of the array
			int stationIdArraySize = stationIdChars.Length + 1;

			// The length is the UTF-8 byte count plus 1 for the terminator. An empty stationId
			// gives 1.
			__destination [ __index++ ] = ( Byte ) ( stationIdArraySize >> 24 );
			__destination [ __index++ ] = ( Byte ) ( stationIdArraySize >> 16 );
			__destination [ __index++ ] = ( Byte ) ( stationIdArraySize >>  8 );
			__destination [ __index++ ] = ( Byte ) ( stationIdArraySize      );

			// Block copy the data to byte array
			stationIdChars.CopyTo ( __destination, __index );
			__index += stationIdChars.Length;

			// Last byte needs to be 0 (null)
			__destination [ __index++ ] = ( Byte ) '\0';

			// Encode as UTF-8
			Byte[] unlockCodeChars = Encoding.UTF8.GetBytes ( unlockCode );

			// Save the size as the first element of the array
			int unlockCodeArraySize = unlockCodeChars.Length + 1;

			// The length is the UTF-8 byte count plus 1 for the terminator. An empty unlockCode
			// gives 1.
			__destination [ __index++ ] = ( Byte ) ( unlockCodeArraySize >> 24 );
			__destination [ __index++ ] = ( Byte ) ( unlockCodeArraySize >> 16 );
			__destination [ __index++ ] = ( Byte ) ( unlockCodeArraySize >>  8 );
			__destination [ __index++ ] = ( Byte ) ( unlockCodeArraySize      );

			// Block copy the data to byte array
			unlockCodeChars.CopyTo ( __destination, __index );
			__index += unlockCodeChars.Length;

			// Last byte needs to be 0 (null)
			__destination [ __index++ ] = ( Byte ) '\0';

			// Pack the next serializable into buffer
			timeouts.PackWireBytes ( __destination, ref __index );

			// Pack the next value into buffer
			__destination [ __index++ ] = ( Byte ) ( normalBrightness >> 24 );
			__destination [ __index++ ] = ( Byte ) ( normalBrightness >> 16 );
			__destination [ __index++ ] = ( Byte ) ( normalBrightness >>  8 );
			__destination [ __index++ ] = ( Byte ) ( normalBrightness      );

			// Pack the next value into buffer
			__destination [ __index++ ] = ( Byte ) ( dimBrightness >> 24 );
			__destination [ __index++ ] = ( Byte ) ( dimBrightness >> 16 );
			__destination [ __index++ ] = ( Byte ) ( dimBrightness >>  8 );
			__destination [ __index++ ] = ( Byte ) ( dimBrightness      );

			// Pack the next value into buffer
			__destination [ __index++ ] = ( Byte ) ( ( enableAutoBrightness ? 1 : 0 ) >> 24 );
			__destination [ __index++ ] = ( Byte ) ( ( enableAutoBrightness ? 1 : 0 ) >> 16 );
			__destination [ __index++ ] = ( Byte ) ( ( enableAutoBrightness ? 1 : 0 ) >>  8 );
			__destination [ __index++ ] = ( Byte ) ( enableAutoBrightness ? 1 : 0 );

			// Pack the next value into buffer
			__destination [ __index++ ] = ( Byte ) ( lightbarBrightness >> 24 );
			__destination [ __index++ ] = ( Byte ) ( lightbarBrightness >> 16 );
			__destination [ __index++ ] = ( Byte ) ( lightbarBrightness >>  8 );
			__destination [ __index++ ] = ( Byte ) ( lightbarBrightness      );
		} // end routine

		/// <summary>
		/// Returns a JSON node for this structure
		/// </summary>
		/// <returns>A JsonNode object to represent this structure</returns>
		public JsonNode ToJson ( )
		{
			// The unlock code is written into the JSON as plain text, like every other member.
			return new JsonObject {
				{ "stationId", stationId },
				{ "unlockCode", unlockCode },
				{ "timeouts", timeouts.ToJson() },
				{ "normalBrightness", normalBrightness },
				{ "dimBrightness", dimBrightness },
				{ "enableAutoBrightness", enableAutoBrightness },
				{ "lightbarBrightness", lightbarBrightness },
			};
		} // end method

		/// <summary>
		/// Accepts the passed JSON node and updates the structure
		/// </summary>
		/// <param name = "jvalue">A JsonNode object - typically a JsonObject</param>
		public void FromJson ( JsonNode jvalue )
		{
			// Every key is read without a presence check. The timeouts object is updated in place,
			// not replaced.
			this.stationId = (String)jvalue [ "stationId" ];
			this.unlockCode = (String)jvalue [ "unlockCode" ];
			this.timeouts.FromJson ( jvalue [ "timeouts" ] );
			this.normalBrightness = (UInt32)jvalue [ "normalBrightness" ];
			this.dimBrightness = (UInt32)jvalue [ "dimBrightness" ];
			this.enableAutoBrightness = (Boolean)jvalue [ "enableAutoBrightness" ];
			this.lightbarBrightness = (UInt32)jvalue [ "lightbarBrightness" ];
		} // end method

		/// <summary>
		/// Conducts a value comparison against the specified object
		/// </summary>
		/// <param name = "__otherObj">The class to use</param>
		/// <returns>True when the classes have the same values</returns>
		public bool ValueEquals ( IBAWireStructMarshalingClass __otherObj )
		{
			// A non-null argument of another type throws InvalidCastException at the cast below
			// instead of returning false.
			if ( __otherObj == null )
			{
				return false;
			} // end if

			DeviceParametersType __myValue = (DeviceParametersType)__otherObj;
			// String comparison is ordinal, so a case difference counts as unequal.
			if ( stationId != __myValue.stationId )
			{
				return false;
			} // end if

			if ( unlockCode != __myValue.unlockCode )
			{
				return false;
			} // end if

			if ( timeouts.ValueEquals ( __myValue.timeouts ) == false )
			{
				return false;
			} // end if

			if ( normalBrightness != __myValue.normalBrightness )
			{
				return false;
			} // end if

			if ( dimBrightness != __myValue.dimBrightness )
			{
				return false;
			} // end if

			if ( enableAutoBrightness != __myValue.enableAutoBrightness )
			{
				return false;
			} // end if

			if ( lightbarBrightness != __myValue.lightbarBrightness )
			{
				return false;
			} // end if

			return true;
		} // end method
		#endregion // Methods
	} // end class
} // end namespace
