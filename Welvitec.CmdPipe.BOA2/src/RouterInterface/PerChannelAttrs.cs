/*
 * Holds one channel's label and converts it between JSON and a wire form made of a 4-byte
 * big-endian struct size, a 4-byte string length that counts a trailing NUL, the UTF-8 bytes and
 * that NUL. WireByteSize, PackWireBytes and UnpackWireBytes must agree on this layout, because
 * Configuration adds up WireByteSize to size its buffer and unpacks each item in sequence.
 */
using System;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.BlockInterface;

namespace Welvitec.CmdPipe.BOA2.RouterInterface
{
    /// <summary>
    /// Attributes that apply to individual channels (UI strings)
    /// </summary>
    public sealed class PerChannelAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private string label = string.Empty;

        public string Label
        {
            get { return this.label; }
            set { this.label = value; }
        }

        public int WireByteSize
        {
            get
            {
                // Struct prefix 4, then length field 4, the UTF-8 bytes and 1 NUL; for "Mic" that
                // is 4 + (3 + 5) = 12.
                int size = 4 + (Encoding.UTF8.GetBytes(label).Length + 5);
                return size;
            }
        }

        public bool SizeIsConstant
        {
            get { return false; }
        }


        public Type ValueType()
        {
            return typeof(PerChannelAttrs);
        }

        public object AsValue()
        {
            return this;
        }


        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Reads one length-prefixed struct that holds a UTF-8 label. A declared size of 4 or less
        /// fails, so a struct holding only its prefix is rejected.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;
            bool __result = false;

            // first do a sanity check to test if there are enough bytes to unpack
            if (__currentIndex + 4 <= __indexLimit)
            {
                //first extract the size
                __structSize = (__wireBytes[__currentIndex++] << 24 | __wireBytes[__currentIndex++] << 16 |
                                 __wireBytes[__currentIndex++] << 8 | __wireBytes[__currentIndex++]);
                if (__structSize > 4 && __index + __structSize <= __indexLimit)
                {
                    __indexLimit = __index + __structSize;
                    // With 1 to 3 bytes left after the prefix, the length field cannot fit and the
                    // unpack fails.
                    if (__currentIndex + 4 > __indexLimit)
                    {
                        __result = (__currentIndex == __indexLimit);
                    }
                    else
                    {
                        /* Unpack UTF8 string array Label */
                        uint sz = (UInt32)(__wireBytes[__currentIndex++] << 24 | __wireBytes[__currentIndex++] << 16 |
                                     __wireBytes[__currentIndex++] << 8 | __wireBytes[__currentIndex++]);
                        // int plus uint is computed as long, so a huge length cannot wrap round
                        // and slip past this check.
                        if (__currentIndex + sz > __indexLimit)
                        {
                            __result = false;
                        }
                        else
                        {
                            // The length includes the NUL, so sz - 1 bytes are decoded and the
                            // last byte is dropped unread; a length of 0 or 1 gives an empty
                            // label. Example: length 4 over 'M','i','c',0 gives "Mic".
                            if (sz > 1)
                            {
                                this.label = Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)sz - 1);
                            }
                            else
                            {
                                this.label = string.Empty;
                            }
                            // Skips the terminator too; the caller's index still moves by the
                            // declared struct size, so any extra bytes in the struct are skipped.
                            __currentIndex += (int)sz;
                            __result = true;
                        }
                    }
                }
            }

            if (__result)
            {
                __index += __structSize;
            }
            return __result;
        }

        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            byte[] __destination = new byte[__structSize];
            int __currentIndex = 0;
            PackWireBytes(__destination, ref __currentIndex, __structSize);
            return __destination;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);

            /* Pack UTF8 string array Label */
            byte[] __Label_bytes = Encoding.UTF8.GetBytes(label);
            // One extra byte for the NUL written below; "Mic" gives 4, and the whole struct packs
            // as 00 00 00 0C, 00 00 00 04, then 'M','i','c',0.
            int __Label_size = (__Label_bytes.Length + 1);
            __destination[__index++] = (byte)(__Label_size >> 24);
            __destination[__index++] = (byte)(__Label_size >> 16);
            __destination[__index++] = (byte)(__Label_size >> 8);
            __destination[__index++] = (byte)(__Label_size);
            __Label_bytes.CopyTo(__destination, __index);
            __index += __Label_bytes.Length;
            __destination[__index++] = (byte)'\0';
        }

        public JsonNode ToJson()
        {
            return new JsonObject {
                {"label", label}
            };
        }

        public void FromJson(JsonNode jvalue)
        {
            // A missing "label" key or a JSON null gives an empty label, so WireByteSize and
            // PackWireBytes never see null.
            this.label = ((string)jvalue["label"]) ?? string.Empty;
        }


        /* Struct comparison method */
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            PerChannelAttrs __object = (PerChannelAttrs)__otherObj;
            // String != compares ordinally, so labels differing only in case or normalization are
            // unequal.
            if (this.label != __object.label)
            {
                return false;
            }
            return true;
        }

    }
}
