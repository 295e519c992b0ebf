/*
 * Describes the settings record of the side-chain peak limiter block and that block's attribute
 * table. Configuration holds a ConfigHeader, a channel count, a threshold, a knee and a release
 * time, plus a variable-length list of bypass flags. It converts them to and from a
 * length-prefixed byte layout with values most-significant byte first, and to and from a JSON
 * object. The list is the only variable part: WireByteSize grows with it, and private helpers
 * read, write, convert and compare it on behalf of the public methods. PeakLimSideChainBlock maps
 * numeric attribute ids to descriptions and binds k_config to Configuration.
 */
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.IDLTypes;
using Welvitec.CmdPipe.BOA2.PeakLimSideChainInterface;
namespace Welvitec.CmdPipe.BOA2.PeakLimSideChainInterface
{
    public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Created once; unpacking fills it in place and Hdr returns this same instance.
        /// </summary>
        private readonly ConfigHeader hdr = new ConfigHeader();
        private uint numChannels = 0;
        private float peakThreshold = 0;
        private float knee = 0;
        private float releaseTime = 0;
        /// <summary>
        /// The reference is readonly, but the contents change on unpack and on reading JSON: the
        /// helpers clear and refill this same list, and Bypass hands it out for direct editing.
        /// </summary>
        private readonly List<bool> bypass = new List<bool>();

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
        public float Knee
        {
            get => knee;
            set => knee = value;
        }
        public float ReleaseTime
        {
            get => releaseTime;
            set => releaseTime = value;
        }
        public List<bool> Bypass => bypass;
        /// <summary>
        /// 28 bytes for the prefix, header and fixed fields, plus a 4-byte element count, plus 4
        /// per flag; with two flags that is 28 + 4 + 8 = 40. The value is read from the current
        /// list, so it must be taken once the list is final.
        /// </summary>
        public int WireByteSize => 4 * 7 + 4 + 4 * bypass.Count;

        public bool SizeIsConstant => false;

