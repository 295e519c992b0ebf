/*
 * Converts one network card record to and from a big-endian, length-prefixed wire form and to and
 * from JSON, and compares two records by value. The record holds a list of byte lists, a UTF-8
 * string, a list of LinkState values, a flag and a nested MediaNetworkCardClass. PackWireBytes()
 * sizes its buffer from WireByteSize and writes that value as the leading struct-size prefix, so
 * the two must agree byte for byte. UnpackWireBytes reads the members in the order they are
 * packed, bounded by that prefix. When the bytes end exactly at a member boundary, it stops early
 * and leaves the remaining members untouched. Helpers numbered 1 and 2 handle the nested byte
 * lists, and helpers numbered 3 handle the LinkState list.
 */
#pragma warning disable CS1591
namespace Welvitec.CmdPipe.BOA2.SmallDataStore {
using SharedTypes;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.Json.Nodes;

/// <summary>
/// The lists and mnc are created once in the constructor and have no setters, so callers fill them
/// in place; UnpackWireBytes and FromJson also add to the existing lists rather than replacing
/// them.
/// </summary>
public sealed class MediaNetworkCardInfo : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
private readonly List<List<byte>> macAddresses;
private string uuid;
private readonly List<LinkState> linkStates;
private bool clkSrcSetExternally;
/// <summary>
/// Always non-null; it is packed last and contributes its own WireByteSize to this struct's size.
/// </summary>
private readonly MediaNetworkCardClass mnc;
/// <summary>
/// Default constructor.
/// </summary>
public MediaNetworkCardInfo() : base() {
    this.macAddresses = new List<List<byte>>();
    this.uuid = string.Empty;
    this.linkStates = new List<LinkState>();
    this.clkSrcSetExternally = false;
    this.mnc = new MediaNetworkCardClass();
}
public List<List<byte>> MacAddresses { get => this.macAddresses; }
public string Uuid { get => this.uuid; set => this.uuid = value; }
public List<LinkState> LinkStates { get => this.linkStates; }
public bool ClkSrcSetExternally { get => this.clkSrcSetExternally; set => this.clkSrcSetExternally = value; }
public MediaNetworkCardClass Mnc { get => this.mnc; }
/// <summary>
/// The literal 8 covers the 4-byte size prefix plus the 4-byte flag, the uuid adds 4 length bytes
/// and 1 terminator, and each LinkState takes 4 bytes after a 4-byte count. Example: one 6-byte
/// inner list, uuid "ab", no link states and an mnc of size m give 8 + 14 + 7 + 4 + 0 + m = 33 + m.
/// </summary>
public int WireByteSize {
    get {
        return 8                                        // structSize prefix; clkSrcSetExternally; mt8
                    + this.__MemberSizeHelper1(this.macAddresses)           // macAddresses; mt9
                    + System.Text.Encoding.UTF8.GetBytes(this.uuid).Length + 5	// uuid; variable-length string
                    + 4                                 // linkStates sequence; count prefix; mt29
                    + this.linkStates.Count * 4	        // linkStates; mt9
                    + this.mnc.WireByteSize             // mnc; mt15
                ;
    }
}
/// <summary>
/// The size varies with the list lengths, the uuid's encoded length and mnc.
/// </summary>
public bool SizeIsConstant { get { return false; } }
public Type ValueType() { return typeof(MediaNetworkCardInfo); }
public object AsValue() { return this; }
/// <summary>
/// Unpacks from offset 0, bounded by the full array length.
/// </summary>
public bool UnpackWireBytes(byte[] __wireBytes) {
    var __index = 0;
    return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
}
/// <summary>
/// Returns true and advances __index by the struct-size prefix; on failure __index is left where it
/// was, but members decoded before the failure stay assigned.
/// </summary>
public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
    var __currentIndex = __index;
    var __currentStructSize = 0;
    // Starts false when fewer than 4 bytes remain for the prefix, so that case skips straight to
    // the return.
    var __success = __currentIndex + 4 <= __indexLimit;
    if (__currentIndex + 4 <= __indexLimit) {
        // read structSize prefix
        __currentStructSize = ((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3]);
        __currentIndex += 4;
        // The size counts its own 4 bytes, so a value not above 4 holds no members, and the whole
        // struct must end before the caller's limit.
        if (__currentStructSize <= 4 || (__index + (__currentStructSize) > __indexLimit)) {
            // invalid __currentStructSize
            __success = false;
            goto abortCurrentStructUnpacking;
        }
        // From here every read is bounded by this struct's end rather than the caller's limit, so
        // nested members cannot read into whatever follows.
        __indexLimit = __index + __currentStructSize; // limit size for this struct
        if (__currentIndex == __indexLimit) {
            // all members assume default values
            goto structUnpackFinished;
        }
        if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, macAddresses)) { 	// mt1
            __success = false;
            goto abortCurrentStructUnpacking;
        }
        // The uuid needs a 4-byte length; ending exactly here leaves the uuid and the later
        // members as they were, while 1 to 3 stray bytes fail.
        if (__currentIndex + 4 > __indexLimit) {
            // indicates fewer arguments than expectedparse string length prefix;
            if (__currentIndex == __indexLimit) {
                // member assumes default value
                goto structUnpackFinished;
            }
            __success = false;
            goto abortCurrentStructUnpacking;
        }
        // The length counts the trailing zero byte: for "ab" the wire holds 00 00 00 03 61 62 00.
        var __lengthOfString = (((uint) __wireBytes[__currentIndex] << 24) | ((uint) __wireBytes[__currentIndex + 1] << 16) | ((uint) __wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3]);
        __currentIndex += 4;
        // int plus uint is evaluated as long, so a huge length cannot wrap around and slip past
        // this check.
        if (__currentIndex + __lengthOfString > __indexLimit) {
            __success = false;
            goto abortCurrentStructUnpacking;
        }
        // A length of 0 or 1 carries no text; otherwise the final byte, the terminator, is left
        // out of the decoded string.
        if (__lengthOfString > 1) {
            this.uuid = System.Text.Encoding.UTF8.GetString(__wireBytes, __currentIndex, (int) __lengthOfString - 1);
        } else {
            this.uuid = string.Empty;
        }
        // Skips the whole run, terminator included.
        __currentIndex += (int) __lengthOfString; // mt3
        if (__currentIndex == __indexLimit) {
            // indicates fewer members than expected
            goto structUnpackFinished;
        }
        if (!__UnpackHelper3(__wireBytes, ref __currentIndex, __indexLimit, linkStates)) { 	// mt30
            __success = false;
            goto abortCurrentStructUnpacking;
        }
        if (__currentIndex + 4 > __indexLimit) {
            // indicates fewer arguments than expectedunpack all bytes;
            if (__currentIndex == __indexLimit) {
                // member assumes default value
                goto structUnpackFinished;
            }
            __success = false;
            goto abortCurrentStructUnpacking;
        }
        // The flag occupies 4 bytes and any nonzero value reads as true; packing writes only 0 or
        // 1 into the last of them.
        this.clkSrcSetExternally = ((uint) __wireBytes[__currentIndex] << 24 | (uint) __wireBytes[__currentIndex + 1] << 16 | (uint) __wireBytes[__currentIndex + 2] << 8 | (uint) __wireBytes[__currentIndex + 3]) != 0;
        __currentIndex += 4; // mt13
        if (__currentIndex == __indexLimit) {
            // indicates fewer members than expected
            goto structUnpackFinished;
        }
        // mnc reads against this struct's limit and advances __currentIndex itself.
        if (!this.mnc.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) {
            __success = false;
            goto abortCurrentStructUnpacking;
        }
