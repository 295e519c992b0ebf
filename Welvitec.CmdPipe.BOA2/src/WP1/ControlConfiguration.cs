using Welvitec.CmdPipe.BOA2.JsonSupport;
using Welvitec.CmdPipe.BOA2.WP1;

using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.WP1
{
	/// <summary>
	/// Represents the configuration data for each control to send to the remote device
	/// </summary>
	public sealed class ControlConfiguration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
	{
		#region Attributes
		/// <summary>
		/// The identifier representing the control
		/// </summary>
		private uint controlId;

		/// <summary>
		/// Whether the control is a touch button
		/// </summary>
		private bool isTouch;

		/// <summary>
		/// Touch button configuration data valid only if 'isTouch' is true
		/// </summary>
		private readonly TouchButtonConfig buttonConfig;

		/// <summary>
		/// Controls the style or usage of a physical button
		/// </summary>
		private ButtonMode operatingMode;
		#endregion // Attributes

		#region Constructors
		/// <summary>
		/// A new instance has controlId 0, is not touch, has a default touch config and an
		/// INVALID_BUTTONMODE mode. Any member missing from a shorter wire record keeps these
		/// values.
		/// </summary>
		public ControlConfiguration ( )
		{
			controlId = 0u;
			isTouch = false;
			buttonConfig = new TouchButtonConfig ( );
			operatingMode = ButtonMode.INVALID_BUTTONMODE;
		} // end constructor
		#endregion // Constructors

		#region Properties
		/// <summary>
		/// Read/Write access to attribute 'controlId'
		/// </summary>
		public uint ControlId
		{
			get { return controlId; }
			set { controlId = value; }
		} // end property

		/// <summary>
		/// Read/Write access to attribute 'isTouch'
		/// </summary>
		public bool IsTouch
		{
			get { return isTouch; }
			set { isTouch = value; }
		} // end property

		/// <summary>
		/// Read only access to attribute 'buttonConfig'
		/// </summary>
		public TouchButtonConfig ButtonConfig
		{
			get { return buttonConfig; }
		} // end property

		/// <summary>
		/// Read/Write access to attribute 'operatingMode'
		/// </summary>
		public ButtonMode OperatingMode
		{
			get { return operatingMode; }
			set { operatingMode = value; }
		} // end property

		/// <summary>
		/// Read only access to wire byte size
		/// </summary>
		public int WireByteSize
		{
			// The first sizeof(int) is the length prefix, and the prefix counts itself. The uints
			// are controlId, isTouch and operatingMode. For a nested config of N bytes the total
			// is 16 + N.
			get { return ( (sizeof ( int )) + (sizeof ( uint )) + (sizeof ( uint )) + buttonConfig.WireByteSize + (sizeof ( uint )) ); }
		} // end property

		/// <summary>
		/// Read only access to a flag that indicates whether the size of this struct is constant
		/// </summary>
		public bool SizeIsConstant
		{
			// This is false because the nested touch config's size is taken from that object and
			// is not fixed here.
			get { return false; }
		} // end property
		#endregion // Properties

		#region Methods
		/// <summary>
		/// Returns the type of the structure corresponding to the implementing class
		/// </summary>
		public Type ValueType ( )
		{
			return typeof ( ControlConfiguration );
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

			// The 4-byte big-endian length prefix must fit before the limit. Without it nothing
			// can be read, and __index stays where it was.
			if ( myOffset + sizeof ( Int32 ) <= __indexLimit )
			{
				myConsumedBytes = (Int32)(((UInt32)(__wireBytes [ myOffset ] & 0xff) << 24) | ( ( UInt32 ) ( __wireBytes [ myOffset + 1 ] & 0xff ) << 16 ) | ( ( UInt32 ) ( __wireBytes [ myOffset + 2 ] & 0xff ) << 8 ) | ( ( UInt32 ) ( __wireBytes [ myOffset + 3 ] & 0xff ) ));
				// Advance to next member
				myOffset += 4;
				// The declared size must be more than the prefix itself and must not run past the
				// caller's limit. A value of 4 or less, or a negative one from a high first byte,
				// is rejected.
				if ( myConsumedBytes <= 4
					 || __index + myConsumedBytes > __indexLimit )
				{
					return false;
				} // end if

				// From here on the limit is this record's own end, so the reads below cannot spill
				// into the bytes that follow.
				__indexLimit = __index + myConsumedBytes;
			}
			else
			{
				return false;
			} // end if


			// do/while(false) lets each member check break out to the common exit. A record that
			// ends exactly on a member boundary leaves the rest at their current values and still
			// succeeds. A partial member fails.
			bool myAttributesAreMissing = false;
			do
			{
				// Ensure we have enough space to read the next member
				if ( myOffset + sizeof ( UInt32 ) > __indexLimit )
				{
					myAttributesAreMissing = (myOffset == __indexLimit) ? false : true;
					break;
				} // end if

				// Get the next value from buffer
				controlId = ( UInt32 ) ( ( UInt32 ) ( __wireBytes [ myOffset ] & 0xff ) << 24 ) | ( UInt32 ) ( ( UInt32 ) ( __wireBytes [ myOffset + 1 ] & 0xff ) << 16 ) | ( UInt32 ) ( ( UInt32 ) ( __wireBytes [ myOffset + 2 ] & 0xff ) << 8 ) | ( UInt32 ) ( ( UInt32 ) ( __wireBytes [ myOffset + 3 ] & 0xff ) );
				// Advance to next member
				myOffset += 4;

				// Ensure we have enough space to read the next member
				if ( myOffset + sizeof ( UInt32 ) > __indexLimit )
				{
					myAttributesAreMissing = (myOffset == __indexLimit) ? false : true;
					break;
				} // end if

				// Get the next value from buffer
				isTouch = ( ( UInt32 ) ( __wireBytes [ myOffset ] & 0xff ) << 24 ) != 0 || ( ( UInt32 ) ( __wireBytes [ myOffset + 1 ] & 0xff ) << 16 ) != 0 || ( ( UInt32 ) ( __wireBytes [ myOffset + 2 ] & 0xff ) << 8 ) != 0 || ( ( UInt32 ) ( __wireBytes [ myOffset + 3 ] & 0xff ) ) != 0;
				// Advance to next member
				myOffset += 4;

				// Ensure we have enough space to read the next member
				if ( myOffset == __indexLimit )
				{
					break;
				} // end if

				// Get the next packed structure from the bytes
				if ( !buttonConfig.UnpackWireBytes ( __wireBytes, ref myOffset, __indexLimit ) )
				{
					// Fails at once and leaves __index unmoved. controlId and isTouch have already
					// been overwritten by then.
					return false;
				} // end if

				// Ensure we have enough space to read the next member
				if ( myOffset + sizeof ( UInt32 ) > __indexLimit )
				{
					myAttributesAreMissing = (myOffset == __indexLimit) ? false : true;
					break;
				} // end if

				// Get the next value from buffer
				operatingMode = ( ButtonMode ) ( __wireBytes [ myOffset ] << 24 | __wireBytes [ myOffset + 1 ] << 16 | __wireBytes [ myOffset + 2 ] << 8 | __wireBytes [ myOffset + 3 ] );
				// Advance to next member
				myOffset += 4;
			} while ( false );

			// Update index only after successful unpacking
			if ( !myAttributesAreMissing )
			{
				// __index moves by the declared size, not by the bytes read. Any trailing bytes
				// past the known members are skipped.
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
			// check, so a short buffer throws IndexOutOfRangeException part way through.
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
			// The size prefix goes first, big-endian, and must equal the byte count written below
			// so the reader can narrow its limit.
			__destination [ __index++ ] = ( Byte ) ( __structSize >> 16 );
			__destination [ __index++ ] = ( Byte ) ( __structSize >> 8 );
			__destination [ __index++ ] = ( Byte ) ( __structSize );

			// Pack the next value into buffer
			__destination [ __index++ ] = ( Byte ) ( controlId >> 24 );
			__destination [ __index++ ] = ( Byte ) ( controlId >> 16 );
			__destination [ __index++ ] = ( Byte ) ( controlId >>  8 );
			__destination [ __index++ ] = ( Byte ) ( controlId      );

			// Pack the next value into buffer
			__destination [ __index++ ] = ( Byte ) ( ( isTouch ? 1 : 0 ) >> 24 );
			__destination [ __index++ ] = ( Byte ) ( ( isTouch ? 1 : 0 ) >> 16 );
			__destination [ __index++ ] = ( Byte ) ( ( isTouch ? 1 : 0 ) >>  8 );
			__destination [ __index++ ] = ( Byte ) ( isTouch ? 1 : 0 );

			// Pack the next serializable into buffer
			buttonConfig.PackWireBytes ( __destination, ref __index );

			// Pack the next value into buffer
			__destination [ __index++ ] = ( Byte ) ( ( int ) operatingMode >> 24 );
			__destination [ __index++ ] = ( Byte ) ( ( int ) operatingMode >> 16 );
			__destination [ __index++ ] = ( Byte ) ( ( int ) operatingMode >>  8 );
			__destination [ __index++ ] = ( Byte ) ( ( int ) operatingMode       );
		} // end routine

		/// <summary>
		/// Returns a JSON node for this structure
		/// </summary>
		/// <returns>A JsonNode object to represent this structure</returns>
		public JsonNode ToJson ( )
		{
			// operatingMode goes out as its enum name, and FromJson parses that name back.
			return new JsonObject {
				{ "controlId", controlId },
				{ "isTouch", isTouch },
				{ "buttonConfig", buttonConfig.ToJson() },
				{ "operatingMode", operatingMode.ToString() },
			};
		} // end method

		/// <summary>
		/// Accepts the passed JSON node and updates the structure
		/// </summary>
		/// <param name = "jvalue">A JsonNode object - typically a JsonObject</param>
		public void FromJson ( JsonNode jvalue )
		{
			// Every key is read without a presence check. The nested config is updated in place,
			// not replaced.
			this.controlId = (UInt32)jvalue [ "controlId" ];
			this.isTouch = (Boolean)jvalue [ "isTouch" ];
			this.buttonConfig.FromJson ( jvalue [ "buttonConfig" ] );
			// Enum.Parse is case-sensitive here and throws on an unknown name.
			this.operatingMode = (ButtonMode)Enum.Parse ( typeof ( ButtonMode ), jvalue [ "operatingMode" ].ToString ( ) );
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

			ControlConfiguration __myValue = (ControlConfiguration)__otherObj;
			if ( controlId != __myValue.controlId )
			{
				return false;
			} // end if

			if ( isTouch != __myValue.isTouch )
			{
				return false;
			} // end if

			if ( buttonConfig.ValueEquals ( __myValue.buttonConfig ) == false )
			{
				return false;
			} // end if

			if ( operatingMode != __myValue.operatingMode )
			{
				return false;
			} // end if

			return true;
		} // end method
		#endregion // Methods
	} // end class
} // end namespace
