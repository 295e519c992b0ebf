/*
 * Holds one snapshot of network status: hostname, gateway status text, a list of per-interface
 * entries, a DNS object, on/off flags and three mode enums. It converts that snapshot to and from
 * a big-endian binary form and to and from JSON. Packing and unpacking walk the fields in one
 * fixed order, starting with a 4-byte total size, and the nested list items and DNS object use
 * their own PackWireBytes and UnpackWireBytes. WireByteSize must equal what the private
 * PackWireBytes writes, because PackWireBytes() allocates exactly that many bytes and readers use
 * the size prefix to find where the struct ends.
 */
using System;
using System.Collections.Generic;
using Welvitec.CmdPipe;
using Welvitec.CmdPipe.WireStructMarshaling;
using System.Text;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.NetworkManager
{
    /// <summary>
    /// Implements the wire, JSON and object interfaces from Welvitec.CmdPipe, so the same instance
    /// can be sent in binary form or as JSON.
    /// </summary>
    public sealed class NetworkStatusType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Every field below holds a value carried on the wire, and the order of the fields here
        /// matches the wire order used in WireByteSize, packing, unpacking and ValueEquals.
        /// </summary>
        private UInt32 schemaVersion;
        private string hostname;
        private string defaultGatewayStatus;
        /// <summary>
        /// Readonly with a getter only, so callers and the unpack and JSON readers change the list
        /// in place instead of replacing it.
        /// </summary>
        private readonly System.Collections.Generic.List<NetworkInterfaceStatusWithNameType> networkInterfaceStatusWithName;
        /// <summary>
        /// Readonly like the list; UnpackWireBytes and FromJson fill this one DNS instance in
        /// place.
        /// </summary>
        private readonly DNSConfigType dnsStatus;
        private bool mDNSEnabled;
        private bool telnetDisabled;
        private bool sshDisabled;
        private NetworkPortModeType networkPortMode;
        private bool rstpEnabled;
        private bool httpsEnabled;
        private bool igmpEnabled;
        private WhSwitchPortModeType switchPortMode;
        private VltSwitchPortModeType volteraSwitchPortMode;

        /// <summary>
        /// These defaults are also what a freshly built instance keeps for any trailing field that
        /// a shorter wire struct leaves out, because unpacking stops early without touching the
        /// remaining fields.
        /// </summary>
        public NetworkStatusType()
        {
            schemaVersion = 0;
            hostname = string.Empty;
            defaultGatewayStatus = string.Empty;
            networkInterfaceStatusWithName = new System.Collections.Generic.List<NetworkInterfaceStatusWithNameType>();
            dnsStatus = new DNSConfigType();
            mDNSEnabled = false;
            telnetDisabled = false;
            sshDisabled = false;
            networkPortMode = NetworkPortModeType.INVALID_NETWORKPORTMODETYPE;
            rstpEnabled = false;
            httpsEnabled = false;
            igmpEnabled = false;
            switchPortMode = WhSwitchPortModeType.SWITCH_PORT_MODE_CONTROL_AND_MEDIA;
            volteraSwitchPortMode = VltSwitchPortModeType.SWITCH_PORT_MODE_VLT_CONTROL_AND_MEDIA;
        }
        #region Properties
        public UInt32 SchemaVersion { get { return schemaVersion; } set { schemaVersion = value; } }
        public string Hostname { get { return hostname; } set { hostname = value; } }
        public string DefaultGatewayStatus { get { return defaultGatewayStatus; } set { defaultGatewayStatus = value; } }
        /// <summary>
        /// Returns the live list, so adding or removing entries here changes what is packed, sized,
        /// compared and converted to JSON.
        /// </summary>
        public System.Collections.Generic.List<NetworkInterfaceStatusWithNameType> NetworkInterfaceStatusWithName { get { return networkInterfaceStatusWithName; } }
        public DNSConfigType DnsStatus { get { return dnsStatus; } }
        public bool MDNSEnabled { get { return mDNSEnabled; } set { mDNSEnabled = value; } }
        public bool TelnetDisabled { get { return telnetDisabled; } set { telnetDisabled = value; } }
        public bool SshDisabled { get { return sshDisabled; } set { sshDisabled = value; } }
        public NetworkPortModeType NetworkPortMode { get { return networkPortMode; } set { networkPortMode = value; } }
        public bool RstpEnabled { get { return rstpEnabled; } set { rstpEnabled = value; } }
        public bool HttpsEnabled { get { return httpsEnabled; } set { httpsEnabled = value; } }
        public bool IgmpEnabled { get { return igmpEnabled; } set { igmpEnabled = value; } }
        public WhSwitchPortModeType SwitchPortMode { get { return switchPortMode; } set { switchPortMode = value; } }
        public VltSwitchPortModeType VolteraSwitchPortMode { get { return volteraSwitchPortMode; } set { volteraSwitchPortMode = value; } }
        #endregion
        #region WireStruct Marshaling Interface

        /// <summary>
        /// Recomputed on every read by encoding both strings to UTF-8 and summing the list items,
        /// so its cost grows with the list and the string lengths.
        /// </summary>
        public int WireByteSize
        {
            get
            {
                // Each string costs its UTF-8 byte count plus 5: a 4-byte length prefix and one
                // trailing NUL byte. For example, hostname "gw1" takes 8 bytes: the length 4, then
                // 'g', 'w', '1' and 0. Each bool and enum takes a fixed 4 bytes, 36 bytes for the
                // nine of them.
                return
                    // Struct size field
                    4 +
                    // Schema Version
                    4 +
                    (System.Text.Encoding.UTF8.GetBytes(hostname).Length + 5) +
                    (System.Text.Encoding.UTF8.GetBytes(defaultGatewayStatus).Length + 5) +
                    __MemberSizeHelper1(networkInterfaceStatusWithName) +
                    dnsStatus.WireByteSize +
                    4 + // Bool mDNSEnabled
                    4 + // Bool telnetDisabled
                    4 + // Bool sshDisabled
                    4 + // Enum networkPortMode
                    4 + // Bool rstpEnabled
                    4 + // Bool httpsEnabled
                    4 + // Bool igmpEnabled
                    4 + // Enum switchPortMode
                    4 + // Enum volteraSwitchPortMode
                    0;
            }
        }
        /// <summary>
        /// False because the strings, the interface list and possibly the DNS object change in size
        /// from one instance to the next.
        /// </summary>
        public bool SizeIsConstant { get { return false; } }
        public Type ValueType()
        {
            return typeof(NetworkStatusType);
        }
        public object AsValue() { return this; }
        /// <summary>
        /// Unpacks a buffer that holds this struct alone, reading from offset 0 up to the end of
        /// the array.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __currentIndex = 0;
            return UnpackWireBytes(__wireBytes,
                ref __currentIndex, __wireBytes.Length);
        }
        /// <summary>
        /// On success, __index moves forward by the declared struct size and not by the bytes
        /// actually read, so trailing bytes from fields this code does not know are skipped. On
        /// failure, __index is left unchanged, but fields parsed before the failure keep their new
        /// values.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes,
            ref int __index, int __indexLimit)
        {
            // Works on a local cursor so the caller's __index moves only after the whole struct is
            // accepted.
            int __currentIndex = __index;

            // Stays 0 on the early-failure paths; it is used to advance __index only when __retVal
            // is true.
            int __structSize = 0;
            bool __retVal = false;
            // The first four bytes are the total struct size in big-endian order and include these
            // four bytes themselves.
            if (__currentIndex + 4 <= __indexLimit)
            {
                // A size with the top bit set becomes a negative int here and then fails the > 4
                // check below.
                __structSize = (__wireBytes[__currentIndex] << 24) |
                (__wireBytes[__currentIndex + 1] << 16) |
                (__wireBytes[__currentIndex + 2] << 8) |
                __wireBytes[__currentIndex + 3];
                __currentIndex += 4;
                // The struct must hold more than its own size field and fit inside the caller's
                // limit. For example, with __index 10, size 60 and limit 100, the check passes and
                // the limit narrows to 70.
                if (__structSize > 4 &&
                    (__index + __structSize) <= __indexLimit)
                {
                    // From here on, all reads are bounded by the end of this struct and not by the
                    // end of the caller's buffer.
                    __indexLimit = __index + __structSize;
                    // This pattern repeats for every fixed-width field: if fewer than 4 bytes
                    // remain, the struct counts as valid only if it ends exactly here. Fields that
                    // are left out keep their current values, while a partial field leftover makes
                    // unpacking fail.
                    if (__currentIndex + 4 > __indexLimit)
                    {
                        __retVal = (__currentIndex == __indexLimit);
                        goto EndOfDeserialization;
                    }
                    this.schemaVersion = (UInt32)(__wireBytes[__currentIndex] << 24 |
                        (__wireBytes[__currentIndex + 1] << 16) |
                        (__wireBytes[__currentIndex + 2] << 8) |
                        (__wireBytes[__currentIndex + 3]));
                    __currentIndex += 4;
                    if (__currentIndex + 4 > __indexLimit)
                    {
                        __retVal = (__currentIndex == __indexLimit);
                        goto EndOfDeserialization;
                    }
                    // The string length counts the trailing NUL, matching the +1 written by the
                    // packer.
                    UInt32 hostname_BufferLength =
                        (UInt32)(__wireBytes[__currentIndex] << 24 |
                        (__wireBytes[__currentIndex + 1] << 16) |
                        (__wireBytes[__currentIndex + 2] << 8) |
                        (__wireBytes[__currentIndex + 3]));
                    __currentIndex += 4;
                    // The addition is widened to long so a huge uint length cannot wrap around and
                    // pass the bounds check. A string running past the struct end makes unpacking
                    // fail rather than count as a short struct.
                    if (__currentIndex + (long)hostname_BufferLength > __indexLimit)
                    {
                        __retVal = false;
                        goto EndOfDeserialization;
                    }

                    // A length of 0 or 1 gives an empty string. Otherwise the last byte, the NUL,
                    // is dropped before UTF-8 decoding.
                    if (hostname_BufferLength > 1)
                    {
                        this.hostname = System.Text.Encoding.UTF8.GetString(__wireBytes,
                            __currentIndex, (int)hostname_BufferLength - 1);
                    }
                    else
                    {
                        this.hostname = string.Empty;
                    }
                    // Steps over the whole buffer, NUL included, so a length of 0 advances by
                    // nothing.
                    __currentIndex += (int)hostname_BufferLength;
                    if (__currentIndex + 4 > __indexLimit)
                    {
                        __retVal = (__currentIndex == __indexLimit);
                        goto EndOfDeserialization;
                    }
                    UInt32 defaultGatewayStatus_BufferLength =
                        (UInt32)(__wireBytes[__currentIndex] << 24 |
                        (__wireBytes[__currentIndex + 1] << 16) |
                        (__wireBytes[__currentIndex + 2] << 8) |
                        (__wireBytes[__currentIndex + 3]));
                    __currentIndex += 4;
                    if (__currentIndex + (long)defaultGatewayStatus_BufferLength > __indexLimit)
                    {
                        __retVal = false;
                        goto EndOfDeserialization;
                    }

                    if (defaultGatewayStatus_BufferLength > 1)
                    {
                        this.defaultGatewayStatus = System.Text.Encoding.UTF8.GetString(__wireBytes,
                            __currentIndex, (int)defaultGatewayStatus_BufferLength - 1);
                    }
                    else
                    {
                        this.defaultGatewayStatus = string.Empty;
                    }
                    __currentIndex += (int)defaultGatewayStatus_BufferLength;
                    // The list and the DNS object are optional at the end of the struct only if it
                    // stops exactly on this boundary. Once any bytes follow, those nested parts
                    // must unpack fully.
                    if (__currentIndex == __indexLimit)
                    {
                        __retVal = true;
                        goto EndOfDeserialization;
                    }
                    // New items are added to the existing list, which is not cleared first, so
                    // unpacking into an instance that already has entries keeps them.
                    if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit,
                        this.networkInterfaceStatusWithName))
                    {
                        __retVal = false;
                        goto EndOfDeserialization;
                    }
                    if (__currentIndex == __indexLimit)
                    {
                        __retVal = true;
                        goto EndOfDeserialization;
                    }
                    // The nested DNS struct reads its own size prefix and is bounded by this
                    // struct's narrowed limit.
                    if (!dnsStatus.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        __retVal = false;
                        goto EndOfDeserialization;
                    }
                    if (__currentIndex + 4 > __indexLimit)
                    {
                        __retVal = (__currentIndex == __indexLimit);
                        goto EndOfDeserialization;
                    }
                    // Any nonzero byte among the four reads as true, although the packer only ever
                    // writes 0 or 1 in the last byte.
                    this.mDNSEnabled = __wireBytes[__currentIndex] != 0 ||
                        __wireBytes[__currentIndex + 1] != 0 ||
                        __wireBytes[__currentIndex + 2] != 0 ||
                        __wireBytes[__currentIndex + 3] != 0;
                    __currentIndex += 4;
                    if (__currentIndex + 4 > __indexLimit)
                    {
                        __retVal = (__currentIndex == __indexLimit);
                        goto EndOfDeserialization;
                    }
                    this.telnetDisabled = __wireBytes[__currentIndex] != 0 ||
                        __wireBytes[__currentIndex + 1] != 0 ||
                        __wireBytes[__currentIndex + 2] != 0 ||
                        __wireBytes[__currentIndex + 3] != 0;
                    __currentIndex += 4;
                    if (__currentIndex + 4 > __indexLimit)
                    {
                        __retVal = (__currentIndex == __indexLimit);
                        goto EndOfDeserialization;
                    }
                    this.sshDisabled = __wireBytes[__currentIndex] != 0 ||
                        __wireBytes[__currentIndex + 1] != 0 ||
                        __wireBytes[__currentIndex + 2] != 0 ||
                        __wireBytes[__currentIndex + 3] != 0;
                    __currentIndex += 4;
                    if (__currentIndex + 4 > __indexLimit)
                    {
                        __retVal = (__currentIndex == __indexLimit);
                        goto EndOfDeserialization;
                    }
                    // The enum is read as a big-endian int and cast with no check that the value
                    // is a defined member.
                    this.networkPortMode = (NetworkPortModeType)(__wireBytes[__currentIndex] << 24 |
                        (__wireBytes[__currentIndex + 1] << 16) |
                        (__wireBytes[__currentIndex + 2] << 8) |
                        (__wireBytes[__currentIndex + 3]));
                    __currentIndex += 4;
                    if (__currentIndex + 4 > __indexLimit)
                    {
                        __retVal = (__currentIndex == __indexLimit);
                        goto EndOfDeserialization;
                    }
                    this.rstpEnabled = __wireBytes[__currentIndex] != 0 ||
                        __wireBytes[__currentIndex + 1] != 0 ||
                        __wireBytes[__currentIndex + 2] != 0 ||
                        __wireBytes[__currentIndex + 3] != 0;
                    __currentIndex += 4;
                    if (__currentIndex + 4 > __indexLimit)
                    {
                        __retVal = (__currentIndex == __indexLimit);
                        goto EndOfDeserialization;
                    }
                    this.httpsEnabled = __wireBytes[__currentIndex] != 0 ||
                        __wireBytes[__currentIndex + 1] != 0 ||
                        __wireBytes[__currentIndex + 2] != 0 ||
                        __wireBytes[__currentIndex + 3] != 0;
                    __currentIndex += 4;
                    if (__currentIndex + 4 > __indexLimit)
                    {
                        __retVal = (__currentIndex == __indexLimit);
                        goto EndOfDeserialization;
                    }
                    this.igmpEnabled = __wireBytes[__currentIndex] != 0 ||
                        __wireBytes[__currentIndex + 1] != 0 ||
                        __wireBytes[__currentIndex + 2] != 0 ||
                        __wireBytes[__currentIndex + 3] != 0;
                    __currentIndex += 4;
                    if (__currentIndex + 4 > __indexLimit)
                    {
                        __retVal = (__currentIndex == __indexLimit);
                        goto EndOfDeserialization;
                    }
                    this.switchPortMode = (WhSwitchPortModeType)(__wireBytes[__currentIndex] << 24 |
                        (__wireBytes[__currentIndex + 1] << 16) |
                        (__wireBytes[__currentIndex + 2] << 8) |
                        (__wireBytes[__currentIndex + 3]));
                    __currentIndex += 4;
                    if (__currentIndex + 4 > __indexLimit)
                    {
                        __retVal = (__currentIndex == __indexLimit);
                        goto EndOfDeserialization;
                    }
                    this.volteraSwitchPortMode = (VltSwitchPortModeType)(__wireBytes[__currentIndex] << 24 |
                        (__wireBytes[__currentIndex + 1] << 16) |
                        (__wireBytes[__currentIndex + 2] << 8) |
                        (__wireBytes[__currentIndex + 3]));
                    __currentIndex += 4;
                    // Reached only after all the known fields are read; any bytes left before the
                    // struct end are ignored.
                    __retVal = true;
                }
            }
        EndOfDeserialization:
            if (__retVal)
            {
                // Advances by the declared size, so the caller lands on the next struct even when
                // this one carried extra trailing bytes.
                __index = __index + __structSize;
            }
            return __retVal;
        }
        /// <summary>
        /// Packs into a new array sized exactly by WireByteSize, starting at offset 0.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            byte[] __wireBytes = new byte[__structSize];
            int __index = 0;
            PackWireBytes(__wireBytes, ref __index, __structSize);
            return __wireBytes;
        }

        /// <summary>
        /// Writes at __index and advances it by WireByteSize; the caller must provide that much
        /// room from __index onward.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// __structSize is written as the leading prefix and must equal the number of bytes the
        /// rest of this method writes, or readers will find the wrong struct end.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;
            __destination[__index++] = (byte)(schemaVersion >> 24);
            __destination[__index++] = (byte)(schemaVersion >> 16);
            __destination[__index++] = (byte)(schemaVersion >> 8);
            __destination[__index++] = (byte)schemaVersion;
            // Strings are encoded here a second time, after WireByteSize, so a string changed
            // between the two calls would make the prefix disagree with the bytes written.
            byte[] hostnameStringBytes = System.Text.Encoding.UTF8.GetBytes(hostname);
            // The written length includes the trailing NUL added after the bytes, which is what
            // the unpacker expects when it drops the last byte.
            Int32 hostnameStringLength = hostnameStringBytes.Length + 1;
            __destination[__index++] = (byte)(hostnameStringLength >> 24);
            __destination[__index++] = (byte)(hostnameStringLength >> 16);
            __destination[__index++] = (byte)(hostnameStringLength >> 8);
            __destination[__index++] = (byte)hostnameStringLength;
            hostnameStringBytes.CopyTo(__destination, __index);
            __index += hostnameStringBytes.Length;
            __destination[__index++] = 0;
            byte[] defaultGatewayStatusStringBytes = System.Text.Encoding.UTF8.GetBytes(defaultGatewayStatus);
            Int32 defaultGatewayStatusStringLength = defaultGatewayStatusStringBytes.Length + 1;
            __destination[__index++] = (byte)(defaultGatewayStatusStringLength >> 24);
            __destination[__index++] = (byte)(defaultGatewayStatusStringLength >> 16);
            __destination[__index++] = (byte)(defaultGatewayStatusStringLength >> 8);
            __destination[__index++] = (byte)defaultGatewayStatusStringLength;
            defaultGatewayStatusStringBytes.CopyTo(__destination, __index);
            __index += defaultGatewayStatusStringBytes.Length;
            __destination[__index++] = 0;
            // Writes a 4-byte item count and then each item packed with its own size prefix.
            __PackHelper1(networkInterfaceStatusWithName, __destination, ref __index);
            dnsStatus.PackWireBytes(__destination, ref __index);
            // Each bool takes 4 bytes: three zero bytes, then 1 or 0.
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(mDNSEnabled ? 1 : 0);
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(telnetDisabled ? 1 : 0);
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(sshDisabled ? 1 : 0);
            // Each enum is written as its int value in big-endian order, the layout the unpacker
            // reads back.
            __destination[__index++] = (byte)((int)networkPortMode >> 24);
            __destination[__index++] = (byte)((int)networkPortMode >> 16);
            __destination[__index++] = (byte)((int)networkPortMode >> 8);
            __destination[__index++] = (byte)((int)networkPortMode);
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(rstpEnabled ? 1 : 0);
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(httpsEnabled ? 1 : 0);
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(igmpEnabled ? 1 : 0);
            __destination[__index++] = (byte)((int)switchPortMode >> 24);
            __destination[__index++] = (byte)((int)switchPortMode >> 16);
            __destination[__index++] = (byte)((int)switchPortMode >> 8);
            __destination[__index++] = (byte)((int)switchPortMode);
            __destination[__index++] = (byte)((int)volteraSwitchPortMode >> 24);
            __destination[__index++] = (byte)((int)volteraSwitchPortMode >> 16);
            __destination[__index++] = (byte)((int)volteraSwitchPortMode >> 8);
            __destination[__index++] = (byte)((int)volteraSwitchPortMode);
        }

        #endregion WireStruct Marshaling Interface

        #region JSON Marshaling Interface


        /// <summary>
        /// Enums are written as their names through ToString, while the list becomes an array of
        /// each item's own JSON and the DNS object becomes a nested object.
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject()
            {
                { "schemaVersion", this.schemaVersion },
                { "hostname", this.hostname },
                { "defaultGatewayStatus", this.defaultGatewayStatus },
                { "networkInterfaceStatusWithName", __ToJsonHelper1(this.networkInterfaceStatusWithName) },
                { "dnsStatus", this.dnsStatus.ToJson() },
                { "mDNSEnabled", this.mDNSEnabled },
                { "telnetDisabled", this.telnetDisabled },
                { "sshDisabled", this.sshDisabled },
                { "networkPortMode", this.networkPortMode.ToString() },
                { "rstpEnabled", this.rstpEnabled },
                { "httpsEnabled", this.httpsEnabled },
                { "igmpEnabled", this.igmpEnabled },
                { "switchPortMode", this.switchPortMode.ToString() },
                { "volteraSwitchPortMode", this.volteraSwitchPortMode.ToString() },
            };   
        }

        /// <summary>
        /// Reads every key that ToJson writes and converts each value with an explicit cast.
        /// Interface entries are added to the existing list without clearing it, as in binary
        /// unpacking.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            this.schemaVersion = (UInt32)jvalue["schemaVersion"];
            this.hostname = (string)jvalue["hostname"];
            this.defaultGatewayStatus = (string)jvalue["defaultGatewayStatus"];
            __FromJsonHelper1(jvalue["networkInterfaceStatusWithName"], this.networkInterfaceStatusWithName);
            this.dnsStatus.FromJson(jvalue["dnsStatus"]);
            this.mDNSEnabled = (bool)jvalue["mDNSEnabled"];
            this.telnetDisabled = (bool)jvalue["telnetDisabled"];
            this.sshDisabled = (bool)jvalue["sshDisabled"];
            // The node's text goes through Enum.Parse, which accepts the member names that ToJson
            // produces.
            this.networkPortMode = (NetworkPortModeType)Enum.Parse(typeof(NetworkPortModeType), jvalue["networkPortMode"].ToString());
            this.rstpEnabled = (bool)jvalue["rstpEnabled"];
            this.httpsEnabled = (bool)jvalue["httpsEnabled"];
            this.igmpEnabled = (bool)jvalue["igmpEnabled"];
            this.switchPortMode = (WhSwitchPortModeType)Enum.Parse(typeof(WhSwitchPortModeType), jvalue["switchPortMode"].ToString());
            this.volteraSwitchPortMode = (VltSwitchPortModeType)Enum.Parse(typeof(VltSwitchPortModeType), jvalue["volteraSwitchPortMode"].ToString());
        }

        /// <summary>
        /// Keeps the list order, so the array index matches the list position.
        /// </summary>
        private JsonNode __ToJsonHelper1(System.Collections.Generic.List<NetworkInterfaceStatusWithNameType> __member)
        {
            JsonArray __jarray = new JsonArray();
            foreach (NetworkInterfaceStatusWithNameType __value in __member)
            {
                __jarray.Add(__value.ToJson());
            }
            return __jarray;
        }
        /// <summary>
        /// Casts the node to JsonArray, so the value under this key must be a JSON array. Each
        /// element is read into a new item and appended in order.
        /// </summary>
        private void __FromJsonHelper1(JsonNode jvalue,
            System.Collections.Generic.List<NetworkInterfaceStatusWithNameType> __l)
        {
            foreach (JsonNode __jval in (JsonArray)jvalue)
            {
                NetworkInterfaceStatusWithNameType __oval = new NetworkInterfaceStatusWithNameType();
                __oval.FromJson(__jval);
                __l.Add(__oval);
            }
        }

        /// <summary>
        /// Compares the fields in wire order and stops at the first difference; strings are
        /// compared with ordinal ==.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            // A direct cast, so passing another wire struct type throws instead of returning
            // false.
            NetworkStatusType __sequenceType = (NetworkStatusType)__otherObj;
            if (this.schemaVersion != __sequenceType.schemaVersion)
            {
                return false;
            }
            if (this.hostname != __sequenceType.hostname)
            {
                return false;
            }
            if (this.defaultGatewayStatus != __sequenceType.defaultGatewayStatus)
            {
                return false;
            }
            // The lists match only if they have the same length and every pair at the same
            // position is value-equal.
            if (!__CompareHelper1(this.networkInterfaceStatusWithName, __sequenceType.networkInterfaceStatusWithName))
            {
                return false;
            }
            if (!this.dnsStatus.ValueEquals(__sequenceType.dnsStatus))
            {
                return false;
            }
            if (this.mDNSEnabled != __sequenceType.mDNSEnabled)
            {
                return false;
            }
            if (this.telnetDisabled != __sequenceType.telnetDisabled)
            {
                return false;
            }
            if (this.sshDisabled != __sequenceType.sshDisabled)
            {
                return false;
            }
            if (this.networkPortMode != __sequenceType.networkPortMode)
            {
                return false;
            }
            if (this.rstpEnabled != __sequenceType.rstpEnabled)
            {
                return false;
            }
            if (this.httpsEnabled != __sequenceType.httpsEnabled)
            {
                return false;
            }
            if (this.igmpEnabled != __sequenceType.igmpEnabled)
            {
                return false;
            }
            if (this.switchPortMode != __sequenceType.switchPortMode)
            {
                return false;
            }
            if (this.volteraSwitchPortMode != __sequenceType.volteraSwitchPortMode)
            {
                return false;
            }
            return true;
        }

        #endregion
        #region Private Members
        /// <summary>
        /// Matches what __PackHelper1 writes: 4 bytes for the count plus each item's own size. An
        /// empty list therefore costs 4 bytes.
        /// </summary>
        private int __MemberSizeHelper1(
            System.Collections.Generic.List<NetworkInterfaceStatusWithNameType> __member)
        {
            int __size = 4;
            foreach (NetworkInterfaceStatusWithNameType __listVal in __member)
            {
                __size += __listVal.WireByteSize;
            }
            return __size;
        }


        /// <summary>
        /// Returns false if there are fewer than 4 bytes for the count, or if any item fails to
        /// unpack. Items read before a failure stay in the list.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex,
            int __indexLimit,
            System.Collections.Generic.List<NetworkInterfaceStatusWithNameType> __sequenceList)
        {
            bool __retVal = true;
            if (__currentIndex + 4 <= __indexLimit)
            {
                UInt32 __uintNumItems = (UInt32)(
                        (__wireBytes[__currentIndex] << 24) |
                        (__wireBytes[__currentIndex + 1] << 16) |
                        (__wireBytes[__currentIndex + 2] << 8) |
                        __wireBytes[__currentIndex + 3]);
                __currentIndex += 4;
                // The counter is a long, so any uint count can be compared without wrapping the
                // counter.
                for (long __counter = 0; __counter < __uintNumItems; __counter++)
                {
                    NetworkInterfaceStatusWithNameType __seqVal = new NetworkInterfaceStatusWithNameType();
                    // Stops before unpacking an item when no bytes remain, so a count larger than
                    // the data makes this method fail.
                    if (__currentIndex == __indexLimit)
                    {
                        return false;
                    }
                    if (!__seqVal.UnpackWireBytes(__wireBytes, ref __currentIndex,
                        __indexLimit))
                    {
                        return false;
                    }
                    // Each item's own UnpackWireBytes has already moved __currentIndex past that
                    // item's declared size.
                    __sequenceList.Add(__seqVal);
                }
                return __retVal;
            }
            return false;
        }

        /// <summary>
        /// Writes the count as a big-endian int, then each item with its own size prefix, in list
        /// order.
        /// </summary>
        private void __PackHelper1(System.Collections.Generic.List<NetworkInterfaceStatusWithNameType> __member,
            byte[] __destination, ref int __index)
        {
            int __numItems = __member.Count;
            __destination[__index++] = (byte)(__numItems >> 24);
            __destination[__index++] = (byte)(__numItems >> 16);
            __destination[__index++] = (byte)(__numItems >> 8);
            __destination[__index++] = (byte)(__numItems);
            foreach (NetworkInterfaceStatusWithNameType __listVal in __member)
            {
                __listVal.PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>
        /// Walks both sequences together, so it works on any IEnumerable and never needs to compare
        /// their counts.
        /// </summary>
        private bool __CompareHelper1(
            System.Collections.Generic.IEnumerable<NetworkInterfaceStatusWithNameType> __item1,
            System.Collections.Generic.IEnumerable<NetworkInterfaceStatusWithNameType> __item2)
        {
            System.Collections.Generic.IEnumerator<NetworkInterfaceStatusWithNameType>
                __enumeratorM = __item1.GetEnumerator();
            System.Collections.Generic.IEnumerator<NetworkInterfaceStatusWithNameType>
                __enumeratorL = __item2.GetEnumerator();
            try
            {
                while (__enumeratorM.MoveNext())
                {
                    // The first sequence still has an item but the second has run out, so the
                    // second is shorter.
                    if(!__enumeratorL.MoveNext())
                    {
                        return false;
                    }
                    if(!__enumeratorM.Current.ValueEquals(__enumeratorL.Current))
                    {
                        return false;
                    }
                }
                // The first sequence has run out; any further item in the second means it is
                // longer.
                if (__enumeratorL.MoveNext())
                {
                    return false;
                }
                return true;
            }
            finally
            {
                // Runs on every return path, including the early ones inside the loop.
                __enumeratorM.Dispose();
                __enumeratorL.Dispose();
            }
        }

        #endregion Private Members
    }

}
