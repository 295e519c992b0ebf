using System;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using Welvitec;

namespace Welvitec.CmdPipe.BOA2.WP1
{
    // ---------------
    // sum:WP1 Options

    /***********************************************************************/
    /// <summary>
    /// Describes the readonly attribute data type sum:WP1::LightbarConfiguration
    /// </summary>
    public sealed class LightbarConfiguration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private String color;

        /// <summary>
        /// sum:WP1::LightbarConfiguration constructor
        /// </summary>
        public LightbarConfiguration()
        {
            color = String.Empty;
        }

        /// <summary>
        /// LightbarConfiguration field color
        /// </summary>
        /// <remarks>
        /// A string property
        /// </remarks>
        public String Color
        {
            get { return color; }
            set { color = value; }
        }

        #region IBAWireStructMarshalingClass Members
        /// <summary>
        /// Returns the number of bytes that will be produced if this structure is marshaled.
        /// </summary>
        /// <remarks>
        /// You may call it prior to marshaling, in order to know how many bytes the buffer
        /// needs to be to accomodate the marshaling.
        /// </remarks>
        public Int32 WireByteSize
        {
            get
            {
                /// --------- Byte calculation begins here. ---------
                /// calculate the number of bytes required 
                ///  for a sum:WP1::LightbarConfiguration
                Int32 __size = 4 +
                             (Encoding.UTF8.GetBytes(color).Length + 1 + 4);
                /// --------- Byte calculation ends here. ---------

                return __size;
            }
        }

        /// <summary>
        /// Returns true if this class implies a constant number of bytes,
        /// or false if it does not.
        /// </summary>
        public Boolean SizeIsConstant
        {
            get { return false; }
        }

        /// <summary>
        /// Returns the static type of this instance.
        /// </summary>
        /// <returns>The type.</returns>
		public Type ValueType()
		{
		    return typeof(LightbarConfiguration);
		}

        /// <summary>
        /// Returns this instance.
        /// </summary>
        /// <returns>This instance.</returns>
		public Object AsValue()
		{
		    return this;
		}

