/*
 * Holds a keywords string and a sipsUri flag for one channel and converts them to and from a
 * length-prefixed big-endian byte record and a JSON object, plus a field-by-field equality check.
 * The record is a 4-byte size word, a 4-byte string length that counts a trailing zero, the UTF-8
 * text, that zero, and the flag as four bytes. PackWireBytes sizes its buffer from WireByteSize
 * and UnpackWireBytes reads the same order back, so all three must change together.
 */
using System;
using System.Text;
using System.Text.Json.Nodes;
using Welvitec.Marshaling;

namespace Welvitec.CmdPipe.BOA2.VoIPCommon
{
    public sealed class PerChannelSipsKeywords : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private string keywords;
        private bool sipsUri;

        public string Keywords
        {
            get { return keywords; }
            set { keywords = value; }
        }

        public bool SipsUri
        {
            get { return sipsUri; }
            set { sipsUri = value; }
        }

        public PerChannelSipsKeywords()
        {
            keywords = string.Empty;
            sipsUri = false;
        }

        #region Wire Marshaling Functions
        public int WireByteSize
        {
            // 8 covers the size and length words, and 5 covers the terminator and the four-byte
            // flag; keywords "abc" gives 8 + 3 + 5 = 16.
            get { return (8 + (Encoding.UTF8.GetBytes(keywords).Length + 5)); }
        }

        public bool SizeIsConstant
        {
            get { return false; }
        }

        public Type ValueType()
        {
            return typeof (PerChannelSipsKeywords);
        }

        public object AsValue()
        {
            return this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __startIndex = 0;
            return UnpackWireBytes(__wireBytes, ref __startIndex, __wireBytes.Length);
        }

        /// <summary>
        /// Returns false when the bytes between __index and __indexLimit cannot hold the record;
        /// __index moves past the declared record only on success.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            bool __result;
            int __structStart;
            int __structSize;

            __structStart = __index;
            __structSize = 0;
            __result = ((__structStart + 4) <= __indexLimit);
            if (__result == true)
            {
                // Big-endian record size, including these 4 bytes; a first byte of 0x80 or more
                // makes it negative, and the check below rejects it.
                __structSize = (((__wireBytes[__structStart] << 24) | (__wireBytes[(__structStart + 1)] << 16)) | (__wireBytes[(__structStart + 2)] << 8)) | __wireBytes[(__structStart + 3)];
                __structStart = (__structStart + 4);
                if ((__structSize > 4) && ((__index + __structSize) <= __indexLimit))
                {
                    // Later reads are bounded by the record's own end rather than the caller's
                    // limit.
                    __indexLimit = (__index + __structSize);
                    if ((__structStart + 4) <= __indexLimit)
                    {
                        uint strSize;

                        strSize = (uint)(((__wireBytes[__structStart] << 24) | (__wireBytes[(__structStart + 1)] << 16)) | (__wireBytes[(__structStart + 2)] << 8)) | __wireBytes[(__structStart + 3)];
                        __structStart = (__structStart + 4);
                        // The int and uint operands are added as long, so an oversized length
                        // fails here instead of wrapping, and keywords is left unchanged.
                        if ((__structStart + strSize) > __indexLimit)
                        {
                            __result = false;
                        }
                        else
                        {
                            // The last counted byte is the terminator and is not decoded; a length
                            // of 0 or 1 gives an empty string.
                            if (strSize > 1)
                            {
                                keywords = Encoding.UTF8.GetString(__wireBytes, __structStart, ((int)strSize - 1));
                            }
                            else
                            {
                                keywords = string.Empty;
                            }
                            __structStart = (int)(__structStart + strSize);

                            // A record ending right after the string is accepted with sipsUri
                            // unchanged; one to three leftover bytes fail after keywords was
                            // already replaced.
                            if ((__structStart + 4) <= __indexLimit)
                            {
                                // Any nonzero byte counts as true, though PackWireBytes sets only
                                // the last.
                                sipsUri = __wireBytes[__structStart] != 0 || __wireBytes[__structStart + 1] != 0 || __wireBytes[__structStart + 2] != 0 || __wireBytes[__structStart + 3] != 0;
                                __structStart += 4;
                            }
                            else
                            {
                                __result = (__structStart == __indexLimit);
                            }
                        }
                    }
                    else
                    {
                        __result = (__structStart == __indexLimit);
                    }
                }
                else
                {
                    __result = false;
                }
            }
            if (__result == true)
            {
                // Advances by the declared size, so any bytes the record holds past the flag are
                // skipped.
                __index = (__index + __structSize);
            }
            return __result;
        }

        public byte[] PackWireBytes()
        {
            byte[] wireBytes;
            int __index;
            int __structSize;

            __structSize = WireByteSize;
            wireBytes = new byte[__structSize];
            __index = 0;
            PackWireBytes(wireBytes, ref __index, __structSize);
            return wireBytes;
        }

        /// <summary>
        /// The destination needs WireByteSize free bytes at __index, and the index ends just past
        /// the record.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// __structSize is written as the size word and must equal WireByteSize for readers to find
        /// the record's end.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;
            byte[] strBytes;
            int strSize;

            strBytes = Encoding.UTF8.GetBytes(keywords);
            strSize = strBytes.Length + 1;
            __destination[__index++] = (byte)(strSize >> 24);
            __destination[__index++] = (byte)(strSize >> 16);
            __destination[__index++] = (byte)(strSize >> 8);
            __destination[__index++] = (byte)strSize;
            strBytes.CopyTo(__destination, __index);
            __index = __index + strBytes.Length;
            // Terminator, then the flag as 00 00 00 00 or 00 00 00 01; "abc" with sipsUri set
            // packs as 00 00 00 10 00 00 00 04 61 62 63 00 00 00 00 01.
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(sipsUri == true?1:0);
        }

        #endregion Wire Marshaling Functions

        #region Json Marshaling Functions

        public JsonNode ToJson()
        {
            JsonObject jsonValue;

            jsonValue = new JsonObject();
            jsonValue.Add("keywords", keywords);
            jsonValue.Add("sipsUri", sipsUri);
            return jsonValue;
        }

        public void FromJson(JsonNode jvalue)
        {
            // The string cast gives null for a missing or null key, which becomes an
            // InvalidOperationException; a missing or null sipsUri makes its cast throw after
            // keywords was already set.
            keywords = (string)jvalue["keywords"] ?? throw new InvalidOperationException("keywords is missing or null");
            sipsUri = (bool)jvalue["sipsUri"];
        }

        #endregion Json Marshaling Functions

        #region IBAObjectClass Functions

        /// <summary>
        /// Returns false for null or at the first differing field, comparing keywords by ordinal
        /// value; an argument of another class makes the cast throw InvalidCastException.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            PerChannelSipsKeywords o;

            if ((__otherObj == null))
            {
                return false;
            }
            o = (PerChannelSipsKeywords)__otherObj;
            if (this.keywords != o.keywords)
            {
                return false;
            }
            if (this.sipsUri != o.sipsUri)
            {
                return false;
            }
            return true;
        }

        #endregion IBAObjectClass Functions
    }
}
