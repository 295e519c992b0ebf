/*
 * Carries an unsigned slot number, an unsigned channel number and one flag. It converts them to
 * and from a fixed 16-byte big-endian wire frame, a JSON object and a field-by-field equality
 * check. The private PackWireBytes writes a 4-byte length header followed by three 4-byte slots in
 * declaration order, and UnpackWireBytes reads the same layout, so the two must change together.
 * The properties expose the three fields without checks.
 */
using System;
using System.Text.Json.Nodes;
using Welvitec.Runtime;

namespace Welvitec.CmdPipe.BOA2.AudioExpanderInput 
{
    public sealed class SlotChannelBooleanType : IBAWireStructMarshalingClass, 
        IBAJsonClass, IBAObjectClass
    {
        private uint slot;
        private uint channel;
        /// <summary>
        /// The JSON key for this field is also _value, the same as the field name.
        /// </summary>
        private bool _value;

        // --- Constructors ---
        public SlotChannelBooleanType()
        {
            this.slot = 0;
            this.channel = 0;
            this._value = false;
        }

        // --- Properties ---
        public uint Slot
        {
            get { return this.slot; }
            set { this.slot = value; }
        }

        public uint Channel
        {
            get { return this.channel; }
            set { this.channel = value; }
        }

        public bool Value
        {
            get { return this._value; }
            set { this._value = value; }
        }

        // --- IBAMarshalingClass Methods ---
        public int WireByteSize
        {
            // This is 4 header bytes + slot 4 + channel 4 + flag 4 = 16.
            get { return 16; }
        }

        public bool SizeIsConstant
        {
            get { return true; }
        }

        public Type ValueType()
        {
            return typeof(SlotChannelBooleanType);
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
        /// Reads one frame at __index within __indexLimit; __index is advanced, by the declared
        /// size, only on success.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            // 4 byte frame size
            int __frameIndex = __index;
            int __structSize = 0;
            bool __rc = __frameIndex + 4 <= __indexLimit;

            if (__rc)
            {
                __structSize = (int)(((int)(__wireBytes[__frameIndex] & 0x000000ff) << 24)
                            | ((__wireBytes[1+__frameIndex] << 16) & 0x00ff0000)
                            | ((__wireBytes[2+__frameIndex] << 8) & 0x0000ff00)
                            | (__wireBytes[3+__frameIndex] & 0x000000ff));
                __frameIndex = __frameIndex + 4;

                // The size must exceed the 4-byte header and the frame must fit in the caller's
                // range; for example, size 16 at index 0 needs a limit of at least 16.
                if ((__structSize > 4) && (__index + __structSize <= __indexLimit))
                {
                    __indexLimit = __index + __structSize;

                    // A frame that ends exactly after any whole field is accepted and leaves the
                    // later fields unchanged. With 1 to 3 leftover bytes the frame fails, and the
                    // fields already read stay overwritten.
                    if (__frameIndex + 4 > __indexLimit)
                    {
                        __rc = __frameIndex == __indexLimit;
                    }
                    else
                    {
                        // unsignedInt : label : Slot
                        this.slot = (uint)((uint)(__wireBytes[(__frameIndex)] & 0x000000ff) << 24) 
                                    | (uint)((__wireBytes[1+(__frameIndex)] << 16) & 0x00ff0000) 
                                    | (uint)((__wireBytes[2+(__frameIndex)] << 8) & 0x0000ff00) 
                                    | (uint)(__wireBytes[3+(__frameIndex)] & 0x000000ff);
                        // Slot is read most significant byte first, so 00 00 00 03 gives 3.
                        __frameIndex = __frameIndex + 4;
                        if (__frameIndex + 4 > __indexLimit)
                        {
                            __rc = __frameIndex == __indexLimit;
                        }
                        else
                        {
                            // unsignedInt : label : Channel
                            this.channel = (uint)((uint)(__wireBytes[(__frameIndex)] & 0x000000ff) << 24) 
                                        | (uint)((__wireBytes[1+(__frameIndex)] << 16) & 0x00ff0000) 
                                        | (uint)((__wireBytes[2+(__frameIndex)] << 8) & 0x0000ff00) 
                                        | (uint)(__wireBytes[3+(__frameIndex)] & 0x000000ff);
                            __frameIndex = __frameIndex + 4;
                            if (__frameIndex + 4 > __indexLimit)
                            {
                                __rc = __frameIndex == __indexLimit;
                            }
                            else
                            {
                                // bool : label : Value
                                this._value = ((__wireBytes[(__frameIndex)] != 0) 
                                    || (__wireBytes[1+(__frameIndex)] != 0) 
                                    || (__wireBytes[2+(__frameIndex)] != 0) 
                                    || (__wireBytes[3+(__frameIndex)] != 0));
                                // The flag is true if any of its four bytes is nonzero.
                                __frameIndex = __frameIndex + 4;
                            }
                        }
                    }
                }
                else
                {
                    __rc = false;
                }
            }

            if (__rc)
            {
                // This uses the declared size, not the bytes read, so extra trailing bytes in a
                // longer frame are skipped.
                __index = __index + __structSize;
            }

            return __rc;
        }

        public byte[] PackWireBytes()
        {
            int __structSize = this.WireByteSize;
            byte[] __wireBytes = new byte[__structSize];
            int __index = 0;
            this.PackWireBytes(__wireBytes, ref __index, __structSize);
            return __wireBytes;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            // The caller must leave 16 bytes free at __index.
            this.PackWireBytes(__destination, ref __index, this.WireByteSize);
        }

        // == BOA : pack ================
        private void PackWireBytes(byte[] __destination, 
            ref int __index, int __structSize)
        {
            // 4 byte frame size
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)((__structSize & 0x00ff0000) >> 16);
            __destination[__index++] = (byte)((__structSize & 0x0000ff00) >> 8);
            __destination[__index++] = (byte)(__structSize & 0x000000ff);

            // The sign-extended mask leaves the uint's top byte after the shift, so values go out
            // most significant byte first. For example, slot 2, channel 5 and flag true pack as 00
            // 00 00 10 00 00 00 02 00 00 00 05 00 00 00 01.
            __destination[__index++] = (byte)((this.slot & unchecked((int)(0xff000000))) >> 24);
            __destination[__index++] = (byte)((this.slot & 0x00ff0000) >> 16);
            __destination[__index++] = (byte)((this.slot & 0x0000ff00) >> 8);
            __destination[__index++] = (byte)(this.slot & 0x000000ff);
            __destination[__index++] = (byte)((this.channel & unchecked((int)(0xff000000))) >> 24);
            __destination[__index++] = (byte)((this.channel & 0x00ff0000) >> 16);
            __destination[__index++] = (byte)((this.channel & 0x0000ff00) >> 8);
            __destination[__index++] = (byte)(this.channel & 0x000000ff);
            __destination[__index++] = (byte)(0);
            __destination[__index++] = (byte)(0);
            __destination[__index++] = (byte)(0);
            __destination[__index++] = (byte)(this._value ? 1 : 0);
        }

        // --- IBAJsonClass Methods ---
        public JsonNode ToJson()
        {
            return new JsonObject
            {
                { "slot", this.slot },
                { "channel", this.channel },
                { "_value", this._value }
            };
        }

        /// <summary>
        /// Reads the same three keys ToJson writes, including _value, and each is expected to be
        /// present.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            this.slot = (uint)jvalue["slot"]!;
            this.channel = (uint)jvalue["channel"]!;
            this._value = (bool)jvalue["_value"]!;
        }

        // --- IBAObjectClass Methods ---
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }

            // The cast requires the other object to be a SlotChannelBooleanType; any other
            // implementation throws InvalidCastException.
            var __typedObj = (SlotChannelBooleanType)__otherObj;

            if (this.slot.Equals(__typedObj.slot) == false)
            {
                return false;
            }
            if (this.channel.Equals(__typedObj.channel) == false)
            {
                return false;
            }
            if (this._value.Equals(__typedObj._value) == false)
            {
                return false;
            }

            return true;
        }
    }
}
