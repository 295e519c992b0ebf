/*
 * Holds a router configuration made of a header and ordered lists of per-input and per-output
 * channel attributes, and converts it to and from a big-endian, length-prefixed wire form and a
 * JSON object. On the wire, a 4-byte total size comes first, then hdr, then each list as a 4-byte
 * element count followed by each element's own wire form. WireByteSize has to match exactly what
 * PackWireBytes writes, because the packed array is allocated from that size. UnpackWireBytes and
 * FromJson add to the lists already held and do not replace them, so a fresh result needs a new
 * instance. ValueEquals compares hdr and then both lists element by element, in order.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using Welvitec.Interop.SystemCore;
using Welvitec.Interop.SystemCore.System;

using Welvitec.CmdPipe.BOA2.BlockInterface;

namespace Welvitec.CmdPipe.BOA2.AVRouterInterface
{
    public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// The three members are readonly and are exposed by reference through the properties, so
        /// callers fill the lists in place. Every pack, unpack and JSON path reads or writes these
        /// same instances.
        /// </summary>
        private readonly ConfigHeader                  hdr;
        private readonly List<PerInputChannelAttrs>    inputAttrs;
        private readonly List<PerOutputChannelAttrs>   outputAttrs;

        public Configuration()
        {
            this.hdr = new ConfigHeader();
            this.inputAttrs = new List<PerInputChannelAttrs>();
            this.outputAttrs = new List<PerOutputChannelAttrs>();
        }
        
        public ConfigHeader Hdr
        {
            get { return this.hdr; }
        }


        public List<PerInputChannelAttrs> InputAttrs
        {
            get { return this.inputAttrs; }
        }


        public List<PerOutputChannelAttrs> OutputAttrs
        {
            get { return this.outputAttrs; }
        }


        //
        // *** IBAWireStructMarshalingClass implementation - methods
        //
        public int WireByteSize
        {
            get 
            { 
                // Worked example: with both lists empty the total is 4 + 8 + 4 + 4 = 20 bytes, and
                // each list element adds its own WireByteSize. The fixed 8 sits where
                // PackWireBytes writes hdr, and it has to equal the number of bytes hdr writes, or
                // the size header will disagree with the bytes produced.
                int __size = 4;  // structure size 
                __size += 8;
                __size += __MemberSizeHelper1(inputAttrs);
                __size += __MemberSizeHelper2(outputAttrs);
                return __size;
            }
        }

        /// <summary>
        /// The size depends on the label lengths and list counts, so it is reported as variable.
        /// </summary>
        public bool SizeIsConstant
        {
            get { return false; }
        }

        public Type ValueType()
        {
            return typeof (Configuration);
        }

        public object AsValue()
        {
            return this;
        }

        //
        // *** IBAWireStructMarshalingClass implementation - unpack methods
        //
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Reads one struct that starts at __index and never reads past __indexLimit. On success,
        /// __index moves forward by the declared struct size rather than by the bytes parsed, so
        /// unknown trailing bytes inside the struct are skipped. On failure __index is not moved,
        /// but list entries added before the failure stay in place.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;

            if (__currentIndex + 4 <= __indexLimit)
            {
                // The size is read big-endian into a signed int. A first byte of 0x80 or more
                // gives a negative value, which the check below rejects.
                __structSize = (__wireBytes[__currentIndex] << 24) |
                               (__wireBytes[__currentIndex + 1] << 16) |
                               (__wireBytes[__currentIndex + 2] << 8) |
                               (__wireBytes[__currentIndex + 3]);

                __currentIndex += 4;

                // Check if actual bytes avaiable is less than struct size if the case return false.
                if (__structSize <= 4 || __index + __structSize > __indexLimit)
                {
                    return false;
                }

                // set new destination limit to known struct size
                __indexLimit = __index + __structSize;
                // if we are at limit we are done
                if (__currentIndex == __indexLimit)
                {
                    __index += __structSize;
                    return true;
                }

                // hdr: struct
                if (!hdr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                {
                    return false;
                }

                // if we are at limit we are done
                if (__currentIndex == __indexLimit)
                {
                    // The struct ends right after hdr, so both lists are left as they were.
                    __index += __structSize;
                    return true;
                }

                // inputAttrs: sequence: struct
                if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, this.inputAttrs))
                {
                    return false;
                }

                // if we are at limit we are done
                if (__currentIndex == __indexLimit)
                {
                    // The struct ends after the input list, so outputAttrs is left untouched.
                    __index += __structSize;
                    return true;
                }

                // outputAttrs: sequence: struct
                if (!__UnpackHelper2(__wireBytes, ref __currentIndex, __indexLimit, this.outputAttrs))
                {
                    return false;
                }

                // The struct is complete. __index advances by the declared size so that the caller
                // continues after this struct.
                __index += __structSize;
                return true;
            }

            return false;
        }


        //
        // *** IBAWireStructMarshalingClass implementation - pack methods
        //
        public byte[] PackWireBytes()
        {
            // Allocates exactly WireByteSize bytes and fills them from offset 0. The size computed
            // here is passed on so that the header and the allocation agree.
            int     __structSize = WireByteSize;
            byte[]  __wireBytes = new byte[__structSize];
            int     __index = 0;

            this.PackWireBytes(__wireBytes, ref __index, __structSize);

            return __wireBytes;
        }

        /// <summary>
        /// Writes into a buffer supplied by the caller. The buffer needs WireByteSize free bytes
        /// from __index, or the writes fail partway through. Afterwards __index points just past
        /// the struct.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            this.PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // The header is the total size in big-endian order; for example, 20 becomes 00 00 00
            // 14.
            __destination[__index++] = (byte)(__structSize >> 24 & 0xff);  
            __destination[__index++] = (byte)(__structSize >> 16 & 0xff);
            __destination[__index++] = (byte)(__structSize >> 8 & 0xff);  
            __destination[__index++] = (byte)(__structSize & 0xff);

            // This order has to stay the same as the order UnpackWireBytes reads in: hdr, then
            // inputs, then outputs.
            this.hdr.PackWireBytes(__destination, ref __index);
            __PackHelper1(inputAttrs, __destination, ref __index);
            __PackHelper2(outputAttrs, __destination, ref __index);
        }

        //
        // *** IBAJsonClass implementation - methods
        //
        public JsonNode ToJson()
        {
            // The object carries the two lists as arrays. Each array entry comes from that
            // element's own ToJson, in list order.
            JsonObject __jmember = new JsonObject();
            __jmember.Add("inputAttrs", __ToJsonHelper1(this.inputAttrs));
            __jmember.Add("outputAttrs", __ToJsonHelper2(this.outputAttrs));
            return __jmember;
        }

        /// <summary>
        /// Both keys have to hold arrays. A missing key yields a null node, and the loop in the
        /// helper then throws, while a value that is not an array fails the cast. Elements parsed
        /// from JSON are appended after any entries already held.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            __FromJsonHelper1(jvalue["inputAttrs"], this.inputAttrs);
            __FromJsonHelper2(jvalue["outputAttrs"], this.outputAttrs);
        }

        private JsonNode __ToJsonHelper1(List<PerInputChannelAttrs> __member)
        {
            JsonArray   __elements = new JsonArray();

            foreach (PerInputChannelAttrs __element in __member)
            {
                __elements.Add(__element.ToJson());
            }

            return __elements;
        }

        private JsonNode __ToJsonHelper2(List<PerOutputChannelAttrs> __member)
        {
            JsonArray   __elements = new JsonArray();

            foreach (PerOutputChannelAttrs __element in __member)
            {
                __elements.Add(__element.ToJson());
            }

            return __elements;
        }

        private void __FromJsonHelper1(JsonNode jvalue, List<PerInputChannelAttrs> __l)
        {
            foreach (JsonNode __element in (JsonArray)jvalue)
            {
                // A new element is created for each JSON entry, so no two list entries share an
                // object.
                PerInputChannelAttrs __t = new PerInputChannelAttrs();

                __t.FromJson(__element);
                __l.Add(__t);
            }
        }

        private void __FromJsonHelper2(JsonNode jvalue, List<PerOutputChannelAttrs> __l)
        {
            foreach (JsonNode __element in (JsonArray)jvalue)
            {
                PerOutputChannelAttrs __t = new PerOutputChannelAttrs();

                __t.FromJson(__element);
                __l.Add(__t);
            }
        }

        /// <summary>
        /// Returns false for null. An argument of another type makes the cast throw
        /// InvalidCastException. The first difference found ends the comparison.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
        
            if (__otherObj == null)
            {
                return false;
            }

            Configuration __objB = (Configuration)__otherObj;
            
            if (!this.hdr.ValueEquals(__objB.hdr)) { return false; }
            
            if (!this.__CompareHelper1(this.inputAttrs, __objB.inputAttrs)) { return false; }
            
            if (!this.__CompareHelper2(this.outputAttrs, __objB.outputAttrs)) { return false; }

            return true;
        }


        private int __MemberSizeHelper1(List<PerInputChannelAttrs> __member)
        {
            // The total starts at 4 for the element-count prefix, so an empty list still takes 4
            // bytes. For example, inputs labelled "A" and "BC" add 10 and 11 bytes, for a total of
            // 25.
            int __totalSize = 4;

            foreach (PerInputChannelAttrs __element in __member)
            {
               __totalSize += __element.WireByteSize;
            }

            return __totalSize;
        }

        private int __MemberSizeHelper2(List<PerOutputChannelAttrs> __member)
        {
            int __totalSize = 4;

            foreach (PerOutputChannelAttrs __element in __member)
            {
               __totalSize += __element.WireByteSize;
            }

            return __totalSize;
        }

        /// <summary>
        /// Reads a 4-byte element count and then unpacks that many elements. Each element is
        /// bounded by the limit of the enclosing struct.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<PerInputChannelAttrs> __sequenceList)
        {
            if (__currentIndex + 4 <= __indexLimit)
            {
                // The count is unsigned and is compared against an int counter in a wider type, so
                // a huge count never wraps. Such a count fails instead once the bytes run out.
                uint __sequenceLength = (uint)((__wireBytes[__currentIndex] << 24) |
                                              (__wireBytes[__currentIndex + 1] << 16) |
                                              (__wireBytes[__currentIndex + 2] << 8) |
                                              (__wireBytes[__currentIndex + 3]));

                __currentIndex += 4;
                for (int i = 0; i < __sequenceLength; i++)
                {
                    PerInputChannelAttrs __item = new PerInputChannelAttrs();
                    // When the declared count is larger than the number of elements present,
                    // reaching the limit fails here instead of producing a short list. Entries
                    // added before the failure stay in the list.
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

                return true;
            }

            // Fewer than 4 bytes remain for the count, so the read fails.
            return false;
        }
        /// <summary>
        /// Works the same as __UnpackHelper1, for output channel entries.
        /// </summary>
        private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<PerOutputChannelAttrs> __sequenceList)
        {
            if (__currentIndex + 4 <= __indexLimit)
            {
                uint __sequenceLength = (uint)((__wireBytes[__currentIndex] << 24) |
                                              (__wireBytes[__currentIndex + 1] << 16) |
                                              (__wireBytes[__currentIndex + 2] << 8) |
                                              (__wireBytes[__currentIndex + 3]));

                __currentIndex += 4;
                for (int i = 0; i < __sequenceLength; i++)
                {
                    PerOutputChannelAttrs __item = new PerOutputChannelAttrs();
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

                return true;
            }

            return false;
        }


        private void __PackHelper1(List<PerInputChannelAttrs> __member, byte[] __destination, ref int __index)
        {
            // The count comes from List.Count and is written big-endian before the elements, which
            // is the layout the unpack helpers read.
            int __size = __member.Count;
            __destination[__index++] = (byte)((__size >> 24) & 0xFF);
            __destination[__index++] = (byte)((__size >> 16) & 0xFF);
            __destination[__index++] = (byte)((__size >> 8) & 0xFF);
            __destination[__index++] = (byte)(__size & 0xFF);

            foreach (PerInputChannelAttrs __element in __member)
            {
                __element.PackWireBytes(__destination, ref __index);
            }
        }
        /// <summary>
        /// Works the same as __PackHelper1, for output channel entries.
        /// </summary>
        private void __PackHelper2(List<PerOutputChannelAttrs> __member, byte[] __destination, ref int __index)
        {
            int __size = __member.Count;
            __destination[__index++] = (byte)((__size >> 24) & 0xFF);
            __destination[__index++] = (byte)((__size >> 16) & 0xFF);
            __destination[__index++] = (byte)((__size >> 8) & 0xFF);
            __destination[__index++] = (byte)(__size & 0xFF);

            foreach (PerOutputChannelAttrs __element in __member)
            {
                __element.PackWireBytes(__destination, ref __index);
            }
        }
        /// <summary>
        /// Walks both sequences in step. Lists of different lengths compare unequal: either the
        /// second runs out early inside the loop, or the final MoveNext finds it still has items.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<PerInputChannelAttrs> __item1, IEnumerable<PerInputChannelAttrs> __item2)
        {
            using var __stumblingBlock2 = __item2.GetEnumerator();
            foreach (PerInputChannelAttrs __item in __item1)
            {
                if (!__stumblingBlock2.MoveNext())
                {
                    return false;
                }

                if (!__item.ValueEquals(__stumblingBlock2.Current))
                {
                    return false;
                }
            }

            return !__stumblingBlock2.MoveNext();
        }
        /// <summary>
        /// Works the same as __CompareHelper1, for output channel entries.
        /// </summary>
        private bool __CompareHelper2(IEnumerable<PerOutputChannelAttrs> __item1, IEnumerable<PerOutputChannelAttrs> __item2)
        {
            using var __stumblingBlock2 = __item2.GetEnumerator();
            foreach (PerOutputChannelAttrs __item in __item1)
            {
                if (!__stumblingBlock2.MoveNext())
                {
                    return false;
                }

                if (!__item.ValueEquals(__stumblingBlock2.Current))
                {
                    return false;
                }
            }

            return !__stumblingBlock2.MoveNext();
        }


    } // class
} // namespace
