using Welvitec.CmdPipe.BOA2.JsonSupport;
using Welvitec.CmdPipe.BOA2.WP1;

using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.WP1
{
    /// <summary>
    /// Represents an interaction with a control on the remote device
    /// </summary>
    public sealed class ControlEvent : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        #region Attributes
        /// <summary>
        /// The identifier representing the control
        /// </summary>
        private uint controlId;

        /// <summary>
        /// The event type
        /// </summary>
        private ControlTransition transition;

        /// <summary>
        /// Represents the change to a value on the physical encoder
        /// </summary>
        private int encoderDelta;

        /// <summary>
        /// Represents the device control in terms of the device supplying the value used for the delta.
        /// If the attributeIdentifier is the name of the control itself
        /// then the current value of that control was the basis for the delta value
        /// </summary>
        private string attributeIdentifier;
        #endregion // Attributes

        #region Constructors
        /// <summary>
        /// Defaults are id 0, INVALID_CONTROLTRANSITION, zero delta and an empty identifier. Any
        /// member missing from a shorter wire record keeps these values.
        /// </summary>
        public ControlEvent ( )
        {
            controlId = 0u;
            transition = ControlTransition.INVALID_CONTROLTRANSITION;
            encoderDelta = 0;
            attributeIdentifier = string.Empty;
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
        /// Read/Write access to attribute 'transition'
        /// </summary>
        public ControlTransition Transition
        {
            get { return transition; }
            set { transition = value; }
        } // end property

        /// <summary>
        /// Read/Write access to attribute 'encoderDelta'
        /// </summary>
        public int EncoderDelta
        {
            get { return encoderDelta; }
            set { encoderDelta = value; }
        } // end property

        /// <summary>
        /// Read/Write access to attribute 'attributeIdentifier'
        /// </summary>
        public string AttributeIdentifier
        {
            get { return attributeIdentifier; }
            set { attributeIdentifier = value; }
        } // end property

        /// <summary>
        /// Read only access to wire byte size
        /// </summary>
        public int WireByteSize
        {
            // The layout is a 4-byte prefix, then controlId and transition, then the identifier's
            // UTF-8 bytes plus a 0 terminator, then its 4-byte length and the 4-byte delta. For
            // "AB" that is 4+4+4+2+1+4+4 = 23.
            get { return ( (sizeof ( int )) + (sizeof ( uint )) + (sizeof ( uint )) + Encoding.UTF8.GetBytes ( attributeIdentifier ).Length + 1 + sizeof ( int ) + sizeof ( int ) ); }
        } // end property

        /// <summary>
        /// Read only access to a flag that indicates whether the size of this struct is constant
        /// </summary>
        public bool SizeIsConstant
        {
            // This is false because the identifier string varies the size.
            get { return false; }
        } // end property
        #endregion // Properties

        #region Methods
        /// <summary>
        /// Returns the type of the structure corresponding to the implementing class
        /// </summary>
        public Type ValueType ( )
        {
            return typeof ( ControlEvent );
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

            // The 4-byte big-endian length prefix must fit before the limit. Without it nothing is
            // read, and __index stays where it was.
            if ( myOffset + sizeof ( Int32 ) <= __indexLimit )
            {
                myConsumedBytes = (Int32)(((UInt32)(__wireBytes [ myOffset ] & 0xff) << 24) | ( ( UInt32 ) ( __wireBytes [ myOffset + 1 ] & 0xff ) << 16 ) | ( ( UInt32 ) ( __wireBytes [ myOffset + 2 ] & 0xff ) << 8 ) | ( ( UInt32 ) ( __wireBytes [ myOffset + 3 ] & 0xff ) ));
                // Advance to next member
                myOffset += 4;
                // A declared size of 4 or less, a negative one from a high first byte, or one past
                // the caller's limit is rejected.
                if ( myConsumedBytes <= 4
                     || __index + myConsumedBytes > __indexLimit )
                {
                    return false;
                } // end if

                // The limit narrows to this record's end, so the members below cannot read into
                // the next record.
                __indexLimit = __index + myConsumedBytes;
            }
            else
            {
                return false;
            } // end if


            // do/while(false) gives every member check one common exit. Stopping exactly on a
            // member boundary is success with later members unchanged. A partial member is
            // failure.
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
                transition = ( ControlTransition ) ( __wireBytes [ myOffset ] << 24 | __wireBytes [ myOffset + 1 ] << 16 | __wireBytes [ myOffset + 2 ] << 8 | __wireBytes [ myOffset + 3 ] );
                // Advance to next member
                myOffset += 4;

                // Ensure we have enough space to read the next member
                if ( myOffset + sizeof ( UInt32 ) > __indexLimit )
                {
                    myAttributesAreMissing = (myOffset == __indexLimit) ? false : true;
                    break;
                } // end if

                // Get the next value from buffer
                encoderDelta = ( int ) ( __wireBytes [ myOffset ] << 24 | __wireBytes [ myOffset + 1 ] << 16 | __wireBytes [ myOffset + 2 ] << 8 | __wireBytes [ myOffset + 3 ] );
                // Advance to next member
                myOffset += 4;

                // Ensure we have enough space to read the length of array MemberName
                if ( myOffset + sizeof ( UInt32 ) > __indexLimit )
                {
                    myAttributesAreMissing = (myOffset == __indexLimit) ? false : true;
                    break;
                } // end if

                // Get the size of the array
                uint myAttributeIdentifierArraySize = ( UInt32 ) ( ( UInt32 ) ( __wireBytes [ myOffset ] & 0xff ) << 24 ) | ( UInt32 ) ( ( UInt32 ) ( __wireBytes [ myOffset + 1 ] & 0xff ) << 16 ) | ( UInt32 ) ( ( UInt32 ) ( __wireBytes [ myOffset + 2 ] & 0xff ) << 8 ) | ( UInt32 ) ( ( UInt32 ) ( __wireBytes [ myOffset + 3 ] & 0xff ) );
                // The length counts the trailing 0 terminator.
                myOffset += 4;

                // Advance to next member
                if ( myOffset + myAttributeIdentifierArraySize > __indexLimit )
                {
                    // A string longer than the remaining record is always a failure, even when no
                    // bytes follow.
                    myAttributesAreMissing = true;
                    break;
                } // end if

                // Perform string conversion
                if ( myAttributeIdentifierArraySize > 1 )
                {
                    attributeIdentifier = Encoding.UTF8.GetString ( __wireBytes, myOffset, ( int ) ( myAttributeIdentifierArraySize - 1 ) );
                }
                else
                {
                    attributeIdentifier = String.Empty;
                } // end if
                // The cursor always moves by the full declared length, terminator included.
                myOffset += ( Int32 ) myAttributeIdentifierArraySize;
            } while ( false );

            // Update index only after successful unpacking
            if ( !myAttributesAreMissing )
            {
                // __index moves by the declared size. Unknown trailing bytes in a longer record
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
            // The caller's buffer must hold WireByteSize bytes from __index. A shorter buffer
            // throws IndexOutOfRangeException part way through.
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
            // The size prefix is big-endian and must equal the total bytes written below, since
            // the reader narrows its limit with it.
            __destination [ __index++ ] = ( Byte ) ( __structSize >> 16 );
            __destination [ __index++ ] = ( Byte ) ( __structSize >> 8 );
            __destination [ __index++ ] = ( Byte ) ( __structSize );

            // Pack the next value into buffer
            __destination [ __index++ ] = ( Byte ) ( controlId >> 24 );
            __destination [ __index++ ] = ( Byte ) ( controlId >> 16 );
            __destination [ __index++ ] = ( Byte ) ( controlId >>  8 );
            __destination [ __index++ ] = ( Byte ) ( controlId      );

            // Pack the next value into buffer
            __destination [ __index++ ] = ( Byte ) ( ( int ) transition >> 24 );
            __destination [ __index++ ] = ( Byte ) ( ( int ) transition >> 16 );
            __destination [ __index++ ] = ( Byte ) ( ( int ) transition >>  8 );
            __destination [ __index++ ] = ( Byte ) ( ( int ) transition       );

            // Pack the next value into buffer
            __destination [ __index++ ] = ( Byte ) ( encoderDelta >> 24 );
            __destination [ __index++ ] = ( Byte ) ( encoderDelta >> 16 );
            __destination [ __index++ ] = ( Byte ) ( encoderDelta >>  8 );
            __destination [ __index++ ] = ( Byte ) ( encoderDelta      );

            // Encode as UTF-8
            Byte[] attributeIdentifierChars = Encoding.UTF8.GetBytes ( attributeIdentifier );

            // Save the size as the first element of the array
            int attributeIdentifierArraySize = attributeIdentifierChars.Length + 1;

            // The length is the UTF-8 byte count plus 1 for the terminator. "AB" gives 3. An empty
            // identifier gives 1.
            __destination [ __index++ ] = ( Byte ) ( attributeIdentifierArraySize >> 24 );
            __destination [ __index++ ] = ( Byte ) ( attributeIdentifierArraySize >> 16 );
            __destination [ __index++ ] = ( Byte ) ( attributeIdentifierArraySize >>  8 );
            __destination [ __index++ ] = ( Byte ) ( attributeIdentifierArraySize      );

            // Block copy the data to byte array
            attributeIdentifierChars.CopyTo ( __destination, __index );
            __index += attributeIdentifierChars.Length;

            // Last byte needs to be 0 (null)
            __destination [ __index++ ] = ( Byte ) '\0';
        } // end routine

        /// <summary>
        /// Returns a JSON node for this structure
        /// </summary>
        /// <returns>A JsonNode object to represent this structure</returns>
        public JsonNode ToJson ( )
        {
            // transition goes out as its enum name, and FromJson parses that name back.
            return new JsonObject {
				{ "controlId", controlId },
				{ "transition", transition.ToString() },
				{ "encoderDelta", encoderDelta },
				{ "attributeIdentifier", attributeIdentifier },
			};
        } // end method

        /// <summary>
        /// Accepts the passed JSON node and updates the structure
        /// </summary>
        /// <param name = "jvalue">A JsonNode object - typically a JsonObject</param>
        public void FromJson ( JsonNode jvalue )
        {
            // Every key is read without a presence check.
            this.controlId = (UInt32)jvalue [ "controlId" ];
            // Enum.Parse is case-sensitive here and throws on an unknown name.
            this.transition = (ControlTransition)Enum.Parse ( typeof ( ControlTransition ), jvalue [ "transition" ].ToString ( ) );
            this.encoderDelta = (Int32)jvalue [ "encoderDelta" ];
            this.attributeIdentifier = (String)jvalue [ "attributeIdentifier" ];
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

            ControlEvent __myValue = (ControlEvent)__otherObj;
            if ( controlId != __myValue.controlId )
            {
                return false;
            } // end if

            if ( transition != __myValue.transition )
            {
                return false;
            } // end if

            if ( encoderDelta != __myValue.encoderDelta )
            {
                return false;
            } // end if

            // String comparison is ordinal, so a case difference counts as unequal.
            if ( attributeIdentifier != __myValue.attributeIdentifier )
            {
                return false;
            } // end if

            return true;
        } // end method
        #endregion // Methods
    } // end class
} // end namespace
