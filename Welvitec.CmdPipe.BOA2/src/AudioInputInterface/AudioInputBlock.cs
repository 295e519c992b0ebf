/*
 * Defines the wire and JSON forms of an audio input block's configuration, and registers that
 * block's attribute table. Configuration packs a big-endian 4-byte total size, then its header,
 * then a 4-byte channel count followed by one PerChannelAttrs record per channel. Each record
 * carries its own size prefix. UnpackWireBytes walks the same layout and succeeds early where a
 * struct ends before its later parts. JSON carries only the channel list and each channel's seven
 * values, not the header. AudioInputBlock maps numeric attribute ids to names and value types,
 * with this Configuration class as the type of its first entry.
 */
using System;
using System.Collections.Generic;
using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.BlockInterface;
namespace Welvitec.CmdPipe.BOA2.AudioInputInterface
{
    /// <summary>
    /// Holds one header and a variable-length list of channel records. Both references are fixed at
    /// construction, so callers change the header and list in place rather than replacing them.
    /// </summary>
    public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private readonly ConfigHeader hdr;
        private readonly List<PerChannelAttrs> channelAttrs;

        public Configuration()
        {
            hdr = new ConfigHeader();
            channelAttrs = new List<PerChannelAttrs>();
        }
        
        public ConfigHeader Hdr
        { 
            get { return hdr; }
        }
        
        public List<PerChannelAttrs> ChannelAttrs
        {   
            get { return channelAttrs; }
        }
        
        /// <summary>
        /// Bytes PackWireBytes writes: a fixed 12, which includes the 4-byte size prefix, plus a
        /// 4-byte channel count and 32 bytes per channel. For 2 channels that is 12 + 4 + 64 = 80.
        /// The header has to pack into the other 8 fixed bytes for a buffer sized from this value
        /// to hold it.
        /// </summary>
        public int WireByteSize
        { 
            get { return 12 + (4 + (channelAttrs.Count)*32); } 
        }
        /// <summary>
        /// False because the size grows with the channel count.
        /// </summary>
        public bool SizeIsConstant
        { 
            get { return false; } 
        }
        public System.Type ValueType()
        { 
            return typeof(Configuration); 
        }
        
        public object AsValue()
        { 
            return this;
        }

        /// <summary>
        /// Unpacks a struct that starts at offset 0, using the whole array as its limit.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }
        
        /// <summary>
        /// Reads a struct that begins at __index and must end by __indexLimit. On success __index
        /// moves past the whole struct, including trailing bytes it does not read. On failure
        /// __index is unchanged, but the header and channel list may already hold partly read data.
        /// Channel records are appended to the existing list rather than replacing it.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;
            
            if (__currentIndex + 4 <= __indexLimit)
            {
                // Big-endian size of the whole struct, prefix included: bytes 00 00 00 50 give 80.
                // A set top bit turns the int negative, and the next check rejects it.
                __structSize = (int)(__wireBytes[__currentIndex]<<24 | __wireBytes[__currentIndex+1]<<16 | __wireBytes[__currentIndex+2]<<8 | __wireBytes[__currentIndex+3]);
                __currentIndex += 4;
            }
            else
            {
                 return false;
            }
            // A size of 4 or less holds nothing past the prefix. A size that overruns the caller's
            // limit means the buffer is cut short.
            if (__structSize <= 4 || __index+__structSize > __indexLimit)
            { 
                return false;
            }
            //Recalculate the index limit so that we can potentially unpack optional values.
            __indexLimit = __index+__structSize; 
            