        /// <summary>
        /// Position-independent unmarshal operation that unmarshals
        /// from the byte buffer.
        /// </summary>
        /// <param name="__wireBytes">Wire bytes buffer</param>
        /// <returns>Boolean, whether or not the operation was successful</returns>
        /// <remarks>
        /// Unmarshals this instance starting from the first byte in the buffer,
        /// and updates the state of this class.
        /// </remarks>
        public Boolean UnpackWireBytes(Byte[] __wireBytes)
        {
            Int32 __index        = 0;
            // Reads from offset 0 with the whole array as the limit. Bytes past the declared
            // struct length are ignored.
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Position-dependent unmarshal operation that unmarshals
        /// a portion of the byte buffer, starting at the specified index and ending
        /// at a destination index limit. Also updates the index.
        /// </summary>
        /// <param name="__wireBytes">Wire bytes</param>
        /// <param name="__index">Index in wire bytes buffer</param>
        /// <param name="__indexLimit">Index in wire bytes buffer limit</param>
        /// <returns>Boolean, whether or not the operation was successful</returns>
        /// <remarks>
        /// Unmarshals this instance from the buffer starting at the specified index,
        /// updates the state of this class and corresponding portions of the buffer, and
        /// upon successful completion, updates the index so that it refers to the
        /// first unread byte in the buffer.
        /// </remarks>
        public Boolean UnpackWireBytes(Byte[] __wireBytes, ref Int32 __index, Int32 __indexLimit)
        {
            Int32 __destinationIndex    = __index;
            Int32 __structSize          = 0;
            Boolean __bReturnValue      = false;

            do
            {
                // The top-level class length must exist
                if (__destinationIndex + 4 > __indexLimit)
                {
                    break;
                }

                // Get top-level class length
                __structSize = (__wireBytes[__destinationIndex    ] << 24) +
                                   (__wireBytes[__destinationIndex + 1] << 16) +
                                   (__wireBytes[__destinationIndex + 2] <<  8) +
                                   (__wireBytes[__destinationIndex + 3]);
                __destinationIndex += 4;

                // Minimum top-level class size of zero bytes allocated bytes
                if (__structSize <= (4 + 0))
                {
                    break;
                }

                // Verify top-level class bytes is subset of known allocated bytes
                if (__index + __structSize > __indexLimit)
                {
                    break;
                }

                /// --------- Byte de-serialization begins here. ---------
                
                // common data stub must exist
                __indexLimit = (__index + __structSize);
                // Fewer than four bytes left means there is no room for the string length prefix.
                // This counts as success only when nothing at all follows the header, and in that
                // case color keeps its previous value.
                if (__destinationIndex + 4 > __indexLimit)
                {
                    __bReturnValue = (__destinationIndex == __indexLimit);
                    break;                        
                }

                // Get the color field
                {
                    UInt32 __size = (uint)((__wireBytes[__destinationIndex    ] << 24) +
                                           (__wireBytes[__destinationIndex + 1] << 16) +
                                           (__wireBytes[__destinationIndex + 2] <<  8) +
                                           (__wireBytes[__destinationIndex + 3]));
                    __destinationIndex += 4;

                    // Reject a string whose declared length runs past the end of this struct. When
                    // this fails, the struct length is already consumed locally, but __index is
                    // left unchanged.
                    if (__size > (UInt32)(__indexLimit - __destinationIndex))
                    {
                        break;
                    }

                    // A prefix of 0 or 1 carries no characters, so both give an empty string.
                    // Packing never writes a prefix below 1.
                    if (__size > 1)
                    {
                        // The length prefix counts the trailing zero byte, so one byte is dropped.
                        // For example, a prefix of 4 over the bytes 'r','e','d',0 yields "red".
                        color = Encoding.UTF8.GetString(__wireBytes, __destinationIndex, ((Int32) __size) - 1);
                    }
                    else
                    {
                        color = String.Empty;
                    }

                    // advance past the marshaled-length plus marshaled-transmitted length
                    __destinationIndex += (Int32) __size;
                }

                __bReturnValue = true;

                /// --------- Byte de-serialization ends here. ---------
            } while (false);

            if (__bReturnValue == true)
            {
                // Advance by the declared struct length rather than by the bytes actually read, so
                // any trailing bytes inside the struct beyond the color field are skipped, and the
                // caller lands on the next item.
                __index += __structSize;
            }

            return __bReturnValue;
        }

        /// <summary>
        /// Marshal this instance as a byte array, allocating a new byte array.
        /// </summary>
        /// <returns>Marshaled data</returns>
        /// <remarks>
        /// You may pass the byte array to UnpackWireBytes() in order to re-create
        /// another instance of the same type data.
        /// </remarks>
        public Byte[] PackWireBytes()
        {
            Int32 __structSize             = WireByteSize;
            Byte[] __destination        = new Byte[__structSize];
            Int32 __destinationIndex    = 0;
            // The buffer is exactly WireByteSize long, so pack and size calculation must stay in
            // step. If a field is added to one and not the other, the writes overrun.
            PackWireBytes(__destination, ref __destinationIndex, __structSize);
            return __destination;
        }

        /// <summary>
        /// Marshal this instance into the given byte array at the specified index.
        /// </summary>
        /// <param name="__destination">Destination byte array</param>
        /// <param name="__index">Destination byte array index</param>
        /// <remarks>
        /// On return, the index refers to the first byte not written.
        /// </remarks>
        public void PackWireBytes(Byte[] __destination, ref Int32 __index)
        {
            // The caller must have sized __destination with WireByteSize from __index onward.
            // WireByteSize re-encodes color on every call.
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// The size is passed in so the encoding is measured only once per pack. The buffer must
        /// hold that many bytes from __index on, or the writes throw IndexOutOfRangeException
        /// partway through.
        /// </summary>
        private void PackWireBytes(Byte[] __destination, ref Int32 __index, Int32 __structSize)
        {
            /// --------- Byte serialization begins here. ---------

            // Write the buffer length.
            __destination[__index++] = (Byte) (__structSize >> 24);
            __destination[__index++] = (Byte) (__structSize >> 16);
            __destination[__index++] = (Byte) (__structSize >> 8);
            __destination[__index++] = (Byte) (__structSize);

            // Allocate the marshaled-length plus marshaled-string length
            Byte[] __marshalData            = Encoding.UTF8.GetBytes(color);
            // The +1 accounts for the zero terminator written below, and it must agree with the -1
            // applied when unpacking.
            Int32 __marshalDataSize        = __marshalData.Length + 1;
            __destination[__index++] = (Byte) (__marshalDataSize >> 24);
            __destination[__index++] = (Byte) (__marshalDataSize >> 16);
            __destination[__index++] = (Byte) (__marshalDataSize >> 8);
            __destination[__index++] = (Byte) (__marshalDataSize);

            // copy in object data and the trailing null character
            __marshalData.CopyTo(__destination, __index);
            __index += __marshalData.Length;
            __destination[__index++] = (Byte) 0;

            /// --------- Byte serialization ends here. ---------
        }
        #endregion

        #region IBAJsonClass Members
        /// <summary>
        /// Method that marshals this instance to a JSON value instance.
        /// </summary>
        /// <returns>The JSON value</returns>
        public JsonNode ToJson()
        {
            return new JsonObject() { { "color", color } };
        }

        /// <summary>
        /// Method that unmarshals this instancce from a JSON value instance.
        /// </summary>
        /// <param name="jvalue">The wire message</param>
        public void FromJson(JsonNode jvalue)
        {
            // The value must be a JSON string. Whatever is stored here is later encoded by
            // WireByteSize and packing, which need a non-null color.
            color = (String) jvalue[ "color" ];
        }
        #endregion

        /// <summary>
        /// Compare for value equality.
        /// </summary>
        /// <param name="__otherObj">Another instance</param>
        /// <returns>Equality comparison</returns>
        public Boolean ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            /// Handle top-level and direct references.
            if (__otherObj == null)
            {
                return false;
            }
            // A non-null argument of any other type throws InvalidCastException here rather than
            // returning false.
            LightbarConfiguration otherValue = (LightbarConfiguration) __otherObj;
            
            /// Compare user-visible members.
            
            // Compare String fields
            if (color != otherValue.color)
            {
                return false;
            }
            
            
            return true;
        }
    }

