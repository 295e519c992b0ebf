/*
 * Holds a user name and password pair and converts it to and from a big-endian binary record and a
 * JSON object. The record is a 4-byte total size followed by two strings. Each string has a 4-byte
 * length, its UTF-8 bytes and a zero terminator that the length counts. UnpackWireBytes reads
 * within the declared size and accepts a record that ends before the password. It also works when
 * nested inside an enclosing record.
 */
namespace Welvitec.CmdPipe.BOA2.VoIPDaemonSharedTypes
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Text.Json.Nodes;
 
    public sealed class VoIPAuthInfo : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        
        private string user;
        
        /// <summary>
        /// Packed second, after user, using the same length-plus-terminator layout.
        /// </summary>
        private string passwd;
        
        public VoIPAuthInfo()
        {
            this.user = string.Empty;
            this.passwd = string.Empty;
        }
        
        public string User
        {
            get
            {
                return this.user;
            }
            set
            {
                this.user = value;
            }
        }
        
        public string Passwd
        {
            get
            {
                return this.passwd;
            }
            set
            {
                this.passwd = value;
            }
        }
        
        /// <summary>
        /// 4 for the leading size, plus each string's UTF-8 length plus 5 for its prefix and
        /// terminator. Two empty strings give 14, and user "ab" with passwd "xyz" gives 4 + 7 + 8 =
        /// 19.
        /// </summary>
        public int WireByteSize
        {
            get
            {
                return 4 + (Encoding.UTF8.GetBytes(this.user).Length + 5) + (Encoding.UTF8.GetBytes(this.passwd).Length + 5);
            }
        }
        
        public bool SizeIsConstant
        {
            get
            {
                return false;
            }
        }
        
        public Type ValueType()
        {
            return typeof(VoIPAuthInfo);
        }
        
        public object AsValue()
        {
            return this;
        }
        
        /// <summary>
        /// Decodes from offset 0 with the whole array as the limit, ignoring any bytes after the
        /// record.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int I = 0;
            return this.UnpackWireBytes(__wireBytes, ref I, __wireBytes.Length);
        }
        
        /// <summary>
        /// Reads the declared size and narrows the limit to it, then reads user and passwd. If a
        /// string's prefix does not fit, the record only succeeds when the cursor sits exactly at
        /// its end, and the missing string keeps its current value. Fields decoded before a failure
        /// stay assigned. __index moves only on success, and by the declared size.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;
            bool __unpackComplete = (__currentIndex + 4) <= __indexLimit;
            if (__unpackComplete)
            {
                __structSize = (__wireBytes[__currentIndex] << 24) | (__wireBytes[(__currentIndex + 1)] << 16) | (__wireBytes[(__currentIndex + 2)] << 8) | __wireBytes[(__currentIndex + 3)];
                __currentIndex += 4;
                // A size of 4 or less, or a negative size from a high first byte, fails, as does a
                // size that runs past the caller's limit.
                if (((__structSize <= 4) 
                            || ((__index + __structSize) > __indexLimit)))
                {
                    __unpackComplete = false;
                }
                else
                {
                    // Limits all further reads to this record's own bytes.
                    __indexLimit = __index + __structSize;
                    if (((__currentIndex + 4) > __indexLimit))
                    {
                        __unpackComplete = (__currentIndex == __indexLimit);
                    }
                    else
                    {
                        uint __member0_memberSize = (uint)((__wireBytes[__currentIndex] << 24) | (__wireBytes[(__currentIndex + 1)] << 16) | (__wireBytes[(__currentIndex + 2)] << 8) | __wireBytes[(__currentIndex + 3)]);
                        __currentIndex += 4;
                        // uint length plus int cursor is compared in long arithmetic, so an
                        // oversized length is rejected rather than wrapping.
                        if (((__currentIndex + __member0_memberSize) 
                                    > __indexLimit))
                        {
                            __unpackComplete = false;
                        }
                        else
                        {
                            // Leaves the terminator out of the decoded text. A length of 0 or 1
                            // yields an empty string.
                            if ((__member0_memberSize > 1))
                            {
                                this.user = Encoding.UTF8.GetString(__wireBytes, __currentIndex, ((int)(__member0_memberSize - 1)));
                            }
                            else
                            {
                                this.user = string.Empty;
                            }
                            __currentIndex += ((int)(__member0_memberSize));
                            if (((__currentIndex + 4) > __indexLimit))
                            {
                                __unpackComplete = (__currentIndex == __indexLimit);
                            }
                            else
                            {
                                uint __member1_memberSize = (uint)((__wireBytes[__currentIndex] << 24) | (__wireBytes[(__currentIndex + 1)] << 16) | (__wireBytes[(__currentIndex + 2)] << 8) | __wireBytes[(__currentIndex + 3)]);
                                __currentIndex += 4;
                                if (((__currentIndex + __member1_memberSize) 
                                            > __indexLimit))
                                {
                                    __unpackComplete = false;
                                }
                                else
                                {
                                    if ((__member1_memberSize > 1))
                                    {
                                        this.passwd = Encoding.UTF8.GetString(__wireBytes, __currentIndex, ((int)(__member1_memberSize - 1)));
                                    }
                                    else
                                    {
                                        this.passwd = string.Empty;
                                    }
                                    // Any bytes left inside the declared size after the password
                                    // are skipped by the jump at the end.
                                    __currentIndex += ((int)(__member1_memberSize));
                                }
                            }
                        }
                    }
                }
            }
            if (__unpackComplete)
            {
                __index = (__index + __structSize);
            }
            return __unpackComplete;
        }
        
        public byte[] PackWireBytes()
        {
            int structSize = this.WireByteSize;
            byte[] __bytes = new byte[structSize];
            int __index = 0;
            this.PackWireBytes(__bytes, ref __index, structSize);
            return __bytes;
        }
        
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            this.PackWireBytes(__destination, ref __index, this.WireByteSize);
        }
        
        /// <summary>
        /// Writes the size, then user, then passwd, in the order UnpackWireBytes expects. The
        /// destination needs WireByteSize free bytes from __index.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = ((byte)(__structSize >> 24));
            __destination[__index++] = ((byte)(__structSize >> 16));
            __destination[__index++] = ((byte)(__structSize >> 8));
            __destination[__index++] = ((byte)(__structSize));
            byte[] bytes_0 = Encoding.UTF8.GetBytes(this.user);
            int byteLen_0 = (bytes_0.Length + 1);
            __destination[__index++] = ((byte)(byteLen_0 >> 24));
            __destination[__index++] = ((byte)(byteLen_0 >> 16));
            __destination[__index++] = ((byte)(byteLen_0 >> 8));
            __destination[__index++] = ((byte)(byteLen_0));
            bytes_0.CopyTo(__destination, __index);
            __index = (__index + bytes_0.Length);
            // The terminator byte that the length prefix counted.
            __destination[__index++] = 0;
            byte[] bytes_1 = Encoding.UTF8.GetBytes(this.passwd);
            int byteLen_1 = (bytes_1.Length + 1);
            __destination[__index++] = ((byte)(byteLen_1 >> 24));
            __destination[__index++] = ((byte)(byteLen_1 >> 16));
            __destination[__index++] = ((byte)(byteLen_1 >> 8));
            __destination[__index++] = ((byte)(byteLen_1));
            bytes_1.CopyTo(__destination, __index);
            __index = (__index + bytes_1.Length);
            __destination[__index++] = 0;
        }
        
        /// <summary>
        /// Writes both strings as given, including the password.
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject {
                    {
                        "user", 
                        this.user},
                    {
                        "passwd", 
                        this.passwd}};
        }
        
        /// <summary>
        /// Replaces both strings from the "user" and "passwd" keys of the given node.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            this.user = ((string)(jvalue["user"]));
            this.passwd = ((string)(jvalue["passwd"]));
        }
        
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if ((__otherObj == null))
            {
                return false;
            }
            // Another marshaling type throws InvalidCastException here. Both strings are then
            // compared ordinally.
            VoIPAuthInfo __other = ((VoIPAuthInfo)(__otherObj));
            if ((this.user != __other.user))
            {
                return false;
            }
            if ((this.passwd != __other.passwd))
            {
                return false;
            }
            return true;
        }
    }
}
