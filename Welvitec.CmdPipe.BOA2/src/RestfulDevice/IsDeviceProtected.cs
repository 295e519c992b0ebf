/*
 * Holds one flag and converts it to and from a fixed 8-byte big-endian layout and a JSON object
 * with a "_protected" key. The bytes are a 4-byte total size, always 8 when packed, followed by
 * the flag widened to four bytes. UnpackWireBytes reads the same layout and treats any nonzero
 * flag byte as true.
 */
namespace Welvitec.CmdPipe.BOA2.RestfulDevice
{
    using System;

    public sealed class IsDeviceProtected: IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        // Constructor
        public IsDeviceProtected()
        {
            // A new instance reports false until set or unpacked.
            this._protected = false;
        }

        public bool Protected { get => _protected; set { _protected = value; } }

        // Indicates if the object has constant marshaled size.
        public int WireByteSize { get => (sizeof(int) + sizeof(bool) + 3); }
        /// <summary>
        /// Always 4 + 1 + 3 = 8: the size header plus the flag padded to four bytes, so the size is
        /// constant.
        /// </summary>
        public bool SizeIsConstant { get => true; }

        public Type ValueType()
        {
            return typeof(IsDeviceProtected);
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
        /// struct's end, on failure it is unchanged and false is returned.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            var index = __index; 
            var structSize = 0; 
            var ok = (index + sizeof(int) <= __indexLimit);
            if (ok)
            {
                // A first byte of 0x80 or more gives a negative size, which the next check
                // rejects.
                structSize = ((__wireBytes[index] << 24) | (__wireBytes[index + 1] << 16) | (__wireBytes[index + 2] << 8) | (__wireBytes[index + 3]));
                index += sizeof(int);
                // Rejects sizes of 4 or less and sizes past the available bytes.
                if ((structSize <= sizeof(int)) || ((__index + structSize) > __indexLimit))
                {
                    ok = false;
                }
                else
                {
                    __indexLimit = __index + structSize;
                    // A declared size of 5, 6 or 7 leaves index short of the limit here and fails,
                    // so the flag cannot be left out; 8 or more reads it.
                    if ((index + sizeof(int)) > __indexLimit) { ok = (index == __indexLimit); }
                    else
                    {
                        // Any nonzero byte among the four means true, so 00 00 00 01 and 01 00 00
                        // 00 both read as protected.
                        this._protected = (__wireBytes[index] != 0 || __wireBytes[index + 1] != 0 || __wireBytes[index + 2] != 0 || __wireBytes[index + 3] != 0);
                        index += sizeof(int);
                    }
                }
            }
            // Moving by the declared size skips bytes after the flag when the size is over 8.
            if (ok) { __index = (__index + structSize); } return ok;
        }
        
        // Marshal object into wire bytes.
        public byte[] PackWireBytes()
        {
            // Always 8, so the array is 00 00 00 08 followed by the four flag bytes.
            var structSize = this.WireByteSize; 
            var wireBytes = new byte[structSize]; 
            var index = 0; 
            this.PackWireBytes(wireBytes, ref index, structSize);
            return wireBytes;
        }
        // Pack and append wire bytes to __destination, starting at __index.
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            // The destination must have 8 free bytes from __index or the array write throws.
            this.PackWireBytes(__destination, ref __index, this.WireByteSize);
        }
        /// <summary>
        /// Writes the header and then the flag as 00 00 00 00 or 00 00 00 01.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // This structure's size.
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;

            // _protected (class IsDeviceProtected)
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(_protected ? 1 : 0);
        }

        // Convert to JSON
        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            // The key keeps the leading underscore and matches the one FromJson reads.
            return new System.Text.Json.Nodes.JsonObject() 
                { 
                    { "_protected", this._protected  },
                };
        }

        // Convert from JSON
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            // Reads the key ToJson writes, so the flag round-trips through JSON.
            _protected = (bool)jvalue["_protected"];
        }

        // Value equality
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            // Null gives false; an object of another type makes the cast throw
            // InvalidCastException.
            if (__otherObj == null) { return false; }
            var other = (IsDeviceProtected)__otherObj;
            if (_protected != other._protected) return false;
            return true;
        }
        
        // Instance Variables
        private bool _protected;
    }
}
