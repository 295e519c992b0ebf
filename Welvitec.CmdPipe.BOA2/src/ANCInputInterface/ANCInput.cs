/*
 * Defines the wire and JSON encodings for an ANC input block's configuration, and registers that
 * block's attribute table. Configuration wraps a ConfigHeader and a list of PerChannelAttrs.
 * Packing writes a big-endian 4-byte size prefix, then the header, then a 4-byte item count and
 * each channel's fixed 12-byte record. Unpacking reverses that path and bounds every nested read
 * by the enclosing struct's declared size. It accepts records that end early, so members past the
 * end keep their current values. ANCInputBlock maps numeric attribute IDs to AttributeInformation
 * entries, with Configuration as the type for k_config.
 */
using System;
using System.Collections.Generic;
using Welvitec.CmdPipe.BOA2.ClassCode;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.AttributeCodes;
using Welvitec.CmdPipe.BOA2.ServiceCodes;
using Welvitec.CmdPipe.BOA2.StatusCodes;
using Welvitec.CmdPipe.BOA2.BlockInterface;

namespace Welvitec.CmdPipe.BOA2.ANCInputInterface
{
    /// <summary>
    /// A variable-size record whose size grows by 12 bytes per channel entry, so callers must size
    /// buffers from WireByteSize only after the list is final.
    /// </summary>
    public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass 
    {
        private readonly ConfigHeader hdr;
        /// <summary>
        /// Exposed by reference through ChannelAttrs, so adding or removing items changes
        /// WireByteSize and the packed count.
        /// </summary>
        private readonly List<PerChannelAttrs> channelAttrs;

        public Configuration()
        {
            hdr = new ConfigHeader();
            channelAttrs = new List<PerChannelAttrs>();
        }

        public ConfigHeader Hdr { get { return hdr; } }
        public List<PerChannelAttrs> ChannelAttrs { get { return channelAttrs; } }

        /// <summary>
        /// For two channels this gives 12 + 4 + 2 * 12 = 40 bytes. The 4 covers the sequence's item
        /// count, and each item is PerChannelAttrs' fixed 12-byte size.
        /// </summary>
        public int WireByteSize
        {
            get
            {
                return 12
            + (4 + (channelAttrs.Count * 12));
            }
        }

        /// <summary>
        /// False because the channel list has no fixed length.
        /// </summary>
        public bool SizeIsConstant
        {
            get
            {
                return false;
            }
        }

        public Type ValueType()
        {
            return typeof(Configuration);
        }

        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Parses a whole buffer starting at offset 0, so the struct must fit within
        /// __wireBytes.Length.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Decodes from __index up to __indexLimit. On success __index advances by the declared
        /// struct size, not by the bytes actually consumed. On failure __index is left unchanged,
        /// though hdr and channelAttrs may already hold partly decoded data.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;

            // unpack the struct size (including the struct size field
            bool __retVal = (__currentIndex + 4 <= __indexLimit);
            if (__retVal)
            {
                // Big-endian 32-bit size that counts the 4 size bytes themselves. A value with the
                // top bit set becomes negative and is rejected by the <= 4 check below.
                __structSize = (__wireBytes[__currentIndex ] << 24 |
                __wireBytes[__currentIndex + 1] << 16 |
                __wireBytes[__currentIndex + 2] << 8 |
                __wireBytes[__currentIndex + 3]);
                __currentIndex += 4;

                // make sure the struct isnt too small or larger than the buffer space it was given
                if ((__structSize <= 4) || ((__index + __structSize) > __indexLimit))
                {
                    // A size of 4 or less leaves no room for members, and a size reaching past
                    // __indexLimit would overrun the caller's region.
                    __retVal = false;
                }
                else
                {
                    // From here every nested read is limited to this struct's own extent, so a
                    // member cannot consume bytes of the next struct. Example: __index 10 and size
                    // 40 give a limit of 50.
                    __indexLimit = (__index + __structSize);

                    // Verify that there is at least one byte left in the buffer for at least one
                    // struct member to unpack.
                    if (__currentIndex == __indexLimit)
                    {
                        // A struct holding only its size field is accepted and leaves hdr and
                        // channelAttrs as they were.
                        __retVal = true;
                    }
                    else
                    {
                        // Members are optional from the end: once the struct's bytes run out after
                        // the header or after the list, unpacking stops with success.
                        if (!hdr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                        {
                            __retVal = false;
                        }
                        else if (__currentIndex == __indexLimit)
                        {
                            __retVal = true;
                        }
                        else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, channelAttrs))
                        {
                            __retVal = false;
                        }
                        else if (__currentIndex == __indexLimit)
                        {
                            __retVal = true;
                        }
                    }
                }
            }

