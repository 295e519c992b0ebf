/*
 * Holds a pair of float levels, x_input_dBu and y_output_dBu, and converts them to and from a
 * fixed 12-byte big-endian wire record and a two-key JSON object. The record is a 4-byte size that
 * counts itself, followed by each float as 4 bytes, most significant first. Unpacking checks the
 * size prefix against the caller's limit, reads as many floats as the record holds, and advances
 * the caller's index by the declared size only on success.
 */
using System;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.ClassCode;

namespace Welvitec.CmdPipe.BOA2.CompLimInterface
{
    public sealed class KneePoint : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private float x_input_dBu;
        private float y_output_dBu;

        //Class constructor
        public KneePoint()
        {
            x_input_dBu = 0.000000f;
            y_output_dBu = 0.000000f;
        }

        // associated properties
        public float X_input_dBu
        {
            get { return x_input_dBu; }
            set { x_input_dBu = value; }
        }
        
        public float Y_output_dBu
        {
            get { return y_output_dBu; }
            set { y_output_dBu = value; }
        }
        
        /// <summary>
        /// A 4-byte size prefix plus two 4-byte floats.
        /// </summary>
        public int WireByteSize => 12;

        public bool SizeIsConstant => true;

        public Type ValueType()
        {
            return GetType();
        }

        public object AsValue() 
        {
            return this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Example: the prefix 00 00 00 0C and eight float bytes at index 0 with a limit of 12
        /// succeed and set __index to 12. A prefix of 8 reads only x_input_dBu and leaves
        /// y_output_dBu unchanged. A prefix of 16 with a limit of 12 fails.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;
            
            bool isSuccessful = ((__currentIndex + 4) <= __indexLimit);
            if (isSuccessful)
            {
                __structSize = ((__wireBytes[__currentIndex]) << 24) | ((__wireBytes[__currentIndex+1]) << 16) | ((__wireBytes[__currentIndex+2]) << 8) | ((__wireBytes[__currentIndex+3]));
                
                __currentIndex = __currentIndex + 4; 
                // Rejects a size that leaves no room for a field or that runs past the caller's
                // limit.
                if ((__structSize <= 4)||((__index + __structSize)>__indexLimit))
                    isSuccessful = false;
                else
                {
                    // From here on, reads stop at this record's end, not at the caller's limit.
                    __indexLimit = __index + __structSize;
            
                    if ((__currentIndex + 4) > __indexLimit)
                    {
                        isSuccessful = (__currentIndex == __indexLimit);
                    }
                    else
                    {
                        // The wire holds the float big-endian. Reversing the bytes puts them in
                        // the order BitConverter.ToSingle reads on a little-endian host.
                        byte[] __ieee754 = new byte[]{__wireBytes[(__currentIndex+3)],__wireBytes[(__currentIndex+2)],__wireBytes[(__currentIndex+1)],__wireBytes[(__currentIndex)]};
                        x_input_dBu = BitConverter.ToSingle(__ieee754,0);                       
                        __currentIndex = __currentIndex + 4;
                    
                        if ((__currentIndex + 4) > __indexLimit)
                        {
                            isSuccessful = (__currentIndex == __indexLimit);
                        }
                        else
                        {
                            byte[] __ieee754__1 = new byte[]{__wireBytes[(__currentIndex+3)],__wireBytes[(__currentIndex+2)],__wireBytes[(__currentIndex+1)],__wireBytes[(__currentIndex)]};
                            y_output_dBu = BitConverter.ToSingle(__ieee754__1,0);                           
                            __currentIndex = __currentIndex + 4;
                        }
                    }
                }
            }
            
            // On failure the caller's index stays untouched.
            if (isSuccessful)
                __index = __index + __structSize;
            
            return isSuccessful;
        }

        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            byte[] __wireBytes = new byte[__structSize];
            int __index = 0;
            PackWireBytes(__wireBytes, ref __index, __structSize);
            return __wireBytes;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// The size prefix is written from __structSize, which both public overloads take from
        /// WireByteSize.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize & 0xFF);
            
            // Reversing BitConverter's bytes writes the float most significant byte first on a
            // little-endian host, matching UnpackWireBytes.
            var __bytes = BitConverter.GetBytes(x_input_dBu);
            __destination[__index++] = __bytes[3];
            __destination[__index++] = __bytes[2];
            __destination[__index++] = __bytes[1];
            __destination[__index++] = __bytes[0];
            
            var __bytes__1 = BitConverter.GetBytes(y_output_dBu);
            __destination[__index++] = __bytes__1[3];
            __destination[__index++] = __bytes__1[2];
            __destination[__index++] = __bytes__1[1];
            __destination[__index++] = __bytes__1[0];            
        }
        
        public JsonNode ToJson()
        {
            var jo = new JsonObject();
            jo["x_input_dBu"] = x_input_dBu;
            jo["y_output_dBu"] = y_output_dBu;
            return jo;
        }

        /// <summary>
        /// Overwrites both fields from the two keys through explicit JsonNode conversions.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            x_input_dBu = (float)jvalue["x_input_dBu"];
            y_output_dBu = (float)jvalue["y_output_dBu"];
        }
        
        /// <summary>
        /// Compares both floats with !=, so NaN never matches and 0 matches -0. A non-null argument
        /// of another type throws InvalidCastException at the cast.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
                return false;
            
			KneePoint __obj = (KneePoint)__otherObj;
			if (x_input_dBu != __obj.x_input_dBu)
				return false;
			if (y_output_dBu != __obj.y_output_dBu)
				return false;
            
            return true;
        }
    }
}
