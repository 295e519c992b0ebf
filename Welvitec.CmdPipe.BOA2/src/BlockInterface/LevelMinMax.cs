/*
 * Holds a current level with its minimum and maximum as single-precision floats, and converts them
 * to and from a fixed 16-byte record and a JSON object. The record is a 4-byte big-endian total
 * length followed by the three floats in level, minimum, maximum order. Each float is stored as
 * its BitConverter bytes in reverse order. Unpacking reads the floats in that order and stops at
 * the record's declared end, so a shorter record sets only the leading values and leaves the rest
 * unchanged.
 */
using System;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.BlockInterface
{
    public sealed class LevelMinMax : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        public LevelMinMax()
        {
            level = 0;
            minLevel = 0;
            maxLevel = 0;
        }

        private float level;
        private float minLevel;
        private float maxLevel;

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

        public int WireByteSize
        {
            // The size is the 4-byte length header plus three 4-byte floats.
            get { return 16; }
        }

        public bool SizeIsConstant
        {
            get { return true; }
        }

        public Type ValueType()
        {
            return typeof(LevelMinMax);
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

        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __getLength = 0;
            // The declared total length must exceed 4 and fit within the caller's limit.
            bool __result = __currentIndex + 4 <= __indexLimit
                           && (__getLength = (__wireBytes[__currentIndex++] << 24) | (__wireBytes[__currentIndex++] << 16) | (__wireBytes[__currentIndex++] << 8) | __wireBytes[__currentIndex++]) >  4
                           &&  __index + __getLength <= __indexLimit;
            if (__result)
            {
                // Example: a declared length of 12 reads level and minLevel, then finds the
                // position equal to the limit and succeeds with maxLevel unchanged. A declared
                // length of 10 reads level, then fails because position 8 is not the limit 10.
                __indexLimit = __index + __getLength;
                if (__currentIndex + 4 <= __indexLimit)
                {
                    // Bytes are reversed before BitConverter.ToSingle, mirroring the reversal in
                    // pack, so pack and unpack round-trip on hosts of the same byte order.
                    byte[] __memberBytes = new byte[4];
                    __memberBytes[0] = __wireBytes[__currentIndex + 3];
                    __memberBytes[1] = __wireBytes[__currentIndex + 2];
                    __memberBytes[2] = __wireBytes[__currentIndex + 1];
                    __memberBytes[3] = __wireBytes[__currentIndex];
                    level = BitConverter.ToSingle(__memberBytes, 0);
                    __currentIndex += 4;
                    if (__currentIndex + 4 <= __indexLimit)
                    {
                        byte[] __memberBytes1 = new byte[4];
                        __memberBytes1[0] = __wireBytes[__currentIndex + 3];
                        __memberBytes1[1] = __wireBytes[__currentIndex + 2];
                        __memberBytes1[2] = __wireBytes[__currentIndex + 1];
                        __memberBytes1[3] = __wireBytes[__currentIndex];
                        minLevel = BitConverter.ToSingle(__memberBytes1, 0);
                        __currentIndex += 4;
                        if (__currentIndex + 4 <= __indexLimit)
                        {
                            byte[] __memberBytes2 = new byte[4];
                            __memberBytes2[0] = __wireBytes[__currentIndex + 3];
                            __memberBytes2[1] = __wireBytes[__currentIndex + 2];
                            __memberBytes2[2] = __wireBytes[__currentIndex + 1];
                            __memberBytes2[3] = __wireBytes[__currentIndex];
                            maxLevel = BitConverter.ToSingle(__memberBytes2, 0);
                            __currentIndex += 4;
                        }
                        else
                        {
                            __result = __currentIndex == __indexLimit;
                        }
                    }
                    else
                    {
                        __result = __currentIndex == __indexLimit;
                    }
                }
                else
                {
                    // Fewer than 4 bytes after the header fail here, because the position cannot
                    // equal a limit above it.
                    __result = __currentIndex == __indexLimit;
                }
            }
            if (__result)
                __index = __index + __getLength;
            return __result;
        }

        public byte[] PackWireBytes()
        {
            int __wireByteSize = WireByteSize;
            byte[] __dest = new byte[__wireByteSize];
            int __currentIndex = 0;
            PackWireBytes(__dest, ref __currentIndex, __wireByteSize);
            return __dest;
        }

        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;
            // BitConverter.GetBytes follows host byte order. Reversing it puts the most
            // significant byte first on a little-endian host, matching the length header.
            byte[] __removeEndianNess = BitConverter.GetBytes(level);
            __destination[__index++] = __removeEndianNess[3];
            __destination[__index++] = __removeEndianNess[2];
            __destination[__index++] = __removeEndianNess[1];
            __destination[__index++] = __removeEndianNess[0];
            byte[] __removeEndianNess1 = BitConverter.GetBytes(minLevel);
            __destination[__index++] = __removeEndianNess1[3];
            __destination[__index++] = __removeEndianNess1[2];
            __destination[__index++] = __removeEndianNess1[1];
            __destination[__index++] = __removeEndianNess1[0];
            byte[] __removeEndianNess2 = BitConverter.GetBytes(maxLevel);
            __destination[__index++] = __removeEndianNess2[3];
            __destination[__index++] = __removeEndianNess2[2];
            __destination[__index++] = __removeEndianNess2[1];
            __destination[__index++] = __removeEndianNess2[0];
        }

        public JsonNode ToJson()
        {
            return new JsonObject
            {
                {"level", level},
                {"minLevel", minLevel},
                {"maxLevel", maxLevel}
            };
        }

        public void FromJson(JsonNode jvalue)
        {
            // Each key must hold a value the explicit conversion can read as float.
            level = (float)(jvalue["level"]);
            minLevel = (float)(jvalue["minLevel"]);
            maxLevel = (float)(jvalue["maxLevel"]);
        }

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
                return false;
            LevelMinMax other = (LevelMinMax)__otherObj;
            // Uses float inequality, so a NaN in either object makes them unequal, even when an
            // instance is compared with itself. By contrast, 0.0 and -0.0 compare equal.
            if (this.level != other.level)
                return false;
            if (this.minLevel != other.minLevel)
                return false;
            if (this.maxLevel != other.maxLevel)
                return false;
            return true;
        }
    
    }
}
