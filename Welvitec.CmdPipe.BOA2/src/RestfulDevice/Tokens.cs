/*
 * Holds two UTF-8 strings, an access token and an ID token, and converts them to and from a
 * size-prefixed big-endian record and a JSON object. Each string is stored as a 4-byte length that
 * counts a trailing zero byte, then the text, then that zero byte. UnpackWireBytes reads the
 * strings back in the same order inside the declared record size.
 */
namespace Welvitec.CmdPipe.BOA2.RestfulDevice
{
    public sealed class Tokens : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private string accessToken;
        private string iDToken;
        public Tokens()
        {
            accessToken = string.Empty;
            iDToken = string.Empty;
        }
        public string AccessToken
        {
            get { return accessToken; }
            set { accessToken = value; }
        }
        public string IDToken
        {
            get { return iDToken; }
            set { iDToken = value; }
        }
        /// <summary>
        /// 4 for the size prefix, then for each string its UTF-8 byte count plus 4 for the length
        /// field and 1 for the terminator. Example: "ab" and "" give 4 + 7 + 5 = 16, packed as 00
        /// 00 00 10, 00 00 00 03, 'a' 'b' 00, 00 00 00 01, 00.
        /// </summary>
        public int WireByteSize => 4 + (System.Text.Encoding.UTF8.GetBytes(accessToken).Length + 5) + (System.Text.Encoding.UTF8.GetBytes(iDToken).Length + 5);
        public bool SizeIsConstant => false;

        public System.Type ValueType()
        {
            return typeof(Tokens);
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
        /// __indexLimit is narrowed to the declared record size before any string is read. A record
        /// may end right after the size or after the access token, leaving the remaining strings as
        /// they were. A length that runs past the record end fails the decode. On failure __index
        /// stays put, but a string decoded earlier keeps its new value.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __arrayStart = __index;
            int __structSize = 0;
            bool __ok = __arrayStart + 4 <= __indexLimit;
            if (__ok)
            {
                // A first byte of 0x80 or more gives a negative int, which the <= 4 test rejects.
                __structSize = ((__wireBytes[__arrayStart] << 24) |
                                (__wireBytes[__arrayStart+1] << 16) |
                                (__wireBytes[__arrayStart+2] << 8) |
                                (__wireBytes[__arrayStart+3]));
                __arrayStart += 4;
                if (__structSize <= 4 || __index + __structSize > __indexLimit)
                {
                    __ok = false;
                }
                else
                {
                    __indexLimit = __index + __structSize;
                    if (__arrayStart + 4 > __indexLimit)
                    {
                        __ok = __arrayStart == __indexLimit;
                    }
                    else
                    {
                        uint __lenField = ((uint)__wireBytes[__arrayStart] << 24) |
                            ((uint)__wireBytes[__arrayStart+1] << 16) |
                            ((uint)__wireBytes[__arrayStart+2] << 8) |
                            (__wireBytes[__arrayStart+3]);
                        __arrayStart += 4;
                        // The int and uint operands are summed as long, so a length near
                        // uint.MaxValue cannot wrap around.
                        if (__arrayStart + __lenField > __indexLimit)
                        {
                            __ok = false;
                        } 
                        else
                        {
                            // Length 0 or 1 decodes as empty. Otherwise length - 1 bytes are
                            // decoded, and the final counted byte is stepped over without being
                            // checked.
                            if (__lenField > 1)
                            {
                                accessToken = System.Text.Encoding.UTF8.GetString(__wireBytes, __arrayStart, (int)__lenField-1);
                            }
                            else
                            {
                                accessToken = string.Empty;
                            }
                            __arrayStart += (int)__lenField;
                            if (__arrayStart + 4 > __indexLimit)
                            {
                                __ok = __arrayStart == __indexLimit;
                            } 
                            else
                            {
                                uint __lenField2 = ((uint)__wireBytes[__arrayStart] << 24) |
                                    ((uint)__wireBytes[__arrayStart+1] << 16) |
                                    ((uint)__wireBytes[__arrayStart+2] << 8) |
                                    (__wireBytes[__arrayStart+3]);
                                __arrayStart += 4;
                                if (__arrayStart + __lenField2 > __indexLimit)
                                {
                                    __ok = false;
                                } 
                                else
                                {
                                    if (__lenField2 > 1)
                                    {
                                        iDToken = System.Text.Encoding.UTF8.GetString(__wireBytes, __arrayStart, (int)__lenField2-1);
                                    }
                                    else
                                    {
                                        iDToken = string.Empty;
                                    }
                                    __arrayStart += (int)__lenField2;
                                }
                            }
                        }
                    }
                }
            }
            if (__ok)
            {
                // Advances by the declared size, which skips any bytes left after the ID token
                // inside the record.
                __index += __structSize;
            }
            return __ok;
        }

        public byte[] PackWireBytes()
        {
            int structSize = WireByteSize;
            byte[] result = new byte[structSize];
            int index = 0;
            PackWireBytes(result, ref index, structSize);
            return result;
        }

        /// <summary>
        /// The destination needs WireByteSize free bytes from __index. Each string is UTF-8-encoded
        /// once to compute the size and again while writing.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }
    
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)((__structSize >> 24) & 0xff);
            __destination[__index++] = (byte)((__structSize >> 16) & 0xff);
            __destination[__index++] = (byte)((__structSize >> 8) & 0xff);
            __destination[__index++] = (byte)(__structSize & 0xff);
            byte[] accessTokenBytes = System.Text.Encoding.UTF8.GetBytes(accessToken);
            // The added 1 counts the zero byte written after the text, which the decoder's length
            // - 1 leaves out.
            int accessTokenLength = accessTokenBytes.Length + 1;
            __destination[__index++] = (byte)((accessTokenLength >> 24) & 0xff);
            __destination[__index++] = (byte)((accessTokenLength >> 16) & 0xff);
            __destination[__index++] = (byte)((accessTokenLength >> 8) & 0xff);
            __destination[__index++] = (byte)(accessTokenLength & 0xff);
            accessTokenBytes.CopyTo(__destination, __index);
            __index += accessTokenBytes.Length;
            __destination[__index++] = 0;
            byte[] iDTokenBytes = System.Text.Encoding.UTF8.GetBytes(iDToken);
            int iDTokenLength = iDTokenBytes.Length + 1;
            __destination[__index++] = (byte)((iDTokenLength >> 24) & 0xff);
            __destination[__index++] = (byte)((iDTokenLength >> 16) & 0xff);
            __destination[__index++] = (byte)((iDTokenLength >> 8) & 0xff);
            __destination[__index++] = (byte)(iDTokenLength & 0xff);
            iDTokenBytes.CopyTo(__destination, __index);
            __index += iDTokenBytes.Length;
            __destination[__index++] = 0;
        }

        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            return new System.Text.Json.Nodes.JsonObject() {
                    {"accessToken", accessToken},
                    {"iDToken", iDToken} };
        }

        /// <summary>
        /// Both strings come from the explicit JsonNode-to-string conversion, under the keys ToJson
        /// writes.
        /// </summary>
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            accessToken = (string)jvalue["accessToken"];
            iDToken = (string)jvalue["iDToken"];
        }

        /// <summary>
        /// Returns false for null; another concrete type throws on the cast. Both tokens are
        /// compared ordinally, the access token first.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            Tokens __other = (Tokens)__otherObj;
            if (accessToken != __other.accessToken)
            {
                return false;
            }
            if (iDToken != __other.iDToken)
            {
                return false;
            }
            return true;
        }
    }
}
