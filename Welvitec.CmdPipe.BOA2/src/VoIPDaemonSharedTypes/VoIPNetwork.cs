/*
 * Converts a network settings record between its in-memory form, a length-prefixed big-endian wire
 * format and a JSON object, and compares two records by value. The record holds an ipv6 flag, an
 * interface name and a list of DNS server strings. Each string travels as a 4-byte length that
 * counts a trailing zero byte, followed by the UTF-8 bytes and that zero; the list travels as a
 * 4-byte element count followed by strings in that form. The private helpers handle the list on
 * every path: sizing, packing, unpacking, JSON conversion and comparison. WireByteSize must match
 * what packing writes, since the no-argument PackWireBytes allocates exactly that many bytes.
 */
namespace Welvitec.CmdPipe.BOA2.VoIPDaemonSharedTypes
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Text.Json.Nodes;

    using Welvitec.CmdPipe.BOA2.VoIPDaemonSharedTypes;

    public sealed class VoIPNetwork : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private Boolean ipv6;
        private string ifName;
        /// <summary>
        /// Readonly and never replaced; the wire and JSON readers append to it, so entries already
        /// present are kept.
        /// </summary>
        private readonly List<string> dnsSrvs;

        public VoIPNetwork()
        {
            this.ipv6 = false;
            this.ifName = String.Empty;
            this.dnsSrvs = new List<string>();
        }

        public Boolean Ipv6 { get => this.ipv6; set => this.ipv6 = value; }

        public string IfName { get => this.ifName; set => this.ifName = value; }

        public List<string> DnsSrvs => this.dnsSrvs;

        #region IBAWireStructMarshalingClass Members

        /// <summary>
        /// The header and the ipv6 field take 4 bytes each, giving 8. The name adds its UTF-8
        /// length plus 5 (a 4-byte length and a terminator), and the list adds its helper size.
        /// With the name "eth0" and one server "ns1", the total is 8 + 9 + (4 + 8) = 29.
        /// </summary>
        public Int32 WireByteSize => 8 + (Encoding.UTF8.GetBytes(ifName).Length + 5) + __MemberSizeHelper1(dnsSrvs);

        public Boolean SizeIsConstant => false;

        public Type ValueType()
        {
            return typeof(VoIPNetwork);
        }

        public Object AsValue()
        {
            return this;
        }

        // Unpack with processing bounded to the available size of buffer provided
        public Boolean UnpackWireBytes(Byte[] __wireBytes)
        {
            Int32 __curIndex = 0;
            // Bounds the read by the whole array, starting at offset 0.
            return this.UnpackWireBytes(__wireBytes, ref __curIndex, __wireBytes.Length);
        }

        // Unpack with processing bounded by value contained within the buffer
        public Boolean UnpackWireBytes(Byte[] __wireBytes, ref Int32 __index, Int32 __indexLimit)
        {

            // Works on a copy so the caller's __index only advances on success.
            Int32 curIndex = __index;
            Int32 struct_size = 0;

                    Boolean success = curIndex + 4 <= __indexLimit;
                    if(success)
                    {
                        // The declared size is big-endian and counts its own 4 header bytes.
                        struct_size = (((__wireBytes[curIndex]) << 24) + ((__wireBytes[curIndex+1]) << 16)
                                    + ((__wireBytes[curIndex+2]) << 8) + ((__wireBytes[curIndex+3])));

                        curIndex += 4;

                        // Rejects a size with no room for fields, or one that runs past the
                        // caller's limit.
                        if((struct_size <= 4) || (__index + struct_size > __indexLimit))
                        {
                            success = false;
                        }
                        else
                        {
                            // Narrows the limit to this struct's declared end so later reads
                            // cannot spill into the next struct.
                            __indexLimit = __index + struct_size;
                            if(curIndex + 4 > __indexLimit)
                            {
                                // Ending exactly at the declared end is a valid short record, and
                                // the fields not reached keep their current values.
                                success = (curIndex == __indexLimit);
                            }
                            else
                            {

                        // Any nonzero byte of the four reads as true.
                        this.ipv6 = (__wireBytes[curIndex+0] != 0||__wireBytes[curIndex+1] != 0||__wireBytes[curIndex+2] != 0||__wireBytes[curIndex+3] != 0);
                        curIndex += 4;
                    if(curIndex + 4 > __indexLimit)
                    {
                        success = (curIndex == __indexLimit);
                    }
                    else
                    {
                        // IfName is a SCALAR STRING
                        var ifNameLength = (UInt32)((__wireBytes[curIndex + 0] << 24) + (__wireBytes[curIndex + 1] << 16) + (__wireBytes[curIndex + 2] << 8) + (__wireBytes[curIndex+3]));
                        curIndex += 4;
                        // The declared length counts the terminator; widening to Int64 keeps a
                        // huge length from wrapping the sum past the limit check.
                        if((Int64)curIndex + ifNameLength > __indexLimit)
                        {
                            success = false;
                        }
                        else
                        {
                            // A length of 0 or 1 yields an empty string. For "eth0" the length is
                            // 5, and the 4 bytes before the terminator are decoded.
                            if( ifNameLength > 1)
                            {
                                this.ifName = Encoding.UTF8.GetString(__wireBytes, curIndex, (Int32)ifNameLength - 1);
                            }
                            else
                            {
                                this.ifName = String.Empty;
                            }

                            // Skips the full declared length, terminator included.
                            curIndex += (Int32)ifNameLength;
                    // The DNS list is read only if bytes remain, so at the exact end the existing
                    // list is left as is; otherwise a list failure fails the struct.
                    if(curIndex == __indexLimit) { success = true; } else
                    if(!this.__UnpackHelper1(__wireBytes, ref curIndex, __indexLimit, this.dnsSrvs))
                        { success = false; }
                    }
                    }
                    }
                    }
                    }
        // Advances by the declared size so the caller lands on the next struct even if fewer bytes
        // were consumed. On failure __index is unchanged, though fields already read keep their
        // values.
        if(success) { __index += struct_size; }
        return success;

        }

        // Marshalling with no bounds check
        public Byte[] PackWireBytes()
        {
            // Allocates exactly WireByteSize bytes and passes that size down, so it is computed
            // once.
            var messageStructSize = WireByteSize;
            var __wireBytes = new Byte[messageStructSize];
            var __index = 0;
            this.PackWireBytes(__wireBytes, ref __index, messageStructSize);
            return __wireBytes;
        }

        // Marshalling with no bounds check
        public void PackWireBytes(Byte[] __destination, ref Int32 __index)
        {
            // __index is a reference and is therefore preserved across subsequent parameterized pack methods
            this.PackWireBytes(__destination, ref __index, -1);
        }

        // Marshalling with no bounds check
        private void PackWireBytes(Byte[] __destination, ref Int32 __index, Int32 __structSize)
        {
                            // A value of -1 from the ref overload means the size is computed here.
                            var messageStructSize = __structSize >= 0 ? __structSize : WireByteSize;
                            __destination[__index++] = (Byte)((Int32)messageStructSize >> 24);
                            __destination[__index++] = (Byte)((Int32)messageStructSize >> 16);
                            __destination[__index++] = (Byte)((Int32)messageStructSize >> 8);
                            __destination[__index++] = (Byte)((Int32)messageStructSize);
                        __destination[__index++] = 0;
                        __destination[__index++] = 0;
                        __destination[__index++] = 0;
                        // The flag is written as three zero bytes then 0 or 1.
                        __destination[__index++] = ipv6 ? (Byte)(1) : (Byte)(0);

        // IfName is a SCALAR STRING
        var ifNameBytes = Encoding.UTF8.GetBytes(ifName);
        var ifNameStringLength = (Int32)ifNameBytes.Length + 1; // account for null termination
        // The length prefix is big-endian and includes the terminator, matching the one byte
        // UnpackWireBytes subtracts before decoding.
        __destination[__index++] = (Byte)((Int32)ifNameStringLength >> 24);
        __destination[__index++] = (Byte)((Int32)ifNameStringLength >> 16);
        __destination[__index++] = (Byte)((Int32)ifNameStringLength >> 8);
        __destination[__index++] = (Byte)ifNameStringLength;
        // The UTF-8 bytes are copied and the index is moved past them, then a single zero
        // terminator is written.
        ifNameBytes.CopyTo(__destination, __index);
        __index += ifNameBytes.Length;
        __destination[__index++] = 0;
            // The DNS list comes last, in the same position UnpackWireBytes reads it.
            __PackHelper1(dnsSrvs, __destination, ref __index);
        }
