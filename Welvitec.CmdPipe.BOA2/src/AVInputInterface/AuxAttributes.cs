/*
 * Converts an aux-attributes record (a delay value plus a list of PerAuxPortAttrs items) to and
 * from a big-endian wire format and a JSON object, and compares two records by value. Packing
 * writes a 4-byte total size, the 4-byte delay, a 4-byte item count and then each item's own
 * packed bytes. Unpacking reads the same layout back, bounded by the size the record declares. The
 * JSON form carries the delay as a number and the items as an array of each item's own JSON. Both
 * unpacking and FromJson add items to the existing list rather than replacing it.
 */
using Welvitec.CmdPipe.BOA2.Basic;

namespace Welvitec.CmdPipe.BOA2.AVInputInterface
{
    public sealed class AuxAttributes : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private uint delay;
        /// <summary>
        /// The list instance is fixed for the object's life. Unpacking and FromJson fill it in
        /// place, and callers edit it through PortAttrs.
        /// </summary>
        private readonly System.Collections.Generic.List<PerAuxPortAttrs> portAttrs;

        public AuxAttributes()
        {
            delay = 0;
            portAttrs = new System.Collections.Generic.List<PerAuxPortAttrs>();
        }

        /**
        =============================================================================
         *  <summary>
         *  Network delay in milliseconds.
         *  </summary>
         *  AuxAttributes public read-write
         =============================================================================
         */
        public uint Delay
        {
            get { return delay; }
            set { delay = value; }
        }

        /**
        =============================================================================
         *  <summary>
         *  Structs describing detailed attributes for each aux audio port.
         *  </summary>
         *  AuxAttributes public read-only
         =============================================================================
         */
        public System.Collections.Generic.List<PerAuxPortAttrs> PortAttrs
        {
            get { return portAttrs; }
        }
        public int WireByteSize {
            // The fixed part is 8 bytes (size prefix and delay) plus 4 for the item count, and
            // each item is counted at 32 bytes; with 2 ports this gives 8 + 4 + 64 = 76. This
            // value is both the buffer length and the size written into the prefix by
            // PackWireBytes().
            get { return 0x8 +
                (0x4 + (portAttrs.Count * 32 /* max WireByteSize for each instance of PerAuxPortAttrs */)); }
        }

        public bool SizeIsConstant { get { return false; } }

        public System.Type ValueType()
        {
            return typeof(AuxAttributes);
        }

