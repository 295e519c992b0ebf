using System;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.UsbDevice
{
    /// <summary>
    /// Represents the byte layout of the USB_LEVEL structure.
    /// </summary>
    public sealed class UsbLevel: IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {

        float level;

        public UsbLevel()
        {
            level = 0.0f;
        }

        /// <summary>
        /// Gets or sets the Level.
        /// </summary>
        public float Level
        {
            get { return level; }
            set { level = value; }
        }

        /// <summary>
        /// Returns the struct size, in bytes.
        /// </summary>
        public int WireByteSize
        {
            get { return 8; }
        }

        /// <summary>
        /// Gets a value indicating whether the size of the struct on the wire is constant (is not a variable, due to a variable length array, string, etc.)
        /// </summary>
        public Boolean SizeIsConstant
        {
            get { return true; }
        }

        /// <summary>
        /// Returns the .NET value type of the object.
        /// </summary>
        /// <returns></returns>
        public Type ValueType()
        {
            return typeof(UsbLevel);
        }

        /// <summary>
        /// Returns the value of the object (most often 'this').
        /// </summary>
        /// <returns></returns>
        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Decodes the raw struct bytes (wire layout) into object members.
        /// </summary>
        /// <param name="__wireBytes">the raw bytes</param>
        /// <returns>true if the object was successfully unpacked from the wireBytes.</returns>
        public Boolean UnpackWireBytes(byte[] __wireBytes)
        {
            int dIndex = 0;

            return UnpackWireBytes(__wireBytes, ref dIndex, __wireBytes.Length);
        }	


        /// <summary>
        /// Decodes the raw struct bytes (wire layout) into object members.
        /// The routines checks bytes starting at __index for a maximum of __indexLimit-__index bytes.
        /// If successful, adjusts __index to point a byte after the packed byte.
        /// </summary>
        /// <param name="__wireBytes">the raw bytes</param>
        /// <param name="__index">the initial index into the buffer, changed to after the packed byte if the routine is successful</param>
        /// <param name="__indexLimit">the exclusive limit value, the routine will not access a index value equal or greater than this</param>
        /// <returns>true if the object was successfully unpacked from the wireBytes.</returns>
        public Boolean UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {		
            int dIndex = __index;

            int __structSize = 0;

            bool boffsetsGood = true;

            // The four-byte big-endian size prefix must fit before __indexLimit, or nothing is
            // read and __index stays unchanged.
            if (dIndex + 4 > __indexLimit)
            {
                boffsetsGood = false;
            }
            else
            {
                // The prefix counts itself, so a packed UsbLevel carries 8. A high first byte
                // gives a negative int, which the check below rejects.
                __structSize = 
                    (__wireBytes[dIndex++] << 24) |
                    (__wireBytes[dIndex++] << 16) |
                    (__wireBytes[dIndex++] << 8) |
                    __wireBytes[dIndex++];

                // A size of 4 or less, or one that runs past __indexLimit, is rejected. From here
                // on, reads are bounded by this struct's own end.
                if (__structSize <= 4 || (__index + __structSize) > __indexLimit)
                {
                    boffsetsGood = false;
                }
                else
                {
                    __indexLimit = __index + __structSize;
                    
                    // Sizes 5 to 7 leave no room for the float. dIndex then sits before
                    // __indexLimit, so they also fail.
                    if (dIndex + 4 > __indexLimit)
                    {
                        boffsetsGood = dIndex == __indexLimit;
                    }
                    else
                    {					
                        // BitConverter works in host byte order. Reversing the four wire bytes
                        // gives a big-endian float on a little-endian host.
                        byte[] swaphf_0 = new byte[4];
                        /*swap value*/
                        swaphf_0[0] = __wireBytes[dIndex + 3];
                        swaphf_0[1] = __wireBytes[dIndex + 2];
                        swaphf_0[2] = __wireBytes[dIndex + 1];
                        swaphf_0[3] = __wireBytes[dIndex];
                        level = BitConverter.ToSingle(swaphf_0, 0);
                        // Bytes past the float, when the prefix declares more than 8, are skipped.
                        // __index still advances by the declared size.
                        dIndex += 4;
                    }
                }
            }

            if (boffsetsGood)
            {
                // __index moves only on success, by the declared size. This lets a caller step
                // over structs that are longer than expected.
                __index = __index + __structSize;
            }

            return boffsetsGood;
        }

        /// <summary>
        /// Packs the object into a new byte array.
        /// </summary>
        /// <returns></returns>
        public byte[] PackWireBytes()
        {
            // The whole 8 bytes are the size prefix plus the float. For example, Level 1.0f packs
            // as 00 00 00 08 3F 80 00 00.
            int structSize = WireByteSize;
            byte[] __destination = new byte[structSize];
            int dIndex = 0;

            PackWireBytes(__destination, ref dIndex, structSize);

            return __destination;
        }	

        /// <summary>
        /// Packs the object onto the end of the existing byte array.
        /// __index is modified to point after the struct.
        /// </summary>
        /// <param name="__destination"></param>
        /// <param name="__index"></param>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// The caller must supply at least 8 bytes from __index. Otherwise an index exception is
        /// thrown after the earlier bytes are written.
        /// </summary>
        void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {

            __destination[__index++] = (byte)((long)__structSize >> 24);
            __destination[__index++] = (byte)((long)__structSize >> 16);
            __destination[__index++] = (byte)((long)__structSize >> 8);
            __destination[__index++] = (byte)((long)__structSize);
            // The float's bytes are written in reverse host order, mirroring the swap in
            // UnpackWireBytes.
            byte[] swaphf_1 = BitConverter.GetBytes(level);
            __destination[__index++] = swaphf_1[3];
            __destination[__index++] = swaphf_1[2];
            __destination[__index++] = swaphf_1[1];
            __destination[__index++] = swaphf_1[0];

        }

        /// <summary>
        /// Generates a JSON representation of the object.
        /// </summary>
        /// <returns>JSON node containing the representation of the object.</returns>
        public JsonNode ToJson()
        {
            return new JsonObject()
            {
                { "level", level }
            };
        }

        /// <summary>
        /// Sets the object values based on the JSON parameter.
        /// </summary>
        /// <param name="jvalue">JSON encoded object.</param>
        public void FromJson(JsonNode jvalue)
        {
            // Only the "level" key is read. Other keys are ignored.
            level = (float)jvalue["level"];

        }
        /// <summary>
        /// Compares the object values with a different UsbLevel object.
        /// </summary>
        /// <param name="__otherObj">Another object.</param>
        /// <returns>'true' if the object has the same value.</returns>
        public Boolean ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) 
            {
                return false;	
            }

            // An argument of another type throws InvalidCastException rather than returning false.
            UsbLevel otherObj = (UsbLevel) __otherObj;

            // A NaN level never equals anything, not even itself, so such objects never compare
            // equal.
            if (level != otherObj.level)
            {
                return false;
            }
        
            return true;
        }

    }
}
