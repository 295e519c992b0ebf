/*
 * Two sealed classes each hold a slot, a channel and a boolean flag (a button state or a mute
 * state), and convert that data to and from a fixed big-endian wire record and a JSON object.
 * Packing writes a 4-byte length prefix of 16, then slot, then channel, then the flag as a 4-byte
 * word. Unpacking reads the prefix, confines reading to the record it declares, fills the fields
 * in order, and advances the caller's index only on success. The classes share one layout and
 * differ only in the flag's name and JSON key.
 */
using System;

using System.Text.Json;
using System.Text.Json.Nodes;

using Welvitec.CmdPipe.BA1;
using Welvitec.CmdPipe;
using Welvitec.CmdPipe.BOA2.BFCore;


namespace Welvitec.CmdPipe.BOA2.BFMicDevice
{
    /// <summary>
    /// Carries one slot/channel pair with a button state; the wire record is always 16 bytes when
    /// packed.
    /// </summary>
    public sealed class SlotChannelMicButtonType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Slot and channel are written and read as unsigned 32-bit big-endian words.
        /// </summary>
        private UInt32 slot;
        private UInt32 channel;
        private bool button_state;

        public SlotChannelMicButtonType()
        {
            this.slot = 0;
            this.channel = 0;
            this.button_state = false;
        }

        public UInt32 Slot
        {
            get { return this.slot; }
            set { this.slot = value; }
        }

        public UInt32 Channel
        {
            get { return this.channel; }
            set { this.channel = value; }
        }

        public bool Button_state
        {
            get { return this.button_state; }
            set { this.button_state = value; }
        }

        #region -- IBAMarshalingClass: Wire Marshaling --

        /// <summary>
        /// 16 bytes are the 4-byte length prefix plus three 4-byte words for slot, channel and
        /// button state.
        /// </summary>
        public int WireByteSize { get { return 16; } }

        public bool SizeIsConstant { get { return true; } }

        #endregion -- IBAMarshalingClass: Wire Marshaling --

        #region -- IBAObjectClass implementation: Type system --

        /// <summary>
        /// Returns type of object
        /// </summary>
        /// <returns>System.Type</returns>
        public System.Type ValueType()
        {
            return typeof(SlotChannelMicButtonType);
        }

        /// <summary>
        /// Returns the instance of the object (simply returns a reference to "this")
        /// </summary>
        public object AsValue()
        {
            return this;
        }
        #endregion -- IBAObjectClass implementation: Type system --


        #region -- IBAMarshalingClass implementation: Wire Marshaling --

