/*
 * Pairs an identifier string with a nested NetworkInterfaceConfigType and marshals both through
 * the same length-prefixed, big-endian wire layout and through JSON. The identifier is encoded
 * directly. The nested object then writes and reads its own size-prefixed block inside this one.
 * Size, packing, unpacking, JSON and equality all hand the nested part to
 * NetworkInterfaceConfigType. The nested instance is created once in the constructor and is
 * afterwards only filled in place.
 */
using System;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

using Welvitec.CmdPipe;

namespace Welvitec.CmdPipe.BOA2.NetworkManager
{
    public sealed class NetworkInterfaceConfigWithNameType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private string interfaceId;
        /// <summary>
        /// Readonly and exposed without a setter. FromJson and UnpackWireBytes overwrite its fields
        /// in place, so any reference obtained from NetworkInterfaceConfig sees those updates.
        /// </summary>
        private readonly NetworkInterfaceConfigType networkInterfaceConfig;

        public NetworkInterfaceConfigWithNameType()
        {
            interfaceId = string.Empty;
            networkInterfaceConfig = new NetworkInterfaceConfigType();
        }

        public string InterfaceId
        {
            get { return this.interfaceId; }
            set
            {
                this.interfaceId = value;
            }
        }

        public NetworkInterfaceConfigType NetworkInterfaceConfig
        {
            get { return this.networkInterfaceConfig; }
        }

        /// <summary>
        /// Adds 4 for the header, 4 + bytes + 1 for the identifier, and the nested struct's full
        /// size including its own header. For example, interfaceId "eth0" with a 52-byte nested
        /// config gives 4 + 9 + 52 = 65.
        /// </summary>
        public int WireByteSize
        {
            get
            {
                int size = 4;
                size = size + UTF8Encoding.UTF8.GetBytes(this.interfaceId).Length + 5;
                size = size + this.networkInterfaceConfig.WireByteSize;
                return size;
            }
        }

        public bool SizeIsConstant
        {
            get { return false; }
        }

        public Type ValueType()
        {
            return typeof(NetworkInterfaceConfigWithNameType);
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

        /// <summary>
        /// Uses the same header, bounds and string rules as
        /// NetworkInterfaceConfigType.UnpackWireBytes, then hands the rest of this struct to the
        /// nested decoder.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __unpackIndex = __index;
            int __structSize = 0;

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
                    __result = false;
                }
                else
                {
                    // set the new indexLimit to this instances size
                    __indexLimit = __index + __structSize;
                    if ((__unpackIndex + 4) > __indexLimit)
                    {
                        __result = (__unpackIndex == __indexLimit);
                    }
                    else
                    {
                        uint __unpackStringSize = (((uint)(__wireBytes[__unpackIndex + 0] << (8 * 3)) |
                                        ((uint)__wireBytes[__unpackIndex + 1] << (8 * 2)) |
                                        ((uint)__wireBytes[__unpackIndex + 2] << (8 * 1)) |
                                        ((uint)__wireBytes[__unpackIndex + 3])));
                        __unpackIndex += 4;

                        if (__unpackStringSize > (uint)(__indexLimit - __unpackIndex))
                        {
                            __result = false;
                        }
                        else
                        {
                            if (__unpackStringSize > 1)
                            {
                                interfaceId = Encoding.UTF8.GetString(__wireBytes, __unpackIndex, (int)__unpackStringSize - 1); // -1 due to null character
                            }
                            else
                            {
                                interfaceId = string.Empty;
                            }

                            __unpackIndex += (int)__unpackStringSize;
                            // A struct that ends right after the identifier is accepted and leaves
                            // the nested config untouched. Otherwise the nested decoder is bounded
                            // by this struct's end, so the nested declared size must fit inside
                            // the outer one.
                            if (__unpackIndex == __indexLimit)
                            {
                                __result = true;
                            }
                            else if (!networkInterfaceConfig.UnpackWireBytes(__wireBytes, ref __unpackIndex, __indexLimit))
                            {
                                // Reached when the nested block is malformed or runs past this
                                // struct's end; interfaceId has already been overwritten by then.
                                __result = false;
                            }
                        }
                    }
                }
            }

            if (__result)
            {
                // The nested call moved __unpackIndex, but only the outer declared size decides
                // the caller's new index.
                __index = (__index + __structSize);
            }

            return __result;
        }

        public byte[] PackWireBytes()
        {
            int allocSize = WireByteSize;
            byte[] rv = new byte[allocSize];

            int __index = 0;
            PackWireBytes(rv, ref __index, allocSize);
            return rv;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// The nested block goes last and writes its header from its own WireByteSize. That value
        /// is what WireByteSize here added into __structSize, so the outer header covers the nested
        /// bytes exactly.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // Size is in big endian order.
            __destination[__index++] = (byte)(__structSize >> (8 * 3));
            __destination[__index++] = (byte)(__structSize >> (8 * 2));
            __destination[__index++] = (byte)(__structSize >> (8 * 1));
            __destination[__index++] = (byte)(__structSize >> (8 * 0));

            byte[] __interfaceIdBytes = UTF8Encoding.UTF8.GetBytes(this.interfaceId);
            int __stringSize = __interfaceIdBytes.Length + 1; // +1 due to null character
            __destination[__index++] = (byte)(__stringSize >> (8 * 3));
            __destination[__index++] = (byte)(__stringSize >> (8 * 2));
            __destination[__index++] = (byte)(__stringSize >> (8 * 1));
            __destination[__index++] = (byte)(__stringSize >> (8 * 0));
            __interfaceIdBytes.CopyTo(__destination, __index);
            __index += __interfaceIdBytes.Length;
            __destination[__index++] = 0; // Null character
            networkInterfaceConfig.PackWireBytes(__destination, ref __index);
        }

        public JsonNode ToJson()
        {
            var jsonObj = new JsonObject() {
                { "interfaceId", (JsonNode)interfaceId },
                { "networkInterfaceConfig", networkInterfaceConfig.ToJson() }
            };
            return jsonObj;
        }

        /// <summary>
        /// Fills the existing nested instance from the "networkInterfaceConfig" object rather than
        /// replacing it. A missing nested property passes null to that FromJson, whose indexing
        /// then throws, after interfaceId has already been set.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            interfaceId = (string)jvalue["interfaceId"];
            networkInterfaceConfig.FromJson(jvalue["networkInterfaceConfig"]);
        }

        /// <summary>
        /// Follows the same null and cast behaviour as the nested ValueEquals. The nested
        /// comparison covers all four of its fields.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            NetworkInterfaceConfigWithNameType __other = (NetworkInterfaceConfigWithNameType)__otherObj;
            if (interfaceId != __other.interfaceId)
            {
                return false;
            }
            if (!networkInterfaceConfig.ValueEquals(__other.networkInterfaceConfig))
            {
                return false;
            }
            return true;
        }
    }
}
