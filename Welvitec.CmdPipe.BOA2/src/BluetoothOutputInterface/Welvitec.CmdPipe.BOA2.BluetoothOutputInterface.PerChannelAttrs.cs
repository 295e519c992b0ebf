using System;

using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.BluetoothOutputInterface
{
    /// <summary>An attribute value as a structured type.</summary>
    public sealed class PerChannelAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>All Status related definitions.</summary>
        private bool mute;
        /// <summary>All Status related definitions.</summary>
        private float level;
        /// <summary>All Status related definitions.</summary>
        private float minLevel;
        /// <summary>All Status related definitions.</summary>
        private float maxLevel;

        /// <summary>Initializes a new instance of the <see cref="PerChannelAttrs"/> class. </summary>
        public PerChannelAttrs()
        {
            // These defaults remain for any field that a shorter wire body does not carry.
            mute = false;
            level = 0;
            minLevel = 0;
            maxLevel = 0;
        }

        /// <summary>Gets the value of the embedded Mute value.</summary>
        /// <value>The embedded Boolean.</value>
        public bool Mute { get { return mute; } set { mute = value; } }
        /// <summary>Gets the value of the embedded Level value.</summary>
        /// <value>The embedded Single.</value>
        public float Level { get { return level; } set { level = value; } }
        /// <summary>Gets the value of the embedded MinLevel value.</summary>
        /// <value>The embedded Single.</value>
        public float MinLevel { get { return minLevel; } set { minLevel = value; } }
        /// <summary>Gets the value of the embedded MaxLevel value.</summary>
        /// <value>The embedded Single.</value>
        public float MaxLevel { get { return maxLevel; } set { maxLevel = value; } }

        /// <summary>Gets the Size of the structure in wire bytes.</summary>
        /// <value>An Int32.</value>
        public int WireByteSize
        {
            get
            {
                // Mute.WireByteSize + Level.WireByteSize + MinLevel.WireByteSize + MaxLevel.WireByteSize
                return 20;
            }
        }

        /// <summary>Gets a value indicating whether the wire size of this type is constant.</summary>
        /// <value>
        /// <c>true</c> if size is constant; otherwise, <c>false</c>.</value>
        public bool SizeIsConstant { get { return true; } }

        /// <summary>Returns the type of the value.</summary>
        /// <returns>Attribute value type.</returns>
        public Type ValueType()
        {
            return typeof(PerChannelAttrs);
        }

        /// <summary>Equivalent cast operator to recover the actual value being wrapped.</summary>
        /// <returns>The value instance.</returns>
        public object AsValue()
        {
            return this;
        }

        /// <summary>Unpacks the embedded value from wire encoded bytes.</summary>
        /// <param name="__wireBytes">Wire encoded bytes.</param>
        /// <returns>True if the unpack operation succeeded.</returns>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int ignore = 0;
            // Decodes from offset 0 with the array length as the limit. The advanced index is
            // dropped.
            return this.UnpackWireBytes(__wireBytes, ref ignore, __wireBytes.Length);
        }

        /// <summary>Unpacks the embedded value from wire encoded bytes.</summary>
        /// <param name="__wireBytes">Wire encoded bytes.</param>
        /// <param name="__index">Index to start decode operation.</param>
        /// <param name="__indexLimit">Maximum index for decoding operation.</param>
        /// <returns>True if the unpack operation succeeded.</returns>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;

            bool __success = (__currentIndex + 4 <= __indexLimit);
            if (__success)
            {
                // end struct, header is a 32-bit size
                uint __uint32Present =
                           ((uint)__wireBytes[__currentIndex] << 24)
                       | ((uint)__wireBytes[__currentIndex + 1] << 16)
                       | ((uint)__wireBytes[__currentIndex + 2] << 8)
                       | (uint)(__wireBytes[__currentIndex + 3])
                ;
                __structSize = (int)__uint32Present;
                __currentIndex += 4;

                // The declared size must exceed its 4-byte prefix and fit within the caller's
                // limit. For example, 20 passes when at least 20 bytes remain.
                if ((__structSize <= 4) || ((__index + __structSize) > __indexLimit))
                {
                    return false;
                }
                // Fields are read only up to this struct's own end, and never into the data that
                // follows it.
                __indexLimit = __index + __structSize;

                if (__currentIndex + 4 <= __indexLimit)
                {
                    // Mute is true if any of its four bytes is nonzero, so the decoder accepts
                    // more than the 0 or 1 the packer writes.
                    mute = __wireBytes[__currentIndex] != 0
                        || __wireBytes[__currentIndex + 1] != 0
                        || __wireBytes[__currentIndex + 2] != 0
                        || __wireBytes[__currentIndex + 3] != 0;
                    __currentIndex += 4;
                }
                else if (__currentIndex != __indexLimit)
                {
                    return false;
                }
                else
                {
                    __success = true;
                }

                // Guarded Element
                if (__success)
                {
                    if (__currentIndex + sizeof(float) <= __indexLimit)
                    {
                        // The big-endian wire bytes are reversed before BitConverter reads them,
                        // which assumes a little-endian host.
                        byte[] __binaryToNativeBytepack_0 = {
                            __wireBytes[__currentIndex + 3],
                            __wireBytes[__currentIndex + 2],
                            __wireBytes[__currentIndex + 1],
                            __wireBytes[__currentIndex]
                        };
                        level = BitConverter.ToSingle(__binaryToNativeBytepack_0, 0);
                        __currentIndex += sizeof(float);
                    }
                    else if (__currentIndex != __indexLimit)
                    {
                        return false;
                    }
                    else
                    {
                        __success = true;
                    }
                }

                // Guarded Element
                if (__success)
                {
                    if (__currentIndex + sizeof(float) <= __indexLimit)
                    {
                        byte[] __binaryToNativeBytepack_1 = {
                            __wireBytes[__currentIndex + 3],
                            __wireBytes[__currentIndex + 2],
                            __wireBytes[__currentIndex + 1],
                            __wireBytes[__currentIndex]
                        };
                        minLevel = BitConverter.ToSingle(__binaryToNativeBytepack_1, 0);
                        __currentIndex += sizeof(float);
                    }
                    else if (__currentIndex != __indexLimit)
                    {
                        return false;
                    }
                    else
                    {
                        __success = true;
                    }
                }

                // Guarded Element
                if (__success)
                {
                    if (__currentIndex + sizeof(float) <= __indexLimit)
                    {
                        byte[] __binaryToNativeBytepack_2 = {
                            __wireBytes[__currentIndex + 3],
                            __wireBytes[__currentIndex + 2],
                            __wireBytes[__currentIndex + 1],
                            __wireBytes[__currentIndex]
                        };
                        maxLevel = BitConverter.ToSingle(__binaryToNativeBytepack_2, 0);
                        __currentIndex += sizeof(float);
                    }
                    else if (__currentIndex != __indexLimit)
                    {
                        return false;
                    }
                    else
                    {
                        __success = true;
                    }
                }
            }

            if (__success)
            {
                // The index always moves by the declared size, so extra bytes after maxLevel
                // inside the struct are skipped.
                __index += __structSize;
            }
            return __success;
        }

        /// <summary>Packs the embedded value to wire encoded bytes.</summary>
        /// <returns>The byte[] representation of the binary, packed or wire encoded value.</returns>
        public byte[] PackWireBytes()
        {
            int __computedByteSize = WireByteSize;
            byte[] __intermediatePacked = new byte[__computedByteSize];
            int __index = 0;
            // The buffer length and the size prefix both come from WireByteSize, so a new field
            // needs both the constant and this method updated.
            this.PackWireBytes(__intermediatePacked, ref __index, __computedByteSize);
            return __intermediatePacked;
        }

        /// <summary>Packs the embedded value to wire encoded bytes.</summary>
        /// <param name="__destination">Destination to encode bytes.</param>
        /// <param name="__index">Index to start decode operation.</param>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            this.PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>Packs the embedded value to wire encoded bytes.</summary>
        /// <param name="__destination">Destination to encode bytes.</param>
        /// <param name="__index">Index to start decode operation.</param>
        /// <param name="__structSize">The binary size of this structure.</param>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // begin struct
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;

            // Mute is written as a big-endian 32-bit 0 or 1. For example, true becomes 00 00 00
            // 01.
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(mute ? 1 : 0);
            {
                // GetBytes returns host order. Writing indexes 3 down to 0 gives big-endian on a
                // little-endian host, so 1.0f goes out as 3F 80 00 00.
                byte[] __packed = BitConverter.GetBytes(level);
                __destination[__index++] = __packed[3];
                __destination[__index++] = __packed[2];
                __destination[__index++] = __packed[1];
                __destination[__index++] = __packed[0];
            }
            {
                byte[] __packed = BitConverter.GetBytes(minLevel);
                __destination[__index++] = __packed[3];
                __destination[__index++] = __packed[2];
                __destination[__index++] = __packed[1];
                __destination[__index++] = __packed[0];
            }
            {
                byte[] __packed = BitConverter.GetBytes(maxLevel);
                __destination[__index++] = __packed[3];
                __destination[__index++] = __packed[2];
                __destination[__index++] = __packed[1];
                __destination[__index++] = __packed[0];
            }
        }

        /// <summary>Converts the Json object structure to .Net objects.</summary>
        /// <returns>An attribute value as Json object.</returns>
        public JsonNode ToJson()
        {
            // Floats go to JSON as numbers, so NaN or infinity in a level would not form valid
            // JSON numbers.
            var jvalue = new JsonObject {
                { "mute", mute },
                { "level", level },
                { "minLevel", minLevel },
                { "maxLevel", maxLevel }
            };
            return jvalue;
        }

        /// <summary>Parse the attribute value structure values.</summary>
        /// <param name="jvalue">Json structure values.</param>
        public void FromJson(JsonNode jvalue)
        {
            // All four keys are read, and each must hold a value convertible to the target type.
            mute = (bool)jvalue["mute"];
            level = (float)jvalue["level"];
            minLevel = (float)jvalue["minLevel"];
            maxLevel = (float)jvalue["maxLevel"];
        }

        /// <summary>Compares another opaque object to this value</summary>
        /// <returns>True if the members are equal.</returns>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            // The argument must be a PerChannelAttrs. Any other type makes this cast throw.
            var __other = (PerChannelAttrs)__otherObj;
            if (mute != __other.mute)
            {
                return false;
            }
            // The floats are compared with !=, so NaN never equals itself, and 0 and -0 compare
            // equal.
            if (level != __other.level)
            {
                return false;
            }
            if (minLevel != __other.minLevel)
            {
                return false;
            }
            if (maxLevel != __other.maxLevel)
            {
                return false;
            }
            return true;
        }
    }
}
