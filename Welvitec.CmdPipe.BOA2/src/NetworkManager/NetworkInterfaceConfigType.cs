/*
 * Holds a boolean flag and three strings (ip, netmask, gateway), and converts them to and from a
 * length-prefixed, big-endian wire format and to and from a JSON object. WireByteSize computes the
 * exact encoded length. PackWireBytes walks the fields in the fixed order flag, ip, netmask,
 * gateway, and UnpackWireBytes reads them back in that same order, so these three must change
 * together. ToJson and FromJson map the same four fields to named JSON properties, and ValueEquals
 * compares them field by field.
 */
using System;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

using Welvitec.CmdPipe;

namespace Welvitec.CmdPipe.BOA2.NetworkManager
{
    public sealed class NetworkInterfaceConfigType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private bool autoIPEnabled;
        private string ip;
        private string netmask;
        private string gateway;

        /// <summary>
        /// Strings start empty rather than null because WireByteSize and PackWireBytes call UTF-8
        /// GetBytes on each of them, and that call throws on null.
        /// </summary>
        public NetworkInterfaceConfigType()
        {
            autoIPEnabled = false;
            ip = string.Empty;
            netmask = string.Empty;
            gateway = string.Empty;
        }

        public bool AutoIPEnabled
        {
            get { return this.autoIPEnabled; }
            set
            {
                this.autoIPEnabled = value;
            }
        }

        public string Ip
        {
            get { return this.ip; }
            set
            {
                this.ip = value;
            }
        }

        public string Netmask
        {
            get { return this.netmask; }
            set
            {
                this.netmask = value;
            }
        }

        public string Gateway
        {
            get { return this.gateway; }
            set
            {
                this.gateway = value;
            }
        }

        public int WireByteSize
        {
            get
            {
                int size = 4;
                size = size + UTF8Encoding.UTF8.GetBytes(this.ip).Length + 5;
                size = size + UTF8Encoding.UTF8.GetBytes(this.netmask).Length + 5;
                size = size + UTF8Encoding.UTF8.GetBytes(this.gateway).Length + 5;
                return size + 4;
            }
        }

        /// <summary>
        /// False because the encoded length depends on the string contents.
        /// </summary>
        public bool SizeIsConstant
        {
            get { return false; }
        }

        public Type ValueType()
        {
            return typeof(NetworkInterfaceConfigType);
        }

        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Decodes from offset 0 with the whole array as the limit; a declared struct size smaller
        /// than the array still succeeds and ignores the remaining bytes.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Reads the header and members starting at __index and never past __indexLimit. Returns
        /// false on a bad header or on a string that overruns. On success __index moves forward by
        /// the declared struct size. On failure __index is unchanged, but any fields decoded before
        /// the failure keep their new values.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __unpackIndex = __index;
            int __structSize = 0;

