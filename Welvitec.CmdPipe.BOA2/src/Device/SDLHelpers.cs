/*
 * Marshals three record types to and from a binary wire format and JSON: SDLRecord, a host entry
 * with ids, a name, a category, a type and a redundancy role; SerializableSDL, an ordered list of
 * SDLRecords; and CapabilityPair, an enum paired with a flag. On the wire every struct starts with
 * a 4-byte big-endian size that counts itself. Its fields follow in declaration order as 4-byte
 * big-endian values, so a reader can jump to the struct's end without knowing every field.
 * SerializableSDL writes a 4-byte record count and then each record's own size-prefixed bytes. Its
 * size, packing, unpacking, JSON and equality each call the matching SDLRecord member once per
 * element. Sizes are computed from the current field values on each call, so a buffer must be
 * sized from WireByteSize after the last change to strings or the list.
 */
namespace Welvitec.CmdPipe.BOA2.Device
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.Json.Nodes;

    using Welvitec.CmdPipe.BOA2;

    #region Structures


    /// <summary>
    /// Mutable host entry whose fields follow the wire order: size, hostID, hostName,
    /// deviceCategory, deviceType, deviceRedundancyRole, partnerHostID. Only hostName has variable
    /// length, which is why SizeIsConstant is false.
    /// </summary>
    public sealed class SDLRecord
        : IBAWireStructMarshalingClass
        , IBAJsonClass
        , IBAObjectClass
    {

        private uint hostID;
        private string hostName;
        private Welvitec.CmdPipe.BOA2.HWTypes.DeviceCategory deviceCategory;
        private uint deviceType;
        private uint deviceRedundancyRole;
        private uint partnerHostID;
        

        /// <summary>
        /// An unpack that stops at the struct's end before reaching some fields leaves them with
        /// their current values, which on a new instance are these defaults: zeros, an empty name
        /// and INVALID_DEVICECATEGORY.
        /// </summary>
        public SDLRecord()
        {
            hostID = default(uint);
            hostName = string.Empty;
            deviceCategory = Welvitec.CmdPipe.BOA2.HWTypes.DeviceCategory.INVALID_DEVICECATEGORY;
            deviceType = default(uint);
            deviceRedundancyRole = default(uint);
            partnerHostID = default(uint);

        }


        public uint HostID
        {
            get { return (hostID); }
            set { hostID = value; }
        }

        public string HostName
        {
            get { return (hostName); }
            set { hostName = value; }
        }

        public Welvitec.CmdPipe.BOA2.HWTypes.DeviceCategory DeviceCategory
        {
            get { return (deviceCategory); }
            set { deviceCategory = value; }
        }

        public uint DeviceType
        {
            get { return (deviceType); }
            set { deviceType = value; }
        }

        public uint DeviceRedundancyRole
        {
            get { return (deviceRedundancyRole); }
            set { deviceRedundancyRole = value; }
        }

        public uint PartnerHostID
        {
            get { return (partnerHostID); }
            set { partnerHostID = value; }
        }


        public int WireByteSize
        {
            get
            {
                // 24 is the 4-byte size prefix plus five 4-byte numeric fields: hostID,
                // deviceCategory, deviceType, deviceRedundancyRole and partnerHostID.
                int __wireNBytes = 24;
                // The name adds its UTF-8 byte count plus 5, for a 4-byte length and a trailing
                // zero byte. For hostName "ab" the total is 24 + 2 + 5 = 31, and for an empty name
                // it is 29. Because bytes are counted, not characters, non-ASCII names take more
                // room.
                __wireNBytes += (System.Text.Encoding.UTF8.GetBytes(hostName).Length + 5);
                return (__wireNBytes);
            }
        }

        public bool SizeIsConstant
        {
            get { return false; }
        }


        #region Wire Marshaling

        public Type ValueType()
        {
            return typeof(SDLRecord);
        }


        public object AsValue()
        {
            return this;
        }


        /// <summary>
        /// Reads one struct starting at offset 0, with the whole array as the limit. Any bytes
        /// after the struct are ignored.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes)
        {
            int __index = 0;
            return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
        }


        /// <summary>
        /// Returns false without throwing when the declared size or a field runs past the limit,
        /// and fields read before that point stay changed. On success __index moves by the declared
        /// size, not by the bytes consumed, so a struct longer than the known fields is skipped
        /// whole.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __size = 0;
            bool __retval = true;



            // unpack struct size;
            if (__currentIndex + 4 <= __indexLimit)
            {
                // Big-endian decode into a signed int. A top byte of 0x80 or more gives a negative
                // size, which the check below rejects.
                __size = ( __wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex+1] << 16 |
                           __wireBytes[__currentIndex+2] << 8 | __wireBytes[__currentIndex+3]);
                __currentIndex += 4;
            }
            else
            {
                return ( false );
            }

            // The size must exceed the 4-byte prefix and end within the caller's limit. For
            // example, with __index 10 and limit 40, a size of 30 passes and a size of 31 fails
            // because 10 + 31 = 41 is past the limit.
            if (__size <= 4 || ( __index + __size > __indexLimit) )
            {
                return ( false );
            }
            
            // From here the limit is this struct's own end, so no field read can run into a
            // following struct.
            __indexLimit = __index + __size;




            // unpack hostID;
            if (__currentIndex + 4 <= __indexLimit)
            {
                // Each field uses the same three-way test. With four bytes available, the field is
                // read. Landing exactly on the struct end stops early with success, and this and
                // later fields keep their values. A partial field is a failure. So a declared size
                // of 8 carries only hostID.
                this.hostID = ( (uint)__wireBytes[__currentIndex] << 24 | (uint)__wireBytes[__currentIndex+1] << 16 |
                                (uint)__wireBytes[__currentIndex+2] << 8 | __wireBytes[__currentIndex+3]);
                __currentIndex += 4;
            }
            else if (__currentIndex == __indexLimit)
            {
                // No more data is available...
                goto __ExitModule;
            }
            else
            {
                // Unrecoverable error.
                return ( false );
            }

            // unpack hostName;
            if (__currentIndex + 4 <= __indexLimit)
            {
                // The length counts the trailing zero byte that the packer writes, so "ab" arrives
                // as 3.
                uint __hostNameLength = ( (uint)__wireBytes[__currentIndex] << 24 | (uint)__wireBytes[__currentIndex+1] << 16 |
                                                               (uint)__wireBytes[__currentIndex+2] << 8 | __wireBytes[__currentIndex+3]);
                __currentIndex += 4;

                // Rejects a length longer than the bytes left in the struct. Because the
                // comparison is unsigned, a very large length fails here instead of wrapping.
                if (__hostNameLength > (uint)(__indexLimit - __currentIndex))
                {
                    return ( false );
                }

                // Decodes length minus one bytes to drop the terminator. Lengths 0 and 1 both give
                // an empty name. The terminator byte itself is not checked.
                if (__hostNameLength > 1)
                {
                    this.hostName = System.Text.Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int)__hostNameLength-1);
                }
                else
                {
                    this.hostName = string.Empty;
                }

                // Skips the whole declared length, terminator included, to reach deviceCategory.
                __currentIndex += (int)__hostNameLength;
            }
            else if (__currentIndex == __indexLimit)
            {
                // No more data is available...
                goto __ExitModule;
            }
            else
            {
                // Unrecoverable error.
                return ( false );
            }

            // unpack deviceCategory;
            if (__currentIndex + 4 <= __indexLimit)
            {
                // Cast to the enum with no range check, so a number that is not a defined
                // DeviceCategory member is stored as is.
                this.deviceCategory = (Welvitec.CmdPipe.BOA2.HWTypes.DeviceCategory)( __wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex+1] << 16 |
                                                                     __wireBytes[__currentIndex+2] << 8 | __wireBytes[__currentIndex+3]);
                __currentIndex += 4;
            }
            else if (__currentIndex == __indexLimit)
            {
                // No more data is available...
                goto __ExitModule;
            }
            else
            {
                // Unrecoverable error.
                return ( false );
            }

            // unpack deviceType;
            if (__currentIndex + 4 <= __indexLimit)
            {
                this.deviceType = ( (uint)__wireBytes[__currentIndex] << 24 | (uint)__wireBytes[__currentIndex+1] << 16 |
                                    (uint)__wireBytes[__currentIndex+2] << 8 | __wireBytes[__currentIndex+3]);
                __currentIndex += 4;
            }
            else if (__currentIndex == __indexLimit)
            {
                // No more data is available...
                goto __ExitModule;
            }
            else
            {
                // Unrecoverable error.
                return ( false );
            }

            // unpack deviceRedundancyRole;
            if (__currentIndex + 4 <= __indexLimit)
            {
                this.deviceRedundancyRole = ( (uint)__wireBytes[__currentIndex] << 24 | (uint)__wireBytes[__currentIndex+1] << 16 |
                                              (uint)__wireBytes[__currentIndex+2] << 8 | __wireBytes[__currentIndex+3]);
                __currentIndex += 4;
            }
            else if (__currentIndex == __indexLimit)
            {
                // No more data is available...
                goto __ExitModule;
            }
            else
            {
                // Unrecoverable error.
                return ( false );
            }

            // unpack partnerHostID;
            if (__currentIndex + 4 <= __indexLimit)
            {
                this.partnerHostID = ( (uint)__wireBytes[__currentIndex] << 24 | (uint)__wireBytes[__currentIndex+1] << 16 |
                                       (uint)__wireBytes[__currentIndex+2] << 8 | __wireBytes[__currentIndex+3]);
                __currentIndex += 4;
            }
            else if (__currentIndex == __indexLimit)
            {
                // No more data is available...
                goto __ExitModule;
            }
            else
            {
                // Unrecoverable error.
                return ( false );
            }


        __ExitModule:
            if (__retval)
            {
                // Reached both after the last field and on an early stop. __retval is never set
                // false, so every path that gets here moves the index to the struct's declared
                // end.
                __index = __index + __size;
            }

            return ( __retval );
        }


        /// <summary>
        /// Reads WireByteSize once and uses it for both the buffer length and the size prefix, so
        /// the two agree.
        /// </summary>
        public byte[] PackWireBytes()
        {
            int __size = WireByteSize;
            byte[] __bytes = new byte[__size];
            int __index = 0;

            PackWireBytes(__bytes, ref __index, __size);

            return (__bytes);
        }


        /// <summary>
        /// Writes into the caller's buffer at __index and leaves __index just past the struct. The
        /// caller must make sure WireByteSize bytes are free from __index onward.
        /// </summary>
        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            PackWireBytes(__destination, ref __index, WireByteSize);
        }


        /// <summary>
        /// Writes fields in the same order UnpackWireBytes reads them. __structSize goes into the
        /// prefix unchanged, so it has to equal the bytes actually written for a reader to find the
        /// struct's end.
        /// </summary>
        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            int __currentIndex;



            
            // Most significant byte first, matching the big-endian decoding in UnpackWireBytes.
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize );
            
            // pack hostID;
            __destination[__index++] = (byte)(hostID >> 24);
            __destination[__index++] = (byte)(hostID >> 16);
            __destination[__index++] = (byte)(hostID >> 8);
            __destination[__index++] = (byte)(hostID );
            // pack hostName;
            byte[] __hostNameSeqBytes = System.Text.Encoding.UTF8.GetBytes(hostName);
            // The plus one counts the zero terminator written after the name bytes, which is the
            // length the reader expects.
            int __hostNameSeqByteCount = __hostNameSeqBytes.Length + 1;
            __destination[__index++] = (byte)(__hostNameSeqByteCount >> 24);
            __destination[__index++] = (byte)(__hostNameSeqByteCount >> 16);
            __destination[__index++] = (byte)(__hostNameSeqByteCount >> 8);
            __destination[__index++] = (byte)(__hostNameSeqByteCount );
            

            // pack all strings...
            __currentIndex = __index;
            // The name bytes go directly after the length field, and the terminating zero byte
            // follows them.
            __hostNameSeqBytes.CopyTo( __destination, __currentIndex );
            __index += __hostNameSeqBytes.Length;
            __destination[__index++] = 0;
            // pack deviceCategory;
            __destination[__index++] = (byte)((int)deviceCategory >> 24);
            // The enum is written as its int value, the same 4-byte form that the reader casts
            // back.
            __destination[__index++] = (byte)((int)deviceCategory >> 16);
            __destination[__index++] = (byte)((int)deviceCategory >> 8);
            __destination[__index++] = (byte)((int)deviceCategory );
            // pack deviceType;
            __destination[__index++] = (byte)(deviceType >> 24);
            __destination[__index++] = (byte)(deviceType >> 16);
            __destination[__index++] = (byte)(deviceType >> 8);
            __destination[__index++] = (byte)(deviceType );
            // pack deviceRedundancyRole;
            __destination[__index++] = (byte)(deviceRedundancyRole >> 24);
            __destination[__index++] = (byte)(deviceRedundancyRole >> 16);
            __destination[__index++] = (byte)(deviceRedundancyRole >> 8);
            __destination[__index++] = (byte)(deviceRedundancyRole );
            // pack partnerHostID;
            __destination[__index++] = (byte)(partnerHostID >> 24);
            __destination[__index++] = (byte)(partnerHostID >> 16);
            __destination[__index++] = (byte)(partnerHostID >> 8);
            __destination[__index++] = (byte)(partnerHostID );
            
        }

        #endregion // Wire Marshaling


        #region Marshaling to/from JSON
        /// <summary>
        /// Builds a flat object keyed by the field names. Numbers stay numeric, while
        /// deviceCategory is written as its enum name.
        /// </summary>
        public JsonNode ToJson()
        {
            JsonNode __result = new JsonObject
            { 
                { "hostID", hostID },
                { "hostName", hostName },
                { "deviceCategory", deviceCategory.ToString() },
                { "deviceType", deviceType },
                { "deviceRedundancyRole", deviceRedundancyRole },
                { "partnerHostID", partnerHostID }};

            return (__result);
        }


        public void FromJson(JsonNode jvalue)
        {
            // Reads all six keys. Enum.Parse takes the name that ToJson writes, and it also
            // accepts a numeric string, which is what ToString gives for a value with no defined
            // name, so such values round-trip.
            hostID = (uint)jvalue["hostID"];
            hostName = (string)jvalue["hostName"];
            deviceCategory = (Welvitec.CmdPipe.BOA2.HWTypes.DeviceCategory)Enum.Parse(typeof(Welvitec.CmdPipe.BOA2.HWTypes.DeviceCategory), jvalue["deviceCategory"].ToString());
            deviceType = (uint)jvalue["deviceType"];
            deviceRedundancyRole = (uint)jvalue["deviceRedundancyRole"];
            partnerHostID = (uint)jvalue["partnerHostID"];
        }

        #endregion


        #region Comparaison

        /// <summary>
        /// Compares field by field, with hostName compared by string content. Passing a different
        /// IBAWireStructMarshalingClass type throws InvalidCastException at the cast instead of
        /// returning false.
        /// </summary>
        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }

            SDLRecord __val2 = (SDLRecord)__otherObj;
            if (this.hostID != __val2.hostID)
            {
                return false;
            }
            if (this.hostName != __val2.hostName)
            {
                return false;
            }
            if (this.deviceCategory != __val2.deviceCategory)
            {
                return false;
            }
            if (this.deviceType != __val2.deviceType)
            {
                return false;
            }
            if (this.deviceRedundancyRole != __val2.deviceRedundancyRole)
            {
                return false;
            }
            if (this.partnerHostID != __val2.partnerHostID)
            {
                return false;
            }
            return true;
        }

        #endregion // Comparaison

    }


    /// <summary>
    /// Holds an ordered list of SDLRecord and marshals it as one struct: a size prefix, a 4-byte
    /// record count, and then each record in list order.
    /// </summary>
    public sealed class SerializableSDL
        : IBAWireStructMarshalingClass
        , IBAJsonClass
        , IBAObjectClass
    {

        /// <summary>
        /// The reference is readonly, so the list is never replaced. Callers change entries through
        /// Records, and both UnpackWireBytes and FromJson append to this same list.
        /// </summary>
        private readonly List<SDLRecord> records;
        

        public SerializableSDL()
        {
            records = new List<SDLRecord>();

        }


        /// <summary>
        /// Returns the live list, not a copy. Changes made through it show up in the next
        /// WireByteSize and PackWireBytes.
        /// </summary>
        public List<SDLRecord> Records
        {
            get { return (records); }
        }


        public int WireByteSize
        {
            get
            {
                int __wireNBytes = 4; // length of struct size
                // Adds the count field and each record's own size. For two records named "ab" and
                // "", the total is 4 + 4 + 31 + 29 = 68.
                __wireNBytes += __MemberSizeHelper1(records);
                return (__wireNBytes);
            }
        }

        public bool SizeIsConstant
        {
            get { return false; }
        }


        #region Wire Marshaling

        public Type ValueType()
        {
            return typeof(SerializableSDL);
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


        /// <summary>
        /// Reads the size prefix, then passes the rest of the struct to __UnpackHelper1. Records
        /// are appended to the existing list, so unpacking into a non-empty instance keeps the old
        /// entries, and a failure partway leaves the records already read in the list.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __size = 0;
            bool __retval = true;



            // unpack struct size;
            if (__currentIndex + 4 <= __indexLimit)
            {
                __size = ( __wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex+1] << 16 |
                           __wireBytes[__currentIndex+2] << 8 | __wireBytes[__currentIndex+3]);
                __currentIndex += 4;
            }
            else
            {
                return ( false );
            }

            if (__size <= 4 || ( __index + __size > __indexLimit) )
            {
                return ( false );
            }
            
            // Narrowed to this struct's end, which each record's unpack then uses as its outer
            // limit.
            __indexLimit = __index + __size;



            // unpack records;
            if (__currentIndex == __indexLimit)
            {
                // No more data is available...
                goto __ExitModule;
            }
            else if ( ! __UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, records) )
            {
                return ( false );
            }


        __ExitModule:
            if (__retval)
            {
                // On success the index jumps to the declared end, even if the records did not fill
                // it.
                __index = __index + __size;
            }

            return ( __retval );
        }


        public byte[] PackWireBytes()
        {
            int __size = WireByteSize;
            byte[] __bytes = new byte[__size];
            int __index = 0;

            // Sizes the buffer and the prefix from one WireByteSize call, so the record loop is
            // walked once for sizing.
            PackWireBytes(__bytes, ref __index, __size);

            return (__bytes);
        }


        public void PackWireBytes(byte[] __destination, ref int __index)
        {
            // The caller's buffer must have WireByteSize bytes free from __index onward.
            PackWireBytes(__destination, ref __index, WireByteSize);
        }


        private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
        {
            __destination[__index++] = (byte)(__structSize >> 24);
            __destination[__index++] = (byte)(__structSize >> 16);
            __destination[__index++] = (byte)(__structSize >> 8);
            __destination[__index++] = (byte)(__structSize );
            
            // pack records;
            __PackHelper1(records, __destination, ref __index);
        }

        #endregion // Wire Marshaling




        #region Marshaling to/from JSON

        /// <summary>
        /// Produces {"records": [...]}, with each element from SDLRecord.ToJson in list order.
        /// </summary>
        public JsonNode ToJson()
        {
            JsonNode __result = new JsonObject
            { 
                { "records", __ToJsonHelper1(records) }};

            return (__result);
        }


        public void FromJson(JsonNode jvalue)
        {
            // Appends to the current list instead of replacing it. A missing or non-array
            // "records" value makes the helper throw.
            __FromJsonHelper1(jvalue["records"], records);
        }


        private JsonNode __ToJsonHelper1(List<SDLRecord> __member)
        {
            var __arrayNode = new JsonArray();
            foreach (var element in __member)
            {
                __arrayNode.Add(element.ToJson());
            }
            return (__arrayNode);
        }


        private void __FromJsonHelper1(JsonNode jvalue, List<SDLRecord> __l)
        {
            // The cast to JsonArray is what requires "records" to be an array. Each element gets
            // its own new SDLRecord, filled by SDLRecord.FromJson.
            foreach(var __jelement in (JsonArray)jvalue)
            {
                SDLRecord __member = new SDLRecord();
                __member.FromJson(__jelement);
                __l.Add(__member);
            }
        }

        #endregion


        #region Comparaison

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }

            // Passing a different IBAWireStructMarshalingClass type throws InvalidCastException at
            // this cast.
            SerializableSDL __val2 = (SerializableSDL)__otherObj;
            if (!__CompareHelper1(records, __val2.records))
            {
                return false;
            }
            return true;
        }


        private int __MemberSizeHelper1(List<SDLRecord> __member)
        {
            // Starts at 4 for the record count field. The struct's own size prefix is added by
            // WireByteSize.
            int __size = 4;
            foreach (var element in __member)
            {
                __size += element.WireByteSize;
            }
            return (__size);
        }


        /// <summary>
        /// Reads a 4-byte count and unpacks that many records, each limited to the list's struct
        /// end. It returns true only when every counted record is read. If fewer than 4 bytes are
        /// left for the count, the bytes run out early, or a record fails, it returns false, and
        /// any records read before that are already in the list.
        /// </summary>
        private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<SDLRecord> __sequenceList)
        {
            bool __retval = true;

            if (__currentIndex + 4 <= __indexLimit)
            {
                UInt32 __listSize = ((uint)__wireBytes[__currentIndex] << 24 | (uint)__wireBytes[__currentIndex+1] << 16 |
                                     (uint)__wireBytes[__currentIndex+2] << 8 | __wireBytes[__currentIndex+3]);
                __currentIndex += 4;
                // A count of 0 skips the loop and succeeds. Bytes left inside the struct after the
                // counted records are skipped by the caller's jump to the declared end.
                for (int __index = 0; __index < __listSize; __index++)
                {
                    SDLRecord __member = new SDLRecord();

                    // Running out of bytes before the count is reached leads to __ExitModule,
                    // which returns false.
                    if (__currentIndex == __indexLimit)
                    {
                        __retval = true;
                        goto __ExitModule;
                    }
                    // Each record moves __currentIndex forward by its own declared size.
                    __retval = __member.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit);
                    if (!__retval)
                    {
                        goto __ExitModule;
                    }
                    __sequenceList.Add( __member );
                }

                return ( __retval );
            }

        __ExitModule:

            return ( false );
        }


        private void __PackHelper1(List<SDLRecord> __member, byte[] __destination, ref int __index)
        {
            // The count is taken from List.Count, so it always matches the number of records
            // packed after it.
            int __size = __member.Count;
            __destination[__index++] = (byte)(__size >> 24);
            __destination[__index++] = (byte)(__size >> 16);
            __destination[__index++] = (byte)(__size >> 8);
            __destination[__index++] = (byte)(__size );
            foreach (var element in __member)
            {
                element.PackWireBytes(__destination, ref __index);
            }
        }

        /// <summary>
        /// Walks both sequences in step, so order matters, and a length mismatch in either
        /// direction returns false. The finally block disposes both enumerators on every return
        /// path.
        /// </summary>
        private bool __CompareHelper1(IEnumerable<SDLRecord> __item1, IEnumerable<SDLRecord> __item2)
        {
            IEnumerator<SDLRecord> __e1 = __item1.GetEnumerator();
            IEnumerator<SDLRecord> __e2 = __item2.GetEnumerator();
            try
            {
                while (__e1.MoveNext())
                {
                    if (!__e2.MoveNext())
                    {
                        return false;
                    }

                    if (!__e1.Current.ValueEquals(__e2.Current))
                    {
                        return false;
                    }
                }
               
                if (__e2.MoveNext())
                {
                    return false;
                }

                return true;
            }
            finally
            {
               __e1.Dispose();
               __e2.Dispose();
            }
        }

        #endregion // Comparaison

    }


    /// <summary>
    /// Pairs one OneCapability with a boolean flag in a fixed 12-byte struct: the size prefix, the
    /// capability as a 4-byte int, and the flag as a 4-byte value.
    /// </summary>
    public sealed class CapabilityPair
        : IBAWireStructMarshalingClass
        , IBAJsonClass
        , IBAObjectClass
    {

        private OneCapability cap;
        private bool _value;
        

        public CapabilityPair()
        {
            cap = OneCapability.INVALID_ONECAPABILITY;
            _value = default(bool);

        }


        public OneCapability Cap
        {
            get { return (cap); }
            set { cap = value; }
        }

        public bool Value
        {
            get { return (_value); }
            set { _value = value; }
        }


        public int WireByteSize
        {
            // 4 bytes for the size prefix, 4 for cap and 4 for the flag.
            get { return (12); }
        }

        public bool SizeIsConstant
        {
            get { return true; }
        }


        #region Wire Marshaling

        public Type ValueType()
        {
            return typeof(CapabilityPair);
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


        /// <summary>
        /// Reads the same way as SDLRecord. A declared size above 12 is accepted and the extra
        /// bytes are skipped. A size of 8 reads only cap, and _value keeps its current value.
        /// </summary>
        public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
        {
            int __currentIndex = __index;
            int __size = 0;
            bool __retval = true;



            // unpack struct size;
            if (__currentIndex + 4 <= __indexLimit)
            {
                __size = ( __wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex+1] << 16 |
                           __wireBytes[__currentIndex+2] << 8 | __wireBytes[__currentIndex+3]);
                __currentIndex += 4;
            }
            else
            {
                return ( false );
            }

            if (__size <= 4 || ( __index + __size > __indexLimit) )
            {
                return ( false );
            }
            
            __indexLimit = __index + __size;




            // unpack cap;
            if (__currentIndex + 4 <= __indexLimit)
            {
                // Cast to the enum with no range check, so undefined numbers are kept as is.
                this.cap = (OneCapability)( __wireBytes[__currentIndex] << 24 | __wireBytes[__currentIndex+1] << 16 |
                                            __wireBytes[__currentIndex+2] << 8 | __wireBytes[__currentIndex+3]);
                __currentIndex += 4;
            }
            else if (__currentIndex == __indexLimit)
            {
                // No more data is available...
                goto __ExitModule;
            }
            else
            {
                // Unrecoverable error.
                return ( false );
            }

            // unpack _value;
            if (__currentIndex + 4 <= __indexLimit)
            {
                // Any non-zero byte among the four reads as true. For example, 00 00 01 00 is
                // true, even though the packer only ever writes 00 00 00 01 for true.
                this._value = ( __wireBytes[__currentIndex] != 0x00 || __wireBytes[__currentIndex+1] != 0x00 ||
                                __wireBytes[__currentIndex+2] != 0x00 || __wireBytes[__currentIndex+3] != 0x00);
                __currentIndex += 4;
            }
            else if (__currentIndex == __indexLimit)
            {
                // No more data is available...
                goto __ExitModule;
            }
            else
            {
                // Unrecoverable error.
                return ( false );
            }


        __ExitModule:
            if (__retval)
            {
                __index = __index + __size;
            }

            return ( __retval );
        }


        public byte[] PackWireBytes()
        {
            int __size = WireByteSize;
            byte[] __bytes = new byte[__size];
            int __index = 0;

            PackWireBytes(__bytes, ref __index, __size);

            return (__bytes);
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
            __destination[__index++] = (byte)(__structSize );
            
            // pack cap;
            __destination[__index++] = (byte)((int)cap >> 24);
            __destination[__index++] = (byte)((int)cap >> 16);
            __destination[__index++] = (byte)((int)cap >> 8);
            __destination[__index++] = (byte)((int)cap );
            // pack _value;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            __destination[__index++] = 0;
            // True is written as 00 00 00 01 and false as four zero bytes.
            __destination[__index++] = (byte)(_value == true ? 1 : 0);
            
        }

        #endregion // Wire Marshaling


        #region Marshaling to/from JSON
        /// <summary>
        /// cap is written as its enum name. The flag's key is "_value" with the underscore, which
        /// is the key FromJson reads.
        /// </summary>
        public JsonNode ToJson()
        {
            JsonNode __result = new JsonObject
            { 
                { "cap", cap.ToString() },
                { "_value", _value }};

            return (__result);
        }


        public void FromJson(JsonNode jvalue)
        {
            // Both keys must be present. Enum.Parse takes the name that ToJson wrote, or a numeric
            // string.
            cap = (OneCapability)Enum.Parse(typeof(OneCapability), jvalue["cap"].ToString());
            _value = (bool)jvalue["_value"];
        }

        #endregion


        #region Comparaison

        public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
        {
            if (__otherObj == null)
            {
                return false;
            }

            // Passing a different IBAWireStructMarshalingClass type throws InvalidCastException
            // here instead of returning false.
            CapabilityPair __val2 = (CapabilityPair)__otherObj;
            if (this.cap != __val2.cap)
            {
                return false;
            }
            if (this._value != __val2._value)
            {
                return false;
            }
            return true;
        }

        #endregion // Comparaison

    }

    #endregion // Structures
}
