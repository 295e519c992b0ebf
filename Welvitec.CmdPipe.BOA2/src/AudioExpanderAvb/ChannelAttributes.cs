/*
 * Holds four channel settings (an on flag, an unsigned level, a mute flag and an invert flag) and
 * converts them to and from three forms: a fixed 20-byte big-endian wire frame, a JSON object, and
 * a field-by-field equality check. The wire frame starts with a 4-byte length that counts itself,
 * followed by one 4-byte slot per field in declaration order. The private PackWireBytes writes
 * that layout and UnpackWireBytes reads it back, so the two must change together when a field is
 * added or reordered. All state lives in the four private fields, which the properties expose
 * without checks.
 */
using System;
using System.Text.Json.Nodes;
using Welvitec.Runtime;

namespace Welvitec.CmdPipe.BOA2.AudioExpanderAvb 
{
    public sealed class ChannelAttributes : IBAWireStructMarshalingClass, 
        IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// These fields keep their previous values when an incoming frame ends before reaching
        /// them, so a short frame overwrites only a leading part of them.
        /// </summary>
        private bool audioOn;
        private uint scaledFactorLevel;
        private bool mute;
        private bool invert;

        // --- Constructors ---
        public ChannelAttributes()
        {
            this.audioOn = false;
            this.scaledFactorLevel = 0;
            this.mute = false;
            this.invert = false;
        }

        // --- Properties ---
        public bool AudioOn
        {
            get { return this.audioOn; }
            set { this.audioOn = value; }
        }

        public uint ScaledFactorLevel
        {
            get { return this.scaledFactorLevel; }
            set { this.scaledFactorLevel = value; }
        }

        public bool Mute
        {
            get { return this.mute; }
            set { this.mute = value; }
        }

        public bool Invert
        {
            get { return this.invert; }
            set { this.invert = value; }
        }

        // --- IBAMarshalingClass Methods ---
        public int WireByteSize
        {
            // This is 4 header bytes plus four 4-byte slots, so 4 + 16 = 20; packing writes
            // exactly this many bytes and puts this number into the header.
            get { return 20; }
        }

        public bool SizeIsConstant
        {
            get { return true; }
        }

        public Type ValueType()
        {
            return typeof(ChannelAttributes);
        }

        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Parses a frame from offset 0 and treats the whole array as the allowed range; the
        /// advanced index is discarded.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Reads one frame at __index without reading past __indexLimit. On success __index moves
        /// forward by the frame's declared size, not by the bytes actually read, so a longer frame
        /// carrying extra trailing bytes is skipped whole; on failure __index is left unchanged.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            // 4 byte frame size
            int __frameIndex = __index;
            int __structSize = 0;
            // At least the 4 header bytes must fit, otherwise nothing is read and false is
            // returned.
            bool __rc = __frameIndex + 4 <= __indexLimit;

