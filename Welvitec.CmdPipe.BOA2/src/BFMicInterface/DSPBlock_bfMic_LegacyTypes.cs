/*
 * Converts two BF-mic structures between objects, a length-prefixed big-endian wire format and
 * JSON. LegacyLobeData holds an azimuth and intensity pair, and PerChannelAttrs holds nine scalar
 * settings followed by a nested SegmentDataType. Both encode as a 4-byte size that counts itself,
 * then each field in 4 bytes. Decoding trusts that size: it reads fields only while they fit
 * inside it, accepts a record that ends on a field boundary, and skips any bytes past the known
 * fields. JSON mirrors the fields by camel-case key, and ValueEquals compares them one by one.
 */
using System;
using System.Text.Json.Nodes;

using Welvitec.CmdPipe.BOA2.BFMicDevice;    // SegmentDataType

namespace Welvitec.CmdPipe.BOA2.BFMicInterface
{
    // LegacyLobeData is a "new" class with different name semantics for the legacy lobeData class which uses "Azimuth" in lieu of azimuthAngle.
    public sealed class LegacyLobeData : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private float azimuth;
        private float intensity;

        /// <summary>
        /// Zeroes both fields; unpacking leaves these values in place for any field a short record
        /// omits.
        /// </summary>
        public LegacyLobeData()
        {
            this.azimuth = 0;
            this.intensity = 0;
        }

        public float Azimuth
        {
            get { return azimuth; }
            set { azimuth = value; }
        }
        public float Intensity
        {
            get { return intensity; }
            set { intensity = value; }
        }

        /// <summary>
        /// Always 12: the 4-byte size prefix plus two 4-byte floats, which is exactly what the
        /// private PackWireBytes writes.
        /// </summary>
        public int WireByteSize => 12;
        public bool SizeIsConstant => true;
        public Type ValueType() => typeof(LegacyLobeData);
        public object AsValue() => this;

