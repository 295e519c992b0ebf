/*
 * Holds a version number and a list of InternalIndicator_data records, each carrying its own
 * Fault_data list. It converts the whole tree to and from a big-endian byte layout and JSON. The
 * packed form is a 4-byte total size, the 4-byte version, then a 4-byte record count followed by
 * each record's own packed bytes. Sizing, packing, unpacking, JSON and equality therefore recurse
 * through InternalIndicator_data into Fault_data. UnpackWireBytes bounds every nested read by the
 * declared size and accepts a struct that ends after the version.
 */
using Welvitec.CmdPipe.Common;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.Json.Nodes;
 
namespace Welvitec.CmdPipe.BOA2.Faults
{
    /// -------------------------------------------------------------------------------------------
    /// <summary>
    /// Struct: Settings
    /// </summary>
    /// 
    /// -------------------------------------------------------------------------------------------
    public sealed class Settings : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Unsigned 32-bit, written big-endian on the wire and as a JSON number.
        /// </summary>
        private UInt32 version;
        /// <summary>
        /// The list instance never changes; unpacking and FromJson append records without clearing
        /// it.
        /// </summary>
        private readonly List<InternalIndicator_data> indicators;
        /// <summary>
        /// These defaults pack to 12 bytes: size header, version 0 and a zero count.
        /// </summary>
        public Settings()
        {
            version = 0;
            indicators = new();
        }

        public UInt32 Version
        {
            get { return version; }
            set { version = value; }
        }

        /// <summary>
        /// Getter only, so callers change the record list in place.
        /// </summary>
        public List<InternalIndicator_data> Indicators { get { return indicators; } }
        public Int32 WireByteSize
        {
            get
            {
                // Example: one record with the name "ab" and no faults adds its 19 bytes to 4+4+4,
                // giving 31.
                return 4 // size descriptor
                    + 4
                    // sequence
                    + __MemberSizeHelper1(indicators)
                 ;
            }
        }
        /// <summary>
        /// False because the record count and the record contents change the size.
        /// </summary>
        public bool SizeIsConstant
        {
            get { return false; }
        }
        public Type ValueType()
        {
            return typeof(Settings);
        }
        public object AsValue()
        {
            return this;
        }
        /// <summary>
        /// Parses from offset 0 with the array length as the limit; the advanced index is dropped.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index,
                __wireBytes.Length);

        }
        /// <summary>
        /// Reads one struct from __index inside __indexLimit. Success moves __index by the declared
        /// size. Failure leaves __index unchanged, but version and some records may already have
        /// been changed.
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
                    // Shrinks the limit to the declared end so that nested records cannot read
                    // past this struct.
                    __indexLimit = __index + __structSize;
                    if ((__currentIndex + 4) <= __indexLimit)
                    {
                        // Big-endian: the bytes 00 00 00 02 give version 2.
                        version = ((uint)__wireBytes[__currentIndex] << 24) +
                            ((uint)__wireBytes[__currentIndex + 1] << 16) +
                            ((uint)__wireBytes[__currentIndex + 2] << 8) +
                            ((uint)__wireBytes[__currentIndex + 3]);
                        __currentIndex += 4;
                        // A struct of exactly 8 bytes carries only the version and succeeds, with
                        // indicators left as they were.
                        if (__currentIndex == __indexLimit)
                        {
                            __retVal = true;
                        }
                        // std::list
                        else if (__UnpackHelper1(__wireBytes,
                            ref __currentIndex, __indexLimit,
                            indicators))
                        {
                        }
                        else
                        {
                            __retVal = false;
                        }
                    }
                    else
                    {
                        // Only declared sizes 5 to 7 get here, and they fail because the index
                        // cannot reach the limit.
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
                // Advancing by the declared size skips any unread bytes at the end of the struct.
                __index = __index + __structSize;
            }
            return __retVal;
        }
        /// <summary>
        /// One WireByteSize computation serves both the allocation and the header, so the buffer is
        /// filled exactly.
        /// </summary>
        public byte[] PackWireBytes()
        {
            Int32 __structSize = WireByteSize;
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
        /// Field order must mirror UnpackWireBytes: size, version, then the record list.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index,
            Int32 __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;

            __destination[__index++] = (byte)(version >> 24);
            __destination[__index++] = (byte)(version >> 16);
            __destination[__index++] = (byte)(version >> 8);
            __destination[__index++] = (byte)version;
            // std::list
            __PackHelper1(indicators, __destination, ref __index);
        }

        /// <summary>
        /// version becomes a JSON number, and each record contributes its own object to the array.
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject {
                { "version", version },
                { "indicators", __ToJsonHelper1(indicators)},
                };
        }

        /// <summary>
        /// The UInt32 conversion throws if version is not a number that fits the type. Records are
        /// appended to the current list, not swapped in.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            version = (UInt32)jvalue["version"]!;
            __FromJsonHelper1(jvalue["indicators"]!, indicators);
        }

        private JsonNode __ToJsonHelper1(List<InternalIndicator_data> __member)
        {
            JsonArray __jsonArray = new();
            foreach (var value in __member)
            {
                __jsonArray.Add(value.ToJson());
            }
            return __jsonArray;
        }

        /// <summary>
        /// The JsonArray cast throws InvalidCastException when indicators is not an array. Each
        /// element becomes a new record parsed by its own FromJson.
        /// </summary>
        private void __FromJsonHelper1(JsonNode jvalue, List<InternalIndicator_data> __l)
        {
            foreach (var item in (JsonArray)jvalue!)
            {
                InternalIndicator_data __t = new();
                __t.FromJson(item!);
                __l.Add(__t);
            }
        }

        /// <summary>
        /// Compares version first, then the records in order. The cast throws for an argument of a
        /// different struct type.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (null == __otherObj)
            {
                return false;
            }
            Settings _other = (Settings)__otherObj;

            if (version != _other.version)
            {
                return false;
            }

            if (!__CompareHelper1(indicators, _other.indicators))
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// 4 bytes for the count plus each record's WireByteSize, which already includes that
        /// record's faults.
        /// </summary>
        private Int32 __MemberSizeHelper1(List<InternalIndicator_data> __member)
        {
            Int32 __size = 4;
            foreach (var value in __member)
            {
                __size += value.WireByteSize;
            }
            return __size;
        }

        /// <summary>
        /// Reads the record count, then unpacks records until one of three things happens. Reaching
        /// the count or the struct's end ends it with success. A record that fails ends it with
        /// false, and earlier records stay in the list.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes,
            ref int __currentIndex, Int32 __indexLimit,
            List<InternalIndicator_data> __sequenceList)
        {
            bool __retVal = true;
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
                    InternalIndicator_data t = new InternalIndicator_data();
                    // Once the struct's end is reached, a count larger than the number of records
                    // present is accepted.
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
        private void __PackHelper1(List<InternalIndicator_data> __member,
            byte[] __destination, ref int __index)
        {
            // Writes List.Count big-endian, then each record with its own size header.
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
        /// Equal only when both lists have the same length and each pair matches by ValueEquals, in
        /// order.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<InternalIndicator_data> __item1,
          IEnumerable<InternalIndicator_data> __item2)
        {

            using (var list1 = __item1.GetEnumerator())
            using (var list2 = __item2.GetEnumerator())
            {
                while (list1.MoveNext())
                {
                    if (!list2.MoveNext()) return false;
                    if (!(list1.Current.ValueEquals(list2.Current))) return false;
                }
                return !list2.MoveNext();
            }
        }
    }
}