        /// <summary>
        /// Unpacks one record starting at offset 0 and bounded by the whole array; the advanced
        /// index is discarded.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int index = 0;
            return this.UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }

        /// <summary>
        /// __index is where the record starts and __indexLimit is an exclusive upper bound in
        /// __wireBytes; __index is moved past the record only when true is returned, otherwise it
        /// is left unchanged.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int index = __index;
            int structSize = 0;
            bool success = (index + 4 <= __indexLimit);

            if (success)
            {
                // The prefix is read as a signed int, so a lead byte of 0x80 or more gives a
                // negative size that the next check rejects.
                structSize = (__wireBytes[index] << 24) | (__wireBytes[index + 1] << 16) | (__wireBytes[index + 2] << 8) | __wireBytes[index + 3];
                index += 4;

                // The declared size includes its own 4-byte prefix, so it must exceed 4 and the
                // whole record must fit before the limit.
                if ((structSize <= 4) || ((__index + structSize) > __indexLimit))
                {
                    success = false;
                }
                else
                {
                    // Narrowing the limit to this record keeps field reads from running into bytes
                    // that belong to whatever follows in the buffer.
                    __indexLimit = __index + structSize;

                    if ((index + 4) <= __indexLimit)
                    {
                        slot = (UInt32)(__wireBytes[index] << 24) | (UInt32)(__wireBytes[index + 1] << 16) | (UInt32)(__wireBytes[index + 2] << 8) | (UInt32)(__wireBytes[index + 3] );
                        index += 4;

                    if ((index + 4) <= __indexLimit)
                    {
                        channel = (UInt32)(__wireBytes[index] << 24) | (UInt32)(__wireBytes[index + 1] << 16) | (UInt32)(__wireBytes[index + 2] << 8) | (UInt32)(__wireBytes[index + 3] );
                        index += 4;

                    if ((index + 4) <= __indexLimit)
                    {
                        // Any nonzero byte in the word reads as true, though packing only ever
                        // writes 0 or 1 in the last byte.
                        button_state = ((__wireBytes[index + 3] | __wireBytes[index+2] | __wireBytes[index + 1] | __wireBytes[index]) != 0x00);
                        index += 4;

                    }
                    else
                    {
                        // Reached when fewer than 4 bytes remain; success depends on the record
                        // ending exactly here. With a declared size of 12, slot and channel are
                        // read and button_state keeps its previous value; with 14, two stray bytes
                        // remain and the unpack fails.
                        success = (index == __indexLimit);
                    }

                    }
                    else
                    {
                        // Same boundary rule: a record of size 8 holds only slot, leaving channel
                        // and button_state untouched.
                        success = (index == __indexLimit);
                    }

                    }
                    else
                    {
                        // A declared size of 5 to 7 leaves too few bytes for slot and does not end
                        // on a word boundary, so it fails.
                        success = (index == __indexLimit);
                    }

                }
            }
            if (success)
            {
				// Advances by the declared size rather than the bytes consumed, so a record
				// declaring 20 bytes has its last 4 skipped.
				__index = __index + structSize;
            }

			return success;
        }

        public byte[] PackWireBytes()
        {
            // The buffer is sized from WireByteSize, so the 16 bytes written fill it exactly.
            byte[] _wireBytes = new byte[WireByteSize];
            int _wireIndex = 0;
            PackWireBytes(_wireBytes, ref _wireIndex, WireByteSize);
            return _wireBytes;
        }

        /// <summary>
        /// Writes 16 bytes at __index and advances it by 16; the destination must have that room or
        /// array indexing throws IndexOutOfRangeException.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // The size prefix is the whole record length, 16, so a reader built like
            // UnpackWireBytes sees all three fields.
            __destination[__index++] = (byte)((__structSize >> 24) & 0xFF);
            __destination[__index++] = (byte)((__structSize >> 16) & 0xFF);
            __destination[__index++] = (byte)((__structSize >> 8) & 0xFF);
            __destination[__index++] = (byte)((__structSize >> 0) & 0xFF);


            __destination[__index++] = (byte)((((UInt32)slot) >> 24) & 0xFF);
            __destination[__index++] = (byte)((((UInt32)slot) >> 16) & 0xFF);
            __destination[__index++] = (byte)((((UInt32)slot) >> 8) & 0xFF);
            __destination[__index++] = (byte)((((UInt32)slot) >> 0) & 0xFF);

            __destination[__index++] = (byte)((((UInt32)channel) >> 24) & 0xFF);
            __destination[__index++] = (byte)((((UInt32)channel) >> 16) & 0xFF);
            __destination[__index++] = (byte)((((UInt32)channel) >> 8) & 0xFF);
            __destination[__index++] = (byte)((((UInt32)channel) >> 0) & 0xFF);

            // The flag occupies a full word with three zero bytes first, so true packs as 00 00 00
            // 01.
            __destination[__index++] = 0x00;
            __destination[__index++] = 0x00;
            __destination[__index++] = 0x00;
            __destination[__index++] = (byte)(this.button_state ? 0x01 : 0x00);
        }

        #endregion -- IBAMarshalingClass implementation: Wire Marshaling --

        #region -- IBAJsonClass Implementation Methods --
        /// <summary>
        /// Encodes a SlotChannelMicButtonType object into a JsonNode
        /// </summary>
        public JsonNode ToJson()
        {
            // Keys match the field names; slot and channel become JSON numbers and button_state a
            // JSON boolean.
            var __outValue = new JsonObject
            {
				{ "slot", this.slot },
				{ "channel", this.channel },
				{ "button_state", this.button_state }
            };

            return __outValue;
        }
        /// <summary>
        /// Initializes a SlotChannelMicButtonType object from decoding a JsonNode into a SlotChannelMicButtonType 
        /// </summary>
        /// <param name="jvalue">JsonNode jvalue</param>
        public void FromJson(JsonNode jvalue)
        {
            // Fields are assigned one at a time, so if a later conversion throws, the earlier
            // fields already hold the new values.
            this.slot = (UInt32)jvalue["slot"];
            this.channel = (UInt32)jvalue["channel"];
            this.button_state = (bool)jvalue["button_state"];

        }
        #endregion IBAJsonClass Implementation Methods --
        
        #region Equality Methods
        /// <summary>
        ///  Determines whether two SlotChannelMicButtonType are equal
        /// </summary>
        /// <param name="__otherObj">Other SlotChannelMicButtonType to compare to</param>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            // A null argument is unequal.
            if (__otherObj == null) { return false; }
            
            // The cast throws InvalidCastException if the argument is another implementation of
            // the interface.
            SlotChannelMicButtonType __other = (SlotChannelMicButtonType)__otherObj;

            if (this.slot != __other.slot) { return false; }
            if (this.channel != __other.channel) { return false; }
            if (this.button_state != __other.button_state) { return false; }
            return true;
        }
        #endregion Equality Methods
    }
}

