/*
 * Wraps an unsigned 16-bit value that takes two big-endian bytes on the wire and a JSON number in
 * JSON, compared by value. Unpacking checks that two bytes remain before the limit, combines them
 * high byte first into v and advances the caller's index by two. Packing writes the same two
 * bytes. A constructor taking int keeps only the low 16 bits.
 */
using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2
{
    public class UShortAttribute : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private UInt16 v;

        public UShortAttribute()
        {
            v = 0;
        }

        public UShortAttribute(UInt16 value)
        {
            v = value;
        }

	    public UShortAttribute(int value)
	    {
		    // In an unchecked context the cast keeps the low 16 bits, so 70000 becomes 4464 and -1
		    // becomes 65535.
		    v = (UInt16)value;
	    }

        public UInt16 Value
        {
            get => this.v;
            set => this.v = value;
        }

        #region IBAWireStructMarshalingClass

        public int WireByteSize
        {
            get => 2;
        }
        
        public Boolean SizeIsConstant {
            get => true;
        }

        public Type ValueType() => typeof(UInt16);

        public Object AsValue() => v;

        public Boolean UnpackWireBytes(Byte [] __wireBytes) {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        public Boolean UnpackWireBytes(Byte [] __wireBytes, ref Int32 __index, int __indexLimit) {
            int __i = __index;
            int __structSize = WireByteSize;
            // Fewer than two bytes before the limit returns false, with v and __index unchanged.
            Boolean __retVal = ((__i + 2) <= __indexLimit);
            if (__retVal) {
                if ((__i + 2) > __indexLimit) {
                    __retVal = (__i == __indexLimit);
                } else {
                    // Reads the high byte first, so 12 34 gives 0x1234, which is 4660.
                    v = (UInt16) ( ( ((UInt16)__wireBytes[__i] & (UInt16)0xff) << 8 ) | ( ((UInt16)__wireBytes[__i + 1] & (UInt16)0xff)   <<   0) );
                    __i += 2;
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
        /// Writes two bytes at __index and advances it; the destination must have room, or the
        /// array indexing throws.
        /// </summary>
        public void PackWireBytes(Byte [] __destination, ref int __index) {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(Byte [] __destination, ref int __index, int __structSize) {
            // 4660 packs as 12 then 34, the same order unpacking reads.
            __destination[__index++] = (Byte)((v >> 8) & 0xff);
            __destination[__index++] = (Byte)(v & 0xff);
        }

        #endregion

        #region IBAJsonClass

        public JsonNode ToJson() {
            return JsonValue.Create(v);
        }

        public void FromJson(JsonNode jvalue) {
            // GetValue<UInt16> throws if the node cannot be read as a UInt16, such as 70000.
            v = jvalue.GetValue<UInt16>();
        }

        #endregion

        #region IBAObjectClass
        public Boolean ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
                return false;
            // The cast throws InvalidCastException if the other object is not a UShortAttribute.
            UShortAttribute __other = (UShortAttribute)__otherObj;
            if (v != __other.v) return false;
            return true;
        }
        #endregion

        #region Conversion Helpers

        public static implicit operator UInt16( UShortAttribute attr )
        {
            return attr.v;
        }

        public static implicit operator UShortAttribute( UInt16 val )
        {
            return new UShortAttribute(val);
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
