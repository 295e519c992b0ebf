/*
 * Holds two unsigned 32-bit values, x and y, converts them to and from a fixed 12-byte big-endian
 * wire record and a JSON object with keys x and y, and compares two instances by value. Packing
 * writes the length prefix 12, then x, then y. Unpacking reads the prefix and limits every read by
 * it. On success it moves the index past the whole declared record, even if that record is longer
 * than 12 bytes.
 */
namespace Welvitec.CmdPipe.BOA2.AVBlockCommon
{
    using System;
    using System.Text.Json.Nodes;
    using Welvitec.CmdPipe.BOA2.ClassCode;

    public sealed class ActualResolution : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        // CTOR
        //
        public ActualResolution()
        {
            x = 0;
            y = 0;
        }

        // Data members
        //
        private UInt32 x;
        private UInt32 y;

        // Properties
        //
        public UInt32 X
        {
            get { return x; }
            set { x = value; }
        }

        public UInt32 Y
        {
            get { return y; }
            set { y = value; }
        }

        // IBAWireStructMarshalingClass members
        //
        public int WireByteSize
        {
            get
            {
                // Always 12: a 4-byte prefix plus two 4-byte values, matching what PackWireBytes
                // writes.
                return
                    4 +                       // Struct (msg) Length
                    4 +                       // x
                    4;                        // y
            }
        }

        public bool SizeIsConstant
        {
            get { return true; }
        }

        public Type ValueType()
        {
            // This is only conformance tested types.
            //
            return typeof(ActualResolution);
        }

        public object AsValue()
        {
            return this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return (this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length));
        }

        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int wireByteSize = 0;
            bool __unpacked = false;

            // Remember the start, so that we can skip to the end.
            //
            int __start = __index;

            try
            {
                if (__index + 4 > __indexLimit)
                {
                    return false;
                }

                // The cast to int makes a prefix with the top bit set negative, and the check
                // below rejects it.
                wireByteSize = (int)((__wireBytes[__index] << 24) | (__wireBytes[__index + 1] << 16) | (__wireBytes[__index + 2] << 8) | (__wireBytes[__index + 3]));
                __index += 4;

                // The prefix must be more than 4 and must fit before the caller's limit. A prefix
                // of 6 passes here but fails below, since the 2 bytes left cannot hold x.
                if (wireByteSize <= 4 || __start + wireByteSize > __indexLimit)
                {
                    return false;
                }

                // Check the new limit...does it go beyond the old limit? probably should be no.
                //
                int __newIndexLimit = __start + wireByteSize;

                // A record that ends after the prefix or after x succeeds, and the missing fields
                // keep their current values; a prefix of 8 sets x only.
                if (__index + 4 > __newIndexLimit)
                {
                    return __unpacked = (__index == __newIndexLimit);
                }

                // Big-endian: the bytes 00 00 07 80 give x = 1920.
                UInt32 xUInt32 = (UInt32)((__wireBytes[__index] << 24) | (__wireBytes[__index + 1] << 16) | (__wireBytes[__index + 2] << 8) | (__wireBytes[__index + 3]));
                x = xUInt32;
                __index += 4;

                if (__index + 4 > __newIndexLimit)
                {
                    return __unpacked = (__index == __newIndexLimit);
                }

                UInt32 yUInt32 = (UInt32)((__wireBytes[__index] << 24) | (__wireBytes[__index + 1] << 16) | (__wireBytes[__index + 2] << 8) | (__wireBytes[__index + 3]));
                y = yUInt32;
                __index += 4;

                // A prefix larger than 12 also succeeds here, and the finally block moves the
                // index past the extra bytes; a prefix of 16 skips 4 unread bytes.
                return __unpacked = true;
            }
            finally
            {
                // On success, set the index to the end of the struct. That ensures that even if we fail to unpack items that come after this item,
                // we won't get confused when we try to unpack the next item. On failure, leave the index where it was.
                //
                __index = __unpacked ? (int)(__start + wireByteSize) : __start;
            }
        }

        /// <summary>
        /// Returns a new 12-byte array. For x = 1920 and y = 1080 it holds 00 00 00 0C, 00 00 07
        /// 80, 00 00 04 38.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int wireByteSize = this.WireByteSize;
            byte[] __wireBytes = new byte[wireByteSize];
            int __index = 0;
            this.PackWireBytes(__wireBytes, ref __index, wireByteSize);
            return __wireBytes;
        }

        /// <summary>
        /// There are no bounds checks. The destination needs 12 bytes from __index, or an
        /// IndexOutOfRangeException is thrown partway through.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            this.PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // Pack the struct's size itself.
            __destination[__index++] = (byte)((__structSize >> 24) & 0xff);
            __destination[__index++] = (byte)((__structSize >> 16) & 0xff);
            __destination[__index++] = (byte)((__structSize >> 8) & 0xff);
            __destination[__index++] = (byte)((__structSize >> 0) & 0xff);

            (__destination)[__index++] = (byte)((x >> 24) & 0xff);
            (__destination)[__index++] = (byte)((x >> 16) & 0xff);
            (__destination)[__index++] = (byte)((x >> 8) & 0xff);
            (__destination)[__index++] = (byte)((x >> 0) & 0xff);
            (__destination)[__index++] = (byte)((y >> 24) & 0xff);
            (__destination)[__index++] = (byte)((y >> 16) & 0xff);
            (__destination)[__index++] = (byte)((y >> 8) & 0xff);
            (__destination)[__index++] = (byte)((y >> 0) & 0xff);
            return;
        }

        // IBAJsonClass members
        //
        public JsonNode ToJson()
        {
            return new JsonObject
            {
                { "x", x }
                , { "y", y }
            };
        }

        public void FromJson(JsonNode jvalue)
        {

            // A missing key throws rather than leaving x unchanged.
            x = (UInt32)jvalue["x"];

            y = (UInt32)jvalue["y"];
        }

        // IBAObjectClass members
        //
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) { return false; }

            // Throws InvalidCastException if the other object is a different marshaling class;
            // null is handled just above.
            ActualResolution __other = (ActualResolution)__otherObj;

            if (x != __other.x) { return false; }
            if (y != __other.y) { return false; }

            return true;
        }
    }
}
