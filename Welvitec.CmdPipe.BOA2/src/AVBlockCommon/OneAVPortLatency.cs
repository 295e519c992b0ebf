/*
 * Pairs a OneAVPortId with a latency in microseconds and converts the pair to and from a
 * big-endian wire record and a JSON object. The record is a 4-byte size counting itself, then the
 * nested port id packed and unpacked by OneAVPortId, then the 4-byte latency. Unpacking accepts a
 * record that stops after a whole member and advances the caller's index by the declared size.
 */
using System;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.AVBlock;
using Welvitec.CmdPipe.BOA2.AVDevice;
using Welvitec.CmdPipe.BOA2.BOA;
using Welvitec.CmdPipe.BOA2.Common;

namespace Welvitec.CmdPipe.BOA2.AVBlockCommon
{
    public sealed class OneAVPortLatency : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        // Private class members
        readonly OneAVPortId portId;
        uint latencyUs;

        // Constructor
        public OneAVPortLatency()
        {
            // portId is created once and refilled in place by unpacking and FromJson, so a
            // reference taken from PortId stays valid.
            portId = new OneAVPortId();
            latencyUs = 0;
        }

        // Public members
        public OneAVPortId PortId { get { return portId; } }
        public uint LatencyUs { get { return latencyUs; } set { latencyUs = value; } }

        public int WireByteSize
        {
            get
            {
                // 24 = the 4-byte prefix, plus 16 for the nested OneAVPortId record, plus 4 for
                // latencyUs.
                return 24;
            }
        }

        public bool SizeIsConstant { get { return true; } }
        public Type ValueType()
        {
            return typeof(OneAVPortLatency);
        }

        public object AsValue()
        {
            return (object)this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int index = 0;
            return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }

        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int currentIndex = __index;
            var structSize = 0;
            // Is false up front when the prefix itself can't fit, which leads straight to
            // returning false.
            bool status = currentIndex + 4 <= __indexLimit;

            // First portion is struct size
            if (currentIndex + 4 <= __indexLimit)
            {
                // Example: the prefix 00 00 00 18 gives 24, so the record spans __index to __index
                // + 24.
                structSize = __wireBytes[currentIndex++] << 24;
                structSize |= __wireBytes[currentIndex++] << 16;
                structSize |= __wireBytes[currentIndex++] << 8;
                structSize |= __wireBytes[currentIndex++];
                // Overflow check - Struct can't fit in bytes left in this buffer
                if (structSize <= 4 || __index + structSize > __indexLimit)
                {
                    // Rejects sizes that hold no member or that run past the caller's limit.
                    // __index is not moved.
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
                    if (!PortId.UnpackWireBytes(__wireBytes, ref currentIndex, __indexLimit))
                    {
                        // OneAVPortId rejects its own malformed or truncated record, and that
                        // fails this record as well.
                        status = false;
                        goto L_Status;
                    }

                    // Bounds check
                    if (currentIndex + 4 > __indexLimit)
                    {
                        // A record ending right after the port id succeeds and keeps the current
                        // latencyUs. A partial latency fails.
                        status = currentIndex == __indexLimit;
                        goto L_Status;
                    }

                    // Big-endian: bytes 00 00 01 F4 give 500 microseconds.
                    latencyUs = (uint)__wireBytes[currentIndex++] << 24;
                    latencyUs |= (uint)__wireBytes[currentIndex++] << 16;
                    latencyUs |= (uint)__wireBytes[currentIndex++] << 8;
                    latencyUs |= __wireBytes[currentIndex++];
                }
            }
        L_Status:
            if (status)
            {
                // Advances by the declared size, skipping any bytes after latencyUs inside the
                // record.
                __index = __index + structSize;
            }
            return status;
        }

        public byte[] PackWireBytes()
        {
            var size = (int)WireByteSize;
            byte[] __wireBytes = new byte[size];
            var __index = 0;
            // The array is exactly 24 bytes, the same value that is written into the prefix.
            PackWireBytes(__wireBytes, ref __index, size);
            return __wireBytes;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);
            // Writes the nested 16-byte record with its own size prefix and advances __index past
            // it.
            PortId.PackWireBytes(__destination, ref __index);
            __destination[__index++] = (byte)(latencyUs >> 24);
            __destination[__index++] = (byte)(latencyUs >> 16);
            __destination[__index++] = (byte)(latencyUs >> 8);
            __destination[__index++] = (byte)(latencyUs);
        }

        public JsonNode ToJson()
        {
            var jvalue = new JsonObject();
            jvalue.Add("portId", portId.ToJson());
            // The latency is written as a JSON number next to the nested portId object.
            jvalue.Add("latencyUs", latencyUs);
            return jvalue;
        }

        public void FromJson(JsonNode jvalue)
        {
            portId.FromJson(jvalue["portId"]);
            // portId is refilled in place from its nested object before the latency is read.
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

            // The cast throws for any other marshaling type. The port id is compared field by
            // field through its own ValueEquals.
            var other = (OneAVPortLatency)__otherObj;
            if (!portId.ValueEquals(other.portId))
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