#endregion

#region IBAJsonClass Members

        public JsonNode ToJson()
        {
            // The list becomes a JSON array of strings through the helper.
            return new JsonObject
            {
                [ "ipv6" ] = ipv6,
                [ "ifName" ] = ifName,
                [ "dnsSrvs" ] = __ToJsonHelper1(dnsSrvs)
            };
        }

        public void FromJson(JsonNode jvalue)
        {
                this.ipv6 = (Boolean)jvalue["ipv6"];
                this.ifName = (String)jvalue["ifName"];
            // Elements are appended to the current list rather than replacing it.
            this.__FromJsonHelper1(jvalue["dnsSrvs"], this.dnsSrvs);
        }
#endregion

#region __JsonMarshalHelperMethods
        private JsonNode __ToJsonHelper1(List<string> __member)
        {
            JsonArray __ja = new JsonArray();
            foreach(var __s in __member)
            {
               __ja.Add(__s);
            }
            return __ja;
        }

        private void __FromJsonHelper1(JsonNode jvalue, List<string> __l)
        {
            foreach(var __j in (JsonArray)jvalue)
            {
                __l.Add((String)__j);
            }
        }
#endregion

#region __WireMarshalHelperMethods
            /// <summary>
            /// Counts 4 bytes for the element count, plus 4 length bytes, the UTF-8 bytes and a
            /// terminator for each string; ["ns1", "ns22"] gives 4 + 8 + 9 = 21.
            /// </summary>
            private int __MemberSizeHelper1(List<string> __member)
            {
                var __mySize = 4 + 0;
                foreach(var __s in __member)
                {
                   __mySize += Encoding.UTF8.GetBytes(__s).Length + 5;
                }
                    return __mySize;
            }

            /// <summary>
            /// Reads a count-prefixed list of terminated strings, appending each to __sequenceList
            /// and advancing __currentIndex past them, with every read kept within __indexLimit.
            /// </summary>
            private Boolean __UnpackHelper1(Byte[] __wireBytes, ref Int32 __currentIndex, Int32 __indexLimit, List<string> __sequenceList)
            {
                Boolean success = true;
                // Fewer than 4 bytes left for the count fails the list.
                if(__currentIndex + 4 <= __indexLimit)
                {
                    var numElements = (UInt32)((__wireBytes[__currentIndex + 0] << 24) + (__wireBytes[__currentIndex + 1] << 16)
                                             + (__wireBytes[__currentIndex + 2] << 8) + (__wireBytes[__currentIndex + 3]));
                    __currentIndex += 4;
                    // A failure partway returns false, leaving the elements already decoded in the
                    // list.
                    for (Int32 __seqIndex = 0; __seqIndex < numElements; __seqIndex++)
                    {
                        if(__currentIndex + 4 > __indexLimit)
                        {
                            return false;
                        }

                        string __seqElement;
                               // string is a SCALAR STRING
                               var stringLength = (UInt32)((__wireBytes[__currentIndex + 0] << 24) + (__wireBytes[__currentIndex + 1] << 16) + (__wireBytes[__currentIndex + 2] << 8) + (__wireBytes[__currentIndex+3]));
                               __currentIndex += 4;
                               // Int64 keeps a large length from overflowing the bounds sum.
                               if((Int64)__currentIndex + stringLength > __indexLimit)
                               {
                                   return false;
                               }
                               else
                               {
                                   // Follows the same rule as the name field: 0 or 1 decodes as
                                   // empty, otherwise the terminator byte is left out.
                                   if( stringLength > 1)
                                   {
                                      __seqElement = Encoding.UTF8.GetString(__wireBytes, __currentIndex, (Int32)stringLength - 1);
                                   }
                                   else
                                   {
                                      __seqElement = String.Empty;
                                   }

                                   __currentIndex += (Int32)stringLength;
                               }
                        __sequenceList.Add(__seqElement);
                    }
                    return success;
                }
         return false;
     }

            private void __PackHelper1(List<string> __member, Byte[] __destination, ref Int32 __index)
            {
                // The element count is written big-endian before the strings, as the unpack helper
                // expects.
                var memberListLength = (Int32)__member.Count;
                __destination[__index++] = (Byte)(memberListLength >> 24);
                __destination[__index++] = (Byte)(memberListLength >> 16);
                __destination[__index++] = (Byte)(memberListLength >> 8);
                __destination[__index++] = (Byte)memberListLength;
                foreach(string __s in __member)
                {
                       // string is a SCALAR STRING
                       var sBytes = Encoding.UTF8.GetBytes(__s);
                       var sBytesLength = (Int32)sBytes.Length + 1; // account for null termination
                       // Each string's length prefix includes the terminator written after its
                       // bytes.
                       __destination[__index++] = (Byte)((Int32)sBytesLength >> 24);
                       __destination[__index++] = (Byte)((Int32)sBytesLength >> 16);
                       __destination[__index++] = (Byte)((Int32)sBytesLength >> 8);
                       __destination[__index++] = (Byte)sBytesLength;
                       sBytes.CopyTo(__destination, __index);
                       __index += sBytes.Length;
                       __destination[__index++] = 0;
                }
            }
