/*
 * Defines a fixed-size wire configuration for a gain-control block and a block descriptor that
 * maps numeric attribute ids to names and value types. Configuration holds a header and thirteen
 * settings. It packs them as a big-endian record: a 4-byte total size, the header, then one 4-byte
 * slot per setting. It reads the same layout back while accepting records that stop at any slot
 * boundary, and it maps the settings, but not the header, to and from JSON. AGCBlock carries no
 * per-instance data: it reports its block type, lists its attribute ids and declares no services.
 */
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.ClassCode;
using System;
using System.Collections.Generic;


namespace Welvitec.CmdPipe.BOA2.AGCInterface
{
    
    public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    { 
        /// <summary>
        /// Packed and unpacked before the settings and compared first in ValueEquals, but left out
        /// of the JSON form.
        /// </summary>
        private readonly ConfigHeader hdr;
        /// <summary>
        /// Each bool travels as a full 4-byte slot, written as 0 or 1 in its last byte.
        /// </summary>
        private bool enableSideChain;
        private bool limiter;
        private bool speech;
        private bool bypass;
        /// <summary>
        /// Sent as an unsigned big-endian 4-byte slot, and as a plain JSON number.
        /// </summary>
        private UInt32 holdTime;
        /// <summary>
        /// Each float goes on the wire as its IEEE-754 bit pattern, most significant byte first.
        /// </summary>
        private Single maxGain;
        private Single maxAtten;
        private Single maxGainRate;
        private Single targetLevel;
        private Single minThreshold;
        private Single minSnr;
        /// <summary>
        /// Only stored, packed and round-tripped here; nothing in this class ties it to any other
        /// value.
        /// </summary>
        private UInt32 numChannels;
        private bool enableSpeechDetectOutputs;
        /// <summary>
        /// Every setting starts at false or zero. A record that ends early leaves the later
        /// settings at whatever they already held, so only a fresh instance falls back to these
        /// defaults.
        /// </summary>
        public Configuration()
        { 
            hdr = new ConfigHeader();
            enableSideChain = false;
            limiter = false;
            speech = false;
            bypass = false;
            holdTime = 0;
            maxGain = 0;
            maxAtten = 0;
            maxGainRate = 0;
            targetLevel = 0;
            minThreshold = 0;
            minSnr = 0;
            numChannels = 0;
            enableSpeechDetectOutputs = false;
        }

        public ConfigHeader Hdr { get { return hdr; } }
        /// <summary>
        /// Setters store values exactly as given; no range or consistency check is made here, when
        /// packing, or when unpacking.
        /// </summary>
        public bool EnableSideChain { get { return enableSideChain; } set { enableSideChain = value; } }
        public bool Limiter { get { return limiter; } set { limiter = value; } }
        public bool Speech { get { return speech; } set { speech = value; } }
        public bool Bypass { get { return bypass; } set { bypass = value; } }
        public UInt32 HoldTime { get { return holdTime; } set { holdTime = value; } }
        public Single MaxGain { get { return maxGain; } set { maxGain = value; } }
        public Single MaxAtten { get { return maxAtten; } set { maxAtten = value; } }
        public Single MaxGainRate { get { return maxGainRate; } set { maxGainRate = value; } }
        public Single TargetLevel { get { return targetLevel; } set { targetLevel = value; } }
        public Single MinThreshold { get { return minThreshold; } set { minThreshold = value; } }
        public Single MinSnr { get { return minSnr; } set { minSnr = value; } }
        public UInt32 NumChannels { get { return numChannels; } set { numChannels = value; } }
        public bool EnableSpeechDetectOutputs { get { return enableSpeechDetectOutputs; } set { enableSpeechDetectOutputs = value; } }

        /// <summary>
        /// The 4-byte prefix plus 13 slots of 4 bytes makes 56, which leaves 8 bytes for hdr. The
        /// prefix that PackWireBytes writes is this constant, so it matches the bytes actually
        /// written only if hdr packs to exactly 8 bytes.
        /// </summary>
        public int WireByteSize { get { return 64; } }
        /// <summary>
        /// True because the packed size never varies, even though UnpackWireBytes also accepts
        /// shorter records.
        /// </summary>
        public bool SizeIsConstant { get { return true; } }

        /// <summary>
        /// ValueType and AsValue both describe this instance itself, so the object and its value
        /// are the same reference.
        /// </summary>
        public Type ValueType()
        {
            return typeof(Configuration);
        }
        public object AsValue()
        {
            return this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __zero = 0;
            // Treats the whole array as one record that starts at offset 0.
            return UnpackWireBytes(__wireBytes, ref __zero, __wireBytes.Length);
        }

        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __size = 0;
            bool __validIndex = (__currentIndex + 4 <= __indexLimit);
            if (__validIndex)
            {
                // A big-endian signed read of the total size: a first byte of 0x80 or more gives a
                // negative value, which the next check rejects.
                __size = ((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | (__wireBytes[__currentIndex + 3]));
                __currentIndex += 4;
                // Rejects sizes that leave nothing after the prefix, and records that would reach
                // past the caller's limit.
                if (__size <= 4 || __index + __size > __indexLimit)
                {
                    __validIndex = false;
                }
                else
                {
                    // Narrows the limit to this record, so hdr and the slots below cannot read
                    // into whatever follows it.
                    __indexLimit = __index + __size;
                    if (__currentIndex == __indexLimit)
                    {
                        __validIndex = true;
                    }
                    else  if (!hdr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        __validIndex = false;
                    }
                    else
                    {
                        // Every slot repeats this guard: with fewer than 4 bytes left, the record
                        // is valid only if it ends exactly here. A record may therefore stop after
                        // any whole slot, and the unread settings keep their current values, while
                        // one to three stray bytes make it invalid. For example, with an 8-byte
                        // header, a size of 32 holds the 4-byte prefix, the header and five slots,
                        // so enableSideChain through holdTime are read and maxGain onward stay as
                        // they were.
                        if (__currentIndex + 4 > __indexLimit)
                        {
                            __validIndex = (__currentIndex == __indexLimit);
                        }
                        else
                        {
                            // True when any of the four bytes is nonzero, so 00 00 01 00 reads as
                            // true, even though packing only ever writes 00 00 00 01 or all zeros.
                            enableSideChain = !(((__wireBytes[__currentIndex] != 0x00) ? false : ((__wireBytes[__currentIndex + 1] != 0x00) ? false : ((__wireBytes[__currentIndex + 2] != 0x00) ? false : ((__wireBytes[__currentIndex + 3] != 0x00) ? false : true)))));
                            __currentIndex += 4;
                            if (__currentIndex + 4 > __indexLimit)
                            {
                                __validIndex = (__currentIndex == __indexLimit);
                            }
                            else
                            {
                                limiter = !(((__wireBytes[__currentIndex] != 0x00) ? false : ((__wireBytes[__currentIndex + 1] != 0x00) ? false : ((__wireBytes[__currentIndex + 2] != 0x00) ? false : ((__wireBytes[__currentIndex + 3] != 0x00) ? false : true)))));
                                __currentIndex += 4;
                                if (__currentIndex + 4 > __indexLimit)
                                {
                                    __validIndex = (__currentIndex == __indexLimit);
                                }
                                else
                                {
                                    speech = !(((__wireBytes[__currentIndex] != 0x00) ? false : ((__wireBytes[__currentIndex + 1] != 0x00) ? false : ((__wireBytes[__currentIndex + 2] != 0x00) ? false : ((__wireBytes[__currentIndex + 3] != 0x00) ? false : true)))));
                                    __currentIndex += 4;
                                    if (__currentIndex + 4 > __indexLimit)
                                    {
                                        __validIndex = (__currentIndex == __indexLimit);
                                    }
                                    else
                                    {
                                        bypass = !(((__wireBytes[__currentIndex] != 0x00) ? false : ((__wireBytes[__currentIndex + 1] != 0x00) ? false : ((__wireBytes[__currentIndex + 2] != 0x00) ? false : ((__wireBytes[__currentIndex + 3] != 0x00) ? false : true)))));
                                        __currentIndex += 4;
                                        if (__currentIndex + 4 > __indexLimit)
                                        {
                                            __validIndex = (__currentIndex == __indexLimit);
                                        }
                                        else
                                        {
                                            // Assembled big-endian from int shifts and then
                                            // reinterpreted as UInt32, so a first byte of 0xFF
                                            // still gives the full unsigned value; for example, FF
                                            // 00 00 00 yields 4278190080.
                                            holdTime = (UInt32)((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | (__wireBytes[__currentIndex + 3]));
                                            __currentIndex += 4;
                                            if (__currentIndex + 4 > __indexLimit)
                                            {
                                                __validIndex = (__currentIndex == __indexLimit);
                                            }
                                            else
                                            {
                                                // Copies the wire bytes in reverse order into the
                                                // host byte order that BitConverter reads. A fixed
                                                // reversal decodes correctly only on a little-endian
                                                // host, and the same holds for every float slot
                                                // below.
                                                byte[] __floatBytes1 = new byte[4];
                                                __floatBytes1[0] = __wireBytes[__currentIndex + 3];
                                                __floatBytes1[1] = __wireBytes[__currentIndex + 2];
                                                __floatBytes1[2] = __wireBytes[__currentIndex + 1];
                                                __floatBytes1[3] = __wireBytes[__currentIndex];
                                                // Any 32-bit pattern is accepted, including NaN and
                                                // infinities, with no range check.
                                                maxGain = System.BitConverter.ToSingle(__floatBytes1, 0);
                                                __currentIndex += 4;
                                                if (__currentIndex + 4 > __indexLimit)
                                                {
                                                    __validIndex = (__currentIndex == __indexLimit);
                                                }
                                                else
                                                {
                                                    byte[] __floatBytes2 = new byte[4];
                                                    __floatBytes2[0] = __wireBytes[__currentIndex + 3];
                                                    __floatBytes2[1] = __wireBytes[__currentIndex + 2];
                                                    __floatBytes2[2] = __wireBytes[__currentIndex + 1];
                                                    __floatBytes2[3] = __wireBytes[__currentIndex];
                                                    maxAtten = System.BitConverter.ToSingle(__floatBytes2, 0);
                                                    __currentIndex += 4;
                                                    if (__currentIndex + 4 > __indexLimit)
                                                    {
                                                        __validIndex = (__currentIndex == __indexLimit);
                                                    }
                                                    else
                                                    {
                                                        byte[] __floatBytes3 = new byte[4];
                                                        __floatBytes3[0] = __wireBytes[__currentIndex + 3];
                                                        __floatBytes3[1] = __wireBytes[__currentIndex + 2];
                                                        __floatBytes3[2] = __wireBytes[__currentIndex + 1];
                                                        __floatBytes3[3] = __wireBytes[__currentIndex];
                                                        maxGainRate = System.BitConverter.ToSingle(__floatBytes3, 0);
                                                        __currentIndex += 4;
                                                        if (__currentIndex + 4 > __indexLimit)
                                                        {
                                                            __validIndex = (__currentIndex == __indexLimit);
                                                        }
                                                        else
                                                        {
                                                            byte[] __floatBytes4 = new byte[4];
                                                            __floatBytes4[0] = __wireBytes[__currentIndex + 3];
                                                            __floatBytes4[1] = __wireBytes[__currentIndex + 2];
                                                            __floatBytes4[2] = __wireBytes[__currentIndex + 1];
                                                            __floatBytes4[3] = __wireBytes[__currentIndex];
                                                            targetLevel = System.BitConverter.ToSingle(__floatBytes4, 0);
                                                            __currentIndex += 4;
                                                            if (__currentIndex + 4 > __indexLimit)
                                                            {
                                                                __validIndex = (__currentIndex == __indexLimit);
                                                            }
                                                            else
                                                            {
                                                                byte[] __floatBytes5 = new byte[4];
                                                                __floatBytes5[0] = __wireBytes[__currentIndex + 3];
                                                                __floatBytes5[1] = __wireBytes[__currentIndex + 2];
                                                                __floatBytes5[2] = __wireBytes[__currentIndex + 1];
                                                                __floatBytes5[3] = __wireBytes[__currentIndex];
                                                                minThreshold = System.BitConverter.ToSingle(__floatBytes5, 0);
                                                                __currentIndex += 4;
                                                                if (__currentIndex + 4 > __indexLimit)
                                                                {
                                                                    __validIndex = (__currentIndex == __indexLimit);
                                                                }
                                                                else
                                                                {
                                                                    byte[] __floatBytes6 = new byte[4];
                                                                    __floatBytes6[0] = __wireBytes[__currentIndex + 3];
                                                                    __floatBytes6[1] = __wireBytes[__currentIndex + 2];
                                                                    __floatBytes6[2] = __wireBytes[__currentIndex + 1];
                                                                    __floatBytes6[3] = __wireBytes[__currentIndex];
                                                                    minSnr = System.BitConverter.ToSingle(__floatBytes6, 0);
                                                                    __currentIndex += 4;
                                                                    if (__currentIndex + 4 > __indexLimit)
                                                                    {
                                                                        __validIndex = (__currentIndex == __indexLimit);
                                                                    }
                                                                    else
                                                                    {
                                                                        // Read the same way as holdTime and stored with no
                                                                        // check against anything else in the record.
                                                                        numChannels = (UInt32)((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | (__wireBytes[__currentIndex + 3]));
                                                                        __currentIndex += 4;
                                                                        if (__currentIndex + 4 > __indexLimit)
                                                                        {
                                                                            __validIndex = (__currentIndex == __indexLimit);
                                                                        }
                                                                        else
                                                                        {
                                                                            // This is the last slot. Nothing checks that the
                                                                            // record ends here, and __index later jumps by the
                                                                            // declared size, so any extra bytes after this slot
                                                                            // are skipped.
                                                                            enableSpeechDetectOutputs = !(((__wireBytes[__currentIndex] != 0x00) ? false : ((__wireBytes[__currentIndex + 1] != 0x00) ? false : ((__wireBytes[__currentIndex + 2] != 0x00) ? false : ((__wireBytes[__currentIndex + 3] != 0x00) ? false : true)))));
                                                                            __currentIndex += 4;
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (__validIndex)
            {
                // On failure __index stays where it was, but hdr and any settings already read
                // have been overwritten, so the instance can be left half-updated.
                __index = __index + __size;
            }

            return __validIndex;
        }

        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            byte[] __wirebytes = new byte[__structSize];
            int __index = 0;
            // Always yields a 64-byte array, whatever the settings hold.
            PackWireBytes(__wirebytes, ref __index, __structSize);
            return __wirebytes;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            // The destination needs 64 free bytes from __index. Otherwise an array write throws
            // after some bytes have already been written.
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // The size prefix counts itself, matching how UnpackWireBytes measures the record.
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);
            // hdr goes directly after the prefix, and UnpackWireBytes expects it in exactly that
            // position.
            hdr.PackWireBytes(__destination, ref __index);
            // Bools are padded to 4 bytes with the value in the last byte, so true packs as 00 00
            // 00 01.
            __destination[__index++] = (byte)0x00;
            __destination[__index++] = (byte)0x00;
            __destination[__index++] = (byte)0x00;
            __destination[__index++] = (byte)(enableSideChain ? 0x01 : 0x00);
            __destination[__index++] = (byte)0x00;
            __destination[__index++] = (byte)0x00;
            __destination[__index++] = (byte)0x00;
            __destination[__index++] = (byte)(limiter ? 0x01 : 0x00);
            __destination[__index++] = (byte)0x00;
            __destination[__index++] = (byte)0x00;
            __destination[__index++] = (byte)0x00;
            __destination[__index++] = (byte)(speech ? 0x01 : 0x00);
            __destination[__index++] = (byte)0x00;
            __destination[__index++] = (byte)0x00;
            __destination[__index++] = (byte)0x00;
            __destination[__index++] = (byte)(bypass ? 0x01 : 0x00);
            // Big-endian, so a holdTime of 100 (0x64) packs as 00 00 00 64.
            __destination[__index++] = (byte)(holdTime >> 24);
            __destination[__index++] = (byte)(holdTime >> 16);
            __destination[__index++] = (byte)(holdTime >> 8);
            __destination[__index++] = (byte)(holdTime);
            // GetBytes returns host-order bytes, and writing them as 3, 2, 1, 0 gives big-endian
            // on a little-endian host, mirroring the reversal in UnpackWireBytes. For example,
            // 1.0f has the bits 0x3F800000 and packs as 3F 80 00 00.
            byte[] __floatBytes1 = System.BitConverter.GetBytes(maxGain);
            __destination[__index++] = __floatBytes1[3];
            __destination[__index++] = __floatBytes1[2];
            __destination[__index++] = __floatBytes1[1];
            __destination[__index++] = __floatBytes1[0];
            byte[] __floatBytes2 = System.BitConverter.GetBytes(maxAtten);
            __destination[__index++] = __floatBytes2[3];
            __destination[__index++] = __floatBytes2[2];
            __destination[__index++] = __floatBytes2[1];
            __destination[__index++] = __floatBytes2[0];
            byte[] __floatBytes3 = System.BitConverter.GetBytes(maxGainRate);
            __destination[__index++] = __floatBytes3[3];
            __destination[__index++] = __floatBytes3[2];
            __destination[__index++] = __floatBytes3[1];
            __destination[__index++] = __floatBytes3[0];
            byte[] __floatBytes4 = System.BitConverter.GetBytes(targetLevel);
            __destination[__index++] = __floatBytes4[3];
            __destination[__index++] = __floatBytes4[2];
            __destination[__index++] = __floatBytes4[1];
            __destination[__index++] = __floatBytes4[0];
            byte[] __floatBytes5 = System.BitConverter.GetBytes(minThreshold);
            __destination[__index++] = __floatBytes5[3];
            __destination[__index++] = __floatBytes5[2];
            __destination[__index++] = __floatBytes5[1];
            __destination[__index++] = __floatBytes5[0];
            byte[] __floatBytes6 = System.BitConverter.GetBytes(minSnr);
            __destination[__index++] = __floatBytes6[3];
            __destination[__index++] = __floatBytes6[2];
            __destination[__index++] = __floatBytes6[1];
            __destination[__index++] = __floatBytes6[0];
            // Written with the same big-endian layout as holdTime.
            __destination[__index++] = (byte)(numChannels >> 24);
            __destination[__index++] = (byte)(numChannels >> 16);
            __destination[__index++] = (byte)(numChannels >> 8);
            __destination[__index++] = (byte)(numChannels);
            __destination[__index++] = (byte)0x00;
            __destination[__index++] = (byte)0x00;
            __destination[__index++] = (byte)0x00;
            // This is the final byte. Its position depends on hdr packing to 8 bytes, as set out
            // at WireByteSize.
            __destination[__index++] = (byte)(enableSpeechDetectOutputs ? 0x01 : 0x00);
        }

        public System.Text.Json.Nodes.JsonNode ToJson() {
            // hdr is left out, so applying this output through FromJson restores the settings but
            // not the header.
            return new System.Text.Json.Nodes.JsonObject(null) {
                { "enableSideChain", enableSideChain },
                { "limiter", limiter },
                { "speech", speech },
                { "bypass", bypass },
                { "holdTime", holdTime },
                { "maxGain", maxGain },
                { "maxAtten", maxAtten },
                { "maxGainRate", maxGainRate },
                { "targetLevel", targetLevel },
                { "minThreshold", minThreshold },
                { "minSnr", minSnr },
                { "numChannels", numChannels },
                { "enableSpeechDetectOutputs", enableSpeechDetectOutputs },
            };
        }

        /// <summary>
        /// Every key must be present and hold a value of the matching kind, or the cast throws.
        /// Settings assigned before the throw keep their new values, and hdr is never touched here.
        /// </summary>
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue) {
            enableSideChain = (bool)(jvalue["enableSideChain"]);
            limiter = (bool)(jvalue["limiter"]);
            speech = (bool)(jvalue["speech"]);
            bypass = (bool)(jvalue["bypass"]);
            holdTime = (UInt32)(jvalue["holdTime"]);
            // The JSON number is read as a float, so a value with more precision than Single is
            // narrowed.
            maxGain = (Single)((float)(jvalue["maxGain"]));
            maxAtten = (Single)((float)(jvalue["maxAtten"]));
            maxGainRate = (Single)((float)(jvalue["maxGainRate"]));
            targetLevel = (Single)((float)(jvalue["targetLevel"]));
            minThreshold = (Single)((float)(jvalue["minThreshold"]));
            minSnr = (Single)((float)(jvalue["minSnr"]));
            numChannels = (UInt32)(jvalue["numChannels"]);
            enableSpeechDetectOutputs = (bool)(jvalue["enableSpeechDetectOutputs"]);
        }

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            // An argument of another type throws InvalidCastException instead of returning false.
            Configuration __otherConfiguration = (Configuration)__otherObj;
            // Configurations that agree in their JSON form can still differ here when their
            // headers differ.
            if (!this.hdr.ValueEquals(__otherConfiguration.hdr))
            {
                return false;
            }
            if (this.enableSideChain != __otherConfiguration.enableSideChain)
            {
                return false;
            }
            if (this.limiter != __otherConfiguration.limiter)
            {
                return false;
            }
            if (this.speech != __otherConfiguration.speech)
            {
                return false;
            }
            if (this.bypass != __otherConfiguration.bypass)
            {
                return false;
            }
            if (this.holdTime != __otherConfiguration.holdTime)
            {
                return false;
            }
            // Floats are compared with !=. A NaN never equals itself, so a configuration holding
            // NaN is not ValueEquals to itself, while 0.0 and -0.0 count as equal.
            if (this.maxGain != __otherConfiguration.maxGain)
            {
                return false;
            }
            if (this.maxAtten != __otherConfiguration.maxAtten)
            {
                return false;
            }
            if (this.maxGainRate != __otherConfiguration.maxGainRate)
            {
                return false;
            }
            if (this.targetLevel != __otherConfiguration.targetLevel)
            {
                return false;
            }
            if (this.minThreshold != __otherConfiguration.minThreshold)
            {
                return false;
            }
            if (this.minSnr != __otherConfiguration.minSnr)
            {
                return false;
            }
            // Compared like any other setting; a mismatch here alone is enough to return false.
            if (this.numChannels != __otherConfiguration.numChannels)
            {
                return false;
            }
            if (this.enableSpeechDetectOutputs != __otherConfiguration.enableSpeechDetectOutputs)
            {
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// Holds no mutable state. Each instance builds its own copies of the two dictionaries through
    /// the property initializers.
    /// </summary>
    public class AGCBlock: Block
    {
        public override DSPBlockType BlockType { get; } =
            DSPBlockType.AUTOMATIC_GAIN_CONTROL;

        /// <summary>
        /// Every key repeats the first constructor argument. A collection initializer calls Add, so
        /// a duplicate key throws when an AGCBlock is created. Configuration is registered whole
        /// under 0x8000, and several of its settings appear again under their own ids, but
        /// enableSideChain and enableSpeechDetectOutputs have no id of their own. The fifth
        /// argument is true only for 0x8000 through 0x800a. The last argument is true only for
        /// 0x8012–0x8014, 0x8016 and 0x8017. The int argument is 1 only for 0x8013 and 0x8016,
        /// whose counterparts 0x8014 and 0x8017 take a ListAttribute of the same element type.
        /// </summary>
        public override Dictionary<int, AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation>
        {
            {0x8000, new AttributeInformation(0x8000, "k_config", typeof(Configuration), 0, true, true, false)},
            {0x8001, new AttributeInformation(0x8001, "k_limiter", typeof(BoolAttribute), 0, true, true, false)},
            {0x8002, new AttributeInformation(0x8002, "k_speech", typeof(BoolAttribute), 0, true, true, false)},
            {0x8003, new AttributeInformation(0x8003, "k_bypass", typeof(BoolAttribute), 0, true, true, false)},
            {0x8004, new AttributeInformation(0x8004, "k_holdTime", typeof(UInt32Attribute), 0, true, true, false)},
            {0x8005, new AttributeInformation(0x8005, "k_maxGain", typeof(FloatAttribute), 0, true, true, false)},
            {0x8006, new AttributeInformation(0x8006, "k_maxAtten", typeof(FloatAttribute), 0, true, true, false)},
            {0x8007, new AttributeInformation(0x8007, "k_maxGainRate", typeof(FloatAttribute), 0, true, true, false)},
            {0x8008, new AttributeInformation(0x8008, "k_targetLevel", typeof(FloatAttribute), 0, true, true, false)},
            {0x8009, new AttributeInformation(0x8009, "k_minThreshold", typeof(FloatAttribute), 0, true, true, false)},
            {0x800a, new AttributeInformation(0x800a, "k_minSnr", typeof(FloatAttribute), 0, true, true, false)},
            {0x800b, new AttributeInformation(0x800b, "k_gainLevel", typeof(FloatAttribute), 0, true, false, false)},
            {0x800c, new AttributeInformation(0x800c, "k_inputLevel", typeof(FloatAttribute), 0, true, false, false)},
            {0x800d, new AttributeInformation(0x800d, "k_limiterActive", typeof(BoolAttribute), 0, true, false, false)},
            {0x800e, new AttributeInformation(0x800e, "k_agcActive", typeof(BoolAttribute), 0, true, false, false)},
            {0x800f, new AttributeInformation(0x800f, "k_sideChainLevel", typeof(FloatAttribute), 0, true, false, false)},
            {0x8010, new AttributeInformation(0x8010, "k_noiseFloorLevel", typeof(FloatAttribute), 0, true, false, false)},
            {0x8011, new AttributeInformation(0x8011, "k_snrLevel", typeof(FloatAttribute), 0, true, false, false)},
            {0x8012, new AttributeInformation(0x8012, "k_meters", typeof(AGCMeters), 0, true, false, true)},
            {0x8013, new AttributeInformation(0x8013, "k_channelMeters", typeof(AGCMeters), 1, true, false, true)},
            {0x8014, new AttributeInformation(0x8014, "k_allChannelMeters", typeof(ListAttribute<AGCMeters>), 0, true, false, true)},
            {0x8015, new AttributeInformation(0x8015, "k_numChannels", typeof(UInt32Attribute), 0, true, false, false)},
            {0x8016, new AttributeInformation(0x8016, "k_voiceDetect", typeof(BoolAttribute), 1, true, false, true)},
            {0x8017, new AttributeInformation(0x8017, "k_allVoiceDetect", typeof(ListAttribute<BoolAttribute>), 0, true, false, true)},
        };

        /// <summary>
        /// Empty, so this block declares no services.
        /// </summary>
        public override Dictionary<int, ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation>
        {
        };

    }
}