    /***********************************************************************/
    /// <summary>
    /// Describes the readonly attribute data type sum:WP1::PersistentData
    /// </summary>
    public sealed class PersistentData : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// The sub-objects are created once and never replaced. Unpacking and FromJson fill them in
        /// place, and the properties hand out these live instances.
        /// </summary>
        private readonly RemoteDevice.PersistentData commonData;

        private readonly DeviceParametersType deviceParameters;

        /// <summary>
        /// sum:WP1::PersistentData constructor
        /// </summary>
        public PersistentData()
        {
            commonData = new RemoteDevice.PersistentData();
            deviceParameters = new DeviceParametersType();
        }

        /// <summary>
        /// PersistentData.commonData field instance
        /// </summary>
        public RemoteDevice.PersistentData CommonData { get { return commonData; } }

        /// <summary>
        /// PersistentData.deviceParameters field instance
        /// </summary>
        public DeviceParametersType DeviceParameters { get { return deviceParameters; } }

        #region IBAWireStructMarshalingClass Members
        /// <summary>
        /// Returns the number of bytes that will be produced if this structure is marshaled.
        /// </summary>
        /// <remarks>
        /// You may call it prior to marshaling, in order to know how many bytes the buffer
        /// needs to be to accomodate the marshaling.
        /// </remarks>
        public Int32 WireByteSize
        {
            get
            {
                /// --------- Byte calculation begins here. ---------
                /// calculate the number of bytes required 
                ///  for a sum:WP1::PersistentData
                Int32 __size = 4 +
                             commonData.WireByteSize +
                             deviceParameters.WireByteSize;
                /// --------- Byte calculation ends here. ---------

                return __size;
            }
        }

        /// <summary>
        /// Returns true if this class implies a constant number of bytes,
        /// or false if it does not.
        /// </summary>
        public Boolean SizeIsConstant
        {
            get { return false; }
        }

