/*
 * Converts a record to and from a big-endian, length-prefixed wire layout and to and from JSON;
 * the record holds a version, a unit number, a string id and a list of DSPPartition items. The
 * wire size depends on the UTF-8 length of id and on each partition's own WireByteSize, so
 * WireByteSize is recomputed on every call, and PackWireBytes() sizes its buffer from it before
 * writing. Unpacking checks the outer length and reads the fixed fields and the string in order.
 * It then passes the rest of the record to a helper that unpacks partitions one by one through
 * DSPPartition's own methods. Packing, JSON conversion and comparison also delegate per-partition
 * work to DSPPartition.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Welvitec.CmdPipe.BOA2.Layout
{
    using System.Text.Json.Nodes;

    /// <summary>
    /// Wire layout: 4-byte total length, 4-byte version, 4-byte unit, 4-byte string length n, then
    /// n-1 UTF-8 bytes and a zero byte, then a 4-byte partition count followed by each partition's
    /// own record.
    /// </summary>
    public sealed class DSPConfigFile : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private int version;
        private uint unit;
        private string id;
        /// <summary>
        /// Read-only list exposed through Partition. Unpacking and FromJson append to it without
        /// clearing it first, so reusing an instance accumulates partitions.
        /// </summary>
        private readonly List<DSPPartition> partition;

        public DSPConfigFile()
        {
            this.version = (int)0;
            this.unit = (uint)0;
            this.id = string.Empty;
            this.partition = new List<DSPPartition>();
        }

        public int Version
        {
            get
            {
                return this.version;
            }

            set
            {
                this.version = value;
            }
        }

        public uint Unit
        {
            get
            {
                return this.unit;
            }

            set
            {
                this.unit = value;
            }
        }

        public string Id
        {
            get
            {
                return this.id;
            }

            set
            {
                this.id = value;
            }
        }

        public List<DSPPartition> Partition
        {
            get
            {
                return this.partition;
            }
        }


        public int WireByteSize
        {
            get
            {
                // The 12 covers the length prefix, version and unit. The string costs its UTF-8
                // byte count, which can exceed its character count, plus a 4-byte length and a
                // zero byte, and the helper adds the count and the partitions. With id "ab" and no
                // partitions: 12 + 7 + 4 = 23.
                return 12 + (System.Text.Encoding.UTF8.GetBytes(this.id).Length + 4 + 1) + this.__MemberSizeHelper1(this.partition);
            }
        }

        public bool SizeIsConstant
        {
            get
            {
                // False because id and partition vary in size.
                return false;
            }
        }

        public System.Type ValueType()
        {
            return typeof(Welvitec.CmdPipe.BOA2.Layout.DSPConfigFile);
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
        /// Reads version, unit, id and then the partitions, all within the declared record. When
        /// fewer than 4 bytes remain before a fixed field, reading ends there: it succeeds only at
        /// the exact record end, fails if 1 to 3 bytes remain, and later fields keep their previous
        /// values. On failure __index is unchanged, but fields already read and partitions already
        /// appended stay.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            uint __structSize = 0;
            bool __ret = __currentIndex + 4 <= __indexLimit;

            if (__ret)
            {
                __structSize = ((uint)__wireBytes[__currentIndex] << 24) |
                               ((uint)__wireBytes[__currentIndex + 1] << 16) |
                               ((uint)__wireBytes[__currentIndex + 2] << 8) |
                               ((uint)__wireBytes[__currentIndex + 3]);

                __currentIndex += 4;

                // The int plus uint sum is compared as long, so an oversized declared length
                // cannot wrap.
                if (__structSize <= 4 || (__index + __structSize) > __indexLimit)
                {
                    __ret = false;
                }
                else
                {
                    __indexLimit = __index + (int)__structSize;

                    if (__currentIndex + 4 > __indexLimit)
                    {
                        __ret = __currentIndex == __indexLimit;
                    }
                    else
                    {
                        // Assembled as uint and then cast to int, so the bytes FF FF FF FF give
                        // -1, the same bytes packing writes for a version of -1.
                        this.version = (int)(((uint)__wireBytes[__currentIndex] << 24) |
                                             ((uint)__wireBytes[__currentIndex + 1] << 16) |
                                             ((uint)__wireBytes[__currentIndex + 2] << 8) |
                                             ((uint)__wireBytes[__currentIndex + 3]));
                        __currentIndex += 4;

                        if (__currentIndex + 4 > __indexLimit)
                        {
                            __ret = __currentIndex == __indexLimit;
                        }
                        else
                        {
                            this.unit = (uint)((uint)__wireBytes[__currentIndex] << 24) |
                                              ((uint)__wireBytes[__currentIndex + 1] << 16) |
                                              ((uint)__wireBytes[__currentIndex + 2] << 8) |
                                              ((uint)__wireBytes[__currentIndex + 3]);
                            __currentIndex += 4;

                            if (__currentIndex + 4 > __indexLimit)
                            {
                                __ret = __currentIndex == __indexLimit;
                            }
                            else
                            {
                                // This length counts the trailing zero byte. Assembled as long, so
                                // the bounds check below cannot overflow int.
                                long __arraySize = (long)((uint)__wireBytes[__currentIndex] << 24) |
                                                           ((uint)__wireBytes[__currentIndex + 1] << 16) |
                                                           ((uint)__wireBytes[__currentIndex + 2] << 8) |
                                                           ((uint)__wireBytes[__currentIndex + 3]);
                                __currentIndex += 4;

                                if (__currentIndex + __arraySize > __indexLimit)
                                {
                                    __ret = false;
                                }
                                else
                                {
                                    
                                    // The last byte is the terminator and is not decoded, and a
                                    // length of 0 or 1 gives an empty id. For a length of 3 with
                                    // bytes 61 62 00, two bytes are decoded and all three are
                                    // skipped.
                                    if (__arraySize > 1)
                                    {
                                        this.id = System.Text.Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)(__arraySize - 1));
                                     }
                                    else
                                    {
                                        this.id = string.Empty;
                                    }

                                    __currentIndex += (int)__arraySize;

                                    // A record that ends right after id leaves the partition list
                                    // untouched.
                                    if (__currentIndex == __indexLimit)
                                    {
                                        __ret = true;
                                    }
                                    else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, this.partition))
                                    {
                                        __ret = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (__ret)
            {
                // Moving by the declared size skips any unread bytes at the end of the record.
                __index += (int)__structSize;
            }

            return __ret;
        }

        /// <summary>
        /// WireByteSize is computed once here and used as both the buffer size and the prefix, so
        /// id and partition must not change during packing.
        /// </summary>
        public byte[] PackWireBytes()
        {
            Int32 __neededSize = this.WireByteSize;
            byte[] __bytes = new byte[__neededSize];
            int __zeroIndex = 0;
            this.PackWireBytes(__bytes, ref __zeroIndex, __neededSize);
            return __bytes;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            this.PackWireBytes(__destination, ref __index, this.WireByteSize);
        }

        /// <summary>
        /// __destination needs room for __structSize bytes from __index, and the byte order written
        /// here must match what UnpackWireBytes reads.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);
            // Shifting a negative version right fills with ones, and each byte cast keeps only the
            // low 8 bits.
            __destination[__index++] = (byte)((int)this.version >> 24);
            __destination[__index++] = (byte)((int)this.version >> 16);
            __destination[__index++] = (byte)((int)this.version >> 8);
            __destination[__index++] = (byte)((int)this.version);
            __destination[__index++] = (byte)(this.unit >> 24);
            __destination[__index++] = (byte)(this.unit >> 16);
            __destination[__index++] = (byte)(this.unit >> 8);
            __destination[__index++] = (byte)(this.unit);

            byte [] __bytes1 = System.Text.Encoding.UTF8.GetBytes(this.id);
            // The length written to the wire counts the zero terminator appended below.
            int __stringSize = __bytes1.Length + 1;
            
            __destination[__index++] = (byte)((__stringSize) >> 24);
            __destination[__index++] = (byte)((__stringSize) >> 16);
            __destination[__index++] = (byte)((__stringSize) >> 8);
            __destination[__index++] = (byte)(__stringSize);

            __bytes1.CopyTo(__destination, __index);
            __index += __bytes1.Length;

            __destination[__index++] = (byte)0; // NULL

            this.__PackHelper1(this.partition, __destination, ref __index);
        }

        /// <summary>
        /// partition becomes a JSON array holding each item's own ToJson output.
        /// </summary>
        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            return new System.Text.Json.Nodes.JsonObject {
                { "version", this.version },
                { "unit", this.unit },
				{ "id", this.id },
				{ "partition", this.__ToJsonHelper1(this.partition) },
            };
        }

        /// <summary>
        /// Reads the keys ToJson writes; partitions are appended to the existing list.
        /// </summary>
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            this.version = (int)jvalue["version"];
            this.unit = (uint)jvalue["unit"];
            this.id = (string)jvalue["id"];
            this.__FromJsonHelper1(jvalue["partition"], this.partition);
        }

        private System.Text.Json.Nodes.JsonNode __ToJsonHelper1(List<DSPPartition> __member)
        {
            JsonArray __jsonArray = new JsonArray();
            foreach (var __value in __member)
            {
                __jsonArray.Add(__value.ToJson());
            }
            return __jsonArray;
        }

        /// <summary>
        /// Casts the node to JsonArray and appends one new DSPPartition per element, each filled by
        /// its own FromJson.
        /// </summary>
        private void __FromJsonHelper1(System.Text.Json.Nodes.JsonNode jvalue, List<DSPPartition> __l)
        {
            foreach (var __value in (JsonArray)jvalue)
            {
                var x = new DSPPartition();
                x.FromJson(__value);
                __l.Add(x);
            }
        }

        /// <summary>
        /// Compares the scalars, then the partitions in order; string inequality here compares
        /// values ordinally, not references.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            // if the other object is null, it cannot have value equality
            if (__otherObj == null)
            {
                return false;
            }

            DSPConfigFile __castObject = (DSPConfigFile)__otherObj;

            // compare each member
            if (this.version != __castObject.version)
            {
                return false;
            }

            // compare each member
            if (this.unit != __castObject.unit)
            {
                return false;
            }

            // compare each member
            if (this.id != __castObject.id)
            {
                return false;
            }

            // compare each member
            if (!__CompareHelper1(this.partition, __castObject.partition))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 4 bytes for the count plus each item's current WireByteSize, so an empty list costs 4.
        /// </summary>
        private int __MemberSizeHelper1(List<DSPPartition> __member)
        {
            int __size = 4;
            foreach (var __item in __member)
            {
                __size += __item.WireByteSize;
            }

            return __size;
        }

        /// <summary>
        /// Reads a 4-byte count, then that many partitions, each bounded by the outer record's end.
        /// It fails if fewer than 4 bytes are left for the count or if the record runs out before
        /// the count is reached, and items read before such a failure stay in the list. A count of
        /// 0 succeeds.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<DSPPartition> __sequenceList)
        {
            bool __ret = true;

            if (__currentIndex + 4 <= __indexLimit)
            {
                uint __count = ((uint)__wireBytes[__currentIndex] << 24) |
                               ((uint)__wireBytes[__currentIndex + 1] << 16) |
                               ((uint)__wireBytes[__currentIndex + 2] << 8) |
                               ((uint)__wireBytes[__currentIndex + 3]);
                __currentIndex += 4;

                for (int __i = 0; __i < __count; __i++)
                {
                    var __item = new DSPPartition();

                    // Fails when the record is used up before the declared count; each item's
                    // unpack advances __currentIndex by that item's own declared size.
                    if (__currentIndex == __indexLimit)
                    {
                        return false;
                    }
                    
                    if (!__item.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        return false;
                    }

                    __sequenceList.Add(__item);
                }

                return __ret;
            }

            return false;
        }

        /// <summary>
        /// Writes the count big-endian, then each partition's own record in list order, with each
        /// one advancing __index.
        /// </summary>
        private void __PackHelper1(List<DSPPartition> __member, byte[] __destination, ref int __index)
        {
            Int32 __count = __member.Count;
            __destination[__index++] = (byte)(__count >> 24);
            __destination[__index++] = (byte)(__count >> 16);
            __destination[__index++] = (byte)(__count >> 8);
            __destination[__index++] = (byte)(__count);

            foreach (var __item in __member)
            {
                __item.PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>
        /// Walks both sequences in step; they are equal only when every pair passes ValueEquals and
        /// both end together. [a,b] against [a] fails when the second runs out, and [a] against
        /// [a,b] fails at the final MoveNext.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<DSPPartition> __item1, IEnumerable<DSPPartition> __item2)
        {
            using (var __enumerator1 = __item1.GetEnumerator())
            {
                using (var __enumerator2 = __item2.GetEnumerator())
                {
                    while (__enumerator1.MoveNext())
                    {
                        if (!__enumerator2.MoveNext())
                        {
                            return false;
                        }

                        if (!__enumerator1.Current.ValueEquals(__enumerator2.Current))
                        {
                            return false;
                        }
                    }

                    return !__enumerator2.MoveNext();
                }
            }
        }
    }
}
