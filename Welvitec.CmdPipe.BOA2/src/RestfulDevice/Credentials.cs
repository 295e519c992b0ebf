/*
 * Holds a username and password and converts them to and from a big-endian, length-prefixed byte
 * layout and a JSON object with "username" and "password" keys. The bytes are a 4-byte total size
 * that counts itself, then username and then password, each as a 4-byte length (UTF-8 byte count
 * plus one), its bytes and a zero terminator. UnpackWireBytes reads the fields in that order and
 * accepts a struct that ends after username, leaving password as it was.
 */
namespace Welvitec.CmdPipe.BOA2.RestfulDevice
{
    using System;
    using System.Text;

    public sealed class Credentials: IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        // Constructor
        public Credentials()
        {
            // Encoding.UTF8.GetBytes, used by WireByteSize and the packer, throws on null, so both
            // fields start empty.
            this.username = string.Empty;
            this.password = string.Empty;
        }

        public string Username { get => username; set { username = value; } }
        public string Password { get => password; set { password = value; } }

        // Indicates if the object has constant marshaled size.
        public int WireByteSize { get => sizeof(int) + (Encoding.UTF8.GetBytes(this.username).Length + 1 + 4) + (Encoding.UTF8.GetBytes(this.password).Length + 1 + 4); }
        /// <summary>
        /// Each string adds its UTF-8 length plus 5; for username "ab" and password "xyz"
        /// WireByteSize is 4 + 7 + 8 = 19.
        /// </summary>
        public bool SizeIsConstant { get => false; }

        public Type ValueType()
        {
            return typeof(Credentials);
        }
        
        public object AsValue()
        {
            // Returns this instance, not a copy.
            return this;
        }
        
        // Unmarshal object from wire bytes.
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            // Reads from offset 0 with the array length as the limit and drops the advanced index.
            int index = 0; return this.UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }
        /// <summary>
        /// Reads one struct at __index within __indexLimit; on success __index moves to the
        /// struct's end, on failure it stays put and false is returned, though a username decoded
        /// before the failure keeps its new value.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            var index = __index; 
            var structSize = 0; 
            var ok = (index + sizeof(int) <= __indexLimit);
            if (ok)
            {
                // Big-endian; a first byte of 0x80 or more makes this negative, which the next
                // check rejects.
                structSize = ((__wireBytes[index] << 24) | (__wireBytes[index + 1] << 16) | (__wireBytes[index + 2] << 8) | (__wireBytes[index + 3]));
                index += sizeof(int);
                // A size of 4 or less holds no field, and one past the limit means the buffer is
                // too short.
                if ((structSize <= sizeof(int)) || ((__index + structSize) > __indexLimit))
                {
                    ok = false;
                }
                else
                {
                    // Narrowing the limit to the struct's end keeps field reads inside this
                    // struct.
                    __indexLimit = __index + structSize;
                    // A struct ending right after its header is accepted with both fields
                    // unchanged; one to three spare bytes fail.
                    if ((index + sizeof(int)) > __indexLimit) { ok = (index == __indexLimit); }
                    else
                    {
                        // Unsigned, so the sum with index below is a long and a huge length cannot
                        // wrap.
                        var stringSize = ((UInt32)__wireBytes[index] << 24 | ((UInt32)__wireBytes[index + 1] << 16) | ((UInt32)__wireBytes[index + 2] << 8) | (__wireBytes[index + 3]));
                        index += sizeof(int);
                        if ((index + stringSize) > __indexLimit)
                        {
                            ok = false;
                        }
                        else
                        {
                            // The length counts the terminator, so one byte less is decoded; 0 or
                            // 1 gives an empty string.
                            if (stringSize > 1) { this.username = Encoding.UTF8.GetString(__wireBytes, index, (int)(stringSize - 1)); }
                            else { this.username = string.Empty; }
                            index += (int)stringSize;
                            // Ending exactly after username is accepted and leaves password
                            // unchanged.
                            if ((index + sizeof(int)) > __indexLimit) { ok = (index == __indexLimit); }
                            else
                            {
                                var stringSize2 = ((UInt32)__wireBytes[index] << 24 | ((UInt32)__wireBytes[index + 1] << 16) | ((UInt32)__wireBytes[index + 2] << 8) | (__wireBytes[index + 3]));
                                index += sizeof(int);
                                if ((index + stringSize2) > __indexLimit)
                                {
                                    ok = false;
                                }
                                else
                                {
                                    // Decoded the same way as username, without the terminator.
                                    if (stringSize2 > 1) { this.password = Encoding.UTF8.GetString(__wireBytes, index, (int)(stringSize2 - 1)); }
                                    else { this.password = string.Empty; }
                                    index += (int)stringSize2;
                                }
                            }
                        }
                    }
                }
            }
            // Advancing by the declared size skips any bytes the struct has after password.
            if (ok) { __index = (__index + structSize); } return ok;
        }
        
        // Marshal object into wire bytes.
        public byte[] PackWireBytes()
        {
            // For the 19-byte example the output is 00 00 00 13, 00 00 00 03, 61 62, 00, then 00
            // 00 00 04, 78 79 7A, 00.
            var structSize = this.WireByteSize; 
            var wireBytes = new byte[structSize]; 
            var index = 0; 
            this.PackWireBytes(wireBytes, ref index, structSize);
            return wireBytes;
        }
        // Pack and append wire bytes to __destination, starting at __index.
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            // The destination needs WireByteSize free bytes from __index, or the array write
            // throws.
            this.PackWireBytes(__destination, ref __index, this.WireByteSize);
        }
        /// <summary>
        /// Writes the header, then username and password in the order the unpacker reads them.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // This structure's size.
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;

            // username (class Credentials)
            var stringBytes = Encoding.UTF8.GetBytes(username);
            // Includes one byte for the zero terminator written after the text.
            var stringSize = (UInt32)(stringBytes.Length + 1); 
            __destination[__index++] = (byte)(stringSize >> 24);
            __destination[__index++] = (byte)(stringSize >> 16);
            __destination[__index++] = (byte)(stringSize >> 8);
            __destination[__index++] = (byte)stringSize;
            // Copies the text and moves __index past it before writing the terminator.
            stringBytes.CopyTo(__destination, __index); __index += stringBytes.Length; 
            __destination[__index++] = 0;
            
            // password (class Credentials)
            stringBytes = Encoding.UTF8.GetBytes(password);
            stringSize = (UInt32)(stringBytes.Length + 1); 
            __destination[__index++] = (byte)(stringSize >> 24);
            __destination[__index++] = (byte)(stringSize >> 16);
            __destination[__index++] = (byte)(stringSize >> 8);
            __destination[__index++] = (byte)stringSize;
            stringBytes.CopyTo(__destination, __index); __index += stringBytes.Length; 
            __destination[__index++] = 0;
        }

        // Convert to JSON
        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            // Uses the same keys FromJson reads; the password is written as held.
            return new System.Text.Json.Nodes.JsonObject() 
                { 
                    { "username", this.username  },
                    { "password", this.password  },
                };
        }

        // Convert from JSON
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            // Reads the keys ToJson writes, so a value survives a JSON round trip.
            username = (string)jvalue["username"];
            password = (string)jvalue["password"];
        }

        // Value equality
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            // Null gives false; an object of another type makes the cast throw
            // InvalidCastException; strings are compared ordinally.
            if (__otherObj == null) { return false; }
            var other = (Credentials)__otherObj;
            if (username != other.username) return false;
            if (password != other.password) return false;
            return true;
        }
        
        // Instance Variables
        private string username;
        private string password;
    }
}
