/*
 * Converts a record of three strings, label, match pattern and translation pattern, between its
 * in-memory form, a length-prefixed big-endian wire format and a JSON object, and compares two
 * records by value. Each string travels as a 4-byte length counting a trailing zero byte, then its
 * UTF-8 bytes and that zero. UnpackWireBytes reads the strings in the same order PackWireBytes
 * writes them. WireByteSize must agree with packing, because the no-argument PackWireBytes
 * allocates exactly that many bytes. The pattern texts are stored and moved as opaque strings and
 * are not examined here.
 */
namespace Welvitec.CmdPipe.BOA2.VoIPDaemonSharedTypes
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Text.Json.Nodes;

    using Welvitec.CmdPipe.BOA2.VoIPDaemonSharedTypes;

    public sealed class VoIPNormRule : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// All three start empty and travel in declaration order on the wire.
        /// </summary>
        private string label;
        private string matchPattern;
        private string translationPattern;

        public VoIPNormRule()
        {
            this.label = String.Empty;
            this.matchPattern = String.Empty;
            this.translationPattern = String.Empty;
        }

        public string Label { get => this.label; set => this.label = value; }

        public string MatchPattern { get => this.matchPattern; set => this.matchPattern = value; }

        public string TranslationPattern { get => this.translationPattern; set => this.translationPattern = value; }

        #region IBAWireStructMarshalingClass Members

        /// <summary>
        /// Counts 4 bytes of header, then 4 length bytes, the UTF-8 bytes and a terminator for each
        /// string; label "a", match "1" and an empty translation give 4 + 6 + 6 + 5 = 21.
        /// </summary>
        public Int32 WireByteSize => 4 + (Encoding.UTF8.GetBytes(label).Length + 5) + (Encoding.UTF8.GetBytes(matchPattern).Length + 5) + (Encoding.UTF8.GetBytes(translationPattern).Length + 5);

        public Boolean SizeIsConstant => false;

        public Type ValueType()
        {
            return typeof(VoIPNormRule);
        }

        public Object AsValue()
        {
            return this;
        }

        // Unpack with processing bounded to the available size of buffer provided
        public Boolean UnpackWireBytes(Byte[] __wireBytes)
        {
            Int32 __curIndex = 0;
            // Uses offset 0 and the full array length as the bound.
            return this.UnpackWireBytes(__wireBytes, ref __curIndex, __wireBytes.Length);
        }

        // Unpack with processing bounded by value contained within the buffer
        public Boolean UnpackWireBytes(Byte[] __wireBytes, ref Int32 __index, Int32 __indexLimit)
        {

            // Works on a copy so the caller's index only moves on success.
            Int32 curIndex = __index;
            Int32 struct_size = 0;

                    Boolean success = curIndex + 4 <= __indexLimit;
                    if(success)
                    {
                        // The declared size is big-endian and includes its own 4 bytes.
                        struct_size = (((__wireBytes[curIndex]) << 24) + ((__wireBytes[curIndex+1]) << 16)
                                    + ((__wireBytes[curIndex+2]) << 8) + ((__wireBytes[curIndex+3])));

                        curIndex += 4;

                        // Rejects sizes with no room for a field, or that reach past the caller's
                        // limit.
                        if((struct_size <= 4) || (__index + struct_size > __indexLimit))
                        {
                            success = false;
                        }
                        else
                        {
                            // From here, reads stop at this struct's declared end.
                            __indexLimit = __index + struct_size;
                            if(curIndex + 4 > __indexLimit)
                            {
                                // Ending exactly at the declared end is a valid short record and
                                // fields not reached keep their current values, while 1 to 3 stray
                                // bytes fail.
                                success = (curIndex == __indexLimit);
                            }
                            else
                            {
                        // Label is a SCALAR STRING
                        var labelLength = (UInt32)((__wireBytes[curIndex + 0] << 24) + (__wireBytes[curIndex + 1] << 16) + (__wireBytes[curIndex + 2] << 8) + (__wireBytes[curIndex+3]));
                        curIndex += 4;
                        // The length counts the terminator, and Int64 keeps a large value from
                        // wrapping the sum past this check.
                        if((Int64)curIndex + labelLength > __indexLimit)
                        {
                            success = false;
                        }
                        else
                        {
                            // A length of 0 or 1 decodes as empty; otherwise length minus 1 bytes
                            // are decoded, so 00 00 00 02 'a' 00 yields "a".
                            if( labelLength > 1)
                            {
                                this.label = Encoding.UTF8.GetString(__wireBytes, curIndex, (Int32)labelLength - 1);
                            }
                            else
                            {
                                this.label = String.Empty;
                            }

                            // Steps past the whole declared length, terminator included.
                            curIndex += (Int32)labelLength;
                    // The same end-of-record rule applies before each later field: exactly at the
                    // end succeeds, and anything under 4 bytes otherwise fails.
                    if(curIndex + 4 > __indexLimit)
                    {
                        success = (curIndex == __indexLimit);
                    }
                    else
                    {
                        // MatchPattern is a SCALAR STRING
                        var matchPatternLength = (UInt32)((__wireBytes[curIndex + 0] << 24) + (__wireBytes[curIndex + 1] << 16) + (__wireBytes[curIndex + 2] << 8) + (__wireBytes[curIndex+3]));
                        curIndex += 4;
                        // Uses the same overflow-safe bounds check as the label.
                        if((Int64)curIndex + matchPatternLength > __indexLimit)
                        {
                            success = false;
                        }
                        else
                        {
                            if( matchPatternLength > 1)
                            {
                                this.matchPattern = Encoding.UTF8.GetString(__wireBytes, curIndex, (Int32)matchPatternLength - 1);
                            }
                            else
                            {
                                this.matchPattern = String.Empty;
                            }

                            curIndex += (Int32)matchPatternLength;
                    if(curIndex + 4 > __indexLimit)
                    {
                        success = (curIndex == __indexLimit);
                    }
                    else
                    {
                        // TranslationPattern is a SCALAR STRING
                        var translationPatternLength = (UInt32)((__wireBytes[curIndex + 0] << 24) + (__wireBytes[curIndex + 1] << 16) + (__wireBytes[curIndex + 2] << 8) + (__wireBytes[curIndex+3]));
                        curIndex += 4;
                        if((Int64)curIndex + translationPatternLength > __indexLimit)
                        {
                            success = false;
                        }
                        else
                        {
                            if( translationPatternLength > 1)
                            {
                                this.translationPattern = Encoding.UTF8.GetString(__wireBytes, curIndex, (Int32)translationPatternLength - 1);
                            }
                            else
                            {
                                this.translationPattern = String.Empty;
                            }

                            // Any bytes left after the third string, up to the declared end, are
                            // skipped by the index advance below.
                            curIndex += (Int32)translationPatternLength;
                    }
                    }
                    }
                    }
                    }
                    }
                    }
                    }
        // Moves the caller's index by the declared size, so a record longer or shorter than what
        // was read still lands on the next struct. On failure __index stays put, though strings
        // already read keep their values.
        if(success) { __index += struct_size; }
        return success;

        }

        // Marshalling with no bounds check
        public Byte[] PackWireBytes()
        {
            // The size is computed once and the array is allocated to exactly that length.
            var messageStructSize = WireByteSize;
            var __wireBytes = new Byte[messageStructSize];
            var __index = 0;
            this.PackWireBytes(__wireBytes, ref __index, messageStructSize);
            return __wireBytes;
        }

        // Marshalling with no bounds check
        public void PackWireBytes(Byte[] __destination, ref Int32 __index)
        {
            // __index is a reference and is therefore preserved across subsequent parameterized pack methods
            this.PackWireBytes(__destination, ref __index, -1);
        }

        // Marshalling with no bounds check
        private void PackWireBytes(Byte[] __destination, ref Int32 __index, Int32 __structSize)
        {
                            // A value of -1 from the ref overload means WireByteSize is computed
                            // here.
                            var messageStructSize = __structSize >= 0 ? __structSize : WireByteSize;
                            __destination[__index++] = (Byte)((Int32)messageStructSize >> 24);
                            __destination[__index++] = (Byte)((Int32)messageStructSize >> 16);
                            __destination[__index++] = (Byte)((Int32)messageStructSize >> 8);
                            __destination[__index++] = (Byte)((Int32)messageStructSize);

        // Label is a SCALAR STRING
        var labelBytes = Encoding.UTF8.GetBytes(label);
        var labelStringLength = (Int32)labelBytes.Length + 1; // account for null termination
        // The length prefix is big-endian and counts the terminator, the value UnpackWireBytes
        // reduces by one before decoding.
        __destination[__index++] = (Byte)((Int32)labelStringLength >> 24);
        __destination[__index++] = (Byte)((Int32)labelStringLength >> 16);
        __destination[__index++] = (Byte)((Int32)labelStringLength >> 8);
        __destination[__index++] = (Byte)labelStringLength;
        // The bytes are copied and the index is moved past them, then a single zero terminator is
        // written.
        labelBytes.CopyTo(__destination, __index);
        __index += labelBytes.Length;
        __destination[__index++] = 0;

        // MatchPattern is a SCALAR STRING
        var matchPatternBytes = Encoding.UTF8.GetBytes(matchPattern);
        var matchPatternStringLength = (Int32)matchPatternBytes.Length + 1; // account for null termination
        // The second string uses the same layout.
        __destination[__index++] = (Byte)((Int32)matchPatternStringLength >> 24);
        __destination[__index++] = (Byte)((Int32)matchPatternStringLength >> 16);
        __destination[__index++] = (Byte)((Int32)matchPatternStringLength >> 8);
        __destination[__index++] = (Byte)matchPatternStringLength;
        matchPatternBytes.CopyTo(__destination, __index);
        __index += matchPatternBytes.Length;
        __destination[__index++] = 0;

        // TranslationPattern is a SCALAR STRING
        var translationPatternBytes = Encoding.UTF8.GetBytes(translationPattern);
        var translationPatternStringLength = (Int32)translationPatternBytes.Length + 1; // account for null termination
        // The third string, the last field of the record, uses the same layout.
        __destination[__index++] = (Byte)((Int32)translationPatternStringLength >> 24);
        __destination[__index++] = (Byte)((Int32)translationPatternStringLength >> 16);
        __destination[__index++] = (Byte)((Int32)translationPatternStringLength >> 8);
        __destination[__index++] = (Byte)translationPatternStringLength;
        translationPatternBytes.CopyTo(__destination, __index);
        __index += translationPatternBytes.Length;
        __destination[__index++] = 0;
        }
# endregion

#region IBAJsonClass Members

        /// <summary>
        /// JSON keys equal the field names.
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject
            {
                [ "label" ] = label,
                [ "matchPattern" ] = matchPattern,
                [ "translationPattern" ] = translationPattern
            };
        }

        public void FromJson(JsonNode jvalue)
        {
                // Each string is taken from the key of the same name.
                this.label = (String)jvalue["label"];
                this.matchPattern = (String)jvalue["matchPattern"];
                this.translationPattern = (String)jvalue["translationPattern"];
        }
#endregion

#region IBAObjectClass Members
        // Used to allow comparison of one object with another. Since we know both object are of same type this doesn't break
        // strong typing and yet allows for collection comparisons of diverse types.
        public Boolean ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            // A null argument is never equal.
            if(__otherObj == null) {
                return false;
            }

            var __asOther = (VoIPNormRule)__otherObj; // cast will succeed as other object is guranteed to be of same type.

                // Compares by ordinal content, stopping at the first difference.
                if(label != __asOther.label)
                { return false; }

                if(matchPattern != __asOther.matchPattern)
                { return false; }

                if(translationPattern != __asOther.translationPattern)
                { return false; }
            return true;
        }
#endregion
    }
}
