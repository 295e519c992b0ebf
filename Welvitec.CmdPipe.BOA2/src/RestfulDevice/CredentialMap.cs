/*
 * Holds a hostname, username and password and converts them to and from a big-endian,
 * length-prefixed byte layout and a JSON object with the same three keys. The layout is a 4-byte
 * total size that counts itself, then each string in the order hostname, username, password, each
 * as a 4-byte length (UTF-8 byte count plus one), its bytes and a zero terminator. UnpackWireBytes
 * reads the fields in that same order and may stop after any complete field, leaving the remaining
 * fields as they were. WireByteSize, the packer and the unpacker must all keep the same field
 * order.
 */
namespace Welvitec.CmdPipe.BOA2.RestfulDevice
{
    using System;
    using System.Text;

    public sealed class CredentialMap: IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        // Constructor
        public CredentialMap()
        {
            // Encoding.UTF8.GetBytes, used by WireByteSize and packing, throws on null, so every
            // field starts empty.
            this.hostname = string.Empty;
            this.username = string.Empty;
            this.password = string.Empty;
        }

        public string Hostname { get => hostname; set { hostname = value; } }
        public string Username { get => username; set { username = value; } }
        public string Password { get => password; set { password = value; } }

        // Indicates if the object has constant marshaled size.
        public int WireByteSize { get => sizeof(int) + (Encoding.UTF8.GetBytes(this.hostname).Length + 1 + 4) + (Encoding.UTF8.GetBytes(this.username).Length + 1 + 4) + (Encoding.UTF8.GetBytes(this.password).Length + 1 + 4); }
        /// <summary>
        /// Each string adds its UTF-8 length plus 5, so with hostname "h", username "u" and
        /// password "pw" WireByteSize is 4 + 6 + 6 + 7 = 23.
        /// </summary>
        public bool SizeIsConstant { get => false; }

        public Type ValueType()
        {
            return typeof(CredentialMap);
        }
        
        public object AsValue()
        {
            // Returns this instance itself, not a copy.
            return this;
        }
        
