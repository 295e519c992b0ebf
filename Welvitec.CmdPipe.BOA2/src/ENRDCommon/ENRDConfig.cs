using System;

namespace Welvitec.CmdPipe.BOA2.ENRDCommon
{
    /// <summary>
    /// A fixed 20-byte struct made of the size field, a 4-byte bool, and three big-endian IEEE-754
    /// floats.
    /// </summary>
    public sealed class ENRDConfig : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        bool goyoEnabled;
        float speechGain;
        float noiseGain;
        float reverbGain;

        public   ENRDConfig()
        {
            goyoEnabled = false;
            speechGain = 0;
            noiseGain = 0;
            reverbGain = 0;
        }

        public bool GoyoEnabled
        {
            get {return this.goyoEnabled;}
            set {goyoEnabled = value;}
        }

        public float SpeechGain
        {
            get {return this.speechGain;}
            set {speechGain = value;}
        }

        public float NoiseGain
        {
            get {return this.noiseGain;}
            set {noiseGain = value;}
        }

        public float ReverbGain
        {
            get {return this.reverbGain;}
            set {reverbGain = value;}
        }

        public int WireByteSize
        {
            get
            {
                // 20 = 4 (size) + 4 (bool) + 3 × 4 (floats).
                return 20;
            }
        }

        public bool SizeIsConstant
        {
            get
            {
                return true;
            }
        }

        public Type ValueType()
        {
            return typeof(ENRDConfig);
        }

        public Object AsValue()
        {
            return this;
        }

