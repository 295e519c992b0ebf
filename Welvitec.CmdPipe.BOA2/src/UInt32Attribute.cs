/*
 * Wraps an unsigned 32-bit integer that travels as four big-endian bytes, converts to a JSON
 * number and compares by value. Unpacking assembles the four bytes most significant first into v
 * and advances the caller's index only when all four lie before the limit. Packing writes them
 * back in that order. A constructor taking int keeps the bit pattern of negative input.
 */
using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2
{
    public class UInt32Attribute : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private UInt32 v;

        public UInt32Attribute()
        {
            v = 0;
        }

        public UInt32Attribute(UInt32 value)
        {
            v = value;
        }

	    public UInt32Attribute(int value)
	    {
		    // In an unchecked context, -1 becomes 4294967295 (0xFFFFFFFF).
		    v = (UInt32)value;
	    }

        public UInt32 Value
        {
            get => this.v;
            set => this.v = value;
        }

        #region IBAWireStructMarshalingClass

        public int WireByteSize
        {
            get => 4;
        }
        
        public Boolean SizeIsConstant {
            get => true;
        }

        public Type ValueType() => typeof(UInt32);

        public Object AsValue() => v;

        public Boolean UnpackWireBytes(Byte [] __wireBytes) {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        public Boolean UnpackWireBytes(Byte [] __wireBytes, ref Int32 __index, int __indexLimit) {
            int __i = __index;
            int __structSize = WireByteSize;
            // Fewer than four bytes before __indexLimit returns false and leaves v and __index
            // unchanged.
            Boolean __retVal = ((__i + 4) <= __indexLimit);
            if (__retVal) {
                if ((__i + 4) > __indexLimit) {
                    __retVal = (__i == __indexLimit);
                } else {
                    // For example, 00 01 00 00 gives 65536, and FF FF FF FF gives 4294967295.
                    v = ((UInt32)__wireBytes[__i] << 24) + ((UInt32)__wireBytes[__i + 1] << 16) + ((UInt32)__wireBytes[__i + 2] << 8) + ((UInt32)__wireBytes[__i + 3]);
                    __i += 4;
                }
            }
            if (__retVal) { 
                __index += __structSize;
            }
            return __retVal;
        }

        public Byte [] PackWireBytes() {
            int __structSize = WireByteSize;
            Byte [] __bytes = new Byte[__structSize];
            int __index = 0;
            PackWireBytes(__bytes, ref __index, __structSize);
            return __bytes;
        }

        /// <summary>
        /// Writes four bytes at __index and advances it; the destination must have room, or the
        /// array indexing throws.
        /// </summary>
        public void PackWireBytes(Byte [] __destination, ref int __index) {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(Byte [] __destination, ref int __index, int __structSize) {
            // Writes the most significant byte first, so 258 packs as 00 00 01 02.
            __destination[__index++] = (Byte)((v >> 24) & 0xff);
            __destination[__index++] = (Byte)((v >> 16) & 0xff);
            __destination[__index++] = (Byte)((v >> 8) & 0xff);
            __destination[__index++] = (Byte)(v & 0xff);
        }

        #endregion

        #region IBAJsonClass

        public JsonNode ToJson() {
            return JsonValue.Create(v);
        }

        public void FromJson(JsonNode jvalue) {
            // GetValue<UInt32> throws if the node cannot be read as a UInt32, such as a negative
            // number.
            v = jvalue.GetValue<UInt32>();
        }

        #endregion

        #region IBAObjectClass
        public Boolean ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
                return false;
            // The cast throws InvalidCastException if the other object is not a UInt32Attribute.
            UInt32Attribute __other = (UInt32Attribute)__otherObj;
            if (v != __other.v) return false;
            return true;
        }
        #endregion

        #region Conversion Helpers

        public static implicit operator UInt32( UInt32Attribute attr )
        {
            return attr.v;
        }

        public static implicit operator UInt32Attribute( UInt32 val )
        {
            return new UInt32Attribute(val);
        }
        #endregion
        #region Extensions

	    public override string ToString()
	    {
		    return $"{v}";
	    }

        #endregion
    }
}