// Both labels land here; __success alone decides whether the caller's index moves.
structUnpackFinished:
abortCurrentStructUnpacking:
        if (__success) {
            // fewer arguments is okay; more arguments is okay
            __index = (__index + __currentStructSize);
        }
    }
    return __success;
}
/// <summary>
/// The buffer is exactly WireByteSize long, so any change to the packing order or member sizes must
/// be mirrored in WireByteSize.
/// </summary>
public byte[] PackWireBytes() {
    var __bufferSize = this.WireByteSize;
    var __destination = new byte[__bufferSize];
    var __index = 0;
    this.PackWireBytes(__destination, ref __index, __bufferSize);
    return __destination;
}
/// <summary>
/// Writes into a caller buffer at __index and leaves __index just past this struct; the buffer
/// needs WireByteSize bytes of room, or the writes throw IndexOutOfRangeException partway through.
/// </summary>
public void PackWireBytes(byte[] __destination, ref int __index) {
    this.PackWireBytes(__destination, ref __index, this.WireByteSize);
}
/// <summary>
/// The order must match UnpackWireBytes: size prefix, byte lists, uuid, LinkState list, flag, mnc,
/// with every multi-byte integer written most significant byte first.
/// </summary>
void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
    __destination[__index++] = (byte) (__structSize >> 24);
    __destination[__index++] = (byte) (__structSize >> 16);
    __destination[__index++] = (byte) (__structSize >> 8);
    __destination[__index++] = (byte) __structSize;
    this.__PackHelper1(this.macAddresses, __destination, ref __index);
    // now pack the uuid field
    var __currentStringBytes = System.Text.Encoding.UTF8.GetBytes(this.uuid);
    // One extra for the zero terminator written after the text.
    var __length = __currentStringBytes.Length + 1;
    __destination[__index++] = (byte) (__length >> 24);
    __destination[__index++] = (byte) (__length >> 16);
    __destination[__index++] = (byte) (__length >> 8);
    __destination[__index++] = (byte) __length;
    // copy the string
    __currentStringBytes.CopyTo(__destination, __index);
    __index = (__index + __currentStringBytes.Length);
    __destination[__index++] = 0x00;
    this.__PackHelper3(this.linkStates, __destination, ref __index);
    // The flag is padded to 4 bytes to line up with the 4-byte read on unpack.
    __destination[__index++] = 0x00;
    __destination[__index++] = 0x00;
    __destination[__index++] = 0x00;
    __destination[__index++] = (byte) (this.clkSrcSetExternally ? 0x01 : 0x00);
    this.mnc.PackWireBytes(__destination, ref __index);
}
/// <summary>
/// Byte lists become nested arrays of numbers, LinkState values become their enum names, and mnc
/// becomes its own object.
/// </summary>
public JsonNode ToJson() {
    return new JsonObject { 
                { "macAddresses", this.__ToJsonHelper1(this.macAddresses)},{ "uuid", this.uuid }
                ,{ "linkStates", this.__ToJsonHelper3(this.linkStates)}
                , {"clkSrcSetExternally", this.clkSrcSetExternally}
                , {"mnc", mnc.ToJson()}
    };
}
/// <summary>
/// Reads the same keys ToJson writes; the lists are appended to, so only a fresh instance ends up
/// holding exactly the JSON's contents.
/// </summary>
public void FromJson(JsonNode jvalue) {
    this.__FromJsonHelper1(jvalue["macAddresses"], this.macAddresses);
    this.uuid = (string) jvalue["uuid"];
    this.__FromJsonHelper3(jvalue["linkStates"], this.linkStates);
    this.clkSrcSetExternally = (bool) jvalue["clkSrcSetExternally"];
    this.mnc.FromJson(jvalue["mnc"]);
}
JsonNode __ToJsonHelper1(List<List<byte>> __member) {
    var __jsonArray = new JsonArray();
    foreach(var __e in __member) {
	    __jsonArray.Add(this.__ToJsonHelper2(__e));
    }
    return __jsonArray;
}

