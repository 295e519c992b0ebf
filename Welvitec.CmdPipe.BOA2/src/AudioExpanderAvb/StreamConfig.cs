/*
 * Holds one stream's configuration and converts it to and from a big-endian, length-prefixed byte
 * layout and to and from a JSON object. PackWireBytes writes a 4-byte total size and then every
 * field in declaration order; the string and the three lists each carry their own 4-byte count.
 * WireByteSize computes the same total, so a buffer can be allocated before packing.
 * UnpackWireBytes reads the size prefix, limits parsing to that span, and has __UnpackMembers fill
 * the fields in the same order, accepting a record that stops at a field boundary. ToJson and
 * FromJson use the field names as keys and enum names as strings, and ValueEquals compares every
 * field, including list contents in order.
 */
using System.Text;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.AVBTypes;

namespace Welvitec.CmdPipe.BOA2.AudioExpanderAvb {

///<summary>
///Type: StreamConfig - Data passed from a client to the BOA in order to configure an AVB stream.
///</summary>
public sealed class StreamConfig : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {

    private StreamType type;
    private int networkIndx;
    private DataFormat format;
    /// <summary>
    /// On the wire this is preceded by a 4-byte length that counts the UTF-8 bytes plus one
    /// trailing zero byte.
    /// </summary>
    private string  streamName;
    private ushort streamIdSuffix;
    /// <summary>
    /// Read-only reference: the properties expose the list itself, and both unpacking and FromJson
    /// add items to whatever it already holds.
    /// </summary>
    private readonly System.Collections.Generic.List<byte> talkerMacPrimary;
    private readonly System.Collections.Generic.List<byte> talkerMacSecondary;
    private uint networkDelay;
    private int partitionId;
    /// <summary>
    /// Each element takes 4 big-endian bytes on the wire, after a 4-byte element count.
    /// </summary>
    private readonly System.Collections.Generic.List<int> bufList;
    /// <summary>
    /// Packed as 4 bytes with the value 0 or 1 in the last byte; on unpack, any nonzero byte among
    /// the four reads as true.
    /// </summary>
    private bool  p17221;
    private ushort descriptorIndex;
    private bool  faultOnInactive;

    /// <summary>
    /// On a fresh instance, these are the values that remain for any fields a shortened wire record
    /// leaves out.
    /// </summary>
    public StreamConfig() {
        this.type = StreamType.AUDIO_TALKER;
        this.networkIndx = 0;
        this.format = DataFormat.LINEAR_PCM;
        this.streamName = System.String.Empty;
        this.streamIdSuffix = 0;
        this.talkerMacPrimary = new System.Collections.Generic.List<byte>();
        this.talkerMacSecondary = new System.Collections.Generic.List<byte>();
        this.networkDelay = 0;
        this.partitionId = 0;
        this.bufList = new System.Collections.Generic.List<int>();
        this.p17221 = false;
        this.descriptorIndex = 0;
        this.faultOnInactive = false;
    }

    public StreamType Type { get { return this.type; } set { type = value; } }
    public int NetworkIndx { get { return this.networkIndx; } set { networkIndx = value; } }
    public DataFormat Format { get { return this.format; } set { format = value; } }
    public string  StreamName { get { return this.streamName; } set { streamName = value; } }
    public ushort StreamIdSuffix { get { return this.streamIdSuffix; } set { streamIdSuffix = value; } }
    /// <summary>
    /// The list properties have no setter, so callers change the contents in place; packing,
    /// WireByteSize and ValueEquals all read these same list objects.
    /// </summary>
    public System.Collections.Generic.List<byte> TalkerMacPrimary { get { return this.talkerMacPrimary; } }
    public System.Collections.Generic.List<byte> TalkerMacSecondary { get { return this.talkerMacSecondary; } }
    public uint NetworkDelay { get { return this.networkDelay; } set { networkDelay = value; } }
    public int PartitionId { get { return this.partitionId; } set { partitionId = value; } }
    public System.Collections.Generic.List<int> BufList { get { return this.bufList; } }
    public bool  P17221 { get { return this.p17221; } set { p17221 = value; } }
    public ushort DescriptorIndex { get { return this.descriptorIndex; } set { descriptorIndex = value; } }
    public bool  FaultOnInactive { get { return this.faultOnInactive; } set { faultOnInactive = value; } }

