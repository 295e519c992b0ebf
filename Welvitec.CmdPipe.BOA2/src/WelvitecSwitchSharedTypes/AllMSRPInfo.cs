/*
 * Bundles a list of port name strings with a list of MSRPInfo records, and converts both to and
 * from one length-prefixed big-endian byte record and a JSON object. The record is a 4-byte total
 * length, then the string list, then the MSRPInfo list, and each list starts with a 4-byte element
 * count. Each MSRPInfo element is packed and unpacked by its own methods, bounded by this record's
 * end. WireByteSize sums each element's own WireByteSize, so that value must match what the
 * element's PackWireBytes writes. Unpacking and FromJson append to the existing lists, and
 * ValueEquals compares both lists element by element in order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.WelvitecSwitchSharedTypes
{
    public sealed class AllMSRPInfo : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        public AllMSRPInfo()
        {
            portNames = new List<string>();
            streamInfo = new List<MSRPInfo>();
        }

        /// <summary>
        /// Both lists are readonly and exposed without setters, so callers and the parsers modify
        /// them in place.
        /// </summary>
        private readonly List<string> portNames;
        private readonly List<MSRPInfo> streamInfo;

        public List<string> PortNames
        {
            get { return portNames; }
        }

        public List<MSRPInfo> StreamInfo
        {
            get { return streamInfo; }
        }

        public int WireByteSize
        {
            // The size is the 4-byte total-length header plus both list sizes. Example: portNames
            // ["p1"] with no streams gives 4 + (4 + 2 + 5) + 4 = 19 bytes.
            get { return 4 + __MemberSizeHelper1(portNames) + __MemberSizeHelper2(streamInfo); }
        }

        public bool SizeIsConstant
        {
            get { return false; }
        }

        public Type ValueType()
        {
            return typeof(AllMSRPInfo);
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

        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __getLength = 0;
            // The declared total length must exceed 4 and fit within the caller's limit, or
            // nothing is parsed and the index stays put.
            bool __result = __currentIndex + 4 <= __indexLimit
                           && (__getLength = (__wireBytes[__currentIndex++] << 24) | (__wireBytes[__currentIndex++] << 16) | (__wireBytes[__currentIndex++] << 8) | __wireBytes[__currentIndex++]) >  4
                           &&  __index + __getLength <= __indexLimit;
            if (__result)
            {
                __indexLimit = __index + __getLength;
                // The body is parsed in order, port names first and then stream info. A record
                // that ends after the port names is accepted, with streamInfo left unchanged.
                if (__currentIndex == __indexLimit)
                {
                    __result = true;
                }
                else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, portNames))
                {
                    __result = false;
                }
                else if (__currentIndex == __indexLimit)
                {
                    __result = true;
                }
                else
                {
                    // Stream info uses the record end as its limit. Bytes after the last counted
                    // element are not rejected, and the caller's index still advances by the
                    // declared length.
                    __result = __UnpackHelper2(__wireBytes, ref __currentIndex, __indexLimit, streamInfo);
                }
            }
            if (__result)
                __index = __index + __getLength;
            return __result;
        }

        public byte[] PackWireBytes()
        {
            // The buffer is sized by WireByteSize, which must equal the number of bytes the pack
            // steps write.
            int __wireByteSize = WireByteSize;
            byte[] __dest = new byte[__wireByteSize];
            int __currentIndex = 0;
            PackWireBytes(__dest, ref __currentIndex, __wireByteSize);
            return __dest;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;
            // Port names must be written before stream info, because unpack reads them in that
            // order.
            __PackHelper1(portNames, __destination, ref __index);
            __PackHelper2(streamInfo, __destination, ref __index);
        }

        public JsonNode ToJson()
        {
            return new JsonObject
            {
                {"portNames", __ToJsonHelper1(portNames)},
                {"streamInfo", __ToJsonHelper2(streamInfo)}
            };
        }

        public void FromJson(JsonNode jvalue)
        {
            // The JSON arrays are appended to the current lists, so calling FromJson on a
            // populated instance keeps its old entries.
            __FromJsonHelper1(jvalue["portNames"], portNames);
            __FromJsonHelper2(jvalue["streamInfo"], streamInfo);
        }

        private JsonNode __ToJsonHelper1(List<string> __member)
        {
            JsonArray __array = new JsonArray();

            foreach (var __memberItem in __member)
            {
                __array.Add(__memberItem);
            }

            return __array;
        }

        private JsonNode __ToJsonHelper2(List<MSRPInfo> __member)
        {
            JsonArray __array = new JsonArray();

            foreach (var __memberItem in __member)
            {
                // Each element converts itself, and its resulting node is added to the array in
                // list order.
                __array.Add(__memberItem.ToJson());
            }

            return __array;
        }

        private void __FromJsonHelper1(JsonNode jvalue, List<string> __l)
        {
            foreach (JsonNode __element in (JsonArray)jvalue)
            {
                __l.Add((string)(__element));
            }
        }

        private void __FromJsonHelper2(JsonNode jvalue, List<MSRPInfo> __l)
        {
            foreach (JsonNode __element in (JsonArray)jvalue)
            {
                // Each JSON element is loaded into a new MSRPInfo through that type's own
                // FromJson.
                MSRPInfo __tmp = new MSRPInfo();
                __tmp.FromJson(__element);
                __l.Add(__tmp);
            }
        }

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
                return false;
            // Any argument that is not an AllMSRPInfo throws InvalidCastException from the cast.
            AllMSRPInfo other = (AllMSRPInfo)__otherObj;
            if (!__CompareHelper1(portNames, other.portNames))
                return false;
            if (!__CompareHelper2(streamInfo, other.streamInfo))
                return false;
            return true;
        }
    
    
        //member helper methods 

        private int __MemberSizeHelper1(List<string> __member)
        {
            // Starts at 4 for the element count. Each string then adds 4 length bytes, its UTF-8
            // bytes and 1 zero byte.
            int sum = 4;
            foreach (var __listItem in __member)
            {
                sum += Encoding.UTF8.GetBytes(__listItem).Length + 5;
            }
            return sum;
        }

        private int __MemberSizeHelper2(List<MSRPInfo> __member)
        {
            // The size is 4 bytes for the element count plus each element's reported WireByteSize.
            int sum = 4;
            foreach (MSRPInfo __listItem in __member)
            {
                sum += __listItem.WireByteSize;
            }
            return sum;
        }

        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<string> __sequenceList)
        {
            // first 4 bytes is the element count of the sequence
            bool __result = true;
            if (__currentIndex + 4 <= __indexLimit)
            {
                uint length = (uint)((__wireBytes[__currentIndex++] << 24) |
                                     (__wireBytes[__currentIndex++] << 16) |
                                     (__wireBytes[__currentIndex++] << 8) |
                                     __wireBytes[__currentIndex++]);
                // Strings are appended as they are read, so a failure part way through leaves the
                // earlier ones in portNames.
                for (int seqIndex = 0; seqIndex < length; ++seqIndex)
                {
                    // read out the stringsize
                    if (__currentIndex + 4 <= __indexLimit)
                    {
                        uint stringSize = (uint)((__wireBytes[__currentIndex++] << 24) |
                                                (__wireBytes[__currentIndex++] << 16) |
                                                (__wireBytes[__currentIndex++] << 8) |
                                                __wireBytes[__currentIndex++]);
                        // Rejects a string length that would run past the record end. A length of
                        // 0 or 1 then yields an empty string, and the trailing terminator byte is
                        // skipped.
                        if (stringSize <= (uint)(__indexLimit - __currentIndex))
                        {
                            string value;
                            if (stringSize > 1)
                                value = Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)stringSize - 1);
                            else
                                value = string.Empty;
                            __currentIndex += (int)stringSize;
                            __sequenceList.Add(value);
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                return __result;
            }
            return false;
        }

        private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<MSRPInfo> __sequenceList)
        {
            // first 4 bytes is the element count of the sequence
            bool __result = true;
            if (__currentIndex + 4 <= __indexLimit)
            {
                uint seqLength = (uint)((__wireBytes[__currentIndex++] << 24) |
                                        (__wireBytes[__currentIndex++] << 16) |
                                        (__wireBytes[__currentIndex++] << 8) |
                                        __wireBytes[__currentIndex++]);
                // Each counted element is parsed into a fresh MSRPInfo, bounded by this record's
                // end. Elements parsed before a failure stay appended.
                for (int seqIndex = 0; seqIndex < seqLength; ++seqIndex)
                {
                    MSRPInfo __tmp = new MSRPInfo();
                    // Running out of record bytes before the count is reached fails without
                    // calling the element's unpack.
                    if (__currentIndex == __indexLimit)
                    {
                        return false;
                    }
                    else if (!__tmp.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        return false;
                    }
                    __sequenceList.Add(__tmp);
                }
                return __result;
            }
            return false;
        }

        private void __PackHelper1(List<string> __member, byte[] __destination, ref int __index)
        {
            int len = __member.Count;
            __destination[__index++] = (byte)(len >> 24);
            __destination[__index++] = (byte)(len >> 16);
            __destination[__index++] = (byte)(len >> 8);
            __destination[__index++] = (byte)len;
            foreach (var __listItem in __member)
            {
                byte[] strBytes = Encoding.UTF8.GetBytes(__listItem);
                int __setSize = strBytes.Length + 1;
                __destination[__index++] = (byte)(__setSize >> 24);
                __destination[__index++] = (byte)(__setSize >> 16);
                __destination[__index++] = (byte)(__setSize >> 8);
                __destination[__index++] = (byte)__setSize;
                strBytes.CopyTo(__destination, __index);
                __index += strBytes.Length;
                __destination[__index++] = 0;
            }
        }

        private void __PackHelper2(List<MSRPInfo> __member, byte[] __destination, ref int __index)
        {
            // The element count is written as a 4-byte big-endian value ahead of the elements.
            int len = __member.Count;
            __destination[__index++] = (byte)(len >> 24);
            __destination[__index++] = (byte)(len >> 16);
            __destination[__index++] = (byte)(len >> 8);
            __destination[__index++] = (byte)len;
            foreach (MSRPInfo __listItem in __member)
            {
                // Each element writes its own bytes and advances index. The byte count it writes
                // must match its WireByteSize, or the buffer sized from WireByteSize will not fit.
                __listItem.PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>
        /// The sequences are equal only if they have the same length and ordinally equal strings in
        /// the same order.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<string> __item1, IEnumerable<string> __item2)
        {
            using (var __enum1 = __item1.GetEnumerator())
            using (var __enum2 = __item2.GetEnumerator())
            {
                while (__enum1.MoveNext())
                {
                    if (!__enum2.MoveNext())
                        return false;
                    if (__enum1.Current != __enum2.Current)
                        return false;
                }
                return !(__enum2.MoveNext());
            }
        }
    
        private bool __CompareHelper2(IEnumerable<MSRPInfo> __item1, IEnumerable<MSRPInfo> __item2)
        {
            using (IEnumerator<MSRPInfo> __enum1 = __item1.GetEnumerator())
            using (IEnumerator<MSRPInfo> __enum2 = __item2.GetEnumerator())
            {
                while (__enum1.MoveNext())
                {
                    if (!__enum2.MoveNext())
                        return false;
                    // Element equality is delegated to each MSRPInfo's ValueEquals, called through
                    // the interface.
                    if (!((IBAWireStructMarshalingClass)__enum1.Current).ValueEquals(__enum2.Current))
                        return false;
                }
                // Any extra element left in the second sequence makes the lists unequal.
                return !(__enum2.MoveNext());
            }
        }
    }
}
