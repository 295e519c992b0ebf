/*
 * Holds the state of one network interface: two strings, two 32-bit numbers and four discovery
 * flags. It converts that state to and from a length-prefixed big-endian byte record and a JSON
 * object. PackWireBytes writes a 4-byte total size, then each string as a 4-byte size that counts
 * a trailing zero byte, followed by its UTF-8 bytes and that zero. The two numbers follow as 4
 * bytes each, and each flag as a 4-byte word whose last byte is 0 or 1. WireByteSize sets both the
 * buffer size and the size header. UnpackWireBytes reads the members back in the same order,
 * bounded by that header, and accepts a record that ends early on a member boundary.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Welvitec.CmdPipe.BOA2.MiscTypes;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.DeviceDiscoveryInterface {
    /// <summary>
    /// No property checks or adjusts what it is given, so IpAddrHbo and NetMaskHbo are sent and
    /// compared exactly as set.
    /// </summary>
    public sealed class NetIfcStatusType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
        /// <summary>
        /// A fresh object keeps these values for any members a shortened record omits; for example,
        /// a record that ends after netMaskHbo decodes with all four flags false.
        /// </summary>
        public NetIfcStatusType() : base() {
            this.ifcId = String.Empty;
            this.ifcName = String.Empty;
            this.ipAddrHbo = 0;
            this.netMaskHbo = 0;
            this.doServerDiscovery = false;
            this.doExpanderDiscovery = false;
            this.doAvdeccDiscovery = false;
            this.doMdnsDiscovery = false;
        }

        private String ifcId;
        public String IfcId {
            get { return this.ifcId; }
            set { this.ifcId = value; }
        }

        private String ifcName;
        public String IfcName {
            get { return this.ifcName; }
            set { this.ifcName = value; }
        }

        /// <summary>
        /// Sent as four big-endian bytes of this exact value and written to JSON as a plain number;
        /// neither direction applies any conversion.
        /// </summary>
        private uint ipAddrHbo;
        public uint IpAddrHbo {
            get { return this.ipAddrHbo; }
            set { this.ipAddrHbo = value; }
        }

        private uint netMaskHbo;
        public uint NetMaskHbo {
            get { return this.netMaskHbo; }
            set { this.netMaskHbo = value; }
        }

        /// <summary>
        /// Each flag takes a full 4-byte word on the wire.
        /// </summary>
        private bool doServerDiscovery;
        public bool DoServerDiscovery {
            get { return this.doServerDiscovery; }
            set { this.doServerDiscovery = value; }
        }

        private bool doExpanderDiscovery;
        public bool DoExpanderDiscovery {
            get { return this.doExpanderDiscovery; }
            set { this.doExpanderDiscovery = value; }
        }

        private bool doAvdeccDiscovery;
        public bool DoAvdeccDiscovery {
            get { return this.doAvdeccDiscovery; }
            set { this.doAvdeccDiscovery = value; }
        }

        private bool doMdnsDiscovery;
        public bool DoMdnsDiscovery {
            get { return this.doMdnsDiscovery; }
            set { this.doMdnsDiscovery = value; }
        }

        /// <summary>
        /// Adds the header, two string prefixes, the strings with their terminators, two numbers
        /// and four flag words. IfcId "eth0" and IfcName "LAN" give 4+4+5+4+4+4+4+16 = 45. A null
        /// IfcId or IfcName makes this throw.
        /// </summary>
        public int WireByteSize
        {
            get { return 4 + 4 + 4 + Encoding.UTF8.GetBytes(this.ifcId).Length + 1 + 4 + Encoding.UTF8.GetBytes(this.ifcName).Length + 1 + 4 + 4 + 4 + 4 + 4; }
        }

        /// <summary>
        /// False because the two string lengths vary.
        /// </summary>
        public bool SizeIsConstant
        {
            get { return false; }
        }

        public Type ValueType()
        {
            return typeof(NetIfcStatusType);
        }

        // Return the contained value object.
        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Decodes from offset 0 with the array length as the limit; the final offset is discarded.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Walks the members in packing order, checking before each step that the next read fits
        /// inside this record. On success __index moves by the declared size, so any bytes after
        /// doMdnsDiscovery inside the record are skipped. On failure __index stays where it was,
        /// but members already decoded keep their new values.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __here = __index;
            int __structSize = 0;

            bool __good = (__here + 4) <= __indexLimit;
            if (__good)
            {

                // The size is assembled big-endian as a signed int; a header with the top bit set
                // is negative and fails the next test.
                __structSize = (__wireBytes[__here] << 24) |
                               (__wireBytes[__here+1] << 16) |
                               (__wireBytes[__here+2] << 8) |
                               (__wireBytes[__here+3]);
                __here += 4;

                if ((__structSize <= 4) ||
                    ((__index + __structSize) > __indexLimit))
                {
                    // For containers, need at least 1 byte of data, so min size is 5 not 4.
                    // cannot move on
                    __good = false;
                }
                else
                {
                    // Narrows the limit to this record, so member reads cannot spill into data
                    // that follows it.
                    __indexLimit = __index + __structSize;

                    // Every member boundary uses this rule: ending exactly on the record end is
                    // success, and ending partway into a 4-byte field is failure. Since
                    // __structSize is above 4, __here cannot equal the limit at this first check,
                    // so it can only fail.
                    if ((__here + 4) > __indexLimit)
                    {
                        // No need to be here if that is the case.
                        // cannot move on
                        __good = (__here == __indexLimit);
                    }
                    else
                    {
                        // unmarshal member: ifcId;
                        uint __stringSize_ifcId = (((uint)__wireBytes[__here] << 24) |
                                               ((uint)__wireBytes[__here + 1] << 16) |
                                               ((uint)__wireBytes[__here + 2] << 8) |
                                               (__wireBytes[__here + 3]));
                        __here += 4;

                        // The size counts the terminator, and int plus uint is evaluated as long,
                        // so a size near uint.MaxValue fails here instead of wrapping.
                        if ((__here + __stringSize_ifcId) > __indexLimit) {
                            // cannot move on
                            __good = false;
                        } else {
                            // Sizes 0 and 1 give an empty string. A size of 5 decodes 4 bytes and
                            // skips the fifth as the terminator, whatever its value.
                            if (__stringSize_ifcId > 1) {
                                this.ifcId = Encoding.UTF8.GetString(__wireBytes, __here, (int)(__stringSize_ifcId - 1));
                            } else {
                                this.ifcId = String.Empty;
                            }
                            // After the bound check above the size fits within the record, so this
                            // int cast keeps its value.
                            __here += (int)__stringSize_ifcId;

                            if ((__here + 4) > __indexLimit) {
                                // No need to be here if that is the case.
                                // cannot move on
                                __good = (__here == __indexLimit);
                            } else {
                                // unmarshal member: ifcName;
                                uint __stringSize_ifcName = (((uint)__wireBytes[__here] << 24) |
                                               ((uint)__wireBytes[__here + 1] << 16) |
                                               ((uint)__wireBytes[__here + 2] << 8) |
                                               (__wireBytes[__here + 3]));
                                __here += 4;

                                if ((__here + __stringSize_ifcName) > __indexLimit) {
                                    // cannot move on
                                    __good = false;
                                } else {
                                    if (__stringSize_ifcName > 1) {
                                        this.ifcName = Encoding.UTF8.GetString(__wireBytes, __here, (int)(__stringSize_ifcName - 1));
                                    } else {
                                        this.ifcName = String.Empty;
                                    }
                                    __here += (int)__stringSize_ifcName;

                                    if ((__here + 4) > __indexLimit) {
                                        // No need to be here if that is the case.
                                        // cannot move on
                                        __good = (__here == __indexLimit);
                                    } else {
                                        // unmarshal member: ipAddrHbo;
                                        this.ipAddrHbo = (((uint)__wireBytes[__here] << 24) |
                                               ((uint)__wireBytes[__here + 1] << 16) |
                                               ((uint)__wireBytes[__here + 2] << 8) |
                                               (__wireBytes[__here + 3]));
                                        __here += 4;

                                        if ((__here + 4) > __indexLimit) {
                                            // No need to be here if that is the case.
                                            // cannot move on
                                            __good = (__here == __indexLimit);
                                        } else {
                                            // unmarshal member: netMaskHbo;
                                            this.netMaskHbo = (((uint)__wireBytes[__here] << 24) |
                                               ((uint)__wireBytes[__here + 1] << 16) |
                                               ((uint)__wireBytes[__here + 2] << 8) |
                                               (__wireBytes[__here + 3]));
                                            __here += 4;

                                            // A record that ends here is still accepted, and the
                                            // four flags keep their prior values.
                                            if ((__here + 4) > __indexLimit) {
                                                // No need to be here if that is the case.
                                                // cannot move on
                                                __good = (__here == __indexLimit);
                                            } else {
                                                // unmarshal member: doServerDiscovery;
                                                this.doServerDiscovery = (__wireBytes[__here] != 0) ||
                                                    (__wireBytes[__here + 1] != 0) ||
                                                    (__wireBytes[__here + 2] != 0) ||
                                                    (__wireBytes[__here + 3] != 0);
                                                __here += 4;

                                                if ((__here + 4) > __indexLimit) {
                                                    // No need to be here if that is the case.
                                                    // cannot move on
                                                    __good = (__here == __indexLimit);
                                                } else {
                                                    // unmarshal member: doExpanderDiscovery;
                                                    this.doExpanderDiscovery = (__wireBytes[__here] != 0) ||
                                                    (__wireBytes[__here + 1] != 0) ||
                                                    (__wireBytes[__here + 2] != 0) ||
                                                    (__wireBytes[__here + 3] != 0);
                                                    __here += 4;

                                                    if ((__here + 4) > __indexLimit) {
                                                        // No need to be here if that is the case.
                                                        // cannot move on
                                                        __good = (__here == __indexLimit);
                                                    } else {
                                                        // unmarshal member: doAvdeccDiscovery;
                                                        this.doAvdeccDiscovery = (__wireBytes[__here] != 0) ||
                                                        (__wireBytes[__here + 1] != 0) ||
                                                        (__wireBytes[__here + 2] != 0) ||
                                                        (__wireBytes[__here + 3] != 0);
                                                        __here += 4;

                                                        if ((__here + 4) > __indexLimit) {
                                                            // No need to be here if that is the case.
                                                            // cannot move on
                                                            __good = (__here == __indexLimit);
                                                        } else {
                                                            // unmarshal member: doMdnsDiscovery;
                                                            this.doMdnsDiscovery = (__wireBytes[__here] != 0) ||
                                                            (__wireBytes[__here + 1] != 0) ||
                                                            (__wireBytes[__here + 2] != 0) ||
                                                            (__wireBytes[__here+3] != 0);
                                                            // No check for extra bytes follows; the size header
                                                            // alone decides how far __index moves.
                                                            __here += 4;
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

                // Only a complete decode moves the caller's offset.
                if (__good)
                {
                    __index += __structSize;
                }
            }
            return __good;
        }

        /// <summary>
        /// Builds a buffer of exactly WireByteSize bytes and fills it from offset 0.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            byte[] __dest = new byte[__structSize];
            int __index = 0;
    
            PackWireBytes(__dest, ref __index, __structSize);
            return __dest;
        }

        /// <summary>
        /// Appends at __index and leaves it just after the record. The caller must provide
        /// WireByteSize free bytes from __index, or writing stops with an index exception after
        /// part of the record is written.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// The header is written from __structSize as passed, so it must equal the total of the
        /// member bytes written below.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte) (__structSize >> 24);
            __destination[__index++] = (byte) (__structSize >> 16);
            __destination[__index++] = (byte) (__structSize >> 8);
            __destination[__index++] = (byte)  __structSize;
    
            // marshal member: ifcId;
            {
                byte[] __strBytes_ifcId = Encoding.UTF8.GetBytes(this.ifcId);
                // The size sent includes the zero terminator written below; for example, "eth0"
                // goes out as 00 00 00 05 followed by five bytes.
                int __bufSize_ifcId = __strBytes_ifcId.Length + 1;
                __destination[__index++] = (byte) (__bufSize_ifcId >> 24);
                __destination[__index++] = (byte) (__bufSize_ifcId >> 16);
                __destination[__index++] = (byte) (__bufSize_ifcId >> 8);
                __destination[__index++] = (byte) __bufSize_ifcId;
                __strBytes_ifcId.CopyTo(__destination, __index);
                __index += __strBytes_ifcId.Length;
                __destination[__index++] = 0x00;         // NULL terminated string
            }

            // marshal member: ifcName;
            {
                byte[] __strBytes_ifcName = Encoding.UTF8.GetBytes(this.ifcName);
                int __bufSize_ifcName = __strBytes_ifcName.Length + 1;
                __destination[__index++] = (byte) (__bufSize_ifcName >> 24);
                __destination[__index++] = (byte) (__bufSize_ifcName >> 16);
                __destination[__index++] = (byte) (__bufSize_ifcName >> 8);
                __destination[__index++] = (byte)  __bufSize_ifcName;
                __strBytes_ifcName.CopyTo(__destination, __index);
                __index += __strBytes_ifcName.Length;
                __destination[__index++] = 0x00;         // NULL terminated string
            }

            // marshal member: ipAddrHbo;
            __destination[__index++] = (byte) (ipAddrHbo >> 24);
            __destination[__index++] = (byte) (ipAddrHbo >> 16);
            __destination[__index++] = (byte) (ipAddrHbo >> 8);
            __destination[__index++] = (byte) ipAddrHbo;

            // marshal member: netMaskHbo;
            __destination[__index++] = (byte) (netMaskHbo >> 24);
            __destination[__index++] = (byte) (netMaskHbo >> 16);
            __destination[__index++] = (byte) (netMaskHbo >> 8);
            __destination[__index++] = (byte) netMaskHbo;

            // marshal member: doServerDiscovery;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = this.doServerDiscovery ? (byte)1 : (byte)0;

            // marshal member: doExpanderDiscovery;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = this.doExpanderDiscovery ? (byte)1 : (byte)0;

            // marshal member: doAvdeccDiscovery;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = this.doAvdeccDiscovery ? (byte)1 : (byte)0;

            // marshal member: doMdnsDiscovery;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = this.doMdnsDiscovery ? (byte)1 : (byte)0;
        }

        /// <summary>
        /// Numbers stay JSON numbers and flags stay JSON booleans, so FromJson can cast each key
        /// straight back.
        /// </summary>
        public JsonNode ToJson()
        {
            JsonObject jobj = new JsonObject();
            jobj.Add("ifcId", this.ifcId);
            jobj.Add("ifcName", this.ifcName);
            jobj.Add("ipAddrHbo", this.ipAddrHbo);
            jobj.Add("netMaskHbo", this.netMaskHbo);
            jobj.Add("doServerDiscovery", this.doServerDiscovery);
            jobj.Add("doExpanderDiscovery", this.doExpanderDiscovery);
            jobj.Add("doAvdeccDiscovery", this.doAvdeccDiscovery);
            jobj.Add("doMdnsDiscovery", this.doMdnsDiscovery);
            return jobj;
        }

        /// <summary>
        /// Each key has to be present with a matching kind: a missing or mistyped number or flag
        /// throws on its cast, and a missing string key becomes null.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            this.ifcId = (String)jvalue["ifcId"];
            this.ifcName = (String)jvalue["ifcName"];
            this.ipAddrHbo = (uint)jvalue["ipAddrHbo"];
            this.netMaskHbo = (uint)jvalue["netMaskHbo"];
            this.doServerDiscovery = (bool)jvalue["doServerDiscovery"];
            this.doExpanderDiscovery = (bool)jvalue["doExpanderDiscovery"];
            this.doAvdeccDiscovery = (bool)jvalue["doAvdeccDiscovery"];
            this.doMdnsDiscovery = (bool)jvalue["doMdnsDiscovery"];
        }

        /// <summary>
        /// Compares members in declaration order with ordinal string comparison and stops at the
        /// first difference; a null argument returns false.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }

            // A non-null argument of another marshaling class makes this cast throw
            // InvalidCastException rather than return false.
            NetIfcStatusType __otherPB = (NetIfcStatusType) __otherObj;
            if (String.CompareOrdinal(this.ifcId, __otherPB.ifcId) != 0)
            {
                return false;
            }

            if (String.CompareOrdinal(this.ifcName, __otherPB.ifcName) != 0)
            {
                return false;
            }

            if (this.ipAddrHbo != __otherPB.ipAddrHbo)
            {
                return false;
            }

            if (this.netMaskHbo != __otherPB.netMaskHbo)
            {
                return false;
            }

            if (this.doServerDiscovery != __otherPB.doServerDiscovery)
            {
                return false;
            }

            if (this.doExpanderDiscovery != __otherPB.doExpanderDiscovery)
            {
                return false;
            }

            if (this.doAvdeccDiscovery != __otherPB.doAvdeccDiscovery)
            {
                return false;
            }

            if (this.doMdnsDiscovery != __otherPB.doMdnsDiscovery)
            {
                return false;
            }

            return true;
        }
    }
}
