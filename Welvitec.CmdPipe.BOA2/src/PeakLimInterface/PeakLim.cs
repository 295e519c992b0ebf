/*
 * Describes the settings record of the peak limiter block and the block's attribute table.
 * Configuration holds a ConfigHeader plus a channel count, a threshold, a release time and two
 * flags. It turns them into and out of a length-prefixed byte layout, with every multi-byte value
 * most-significant byte first, and into and out of a JSON object, and it compares two instances
 * field by field. Packing and unpacking must visit the fields in the same order, because the
 * layout carries no field tags. PeakLimBlock maps numeric attribute ids to descriptions and binds
 * its k_config attribute to Configuration.
 */
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.IDLTypes;
using Welvitec.CmdPipe.BOA2.PeakLimInterface;
namespace Welvitec.CmdPipe.BOA2.PeakLimInterface
{
    public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Created once and never replaced: unpacking fills this instance in place and Hdr returns
        /// the same object, so callers change the header through it.
        /// </summary>
        private readonly ConfigHeader hdr = new ConfigHeader();
        private uint numChannels = 0;
        private float peakThreshold = 0;
        private float releaseTime = 0;
        private bool bypass = false;
        private bool useDelay = false;

        public ConfigHeader Hdr => hdr;
        public uint NumChannels
        {
            get => numChannels;
            set => numChannels = value;
        }
        public float PeakThreshold
        {
            get => peakThreshold;
            set => peakThreshold = value;
        }
        public float ReleaseTime
        {
            get => releaseTime;
            set => releaseTime = value;
        }
        public bool Bypass
        {
            get => bypass;
            set => bypass = value;
        }
        public bool UseDelay
        {
            get => useDelay;
            set => useDelay = value;
        }
        /// <summary>
        /// Fixed at 32 bytes: the 4-byte size prefix and the five 4-byte fields take 24, and the
        /// remaining 8 are counted for the header; adding or resizing a field means changing this
        /// number.
        /// </summary>
        public int WireByteSize => 32;

        public bool SizeIsConstant => true;

        public Type ValueType() => typeof(Configuration);
        public object AsValue() => this;

