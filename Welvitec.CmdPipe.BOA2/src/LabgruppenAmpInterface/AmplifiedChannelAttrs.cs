/*
 * Holds the settings of one amplified channel and converts them to and from a big-endian wire
 * struct and a JSON object. The settings are three float levels, mute and invert flags, a float
 * threshold, a failover input number and a text name. The wire struct begins with a 4-byte size
 * prefix that counts itself, then seven 4-byte fields in declaration order, then the name as a
 * 4-byte length, UTF-8 bytes and a zero byte. Because the name varies in length, WireByteSize is
 * recomputed from channelName on every read and SizeIsConstant is false.
 */
using System;
using System.Text;
using System.Text.Json.Nodes;
using System.Collections.Generic;
using System.Linq;

namespace Welvitec.CmdPipe.BOA2.LabgruppenAmpInterface
{
    /* WSC:
     * typedef struct
     * {
     *     WireSize   size;
     *     Float32    level;
     *     Float32    minLevel;
     *     Float32    maxLevel;
     *     Boolean    mute;
     *     Boolean    invert;
     *     Float32    apdThreshold;
     *     UInt32     failoverInputChannel;
     *     WireString channelName;
     * } AmplifiedChannelAttrs_t;
     */
    public sealed class AmplifiedChannelAttrs : IBAWireStructMarshalingClass,IBAJsonClass,IBAObjectClass
    {
        /// <summary>
        /// Fields are listed in the order they appear on the wire, which is the order both the
        /// packer and the unpacker walk.
        /// </summary>
        private float     level;
        private float     minLevel;
        private float     maxLevel;
        private Boolean   mute;
        private Boolean   invert;
        private float     apdThreshold;
        private uint      failoverInputChannel;
        /// <summary>
        /// Must stay non-null, because WireByteSize and the packer pass it to
        /// Encoding.UTF8.GetBytes, which throws ArgumentNullException on null.
        /// </summary>
        private string    channelName;
    
        public AmplifiedChannelAttrs ()
        {
            this.level = (float)0;
            this.minLevel = (float)0;
            this.maxLevel = (float)0;
            this.mute = false;
            this.invert = false;
            this.apdThreshold = (float)0;
            this.failoverInputChannel = 0;
            // Starts empty, so a fresh instance packs to 37 bytes: 32 plus a 4-byte length and a
            // lone zero byte.
            this.channelName = string.Empty;
        }
    
        public float Level 
        {
            get => level; 
            set => this.level = value;
        }

        public float MinLevel 
        {
            get => minLevel; 
            set => this.minLevel = value;
        }

        public float MaxLevel 
        {
            get => maxLevel; 
            set => this.maxLevel = value;
        }

        public bool Mute 
        {
            get => mute; 
            set => this.mute = value;
        }

        public bool Invert 
        {
            get => invert; 
            set => this.invert = value;
        }

        public float ApdThreshold 
        {
            get => apdThreshold; 
            set => this.apdThreshold = value;
        }

        public uint FailoverInputChannel 
        {
            get => failoverInputChannel; 
            set => this.failoverInputChannel = value;
        }

        public string ChannelName 
        {
            get => channelName; 
            set => this.channelName = value;
        }
    
        /// <summary>
        /// 32 covers the size prefix and the seven 4-byte fields. The name adds its UTF-8 byte
        /// count, a 4-byte length and the terminating zero. For "Ch1" this is 32 + 3 + 4 + 1 = 40,
        /// and a non-ASCII character adds more than one byte.
        /// </summary>
        public int WireByteSize => 32 + (Encoding.UTF8.GetBytes (channelName).Length + sizeof(uint) + 1);
        
        public bool SizeIsConstant    => false;
        public Type ValueType ()      => typeof(AmplifiedChannelAttrs);
        public Object AsValue ()      => this;     // No wrapping needed here.
        
        /// <summary>
        /// Unpacks from offset 0 using the whole array as the limit, and discards the advanced
        /// index.
        /// </summary>
        public bool UnpackWireBytes (Byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes (__wireBytes, ref __index, __wireBytes.Length);
        }
        
