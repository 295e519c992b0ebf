/*
 * Holds one card record (slot index, card type and three text fields) and converts it between a
 * length-prefixed big-endian wire record, a JSON object and a field-by-field comparison. Packing
 * first asks WireByteSize for the total length and writes it as the record's leading 4-byte size.
 * It then writes the two 32-bit integers, then each string as a 4-byte count, its UTF-8 bytes and
 * a NUL. Unpacking reads that size back, stays inside it and fills the fields in the same order,
 * so WireByteSize, PackWireBytes and UnpackWireBytes must keep the same field order and sizes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.InternalHWTypes;

namespace Welvitec.CmdPipe.BOA2.Simulation
{
    /// <summary>
    /// Mutable: every field has a public setter, and UnpackWireBytes and FromJson overwrite fields
    /// in place rather than building a new instance.
    /// </summary>
    public sealed class Card : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private uint slotIndex;

        private CardType type;

        private string sku;

        private string mac0;

        private string mac1;


        /// <summary>
        /// Starts with slot 0, the INVALID_CARDTYPE value and empty strings, so a fresh instance
        /// can be sized and packed at once. A string must not be set to null before sizing or
        /// packing, because Encoding.GetBytes throws on null.
        /// </summary>
        public Card()
        {
            slotIndex = 0;
            type = CardType.INVALID_CARDTYPE;
            sku = string.Empty;
            mac0 = string.Empty;
            mac1 = string.Empty;
        }


        public uint SlotIndex
        {
            get { return slotIndex; }
            set { slotIndex = value; }
        }


        public CardType Type
        {
            get { return type; }
            set { type = value; }
        }


        public string Sku
        {
            get { return sku; }
            set { sku = value; }
        }


        public string Mac0
        {
            get { return mac0; }
            set { mac0 = value; }
        }


        public string Mac1
        {
            get { return mac1; }
            set { mac1 = value; }
        }


        /// <summary>
        /// Total record length in bytes: 12 for the size prefix, slot index and type, plus, for
        /// each string, its UTF-8 byte count plus 5 (a 4-byte count and a trailing NUL). Example:
        /// Sku "AB" with both MAC strings empty gives 12 + 7 + 5 + 5 = 29. Length is counted in
        /// UTF-8 bytes, not characters, so a non-ASCII character adds more than one.
        /// </summary>
        public int WireByteSize
        {
            get
            {
                return 12 + 
                    (System.Text.Encoding.UTF8.GetBytes(sku).Length + 5) +
                    (System.Text.Encoding.UTF8.GetBytes(mac0).Length + 5) +
                    (System.Text.Encoding.UTF8.GetBytes(mac1).Length + 5);
            }
        }


        /// <summary>
        /// False because the three strings make the record length vary from instance to instance.
        /// </summary>
        public bool SizeIsConstant { get { return false; } }


        public Type ValueType()
        {
            return typeof(Card);
        }


        /// <summary>
        /// The instance is its own value: ValueType reports Card and this returns the same object,
        /// not a copy.
        /// </summary>
        public object AsValue()
        {
            return this;
        }


        /// <summary>
        /// Decodes a record that starts at offset 0 and may span the whole array, returning the
        /// same result as the three-argument overload.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }


        /// <summary>
        /// Decodes one record from __wireBytes, starting at __index and ending no later than
        /// __indexLimit. Returns false if the size prefix or a string would run past the available
        /// bytes. In that case __index is left unchanged, but fields decoded before the failure
        /// keep their new values. When the next field would not fit, decoding succeeds only if the
        /// cursor sits exactly at the record end, so a shorter record that leaves out trailing
        /// fields still decodes and leaves those fields as they were.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            var __myIndex = __index;
            int __structSize = 0;
            var __myOk = (__myIndex + 4 <= __indexLimit);
            if (__myOk)
            {
                // Big-endian 32-bit size of the whole record, prefix included. A first byte of
                // 0x80 or more makes this int negative, which the next check rejects along with
                // any size of 4 or less.
                __structSize = (((((__wireBytes[__myIndex]) << 24) | ((__wireBytes[__myIndex + 1]) << 16)) | ((__wireBytes[__myIndex + 2]) << 8)) | (__wireBytes[__myIndex + 3]));
                __myIndex += 4;

                // A size of 4 or less holds no field after the prefix; a size reaching past
                // __indexLimit would read outside the caller's window.
                if ((__structSize <= 4) || ((__index + __structSize) > __indexLimit))
                {
                    __myOk = false;
                }
                else
                {
                    // From here on every check uses the record's own end, so no field can be read
                    // from bytes that belong to whatever follows in the buffer.
                    __indexLimit = __index + __structSize;

                    if ((__myIndex + 4) > __indexLimit)
                    {
                        // Too few bytes for the next 4-byte field: this is accepted only when the
                        // record ends exactly here. Example: an 8-byte record holding just the
                        // prefix and slot index passes, while 1 to 3 leftover bytes fail.
                        __myOk = (__myIndex == __indexLimit);
                    }
                    else
                    {
                        slotIndex = (uint)(((((__wireBytes[__myIndex]) << 24) | ((__wireBytes[__myIndex + 1]) << 16)) | ((__wireBytes[__myIndex + 2]) << 8)) | (__wireBytes[__myIndex + 3]));
                        __myIndex += 4;
                        if ((__myIndex + 4) > __indexLimit)
                        {
                            __myOk = (__myIndex == __indexLimit);
                        }
                        else
                        {
                            type = (CardType)(((((__wireBytes[__myIndex]) << 24) | ((__wireBytes[__myIndex + 1]) << 16)) | ((__wireBytes[__myIndex + 2]) << 8)) | (__wireBytes[__myIndex + 3]));
                            __myIndex += 4;
                            if ((__myIndex + 4) > __indexLimit)
                            {
                                __myOk = (__myIndex == __indexLimit);
                            }
                            else
                            {
                                uint __utf8Size0 = (uint)(((((__wireBytes[__myIndex]) << 24) | ((__wireBytes[__myIndex + 1]) << 16)) | ((__wireBytes[__myIndex + 2]) << 8)) | (__wireBytes[__myIndex + 3]));
                                __myIndex += 4;

                                // The count is widened to long so a very large uint value cannot
                                // wrap around and pass the bounds test.
                                if ((__myIndex + (long)__utf8Size0) > __indexLimit)
                                {
                                    __myOk = false;
                                }
                                else
                                {
                                    // The count includes the NUL written by the packer, so count -
                                    // 1 bytes are decoded; a count of 0 or 1 gives an empty
                                    // string. Example: count 3 over the bytes 'A', 'B', 0 yields
                                    // "AB".
                                    if (__utf8Size0 > 1) // Since there's a trailing NUL bump it up 1
                                    {
                                        sku = System.Text.Encoding.UTF8.GetString(__wireBytes, __myIndex, (int)__utf8Size0 - 1);
                                    }
                                    else
                                    {
                                        sku = string.Empty;
                                    }

                                    // Skips the whole counted span, NUL included, to reach the
                                    // next field's count.
                                    __myIndex += (int)__utf8Size0;
                                    if ((__myIndex + 4) > __indexLimit)
                                    {
                                        __myOk = (__myIndex == __indexLimit);
                                    }
                                    else
                                    {
                                        uint __utf8Size1 = (uint)(((((__wireBytes[__myIndex]) << 24) | ((__wireBytes[__myIndex + 1]) << 16)) | ((__wireBytes[__myIndex + 2]) << 8)) | (__wireBytes[__myIndex + 3]));
                                        __myIndex += 4;

                                        if ((__myIndex + (long)__utf8Size1) > __indexLimit)
                                        {
                                            __myOk = false;
                                        }
                                        else
                                        {
                                            if (__utf8Size1 > 1) // Since there's a trailing NUL bump it up 1
                                            {
                                                mac0 = System.Text.Encoding.UTF8.GetString(__wireBytes, __myIndex, (int)__utf8Size1 - 1);
                                            }
                                            else
                                            {
                                                mac0 = string.Empty;
                                            }

                                            __myIndex += (int)__utf8Size1;
                                            if ((__myIndex + 4) > __indexLimit)
                                            {
                                                __myOk = (__myIndex == __indexLimit);
                                            }
                                            else
                                            {
                                                uint __utf8Size2 = (uint)(((((__wireBytes[__myIndex]) << 24) | ((__wireBytes[__myIndex + 1]) << 16)) | ((__wireBytes[__myIndex + 2]) << 8)) | (__wireBytes[__myIndex + 3]));
                                                __myIndex += 4;

                                                if ((__myIndex + (long)__utf8Size2) > __indexLimit)
                                                {
                                                    __myOk = false;
                                                }
                                                else
                                                {
                                                    if (__utf8Size2 > 1) // Since there's a trailing NUL bump it up 1
                                                    {
                                                        mac1 = System.Text.Encoding.UTF8.GetString(__wireBytes, __myIndex, (int)__utf8Size2 - 1);
                                                    }
                                                    else
                                                    {
                                                        mac1 = string.Empty;
                                                    }

                                                    __myIndex += (int)__utf8Size2;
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

            // Advances by the declared size rather than by __myIndex, so any bytes in the record
            // after the last known field are skipped and the caller lands on the next record.
            if (__myOk) __index += __structSize;
            return __myOk;
        }


        /// <summary>
        /// Allocates exactly WireByteSize bytes and fills them from offset 0, so the result can be
        /// passed straight back to UnpackWireBytes(byte[]).
        /// </summary>
        public byte[] PackWireBytes()
        {
            int __dataSize = WireByteSize;
            byte[] __compactWireData = new byte[__dataSize];

            int __index = 0;
            PackWireBytes(__compactWireData, ref __index, __dataSize);

            return __compactWireData;
        }


        /// <summary>
        /// Appends the record at __index in a caller-supplied buffer, which must have WireByteSize
        /// free bytes from that point; afterwards __index sits just past the written record.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }


        /// <summary>
        /// Writes every value big-endian in the order the unpacker reads them. __structSize is
        /// written as given, so it must equal WireByteSize for the prefix to match the bytes that
        /// follow. The strings are encoded again here, apart from the encoding done inside
        /// WireByteSize.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);
            __destination[__index++] = (byte)(slotIndex >> 24);
            __destination[__index++] = (byte)(slotIndex >> 16);
            __destination[__index++] = (byte)(slotIndex >> 8);
            __destination[__index++] = (byte)(slotIndex);
            __destination[__index++] = (byte)((uint)type >> 24);
            __destination[__index++] = (byte)((uint)type >> 16);
            __destination[__index++] = (byte)((uint)type >> 8);
            __destination[__index++] = (byte)((uint)type);
            var __utf8Bytes0 = System.Text.Encoding.UTF8.GetBytes(sku);
            {
                // The count covers the UTF-8 bytes plus the trailing NUL, which matches the count
                // - 1 decoding in UnpackWireBytes.
                int byteCount = __utf8Bytes0.Length + 1;
                __destination[__index++] = (byte)(byteCount >> 24);
                __destination[__index++] = (byte)(byteCount >> 16);
                __destination[__index++] = (byte)(byteCount >> 8);
                __destination[__index++] = (byte)(byteCount);
                __utf8Bytes0.CopyTo(__destination, __index);
                __index += __utf8Bytes0.Length;
                __destination[__index++] = 0; // Trailing NUL
            }

            var __utf8Bytes1 = System.Text.Encoding.UTF8.GetBytes(mac0);
            {
                int byteCount = __utf8Bytes1.Length + 1;
                __destination[__index++] = (byte)(byteCount >> 24);
                __destination[__index++] = (byte)(byteCount >> 16);
                __destination[__index++] = (byte)(byteCount >> 8);
                __destination[__index++] = (byte)(byteCount);
                __utf8Bytes1.CopyTo(__destination, __index);
                __index += __utf8Bytes1.Length;
                __destination[__index++] = 0; // Trailing NUL
            }

            var __utf8Bytes2 = System.Text.Encoding.UTF8.GetBytes(mac1);
            {
                int byteCount = __utf8Bytes2.Length + 1;
                __destination[__index++] = (byte)(byteCount >> 24);
                __destination[__index++] = (byte)(byteCount >> 16);
                __destination[__index++] = (byte)(byteCount >> 8);
                __destination[__index++] = (byte)(byteCount);
                __utf8Bytes2.CopyTo(__destination, __index);
                __index += __utf8Bytes2.Length;
                __destination[__index++] = 0; // Trailing NUL
            }
        }


        /// <summary>
        /// Builds a JSON object with one property per field. The card type is stored as its enum
        /// name rather than its number, so FromJson can parse it back.
        /// </summary>
        public JsonNode ToJson()
        {
            var __objectNode = new JsonObject();
            __objectNode["slotIndex"] = slotIndex;
            __objectNode["type"] = type.ToString();
            __objectNode["sku"] = sku;
            __objectNode["mac0"] = mac0;
            __objectNode["mac1"] = mac1;
            return __objectNode;
        }


        /// <summary>
        /// Reads the same five property names that ToJson writes. The type string goes through
        /// Enum.Parse, which throws when the text matches no CardType name or number.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            slotIndex = (uint)jvalue["slotIndex"];
            type = (CardType)Enum.Parse(typeof(CardType), jvalue["type"].ToString());
            sku = (string)jvalue["sku"];
            mac0 = (string)jvalue["mac0"];
            mac1 = (string)jvalue["mac1"];
        }


        /// <summary>
        /// Compares all five fields in order and returns false at the first difference; strings are
        /// compared by ordinal content. A null argument gives false, while an object of another
        /// implementing class throws InvalidCastException at the cast.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }

            var __otherValue = (Card)__otherObj;

            if (slotIndex != __otherValue.slotIndex)
            {
                return false;
            }

            if (type != __otherValue.type)
            {
                return false;
            }

            if (sku != __otherValue.sku)
            {
                return false;
            }

            if (mac0 != __otherValue.mac0)
            {
                return false;
            }

            if (mac1 != __otherValue.mac1)
            {
                return false;
            }

            return true; // All member fields match
        }
    }
}
