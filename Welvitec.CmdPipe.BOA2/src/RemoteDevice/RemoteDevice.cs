/*
 * Converts four record types between their in-memory fields, a big-endian length-prefixed binary
 * wire form, and JSON. On the wire, every struct begins with a 4-byte big-endian total size that
 * counts the prefix itself. The fields follow as 32-bit big-endian integers, and each string is
 * stored as a 4-byte length (UTF-8 byte count plus one), then the bytes, then a zero terminator.
 * WireByteSize computes that total, and PackWireBytes writes it as the prefix followed by the
 * fields. UnpackWireBytes reads the prefix, confines itself to that many bytes and fills the
 * fields in declaration order. SystemInfoType embeds a ServerInfoType and packs and unpacks it as
 * a complete nested struct inside its own bounds.
 */
using System;
using System.Text;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.Data;
using Welvitec.CmdPipe.BOA2.HWTypes;
using Welvitec.CmdPipe.BOA2.Networking;
using Welvitec.CmdPipe.BOA2.MetaMarshal;

namespace Welvitec.CmdPipe.BOA2.RemoteDevice
{
    // Types used for the RemoteDevice Generic Property Interface

    public sealed class ServerInfoType: IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        uint deviceID = 0;
        string serialNumber = string.Empty;
        string hostname = string.Empty;
        uint ipAddress = 0;
        /// <summary>
        /// Stays at INVALID_DEVICECATEGORY until it is set, unpacked or read from JSON.
        /// </summary>
        HWTypes.DeviceCategory deviceCategory = HWTypes.DeviceCategory.INVALID_DEVICECATEGORY;
        uint deviceType = 0;
        uint proxyInstanceId = 0;
        public uint DeviceID { get { return deviceID; } set { deviceID = value; } }
        public string SerialNumber { get { return serialNumber; } set { serialNumber = value; } }
        public string Hostname { get { return hostname; } set { hostname = value; } }
        public uint IpAddress { get { return ipAddress; } set { ipAddress = value; } }
        public HWTypes.DeviceCategory DeviceCategory { get { return deviceCategory; } set { deviceCategory = value; } }
        public uint DeviceType { get { return deviceType; } set { deviceType = value; } }
        public uint ProxyInstanceId { get { return proxyInstanceId; } set { proxyInstanceId = value; } }
        /// <summary>
        /// The fixed part is 24 bytes: the 4-byte size prefix plus five 32-bit fields. Each string
        /// adds its UTF-8 byte count, plus 4 for its length and 1 for its terminator. For example,
        /// serialNumber "AB" with an empty hostname gives 24 + 7 + 5 = 36. Packing encodes the
        /// strings again, so they must not change between reading this size and packing, or the
        /// prefix will not match the bytes written.
        /// </summary>
        public int WireByteSize { get => (6 * 4) + (Encoding.UTF8.GetBytes(serialNumber).Length + 5) + (Encoding.UTF8.GetBytes(hostname).Length + 5); }
        /// <summary>
        /// The size varies with the two string lengths, so callers cannot assume a fixed record
        /// length.
        /// </summary>
        public bool SizeIsConstant { get => false; }
        public System.Type ValueType() { return typeof(ServerInfoType); }
        public object AsValue() { return this; }
        /// <summary>
        /// Parses from offset 0 with the whole array as the limit and discards the updated index.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes) { int i = 0; return UnpackWireBytes(__wireBytes, ref i, __wireBytes.Length); }
        /// <summary>
        /// Returns true on success and advances __index by the declared size. On false, __index is
        /// unchanged, but any fields already decoded keep their new values. Trailing fields that a
        /// shorter struct omits keep whatever value they held before the call.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            // Works on a local cursor so that the caller's __index moves only after the whole
            // parse succeeds.
            int i = __index;
            int s = 0;
            bool b = i + 4 <= __indexLimit;
            if (b)
            {
                // The size is assembled as a signed int, so a first byte of 0x80 or more makes s
                // negative, and the next check rejects it.
                s = ((__wireBytes[i++] << 24) | (__wireBytes[i++] << 16) | (__wireBytes[i++] << 8) | __wireBytes[i++]);
                // The declared size must exceed the 4 prefix bytes and must end at or before the
                // caller's limit; otherwise the parse fails.
                if (s > 4 && __index + s <= __indexLimit)
                {
                    // Narrows the limit to this struct's own end, so no field can be read from
                    // bytes that follow it in the caller's buffer.
                    __indexLimit = __index + s;
                    // Each field is read only if its 4 bytes fit. When they don't, the parse
                    // succeeds only if the cursor sits exactly at the struct's end. With s = 8,
                    // only deviceID is read: i then equals the limit and the result is true with
                    // the other fields untouched. With s = 6, the two leftover bytes are neither a
                    // whole field nor the end, so the result is false.
                    if (i + 4 <= __indexLimit)
                    {
                        deviceID = (uint)((__wireBytes[i++] << 24) | (__wireBytes[i++] << 16) | (__wireBytes[i++] << 8) | __wireBytes[i++]);
                        if (i + 4 <= __indexLimit)
                        {
                            // The length includes the terminator. Adding an int to a uint widens
                            // to long, so a huge length fails the bound check below instead of
                            // wrapping.
                            uint l = (uint)((__wireBytes[i++] << 24) | (__wireBytes[i++] << 16) | (__wireBytes[i++] << 8) | __wireBytes[i++]);
                            if ((i + l) <= __indexLimit)
                            {
                                if (l > 1)
                                {
                                    // Decodes l - 1 bytes to leave out the terminator; the
                                    // terminator byte is stepped over, not checked.
                                    serialNumber = Encoding.UTF8.GetString(__wireBytes, i, (int)(l - 1));
                                }
                                else
                                {
                                    // A declared length of 0 or 1 both yield an empty string.
                                    serialNumber = string.Empty;
                                }
                                // Moves past the text and its terminator; a length of 0 moves
                                // nothing.
                                i += (int)l;
                                if (i + 4 <= __indexLimit)
                                {
                                    l = (uint)((__wireBytes[i++] << 24) | (__wireBytes[i++] << 16) | (__wireBytes[i++] << 8) | __wireBytes[i++]);
                                    if ((i + l) <= __indexLimit)
                                    {
                                        if (l > 1)
                                        {
                                            hostname = Encoding.UTF8.GetString(__wireBytes, i, (int)(l - 1));
                                        }
                                        else
                                        {
                                            hostname = string.Empty;
                                        }
                                        i += (int)l;
                                        if (i + 4 <= __indexLimit)
                                        {
                                            ipAddress = (uint)((__wireBytes[i++] << 24) | (__wireBytes[i++] << 16) | (__wireBytes[i++] << 8) | __wireBytes[i++]);
                                            if (i + 4 <= __indexLimit)
                                            {
                                                // Any 32-bit value is cast to the enum, including
                                                // values that have no named member.
                                                deviceCategory = (HWTypes.DeviceCategory)((__wireBytes[i++] << 24) | (__wireBytes[i++] << 16) | (__wireBytes[i++] << 8) | __wireBytes[i++]);
                                                if (i + 4 <= __indexLimit)
                                                {
                                                    deviceType = (uint)((__wireBytes[i++] << 24) | (__wireBytes[i++] << 16) | (__wireBytes[i++] << 8) | __wireBytes[i++]);
                                                    if (i + 4 <= __indexLimit)
                                                    {
                                                        proxyInstanceId = (uint)((__wireBytes[i++] << 24) | (__wireBytes[i++] << 16) | (__wireBytes[i++] << 8) | __wireBytes[i++]);
                                                    } // Last item - don't bother to update 'i'
                                                    else
                                                    {
                                                        b = (i == __indexLimit);
                                                    }
                                                }
                                                else
                                                {
                                                    b = (i == __indexLimit);
                                                }
                                            }
                                            else
                                            {
                                                b = (i == __indexLimit);
                                            }
                                        }
                                        else
                                        {
                                            b = (i == __indexLimit);
                                        }
                                    }
                                    else
                                    {
                                        // A string whose declared length runs past the struct's
                                        // end is always a failure, unlike a whole field that is
                                        // absent at the end.
                                        b = false;
                                    }
                                }
                                else
                                {
                                    b = (i == __indexLimit);
                                }
                            }
                            else
                            {
                                b = false;
                            }
                        }
                        else
                        {
                            b = (i == __indexLimit);
                        }
                    }
                    else
                    {
                        b = (i == __indexLimit);
                    }
                }
                else
                {
                    b = false;
                }
            }
            // Advances by the declared size rather than by the bytes consumed, so unread bytes
            // inside the struct's bounds are skipped.
            if (b) { __index = __index + s; }
            return b;
        }
        /// <summary>
        /// Allocates exactly WireByteSize bytes and packs from offset 0, so the returned array is
        /// one complete struct.
        /// </summary>
        public byte[] PackWireBytes() { int __structSize = WireByteSize; byte[] __packedBytes = new byte[__structSize]; int __index = 0; PackWireBytes(__packedBytes, ref __index, __structSize); return __packedBytes; }
        /// <summary>
        /// The caller must have at least WireByteSize bytes free from __index. No bounds are
        /// checked, so a short array throws IndexOutOfRangeException part-way, after earlier bytes
        /// are written. On success, __index ends advanced by exactly WireByteSize.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index) { PackWireBytes(__destination, ref __index, WireByteSize); }
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            int i = 0;
            // The prefix is the total struct size, including these 4 bytes, which is what the
            // unpack side compares against.
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;
            __destination[__index++] = (byte)(deviceID >> 24);
            __destination[__index++] = (byte)(deviceID >> 16);
            __destination[__index++] = (byte)(deviceID >> 8);
            __destination[__index++] = (byte)deviceID;
            byte[] j = Encoding.UTF8.GetBytes(serialNumber);
            // The written length is the byte count plus one for the terminator stored below;
            // unpack then reads l - 1 bytes of text.
            i = j.Length + 1;
            __destination[__index++] = (byte)(i >> 24);
            __destination[__index++] = (byte)(i >> 16);
            __destination[__index++] = (byte)(i >> 8);
            __destination[__index++] = (byte)i;
            // CopyTo does not move __index, hence the explicit advance by the copied length.
            j.CopyTo(__destination, __index);
            __index += j.Length;
            __destination[__index++] = (byte)0;
            j = Encoding.UTF8.GetBytes(hostname);
            i = j.Length + 1;
            __destination[__index++] = (byte)(i >> 24);
            __destination[__index++] = (byte)(i >> 16);
            __destination[__index++] = (byte)(i >> 8);
            __destination[__index++] = (byte)i;
            j.CopyTo(__destination, __index);
            __index += j.Length;
            __destination[__index++] = (byte)0;
            __destination[__index++] = (byte)(ipAddress >> 24);
            __destination[__index++] = (byte)(ipAddress >> 16);
            __destination[__index++] = (byte)(ipAddress >> 8);
            __destination[__index++] = (byte)ipAddress;
            // Each shift result is truncated to a byte, so these four bytes are the enum's int
            // value in big-endian order, which unpack reassembles.
            __destination[__index++] = (byte)((int)deviceCategory >>> 24);
            __destination[__index++] = (byte)((int)deviceCategory >>> 16);
            __destination[__index++] = (byte)((int)deviceCategory >>> 8);
            __destination[__index++] = (byte)(int)deviceCategory;
            __destination[__index++] = (byte)(deviceType >> 24);
            __destination[__index++] = (byte)(deviceType >> 16);
            __destination[__index++] = (byte)(deviceType >> 8);
            __destination[__index++] = (byte)deviceType;
            __destination[__index++] = (byte)(proxyInstanceId >> 24);
            __destination[__index++] = (byte)(proxyInstanceId >> 16);
            __destination[__index++] = (byte)(proxyInstanceId >> 8);
            __destination[__index++] = (byte)proxyInstanceId;
        }
        /// <summary>
        /// deviceCategory is written as the enum member name; a value with no named member becomes
        /// its number as a string. All other values are JSON numbers or strings.
        /// </summary>
        public JsonNode ToJson() { return new JsonObject { { @"deviceID", deviceID }, { @"serialNumber", serialNumber }, { @"hostname", hostname }, { @"ipAddress", ipAddress }, { @"deviceCategory", deviceCategory.ToString() }, { @"deviceType", deviceType }, { @"proxyInstanceId", proxyInstanceId } }; }
        /// <summary>
        /// Enum.Parse accepts the names that ToJson writes and also numeric strings, and throws on
        /// anything else. A missing deviceCategory property throws NullReferenceException at
        /// ToString. Fields are assigned left to right, so an exception leaves the earlier ones
        /// already updated.
        /// </summary>
        public void FromJson(JsonNode jvalue) { deviceID = (uint)jvalue[@"deviceID"]; serialNumber = (string)jvalue[@"serialNumber"]; hostname = (string)jvalue[@"hostname"]; ipAddress = (uint)jvalue[@"ipAddress"]; deviceCategory = (HWTypes.DeviceCategory)Enum.Parse(typeof(HWTypes.DeviceCategory), jvalue[@"deviceCategory"].ToString()); deviceType = (uint)jvalue[@"deviceType"]; proxyInstanceId = (uint)jvalue[@"proxyInstanceId"]; }
        /// <summary>
        /// Returns false for null. Because the cast comes before any comparison, a non-null object
        /// of another type throws InvalidCastException. Strings compare ordinally with ==, and
        /// checks stop at the first difference.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            bool rc = __otherObj != null;
            ServerInfoType rhs = (ServerInfoType)__otherObj;
            if (rc) { rc = deviceID == rhs.deviceID; }
            if (rc) { rc = serialNumber == rhs.serialNumber; }
            if (rc) { rc = hostname == rhs.hostname; }
            if (rc) { rc = ipAddress == rhs.ipAddress; }
            if (rc) { rc = deviceCategory == rhs.deviceCategory; }
            if (rc) { rc = deviceType == rhs.deviceType; }
            if (rc) { rc = proxyInstanceId == rhs.proxyInstanceId; }
            return rc;
        }
    };

    /// <summary>
    /// Wraps a ServerInfoType with a system id string and a separate deviceID; the server info
    /// travels as a whole nested struct with its own size prefix.
    /// </summary>
    public sealed class SystemInfoType: IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// The reference is fixed for the object's lifetime. Unpacking and FromJson overwrite this
        /// instance's fields in place, and the ServerInfo getter returns the same object, so edits
        /// made through it appear in the next pack.
        /// </summary>
        readonly ServerInfoType serverInfo = new ServerInfoType();
        string primarySystemId = string.Empty;
        uint deviceID = 0;
        public ServerInfoType ServerInfo { get { return serverInfo; } }
        public string PrimarySystemId { get { return primarySystemId; } set { primarySystemId = value; } }
        public uint DeviceID { get { return deviceID; } set { deviceID = value; } }
        /// <summary>
        /// 8 is this struct's prefix plus deviceID. The nested size already includes the nested
        /// prefix, and the string adds its bytes plus 5. For example, a 36-byte server info with
        /// primarySystemId "S1" gives 8 + 36 + 7 = 51.
        /// </summary>
        public int WireByteSize { get => 8 + serverInfo.WireByteSize + (Encoding.UTF8.GetBytes(primarySystemId).Length + 5); }
        public bool SizeIsConstant { get => false; }
        public System.Type ValueType() { return typeof(SystemInfoType); }
        public object AsValue() { return this; }
        public bool UnpackWireBytes(byte[] __wireBytes) { int i = 0; return UnpackWireBytes(__wireBytes, ref i, __wireBytes.Length); }
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int i = __index;
            int s = 0;
            bool b = i + 4 <= __indexLimit;
            if (b)
            {
                s = ((__wireBytes[i++] << 24) | (__wireBytes[i++] << 16) | (__wireBytes[i++] << 8) | __wireBytes[i++]);
                if (s > 4 && __index + s <= __indexLimit)
                {
                    __indexLimit = __index + s;
                    if (i < __indexLimit)
                    {
                        // The nested parse is bounded by this struct's narrowed limit, so a nested
                        // size reaching past the outer struct fails. On success, i advances by the
                        // nested declared size.
                        b = serverInfo.UnpackWireBytes(__wireBytes, ref i, __indexLimit);
                        // If the nested parse failed, b is already false and the else-if below
                        // leaves it so. If the nested parse succeeded but the string length does
                        // not fit, the parse succeeds only if the cursor is at the struct's end.
                        if (b && i + 4 <= __indexLimit)
                        {
                            uint l = (uint)((__wireBytes[i++] << 24) | (__wireBytes[i++] << 16) | (__wireBytes[i++] << 8) | __wireBytes[i++]);
                            if ((i + l) <= __indexLimit)
                            {
                                if (l > 1)
                                {
                                    // Decodes the text without its terminator, as in
                                    // ServerInfoType.
                                    primarySystemId = Encoding.UTF8.GetString(__wireBytes, i, (int)(l - 1));
                                }
                                else
                                {
                                    primarySystemId = string.Empty;
                                }
                                i += (int)l;
                                if (i + 4 <= __indexLimit)
                                {
                                    deviceID = (uint)((__wireBytes[i++] << 24) | (__wireBytes[i++] << 16) | (__wireBytes[i++] << 8) | __wireBytes[i++]);
                                } // Last item - don't bother to update 'i'
                                else
                                {
                                    b = (i == __indexLimit);
                                }
                            }
                            else
                            {
                                // A declared string length that overruns the struct always fails.
                                b = false;
                            }
                        }
                        else if (b)
                        {
                            b = (i == __indexLimit);
                        }
                    }
                    else
                    {
                        b = (i == __indexLimit);
                    }
                }
                else
                {
                    b = false;
                }
            }
            // Advances by the declared outer size, so any unread bytes after deviceID inside the
            // struct are skipped.
            if (b) { __index = __index + s; }
            return b;
        }
        public byte[] PackWireBytes() { int __structSize = WireByteSize; byte[] __packedBytes = new byte[__structSize]; int __index = 0; PackWireBytes(__packedBytes, ref __index, __structSize); return __packedBytes; }
        public void PackWireBytes(byte[] __destination, ref int __index) { PackWireBytes(__destination, ref __index, WireByteSize); }
        /// <summary>
        /// Wire order is this prefix, the complete nested server info struct, the id string, then
        /// deviceID.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            int i = 0;
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;
            // The nested call computes serverInfo.WireByteSize again, and that value must equal
            // the share counted in this struct's WireByteSize.
            serverInfo.PackWireBytes(__destination, ref __index);
            byte[] j = Encoding.UTF8.GetBytes(primarySystemId);
            i = j.Length + 1;
            __destination[__index++] = (byte)(i >> 24);
            __destination[__index++] = (byte)(i >> 16);
            __destination[__index++] = (byte)(i >> 8);
            __destination[__index++] = (byte)i;
            j.CopyTo(__destination, __index);
            __index += j.Length;
            __destination[__index++] = (byte)0;
            __destination[__index++] = (byte)(deviceID >> 24);
            __destination[__index++] = (byte)(deviceID >> 16);
            __destination[__index++] = (byte)(deviceID >> 8);
            __destination[__index++] = (byte)deviceID;
        }
        /// <summary>
        /// The server info is nested as its own JSON object under "serverInfo", in the shape its
        /// ToJson produces.
        /// </summary>
        public JsonNode ToJson() { return new JsonObject { { @"serverInfo", serverInfo.ToJson() }, { @"primarySystemId", primarySystemId }, { @"deviceID", deviceID } }; }
        /// <summary>
        /// serverInfo.FromJson runs first, so a later failure leaves the server info already
        /// replaced. A missing "serverInfo" property passes null into the nested call, which throws
        /// NullReferenceException.
        /// </summary>
        public void FromJson(JsonNode jvalue) { serverInfo.FromJson(jvalue[@"serverInfo"]); primarySystemId = (string)jvalue[@"primarySystemId"]; deviceID = (uint)jvalue[@"deviceID"]; }
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            bool rc = __otherObj != null;
            SystemInfoType rhs = (SystemInfoType)__otherObj;
            // Delegates to ServerInfoType.ValueEquals; rhs.serverInfo is never null because it is
            // created with the object and never reassigned.
            if (rc) { rc = serverInfo.ValueEquals(rhs.serverInfo); }
            if (rc) { rc = primarySystemId == rhs.primarySystemId; }
            if (rc) { rc = deviceID == rhs.deviceID; }
            return rc;
        }
    };

    /// <summary>
    /// Three 32-bit second counts with a fixed-size wire form.
    /// </summary>
    public sealed class TimeoutsType: IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        uint lockTimeoutSecs = 0;
        uint dimTimeoutSecs = 0;
        uint sleepTimeoutSecs = 0;
        public uint LockTimeoutSecs { get { return lockTimeoutSecs; } set { lockTimeoutSecs = value; } }
        public uint DimTimeoutSecs { get { return dimTimeoutSecs; } set { dimTimeoutSecs = value; } }
        public uint SleepTimeoutSecs { get { return sleepTimeoutSecs; } set { sleepTimeoutSecs = value; } }
        /// <summary>
        /// 16 bytes: the 4-byte prefix plus three 32-bit fields.
        /// </summary>
        public int WireByteSize { get => 16; }
        /// <summary>
        /// Even though this size is constant, unpack honours the received prefix. A 12-byte struct
        /// leaves sleepTimeoutSecs unchanged, and a larger one has its extra bytes skipped.
        /// </summary>
        public bool SizeIsConstant { get => true; }
        public System.Type ValueType() { return typeof(TimeoutsType); }
        public object AsValue() { return this; }
        public bool UnpackWireBytes(byte[] __wireBytes) { int i = 0; return UnpackWireBytes(__wireBytes, ref i, __wireBytes.Length); }
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int i = __index;
            int s = 0;
            bool b = i + 4 <= __indexLimit;
            if (b)
            {
                s = ((__wireBytes[i++] << 24) | (__wireBytes[i++] << 16) | (__wireBytes[i++] << 8) | __wireBytes[i++]);
                if (s > 4 && __index + s <= __indexLimit)
                {
                    // Narrows the limit to the declared struct end, so later fields are read only
                    // from inside this struct.
                    __indexLimit = __index + s;
                    if (i + 4 <= __indexLimit)
                    {
                        lockTimeoutSecs = (uint)((__wireBytes[i++] << 24) | (__wireBytes[i++] << 16) | (__wireBytes[i++] << 8) | __wireBytes[i++]);
                        if (i + 4 <= __indexLimit)
                        {
                            dimTimeoutSecs = (uint)((__wireBytes[i++] << 24) | (__wireBytes[i++] << 16) | (__wireBytes[i++] << 8) | __wireBytes[i++]);
                            if (i + 4 <= __indexLimit)
                            {
                                sleepTimeoutSecs = (uint)((__wireBytes[i++] << 24) | (__wireBytes[i++] << 16) | (__wireBytes[i++] << 8) | __wireBytes[i++]);
                            } // Last item - don't bother to update 'i'
                            else
                            {
                                b = (i == __indexLimit);
                            }
                        }
                        else
                        {
                            b = (i == __indexLimit);
                        }
                    }
                    else
                    {
                        // A prefix of 5 to 7 reaches this point with i 4 bytes in and the limit
                        // further out, so the parse fails.
                        b = (i == __indexLimit);
                    }
                }
                else
                {
                    b = false;
                }
            }
            // On success, the caller's index moves by the received size, which may differ from 16.
            if (b) { __index = __index + s; }
            return b;
        }
        public byte[] PackWireBytes() { int __structSize = WireByteSize; byte[] __packedBytes = new byte[__structSize]; int __index = 0; PackWireBytes(__packedBytes, ref __index, __structSize); return __packedBytes; }
        public void PackWireBytes(byte[] __destination, ref int __index) { PackWireBytes(__destination, ref __index, WireByteSize); }
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // Through the public overloads, the prefix is always 16, the value of WireByteSize.
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;
            __destination[__index++] = (byte)(lockTimeoutSecs >> 24);
            __destination[__index++] = (byte)(lockTimeoutSecs >> 16);
            __destination[__index++] = (byte)(lockTimeoutSecs >> 8);
            __destination[__index++] = (byte)lockTimeoutSecs;
            __destination[__index++] = (byte)(dimTimeoutSecs >> 24);
            __destination[__index++] = (byte)(dimTimeoutSecs >> 16);
            __destination[__index++] = (byte)(dimTimeoutSecs >> 8);
            __destination[__index++] = (byte)dimTimeoutSecs;
            __destination[__index++] = (byte)(sleepTimeoutSecs >> 24);
            __destination[__index++] = (byte)(sleepTimeoutSecs >> 16);
            __destination[__index++] = (byte)(sleepTimeoutSecs >> 8);
            __destination[__index++] = (byte)sleepTimeoutSecs;
        }
        public JsonNode ToJson() { return new JsonObject { { @"lockTimeoutSecs", lockTimeoutSecs }, { @"dimTimeoutSecs", dimTimeoutSecs }, { @"sleepTimeoutSecs", sleepTimeoutSecs } }; }
        /// <summary>
        /// Each value goes through JsonNode's explicit uint conversion. Fields are set in order, so
        /// a failure on a later property leaves earlier fields updated.
        /// </summary>
        public void FromJson(JsonNode jvalue) { lockTimeoutSecs = (uint)jvalue[@"lockTimeoutSecs"]; dimTimeoutSecs = (uint)jvalue[@"dimTimeoutSecs"]; sleepTimeoutSecs = (uint)jvalue[@"sleepTimeoutSecs"]; }
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            bool rc = __otherObj != null;
            // A non-null argument of another type throws InvalidCastException here, before any
            // field is compared.
            TimeoutsType rhs = (TimeoutsType)__otherObj;
            if (rc) { rc = lockTimeoutSecs == rhs.lockTimeoutSecs; }
            if (rc) { rc = dimTimeoutSecs == rhs.dimTimeoutSecs; }
            if (rc) { rc = sleepTimeoutSecs == rhs.sleepTimeoutSecs; }
            return rc;
        }
    };
}