    /// <summary>
    /// Must match exactly what PackWireBytes writes. For example, name "abc", six bytes in each MAC
    /// list and two bufList entries give 36 + 8 + 10 + 10 + 12 = 76. An empty name and empty lists
    /// give 36 + 5 + 4 + 4 + 4 = 53.
    /// </summary>
    public int WireByteSize {
        get {
            // The fixed part is the 4-byte size prefix, type, networkIndx, format, networkDelay,
            // partitionId, p17221 and faultOnInactive at 4 bytes each, plus streamIdSuffix and
            // descriptorIndex at 2 bytes each: 4*8 + 2*2 = 36.
            int __totalSize = 36;
            int __nameSize = System.Text.Encoding.UTF8.GetBytes(this.streamName).Length;
            // Adds 4 for the name's length field and 1 for the zero byte written after the name.
            __totalSize += __nameSize + 5;
            __totalSize += 4 + this.talkerMacPrimary.Count;
            __totalSize += 4 + this.talkerMacSecondary.Count;
            // Each list costs a 4-byte count plus its elements; bufList elements are 4 bytes each.
            __totalSize += 4 + (this.bufList.Count * 4);
            return __totalSize;
        }
    }
    /// <summary>
    /// False because the name and the three lists change the packed length.
    /// </summary>
    public bool SizeIsConstant { get { return false; } }

    public System.Type ValueType() { return this.GetType(); }
    public System.Object AsValue() {
        return this;
    }

    /// <summary>
    /// Unpacks the WireBytes into this object
    /// </summary>
    /// <param name="__wireBytes">Incoming data to be used to fill the properties of this object.</param>
    /// <returns>true if the WireBytes were properly unpacked</returns>
    public bool UnpackWireBytes(byte[] __wireBytes) {
        // Treats the whole array as a single record that starts at offset 0.
        int __index = 0;
        return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
    }

    /// <summary>
    /// Unpacks the WireBytes into this object
    /// </summary>
    /// <param name="__wireBytes">Incoming data to be used to fill the properties of this object.</param>
    /// <param name="__index">Zero-based index of the first byte in the array to be read for the marshaling.</param>
    /// <param name="__indexLimit">This limit is 1 greater than the highest index that is allowed to be read for the marshaling.</param>
    /// <returns>true if the WireBytes were properly unpacked</returns>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
        // Copy the currentIndex to the localIndex
        int __currentIndex = __index;

        int __varLenStructSize = 0;
        bool __returnStatus = true;
    
        // At least the 4-byte size prefix must fit before the caller's limit.
        if ((__currentIndex+4) > __indexLimit) { 
            return false; 
        }
        // The size is big-endian and counts the prefix itself, so it is measured from __index, not
        // from __currentIndex.
        __varLenStructSize = (int)(((__wireBytes[__currentIndex+0] << 24) | 
            (__wireBytes[__currentIndex+1] << 16) |
            (__wireBytes[__currentIndex+2] << 8) | 
            (__wireBytes[__currentIndex+3])));
        __currentIndex = __currentIndex + 4;
        // A size of 4 or less leaves no room for members. A prefix with its top bit set becomes
        // negative as an int and is also rejected here. The record must also end within the
        // caller's limit.
        if ((__varLenStructSize <= 4) || ((__index + __varLenStructSize) > __indexLimit)) {
            return false;
        }
        // Narrowing the limit keeps member parsing from reading into whatever follows this record
        // in the array.
        __indexLimit = __index + __varLenStructSize;

        // Members are parsed with a local index, so a failure leaves the caller's __index where it
        // was.
        __returnStatus = __UnpackMembers(__wireBytes, __currentIndex, __indexLimit);

