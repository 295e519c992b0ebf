/*
 * Serializes an audio delay configuration three ways: to a big-endian wire format, to JSON, and
 * through field-by-field value comparison. In the wire format every struct starts with a 4-byte
 * length that counts itself. Configuration holds a header and a list of PerChannelAttrs. Its pack
 * and unpack steps pass one byte array and a shared ref index down to the header and to each
 * channel entry, so each nested struct moves the cursor past its own bytes. Unpacking narrows the
 * limit to each struct's declared length and gives nested reads that narrower limit.
 * AudioDelayEQBlock maps two numeric attribute IDs to their value types.
 */
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.BlockInterface;

#nullable enable

namespace Welvitec.CmdPipe.BOA2.AudioDelayEQInterface {
    /// <summary>
    /// Both members are readonly and created in the constructor, so Hdr and ChannelAttrs never
    /// return null; callers edit the channel list in place rather than replacing it.
    /// </summary>
    public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private readonly ConfigHeader hdr;
        private readonly List<PerChannelAttrs> channelAttrs;

        public Configuration()
        {
            this.hdr = new ConfigHeader();
            this.channelAttrs = new List<PerChannelAttrs>();
        }

        public ConfigHeader Hdr { get { return hdr; } }

        public List<PerChannelAttrs> ChannelAttrs { get { return channelAttrs; } }

        /// <summary>
        /// A fixed 12 bytes, plus a 4-byte channel count, plus 12 bytes per channel, which matches
        /// PerChannelAttrs.WireByteSize. For two channels this is 12 + 4 + 24 = 40. PackWireBytes
        /// sizes its buffer and its length prefix from this value.
        /// </summary>
        public int WireByteSize { get { return 12 + (4 + (channelAttrs.Count * 12)); } }

        public bool SizeIsConstant { get { return false; } }

        public Type ValueType()
        {
            return typeof(Configuration);
        }

        public object AsValue()
        {
            return this;
        }

