/*
 * Holds a mixer block's configuration: a header, a mixer base, a delay flag and two grids of
 * Crosspoint values, one for levels and one for delays. It converts this to and from a
 * length-prefixed big-endian wire form and a JSON object, and compares two instances by value.
 * Packing first takes WireByteSize, writes it as the leading size prefix, then writes each field
 * in the order UnpackWireBytes reads them back. Unpacking stays inside the bounds set by that
 * prefix and hands the header, the mixer base and each Crosspoint to their own UnpackWireBytes.
 * The numbered helpers come in pairs, one for the outer list of rows and one for a single row,
 * with separate but identical pairs for the levels and delays grids.
 */
using System;
using System.Text.Json.Nodes;
using System.Text.Json;
using System.Numerics;
using System.Collections.Generic;
using Welvitec.CmdPipe.Marshaling;

using __SystemIOPipe = System.IO.Pipes.PipeStream;

namespace Welvitec.CmdPipe.BOA2.MatrixMixerInterface
{
    public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// Packed, unpacked and compared like the other fields, but it has no JSON entry, so ToJson
        /// leaves it out and FromJson leaves it unchanged.
        /// </summary>
        private readonly BlockInterface.ConfigHeader hdr;
        private readonly MixerCommon.Base mixerBase;
        private bool delayEnabled;
        /// <summary>
        /// The outer list holds rows, and each row is a list of Crosspoint. Rows may differ in
        /// length because each row carries its own count on the wire. UnpackWireBytes and FromJson
        /// append to this list and do not clear it first.
        /// </summary>
        private readonly List<List<Crosspoint>> levels;
        /// <summary>
        /// Same layout and rules as levels; it is packed and read after levels.
        /// </summary>
        private readonly List<List<Crosspoint>> delays;

        /**
         * <summary>
         * Initialize a new instance of this class.
         * </summary>
         */
        public Configuration()
        {
            hdr = new BlockInterface.ConfigHeader();
            mixerBase = new MixerCommon.Base();
            delayEnabled = false;
            levels = new List<List<Crosspoint>>();
            delays = new List<List<Crosspoint>>();
        }

        /** Block configuration header */
        public BlockInterface.ConfigHeader Hdr
        {
            get { return hdr; }
        }

        /** Mixer block's mixer base configuration */
        public MixerCommon.Base MixerBase
        {
            get { return mixerBase; }
        }

        /** Delay enable status */
        public bool DelayEnabled
        {
            get { return delayEnabled; }
            set { delayEnabled = value; }
        }

        /** Crosspoint's attributes */
        public List<List<Crosspoint>> Levels
        {
            get { return levels; }
        }

        /** Crosspoint's attributes */
        public List<List<Crosspoint>> Delays
        {
            get { return delays; }
        }

        /// <summary>
        /// The constant 16 covers the 4-byte size prefix and the 4-byte delay flag. Since
        /// hdr.WireByteSize is not added, it must also cover the header's packed bytes. Each grid
        /// helper counts every Crosspoint as exactly 12 bytes. For example, a levels grid of two
        /// rows with three crosspoints each adds 4 + 2 × (4 + 36) = 84 bytes.
        /// </summary>
        public int WireByteSize => 16 + mixerBase.WireByteSize + __MemberSizeHelper1(this.levels) + __MemberSizeHelper2(this.delays);
        /// <summary>
        /// False because the grid sizes grow with the row and crosspoint counts.
        /// </summary>
        public bool SizeIsConstant => false;

        /** Get the .NET type of value being represented by this struct,
          * in an IBAObjectClass interface.
         */
        public Type ValueType() { return typeof(Configuration); }
        /** Get the value being represented by this struct,
          * in an IBAObjectClass interface.
         */
        public object AsValue() { return this; }

        /// <summary>
        /// Parses the array from offset 0 up to its full length. The end position is discarded, so
        /// callers that need it use the three-argument form.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes) 
        {
            int __zero = 0;
            return UnpackWireBytes(__wireBytes, ref __zero, __wireBytes.Length); 
        }

        /// <summary>
        /// Returns false for a missing or invalid size prefix or for any failing field. Fields
        /// parsed before a failure keep their new values, and on failure the index stays wherever
        /// parsing stopped. On success the index moves to the end of the struct as given by the
        /// prefix, skipping any bytes this code did not read.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __originalIndex = __index;
            int __structSize = 0;
            bool __result = true;