        /// <summary>
        /// Reads a record that starts at offset 0, treating the whole array as available input.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __currentIndex = 0;
            return UnpackWireBytes(__wireBytes, ref __currentIndex, __wireBytes.Length);
        }

        /// <summary>
        /// Reads one record starting at __index without reading past __indexLimit and returns
        /// whether it was well formed; on success __index moves past the record, on failure it
        /// stays put.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int structSize = 0;
            // At least four bytes are needed for the size prefix, otherwise nothing is read.
            bool retValue = __currentIndex + 4 <= __indexLimit;
            if (retValue)
            {
                // The prefix is big-endian and counts itself, so a full record reads 00 00 00 20 =
                // 32; a first byte of 0x80 or more gives a negative int, which the next check
                // rejects.
                structSize = (__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) |
                                (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3];
                __currentIndex += 4;
                if (structSize <= 4 || __index + structSize > __indexLimit)
                    retValue = false;
                else
                {
                    // From here on the limit is the end of this record, so the header and fields
                    // cannot read into whatever follows it.
                    __indexLimit = __index + structSize;
                    if (__currentIndex == __indexLimit)
                        retValue = true;
                    else if (!hdr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                        retValue = false;
                    else if (__currentIndex + 4 > __indexLimit)
                        retValue = (__currentIndex == __indexLimit);
                    else
                    {
                        // Every field from here uses the same pattern: if the record ends exactly
                        // before a field, parsing stops with success and that field and later ones
                        // keep their previous values; if only 1 to 3 bytes remain, the result is
                        // false.
                        numChannels = (uint)__wireBytes[__currentIndex] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 |
                                        (uint)__wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3];
                        __currentIndex += 4;
                        if (__currentIndex + 4 > __indexLimit)
                            retValue = (__currentIndex == __indexLimit);
                        else
                        {
                            // Floats travel most-significant byte first, so the four bytes are
                            // copied in reverse into a scratch array, mirroring the reversal in
                            // PackWireBytes, before BitConverter.ToSingle reads them.
                            byte[] __floatBytes = new byte[4];
                            __floatBytes[0] = __wireBytes[__currentIndex + 3];
                            __floatBytes[1] = __wireBytes[__currentIndex + 2];
                            __floatBytes[2] = __wireBytes[__currentIndex + 1];
                            __floatBytes[3] = __wireBytes[__currentIndex];
                            peakThreshold = BitConverter.ToSingle(__floatBytes, 0);
                            __currentIndex += 4;
                            if (__currentIndex + 4 > __indexLimit)
                                retValue = (__currentIndex == __indexLimit);
                            else
                            {
                                byte[] __floatBytes2 = new byte[4];
                                __floatBytes2[0] = __wireBytes[__currentIndex + 3];
                                __floatBytes2[1] = __wireBytes[__currentIndex + 2];
                                __floatBytes2[2] = __wireBytes[__currentIndex + 1];
                                __floatBytes2[3] = __wireBytes[__currentIndex];
                                releaseTime = BitConverter.ToSingle(__floatBytes2, 0);
                                __currentIndex += 4;
                                if (__currentIndex + 4 > __indexLimit)
                                    retValue = (__currentIndex == __indexLimit);
                                else
                                {
                                    // Any nonzero byte among the four counts as true, so 00 01 00
                                    // 00 decodes as true even though packing only ever writes 00
                                    // 00 00 01.
                                    bypass = (__wireBytes[__currentIndex] != 0 || __wireBytes[__currentIndex + 1] != 0 || __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0);
                                    __currentIndex += 4;
                                    if (__currentIndex + 4 > __indexLimit)
                                        retValue = (__currentIndex == __indexLimit);
                                    else
                                    {
                                        useDelay = (__wireBytes[__currentIndex] != 0 || __wireBytes[__currentIndex + 1] != 0 || __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0);
                                        __currentIndex += 4;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The index moves by the declared size rather than by the bytes consumed, so bytes
            // past the last known field inside the record are skipped; on failure, fields read so
            // far stay overwritten.
            if (retValue)
                __index = __index + structSize;
            return retValue;
        }

        /// <summary>
        /// Builds a new array of exactly WireByteSize bytes holding one record.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int __wireByteSize = WireByteSize;
            byte[] __wireBytes = new byte[__wireByteSize];
            int __index = 0;
            PackWireBytes(__wireBytes, ref __index, __wireByteSize);
            return __wireBytes;
        }

        /// <summary>
        /// Writes a record into an existing buffer; the caller must leave WireByteSize bytes free
        /// from __index, which ends up just past the record.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// __structSize goes out as the size prefix, so it has to equal the number of bytes this
        /// method writes.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;
            hdr.PackWireBytes(__destination, ref __index);
            __destination[__index++] = (byte)(numChannels >> 24);
            __destination[__index++] = (byte)(numChannels >> 16);
            __destination[__index++] = (byte)(numChannels >> 8);
            __destination[__index++] = (byte)numChannels;
            byte[] __floatBytes = BitConverter.GetBytes(peakThreshold);
            __destination[__index++] = __floatBytes[3];
            __destination[__index++] = __floatBytes[2];
            __destination[__index++] = __floatBytes[1];
            __destination[__index++] = __floatBytes[0];
            byte[] __floatBytes2 = BitConverter.GetBytes(releaseTime);
            __destination[__index++] = __floatBytes2[3];
            __destination[__index++] = __floatBytes2[2];
            __destination[__index++] = __floatBytes2[1];
            __destination[__index++] = __floatBytes2[0];
            // Each flag takes four bytes with the value only in the last one: true is written as
            // 00 00 00 01.
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(bypass ? 1 : 0);
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(useDelay ? 1 : 0);
        }

        /// <summary>
        /// The header is left out of the JSON form; only the five plain fields appear, under these
        /// keys.
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject {
                { "numChannels", numChannels },
                { "peakThreshold", peakThreshold },
                { "releaseTime", releaseTime },
                { "bypass", bypass },
                { "useDelay", useDelay }
            };
        }

        /// <summary>
        /// Reads the same five keys and leaves hdr unchanged; if a conversion throws partway, the
        /// fields assigned before it keep their new values.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            numChannels = (UInt32)jvalue["numChannels"];
            peakThreshold = (float)jvalue["peakThreshold"];
            releaseTime = (float)jvalue["releaseTime"];
            bypass = (bool)jvalue["bypass"];
            useDelay = (bool)jvalue["useDelay"];
        }

        /// <summary>
        /// The argument is cast to Configuration, so another record type throws rather than
        /// returning false. Floats are compared with !=, so a NaN threshold never equals itself,
        /// while 0 equals -0.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) return false;
            Configuration __other = (Configuration)__otherObj;
            if (!hdr.ValueEquals(__other.hdr)) return false;
            if (numChannels != __other.numChannels) return false;
            if (peakThreshold != __other.peakThreshold) return false;
            if (releaseTime != __other.releaseTime) return false;
            if (bypass != __other.bypass) return false;
            if (useDelay != __other.useDelay) return false;
            return true;
        }
    }
}
namespace Welvitec.CmdPipe.BOA2.PeakLimInterface
{
    /// <summary>
    /// Describes the peak limiter block: its block type and the attributes it exposes; it defines
    /// no services.
    /// </summary>
    public class PeakLimBlock : Block
    {
        public override Welvitec.CmdPipe.BOA2.ClassCode.DSPBlockType BlockType { get; } = Welvitec.CmdPipe.BOA2.ClassCode.DSPBlockType.PEAKLIMITER;
        /// <summary>
        /// Each key repeats the first constructor argument, the attribute id; ids run from 32768 to
        /// 32774, and k_config is the one whose value type is Configuration.
        /// </summary>
        public override Dictionary<int, AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation> {
            { 32768, new AttributeInformation(32768, "k_config", typeof(Configuration), 0, true, true, false) },
            { 32769, new AttributeInformation(32769, "k_numChannels", typeof(UInt32Attribute), 0, true, false, false) },
            { 32770, new AttributeInformation(32770, "k_bypass", typeof(BoolAttribute), 0, true, true, false) },
            { 32771, new AttributeInformation(32771, "k_threshold", typeof(FloatAttribute), 0, true, true, false) },
            { 32772, new AttributeInformation(32772, "k_releaseTime", typeof(FloatAttribute), 0, true, true, false) },
            { 32773, new AttributeInformation(32773, "k_activeLED", typeof(BoolAttribute), 1, true, false, true) },
            { 32774, new AttributeInformation(32774, "k_allActiveLEDs", typeof(ListAttribute<BoolAttribute>), 0, true, false, true) }
        };
        public override Dictionary<int, ServiceInformation> Services { get; } = 
        [
        ];
    }
}
