/*
 * Holds a year, month and day and converts them to and from an 8-byte wire form and a JSON object.
 * The wire form is a 4-byte size prefix, a 2-byte big-endian year, then one byte each for month
 * and day. Unpacking follows the same size-bounded, field-by-field pattern as the other structs
 * here, and it accepts a struct that ends early. No range check is made on any part.
 */
using System;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2;

namespace Welvitec.CmdPipe.BOA2.EventSchedulerInterface
{
    public sealed class Date : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        #region ValueMembers

        /// <summary>
        /// Packed as two big-endian bytes.
        /// </summary>
        private ushort year;
        private byte month;
        private byte day;

        #endregion

        public Date()
        {
            this.year = 0;
            this.month = 0;
            this.day = 0;
        }

        #region ValueMembers accessors

        public ushort Year
        {
            get { return this.year; }
            set { this.year = value; }
        }

        public byte Month
        {
            get { return this.month; }
            set { this.month = value; }
        }

        public byte Day
        {
            get { return this.day; }
            set { this.day = value; }
        }

        
        #endregion


        #region IBAWireStructMarshalingClass members

        /// <summary>
        /// Always 8 bytes, which is why SizeIsConstant is true.
        /// </summary>
        public int WireByteSize => 4 + // size bytes
                       2 + // year
                       1 + // month
                       1; // day

        public bool SizeIsConstant => true;

        public Type ValueType()
        {
            return this.GetType();
        }

        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Treats the whole array as one Date starting at offset 0.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// The size prefix may range from 5 up to the caller's limit. With the standard 8, all
        /// three fields are read. A size of 6 reads only year and leaves month and day unchanged. A
        /// size of 5 fails because one byte cannot hold the year.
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
                    if (__currentIndex + 2 > __indexLimit)
                    {
                        __success = (__currentIndex == __indexLimit);
                    }
                    else
                    {
                        // Big-endian, so the bytes 02 01 give year 513.
                        this.year = (ushort)((__wireBytes[__currentIndex + 0] << 8) | (__wireBytes[__currentIndex + 1]));
                        __currentIndex += 2;
                        // Month and day take one byte each, so a single remaining byte is enough
                        // to read the next one.
                        if (__currentIndex >= __indexLimit)
                        {
                            __success = (__currentIndex == __indexLimit);
                        }
                        else
                        {
                            this.month = __wireBytes[__currentIndex++];
                            if (__currentIndex >= __indexLimit)
                            {
                                __success = (__currentIndex == __indexLimit);
                            }
                            else
                            {
                                this.day = __wireBytes[__currentIndex++];
                            }
                        }
                    }
                }
            }
            if (__success)
            {
                // Any size above 8 is skipped in full, with the extra bytes left unread.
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

            // pack this.year
            __destination[__index++] = (byte)(this.year >> 8);
            __destination[__index++] = (byte)(this.year);

            // pack this.month
            __destination[__index++] = this.month;

            // pack this.day
            __destination[__index++] = this.day;

        }
        #endregion // IBAWireStructMarshalingClass members
        #region IBAJsonClass members

        public JsonNode ToJson()
        {
            return new JsonObject 
            { 
                { "year", this.year },
                { "month", this.month },
                { "day", this.day }
            };
        }

        /// <summary>
        /// year has no fallback, while month and day keep their current values when their key is
        /// missing or null.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            this.year = (ushort)jvalue["year"];
            this.month = (byte?)jvalue["month"] ?? this.month;
            this.day = (byte?)jvalue["day"] ?? this.day;
        }

        #endregion // IBAJsonClass members

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            // __otherObj must be a Date, since the cast throws for any other type.
            Date __other = (Date)__otherObj;
            if (this.year != __other.year)
            {
                return false;
            }
            if (this.month != __other.month)
            {
                return false;
            }
            if (this.day != __other.day)
            {
                return false;
            }
            return true;
        }
    }
}