        /// <summary>
        /// Returns the static type of this instance.
        /// </summary>
        /// <returns>The type.</returns>
		public Type ValueType()
		{
		    return typeof(PersistentData);
		}

        /// <summary>
        /// Returns this instance.
        /// </summary>
        /// <returns>This instance.</returns>
		public Object AsValue()
		{
		    return this;
		}

        /// <summary>
        /// Position-independent unmarshal operation that unmarshals
        /// from the byte buffer.
        /// </summary>
        /// <param name="__wireBytes">Wire bytes buffer</param>
        /// <returns>Boolean, whether or not the operation was successful</returns>
        /// <remarks>
        /// Unmarshals this instance starting from the first byte in the buffer,
        /// and updates the state of this class.
        /// </remarks>
        public Boolean UnpackWireBytes(Byte[] __wireBytes)
        {
            Int32 __index        = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Position-dependent unmarshal operation that unmarshals
        /// a portion of the byte buffer, starting at the specified index and ending
        /// at a destination index limit. Also updates the index.
        /// </summary>
        /// <param name="__wireBytes">Wire bytes</param>
        /// <param name="__index">Index in wire bytes buffer</param>
        /// <param name="__indexLimit">Index in wire bytes buffer limit</param>
        /// <returns>Boolean, whether or not the operation was successful</returns>
        /// <remarks>
        /// Unmarshals this instance from the buffer starting at the specified index,
        /// updates the state of this class and corresponding portions of the buffer, and
        /// upon successful completion, updates the index so that it refers to the
        /// first unread byte in the buffer.
        /// </remarks>
        public Boolean UnpackWireBytes(Byte[] __wireBytes, ref Int32 __index, Int32 __indexLimit)
        {
            Int32 __destinationIndex    = __index;
            Int32 __structSize          = 0;
            Boolean __bReturnValue      = false;

            do
            {
                // The top-level class length must exist
                if (__destinationIndex + 4 > __indexLimit)
                {
                    break;
                }

                // Get top-level class length
                __structSize = (__wireBytes[__destinationIndex    ] << 24) +
                                   (__wireBytes[__destinationIndex + 1] << 16) +
                                   (__wireBytes[__destinationIndex + 2] <<  8) +
                                   (__wireBytes[__destinationIndex + 3]);
                __destinationIndex += 4;

                // Minimum top-level class size of zero bytes allocated bytes
                if (__structSize <= (4 + 0))
                {
                    break;
                }

                // Verify top-level class bytes is subset of known allocated bytes
                if (__index + __structSize > __indexLimit)
                {
                    break;
                }

                /// --------- Byte de-serialization begins here. ---------
                
                // common data class must exist
                __indexLimit = (__index + __structSize);
                // A struct that ends right after its header succeeds and leaves both children
                // unchanged.
                if (__destinationIndex == __indexLimit)
                {
                    __bReturnValue = true;
                    break;
                }
                
                // The children must be read in the same order they are packed: common data first,
                // then device parameters.
                if (!(commonData.UnpackWireBytes(__wireBytes, ref __destinationIndex, __indexLimit)))
                {
                    break;
                }

                // WP1 options class must exist
                if (__destinationIndex == __indexLimit)
                {
                    __bReturnValue = true;
                    break;
                }
                
                // Each child is bounded by this struct's limit and advances __destinationIndex by
                // its own declared length.
                if (!(deviceParameters.UnpackWireBytes(__wireBytes, ref __destinationIndex, __indexLimit)))
                {
                    break;
                }

                __bReturnValue = true;

                /// --------- Byte de-serialization ends here. ---------
            } while (false);

            // As with the other structs, the index advances by the outer declared length, so bytes
            // after the last child are skipped.
            if (__bReturnValue == true)
            {
                __index += __structSize;
            }

            return __bReturnValue;
        }

        /// <summary>
        /// Marshal this instance as a byte array, allocating a new byte array.
        /// </summary>
        /// <returns>Marshaled data</returns>
        /// <remarks>
        /// You may pass the byte array to UnpackWireBytes() in order to re-create
        /// another instance of the same type data.
        /// </remarks>
        public Byte[] PackWireBytes()
        {
            Int32 __structSize             = WireByteSize;
            Byte[] __destination        = new Byte[__structSize];
            Int32 __destinationIndex    = 0;
            PackWireBytes(__destination, ref __destinationIndex, __structSize);
            return __destination;
        }

        /// <summary>
        /// Marshal this instance into the given byte array at the specified index.
        /// </summary>
        /// <param name="__destination">Destination byte array</param>
        /// <param name="__index">Destination byte array index</param>
        /// <remarks>
        /// On return, the index refers to the first byte not written.
        /// </remarks>
        public void PackWireBytes(Byte[] __destination, ref Int32 __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// The children write their own length prefixes. The outer size passed in must equal 4 plus
        /// both child sizes, or the outer length word disagrees with what was written.
        /// </summary>
        private void PackWireBytes(Byte[] __destination, ref Int32 __index, Int32 __structSize)
        {
            /// --------- Byte serialization begins here. ---------

            // Write the buffer length.
            __destination[__index++] = (Byte) (__structSize >> 24);
            __destination[__index++] = (Byte) (__structSize >> 16);
            __destination[__index++] = (Byte) (__structSize >> 8);
            __destination[__index++] = (Byte) (__structSize);

            // The order must match UnpackWireBytes, which expects the common data before the
            // device parameters.
            commonData.PackWireBytes(__destination, ref __index);
            
            deviceParameters.PackWireBytes(__destination, ref __index);
            
            /// --------- Byte serialization ends here. ---------
        }
        #endregion

        #region IBAJsonClass Members
        /// <summary>
        /// Method that marshals this instance to a JSON value instance.
        /// </summary>
        /// <returns>The JSON value</returns>
        public JsonNode ToJson()
        {
            return new JsonObject() { { "commonData", commonData.ToJson() }, { "deviceParameters", deviceParameters.ToJson() } };
        }

        /// <summary>
        /// Method that unmarshals this instancce from a JSON value instance.
        /// </summary>
        /// <param name="jvalue">The wire message</param>
        public void FromJson(JsonNode jvalue)
        {
            // Both keys must be present. Each child reads its own object in place.
            commonData.FromJson(jvalue["commonData"]);
            deviceParameters.FromJson(jvalue["deviceParameters"]);
        }
        #endregion

        /// <summary>
        /// Compare for value equality.
        /// </summary>
        /// <param name="__otherObj">Another instance</param>
        /// <returns>Equality comparison</returns>
        public Boolean ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            /// Handle top-level and direct references.
            if (__otherObj == null)
            {
                return false;
            }
            // A non-null argument of another type throws InvalidCastException.
            PersistentData otherValue = (PersistentData) __otherObj;
            
            /// Compare user-visible members.
            
            // Compare CommonData fields
            if (!(commonData.ValueEquals(otherValue.commonData)))
            {
                return false;
            }

            // Compare DeviceParameters fields
            if (!(deviceParameters.ValueEquals(otherValue.deviceParameters)))
            {
                return false;
            }
            
            return true;
        }
    }

