/*
 * Holds two strings and converts them to and from a big-endian binary layout and a JSON object
 * with two string fields. The binary form is a 4-byte total size that counts itself, then each
 * string as a 4-byte length that includes a trailing zero byte, followed by the UTF-8 bytes and
 * that zero. WireByteSize computes the total and the pack methods write exactly that many bytes.
 * Unpacking reads the size header first, keeps its reads inside that size, and on success moves
 * the caller's index past the whole struct.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json.Nodes;

// This class provides the serialization, deserialization and size determination of a wire packed, serialized C# object (Struct).
// It can also pack and unpack JSON objects to the struct.
namespace Welvitec.CmdPipe.BOA2.CommandStringInterface
{
    public sealed class ExpectListEntry : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private string expectString; // string
        private string sendString; // string

        public ExpectListEntry()
        {
            expectString = string.Empty;
            sendString = string.Empty;
        }

        public string ExpectString
        {
            get { return expectString; }

            set { expectString = value; }
        }

        public string SendString
        {
            get { return sendString; }

            set { sendString = value; }
        }

        // This computes the size as plain old data struct size as in C, not packed analog of the struct.
        public int WireByteSize
        {
            get
            {
                // Each string costs its UTF-8 byte count plus 4 for the prefix and 1 for the
                // terminator; with "ab" and "xyz" the total is 4 + 7 + 8 = 19. A non-ASCII
                // character takes more than one UTF-8 byte.
                return (4 // plain old size of outer struct in bytes
                    + (Encoding.UTF8.GetBytes(expectString).Length + 5)   // length prefix and terminator
                    + (Encoding.UTF8.GetBytes(sendString).Length + 5)   // length prefix and terminator
                    );
            }
        }

        /// <summary>
        /// Reports false because the packed length follows the string lengths.
        /// </summary>
        public bool SizeIsConstant
        {
            get { return false; }
        }

        public Type ValueType()
        {            
            return typeof(ExpectListEntry);
        }

        public Object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Reads one struct from offset 0 of the whole array.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Reads one packed struct from __index within __indexLimit. If the struct ends exactly
        /// after the header or after the first string, the call succeeds and the unread string
        /// keeps its current value; ending partway into a field fails. On success __index advances
        /// by the declared size, skipping any bytes left inside the struct.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;

            /* This is how we get plain old size of the struct in bytes. */
            int __structSize = 0;

            var __status = (__currentIndex + 4) <= __indexLimit;
            if (__status)
            {
                __structSize = (__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | (__wireBytes[__currentIndex + 3]);
                __currentIndex += 4;

                // Sizes of 4 or less hold no fields, and sizes past the limit mean truncated
                // input; both fail without moving __index.
                if ((__structSize <= 4) || (__index + __structSize > __indexLimit))
                {
                    __status = false;
                }
                else
                {
                    // From here on, reads are bounded by the struct's own end.
                    __indexLimit = __index + __structSize;
                    if (__currentIndex + 4 > __indexLimit)
                        __status = (__currentIndex == __indexLimit);
                    else
                    {
                        uint __valSize = (((uint) __wireBytes[__currentIndex] << 24) | ((uint) __wireBytes[__currentIndex + 1] << 16) | ((uint) __wireBytes[__currentIndex + 2] << 8) | ((uint) __wireBytes[__currentIndex + 3]));
                        __currentIndex += 4;
                        // A length running past the struct's end fails the unpack.
                        if (__currentIndex + __valSize > __indexLimit)
                            __status = false;
                        else
                        {
                            // Lengths 0 and 1 give an empty string; otherwise one byte fewer than
                            // the length is decoded. For example, a length of 3 decodes 2 bytes
                            // and then moves the index by 3.
                            if (__valSize > 1)
                            {
                                /* If the string is 0-terminated, remove the trailing 0 before copying. */
                                ExpectString = Encoding.UTF8.GetString(__wireBytes, __currentIndex, (((int) __valSize) - 1));
                            }
                            else
                                expectString = string.Empty;
                            __currentIndex += ((int) __valSize);

                            if (__currentIndex + 4 > __indexLimit)
                                __status = (__currentIndex == __indexLimit);
                            else
                            {
                                // The second string follows the same length-prefixed layout as the
                                // first.
                                uint __sendSize = (((uint) __wireBytes[__currentIndex] << 24) | ((uint) __wireBytes[__currentIndex + 1] << 16) | ((uint) __wireBytes[__currentIndex + 2] << 8) | ((uint) __wireBytes[__currentIndex + 3]));
                                __currentIndex += 4;
                                if (__currentIndex + __sendSize > __indexLimit)
                                    __status = false;
                                else
                                {
                                    if (__sendSize > 1)
                                    {
                                        /* If the string is 0-terminated, remove the trailing 0 before copying. */
                                        SendString = Encoding.UTF8.GetString(__wireBytes, __currentIndex, (((int) __sendSize) - 1));
                                    }
                                    else
                                        sendString = string.Empty;
                                    __currentIndex += ((int) __sendSize);
                                }
                            }
                        }
                    }

                }

            }

            if (__status)
            {
                // For a struct at 10 with a header of 19, the index becomes 29.
                __index = __index + __structSize;
            }

            return __status;
        }

        /// <summary>
        /// Allocates exactly WireByteSize bytes and packs them from offset 0.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int __bufSize = WireByteSize;
            byte[] __wireBytes = new byte[__bufSize];
            int __index = 0;
            PackWireBytes(__wireBytes, ref __index, __bufSize);
            return (__wireBytes);
        }

        /// <summary>
        /// Writes at __index and advances it by WireByteSize; the destination must have that much
        /// room, or the array writes throw.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// __structSize becomes the header value and has to equal the bytes written below so the
        /// unpacker can find the struct's end.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            /* This is the common size for the function. We capture it here so that we */
            /* don't recomputed it for every array element, etc. */
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);

            /* We are going to copy bytes and advance the index by the number copied. */
            {
                int __stringLength;
                {
                    var __eltBytes = Encoding.UTF8.GetBytes(expectString);
                    // The prefix counts the terminator, which matches the -1 applied when
                    // unpacking.
                    __stringLength = (__eltBytes.Length + 1); // +1 for termination
                    __destination[__index++] = ((byte)((__stringLength) >> 24));
                    __destination[__index++] = ((byte)((__stringLength) >> 16));
                    __destination[__index++] = ((byte)((__stringLength) >> 8));
                    __destination[__index++] = ((byte)((__stringLength)));
                    __eltBytes.CopyTo(__destination, __index);
                    __index += __eltBytes.Length;
                    __destination[__index++] = 0; // C string terminator
                }

                {
                    var __eltBytes = Encoding.UTF8.GetBytes(sendString);
                    __stringLength = (__eltBytes.Length + 1); // +1 for termination
                    __destination[__index++] = ((byte)((__stringLength) >> 24));
                    __destination[__index++] = ((byte)((__stringLength) >> 16));
                    __destination[__index++] = ((byte)((__stringLength) >> 8));
                    __destination[__index++] = ((byte)((__stringLength)));
                    __eltBytes.CopyTo(__destination, __index);
                    __index += __eltBytes.Length;
                    __destination[__index++] = 0; // C string terminator
                }

            }

        }

        public JsonNode ToJson()
        {
            JsonObject root = new JsonObject {
                                                        {"expectString", expectString},
                                                        {"sendString", sendString},
                                                    }
                                                    ;

            return root;
        }

        /// <summary>
        /// Assigns both strings through explicit JsonNode-to-string casts of the "expectString" and
        /// "sendString" keys.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            ExpectString = (string) jvalue["expectString"];
            SendString = (string) jvalue["sendString"];
        }


        /// <summary>
        /// Compares both strings ordinally. A null argument gives false, and an argument of another
        /// type makes the cast throw.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }

            ExpectListEntry __tobj = (ExpectListEntry)__otherObj;

            if (expectString != __tobj.expectString)
            {
                return false;
            }
            if (sendString != __tobj.sendString)
            {
                return false;
            }

            return true;
        }
    }
}