namespace Welvitec.CmdPipe.BOA2.BFMicDevice
{
    /// <summary>
    /// Same layout and rules as SlotChannelMicButtonType, with the third word carrying a mute flag
    /// instead of a button state.
    /// </summary>
    public sealed class SlotChannelMicMuteType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Slot and channel are unsigned 32-bit big-endian words on the wire.
        /// </summary>
        private UInt32 slot;
        private UInt32 channel;
        private bool muted;

        public SlotChannelMicMuteType()
        {
            this.slot = 0;
            this.channel = 0;
            this.muted = false;
        }

        public UInt32 Slot
        {
            get { return this.slot; }
            set { this.slot = value; }
        }

        public UInt32 Channel
        {
            get { return this.channel; }
            set { this.channel = value; }
        }

        public bool Muted
        {
            get { return this.muted; }
            set { this.muted = value; }
        }

        #region -- IBAMarshalingClass: Wire Marshaling --

        /// <summary>
        /// 4-byte length prefix plus three 4-byte words for slot, channel and muted.
        /// </summary>
        public int WireByteSize { get { return 16; } }

        public bool SizeIsConstant { get { return true; } }

        #endregion -- IBAMarshalingClass: Wire Marshaling --

        #region -- IBAObjectClass implementation: Type system --

        /// <summary>
        /// Returns type of object
        /// </summary>
        /// <returns>System.Type</returns>
        public System.Type ValueType()
        {
            return typeof(SlotChannelMicMuteType);
        }

        /// <summary>
        /// Returns the instance of the object (simply returns a reference to "this")
        /// </summary>
        public object AsValue()
        {
            return this;
        }
        #endregion -- IBAObjectClass implementation: Type system --


        #region -- IBAMarshalingClass implementation: Wire Marshaling --

