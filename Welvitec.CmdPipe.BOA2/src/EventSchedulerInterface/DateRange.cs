/*
 * Describes a span of dates: a start and an end Date, a forever flag, a day-of-week byte, a list
 * of day-of-month bytes and a multiplier byte, with conversion to and from the size-prefixed
 * big-endian wire layout and JSON. The two Dates are nested as whole structs, each with its own
 * size prefix. The flag takes 4 bytes: three zero padding bytes, then the flag. The list is a
 * 4-byte count followed by one byte per entry, and the multiplier comes last. Both unpacking and
 * FromJson append list entries rather than replacing them.
 */
using System.Text.Json.Nodes;
using System;
using System.Collections;
using System.Collections.Generic;
using Welvitec.CmdPipe.BOA2;

namespace Welvitec.CmdPipe.BOA2.EventSchedulerInterface
{
    public sealed class DateRange : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        #region ValueMembers

        /// <summary>
        /// This reference and the dateEnd reference never change. The Date objects are updated in
        /// place by their own unpack and FromJson.
        /// </summary>
        private readonly Date dateStart;
        private readonly Date dateEnd;
        private bool forever;
        private byte daysOfTheWeek;
        /// <summary>
        /// One byte per entry on the wire, preceded by a 4-byte count.
        /// </summary>
        private readonly List<byte> daysOfTheMonth;
        private byte multiplier;

        #endregion

        public DateRange()
        {
            this.dateStart = new Date();
            this.dateEnd = new Date();
            this.forever = false;
            this.daysOfTheWeek = 0;
            this.daysOfTheMonth = new List<byte>();
            this.multiplier = 0;
        }

        #region ValueMembers accessors

        public Date DateStart
        {
            get { return this.dateStart; }
        }

        public Date DateEnd
        {
            get { return this.dateEnd; }
        }

        public bool Forever
        {
            get { return this.forever; }
            set { this.forever = value; }
        }

        public byte DaysOfTheWeek
        {
            get { return this.daysOfTheWeek; }
            set { this.daysOfTheWeek = value; }
        }

        public List<byte> DaysOfTheMonth
        {
            get { return this.daysOfTheMonth; }
        }

        public byte Multiplier
        {
            get { return this.multiplier; }
            set { this.multiplier = value; }
        }

        
        #endregion


        #region IBAWireStructMarshalingClass members

        /// <summary>
        /// Each Date takes 8 bytes, so the total is 30 plus one byte per day-of-month entry. For
        /// example, entries 1 and 15 give 4 + 8 + 8 + 3 + 1 + 1 + (4 + 2) + 1 = 32.
        /// </summary>
        public int WireByteSize
        {
            get
            {
                return 4 + // header
                       (this.dateStart.WireByteSize) + // dateStart
                       (this.dateEnd.WireByteSize) + // dateEnd
                       3 + // placeholder for alignment
                       1 + // forever
                       1 + // daysOfTheWeek
                       (4 + this.daysOfTheMonth.Count) + // daysOfTheMonth
                       1; // multiplier
            }
        }

        /// <summary>
        /// The day-of-month list makes the size depend on content.
        /// </summary>
        public bool SizeIsConstant => false;

