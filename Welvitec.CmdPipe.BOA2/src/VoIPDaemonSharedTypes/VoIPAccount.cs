/*
 * Holds one VoIP account's settings and converts them to and from a big-endian binary record and a
 * JSON object. WireByteSize computes the exact record length. PackWireBytes writes that length as
 * a leading 4-byte size and then every field in a fixed order. UnpackWireBytes reads the same
 * order back and stays within that declared size. The VoIPServer list and the VoIPAuthInfo member
 * are written and read by their own methods inside this record, so their sizes count toward the
 * outer size. Unpacking and FromJson write into the existing instance rather than building a new
 * one.
 */
namespace Welvitec.CmdPipe.BOA2.VoIPDaemonSharedTypes
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Text.Json.Nodes;
    
    
    public sealed class VoIPAccount : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        
        /// <summary>
        /// Each of the three strings goes on the wire as a 4-byte big-endian length, then its UTF-8
        /// bytes, then one zero byte. The length counts that zero byte, so "bob" takes 4 + 3 + 1 =
        /// 8 bytes.
        /// </summary>
        private string user;
        
        private string displayName;
        
        private string domain;
        
        /// <summary>
        /// Each bool field takes 4 bytes on the wire: three zero bytes and then 0 or 1.
        /// </summary>
        private bool dnsSrv;
        
        /// <summary>
        /// Readonly, so Proxies always hands out this same list. Unpacking and FromJson add their
        /// decoded entries to it.
        /// </summary>
        private readonly List<VoIPServer> proxies;
        
        /// <summary>
        /// Written as the enum's int value in 4 big-endian bytes. The constructor starts it at the
        /// INVALID_ member.
        /// </summary>
        private VoIPProxyVendor vendor;
        
        /// <summary>
        /// Owned and never replaced. Its own size-prefixed record is nested inside this one on the
        /// wire.
        /// </summary>
        private readonly VoIPAuthInfo auth;
        
        private VoIPTransportType transport;
        
        /// <summary>
        /// Takes 2 big-endian bytes on the wire, so values run from 0 to 65535.
        /// </summary>
        private ushort regInterval;
        
        /// <summary>
        /// Takes a single byte on the wire and is the only field that is not 2 or 4 bytes wide.
        /// </summary>
        private byte avpfInterval;
        
        private bool sipsUri;
        
        private bool avpf;
        
        private bool reqRegister;
        
        private bool pubPresenceInfo;
        
        private bool outboundProxy;
        
        /// <summary>
        /// Starts every string as empty rather than null, because WireByteSize and packing pass
        /// each string to Encoding.UTF8.GetBytes. A fresh instance packs to 39 + 5 + 5 + 5 + 4
        /// (empty proxy count) + 14 (empty auth) = 72 bytes.
        /// </summary>
        public VoIPAccount()
        {
            this.user = string.Empty;
            this.displayName = string.Empty;
            this.domain = string.Empty;
            this.dnsSrv = false;
            this.proxies = new List<VoIPServer>();
            this.vendor = VoIPProxyVendor.INVALID_VOIPPROXYVENDOR;
            this.auth = new VoIPAuthInfo();
            this.transport = VoIPTransportType.INVALID_VOIPTRANSPORTTYPE;
            this.regInterval = 0;
            this.avpfInterval = 0;
            this.sipsUri = false;
            this.avpf = false;
            this.reqRegister = false;
            this.pubPresenceInfo = false;
            this.outboundProxy = false;
        }
        
        public string User
        {
            get
            {
                return this.user;
            }
            set
            {
                this.user = value;
            }
        }
        
        public string DisplayName
        {
            get
            {
                return this.displayName;
            }
            set
            {
                this.displayName = value;
            }
        }
        
        public string Domain
        {
            get
            {
                return this.domain;
            }
            set
            {
                this.domain = value;
            }
        }
        
        public bool DnsSrv
        {
            get
            {
                return this.dnsSrv;
            }
            set
            {
                this.dnsSrv = value;
            }
        }
        
        /// <summary>
        /// Returns the live list, so callers add or remove servers here. Those changes show up in
        /// WireByteSize and in the next pack.
        /// </summary>
        public global::System.Collections.Generic.List<VoIPServer> Proxies
        {
            get
            {
                return this.proxies;
            }
        }
        
        public VoIPProxyVendor Vendor
        {
            get
            {
                return this.vendor;
            }
            set
            {
                this.vendor = value;
            }
        }
        
        /// <summary>
        /// Returns the owned VoIPAuthInfo, so callers edit credentials on that object itself.
        /// </summary>
        public VoIPAuthInfo Auth
        {
            get
            {
                return this.auth;
            }
        }
        
        public VoIPTransportType Transport
        {
            get
            {
                return this.transport;
            }
            set
            {
                this.transport = value;
            }
        }
        
        public ushort RegInterval
        {
            get
            {
                return this.regInterval;
            }
            set
            {
                this.regInterval = value;
            }
        }
        
        public byte AvpfInterval
        {
            get
            {
                return this.avpfInterval;
            }
            set
            {
                this.avpfInterval = value;
            }
        }
        
        public bool SipsUri
        {
            get
            {
                return this.sipsUri;
            }
            set
            {
                this.sipsUri = value;
            }
        }
        
        public bool Avpf
        {
            get
            {
                return this.avpf;
            }
            set
            {
                this.avpf = value;
            }
        }
        
        public bool ReqRegister
        {
            get
            {
                return this.reqRegister;
            }
            set
            {
                this.reqRegister = value;
            }
        }
        
        public bool PubPresenceInfo
        {
            get
            {
                return this.pubPresenceInfo;
            }
            set
            {
                this.pubPresenceInfo = value;
            }
        }
        
        public bool OutboundProxy
        {
            get
            {
                return this.outboundProxy;
            }
            set
            {
                this.outboundProxy = value;
            }
        }
        
        /// <summary>
        /// 39 covers the fixed-width parts: 4 for the leading size, 4 for dnsSrv, 4 for vendor, 4
        /// for transport, 2 for regInterval, 1 for avpfInterval and 4 for each of the five trailing
        /// bools. Each string adds its UTF-8 length plus 5 (prefix and terminator). The proxy list
        /// adds 4 plus each server's own size, and auth adds its own size. For example, user "bob"
        /// with everything else empty gives 39 + 8 + 5 + 5 + 4 + 14 = 75.
        /// </summary>
        public int WireByteSize
        {
            get
            {
                return 39 + (Encoding.UTF8.GetBytes(this.user).Length + 5) + (Encoding.UTF8.GetBytes(this.displayName).Length + 5) + (Encoding.UTF8.GetBytes(this.domain).Length + 5) + this.__MemberSizeHelper1(this.proxies) + this.auth.WireByteSize;
            }
        }
        
        /// <summary>
        /// False because the strings and the proxy list change the record length.
        /// </summary>
        public bool SizeIsConstant
        {
            get
            {
                return false;
            }
        }
        
        public Type ValueType()
        {
            return typeof(VoIPAccount);
        }
        
        public object AsValue()
        {
            return this;
        }
        
        /// <summary>
        /// Decodes a record that starts at offset 0, treating the whole array as available. The
        /// final index is thrown away, so any bytes after the record are ignored.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int I = 0;
            return this.UnpackWireBytes(__wireBytes, ref I, __wireBytes.Length);
        }
        
        /// <summary>
        /// Reads the record starting at __index and never goes past __indexLimit. On success it
        /// moves __index forward by the declared record size and returns true. Fields are assigned
        /// as they are read, so a failure part-way leaves earlier fields already overwritten and
        /// __index unchanged. A record that ends cleanly before its last field still succeeds, and
        /// the fields it leaves out keep their current values.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;
            // At least 4 bytes are needed to read the leading size.
            bool __unpackComplete = (__currentIndex + 4) <= __indexLimit;
            if (__unpackComplete)
            {
                // Assembles a big-endian int. A first byte of 0x80 or more makes it negative,
                // which the next check rejects.
                __structSize = (__wireBytes[__currentIndex] << 24) | (__wireBytes[(__currentIndex + 1)] << 16) | (__wireBytes[(__currentIndex + 2)] << 8) | __wireBytes[(__currentIndex + 3)];
                __currentIndex += 4;
                // A size of 4 or less cannot hold any field, and a size that runs past the
                // caller's limit cannot be trusted, so both fail.
                if (((__structSize <= 4) 
                            || ((__index + __structSize) > __indexLimit)))
                {
                    __unpackComplete = false;
                }
                else
                {
                    // From here on the limit is the record's own end. Nested proxy and auth
                    // records therefore cannot read past it.
                    __indexLimit = __index + __structSize;
                    // This pattern repeats before every field. If the next field does not fit, the
                    // record only counts as complete when the cursor sits exactly at its end. For
                    // example, the 9 bytes 00 00 00 09 00 00 00 01 00 hold only an empty user.
                    // After reading it the cursor is at 9, which equals the limit, so the call
                    // succeeds and every later field stays as it was. With 2 stray bytes left
                    // instead, it fails.
                    if (((__currentIndex + 4) > __indexLimit))
                    {
                        __unpackComplete = (__currentIndex == __indexLimit);
                    }
                    else
                    {
                        // The length is read as uint. Adding it to the int cursor below is done in
                        // long arithmetic, so a huge length is rejected instead of wrapping.
                        uint __member0_memberSize = (uint)((__wireBytes[__currentIndex] << 24) | (__wireBytes[(__currentIndex + 1)] << 16) | (__wireBytes[(__currentIndex + 2)] << 8) | __wireBytes[(__currentIndex + 3)]);
                        __currentIndex += 4;
                        if (((__currentIndex + __member0_memberSize) 
                                    > __indexLimit))
                        {
                            __unpackComplete = false;
                        }
                        else
                        {
                            // The length includes the trailing zero, so one byte is left off when
                            // decoding. A length of 0 or 1 gives an empty string.
                            if ((__member0_memberSize > 1))
                            {
                                this.user = Encoding.UTF8.GetString(__wireBytes, __currentIndex, ((int)(__member0_memberSize - 1)));
                            }
                            else
                            {
                                this.user = string.Empty;
                            }
                            // Skips the text together with its terminator.
                            __currentIndex += ((int)(__member0_memberSize));
                            if (((__currentIndex + 4) > __indexLimit))
                            {
                                __unpackComplete = (__currentIndex == __indexLimit);
                            }
                            else
                            {
                                uint __member1_memberSize = (uint)((__wireBytes[__currentIndex] << 24) | (__wireBytes[(__currentIndex + 1)] << 16) | (__wireBytes[(__currentIndex + 2)] << 8) | __wireBytes[(__currentIndex + 3)]);
                                __currentIndex += 4;
                                if (((__currentIndex + __member1_memberSize) 
                                            > __indexLimit))
                                {
                                    __unpackComplete = false;
                                }
                                else
                                {
                                    if ((__member1_memberSize > 1))
                                    {
                                        this.displayName = Encoding.UTF8.GetString(__wireBytes, __currentIndex, ((int)(__member1_memberSize - 1)));
                                    }
                                    else
                                    {
                                        this.displayName = string.Empty;
                                    }
                                    __currentIndex += ((int)(__member1_memberSize));
                                    if (((__currentIndex + 4) > __indexLimit))
                                    {
                                        __unpackComplete = (__currentIndex == __indexLimit);
                                    }
                                    else
                                    {
                                        uint __member2_memberSize = (uint)((__wireBytes[__currentIndex] << 24) | (__wireBytes[(__currentIndex + 1)] << 16) | (__wireBytes[(__currentIndex + 2)] << 8) | __wireBytes[(__currentIndex + 3)]);
                                        __currentIndex += 4;
                                        if (((__currentIndex + __member2_memberSize) 
                                                    > __indexLimit))
                                        {
                                            __unpackComplete = false;
                                        }
                                        else
                                        {
                                            if ((__member2_memberSize > 1))
                                            {
                                                this.domain = Encoding.UTF8.GetString(__wireBytes, __currentIndex, ((int)(__member2_memberSize - 1)));
                                            }
                                            else
                                            {
                                                this.domain = string.Empty;
                                            }
                                            __currentIndex += ((int)(__member2_memberSize));
                                            if (((__currentIndex + 4) > __indexLimit))
                                            {
                                                __unpackComplete = (__currentIndex == __indexLimit);
                                            }
                                            else
                                            {
                                                // Any nonzero byte among the four reads as true, so
                                                // the value is not limited to the 0,0,0,1 form that
                                                // packing writes.
                                                this.dnsSrv = ((__wireBytes[__currentIndex] != 0) 
                                                            || ((__wireBytes[(__currentIndex + 1)] != 0) 
                                                            || ((__wireBytes[(__currentIndex + 2)] != 0) 
                                                            || (__wireBytes[(__currentIndex + 3)] != 0))));
                                                __currentIndex += 4;
                                                // A record may end right after dnsSrv. Otherwise the
                                                // proxy list is read, and it needs at least its
                                                // 4-byte count, so 1 to 3 leftover bytes fail.
                                                if ((__currentIndex == __indexLimit))
                                                {
                                                    __unpackComplete = true;
                                                }
                                                else if (!this.__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, this.proxies))
                                                {
                                                    __unpackComplete = false;
                                                }
                                                else if (((__currentIndex + 4) > __indexLimit))
                                                {
                                                    __unpackComplete = (__currentIndex == __indexLimit);
                                                }
                                                else
                                                {
                                                    // The int is cast straight to the enum, so values
                                                    // outside its named members pass through unchanged.
                                                    this.vendor = ((VoIPProxyVendor)(((int)(((__wireBytes[__currentIndex] << 24) 
                                                                    | ((__wireBytes[(__currentIndex + 1)] << 16) 
                                                                    | ((__wireBytes[(__currentIndex + 2)] << 8) 
                                                                    | __wireBytes[(__currentIndex + 3)])))))));
                                                    __currentIndex += 4;
                                                    // Ending here is allowed. Otherwise the auth record
                                                    // is decoded inside the account's limit and must
                                                    // carry its own valid size.
                                                    if ((__currentIndex == __indexLimit))
                                                    {
                                                        __unpackComplete = true;
                                                    }
                                                    else if (!this.auth.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                                                    {
                                                        __unpackComplete = false;
                                                    }
                                                    else if (((__currentIndex + 4) > __indexLimit))
                                                    {
                                                        __unpackComplete = (__currentIndex == __indexLimit);
                                                    }
                                                    else
                                                    {
                                                        // Same direct cast as vendor.
                                                        this.transport = ((VoIPTransportType)(((int)(((__wireBytes[__currentIndex] << 24) 
                                                                        | ((__wireBytes[(__currentIndex + 1)] << 16) 
                                                                        | ((__wireBytes[(__currentIndex + 2)] << 8) 
                                                                        | __wireBytes[(__currentIndex + 3)])))))));
                                                        __currentIndex += 4;
                                                        // regInterval needs 2 bytes, so the fit check here
                                                        // uses 2 rather than 4.
                                                        if (((__currentIndex + 2) > __indexLimit))
                                                        {
                                                            __unpackComplete = (__currentIndex == __indexLimit);
                                                        }
                                                        else
                                                        {
                                                            this.regInterval = ((ushort)(((ushort)(((__wireBytes[__currentIndex] << 8) 
                                                                            | __wireBytes[(__currentIndex + 1)])))));
                                                            __currentIndex += 2;
                                                            // avpfInterval needs just one byte, so any byte left
                                                            // before the limit is enough.
                                                            if ((__currentIndex >= __indexLimit))
                                                            {
                                                                __unpackComplete = (__currentIndex == __indexLimit);
                                                            }
                                                            else
                                                            {
                                                                this.avpfInterval = __wireBytes[__currentIndex++];
                                                                if (((__currentIndex + 4) > __indexLimit))
                                                                {
                                                                    __unpackComplete = (__currentIndex == __indexLimit);
                                                                }
                                                                else
                                                                {
                                                                    this.sipsUri = ((__wireBytes[__currentIndex] != 0) 
                                                                                || ((__wireBytes[(__currentIndex + 1)] != 0) 
                                                                                || ((__wireBytes[(__currentIndex + 2)] != 0) 
                                                                                || (__wireBytes[(__currentIndex + 3)] != 0))));
                                                                    __currentIndex += 4;
                                                                    if (((__currentIndex + 4) > __indexLimit))
                                                                    {
                                                                        __unpackComplete = (__currentIndex == __indexLimit);
                                                                    }
                                                                    else
                                                                    {
                                                                        this.avpf = ((__wireBytes[__currentIndex] != 0) 
                                                                                    || ((__wireBytes[(__currentIndex + 1)] != 0) 
                                                                                    || ((__wireBytes[(__currentIndex + 2)] != 0) 
                                                                                    || (__wireBytes[(__currentIndex + 3)] != 0))));
                                                                        __currentIndex += 4;
                                                                        if (((__currentIndex + 4) > __indexLimit))
                                                                        {
                                                                            __unpackComplete = (__currentIndex == __indexLimit);
                                                                        }
                                                                        else
                                                                        {
                                                                            this.reqRegister = ((__wireBytes[__currentIndex] != 0) 
                                                                                        || ((__wireBytes[(__currentIndex + 1)] != 0) 
                                                                                        || ((__wireBytes[(__currentIndex + 2)] != 0) 
                                                                                        || (__wireBytes[(__currentIndex + 3)] != 0))));
                                                                            __currentIndex += 4;
                                                                            if (((__currentIndex + 4) > __indexLimit))
                                                                            {
                                                                                __unpackComplete = (__currentIndex == __indexLimit);
                                                                            }
                                                                            else
                                                                            {
                                                                                this.pubPresenceInfo = ((__wireBytes[__currentIndex] != 0) 
                                                                                            || ((__wireBytes[(__currentIndex + 1)] != 0) 
                                                                                            || ((__wireBytes[(__currentIndex + 2)] != 0) 
                                                                                            || (__wireBytes[(__currentIndex + 3)] != 0))));
                                                                                __currentIndex += 4;
                                                                                if (((__currentIndex + 4) > __indexLimit))
                                                                                {
                                                                                    __unpackComplete = (__currentIndex == __indexLimit);
                                                                                }
                                                                                else
                                                                                {
                                                                                    this.outboundProxy = ((__wireBytes[__currentIndex] != 0) 
                                                                                                || ((__wireBytes[(__currentIndex + 1)] != 0) 
                                                                                                || ((__wireBytes[(__currentIndex + 2)] != 0) 
                                                                                                || (__wireBytes[(__currentIndex + 3)] != 0))));
                                                                                    // Bytes still left inside the declared size after
                                                                                    // the last field are not read. They are skipped when
                                                                                    // __index jumps by the full size.
                                                                                    __currentIndex += 4;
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
            }
            // Moves the caller's index by the declared size, not by the bytes consumed. That way a
            // following record starts at the right place even when this record is shorter or
            // longer than the fields read.
            if (__unpackComplete)
            {
                __index = (__index + __structSize);
            }
            return __unpackComplete;
        }
        
        /// <summary>
        /// Allocates exactly WireByteSize bytes, so the buffer is filled completely.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int structSize = this.WireByteSize;
            byte[] __bytes = new byte[structSize];
            int __index = 0;
            this.PackWireBytes(__bytes, ref __index, structSize);
            return __bytes;
        }
        
        /// <summary>
        /// The caller's buffer must have WireByteSize bytes free from __index onward. Otherwise the
        /// byte writes run off the array. __index ends just past the record.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            this.PackWireBytes(__destination, ref __index, this.WireByteSize);
        }
        
        /// <summary>
        /// Writes fields in the same order UnpackWireBytes reads them. Reordering either side
        /// breaks decoding. __structSize must equal WireByteSize for the leading size to match the
        /// bytes that follow.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = ((byte)(__structSize >> 24));
            __destination[__index++] = ((byte)(__structSize >> 16));
            __destination[__index++] = ((byte)(__structSize >> 8));
            __destination[__index++] = ((byte)(__structSize));
            byte[] bytes_1 = Encoding.UTF8.GetBytes(this.user);
            // The length written includes the terminator byte added below.
            int byteLen_1 = (bytes_1.Length + 1);
            __destination[__index++] = ((byte)(byteLen_1 >> 24));
            __destination[__index++] = ((byte)(byteLen_1 >> 16));
            __destination[__index++] = ((byte)(byteLen_1 >> 8));
            __destination[__index++] = ((byte)(byteLen_1));
            bytes_1.CopyTo(__destination, __index);
            __index = (__index + bytes_1.Length);
            // The terminator takes the extra byte counted in the length and in WireByteSize.
            __destination[__index++] = 0;
            byte[] bytes_0 = Encoding.UTF8.GetBytes(this.displayName);
            int byteLen_0 = (bytes_0.Length + 1);
            __destination[__index++] = ((byte)(byteLen_0 >> 24));
            __destination[__index++] = ((byte)(byteLen_0 >> 16));
            __destination[__index++] = ((byte)(byteLen_0 >> 8));
            __destination[__index++] = ((byte)(byteLen_0));
            bytes_0.CopyTo(__destination, __index);
            __index = (__index + bytes_0.Length);
            __destination[__index++] = 0;
            byte[] bytes_2 = Encoding.UTF8.GetBytes(this.domain);
            int byteLen_2 = (bytes_2.Length + 1);
            __destination[__index++] = ((byte)(byteLen_2 >> 24));
            __destination[__index++] = ((byte)(byteLen_2 >> 16));
            __destination[__index++] = ((byte)(byteLen_2 >> 8));
            __destination[__index++] = ((byte)(byteLen_2));
            bytes_2.CopyTo(__destination, __index);
            __index = (__index + bytes_2.Length);
            __destination[__index++] = 0;
            // dnsSrv padded out to 4 bytes, with the flag in the last byte.
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = ((byte)((this.dnsSrv ? 1 : 0)));
            // Writes the 4-byte server count and then each server's own record.
            this.__PackHelper1(this.proxies, __destination, ref __index);
            __destination[__index++] = ((byte)(((int)(this.vendor)) >> 24));
            __destination[__index++] = ((byte)(((int)(this.vendor)) >> 16));
            __destination[__index++] = ((byte)(((int)(this.vendor)) >> 8));
            __destination[__index++] = ((byte)(((int)(this.vendor))));
            // The nested auth record writes its own leading size, and the unpack side depends on
            // that.
            this.auth.PackWireBytes(__destination, ref __index);
            __destination[__index++] = ((byte)(((int)(this.transport)) >> 24));
            __destination[__index++] = ((byte)(((int)(this.transport)) >> 16));
            __destination[__index++] = ((byte)(((int)(this.transport)) >> 8));
            __destination[__index++] = ((byte)(((int)(this.transport))));
            // High byte first, then low byte.
            __destination[__index++] = ((byte)((this.regInterval >> 8)));
            __destination[__index++] = ((byte)(this.regInterval));
            // A single byte, written directly before the next bool, with no padding between them.
            __destination[__index++] = ((byte)(this.avpfInterval));
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = ((byte)((this.sipsUri ? 1 : 0)));
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = ((byte)((this.avpf ? 1 : 0)));
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = ((byte)((this.reqRegister ? 1 : 0)));
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = ((byte)((this.pubPresenceInfo ? 1 : 0)));
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = ((byte)((this.outboundProxy ? 1 : 0)));
        }
        
        /// <summary>
        /// Builds a JSON object whose keys match the field names. Enums are written by name through
        /// ToString, proxies become an array, and auth becomes a nested object.
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject {
                    {
                        "user", 
                        this.user},
                    {
                        "displayName", 
                        this.displayName},
                    {
                        "domain", 
                        this.domain},
                    {
                        "dnsSrv", 
                        this.dnsSrv},
                    {
                        "proxies", 
                        this.__ToJsonHelper1(this.proxies)},
                    {
                        "vendor", 
                        this.vendor.ToString()},
                    {
                        "auth", 
                        this.auth.ToJson()},
                    {
                        "transport", 
                        this.transport.ToString()},
                    {
                        "regInterval", 
                        this.regInterval},
                    {
                        "avpfInterval", 
                        this.avpfInterval},
                    {
                        "sipsUri", 
                        this.sipsUri},
                    {
                        "avpf", 
                        this.avpf},
                    {
                        "reqRegister", 
                        this.reqRegister},
                    {
                        "pubPresenceInfo", 
                        this.pubPresenceInfo},
                    {
                        "outboundProxy", 
                        this.outboundProxy}};
        }
        
        /// <summary>
        /// Reads every key except avpfInterval unconditionally. A missing "vendor" or "transport"
        /// key throws when ToString is called on null. Values overwrite this instance in place.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            this.user = ((string)(jvalue["user"]));
            this.displayName = ((string)(jvalue["displayName"]));
            this.domain = ((string)(jvalue["domain"]));
            this.dnsSrv = ((bool)(jvalue["dnsSrv"]));
            // Adds the decoded servers to the existing list without clearing it first.
            this.__FromJsonHelper1(jvalue["proxies"], this.proxies);
            // Enum.Parse accepts the name that ToJson writes and also a numeric string, so an
            // undefined value written as a number still round-trips.
            this.vendor = ((VoIPProxyVendor)(Enum.Parse(typeof(VoIPProxyVendor), jvalue["vendor"].ToString())));
            this.auth.FromJson(jvalue["auth"]);
            this.transport = ((VoIPTransportType)(Enum.Parse(typeof(VoIPTransportType), jvalue["transport"].ToString())));
            this.regInterval = ((ushort)(jvalue["regInterval"]));
            // Optional key: when it is absent, avpfInterval keeps its current value.
            if ((jvalue["avpfInterval"] != null))
            {
                this.avpfInterval = ((byte)(jvalue["avpfInterval"]));
            }
            this.sipsUri = ((bool)(jvalue["sipsUri"]));
            this.avpf = ((bool)(jvalue["avpf"]));
            this.reqRegister = ((bool)(jvalue["reqRegister"]));
            this.pubPresenceInfo = ((bool)(jvalue["pubPresenceInfo"]));
            this.outboundProxy = ((bool)(jvalue["outboundProxy"]));
        }
        
        /// <summary>
        /// Returns an array with one JSON object per server, in list order.
        /// </summary>
        private JsonNode __ToJsonHelper1(List<VoIPServer> __member)
        {
            JsonArray __sequenceValue = new JsonArray();
            foreach (VoIPServer __item in __member)
            {
                __sequenceValue.Add(__item.ToJson());
            }
            return __sequenceValue;
        }
        
        /// <summary>
        /// The node must be a JSON array, or the cast throws. Each element becomes a new VoIPServer
        /// added to the end of __l.
        /// </summary>
        private void __FromJsonHelper1(JsonNode jvalue, List<VoIPServer> __l)
        {
            foreach (JsonNode __item in ((JsonArray)(jvalue)))
            {
                VoIPServer __l_item = new VoIPServer();
                __l_item.FromJson(__item);
                __l.Add(__l_item);
            }
        }
        
        /// <summary>
        /// Compares fields in wire order and stops at the first difference. Strings are compared
        /// ordinally, and the proxy lists must match in order and length.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if ((__otherObj == null))
            {
                return false;
            }
            // Passing an object of another marshaling type throws InvalidCastException instead of
            // returning false.
            VoIPAccount __other = ((VoIPAccount)(__otherObj));
            if ((this.user != __other.user))
            {
                return false;
            }
            if ((this.displayName != __other.displayName))
            {
                return false;
            }
            if ((this.domain != __other.domain))
            {
                return false;
            }
            if ((this.dnsSrv != __other.dnsSrv))
            {
                return false;
            }
            if (!this.__CompareHelper1(this.proxies, __other.proxies))
            {
                return false;
            }
            if ((this.vendor != __other.vendor))
            {
                return false;
            }
            if (!this.auth.ValueEquals(__other.auth))
            {
                return false;
            }
            if ((this.transport != __other.transport))
            {
                return false;
            }
            if ((this.regInterval != __other.regInterval))
            {
                return false;
            }
            if ((this.avpfInterval != __other.avpfInterval))
            {
                return false;
            }
            if ((this.sipsUri != __other.sipsUri))
            {
                return false;
            }
            if ((this.avpf != __other.avpf))
            {
                return false;
            }
            if ((this.reqRegister != __other.reqRegister))
            {
                return false;
            }
            if ((this.pubPresenceInfo != __other.pubPresenceInfo))
            {
                return false;
            }
            if ((this.outboundProxy != __other.outboundProxy))
            {
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Starts at 4 for the count prefix and then adds each server's full record size.
        /// </summary>
        private int __MemberSizeHelper1(List<VoIPServer> __member)
        {
            int retVal = 4;
            foreach (VoIPServer __item in __member)
            {
                retVal += __item.WireByteSize;
            }
            return retVal;
        }
        
        /// <summary>
        /// Reads a 4-byte count and then decodes that many VoIPServer records, adding each to
        /// __sequenceList. Fewer than 4 bytes, a record reaching the limit early, or a bad item all
        /// return false. Items added before a failure stay in the list.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<VoIPServer> __sequenceList)
        {
            bool __unpackComplete = true;
            if (((__currentIndex + 4) <= __indexLimit))
            {
                uint __sequenceSize = ((uint)(((__wireBytes[__currentIndex] << 24) | ((__wireBytes[(__currentIndex + 1)] << 16) | ((__wireBytes[(__currentIndex + 2)] << 8) | __wireBytes[(__currentIndex + 3)])))));
                __currentIndex += 4;
                // The loop counter is long, so a count up to uint's maximum does not overflow it.
                // The limit check below ends the loop long before that on short data.
                for (long __i = 0; (__i < ((long)(__sequenceSize))); __i = (__i + 1))
                {
                    VoIPServer __item = new VoIPServer();
                    // Running out of bytes while items are still expected counts as a failure, not
                    // as a clean end.
                    if ((__currentIndex == __indexLimit))
                    {
                        return false;
                    }
                    if (!__item.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        return false;
                    }
                    __sequenceList.Add(__item);
                }
                return __unpackComplete;
            }
            // Reached only when the count prefix itself does not fit.
            return false;
        }
        
        /// <summary>
        /// Writes the list's Count as 4 big-endian bytes and then each server in order.
        /// __MemberSizeHelper1 accounts for both.
        /// </summary>
        private void __PackHelper1(List<VoIPServer> __member, byte[] __destination, ref int __index)
        {
            int __sequenceSize = __member.Count;
            __destination[__index++] = ((byte)((__sequenceSize >> 24)));
            __destination[__index++] = ((byte)((__sequenceSize >> 16)));
            __destination[__index++] = ((byte)((__sequenceSize >> 8)));
            __destination[__index++] = ((byte)(__sequenceSize));
            foreach (VoIPServer __item in __member)
            {
                __item.PackWireBytes(__destination, ref __index);
            }
        }
        
        /// <summary>
        /// Walks both sequences together. It returns false on the first unequal pair, or when one
        /// sequence runs out before the other.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<VoIPServer> __item1, IEnumerable<VoIPServer> __item2)
        {
            using (IEnumerator<VoIPServer> __enum1 = __item1.GetEnumerator(), __enum2 = __item2.GetEnumerator())
            {
                while (__enum1.MoveNext())
                {
                    if (!__enum2.MoveNext())
                    {
                        return false;
                    }
                    if (!__enum1.Current.ValueEquals(__enum2.Current))
                    {
                        return false;
                    }
                }
                // True only when the second sequence has no extra items left.
                return !__enum2.MoveNext();
            }
        }
    }
}