            if (__index + 4 <= __indexLimit)
            {
                // The size is a big-endian 32-bit value that counts these 4 prefix bytes as well.
                __structSize = (__wireBytes[__index] << 24)
                    | (__wireBytes[__index+1] << 16)
                    | (__wireBytes[__index+2] << 8)
                    | __wireBytes[__index+3];
                __index += 4;

                // A size of 4 or less leaves no room for any field, and a size reaching past the
                // limit means the buffer is truncated. A prefix with its top bit set reads as a
                // negative int, so it is rejected here too.
                if (__structSize <= 4 || __originalIndex + __structSize > __indexLimit)
                {
                    __result = false;
                    goto __exitLabel;
                }
                // From here on every read is bounded by this struct's own end, not by the caller's
                // limit.
                __indexLimit = __originalIndex + __structSize;
            }
            else
            {
                __result = false;
                goto __exitLabel;
            }

            // Reaching the struct end before a field counts as success. That field and every later
            // one keep the values the instance already had.
            if (__index == __indexLimit) goto __exitLabel;
            if (!hdr.UnpackWireBytes(__wireBytes, ref __index, __indexLimit))
            {
                __result = false;
                goto __exitLabel;
            }

            if (__index == __indexLimit) goto __exitLabel;
            if (!mixerBase.UnpackWireBytes(__wireBytes, ref __index, __indexLimit))
            {
                __result = false;
                goto __exitLabel;
            }

            // The flag takes 4 bytes, and any non-zero byte among them makes it true. One to three
            // leftover bytes are rejected as a partial field. With no bytes left the flag is
            // skipped, and the next check ends parsing.
            if (__index + 4 <= __indexLimit)
            {
                delayEnabled = !(__wireBytes[__index] == 0 && __wireBytes[__index+1] == 0 
                            && __wireBytes[__index+2] == 0 && __wireBytes[__index+3] == 0);
                __index += 4;
            }
            else if (__index < __indexLimit)
            {
                __result = false;
                goto __exitLabel;
            }

            if (__index == __indexLimit) goto __exitLabel;
            // Rows are appended to the existing grid, so unpacking into an instance that already
            // holds rows adds to them.
            if (!__UnpackHelper1(__wireBytes, ref __index, __indexLimit, levels))
            {
                __result = false;
                goto __exitLabel;
            }

            if (__index == __indexLimit) goto __exitLabel;
            if (!__UnpackHelper3(__wireBytes, ref __index, __indexLimit, delays))
            {
                __result = false;
                goto __exitLabel;
            }

