/*
 * Holds a device's stored settings and converts them to and from a size-prefixed big-endian byte
 * record and a JSON object. The settings are a nested network configuration, a description string,
 * a nested release version, and a UDP log address and port. PackWireBytes writes a 4-byte total
 * size and then each field in a fixed order, handing the two nested objects to their own packers.
 * UnpackWireBytes reads the same order back inside the declared size and lets the record stop
 * early at a field boundary. WireByteSize must match what the private PackWireBytes writes,
 * because its value is both the buffer length and the size prefix.
 */
namespace Welvitec.CmdPipe.BOA2.RemoteDevice
{
    public sealed class PersistentData : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// The two nested objects are created once and never replaced. Unpacking and FromJson fill
        /// them in place, so references taken from the getters keep seeing current data.
        /// </summary>
        private readonly Welvitec.CmdPipe.BOA2.ERD.NetworkConfigData networkConfig;
        private string deviceDescription;
        private readonly Welvitec.CmdPipe.BOA2.SharedTypes.VersionType releaseVersion;
        private uint udpLogIpAddress;
        private ushort udpLogIpPort;
        /// <summary>
        /// Starts with an empty description and a zero address and port; the nested objects come
        /// from their parameterless constructors.
        /// </summary>
        public PersistentData()
        {
            networkConfig = new Welvitec.CmdPipe.BOA2.ERD.NetworkConfigData();
            deviceDescription = string.Empty;
            releaseVersion = new Welvitec.CmdPipe.BOA2.SharedTypes.VersionType();
            udpLogIpAddress = 0;
            udpLogIpPort = 0;
        }
        public Welvitec.CmdPipe.BOA2.ERD.NetworkConfigData NetworkConfig
        {
            get { return networkConfig; }
        }
        public string DeviceDescription
        {
            get { return deviceDescription; }
            set { deviceDescription = value; }
        }
        public Welvitec.CmdPipe.BOA2.SharedTypes.VersionType ReleaseVersion
        {
            get { return releaseVersion; }
        }
        public uint UdpLogIpAddress
        {
            get { return udpLogIpAddress; }
            set { udpLogIpAddress = value; }
        }
        public ushort UdpLogIpPort
        {
            get { return udpLogIpPort; }
            set { udpLogIpPort = value; }
        }
        /// <summary>
        /// Recomputed on every read by UTF-8-encoding the description. The description term is its
        /// byte count plus 4 for its length field and 1 for its zero terminator. releaseVersion's
        /// size is not read from the object, so the constant 30 must also cover it, along with the
        /// 4-byte size prefix, 4-byte address and 2-byte port. Example: a 3-byte description adds
        /// 8.
        /// </summary>
        public int WireByteSize => 30 + networkConfig.WireByteSize + (System.Text.Encoding.UTF8.GetBytes(deviceDescription).Length + 5);
        public bool SizeIsConstant => false;

