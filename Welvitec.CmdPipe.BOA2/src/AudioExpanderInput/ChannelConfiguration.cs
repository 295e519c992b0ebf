/*
 * Combines a nested channel attributes object with two signed integer ids and two flags. It
 * converts the whole to and from a big-endian wire frame, a JSON object and a field-by-field
 * equality check. The wire frame is a 4-byte length header, then the nested object's own frame,
 * then four 4-byte slots. Packing hands the nested part to ChnlAttrs.PackWireBytes and unpacking
 * hands it to ChnlAttrs.UnpackWireBytes, and both move the shared index past that part. The nested
 * object is created once in the constructor and then updated in place, so JSON and wire reads fill
 * it rather than replace it.
 */
using System;
using System.Text.Json.Nodes;
using Welvitec.Runtime;

namespace Welvitec.CmdPipe.BOA2.AudioExpanderInput 
{
    public sealed class ChannelConfiguration : IBAWireStructMarshalingClass, 
        IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// This is readonly and exposed through a getter only, so callers change the attributes
        /// through the returned object, and every conversion here works on this same instance.
        /// </summary>
        private readonly ChannelAttributes chnlAttrs;
        private int partitionId;
        private int bufId;
        private bool failoverEnabled;
        private bool inUse;

        // --- Constructors ---
        public ChannelConfiguration()
        {
            this.chnlAttrs = new ChannelAttributes();
            this.partitionId = 0;
            this.bufId = 0;
            this.failoverEnabled = false;
            this.inUse = false;
        }

        // --- Properties ---
        public ChannelAttributes ChnlAttrs
        {
            get { return this.chnlAttrs; }
        }

        public int PartitionId
        {
            get { return this.partitionId; }
            set { this.partitionId = value; }
        }

        public int BufId
        {
            get { return this.bufId; }
            set { this.bufId = value; }
        }

        public bool FailoverEnabled
        {
            get { return this.failoverEnabled; }
            set { this.failoverEnabled = value; }
        }

        public bool InUse
        {
            get { return this.inUse; }
            set { this.inUse = value; }
        }

        // --- IBAMarshalingClass Methods ---
        public int WireByteSize
        {
            // The size is fixed at 52 and written as the header when packing: 4 header bytes plus
            // 16 for the four scalar slots leaves 32 for the nested frame.
            get { return 52; }
        }

        public bool SizeIsConstant
        {
            get { return true; }
        }