        __exitLabel:
            if (__result)
            {
                // For example, an original index of 10 and a size prefix of 40 leave the index at
                // 50, however many fields were actually read.
                __index = __originalIndex+__structSize;
            }
            return __result;
        }

        /// <summary>
        /// Allocates exactly WireByteSize bytes, so WireByteSize must match the bytes the packers
        /// write.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int __structSize = this.WireByteSize;
            byte[] __buffer = new byte[__structSize];
            int __zero = 0;
            PackWireBytes(__buffer, ref __zero, __structSize);
            return __buffer;
        }

        /// <summary>
        /// The caller must supply at least WireByteSize bytes from the index onward; afterwards the
        /// index points just past the packed struct.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, this.WireByteSize);
        }

        /// <summary>
        /// The flag is written as three zero bytes followed by 0 or 1, which the reader treats as
        /// false or true.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)__structSize;
            hdr.PackWireBytes(__destination, ref __index);
            mixerBase.PackWireBytes(__destination, ref __index);
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = (byte)((delayEnabled) ? 1 : 0);
            __PackHelper1(levels, __destination, ref __index);
            __PackHelper3(delays, __destination, ref __index);
        }

        /** Turn the value represented by this instance into a JSON structure
          */
        public JsonNode ToJson()
        {
            // The header is left out, so a round trip through JSON keeps whatever header the
            // receiving instance already has.
            return new JsonObject() 
                    {
                        ["mixerBase"] = mixerBase.ToJson(),
                        ["delayEnabled"]  = delayEnabled,
                        ["levels"] = __ToJsonHelper1(levels),
                        ["delays"] = __ToJsonHelper3(delays)
                    };
        }

        /** Set the value represented by this instance from the specified JSON
          * structure
          */
        public void FromJson(JsonNode jvalue)
        {
            // Both grid arrays are appended to the existing lists. A missing levels or delays key
            // gives a null node, and the foreach in the helper then throws.
            mixerBase.FromJson(jvalue["mixerBase"]);
            delayEnabled = (bool)(jvalue["delayEnabled"]);
            __FromJsonHelper1(jvalue["levels"], levels);
            __FromJsonHelper3(jvalue["delays"], delays);
        }

        /// <summary>
        /// Serializes the levels grid as an array of rows, each row an array of Crosspoint JSON
        /// objects. __ToJsonHelper3 and __ToJsonHelper4 do the same for delays.
        /// </summary>
        private JsonNode __ToJsonHelper1(List<List<Crosspoint>> __member)
        {
            var __sarray = new JsonArray();
            foreach (var __item in __member)
            {
                __sarray.Add(__ToJsonHelper2(__item));
            }
            return __sarray;
        }

        private JsonNode __ToJsonHelper2(List<Crosspoint> __member)
        {
            var __sarray = new JsonArray();
            foreach (var __item in __member)
            {
                __sarray.Add(__item.ToJson());
            }
            return __sarray;
        }

        private JsonNode __ToJsonHelper3(List<List<Crosspoint>> __member)
        {
            var __sarray = new JsonArray();
            foreach (var __item in __member)
            {
                __sarray.Add(__ToJsonHelper4(__item));
            }
            return __sarray;
        }

        private JsonNode __ToJsonHelper4(List<Crosspoint> __member)
        {
            var __sarray = new JsonArray();
            foreach (var __item in __member)
            {
                __sarray.Add(__item.ToJson());
            }
            return __sarray;
        }

        /// <summary>
        /// Builds a new row for each JSON array element and fills it through __FromJsonHelper2,
        /// which creates one Crosspoint per entry. Helpers 3 and 4 mirror this for delays. Each
        /// element must itself be an array, or the cast throws.
        /// </summary>
        private void __FromJsonHelper1(JsonNode jvalue, List<List<Crosspoint>> __l)
        {
            foreach (var __item in (JsonArray)jvalue)
            {
                List<Crosspoint> __item2 = new List<Crosspoint>();
                __FromJsonHelper2(__item, __item2);
                __l.Add(__item2);
            }
        }

        private void __FromJsonHelper2(JsonNode jvalue, List<Crosspoint> __l)
        {
            foreach (var __item in (JsonArray)jvalue)
            {
                var __item2 = new Crosspoint();
                __item2.FromJson(__item);
                __l.Add(__item2);
            }
        }

        private void __FromJsonHelper3(JsonNode jvalue, List<List<Crosspoint>> __l)
        {
            foreach (var __item in (JsonArray)jvalue)
            {
                List<Crosspoint> __item2 = new List<Crosspoint>();
                __FromJsonHelper4(__item, __item2);
                __l.Add(__item2);
            }
        }

        private void __FromJsonHelper4(JsonNode jvalue, List<Crosspoint> __l)
        {
            foreach (var __item in (JsonArray)jvalue)
            {
                var __item2 = new Crosspoint();
                __item2.FromJson(__item);
                __l.Add(__item2);
            }
        }

        /** Check equality of therepresented value
         */
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            // A non-null argument of another type throws on the cast below instead of returning
            // false. Unlike the JSON form, the header takes part in the comparison.
            if (__otherObj == null)
                return false;
            var __item2 = (Configuration)(__otherObj);
            if (!this.hdr.ValueEquals(__item2.hdr))
                return false;
            if (!this.mixerBase.ValueEquals(__item2.mixerBase))
                return false;
            if (this.delayEnabled != __item2.delayEnabled)
                return false;
            if (!__CompareHelper1(this.levels, __item2.levels))
                return false;
            if (!__CompareHelper3(this.delays, __item2.delays))
                return false;
            return true;
        }


