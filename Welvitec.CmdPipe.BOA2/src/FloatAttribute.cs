/*
 * Wraps a single-precision float for a four-byte wire form, JSON and value comparison.
 * BitConverter gives the float's bytes in the host's order, and both wire methods reverse those
 * four bytes. On a little-endian host, the wire therefore carries the IEEE 754 bits most
 * significant byte first. Extra constructors accept double and int and narrow them to float, which
 * can lose precision.
 */
using System;
using System.Text;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2
{
    public class FloatAttribute : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private float v;

        public FloatAttribute()
        {
            v = 0;
        }

        public FloatAttribute(float value)
        {
            v = value;
        }

	    /// <summary>
	    /// Narrows to float, so 0.1 becomes the nearest float, about 0.100000001.
	    /// </summary>
	    public FloatAttribute(double value)
	    {
		    v = (float)value;
	    }

	    /// <summary>
	    /// Ints above 2^24 may not be exact; 16777217 becomes 16777216.
	    /// </summary>
	    public FloatAttribute(int value)
	    {
		    v = (float)value;
	    }

        public float Value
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

        public Type ValueType() => typeof(float);

        public Object AsValue() => v;

        public Boolean UnpackWireBytes(Byte [] __wireBytes) {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        public Boolean UnpackWireBytes(Byte [] __wireBytes, ref Int32 __index, int __indexLimit) {
            int __i = __index;
            int __structSize = WireByteSize;
            // Fewer than four bytes before __indexLimit returns false, with v and __index
            // unchanged.
            Boolean __retVal = ((__i + 4) <= __indexLimit);
            if (__retVal) {
                if ((__i + 4) > __indexLimit) {
                    __retVal = (__i == __indexLimit);
                } else {
                    // __rawVal guarantees the network byte order (bigendian).
                    byte[] __rawVal = new byte[4];
                    // Puts the wire bytes back into BitConverter's order before decoding; wire
                    // bytes 3F 80 00 00 become 00 00 80 3F, which decodes to 1.0 on a
                    // little-endian host.
                    __rawVal[0] = (byte)__wireBytes[__i + 3];
                    __rawVal[1] = (byte)__wireBytes[__i + 2];
                    __rawVal[2] = (byte)__wireBytes[__i + 1];
                    __rawVal[3] = (byte)__wireBytes[__i];

                    v = BitConverter.ToSingle(__rawVal, 0);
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
            // On a little-endian host, 1.0f gives 00 00 80 3F here, so the reversed writes below
            // put 3F 80 00 00 on the wire.
            byte[] __rawVal = BitConverter.GetBytes(v);
            // __rawVal guarantees the network byte order (bigendian).
            __destination[__index++] = (Byte)(__rawVal[3]);
            __destination[__index++] = (Byte)(__rawVal[2]);
            __destination[__index++] = (Byte)(__rawVal[1]);
            __destination[__index++] = (Byte)(__rawVal[0]);
        }

        #endregion

        #region IBAJsonClass

        public JsonNode ToJson() {
            return JsonValue.Create(v);
        }

        public void FromJson(JsonNode jvalue) {
            // GetValue<float> throws if the node cannot be read as a float.
            v = jvalue.GetValue<float>();
        }

        #endregion

        #region IBAObjectClass
        public Boolean ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
                return false;
            FloatAttribute __other = (FloatAttribute)__otherObj;
            // This is plain float comparison, so NaN never equals itself and 0.0 equals -0.0.
            if (v != __other.v) return false;
            return true;
        }
        #endregion

        #region Conversion Helpers

        public static implicit operator float( FloatAttribute attr )
        {
            return attr.v;
        }

        public static implicit operator FloatAttribute( float val )
        {
            return new FloatAttribute(val);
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
