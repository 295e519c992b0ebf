using System;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.VideoDefs;

namespace Welvitec.CmdPipe.BOA2.EdidDefs
{
    /// <summary>
    /// Wraps one PublicVideoFormat as the display-capability limit. On the wire it is a 4-byte size
    /// followed by the nested format with its own prefix; the 14-byte total assumes that format
    /// packs to 10 bytes.
    /// </summary>
    public sealed class EdidLimiterStruct : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// The field is readonly and created once, and every later update fills it in place.
        /// </summary>
        private readonly PublicVideoFormat videoformat;

        public EdidLimiterStruct()
        {
            videoformat = new PublicVideoFormat();
        }

        public PublicVideoFormat Videoformat
        {
            get
            {
                return videoformat;
            }
            
        }

        /// <summary>
        /// The Size in Bytes of the Class on the wire
        /// </summary>
        public int WireByteSize => 14;

        /// <summary>
        /// True if the size of the class is constant, false otherwise
        /// </summary>
        public bool SizeIsConstant => true;

        /// <summary>
        /// Returns the Type of the class
        /// </summary>
        /// <returns>The Type of the class</returns>
        public System.Type ValueType()
        {
            return typeof(EdidLimiterStruct);
        }

        /// <summary>
        /// Returns this class instance as an object
        /// </summary>
        /// <returns>This class instance as an object</returns>
        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Unpacks the class from the wire bytes
        /// </summary>
        /// <param name="__wireBytes">The byte array holding the wire bytes</param>
        /// <returns>True if the unpack is successful, false otherwise.</returns>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int index = 0;
            return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }

        /// <summary>
        /// Unpacks the contents of the array containing the wire bytes of
        /// the value class while taking a starting index into the array
        /// as input and updating the index as an out parameter.  Enables
        /// the deframing of contiguous memory into instance fields and
        /// is useful when multiple classes are wrap within another class.
        /// No checks are made to insure the wire bytes array is large
        /// enough to hold the value class.  True is returned if the
        /// value class is removed from the wire bytes array successfully.
        /// </summary>
        /// <param name="__wireBytes">The array to unpack the value class from</param>
        /// <param name="__index">The starting index</param>
        /// <returns>True if the unpack is successful, false otherwise.</returns>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int index = __index;

            // for tracking struct size
            int mPackedSize = 0;
            bool retVal = (index + 4 <= __indexLimit);
            if (retVal)
            {
                mPackedSize  = __wireBytes[index++] << 24;
                mPackedSize |= __wireBytes[index++] << 16;
                mPackedSize |= __wireBytes[index++] << 8;
                mPackedSize |= __wireBytes[index++] << 0;
                uint expectedPackedSize = (uint)mPackedSize;

                // Ensure full structure is within buffer being previously filled
                // by a multi-packet message.
                if (expectedPackedSize <= 4 || (__index + expectedPackedSize) > __indexLimit)
                {
                    retVal = false;
                }
                else
                {
                    // The nested format may read only up to this struct's declared end.
                    __indexLimit = __index + (int)expectedPackedSize;

                    // Read packed structure.
                    if (index == __indexLimit)
                    {
                        retVal = true;
                    }
                    else if (!this.videoformat.UnpackWireBytes(__wireBytes, ref index, __indexLimit))
                    {
                        retVal = false;
                    }
                }
            }

            if (retVal)
            {
                // The index moves by the declared size, so any bytes after the nested format are
                // skipped.
                __index = __index + mPackedSize;
            }

            return retVal;
        }

        /// <summary>
        /// Packs this value class instance and returns wire bytes held
        /// in a newly allocated byte array.
        /// </summary>
        /// <returns>The wire bytes of the value class</returns>
        public byte[] PackWireBytes()
        {
            int structSize = WireByteSize;
            byte[] destination = new byte[structSize];
            int curIndex = 0;
            PackWireBytes(destination, ref curIndex, structSize);

            return destination;
        }

        /// <summary>
        /// Adds the wire bytes of the value class to the array of
        /// wire bytes with start index.
        /// </summary>
        /// <param name="__destination">The destination array to hold the wire bytes</param>
        /// <param name="__index">The starting index</param>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // Add the size to the array first
            __destination[__index++] = (byte)((__structSize >> 24) & 0xff);
            __destination[__index++] = (byte)((__structSize >> 16) & 0xff);
            __destination[__index++] = (byte)((__structSize >> 8) & 0xff);
            __destination[__index++] = (byte)((__structSize & 0xff));

            // Now place each value in order
            this.videoformat.PackWireBytes(__destination, ref __index);
        }

        /// <summary>
        /// Converts the class to a JSON Representation
        /// </summary>
        /// <returns>The JSON value of the class.</returns>
        public JsonNode ToJson()
        {
            var jvalue = new JsonObject();
            jvalue.Add("videoformat", videoformat.ToJson());
            return jvalue;
        }

        /// <summary>
        /// Populates the class from a JSON Representation
        /// </summary>
        /// <param name="jvalue">The JSON representation of the class</param>
        public void FromJson(JsonNode jvalue)
        {
            // A missing "videoformat" key passes null on to the nested FromJson.
            videoformat.FromJson(jvalue["videoformat"]);
        }

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }

            // Throws if the argument is another wire class. Equality comes down to the nested
            // format's ValueEquals.
            EdidLimiterStruct otherObj = (EdidLimiterStruct)__otherObj;

            if (!this.videoformat.ValueEquals(otherObj.videoformat))
                return false;

            return true;
        }
    };
}
