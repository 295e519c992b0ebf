/*
 * Holds a source port id, a destination port id and a latency in microseconds, and converts them
 * to and from a big-endian wire record and a JSON object. Each wire record starts with a 4-byte
 * size that counts itself. Src and Dest follow, each packed and unpacked by UniqueAVPortId's own
 * methods, and then the 4-byte latency. Unpacking accepts a record that stops after any whole
 * member and keeps the earlier values of the members it didn't reach. It then moves the caller's
 * index by the declared size, so any bytes after the known members inside the record are skipped.
 */
using System;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.AVBlock;
using Welvitec.CmdPipe.BOA2.AVDevice;
using Welvitec.CmdPipe.BOA2.BOA;
using Welvitec.CmdPipe.BOA2.Common;

namespace Welvitec.CmdPipe.BOA2.AVBlockCommon
{
    public sealed class AVDynamicDelayStreamInfo : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        // Private class members
        readonly UniqueAVPortId src;
        /// <summary>
        /// Src and Dest are created once and never replaced. Unpacking and FromJson fill them in
        /// place, so references handed out by the getters stay current.
        /// </summary>
        readonly UniqueAVPortId dest;
        uint latencyUs;

        // Constructor
        public AVDynamicDelayStreamInfo()
        {
            src = new UniqueAVPortId();
            dest = new UniqueAVPortId();
            latencyUs = 0;
        }

        // Public members
        public UniqueAVPortId Src { get { return src; } }
        public UniqueAVPortId Dest { get { return dest; } }
        public uint LatencyUs { get { return latencyUs; } set { latencyUs = value; } }

        public int WireByteSize
        {
            get
            {
                // This is a fixed value, not derived from the members here. PackWireBytes writes
                // it into the size prefix and uses it to size the array it allocates.
                return 80;
            }
        }

        public bool SizeIsConstant { get { return true; } }
        public Type ValueType()
        {
            return typeof(AVDynamicDelayStreamInfo);
        }

        public object AsValue()
        {
            return (object)this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int index = 0;
            // Reads from offset 0 with the whole array as the limit. Any bytes after the declared
            // size are left unread.
            return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }

        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int currentIndex = __index;
            var structSize = 0;
            bool status = true;

            // First portion is struct size
            if (currentIndex + 4 <= __indexLimit)
            {
                // The prefix is big-endian, so bytes 00 00 00 50 give 80. A first byte of 0x80 or
                // more makes structSize negative, which the check below rejects.
                structSize = __wireBytes[currentIndex++] << 24;
                structSize |= __wireBytes[currentIndex++] << 16;
                structSize |= __wireBytes[currentIndex++] << 8;
                structSize |= __wireBytes[currentIndex++];
                // Overflow check - Struct can't fit in bytes left in this buffer
                if (structSize <= 4 || __index + structSize > __indexLimit)
                {
                    // A size of 4 or less can hold no member, and a size that runs past
                    // __indexLimit would read beyond the caller's region. On this path __index is
                    // not moved.
                    status = false;
                }
                else
                {
                    // Adjust index limit to account for new struct size, this way any was available for 
                    // extending the struct is ignored by this unpack, but accommodated by the surrounding 
                    // protocol.
                    __indexLimit = __index + structSize;

                    // Bounds check
                    if (currentIndex == __indexLimit)
                    { status = true; goto L_Status; }

                    // Unpack complex member
                    if (!Src.UnpackWireBytes(__wireBytes, ref currentIndex, __indexLimit))
                    {
                        // A failing nested id fails the whole record, and __index is left where it
                        // was so the caller sees no progress.
                        status = false;
                        goto L_Status;
                    }

                    // Bounds check
                    if (currentIndex == __indexLimit)
                    { status = true; goto L_Status; }

                    // Unpack complex member
                    if (!Dest.UnpackWireBytes(__wireBytes, ref currentIndex, __indexLimit))
                    {
                        status = false;
                        goto L_Status;
                    }

                    // Bounds check
                    if (currentIndex + 4 > __indexLimit)
                    {
                        // A latency cut short inside the record fails. A record ending exactly
                        // after Dest succeeds and keeps the current latencyUs.
                        status = currentIndex == __indexLimit;
                        goto L_Status;
                    }

                    // Big-endian: bytes 00 00 03 E8 give 1000 microseconds.
                    latencyUs = (uint)__wireBytes[currentIndex++] << 24;
                    latencyUs |= (uint)__wireBytes[currentIndex++] << 16;
                    latencyUs |= (uint)__wireBytes[currentIndex++] << 8;
                    latencyUs |= __wireBytes[currentIndex++];
                }
            }
            else
            {
                status = false;
            }
        L_Status:
            if (status)
            {
                // Advances by the declared size rather than by the bytes consumed, so extra bytes
                // inside a larger record are skipped and the caller lands on whatever follows the
                // record.
                __index = __index + structSize;
            }
            return status;
        }

        public byte[] PackWireBytes()
        {
            // The returned array is exactly WireByteSize long, with the size prefix at offset 0.
            var size = (int)WireByteSize;
            byte[] __wireBytes = new byte[size];
            var __index = 0;
            PackWireBytes(__wireBytes, ref __index, size);
            return __wireBytes;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            // The destination needs WireByteSize free bytes from __index, and __index ends just
            // past the record.
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // Members are written in the order UnpackWireBytes reads them: size, Src, Dest,
            // latency.
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);
            Src.PackWireBytes(__destination, ref __index);
            Dest.PackWireBytes(__destination, ref __index);
            __destination[__index++] = (byte)(latencyUs >> 24);
            __destination[__index++] = (byte)(latencyUs >> 16);
            __destination[__index++] = (byte)(latencyUs >> 8);
            __destination[__index++] = (byte)(latencyUs);
        }

        public JsonNode ToJson()
        {
            var jvalue = new JsonObject();
            jvalue.Add("src", src.ToJson());
            jvalue.Add("dest", dest.ToJson());
            // The latency is written as a JSON number, and FromJson reads the same three keys
            // back.
            jvalue.Add("latencyUs", latencyUs);
            return jvalue;
        }

        public void FromJson(JsonNode jvalue)
        {
            src.FromJson(jvalue["src"]);
            dest.FromJson(jvalue["dest"]);
            // The explicit cast reads the node as an unsigned 32-bit number.
            latencyUs = (uint)jvalue["latencyUs"];
        }

        /// Perform a deep comparison of every field contained within __otherObj.
        /// Return whether they were equal.
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }

            // The cast throws for any other marshaling type. The nested ids compare through their
            // own ValueEquals, and the first difference returns false.
            var other = (AVDynamicDelayStreamInfo)__otherObj;
            if (!src.ValueEquals(other.src))
            {
                return false;
            }
            if (!dest.ValueEquals(other.dest))
            {
                return false;
            }
            if (latencyUs != other.latencyUs)
            {
                return false;
            }
            return true;
        }
    }
}