        public Type ValueType()
        {
            return typeof(ChannelConfiguration);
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
        /// Reads one frame at __index within __indexLimit and moves __index by the declared frame
        /// size only on success; fields and nested attributes read before a failure stay
        /// overwritten.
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

                // The frame must be larger than its header and fit in the caller's range. The
                // limit then shrinks to the frame end, and the nested read is held to that reduced
                // limit too.
                if ((__structSize > 4) && (__index + __structSize <= __indexLimit))
                {
                    __indexLimit = __index + __structSize;

                    if (__frameIndex == __indexLimit)
                    {
                        __rc = true;
                    }
                    // struct : label : ChnlAttrs
                    else if (!this.chnlAttrs.UnpackWireBytes(__wireBytes, 
                            ref __frameIndex, __indexLimit))
                    {
                        // A nested frame that fails to parse fails this frame too, unlike a frame
                        // that simply ends early.
                        __rc = false;
                    }
                    else if (__frameIndex + 4 > __indexLimit)
                    {
                        // By now the nested read has moved __frameIndex past the nested frame; a
                        // frame that ends right there is valid and leaves the four scalar fields
                        // unchanged.
                        __rc = __frameIndex == __indexLimit;
                    }
                    else
                    {
                        // int : label : PartitionId
                        this.partitionId = (int)(((int)(__wireBytes[(__frameIndex)] & 0x000000ff) << 24) 
                                        | ((__wireBytes[1+(__frameIndex)] << 16) & 0x00ff0000) 
                                        | ((__wireBytes[2+(__frameIndex)] << 8) & 0x0000ff00) 
                                        | (__wireBytes[3+(__frameIndex)] & 0x000000ff));
                        // The ids are signed, so the bytes FF FF FF FE read as -2.
                        __frameIndex = __frameIndex + 4;
                        if (__frameIndex + 4 > __indexLimit)
                        {
                            __rc = __frameIndex == __indexLimit;
                        }
                        else
                        {
                            // int : label : BufId
                            this.bufId = (int)(((int)(__wireBytes[(__frameIndex)] & 0x000000ff) << 24) 
                                            | ((__wireBytes[1+(__frameIndex)] << 16) & 0x00ff0000) 
                                            | ((__wireBytes[2+(__frameIndex)] << 8) & 0x0000ff00) 
                                            | (__wireBytes[3+(__frameIndex)] & 0x000000ff));
                            __frameIndex = __frameIndex + 4;
                            if (__frameIndex + 4 > __indexLimit)
                            {
                                __rc = __frameIndex == __indexLimit;
                            }
                            else
                            {
                                // bool : label : FailoverEnabled
                                this.failoverEnabled = ((__wireBytes[(__frameIndex)] != 0) 
                                    || (__wireBytes[1+(__frameIndex)] != 0) 
                                    || (__wireBytes[2+(__frameIndex)] != 0) 
                                    || (__wireBytes[3+(__frameIndex)] != 0));
                                // The flag is true if any of its four bytes is nonzero.
                                __frameIndex = __frameIndex + 4;
                                if (__frameIndex + 4 > __indexLimit)
                                {
                                    __rc = __frameIndex == __indexLimit;
                                }
                                else
                                {
                                    // bool : label : InUse
                                    this.inUse = ((__wireBytes[(__frameIndex)] != 0) 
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
                // Advancing by the declared size rather than by the bytes read skips any extra
                // trailing bytes in the frame.
                __index = __index + __structSize;
            }

            return __rc;
        }

        /// <summary>
        /// Returns a new array of WireByteSize bytes holding one frame.
        /// </summary>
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
            // The caller must leave WireByteSize bytes free at __index; afterwards __index points
            // just past the last flag.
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

            // The nested object writes its own length-prefixed frame and advances __index past it
            // before the scalar slots are written.
            this.chnlAttrs.PackWireBytes(__destination, ref __index);
            // Written big-endian: a partitionId of 258 (0x102) goes out as 00 00 01 02, and -1 as
            // FF FF FF FF.
            __destination[__index++] = (byte)((this.partitionId & unchecked((int)(0xff000000))) >> 24);
            __destination[__index++] = (byte)((this.partitionId & 0x00ff0000) >> 16);
            __destination[__index++] = (byte)((this.partitionId & 0x0000ff00) >> 8);
            __destination[__index++] = (byte)(this.partitionId & 0x000000ff);
            __destination[__index++] = (byte)((this.bufId & unchecked((int)(0xff000000))) >> 24);
            __destination[__index++] = (byte)((this.bufId & 0x00ff0000) >> 16);
            __destination[__index++] = (byte)((this.bufId & 0x0000ff00) >> 8);
            __destination[__index++] = (byte)(this.bufId & 0x000000ff);
            // Each flag takes three zero bytes followed by 1 or 0.
            __destination[__index++] = (byte)(0);
            __destination[__index++] = (byte)(0);
            __destination[__index++] = (byte)(0);
            __destination[__index++] = (byte)(this.failoverEnabled ? 1 : 0);
            __destination[__index++] = (byte)(0);
            __destination[__index++] = (byte)(0);
            __destination[__index++] = (byte)(0);
            __destination[__index++] = (byte)(this.inUse ? 1 : 0);
        }

        // --- IBAJsonClass Methods ---
        public JsonNode ToJson()
        {
            // The nested object becomes a JSON sub-object under the chnlAttrs key.
            return new JsonObject
            {
                { "chnlAttrs", this.chnlAttrs.ToJson() },
                { "partitionId", this.partitionId },
                { "bufId", this.bufId },
                { "failoverEnabled", this.failoverEnabled },
                { "inUse", this.inUse }
            };
        }

        public void FromJson(JsonNode jvalue)
        {
            // The nested object is filled in place from the chnlAttrs sub-object, and the other
            // four keys are converted directly and expected to be present.
            this.chnlAttrs.FromJson(jvalue["chnlAttrs"]);
            this.partitionId = (int)jvalue["partitionId"]!;
            this.bufId = (int)jvalue["bufId"]!;
            this.failoverEnabled = (bool)jvalue["failoverEnabled"]!;
            this.inUse = (bool)jvalue["inUse"]!;
        }

        // --- IBAObjectClass Methods ---
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }

            // The cast requires the other object to be a ChannelConfiguration; any other
            // implementation throws InvalidCastException.
            var __typedObj = (ChannelConfiguration)__otherObj;

            // The nested attributes are compared first, using their own ValueEquals.
            if (this.chnlAttrs.ValueEquals(__typedObj.chnlAttrs) == false)
            {
                return false;
            }
            if (this.partitionId.Equals(__typedObj.partitionId) == false)
            {
                return false;
            }
            if (this.bufId.Equals(__typedObj.bufId) == false)
            {
                return false;
            }
            if (this.failoverEnabled.Equals(__typedObj.failoverEnabled) == false)
            {
                return false;
            }
            if (this.inUse.Equals(__typedObj.inUse) == false)
            {
                return false;
            }

            return true;
        }
    }
}
