/*
 * Holds one byte as an attribute that packs to a single wire byte, converts to a JSON number and
 * compares by value. Unpacking checks that one byte remains before the limit, copies it into v and
 * advances the caller's index by one. Packing writes v at the given index. The field v is the only
 * state these paths share.
 */
using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2
{
    public class ByteAttribute : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private byte v;

        public ByteAttribute()
        {
            v = 0;
        }

        public ByteAttribute(byte value)
        {
            v = value;
        }

        public byte Value
        {
            get => this.v;
            set => this.v = value;
        }

        #region IBAWireStructMarshalingClass

        public int WireByteSize
        {
            get => 1;
        }
        
        public Boolean SizeIsConstant {
            get => true;
        }

        public Type ValueType() => typeof(byte);

        public Object AsValue() => v;

        public Boolean UnpackWireBytes(Byte [] __wireBytes) {
            int __index = 0;
            // The whole array is the readable range, starting at offset 0.
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        public Boolean UnpackWireBytes(Byte [] __wireBytes, ref Int32 __index, int __indexLimit) {
            int __i = __index;
            int __structSize = WireByteSize;
            // An index already at or past the limit yields false and leaves both v and __index
            // unchanged.
            Boolean __retVal = ((__i + 1) <= __indexLimit);
            if (__retVal) {
                if (__i >= __indexLimit) {
                    __retVal = (__i == __indexLimit);
                } else {
                    v = ((byte)__wireBytes[__i++]);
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
        /// Writes one byte at __index and advances it; nothing checks bounds beyond the array's own
        /// indexing.
        /// </summary>
        public void PackWireBytes(Byte [] __destination, ref int __index) {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(Byte [] __destination, ref int __index, int __structSize) {
            __destination[__index++] = (Byte)(v);
        }

        #endregion

        #region IBAJsonClass

        public JsonNode ToJson() {
            return JsonValue.Create(v);
        }

        public void FromJson(JsonNode jvalue) {
            // GetValue<byte> throws when the node cannot be read as a byte.
            v = jvalue.GetValue<byte>();
        }

        #endregion

        #region IBAObjectClass
        public Boolean ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
                return false;
            // The cast assumes the other object is also a ByteAttribute; any other type throws
            // InvalidCastException.
            ByteAttribute __other = (ByteAttribute)__otherObj;
            if (v != __other.v) return false;
            return true;
        }
        #endregion

        #region Conversion Helpers

        public static implicit operator byte( ByteAttribute attr )
        {
            // A null attribute here throws NullReferenceException.
            return attr.v;
        }

        public static implicit operator ByteAttribute( byte val )
        {
            return new ByteAttribute(val);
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
