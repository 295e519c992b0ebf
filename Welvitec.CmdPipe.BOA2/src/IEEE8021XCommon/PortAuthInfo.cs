/*
 * Holds an authentication status, an EAP method value, three strings, three flags and two byte
 * lists, and converts them to and from a big-endian wire record and a JSON object. The wire record
 * starts with a 4-byte total size, then fixed 4-byte fields, length-prefixed zero-terminated UTF-8
 * strings and count-prefixed byte lists, all in one order shared by packing and unpacking.
 * WireByteSize computes the record length from the current contents, so PackWireBytes can allocate
 * once and fill the buffer in a single pass. UnpackWireBytes reads the same layout, accepts a
 * record that stops after any complete field, and skips bytes past the last field it knows.
 * ValueEquals compares every field, including both byte lists element by element.
 */
namespace Welvitec.CmdPipe.BOA2.IEEE8021XCommon
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Text.Json.Nodes;

    /// <summary>
    /// Defines the <see cref="PortAuthInfo" />
    /// </summary>
    public sealed class PortAuthInfo : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Defines the authenticationStatus
        /// </summary>
        private Device8021xStatus authenticationStatus;

        /// <summary>
        /// Defines the mode
        /// </summary>
        private EAPMethod mode;

        /// <summary>
        /// Defines the eapFastProvisionMode
        /// </summary>
        private bool eapFastProvisionMode;

        /// <summary>
        /// Defines the anonymousIdentity
        /// </summary>
        private string anonymousIdentity;

        /// <summary>
        /// Defines the identity
        /// </summary>
        private string identity;

        /// <summary>
        /// Defines the password
        /// </summary>
        private string password;

        /// <summary>
        /// Defines the useSelfSignedRootCACert
        /// </summary>
        private bool useSelfSignedRootCACert;

        /// <summary>
        /// Defines the useSelfSignedClientCert
        /// </summary>
        private bool useSelfSignedClientCert;

        /// <summary>
        /// Defines the root_ca
        /// </summary>
        private readonly List<byte> root_ca;

        /// <summary>
        /// Defines the client_cert
        /// </summary>
        private readonly List<byte> client_cert;

        /// <summary>
        /// Initializes a new instance of the <see cref="PortAuthInfo"/> class.
        /// </summary>
        public PortAuthInfo()
        {
            // These are the defaults a new instance has, and also the values that any field not
            // reached by a short record keeps. The strings start empty rather than null because
            // WireByteSize and PackWireBytes UTF-8 encode them directly.
            this.authenticationStatus = Device8021xStatus.INVALID_DEVICE8021XSTATUS;
            this.mode = EAPMethod.INVALID_EAPMETHOD;
            this.eapFastProvisionMode = false;
            this.anonymousIdentity = String.Empty;
            this.identity = String.Empty;
            this.password = String.Empty;
            this.useSelfSignedRootCACert = false;
            this.useSelfSignedClientCert = false;
            // The two lists are created once here and never replaced. Decoding, JSON loading and
            // callers using Root_ca or Client_cert all change their contents in place.
            this.root_ca = new List<byte>();
            this.client_cert = new List<byte>();
        }

        /// <summary>
        /// Gets or sets the AuthenticationStatus
        /// </summary>
        public Device8021xStatus AuthenticationStatus
        {
            // Packed as a 4-byte big-endian integer and written to JSON as the enum member name.
            get { return this.authenticationStatus; }
            set { this.authenticationStatus = value; }
        }

        /// <summary>
        /// Gets or sets the Mode
        /// </summary>
        public EAPMethod Mode
        {
            // Encoded exactly like AuthenticationStatus: a raw integer on the wire and the member
            // name in JSON.
            get { return this.mode; }
            set { this.mode = value; }
        }

        /// <summary>
        /// Gets or sets the EapFastProvisionMode
        /// </summary>
        public bool EapFastProvisionMode
        {
            // Packed as a 4-byte field whose last byte is 1 or 0.
            get { return this.eapFastProvisionMode; }
            set { this.eapFastProvisionMode = value; }
        }

        /// <summary>
        /// Gets or sets the AnonymousIdentity
        /// </summary>
        public string AnonymousIdentity
        {
            // The setter accepts any value, but WireByteSize and packing encode this string, so it
            // must be non-null whenever the record is sized or packed. The constructor and
            // UnpackWireBytes never leave it null.
            get { return this.anonymousIdentity; }
            set { this.anonymousIdentity = value; }
        }

        /// <summary>
        /// Gets or sets the Identity
        /// </summary>
        public string Identity
        {
            // Uses the same length-prefixed string layout and non-null rule as AnonymousIdentity.
            get { return this.identity; }
            set { this.identity = value; }
        }

        /// <summary>
        /// Gets or sets the Password
        /// </summary>
        public string Password
        {
            // Uses the same length-prefixed string layout and non-null rule as AnonymousIdentity.
            get { return this.password; }
            set { this.password = value; }
        }

        /// <summary>
        /// Gets or sets the UseSelfSignedRootCACert
        /// </summary>
        public bool UseSelfSignedRootCACert
        {
            // Packed as a 4-byte flag that comes directly after the password.
            get { return this.useSelfSignedRootCACert; }
            set { this.useSelfSignedRootCACert = value; }
        }

        /// <summary>
        /// Gets or sets the UseSelfSignedClientCert
        /// </summary>
        public bool UseSelfSignedClientCert
        {
            // Packed as a 4-byte flag that comes directly before the two byte lists.
            get { return this.useSelfSignedClientCert; }
            set { this.useSelfSignedClientCert = value; }
        }

        /// <summary>
        /// Gets the Root_ca
        /// </summary>
        public System.Collections.Generic.List<System.Byte> Root_ca
        {
            // Returns the live list, not a copy, so callers fill or clear it directly.
            // WireByteSize and packing read its count at the moment they run.
            get { return this.root_ca; }
        }

        /// <summary>
        /// Gets the Client_cert
        /// </summary>
        public System.Collections.Generic.List<System.Byte> Client_cert
        {
            // Returns the live list, just as Root_ca does. It is the last field in the wire
            // record.
            get { return this.client_cert; }
        }

        /// <summary>
        /// Gets the WireByteSize
        /// </summary>
        public System.Int32 WireByteSize
        {
            get
            {
                // The 24 is the size header plus five fixed 4-byte fields. Each string adds a
                // 4-byte length, its UTF-8 bytes and a zero terminator. Each list adds a 4-byte
                // count and its bytes. For example, with identity "ab" and everything else empty:
                // 24 + 5 + 7 + 5 + 4 + 4 = 49.
                return 24
                           + ((Encoding.UTF8.GetBytes(this.anonymousIdentity)).Length + 5)
                           + ((Encoding.UTF8.GetBytes(this.identity)).Length + 5)
                           + ((Encoding.UTF8.GetBytes(this.password)).Length + 5)
                           + (4 + (this.root_ca.Count))
                           + (4 + (this.client_cert.Count));
            }
        }

        /// <summary>
        /// Gets a value indicating whether SizeIsConstant
        /// </summary>
        public bool SizeIsConstant
        {
            get
            {
                // Strings and lists vary in length, so callers must ask WireByteSize for each
                // instance rather than assume one fixed size.
                return false;
            }
        }

        /// <summary>
        /// The ValueType
        /// </summary>
        /// <returns>The <see cref="Type"/></returns>
        public System.Type ValueType()
        {
            // Reports this concrete type, so generic marshaling code can tell what AsValue
            // returns.
            return typeof(Welvitec.CmdPipe.BOA2.IEEE8021XCommon.PortAuthInfo);
        }

        /// <summary>
        /// The AsValue
        /// </summary>
        /// <returns>The <see cref="System.Object"/></returns>
        public System.Object AsValue()
        {
            // The object is its own value. No copy is made.
            return this;
        }

        /// <summary>
        /// The UnpackWireBytes
        /// </summary>
        /// <param name="__wireBytes">The __wireBytes<see cref="System.Byte[]"/></param>
        /// <returns>The <see cref="System.Boolean"/></returns>
        public System.Boolean UnpackWireBytes(System.Byte[] __wireBytes)
        {
            // Decodes one record starting at offset 0, bounded by the whole array. The updated
            // index is discarded, so any bytes after the record are ignored.
            int __startIndex = 0;
            return UnpackWireBytes(__wireBytes, ref __startIndex, __wireBytes.Length);
        }

        /// <summary>
        /// The UnpackWireBytes
        /// </summary>
        /// <param name="__wireBytes">The __wireBytes<see cref="System.Byte[]"/></param>
        /// <param name="__index">The __index<see cref="System.Int32"/></param>
        /// <param name="__indexLimit">The __indexLimit<see cref="System.Int32"/></param>
        /// <returns>The <see cref="System.Boolean"/></returns>
        public System.Boolean UnpackWireBytes(System.Byte[] __wireBytes, ref System.Int32 __index, System.Int32 __indexLimit)
        {
            // Fields are read with a working cursor. The caller's __index changes only at the end,
            // and only if decoding succeeds.
            System.Int32 __currentIndex = __index;
            System.Int32 structSize = 0;
            // The 4-byte size header must fit before anything is read. A shorter buffer fails
            // without touching the instance.
            bool valid = ((__currentIndex + 4) <= __indexLimit);
            if (valid)
            {
                // The size is big-endian and counts the header itself plus every following byte of
                // the record, matching what PackWireBytes writes.
                structSize = (int)__wireBytes[__currentIndex] << 24 | (int)__wireBytes[__currentIndex + 1] << 16
                    | (int)__wireBytes[__currentIndex + 2] << 8 | (int)__wireBytes[__currentIndex + 3];
                __currentIndex += 4;

                // A size that covers nothing beyond the header is rejected, as is one that reaches
                // past the caller's limit.
                if ((structSize <= 4) || ((__index + structSize) > __indexLimit))
                {
                    valid = false;
                }
                else
                {
                    // From here on, the limit is the record's own end, so no field can read into
                    // data that follows this record in the buffer.
                    __indexLimit = (__index + structSize);
                    if ((__currentIndex + 4) > __indexLimit)
                    {
                        // Every field repeats this check. If fewer than 4 bytes remain, the record
                        // is accepted only when it ends exactly here, and all fields not yet
                        // reached keep their current values. One to three leftover bytes make it
                        // fail.
                        valid = (__currentIndex == __indexLimit);
                    }
                    else
                    {
                        System.UInt32 __authenticationStatus = 0;
                        __authenticationStatus = (System.UInt32)((System.UInt32)__wireBytes[__currentIndex] << 24 | (System.UInt32)__wireBytes[__currentIndex + 1] << 16 | (System.UInt32)__wireBytes[__currentIndex + 2] << 8 | (System.UInt32)__wireBytes[__currentIndex + 3]);
                        // The cast does no range check, so numbers that match no enum member are
                        // stored as they are.
                        this.authenticationStatus = (Welvitec.CmdPipe.BOA2.IEEE8021XCommon.Device8021xStatus)((int)__authenticationStatus);
                        __currentIndex += 4;
                        if ((__currentIndex + 4) > __indexLimit)
                        {
                            valid = (__currentIndex == __indexLimit);
                        }
                        else
                        {
                            System.UInt32 __mode = 0;
                            __mode = (System.UInt32)((System.UInt32)__wireBytes[__currentIndex] << 24 | (System.UInt32)__wireBytes[__currentIndex + 1] << 16 | (System.UInt32)__wireBytes[__currentIndex + 2] << 8 | (System.UInt32)__wireBytes[__currentIndex + 3]);
                            this.mode = (Welvitec.CmdPipe.BOA2.IEEE8021XCommon.EAPMethod)((int)__mode);
                            __currentIndex += 4;
                            if ((__currentIndex + 4) > __indexLimit)
                            {
                                valid = (__currentIndex == __indexLimit);
                            }
                            else
                            {
                                // Any nonzero byte in the 4-byte field reads as true, even though
                                // packing writes only 0 or 1, in the last byte.
                                this.eapFastProvisionMode = __wireBytes[__currentIndex] != 0 || __wireBytes[__currentIndex + 1] != 0 || __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0;
                                __currentIndex += 4;
                                if ((__currentIndex + 4) > __indexLimit)
                                {
                                    valid = (__currentIndex == __indexLimit);
                                }
                                else
                                {
                                    // The string length counts the zero terminator as well as the
                                    // UTF-8 bytes.
                                    System.UInt32 __anonymousIdentity_length = 0;
                                    __anonymousIdentity_length = (System.UInt32)((System.UInt32)__wireBytes[__currentIndex] << 24 | (System.UInt32)__wireBytes[__currentIndex + 1] << 16 | (System.UInt32)__wireBytes[__currentIndex + 2] << 8 | (System.UInt32)__wireBytes[__currentIndex + 3]);
                                    __currentIndex += 4;
                                    // A length that runs past the record end fails the whole
                                    // record. Fields decoded before this point have already been
                                    // overwritten.
                                    if ((__currentIndex + __anonymousIdentity_length) > __indexLimit)
                                    {
                                        valid = false;
                                    }
                                    else
                                    {
                                        // Lengths 0 and 1 both give an empty string. Otherwise the
                                        // last byte, the terminator, is excluded without being
                                        // checked. For example, 00 00 00 03 61 62 00 decodes 2
                                        // bytes as "ab" and then advances 3.
                                        if (__anonymousIdentity_length > 1)
                                        {
                                            this.anonymousIdentity = Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)(__anonymousIdentity_length - 1));
                                        }
                                        else
                                        {
                                            this.anonymousIdentity = String.Empty;
                                        }

                                        // The cursor moves past the full length, terminator
                                        // included, so the next field starts right after it.
                                        __currentIndex += (int)__anonymousIdentity_length;
                                        if ((__currentIndex + 4) > __indexLimit)
                                        {
                                            valid = (__currentIndex == __indexLimit);
                                        }
                                        else
                                        {
                                            // The identity uses the same length-prefixed,
                                            // zero-terminated layout as anonymousIdentity.
                                            System.UInt32 __identity_length = 0;
                                            __identity_length = (System.UInt32)((System.UInt32)__wireBytes[__currentIndex] << 24 | (System.UInt32)__wireBytes[__currentIndex + 1] << 16 | (System.UInt32)__wireBytes[__currentIndex + 2] << 8 | (System.UInt32)__wireBytes[__currentIndex + 3]);
                                            __currentIndex += 4;
                                            if ((__currentIndex + __identity_length) > __indexLimit)
                                            {
                                                valid = false;
                                            }
                                            else
                                            {
                                                if (__identity_length > 1)
                                                {
                                                    this.identity = Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)(__identity_length - 1));
                                                }
                                                else
                                                {
                                                    this.identity = String.Empty;
                                                }

                                                __currentIndex += (int)__identity_length;
                                                if ((__currentIndex + 4) > __indexLimit)
                                                {
                                                    valid = (__currentIndex == __indexLimit);
                                                }
                                                else
                                                {
                                                    // The password uses the same length-prefixed,
                                                    // zero-terminated layout as anonymousIdentity.
                                                    System.UInt32 __password_length = 0;
                                                    __password_length = (System.UInt32)((System.UInt32)__wireBytes[__currentIndex] << 24 | (System.UInt32)__wireBytes[__currentIndex + 1] << 16 | (System.UInt32)__wireBytes[__currentIndex + 2] << 8 | (System.UInt32)__wireBytes[__currentIndex + 3]);
                                                    __currentIndex += 4;
                                                    if ((__currentIndex + __password_length) > __indexLimit)
                                                    {
                                                        valid = false;
                                                    }
                                                    else
                                                    {
                                                        if (__password_length > 1)
                                                        {
                                                            this.password = Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)(__password_length - 1));
                                                        }
                                                        else
                                                        {
                                                            this.password = String.Empty;
                                                        }

                                                        __currentIndex += (int)__password_length;
                                                        if ((__currentIndex + 4) > __indexLimit)
                                                        {
                                                            valid = (__currentIndex == __indexLimit);
                                                        }
                                                        else
                                                        {
                                                            // The same nonzero-is-true rule applies as for
                                                            // eapFastProvisionMode.
                                                            this.useSelfSignedRootCACert = __wireBytes[__currentIndex] != 0 || __wireBytes[__currentIndex + 1] != 0 || __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0;
                                                            __currentIndex += 4;
                                                            if ((__currentIndex + 4) > __indexLimit)
                                                            {
                                                                valid = (__currentIndex == __indexLimit);
                                                            }
                                                            else
                                                            {
                                                                this.useSelfSignedClientCert = __wireBytes[__currentIndex] != 0 || __wireBytes[__currentIndex + 1] != 0 || __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0;
                                                                __currentIndex += 4;
                                                                // The two byte lists are optional tails. A record
                                                                // may end right after the flags or right after
                                                                // root_ca, and the lists not reached keep their
                                                                // current contents.
                                                                if (__currentIndex == __indexLimit)
                                                                {
                                                                    valid = true;
                                                                }
                                                                else if (!this.__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, this.root_ca))
                                                                {
                                                                    valid = false;
                                                                }
                                                                else if (__currentIndex == __indexLimit)
                                                                {
                                                                    valid = true;
                                                                }
                                                                else if (!this.__UnpackHelper2(__wireBytes, ref __currentIndex, __indexLimit, this.client_cert))
                                                                {
                                                                    valid = false;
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

            if (valid)
            {
                // The caller's index advances by the declared size, not by the bytes consumed, so
                // any unread trailing bytes are skipped. On failure the index stays put, although
                // some fields may already have been changed.
                __index = __index + structSize;
            }

            return valid;
        }

        /// <summary>
        /// The PackWireBytes
        /// </summary>
        /// <returns>The <see cref="System.Byte[]"/></returns>
        public System.Byte[] PackWireBytes()
        {
            // The buffer is exactly WireByteSize long, so the size header written into it equals
            // the array length.
            int __structSizeForTotalPacking = WireByteSize;
            byte[] __outbytes = new byte[__structSizeForTotalPacking];
            int __literal_0 = 0;
            // After packing, this local index equals the buffer length. It is not needed further.
            PackWireBytes(__outbytes, ref __literal_0, __structSizeForTotalPacking);
            return __outbytes;
        }

        /// <summary>
        /// The PackWireBytes
        /// </summary>
        /// <param name="__destination">The __destination<see cref="System.Byte[]"/></param>
        /// <param name="__index">The __index<see cref="System.Int32"/></param>
        public void PackWireBytes(System.Byte[] __destination, ref System.Int32 __index)
        {
            // The caller must leave room for WireByteSize bytes starting at __index, which
            // advances by exactly that amount. Writing past the array end would throw
            // IndexOutOfRangeException.
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// The PackWireBytes
        /// </summary>
        /// <param name="__destination">The __destination<see cref="System.Byte[]"/></param>
        /// <param name="__index">The __index<see cref="System.Int32"/></param>
        /// <param name="__structSize">The __structSize<see cref="System.Int32"/></param>
        private void PackWireBytes(byte[] __destination, ref System.Int32 __index, System.Int32 __structSize)
        {
            // The header is taken from __structSize, while the body is sized by the current
            // contents. The two agree because both public overloads pass WireByteSize.
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);
            // Enum values are written as their int value, most significant byte first, mirroring
            // the shifts used when unpacking.
            __destination[__index++] = (byte)((int)this.authenticationStatus >> 24);
            __destination[__index++] = (byte)((int)this.authenticationStatus >> 16);
            __destination[__index++] = (byte)((int)this.authenticationStatus >> 8);
            __destination[__index++] = (byte)((int)this.authenticationStatus);
            __destination[__index++] = (byte)((int)this.mode >> 24);
            __destination[__index++] = (byte)((int)this.mode >> 16);
            __destination[__index++] = (byte)((int)this.mode >> 8);
            __destination[__index++] = (byte)((int)this.mode);
            // Each flag occupies 4 bytes: three zeros, then 1 or 0.
            __destination[__index++] = (byte)0;
            __destination[__index++] = (byte)0;
            __destination[__index++] = (byte)0;
            __destination[__index++] = (byte)(this.eapFastProvisionMode ? 0x01 : 0x00);
            {
                byte[] __anonymousIdentity_enc = Encoding.UTF8.GetBytes(this.anonymousIdentity);
                // The length prefix counts the terminator. For example, "ab" is written as 00 00
                // 00 03 61 62 00.
                int __anonymousIdentity_len = __anonymousIdentity_enc.Length + 1;
                __destination[__index++] = (byte)(__anonymousIdentity_len >> 24);
                __destination[__index++] = (byte)(__anonymousIdentity_len >> 16);
                __destination[__index++] = (byte)(__anonymousIdentity_len >> 8);
                __destination[__index++] = (byte)(__anonymousIdentity_len);
                __anonymousIdentity_enc.CopyTo(__destination, __index);
                __index += __anonymousIdentity_enc.Length;
                // This zero terminator is the byte that unpacking drops when it decodes length − 1
                // bytes.
                __destination[__index++] = (byte)0;
            }

            {
                byte[] __identity_enc = Encoding.UTF8.GetBytes(this.identity);
                int __identity_len = __identity_enc.Length + 1;
                __destination[__index++] = (byte)(__identity_len >> 24);
                __destination[__index++] = (byte)(__identity_len >> 16);
                __destination[__index++] = (byte)(__identity_len >> 8);
                __destination[__index++] = (byte)(__identity_len);
                __identity_enc.CopyTo(__destination, __index);
                __index += __identity_enc.Length;
                __destination[__index++] = (byte)0;
            }

            {
                byte[] __password_enc = Encoding.UTF8.GetBytes(this.password);
                int __password_len = __password_enc.Length + 1;
                __destination[__index++] = (byte)(__password_len >> 24);
                __destination[__index++] = (byte)(__password_len >> 16);
                __destination[__index++] = (byte)(__password_len >> 8);
                __destination[__index++] = (byte)(__password_len);
                __password_enc.CopyTo(__destination, __index);
                __index += __password_enc.Length;
                __destination[__index++] = (byte)0;
            }

            // These two flags sit between the password and the lists, in the same order that
            // UnpackWireBytes reads them.
            __destination[__index++] = (byte)0;
            __destination[__index++] = (byte)0;
            __destination[__index++] = (byte)0;
            __destination[__index++] = (byte)(this.useSelfSignedRootCACert ? 0x01 : 0x00);
            __destination[__index++] = (byte)0;
            __destination[__index++] = (byte)0;
            __destination[__index++] = (byte)0;
            __destination[__index++] = (byte)(this.useSelfSignedClientCert ? 0x01 : 0x00);
            // root_ca must be written before client_cert, because unpacking treats whatever
            // follows the flags as root_ca first.
            this.__PackHelper1(this.root_ca, __destination, ref __index);
            this.__PackHelper2(this.client_cert, __destination, ref __index);
        }

        /// <summary>
        /// The ToJson
        /// </summary>
        /// <returns>The <see cref="System.Text.Json.Nodes.JsonNode"/></returns>
        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            // Enums are written as member names, flags as JSON booleans, and each byte list as an
            // array of numbers. FromJson expects exactly this shape.
            return new JsonObject()
            {
["authenticationStatus"] = this.authenticationStatus.ToString(),
["mode"] = this.mode.ToString(),
["eapFastProvisionMode"] = this.eapFastProvisionMode,
["anonymousIdentity"] = this.anonymousIdentity,
["identity"] = this.identity,
["password"] = this.password,
["useSelfSignedRootCACert"] = this.useSelfSignedRootCACert,
["useSelfSignedClientCert"] = this.useSelfSignedClientCert,
["root_ca"] = this.__ToJsonHelper1(this.root_ca),
["client_cert"] = this.__ToJsonHelper2(this.client_cert),
};
        }

        /// <summary>
        /// The FromJson
        /// </summary>
        /// <param name="jvalue">The jvalue<see cref="System.Text.Json.Nodes.JsonNode"/></param>
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            // Enum.Parse needs a name or number the enum accepts, and throws ArgumentException
            // otherwise. ToJson always writes member names, so its output parses back.
            this.authenticationStatus = (Welvitec.CmdPipe.BOA2.IEEE8021XCommon.Device8021xStatus)System.Enum.Parse(typeof(Welvitec.CmdPipe.BOA2.IEEE8021XCommon.Device8021xStatus), jvalue["authenticationStatus"].ToString());
            this.mode = (Welvitec.CmdPipe.BOA2.IEEE8021XCommon.EAPMethod)System.Enum.Parse(typeof(Welvitec.CmdPipe.BOA2.IEEE8021XCommon.EAPMethod), jvalue["mode"].ToString());
            // These explicit casts require JSON values of matching kind: booleans for the flags
            // and strings for the three text fields.
            this.eapFastProvisionMode = (bool)jvalue["eapFastProvisionMode"];
            this.anonymousIdentity = (string)jvalue["anonymousIdentity"];
            this.identity = (string)jvalue["identity"];
            this.password = (string)jvalue["password"];
            this.useSelfSignedRootCACert = (bool)jvalue["useSelfSignedRootCACert"];
            this.useSelfSignedClientCert = (bool)jvalue["useSelfSignedClientCert"];
            // Each list is cleared and refilled from its array, so it ends up holding only what
            // the JSON contains.
            this.__FromJsonHelper1(jvalue["root_ca"], this.root_ca);
            this.__FromJsonHelper2(jvalue["client_cert"], this.client_cert);
        }

        private System.Text.Json.Nodes.JsonNode __ToJsonHelper1(System.Collections.Generic.List<byte> __member)
        {
            // Each byte becomes its own JSON number, in list order.
            JsonArray __result_list = new JsonArray();
            foreach (System.Byte item_in_list in __member)
            {
                __result_list.Add(item_in_list);
            }

            return __result_list;
        }

        /// <summary>
        /// Works the same way as __ToJsonHelper1, but is used for client_cert.
        /// </summary>
        private System.Text.Json.Nodes.JsonNode __ToJsonHelper2(System.Collections.Generic.List<byte> __member)
        {
            JsonArray __result_list = new JsonArray();
            foreach (System.Byte item_in_list in __member)
            {
                __result_list.Add(item_in_list);
            }

            return __result_list;
        }

        private void __FromJsonHelper1(System.Text.Json.Nodes.JsonNode jvalue, System.Collections.Generic.List<byte> __l)
        {
            // The list is cleared first. The cast throws InvalidCastException if the node is not
            // an array. Elements that are not values, or that can't be read as a byte, are skipped
            // without error, so the list can come out shorter than the array.
            __l.Clear();
            foreach (System.Text.Json.Nodes.JsonNode __l_child in (System.Text.Json.Nodes.JsonArray)jvalue)
            {
                if (__l_child is JsonValue __l_value && __l_value.TryGetValue(out byte __l_byte))
                {
                    __l.Add(__l_byte);
                }
            }
        }

        private void __FromJsonHelper2(System.Text.Json.Nodes.JsonNode jvalue, System.Collections.Generic.List<byte> __l)
        {
            // Works the same way as __FromJsonHelper1, but is used for client_cert.
            __l.Clear();
            foreach (System.Text.Json.Nodes.JsonNode __l_child in (System.Text.Json.Nodes.JsonArray)jvalue)
            {
                if (__l_child is JsonValue __l_value && __l_value.TryGetValue(out byte __l_byte))
                {
                    __l.Add(__l_byte);
                }
            }
        }

        /// <summary>
        /// The ValueEquals
        /// </summary>
        /// <param name="__otherObj">The __otherObj<see cref="IBAWireStructMarshalingClass"/></param>
        /// <returns>The <see cref="System.Boolean"/></returns>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            // A null argument compares unequal. An argument of any other concrete type makes the
            // cast below throw InvalidCastException.
            if (__otherObj == null)
            {
                return false;
            }

            Welvitec.CmdPipe.BOA2.IEEE8021XCommon.PortAuthInfo __other = (Welvitec.CmdPipe.BOA2.IEEE8021XCommon.PortAuthInfo)__otherObj;
            if (this.authenticationStatus != __other.authenticationStatus)
            {
                return false;
            }

            if (this.mode != __other.mode)
            {
                return false;
            }

            if (this.eapFastProvisionMode != __other.eapFastProvisionMode)
            {
                return false;
            }

            // String != compares content ordinally, so null and an empty string count as different
            // here.
            if (this.anonymousIdentity != __other.anonymousIdentity)
            {
                return false;
            }

            if (this.identity != __other.identity)
            {
                return false;
            }

            if (this.password != __other.password)
            {
                return false;
            }

            if (this.useSelfSignedRootCACert != __other.useSelfSignedRootCACert)
            {
                return false;
            }

            if (this.useSelfSignedClientCert != __other.useSelfSignedClientCert)
            {
                return false;
            }

            // The lists are compared by content and length, not by reference.
            if (!this.__CompareHelper1(this.root_ca, __other.root_ca))
            {
                return false;
            }

            if (!this.__CompareHelper2(this.client_cert, __other.client_cert))
            {
                return false;
            }

            return true;
        }

        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<byte> __sequenceList)
        {
            // A 4-byte count must fit first. The list is cleared only after that check, so failing
            // here leaves it unchanged, while failing inside the loop leaves it partly filled.
            if (__currentIndex + 4 <= __indexLimit)
            {
                __sequenceList.Clear();
                System.UInt32 __raw_size = 0;
                __raw_size = (System.UInt32)((System.UInt32)__wireBytes[__currentIndex] << 24 | (System.UInt32)__wireBytes[__currentIndex + 1] << 16 | (System.UInt32)__wireBytes[__currentIndex + 2] << 8
                    | (System.UInt32)__wireBytes[__currentIndex + 3]);
                __currentIndex = __currentIndex + 4;
                // Each byte is bounds-checked against the record end, so an oversized count just
                // stops at the limit. For example, a count of 10 with 6 bytes left adds 6 bytes
                // and returns false.
                for (System.UInt32 __i = 0; __i < __raw_size; __i++)
                {
                    if (__currentIndex >= __indexLimit)
                    {
                        return false;
                    }

                    System.Byte __list_element = default;
                    __list_element = __wireBytes[__currentIndex++];
                    __sequenceList.Add(__list_element);
                }

                // On success, the cursor sits right after the last list byte, ready for the next
                // field.
                return true;
            }

            return false;
        }

        private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<byte> __sequenceList)
        {
            // Works the same way as __UnpackHelper1, but is used for client_cert.
            if (__currentIndex + 4 <= __indexLimit)
            {
                __sequenceList.Clear();
                System.UInt32 __raw_size = 0;
                __raw_size = (System.UInt32)((System.UInt32)__wireBytes[__currentIndex] << 24 | (System.UInt32)__wireBytes[__currentIndex + 1] << 16 | (System.UInt32)__wireBytes[__currentIndex + 2] << 8
                    | (System.UInt32)__wireBytes[__currentIndex + 3]);
                __currentIndex = __currentIndex + 4;
                for (System.UInt32 __i = 0; __i < __raw_size; __i++)
                {
                    if (__currentIndex >= __indexLimit)
                    {
                        return false;
                    }

                    System.Byte __list_element = default;
                    __list_element = __wireBytes[__currentIndex++];
                    __sequenceList.Add(__list_element);
                }

                return true;
            }

            return false;
        }

        private void __PackHelper1(List<byte> __member, byte[] __destination, ref int __index)
        {
            // Writes a big-endian count and then the raw bytes, 4 + Count in total, as
            // WireByteSize assumes. There is no bounds check: the caller's buffer size is relied
            // on.
            int __list_count = __member.Count;
            __destination[__index++] = (byte)(__list_count >> 24);
            __destination[__index++] = (byte)(__list_count >> 16);
            __destination[__index++] = (byte)(__list_count >> 8);
            __destination[__index++] = (byte)(__list_count);
            foreach (System.Byte __list_element in __member)
            {
                __destination[__index++] = (byte)(__list_element);
            }
        }

        private void __PackHelper2(List<byte> __member, byte[] __destination, ref int __index)
        {
            // Works the same way as __PackHelper1, but is used for client_cert.
            int __list_count = __member.Count;
            __destination[__index++] = (byte)(__list_count >> 24);
            __destination[__index++] = (byte)(__list_count >> 16);
            __destination[__index++] = (byte)(__list_count >> 8);
            __destination[__index++] = (byte)(__list_count);
            foreach (System.Byte __list_element in __member)
            {
                __destination[__index++] = (byte)(__list_element);
            }
        }

        private bool __CompareHelper1(IEnumerable<byte> __item1, IEnumerable<byte> __item2)
        {
            // Walks both sequences in step. It returns false at the first differing byte, or when
            // the right side runs out first.
            using (IEnumerator<byte> __lhs = __item1.GetEnumerator())
            using (IEnumerator<byte> __rhs = __item2.GetEnumerator())
            {
                while (__lhs.MoveNext())
                {
                    if (!__rhs.MoveNext())
                    {
                        return false;
                    }

                    if (__lhs.Current != __rhs.Current)
                    {
                        return false;
                    }
                }

                // Once the left side is exhausted, the right side must be too. For example, [1,2]
                // vs [1,2,3] fails here.
                return !__rhs.MoveNext();
            }
        }

        private bool __CompareHelper2(IEnumerable<byte> __item1, IEnumerable<byte> __item2)
        {
            // Works the same way as __CompareHelper1, but is used for client_cert.
            using (IEnumerator<byte> __lhs = __item1.GetEnumerator())
            using (IEnumerator<byte> __rhs = __item2.GetEnumerator())
            {
                while (__lhs.MoveNext())
                {
                    if (!__rhs.MoveNext())
                    {
                        return false;
                    }

                    if (__lhs.Current != __rhs.Current)
                    {
                        return false;
                    }
                }

                return !__rhs.MoveNext();
            }
        }
    }
}
