/*
 * Converts a record pairing a 16-bit handle with a StreamInfoType to and from a length-prefixed,
 * big-endian wire format, and to and from JSON. On the wire, a 4-byte total size comes first, then
 * the 2-byte handle, then the nested info's own bytes. Unpacking reads that size first and
 * confines all later reads to that span. The caller's index moves only when the whole item parses.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.AvbCardInterface
{
    public sealed class StreamInfoMapItemType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private ushort handle;
        private readonly StreamInfoType info;

        public StreamInfoMapItemType()
        {
            handle = default;
            info = new StreamInfoType();
        }

        public ushort Handle
        {
            get { return handle; }
            set { handle = value; }
        }

        public StreamInfoType Info
        {
            get { return info; }
        }
        /// <summary>
        /// Counts the 4-byte size prefix (the UInt32 term), the 2-byte handle and info's bytes, so
        /// an info of 10 bytes gives 16.
        /// </summary>
        public int WireByteSize
        {
            get
            {
                return sizeof(UInt16) +
                       sizeof(UInt32)
                      + info.WireByteSize;
            }
        }
        public bool SizeIsConstant { get { return false; } }

        public System.Type ValueType()
        {
            return typeof(StreamInfoMapItemType);
        }

        public object AsValue()
        {
            return this;
        }


        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int index = 0;
            return this.UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }

        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int index = __index;
            int structSize = 0;
            // Four bytes are needed for the size prefix before anything else is read.
            bool ok = (index + 4 <= __indexLimit);
            if (ok)
            {
                structSize = (__wireBytes[index++] << 24)
                           | (__wireBytes[index++] << 16)
                           | (__wireBytes[index++] << 8)
                           | (__wireBytes[index++]);
                // The size counts its own 4 bytes, so a value of 4 or less is rejected, as is a
                // span running past the limit. Example: __index 0, size 16, limit 20 passes and
                // narrows the limit to 16.
                if ((structSize <= sizeof(UInt32)) || ((__index + structSize) > __indexLimit))
                {
                    ok = false;
                }
            }
            if (ok)
            {
                // Narrowing the limit stops info from reading into whatever follows this item.
                __indexLimit = (__index + structSize);
                ok = (index + sizeof(UInt16) <= __indexLimit);
                if (ok)
                {
                    handle = (ushort)((__wireBytes[index++] << 8)
                               | (__wireBytes[index++]));
                    // A span that ends right after the handle leaves info with its current
                    // contents and still succeeds.
                    if (index != __indexLimit)
                    {
                        ok = info.UnpackWireBytes(__wireBytes, ref index, __indexLimit);
                    }
                }
                else
                {
                    ok = (index == __indexLimit);
                }
            }
            if (ok)
            {
                // Advancing by structSize rather than index skips any bytes in the span that info
                // did not consume.
                __index = (__index + structSize);
            }
            return ok;
        }
        public byte[] PackWireBytes()
        {
            int structSize = WireByteSize;
            byte[] __wireBytes = new byte[structSize];
            int index = 0;
            this.PackWireBytes(__wireBytes, ref index, structSize);
            return __wireBytes;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            this.PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// No bounds are checked, so the destination needs WireByteSize bytes from __index. The
        /// size prefix written is __structSize.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);
            __destination[__index++] = (byte)(handle >> 8);
            __destination[__index++] = (byte)(handle);
            info.PackWireBytes(__destination, ref __index);
        }


        public JsonNode ToJson()
        {
            JsonNode rval = new JsonObject()
            {
                { "handle", (JsonNode)handle },
                { "info", info.ToJson() },
            };
            return rval;
        }
        public void FromJson(JsonNode jvalue)
        {
            handle = (ushort)jvalue["handle"];
            // Info is filled in place because the field is readonly.
            info.FromJson(jvalue["info"]);
        }

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) return false;
            // An argument of another marshaling type throws InvalidCastException instead of
            // returning false.
            StreamInfoMapItemType other = (StreamInfoMapItemType)__otherObj;

            if (handle != other.handle) return false;
            if (!info.ValueEquals(other.info)) return false;
            return true;
        }
    }
}
