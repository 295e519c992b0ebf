/*
 * Two records, one for network interface settings and one for interface status, are each converted
 * to and from a byte wire format and JSON. On the wire a record is a 4-byte big-endian total size,
 * counting those 4 bytes, followed by its fields in a fixed order. Booleans and unsigned integers
 * take 4 big-endian bytes. Each string is a 4-byte length that counts a trailing zero byte, then
 * its UTF-8 bytes, then that zero. WireByteSize gives the exact encoded length, PackWireBytes
 * writes into a buffer of that size, and UnpackWireBytes reads the same layout back and moves the
 * caller's index past the whole record.
 */
using System;
using System.Text.Json.Nodes;
using System.Text.Json;
using System.Collections.Generic;
using Welvitec.CmdPipe;
using Welvitec.CmdPipe.SysTypes;
using Welvitec.CmdPipe.BOA2;

namespace Welvitec.CmdPipe.BOA2.DanteTypes
{
        /**
         * Interface Configuration
         */
        public sealed class InterfaceConfiguration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
        {
            /// <summary>
            /// Strings start empty rather than null because WireByteSize and packing pass every
            /// string to Encoding.UTF8.GetBytes. An unmodified instance therefore encodes to 8 + 4
            /// × 5 = 28 bytes.
            /// </summary>
            public InterfaceConfiguration() 
            {
                autoConfigure = false;
                ipAddress = "";
                netMask = "";
                dNSServer = "";
                defaultGateway = "";
            }
            public bool AutoConfigure { get { return autoConfigure; } set { autoConfigure = value; } }
            /// <summary>
            /// The setters store any value unchecked. A null string would make WireByteSize and
            /// PackWireBytes throw when GetBytes is called on it, so callers must keep these
            /// non-null.
            /// </summary>
            public string IpAddress { get { return ipAddress; } set { ipAddress = value; } }
            public string NetMask { get { return netMask; } set { netMask = value; } }
            public string DNSServer { get { return dNSServer; } set { dNSServer = value; } }
            public string DefaultGateway { get { return defaultGateway; } set { defaultGateway = value; } }

            private bool autoConfigure;
            private string ipAddress;
            private string netMask;
            private string dNSServer;
            private string defaultGateway;

            public Int32 WireByteSize { get { return (8 + (System.Text.Encoding.UTF8.GetBytes(ipAddress).Length + 5) +(System.Text.Encoding.UTF8.GetBytes(netMask).Length + 5) +(System.Text.Encoding.UTF8.GetBytes(dNSServer).Length + 5) +(System.Text.Encoding.UTF8.GetBytes(defaultGateway).Length + 5)); } }
            /// <summary>
            /// Reports a variable size because the encoded length depends on the string contents.
            /// </summary>
            public bool SizeIsConstant { get { return false; } }
            public Type ValueType()
            {
                return typeof(InterfaceConfiguration);
            }
            /// <summary>
            /// Returns this same instance, not a copy, so changes made through the returned object
            /// change this record.
            /// </summary>
            public object AsValue()
            {
                return this;
            }

            /// <summary>
            /// Decodes a buffer that holds exactly one record, starting at offset 0 and limited to
            /// the whole array. The advanced index is discarded.
            /// </summary>
            public bool UnpackWireBytes(byte[] __wireBytes)
            {
                int __index = 0;
                return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
            }

