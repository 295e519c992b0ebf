/*
 * BlockData holds an IP address string, an alias string and a 32-bit instance id, and converts
 * them to and from a size-prefixed big-endian wire format and a JSON object. Packing writes a
 * 4-byte total size, then each string as a 4-byte length (bytes plus terminator), its UTF-8 bytes
 * and a zero byte, and finally the id. Unpacking reads the same layout back, bounded by the size
 * header. WireByteSize sizes both the buffer in PackWireBytes() and the size header, so it must
 * stay in step with what the private packer writes.
 */
using System;
using System.Text;
using System.Text.Json.Nodes;
using System.Collections.Generic;

namespace Welvitec.CmdPipe.BOA2.Device
{
    /// <summary>
    /// Fields start as empty strings and zero, and unpacking overwrites them in place. Fields
    /// absent from a shorter wire struct therefore keep whatever they held before the call.
    /// </summary>
    public sealed class BlockData : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        public BlockData()
        {
            this.ipAddress = String.Empty;
            this.alias = String.Empty;
            this.instanceId = 0;
        }

        // ipAddress
        private string ipAddress;
        public string IpAddress
        {
            get => ipAddress;
            set => ipAddress = value;
        }

        // alias
        private string alias;
        public string Alias
        {
            get => alias;
            set => alias = value;
        }

        // instanceId
        private uint instanceId;
        public uint InstanceId
        {
            get => instanceId;
            set => instanceId = value;
        }

        public int WireByteSize => 8 + (Encoding.UTF8.GetBytes(ipAddress).Length + 5) + (Encoding.UTF8.GetBytes(alias).Length + 5);

        /// <summary>
        /// False because the two string lengths vary with content.
        /// </summary>
        public bool SizeIsConstant => false;

        public Type ValueType() => typeof(BlockData);