        public System.Type ValueType()
        {
            return typeof(PersistentData);
        }
        /// <summary>
        /// Returns this instance itself, so changes made through the result change this object.
        /// </summary>
        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Decodes from offset 0 with the whole array as the limit; the end position is discarded.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// The first four bytes give a big-endian total size that counts themselves, and
        /// __indexLimit is narrowed to it so nested decoders cannot read past this record. Each
        /// later field is read only if its bytes fit. If they do not, the record is accepted only
        /// when it ends exactly at that boundary, and fields not reached keep their current values.
        /// On failure __index is unchanged, but fields decoded before the failure stay overwritten.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __arrayStart = __index;
            int __structSize = 0;
            bool __ok = __arrayStart + 4 <= __indexLimit;
            if (__ok)
            {
                // Built as an int, so a first byte of 0x80 or more gives a negative size; the <= 4
                // test rejects that, and also a size that holds only the prefix.
                __structSize = ((__wireBytes[__arrayStart] << 24) |
                                (__wireBytes[__arrayStart+1] << 16) |
                                (__wireBytes[__arrayStart+2] << 8) |
                                (__wireBytes[__arrayStart+3]));
                __arrayStart += 4;
                if (__structSize <= 4 || __index + __structSize > __indexLimit)
                {
                    __ok = false;
                }
                else
                {
                    __indexLimit = __index + __structSize;
                    if (__arrayStart == __indexLimit)
                    {
                        __ok = true;
                    }
                    else if (!networkConfig.UnpackWireBytes(__wireBytes, ref __arrayStart, __indexLimit))
                    {
                        __ok = false;
                    }
                    else if (__arrayStart + 4 > __indexLimit)
                    {
                        __ok = __arrayStart == __indexLimit;
                    } 
                    else
                    {
                        // The length counts the description bytes plus one terminating zero byte.
                        uint __lenField2 = ((uint)__wireBytes[__arrayStart] << 24) |
                            ((uint)__wireBytes[__arrayStart+1] << 16) |
                            ((uint)__wireBytes[__arrayStart+2] << 8) |
                            (__wireBytes[__arrayStart+3]);
                        __arrayStart += 4;
                        // Adding an int and a uint is done as long, so a very large length cannot
                        // wrap around and pass this check.
                        if (__arrayStart + __lenField2 > __indexLimit)
                        {
                            __ok = false;
                        } 
                        else
                        {
                            // Lengths 0 and 1 both give an empty string. Otherwise the last
                            // counted byte is skipped as the terminator without being checked.
                            // Example: length 4 decodes 3 bytes of text and steps over all 4.
                            if (__lenField2 > 1)
                            {
                                deviceDescription = System.Text.Encoding.UTF8.GetString(__wireBytes, __arrayStart, (int)__lenField2-1);
                            }
                            else
                            {
                                deviceDescription = string.Empty;
                            }
                            __arrayStart += (int)__lenField2;
                            // A record may end right after the description; release version,
                            // address and port then keep their current values.
                            if (__arrayStart == __indexLimit)
                            {
                                __ok = true;
                            }
                            else if (!releaseVersion.UnpackWireBytes(__wireBytes, ref __arrayStart, __indexLimit))
                            {
                                __ok = false;
                            }
                            else if (__arrayStart + 4 > __indexLimit)
                            {
                                __ok = __arrayStart == __indexLimit;
                            } 
                            else
                            {
                                udpLogIpAddress = ((uint)__wireBytes[__arrayStart] << 24) |
                                    ((uint)__wireBytes[__arrayStart+1] << 16) |
                                    ((uint)__wireBytes[__arrayStart+2] << 8) |
                                    (__wireBytes[__arrayStart+3]);
                                __arrayStart += 4;
                                if (__arrayStart + 2 > __indexLimit)
                                {
                                    __ok = __arrayStart == __indexLimit;
                                } 
                                else
                                {
                                    udpLogIpPort = (ushort)((__wireBytes[__arrayStart] << 8) |
                                        (__wireBytes[__arrayStart+1]));
                                    __arrayStart += 2;
                                }
                            }
                        }
                    }
                }
            }
            if (__ok)
            {
                // Advances by the declared size, not by the bytes consumed, so extra bytes inside
                // the declared size are skipped.
                __index += __structSize;
            }
            return __ok;
        }

        /// <summary>
        /// Allocates exactly WireByteSize bytes and fills them with one complete record.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int structSize = WireByteSize;
            byte[] result = new byte[structSize];
            int index = 0;
            PackWireBytes(result, ref index, structSize);
            return result;
        }

        /// <summary>
        /// The destination needs WireByteSize free bytes from __index. There is no bounds check, so
        /// a short array throws from the indexing with earlier bytes already written.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }
    
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)((__structSize >> 24) & 0xff);
            __destination[__index++] = (byte)((__structSize >> 16) & 0xff);
            __destination[__index++] = (byte)((__structSize >> 8) & 0xff);
            __destination[__index++] = (byte)(__structSize & 0xff);
            networkConfig.PackWireBytes(__destination, ref __index);
            byte[] deviceDescriptionBytes = System.Text.Encoding.UTF8.GetBytes(deviceDescription);
            // The length counts the zero byte written after the text, so an empty description is
            // encoded as length 1 followed by a single zero byte.
            int deviceDescriptionLength = deviceDescriptionBytes.Length + 1;
            __destination[__index++] = (byte)((deviceDescriptionLength >> 24) & 0xff);
            __destination[__index++] = (byte)((deviceDescriptionLength >> 16) & 0xff);
            __destination[__index++] = (byte)((deviceDescriptionLength >> 8) & 0xff);
            __destination[__index++] = (byte)(deviceDescriptionLength & 0xff);
            deviceDescriptionBytes.CopyTo(__destination, __index);
            __index += deviceDescriptionBytes.Length;
            __destination[__index++] = 0;
            releaseVersion.PackWireBytes(__destination, ref __index);
            __destination[__index++] = (byte)((udpLogIpAddress >> 24) & 0xff);
            __destination[__index++] = (byte)((udpLogIpAddress >> 16) & 0xff);
            __destination[__index++] = (byte)((udpLogIpAddress >> 8) & 0xff);
            __destination[__index++] = (byte)(udpLogIpAddress & 0xff);
            __destination[__index++] = (byte)((udpLogIpPort >> 8) & 0xff);
            __destination[__index++] = (byte)(udpLogIpPort & 0xff);
        }

        /// <summary>
        /// These keys must match the ones FromJson reads for a round trip; the nested objects are
        /// emitted through their own ToJson.
        /// </summary>
        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            return new System.Text.Json.Nodes.JsonObject() {
                    {"networkConfig", networkConfig.ToJson()}, 
                    {"deviceDescription", deviceDescription}, 
                    {"releaseVersion", releaseVersion.ToJson()},
                    {"udpLogIpAddress", udpLogIpAddress}, 
                    {"udpLogIpPort", udpLogIpPort} };
        }

        /// <summary>
        /// The nested objects are updated in place through their own FromJson. The scalars are
        /// replaced using the explicit JsonNode conversions to string, uint and ushort.
        /// </summary>
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            networkConfig.FromJson(jvalue["networkConfig"]);
            deviceDescription = (string)jvalue["deviceDescription"];
            releaseVersion.FromJson(jvalue["releaseVersion"]);
            udpLogIpAddress = (uint)jvalue["udpLogIpAddress"];
            udpLogIpPort = (ushort)jvalue["udpLogIpPort"];
        }

        /// <summary>
        /// Returns false for null; an object of another concrete type makes the cast throw
        /// InvalidCastException. The description is compared ordinally, nested objects through
        /// their own ValueEquals, and the first differing field ends the comparison.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            PersistentData __other = (PersistentData)__otherObj;
            if (!networkConfig.ValueEquals(__other.networkConfig))
            {
                return false;
            }
            if (deviceDescription != __other.deviceDescription)
            {
                return false;
            }
            if (!releaseVersion.ValueEquals(__other.releaseVersion))
            {
                return false;
            }
            if (udpLogIpAddress != __other.udpLogIpAddress)
            {
                return false;
            }
            if (udpLogIpPort != __other.udpLogIpPort)
            {
                return false;
            }
            return true;
        }
    }
}