            // The header must fit. The int shifts make a first byte of 0x80 or more produce a
            // negative size, which the size check below then rejects.
            bool __result = (__unpackIndex + 4) <= __indexLimit;
            if (__result)
            {
                // size is in big endian order
                __structSize = (__wireBytes[__unpackIndex + 0] << (8 * 3)) |
                    (__wireBytes[__unpackIndex + 1] << (8 * 2)) |
                    (__wireBytes[__unpackIndex + 2] << (8 * 1)) |
                    (__wireBytes[__unpackIndex + 3]);
                __unpackIndex += 4;

                // there has to be at least 1 member
                if (__structSize <= 4 || __structSize > (__indexLimit - __index))
                {
                    // Reached when the declared size covers no more than the header itself, is
                    // negative, or claims more bytes than remain before the caller's limit.
                    __result = false;
                }
                else
                {
                    // set the new indexLimit to this instances size
                    __indexLimit = __index + __structSize;
                    // A member is read only if its 4-byte prefix fits. When it does not, the
                    // struct is accepted only if decoding stopped exactly at the declared end. A
                    // shorter struct with fewer trailing members therefore decodes, and the
                    // missing fields keep their previous values.
                    if ((__unpackIndex + 4) > __indexLimit)
                    {
                        __result = (__unpackIndex == __indexLimit);
                    }
                    else
                    {
                        // The flag takes 4 bytes and is true when any of them is non-zero;
                        // PackWireBytes writes 0 or 1 in the last byte.
                        autoIPEnabled = ((__wireBytes[__unpackIndex + 0] != 0) || (__wireBytes[__unpackIndex + 1] != 0) || (__wireBytes[__unpackIndex + 2] != 0) || (__wireBytes[__unpackIndex + 3] != 0));
                        __unpackIndex += 4;

                        if ((__unpackIndex + 4) > __indexLimit)
                        {
                            __result = (__unpackIndex == __indexLimit);
                        }
                        else
                        {
                            // The string prefix is a big-endian unsigned length that counts the
                            // trailing zero byte.
                            uint __unpackStringSize = (((uint)(__wireBytes[__unpackIndex + 0] << (8 * 3)) |
                                            ((uint)__wireBytes[__unpackIndex + 1] << (8 * 2)) |
                                            ((uint)__wireBytes[__unpackIndex + 2] << (8 * 1)) |
                                            ((uint)__wireBytes[__unpackIndex + 3])));
                            __unpackIndex += 4;

                            // The remaining space is non-negative here because the prefix fitted,
                            // so comparing as uint rejects any length above 2^31 instead of
                            // letting it wrap into a negative int.
                            if (__unpackStringSize > (uint)(__indexLimit - __unpackIndex))
                            {
                                __result = false;
                            }
                            else
                            {
                                // A length of 0 or 1 decodes as an empty string; otherwise the
                                // last counted byte is treated as the terminator and dropped.
                                if (__unpackStringSize > 1)
                                {
                                    ip = Encoding.UTF8.GetString(__wireBytes, __unpackIndex, (int)__unpackStringSize - 1); // -1 due to null character
                                }
                                else
                                {
                                    ip = string.Empty;
                                }

                                // Skips the whole counted length, including the terminator; a
                                // length of 0 advances by nothing.
                                __unpackIndex += (int)__unpackStringSize;
                                if ((__unpackIndex + 4) > __indexLimit)
                                {
                                    __result = (__unpackIndex == __indexLimit);
                                }
                                else
                                {
                                    // Netmask, and then gateway, repeat the ip layout and checks:
                                    // prefix fits, length within the limit, terminator dropped.
                                    uint __unpackStringSize1 = (((uint)(__wireBytes[__unpackIndex + 0] << (8 * 3)) |
                                                    ((uint)__wireBytes[__unpackIndex + 1] << (8 * 2)) |
                                                    ((uint)__wireBytes[__unpackIndex + 2] << (8 * 1)) |
                                                    ((uint)__wireBytes[__unpackIndex + 3])));
                                    __unpackIndex += 4;

                                    if (__unpackStringSize1 > (uint)(__indexLimit - __unpackIndex))
                                    {
                                        __result = false;
                                    }
                                    else
                                    {
                                        if (__unpackStringSize1 > 1)
                                        {
                                            netmask = Encoding.UTF8.GetString(__wireBytes, __unpackIndex, (int)__unpackStringSize1 - 1); // -1 due to null character
                                        }
                                        else
                                        {
                                            netmask = string.Empty;
                                        }

                                        __unpackIndex += (int)__unpackStringSize1;
                                        if ((__unpackIndex + 4) > __indexLimit)
                                        {
                                            __result = (__unpackIndex == __indexLimit);
                                        }
                                        else
                                        {
                                            uint __unpackStringSize2 = (((uint)(__wireBytes[__unpackIndex + 0] << (8 * 3)) |
                                                            ((uint)__wireBytes[__unpackIndex + 1] << (8 * 2)) |
                                                            ((uint)__wireBytes[__unpackIndex + 2] << (8 * 1)) |
                                                            ((uint)__wireBytes[__unpackIndex + 3])));
                                            __unpackIndex += 4;

                                            if (__unpackStringSize2 > (uint)(__indexLimit - __unpackIndex))
                                            {
                                                __result = false;
                                            }
                                            else
                                            {
                                                if (__unpackStringSize2 > 1)
                                                {
                                                    gateway = Encoding.UTF8.GetString(__wireBytes, __unpackIndex, (int)__unpackStringSize2 - 1); // -1 due to null character
                                                }
                                                else
                                                {
                                                    gateway = string.Empty;
                                                }

                                                // Any bytes between the end of the gateway string
                                                // and the declared struct end are not read; the
                                                // index jump below skips over them.
                                                __unpackIndex += (int)__unpackStringSize2;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (__result)
            {
                // Advancing by the declared size instead of by __unpackIndex puts the next reader
                // right after this struct, whether the struct carried extra trailing bytes or
                // fewer members.
                __index = (__index + __structSize);
            }

            return __result;
        }

        /// <summary>
        /// Allocates exactly WireByteSize bytes, so the size header and the array length agree.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int allocSize = WireByteSize;
            byte[] rv = new byte[allocSize];

            int __index = 0;
            PackWireBytes(rv, ref __index, allocSize);
            return rv;
        }

        /// <summary>
        /// Writes starting at __index and advances it by WireByteSize. The caller must leave that
        /// much room from __index; otherwise an IndexOutOfRangeException occurs partway through,
        /// with some bytes already written.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Writes in the order UnpackWireBytes reads. __structSize goes into the header as given
        /// and must equal the number of bytes written here for the output to decode.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // Size is in big endian order.
            __destination[__index++] = (byte)(__structSize >> (8 * 3));
            __destination[__index++] = (byte)(__structSize >> (8 * 2));
            __destination[__index++] = (byte)(__structSize >> (8 * 1));
            __destination[__index++] = (byte)(__structSize >> (8 * 0));

            // The flag is packed as a big-endian 32-bit 0 or 1.
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(autoIPEnabled == false ? 0 : 1);
            byte[] __ipBytes = UTF8Encoding.UTF8.GetBytes(this.ip);
            int __stringSize = __ipBytes.Length + 1; // +1 due to null character
            __destination[__index++] = (byte)(__stringSize >> (8 * 3));
            __destination[__index++] = (byte)(__stringSize >> (8 * 2));
            __destination[__index++] = (byte)(__stringSize >> (8 * 1));
            __destination[__index++] = (byte)(__stringSize >> (8 * 0));
            __ipBytes.CopyTo(__destination, __index);
            __index += __ipBytes.Length;
            __destination[__index++] = 0; // Null character
            byte[] __netmaskBytes = UTF8Encoding.UTF8.GetBytes(this.netmask);
            int __stringSize1 = __netmaskBytes.Length + 1; // +1 due to null character
            __destination[__index++] = (byte)(__stringSize1 >> (8 * 3));
            __destination[__index++] = (byte)(__stringSize1 >> (8 * 2));
            __destination[__index++] = (byte)(__stringSize1 >> (8 * 1));
            __destination[__index++] = (byte)(__stringSize1 >> (8 * 0));
            __netmaskBytes.CopyTo(__destination, __index);
            __index += __netmaskBytes.Length;
            __destination[__index++] = 0; // Null character
            byte[] __gatewayBytes = UTF8Encoding.UTF8.GetBytes(this.gateway);
            int __stringSize2 = __gatewayBytes.Length + 1; // +1 due to null character
            __destination[__index++] = (byte)(__stringSize2 >> (8 * 3));
            __destination[__index++] = (byte)(__stringSize2 >> (8 * 2));
            __destination[__index++] = (byte)(__stringSize2 >> (8 * 1));
            __destination[__index++] = (byte)(__stringSize2 >> (8 * 0));
            __gatewayBytes.CopyTo(__destination, __index);
            __index += __gatewayBytes.Length;
            __destination[__index++] = 0; // Null character
        }

        /// <summary>
        /// The property names match the keys FromJson reads, so the output can be fed back into
        /// FromJson.
        /// </summary>
        public JsonNode ToJson()
        {
            var jsonObj = new JsonObject() {
                { "autoIPEnabled", (JsonNode)autoIPEnabled },
                { "ip", (JsonNode)ip },
                { "netmask", (JsonNode)netmask },
                { "gateway", (JsonNode)gateway }
            };
            return jsonObj;
        }

        /// <summary>
        /// Each cast needs its property present with a matching JSON type; a non-boolean or
        /// non-string value throws during the cast. Fields assigned earlier in this method keep
        /// their new values when a later cast throws.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            autoIPEnabled = (bool)jvalue["autoIPEnabled"];
            ip = (string)jvalue["ip"];
            netmask = (string)jvalue["netmask"];
            gateway = (string)jvalue["gateway"];
        }

        /// <summary>
        /// Returns false for null. Any other argument is cast to this type, so an object of a
        /// different IBAWireStructMarshalingClass implementation throws InvalidCastException rather
        /// than returning false. Strings are compared ordinally with ==.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            NetworkInterfaceConfigType __other = (NetworkInterfaceConfigType)__otherObj;
            if (autoIPEnabled != __other.autoIPEnabled)
            {
                return false;
            }
            if (ip != __other.ip)
            {
                return false;
            }
            if (netmask != __other.netmask)
            {
                return false;
            }
            if (gateway != __other.gateway)
            {
                return false;
            }
            return true;
        }
    }
}
