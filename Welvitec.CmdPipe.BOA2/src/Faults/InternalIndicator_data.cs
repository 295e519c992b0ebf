/*
 * Holds an indicator record with an enum id, a name and a list of Fault_data entries. It converts
 * the record to and from the same big-endian layout and JSON shape as Indicator_data, minus the
 * serial number. The packed form is a 4-byte total size, the 4-byte id, a length-prefixed
 * null-terminated UTF-8 name, and a 4-byte fault count followed by each fault's own packed bytes.
 * PackWireBytes takes its buffer size from WireByteSize, and UnpackWireBytes reads inside the
 * declared size and accepts a struct that ends after the id or the name. Settings keeps these
 * records in a list and calls their packing, unpacking, JSON and comparison methods.
 */
using Welvitec.CmdPipe.Common;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.Faults
{
    /// -------------------------------------------------------------------------------------------
    /// <summary>
    /// Struct: InternalIndicator_data
    /// </summary>
    /// 
    /// -------------------------------------------------------------------------------------------
    public sealed class InternalIndicator_data : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private IndicatorId id;
        private string name;
        /// <summary>
        /// The list instance never changes; UnpackWireBytes and FromJson append to it without
        /// clearing it.
        /// </summary>
        private readonly List<Fault_data> faults;
        /// <summary>
        /// These defaults pack to 4+4+5+4 = 17 bytes: header, id, empty name with its prefix and
        /// terminator, and a zero count.
        /// </summary>
        public InternalIndicator_data()
        {
            id = IndicatorId.INVALID_INDICATORID;
            name = string.Empty;
            faults = new();
        }

        public IndicatorId Id
        {
            get { return id; }
            set { id = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Getter only, so callers edit the fault list in place.
        /// </summary>
        public List<Fault_data> Faults { get { return faults; } }
        /// <summary>
        /// Same layout as Indicator_data without the serial number. Example: name "ab" and no
        /// faults gives 4+4+7+4 = 19 bytes.
        /// </summary>
        public Int32 WireByteSize
        {
            get
            {
                // A multi-byte UTF-8 name grows the size by its byte count, not by its character
                // count.
                return 4 // size descriptor
                    + 4
                    + (Encoding.UTF8.GetBytes(name).Length + 4 + 1)
                    // sequence
                    + __MemberSizeHelper1(faults)
                 ;
            }
        }
        /// <summary>
        /// Always false since the name and the fault list vary in length.
        /// </summary>
        public bool SizeIsConstant
        {
            get { return false; }
        }
        public Type ValueType()
        {
            return typeof(InternalIndicator_data);
        }
        public object AsValue()
        {
            return this;
        }
        /// <summary>
        /// Parses from offset 0 up to the array's length and discards the advanced index.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index,
                __wireBytes.Length);

        }
        /// <summary>
        /// Reads one struct from __index within __indexLimit. On success __index moves forward by
        /// the declared size. On failure it stays where it was, but fields already decoded keep
        /// their new values.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index,
                                    int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;
            bool __retVal = true;
            if ((__currentIndex + 4) <= __indexLimit)
            {
                // Next 4 bytes are actual size of the struct
                __structSize = (Int32)((__wireBytes[__currentIndex] << 24) |
                    (__wireBytes[__currentIndex + 1] << 16) |
                    (__wireBytes[__currentIndex + 2] << 8) |
                    (__wireBytes[__currentIndex + 3]));
                __currentIndex += 4;
                // Check if struct size is valid
                if (__structSize > 4 &&
                    ((__index + __structSize) <= __indexLimit))
                {
                    // Narrows the limit to the declared struct end so that the fault list cannot
                    // read into a following struct. Sizes of 4 or below, or sizes past the outer
                    // limit, were rejected just above.
                    __indexLimit = __index + __structSize;
                    if ((__currentIndex + 4) <= __indexLimit)
                    {
                        // Big-endian 32-bit id, cast to the enum without checking that it is a
                        // defined member.
                        id = (IndicatorId)((__wireBytes[__currentIndex] << 24) |
                            (__wireBytes[__currentIndex + 1] << 16) |
                            (__wireBytes[__currentIndex + 2] << 8) |
                            (__wireBytes[__currentIndex + 3]));
                        __currentIndex += 4;
                        if ((__currentIndex + 4) <= __indexLimit)
                        {
                            UInt32 __member_size =
                                ((uint)__wireBytes[__currentIndex] << 24) +
                                ((uint)__wireBytes[__currentIndex + 1] << 16) +
                                ((uint)__wireBytes[__currentIndex + 2] << 8) +
                                ((uint)__wireBytes[__currentIndex + 3]);
                            __currentIndex += 4;
                            if ((__currentIndex + __member_size) <=
                                __indexLimit)
                            {
                                // The prefix counts the terminator, so member_size - 1 bytes are
                                // decoded and the last byte is skipped unchecked; a prefix of 0 or
                                // 1 yields an empty name.
                                if (__member_size > 1)
                                {
                                    name = Encoding.UTF8.GetString(__wireBytes,
                                        __currentIndex, (Int32)__member_size - 1);
                                }
                                else
                                {
                                    name = string.Empty;
                                }
                                __currentIndex += (Int32)__member_size;
                                // A struct that ends right after the name succeeds and leaves
                                // faults unchanged.
                                if (__currentIndex == __indexLimit)
                                {
                                    __retVal = true;
                                }
                                // std::list
                                else if (__UnpackHelper1(__wireBytes,
                                    ref __currentIndex, __indexLimit,
                                    faults))
                                {
                                }
                                else
                                {
                                    __retVal = false;
                                }
                            }
                            else
                            {
                                __retVal = false;
                            }
                        }
                        else
                        {
                            // With a declared size of 8 the struct holds only the id and succeeds
                            // here, leaving name and faults as they were; sizes 9 to 11 fail.
                            __retVal = (__currentIndex == __indexLimit);
                        }
                    }
                    else
                    {
                        // Reached only for declared sizes 5 to 7, where the index cannot equal the
                        // limit, so the result is false.
                        __retVal = (__currentIndex == __indexLimit);
                    }
                }
                else
                {
                    __retVal = false;
                }
            }
            else
            {
                __retVal = false;
            }
            if (__retVal)
            {
                // Skipping to the declared end, not to __currentIndex, passes over any unread
                // trailing bytes.
                __index = __index + __structSize;
            }
            return __retVal;
        }
        /// <summary>
        /// Computes WireByteSize once and uses it for both the allocation and the header.
        /// </summary>
        public byte[] PackWireBytes()
        {
            Int32 __structSize = WireByteSize;
            byte[] __destination = new byte[__structSize];
            int __index = 0;
            PackWireBytes(__destination, ref __index, __structSize);
            return __destination;
        }
        /// <summary>
        /// The caller must leave WireByteSize bytes free from __index; WireByteSize is recomputed
        /// once per call.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }
        /// <summary>
        /// Field order must match UnpackWireBytes: size, id, name, then the fault list.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index,
            Int32 __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;

            __destination[__index++] = (byte)(((int)id) >> 24);
            __destination[__index++] = (byte)(((int)id) >> 16);
            __destination[__index++] = (byte)(((int)id) >> 8);
            __destination[__index++] = (byte)((int)id);
            // Example: the name "ab" writes the prefix 00 00 00 03, its two bytes, then a 0
            // terminator.
            byte[] __member_bytes = Encoding.UTF8.GetBytes(name);
            Int32 __member_size = (__member_bytes.Length) + 1;
            __destination[__index++] = (byte)(__member_size >> 24);
            __destination[__index++] = (byte)(__member_size >> 16);
            __destination[__index++] = (byte)(__member_size >> 8);
            __destination[__index++] = (byte)__member_size;
            __member_bytes.CopyTo(__destination, __index);
            __index += __member_bytes.Length;
            __destination[__index++] = 0; // Null character
                                          // std::list
            __PackHelper1(faults, __destination, ref __index);
        }

        /// <summary>
        /// Emits id as its enum name and faults as an array in list order.
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject {
                { "id", id.ToString() },
                { "name", name },
                { "faults", __ToJsonHelper1(faults)},
                };
        }

        /// <summary>
        /// Enum.Parse throws for an id that names no IndicatorId member. Faults are appended, so
        /// calling this twice on one object with the same JSON leaves each fault in the list twice.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            id = (IndicatorId)Enum.Parse(typeof(IndicatorId), jvalue["id"]!.ToString());
            name = (string)jvalue["name"]!;
            __FromJsonHelper1(jvalue["faults"]!, faults);
        }

        private JsonNode __ToJsonHelper1(List<Fault_data> __member)
        {
            JsonArray __jsonArray = new();
            foreach (var value in __member)
            {
                __jsonArray.Add(value.ToJson());
            }
            return __jsonArray;
        }

        /// <summary>
        /// The JsonArray cast throws InvalidCastException when faults is not an array; each element
        /// becomes a new Fault_data parsed by its own FromJson.
        /// </summary>
        private void __FromJsonHelper1(JsonNode jvalue, List<Fault_data> __l)
        {
            foreach (var item in (JsonArray)jvalue!)
            {
                Fault_data __t = new();
                __t.FromJson(item!);
                __l.Add(__t);
            }
        }

        /// <summary>
        /// Field-by-field comparison that returns at the first mismatch. The cast throws for an
        /// argument of a different struct type.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (null == __otherObj)
            {
                return false;
            }
            InternalIndicator_data _other = (InternalIndicator_data)__otherObj;

            if (id != _other.id)
            {
                return false;
            }

            if (name != _other.name)
            {
                return false;
            }

            // The fault lists must match in length and in order.
            if (!__CompareHelper1(faults, _other.faults))
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// 4 bytes for the count plus each fault's WireByteSize.
        /// </summary>
        private Int32 __MemberSizeHelper1(List<Fault_data> __member)
        {
            Int32 __size = 4;
            foreach (var value in __member)
            {
                __size += value.WireByteSize;
            }
            return __size;
        }

        /// <summary>
        /// Reads the fault count, then unpacks faults until one of three things happens. Reaching
        /// the count or the limit ends it with success. A fault that fails ends it with false, and
        /// earlier faults stay in the list.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes,
            ref int __currentIndex, Int32 __indexLimit,
            List<Fault_data> __sequenceList)
        {
            bool __retVal = true;
            // Without 4 bytes for the count, this returns false.
            if ((__currentIndex + 4) <= __indexLimit)
            {
                UInt32 __member_size =
                    (UInt32)((__wireBytes[__currentIndex] << 24) +
                    (__wireBytes[__currentIndex + 1] << 16) +
                    (__wireBytes[__currentIndex + 2] << 8) +
                    (__wireBytes[__currentIndex + 3]));
                __currentIndex += 4;
                for (Int32 tmp = 0; tmp < __member_size; tmp++)
                {
                    Fault_data t = new Fault_data();
                    // Running out of struct before the count is met ends the loop with success, so
                    // a count larger than the number of faults present is accepted.
                    if (__currentIndex == __indexLimit)
                    {
                        __retVal = true; break;
                    }
                    if (t.UnpackWireBytes(__wireBytes, ref __currentIndex,
                                        __indexLimit))
                    {
                        __sequenceList.Add(t);
                    }
                    else
                    {
                        __retVal = false; break;
                    }
                }
                return (__retVal);
            }
            return false;
        }
        private void __PackHelper1(List<Fault_data> __member,
            byte[] __destination, ref int __index)
        {
            // Writes the count big-endian from List.Count, then each fault with its own size
            // header.
            Int32 sz = __member.Count;
            __destination[__index++] = (byte)(sz >> 24);
            __destination[__index++] = (byte)(sz >> 16);
            __destination[__index++] = (byte)(sz >> 8);
            __destination[__index++] = (byte)sz;

            foreach (var value in __member)
            {
                value.PackWireBytes(__destination, ref __index);
            }
        }
        /// <summary>
        /// Equal only with equal lengths and pairwise ValueEquals in order; [a] against [a, b]
        /// returns false.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<Fault_data> __item1,
          IEnumerable<Fault_data> __item2)
        {

            using (var list1 = __item1.GetEnumerator())
            using (var list2 = __item2.GetEnumerator())
            {
                while (list1.MoveNext())
                {
                    if (!list2.MoveNext()) return false;
                    if (!(list1.Current.ValueEquals(list2.Current))) return false;
                }
                // An element still left in the second sequence means it is longer.
                return !list2.MoveNext();
            }
        }
    }
}
