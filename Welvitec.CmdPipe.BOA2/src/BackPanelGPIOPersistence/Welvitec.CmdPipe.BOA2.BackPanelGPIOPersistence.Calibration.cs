/*
 * Holds a pair of unsigned bounds, minimum and maximum, and converts them to and from a fixed
 * 12-byte big-endian wire form and a JSON object with the keys minimum and maximum. On the wire, a
 * 4-byte size header is followed by minimum and then maximum. Every instance packs to 12 bytes, so
 * SizeIsConstant is true, and BackPanelPersistedInfo sizes each of its entries as 12 bytes.
 * Unpacking accepts a struct that stops after minimum and leaves maximum as it was, and it skips
 * extra bytes past maximum.
 */
using System;
using System.Text.Json.Nodes;
using Welvitec.Interop.SystemCore;
using Welvitec.Interop.SystemCore.System;


namespace Welvitec.CmdPipe.BOA2.BackPanelGPIOPersistence
{
    public sealed class CalibrationData : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private uint   minimum;
        private uint   maximum;

        public CalibrationData()
        {
            this.minimum = 0;
            this.maximum = 0;
        }
        
        public uint Minimum
        {
            get { return this.minimum; }
            set { this.minimum = value; }
        }


        public uint Maximum
        {
            get { return this.maximum; }
            set { this.maximum = value; }
        }


        //
        // *** IBAWireStructMarshalingClass implementation - methods
        //
        public int WireByteSize
        {
            get 
            { 
                // The size is always 4 + 4 + 4 = 12. BackPanelPersistedInfo multiplies its entry
                // count by the same literal 12, so a new field would need that figure changed too.
                int __size = 4;  // structure size 
                __size += 4;
                __size += 4;
                return __size;
            }
        }

        public bool SizeIsConstant
        {
            // True because both fields have a fixed width and there are no variable-length
            // members.
            get { return true; }
        }

        public Type ValueType()
        {
            return typeof (CalibrationData);
        }

        public object AsValue()
        {
            return this;
        }

        //
        // *** IBAWireStructMarshalingClass implementation - unpack methods
        //
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Reads one struct at __index, bounded by __indexLimit, and on success moves __index by
        /// the declared size. The fields are set in place, so a struct that stops early leaves the
        /// later fields unchanged.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;

            if (__currentIndex + 4 <= __indexLimit)
            {
                __structSize = (__wireBytes[__currentIndex] << 24) |
                               (__wireBytes[__currentIndex + 1] << 16) |
                               (__wireBytes[__currentIndex + 2] << 8) |
                               (__wireBytes[__currentIndex + 3]);

                __currentIndex += 4;

                // Check if actual bytes avaiable is less than struct size if the case return false.
                if (__structSize <= 4 || __index + __structSize > __indexLimit)
                {
                    return false;
                }

                // set new destination limit to known struct size
                __indexLimit = __index + __structSize;
                // if we are at limit we are done
                if (__currentIndex + 4 > __indexLimit)
                {
                    // A declared size of 5 to 7 leaves 1 to 3 bytes, which is too few for minimum,
                    // so the unpack fails.
                    if (__currentIndex != __indexLimit)
                    {
                        return false;
                    }
                    __index += __structSize;
                    return true;
                }
                // not at limit - unpack member minimum
                minimum = (uint) ((__wireBytes[__currentIndex] << 24) |
                                 (__wireBytes[__currentIndex + 1] << 16) |
                                 (__wireBytes[__currentIndex + 2] << 8) |
                                 (__wireBytes[__currentIndex + 3]));

                __currentIndex += 4;
                if (__currentIndex + 4 > __indexLimit)
                {
                    // A declared size of 8 ends after minimum and keeps maximum's previous value.
                    // Sizes 9 to 11 fail here.
                    if (__currentIndex != __indexLimit)
                    {
                        return false;
                    }
                    __index += __structSize;
                    return true;
                }
                // not at limit - unpack member maximum
                maximum = (uint) ((__wireBytes[__currentIndex] << 24) |
                                 (__wireBytes[__currentIndex + 1] << 16) |
                                 (__wireBytes[__currentIndex + 2] << 8) |
                                 (__wireBytes[__currentIndex + 3]));

                __currentIndex += 4;

                // Sizes above 12 are accepted, and their extra bytes are skipped because __index
                // moves by the declared size.
                __index += __structSize;
                return true;
            }

            return false;
        }


        //
        // *** IBAWireStructMarshalingClass implementation - pack methods
        //
        public byte[] PackWireBytes()
        {
            int     __structSize = WireByteSize;
            byte[]  __wireBytes = new byte[__structSize];
            int     __index = 0;

            this.PackWireBytes(__wireBytes, ref __index, __structSize);

            return __wireBytes;
        }

        /// <summary>
        /// The destination needs 12 free bytes from __index, or an array write throws partway
        /// through.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            this.PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // For this type the header is always 00 00 00 0C.
            __destination[__index++] = (byte)(__structSize >> 24 & 0xff);  
            __destination[__index++] = (byte)(__structSize >> 16 & 0xff);
            __destination[__index++] = (byte)(__structSize >> 8 & 0xff);  
            __destination[__index++] = (byte)(__structSize & 0xff);

            // Both fields are big-endian; for example, 300 becomes 00 00 01 2C.
            __destination[__index++] = (byte)(minimum >> 24 & 0xff);  
            __destination[__index++] = (byte)(minimum >> 16 & 0xff);
            __destination[__index++] = (byte)(minimum >> 8 & 0xff);  
            __destination[__index++] = (byte)(minimum & 0xff);

            __destination[__index++] = (byte)(maximum >> 24 & 0xff);  
            __destination[__index++] = (byte)(maximum >> 16 & 0xff);
            __destination[__index++] = (byte)(maximum >> 8 & 0xff);  
            __destination[__index++] = (byte)(maximum & 0xff);
        }

        //
        // *** IBAJsonClass implementation - methods
        //
        public JsonNode ToJson()
        {
            JsonObject __jmember = new JsonObject();
            __jmember.Add("minimum", minimum);
            __jmember.Add("maximum", maximum);
            return __jmember;
        }

        public void FromJson(JsonNode jvalue)
        {
            // Each key is read through JsonNode's explicit conversion to uint, which throws if the
            // node cannot be read as a uint.
            this.minimum = (uint) jvalue["minimum"];
            this.maximum = (uint) jvalue["maximum"];
        }

        /// <summary>
        /// A null argument gives false, and an argument of another type makes the cast throw.
        /// minimum is compared before maximum.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
        
            if (__otherObj == null)
            {
                return false;
            }

            CalibrationData __objB = (CalibrationData)__otherObj;
            
            if (this.minimum != __objB.minimum) { return false; }
            
            if (this.maximum != __objB.maximum) { return false; }

            return true;
        }


    } // class
} // namespace
