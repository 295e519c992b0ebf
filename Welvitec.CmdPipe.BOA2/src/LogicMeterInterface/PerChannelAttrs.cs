/*
 * Holds one meter channel's label and converts it between a size-prefixed byte layout, JSON, and a
 * value comparison. The bytes are a 4-byte total size, then a 4-byte string length that counts a
 * trailing zero byte, then the UTF-8 text, then that zero byte. Reading accepts a struct that ends
 * right after its size prefix and leaves the label as it was. WireByteSize and PackWireBytes must
 * compute the same length, because packing writes its size prefix from WireByteSize.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.Util;

namespace Welvitec.CmdPipe.BOA2.LogicMeterInterface
{
    public sealed class PerChannelAttrs : IBAWireStructMarshalingClass,IBAJsonClass,IBAObjectClass
    {
        /// <summary>
        /// Never null after construction or unpacking, since both set it to a string; WireByteSize
        /// encodes it on every call.
        /// </summary>
        private string                                      label;

        public string Label
        {
            get { return label; }
            set { label = value; }
        }

        public PerChannelAttrs()
        {
            // An empty label packs as a string length of 1, which is just the trailing zero byte.
            label           = string.Empty;
		}

        public int WireByteSize
        {
            // The size prefix, plus the UTF-8 bytes, the trailing zero and the 4-byte length; for
            // example, "ab" gives 4 + (2 + 1 + 4) = 11.
            get { return 4 +
                                (Encoding.UTF8.GetBytes(label).Length + 1 + 4); }
        }

        public bool SizeIsConstant
        {
            get { return false; }
        }

        public System.Type ValueType()
        {
            return typeof(PerChannelAttrs);
        }

        public object AsValue()
        {
            return this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int index = 0;
            return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }

        /// <summary>
        /// Returns false on malformed input and advances __index by the declared size only on
        /// success; the label may already be replaced when a later check fails.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int currentIndex = __index;
            int structSize = 0;

            bool result = currentIndex + 4 <=
                          __indexLimit;
            if (result)
            {
                structSize = (__wireBytes[currentIndex] << 24 |
                              __wireBytes[currentIndex + 1] << 16 |
                              __wireBytes[currentIndex + 2] << 8 |
                              __wireBytes[currentIndex + 3]);
                currentIndex += 4;

                if (structSize <= 4 ||
                    __index + structSize > __indexLimit)
                {
                    result = false;
                }
                else
                {
                    // All later reads stop at this struct's declared end, not at the caller's
                    // limit.
                    __indexLimit = __index + structSize;
            {
                if (currentIndex + 4 > __indexLimit)
                {
                    // No length field present at all counts as a shorter but valid struct, while
                    // one to three stray bytes make the read fail.
                    result = currentIndex == __indexLimit;
                }
                else
                {
                    // The length is read as unsigned, so a value with the top bit set stays large
                    // instead of becoming negative.
                    uint stringSize = ((uint)(__wireBytes[currentIndex] << 24 |
                                          __wireBytes[currentIndex + 1] << 16 |
                                          __wireBytes[currentIndex + 2] << 8 |
                                          __wireBytes[currentIndex + 3]));
                    currentIndex += 4;
                    
                    // The sum is taken as a long, so a length of 0x80000000 or more fails the
                    // check instead of turning negative.
                    if (currentIndex + (long)stringSize > __indexLimit)
                    {
                        result = false;
                    }
                    else
                    {
                        // The last counted byte is taken to be the zero terminator and is not
                        // decoded; it is not checked to actually be zero.
                        if (stringSize > 1)
                        {
                            // For example, a length of 3 decodes the 2 bytes starting at
                            // currentIndex.
                            label = Encoding.UTF8.GetString(__wireBytes,
                                      currentIndex,
                                      (int)stringSize - 1);
                        }
                        else
                        {
                            // A length of 0 or 1 carries no text, so the label becomes empty.
                            label = string.Empty;
                        }

                        // The full length, terminator included, is skipped, which matches what
                        // PackWireBytes writes.
                        currentIndex += (int)stringSize;
                    }
                }
            }
            }
            }

            if (result)
            {
                // Any bytes between the end of the label and the declared size are skipped.
                __index += structSize;
            }

            return result;
        }

        public byte[] PackWireBytes()
        {
            // Using the same size for the allocation and the prefix lets the packed bytes fill the
            // array exactly.
            int structSize = WireByteSize;
            byte[] __destination = new byte[structSize];

            int index = 0;

            PackWireBytes(__destination, ref index, structSize);

            return __destination;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            // The destination must have WireByteSize bytes free from __index; no length check is
            // done here.
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // The size prefix counts its own 4 bytes and is written most significant byte first.
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);

            {
                var marshaledData = Encoding.UTF8.GetBytes(label);
                // The length written counts the terminator, so "ab" writes 3 here and then 2 text
                // bytes followed by a 0.
                int size = marshaledData.Length + 1;
                
                __destination[__index++] = (byte)(size >> 24);
                __destination[__index++] = (byte)(size >> 16);
                __destination[__index++] = (byte)(size >> 8);
                __destination[__index++] = (byte)size;
                
                marshaledData.CopyTo(__destination, __index);
                __index += marshaledData.Length;
                // Writes the trailing zero that the length includes and that the reader skips
                // over.
                __destination[__index++] = 0;
            }
        }

        public JsonNode ToJson()
        {
            // Only the label is stored; the byte-level size and terminator do not appear in the
            // JSON form.
            var ret = new JsonObject {
                              {"label", label}
                             };
            
            return ret;
        }

        public void FromJson(JsonNode jvalue)
        {
            // The label is replaced outright, unlike the list readers in Configuration, which
            // append.
            label = (string)jvalue["label"];
        }

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }

            // A non-null argument of another type throws on this cast rather than returning false.
            PerChannelAttrs other = (PerChannelAttrs)__otherObj;

            // The string != operator compares by character content, so two labels built separately
            // with the same text are equal.
            if (label != other.label)
            {
                return false;
            }

            return true;
        }
    }
}
