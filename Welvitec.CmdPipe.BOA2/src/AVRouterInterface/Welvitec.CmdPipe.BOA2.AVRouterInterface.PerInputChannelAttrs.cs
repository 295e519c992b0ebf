/*
 * Holds one input channel's label and converts it to and from the big-endian, length-prefixed wire
 * form shared by the other structs, and to and from a JSON object with a single label key. On the
 * wire the label is a 4-byte byte count, then the UTF-8 bytes, then a zero terminator, and the
 * count includes that terminator. WireByteSize and PackWireBytes each encode the label separately,
 * so the label must not change between sizing a buffer and packing into it.
 */
using System;
using System.Text;
using System.Text.Json.Nodes;
using Welvitec.Interop.SystemCore;
using Welvitec.Interop.SystemCore.System;


namespace Welvitec.CmdPipe.BOA2.AVRouterInterface
{
    public sealed class PerInputChannelAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private string    label;

        public PerInputChannelAttrs()
        {
            this.label = string.Empty;
        }
        
        public string Label
        {
            get { return this.label; }
            set { this.label = value; }
        }


        //
        // *** IBAWireStructMarshalingClass implementation - methods
        //
        public int WireByteSize
        {
            get 
            { 
                // Worked example: label "BC" encodes to 2 bytes, so the size is 4 + 2 + 5 = 11.
                // That is 4 for the size header, 4 for the byte count, 2 label bytes and 1
                // terminator. A null label makes Encoding.UTF8.GetBytes throw
                // ArgumentNullException.
                int __size = 4;  // structure size 
                byte[] __bytes = Encoding.UTF8.GetBytes(label);
                __size += __bytes.Length + 5; // byteCount + WireHeader length
                return __size;
            }
        }

        public bool SizeIsConstant
        {
            get { return false; }
        }

        public Type ValueType()
        {
            return typeof (PerInputChannelAttrs);
        }

        public object AsValue()
        {
            return this;
        }

        //
        // *** IBAWireStructMarshalingClass implementation - unpack methods
        //
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Reads one struct at __index, bounded by __indexLimit. On success __index advances by the
        /// declared size, so any bytes after the label inside the struct are skipped.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;

            if (__currentIndex + 4 <= __indexLimit)
            {
                __structSize = (__wireBytes[__currentIndex] << 24) |
                               (__wireBytes[__currentIndex + 1] << 16) |
                               (__wireBytes[__currentIndex + 2] << 8) |
                               (__wireBytes[__currentIndex + 3]);

                __currentIndex += 4;

                // Check if actual bytes avaiable is less than struct size if the case return false.
                if (__structSize <= 4 || __index + __structSize > __indexLimit)
                {
                    return false;
                }

                // set new destination limit to known struct size
                __indexLimit = __index + __structSize;
                // if we are at limit we are done
                if (__currentIndex + 4 > __indexLimit)
                {
                    // Fewer than 4 bytes follow the header. This is accepted only when nothing
                    // follows at all, and in that case label keeps its previous value.
                    if (__currentIndex != __indexLimit)
                    {
                        return false;
                    }
                    __index += __structSize;
                    return true;
                }
                // not at limit - first we unpack string byte count
                uint __stringSize = (uint)((__wireBytes[__currentIndex] << 24) |
                                         (__wireBytes[__currentIndex + 1] << 16) |
                                         (__wireBytes[__currentIndex + 2] << 8) |
                                         (__wireBytes[__currentIndex + 3]));

                __currentIndex += 4;
                // The sum is taken as a long, so a count above int.MaxValue fails this check and
                // the unpack returns false.
                if (__currentIndex + (long)__stringSize > __indexLimit)
                {
                    return false;
                }

                // unpack string
                if (__stringSize > 1)
                {
                    // For example, a count of 3 decodes 2 bytes. The last counted byte is dropped
                    // without being inspected.
                    label = Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)__stringSize - 1); // exclude null terminator
                }
                else
                {
                    // Counts of 0 and 1 both give an empty label.
                    label = string.Empty;
                }

                // Skips the whole counted region, including the terminator.
                __currentIndex += (int)__stringSize;

                // __index advances by the declared size, not by the bytes read, so a longer struct
                // is still consumed whole.
                __index += __structSize;
                return true;
            }

            return false;
        }


        //
        // *** IBAWireStructMarshalingClass implementation - pack methods
        //
        public byte[] PackWireBytes()
        {
            int     __structSize = WireByteSize;
            byte[]  __wireBytes = new byte[__structSize];
            int     __index = 0;

            this.PackWireBytes(__wireBytes, ref __index, __structSize);

            return __wireBytes;
        }

        /// <summary>
        /// The destination needs WireByteSize free bytes from __index, or an array write throws
        /// partway through.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            this.PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24 & 0xff);  
            __destination[__index++] = (byte)(__structSize >> 16 & 0xff);
            __destination[__index++] = (byte)(__structSize >> 8 & 0xff);  
            __destination[__index++] = (byte)(__structSize & 0xff);

            // The byte count is the label's byte length plus one for the terminator; for example,
            // "BC" writes 00 00 00 03.
            byte[] __bytes = Encoding.UTF8.GetBytes(label);
            int __length = __bytes.Length + 1; // string byteCount
            __destination[__index++] = (byte)(__length >> 24 & 0xff);  
            __destination[__index++] = (byte)(__length >> 16 & 0xff);
            __destination[__index++] = (byte)(__length >> 8 & 0xff);  
            __destination[__index++] = (byte)(__length & 0xff);
            Array.Copy(__bytes, 0, __destination, __index, __bytes.Length);
            __index += __bytes.Length;
            // add null terminator
            __destination[__index++] = 0;
        }

        //
        // *** IBAJsonClass implementation - methods
        //
        public JsonNode ToJson()
        {
            JsonObject __jmember = new JsonObject();
            __jmember.Add("label", (string)label);
            return __jmember;
        }

        public void FromJson(JsonNode jvalue)
        {
            // Replaces the label with the JSON value under the label key.
            this.label = (string)jvalue["label"];
        }

        /// <summary>
        /// Compares labels by value with the string inequality operator. A null argument gives
        /// false, and an argument of another type makes the cast throw InvalidCastException.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
        
            if (__otherObj == null)
            {
                return false;
            }

            PerInputChannelAttrs __objB = (PerInputChannelAttrs)__otherObj;
            
            if (this.label != __objB.label) { return false; }

            return true;
        }


    } // class
} // namespace
