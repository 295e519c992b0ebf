/*
 * Holds one auto-mixer configuration record and converts it between three forms: a big-endian,
 * length-prefixed wire buffer, a JSON object, and field-by-field equality with another instance.
 * WireByteSize, the pack methods and the unpack methods all walk the same member order. That order
 * is the 8-byte header, the per-channel list, the per-logic-channel list, sixteen 4-byte scalars,
 * and then a NUL-terminated UTF-8 label. Unpacking writes into the instance's existing fields and
 * lists, and it accepts a record that ends early at a field boundary. The JSON form carries every
 * member except the header.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.BlockInterface;

namespace Welvitec.CmdPipe.BOA2.GatingAutoMixerInterface
{
    public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Readonly header that is packed and unpacked first after the size prefix. WireByteSize
        /// counts it as exactly 8 bytes. ToJson and FromJson leave it out.
        /// </summary>
        private readonly ConfigHeader hdr;
        /// <summary>
        /// Readonly list whose reference is exposed through ChannelAttrs, so callers edit it in
        /// place. Items vary in wire size, so each one is asked for its own WireByteSize.
        /// </summary>
        private readonly List<PerChannelAttrs> channelAttrs;
        /// <summary>
        /// Readonly list exposed by reference. WireByteSize counts each item as a fixed 12 bytes.
        /// </summary>
        private readonly List<PerLogicChannelAttrs> logicChannelAttrs;
        private float outputLevel;
        private float outputMinLevel;
        private float outputMaxLevel;
        private bool outputMute;
        /// <summary>
        /// Starts as INVALID_MICLOGICTYPE until it is set, unpacked or read from JSON.
        /// </summary>
        private MicLogicType micLogic;
        private bool logicOutputsFollowMicLogic;
        private bool nomLimitEnable;
        private uint nomLimit;
        private float minThreshold;
        private float advantageGain;
        private float gnomAtkMs;
        private float gnomRlsMs;
        private float globalThresholdAtkMs;
        private float globalThresholdRlsMs;
        private float localThresholdAtkMs;
        private float localThresholdRlsMs;
        /// <summary>
        /// Stored as text and encoded to UTF-8 only when sizing or packing. It must not be null at
        /// that point, because Encoding.UTF8.GetBytes throws on a null string.
        /// </summary>
        private string mixOutputLabel;

        /// <summary>
        /// Starts with every scalar at zero or false and both lists empty. The label starts empty,
        /// so it packs as a length of 1 followed by a single NUL byte.
        /// </summary>
        public Configuration()
        {
            hdr = new ConfigHeader();
            channelAttrs = [];
            logicChannelAttrs = [];
            outputLevel = 0.0f;
            outputMinLevel = 0.0f;
            outputMaxLevel = 0.0f;
            outputMute = false;
            micLogic = MicLogicType.INVALID_MICLOGICTYPE;
            logicOutputsFollowMicLogic = false;
            nomLimitEnable = false;
            nomLimit = 0;
            minThreshold = 0.0f;
            advantageGain = 0.0f;
            gnomAtkMs = 0.0f;
            gnomRlsMs = 0.0f;
            globalThresholdAtkMs = 0.0f;
            globalThresholdRlsMs = 0.0f;
            localThresholdAtkMs = 0.0f;
            localThresholdRlsMs = 0.0f;
            mixOutputLabel = string.Empty;
        }

        /// <summary>
        /// Returns the same header object the instance packs, so any change made through it shows
        /// up in the next PackWireBytes.
        /// </summary>
        public ConfigHeader Hdr { get { return hdr; } }

        /// <summary>
        /// Returns the live list, so items added here change WireByteSize and the next packed
        /// buffer.
        /// </summary>
        public List<PerChannelAttrs> ChannelAttrs { get { return channelAttrs; } }
        public List<PerLogicChannelAttrs> LogicChannelAttrs { get { return logicChannelAttrs; } }
        public float OutputLevel { get { return outputLevel; } set { outputLevel = value; } }
        public float OutputMinLevel { get { return outputMinLevel; } set { outputMinLevel = value; } }
        public float OutputMaxLevel { get { return outputMaxLevel; } set { outputMaxLevel = value; } }
        public bool OutputMute { get { return outputMute; } set { outputMute = value; } }
        public MicLogicType MicLogic { get { return micLogic; } set { micLogic = value; } }
        public bool LogicOutputsFollowMicLogic { get { return logicOutputsFollowMicLogic; } set { logicOutputsFollowMicLogic = value; } }
        public bool NomLimitEnable { get { return nomLimitEnable; } set { nomLimitEnable = value; } }
        public uint NomLimit { get { return nomLimit; } set { nomLimit = value; } }
        public float MinThreshold { get { return minThreshold; } set { minThreshold = value; } }
        public float AdvantageGain { get { return advantageGain; } set { advantageGain = value; } }
        public float GnomAtkMs { get { return gnomAtkMs; } set { gnomAtkMs = value; } }
        public float GnomRlsMs { get { return gnomRlsMs; } set { gnomRlsMs = value; } }
        public float GlobalThresholdAtkMs { get { return globalThresholdAtkMs; } set { globalThresholdAtkMs = value; } }
        public float GlobalThresholdRlsMs { get { return globalThresholdRlsMs; } set { globalThresholdRlsMs = value; } }
        public float LocalThresholdAtkMs { get { return localThresholdAtkMs; } set { localThresholdAtkMs = value; } }
        public float LocalThresholdRlsMs { get { return localThresholdRlsMs; } set { localThresholdRlsMs = value; } }
        public string MixOutputLabel { get { return mixOutputLabel; } set { mixOutputLabel = value; } }

        /// <summary>
        /// Adds up the same pieces in the same order that PackWireBytes writes them. With both
        /// lists empty and an empty label, the total is 4 + 8 + 4 + 4 + 16×4 + 4 + 0 + 1 = 89
        /// bytes. A label "Mix" adds 3 bytes, giving 92.
        /// </summary>
        public int WireByteSize
        {
            get
            {
                return 4                                                         // byte size
                     + 8                                                         // hdr
                     + __MemberSizeHelper1(channelAttrs)                         // __sequenceOf
                     + 4 + logicChannelAttrs.Count * 12                          // __sequenceOf
                     + 4                                                         // outputLevel float = 4
                     + 4                                                         // outputMinLevel float = 4
                     + 4                                                         // outputMaxLevel float = 4
                     + 4                                                         // outputMute bool = 4
                     + 4                                                         // micLogic Enum = 4
                     + 4                                                         // logicOutputsFollowMicLogic bool = 4
                     + 4                                                         // nomLimitEnable bool = 4
                     + 4                                                         // nomLimit uint32 = 4
                     + 4                                                         // minThreshold float = 4
                     + 4                                                         // advantageGain float = 4
                     + 4                                                         // gnomAtkMs float = 4
                     + 4                                                         // gnomRlsMs float = 4
                     + 4                                                         // globalThresholdAtkMs float = 4
                     + 4                                                         // globalThresholdRlsMs float = 4
                     + 4                                                         // localThresholdAtkMs float = 4
                     + 4                                                         // localThresholdRlsMs float = 4
                     + 4 + System.Text.Encoding.UTF8.GetBytes(mixOutputLabel).Length + 1; // mixOutputLabel wstring
            }
        }

        /// <summary>
        /// Always false, because the size depends on the two list lengths and the label's UTF-8
        /// length.
        /// </summary>
        public bool SizeIsConstant { get { return false; } }

        public Type ValueType()
        {
            return typeof(Configuration);
        }

        /// <summary>
        /// Returns this same instance rather than a copy, so changes made through the result change
        /// this object.
        /// </summary>
        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Decodes a buffer that holds exactly one record starting at offset 0, with the whole
        /// array as the limit.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int i = 0;
            return UnpackWireBytes(__wireBytes, ref i, __wireBytes.Length);
        }

        /// <summary>
        /// Reads into a local cursor and moves the caller's __index only on success, through
        /// __EndUnpack, and then by the declared byteSize. Any false return leaves __index
        /// unchanged. Fields and list items decoded before the failure stay written into this
        /// instance.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int index = __index;
            int byteSize = 0;

            if (index + 4 <= __indexLimit)
            {
                // Reads the 4-byte big-endian total size, which counts the prefix itself. A high
                // bit set makes the value negative, so it fails the next check.
                byteSize = (int)((__wireBytes[index] << 24) | (__wireBytes[index + 1] << 16) | (__wireBytes[index + 2] << 8) | __wireBytes[index + 3]);
                index += 4;
                // The record must be longer than its own prefix and must fit before the caller's
                // limit. For example, a size of 89 at __index 10 needs __indexLimit ≥ 99.
                if (byteSize <= 4 || __index + byteSize > __indexLimit)
                {
                    return false;
                }
                // Narrows the limit to this record's end so nested decoders cannot read into
                // whatever follows in the buffer.
                __indexLimit = __index + byteSize;
                if (index == __indexLimit)
                    return __EndUnpack(true, ref __index, byteSize);
                // The header decodes from the shared cursor and moves it past its own bytes.
                if (!hdr.UnpackWireBytes(__wireBytes, ref index, __indexLimit))
                {
                    return false;
                }
                if (index == __indexLimit)
                    return __EndUnpack(true, ref __index, byteSize);

                // Decoded items are appended to channelAttrs, so any items it already holds are
                // kept ahead of the new ones.
                if (!__UnpackHelper1(__wireBytes, ref index, __indexLimit, channelAttrs))
                {
                    return false;
                }
                if (index == __indexLimit)
                    return __EndUnpack(true, ref __index, byteSize);

                if (!__UnpackHelper2(__wireBytes, ref index, __indexLimit, logicChannelAttrs))
                {
                    return false;
                }
                // Each scalar follows the same rule. If the record ends exactly here, decoding
                // succeeds and the remaining fields keep their current values. If 1–3 bytes
                // remain, the record is rejected.
                if (index + 4 > __indexLimit) { return __EndUnpack(index == __indexLimit, ref __index, byteSize); }
                // Reverses the 4 wire bytes before BitConverter. On a little-endian host this
                // turns big-endian wire order into the host order for the float.
                outputLevel = BitConverter.ToSingle(new byte[] { __wireBytes[index + 3], __wireBytes[index + 2], __wireBytes[index + 1], __wireBytes[index] }, 0);
                index += 4;
                if (index + 4 > __indexLimit) { return __EndUnpack(index == __indexLimit, ref __index, byteSize); }
                outputMinLevel = BitConverter.ToSingle(new byte[] { __wireBytes[index + 3], __wireBytes[index + 2], __wireBytes[index + 1], __wireBytes[index] }, 0);
                index += 4;
                if (index + 4 > __indexLimit) { return __EndUnpack(index == __indexLimit, ref __index, byteSize); }
                outputMaxLevel = BitConverter.ToSingle(new byte[] { __wireBytes[index + 3], __wireBytes[index + 2], __wireBytes[index + 1], __wireBytes[index] }, 0);
                index += 4;
                if (index + 4 > __indexLimit) { return __EndUnpack(index == __indexLimit, ref __index, byteSize); }
                // Any non-zero byte in the 4-byte word reads as true, although packing only ever
                // writes 0 or 1 in the last byte.
                outputMute = (__wireBytes[index] == 0 && __wireBytes[index + 1] == 0 && __wireBytes[index + 2] == 0 && __wireBytes[index + 3] == 0) ? false : true;
                index += 4;
                if (index + 4 > __indexLimit) { return __EndUnpack(index == __indexLimit, ref __index, byteSize); }
                // Casts the raw 32-bit value to the enum with no range check, so values with no
                // named member are kept as they are.
                micLogic = (MicLogicType)((__wireBytes[index] << 24) | (__wireBytes[index + 1] << 16) | (__wireBytes[index + 2] << 8) | __wireBytes[index + 3]);
                index += 4;
                if (index + 4 > __indexLimit) { return __EndUnpack(index == __indexLimit, ref __index, byteSize); }
                logicOutputsFollowMicLogic = (__wireBytes[index] == 0 && __wireBytes[index + 1] == 0 && __wireBytes[index + 2] == 0 && __wireBytes[index + 3] == 0) ? false : true;
                index += 4;
                if (index + 4 > __indexLimit) { return __EndUnpack(index == __indexLimit, ref __index, byteSize); }
                nomLimitEnable = (__wireBytes[index] == 0 && __wireBytes[index + 1] == 0 && __wireBytes[index + 2] == 0 && __wireBytes[index + 3] == 0) ? false : true;
                index += 4;
                if (index + 4 > __indexLimit) { return __EndUnpack(index == __indexLimit, ref __index, byteSize); }
                // The bytes are assembled as an int and then reinterpreted as uint, so a wire
                // value of FF FF FF FF becomes 4294967295.
                nomLimit = (uint)((__wireBytes[index] << 24) | (__wireBytes[index + 1] << 16) | (__wireBytes[index + 2] << 8) | __wireBytes[index + 3]);
                index += 4;
                if (index + 4 > __indexLimit) { return __EndUnpack(index == __indexLimit, ref __index, byteSize); }
                minThreshold = BitConverter.ToSingle(new byte[] { __wireBytes[index + 3], __wireBytes[index + 2], __wireBytes[index + 1], __wireBytes[index] }, 0);
                index += 4;
                if (index + 4 > __indexLimit) { return __EndUnpack(index == __indexLimit, ref __index, byteSize); }
                advantageGain = BitConverter.ToSingle(new byte[] { __wireBytes[index + 3], __wireBytes[index + 2], __wireBytes[index + 1], __wireBytes[index] }, 0);
                index += 4;
                if (index + 4 > __indexLimit) { return __EndUnpack(index == __indexLimit, ref __index, byteSize); }
                gnomAtkMs = BitConverter.ToSingle(new byte[] { __wireBytes[index + 3], __wireBytes[index + 2], __wireBytes[index + 1], __wireBytes[index] }, 0);
                index += 4;
                if (index + 4 > __indexLimit) { return __EndUnpack(index == __indexLimit, ref __index, byteSize); }
                gnomRlsMs = BitConverter.ToSingle(new byte[] { __wireBytes[index + 3], __wireBytes[index + 2], __wireBytes[index + 1], __wireBytes[index] }, 0);
                index += 4;
                if (index + 4 > __indexLimit) { return __EndUnpack(index == __indexLimit, ref __index, byteSize); }
                globalThresholdAtkMs = BitConverter.ToSingle(new byte[] { __wireBytes[index + 3], __wireBytes[index + 2], __wireBytes[index + 1], __wireBytes[index] }, 0);
                index += 4;
                if (index + 4 > __indexLimit) { return __EndUnpack(index == __indexLimit, ref __index, byteSize); }
                globalThresholdRlsMs = BitConverter.ToSingle(new byte[] { __wireBytes[index + 3], __wireBytes[index + 2], __wireBytes[index + 1], __wireBytes[index] }, 0);
                index += 4;
                if (index + 4 > __indexLimit) { return __EndUnpack(index == __indexLimit, ref __index, byteSize); }
                localThresholdAtkMs = BitConverter.ToSingle(new byte[] { __wireBytes[index + 3], __wireBytes[index + 2], __wireBytes[index + 1], __wireBytes[index] }, 0);
                index += 4;
                if (index + 4 > __indexLimit) { return __EndUnpack(index == __indexLimit, ref __index, byteSize); }
                localThresholdRlsMs = BitConverter.ToSingle(new byte[] { __wireBytes[index + 3], __wireBytes[index + 2], __wireBytes[index + 1], __wireBytes[index] }, 0);
                index += 4;
                if (index + 4 > __indexLimit) { return __EndUnpack(index == __indexLimit, ref __index, byteSize); }
                // The label's length prefix counts the trailing NUL. "Mix" is sent as 4, followed
                // by the bytes M, i, x, 0.
                int __wstringLengthForMixOutputLabel = (__wireBytes[index] << 24) | (__wireBytes[index + 1] << 16) | (__wireBytes[index + 2] << 8) | __wireBytes[index + 3];
                index += 4;
                // A negative length, or one longer than the bytes left in this record, rejects the
                // whole record. Unlike the scalar fields, the label is not allowed to be
                // truncated.
                if (__wstringLengthForMixOutputLabel < 0 || __wstringLengthForMixOutputLabel > __indexLimit - index) { return false; }
                // Lengths 0 and 1 both decode to an empty string. Longer lengths decode every byte
                // except the last, which is assumed to be the NUL and is not checked.
                if (__wstringLengthForMixOutputLabel > 1)
                {
                    mixOutputLabel = System.Text.Encoding.UTF8.GetString(__wireBytes, index, __wstringLengthForMixOutputLabel - 1); // - 1 to account for '\0'
                }
                else
                {
                    mixOutputLabel = string.Empty;
                }
                // Moves the cursor past the label, but the caller's position still comes from
                // byteSize in __EndUnpack. Any bytes after the label inside the declared size are
                // skipped.
                index += __wstringLengthForMixOutputLabel;
                return __EndUnpack(true, ref __index, byteSize);
            }
            // Reached when fewer than 4 bytes remain for the size prefix.
            return false;
        }

        /// <summary>
        /// On success, moves the caller's cursor by the record's declared size rather than by the
        /// bytes actually consumed, so truncated records and records with trailing extra bytes both
        /// leave the cursor at the record's end.
        /// </summary>
        private static bool __EndUnpack(bool __success, ref int __index, int __byteSize)
        {
            if (__success)
            {
                __index = __index + __byteSize;
            }
            return __success;
        }

        /// <summary>
        /// Allocates exactly WireByteSize bytes and fills them from offset 0. The size is computed
        /// once and reused as the prefix value.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int structSize = WireByteSize;

            byte[] rval = new byte[structSize];
            int index = 0;
            PackWireBytes(rval, ref index, structSize);
            return rval;
        }

        /// <summary>
        /// Writes into a caller-supplied buffer at __index and leaves __index just past the record.
        /// The caller must provide at least WireByteSize free bytes, because writes are not
        /// bounds-checked beyond normal array indexing.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// __structSize must equal WireByteSize, because it becomes the prefix that the unpacker
        /// uses to find the record's end.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // The prefix value includes its own 4 bytes. An 89-byte record writes 00 00 00 59.
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;

            hdr.PackWireBytes(__destination, ref __index);
            // The list order here must match the unpack order and the size order in WireByteSize.
            __PackHelper1(channelAttrs, __destination, ref __index);
            __PackHelper2(logicChannelAttrs, __destination, ref __index);
            // Each float gets BitConverter's bytes written in reverse order. On a little-endian
            // host this yields big-endian order, matching the unpack side.
            var outputLevelBytes = BitConverter.GetBytes(outputLevel); __destination[__index++] = outputLevelBytes[3]; __destination[__index++] = outputLevelBytes[2]; __destination[__index++] = outputLevelBytes[1]; __destination[__index++] = outputLevelBytes[0];
            var outputMinLevelBytes = BitConverter.GetBytes(outputMinLevel); __destination[__index++] = outputMinLevelBytes[3]; __destination[__index++] = outputMinLevelBytes[2]; __destination[__index++] = outputMinLevelBytes[1]; __destination[__index++] = outputMinLevelBytes[0];
            var outputMaxLevelBytes = BitConverter.GetBytes(outputMaxLevel); __destination[__index++] = outputMaxLevelBytes[3]; __destination[__index++] = outputMaxLevelBytes[2]; __destination[__index++] = outputMaxLevelBytes[1]; __destination[__index++] = outputMaxLevelBytes[0];
            // Booleans occupy a full 4-byte word, encoded as 00 00 00 00 or 00 00 00 01.
            __destination[__index++] = 0; __destination[__index++] = 0; __destination[__index++] = 0; __destination[__index++] = (byte)(outputMute == false ? 0 : 1);
            // The enum is written as its 32-bit value, most significant byte first.
            __destination[__index++] = (byte)((uint)micLogic >> 24); __destination[__index++] = (byte)((uint)micLogic >> 16); __destination[__index++] = (byte)((uint)micLogic >> 8); __destination[__index++] = (byte)micLogic;
            __destination[__index++] = 0; __destination[__index++] = 0; __destination[__index++] = 0; __destination[__index++] = (byte)(logicOutputsFollowMicLogic == false ? 0 : 1);
            __destination[__index++] = 0; __destination[__index++] = 0; __destination[__index++] = 0; __destination[__index++] = (byte)(nomLimitEnable == false ? 0 : 1);
            __destination[__index++] = (byte)((uint)nomLimit >> 24); __destination[__index++] = (byte)((uint)nomLimit >> 16); __destination[__index++] = (byte)((uint)nomLimit >> 8); __destination[__index++] = (byte)nomLimit;
            var minThresholdBytes = BitConverter.GetBytes(minThreshold); __destination[__index++] = minThresholdBytes[3]; __destination[__index++] = minThresholdBytes[2]; __destination[__index++] = minThresholdBytes[1]; __destination[__index++] = minThresholdBytes[0];
            var advantageGainBytes = BitConverter.GetBytes(advantageGain); __destination[__index++] = advantageGainBytes[3]; __destination[__index++] = advantageGainBytes[2]; __destination[__index++] = advantageGainBytes[1]; __destination[__index++] = advantageGainBytes[0];
            var gnomAtkMsBytes = BitConverter.GetBytes(gnomAtkMs); __destination[__index++] = gnomAtkMsBytes[3]; __destination[__index++] = gnomAtkMsBytes[2]; __destination[__index++] = gnomAtkMsBytes[1]; __destination[__index++] = gnomAtkMsBytes[0];
            var gnomRlsMsBytes = BitConverter.GetBytes(gnomRlsMs); __destination[__index++] = gnomRlsMsBytes[3]; __destination[__index++] = gnomRlsMsBytes[2]; __destination[__index++] = gnomRlsMsBytes[1]; __destination[__index++] = gnomRlsMsBytes[0];
            var globalThresholdAtkMsBytes = BitConverter.GetBytes(globalThresholdAtkMs); __destination[__index++] = globalThresholdAtkMsBytes[3]; __destination[__index++] = globalThresholdAtkMsBytes[2]; __destination[__index++] = globalThresholdAtkMsBytes[1]; __destination[__index++] = globalThresholdAtkMsBytes[0];
            var globalThresholdRlsMsBytes = BitConverter.GetBytes(globalThresholdRlsMs); __destination[__index++] = globalThresholdRlsMsBytes[3]; __destination[__index++] = globalThresholdRlsMsBytes[2]; __destination[__index++] = globalThresholdRlsMsBytes[1]; __destination[__index++] = globalThresholdRlsMsBytes[0];
            var localThresholdAtkMsBytes = BitConverter.GetBytes(localThresholdAtkMs); __destination[__index++] = localThresholdAtkMsBytes[3]; __destination[__index++] = localThresholdAtkMsBytes[2]; __destination[__index++] = localThresholdAtkMsBytes[1]; __destination[__index++] = localThresholdAtkMsBytes[0];
            var localThresholdRlsMsBytes = BitConverter.GetBytes(localThresholdRlsMs); __destination[__index++] = localThresholdRlsMsBytes[3]; __destination[__index++] = localThresholdRlsMsBytes[2]; __destination[__index++] = localThresholdRlsMsBytes[1]; __destination[__index++] = localThresholdRlsMsBytes[0];
            // The label is encoded once here. Its byte count must equal the one WireByteSize
            // computed, since both use UTF-8 on the same string.
            var mixOutputLabelBytes = System.Text.Encoding.UTF8.GetBytes(mixOutputLabel);
            // The length written includes the terminating NUL appended below.
            int mixOutputLabelBytesLength = mixOutputLabelBytes.Length + 1;
            __destination[__index++] = (byte)(mixOutputLabelBytesLength >> 24); __destination[__index++] = (byte)(mixOutputLabelBytesLength >> 16); __destination[__index++] = (byte)(mixOutputLabelBytesLength >> 8); __destination[__index++] = (byte)mixOutputLabelBytesLength;
            mixOutputLabelBytes.CopyTo(__destination, __index);
            __index += mixOutputLabelBytes.Length;
            // Writes the NUL terminator that the length above counts.
            __destination[__index++] = 0;
        }

        /// <summary>
        /// Builds a JSON object with one property per member except hdr. Both lists become arrays
        /// of their items' JSON, and micLogic is written as its enum name.
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject()
            {
                {"channelAttrs", __ToJsonHelper1(channelAttrs)},
                {"logicChannelAttrs", __ToJsonHelper2(logicChannelAttrs)},
                {"outputLevel", outputLevel},
                {"outputMinLevel", outputMinLevel},
                {"outputMaxLevel", outputMaxLevel},
                {"outputMute", outputMute},
                {"micLogic", micLogic.ToString()},
                {"logicOutputsFollowMicLogic", logicOutputsFollowMicLogic},
                {"nomLimitEnable", nomLimitEnable},
                {"nomLimit", nomLimit},
                {"minThreshold", minThreshold},
                {"advantageGain", advantageGain},
                {"gnomAtkMs", gnomAtkMs},
                {"gnomRlsMs", gnomRlsMs},
                {"globalThresholdAtkMs", globalThresholdAtkMs},
                {"globalThresholdRlsMs", globalThresholdRlsMs},
                {"localThresholdAtkMs", localThresholdAtkMs},
                {"localThresholdRlsMs", localThresholdRlsMs},
                {"mixOutputLabel", mixOutputLabel}
            };
        }

        /// <summary>
        /// Reads every property that ToJson writes and leaves hdr untouched. List items are
        /// appended to the existing lists rather than replacing them.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            // The channelAttrs property must be a JSON array, because the helper casts it to
            // JsonArray.
            __FromJsonHelper1(jvalue["channelAttrs"], channelAttrs);
            __FromJsonHelper2(jvalue["logicChannelAttrs"], logicChannelAttrs);
            outputLevel = (float)jvalue["outputLevel"];
            outputMinLevel = (float)jvalue["outputMinLevel"];
            outputMaxLevel = (float)jvalue["outputMaxLevel"];
            outputMute = (bool)jvalue["outputMute"];
            // Parses micLogic from text through Enum.Parse, so an unknown name throws.
            micLogic = (MicLogicType)Enum.Parse(typeof(MicLogicType), jvalue["micLogic"].ToString());
            logicOutputsFollowMicLogic = (bool)jvalue["logicOutputsFollowMicLogic"];
            nomLimitEnable = (bool)jvalue["nomLimitEnable"];
            nomLimit = (uint)jvalue["nomLimit"];
            minThreshold = (float)jvalue["minThreshold"];
            advantageGain = (float)jvalue["advantageGain"];
            gnomAtkMs = (float)jvalue["gnomAtkMs"];
            gnomRlsMs = (float)jvalue["gnomRlsMs"];
            globalThresholdAtkMs = (float)jvalue["globalThresholdAtkMs"];
            globalThresholdRlsMs = (float)jvalue["globalThresholdRlsMs"];
            localThresholdAtkMs = (float)jvalue["localThresholdAtkMs"];
            localThresholdRlsMs = (float)jvalue["localThresholdRlsMs"];
            mixOutputLabel = (string)jvalue["mixOutputLabel"];
        }

        /// <summary>
        /// Serializes the items in list order, each through its own ToJson.
        /// </summary>
        private JsonNode __ToJsonHelper1(List<PerChannelAttrs> __member)
        {
            JsonArray a = [];
            foreach (var item in __member)
            {
                a.Add(item.ToJson());
            }
            return a;
        }

        private JsonNode __ToJsonHelper2(List<PerLogicChannelAttrs> __member)
        {
            JsonArray a = [];
            foreach (var item in __member)
            {
                a.Add(item.ToJson());
            }
            return a;
        }

        /// <summary>
        /// Builds a fresh PerChannelAttrs for each array element and appends it after filling it
        /// from JSON.
        /// </summary>
        private void __FromJsonHelper1(JsonNode jvalue, List<PerChannelAttrs> __l)
        {
            foreach (var item in (JsonArray)jvalue)
            {
                var newVal = new PerChannelAttrs(); newVal.FromJson(item); __l.Add(newVal);
            }
        }
        /// <summary>
        /// Same as the per-channel helper, but for logic-channel items.
        /// </summary>
        private void __FromJsonHelper2(JsonNode jvalue, List<PerLogicChannelAttrs> __l)
        {
            foreach (var item in (JsonArray)jvalue)
            {
                var newVal = new PerLogicChannelAttrs(); newVal.FromJson(item); __l.Add(newVal);
            }
        }

        /// <summary>
        /// Returns false for null. Any other argument is cast to Configuration, so an object of a
        /// different type throws InvalidCastException. Comparison stops at the first difference, in
        /// the same member order used for packing.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) return false;
            Configuration __other = (Configuration)__otherObj;
            // Compares the headers by value, not by reference.
            if (!hdr.ValueEquals(__other.hdr)) return false;
            // List equality requires the same length and pairwise equal items in the same order.
            if (!__CompareHelper1(channelAttrs, __other.channelAttrs)) return false;
            if (!__CompareHelper2(logicChannelAttrs, __other.logicChannelAttrs)) return false;
            // Floats are compared with !=, so a NaN field makes two instances unequal even when
            // both hold NaN.
            if (outputLevel != __other.outputLevel) return false;
            if (outputMinLevel != __other.outputMinLevel) return false;
            if (outputMaxLevel != __other.outputMaxLevel) return false;
            if (outputMute != __other.outputMute) return false;
            if (micLogic != __other.micLogic) return false;
            if (logicOutputsFollowMicLogic != __other.logicOutputsFollowMicLogic) return false;
            if (nomLimitEnable != __other.nomLimitEnable) return false;
            if (nomLimit != __other.nomLimit) return false;
            if (minThreshold != __other.minThreshold) return false;
            if (advantageGain != __other.advantageGain) return false;
            if (gnomAtkMs != __other.gnomAtkMs) return false;
            if (gnomRlsMs != __other.gnomRlsMs) return false;
            if (globalThresholdAtkMs != __other.globalThresholdAtkMs) return false;
            if (globalThresholdRlsMs != __other.globalThresholdRlsMs) return false;
            if (localThresholdAtkMs != __other.localThresholdAtkMs) return false;
            if (localThresholdRlsMs != __other.localThresholdRlsMs) return false;
            // String comparison is ordinal and value-based, and two null labels compare equal.
            if (mixOutputLabel != __other.mixOutputLabel) return false;
            return true;
        }

        /// <summary>
        /// Starts at 4 for the sequence prefix and then adds each item's own WireByteSize. For an
        /// empty list this gives 4, and for two 20-byte items it gives 44.
        /// </summary>
        private int __MemberSizeHelper1(List<PerChannelAttrs> __member)
        {
            int __rval = 4; // store __byteSize of sequence
            foreach (var item in __member)
            {
                __rval += item.WireByteSize;
            }
            return __rval;
        }

        /// <summary>
        /// Reads a 4-byte big-endian item count, then decodes up to that many items. Each item
        /// moves the shared cursor through its own UnpackWireBytes.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<PerChannelAttrs> __sequenceList)
        {
            bool __rval = true;
            // Fewer than 4 bytes left for the count rejects the list.
            if (__currentIndex + 4 <= __indexLimit)
            {
                uint __sequenceSize = (uint)((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3]);    // sequence __member size
                __currentIndex += 4;
                // The count is unsigned, so large values do not go negative. They can only stop at
                // the record limit or at a failing item.
                for (uint i = 0; i < __sequenceSize; ++i)
                { // unpack each sequence member
                    var item = new PerChannelAttrs();
                    // If the record ends before all counted items are read, the list keeps the
                    // items decoded so far and reports success.
                    if (__currentIndex == __indexLimit)
                    {
                        return true; // length indicator larger than content is legal
                    }
                    // A failing item returns false without appending that item. Items appended
                    // earlier in this call stay in the list.
                    if (!item.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        return false; // data invalid in some way; return false
                    }
                    __sequenceList.Add(item);
                }
            }
            else
            {
                return false;
            }
            return __rval;
        }

        /// <summary>
        /// Same decoding as the per-channel helper, but builds PerLogicChannelAttrs items into
        /// logicChannelAttrs.
        /// </summary>
        private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<PerLogicChannelAttrs> __sequenceList)
        {
            bool __rval = true;
            if (__currentIndex + 4 <= __indexLimit)
            {
                uint __sequenceSize = (uint)((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3]);    // sequence __member size
                __currentIndex += 4;
                for (uint i = 0; i < __sequenceSize; ++i)
                { // unpack each sequence member
                    var item = new PerLogicChannelAttrs();
                    if (__currentIndex == __indexLimit)
                    {
                        return true; // length indicator larger than content is legal
                    }
                    if (!item.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        return false; // data invalid in some way; return false
                    }
                    __sequenceList.Add(item);
                }
            }
            else
            {
                return false;
            }
            return __rval;
        }

        /// <summary>
        /// Writes the item count, not a byte size, as a big-endian prefix, then each item's own
        /// packed bytes in list order.
        /// </summary>
        private void __PackHelper1(List<PerChannelAttrs> __member, byte[] __destination, ref int __index)
        {
            int __seqSize = __member.Count;
            __destination[__index++] = (byte)(__seqSize >> 24); __destination[__index++] = (byte)(__seqSize >> 16); __destination[__index++] = (byte)(__seqSize >> 8); __destination[__index++] = (byte)__seqSize;
            foreach (var item in __member)
            {
                item.PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>
        /// Writes the logic-channel item count and then each item's packed bytes. WireByteSize
        /// assumes 12 bytes per item for these.
        /// </summary>
        private void __PackHelper2(List<PerLogicChannelAttrs> __member, byte[] __destination, ref int __index)
        {
            int __seqSize = __member.Count;
            __destination[__index++] = (byte)(__seqSize >> 24); __destination[__index++] = (byte)(__seqSize >> 16); __destination[__index++] = (byte)(__seqSize >> 8); __destination[__index++] = (byte)__seqSize;
            foreach (var item in __member)
            {
                item.PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>
        /// Walks both sequences in step. It fails on the first unequal pair, or if the first runs
        /// out or the second has items left over.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<PerChannelAttrs> __item1, IEnumerable<PerChannelAttrs> __item2)
        {
            using (var enum1 = __item1.GetEnumerator())
            using (var enum2 = __item2.GetEnumerator())
            {
                while (enum1.MoveNext())
                {
                    if (!enum2.MoveNext()) return false;
                    if (!enum1.Current.ValueEquals(enum2.Current)) return false;
                }
                // A true result means the second sequence ended at the same time as the first, so
                // the lengths match.
                return !enum2.MoveNext(); // ensure iteration count equality
            }
        }
        /// <summary>
        /// Same ordered, length-checking comparison for the logic-channel lists.
        /// </summary>
        private bool __CompareHelper2(IEnumerable<PerLogicChannelAttrs> __item1, IEnumerable<PerLogicChannelAttrs> __item2)
        {
            using (var enum1 = __item1.GetEnumerator())
            using (var enum2 = __item2.GetEnumerator())
            {
                while (enum1.MoveNext())
                {
                    if (!enum2.MoveNext()) return false;
                    if (!enum1.Current.ValueEquals(enum2.Current)) return false;
                }
                return !enum2.MoveNext(); // ensure iteration count equality
            }
        }
    }
}