        // If the members were unpacked then it has been a successful unmarshaling
        // so we update the real index and return the report.
        if (__returnStatus) {
            // Advances by the declared size rather than by the bytes actually consumed, so any
            // unread bytes inside the record are skipped.
            __index = __index + __varLenStructSize;
        }
        return __returnStatus;
    }

    /// <summary>
    /// Before each fixed-size field, if fewer bytes remain than the field needs, this succeeds only
    /// when parsing sits exactly at the limit. A record may therefore end at any field boundary,
    /// and the later fields keep their current values. A partial field makes the result false.
    /// </summary>
    private bool __UnpackMembers(byte[] __wireBytes, int __currentIndex, int __indexLimit) {
        if ((__currentIndex+4) > __indexLimit) { 
            return (__currentIndex == __indexLimit); 
        }
        // The cast to the enum keeps whatever int arrives, whether or not it names a member.
        this.type = (StreamType)(
            ((int) (__wireBytes[__currentIndex] << 24)) |
            ((int) (__wireBytes[__currentIndex+1] << 16)) |
            ((int) (__wireBytes[__currentIndex+2] << 8)) |
            ((int) __wireBytes[__currentIndex+3]));
        __currentIndex += 4;
        if ((__currentIndex+4) > __indexLimit) { 
            return (__currentIndex == __indexLimit); 
        }
        this.networkIndx = (((__wireBytes[__currentIndex] << 24) |
            (__wireBytes[__currentIndex+1] << 16) |
            (__wireBytes[__currentIndex+2] << 8) |
            (__wireBytes[__currentIndex+3])));
        __currentIndex += 4;
        if ((__currentIndex+4) > __indexLimit) { 
            return (__currentIndex == __indexLimit); 
        }
        this.format = (DataFormat)(
            ((int) (__wireBytes[__currentIndex] << 24)) |
            ((int) (__wireBytes[__currentIndex+1] << 16)) |
            ((int) (__wireBytes[__currentIndex+2] << 8)) |
            ((int) __wireBytes[__currentIndex+3]));
        __currentIndex += 4;

        if ((__currentIndex+4) > __indexLimit) { 
            return (__currentIndex == __indexLimit); 
        }
        // This length includes the zero byte that follows the name.
        uint __streamNameLength = 
            ((uint) (__wireBytes[__currentIndex] << 24)) |
            ((uint) (__wireBytes[__currentIndex+1] << 16)) |
            ((uint) (__wireBytes[__currentIndex+2] << 8)) |
            ((uint) __wireBytes[__currentIndex+3]);
        __currentIndex += 4;
        // The sum is done in long so that a length near uint.MaxValue cannot wrap. Unlike the
        // fixed fields, a name that does not fit fails outright.
        if ((__currentIndex + (long) __streamNameLength) > __indexLimit) {
            return false;
        }
        // Decodes length - 1 bytes and leaves out the trailing zero; for example, a length of 4
        // yields the three bytes "abc". A length of 0 or 1 gives an empty name.
        if (__streamNameLength > 1) {
            this.streamName = System.Text.Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int) (__streamNameLength - 1));
        }
        else {
            this.streamName = System.String.Empty;
        }
        // Skips the full declared length, including the final byte, whatever that byte holds.
        __currentIndex += (int) __streamNameLength;

        if ((__currentIndex+2) > __indexLimit) { 
            return (__currentIndex == __indexLimit); 
        }
        this.streamIdSuffix = (ushort) ((__wireBytes[__currentIndex] << 8) |
            (__wireBytes[__currentIndex + 1]));
        __currentIndex += 2;
        // A record may stop after streamIdSuffix; the lists and all later fields then stay as they
        // were.
        if (__currentIndex == __indexLimit) {
            return true;
        }
        // Once the record continues past streamIdSuffix, the list count must be present, or the
        // helper returns false.
        if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, this.talkerMacPrimary))
            return false;
        if (__currentIndex == __indexLimit) {
            return true;
        }
        if (!__UnpackHelper2(__wireBytes, ref __currentIndex, __indexLimit, this.talkerMacSecondary))
            return false;
        // After the secondary list there is no separate end check; this guard returns true when
        // parsing sits exactly at the limit.
        if ((__currentIndex+4) > __indexLimit) { 
            return (__currentIndex == __indexLimit); 
        }
        this.networkDelay = 
            ((uint) (__wireBytes[__currentIndex] << 24)) |
            ((uint) (__wireBytes[__currentIndex+1] << 16)) |
            ((uint) (__wireBytes[__currentIndex+2] << 8)) |
            ((uint) __wireBytes[__currentIndex+3]);
        __currentIndex += 4;
        if ((__currentIndex+4) > __indexLimit) { 
            return (__currentIndex == __indexLimit); 
        }
        this.partitionId = (((__wireBytes[__currentIndex] << 24) |
            (__wireBytes[__currentIndex+1] << 16) |
            (__wireBytes[__currentIndex+2] << 8) |
            (__wireBytes[__currentIndex+3])));
        __currentIndex += 4;
        // A record may also stop after partitionId, before the bufList count.
        if (__currentIndex == __indexLimit) {
            return true;
        }
        if (!__UnpackHelper3(__wireBytes, ref __currentIndex, __indexLimit, this.bufList))
            return false;
        if ((__currentIndex+4) > __indexLimit) { 
            return (__currentIndex == __indexLimit); 
        }
        // Packing writes 0, 0, 0, 1 for true, but any nonzero byte is accepted here.
        this.p17221 = ((__wireBytes[__currentIndex] != 0) ||
            (__wireBytes[__currentIndex+1] != 0) ||
            (__wireBytes[__currentIndex+2] != 0) ||
            (__wireBytes[__currentIndex+3] != 0));
        __currentIndex += 4;
        if ((__currentIndex+2) > __indexLimit) { 
            return (__currentIndex == __indexLimit); 
        }
        this.descriptorIndex = (ushort) ((__wireBytes[__currentIndex] << 8) |
            (__wireBytes[__currentIndex + 1]));
        __currentIndex += 2;
        if ((__currentIndex+4) > __indexLimit) { 
            return (__currentIndex == __indexLimit); 
        }
        this.faultOnInactive = ((__wireBytes[__currentIndex] != 0) ||
            (__wireBytes[__currentIndex+1] != 0) ||
            (__wireBytes[__currentIndex+2] != 0) ||
            (__wireBytes[__currentIndex+3] != 0));
        __currentIndex += 4;

        // Any bytes after faultOnInactive, up to the limit, are ignored here and later skipped by
        // the caller's size advance.
        return true;
    }

    /// <summary>
    /// Allocates exactly WireByteSize bytes, so the size prefix and the buffer length agree.
    /// </summary>
    public byte[] PackWireBytes() {
        int __structSize = this.WireByteSize;
        byte[] __destination = new byte[__structSize];
        int __index = 0;
        PackWireBytes(__destination, ref __index, __structSize);
        return __destination;
    }

    /// <summary>
    /// Writes at __index and leaves it just past this record. The caller must provide WireByteSize
    /// free bytes, because only the array's own bounds are checked.
    /// </summary>
    public void PackWireBytes(byte[] __destination, ref int __index) {
        PackWireBytes(__destination, ref __index, this.WireByteSize);
    }
    
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
        // The size written counts these 4 prefix bytes, matching how UnpackWireBytes measures the
        // record from its start.
        __destination[__index++] = (byte)(__structSize >> 24);
        __destination[__index++] = (byte)(__structSize >> 16);
        __destination[__index++] = (byte)(__structSize >> 8);
        __destination[__index++] = (byte)__structSize;
        // Enums go out as their underlying int value in big-endian order.
        __destination[__index++] = (byte) (((int) this.type) >> 24);
        __destination[__index++] = (byte) (((int) this.type) >> 16);
        __destination[__index++] = (byte) (((int) this.type) >> 8);
        __destination[__index++] = (byte) (int) this.type;
        __destination[__index++] = (byte)(this.networkIndx >> 24);
        __destination[__index++] = (byte)(this.networkIndx >> 16);
        __destination[__index++] = (byte)(this.networkIndx >> 8);
        __destination[__index++] = (byte)(this.networkIndx);
        __destination[__index++] = (byte) (((int) this.format) >> 24);
        __destination[__index++] = (byte) (((int) this.format) >> 16);
        __destination[__index++] = (byte) (((int) this.format) >> 8);
        __destination[__index++] = (byte) (int) this.format;
        byte[] __streamNameBytes = System.Text.Encoding.UTF8.GetBytes(this.streamName);
        // Adding 1 accounts for the zero byte written after the name, which the unpacker leaves
        // out of the decoded text.
        int __streamNameLength = __streamNameBytes.Length + 1;
        __destination[__index++] = (byte)(__streamNameLength >> 24);
        __destination[__index++] = (byte)(__streamNameLength >> 16);
        __destination[__index++] = (byte)(__streamNameLength >> 8);
        __destination[__index++] = (byte)__streamNameLength;
        __streamNameBytes.CopyTo(__destination, __index);
        __index += __streamNameBytes.Length;
        // The zero byte after the name, which the length written above includes.
        __destination[__index++] = 0;
        __destination[__index++] = (byte)(this.streamIdSuffix >> 8);
        __destination[__index++] = (byte)(this.streamIdSuffix);
        __PackHelper1(this.talkerMacPrimary, __destination, ref __index);
        __PackHelper2(this.talkerMacSecondary, __destination, ref __index);
        __destination[__index++] = (byte)(this.networkDelay >> 24);
        __destination[__index++] = (byte)(this.networkDelay >> 16);
        __destination[__index++] = (byte)(this.networkDelay >> 8);
        __destination[__index++] = (byte)(this.networkDelay);
        __destination[__index++] = (byte)(this.partitionId >> 24);
        __destination[__index++] = (byte)(this.partitionId >> 16);
        __destination[__index++] = (byte)(this.partitionId >> 8);
        __destination[__index++] = (byte)(this.partitionId);
        __PackHelper3(this.bufList, __destination, ref __index);
        // Booleans take 4 bytes, with the value in the lowest byte.
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = (byte)(this.p17221 == true ? 1 : 0);
        __destination[__index++] = (byte)(this.descriptorIndex >> 8);
        __destination[__index++] = (byte)(this.descriptorIndex);
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = (byte)(this.faultOnInactive == true ? 1 : 0);
    }

    /// <summary>
    /// Enums are written by name with ToString, and each list becomes a JSON array of numbers.
    /// </summary>
    public JsonNode ToJson() {
        return new JsonObject {
            { "type", this.type.ToString() },
            { "networkIndx", this.networkIndx },
            { "format", this.format.ToString() },
            { "streamName", this.streamName },
            { "streamIdSuffix", this.streamIdSuffix },
            { "talkerMacPrimary", this.__ToJsonHelper1(this.talkerMacPrimary) },
            { "talkerMacSecondary", this.__ToJsonHelper2(this.talkerMacSecondary) },
            { "networkDelay", this.networkDelay },
            { "partitionId", this.partitionId },
            { "bufList", this.__ToJsonHelper3(this.bufList) },
            { "p17221", this.p17221 },
            { "descriptorIndex", this.descriptorIndex },
            { "faultOnInactive", this.faultOnInactive }
        };
    }

    public void FromJson(JsonNode jvalue) {
        // Enum.Parse matches the name exactly as written and throws ArgumentException when the
        // text is neither a member name nor a number.
        this.type = (StreamType) System.Enum.Parse(typeof(StreamType), jvalue["type"].ToString());
        this.networkIndx = (int) jvalue["networkIndx"];
        this.format = (DataFormat) System.Enum.Parse(typeof(DataFormat), jvalue["format"].ToString());
        this.streamName = (string) jvalue["streamName"];
        this.streamIdSuffix = (ushort) jvalue["streamIdSuffix"];
        // The helpers add to the existing lists, so calling FromJson on a populated instance
        // leaves the old items in front of the new ones.
        this.__FromJsonHelper1(jvalue["talkerMacPrimary"], talkerMacPrimary);
        this.__FromJsonHelper2(jvalue["talkerMacSecondary"], talkerMacSecondary);
        this.networkDelay = (uint) jvalue["networkDelay"];
        this.partitionId = (int) jvalue["partitionId"];
        this.__FromJsonHelper3(jvalue["bufList"], bufList);
        this.p17221 = (bool) jvalue["p17221"];
        this.descriptorIndex = (ushort) jvalue["descriptorIndex"];
        this.faultOnInactive = (bool) jvalue["faultOnInactive"];
    }

    /// <summary>
    /// This helper and the next are identical and serve the two MAC lists.
    /// </summary>
    private JsonNode  __ToJsonHelper1(System.Collections.Generic.List<byte> __member) {
        JsonArray __array = new JsonArray();
        foreach (byte __item in __member) {
            __array.Add(__item);
        }
        return __array;
    }
    private JsonNode  __ToJsonHelper2(System.Collections.Generic.List<byte> __member) {
        JsonArray __array = new JsonArray();
        foreach (byte __item in __member) {
            __array.Add(__item);
        }
        return __array;
    }
    private JsonNode  __ToJsonHelper3(System.Collections.Generic.List<int> __member) {
        JsonArray __array = new JsonArray();
        foreach (int __item in __member) {
            __array.Add(__item);
        }
        return __array;
    }
    /// <summary>
    /// Casts the node to JsonArray, so a value that is not an array throws InvalidCastException.
    /// </summary>
    private void __FromJsonHelper1(JsonNode jvalue, System.Collections.Generic.List<byte> __l) {
        // This method fills an array/list.
        foreach (var item in (JsonArray) jvalue) {
            byte __item = (byte) item;
            __l.Add(__item);
        }
    }
    private void __FromJsonHelper2(JsonNode jvalue, System.Collections.Generic.List<byte> __l) {
        // This method fills an array/list.
        foreach (var item in (JsonArray) jvalue) {
            byte __item = (byte) item;
            __l.Add(__item);
        }
    }
    private void __FromJsonHelper3(JsonNode jvalue, System.Collections.Generic.List<int> __l) {
        // This method fills an array/list.
        foreach (var item in (JsonArray) jvalue) {
            int __item = (int) item;
            __l.Add(__item);
        }
    }

    /// <summary>
    /// Returns false for null. The direct cast throws InvalidCastException when the other object is
    /// not a StreamConfig. Fields are compared in wire order, and the method stops at the first
    /// difference.
    /// </summary>
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
        if (__otherObj == null) { return false; }
        StreamConfig __theOther = (StreamConfig) __otherObj;
        if (this.type != __theOther.type) { return false; }
        if (this.networkIndx != __theOther.networkIndx) { return false; }
        if (this.format != __theOther.format) { return false; }
        // The string operator compares contents ordinally, not by reference.
        if (this.streamName != __theOther.streamName) { return false; }
        if (this.streamIdSuffix != __theOther.streamIdSuffix) { return false; }
        // Compare the members of talkerMacPrimary list
        if (!(__CompareHelper1(this.talkerMacPrimary, __theOther.talkerMacPrimary))) 
            { return false; }
        // Compare the members of talkerMacSecondary list
        if (!(__CompareHelper2(this.talkerMacSecondary, __theOther.talkerMacSecondary))) 
            { return false; }
        if (this.networkDelay != __theOther.networkDelay) { return false; }
        if (this.partitionId != __theOther.partitionId) { return false; }
        // Compare the members of bufList list
        if (!(__CompareHelper3(this.bufList, __theOther.bufList))) 
            { return false; }
        if (this.p17221 != __theOther.p17221) { return false; }
        if (this.descriptorIndex != __theOther.descriptorIndex) { return false; }
        if (this.faultOnInactive != __theOther.faultOnInactive) { return false; }
        return true;
    }

    /// <summary>
    /// Reads a 4-byte big-endian count and then that many single bytes. With fewer than 4 bytes
    /// left for the count it returns false. A count larger than the bytes that remain fails part
    /// way, after the bytes already read have been added.
    /// </summary>
    private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, System.Collections.Generic.List<byte> __sequenceList) {
        // We know that there is a sequence count to follow, so we read the count
        // and for each count, we will read a new byte out to the sequenceList.
        bool __returnStatus = true;
    
        if ((__currentIndex + 4) <= __indexLimit) {
            uint __sequenceCount = (uint) ((__wireBytes[__currentIndex] << 24) | 
                (__wireBytes[__currentIndex + 1] << 16) | 
                (__wireBytes[__currentIndex + 2] << 8) | 
                (__wireBytes[__currentIndex + 3]));
            __currentIndex = __currentIndex + 4;
            // The count is compared as long, so a count above int.MaxValue still ends the loop
            // through the bounds check rather than by overflow.
            for (int __i = 0; __i < (long) __sequenceCount; ++__i) {
                if (__currentIndex >= __indexLimit) {
                    return false;
                }
                byte __item = __wireBytes[__currentIndex++];
                // Adds to the list's existing contents instead of replacing them.
                __sequenceList.Add(__item);
            }
            return __returnStatus;
        }
        return false;
    }
    private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, System.Collections.Generic.List<byte> __sequenceList) {
        // We know that there is a sequence count to follow, so we read the count
        // and for each count, we will read a new byte out to the sequenceList.
        bool __returnStatus = true;
    
        if ((__currentIndex + 4) <= __indexLimit) {
            uint __sequenceCount = (uint) ((__wireBytes[__currentIndex] << 24) | 
                (__wireBytes[__currentIndex + 1] << 16) | 
                (__wireBytes[__currentIndex + 2] << 8) | 
                (__wireBytes[__currentIndex + 3]));
            __currentIndex = __currentIndex + 4;
            for (int __i = 0; __i < (long) __sequenceCount; ++__i) {
                if (__currentIndex >= __indexLimit) {
                    return false;
                }
                byte __item = __wireBytes[__currentIndex++];
                __sequenceList.Add(__item);
            }
            return __returnStatus;
        }
        return false;
    }
    /// <summary>
    /// Same scheme as the byte helpers, but each element is a 4-byte big-endian int; for example, a
    /// count of 2 needs 8 more bytes.
    /// </summary>
    private bool __UnpackHelper3(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, System.Collections.Generic.List<int> __sequenceList) {
        // We know that there is a sequence count to follow, so we read the count
        // and for each count, we will read a new int out to the sequenceList.
        bool __returnStatus = true;
    
        if ((__currentIndex + 4) <= __indexLimit) {
            uint __sequenceCount = (uint) ((__wireBytes[__currentIndex] << 24) | 
                (__wireBytes[__currentIndex + 1] << 16) | 
                (__wireBytes[__currentIndex + 2] << 8) | 
                (__wireBytes[__currentIndex + 3]));
            __currentIndex = __currentIndex + 4;
            for (int __i = 0; __i < (long) __sequenceCount; ++__i) {
                // Checks that all 4 bytes of the element fit, not just its first byte.
                if ((__currentIndex + 4) > __indexLimit) {
                    return false;
                }
                int __item;
                __item = (((__wireBytes[__currentIndex] << 24) |
                    (__wireBytes[__currentIndex + 1] << 16) |
                    (__wireBytes[__currentIndex + 2] << 8) |
                    (__wireBytes[__currentIndex + 3])));
                __currentIndex = __currentIndex + 4;
                __sequenceList.Add(__item);
            }
            return __returnStatus;
        }
        return false;
    }

    /// <summary>
    /// Writes a 4-byte big-endian count, then one byte per element. WireByteSize reserves the same
    /// 4 + Count bytes.
    /// </summary>
    private void __PackHelper1 (System.Collections.Generic.List<byte> __member, byte[] __destination, ref int __index) {
        // MarshalSequence
        int __listCount = __member.Count;
        __destination[__index++] = (byte)(__listCount >> 24);
        __destination[__index++] = (byte)(__listCount >> 16);
        __destination[__index++] = (byte)(__listCount >> 8);
        __destination[__index++] = (byte)__listCount;
        foreach (byte __item in __member) {
            __destination[__index++] = __item;
        }
    }
    private void __PackHelper2 (System.Collections.Generic.List<byte> __member, byte[] __destination, ref int __index) {
        // MarshalSequence
        int __listCount = __member.Count;
        __destination[__index++] = (byte)(__listCount >> 24);
        __destination[__index++] = (byte)(__listCount >> 16);
        __destination[__index++] = (byte)(__listCount >> 8);
        __destination[__index++] = (byte)__listCount;
        foreach (byte __item in __member) {
            __destination[__index++] = __item;
        }
    }
    /// <summary>
    /// Each int is written big-endian, as 4 bytes after the count, which matches __UnpackHelper3.
    /// </summary>
    private void __PackHelper3 (System.Collections.Generic.List<int> __member, byte[] __destination, ref int __index) {
        // MarshalSequence
        int __listCount = __member.Count;
        __destination[__index++] = (byte)(__listCount >> 24);
        __destination[__index++] = (byte)(__listCount >> 16);
        __destination[__index++] = (byte)(__listCount >> 8);
        __destination[__index++] = (byte)__listCount;
        foreach (int __item in __member) {
            __destination[__index++] = (byte)(__item >> 24);
            __destination[__index++] = (byte)(__item >> 16);
            __destination[__index++] = (byte)(__item >> 8);
            __destination[__index++] = (byte)__item;
        }
    }

    /// <summary>
    /// Equal only when both sequences have the same length and the same elements in the same order.
    /// For example, [1,2] against [1,2,3] passes the loop and then fails at the final check.
    /// </summary>
    private bool __CompareHelper1(System.Collections.Generic.IEnumerable<byte> __item1, System.Collections.Generic.IEnumerable<byte> __item2) {
        using var __enumerator1 = __item1.GetEnumerator();
        using var __enumerator2 = __item2.GetEnumerator();
        while (__enumerator1.MoveNext()) {
            if (!__enumerator2.MoveNext()) { return false; }
            if (__enumerator1.Current != __enumerator2.Current) { return false; }
        }
        // Catches the case where the second sequence is longer than the first.
        if (__enumerator2.MoveNext()) { return false; }
        return true;
    
    }
    private bool __CompareHelper2(System.Collections.Generic.IEnumerable<byte> __item1, System.Collections.Generic.IEnumerable<byte> __item2) {
        using var __enumerator1 = __item1.GetEnumerator();
        using var __enumerator2 = __item2.GetEnumerator();
        while (__enumerator1.MoveNext()) {
            if (!__enumerator2.MoveNext()) { return false; }
            if (__enumerator1.Current != __enumerator2.Current) { return false; }
        }
        if (__enumerator2.MoveNext()) { return false; }
        return true;
    
    }
    private bool __CompareHelper3(System.Collections.Generic.IEnumerable<int> __item1, System.Collections.Generic.IEnumerable<int> __item2) {
        using var __enumerator1 = __item1.GetEnumerator();
        using var __enumerator2 = __item2.GetEnumerator();
        while (__enumerator1.MoveNext()) {
            if (!__enumerator2.MoveNext()) { return false; }
            if (__enumerator1.Current != __enumerator2.Current) { return false; }
        }
        if (__enumerator2.MoveNext()) { return false; }
        return true;
    
    }
}

}
