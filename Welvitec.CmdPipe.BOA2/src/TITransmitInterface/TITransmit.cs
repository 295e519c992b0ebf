/*
 * Describes one channel's transmit settings, a level, a mute flag, an automatic-gain flag and a
 * minimum and maximum level, and converts them to and from a fixed 24-byte big-endian wire layout
 * and a JSON object, with field-by-field value comparison. Each field takes 4 bytes after a 4-byte
 * size prefix, floats in big-endian byte order and booleans as a 32-bit integer. Unpacking accepts
 * records cut short at any field boundary and leaves the missing fields at their current values.
 * The file also declares the transmit block type, whose table maps numeric attribute identifiers
 * to their names and value types and which offers no services.
 */
using System;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Collections.Generic;

using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.BlockInterface;

namespace Welvitec.CmdPipe.BOA2.TITransmitInterface
{
    /// <summary> ProtoGen-defined Structure. </summary>
    public sealed class PerChannelAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Fields are packed and unpacked in declaration order: level, mute, agc, minLevel,
        /// maxLevel.
        /// </summary>
        float level;
        bool mute;
        bool agc;
        float minLevel;
        float maxLevel;

        public PerChannelAttrs()
        {
            level = 0.0f;
            mute = false;
            agc = false;
            // New instances start with a range of -100 to 0 and level 0, so a truncated wire
            // record keeps these for the fields it omits.
            minLevel = -100.0f;
            maxLevel = 0.0f;
        }


        public float Level
        {
            get 
            { 
                return level; 
            }
            set
            {
                level = value;
            }
        }
        public bool Mute
        {
            get 
            { 
                return mute; 
            }
            set
            {
                mute = value;
            }
        }
        public bool Agc
        {
            get 
            { 
                return agc; 
            }
            set
            {
                agc = value;
            }
        }
        public float MinLevel
        {
            get 
            { 
                return minLevel; 
            }
            set
            {
                minLevel = value;
            }
        }
        public float MaxLevel
        {
            get 
            { 
                return maxLevel; 
            }
            set
            {
                maxLevel = value;
            }
        }

        /// <summary>
        /// 4-byte size prefix plus five 4-byte fields: 4 + 5*4 = 24.
        /// </summary>
        public int WireByteSize => 24;
        public bool SizeIsConstant => true;

