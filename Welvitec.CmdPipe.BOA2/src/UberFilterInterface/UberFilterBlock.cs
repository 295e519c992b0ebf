/*
 * Describes the uber-filter block's metadata and its per-band settings record. The attribute table
 * maps 22 consecutive IDs, from 32768 to 32789, to a name, a value type and flags, and the block
 * offers no services. One attribute, k_bandAttrs, carries a PerBandAttrs value. PerBandAttrs
 * gathers one band's settings into one object that can be packed into a fixed 52-byte big-endian
 * record, unpacked from such a record, converted to and from a JSON object, and compared field by
 * field. Packing and unpacking follow one field order, so a change to either must be mirrored in
 * the other, in WireByteSize, and in ToJson, FromJson and ValueEquals.
 */
using System.Collections.Generic;
using Welvitec.CmdPipe.BOA2.FilterDefs;

namespace Welvitec.CmdPipe.BOA2.UberFilterInterface
{
    /// <summary>
    /// Supplies only constant metadata. Both properties have no setter and are built by
    /// auto-property initializers, so each instance gets its own copy of the two dictionaries.
    /// </summary>
    public class UberFilterBlock : Block
    {
        public override ClassCode.DSPBlockType BlockType {get;} = ClassCode.DSPBlockType.UBER_FILTER;
        /// <summary>
        /// Each key repeats the first constructor argument, so a lookup by ID returns the entry for
        /// that same ID, and a new attribute needs its ID in both places. The fourth argument is 0
        /// for k_config, k_numBands, k_bypassAll, k_maxSlope and k_numChannels, and 1 for all the
        /// others.
        /// </summary>
        public override Dictionary<int, AttributeInformation> Attributes {get;} = new Dictionary<int, AttributeInformation>()
    
    {
        {32768, new AttributeInformation(32768, "k_config", typeof(Configuration), 0, true, true, false)},
        {32769, new AttributeInformation(32769, "k_numBands", typeof(UInt32Attribute), 0, true, false, false)},
        {32770, new AttributeInformation(32770, "k_bypassAll", typeof(BoolAttribute), 0, true, true, false)},
        {32771, new AttributeInformation(32771, "k_maxSlope", typeof(UInt32Attribute), 0, true, false, false)},
        {32772, new AttributeInformation(32772, "k_bandType", typeof(EnumAttribute<BandType>), 1, true, false, false)},
        {32773, new AttributeInformation(32773, "k_bypass", typeof(BoolAttribute), 1, true, true, false)},
        {32774, new AttributeInformation(32774, "k_frequency", typeof(FloatAttribute), 1, true, true, false)},
        {32775, new AttributeInformation(32775, "k_bandAttrs", typeof(PerBandAttrs), 1, true, true, false)},
        {32776, new AttributeInformation(32776, "k_gain", typeof(FloatAttribute), 1, true, true, false)},
        {32777, new AttributeInformation(32777, "k_minGain", typeof(FloatAttribute), 1, true, true, false)},
        {32778, new AttributeInformation(32778, "k_maxGain", typeof(FloatAttribute), 1, true, true, false)},
        {32779, new AttributeInformation(32779, "k_frequencyGain", typeof(BOA2.ParametricEqualizerInterface.FrequencyGainTuple), 1, true, true, false)},
        {32780, new AttributeInformation(32780, "k_gainPercent", typeof(FloatAttribute), 1, true, true, false)},
        {32781, new AttributeInformation(32781, "k_passType", typeof(EnumAttribute<PassType>), 1, true, true, false)},
        {32782, new AttributeInformation(32782, "k_passFilterTypeSlope", typeof(FilterTypeSlope), 1, true, true, false)},
        {32783, new AttributeInformation(32783, "k_passFilterType", typeof(EnumAttribute<FilterType>), 1, true, false, false)},
        {32784, new AttributeInformation(32784, "k_slope", typeof(UInt32Attribute), 1, true, false, false)},
        {32785, new AttributeInformation(32785, "k_bandwidth", typeof(FloatAttribute), 1, true, true, false)},
        {32786, new AttributeInformation(32786, "k_locked", typeof(BoolAttribute), 1, true, false, false)},
        {32787, new AttributeInformation(32787, "k_frequencyBandwidth", typeof(BOA2.ParametricEqualizerInterface.FrequencyBandwidthTuple), 1, true, true, false)},
        {32788, new AttributeInformation(32788, "k_frequencyGainBandwidth", typeof(BOA2.ParametricEqualizerInterface.FrequencyGainBandwidthTuple), 1, true, true, false)},
        {32789, new AttributeInformation(32789, "k_numChannels", typeof(UInt32Attribute), 0, true, false, false)}
    };

