/*
 * Holds four 32-bit revision numbers, a file-system value and a text datestamp, and converts them
 * to and from a big-endian wire record and a JSON object. The wire record is a 4-byte size, then
 * the five 4-byte numeric fields in declaration order, then the string as a 4-byte length, its
 * UTF-8 bytes and a zero byte. Because of the string, the record size varies, and WireByteSize
 * recomputes it from the current text each time. UnpackWireBytes reads in the same order that
 * PackWireBytes writes, and ValueEquals compares every field.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.OpEnv
{
    public sealed class RenvidexOperatingEnvInfo : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// The string starts empty rather than null, so WireByteSize and packing work on a new
        /// instance.
        /// </summary>
        public RenvidexOperatingEnvInfo()
        {
            // initialize values
            major_rev = 0;
            minor_rev = 0;
            dot_rev = 0;
            build_rev = 0;
            fileSystem = WhichFileSystem.INVALID_WHICHFILESYSTEM;
            os_build_datestamp = string.Empty;

        }

        uint major_rev;

        public uint Major_rev
        {
            get
            {
                return major_rev;
            }
            set
            {
                major_rev = value;
            }
        }

        uint minor_rev;

        public uint Minor_rev
        {
            get
            {
                return minor_rev;
            }
            set
            {
                minor_rev = value;
            }
        }

        uint dot_rev;

        public uint Dot_rev
        {
            get
            {
                return dot_rev;
            }
            set
            {
                dot_rev = value;
            }
        }

        uint build_rev;

        public uint Build_rev
        {
            get
            {
                return build_rev;
            }
            set
            {
                build_rev = value;
            }
        }


        WhichFileSystem fileSystem;

        public WhichFileSystem FileSystem
        {
            get
            {
                return fileSystem;
            }
            set
            {
                fileSystem = value;
            }
        }


        /// <summary>
        /// Encoding.UTF8.GetBytes throws on null, so a null value makes WireByteSize and both
        /// PackWireBytes overloads throw.
        /// </summary>
        string os_build_datestamp;

        public string Os_build_datestamp
        {
            get
            {
                return os_build_datestamp;
            }
            set
            {
                os_build_datestamp = value;
            }
        }



        /// <summary>
        /// The 24 covers the size prefix and the five numeric fields; the added 5 covers the
        /// string's 4-byte length and its trailing zero byte. For "abc" (3 UTF-8 bytes) the result
        /// is 24 + 3 + 5 = 32. Characters outside ASCII take more than one byte, so the size counts
        /// bytes, not characters.
        /// </summary>
        public int WireByteSize
        {
            get
            {
                int ___wireByteSize = 24;
                ___wireByteSize += ((Encoding.UTF8.GetBytes(os_build_datestamp).Length) + 5);
                return (___wireByteSize);
            }
        }

        /// <summary>
        /// False because the record grows with the UTF-8 length of os_build_datestamp.
        /// </summary>
        public bool SizeIsConstant
        {
            get
            {
                return (false);
            }
        }

        public Type ValueType() { return (typeof(Welvitec.CmdPipe.BOA2.OpEnv.RenvidexOperatingEnvInfo)); }
        public object AsValue() { return this; }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return (UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length));
        }

        /// <summary>
        /// Reads one record at __index without going past __indexLimit. On success it moves __index
        /// past the record, so the next item can follow in the same buffer.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __structIndex = __index;
            int __structSize = 0;
            bool __unpackSuccess = (__structIndex + 4 <= __indexLimit);
            if (__unpackSuccess)
            {
                // The size is read as a signed int, so a first byte of 0x80 or more gives a
                // negative size, which the next check rejects.
                __structSize = ((int)__wireBytes[__structIndex++] << 24) | ((int)__wireBytes[__structIndex++] << 16) | ((int)__wireBytes[__structIndex++] << 8) | (int)__wireBytes[__structIndex++];
                if ((__structSize <= 4) || ((__index + __structSize) > __indexLimit)) { __unpackSuccess = false; }
                else
                {
                    // The fields below must end within this record, not merely within the buffer.
                    __indexLimit = __index + __structSize;
                    // Here and at each later field, a record that ends exactly at this point
                    // succeeds and leaves the remaining fields, including the string, with their
                    // current values. One to three leftover bytes fail.
                    if (__structIndex + 4 > __indexLimit)
                    {
                        // reaching indexLimit exactly is a normal way to exit the unpack
                        __unpackSuccess = (__structIndex == __indexLimit);
                    }
                    else
                    {
                        // The revision is read as uint, so all 32 bits are kept: FF FF FF FF gives
                        // 4294967295.
                        major_rev = ((uint)__wireBytes[__structIndex++] << 24) | ((uint)__wireBytes[__structIndex++] << 16) | ((uint)__wireBytes[__structIndex++] << 8) | (uint)__wireBytes[__structIndex++];
                        if (__structIndex + 4 > __indexLimit)
                        {
                            // reaching indexLimit exactly is a normal way to exit the unpack
                            __unpackSuccess = (__structIndex == __indexLimit);
                        }
                        else
                        {
                            minor_rev = ((uint)__wireBytes[__structIndex++] << 24) | ((uint)__wireBytes[__structIndex++] << 16) | ((uint)__wireBytes[__structIndex++] << 8) | (uint)__wireBytes[__structIndex++];
                            if (__structIndex + 4 > __indexLimit)
                            {
                                // reaching indexLimit exactly is a normal way to exit the unpack
                                __unpackSuccess = (__structIndex == __indexLimit);
                            }
                            else
                            {
                                dot_rev = ((uint)__wireBytes[__structIndex++] << 24) | ((uint)__wireBytes[__structIndex++] << 16) | ((uint)__wireBytes[__structIndex++] << 8) | (uint)__wireBytes[__structIndex++];
                                if (__structIndex + 4 > __indexLimit)
                                {
                                    // reaching indexLimit exactly is a normal way to exit the unpack
                                    __unpackSuccess = (__structIndex == __indexLimit);
                                }
                                else
                                {
                                    build_rev = ((uint)__wireBytes[__structIndex++] << 24) | ((uint)__wireBytes[__structIndex++] << 16) | ((uint)__wireBytes[__structIndex++] << 8) | (uint)__wireBytes[__structIndex++];
                                    if (__structIndex + 4 > __indexLimit)
                                    {
                                        // reaching indexLimit exactly is a normal way to exit the unpack
                                        __unpackSuccess = (__structIndex == __indexLimit);
                                    }
                                    else
                                    {
                                        // Any value is cast to WhichFileSystem without checking
                                        // that it is a defined member.
                                        fileSystem = (WhichFileSystem)(((int)__wireBytes[__structIndex++] << 24) | ((int)__wireBytes[__structIndex++] << 16) | ((int)__wireBytes[__structIndex++] << 8) | (int)__wireBytes[__structIndex++]);
                                        if (__structIndex + 4 > __indexLimit)
                                        {
                                            // reaching indexLimit exactly is a normal way to exit the unpack
                                            __unpackSuccess = (__structIndex == __indexLimit);
                                        }
                                        else
                                        {
                                            // The wire length counts the trailing zero byte, so
                                            // "abc" arrives as length 4.
                                            uint __len = ((uint)__wireBytes[__structIndex++] << 24) | ((uint)__wireBytes[__structIndex++] << 16) | ((uint)__wireBytes[__structIndex++] << 8) | (uint)__wireBytes[__structIndex++];
                                            // Adding an int to a uint is evaluated as long in C#,
                                            // so a huge length such as 0xFFFFFFFF cannot wrap
                                            // around and is rejected.
                                            if ((__structIndex + __len) > __indexLimit) { __unpackSuccess = false; }
                                            else
                                            {
                                                // The last of the __len bytes is taken as the
                                                // terminator and left out of the string; lengths 0
                                                // and 1 both give an empty string.
                                                if (__len > 1)
                                                {
                                                    os_build_datestamp = Encoding.UTF8.GetString(__wireBytes, __structIndex, (int)__len - 1);
                                                }
                                                else
                                                {
                                                    os_build_datestamp = string.Empty;
                                                }
                                                // Skips the text and the terminator together,
                                                // without checking the terminator's value. Any bytes
                                                // after it up to the record end are skipped by the
                                                // __index update below.
                                                __structIndex += (int)__len;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // On failure __index stays put, though fields read before the failure keep their new
            // values.
            if (__unpackSuccess) __index = (__index + __structSize);
            return (__unpackSuccess);
        }

        /// <summary>
        /// WireByteSize is computed once here, sizes the array and is written as the record's size
        /// prefix.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int __len = WireByteSize;
            byte[] __ret = new byte[__len];
            int __tmpIndex = 0;
            PackWireBytes(__ret, ref __tmpIndex, __len);
            return (__ret);
        }

        /// <summary>
        /// The caller must have room for WireByteSize bytes from __index; afterwards __index points
        /// just past the zero byte.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index) { PackWireBytes(__destination, ref __index, this.WireByteSize); }

        void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);

            __destination[__index++] = (byte)(major_rev >> 24);
            __destination[__index++] = (byte)(major_rev >> 16);
            __destination[__index++] = (byte)(major_rev >> 8);
            __destination[__index++] = (byte)(major_rev);

            __destination[__index++] = (byte)(minor_rev >> 24);
            __destination[__index++] = (byte)(minor_rev >> 16);
            __destination[__index++] = (byte)(minor_rev >> 8);
            __destination[__index++] = (byte)(minor_rev);

            __destination[__index++] = (byte)(dot_rev >> 24);
            __destination[__index++] = (byte)(dot_rev >> 16);
            __destination[__index++] = (byte)(dot_rev >> 8);
            __destination[__index++] = (byte)(dot_rev);

            __destination[__index++] = (byte)(build_rev >> 24);
            __destination[__index++] = (byte)(build_rev >> 16);
            __destination[__index++] = (byte)(build_rev >> 8);
            __destination[__index++] = (byte)(build_rev);

            __destination[__index++] = (byte)(((int)fileSystem >> 24));
            __destination[__index++] = (byte)(((int)fileSystem >> 16));
            __destination[__index++] = (byte)(((int)fileSystem >> 8));
            __destination[__index++] = (byte)((int)fileSystem);

            byte[] __osbinbytes = Encoding.UTF8.GetBytes(os_build_datestamp);
            // The written length includes the zero byte appended below, which matches how
            // UnpackWireBytes strips it.
            int __oslen = __osbinbytes.Length + 1;
            __destination[__index++] = (byte)(__oslen >> 24);
            __destination[__index++] = (byte)(__oslen >> 16);
            __destination[__index++] = (byte)(__oslen >> 8);
            __destination[__index++] = (byte)(__oslen);
            __osbinbytes.CopyTo(__destination, __index);
            __index += __osbinbytes.Length;
            __destination[__index++] = 0;

        }

        /// <summary>
        /// The revisions are written as JSON numbers and fileSystem as its enum name, which
        /// FromJson parses back.
        /// </summary>
        public JsonNode ToJson()
        {
            JsonObject __retObj = new JsonObject() {
                        { "major_rev",major_rev },
                        { "minor_rev",minor_rev },
                        { "dot_rev",dot_rev },
                        { "build_rev",build_rev },
                        { "fileSystem",fileSystem.ToString() },
                        { "os_build_datestamp",os_build_datestamp },
            };
            return (__retObj);
        }

        public void FromJson(JsonNode jvalue)
        {
            major_rev = (uint)jvalue["major_rev"]!;
            minor_rev = (uint)jvalue["minor_rev"]!;
            dot_rev = (uint)jvalue["dot_rev"]!;
            build_rev = (uint)jvalue["build_rev"]!;
            // A missing fileSystem key throws when ToString is called, and Enum.Parse throws on a
            // name that is not a WhichFileSystem member.
            fileSystem = Enum.Parse<WhichFileSystem>(jvalue["fileSystem"]!.ToString());
            os_build_datestamp = (string)jvalue["os_build_datestamp"]!;
        }

        /// <summary>
        /// A non-null argument of another class makes the cast throw instead of returning false.
        /// The strings are compared with ==, which compares their characters ordinally.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            Welvitec.CmdPipe.BOA2.OpEnv.RenvidexOperatingEnvInfo __o = (Welvitec.CmdPipe.BOA2.OpEnv.RenvidexOperatingEnvInfo)__otherObj;
            if (this.major_rev != __o.major_rev)
            {
                return (false);
            }
            if (this.minor_rev != __o.minor_rev)
            {
                return (false);
            }
            if (this.dot_rev != __o.dot_rev)
            {
                return (false);
            }
            if (this.build_rev != __o.build_rev)
            {
                return (false);
            }
            if (this.fileSystem != __o.fileSystem)
            {
                return (false);
            }
            if (this.os_build_datestamp != __o.os_build_datestamp)
            {
                return (false);
            }
            return (true);
        }

    }
}
