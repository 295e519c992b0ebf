/*
 * Converts two fixed-layout records between their fields, a big-endian binary wire form and a JSON
 * object: one record holds eleven floats and two flags, the other holds one float and one
 * enumeration value. Both records share one wire layout. It starts with a four-byte size header
 * giving the whole struct length, header included, and is followed by one four-byte slot per field
 * in declaration order. Packing always writes every field. Unpacking reads the slots in order
 * inside the declared size, accepts a struct that ends after any whole field, and leaves the
 * fields it did not reach unchanged.
 */
using System;
using Welvitec.CmdPipe.BOA2.AecAlgorithmCommon;

namespace Welvitec.CmdPipe.BOA2.AecCommon
{
    /// <summary>
    /// Holds eleven float values and two flags that travel as one 56-byte wire struct. The unpack
    /// and FromJson methods overwrite this same instance in place rather than building a new one.
    /// </summary>
    public sealed class AECMeters : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        //Members
        private float echoReturnLoss;
        private float echoReturnLossEnhancement;
        private float adaptiveFilter;
        private float nonLinearProcessing;
        private float noiseReduction;
        private float micLevel;
        private float referenceLevel;
        private float agcGain;
        private float agcInputLevel;
        private float agcNoiseFloor;
        private float agcSignalNoiseRatio;
        /// <summary>
        /// Each flag takes a full four-byte slot on the wire, the same width as a float, so every
        /// slot boundary stays a multiple of four after the header.
        /// </summary>
        private bool agcLimiterActive;
        private bool agcActive;

        /// <summary>
        /// Every field starts at zero or false. A shorter wire struct unpacked into a fresh
        /// instance therefore leaves the fields it omits at these values.
        /// </summary>
        public AECMeters()
        {
            echoReturnLoss = 0;
            echoReturnLossEnhancement = 0;
            adaptiveFilter = 0;
            nonLinearProcessing = 0;
            noiseReduction = 0;
            micLevel = 0;
            referenceLevel = 0;
            agcGain = 0;
            agcInputLevel = 0;
            agcNoiseFloor = 0;
            agcSignalNoiseRatio = 0;
            agcLimiterActive = false;
            agcActive = false;
        }

        //Methods
        public float EchoReturnLoss
        {
            get { return echoReturnLoss; }
            set { echoReturnLoss = value; }
        }

        public float EchoReturnLossEnhancement
        {
            get { return echoReturnLossEnhancement; }
            set { echoReturnLossEnhancement = value; }
        }

        public float AdaptiveFilter
        {
            get { return adaptiveFilter; }
            set { adaptiveFilter = value; }
        }

        public float NonLinearProcessing
        {
            get { return nonLinearProcessing; }
            set { nonLinearProcessing = value; }
        }

        public float NoiseReduction
        {
            get { return noiseReduction; }
            set { noiseReduction = value; }
        }

        public float MicLevel
        {
            get { return micLevel; }
            set { micLevel = value; }
        }

        public float ReferenceLevel
        {
            get { return referenceLevel; }
            set { referenceLevel = value; }
        }

        public float AgcGain
        {
            get { return agcGain; }
            set { agcGain = value; }
        }

        public float AgcInputLevel
        {
            get { return agcInputLevel; }
            set { agcInputLevel = value; }
        }

        public float AgcNoiseFloor
        {
            get { return agcNoiseFloor; }
            set { agcNoiseFloor = value; }
        }

        public float AgcSignalNoiseRatio
        {
            get { return agcSignalNoiseRatio; }
            set { agcSignalNoiseRatio = value; }
        }

        public bool AgcLimiterActive
        {
            get { return agcLimiterActive; }
            set { agcLimiterActive = value; }
        }

        public bool AgcActive
        {
            get { return agcActive; }
            set { agcActive = value; }
        }

        /// <summary>
        /// Header plus eleven four-byte floats plus two four-byte flags: 4 + 44 + 8 = 56 bytes.
        /// PackWireBytes writes this number as the size header.
        /// </summary>
        public int WireByteSize
        {
            get {
              return 4 +  4*(11) + 4*(2);
            }
        }

        /// <summary>
        /// True because every field has a fixed four-byte width, so the packed length never depends
        /// on field values.
        /// </summary>
        public bool SizeIsConstant
        {
            get {return true;}
        }

