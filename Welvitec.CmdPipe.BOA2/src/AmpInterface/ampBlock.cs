namespace Welvitec.CmdPipe.BOA2.AmpInterface
{
    using System.Text.Json.Nodes;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using Welvitec.CmdPipe.BOA2.ClassCode;
    using Welvitec.CmdPipe.BOA2.DataInterface;
    using Welvitec.CmdPipe.BOA2.BlockInterface;

    #region NonConfig (BEGIN)

    /// <summary>
    /// Non-configurable amplifier channel information.
    /// </summary>
    public sealed class NonConfigAmplifiedChannelAttrs: IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        // The value of k_outputCurrentLevel.
        private float outputCurrentLevel;
        // The value of k_outputVoltageLevel.
        private float outputVoltageLevel;
        // The value of k_outputImpedanceLevel.
        private float outputImpedanceLevel;
        // The value of inputLevel.
        private float inputLevel;
        // The value of k_limiterAttenuationLevel.
        private float limiterAttenuationLevel;
        // The value of ampTrim.
        private float ampTrim;

        // Default constructor.
        public NonConfigAmplifiedChannelAttrs()
        {
            // All readings start at zero, so a new instance packs to the 28-byte header-plus-zeros
            // record.
            outputCurrentLevel = 0;
            outputVoltageLevel = 0;
            outputImpedanceLevel = 0;
            inputLevel = 0;
            limiterAttenuationLevel = 0;
            ampTrim = 0;
        }

        /// <summary>
        /// The value of k_outputCurrentLevel.
        /// </summary>
        public float OutputCurrentLevel
        {
            get
            {
                return outputCurrentLevel;
            }
            set
            {
                outputCurrentLevel = value;
            }
        }

        /// <summary>
        /// The value of k_outputVoltageLevel.
        /// </summary>
        public float OutputVoltageLevel
        {
            get
            {
                return outputVoltageLevel;
            }
            set
            {
                outputVoltageLevel = value;
            }
        }

        /// <summary>
        /// The value of k_outputImpedanceLevel.
        /// </summary>
        public float OutputImpedanceLevel
        {
            get
            {
                return outputImpedanceLevel;
            }
            set
            {
                outputImpedanceLevel = value;
            }
        }

        /// <summary>
        /// The value of inputLevel.
        /// </summary>
        public float InputLevel
        {
            get
            {
                return inputLevel;
            }
            set
            {
                inputLevel = value;
            }
        }

        /// <summary>
        /// The value of k_limiterAttenuationLevel.
        /// </summary>
        public float LimiterAttenuationLevel
        {
            get
            {
                return limiterAttenuationLevel;
            }
            set
            {
                limiterAttenuationLevel = value;
            }
        }

        /// <summary>
        /// The value of ampTrim.
        /// </summary>
        public float AmpTrim
        {
            get
            {
                return ampTrim;
            }
            set
            {
                ampTrim = value;
            }
        }

        /// <summary>
        /// The value WireByteSize indicates the number of bytes in the stream that is ultimately passed between host & target.
        /// </summary>
        public int WireByteSize
        {
            get
            {
                // 4 bytes of length prefix plus 6 floats of 4 bytes each: 4 + 24 = 28.
                return 28;
            }
        }

        /// <summary>
        /// The value SizeIsConstant is true, indicating that the WireByteSize, and thus, the structure size is known and
        /// may not be changing as a result of annother related attribute assignment.
        /// </summary>
        public bool SizeIsConstant
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// The type of the object that this interface defines.
        /// </summary>
        /// <returns>The type of the implementing class.</returns>
        public Type ValueType()
        {
            return typeof(NonConfigAmplifiedChannelAttrs);
        }

        /// <summary>
        /// This objects value.
        /// </summary>
        /// <returns>The value of the implementing class.</returns>
        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Method name:  UnpackWireBytes
        /// 
        /// Parameters:
        /// 	byte[] __wireBytes - source bytes from target-host marshaling
        /// Returns:
        /// 	true if unmarhsaled succesfully; false otherwise
        /// 
        /// Converts the byte stream either from the host for out from the target into the value of the struct instance.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            // Unpacks from the start of the array, using the whole array as the limit.
            int __currentIndex = 0;
            return UnpackWireBytes(__wireBytes, ref __currentIndex, __wireBytes.Length);
        }

        /// <summary>
        ///  Parameters:
        /// 	byte[] __wireBytes - source bytes from target-host marshling
        ///     int __currentIndex - index into stream (passed by address)
        ///     int __indexLimit - valid stream length limit (stream may be longer than valid stream)
        /// Returns:
        /// 	true if unmarhsaled succesfully; false otherwise
        /// Notes:
        /// Unpacks the wire data once the size is known.  This method is to be principally called by an aggregated structure's
        /// UnpackWireBytes(byte[], ref int, int) method.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            // The __packetStreamLength is the length of bytes pulled off __wireBytes for this struct.
            int __packetStreamLength = 0;
            // The __currentIndex is our local index.
            int __currentIndex = __index;

            bool __ReadSingle(ref float __value)
            {
                // A float is read only if all four bytes lie inside the limit; on failure the
                // index is left where it was and the field keeps its old value.
                if ((__currentIndex + 4) > __indexLimit)
                {
                    return false;
                }
                // The wire carries each float most significant byte first, so the four bytes are
                // fed to BitConverter in reverse; this gives the right value where BitConverter
                // reads least significant byte first, as on little-endian hosts.
                __value = System.BitConverter.ToSingle(new byte[] { __wireBytes[__currentIndex + 3], __wireBytes[__currentIndex + 2], __wireBytes[__currentIndex + 1], __wireBytes[__currentIndex + 0] }, 0);
                __currentIndex += 4;
                return true;
            }

            // At least the 4-byte length prefix must be present, or the unpack fails without
            // reading anything.
            bool __retVal = (__currentIndex + 4) <= __indexLimit;
            if (__retVal)
            {
                // The length prefix is a big-endian 32-bit count of the whole record, including
                // these 4 bytes.
                __packetStreamLength = (__wireBytes[__currentIndex] << 24)
                    | (__wireBytes[__currentIndex + 1] << 16)
                    | (__wireBytes[__currentIndex + 2] << 8)
                    | __wireBytes[__currentIndex + 3];
                __currentIndex += 4;
                // The length prefix counts itself, so a record with any payload declares more than
                // 4 bytes, and the whole declared record must fit before the caller's limit. For
                // example, a full record declares 28: 4 for the prefix and 6 floats of 4 bytes.
                if (__packetStreamLength <= 4 || (__index + __packetStreamLength) > __indexLimit)
                {
                    __retVal = false;
                }
                else
                {
                    // The limit is narrowed to this record, so a short record can never make the
                    // reads run on into whatever follows it in the stream.
                    __indexLimit = __index + __packetStreamLength;
                    // A record that stops exactly on a field boundary still unpacks successfully;
                    // the fields it leaves out keep their previous values. A record that stops
                    // partway through a field fails.
                    __retVal = (__ReadSingle(ref outputCurrentLevel)
                        && __ReadSingle(ref outputVoltageLevel)
                        && __ReadSingle(ref outputImpedanceLevel)
                        && __ReadSingle(ref inputLevel)
                        && __ReadSingle(ref limiterAttenuationLevel)
                        && __ReadSingle(ref ampTrim))
                        || __currentIndex == __indexLimit;
                }
            }
            // The caller's index moves by the declared length, not by the bytes actually read, so
            // extra trailing bytes in a longer record are skipped and the next record is still
            // found. On failure the caller's index is not moved.
            if (__retVal) __index += __packetStreamLength;
            return __retVal;
        }

        /// <summary>
        /// Method name:  PackWireBytes
        /// 
        /// Parameters:
        /// 	None
        /// Returns:
        /// 	wire data for the target or host
        /// 
        /// Converts the struct instance into the byte stream, ready for transmission by streaming operations.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            byte[] __destination = new byte[__structSize];
            int __index = 0;
            PackWireBytes(__destination, ref __index, __structSize);
            return __destination;
        }
    
        /// <summary>
        /// Parameters:
        /// 	byte[] __destination	- the buffer to concatinate struct data to
        /// 	ref int __index		- the current write position
        /// 
        /// Packs and concatinates data into the stream.
        /// Should be invoked as last member function of aggregates
        /// (typically a struct or class) to pack its own data into
        /// the destination stream.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }
        /// <summary>
        /// The caller must leave WireByteSize bytes free from the index on; the index ends up
        /// advanced by exactly that many. Field order here must match the read order in
        /// UnpackWireBytes.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // Writes the record length first, big-endian, counting these 4 bytes; the reader
            // checks this value against its limit before reading any field.
            __destination[__index++] = (byte) (__structSize >> 24);
            __destination[__index++] = (byte) (__structSize >> 16);
            __destination[__index++] = (byte) (__structSize >> 8);
            __destination[__index++] = (byte) (__structSize);

            // Each float is written most significant byte first, the reverse of BitConverter's
            // order on little-endian hosts, matching the reversal done when reading.
            byte[] __outputCurrentLevel = BitConverter.GetBytes(outputCurrentLevel);
            __destination[__index++] = __outputCurrentLevel[3];
            __destination[__index++] = __outputCurrentLevel[2];
            __destination[__index++] = __outputCurrentLevel[1];
            __destination[__index++] = __outputCurrentLevel[0];
            byte[] __outputVoltageLevel = BitConverter.GetBytes(outputVoltageLevel);
            __destination[__index++] = __outputVoltageLevel[3];
            __destination[__index++] = __outputVoltageLevel[2];
            __destination[__index++] = __outputVoltageLevel[1];
            __destination[__index++] = __outputVoltageLevel[0];
            byte[] __outputImpedanceLevel = BitConverter.GetBytes(outputImpedanceLevel);
            __destination[__index++] = __outputImpedanceLevel[3];
            __destination[__index++] = __outputImpedanceLevel[2];
            __destination[__index++] = __outputImpedanceLevel[1];
            __destination[__index++] = __outputImpedanceLevel[0];
            byte[] __inputLevel = BitConverter.GetBytes(inputLevel);
            __destination[__index++] = __inputLevel[3];
            __destination[__index++] = __inputLevel[2];
            __destination[__index++] = __inputLevel[1];
            __destination[__index++] = __inputLevel[0];
            byte[] __limiterAttenuationLevel = BitConverter.GetBytes(limiterAttenuationLevel);
            __destination[__index++] = __limiterAttenuationLevel[3];
            __destination[__index++] = __limiterAttenuationLevel[2];
            __destination[__index++] = __limiterAttenuationLevel[1];
            __destination[__index++] = __limiterAttenuationLevel[0];
            byte[] __ampTrim = BitConverter.GetBytes(ampTrim);
            __destination[__index++] = __ampTrim[3];
            __destination[__index++] = __ampTrim[2];
            __destination[__index++] = __ampTrim[1];
            __destination[__index++] = __ampTrim[0];
        }

        /// <summary>
        /// Method name:  ToJson
        /// 
        /// Returns:
        /// 	the members as a JSON object
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject
            {
                ["outputCurrentLevel"] = (JsonNode)outputCurrentLevel,
                ["outputVoltageLevel"] = (JsonNode)outputVoltageLevel,
                ["outputImpedanceLevel"] = (JsonNode)outputImpedanceLevel,
                ["inputLevel"] = (JsonNode)inputLevel,
                ["limiterAttenuationLevel"] = (JsonNode)limiterAttenuationLevel,
                ["ampTrim"] = (JsonNode)ampTrim,
            };
        }

        /// <summary>
        /// Method name:  FromJson(JsonNode jvalue)
        /// 
        /// Parameters:
        /// 	JsonNode jvalue - the JSON input as a JsonValue
        /// Returns:
        /// 	None
        /// 
        /// Fills the members from the properties of the JSON object.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            // Each property is read by the same name ToJson writes, so a ToJson result
            // round-trips.
            outputCurrentLevel = (float)jvalue["outputCurrentLevel"];
            outputVoltageLevel = (float)jvalue["outputVoltageLevel"];
            outputImpedanceLevel = (float)jvalue["outputImpedanceLevel"];
            inputLevel = (float)jvalue["inputLevel"];
            limiterAttenuationLevel = (float)jvalue["limiterAttenuationLevel"];
            ampTrim = (float)jvalue["ampTrim"];
        }

        /// <summary>
        /// Parameters:
        /// 	IBAWireStructMarshalingClass __otherObj
        /// Returns:
        /// 	true or false
        /// 
        /// Performs an aggregated value compare for the struct type.
        /// Return:  true if all members match; false otherwise.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) return false;
            // The other object must be this same type, or the cast throws InvalidCastException.
            NonConfigAmplifiedChannelAttrs a = (NonConfigAmplifiedChannelAttrs)__otherObj;
            // Floats are compared with !=, so a NaN field never matches, and an instance holding
            // NaN is not equal even to itself.
            if (this.outputCurrentLevel != a.outputCurrentLevel) return false;
            if (this.outputVoltageLevel != a.outputVoltageLevel) return false;
            if (this.outputImpedanceLevel != a.outputImpedanceLevel) return false;
            if (this.inputLevel != a.inputLevel) return false;
            if (this.limiterAttenuationLevel != a.limiterAttenuationLevel) return false;
            if (this.ampTrim != a.ampTrim) return false;
            return true;
        }
    }

    /// <summary>
    /// Non-configurable amplifier block information.
    /// </summary>
    public sealed class NonConfigData: IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        // The value of k_protectionDisabled.
        private bool protectionDisabled;
        // The value of k_ampD2PollingDisabled.
        private bool ampD2PollingDisabled;
        // The value of amplifiedChannels.
        private readonly List<NonConfigAmplifiedChannelAttrs> amplifiedChannels;

       // Default constructor.
        public NonConfigData()
        {
            protectionDisabled = false;
            ampD2PollingDisabled = false;
            // Starts with no channels, so a new instance packs to 16 bytes.
            amplifiedChannels = new List<NonConfigAmplifiedChannelAttrs>();
        }

        /// <summary>
        /// The value of k_protectionDisabled.
        /// </summary>
        public bool ProtectionDisabled
        {
            get
            {
                return protectionDisabled;
            }
            set
            {
                protectionDisabled = value;
            }
        }

        /// <summary>
        /// The value of k_ampD2PollingDisabled.
        /// </summary>
        public bool AmpD2PollingDisabled
        {
            get
            {
                return ampD2PollingDisabled;
            }
            set
            {
                ampD2PollingDisabled = value;
            }
        }

        /// <summary>
        /// The value of amplifiedChannels.
        /// </summary>
        public List<NonConfigAmplifiedChannelAttrs> AmplifiedChannels
        {
            get
            {
                return amplifiedChannels;
            }
        }

        /// <summary>
        /// The value WireByteSize indicates the number of bytes in the stream that is ultimately passed between host & target.
        /// </summary>
        public int WireByteSize
        {
            get
            {
                // 12 covers the 4-byte length prefix and two 4-byte booleans; then a 4-byte
                // channel count and 28 bytes per channel. For example, 2 channels give 12 + 4 + 2
                // * 28 = 72 bytes.
                return 12 + ((4) + (((amplifiedChannels).Count) * (28)));
            }
        }

        /// <summary>
        /// The value SizeIsConstant is false, indicating that the WireByteSize, and thus, the structure size is not a known constant
        /// value, but will change at runtime as a result of attribute sets; for example:  strings or resizable enums or arrays.
        /// </summary>
        public bool SizeIsConstant
        {
            get
            {
                // The size depends on how many channels the list holds.
                return false;
            }
        }

        /// <summary>
        /// The type of the object that this interface defines.
        /// </summary>
        /// <returns>The type of the implementing class.</returns>
        public Type ValueType()
        {
            return typeof(NonConfigData);
        }

        /// <summary>
        /// This objects value.
        /// </summary>
        /// <returns>The value of the implementing class.</returns>
        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Method name:  UnpackWireBytes
        /// 
        /// Parameters:
        /// 	byte[] __wireBytes - source bytes from target-host marshling
        /// Returns:
        /// 	true if unmarhsaled succesfully; false otherwise
        /// 
        /// Converts the byte stream either from the host for out from the target into the value of the struct instance.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __currentIndex = 0;
            return UnpackWireBytes(__wireBytes, ref __currentIndex, __wireBytes.Length);
        }

        /// <summary>
        /// Parameters:
        /// 	byte[] __wireBytes - source bytes from target-host marshling
        ///     int __currentIndex - index into stream (passed by address)
        ///     int __indexLimit - valid stream length limit (stream may be longer than valid stream)
        /// Returns:
        /// 	true if unmarhsaled succesfully; false otherwise
        /// Notes:
        /// Unpacks the wire data once the size is known.  This method is to be principally called by an aggregated structure's
        /// UnpackWireBytes(byte[], ref int, int) method.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            // The __packetStreamLength is the length of bytes pulled off __wireBytes for this struct.
            int __packetStreamLength = 0;
            // The __currentIndex is our local index.
            int __currentIndex = __index;

            bool __ReadBool(ref bool __value)
            {
                if ((__currentIndex + 4) > __indexLimit)
                {
                    return false;
                }
                // A boolean occupies 4 bytes on the wire and reads as true if any of them is
                // non-zero, so a value other than 0 or 1 is still accepted.
                __value = (0 != __wireBytes[__currentIndex])
                    || (0 != __wireBytes[__currentIndex + 1])
                    || (0 != __wireBytes[__currentIndex + 2])
                    || (0 != __wireBytes[__currentIndex + 3]);
                __currentIndex += 4;
                return true;
            }

            bool __retVal = (__currentIndex + 4) <= __indexLimit;
            if (__retVal)
            {
                __packetStreamLength = (__wireBytes[__currentIndex] << 24)
                    | (__wireBytes[__currentIndex + 1] << 16)
                    | (__wireBytes[__currentIndex + 2] << 8)
                    | __wireBytes[__currentIndex + 3];
                __currentIndex += 4;
                // The declared length counts its own 4 bytes and must fit before the caller's
                // limit.
                if (__packetStreamLength <= 4 || (__index + __packetStreamLength) > __indexLimit)
                {
                    __retVal = false;
                }
                else
                {
                    __indexLimit = __index + __packetStreamLength;
                    // If either boolean cannot be read, the record still counts as good only when
                    // it ends exactly at that point; the channel list is then left untouched.
                    if (!(__ReadBool(ref protectionDisabled) && __ReadBool(ref ampD2PollingDisabled)))
                    {
                        // The booleans and any channels that come before the limit are kept even
                        // when the result here is false.
                        __retVal = __currentIndex == __indexLimit;
                    }
                    else if (__currentIndex != __indexLimit
                        && !__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, amplifiedChannels))
                    {
                        __retVal = false;
                    }
                }
            }
            // As with a channel record, the caller's index moves by the declared length, so
            // unknown trailing bytes are skipped.
            if (__retVal) __index += __packetStreamLength;
            return __retVal;
        }

        /// <summary>
        /// Method name:  PackWireBytes
        /// 
        /// Parameters:
        /// 	None
        /// Returns:
        /// 	wire data for the target or host
        /// 
        /// Converts the struct instance into the byte stream, ready for transmission by streaming operations.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            byte[] __destination = new byte[__structSize];
            int __index = 0;
            PackWireBytes(__destination, ref __index, __structSize);
            return __destination;
        }
    
        /// <summary>
        /// Parameters:
        /// 	byte[] __destination	- the buffer to concatinate struct data to
        /// 	ref int __index		- the current write position
        /// 
        /// Packs and concatinates data into the stream.
        /// Should be invoked as last member function of aggregates
        /// (typically a struct or class) to pack its own data into
        /// the destination stream.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }
        /// <summary>
        /// The size passed in is read before packing, so the channel list must not change until
        /// packing ends, or the bytes written will not match the prefix.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte) (__structSize >> 24);
            __destination[__index++] = (byte) (__structSize >> 16);
            __destination[__index++] = (byte) (__structSize >> 8);
            __destination[__index++] = (byte) (__structSize);

            // Each boolean goes out as three zero bytes followed by 0 or 1, which gives a 4-byte
            // big-endian value that the reader decodes as non-zero for true.
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte) (this.protectionDisabled ? 1 : 0);
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte) (this.ampD2PollingDisabled ? 1 : 0);
            // The channel count and the channels come last, matching the read order.
            __PackHelper1(this.amplifiedChannels, __destination, ref __index);
        }

        /// <summary>
        /// Method name:  ToJson
        /// 
        /// Returns:
        /// 	the members as a JSON object, with the channels as a JSON array
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject
            {
                ["protectionDisabled"] = (JsonNode)protectionDisabled,
                ["ampD2PollingDisabled"] = (JsonNode)ampD2PollingDisabled,
                ["amplifiedChannels"] = __ToJsonHelper1(amplifiedChannels),
            };
        }

        /// <summary>
        /// Method name:  FromJson(JsonNode jvalue)
        /// 
        /// Parameters:
        /// 	JsonNode jvalue - the JSON input as a JsonValue
        /// Returns:
        /// 	None
        /// 
        /// Fills the members from the properties of the JSON object and appends the channels it lists.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            // JSON property names match the ones ToJson writes, so a ToJson result can be read
            // back here.
            protectionDisabled = (bool)jvalue["protectionDisabled"];
            ampD2PollingDisabled = (bool)jvalue["ampD2PollingDisabled"];
            // Channels from the JSON array are appended to the existing list, not put in place of
            // it.
            __FromJsonHelper1(jvalue["amplifiedChannels"], amplifiedChannels);
        }

        private JsonNode __ToJsonHelper1(List<NonConfigAmplifiedChannelAttrs> __member)
        {
            JsonArray __a = new JsonArray();
            // Channels keep their list order in the array, which FromJson relies on to rebuild
            // them in the same order.
            foreach (NonConfigAmplifiedChannelAttrs __item in __member)
            {
                __a.Add(__item.ToJson());
            }
            return __a;
        }

        private void __FromJsonHelper1(JsonNode jvalue, List<NonConfigAmplifiedChannelAttrs> __l)
        {
            // The channels value must be a JSON array; each element becomes a new channel in array
            // order.
            foreach (JsonNode __jo in (JsonArray)jvalue)
            {
                NonConfigAmplifiedChannelAttrs __o = new NonConfigAmplifiedChannelAttrs();
                __o.FromJson(__jo);
                __l.Add(__o);
            }
        }

        /// <summary>
        /// Parameters:
        /// 	IBAWireStructMarshalingClass __otherObj
        /// Returns:
        /// 	true or false
        /// 
        /// Performs an aggregated value compare for the struct type.
        /// Return:  true if all members and all channels match; false otherwise.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) return false;
            // The other object must be this same type, or the cast throws InvalidCastException.
            NonConfigData a = (NonConfigData)__otherObj;
            if (this.protectionDisabled != a.protectionDisabled) return false;
            if (this.ampD2PollingDisabled != a.ampD2PollingDisabled) return false;
            // Channels must match in count and in order.
            if (!__CompareHelper1(this.amplifiedChannels, a.amplifiedChannels)) return false;
            return true;
        }

        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<NonConfigAmplifiedChannelAttrs> __sequenceList)
        {
            bool __retVal = true;
            if ((__currentIndex + 4) <= __indexLimit)
            {
                // The channel count is an unsigned big-endian 32-bit value. The loop trusts it
                // only as an upper bound, because it also stops at the limit.
                UInt32 __size = (((UInt32)(__wireBytes[__currentIndex++])) << 24)
                    + (UInt32)((((UInt32)(__wireBytes[__currentIndex++])) << 16)
                    + (UInt32)(((UInt32)(__wireBytes[__currentIndex++])) << 8) + ((UInt32)__wireBytes[__currentIndex++]));
                for (int __count = 0; __count < __size; ++__count)
                {
                    NonConfigAmplifiedChannelAttrs __u = new NonConfigAmplifiedChannelAttrs();
                    // Reaching the limit before the count is used up ends the list successfully,
                    // so a record may hold fewer channels than it declares.
                    if (__currentIndex == __indexLimit)
                    {
                        __retVal = true;
                        break;
                    }
                    else if (!__u.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        __retVal = false;
                        break;
                    }
                    // A channel is added only after it unpacks fully; channels added before a
                    // failure stay in the list.
                    __sequenceList.Add(__u);
                }
                return __retVal;
            }
            // Fewer than 4 bytes left for the count is a failure.
            return false;
        }
        private void __PackHelper1(List<NonConfigAmplifiedChannelAttrs> __member, byte[] __destination, ref int __index)
        {
                // The count is written big-endian, ahead of the channels, and is the value the
                // reader treats as its upper bound.
                int __size = __member.Count;
                __destination[__index++] = (byte)(__size >> 24);
                __destination[__index++] = (byte)(__size >> 16);
                __destination[__index++] = (byte)(__size >> 8);
                __destination[__index++] = (byte)(__size);
                foreach (NonConfigAmplifiedChannelAttrs __item in __member)
                {
                    // Each channel writes its own 28-byte record, including its own length prefix.
                    __item.PackWireBytes(__destination, ref __index);
                }
        }
        /// <summary>
        /// Compares in order and element by element; lists of different lengths never match, and
        /// two empty lists match.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<NonConfigAmplifiedChannelAttrs> __item1, IEnumerable<NonConfigAmplifiedChannelAttrs> __item2)
        {
            using (var __e1 = __item1.GetEnumerator())
            using (var __e2 = __item2.GetEnumerator())
            {
                while (__e1.MoveNext())
                {
                    if (!__e2.MoveNext())
                        return false;
            
                    if (!__e1.Current.ValueEquals(__e2.Current))
                        return false;
                }
                // The second list must also be exhausted, so a longer second list does not match.
                return !__e2.MoveNext();
            }
        }
    }
    #endregion NonConfig (END)

    /// <summary>
    /// Amplifier block, describing its attributes and services.
    /// </summary>
    public class AmpBlock:
        Block
    {
        public override DSPBlockType BlockType { get; } = DSPBlockType.TD81_AMP;

        /// <summary>
        /// Each key is the code that its entry also carries; two entries with the same code would
        /// make the dictionary initializer throw ArgumentException when an AmpBlock is built.
        /// </summary>
        public override Dictionary <int, AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation>()
        {
            { (int)AttributesEnum.k_config, new AttributeInformation((int)AttributesEnum.k_config, "k_config", typeof(Configuration), 0, true, true, false ) },
            { (int)AttributesEnum.k_ampPower, new AttributeInformation((int)AttributesEnum.k_ampPower, "k_ampPower", typeof(BoolAttribute), 0, true, true, true ) },
            { (int)AttributesEnum.k_ampStandbyTimeout, new AttributeInformation((int)AttributesEnum.k_ampStandbyTimeout, "k_ampStandbyTimeout", typeof(EnumAttribute<ampStandbyTimeoutValue>), 0, true, true, false ) },
            { (int)AttributesEnum.k_ampMuteAll, new AttributeInformation((int)AttributesEnum.k_ampMuteAll, "k_ampMuteAll", typeof(BoolAttribute), 0, true, true, true ) },
            { (int)AttributesEnum.k_ampWarning, new AttributeInformation((int)AttributesEnum.k_ampWarning, "k_ampWarning", typeof(BoolAttribute), 0, true, false, true ) },
            { (int)AttributesEnum.k_ampFault, new AttributeInformation((int)AttributesEnum.k_ampFault, "k_ampFault", typeof(BoolAttribute), 0, true, false, true ) },
            { (int)AttributesEnum.k_ampThermalFault, new AttributeInformation((int)AttributesEnum.k_ampThermalFault, "k_ampThermalFault", typeof(EnumAttribute<ampThermalFaultValue>), 0, true, false, true ) },
            { (int)AttributesEnum.k_indicators, new AttributeInformation((int)AttributesEnum.k_indicators, "k_indicators", typeof(AmplifiedIndicatorsType), 0, true, false, true ) },
            { (int)AttributesEnum.k_failoverIndicators, new AttributeInformation((int)AttributesEnum.k_failoverIndicators, "k_failoverIndicators", typeof(FailoverIndicatorsType), 0, true, false, true ) },
            { (int)AttributesEnum.k_expectedImpedance, new AttributeInformation((int)AttributesEnum.k_expectedImpedance, "k_expectedImpedance", typeof(EnumAttribute<expectedImpedanceValue>), 1, true, true, false ) },
            { (int)AttributesEnum.k_mute, new AttributeInformation((int)AttributesEnum.k_mute, "k_mute", typeof(BoolAttribute), 1, true, true, true ) },
            { (int)AttributesEnum.k_level, new AttributeInformation((int)AttributesEnum.k_level, "k_level", typeof(FloatAttribute), 1, true, true, true ) },
            { (int)AttributesEnum.k_minLevel, new AttributeInformation((int)AttributesEnum.k_minLevel, "k_minLevel", typeof(FloatAttribute), 1, true, true, false ) },
            { (int)AttributesEnum.k_maxLevel, new AttributeInformation((int)AttributesEnum.k_maxLevel, "k_maxLevel", typeof(FloatAttribute), 1, true, true, false ) },
            { (int)AttributesEnum.k_levelMinMax, new AttributeInformation((int)AttributesEnum.k_levelMinMax, "k_levelMinMax", typeof(LevelMinMax), 1, true, true, false ) },
            { (int)AttributesEnum.k_invert, new AttributeInformation((int)AttributesEnum.k_invert, "k_invert", typeof(BoolAttribute), 1, true, true, false ) },
            { (int)AttributesEnum.k_gain, new AttributeInformation((int)AttributesEnum.k_gain, "k_gain", typeof(FloatAttribute), 1, true, true, false ) },
            { (int)AttributesEnum.k_limiterEnable, new AttributeInformation((int)AttributesEnum.k_limiterEnable, "k_limiterEnable", typeof(BoolAttribute), 1, true, true, false ) },
            { (int)AttributesEnum.k_standbyThreshold, new AttributeInformation((int)AttributesEnum.k_standbyThreshold, "k_standbyThreshold", typeof(FloatAttribute), 1, true, true, false ) },
            { (int)AttributesEnum.k_failoverInputChannel, new AttributeInformation((int)AttributesEnum.k_failoverInputChannel, "k_failoverInputChannel", typeof(UInt32Attribute), 1, true, true, false ) },
            { (int)AttributesEnum.k_failoverTest, new AttributeInformation((int)AttributesEnum.k_failoverTest, "k_failoverTest", typeof(BoolAttribute), 1, true, true, true ) },
            { (int)AttributesEnum.k_inputLevel, new AttributeInformation((int)AttributesEnum.k_inputLevel, "k_inputLevel", typeof(FloatAttribute), 1, true, false, true ) },
            { (int)AttributesEnum.k_inputLevels, new AttributeInformation((int)AttributesEnum.k_inputLevels, "k_inputLevels", typeof(ListAttribute<FloatAttribute>), 0, true, false, true ) },
            { (int)AttributesEnum.k_inputLevelHoldTime, new AttributeInformation((int)AttributesEnum.k_inputLevelHoldTime, "k_inputLevelHoldTime", typeof(FloatAttribute), 1, true, true, false ) },
            { (int)AttributesEnum.k_inputLevelHoldEnabled, new AttributeInformation((int)AttributesEnum.k_inputLevelHoldEnabled, "k_inputLevelHoldEnabled", typeof(BoolAttribute), 1, true, true, false ) },
            { (int)AttributesEnum.k_inputLevelIndefiniteHold, new AttributeInformation((int)AttributesEnum.k_inputLevelIndefiniteHold, "k_inputLevelIndefiniteHold", typeof(BoolAttribute), 1, true, true, false ) },
            { (int)AttributesEnum.k_limiterAttenuationLevel, new AttributeInformation((int)AttributesEnum.k_limiterAttenuationLevel, "k_limiterAttenuationLevel", typeof(FloatAttribute), 1, true, false, true ) },
            { (int)AttributesEnum.k_limiterAttenuationLevels, new AttributeInformation((int)AttributesEnum.k_limiterAttenuationLevels, "k_limiterAttenuationLevels", typeof(ListAttribute<FloatAttribute>), 0, true, false, true ) },
            { (int)AttributesEnum.k_limiterAttenuation, new AttributeInformation((int)AttributesEnum.k_limiterAttenuation, "k_limiterAttenuation", typeof(EnumAttribute<limiterAttenuationValue>), 1, true, false, true ) },
            { (int)AttributesEnum.k_outputVoltageLevel, new AttributeInformation((int)AttributesEnum.k_outputVoltageLevel, "k_outputVoltageLevel", typeof(FloatAttribute), 1, true, false, true ) },
            { (int)AttributesEnum.k_outputVoltageLevels, new AttributeInformation((int)AttributesEnum.k_outputVoltageLevels, "k_outputVoltageLevels", typeof(ListAttribute<FloatAttribute>), 0, true, false, true ) },
            { (int)AttributesEnum.k_outputCurrentLevel, new AttributeInformation((int)AttributesEnum.k_outputCurrentLevel, "k_outputCurrentLevel", typeof(FloatAttribute), 1, true, false, true ) },
            { (int)AttributesEnum.k_outputCurrentLevels, new AttributeInformation((int)AttributesEnum.k_outputCurrentLevels, "k_outputCurrentLevels", typeof(ListAttribute<FloatAttribute>), 0, true, false, true ) },
            { (int)AttributesEnum.k_failoverActive, new AttributeInformation((int)AttributesEnum.k_failoverActive, "k_failoverActive", typeof(BoolAttribute), 1, true, false, true ) },
            { (int)AttributesEnum.k_lowImpedance, new AttributeInformation((int)AttributesEnum.k_lowImpedance, "k_lowImpedance", typeof(EnumAttribute<lowImpedanceValue>), 1, true, false, true ) },
            { (int)AttributesEnum.k_highImpedance, new AttributeInformation((int)AttributesEnum.k_highImpedance, "k_highImpedance", typeof(EnumAttribute<highImpedanceValue>), 1, true, false, true ) },
            { (int)AttributesEnum.k_thermalWarning, new AttributeInformation((int)AttributesEnum.k_thermalWarning, "k_thermalWarning", typeof(BoolAttribute), 1, true, false, true ) },
            { (int)AttributesEnum.k_thermalFault, new AttributeInformation((int)AttributesEnum.k_thermalFault, "k_thermalFault", typeof(BoolAttribute), 1, true, false, true ) },
            { (int)AttributesEnum.k_AVBstreamPresent, new AttributeInformation((int)AttributesEnum.k_AVBstreamPresent, "k_AVBstreamPresent", typeof(BoolAttribute), 1, true, false, true ) },
            { (int)AttributesEnum.k_levelPercent, new AttributeInformation((int)AttributesEnum.k_levelPercent, "k_levelPercent", typeof(FloatAttribute), 1, true, true, false ) },
            { (int)AttributesEnum.k_failoverGain, new AttributeInformation((int)AttributesEnum.k_failoverGain, "k_failoverGain", typeof(FloatAttribute), 1, true, true, false ) },
            { (int)AttributesEnum.k_failoverPhantomPower, new AttributeInformation((int)AttributesEnum.k_failoverPhantomPower, "k_failoverPhantomPower", typeof(BoolAttribute), 1, true, true, false ) },
            { (int)AttributesEnum.k_failoverMute, new AttributeInformation((int)AttributesEnum.k_failoverMute, "k_failoverMute", typeof(BoolAttribute), 1, true, true, true ) },
            { (int)AttributesEnum.k_failoverLevel, new AttributeInformation((int)AttributesEnum.k_failoverLevel, "k_failoverLevel", typeof(FloatAttribute), 1, true, true, true ) },
            { (int)AttributesEnum.k_unused01, new AttributeInformation((int)AttributesEnum.k_unused01, "k_unused01", typeof(ListAttribute<FloatAttribute>), 0, true, false, false ) },
            { (int)AttributesEnum.k_failoverMinLevel, new AttributeInformation((int)AttributesEnum.k_failoverMinLevel, "k_failoverMinLevel", typeof(FloatAttribute), 1, true, true, false ) },
            { (int)AttributesEnum.k_failoverMaxLevel, new AttributeInformation((int)AttributesEnum.k_failoverMaxLevel, "k_failoverMaxLevel", typeof(FloatAttribute), 1, true, true, false ) },
            { (int)AttributesEnum.k_failoverLevelMinMax, new AttributeInformation((int)AttributesEnum.k_failoverLevelMinMax, "k_failoverLevelMinMax", typeof(LevelMinMax), 1, true, true, false ) },
            { (int)AttributesEnum.k_failoverInvert, new AttributeInformation((int)AttributesEnum.k_failoverInvert, "k_failoverInvert", typeof(BoolAttribute), 1, true, true, false ) },
            { (int)AttributesEnum.k_failoverSignalPresentThreshold, new AttributeInformation((int)AttributesEnum.k_failoverSignalPresentThreshold, "k_failoverSignalPresentThreshold", typeof(FloatAttribute), 1, true, true, false ) },
            { (int)AttributesEnum.k_failoverPeak, new AttributeInformation((int)AttributesEnum.k_failoverPeak, "k_failoverPeak", typeof(BoolAttribute), 1, true, false, true ) },
            { (int)AttributesEnum.k_failoverSignalPresent, new AttributeInformation((int)AttributesEnum.k_failoverSignalPresent, "k_failoverSignalPresent", typeof(BoolAttribute), 1, true, false, true ) },
            { (int)AttributesEnum.k_failoverLevelPercent, new AttributeInformation((int)AttributesEnum.k_failoverLevelPercent, "k_failoverLevelPercent", typeof(FloatAttribute), 1, true, true, false ) },
            { (int)AttributesEnum.k_ampD2Reset, new AttributeInformation((int)AttributesEnum.k_ampD2Reset, "k_ampD2Reset", typeof(BoolAttribute), 0, false, true, false ) },
            { (int)AttributesEnum.k_channelTemp, new AttributeInformation((int)AttributesEnum.k_channelTemp, "k_channelTemp", typeof(FloatAttribute), 1, true, false, true ) },
            { (int)AttributesEnum.k_channelTemps, new AttributeInformation((int)AttributesEnum.k_channelTemps, "k_channelTemps", typeof(ListAttribute<FloatAttribute>), 0, true, false, false ) },
            { (int)AttributesEnum.k_disableProtection, new AttributeInformation((int)AttributesEnum.k_disableProtection, "k_disableProtection", typeof(BoolAttribute), 0, true, true, false ) },
            { (int)AttributesEnum.k_pwmRate, new AttributeInformation((int)AttributesEnum.k_pwmRate, "k_pwmRate", typeof(UInt32Attribute), 0, true, true, false ) },
            { (int)AttributesEnum.k_selectedTime, new AttributeInformation((int)AttributesEnum.k_selectedTime, "k_selectedTime", typeof(Int32Attribute), 0, true, false, true ) },
            { (int)AttributesEnum.k_disableD2Polling, new AttributeInformation((int)AttributesEnum.k_disableD2Polling, "k_disableD2Polling", typeof(BoolAttribute), 0, true, true, false ) },
            { (int)AttributesEnum.k_trim, new AttributeInformation((int)AttributesEnum.k_trim, "k_trim", typeof(FloatAttribute), 1, true, true, false ) },
            { (int)AttributesEnum.k_shutdownIdleTimeSecs, new AttributeInformation((int)AttributesEnum.k_shutdownIdleTimeSecs, "k_shutdownIdleTimeSecs", typeof(UInt32Attribute), 0, true, true, false ) },
            { (int)AttributesEnum.k_shutdownSignalThreshold, new AttributeInformation((int)AttributesEnum.k_shutdownSignalThreshold, "k_shutdownSignalThreshold", typeof(FloatAttribute), 0, true, true, false ) },
            { (int)AttributesEnum.k_outputImpedanceLevel, new AttributeInformation((int)AttributesEnum.k_outputImpedanceLevel, "k_outputImpedanceLevel", typeof(FloatAttribute), 1, true, false, true ) },
            { (int)AttributesEnum.k_outputImpedanceLevels, new AttributeInformation((int)AttributesEnum.k_outputImpedanceLevels, "k_outputImpedanceLevels", typeof(ListAttribute<FloatAttribute>), 0, true, false, true ) },
            { (int)AttributesEnum.k_rawVoltageLevels, new AttributeInformation((int)AttributesEnum.k_rawVoltageLevels, "k_rawVoltageLevels", typeof(ListAttribute<FloatAttribute>), 0, true, false, true ) },
            { (int)AttributesEnum.k_rawCurrentLevels, new AttributeInformation((int)AttributesEnum.k_rawCurrentLevels, "k_rawCurrentLevels", typeof(ListAttribute<FloatAttribute>), 0, true, false, true ) },
            { (int)AttributesEnum.k_rawImpedanceLevels, new AttributeInformation((int)AttributesEnum.k_rawImpedanceLevels, "k_rawImpedanceLevels", typeof(ListAttribute<FloatAttribute>), 0, true, false, true ) },
            { (int)AttributesEnum.k_lowImpedanceMonitoringEnable, new AttributeInformation((int)AttributesEnum.k_lowImpedanceMonitoringEnable, "k_lowImpedanceMonitoringEnable", typeof(BoolAttribute), 1, true, true, false ) },
            { (int)AttributesEnum.k_frontPanelLock, new AttributeInformation((int)AttributesEnum.k_frontPanelLock, "k_frontPanelLock", typeof(BoolAttribute), 0, true, true, true ) },
            { (int)AttributesEnum.k_numChannels, new AttributeInformation((int)AttributesEnum.k_numChannels, "k_numChannels", typeof(UInt32Attribute), 0, true, false, false ) },
        };
        /// <summary>
        /// k_select takes no parameters.
        /// </summary>
        public override Dictionary <int, ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation>()
        {
            { (int)ServicesEnum.k_select, new ServiceInformation((int)ServicesEnum.k_select, "k_select", new List<ServiceParameters>() ) },
        };
    }
}
