/*
 * PerChannelAttrs holds one channel's level, mute, invert, name, level range and fault-on-inactive
 * flag, and converts it to and from a length-prefixed wire record and JSON. The record is a 4-byte
 * big-endian total size followed by level, mute, invert, a length-prefixed zero-terminated UTF-8
 * name, minLevel, maxLevel and faultOnInactive, each number or flag taking 4 bytes. WireByteSize
 * must agree with what PackWireBytes writes, because the size prefix comes from it and
 * Configuration adds it up to size its own buffer. Unpacking follows the same order and accepts a
 * record that ends after any complete field, leaving later fields as they were.
 */
using System.Text;
using System.Text.Json.Nodes;
using static System.BitConverter;

namespace Welvitec.CmdPipe.BOA2.DanteOutputInterface
{
    // 
    // This class defines a common format for a general purpose non-atomic zgrouping
    // of wire data bytes, without regards for describing the meaning of the data.
    // 
    public sealed class PerChannelAttrs:IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        // 
        // Default construtor
        // 
        public PerChannelAttrs()
        {
            // These defaults are also what a fresh instance keeps for any field that a shortened
            // wire record leaves out, for example faultOnInactive stays true.
            level = 0;
            mute = false;
            invert = false;
            chanName = "";
            minLevel = -100;
            maxLevel = 0;
            faultOnInactive = true;
        }

        private float level;
        public float Level
        {
          get { return level; }
          set { level = value; }
        }

        private bool mute;
        public bool Mute
        {
          get { return mute; }
          set { mute = value; }
        }

        private bool invert;
        public bool Invert
        {
          get { return invert; }
          set { invert = value; }
        }

        private string chanName;
        public string ChanName
        {
          get { return chanName; }
          set { chanName = value; }
        }

        private float minLevel;
        public float MinLevel
        {
          get { return minLevel; }
          set { minLevel = value; }
        }

        private float maxLevel;
        public float MaxLevel
        {
          get { return maxLevel; }
          set { maxLevel = value; }
        }

        private bool faultOnInactive;
        public bool FaultOnInactive
        {
          get { return faultOnInactive; }
          set { faultOnInactive = value; }
        }

        // 
        // Gets the size of this struct instance when marshalled.
        // 
        public int WireByteSize
        {
            get
            {
                // The 28 fixed bytes are the 4-byte size prefix plus six 4-byte fields: level,
                // mute, invert, minLevel, maxLevel and faultOnInactive.
                int size = 28;
                // The extra 5 are the 4-byte string length plus the terminating zero; the name
                // "Out1" gives 28 + 4 + 5 = 37, an empty name gives 33, and non-ASCII characters
                // count their full UTF-8 byte length.
                size += Encoding.UTF8.GetBytes(chanName).Length + 5;
                return size;
            }
        }

        // 
        // Indicates whether the size of this struct instance is constant even for
        // sequences or substructs, and thus can be calculated statically.
        // 
        public bool SizeIsConstant
        {
            get { return false; }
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
            int __startIndex = 0;
            // Decodes from offset 0, using the whole array as the limit.
            return UnpackWireBytes(__wireBytes, ref __startIndex, __wireBytes.Length);
        }

        /// <summary>
        /// Like Configuration's decoder, __index moves past the declared size only on success, and
        /// fields read before a failure keep their new values.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;

            bool __canExtract = __currentIndex + 4 <= __indexLimit;
            if (__canExtract)
            {
                // Extracting 'structSize' field of type 'uint32'
                __structSize = (int)((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex+1] << 16) | (__wireBytes[__currentIndex+2] << 8) | (__wireBytes[__currentIndex+3] << 0));
                __currentIndex += 4;