        /// Populates/modifies this C# object by unmarshalling the contents of the byte array containing 
        /// the wire bytes representation of this C# object.
        /// returns boolean TRUE if successful, FALSE on bytes unpacking error.
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int index = 0;
            return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }

        /// Populates/modifies this C# object by unmarshalling the contents of the byte array starting at the specified index.
        /// On success the index parameter is advanced past the unpacked struct.
        /// returns boolean TRUE if successful, FALSE on bytes unpacking error.
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;

            int __structSize = 0;
            bool __status = true;

            if ((__currentIndex + 4) > __indexLimit)
            {
                return false;
            }

            __structSize = (__wireBytes[__currentIndex++] << 24) | (__wireBytes[__currentIndex++] << 16) |
                           (__wireBytes[__currentIndex++] << 8) | (__wireBytes[__currentIndex++]);

            if (__structSize <= 4) // Size from wire includes the size field itself.
            {
                return false;
            }

            if (__index + __structSize > __indexLimit)
            {
                return false;
            }

            // New upper limit.
            __indexLimit = __index + __structSize;

            do
            {
                if ((__currentIndex + 4) > __indexLimit)
                {
                    if (__currentIndex == __indexLimit)
                    {
                        __status = true;
                    }
                    else
                    {
                        __status = false;
                    }
                    break; // OUT, a clean exit of do-while(false)
                }

                // unpack 'goyoEnabled' as a 4-byte bool
                goyoEnabled = (__wireBytes[__currentIndex] != 0 ||  __wireBytes[__currentIndex + 1] != 0 || 
                              __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0);
                __currentIndex += 4;

                // unpack big-endian float: speechGain 

                if ((__currentIndex + 4) > __indexLimit) // check to see if we're out of data.
                {
                    if (__currentIndex == __indexLimit)
                    {
                        __status = true;
                    }
                    else
                    {
                        __status = false;
                    }
                    break; // OUT, a clean exit of do-while(false)
                }

                // BitConverter uses host byte order. Reversing the bytes turns wire order into
                // little-endian, so this assumes a little-endian host.
                byte[] __b4 = new byte[4]; // create a temporary byte array to reverse values in so we can convert an int into natural order for floating point conversions
                __b4[0] = __wireBytes[__currentIndex + 3];
                __b4[1] = __wireBytes[__currentIndex + 2];
                __b4[2] = __wireBytes[__currentIndex + 1];
                __b4[3] = __wireBytes[__currentIndex];
                
                speechGain = BitConverter.ToSingle (__b4, 0);
                __currentIndex += 4;

                // unpack big-endian float: noiseGain 

                if ((__currentIndex + 4) > __indexLimit) // check to see if we're out of data.
                {
                    if (__currentIndex == __indexLimit)
                    {
                        __status = true;
                    }
                    else
                    {
                        __status = false;
                    }
                    break; // OUT, a clean exit of do-while(false)
                }

                byte[] __b5 = new byte[4]; // create a temporary byte array to reverse values in so we can convert an int into natural order for floating point conversions
                __b5[0] = __wireBytes[__currentIndex + 3];
                __b5[1] = __wireBytes[__currentIndex + 2];
                __b5[2] = __wireBytes[__currentIndex + 1];
                __b5[3] = __wireBytes[__currentIndex];
                
                noiseGain = BitConverter.ToSingle (__b5, 0);
                __currentIndex += 4;

                // unpack big-endian float: reverbGain 

                if ((__currentIndex + 4) > __indexLimit) // check to see if we're out of data.
                {
                    if (__currentIndex == __indexLimit)
                    {
                        __status = true;
                    }
                    else
                    {
                        __status = false;
                    }
                    break; // OUT, a clean exit of do-while(false)
                }

                byte[] __b6 = new byte[4]; // create a temporary byte array to reverse values in so we can convert an int into natural order for floating point conversions
                __b6[0] = __wireBytes[__currentIndex + 3];
                __b6[1] = __wireBytes[__currentIndex + 2];
                __b6[2] = __wireBytes[__currentIndex + 1];
                __b6[3] = __wireBytes[__currentIndex];
                
                reverbGain = BitConverter.ToSingle (__b6, 0);
                __currentIndex += 4;
            }
            while (false);

            if (__status)
            {
                __index += __structSize;
            }

            return __status;
        } // UnpackWireBytes()

        /// Packs/marshalls the contents of this C# object into a byte array using the wire-bytes representation for this object.  
        public byte[] PackWireBytes()
        {
            int structSize = WireByteSize;
            byte [] __destination = new byte[structSize];

            int index = 0;
            PackWireBytes (__destination, ref index, structSize);
            
            return __destination;
        }
        
        public void PackWireBytes (byte[] __destination, ref int __index)
        {
            PackWireBytes (__destination, ref __index, WireByteSize);        
        }

        private void PackWireBytes (byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;

            __destination[__index++] = 0; 
            __destination[__index++] = 0; 
            __destination[__index++] = 0;
            __destination[__index++] =  (byte)(goyoEnabled ? 1 : 0);
            
            // Writing the bytes in reverse puts little-endian host bytes into big-endian wire
            // order. For example, 1.0f goes out as 3F 80 00 00.
            byte[] __a1 = BitConverter.GetBytes (speechGain);
            __destination[__index++] = __a1[3]; // pack the bytes backwards to get network byte order
            __destination[__index++] = __a1[2]; 
            __destination[__index++] = __a1[1]; 
            __destination[__index++] = __a1[0];
            
            byte[] __a2 = BitConverter.GetBytes (noiseGain);
            __destination[__index++] = __a2[3]; // pack the bytes backwards to get network byte order
            __destination[__index++] = __a2[2]; 
            __destination[__index++] = __a2[1]; 
            __destination[__index++] = __a2[0];
            
            byte[] __a3 = BitConverter.GetBytes (reverbGain);
            __destination[__index++] = __a3[3]; // pack the bytes backwards to get network byte order
            __destination[__index++] = __a3[2]; 
            __destination[__index++] = __a3[1]; 
            __destination[__index++] = __a3[0];
        }

        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            var jsonObject = new  System.Text.Json.Nodes.JsonObject { 
                { "goyoEnabled", goyoEnabled },
                { "speechGain", speechGain },
                { "noiseGain", noiseGain },
                { "reverbGain", reverbGain }
            };

            return jsonObject;
        } // ToJson()

        public void FromJson (System.Text.Json.Nodes.JsonNode jvalue)
        {
            goyoEnabled = (bool)jvalue["goyoEnabled"];
            // A missing key throws, and JSON numbers are narrowed to float.
            speechGain = (float)jvalue["speechGain"];
            noiseGain = (float)jvalue["noiseGain"];
            reverbGain = (float)jvalue["reverbGain"];
        } // FromJson()

        /// Compares this object with another object. This object is equal to otherObj if and only if all of the members
        /// are equal.
        /// Returns TRUE if members are equal, false otherwise.
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }

            ENRDConfig x = (ENRDConfig)__otherObj;

            if ((goyoEnabled) != (x.goyoEnabled))
            {
                return false;
            }

            // Float comparison with != treats NaN as unequal to itself, so a config holding NaN
            // never equals even an identical copy.
            if ((speechGain) != (x.speechGain))
            {
                return false;
            }

            if ((noiseGain) != (x.noiseGain))
            {
                return false;
            }

            if ((reverbGain) != (x.reverbGain))
            {
                return false;
            }

            return true;
        } // ValueEquals
    }
}
