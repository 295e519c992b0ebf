/*
 * Three record types each hold a few fields and convert them to and from a big-endian binary wire
 * form and a JSON object. Every wire record opens with a 4-byte total size that counts itself,
 * followed by the fields in declaration order. Each string is written as a 4-byte length that
 * includes a trailing zero byte, then its UTF-8 bytes, then that zero. Unpacking bounds its reads
 * by the size prefix, accepts a record that ends cleanly between fields, then moves the shared
 * index to the record's declared end, so records can be read back to back. Packing writes
 * WireByteSize as the prefix, so that property and the pack code must describe the same layout.
 */
using System;
using System.Text;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.VolteraDMainBoard
{
    /// <summary>
    /// Wire layout is size, sku, hwRev, serialNo, numAmpChannels, psuPowerRating; a record that
    /// stops after any complete field still unpacks, and the missing fields keep whatever values
    /// the object already had.
    /// </summary>
    public sealed class CardIdent : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// The constructor starts the strings empty and the numbers at zero; the setters accept
        /// null, but the strings must be non-null before sizing or packing because
        /// Encoding.UTF8.GetBytes throws on null.
        /// </summary>
        private string sku;
        private string hwRev;
        private string serialNo;
        private UInt32 numAmpChannels;
        private UInt32 psuPowerRating;

        public CardIdent()
        {
            this.sku = string.Empty;
            this.hwRev = string.Empty;
            this.serialNo = string.Empty;
            this.numAmpChannels = 0U;
            this.psuPowerRating = 0U;
        }

        public string Sku
        {
            get
            {
                return this.sku;
            }
            set
            {
                this.sku = value;
            }
        }

        public string HwRev
        {
            get
            {
                return this.hwRev;
            }
            set
            {
                this.hwRev = value;
            }
        }

        public string SerialNo
        {
            get
            {
                return this.serialNo;
            }
            set
            {
                this.serialNo = value;
            }
        }

        public UInt32 NumAmpChannels
        {
            get
            {
                return this.numAmpChannels;
            }
            set
            {
                this.numAmpChannels = value;
            }
        }

        public UInt32 PsuPowerRating
        {
            get
            {
                return this.psuPowerRating;
            }
            set
            {
                this.psuPowerRating = value;
            }
        }

        /// <summary>
        /// 12 covers the size prefix and the two 4-byte numbers, and each string adds its UTF-8
        /// byte count plus 5 for its length word and terminator. Example: sku "AB", hwRev "1",
        /// serialNo "" gives 12 + 7 + 6 + 5 = 30. The count is in bytes, so a non-ASCII character
        /// adds more than one.
        /// </summary>
        public int WireByteSize
        { get { return 12 + (Encoding.UTF8.GetBytes(this.sku).Length + 5) + (Encoding.UTF8.GetBytes(this.hwRev).Length + 5) + (Encoding.UTF8.GetBytes(this.serialNo).Length + 5); } }
        /// <summary>
        /// False because the size depends on the string contents, so WireByteSize must be read per
        /// instance.
        /// </summary>
        public bool SizeIsConstant { get { return false; } }

        public Type ValueType()
        {
            return typeof(CardIdent);
        }

        /// <summary>
        /// Returns this same instance, so changes made through the result show on the record.
        /// </summary>
        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Reads from offset 0 with the whole array as the limit; the advanced index is dropped, so
        /// bytes after the record are ignored without error.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Before each field the remaining space is checked; if fewer than 4 bytes remain, the call
        /// succeeds only when the index sits exactly on the limit. A partial field, a bad string
        /// length or a declared size past the caller's limit returns false, and then the index
        /// stays where reading stopped while fields already decoded keep their new values.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __originalIndex = __index;
            int __structSize = 0;
            bool unpackResult = ((__index + 4) <= __indexLimit);
            if (unpackResult)
            {
                // The bytes are combined as an int, so a size with its top bit set comes out
                // negative and is caught by the check that follows.
                __structSize = (((__wireBytes[__index + 0]) << 24) | ((__wireBytes[__index + 1]) << 16) | ((__wireBytes[__index + 2]) << 8) | ((__wireBytes[__index + 3]) << 0));
                __index += 4;
                // The size must exceed 4, leaving room beyond its own prefix, and must end within
                // the caller's limit. Example: starting at index 10 with a limit of 40, a size of
                // 30 passes and 31 fails.
                if ((__structSize <= 4) || (__originalIndex + __structSize > __indexLimit))
                {
                    unpackResult = false;
                }
                else
                {
                    // Narrowing the limit to this record's end keeps every field read inside the
                    // record even when the buffer holds more data after it.
                    __indexLimit = __originalIndex + __structSize;
                    // Here the index is 4 past the start and the limit is more than 4 past it, so
                    // they cannot be equal and a declared size of 5 to 7 fails at this point.
                    if ((__index + 4) > __indexLimit)
                    {
                        unpackResult = (__index == __indexLimit);
                    }
                    else
                    {
                        // The length counts the terminator: an empty string arrives as 1 and "AB"
                        // as 3; a size of 8 carrying a length of 0 still yields an empty sku and
                        // succeeds.
                        int stringLength = (int)(((__wireBytes[__index + 0]) << 24) | ((__wireBytes[__index + 1]) << 16) | ((__wireBytes[__index + 2]) << 8) | ((__wireBytes[__index + 3]) << 0));
                        __index += 4;
                        // Lengths with the top bit set come out negative and are rejected, as are
                        // lengths reaching past the record end, before any decoding.
                        if ((stringLength < 0) || (stringLength > (__indexLimit - __index)))
                        {
                            unpackResult = false;
                        }
                        else
                        {
                            // One byte fewer than the length is decoded, which drops the
                            // terminator; that last byte is skipped, not checked to be zero.
                            if (stringLength > 1)
                            {
                                this.sku = Encoding.UTF8.GetString(__wireBytes, __index, stringLength - 1);
                            }
                            else
                            {
                                this.sku = string.Empty;
                            }
                            // Advancing by the full length, terminator included, puts the index on
                            // the next field's length word.
                            __index += stringLength;
                            if ((__index + 4) > __indexLimit)
                            {
                                unpackResult = (__index == __indexLimit);
                            }
                            else
                            {
                                int stringLength1 = (int)(((__wireBytes[__index + 0]) << 24) | ((__wireBytes[__index + 1]) << 16) | ((__wireBytes[__index + 2]) << 8) | ((__wireBytes[__index + 3]) << 0));
                                __index += 4;
                                if ((stringLength1 < 0) || (stringLength1 > (__indexLimit - __index)))
                                {
                                    unpackResult = false;
                                }
                                else
                                {
                                    if (stringLength1 > 1)
                                    {
                                        this.hwRev = Encoding.UTF8.GetString(__wireBytes, __index, stringLength1 - 1);
                                    }
                                    else
                                    {
                                        this.hwRev = string.Empty;
                                    }
                                    __index += stringLength1;
                                    if ((__index + 4) > __indexLimit)
                                    {
                                        unpackResult = (__index == __indexLimit);
                                    }
                                    else
                                    {
                                        int stringLength2 = (int)(((__wireBytes[__index + 0]) << 24) | ((__wireBytes[__index + 1]) << 16) | ((__wireBytes[__index + 2]) << 8) | ((__wireBytes[__index + 3]) << 0));
                                        __index += 4;
                                        if ((stringLength2 < 0) || (stringLength2 > (__indexLimit - __index)))
                                        {
                                            unpackResult = false;
                                        }
                                        else
                                        {
                                            if (stringLength2 > 1)
                                            {
                                                this.serialNo = Encoding.UTF8.GetString(__wireBytes, __index, stringLength2 - 1);
                                            }
                                            else
                                            {
                                                this.serialNo = string.Empty;
                                            }
                                            __index += stringLength2;
                                            if ((__index + 4) > __indexLimit)
                                            {
                                                unpackResult = (__index == __indexLimit);
                                            }
                                            else
                                            {
                                                // The unchecked cast reinterprets the int bit
                                                // pattern: bytes FF FF FF FF form -1 as an int and
                                                // 4294967295 as a UInt32.
                                                this.numAmpChannels = unchecked((uint)(((__wireBytes[__index + 0]) << 24) | ((__wireBytes[__index + 1]) << 16) | ((__wireBytes[__index + 2]) << 8) | ((__wireBytes[__index + 3]) << 0)));
                                                __index += 4;
                                                if ((__index + 4) > __indexLimit)
                                                {
                                                    unpackResult = (__index == __indexLimit);
                                                }
                                                else
                                                {
                                                    this.psuPowerRating = unchecked((uint)(((__wireBytes[__index + 0]) << 24) | ((__wireBytes[__index + 1]) << 16) | ((__wireBytes[__index + 2]) << 8) | ((__wireBytes[__index + 3]) << 0)));
                                                    __index += 4;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // On success the index jumps to start plus declared size, skipping any bytes the
            // record carries after the last field read here. Example: a 40-byte record whose known
            // fields end at byte 30 still leaves the index at start + 40.
            if (unpackResult)
            {
                __index = __originalIndex + __structSize;
            }

            return unpackResult;
        }

        /// <summary>
        /// The buffer is exactly WireByteSize bytes, so it is filled to the last byte only while
        /// WireByteSize and the private writer agree.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int __wireBytesSize = WireByteSize;
            byte[] __wireBytes = new byte[__wireBytesSize];
            int __offset = 0;
            PackWireBytes(__wireBytes, ref __offset, __wireBytesSize);
            return __wireBytes;
        }

        /// <summary>
        /// Writes at the caller's index and advances it by WireByteSize; there is no bounds check,
        /// so a buffer without room makes an array write throw IndexOutOfRangeException partway,
        /// leaving a partial record behind.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// The given size is written unchanged as the prefix, so it must equal the number of bytes
        /// the rest of this method writes; both public overloads take it from WireByteSize.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)((__structSize >> 24) & 255);
            __destination[__index++] = (byte)((__structSize >> 16) & 255);
            __destination[__index++] = (byte)((__structSize >> 8) & 255);
            __destination[__index++] = (byte)((__structSize >> 0) & 255);
            byte[] stringBytes = Encoding.UTF8.GetBytes(this.sku);
            // The +1 accounts for the zero byte written after the string, matching the length rule
            // the unpack code applies.
            int stringLength = stringBytes.Length + 1;
            __destination[__index++] = (byte)((stringLength >> 24) & 255);
            __destination[__index++] = (byte)((stringLength >> 16) & 255);
            __destination[__index++] = (byte)((stringLength >> 8) & 255);
            __destination[__index++] = (byte)(stringLength & 255);
            stringBytes.CopyTo(__destination, __index);
            __index += stringBytes.Length;
            __destination[__index++] = (byte)0;
            stringBytes = Encoding.UTF8.GetBytes(this.hwRev);
            stringLength = stringBytes.Length + 1;
            __destination[__index++] = (byte)((stringLength >> 24) & 255);
            __destination[__index++] = (byte)((stringLength >> 16) & 255);
            __destination[__index++] = (byte)((stringLength >> 8) & 255);
            __destination[__index++] = (byte)(stringLength & 255);
            stringBytes.CopyTo(__destination, __index);
            __index += stringBytes.Length;
            __destination[__index++] = (byte)0;
            stringBytes = Encoding.UTF8.GetBytes(this.serialNo);
            stringLength = stringBytes.Length + 1;
            __destination[__index++] = (byte)((stringLength >> 24) & 255);
            __destination[__index++] = (byte)((stringLength >> 16) & 255);
            __destination[__index++] = (byte)((stringLength >> 8) & 255);
            __destination[__index++] = (byte)(stringLength & 255);
            stringBytes.CopyTo(__destination, __index);
            __index += stringBytes.Length;
            __destination[__index++] = (byte)0;
            // The numbers follow the strings in the same order the unpack code reads them;
            // reordering or adding a field means changing this method, UnpackWireBytes and
            // WireByteSize together.
            __destination[__index++] = (byte)((this.numAmpChannels >> 24) & 255);
            __destination[__index++] = (byte)((this.numAmpChannels >> 16) & 255);
            __destination[__index++] = (byte)((this.numAmpChannels >> 8) & 255);
            __destination[__index++] = (byte)((this.numAmpChannels >> 0) & 255);
            __destination[__index++] = (byte)((this.psuPowerRating >> 24) & 255);
            __destination[__index++] = (byte)((this.psuPowerRating >> 16) & 255);
            __destination[__index++] = (byte)((this.psuPowerRating >> 8) & 255);
            __destination[__index++] = (byte)((this.psuPowerRating >> 0) & 255);
        }

        /// <summary>
        /// Keys mirror the field names; the two counts become JSON numbers.
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject
            {
                { "sku", (string)this.sku },
                { "hwRev", (string)this.hwRev },
                { "serialNo", (string)this.serialNo },
                { "numAmpChannels", (UInt32)this.numAmpChannels },
                { "psuPowerRating", (UInt32)this.psuPowerRating }
            };
        }

        /// <summary>
        /// Reads the keys ToJson writes; a missing string key leaves that field null, which later
        /// blocks packing, and a missing or non-numeric value for either UInt32 field makes its
        /// cast throw.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            this.sku = (string)jvalue["sku"];
            this.hwRev = (string)jvalue["hwRev"];
            this.serialNo = (string)jvalue["serialNo"];
            this.numAmpChannels = (UInt32)jvalue["numAmpChannels"];
            this.psuPowerRating = (UInt32)jvalue["psuPowerRating"];
        }

        /// <summary>
        /// A null argument gives false, but a non-null argument of another type makes the cast
        /// throw InvalidCastException; strings are compared ordinally through the != operator.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) return false;
            CardIdent __otherStruct = (CardIdent)__otherObj;

            if (this.sku != __otherStruct.sku) return false;
            if (this.hwRev != __otherStruct.hwRev) return false;
            if (this.serialNo != __otherStruct.serialNo) return false;
            if (this.numAmpChannels != __otherStruct.numAmpChannels) return false;
            if (this.psuPowerRating != __otherStruct.psuPowerRating) return false;

            return true;
        }
    }

    /// <summary>
    /// Wire layout is size, severity as a 4-byte signed integer, then the message string.
    /// </summary>
    public sealed class CardLogEntry : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private SeverityEnum severity;
        private string message;

        public CardLogEntry()
        {
            // Severity starts at INVALID_SEVERITYENUM and stays there until set, read from JSON,
            // or unpacked.
            this.severity = SeverityEnum.INVALID_SEVERITYENUM;
            this.message = string.Empty;
        }

        public SeverityEnum Severity
        {
            get
            {
                return this.severity;
            }
            set
            {
                this.severity = value;
            }
        }

        public string Message
        {
            get
            {
                return this.message;
            }
            set
            {
                this.message = value;
            }
        }

        /// <summary>
        /// 8 covers the size prefix and the severity word. Example: message "ok" gives 8 + 2 + 5 =
        /// 15.
        /// </summary>
        public int WireByteSize
        { get { return 8 + (Encoding.UTF8.GetBytes(this.message).Length + 5); } }
        public bool SizeIsConstant { get { return false; } }

        public Type ValueType()
        {
            return typeof(CardLogEntry);
        }

        public object AsValue()
        {
            return this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Follows the same bounds rules as CardIdent's reader; a declared size of exactly 8 reads
        /// only the severity and succeeds, leaving the message unchanged.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __originalIndex = __index;
            int __structSize = 0;
            bool unpackResult = ((__index + 4) <= __indexLimit);
            if (unpackResult)
            {
                __structSize = (((__wireBytes[__index + 0]) << 24) | ((__wireBytes[__index + 1]) << 16) | ((__wireBytes[__index + 2]) << 8) | ((__wireBytes[__index + 3]) << 0));
                __index += 4;
                if ((__structSize <= 4) || (__originalIndex + __structSize > __indexLimit))
                {
                    unpackResult = false;
                }
                else
                {
                    __indexLimit = __originalIndex + __structSize;
                    if ((__index + 4) > __indexLimit)
                    {
                        unpackResult = (__index == __indexLimit);
                    }
                    else
                    {
                        // The integer is cast to the enum without checking that it names a defined
                        // member, so unknown numbers pass through as they are.
                        this.severity = (SeverityEnum)(((__wireBytes[__index + 0]) << 24) | ((__wireBytes[__index + 1]) << 16) | ((__wireBytes[__index + 2]) << 8) | ((__wireBytes[__index + 3]) << 0));
                        __index += 4;
                        if ((__index + 4) > __indexLimit)
                        {
                            unpackResult = (__index == __indexLimit);
                        }
                        else
                        {
                            int stringLength = (int)(((__wireBytes[__index + 0]) << 24) | ((__wireBytes[__index + 1]) << 16) | ((__wireBytes[__index + 2]) << 8) | ((__wireBytes[__index + 3]) << 0));
                            __index += 4;
                            if ((stringLength < 0) || (stringLength > (__indexLimit - __index)))
                            {
                                unpackResult = false;
                            }
                            else
                            {
                                // As with the other strings, the final byte counted by the length
                                // is dropped rather than verified.
                                if (stringLength > 1)
                                {
                                    this.message = Encoding.UTF8.GetString(__wireBytes, __index, stringLength - 1);
                                }
                                else
                                {
                                    this.message = string.Empty;
                                }
                                __index += stringLength;
                            }
                        }
                    }
                }
            }
            // Moves the index to the record's declared end, skipping any bytes after the message.
            if (unpackResult)
            {
                __index = __originalIndex + __structSize;
            }

            return unpackResult;
        }

        public byte[] PackWireBytes()
        {
            int __wireBytesSize = WireByteSize;
            byte[] __wireBytes = new byte[__wireBytesSize];
            int __offset = 0;
            PackWireBytes(__wireBytes, ref __offset, __wireBytesSize);
            return __wireBytes;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)((__structSize >> 24) & 255);
            __destination[__index++] = (byte)((__structSize >> 16) & 255);
            __destination[__index++] = (byte)((__structSize >> 8) & 255);
            __destination[__index++] = (byte)((__structSize >> 0) & 255);
            // Severity is written as its integer value, big-endian, the inverse of the cast in the
            // reader.
            __destination[__index++] = (byte)(((int)this.severity >> 24) & 255);
            __destination[__index++] = (byte)(((int)this.severity >> 16) & 255);
            __destination[__index++] = (byte)(((int)this.severity >> 8) & 255);
            __destination[__index++] = (byte)((int)this.severity & 255);
            byte[] stringBytes = Encoding.UTF8.GetBytes(this.message);
            int stringLength = stringBytes.Length + 1;
            __destination[__index++] = (byte)((stringLength >> 24) & 255);
            __destination[__index++] = (byte)((stringLength >> 16) & 255);
            __destination[__index++] = (byte)((stringLength >> 8) & 255);
            __destination[__index++] = (byte)(stringLength & 255);
            stringBytes.CopyTo(__destination, __index);
            __index += stringBytes.Length;
            __destination[__index++] = (byte)0;
        }

        /// <summary>
        /// Severity is written as its member name; a value that names no member becomes a digit
        /// string.
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject
            {
                { "severity", (string)this.severity.ToString() },
                { "message", (string)this.message }
            };
        }

        public void FromJson(JsonNode jvalue)
        {
            // Enum.Parse matches names case-sensitively and also accepts numeric strings, so digit
            // strings from ToJson come back; an unknown name throws ArgumentException.
            this.severity = (SeverityEnum)Enum.Parse(typeof(SeverityEnum), jvalue["severity"].ToString());
            this.message = (string)jvalue["message"];
        }

        /// <summary>
        /// Same rules as CardIdent: null gives false, any other type throws from the cast.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) return false;
            CardLogEntry __otherStruct = (CardLogEntry)__otherObj;

            if (this.severity != __otherStruct.severity) return false;
            if (this.message != __otherStruct.message) return false;

            return true;
        }
    }

    /// <summary>
    /// Wire layout is size, id as a 4-byte unsigned integer, then the instance string.
    /// </summary>
    public sealed class FaultEntry : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private UInt32 id;
        private string instance;

        public FaultEntry()
        {
            this.id = 0U;
            this.instance = string.Empty;
        }

        public UInt32 Id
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

        public string Instance
        {
            get
            {
                return this.instance;
            }
            set
            {
                this.instance = value;
            }
        }

        /// <summary>
        /// 8 covers the size prefix and the id. Example: instance "fan" gives 8 + 3 + 5 = 16.
        /// </summary>
        public int WireByteSize
        { get { return 8 + (Encoding.UTF8.GetBytes(this.instance).Length + 5); } }
        public bool SizeIsConstant { get { return false; } }

        public Type ValueType()
        {
            return typeof(FaultEntry);
        }

        public object AsValue()
        {
            return this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Same bounds rules as the other readers; a declared size of 8 reads the id, lands exactly
        /// on the limit and succeeds, leaving instance as it was.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __originalIndex = __index;
            int __structSize = 0;
            bool unpackResult = ((__index + 4) <= __indexLimit);
            if (unpackResult)
            {
                __structSize = (((__wireBytes[__index + 0]) << 24) | ((__wireBytes[__index + 1]) << 16) | ((__wireBytes[__index + 2]) << 8) | ((__wireBytes[__index + 3]) << 0));
                __index += 4;
                if ((__structSize <= 4) || (__originalIndex + __structSize > __indexLimit))
                {
                    unpackResult = false;
                }
                else
                {
                    __indexLimit = __originalIndex + __structSize;
                    if ((__index + 4) > __indexLimit)
                    {
                        unpackResult = (__index == __indexLimit);
                    }
                    else
                    {
                        // Unchecked reinterpretation lets ids with the top bit set come back as
                        // large unsigned values instead of failing.
                        this.id = unchecked((uint)(((__wireBytes[__index + 0]) << 24) | ((__wireBytes[__index + 1]) << 16) | ((__wireBytes[__index + 2]) << 8) | ((__wireBytes[__index + 3]) << 0)));
                        __index += 4;
                        if ((__index + 4) > __indexLimit)
                        {
                            unpackResult = (__index == __indexLimit);
                        }
                        else
                        {
                            int stringLength = (int)(((__wireBytes[__index + 0]) << 24) | ((__wireBytes[__index + 1]) << 16) | ((__wireBytes[__index + 2]) << 8) | ((__wireBytes[__index + 3]) << 0));
                            __index += 4;
                            if ((stringLength < 0) || (stringLength > (__indexLimit - __index)))
                            {
                                unpackResult = false;
                            }
                            else
                            {
                                if (stringLength > 1)
                                {
                                    this.instance = Encoding.UTF8.GetString(__wireBytes, __index, stringLength - 1);
                                }
                                else
                                {
                                    this.instance = string.Empty;
                                }
                                __index += stringLength;
                            }
                        }
                    }
                }
            }
            if (unpackResult)
            {
                __index = __originalIndex + __structSize;
            }

            return unpackResult;
        }

        public byte[] PackWireBytes()
        {
            int __wireBytesSize = WireByteSize;
            byte[] __wireBytes = new byte[__wireBytesSize];
            int __offset = 0;
            PackWireBytes(__wireBytes, ref __offset, __wireBytesSize);
            return __wireBytes;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// The id goes out big-endian right after the prefix, then the instance string with its
        /// length word and terminator.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)((__structSize >> 24) & 255);
            __destination[__index++] = (byte)((__structSize >> 16) & 255);
            __destination[__index++] = (byte)((__structSize >> 8) & 255);
            __destination[__index++] = (byte)((__structSize >> 0) & 255);
            __destination[__index++] = (byte)((this.id >> 24) & 255);
            __destination[__index++] = (byte)((this.id >> 16) & 255);
            __destination[__index++] = (byte)((this.id >> 8) & 255);
            __destination[__index++] = (byte)((this.id >> 0) & 255);
            byte[] stringBytes = Encoding.UTF8.GetBytes(this.instance);
            int stringLength = stringBytes.Length + 1;
            __destination[__index++] = (byte)((stringLength >> 24) & 255);
            __destination[__index++] = (byte)((stringLength >> 16) & 255);
            __destination[__index++] = (byte)((stringLength >> 8) & 255);
            __destination[__index++] = (byte)(stringLength & 255);
            stringBytes.CopyTo(__destination, __index);
            __index += stringBytes.Length;
            __destination[__index++] = (byte)0;
        }

        public JsonNode ToJson()
        {
            return new JsonObject
            {
                { "id", (UInt32)this.id },
                { "instance", (string)this.instance }
            };
        }

        /// <summary>
        /// A missing instance key leaves the field null; a missing or non-numeric id makes the cast
        /// throw.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            this.id = (UInt32)jvalue["id"];
            this.instance = (string)jvalue["instance"];
        }

        /// <summary>
        /// A null argument gives false and a different type throws from the cast; both fields must
        /// match for true.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) return false;
            FaultEntry __otherStruct = (FaultEntry)__otherObj;

            if (this.id != __otherStruct.id) return false;
            if (this.instance != __otherStruct.instance) return false;

            return true;
        }
    }
}
