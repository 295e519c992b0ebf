/*
 * Holds a front-panel display card record (card type and two text fields) and converts it to and
 * from a length-prefixed big-endian wire record and a JSON object, and compares two records field
 * by field. WireByteSize supplies the total length that packing writes as the leading 4-byte size,
 * followed by the 32-bit type and then each string as a 4-byte count, UTF-8 bytes and a NUL.
 * Unpacking reads the size back, confines itself to that span and fills the fields in the same
 * order, so the three wire members must keep one layout.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.InternalHWTypes;

namespace Welvitec.CmdPipe.BOA2.Simulation
{
    /// <summary>
    /// Mutable: fields have public setters, and both UnpackWireBytes and FromJson overwrite them in
    /// place.
    /// </summary>
    public sealed class FrontPanelDisplayCard : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private CardType type;

        private string sku;

        private string simulatorFileName;


        /// <summary>
        /// The defaults are the INVALID_CARDTYPE value and empty strings, so a new instance can be
        /// sized and packed at once. Neither string may be null when sizing or packing, because
        /// Encoding.GetBytes throws on null.
        /// </summary>
        public FrontPanelDisplayCard()
        {
            type = CardType.INVALID_CARDTYPE;
            sku = string.Empty;
            simulatorFileName = string.Empty;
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


        public string SimulatorFileName
        {
            get { return simulatorFileName; }
            set { simulatorFileName = value; }
        }


        /// <summary>
        /// Length in bytes: 8 for the size prefix and type, plus each string's UTF-8 byte count
        /// plus 5 for its count and NUL. Example: an empty Sku and SimulatorFileName "a.bin" give 8
        /// + 5 + 10 = 23.
        /// </summary>
        public int WireByteSize
        {
            get
            {
                return 8 + 
                    (System.Text.Encoding.UTF8.GetBytes(sku).Length + 5) +
                    (System.Text.Encoding.UTF8.GetBytes(simulatorFileName).Length + 5);
            }
        }


        /// <summary>
        /// False because both strings make the record length vary.
        /// </summary>
        public bool SizeIsConstant { get { return false; } }


        public Type ValueType()
        {
            return typeof(FrontPanelDisplayCard);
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
        /// Decodes one record starting at __index and ending no later than __indexLimit. It fails,
        /// leaving __index unchanged, when the size prefix or a string count points past the
        /// available bytes; fields set before the failure keep their new values. A record that
        /// stops exactly after an earlier field is accepted and leaves the later fields unchanged.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            var __myIndex = __index;
            int __structSize = 0;
            var __myOk = (__myIndex + 4 <= __indexLimit);
            if (__myOk)
            {
                // Big-endian size of the whole record including this prefix; a first byte of 0x80
                // or more makes it negative, which the next test rejects.
                __structSize = (((((__wireBytes[__myIndex]) << 24) | ((__wireBytes[__myIndex + 1]) << 16)) | ((__wireBytes[__myIndex + 2]) << 8)) | (__wireBytes[__myIndex + 3]));
                __myIndex += 4;

                // Rejects sizes of 4 or less, which hold no field, and sizes that run past the
                // caller's limit.
                if ((__structSize <= 4) || ((__index + __structSize) > __indexLimit))
                {
                    __myOk = false;
                }
                else
                {
                    // Narrows the limit to this record, so no field can read into bytes that
                    // follow it.
                    __indexLimit = __index + __structSize;

                    if ((__myIndex + 4) > __indexLimit)
                    {
                        // Fewer than 4 bytes left: succeed only when the cursor is exactly at the
                        // record end; 1 to 3 leftover bytes fail.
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

                            // Widening to long keeps a huge uint count from wrapping around and
                            // slipping past the bounds test.
                            if ((__myIndex + (long)__utf8Size0) > __indexLimit)
                            {
                                __myOk = false;
                            }
                            else
                            {
                                // The count includes the trailing NUL, so count - 1 bytes become
                                // the string and a count of 0 or 1 gives an empty string.
                                if (__utf8Size0 > 1) // Since there's a trailing NUL bump it up 1
                                {
                                    sku = System.Text.Encoding.UTF8.GetString(__wireBytes, __myIndex, (int)__utf8Size0 - 1);
                                }
                                else
                                {
                                    sku = string.Empty;
                                }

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
                                            simulatorFileName = System.Text.Encoding.UTF8.GetString(__wireBytes, __myIndex, (int)__utf8Size1 - 1);
                                        }
                                        else
                                        {
                                            simulatorFileName = string.Empty;
                                        }

                                        __myIndex += (int)__utf8Size1;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Moves the caller by the declared size, not by the bytes consumed, so unknown
            // trailing bytes in the record are skipped.
            if (__myOk) __index += __structSize;
            return __myOk;
        }


        /// <summary>
        /// Returns a new array of exactly WireByteSize bytes holding one complete record from
        /// offset 0.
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
        /// The destination must have WireByteSize free bytes from __index; afterwards __index
        /// points just past the record.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }


        /// <summary>
        /// Writes values in the order UnpackWireBytes reads them. __structSize is written as given,
        /// so it must equal WireByteSize for the prefix to describe the bytes that follow.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);
            __destination[__index++] = (byte)((uint)type >> 24);
            __destination[__index++] = (byte)((uint)type >> 16);
            __destination[__index++] = (byte)((uint)type >> 8);
            __destination[__index++] = (byte)((uint)type);
            var __utf8Bytes0 = System.Text.Encoding.UTF8.GetBytes(sku);
            {
                // Count is UTF-8 length plus 1 for the NUL written below.
                int byteCount = __utf8Bytes0.Length + 1;
                __destination[__index++] = (byte)(byteCount >> 24);
                __destination[__index++] = (byte)(byteCount >> 16);
                __destination[__index++] = (byte)(byteCount >> 8);
                __destination[__index++] = (byte)(byteCount);
                __utf8Bytes0.CopyTo(__destination, __index);
                __index += __utf8Bytes0.Length;
                __destination[__index++] = 0; // Trailing NUL
            }

            var __utf8Bytes1 = System.Text.Encoding.UTF8.GetBytes(simulatorFileName);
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
        }


        /// <summary>
        /// The type is written as its enum name so FromJson's Enum.Parse can read it back.
        /// </summary>
        public JsonNode ToJson()
        {
            var __objectNode = new JsonObject();
            __objectNode["type"] = type.ToString();
            __objectNode["sku"] = sku;
            __objectNode["simulatorFileName"] = simulatorFileName;
            return __objectNode;
        }


        /// <summary>
        /// Expects the three property names ToJson writes; Enum.Parse throws on a type string that
        /// matches no CardType name or number.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            type = (CardType)Enum.Parse(typeof(CardType), jvalue["type"].ToString());
            sku = (string)jvalue["sku"];
            simulatorFileName = (string)jvalue["simulatorFileName"];
        }


        /// <summary>
        /// Returns false for null or at the first differing field, comparing strings by ordinal
        /// content. An object of another implementing class throws InvalidCastException at the
        /// cast.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }

            var __otherValue = (FrontPanelDisplayCard)__otherObj;

            if (type != __otherValue.type)
            {
                return false;
            }

            if (sku != __otherValue.sku)
            {
                return false;
            }

            if (simulatorFileName != __otherValue.simulatorFileName)
            {
                return false;
            }

            return true; // All member fields match
        }
    }
}
