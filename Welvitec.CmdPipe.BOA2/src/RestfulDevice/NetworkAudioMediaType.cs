/*
 * Holds one string, mediaType, and converts it to and from a big-endian, length-prefixed byte
 * layout and a JSON object with a "mediaType" key. The bytes are a 4-byte total size that counts
 * itself, then a 4-byte length of UTF-8 byte count plus one, the text and a zero terminator.
 * WireByteSize sizes the packer's output, and UnpackWireBytes reads the same layout back, so all
 * three must change together.
 */
namespace Welvitec.CmdPipe.BOA2.RestfulDevice
{
    using System;
    using System.Text;

    public sealed class NetworkAudioMediaType: IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        // Constructor
        public NetworkAudioMediaType()
        {
            // Encoding.UTF8.GetBytes, used by WireByteSize and packing, throws on null, so the
            // field starts empty.
            this.mediaType = string.Empty;
        }

        public string MediaType { get => mediaType; set { mediaType = value; } }

        // Indicates if the object has constant marshaled size.
        public int WireByteSize { get => (sizeof(int) + Encoding.UTF8.GetBytes(this.mediaType).Length + 1 + 4); }
        /// <summary>
        /// The size follows the UTF-8 length of the text; for "aes" it is 4 + 3 + 1 + 4 = 12.
        /// </summary>
        public bool SizeIsConstant { get => false; }

        public Type ValueType()
        {
            return typeof(NetworkAudioMediaType);
        }
        
        public object AsValue()
        {
            // Returns this instance, not a copy.
            return this;
        }
        
        // Unmarshal object from wire bytes.
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            // Reads from offset 0 with the whole array as the limit and drops the advanced index.
            int index = 0; return this.UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }
        /// <summary>
        /// Reads one struct at __index within __indexLimit; on success __index moves to the
        /// struct's end, on failure it stays unchanged and false is returned.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            var index = __index; 
            var structSize = 0; 
            var ok = (index + sizeof(int) <= __indexLimit);
            if (ok)
            {
                // Big-endian; a first byte of 0x80 or more makes the size negative, which the next
                // check rejects.
                structSize = ((__wireBytes[index] << 24) | (__wireBytes[index + 1] << 16) | (__wireBytes[index + 2] << 8) | (__wireBytes[index + 3]));
                index += sizeof(int);
                // A size of 4 or less holds no field, and one past the limit means the input is
                // truncated.
                if ((structSize <= sizeof(int)) || ((__index + structSize) > __indexLimit))
                {
                    ok = false;
                }
                else
                {
                    // The struct's own end now bounds the string read.
                    __indexLimit = __index + structSize;
                    // A struct ending right after its header is accepted and leaves mediaType
                    // unchanged; one to three spare bytes fail.
                    if ((index + sizeof(int)) > __indexLimit) { ok = (index == __indexLimit); }
                    else
                    {
                        // Unsigned, so index + stringSize is a long and a huge length cannot wrap
                        // past the check.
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
                            if (stringSize > 1) { this.mediaType = Encoding.UTF8.GetString(__wireBytes, index, (int)(stringSize - 1)); }
                            else { this.mediaType = string.Empty; }
                            index += (int)stringSize;
                        }
                    }
                }
            }
            // Advancing by the declared size skips any bytes after the field inside the struct.
            if (ok) { __index = (__index + structSize); } return ok;
        }
        
        // Marshal object into wire bytes.
        public byte[] PackWireBytes()
        {
            var structSize = this.WireByteSize; 
            // For "aes" the buffer is 00 00 00 0C, 00 00 00 04, 61 65 73, 00.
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
        /// Writes the size header and then the string with its length and zero terminator.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // This structure's size.
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;

            // mediaType (class NetworkAudioMediaType)
            var stringBytes = Encoding.UTF8.GetBytes(mediaType);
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
            // Uses the key FromJson reads, so a value survives a JSON round trip.
            return new System.Text.Json.Nodes.JsonObject() 
                { 
                    { "mediaType", this.mediaType  },
                };
        }

        // Convert from JSON
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            mediaType = (string)jvalue["mediaType"];
        }

        // Value equality
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            // Null gives false; an object of another type makes the cast throw
            // InvalidCastException; strings are compared ordinally.
            if (__otherObj == null) { return false; }
            var other = (NetworkAudioMediaType)__otherObj;
            if (mediaType != other.mediaType) return false;
            return true;
        }
        
        // Instance Variables
        private string mediaType;
    }
}