        public Type ValueType()
        {
          return typeof(PerChannelAttrs);
        }
        public object AsValue()
        {
          return this;
        }
        //
        // Packed wire bytes into object instance
        //
        // Used this overload when you don't have an endpoint index for error handling
        //
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int index = 0;
            return UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
        }

        // NOTE: Current indexl limit passed as a reference, to account for local context size limitations.
        //       DO NOT CHANGE THIS LIMIT IN YOUR <object>FromWireBytes() IMPLEMENTATION, as it seriously screws up the
        //       unpacking for the parent context(command or event).
        //
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int index = __index;
            int structSize = 0;

            if ((index + 4) <= __indexLimit)
            {
              // Reads the record's total length big-endian from the first four bytes.
              structSize = ((int)__wireBytes[index]<<24) + ((int)__wireBytes[index + 1]<<16) +
                          ((int)__wireBytes[index + 2]<<8) + (int)__wireBytes[index + 3];
              index += 4;
              // Rejects a size too small to hold any field or one that would run past the caller's
              // limit; on rejection __index is left unchanged.
              if (structSize <= 4  || ((__index + structSize) > __indexLimit))
                return false;
              // Narrows the limit to this record's end so field reads cannot spill into a
              // following record.
              __indexLimit = __index + structSize;
            }
            else
              // Size required, and none allocated...
              return false;


            // Each field is optional from the end: reaching the record's end here stops parsing
            // with success, and later fields keep their prior values.
            if (index == __indexLimit)
            {
                __index = __index + structSize;
                return true;
            }
            // The equal case was handled just above, so this returns false whenever fewer than 4
            // bytes remain for the next field.
            if ((index + 4) > __indexLimit)
                return index == __indexLimit;
            // Reversing the four wire bytes turns big-endian order into little-endian order for
            // BitConverter on a little-endian host; for example, wire bytes 3F 80 00 00 give 1.0f
            // there.
            byte[] q_temp = new byte[4];
            q_temp[0] = __wireBytes[index + 3];
            q_temp[1] = __wireBytes[index + 2];
            q_temp[2] = __wireBytes[index + 1];
            q_temp[3] = __wireBytes[index];
            level = BitConverter.ToSingle(q_temp, 0);
            index += 4;

            if (index == __indexLimit)
            {
                __index = __index + structSize;
                return true;
            }
            if ((index + 4) > __indexLimit)
                return index == __indexLimit;
            // A boolean is true if any of its four bytes is nonzero, so both 00 00 00 01 and 01 00
            // 00 00 read as true.
            mute = (((__wireBytes[index] != 0) ||
              (__wireBytes[index + 1] != 0) ||
              (__wireBytes[index + 2] != 0) ||
              (__wireBytes[index + 3] != 0)) ? true : false);
            index += 4;

            if (index == __indexLimit)
            {
                __index = __index + structSize;
                return true;
            }
            if ((index + 4) > __indexLimit)
                return index == __indexLimit;
            agc = (((__wireBytes[index] != 0) ||
              (__wireBytes[index + 1] != 0) ||
              (__wireBytes[index + 2] != 0) ||
              (__wireBytes[index + 3] != 0)) ? true : false);
            index += 4;

            if (index == __indexLimit)
            {
                __index = __index + structSize;
                return true;
            }
            if ((index + 4) > __indexLimit)
                return index == __indexLimit;
            byte[] q_temp1 = new byte[4];
            q_temp1[0] = __wireBytes[index + 3];
            q_temp1[1] = __wireBytes[index + 2];
            q_temp1[2] = __wireBytes[index + 1];
            q_temp1[3] = __wireBytes[index];
            minLevel = BitConverter.ToSingle(q_temp1, 0);
            index += 4;

            if (index == __indexLimit)
            {
                __index = __index + structSize;
                return true;
            }
            if ((index + 4) > __indexLimit)
                return index == __indexLimit;
            byte[] q_temp2 = new byte[4];
            q_temp2[0] = __wireBytes[index + 3];
            q_temp2[1] = __wireBytes[index + 2];
            q_temp2[2] = __wireBytes[index + 1];
            q_temp2[3] = __wireBytes[index];
            maxLevel = BitConverter.ToSingle(q_temp2, 0);
            index += 4;
            // Advances by the declared size, so a record whose size prefix exceeds 24 has its
            // extra bytes skipped.
            __index = __index + structSize;
            return true;
        }

        //
        //Packs command object into wire format
        //
        public byte[] PackWireBytes()
        {
          int structSize = WireByteSize;

          byte[] __wireBytes = new byte[structSize];
          int index = 0;
          PackWireBytes(__wireBytes, ref index, structSize);
          return __wireBytes;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
          // Writes the size prefix big-endian; callers must leave room for WireByteSize bytes from
          // __index, or the writes run past the array.
          __destination[__index++] = (byte)(__structSize >> 24);
          __destination[__index++] = (byte)(__structSize >> 16);
          __destination[__index++] = (byte)(__structSize >> 8);
          __destination[__index++] = (byte)(__structSize);

          // BitConverter returns host byte order; writing indices 3 to 0 gives big-endian output
          // on a little-endian host, the reverse of the unpack step.
          byte[] q_temp = BitConverter.GetBytes(level);
          __destination[__index++] = q_temp[3];
          __destination[__index++] = q_temp[2];
          __destination[__index++] = q_temp[1];
          __destination[__index++] = q_temp[0];
          // Booleans go out as a 32-bit big-endian 0 or 1, which the unpacker reads back as
          // any-nonzero.
          __destination[__index++] = 0;
          __destination[__index++] = 0;
          __destination[__index++] = 0;
          __destination[__index++] = (byte)((mute) ? 1 : 0);
          __destination[__index++] = 0;
          __destination[__index++] = 0;
          __destination[__index++] = 0;
          __destination[__index++] = (byte)((agc) ? 1 : 0);
           // minLevel and maxLevel use the same reversed-byte float encoding as level.
           byte[] q_temp1 = BitConverter.GetBytes(minLevel);
          __destination[__index++] = q_temp1[3];
          __destination[__index++] = q_temp1[2];
          __destination[__index++] = q_temp1[1];
          __destination[__index++] = q_temp1[0];
           byte[] q_temp2 = BitConverter.GetBytes(maxLevel);
          __destination[__index++] = q_temp2[3];
          __destination[__index++] = q_temp2[2];
          __destination[__index++] = q_temp2[1];
          __destination[__index++] = q_temp2[0];
        }

        //
        // JSON method, converts current object into a JSON node.
        // The returned node can then be packaged for storage or transmittal to another program/computer
        //
        public JsonNode ToJson()
        {
            // Property names here must match the keys FromJson reads.
            var jobject = new JsonObject
            {
                ["level"] = level,
                ["mute"] = mute,
                ["agc"] = agc,
                ["minLevel"] = minLevel,
                ["maxLevel"] = maxLevel
            };
            return jobject;
        }

        //
        // The input parameter is a node returned by JSON decoding a JSONized object of this class.
        //
        public void FromJson(JsonNode jvalue)
        {
            // Each key is read and cast directly with no default, so all five values are expected
            // in the input object.
            level = (float)jvalue["level"];
            mute = (bool)jvalue["mute"];
            agc = (bool)jvalue["agc"];
            minLevel = (float)jvalue["minLevel"];
            maxLevel = (float)jvalue["maxLevel"];
        }
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
                return false;

            // The cast throws InvalidCastException for a different wire struct type.
            PerChannelAttrs item = (PerChannelAttrs)__otherObj;
            // Exact float comparison; a NaN level makes the record unequal even to itself.
            if (level != item.level)
                return false;

            if (mute != item.mute)
                return false;

            if (agc != item.agc)
                return false;

            if (minLevel != item.minLevel)
                return false;

            if (maxLevel != item.maxLevel)
                return false;

            return true;
        }

    }


    #pragma warning disable IDE1006
    /// <summary> ProtoGen-defined block. </summary>
    public class TITransmitBlock : Block
    {
        /// <summary>
        /// Identifies this block as the transmit type in the DSP block enumeration.
        /// </summary>
        public override DSPBlockType BlockType { get; } = DSPBlockType.TI_TRANSMIT;
        /// <summary>
        /// Keys are attribute identifiers starting at 32768, and each key repeats the identifier
        /// passed first to its AttributeInformation, so a new entry must keep the two in step.
        /// </summary>
        public override Dictionary<int, AttributeInformation> Attributes { get; } = new Dictionary<int, AttributeInformation>()
        {
        { 32768, new AttributeInformation(32768, "k_config", typeof(Configuration), 0, true, true, false) },
        { 32769, new AttributeInformation(32769, "k_numChannels", typeof(UInt32Attribute), 0, true, false, false) },
        { 32770, new AttributeInformation(32770, "k_level", typeof(FloatAttribute), 0, true, true, false) },
        { 32771, new AttributeInformation(32771, "k_mute", typeof(BoolAttribute), 0, true, true, false) },
        { 32772, new AttributeInformation(32772, "k_agc", typeof(BoolAttribute), 0, true, true, false) },
        { 32773, new AttributeInformation(32773, "k_levelPercent", typeof(FloatAttribute), 0, true, true, false) },
        { 32774, new AttributeInformation(32774, "k_minLevel", typeof(FloatAttribute), 0, true, true, false) },
        { 32775, new AttributeInformation(32775, "k_maxLevel", typeof(FloatAttribute), 0, true, true, false) },
        { 32776, new AttributeInformation(32776, "k_levelMinMax", typeof(LevelMinMax), 0, true, true, false) },
        { 32777, new AttributeInformation(32777, "k_muteInternal", typeof(BoolAttribute), 0, true, true, true) }
        };
        /// <summary>
        /// The block defines no services, so lookups by service identifier find nothing.
        /// </summary>
        public override Dictionary<int, ServiceInformation> Services { get; } = new Dictionary<int, ServiceInformation>()
        {
        };
    }
    #pragma warning restore IDE1006
}
