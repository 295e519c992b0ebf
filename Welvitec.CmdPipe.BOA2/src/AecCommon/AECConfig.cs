/*
 * Holds nine tuning values and converts them to and from a fixed 40-byte big-endian wire record
 * and a JSON object. The wire record starts with a 4-byte length, followed by the fields in one
 * fixed order. PackWireBytes writes that order and UnpackWireBytes reads it back, so the two must
 * change together. ToJson and FromJson use the same nine keys and carry the enum as its name,
 * while ValueEquals compares two instances value by value.
 */
using Welvitec.CmdPipe.BOA2;
using Welvitec.CmdPipe.BOA2.AecAlgorithmCommon;
using Welvitec.CmdPipe.BOA2.AecCommon;
using Welvitec.CmdPipe.BOA2.AecCommon.PublicApi;
using Welvitec.CmdPipe.BOA2.AecCommon.PublicPrimitives;
using Welvitec.CmdPipe.BOA3;
using Welvitec.CmdPipe.BOA3.Api;
using Welvitec.CmdPipe.BOA3.Api.ErrorApi;
using Welvitec.CmdPipe.BOA3.Api.ScapiHelpers;
using Welvitec.CmdPipe.BOA3.Common;
using Welvitec.CmdPipe.BOA3.StringBuilderPool;
using Welvitec.CmdPipe.DataModel;
using System;
using System.Text;
using System.Text.Json.Nodes;


namespace Welvitec.CmdPipe.BOA2.AecCommon
{
    /// <summary>
    /// A mutable value object. Each property reads or writes its backing field directly with no
    /// range check, so any float, NaN included, can be stored and is packed exactly as given.
    /// </summary>
    public sealed class AECConfig : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private float tclSingleTalk = 0.0f;
        private float tclDoubleTalk = 0.0f;
        private float nrdMinGain = 0.0f;
        private float nrdNoiseOffset = 0.0f;
        /// <summary>
        /// Defaults to the INVALID member, so a new instance, or one filled from a record too short
        /// to reach this field, keeps that marker rather than a usable method.
        /// </summary>
        private NoiseRedMethod nrdMethod = Welvitec.CmdPipe.BOA2.AecAlgorithmCommon.NoiseRedMethod.INVALID_NOISEREDMETHOD;
        private float noiseMax = 0.0f;
        private float noiseMin = 0.0f;
        private float nlpHiding = 0.0f;
        private float doubleTalkThreshold = 0.0f;

        /// <summary>
        /// Leaves every field at its declared default: zeros and the INVALID method.
        /// </summary>
        public AECConfig()
        {
        }

        public float TclSingleTalk
        {
            get { return tclSingleTalk; }
            set { tclSingleTalk = value; }
        }

        public float TclDoubleTalk
        {
            get { return tclDoubleTalk; }
            set { tclDoubleTalk = value; }
        }

        public float NrdMinGain
        {
            get { return nrdMinGain; }
            set { nrdMinGain = value; }
        }

        public float NrdNoiseOffset
        {
            get { return nrdNoiseOffset; }
            set { nrdNoiseOffset = value; }
        }

        public NoiseRedMethod NrdMethod
        {
            get { return nrdMethod; }
            set { nrdMethod = value; }
        }

        public float NoiseMax
        {
            get { return noiseMax; }
            set { noiseMax = value; }
        }

        public float NoiseMin
        {
            get { return noiseMin; }
            set { noiseMin = value; }
        }

        public float NlpHiding
        {
            get { return nlpHiding; }
            set { nlpHiding = value; }
        }

        public float DoubleTalkThreshold
        {
            get { return doubleTalkThreshold; }
            set { doubleTalkThreshold = value; }
        }

        /// <summary>
        /// 4 bytes of length header plus nine 4-byte fields gives 4 + 9 × 4 = 40. Pack writes this
        /// value as the header, so it must be updated whenever a field is added or removed.
        /// </summary>
        public int WireByteSize
        {
            get { return 40; }
        }

