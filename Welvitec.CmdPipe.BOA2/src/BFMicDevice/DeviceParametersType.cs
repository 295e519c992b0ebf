using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.BFMicDevice;
namespace Welvitec.CmdPipe.BOA2.BFMicDevice {
#region Struct Declarations
/// <summary>
/// Wire form is a 4-byte big-endian total size (counting itself), then a 4-byte big-endian mic
/// count, then each mic packed in turn.
/// </summary>
public sealed class DeviceParametersType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
private readonly List<MicType> mics;
public DeviceParametersType() {
mics = new List<MicType>();
} /* end of constructor: DeviceParametersType() */
public List<MicType> Mics { /* begin of getter: Mics */
get {
return mics;
}
} /* end of property: Mics */
#region Interface IBAWireStructMarshalingClass Implementation
public int WireByteSize { /* begin of getter: WireByteSize */
get {
    // The outer 4 is the struct size prefix; the helper adds the count field and every mic. With
    // no mics this is 8.
    return 4 + __MemberSizeHelper1(mics);
}
} /* end of property: WireByteSize */
public bool SizeIsConstant { /* begin of getter: SizeIsConstant */
get {
    return false;
}
} /* end of property: SizeIsConstant */
#endregion /* Interface IBAWireStructMarshalingClass */
#region Interface IBAObjectClass Implementation
public Type ValueType() { /* begin of method: ValueType */
return typeof(DeviceParametersType);
} /* end of method: ValueType */
public object AsValue() { /* begin of method: AsValue */
return this;
} /* end of method: AsValue */
public bool UnpackWireBytes(byte[] __wireBytes) { /* begin of method: UnpackWireBytes */
int __index = 0;
return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
} /* end of method: UnpackWireBytes */
public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit) { /* begin of method: UnpackWireBytes */
int __currentIndex = __index;
int __structSize = 0;
// Fails without touching __index when fewer than 4 bytes remain for the size prefix.
bool __returnValue = __currentIndex + 4 <= __indexLimit;
if (__returnValue) {
__structSize = (int)__wireBytes[__currentIndex] << 24 | (int)__wireBytes[__currentIndex + 1] << 16 | (int)__wireBytes[__currentIndex + 2] << 8 | (int)__wireBytes[__currentIndex + 3];
__currentIndex = __currentIndex + 4;
// A size of 4 or less, or one running past the limit, is rejected. A negative size read from a
// high first byte also lands here.
if (__structSize <= 4 || __index + __structSize > __indexLimit) {
__returnValue = false;
} else {
// From here reads are bounded by this struct's own declared size, not the caller's limit, so
// trailing bytes for other data are left alone.
__indexLimit = __index + __structSize;
// A struct holding only its size prefix unpacks as success with the list left as it was.
if (__currentIndex == __indexLimit){
__returnValue = true;
} else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, mics)) {
__returnValue = false;
}
}
}
if (__returnValue) {
// Callers always advance by the declared size, even if the mics used fewer bytes, so unknown
// trailing fields are skipped.
__index = __index + __structSize;
}
return __returnValue;
} /* end of method: UnpackWireBytes */
public byte[] PackWireBytes() { /* begin of method: PackWireBytes */
// The size is computed before packing so the prefix and the buffer length agree.
int __structSize = this.WireByteSize;
byte[] __destination = new byte[__structSize];
int __index = 0;
PackWireBytes(__destination, ref __index, __structSize);
return __destination;
} /* end of method: PackWireBytes */
public void PackWireBytes(byte[] __destination, ref int __index) { /* begin of method: PackWireBytes */
PackWireBytes(__destination, ref __index, this.WireByteSize);
} /* end of method: PackWireBytes */
private void PackWireBytes(byte[] __destination, ref int __index, int __structSize) { /* begin of method: PackWireBytes */
__destination[__index++] = (byte)((uint)__structSize >> 24);
__destination[__index++] = (byte)((uint)__structSize >> 16);
__destination[__index++] = (byte)((uint)__structSize >> 8);
__destination[__index++] = (byte)__structSize;
__PackHelper1(mics, __destination, ref __index);
} /* end of method: PackWireBytes */
#endregion /* Interface IBAObjectClass */
#region Interface IBAJsonClass Implementation
public JsonNode ToJson() { /* begin of method: ToJson */
JsonObject properties = new JsonObject();
properties["mics"] = __ToJsonHelper1(mics);
return properties;
} /* end of method: ToJson */
public void FromJson(JsonNode jvalue) { /* begin of method: FromJson */
__FromJsonHelper1(jvalue["mics"], mics);
} /* end of method: FromJson */
#endregion /* Interface IBAJsonClass */
#region Object IBAWireStructMarshalingClass Value Equivalence
public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) { /* begin of method: ValueEquals */
if (__otherObj == null){
return false;
}
// The cast throws if the other object is a different wire type rather than returning false.
DeviceParametersType __otherStruct = (DeviceParametersType)(__otherObj);
if (!__CompareHelper1(mics, __otherStruct.mics)) {
return false;
}
return true;
} /* end of method: ValueEquals */
#endregion /* Object IBAWireStructMarshalingClass Value Equivalence */
#region Private Helper Methods
private int __MemberSizeHelper1(List<MicType> __member) { /* begin of method: MemberSizeHelper1 */
int __structSize = 4;
foreach (MicType __listElement in __member) {
__structSize += __listElement.WireByteSize;
}
return __structSize;
} /* end of method: MemberSizeHelper1 */
/// <summary>
/// Returns false when the count field itself does not fit inside the limit.
/// </summary>
private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<MicType> __sequenceList) { /* begin of method: UnpackHelperList1 */
bool __returnValue = true;
if (__currentIndex + 4 <= __indexLimit) {
uint __count = ((uint)__wireBytes[__currentIndex] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 | (uint)__wireBytes[__currentIndex + 2] << 8 | (uint)__wireBytes[__currentIndex + 3]);
__currentIndex = __currentIndex + 4;
// The count is unsigned, so widening to long stops a count with the top bit set from looping as
// negative.
for (int __i = 0; __i < (long)(ulong)__count; ++__i) {
MicType __listElement = new MicType();
// Running out of bytes before the count is reached ends the list early and still succeeds; fewer
// mics than announced are accepted.
if (__currentIndex == __indexLimit) {
__returnValue = true;
break;
}
// A mic that fails to unpack stops the loop; mics added before it stay in the list.
if (!__listElement.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit)) {
__returnValue = false;
break;
}
__sequenceList.Add(__listElement);
}
return __returnValue;
}
return false;
} /* end of method: UnpackHelperList1 */
private void __PackHelper1(List<MicType> __member, byte[] __destination, ref int __index) { /* begin of method: PackHelperList1 */
int __count = __member.Count;
__destination[__index++] = (byte)((uint)__count >> 24);
__destination[__index++] = (byte)((uint)__count >> 16);
__destination[__index++] = (byte)((uint)__count >> 8);
__destination[__index++] = (byte)__count;
foreach (MicType __currentElement in __member) {
__currentElement.PackWireBytes(__destination, ref __index);
}
} /* end of method: PackHelperList1 */
private JsonNode __ToJsonHelper1(List<MicType> __member) { /* begin of method: ToJsonHelperList1 */
JsonArray jarr = new JsonArray();
foreach (MicType __listElement in __member) {
jarr.Add(__listElement.ToJson());
}
return jarr;
} /* end of method: ToJsonHelperList1 */
private void __FromJsonHelper1(JsonNode jvalue, List<MicType> __l) { /* begin of method: FromJsonHelperList1 */
// Throws if "mics" is absent or not an array. Items are appended, not replacing current entries.
foreach (JsonNode item in ((JsonArray)(jvalue))) {
MicType __listElement = new MicType();
__listElement.FromJson(item);
__l.Add(__listElement);
}
} /* end of method: FromJsonHelperList1 */
/// <summary>
/// Equal only when both lists have the same length and pairwise equal mics in the same order.
/// </summary>
private bool __CompareHelper1(IEnumerable<MicType> __item1, IEnumerable<MicType> __item2) { /* begin of method: CompareHelper1 */
using (var __en1 = __item1.GetEnumerator()) {
using (var __en2 = __item2.GetEnumerator()) {
while (__en1.MoveNext()) {
if (!__en2.MoveNext()) {
return false;
} else if (!__en1.Current.ValueEquals(__en2.Current)) {
return false;
}
}
return !__en2.MoveNext();
}
}
} /* end of method: CompareHelper1 */
#endregion /* Private Helper Methods */
} /* end of class: DeviceParametersType */
#endregion
} /* end of namespace: Welvitec.CmdPipe.BOA2.BFMicDevice */
