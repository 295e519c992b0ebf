/*
 * Two classes hold amplifier status flags and convert them to and from a big-endian binary layout
 * and JSON. AmplifiedChannelIndicatorsType is a fixed 36-byte record of one channel's limiter,
 * impedance, thermal and failover state. AmplifiedIndicatorsType holds amplifier-wide flags plus a
 * list of those channel records, and packs, unpacks, converts and compares each element by calling
 * the channel class's own methods. Every encoded struct begins with a 4-byte length that counts
 * itself, followed by 4-byte fields in declaration order. Because of that length, a reader can
 * accept a struct that stops after any whole field, or step over trailing bytes it does not read.
 */
namespace Welvitec.CmdPipe.BOA2.AmpInterface
{
    using System;
    using System.Collections.Generic;
    using System.Text.Json.Nodes;
    using AmpInterfaceEnums;

    /// <summary>
    /// One channel's indicators: three enum fields and five booleans, each carried as one 4-byte
    /// big-endian slot after the 4-byte length prefix.
    /// </summary>
    public sealed class AmplifiedChannelIndicatorsType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// These defaults are what later fields keep when an unpack stops early: a struct whose
        /// length ends after a given field leaves every later field untouched, at the value set
        /// here or whatever a reused instance already held.
        /// </summary>
        public AmplifiedChannelIndicatorsType()
        {
            limiterAttenuation = limiterAttenuationValue.INVALID_LIMITERATTENUATIONVALUE;
            failoverActive = false;
            lowImpedance = lowImpedanceValue.LOW_IMPEDANCE_NONE;
            highImpedance = highImpedanceValue.HIGH_IMPEDANCE_NONE;
            thermalWarning = false;
            thermalFault = false;
            aVBstreamPresent = false;
            failoverTestActive = false;
        }

        private limiterAttenuationValue limiterAttenuation;
        public limiterAttenuationValue LimiterAttenuation
        {
            get { return limiterAttenuation; }
            set { limiterAttenuation = value; }
        }

        private bool failoverActive;
        public bool FailoverActive
        {
            get { return failoverActive; }
            set { failoverActive = value; }
        }

        private lowImpedanceValue lowImpedance;
        public lowImpedanceValue LowImpedance
        {
            get { return lowImpedance; }
            set { lowImpedance = value; }
        }

        private highImpedanceValue highImpedance;
        public highImpedanceValue HighImpedance
        {
            get { return highImpedance; }
            set { highImpedance = value; }
        }

        private bool thermalWarning;
        public bool ThermalWarning
        {
            get { return thermalWarning; }
            set { thermalWarning = value; }
        }

        private bool thermalFault;
        public bool ThermalFault
        {
            get { return thermalFault; }
            set { thermalFault = value; }
        }

        private bool aVBstreamPresent;
        public bool AVBstreamPresent
        {
            get { return aVBstreamPresent; }
            set { aVBstreamPresent = value; }
        }

        private bool failoverTestActive;
        public bool FailoverTestActive
        {
            get { return failoverTestActive; }
            set { failoverTestActive = value; }
        }

        /// <summary>
        /// A 4-byte length prefix plus eight 4-byte fields gives 4 + 8 × 4 = 36. The pack methods
        /// write this value as the length prefix, so it must match the number of bytes the private
        /// PackWireBytes writes.
        /// </summary>
        public int WireByteSize
        {
            get { return 36; }
        }

        /// <summary>
        /// True because no field here varies in length; AmplifiedIndicatorsType counts each element
        /// as exactly 36 bytes when sizing its buffer.
        /// </summary>
        public bool SizeIsConstant
        {
            get { return true; }
        }

        public Type ValueType()
        {
            return typeof(AmplifiedChannelIndicatorsType);
        }

        /// <summary>
        /// Returns this same instance, so changes made through the returned object are seen here.
        /// </summary>
        public Object AsValue()
        {
            return (Object)this;
        }

