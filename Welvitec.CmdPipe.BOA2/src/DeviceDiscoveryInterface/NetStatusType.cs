/*
 * NetStatusType carries a host name, a domain name, a preferred interface id and a list of
 * NetIfcStatusType entries. It converts them to and from a size-prefixed big-endian wire format
 * and a JSON object. Packing writes a 4-byte total size, then each string as a 4-byte length, its
 * UTF-8 bytes and a zero terminator, then a 4-byte entry count followed by each entry's own packed
 * struct. Unpacking walks the same layout inside the declared size, decodes entries through
 * NetIfcStatusType.UnpackWireBytes, and accepts a struct that ends exactly at a field boundary.
 * WireByteSize sizes both the buffer and the header, so it must match what the private packer
 * writes.
 */
using System;
using System.Text;
using System.Text.Json.Nodes;
using System.Collections.Generic;

namespace Welvitec.CmdPipe.BOA2.DeviceDiscoveryInterface
{
    /// <summary>
    /// Strings start empty and the list starts empty. Unpacking and FromJson assign the strings in
    /// place and append to the existing list, so decoding into a used instance keeps its earlier
    /// entries ahead of the new ones.
    /// </summary>
    public sealed class NetStatusType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        public NetStatusType()
        {
            this.hostName = String.Empty;
            this.domainName = String.Empty;
            this.preferredIfcId = String.Empty;
            this.listIfcStatus = new List<NetIfcStatusType>();
        }

        // hostName
        private string hostName;
        public string HostName
        {
            get => hostName;
            set => hostName = value;
        }

        // domainName
        private string domainName;
        public string DomainName
        {
            get => domainName;
            set => domainName = value;
        }

        // preferredIfcId
        private string preferredIfcId;
        public string PreferredIfcId
        {
            get => preferredIfcId;
            set => preferredIfcId = value;
        }

        // listIfcStatus
        private readonly List<NetIfcStatusType> listIfcStatus;
        /// <summary>
        /// Exposes the live list by reference; entries are changed through the list itself.
        /// </summary>
        public List<NetIfcStatusType> ListIfcStatus => listIfcStatus;

        /// <summary>
        /// Counts 4 bytes for the size header and 5 bytes of overhead per string (4-byte length and
        /// terminator) plus its UTF-8 bytes. It adds the list's 4-byte count and each entry's size.
        /// Example: hostName "pc1", empty domainName, preferredIfcId "eth0" and an empty list give
        /// 4 + 8 + 5 + 9 + 4 = 30 bytes.
        /// </summary>
        public int WireByteSize => 4 + (Encoding.UTF8.GetBytes(hostName).Length + 5) + (Encoding.UTF8.GetBytes(domainName).Length + 5) + (Encoding.UTF8.GetBytes(preferredIfcId).Length + 5) + __MemberSizeHelper1(listIfcStatus);

        public bool SizeIsConstant => false;

        public Type ValueType() => typeof(NetStatusType);

