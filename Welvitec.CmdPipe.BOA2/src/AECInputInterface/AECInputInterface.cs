/*
 * Defines the wire, JSON and attribute layout of an audio-input block with per-channel gain and
 * phantom power. Packing a Configuration writes a 4-byte big-endian length prefix that counts
 * itself, then the header, then a 4-byte channel count and each channel as its own length-prefixed
 * record. Unpacking reads the same prefixes and bounds every nested read by the end of the
 * enclosing record. It accepts records that stop early and leaves fields it did not read at their
 * current values. AECInputBlock maps numeric attribute ids to their names and value types.
 */
#pragma warning disable format
using System;
using System.Buffers;
using System.Buffers.Binary;
using System.Collections;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.Json.Serialization;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.ClassCode;
namespace Welvitec.CmdPipe.BOA2.AECInputInterface
{
    /// <summary>
    /// Root record: the header comes first on the wire, then the channel list. Its size grows with
    /// the channel count, so SizeIsConstant is false.
    /// </summary>
    public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        public Configuration()
        {
            hdr = new ConfigHeader();
            channelAttrs = new List<PerChannelAttrs>();
        }

        private readonly ConfigHeader hdr;
        public ConfigHeader Hdr => hdr;
        /// <summary>
        /// The list is readonly and never replaced: unpacking and FromJson append to it, so callers
        /// holding ChannelAttrs see the new items.
        /// </summary>
        private readonly List<PerChannelAttrs> channelAttrs;
        public List<PerChannelAttrs> ChannelAttrs => channelAttrs;
        /// <summary>
        /// The 12 is the 4-byte length prefix plus the header, so the header must pack to 8 bytes
        /// for the buffer to fit. Then come a 4-byte count and 12 bytes per channel; two channels
        /// give 12 + 4 + 24 = 40.
        /// </summary>
        public int WireByteSize => 12 + (4 + channelAttrs.Count * 12);
        public bool SizeIsConstant => false;
        public Type ValueType() => typeof(Configuration);
        public object AsValue() => this;
        /// <summary>
        /// Parses the buffer as one record starting at offset 0. The updated index is discarded, so
        /// bytes beyond the declared size are neither read nor reported.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            var __currentIndex = (int)0;
            return UnpackWireBytes(__wireBytes, ref __currentIndex, __wireBytes.Length);
        }
        /// <summary>
        /// Reads one length-prefixed record at __index, never past __indexLimit. On success __index
        /// moves by the declared size, not by the bytes consumed, so unknown trailing fields are
        /// skipped. On failure __index stays put, but members read before the failure keep their
        /// new values.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            var __currentIndex = __index;
            var __structSize = (int)0;
            // The 4-byte prefix must fit before the limit, otherwise the record is rejected.
            var __result = __currentIndex + 4 <= __indexLimit;
            if (__result)
            {
                // Big-endian size that includes the prefix itself: 00 00 00 28 means 40 bytes
                // starting at __index.
                __structSize = (int)__wireBytes[__currentIndex] << 24 |
                               (int)__wireBytes[__currentIndex + 1] << 16 |
                               (int)__wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3];
                __currentIndex = __currentIndex + 4;
                // A size of 4 or less leaves no body, and a size past the limit would overrun the
                // enclosing data; both fail.
                if (__structSize <= 4 || __index + __structSize > __indexLimit)
                {
                    __result = false;
                }
                else
                {
                    // Narrows the limit to this record's end so the header and channel reads
                    // cannot consume bytes of whatever follows.
                    __indexLimit = __index + __structSize;
                    if (__currentIndex == __indexLimit)
                    {
                        __result = true;
                    }
                    else if (!hdr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        __result = false;
                    }
                    else if (__currentIndex == __indexLimit)
                    {
                        // A record that ends right after the header is accepted, and the channel
                        // list is left as it was.
                        __result = true;
                    }
                    else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, channelAttrs))
                    {
                        __result = false;
                    }
                }
            }
            if (__result) __index = __index + __structSize;
            return __result;
        }
        /// <summary>
        /// Allocates exactly WireByteSize bytes and fills them; the prefix written is that same
        /// size.
        /// </summary>
        public byte[] PackWireBytes()
        {
            var __packSize = WireByteSize;
            var __destination = new byte[__packSize];
            var __packIndex = (int)0;
            PackWireBytes(__destination, ref __packIndex, __packSize);
            return __destination;
        }
        /// <summary>
        /// Writes into a caller's buffer at __index and advances it. The caller must leave
        /// WireByteSize bytes of room.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index) => PackWireBytes(__destination, ref __index,
            WireByteSize);

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            // Most significant byte first, matching the order UnpackWireBytes reads.
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;
            hdr.PackWireBytes(__destination, ref __index);
            __PackHelper1(channelAttrs, __destination, ref __index);
        }

        /// <summary>
        /// Only the channel list goes to JSON. The header is not serialized, so a JSON round trip
        /// leaves Hdr untouched.
        /// </summary>
        public JsonNode ToJson() => new JsonObject{{"channelAttrs", __ToJsonHelper1(channelAttrs)}};
        /// <summary>
        /// Appends the parsed channels to the existing list without clearing it, so calling it on
        /// an instance that already has channels adds to them.
        /// </summary>
        public void FromJson(JsonNode jvalue) => __FromJsonHelper1(jvalue["channelAttrs"], channelAttrs);
        private JsonNode __ToJsonHelper1(IEnumerable<PerChannelAttrs> __member)
        {
            var __jsonArray = new JsonArray();
            foreach (var __item in __member) __jsonArray.Add(__item.ToJson());
            return __jsonArray;
        }
        private void __FromJsonHelper1(JsonNode jvalue, List<PerChannelAttrs> __l)
        {
            // Each array element becomes a new PerChannelAttrs filled by its own FromJson. The
            // node must be a JsonArray for the cast to succeed.
            foreach (var __jsonItem in (JsonArray)jvalue){var __item = new PerChannelAttrs();__item.FromJson(__jsonItem);__l.Add(__item);}
        }
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) return false;
            // The cast throws InvalidCastException when the other object is not a Configuration,
            // rather than returning false.
            var __cmpObj = (Configuration)__otherObj;
            if (!hdr.ValueEquals(__cmpObj.hdr)) return false;
            if (!__CompareHelper1(this.channelAttrs, __cmpObj.channelAttrs)) return false;
            return true;
        }
        /// <summary>
        /// Reads a big-endian channel count, then up to that many channel records, appending each
        /// to __sequenceList. If the record ends first the loop stops and still succeeds, so a
        /// count of 3 with room for 2 items yields 2. Without room for the count it fails.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<PerChannelAttrs> __sequenceList)
        {
            var __result = true;
            if (__currentIndex + 4 <= __indexLimit)
            {
                var __sequenceSize = (uint)__wireBytes[__currentIndex] << 24 |
                                     (uint)__wireBytes[__currentIndex + 1] << 16 |
                                     (uint)__wireBytes[__currentIndex + 2] <<
                                     8 | __wireBytes[__currentIndex + 3];
                __currentIndex = __currentIndex + 4;
                // A long counter compares correctly against any uint count, up to 4294967295.
                for (var __i = 0L; __i < __sequenceSize; __i++)
                {
                    var __item = new PerChannelAttrs();
                    // Running out of bytes is treated as an early end, not as an error.
                    if (__currentIndex == __indexLimit)
                    {
                        __result = true;
                        break;
                    }
                    if (!__item.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        __result = false;
                        break;
                    }
                    // Items are added only after a successful read, so a failed item is not
                    // appended, but earlier ones stay in the list.
                    __sequenceList.Add(__item);
                }
                return __result;
            }
            return false;
        }
        /// <summary>
        /// Writes the count first, big-endian, then each channel as its own 12-byte record.
        /// </summary>
        private void __PackHelper1(List<PerChannelAttrs> __member, byte[] __destination, ref int __index)
        {
            var __m = __member.Count;
            __destination[__index++] = (byte)(__m >> 24);
            __destination[__index++] = (byte)(__m >> 16);
            __destination[__index++] = (byte)(__m >> 8);
            __destination[__index++] = (byte)__m;
            foreach (var __item in __member)
                __item.PackWireBytes(__destination, ref __index);
        }
        /// <summary>
        /// Pairs items in order. The lists are equal only when every pair matches and both run out
        /// together, so lists of length 2 and 3 compare unequal.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<PerChannelAttrs> __item1, IEnumerable<PerChannelAttrs> __item2)
        {
            using var __enumerator1 = __item1.GetEnumerator();
            using var __enumerator2 = __item2.GetEnumerator();
            while (__enumerator1.MoveNext())
            {
                if (!__enumerator2.MoveNext()) return false;
                if (!__enumerator1.Current.ValueEquals(__enumerator2.Current)) return false;
            }
            return !__enumerator2.MoveNext();
        }
    }

    /// <summary>
    /// One channel's settings, a float gain and a phantom-power flag, always 12 bytes on the wire.
    /// </summary>
    public sealed class PerChannelAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        public PerChannelAttrs()
        {
            gain = 0f;
            phantomPower = false;
        }
        private float gain;
        public float Gain { get => gain; set => gain = value; }
        private bool phantomPower;
        public bool PhantomPower { get => phantomPower; set => phantomPower = value; }
        /// <summary>
        /// 4-byte prefix, 4-byte gain, 4-byte flag word.
        /// </summary>
        public int WireByteSize => 12;
        public bool SizeIsConstant => true;
        public Type ValueType() => typeof(PerChannelAttrs);
        public object AsValue() => this;
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            var __currentIndex = (int)0;
            return UnpackWireBytes(__wireBytes, ref __currentIndex, __wireBytes.Length);
        }
        /// <summary>
        /// Reads the fields in order and stops cleanly when the record ends before a field. It
        /// fails when 1 to 3 bytes are left over, since they cannot hold a field.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            var __currentIndex = __index;
            var __structSize = (int)0;
            var __result = __currentIndex + 4 <= __indexLimit;
            if (__result)
            {
                __structSize = (int)__wireBytes[__currentIndex] << 24 |
                               (int)__wireBytes[__currentIndex + 1] << 16 |
                               (int)__wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3];
                __currentIndex = __currentIndex + 4;
                if (__structSize <= 4 || __index + __structSize > __indexLimit)
                {
                    __result = false;
                }
                else
                {
                    __indexLimit = __index + __structSize;
                    // With fewer than 4 bytes left, the read succeeds only if none are left, and
                    // the current gain is kept.
                    if (__currentIndex + 4 > __indexLimit)
                    {
                        __result = __currentIndex == __indexLimit;
                    }
                    else
                    {
                        // Reverses the big-endian wire bytes into the little-endian order
                        // BitConverter reads on a little-endian host.
                        var __floatBinary = new byte[]
                        {
                            __wireBytes[__currentIndex + 3],
                            __wireBytes[__currentIndex + 2],
                            __wireBytes[__currentIndex + 1],
                            __wireBytes[__currentIndex]
                        };
                        gain = BitConverter.ToSingle(__floatBinary, 0);
                        __currentIndex = __currentIndex + 4;
                        if (__currentIndex + 4 > __indexLimit)
                        {
                            __result = __currentIndex == __indexLimit;
                        }
                        else
                        {
                            // Any non-zero byte in the 4-byte word counts as true, so 00 00 01 00
                            // reads as true although packing only ever writes 00 00 00 01.
                            phantomPower = __wireBytes[__currentIndex] != 0 || __wireBytes[__currentIndex + 1] != 0 ||
                                           __wireBytes[__currentIndex + 2] != 0 || __wireBytes[__currentIndex + 3] != 0;
                            __currentIndex = __currentIndex + 4;
                        }
                    }
                }
            }
            if (__result) __index = __index + __structSize;
            return __result;
        }
        public byte[] PackWireBytes()
        {
            var __packSize = WireByteSize;
            var __destination = new byte[__packSize];
            var __packIndex = (int)0;
            PackWireBytes(__destination, ref __packIndex, __packSize);
            return __destination;
        }
        public void PackWireBytes(byte[] __destination, ref int __index) => PackWireBytes(__destination, ref __index,
            WireByteSize);

        /// <summary>
        /// Writes the prefix, the big-endian gain, then the flag as a 4-byte word whose last byte
        /// is 0 or 1.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;
            // GetBytes returns host order; writing index 3 down to 0 gives big-endian on a
            // little-endian host.
            var __floatBinary = BitConverter.GetBytes(gain);
            __destination[__index++] = __floatBinary[3];
            __destination[__index++] = __floatBinary[2];
            __destination[__index++] = __floatBinary[1];
            __destination[__index++] = __floatBinary[0];
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(phantomPower ? 1 : 0);
        }

        /// <summary>
        /// JSON keys match the field names, and the gain is written as a number.
        /// </summary>
        public JsonNode ToJson() => new JsonObject{{"gain", gain},{"phantomPower", phantomPower}};
        public void FromJson(JsonNode jvalue)
        {
            gain = (float)jvalue["gain"];
            phantomPower = (bool)jvalue["phantomPower"];
        }
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) return false;
            var __cmpObj = (PerChannelAttrs)__otherObj;
            // Exact float comparison, so gains that differ only in the last bit compare unequal.
            if (gain != __cmpObj.gain) return false;
            if (phantomPower != __cmpObj.phantomPower) return false;
            return true;
        }
    }

    /// <summary>
    /// Block description for the input block: a table of attribute ids with their names and value
    /// types, and no services.
    /// </summary>
    public class AECInputBlock : Block
    {
        /// <summary>
        /// The constructor replaces the empty dictionary from the property initializer. Each key
        /// repeats the id passed to its AttributeInformation, so the two must change together.
        /// </summary>
        public AECInputBlock() => Attributes = new Dictionary<int, AttributeInformation>
        {
            {
                32768, /// <summary>
                       /// Configuration.
                       /// </summary>
                new AttributeInformation(32768,"k_config",typeof(Configuration),0,true,true)
            },
            {
                32769, /// <summary>
                       /// Number of audio input channels carried by this capsule's AudioIn connector which will have AEC.
                       /// </summary>
                new AttributeInformation(32769,"k_numChannels",typeof(UInt32Attribute),0,true,false)
            },
            {
                32770, /// <summary>
                       /// Gain, in dB.
                       /// </summary>
                new AttributeInformation(32770,"k_gain",typeof(FloatAttribute),1,true,true)
            },
            {
                32771, /// <summary>
                       /// Phantom power.
                       /// </summary>
                new AttributeInformation(32771,"k_phantomPower",typeof(BoolAttribute),1,true,true,true)
            },
            {
                32772, /// <summary>
                       /// Input peak flag.
                       /// </summary>
                new AttributeInformation(32772,"k_peak",typeof(BoolAttribute),1,true,false,true)
            },
            {
                32773, /// <summary>
                       /// Array of input peak flags.
                       /// </summary>
                new AttributeInformation(32773,"k_peaks",typeof(ListAttribute<BoolAttribute>),0,true,false,true)
            },
            {
                32774, /// <summary>
                       /// Array of phantom power states.
                       /// </summary>
                new AttributeInformation(32774,"k_phantomPowers",typeof(ListAttribute<BoolAttribute>),0,true,false,true)
            }
        };

        public override DSPBlockType BlockType { get; } = DSPBlockType.AEC_INPUT;
        public override Dictionary<int, AttributeInformation> Attributes { get; } = new();
        public override Dictionary<int, ServiceInformation> Services { get; } = new();
    }
}