        /// <summary>
        /// Parses from offset 0 with the whole array as the limit; bytes past the declared length
        /// are left unread.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int index = 0;
            return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }

        /// <summary>
        /// Reads from __index up to __indexLimit. Only on success does __index move, and it moves
        /// to the end of the declared length. On failure __index stays put, but hdr and
        /// channelAttrs may already hold partly read data. Channel entries are appended to the
        /// existing list, not written over it.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __temp = __index;
            int __length = 0;
            bool __retVal = true;

            if (__temp + 4 <= __indexLimit)
            {
                // Big-endian length of the whole struct, prefix included; a value with the top bit
                // set comes out negative and fails the next test.
                __length = (__wireBytes[__temp] << 24) | (__wireBytes[__temp + 1] << 16) | (__wireBytes[__temp + 2] << 8) | (__wireBytes[__temp + 3]);
                __temp += 4;

                // A length of 4 or less leaves no body. The declared end must also not pass the
                // caller's limit. Example: with __index 0 and limit 40, a length of 40 passes and
                // a length of 44 fails.
                if ((__length <= 4) || ((__index + __length) > __indexLimit))
                { __retVal = false; }
                else
                {
                    // From here every read is bound to this struct's own end instead of the
                    // caller's limit.
                    __indexLimit = __index + __length;

                    // A body that stops at a field boundary counts as success and leaves the later
                    // fields as they were, so a shorter struct still parses.
                    if (__temp == __indexLimit)
                    { __retVal = true; }
                    else
                    if (!hdr.UnpackWireBytes(__wireBytes, ref __temp, __indexLimit))
                    { __retVal = false; }
                    else
                    if (__temp == __indexLimit)
                    { __retVal = true; }
                    else
                    if (!__UnpackHelper1(__wireBytes, ref __temp, __indexLimit, channelAttrs))
                    { __retVal = false; }
                }
            }
            else
            { __retVal = false; }

            if (__retVal)
            {
                // Advances by the declared length, not by what was read, so any unread bytes
                // inside the struct are stepped over.
                __index = __index + __length;
            }

            return __retVal;
        }

        /// <summary>
        /// Allocates exactly WireByteSize bytes and fills them from offset 0.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int size = WireByteSize;

            byte[] buffer = new byte[size];
            int __index = 0;

            PackWireBytes(buffer, ref __index, size);

            return buffer;
        }

        /// <summary>
        /// The caller must leave at least WireByteSize bytes free from __index; only the array's
        /// own bounds check guards the writes. __index ends just past the written struct.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // The prefix written is the computed WireByteSize, which is what UnpackWireBytes later
            // reads back as __length.
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);

            // The header goes before the channel list, the same order UnpackWireBytes reads them
            // in.
            hdr.PackWireBytes(__destination, ref __index);
            __PackHelper1(channelAttrs, __destination, ref __index);
        }

        /// <summary>
        /// Only the channel list goes into JSON; hdr is neither written here nor read in FromJson.
        /// </summary>
        public JsonNode ToJson()
        {
            JsonObject jobj = new JsonObject{
                    { "channelAttrs", __ToJsonHelper1(channelAttrs) }
                };

            return jobj;
        }

        /// <summary>
        /// Appends the parsed entries to the existing list rather than replacing it, so calling
        /// this on a filled object adds to what is there. If the key is missing, the cast yields
        /// null and the loop throws.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            __FromJsonHelper1((JsonArray)jvalue["channelAttrs"]!, channelAttrs);
        }

        private JsonNode __ToJsonHelper1(List<PerChannelAttrs> __member)
        {
            JsonArray jarray = new JsonArray();
            foreach (PerChannelAttrs memberSeqItem1 in __member)
            {
                jarray.Add(memberSeqItem1.ToJson());
            }
            return jarray;
        }

        private void __FromJsonHelper1(JsonNode __member, List<PerChannelAttrs> __l)
        {
            foreach (JsonNode? jitem1 in (JsonArray)__member)
            {
                PerChannelAttrs item1 = new PerChannelAttrs();
                item1.FromJson(jitem1!);
                __l.Add(item1);
            }

        }

        /// <summary>
        /// Returns false for null, and the cast throws for any argument that is not a
        /// Configuration. The header is compared first, then the channel lists entry by entry.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            { return false; }

            Configuration __otherThis = (Configuration)__otherObj;

            if (!hdr.ValueEquals(__otherThis.hdr)) { return false; }

            if (!__CompareHelper1(channelAttrs, __otherThis.channelAttrs)) { return false; }

            return true;
        }

        /// <summary>
        /// Reads a 4-byte big-endian count, then that many PerChannelAttrs, appending each as it is
        /// parsed; a failure part way through leaves the earlier entries in the list. Each entry
        /// must start before the limit. Example: a count of 3 with room for only two entries fails
        /// on the third.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<PerChannelAttrs> __sequenceList)
        {
            bool try__retVal = true;

            if ((__currentIndex + 4) <= __indexLimit)
            {
                uint sequenceCount = (uint)((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | (__wireBytes[__currentIndex + 3]));
                __currentIndex = __currentIndex + 4;

                // Comparing an int with a uint widens both to long, so a count above int.MaxValue
                // does not wrap; such a count fails once the bytes run out.
                for (int __seqItemIndex = 0; __seqItemIndex < sequenceCount; ++__seqItemIndex)
                {
                    PerChannelAttrs item1 = new PerChannelAttrs();
                    if (__currentIndex == __indexLimit)
                    {
                        return false;
                    }
                    else
                    if (!item1.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        return false;
                    }

                    __sequenceList.Add(item1);
                }

                return try__retVal;
            }

            return false;
        }

        /// <summary>
        /// Writes the count as 4 big-endian bytes, followed by each entry's own length-prefixed
        /// bytes.
        /// </summary>
        private void __PackHelper1(List<PerChannelAttrs> __member, byte[] __destination, ref int __index)
        {
            int __count = __member.Count;
            __destination[__index++] = (byte)(__count >> 24);
            __destination[__index++] = (byte)(__count >> 16);
            __destination[__index++] = (byte)(__count >> 8);
            __destination[__index++] = (byte)(__count);

            foreach (PerChannelAttrs item1 in __member)
            {
                item1.PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>
        /// Walks both sequences in step. They are equal only when they have the same length and
        /// each pair matches by ValueEquals. Example: [a, b] against [a] fails when the second
        /// sequence runs out.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<PerChannelAttrs> __item1, IEnumerable<PerChannelAttrs> __item2)
        {
            using IEnumerator<PerChannelAttrs> this1 = __item1.GetEnumerator();
            using IEnumerator<PerChannelAttrs> that1 = __item2.GetEnumerator();

            while (this1.MoveNext())
            {
                if (!that1.MoveNext()) { return false; }

                if (!this1.Current.ValueEquals(that1.Current)) { return false; }
            }

            // Catches the case where the second sequence is longer than the first.
            return that1.MoveNext() == false;
        }
    }

    /// <summary>
    /// Two unsigned 32-bit values; on the wire, a 4-byte length prefix is followed by each value,
    /// most significant byte first.
    /// </summary>
    public sealed class PerChannelAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private uint delaySamples;
        private uint delayInsertionPoint;


        public PerChannelAttrs()
        {
            this.delaySamples = 0;
            this.delayInsertionPoint = 0;
        }

        public uint DelaySamples { get { return delaySamples; } set { delaySamples = value; } }

        public uint DelayInsertionPoint { get { return delayInsertionPoint; } set { delayInsertionPoint = value; } }

        /// <summary>
        /// A 4-byte prefix plus two 4-byte fields, so the size never changes, as SizeIsConstant
        /// reports.
        /// </summary>
        public int WireByteSize { get { return 12; } }

        public bool SizeIsConstant { get { return true; } }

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
            int index = 0;
            return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }

        /// <summary>
        /// Uses the same framing as Configuration.UnpackWireBytes, and the struct may end after
        /// either field; a field past the end keeps its prior value. Example: a length of 8 reads
        /// only delaySamples and succeeds. A length of 10 leaves two stray bytes that are not a
        /// whole field, so the check below fails.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __temp = __index;
            int __length = 0;
            bool __retVal = true;

            if (__temp + 4 <= __indexLimit)
            {
                __length = (__wireBytes[__temp] << 24) | (__wireBytes[__temp + 1] << 16) | (__wireBytes[__temp + 2] << 8) | (__wireBytes[__temp + 3]);
                __temp += 4;

                if ((__length <= 4) || ((__index + __length) > __indexLimit))
                { __retVal = false; }
                else
                {
                    __indexLimit = __index + __length;

                    // If there is no room for a full field, this succeeds only when the cursor
                    // sits exactly at the struct's end.
                    if ((__temp + 4) > __indexLimit)
                    { __retVal = (__temp == __indexLimit); }
                    else
                    {
                        delaySamples = (uint)((__wireBytes[__temp] << 24) | (__wireBytes[__temp + 1] << 16) | (__wireBytes[__temp + 2] << 8) | (__wireBytes[__temp + 3]));
                        __temp += 4;

                        if ((__temp + 4) > __indexLimit)
                        { __retVal = (__temp == __indexLimit); }
                        else
                        {
                            delayInsertionPoint = (uint)((__wireBytes[__temp] << 24) | (__wireBytes[__temp + 1] << 16) | (__wireBytes[__temp + 2] << 8) | (__wireBytes[__temp + 3]));
                            __temp += 4;
                        }
                    }
                }
            }
            else
            { __retVal = false; }

            if (__retVal)
            {
                __index = __index + __length;
            }

            return __retVal;
        }

        public byte[] PackWireBytes()
        {
            int size = WireByteSize;

            byte[] buffer = new byte[size];
            int __index = 0;

            PackWireBytes(buffer, ref __index, size);

            return buffer;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Emits exactly 12 bytes: the size prefix, then delaySamples, then delayInsertionPoint,
        /// each most significant byte first.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);
            __destination[__index++] = (byte)(delaySamples >> 24);
            __destination[__index++] = (byte)(delaySamples >> 16);
            __destination[__index++] = (byte)(delaySamples >> 8);
            __destination[__index++] = (byte)(delaySamples);
            __destination[__index++] = (byte)(delayInsertionPoint >> 24);
            __destination[__index++] = (byte)(delayInsertionPoint >> 16);
            __destination[__index++] = (byte)(delayInsertionPoint >> 8);
            __destination[__index++] = (byte)(delayInsertionPoint);
        }

        public JsonNode ToJson()
        {
            JsonObject jobj = new JsonObject{
                    { "delaySamples", delaySamples },
                    { "delayInsertionPoint", delayInsertionPoint }
                };

            return jobj;
        }

        /// <summary>
        /// Both keys must be present; the explicit conversions throw if one is missing.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            delaySamples = (uint)jvalue["delaySamples"]!;
            delayInsertionPoint = (uint)jvalue["delayInsertionPoint"]!;
        }

        /// <summary>
        /// null counts as unequal, and the cast throws for any argument that is not a
        /// PerChannelAttrs.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            { return false; }

            PerChannelAttrs __otherThis = (PerChannelAttrs)__otherObj;

            if (delaySamples != __otherThis.delaySamples) { return false; }

            if (delayInsertionPoint != __otherThis.delayInsertionPoint) { return false; }

            return true;
        }
    }

    /// <summary>
    /// Registers the block's attribute table keyed by numeric ID: 32768 carries a whole
    /// Configuration and 32769 a single UInt32Attribute. The block offers no services.
    /// </summary>
    public class AudioDelayEQBlock : Block
    {
        public override Welvitec.CmdPipe.BOA2.ClassCode.DSPBlockType BlockType { get; } = Welvitec.CmdPipe.BOA2.ClassCode.DSPBlockType.AUDIO_DELAY_EQ;
        public override Dictionary<int, AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation>()
        {
            { 32768, new AttributeInformation(32768, "k_config", typeof(Configuration), 0, true, true, false)},
            { 32769, new AttributeInformation(32769, "k_delaySamples", typeof(UInt32Attribute), 1, true, true, false)}
        };
        public override Dictionary<int, ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation>()
        {
        };
    }
}
