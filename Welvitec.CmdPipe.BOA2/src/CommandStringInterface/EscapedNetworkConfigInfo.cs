/*
 * Holds a protocol value, a host string, two 16-bit ports, a list of EscapedExpectListEntry items
 * and a flag, and converts them to and from a big-endian binary layout and a JSON object. The
 * binary form begins with a 4-byte total size. It continues with the protocol as a 4-byte integer,
 * the host as a length-prefixed, zero-terminated UTF-8 string, the two ports at 2 bytes each, the
 * list as a 4-byte count followed by each entry's own packed form, and the flag as 4 bytes.
 * WireByteSize sums those parts and asks each list entry for its own size. The pack and unpack
 * methods walk the fields in the same order and hand each list entry to EscapedExpectListEntry.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json.Nodes;

// This class provides the serialization, deserialization and size determination of a wire packed, serialized C# object (Struct).
// It can also pack and unpack JSON objects to the struct.
namespace Welvitec.CmdPipe.BOA2.CommandStringInterface
{
    public sealed class EscapedNetworkConfigInfo : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private NetworkProtocol protocol; // NetworkProtocol
        private string ipAddressOrHostname; // string
        private ushort remote_port; // ushort
        private ushort local_port; // ushort
        /// <summary>
        /// Readonly and filled in place: unpacking and FromJson append entries to it rather than
        /// clearing it.
        /// </summary>
        private readonly List<EscapedExpectListEntry> expectList; // EscapedExpectListEntry[]
        private bool autoConnect; // bool

        public EscapedNetworkConfigInfo()
        {
            protocol = NetworkProtocol.INVALID_NETWORKPROTOCOL;
            ipAddressOrHostname = string.Empty;
            remote_port = 0;
            local_port = 0;
            expectList = new List<EscapedExpectListEntry>();
            autoConnect = false;
        }

        public NetworkProtocol Protocol
        {
            get { return protocol; }

            set { protocol = value; }
        }

        public string IpAddressOrHostname
        {
            get { return ipAddressOrHostname; }

            set { ipAddressOrHostname = value; }
        }

        public ushort Remote_port
        {
            get { return remote_port; }

            set { remote_port = value; }
        }

        public ushort Local_port
        {
            get { return local_port; }

            set { local_port = value; }
        }

        /// <summary>
        /// Returns the live list; entries added or changed through it are what WireByteSize and
        /// packing see next.
        /// </summary>
        public List<EscapedExpectListEntry> ExpectList
        {
            get { return expectList; }
        }

        public bool AutoConnect
        {
            get { return autoConnect; }

            set { autoConnect = value; }
        }

        // This computes the size as plain old data struct size as in C, not packed analog of the struct.
        public int WireByteSize
        {
            get
            {
                // The 16 fixed bytes are the size header, protocol and flag at 4 bytes each, plus
                // two 2-byte ports. The string adds 4 for its length prefix and 1 for the
                // terminator. For the host "host" and an empty list: 16 + 9 + 4 = 29.
                return (16 // plain old size of outer struct in bytes
                    + (Encoding.UTF8.GetBytes(ipAddressOrHostname).Length + 5)   // length prefix and terminator
                    + __MemberSizeHelper1(expectList)
                    );
            }
        }

        public bool SizeIsConstant
        {
            get { return false; }
        }

        public Type ValueType()
        {            
            return typeof(EscapedNetworkConfigInfo);
        }

        public Object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Treats the whole array as one struct starting at offset 0.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Reads one packed struct from __index, bounded first by __indexLimit and then by the
        /// struct's own size header. Each field is read only if its full width still fits. If the
        /// struct ends exactly on a field boundary, the call succeeds and the remaining fields keep
        /// their current values; ending partway into a field fails. On success __index advances by
        /// the declared size.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;

            /* This is how we get plain old size of the struct in bytes. */
            int __structSize = 0;

            var __status = (__currentIndex + 4) <= __indexLimit;
            if (__status)
            {
                __structSize = (__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | (__wireBytes[__currentIndex + 3]);
                __currentIndex += 4;

                // Sizes of 4 or less hold no fields, and sizes past the limit mean truncated
                // input; both fail and leave __index unchanged.
                if ((__structSize <= 4) || (__index + __structSize > __indexLimit))
                {
                    __status = false;
                }
                else
                {
                    // Narrows the limit to the struct's end so that nested reads cannot reach into
                    // data that follows it.
                    __indexLimit = __index + __structSize;
                    if (__currentIndex + 4 > __indexLimit)
                        __status = (__currentIndex == __indexLimit);
                    else
                    {
                        // The 4 big-endian bytes are cast straight to NetworkProtocol with no
                        // range check.
                        protocol = (NetworkProtocol)((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | (__wireBytes[__currentIndex + 3]));
                        __currentIndex += 4;
                        if (__currentIndex + 4 > __indexLimit)
                            __status = (__currentIndex == __indexLimit);
                        else
                        {
                            // The string length counts the terminator, so a 4-byte host string
                            // arrives as 5.
                            uint __valSize = (((uint) __wireBytes[__currentIndex] << 24) | ((uint) __wireBytes[__currentIndex + 1] << 16) | ((uint) __wireBytes[__currentIndex + 2] << 8) | ((uint) __wireBytes[__currentIndex + 3]));
                            __currentIndex += 4;
                            // A length reaching past the struct's end fails the whole unpack.
                            if (__currentIndex + __valSize > __indexLimit)
                                __status = false;
                            else
                            {
                                // Lengths 0 and 1 both give an empty string; in every case the
                                // index still advances by the full length.
                                if (__valSize > 1)
                                {
                                    /* If the string is 0-terminated, remove the trailing 0 before copying. */
                                    IpAddressOrHostname = Encoding.UTF8.GetString(__wireBytes, __currentIndex, (((int) __valSize) - 1));
                                }
                                else
                                    ipAddressOrHostname = string.Empty;
                                __currentIndex += ((int) __valSize);

                                if (__currentIndex + 2 > __indexLimit)
                                    __status = (__currentIndex == __indexLimit);
                                else
                                {
                                    // Ports take 2 bytes each, most significant byte first.
                                    remote_port = (ushort)((__wireBytes[__currentIndex] << 8) | (__wireBytes[__currentIndex + 1]));
                                    __currentIndex += 2;
                                    if (__currentIndex + 2 > __indexLimit)
                                        __status = (__currentIndex == __indexLimit);
                                    else
                                    {
                                        local_port = (ushort)((__wireBytes[__currentIndex] << 8) | (__wireBytes[__currentIndex + 1]));
                                        __currentIndex += 2;

                                        // Stopping right after the ports is accepted; the list and
                                        // flag then keep their current values.
                                        if (__currentIndex == __indexLimit)
                                        {
                                            __status = true;
                                        }
                                        else
                                    if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, expectList))
                                            __status = false;
                                        else if (__currentIndex + 4 > __indexLimit)
                                        {
                                            __status = (__currentIndex == __indexLimit);
                                        }
                                        else
                                        {
                                            // Any nonzero byte among the four counts as true,
                                            // while packing writes zeros followed by 0 or 1 in the
                                            // last byte.
                                            autoConnect = !(((__wireBytes[__currentIndex] == 0) && (__wireBytes[__currentIndex + 1] == 0) && (__wireBytes[__currentIndex + 2] == 0) && (__wireBytes[__currentIndex + 3] == 0)));
                                            __currentIndex += 4;
                                        }
                                    }
                                }
                            }
                        }
                    }

                }

            }

            if (__status)
            {
                // Advances past the declared size whatever the fields consumed; for example, from
                // 0 with a header of 29 the index becomes 29.
                __index = __index + __structSize;
            }

            return __status;
        }

        /// <summary>
        /// Allocates exactly WireByteSize bytes and packs them from offset 0.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int __bufSize = WireByteSize;
            byte[] __wireBytes = new byte[__bufSize];
            int __index = 0;
            PackWireBytes(__wireBytes, ref __index, __bufSize);
            return (__wireBytes);
        }

        /// <summary>
        /// Writes at __index and advances it by WireByteSize; the destination must have that many
        /// bytes free, or the array writes throw.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Writes the fields in the order the unpacker reads them; __structSize goes into the
        /// header and must match the number of bytes written.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            /* This is the common size for the function. We capture it here so that we */
            /* don't recomputed it for every array element, etc. */
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);

            /* We are going to copy bytes and advance the index by the number copied. */
            __destination[__index++] = ((byte)((int) (protocol) >>> 24));
            __destination[__index++] = ((byte)((int) (protocol) >>> 16));
            __destination[__index++] = ((byte)((int) (protocol) >>> 8));
            __destination[__index++] = ((byte)((int) (protocol)));
            {
                /* We are going to copy bytes and advance the index by the number copied. */
                int __stringLength;
                {
                    // The prefix written is the UTF-8 byte count plus one for the terminator,
                    // which matches the +5 in WireByteSize and the -1 the unpacker applies.
                    var __eltBytes = Encoding.UTF8.GetBytes(ipAddressOrHostname);
                    __stringLength = (__eltBytes.Length + 1); // +1 for termination
                    __destination[__index++] = ((byte)((__stringLength) >> 24));
                    __destination[__index++] = ((byte)((__stringLength) >> 16));
                    __destination[__index++] = ((byte)((__stringLength) >> 8));
                    __destination[__index++] = ((byte)((__stringLength)));
                    __eltBytes.CopyTo(__destination, __index);
                    __index += __eltBytes.Length;
                    __destination[__index++] = 0; // C string terminator
                }


                // Ports go out high byte first, 2 bytes each.
                __destination[__index++] = ((byte)((remote_port) >> 8));
                __destination[__index++] = ((byte)((remote_port)));
                __destination[__index++] = ((byte)((local_port) >> 8));
                __destination[__index++] = ((byte)((local_port)));

                /* We are going to copy bytes and advance the index by the number copied. */

                __PackHelper1(expectList, __destination, ref __index);




                /* We are going to copy bytes and advance the index by the number copied. */
                __destination[__index++] = ((byte)(0));
                // The flag takes 4 bytes, three zeros and then 0 or 1, which is the 4-byte width
                // WireByteSize counts for it.
                __destination[__index++] = ((byte)(0));
                __destination[__index++] = ((byte)(0));
                __destination[__index++] = ((byte)((autoConnect) ? 1 : 0));
            }

        }

        /// <summary>
        /// The protocol is written by name via ToString, the form FromJson parses back with
        /// Enum.Parse.
        /// </summary>
        public JsonNode ToJson()
        {
            JsonObject root = new JsonObject {
                                                        {"protocol", protocol.ToString()},
                                                        {"ipAddressOrHostname", ipAddressOrHostname},
                                                        {"remote_port", remote_port},
                                                        {"local_port", local_port},
                                                        {"expectList", __ToJsonHelper1(expectList)},
                                                        {"autoConnect", autoConnect},
                                                    }
                                                    ;

            return root;
        }

        /// <summary>
        /// Reads each key through explicit JsonNode casts and appends the entries under
        /// "expectList" to the existing list. The protocol name goes through Enum.Parse, which
        /// throws on a name it does not recognize.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            protocol = (NetworkProtocol) Enum.Parse(typeof(NetworkProtocol), jvalue["protocol"].ToString());
            IpAddressOrHostname = (string) jvalue["ipAddressOrHostname"];
            remote_port = (ushort) jvalue["remote_port"];
            local_port = (ushort) jvalue["local_port"];
            __FromJsonHelper1(jvalue["expectList"], expectList);
            autoConnect = (bool) jvalue["autoConnect"];
        }


        private JsonNode __ToJsonHelper1(List<EscapedExpectListEntry> __member)
        {
            JsonArray __j = new JsonArray();
            foreach (var i in __member)
            {
                __j.Add(i.ToJson());
            }

            return __j;
        }

        /// <summary>
        /// Builds a new EscapedExpectListEntry for each array element and lets it read its own
        /// fields.
        /// </summary>
        private void __FromJsonHelper1(JsonNode jvalue, List<EscapedExpectListEntry> __l)
        {
            foreach (var jv in (JsonArray) jvalue)
            {
                EscapedExpectListEntry ele = new EscapedExpectListEntry();
                ele.FromJson(jv);
                __l.Add(ele);
            }
        }

        /// <summary>
        /// Compares fields in declaration order and stops at the first difference. The host string
        /// is compared ordinally with !=, and list entries are compared through their own
        /// ValueEquals. A null argument yields false, and an argument of another type makes the
        /// cast throw.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }

            EscapedNetworkConfigInfo __tobj = (EscapedNetworkConfigInfo)__otherObj;

            if (protocol != __tobj.protocol)
            {
                return false;
            }
            if (ipAddressOrHostname != __tobj.ipAddressOrHostname)
            {
                return false;
            }
            if (remote_port != __tobj.remote_port)
            {
                return false;
            }
            if (local_port != __tobj.local_port)
            {
                return false;
            }

            if (!__CompareHelper1(expectList, __tobj.expectList))
            {
                return false;
            }
            if (autoConnect != __tobj.autoConnect)
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// Starts at 4 for the list count and adds each entry's full packed size, which includes
        /// that entry's own 4-byte size header.
        /// </summary>
        private int __MemberSizeHelper1(List<EscapedExpectListEntry> __member)
        {
            /* Start with the base size of the array length */
            int __size = 4;
            foreach (var __elt in __member)
            {
                __size += __elt.WireByteSize;
            }

            return __size;
        }


        /// <summary>
        /// Reads a 4-byte count and then that many packed entries, each of which advances
        /// __currentIndex by its own declared size. Hitting the limit before the count is reached
        /// fails, and entries decoded up to then remain in the list.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<EscapedExpectListEntry> __sequenceList)
        {
            var __status = true;
            if (((__currentIndex) + 4 <= __indexLimit))
            {
                uint __arraySize = (((uint)__wireBytes[__currentIndex] << 24) | ((uint)__wireBytes[__currentIndex + 1] << 16) | ((uint)__wireBytes[__currentIndex + 2] << 8) | ((uint)__wireBytes[__currentIndex + 3]));
                __currentIndex += 4;

                for (int __eltIndex = 0; __eltIndex < __arraySize; __eltIndex++)
                {
                    {
                        var __elt = new EscapedExpectListEntry();
                        // An entry cannot start at the struct's end, so the read fails here; the
                        // entry's own reader would also refuse fewer than 4 bytes.
                        if (__currentIndex == __indexLimit)
                            return false;
                        if (!__elt.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                            return false;
                        __sequenceList.Add(__elt);
                    }

                }

                return __status;
            }

            /* We should not get here because above, we checked to make sure there was at least */
            /* enough space left to be able to read in the array length. If we are here, that */
            /* means we aren't able to unpack, but have a silent failure to fix. */
            return false;
        }

        /// <summary>
        /// Writes the entry count big-endian, then each entry through its public PackWireBytes,
        /// which puts that entry's size header first.
        /// </summary>
        private void __PackHelper1(List<EscapedExpectListEntry> __member, byte[] __destination, ref int __index)
        {
            int __arraySize = __member.Count;

            __destination[__index++] = (byte)(__arraySize >> 24);
            __destination[__index++] = (byte)(__arraySize >> 16);
            __destination[__index++] = (byte)(__arraySize >> 8);
            __destination[__index++] = (byte)(__arraySize);

            foreach (var __elt in __member)
            {

                __elt.PackWireBytes(__destination, ref __index);

            }
        }


        /// <summary>
        /// Pairs entries by position; lists of different lengths, or any pair whose ValueEquals is
        /// false, give false.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<EscapedExpectListEntry> __item1, IEnumerable<EscapedExpectListEntry> __item2)
        {
            using var enumerator1 = __item1.GetEnumerator();
            using var enumerator2 = __item2.GetEnumerator();
            while (enumerator1.MoveNext())
            {
                if (!enumerator2.MoveNext())
                {
                    return false;
                }

                if (!((EscapedExpectListEntry) enumerator1.Current).ValueEquals((EscapedExpectListEntry) enumerator2.Current))
                {
                    return false;
                }
            }

            return !enumerator2.MoveNext();
        }
    }
}
