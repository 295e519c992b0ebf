/*
 * Wraps a signed 32-bit integer carried as four big-endian bytes on the wire and as a JSON number,
 * compared by value. Unpacking checks the range against __indexLimit, reads four bytes into v and
 * moves the caller's index only on success. Packing writes the same four bytes back in the same
 * order. A UInt32 constructor reinterprets unsigned input as signed.
 */
using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2
{
    public class Int32Attribute : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private Int32 v;

        public Int32Attribute()
        {
            v = 0;
        }

        public Int32Attribute(Int32 value)
        {
            v = value;
        }

	    public Int32Attribute(UInt32 value)
	    {
		    // In an unchecked context the cast keeps the bit pattern, so 0xFFFFFFFF becomes -1.
		    v = (Int32)value;
	    }

        public Int32 Value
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

        public Type ValueType() => typeof(Int32);

        public Object AsValue() => v;

        public Boolean UnpackWireBytes(Byte [] __wireBytes) {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        public Boolean UnpackWireBytes(Byte [] __wireBytes, ref Int32 __index, int __indexLimit) {
            int __i = __index;
            int __structSize = WireByteSize;
            // Returns false without touching v or __index if fewer than four bytes remain before
            // the limit.
            Boolean __retVal = ((__i + 4) <= __indexLimit);
            if (__retVal) {
                if ((__i + 4) > __indexLimit) {
                    __retVal = (__i == __indexLimit);
                } else {
                    // Reads the most significant byte first: 00 00 01 02 gives 258, and FF FF FF
                    // FE gives -2 because the top shift lands in the sign bit.
                    v = ((Int32)__wireBytes[__i] << 24) + ((Int32)__wireBytes[__i + 1] << 16) + ((Int32)__wireBytes[__i + 2] << 8) + ((Int32)__wireBytes[__i + 3]);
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

        public void PackWireBytes(Byte [] __destination, ref int __index) {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(Byte [] __destination, ref int __index, int __structSize) {
            // The arithmetic right shift copies the sign into the high bits, and the mask drops
            // them, so -2 packs as FF FF FF FE.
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
            // GetValue<Int32> throws if the node cannot be read as an Int32.
            v = jvalue.GetValue<Int32>();
        }

        #endregion

        #region IBAObjectClass
        public Boolean ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
                return false;
            // The cast throws InvalidCastException if the other object is not an Int32Attribute.
            Int32Attribute __other = (Int32Attribute)__otherObj;
            if (v != __other.v) return false;
            return true;
        }
        #endregion

        #region Conversion Helpers

        public static implicit operator Int32( Int32Attribute attr )
        {
            return attr.v;
        }

        public static implicit operator Int32Attribute( Int32 val )
        {
            return new Int32Attribute(val);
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
