/*
 * Encodes and decodes a discovery response as a length-prefixed, big-endian struct that wraps two
 * nested structs and a 4-byte flag, and maps it to and from a JSON object. The nested CommonInfo
 * and SpecificInfo objects do their own packing, unpacking, JSON and comparison. This class adds
 * the outer size header, the isMcast flag and the bounds that keep the nested reads inside this
 * struct.
 */
using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.DeviceDiscovery
{
    /// <summary>
    /// The struct that represents the state information of a compute device response to a discovery request
    /// </summary>
    public sealed class RespDataType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {

        private readonly CommonDeviceInfo commonInfo;
        private readonly SpecificERDInfo specificInfo;
        private bool isMcast;

        public RespDataType() {
            commonInfo = new();
            specificInfo = new();
            isMcast = false;
        }

        /// <summary>
        /// Both nested objects are created once and exposed by reference, so callers fill them in
        /// place.
        /// </summary>
        public CommonDeviceInfo CommonInfo => commonInfo;

        public SpecificERDInfo SpecificInfo => specificInfo;

        public bool IsMcast {
            get => isMcast;
            set => isMcast = value;
        }

        /// <summary>
        /// The 8 bytes are the outer size header and the 4-byte isMcast flag; the nested sizes are
        /// added on top.
        /// </summary>
        public int WireByteSize => 8
                                   + commonInfo.WireByteSize
                                   + specificInfo.WireByteSize;

        public bool SizeIsConstant => false;

        public Type ValueType() {
            return typeof(RespDataType);
        }

        public object AsValue() {
            return this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes) {
            var __currentIndex = 0;
            return UnpackWireBytes(__wireBytes, ref __currentIndex, __wireBytes.Length);
        }

        /// <summary>
        /// Uses the same framing as the request type: the limit is narrowed to the declared size,
        /// and an encoding that stops right after the header or right after commonInfo is accepted
        /// with the later parts unchanged. On success __index moves by the declared size, which
        /// skips any bytes after isMcast.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
            var __currentIndex = __index;
            var __structSize = 0;

            var __isValid = __currentIndex + 4 <= __indexLimit;
            if (__isValid) {
                __structSize = (__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex+1] << 16) | (__wireBytes[__currentIndex+2] << 8) | __wireBytes[__currentIndex+3];
                __currentIndex += 4;
                if (__structSize > 4 && (__index + __structSize <= __indexLimit))
                {
                    __indexLimit = __index + __structSize;
                    if (__currentIndex == __indexLimit) {
                        __isValid = true;
                    }
                    else if (!commonInfo.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        __isValid = false;
                    } else if (__currentIndex == __indexLimit) {
                        __isValid = true;
                    }
                    else if (!specificInfo.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        __isValid = false;
                    }
                    else if (__currentIndex + 4 <= __indexLimit)
                    {
                        // Any nonzero byte among the four reads as true.
                        isMcast = (__wireBytes[__currentIndex] != 0) || (__wireBytes[__currentIndex+1] != 0) || (__wireBytes[__currentIndex+2] != 0) || (__wireBytes[__currentIndex+3] != 0);
                        __currentIndex += 4;
                    }
                    else
                    {
                        // With fewer than four bytes left, the result is valid only if the struct
                        // ends exactly after specificInfo.
                        __isValid = (__currentIndex == __indexLimit);
                    }
                }
                else
                {
                    __isValid = false;
                }
            }

            if (__isValid)
            {
                __index += __structSize;
            }
            return __isValid;
        }

        public byte[] PackWireBytes() {
            var __wireByteStructSize = WireByteSize;
            byte[] __destination = new byte[__wireByteStructSize];
            var __packIndex = 0;
            PackWireBytes(__destination, ref __packIndex, __wireByteStructSize);
            return __destination;
        }

        public void PackWireBytes(byte[] __destination, ref int __index) {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// The order must match UnpackWireBytes. The nested PackWireBytes calls advance __index
        /// themselves, so the flag is written after them. The destination needs WireByteSize bytes
        /// free from __index.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
            __destination[__index++] = (byte) (__structSize >> 24);
            __destination[__index++] = (byte) (__structSize >> 16);
            __destination[__index++] = (byte) (__structSize >> 8);
            __destination[__index++] = (byte) (__structSize);
            commonInfo.PackWireBytes(__destination, ref __index);
            specificInfo.PackWireBytes(__destination, ref __index);
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte) (isMcast?1:0);         }
        
        public JsonNode ToJson()  {
            return new JsonObject {
                { "commonInfo", commonInfo.ToJson()},
                { "specificInfo", specificInfo.ToJson()},
                { "isMcast", isMcast }
            };
        }
        
        /// <summary>
        /// Reads the keys that ToJson writes and hands each nested node to the matching object's
        /// FromJson.
        /// </summary>
        public void FromJson(JsonNode jvalue) {
            commonInfo.FromJson(jvalue["commonInfo"]);
            specificInfo.FromJson(jvalue["specificInfo"]);
            isMcast = (bool) jvalue["isMcast"];
        }

        /// <summary>
        /// A null argument gives false, and a non-null argument of another type makes the cast
        /// throw. The nested parts are compared by their own ValueEquals.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
            if (__otherObj == null) {
                return false;
            }
            var __other = (RespDataType) __otherObj;
            if (!this.commonInfo.ValueEquals(__other.commonInfo)) {
                return false;
            }
            if (!this.specificInfo.ValueEquals(__other.specificInfo)) {
                return false;
            }
            if (isMcast != __other.isMcast) {
                return false;
            }
            return true;
        }
	}
}