        /// <summary>
        /// Decodes one struct at __index within __indexLimit, assigning each field as soon as it is
        /// read, and on success advances __index by the declared struct size. A false result can
        /// leave earlier fields already overwritten.
        /// </summary>
        public bool UnpackWireBytes (Byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            var __scanStartIndex = __index;
            int     __structSize = 0;
            bool    __success    = (__scanStartIndex+4) <= __indexLimit;
        
            if (__success)
            {
                // Reads the size prefix big-endian. A leading byte of 0x80 or more yields a
                // negative int, which the next test rejects.
                __structSize = ((__wireBytes [__scanStartIndex+0] <<  24) 
                            |   (__wireBytes [__scanStartIndex+1] <<  16)
                            |   (__wireBytes [__scanStartIndex+2] <<   8)
                            |    __wireBytes [__scanStartIndex+3]);
                __scanStartIndex += 4;
                
                // Rejects a prefix too small to hold any field, or one that runs past the caller's
                // limit, before any field is touched.
                if ((__structSize <= 4) || ((__index + __structSize) > __indexLimit))
                {
                    __success = false;  // Not enough data to unpack or not this kind of struct.
                }
                else
                {
                    __indexLimit = (__index + __structSize);       // Don't scan beyond the end of the struct.
        
                    // Each float is gathered into a temporary array with its four wire bytes
                    // reversed before BitConverter.ToSingle. On a little-endian host this reads
                    // the wire value most significant byte first, like the integer fields.
                    if ((__scanStartIndex + 4) <= __indexLimit)
                    {
                        { byte[] b = {__wireBytes[__scanStartIndex+3], __wireBytes[__scanStartIndex+2], __wireBytes[__scanStartIndex+1], __wireBytes[__scanStartIndex+0]}; level = BitConverter.ToSingle(b, 0); }
                        __scanStartIndex += 4;
                        if ((__scanStartIndex + 4) <= __indexLimit)
                        {
                            { byte[] b = {__wireBytes[__scanStartIndex+3], __wireBytes[__scanStartIndex+2], __wireBytes[__scanStartIndex+1], __wireBytes[__scanStartIndex+0]}; minLevel = BitConverter.ToSingle(b, 0); }
                            __scanStartIndex += 4;
                            if ((__scanStartIndex + 4) <= __indexLimit)
                            {
                                { byte[] b = {__wireBytes[__scanStartIndex+3], __wireBytes[__scanStartIndex+2], __wireBytes[__scanStartIndex+1], __wireBytes[__scanStartIndex+0]}; maxLevel = BitConverter.ToSingle(b, 0); }
                                __scanStartIndex += 4;
                                if ((__scanStartIndex + 4) <= __indexLimit)
                                {
                                    // A boolean takes a full 4-byte word and any nonzero value is
                                    // true. So 00 00 01 00 decodes as true, even though the packer
                                    // only ever writes 0 or 1 in the last byte.
                                    mute = (UInt32)( (__wireBytes[__scanStartIndex+0] <<  24) | (__wireBytes[__scanStartIndex+1] <<  16) |
                                     (__wireBytes[__scanStartIndex+2] <<   8) | (__wireBytes[__scanStartIndex+3]) ) != 0;
                                    __scanStartIndex += 4;
                                    if ((__scanStartIndex + 4) <= __indexLimit)
                                    {
                                        invert = (UInt32)( (__wireBytes[__scanStartIndex+0] <<  24) | (__wireBytes[__scanStartIndex+1] <<  16) |
                                         (__wireBytes[__scanStartIndex+2] <<   8) | (__wireBytes[__scanStartIndex+3]) ) != 0;
                                        __scanStartIndex += 4;
                                        if ((__scanStartIndex + 4) <= __indexLimit)
                                        {
                                            { byte[] b = {__wireBytes[__scanStartIndex+3], __wireBytes[__scanStartIndex+2], __wireBytes[__scanStartIndex+1], __wireBytes[__scanStartIndex+0]}; apdThreshold = BitConverter.ToSingle(b, 0); }
                                            __scanStartIndex += 4;
                                            if ((__scanStartIndex + 4) <= __indexLimit)
                                            {
                                                failoverInputChannel = ((uint)__wireBytes [__scanStartIndex+0] <<  24) 
                                                   |      ((uint)__wireBytes [__scanStartIndex+1] <<  16)
                                                   |      ((uint)__wireBytes [__scanStartIndex+2] <<   8)
                                                   |       (uint)__wireBytes [__scanStartIndex+3];
                                                __scanStartIndex += 4;
                                                // Every field up to here follows the same rule: if
                                                // fewer than 4 bytes remain, success requires the
                                                // scan to sit exactly at the struct end. A size of
                                                // 32 therefore ends after failoverInputChannel and
                                                // leaves channelName unchanged.
                                                if ((__scanStartIndex + 4) <= __indexLimit)
                                                {
                                                    // The length counts the terminating zero as well as
                                                    // the text, so "Ch1" arrives as 4.
                                                    var channelName_clength = ((uint)__wireBytes [__scanStartIndex+0] <<  24) 
                                                            |                 ((uint)__wireBytes [__scanStartIndex+1] <<  16)
                                                            |                 ((uint)__wireBytes [__scanStartIndex+2] <<   8)
                                                            |                  (uint)__wireBytes [__scanStartIndex+3];
                                                    __scanStartIndex += 4;
                                                    // int plus uint is evaluated as long, so a huge
                                                    // length cannot wrap. Once the length is present its
                                                    // bytes must all fit, and a short struct fails here
                                                    // instead of being accepted at a boundary.
                                                    if ((__scanStartIndex + channelName_clength ) <= __indexLimit)
                                                    {
                                                        // Decode the UTF8 data from a slice of bytes with no terminating element.
                                                        if (channelName_clength > 1)
                                                        {
                                                            // Decodes all but the last counted byte, which is
                                                            // the terminator; that byte is skipped without being
                                                            // checked.
                                                            channelName = Encoding.UTF8.GetString (__wireBytes, __scanStartIndex, (int)(channelName_clength-1));
                                                        }
                                                        else
                                                        {
                                                            // A length of 0 or 1 means no text, which gives an
                                                            // empty name.
                                                            channelName = string.Empty;
                                                        }
                                                        // Moves past the full counted length, terminator
                                                        // included.
                                                        __scanStartIndex += (int)channelName_clength;
                                                    }
                                                    else __success = false;
                                                }
                                                else __success = (__scanStartIndex == __indexLimit);
                                            }
                                            else __success = (__scanStartIndex == __indexLimit);
                                        }
                                        else __success = (__scanStartIndex == __indexLimit);
                                    }
                                    else __success = (__scanStartIndex == __indexLimit);
                                }
                                else __success = (__scanStartIndex == __indexLimit);
                            }
                            else __success = (__scanStartIndex == __indexLimit);
                        }
                        else __success = (__scanStartIndex == __indexLimit);
                    }
                    else __success = (__scanStartIndex == __indexLimit);
                }
            }
        
            if (__success)
            {   // Indicate that we have have consumd the struct.
                // Advances by the declared size, so any bytes after the name that this class does
                // not decode are skipped. On failure __index stays put.
                __index += __structSize;
            }
        
            return __success;
        }
        
