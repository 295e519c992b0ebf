/*
 * Holds one knee entry (an active flag, a KneePoint location and a float radius) and converts it
 * to and from a fixed 24-byte big-endian wire record and a JSON object. The record is a 4-byte
 * size, a 4-byte flag, the location's own 12-byte record and a 4-byte float, read and written in
 * that order. Unpacking accepts a record that ends at any field boundary and leaves later fields
 * as they were. ValueEquals compares the same three fields.
 */
using System;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.ClassCode;

namespace Welvitec.CmdPipe.BOA2.CompLimInterface
{
    public sealed class KneeInfo : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private bool active;
        /// <summary>
        /// Created once in the constructor. Unpacking and FromJson change its contents in place.
        /// </summary>
        private readonly KneePoint location;
        private float radius;

        //Class constructor
        public KneeInfo()
        {
            active = false;
            location = new KneePoint();
            radius = 0.000000f;
        }

        // associated properties
        public bool Active
        {
            get { return active; }
            set { active = value; }
        }
        
        public KneePoint Location
        {
            get { return location; }
        }
        
        public float Radius
        {
            get { return radius; }
            set { radius = value; }
        }
        
        /// <summary>
        /// 4 bytes of size + 4 for active + 12 for location + 4 for radius = 24.
        /// </summary>
        public int WireByteSize => 24;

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
        /// Success moves __index by the declared size, not by the bytes read, so bytes after radius
        /// within that size are skipped. On failure __index does not move, but fields already read
        /// keep their new values.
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
                if ((__structSize <= 4)||((__index + __structSize)>__indexLimit))
                    isSuccessful = false;
                else
                {
                    // Keeps the nested location read within this record's own bytes.
                    __indexLimit = __index + __structSize;
            
                    if ((__currentIndex + 4) > __indexLimit)
                    {
                        isSuccessful = (__currentIndex == __indexLimit);
                    }
                    else
                    {
                        // Any non-zero byte among the four reads as true.
                        active = (__wireBytes[__currentIndex] != 0) || (__wireBytes[__currentIndex+1] != 0) || (__wireBytes[__currentIndex+2] != 0) || (__wireBytes[__currentIndex+3] != 0);
                        __currentIndex = __currentIndex + 4;
                        
                        // location
                        if (__currentIndex == __indexLimit)
                        {
                            isSuccessful = true;
                        }
                        else if (!location.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                        {
                            // A location that fails its own size or limit check fails this record
                            // too.
                            isSuccessful = false;
                        }
                        else if ((__currentIndex + 4) > __indexLimit)
                        {
                            isSuccessful = (__currentIndex == __indexLimit);
                        }
                        else
                        {
                            // The bytes are reversed so the big-endian wire float is in the order
                            // BitConverter.ToSingle reads on a little-endian host.
                            byte[] __ieee754__4 = new byte[]{__wireBytes[(__currentIndex+3)],__wireBytes[(__currentIndex+2)],__wireBytes[(__currentIndex+1)],__wireBytes[(__currentIndex)]};
                            radius = BitConverter.ToSingle(__ieee754__4,0);                           
                            __currentIndex = __currentIndex + 4;
                        
                        }
                    }
                }
            }
            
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
        /// Writes exactly 24 bytes when __structSize is WireByteSize. The destination must have
        /// that much room from __index.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize & 0xFF);
            
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            // True goes out as 0, 0, 0, 1, and the reader accepts any non-zero byte.
            __destination[__index++] = ((active == true) ? (byte)1 : (byte)0);
            
            location.PackWireBytes(__destination, ref __index);
            
            var __bytes__4 = BitConverter.GetBytes(radius);
            __destination[__index++] = __bytes__4[3];
            __destination[__index++] = __bytes__4[2];
            __destination[__index++] = __bytes__4[1];
            __destination[__index++] = __bytes__4[0];
        }
        
        /// <summary>
        /// The location becomes a nested object built by its own ToJson.
        /// </summary>
        public JsonNode ToJson()
        {
            var jo = new JsonObject();
            jo["active"] = active;
            jo["location"] = location.ToJson();
            jo["radius"] = radius;
            return jo;
        }

        /// <summary>
        /// Overwrites all three fields. The location is filled in place from the nested object
        /// under "location".
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            active = (bool)jvalue["active"];
            location.FromJson(jvalue["location"]);
            radius = (float)jvalue["radius"];
        }
        
        /// <summary>
        /// A non-null argument of another type throws InvalidCastException at the cast. Radii are
        /// compared with !=, so a NaN radius never compares equal.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
                return false;
            
			KneeInfo __obj = (KneeInfo)__otherObj;
			if (active != __obj.active)
				return false;
			if (!this.location.ValueEquals(__obj.location))
				return false;
			if (radius != __obj.radius)
				return false;
            
            return true;
        }
    }
}