        public Type ValueType() => typeof(Configuration);
        public object AsValue() => this;

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __currentIndex = 0;
            return UnpackWireBytes(__wireBytes, ref __currentIndex, __wireBytes.Length);
        }

        /// <summary>
        /// Reads one record from __index without passing __indexLimit; on success __index moves by
        /// the declared size, and on failure it stays put, though fields read so far keep their new
        /// values.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int structSize = 0;
            bool retValue = __currentIndex + 4 <= __indexLimit;
            if (retValue)
            {
                // The big-endian prefix counts itself and must exceed 4; with a two-flag list it
                // reads 00 00 00 28 = 40.
                structSize = (__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) |
                                (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3];
                __currentIndex += 4;
                if (structSize <= 4 || __index + structSize > __indexLimit)
                    retValue = false;
                else
                {
                    // Narrowing the limit to the record's end keeps the header, fields and list
                    // from reading into the next record.
                    __indexLimit = __index + structSize;
                    if (__currentIndex == __indexLimit)
                        retValue = true;
                    else if (!hdr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                        retValue = false;
                    else if (__currentIndex + 4 > __indexLimit)
                        retValue = (__currentIndex == __indexLimit);
                    else
                    {
                        // From here each fixed field is read only if the record still has bytes:
                        // ending exactly before a field means success, with that field and the
                        // rest unchanged, while 1 to 3 leftover bytes mean failure.
                        numChannels = (uint)__wireBytes[__currentIndex] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 |
                                        (uint)__wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3];
                        __currentIndex += 4;
                        if (__currentIndex + 4 > __indexLimit)
                            retValue = (__currentIndex == __indexLimit);
                        else
                        {
                            // Floats are stored most-significant byte first, so the bytes are
                            // reversed into a scratch array, mirroring PackWireBytes, before
                            // BitConverter.ToSingle reads them.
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
                                knee = BitConverter.ToSingle(__floatBytes2, 0);
                                __currentIndex += 4;
                                if (__currentIndex + 4 > __indexLimit)
                                    retValue = (__currentIndex == __indexLimit);
                                else
                                {
                                    byte[] __floatBytes3 = new byte[4];
                                    __floatBytes3[0] = __wireBytes[__currentIndex + 3];
                                    __floatBytes3[1] = __wireBytes[__currentIndex + 2];
                                    __floatBytes3[2] = __wireBytes[__currentIndex + 1];
                                    __floatBytes3[3] = __wireBytes[__currentIndex];
                                    releaseTime = BitConverter.ToSingle(__floatBytes3, 0);
                                    __currentIndex += 4;
                                    // A record that ends right after releaseTime is accepted and
                                    // leaves the bypass list as it was; otherwise the rest must
                                    // hold a well-formed list.
                                    if (__currentIndex == __indexLimit)
                                        retValue = true;
                                    else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, (List<bool>)bypass))
                                        retValue = false;
                                }
                            }
                        }
                    }
                }
            }
            // Advancing by structSize rather than by the bytes read skips anything that follows
            // the list inside the record.
            if (retValue)
                __index = __index + structSize;
            return retValue;
        }

        /// <summary>
        /// Allocates WireByteSize bytes for the current list length and writes one record into
        /// them.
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
        /// The caller's buffer must have WireByteSize bytes free from __index, for the list length
        /// at the time of the call.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// __structSize becomes the size prefix, so it must match what this method writes,
        /// including the list.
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
            byte[] __floatBytes2 = BitConverter.GetBytes(knee);
            __destination[__index++] = __floatBytes2[3];
            __destination[__index++] = __floatBytes2[2];
            __destination[__index++] = __floatBytes2[1];
            __destination[__index++] = __floatBytes2[0];
            byte[] __floatBytes3 = BitConverter.GetBytes(releaseTime);
            __destination[__index++] = __floatBytes3[3];
            __destination[__index++] = __floatBytes3[2];
            __destination[__index++] = __floatBytes3[1];
            __destination[__index++] = __floatBytes3[0];
            // The list goes last, as a count followed by one 4-byte slot per flag.
            __PackHelper1((List<bool>)bypass, __destination, ref __index);
        }

        /// <summary>
        /// The header is not part of the JSON form; the flags appear as a JSON array of booleans.
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject {
                { "numChannels", numChannels },
                { "peakThreshold", peakThreshold },
                { "knee", knee },
                { "releaseTime", releaseTime },
                { "bypass", __ToJsonHelper1((List<bool>)bypass) }
            };
        }

        /// <summary>
        /// hdr is left as is; a conversion that throws partway keeps the fields assigned before it.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            numChannels = (UInt32)jvalue["numChannels"];
            peakThreshold = (float)jvalue["peakThreshold"];
            knee = (float)jvalue["knee"];
            releaseTime = (float)jvalue["releaseTime"];
            __FromJsonHelper1(jvalue["bypass"], (List<bool>)bypass);
        }

        private JsonNode __ToJsonHelper1(List<bool> __member)
        {
            // Builds a new array in list order, so index i in the JSON matches element i of the
            // list.
            JsonArray __jbypass = new JsonArray();
            foreach (var __v in __member) __jbypass.Add(__v);
            return __jbypass;
        }

        /// <summary>
        /// The given list is cleared first, then each element is added to it.
        /// </summary>
        private void __FromJsonHelper1(JsonNode jvalue, List<bool> __l)
        {
            __l.Clear();
            // The node is cast to JsonArray after the list has already been cleared, so a value
            // that is not an array throws and leaves the list empty.
            foreach (var __jv in (JsonArray)jvalue) __l.Add((bool)__jv);
        }

        /// <summary>
        /// The argument is cast to Configuration, so another record type throws instead of
        /// returning false; floats use !=, so NaN never matches and 0 matches -0; the lists must
        /// agree in length and order.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) return false;
            Configuration __other = (Configuration)__otherObj;
            if (!hdr.ValueEquals(__other.hdr)) return false;
            if (numChannels != __other.numChannels) return false;
            if (peakThreshold != __other.peakThreshold) return false;
            if (knee != __other.knee) return false;
            if (releaseTime != __other.releaseTime) return false;
            if (!__CompareHelper1((List<bool>)bypass, (List<bool>)__other.bypass)) return false;
            return true;
        }

        /// <summary>
        /// Reads a 4-byte big-endian count and then that many 4-byte flags; it fails if the count
        /// itself does not fit or the record ends before the last flag.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<bool> __sequenceList)
        {
            var __retValue = true;
            if ((__currentIndex + 4) <= __indexLimit)
            {
                UInt32 __sequenceLength = (UInt32)__wireBytes[__currentIndex] << 24 | (UInt32)__wireBytes[__currentIndex + 1] << 16 | (UInt32)__wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3];
                __currentIndex += 4;
                // The list is cleared before any element is read, so a failure partway leaves only
                // the flags read so far.
                __sequenceList.Clear();
                for (int __i = 0; __i < __sequenceLength; __i++)
                {
                    // Each element is checked against the limit, so a huge count stops at the
                    // record's end instead of reading past it.
                    if ((__currentIndex + 4) > __indexLimit)
                    {
                        return false;
                    }
                    // Any nonzero byte means true: count 00 00 00 02 followed by 00 00 00 01 and
                    // 00 00 01 00 gives [true, true].
                    bool __element = (__wireBytes[__currentIndex] != 0 || __wireBytes[__currentIndex + 1] != 0 || __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0);
                    __currentIndex += 4;
                    __sequenceList.Add(__element);
                }
                return __retValue;
            }
            return false;
        }

        private void __PackHelper1(List<bool> __member, byte[] __destination, ref int __index)
        {
            // The count goes first, big-endian, then each flag as 00 00 00 00 or 00 00 00 01; an
            // empty list writes just four zero bytes.
            int __sequenceLength = __member.Count;
            __destination[__index++] = (byte)(__sequenceLength >> 24);
            __destination[__index++] = (byte)(__sequenceLength >> 16);
            __destination[__index++] = (byte)(__sequenceLength >> 8);
            __destination[__index++] = (byte)__sequenceLength;
            foreach(var __e in __member)
            {
                __destination[__index++] = 0;
                __destination[__index++] = 0;
                __destination[__index++] = 0;
                __destination[__index++] = (byte)(__e ? 1 : 0);
            }
        }

        /// <summary>
        /// Walks both sequences in step: a mismatch, or the second ending early, gives false, and
        /// the final MoveNext catches a longer second sequence; [true, false] against [true] is
        /// false, and two empty lists are equal.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<bool> __item1, IEnumerable<bool> __item2)
        {
            using var __l1 = __item1.GetEnumerator();
            using var __l2 = __item2.GetEnumerator();
            while (__l1.MoveNext())
            {
                if (!__l2.MoveNext()) return false;
                if (__l1.Current != __l2.Current) return false;
            }
            return !__l2.MoveNext();
        }
    }
}
namespace Welvitec.CmdPipe.BOA2.PeakLimSideChainInterface
{
    /// <summary>
    /// Describes the side-chain peak limiter block: its block type and attribute table, with no
    /// services.
    /// </summary>
    public class PeakLimSideChainBlock : Block
    {
        public override Welvitec.CmdPipe.BOA2.ClassCode.DSPBlockType BlockType { get; } = Welvitec.CmdPipe.BOA2.ClassCode.DSPBlockType.PEAKLIMITER_SIDECHAIN;
        /// <summary>
        /// Keys repeat each entry's first constructor argument, the attribute id, running from
        /// 32768 to 32778; k_config is the entry typed as Configuration.
        /// </summary>
        public override Dictionary<int, AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation> {
            { 32768, new AttributeInformation(32768, "k_config", typeof(Configuration), 0, true, true, false) },
            { 32769, new AttributeInformation(32769, "k_numChannels", typeof(UInt32Attribute), 0, true, false, false) },
            { 32770, new AttributeInformation(32770, "k_threshold", typeof(FloatAttribute), 0, true, true, false) },
            { 32771, new AttributeInformation(32771, "k_releaseTime", typeof(FloatAttribute), 0, true, true, false) },
            { 32772, new AttributeInformation(32772, "k_knee", typeof(FloatAttribute), 0, true, true, false) },
            { 32773, new AttributeInformation(32773, "k_bypass", typeof(BoolAttribute), 1, true, true, false) },
            { 32774, new AttributeInformation(32774, "k_allActiveLEDs", typeof(ListAttribute<BoolAttribute>), 0, true, false, true) },
            { 32775, new AttributeInformation(32775, "k_activeLED", typeof(BoolAttribute), 1, true, false, true) },
            { 32776, new AttributeInformation(32776, "k_allGainReduction", typeof(ListAttribute<FloatAttribute>), 0, true, false, true) },
            { 32777, new AttributeInformation(32777, "k_gainReduction", typeof(FloatAttribute), 1, true, false, true) },
            { 32778, new AttributeInformation(32778, "k_thresholddBFS", typeof(FloatAttribute), 0, true, false, false) }
        };
        public override Dictionary<int, ServiceInformation> Services { get; } = 
        [
        ];
    }
}