            // Still true when bytes remain after the list, so extra trailing content inside the
            // declared size is skipped rather than rejected.
            if (__retVal)
            {
                __index = (__index + __structSize);
            }
            return __retVal;
        }

        /// <summary>
        /// Allocates exactly WireByteSize bytes and writes the struct into it from offset 0.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int __size = this.WireByteSize;
            byte[] __bytes = new byte[__size];
            int __index = 0;
            this.PackWireBytes(__bytes, ref __index, __size);
            return __bytes;
        }

        /// <summary>
        /// Writes at __index and advances it past the struct. The destination must have
        /// WireByteSize bytes free from __index, because writes are not bounds-checked here and an
        /// overrun throws IndexOutOfRangeException.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            this.PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Writes the size prefix big-endian, the same order UnpackWireBytes reads it, then the
        /// members in declaration order.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;
            hdr.PackWireBytes(__destination, ref __index);
            __PackHelper1(channelAttrs, __destination, ref __index);
        }

        /// <summary>
        /// The JSON form holds only the channel list; hdr is neither written here nor read by
        /// FromJson.
        /// </summary>
        public JsonNode ToJson()
        {
            JsonNode __node = new JsonObject
            {
                { "channelAttrs", __ToJsonHelper1(channelAttrs) }
            };
            return __node;
        }

        /// <summary>
        /// Expects a "channelAttrs" array. A missing key gives null, and iterating it in the helper
        /// throws NullReferenceException. Decoded items are appended to the existing list.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            __FromJsonHelper1((JsonArray)jvalue["channelAttrs"], channelAttrs);
        }

        private JsonNode __ToJsonHelper1(List<PerChannelAttrs> __member)
        {
            JsonArray __jsonArray = new JsonArray();
            foreach (PerChannelAttrs __member1 in __member)
            {
                __jsonArray.Add(__member1.ToJson());
            }
            return __jsonArray;
        }

        /// <summary>
        /// Builds a new PerChannelAttrs for each array element and appends it in array order.
        /// </summary>
        private void __FromJsonHelper1(JsonNode jvalue, List<PerChannelAttrs> __l)
        {
            foreach (JsonNode __item in (JsonArray)jvalue)
            {
                PerChannelAttrs __sequencetypeitem = new PerChannelAttrs();
                __sequencetypeitem.FromJson((JsonNode)__item);
                __l.Add(__sequencetypeitem);
            }
        }

        /// <summary>
        /// Compares hdr and then each channel pairwise. An argument of any other type makes the
        /// cast throw InvalidCastException rather than return false.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            // Check if otherObj is null.
            if (__otherObj == null) {
                return false;
            }

            Configuration __otherMessage = (Configuration)__otherObj;
            if (!hdr.ValueEquals(__otherMessage.hdr))
            {
                return false;
            }
            if (!__CompareHelper1(channelAttrs, __otherMessage.channelAttrs))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads a big-endian unsigned item count, then that many PerChannelAttrs records,
        /// appending each to __sequenceList. Returns false only when the count field does not fit
        /// or an item fails to decode.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<PerChannelAttrs> __sequenceList)
        {
            bool __retVal = true;

            // read the sequence length
            if ((__currentIndex + 4) <= __indexLimit)
            {
                UInt32 length = ((uint)__wireBytes[__currentIndex] << 24 |
                (uint)__wireBytes[__currentIndex + 1] << 16 |
                (uint)__wireBytes[__currentIndex + 2] << 8 |
                __wireBytes[__currentIndex + 3]);
                __currentIndex += 4;

                // The long counter compares against every possible uint count without overflowing.
                for (long __i = 0; __i < length; __i++)
                {
                    PerChannelAttrs __t = new PerChannelAttrs();

                    // Verify that there is at least one byte left in the buffer for at least one
                    // sequence member to unpack.
                    if (__currentIndex == __indexLimit)
                    {
                        // A count larger than the items present is accepted. For a count of 3 with
                        // bytes for only 2 items, the list gains 2 items and the call succeeds.
                        __retVal = true;
                        break;
                    }

                    if (!__t.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        __retVal = false;
                        break;
                    }

                    __sequenceList.Add(__t);
                }
                return __retVal;
            }
            // No room for the 4-byte count fails the whole Configuration unpack.
            return false;
        }

        /// <summary>
        /// Writes the list count big-endian, mirroring __UnpackHelper1, then each item's own
        /// size-prefixed record.
        /// </summary>
        private void __PackHelper1(List<PerChannelAttrs> __member, byte[] __destination, ref int __index)
        {
            int __length = __member.Count;
            __destination[__index++] = (byte)(__length >> 24);
            __destination[__index++] = (byte)(__length >> 16);
            __destination[__index++] = (byte)(__length >> 8);
            __destination[__index++] = (byte)__length;
            foreach (PerChannelAttrs __member1 in __member)
            {
                __member1.PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>
        /// True only when both sequences have the same length and every pair is ValueEquals, so
        /// list order matters.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<PerChannelAttrs> __item1, IEnumerable<PerChannelAttrs> __item2)
        {
            using (IEnumerator<PerChannelAttrs> __e1 = __item1.GetEnumerator(), __e2 = __item2.GetEnumerator())
            {
                while (__e1.MoveNext())
                {
                    if (!__e2.MoveNext())
                    {
                        return false;
                    }

                    if (!__e1.Current.ValueEquals(__e2.Current))
                    {
                        return false;
                    }
                }
                // If the second sequence still has items, the lengths differ.
                return !__e2.MoveNext();
            }
        }
    }

    /// <summary>
    /// A fixed 12-byte record made of a 4-byte size, a 4-byte big-endian float gain and a 4-byte
    /// Boolean phantomPower.
    /// </summary>
    public sealed class PerChannelAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass 
    {
        private float gain;
        private bool phantomPower;

        public PerChannelAttrs()
        {
            this.gain = (float)0;
            this.phantomPower = false;
        }

        public float Gain { get { return gain; } set { this.gain = value; } }
        public bool PhantomPower { get { return phantomPower; } set { this.phantomPower = value; } }

        public int WireByteSize
        {
            get
            {
                return 12;
            }
        }

        public bool SizeIsConstant
        {
            get
            {
                return true;
            }
        }

        public Type ValueType()
        {
            return typeof(PerChannelAttrs);
        }

        public object AsValue()
        {
            return this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Follows the same framing rules as Configuration: the declared size bounds the reads,
        /// __index advances by that size on success, and members left out by the size keep their
        /// current values.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;

            // unpack the struct size (including the struct size field
            bool __retVal = (__currentIndex + 4 <= __indexLimit);
            if (__retVal)
            {
                __structSize = (__wireBytes[__currentIndex ] << 24 |
                __wireBytes[__currentIndex + 1] << 16 |
                __wireBytes[__currentIndex + 2] << 8 |
                __wireBytes[__currentIndex + 3]);
                __currentIndex += 4;

                // make sure the struct isnt too small or larger than the buffer space it was given
                if ((__structSize <= 4) || ((__index + __structSize) > __indexLimit))
                {
                    __retVal = false;
                }
                else
                {
                    // Example: a declared size of 8 holds the size field and gain only, so
                    // phantomPower is left unchanged.
                    __indexLimit = (__index + __structSize);
                    // Verify that there are at least four bytes left in the buffer. This is
                    // the format for a floating point member.
                    if ((__currentIndex + 4) > __indexLimit)
                    {
                        // One to three leftover bytes cannot hold the float, so the record fails.
                        // Zero leftover bytes means gain was omitted, which is accepted.
                        __retVal = (__currentIndex == __indexLimit);
                    }
                    else
                    {
                        // Reversing the big-endian wire bytes yields the order BitConverter
                        // expects on a little-endian host.
                        byte[] __bytes = new byte[4];
                        __bytes[0] = __wireBytes[__currentIndex + 3];
                        __bytes[1] = __wireBytes[__currentIndex + 2];
                        __bytes[2] = __wireBytes[__currentIndex + 1];
                        __bytes[3] = __wireBytes[__currentIndex ];
                        gain = BitConverter.ToSingle(__bytes, 0);
                        __currentIndex += 4;

                        // Verify that there are at least four bytes left in the buffer. This is
                        // the format for a Boolean member.
                        if ((__currentIndex + 4) > __indexLimit)
                        {
                            // The same rule as for gain: a partial Boolean field fails, and an
                            // absent one is accepted.
                            __retVal = (__currentIndex == __indexLimit);
                        }
                        else
                        {
                            // Any non-zero byte among the four reads as true, though packing
                            // writes only 0 or 1 in the last byte.
                            phantomPower = (__wireBytes[__currentIndex ] != 0 ||
                                __wireBytes[__currentIndex + 1] != 0 ||
                                __wireBytes[__currentIndex + 2] != 0 ||
                                __wireBytes[__currentIndex + 3] != 0);
                            __currentIndex += 4;
                        }
                    }
                }
            }

            if (__retVal)
            {
                __index = (__index + __structSize);
            }
            return __retVal;
        }

        public byte[] PackWireBytes()
        {
            int __size = this.WireByteSize;
            byte[] __bytes = new byte[__size];
            int __index = 0;
            this.PackWireBytes(__bytes, ref __index, __size);
            return __bytes;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            this.PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;
            // BitConverter returns host byte order. Writing index 3 first produces big-endian
            // output on a little-endian host, matching the unpack path.
            byte[] __sourceBytes = BitConverter.GetBytes(gain);
            __destination[__index++] = __sourceBytes[3];
            __destination[__index++] = __sourceBytes[2];
            __destination[__index++] = __sourceBytes[1];
            __destination[__index++] = __sourceBytes[0];
            // The Boolean fills a 4-byte big-endian field, so true is written as 00 00 00 01.
            __destination[__index++] = 0x00;
            __destination[__index++] = 0x00;
            __destination[__index++] = 0x00;
            __destination[__index++] = (byte)(phantomPower ? 1 : 0);
        }

        public JsonNode ToJson()
        {
            JsonNode __node = new JsonObject
            {
                { "gain", gain }, 
                { "phantomPower", phantomPower }
            };
            return __node;
        }

        /// <summary>
        /// Requires both "gain" and "phantomPower". An absent key yields null, and the explicit
        /// conversion to float or bool then throws.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            gain = (float)jvalue["gain"];
            phantomPower = (bool)jvalue["phantomPower"];
        }

        /// <summary>
        /// Gain is compared with !=, so a NaN gain never equals anything, including itself.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            // Check if otherObj is null.
            if (__otherObj == null) {
                return false;
            }

            PerChannelAttrs __otherMessage = (PerChannelAttrs)__otherObj;
            if (gain != __otherMessage.gain)
            {
                return false;
            }
            if (phantomPower != __otherMessage.phantomPower)
            {
                return false;
            }
            return true;
        }
    }

    /// <summary>
    /// Describes the ANC input block type: an attribute table keyed by numeric ID, and no services.
    /// </summary>
    public class ANCInputBlock : Block
    {
        public override DSPBlockType BlockType { get; } = DSPBlockType.ANC_INPUT;

        /// <summary>
        /// Each dictionary key repeats the first AttributeInformation argument, so an ID must be
        /// changed in both places. k_config is typed as the Configuration class above. k_gain and
        /// k_phantomPower use FloatAttribute and BoolAttribute, matching the value types of
        /// PerChannelAttrs' fields.
        /// </summary>
        public override Dictionary<int, AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation>() {
            { 32768, 
                new AttributeInformation(32768, "k_config", typeof(Configuration),0 , true, true, false) },
            { 32769, 
                new AttributeInformation(32769, "k_numChannels", typeof(UInt32Attribute),0 , true, false, false) },
            { 32770, 
                new AttributeInformation(32770, "k_gain", typeof(FloatAttribute),1 , true, true, false) },
            { 32771, 
                new AttributeInformation(32771, "k_phantomPower", typeof(BoolAttribute),1 , true, true, true) },
            { 32772, 
                new AttributeInformation(32772, "k_peak", typeof(BoolAttribute),1 , true, false, true) },
            { 32773, 
                new AttributeInformation(32773, "k_peaks", typeof(ListAttribute<BoolAttribute>),0 , true, false, true) },
            { 32774, 
                new AttributeInformation(32774, "k_phantomPowers", typeof(ListAttribute<BoolAttribute>),0 , true, false, true) },
            };

        /// <summary>
        /// Empty: the block declares no services.
        /// </summary>
        public override Dictionary<int, ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation>() {
            };

    }
}
