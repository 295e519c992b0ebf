/*
 * Carries three authentication strings and converts them to and from a length-prefixed big-endian
 * wire record and a JSON object. The record is a 4-byte total size, then for each string a 4-byte
 * length, its UTF-8 bytes and a terminating zero byte, with the length counting that terminator.
 * WireByteSize computes the same layout that PackWireBytes writes, so the header always matches
 * the bytes that follow it. UnpackWireBytes reads the header to bound its parse, checks every
 * string length against the remaining space, and accepts a record that stops cleanly before any
 * string.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.VoIPCommon
{
    public sealed class SIPAuthInfo : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// All three strings start empty and are only replaced by setters, unpacking or FromJson.
        /// </summary>
        string authUser;
        string authPasswd;
        string authNetBiosName;

        public SIPAuthInfo()
        {
            authUser = String.Empty;
            authPasswd = String.Empty;
            authNetBiosName = String.Empty;
        }

        public string AuthUser
        {
            get { return authUser; }
            set { authUser = value; }
        }

        public string AuthPasswd
        {
            get { return authPasswd; }
            set { authPasswd = value; }
        }

        public string AuthNetBiosName
        {
            get { return authNetBiosName; }
            set { authNetBiosName = value; }
        }

        #region IBAWireStructMarshalingClass Members

        public int WireByteSize
        {
            get
            {//size,     authUser.len     authUser.size,                 authPasswd.len      authPasswd.size,              authNetBiosName.len      authNetBiosName.size   
                // Example: user "ab" with empty password and name gives 4 + (4+2+1) + (4+0+1) +
                // (4+0+1) = 21; multi-byte characters count by encoded bytes, not chars.
                return 4 + (4 + Encoding.UTF8.GetBytes( authUser ).Length + 1) + (4 + Encoding.UTF8.GetBytes( authPasswd ).Length + 1) + (4 + Encoding.UTF8.GetBytes( authNetBiosName ).Length + 1);
            }
        }

        public bool SizeIsConstant
        {
            get { return false; }
        }

        public Type ValueType()
        {
            return typeof( SIPAuthInfo );
        }

        public object AsValue()
        {
            return this;
        }

        public bool UnpackWireBytes( byte[] __wireBytes )
        {
            int __check = 0;
            // Parses from offset 0 with the whole array as the window; the advanced index is
            // discarded.
            return UnpackWireBytes( __wireBytes, ref __check, __wireBytes.Length );
        }

        public bool UnpackWireBytes( byte[] __wireBytes, ref int __index, int __indexLimit )
        {
            // A local cursor is used so that __index moves only when the record parses
            // successfully.
            int __currentIndex = __index;
            int size = 0;

            bool __unpack = (__currentIndex + 4) <= __indexLimit;
            if( __unpack )
            {
                size = (__wireBytes[__currentIndex++] << 24 | __wireBytes[__currentIndex++] << 16 |
                        __wireBytes[__currentIndex++] << 8 | __wireBytes[__currentIndex++]);
                // The size must be more than 4 and fit in the caller's window; a negative value
                // from a high first byte is rejected here.
                if( (size <= 4) ||
                    ((__index + size) > __indexLimit) )
                {
                    __unpack = false;
                }
                else
                {
                    __indexLimit = __index + size;
                    // Before each string, fewer than 4 remaining bytes succeed only when none
                    // remain at all. A record may end before any string, leaving that field and
                    // the later ones unchanged, but 1 to 3 stray bytes fail.
                    if( (__currentIndex + 4) > __indexLimit )
                    {
                        __unpack = __currentIndex == __indexLimit;
                    }
                    else
                    {
                        uint __stringLength = 0;

                        __stringLength = ((uint)(__wireBytes[__currentIndex++]) << 24 | (uint)(__wireBytes[__currentIndex++]) << 16 |
                                          (uint)(__wireBytes[__currentIndex++]) << 8 | __wireBytes[__currentIndex++]);

                        // Rejects a length that would run past the record's end, so decoding never
                        // reads outside the window.
                        if( __stringLength > (uint)(__indexLimit - __currentIndex) )
                        {
                            __unpack = false;
                        }
                        else
                        {
                            // The length includes the terminator, so length - 1 bytes are decoded;
                            // e.g. "ab" arrives as length 3. A length of 0 or 1 both give an empty
                            // string, and the last byte is skipped without being checked.
                            if( __stringLength > 1 )
                            {
                                authUser = Encoding.UTF8.GetString( __wireBytes, __currentIndex, (int)__stringLength - 1 );
                            }
                            else
                            {
                                authUser = String.Empty;
                            }

                            // Moves past the text and its terminator together.
                            __currentIndex += (int)__stringLength;

                            if( (__currentIndex + 4) > __indexLimit )
                            {
                                __unpack = __currentIndex == __indexLimit;
                            }
                            else
                            {
                                __stringLength = ((uint)(__wireBytes[__currentIndex++]) << 24 | (uint)(__wireBytes[__currentIndex++]) << 16 |
                                                  (uint)(__wireBytes[__currentIndex++]) << 8 | __wireBytes[__currentIndex++]);

                                if( __stringLength > (uint)(__indexLimit - __currentIndex) )
                                {
                                    __unpack = false;
                                }
                                else
                                {
                                    if( __stringLength > 1 )
                                    {
                                        authPasswd = Encoding.UTF8.GetString( __wireBytes, __currentIndex, (int)__stringLength - 1 );
                                    }
                                    else
                                    {
                                        authPasswd = String.Empty;
                                    }

                                    __currentIndex += (int)__stringLength;

                                    if( (__currentIndex + 4) > __indexLimit )
                                    {
                                        __unpack = __currentIndex == __indexLimit;
                                    }
                                    else
                                    {
                                        __stringLength = ((uint)(__wireBytes[__currentIndex++]) << 24 | (uint)(__wireBytes[__currentIndex++]) << 16 |
                                                          (uint)(__wireBytes[__currentIndex++]) << 8 | __wireBytes[__currentIndex++]);

                                        if( __stringLength > (uint)(__indexLimit - __currentIndex) )
                                        {
                                            __unpack = false;
                                        }
                                        else
                                        {
                                            if( __stringLength > 1 )
                                            {
                                                authNetBiosName = Encoding.UTF8.GetString( __wireBytes, __currentIndex, (int)__stringLength - 1 );
                                            }
                                            else
                                            {
                                                authNetBiosName = String.Empty;
                                            }

                                            __currentIndex += (int)__stringLength;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if( __unpack )
            {
                // Moves by the declared size, so any bytes after the third string inside the
                // record are skipped.
                __index = __index + size;
            }
            return __unpack;
        }

        public byte[] PackWireBytes()
        {
            int size = WireByteSize;
            // The buffer is exactly WireByteSize long, which matches what the private overload
            // writes.
            byte[] buffer = new byte[size];
            int index = 0;

            PackWireBytes( buffer, ref index, size );

            return buffer;
        }

        public void PackWireBytes( byte[] __destination, ref int __index )
        {
            // The caller must provide at least WireByteSize bytes from __index onward.
            PackWireBytes( __destination, ref __index, WireByteSize );
        }

        private void PackWireBytes( byte[] __destination, ref int __index, int __structSize )
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize >> 0);

            {
                byte[] __utf8Encoded = Encoding.UTF8.GetBytes( authUser );
                // The written length counts the terminator that follows the text, matching the
                // unpack side.
                int __stringLength = __utf8Encoded.Length + 1;

                __destination[__index++] = (byte)(__stringLength >> 24);
                __destination[__index++] = (byte)(__stringLength >> 16);
                __destination[__index++] = (byte)(__stringLength >> 8);
                __destination[__index++] = (byte)(__stringLength >> 0);

                __utf8Encoded.CopyTo( __destination, __index );
                __index += __utf8Encoded.Length;
                // Zero terminator after each string; it is included in the length and in
                // WireByteSize.
                __destination[__index++] = (byte)'\0';
            }

            {
                byte[] __utf8Encoded = Encoding.UTF8.GetBytes( authPasswd );
                int __stringLength = __utf8Encoded.Length + 1;

                __destination[__index++] = (byte)(__stringLength >> 24);
                __destination[__index++] = (byte)(__stringLength >> 16);
                __destination[__index++] = (byte)(__stringLength >> 8);
                __destination[__index++] = (byte)(__stringLength >> 0);

                __utf8Encoded.CopyTo( __destination, __index );
                __index += __utf8Encoded.Length;
                __destination[__index++] = (byte)'\0';
            }

            {
                byte[] __utf8Encoded = Encoding.UTF8.GetBytes( authNetBiosName );
                int __stringLength = __utf8Encoded.Length + 1;

                __destination[__index++] = (byte)(__stringLength >> 24);
                __destination[__index++] = (byte)(__stringLength >> 16);
                __destination[__index++] = (byte)(__stringLength >> 8);
                __destination[__index++] = (byte)(__stringLength >> 0);

                __utf8Encoded.CopyTo( __destination, __index );
                __index += __utf8Encoded.Length;
                __destination[__index++] = (byte)'\0';
            }
        }

        public JsonNode ToJson()
        {
            // Keys mirror the field names; the values are plain JSON strings.
            return new JsonObject
            {
                {"authUser", (JsonNode)authUser},
                {"authPasswd", (JsonNode)authPasswd},
                {"authNetBiosName", (JsonNode)authNetBiosName}
            };
        }

        public void FromJson( JsonNode jvalue )
        {
            // Each key is read as a string and assigned directly, replacing the current value.
            authUser = (string)jvalue["authUser"];
            authPasswd = (string)jvalue["authPasswd"];
            authNetBiosName = (string)jvalue["authNetBiosName"];
        }
        #endregion

        #region IBAObjectClass Members

        public bool ValueEquals( IBAWireStructMarshalingClass __otherObj )
        {
            if( __otherObj == null )
            {
                return false;
            }

            // Throws InvalidCastException if the other object is not a SIPAuthInfo.
            SIPAuthInfo __s = (SIPAuthInfo)__otherObj;
            // String != compares ordinally and case-sensitively, so any difference in case makes
            // the objects unequal.
            if( authUser != __s.authUser )
            {
                return false;
            }
            if( authPasswd != __s.authPasswd )
            {
                return false;
            }
            if( authNetBiosName != __s.authNetBiosName )
            {
                return false;
            }

            return true;
        }

        #endregion
    }
}