        /// <summary>
        /// Unpacks from offset 0 with the array length as the limit; the advanced index is not
        /// returned.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int index = 0;
            return this.UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }

        /// <summary>
        /// __index is advanced past the record only when true is returned; __indexLimit is
        /// exclusive.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int index = __index;
            int structSize = 0;
            bool success = (index + 4 <= __indexLimit);

            if (success)
            {
                // A lead byte of 0x80 or more makes this negative, which the following size check
                // rejects.
                structSize = (__wireBytes[index] << 24) | (__wireBytes[index + 1] << 16) | (__wireBytes[index + 2] << 8) | __wireBytes[index + 3];
                index += 4;

                // The size counts its own prefix, so it must be above 4 and end at or before the
                // limit.
                if ((structSize <= 4) || ((__index + structSize) > __indexLimit))
                {
                    success = false;
                }
                else
                {
                    // Field reads are confined to the declared record from here on.
                    __indexLimit = __index + structSize;

                    if ((index + 4) <= __indexLimit)
                    {
                        slot = (UInt32)(__wireBytes[index] << 24) | (UInt32)(__wireBytes[index + 1] << 16) | (UInt32)(__wireBytes[index + 2] << 8) | (UInt32)(__wireBytes[index + 3] );
                        index += 4;

                    if ((index + 4) <= __indexLimit)
                    {
                        channel = (UInt32)(__wireBytes[index] << 24) | (UInt32)(__wireBytes[index + 1] << 16) | (UInt32)(__wireBytes[index + 2] << 8) | (UInt32)(__wireBytes[index + 3] );
                        index += 4;

                    if ((index + 4) <= __indexLimit)
                    {
                        // Any nonzero byte in the word means muted.
                        muted = ((__wireBytes[index + 3] | __wireBytes[index+2] | __wireBytes[index + 1] | __wireBytes[index]) != 0x00);
                        index += 4;

                    }
                    else
                    {
                        // A record declaring 12 bytes ends here, so slot and channel are read and
                        // muted keeps its earlier value.
                        success = (index == __indexLimit);
                    }

                    }
                    else
                    {
                        // A record declaring 8 bytes ends after slot and still succeeds.
                        success = (index == __indexLimit);
                    }

                    }
                    else
                    {
                        // Sizes of 5 to 7 cannot hold slot and do not end on a word boundary, so
                        // they fail.
                        success = (index == __indexLimit);
                    }

                }
            }
            if (success)
            {
				// A declared size larger than 16 is skipped in full, even though only the first 16
				// bytes are read.
				__index = __index + structSize;
            }

			return success;
        }

        public byte[] PackWireBytes()
        {
            // The array is exactly WireByteSize long, matching the 16 bytes written.
            byte[] _wireBytes = new byte[WireByteSize];
            int _wireIndex = 0;
            PackWireBytes(_wireBytes, ref _wireIndex, WireByteSize);
            return _wireBytes;
        }

        /// <summary>
        /// Needs 16 writable bytes from __index, which ends 16 further on.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // Prefix value is 16, the full record length including these four bytes.
            __destination[__index++] = (byte)((__structSize >> 24) & 0xFF);
            __destination[__index++] = (byte)((__structSize >> 16) & 0xFF);
            __destination[__index++] = (byte)((__structSize >> 8) & 0xFF);
            __destination[__index++] = (byte)((__structSize >> 0) & 0xFF);


            __destination[__index++] = (byte)((((UInt32)slot) >> 24) & 0xFF);
            __destination[__index++] = (byte)((((UInt32)slot) >> 16) & 0xFF);
            __destination[__index++] = (byte)((((UInt32)slot) >> 8) & 0xFF);
            __destination[__index++] = (byte)((((UInt32)slot) >> 0) & 0xFF);

            __destination[__index++] = (byte)((((UInt32)channel) >> 24) & 0xFF);
            __destination[__index++] = (byte)((((UInt32)channel) >> 16) & 0xFF);
            __destination[__index++] = (byte)((((UInt32)channel) >> 8) & 0xFF);
            __destination[__index++] = (byte)((((UInt32)channel) >> 0) & 0xFF);

            // Muted is written as a 32-bit word whose last byte is 1 for true and 0 for false.
            __destination[__index++] = 0x00;
            __destination[__index++] = 0x00;
            __destination[__index++] = 0x00;
            __destination[__index++] = (byte)(this.muted ? 0x01 : 0x00);
        }

        #endregion -- IBAMarshalingClass implementation: Wire Marshaling --

        #region -- IBAJsonClass Implementation Methods --
        /// <summary>
        /// Encodes a SlotChannelMicMuteType object into a JsonNode
        /// </summary>
        public JsonNode ToJson()
        {
            // JSON keys are slot, channel and muted, the last as a boolean.
            var __outValue = new JsonObject
            {
				{ "slot", this.slot },
				{ "channel", this.channel },
				{ "muted", this.muted }
            };

            return __outValue;
        }
        /// <summary>
        /// Initializes a SlotChannelMicMuteType object from decoding a JsonNode into a SlotChannelMicMuteType 
        /// </summary>
        /// <param name="jvalue">JsonNode jvalue</param>
        public void FromJson(JsonNode jvalue)
        {
            // Each key must be present and convertible; fields already assigned stay changed if a
            // later one fails.
            this.slot = (UInt32)jvalue["slot"];
            this.channel = (UInt32)jvalue["channel"];
            this.muted = (bool)jvalue["muted"];

        }
        #endregion IBAJsonClass Implementation Methods --
        
        #region Equality Methods
        /// <summary>
        ///  Determines whether two SlotChannelMicMuteType are equal
        /// </summary>
        /// <param name="__otherObj">Other SlotChannelMicMuteType to compare to</param>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            // Null never equals an instance.
            if (__otherObj == null) { return false; }
            
            // Throws InvalidCastException when given a different implementing type.
            SlotChannelMicMuteType __other = (SlotChannelMicMuteType)__otherObj;

            if (this.slot != __other.slot) { return false; }
            if (this.channel != __other.channel) { return false; }
            if (this.muted != __other.muted) { return false; }
            return true;
        }
        #endregion Equality Methods
    }
}
