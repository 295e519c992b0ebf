/*
 * Carries a single unsigned host identifier and converts it to and from a fixed 8-byte big-endian
 * record and a JSON object. The record is a 4-byte total length followed by the 4-byte identifier,
 * with the same header and bounds checks as the other wire structs. Unpacking overwrites hostId in
 * place and advances the caller's index by the declared length.
 */
using System;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.BlockInterface
{
    public sealed class ConfigHeader : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        public ConfigHeader()
        {
            hostId = 0;
        }

        private uint hostId;

        public uint HostId
        {
            get { return hostId; }
            set { hostId = value; }
        }

        public int WireByteSize
        {
            // The size is the 4-byte length header plus the 4-byte hostId.
            get { return 8; }
        }

        public bool SizeIsConstant
        {
            get { return true; }
        }

        public Type ValueType()
        {
            return typeof(ConfigHeader);
        }

        public object AsValue()
        {
            return this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __getLength = 0;
            // The declared length must exceed 4 and fit within the limit. A declared length above
            // 8 is still accepted, and the extra bytes are skipped when the index advances.
            bool __result = __currentIndex + 4 <= __indexLimit
                           && (__getLength = (__wireBytes[__currentIndex++] << 24) | (__wireBytes[__currentIndex++] << 16) | (__wireBytes[__currentIndex++] << 8) | __wireBytes[__currentIndex++]) >  4
                           &&  __index + __getLength <= __indexLimit;
            if (__result)
            {
                __indexLimit = __index + __getLength;
                if (__currentIndex + 4 <= __indexLimit)
                {hostId = (uint)(__wireBytes[__currentIndex++] << 24) |
                                          (uint)(__wireBytes[__currentIndex++] << 16) |
                                          (uint)(__wireBytes[__currentIndex++] << 8) |
                                          __wireBytes[__currentIndex++];
                }
                else
                {
                    // A record declaring 5 to 7 bytes leaves no room for hostId. The position is
                    // then before the limit, so the result is false.
                    __result = __currentIndex == __indexLimit;
                }
            }
            if (__result)
                __index = __index + __getLength;
            return __result;
        }

        public byte[] PackWireBytes()
        {
            int __wireByteSize = WireByteSize;
            byte[] __dest = new byte[__wireByteSize];
            int __currentIndex = 0;
            PackWireBytes(__dest, ref __currentIndex, __wireByteSize);
            return __dest;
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
            __destination[__index++] = (byte)__structSize;
            
            // The identifier is written most significant byte first. Example: hostId 0x01020304
            // packs as 00 00 00 08 01 02 03 04.
            __destination[__index++] = (byte)(hostId >> 24);
            __destination[__index++] = (byte)(hostId >> 16);
            __destination[__index++] = (byte)(hostId >> 8);
            __destination[__index++] = (byte)hostId;
        }

        public JsonNode ToJson()
        {
            return new JsonObject
            {
                {"hostId", hostId}
            };
        }

        public void FromJson(JsonNode jvalue)
        {
            // The key must hold a value that the explicit conversion can read as uint.
            hostId = (uint)(jvalue["hostId"]);
        }

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
                return false;
            // Any argument that is not a ConfigHeader throws InvalidCastException from the cast.
            ConfigHeader other = (ConfigHeader)__otherObj;
            if (this.hostId != other.hostId)
                return false;
            return true;
        }
    
    }
}
