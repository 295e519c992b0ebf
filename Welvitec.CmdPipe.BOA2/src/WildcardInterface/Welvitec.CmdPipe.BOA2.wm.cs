/*
 * Converts a small tree of configuration records between an in-memory form, a length-prefixed
 * big-endian wire format and JSON nodes. Configuration holds a header and a raw byte list,
 * CoefficientsClass holds a list of CoefSetClass records, and each CoefSetClass holds a name,
 * three unsigned fields and a list of ItemClass records. On the wire every record starts with a
 * 4-byte total size that counts the prefix itself, and every list starts with a 4-byte element
 * count. Packing recurses through the children's WireByteSize and PackWireBytes, and unpacking
 * recurses through UnpackWireBytes with a shrinking index limit. Unpacking appends to the existing
 * lists instead of replacing them, so a record is normally unpacked into a freshly constructed
 * instance.
 */
namespace Welvitec.CmdPipe.BOA2.WildcardInterface {
    /// <summary>
    /// Pairs a ConfigHeader with a byte list. On the wire the header follows the size prefix, and
    /// the bytes follow it as a counted sequence, one wire byte per element.
    /// </summary>
    public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
        /// <summary>
        /// Created once in the constructor and never replaced; callers change it through Hdr, and
        /// packing, unpacking and comparison all go through its own methods.
        /// </summary>
        private readonly Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader hdr;
        /// <summary>
        /// A readonly reference, so unpacking adds to this same list and callers edit it in place
        /// through DspConstData.
        /// </summary>
        private readonly System.Collections.Generic.List<byte> dspConstData;

        public Configuration() {
            hdr = new Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader();
            dspConstData = new System.Collections.Generic.List<byte>();
        }

        public Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader Hdr {
            get { return hdr; }
        }

        public System.Collections.Generic.List<byte> DspConstData {
            get { return dspConstData; }
        }

        /// <summary>
        /// A fixed 12 bytes plus the 4-byte count and one byte per element; for three bytes of data
        /// this gives 12 + 4 + 3 = 19. The packers write this value as the size prefix, so it must
        /// match what PackWireBytes actually writes.
        /// </summary>
        public int WireByteSize {
            get { return 12 + (4 + (dspConstData.Count)); }
        }

        public bool SizeIsConstant {
            get {
                return false;
            }
        }

        public System.Type ValueType() {
            return typeof(Configuration);
        }

        public object AsValue() {
            return this;
        }

        /// <summary>
        /// Reads one record from the start of the array, with the whole array as the limit; bytes
        /// after the record are ignored.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes) {
            int __index = 0;
            return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Reads a record at __index without reading past __indexLimit, and advances __index by the
        /// declared record size only on success. On failure __index is unchanged, though bytes
        /// already added to the list stay there.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
            int __currentIndex = __index;
            int __structSize = 0;
            // At least the 4-byte size prefix must be present before anything is read.
            bool __result = __currentIndex + 4 <= __indexLimit;