        // Unmarshal object from wire bytes.
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            // Starts at offset 0 and uses the whole array as the limit; the advanced index is
            // discarded.
            int index = 0; return this.UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }
        /// <summary>
        /// Reads one struct at __index without passing __indexLimit; on success __index moves to
        /// the struct's end and true is returned, on failure __index is unchanged, though fields
        /// decoded before the failure keep their new values.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            var index = __index; 
            var structSize = 0; 
            var ok = (index + sizeof(int) <= __indexLimit);
            if (ok)
            {
                // Big-endian; a first byte of 0x80 or more gives a negative size, which the next
                // check rejects.
                structSize = ((__wireBytes[index] << 24) | (__wireBytes[index + 1] << 16) | (__wireBytes[index + 2] << 8) | (__wireBytes[index + 3]));
                index += sizeof(int);
                // A size of 4 or less holds no field, and one reaching past the limit means the
                // input is truncated.
                if ((structSize <= sizeof(int)) || ((__index + structSize) > __indexLimit))
                {
                    ok = false;
                }
                else
                {
                    // The struct's own end now bounds every field read, so no field can spill into
                    // the next struct.
                    __indexLimit = __index + structSize;
                    // A struct that ends exactly here is accepted with all three fields unchanged;
                    // one to three leftover bytes fail.
                    if ((index + sizeof(int)) > __indexLimit) { ok = (index == __indexLimit); }
                    else
                    {
                        // Unsigned, so index + stringSize is computed as long and a huge length
                        // cannot wrap past the bounds check.
                        var stringSize = ((UInt32)__wireBytes[index] << 24 | ((UInt32)__wireBytes[index + 1] << 16) | ((UInt32)__wireBytes[index + 2] << 8) | (__wireBytes[index + 3]));
                        index += sizeof(int);
                        if ((index + stringSize) > __indexLimit)
                        {
                            ok = false;
                        }
                        else
                        {
                            // The length counts the terminator, so one byte less is decoded; 0 or
                            // 1 yields an empty string.
                            if (stringSize > 1) { this.hostname = Encoding.UTF8.GetString(__wireBytes, index, (int)(stringSize - 1)); }
                            else { this.hostname = string.Empty; }
                            index += (int)stringSize;
                            // Ending exactly after hostname is accepted and leaves username and
                            // password as they were.
                            if ((index + sizeof(int)) > __indexLimit) { ok = (index == __indexLimit); }
                            else
                            {
                                var stringSize2 = ((UInt32)__wireBytes[index] << 24 | ((UInt32)__wireBytes[index + 1] << 16) | ((UInt32)__wireBytes[index + 2] << 8) | (__wireBytes[index + 3]));
                                index += sizeof(int);
                                // Same bounds check as for hostname, against the struct's end.
                                if ((index + stringSize2) > __indexLimit)
                                {
                                    ok = false;
                                }
                                else
                                {
                                    if (stringSize2 > 1) { this.username = Encoding.UTF8.GetString(__wireBytes, index, (int)(stringSize2 - 1)); }
                                    else { this.username = string.Empty; }
                                    index += (int)stringSize2;
                                    // Ending exactly after username is accepted and leaves
                                    // password unchanged.
                                    if ((index + sizeof(int)) > __indexLimit) { ok = (index == __indexLimit); }
                                    else
                                    {
                                        var stringSize3 = ((UInt32)__wireBytes[index] << 24 | ((UInt32)__wireBytes[index + 1] << 16) | ((UInt32)__wireBytes[index + 2] << 8) | (__wireBytes[index + 3]));
                                        index += sizeof(int);
                                        if ((index + stringSize3) > __indexLimit)
                                        {
                                            ok = false;
                                        }
                                        else
                                        {
                                            // The terminator is excluded from the decoded text, as
                                            // for the other fields.
                                            if (stringSize3 > 1) { this.password = Encoding.UTF8.GetString(__wireBytes, index, (int)(stringSize3 - 1)); }
                                            else { this.password = string.Empty; }
                                            index += (int)stringSize3;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Moving by the declared size skips any bytes the struct carries after password.
            if (ok) { __index = (__index + structSize); } return ok;
        }
        
        // Marshal object into wire bytes.
        public byte[] PackWireBytes()
        {
            var structSize = this.WireByteSize; 
            // The buffer is exactly WireByteSize long; with the 23-byte example above, hostname's
            // length 00 00 00 02 follows the header 00 00 00 17.
            var wireBytes = new byte[structSize]; 
            var index = 0; 
            this.PackWireBytes(wireBytes, ref index, structSize);
            return wireBytes;
        }
        // Pack and append wire bytes to __destination, starting at __index.
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            // The destination needs WireByteSize free bytes from __index or the array write
            // throws.
            this.PackWireBytes(__destination, ref __index, this.WireByteSize);
        }
        /// <summary>
        /// Writes the header, then hostname, username and password in the order UnpackWireBytes
        /// expects them.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // This structure's size.
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;

            // hostname (class CredentialMap)
            var stringBytes = Encoding.UTF8.GetBytes(hostname);
            // One more than the byte count, to cover the zero terminator written after the bytes.
            var stringSize = (UInt32)(stringBytes.Length + 1); 
            __destination[__index++] = (byte)(stringSize >> 24);
            __destination[__index++] = (byte)(stringSize >> 16);
            __destination[__index++] = (byte)(stringSize >> 8);
            __destination[__index++] = (byte)stringSize;
            stringBytes.CopyTo(__destination, __index); __index += stringBytes.Length; 
            // The terminator lets the reader drop the last counted byte.
            __destination[__index++] = 0;
            
            // username (class CredentialMap)
            stringBytes = Encoding.UTF8.GetBytes(username);
            // The stringBytes and stringSize variables are reused for each field; each block
            // writes its own length before its bytes.
            stringSize = (UInt32)(stringBytes.Length + 1); 
            __destination[__index++] = (byte)(stringSize >> 24);
            __destination[__index++] = (byte)(stringSize >> 16);
            __destination[__index++] = (byte)(stringSize >> 8);
            __destination[__index++] = (byte)stringSize;
            stringBytes.CopyTo(__destination, __index); __index += stringBytes.Length; 
            __destination[__index++] = 0;
            
            // password (class CredentialMap)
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
            // Writes the password in plain text, as it is held, under the same keys FromJson
            // reads.
            return new System.Text.Json.Nodes.JsonObject() 
                { 
                    { "hostname", this.hostname  },
                    { "username", this.username  },
                    { "password", this.password  },
                };
        }

        // Convert from JSON
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            // Each key is read by the name ToJson writes, so an object survives a JSON round trip.
            hostname = (string)jvalue["hostname"];
            username = (string)jvalue["username"];
            password = (string)jvalue["password"];
        }

        // Value equality
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            // Null gives false; an argument of another type makes the cast throw
            // InvalidCastException.
            if (__otherObj == null) { return false; }
            var other = (CredentialMap)__otherObj;
            // Fields are compared ordinally and the first difference returns false.
            if (hostname != other.hostname) return false;
            if (username != other.username) return false;
            if (password != other.password) return false;
            return true;
        }
        
        // Instance Variables
        private string hostname;
        private string username;
        private string password;
    }
}
