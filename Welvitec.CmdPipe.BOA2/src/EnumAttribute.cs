/*
 * Wraps a value of any enum type T so it can travel as a four-byte big-endian number, go to JSON
 * as text, and be compared by value. Packing converts v to its underlying number through
 * Convert.ChangeType. Unpacking treats the received number as a position in the array returned by
 * Enum.GetValues and rejects positions past its end. JSON uses the ToString text, so a name
 * written by ToJson reads back through Enum.Parse.
 */
using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2
{
    public class EnumAttribute<T> : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass where T :  System.Enum
    {
        private T v;

        public EnumAttribute()
        {
            // Defaults to the first element Enum.GetValues returns; an enum with no members makes
            // GetValue(0) throw.
            v = (T) System.Enum.GetValues(typeof(T)).GetValue(0);
        }

        public EnumAttribute(T value)
        {
            v = value;
        }

        public T Value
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

        public Type ValueType() => typeof(T);

        public Object AsValue() => v;

        public Boolean UnpackWireBytes(Byte [] __wireBytes) {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        public Boolean UnpackWireBytes(Byte [] __wireBytes, ref Int32 __index, int __indexLimit) {
            int __i = __index;
            int __structSize = WireByteSize;
            Boolean __retVal = ((__i + 4) <= __indexLimit);
            if (__retVal) {
                UInt32 __rawVal = 0;
                if ((__i + 4) > __indexLimit) {
                    __retVal = (__i == __indexLimit);
                } else {
                    // Assembles the four bytes most significant first, so 00 00 00 02 gives 2.
                    __rawVal = (((UInt32)__wireBytes[__i] << 24) + ((UInt32)__wireBytes[__i + 1] << 16) + ((UInt32)__wireBytes[__i + 2] << 8) + ((UInt32)__wireBytes[__i + 3]));
                    __i += 4;
                    Array __values = System.Enum.GetValues(typeof(T));
                    // The raw number indexes the member array rather than matching a member's
                    // value. With three members, 0 to 2 are accepted, and 3 returns false without
                    // changing v or __index.
                    if (__rawVal >= (UInt32)__values.Length) {
                        __retVal = false;
                    } else {
                        v = (T) __values.GetValue(__rawVal);
                    }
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
            // Convert.ChangeType goes through the enum's IConvertible to get its underlying
            // number; an underlying value outside the uint range, such as a negative member, makes
            // it throw.
            uint __rawVal = (uint)Convert.ChangeType(v, typeof(uint));
            // Writes the number big-endian, most significant byte first, the same order unpacking
            // reads.
            __destination[__index++] = (Byte)((__rawVal >> 24) & 0xff);
            __destination[__index++] = (Byte)((__rawVal >> 16) & 0xff);
            __destination[__index++] = (Byte)((__rawVal >> 8) & 0xff);
            __destination[__index++] = (Byte)(__rawVal & 0xff);
        }

        #endregion

        #region IBAJsonClass

        public JsonNode ToJson() {
            return JsonValue.Create(v.ToString());
        }

        public void FromJson(JsonNode jvalue) {
            // Enum.Parse accepts the text ToJson produced and throws ArgumentException on text it
            // cannot parse.
            v = (T) System.Enum.Parse(typeof(T), jvalue.GetValue<string>());
        }

        #endregion

        #region IBAObjectClass
        public Boolean ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
                return false;
            EnumAttribute<T> __other = (EnumAttribute<T>)__otherObj;
            // Object.Equals is used because the C# != operator is not defined for the generic T.
            if (!Object.Equals(v, __other.v)) return false;
            return true;
        }
        #endregion

        #region Conversion Helpers

        public static implicit operator T( EnumAttribute<T> attr )
        {
            // A null attribute here throws NullReferenceException.
            return attr.v;
        }

        public static implicit operator EnumAttribute<T>( T val )
        {
            return new EnumAttribute<T>(val);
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
