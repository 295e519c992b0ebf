/*
 * Carries a text value as length-prefixed UTF-8 on the wire and as a JSON string, compared by
 * value. The wire form is a four-byte big-endian length L, equal to the UTF-8 byte count plus one,
 * then the text bytes, then one zero byte. For example, "hi" packs as 00 00 00 03 68 69 00, seven
 * bytes in all. Because the size depends on the text, WireByteSize re-encodes v each time, and
 * unpacking moves the caller's index to where the string actually ended.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2
{
    public class StringAttribute : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private String v;

        public StringAttribute()
        {
            v = string.Empty;
        }

        public StringAttribute(String value)
        {
            v = value;
        }

        public String Value
        {
            get => this.v;
            set => this.v = value;
        }

        #region IBAWireStructMarshalingClass

        public int WireByteSize
        {
            // Counts the UTF-8 bytes plus four length bytes plus the terminator; a null v makes
            // Encoding.GetBytes throw.
            get => Encoding.UTF8.GetBytes(v).Length + 5;
        }
        
        public Boolean SizeIsConstant {
            get => false;
        }

        public Type ValueType() => typeof(String);

        public Object AsValue() => v;

        public Boolean UnpackWireBytes(Byte [] __wireBytes) {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        public Boolean UnpackWireBytes(Byte [] __wireBytes, ref Int32 __index, int __indexLimit) {
            int __i = __index;
            int __structSize = WireByteSize;
            // Needs at least the four length bytes; otherwise it returns false with v and __index
            // unchanged.
            Boolean __retVal = ((__i + 4) <= __indexLimit);
            if (__retVal) {
                if ((__i + 4) > __indexLimit) {
                    __retVal = (__i == __indexLimit);
                } else {
                    UInt32 __stringLen = ((UInt32)__wireBytes[__i] << 24) + ((UInt32)__wireBytes[__i + 1] << 16) + ((UInt32)__wireBytes[__i + 2] << 8) + ((UInt32)__wireBytes[__i + 3]);
                    __i += 4;
                    // C# evaluates the int index plus the uint length as long, so a very large L
                    // cannot wrap past this check; a length that runs past the limit returns
                    // false.
                    if ((__i + __stringLen) > __indexLimit) {
                        __retVal = false;
                    } else {
                        // Takes L - 1 bytes as text and steps over the final byte; an L of 0 or 1
                        // gives an empty string.
                        if (__stringLen > 1) {
                            v = Encoding.UTF8.GetString(__wireBytes, __i, (int)(__stringLen - 1));
                        } else {
                            v = string.Empty;
                        }
                        __i += (int)__stringLen;
                    }
                }
            }
            if (__retVal) { 
                // The index moves by 4 + L, the size read from the wire, because the size of v
                // before the call need not match it.
                __index = __i;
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
        /// The destination needs WireByteSize free bytes from __index.
        /// </summary>
        public void PackWireBytes(Byte [] __destination, ref int __index) {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(Byte [] __destination, ref int __index, int __structSize) {
            // Encodes once so the length prefix and the copied bytes agree; "é" is two UTF-8
            // bytes, so L is 3.
            byte[] rawStr = Encoding.UTF8.GetBytes(v);
            int len = rawStr.Length + 1;
            __destination[__index++] = (Byte)(len >> 24);
            __destination[__index++] = (Byte)(len >> 16);
            __destination[__index++] = (Byte)(len >> 8);
            __destination[__index++] = (Byte)len;

            rawStr.CopyTo(__destination, __index);
            __index += rawStr.Length;

            __destination[__index++] = (Byte)0; // Null termination
        }

        #endregion

        #region IBAJsonClass

        public JsonNode ToJson() {
            return JsonValue.Create(v);
        }

        public void FromJson(JsonNode jvalue) {
            // GetValue<String> throws if the node is not a JSON string.
            v = jvalue.GetValue<String>();
        }

        #endregion

        #region IBAObjectClass
        public Boolean ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
                return false;
            StringAttribute __other = (StringAttribute)__otherObj;
            if (v != __other.v) return false;
            return true;
        }
        #endregion

        #region Conversion Helpers

        public static implicit operator String( StringAttribute attr )
        {
            return attr.v;
        }

        public static implicit operator StringAttribute( String val )
        {
            return new StringAttribute(val);
        }
        #endregion
        #region Extensions

	    public override string ToString()
	    {
		    // A null value prints as an empty string.
		    return v ?? "";
	    }

        #endregion
    }
}
