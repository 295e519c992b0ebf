/*
 * Packs a uint and a ushort into a fixed 10-byte big-endian record and reads them back: a 4-byte
 * size prefix, 4 bytes of cardId, then 2 bytes of streamIdSuffix. The same two fields also map to
 * and from JSON and are compared by value. UnpackWireBytes accepts a record of size 8, which
 * leaves streamIdSuffix unchanged, fails on sizes that split a field, and skips bytes beyond the
 * declared size.
 */
#pragma warning disable CS1591
namespace Welvitec.CmdPipe.BOA2.SmallDataStore {
using System;
using System.Text.Json.Nodes;

public sealed class TalkerStreamInfo : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
private uint cardId;
private ushort streamIdSuffix;
/// <summary>
/// Default constructor.
/// </summary>
public TalkerStreamInfo() : base() {
    this.cardId = 0u;
    this.streamIdSuffix = (ushort) 0;
}
public uint CardId { get => this.cardId; set => this.cardId = value; }
public ushort StreamIdSuffix { get => this.streamIdSuffix; set => this.streamIdSuffix = value; }
/// <summary>
/// Always 10: a 4-byte prefix holding 00 00 00 0A, then cardId's 4 bytes, then streamIdSuffix's 2.
/// </summary>
public int WireByteSize {
    get {
        return 4    // struct prefix also include  memberCount prefix for sequences first; mt8
                + 4     // cardId; mt9
                + 2     // streamIdSuffix; mt10
                ;
    }
}
public bool SizeIsConstant { get { return true; } }
public Type ValueType() { return typeof(TalkerStreamInfo); }
public object AsValue() { return this; }
public bool UnpackWireBytes(byte[] __wireBytes) {
    var __index = 0;
    return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
}
/// <summary>
/// Success advances __index by the declared size, so a size above 10 skips the extra bytes; failure
/// leaves __index unchanged.
/// </summary>
public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
    var __currentIndex = __index;
    var __currentStructSize = 0;
    var __success = __currentIndex + 4 <= __indexLimit;
    if (__currentIndex + 4 <= __indexLimit) {
        // read structSize prefix
        __currentStructSize = ((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3]);
        __currentIndex += 4;
        // The size must exceed 4 and fit before the caller's limit; a read with the top bit set is
        // negative and fails here as well.
        if (__currentStructSize <= 4 || (__index + (__currentStructSize) > __indexLimit)) {
            // invalid __currentStructSize
            __success = false;
            goto abortCurrentStructUnpacking;
        }
        __indexLimit = __index + __currentStructSize; // limit size for this struct
        // Since the size is above 4, at least one byte follows the prefix; sizes 5 to 7 end inside
        // cardId and fail.
        if (__currentIndex + 4 > __indexLimit) {
            // indicates fewer arguments than expectedparse field ;
            if (__currentIndex == __indexLimit) {
                // member assumes default value
                goto structUnpackFinished;
            }
            __success = false;
            goto abortCurrentStructUnpacking;
        }
        this.cardId = ((uint) __wireBytes[__currentIndex] << 24 | (uint) __wireBytes[__currentIndex + 1] << 16 | (uint) __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]);
        __currentIndex += 4; // mt3
        // Size 8 stops here and leaves streamIdSuffix as it was; size 9 holds half a field and
        // fails.
        if (__currentIndex + 2 > __indexLimit) {
            // indicates fewer arguments than expectedunpack all bytes;
            if (__currentIndex == __indexLimit) {
                // member assumes default value
                goto structUnpackFinished;
            }
            __success = false;
            goto abortCurrentStructUnpacking;
        }
        // Two bytes, high byte first, matching the order PackWireBytes writes.
        this.streamIdSuffix = (ushort) (__wireBytes[__currentIndex] << 8 | __wireBytes[__currentIndex + 1]);
        __currentIndex += 2; // mt3
structUnpackFinished:
abortCurrentStructUnpacking:
        if (__success) {
            // fewer arguments is okay; more arguments is okay
            __index = (__index + __currentStructSize);
        }
    }
    return __success;
}
public byte[] PackWireBytes() {
    var __bufferSize = this.WireByteSize;
    var __destination = new byte[__bufferSize];
    var __index = 0;
    this.PackWireBytes(__destination, ref __index, __bufferSize);
    return __destination;
}
public void PackWireBytes(byte[] __destination, ref int __index) {
    this.PackWireBytes(__destination, ref __index, this.WireByteSize);
}
/// <summary>
/// Example: cardId 1 and suffix 2 pack as 00 00 00 0A 00 00 00 01 00 02.
/// </summary>
void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
    __destination[__index++] = (byte) (__structSize >> 24);
    __destination[__index++] = (byte) (__structSize >> 16);
    __destination[__index++] = (byte) (__structSize >> 8);
    __destination[__index++] = (byte) __structSize;
    __destination[__index++] = (byte) (this.cardId >> 24);
    __destination[__index++] = (byte) (this.cardId >> 16);
    __destination[__index++] = (byte) (this.cardId >> 8);
    __destination[__index++] = (byte) this.cardId;
    __destination[__index++] = (byte) (this.streamIdSuffix >> 8);
    __destination[__index++] = (byte) this.streamIdSuffix;
}
/// <summary>
/// Both fields are stored as JSON numbers under their field names.
/// </summary>
public JsonNode ToJson() {
    return new JsonObject { 
                { "cardId", this.cardId}
                ,{ "streamIdSuffix", this.streamIdSuffix}
    };
}
/// <summary>
/// Reads back the keys ToJson writes, converting them to uint and ushort.
/// </summary>
public void FromJson(JsonNode jvalue) {
    this.cardId = (uint) jvalue["cardId"];
    this.streamIdSuffix = (ushort) jvalue["streamIdSuffix"];
}
/// <summary>
/// Null gives false and an object of another type throws at the cast; otherwise both fields must
/// match.
/// </summary>
public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
    if (__otherObj == null) {
        return false;
    }
    TalkerStreamInfo __t = (TalkerStreamInfo) __otherObj;
        
    if (this.cardId != __t.cardId) {
        return false;
    }
    if (this.streamIdSuffix != __t.streamIdSuffix) {
        return false;
    }
    return true;
}
}
}
#pragma warning restore CS1591
