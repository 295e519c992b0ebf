using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.DSP
{
    /// <summary>
    /// Represents a request to unsubscribe from log updates.
    /// </summary>
    public sealed class UnsubscribeLogRequestPayload : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// The token goes on the wire big-endian as four bytes; zero is the default and is sent
        /// like any other value.
        /// </summary>
        private uint dspToken;

        /// <summary>
        /// Initializes a new instance of the <see cref="UnsubscribeLogRequestPayload"/> class.
        /// </summary>
        public UnsubscribeLogRequestPayload()
        {
            dspToken = 0;
        }

        /// <summary>
        /// Gets or sets the dsp token.
        /// </summary>
        public uint DspToken
        {
            get { return dspToken; }
            set { dspToken = value; }
        }

        /// <summary>
        /// Gets the expected wire byte size.
        /// </summary>
        public int WireByteSize
        {
            get
            {
                // add 4 bytes for the struct size
                return 8; // uint = 4 bytes
            }
        }

        /// <summary>
        /// Gets a value indicating whether the structure has constant byte size.
        /// </summary>
        public bool SizeIsConstant
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Returns the type of this class.
        /// </summary>
        public Type ValueType()
        {
            return typeof(UnsubscribeLogRequestPayload);
        }

        /// <summary>
        /// Returns this class as an object.
        /// </summary>
        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Unmarshals (unpacks) the bytes to this instance.
        /// </summary>
        /// <param name="__wireBytes">the complete byte array</param>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0; // pass by reference
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Unmarshals (unpacks) the bytes to this instance.
        /// </summary>
        /// <param name="__wireBytes">the byte array</param>
        /// <param name="__index">the starting index into the byte array, updated to the ending index upon return</param>
        /// <param name="__indexLimit">the maximum ending index</param>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;

            // short circuit if not enough bytes
            if (__currentIndex + 4 > __indexLimit)
            {
                return false;
            }

            // struct byte count:  the packed size of the structure in bytes
            int __byteCount = (__wireBytes[__currentIndex++] << 24) + (__wireBytes[__currentIndex++] << 16) + (__wireBytes[__currentIndex++] << 8) + (__wireBytes[__currentIndex++]);

            // A stated size of 4 or less, or one reaching past the limit, is refused before the
            // token is read.
            if (__byteCount <= 4 || __index + __byteCount > __indexLimit)
            {
                // missing or invalid structure size
                return false;
            }

            // update so that the index limit is within this structure
            __indexLimit = __index + __byteCount;

            // check for insufficient data
            if (__currentIndex + 4 > __indexLimit)
            {
                // Ending exactly after the size leaves the token as it was; ending inside the
                // token is an error.
                if (__currentIndex != __indexLimit)
                {
                    return false;
                }

                __index += __byteCount;
                return true;
            }

            // member: DspToken
            dspToken = (uint)((__wireBytes[__currentIndex++] << 24) + (__wireBytes[__currentIndex++] << 16) + (__wireBytes[__currentIndex++] << 8) + (__wireBytes[__currentIndex++]));

            __index += __byteCount;

            return true;
        }

        /// <summary>
        /// Marshals (packs) this instance into packed bytes.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int __wireByteSize = WireByteSize;
            byte[] __wireBytes = new byte[__wireByteSize];
            int __index = 0;

            // pack the entire structure at one time
            PackWireBytes(__wireBytes, ref __index, __wireByteSize);

            return __wireBytes;
        }

        /// <summary>
        /// Marshals (packs) this instance into packed bytes.
        /// </summary>
        /// <param name="__destination">the byte array</param>
        /// <param name="__index">the starting index into the byte array, updated to the ending index upon return</param>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);

            return;
        }

        /// <summary>
        /// The main packing method that takes the destination byte array and the struct size as parameters.
        /// </summary>
        /// <param name="__destination">the destination byte array</param>
        /// <param name="__index">the start index (IN), updated to the end index (OUT)</param>
        /// <param name="__structSize">the packed structure size in bytes</param>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // struct byte count:  the packed size of the structure in bytes
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);

            // member: DspToken
            __destination[__index++] = (byte)(dspToken >> 24);
            __destination[__index++] = (byte)(dspToken >> 16);
            __destination[__index++] = (byte)(dspToken >> 8);
            __destination[__index++] = (byte)(dspToken);

            return;
        }

        /// <summary>
        /// Converts this class structure to a JSON object node.
        /// </summary>
        /// <returns>JsonNode</returns>
        public JsonNode ToJson()
        {
            JsonNode __jsonObject = new JsonObject
            {
                { "dspToken", (JsonNode)dspToken }
            };
            return __jsonObject;
        }

        /// <summary>
        /// Initializes all fields from a JsonNode containing a JSON object.
        /// </summary>
        /// <param name="jvalue">JsonNode containing a JSON object</param>
        public void FromJson(JsonNode jvalue)
        {
            // Json member: dspToken
            dspToken = (uint)jvalue["dspToken"];
        }

        /// <summary>
        /// Returns true if they are equal.
        /// </summary>
        /// <param name="__otherObj">the other structure</param>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            // The cast throws for a different payload type instead of returning false.
            UnsubscribeLogRequestPayload __item2 = (UnsubscribeLogRequestPayload)__otherObj;

            // item: dspToken
            if (dspToken != __item2.dspToken)
            {
                return false;
            }

            return true;
        }
    } // class
} // namespace