            if (__result) {
                // A big-endian 32-bit size; a value with the top bit set becomes negative and is
                // rejected by the next check.
                __structSize = (__wireBytes[(int)(__currentIndex++)] << 24) |
                    (__wireBytes[(int)(__currentIndex++)] << 16) |
                    (__wireBytes[(int)(__currentIndex++)] << 8) |
                    __wireBytes[(int)(__currentIndex++)];
                // The size counts its own 4 bytes, so a record must be larger than 4 and must fit
                // entirely below the caller's limit.
                if (__structSize <= 4 || __index + __structSize > __indexLimit) {
                    __result = false;
                } else {
                    // From here on the limit is the end of this record, so nested readers cannot
                    // run into the next record.
                    __indexLimit = __index + __structSize;
                    if (__currentIndex != __indexLimit) {
                        // The header is read first, with the narrowed limit. The byte list is read
                        // only if bytes remain after it, so a record that ends right after the
                        // header leaves the list as it was.
                        if (!hdr.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) {
                            __result = false;
                        } else if (__currentIndex != __indexLimit && !__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, dspConstData)) {
                            __result = false;
                        }
                    }
                }
            }

            // Advancing by the declared size rather than by __currentIndex skips any unread bytes
            // left inside the record.
            if (__result) {
                __index += __structSize;
            }

            return __result;
        }

        /// <summary>
        /// Sizes the buffer from WireByteSize once and packs into it; the result is exactly one
        /// record with no spare bytes.
        /// </summary>
        public byte[] PackWireBytes() {
            int __structSizeEstimate = WireByteSize;
            byte[] __destination = new byte[__structSizeEstimate];
            int __index = 0;
            PackWireBytes(__destination, ref __index, __structSizeEstimate);
            return __destination;
        }

        /// <summary>
        /// Recomputes WireByteSize for the prefix. The caller's buffer must have that many bytes
        /// free from __index, since writing past the end of the array throws.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index) {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Writes the size prefix big-endian, then the header and the counted byte list, in the
        /// same order UnpackWireBytes reads them.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);
            hdr.PackWireBytes(__destination, ref __index);
            __PackHelper1(dspConstData, __destination, ref __index);
        }

        /// <summary>
        /// Only dspConstData goes into the JSON object, with each byte as a JSON number; hdr has no
        /// JSON entry here.
        /// </summary>
        public System.Text.Json.Nodes.JsonNode ToJson() {
            return new System.Text.Json.Nodes.JsonObject {
                { "dspConstData", __ToJsonHelper1(dspConstData) }
            };
        }

        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue) {
            __FromJsonHelper1(jvalue["dspConstData"], dspConstData);
        }

        private System.Text.Json.Nodes.JsonNode __ToJsonHelper1(System.Collections.Generic.List<byte> __member) {
            System.Text.Json.Nodes.JsonArray __jArray = new System.Text.Json.Nodes.JsonArray();
            foreach (byte __memArrayElement in __member) {
                __jArray.Add(__memArrayElement);
            }

            return __jArray;
        }

        private void __FromJsonHelper1(System.Text.Json.Nodes.JsonNode jvalue, System.Collections.Generic.List<byte> __l) {
            foreach (System.Text.Json.Nodes.JsonNode jElement in (System.Text.Json.Nodes.JsonArray)jvalue) {
            }
        }

        /// <summary>
        /// Compares the header and then the bytes in order; null yields false. The argument must be
        /// a Configuration, because the cast throws for any other class.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
            if (__otherObj == null) {
                return false;
            }

            Configuration otherstuct = (Configuration)__otherObj;
            if (!hdr.ValueEquals(otherstuct.hdr)) {
                return false;
            }

            if (!__CompareHelper1(dspConstData, otherstuct.dspConstData)) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads a 4-byte big-endian count and then that many single bytes, appending each to the
        /// list. It fails when the count prefix does not fit or a byte would lie at or past the
        /// limit, so a count larger than the bytes left stops at the limit instead of overrunning;
        /// bytes read before the failure stay in the list.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit,
            System.Collections.Generic.List<System.Byte> __sequenceList) {
            if (__currentIndex + 4 <= __indexLimit) {
                // The count is read as unsigned, so a top-bit value becomes a very large count
                // rather than a negative one.
                uint elementCount = (uint)((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) |
                                         __wireBytes[__currentIndex + 3]);
                __currentIndex += 4;
                for (uint itemCount = 0; itemCount < elementCount; itemCount++) {
                    if (__currentIndex >= __indexLimit) {
                        return false;
                    }

                    byte element = __wireBytes[__currentIndex++];
                    __sequenceList.Add(element);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Writes the element count big-endian, followed by the raw bytes; for [7, 9] the output is
        /// 0, 0, 0, 2, 7, 9.
        /// </summary>
        private void __PackHelper1(System.Collections.Generic.List<System.Byte> __member, byte[] __destination, ref int __index) {
            int __elementCount = __member.Count;
            __destination[__index++] = (byte)(__elementCount >> 24);
            __destination[__index++] = (byte)(__elementCount >> 16);
            __destination[__index++] = (byte)(__elementCount >> 8);
            __destination[__index++] = (byte)__elementCount;
            foreach (byte __memArrayElement in __member) {
                __destination[__index++] = __memArrayElement;
            }
        }

        /// <summary>
        /// Walks both sequences together and returns true only when they have the same length and
        /// equal bytes at every position; two empty lists compare equal.
        /// </summary>
        private bool __CompareHelper1(System.Collections.Generic.IEnumerable<System.Byte> __item1,
            System.Collections.Generic.IEnumerable<System.Byte> __item2) {
            using var element1 = __item1.GetEnumerator();
            using var element2 = __item2.GetEnumerator();
            while (element1.MoveNext()) {
                if (!element2.MoveNext()) {
                    return false;
                }

                if (element1.Current != element2.Current) {
                    return false;
                }
            }

            // The first sequence is exhausted, so any element left in the second means the second
            // is longer.
            if (element2.MoveNext()) {
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// Wraps a counted list of CoefSetClass records. The wire form is the size prefix, a 4-byte
    /// count, then each child record with its own size prefix.
    /// </summary>
    public sealed class CoefficientsClass : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
        private readonly System.Collections.Generic.List<CoefSetClass> coefSet;

        public CoefficientsClass() {
            coefSet = new System.Collections.Generic.List<CoefSetClass>();
        }

        public System.Collections.Generic.List<CoefSetClass> CoefSet {
            get { return coefSet; }
        }

        /// <summary>
        /// The first 4 is the record's size prefix; the helper adds 4 for the count plus each
        /// child's WireByteSize. An empty list gives 4 + 4 = 8, which still passes the
        /// greater-than-4 check in UnpackWireBytes.
        /// </summary>
        public int WireByteSize {
            get { return 4 + __MemberSizeHelper1(coefSet); }
        }

        public bool SizeIsConstant {
            get {
                return false;
            }
        }

        public System.Type ValueType() {
            return typeof(CoefficientsClass);
        }

        public object AsValue() {
            return this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes) {
            int __index = 0;
            return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Follows the same framing rules as Configuration: read the big-endian size, reject sizes
        /// of 4 or less or records past the limit, narrow the limit to this record, and advance
        /// __index by the declared size only on success.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
            int __currentIndex = __index;
            int __structSize = 0;
            bool __result = __currentIndex + 4 <= __indexLimit;

            if (__result) {
                __structSize = (__wireBytes[(int)(__currentIndex++)] << 24) |
                    (__wireBytes[(int)(__currentIndex++)] << 16) |
                    (__wireBytes[(int)(__currentIndex++)] << 8) |
                    __wireBytes[(int)(__currentIndex++)];
                if (__structSize <= 4 || __index + __structSize > __indexLimit) {
                    __result = false;
                } else {
                    __indexLimit = __index + __structSize;
                    // The list is read only when bytes follow the prefix. Children are appended to
                    // coefSet, and on failure those already read remain.
                    if (__currentIndex != __indexLimit && !__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, coefSet)) {
                        __result = false;
                    }
                }
            }

            if (__result) {
                __index += __structSize;
            }

            return __result;
        }

        public byte[] PackWireBytes() {
            int __structSizeEstimate = WireByteSize;
            byte[] __destination = new byte[__structSizeEstimate];
            int __index = 0;
            PackWireBytes(__destination, ref __index, __structSizeEstimate);
            return __destination;
        }

        public void PackWireBytes(byte[] __destination, ref int __index) {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);
            __PackHelper1(coefSet, __destination, ref __index);
        }

        public System.Text.Json.Nodes.JsonNode ToJson() {
            return new System.Text.Json.Nodes.JsonObject {
                { "coefSet", __ToJsonHelper1(coefSet) }
            };
        }

        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue) {
            __FromJsonHelper1(jvalue["coefSet"], coefSet);
        }

        private System.Text.Json.Nodes.JsonNode __ToJsonHelper1(System.Collections.Generic.List<CoefSetClass> __member) {
            System.Text.Json.Nodes.JsonArray __jArray = new System.Text.Json.Nodes.JsonArray();
            foreach (CoefSetClass __memArrayElement in __member) {
                __jArray.Add(__memArrayElement.ToJson());
            }

            return __jArray;
        }

        /// <summary>
        /// Builds a new CoefSetClass for each array entry and appends it. The node must be a JSON
        /// array, since the cast throws for any other node type.
        /// </summary>
        private void __FromJsonHelper1(System.Text.Json.Nodes.JsonNode jvalue, System.Collections.Generic.List<CoefSetClass> __l) {
            foreach (System.Text.Json.Nodes.JsonNode jElement in (System.Text.Json.Nodes.JsonArray)jvalue) {
                CoefSetClass element = new CoefSetClass();
                element.FromJson(jElement);
                __l.Add(element);
            }
        }

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
            if (__otherObj == null) {
                return false;
            }

            CoefficientsClass otherstuct = (CoefficientsClass)__otherObj;
            if (!__CompareHelper1(coefSet, otherstuct.coefSet)) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Starts at 4 for the count prefix and adds each child's full size, so the sum matches
        /// what __PackHelper1 writes.
        /// </summary>
        private int __MemberSizeHelper1(System.Collections.Generic.List<CoefSetClass> __member) {
            int size = 4;
            foreach (CoefSetClass __memArrayElement in __member) {
                size += __memArrayElement.WireByteSize;
            }

            return size;
        }

        /// <summary>
        /// Reads the count, then unpacks each child against the record's limit. Each successful
        /// child moves __currentIndex forward by its declared size, which is more than 4 bytes, so
        /// an oversized count runs into the limit and returns false.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit,
            System.Collections.Generic.List<CoefSetClass> __sequenceList) {
            if (__currentIndex + 4 <= __indexLimit) {
                uint elementCount = (uint)((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) |
                                         __wireBytes[__currentIndex + 3]);
                __currentIndex += 4;
                for (uint itemCount = 0; itemCount < elementCount; itemCount++) {
                    CoefSetClass element = new CoefSetClass();
                    // Reaching the limit before all counted children are read means the count is
                    // too large.
                    if (__currentIndex == __indexLimit) {
                        return false;
                    }

                    if (!element.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) {
                        return false;
                    }

                    __sequenceList.Add(element);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Each child writes its own size prefix through its public PackWireBytes, which recomputes
        /// that child's WireByteSize.
        /// </summary>
        private void __PackHelper1(System.Collections.Generic.List<CoefSetClass> __member, byte[] __destination, ref int __index) {
            int __elementCount = __member.Count;
            __destination[__index++] = (byte)(__elementCount >> 24);
            __destination[__index++] = (byte)(__elementCount >> 16);
            __destination[__index++] = (byte)(__elementCount >> 8);
            __destination[__index++] = (byte)__elementCount;
            foreach (CoefSetClass __memArrayElement in __member) {
                __memArrayElement.PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>
        /// Compares element by element through each child's ValueEquals; lengths must match and
        /// order matters.
        /// </summary>
        private bool __CompareHelper1(System.Collections.Generic.IEnumerable<CoefSetClass> __item1,
            System.Collections.Generic.IEnumerable<CoefSetClass> __item2) {
            using var element1 = __item1.GetEnumerator();
            using var element2 = __item2.GetEnumerator();
            while (element1.MoveNext()) {
                if (!element2.MoveNext()) {
                    return false;
                }

                if (!element1.Current.ValueEquals(element2.Current)) {
                    return false;
                }
            }

            if (element2.MoveNext()) {
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// A named entry with three unsigned fields and a counted list of ItemClass records. After the
    /// size prefix, the wire form holds the name as a length-prefixed, NUL-terminated UTF-8 string,
    /// then group, offset and stride as big-endian 32-bit values, then the item list.
    /// </summary>
    public sealed class CoefSetClass : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
        private string name;
        private uint group;
        private uint offset;
        private uint stride;
        private readonly System.Collections.Generic.List<ItemClass> item;

        public CoefSetClass() {
            this.name = string.Empty;
            this.group = 0U;
            this.offset = 0U;
            this.stride = 0U;
            this.item = new System.Collections.Generic.List<ItemClass>();
        }

        public string Name {
            get { return name; }
            set { this.name = value; }
        }

        public uint Group {
            get { return group; }
            set { this.group = value; }
        }

        public uint Offset {
            get { return offset; }
            set { this.offset = value; }
        }

        public uint Stride {
            get { return stride; }
            set { this.stride = value; }
        }

        public System.Collections.Generic.List<ItemClass> Item {
            get { return item; }
        }

        /// <summary>
        /// The 16 covers the size prefix plus group, offset and stride. The name costs its UTF-8
        /// length plus a 4-byte length and a trailing NUL, hence +5. For name "abc" and no items:
        /// 16 + 8 + 4 = 28.
        /// </summary>
        public int WireByteSize {
            get { return 16 + (System.Text.Encoding.UTF8.GetBytes(name).Length + 5) + __MemberSizeHelper1(item); }
        }

        public bool SizeIsConstant {
            get {
                return false;
            }
        }

        public System.Type ValueType() {
            return typeof(CoefSetClass);
        }

        public object AsValue() {
            return this;
        }

        public bool UnpackWireBytes(byte[] __wireBytes) {
            int __index = 0;
            return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Reads the fields in wire order within the record's declared size. A record that ends
        /// exactly at a field boundary is accepted, and the fields after that point keep their
        /// current values; a field cut off partway fails.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
            int __currentIndex = __index;
            int __structSize = 0;
            bool __result = __currentIndex + 4 <= __indexLimit;

            if (__result) {
                __structSize = (__wireBytes[(int)(__currentIndex++)] << 24) |
                    (__wireBytes[(int)(__currentIndex++)] << 16) |
                    (__wireBytes[(int)(__currentIndex++)] << 8) |
                    __wireBytes[(int)(__currentIndex++)];
                if (__structSize <= 4 || __index + __structSize > __indexLimit) {
                    __result = false;
                } else {
                    __indexLimit = __index + __structSize;
                    // With fewer than 4 bytes left, this succeeds only if none are left, that is,
                    // if the record stops before the name.
                    if (__currentIndex + 4 > __indexLimit) {
                        __result = (__currentIndex == __indexLimit);
                    } else {
                        // The name length includes the trailing NUL; "abc" is sent as length 4,
                        // followed by the three letters and a 0 byte.
                        uint count = (uint)((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3]);
                        __currentIndex += 4;
                        // Widened to long so a huge length cannot overflow the addition and slip
                        // past the limit check.
                        if (__currentIndex + (long)count > __indexLimit) {
                            __result = false;
                        } else {
                            // Decodes count - 1 bytes so the NUL is dropped; a length of 0 or 1
                            // both give an empty name.
                            if (count > 1) {
                                name = System.Text.Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)(count - 1));
                            } else {
                                name = string.Empty;
                            }

                            // Skips the whole declared length, NUL included.
                            __currentIndex = (int)(__currentIndex + count);

                            if (__currentIndex + 4 > __indexLimit) {
                                __result = (__currentIndex == __indexLimit);
                            } else {
                                group = (uint)((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3]);
                                __currentIndex += 4;

                                if (__currentIndex + 4 > __indexLimit) {
                                    __result = (__currentIndex == __indexLimit);
                                } else {
                                    offset = (uint)((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3]);
                                    __currentIndex += 4;

                                    if (__currentIndex + 4 > __indexLimit) {
                                        __result = (__currentIndex == __indexLimit);
                                    } else {
                                        stride = (uint)((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3]);
                                        __currentIndex += 4;

                                        // Items are read only if bytes remain after stride, and
                                        // they are appended to the existing item list.
                                        if (__currentIndex != __indexLimit && !__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, item)) {
                                            __result = false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (__result) {
                __index += __structSize;
            }

            return __result;
        }

        public byte[] PackWireBytes() {
            int __structSizeEstimate = WireByteSize;
            byte[] __destination = new byte[__structSizeEstimate];
            int __index = 0;
            PackWireBytes(__destination, ref __index, __structSizeEstimate);
            return __destination;
        }

        public void PackWireBytes(byte[] __destination, ref int __index) {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }

        /// <summary>
        /// Writes the fields in exactly the order UnpackWireBytes reads them. The size prefix comes
        /// from WireByteSize, so any new field must be added both here and there.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize);
            {
                byte[] wireBytes = System.Text.Encoding.UTF8.GetBytes(name);
                // The +1 counts the NUL written after the text, matching the count - 1 decode when
                // unpacking.
                int wireByteLength = wireBytes.Length + 1;
                __destination[__index++] = (byte)(wireByteLength >> 24);
                __destination[__index++] = (byte)(wireByteLength >> 16);
                __destination[__index++] = (byte)(wireByteLength >> 8);
                __destination[__index++] = (byte)(wireByteLength);

                // Copy string wire bytes to buffer and update index.
                wireBytes.CopyTo(__destination, __index);
                __index += wireBytes.Length;

                // C# strings are not null terminated, so write a final 0.
                __destination[__index++] = 0;
            }

            // group, offset and stride follow as big-endian 32-bit values with no padding.
            __destination[__index++] = (byte)(group >> 24);
            __destination[__index++] = (byte)(group >> 16);
            __destination[__index++] = (byte)(group >> 8);
            __destination[__index++] = (byte)group;
            __destination[__index++] = (byte)(offset >> 24);
            __destination[__index++] = (byte)(offset >> 16);
            __destination[__index++] = (byte)(offset >> 8);
            __destination[__index++] = (byte)offset;
            __destination[__index++] = (byte)(stride >> 24);
            __destination[__index++] = (byte)(stride >> 16);
            __destination[__index++] = (byte)(stride >> 8);
            __destination[__index++] = (byte)stride;
            __PackHelper1(item, __destination, ref __index);
        }

        /// <summary>
        /// Writes every field, with items as an array of their own JSON objects; unlike the wire
        /// form, the name carries no length or terminator.
        /// </summary>
        public System.Text.Json.Nodes.JsonNode ToJson() {
            return new System.Text.Json.Nodes.JsonObject {
                { "name", (System.Text.Json.Nodes.JsonNode)name },
                { "group", (System.Text.Json.Nodes.JsonNode)group },
                { "offset", (System.Text.Json.Nodes.JsonNode)offset },
                { "stride", (System.Text.Json.Nodes.JsonNode)stride },
                { "item", __ToJsonHelper1(item) }
            };
        }

        /// <summary>
        /// Reads all five keys; the item entries are appended to the current list.
        /// </summary>
        public void FromJson(System.Text.Json.Nodes.JsonNode jvalue) {
            name = (string)jvalue["name"];
            group = (uint)jvalue["group"];
            offset = (uint)jvalue["offset"];
            stride = (uint)jvalue["stride"];
            __FromJsonHelper1(jvalue["item"], item);
        }

        private System.Text.Json.Nodes.JsonNode __ToJsonHelper1(System.Collections.Generic.List<ItemClass> __member) {
            System.Text.Json.Nodes.JsonArray __jArray = new System.Text.Json.Nodes.JsonArray();
            foreach (ItemClass __memArrayElement in __member) {
                __jArray.Add(__memArrayElement.ToJson());
            }

            return __jArray;
        }

        private void __FromJsonHelper1(System.Text.Json.Nodes.JsonNode jvalue, System.Collections.Generic.List<ItemClass> __l) {
            foreach (System.Text.Json.Nodes.JsonNode jElement in (System.Text.Json.Nodes.JsonArray)jvalue) {
                ItemClass element = new ItemClass();
                element.FromJson(jElement);
                __l.Add(element);
            }
        }

        /// <summary>
        /// Compares the name by ordinal string equality, then the three numbers, then the items in
        /// order. The argument must be a CoefSetClass, since the cast throws otherwise.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
            if (__otherObj == null) {
                return false;
            }

            CoefSetClass otherstuct = (CoefSetClass)__otherObj;
            if (this.name != otherstuct.name) {
                return false;
            }

            if (this.group != otherstuct.group) {
                return false;
            }

            if (this.offset != otherstuct.offset) {
                return false;
            }

            if (this.stride != otherstuct.stride) {
                return false;
            }

            if (!__CompareHelper1(item, otherstuct.item)) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Counts 4 for the count prefix plus each item's WireByteSize.
        /// </summary>
        private int __MemberSizeHelper1(System.Collections.Generic.List<ItemClass> __member) {
            int size = 4;
            foreach (ItemClass __memArrayElement in __member) {
                size += __memArrayElement.WireByteSize;
            }

            return size;
        }

        /// <summary>
        /// Reads the count and unpacks each ItemClass up to the record's limit, appending each one.
        /// It fails if the count prefix does not fit, if the limit is reached before all counted
        /// items are read, or if an item fails to unpack.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit,
            System.Collections.Generic.List<ItemClass> __sequenceList) {
            if (__currentIndex + 4 <= __indexLimit) {
                uint elementCount = (uint)((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) |
                                         __wireBytes[__currentIndex + 3]);
                __currentIndex += 4;
                for (uint itemCount = 0; itemCount < elementCount; itemCount++) {
                    ItemClass element = new ItemClass();
                    if (__currentIndex == __indexLimit) {
                        return false;
                    }

                    if (!element.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) {
                        return false;
                    }

                    __sequenceList.Add(element);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Writes the count big-endian, then each item packed with its own size prefix.
        /// </summary>
        private void __PackHelper1(System.Collections.Generic.List<ItemClass> __member, byte[] __destination, ref int __index) {
            int __elementCount = __member.Count;
            __destination[__index++] = (byte)(__elementCount >> 24);
            __destination[__index++] = (byte)(__elementCount >> 16);
            __destination[__index++] = (byte)(__elementCount >> 8);
            __destination[__index++] = (byte)__elementCount;
            foreach (ItemClass __memArrayElement in __member) {
                __memArrayElement.PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>
        /// Requires the same length and the same order, comparing each pair with
        /// ItemClass.ValueEquals.
        /// </summary>
        private bool __CompareHelper1(System.Collections.Generic.IEnumerable<ItemClass> __item1, System.Collections.Generic.IEnumerable<ItemClass> __item2) {
            using var element1 = __item1.GetEnumerator();
            using var element2 = __item2.GetEnumerator();
            while (element1.MoveNext()) {
                if (!element2.MoveNext()) {
                    return false;
                }

                if (!element1.Current.ValueEquals(element2.Current)) {
                    return false;
                }
            }

            if (element2.MoveNext()) {
                return false;
            }

            return true;
        }
    }
}