            if (__currentIndex == __indexLimit)
            {
                __index = __indexLimit;
                return true;
            }
            else if (!hdr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
            {
                return false;
            }
            
            // A struct that ends right after the header is accepted, and the channel list keeps
            // its current contents.
            if (__currentIndex == __indexLimit)
            {
                __index = __indexLimit;
                return true;
            }
            else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, channelAttrs))
            {
                return false;
            }
            
            //Move the index forward by the packet size
            __index = __index+__structSize;
            return true;
        }
        
        /// <summary>
        /// Allocates exactly WireByteSize bytes and writes at offset 0. The size is read once, so
        /// the prefix and the buffer length agree.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int __offset = 0;
            int __structSize = WireByteSize;
            byte[] __destination = new byte[ __structSize ];
            
            PackWireBytes(__destination, ref __offset, __structSize);
            return __destination;
        }
        
        /// <summary>
        /// Writes into a caller's buffer at __index and advances it. The caller must leave
        /// WireByteSize bytes free from there.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Writes the size prefix high byte first, then the header, then the channel list, in the
        /// order UnpackWireBytes reads them. Each (byte) cast keeps only the low 8 bits of the
        /// shifted value, so a size of 80 is written as 00 00 00 50.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize>>24);
            __destination[__index++] = (byte)(__structSize>>16);
            __destination[__index++] = (byte)(__structSize>>8);
            __destination[__index++] = (byte)__structSize;
            hdr.PackWireBytes(__destination, ref __index);
            __PackHelper1(channelAttrs, __destination, ref __index);
        }
        
        /// <summary>
        /// Only the channel list goes to JSON. The header is left out, so a JSON round trip does
        /// not carry it.
        /// </summary>
        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            System.Text.Json.Nodes.JsonNode jObj = new System.Text.Json.Nodes.JsonObject
            {
                {"channelAttrs", __ToJsonHelper1(channelAttrs)},
            };
            return jObj;
        }
        
        /// <summary>
        /// Appends the parsed channels to the existing list. The channelAttrs value must be a JSON
        /// array, because the cast accepts no other node kind.
        /// </summary>
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            __FromJsonHelper1(jvalue["channelAttrs"], channelAttrs);
        }

        private System.Text.Json.Nodes.JsonNode __ToJsonHelper1(List<PerChannelAttrs> __member)
        {
            System.Text.Json.Nodes.JsonArray jArr = new System.Text.Json.Nodes.JsonArray();
            foreach (PerChannelAttrs jVal in __member)
            {
                jArr.Add(jVal.ToJson());
            }
            return jArr;
        }
        
        private void __FromJsonHelper1(System.Text.Json.Nodes.JsonNode jvalue, List<PerChannelAttrs> __l)
        {
            foreach (System.Text.Json.Nodes.JsonNode jItem in (System.Text.Json.Nodes.JsonArray)jvalue)
            {
                PerChannelAttrs spChannelData = new PerChannelAttrs();
                spChannelData.FromJson(jItem);
                __l.Add(spChannelData);
            }
        }
        
        /// <summary>
        /// Compares the header and the channel lists by value. A null argument gives false, but an
        /// argument of any other type makes the cast throw.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            Configuration __config = (Configuration)__otherObj;
            if (!this.hdr.ValueEquals(__config.hdr))
            {
                return false;
            }
            if (!__CompareHelper1(this.channelAttrs, __config.channelAttrs))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reads a big-endian unsigned channel count, then that many size-prefixed records, each
        /// bounded by the parent struct's end. It fails if fewer than 4 bytes remain for the count
        /// or if the data ends before the count is met. Records read before a failure stay in the
        /// list.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<PerChannelAttrs> __sequenceList)
        {
            if (__currentIndex+4 <= __indexLimit)
            {
                // Read as uint, so a count with the top bit set stays positive. A count larger
                // than the data can hold ends in failure once the bytes run out.
                uint __arraySize = ((uint)(__wireBytes[__currentIndex]<<24 | __wireBytes[__currentIndex+1]<<16 | __wireBytes[__currentIndex+2]<<8 | __wireBytes[__currentIndex+3]));
                __currentIndex += 4;
                for (int idx = 0; idx < __arraySize; ++idx)
                {
                    PerChannelAttrs __item = new PerChannelAttrs();
                    // A count that promises more records than the struct holds fails here.
                    if (__currentIndex == __indexLimit)
                    {
                        return false;
                    }
                    if (!__item.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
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
        /// Writes the count big-endian, then each record in list order with its own size prefix,
        /// matching __UnpackHelper1.
        /// </summary>
        private void __PackHelper1(List<PerChannelAttrs> __member, byte[] __destination, ref int __index)
        {
            int __count = __member.Count;
            __destination[__index++] = (byte)(__count>>24);
            __destination[__index++] = (byte)(__count>>16);
            __destination[__index++] = (byte)(__count>>8);
            __destination[__index++] = (byte)__count;
            foreach (PerChannelAttrs __item in __member)
            {
                __item.PackWireBytes(__destination, ref __index);
            }
        }
        
        /// <summary>
        /// Walks both sequences in step. They are equal only with the same length and each pair
        /// ValueEquals, so order matters: [a, b] differs from [b, a].
        /// </summary>
        private bool __CompareHelper1(IEnumerable<PerChannelAttrs> __item1, IEnumerable<PerChannelAttrs> __item2)
        {
            using IEnumerator<PerChannelAttrs> __item2Enumer = __item2.GetEnumerator();
            using (IEnumerator<PerChannelAttrs> __item1Enumer = __item1.GetEnumerator())
            {
                while (__item1Enumer.MoveNext())
                {
                    if (!__item2Enumer.MoveNext())
                    {
                        return false;
                    }
                    if (!__item1Enumer.Current.ValueEquals(__item2Enumer.Current))
                    {
                        return false;
                    }
                }
                // An item left in the second sequence after the first ends means the second is
                // longer.
                if (__item2Enumer.MoveNext())
                {
                    return false;
                }
            }
            return true;
        }
    }    
    /// <summary>
    /// Seven per-channel values in a fixed 32-byte record: a 4-byte size prefix, then level, gain,
    /// mute, invert, phantomPower, minLevel and maxLevel at 4 bytes each, giving 4 + 7 × 4 = 32.
    /// </summary>
    public sealed class PerChannelAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private float level;
        private float gain;
        private bool mute;
        private bool invert;
        private bool phantomPower;
        private float minLevel;
        private float maxLevel;

        public PerChannelAttrs()
        {
            level = 0.0f;
            gain = 0.0f;
            mute = false;
            invert = false;
            phantomPower = false;
            minLevel = 0.0f;
            maxLevel = 0.0f;
        }
        
        public float Level
        {
            get { return level; }
            set { level = value; }
        }
        
        public float Gain
        {
            get { return gain; }
            set { gain = value; }
        }
        
        public bool Mute
        {
            get { return mute; }
            set { mute = value; }
        }
        
        public bool Invert
        {
            get { return invert; }
            set { invert = value; }
        }
        
        public bool PhantomPower
        {
            get { return phantomPower; }
            set { phantomPower = value; }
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
        
        public int WireByteSize
        { 
            get { return 32; } 
        }
        public bool SizeIsConstant
        { 
            get { return true; } 
        }
        public System.Type ValueType()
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
        /// Reads fields in packed order until the struct's declared size is used up. A shorter
        /// struct is accepted when it ends exactly between two fields, and the fields past that
        /// point keep their current values. A size of 12 sets level and gain and leaves mute onward
        /// untouched, while a size of 14 fails because 2 bytes cannot form a field. On success
        /// __index advances by the full size, skipping any bytes after maxLevel.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;
            
            if (__currentIndex + 4 <= __indexLimit)
            {
                __structSize = (int)(__wireBytes[__currentIndex]<<24 | __wireBytes[__currentIndex+1]<<16 | __wireBytes[__currentIndex+2]<<8 | __wireBytes[__currentIndex+3]);
                __currentIndex += 4;
            }
            else
            {
                 return false;
            }
            // Rejects sizes that leave no room for a field and sizes that run past the caller's
            // limit.
            if (__structSize <= 4 || __index+__structSize > __indexLimit)
            { 
                return false;
            }
            //Recalculate the index limit so that we can potentially unpack optional values.
            __indexLimit = __index+__structSize; 
            
            if (__currentIndex + 4 <= __indexLimit)
            {
                // The wire bytes are big-endian, so they are reversed before BitConverter reads
                // them in host order. This matches what PackWireBytes writes on a little-endian
                // host.
                level = BitConverter.ToSingle(new byte[4]{__wireBytes[__currentIndex+3], __wireBytes[__currentIndex+2], __wireBytes[__currentIndex+1], __wireBytes[__currentIndex]}, 0);
                __currentIndex += 4;
            }
            else
            {
                 // Ending exactly on a field boundary is a valid short struct: __index moves to
                 // its end and the read succeeds. One to three leftover bytes fail, with __index
                 // unchanged.
                 if (__currentIndex == __indexLimit)
                 {
                     __index = __indexLimit;
                 }
                 return __currentIndex == __indexLimit;
            }
            
            if (__currentIndex + 4 <= __indexLimit)
            {
                gain = BitConverter.ToSingle(new byte[4]{__wireBytes[__currentIndex+3], __wireBytes[__currentIndex+2], __wireBytes[__currentIndex+1], __wireBytes[__currentIndex]}, 0);
                __currentIndex += 4;
            }
            else
            {
                 if (__currentIndex == __indexLimit)
                 {
                     __index = __indexLimit;
                 }
                 return __currentIndex == __indexLimit;
            }
            
            if (__currentIndex + 4 <= __indexLimit)
            {
                // Any nonzero byte in the 4-byte word reads as true, while packing writes only 00
                // 00 00 00 or 00 00 00 01.
                mute = (__wireBytes[__currentIndex] != 0 || __wireBytes[__currentIndex+1] != 0 || __wireBytes[__currentIndex+2] != 0 || __wireBytes[__currentIndex+3] != 0);
                __currentIndex += 4;
            }
            else
            {
                 if (__currentIndex == __indexLimit)
                 {
                     __index = __indexLimit;
                 }
                 return __currentIndex == __indexLimit;
            }
            
            if (__currentIndex + 4 <= __indexLimit)
            {
                invert = (__wireBytes[__currentIndex] != 0 || __wireBytes[__currentIndex+1] != 0 || __wireBytes[__currentIndex+2] != 0 || __wireBytes[__currentIndex+3] != 0);
                __currentIndex += 4;
            }
            else
            {
                 if (__currentIndex == __indexLimit)
                 {
                     __index = __indexLimit;
                 }
                 return __currentIndex == __indexLimit;
            }
            
            if (__currentIndex + 4 <= __indexLimit)
            {
                phantomPower = (__wireBytes[__currentIndex] != 0 || __wireBytes[__currentIndex+1] != 0 || __wireBytes[__currentIndex+2] != 0 || __wireBytes[__currentIndex+3] != 0);
                __currentIndex += 4;
            }
            else
            {
                 if (__currentIndex == __indexLimit)
                 {
                     __index = __indexLimit;
                 }
                 return __currentIndex == __indexLimit;
            }
            
            if (__currentIndex + 4 <= __indexLimit)
            {
                minLevel = BitConverter.ToSingle(new byte[4]{__wireBytes[__currentIndex+3], __wireBytes[__currentIndex+2], __wireBytes[__currentIndex+1], __wireBytes[__currentIndex]}, 0);
                __currentIndex += 4;
            }
            else
            {
                 if (__currentIndex == __indexLimit)
                 {
                     __index = __indexLimit;
                 }
                 return __currentIndex == __indexLimit;
            }
            
            if (__currentIndex + 4 <= __indexLimit)
            {
                maxLevel = BitConverter.ToSingle(new byte[4]{__wireBytes[__currentIndex+3], __wireBytes[__currentIndex+2], __wireBytes[__currentIndex+1], __wireBytes[__currentIndex]}, 0);
                __currentIndex += 4;
            }
            else
            {
                 if (__currentIndex == __indexLimit)
                 {
                     __index = __indexLimit;
                 }
                 return __currentIndex == __indexLimit;
            }
            
            //Move the index forward by the packet size
            __index = __index+__structSize;
            return true;
        }
        
        /// <summary>
        /// Returns a new 32-byte array holding just this record.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int __offset = 0;
            int __structSize = WireByteSize;
            byte[] __destination = new byte[ __structSize ];
            
            PackWireBytes(__destination, ref __offset, __structSize);
            return __destination;
        }
        
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Writes the 32-byte layout that UnpackWireBytes reads. Each float's BitConverter bytes
        /// are written in reverse, which gives big-endian order on a little-endian host.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize>>24);
            __destination[__index++] = (byte)(__structSize>>16);
            __destination[__index++] = (byte)(__structSize>>8);
            __destination[__index++] = (byte)__structSize;
            byte[] __tmp = BitConverter.GetBytes(level);
            __destination[__index++] = __tmp[3];
            __destination[__index++] = __tmp[2];
            __destination[__index++] = __tmp[1];
            __destination[__index++] = __tmp[0];
            __tmp = BitConverter.GetBytes(gain);
            __destination[__index++] = __tmp[3];
            __destination[__index++] = __tmp[2];
            __destination[__index++] = __tmp[1];
            __destination[__index++] = __tmp[0];
            // Each bool takes a 4-byte word: three zero bytes, then the flag as 0 or 1.
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(mute==false?0:1);
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(invert==false?0:1);
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(phantomPower==false?0:1);
            __tmp = BitConverter.GetBytes(minLevel);
            __destination[__index++] = __tmp[3];
            __destination[__index++] = __tmp[2];
            __destination[__index++] = __tmp[1];
            __destination[__index++] = __tmp[0];
            __tmp = BitConverter.GetBytes(maxLevel);
            __destination[__index++] = __tmp[3];
            __destination[__index++] = __tmp[2];
            __destination[__index++] = __tmp[1];
            __destination[__index++] = __tmp[0];
        }
        
        /// <summary>
        /// Emits all seven fields under the same keys FromJson reads.
        /// </summary>
        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            System.Text.Json.Nodes.JsonNode jObj = new System.Text.Json.Nodes.JsonObject
            {
                {"level", (System.Text.Json.Nodes.JsonNode)level},
                {"gain", (System.Text.Json.Nodes.JsonNode)gain},
                {"mute", (System.Text.Json.Nodes.JsonNode)mute},
                {"invert", (System.Text.Json.Nodes.JsonNode)invert},
                {"phantomPower", (System.Text.Json.Nodes.JsonNode)phantomPower},
                {"minLevel", (System.Text.Json.Nodes.JsonNode)minLevel},
                {"maxLevel", (System.Text.Json.Nodes.JsonNode)maxLevel},
            };
            return jObj;
        }
        
        /// <summary>
        /// Every key is required. The explicit conversions to float and bool have no value to give
        /// for an absent or mistyped node, so such input throws after the earlier fields were
        /// already set.
        /// </summary>
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            level = (float)(float)jvalue["level"];
            gain = (float)(float)jvalue["gain"];
            mute = (bool)jvalue["mute"];
            invert = (bool)jvalue["invert"];
            phantomPower = (bool)jvalue["phantomPower"];
            minLevel = (float)(float)jvalue["minLevel"];
            maxLevel = (float)(float)jvalue["maxLevel"];
        }

        /// <summary>
        /// Compares field by field with ==, so a NaN in any float makes the result false, even
        /// against itself. A null argument gives false, and an argument of another type makes the
        /// cast throw.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            PerChannelAttrs __spChannelData = (PerChannelAttrs)__otherObj;
            if (this.level != __spChannelData.level)
            {
                return false;
            }
            if (this.gain != __spChannelData.gain)
            {
                return false;
            }
            if (this.mute != __spChannelData.mute)
            {
                return false;
            }
            if (this.invert != __spChannelData.invert)
            {
                return false;
            }
            if (this.phantomPower != __spChannelData.phantomPower)
            {
                return false;
            }
            if (this.minLevel != __spChannelData.minLevel)
            {
                return false;
            }
            if (this.maxLevel != __spChannelData.maxLevel)
            {
                return false;
            }
            return true;
        }

    }
}

