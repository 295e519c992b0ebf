/*
 * Holds one string and converts it to and from a big-endian, length-prefixed byte layout, and to
 * and from a JSON object with one "accessToken" key. The layout is a 4-byte total size that counts
 * itself, then the string as a 4-byte length (UTF-8 byte count plus one), the UTF-8 bytes and a
 * zero terminator. PackWireBytes sizes its output with WireByteSize, and UnpackWireBytes reads the
 * same layout back into the field, so the two must change together.
 */
namespace Welvitec.CmdPipe.BOA2.RestfulDevice
{
    using System;
    using System.Text;

    // An opaque token used to access information from the Renvidex device.
    public sealed class Access_Token: IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        // Constructor
        public Access_Token()
        {
            // Encoding.UTF8.GetBytes, which WireByteSize and packing call, throws on null, so the
            // field starts as an empty string.
            this.accessToken = string.Empty;
        }

        public string AccessToken { get => accessToken; set { accessToken = value; } }

        // Indicates if the object has constant marshaled size.
        public int WireByteSize { get => (sizeof(int) + Encoding.UTF8.GetBytes(this.accessToken).Length + 1 + 4); }
        /// <summary>
        /// The size follows the string's UTF-8 length, so it is not constant; for "abc"
        /// WireByteSize is 4 + 3 + 1 + 4 = 12.
        /// </summary>
        public bool SizeIsConstant { get => false; }

        public Type ValueType()
        {
            return typeof(Access_Token);
        }
        
        public object AsValue()
        {
            // Returns this same instance, not a copy, so changes made through the result show up
            // here.
            return this;
        }
        
        // Unmarshal object from wire bytes.
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            // Reads from offset 0 with the array length as the limit; the advanced index is
            // dropped, so bytes after the struct go unreported.
            int index = 0; return this.UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }
        /// <summary>
        /// Reads one struct at __index without touching bytes at or past __indexLimit; on success
        /// __index moves past the struct, on failure it is left unchanged and false is returned.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            var index = __index; 
            var structSize = 0; 
            var ok = (index + sizeof(int) <= __indexLimit);
            if (ok)
            {
                // A first byte of 0x80 or more makes the size negative, which the check below
                // rejects.
                structSize = ((__wireBytes[index] << 24) | (__wireBytes[index + 1] << 16) | (__wireBytes[index + 2] << 8) | (__wireBytes[index + 3]));
                index += sizeof(int);
                // A size of 4 or less holds no field, and a size reaching past the limit means the
                // buffer is cut short.
                if ((structSize <= sizeof(int)) || ((__index + structSize) > __indexLimit))
                {
                    ok = false;
                }
                else
                {
                    // From here the struct's own end is the limit, so the string cannot be read
                    // from bytes that belong to what follows.
                    __indexLimit = __index + structSize;
                    // A struct ending exactly where this field would start is accepted and leaves
                    // accessToken unchanged; one to three leftover bytes fail.
                    if ((index + sizeof(int)) > __indexLimit) { ok = (index == __indexLimit); }
                    else
                    {
                        // Being unsigned, this length is added to index in long arithmetic, so a
                        // huge value cannot wrap around and pass the bounds check.
                        var stringSize = ((UInt32)__wireBytes[index] << 24 | ((UInt32)__wireBytes[index + 1] << 16) | ((UInt32)__wireBytes[index + 2] << 8) | (__wireBytes[index + 3]));
                        index += sizeof(int);
                        if ((index + stringSize) > __indexLimit)
                        {
                            ok = false;
                        }
                        else
                        {
                            // The stored length includes the zero terminator, so one byte less is
                            // decoded; a length of 0 or 1 gives an empty string.
                            if (stringSize > 1) { this.accessToken = Encoding.UTF8.GetString(__wireBytes, index, (int)(stringSize - 1)); }
                            else { this.accessToken = string.Empty; }
                            index += (int)stringSize;
                        }
                    }
                }
            }
            // Advancing by the declared size rather than by index skips any extra bytes the struct
            // carries after its known field.
            if (ok) { __index = (__index + structSize); } return ok;
        }
        
        // Marshal object into wire bytes.
        public byte[] PackWireBytes()
        {
            var structSize = this.WireByteSize; 
            // For "abc" the 12 bytes are 00 00 00 0C, 00 00 00 04, 61 62 63, 00.
            var wireBytes = new byte[structSize]; 
            var index = 0; 
            this.PackWireBytes(wireBytes, ref index, structSize);
            return wireBytes;
        }
        // Pack and append wire bytes to __destination, starting at __index.
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            // The destination needs WireByteSize free bytes from __index or the array write
            // throws; __index ends just past the written struct.
            this.PackWireBytes(__destination, ref __index, this.WireByteSize);
        }
        /// <summary>
        /// Writes the size header and then the field; the size is passed in so that the header
        /// matches the buffer the caller allocated.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // This structure's size.
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;

            // accessToken (class Access_Token)
            var stringBytes = Encoding.UTF8.GetBytes(accessToken);
            var stringSize = (UInt32)(stringBytes.Length + 1); 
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
            // Uses the same key FromJson reads, so a value survives a JSON round trip.
            return new System.Text.Json.Nodes.JsonObject() 
                { 
                    { "accessToken", this.accessToken  },
                };
        }

        // Convert from JSON
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            accessToken = (string)jvalue["accessToken"];
        }

        // Value equality
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            // A null argument returns false; an argument of another type makes the cast throw
            // InvalidCastException. The strings are compared ordinally.
            if (__otherObj == null) { return false; }
            var other = (Access_Token)__otherObj;
            if (accessToken != other.accessToken) return false;
            return true;
        }
        
        // Instance Variables
        private string accessToken;
    }
}
