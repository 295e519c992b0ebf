/*
 * Holds one string, danteTxFlow, and converts it to and from a big-endian, length-prefixed byte
 * layout and a JSON object with a "danteTxFlow" key. The bytes are a 4-byte total size that counts
 * itself, then a 4-byte length equal to the UTF-8 byte count plus one, the text and a zero
 * terminator. WireByteSize, PackWireBytes and UnpackWireBytes all assume this layout and must
 * change together.
 */
namespace Welvitec.CmdPipe.BOA2.RestfulDevice
{
    using System;
    using System.Text;

    public sealed class DanteTxChannelName: IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        // Constructor
        public DanteTxChannelName()
        {
            // Encoding.UTF8.GetBytes, called by WireByteSize and packing, throws on null, so the
            // field starts empty.
            this.danteTxFlow = string.Empty;
        }

        public string DanteTxFlow { get => danteTxFlow; set { danteTxFlow = value; } }

        // Indicates if the object has constant marshaled size.
        public int WireByteSize { get => (sizeof(int) + Encoding.UTF8.GetBytes(this.danteTxFlow).Length + 1 + 4); }
        /// <summary>
        /// The size follows the text's UTF-8 length; for "tx1" it is 4 + 3 + 1 + 4 = 12.
        /// </summary>
        public bool SizeIsConstant { get => false; }

        public Type ValueType()
        {
            return typeof(DanteTxChannelName);
        }
        
        public object AsValue()
        {
            // Returns this instance rather than a copy.
            return this;
        }
        
        // Unmarshal object from wire bytes.
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            // Reads from offset 0 with the array length as the limit; the advanced index is
            // dropped.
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
                // A first byte of 0x80 or more makes this size negative, which the next check
                // rejects.
                structSize = ((__wireBytes[index] << 24) | (__wireBytes[index + 1] << 16) | (__wireBytes[index + 2] << 8) | (__wireBytes[index + 3]));
                index += sizeof(int);
                // Rejects sizes that cannot hold a field and sizes that run past the available
                // bytes.
                if ((structSize <= sizeof(int)) || ((__index + structSize) > __indexLimit))
                {
                    ok = false;
                }
                else
                {
                    // The struct's end now bounds the string read.
                    __indexLimit = __index + structSize;
                    // A struct ending right after its header is accepted and leaves danteTxFlow
                    // unchanged; one to three leftover bytes fail.
                    if ((index + sizeof(int)) > __indexLimit) { ok = (index == __indexLimit); }
                    else
                    {
                        // Unsigned, so the sum below is a long and a very large length cannot wrap
                        // past the check.
                        var stringSize = ((UInt32)__wireBytes[index] << 24 | ((UInt32)__wireBytes[index + 1] << 16) | ((UInt32)__wireBytes[index + 2] << 8) | (__wireBytes[index + 3]));
                        index += sizeof(int);
                        if ((index + stringSize) > __indexLimit)
                        {
                            ok = false;
                        }
                        else
                        {
                            // The stored length counts the terminator, so one byte less is
                            // decoded; 0 or 1 yields an empty string.
                            if (stringSize > 1) { this.danteTxFlow = Encoding.UTF8.GetString(__wireBytes, index, (int)(stringSize - 1)); }
                            else { this.danteTxFlow = string.Empty; }
                            index += (int)stringSize;
                        }
                    }
                }
            }
            // Moving by the declared size skips any bytes the struct carries after the field.
            if (ok) { __index = (__index + structSize); } return ok;
        }
        
        // Marshal object into wire bytes.
        public byte[] PackWireBytes()
        {
            var structSize = this.WireByteSize; 
            // For "tx1" the bytes are 00 00 00 0C, 00 00 00 04, 74 78 31, 00.
            var wireBytes = new byte[structSize]; 
            var index = 0; 
            this.PackWireBytes(wireBytes, ref index, structSize);
            return wireBytes;
        }
        // Pack and append wire bytes to __destination, starting at __index.
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            // The destination must have WireByteSize free bytes from __index or the array write
            // throws.
            this.PackWireBytes(__destination, ref __index, this.WireByteSize);
        }
        /// <summary>
        /// Writes the size header and then the string with its length and terminator.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // This structure's size.
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;

            // danteTxFlow (class DanteTxChannelName)
            var stringBytes = Encoding.UTF8.GetBytes(danteTxFlow);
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
            // Writes the key FromJson reads, so values round-trip through JSON.
            return new System.Text.Json.Nodes.JsonObject() 
                { 
                    { "danteTxFlow", this.danteTxFlow  },
                };
        }

        // Convert from JSON
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            danteTxFlow = (string)jvalue["danteTxFlow"];
        }

        // Value equality
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            // Null gives false; an object of another type makes the cast throw
            // InvalidCastException; the strings are compared ordinally.
            if (__otherObj == null) { return false; }
            var other = (DanteTxChannelName)__otherObj;
            if (danteTxFlow != other.danteTxFlow) return false;
            return true;
        }
        
        // Instance Variables
        private string danteTxFlow;
    }
}