        /// <summary>
        /// Left empty, so a lookup of any service ID on this block finds nothing.
        /// </summary>
        public override Dictionary<int, ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation>()
    
    {
    };
    }

    /// <summary>
    /// Holds one band's settings as plain fields with no validation. Setters accept any value,
    /// including enum values outside the declared members and a MinGain above MaxGain.
    /// </summary>
    public sealed class PerBandAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Starts both enums at their INVALID members and every number and flag at zero or false.
        /// An object that is never assigned therefore packs those INVALID codes and zeros.
        /// </summary>
        public PerBandAttrs()
        {
            _bandType = BandType.INVALID_BANDTYPE;
            _bypass = false;
            _frequency = 0F;
            _gain = 0F;
            _minGain = 0F;
            _maxGain = 0F;
            _passType = PassType.INVALID_PASSTYPE;
            _bandwidth = 0F;
            _typeSlope = new BOA2.FilterDefs.FilterTypeSlope();
            _locked = false;
        }

        public BandType BandType
        {
            get { return _bandType; }
            set { _bandType = value; }
        }

        public bool Bypass
        {
            get { return _bypass; }
            set { _bypass = value; }
        }

        public float Frequency
        {
            get { return _frequency; }
            set { _frequency = value; }
        }

        public float Gain
        {
            get { return _gain; }
            set { _gain = value; }
        }

        public float MinGain
        {
            get { return _minGain; }
            set { _minGain = value; }
        }

        public float MaxGain
        {
            get { return _maxGain; }
            set { _maxGain = value; }
        }

        public PassType PassType
        {
            get { return _passType; }
            set { _passType = value; }
        }

        public float Bandwidth
        {
            get { return _bandwidth; }
            set { _bandwidth = value; }
        }

        /// <summary>
        /// Has no setter. The field is assigned only in the constructor, and UnpackWireBytes and
        /// FromJson fill it by calling its own methods instead of replacing it.
        /// </summary>
        public FilterTypeSlope TypeSlope
        {
            get { return _typeSlope; }
        }

        public bool Locked
        {
            get { return _locked; }
            set { _locked = value; }
        }

        #region wire struct marshaling methods

        /// <summary>
        /// The 4-byte size header, eight 4-byte fields before the slope and the 4-byte locked flag
        /// add up to 40 bytes, which leaves 12 bytes for TypeSlope's packed form. PackWireBytes
        /// allocates this many bytes and also stores the number in the record's header.
        /// </summary>
        public int WireByteSize
        {
            get { return 52; }
        }
        
        /// <summary>
        /// True because every packed record is WireByteSize long, although UnpackWireBytes also
        /// accepts shorter records.
        /// </summary>
        public bool SizeIsConstant { get { return true; } }

        public System.Type ValueType()
        {
            return typeof(PerBandAttrs);
        }

