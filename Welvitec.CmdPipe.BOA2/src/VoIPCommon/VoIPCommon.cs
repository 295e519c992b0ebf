/*
 * Holds a device's general network settings (NetworkGeneral) and a bundle of six network sections
 * (NetworkInfo). Both convert to and from three forms: a length-prefixed big-endian binary wire
 * format, a JSON object, and a field-by-field value comparison. Every wire struct starts with a
 * 4-byte size that counts itself. A reader can therefore stop cleanly when a struct ends before
 * its last fields, and can skip trailing bytes it does not understand. NetworkInfo delegates each
 * form to its children in one fixed order: general, vlan, ethnet, timeInfo, tftpSrvInfo,
 * securityStatus. Pack, unpack, JSON and equality all follow that order. WireByteSize drives
 * packing, because the packers write it as the header and size their buffers by it.
 */
using Welvitec.CmdPipe.BOA2.IEEE8021XCommon;
using System.Linq;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.VoIPCommon
{
    /// <summary>
    /// structure to hold network general configuration
    /// </summary>
    public sealed class NetworkGeneral : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Physical address, offset 0
        /// </summary>
        private string mac;

        /// <summary>
        /// Whether use DHCP
        /// </summary>
        private bool dhcpEnable;

        /// <summary>
        /// DHCP server IP address
        /// </summary>
        private uint dhcpSrvAddr;

        /// <summary>
        /// IP address
        /// </summary>
        private uint addr;

        /// <summary>
        /// Subnet mask
        /// </summary>
        private uint netmask;

        /// <summary>
        /// Gateway address
        /// </summary>
        private uint gateway;

        /// <summary>
        /// Primary DNS address
        /// </summary>
        private uint dnsPrimary;

        /// <summary>
        /// Secondary DNS address
        /// </summary>
        private uint dnsSecondary;

        /// <summary>
        /// Lans DNS domain used for string name lookup
        /// </summary>
        private string domain;

        /// <summary>
        /// Check IP addr is conflict with other device
        /// </summary>
        private bool detectDuplicatedIP;

        /// <summary>
        /// Enable HTTP service
        /// </summary>
        private bool enableHttp;

        /// <summary>
        /// Enable telnet service
        /// </summary>
        private bool enableTelnet;

        /// <summary>
        /// Enable HTTPS service
        /// </summary>
        private bool enableHttps;

        /// <summary>
        /// Starts with every address at zero and both strings empty, so WireByteSize and packing
        /// work before anything is assigned. detectDuplicatedIP is the only flag that starts true,
        /// so a struct unpacked from a short message keeps that default for the fields it never
        /// reached.
        /// </summary>
        public NetworkGeneral()
        {
            this.mac = string.Empty;
            this.dhcpEnable = false;
            this.dhcpSrvAddr = 0;
            this.addr = 0;
            this.netmask = 0;
            this.gateway = 0;
            this.dnsPrimary = 0;
            this.dnsSecondary = 0;
            this.domain = string.Empty;
            this.detectDuplicatedIP = true;
            this.enableHttp = false;
            this.enableTelnet = false;
            this.enableHttps = false;
        }

        /// <summary>
        /// Gets or sets mac
        /// </summary>
        public string Mac
        {
            get
            {
                return this.mac;
            }

            set
            {
                // No validation is done here. Mac is encoded as UTF-8 when packed, so its byte
                // length, not its character count, feeds WireByteSize.
                this.mac = value;
            }
        }

        /// <summary>
        /// Gets or sets dhcp Enable
        /// </summary>
        public bool DhcpEnable
        {
            get
            {
                return this.dhcpEnable;
            }

            set
            {
                this.dhcpEnable = value;
            }
        }

        /// <summary>
        /// Gets or sets dhcp Srv Addr
        /// </summary>
        public uint DhcpSrvAddr
        {
            get
            {
                return this.dhcpSrvAddr;
            }

            set
            {
                this.dhcpSrvAddr = value;
            }
        }

        /// <summary>
        /// Gets or sets addr
        /// </summary>
        public uint Addr
        {
            get
            {
                return this.addr;
            }

            set
            {
                // Kept as a plain uint. Packing writes its most significant byte first, and ToJson
                // emits it as an ordinary JSON number rather than as text.
                this.addr = value;
            }
        }

        /// <summary>
        /// Gets or sets netmask
        /// </summary>
        public uint Netmask
        {
            get
            {
                return this.netmask;
            }

            set
            {
                this.netmask = value;
            }
        }

        /// <summary>
        /// Gets or sets gateway
        /// </summary>
        public uint Gateway
        {
            get
            {
                return this.gateway;
            }

            set
            {
                this.gateway = value;
            }
        }

        /// <summary>
        /// Gets or sets dns Primary
        /// </summary>
        public uint DnsPrimary
        {
            get
            {
                return this.dnsPrimary;
            }

            set
            {
                this.dnsPrimary = value;
            }
        }

        /// <summary>
        /// Gets or sets dns Secondary
        /// </summary>
        public uint DnsSecondary
        {
            get
            {
                return this.dnsSecondary;
            }

            set
            {
                this.dnsSecondary = value;
            }
        }

        /// <summary>
        /// Gets or sets domain
        /// </summary>
        public string Domain
        {
            get
            {
                return this.domain;
            }

            set
            {
                // Like Mac, this is stored as given and encoded as UTF-8 with a trailing zero byte
                // when packed, so it must not be null at pack time.
                this.domain = value;
            }
        }

        /// <summary>
        /// Gets or sets detect Duplicated IP
        /// </summary>
        public bool DetectDuplicatedIP
        {
            get
            {
                return this.detectDuplicatedIP;
            }

            set
            {
                this.detectDuplicatedIP = value;
            }
        }

        /// <summary>
        /// Gets or sets enable Http
        /// </summary>
        public bool EnableHttp
        {
            get
            {
                return this.enableHttp;
            }

            set
            {
                this.enableHttp = value;
            }
        }

        /// <summary>
        /// Gets or sets enable Telnet
        /// </summary>
        public bool EnableTelnet
        {
            get
            {
                return this.enableTelnet;
            }

            set
            {
                this.enableTelnet = value;
            }
        }

        /// <summary>
        /// Gets or sets enable Https
        /// </summary>
        public bool EnableHttps
        {
            get
            {
                return this.enableHttps;
            }

            set
            {
                this.enableHttps = value;
            }
        }

        /// <summary>
        /// The size in bytes of the wire representation.
        /// </summary>
        public int WireByteSize
        {
            get
            {
                // 48 is the 4-byte size header plus eleven 4-byte fields (dhcpEnable, the six
                // addresses and the four flags). Each string adds a 4-byte count, its UTF-8 bytes
                // and one terminator byte, which is the +5. Example: a 17-byte ASCII MAC and an
                // empty domain give 48 + 22 + 5 = 75 bytes.
                return 48 + (System.Text.Encoding.UTF8.GetBytes(this.mac).Length + 5) + (System.Text.Encoding.UTF8.GetBytes(this.domain).Length + 5);
            }
        }

        /// <summary>
        /// Returns whether SizeIsConstant
        /// </summary>
        public bool SizeIsConstant
        {
            get
            {
                // The size depends on the lengths of mac and domain, so it is never fixed.
                return false;
            }
        }

        /// <summary>
        /// Gets the class type.
        /// </summary>
        /// <returns>The class type.</returns>
        public System.Type ValueType()
        {
            return typeof(NetworkGeneral);
        }

        /// Returns this.
        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Unpacks from wire bytes.
        /// </summary>
        /// <param name="__wireBytes">An array of bytes.</param>
        /// <returns>True if successful otherwise false.</returns>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            // Uses the whole array as the limit, so bytes after the struct are allowed and
            // ignored.
            return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Updates _Index to point to the first byte after the element in the buffer,
        /// or returns false if there is not enough space or a problem was encountered.
        /// </summary>
        /// <param name="__wireBytes">An array of bytes.</param>
        /// <param name="__index">The index.</param>
        /// <param name="__indexLimit">The index limit.</param>
        /// <returns>True if successful otherwise false.</returns>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            // Do not directly modify __index, using the index local variable instead.
            int index = __index;
            // Stays 0 on any failure, so the final step leaves the caller's index where it was.
            int structSize = 0;
            // At least the 4-byte size header must fit before anything is read.
            bool success = index + 4 <= __indexLimit;
            if (success)
            {
                // The size is read big-endian as a signed int. A value with the top bit set comes
                // out negative and is rejected by the next check.
                structSize = (__wireBytes[index] << 24) | (__wireBytes[index + 1] << 16) | (__wireBytes[index + 2] << 8) | (__wireBytes[index + 3]);
                index += 4;
                // The size includes its own 4 bytes, so sizes of 4 or less are refused. A size
                // that would run past the caller's limit is also refused.
                if (structSize <= 4 || ((__index + structSize) > __indexLimit))
                {
                    success = false;
                }
                else
                {
                    // Narrows the limit to this struct's end so no field can read into whatever
                    // follows it in the buffer.
                    __indexLimit = __index + structSize;

                    // This check repeats before every field. If fewer than 4 bytes remain,
                    // unpacking stops: it succeeds only when exactly at the struct's end, and
                    // fails if 1 to 3 stray bytes remain. Fields not reached keep their earlier
                    // values. Example: size 8 with a mac count of 0 gives an empty mac, and every
                    // other field is left unchanged.
                    if (index + 4 > __indexLimit)
                    {
                        success = index == __indexLimit;
                    }
                    else
                    {
                        // The count includes the terminator byte the packer appends, so it is the
                        // string's UTF-8 length plus one.
                        uint unpacketCountU32 = (uint)((uint)(__wireBytes[index] << 24) | (uint)(__wireBytes[index + 1] << 16) | (uint)(__wireBytes[index + 2] << 8) | (uint)__wireBytes[index + 3]);
                        index += 4;
                        // The comparison is unsigned, so any count larger than the bytes left in
                        // the struct fails, including counts that would be negative as an int.
                        if (unpacketCountU32 > (uint)(__indexLimit - index))
                        {
                            success = false;
                        }
                        else
                        {
                            // A count of 0 or 1 yields an empty string. Otherwise the last counted
                            // byte is taken as the terminator; it is skipped without being decoded
                            // or checked.
                            if (unpacketCountU32 > 1)
                            {
                                this.mac = System.Text.Encoding.UTF8.GetString(__wireBytes, index, (int)unpacketCountU32 - 1);
                            }
                            else
                            {
                                this.mac = string.Empty;
                            }

                            // Skips the string and its terminator. The next 4-byte field starts
                            // immediately after, and the packer's three extra zero bytes land
                            // there as the high bytes of dhcpEnable.
                            index += (int)unpacketCountU32;
                            if (index + 4 > __indexLimit)
                            {
                                success = index == __indexLimit;
                            }
                            else
                            {
                                // A flag is true if any of its four bytes is non-zero. The packer
                                // only ever sets the last one, so true arrives as 00 00 00 01.
                                this.dhcpEnable = __wireBytes[index] != 0 || __wireBytes[index + 1] != 0 || __wireBytes[index + 2] != 0 || __wireBytes[index + 3] != 0;
                                index += 4;
                                if (index + 4 > __indexLimit)
                                {
                                    success = index == __indexLimit;
                                }
                                else
                                {
                                    // Addresses are read as big-endian 32-bit values, matching the
                                    // byte order the packer writes them in.
                                    this.dhcpSrvAddr = (uint)((__wireBytes[index] << 24) | (__wireBytes[index + 1] << 16) | (__wireBytes[index + 2] << 8) | (__wireBytes[index + 3]));
                                    index += 4;
                                    if (index + 4 > __indexLimit)
                                    {
                                        success = index == __indexLimit;
                                    }
                                    else
                                    {
                                        this.addr = (uint)((__wireBytes[index] << 24) | (__wireBytes[index + 1] << 16) | (__wireBytes[index + 2] << 8) | (__wireBytes[index + 3]));
                                        index += 4;
                                        if (index + 4 > __indexLimit)
                                        {
                                            success = index == __indexLimit;
                                        }
                                        else
                                        {
                                            this.netmask = (uint)((__wireBytes[index] << 24) | (__wireBytes[index + 1] << 16) | (__wireBytes[index + 2] << 8) | (__wireBytes[index + 3]));
                                            index += 4;
                                            if (index + 4 > __indexLimit)
                                            {
                                                success = index == __indexLimit;
                                            }
                                            else
                                            {
                                                this.gateway = (uint)((__wireBytes[index] << 24) | (__wireBytes[index + 1] << 16) | (__wireBytes[index + 2] << 8) | (__wireBytes[index + 3]));
                                                index += 4;
                                                if (index + 4 > __indexLimit)
                                                {
                                                    success = index == __indexLimit;
                                                }
                                                else
                                                {
                                                    this.dnsPrimary = (uint)((__wireBytes[index] << 24) | (__wireBytes[index + 1] << 16) | (__wireBytes[index + 2] << 8) | (__wireBytes[index + 3]));
                                                    index += 4;
                                                    if (index + 4 > __indexLimit)
                                                    {
                                                        success = index == __indexLimit;
                                                    }
                                                    else
                                                    {
                                                        this.dnsSecondary = (uint)((__wireBytes[index] << 24) | (__wireBytes[index + 1] << 16) | (__wireBytes[index + 2] << 8) | (__wireBytes[index + 3]));
                                                        index += 4;
                                                        if (index + 4 > __indexLimit)
                                                        {
                                                            success = index == __indexLimit;
                                                        }
                                                        else
                                                        {
                                                            // The domain string uses the same
                                                            // count-plus-terminator layout and the same bounds
                                                            // check as mac.
                                                            uint unpacketCountU3218 = (uint)((uint)(__wireBytes[index] << 24) | (uint)(__wireBytes[index + 1] << 16) | (uint)(__wireBytes[index + 2] << 8) | (uint)__wireBytes[index + 3]);
                                                            index += 4;
                                                            if (unpacketCountU3218 > (uint)(__indexLimit - index))
                                                            {
                                                                success = false;
                                                            }
                                                            else
                                                            {
                                                                if (unpacketCountU3218 > 1)
                                                                {
                                                                    this.domain = System.Text.Encoding.UTF8.GetString(__wireBytes, index, (int)unpacketCountU3218 - 1);
                                                                }
                                                                else
                                                                {
                                                                    this.domain = string.Empty;
                                                                }

                                                                index += (int)unpacketCountU3218;
                                                                if (index + 4 > __indexLimit)
                                                                {
                                                                    success = index == __indexLimit;
                                                                }
                                                                else
                                                                {
                                                                    // The three zero bytes written after the domain's
                                                                    // terminator become the high bytes of this flag,
                                                                    // just as with dhcpEnable after mac.
                                                                    this.detectDuplicatedIP = __wireBytes[index] != 0 || __wireBytes[index + 1] != 0 || __wireBytes[index + 2] != 0 || __wireBytes[index + 3] != 0;
                                                                    index += 4;
                                                                    if (index + 4 > __indexLimit)
                                                                    {
                                                                        success = index == __indexLimit;
                                                                    }
                                                                    else
                                                                    {
                                                                        this.enableHttp = __wireBytes[index] != 0 || __wireBytes[index + 1] != 0 || __wireBytes[index + 2] != 0 || __wireBytes[index + 3] != 0;
                                                                        index += 4;
                                                                        if (index + 4 > __indexLimit)
                                                                        {
                                                                            success = index == __indexLimit;
                                                                        }
                                                                        else
                                                                        {
                                                                            this.enableTelnet = __wireBytes[index] != 0 || __wireBytes[index + 1] != 0 || __wireBytes[index + 2] != 0 || __wireBytes[index + 3] != 0;
                                                                            index += 4;
                                                                            if (index + 4 > __indexLimit)
                                                                            {
                                                                                success = index == __indexLimit;
                                                                            }
                                                                            else
                                                                            {
                                                                                // This is the last field this class knows. Any bytes
                                                                                // left before the struct's declared end are not read
                                                                                // here; they are skipped by the final advance.
                                                                                this.enableHttps = __wireBytes[index] != 0 || __wireBytes[index + 1] != 0 || __wireBytes[index + 2] != 0 || __wireBytes[index + 3] != 0;
                                                                                index += 4;
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // On failure, fields already assigned before the failing point keep their new values;
            // only the caller's index is left untouched.
            if (success)
            {
                // Advances by the declared size rather than by how far parsing got, so unknown
                // trailing bytes inside the struct are skipped.
                __index += structSize;
            }

            // __index is only modified if success is true.
            return success;
        }

        /// <summary>
        /// Packs into a new array of wire bytes.
        /// </summary>
        /// <returns>Byte array of the packed bytes.</returns>
        public byte[] PackWireBytes()
        {
            // The size is computed once, then used both to allocate the array and as the header,
            // so the two always agree.
            int structSize = this.WireByteSize;
            byte[] wireBytes = new byte[structSize];
            int index = 0;
            this.PackWireBytes(wireBytes, ref index, structSize);
            return wireBytes;
        }

        /// <summary>
        /// Packs the element to the next position in an existing byte array.
        /// Fails by throwing an exception if not enough space.
        /// </summary>
        /// <param name="__destination">Byte array to hold the packed data.</param>
        /// <param name="__index">The index to start with in the destination.</param>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            // Recomputes the size and writes straight into the caller's array with no bounds
            // check. Too small an array throws IndexOutOfRangeException, with the caller's index
            // already advanced past the bytes written so far.
            this.PackWireBytes(__destination, ref __index, this.WireByteSize);
        }

        /// <summary>
        /// Writes, in order: size header, mac, dhcpEnable, six addresses, domain, then the four
        /// flags, all big-endian. Each flag's three zero high bytes precede its value byte.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // Struct size.
            __destination[__index++] = (byte)(__structSize >> 24);
            // The header holds the whole struct size including these 4 bytes, written most
            // significant byte first.
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize >> 0);

            {
                // Encodes again here; the result must be the same length WireByteSize counted, or
                // the array from PackWireBytes() is overrun.
                byte[] __stringBuf = System.Text.Encoding.UTF8.GetBytes(this.mac);
                // The count written on the wire includes one terminator byte, so the reader knows
                // to skip it.
                int __stringSize = __stringBuf.Length + 1;
                __destination[__index++] = (byte)(__stringSize >> 24);
                __destination[__index++] = (byte)(__stringSize >> 16);
                __destination[__index++] = (byte)(__stringSize >> 8);
                __destination[__index++] = (byte)(__stringSize >> 0);
                __stringBuf.CopyTo(__destination, __index);
                __index += __stringBuf.Length;
                // Four zero bytes: the first is the string terminator, and the other three are the
                // high bytes of dhcpEnable's 4-byte field.
                __destination[__index++] = 0x00;
                __destination[__index++] = 0x00;
                __destination[__index++] = 0x00;
                __destination[__index++] = 0x00;
            }

            // Only the low byte of dhcpEnable is written here; the three zeros before it complete
            // the field as 00 00 00 01 or 00 00 00 00.
            __destination[__index++] = (byte)(this.dhcpEnable == true ? 1 : 0);
            // Example: an address of 0xC0A80001 is written as C0 A8 00 01.
            __destination[__index++] = (byte)(this.dhcpSrvAddr >> 24);
            __destination[__index++] = (byte)(this.dhcpSrvAddr >> 16);
            __destination[__index++] = (byte)(this.dhcpSrvAddr >> 8);
            __destination[__index++] = (byte)(this.dhcpSrvAddr >> 0);
            __destination[__index++] = (byte)(this.addr >> 24);
            __destination[__index++] = (byte)(this.addr >> 16);
            __destination[__index++] = (byte)(this.addr >> 8);
            __destination[__index++] = (byte)(this.addr >> 0);
            __destination[__index++] = (byte)(this.netmask >> 24);
            __destination[__index++] = (byte)(this.netmask >> 16);
            __destination[__index++] = (byte)(this.netmask >> 8);
            __destination[__index++] = (byte)(this.netmask >> 0);
            __destination[__index++] = (byte)(this.gateway >> 24);
            __destination[__index++] = (byte)(this.gateway >> 16);
            __destination[__index++] = (byte)(this.gateway >> 8);
            __destination[__index++] = (byte)(this.gateway >> 0);
            __destination[__index++] = (byte)(this.dnsPrimary >> 24);
            __destination[__index++] = (byte)(this.dnsPrimary >> 16);
            __destination[__index++] = (byte)(this.dnsPrimary >> 8);
            __destination[__index++] = (byte)(this.dnsPrimary >> 0);
            __destination[__index++] = (byte)(this.dnsSecondary >> 24);
            __destination[__index++] = (byte)(this.dnsSecondary >> 16);
            __destination[__index++] = (byte)(this.dnsSecondary >> 8);
            __destination[__index++] = (byte)(this.dnsSecondary >> 0);

            {
                // The domain uses the same layout as mac: a 4-byte count of bytes plus one, the
                // UTF-8 bytes, then four zeros.
                byte[] __stringBuf = System.Text.Encoding.UTF8.GetBytes(this.domain);
                int __stringSize = __stringBuf.Length + 1;
                __destination[__index++] = (byte)(__stringSize >> 24);
                __destination[__index++] = (byte)(__stringSize >> 16);
                __destination[__index++] = (byte)(__stringSize >> 8);
                __destination[__index++] = (byte)(__stringSize >> 0);
                __stringBuf.CopyTo(__destination, __index);
                __index += __stringBuf.Length;
                // Terminator plus the three zero high bytes of detectDuplicatedIP.
                __destination[__index++] = 0x00;
                __destination[__index++] = 0x00;
                __destination[__index++] = 0x00;
                __destination[__index++] = 0x00;
            }

            // Low byte of detectDuplicatedIP. Each following group of three zeros is the high part
            // of the next flag, whose value byte comes right after it.
            __destination[__index++] = (byte)(this.detectDuplicatedIP == true ? 1 : 0);
            __destination[__index++] = 0x00;
            __destination[__index++] = 0x00;
            __destination[__index++] = 0x00;
            __destination[__index++] = (byte)(this.enableHttp == true ? 1 : 0);
            __destination[__index++] = 0x00;
            __destination[__index++] = 0x00;
            __destination[__index++] = 0x00;
            __destination[__index++] = (byte)(this.enableTelnet == true ? 1 : 0);
            __destination[__index++] = 0x00;
            __destination[__index++] = 0x00;
            __destination[__index++] = 0x00;
            // This is the final byte. The total written equals WireByteSize, for example 75 bytes
            // with a 17-byte mac and an empty domain.
            __destination[__index++] = (byte)(this.enableHttps == true ? 1 : 0);
        }

        /// <summary>
        /// Returns this object as a JSON container.
        /// </summary>
        /// <returns>This element as a JSON container.</returns>
        public JsonNode ToJson()
        {
            // Keys match the field names that FromJson reads, so the two round-trip. Addresses
            // appear as plain unsigned numbers and the strings appear unchanged.
            return new JsonObject
            {
                { "mac", this.mac },
                { "dhcpEnable", this.dhcpEnable },
                { "dhcpSrvAddr", this.dhcpSrvAddr },
                { "addr", this.addr },
                { "netmask", this.netmask },
                { "gateway", this.gateway },
                { "dnsPrimary", this.dnsPrimary },
                { "dnsSecondary", this.dnsSecondary },
                { "domain", this.domain },
                { "detectDuplicatedIP", this.detectDuplicatedIP },
                { "enableHttp", this.enableHttp },
                { "enableTelnet", this.enableTelnet },
                { "enableHttps", this.enableHttps },
            };
        }

        /// <summary>
        /// Assigns this object from a JSON container.
        /// </summary>
        /// <param name="jvalue">The data in JSON format.</param>
        public void FromJson(JsonNode jvalue)
        {
            // Assigns every field straight from its key through the JsonNode explicit conversions.
            // Unlike unpacking, there is no step that stops early and keeps the older values.
            this.mac = (string)jvalue["mac"];
            this.dhcpEnable = (bool)jvalue["dhcpEnable"];
            this.dhcpSrvAddr = (uint)jvalue["dhcpSrvAddr"];
            this.addr = (uint)jvalue["addr"];
            this.netmask = (uint)jvalue["netmask"];
            this.gateway = (uint)jvalue["gateway"];
            this.dnsPrimary = (uint)jvalue["dnsPrimary"];
            this.dnsSecondary = (uint)jvalue["dnsSecondary"];
            this.domain = (string)jvalue["domain"];
            this.detectDuplicatedIP = (bool)jvalue["detectDuplicatedIP"];
            this.enableHttp = (bool)jvalue["enableHttp"];
            this.enableTelnet = (bool)jvalue["enableTelnet"];
            this.enableHttps = (bool)jvalue["enableHttps"];
        }

        /// <summary>
        /// Determines if this object is equal in value to another object of the same type.
        /// </summary>
        /// <param name="__otherObj">Another object to compare to.</param>
        /// <returns>True if this is the same as the other value.</returns>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            // A null argument compares as unequal rather than throwing.
            if (__otherObj == null)
            {
                return false;
            }

            // An argument of any other marshaling type makes this cast throw InvalidCastException.
            NetworkGeneral __other = (NetworkGeneral)__otherObj;

            // String != compares content ordinally, so MAC text differing only in letter case
            // counts as different.
            if (this.mac != __other.mac)
            {
                return false;
            }

            if (this.dhcpEnable != __other.dhcpEnable)
            {
                return false;
            }

            if (this.dhcpSrvAddr != __other.dhcpSrvAddr)
            {
                return false;
            }

            if (this.addr != __other.addr)
            {
                return false;
            }

            if (this.netmask != __other.netmask)
            {
                return false;
            }

            if (this.gateway != __other.gateway)
            {
                return false;
            }

            if (this.dnsPrimary != __other.dnsPrimary)
            {
                return false;
            }

            if (this.dnsSecondary != __other.dnsSecondary)
            {
                return false;
            }

            if (this.domain != __other.domain)
            {
                return false;
            }

            if (this.detectDuplicatedIP != __other.detectDuplicatedIP)
            {
                return false;
            }

            if (this.enableHttp != __other.enableHttp)
            {
                return false;
            }

            if (this.enableTelnet != __other.enableTelnet)
            {
                return false;
            }

            if (this.enableHttps != __other.enableHttps)
            {
                return false;
            }

            // Reached only when all thirteen fields match.
            return true;
        }
    }

    /// <summary>
    /// structure to hold network setting
    /// </summary>
    public sealed class NetworkInfo : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// general network settings
        /// </summary>
        private readonly NetworkGeneral general;

        /// <summary>
        /// VLAN settings
        /// </summary>
        private readonly NetworkVlan vlan;

        /// <summary>
        /// ethnet settings
        /// </summary>
        private readonly NetworkEthernet ethnet;

        /// <summary>
        /// Time info
        /// </summary>
        private readonly NetworkTimeInfo timeInfo;

        /// <summary>
        /// TFTP server info
        /// </summary>
        private readonly NetworkTFTPSrvInfo tftpSrvInfo;

        /// <summary>
        /// 802.1X security status
        /// </summary>
        private readonly PortAuthInfo securityStatus;

        /// <summary>
        /// The six children are created here and held in readonly fields, so they are never
        /// replaced. Unpacking, FromJson and callers using the getters all modify these same
        /// instances.
        /// </summary>
        public NetworkInfo()
        {
            this.general = new NetworkGeneral();
            this.vlan = new NetworkVlan();
            this.ethnet = new NetworkEthernet();
            this.timeInfo = new NetworkTimeInfo();
            this.tftpSrvInfo = new NetworkTFTPSrvInfo();
            this.securityStatus = new PortAuthInfo();
        }

        /// <summary>
        /// Gets the general
        /// </summary>
        public NetworkGeneral General
        {
            get
            {
                // Returns the live child, so changes made through it show up in this object's
                // wire, JSON and equality output.
                return this.general;
            }
        }

        /// <summary>
        /// Gets the vlan
        /// </summary>
        public NetworkVlan Vlan
        {
            get
            {
                return this.vlan;
            }
        }

        /// <summary>
        /// Gets the ethnet
        /// </summary>
        public NetworkEthernet Ethnet
        {
            get
            {
                return this.ethnet;
            }
        }

        /// <summary>
        /// Gets the time Info
        /// </summary>
        public NetworkTimeInfo TimeInfo
        {
            get
            {
                return this.timeInfo;
            }
        }

        /// <summary>
        /// Gets the tftp Srv Info
        /// </summary>
        public NetworkTFTPSrvInfo TftpSrvInfo
        {
            get
            {
                return this.tftpSrvInfo;
            }
        }

        /// <summary>
        /// Gets the security Status
        /// </summary>
        public PortAuthInfo SecurityStatus
        {
            get
            {
                return this.securityStatus;
            }
        }

        /// <summary>
        /// The size in bytes of the wire representation.
        /// </summary>
        public int WireByteSize
        {
            get
            {
                // Packing writes a 4-byte header and then all six children into an array of
                // exactly this size. So the constant 40 must equal 4 plus the packed lengths of
                // vlan and ethnet, which are not added separately here.
                return 40 + this.general.WireByteSize + this.timeInfo.WireByteSize + this.tftpSrvInfo.WireByteSize + this.securityStatus.WireByteSize;
            }
        }

        /// <summary>
        /// Returns whether SizeIsConstant
        /// </summary>
        public bool SizeIsConstant
        {
            get
            {
                // Varies because general and the other summed children can change size.
                return false;
            }
        }

        /// <summary>
        /// Gets the class type.
        /// </summary>
        /// <returns>The class type.</returns>
        public System.Type ValueType()
        {
            return typeof(NetworkInfo);
        }

        /// Returns this.
        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Unpacks from wire bytes.
        /// </summary>
        /// <param name="__wireBytes">An array of bytes.</param>
        /// <returns>True if successful otherwise false.</returns>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            // Treats the whole array as available; bytes after this struct are ignored.
            return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Updates _Index to point to the first byte after the element in the buffer,
        /// or returns false if there is not enough space or a problem was encountered.
        /// </summary>
        /// <param name="__wireBytes">An array of bytes.</param>
        /// <param name="__index">The index.</param>
        /// <param name="__indexLimit">The index limit.</param>
        /// <returns>True if successful otherwise false.</returns>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            // Do not directly modify __index, using the index local variable instead.
            int index = __index;
            int structSize = 0;
            bool success = index + 4 <= __indexLimit;
            if (success)
            {
                // Same header read as in NetworkGeneral: big-endian, counting its own 4 bytes.
                structSize = (__wireBytes[index] << 24) | (__wireBytes[index + 1] << 16) | (__wireBytes[index + 2] << 8) | (__wireBytes[index + 3]);
                index += 4;
                // Rejects sizes of 4 or less and sizes that would pass the caller's limit.
                if (structSize <= 4 || ((__index + structSize) > __indexLimit))
                {
                    success = false;
                }
                else
                {
                    // Each child receives this narrowed limit, so no child can read past this
                    // struct's end.
                    __indexLimit = __index + structSize;

                    if (index == __indexLimit)
                    {
                        // A struct holding only its header is accepted, and every child keeps its
                        // current values.
                        success = true;
                    }
                    else if (!this.general.UnpackWireBytes(__wireBytes, ref index, __indexLimit))
                    {
                        // Each child advances index by its own declared size only when it
                        // succeeds. A failure stops the chain here, leaving children already
                        // unpacked with their new values.
                        success = false;
                    }
                    else if (index == __indexLimit)
                    {
                        // Ending exactly after general is valid; vlan and the later children are
                        // left unchanged.
                        success = true;
                    }
                    else if (!this.vlan.UnpackWireBytes(__wireBytes, ref index, __indexLimit))
                    {
                        success = false;
                    }
                    else if (index == __indexLimit)
                    {
                        // Ending after vlan is equally valid; the remaining children keep what
                        // they held.
                        success = true;
                    }
                    else if (!this.ethnet.UnpackWireBytes(__wireBytes, ref index, __indexLimit))
                    {
                        success = false;
                    }
                    else if (index == __indexLimit)
                    {
                        // The same early-end rule applies between each pair of children, so a
                        // shorter message fills only the leading sections.
                        success = true;
                    }
                    else if (!this.timeInfo.UnpackWireBytes(__wireBytes, ref index, __indexLimit))
                    {
                        success = false;
                    }
                    else if (index == __indexLimit)
                    {
                        // Stopping here leaves tftpSrvInfo and securityStatus untouched.
                        success = true;
                    }
                    else if (!this.tftpSrvInfo.UnpackWireBytes(__wireBytes, ref index, __indexLimit))
                    {
                        success = false;
                    }
                    else if (index == __indexLimit)
                    {
                        // Stopping here leaves only securityStatus untouched.
                        success = true;
                    }
                    else if (!this.securityStatus.UnpackWireBytes(__wireBytes, ref index, __indexLimit))
                    {
                        // After securityStatus no further check is made, so extra bytes before the
                        // struct's end are allowed.
                        success = false;
                    }
                }
            }

            if (success)
            {
                // Moves past the full declared size, skipping any bytes that follow the last known
                // child.
                __index += structSize;
            }

            // __index is only modified if success is true.
            return success;
        }

        /// <summary>
        /// Packs into a new array of wire bytes.
        /// </summary>
        /// <returns>Byte array of the packed bytes.</returns>
        public byte[] PackWireBytes()
        {
            // Computed once so the allocated length and the header agree.
            int structSize = this.WireByteSize;
            byte[] wireBytes = new byte[structSize];
            int index = 0;
            this.PackWireBytes(wireBytes, ref index, structSize);
            return wireBytes;
        }

        /// <summary>
        /// Packs the element to the next position in an existing byte array.
        /// Fails by throwing an exception if not enough space.
        /// </summary>
        /// <param name="__destination">Byte array to hold the packed data.</param>
        /// <param name="__index">The index to start with in the destination.</param>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            // No bounds check is made; too small a destination throws partway through, with the
            // caller's index already moved.
            this.PackWireBytes(__destination, ref __index, this.WireByteSize);
        }

        /// <summary>
        /// Writes the header and then each child in the same order the reader expects them.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // Struct size.
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize >> 0);
            // Each child writes its own size header, and that is how the reader finds where each
            // child ends.
            this.general.PackWireBytes(__destination, ref __index);
            this.vlan.PackWireBytes(__destination, ref __index);
            this.ethnet.PackWireBytes(__destination, ref __index);
            this.timeInfo.PackWireBytes(__destination, ref __index);
            this.tftpSrvInfo.PackWireBytes(__destination, ref __index);
            // securityStatus is written last, matching its place at the end of the unpack chain.
            this.securityStatus.PackWireBytes(__destination, ref __index);
        }

        /// <summary>
        /// Returns this object as a JSON container.
        /// </summary>
        /// <returns>This element as a JSON container.</returns>
        public JsonNode ToJson()
        {
            // Each child becomes a nested JSON object under its own key, in the same order as on
            // the wire.
            return new JsonObject
            {
                { "general", this.general.ToJson() },
                { "vlan", this.vlan.ToJson() },
                { "ethnet", this.ethnet.ToJson() },
                { "timeInfo", this.timeInfo.ToJson() },
                { "tftpSrvInfo", this.tftpSrvInfo.ToJson() },
                { "securityStatus", this.securityStatus.ToJson() },
            };
        }

        /// <summary>
        /// Assigns this object from a JSON container.
        /// </summary>
        /// <param name="jvalue">The data in JSON format.</param>
        public void FromJson(JsonNode jvalue)
        {
            // Each child reads from its own sub-object, using the key names ToJson writes.
            this.general.FromJson(jvalue["general"]);
            this.vlan.FromJson(jvalue["vlan"]);
            this.ethnet.FromJson(jvalue["ethnet"]);
            this.timeInfo.FromJson(jvalue["timeInfo"]);
            this.tftpSrvInfo.FromJson(jvalue["tftpSrvInfo"]);
            this.securityStatus.FromJson(jvalue["securityStatus"]);
        }

        /// <summary>
        /// Determines if this object is equal in value to another object of the same type.
        /// </summary>
        /// <param name="__otherObj">Another object to compare to.</param>
        /// <returns>True if this is the same as the other value.</returns>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }

            // A non-null argument of another type makes this cast throw InvalidCastException.
            NetworkInfo __other = (NetworkInfo)__otherObj;

            // Children are compared in wire order, and the first mismatch returns false without
            // checking the rest.
            if (!this.general.ValueEquals(__other.general))
            {
                return false;
            }

            if (!this.vlan.ValueEquals(__other.vlan))
            {
                return false;
            }

            if (!this.ethnet.ValueEquals(__other.ethnet))
            {
                return false;
            }

            if (!this.timeInfo.ValueEquals(__other.timeInfo))
            {
                return false;
            }

            if (!this.tftpSrvInfo.ValueEquals(__other.tftpSrvInfo))
            {
                return false;
            }

            if (!this.securityStatus.ValueEquals(__other.securityStatus))
            {
                return false;
            }

            // Reached only when all six children compare equal by value.
            return true;
        }
    }
}
