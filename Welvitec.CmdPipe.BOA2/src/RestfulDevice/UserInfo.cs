/*
 * Holds three UTF-8 strings (username, password and role) and converts them to and from a
 * size-prefixed big-endian record and a JSON object. The record is a 4-byte size that counts
 * itself, then each string as a 4-byte length including a trailing zero byte, followed by the text
 * and that zero byte. UnpackWireBytes decodes the strings in that order inside the declared size,
 * and FromJson substitutes empty strings for absent keys.
 */
namespace Welvitec.CmdPipe.BOA2.RestfulDevice
{
    public sealed class UserInfo : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private string username;
        private string password;
        private string role;
        public UserInfo()
        {
            username = string.Empty;
            password = string.Empty;
            role = string.Empty;
        }
        public string Username
        {
            get { return username; }
            set { username = value; }
        }
        public string Password
        {
            get { return password; }
            set { password = value; }
        }
        public string Role
        {
            get { return role; }
            set { role = value; }
        }
        /// <summary>
        /// Example: username "ann" (3 bytes), password "pw" (2) and role "" give 4 + 8 + 7 + 5 =
        /// 24.
        /// </summary>
        public int WireByteSize => 4 + (System.Text.Encoding.UTF8.GetBytes(username).Length + 5) + (System.Text.Encoding.UTF8.GetBytes(password).Length + 5) + (System.Text.Encoding.UTF8.GetBytes(role).Length + 5);
        public bool SizeIsConstant => false;

        public System.Type ValueType()
        {
            return typeof(UserInfo);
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
        /// The record is bounded by its own size prefix, and each string needs its 4-byte length to
        /// fit before the record end; if fewer bytes remain, decoding succeeds only at the exact
        /// end. Example for the 24-byte record: size at 0..3, length 4 at 4..7, "ann" and its zero
        /// at 8..11, length 3 at 12..15, "pw" and its zero at 16..18, length 1 at 19..22, zero at
        /// 23.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __arrayStart = __index;
            int __structSize = 0;
            bool __ok = __arrayStart + 4 <= __indexLimit;
            if (__ok)
            {
                // A first byte of 0x80 or more makes this int negative, so the <= 4 test rejects
                // it.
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
                        // The int and uint are summed as long, so a huge length field cannot wrap
                        // past the limit.
                        if (__arrayStart + __lenField > __indexLimit)
                        {
                            __ok = false;
                        } 
                        else
                        {
                            // Length 0 or 1 yields an empty username. Otherwise the final counted
                            // byte is treated as the terminator and left out of the text without
                            // being checked.
                            if (__lenField > 1)
                            {
                                username = System.Text.Encoding.UTF8.GetString(__wireBytes, __arrayStart, (int)__lenField-1);
                            }
                            else
                            {
                                username = string.Empty;
                            }
                            // Steps over the text and its terminator together, using the full
                            // counted length.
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
                                        password = System.Text.Encoding.UTF8.GetString(__wireBytes, __arrayStart, (int)__lenField2-1);
                                    }
                                    else
                                    {
                                        password = string.Empty;
                                    }
                                    __arrayStart += (int)__lenField2;
                                    // If the record ends right after the password, role keeps its
                                    // current value and the decode still succeeds.
                                    if (__arrayStart + 4 > __indexLimit)
                                    {
                                        __ok = __arrayStart == __indexLimit;
                                    } 
                                    else
                                    {
                                        uint __lenField3 = ((uint)__wireBytes[__arrayStart] << 24) |
                                            ((uint)__wireBytes[__arrayStart+1] << 16) |
                                            ((uint)__wireBytes[__arrayStart+2] << 8) |
                                            (__wireBytes[__arrayStart+3]);
                                        __arrayStart += 4;
                                        if (__arrayStart + __lenField3 > __indexLimit)
                                        {
                                            __ok = false;
                                        } 
                                        else
                                        {
                                            if (__lenField3 > 1)
                                            {
                                                role = System.Text.Encoding.UTF8.GetString(__wireBytes, __arrayStart, (int)__lenField3-1);
                                            }
                                            else
                                            {
                                                role = string.Empty;
                                            }
                                            __arrayStart += (int)__lenField3;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (__ok)
            {
                // Advances by the declared size rather than the bytes read, so extra trailing
                // bytes inside the record are skipped.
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
        /// The destination needs WireByteSize free bytes from __index. There is no bounds check, so
        /// a short array throws after some bytes are already written.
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
            byte[] usernameBytes = System.Text.Encoding.UTF8.GetBytes(username);
            // The added 1 counts the zero byte written after the text, which the decoder's length
            // - 1 leaves out.
            int usernameLength = usernameBytes.Length + 1;
            __destination[__index++] = (byte)((usernameLength >> 24) & 0xff);
            __destination[__index++] = (byte)((usernameLength >> 16) & 0xff);
            __destination[__index++] = (byte)((usernameLength >> 8) & 0xff);
            __destination[__index++] = (byte)(usernameLength & 0xff);
            usernameBytes.CopyTo(__destination, __index);
            __index += usernameBytes.Length;
            // The terminator follows the text directly; the same pattern repeats for password and
            // role.
            __destination[__index++] = 0;
            byte[] passwordBytes = System.Text.Encoding.UTF8.GetBytes(password);
            int passwordLength = passwordBytes.Length + 1;
            __destination[__index++] = (byte)((passwordLength >> 24) & 0xff);
            __destination[__index++] = (byte)((passwordLength >> 16) & 0xff);
            __destination[__index++] = (byte)((passwordLength >> 8) & 0xff);
            __destination[__index++] = (byte)(passwordLength & 0xff);
            passwordBytes.CopyTo(__destination, __index);
            __index += passwordBytes.Length;
            __destination[__index++] = 0;
            byte[] roleBytes = System.Text.Encoding.UTF8.GetBytes(role);
            int roleLength = roleBytes.Length + 1;
            __destination[__index++] = (byte)((roleLength >> 24) & 0xff);
            __destination[__index++] = (byte)((roleLength >> 16) & 0xff);
            __destination[__index++] = (byte)((roleLength >> 8) & 0xff);
            __destination[__index++] = (byte)(roleLength & 0xff);
            roleBytes.CopyTo(__destination, __index);
            __index += roleBytes.Length;
            __destination[__index++] = 0;
        }

        /// <summary>
        /// All three strings are emitted under the same keys FromJson reads.
        /// </summary>
        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            return new System.Text.Json.Nodes.JsonObject() {
                    {"username", username},
                    {"password", password},
                    {"role", role} };
        }

        /// <summary>
        /// Each key is read through the JsonNode string conversion; absent keys are replaced
        /// with empty strings.
        /// </summary>
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            username = (string)jvalue["username"] ?? string.Empty;
            password = (string)jvalue["password"] ?? string.Empty;
            role = (string)jvalue["role"] ?? string.Empty;
        }

        /// <summary>
        /// Returns false for null; another concrete type makes the cast throw. The strings are
        /// compared ordinally in the order username, password, role, and the first mismatch returns
        /// false.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            UserInfo __other = (UserInfo)__otherObj;
            if (username != __other.username)
            {
                return false;
            }
            if (password != __other.password)
            {
                return false;
            }
            if (role != __other.role)
            {
                return false;
            }
            return true;
        }
    }
}
