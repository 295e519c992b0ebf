/*
 * Holds the settings of one video input and converts them to and from a big-endian,
 * length-prefixed wire block, a JSON object, and a field-by-field value comparison. Packing writes
 * a 4-byte total size taken from WireByteSize. It then writes each scalar as a 4-byte word, the
 * nested bandwidth block through its own packer, and two counted lists of limiter structs.
 * Unpacking reads the same order back and stops cleanly at any field boundary the size header
 * reaches. The nested block and both lists are created once in the constructor, so unpacking and
 * FromJson fill them in place and append list items rather than replacing them. Each list has its
 * own copy of the unpack, pack, JSON and compare helpers, and the copies work the same way.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using Welvitec.Common;
using Welvitec.CmdPipe.BOA2.AVBlockCommon;
using Welvitec.CmdPipe.BOA2.EdidDefs;

namespace Welvitec.CmdPipe.BOA2.AVInputInterface
{
    /// <summary>
    /// The property setters write straight to the fields with no range checks, so any enum value
    /// can be stored and later packed as its 32-bit number, including one with no named member.
    /// </summary>
    public sealed class VideoAttributes : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Starts every enum at its INVALID_ member, flags off, floats at zero and both lists
        /// empty. A fresh object therefore packs to 68 bytes: the 60-byte fixed part plus a 4-byte
        /// zero count for each list.
        /// </summary>
        public VideoAttributes()
        {
            videoMute = false;
            embeddedAudioMute = false;
            videoFreeze = false;
            testPattern = TestPattern.INVALID_TESTPATTERN;
            videoSource = VideoSourceControl.INVALID_VIDEOSOURCECONTROL;
            hdcpCapable = HDCPCapability.INVALID_HDCPCAPABILITY;
            bandwidthAttrs = new VideoBandwidthConfigAttrs();
            deInterlace = DeInterlacing.INVALID_DEINTERLACING;
            bandwidthLimit = 0f;
            embeddedAudioThreshold = 0f;
            hdcpEnable = false;
            hdmiEdidLimiters = new List<EdidLimiterStruct>();
            dpEdidLimiters = new List<EdidLimiterStruct>();
        }

        public bool VideoMute
        {
            get { return videoMute; }
            set { videoMute = value; }
        }

        public bool EmbeddedAudioMute
        {
            get { return embeddedAudioMute; }
            set { embeddedAudioMute = value; }
        }

        public bool VideoFreeze
        {
            get { return videoFreeze; }
            set { videoFreeze = value; }
        }

        public TestPattern TestPattern
        {
            get { return testPattern; }
            set { testPattern = value; }
        }

        public VideoSourceControl VideoSource
        {
            get { return videoSource; }
            set { videoSource = value; }
        }

        public HDCPCapability HdcpCapable
        {
            get { return hdcpCapable; }
            set { hdcpCapable = value; }
        }

        /// <summary>
        /// Getter only because the nested block is readonly; callers change it through its own
        /// members, and the same instance is always packed, compared and serialized.
        /// </summary>
        public VideoBandwidthConfigAttrs BandwidthAttrs
        {
            get { return bandwidthAttrs; }
        }

        public DeInterlacing DeInterlace
        {
            get { return deInterlace; }
            set { deInterlace = value; }
        }

        public float BandwidthLimit
        {
            get { return bandwidthLimit; }
            set { bandwidthLimit = value; }
        }

        public float EmbeddedAudioThreshold
        {
            get { return embeddedAudioThreshold; }
            set { embeddedAudioThreshold = value; }
        }

        public bool HdcpEnable
        {
            get { return hdcpEnable; }
            set { hdcpEnable = value; }
        }

        /// <summary>
        /// Returns the live list, not a copy, so items added here are packed, compared and
        /// serialized; unpacking and FromJson append to it without clearing it first.
        /// </summary>
        public List<EdidLimiterStruct> HdmiEdidLimiters
        {
            get { return hdmiEdidLimiters; }
        }

        /// <summary>
        /// Same live-list rule as HdmiEdidLimiters; on the wire this list comes after the HDMI one.
        /// </summary>
        public List<EdidLimiterStruct> DpEdidLimiters
        {
            get { return dpEdidLimiters; }
        }

        /// <summary>
        /// Adds each list's 4-byte count and 14 bytes per element to the fixed part. The 60 is the
        /// 4-byte header plus ten 4-byte scalars (44), leaving 16 for the nested bandwidth block,
        /// so the header is right only while that block and each limiter pack exactly those sizes.
        /// Example: two HDMI limiters and no DP limiters give 60 + (4 + 28) + (4 + 0) = 96.
        /// </summary>
        public int WireByteSize
        {
            get
            {
                return  60 /*constant part*/ 
                        + (4 + hdmiEdidLimiters.Count * 14) /*sequence part*/
                        + (4 + dpEdidLimiters.Count * 14) /*sequence part*/;
            }
        }

        /// <summary>
        /// False because the two lists change the size, so callers must ask WireByteSize for each
        /// instance.
        /// </summary>
        public bool SizeIsConstant
        {
            get { return false; }
        }

        public Type ValueType()
        {
            return typeof(VideoAttributes);
        }

        /// <summary>
        /// Hands back this same instance, so changes made through the returned object change this
        /// one.
        /// </summary>
        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Parses a block that starts at offset 0, using the whole array length as the limit; the
        /// advanced index is local and discarded.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int i = 0;
            return UnpackWireBytes(__wireBytes, ref i, __wireBytes.Length);
        }

        /// <summary>
        /// Reads the block at __index without going past __indexLimit. The while loop runs once,
        /// and each check breaks out with a verdict. On success __index moves by the header's
        /// structSize, not by the bytes actually read, so trailing fields this reader does not
        /// handle are skipped. On failure __index is unchanged, but fields read before the failure
        /// are already overwritten.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {   
            int currentIndex = __index;
            uint structSize = 0;
            // The 4-byte size header must fit; otherwise the loop never runs and false is
            // returned.
            bool success = currentIndex + 4 <= __indexLimit;
            while (success)
            {
                structSize = (uint)__wireBytes[currentIndex] << 24 | (uint)__wireBytes[currentIndex + 1] << 16 
                            | (uint)__wireBytes[currentIndex + 2] << 8 | __wireBytes[currentIndex + 3];
                currentIndex = currentIndex + 4;
                // A size of 4 or less holds no field, and a size running past the caller's limit
                // is rejected. Adding int and uint widens to long in C#, so a huge size cannot
                // wrap round and pass this test.
                if (structSize <= 4 || __index + structSize > __indexLimit)
                {   
                    success = false;
                    break;
                }
                // Narrows the limit to this block's end so field reads and nested parsers stay
                // inside it. Example: __index 10 and size 96 give a limit of 106.
                __indexLimit = __index + (int)structSize;

                // Every scalar field uses this pattern: if fewer than 4 bytes remain, the block is
                // accepted only when it ends exactly here. In that case all later fields keep the
                // values they had before the call. A block ending 1 to 3 bytes into a field fails.
                if (currentIndex + 4 > __indexLimit) 
                {
                    success = (currentIndex == __indexLimit);
                    break;
                }
                // Any nonzero byte in the word counts as true; the packer only writes 0 or 1 in
                // the last byte.
                videoMute = (__wireBytes[currentIndex] != 0 || __wireBytes[currentIndex + 1] != 0
                            || __wireBytes[currentIndex + 2] != 0 || __wireBytes[currentIndex + 3] != 0);
                currentIndex = currentIndex + 4;

                if (currentIndex + 4 > __indexLimit) 
                {
                    success = (currentIndex == __indexLimit);
                    break;
                }
                embeddedAudioMute = (__wireBytes[currentIndex] != 0 || __wireBytes[currentIndex + 1] != 0
                            || __wireBytes[currentIndex + 2] != 0 || __wireBytes[currentIndex + 3] != 0);
                currentIndex = currentIndex + 4;

                if (currentIndex + 4 > __indexLimit) 
                {
                    success = (currentIndex == __indexLimit);
                    break;
                }
                videoFreeze = (__wireBytes[currentIndex] != 0 || __wireBytes[currentIndex + 1] != 0
                            || __wireBytes[currentIndex + 2] != 0 || __wireBytes[currentIndex + 3] != 0);
                currentIndex = currentIndex + 4;

                if (currentIndex + 4 > __indexLimit) 
                {
                    success = (currentIndex == __indexLimit);
                    break;
                }
                // Enum words are assembled big-endian into a signed int and cast without
                // validation, so a number with no named member is stored as it is.
                testPattern = (TestPattern)(__wireBytes[currentIndex] << 24 | __wireBytes[currentIndex + 1] << 16 
                            | __wireBytes[currentIndex + 2] << 8 | __wireBytes[currentIndex + 3]);
                currentIndex = currentIndex + 4;

                if (currentIndex + 4 > __indexLimit) 
                {
                    success = (currentIndex == __indexLimit);
                    break;
                }
                videoSource = (VideoSourceControl)(__wireBytes[currentIndex] << 24 | __wireBytes[currentIndex + 1] << 16 
                            | __wireBytes[currentIndex + 2] << 8 | __wireBytes[currentIndex + 3]);
                currentIndex = currentIndex + 4;

                if (currentIndex + 4 > __indexLimit) 
                {
                    success = (currentIndex == __indexLimit);
                    break;
                }
                hdcpCapable = (HDCPCapability)(__wireBytes[currentIndex] << 24 | __wireBytes[currentIndex + 1] << 16 
                            | __wireBytes[currentIndex + 2] << 8 | __wireBytes[currentIndex + 3]);
                currentIndex = currentIndex + 4;

                // Before the nested block and before each list, the only clean end is exactly at
                // the limit. Otherwise the nested parser runs within the same limit, and its
                // failure fails the whole block.
                if (currentIndex == __indexLimit) 
                {
                    success = true;
                    break;
                }
                if (!bandwidthAttrs.UnpackWireBytes(__wireBytes, ref currentIndex, __indexLimit))
                {
                    success = false;
                    break;
                }

                if (currentIndex + 4 > __indexLimit) 
                {
                    success = (currentIndex == __indexLimit);
                    break;
                }
                deInterlace = (DeInterlacing)(__wireBytes[currentIndex] << 24 | __wireBytes[currentIndex + 1] << 16 
                            | __wireBytes[currentIndex + 2] << 8 | __wireBytes[currentIndex + 3]);
                currentIndex = currentIndex + 4;

                if (currentIndex + 4 > __indexLimit) 
                {
                    success = (currentIndex == __indexLimit);
                    break;
                }
                // Reverses the big-endian wire bytes before calling BitConverter, which reads in
                // the host's byte order. On a little-endian host this restores the float exactly
                // as it was packed.
                byte[] norm0 = new byte[4];
                norm0[0] = __wireBytes[currentIndex + 3];
                norm0[1] = __wireBytes[currentIndex + 2];
                norm0[2] = __wireBytes[currentIndex + 1];
                norm0[3] = __wireBytes[currentIndex];
                bandwidthLimit = BitConverter.ToSingle(norm0, 0);
                currentIndex = currentIndex + 4;

                if (currentIndex + 4 > __indexLimit) 
                {
                    success = (currentIndex == __indexLimit);
                    break;
                }
                byte[] norm1 = new byte[4];
                norm1[0] = __wireBytes[currentIndex + 3];
                norm1[1] = __wireBytes[currentIndex + 2];
                norm1[2] = __wireBytes[currentIndex + 1];
                norm1[3] = __wireBytes[currentIndex];
                embeddedAudioThreshold = BitConverter.ToSingle(norm1, 0);
                currentIndex = currentIndex + 4;

                if (currentIndex + 4 > __indexLimit) 
                {
                    success = (currentIndex == __indexLimit);
                    break;
                }
                hdcpEnable = (__wireBytes[currentIndex] != 0 || __wireBytes[currentIndex + 1] != 0
                            || __wireBytes[currentIndex + 2] != 0 || __wireBytes[currentIndex + 3] != 0);
                currentIndex = currentIndex + 4;

                if (currentIndex == __indexLimit) 
                {
                    success = true;
                    break;
                }
                // Items are appended as they are read; if one element fails, the elements already
                // read stay in the list and the whole unpack returns false.
                if (!__UnpackHelper1(__wireBytes, ref currentIndex, __indexLimit, hdmiEdidLimiters))
                {
                    success = false;
                    break;
                }

                if (currentIndex == __indexLimit) 
                {
                    success = true;
                    break;
                }
                if (!__UnpackHelper2(__wireBytes, ref currentIndex, __indexLimit, dpEdidLimiters))
                {
                    success = false;
                    break;
                }

                // Both lists have been read; any bytes left before the limit are skipped, because
                // __index below advances by structSize.
                success = true;
                break;
            }
            if (success)
            {
                __index = __index + (int)structSize;
            }
            return success;
        }

        /// <summary>
        /// Allocates exactly WireByteSize bytes and fills them from index 0.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int structSize = this.WireByteSize;
            byte[] packBytes = new byte[structSize];
            int packIndex = 0;
            PackWireBytes(packBytes, ref packIndex, structSize);
            return packBytes;
        }

        /// <summary>
        /// The buffer must have WireByteSize bytes free from __index. Otherwise an array write
        /// throws IndexOutOfRangeException partway through, leaving a partial block behind.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Writes fields in the order the unpacker reads them, starting with __structSize as the
        /// header, and each scalar as a big-endian 4-byte word. Bools become 00 00 00 01 or 00 00
        /// 00 00, and enums are written as their low 32 bits.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(videoMute ? 1 : 0);
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(embeddedAudioMute ? 1 : 0);
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(videoFreeze ? 1 : 0);
            __destination[__index++] = (byte)((int)(testPattern) >> 24);
            __destination[__index++] = (byte)((int)(testPattern) >> 16);
            __destination[__index++] = (byte)((int)(testPattern) >> 8);
            __destination[__index++] = (byte)(testPattern);
            __destination[__index++] = (byte)((int)(videoSource) >> 24);
            __destination[__index++] = (byte)((int)(videoSource) >> 16);
            __destination[__index++] = (byte)((int)(videoSource) >> 8);
            __destination[__index++] = (byte)(videoSource);
            __destination[__index++] = (byte)((int)(hdcpCapable) >> 24);
            __destination[__index++] = (byte)((int)(hdcpCapable) >> 16);
            __destination[__index++] = (byte)((int)(hdcpCapable) >> 8);
            __destination[__index++] = (byte)(hdcpCapable);
            // The nested block writes itself and advances __index; its length must match what
            // WireByteSize counts for it, or the header will not match the bytes written.
            bandwidthAttrs.PackWireBytes(__destination, ref __index);
            __destination[__index++] = (byte)((int)(deInterlace) >> 24);
            __destination[__index++] = (byte)((int)(deInterlace) >> 16);
            __destination[__index++] = (byte)((int)(deInterlace) >> 8);
            __destination[__index++] = (byte)(deInterlace);
            // BitConverter returns the host's byte order, so reversing it gives big-endian on a
            // little-endian host, mirroring the reversal in the unpacker.
            byte[] norm3 = BitConverter.GetBytes(bandwidthLimit);
            __destination[__index++] = norm3[3];
            __destination[__index++] = norm3[2];
            __destination[__index++] = norm3[1];
            __destination[__index++] = norm3[0];
            byte[] norm4 = BitConverter.GetBytes(embeddedAudioThreshold);
            __destination[__index++] = norm4[3];
            __destination[__index++] = norm4[2];
            __destination[__index++] = norm4[1];
            __destination[__index++] = norm4[0];
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(hdcpEnable ? 1 : 0);
            // HDMI limiters go before DP limiters because the unpacker reads them in that order.
            __PackHelper1(hdmiEdidLimiters, __destination, ref __index);
            __PackHelper2(dpEdidLimiters, __destination, ref __index);
        }

        /// <summary>
        /// Enums are written by name through ToString, so a value with no named member appears as
        /// its number. Bools and floats become JSON values, and the lists become arrays in list
        /// order.
        /// </summary>
        public JsonNode ToJson()
        {
            JsonObject jobj = new JsonObject();
            jobj["videoMute"] = videoMute;
            jobj["embeddedAudioMute"] = embeddedAudioMute;
            jobj["videoFreeze"] = videoFreeze;
            jobj["testPattern"] = testPattern.ToString();
            jobj["videoSource"] = videoSource.ToString();
            jobj["hdcpCapable"] = hdcpCapable.ToString();
            jobj["bandwidthAttrs"] = bandwidthAttrs.ToJson();
            jobj["deInterlace"] = deInterlace.ToString();
            jobj["bandwidthLimit"] = bandwidthLimit;
            jobj["embeddedAudioThreshold"] = embeddedAudioThreshold;
            jobj["hdcpEnable"] = hdcpEnable;
            jobj["hdmiEdidLimiters"] = __ToJsonHelper1(hdmiEdidLimiters);
            jobj["dpEdidLimiters"] = __ToJsonHelper2(dpEdidLimiters);
            return jobj;
        }

        /// <summary>
        /// Enum.Parse accepts a case-sensitive member name or a numeric string and throws
        /// ArgumentException for anything else. The limiter arrays are appended to the existing
        /// lists, so on a populated object the old items stay in front of the new ones.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            videoMute = (bool)jvalue["videoMute"];
            embeddedAudioMute = (bool)jvalue["embeddedAudioMute"];
            videoFreeze = (bool)jvalue["videoFreeze"];
            testPattern = (TestPattern)Enum.Parse(typeof(TestPattern), jvalue["testPattern"].ToString());
            videoSource = (VideoSourceControl)Enum.Parse(typeof(VideoSourceControl), jvalue["videoSource"].ToString());
            hdcpCapable = (HDCPCapability)Enum.Parse(typeof(HDCPCapability), jvalue["hdcpCapable"].ToString());
            bandwidthAttrs.FromJson(jvalue["bandwidthAttrs"]);
            deInterlace = (DeInterlacing)Enum.Parse(typeof(DeInterlacing), jvalue["deInterlace"].ToString());
            bandwidthLimit = (float)jvalue["bandwidthLimit"];
            embeddedAudioThreshold = (float)jvalue["embeddedAudioThreshold"];
            hdcpEnable = (bool)jvalue["hdcpEnable"];
            __FromJsonHelper1(jvalue["hdmiEdidLimiters"], hdmiEdidLimiters);
            __FromJsonHelper2(jvalue["dpEdidLimiters"], dpEdidLimiters);
        }

        /// <summary>
        /// Builds an array in list order, with each element serialized by its own ToJson; an empty
        /// list gives [].
        /// </summary>
        private JsonNode __ToJsonHelper1(List<EdidLimiterStruct> __member)
        {
            JsonArray jarr = new JsonArray();
            foreach (EdidLimiterStruct x in __member)
            {
                jarr.Add(x.ToJson());
            }
            return jarr;
        }

        /// <summary>
        /// Same as __ToJsonHelper1, used for the DP list.
        /// </summary>
        private JsonNode __ToJsonHelper2(List<EdidLimiterStruct> __member)
        {
            JsonArray jarr = new JsonArray();
            foreach (EdidLimiterStruct x in __member)
            {
                jarr.Add(x.ToJson());
            }
            return jarr;
        }

        /// <summary>
        /// Needs an array node, since AsArray throws InvalidOperationException otherwise. Adds one
        /// new limiter per element, in array order, to __l without clearing it.
        /// </summary>
        private void __FromJsonHelper1(JsonNode jvalue, List<EdidLimiterStruct> __l)
        {
            foreach (JsonNode e in jvalue.AsArray())
            {
                EdidLimiterStruct item = new EdidLimiterStruct();
                item.FromJson(e);
                __l.Add(item);
            }
        }

        /// <summary>
        /// Same as __FromJsonHelper1, used for the DP list.
        /// </summary>
        private void __FromJsonHelper2(JsonNode jvalue, List<EdidLimiterStruct> __l)
        {
            foreach (JsonNode e in jvalue.AsArray())
            {
                EdidLimiterStruct item = new EdidLimiterStruct();
                item.FromJson(e);
                __l.Add(item);
            }
        }

        /// <summary>
        /// Compares fields in wire order and stops at the first difference. A non-null argument of
        /// another type makes the cast throw InvalidCastException. The floats use !=, so a NaN in
        /// either float makes an object unequal even to itself, while 0.0 and -0.0 compare equal.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }

            VideoAttributes other = (VideoAttributes)__otherObj;
            if (videoMute != other.videoMute)
            {
                return false;
            }
            if (embeddedAudioMute != other.embeddedAudioMute)
            {
                return false;
            }
            if (videoFreeze != other.videoFreeze)
            {
                return false;
            }
            if (testPattern != other.testPattern)
            {
                return false;
            }
            if (videoSource != other.videoSource)
            {
                return false;
            }
            if (hdcpCapable != other.hdcpCapable)
            {
                return false;
            }
            if (!bandwidthAttrs.ValueEquals(other.bandwidthAttrs))
            {
                return false;
            }
            if (deInterlace != other.deInterlace)
            {
                return false;
            }
            if (bandwidthLimit != other.bandwidthLimit)
            {
                return false;
            }
            if (embeddedAudioThreshold != other.embeddedAudioThreshold)
            {
                return false;
            }
            if (hdcpEnable != other.hdcpEnable)
            {
                return false;
            }
            if (!__CompareHelper1(hdmiEdidLimiters, other.hdmiEdidLimiters))
            {
                return false;
            }
            if (!__CompareHelper2(dpEdidLimiters, other.dpEdidLimiters))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads a 4-byte big-endian element count, then that many limiter blocks, each parsed by
        /// its own UnpackWireBytes within the same limit. A count of 0 succeeds with nothing added.
        /// The three pre-increments inside the read plus the increment after it move the index by
        /// exactly 4.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<EdidLimiterStruct> __sequenceList)
        {
            if (__currentIndex + 4 > __indexLimit)
            {
                return false;
            }

            uint numElements = (uint)__wireBytes[__currentIndex] << 24 | (uint)__wireBytes[++__currentIndex] << 16 
                            | (uint)__wireBytes[++__currentIndex] << 8 | __wireBytes[++__currentIndex];
            ++__currentIndex;
            bool success = true;
            for (int e = 0; e < numElements; ++e)
            {
                EdidLimiterStruct __item = new EdidLimiterStruct();
                // An element cannot start at the limit, so a declared item with no bytes left
                // fails rather than being read as empty. This also ends a count larger than the
                // remaining data.
                if (__currentIndex == __indexLimit)
                {
                    success = false;
                    break;
                }
                else if (!__item.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                {
                    success = false;
                    break;
                }
                __sequenceList.Add(__item);
            }
            return success;
        }

        /// <summary>
        /// Same as __UnpackHelper1, used for the DP list.
        /// </summary>
        private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<EdidLimiterStruct> __sequenceList)
        {
            if (__currentIndex + 4 > __indexLimit)
            {
                return false;
            }

            uint numElements = (uint)__wireBytes[__currentIndex] << 24 | (uint)__wireBytes[++__currentIndex] << 16 
                            | (uint)__wireBytes[++__currentIndex] << 8 | __wireBytes[++__currentIndex];
            ++__currentIndex;
            bool success = true;
            for (int e = 0; e < numElements; ++e)
            {
                EdidLimiterStruct __item = new EdidLimiterStruct();
                if (__currentIndex == __indexLimit)
                {
                    success = false;
                    break;
                }
                else if (!__item.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                {
                    success = false;
                    break;
                }
                __sequenceList.Add(__item);
            }
            return success;
        }

        /// <summary>
        /// Writes the element count big-endian, then each element through its own packer, matching
        /// the layout __UnpackHelper1 reads.
        /// </summary>
        private void __PackHelper1(List<EdidLimiterStruct> __member, byte[] __destination, ref int __index)
        {
            int structSize = __member.Count;
            __destination[__index++] = (byte)(structSize >> 24);
            __destination[__index++] = (byte)(structSize >> 16);
            __destination[__index++] = (byte)(structSize >> 8);
            __destination[__index++] = (byte)(structSize);
            foreach (EdidLimiterStruct e1 in __member)
            {
                e1.PackWireBytes(__destination, ref __index);  
            }
        }

        /// <summary>
        /// Same as __PackHelper1, used for the DP list.
        /// </summary>
        private void __PackHelper2(List<EdidLimiterStruct> __member, byte[] __destination, ref int __index)
        {
            int structSize = __member.Count;
            __destination[__index++] = (byte)(structSize >> 24);
            __destination[__index++] = (byte)(structSize >> 16);
            __destination[__index++] = (byte)(structSize >> 8);
            __destination[__index++] = (byte)(structSize);
            foreach (EdidLimiterStruct e1 in __member)
            {
                e1.PackWireBytes(__destination, ref __index);  
            }
        }

        /// <summary>
        /// Walks both sequences in step. The result is true only if they have the same length and
        /// each pair in the same position is ValueEquals, so order matters. Two empty lists compare
        /// equal.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<EdidLimiterStruct> __item1, IEnumerable<EdidLimiterStruct> __item2)
        {
            using (var e1 = __item1.GetEnumerator())
            using (var e2 = __item2.GetEnumerator())
            {
                while (e1.MoveNext())
                {
                    if (!(e2.MoveNext()))
                    {
                        return false;
                    }
                    if (!(e1.Current.ValueEquals(e2.Current)))
                    {
                        return false;
                    }
                }
                // If the second sequence still has an item after the first runs out, it is longer
                // and the result is false.
                return !(e2.MoveNext());
            }
        }

        /// <summary>
        /// Same as __CompareHelper1, used for the DP lists.
        /// </summary>
        private bool __CompareHelper2(IEnumerable<EdidLimiterStruct> __item1, IEnumerable<EdidLimiterStruct> __item2)
        {
            using (var e1 = __item1.GetEnumerator())
            using (var e2 = __item2.GetEnumerator())
            {
                while (e1.MoveNext())
                {
                    if (!(e2.MoveNext()))
                    {
                        return false;
                    }
                    if (!(e1.Current.ValueEquals(e2.Current)))
                    {
                        return false;
                    }
                }
                return !(e2.MoveNext());
            }
        }

        /// <summary>
        /// Backing state in wire order; the three readonly members are created once in the
        /// constructor and never replaced, which is why unpacking and FromJson fill them in place.
        /// </summary>
        private bool videoMute;
        private bool embeddedAudioMute;
        private bool videoFreeze;
        private TestPattern testPattern;
        private VideoSourceControl videoSource;
        private HDCPCapability hdcpCapable;
        private readonly VideoBandwidthConfigAttrs bandwidthAttrs;
        private DeInterlacing deInterlace;
        private float bandwidthLimit;
        private float embeddedAudioThreshold;
        private bool hdcpEnable;
        private readonly List<EdidLimiterStruct> hdmiEdidLimiters;    
        private readonly List<EdidLimiterStruct> dpEdidLimiters;
    }
}
