/*
 * Describes an all-pass filter block: its attribute table, and a Configuration record that
 * converts to and from the same length-prefixed big-endian wire layout and JSON. A Configuration
 * record holds a 4-byte total length, the ConfigHeader's own record, a 4-byte band count followed
 * by one PerBandAttrs record per band, and then bypassAll and numChannels as 4-byte words.
 * Unpacking passes the buffer position by reference to the header and to each band record in turn;
 * each callee moves it past what it consumed, bounded by its own length prefix. The header and
 * band list belong to the Configuration and are filled in place, never replaced.
 */
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.ClassCode;
using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.AllPassFilterInterface
{
    /// <summary>
    /// WireByteSize depends on the band count, so the length prefix differs per instance. The
    /// header and list are readonly references that callers mutate through the Hdr and BandAttrs
    /// getters.
    /// </summary>
    public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private readonly ConfigHeader hdr;
        private readonly List<PerBandAttrs> bandAttrs;
        private System.Boolean bypassAll;
        private System.UInt32 numChannels;
        
        public Configuration()
        {
            this.hdr = new ConfigHeader();
            this.bandAttrs = new List<PerBandAttrs>();
            this.bypassAll = false;
            this.numChannels = 0;
        }
        
        public ConfigHeader Hdr
        {
            get { return this.hdr; }
        }
        
        public List<PerBandAttrs> BandAttrs
        {
            get { return this.bandAttrs; }
        }
        
        public bool BypassAll
        {
            get { return this.bypassAll; }
            set { this.bypassAll = value; }
        }
        
        public System.UInt32 NumChannels
        {
            get { return this.numChannels; }
            set { this.numChannels = value; }
        }
        
        /// <summary>
        /// Three bands give 20 + (4 + 3 × 20) = 84 bytes. The 4 and the 20 per item match the count
        /// word and the PerBandAttrs records that __PackHelper1 writes. PackWireBytes() allocates
        /// exactly this total, so the fixed 20 must equal the length prefix, the packed header and
        /// the bypassAll and numChannels words together, and must change if the header's packed
        /// size changes.
        /// </summary>
        public int WireByteSize { get { return 20 + (4 + ((this.bandAttrs.Count) * 20)); } }
        
        /// <summary>
        /// False because the band count varies; readers find a record's end from its own length
        /// prefix.
        /// </summary>
        public bool SizeIsConstant { get { return false; } }
        
        public System.Type ValueType()
        {
            return typeof(Configuration);
        }
        
        public object AsValue()
        {
            return this;
        }
        
        /// <summary>
        /// Reads a Configuration from the start of the buffer, with the buffer's end as the limit.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            System.Int32 __index = 0;
            return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }
        
        /// <summary>
        /// Follows the same acceptance rules as the fixed records, but the header and band list are
        /// nested records whose readers advance __curIndex themselves. The record may end cleanly
        /// after the header, after the band list or after bypassAll. Anything read before a failure
        /// stays applied, and decoded bands are appended to the existing list rather than replacing
        /// it.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref System.Int32 __index, System.Int32 __indexLimit)
        {
            System.Int32 __curIndex = __index;
            System.Int32 __structLen = 0;
            bool __retval = true;
            if((__curIndex + 4) <= __indexLimit)
            {
                __structLen = ((((((System.Int32)__wireBytes[(__curIndex + 0)]) << 24) | (((System.Int32)__wireBytes[(__curIndex + 1)]) << 16)) | (((System.Int32)__wireBytes[(__curIndex + 2)]) << 8)) | ((System.Int32)__wireBytes[(__curIndex + 3)]));
                __curIndex = (__curIndex + 4);
                // The limit is narrowed to this record's end so the nested header and band readers
                // cannot consume bytes of whatever follows.
                if(((__structLen > 4) && ((__index + __structLen) <= __indexLimit)))
                {
                    __indexLimit = (__index + __structLen);
                    if(__curIndex == __indexLimit)
                    {
                        __retval = true;
                    }
                    else
                    {
                        // The header is parsed first. Because it receives __curIndex by reference,
                        // on success it moves the cursor past its own length-prefixed record.
                        if(!this.hdr.UnpackWireBytes(__wireBytes, ref __curIndex, __indexLimit))
                        {
                            __retval = false;
                        }
                        else if(__curIndex == __indexLimit)
                        {
                            __retval = true;
                        }
                        else if(!this.__UnpackHelper1(__wireBytes, ref __curIndex, __indexLimit, this.bandAttrs))
                        {
                            // A failure in the band list rejects the whole record, but bands
                            // decoded before the failing one are already in bandAttrs.
                            __retval = false;
                        }
                        else if((__curIndex + 4) > __indexLimit)
                        {
                            __retval = (__curIndex == __indexLimit);
                        }
                        else
                        {
                            // bypassAll is true when any of its four bytes is nonzero.
                            this.bypassAll = ((__wireBytes[(__curIndex + 0)] != 0) | (__wireBytes[(__curIndex + 1)] != 0) | (__wireBytes[(__curIndex + 2)] != 0) | (__wireBytes[(__curIndex + 3)] != 0));
                            __curIndex = (__curIndex + 4);
                            if((__curIndex + 4) > __indexLimit)
                            {
                                __retval = (__curIndex == __indexLimit);
                            }
                            else
                            {
                                // numChannels is a big-endian UInt32. Like bypassAll it is
                                // optional, and it keeps its prior value if the record ends before
                                // it.
                                this.numChannels = ((((((System.UInt32)__wireBytes[(__curIndex + 0)]) << 24) | (((System.UInt32)__wireBytes[(__curIndex + 1)]) << 16)) | (((System.UInt32)__wireBytes[(__curIndex + 2)]) << 8)) | ((System.UInt32)__wireBytes[(__curIndex + 3)]));
                                __curIndex = (__curIndex + 4);
                            }
                        }
                    }
                }
                else
                {
                    __retval = false;
                }
            }
            else
            {
                __retval = false;
            }
            // The cursor advances by the declared length, so any bytes a record carries after
            // numChannels are skipped.
            if(__retval)
            {
                __index = (__index + __structLen);
            }
            return __retval;
        }
        
        /// <summary>
        /// Allocates WireByteSize bytes, which already counts every band, and packs into them from
        /// index 0.
        /// </summary>
        public byte[] PackWireBytes()
        {
            System.Int32 __index = 0;
            System.Int32 __structSize = this.WireByteSize;
            byte[] __buffer = new byte[__structSize];
            this.PackWireBytes(__buffer, ref __index, __structSize);
            return __buffer;
        }
        
        /// <summary>
        /// Writes the record at __index and advances __index. The destination needs WireByteSize
        /// free bytes, and a shorter array throws IndexOutOfRangeException after a partial write.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref System.Int32 __index)
        {
            this.PackWireBytes(__destination, ref __index, this.WireByteSize);
        }
        
        private void PackWireBytes(byte[] __destination, ref System.Int32 __index, System.Int32 __structSize)
        {
            // The prefix written here is the computed WireByteSize, not a count of bytes actually
            // written, so it stays correct only while that formula matches the layout below.
            __destination[__index++] = ((byte)(__structSize >> 24));
            __destination[__index++] = ((byte)(__structSize >> 16));
            __destination[__index++] = ((byte)(__structSize >> 8));
            __destination[__index++] = ((byte)__structSize);
            // Nested records go out in the order UnpackWireBytes reads them: header, then band
            // count and bands, then the two trailing words.
            this.hdr.PackWireBytes(__destination, ref __index);
            this.__PackHelper1(this.bandAttrs, __destination, ref __index);
            __destination[__index++] = ((byte)(0));
            __destination[__index++] = ((byte)(0));
            __destination[__index++] = ((byte)(0));
            __destination[__index++] = ((byte)((this.bypassAll != false) ? 1 : 0));
            __destination[__index++] = ((byte)(this.numChannels >> 24));
            __destination[__index++] = ((byte)(this.numChannels >> 16));
            __destination[__index++] = ((byte)(this.numChannels >> 8));
            __destination[__index++] = ((byte)this.numChannels);
        }
        
        /// <summary>
        /// The JSON form omits the header; only the bands, bypassAll and numChannels round-trip
        /// through JSON.
        /// </summary>
        public JsonNode ToJson()
        {
            return new JsonObject
            {
                { "bandAttrs", this.__ToJsonHelper1(this.bandAttrs) },
                { "bypassAll", JsonValue.Create(this.bypassAll) },
                { "numChannels", JsonValue.Create(this.numChannels) }
            };
        }
        
        /// <summary>
        /// hdr is left untouched, and bands from the JSON array are added after any already in
        /// bandAttrs: loading three bands into a Configuration that holds two leaves five.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            this.__FromJsonHelper1(jvalue["bandAttrs"], this.bandAttrs);
            this.bypassAll = ((System.Boolean) jvalue["bypassAll"]);
            this.numChannels = ((System.UInt32) jvalue["numChannels"]);
        }
        
        /// <summary>
        /// Builds a JSON array with one object per band in list order; an empty list gives [].
        /// </summary>
        private JsonNode __ToJsonHelper1(List<PerBandAttrs> __member)
        {
            JsonNode __jsonArray = new JsonArray();
            foreach (var __item in __member)
            {
                JsonNode __node;
                __node = __item.ToJson();
                (__jsonArray as JsonArray).Add(__node);
            }
            return __jsonArray;
        }
        
        /// <summary>
        /// jvalue must be a JSON array of band objects; each element becomes a new PerBandAttrs
        /// appended to __l.
        /// </summary>
        private void __FromJsonHelper1(JsonNode jvalue, List<PerBandAttrs> __l)
        {
            foreach (JsonNode __node in (JsonArray)jvalue)
            {
                PerBandAttrs __obj;
                __obj = new PerBandAttrs();
                __obj.FromJson(__node);
                __l.Add(__obj);
            }
        }
        
        /// <summary>
        /// Compares the header, then the bands in order, then the two trailing fields. A null
        /// argument gives false, and an argument of another class throws at the cast.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if(__otherObj == null) return false;
            Configuration __otherObjSame = (Configuration) __otherObj;
            if(!this.hdr.ValueEquals(__otherObjSame.hdr)) return false;
            if(!this.__CompareHelper1(this.bandAttrs, __otherObjSame.bandAttrs)) return false;
            if(this.bypassAll != __otherObjSame.bypassAll) return false;
            if(this.numChannels != __otherObjSame.numChannels) return false;
            return true;
        }
        
        /// <summary>
        /// Reads a big-endian item count, then that many PerBandAttrs records, appending each to
        /// __sequenceList and moving __currentIndex past it. It returns false if the count word
        /// does not fit, if the limit is reached while items are still expected, or if any item
        /// fails. For example, a count of 3 with only two band records before the limit fails on
        /// the third.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<PerBandAttrs> __sequenceList)
        {
            // build 4 bytes into uint32 value for numItems.
            if((__currentIndex + 4) <= __indexLimit)
            {
                uint __numItems = (((((uint)__wireBytes[(__currentIndex + 0)]) << 24) | (((uint)__wireBytes[(__currentIndex + 1)]) << 16)) | (((uint)__wireBytes[(__currentIndex + 2)]) << 8)) | ((uint)__wireBytes[(__currentIndex + 3)]);
                __currentIndex = __currentIndex + 4;
                // __numItems is unsigned, and the comparison with the int counter widens both
                // sides, so a count with its top bit set cannot turn negative; the loop then runs
                // until the bytes run out and fails.
                for(int __i = 0; __i < __numItems; ++__i)
                {
                    PerBandAttrs __item;
                    __item = new PerBandAttrs();
                    // Reaching the limit while items are still owed is a failure here, unlike the
                    // optional trailing fields of the enclosing record.
                    if(__currentIndex == __indexLimit)
                    {
                        return false;
                    }
                    if(!__item.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        return false;
                    }
                    __sequenceList.Add(__item);
                }
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// Writes the list's count as a big-endian word, then each band's full record including its
        /// own length prefix. Two bands take 4 + 2 × 20 = 44 bytes.
        /// </summary>
        private void __PackHelper1(List<PerBandAttrs> __member, byte[] __destination, ref int __index)
        {
            int __numItems = __member.Count;
            __destination[__index++] = ((byte)(__numItems >> 24));
            __destination[__index++] = ((byte)(__numItems >> 16));
            __destination[__index++] = ((byte)(__numItems >> 8));
            __destination[__index++] = ((byte)__numItems);
            foreach (var __item in __member)
            {
                __item.PackWireBytes(__destination, ref __index);
            }
        }
        
        /// <summary>
        /// Walks both sequences in step: a differing pair fails, and so does either side running
        /// out first. [a, b] against [a] fails at the second MoveNext on __enum2, and [a] against
        /// [a, b] fails at the final check.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<PerBandAttrs> __item1, IEnumerable<PerBandAttrs> __item2)
        {
            using (var __enum1 = __item1.GetEnumerator())
            using (var __enum2 = __item2.GetEnumerator())
            {
                while (__enum1.MoveNext())
                {
                    if (!(__enum2.MoveNext()))
                    {
                        return false;
                    }
                    if (!__enum1.Current.ValueEquals(__enum2.Current))
                    {
                        return false;
                    }
                }
                return !(__enum2.MoveNext());
            }
        }
    }
    
    /// <summary>
    /// Holds one band's settings and packs to a fixed 20-byte record: a 4-byte length prefix and
    /// four 4-byte words (two floats, two flags), 4 + 4 × 4 = 20.
    /// </summary>
    public sealed class PerBandAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private System.Single frequency;
        private System.Single bandwidth;
        private System.Boolean bypass;
        private System.Boolean isUsed;
        
        public PerBandAttrs()
        {
            this.frequency = 0;
            this.bandwidth = 0;
            this.bypass = false;
            this.isUsed = false;
        }
        
        public System.Single Frequency
        {
            get { return this.frequency; }
            set { this.frequency = value; }
        }
        
        public System.Single Bandwidth
        {
            get { return this.bandwidth; }
            set { this.bandwidth = value; }
        }
        
        public bool Bypass
        {
            get { return this.bypass; }
            set { this.bypass = value; }
        }
        
        public bool IsUsed
        {
            get { return this.isUsed; }
            set { this.isUsed = value; }
        }
        
        public int WireByteSize { get { return 20; } }
        
        public bool SizeIsConstant { get { return true; } }
        
        public System.Type ValueType()
        {
            return typeof(PerBandAttrs);
        }
        
        public object AsValue()
        {
            return this;
        }
        
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            System.Int32 __index = 0;
            return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }
        
        /// <summary>
        /// Accepts a record that ends early at a word boundary and leaves the unread fields
        /// unchanged: a declared length of 12 sets only frequency and bandwidth. Bytes beyond
        /// isUsed within the declared length are skipped, because __index moves by the length
        /// prefix.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref System.Int32 __index, System.Int32 __indexLimit)
        {
            System.Int32 __curIndex = __index;
            System.Int32 __structLen = 0;
            bool __retval = true;
            if((__curIndex + 4) <= __indexLimit)
            {
                __structLen = ((((((System.Int32)__wireBytes[(__curIndex + 0)]) << 24) | (((System.Int32)__wireBytes[(__curIndex + 1)]) << 16)) | (((System.Int32)__wireBytes[(__curIndex + 2)]) << 8)) | ((System.Int32)__wireBytes[(__curIndex + 3)]));
                __curIndex = (__curIndex + 4);
                if(((__structLen > 4) && ((__index + __structLen) <= __indexLimit)))
                {
                    __indexLimit = (__index + __structLen);
                    if((__curIndex + 4) > __indexLimit)
                    {
                        __retval = (__curIndex == __indexLimit);
                    }
                    else
                    {
                        // A wire float's four bytes are in reverse of the order BitConverter
                        // reads, so they are swapped into a scratch array before ToSingle.
                        byte[] __floatBytes = new byte[4];
                        __floatBytes[0] = __wireBytes[(__curIndex + 3)];
                        __floatBytes[1] = __wireBytes[(__curIndex + 2)];
                        __floatBytes[2] = __wireBytes[(__curIndex + 1)];
                        __floatBytes[3] = __wireBytes[(__curIndex + 0)];
                        System.Single __value_frequency = BitConverter.ToSingle(__floatBytes, 0);
                        this.frequency = __value_frequency;
                        __curIndex = (__curIndex + 4);
                        if((__curIndex + 4) > __indexLimit)
                        {
                            __retval = (__curIndex == __indexLimit);
                        }
                        else
                        {
                            __floatBytes = new byte[4];
                            __floatBytes[0] = __wireBytes[(__curIndex + 3)];
                            __floatBytes[1] = __wireBytes[(__curIndex + 2)];
                            __floatBytes[2] = __wireBytes[(__curIndex + 1)];
                            __floatBytes[3] = __wireBytes[(__curIndex + 0)];
                            System.Single __value_bandwidth = BitConverter.ToSingle(__floatBytes, 0);
                            this.bandwidth = __value_bandwidth;
                            __curIndex = (__curIndex + 4);
                            if((__curIndex + 4) > __indexLimit)
                            {
                                __retval = (__curIndex == __indexLimit);
                            }
                            else
                            {
                                // A flag reads as true if any byte of its word is nonzero; packing
                                // writes 00 00 00 01 or all zeros.
                                this.bypass = ((__wireBytes[(__curIndex + 0)] != 0) | (__wireBytes[(__curIndex + 1)] != 0) | (__wireBytes[(__curIndex + 2)] != 0) | (__wireBytes[(__curIndex + 3)] != 0));
                                __curIndex = (__curIndex + 4);
                                if((__curIndex + 4) > __indexLimit)
                                {
                                    __retval = (__curIndex == __indexLimit);
                                }
                                else
                                {
                                    this.isUsed = ((__wireBytes[(__curIndex + 0)] != 0) | (__wireBytes[(__curIndex + 1)] != 0) | (__wireBytes[(__curIndex + 2)] != 0) | (__wireBytes[(__curIndex + 3)] != 0));
                                    __curIndex = (__curIndex + 4);
                                }
                            }
                        }
                    }
                }
                else
                {
                    __retval = false;
                }
            }
            else
            {
                __retval = false;
            }
            if(__retval)
            {
                __index = (__index + __structLen);
            }
            return __retval;
        }
        
        public byte[] PackWireBytes()
        {
            System.Int32 __index = 0;
            System.Int32 __structSize = this.WireByteSize;
            byte[] __buffer = new byte[__structSize];
            this.PackWireBytes(__buffer, ref __index, __structSize);
            return __buffer;
        }
        
        public void PackWireBytes(byte[] __destination, ref System.Int32 __index)
        {
            this.PackWireBytes(__destination, ref __index, this.WireByteSize);
        }
        
        private void PackWireBytes(byte[] __destination, ref System.Int32 __index, System.Int32 __structSize)
        {
            __destination[__index++] = ((byte)(__structSize >> 24));
            __destination[__index++] = ((byte)(__structSize >> 16));
            __destination[__index++] = ((byte)(__structSize >> 8));
            __destination[__index++] = ((byte)__structSize);
            // Bytes are copied in reverse, matching the swap UnpackWireBytes applies.
            byte[] __floatBytes = BitConverter.GetBytes(this.frequency);
            __destination[__index++] = __floatBytes[3];
            __destination[__index++] = __floatBytes[2];
            __destination[__index++] = __floatBytes[1];
            __destination[__index++] = __floatBytes[0];
            __floatBytes = BitConverter.GetBytes(this.bandwidth);
            __destination[__index++] = __floatBytes[3];
            __destination[__index++] = __floatBytes[2];
            __destination[__index++] = __floatBytes[1];
            __destination[__index++] = __floatBytes[0];
            __destination[__index++] = ((byte)(0));
            __destination[__index++] = ((byte)(0));
            __destination[__index++] = ((byte)(0));
            __destination[__index++] = ((byte)((this.bypass != false) ? 1 : 0));
            __destination[__index++] = ((byte)(0));
            __destination[__index++] = ((byte)(0));
            __destination[__index++] = ((byte)(0));
            __destination[__index++] = ((byte)((this.isUsed != false) ? 1 : 0));
        }
        
        public JsonNode ToJson()
        {
            return new JsonObject
            {
                { "frequency", JsonValue.Create(this.frequency) },
                { "bandwidth", JsonValue.Create(this.bandwidth) },
                { "bypass", JsonValue.Create(this.bypass) },
                { "isUsed", JsonValue.Create(this.isUsed) }
            };
        }
        
        public void FromJson(JsonNode jvalue)
        {
            this.frequency = ((System.Single) jvalue["frequency"]);
            this.bandwidth = ((System.Single) jvalue["bandwidth"]);
            this.bypass = ((System.Boolean) jvalue["bypass"]);
            this.isUsed = ((System.Boolean) jvalue["isUsed"]);
        }
        
        /// <summary>
        /// The float fields are compared with !=, so a band holding NaN never compares equal, even
        /// to itself.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if(__otherObj == null) return false;
            PerBandAttrs __otherObjSame = (PerBandAttrs) __otherObj;
            if(this.frequency != __otherObjSame.frequency) return false;
            if(this.bandwidth != __otherObjSame.bandwidth) return false;
            if(this.bypass != __otherObjSame.bypass) return false;
            if(this.isUsed != __otherObjSame.isUsed) return false;
            return true;
        }
    }
    
    /// <summary>
    /// Ties the ALL_PASS_FILTER block type to its attribute table. Each dictionary key repeats the
    /// id passed as the first AttributeInformation argument, so the two must stay equal when
    /// editing.
    /// </summary>
    public class AllPassFilterBlock : Block
    {
        public override DSPBlockType BlockType { get; } = DSPBlockType.ALL_PASS_FILTER;
        
        /// <summary>
        /// Ids run consecutively from 32768 to 32775. The fourth argument is 1 for the four
        /// attributes named after PerBandAttrs fields and 0 for the rest, and the second boolean is
        /// false only for k_numBands and k_numChannels.
        /// </summary>
        public override Dictionary<int, AttributeInformation> Attributes { get; } =
            new Dictionary<int, AttributeInformation>()
            {
                { 
                    32768, 
                    new AttributeInformation(
                        32768,
                        "k_config",
                        typeof(Configuration),
                        0,
                        true,
                        true,
                        false
                    )
                },
                { 
                    32769, 
                    new AttributeInformation(
                        32769,
                        "k_numBands",
                        typeof(UInt32Attribute),
                        0,
                        true,
                        false,
                        false
                    )
                },
                { 
                    32770, 
                    new AttributeInformation(
                        32770,
                        "k_bypassAll",
                        typeof(BoolAttribute),
                        0,
                        true,
                        true,
                        false
                    )
                },
                { 
                    32771, 
                    new AttributeInformation(
                        32771,
                        "k_frequency",
                        typeof(FloatAttribute),
                        1,
                        true,
                        true,
                        false
                    )
                },
                { 
                    32772, 
                    new AttributeInformation(
                        32772,
                        "k_bandwidth",
                        typeof(FloatAttribute),
                        1,
                        true,
                        true,
                        false
                    )
                },
                { 
                    32773, 
                    new AttributeInformation(
                        32773,
                        "k_bypass",
                        typeof(BoolAttribute),
                        1,
                        true,
                        true,
                        false
                    )
                },
                { 
                    32774, 
                    new AttributeInformation(
                        32774,
                        "k_isUsed",
                        typeof(BoolAttribute),
                        1,
                        true,
                        true,
                        false
                    )
                },
                { 
                    32775, 
                    new AttributeInformation(
                        32775,
                        "k_numChannels",
                        typeof(UInt32Attribute),
                        0,
                        true,
                        false,
                        false
                    )
                }
            };
        
        /// <summary>
        /// No services are registered for this block; the dictionary is empty.
        /// </summary>
        public override Dictionary<int, ServiceInformation> Services { get; } =
            new Dictionary<int, ServiceInformation>();
    }
    
}