        public Object AsValue() => this;

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __dummyIndex = 0;
            // Treats the whole array as one struct starting at offset 0, and the advanced index is
            // discarded.
            return UnpackWireBytes(__wireBytes, ref __dummyIndex, __wireBytes.Length);
        }

        /// <summary>
        /// Reads one struct starting at __index without reading past __indexLimit. On success
        /// __index moves by the declared struct size rather than by the bytes consumed, so trailing
        /// bytes the reader does not know are skipped. On failure __index is left unchanged, though
        /// fields already decoded stay assigned.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __startIndex = __index;
            int __structSize = 0;
            // Pre-set to true when a header fits; the path that decodes instanceId never reassigns
            // it, so that case ends in success.
            bool __success = __startIndex + 4 <= __indexLimit;

            if (__startIndex + 4 <= __indexLimit)
            {
                __structSize = (int)__wireBytes[__startIndex++] << 24 | (int)__wireBytes[__startIndex++] << 16 | (int)__wireBytes[__startIndex++] << 8 | (int)__wireBytes[__startIndex++];
                // if size == 0, or size == ConstantSize, don't process. If size == 0, nothing more is known about the structure so return it e empty.
                if ((__structSize <= 4) || ((__index + __structSize) > __indexLimit))
                {
                    // A size of 4 or less holds no field, and a size running past the caller's
                    // limit cannot be honoured, so both are rejected here.
                    __success = false;
                }
                else
                {
                    // From here on, every read is bounded by the end of this struct rather than by
                    // the caller's buffer.
                    __indexLimit = __index + __structSize;

                    // ipAddress
                    // if we have reached the indexLimit then we are done.
                    if (__startIndex + 4 <= __indexLimit)
                    {
                        // When fewer than 4 bytes remain before a field, the else branch accepts
                        // the struct only if the cursor sits exactly at its end. So a struct that
                        // stops before a field is valid, while 1 to 3 leftover bytes fail.
                        uint __stringLength = (uint)__wireBytes[__startIndex++] << 24 | (uint)__wireBytes[__startIndex++] << 16 | (uint)__wireBytes[__startIndex++] << 8 | (uint)__wireBytes[__startIndex++];
                        // The long arithmetic keeps a huge uint length from wrapping the sum, and
                        // a length that passes this check also fits the int casts below.
                        if ((long)__startIndex + __stringLength <= __indexLimit)
                        {
                            // Minus 1 to truncate trailing \0
                            if (__stringLength > 1)
                            {
                                ipAddress = Encoding.UTF8.GetString(__wireBytes, __startIndex, (int)(__stringLength - 1));
                            }
                            else
                            {
                                ipAddress = String.Empty;
                            }
                            // The cursor moves by the full wire length, terminator included, and
                            // lengths 0 and 1 both decode to an empty string.
                            __startIndex += (int)__stringLength;

                            // alias
                            // if we have reached the indexLimit then we are done.
                            if (__startIndex + 4 <= __indexLimit)
                            {
                                uint __stringLength1 = (uint)__wireBytes[__startIndex++] << 24 | (uint)__wireBytes[__startIndex++] << 16 | (uint)__wireBytes[__startIndex++] << 8 | (uint)__wireBytes[__startIndex++];
                                if ((long)__startIndex + __stringLength1 <= __indexLimit)
                                {
                                    // Minus 1 to truncate trailing \0
                                    if (__stringLength1 > 1)
                                    {
                                        alias = Encoding.UTF8.GetString(__wireBytes, __startIndex, (int)(__stringLength1 - 1));
                                    }
                                    else
                                    {
                                        alias = String.Empty;
                                    }
                                    __startIndex += (int)__stringLength1;

                                    // instanceId
                                    // if we have reached the indexLimit then we are done.
                                    if (__startIndex + 4 <= __indexLimit)
                                    {
                                        // Reaching this line means all three fields decoded; any
                                        // bytes left before the struct end are skipped by the
                                        // final index advance.
                                        instanceId = (uint)__wireBytes[__startIndex++] << 24 | (uint)__wireBytes[__startIndex++] << 16 | (uint)__wireBytes[__startIndex++] << 8 | (uint)__wireBytes[__startIndex++];
                                    }
                                    else
                                        __success = __startIndex == __indexLimit;
                                }
                                else
                                    __success = false;
                            }
                            else
                                __success = __startIndex == __indexLimit;
                        }
                        else
                            __success = false;
                    }
                    else
                        __success = __startIndex == __indexLimit;
                }
            }

            if (__success)
            {
                // Advancing by the header size lands the caller's cursor on the next struct even
                // if this one carried extra bytes.
                __index += __structSize;
            }
            return __success;
        }

        public byte[] PackWireBytes()
        {
            // The size is computed once and used for both the array and the header, so the header
            // always equals the array length.
            int __size = WireByteSize;
            byte[] __wireBytes = new byte[__size];

            int __index = 0;
            PackWireBytes(__wireBytes, ref __index, __size);
            return __wireBytes;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            // Writes at __index and advances it by WireByteSize; the caller must supply a
            // destination with that much room from __index onward.
            PackWireBytes(__destination, ref __index, this.WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            /* Pack Struct Size */
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;

            // ipAddress
            {
                byte[] valueBytes = Encoding.UTF8.GetBytes(ipAddress);
                // One extra for the zero byte written after the text, which the reader strips
                // again.
                int dstringLen = valueBytes.Length + 1;
                __destination[__index++] = (byte)(dstringLen >> 24);
                __destination[__index++] = (byte)(dstringLen >> 16);
                __destination[__index++] = (byte)(dstringLen >> 8);
                __destination[__index++] = (byte)dstringLen;
                valueBytes.CopyTo(__destination, __index);
                __index += valueBytes.Length;
                __destination[__index++] = 0;
            }

            // alias
            {
                byte[] valueBytes = Encoding.UTF8.GetBytes(alias);
                int dstringLen1 = valueBytes.Length + 1;
                __destination[__index++] = (byte)(dstringLen1 >> 24);
                __destination[__index++] = (byte)(dstringLen1 >> 16);
                __destination[__index++] = (byte)(dstringLen1 >> 8);
                __destination[__index++] = (byte)dstringLen1;
                valueBytes.CopyTo(__destination, __index);
                __index += valueBytes.Length;
                __destination[__index++] = 0;
            }

            // instanceId
            __destination[__index++] = (byte)(instanceId >> 24);
            __destination[__index++] = (byte)(instanceId >> 16);
            __destination[__index++] = (byte)(instanceId >> 8);
            __destination[__index++] = (byte)instanceId;
        }

        public JsonNode ToJson()
        {
            // The keys match the private field names and are the keys FromJson reads back.
            return new JsonObject {
                ["ipAddress"]      = (JsonNode)ipAddress,
                ["alias"]          = (JsonNode)alias,
                ["instanceId"]     = (JsonNode)instanceId,
            };
        }

        public void FromJson(JsonNode jvalue)
        {
            // Each field is replaced straight from its key through JsonNode's explicit
            // conversions, with no default for a missing key.
            ipAddress        = (string)jvalue["ipAddress"];
            alias            = (string)jvalue["alias"];
            instanceId       = (uint)jvalue["instanceId"];
        }

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
                return false;

            // The cast throws InvalidCastException for a different marshaling class instead of
            // returning false.
            BlockData __thisValue = (BlockData)__otherObj;
            // String comparison here is ordinal and case-sensitive.
            if (this.ipAddress != __thisValue.ipAddress)
                return false;
            if (this.alias != __thisValue.alias)
                return false;
            if (this.instanceId != __thisValue.instanceId)
                return false;


            return true;
        }

    }
}