        /// <summary>
        /// True because every field is a fixed 4 bytes, so the record length never depends on the
        /// values held.
        /// </summary>
        public bool SizeIsConstant
        {
            get { return true; }
        }

        /// <summary>
        /// ValueType and AsValue expose this instance itself as the value, with no copy made.
        /// </summary>
        public Type ValueType()
        {
            return typeof(AECConfig);
        }

        public Object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Reads one record from offset 0, using the whole array length as the limit. A null array
        /// throws on the Length access.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Reads one record that starts at __index and never reads at or past __indexLimit. On
        /// success __index moves past the whole record as its length header declares, not just past
        /// the bytes consumed. On failure __index is left unchanged, but any fields read before the
        /// failure point keep their new values.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes,
           ref int __index,
           int __indexLimit)
        {
            int __saveIndex = __index;
            Int32 __structSize = 0;
            // The 4-byte length header must fit before the limit. If it doesn't, nothing is read
            // and false is returned.
            bool __retVal = __saveIndex + 4 <= __indexLimit;
            if( __retVal )
            {
                // The length header is big-endian, so bytes 00 00 00 28 give 40. The length counts
                // the header itself, so 40 means nine 4-byte fields follow.
                __structSize = (__wireBytes[__saveIndex++] << 24) | 
                                       (__wireBytes[__saveIndex++] << 16) | 
                                       (__wireBytes[__saveIndex++] << 8) | 
                                       __wireBytes[__saveIndex++];

                // A length of 4 or less carries no fields and is rejected, as is a length that
                // would run past the limit. A first byte of 0x80 or above makes the shifted value
                // negative, and this test rejects that too.
                if( __structSize <= 4 || __index + __structSize > __indexLimit )
                {
                    __retVal = false;
                }
                else
                {
                    // From here the limit is the end of this record, so no field read can stray
                    // into whatever follows it in the buffer.
                    __indexLimit = __index + __structSize;
                    // Each field is read only if 4 bytes remain. When they don't, the record is
                    // accepted only if it ends exactly here, which lets a shorter record carry
                    // just a prefix of the fields. For example, length 12 reads two floats, lands
                    // on offset 12 and returns true with the other seven fields untouched. Length
                    // 10 reads one float, stops at 8, which is not 10, and returns false.
                    if( __saveIndex + 4 > __indexLimit )
                    {
                        __retVal = __saveIndex == __indexLimit;
                    }
                    else
                    {
                        // Float bytes arrive big-endian and are reversed into a temp array before
                        // BitConverter.ToSingle, which uses host byte order. This mirrors Pack,
                        // which reverses GetBytes output the same way.
                        byte[] __tempBytes = new byte[4];
                        __tempBytes[0] = __wireBytes[__saveIndex + 3];
                        __tempBytes[1] = __wireBytes[__saveIndex + 2];
                        __tempBytes[2] = __wireBytes[__saveIndex + 1];
                        __tempBytes[3] = __wireBytes[__saveIndex + 0];
                        this.tclSingleTalk = BitConverter.ToSingle(__tempBytes,0);
                        __saveIndex += 4;

                        if( __saveIndex + 4 > __indexLimit )
                        {
                            __retVal = __saveIndex == __indexLimit;
                        }
                        else
                        {
                            __tempBytes = new byte[4];
                            __tempBytes[0] = __wireBytes[__saveIndex + 3];
                            __tempBytes[1] = __wireBytes[__saveIndex + 2];
                            __tempBytes[2] = __wireBytes[__saveIndex + 1];
                            __tempBytes[3] = __wireBytes[__saveIndex + 0];
                            this.tclDoubleTalk = BitConverter.ToSingle(__tempBytes,0);
                            __saveIndex += 4;

                            if( __saveIndex + 4 > __indexLimit )
                            {
                                __retVal = __saveIndex == __indexLimit;
                            }
                            else
                            {
                                __tempBytes = new byte[4];
                                __tempBytes[0] = __wireBytes[__saveIndex + 3];
                                __tempBytes[1] = __wireBytes[__saveIndex + 2];
                                __tempBytes[2] = __wireBytes[__saveIndex + 1];
                                __tempBytes[3] = __wireBytes[__saveIndex + 0];
                                this.nrdMinGain = BitConverter.ToSingle(__tempBytes,0);
                                __saveIndex += 4;

                                if( __saveIndex + 4 > __indexLimit )
                                {
                                    __retVal = __saveIndex == __indexLimit;
                                }
                                else
                                {
                                    __tempBytes = new byte[4];
                                    __tempBytes[0] = __wireBytes[__saveIndex + 3];
                                    __tempBytes[1] = __wireBytes[__saveIndex + 2];
                                    __tempBytes[2] = __wireBytes[__saveIndex + 1];
                                    __tempBytes[3] = __wireBytes[__saveIndex + 0];
                                    this.nrdNoiseOffset = BitConverter.ToSingle(__tempBytes,0);
                                    __saveIndex += 4;

                                    if( __saveIndex + 4 > __indexLimit )
                                    {
                                        __retVal = __saveIndex == __indexLimit;
                                    }
                                    else
                                    {
                                     // The enum travels as a big-endian 32-bit integer. It is cast
                                     // without being checked against the named members, so an
                                     // unknown number is stored as it is.
                                     this.nrdMethod = (Welvitec.CmdPipe.BOA2.AecAlgorithmCommon.NoiseRedMethod)((__wireBytes[__saveIndex++] << 24) | 
                                            (__wireBytes[__saveIndex++] << 16) | 
                                            (__wireBytes[__saveIndex++] << 8) | 
                                            __wireBytes[__saveIndex++]);

                                        if( __saveIndex + 4 > __indexLimit )
                                        {
                                            __retVal = __saveIndex == __indexLimit;
                                        }
                                        else
                                        {
                                            __tempBytes = new byte[4];
                                            __tempBytes[0] = __wireBytes[__saveIndex + 3];
                                            __tempBytes[1] = __wireBytes[__saveIndex + 2];
                                            __tempBytes[2] = __wireBytes[__saveIndex + 1];
                                            __tempBytes[3] = __wireBytes[__saveIndex + 0];
                                            this.noiseMax = BitConverter.ToSingle(__tempBytes,0);
                                            __saveIndex += 4;

                                            if( __saveIndex + 4 > __indexLimit )
                                            {
                                                __retVal = __saveIndex == __indexLimit;
                                            }
                                            else
                                            {
                                                __tempBytes = new byte[4];
                                                __tempBytes[0] = __wireBytes[__saveIndex + 3];
                                                __tempBytes[1] = __wireBytes[__saveIndex + 2];
                                                __tempBytes[2] = __wireBytes[__saveIndex + 1];
                                                __tempBytes[3] = __wireBytes[__saveIndex + 0];
                                                this.noiseMin = BitConverter.ToSingle(__tempBytes,0);
                                                __saveIndex += 4;

                                                if( __saveIndex + 4 > __indexLimit )
                                                {
                                                    __retVal = __saveIndex == __indexLimit;
                                                }
                                                else
                                                {
                                                    __tempBytes = new byte[4];
                                                    __tempBytes[0] = __wireBytes[__saveIndex + 3];
                                                    __tempBytes[1] = __wireBytes[__saveIndex + 2];
                                                    __tempBytes[2] = __wireBytes[__saveIndex + 1];
                                                    __tempBytes[3] = __wireBytes[__saveIndex + 0];
                                                    this.nlpHiding = BitConverter.ToSingle(__tempBytes,0);
                                                    __saveIndex += 4;

                                                    // This is the last field, and a record of exactly
                                                    // WireByteSize bytes ends here at offset 40.
                                                    if( __saveIndex + 4 > __indexLimit )
                                                    {
                                                        __retVal = __saveIndex == __indexLimit;
                                                    }
                                                    else
                                                    {
                                                        __tempBytes = new byte[4];
                                                        __tempBytes[0] = __wireBytes[__saveIndex + 3];
                                                        __tempBytes[1] = __wireBytes[__saveIndex + 2];
                                                        __tempBytes[2] = __wireBytes[__saveIndex + 1];
                                                        __tempBytes[3] = __wireBytes[__saveIndex + 0];
                                                        this.doubleTalkThreshold = BitConverter.ToSingle(__tempBytes,0);
                                                        __saveIndex += 4;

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
            // Advancing by the declared length rather than by __saveIndex skips any trailing bytes
            // beyond the nine known fields, so the next record in the buffer is read from its own
            // start.
            if(__retVal)
            {
                __index = __index + __structSize;
            }

            return __retVal;
        }
        /// <summary>
        /// Allocates exactly WireByteSize bytes and fills them from offset 0, so the returned array
        /// is one complete record.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int __structSize = this.WireByteSize;
            byte[] __wireBytes = new byte[__structSize];
            int __index = 0;
            PackWireBytes(__wireBytes, ref __index, __structSize);
            return __wireBytes;
        }

        /// <summary>
        /// Writes one record into an existing buffer at __index and leaves __index 40 bytes further
        /// on. The caller must provide that much room; otherwise the array access throws partway
        /// through, leaving a partial record and a partly advanced __index.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, this.WireByteSize);
        }

        /// <summary>
        /// Writes the length header, then the nine fields in the same order that UnpackWireBytes
        /// reads them. Any change to the order or width of a field must be made on both sides.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // The length is written big-endian, so 40 becomes 00 00 00 28.
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;
            // BitConverter.GetBytes yields host byte order. Copying indexes 3 down to 0 puts the
            // most significant byte first on a little-endian host, which is what the unpack side
            // reverses.
            byte[] __TclSingleTalkBytes = BitConverter.GetBytes(this.tclSingleTalk);
            __destination[__index++] = __TclSingleTalkBytes[3];
            __destination[__index++] = __TclSingleTalkBytes[2];
            __destination[__index++] = __TclSingleTalkBytes[1];
            __destination[__index++] = __TclSingleTalkBytes[0];

            byte[] __TclDoubleTalkBytes = BitConverter.GetBytes(this.tclDoubleTalk);
            __destination[__index++] = __TclDoubleTalkBytes[3];
            __destination[__index++] = __TclDoubleTalkBytes[2];
            __destination[__index++] = __TclDoubleTalkBytes[1];
            __destination[__index++] = __TclDoubleTalkBytes[0];

            byte[] __NrdMinGainBytes = BitConverter.GetBytes(this.nrdMinGain);
            __destination[__index++] = __NrdMinGainBytes[3];
            __destination[__index++] = __NrdMinGainBytes[2];
            __destination[__index++] = __NrdMinGainBytes[1];
            __destination[__index++] = __NrdMinGainBytes[0];

            byte[] __NrdNoiseOffsetBytes = BitConverter.GetBytes(this.nrdNoiseOffset);
            __destination[__index++] = __NrdNoiseOffsetBytes[3];
            __destination[__index++] = __NrdNoiseOffsetBytes[2];
            __destination[__index++] = __NrdNoiseOffsetBytes[1];
            __destination[__index++] = __NrdNoiseOffsetBytes[0];

            // The enum is sent as its integer value, highest byte first, mirroring the read in
            // UnpackWireBytes.
            __destination[__index++] = (byte)((int)this.nrdMethod >> 24);
            __destination[__index++] = (byte)((int)this.nrdMethod >> 16);
            __destination[__index++] = (byte)((int)this.nrdMethod >> 8);
            __destination[__index++] = (byte)this.nrdMethod;

            byte[] __NoiseMaxBytes = BitConverter.GetBytes(this.noiseMax);
            __destination[__index++] = __NoiseMaxBytes[3];
            __destination[__index++] = __NoiseMaxBytes[2];
            __destination[__index++] = __NoiseMaxBytes[1];
            __destination[__index++] = __NoiseMaxBytes[0];

            byte[] __NoiseMinBytes = BitConverter.GetBytes(this.noiseMin);
            __destination[__index++] = __NoiseMinBytes[3];
            __destination[__index++] = __NoiseMinBytes[2];
            __destination[__index++] = __NoiseMinBytes[1];
            __destination[__index++] = __NoiseMinBytes[0];

            byte[] __NlpHidingBytes = BitConverter.GetBytes(this.nlpHiding);
            __destination[__index++] = __NlpHidingBytes[3];
            __destination[__index++] = __NlpHidingBytes[2];
            __destination[__index++] = __NlpHidingBytes[1];
            __destination[__index++] = __NlpHidingBytes[0];

            byte[] __DoubleTalkThresholdBytes = BitConverter.GetBytes(this.doubleTalkThreshold);
            __destination[__index++] = __DoubleTalkThresholdBytes[3];
            __destination[__index++] = __DoubleTalkThresholdBytes[2];
            __destination[__index++] = __DoubleTalkThresholdBytes[1];
            __destination[__index++] = __DoubleTalkThresholdBytes[0];
        }

        /// <summary>
        /// Floats become JSON numbers and the enum becomes its member name as a string, which
        /// FromJson parses back by name.
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject
            {
                {"tclSingleTalk", this.tclSingleTalk},
                {"tclDoubleTalk", this.tclDoubleTalk},
                {"nrdMinGain", this.nrdMinGain},
                {"nrdNoiseOffset", this.nrdNoiseOffset},
                {"nrdMethod", this.nrdMethod.ToString()},
                {"noiseMax", this.noiseMax},
                {"noiseMin", this.noiseMin},
                {"nlpHiding", this.nlpHiding},
                {"doubleTalkThreshold", this.doubleTalkThreshold},
            };
        }

        /// <summary>
        /// Overwrites every field from the keys that ToJson writes. The fields are assigned in
        /// order with no rollback, so if a conversion throws, the earlier fields already hold the
        /// new values.
        /// </summary>
        public void FromJson( JsonNode jvalue)
        {
            this.tclSingleTalk = (float)jvalue["tclSingleTalk"];
            this.tclDoubleTalk = (float)jvalue["tclDoubleTalk"];
            this.nrdMinGain = (float)jvalue["nrdMinGain"];
            this.nrdNoiseOffset = (float)jvalue["nrdNoiseOffset"];
            // Enum.Parse matches the member name written by ToJson and throws if the text matches
            // no member. A missing key gives a null node, and calling ToString on it throws.
            this.nrdMethod = (NoiseRedMethod)Enum.Parse(typeof(NoiseRedMethod),jvalue["nrdMethod"].ToString());
            this.noiseMax = (float)jvalue["noiseMax"];
            this.noiseMin = (float)jvalue["noiseMin"];
            this.nlpHiding = (float)jvalue["nlpHiding"];
            this.doubleTalkThreshold = (float)jvalue["doubleTalkThreshold"];
        }

        /// <summary>
        /// Compares field by field with exact equality and returns false at the first difference.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            // The cast assumes the other object is an AECConfig, so any other implementer of the
            // interface throws InvalidCastException here.
            AECConfig __other = (AECConfig)__otherObj;

            // Plain float comparison: 0.0 and -0.0 count as equal, and a NaN in a field makes the
            // pair unequal even when an instance is compared with itself.
            if (this.tclSingleTalk != __other.tclSingleTalk)
            {
                return false;
            }

            if (this.tclDoubleTalk != __other.tclDoubleTalk)
            {
                return false;
            }

            if (this.nrdMinGain != __other.nrdMinGain)
            {
                return false;
            }

            if (this.nrdNoiseOffset != __other.nrdNoiseOffset)
            {
                return false;
            }

            // Enum values compare by their underlying number, so two identical unknown numbers
            // count as equal.
            if (this.nrdMethod != __other.nrdMethod)
            {
                return false;
            }

            if (this.noiseMax != __other.noiseMax)
            {
                return false;
            }

            if (this.noiseMin != __other.noiseMin)
            {
                return false;
            }

            if (this.nlpHiding != __other.nlpHiding)
            {
                return false;
            }

            if (this.doubleTalkThreshold != __other.doubleTalkThreshold)
            {
                return false;
            }

            return true;
        }
    }
}
