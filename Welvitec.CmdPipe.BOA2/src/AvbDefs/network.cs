/*
 * Defines five records that each convert between objects, a big-endian binary wire form and JSON,
 * and that compare themselves field by field. Every wire form starts with a 4-byte total length
 * that counts itself. Unpacking reads that header, rejects it if it is too small or runs past the
 * caller's limit, then narrows the limit to it. It reads fields in declared order, and a record
 * that stops at a field boundary is accepted with the missing fields left as they were. Finally it
 * advances the caller's index by the declared length. Packing writes WireByteSize as the header,
 * then the fields in the same order, so the caller's buffer must have that many bytes free.
 */
namespace Welvitec.CmdPipe.BOA2.AvbDefs
{
    using System;
    using System.Collections.Generic;
    using Welvitec.CmdPipe.BOA2;
    using System.Text.Json.Nodes;
    using System.Text;

    /// <summary>
    /// Wire layout: 4-byte length header, 4-byte subtype, 2-byte stream handle, 4-byte item count,
    /// then 4 bytes per item, all high byte first. The length varies with the item count, so the
    /// header carries the real size and SizeIsConstant is false.
    /// </summary>
    public sealed class ListenerStreamEvent : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// These fields are only written by the setters, by a successful or partial unpack, and by
        /// FromJson.
        /// </summary>
        ListenerStreamEventSubType eventSubType;
        UInt16 streamHandle;
        /// <summary>
        /// The list is created once and never replaced. Unpack and FromJson clear and refill it in
        /// place, so a reference taken from EventData stays tied to this object.
        /// </summary>
        List<uint> eventData;

        /// <summary>
        /// Defaults apply until a setter, unpack or FromJson changes them. A wire record that ends
        /// early leaves these values, or whatever the last unpack stored, in the unread fields.
        /// </summary>
        public ListenerStreamEvent() 
        {
            this.eventSubType = ListenerStreamEventSubType.LS_STREAM_ESTABLISHED;
            this.streamHandle = 0;
            this.eventData = new List<uint>();
        }

        public ListenerStreamEventSubType EventSubType
        {
            get { return this.eventSubType; }
            set { this.eventSubType = value;}
        }

        public UInt16 StreamHandle
        {
            get { return this.streamHandle; }
            set { this.streamHandle = value;}
        }

        /// <summary>
        /// This is the live list with no setter. Items added or removed by a caller change what
        /// WireByteSize reports and what the next pack writes.
        /// </summary>
        public List<uint> EventData
        {
            get { return this.eventData; }
        }

        /// <summary>
        /// The 10 covers the header (4), the subtype (4) and the handle (2). For example, three
        /// items give 10 + 4 + 3 * 4 = 26 bytes.
        /// </summary>
        public Int32 WireByteSize
        {
            get {
                Int32 totalLength = 10;   // sum of the constant field sizes
                totalLength += 4;   // Number of items in the sequence
                totalLength += 4 * this.eventData.Count;   // variable length portion of sequence eventData
                return totalLength;
            }
        }

        public Boolean SizeIsConstant {
            get {
                return false;
            }
        }

        /// <summary>
        /// Reports this class as the value type. AsValue below hands back this same instance, so
        /// changes through either reference are shared.
        /// </summary>
        public Type ValueType()
        {
            return typeof(ListenerStreamEvent);
        }

        public Object AsValue()
        {
            return (Object)this;
        }

        /// <summary>
        /// Unpacks from offset 0, bounded by the whole array. The advanced index is thrown away, so
        /// bytes after the declared length are ignored rather than reported.
        /// </summary>
        public bool UnpackWireBytes(Byte[] __wireBytes)
        {
            int __index = 0;
            return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Reads only inside [__index, __indexLimit). On success it returns true and moves __index
        /// past the declared record length. On failure __index is unchanged, but any fields already
        /// decoded stay overwritten.
        /// </summary>
        public bool UnpackWireBytes(Byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __size = 0;
            // At least 4 bytes are needed for the length header. With fewer, nothing is read and
            // false is returned.
            bool __success = __currentIndex + 4 <= __indexLimit;
            
            if (__success) {
                // Combines four bytes high byte first. Each byte is promoted to int before the
                // shift, then cast to UInt32.
                UInt32 __structSize = unchecked(
                    ((UInt32)(__wireBytes[__currentIndex + 0] << 24)) |
                    ((UInt32)(__wireBytes[__currentIndex + 1] << 16)) |
                    ((UInt32)(__wireBytes[__currentIndex + 2] <<  8)) |
                    ((UInt32)(__wireBytes[__currentIndex + 3]      )));
                __currentIndex += 4;
                
                // A header with its top bit set turns negative here and fails the check below, as
                // does a header of 4 or less, which could hold no field. For example, with index
                // 10, size 26 and limit 30, 10 + 26 = 36 > 30, so unpacking fails.
                __size = (int)__structSize;
                if ((__size <= 4) || ((__index + __size) > __indexLimit)) { // check for invalid size or sizes past the length of array
                    __success = false;
                }
                
                else {
                    if ((__size > 4) /* vestigal */) {
                        // The limit is cut to the declared end, so field reads cannot run into
                        // whatever follows this record in the buffer.
                        __indexLimit = __index + __size;
                    } 
                
                    // If the next field does not fit, the record is accepted only when it ends
                    // exactly at a field boundary. The unread fields keep their current values. A
                    // field cut part way makes the unpack fail.
                    if (__currentIndex + 4 > __indexLimit) {
                        __success = __currentIndex == __indexLimit;
                    }
                    else {
                        // The raw number is cast to the enum unchecked. It is not checked against
                        // the defined members, so any 32-bit value is stored.
                        this.eventSubType = (ListenerStreamEventSubType)unchecked(
                            ((UInt32)(__wireBytes[__currentIndex + 0] << 24)) |
                            ((UInt32)(__wireBytes[__currentIndex + 1] << 16)) |
                            ((UInt32)(__wireBytes[__currentIndex + 2] <<  8)) |
                            ((UInt32)(__wireBytes[__currentIndex + 3]      )));
                        __currentIndex += 4;
                        
                        if (__currentIndex + 2 > __indexLimit) {
                            __success = __currentIndex == __indexLimit;
                        }
                        else {
                            this.streamHandle = (UInt16)unchecked(
                                ((UInt16)(__wireBytes[__currentIndex + 0] <<  8)) |
                                ((UInt16)(__wireBytes[__currentIndex + 1]      )));
                            __currentIndex += 2;
                            
                            // A record that ends right after the handle is accepted. eventData is
                            // not touched on this path, so it keeps the items it held before.
                            if (__currentIndex == __indexLimit) {
                                __success = true;
                            }
                            else if (!this.__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, this.eventData)) {
                                __success = false;
                            }
                        }
                    }
                }
            }

            if (__success) {
                // The index advances by the declared size, not by the bytes consumed, so extra
                // bytes inside the declared length are skipped. For example, a header of 30 with
                // 26 bytes of known fields moves the index by 30.
                __index = __index + __size;
            }

            return __success;
        }


