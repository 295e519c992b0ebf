/*
 * Holds one nested record of three float levels, a mono flag and a text label, and converts it
 * between the object, a size-prefixed big-endian wire format and JSON. Configuration packs and
 * unpacks a list of these through the same UnpackWireBytes and PackWireBytes methods.
 * PackWireBytes sizes its buffer from WireByteSize, so the two must stay in step. UnpackWireBytes
 * accepts a record that ends after any whole field and skips any bytes past the fields it knows.
 */
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.SourceSelectorInterface
{
    /// <summary>
    /// Wire layout: a 4-byte total size, then level, minLevel and maxLevel as 4-byte floats, mono
    /// as 4 bytes, a 4-byte label length, the label's UTF-8 bytes, and a single zero byte.
    /// </summary>
    public sealed class PerSourceAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private float level;
        private float minLevel;
        private float maxLevel;
        private bool mono;
        /// <summary>
        /// The label is passed to UTF8.GetBytes when sizing and packing, and that call throws on
        /// null; the constructor starts it as an empty string.
        /// </summary>
        private string label;

        public PerSourceAttrs()
        {
            level = 0;
            minLevel = 0;
            maxLevel = 0;
            mono = false;
            label = string.Empty;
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
        public bool Mono
        {
            get { return mono; }
            set { mono = value; }
        }
        public string Label
        {
            get { return label; }
            set { label = value; }
        }

        /// <summary>
        /// 20 covers the size prefix and the four 4-byte scalars; the label adds its 4-byte length,
        /// its UTF-8 bytes and 1 terminator byte. For example, the label "ab" gives 20 + 2 + 5 =
        /// 27.
        /// </summary>
        public int WireByteSize { get { return 20 + (System.Text.Encoding.UTF8.GetBytes(label).Length + 5); } }
        public bool SizeIsConstant { get { return false; } }
        public System.Type ValueType() { return typeof(PerSourceAttrs); }
        public object AsValue() { return this; }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }
        /// <summary>
        /// Reads one record from __index within __indexLimit. On success __index moves by the
        /// declared size; on failure __index stays where it was, but fields read before the failure
        /// keep their new values.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;
            bool __success = __currentIndex + 4 <= __indexLimit;
            if (__success)
            {
                // The size includes its own 4 bytes; a first byte of 0x80 or more turns it
                // negative, and the check below rejects that.
                __structSize = __wireBytes[__currentIndex] << 24
                    | __wireBytes[__currentIndex + 1] << 16
                    | __wireBytes[__currentIndex + 2] << 8
                    | __wireBytes[__currentIndex + 3];
                __currentIndex += 4;
                if (__structSize <= 4 || __index + __structSize > __indexLimit) // invalid size
                {
                    __success = false;
                }
                else
                {
                    // for forward compatibility, limit struct to its size
                    __indexLimit = __index + __structSize;
                    // If fewer than 4 bytes remain, parsing stops, and it succeeds only at the
                    // exact end of the record. The same rule is checked before each later field,
                    // and fields past that point keep their values.
                    if (__currentIndex + 4 > __indexLimit) __success = __currentIndex == __indexLimit;
                    else
                    {
                        // The bytes are reversed from big-endian wire order into the order
                        // BitConverter.ToSingle reads on a little-endian machine.
                        byte[] __member_b_reverse = new byte[4];
                        __member_b_reverse[0] = __wireBytes[__currentIndex + 3];
                        __member_b_reverse[1] = __wireBytes[__currentIndex + 2];
                        __member_b_reverse[2] = __wireBytes[__currentIndex + 1];
                        __member_b_reverse[3] = __wireBytes[__currentIndex + 0];
                        level = System.BitConverter.ToSingle(__member_b_reverse, 0);
                        __currentIndex += 4;
                        if (__currentIndex + 4 > __indexLimit) __success = __currentIndex == __indexLimit;
                        else
                        {
                            byte[] __member_b_reverse1 = new byte[4];
                            __member_b_reverse1[0] = __wireBytes[__currentIndex + 3];
                            __member_b_reverse1[1] = __wireBytes[__currentIndex + 2];
                            __member_b_reverse1[2] = __wireBytes[__currentIndex + 1];
                            __member_b_reverse1[3] = __wireBytes[__currentIndex + 0];
                            minLevel = System.BitConverter.ToSingle(__member_b_reverse1, 0);
                            __currentIndex += 4;
                            if (__currentIndex + 4 > __indexLimit) __success = __currentIndex == __indexLimit;
                            else
                            {
                                byte[] __member_b_reverse2 = new byte[4];
                                __member_b_reverse2[0] = __wireBytes[__currentIndex + 3];
                                __member_b_reverse2[1] = __wireBytes[__currentIndex + 2];
                                __member_b_reverse2[2] = __wireBytes[__currentIndex + 1];
                                __member_b_reverse2[3] = __wireBytes[__currentIndex + 0];
                                maxLevel = System.BitConverter.ToSingle(__member_b_reverse2, 0);
                                __currentIndex += 4;
                                if (__currentIndex + 4 > __indexLimit) __success = __currentIndex == __indexLimit;
                                else
                                {
                                    // Any nonzero byte among the four means true.
                                    mono = (__wireBytes[__currentIndex] | __wireBytes[__currentIndex + 1] | __wireBytes[__currentIndex + 2] | __wireBytes[__currentIndex + 3]) != 0;
                                    __currentIndex += 4;
                                    if (__currentIndex + 4 > __indexLimit) __success = __currentIndex == __indexLimit;
                                    else
                                    {
                                        // This length counts the label bytes plus the terminator.
                                        uint __byteCount1 = (uint)__wireBytes[__currentIndex] << 24
                                            | (uint)__wireBytes[__currentIndex + 1] << 16
                                            | (uint)__wireBytes[__currentIndex + 2] << 8
                                            | (uint)__wireBytes[__currentIndex + 3];
                                        __currentIndex += 4;
                                        // The length is compared unsigned against the bytes that
                                        // remain, so a length of 2^31 or more fails this check.
                                        if (__byteCount1 > (uint)(__indexLimit - __currentIndex)) __success = false;
                                        else
                                        {
                                            // A length of 3 holding 'a', 'b' and 0 reads 2 bytes,
                                            // giving "ab". A length of 0 or 1 gives an empty
                                            // label.
                                            if (__byteCount1 > 1) label = System.Text.Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)__byteCount1 - 1);
                                            else label = string.Empty;
                                            // The index advances past the whole counted area, and
                                            // the final byte is skipped without being checked for
                                            // zero.
                                            __currentIndex += (int)__byteCount1;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (__success)
            {
                // Moving by the declared size rather than by the bytes consumed skips any trailing
                // fields this code does not know.
                __index = __index + __structSize;
            }
            return __success;
        }

        /// <summary>
        /// Allocates exactly WireByteSize bytes and packs the record from offset 0.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int __structSz = WireByteSize;
            byte[] __packedBytes = new byte[__structSz];
            int __index = 0;
            PackWireBytes(__packedBytes, ref __index, __structSz);
            return __packedBytes;
        }

        /// <summary>
        /// The destination must have WireByteSize bytes of room from __index, which is left just
        /// past the record.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Writes the fields in the same order that UnpackWireBytes reads them.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)((__structSize >> 24) & 0xFF);
            __destination[__index++] = (byte)((__structSize >> 16) & 0xFF);
            __destination[__index++] = (byte)((__structSize >> 8) & 0xFF);
            __destination[__index++] = (byte)((__structSize >> 0) & 0xFF);
            // The bytes from GetBytes are written from index 3 down, so the wire gets the
            // most-significant byte first on a little-endian machine.
            byte[] _b_level = System.BitConverter.GetBytes(level);
            __destination[__index++] = _b_level[3];
            __destination[__index++] = _b_level[2];
            __destination[__index++] = _b_level[1];
            __destination[__index++] = _b_level[0];
            byte[] _b_minLevel = System.BitConverter.GetBytes(minLevel);
            __destination[__index++] = _b_minLevel[3];
            __destination[__index++] = _b_minLevel[2];
            __destination[__index++] = _b_minLevel[1];
            __destination[__index++] = _b_minLevel[0];
            byte[] _b_maxLevel = System.BitConverter.GetBytes(maxLevel);
            __destination[__index++] = _b_maxLevel[3];
            __destination[__index++] = _b_maxLevel[2];
            __destination[__index++] = _b_maxLevel[1];
            __destination[__index++] = _b_maxLevel[0];
            // The mono flag is written as three zero bytes followed by 1 or 0.
            __destination[__index++] = (byte)0;
            __destination[__index++] = (byte)0;
            __destination[__index++] = (byte)0;
            __destination[__index++] = mono ? (byte)1 : (byte)0;
            byte[] __strBytes = System.Text.Encoding.UTF8.GetBytes(label);
            // The stored length is one more than the UTF-8 byte count, to cover the terminator
            // written after the text.
            int __arraySize = __strBytes.Length + 1;
            __destination[__index++] = (byte)(__arraySize >> 24);
            __destination[__index++] = (byte)(__arraySize >> 16);
            __destination[__index++] = (byte)(__arraySize >> 8);
            __destination[__index++] = (byte)__arraySize;
            __strBytes.CopyTo(__destination, __index);
            __index += __strBytes.Length;
            // The terminating zero byte, which is counted in both WireByteSize and the length
            // prefix.
            __destination[__index++] = (byte)0;
        }

        /// <summary>
        /// Builds a JSON object with one key per field; the label is stored as a plain string.
        /// </summary>
        public JsonNode ToJson()
        {
            var __jsonStruct = new JsonObject();
            __jsonStruct["level"] = level;
            __jsonStruct["minLevel"] = minLevel;
            __jsonStruct["maxLevel"] = maxLevel;
            __jsonStruct["mono"] = mono;
            __jsonStruct["label"] = label;
            return __jsonStruct;
        }
        /// <summary>
        /// Reads each key back with an explicit cast and overwrites every field.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            level = (float)jvalue["level"];
            minLevel = (float)jvalue["minLevel"];
            maxLevel = (float)jvalue["maxLevel"];
            mono = (bool)jvalue["mono"];
            label = (string)jvalue["label"];
        }

        /// <summary>
        /// The argument must be a PerSourceAttrs, or the cast throws. Floats are compared with !=,
        /// and the label is compared by string value, character by character.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }
            PerSourceAttrs __other = (PerSourceAttrs)__otherObj;
            if (level != __other.level)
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
            if (mono != __other.mono)
            {
                return false;
            }
            if (label != __other.label)
            {
                return false;
            }
            return true;
        }
    }
}