        /// <summary>
        /// Parses one struct from offset 0, with the whole array length as the limit, so short or
        /// malformed input gives false rather than an out-of-range read.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            var index = 0;
            return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }

        /// <summary>
        /// Reads one struct starting at __index without reading past __indexLimit. On success
        /// __index moves forward by the struct's declared length, not by the bytes actually read,
        /// so trailing bytes beyond the known fields are skipped. On failure __index is left
        /// unchanged, though fields read before the failure keep their new values.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int currentIndex = __index;
            var structSize = 0;
            var result = currentIndex + 4 <= __indexLimit;
            if (result)
            {
                // Big-endian length that includes these 4 bytes. A first byte of 0x80 or more
                // makes the int negative, which the <= 4 test below rejects.
                structSize = (((int)__wireBytes[currentIndex++]) << 24) | (((int)__wireBytes[currentIndex++]) << 16) | (((int)__wireBytes[currentIndex++]) << 8) | __wireBytes[currentIndex++];
                // A length of 4 or less holds no field, and a length running past the caller's
                // limit means the buffer is truncated; both fail.
                if (structSize <= 4 || __index + structSize > __indexLimit)
                {
                    result = false;
                }
                else
                {
                    // From here on the limit is the end of this struct, so no field is read from
                    // bytes that belong to whatever follows it.
                    __indexLimit = __index + structSize;
                    // Each field is read only if a whole 4-byte slot remains. Ending exactly at
                    // the struct's end is success with the remaining fields untouched, while 1 to
                    // 3 leftover bytes fail. Example: a length of 12 yields limiterAttenuation and
                    // failoverActive, and then 12 equals the limit, so the result is true. A
                    // length of 10 fails after the first field because 8 + 4 > 10 and 8 != 10.
                    if (currentIndex + 4 > __indexLimit)
                    {
                        result = (currentIndex == __indexLimit);
                    }
                    else
                    {
                        // Enums travel as a signed 32-bit big-endian value and are cast directly,
                        // so a number with no matching member is stored as that number.
                        limiterAttenuation = (limiterAttenuationValue)(((int)__wireBytes[currentIndex++]) << 24 | ((int)__wireBytes[currentIndex++]) << 16 | ((int)__wireBytes[currentIndex++]) << 8 | ((int)__wireBytes[currentIndex++]));
                        if (currentIndex + 4 > __indexLimit)
                        {
                            result = (currentIndex == __indexLimit);
                        }
                        else
                        {
                            // Any nonzero byte in the slot reads as true, so 00 00 00 01 and 01 00
                            // 00 00 both decode to true; packing writes 00 00 00 01.
                            failoverActive = __wireBytes[currentIndex] != 0 || __wireBytes[currentIndex + 1] != 0 || __wireBytes[currentIndex + 2] != 0 || __wireBytes[currentIndex + 3] != 0;
                            currentIndex += 4;
                            if (currentIndex + 4 > __indexLimit)
                            {
                                result = (currentIndex == __indexLimit);
                            }
                            else
                            {
                                lowImpedance = (lowImpedanceValue)(((int)__wireBytes[currentIndex++]) << 24 | ((int)__wireBytes[currentIndex++]) << 16 | ((int)__wireBytes[currentIndex++]) << 8 | ((int)__wireBytes[currentIndex++]));
                                if (currentIndex + 4 > __indexLimit)
                                {
                                    result = (currentIndex == __indexLimit);
                                }
                                else
                                {
                                    highImpedance = (highImpedanceValue)(((int)__wireBytes[currentIndex++]) << 24 | ((int)__wireBytes[currentIndex++]) << 16 | ((int)__wireBytes[currentIndex++]) << 8 | ((int)__wireBytes[currentIndex++]));
                                    if (currentIndex + 4 > __indexLimit)
                                    {
                                        result = (currentIndex == __indexLimit);
                                    }
                                    else
                                    {
                                        thermalWarning = __wireBytes[currentIndex] != 0 || __wireBytes[currentIndex + 1] != 0 || __wireBytes[currentIndex + 2] != 0 || __wireBytes[currentIndex + 3] != 0;
                                        currentIndex += 4;
                                        if (currentIndex + 4 > __indexLimit)
                                        {
                                            result = (currentIndex == __indexLimit);
                                        }
                                        else
                                        {
                                            thermalFault = __wireBytes[currentIndex] != 0 || __wireBytes[currentIndex + 1] != 0 || __wireBytes[currentIndex + 2] != 0 || __wireBytes[currentIndex + 3] != 0;
                                            currentIndex += 4;
                                            if (currentIndex + 4 > __indexLimit)
                                            {
                                                result = (currentIndex == __indexLimit);
                                            }
                                            else
                                            {
                                                aVBstreamPresent = __wireBytes[currentIndex] != 0 || __wireBytes[currentIndex + 1] != 0 || __wireBytes[currentIndex + 2] != 0 || __wireBytes[currentIndex + 3] != 0;
                                                currentIndex += 4;
                                                if (currentIndex + 4 > __indexLimit)
                                                {
                                                    result = (currentIndex == __indexLimit);
                                                }
                                                else
                                                {
                                                    // Last field read here; if the declared length
                                                    // exceeds 36, the extra bytes are never read but are
                                                    // stepped over when __index advances by structSize.
                                                    failoverTestActive = __wireBytes[currentIndex] != 0 || __wireBytes[currentIndex + 1] != 0 || __wireBytes[currentIndex + 2] != 0 || __wireBytes[currentIndex + 3] != 0;
                                                    currentIndex += 4;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (result)
            {
                __index = __index + structSize;
            }
            return result;
        }

        /// <summary>
        /// Allocates exactly WireByteSize bytes and fills them from offset 0, so the result starts
        /// with the length bytes 00 00 00 24 (36).
        /// </summary>
        public byte[] PackWireBytes()
        {
            var __size = WireByteSize;
            var __destination = new byte[__size];
            int __index = 0;
            PackWireBytes(__destination, ref __index, __size);
            return __destination;
        }

        /// <summary>
        /// Writes at __index into a caller-supplied buffer and leaves __index just past the 36
        /// bytes written. The buffer must have that much room from __index, or the array write
        /// throws IndexOutOfRangeException after some bytes are already written.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Writes the length prefix and then each field in the same order UnpackWireBytes reads
        /// them; reordering either side breaks round-tripping.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);
            // Enum values are cast to uint so the shifts move the raw 32-bit pattern; a negative
            // value keeps its two's-complement bytes and reads back unchanged.
            __destination[__index++] = (byte)(((uint)limiterAttenuation) >> 24);
            __destination[__index++] = (byte)(((uint)limiterAttenuation) >> 16);
            __destination[__index++] = (byte)(((uint)limiterAttenuation) >> 8);
            __destination[__index++] = (byte)(((uint)limiterAttenuation));
            // Booleans take a full 4-byte slot with the value in the last byte.
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(failoverActive ? 1 : 0);
            __destination[__index++] = (byte)(((uint)lowImpedance) >> 24);
            __destination[__index++] = (byte)(((uint)lowImpedance) >> 16);
            __destination[__index++] = (byte)(((uint)lowImpedance) >> 8);
            __destination[__index++] = (byte)(((uint)lowImpedance));
            __destination[__index++] = (byte)(((uint)highImpedance) >> 24);
            __destination[__index++] = (byte)(((uint)highImpedance) >> 16);
            __destination[__index++] = (byte)(((uint)highImpedance) >> 8);
            __destination[__index++] = (byte)(((uint)highImpedance));
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(thermalWarning ? 1 : 0);
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(thermalFault ? 1 : 0);
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(aVBstreamPresent ? 1 : 0);
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(failoverTestActive ? 1 : 0);
        }

        /// <summary>
        /// Enums are written as their names via ToString, and an enum value with no defined name
        /// comes out as its number; booleans stay JSON true or false.
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject {
            { "limiterAttenuation", limiterAttenuation.ToString() },
            { "failoverActive", failoverActive },
            { "lowImpedance", lowImpedance.ToString() },
            { "highImpedance", highImpedance.ToString() },
            { "thermalWarning", thermalWarning },
            { "thermalFault", thermalFault },
            { "aVBstreamPresent", aVBstreamPresent },
            { "failoverTestActive", failoverTestActive }
           };
        }

        /// <summary>
        /// Expects every key that ToJson writes. Enum.Parse accepts either a member name or a
        /// numeric string, so numbers written for undefined enum values read back. A missing enum
        /// key makes the indexer return null and ToString throw. Fields are assigned one by one, so
        /// an exception leaves the earlier ones already changed.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            limiterAttenuation = (limiterAttenuationValue)Enum.Parse(typeof(limiterAttenuationValue), jvalue["limiterAttenuation"].ToString());
            failoverActive = (bool)jvalue["failoverActive"];
            lowImpedance = (lowImpedanceValue)Enum.Parse(typeof(lowImpedanceValue), jvalue["lowImpedance"].ToString());
            highImpedance = (highImpedanceValue)Enum.Parse(typeof(highImpedanceValue), jvalue["highImpedance"].ToString());
            thermalWarning = (bool)jvalue["thermalWarning"];
            thermalFault = (bool)jvalue["thermalFault"];
            aVBstreamPresent = (bool)jvalue["aVBstreamPresent"];
            failoverTestActive = (bool)jvalue["failoverTestActive"];
        }

        /// <summary>
        /// Compares field by field and returns at the first difference. Null gives false, but an
        /// argument of another IBAWireStructMarshalingClass type makes the cast throw
        /// InvalidCastException instead of returning false.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            var __other = (AmplifiedChannelIndicatorsType)__otherObj;

            if (limiterAttenuation != __other.limiterAttenuation)
            {
                return false;
            }

            if (failoverActive != __other.failoverActive)
            {
                return false;
            }

            if (lowImpedance != __other.lowImpedance)
            {
                return false;
            }

            if (highImpedance != __other.highImpedance)
            {
                return false;
            }

            if (thermalWarning != __other.thermalWarning)
            {
                return false;
            }

            if (thermalFault != __other.thermalFault)
            {
                return false;
            }

            if (aVBstreamPresent != __other.aVBstreamPresent)
            {
                return false;
            }

            if (failoverTestActive != __other.failoverTestActive)
            {
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// Amplifier-wide flags and a thermal enum, followed by a variable-length list of per-channel
    /// records nested inside the same wire struct.
    /// </summary>
    public sealed class AmplifiedIndicatorsType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Starts with an empty channel list, which packs as a count of 0 and gives a 28-byte
        /// struct.
        /// </summary>
        public AmplifiedIndicatorsType()
        {
            unused1 = false;
            unused2 = false;
            ampWarning = false;
            ampFault = false;
            ampThermalFault = ampThermalFaultValue.THERMAL_NONE;
            perChannelIndicators = new List<AmplifiedChannelIndicatorsType>();
        }

        private bool unused1;
        public bool Unused1
        {
            get { return unused1; }
            set { unused1 = value; }
        }

        private bool unused2;
        public bool Unused2
        {
            get { return unused2; }
            set { unused2 = value; }
        }

        private bool ampWarning;
        public bool AmpWarning
        {
            get { return ampWarning; }
            set { ampWarning = value; }
        }

        private bool ampFault;
        public bool AmpFault
        {
            get { return ampFault; }
            set { ampFault = value; }
        }

        private ampThermalFaultValue ampThermalFault;
        public ampThermalFaultValue AmpThermalFault
        {
            get { return ampThermalFault; }
            set { ampThermalFault = value; }
        }

        /// <summary>
        /// readonly keeps the same list object for the life of the instance. Callers fill it
        /// through PerChannelIndicators, and UnpackWireBytes and FromJson append to it without
        /// clearing it first, so reusing an instance accumulates channels.
        /// </summary>
        private readonly List<AmplifiedChannelIndicatorsType> perChannelIndicators;
        public List<AmplifiedChannelIndicatorsType> PerChannelIndicators
        {
            get { return perChannelIndicators; }
        }
        /// <summary>
        /// 24 bytes cover the length prefix and five 4-byte fields, then come a 4-byte element
        /// count and 36 bytes per channel. Example: two channels give 24 + 4 + 2 × 36 = 100.
        /// </summary>
        public int WireByteSize
        {
            get { return 24 + (4 + (perChannelIndicators.Count * 36)); }
        }

        /// <summary>
        /// False because the size grows by 36 with each channel in the list.
        /// </summary>
        public bool SizeIsConstant
        {
            get { return false; }
        }

        public Type ValueType()
        {
            return typeof(AmplifiedIndicatorsType);
        }

        public Object AsValue()
        {
            return (Object)this;
        }

        /// <summary>
        /// Parses a whole array as one struct from offset 0.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            var index = 0;
            return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }

        /// <summary>
        /// Applies the channel struct's bounds rules to the five fixed fields. After them the list
        /// is optional, and its elements are read against this struct's limit, so each element's
        /// own length must fit inside the outer struct.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int currentIndex = __index;
            var structSize = 0;
            var result = currentIndex + 4 <= __indexLimit;
            if (result)
            {
                structSize = (((int)__wireBytes[currentIndex++]) << 24) | (((int)__wireBytes[currentIndex++]) << 16) | (((int)__wireBytes[currentIndex++]) << 8) | __wireBytes[currentIndex++];
                if (structSize <= 4 || __index + structSize > __indexLimit)
                {
                    result = false;
                }
                else
                {
                    __indexLimit = __index + structSize;
                    if (currentIndex + 4 > __indexLimit)
                    {
                        result = (currentIndex == __indexLimit);
                    }
                    else
                    {
                        unused1 = __wireBytes[currentIndex] != 0 || __wireBytes[currentIndex + 1] != 0 || __wireBytes[currentIndex + 2] != 0 || __wireBytes[currentIndex + 3] != 0;
                        currentIndex += 4;
                        if (currentIndex + 4 > __indexLimit)
                        {
                            result = (currentIndex == __indexLimit);
                        }
                        else
                        {
                            unused2 = __wireBytes[currentIndex] != 0 || __wireBytes[currentIndex + 1] != 0 || __wireBytes[currentIndex + 2] != 0 || __wireBytes[currentIndex + 3] != 0;
                            currentIndex += 4;
                            if (currentIndex + 4 > __indexLimit)
                            {
                                result = (currentIndex == __indexLimit);
                            }
                            else
                            {
                                ampWarning = __wireBytes[currentIndex] != 0 || __wireBytes[currentIndex + 1] != 0 || __wireBytes[currentIndex + 2] != 0 || __wireBytes[currentIndex + 3] != 0;
                                currentIndex += 4;
                                if (currentIndex + 4 > __indexLimit)
                                {
                                    result = (currentIndex == __indexLimit);
                                }
                                else
                                {
                                    ampFault = __wireBytes[currentIndex] != 0 || __wireBytes[currentIndex + 1] != 0 || __wireBytes[currentIndex + 2] != 0 || __wireBytes[currentIndex + 3] != 0;
                                    currentIndex += 4;
                                    if (currentIndex + 4 > __indexLimit)
                                    {
                                        result = (currentIndex == __indexLimit);
                                    }
                                    else
                                    {
                                        ampThermalFault = (ampThermalFaultValue)(((int)__wireBytes[currentIndex++]) << 24 | ((int)__wireBytes[currentIndex++]) << 16 | ((int)__wireBytes[currentIndex++]) << 8 | ((int)__wireBytes[currentIndex++]));
                                        // A struct that ends right after ampThermalFault (length
                                        // 24) has no list and succeeds with the list left as it
                                        // was. Otherwise a 4-byte count is required, so 1 to 3
                                        // leftover bytes make the helper fail.
                                        if (currentIndex == __indexLimit)
                                        {
                                            result = true;
                                        }
                                        else
                                        {
                                            // currentIndex advances past the parsed elements here,
                                            // but the outer __index still moves by structSize, so
                                            // bytes after the last element are ignored.
                                            if (!__UnpackHelper1(__wireBytes, ref currentIndex, __indexLimit, perChannelIndicators))
                                            {
                                                result = false;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (result)
            {
                __index = __index + structSize;
            }
            return result;
        }

        /// <summary>
        /// Sizes the buffer from the current channel count; for two channels it returns 100 bytes
        /// starting 00 00 00 64.
        /// </summary>
        public byte[] PackWireBytes()
        {
            var __size = WireByteSize;
            var __destination = new byte[__size];
            int __index = 0;
            PackWireBytes(__destination, ref __index, __size);
            return __destination;
        }

        /// <summary>
        /// Writes this struct at __index inside a caller's buffer and leaves __index WireByteSize
        /// bytes later.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Writes the length, four boolean slots, the thermal enum, then the list. The list comes
        /// last on the wire, which is what lets UnpackWireBytes treat it as optional.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(unused1 ? 1 : 0);
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(unused2 ? 1 : 0);
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(ampWarning ? 1 : 0);
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(ampFault ? 1 : 0);
            __destination[__index++] = (byte)(((uint)ampThermalFault) >> 24);
            __destination[__index++] = (byte)(((uint)ampThermalFault) >> 16);
            __destination[__index++] = (byte)(((uint)ampThermalFault) >> 8);
            __destination[__index++] = (byte)(((uint)ampThermalFault));

            // Writes the 4-byte count and each channel's own 36-byte struct, filling the 4 + count
            // × 36 bytes that WireByteSize reserves for the list.
            __PackHelper1(perChannelIndicators, __destination, ref __index);
        }

        /// <summary>
        /// The channel list becomes a JSON array holding each element's ToJson object in list
        /// order.
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject {
            { "unused1", unused1 },
            { "unused2", unused2 },
            { "ampWarning", ampWarning },
            { "ampFault", ampFault },
            { "ampThermalFault", ampThermalFault.ToString() },
            { "perChannelIndicators", __ToJsonHelper1(perChannelIndicators) }
            };
        }

        /// <summary>
        /// Channels parsed from JSON are appended after any already in the list.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            unused1 = (bool)jvalue["unused1"];
            unused2 = (bool)jvalue["unused2"];
            ampWarning = (bool)jvalue["ampWarning"];
            ampFault = (bool)jvalue["ampFault"];
            ampThermalFault = (ampThermalFaultValue)Enum.Parse(typeof(ampThermalFaultValue), jvalue["ampThermalFault"].ToString());
            __FromJsonHelper1(jvalue["perChannelIndicators"], perChannelIndicators);
        }

        /// <summary>
        /// Builds a new JsonArray on each call; an empty list yields an empty array.
        /// </summary>
        JsonNode __ToJsonHelper1(List<AmplifiedChannelIndicatorsType> __member)
        {
            var __jArr = new JsonArray();
            foreach (var __m in __member)
            {
                __jArr.Add(__m.ToJson());
            }
            return __jArr;
        }

        /// <summary>
        /// The node is cast to JsonArray, so a missing key (null) makes foreach throw, and a
        /// non-array node throws InvalidCastException. Each element is built in a fresh
        /// AmplifiedChannelIndicatorsType, so a key missing from an element throws as it does in
        /// that class's FromJson.
        /// </summary>
        void __FromJsonHelper1(JsonNode jvalue, List<AmplifiedChannelIndicatorsType> __l)
        {
            foreach (var __item in (JsonArray)jvalue)
            {
                var temp = new AmplifiedChannelIndicatorsType();
                temp.FromJson(__item);
                __l.Add(temp);
            }
        }

        /// <summary>
        /// Follows the channel class's null and cast rules. The list comparison is order-sensitive,
        /// so the same channels in a different order are unequal.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            var __other = (AmplifiedIndicatorsType)__otherObj;

            if (unused1 != __other.unused1)
            {
                return false;
            }

            if (unused2 != __other.unused2)
            {
                return false;
            }

            if (ampWarning != __other.ampWarning)
            {
                return false;
            }

            if (ampFault != __other.ampFault)
            {
                return false;
            }

            if (ampThermalFault != __other.ampThermalFault)
            {
                return false;
            }

            if (!__CompareHelper1(perChannelIndicators, __other.perChannelIndicators))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads a big-endian unsigned count, then up to that many elements. Reaching the limit
        /// before the count is satisfied is success with fewer elements. A bad element stops the
        /// loop and returns false, keeping the elements already appended, and fewer than 4 bytes
        /// for the count also return false. Example: a count of 3 with the struct ending right
        /// after two 36-byte elements stops after the second element with true.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<AmplifiedChannelIndicatorsType> __sequenceList)
        {
            var __result = true;
            if (__currentIndex + 4 <= __indexLimit)
            {
                // Read as uint, so a count with the top bit set stays a large positive number. The
                // loop still ends, because each element either consumes at least 5 bytes or fails.
                var __moCount = (uint)(__wireBytes[__currentIndex++]) << 24 | (uint)(__wireBytes[__currentIndex++]) << 16 | (uint)(__wireBytes[__currentIndex++]) << 8 | ((uint)(__wireBytes[__currentIndex++]));
                for (var __i = 0; __i < __moCount; __i++)
                {
                    var __o = new AmplifiedChannelIndicatorsType();
                    // Checked before parsing each element, so a count larger than the number of
                    // elements present is accepted rather than failing.
                    if (__currentIndex == __indexLimit)
                    {
                        __result = true;
                        break;
                    }
                    // Each element advances __currentIndex by its own declared length, which may
                    // exceed 36 if it carries extra bytes.
                    if (!__o.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        __result = false;
                        break;
                    }
                    __sequenceList.Add(__o);
                }
                return __result;
            }
            return false;
        }

        /// <summary>
        /// The count is written big-endian from List.Count, followed by each element with its own
        /// length prefix. The caller's buffer must hold 4 + count × 36 bytes from __index.
        /// </summary>
        private void __PackHelper1(List<AmplifiedChannelIndicatorsType> __member, byte[] __destination, ref int __index)
        {
            var __count = __member.Count;
            __destination[__index++] = (byte)(__count >> 24);
            __destination[__index++] = (byte)(__count >> 16);
            __destination[__index++] = (byte)(__count >> 8);
            __destination[__index++] = (byte)(__count);
            foreach (var __o in __member)
            {
                __o.PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>
        /// Walks both sequences in lockstep. A difference in any element, or one sequence running
        /// out first, gives false, and two empty lists compare equal.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<AmplifiedChannelIndicatorsType> __item1, IEnumerable<AmplifiedChannelIndicatorsType> __item2)
        {
            using (var e1 = __item1.GetEnumerator())
            using (var e2 = __item2.GetEnumerator())
            {
                while (e1.MoveNext())
                {
                    if (!e2.MoveNext())
                    {
                        return false;
                    }
                    if (!e1.Current.ValueEquals(e2.Current))
                    {
                        return false;
                    }
                }
                // Once the first sequence ends, the second must also be exhausted; otherwise it
                // had extra elements.
                return !e2.MoveNext();
            }
        }
    }
}