JsonNode __ToJsonHelper2(List<byte> __member) {
    var __jsonArray = new JsonArray();
    foreach(var __e in __member) {
        __jsonArray.Add( __e);
    }
    return __jsonArray;
}

/// <summary>
/// Names are written so __FromJsonHelper3 can map them back with Enum.Parse.
/// </summary>
JsonNode __ToJsonHelper3(List<LinkState> __member) {
    var __jsonArray = new JsonArray();
    foreach(var __e in __member) {
        __jsonArray.Add(__e.ToString());
    }
    return __jsonArray;
}

/// <summary>
/// Each inner array becomes a new list added after any lists already present.
/// </summary>
void __FromJsonHelper1(JsonNode jvalue, List<List<byte>> __l) {
    foreach (var __e in (JsonArray) jvalue) {
        var __i = new List<byte>();
        this.__FromJsonHelper2(__e, __i);
        __l.Add(__i);
    }
}
void __FromJsonHelper2(JsonNode jvalue, List<byte> __l) {
    foreach (var __e in (JsonArray) jvalue) {
        // Entries that are not JSON values readable as a byte, such as 300 or a string, are
        // dropped without error.
        if (__e is JsonValue __v && __v.TryGetValue<byte>(out var __b)) {
            __l.Add(__b);
        }
    }
}
void __FromJsonHelper3(JsonNode jvalue, List<LinkState> __l) {
    foreach (var __e in (JsonArray) jvalue) {
        // Expects the names __ToJsonHelper3 writes; Enum.Parse throws on a name LinkState does not
        // define.
        __l.Add((LinkState) Enum.Parse(typeof(LinkState), __e.GetValue<string>()));
    }
}