        /// <summary>
        /// Returns this same object, not a copy, so changes made through the result show up here.
        /// </summary>
        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Parses from the start of the array, using the whole array length as the limit. The
        /// advanced index is discarded, so any bytes after the record are ignored.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Reads a record that begins at __index and must end before __indexLimit. On success,
        /// __index moves forward by the size in the record's header, even when that size covers
        /// more bytes than the known fields use, so unknown trailing bytes are skipped. On failure
        /// __index is left as it was, but fields read before the failing point keep their new
        /// values.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __index_temp = __index;
            int __structSize = 0;
            // Four bytes are needed just for the size header. With fewer, parsing fails and no
            // field is touched.
            bool retVal = ((__index_temp + 4) <= __indexLimit);
            if (retVal)
            {
                // A big-endian 32-bit size, counted from __index and including these four header
                // bytes.
                __structSize = (__wireBytes[__index_temp++] << 24) |
                         (__wireBytes[__index_temp++] << 16) | (__wireBytes[__index_temp++] << 8) |
                         __wireBytes[__index_temp++];
                // A size of 4 or less would hold no field and is rejected, as is a size that would
                // run past the caller's limit. Example: with __index 0 and limit 52, a header of
                // 52 goes on and a header of 60 fails here.
                if (__structSize <= 4 || (__index + __structSize) > __indexLimit)
                {
                    retVal = false;
                }
                else
                {
                    // From here on, the record's own end replaces the caller's limit, so no field
                    // is read from the bytes that follow the record.
                    __indexLimit = __index + __structSize;
                    if ((__index_temp + 4) <= __indexLimit)
                    {
                        // Each field is read only when four more bytes fit. Otherwise the matching
                        // else branch succeeds only if the record ends exactly at that field
                        // boundary, and the remaining fields keep their values. Example: a header
                        // of 12 sets bandType and bypass, then stops with success; a header of 10
                        // sets bandType and then fails, because two stray bytes remain. The cast
                        // accepts any integer, even one that is not a BandType member.
                        _bandType =
                            (BandType)((__wireBytes[__index_temp++] << 24) |
                                  (__wireBytes[__index_temp++] << 16) | (__wireBytes[__index_temp++] << 8) |
                                  __wireBytes[__index_temp++]);
                        if ((__index_temp + 4) <= __indexLimit)
                        {
                            // Any nonzero byte among the four makes the flag true, while packing
                            // writes 0, 0, 0, 1 for true.
                            _bypass =
                                __wireBytes[__index_temp] != 0 || __wireBytes[__index_temp + 1] != 0 ||
                                __wireBytes[__index_temp + 2] != 0 || __wireBytes[__index_temp + 3] != 0;
                            __index_temp += 4;
                            if ((__index_temp + 4) <= __indexLimit)
                            {
                                // The four bytes are reversed before BitConverter.ToSingle because
                                // the wire holds the float big-endian and BitConverter uses the
                                // machine's byte order. On a little-endian host this reversal
                                // yields the wire value.
                                byte[] __tempFloatArray = new byte[]
                                {
                                    __wireBytes[__index_temp + 3], __wireBytes[__index_temp + 2],
                                    __wireBytes[__index_temp + 1], __wireBytes[__index_temp]
                                };
                                _frequency = System.BitConverter.ToSingle(__tempFloatArray, 0);
                                __index_temp += 4;
                                if ((__index_temp + 4) <= __indexLimit)
                                {
                                    __tempFloatArray = new byte[]
                                    {
                                        __wireBytes[__index_temp + 3], __wireBytes[__index_temp + 2],
                                        __wireBytes[__index_temp + 1], __wireBytes[__index_temp]
                                    };
                                    _gain = System.BitConverter.ToSingle(__tempFloatArray, 0);
                                    __index_temp += 4;
                                    if ((__index_temp + 4) <= __indexLimit)
                                    {
                                        __tempFloatArray = new byte[]
                                        {
                                            __wireBytes[__index_temp + 3], __wireBytes[__index_temp + 2],
                                            __wireBytes[__index_temp + 1], __wireBytes[__index_temp]
                                        };
                                        _minGain = System.BitConverter.ToSingle(__tempFloatArray, 0);
                                        __index_temp += 4;
                                        if ((__index_temp + 4) <= __indexLimit)
                                        {
                                            __tempFloatArray = new byte[]
                                            {
                                                __wireBytes[__index_temp + 3], __wireBytes[__index_temp + 2],
                                                __wireBytes[__index_temp + 1], __wireBytes[__index_temp]
                                            };
                                            _maxGain = System.BitConverter.ToSingle(__tempFloatArray, 0);
                                            __index_temp += 4;
                                            if ((__index_temp + 4) <= __indexLimit)
                                            {
                                                // Read the same way as bandType, and again with no
                                                // check that the value is a PassType member.
                                                _passType =
                                                    (PassType)((__wireBytes[__index_temp++] << 24) |
                                                          (__wireBytes[__index_temp++] << 16) |
                                                          (__wireBytes[__index_temp++] << 8) |
                                                          __wireBytes[__index_temp++]);
                                                if ((__index_temp + 4) <= __indexLimit)
                                                {
                                                    __tempFloatArray = new byte[]
                                                    {
                                                        __wireBytes[__index_temp + 3], __wireBytes[__index_temp + 2],
                                                        __wireBytes[__index_temp + 1], __wireBytes[__index_temp]
                                                    };
                                                    _bandwidth = System.BitConverter.ToSingle(__tempFloatArray, 0);
                                                    __index_temp += 4;
                                                    // A record ending right after bandwidth counts as
                                                    // success, and TypeSlope and Locked keep their
                                                    // earlier values.
                                                    if (__index_temp == __indexLimit)
                                                    {
                                                        retVal = true;
                                                    }
                                                    else
                                                    {
                                                        // TypeSlope parses its own bytes within the same
                                                        // limit and moves __index_temp past them. If it
                                                        // fails, the whole unpack fails after the eight
                                                        // earlier fields have already been set.
                                                        if (!_typeSlope.UnpackWireBytes(__wireBytes, ref __index_temp,
                                                            __indexLimit))
                                                        {
                                                            retVal = false;
                                                        }
                                                        else
                                                        {
                                                            // After the slope, either a 4-byte locked flag
                                                            // follows or the record must end exactly there. A
                                                            // longer record still succeeds, because bytes after
                                                            // the flag are never inspected.
                                                            if ((__index_temp + 4) <= __indexLimit)
                                                            {
                                                                _locked =
                                                                    __wireBytes[__index_temp] != 0 ||
                                                                    __wireBytes[__index_temp + 1] != 0 ||
                                                                    __wireBytes[__index_temp + 2] != 0 ||
                                                                    __wireBytes[__index_temp + 3] != 0;
                                                                __index_temp += 4;
                                                            }
                                                            else
                                                            {
                                                                retVal = __index_temp == __indexLimit;
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    retVal = __index_temp == __indexLimit;
                                                }
                                            }
                                            else
                                            {
                                                retVal = __index_temp == __indexLimit;
                                            }
                                        }
                                        else
                                        {
                                            retVal = __index_temp == __indexLimit;
                                        }
                                    }
                                    else
                                    {
                                        retVal = __index_temp == __indexLimit;
                                    }
                                }
                                else
                                {
                                    retVal = __index_temp == __indexLimit;
                                }
                            }
                            else
                            {
                                retVal = __index_temp == __indexLimit;
                            }
                        }
                        else
                        {
                            retVal = __index_temp == __indexLimit;
                        }
                    }
                    else
                    {
                        retVal = __index_temp == __indexLimit;
                    }
                }
            }

            // Advances by the size declared in the header, not by the number of bytes actually
            // consumed.
            if (retVal)
            {
                __index = __index + __structSize;
            }

            return retVal;
        }

        /// <summary>
        /// Returns a new WireByteSize-long array holding one complete record, with the size header
        /// first.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            byte[] __pickling = new byte[__structSize];
            int __write_index = 0;
            PackWireBytes(__pickling, ref __write_index, __structSize);
            return __pickling;
        }

        /// <summary>
        /// Writes a full record at __index and leaves __index just past it. The caller must leave
        /// WireByteSize free bytes, since writing past the end of the array throws
        /// IndexOutOfRangeException.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Writes the fields in the order UnpackWireBytes reads them: header, bandType, bypass,
        /// four floats, passType, bandwidth, slope, locked. Both callers pass WireByteSize as
        /// __structSize, so the record always includes every field.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // Writes the most significant byte first; for 52 this gives 0, 0, 0, 52.
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize & 255);
            {
                int __tempInt = (int)_bandType;
                __destination[__index++] = (byte)(__tempInt >> 24);
                __destination[__index++] = (byte)(__tempInt >> 16);
                __destination[__index++] = (byte)(__tempInt >> 8);
                __destination[__index++] = (byte)(__tempInt & 255);
            }
            // Each boolean takes a full 4-byte word, with its value in the last byte.
            __destination[__index++] = (byte)0;
            __destination[__index++] = (byte)0;
            __destination[__index++] = (byte)0;
            __destination[__index++] = (byte)(_bypass ? 1 : 0);
            {
                // GetBytes returns the machine's byte order, and writing it reversed gives
                // big-endian on a little-endian host, mirroring the unpack side.
                byte[] __tempFloatArray = System.BitConverter.GetBytes(_frequency);
                __destination[__index++] = __tempFloatArray[3];
                __destination[__index++] = __tempFloatArray[2];
                __destination[__index++] = __tempFloatArray[1];
                __destination[__index++] = __tempFloatArray[0];
            }
            {
                byte[] __tempFloatArray = System.BitConverter.GetBytes(_gain);
                __destination[__index++] = __tempFloatArray[3];
                __destination[__index++] = __tempFloatArray[2];
                __destination[__index++] = __tempFloatArray[1];
                __destination[__index++] = __tempFloatArray[0];
            }
            {
                byte[] __tempFloatArray = System.BitConverter.GetBytes(_minGain);
                __destination[__index++] = __tempFloatArray[3];
                __destination[__index++] = __tempFloatArray[2];
                __destination[__index++] = __tempFloatArray[1];
                __destination[__index++] = __tempFloatArray[0];
            }
            {
                byte[] __tempFloatArray = System.BitConverter.GetBytes(_maxGain);
                __destination[__index++] = __tempFloatArray[3];
                __destination[__index++] = __tempFloatArray[2];
                __destination[__index++] = __tempFloatArray[1];
                __destination[__index++] = __tempFloatArray[0];
            }
            {
                int __tempInt = (int)_passType;
                __destination[__index++] = (byte)(__tempInt >> 24);
                __destination[__index++] = (byte)(__tempInt >> 16);
                __destination[__index++] = (byte)(__tempInt >> 8);
                __destination[__index++] = (byte)(__tempInt & 255);
            }
            {
                byte[] __tempFloatArray = System.BitConverter.GetBytes(_bandwidth);
                __destination[__index++] = __tempFloatArray[3];
                __destination[__index++] = __tempFloatArray[2];
                __destination[__index++] = __tempFloatArray[1];
                __destination[__index++] = __tempFloatArray[0];
            }
            // The slope writes its own bytes and advances __index, and the locked flag follows
            // straight after.
            _typeSlope.PackWireBytes((__destination), ref __index);
            __destination[__index++] = (byte)0;
            __destination[__index++] = (byte)0;
            __destination[__index++] = (byte)0;
            __destination[__index++] = (byte)(_locked ? 1 : 0);
        }

        #endregion

        #region Json marshaling methods

        /// <summary>
        /// Enums are written by name through ToString, so a value with no named member appears as
        /// its number in digits. The slope is nested as its own JSON value.
        /// </summary>
        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            return new System.Text.Json.Nodes.JsonObject
            {
                {"bandType", _bandType.ToString()},
                {"bypass", _bypass},
                {"frequency", _frequency},
                {"gain", _gain},
                {"minGain", _minGain},
                {"maxGain", _maxGain},
                {"passType", _passType.ToString()},
                {"bandwidth", _bandwidth},
                {"typeSlope", _typeSlope.ToJson()},
                {"locked", _locked}
            };
        }

        /// <summary>
        /// Reads every key that ToJson writes and applies no defaults. A missing key or an unknown
        /// enum name throws partway through, and fields assigned before that point stay updated.
        /// Enum.Parse here is case-sensitive and also accepts numeric strings, so enum values that
        /// ToJson wrote as digits read back.
        /// </summary>
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            _bandType = (BandType)System.Enum.Parse(typeof(BandType), jvalue["bandType"].ToString());
            _bypass = (bool)jvalue["bypass"];
            _frequency = (float)jvalue["frequency"];
            _gain = (float)jvalue["gain"];
            _minGain = (float)jvalue["minGain"];
            _maxGain = (float)jvalue["maxGain"];
            _passType = (PassType)System.Enum.Parse(typeof(PassType), jvalue["passType"].ToString());
            _bandwidth = (float)jvalue["bandwidth"];
            _typeSlope.FromJson(jvalue["typeSlope"]);
            _locked = (bool)jvalue["locked"];
        }

        #endregion

        /// <summary>
        /// Compares every field, including the nested slope, with no tolerance on floats. A NaN in
        /// any float field makes the result false even against the same object, while 0 and -0
        /// compare equal.
        /// </summary>
        public bool ValueEquals(BOA2.IBAWireStructMarshalingClass __otherObj)
        {
            if (null == __otherObj)
            {
                return false;
            }
            // An argument of any other IBAWireStructMarshalingClass type throws
            // InvalidCastException here instead of returning false.
            PerBandAttrs __other = (PerBandAttrs)__otherObj;
            if (_bandType != __other._bandType)
            {
                return false;
            }
            if (_bypass != __other._bypass)
            {
                return false;
            }
            if (_frequency != __other._frequency)
            {
                return false;
            }
            if (_gain != __other._gain)
            {
                return false;
            }
            if (_minGain != __other._minGain)
            {
                return false;
            }
            if (_maxGain != __other._maxGain)
            {
                return false;
            }
            if (_passType != __other._passType)
            {
                return false;
            }
            if (_bandwidth != __other._bandwidth)
            {
                return false;
            }
            if (!_typeSlope.ValueEquals(__other._typeSlope))
            {
                return false;
            }
            if (_locked != __other._locked)
            {
                return false;
            }
            return true;
        }

        private BandType _bandType;

        private bool _bypass;

        private float _frequency;

        private float _gain;

        private float _minGain;

        private float _maxGain;

        private PassType _passType;

        private float _bandwidth;

        private readonly FilterTypeSlope _typeSlope;

        private bool _locked;
    }
}