        /// <summary>
        /// WireByteSize is read once and used both to size the buffer and as the header value, so
        /// the two always agree.
        /// </summary>
        public Byte[] PackWireBytes()
        {
            int __length = this.WireByteSize;
            Byte[] __wireBytes = new Byte[__length];
            int __index = 0;
            this.PackWireBytes(__wireBytes, ref __index, __length);
            return __wireBytes;
        }

        /// <summary>
        /// Writes at __index into the caller's buffer and leaves __index just past the record. The
        /// buffer needs WireByteSize free bytes from __index. With less, an array write throws part
        /// way and leaves a partial record behind.
        /// </summary>
        public void PackWireBytes(Byte[] __destination, ref int __index)
        {
            this.PackWireBytes(__destination, ref __index, this.WireByteSize);
        }

        /// <summary>
        /// Fields are written in the order unpack reads them, high byte first. The subtype is
        /// written as its int value and the handle as two bytes.
        /// </summary>
        private void PackWireBytes(Byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)((__structSize >> 24) & 255);
            __destination[__index++] = (byte)((__structSize >> 16) & 255);
            __destination[__index++] = (byte)((__structSize >>  8) & 255);
            __destination[__index++] = (byte)((__structSize      ) & 255);
            __destination[__index++] = (byte)(((int)(this.eventSubType) >> 24) & 255);
            __destination[__index++] = (byte)(((int)(this.eventSubType) >> 16) & 255);
            __destination[__index++] = (byte)(((int)(this.eventSubType) >>  8) & 255);
            __destination[__index++] = (byte)(((int)(this.eventSubType)      ) & 255);
            __destination[__index++] = (byte)((this.streamHandle >>  8) & 255);
            __destination[__index++] = (byte)((this.streamHandle      ) & 255);
            // The count written here is the list size at this moment. It must equal the count
            // WireByteSize used, so the list must not change between the size being taken and this
            // write.
            this.__PackHelper1(this.eventData, __destination, ref __index);
        }

        /// <summary>
        /// The subtype is written as its enum name; ToString gives the number for an undefined
        /// value. The handle is written as a number and the items as a JSON array.
        /// </summary>
        public JsonNode ToJson()
        {
            var jvalue = new JsonObject {
                { "eventSubType", this.eventSubType.ToString() },
                { "streamHandle", this.streamHandle },
                { "eventData", __ToJsonHelper1(this.eventData) }
            };
            return jvalue;
        }

        public void FromJson(JsonNode jvalue)
        {
            // Enum.Parse accepts a member name or a numeric string, so both forms ToJson can
            // produce are read back. A name that matches no member makes it throw.
            this.eventSubType = Enum.Parse<ListenerStreamEventSubType>(jvalue["eventSubType"].ToString());
            this.streamHandle = ((UInt16)jvalue["streamHandle"]);
            // eventData is cleared first, so it holds only the parsed items.
            this.eventData.Clear();
            this.__FromJsonHelper1(jvalue["eventData"], this.eventData);
        }

        /// <summary>
        /// Copies each item into a new array in list order.
        /// </summary>
        private JsonNode __ToJsonHelper1(List<uint> __member)
        {
            var jarray = new JsonArray();
            foreach (var item in __member) {
                jarray.Add(item);
            }
            return jarray;
        }

        /// <summary>
        /// Each element is cast to UInt32 and appended. The target list is not cleared here, so the
        /// caller clears it first.
        /// </summary>
        private void __FromJsonHelper1(JsonNode jvalue, List<uint> __l)
        {
            var jarray = (JsonArray)jvalue;
            foreach (var n in jarray) {
                __l.Add((UInt32)n);
            }
        }

        /// <summary>
        /// Compares subtype, handle and items in that order, stopping at the first difference. A
        /// null argument gives false. An object of another implementing class makes the cast throw
        /// InvalidCastException instead of returning false.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) {
                return false;
            }

            ListenerStreamEvent __other = (ListenerStreamEvent)__otherObj;

            if (this.eventSubType != __other.eventSubType) {
                return false;
            }
            if (this.streamHandle != __other.streamHandle) {
                return false;
            }
            if (!this.__CompareHelper1(this.eventData, __other.eventData)) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads a 4-byte count, then that many 4-byte items, stopping at the limit. The list is
        /// cleared only once the count has been read. A failure before that leaves the old items,
        /// and a failure among the items leaves a partial list.
        /// </summary>
        private bool __UnpackHelper1(Byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<uint> __sequenceList)
        {
            bool success = true;
            UInt32 __nLength;

            if (__currentIndex + 4 <= __indexLimit) {
                __nLength = (UInt32)(
                    ((UInt32)(__wireBytes[__currentIndex + 0]) << 24) |
                    ((UInt32)(__wireBytes[__currentIndex + 1]) << 16) |
                    ((UInt32)(__wireBytes[__currentIndex + 2]) << 8) |
                    ((UInt32)(__wireBytes[__currentIndex + 3])));
                __currentIndex += 4;
            
                __sequenceList.Clear();
                // The count comes from the data and is not checked in advance. A count too large
                // for the bytes left ends at the per-item bounds check. For example, a count of
                // 1000 with 8 bytes left adds 2 items and then returns false.
                for (int __i = 0; __i < __nLength; ++__i) {
                    if (__currentIndex + 4 > __indexLimit) {
                        return false;
                    }
                    UInt32 __item = unchecked(
                        ((UInt32)(__wireBytes[__currentIndex + 0]) << 24) |
                        ((UInt32)(__wireBytes[__currentIndex + 1]) << 16) |
                        ((UInt32)(__wireBytes[__currentIndex + 2]) << 8) |
                        ((UInt32)(__wireBytes[__currentIndex + 3])));
                    __currentIndex += 4;
                    
                    __sequenceList.Add(__item);
                }
                
                return success;
            }
            return false;
        }

        /// <summary>
        /// Writes the element count as 4 bytes, then each element as 4 bytes, high byte first.
        /// </summary>
        private void __PackHelper1(List<uint> __member, Byte[] __destination, ref int __index)
        {
            int __numElements = __member.Count;
                __destination[__index++] = (byte)((__numElements >> 24) & 255);
                __destination[__index++] = (byte)((__numElements >> 16) & 255);
                __destination[__index++] = (byte)((__numElements >> 8) & 255);
                __destination[__index++] = (byte)((__numElements) & 255);
            foreach (var value  in __member) {
                __destination[__index++] = (byte)((value >> 24) & 255);
                __destination[__index++] = (byte)((value >> 16) & 255);
                __destination[__index++] = (byte)((value >> 8) & 255);
                __destination[__index++] = (byte)((value) & 255);
            }
        }

        /// <summary>
        /// Steps both sequences together, so unequal lengths in either direction give false. The
        /// last MoveNext catches a longer second sequence. Two empty lists are equal.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<uint> __item1, IEnumerable<uint> __item2)
        {
            using (var i1 = __item1.GetEnumerator())
            using (var i2 = __item2.GetEnumerator()) {
                while (i1.MoveNext()) {
                    // __item2 has fewer elements
                    if (!i2.MoveNext()) {
                        return false;
                    }
                
                    // Items are different
                    if (i1.Current != i2.Current) {
                        return false;
                    }
                }

                return !i2.MoveNext();
            }
        }
    }

    /// <summary>
    /// Wire layout: a 4-byte length header, which is 10 when packed, then 6 raw bytes in array
    /// order. The size is fixed.
    /// </summary>
    public sealed class MacAddress : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// The field is readonly and set to 6 bytes in the constructor, so it always holds 6 bytes.
        /// Unpack writes into it in place rather than replacing it.
        /// </summary>
        private readonly byte[] mac;

        public MacAddress() 
        {
            this.mac = new byte[6];
        }

        /// <summary>
        /// Returns the stored array itself. Assigning its elements changes this object and what it
        /// packs.
        /// </summary>
        public Byte[] Mac
        {
            get { return this.mac; }
        }

        /// <summary>
        /// 4 bytes of header plus the 6-byte array.
        /// </summary>
        public Int32 WireByteSize
        {
            get {
                Int32 totalLength = 10;   // sum of the constant field sizes, including the fixed length array
                return totalLength;
            }
        }

        public Boolean SizeIsConstant {
            get {
                return true;
            }
        }

        public Type ValueType()
        {
            return typeof(MacAddress);
        }

        public Object AsValue()
        {
            return (Object)this;
        }

        public bool UnpackWireBytes(Byte[] __wireBytes)
        {
            int __index = 0;
            return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Same header checks as the other records. Any header larger than 10 that fits the limit
        /// is accepted, and its extra bytes are skipped when the index advances by the declared
        /// size.
        /// </summary>
        public bool UnpackWireBytes(Byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __size = 0;
            bool __success = __currentIndex + 4 <= __indexLimit;
            
            if (__success) {
                UInt32 __structSize = unchecked(
                    ((UInt32)(__wireBytes[__currentIndex + 0] << 24)) |
                    ((UInt32)(__wireBytes[__currentIndex + 1] << 16)) |
                    ((UInt32)(__wireBytes[__currentIndex + 2] <<  8)) |
                    ((UInt32)(__wireBytes[__currentIndex + 3]      )));
                __currentIndex += 4;
                
                __size = (int)__structSize;
                if ((__size <= 4) || ((__index + __size) > __indexLimit)) { // check for invalid size or sizes past the length of array
                    __success = false;
                }
                
                else {
                    // The limit is cut to the declared end before the bytes are copied.
                    if ((__size > 4) /* vestigal */) {
                        __indexLimit = __index + __size;
                    } 
                
                    if (__currentIndex == __indexLimit) {
                        __success = true;
                    }
                    else if (!this.__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, this.mac)) {
                        __success = false;
                    }
                }
            }

            if (__success) {
                __index = __index + __size;
            }

            return __success;
        }


        public Byte[] PackWireBytes()
        {
            int __length = this.WireByteSize;
            Byte[] __wireBytes = new Byte[__length];
            int __index = 0;
            this.PackWireBytes(__wireBytes, ref __index, __length);
            return __wireBytes;
        }

        public void PackWireBytes(Byte[] __destination, ref int __index)
        {
            this.PackWireBytes(__destination, ref __index, this.WireByteSize);
        }

        private void PackWireBytes(Byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)((__structSize >> 24) & 255);
            __destination[__index++] = (byte)((__structSize >> 16) & 255);
            __destination[__index++] = (byte)((__structSize >>  8) & 255);
            __destination[__index++] = (byte)((__structSize      ) & 255);
            this.__PackHelper1(this.mac, __destination, ref __index);
        }

        public JsonNode ToJson()
        {
            var jvalue = new JsonObject {
                { "mac", this.__ToJsonHelper1(this.mac) }
            };
            return jvalue;
        }

        public void FromJson(JsonNode jvalue)
        {
            this.__FromJsonHelper1(jvalue["mac"], this.mac);
        }

        private JsonNode __ToJsonHelper1(Byte[] __member)
        {
            var jobject = new JsonObject();
            return jobject;
        }

        private void __FromJsonHelper1(JsonNode jvalue, Byte[] __l)
        {
        }

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) {
                return false;
            }

            MacAddress __other = (MacAddress)__otherObj;

            if (!this.__CompareHelper1(this.mac, __other.mac)) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Copies 6 bytes one at a time into the target array. If the limit comes first it returns
        /// false after copying the earlier bytes, so mac can end up partly overwritten.
        /// </summary>
        private bool __UnpackHelper1(Byte[] __wireBytes, ref int __currentIndex, int __indexLimit, Byte[] __arrayBeingUnpacked)
        {
            bool success = true;
            int __nLength;

            __nLength = 6;
            for (int __i = 0; __i < __nLength; ++__i) {
                if (__currentIndex >= __indexLimit) {
                    return false;
                }
                __arrayBeingUnpacked[__i] = __wireBytes[__currentIndex++];
            }
            return success;
        }

        /// <summary>
        /// Copies exactly the first 6 bytes of the array, with no length prefix.
        /// </summary>
        private void __PackHelper1(Byte[] __member, Byte[] __destination, ref int __index)
        {
            int __numElements = 6;
            for (int i = 0; i < __numElements; ++i) {
                __destination[__index++] = __member[i];
            }
        }

        /// <summary>
        /// Compares the two arrays byte by byte over the fixed 6 positions.
        /// </summary>
        private bool __CompareHelper1(Byte[] __item1, Byte[] __item2)
        {
            for (int i = 0; i < 6; ++i) {
                if (__item1[i] != __item2[i]) {
                    return false;
                }
            }

            return true;
        }
    }

    /// <summary>
    /// Wire layout: length header, two 4-byte flags, then three strings. Each string is a 4-byte
    /// length, its UTF-8 bytes, and a zero byte, and the length counts that zero byte.
    /// </summary>
    public sealed class NetworkIPConfigType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        private bool autoIPEnabled;
        private bool ipInterfaceEnabled;
        /// <summary>
        /// The strings start empty, and unpack stores an empty string for a length of 0 or 1.
        /// WireByteSize calls Encoding.UTF8.GetByteCount on each string, which throws on null, so
        /// all three must be non-null before packing.
        /// </summary>
        private string ip;
        private string netmask;
        private string gateway;

        public NetworkIPConfigType() 
        {
            this.autoIPEnabled = false;
            this.ipInterfaceEnabled = false;
            this.ip = String.Empty;
            this.netmask = String.Empty;
            this.gateway = String.Empty;
        }

        public bool AutoIPEnabled
        {
            get { return this.autoIPEnabled; }
            set { this.autoIPEnabled = value;}
        }

        public bool IpInterfaceEnabled
        {
            get { return this.ipInterfaceEnabled; }
            set { this.ipInterfaceEnabled = value;}
        }

        public string Ip
        {
            get { return this.ip; }
            set { this.ip = value;}
        }

        public string Netmask
        {
            get { return this.netmask; }
            set { this.netmask = value;}
        }

        public string Gateway
        {
            get { return this.gateway; }
            set { this.gateway = value;}
        }

        public Int32 WireByteSize
        {
            get {
                // The 12 covers the header and the two flags. For example, an ip of 7 UTF-8 bytes,
                // a netmask of 13 and an empty gateway give 12 + (4+7+1) + (4+13+1) + (4+0+1) = 47
                // bytes.
                Int32 totalLength = 12;   // sum of the constant field sizes
                totalLength += 4 + Encoding.UTF8.GetByteCount(this.ip) + 1;    // size and string plus \0
                totalLength += 4 + Encoding.UTF8.GetByteCount(this.netmask) + 1;    // size and string plus \0
                totalLength += 4 + Encoding.UTF8.GetByteCount(this.gateway) + 1;    // size and string plus \0
                return totalLength;
            }
        }

        public Boolean SizeIsConstant {
            get {
                return false;
            }
        }

        public Type ValueType()
        {
            return typeof(NetworkIPConfigType);
        }

        public Object AsValue()
        {
            return (Object)this;
        }

        public bool UnpackWireBytes(Byte[] __wireBytes)
        {
            int __index = 0;
            return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        public bool UnpackWireBytes(Byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __size = 0;
            bool __success = __currentIndex + 4 <= __indexLimit;
            
            if (__success) {
                UInt32 __structSize = unchecked(
                    ((UInt32)(__wireBytes[__currentIndex + 0] << 24)) |
                    ((UInt32)(__wireBytes[__currentIndex + 1] << 16)) |
                    ((UInt32)(__wireBytes[__currentIndex + 2] <<  8)) |
                    ((UInt32)(__wireBytes[__currentIndex + 3]      )));
                __currentIndex += 4;
                
                __size = (int)__structSize;
                if ((__size <= 4) || ((__index + __size) > __indexLimit)) { // check for invalid size or sizes past the length of array
                    __success = false;
                }
                
                else {
                    // The limit is cut to the declared end before any field is read.
                    if ((__size > 4) /* vestigal */) {
                        __indexLimit = __index + __size;
                    } 
                
                    if (__currentIndex + 4 > __indexLimit) {
                        __success = __currentIndex == __indexLimit;
                    }
                    else {
                        // Any nonzero byte among the four makes the flag true, although packing
                        // only ever writes 0 or 1 in the last byte.
                        this.autoIPEnabled = unchecked(
                            (__wireBytes[__currentIndex + 0] != 0) ||
                            (__wireBytes[__currentIndex + 1] != 0) ||
                            (__wireBytes[__currentIndex + 2] != 0) ||
                            (__wireBytes[__currentIndex + 3] != 0));
                        __currentIndex += 4;
                        
                        if (__currentIndex + 4 > __indexLimit) {
                            __success = __currentIndex == __indexLimit;
                        }
                        else {
                            this.ipInterfaceEnabled = unchecked(
                                (__wireBytes[__currentIndex + 0] != 0) ||
                                (__wireBytes[__currentIndex + 1] != 0) ||
                                (__wireBytes[__currentIndex + 2] != 0) ||
                                (__wireBytes[__currentIndex + 3] != 0));
                            __currentIndex += 4;
                            
                            if (__currentIndex + 4 > __indexLimit) {
                                __success = __currentIndex == __indexLimit;
                            }
                            else {
                                // This length counts the string's UTF-8 bytes plus the terminating
                                // zero byte.
                                UInt32 l_ip = unchecked(
                                    ((UInt32)(__wireBytes[__currentIndex + 0] << 24)) |
                                    ((UInt32)(__wireBytes[__currentIndex + 1] << 16)) |
                                    ((UInt32)(__wireBytes[__currentIndex + 2] <<  8)) |
                                    ((UInt32)(__wireBytes[__currentIndex + 3]      )));
                                __currentIndex += 4;
                                
                                // int plus UInt32 is evaluated as long, so a huge length cannot
                                // wrap around and is rejected. A fixed field may be missing at a
                                // boundary, but a string whose bytes do not all fit fails the
                                // whole unpack.
                                if (__currentIndex + l_ip > __indexLimit) {
                                    __success = false;
                                }
                                else {
                                    // The last counted byte is taken as the terminator and skipped
                                    // without checking its value. A length of 2 or more decodes
                                    // length - 1 bytes. A length of 1 gives an empty string, and a
                                    // length of 0 also gives an empty string but consumes no
                                    // bytes.
                                    if (l_ip > 1) {
                                        this.ip = Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)(l_ip - 1));
                                    }
                                    else {
                                        this.ip = String.Empty;
                                    }
                                    
                                    // Skips the full counted length, terminator included, to reach
                                    // the next field.
                                    __currentIndex += (int)l_ip;
                                    
                                    if (__currentIndex + 4 > __indexLimit) {
                                        __success = __currentIndex == __indexLimit;
                                    }
                                    else {
                                        // Read the same way as ip: a length that counts the
                                        // terminator, then the bytes.
                                        UInt32 l_netmask = unchecked(
                                            ((UInt32)(__wireBytes[__currentIndex + 0] << 24)) |
                                            ((UInt32)(__wireBytes[__currentIndex + 1] << 16)) |
                                            ((UInt32)(__wireBytes[__currentIndex + 2] <<  8)) |
                                            ((UInt32)(__wireBytes[__currentIndex + 3]      )));
                                        __currentIndex += 4;
                                        
                                        if (__currentIndex + l_netmask > __indexLimit) {
                                            __success = false;
                                        }
                                        else {
                                            if (l_netmask > 1) {
                                                this.netmask = Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)(l_netmask - 1));
                                            }
                                            else {
                                                this.netmask = String.Empty;
                                            }
                                            
                                            __currentIndex += (int)l_netmask;
                                            
                                            if (__currentIndex + 4 > __indexLimit) {
                                                __success = __currentIndex == __indexLimit;
                                            }
                                            else {
                                                // Read the same way as ip. After the gateway nothing
                                                // else is read, and the index still advances by the
                                                // declared size.
                                                UInt32 l_gateway = unchecked(
                                                    ((UInt32)(__wireBytes[__currentIndex + 0] << 24)) |
                                                    ((UInt32)(__wireBytes[__currentIndex + 1] << 16)) |
                                                    ((UInt32)(__wireBytes[__currentIndex + 2] <<  8)) |
                                                    ((UInt32)(__wireBytes[__currentIndex + 3]      )));
                                                __currentIndex += 4;
                                                
                                                if (__currentIndex + l_gateway > __indexLimit) {
                                                    __success = false;
                                                }
                                                else {
                                                    if (l_gateway > 1) {
                                                        this.gateway = Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)(l_gateway - 1));
                                                    }
                                                    else {
                                                        this.gateway = String.Empty;
                                                    }
                                                    
                                                    __currentIndex += (int)l_gateway;
                                                }
                                                
                                            }
                                            
                                        }
                                        
                                    }
                                    
                                }
                                
                            }
                        
                        }
                    }
                }
            }

            if (__success) {
                __index = __index + __size;
            }

            return __success;
        }


        public Byte[] PackWireBytes()
        {
            int __length = this.WireByteSize;
            Byte[] __wireBytes = new Byte[__length];
            int __index = 0;
            this.PackWireBytes(__wireBytes, ref __index, __length);
            return __wireBytes;
        }

        public void PackWireBytes(Byte[] __destination, ref int __index)
        {
            this.PackWireBytes(__destination, ref __index, this.WireByteSize);
        }

        private void PackWireBytes(Byte[] __destination, ref int __index, int __structSize)
        {
            // The header is the WireByteSize value passed in. The two flags follow as 4-byte
            // big-endian values of 0 or 1.
            __destination[__index++] = (byte)((__structSize >> 24) & 255);
            __destination[__index++] = (byte)((__structSize >> 16) & 255);
            __destination[__index++] = (byte)((__structSize >>  8) & 255);
            __destination[__index++] = (byte)((__structSize      ) & 255);
            __destination[__index++] = (byte)(0);
            __destination[__index++] = (byte)(0);
            __destination[__index++] = (byte)(0);
            __destination[__index++] = (byte)((this.autoIPEnabled == true) ? 1 : 0);
            __destination[__index++] = (byte)(0);
            __destination[__index++] = (byte)(0);
            __destination[__index++] = (byte)(0);
            __destination[__index++] = (byte)((this.ipInterfaceEnabled == true) ? 1 : 0);
            
            // Each string is encoded once here. Its written length is the byte count plus 1, which
            // matches the GetByteCount figure WireByteSize used, as long as the string does not
            // change in between.
            Byte[] ipBytes = Encoding.UTF8.GetBytes(this.ip);
            int l_ipStringSize = ipBytes.Length + 1;    // account for \0
            __destination[__index++] = (byte)((l_ipStringSize >> 24) & 255);
            __destination[__index++] = (byte)((l_ipStringSize >> 16) & 255);
            __destination[__index++] = (byte)((l_ipStringSize >>  8) & 255);
            __destination[__index++] = (byte)((l_ipStringSize      ) & 255);
            // CopyTo throws if the destination has fewer bytes left than the string needs.
            ipBytes.CopyTo(__destination, __index);
            __index += ipBytes.Length;
            // Writes the terminating zero byte that the length above counts.
            __destination[__index++] = 0;
            
            Byte[] netmaskBytes = Encoding.UTF8.GetBytes(this.netmask);
            int l_netmaskStringSize = netmaskBytes.Length + 1;    // account for \0
            __destination[__index++] = (byte)((l_netmaskStringSize >> 24) & 255);
            __destination[__index++] = (byte)((l_netmaskStringSize >> 16) & 255);
            __destination[__index++] = (byte)((l_netmaskStringSize >>  8) & 255);
            __destination[__index++] = (byte)((l_netmaskStringSize      ) & 255);
            netmaskBytes.CopyTo(__destination, __index);
            __index += netmaskBytes.Length;
            __destination[__index++] = 0;
            
            Byte[] gatewayBytes = Encoding.UTF8.GetBytes(this.gateway);
            int l_gatewayStringSize = gatewayBytes.Length + 1;    // account for \0
            __destination[__index++] = (byte)((l_gatewayStringSize >> 24) & 255);
            __destination[__index++] = (byte)((l_gatewayStringSize >> 16) & 255);
            __destination[__index++] = (byte)((l_gatewayStringSize >>  8) & 255);
            __destination[__index++] = (byte)((l_gatewayStringSize      ) & 255);
            gatewayBytes.CopyTo(__destination, __index);
            __index += gatewayBytes.Length;
            __destination[__index++] = 0;
        }

        /// <summary>
        /// All five fields are written as plain JSON booleans and strings under their field names.
        /// </summary>
        public JsonNode ToJson()
        {
            var jvalue = new JsonObject {
                { "autoIPEnabled", this.autoIPEnabled },
                { "ipInterfaceEnabled", this.ipInterfaceEnabled },
                { "ip", this.ip },
                { "netmask", this.netmask },
                { "gateway", this.gateway }
            };
            return jvalue;
        }

        public void FromJson(JsonNode jvalue)
        {
            // Each value is read by an explicit cast. A value of the wrong JSON kind makes the
            // cast throw, and fields set before that point keep their new values.
            this.autoIPEnabled = ((bool)jvalue["autoIPEnabled"]);
            this.ipInterfaceEnabled = ((bool)jvalue["ipInterfaceEnabled"]);
            this.ip = ((string)jvalue["ip"]);
            this.netmask = ((string)jvalue["netmask"]);
            this.gateway = ((string)jvalue["gateway"]);
        }

        /// <summary>
        /// Compares flags, then strings, with string's ordinal value equality. A null argument
        /// gives false, and an object of another class makes the cast throw.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) {
                return false;
            }

            NetworkIPConfigType __other = (NetworkIPConfigType)__otherObj;

            if (this.autoIPEnabled != __other.autoIPEnabled) {
                return false;
            }
            if (this.ipInterfaceEnabled != __other.ipInterfaceEnabled) {
                return false;
            }
            if (this.ip != __other.ip) {
                return false;
            }
            if (this.netmask != __other.netmask) {
                return false;
            }
            if (this.gateway != __other.gateway) {
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// Wire layout: 4-byte length header and 4-byte subtype, 8 bytes in total. The size is fixed.
    /// </summary>
    public sealed class PtpEvent : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        PtpEventSubType eventSubType;

        public PtpEvent() 
        {
            // The default subtype is kept when a wire record ends right after its header.
            this.eventSubType = PtpEventSubType.PTP_EVENT_HEARTBEAT;
        }

        public PtpEventSubType EventSubType
        {
            get { return this.eventSubType; }
            set { this.eventSubType = value;}
        }

        public Int32 WireByteSize
        {
            get {
                Int32 totalLength = 8;   // sum of the constant field sizes
                return totalLength;
            }
        }

        public Boolean SizeIsConstant {
            get {
                return true;
            }
        }

        public Type ValueType()
        {
            return typeof(PtpEvent);
        }

        public Object AsValue()
        {
            return (Object)this;
        }

        public bool UnpackWireBytes(Byte[] __wireBytes)
        {
            int __index = 0;
            return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        /// <summary>
        /// Same header rules as the other records. For example, a header of 5 to 7 leaves too few
        /// bytes for the subtype and is not at a field boundary, so it fails. A header of 8 reads
        /// the subtype, and a header above 8 skips the extra bytes.
        /// </summary>
        public bool UnpackWireBytes(Byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __size = 0;
            bool __success = __currentIndex + 4 <= __indexLimit;
            
            if (__success) {
                UInt32 __structSize = unchecked(
                    ((UInt32)(__wireBytes[__currentIndex + 0] << 24)) |
                    ((UInt32)(__wireBytes[__currentIndex + 1] << 16)) |
                    ((UInt32)(__wireBytes[__currentIndex + 2] <<  8)) |
                    ((UInt32)(__wireBytes[__currentIndex + 3]      )));
                __currentIndex += 4;
                
                __size = (int)__structSize;
                if ((__size <= 4) || ((__index + __size) > __indexLimit)) { // check for invalid size or sizes past the length of array
                    __success = false;
                }
                
                else {
                    if ((__size > 4) /* vestigal */) {
                        __indexLimit = __index + __size;
                    } 
                
                    if (__currentIndex + 4 > __indexLimit) {
                        __success = __currentIndex == __indexLimit;
                    }
                    else {
                        // The raw number is cast to the enum unchecked and is not checked against
                        // the defined members.
                        this.eventSubType = (PtpEventSubType)unchecked(
                            ((UInt32)(__wireBytes[__currentIndex + 0] << 24)) |
                            ((UInt32)(__wireBytes[__currentIndex + 1] << 16)) |
                            ((UInt32)(__wireBytes[__currentIndex + 2] <<  8)) |
                            ((UInt32)(__wireBytes[__currentIndex + 3]      )));
                        __currentIndex += 4;
                    }
                }
            }

            if (__success) {
                __index = __index + __size;
            }

            return __success;
        }


        public Byte[] PackWireBytes()
        {
            int __length = this.WireByteSize;
            Byte[] __wireBytes = new Byte[__length];
            int __index = 0;
            this.PackWireBytes(__wireBytes, ref __index, __length);
            return __wireBytes;
        }

        public void PackWireBytes(Byte[] __destination, ref int __index)
        {
            this.PackWireBytes(__destination, ref __index, this.WireByteSize);
        }

        /// <summary>
        /// Writes the header, then the subtype's int value, high byte first.
        /// </summary>
        private void PackWireBytes(Byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)((__structSize >> 24) & 255);
            __destination[__index++] = (byte)((__structSize >> 16) & 255);
            __destination[__index++] = (byte)((__structSize >>  8) & 255);
            __destination[__index++] = (byte)((__structSize      ) & 255);
            __destination[__index++] = (byte)(((int)(this.eventSubType) >> 24) & 255);
            __destination[__index++] = (byte)(((int)(this.eventSubType) >> 16) & 255);
            __destination[__index++] = (byte)(((int)(this.eventSubType) >>  8) & 255);
            __destination[__index++] = (byte)(((int)(this.eventSubType)      ) & 255);
        }

        /// <summary>
        /// The subtype is written as its enum name, or as a number when the value is undefined.
        /// </summary>
        public JsonNode ToJson()
        {
            var jvalue = new JsonObject {
                { "eventSubType", this.eventSubType.ToString() }
            };
            return jvalue;
        }

        public void FromJson(JsonNode jvalue)
        {
            // Enum.Parse accepts either form ToJson writes, and throws on a name that matches no
            // member.
            this.eventSubType = Enum.Parse<PtpEventSubType>(jvalue["eventSubType"].ToString());
        }

        /// <summary>
        /// Only the subtype is compared. A null argument gives false, and another class makes the
        /// cast throw.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) {
                return false;
            }

            PtpEvent __other = (PtpEvent)__otherObj;

            if (this.eventSubType != __other.eventSubType) {
                return false;
            }

            return true;
        }
    }
    
    /// <summary>
    /// Wire layout: 4-byte length header, then two signed 32-bit values, 12 bytes in total. The
    /// size is fixed.
    /// </summary>
    public sealed class SrpLeaveAllParams : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
    {
        /// <summary>
        /// No range is enforced, so any int, negative included, is packed and unpacked.
        /// </summary>
        int leaveAllTimeout;
        int leaveAllPeriod;

        public SrpLeaveAllParams() 
        {
            this.leaveAllTimeout = 0;
            this.leaveAllPeriod = 0;
        }

        public int LeaveAllTimeout
        {
            get { return this.leaveAllTimeout; }
            set { this.leaveAllTimeout = value;}
        }

        public int LeaveAllPeriod
        {
            get { return this.leaveAllPeriod; }
            set { this.leaveAllPeriod = value;}
        }

        public Int32 WireByteSize
        {
            get {
                Int32 totalLength = 12;   // sum of the constant field sizes
                return totalLength;
            }
        }

        public Boolean SizeIsConstant {
            get {
                return true;
            }
        }

        public Type ValueType()
        {
            return typeof(SrpLeaveAllParams);
        }

        public Object AsValue()
        {
            return (Object)this;
        }

        public bool UnpackWireBytes(Byte[] __wireBytes)
        {
            int __index = 0;
            return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }

        public bool UnpackWireBytes(Byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __size = 0;
            bool __success = __currentIndex + 4 <= __indexLimit;
            
            if (__success) {
                UInt32 __structSize = unchecked(
                    ((UInt32)(__wireBytes[__currentIndex + 0] << 24)) |
                    ((UInt32)(__wireBytes[__currentIndex + 1] << 16)) |
                    ((UInt32)(__wireBytes[__currentIndex + 2] <<  8)) |
                    ((UInt32)(__wireBytes[__currentIndex + 3]      )));
                __currentIndex += 4;
                
                __size = (int)__structSize;
                if ((__size <= 4) || ((__index + __size) > __indexLimit)) { // check for invalid size or sizes past the length of array
                    __success = false;
                }
                
                else {
                    // The limit is cut to the declared end, so a header of exactly 8 ends after
                    // the first value and leaves leaveAllPeriod unchanged.
                    if ((__size > 4) /* vestigal */) {
                        __indexLimit = __index + __size;
                    } 
                
                    if (__currentIndex + 4 > __indexLimit) {
                        __success = __currentIndex == __indexLimit;
                    }
                    else {
                        // The top byte shifted by 24 lands in the sign bit, so a packed negative
                        // value comes back negative. For example, -1 packs as four 0xFF bytes and
                        // reads back as -1.
                        this.leaveAllTimeout = unchecked(
                            ((int)(__wireBytes[__currentIndex + 0] << 24)) |
                            ((int)(__wireBytes[__currentIndex + 1] << 16)) |
                            ((int)(__wireBytes[__currentIndex + 2] <<  8)) |
                            ((int)(__wireBytes[__currentIndex + 3]      )));
                        __currentIndex += 4;
                        
                        if (__currentIndex + 4 > __indexLimit) {
                            __success = __currentIndex == __indexLimit;
                        }
                        else {
                            // Read the same way as leaveAllTimeout, as a signed big-endian int.
                            this.leaveAllPeriod = unchecked(
                                ((int)(__wireBytes[__currentIndex + 0] << 24)) |
                                ((int)(__wireBytes[__currentIndex + 1] << 16)) |
                                ((int)(__wireBytes[__currentIndex + 2] <<  8)) |
                                ((int)(__wireBytes[__currentIndex + 3]      )));
                            __currentIndex += 4;
                        }
                    }
                }
            }

            if (__success) {
                __index = __index + __size;
            }

            return __success;
        }


        public Byte[] PackWireBytes()
        {
            int __length = this.WireByteSize;
            Byte[] __wireBytes = new Byte[__length];
            int __index = 0;
            this.PackWireBytes(__wireBytes, ref __index, __length);
            return __wireBytes;
        }

        public void PackWireBytes(Byte[] __destination, ref int __index)
        {
            this.PackWireBytes(__destination, ref __index, this.WireByteSize);
        }

        /// <summary>
        /// Writes the header, then each int. The arithmetic shift and the mask with 255 give its
        /// two's-complement bytes, high byte first.
        /// </summary>
        private void PackWireBytes(Byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)((__structSize >> 24) & 255);
            __destination[__index++] = (byte)((__structSize >> 16) & 255);
            __destination[__index++] = (byte)((__structSize >>  8) & 255);
            __destination[__index++] = (byte)((__structSize      ) & 255);
            __destination[__index++] = (byte)((this.leaveAllTimeout >> 24) & 255);
            __destination[__index++] = (byte)((this.leaveAllTimeout >> 16) & 255);
            __destination[__index++] = (byte)((this.leaveAllTimeout >>  8) & 255);
            __destination[__index++] = (byte)((this.leaveAllTimeout      ) & 255);
            __destination[__index++] = (byte)((this.leaveAllPeriod >> 24) & 255);
            __destination[__index++] = (byte)((this.leaveAllPeriod >> 16) & 255);
            __destination[__index++] = (byte)((this.leaveAllPeriod >>  8) & 255);
            __destination[__index++] = (byte)((this.leaveAllPeriod      ) & 255);
        }

        /// <summary>
        /// Both values are written as JSON numbers.
        /// </summary>
        public JsonNode ToJson()
        {
            var jvalue = new JsonObject {
                { "leaveAllTimeout", this.leaveAllTimeout },
                { "leaveAllPeriod", this.leaveAllPeriod }
            };
            return jvalue;
        }

        public void FromJson(JsonNode jvalue)
        {
            // Each value is read by an explicit int cast, which throws when the node is not a
            // number that fits in an int.
            this.leaveAllTimeout = ((int)jvalue["leaveAllTimeout"]);
            this.leaveAllPeriod = ((int)jvalue["leaveAllPeriod"]);
        }

        /// <summary>
        /// Compares both ints. A null argument gives false, and an object of another class makes
        /// the cast throw.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null) {
                return false;
            }

            SrpLeaveAllParams __other = (SrpLeaveAllParams)__otherObj;

            if (this.leaveAllTimeout != __other.leaveAllTimeout) {
                return false;
            }
            if (this.leaveAllPeriod != __other.leaveAllPeriod) {
                return false;
            }

            return true;
        }
    }

}
