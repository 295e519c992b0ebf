/*
 * Defines the auto-tune block's configuration and a block description with a single attribute.
 * Configuration holds a ConfigHeader, a downstream Address, a downstream channel and an input
 * count, and converts them to and from a fixed 36-byte big-endian wire layout. That layout is a
 * 4-byte length that counts itself, then the header, the address and the two 32-bit values, in
 * that order. The header and address pack and unpack themselves at the shared running index.
 * AutoTuneBlock exposes this Configuration as its k_config attribute.
 */
using System;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.BOA;
using System.Collections.Generic;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.AutoTuneInterface {

    #region ---Configuration---
    /// <summary>
    /// Configuration for Atuotune Block
    /// </summary>
    public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        #region ---Member variables---
        private readonly ConfigHeader hdr = new();			
        private readonly Address downstreamAddr = new();			
        private uint downstreamChannel = 0;			
        private uint numInputs = 0;			
        #endregion
        #region ---Accessors---
        public ConfigHeader Hdr { get { return hdr; } }
        public Address DownstreamAddr { get { return downstreamAddr; } }
        public UInt32 DownstreamChannel { get{ return downstreamChannel; } set { downstreamChannel = value; } }
        public UInt32 NumInputs { get{ return numInputs; } set { numInputs = value; } }
        #endregion
        #region ---IBAWireStructMarshalingClass Methods--
        /// <summary>
        /// Constant, so PackWireBytes() allocates and writes a 36-byte buffer whatever the field
        /// values are.
        /// </summary>
        public int WireByteSize { get { return 36; } }
        public bool SizeIsConstant { get { return true; } }
        #endregion
        #region ---IBAObjectClass Methods---
        public Type ValueType() { return typeof(Configuration); }
        public object AsValue() { return this; }
        #endregion
        #region ---Unpacking Methods---
        public bool UnpackWireBytes(byte[] __wireBytes) { int index = 0; return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length); }
        /// <summary>
        /// Checks the length prefix as AudioRouteEntry does, then reads the header, address,
        /// channel and input count in turn. Decoding may end successfully at any member boundary,
        /// and later members keep their values. The header and address parse through their own
        /// UnpackWireBytes against the narrowed limit, and either one failing fails the call.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int currentIndex = __index;
            int length = 0;
            bool val = currentIndex + 4 <= __indexLimit;

            if (val) {
                length = (__wireBytes[currentIndex] << 24 | __wireBytes[currentIndex + 1] << 16 | __wireBytes[currentIndex + 2] << 8 | __wireBytes[currentIndex + 3]);
                currentIndex += 4;

                if (length <= 4 || __index + length > __indexLimit) {
                    val = false;
                }
                else {
                    __indexLimit = __index + length;

                    if (currentIndex == __indexLimit) {
                        val = true;
                    }
                    else if (!(hdr.UnpackWireBytes(__wireBytes, ref currentIndex, __indexLimit))) {
                        val = false;
                    }
                    else if (currentIndex == __indexLimit) {
                        val = true;
                    }
                    else if (!(downstreamAddr.UnpackWireBytes(__wireBytes, ref currentIndex, __indexLimit))) {
                        val = false;
                    }
                    else if (currentIndex + 4 > __indexLimit) {
                        val = currentIndex == __indexLimit;
                    }
                    else {
                        // The bytes are combined as an int and then cast to uint, so a first byte
                        // of 0x80 or more still yields the full unsigned value.
                        downstreamChannel = (uint)((__wireBytes[currentIndex] << 24 | __wireBytes[currentIndex + 1] << 16 | __wireBytes[currentIndex + 2] << 8 | __wireBytes[currentIndex + 3]));
                        currentIndex += 4;

                        if (currentIndex + 4 > __indexLimit) {
                            val = currentIndex == __indexLimit;
                        }			
                        else {
                            numInputs = (uint)((__wireBytes[currentIndex] << 24 | __wireBytes[currentIndex + 1] << 16 | __wireBytes[currentIndex + 2] << 8 | __wireBytes[currentIndex + 3]));
                            currentIndex += 4;

                        }			
                    }		
                }	
            }			
            // The caller's index advances by the declared length, so any bytes after numInputs
            // inside the entry are skipped.
            if (val) {__index = __index + length;}
            return val;
        }
        #endregion
        #region ---Packing Methods---
        public byte[] PackWireBytes() { int structSize = WireByteSize; byte[] argBuffer = new byte[structSize]; int index = 0; PackWireBytes(argBuffer, ref index, structSize); return argBuffer; }
        /// <summary>
        /// __destination must have 36 bytes free from __index, or the array write throws
        /// IndexOutOfRangeException.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index) { PackWireBytes(__destination, ref __index, WireByteSize); }
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
            // wire struct length
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;
            
            hdr.PackWireBytes(__destination, ref __index);			
            downstreamAddr.PackWireBytes(__destination, ref __index);			
            
            // Each uint is written high byte first, the same order the decode reassembles.
            __destination[__index++] = (byte)(downstreamChannel >> 24);
            __destination[__index++] = (byte)(downstreamChannel >> 16);
            __destination[__index++] = (byte)(downstreamChannel >> 8);
            __destination[__index++] = (byte)downstreamChannel;			
            
            __destination[__index++] = (byte)(numInputs >> 24);
            __destination[__index++] = (byte)(numInputs >> 16);
            __destination[__index++] = (byte)(numInputs >> 8);
            __destination[__index++] = (byte)numInputs;			
        }
        #endregion
        #region ---JSON Methods---
        /// <summary>
        /// The header is not part of the JSON. FromJson leaves hdr unchanged and reads back only
        /// the address, channel and input count.
        /// </summary>
        public JsonNode ToJson() { return new JsonObject() { {"downstreamAddr", downstreamAddr.ToJson()}, {"downstreamChannel", downstreamChannel}, {"numInputs", numInputs}}; }
        public void FromJson(JsonNode jvalue)
        {
            downstreamAddr.FromJson(jvalue["downstreamAddr"]);
            downstreamChannel = (uint)jvalue["downstreamChannel"];
            numInputs = (uint)jvalue["numInputs"];
        }
        #endregion
        #region ---Comparison Methods---
        /// <summary>
        /// Compares field by field, using the header's and address's own ValueEquals. A null
        /// argument gives false, and another type makes the cast throw.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) {
                return false;
            }

            Configuration __o = (Configuration) __otherObj;
            
            if (! (hdr.ValueEquals(__o.hdr))) {
                return false;
            }			
            if (! (downstreamAddr.ValueEquals(__o.downstreamAddr))) {
                return false;
            }			
            if (downstreamChannel != __o.downstreamChannel) {
                return false;
            }			
            if (numInputs != __o.numInputs) {
                return false;
            }			
            return true;
        }
        #endregion
    }
    #endregion

    #region ---AutoTuneBlock---
    /// <summary>
    /// Declares the block type and an attribute table holding only k_config, whose value type is
    /// this file's Configuration. The block registers no services.
    /// </summary>
    public class AutoTuneBlock : Block
    {
        public override DSPBlockType BlockType { get; } = DSPBlockType.AUTO_TUNE;

        public override Dictionary<int, AttributeInformation> Attributes { get; } = new() {
            {32768, new AttributeInformation(32768, "k_config", typeof(Configuration), 0, true, true, false) }
		};

        public override Dictionary<int, ServiceInformation> Services { get; } = new() {
           
		};
    }
    #endregion
}