/// <summary>
/// Null gives false, and an object of another type throws InvalidCastException at the cast; lists
/// compare element by element in order, and mnc compares through its own ValueEquals.
/// </summary>
public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
    if (__otherObj == null) {
        return false;
    }
    MediaNetworkCardInfo __t = (MediaNetworkCardInfo) __otherObj;
        
    if (!this.__CompareHelper1(this.macAddresses, __t.macAddresses)) {
        return false;
    }
    if (this.uuid != __t.uuid) {
        return false;
    }
    if (!this.__CompareHelper3(this.linkStates, __t.linkStates)) {
        return false;
    }
    if (this.clkSrcSetExternally != __t.clkSrcSetExternally) {
        return false;
    }
    if (!this.mnc.ValueEquals(__t.mnc)) {
        return false;
    }
    return true;
}
/// <summary>
/// 4 bytes for the outer count, then 4 count bytes plus the data for each inner list: two 6-byte
/// lists give 4 + 10 + 10 = 24.
/// </summary>
private int __MemberSizeHelper1(List<List<byte>> __member) {
    int __size = 4;
    foreach(var __e in __member) {
        __size += 4 + __e.Count;
    }
    return __size;
}
/// <summary>
/// Reads the outer count, then each inner list through __UnpackHelper2, adding a list only after it
/// has been read; fewer than 4 bytes for the count gives false.
/// </summary>
private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<List<byte>> __sequenceList) {
    bool __success = true;
    if (__currentIndex + 4 <= __indexLimit) {
        var __sizeOfList = ((uint) __wireBytes[__currentIndex] << 24 | (uint) __wireBytes[__currentIndex + 1] << 16 | (uint) __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]);
        __currentIndex += 4;
        for (int __i = 0; __i < __sizeOfList; ++__i) {
            var __localMember = new List<byte>(); // initialize first for default values
            if (__currentIndex == __indexLimit) {
                // fewer members than expected
                __success = true;
                goto abortUnpackSequence;
            }
            if (!this.__UnpackHelper2(__wireBytes, ref __currentIndex, __indexLimit, __localMember)) {
                __success = false;
                goto abortUnpackSequence;
            }
            __sequenceList.Add(__localMember);
        }
        return __success;
    }
abortUnpackSequence:
    return false;
}
/// <summary>
/// Reads one byte run: a 4-byte count, then that many raw bytes, each checked against the limit
/// before it is read.
/// </summary>
private bool __UnpackHelper2(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<byte> __sequenceList) {
    var __success = true;
    if (__currentIndex + 4 <= __indexLimit) {
        var __sizeOfList = ((uint) __wireBytes[__currentIndex] << 24 | (uint) __wireBytes[__currentIndex + 1] << 16 | (uint) __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]);
        __currentIndex += 4;
        for (int __i = 0; __i < __sizeOfList; ++__i) {
            if (__currentIndex >= __indexLimit) {
                // fewer arguments than expected
                __success = __currentIndex == __indexLimit;
                goto abortUnpackSequence;
            }
            var __localMember = __wireBytes[__currentIndex++];
            __sequenceList.Add(__localMember);
        }
        return __success;
    }
