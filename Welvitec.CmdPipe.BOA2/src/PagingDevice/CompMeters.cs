namespace Welvitec.CmdPipe.BOA2.PagingDevice
{
    using System;
    using System.Text.Json.Nodes;

    /// <summary>
    /// CompMeters class
    /// </summary>
    public sealed class CompMeters : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// CompMeters default constructor
        /// </summary>
        public CompMeters()
        {
            micCompLevel = default!;
            playbackCompLevel = default!;
        }
        
        /// <summary>
        /// Accessor for micCompLevel
        /// </summary>
        public float MicCompLevel
        {
            get { return micCompLevel; }
            set { this.micCompLevel = value; }
        }

        /// <summary>
        /// Accessor for playbackCompLevel
        /// </summary>
        public float PlaybackCompLevel
        {
            get { return playbackCompLevel; }
            set { this.playbackCompLevel = value; }
        }

        /// <summary>
        /// Wired size of the current instance when packed
        /// </summary>
        public int WireByteSize
        {
            get
            {
                // Fixed size of 12 bytes: a 4-byte size prefix plus two 4-byte floats (4 + 2 * 4 =
                // 12).
                int ___currentSize = 12;
                return ___currentSize;
            }
        }
        
        /// <summary>
        /// Indicates that wired byte size does not vary by instance.
        /// </summary>
        public bool SizeIsConstant
        {
            get { return true; }
        }

        /// <summary>
        /// The value type of this instance.
        /// </summary>
        /// <returns>The value type</returns>
        public Type ValueType()
        {
            return typeof(CompMeters);
        }

        /// <summary>
        /// Value of the current instance.
        /// </summary>
        /// <returns>Value of the current instance</returns>
        public object AsValue()
        {
            return this;
        }
        
        /// <summary>
        /// Unpack method
        /// </summary>
        /// <param name="__wireBytes">Array of packed bytes</param>
        /// <returns>Unpacking successful</returns>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int initialIndex = 0;
            return UnpackWireBytes(__wireBytes, ref initialIndex, __wireBytes.Length);
        }

        /// <summary>
        /// Unpack method
        /// </summary>
        /// <param name="__wireBytes">Array of packed bytes</param>
        /// <param name="__index">Index of first byte to unpack</param>
        /// <param name="__indexLimit">Limit of unpacking</param>
        /// <returns>Unpacking successful</returns>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;
            bool __unpackResult = __currentIndex + 4 <= __indexLimit;

            if (__unpackResult)
            {
                // Big-endian total size, prefix included. A value of 4 or less, a negative value,
                // or one past the limit makes the unpack fail.
                __structSize = (__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | (__wireBytes[__currentIndex + 3]);
                __currentIndex += 4;
                if ((__structSize <= 4) || ((__index + __structSize) > __indexLimit))
                {
                    __unpackResult = false;
                }
                else
                {
                    // Reading is clamped to the declared record end, so a longer record from a
                    // newer sender has its extra bytes skipped.
                    __indexLimit = (__index + __structSize);
                    
                    if ((__currentIndex + 4) <= __indexLimit)

                    {
                        byte[] __b = new byte[4];
                        // The byte order is reversed because wire floats are big-endian and
                        // BitConverter reads in host (little-endian) order.
                        __b[0] = __wireBytes[__currentIndex + 3];
                        __b[1] = __wireBytes[__currentIndex + 2];
                        __b[2] = __wireBytes[__currentIndex + 1];
                        __b[3] = __wireBytes[__currentIndex];
                        this.micCompLevel = System.BitConverter.ToSingle(__b, 0);
                        __currentIndex += 4;
                    }
                    else
                    {
                        // If the record ends exactly here, the rest is accepted, and this field
                        // and any later one keep their current values.
                        __unpackResult = (__currentIndex == __indexLimit);
                    }

                    if (__unpackResult)
                    {
                        if ((__currentIndex + 4) <= __indexLimit)

                        {
                            byte[] __b = new byte[4];
                            __b[0] = __wireBytes[__currentIndex + 3];
                            __b[1] = __wireBytes[__currentIndex + 2];
                            __b[2] = __wireBytes[__currentIndex + 1];
                            __b[3] = __wireBytes[__currentIndex];
                            this.playbackCompLevel = System.BitConverter.ToSingle(__b, 0);
                            __currentIndex += 4;
                        }
                        else
                        {
                            __unpackResult = (__currentIndex == __indexLimit);
                        }
                    }
                }
            }
            if (__unpackResult)
            {
                // The index advances by the declared size, and only on success.
                __index = __index + __structSize;
            }
            return __unpackResult;
        }

        /// <summary>
        /// Pack method
        /// </summary>
        /// <returns>Packed bytes.</returns>
        public byte[] PackWireBytes()
        {
            int ___structSize = WireByteSize;
            byte[] ___packedBytes = new byte[___structSize];
            int ___index = 0;
            PackWireBytes(___packedBytes, ref ___index, ___structSize);
            return ___packedBytes;
        }

        /// <summary>
        /// Pack method
        /// </summary>
        /// <param name="__destination">Destination array of bytes to pack into.</param>
        /// <param name="__index">Current array index.</param>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Pack method
        /// </summary>
        /// <param name="__destination">Destination array of bytes to pack into.</param>
        /// <param name="__index">Current array index.</param>
        /// <param name="__structSize">Internal structure size (to avoid multiple calls to WireByteSize)</param>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // The size prefix must equal the bytes written below (12). The destination needs that
            // much room from the index.
            __destination[__index++] = (byte)((__structSize >> 24) & 0xFF);
            __destination[__index++] = (byte)((__structSize >> 16) & 0xFF);
            __destination[__index++] = (byte)((__structSize >> 8) & 0xFF);
            __destination[__index++] = (byte)(__structSize & 0xFF);
            
            byte[] __b = System.BitConverter.GetBytes(micCompLevel);
            __destination[__index++] = __b[3];
            __destination[__index++] = __b[2];
            __destination[__index++] = __b[1];
            __destination[__index++] = __b[0];
        
            __b = System.BitConverter.GetBytes(playbackCompLevel);
            __destination[__index++] = __b[3];
            __destination[__index++] = __b[2];
            __destination[__index++] = __b[1];
            __destination[__index++] = __b[0];
        }
        
        /// <summary>
        /// To Json method
        /// </summary>
        /// <returns>JsonNode object representing this class.</returns>
        public JsonNode ToJson()
        {
            return new JsonObject
            {
                ["micCompLevel"] = micCompLevel,
                ["playbackCompLevel"] = playbackCompLevel
            };
        }

        /// <summary>
        /// From Json method
        /// </summary>
        /// <param name="jvalue">JsonNode object representing this class.</param>
        public void FromJson(JsonNode jvalue)
        {
            // Both keys are required. A missing key or a non-number makes the cast throw.
            this.micCompLevel = (float)jvalue["micCompLevel"];
            this.playbackCompLevel = (float)jvalue["playbackCompLevel"];
        }

        /// <summary>
        /// ValueEquals method
        /// </summary>
        /// <param name="__otherObj">Object to compare with</param>
        /// <returns>True if values are equal, otherwise false.</returns>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            // The cast throws for a non-CompMeters argument. A NaN level is never equal, even to
            // itself.
            CompMeters __otherInst = (CompMeters)__otherObj;
            if (micCompLevel != __otherInst.micCompLevel) return false;
            if (playbackCompLevel != __otherInst.playbackCompLevel) return false;
            return true;
        }

        /// <summary>
        /// micCompLevel
        /// </summary>
        private float micCompLevel;

        /// <summary>
        /// playbackCompLevel
        /// </summary>
        private float playbackCompLevel;
    }
}