            /// <summary>
            /// Fields are decoded in the same order the packer writes them. If the declared size
            /// ends exactly at a field boundary, decoding stops there with success and the later
            /// fields keep their previous values. If it ends partway into a field, or a string
            /// length overruns, the result is false. On success __index moves by the declared size,
            /// so any extra bytes inside the record are skipped.
            /// </summary>
            public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
            {
                int localIndex = __index;
                int __structSize = 0;
                // At least four bytes are needed for the size header, otherwise the method fails
                // without reading anything.
                bool ok = (localIndex + 4) <= __indexLimit;
                if (ok)
                {
                    // The size is built as a signed int. A first byte of 0x80 or more gives a
                    // negative value, which the check below rejects through the <= 4 test.
                    __structSize = (__wireBytes[localIndex] << 24) | (__wireBytes[localIndex + 1] << 16) | (__wireBytes[localIndex + 2] << 8) | __wireBytes[localIndex + 3];
            
                    localIndex += 4;
                    // The declared size includes the header itself, so a value of 4 or less leaves
                    // no room for a field. It must also fit inside the caller's limit.
                    if ((__structSize <= 4) || (__index + __structSize > __indexLimit))
                    {
                        ok = false;    // invalid struct size
                    }
                    else
                    {
                        // Narrowing the limit to this record's end keeps every field read inside
                        // the declared size, even when the caller's buffer continues with other
                        // data.
                        __indexLimit = __index + __structSize;
                        // autoConfigure
                        if (localIndex + 4 > __indexLimit) ok = (localIndex == __indexLimit); 
                        else
                        {
    
                            // Any non-zero byte among the four counts as true. The packer writes
                            // 0, 0, 0 and then 0 or 1.
                            autoConfigure = (__wireBytes[localIndex] != 0) || (__wireBytes[localIndex + 1] != 0) || (__wireBytes[localIndex + 2] != 0) || (__wireBytes[localIndex + 3] != 0);
                            localIndex += 4;
                            // ipAddress
                            if (localIndex + 4 > __indexLimit) ok = (localIndex == __indexLimit); 
                            else
                            {
                                // The length read here counts the zero terminator. A string "ab"
                                // arrives as length 3 followed by 'a', 'b' and 0.
                                UInt32 stringLen = ((UInt32)__wireBytes[localIndex] << 24) | ((UInt32)__wireBytes[localIndex + 1] << 16) | ((UInt32)__wireBytes[localIndex + 2] << 8) | __wireBytes[localIndex + 3];
                                localIndex += 4;
                                // The comparison is done as UInt32, so a length read with its top
                                // bit set is still seen as too large instead of wrapping negative.
                                if (stringLen > (UInt32)(__indexLimit - localIndex))
                                {
                                    ok = false;
                                }
                                else
                                {
                                    // Only length − 1 bytes are decoded, which drops the
                                    // terminator. Lengths 0 and 1 both produce an empty string,
                                    // and the index then advances by the full length.
                                    if (stringLen > 1)
                                    {
                                        ipAddress = System.Text.Encoding.UTF8.GetString(__wireBytes, localIndex, (int)stringLen - 1);
                                    }
                                    else {
                                        ipAddress = "";
                                    }
                                    localIndex += (int)stringLen;
                                    // netMask
                                    if (localIndex + 4 > __indexLimit) ok = (localIndex == __indexLimit); 
                                    else
                                    {
                                        // netMask uses the same length-prefixed layout and checks
                                        // as ipAddress.
                                        UInt32 stringLen1 = ((UInt32)__wireBytes[localIndex] << 24) | ((UInt32)__wireBytes[localIndex + 1] << 16) | ((UInt32)__wireBytes[localIndex + 2] << 8) | __wireBytes[localIndex + 3];
                                        localIndex += 4;
                                        if (stringLen1 > (UInt32)(__indexLimit - localIndex))
                                        {
                                            ok = false;
                                        }
                                        else
                                        {
                                            if (stringLen1 > 1)
                                            {
                                                netMask = System.Text.Encoding.UTF8.GetString(__wireBytes, localIndex, (int)stringLen1 - 1);
                                            }
                                            else {
                                                netMask = "";
                                            }
                                            localIndex += (int)stringLen1;
                                            // dNSServer
                                            if (localIndex + 4 > __indexLimit) ok = (localIndex == __indexLimit); 
                                            else
                                            {
                                                // dNSServer follows the same rules, within the limit
                                                // left after netMask.
                                                UInt32 stringLen2 = ((UInt32)__wireBytes[localIndex] << 24) | ((UInt32)__wireBytes[localIndex + 1] << 16) | ((UInt32)__wireBytes[localIndex + 2] << 8) | __wireBytes[localIndex + 3];
                                                localIndex += 4;
                                                if (stringLen2 > (UInt32)(__indexLimit - localIndex))
                                                {
                                                    ok = false;
                                                }
                                                else
                                                {
                                                    if (stringLen2 > 1)
                                                    {
                                                        dNSServer = System.Text.Encoding.UTF8.GetString(__wireBytes, localIndex, (int)stringLen2 - 1);
                                                    }
                                                    else {
                                                        dNSServer = "";
                                                    }
                                                    localIndex += (int)stringLen2;
                                                    // defaultGateway
                                                    if (localIndex + 4 > __indexLimit) ok = (localIndex == __indexLimit); 
                                                    else
                                                    {
                                                        // defaultGateway is the last field. After it, any
                                                        // remaining bytes up to the declared size are
                                                        // skipped by the index update below.
                                                        UInt32 stringLen3 = ((UInt32)__wireBytes[localIndex] << 24) | ((UInt32)__wireBytes[localIndex + 1] << 16) | ((UInt32)__wireBytes[localIndex + 2] << 8) | __wireBytes[localIndex + 3];
                                                        localIndex += 4;
                                                        if (stringLen3 > (UInt32)(__indexLimit - localIndex))
                                                        {
                                                            ok = false;
                                                        }
                                                        else
                                                        {
                                                            if (stringLen3 > 1)
                                                            {
                                                                defaultGateway = System.Text.Encoding.UTF8.GetString(__wireBytes, localIndex, (int)stringLen3 - 1);
                                                            }
                                                            else {
                                                                defaultGateway = "";
                                                            }
                                                            localIndex += (int)stringLen3;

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
                // On failure the caller's index is left unchanged. Fields decoded before the
                // failing point keep their new values, so the object may be partly overwritten.
                if (ok) __index += __structSize;
                return ok;
            }

            /// <summary>
            /// The buffer is sized from WireByteSize and filled from offset 0. That size is passed
            /// on so it is computed only once for both the header and the allocation.
            /// </summary>
            public byte[] PackWireBytes()
            {
                int __size = WireByteSize;
                byte[] __bytes = new byte[__size];
                int __index = 0;
                PackWireBytes(__bytes, ref __index, __size);
                return __bytes;
            }

            /// <summary>
            /// The caller must supply a buffer with at least WireByteSize bytes free from __index.
            /// No bounds are checked here, so a short buffer raises IndexOutOfRangeException
            /// partway through writing. On return __index points just past the record.
            /// </summary>
            public void PackWireBytes(byte[] __destination, ref int __index)
            {
                PackWireBytes(__destination, ref __index, WireByteSize);
            }

            /// <summary>
            /// Writes the header, the padded boolean and the four strings in the order
            /// UnpackWireBytes expects. __structSize must equal WireByteSize, or the header will
            /// not match the bytes actually written and a reader will misplace the fields.
            /// </summary>
            private void PackWireBytes(byte[] __destination, ref int __index, Int32 __structSize)
            {
                // struct size tag
                __destination[__index++] = (byte)(__structSize >> 24);
                __destination[__index++] = (byte)(__structSize >> 16);
                __destination[__index++] = (byte)(__structSize >> 8);
                __destination[__index++] = (byte)(__structSize);

                // pad the boolean to 32 bits
                __destination[__index++] = 0;
                // These three zero bytes, followed by the flag byte, form the big-endian 32-bit
                // value 0 or 1.
                __destination[__index++] = 0;
                __destination[__index++] = 0;

                // Pack autoConfigure 
                __destination[__index++] = (byte)((autoConfigure) ? 1 : 0);
                // Pack ipAddress 
                {
                    byte[] __destination__4 = System.Text.Encoding.UTF8.GetBytes(ipAddress);
                    int __len__3 = __destination__4.Length + 1;
                    __destination[__index++] = (byte)(__len__3 >> 24);
                    __destination[__index++] = (byte)(__len__3 >> 16);
                    __destination[__index++] = (byte)(__len__3 >> 8);
                    __destination[__index++] = (byte)(__len__3);
                    __destination__4.CopyTo(__destination, __index);
                    __index += __destination__4.Length;

                    // This zero terminator is the extra byte counted in the length prefix and in
                    // WireByteSize's + 5.
                    __destination[__index++] = 0;
                }

                // Pack netMask 
                {
                    // netMask is written right after ipAddress. Changing this order would break
                    // decoding by UnpackWireBytes.
                    byte[] __destination__2 = System.Text.Encoding.UTF8.GetBytes(netMask);
                    int __len__1 = __destination__2.Length + 1;
                    __destination[__index++] = (byte)(__len__1 >> 24);
                    __destination[__index++] = (byte)(__len__1 >> 16);
                    __destination[__index++] = (byte)(__len__1 >> 8);
                    __destination[__index++] = (byte)(__len__1);
                    __destination__2.CopyTo(__destination, __index);
                    __index += __destination__2.Length;

                    __destination[__index++] = 0;
                }

                // Pack dNSServer 
                {
                    // dNSServer comes third among the strings, matching the order UnpackWireBytes
                    // reads them.
                    byte[] __destination__0 = System.Text.Encoding.UTF8.GetBytes(dNSServer);
                    int __len__ = __destination__0.Length + 1;
                    __destination[__index++] = (byte)(__len__ >> 24);
                    __destination[__index++] = (byte)(__len__ >> 16);
                    __destination[__index++] = (byte)(__len__ >> 8);
                    __destination[__index++] = (byte)(__len__);
                    __destination__0.CopyTo(__destination, __index);
                    __index += __destination__0.Length;

                    __destination[__index++] = 0;
                }

                // Pack defaultGateway 
                {
                    // defaultGateway is written last, which ends the record at exactly
                    // WireByteSize bytes.
                    byte[] __destination__1 = System.Text.Encoding.UTF8.GetBytes(defaultGateway);
                    int __len__2 = __destination__1.Length + 1;
                    __destination[__index++] = (byte)(__len__2 >> 24);
                    __destination[__index++] = (byte)(__len__2 >> 16);
                    __destination[__index++] = (byte)(__len__2 >> 8);
                    __destination[__index++] = (byte)(__len__2);
                    __destination__1.CopyTo(__destination, __index);
                    __index += __destination__1.Length;

                    __destination[__index++] = 0;
                }

            }

            /// <summary>
            /// The JSON keys are the private field names with their original casing, such as
            /// "dNSServer", not the property names.
            /// </summary>
            public JsonNode ToJson() 
            {
                var __jvalue_j = new JsonObject();
                __jvalue_j.Add("autoConfigure", autoConfigure);
                __jvalue_j.Add("ipAddress", ipAddress);
                __jvalue_j.Add("netMask", netMask);
                __jvalue_j.Add("dNSServer", dNSServer);
                __jvalue_j.Add("defaultGateway", defaultGateway);
                return __jvalue_j;
            }

            /// <summary>
            /// Each of the five keys is read and converted by an explicit JsonNode cast, with no
            /// fallback value for a missing or mistyped entry.
            /// </summary>
            public void FromJson(JsonNode jvalue)
            {
                autoConfigure = (bool)jvalue["autoConfigure"];
                ipAddress = (string)jvalue["ipAddress"];
                netMask = (string)jvalue["netMask"];
                dNSServer = (string)jvalue["dNSServer"];
                defaultGateway = (string)jvalue["defaultGateway"];
            }

            /// <summary>
            /// Returns false for null. For any argument that is not an InterfaceConfiguration, the
            /// cast throws InvalidCastException. Strings are compared with C# string equality,
            /// which is ordinal and case-sensitive.
            /// </summary>
            public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
            {
                if (__otherObj == null) return false;
                InterfaceConfiguration __otherValue = (InterfaceConfiguration)__otherObj;
                // `autoConfigure` field
                if (autoConfigure != __otherValue.autoConfigure) return false;
                // `ipAddress` field
                if (ipAddress != __otherValue.ipAddress) return false;
                // `netMask` field
                if (netMask != __otherValue.netMask) return false;
                // `dNSServer` field
                if (dNSServer != __otherValue.dNSServer) return false;
                // `defaultGateway` field
                if (defaultGateway != __otherValue.defaultGateway) return false;
                return true;
            }
        }

        /**
         * Interface Status
         */
        public sealed class InterfaceStatus : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
        {
            /// <summary>
            /// macAddress starts empty so that WireByteSize and packing can encode it. A new
            /// instance encodes to 8 + 5 = 13 bytes.
            /// </summary>
            public InterfaceStatus() 
            {
                macAddress = "";
                linkSpeedInMbS = 0;
            }
            public string MacAddress { get { return macAddress; } set { macAddress = value; } }
            /// <summary>
            /// Holds the value as an unsigned 32-bit integer, which the wire format writes as 4
            /// big-endian bytes.
            /// </summary>
            public UInt32 LinkSpeedInMbS { get { return linkSpeedInMbS; } set { linkSpeedInMbS = value; } }

            private string macAddress;
            private UInt32 linkSpeedInMbS;

            /// <summary>
            /// The 8 covers the 4-byte size header and the 4-byte link speed. The string adds its
            /// UTF-8 length plus 5. For example, a 17-character ASCII value gives 8 + 22 = 30
            /// bytes.
            /// </summary>
            public Int32 WireByteSize { get { return (8 + (System.Text.Encoding.UTF8.GetBytes(macAddress).Length + 5)); } }
            public bool SizeIsConstant { get { return false; } }
            public Type ValueType()
            {
                return typeof(InterfaceStatus);
            }
            public object AsValue()
            {
                return this;
            }

            public bool UnpackWireBytes(byte[] __wireBytes)
            {
                int __index = 0;
                return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
            }

            /// <summary>
            /// Decodes the same way as the configuration record: size header first, then macAddress
            /// and linkSpeedInMbS. Decoding stops with success only when the declared size ends
            /// exactly at a field boundary.
            /// </summary>
            public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
            {
                int localIndex = __index;
                int __structSize = 0;
                bool ok = (localIndex + 4) <= __indexLimit;
                if (ok)
                {
                    __structSize = (__wireBytes[localIndex] << 24) | (__wireBytes[localIndex + 1] << 16) | (__wireBytes[localIndex + 2] << 8) | __wireBytes[localIndex + 3];
            
                    localIndex += 4;
                    // The declared size includes its own 4 bytes, so sizes of 4 or less, and sizes
                    // beyond the caller's limit, are rejected.
                    if ((__structSize <= 4) || (__index + __structSize > __indexLimit))
                    {
                        ok = false;    // invalid struct size
                    }
                    else
                    {
                        // Every field check below uses this end of the record instead of the end
                        // of the buffer.
                        __indexLimit = __index + __structSize;
                        // macAddress
                        if (localIndex + 4 > __indexLimit) ok = (localIndex == __indexLimit); 
                        else
                        {
                            UInt32 stringLen = ((UInt32)__wireBytes[localIndex] << 24) | ((UInt32)__wireBytes[localIndex + 1] << 16) | ((UInt32)__wireBytes[localIndex + 2] << 8) | __wireBytes[localIndex + 3];
                            localIndex += 4;
                            // The length counts the terminator and is rejected if it exceeds the
                            // bytes left in the record.
                            if (stringLen > (UInt32)(__indexLimit - localIndex))
                            {
                                ok = false;
                            }
                            else
                            {
                                // Lengths of 0 or 1 produce an empty string. Otherwise the
                                // terminator byte is excluded from the decoded text.
                                if (stringLen > 1)
                                {
                                    macAddress = System.Text.Encoding.UTF8.GetString(__wireBytes, localIndex, (int)stringLen - 1);
                                }
                                else {
                                    macAddress = "";
                                }
                                localIndex += (int)stringLen;
                                // linkSpeedInMbS
                                if (localIndex + 4 > __indexLimit) ok = (localIndex == __indexLimit); 
                                else
                                {
                                    // The four bytes are combined into an int and reinterpreted as
                                    // UInt32. A first byte of 0x80 or more yields values above
                                    // Int32.MaxValue without error, because the cast is unchecked
                                    // by default.
                                    linkSpeedInMbS = (UInt32)((__wireBytes[localIndex] << 24) | (__wireBytes[localIndex + 1] << 16) | (__wireBytes[localIndex + 2] << 8) | __wireBytes[localIndex + 3]);
                                    localIndex += 4;

                                }
                            }
                        }
                    }
                }
                // The index advances by the declared size only on success, which skips any
                // trailing bytes inside the record.
                if (ok) __index += __structSize;
                return ok;
            }

            /// <summary>
            /// Allocates exactly WireByteSize bytes and fills them from offset 0.
            /// </summary>
            public byte[] PackWireBytes()
            {
                int __size = WireByteSize;
                byte[] __bytes = new byte[__size];
                int __index = 0;
                PackWireBytes(__bytes, ref __index, __size);
                return __bytes;
            }

            /// <summary>
            /// Requires WireByteSize free bytes at __index in the destination. Afterwards __index
            /// points just past the record.
            /// </summary>
            public void PackWireBytes(byte[] __destination, ref int __index)
            {
                PackWireBytes(__destination, ref __index, WireByteSize);
            }

            /// <summary>
            /// The header value must equal WireByteSize so a reader's size check and field
            /// boundaries line up with the bytes written here.
            /// </summary>
            private void PackWireBytes(byte[] __destination, ref int __index, Int32 __structSize)
            {
                // struct size tag
                __destination[__index++] = (byte)(__structSize >> 24);
                __destination[__index++] = (byte)(__structSize >> 16);
                __destination[__index++] = (byte)(__structSize >> 8);
                __destination[__index++] = (byte)(__structSize);

                // Pack macAddress 
                {
                    // The length prefix counts the zero terminator written after the UTF-8 bytes.
                    byte[] __destination__1 = System.Text.Encoding.UTF8.GetBytes(macAddress);
                    int __len__ = __destination__1.Length + 1;
                    __destination[__index++] = (byte)(__len__ >> 24);
                    __destination[__index++] = (byte)(__len__ >> 16);
                    __destination[__index++] = (byte)(__len__ >> 8);
                    __destination[__index++] = (byte)(__len__);
                    __destination__1.CopyTo(__destination, __index);
                    __index += __destination__1.Length;

                    __destination[__index++] = 0;
                }

                // Pack linkSpeedInMbS 
                unchecked
                {
                    // The four bytes go out most significant first, matching how UnpackWireBytes
                    // rebuilds the value.
                    __destination[__index++] = (byte)(linkSpeedInMbS >> 24);
                    __destination[__index++] = (byte)(linkSpeedInMbS >> 16);
                    __destination[__index++] = (byte)(linkSpeedInMbS >> 8);
                    __destination[__index++] = (byte)(linkSpeedInMbS >> 0);
                }
            }

            /// <summary>
            /// The JSON keys are the field names "macAddress" and "linkSpeedInMbS".
            /// </summary>
            public JsonNode ToJson() 
            {
                var __jvalue_j = new JsonObject();
                __jvalue_j.Add("macAddress", macAddress);
                __jvalue_j.Add("linkSpeedInMbS", linkSpeedInMbS);
                return __jvalue_j;
            }

            public void FromJson(JsonNode jvalue)
            {
                macAddress = (string)jvalue["macAddress"];
                // The explicit cast reads the JSON value as UInt32, so the entry must hold a
                // number that fits that type.
                linkSpeedInMbS = (UInt32)jvalue["linkSpeedInMbS"];
            }

            /// <summary>
            /// Returns false for null, and throws InvalidCastException for any other record type.
            /// Both fields must match exactly for the result to be true.
            /// </summary>
            public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
            {
                if (__otherObj == null) return false;
                InterfaceStatus __otherValue = (InterfaceStatus)__otherObj;
                // `macAddress` field
                if (macAddress != __otherValue.macAddress) return false;
                // `linkSpeedInMbS` field
                if (linkSpeedInMbS != __otherValue.linkSpeedInMbS) return false;
                return true;
            }
        }
}