abortUnpackSequence:
    return false;
}
/// <summary>
/// Each item is a 4-byte big-endian integer cast straight to LinkState, so values with no named
/// member are kept as they are.
/// </summary>
private bool __UnpackHelper3(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<LinkState> __sequenceList) {
    var __success = true;
    if (__currentIndex + 4 <= __indexLimit) {
        var __sizeOfList = ((uint) __wireBytes[__currentIndex] << 24 | (uint) __wireBytes[__currentIndex + 1] << 16 | (uint) __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]);
        __currentIndex += 4;
        for (int __i = 0; __i < __sizeOfList; ++__i) {
            if (__currentIndex + 4 > __indexLimit) {
                // fewer arguments than expectedparse struct length prefix;
                __success = __currentIndex == __indexLimit;
                goto abortUnpackSequence;
            }
            var __localMember = (LinkState) ((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3]);
            __currentIndex += 4;
            __sequenceList.Add(__localMember);
        }
        return __success;
    }
abortUnpackSequence:
    return false;
}

/// <summary>
/// Mirrors __UnpackHelper1: the outer count, then each inner list through __PackHelper2.
/// </summary>
private void __PackHelper1(List<List<byte>> __member, byte[] __destination, ref int __index) {
    var __count = __member.Count;
    __destination[__index++] = (byte) (__count >> 24);
    __destination[__index++] = (byte) (__count >> 16);
    __destination[__index++] = (byte) (__count >> 8);
    __destination[__index++] = (byte) __count;
    foreach(var __e in __member) {
        this.__PackHelper2(__e, __destination, ref __index);
    }
}
private void __PackHelper2(List<byte> __member, byte[] __destination, ref int __index) {
    var __count = __member.Count;
    __destination[__index++] = (byte) (__count >> 24);
    __destination[__index++] = (byte) (__count >> 16);
    __destination[__index++] = (byte) (__count >> 8);
    __destination[__index++] = (byte) __count;
    foreach(var __e in __member) {
        __destination[__index++] = __e;
    }
}
private void __PackHelper3(List<LinkState> __member, byte[] __destination, ref int __index) {
    var __count = __member.Count;
    __destination[__index++] = (byte) (__count >> 24);
    __destination[__index++] = (byte) (__count >> 16);
    __destination[__index++] = (byte) (__count >> 8);
    __destination[__index++] = (byte) __count;
    foreach(var __e in __member) {
        // Unsigned shifts on the uint value write the enum high byte first, matching the read in
        // __UnpackHelper3.
        __destination[__index++] = (byte) (((uint) __e) >>> 24);
        __destination[__index++] = (byte) (((uint) __e) >>> 16);
        __destination[__index++] = (byte) (((uint) __e) >>> 8);
        __destination[__index++] = (byte) ((uint) __e);
    }
}
/// <summary>
/// True only when both sequences have the same length and matching inner lists in the same order;
/// the final MoveNext makes a longer second sequence unequal.
/// </summary>
private bool __CompareHelper1(IEnumerable<List<byte>> __item1, IEnumerable<List<byte>> __item2) {
    using (var __item1Enumerator = __item1.GetEnumerator())
    using (var __item2Enumerator = __item2.GetEnumerator()) {
        while (__item1Enumerator.MoveNext()) {
            if (!__item2Enumerator.MoveNext()) {
                return false;
            }
            if (!this.__CompareHelper2(__item1Enumerator.Current, __item2Enumerator.Current)) {
                return false;
            }
        }
        return !__item2Enumerator.MoveNext();
    }
}
private bool __CompareHelper2(IEnumerable<byte> __item1, IEnumerable<byte> __item2) {
    using (var __item1Enumerator = __item1.GetEnumerator())
    using (var __item2Enumerator = __item2.GetEnumerator()) {
        while (__item1Enumerator.MoveNext()) {
            if (!__item2Enumerator.MoveNext()) {
                return false;
            }
            if (__item1Enumerator.Current != __item2Enumerator.Current) {
                return false;
            }
        }
        return !__item2Enumerator.MoveNext();
    }
}
private bool __CompareHelper3(IEnumerable<LinkState> __item1, IEnumerable<LinkState> __item2) {
    using (var __item1Enumerator = __item1.GetEnumerator())
    using (var __item2Enumerator = __item2.GetEnumerator()) {
        while (__item1Enumerator.MoveNext()) {
            if (!__item2Enumerator.MoveNext()) {
                return false;
            }
            if (__item1Enumerator.Current != __item2Enumerator.Current) {
                return false;
            }
        }
        return !__item2Enumerator.MoveNext();
    }
}
}
}
#pragma warning restore CS1591