        public System.Type ValueType()
        {
            return typeof(Welvitec.CmdPipe.BOA2.AecCommon.AECMeters);
        }

        /// <summary>
        /// Returns the instance itself, so changes made through the returned object are visible
        /// here.
        /// </summary>
        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Parses from offset 0 and treats the whole array as available input. A null array throws
        /// on the Length access before any parsing starts.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Reads one struct starting at __index and never reads past __indexLimit. Returns true
        /// only when the size header is usable and the data ends exactly at a slot boundary or
        /// after the last field. On success __index moves past the struct, and on failure it is
        /// left unchanged.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int _indexSave = __index;
            int _size = 0;
            // At least the four header bytes must lie inside the limit; otherwise nothing is read
            // and the method returns false.
            bool __valid = _indexSave + 4 <= __indexLimit;

            if (__valid)
            {
                // The size header is assembled big-endian through uint. A header with its top bit
                // set becomes a negative int, and the check below then rejects it.
                _size = (int)((((uint)__wireBytes[_indexSave] << 24) | 
                           (uint)__wireBytes[_indexSave + 1] << 16 | 
                          ((uint)__wireBytes[_indexSave + 2] << 8) | 
                           (uint)__wireBytes[_indexSave + 3]));

                _indexSave += 4;

                // A size of 4 or less leaves no room for a field, and a size running past the
                // caller's limit would read outside the allowed range; both cases fail without
                // touching any field.
                if (_size <= 4 || __index + _size > __indexLimit) {
                  __valid = false;
                }
                else
                {
                  // From here on the declared size, not the caller's limit, bounds every field
                  // read, so bytes after this struct are never consumed.
                  __indexLimit = __index + _size;
                  byte[] __floatBytes;
                  
                  // Each field follows this pattern: if fewer than four bytes remain, parsing
                  // stops, and it succeeds only when the data ends exactly on the slot boundary.
                  // For example, a declared size of 10 reads the first float, reaches offset 8,
                  // finds 8 != 10 and returns false.
                  if (_indexSave + 4 > __indexLimit) {
                    __valid = _indexSave == __indexLimit;
                  }
                  else
                  {
                    // The wire bytes are reversed into a scratch array because
                    // BitConverter.ToSingle uses host byte order. On a little-endian host this
                    // turns the big-endian slot back into the original float.
                    __floatBytes = new byte[4];
                    __floatBytes[0] = (__wireBytes[_indexSave + 3]);
                    __floatBytes[1] = (__wireBytes[_indexSave + 2]);
                    __floatBytes[2] = (__wireBytes[_indexSave + 1]);
                    __floatBytes[3] = (__wireBytes[_indexSave]);
                    echoReturnLoss = BitConverter.ToSingle(__floatBytes, 0);
                    _indexSave += 4;
                    
                    // A declared size of 12 stops here: two floats have been read, offset 12
                    // equals the limit, and the call returns true with the other eleven fields
                    // unchanged.
                    if (_indexSave + 4 > __indexLimit) {
                      __valid = _indexSave == __indexLimit;
                    }
                    else
                    {
                      __floatBytes = new byte[4];
                      __floatBytes[0] = (__wireBytes[_indexSave + 3]);
                      __floatBytes[1] = (__wireBytes[_indexSave + 2]);
                      __floatBytes[2] = (__wireBytes[_indexSave + 1]);
                      __floatBytes[3] = (__wireBytes[_indexSave]);
                      echoReturnLossEnhancement = BitConverter.ToSingle(__floatBytes, 0);
                      _indexSave += 4;
                      
                      if (_indexSave + 4 > __indexLimit) {
                        __valid = _indexSave == __indexLimit;
                      }
                      else
                      {
                        __floatBytes = new byte[4];
                        __floatBytes[0] = (__wireBytes[_indexSave + 3]);
                        __floatBytes[1] = (__wireBytes[_indexSave + 2]);
                        __floatBytes[2] = (__wireBytes[_indexSave + 1]);
                        __floatBytes[3] = (__wireBytes[_indexSave]);
                        adaptiveFilter = BitConverter.ToSingle(__floatBytes, 0);
                        _indexSave += 4;
                        
                        if (_indexSave + 4 > __indexLimit) {
                          __valid = _indexSave == __indexLimit;
                        }
                        else
                        {
                          __floatBytes = new byte[4];
                          __floatBytes[0] = (__wireBytes[_indexSave + 3]);
                          __floatBytes[1] = (__wireBytes[_indexSave + 2]);
                          __floatBytes[2] = (__wireBytes[_indexSave + 1]);
                          __floatBytes[3] = (__wireBytes[_indexSave]);
                          nonLinearProcessing = BitConverter.ToSingle(__floatBytes, 0);
                          _indexSave += 4;
                          
                          if (_indexSave + 4 > __indexLimit) {
                            __valid = _indexSave == __indexLimit;
                          }
                          else
                          {
                            __floatBytes = new byte[4];
                            __floatBytes[0] = (__wireBytes[_indexSave + 3]);
                            __floatBytes[1] = (__wireBytes[_indexSave + 2]);
                            __floatBytes[2] = (__wireBytes[_indexSave + 1]);
                            __floatBytes[3] = (__wireBytes[_indexSave]);
                            noiseReduction = BitConverter.ToSingle(__floatBytes, 0);
                            _indexSave += 4;
                            
                            if (_indexSave + 4 > __indexLimit) {
                              __valid = _indexSave == __indexLimit;
                            }
                            else
                            {
                              __floatBytes = new byte[4];
                              __floatBytes[0] = (__wireBytes[_indexSave + 3]);
                              __floatBytes[1] = (__wireBytes[_indexSave + 2]);
                              __floatBytes[2] = (__wireBytes[_indexSave + 1]);
                              __floatBytes[3] = (__wireBytes[_indexSave]);
                              micLevel = BitConverter.ToSingle(__floatBytes, 0);
                              _indexSave += 4;
                              
                              if (_indexSave + 4 > __indexLimit) {
                                __valid = _indexSave == __indexLimit;
                              }
                              else
                              {
                                __floatBytes = new byte[4];
                                __floatBytes[0] = (__wireBytes[_indexSave + 3]);
                                __floatBytes[1] = (__wireBytes[_indexSave + 2]);
                                __floatBytes[2] = (__wireBytes[_indexSave + 1]);
                                __floatBytes[3] = (__wireBytes[_indexSave]);
                                referenceLevel = BitConverter.ToSingle(__floatBytes, 0);
                                _indexSave += 4;
                                
                                if (_indexSave + 4 > __indexLimit) {
                                  __valid = _indexSave == __indexLimit;
                                }
                                else
                                {
                                  __floatBytes = new byte[4];
                                  __floatBytes[0] = (__wireBytes[_indexSave + 3]);
                                  __floatBytes[1] = (__wireBytes[_indexSave + 2]);
                                  __floatBytes[2] = (__wireBytes[_indexSave + 1]);
                                  __floatBytes[3] = (__wireBytes[_indexSave]);
                                  agcGain = BitConverter.ToSingle(__floatBytes, 0);
                                  _indexSave += 4;
                                  
                                  if (_indexSave + 4 > __indexLimit) {
                                    __valid = _indexSave == __indexLimit;
                                  }
                                  else
                                  {
                                    __floatBytes = new byte[4];
                                    __floatBytes[0] = (__wireBytes[_indexSave + 3]);
                                    __floatBytes[1] = (__wireBytes[_indexSave + 2]);
                                    __floatBytes[2] = (__wireBytes[_indexSave + 1]);
                                    __floatBytes[3] = (__wireBytes[_indexSave]);
                                    agcInputLevel = BitConverter.ToSingle(__floatBytes, 0);
                                    _indexSave += 4;
                                    
                                    if (_indexSave + 4 > __indexLimit) {
                                      __valid = _indexSave == __indexLimit;
                                    }
                                    else
                                    {
                                      __floatBytes = new byte[4];
                                      __floatBytes[0] = (__wireBytes[_indexSave + 3]);
                                      __floatBytes[1] = (__wireBytes[_indexSave + 2]);
                                      __floatBytes[2] = (__wireBytes[_indexSave + 1]);
                                      __floatBytes[3] = (__wireBytes[_indexSave]);
                                      agcNoiseFloor = BitConverter.ToSingle(__floatBytes, 0);
                                      _indexSave += 4;
                                      
                                      if (_indexSave + 4 > __indexLimit) {
                                        __valid = _indexSave == __indexLimit;
                                      }
                                      else
                                      {
                                        __floatBytes = new byte[4];
                                        __floatBytes[0] = (__wireBytes[_indexSave + 3]);
                                        __floatBytes[1] = (__wireBytes[_indexSave + 2]);
                                        __floatBytes[2] = (__wireBytes[_indexSave + 1]);
                                        __floatBytes[3] = (__wireBytes[_indexSave]);
                                        agcSignalNoiseRatio = BitConverter.ToSingle(__floatBytes, 0);
                                        _indexSave += 4;
                                        
                                        if (_indexSave + 4 > __indexLimit) {
                                          __valid = _indexSave == __indexLimit;
                                        }
                                        else
                                        {
                                          // Any nonzero byte in the four-byte slot reads as true,
                                          // so the decoder accepts more encodings than the packer
                                          // produces; PackWireBytes only writes 0,0,0,1 or all
                                          // zeros.
                                          agcLimiterActive = (__wireBytes[_indexSave] != 0 || 
                                          __wireBytes[_indexSave + 1] != 0 || 
                                          __wireBytes[_indexSave + 2] != 0 ||
                                          __wireBytes[_indexSave + 3] != 0);
                                          
                                          _indexSave += 4;
                                          
                                          if (_indexSave + 4 > __indexLimit) {
                                            __valid = _indexSave == __indexLimit;
                                          }
                                          else
                                          {
                                            agcActive = (__wireBytes[_indexSave] != 0 || 
                                            __wireBytes[_indexSave + 1] != 0 || 
                                            __wireBytes[_indexSave + 2] != 0 ||
                                            __wireBytes[_indexSave + 3] != 0);
                                            
                                            _indexSave += 4;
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
                      }
                    }
                  }
                }
            }

            // The index advances by the declared size, not by the bytes actually parsed. Any extra
            // bytes inside the declared size past the last field are skipped. When the result is
            // false, fields read before the failure still hold their new values.
            if (__valid)
            {
                __index += _size;
            }

            return __valid;
        }

        /// <summary>
        /// Allocates exactly WireByteSize bytes and packs into them from offset 0, so the result is
        /// always 56 bytes long.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            byte[] __packBytes = new byte[__structSize];
            int __index = 0;
            PackWireBytes(__packBytes, ref __index, __structSize);
            return __packBytes;
        }

        /// <summary>
        /// Appends the struct at __index in a caller-owned buffer, which needs at least
        /// WireByteSize bytes free from that point. If it has fewer, writing throws partway
        /// through, with __index already advanced and some bytes already written.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);  // Pack entire message.
        }
        /// <summary>
        /// Writes the header and then every field in declaration order, which is the order the
        /// unpack method expects; reordering these writes breaks round trips.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // The size header goes out most significant byte first; 56 is written as 0, 0, 0, 56.
            __destination[__index++] = ((byte)(__structSize >> 24));
            __destination[__index++] = ((byte)(__structSize >> 16));
            __destination[__index++] = ((byte)(__structSize >> 8));
            __destination[__index++] = ((byte)(__structSize));
            byte[] __raw;
            // BitConverter.GetBytes returns host-order bytes, and writing them from index 3 down
            // to 0 puts the most significant byte first on a little-endian host, matching the
            // header's byte order.
            __raw = BitConverter.GetBytes(echoReturnLoss);
            __destination[__index++] = __raw[3];
            __destination[__index++] = __raw[2];
            __destination[__index++] = __raw[1];
            __destination[__index++] = __raw[0];
            __raw = BitConverter.GetBytes(echoReturnLossEnhancement);
            __destination[__index++] = __raw[3];
            __destination[__index++] = __raw[2];
            __destination[__index++] = __raw[1];
            __destination[__index++] = __raw[0];
            __raw = BitConverter.GetBytes(adaptiveFilter);
            __destination[__index++] = __raw[3];
            __destination[__index++] = __raw[2];
            __destination[__index++] = __raw[1];
            __destination[__index++] = __raw[0];
            __raw = BitConverter.GetBytes(nonLinearProcessing);
            __destination[__index++] = __raw[3];
            __destination[__index++] = __raw[2];
            __destination[__index++] = __raw[1];
            __destination[__index++] = __raw[0];
            __raw = BitConverter.GetBytes(noiseReduction);
            __destination[__index++] = __raw[3];
            __destination[__index++] = __raw[2];
            __destination[__index++] = __raw[1];
            __destination[__index++] = __raw[0];
            __raw = BitConverter.GetBytes(micLevel);
            __destination[__index++] = __raw[3];
            __destination[__index++] = __raw[2];
            __destination[__index++] = __raw[1];
            __destination[__index++] = __raw[0];
            __raw = BitConverter.GetBytes(referenceLevel);
            __destination[__index++] = __raw[3];
            __destination[__index++] = __raw[2];
            __destination[__index++] = __raw[1];
            __destination[__index++] = __raw[0];
            __raw = BitConverter.GetBytes(agcGain);
            __destination[__index++] = __raw[3];
            __destination[__index++] = __raw[2];
            __destination[__index++] = __raw[1];
            __destination[__index++] = __raw[0];
            __raw = BitConverter.GetBytes(agcInputLevel);
            __destination[__index++] = __raw[3];
            __destination[__index++] = __raw[2];
            __destination[__index++] = __raw[1];
            __destination[__index++] = __raw[0];
            __raw = BitConverter.GetBytes(agcNoiseFloor);
            __destination[__index++] = __raw[3];
            __destination[__index++] = __raw[2];
            __destination[__index++] = __raw[1];
            __destination[__index++] = __raw[0];
            __raw = BitConverter.GetBytes(agcSignalNoiseRatio);
            __destination[__index++] = __raw[3];
            __destination[__index++] = __raw[2];
            __destination[__index++] = __raw[1];
            __destination[__index++] = __raw[0];
            // Each flag is written as a big-endian integer 1 or 0 filling its four-byte slot.
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(agcLimiterActive ? 1 : 0);
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(agcActive ? 1 : 0);
        }

        /// <summary>
        /// Builds a flat JSON object keyed by the field names. The floats become JSON numbers and
        /// the flags become JSON booleans, and FromJson reads back the same keys.
        /// </summary>
        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            return new System.Text.Json.Nodes.JsonObject() 
            {
                { "echoReturnLoss", echoReturnLoss},
                { "echoReturnLossEnhancement", echoReturnLossEnhancement},
                { "adaptiveFilter", adaptiveFilter},
                { "nonLinearProcessing", nonLinearProcessing},
                { "noiseReduction", noiseReduction},
                { "micLevel", micLevel},
                { "referenceLevel", referenceLevel},
                { "agcGain", agcGain},
                { "agcInputLevel", agcInputLevel},
                { "agcNoiseFloor", agcNoiseFloor},
                { "agcSignalNoiseRatio", agcSignalNoiseRatio},
                { "agcLimiterActive", agcLimiterActive},
                { "agcActive", agcActive},
            };
        }

        /// <summary>
        /// Every key must be present with a value convertible to the field's type. Fields are
        /// assigned in order, so if a conversion throws, the fields assigned before it keep their
        /// new values.
        /// </summary>
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            echoReturnLoss = (float)jvalue["echoReturnLoss"];
            echoReturnLossEnhancement = (float)jvalue["echoReturnLossEnhancement"];
            adaptiveFilter = (float)jvalue["adaptiveFilter"];
            nonLinearProcessing = (float)jvalue["nonLinearProcessing"];
            noiseReduction = (float)jvalue["noiseReduction"];
            micLevel = (float)jvalue["micLevel"];
            referenceLevel = (float)jvalue["referenceLevel"];
            agcGain = (float)jvalue["agcGain"];
            agcInputLevel = (float)jvalue["agcInputLevel"];
            agcNoiseFloor = (float)jvalue["agcNoiseFloor"];
            agcSignalNoiseRatio = (float)jvalue["agcSignalNoiseRatio"];
            agcLimiterActive = (bool)jvalue["agcLimiterActive"];
            agcActive = (bool)jvalue["agcActive"];
        }

        /// <summary>
        /// Compares all thirteen fields and returns false at the first difference. Float comparison
        /// uses !=, so a NaN field makes the objects unequal even when compared with themselves,
        /// while 0.0 and -0.0 count as equal.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            // A null argument is simply unequal rather than an error.
            if(__otherObj == null) return false;
            // The cast throws InvalidCastException when the argument is any other wire struct
            // type, so callers should only compare objects of the same class.
            Welvitec.CmdPipe.BOA2.AecCommon.AECMeters otherObj =
                (Welvitec.CmdPipe.BOA2.AecCommon.AECMeters)__otherObj;

            if(this.echoReturnLoss != otherObj.echoReturnLoss) return false;

            if(this.echoReturnLossEnhancement != otherObj.echoReturnLossEnhancement) return false;

            if(this.adaptiveFilter != otherObj.adaptiveFilter) return false;

            if(this.nonLinearProcessing != otherObj.nonLinearProcessing) return false;

            if(this.noiseReduction != otherObj.noiseReduction) return false;

            if(this.micLevel != otherObj.micLevel) return false;

            if(this.referenceLevel != otherObj.referenceLevel) return false;

            if(this.agcGain != otherObj.agcGain) return false;

            if(this.agcInputLevel != otherObj.agcInputLevel) return false;

            if(this.agcNoiseFloor != otherObj.agcNoiseFloor) return false;

            if(this.agcSignalNoiseRatio != otherObj.agcSignalNoiseRatio) return false;

            if(this.agcLimiterActive != otherObj.agcLimiterActive) return false;

            if(this.agcActive != otherObj.agcActive) return false;

            return true;
        }
    }


    /// <summary>
    /// Holds one float and one enumeration value that travel as a 12-byte wire struct, using the
    /// same header-plus-slots layout and partial-read rules as the meters record.
    /// </summary>
    public sealed class AECPreCondConfig : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        //Members
        private float hPFCutoff;
        /// <summary>
        /// The enumeration goes on the wire as its raw 32-bit integer value. Any integer read from
        /// the wire is stored as it is, including values that match no named member.
        /// </summary>
        private AecPreEmphasis preEmphasisSlope;

        /// <summary>
        /// Starts with a zero float and the INVALID_AECPREEMPHASIS member, so a wire struct that
        /// carries only the float leaves the enumeration marked invalid on a fresh instance.
        /// </summary>
        public AECPreCondConfig()
        {
            hPFCutoff = 0;
            preEmphasisSlope = AecPreEmphasis.INVALID_AECPREEMPHASIS;
        }

        //Methods
        public float HPFCutoff
        {
            get { return hPFCutoff; }
            set { hPFCutoff = value; }
        }

        public AecPreEmphasis PreEmphasisSlope
        {
            get { return preEmphasisSlope; }
            set { preEmphasisSlope = value; }
        }

        /// <summary>
        /// Header plus one float slot plus one enumeration slot: 4 + 4 + 4 = 12 bytes.
        /// </summary>
        public int WireByteSize
        {
            get {
              return 4 +  4*(2);
            }
        }

        public bool SizeIsConstant
        {
            get {return true;}
        }

        public System.Type ValueType()
        {
            return typeof(Welvitec.CmdPipe.BOA2.AecCommon.AECPreCondConfig);
        }

        public object AsValue()
        {
            return this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Same scheme as the meters record. A declared size of 8 sets only hPFCutoff and succeeds;
        /// a size of 12 sets both fields; a size of 10 sets hPFCutoff and then fails.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int _indexSave = __index;
            int _size = 0;
            bool __valid = _indexSave + 4 <= __indexLimit;

            if (__valid)
            {
                _size = (int)((((uint)__wireBytes[_indexSave] << 24) | 
                           (uint)__wireBytes[_indexSave + 1] << 16 | 
                          ((uint)__wireBytes[_indexSave + 2] << 8) | 
                           (uint)__wireBytes[_indexSave + 3]));

                _indexSave += 4;

                // A negative size from a header with its top bit set also fails here, before any
                // field is read.
                if (_size <= 4 || __index + _size > __indexLimit) {
                  __valid = false;
                }
                else
                {
                  __indexLimit = __index + _size;
                  byte[] __floatBytes;
                  
                  if (_indexSave + 4 > __indexLimit) {
                    __valid = _indexSave == __indexLimit;
                  }
                  else
                  {
                    __floatBytes = new byte[4];
                    __floatBytes[0] = (__wireBytes[_indexSave + 3]);
                    __floatBytes[1] = (__wireBytes[_indexSave + 2]);
                    __floatBytes[2] = (__wireBytes[_indexSave + 1]);
                    __floatBytes[3] = (__wireBytes[_indexSave]);
                    hPFCutoff = BitConverter.ToSingle(__floatBytes, 0);
                    _indexSave += 4;
                    
                    if (_indexSave + 4 > __indexLimit) {
                      __valid = _indexSave == __indexLimit;
                    }
                    else
                    {
                      // The four bytes are combined big-endian and cast directly to the
                      // enumeration without checking it against the defined members.
                      preEmphasisSlope = (AecPreEmphasis) (((((uint)__wireBytes[_indexSave] << 24) | 
                                                              (uint)__wireBytes[_indexSave + 1] << 16 | 
                                                             ((uint)__wireBytes[_indexSave + 2] << 8) | 
                                                              (uint)__wireBytes[_indexSave + 3])));
                      
                      _indexSave += 4;
                    }
                  }
                }
            }

            // As in the meters record, the index advances past the declared size only on success,
            // even if a field was overwritten before a later check failed.
            if (__valid)
            {
                __index += _size;
            }

            return __valid;
        }

        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            byte[] __packBytes = new byte[__structSize];
            int __index = 0;
            PackWireBytes(__packBytes, ref __index, __structSize);
            return __packBytes;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);  // Pack entire message.
        }
        /// <summary>
        /// Writes the 12 bytes in the order the unpack method reads them: size header, the
        /// byte-reversed float, then the enumeration as a big-endian integer.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = ((byte)(__structSize >> 24));
            __destination[__index++] = ((byte)(__structSize >> 16));
            __destination[__index++] = ((byte)(__structSize >> 8));
            __destination[__index++] = ((byte)(__structSize));
            byte[] __raw;
            __raw = BitConverter.GetBytes(hPFCutoff);
            __destination[__index++] = __raw[3];
            __destination[__index++] = __raw[2];
            __destination[__index++] = __raw[1];
            __destination[__index++] = __raw[0];
            // The enumeration is converted to int and shifted out most significant byte first,
            // mirroring the big-endian decode in the unpack method.
            __destination[__index++] = ((byte)((int)preEmphasisSlope >> 24));
            __destination[__index++] = ((byte)((int)preEmphasisSlope >> 16));
            __destination[__index++] = ((byte)((int)preEmphasisSlope >> 8));
            __destination[__index++] = ((byte)((int)preEmphasisSlope));
        }

        /// <summary>
        /// The enumeration is stored as its name string. A value that matches no named member is
        /// written by ToString as its number in text form.
        /// </summary>
        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            return new System.Text.Json.Nodes.JsonObject() 
            {
                { "hPFCutoff", hPFCutoff},
                { "preEmphasisSlope", ((AecPreEmphasis)preEmphasisSlope).ToString()},
            };
        }

        /// <summary>
        /// Enum.Parse accepts either a member name or a numeric string, so both forms ToJson can
        /// produce are read back. A missing key throws on the ToString call, after hPFCutoff has
        /// already been assigned.
        /// </summary>
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            hPFCutoff = (float)jvalue["hPFCutoff"];
            preEmphasisSlope = (AecPreEmphasis) System.Enum.Parse(typeof(AecPreEmphasis), jvalue["preEmphasisSlope"].ToString());
        }

        /// <summary>
        /// Compares both fields with the same rules as the meters record: null is unequal, another
        /// type throws on the cast, and a NaN cutoff is never equal.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if(__otherObj == null) return false;
            Welvitec.CmdPipe.BOA2.AecCommon.AECPreCondConfig otherObj =
                (Welvitec.CmdPipe.BOA2.AecCommon.AECPreCondConfig)__otherObj;

            if(this.hPFCutoff != otherObj.hPFCutoff) return false;

            if(this.preEmphasisSlope != otherObj.preEmphasisSlope) return false;

            return true;
        }
    }
}