        /// <summary>
        /// Treats the whole array as one record starting at offset 0. The array length is only an
        /// upper bound, since the embedded size decides how much is read, and the updated offset is
        /// discarded.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __offset = 0;
            return UnpackWireBytes(__wireBytes, ref __offset, __wireBytes.Length);
        }
        /// <summary>
        /// Decodes one record at __index without reading past __indexLimit, and advances __index by
        /// the embedded size only on success, leaving it unchanged on failure. With size 8 it reads
        /// azimuth, keeps the old intensity and returns true with __index moved by 8. With size 16
        /// it reads both floats, ignores 4 extra bytes and advances 16. With size 10 it reads
        /// azimuth, then 12 exceeds 10 and differs from it, so it returns false. Fields read before
        /// a failing check keep their new values.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __ourIndex = __index;    // Our working index.
            int __structSize = 0;
            // The prefix itself must fit before the limit; otherwise nothing is read and false is
            // returned.
            bool rtn = __ourIndex + /* Struct size in packed structure: */ 4 <= __indexLimit;
            if (rtn)
            {
                // The size is read big-endian. A first byte of 0x80 or more shifts into the sign
                // bit and gives a negative int, which the next check rejects.
                __structSize = __wireBytes[__ourIndex] << 24
                             | __wireBytes[__ourIndex + 1] << 16
                             | __wireBytes[__ourIndex + 2] << 8
                             | __wireBytes[__ourIndex + 3];
                __ourIndex += 4;
                // A size of 4 or less leaves no room for any field, and a size running past the
                // limit would reach bytes outside the buffer's allowed range; both cases fail.
                if (__structSize <= 4 || __index + __structSize > __indexLimit)
                {
                    rtn = false;
                }
                else
                {
                    // From here on, the limit is this record's own end, so the field checks cannot
                    // read into whatever follows the record.
                    __indexLimit = __index + __structSize;
                    if (__ourIndex + /* field azimuth, Description: , Type=IA_Float: */ 4 > __indexLimit)
                    {    // Note: Allow for extensions/backward compatibility.  Exit with success/true.
                        // This is true only when the record stops exactly at this field boundary;
                        // a record that ends partway into the field fails.
                        rtn = __ourIndex == __indexLimit;
                    }
                    else
                    {
                        // Reverses the four wire bytes before BitConverter.ToSingle, which reads
                        // host byte order; on a little-endian host this turns the big-endian wire
                        // value into the float.
                        this.azimuth = BitConverter.ToSingle(new byte[]{(byte)__wireBytes[__ourIndex + 3], (byte)__wireBytes[__ourIndex+2], (byte)__wireBytes[__ourIndex+1], (byte)__wireBytes[__ourIndex+0]}, 0);
                        __ourIndex += 4;
                        if (__ourIndex + /* field intensity, Description: , Type=IA_Float: */ 4 > __indexLimit)
                        {    // Note: Allow for extensions/backward compatibility.  Exit with success/true.
                            rtn = __ourIndex == __indexLimit;
                        }
                        else
                        {
                            this.intensity = BitConverter.ToSingle(new byte[]{(byte)__wireBytes[__ourIndex + 3], (byte)__wireBytes[__ourIndex+2], (byte)__wireBytes[__ourIndex+1], (byte)__wireBytes[__ourIndex+0]}, 0);
                            __ourIndex += 4;

                        }
                    }
                }
            }
            // The advance uses the declared size rather than __ourIndex, so bytes after the known
            // fields are skipped and the caller lands on the next record.
            if (rtn)
            {
                __index = __index + __structSize;
            }
            return rtn;
        }

        /// <summary>
        /// Allocates exactly WireByteSize bytes and writes the record at offset 0.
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
        /// Writes into the caller's buffer at __index, which must have WireByteSize bytes free, and
        /// leaves __index just past the record. A short buffer throws IndexOutOfRangeException
        /// partway through, after some bytes have already been written.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            this.PackWireBytes(__destination, ref __index, this.WireByteSize);
        }
        /// <summary>
        /// Emits the size prefix most significant byte first, then each float with BitConverter's
        /// bytes reversed, which is the inverse of the unpack steps.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;

            byte[] __valueBytes = BitConverter.GetBytes(this.azimuth);
            __destination[__index++] = __valueBytes[3];
            __destination[__index++] = __valueBytes[2];
            __destination[__index++] = __valueBytes[1];
            __destination[__index++] = __valueBytes[0];
            __valueBytes = BitConverter.GetBytes(this.intensity);
            __destination[__index++] = __valueBytes[3];
            __destination[__index++] = __valueBytes[2];
            __destination[__index++] = __valueBytes[1];
            __destination[__index++] = __valueBytes[0];
        }

        /// <summary>
        /// The keys are lower-case azimuth and intensity, the same names FromJson reads.
        /// </summary>
        public JsonNode ToJson()
        {
            JsonNode jj = new JsonObject() {
                { "azimuth", this.azimuth }, { "intensity", this.intensity } };
            return jj;
        }
        /// <summary>
        /// Reads both keys and casts them straight to float, with no default for a missing key.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            this.azimuth = (float)jvalue["azimuth"];
            this.intensity = (float)jvalue["intensity"];
        }
        /// <summary>
        /// Returns false for null. Any other argument is cast to LegacyLobeData, so an object of
        /// another type throws InvalidCastException. Floats are compared with !=, so a NaN field
        /// makes two otherwise identical objects unequal.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) return false;
            LegacyLobeData __other = (LegacyLobeData)__otherObj;
            if (this.azimuth != __other.azimuth) return false;
            if (this.intensity != __other.intensity) return false;
            return true;
        }
    }
    // PerChannelAttrs is a "new" class with different name semantics for the legacy per_channel_attrs class which uses "Lobes" in lieu of beams.
    public sealed class PerChannelAttrs : IBAWireStructMarshalingClass
    {
        private bool mute;
        private float level;
        private float minLevel;
        private float maxLevel;
        private float height;
        private UInt32 micDynamicRangeOffsetterLevel;
        private UInt32 bFMixerSmoothingTime;
        private bool tracking;
        private bool muteButtonOnMicDisabled;
        /// <summary>
        /// This reference is created once in the constructor. Unpacking and FromJson fill the same
        /// object in place rather than replacing it, and SegmentData hands out that live instance.
        /// </summary>
        private readonly SegmentDataType segmentData;

        /// <summary>
        /// Sets minLevel to -100, maxLevel to 12, and everything else to zero or false. These
        /// defaults survive an unpack whose record ends before the field is reached.
        /// </summary>
        public PerChannelAttrs()
        {
            this.mute = false;
            this.level = 0;
            this.minLevel = -100;
            this.maxLevel = (float)12E+0;
            this.height = 0;
            this.micDynamicRangeOffsetterLevel = 0;
            this.bFMixerSmoothingTime = 0;
            this.tracking = false;
            this.muteButtonOnMicDisabled = false;
            this.segmentData = new SegmentDataType();
        }

        public bool Mute
        {
            get { return mute; }
            set { mute = value; }
        }
        public float Level
        {
            get { return level; }
            set { level = value; }
        }
        public float MinLevel
        {
            get { return minLevel; }
            set { minLevel = value; }
        }
        public float MaxLevel
        {
            get { return maxLevel; }
            set { maxLevel = value; }
        }
        public float Height
        {
            get { return height; }
            set { height = value; }
        }
        public UInt32 MicDynamicRangeOffsetterLevel
        {
            get { return micDynamicRangeOffsetterLevel; }
            set { micDynamicRangeOffsetterLevel = value; }
        }
        public UInt32 BFMixerSmoothingTime
        {
            get { return bFMixerSmoothingTime; }
            set { bFMixerSmoothingTime = value; }
        }
        public bool Tracking
        {
            get { return tracking; }
            set { tracking = value; }
        }
        public bool MuteButtonOnMicDisabled
        {
            get { return muteButtonOnMicDisabled; }
            set { muteButtonOnMicDisabled = value; }
        }
        public SegmentDataType SegmentData => segmentData;

        /// <summary>
        /// The fixed part is 40 bytes, the prefix plus nine 4-byte fields. segmentData's size is
        /// added each time the property is read, so the total is recomputed on every access.
        /// </summary>
        public int WireByteSize => 4 + // WireByteSize.
            /*field mute, Description: , Type=IA_Boolean*/ 4 +
            /*field level, Description: , Type=IA_Float*/ 4 +
            /*field minLevel, Description: , Type=IA_Float*/ 4 +
            /*field maxLevel, Description: , Type=IA_Float*/ 4 +
            /*field height, Description: , Type=IA_Float*/ 4 +
            /*field micDynamicRangeOffsetterLevel, Description: , Type=IA_UnsignedInteger*/ 4 +
            /*field bFMixerSmoothingTime, Description: , Type=IA_UnsignedInteger*/ 4 +
            /*field tracking, Description: , Type=IA_Boolean*/ 4 +
            /*field muteButtonOnMicDisabled, Description: , Type=IA_Boolean*/ 4 +
            /*field segmentData, Description: , Type=IA_StructType*/ segmentData.WireByteSize +
            0;
        /// <summary>
        /// Reports false, since the total includes segmentData's size.
        /// </summary>
        public bool SizeIsConstant => false;
        public Type ValueType() => typeof(PerChannelAttrs);
        public object AsValue() => this;

        /// <summary>
        /// Decodes the array as one record from offset 0 and discards the updated offset.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __offset = 0;
            return UnpackWireBytes(__wireBytes, ref __offset, __wireBytes.Length);
        }
        /// <summary>
        /// Uses the same size-prefix scheme as LegacyLobeData. The nine 4-byte fields are read in
        /// the order they are packed, each only if it fits inside the declared size, and
        /// segmentData is then decoded as a nested record bounded by the same limit. For example, a
        /// 40-byte record fills all nine scalars and returns true without touching segmentData. A
        /// longer record hands the remaining bytes to segmentData.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __ourIndex = __index;    // Our working index.
            int __structSize = 0;
            bool rtn = __ourIndex + /* Struct size in packed structure: */ 4 <= __indexLimit;
            if (rtn)
            {
                __structSize = __wireBytes[__ourIndex] << 24
                             | __wireBytes[__ourIndex + 1] << 16
                             | __wireBytes[__ourIndex + 2] << 8
                             | __wireBytes[__ourIndex + 3];
                __ourIndex += 4;
                // Rejects a size of 4 or less, a negative size produced by a high first byte, and
                // a size that runs past the limit.
                if (__structSize <= 4 || __index + __structSize > __indexLimit)
                {
                    rtn = false;
                }
                else
                {
                    __indexLimit = __index + __structSize;
                    if (__ourIndex + /* field mute, Description: , Type=IA_Boolean: */ 4 > __indexLimit)
                    {    // Note: Allow for extensions/backward compatibility.  Exit with success/true.
                        rtn = __ourIndex == __indexLimit;
                    }
                    else
                    {
                        // Any nonzero byte among the four reads as true. Packing writes only 00 00
                        // 00 01 or all zeros.
                        this.mute = (__wireBytes[__ourIndex+3]|__wireBytes[__ourIndex+2]|__wireBytes[__ourIndex+1]|__wireBytes[__ourIndex+0]) != 0 ? true : false;
                        __ourIndex += 4;
                        if (__ourIndex + /* field level, Description: , Type=IA_Float: */ 4 > __indexLimit)
                        {    // Note: Allow for extensions/backward compatibility.  Exit with success/true.
                            rtn = __ourIndex == __indexLimit;
                        }
                        else
                        {
                            this.level = BitConverter.ToSingle(new byte[]{(byte)__wireBytes[__ourIndex + 3], (byte)__wireBytes[__ourIndex+2], (byte)__wireBytes[__ourIndex+1], (byte)__wireBytes[__ourIndex+0]}, 0);
                            __ourIndex += 4;
                            if (__ourIndex + /* field minLevel, Description: , Type=IA_Float: */ 4 > __indexLimit)
                            {    // Note: Allow for extensions/backward compatibility.  Exit with success/true.
                                rtn = __ourIndex == __indexLimit;
                            }
                            else
                            {
                                this.minLevel = BitConverter.ToSingle(new byte[]{(byte)__wireBytes[__ourIndex + 3], (byte)__wireBytes[__ourIndex+2], (byte)__wireBytes[__ourIndex+1], (byte)__wireBytes[__ourIndex+0]}, 0);
                                __ourIndex += 4;
                                if (__ourIndex + /* field maxLevel, Description: , Type=IA_Float: */ 4 > __indexLimit)
                                {    // Note: Allow for extensions/backward compatibility.  Exit with success/true.
                                    rtn = __ourIndex == __indexLimit;
                                }
                                else
                                {
                                    this.maxLevel = BitConverter.ToSingle(new byte[]{(byte)__wireBytes[__ourIndex + 3], (byte)__wireBytes[__ourIndex+2], (byte)__wireBytes[__ourIndex+1], (byte)__wireBytes[__ourIndex+0]}, 0);
                                    __ourIndex += 4;
                                    if (__ourIndex + /* field height, Description: , Type=IA_Float: */ 4 > __indexLimit)
                                    {    // Note: Allow for extensions/backward compatibility.  Exit with success/true.
                                        rtn = __ourIndex == __indexLimit;
                                    }
                                    else
                                    {
                                        this.height = BitConverter.ToSingle(new byte[]{(byte)__wireBytes[__ourIndex + 3], (byte)__wireBytes[__ourIndex+2], (byte)__wireBytes[__ourIndex+1], (byte)__wireBytes[__ourIndex+0]}, 0);
                                        __ourIndex += 4;
                                        if (__ourIndex + /* field micDynamicRangeOffsetterLevel, Description: , Type=IA_UnsignedInteger: */ 4 > __indexLimit)
                                        {    // Note: Allow for extensions/backward compatibility.  Exit with success/true.
                                            rtn = __ourIndex == __indexLimit;
                                        }
                                        else
                                        {
                                            // The unsigned value is assembled big-endian. Casting
                                            // each byte to uint before shifting keeps a high first
                                            // byte out of a signed int.
                                            this.micDynamicRangeOffsetterLevel = ((uint)__wireBytes[__ourIndex+0]) << 24
                                                                               | ((uint)__wireBytes[__ourIndex+1]) << 16
                                                                               | ((uint)__wireBytes[__ourIndex+2]) << 8
                                                                               |  __wireBytes[__ourIndex+3];
                                            __ourIndex += 4;
                                            if (__ourIndex + /* field bFMixerSmoothingTime, Description: , Type=IA_UnsignedInteger: */ 4 > __indexLimit)
                                            {    // Note: Allow for extensions/backward compatibility.  Exit with success/true.
                                                rtn = __ourIndex == __indexLimit;
                                            }
                                            else
                                            {
                                                this.bFMixerSmoothingTime = ((uint)__wireBytes[__ourIndex+0]) << 24
                                                                          | ((uint)__wireBytes[__ourIndex+1]) << 16
                                                                          | ((uint)__wireBytes[__ourIndex+2]) << 8
                                                                          |  __wireBytes[__ourIndex+3];
                                                __ourIndex += 4;
                                                if (__ourIndex + /* field tracking, Description: , Type=IA_Boolean: */ 4 > __indexLimit)
                                                {    // Note: Allow for extensions/backward compatibility.  Exit with success/true.
                                                    rtn = __ourIndex == __indexLimit;
                                                }
                                                else
                                                {
                                                    this.tracking = (__wireBytes[__ourIndex+3]|__wireBytes[__ourIndex+2]|__wireBytes[__ourIndex+1]|__wireBytes[__ourIndex+0]) != 0 ? true : false;
                                                    __ourIndex += 4;
                                                    if (__ourIndex + /* field muteButtonOnMicDisabled, Description: , Type=IA_Boolean: */ 4 > __indexLimit)
                                                    {    // Note: Allow for extensions/backward compatibility.  Exit with success/true.
                                                        rtn = __ourIndex == __indexLimit;
                                                    }
                                                    else
                                                    {
                                                        this.muteButtonOnMicDisabled = (__wireBytes[__ourIndex+3]|__wireBytes[__ourIndex+2]|__wireBytes[__ourIndex+1]|__wireBytes[__ourIndex+0]) != 0 ? true : false;
                                                        __ourIndex += 4;
                                                        // At exactly 40 bytes the record carries no segment
                                                        // data, so segmentData keeps its existing contents.
                                                        if (__ourIndex == __indexLimit)
                                                        {
                                                            rtn = true;    // Note: Allow for extensions/backward compatibility.  Exit with success/true.
                                                        }
                                                        else if (!(((IBAWireStructMarshalingClass)segmentData).UnpackWireBytes(__wireBytes, ref __ourIndex, __indexLimit)))
                                                        {
                                                            // The nested unpack moves __ourIndex itself and
                                                            // receives this record's end as its limit, so its
                                                            // failure fails the whole record.
                                                            rtn = false;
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
            // Success advances by the outer declared size, not by __ourIndex, so any bytes after
            // segmentData inside the record are skipped.
            if (rtn)
            {
                __index = __index + __structSize;
            }
            return rtn;
        }

        public byte[] PackWireBytes()
        {
            int __structSize = this.WireByteSize;
            byte[] __wireBytes = new byte[__structSize];
            int __index = 0;
            this.PackWireBytes(__wireBytes, ref __index, __structSize);
            return __wireBytes;
        }
        /// <summary>
        /// The caller's buffer must have WireByteSize bytes free from __index onward.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            this.PackWireBytes(__destination, ref __index, this.WireByteSize);
        }
        /// <summary>
        /// Writes the size prefix, then the nine scalars in unpack order, then passes segmentData
        /// to its own PackWireBytes. The prefix matches the bytes written only when segmentData
        /// writes exactly its reported WireByteSize.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;

            // Each boolean takes four bytes with the value in the last one, so a true mute encodes
            // as 00 00 00 01.
            __destination[__index++] = 0;    // Zero padding for field 'mute':  Type=IA_Boolean
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = this.mute ? (byte)1 : (byte)0;
            // Floats go out as BitConverter's bytes in reverse, matching the reversal applied when
            // unpacking.
            byte[] __valueBytes = BitConverter.GetBytes(this.level);
            __destination[__index++] = __valueBytes[3];
            __destination[__index++] = __valueBytes[2];
            __destination[__index++] = __valueBytes[1];
            __destination[__index++] = __valueBytes[0];
            __valueBytes = BitConverter.GetBytes(this.minLevel);
            __destination[__index++] = __valueBytes[3];
            __destination[__index++] = __valueBytes[2];
            __destination[__index++] = __valueBytes[1];
            __destination[__index++] = __valueBytes[0];
            __valueBytes = BitConverter.GetBytes(this.maxLevel);
            __destination[__index++] = __valueBytes[3];
            __destination[__index++] = __valueBytes[2];
            __destination[__index++] = __valueBytes[1];
            __destination[__index++] = __valueBytes[0];
            __valueBytes = BitConverter.GetBytes(this.height);
            __destination[__index++] = __valueBytes[3];
            __destination[__index++] = __valueBytes[2];
            __destination[__index++] = __valueBytes[1];
            __destination[__index++] = __valueBytes[0];
            // Unsigned values are shifted out most significant byte first without BitConverter, so
            // their byte order is the same on any host.
            __destination[__index++] = (byte)(this.micDynamicRangeOffsetterLevel >> 24);
            __destination[__index++] = (byte)(this.micDynamicRangeOffsetterLevel >> 16);
            __destination[__index++] = (byte)(this.micDynamicRangeOffsetterLevel >> 8);
            __destination[__index++] = (byte)this.micDynamicRangeOffsetterLevel;
            __destination[__index++] = (byte)(this.bFMixerSmoothingTime >> 24);
            __destination[__index++] = (byte)(this.bFMixerSmoothingTime >> 16);
            __destination[__index++] = (byte)(this.bFMixerSmoothingTime >> 8);
            __destination[__index++] = (byte)this.bFMixerSmoothingTime;

            __destination[__index++] = 0;    // Zero padding for field 'tracking':  Type=IA_Boolean
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = this.tracking ? (byte)1 : (byte)0;

            __destination[__index++] = 0;    // Zero padding for field 'muteButtonOnMicDisabled':  Type=IA_Boolean
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = this.muteButtonOnMicDisabled ? (byte)1 : (byte)0;
            this.segmentData.PackWireBytes(__destination, ref __index);
        }

        /// <summary>
        /// segmentData appears as its own nested JSON object under the segmentData key.
        /// </summary>
        public JsonNode ToJson()
        {
            JsonNode jj = new JsonObject() {
                { "mute", this.mute }, { "level", this.level }, { "minLevel", this.minLevel }, { "maxLevel", this.maxLevel }, { "height", this.height }, { "micDynamicRangeOffsetterLevel", this.micDynamicRangeOffsetterLevel }, { "bFMixerSmoothingTime", this.bFMixerSmoothingTime }, { "tracking", this.tracking }, { "muteButtonOnMicDisabled", this.muteButtonOnMicDisabled }, { "segmentData", this.segmentData.ToJson() } };
            return jj;
        }
        /// <summary>
        /// Every key is cast directly with no default, and segmentData is filled in place from the
        /// nested node.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            this.mute = (bool)jvalue["mute"];
            this.level = (float)jvalue["level"];
            this.minLevel = (float)jvalue["minLevel"];
            this.maxLevel = (float)jvalue["maxLevel"];
            this.height = (float)jvalue["height"];
            this.micDynamicRangeOffsetterLevel = (uint)jvalue["micDynamicRangeOffsetterLevel"];
            this.bFMixerSmoothingTime = (uint)jvalue["bFMixerSmoothingTime"];
            this.tracking = (bool)jvalue["tracking"];
            this.muteButtonOnMicDisabled = (bool)jvalue["muteButtonOnMicDisabled"];
            this.segmentData.FromJson(jvalue["segmentData"]);
        }
        /// <summary>
        /// Null gives false, and an argument of another type throws on the cast. Floats are
        /// compared with !=, so a NaN field never matches. segmentData is compared through its own
        /// ValueEquals.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) return false;
            PerChannelAttrs __other = (PerChannelAttrs)__otherObj;
            if (this.mute != __other.mute) return false;
            if (this.level != __other.level) return false;
            if (this.minLevel != __other.minLevel) return false;
            if (this.maxLevel != __other.maxLevel) return false;
            if (this.height != __other.height) return false;
            if (this.micDynamicRangeOffsetterLevel != __other.micDynamicRangeOffsetterLevel) return false;
            if (this.bFMixerSmoothingTime != __other.bFMixerSmoothingTime) return false;
            if (this.tracking != __other.tracking) return false;
            if (this.muteButtonOnMicDisabled != __other.muteButtonOnMicDisabled) return false;
            if (!(this.segmentData.ValueEquals(__other.segmentData))) return false;
            return true;
        }
    }
}
