/*
 * Stores a port and a channel as 16-bit values together with a 32-bit scale factor. It converts
 * them to and from a fixed 12-byte big-endian wire record and a JSON object. The record is a
 * 4-byte size prefix that counts itself, followed by two 2-byte fields and one 4-byte field in
 * declaration order. Unpacking stops cleanly at the declared size, and any later fields keep their
 * current values.
 */
using System;
using System.Text.Json;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe;
using Welvitec.CmdPipe.BOA2;

namespace Welvitec.CmdPipe.BOA2.AudioExpander
{
    public sealed class ScaleFactorsMapItemType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private ushort port;
        private ushort channel;
        private uint scaleFactor;

        public ScaleFactorsMapItemType()
        {
            port = 0;
            channel = 0;
            scaleFactor = 0;
        }

        public ushort Port
        {
            get { return port; }
            set { port = value; }
        }

        public ushort Channel
        {
            get { return channel; }
            set { channel = value; }
        }

        public uint ScaleFactor
        {
            get { return scaleFactor; }
            set { scaleFactor = value; }
        }

        public int WireByteSize
        {
            // 4 bytes for the prefix, 2 each for port and channel, and 4 for scaleFactor.
            get { return 12; }
        }

        public bool SizeIsConstant
        {
            get { return true; }
        }

        public Type ValueType()
        {
            return this.GetType();
        }

        public Object AsValue()
        {
            return this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes) {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// The prefix must exceed 4 and fit within __indexLimit; __index then moves by the declared
        /// size, so the tail of a longer record is skipped.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
            int __currentIndex = __index;
            int __11offset = 0;
            if (__currentIndex + 4 > __indexLimit) {
                return false;
            } else {
                __11offset = ((__wireBytes[__currentIndex] << 24) |
                    (__wireBytes[__currentIndex+1] << 16) | (__wireBytes[__currentIndex+2] << 8) |
                    __wireBytes[__currentIndex+3]);
                __currentIndex = __currentIndex + 4;
                if (__11offset <= 4) {
                    return false;
                }
                if (__index + __11offset > __indexLimit) {
                    return false;
                }
            }

            __indexLimit = __index + __11offset;
            if (!UnpackMembers(__wireBytes, ref __currentIndex, __indexLimit)) {
                return false;
            }

            __index = __index + __11offset;
            return true;
        }

        /// <summary>
        /// Fields are read in 2, 2 and 4 byte steps, and each check accepts only a record that ends
        /// at a field boundary. Example: a declared size of 8 sets port and channel and keeps
        /// scaleFactor; a size of 7 ends one byte into channel and returns false.
        /// </summary>
        private bool UnpackMembers(byte[] __wireBytes, ref int __currentIndex, int __indexLimit)
        {
            if (__currentIndex + 2 > __indexLimit) {
                return __currentIndex == __indexLimit;
            }
            // The first byte is the high byte, so bytes 0x01 0x02 give 258.
            port = (ushort)((__wireBytes[__currentIndex] << 8) | __wireBytes[__currentIndex+1]);
            __currentIndex = __currentIndex + 2;

            if (__currentIndex + 2 > __indexLimit) {
                return __currentIndex == __indexLimit;
            }
            channel = (ushort)((__wireBytes[__currentIndex] << 8) | __wireBytes[__currentIndex+1]);
            __currentIndex = __currentIndex + 2;

            if (__currentIndex + 4 > __indexLimit) {
                return __currentIndex == __indexLimit;
            }
            scaleFactor =
                ((uint)(__wireBytes[__currentIndex] << 24) | (uint)(__wireBytes[__currentIndex+1] << 16) |
                    (uint)(__wireBytes[__currentIndex+2] << 8) | __wireBytes[__currentIndex+3]);
            __currentIndex = __currentIndex + 4;

            return true;
        }

        public byte[] PackWireBytes()
        {
            int __ans_size = WireByteSize;
            byte[] __ans = new byte[__ans_size];
            int __index = 0;
            PackWireBytes(__ans, ref __index, __ans_size);
            return __ans;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Port and channel take two bytes each, high byte first; the prefix comes from
        /// __structSize, which both callers set to WireByteSize.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;
            __destination[__index++] = (byte)(port >> 8);
            __destination[__index++] = (byte)port;
            __destination[__index++] = (byte)(channel >> 8);
            __destination[__index++] = (byte)channel;
            __destination[__index++] = (byte)(scaleFactor >> 24);
            __destination[__index++] = (byte)(scaleFactor >> 16);
            __destination[__index++] = (byte)(scaleFactor >> 8);
            __destination[__index++] = (byte)scaleFactor;
        }

        public JsonNode ToJson()
        {
            return new JsonObject {
                {
                    "port", port
                },
                {
                    "channel", channel
                },
                {
                    "scaleFactor", scaleFactor
                }
            };
        }

        public void FromJson(JsonNode jvalue)
        {
            port = (ushort)jvalue["port"];
            channel = (ushort)jvalue["channel"];
            scaleFactor = (uint)jvalue["scaleFactor"];
        }

        /// <summary>
        /// Null gives false, while another implementing type throws on the cast.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
            if (__otherObj == null) {
                return false;
            }
            ScaleFactorsMapItemType __other = (ScaleFactorsMapItemType)__otherObj;
            if (this.port != __other.port) {
                return false;
            }
            if (this.channel != __other.channel) {
                return false;
            }
            if (this.scaleFactor != __other.scaleFactor) {
                return false;
            }
            return true;
        }
    }
}
