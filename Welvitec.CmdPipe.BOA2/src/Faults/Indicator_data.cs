/*
 * Holds one indicator record (an enum id, a name, a list of Fault_data entries and a serial
 * number) and converts it to and from a big-endian byte layout and a JSON object. The packed form
 * is a 4-byte total size, the 4-byte id, a length-prefixed null-terminated UTF-8 name, a 4-byte
 * fault count followed by each fault's own packed bytes, and a length-prefixed serial number.
 * PackWireBytes takes its buffer size from WireByteSize and writes the fields in that order.
 * UnpackWireBytes reads them back inside the declared size and accepts a struct that stops after
 * the id, the name or the fault list. UnpackWireBytes and FromJson both append into the same
 * faults list that the Faults property exposes.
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
    /// Struct: Indicator_data
    /// </summary>
    /// 
    /// -------------------------------------------------------------------------------------------
    public sealed class Indicator_data : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Stored as a 32-bit integer on the wire and as the enum member name in JSON.
        /// </summary>
        private IndicatorId id;
        private string name;
        /// <summary>
        /// The list instance never changes; UnpackWireBytes and FromJson add to it without clearing
        /// it first, so decoding into an object that already holds faults keeps the old ones.
        /// </summary>
        private readonly List<Fault_data> faults;
        private string serialNumber;
        /// <summary>
        /// These defaults pack to 4+4+5+4+5 = 22 bytes: header, id, empty name with its prefix and
        /// terminator, zero count, and empty serial number.
        /// </summary>
        public Indicator_data()
        {
            id = IndicatorId.INVALID_INDICATORID;
            name = string.Empty;
            faults = new();
            serialNumber = string.Empty;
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
        /// Getter only, so callers edit the fault list in place rather than replacing it.
        /// </summary>
        public List<Fault_data> Faults { get { return faults; } }
        public string SerialNumber
        {
            get { return serialNumber; }
            set { serialNumber = value; }
        }
        /// <summary>
        /// Size of the packed form, computed fresh on every read. Example: name "ab", no faults,
        /// empty serial gives 4+4+(2+4+1)+4+(0+4+1) = 24 bytes.
        /// </summary>
        public Int32 WireByteSize
        {
            get
            {
                // Each string costs its UTF-8 byte count plus a 4-byte length prefix plus 1
                // terminator byte, so a two-byte character such as 'é' adds 2 to the size, not 1.
                return 4 // size descriptor
                    + 4
                    + (Encoding.UTF8.GetBytes(name).Length + 4 + 1)
                    // sequence
                    + __MemberSizeHelper1(faults)
                    + (Encoding.UTF8.GetBytes(serialNumber).Length + 4 + 1)
                 ;
            }
        }
        /// <summary>
        /// Always false because the string lengths and the fault count change the packed size.
        /// </summary>
        public bool SizeIsConstant
        {
            get { return false; }
        }
        public Type ValueType()
        {
            return typeof(Indicator_data);
        }
        public object AsValue()
        {
            return this;
        }
        /// <summary>
        /// Parses from offset 0 with the whole array as the limit; the advanced index is discarded,
        /// so any bytes after the struct go unnoticed.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index,
                __wireBytes.Length);

        }
        /// <summary>
        /// Reads one struct starting at __index and never past __indexLimit, returning false when a
        /// length check fails. __index moves, by the declared struct size, only on success. Fields
        /// decoded before a failing step keep their new values.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index,
                                    int __indexLimit)
        {
            // Works on a copy so that __index still points at the struct start if parsing fails.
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
                    // From here the limit shrinks to the declared struct end, so nested fault
                    // reads cannot run into the bytes of whatever follows. A size of 4 or less, a
                    // negative size or one past the outer limit was already rejected by the check
                    // above.
                    __indexLimit = __index + __structSize;
                    if ((__currentIndex + 4) <= __indexLimit)
                    {
                        // Big-endian: for the bytes 00 00 01 02 the id value is 258. The value is
                        // cast to the enum without checking that it is a defined member.
                        id = (IndicatorId)((__wireBytes[__currentIndex] << 24) |
                            (__wireBytes[__currentIndex + 1] << 16) |
                            (__wireBytes[__currentIndex + 2] << 8) |
                            (__wireBytes[__currentIndex + 3]));
                        __currentIndex += 4;
                        if ((__currentIndex + 4) <= __indexLimit)
                        {
                            // The name length counts the terminator, so "ab" arrives as 3.
                            UInt32 __member_size =
                                ((uint)__wireBytes[__currentIndex] << 24) +
                                ((uint)__wireBytes[__currentIndex + 1] << 16) +
                                ((uint)__wireBytes[__currentIndex + 2] << 8) +
                                ((uint)__wireBytes[__currentIndex + 3]);
                            __currentIndex += 4;
                            if ((__currentIndex + __member_size) <=
                                __indexLimit)
                            {
                                // Only member_size - 1 bytes are decoded, so the final byte is
                                // skipped without checking that it is zero. A length of 1 gives an
                                // empty name, and so does a length of 0, which also consumes no
                                // bytes.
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
                                // A struct whose declared size ends right after the name is
                                // accepted, and faults and serialNumber keep their current values.
                                if (__currentIndex == __indexLimit)
                                {
                                    __retVal = true;
                                }
                                // std::list
                                else if (__UnpackHelper1(__wireBytes,
                                    ref __currentIndex, __indexLimit,
                                    faults))
                                {
                                    // After the fault list, fewer than 4 remaining bytes succeed
                                    // only when none remain, so a struct that ends after the
                                    // faults is accepted with serialNumber unchanged.
                                    if ((__currentIndex + 4) <= __indexLimit)
                                    {
                                        UInt32 __member_size_serialNumber =
                                            ((uint)__wireBytes[__currentIndex] << 24) +
                                            ((uint)__wireBytes[__currentIndex + 1] << 16) +
                                            ((uint)__wireBytes[__currentIndex + 2] << 8) +
                                            ((uint)__wireBytes[__currentIndex + 3]);
                                        __currentIndex += 4;
                                        if ((__currentIndex + __member_size_serialNumber) <=
                                            __indexLimit)
                                        {
                                            if (__member_size_serialNumber > 1)
                                            {
                                                serialNumber = Encoding.UTF8.GetString(__wireBytes,
                                                    __currentIndex, (Int32)__member_size_serialNumber - 1);
                                            }
                                            else
                                            {
                                                serialNumber = string.Empty;
                                            }
                                            __currentIndex += (Int32)__member_size_serialNumber;
                                        }
                                        else
                                        {
                                            __retVal = false;
                                        }
                                    }
                                    else
                                    {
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
                        }
                        else
                        {
                            // A declared size of exactly 8 (header plus id) lands here with
                            // nothing left and succeeds, leaving name, faults and serial number
                            // unchanged; sizes 9 to 11 fail here.
                            __retVal = (__currentIndex == __indexLimit);
                        }
                    }
                    else
                    {
                        // Only declared sizes 5 to 7 reach this branch. They leave 1 to 3 bytes
                        // for the id, __currentIndex cannot equal the limit, and the result is
                        // false.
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
                // Advancing by the declared size rather than by __currentIndex skips any unread
                // bytes at the end of the struct.
                __index = __index + __structSize;
            }
            return __retVal;
        }
        /// <summary>
        /// Computes WireByteSize once and uses it for both the buffer length and the size header,
        /// so the array is filled exactly.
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
        /// Writes at __index and advances it. The caller must leave at least WireByteSize bytes
        /// free from __index, or an IndexOutOfRangeException results. WireByteSize is recomputed on
        /// each call.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }
        /// <summary>
        /// Writes the fields in exactly the order UnpackWireBytes reads them; changing one side
        /// without the other breaks round-trips.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index,
            Int32 __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;

            // The enum is written as its 32-bit integer value, most significant byte first.
            __destination[__index++] = (byte)(((int)id) >> 24);
            __destination[__index++] = (byte)(((int)id) >> 16);
            __destination[__index++] = (byte)(((int)id) >> 8);
            __destination[__index++] = (byte)((int)id);
            byte[] __member_bytes = Encoding.UTF8.GetBytes(name);
            // The length prefix counts the terminator: "ab" gives 3 and an empty name gives 1.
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
            // The serial number uses the same prefix-plus-terminator scheme as the name.
            byte[] __member_bytes_serialNumber = Encoding.UTF8.GetBytes(serialNumber);
            Int32 __member_size_serialNumber = (__member_bytes_serialNumber.Length) + 1;
            __destination[__index++] = (byte)(__member_size_serialNumber >> 24);
            __destination[__index++] = (byte)(__member_size_serialNumber >> 16);
            __destination[__index++] = (byte)(__member_size_serialNumber >> 8);
            __destination[__index++] = (byte)__member_size_serialNumber;
            __member_bytes_serialNumber.CopyTo(__destination, __index);
            __index += __member_bytes_serialNumber.Length;
            __destination[__index++] = 0; // Null character
        }

        /// <summary>
        /// The id is emitted as its enum name rather than its number, so renaming an IndicatorId
        /// member changes the JSON that FromJson later has to parse.
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject {
                { "id", id.ToString() },
                { "name", name },
                { "faults", __ToJsonHelper1(faults)},
                { "serialNumber", serialNumber },
                };
        }

        /// <summary>
        /// Reads the id through Enum.Parse, which throws for a string that names no IndicatorId
        /// member. Decoded faults are appended to the existing list rather than replacing it.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            id = (IndicatorId)Enum.Parse(typeof(IndicatorId), jvalue["id"]!.ToString());
            name = (string)jvalue["name"]!;
            __FromJsonHelper1(jvalue["faults"]!, faults);
            serialNumber = (string)jvalue["serialNumber"]!;
        }

        /// <summary>
        /// Builds a JSON array in list order, with one object per fault taken from that fault's own
        /// ToJson.
        /// </summary>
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
        /// Casts the node to JsonArray, which throws InvalidCastException for any other node kind.
        /// It then adds one newly parsed Fault_data per element.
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
        /// Compares fields in declaration order and returns at the first difference. The direct
        /// cast throws InvalidCastException when the argument is a different struct type.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (null == __otherObj)
            {
                return false;
            }
            Indicator_data _other = (Indicator_data)__otherObj;

            if (id != _other.id)
            {
                return false;
            }

            // Ordinal string comparison, so names that differ only in case or Unicode
            // normalization count as unequal.
            if (name != _other.name)
            {
                return false;
            }

            // Fault order matters: the same faults in a different order are unequal.
            if (!__CompareHelper1(faults, _other.faults))
            {
                return false;
            }

            if (serialNumber != _other.serialNumber)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Starts at 4 for the element count, then adds each fault's own packed size; two faults of
        /// 10 bytes each give 24.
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
        /// Reads a 4-byte element count, then unpacks that many faults. Each fault is bounded by
        /// the enclosing struct's limit and advances __currentIndex by its own declared size.
        /// Reaching the limit before the count is used up stops the loop with success. A fault that
        /// fails to parse stops it with false, and faults already added stay in the list.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes,
            ref int __currentIndex, Int32 __indexLimit,
            List<Fault_data> __sequenceList)
        {
            bool __retVal = true;
            // Fewer than 4 bytes for the count returns false; the caller only gets here when at
            // least one byte remains.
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
                    // Example: the count says 3 but the struct ends after two faults. The third
                    // pass finds the limit and returns true with two faults added.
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
            // Writes the count from List.Count, big-endian, then each fault's packed bytes, which
            // carry their own size headers.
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
        /// Walks both sequences in step. They are equal only when they have the same length and
        /// match pairwise by ValueEquals; [a, b] against [a] returns false once the second
        /// enumerator runs out.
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
                // After the first sequence ends, any element still left in the second makes them
                // unequal.
                return !list2.MoveNext();
            }
        }
    }
}