        public Object AsValue() => this;

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __dummyIndex = 0;
            // Treats the whole array as one struct at offset 0 and discards the advanced index.
            return UnpackWireBytes(__wireBytes, ref __dummyIndex, __wireBytes.Length);
        }

        /// <summary>
        /// On success __index advances by the declared struct size, skipping unknown trailing
        /// bytes. On failure it is unchanged, though fields and entries already decoded stay
        /// assigned.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __startIndex = __index;
            int __structSize = 0;
            // Pre-set to true when a header fits; the deeper paths overwrite it with a boundary
            // check, the list result or true.
            bool __success = __startIndex + 4 <= __indexLimit;

            if (__startIndex + 4 <= __indexLimit)
            {
                __structSize = (int)__wireBytes[__startIndex++] << 24 | (int)__wireBytes[__startIndex++] << 16 | (int)__wireBytes[__startIndex++] << 8 | (int)__wireBytes[__startIndex++];
                // if size == 0, or size == ConstantSize, don't process. If size == 0, nothing more is known about the structure so return ite empty.
                if ((__structSize <= 4) || ((__index + __structSize) > __indexLimit))
                {
                    // Sizes of 4 or less carry no field, and sizes past the caller's limit cannot
                    // be honoured, so both fail.
                    __success = false;
                }
                else
                {
                    // Later reads are bounded by this struct's end, not by the caller's buffer.
                    __indexLimit = __index + __structSize;

                    // hostName
                    // if we have reached the indexLimit then we are done.
                    if (__startIndex + 4 <= __indexLimit)
                    {
                        // When fewer than 4 bytes remain before any string, the else branch
                        // accepts the struct only if the cursor is exactly at its end. So a struct
                        // may stop before a field, while 1 to 3 leftover bytes fail.
                        uint __stringLength = (uint)__wireBytes[__startIndex++] << 24 | (uint)__wireBytes[__startIndex++] << 16 | (uint)__wireBytes[__startIndex++] << 8 | (uint)__wireBytes[__startIndex++];
                        // The long cast keeps a huge uint length from wrapping the sum. A string
                        // that would run past the struct end fails the whole struct.
                        if ((long)__startIndex + __stringLength <= __indexLimit)
                        {
                            // Minus 1 to truncate trailing \0
                            if (__stringLength > 1)
                            {
                                hostName = Encoding.UTF8.GetString(__wireBytes, __startIndex, (int)(__stringLength - 1));
                            }
                            else
                            {
                                hostName = String.Empty;
                            }
                            // The cursor moves by the full wire length, terminator included, and
                            // lengths 0 and 1 both decode to an empty string.
                            __startIndex += (int)__stringLength;

                            // domainName
                            // if we have reached the indexLimit then we are done.
                            if (__startIndex + 4 <= __indexLimit)
                            {
                                uint __stringLength1 = (uint)__wireBytes[__startIndex++] << 24 | (uint)__wireBytes[__startIndex++] << 16 | (uint)__wireBytes[__startIndex++] << 8 | (uint)__wireBytes[__startIndex++];
                                // Applies the same bound check as the host name, so domainName
                                // cannot read past the struct end.
                                if ((long)__startIndex + __stringLength1 <= __indexLimit)
                                {
                                    // Minus 1 to truncate trailing \0
                                    if (__stringLength1 > 1)
                                    {
                                        domainName = Encoding.UTF8.GetString(__wireBytes, __startIndex, (int)(__stringLength1 - 1));
                                    }
                                    else
                                    {
                                        domainName = String.Empty;
                                    }
                                    // Example: a length field of 12 decodes 11 UTF-8 bytes and
                                    // moves the cursor 12 bytes on.
                                    __startIndex += (int)__stringLength1;

                                    // preferredIfcId
                                    // if we have reached the indexLimit then we are done.
                                    if (__startIndex + 4 <= __indexLimit)
                                    {
                                        // The list count follows this string directly, with no
                                        // padding between them.
                                        uint __stringLength2 = (uint)__wireBytes[__startIndex++] << 24 | (uint)__wireBytes[__startIndex++] << 16 | (uint)__wireBytes[__startIndex++] << 8 | (uint)__wireBytes[__startIndex++];
                                        if ((long)__startIndex + __stringLength2 <= __indexLimit)
                                        {
                                            // Minus 1 to truncate trailing \0
                                            if (__stringLength2 > 1)
                                            {
                                                preferredIfcId = Encoding.UTF8.GetString(__wireBytes, __startIndex, (int)(__stringLength2 - 1));
                                            }
                                            else
                                            {
                                                preferredIfcId = String.Empty;
                                            }
                                            __startIndex += (int)__stringLength2;

                                            // A struct ending right after preferredIfcId leaves
                                            // the list untouched and succeeds, so the list may be
                                            // absent on the wire.
                                            if (__startIndex == __indexLimit) // listIfcStatus
                                            {
                                                __success = true;
                                            }
                                            else
                                            {
                                                // Entries are decoded against the struct's end, and
                                                // any bytes left after the last entry are skipped by
                                                // the final advance.
                                                __success = this.__UnpackHelper1(__wireBytes, ref __startIndex, __indexLimit, this.listIfcStatus);
                                            }
                                        }
                                        else
                                            __success = false;
                                    }
                                    else
                                        __success = __startIndex == __indexLimit;
                                }
                                else
                                    __success = false;
                            }
                            else
                                __success = __startIndex == __indexLimit;
                        }
                        else
                            __success = false;
                    }
                    else
                        __success = __startIndex == __indexLimit;
                }
            }

            if (__success)
            {
                // Uses the header size, so the caller's cursor lands on the next struct regardless
                // of unread trailing bytes.
                __index += __structSize;
            }
            return __success;
        }

        public byte[] PackWireBytes()
        {
            // One computed size serves both the allocation and the header, so they always agree.
            int __size = WireByteSize;
            byte[] __wireBytes = new byte[__size];

            int __index = 0;
            PackWireBytes(__wireBytes, ref __index, __size);
            return __wireBytes;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            // The caller must have room for WireByteSize bytes from __index; the index ends that
            // many bytes further on.
            PackWireBytes(__destination, ref __index, this.WireByteSize);
        }

        /// <summary>
        /// Writes in the order UnpackWireBytes reads. Example: the 30-byte case gives 00 00 00 1E;
        /// then 00 00 00 04, "pc1" and 00; then 00 00 00 01 and 00; then 00 00 00 05, "eth0" and
        /// 00; then 00 00 00 00 for the empty list.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            /* Pack Struct Size */
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;

            // hostName
            {
                byte[] valueBytes = Encoding.UTF8.GetBytes(hostName);
                // One extra for the zero terminator written after the text and stripped by the
                // reader.
                int dstringLen = valueBytes.Length + 1;
                __destination[__index++] = (byte)(dstringLen >> 24);
                __destination[__index++] = (byte)(dstringLen >> 16);
                __destination[__index++] = (byte)(dstringLen >> 8);
                __destination[__index++] = (byte)dstringLen;
                valueBytes.CopyTo(__destination, __index);
                __index += valueBytes.Length;
                __destination[__index++] = 0;
            }

            // domainName
            {
                byte[] valueBytes = Encoding.UTF8.GetBytes(domainName);
                int dstringLen1 = valueBytes.Length + 1;
                __destination[__index++] = (byte)(dstringLen1 >> 24);
                __destination[__index++] = (byte)(dstringLen1 >> 16);
                __destination[__index++] = (byte)(dstringLen1 >> 8);
                __destination[__index++] = (byte)dstringLen1;
                valueBytes.CopyTo(__destination, __index);
                __index += valueBytes.Length;
                __destination[__index++] = 0;
            }

            // preferredIfcId
            {
                byte[] valueBytes = Encoding.UTF8.GetBytes(preferredIfcId);
                int dstringLen2 = valueBytes.Length + 1;
                __destination[__index++] = (byte)(dstringLen2 >> 24);
                __destination[__index++] = (byte)(dstringLen2 >> 16);
                __destination[__index++] = (byte)(dstringLen2 >> 8);
                __destination[__index++] = (byte)dstringLen2;
                valueBytes.CopyTo(__destination, __index);
                __index += valueBytes.Length;
                __destination[__index++] = 0;
            }

            // listIfcStatus
            this.__PackHelper1(listIfcStatus, __destination, ref __index);
        }

        public JsonNode ToJson()
        {
            // The keys match the private field names and are the keys FromJson reads back.
            return new JsonObject {
                ["hostName"]         = (JsonNode)hostName,
                ["domainName"]       = (JsonNode)domainName,
                ["preferredIfcId"]   = (JsonNode)preferredIfcId,
                ["listIfcStatus"]    = __ToJsonHelper1(this.listIfcStatus),
            };
        }

        public void FromJson(JsonNode jvalue)
        {
            // The strings are replaced directly through JsonNode's explicit conversions, with no
            // default for a missing key.
            hostName         = (string)jvalue["hostName"];
            domainName       = (string)jvalue["domainName"];
            preferredIfcId   = (string)jvalue["preferredIfcId"];
            // The "listIfcStatus" value must be an array, and its entries are appended after any
            // already held.
            __FromJsonHelper1(jvalue["listIfcStatus"], this.listIfcStatus);
        }


        /// <summary>
        /// Builds a JSON array from each entry's own ToJson, in list order.
        /// </summary>
        private JsonNode __ToJsonHelper1(List<NetIfcStatusType> __member)
        {
            JsonArray __jsonArray = new JsonArray();
            foreach (NetIfcStatusType __element in __member)
            {
                __jsonArray.Add(__element.ToJson());
            }

            return __jsonArray;
        }

        /// <summary>
        /// The cast to JsonArray requires an array node, and each item becomes a new entry filled
        /// by its own FromJson.
        /// </summary>
        private void __FromJsonHelper1(JsonNode jvalue, List<NetIfcStatusType> __l)
        {
            foreach (JsonNode __itemIter2 in (JsonArray)(jvalue))
            {
                NetIfcStatusType __itemIter1 = new NetIfcStatusType();
                __itemIter1.FromJson(__itemIter2);
                __l.Add(__itemIter1);
            }
        }

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
                return false;

            // The cast throws InvalidCastException for another marshaling class instead of
            // returning false.
            NetStatusType __thisValue = (NetStatusType)__otherObj;
            // Strings compare ordinally and case-sensitively, and the list compares element by
            // element in order.
            if (this.hostName != __thisValue.hostName)
                return false;
            if (this.domainName != __thisValue.domainName)
                return false;
            if (this.preferredIfcId != __thisValue.preferredIfcId)
                return false;
            if (!this.__CompareHelper1(this.listIfcStatus, __thisValue.listIfcStatus))
                return false;


            return true;
        }


        /// <summary>
        /// Starts at 4 for the entry count, then adds each entry's WireByteSize as reported by that
        /// entry.
        /// </summary>
        private int __MemberSizeHelper1(List<NetIfcStatusType> __member)
        {
            int __wireBytesLength = 4;
            foreach (NetIfcStatusType __iter in __member)
            {
                __wireBytesLength += __iter.WireByteSize;
            }

            return __wireBytesLength;
        }



        /// <summary>
        /// Reads a 4-byte entry count, then decodes that many entries in turn, with each entry
        /// advancing __currentIndex past its own bytes. It returns false if the count header does
        /// not fit, if the limit is reached before the count is met, or if an entry fails. A count
        /// of zero succeeds with nothing added.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<NetIfcStatusType> __sequenceList)
        {
            if (__currentIndex + 4 <= __indexLimit)
            {
                uint __count = (uint)__wireBytes[__currentIndex++] << 24 | (uint)__wireBytes[__currentIndex++] << 16 | (uint)__wireBytes[__currentIndex++] << 8 | (uint)__wireBytes[__currentIndex++];

                for (uint __index = 0; __index < __count; __index++)
                {
                    NetIfcStatusType __seqElement = new NetIfcStatusType();
                    // An entry cannot start at the struct's end, so reaching it means the count
                    // claims more entries than the bytes hold.
                    if (__currentIndex == __indexLimit)
                    {
                        return false;
                    }

                    if (!__seqElement.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        return false;
                    }

                    __sequenceList.Add(__seqElement);
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// Writes the count as 4 big-endian bytes, then each entry in list order, matching what
        /// __UnpackHelper1 reads.
        /// </summary>
        private void __PackHelper1(List<NetIfcStatusType> __member, byte[] __destination, ref int __index)
        {
            int __listSize = __member.Count;
            __destination[__index++] = (byte)(__listSize >> 24);
            __destination[__index++] = (byte)(__listSize >> 16);
            __destination[__index++] = (byte)(__listSize >> 8);
            __destination[__index++] = (byte)__listSize;

            foreach (NetIfcStatusType __element in __member)
            {
                __element.PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>
        /// Walks both sequences in step. An unequal pair, or one sequence ending first, gives
        /// false; two empty lists are equal. The finally block disposes both enumerators on every
        /// return.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<NetIfcStatusType> __item1, IEnumerable<NetIfcStatusType> __item2)
        {
            IEnumerator<NetIfcStatusType> __itemEnum1 = __item1.GetEnumerator();
            IEnumerator<NetIfcStatusType> __itemEnum2 = __item2.GetEnumerator();
            try
            {
                while (__itemEnum1.MoveNext())
                {
                    if (!__itemEnum2.MoveNext())
                    {
                        return false;
                    }
                    if (!__itemEnum1.Current.ValueEquals(__itemEnum2.Current))
                    {
                        return false;
                    }
                }
                return !__itemEnum2.MoveNext();
            }
            finally
            {
                __itemEnum1.Dispose();
                __itemEnum2.Dispose();
            }
        }
    }
}
