/*
 * Holds network interface state and settings, and converts them to and from JSON and to and from a
 * big-endian, length-prefixed byte format. On the wire, every record starts with a four-byte size
 * that counts the size field itself. VoIP2NetworkStatusType holds a VoIP2NetworkConfig, a
 * VoIP2InterfaceStatus and a DNSConfigType, written as whole sized records one after another.
 * VoIP2NetworkConfig in turn holds one VoIP2InterfaceConfig. Packing first takes the total from
 * WireByteSize, then writes each field in a fixed order that unpacking reads back in the same
 * order. Unpacking fills the existing nested objects in place, and on success moves the caller's
 * index by the declared record size rather than by the bytes it read.
 */
using System;
using System.Text.Json.Nodes;
using System.Text;
using System.Collections.Generic;
using Welvitec.CmdPipe.Foundation;
using Welvitec.CmdPipe.BOA2.SharedTypes;
using Welvitec.CmdPipe.BOA2.NetworkManager;
namespace Welvitec.CmdPipe.BOA2.Device
{
    #region VoIP2InterfaceStatus
    /// <summary>
    /// Carries six strings and two 32-bit enum values. On the wire the layout is: the size header,
    /// the MAC string, linkStatus, addressSource, then the IP, netmask, gateway and the two lease
    /// strings in that order. Each string is written as a four-byte byte count that includes a
    /// trailing zero byte, then the UTF-8 bytes, then that zero byte.
    /// </summary>
    public sealed class VoIP2InterfaceStatus : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private String macAddress;
        private Welvitec.CmdPipe.BOA2.SharedTypes.LinkState linkStatus;
        private VoIPNGIPAddressSourceType addressSource;
        private String ip;
        private String netmask;
        private String gateway;
        private String dhcpLeaseObtainedDate;
        private String dhcpLeaseExpiresDate;
        /// <summary>
        /// Every string starts as empty rather than null, because WireByteSize and packing pass
        /// each one to Encoding.UTF8.GetBytes, which throws on null. Setters that store null break
        /// both until the field is set again.
        /// </summary>
        public VoIP2InterfaceStatus()
        {
            macAddress = string.Empty;
            // LINK_NONE and the INVALID member of the address source enum are the values these
            // fields keep when an unpacked record ends before reaching them.
            linkStatus = Welvitec.CmdPipe.BOA2.SharedTypes.LinkState.LINK_NONE;
            addressSource = VoIPNGIPAddressSourceType.INVALID_VOIPNGIPADDRESSSOURCETYPE;
            ip = string.Empty;
            netmask = string.Empty;
            gateway = string.Empty;
            dhcpLeaseObtainedDate = string.Empty;
            dhcpLeaseExpiresDate = string.Empty;
        }
        /// <summary>
        /// The setters store the value unchecked. Any string length changes WireByteSize, so a
        /// packed buffer must be sized after the last change.
        /// </summary>
        public String MacAddress
        {
            get { return macAddress; }
            set { macAddress = value; }
        }
        public Welvitec.CmdPipe.BOA2.SharedTypes.LinkState LinkStatus
        {
            get { return linkStatus; }
            set { linkStatus = value; }
        }
        public VoIPNGIPAddressSourceType AddressSource
        {
            get { return addressSource; }
            set { addressSource = value; }
        }
        public String Ip
        {
            get { return ip; }
            set { ip = value; }
        }
        public String Netmask
        {
            get { return netmask; }
            set { netmask = value; }
        }
        public String Gateway
        {
            get { return gateway; }
            set { gateway = value; }
        }
        public String DhcpLeaseObtainedDate
        {
            get { return dhcpLeaseObtainedDate; }
            set { dhcpLeaseObtainedDate = value; }
        }
        public String DhcpLeaseExpiresDate
        {
            get { return dhcpLeaseExpiresDate; }
            set { dhcpLeaseExpiresDate = value; }
        }
        #region  Wire Marshaling Interface 
        /// <summary>
        /// Recomputed on every read by encoding each string again, so it always matches what the
        /// private PackWireBytes writes for the current field values.
        /// </summary>
        public int WireByteSize
        {
            get
            {
                // The fixed part is the 4-byte size header plus 4 bytes each for linkStatus and
                // addressSource, which is 12.
                int wireSize = 4 + sizeof(Int32) * 2;
                byte[] lmacAddress = Encoding.UTF8.GetBytes(macAddress);
                // Each string adds its UTF-8 byte length plus 4 for its count and 1 for its zero
                // terminator. A 17-character ASCII MAC adds 22. With all six strings empty, the
                // total is 12 + 6 * 5 = 42.
                wireSize += lmacAddress.Length + 5;
                byte[] lip = Encoding.UTF8.GetBytes(ip);
                wireSize += lip.Length + 5;
                byte[] lnetmask = Encoding.UTF8.GetBytes(netmask);
                wireSize += lnetmask.Length + 5;
                byte[] lgateway = Encoding.UTF8.GetBytes(gateway);
                wireSize += lgateway.Length + 5;
                byte[] ldhcpLeaseObtainedDate = Encoding.UTF8.GetBytes(dhcpLeaseObtainedDate);
                wireSize += ldhcpLeaseObtainedDate.Length + 5;
                byte[] ldhcpLeaseExpiresDate = Encoding.UTF8.GetBytes(dhcpLeaseExpiresDate);
                wireSize += ldhcpLeaseExpiresDate.Length + 5;
                return wireSize;
            }
        }
        /// <summary>
        /// Reports false because the size grows with every string's encoded length.
        /// </summary>
        public bool SizeIsConstant
        {
            get { return false; }
        }
        public Type ValueType()
        {
            return typeof(VoIP2InterfaceStatus);
        }
        /// <summary>
        /// Returns this same instance, so changes made through the result also change this object.
        /// </summary>
        public Object AsValue()
        {
            return this;
        }
        /// <summary>
        /// Starts at offset 0 and uses the whole array length as the limit. The moved index is
        /// dropped, so any bytes after the record are ignored.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int index = 0;
            return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }
        /// <summary>
        /// Reads one record starting at __index and never reads at or past __indexLimit. On
        /// success, __index moves past the whole declared record. On failure, __index is left
        /// unchanged, though fields decoded before the failure keep their new values.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int idx = __index;
            int structSize = 0;
            // At least the four header bytes must fit before the limit; otherwise the result is
            // false and nothing is read.
            bool status = idx + 4 <= __indexLimit;
            if (status == true)
            {
                // The size is decoded big-endian into a signed int. A first byte of 0x80 or more
                // gives a negative value, which the next check rejects.
                structSize = (__wireBytes[idx] << 24) | (__wireBytes[idx + 1] << 16) | (__wireBytes[idx + 2] << 8) | __wireBytes[idx + 3];
                idx += 4;
                // The size must cover more than the header alone and must end within the limit. A
                // record at index 10 with size 42 needs a limit of at least 52.
                if ((structSize <= 4) || (__index + structSize > __indexLimit))
                    status = false;
                else
                {
                    // Narrowing the limit to this record's end keeps every later field read from
                    // spilling into the data that follows.
                    __indexLimit = __index + structSize;
                    // When fewer than four bytes remain, the record counts as valid only if it
                    // ends exactly here. All later fields then keep the values they held before
                    // the call. Leftover bytes from 1 to 3 make the result false.
                    if (idx + 4 > __indexLimit)
                        status = idx == __indexLimit;
                    else
                    {
                        // The count includes the zero terminator that the pack side appends.
                        UInt32 lmacAddressByteCount = (UInt32) __wireBytes[idx] << 24 | (UInt32) __wireBytes[idx + 1] << 16 | (UInt32) __wireBytes[idx + 2] << 8 | __wireBytes[idx + 3];
                        idx += 4;
                        // Widening to long keeps a count near 4,294,967,295 from wrapping when
                        // added to idx, so a huge count fails here instead of passing the check.
                        if (idx + (long) lmacAddressByteCount > __indexLimit)
                            status = false;
                        else
                        {
                            // A count of 0 or 1 gives an empty string. Otherwise the last byte is
                            // left out as the terminator. For example, a count of 3 over the bytes
                            // 'a','b',0 gives "ab".
                            if (lmacAddressByteCount > 1)
                                macAddress = Encoding.UTF8.GetString(__wireBytes, idx, (int) lmacAddressByteCount - 1);
                            else
                                macAddress = string.Empty;
                            // Skips the full count, terminator included. A count of 0 still moves
                            // on correctly, since nothing was written for it.
                            idx += (int) lmacAddressByteCount;
                            if (idx + 4 > __indexLimit)
                                status = idx == __indexLimit;
                            else
                            {
                                // The 32-bit value is cast straight to the enum with no check that
                                // it names a defined member. Unknown numbers are kept as is.
                                linkStatus = (Welvitec.CmdPipe.BOA2.SharedTypes.LinkState) ((uint) __wireBytes[idx] << 24 | (uint) __wireBytes[idx + 1] << 16 | (uint) __wireBytes[idx + 2] << 8 | __wireBytes[idx + 3]);
                                idx += 4;
                                if (idx + 4 > __indexLimit)
                                    status = idx == __indexLimit;
                                else
                                {
                                    // Read in the same way as linkStatus, directly after it, with
                                    // no string count in between.
                                    addressSource = (Welvitec.CmdPipe.BOA2.Device.VoIPNGIPAddressSourceType) ((uint) __wireBytes[idx] << 24 | (uint) __wireBytes[idx + 1] << 16 | (uint) __wireBytes[idx + 2] << 8 | __wireBytes[idx + 3]);
                                    idx += 4;
                                    if (idx + 4 > __indexLimit)
                                        status = idx == __indexLimit;
                                    else
                                    {
                                        // Each remaining string is read with the same steps as the
                                        // MAC: a four-byte count, a range check against the
                                        // narrowed limit, then decoding without the terminator.
                                        UInt32 lipByteCount = (UInt32) __wireBytes[idx] << 24 | (UInt32) __wireBytes[idx + 1] << 16 | (UInt32) __wireBytes[idx + 2] << 8 | __wireBytes[idx + 3];
                                        idx += 4;
                                        if (idx + (long) lipByteCount > __indexLimit)
                                            status = false;
                                        else
                                        {
                                            if (lipByteCount > 1)
                                                ip = Encoding.UTF8.GetString(__wireBytes, idx, (int) lipByteCount - 1);
                                            else
                                                ip = string.Empty;
                                            idx += (int) lipByteCount;
                                            if (idx + 4 > __indexLimit)
                                                status = idx == __indexLimit;
                                            else
                                            {
                                                UInt32 lnetmaskByteCount = (UInt32) __wireBytes[idx] << 24 | (UInt32) __wireBytes[idx + 1] << 16 | (UInt32) __wireBytes[idx + 2] << 8 | __wireBytes[idx + 3];
                                                idx += 4;
                                                if (idx + (long) lnetmaskByteCount > __indexLimit)
                                                    status = false;
                                                else
                                                {
                                                    if (lnetmaskByteCount > 1)
                                                        netmask = Encoding.UTF8.GetString(__wireBytes, idx, (int) lnetmaskByteCount - 1);
                                                    else
                                                        netmask = string.Empty;
                                                    idx += (int) lnetmaskByteCount;
                                                    if (idx + 4 > __indexLimit)
                                                        status = idx == __indexLimit;
                                                    else
                                                    {
                                                        UInt32 lgatewayByteCount = (UInt32) __wireBytes[idx] << 24 | (UInt32) __wireBytes[idx + 1] << 16 | (UInt32) __wireBytes[idx + 2] << 8 | __wireBytes[idx + 3];
                                                        idx += 4;
                                                        if (idx + (long) lgatewayByteCount > __indexLimit)
                                                            status = false;
                                                        else
                                                        {
                                                            if (lgatewayByteCount > 1)
                                                                gateway = Encoding.UTF8.GetString(__wireBytes, idx, (int) lgatewayByteCount - 1);
                                                            else
                                                                gateway = string.Empty;
                                                            idx += (int) lgatewayByteCount;
                                                            if (idx + 4 > __indexLimit)
                                                                status = idx == __indexLimit;
                                                            else
                                                            {
                                                                // If any check fails from this point on, the MAC,
                                                                // the enums and the strings before it already hold
                                                                // the new values. A false result does not roll them
                                                                // back.
                                                                UInt32 ldhcpLeaseObtainedDateByteCount = (UInt32) __wireBytes[idx] << 24 | (UInt32) __wireBytes[idx + 1] << 16 | (UInt32) __wireBytes[idx + 2] << 8 | __wireBytes[idx + 3];
                                                                idx += 4;
                                                                if (idx + (long) ldhcpLeaseObtainedDateByteCount > __indexLimit)
                                                                    status = false;
                                                                else
                                                                {
                                                                    if (ldhcpLeaseObtainedDateByteCount > 1)
                                                                        dhcpLeaseObtainedDate = Encoding.UTF8.GetString(__wireBytes, idx, (int) ldhcpLeaseObtainedDateByteCount - 1);
                                                                    else
                                                                        dhcpLeaseObtainedDate = string.Empty;
                                                                    idx += (int) ldhcpLeaseObtainedDateByteCount;
                                                                    if (idx + 4 > __indexLimit)
                                                                        status = idx == __indexLimit;
                                                                    else
                                                                    {
                                                                        UInt32 ldhcpLeaseExpiresDateByteCount = (UInt32) __wireBytes[idx] << 24 | (UInt32) __wireBytes[idx + 1] << 16 | (UInt32) __wireBytes[idx + 2] << 8 | __wireBytes[idx + 3];
                                                                        idx += 4;
                                                                        if (idx + (long) ldhcpLeaseExpiresDateByteCount > __indexLimit)
                                                                            status = false;
                                                                        else
                                                                        {
                                                                            if (ldhcpLeaseExpiresDateByteCount > 1)
                                                                                dhcpLeaseExpiresDate = Encoding.UTF8.GetString(__wireBytes, idx, (int) ldhcpLeaseExpiresDateByteCount - 1);
                                                                            else
                                                                                dhcpLeaseExpiresDate = string.Empty;
                                                                            // This is the last field. Any bytes still left
                                                                            // before the narrowed limit are not read, and the
                                                                            // index update below skips past them.
                                                                            idx += (int) ldhcpLeaseExpiresDateByteCount;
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
            // The index moves by the declared structSize, not by idx. Bytes inside the record
            // beyond the known fields are skipped, and the next record is read from the right
            // place.
            if (status)
                __index = __index + structSize;
            return status;
        }
        /// <summary>
        /// Allocates exactly WireByteSize bytes, so the write below fills the array from start to
        /// end.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int byteArraySize = WireByteSize;
            byte[] wireBytes = new byte[byteArraySize];
            int index = 0;
            PackWireBytes(wireBytes, ref index, byteArraySize);
            return wireBytes;
        }
        /// <summary>
        /// The caller must supply a buffer with at least WireByteSize bytes free from __index.
        /// Writing past the end of the array throws IndexOutOfRangeException, and the bytes written
        /// before that stay in the buffer.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }
        /// <summary>
        /// Writes fields in the same order that UnpackWireBytes reads them. __structSize is written
        /// as given, so it must equal the byte count this method produces.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // The size is written high byte first, to match the big-endian decoding in
            // UnpackWireBytes.
            __destination[__index++] = (byte) (__structSize >> 24);
            __destination[__index++] = (byte) (__structSize >> 16);
            __destination[__index++] = (byte) (__structSize >> 8);
            __destination[__index++] = (byte) __structSize;
            {
                byte[] lmacAddress = Encoding.UTF8.GetBytes(macAddress);
                // The count is one more than the encoded length, for the terminator. An empty
                // string is written as count 1 followed by a single zero byte, which unpacking
                // turns back into an empty string.
                int macAddressByteCount = lmacAddress.Length + 1;
                __destination[__index++] = (byte) (macAddressByteCount >> 24);
                __destination[__index++] = (byte) (macAddressByteCount >> 16);
                __destination[__index++] = (byte) (macAddressByteCount >> 8);
                __destination[__index++] = (byte) macAddressByteCount;
                // CopyTo places the raw UTF-8 bytes at the current index. The index then moves
                // past them, and the zero terminator is written.
                lmacAddress.CopyTo(__destination, __index);
                __index += lmacAddress.Length;
                __destination[__index++] = 0;
                // Each enum is written as its 32-bit integer value, big-endian, with no count
                // prefix.
                __destination[__index++] = (byte) (((int) linkStatus) >> 24);
                __destination[__index++] = (byte) (((int) linkStatus) >> 16);
                __destination[__index++] = (byte) (((int) linkStatus) >> 8);
                __destination[__index++] = (byte) ((int) linkStatus);
                __destination[__index++] = (byte) (((int) addressSource) >> 24);
                __destination[__index++] = (byte) (((int) addressSource) >> 16);
                __destination[__index++] = (byte) (((int) addressSource) >> 8);
                __destination[__index++] = (byte) ((int) addressSource);
                // The IP, netmask, gateway and both lease strings are written with the same count,
                // bytes and terminator pattern as the MAC.
                byte[] lip = Encoding.UTF8.GetBytes(ip);
                int ipByteCount = lip.Length + 1;
                __destination[__index++] = (byte) (ipByteCount >> 24);
                __destination[__index++] = (byte) (ipByteCount >> 16);
                __destination[__index++] = (byte) (ipByteCount >> 8);
                __destination[__index++] = (byte) ipByteCount;
                lip.CopyTo(__destination, __index);
                __index += lip.Length;
                __destination[__index++] = 0;
                byte[] lnetmask = Encoding.UTF8.GetBytes(netmask);
                int netmaskByteCount = lnetmask.Length + 1;
                __destination[__index++] = (byte) (netmaskByteCount >> 24);
                __destination[__index++] = (byte) (netmaskByteCount >> 16);
                __destination[__index++] = (byte) (netmaskByteCount >> 8);
                __destination[__index++] = (byte) netmaskByteCount;
                lnetmask.CopyTo(__destination, __index);
                __index += lnetmask.Length;
                __destination[__index++] = 0;
                byte[] lgateway = Encoding.UTF8.GetBytes(gateway);
                int gatewayByteCount = lgateway.Length + 1;
                __destination[__index++] = (byte) (gatewayByteCount >> 24);
                __destination[__index++] = (byte) (gatewayByteCount >> 16);
                __destination[__index++] = (byte) (gatewayByteCount >> 8);
                __destination[__index++] = (byte) gatewayByteCount;
                lgateway.CopyTo(__destination, __index);
                __index += lgateway.Length;
                __destination[__index++] = 0;
                byte[] ldhcpLeaseObtainedDate = Encoding.UTF8.GetBytes(dhcpLeaseObtainedDate);
                int dhcpLeaseObtainedDateByteCount = ldhcpLeaseObtainedDate.Length + 1;
                __destination[__index++] = (byte) (dhcpLeaseObtainedDateByteCount >> 24);
                __destination[__index++] = (byte) (dhcpLeaseObtainedDateByteCount >> 16);
                __destination[__index++] = (byte) (dhcpLeaseObtainedDateByteCount >> 8);
                __destination[__index++] = (byte) dhcpLeaseObtainedDateByteCount;
                ldhcpLeaseObtainedDate.CopyTo(__destination, __index);
                __index += ldhcpLeaseObtainedDate.Length;
                __destination[__index++] = 0;
                byte[] ldhcpLeaseExpiresDate = Encoding.UTF8.GetBytes(dhcpLeaseExpiresDate);
                int dhcpLeaseExpiresDateByteCount = ldhcpLeaseExpiresDate.Length + 1;
                __destination[__index++] = (byte) (dhcpLeaseExpiresDateByteCount >> 24);
                __destination[__index++] = (byte) (dhcpLeaseExpiresDateByteCount >> 16);
                __destination[__index++] = (byte) (dhcpLeaseExpiresDateByteCount >> 8);
                __destination[__index++] = (byte) dhcpLeaseExpiresDateByteCount;
                ldhcpLeaseExpiresDate.CopyTo(__destination, __index);
                __index += ldhcpLeaseExpiresDate.Length;
                // After this byte, __index has moved by exactly WireByteSize, provided no string
                // changed between the size calculation and this write.
                __destination[__index++] = 0;
            }
        }
        #endregion Wire  Marshaling Interface 
        #region  IBAJsonClass 
        /// <summary>
        /// Enums are written as their member names, not numbers, so the JSON stays readable but
        /// depends on the enum names staying the same.
        /// </summary>
        public JsonNode ToJson()
        {
            JsonNode jvalue = new JsonObject() { 
            {"macAddress", macAddress},
            {"linkStatus", linkStatus.ToString()},
            {"addressSource", addressSource.ToString()},
            {"ip", ip},
            {"netmask", netmask},
            {"gateway", gateway},
            {"dhcpLeaseObtainedDate", dhcpLeaseObtainedDate},
            {"dhcpLeaseExpiresDate", dhcpLeaseExpiresDate},
            };
            return jvalue;
        }
        /// <summary>
        /// Reads the eight keys written by ToJson and overwrites every field. The two enum keys
        /// must be present, because their text is passed to Enum.Parse, which throws
        /// ArgumentException for text that is not a member name or a number.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            macAddress = (String) jvalue["macAddress"];
            // Enum.Parse also accepts numeric text, so a value such as "3" is taken even when it
            // matches no named member.
            linkStatus = (Welvitec.CmdPipe.BOA2.SharedTypes.LinkState) Enum.Parse(typeof(Welvitec.CmdPipe.BOA2.SharedTypes.LinkState), jvalue["linkStatus"].ToString());
            addressSource = (VoIPNGIPAddressSourceType) Enum.Parse(typeof(VoIPNGIPAddressSourceType), jvalue["addressSource"].ToString());
            ip = (String) jvalue["ip"];
            netmask = (String) jvalue["netmask"];
            gateway = (String) jvalue["gateway"];
            dhcpLeaseObtainedDate = (String) jvalue["dhcpLeaseObtainedDate"];
            dhcpLeaseExpiresDate = (String) jvalue["dhcpLeaseExpiresDate"];
        }
        #endregion IBAJsonClass 
        #region IBAObjectClass 
        /// <summary>
        /// Compares all eight fields. Strings are compared by ordinal value, enums by number. A
        /// null argument gives false, and an argument of any other class throws
        /// InvalidCastException at the cast.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
                return false;
            VoIP2InterfaceStatus otherObj = (VoIP2InterfaceStatus) __otherObj;
            if (macAddress != otherObj.macAddress)
                return false;
            if (linkStatus != otherObj.linkStatus)
                return false;
            if (addressSource != otherObj.addressSource)
                return false;
            if (ip != otherObj.ip)
                return false;
            if (netmask != otherObj.netmask)
                return false;
            if (gateway != otherObj.gateway)
                return false;
            if (dhcpLeaseObtainedDate != otherObj.dhcpLeaseObtainedDate)
                return false;
            if (dhcpLeaseExpiresDate != otherObj.dhcpLeaseExpiresDate)
                return false;
            return true;
        }
        #endregion IBAObjectClass 
    }
    #endregion VoIP2InterfaceStatus
    #region VoIP2NetworkConfig
    /// <summary>
    /// Wraps one VoIP2InterfaceConfig inside its own size header. Packing, unpacking, JSON and
    /// equality are each handed on to that inner object.
    /// </summary>
    public sealed class VoIP2NetworkConfig : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// The inner object is created once and never replaced. Unpacking and FromJson fill it in
        /// place, and InterfaceConfig exposes the same instance, so edits made through that
        /// property change this object.
        /// </summary>
        private readonly VoIP2InterfaceConfig interfaceConfig;
        public VoIP2NetworkConfig()
        {
            interfaceConfig = new VoIP2InterfaceConfig();
        }
        public VoIP2InterfaceConfig InterfaceConfig
        {
            get { return interfaceConfig; }
        }
        #region  Wire Marshaling Interface 
        public int WireByteSize
        {
            // The 4-byte header plus the inner record's own size. If the inner record is 30 bytes,
            // the total is 34.
            get { return 4 + interfaceConfig.WireByteSize; }
        }
        public bool SizeIsConstant
        {
            get { return false; }
        }
        public Type ValueType()
        {
            return typeof(VoIP2NetworkConfig);
        }
        public Object AsValue()
        {
            return this;
        }
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int index = 0;
            return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }
        /// <summary>
        /// Checks and narrows the limit in the same way as VoIP2InterfaceStatus. The inner object
        /// then reads its own header and fields from just after this header.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int idx = __index;
            int structSize = 0;
            bool status = idx + 4 <= __indexLimit;
            if (status == true)
            {
                structSize = (__wireBytes[idx] << 24) | (__wireBytes[idx + 1] << 16) | (__wireBytes[idx + 2] << 8) | __wireBytes[idx + 3];
                idx += 4;
                if ((structSize <= 4) || (__index + structSize > __indexLimit))
                    status = false;
                else
                {
                    // The inner object receives the narrowed limit, so it cannot read past the end
                    // of this outer record.
                    __indexLimit = __index + structSize;
                    if (idx == __indexLimit)
                        status = true;
                    else
                    {
                        // The inner call moves idx forward. The outer result ignores where idx
                        // stops and moves the caller by structSize.
                        status = interfaceConfig.UnpackWireBytes(__wireBytes, ref idx, __indexLimit);
                    }
                }
            }
            if (status)
                __index = __index + structSize;
            return status;
        }
        public byte[] PackWireBytes()
        {
            int byteArraySize = WireByteSize;
            byte[] wireBytes = new byte[byteArraySize];
            int index = 0;
            PackWireBytes(wireBytes, ref index, byteArraySize);
            return wireBytes;
        }
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }
        /// <summary>
        /// Writes the outer size, then lets the inner object write its own sized record right after
        /// it, so the output is two nested headers.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte) (__structSize >> 24);
            __destination[__index++] = (byte) (__structSize >> 16);
            __destination[__index++] = (byte) (__structSize >> 8);
            __destination[__index++] = (byte) __structSize;
            interfaceConfig.PackWireBytes(__destination, ref __index);
        }
        #endregion Wire  Marshaling Interface 
        #region  IBAJsonClass 
        public JsonNode ToJson()
        {
            JsonNode jvalue = new JsonObject() { 
            {"interfaceConfig", interfaceConfig.ToJson()},
            };
            return jvalue;
        }
        /// <summary>
        /// Passes the interfaceConfig node on to the inner object. The inner FromJson then handles
        /// that node, including when it is null.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            interfaceConfig.FromJson(jvalue["interfaceConfig"]);
        }
        #endregion IBAJsonClass 
        #region IBAObjectClass 
        /// <summary>
        /// A null argument gives false, and an argument of another class throws at the cast.
        /// Otherwise the result is the inner object's ValueEquals.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
                return false;
            VoIP2NetworkConfig otherObj = (VoIP2NetworkConfig) __otherObj;
            if (!interfaceConfig.ValueEquals(otherObj.interfaceConfig))
                return false;
            return true;
        }
        #endregion IBAObjectClass 
    }
    #endregion VoIP2NetworkConfig
    #region VoIP2NetworkStatusType
    /// <summary>
    /// Groups current settings, interface status and DNS status into one record. The three are
    /// packed as nested sized records in that fixed order and read back in the same order.
    /// </summary>
    public sealed class VoIP2NetworkStatusType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// All three members are readonly and created in the constructor. Every read fills them in
        /// place, and the getters expose the same instances.
        /// </summary>
        private readonly VoIP2NetworkConfig currentSettings;
        private readonly VoIP2InterfaceStatus interfaceStatus;
        private readonly DNSConfigType dnsStatus;
        public VoIP2NetworkStatusType()
        {
            currentSettings = new VoIP2NetworkConfig();
            interfaceStatus = new VoIP2InterfaceStatus();
            dnsStatus = new DNSConfigType();
        }
        public VoIP2NetworkConfig CurrentSettings
        {
            get { return currentSettings; }
        }
        public VoIP2InterfaceStatus InterfaceStatus
        {
            get { return interfaceStatus; }
        }
        public DNSConfigType DnsStatus
        {
            get { return dnsStatus; }
        }
        #region  Wire Marshaling Interface 
        /// <summary>
        /// The header plus the three nested sizes. With all interfaceStatus strings empty, that
        /// part alone adds 42, and every nested record adds its own 4-byte header.
        /// </summary>
        public int WireByteSize
        {
            get { return 4 + currentSettings.WireByteSize + interfaceStatus.WireByteSize + dnsStatus.WireByteSize; }
        }
        public bool SizeIsConstant
        {
            get { return false; }
        }
        public Type ValueType()
        {
            return typeof(VoIP2NetworkStatusType);
        }
        public Object AsValue()
        {
            return this;
        }
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int index = 0;
            return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }
        /// <summary>
        /// Reads the three nested records in order within the narrowed limit. The first one that
        /// fails makes the method return at once with __index unchanged.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int idx = __index;
            int structSize = 0;
            bool status = idx + 4 <= __indexLimit;
            if (status == true)
            {
                structSize = (__wireBytes[idx] << 24) | (__wireBytes[idx + 1] << 16) | (__wireBytes[idx + 2] << 8) | __wireBytes[idx + 3];
                idx += 4;
                if ((structSize <= 4) || (__index + structSize > __indexLimit))
                    status = false;
                else
                {
                    __indexLimit = __index + structSize;
                    if (idx == __indexLimit)
                        status = true;
                    else
                    {
                        // The nested call reads its own header and leaves idx at its own declared
                        // end. The next record then starts from there.
                        status = currentSettings.UnpackWireBytes(__wireBytes, ref idx, __indexLimit);
                    }
                    // Returning early skips the index update below, so the caller's __index stays
                    // where the record began.
                    if (!status)
                        return status;
                    // If the record ends right after currentSettings, interfaceStatus and
                    // dnsStatus keep their prior values and the read still succeeds.
                    if (idx == __indexLimit)
                        status = true;
                    else
                    {
                        status = interfaceStatus.UnpackWireBytes(__wireBytes, ref idx, __indexLimit);
                    }
                    if (!status)
                        return status;
                    // The same rule applies to dnsStatus: a record that ends after interfaceStatus
                    // leaves the DNS data as it was.
                    if (idx == __indexLimit)
                        status = true;
                    else
                    {
                        status = dnsStatus.UnpackWireBytes(__wireBytes, ref idx, __indexLimit);
                    }
                }
            }
            // The index moves by the declared size, so bytes after the three known records but
            // inside this record are skipped.
            if (status)
                __index = __index + structSize;
            return status;
        }
        public byte[] PackWireBytes()
        {
            int byteArraySize = WireByteSize;
            byte[] wireBytes = new byte[byteArraySize];
            int index = 0;
            PackWireBytes(wireBytes, ref index, byteArraySize);
            return wireBytes;
        }
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }
        /// <summary>
        /// Writes the header, then the three nested records in the same order that UnpackWireBytes
        /// reads them. Each nested record writes its own size header.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte) (__structSize >> 24);
            __destination[__index++] = (byte) (__structSize >> 16);
            __destination[__index++] = (byte) (__structSize >> 8);
            __destination[__index++] = (byte) __structSize;
            currentSettings.PackWireBytes(__destination, ref __index);
            interfaceStatus.PackWireBytes(__destination, ref __index);
            dnsStatus.PackWireBytes(__destination, ref __index);
        }
        #endregion Wire  Marshaling Interface 
        #region  IBAJsonClass 
        /// <summary>
        /// Each nested object becomes a child JSON object under a fixed key. These keys are the
        /// ones FromJson reads.
        /// </summary>
        public JsonNode ToJson()
        {
            JsonNode jvalue = new JsonObject() { 
            {"currentSettings", currentSettings.ToJson()},
            {"interfaceStatus", interfaceStatus.ToJson()},
            {"dnsStatus", dnsStatus.ToJson()},
            };
            return jvalue;
        }
        /// <summary>
        /// Fills the three nested objects in order from their keys. If one throws, the ones before
        /// it have already been overwritten.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            currentSettings.FromJson(jvalue["currentSettings"]);
            interfaceStatus.FromJson(jvalue["interfaceStatus"]);
            dnsStatus.FromJson(jvalue["dnsStatus"]);
        }
        #endregion IBAJsonClass 
        #region IBAObjectClass 
        /// <summary>
        /// A null argument gives false, and another class throws at the cast. Otherwise the result
        /// is true only when all three nested objects report equal values, checked in declaration
        /// order.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
                return false;
            VoIP2NetworkStatusType otherObj = (VoIP2NetworkStatusType) __otherObj;
            if (!currentSettings.ValueEquals(otherObj.currentSettings))
                return false;
            if (!interfaceStatus.ValueEquals(otherObj.interfaceStatus))
                return false;
            if (!dnsStatus.ValueEquals(otherObj.dnsStatus))
                return false;
            return true;
        }
        #endregion IBAObjectClass 
    }
    #endregion VoIP2NetworkStatusType
}