            if (__rc)
            {
                __structSize = (int)(((int)(__wireBytes[__frameIndex] & 0x000000ff) << 24)
                            | ((__wireBytes[1+__frameIndex] << 16) & 0x00ff0000)
                            | ((__wireBytes[2+__frameIndex] << 8) & 0x0000ff00)
                            | (__wireBytes[3+__frameIndex] & 0x000000ff));
                __frameIndex = __frameIndex + 4;

                // The declared size must exceed the header alone and the whole frame must lie
                // inside the caller's range; for example, size 20 at index 10 needs a limit of at
                // least 30.
                if ((__structSize > 4) && (__index + __structSize <= __indexLimit))
                {
                    // From here on the limit is the end of this frame, so no field is read from
                    // bytes that follow it.
                    __indexLimit = __index + __structSize;

                    // Each field is read only if 4 bytes remain. With fewer left, the frame counts
                    // as valid only when exactly zero remain, so a frame that stops after any
                    // whole field succeeds while one with 1 to 3 stray bytes fails; in both cases
                    // fields already read stay overwritten.
                    if (__frameIndex + 4 > __indexLimit)
                    {
                        __rc = __frameIndex == __indexLimit;
                    }
                    else
                    {
                        // bool : label : AudioOn
                        this.audioOn = ((__wireBytes[(__frameIndex)] != 0) 
                            || (__wireBytes[1+(__frameIndex)] != 0) 
                            || (__wireBytes[2+(__frameIndex)] != 0) 
                            || (__wireBytes[3+(__frameIndex)] != 0));
                        // The flag just read is true if any of its four bytes is nonzero, so 00 00
                        // 01 00 reads as true even though packing only ever sets the last byte.
                        __frameIndex = __frameIndex + 4;
                        if (__frameIndex + 4 > __indexLimit)
                        {
                            __rc = __frameIndex == __indexLimit;
                        }
                        else
                        {
                            // unsignedInt : label : ScaledFactorLevel
                            this.scaledFactorLevel = (uint)((uint)(__wireBytes[(__frameIndex)] & 0x000000ff) << 24) 
                                        | (uint)((__wireBytes[1+(__frameIndex)] << 16) & 0x00ff0000) 
                                        | (uint)((__wireBytes[2+(__frameIndex)] << 8) & 0x0000ff00) 
                                        | (uint)(__wireBytes[3+(__frameIndex)] & 0x000000ff);
                            // The level was assembled most significant byte first, e.g. 00 00 01
                            // 2C gives 300.
                            __frameIndex = __frameIndex + 4;
                            if (__frameIndex + 4 > __indexLimit)
                            {
                                __rc = __frameIndex == __indexLimit;
                            }
                            else
                            {
                                // bool : label : Mute
                                this.mute = ((__wireBytes[(__frameIndex)] != 0) 
                                    || (__wireBytes[1+(__frameIndex)] != 0) 
                                    || (__wireBytes[2+(__frameIndex)] != 0) 
                                    || (__wireBytes[3+(__frameIndex)] != 0));
                                __frameIndex = __frameIndex + 4;
                                if (__frameIndex + 4 > __indexLimit)
                                {
                                    __rc = __frameIndex == __indexLimit;
                                }
                                else
                                {
                                    // bool : label : Invert
                                    this.invert = ((__wireBytes[(__frameIndex)] != 0) 
                                        || (__wireBytes[1+(__frameIndex)] != 0) 
                                        || (__wireBytes[2+(__frameIndex)] != 0) 
                                        || (__wireBytes[3+(__frameIndex)] != 0));
                                    __frameIndex = __frameIndex + 4;
                                }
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
                // Advancing by __structSize keeps the caller aligned with the sender's frame
                // boundaries even when fewer or more bytes were consumed here.
                __index = __index + __structSize;
            }

            return __rc;
        }

        /// <summary>
        /// Returns a fresh 20-byte array holding exactly one frame.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int __structSize = this.WireByteSize;
            byte[] __wireBytes = new byte[__structSize];
            int __index = 0;
            this.PackWireBytes(__wireBytes, ref __index, __structSize);
            return __wireBytes;
        }

        /// <summary>
        /// Writes the frame at __index and advances it by 20, so the caller must provide 20 bytes
        /// of room from __index.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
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

            // Example: audioOn true, level 0x01020304, mute false and invert true pack as 00 00 00
            // 14 | 00 00 00 01 | 01 02 03 04 | 00 00 00 00 | 00 00 00 01; each flag fills a whole
            // 4-byte slot with its value in the last byte.
            __destination[__index++] = (byte)(0);
            __destination[__index++] = (byte)(0);
            __destination[__index++] = (byte)(0);
            __destination[__index++] = (byte)(this.audioOn ? 1 : 0);
            // Masking with the sign-extended 0xff000000 and shifting by 24 leaves the top byte, so
            // the level goes out most significant byte first.
            __destination[__index++] = (byte)((this.scaledFactorLevel & unchecked((int)(0xff000000))) >> 24);
            __destination[__index++] = (byte)((this.scaledFactorLevel & 0x00ff0000) >> 16);
            __destination[__index++] = (byte)((this.scaledFactorLevel & 0x0000ff00) >> 8);
            __destination[__index++] = (byte)(this.scaledFactorLevel & 0x000000ff);
            __destination[__index++] = (byte)(0);
            __destination[__index++] = (byte)(0);
            __destination[__index++] = (byte)(0);
            __destination[__index++] = (byte)(this.mute ? 1 : 0);
            __destination[__index++] = (byte)(0);
            __destination[__index++] = (byte)(0);
            __destination[__index++] = (byte)(0);
            __destination[__index++] = (byte)(this.invert ? 1 : 0);
        }

        // --- IBAJsonClass Methods ---
        public JsonNode ToJson()
        {
            // FromJson reads back these same four keys, so renaming one here breaks
            // round-tripping.
            return new JsonObject
            {
                { "audioOn", this.audioOn },
                { "scaledFactorLevel", this.scaledFactorLevel },
                { "mute", this.mute },
                { "invert", this.invert }
            };
        }

        /// <summary>
        /// Overwrites all four fields from the keys ToJson writes; each conversion expects its key
        /// to be present with a JSON value of the matching type.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            this.audioOn = (bool)jvalue["audioOn"]!;
            this.scaledFactorLevel = (uint)jvalue["scaledFactorLevel"]!;
            this.mute = (bool)jvalue["mute"]!;
            this.invert = (bool)jvalue["invert"]!;
        }

        // --- IBAObjectClass Methods ---
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            // A null argument is never equal.
            if (__otherObj == null)
            {
                return false;
            }

            // The cast requires the other object to be this same ChannelAttributes type; any other
            // implementation of the interface throws InvalidCastException instead of returning
            // false.
            var __typedObj = (ChannelAttributes)__otherObj;

            // Fields are compared in declaration order and the first mismatch ends the check.
            if (this.audioOn.Equals(__typedObj.audioOn) == false)
            {
                return false;
            }
            if (this.scaledFactorLevel.Equals(__typedObj.scaledFactorLevel) == false)
            {
                return false;
            }
            if (this.mute.Equals(__typedObj.mute) == false)
            {
                return false;
            }
            if (this.invert.Equals(__typedObj.invert) == false)
            {
                return false;
            }

            return true;
        }
    }
}
