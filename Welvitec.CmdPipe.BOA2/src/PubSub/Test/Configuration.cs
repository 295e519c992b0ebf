/*
 * Holds a list of float levels and a channel count, and converts them to and from a big-endian
 * wire format and to and from JSON. Packing writes a four-byte total size that counts itself, then
 * the levels as a four-byte count followed by each float's bytes in big-endian order, then the
 * channel count. Unpacking reads the fields in the same order, and that size bounds every read.
 * Both unpacking and FromJson replace the level list. ValueEquals compares the levels in order and
 * then the channel count.
 */
using System;
using System.Collections.Generic;

using System.Text.Json;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.PubSub.Test
{
    /// <summary>
    /// The level list is created once and refilled in place; channelcount is overwritten by each
    /// decode that reaches it.
    /// </summary>
    public sealed class Configuration :  IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Each level takes four bytes on the wire.
        /// </summary>
        private readonly List<float> levels;
        private uint channelcount;


        /// <summary>
        /// A new instance packs as 12 bytes: the size, a zero level count and a zero channel count.
        /// </summary>
        public Configuration()
        {
         levels = new List<float>();
channelcount = default;
}

        /// <summary>
        /// Returns the list itself, so adding levels through it changes WireByteSize and what is
        /// packed.
        /// </summary>
        public List<float> Levels
        {
            get => levels;
        }

        public uint Channelcount
        {
            get => channelcount;
            set => channelcount = value;
        }

        #region IBAWireStructMarshalingClass
        public int WireByteSize
        {
            get
            {
             // Size prefix, channel count, level count and 4 bytes per level; three levels give
             // 4+4+(4+12) = 24.
             return 4+4+(4+(levels.Count*4));
}
        }

        public bool SizeIsConstant
        {
            get
            {
        // Varies with the number of levels.
        return false;
}
        }

        /// <summary>
        /// Decodes from offset 0 with the whole array as the limit.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Fields are decoded in the same order as PackWireBytes writes them. Any levels already
        /// held are discarded before the decoded levels are read.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            /* Save the index of the start of the structure so that we can
               move the index by the packed structure size if this unpacking is
               successful. */
            int __beginIndex = __index;

            /* Variables used for unpacking */
            int __structSize = 0;
            bool __success = true;

            /* Unpack struct size */
            if (__beginIndex + 4 <= __indexLimit)
            {
                // A first byte of 0x80 or more makes this negative, which the next check rejects.
                __structSize = (int)(__wireBytes[__beginIndex] << 24) |
                               (int)(__wireBytes[__beginIndex + 1] << 16) |
                               (int)(__wireBytes[__beginIndex + 2] << 8) |
                               (int)(__wireBytes[__beginIndex + 3]);
                __beginIndex += 4;

                // The declared size counts its own four bytes from the original __index and must
                // end before the caller's limit; after this, every read is bounded by the end of
                // this structure.
                if (__structSize <= 4 || __index + __structSize > __indexLimit)
                {
                    /* __structSize cannot be <= 4 because the structSize is at least sizeof(uint32) */
                    return false;
                }

                /* Update the index limit (note this is local to this function) */
                __indexLimit = __index + __structSize;
            }
            else
            {
                return false;
            }

            /* Unpack Fields */
            levels.Clear();
            // A structure holding only its size decodes as empty levels, with channelcount
            // unchanged.
            if (__beginIndex == __indexLimit) { __index += __structSize; return true; }
            // If the level list ends exactly at the structure boundary, this still succeeds, and
            // the channel count read below is skipped.
            if (!__UnpackHelper1(__wireBytes, ref __beginIndex, __indexLimit, levels))
            {
                return false;
            }

            // The channel count follows the levels and is read big-endian.
            if (__beginIndex + 4 <= __indexLimit)
            {
                channelcount = (uint)(__wireBytes[__beginIndex] << 24) |
                          (uint)(__wireBytes[__beginIndex + 1] << 16) |
                          (uint)(__wireBytes[__beginIndex + 2] << 8) |
                          (uint)(__wireBytes[__beginIndex + 3]);
                __beginIndex += 4;
            }
            else
            {
                // Ending exactly at the boundary keeps the old channelcount and succeeds; 1 to 3
                // leftover bytes fail and leave __index unmoved.
                __success = __beginIndex == __indexLimit;
                if (__success) __index += __structSize;
                return __success;
            }


            /* Update the source array's index */
            if (__success) __index += __structSize;

            return __success;
        }

        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            // Sized to WireByteSize, so the written size prefix equals the buffer length.
            byte[] __destination = new byte[__structSize];

            int __index = 0;

            PackWireBytes(__destination, ref __index, __structSize);

            return __destination;
        }

        /// <summary>
        /// The caller must leave WireByteSize bytes free from __index, or the writes throw partway
        /// through.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Levels are written before the channel count, the order unpacking expects.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            /* Pack Struct Size */
            __destination[__index++] = (byte)((__structSize >> 24) & 0xFF);
            __destination[__index++] = (byte)((__structSize >> 16) & 0xFF);
            __destination[__index++] = (byte)((__structSize >> 8) & 0xFF);
            __destination[__index++] = (byte)((__structSize) & 0xFF);

            /* Pack Fields */
            __PackHelper1(levels, __destination, ref __index);

            // The channel count goes out big-endian.
            __destination[__index++] = (byte)((channelcount >> 24) & 0xFF);
            __destination[__index++] = (byte)((channelcount >> 16) & 0xFF);
            __destination[__index++] = (byte)((channelcount >> 8) & 0xFF);
            __destination[__index++] = (byte)((channelcount) & 0xFF);
        }
        #endregion //~IBAWireStructMarshalingClass


        #region IBAJsonClass
        public JsonNode ToJson() 
        {
            return new JsonObject
            {
                ["levels"] = __ToJsonHelper1(levels),
                ["channelcount"] = channelcount
            };
        }

        /// <summary>
        /// Levels replace the current list, as unpacking does. Calling FromJson twice keeps
        /// only the last levels.
        /// </summary>
        public void FromJson(JsonNode jvalue) 
        {
            levels.Clear();
            __FromJsonHelper1(jvalue["levels"], levels);
            // Needs a numeric channelcount that fits a uint, otherwise the conversion throws, and
            // by then levels have already been replaced.
            channelcount = (uint)jvalue["channelcount"];
        }

        private JsonNode __ToJsonHelper1(List<float> __member)
        {
            JsonArray a = new JsonArray();
            foreach (float element in __member)
            {
                a.Add(element);
            }

            return a;
        }

        private void __FromJsonHelper1(JsonNode jvalue, List<float> __l)
        {
            // A missing or non-array levels value throws here, after the list was cleared.
            JsonArray a = (JsonArray)jvalue;
            foreach (JsonNode element in a)
            {
                // Each element must be a JSON number convertible to float.
                __l.Add((float)element);
            }
        }
        #endregion //~IBAJsonClass

        #region IBAObjectClass
        public Type ValueType() { return typeof(Configuration); }

        public object AsValue() { return this; }

        /// <summary>
        /// Compares by content: levels in order, then the channel count; an argument of another
        /// class makes the cast throw.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) return false; /* Not equals for null */

            Configuration __otherHdr = (Configuration)__otherObj;

            if (!__CompareHelper1(this.levels, __otherHdr.levels)) { return false; }
            if (this.channelcount != __otherHdr.channelcount) { return false; }

            return true;
        }
        #endregion //~IBAObjectClass


        #region PrivateHelpers
        /// <summary>
        /// Reads a four-byte count and then up to that many floats, each stored as four big-endian
        /// bytes; decoding stops at the structure boundary.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<float> __sequenceList)
        {
            /* The reason we return true when the first count is too large is because *IF* we are at the end of the buffer, we still want to return true */
            bool ret = true;
            /* First, unpack the count */
            if (__currentIndex + 4 <= __indexLimit)
            {
                uint __count = (uint)((__wireBytes[__currentIndex] << 24) +
                                      (__wireBytes[__currentIndex + 1] << 16) +
                                      (__wireBytes[__currentIndex + 2] << 8) +
                                      (__wireBytes[__currentIndex + 3]));
                __currentIndex += 4;
                
                for (uint i = 0; i < __count; ++i)
                {
                    // Fewer than four bytes left ends the list: stopping exactly at the limit
                    // succeeds, while a partial float fails and the levels read so far are kept.
                    if (__currentIndex + 4 > __indexLimit)
                    {
                        ret = __currentIndex == __indexLimit;
                        break;
                    }

                    // Reverses the four wire bytes before BitConverter, undoing the reversal in
                    // __PackHelper1; on a little-endian host 3F 80 00 00 decodes to 1.0.
                    float currentVal = BitConverter.ToSingle(new byte[] { __wireBytes[__currentIndex + 3], __wireBytes[__currentIndex + 2], __wireBytes[__currentIndex + 1], __wireBytes[__currentIndex] }, 0);
                    __currentIndex += 4;
					__sequenceList.Add(currentVal);
                }
                return ret;
            }
            return false;
        }
        /// <summary>
        /// Writes the count big-endian, then each float's BitConverter bytes in reverse, which is
        /// big-endian order on a little-endian host.
        /// </summary>
        private void __PackHelper1(List<float> __member, byte[] __destination, ref int __index)
        {
            int __quantity = __member.Count;

            __destination[__index++] = (byte)((__quantity >> 24) & 0xFF);
            __destination[__index++] = (byte)((__quantity >> 16) & 0xFF);
            __destination[__index++] = (byte)((__quantity >> 8) & 0xFF);
            __destination[__index++] = (byte)((__quantity) & 0xFF);

            foreach (float val in __member)
            {
                byte[] buffer = BitConverter.GetBytes(val);
                __destination[__index++] = buffer[3];
                __destination[__index++] = buffer[2];
                __destination[__index++] = buffer[1];
                __destination[__index++] = buffer[0];
            }
        }

        /// <summary>
        /// Equal only with the same length and each pair equal under float ==, so a NaN level never
        /// matches and 0.0 matches -0.0.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<float> __item1, IEnumerable<float> __item2)
        {
            using (var e1 = __item1.GetEnumerator())
            using (var e2 = __item2.GetEnumerator())
            {
                while (e1.MoveNext())
                {
                    if (!e2.MoveNext())
                    {
                        return false; // __item2 is shorter
                    }

                    if (e1.Current != e2.Current)
                    {
                        return false; // found a mismatch
                    }
                }

                return !e2.MoveNext(); // make sure __item2 is not longer
            }
        }
        #endregion //~PrivateHelpers
    }
} // namespace Welvitec.CmdPipe.BOA2.PubSub.Test
