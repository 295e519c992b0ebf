/*
 * Holds three 32-bit values (checksum, flags and schema version) and converts them to and from a
 * fixed 16-byte big-endian record and a JSON object. The record starts with the same self-counting
 * 4-byte size prefix as the other wire classes. UnpackWireBytes therefore accepts a shorter record
 * that ends at a field boundary and skips extra bytes up to the declared size.
 */
namespace Welvitec.CmdPipe.BOA2.RemoteDevice
{
    public sealed class PersistentDataHeader : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private uint checksum;
        private uint flags;
        private uint schemaVersion;
        public PersistentDataHeader()
        {
            checksum = 0;
            flags = 0;
            schemaVersion = 0;
        }
        public uint Checksum
        {
            get { return checksum; }
            set { checksum = value; }
        }
        public uint Flags
        {
            get { return flags; }
            set { flags = value; }
        }
        public uint SchemaVersion
        {
            get { return schemaVersion; }
            set { schemaVersion = value; }
        }
        /// <summary>
        /// The 4-byte size prefix plus three 4-byte fields; SizeIsConstant reports that this never
        /// varies.
        /// </summary>
        public int WireByteSize => 16;
        public bool SizeIsConstant => true;

        public System.Type ValueType()
        {
            return typeof(PersistentDataHeader);
        }
        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Decodes from offset 0 with the full array length as the limit.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Once the size is above 4 and fits the limit, each field is read only if 4 bytes remain
        /// before the record end. A record that stops exactly at a field boundary is accepted with
        /// the later fields unchanged. Example: a declared size of 8 covers the prefix and checksum
        /// only, so flags and schema version keep their values.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __arrayStart = __index;
            int __structSize = 0;
            bool __ok = __arrayStart + 4 <= __indexLimit;
            if (__ok)
            {
                // A first byte of 0x80 or more makes this int negative, and the <= 4 test then
                // rejects it.
                __structSize = ((__wireBytes[__arrayStart] << 24) |
                                (__wireBytes[__arrayStart+1] << 16) |
                                (__wireBytes[__arrayStart+2] << 8) |
                                (__wireBytes[__arrayStart+3]));
                __arrayStart += 4;
                if (__structSize <= 4 || __index + __structSize > __indexLimit)
                {
                    __ok = false;
                }
                else
                {
                    __indexLimit = __index + __structSize;
                    if (__arrayStart + 4 > __indexLimit)
                    {
                        __ok = __arrayStart == __indexLimit;
                    } 
                    else
                    {
                        checksum = ((uint)__wireBytes[__arrayStart] << 24) |
                            ((uint)__wireBytes[__arrayStart+1] << 16) |
                            ((uint)__wireBytes[__arrayStart+2] << 8) |
                            (__wireBytes[__arrayStart+3]);
                        __arrayStart += 4;
                        if (__arrayStart + 4 > __indexLimit)
                        {
                            __ok = __arrayStart == __indexLimit;
                        } 
                        else
                        {
                            flags = ((uint)__wireBytes[__arrayStart] << 24) |
                                ((uint)__wireBytes[__arrayStart+1] << 16) |
                                ((uint)__wireBytes[__arrayStart+2] << 8) |
                                (__wireBytes[__arrayStart+3]);
                            __arrayStart += 4;
                            if (__arrayStart + 4 > __indexLimit)
                            {
                                __ok = __arrayStart == __indexLimit;
                            } 
                            else
                            {
                                schemaVersion = ((uint)__wireBytes[__arrayStart] << 24) |
                                    ((uint)__wireBytes[__arrayStart+1] << 16) |
                                    ((uint)__wireBytes[__arrayStart+2] << 8) |
                                    (__wireBytes[__arrayStart+3]);
                                __arrayStart += 4;
                            }
                        }
                    }
                }
            }
            if (__ok)
            {
                // Moves past the declared size, whether it is shorter or longer than 16.
                __index += __structSize;
            }
            return __ok;
        }

        /// <summary>
        /// Returns a new 16-byte array holding one record.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int structSize = WireByteSize;
            byte[] result = new byte[structSize];
            int index = 0;
            PackWireBytes(result, ref index, structSize);
            return result;
        }

        /// <summary>
        /// Needs 16 free bytes from __index and leaves __index 16 further on.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }
    
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // Every value is written most significant byte first, mirroring the shifts in
            // UnpackWireBytes.
            __destination[__index++] = (byte)((__structSize >> 24) & 0xff);
            __destination[__index++] = (byte)((__structSize >> 16) & 0xff);
            __destination[__index++] = (byte)((__structSize >> 8) & 0xff);
            __destination[__index++] = (byte)(__structSize & 0xff);
            __destination[__index++] = (byte)((checksum >> 24) & 0xff);
            __destination[__index++] = (byte)((checksum >> 16) & 0xff);
            __destination[__index++] = (byte)((checksum >> 8) & 0xff);
            __destination[__index++] = (byte)(checksum & 0xff);
            __destination[__index++] = (byte)((flags >> 24) & 0xff);
            __destination[__index++] = (byte)((flags >> 16) & 0xff);
            __destination[__index++] = (byte)((flags >> 8) & 0xff);
            __destination[__index++] = (byte)(flags & 0xff);
            __destination[__index++] = (byte)((schemaVersion >> 24) & 0xff);
            __destination[__index++] = (byte)((schemaVersion >> 16) & 0xff);
            __destination[__index++] = (byte)((schemaVersion >> 8) & 0xff);
            __destination[__index++] = (byte)(schemaVersion & 0xff);
        }

        /// <summary>
        /// The values become JSON numbers under the keys FromJson reads.
        /// </summary>
        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            return new System.Text.Json.Nodes.JsonObject() {
                    {"checksum", checksum}, 
                    {"flags", flags}, 
                    {"schemaVersion", schemaVersion} };
        }

        /// <summary>
        /// Each value uses the explicit JsonNode-to-uint conversion, and all three keys are read.
        /// </summary>
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            checksum = (uint)jvalue["checksum"];
            flags = (uint)jvalue["flags"];
            schemaVersion = (uint)jvalue["schemaVersion"];
        }

        /// <summary>
        /// Returns false for null; another concrete type makes the cast throw. Fields are compared
        /// in declaration order, and the first mismatch returns false.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            PersistentDataHeader __other = (PersistentDataHeader)__otherObj;
            if (checksum != __other.checksum)
            {
                return false;
            }
            if (flags != __other.flags)
            {
                return false;
            }
            if (schemaVersion != __other.schemaVersion)
            {
                return false;
            }
            return true;
        }
    }
}
