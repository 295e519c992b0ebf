/*
 * Holds a list of AVBCardInfo records, converts it to and from a big-endian, length-prefixed wire
 * form and JSON, and compares two instances by value. The wire form is a 4-byte struct size, a
 * 4-byte card count, then each card as AVBCardInfo packs it, so WireByteSize adds up each card's
 * own size. UnpackWireBytes is bounded by the struct-size prefix and passes that bound to every
 * card. On success it advances the caller's index by the declared size, so any trailing bytes are
 * skipped.
 */
#pragma warning disable CS1591
namespace Welvitec.CmdPipe.BOA2.SmallDataStore {
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.Json.Nodes;

/// <summary>
/// The list is created once and has no setter; UnpackWireBytes and FromJson add to it in place.
/// </summary>
public sealed class StaticDeviceInfoStruct : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
private readonly List<AVBCardInfo> avbCards;
/// <summary>
/// Default constructor.
/// </summary>
public StaticDeviceInfoStruct() : base() {
    this.avbCards = new List<AVBCardInfo>();
}
public List<AVBCardInfo> AvbCards { get => this.avbCards; }
/// <summary>
/// 4 bytes for the size prefix, then the count and the card sizes: two 20-byte cards give 4 + 4 +
/// 40 = 48.
/// </summary>
public int WireByteSize {
    get {
        return 4    // struct prefix also include  memberCount prefix for sequences first; mt8
                + this.__MemberSizeHelper1(this.avbCards)   // avbCards; mt15
                ;
    }
}
public bool SizeIsConstant { get { return false; } }
public Type ValueType() { return typeof(StaticDeviceInfoStruct); }
public object AsValue() { return this; }
/// <summary>
/// Unpacks from offset 0, bounded by the array length.
/// </summary>
public bool UnpackWireBytes(byte[] __wireBytes) {
    var __index = 0;
    return this.UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
}
/// <summary>
/// On success __index moves by the declared struct size; on failure it stays put, though cards
/// decoded before the failure remain in avbCards.
/// </summary>
public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) {
    var __currentIndex = __index;
    var __currentStructSize = 0;
    var __success = __currentIndex + 4 <= __indexLimit;
    if (__currentIndex + 4 <= __indexLimit) {
        // read structSize prefix
        __currentStructSize = ((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3]);
        __currentIndex += 4;
        if (__currentStructSize <= 4 || (__index + (__currentStructSize) > __indexLimit)) {
            // invalid __currentStructSize
            __success = false;
            goto abortCurrentStructUnpacking;
        }
        // Cards are unpacked against this struct's end, not the caller's limit, so a card cannot
        // read past the struct.
        __indexLimit = __index + __currentStructSize; // limit size for this struct
        if (__currentIndex == __indexLimit) {
            // all members assume default values
            goto structUnpackFinished;
        }
        if (!this.__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, this.avbCards)) {	// mt1
            __success = false;
            goto abortCurrentStructUnpacking;
        }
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
/// Both the buffer length and the written prefix come from WireByteSize, so it must match exactly
/// what the pack routine writes.
/// </summary>
public byte[] PackWireBytes() {
    var __bufferSize = this.WireByteSize;
    var __destination = new byte[__bufferSize];
    var __index = 0;
    this.PackWireBytes(__destination, ref __index, __bufferSize);
    return __destination;
}
/// <summary>
/// The caller supplies room for WireByteSize bytes at __index; afterwards __index sits just past
/// this struct.
/// </summary>
public void PackWireBytes(byte[] __destination, ref int __index) {
    this.PackWireBytes(__destination, ref __index, this.WireByteSize);
}
void PackWireBytes(byte[] __destination, ref int __index, int __structSize) {
    __destination[__index++] = (byte) (__structSize >> 24);
    __destination[__index++] = (byte) (__structSize >> 16);
    __destination[__index++] = (byte) (__structSize >> 8);
    __destination[__index++] = (byte) __structSize;
    this.__PackHelper1(this.avbCards, __destination, ref __index);
}
/// <summary>
/// Each card is serialized through its own ToJson into an array under "avbCards".
/// </summary>
public JsonNode ToJson() {
    return new JsonObject { 
                { "avbCards", this.__ToJsonHelper1(this.avbCards)}
    };
}
public void FromJson(JsonNode jvalue) {
    this.__FromJsonHelper1(jvalue["avbCards"], this.avbCards);
}
JsonNode __ToJsonHelper1(List<AVBCardInfo> __member) {
    var __jsonArray = new JsonArray();
    foreach(var __e in __member) {
	    __jsonArray.Add(__e.ToJson());
    }
    return __jsonArray;
}


/// <summary>
/// Builds a new AVBCardInfo for each array entry and appends it after any cards already held.
/// </summary>
void __FromJsonHelper1(JsonNode jvalue, List<AVBCardInfo> __l) {
    foreach (var __e in (JsonArray) jvalue) {
        var __i = new AVBCardInfo();
        __i.FromJson(__e);
        __l.Add(__i);
    }
}

/// <summary>
/// Null gives false and an object of another type throws at the cast; otherwise the result is true
/// when both lists hold equal cards in the same order.
/// </summary>
public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) {
    if (__otherObj == null) {
        return false;
    }
    StaticDeviceInfoStruct __t = (StaticDeviceInfoStruct) __otherObj;
        
    if (!this.__CompareHelper1(this.avbCards, __t.avbCards)) {
        return false;
    }
    return true;
}
private int __MemberSizeHelper1(List<AVBCardInfo> __member) {
    int __size = 4;
    foreach(var __e in __member) {
        __size += __e.WireByteSize;
    }
    return __size;
}
/// <summary>
/// Reads the 4-byte card count, then unpacks each card within the struct limit, adding a card only
/// after it unpacks fully; fewer than 4 bytes for the count gives false.
/// </summary>
private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<AVBCardInfo> __sequenceList) {
    bool __success = true;
    if (__currentIndex + 4 <= __indexLimit) {
        var __sizeOfList = ((uint) __wireBytes[__currentIndex] << 24 | (uint) __wireBytes[__currentIndex + 1] << 16 | (uint) __wireBytes[__currentIndex + 2] << 8 | __wireBytes[__currentIndex + 3]);
        __currentIndex += 4;
        for (int __i = 0; __i < __sizeOfList; ++__i) {
            var __localMember = new AVBCardInfo(); // initialize first for default values
            if (__currentIndex == __indexLimit) {
                // fewer members than expected
                __success = true;
                goto abortUnpackSequence;
            }
            if (!__localMember.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) {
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
/// Writes the count first, then each card writes its own size prefix and members and advances
/// __index.
/// </summary>
private void __PackHelper1(List<AVBCardInfo> __member, byte[] __destination, ref int __index) {
    var __count = __member.Count;
    __destination[__index++] = (byte) (__count >> 24);
    __destination[__index++] = (byte) (__count >> 16);
    __destination[__index++] = (byte) (__count >> 8);
    __destination[__index++] = (byte) __count;
    foreach(var __e in __member) {
        __e.PackWireBytes(__destination, ref __index);
    }
}
/// <summary>
/// The final MoveNext makes a longer second list compare as unequal.
/// </summary>
private bool __CompareHelper1(IEnumerable<AVBCardInfo> __item1, IEnumerable<AVBCardInfo> __item2) {
    using (var __item1Enumerator = __item1.GetEnumerator())
    using (var __item2Enumerator = __item2.GetEnumerator()) {
        while (__item1Enumerator.MoveNext()) {
            if (!__item2Enumerator.MoveNext()) {
                return false;
            }
            if (!__item1Enumerator.Current.ValueEquals(__item2Enumerator.Current)) {
                return false;
            }
        }
        return !__item2Enumerator.MoveNext();
    }
}
}
}
#pragma warning restore CS1591
