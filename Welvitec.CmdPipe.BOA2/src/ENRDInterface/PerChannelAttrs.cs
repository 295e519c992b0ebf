using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.ENRDInterface
{
    /// <summary>
    /// Value class for one channel's noise reduction mode, dereverb strength and bypass flag. On
    /// the wire it is a 4-byte big-endian size followed by three 4-byte big-endian fields, 16 bytes
    /// in all.
    /// </summary>
    public sealed class PerChannelAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private NoiseReductionMode nrdMode;
        private DeverbMode deverbStrength;
        private bool bypass;

        /// <summary>
        /// Both enum fields start at their INVALID members, so an instance that was never set or
        /// unpacked is easy to tell apart from one carrying real settings.
        /// </summary>
        public PerChannelAttrs()
        {
            nrdMode = NoiseReductionMode.INVALID_NOISEREDUCTIONMODE;
            deverbStrength = DeverbMode.INVALID_DEVERBMODE;
            bypass = false;
        }

        public NoiseReductionMode NrdMode
        {
            get
            {
                return nrdMode;
            }
            set
            {
                nrdMode = value;
            }
        }

        public DeverbMode DeverbStrength
        {
            get
            {
                return deverbStrength;
            }
            set
            {
                deverbStrength = value;
            }
        }

        public bool Bypass
        {
            get
            {
                return bypass;
            }
            set
            {
                bypass = value;
            }
        }

        /// <summary>
        /// The Size in Bytes of the Class on the wire
        /// </summary>
        public int WireByteSize => 16;

        /// <summary>
        /// True if the size of the class is constant, false otherwise
        /// </summary>
        public bool SizeIsConstant => true;

        /// <summary>
        /// Returns the Type of the class
        /// </summary>
        /// <returns>The Type of the class</returns>
        public System.Type ValueType()
        {
            return typeof(PerChannelAttrs);
        }

        /// <summary>
        /// Returns this class instance as an object
        /// </summary>
        /// <returns>This class instance as an object</returns>
        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Unpacks the class from the wire bytes
        /// </summary>
        /// <param name="__wireBytes">The byte array holding the wire bytes</param>
        /// <returns>True if the unpack is successful, false otherwise.</returns>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int index = 0;
            return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }

        /// <summary>
        /// Unpacks the contents of the array containing the wire bytes of
        /// the value class while taking a starting index into the array
        /// as input and updating the index as an out parameter.  Enables
        /// the deframing of contiguous memory into instance fields and
        /// is useful when multiple classes are wrap within another class.
        /// No checks are made to insure the wire bytes array is large
        /// enough to hold the value class.  True is returned if the
        /// value class is removed from the wire bytes array successfully.
        /// </summary>
        /// <param name="__wireBytes">The array to unpack the value class from</param>
        /// <param name="__index">The starting index</param>
        /// <returns>True if the unpack is successful, false otherwise.</returns>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int index = __index;

            // for tracking struct size
            int mPackedSize = 0;
            // At least four bytes must remain before the limit to read the size prefix; with
            // fewer, the unpack fails and __index is left unchanged.
            bool retVal = (index + 4 <= __indexLimit);
            if (retVal)
            {
                mPackedSize  = __wireBytes[index++] << 24;
                mPackedSize |= __wireBytes[index++] << 16;
                mPackedSize |= __wireBytes[index++] << 8;
                mPackedSize |= __wireBytes[index++] << 0;
                // Reading the prefix as unsigned makes a prefix with the top bit set a huge value
                // that fails the bounds test below, so it never turns into a negative length.
                uint expectedPackedSize = (uint)mPackedSize;

                // Ensure full structure is within buffer being previously filled
                // by a multi-packet message.
                if (expectedPackedSize <= 4 || (__index + expectedPackedSize) > __indexLimit)
                {
                    retVal = false;
                }
                else
                {
                    // From here on the limit is the end of this struct rather than the end of the
                    // buffer, so a shorter struct sent by older firmware stops cleanly. For
                    // example, a prefix of 8 reads only nrdMode and leaves the other two fields at
                    // their current values.
                    __indexLimit = __index + (int)expectedPackedSize;

                    // Read packed structure.
                    if (index == __indexLimit)
                    {
                        retVal = true;
                    }
                    else if (index + 4 > __indexLimit)
                    {
                        retVal = index == __indexLimit;
                    }
                    else
                    {
                        this.nrdMode = (NoiseReductionMode)(__wireBytes[index++] << 24 | __wireBytes[index++] << 16 | __wireBytes[index++] << 8 | __wireBytes[index++] << 0);
                        if (index == __indexLimit)
                        {
                            retVal = true;
                        }
                        else if (index + 4 > __indexLimit)
                        {
                            retVal = index == __indexLimit;
                        }
                        else
                        {
                            this.deverbStrength = (DeverbMode)(__wireBytes[index++] << 24 | __wireBytes[index++] << 16 | __wireBytes[index++] << 8 | __wireBytes[index++] << 0);
                            if (index == __indexLimit)
                            {
                                retVal = true;
                            }
                            else if (index + 4 > __indexLimit)
                            {
                                retVal = index == __indexLimit;
                            }
                            else
                            {
                                // Any nonzero 32-bit value reads as true, while packing always
                                // writes 0 or 1.
                                this.bypass = (__wireBytes[index++] << 24 | __wireBytes[index++] << 16 | __wireBytes[index++] << 8 | __wireBytes[index++] << 0) != 0;
                            }
                        }
                    }
                }
            }

            // The caller's index moves by the declared size, not by the bytes read here. Any
            // trailing fields added by a newer sender are skipped, so the next struct in the
            // buffer is still found.
            if (retVal)
            {
                __index = __index + mPackedSize;
            }

            return retVal;
        }

        /// <summary>
        /// Packs this value class instance and returns wire bytes held
        /// in a newly allocated byte array.
        /// </summary>
        /// <returns>The wire bytes of the value class</returns>
        public byte[] PackWireBytes()
        {
            int structSize = WireByteSize;
            // The array is exactly WireByteSize long, and the prefix written into it counts its
            // own four bytes, so a size of 16 covers the whole array.
            byte[] destination = new byte[structSize];
            int curIndex = 0;
            PackWireBytes(destination, ref curIndex, structSize);

            return destination;
        }

        /// <summary>
        /// Adds the wire bytes of the value class to the array of
        /// wire bytes with start index.
        /// </summary>
        /// <param name="__destination">The destination array to hold the wire bytes</param>
        /// <param name="__index">The starting index</param>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // Add the size to the array first
            __destination[__index++] = (byte)((__structSize >> 24) & 0xff);
            __destination[__index++] = (byte)((__structSize >> 16) & 0xff);
            __destination[__index++] = (byte)((__structSize >> 8) & 0xff);
            __destination[__index++] = (byte)((__structSize & 0xff));

            // Now place each value in order
            __destination[__index++] = (byte)(((int)this.nrdMode >> 24) & 0xff);
            __destination[__index++] = (byte)(((int)this.nrdMode >> 16) & 0xff);
            __destination[__index++] = (byte)(((int)this.nrdMode >> 8) & 0xff);
            __destination[__index++] = (byte)(((int)this.nrdMode >> 0) & 0xff);
            __destination[__index++] = (byte)(((int)this.deverbStrength >> 24) & 0xff);
            __destination[__index++] = (byte)(((int)this.deverbStrength >> 16) & 0xff);
            __destination[__index++] = (byte)(((int)this.deverbStrength >> 8) & 0xff);
            __destination[__index++] = (byte)(((int)this.deverbStrength >> 0) & 0xff);
            __destination[__index++] = (byte)(((this.bypass ? 1 : 0) >> 24) & 0xff);
            __destination[__index++] = (byte)(((this.bypass ? 1 : 0) >> 16) & 0xff);
            __destination[__index++] = (byte)(((this.bypass ? 1 : 0) >> 8) & 0xff);
            __destination[__index++] = (byte)(((this.bypass ? 1 : 0) >> 0) & 0xff);
        }

        /// <summary>
        /// Converts the class to a JSON Representation
        /// </summary>
        /// <returns>The JSON value of the class.</returns>
        public JsonNode ToJson()
        {
            var jvalue = new JsonObject();
            // Enums are written to JSON by member name rather than by number. FromJson parses
            // those names, so renaming an enum member breaks JSON that was saved earlier.
            jvalue.Add("nrdMode", nrdMode.ToString());
            jvalue.Add("deverbStrength", deverbStrength.ToString());
            jvalue.Add("bypass", bypass);
            return jvalue;
        }

        /// <summary>
        /// Populates the class from a JSON Representation
        /// </summary>
        /// <param name="jvalue">The JSON representation of the class</param>
        public void FromJson(JsonNode jvalue)
        {
            // Enum.Parse throws on an unknown name, and the indexers throw if the node is null. A
            // key missing from the object yields null, and calling ToString on it throws as well.
            nrdMode = (NoiseReductionMode)Enum.Parse(typeof(NoiseReductionMode), jvalue["nrdMode"].ToString());
            deverbStrength = (DeverbMode)Enum.Parse(typeof(DeverbMode), jvalue["deverbStrength"].ToString());
            bypass = (bool)jvalue["bypass"];
        }

        /// <summary>
        /// The cast throws InvalidCastException if the argument is a different wire class, so
        /// callers must compare only like types.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }

            PerChannelAttrs otherObj = (PerChannelAttrs)__otherObj;

            if (this.nrdMode != otherObj.nrdMode)
                return false;
            if (this.deverbStrength != otherObj.deverbStrength)
                return false;
            if (this.bypass != otherObj.bypass)
                return false;

            return true;
        }
    };
}
