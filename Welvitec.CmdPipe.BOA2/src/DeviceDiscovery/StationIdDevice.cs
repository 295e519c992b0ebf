/*
 * Converts a device record made of an address string, a host name string and an ERDType value to
 * and from a length-prefixed big-endian byte record, and to and from a JSON object. The packed
 * form is a 4-byte total size, then each string as a 4-byte size that counts a trailing zero byte,
 * followed by its UTF-8 bytes and that zero, then the type as 4 bytes. PackWireBytes takes both
 * its buffer size and its size header from WireByteSize, and UnpackWireBytes checks every read
 * against that header, so the two size calculations must change together.
 */
using Welvitec.CmdPipe.BOA2.HWTypes;
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.DeviceDiscovery
{
    public sealed class StationIdDevice : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// A fresh object that decodes a record ending before some member keeps these values for
        /// that member; for example, one that stops after hostname keeps INVALID_ERDTYPE.
        /// </summary>
        public StationIdDevice() : base()
        {
            ip = String.Empty;
            hostname = String.Empty;
            type = ERDType.INVALID_ERDTYPE;
        }

        private String ip;
        public String Ip
        {
            get { return ip; }
            set { ip = value; }
        }

        private String hostname;
        public String Hostname
        {
            get { return hostname; }
            set { hostname = value; }
        }

        private ERDType type;
        public ERDType Type
        {
            get { return type; }
            set { type = value; }
        }

        public int WireByteSize
        {
            get { return 4 + 4 + 4 + Encoding.UTF8.GetBytes(this.ip).Length + 1 + 4 + Encoding.UTF8.GetBytes(this.hostname).Length + 1; }
        }

        /// <summary>
        /// Always false, since the packed size depends on the two string lengths.
        /// </summary>
        public bool SizeIsConstant
        {
            get { return false; }
        }

        public Type ValueType()
        {
            return typeof(StationIdDevice);
        }

        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Decodes from offset 0 with the whole array as the limit; the final offset is discarded,
        /// so the caller learns only success or failure.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Reads one record at __index without passing __indexLimit. On success __index moves by
        /// the declared size rather than by the bytes read, so unknown bytes after type inside the
        /// record are skipped. On failure __index is unchanged, but fields decoded before the
        /// failing step already hold their new values.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __here = __index;
            int __structSize = 0;
            // The 4-byte size header must fit before anything else is read; otherwise the method
            // returns false at once.
            bool __good = (__here + 4) <= __indexLimit;
            if (__good)
            {
                // The size is assembled big-endian as a signed int, so a header with its top bit
                // set is negative and fails the next test.
                __structSize = (__wireBytes[__here] << 24) |
                               (__wireBytes[__here + 1] << 16) |
                               (__wireBytes[__here + 2] << 8) |
                               (__wireBytes[__here + 3]);
                __here += 4;

                // A size of 4 or less holds no members, and a size running past the limit would
                // read outside the caller's range; both fail without advancing.
                if ((__structSize <= 4) ||
                    ((__index + __structSize) > __indexLimit))
                {
                    __good = false;
                } else {
                    // From here on, reads are bounded by this record's own end, so they cannot
                    // consume bytes of whatever follows it.
                    __indexLimit = __index + __structSize;

                    // A record may end on any member boundary, and later members then keep their
                    // current values; ending partway into a 4-byte field fails. Because the size
                    // is above 4, this first check can only fail.
                    if ((__here + 4) > __indexLimit)
                    {
                        __good = (__here == __indexLimit);
                    } else {
                        // unmarshal member: ip
                        uint __stringSize_ip = (((uint) __wireBytes[__here] << 24) |
                                               ((uint) __wireBytes[__here + 1] << 16) |
                                               ((uint) __wireBytes[__here + 2] << 8) |
                                               (__wireBytes[__here + 3]));
                        __here += 4;

                        // The string size counts the terminator, and int plus uint is evaluated as
                        // long, so a huge size is rejected here instead of wrapping.
                        if ((__here + __stringSize_ip) > __indexLimit)
                        {
                            __good = false;
                        } else {
                            // Sizes 0 and 1 give an empty string; otherwise the last counted byte
                            // is taken as the terminator and left out, so size 9 decodes 8 bytes.
                            if (__stringSize_ip > 1)
                            {
                                this.ip = Encoding.UTF8.GetString(__wireBytes, __here, (int) (__stringSize_ip - 1));
                            } else {
                                this.ip = String.Empty;
                            }
                            // Steps past the text and its terminator together.
                            __here += (int)__stringSize_ip;

                            if ((__here + 4) > __indexLimit)
                            {
                                __good = (__here == __indexLimit);
                            } else {
                                // unmarshal member: hostname
                                uint __stringSize_hostname = (((uint) __wireBytes[__here] << 24) |
                                                       ((uint) __wireBytes[__here + 1] << 16) |
                                                       ((uint) __wireBytes[__here + 2] << 8) |
                                                       (__wireBytes[__here + 3]));
                                __here += 4;

                                if ((__here + __stringSize_hostname) > __indexLimit)
                                {
                                    __good = false;
                                } else {
                                    if (__stringSize_hostname > 1)
                                    {
                                        this.hostname = Encoding.UTF8.GetString(__wireBytes, __here, (int) (__stringSize_hostname - 1));
                                    } else {
                                        this.hostname = String.Empty;
                                    }
                                    __here += (int)__stringSize_hostname;

                                    if ((__here + 4) > __indexLimit)
                                    {
                                        __good = (__here == __indexLimit);
                                    } else {
                                        // unmarshal member: type
                                        this.type = (ERDType) ((__wireBytes[__here] << 24) |
                                                          (__wireBytes[__here+1] << 16) |
                                                          (__wireBytes[__here+2] << 8) |
                                                          (__wireBytes[__here+3]));
                                        __here += 4;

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
        /// Allocates exactly WireByteSize bytes and fills them from offset 0.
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
        /// Appends the record at __index and leaves __index just past it. The buffer needs
        /// WireByteSize free bytes from __index, or writing stops with an index exception after
        /// part of the record is written.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// The header is written from __structSize as passed, so it must equal the total of the
        /// bytes written below.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte) (__structSize >> 24);
            __destination[__index++] = (byte) (__structSize >> 16);
            __destination[__index++] = (byte) (__structSize >> 8);
            __destination[__index++] = (byte)  __structSize;
    
            // marshal member: ip
            byte[] __strBytes_ip = Encoding.UTF8.GetBytes(this.ip);
            int __bufSize_ip = __strBytes_ip.Length + 1;
            __destination[__index++] = (byte) (__bufSize_ip >> 24);
            __destination[__index++] = (byte) (__bufSize_ip >> 16);
            __destination[__index++] = (byte) (__bufSize_ip >> 8);
            __destination[__index++] = (byte)  __bufSize_ip;
            __strBytes_ip.CopyTo(__destination, __index);
            __index += __strBytes_ip.Length;
            __destination[__index++] = 0x00; // NULL terminated string

            // marshal member: hostname
            byte[] __strBytes_hostname = Encoding.UTF8.GetBytes(this.hostname);
            int __bufSize_hostname = __strBytes_hostname.Length + 1;
            __destination[__index++] = (byte) (__bufSize_hostname >> 24);
            __destination[__index++] = (byte) (__bufSize_hostname >> 16);
            __destination[__index++] = (byte) (__bufSize_hostname >> 8);
            __destination[__index++] = (byte)  __bufSize_hostname;
            __strBytes_hostname.CopyTo(__destination, __index);
            __index += __strBytes_hostname.Length;
            __destination[__index++] = 0x00; // NULL terminated string

            // marshal member: type
            __destination[__index++] = (byte) ((int)type >>> 24);
            __destination[__index++] = (byte) ((int)type >>> 16);
            __destination[__index++] = (byte) ((int)type >>>  8);
            __destination[__index++] = (byte) ((int)type);
        }

        /// <summary>
        /// The type is written as its enum name rather than its number, and FromJson parses that
        /// name back.
        /// </summary>
        public JsonNode ToJson()
        {
            JsonObject jobj = new JsonObject();
            jobj.Add("ip", this.ip);
            jobj.Add("hostname", this.hostname);
            jobj.Add("type", this.type.ToString());
            return jobj;
        }

        /// <summary>
        /// A missing "type" key gives a null node, which throws on ToString, and a name that
        /// ERDType lacks makes Enum.Parse throw. A missing ip or hostname becomes null.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            this.ip = (string)jvalue["ip"];
            this.hostname = (string)jvalue["hostname"];
            this.type = (ERDType)Enum.Parse(typeof(ERDType), jvalue["type"].ToString());
        }

        /// <summary>
        /// Compares fields with ordinal string comparison, so case differences count; a null
        /// argument returns false.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }

            // A non-null argument of another marshaling class makes this cast throw
            // InvalidCastException rather than return false.
            StationIdDevice __otherPB = (StationIdDevice) __otherObj;
            if (String.CompareOrdinal(this.ip, __otherPB.ip) != 0)
            {
                return false;
            }

            if (String.CompareOrdinal(this.hostname, __otherPB.hostname) != 0)
            {
                return false;
            }

            if (this.type != __otherPB.type)
            {
                return false;
            }

            return true;
        }
    }
}