        public Byte[] PackWireBytes ()
        {
            // WireByteSize is evaluated once here and used both for the array length and as the
            // prefix the packer writes.
            int __structSize = WireByteSize;
            var __wireBytes = new Byte[__structSize];
            int __index     = 0;
            
            PackWireBytes (__wireBytes, ref __index, __structSize);
            return __wireBytes;
        }
    
        // Below we always pack the full extent of any local struct data.
        public void PackWireBytes (Byte[] __destination, ref int __index)
        {
            // The destination needs WireByteSize free bytes from __index. Too few throws
            // IndexOutOfRangeException after part of the struct has been written.
            PackWireBytes (__destination, ref __index, WireByteSize);
        }
        
        /// <summary>
        /// Writes the prefix, the seven fixed fields and the name in wire order. When __structSize
        /// equals WireByteSize, this advances __index by exactly that many bytes.
        /// </summary>
        private void PackWireBytes (Byte[] __destination, ref int __index, int __structSize)
        {
            /* Write size first. */
            __destination [__index++] = (Byte)(((UInt32) __structSize >> 24) & 0xFF); 
            __destination [__index++] = (Byte)(((UInt32) __structSize >> 16) & 0xFF); 
            __destination [__index++] = (Byte)(((UInt32) __structSize >>  8) & 0xFF); 
            __destination [__index++] = (Byte)(((UInt32) __structSize      ) & 0xFF); 
    
            /* Convert floating-point as bytes using agnostic method. */
            { byte[] b = BitConverter.GetBytes (level); __destination [__index+0] = b [3]; __destination [__index+1] = b [2]; __destination [__index+2] = b [1]; __destination [__index+3] = b [0]; }
            // The float writes use fixed offsets from __index rather than post-increment, so the
            // index is moved separately after each one. Each write emits BitConverter's bytes in
            // reverse, the inverse of the unpacker's swap.
            __index += 4;
    
            /* Convert floating-point as bytes using agnostic method. */
            { byte[] b = BitConverter.GetBytes (minLevel); __destination [__index+0] = b [3]; __destination [__index+1] = b [2]; __destination [__index+2] = b [1]; __destination [__index+3] = b [0]; }
            __index += 4;
    
            /* Convert floating-point as bytes using agnostic method. */
            { byte[] b = BitConverter.GetBytes (maxLevel); __destination [__index+0] = b [3]; __destination [__index+1] = b [2]; __destination [__index+2] = b [1]; __destination [__index+3] = b [0]; }
            __index += 4;
    
            /* Convert boolean for wire transmission */
            __destination [__index+0] = 0;
            __destination [__index+1] = 0;
            __destination [__index+2] = 0;
            __destination [__index+3] = (Byte)(mute ? 1 : 0);
            // A boolean fills a whole word: three zero bytes, then 1 or 0.
            __index          += 4;   // Advance...
    
            /* Convert boolean for wire transmission */
            __destination [__index+0] = 0;
            __destination [__index+1] = 0;
            __destination [__index+2] = 0;
            __destination [__index+3] = (Byte)(invert ? 1 : 0);
            __index          += 4;   // Advance...
    
            /* Convert floating-point as bytes using agnostic method. */
            { byte[] b = BitConverter.GetBytes (apdThreshold); __destination [__index+0] = b [3]; __destination [__index+1] = b [2]; __destination [__index+2] = b [1]; __destination [__index+3] = b [0]; }
            __index += 4;
    
            /* Packing member 'failoverInputChannel' (endian-agnostic method) */
            __destination [__index++] = (Byte)((failoverInputChannel >> 24) & 0xFF); 
            // failoverInputChannel is written most significant byte first, matching how the
            // unpacker reassembles it.
            __destination [__index++] = (Byte)((failoverInputChannel >> 16) & 0xFF); 
            __destination [__index++] = (Byte)((failoverInputChannel >>  8) & 0xFF); 
            __destination [__index++] = (Byte)((failoverInputChannel      ) & 0xFF); 
    
            // Packed encoding for UTF-8 text (with terminating zero byte written)
            {
                // Encodes the name again. Its byte count must match the one WireByteSize used for
                // the prefix and the buffer size.
                var __encoded = Encoding.UTF8.GetBytes(channelName);
                // The stored length includes the zero byte written below.
                var t_clength = __encoded.Length+1;
                __destination [__index++]  = (Byte)((t_clength >> 24) & 0xFF);
                __destination [__index++]  = (Byte)((t_clength >> 16) & 0xFF);
                __destination [__index++]  = (Byte)((t_clength >>  8) & 0xFF);
                __destination [__index++]  = (Byte)((t_clength      ) & 0xFF);
                __encoded.CopyTo(__destination, __index);
                __index += __encoded.Length;
                // Terminating zero, counted in t_clength and skipped by the unpacker.
                __destination [__index++] = 0x00;
            }
    
        }
    
