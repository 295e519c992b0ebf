/*
 * Holds three text fields, two lists of nested records and a 16-bit device number, and converts
 * them to and from a big-endian wire form and a JSON object. The wire form is a 4-byte total size
 * and three length-prefixed, null-terminated UTF-8 strings. Next comes each list as a 4-byte count
 * followed by its elements' own packed bytes, and last the 2-byte device number. WireByteSize,
 * built with the member size helpers, must match what the private PackWireBytes writes, because
 * the public packers take both the buffer size and the size header from it. Unpacking reads in the
 * same order, appends into the existing lists through the unpack helpers, and accepts a struct
 * that ends early after any field, leaving later fields untouched.
 */
namespace Welvitec.CmdPipe.BOA2.SmallDataStore
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Text.Json;
    using System.Text.Json.Nodes;

    using Welvitec.CmdPipe.BOA2.BOA;

    public sealed class SettableSystemInfo : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private String primarySystemID;
        private String secondarySystemID;
        private String systemDescription;
        /// <summary>
        /// Both lists are readonly and handed out directly. Unpacking and FromJson add to them
        /// rather than replacing them, so entries already present are kept.
        /// </summary>
        private readonly List<PartitionFingerprint> partitionFingerprints;
        private readonly List<AssignedExpander> expanders;
        private UInt16 deviceID;

        public SettableSystemInfo()
        {
            this.primarySystemID = String.Empty;
            this.secondarySystemID = String.Empty;
            this.systemDescription = String.Empty;
            this.partitionFingerprints = new List<PartitionFingerprint>();
            this.expanders = new List<AssignedExpander>();
            this.deviceID = (UInt16)0;
        }

        public String PrimarySystemID { get => primarySystemID; set => primarySystemID = value; }

        public String SecondarySystemID { get => secondarySystemID; set => secondarySystemID = value; }

        public String SystemDescription { get => systemDescription; set => systemDescription = value; }

        public List<PartitionFingerprint> PartitionFingerprints => partitionFingerprints;

        public List<AssignedExpander> Expanders => expanders;

        public UInt16 DeviceID { get => deviceID; set => deviceID = value; }

        public int WireByteSize
        {
            get
            {
                // 6 is the 4-byte size header plus the 2-byte deviceID. Each string adds its UTF-8
                // bytes plus 4 for the length and 1 for the terminator; each list adds 4 for its
                // count plus its elements. With empty strings and empty lists the size is 6 + 5 +
                // 5 + 5 + 4 + 4 = 29.
                return (6 + (Encoding.UTF8.GetBytes(this.PrimarySystemID).Length + 5) + (Encoding.UTF8.GetBytes(this.SecondarySystemID).Length + 5) + (Encoding.UTF8.GetBytes(this.SystemDescription).Length + 5) + this.__MemberSizeHelper1(this.partitionFingerprints) + this.__MemberSizeHelper2(this.expanders)); 
            }
        }

        public bool SizeIsConstant => false;

        public Type ValueType()
        {
             return typeof(Welvitec.CmdPipe.BOA2.SmallDataStore.SettableSystemInfo);
        }

        public object AsValue()
        {
            return this;
        }

        public bool UnpackWireBytes(Byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Reads one struct from __index without passing __indexLimit. On success __index jumps to
        /// the struct's end given by its size header, skipping any unknown trailing bytes; on
        /// failure __index is unchanged, though fields and list entries already read remain.
        /// </summary>
        public bool UnpackWireBytes(Byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __structSize = 0;
            bool __success = __currentIndex + 4 <= __indexLimit;
            if (__success)
            {
                __structSize = (int)__wireBytes[__currentIndex] << 24 |
                        (int)__wireBytes[__currentIndex + 1] << 16 |
                        (int)__wireBytes[__currentIndex + 2] << 8 |
                        (int)__wireBytes[__currentIndex + 3];
            
                __currentIndex += 4;
                // A size of 4 or less holds no field, and a size past the limit means the buffer
                // is cut short.
                if (__structSize <= 4 || ((__index + __structSize) > __indexLimit)) 
                    __success = false;
                else 
                {
                    // Narrows the limit to this struct's own end, so nested list elements cannot
                    // read beyond it either.
                    __indexLimit = __index + __structSize;

                    // With fewer than 4 bytes left, ending exactly at the limit is a success that
                    // keeps all fields as they were; 1 to 3 stray bytes fail.
                    if ((__currentIndex + 4) > __indexLimit) 
                        __success = __currentIndex == __indexLimit;
                    else
                    {
                        // The length counts the terminator, so 3 means two text bytes and a zero
                        // byte.
                        UInt32 primarySystemIDLength = (UInt32)__wireBytes[__currentIndex] << 24 |
                             (UInt32)__wireBytes[__currentIndex + 1] << 16 |
                             (UInt32)__wireBytes[__currentIndex + 2] << 8 |
                             (UInt32)__wireBytes[__currentIndex + 3];
                        __currentIndex += 4;

                        // The int plus UInt32 sum is a long, so a huge length cannot wrap past
                        // this check.
                        if ((__currentIndex + primarySystemIDLength) > __indexLimit) 
                            __success = false;
                        else
                        {
                            // The terminator byte is dropped; a length of 0 or 1 gives an empty
                            // string.
                            if (primarySystemIDLength > 1)
                                this.primarySystemID =  Encoding.UTF8.GetString(__wireBytes, __currentIndex, (Int32)primarySystemIDLength - 1);
                            else
                                this.primarySystemID =  String.Empty;

                            __currentIndex += (int)primarySystemIDLength;

                            // The same early-end rule is applied before each later field: ending
                            // exactly here keeps the remaining strings, the lists and deviceID
                            // unchanged.
                            if ((__currentIndex + 4) > __indexLimit) 
                                __success = __currentIndex == __indexLimit;
                            else
                            {
                                UInt32 secondarySystemIDLength = (UInt32)__wireBytes[__currentIndex] << 24 |
                                     (UInt32)__wireBytes[__currentIndex + 1] << 16 |
                                     (UInt32)__wireBytes[__currentIndex + 2] << 8 |
                                     (UInt32)__wireBytes[__currentIndex + 3];
                                __currentIndex += 4;

                                if ((__currentIndex + secondarySystemIDLength) > __indexLimit) 
                                    __success = false;
                                else
                                {
                                    if (secondarySystemIDLength > 1)
                                        this.secondarySystemID =  Encoding.UTF8.GetString(__wireBytes, __currentIndex, (Int32)secondarySystemIDLength - 1);
                                    else
                                        this.secondarySystemID =  String.Empty;

                                    __currentIndex += (int)secondarySystemIDLength;

                                    if ((__currentIndex + 4) > __indexLimit) 
                                        __success = __currentIndex == __indexLimit;
                                    else
                                    {
                                        UInt32 systemDescriptionLength = (UInt32)__wireBytes[__currentIndex] << 24 |
                                             (UInt32)__wireBytes[__currentIndex + 1] << 16 |
                                             (UInt32)__wireBytes[__currentIndex + 2] << 8 |
                                             (UInt32)__wireBytes[__currentIndex + 3];
                                        __currentIndex += 4;

                                        if ((__currentIndex + systemDescriptionLength) > __indexLimit) 
                                            __success = false;
                                        else
                                        {
                                            if (systemDescriptionLength > 1)
                                                this.systemDescription =  Encoding.UTF8.GetString(__wireBytes, __currentIndex, (Int32)systemDescriptionLength - 1);
                                            else
                                                this.systemDescription =  String.Empty;

                                            __currentIndex += (int)systemDescriptionLength;

                                            // Ending right after the description, or right after
                                            // partitionFingerprints, is a success that leaves
                                            // later members unchanged. A list helper fails when
                                            // fewer than 4 bytes remain for its count or when one
                                            // of its elements does not unpack.
                                            if ((__currentIndex == __indexLimit))
                                                __success = true;
                                            else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, partitionFingerprints))
                                                __success = false;
                                            else if ((__currentIndex == __indexLimit))
                                                __success = true;
                                            else if (!__UnpackHelper2(__wireBytes, ref __currentIndex, __indexLimit, expanders))
                                                __success = false;
                                            else if((__currentIndex + 2) > __indexLimit) 
                                                __success = __currentIndex == __indexLimit;
                                            else
                                            {
                                                // deviceID needs only 2 bytes, which is why its
                                                // check is for 2 rather than 4; the high byte comes
                                                // first.
                                                this.deviceID = (UInt16)((int)__wireBytes[__currentIndex] << 8 |
                                                                               (int)__wireBytes[__currentIndex + 1]);
                                                __currentIndex += 2;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                    }
                }

            }

            if (__success) 
                __index = __index + __structSize;
            return __success;
        }

        /// <summary>
        /// Allocates exactly WireByteSize bytes, so the result holds only this struct.
        /// </summary>
        public Byte[] PackWireBytes()
        {
            int __packStructSize = this.WireByteSize;
            Byte[] __destination = new Byte[__packStructSize];
            int __index = 0;
            PackWireBytes(__destination, ref __index, __packStructSize);
            return __destination;
        }

        /// <summary>
        /// The caller's buffer needs WireByteSize free bytes from __index; __index ends just past
        /// the written struct.
        /// </summary>
        public void PackWireBytes(Byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, this.WireByteSize);
        }

        /// <summary>
        /// The size header written first is the passed value, so it must equal the bytes the fields
        /// below take.
        /// </summary>
        private void PackWireBytes(Byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (Byte)((int)__structSize >> 24);
            __destination[__index++] = (Byte)((int)__structSize >> 16);
            __destination[__index++] = (Byte)((int)__structSize >>  8);
            __destination[__index++] = (Byte)((int)__structSize);
            // Each string is written as its length (text bytes plus 1), the text, then a zero
            // terminator that unpacking strips off.
            Byte[] __stringBytes = Encoding.UTF8.GetBytes(this.primarySystemID);
            int __stringLen = 1 + __stringBytes.Length;
            __destination[__index++] = (Byte)((int)__stringLen >> 24);
            __destination[__index++] = (Byte)((int)__stringLen >> 16);
            __destination[__index++] = (Byte)((int)__stringLen >>  8);
            __destination[__index++] = (Byte)((int)__stringLen);
            __stringBytes.CopyTo(__destination, __index);
            __index += (int)__stringBytes.Length;
            __destination[__index++] = (Byte)0;

            __stringBytes = Encoding.UTF8.GetBytes(this.secondarySystemID);
            __stringLen = 1 + __stringBytes.Length;
            __destination[__index++] = (Byte)((int)__stringLen >> 24);
            __destination[__index++] = (Byte)((int)__stringLen >> 16);
            __destination[__index++] = (Byte)((int)__stringLen >>  8);
            __destination[__index++] = (Byte)((int)__stringLen);
            __stringBytes.CopyTo(__destination, __index);
            __index += (int)__stringBytes.Length;
            __destination[__index++] = (Byte)0;

            __stringBytes = Encoding.UTF8.GetBytes(this.systemDescription);
            __stringLen = 1 + __stringBytes.Length;
            __destination[__index++] = (Byte)((int)__stringLen >> 24);
            __destination[__index++] = (Byte)((int)__stringLen >> 16);
            __destination[__index++] = (Byte)((int)__stringLen >>  8);
            __destination[__index++] = (Byte)((int)__stringLen);
            __stringBytes.CopyTo(__destination, __index);
            __index += (int)__stringBytes.Length;
            __destination[__index++] = (Byte)0;
            // The lists go after the three strings and before deviceID, the order in which
            // unpacking reads them.
            __PackHelper1(partitionFingerprints, __destination, ref __index);
            __PackHelper2(expanders, __destination, ref __index);
            __destination[__index++] = (Byte)(deviceID >> 8);
            __destination[__index++] = (Byte)(deviceID);
        }

        public JsonNode ToJson()
        {
            return new JsonObject 
            {
                { "primarySystemID", this.primarySystemID },
                { "secondarySystemID", this.secondarySystemID },
                { "systemDescription", this.systemDescription },
                { "partitionFingerprints", this.__ToJsonHelper1(this.partitionFingerprints) },
                { "expanders", this.__ToJsonHelper2(this.expanders) },
                { "deviceID", this.deviceID }
            };
        }

        /// <summary>
        /// The lists are appended to rather than cleared, so entries already held come before those
        /// taken from the JSON.
        /// </summary>
        public void FromJson(JsonNode jvalue)
        {
            this.primarySystemID = (String)jvalue["primarySystemID"];
            this.secondarySystemID = (String)jvalue["secondarySystemID"];
            this.systemDescription = (String)jvalue["systemDescription"];
            this.__FromJsonHelper1(jvalue["partitionFingerprints"], partitionFingerprints);
            this.__FromJsonHelper2(jvalue["expanders"], expanders);
            this.deviceID = (UInt16)jvalue["deviceID"];
        }

        /// <summary>
        /// Builds a JSON array in list order, with each entry produced by the element's own ToJson.
        /// </summary>
        private JsonNode __ToJsonHelper1(List<PartitionFingerprint> __member)
        {
            JsonArray __jsonArray= new JsonArray();
            foreach (PartitionFingerprint __e in __member)
            {
                __jsonArray.Add(__e.ToJson());
            }

            return __jsonArray;
        }
        /// <summary>
        /// Same as __ToJsonHelper1, for the expander list.
        /// </summary>
        private JsonNode __ToJsonHelper2(List<AssignedExpander> __member)
        {
            JsonArray __jsonArray= new JsonArray();
            foreach (AssignedExpander __e in __member)
            {
                __jsonArray.Add(__e.ToJson());
            }

            return __jsonArray;
        }
        /// <summary>
        /// Casts the node to a JsonArray and appends one new element per array entry, each filled
        /// by its own FromJson.
        /// </summary>
        private void __FromJsonHelper1(JsonNode jvalue, List<PartitionFingerprint> __l)
        {
            foreach (JsonNode __j in (JsonArray)jvalue)
            {
                PartitionFingerprint __o = new PartitionFingerprint(); 
                __o.FromJson(__j);
                __l.Add(__o);
            }
        }
        /// <summary>
        /// Same as __FromJsonHelper1, for the expander list.
        /// </summary>
        private void __FromJsonHelper2(JsonNode jvalue, List<AssignedExpander> __l)
        {
            foreach (JsonNode __j in (JsonArray)jvalue)
            {
                AssignedExpander __o = new AssignedExpander(); 
                __o.FromJson(__j);
                __l.Add(__o);
            }
        }

        /// <summary>
        /// Strings compare by ordinal value, and lists must match in length, order and each
        /// element's ValueEquals. The direct cast throws InvalidCastException for an argument of
        /// another type.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) return false;

            Welvitec.CmdPipe.BOA2.SmallDataStore.SettableSystemInfo __o = (Welvitec.CmdPipe.BOA2.SmallDataStore.SettableSystemInfo)__otherObj;

            if (primarySystemID != __o.primarySystemID) return false;
            if (secondarySystemID != __o.secondarySystemID) return false;
            if (systemDescription != __o.systemDescription) return false;
            if (!__CompareHelper1(this.partitionFingerprints, __o.partitionFingerprints)) return false;
            if (!__CompareHelper2(this.expanders, __o.expanders)) return false;
            if (deviceID != __o.deviceID) return false;
            return true;
        }

        /// <summary>
        /// 4 bytes for the count that __PackHelper1 writes, plus each element's WireByteSize; an
        /// empty list takes 4.
        /// </summary>
        private int __MemberSizeHelper1(List<PartitionFingerprint> __member)
        {
            int __size = 4;
            foreach (PartitionFingerprint __e in __member)
            {
                __size += __e.WireByteSize;
            }

            return __size;
        }
        /// <summary>
        /// Same sum as __MemberSizeHelper1, for the expander list.
        /// </summary>
        private int __MemberSizeHelper2(List<AssignedExpander> __member)
        {
            int __size = 4;
            foreach (AssignedExpander __e in __member)
            {
                __size += __e.WireByteSize;
            }

            return __size;
        }
        /// <summary>
        /// Reads a 4-byte count, then that many elements, appending each one to __sequenceList as
        /// soon as it unpacks. On failure, elements already appended stay in the list. Returns
        /// false when fewer than 4 bytes remain for the count.
        /// </summary>
        private bool __UnpackHelper1(Byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<PartitionFingerprint> __sequenceList)
        {
            uint __sequenceSize;

            if ((__currentIndex + 4) <= __indexLimit) {

                __sequenceSize = (uint)__wireBytes[__currentIndex] << 24 |
                    (uint)__wireBytes[__currentIndex + 1] << 16 |
                    (uint)__wireBytes[__currentIndex + 2] << 8 |
                    (uint)__wireBytes[__currentIndex + 3];
            
                __currentIndex += 4;

                // The int counter is compared with the uint count as a long; a count of zero reads
                // no elements and returns true.
                for(int __i = 0; __i < __sequenceSize; __i++) {
                    PartitionFingerprint __e = new PartitionFingerprint();

                    // Running out of bytes before all counted elements are read is a failure,
                    // unlike the early-end rule used for plain fields.
                    if (__currentIndex == __indexLimit) 
                        return false;

                    if (!__e.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) 
                        return false;

                    __sequenceList.Add(__e);
                }

                return true;
            }
            return false;
        }
        /// <summary>
        /// Same steps as __UnpackHelper1, for expander elements.
        /// </summary>
        private bool __UnpackHelper2(Byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<AssignedExpander> __sequenceList)
        {
            uint __sequenceSize;

            if ((__currentIndex + 4) <= __indexLimit) {

                __sequenceSize = (uint)__wireBytes[__currentIndex] << 24 |
                    (uint)__wireBytes[__currentIndex + 1] << 16 |
                    (uint)__wireBytes[__currentIndex + 2] << 8 |
                    (uint)__wireBytes[__currentIndex + 3];
            
                __currentIndex += 4;

                for(int __i = 0; __i < __sequenceSize; __i++) {
                    AssignedExpander __e = new AssignedExpander();

                    if (__currentIndex == __indexLimit) 
                        return false;

                    if (!__e.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) 
                        return false;

                    __sequenceList.Add(__e);
                }

                return true;
            }
            return false;
        }
        /// <summary>
        /// Writes the element count as 4 big-endian bytes, then lets each element pack itself and
        /// advance __index. The bytes written must equal __MemberSizeHelper1's result.
        /// </summary>
        private void __PackHelper1(List<PartitionFingerprint> __member, Byte[] __destination, ref int __index)
        {
            int sz = __member.Count;
            __destination[__index++] = (Byte)((int)sz >> 24);
            __destination[__index++] = (Byte)((int)sz >> 16);
            __destination[__index++] = (Byte)((int)sz >>  8);
            __destination[__index++] = (Byte)((int)sz);

            foreach (PartitionFingerprint __e in __member) 
            {
                __e.PackWireBytes(__destination, ref __index);
            }
        }
        /// <summary>
        /// Same as __PackHelper1, for the expander list.
        /// </summary>
        private void __PackHelper2(List<AssignedExpander> __member, Byte[] __destination, ref int __index)
        {
            int sz = __member.Count;
            __destination[__index++] = (Byte)((int)sz >> 24);
            __destination[__index++] = (Byte)((int)sz >> 16);
            __destination[__index++] = (Byte)((int)sz >>  8);
            __destination[__index++] = (Byte)((int)sz);

            foreach (AssignedExpander __e in __member) 
            {
                __e.PackWireBytes(__destination, ref __index);
            }
        }
        /// <summary>
        /// Walks both sequences in step. It returns false when one runs out before the other or
        /// when any pair fails ValueEquals, so equal lists need the same length and order; two
        /// empty lists are equal.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<PartitionFingerprint> __item1, IEnumerable<PartitionFingerprint> __item2)
        {
            using IEnumerator<PartitionFingerprint> __e1 = __item1.GetEnumerator();
            using IEnumerator<PartitionFingerprint> __e2 = __item2.GetEnumerator();
            while (__e1.MoveNext()) {
                if (!__e2.MoveNext()) return false;
                if (!__e1.Current.ValueEquals(__e2.Current)) return false;
            }

            if (__e2.MoveNext()) return false;
            return true;
        }
        /// <summary>
        /// Same comparison as __CompareHelper1, for expander lists.
        /// </summary>
        private bool __CompareHelper2(IEnumerable<AssignedExpander> __item1, IEnumerable<AssignedExpander> __item2)
        {
            using IEnumerator<AssignedExpander> __e1 = __item1.GetEnumerator();
            using IEnumerator<AssignedExpander> __e2 = __item2.GetEnumerator();
            while (__e1.MoveNext()) {
                if (!__e2.MoveNext()) return false;
                if (!__e1.Current.ValueEquals(__e2.Current)) return false;
            }

            if (__e2.MoveNext()) return false;
            return true;
        }
    }
}
