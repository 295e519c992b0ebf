/*
 * Holds one output channel's label and the number of the input it selects, and converts them to
 * and from the shared big-endian, length-prefixed wire form and a JSON object with the keys label
 * and selectedInput. On the wire, the 4-byte size header is followed by the label as a 4-byte byte
 * count, the UTF-8 bytes and a zero terminator, and then selectedInput as 4 bytes. Unpacking
 * accepts a struct that stops after the header or after the label, and any field it does not reach
 * keeps its previous value. The same label must be used when sizing and when packing, because both
 * steps encode it.
 */
using System;
using System.Text;
using System.Text.Json.Nodes;
using Welvitec.Interop.SystemCore;
using Welvitec.Interop.SystemCore.System;


namespace Welvitec.CmdPipe.BOA2.AVRouterInterface
{
    public sealed class PerOutputChannelAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private string    label;
        private uint      selectedInput;

        public PerOutputChannelAttrs()
        {
            this.label = string.Empty;
            this.selectedInput = 0;
        }
        
        public string Label
        {
            get { return this.label; }
            set { this.label = value; }
        }


        public uint SelectedInput
        {
            get { return this.selectedInput; }
            set { this.selectedInput = value; }
        }


        //
        // *** IBAWireStructMarshalingClass implementation - methods
        //
        public int WireByteSize
        {
            get 
            { 
                // Worked example: label "BC" gives 4 + (2 + 5) + 4 = 15 bytes, whatever the value
                // of selectedInput. A null label makes Encoding.UTF8.GetBytes throw.
                int __size = 4;  // structure size 
                byte[] __bytes = Encoding.UTF8.GetBytes(label);
                __size += __bytes.Length + 5; // byteCount + WireHeader length
                __size += 4;
                return __size;
            }
        }

        public bool SizeIsConstant
        {
            get { return false; }
        }

        public Type ValueType()
        {
            return typeof (PerOutputChannelAttrs);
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
        /// Reads one struct at __index, bounded by __indexLimit. On success __index moves by the
        /// declared size, so bytes after selectedInput inside the struct are skipped.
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
                    // The struct ends right after its header, so both fields keep their previous
                    // values. One to three leftover bytes fail instead.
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
                // As for input labels, a count above int.MaxValue fails this check.
                if (__currentIndex + (long)__stringSize > __indexLimit)
                {
                    return false;
                }

                // unpack string
                if (__stringSize > 1)
                {
                    label = Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)__stringSize - 1); // exclude null terminator
                }
                else
                {
                    // Counts of 0 and 1 both give an empty label.
                    label = string.Empty;
                }

                // Skips the counted bytes, including the terminator.
                __currentIndex += (int)__stringSize;
                // if we are at limit we are done
                if (__currentIndex + 4 > __indexLimit)
                {
                    // The struct ends after the label, so selectedInput keeps its previous value.
                    // One to three leftover bytes fail instead.
                    if (__currentIndex != __indexLimit)
                    {
                        return false;
                    }
                    __index += __structSize;
                    return true;
                }
                // not at limit - unpack member selectedInput
                selectedInput = (uint) ((__wireBytes[__currentIndex] << 24) |
                                 (__wireBytes[__currentIndex + 1] << 16) |
                                 (__wireBytes[__currentIndex + 2] << 8) |
                                 (__wireBytes[__currentIndex + 3]));

                __currentIndex += 4;

                // __index advances by the declared size, so a struct longer than 15 bytes for a
                // two-byte label is still consumed whole.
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

            byte[] __bytes = Encoding.UTF8.GetBytes(label);
            // The count includes the terminator; for example, "BC" writes 00 00 00 03 and then 3
            // bytes.
            int __length = __bytes.Length + 1; // string byteCount
            __destination[__index++] = (byte)(__length >> 24 & 0xff);  
            __destination[__index++] = (byte)(__length >> 16 & 0xff);
            __destination[__index++] = (byte)(__length >> 8 & 0xff);  
            __destination[__index++] = (byte)(__length & 0xff);
            Array.Copy(__bytes, 0, __destination, __index, __bytes.Length);
            __index += __bytes.Length;
            // add null terminator
            __destination[__index++] = 0;

            // selectedInput is written after the label in big-endian order; for example, 5 becomes
            // 00 00 00 05.
            __destination[__index++] = (byte)(selectedInput >> 24 & 0xff);  
            __destination[__index++] = (byte)(selectedInput >> 16 & 0xff);
            __destination[__index++] = (byte)(selectedInput >> 8 & 0xff);  
            __destination[__index++] = (byte)(selectedInput & 0xff);
        }

        //
        // *** IBAJsonClass implementation - methods
        //
        public JsonNode ToJson()
        {
            JsonObject __jmember = new JsonObject();
            __jmember.Add("label", (string)label);
            __jmember.Add("selectedInput", selectedInput);
            return __jmember;
        }

        public void FromJson(JsonNode jvalue)
        {
            this.label = (string)jvalue["label"];
            // selectedInput is read through JsonNode's explicit conversion to uint, which throws
            // if the node cannot be read as a uint.
            this.selectedInput = (uint) jvalue["selectedInput"];
        }

        /// <summary>
        /// A null argument gives false, and an argument of another type makes the cast throw. The
        /// label is compared first and then selectedInput.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
        
            if (__otherObj == null)
            {
                return false;
            }

            PerOutputChannelAttrs __objB = (PerOutputChannelAttrs)__otherObj;
            
            if (this.label != __objB.label) { return false; }
            
            if (this.selectedInput != __objB.selectedInput) { return false; }

            return true;
        }


    } // class
} // namespace