        public Type ValueType()
        {
            return this.GetType();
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
        /// Reads dateStart, dateEnd, the 4-byte flag block, daysOfTheWeek, the list and multiplier
        /// in that order, each only if bytes remain. Stopping exactly at the struct's end between
        /// parts succeeds and leaves later parts unchanged, while a part cut short fails. Because
        /// the Dates are unpacked in place, a failure later on leaves them already updated.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes,
                                    ref int __index,
                                    int __indexLimit)
        {
            int __currentIndex = __index;

            int __structSize = 0;
            bool __success = (__currentIndex + 4 <= __indexLimit);
            if (__success)
            {
                // unpack __structSize
                __structSize =
                   (__wireBytes[__currentIndex + 0] << 24) |
                   (__wireBytes[__currentIndex + 1] << 16) |
                   (__wireBytes[__currentIndex + 2] << 8) |
                   (__wireBytes[__currentIndex + 3]);
                __currentIndex += 4;
                // The size must exceed the 4 prefix bytes and end within the caller's limit.
                if (__structSize <= 4 || __index + __structSize > __indexLimit)
                {
                    __success = false;
                }
                else
                {
                    __indexLimit = __index + __structSize;
                    // A struct holding only its size prefix succeeds without changing anything.
                    if (__currentIndex == __indexLimit)
                    {
                        __success = true;
                    }
                    else if (!this.dateStart.UnpackWireBytes(__wireBytes,
                                                             ref __currentIndex,
                                                             __indexLimit))
                    {
                        __success = false;
                    }
                    else if (__currentIndex == __indexLimit)
                    {
                        __success = true;
                    }
                    else if (!this.dateEnd.UnpackWireBytes(__wireBytes,
                                                           ref __currentIndex,
                                                           __indexLimit))
                    {
                        __success = false;
                    }
                    else if (__currentIndex + 4 > __indexLimit)
                    {
                        // Fewer than 4 bytes for the padding and flag block succeed only when no
                        // bytes remain at all.
                        __success = (__currentIndex == __indexLimit);
                    }
                    else
                    {
                        // Padding and flag are read as one block, so any nonzero byte among the
                        // four sets forever.
                        this.forever = (__wireBytes[__currentIndex + 0] != 0 || __wireBytes[__currentIndex + 1] != 0 || __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0);
                        __currentIndex += 4;
                        if (__currentIndex >= __indexLimit)
                        {
                            __success = (__currentIndex == __indexLimit);
                        }
                        else
                        {
                            this.daysOfTheWeek = __wireBytes[__currentIndex++];
                            // A struct ending right after daysOfTheWeek succeeds. Otherwise the
                            // helper needs 4 more bytes for the list count.
                            if (__currentIndex == __indexLimit)
                            {
                                __success = true;
                            }
                            else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, this.daysOfTheMonth))
                            {
                                __success = false;
                            }
                            else if (__currentIndex >= __indexLimit)
                            {
                                __success = (__currentIndex == __indexLimit);
                            }
                            else
                            {
                                // This is the last field. Bytes after it that lie inside the
                                // declared size are skipped by the index step below.
                                this.multiplier = __wireBytes[__currentIndex++];
                            }
                        }
                    }
                }
            }
            if (__success)
            {
                // Advances by the declared size, so any trailing bytes are stepped over.
                __index += __structSize;
            }
            return __success;
        }

        public byte[] PackWireBytes()
        {
            int __structSize = this.WireByteSize;
            byte[] __wireBytes = new byte[__structSize];
            int index = 0;
            PackWireBytes(__wireBytes, ref index, __structSize);
            return __wireBytes;
        }

        public void PackWireBytes(byte[] __destination,
                                  ref int __index)
        {
            this.PackWireBytes(__destination, ref __index, this.WireByteSize);
        }

        private void PackWireBytes(byte[] __destination,
                                   ref int __index,
                                   int __structSize)
        {
            // pack __structSize
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);

            // Each Date writes its own size prefix and fields and advances __index.
            this.dateStart.PackWireBytes(__destination, ref __index);
            this.dateEnd.PackWireBytes(__destination, ref __index);

                // add 3 placeholder bytes for alignment purposes
                __destination[__index++] = 0;
                // Together with the forever byte, these zeros form the 4-byte block that the
                // reader tests as one value.
                __destination[__index++] = 0;
                __destination[__index++] = 0;

            // pack this.forever
            __destination[__index++] = (byte)(this.forever ? 1 : 0);

            // pack this.daysOfTheWeek
            __destination[__index++] = this.daysOfTheWeek;
            // The multiplier follows directly after the list's last byte, with no padding.
            __PackHelper1(this.daysOfTheMonth, __destination, ref __index);

            // pack this.multiplier
            __destination[__index++] = this.multiplier;

        }
        #endregion // IBAWireStructMarshalingClass members
        #region IBAJsonClass members

        /// <summary>
        /// The nested Dates appear as nested JSON objects built by their own ToJson.
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject 
            { 
                { "dateStart", this.dateStart.ToJson() },
                { "dateEnd", this.dateEnd.ToJson() },
                { "forever", this.forever },
                { "daysOfTheWeek", this.daysOfTheWeek },
                { "daysOfTheMonth", this.__ToJsonHelper1(this.daysOfTheMonth) },
                { "multiplier", this.multiplier }
            };
        }

        /// <summary>
        /// dateStart, dateEnd and forever have no fallback, and daysOfTheMonth must hold an array.
        /// daysOfTheWeek and multiplier keep their current values when missing or null. List
        /// entries are appended to the existing ones.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            this.dateStart.FromJson(jvalue["dateStart"]);
            this.dateEnd.FromJson(jvalue["dateEnd"]);
            this.forever = (bool)jvalue["forever"];
            this.daysOfTheWeek = (byte?)jvalue["daysOfTheWeek"] ?? this.daysOfTheWeek;
            this.__FromJsonHelper1(jvalue["daysOfTheMonth"], daysOfTheMonth);
            this.multiplier = (byte?)jvalue["multiplier"] ?? this.multiplier;
        }

        private JsonNode __ToJsonHelper1(List<byte> __member)
        {
            JsonArray __jarr = new JsonArray();
            foreach (byte entry in __member)
            {
                __jarr.Add(entry);
            }
            return __jarr;
        }

        /// <summary>
        /// Entries that convert to a null byte are skipped, so a JSON null inside the array adds
        /// nothing.
        /// </summary>
        private void __FromJsonHelper1(JsonNode jvalue, List<byte> __l)
        {
            foreach (JsonNode jentry in (JsonArray)jvalue)
            {
                byte? __oe_value = (byte?)jentry;
                if (__oe_value.HasValue)
                {
                    __l.Add(__oe_value.Value);
                }
            }
        }

        #endregion // IBAJsonClass members

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            // __otherObj must be a DateRange, since the cast throws for any other type.
            DateRange __other = (DateRange)__otherObj;
            if (!this.dateStart.ValueEquals(__other.dateStart))
            {
                return false;
            }
            if (!this.dateEnd.ValueEquals(__other.dateEnd))
            {
                return false;
            }
            if (this.forever != __other.forever)
            {
                return false;
            }
            if (this.daysOfTheWeek != __other.daysOfTheWeek)
            {
                return false;
            }
            if (!__CompareHelper1(this.daysOfTheMonth, __other.daysOfTheMonth))
            {
                return false;
            }
            if (this.multiplier != __other.multiplier)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads a 4-byte count, then that many single bytes, checking the limit before each one. A
        /// count of 3 with only two bytes before the struct's end fails. A count of 0 succeeds.
        /// Entries read before a failure stay in the list.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes,
                                    ref int __currentIndex,
                                    int __indexLimit,
                                    List<byte> __sequenceList)
        {
            bool __success = true;

            if (__currentIndex + 4 <= __indexLimit)
            {
                uint __sequenceLength =
                     ((uint)__wireBytes[__currentIndex + 0] << 24) |
                     ((uint)__wireBytes[__currentIndex + 1] << 16) |
                     ((uint)__wireBytes[__currentIndex + 2] << 8) |
                     (uint)(__wireBytes[__currentIndex + 3]);
                __currentIndex += 4;
                for (int __seqIter = 0; __seqIter < __sequenceLength; ++__seqIter)
                {
                    if (__currentIndex >= __indexLimit)
                    {
                        return false;
                    }

                    byte __value = __wireBytes[__currentIndex++];
                    __sequenceList.Add(__value);
                }

                return __success;
            }

            // Fewer than 4 bytes left for the count is a failure.
            return false;
        }

        /// <summary>
        /// Writes the count as 4 big-endian bytes, then the raw entries in list order.
        /// </summary>
        private void __PackHelper1(List<byte> __member, byte[] __destination, ref int __index)
        {
            int __sequenceSize = __member.Count;
            __destination[__index++] = (byte)(__sequenceSize >> 24);
            __destination[__index++] = (byte)(__sequenceSize >> 16);
            __destination[__index++] = (byte)(__sequenceSize >> 8);
            __destination[__index++] = (byte)(__sequenceSize);
            foreach (byte __val in __member)
            {
                __destination[__index++] = __val;
            }
        }

        /// <summary>
        /// Compares the bytes in order and also requires both lists to have the same length; the
        /// final MoveNext rejects a longer second list.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<byte> __item1, 
                                     IEnumerable<byte> __item2)
        {
            IEnumerator<byte> __enum1 = __item1.GetEnumerator();
            IEnumerator<byte> __enum2 = __item2.GetEnumerator();
            try
            {
                while (__enum1.MoveNext())
                {
                    if (!__enum2.MoveNext())
                    {
                        return false;
                    }
                    if (__enum1.Current != __enum2.Current)
                    {
                        return false;
                    }
                }
                return !__enum2.MoveNext();
            }
            finally
            {
                __enum1.Dispose();
                __enum2.Dispose();
            }
        }
    }
}
