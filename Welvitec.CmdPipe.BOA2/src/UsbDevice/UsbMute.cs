using System;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.UsbDevice
{
    /// <summary>
    /// Represents the byte layout of the USB_MUTE structure.
    /// </summary>
    public sealed class UsbMute: IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        bool mute;

        public UsbMute()
        {
            mute = false;
        }

        /// <summary>
        /// Gets or sets the Mute.
        /// </summary>
        public bool Mute
        {
            get { return mute; }
            set { mute = value; }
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
            return typeof(UsbMute);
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
                // The prefix includes its own four bytes, so a packed UsbMute carries 8. A high
                // first byte makes the int negative, and the next check rejects it.
                __structSize = 
                    (__wireBytes[dIndex++] << 24) |
                    (__wireBytes[dIndex++] << 16) |
                    (__wireBytes[dIndex++] << 8) |
                    __wireBytes[dIndex++];

                // A size of 4 or less, or one past __indexLimit, fails. Later reads are then
                // limited to this struct's declared end.
                if (__structSize <= 4 || (__index + __structSize) > __indexLimit)
                {
                    boffsetsGood = false;
                }
                else
                {
                    __indexLimit = __index + __structSize;
                    
                    // Sizes 5 to 7 cannot hold the four-byte flag. dIndex is still short of
                    // __indexLimit there, so they fail too.
                    if (dIndex + 4 > __indexLimit)
                    {
                        boffsetsGood = dIndex == __indexLimit;
                    }
                    else
                    {					
                        // Any nonzero byte among the four counts as muted, whatever the byte
                        // order. Packing only ever writes 00 00 00 01 or all zeros.
                        mute = (__wireBytes[dIndex] != 0) || (__wireBytes[dIndex + 1] != 0) || (__wireBytes[dIndex + 2] != 0) || (__wireBytes[dIndex + 3] != 0);
                        // Extra bytes declared by a larger prefix are not read.
                        dIndex += 4;
                    }
                }
            }

            if (boffsetsGood)
            {
                // __index advances by the declared size only when decoding succeeded.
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
            // For example, Mute true packs as 00 00 00 08 00 00 00 01.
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
        /// The caller must supply 8 bytes from __index. A shorter buffer throws partway, after some
        /// bytes are already written.
        /// </summary>
        void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {

            __destination[__index++] = (byte)((long)__structSize >> 24);
            __destination[__index++] = (byte)((long)__structSize >> 16);
            __destination[__index++] = (byte)((long)__structSize >> 8);
            __destination[__index++] = (byte)((long)__structSize);
            __destination[__index++] = (byte)0x00;
            __destination[__index++] = (byte)0x00;
            __destination[__index++] = (byte)0x00;
            __destination[__index++] = (byte)((mute) ? (byte)(0x01) : (byte)(0x00));

        }

        /// <summary>
        /// Generates a JSON representation of the object.
        /// </summary>
        /// <returns>JSON node containing the representation of the object.</returns>
        public JsonNode ToJson()
        {
            return new JsonObject()
            {
                { "mute", mute }
            };
        }

        /// <summary>
        /// Sets the object values based on the JSON parameter.
        /// </summary>
        /// <param name="jvalue">JSON encoded object.</param>
        public void FromJson(JsonNode jvalue)
        {
            // Only the "mute" key is read. Any other keys in the object are ignored.
            mute = (bool)jvalue["mute"];

        }
        /// <summary>
        /// Compares the object values with a different UsbMute object.
        /// </summary>
        /// <param name="__otherObj">Another object.</param>
        /// <returns>'true' if the object has the same value.</returns>
        public Boolean ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) 
            {
                return false;	
            }

            // Passing an object of another type throws InvalidCastException instead of returning
            // false.
            UsbMute otherObj = (UsbMute) __otherObj;

            if (mute != otherObj.mute)
            {
                return false;
            }
        
            return true;
        }

    }
}