                // A prefix with its top bit set becomes negative through the int cast and is
                // rejected, as is a size of 4 or less or one that runs past the caller's limit.
                if (__structSize <= 4 || (__index + __structSize) > __indexLimit)
                {
                    __canExtract = false;
                }
                else
                {
                    // Limit extraction to the size declared for this struct.
                    __indexLimit = __index + __structSize;

                    // Each later field is read only while 4 more bytes fit inside the declared
                    // size; otherwise the record is accepted only if it ends exactly at that
                    // point.
                    if (__currentIndex + 4 <= __indexLimit)
                    {
                        // Extracting 'level' field of type 'float'
                        byte[] __tempBytes = new byte[4];
                        // The four bytes are reversed before BitConverter.ToSingle, which uses
                        // host byte order, so on a little-endian host the wire value is read as
                        // big-endian.
                        __tempBytes[0] = __wireBytes[__currentIndex+3];
                        __tempBytes[1] = __wireBytes[__currentIndex+2];
                        __tempBytes[2] = __wireBytes[__currentIndex+1];
                        __tempBytes[3] = __wireBytes[__currentIndex+0];
                        level = ToSingle(__tempBytes, 0);
                        __currentIndex += 4;

                        // The boolean fields read true when any of their four bytes is nonzero,
                        // although packing only sets the last one.
                        if (__currentIndex + 4 <= __indexLimit)
                        {
                            // Extracting 'mute' field of type 'bool'
                            mute = __wireBytes[__currentIndex+0] != 0 || __wireBytes[__currentIndex+1] != 0 || __wireBytes[__currentIndex+2] != 0 || __wireBytes[__currentIndex+3] != 0;
                            __currentIndex += 4;

                            if (__currentIndex + 4 <= __indexLimit)
                            {
                                // Extracting 'invert' field of type 'bool'
                                invert = __wireBytes[__currentIndex+0] != 0 || __wireBytes[__currentIndex+1] != 0 || __wireBytes[__currentIndex+2] != 0 || __wireBytes[__currentIndex+3] != 0;
                                __currentIndex += 4;

                                if (__currentIndex + 4 <= __indexLimit)
                                {
                                    // Extracting 'chanName' field of type 'string'
                                    uint __stringSize = (uint)((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex+1] << 16) | (__wireBytes[__currentIndex+2] << 8) | (__wireBytes[__currentIndex+3] << 0));
                                    __currentIndex += 4;
                                    // Adding the uint length to the int index is done in long, so
                                    // a huge declared length is rejected here instead of wrapping;
                                    // for example index 20, length 5 and limit 37 pass.
                                    if (__currentIndex + __stringSize > __indexLimit)
                                    {
                                        __canExtract = false;
                                    }
                                    else
                                    {
                                        // The length counts the terminating zero, so 5 means four
                                        // bytes of text; a length of 0 or 1 gives an empty name,
                                        // and the last byte is not checked for being zero.
                                        if (__stringSize > 1)
                                        {
                                            chanName = Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)__stringSize-1 );
                                        }
                                        else
                                        {
                                            chanName = string.Empty;
                                        }
                                        // Skips the whole declared length, including the
                                        // terminator; the cast cannot overflow because the length
                                        // already fitted inside the limit.
                                        __currentIndex += (int)__stringSize;

                                        if (__currentIndex + 4 <= __indexLimit)
                                        {
                                            // Extracting 'minLevel' field of type 'float'
                                            byte[] __tempBytes2 = new byte[4];
                                            __tempBytes2[0] = __wireBytes[__currentIndex+3];
                                            __tempBytes2[1] = __wireBytes[__currentIndex+2];
                                            __tempBytes2[2] = __wireBytes[__currentIndex+1];
                                            __tempBytes2[3] = __wireBytes[__currentIndex+0];
                                            minLevel = ToSingle(__tempBytes2, 0);
                                            __currentIndex += 4;

                                            if (__currentIndex + 4 <= __indexLimit)
                                            {
                                                // Extracting 'maxLevel' field of type 'float'
                                                byte[] __tempBytes3 = new byte[4];
                                                __tempBytes3[0] = __wireBytes[__currentIndex+3];
                                                __tempBytes3[1] = __wireBytes[__currentIndex+2];
                                                __tempBytes3[2] = __wireBytes[__currentIndex+1];
                                                __tempBytes3[3] = __wireBytes[__currentIndex+0];
                                                maxLevel = ToSingle(__tempBytes3, 0);
                                                __currentIndex += 4;

                                                if (__currentIndex + 4 <= __indexLimit)
                                                {
                                                    // Extracting 'faultOnInactive' field of type 'bool'
                                                    faultOnInactive = __wireBytes[__currentIndex+0] != 0 || __wireBytes[__currentIndex+1] != 0 || __wireBytes[__currentIndex+2] != 0 || __wireBytes[__currentIndex+3] != 0;
                                                    __currentIndex += 4;
                                                }
                                                else
                                                {
                                                    // A record that ends after maxLevel is accepted and
                                                    // leaves faultOnInactive unchanged.
                                                    __canExtract = (__currentIndex == __indexLimit);
                                                }
                                            }
                                            else
                                            {
                                                __canExtract = (__currentIndex == __indexLimit);
                                            }
                                        }
                                        else
                                        {
                                            __canExtract = (__currentIndex == __indexLimit);
                                        }
                                    }
                                }
                                else
                                {
                                    __canExtract = (__currentIndex == __indexLimit);
                                }
                            }
                            else
                            {
                                __canExtract = (__currentIndex == __indexLimit);
                            }
                        }
                        else
                        {
                            __canExtract = (__currentIndex == __indexLimit);
                        }
                    }
                    else
                    {
                        __canExtract = (__currentIndex == __indexLimit);
                    }
                }
            }
            if (__canExtract)
            {
                // Moves by the declared size, so any extra bytes declared after faultOnInactive
                // are skipped.
                __index = __index + __structSize; // Move forward past this struct
            }
            return __canExtract;
        }

        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            // The buffer is exactly WireByteSize long, which is also written as the size prefix.
            byte[] __wireBytes = new byte[__structSize];
            int __index = 0;
            PackWireBytes(__wireBytes, ref __index, __structSize);
            return __wireBytes;
        }

        /// <summary>
        /// The destination must have WireByteSize bytes free from __index; __index ends just past
        /// the record.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Writes exactly the bytes WireByteSize counts, in the same order UnpackWireBytes reads
        /// them.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            int __stringLength;
            __destination[__index++] = (byte)((__structSize >> 24) & 0xFF);
            __destination[__index++] = (byte)((__structSize >> 16) & 0xFF);
            __destination[__index++] = (byte)((__structSize >> 8) & 0xFF);
            __destination[__index++] = (byte)((__structSize >> 0) & 0xFF);

            // Marshal 'level' of type 'float'
            {
                // GetBytes returns host byte order, so writing the bytes reversed puts the float
                // out big-endian on a little-endian host.
                byte[] __valueBytes = GetBytes(level);
                __destination[__index++] = __valueBytes[3];
                __destination[__index++] = __valueBytes[2];
                __destination[__index++] = __valueBytes[1];
                __destination[__index++] = __valueBytes[0];
            }

            // Marshal 'mute' of type 'bool'
            {
                // Padding before bool
                __destination[__index++] = 0;
                __destination[__index++] = 0;
                __destination[__index++] = 0;
                
                // Each bool takes 4 bytes: three zero bytes then 1 or 0 in the last byte.
                __destination[__index++] = mute ? (byte)1 : (byte)0;
            }

            // Marshal 'invert' of type 'bool'
            {
                // Padding before bool
                __destination[__index++] = 0;
                __destination[__index++] = 0;
                __destination[__index++] = 0;
                
                __destination[__index++] = invert ? (byte)1 : (byte)0;
            }

            // Marshal 'chanName' of type 'string'
            {
                // The name is encoded here and again in WireByteSize, and the two lengths must
                // match; the written length includes the terminator, so "Out1" is sent as 5.
                byte[] __valueBytes = Encoding.UTF8.GetBytes(chanName);
                __stringLength = __valueBytes.Length + 1;
                __destination[__index++] = (byte)((__stringLength >> 24) & 0xFF);
                __destination[__index++] = (byte)((__stringLength >> 16) & 0xFF);
                __destination[__index++] = (byte)((__stringLength >> 8) & 0xFF);
                __destination[__index++] = (byte)((__stringLength >> 0) & 0xFF);
                __valueBytes.CopyTo(__destination, __index);
                __index += __valueBytes.Length;
                // Terminating zero, counted in the length written above.
                __destination[__index++] = 0;
            }

            // Marshal 'minLevel' of type 'float'
            {
                byte[] __valueBytes = GetBytes(minLevel);
                __destination[__index++] = __valueBytes[3];
                __destination[__index++] = __valueBytes[2];
                __destination[__index++] = __valueBytes[1];
                __destination[__index++] = __valueBytes[0];
            }

            // Marshal 'maxLevel' of type 'float'
            {
                byte[] __valueBytes = GetBytes(maxLevel);
                __destination[__index++] = __valueBytes[3];
                __destination[__index++] = __valueBytes[2];
                __destination[__index++] = __valueBytes[1];
                __destination[__index++] = __valueBytes[0];
            }

            // Marshal 'faultOnInactive' of type 'bool'
            {
                // Padding before bool
                __destination[__index++] = 0;
                __destination[__index++] = 0;
                __destination[__index++] = 0;
                
                __destination[__index++] = faultOnInactive ? (byte)1 : (byte)0;
            }
        }

        public JsonNode ToJson()
        {
            // The keys written here are the same ones FromJson reads back.
            return new JsonObject() { new KeyValuePair<string, JsonNode?>("level", level), new KeyValuePair<string, JsonNode?>("mute", mute), new KeyValuePair<string, JsonNode?>("invert", invert), new KeyValuePair<string, JsonNode?>("chanName", chanName), new KeyValuePair<string, JsonNode?>("minLevel", minLevel), new KeyValuePair<string, JsonNode?>("maxLevel", maxLevel), new KeyValuePair<string, JsonNode?>("faultOnInactive", faultOnInactive) };
        }

        public void FromJson(JsonNode jvalue)
        {
            // Every key is read and converted explicitly, so each one must be present with a value
            // of a matching kind.
            level = (float)jvalue["level"];
            mute = (bool)jvalue["mute"];
            invert = (bool)jvalue["invert"];
            chanName = (string)jvalue["chanName"];
            minLevel = (float)jvalue["minLevel"];
            maxLevel = (float)jvalue["maxLevel"];
            faultOnInactive = (bool)jvalue["faultOnInactive"];
        }
        // 
        // Determines if two objects of this type have the same value.
        // 
        public bool ValueEquals(IBAWireStructMarshalingClass? __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            // Throws InvalidCastException when the argument is another implementing type.
            PerChannelAttrs __other = (PerChannelAttrs)__otherObj;
            // Floats compare with !=, so a NaN in any float field makes the result false, even
            // when compared with itself.
            if (level != __other.level)
            {
                return false;
            }
            if (mute != __other.mute)
            {
                return false;
            }
            if (invert != __other.invert)
            {
                return false;
            }
            // String != compares the characters in order, with case mattering.
            if (chanName != __other.chanName)
            {
                return false;
            }
            if (minLevel != __other.minLevel)
            {
                return false;
            }
            if (maxLevel != __other.maxLevel)
            {
                return false;
            }
            if (faultOnInactive != __other.faultOnInactive)
            {
                return false;
            }
            return true;
        }
    }
}
