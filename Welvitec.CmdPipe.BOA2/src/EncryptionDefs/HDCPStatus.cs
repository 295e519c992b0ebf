using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.EncryptionDefs
{
    /// <summary>
    /// Content-protection state for the unit or for one listener. It is seven 4-byte big-endian
    /// fields after a 4-byte size prefix, 32 bytes in all.
    /// </summary>
    public sealed class HDCPStatus : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private HDCPStatusCode code;
        private bool encrypted;
        private bool authenticated;
        private uint count;
        private uint depth;
        private uint version;
        private uint contentType;

        public HDCPStatus()
        {
            // Unlike the other structs, the default code is Active rather than an invalid marker,
            // so a default instance looks like a real status.
            code = HDCPStatusCode.e_HDCPStatus_Active;
            encrypted = false;
            authenticated = false;
            count = 0;
            depth = 0;
            version = 0;
            contentType = 0;
        }

        public HDCPStatusCode Code
        {
            get
            {
                return code;
            }
            set
            {
                code = value;
            }
        }

        public bool Encrypted
        {
            get
            {
                return encrypted;
            }
            set
            {
                encrypted = value;
            }
        }

        public bool Authenticated
        {
            get
            {
                return authenticated;
            }
            set
            {
                authenticated = value;
            }
        }

        public uint Count
        {
            get
            {
                return count;
            }
            set
            {
                count = value;
            }
        }

        public uint Depth
        {
            get
            {
                return depth;
            }
            set
            {
                depth = value;
            }
        }

        public uint Version
        {
            get
            {
                return version;
            }
            set
            {
                version = value;
            }
        }

        public uint ContentType
        {
            get
            {
                return contentType;
            }
            set
            {
                contentType = value;
            }
        }

        /// <summary>
        /// The Size in Bytes of the Class on the wire
        /// </summary>
        public int WireByteSize => 32;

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
            return typeof(HDCPStatus);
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
            bool retVal = (index + 4 <= __indexLimit);
            if (retVal)
            {
                mPackedSize  = __wireBytes[index++] << 24;
                mPackedSize |= __wireBytes[index++] << 16;
                mPackedSize |= __wireBytes[index++] << 8;
                mPackedSize |= __wireBytes[index++] << 0;
                // A prefix with the top bit set becomes a value above int.MaxValue and fails the
                // bounds check instead of going negative.
                uint expectedPackedSize = (uint)mPackedSize;

                // Ensure full structure is within buffer being previously filled
                // by a multi-packet message.
                if (expectedPackedSize <= 4 || (__index + expectedPackedSize) > __indexLimit)
                {
                    retVal = false;
                }
                else
                {
                    // The limit shrinks to this struct's declared end. Every field after that
                    // point keeps its prior value, so a sender that sends only the first few
                    // fields updates only those.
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
                        this.code = (HDCPStatusCode)(__wireBytes[index++] << 24 | __wireBytes[index++] << 16 | __wireBytes[index++] << 8 | __wireBytes[index++] << 0);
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
                            // Booleans are read as a full 32-bit word, and any nonzero value means
                            // true.
                            this.encrypted = (__wireBytes[index++] << 24 | __wireBytes[index++] << 16 | __wireBytes[index++] << 8 | __wireBytes[index++] << 0) != 0;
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
                                this.authenticated = (__wireBytes[index++] << 24 | __wireBytes[index++] << 16 | __wireBytes[index++] << 8 | __wireBytes[index++] << 0) != 0;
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
                                    // The cast to uint keeps all 32 bits. A first byte of 0x80 or
                                    // above gives a large count, not a negative one.
                                    this.count = (uint)(__wireBytes[index++] << 24 | __wireBytes[index++] << 16 | __wireBytes[index++] << 8 | __wireBytes[index++] << 0);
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
                                        this.depth = (uint)(__wireBytes[index++] << 24 | __wireBytes[index++] << 16 | __wireBytes[index++] << 8 | __wireBytes[index++] << 0);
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
                                            this.version = (uint)(__wireBytes[index++] << 24 | __wireBytes[index++] << 16 | __wireBytes[index++] << 8 | __wireBytes[index++] << 0);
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
                                                this.contentType = (uint)(__wireBytes[index++] << 24 | __wireBytes[index++] << 16 | __wireBytes[index++] << 8 | __wireBytes[index++] << 0);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (retVal)
            {
                // The index moves by the declared size, so fields added by a newer sender are
                // stepped over.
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

        /// <summary>
        /// The field order here must match UnpackWireBytes exactly. The prefix counts itself, so
        /// the value written is 32.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // Add the size to the array first
            __destination[__index++] = (byte)((__structSize >> 24) & 0xff);
            __destination[__index++] = (byte)((__structSize >> 16) & 0xff);
            __destination[__index++] = (byte)((__structSize >> 8) & 0xff);
            __destination[__index++] = (byte)((__structSize & 0xff));

            // Now place each value in order
            __destination[__index++] = (byte)(((int)this.code >> 24) & 0xff);
            __destination[__index++] = (byte)(((int)this.code >> 16) & 0xff);
            __destination[__index++] = (byte)(((int)this.code >> 8) & 0xff);
            __destination[__index++] = (byte)(((int)this.code >> 0) & 0xff);
            // Each bool is written as a 32-bit word with three zero bytes followed by 0 or 1.
            // Because of this, true always comes back from an unpack as 1.
            __destination[__index++] = (byte)((0 >> 24) & 0xff);
            __destination[__index++] = (byte)((0 >> 16) & 0xff);
            __destination[__index++] = (byte)((0 >> 8) & 0xff);
            __destination[__index++] = (byte)((this.encrypted ? 1 : 0) >> 0);
            __destination[__index++] = (byte)((0 >> 24) & 0xff);
            __destination[__index++] = (byte)((0 >> 16) & 0xff);
            __destination[__index++] = (byte)((0 >> 8) & 0xff);
            __destination[__index++] = (byte)((this.authenticated ? 1 : 0) >> 0);
            // The uint shifts are logical, so the high byte of a large count is written unchanged.
            __destination[__index++] = (byte)(((this.count) >> 24) & 0xff);
            __destination[__index++] = (byte)(((this.count) >> 16) & 0xff);
            __destination[__index++] = (byte)(((this.count) >> 8) & 0xff);
            __destination[__index++] = (byte)(((this.count) >> 0) & 0xff);
            __destination[__index++] = (byte)(((this.depth) >> 24) & 0xff);
            __destination[__index++] = (byte)(((this.depth) >> 16) & 0xff);
            __destination[__index++] = (byte)(((this.depth) >> 8) & 0xff);
            __destination[__index++] = (byte)(((this.depth) >> 0) & 0xff);
            __destination[__index++] = (byte)(((this.version) >> 24) & 0xff);
            __destination[__index++] = (byte)(((this.version) >> 16) & 0xff);
            __destination[__index++] = (byte)(((this.version) >> 8) & 0xff);
            __destination[__index++] = (byte)(((this.version) >> 0) & 0xff);
            __destination[__index++] = (byte)(((this.contentType) >> 24) & 0xff);
            __destination[__index++] = (byte)(((this.contentType) >> 16) & 0xff);
            __destination[__index++] = (byte)(((this.contentType) >> 8) & 0xff);
            __destination[__index++] = (byte)(((this.contentType) >> 0) & 0xff);
        }

        /// <summary>
        /// Converts the class to a JSON Representation
        /// </summary>
        /// <returns>The JSON value of the class.</returns>
        public JsonNode ToJson()
        {
            var jvalue = new JsonObject();
            // The code is written by enum name, and the counters are written as JSON numbers.
            jvalue.Add("code", code.ToString());
            jvalue.Add("encrypted", encrypted);
            jvalue.Add("authenticated", authenticated);
            jvalue.Add("count", count);
            jvalue.Add("depth", depth);
            jvalue.Add("version", version);
            jvalue.Add("contentType", contentType);
            return jvalue;
        }

        /// <summary>
        /// Populates the class from a JSON Representation
        /// </summary>
        /// <param name="jvalue">The JSON representation of the class</param>
        public void FromJson(JsonNode jvalue)
        {
            // This throws if a key is missing, or if the code name is not a member of
            // HDCPStatusCode. The uint casts throw on negative or fractional numbers.
            code = (HDCPStatusCode)Enum.Parse(typeof(HDCPStatusCode), jvalue["code"].ToString());
            encrypted = (bool)jvalue["encrypted"];
            authenticated = (bool)jvalue["authenticated"];
            count = (uint)jvalue["count"];
            depth = (uint)jvalue["depth"];
            version = (uint)jvalue["version"];
            contentType = (uint)jvalue["contentType"];
        }

        /// <summary>
        /// Compares all seven fields. The cast throws if the other object is not an HDCPStatus.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }

            HDCPStatus otherObj = (HDCPStatus)__otherObj;

            if (this.code != otherObj.code)
                return false;
            if (this.encrypted != otherObj.encrypted)
                return false;
            if (this.authenticated != otherObj.authenticated)
                return false;
            if (this.count != otherObj.count)
                return false;
            if (this.depth != otherObj.depth)
                return false;
            if (this.version != otherObj.version)
                return false;
            if (this.contentType != otherObj.contentType)
                return false;

            return true;
        }
    };
}