namespace Welvitec.CmdPipe.BOA2.AudioInputInterface
{
    // AudioInput block
    public class AudioInputBlock : Block
    {
        public override DSPBlockType BlockType { get; } = DSPBlockType.INPUT;
		
        /// <summary>
        /// Attribute table keyed by id, each key equal to the id passed as the entry's first
        /// argument. The ids run consecutively from 32768, and k_config is typed as the
        /// Configuration class above. A repeated key would make the initializer throw when the
        /// block is constructed.
        /// </summary>
        public override Dictionary <int, AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation>()
        {
            {32768, new AttributeInformation(32768, "k_config", typeof(Configuration), 0, true, true, false)},
            {32769, new AttributeInformation(32769, "k_numChannels", typeof(UInt32Attribute), 0, true, false, false)},
            {32770, new AttributeInformation(32770, "k_level", typeof(FloatAttribute), 1, true, true, false)},
            {32771, new AttributeInformation(32771, "k_gain", typeof(FloatAttribute), 1, true, true, false)},
            {32772, new AttributeInformation(32772, "k_mute", typeof(BoolAttribute), 1, true, true, false)},
            {32773, new AttributeInformation(32773, "k_invert", typeof(BoolAttribute), 1, true, true, false)},
            {32774, new AttributeInformation(32774, "k_phantomPower", typeof(BoolAttribute), 1, true, true, false)},
            {32775, new AttributeInformation(32775, "k_minLevel", typeof(FloatAttribute), 1, true, true, false)},
            {32776, new AttributeInformation(32776, "k_maxLevel", typeof(FloatAttribute), 1, true, true, false)},
            {32777, new AttributeInformation(32777, "k_peak", typeof(BoolAttribute), 1, true, false, true)},
            {32778, new AttributeInformation(32778, "k_peaks", typeof(ListAttribute<BoolAttribute>), 0, true, false, true)},
            {32779, new AttributeInformation(32779, "k_levelPercent", typeof(FloatAttribute), 1, true, true, false)},
            {32780, new AttributeInformation(32780, "k_levelMinMax", typeof(LevelMinMax), 1, true, true, false)},
        };
        /// <summary>
        /// This block registers no services.
        /// </summary>
        public override Dictionary <int, ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation>()
        {
        };
    }
}