    /***********************************************************************/
    /// <summary>
    /// Describes the readonly attribute data type sum:WP1::TitleConfiguration
    /// </summary>
    public sealed class TitleConfiguration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private String titleText;

        /// <summary>
        /// sum:WP1::TitleConfiguration constructor
        /// </summary>
        public TitleConfiguration()
        {
            titleText = String.Empty;
        }

        /// <summary>
        /// TitleConfiguration field titleText
        /// </summary>
        /// <remarks>
        /// A string property
        /// </remarks>
        public String TitleText
        {
            get { return titleText; }
            set { titleText = value; }
        }

        #region IBAWireStructMarshalingClass Members
        /// <summary>
        /// Returns the number of bytes that will be produced if this structure is marshaled.
        /// </summary>
        /// <remarks>
        /// You may call it prior to marshaling, in order to know how many bytes the buffer
        /// needs to be to accomodate the marshaling.
        /// </remarks>
        public Int32 WireByteSize
        {
            get
            {
                /// --------- Byte calculation begins here. ---------
                /// calculate the number of bytes required 
                ///  for a sum:WP1::TitleConfiguration
                Int32 __size = 4 +
                             (Encoding.UTF8.GetBytes(titleText).Length + 1 + 4);
                /// --------- Byte calculation ends here. ---------

                return __size;
            }
        }