#endregion

#region IBAObjectClass Members
        // Used to allow comparison of one object with another. Since we know both object are of same type this doesn't break
        // strong typing and yet allows for collection comparisons of diverse types.
        public Boolean ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if(__otherObj == null) {
                return false;
            }

            var __asOther = (VoIPNetwork)__otherObj; // cast will succeed as other object is guranteed to be of same type.

                if(ipv6 != __asOther.ipv6)
                { return false; }

                // Strings compare by content here, ordinal and case-sensitive.
                if(ifName != __asOther.ifName)
                { return false; }
            if(!this.__CompareHelper1(dnsSrvs, __asOther.dnsSrvs))
            { return false; }
            return true;
        }

        /// <summary>
        /// Walks both sequences in step and returns false at the first unequal pair or when one
        /// ends first; ["a", "b"] against ["a"] fails when the second enumerator runs out.
        /// </summary>
        private Boolean __CompareHelper1(IEnumerable<String> __item1, IEnumerable<String> __item2)
        {
        using (var __explicitIterator1 = __item1.GetEnumerator())
        using (var __explicitIterator2 = __item2.GetEnumerator())
        {
            while (__explicitIterator1.MoveNext())
            {
                if (__explicitIterator2.MoveNext() == false) return false;

                if(__explicitIterator1.Current != __explicitIterator2.Current) return false;
            }
            // Once the first sequence ends, the second must be exhausted too, or the lengths
            // differ.
            return __explicitIterator2.MoveNext() == false;
        }
    }

#endregion
    }
}