        public object AsValue()
        {
            return this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __currentIndex = 0;
            return UnpackWireBytes(__wireBytes, ref __currentIndex, __wireBytes.Length);
        }
        /// <summary>
        /// Decodes one record starting at __index without reading past __indexLimit. __index moves
        /// only on success, and then by the declared struct size, so bytes inside the record that
        /// were not read are skipped. On failure __index is unchanged, but delay and any items
        /// already decoded keep what was written into them.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;
            bool __unpackSucceeded = __currentIndex + 4 <= __indexLimit;
            if (__unpackSucceeded) {
                // Big-endian 32-bit size of the whole record, counting these 4 prefix bytes; bytes
                // 00 00 00 4C give 76.
                __structSize = (__wireBytes[__currentIndex + 0] << 24) |
                              (__wireBytes[__currentIndex + 1] << 16) |
                              (__wireBytes[__currentIndex + 2] << 8) |
                              (__wireBytes[__currentIndex + 3]);
                __currentIndex += 4;

                // A size of 4 or less cannot hold any field, and a size reaching past the limit
                // would read beyond the caller's range.
                if (__structSize <= 4 || (__index + __structSize) > __indexLimit) {
                    __unpackSucceeded = false; /* packet is corrupt; hence we're unable to
 * decode it */
                }
                // From here reads are bounded by this record's own end instead of the caller's
                // limit, so item decoding cannot run into whatever follows the record.
                __indexLimit = __index + __structSize;

                // Fewer than 4 bytes are left for delay. __currentIndex is already past the prefix
                // and the size is above 4, so this arises only for declared sizes 5 to 7, and
                // those fail.
                if (__unpackSucceeded && __currentIndex + 4 > __indexLimit) {
                    __unpackSucceeded = (__currentIndex == __indexLimit);
                }

                if (__unpackSucceeded) {
                    /* Unpack scalar member variables */ 
                    delay = (uint)((__wireBytes[__currentIndex + 0] << 24) |
                                  (__wireBytes[__currentIndex + 1] << 16) |
                                  (__wireBytes[__currentIndex + 2] << 8) |
                                  (__wireBytes[__currentIndex + 3]));
                    __currentIndex += 4;

                    // A record of exactly 8 bytes ends after delay and decodes with the item list
                    // left as it was.
                    if (__currentIndex == __indexLimit) {
                        __unpackSucceeded = true;
                    }
                    else {
                        /* Unpack sequence member variables */ 
                        __unpackSucceeded = __UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, portAttrs);
                    }
                }
            }
            if (__unpackSucceeded) {
                __index += __structSize;
            }
            return __unpackSucceeded;
        }

        /// <summary>
        /// Allocates exactly WireByteSize bytes and packs from index 0, so the returned array is
        /// the whole packed record.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int __structSize = WireByteSize;
            byte[] __wireBytes = new byte[__structSize];
            int __currentIndex = 0;
            PackWireBytes(__wireBytes, ref __currentIndex, __structSize);
            return __wireBytes;
        }

        /// <summary>
        /// The caller's buffer must have room from __index onward; __index is left just past the
        /// last byte written.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }
        /// <summary>
        /// Writes each 32-bit value most significant byte first, so a delay of 300 becomes 00 00 01
        /// 2C. __structSize goes into the prefix as given, which is WireByteSize for both public
        /// overloads.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);

            __destination[__index++] = (byte)(delay >> 24);
            __destination[__index++] = (byte)(delay >> 16);
            __destination[__index++] = (byte)(delay >> 8);
            __destination[__index++] = (byte)(delay);

            __PackHelper1(portAttrs, __destination, ref __index);
        }
        public System.Text.Json.Nodes.JsonNode ToJson()
        {
            return new System.Text.Json.Nodes.JsonObject {
                { "delay", delay },

                { "portAttrs", __ToJsonHelper1(portAttrs) }
            };
        }

        /// <summary>
        /// Reads delay by converting the "delay" node to uint, then appends one PerAuxPortAttrs per
        /// element of "portAttrs", which must be a JSON array for the cast in __FromJsonHelper1 to
        /// work. Existing items are kept, so calling this on a filled object adds to them.
        /// </summary>
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
        {
            delay = (uint)jvalue["delay"];

            __FromJsonHelper1(jvalue["portAttrs"], portAttrs);
        }
        /// <summary>
        /// Items are added in list order, so each array index matches the list index.
        /// </summary>
        private System.Text.Json.Nodes.JsonNode __ToJsonHelper1(System.Collections.Generic.List<PerAuxPortAttrs> __member)
        {
            System.Text.Json.Nodes.JsonNode __j = new System.Text.Json.Nodes.JsonArray();
            foreach (PerAuxPortAttrs __l in __member) {
                ((System.Text.Json.Nodes.JsonArray)__j).Add(__l.ToJson());
            }
            return __j;
        }
        private void __FromJsonHelper1(System.Text.Json.Nodes.JsonNode jvalue, System.Collections.Generic.List<PerAuxPortAttrs> __l)
        {
            foreach(System.Text.Json.Nodes.JsonNode __i in (System.Text.Json.Nodes.JsonArray)jvalue) {
                PerAuxPortAttrs __item = new PerAuxPortAttrs();
                __item.FromJson(__i);
                __l.Add(__item);
            }
        }

        /// <summary>
        /// Null gives false, and the cast throws InvalidCastException when the argument is another
        /// IBAWireStructMarshalingClass type. Items are compared in order, so the same items in a
        /// different order are unequal.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
            if(__otherObj == null)  { return false; }
            AuxAttributes __o = (AuxAttributes)__otherObj;
            if(delay != __o.delay)  { return false; }
            if(!__CompareHelper1(portAttrs, __o.portAttrs))  { return false; }
            return true;
        }

        /// <summary>
        /// Reads a 4-byte item count, then decodes that many items back to back, adding each to
        /// __sequenceList as soon as it decodes. Fewer than 4 bytes left gives false; a count of 0
        /// gives true with nothing added.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, System.Collections.Generic.List<PerAuxPortAttrs> __sequenceList)
        {
            bool __unpackSucceeded = true;
            if (__currentIndex + 4 <= __indexLimit) {
                uint __itemCount = (uint)((__wireBytes[__currentIndex + 0] << 24) |
                                          (__wireBytes[__currentIndex + 1] << 16) |
                                          (__wireBytes[__currentIndex + 2] << 8) |
                                          (__wireBytes[__currentIndex + 3]));
                __currentIndex += 4;    /* span 4 bytes */
                // The loop stops early when bytes run out or an item fails, so a large count in a
                // short record fails instead of looping. For example, a count of 3 with room for
                // only 2 items returns false on the third pass.
                for (int __i = 0; __i < (long)__itemCount; ++__i) {
                    PerAuxPortAttrs __item = new PerAuxPortAttrs();
                    // If the record ends before all counted items are read, the whole decode
                    // fails, and the items decoded so far stay in the list.
                    if (__currentIndex == __indexLimit) {   /* wire bytes has ended */
                        return false;
                    }

                    __unpackSucceeded = __item.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit);
                    if (!__unpackSucceeded) {   /* parsing error; quit */
                        break;
                    }
                    __sequenceList.Add(__item);
                }
                return __unpackSucceeded;
            }
            return false;
        }

        /// <summary>
        /// Writes the count as a 4-byte big-endian prefix followed by each item's own packed bytes,
        /// the same layout __UnpackHelper1 reads.
        /// </summary>
        private void __PackHelper1(System.Collections.Generic.List<PerAuxPortAttrs> __member, byte[] __destination, ref int __index)
        {
            int __itemCount = __member.Count;
            __destination[__index++] = (byte)(__itemCount >> 24);
            __destination[__index++] = (byte)(__itemCount >> 16);
            __destination[__index++] = (byte)(__itemCount >> 8);
            __destination[__index++] = (byte)(__itemCount);

            foreach (PerAuxPortAttrs __l in __member) {
                __l.PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>
        /// Walks both sequences in step. It returns false as soon as a pair differs or the first
        /// sequence is longer, and at the end returns true only if the second has no item left. For
        /// [a, b] against [a], the second MoveNext on __s2 fails and the result is false.
        /// </summary>
        private bool __CompareHelper1(System.Collections.Generic.IEnumerable<PerAuxPortAttrs> __item1, System.Collections.Generic.IEnumerable<PerAuxPortAttrs> __item2) {
            using (System.Collections.Generic.IEnumerator<PerAuxPortAttrs> __s1 = __item1.GetEnumerator(),
                                              __s2 = __item2.GetEnumerator()) {
                while (__s1.MoveNext()) {
                   if (!__s2.MoveNext()) { return false; } /* item1 is not smaller than item2 */
                   if (!__s1.Current.ValueEquals(__s2.Current)) { return false; }
                }
                return !__s2.MoveNext();   /* true if item2 == item1, else false since
item1 is smaller than item2 */
            }
        }
    }
}