        /// <summary>
        /// Returns true if this class implies a constant number of bytes,
        /// or false if it does not.
        /// </summary>
        public Boolean SizeIsConstant
        {
            get { return false; }
        }

        /// <summary>
        /// Returns the static type of this instance.
        /// </summary>
        /// <returns>The type.</returns>
		public Type ValueType()
		{
		    return typeof(TitleConfiguration);
		}

        /// <summary>
        /// Returns this instance.
        /// </summary>
        /// <returns>This instance.</returns>
		public Object AsValue()
		{
		    return this;
		}

        /// <summary>
        /// Position-independent unmarshal operation that unmarshals
        /// from the byte buffer.
        /// </summary>
        /// <param name="__wireBytes">Wire bytes buffer</param>
        /// <returns>Boolean, whether or not the operation was successful</returns>
        /// <remarks>
        /// Unmarshals this instance starting from the first byte in the buffer,
        /// and updates the state of this class.
        /// </remarks>
        public Boolean UnpackWireBytes(Byte[] __wireBytes)
        {
            Int32 __index        = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Position-dependent unmarshal operation that unmarshals
        /// a portion of the byte buffer, starting at the specified index and ending
        /// at a destination index limit. Also updates the index.
        /// </summary>
        /// <param name="__wireBytes">Wire bytes</param>
        /// <param name="__index">Index in wire bytes buffer</param>
        /// <param name="__indexLimit">Index in wire bytes buffer limit</param>
        /// <returns>Boolean, whether or not the operation was successful</returns>
        /// <remarks>
        /// Unmarshals this instance from the buffer starting at the specified index,
        /// updates the state of this class and corresponding portions of the buffer, and
        /// upon successful completion, updates the index so that it refers to the
        /// first unread byte in the buffer.
        /// </remarks>
        public Boolean UnpackWireBytes(Byte[] __wireBytes, ref Int32 __index, Int32 __indexLimit)
        {
            Int32 __destinationIndex    = __index;
            Int32 __structSize          = 0;
            Boolean __bReturnValue      = false;

            do
            {
                // The top-level class length must exist
                if (__destinationIndex + 4 > __indexLimit)
                {
                    break;
                }

                // Get top-level class length
                __structSize = (__wireBytes[__destinationIndex    ] << 24) +
                                   (__wireBytes[__destinationIndex + 1] << 16) +
                                   (__wireBytes[__destinationIndex + 2] <<  8) +
                                   (__wireBytes[__destinationIndex + 3]);
                __destinationIndex += 4;

                // Minimum top-level class size of zero bytes allocated bytes
                if (__structSize <= (4 + 0))
                {
                    break;
                }

                // Verify top-level class bytes is subset of known allocated bytes
                if (__index + __structSize > __indexLimit)
                {
                    break;
                }

                /// --------- Byte de-serialization begins here. ---------
                
                // common data stub must exist
                __indexLimit = (__index + __structSize);
                // Success with no field bytes leaves titleText at its previous value.
                if (__destinationIndex + 4 > __indexLimit)
                {
                    __bReturnValue = (__destinationIndex == __indexLimit);
                    break;                        
                }

                // Get the titleText field
                {
                    UInt32 __size = (uint)((__wireBytes[__destinationIndex    ] << 24) +
                                           (__wireBytes[__destinationIndex + 1] << 16) +
                                           (__wireBytes[__destinationIndex + 2] <<  8) +
                                           (__wireBytes[__destinationIndex + 3]));
                    __destinationIndex += 4;

                    // Reject a title whose declared length runs past the struct end. The caller's
                    // index is unchanged on failure.
                    if (__size > (UInt32)(__indexLimit - __destinationIndex))
                    {
                        break;
                    }

                    if (__size > 1)
                    {
                        // Drop the counted zero terminator. A prefix of 6 over "Lobby" and 0
                        // yields "Lobby".
                        titleText = Encoding.UTF8.GetString(__wireBytes, __destinationIndex, ((Int32) __size) - 1);
                    }
                    else
                    {
                        titleText = String.Empty;
                    }

                    // advance past the marshaled-length plus marshaled-transmitted length
                    __destinationIndex += (Int32) __size;
                }

                __bReturnValue = true;

                /// --------- Byte de-serialization ends here. ---------
            } while (false);

            if (__bReturnValue == true)
            {
                // Advance by the declared length, skipping any trailing bytes within the struct.
                __index += __structSize;
            }

            return __bReturnValue;
        }

        /// <summary>
        /// Marshal this instance as a byte array, allocating a new byte array.
        /// </summary>
        /// <returns>Marshaled data</returns>
        /// <remarks>
        /// You may pass the byte array to UnpackWireBytes() in order to re-create
        /// another instance of the same type data.
        /// </remarks>
        public Byte[] PackWireBytes()
        {
            Int32 __structSize             = WireByteSize;
            Byte[] __destination        = new Byte[__structSize];
            Int32 __destinationIndex    = 0;
            PackWireBytes(__destination, ref __destinationIndex, __structSize);
            return __destination;
        }

        /// <summary>
        /// Marshal this instance into the given byte array at the specified index.
        /// </summary>
        /// <param name="__destination">Destination byte array</param>
        /// <param name="__index">Destination byte array index</param>
        /// <remarks>
        /// On return, the index refers to the first byte not written.
        /// </remarks>
        public void PackWireBytes(Byte[] __destination, ref Int32 __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// The buffer must hold WireByteSize bytes from __index, and the size is computed once by
        /// the caller.
        /// </summary>
        private void PackWireBytes(Byte[] __destination, ref Int32 __index, Int32 __structSize)
        {
            /// --------- Byte serialization begins here. ---------

            // Write the buffer length.
            __destination[__index++] = (Byte) (__structSize >> 24);
            __destination[__index++] = (Byte) (__structSize >> 16);
            __destination[__index++] = (Byte) (__structSize >> 8);
            __destination[__index++] = (Byte) (__structSize);

            // Allocate the marshaled-length plus marshaled-string length
            Byte[] __marshalData            = Encoding.UTF8.GetBytes(titleText);
            // The +1 for the terminator pairs with the -1 on unpack.
            Int32 __marshalDataSize        = __marshalData.Length + 1;
            __destination[__index++] = (Byte) (__marshalDataSize >> 24);
            __destination[__index++] = (Byte) (__marshalDataSize >> 16);
            __destination[__index++] = (Byte) (__marshalDataSize >> 8);
            __destination[__index++] = (Byte) (__marshalDataSize);

            // copy in object data and the trailing null character
            __marshalData.CopyTo(__destination, __index);
            __index += __marshalData.Length;
            __destination[__index++] = (Byte) 0;

            /// --------- Byte serialization ends here. ---------
        }
        #endregion

        #region IBAJsonClass Members
        /// <summary>
        /// Method that marshals this instance to a JSON value instance.
        /// </summary>
        /// <returns>The JSON value</returns>
        public JsonNode ToJson()
        {
            return new JsonObject() { { "titleText", titleText } };
        }

        /// <summary>
        /// Method that unmarshals this instancce from a JSON value instance.
        /// </summary>
        /// <param name="jvalue">The wire message</param>
        public void FromJson(JsonNode jvalue)
        {
            // The value must be a JSON string, and it is later encoded for size and packing.
            titleText = (String) jvalue[ "titleText" ];
        }
        #endregion

        /// <summary>
        /// Compare for value equality.
        /// </summary>
        /// <param name="__otherObj">Another instance</param>
        /// <returns>Equality comparison</returns>
        public Boolean ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            /// Handle top-level and direct references.
            if (__otherObj == null)
            {
                return false;
            }
            // A mismatched type throws InvalidCastException instead of returning false.
            TitleConfiguration otherValue = (TitleConfiguration) __otherObj;
            
            /// Compare user-visible members.
            
            // Compare String fields
            if (titleText != otherValue.titleText)
            {
                return false;
            }
            
            
            return true;
        }
    }
}
