/*
 * Stores one routing entry as four unsigned 32-bit numbers: source port and channel, destination
 * port and channel. It converts them to and from a fixed 20-byte big-endian wire record and a JSON
 * object. The record starts with a 4-byte size that counts itself, followed by the four fields in
 * declaration order. Unpacking reads fields only while they fit inside that declared size, so a
 * shorter record fills the leading fields and leaves the rest unchanged. ValueEquals compares all
 * four fields.
 */
using System;
using System.Text.Json;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe;
using Welvitec.CmdPipe.BOA2;

namespace Welvitec.CmdPipe.BOA2.AudioExpander
{
    public sealed class RoutesMapItemType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private uint srcPort;
        private uint srcChannel;
        private uint dstPort;
        private uint dstChannel;

        public RoutesMapItemType()
        {
            srcPort = 0;
            srcChannel = 0;
            dstPort = 0;
            dstChannel = 0;
        }

        public uint SrcPort
        {
            get { return srcPort; }
            set { srcPort = value; }
        }

        public uint SrcChannel
        {
            get { return srcChannel; }
            set { srcChannel = value; }
        }

        public uint DstPort
        {
            get { return dstPort; }
            set { dstPort = value; }
        }

        public uint DstChannel
        {
            get { return dstChannel; }
            set { dstChannel = value; }
        }

        public int WireByteSize
        {
            // A 4-byte size prefix plus four 4-byte fields.
            get { return 20; }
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

        /// <summary>
        /// Reads one record from the start of the array; bytes past its declared size are ignored.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes) {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// The prefix must be greater than 4, which also rejects values with the top bit set
        /// because they read as negative, and must not run past __indexLimit. A record declaring
        /// more than 20 bytes is accepted, and the extra bytes are skipped when __index advances by
        /// the declared size. On failure __index stays where it was.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
            int __currentIndex = __index;
            int __19offset = 0;
            if (__currentIndex + 4 > __indexLimit) {
                return false;
            } else {
                __19offset = ((__wireBytes[__currentIndex] << 24) |
                    (__wireBytes[__currentIndex+1] << 16) | (__wireBytes[__currentIndex+2] << 8) |
                    __wireBytes[__currentIndex+3]);
                __currentIndex = __currentIndex + 4;
                if (__19offset <= 4) {
                    return false;
                }
                if (__index + __19offset > __indexLimit) {
                    return false;
                }
            }

            __indexLimit = __index + __19offset;
            if (!UnpackMembers(__wireBytes, ref __currentIndex, __indexLimit)) {
                return false;
            }

            __index = __index + __19offset;
            return true;
        }

        /// <summary>
        /// Each check returns true only when the record ends exactly before the field. Example: a
        /// declared size of 12 sets srcPort and srcChannel and keeps dstPort and dstChannel; a size
        /// of 10 stops two bytes into srcChannel and returns false.
        /// </summary>
        private bool UnpackMembers(byte[] __wireBytes, ref int __currentIndex, int __indexLimit)
        {
            if (__currentIndex + 4 > __indexLimit) {
                return __currentIndex == __indexLimit;
            }
            // The uint casts keep a top bit of 1 as a large positive value rather than a negative
            // int.
            srcPort =
                ((uint)(__wireBytes[__currentIndex] << 24) | (uint)(__wireBytes[__currentIndex+1] << 16) |
                    (uint)(__wireBytes[__currentIndex+2] << 8) | __wireBytes[__currentIndex+3]);
            __currentIndex = __currentIndex + 4;

            if (__currentIndex + 4 > __indexLimit) {
                return __currentIndex == __indexLimit;
            }
            srcChannel =
                ((uint)(__wireBytes[__currentIndex] << 24) | (uint)(__wireBytes[__currentIndex+1] << 16) |
                    (uint)(__wireBytes[__currentIndex+2] << 8) | __wireBytes[__currentIndex+3]);
            __currentIndex = __currentIndex + 4;

            if (__currentIndex + 4 > __indexLimit) {
                return __currentIndex == __indexLimit;
            }
            dstPort =
                ((uint)(__wireBytes[__currentIndex] << 24) | (uint)(__wireBytes[__currentIndex+1] << 16) |
                    (uint)(__wireBytes[__currentIndex+2] << 8) | __wireBytes[__currentIndex+3]);
            __currentIndex = __currentIndex + 4;

            if (__currentIndex + 4 > __indexLimit) {
                return __currentIndex == __indexLimit;
            }
            dstChannel =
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
        /// __structSize only fills the prefix, and the body is always 16 bytes, so the destination
        /// needs 20 bytes free from __index.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;
            __destination[__index++] = (byte)(srcPort >> 24);
            __destination[__index++] = (byte)(srcPort >> 16);
            __destination[__index++] = (byte)(srcPort >> 8);
            __destination[__index++] = (byte)srcPort;
            __destination[__index++] = (byte)(srcChannel >> 24);
            __destination[__index++] = (byte)(srcChannel >> 16);
            __destination[__index++] = (byte)(srcChannel >> 8);
            __destination[__index++] = (byte)srcChannel;
            __destination[__index++] = (byte)(dstPort >> 24);
            __destination[__index++] = (byte)(dstPort >> 16);
            __destination[__index++] = (byte)(dstPort >> 8);
            __destination[__index++] = (byte)dstPort;
            __destination[__index++] = (byte)(dstChannel >> 24);
            __destination[__index++] = (byte)(dstChannel >> 16);
            __destination[__index++] = (byte)(dstChannel >> 8);
            __destination[__index++] = (byte)dstChannel;
        }

        public JsonNode ToJson()
        {
            return new JsonObject {
                {
                    "srcPort", srcPort
                },
                {
                    "srcChannel", srcChannel
                },
                {
                    "dstPort", dstPort
                },
                {
                    "dstChannel", dstChannel
                }
            };
        }

        public void FromJson(JsonNode jvalue)
        {
            srcPort = (uint)jvalue["srcPort"];
            srcChannel = (uint)jvalue["srcChannel"];
            dstPort = (uint)jvalue["dstPort"];
            dstChannel = (uint)jvalue["dstChannel"];
        }

        /// <summary>
        /// Null gives false, while any other implementing type throws on the cast.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
            if (__otherObj == null) {
                return false;
            }
            RoutesMapItemType __other = (RoutesMapItemType)__otherObj;
            if (this.srcPort != __other.srcPort) {
                return false;
            }
            if (this.srcChannel != __other.srcChannel) {
                return false;
            }
            if (this.dstPort != __other.dstPort) {
                return false;
            }
            if (this.dstChannel != __other.dstChannel) {
                return false;
            }
            return true;
        }
    }
}