//--- HELPER FUNCTIONS

        private int __MemberSizeHelper1(List<List<Crosspoint>> __member)
        {
            // Starts with 4 bytes for the row count. Each row adds its own 4-byte count plus 12
            // bytes per crosspoint. For example, rows of 2 and 0 crosspoints give 4 + (4 + 24) +
            // (4 + 0) = 36.
            int __result = 4;
            foreach (var __item in __member)
            {
                __result += 4 + (__item.Count)*12;
            }
            return __result;
        }

        /// <summary>
        /// Same formula as __MemberSizeHelper1, applied to the delays grid.
        /// </summary>
        private int __MemberSizeHelper2(List<List<Crosspoint>> __member)
        {
            int __result = 4;
            foreach (var __item in __member)
            {
                __result += 4 + (__item.Count)*12;
            }
            return __result;
        }

        /// <summary>
        /// Reads a big-endian row count, then unpacks that many rows through __UnpackHelper2, which
        /// reads each row's own count and its Crosspoint entries. A count of zero succeeds with
        /// nothing added. It returns false if fewer than 4 bytes remain for the count, if the data
        /// ends before the count is reached, or if a row fails. Rows read before the failure stay
        /// in the list.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<List<Crosspoint>> __sequenceList)
        {
            bool __result = true;
            if (__currentIndex + 4 <= __indexLimit)
            {
                // Read as unsigned, so a count with its top bit set stays a large positive number
                // rather than going negative. The loop then fails once the struct's bytes run out.
                UInt32 __arrayLen = ((UInt32)__wireBytes[__currentIndex] << 24)
                    | ((UInt32)__wireBytes[__currentIndex+1] << 16)
                    | ((UInt32)__wireBytes[__currentIndex+2] << 8)
                    | __wireBytes[__currentIndex+3];
                __currentIndex += 4;
                for (int __fori = 0; __fori < __arrayLen; ++__fori) 
                {
                    List<Crosspoint> __aval = new List<Crosspoint>();
                    // The row list is only added after it unpacks successfully, so a failing row
                    // never reaches the grid.
                    if (__currentIndex == __indexLimit) goto __exitLoop;
                    if (!__UnpackHelper2(__wireBytes, ref __currentIndex, __indexLimit, __aval))
                    {
                        __result = false;
                        goto __exitLabel;
                    }
                    __sequenceList.Add(__aval);
                }
                return __result;
            }
        // Both labels lead to the same failure return, reached only when the sequence is
        // incomplete or invalid.
        __exitLoop:
        __exitLabel:
            return false;
        }

        /// <summary>
        /// Same scheme one level down. Each Crosspoint is unpacked with its own bounds check and
        /// added only if it succeeds.
        /// </summary>
        private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<Crosspoint> __sequenceList)
        {
            bool __result = true;
            if (__currentIndex + 4 <= __indexLimit)
            {
                UInt32 __arrayLen = ((UInt32)__wireBytes[__currentIndex] << 24)
                    | ((UInt32)__wireBytes[__currentIndex+1] << 16)
                    | ((UInt32)__wireBytes[__currentIndex+2] << 8)
                    | __wireBytes[__currentIndex+3];
                __currentIndex += 4;
                for (int __fori = 0; __fori < __arrayLen; ++__fori) 
                {
                    Crosspoint __aval = new Crosspoint();
                    if (__currentIndex == __indexLimit) goto __exitLoop;
                    if (!__aval.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        __result = false;
                        goto __exitLabel;
                    }
                    __sequenceList.Add(__aval);
                }
                return __result;
            }
        __exitLoop:
        __exitLabel:
            return false;
        }

        /// <summary>
        /// Same as __UnpackHelper1, applied to the delays grid, with __UnpackHelper4 reading each
        /// row.
        /// </summary>
        private bool __UnpackHelper3(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<List<Crosspoint>> __sequenceList)
        {
            bool __result = true;
            if (__currentIndex + 4 <= __indexLimit)
            {
                UInt32 __arrayLen = ((UInt32)__wireBytes[__currentIndex] << 24)
                    | ((UInt32)__wireBytes[__currentIndex+1] << 16)
                    | ((UInt32)__wireBytes[__currentIndex+2] << 8)
                    | __wireBytes[__currentIndex+3];
                __currentIndex += 4;
                for (int __fori = 0; __fori < __arrayLen; ++__fori) 
                {
                    List<Crosspoint> __aval = new List<Crosspoint>();
                    if (__currentIndex == __indexLimit) goto __exitLoop;
                    if (!__UnpackHelper4(__wireBytes, ref __currentIndex, __indexLimit, __aval))
                    {
                        __result = false;
                        goto __exitLabel;
                    }
                    __sequenceList.Add(__aval);
                }
                return __result;
            }
        __exitLoop:
        __exitLabel:
            return false;
        }

        private bool __UnpackHelper4(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<Crosspoint> __sequenceList)
        {
            bool __result = true;
            if (__currentIndex + 4 <= __indexLimit)
            {
                UInt32 __arrayLen = ((UInt32)__wireBytes[__currentIndex] << 24)
                    | ((UInt32)__wireBytes[__currentIndex+1] << 16)
                    | ((UInt32)__wireBytes[__currentIndex+2] << 8)
                    | __wireBytes[__currentIndex+3];
                __currentIndex += 4;
                for (int __fori = 0; __fori < __arrayLen; ++__fori) 
                {
                    Crosspoint __aval = new Crosspoint();
                    if (__currentIndex == __indexLimit) goto __exitLoop;
                    if (!__aval.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
                    {
                        __result = false;
                        goto __exitLabel;
                    }
                    __sequenceList.Add(__aval);
                }
                return __result;
            }
        __exitLoop:
        __exitLabel:
            return false;
        }

        /// <summary>
        /// Writes the row count big-endian, then each row through __PackHelper2 as its own
        /// big-endian count followed by its packed crosspoints. This matches what __UnpackHelper1
        /// and __UnpackHelper2 read. Helpers 3 and 4 do the same for delays.
        /// </summary>
        private void __PackHelper1(List<List<Crosspoint>> __member, byte[] __destination, ref int __index)
        {
            int __arrayLength = __member.Count;
            __destination[__index++] = (byte)(__arrayLength >> 24);
            __destination[__index++] = (byte)(__arrayLength >> 16);
            __destination[__index++] = (byte)(__arrayLength >> 8);
            __destination[__index++] = (byte)(__arrayLength);
            foreach (var __item in __member)
            {
                __PackHelper2(__item, __destination, ref __index);
            }
        }

        private void __PackHelper2(List<Crosspoint> __member, byte[] __destination, ref int __index)
        {
            int __arrayLength = __member.Count;
            __destination[__index++] = (byte)(__arrayLength >> 24);
            __destination[__index++] = (byte)(__arrayLength >> 16);
            __destination[__index++] = (byte)(__arrayLength >> 8);
            __destination[__index++] = (byte)(__arrayLength);
            foreach (var __item in __member)
            {
                __item.PackWireBytes(__destination, ref __index);
            }
        }

        private void __PackHelper3(List<List<Crosspoint>> __member, byte[] __destination, ref int __index)
        {
            int __arrayLength = __member.Count;
            __destination[__index++] = (byte)(__arrayLength >> 24);
            __destination[__index++] = (byte)(__arrayLength >> 16);
            __destination[__index++] = (byte)(__arrayLength >> 8);
            __destination[__index++] = (byte)(__arrayLength);
            foreach (var __item in __member)
            {
                __PackHelper4(__item, __destination, ref __index);
            }
        }

        private void __PackHelper4(List<Crosspoint> __member, byte[] __destination, ref int __index)
        {
            int __arrayLength = __member.Count;
            __destination[__index++] = (byte)(__arrayLength >> 24);
            __destination[__index++] = (byte)(__arrayLength >> 16);
            __destination[__index++] = (byte)(__arrayLength >> 8);
            __destination[__index++] = (byte)(__arrayLength);
            foreach (var __item in __member)
            {
                __item.PackWireBytes(__destination, ref __index);
            }
        }


        /// <summary>
        /// Compares the grids row by row in order. Differing row counts or any unequal row give
        /// false, and two empty grids compare equal.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<List<Crosspoint>> __item1, IEnumerable<List<Crosspoint>> __item2)
        {
            using var __enum1 = __item1.GetEnumerator();
            using var __enum2 = __item2.GetEnumerator();
            while (__enum1.MoveNext())
            {
                if (!__enum2.MoveNext()) return false;
                if (!__CompareHelper2(__enum1.Current, __enum2.Current)) return false;
            }
            return !__enum2.MoveNext();
        }

        /// <summary>
        /// Compares crosspoints pairwise with ValueEquals. A longer list on either side gives
        /// false, because the extra element is found by MoveNext.
        /// </summary>
        private bool __CompareHelper2(IEnumerable<Crosspoint> __item1, IEnumerable<Crosspoint> __item2)
        {
            using var __enum1 = __item1.GetEnumerator();
            using var __enum2 = __item2.GetEnumerator();
            while (__enum1.MoveNext())
            {
                if (!__enum2.MoveNext()) return false;
                if (!__enum1.Current.ValueEquals(__enum2.Current)) return false;
            }
            return !__enum2.MoveNext();
        }

        /// <summary>
        /// Same row-by-row comparison as __CompareHelper1, for the delays grid.
        /// </summary>
        private bool __CompareHelper3(IEnumerable<List<Crosspoint>> __item1, IEnumerable<List<Crosspoint>> __item2)
        {
            using var __enum1 = __item1.GetEnumerator();
            using var __enum2 = __item2.GetEnumerator();
            while (__enum1.MoveNext())
            {
                if (!__enum2.MoveNext()) return false;
                if (!__CompareHelper4(__enum1.Current, __enum2.Current)) return false;
            }
            return !__enum2.MoveNext();
        }

        private bool __CompareHelper4(IEnumerable<Crosspoint> __item1, IEnumerable<Crosspoint> __item2)
        {
            using var __enum1 = __item1.GetEnumerator();
            using var __enum2 = __item2.GetEnumerator();
            while (__enum1.MoveNext())
            {
                if (!__enum2.MoveNext()) return false;
                if (!__enum1.Current.ValueEquals(__enum2.Current)) return false;
            }
            return !__enum2.MoveNext();
        }
    };  

};  
