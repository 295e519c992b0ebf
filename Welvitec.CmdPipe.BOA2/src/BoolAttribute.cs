/*
 * Wraps a single Boolean so it can travel in a big-endian binary frame, convert to and from JSON,
 * and be compared by value. On the wire it always takes four bytes. Packing writes three zero
 * bytes and then 1 or 0, and unpacking reads true when any of the four bytes is nonzero. The
 * private field v is the only state; Value, the implicit conversions, the wire methods and the
 * JSON methods all read or replace it.
 */
using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2
{
    public class BoolAttribute : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private Boolean v;

        public BoolAttribute()
        {
            v = false;
        }

        public BoolAttribute(Boolean value)
        {
            v = value;
        }

        public Boolean Value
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

        public Type ValueType() => typeof(Boolean);

        public Object AsValue() => v;

        /// <summary>
        /// Reads from offset 0 and uses the whole array length as the limit.
        /// </summary>
        public Boolean UnpackWireBytes(Byte [] __wireBytes) {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        public Boolean UnpackWireBytes(Byte [] __wireBytes, ref Int32 __index, int __indexLimit) {
            int __i = __index;
            int __structSize = WireByteSize;
            // Fails without touching v or __index when fewer than four bytes remain before
            // __indexLimit; for example, __i of 6 with a limit of 8 gives false.
            Boolean __retVal = ((__i + 4) <= __indexLimit);
            if (__retVal) {
                if ((__i + 4) > __indexLimit) {
                    __retVal = (__i == __indexLimit);
                } else {
                    // Bytes 00 00 00 02 and 01 00 00 00 both read as true, not only the 00 00 00
                    // 01 that packing produces.
                    v = ((__wireBytes[__i] != 0) || (__wireBytes[__i + 1] != 0) || (__wireBytes[__i + 2] != 0) || (__wireBytes[__i + 3] != 0));
                    __i += 4;
                }
            }
            if (__retVal) { 
                // On success the caller's cursor moves past exactly four bytes.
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
        /// Writes at __index and advances it by four; the destination needs four free bytes there,
        /// or the array indexing throws.
        /// </summary>
        public void PackWireBytes(Byte [] __destination, ref int __index) {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(Byte [] __destination, ref int __index, int __structSize) {
            __destination[__index++] = (Byte)0;
            __destination[__index++] = (Byte)0;
            __destination[__index++] = (Byte)0;
            __destination[__index++] = (v != false) ? (Byte)1 : (Byte)0;
        }

        #endregion

        #region IBAJsonClass

        public JsonNode ToJson() {
            return JsonValue.Create(v);
        }

        public void FromJson(JsonNode jvalue) {
            v = jvalue.GetValue<Boolean>();
        }

        #endregion

        #region IBAObjectClass
        public Boolean ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
                return false;
            // The cast throws InvalidCastException if the argument is a different attribute type.
            BoolAttribute __other = (BoolAttribute)__otherObj;
            if (v != __other.v) return false;
            return true;
        }
        #endregion

        #region Conversion Helpers

        public static implicit operator Boolean( BoolAttribute attr )
        {
            // A null attribute here throws NullReferenceException.
            return attr.v;
        }

        public static implicit operator BoolAttribute( Boolean val )
        {
            return new BoolAttribute(val);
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