namespace Welvitec.CmdPipe.BOA2.PubSub
{
    /// <summary>
    /// Two 32-bit values with a fixed 12-byte wire form.
    /// </summary>
    public sealed class XInfo: IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        uint transactionId = 0;
        uint transactionType = 0;
        public uint TransactionId { get { return transactionId; } set { transactionId = value; } }
        public uint TransactionType { get { return transactionType; } set { transactionType = value; } }
        /// <summary>
        /// 12 bytes: the 4-byte prefix plus two 32-bit fields.
        /// </summary>
        public int WireByteSize { get => 12; }
        public bool SizeIsConstant { get => true; }
        public System.Type ValueType() { return typeof(XInfo); }
        public object AsValue() { return this; }
        public bool UnpackWireBytes(byte[] __wireBytes) { int i = 0; return UnpackWireBytes(__wireBytes, ref i, __wireBytes.Length); }
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int i = __index;
            int s = 0;
            bool b = i + 4 <= __indexLimit;
            if (b)
            {
                s = ((__wireBytes[i++] << 24) | (__wireBytes[i++] << 16) | (__wireBytes[i++] << 8) | __wireBytes[i++]);
                // A prefix of 8 is accepted, carrying only transactionId and leaving
                // transactionType at its previous value.
                if (s > 4 && __index + s <= __indexLimit)
                {
                    __indexLimit = __index + s;
                    if (i + 4 <= __indexLimit)
                    {
                        transactionId = (uint)((__wireBytes[i++] << 24) | (__wireBytes[i++] << 16) | (__wireBytes[i++] << 8) | __wireBytes[i++]);
                        if (i + 4 <= __indexLimit)
                        {
                            transactionType = (uint)((__wireBytes[i++] << 24) | (__wireBytes[i++] << 16) | (__wireBytes[i++] << 8) | __wireBytes[i++]);
                        } // Last item - don't bother to update 'i'
                        else
                        {
                            // transactionType is missing, so the parse succeeds only if
                            // transactionId ended exactly at the declared size.
                            b = (i == __indexLimit);
                        }
                    }
                    else
                    {
                        b = (i == __indexLimit);
                    }
                }
                else
                {
                    b = false;
                }
            }
            // Advances by the declared size, skipping any bytes beyond the two fields.
            if (b) { __index = __index + s; }
            return b;
        }
        public byte[] PackWireBytes() { int __structSize = WireByteSize; byte[] __packedBytes = new byte[__structSize]; int __index = 0; PackWireBytes(__packedBytes, ref __index, __structSize); return __packedBytes; }
        /// <summary>
        /// The destination needs 12 free bytes from __index. The index advances by exactly 12.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index) { PackWireBytes(__destination, ref __index, WireByteSize); }
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;
            __destination[__index++] = (byte)(transactionId >> 24);
            __destination[__index++] = (byte)(transactionId >> 16);
            __destination[__index++] = (byte)(transactionId >> 8);
            __destination[__index++] = (byte)transactionId;
            __destination[__index++] = (byte)(transactionType >> 24);
            __destination[__index++] = (byte)(transactionType >> 16);
            __destination[__index++] = (byte)(transactionType >> 8);
            __destination[__index++] = (byte)transactionType;
        }
        /// <summary>
        /// Both values are written as JSON numbers under their field names.
        /// </summary>
        public JsonNode ToJson() { return new JsonObject { { @"transactionId", transactionId }, { @"transactionType", transactionType } }; }
        /// <summary>
        /// Reads both properties back with explicit uint conversions, in the shape ToJson writes.
        /// </summary>
        public void FromJson(JsonNode jvalue) { transactionId = (uint)jvalue[@"transactionId"]; transactionType = (uint)jvalue[@"transactionType"]; }
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            bool rc = __otherObj != null;
            // The cast throws InvalidCastException for a non-null argument of another type; null
            // returns false through rc.
            XInfo rhs = (XInfo)__otherObj;
            if (rc) { rc = transactionId == rhs.transactionId; }
            if (rc) { rc = transactionType == rhs.transactionType; }
            return rc;
        }
    };
}
