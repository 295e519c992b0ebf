/*
 * Holds a block type string and an ordered list of channel strings, and converts them to and from
 * a length-prefixed big-endian byte record and a JSON object. WireByteSize must be computed before
 * packing: both public pack overloads write it as the leading 4-byte total length, and the
 * parameterless overload also sizes its buffer from it. Unpacking reads that total length first
 * and bounds every later read by it. It fills the existing fields in place, so a reused instance
 * keeps its earlier channel entries. The JSON and wire forms carry the same two members, and
 * ValueEquals compares them by value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.BlockInterface
{
    public sealed class BlockDescription : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        public BlockDescription()
        {
            blockType = string.Empty;
            channelInfo = new List<string>();
        }

        private string blockType;
        private readonly List<string> channelInfo;

        public string BlockType
        {
            get { return blockType; }
            set { blockType = value; }
        }

        /// <summary>
        /// There is no setter, so callers change the channel list through the returned reference.
        /// Both unpack and FromJson append to this same list.
        /// </summary>
        public List<string> ChannelInfo
        {
            get { return channelInfo; }
        }

        public int WireByteSize
        {
            // Counts the 4-byte total-length header, then the block type as a 4-byte length, its
            // UTF-8 bytes and one terminating zero byte, then the channel list. Example: blockType
            // "AB" with channels ["x"] gives 4 + (2 + 5) + (4 + 1 + 5) = 21 bytes.
            get { return 4 + (Encoding.UTF8.GetBytes(blockType).Length + 5) + __MemberSizeHelper1(channelInfo); }
        }

        public bool SizeIsConstant
        {
            get { return false; }
        }

        public Type ValueType()
        {
            return typeof(BlockDescription);
        }

        public object AsValue()
        {
            return this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            // Parses from offset 0 with the whole array as the limit, so bytes after the declared
            // record length do not cause a failure.
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __getLength = 0;
            // The first 4 bytes are the big-endian total record length, and that length includes
            // those 4 bytes. It must exceed 4 and fit within the limit. A first byte of 0x80 or
            // more makes the int negative, so the check fails.
            bool __result = __currentIndex + 4 <= __indexLimit
                           && (__getLength = (__wireBytes[__currentIndex++] << 24) | (__wireBytes[__currentIndex++] << 16) | (__wireBytes[__currentIndex++] << 8) | __wireBytes[__currentIndex++]) >  4
                           &&  __index + __getLength <= __indexLimit;
            if (__result)
            {
                // From here on, reads are bounded by the record's own end rather than by the
                // caller's limit.
                __indexLimit = __index + __getLength;
                if (__currentIndex + 4 <= __indexLimit)
                {
                    // The stored string length counts the terminating zero byte, so "AB" is stored
                    // as 3.
                    uint stringSize = (uint)(__wireBytes[__currentIndex++] << 24) |
                                            (uint)(__wireBytes[__currentIndex++] << 16) |
                                            (uint)(__wireBytes[__currentIndex++] << 8) |
                                            __wireBytes[__currentIndex++];
                    if (stringSize <= (uint)(__indexLimit - __currentIndex))
                    {
                        // A length of 0 or 1 yields an empty string. For longer strings the final
                        // byte is skipped without being checked.
                        if (stringSize > 1)
                            blockType = Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)stringSize - 1);
                        else
                            blockType = string.Empty;
                        __currentIndex += (int)stringSize;
                        // A record that ends right after the block type is accepted and leaves
                        // channelInfo unchanged. Otherwise the channel list is parsed and its
                        // entries are appended.
                        __result = (__currentIndex == __indexLimit) || __UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, channelInfo);
                    }
                    else
                    {
                        __result = false;
                    }
                }
                else
                {
                    // The declared length exceeds 4, so the position here is strictly before the
                    // limit, and 1 to 3 leftover bytes make the result false.
                    __result = __currentIndex == __indexLimit;
                }
            }
            // The caller's index advances by the declared length, not by the bytes consumed, so
            // unread bytes inside the record are skipped. On failure the index stays put, but
            // blockType or channelInfo may already have been changed.
            if (__result)
                __index = __index + __getLength;
            return __result;
        }

        public byte[] PackWireBytes()
        {
            // The buffer is sized exactly from WireByteSize, so the pack steps below must write
            // exactly that many bytes.
            int __wireByteSize = WireByteSize;
            byte[] __dest = new byte[__wireByteSize];
            int __currentIndex = 0;
            PackWireBytes(__dest, ref __currentIndex, __wireByteSize);
            return __dest;
        }

        /// <summary>
        /// The caller must provide at least WireByteSize bytes from index onward. Afterwards, index
        /// points just past the record.
        /// </summary>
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
            // The block type is written as a 4-byte big-endian length (byte count plus one), then
            // the UTF-8 bytes, then a zero byte. Unpack relies on that extra byte when it drops
            // the string's last byte.
            byte[] __setSizeArray = Encoding.UTF8.GetBytes(blockType); 
            int __setSize = __setSizeArray.Length + 1;
            __destination[__index++] = (byte) (__setSize >> 24);
            __destination[__index++] = (byte) (__setSize >> 16);
            __destination[__index++] = (byte) (__setSize >> 8);
            __destination[__index++] = (byte) __setSize;
            __setSizeArray.CopyTo(__destination, __index);
            __index += __setSizeArray.Length;
            __destination[__index++] = 0;
            __PackHelper1(channelInfo, __destination, ref __index);
        }

        public JsonNode ToJson()
        {
            return new JsonObject
            {
                {"blockType", blockType},
                {"channelInfo", __ToJsonHelper1(channelInfo)}
            };
        }

        public void FromJson(JsonNode jvalue)
        {
            // Fields are overwritten from the JSON keys. Channel entries are appended to the
            // current list rather than replacing it.
            blockType = (string)jvalue["blockType"];
            __FromJsonHelper1(jvalue["channelInfo"], channelInfo);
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

        private void __FromJsonHelper1(JsonNode jvalue, List<string> __l)
        {
            // The value must be a JSON array, or the cast throws InvalidCastException.
            foreach (JsonNode __element in (JsonArray)jvalue)
            {
                __l.Add((string)(__element));
            }
        }

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
                return false;
            // The argument must be a BlockDescription, or the cast throws InvalidCastException.
            BlockDescription other = (BlockDescription)__otherObj;
            // Strings are compared by ordinal value.
            if (this.blockType != other.blockType)
                return false;
            if (!__CompareHelper1(channelInfo, other.channelInfo))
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

        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<string> __sequenceList)
        {
            // first 4 bytes is the element count of the sequence
            bool __result = true;
            // If the 4 count bytes are not all inside the record, the parse fails.
            if (__currentIndex + 4 <= __indexLimit)
            {
                uint length = (uint)((__wireBytes[__currentIndex++] << 24) |
                                     (__wireBytes[__currentIndex++] << 16) |
                                     (__wireBytes[__currentIndex++] << 8) |
                                     __wireBytes[__currentIndex++]);
                // Elements are appended as they are read, so a failure part way through leaves the
                // earlier ones in the list. Bytes left after the last counted element are not
                // checked here.
                for (int seqIndex = 0; seqIndex < length; ++seqIndex)
                {
                    // read out the stringsize
                    if (__currentIndex + 4 <= __indexLimit)
                    {
                        uint stringSize = (uint)((__wireBytes[__currentIndex++] << 24) |
                                                (__wireBytes[__currentIndex++] << 16) |
                                                (__wireBytes[__currentIndex++] << 8) |
                                                __wireBytes[__currentIndex++]);
                        // Rejects a string length that would run past the record end. Because the
                        // comparison is unsigned, lengths with the top bit set are rejected too.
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

        private void __PackHelper1(List<string> __member, byte[] __destination, ref int __index)
        {
            // The element count is written as a 4-byte big-endian value. Each string then follows
            // in the same layout used for the block type.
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

        /// <summary>
        /// The sequences are equal only if they have the same length and pairwise equal strings in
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
                // Any extra element left in the second sequence makes them unequal.
                return !(__enum2.MoveNext());
            }
        }
    
    }
}