        /// <summary>
        /// Builds a new JsonObject with every field under its own name. Floats and the uint are
        /// stored as numbers and the flags as JSON booleans.
        /// </summary>
        public JsonNode ToJson ()
        {
            var __node = new JsonObject();
    
            /* Writing 'level' as floating-point. */
            __node.Add ("level", this.level);
            
            /* Writing 'minLevel' as floating-point. */
            __node.Add ("minLevel", this.minLevel);
            
            /* Writing 'maxLevel' as floating-point. */
            __node.Add ("maxLevel", this.maxLevel);
            
            /* Writing 'mute' as Boolean */
            __node.Add ("mute", this.mute);
            
            /* Writing 'invert' as Boolean */
            __node.Add ("invert", this.invert);
            
            /* Writing 'apdThreshold' as floating-point. */
            __node.Add ("apdThreshold", this.apdThreshold);
            
            /* Writing 'failoverInputChannel' as unsigned integer. */
            __node.Add ("failoverInputChannel", this.failoverInputChannel);
            
            __node.Add("channelName", channelName);
            
            return (JsonNode)__node;
        }
    
        /// <summary>
        /// Reads keys in field order and casts each one directly. A missing key or a wrong JSON
        /// type throws, leaving the fields before it already overwritten.
        /// </summary>
        public void FromJson (JsonNode jvalue)
        {
            this.level = (float) jvalue["level"];
            this.minLevel = (float) jvalue["minLevel"];
            this.maxLevel = (float) jvalue["maxLevel"];
            this.mute = (Boolean) jvalue["mute"];
            this.invert = (Boolean) jvalue["invert"];
            this.apdThreshold = (float) jvalue["apdThreshold"];
            this.failoverInputChannel = (System.UInt32) jvalue["failoverInputChannel"];
            this.channelName = (string) jvalue["channelName"];
        }
        
    
        /// <summary>
        /// Compares all eight fields. A null argument returns false, and an argument of another
        /// class throws InvalidCastException at the cast.
        /// </summary>
        public bool ValueEquals (IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj is null)
            {
                return false;
            }
            
            var __other = (AmplifiedChannelAttrs) __otherObj;
            // Float fields are compared with !=. A NaN level therefore makes an instance unequal
            // even to itself, while 0.0 and -0.0 compare equal.
            if (this.level != __other.level)
                return false;
            if (this.minLevel != __other.minLevel)
                return false;
            if (this.maxLevel != __other.maxLevel)
                return false;
            if (this.mute != __other.mute)
                return false;
            if (this.invert != __other.invert)
                return false;
            if (this.apdThreshold != __other.apdThreshold)
                return false;
            if (this.failoverInputChannel != __other.failoverInputChannel)
                return false;
            // String != compares ordinally, character by character.
            if (this.channelName != __other.channelName)
                return false;
            return true;
        }
    }  /* class AmplifiedChannelAttrs */
} /* namespace Welvitec.CmdPipe.BOA2.LabgruppenAmpInterface */
