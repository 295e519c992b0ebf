/*
 * Holds two string lists, names and numbers, and converts them to and from a big-endian,
 * length-prefixed wire form and a JSON object with two string arrays. The wire struct is a 4-byte
 * total size followed by the names sequence and then the numbers sequence. Each sequence is a
 * 4-byte count followed, for every string, by a 4-byte length that counts a trailing zero byte,
 * then the UTF-8 bytes, then that zero. WireByteSize, the pack helpers and the unpack helpers all
 * follow this layout, so a change to one must be made in all of them. Each numbered pair of
 * helpers holds the same code, one copy per list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.HD1BlockInterface
{

    /// <summary>
    /// The two lists are stored and sized separately; their lengths are not checked against each
    /// other here.
    /// </summary>
    public sealed class SpeedDialList : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Fixed for the object's life; UnpackWireBytes and FromJson append to these lists without
        /// clearing them.
        /// </summary>
        readonly List<String> names;
        readonly List<String> numbers;
        public SpeedDialList()
        {
            names = new List<String>();
            numbers = new List<String>();
        }

        public List<String> Names { get { return names; } }

        public List<String> Numbers { get { return numbers; } }

        /// <summary>
        /// Adds the 4-byte size prefix to the size of each list. For names ["Bob"] and numbers
        /// ["12"]: names give 4 + (3 + 5) = 12, numbers give 4 + (2 + 5) = 11, and the total is 4 +
        /// 12 + 11 = 27.
        /// </summary>
        public int WireByteSize
        {
            get
            {
                int structSize = 4;
                structSize += __MemberSizeHelper1(names);
                structSize += __MemberSizeHelper2(numbers);
                return structSize;
            }
        }

        public Boolean SizeIsConstant
        {
            get
            {
                return false;
            }
        }

        public Type ValueType()
        {
            return typeof(SpeedDialList);
        }

        public object AsValue()
        {
            return this;
        }

        public Boolean UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Reads the size prefix, limits all reads to it, and decodes names and then numbers. On
        /// success __index moves by the declared size. Either list may be absent if the bytes end
        /// exactly before it.
        /// </summary>
        public Boolean UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;
            bool __continue = (__currentIndex + 4 <= __indexLimit);
            if(__continue)
            {
                __structSize = ((__wireBytes[__currentIndex]<<24) | (__wireBytes[__currentIndex+1]<<16) | (__wireBytes[__currentIndex+2]<<8) | (__wireBytes[__currentIndex+3]));
                __currentIndex += 4;
                // Sizes of 4 or less are rejected; two empty lists pack to 4 + 4 + 4 = 12 bytes,
                // so the packed form is always larger than the prefix alone.
                if(__structSize <= 4 || __index + __structSize > __indexLimit)
                    __continue = false;
                else
                {
                    // Narrowing the limit keeps the string readers inside this struct.
                    __indexLimit = __index + __structSize;
                    if(__currentIndex == __indexLimit)
                        __continue = true;
                    else if(!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, names))
                        __continue = false;
                    else if(__currentIndex == __indexLimit)
                        __continue = true;
                    else if(!__UnpackHelper2(__wireBytes, ref __currentIndex, __indexLimit, numbers))
                        __continue = false;
                }
            }
            // Any unread bytes within the declared size are skipped.
            if(__continue)
                __index += __structSize;
            return __continue;
        }

        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            byte[] __destination = new byte[__structSize];
            int __index = 0;
            PackWireBytes(__destination, ref __index, __structSize);
            return __destination;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Writes the given size, then names, then numbers; the buffer needs WireByteSize free
        /// bytes from __index.
        /// </summary>
        void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize>>24);
            __destination[__index++] = (byte)(__structSize>>16);
            __destination[__index++] = (byte)(__structSize>>8);
            __destination[__index++] = (byte)(__structSize);
            __PackHelper1(names, __destination, ref __index);
            __PackHelper2(numbers, __destination, ref __index);
        }

        /// <summary>
        /// Produces {"names": [...], "numbers": [...]} with the strings in list order.
        /// </summary>
        public JsonNode ToJson()
        {
            JsonObject jvalue = new JsonObject();
            jvalue["names"] = __ToJsonHelper1(names);
            jvalue["numbers"] = __ToJsonHelper2(numbers);
            return jvalue;
        }

        /// <summary>
        /// Expects both keys to hold arrays; the cast to JsonArray throws if a value is present but
        /// is another kind of node.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            __FromJsonHelper1(jvalue["names"], names);
            __FromJsonHelper2(jvalue["numbers"], numbers);
        }

        JsonNode __ToJsonHelper1(List<String> __member)
        {
            JsonArray jvalue = new JsonArray();
            foreach(String item in __member)
            {
                jvalue.Add(item);
            }
            return jvalue;
        }

        JsonNode __ToJsonHelper2(List<String> __member)
        {
            JsonArray jvalue = new JsonArray();
            foreach(String item in __member)
            {
                jvalue.Add(item);
            }
            return jvalue;
        }

        void __FromJsonHelper1(JsonNode jvalue, List<String> __l)
        {
            foreach(JsonNode item in (JsonArray)jvalue)
            {
                __l.Add((String)item);
            }
        }

        void __FromJsonHelper2(JsonNode jvalue, List<String> __l)
        {
            foreach(JsonNode item in (JsonArray)jvalue)
            {
                __l.Add((String)item);
            }
        }

        /// <summary>
        /// Null returns false; an argument of another implementing type makes the cast throw.
        /// </summary>
        public Boolean ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if(__otherObj == null)
                return false;
            SpeedDialList __other = (SpeedDialList)__otherObj;
            if(!__CompareHelper1(this.names, __other.names))
                return false;
            if(!__CompareHelper2(this.numbers, __other.numbers))
                return false;
            return true;
        }

        /// <summary>
        /// The leading 4 is the count. Each string adds 4 length bytes, its UTF-8 bytes and 1
        /// terminator byte, hence the + 5. Size is measured in encoded bytes, so "é" adds 2 + 5 =
        /// 7.
        /// </summary>
        int __MemberSizeHelper1(List<String> __member)
        {
            int __size = 4;
            foreach(String __item in __member)
            {
                __size += (Encoding.UTF8.GetBytes(__item).Length + 5);
            }
            return __size;
        }

        int __MemberSizeHelper2(List<String> __member)
        {
            int __size = 4;
            foreach(String __item in __member)
            {
                __size += (Encoding.UTF8.GetBytes(__item).Length + 5);
            }
            return __size;
        }

        /// <summary>
        /// Reads a 4-byte count and then up to that many length-prefixed strings. It returns false
        /// if the count does not fit or a string's bytes would pass the limit. If the limit is
        /// reached exactly where a length would begin, it returns true with the strings read so
        /// far.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<String> __sequenceList)
        {
            if (__currentIndex + 4 <= __indexLimit)
            {
                uint __sequenceCount = (uint)(((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex+1] << 16) | (__wireBytes[__currentIndex+2] << 8) | __wireBytes[__currentIndex+3]));
                __currentIndex += 4;
                for (int i = 0; i < __sequenceCount; ++i)
                {
                    // Ending exactly at the limit is taken as a shorter list, but a partial length
                    // field fails.
                    if (__currentIndex + 4 > __indexLimit)
                        return __currentIndex == __indexLimit;
                    String __unpackedValue = null;
                    uint __byteLimit = (uint)(((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex+1] << 16) | (__wireBytes[__currentIndex+2] << 8) | __wireBytes[__currentIndex+3]));
                    __currentIndex += 4;
                    // In C#, int plus uint is evaluated as long, so a very large length cannot
                    // wrap around and pass this check.
                    if (__currentIndex + __byteLimit > __indexLimit)
                        return false;
                    // The length includes the terminator, so one fewer byte is decoded; a length
                    // of 4 yields 3 characters such as "Bob", and lengths 0 and 1 both give an
                    // empty string.
                    if (__byteLimit > 1)
                        __unpackedValue = Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)(__byteLimit - 1));
                    else
                        __unpackedValue = "";
                    // Skips the string bytes and the terminator together.
                    __currentIndex += (int)__byteLimit;
                    __sequenceList.Add(__unpackedValue);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same steps as __UnpackHelper1, applied to numbers.
        /// </summary>
        private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<String> __sequenceList)
        {
            if (__currentIndex + 4 <= __indexLimit)
            {
                uint __sequenceCount = (uint)(((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex+1] << 16) | (__wireBytes[__currentIndex+2] << 8) | __wireBytes[__currentIndex+3]));
                __currentIndex += 4;
                for (int i = 0; i < __sequenceCount; ++i)
                {
                    if (__currentIndex + 4 > __indexLimit)
                        return __currentIndex == __indexLimit;
                    String __unpackedValue = null;
                    uint __byteLimit = (uint)(((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex+1] << 16) | (__wireBytes[__currentIndex+2] << 8) | __wireBytes[__currentIndex+3]));
                    __currentIndex += 4;
                    if (__currentIndex + __byteLimit > __indexLimit)
                        return false;
                    if (__byteLimit > 1)
                        __unpackedValue = Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)(__byteLimit - 1));
                    else
                        __unpackedValue = "";
                    __currentIndex += (int)__byteLimit;
                    __sequenceList.Add(__unpackedValue);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Writes the count and then, for each string, its UTF-8 length plus one, the bytes
        /// themselves and a zero byte. This must stay consistent with __MemberSizeHelper1, or the
        /// bytes written will not match the size allocated.
        /// </summary>
        void __PackHelper1(List<String> __member, byte[] __destination, ref int __index)
        {
            int __count = __member.Count;
            __destination[__index++] = (byte)(__count >> 24);
            __destination[__index++] = (byte)(__count >> 16);
            __destination[__index++] = (byte)(__count >> 8);
            __destination[__index++] = (byte)__count;
            foreach(String str in __member)
            {
                byte[] __utf8data = Encoding.UTF8.GetBytes(str);
                int __length = __utf8data.Length + 1;
                __destination[__index++] = (byte)(__length >> 24);
                __destination[__index++] = (byte)(__length >> 16);
                __destination[__index++] = (byte)(__length >> 8);
                __destination[__index++] = (byte)(__length);
                __utf8data.CopyTo(__destination, __index);
                __index += __utf8data.Length;
                __destination[__index++] = 0;
            }
        }

        /// <summary>
        /// Same layout as __PackHelper1, applied to numbers.
        /// </summary>
        void __PackHelper2(List<String> __member, byte[] __destination, ref int __index)
        {
            int __count = __member.Count;
            __destination[__index++] = (byte)(__count >> 24);
            __destination[__index++] = (byte)(__count >> 16);
            __destination[__index++] = (byte)(__count >> 8);
            __destination[__index++] = (byte)__count;
            foreach(String str in __member)
            {
                byte[] __utf8data = Encoding.UTF8.GetBytes(str);
                int __length = __utf8data.Length + 1;
                __destination[__index++] = (byte)(__length >> 24);
                __destination[__index++] = (byte)(__length >> 16);
                __destination[__index++] = (byte)(__length >> 8);
                __destination[__index++] = (byte)(__length);
                __utf8data.CopyTo(__destination, __index);
                __index += __utf8data.Length;
                __destination[__index++] = 0;
            }
        }

        /// <summary>
        /// True only with equal length and equal strings in order; string != compares by value,
        /// ordinally.
        /// </summary>
        bool __CompareHelper1(IEnumerable<String> __item1, IEnumerable<String> __item2)
        {
            using var iter1 = __item1.GetEnumerator();
            using var iter2 = __item2.GetEnumerator();
            while(iter1.MoveNext())
            {
                if(!iter2.MoveNext())
                    return false;
                if(iter1.Current != iter2.Current)
                    return false;
            }
            return !iter2.MoveNext();
        }

        /// <summary>
        /// Same as __CompareHelper1, applied to numbers.
        /// </summary>
        bool __CompareHelper2(IEnumerable<String> __item1, IEnumerable<String> __item2)
        {
            using var iter1 = __item1.GetEnumerator();
            using var iter2 = __item2.GetEnumerator();
            while(iter1.MoveNext())
            {
                if(!iter2.MoveNext())
                    return false;
                if(iter1.Current != iter2.Current)
                    return false;
            }
            return !iter2.MoveNext();
        }
    }
}
