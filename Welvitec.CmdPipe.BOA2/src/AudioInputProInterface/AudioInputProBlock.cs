/*
 * Defines the per-channel record of an audio input pro block, and that block's attribute table.
 * PerChannelAttrs packs into a fixed 24-byte big-endian record: a 4-byte size prefix, then level,
 * mute, invert, minLevel and maxLevel at 4 bytes each. It unpacks the same layout and accepts a
 * shorter record that ends between fields. It also converts to and from a JSON object with the
 * same five keys. AudioInputProBlock maps numeric attribute ids to names and value types.
 */
using System;
using System.Collections.Generic;
using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.BlockInterface;
namespace Welvitec.CmdPipe.BOA2.AudioInputProInterface
{
    public sealed class PerChannelAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private float level;
        private bool mute;
        private bool invert;
        private float minLevel;
        private float maxLevel;

        public PerChannelAttrs()
        {
            level = 0.0f;
            mute = false;
            invert = false;
            minLevel = 0.0f;
            maxLevel = 0.0f;
        }
        
        public float Level
        {
            get { return level; }
            set { level = value; }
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
        
        /// <summary>
        /// A 4-byte size prefix plus five 4-byte fields: 4 + 5 × 4 = 24.
        /// </summary>
        public int WireByteSize
        { 
            get { return 24; } 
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
        /// Reads fields in packed order until the declared size is used up. A size of 8 sets only
        /// level and leaves the other four fields at their current values, while a size of 10 fails
        /// because the last 2 bytes cannot form a field. On success __index advances by the full
        /// declared size, skipping any bytes after maxLevel. On failure __index is left unchanged.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;
            
            if (__currentIndex + 4 <= __indexLimit)
            {
                // Big-endian size including this prefix. A set top bit turns the int negative, and
                // the check below rejects it along with any size of 4 or less.
                __structSize = (int)(__wireBytes[__currentIndex]<<24 | __wireBytes[__currentIndex+1]<<16 | __wireBytes[__currentIndex+2]<<8 | __wireBytes[__currentIndex+3]);
                __currentIndex += 4;
            }
            else
            {
                 return false;
            }
            // The declared size must also fit inside the caller's limit.
            if (__structSize <= 4 || __index+__structSize > __indexLimit)
            { 
                return false;
            }
            //Recalculate the index limit so that we can potentially unpack optional values.
            __indexLimit = __index+__structSize; 
            
            if (__currentIndex + 4 <= __indexLimit)
            {
                // The wire bytes are big-endian, so they are reversed before BitConverter reads
                // them in host order.
                level = BitConverter.ToSingle(new byte[4]{__wireBytes[__currentIndex+3], __wireBytes[__currentIndex+2], __wireBytes[__currentIndex+1], __wireBytes[__currentIndex]}, 0);
                __currentIndex += 4;
            }
            else
            {
                 // Ending exactly on a field boundary is a valid short record, and __index moves
                 // to its end. Leftover bytes too few for a field fail.
                 if (__currentIndex == __indexLimit)
                 {
                     __index = __indexLimit;
                 }
                 return __currentIndex == __indexLimit;
            }
            
            if (__currentIndex + 4 <= __indexLimit)
            {
                // Any nonzero byte in the word reads as true, while packing only writes 00 00 00
                // 00 or 00 00 00 01.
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
        /// Returns a new 24-byte array holding just this record.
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
        /// The caller's buffer needs 24 free bytes from __index, which ends up just past the
        /// record.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Mirrors the read order: the size prefix high byte first, then each float's BitConverter
        /// bytes reversed for big-endian on a little-endian host. Each bool is written as three
        /// zero bytes followed by 0 or 1.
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
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(mute==false?0:1);
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)(invert==false?0:1);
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
        
        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            System.Text.Json.Nodes.JsonNode jObj = new System.Text.Json.Nodes.JsonObject
            {
                {"level", (System.Text.Json.Nodes.JsonNode)level},
                {"mute", (System.Text.Json.Nodes.JsonNode)mute},
                {"invert", (System.Text.Json.Nodes.JsonNode)invert},
                {"minLevel", (System.Text.Json.Nodes.JsonNode)minLevel},
                {"maxLevel", (System.Text.Json.Nodes.JsonNode)maxLevel},
            };
            return jObj;
        }
        
        /// <summary>
        /// All five keys are required. The explicit conversions to float and bool cannot produce a
        /// value from an absent or mistyped node, so such input throws after the earlier fields
        /// were already set.
        /// </summary>
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            level = (float)(float)jvalue["level"];
            mute = (bool)jvalue["mute"];
            invert = (bool)jvalue["invert"];
            minLevel = (float)(float)jvalue["minLevel"];
            maxLevel = (float)(float)jvalue["maxLevel"];
        }

        /// <summary>
        /// Compares the five fields with ==, so a NaN level or limit makes even a record compared
        /// with itself unequal. An argument of another type makes the cast throw, while null
        /// returns false.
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
            if (this.mute != __spChannelData.mute)
            {
                return false;
            }
            if (this.invert != __spChannelData.invert)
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

namespace Welvitec.CmdPipe.BOA2.AudioInputProInterface
{
    // AudioInputPro block
    public class AudioInputProBlock : Block
    {
        public override DSPBlockType BlockType { get; } = DSPBlockType.INPUT_PRO;
		
        /// <summary>
        /// Attribute ids are keys matching each entry's first argument, consecutive from 32768.
        /// They are local to this table: 32771 here is k_mute, while the AudioInput block's table
        /// uses 32771 for k_gain. A repeated key would make the initializer throw when the block is
        /// constructed.
        /// </summary>
        public override Dictionary <int, AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation>()
        {
            {32768, new AttributeInformation(32768, "k_config", typeof(Configuration), 0, true, true, false)},
            {32769, new AttributeInformation(32769, "k_numChannels", typeof(UInt32Attribute), 0, true, false, false)},
            {32770, new AttributeInformation(32770, "k_level", typeof(FloatAttribute), 1, true, true, false)},
            {32771, new AttributeInformation(32771, "k_mute", typeof(BoolAttribute), 1, true, true, false)},
            {32772, new AttributeInformation(32772, "k_invert", typeof(BoolAttribute), 1, true, true, false)},
            {32773, new AttributeInformation(32773, "k_minLevel", typeof(FloatAttribute), 1, true, true, false)},
            {32774, new AttributeInformation(32774, "k_maxLevel", typeof(FloatAttribute), 1, true, true, false)},
            {32775, new AttributeInformation(32775, "k_peak", typeof(BoolAttribute), 1, true, false, true)},
            {32776, new AttributeInformation(32776, "k_peaks", typeof(ListAttribute<BoolAttribute>), 0, true, false, true)},
            {32777, new AttributeInformation(32777, "k_levelPercent", typeof(FloatAttribute), 1, true, true, false)},
            {32778, new AttributeInformation(32778, "k_levelMinMax", typeof(LevelMinMax), 1, true, true, false)},
        };
        /// <summary>
        /// This block registers no services.
        /// </summary>
        public override Dictionary <int, ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation>()
        {
        };
    }
}
