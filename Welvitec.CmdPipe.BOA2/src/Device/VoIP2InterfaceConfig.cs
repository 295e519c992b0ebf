/*
 * Holds one interface configuration (automatic addressing flag, address strings, nested DNS
 * settings, VLAN, provisioning host and a 16-bit DHCP option) and converts it to and from a
 * big-endian byte layout and a JSON object. Packing first asks WireByteSize for the exact length,
 * writes that length as a 4-byte header, then writes every field in one fixed order, handing the
 * DNS part to the nested DNSConfigType at its position. Unpacking reads the same order back inside
 * the bounds of that header and accepts a structure that ends cleanly at any field boundary after
 * autoIPEnabled. JSON uses the field names as keys, and ValueEquals compares the same fields one
 * by one.
 */
using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.Device
{
    /// <summary>
    /// A mutable value object: every field except the DNS reference can be replaced through a
    /// setter, by UnpackWireBytes or by FromJson, and the wire order, JSON keys and equality checks
    /// all follow the same field sequence.
    /// </summary>
    public sealed class VoIP2InterfaceConfig: IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Starts from empty strings, zero numbers, false flags, the
        /// INVALID_PROVISIONINGSERVERHOSTTYPE member and a new DNS config, so a fresh instance can
        /// be sized and packed at once; unpacking a shortened structure leaves these values in
        /// every field the input stops before.
        /// </summary>
        public VoIP2InterfaceConfig()
        {
            autoIPEnabled = false;
            ip = String.Empty;
            netmask = String.Empty;
            gatewayIPAddress = String.Empty;
            dNSConfig = new NetworkManager.DNSConfigType();
            useVLAN = false;
            vLANId = 0;
            provisioningServerHost = ProvisioningServerHostType.INVALID_PROVISIONINGSERVERHOSTTYPE;
            manualAddress = String.Empty;
            dHCPCustomOption = 0;
        }

        public bool AutoIPEnabled
        {
            get { return autoIPEnabled; }
            set { this.autoIPEnabled = value; }
        }
        /// <summary>
        /// The string setters accept null, but WireByteSize and PackWireBytes pass these strings to
        /// Encoding.UTF8.GetBytes, which throws ArgumentNullException on null, so Ip, Netmask,
        /// GatewayIPAddress and ManualAddress must hold a string before packing.
        /// </summary>
        public String Ip
        {
            get { return ip; }
            set { this.ip = value; }
        }
        public String Netmask
        {
            get { return netmask; }
            set { this.netmask = value; }
        }
        public String GatewayIPAddress
        {
            get { return gatewayIPAddress; }
            set { this.gatewayIPAddress = value; }
        }
        /// <summary>
        /// Getter only: the DNS object is created once in the constructor and kept for the
        /// instance's lifetime, so UnpackWireBytes and FromJson change its contents in place and
        /// callers holding this reference see those changes.
        /// </summary>
        public NetworkManager.DNSConfigType DNSConfig
        {
            get { return dNSConfig; }
        }
        public bool UseVLAN
        {
            get { return useVLAN; }
            set { this.useVLAN = value; }
        }
        /// <summary>
        /// No range check is made here; any uint is accepted and packed as four big-endian bytes.
        /// </summary>
        public uint VLANId
        {
            get { return vLANId; }
            set { this.vLANId = value; }
        }
        public ProvisioningServerHostType ProvisioningServerHost
        {
            get { return provisioningServerHost; }
            set { this.provisioningServerHost = value; }
        }
        public String ManualAddress
        {
            get { return manualAddress; }
            set { this.manualAddress = value; }
        }
        public ushort DHCPCustomOption
        {
            get { return dHCPCustomOption; }
            set { this.dHCPCustomOption = value; }
        }
        public int WireByteSize
        {
            get
            {
                int __size = 22;
                __size += System.Text.Encoding.UTF8.GetBytes( ip ).Length + 5;
                __size += System.Text.Encoding.UTF8.GetBytes( netmask ).Length + 5;
                __size += System.Text.Encoding.UTF8.GetBytes( gatewayIPAddress ).Length + 5;
                __size += dNSConfig.WireByteSize;
                __size += System.Text.Encoding.UTF8.GetBytes( manualAddress ).Length + 5;
                return __size;
            }
        }
        /// <summary>
        /// Always false, because the string lengths and the DNS part change the packed size.
        /// </summary>
        public bool SizeIsConstant
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Reports this class as the value's type, matching AsValue, which hands back the instance
        /// itself rather than a copy.
        /// </summary>
        public System.Type ValueType()
        {
            return typeof( VoIP2InterfaceConfig );
        }

        public Object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Reads from the start of the array with the whole array as the limit; the position
        /// reached is discarded, so only the success flag reaches the caller.
        /// </summary>
        public bool UnpackWireBytes( byte[] __wireBytes )
        {
            int  __index = 0;
            return UnpackWireBytes( __wireBytes, ref __index, __wireBytes.Length );
        }

        /// <summary>
        /// Reads one structure starting at __index, never past __indexLimit (exclusive). On success
        /// __index moves past the structure; on failure __index is left as it was, but fields read
        /// before the failure keep their new values.
        /// </summary>
        public bool UnpackWireBytes( byte[] __wireBytes, ref int __index, int __indexLimit )
        {
            int  __startIndex = __index;
            int  __structSize = 0;
            bool __bSuccess = true;
            //verify that the whole structure is present
            if( __startIndex + 4 <= __indexLimit )
            {
                // The header is a big-endian byte count for the whole structure, header included,
                // so 00 00 00 30 means the structure occupies 48 bytes starting at __index.
                __structSize = 0
                 | (int)__wireBytes[__startIndex] << 24
                 | (int)__wireBytes[__startIndex + 1] << 16
                 | (int)__wireBytes[__startIndex + 2] << 8
                 | (int)__wireBytes[__startIndex + 3];
                __startIndex += 4;
                // A size of 4 or less or one running past the caller's limit is rejected;
                // otherwise the limit shrinks to the structure's own end, so every following read
                // stays inside it even when more data follows in the buffer.
                if( __structSize > 4
                 && __index + __structSize <= __indexLimit )
                {
                    __indexLimit = __index + __structSize;
                    if( __startIndex + 4 > __indexLimit )
                    {
                        // The same pattern recurs for each field: if too few bytes remain for it,
                        // the read succeeds only when the position sits exactly on the structure's
                        // end, which treats a structure that simply stops there as complete and
                        // leaves the later fields unchanged; a partial field fails.
                        __bSuccess = (__startIndex == __indexLimit);
                    }
                    else
                    {
                        // A boolean takes four bytes and is true when any of them is nonzero, so
                        // 00 00 00 01 and 01 00 00 00 both read as true.
                        autoIPEnabled = !(__wireBytes[__startIndex + 0] == 0
                                       && __wireBytes[__startIndex + 1] == 0
                                       && __wireBytes[__startIndex + 2] == 0
                                       && __wireBytes[__startIndex + 3] == 0);
                        __startIndex += 4;
                        uint len_ip;
                        if( __startIndex + 4 > __indexLimit )
                        {
                            __bSuccess = (__startIndex == __indexLimit);
                        }
                        else
                        {
                            // The big-endian length counts the string bytes plus the terminating
                            // zero byte that PackWireBytes writes.
                            len_ip = 0
                                 | (uint)__wireBytes[__startIndex + 0] << 24
                                 | (uint)__wireBytes[__startIndex + 1] << 16
                                 | (uint)__wireBytes[__startIndex + 2] << 8
                                 | (uint)__wireBytes[__startIndex + 3];
                            __startIndex += 4;
                            // Adding a uint to an int is done in long arithmetic in C#, so a huge
                            // length cannot wrap around; the int.MaxValue test makes the later
                            // (int) casts valid.
                            if( __startIndex + len_ip > __indexLimit
                             || len_ip > int.MaxValue )
                            {
                                __bSuccess = false;
                            }
                            else
                            {
                                // A length of 0 or 1 yields an empty string; otherwise the last
                                // counted byte, the terminator, is left out of decoding but still
                                // skipped because the position advances by the full length.
                                if( len_ip > 1 )
                                {
                                    ip = System.Text.Encoding.UTF8.GetString( __wireBytes, __startIndex, (int)len_ip - 1 );
                                }
                                else
                                {
                                    ip = String.Empty;
                                }
                                __startIndex += (int)len_ip;
                            }
                            if( __bSuccess )
                            {
                                uint len_netmask;
                                if( __startIndex + 4 > __indexLimit )
                                {
                                    __bSuccess = (__startIndex == __indexLimit);
                                }
                                else
                                {
                                    len_netmask = 0
                                         | (uint)__wireBytes[__startIndex + 0] << 24
                                         | (uint)__wireBytes[__startIndex + 1] << 16
                                         | (uint)__wireBytes[__startIndex + 2] << 8
                                         | (uint)__wireBytes[__startIndex + 3];
                                    __startIndex += 4;
                                    if( __startIndex + len_netmask > __indexLimit
                                     || len_netmask > int.MaxValue )
                                    {
                                        __bSuccess = false;
                                    }
                                    else
                                    {
                                        if( len_netmask > 1 )
                                        {
                                            netmask = System.Text.Encoding.UTF8.GetString( __wireBytes, __startIndex, (int)len_netmask - 1 );
                                        }
                                        else
                                        {
                                            netmask = String.Empty;
                                        }
                                        __startIndex += (int)len_netmask;
                                    }
                                }
                                if( __bSuccess )
                                {
                                    uint len_gatewayIPAddress;
                                    if( __startIndex + 4 > __indexLimit )
                                    {
                                        __bSuccess = (__startIndex == __indexLimit);
                                    }
                                    else
                                    {
                                        len_gatewayIPAddress = 0
                                             | (uint)__wireBytes[__startIndex + 0] << 24
                                             | (uint)__wireBytes[__startIndex + 1] << 16
                                             | (uint)__wireBytes[__startIndex + 2] << 8
                                             | (uint)__wireBytes[__startIndex + 3];
                                        __startIndex += 4;
                                        if( __startIndex + len_gatewayIPAddress > __indexLimit
                                         || len_gatewayIPAddress > int.MaxValue )
                                        {
                                            __bSuccess = false;
                                        }
                                        else
                                        {
                                            if( len_gatewayIPAddress > 1 )
                                            {
                                                gatewayIPAddress = System.Text.Encoding.UTF8.GetString( __wireBytes, __startIndex, (int)len_gatewayIPAddress - 1 );
                                            }
                                            else
                                            {
                                                gatewayIPAddress = String.Empty;
                                            }
                                            __startIndex += (int)len_gatewayIPAddress;
                                        }
                                    }
                                    if( __bSuccess )
                                    {
                                        // After the three address strings, the structure may end
                                        // before the DNS part; otherwise the DNS object reads its
                                        // own part and moves __startIndex past it, and a failure
                                        // there fails the whole read.
                                        if( __startIndex == __indexLimit )
                                        {
                                            __bSuccess = true;
                                        }
                                        else if( !dNSConfig.UnpackWireBytes( __wireBytes, ref __startIndex, __indexLimit ) )
                                        {
                                            __bSuccess = false;
                                        }
                                        else if( __startIndex + 4 > __indexLimit )
                                        {
                                            __bSuccess = (__startIndex == __indexLimit);
                                        }
                                        else
                                        {
                                            useVLAN = !(__wireBytes[__startIndex + 0] == 0
                                                     && __wireBytes[__startIndex + 1] == 0
                                                     && __wireBytes[__startIndex + 2] == 0
                                                     && __wireBytes[__startIndex + 3] == 0);
                                            __startIndex += 4;
                                            if( __startIndex + 4 > __indexLimit )
                                            {
                                                __bSuccess = (__startIndex == __indexLimit);
                                            }
                                            else
                                            {
                                                vLANId = 0
                                                 | (uint)__wireBytes[__startIndex + 0] << 24
                                                 | (uint)__wireBytes[__startIndex + 1] << 16
                                                 | (uint)__wireBytes[__startIndex + 2] << 8
                                                 | (uint)__wireBytes[__startIndex + 3];
                                                __startIndex += 4;
                                                if( __startIndex + 4 > __indexLimit )
                                                {
                                                    __bSuccess = (__startIndex == __indexLimit);
                                                }
                                                else
                                                {
                                                    // The four bytes are cast straight to the enum with
                                                    // no check, so values with no named member are kept
                                                    // as they are.
                                                    provisioningServerHost = (ProvisioningServerHostType)
                                                     ( __wireBytes[__startIndex + 0] << 24
                                                     | __wireBytes[__startIndex + 1] << 16
                                                     | __wireBytes[__startIndex + 2] << 8
                                                     | __wireBytes[__startIndex + 3] );
                                                    __startIndex += 4;
                                                    uint len_manualAddress;
                                                    if( __startIndex + 4 > __indexLimit )
                                                    {
                                                        __bSuccess = (__startIndex == __indexLimit);
                                                    }
                                                    else
                                                    {
                                                        len_manualAddress = 0
                                                             | (uint)__wireBytes[__startIndex + 0] << 24
                                                             | (uint)__wireBytes[__startIndex + 1] << 16
                                                             | (uint)__wireBytes[__startIndex + 2] << 8
                                                             | (uint)__wireBytes[__startIndex + 3];
                                                        __startIndex += 4;
                                                        if( __startIndex + len_manualAddress > __indexLimit
                                                         || len_manualAddress > int.MaxValue )
                                                        {
                                                            __bSuccess = false;
                                                        }
                                                        else
                                                        {
                                                            if( len_manualAddress > 1 )
                                                            {
                                                                manualAddress = System.Text.Encoding.UTF8.GetString( __wireBytes, __startIndex, (int)len_manualAddress - 1 );
                                                            }
                                                            else
                                                            {
                                                                manualAddress = String.Empty;
                                                            }
                                                            __startIndex += (int)len_manualAddress;
                                                        }
                                                    }
                                                    if( __bSuccess )
                                                    {
                                                        if( __startIndex + 2 > __indexLimit )
                                                        {
                                                            __bSuccess = (__startIndex == __indexLimit);
                                                        }
                                                        else
                                                        {
                                                            // The DHCP option is the only 2-byte field, read
                                                            // big-endian: 01 02 gives 258.
                                                            dHCPCustomOption = (ushort)
                                                             ( __wireBytes[__startIndex + 0] << 8
                                                             | __wireBytes[__startIndex + 1] );
                                                            __startIndex += 2;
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
                else
                {
                    __bSuccess = false;
                }
            }
            else
            {
                __bSuccess = false;
            }
            if( __bSuccess )
            {
                // The position advances by the size from the header, not by the bytes actually
                // read, so any bytes left inside the declared size after the last known field are
                // skipped over.
                __index += __structSize;
            }
            return __bSuccess;
        }

        /// <summary>
        /// Allocates exactly WireByteSize bytes, so the packed array starts with its own length as
        /// the header.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int    __structSize = this.WireByteSize;
            byte[] __wireBytes = new byte[__structSize];
            int    __index = 0;
            PackWireBytes( __wireBytes, ref __index, __structSize );
            return __wireBytes;
        }

        /// <summary>
        /// The caller must provide at least WireByteSize bytes of room from __index; writing past
        /// the array end throws IndexOutOfRangeException. On return __index points just after the
        /// structure.
        /// </summary>
        public void PackWireBytes( byte[] __destination, ref int __index )
        {
            PackWireBytes( __destination, ref __index, WireByteSize );
        }

        /// <summary>
        /// __structSize is only written into the header and does not bound the writes, so it must
        /// equal the bytes this method writes, which WireByteSize provides; the field order here
        /// must match UnpackWireBytes exactly.
        /// </summary>
        private void PackWireBytes( byte[] __destination, ref int __index, int __structSize )
        {
            __destination[__index++] = (byte)( __structSize >> 24 & 0xFF );
            __destination[__index++] = (byte)( __structSize >> 16 & 0xFF );
            __destination[__index++] = (byte)( __structSize >> 8 & 0xFF );
            __destination[__index++] = (byte)( __structSize & 0xFF );
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            // Booleans are written as three zero bytes followed by 0 or 1, filling the 4-byte slot
            // the reader expects.
            __destination[__index++] = (byte)( autoIPEnabled ? 1 : 0 );
            byte[] __ip_data = System.Text.Encoding.UTF8.GetBytes( ip );
            int len_ip = __ip_data.Length + 1;
            __destination[__index++] = (byte)( len_ip >> 24 & 0xFF );
            __destination[__index++] = (byte)( len_ip >> 16 & 0xFF );
            __destination[__index++] = (byte)( len_ip >> 8 & 0xFF );
            __destination[__index++] = (byte)( len_ip & 0xFF );
            __ip_data.CopyTo( __destination, __index );
            __index += __ip_data.Length;
            __destination[__index++] = 0;
            byte[] __netmask_data = System.Text.Encoding.UTF8.GetBytes( netmask );
            int len_netmask = __netmask_data.Length + 1;
            __destination[__index++] = (byte)( len_netmask >> 24 & 0xFF );
            __destination[__index++] = (byte)( len_netmask >> 16 & 0xFF );
            __destination[__index++] = (byte)( len_netmask >> 8 & 0xFF );
            __destination[__index++] = (byte)( len_netmask & 0xFF );
            __netmask_data.CopyTo( __destination, __index );
            __index += __netmask_data.Length;
            __destination[__index++] = 0;
            byte[] __gatewayIPAddress_data = System.Text.Encoding.UTF8.GetBytes( gatewayIPAddress );
            int len_gatewayIPAddress = __gatewayIPAddress_data.Length + 1;
            __destination[__index++] = (byte)( len_gatewayIPAddress >> 24 & 0xFF );
            __destination[__index++] = (byte)( len_gatewayIPAddress >> 16 & 0xFF );
            __destination[__index++] = (byte)( len_gatewayIPAddress >> 8 & 0xFF );
            __destination[__index++] = (byte)( len_gatewayIPAddress & 0xFF );
            __gatewayIPAddress_data.CopyTo( __destination, __index );
            __index += __gatewayIPAddress_data.Length;
            __destination[__index++] = 0;
            // The DNS object writes its own part, header included if it has one, and advances
            // __index by the amount it wrote, which must match its WireByteSize for the total to
            // agree with the header.
            dNSConfig.PackWireBytes( __destination, ref __index );
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)( useVLAN ? 1 : 0 );
            __destination[__index++] = (byte)( vLANId >> 24 & 0xFF );
            __destination[__index++] = (byte)( vLANId >> 16 & 0xFF );
            __destination[__index++] = (byte)( vLANId >> 8 & 0xFF );
            __destination[__index++] = (byte)( vLANId & 0xFF );
            // The enum's underlying value is written as a big-endian uint, the inverse of the cast
            // in UnpackWireBytes.
            __destination[__index++] = (byte)( (uint)provisioningServerHost >>24 & 0xFF );
            __destination[__index++] = (byte)( (uint)provisioningServerHost >>16 & 0xFF );
            __destination[__index++] = (byte)( (uint)provisioningServerHost >>8 & 0xFF );
            __destination[__index++] = (byte)( (uint)provisioningServerHost & 0xFF );
            byte[] __manualAddress_data = System.Text.Encoding.UTF8.GetBytes( manualAddress );
            int len_manualAddress = __manualAddress_data.Length + 1;
            __destination[__index++] = (byte)( len_manualAddress >> 24 & 0xFF );
            __destination[__index++] = (byte)( len_manualAddress >> 16 & 0xFF );
            __destination[__index++] = (byte)( len_manualAddress >> 8 & 0xFF );
            __destination[__index++] = (byte)( len_manualAddress & 0xFF );
            __manualAddress_data.CopyTo( __destination, __index );
            __index += __manualAddress_data.Length;
            __destination[__index++] = 0;
            // Written high byte first, matching the 2-byte read at the end of UnpackWireBytes.
            __destination[__index++] = (byte)( dHCPCustomOption >> 8 & 0xFF );
            __destination[__index++] = (byte)( dHCPCustomOption & 0xFF );
        }

        /// <summary>
        /// Builds a flat object keyed by field name, with the DNS settings as a nested node from
        /// their own ToJson; numbers and booleans become JSON numbers and booleans.
        /// </summary>
        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            JsonObject jvalue = new JsonObject();
            jvalue.Add( "autoIPEnabled",                 this.autoIPEnabled );
            jvalue.Add( "ip",                            this.ip );
            jvalue.Add( "netmask",                       this.netmask );
            jvalue.Add( "gatewayIPAddress",              this.gatewayIPAddress );
            jvalue.Add( "dNSConfig",                     this.dNSConfig.ToJson() );
            jvalue.Add( "useVLAN",                       this.useVLAN );
            jvalue.Add( "vLANId",                        this.vLANId );
            // The enum is stored by member name through ToString; a value with no named member
            // becomes its digits as a string, which Enum.Parse in FromJson reads back to the same
            // value.
            jvalue.Add( "provisioningServerHost",        this.provisioningServerHost.ToString() );
            jvalue.Add( "manualAddress",                 this.manualAddress );
            jvalue.Add( "dHCPCustomOption",              this.dHCPCustomOption );
            return jvalue;
        }
    
        /// <summary>
        /// Assigns fields in order through the explicit JsonNode conversions, so a key holding the
        /// wrong JSON kind makes a conversion throw, and fields assigned before that point keep
        /// their new values. The DNS node is passed to the existing DNS object, which reads it in
        /// place.
        /// </summary>
        public void FromJson( JsonNode jvalue )
        {
            autoIPEnabled                 = (bool)  jvalue["autoIPEnabled"];
            ip                            = (string)jvalue["ip"];
            netmask                       = (string)jvalue["netmask"];
            gatewayIPAddress              = (string)jvalue["gatewayIPAddress"];
            dNSConfig.FromJson( jvalue["dNSConfig"] );
            useVLAN                       = (bool)jvalue["useVLAN"];
            vLANId                        = (uint)  jvalue["vLANId"];
            // Enum.Parse accepts a member name or a numeric string and is case-sensitive here; a
            // name that matches no member throws ArgumentException.
            provisioningServerHost        = (ProvisioningServerHostType)Enum.Parse( typeof( ProvisioningServerHostType ), jvalue["provisioningServerHost"].ToString() );
            manualAddress                 = (string)jvalue["manualAddress"];
            dHCPCustomOption              = (ushort)jvalue["dHCPCustomOption"];
        }

        /// <summary>
        /// Compares every field, including the nested DNS settings through their own ValueEquals,
        /// and returns false at the first difference.
        /// </summary>
        public bool ValueEquals( IBAWireStructMarshalingClass __otherObj )
        {
            if( __otherObj == null )
            {
                return false;
            }
            // The direct cast throws InvalidCastException when the argument is a different
            // IBAWireStructMarshalingClass type rather than returning false.
            VoIP2InterfaceConfig other = (VoIP2InterfaceConfig)__otherObj;
            if( this.autoIPEnabled != other.autoIPEnabled )
            {
                return false;
            }
            // String != compares by ordinal value, so strings that differ only in case or Unicode
            // normalization count as different.
            if( this.ip != other.ip )
            {
                return false;
            }
            if( this.netmask != other.netmask )
            {
                return false;
            }
            if( this.gatewayIPAddress != other.gatewayIPAddress )
            {
                return false;
            }
            if( !this.dNSConfig.ValueEquals( other.dNSConfig ) )
            {
                return false;
            }
            if( this.useVLAN != other.useVLAN )
            {
                return false;
            }
            if( this.vLANId != other.vLANId )
            {
                return false;
            }
            if( this.provisioningServerHost != other.provisioningServerHost )
            {
                return false;
            }
            if( this.manualAddress != other.manualAddress )
            {
                return false;
            }
            if( this.dHCPCustomOption != other.dHCPCustomOption )
            {
                return false;
            }
            return true;
        }
    
        private bool autoIPEnabled;
        private string ip;
        private string netmask;
        private string gatewayIPAddress;
        /// <summary>
        /// readonly fixes the reference, not the contents; the DNS settings still change through
        /// UnpackWireBytes and FromJson.
        /// </summary>
        private readonly NetworkManager.DNSConfigType dNSConfig;
        private bool useVLAN;
        private uint vLANId;
        private ProvisioningServerHostType provisioningServerHost;
        private string manualAddress;
        private ushort dHCPCustomOption;
    }

} // end namespace Welvitec.CmdPipe.BOA2.Device
