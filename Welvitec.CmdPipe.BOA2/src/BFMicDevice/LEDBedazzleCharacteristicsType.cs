using System;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.BFMicDevice;
namespace Welvitec.CmdPipe.BOA2.BFMicDevice {
#region Struct Declarations
/// <summary>
/// Fixed 16-byte wire form: 4-byte size prefix, then colour, trail length and speed, each as a
/// 4-byte big-endian value.
/// </summary>
public sealed class LEDBedazzleCharacteristicsType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
private LEDBedazzleColors bedazzleModeColor;
private LEDTrailLength bedazzleModeLength;
private LEDBedazzleSpeed bedazzleModeSpeed;
public LEDBedazzleCharacteristicsType() {
// Fields start as the INVALID members, so a field missing from a short wire record keeps that
// value.
bedazzleModeColor = LEDBedazzleColors.INVALID_LEDBEDAZZLECOLORS;
bedazzleModeLength = LEDTrailLength.INVALID_LEDTRAILLENGTH;
bedazzleModeSpeed = LEDBedazzleSpeed.INVALID_LEDBEDAZZLESPEED;
} /* end of constructor: LEDBedazzleCharacteristicsType() */
public LEDBedazzleColors BedazzleModeColor { /* begin of getter: BedazzleModeColor */
get {
return bedazzleModeColor;
} /* begin of setter: BedazzleModeColor */
set {
bedazzleModeColor = value;
}
} /* end of property: BedazzleModeColor */
public LEDTrailLength BedazzleModeLength { /* begin of getter: BedazzleModeLength */
get {
return bedazzleModeLength;
} /* begin of setter: BedazzleModeLength */
set {
bedazzleModeLength = value;
}
} /* end of property: BedazzleModeLength */
public LEDBedazzleSpeed BedazzleModeSpeed { /* begin of getter: BedazzleModeSpeed */
get {
return bedazzleModeSpeed;
} /* begin of setter: BedazzleModeSpeed */
set {
bedazzleModeSpeed = value;
}
} /* end of property: BedazzleModeSpeed */
#region Interface IBAWireStructMarshalingClass Implementation
public int WireByteSize { /* begin of getter: WireByteSize */
get {
    // 4 for the prefix plus 3 fields of 4 bytes.
    return 16;
}
} /* end of property: WireByteSize */
public bool SizeIsConstant { /* begin of getter: SizeIsConstant */
get {
    return true;
}
} /* end of property: SizeIsConstant */
#endregion /* Interface IBAWireStructMarshalingClass */
#region Interface IBAObjectClass Implementation
public Type ValueType() { /* begin of method: ValueType */
return typeof(LEDBedazzleCharacteristicsType);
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
bool __returnValue = __currentIndex + 4 <= __indexLimit;
if (__returnValue) {
__structSize = (int)__wireBytes[__currentIndex] << 24 | (int)__wireBytes[__currentIndex + 1] << 16 | (int)__wireBytes[__currentIndex + 2] << 8 | (int)__wireBytes[__currentIndex + 3];
__currentIndex = __currentIndex + 4;
// Rejects a declared size of 4 or less, or one that goes past the caller's limit.
if (__structSize <= 4 || __index + __structSize > __indexLimit) {
__returnValue = false;
} else {
// Field reads are bounded by this record's declared size from here on.
__indexLimit = __index + __structSize;
if (__currentIndex + 4 > __indexLimit) {
// A record may end before any field; it succeeds only if it ends exactly on a field boundary, and
// remaining fields keep their current values.
__returnValue = __currentIndex == __indexLimit;
} else {
// Unchecked cast: any 32-bit value is stored even if no enum member has it.
bedazzleModeColor = unchecked((LEDBedazzleColors)((uint)__wireBytes[__currentIndex] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 | (uint)__wireBytes[__currentIndex + 2] << 8 | (uint)__wireBytes[__currentIndex + 3]));
__currentIndex = __currentIndex + 4;
if (__currentIndex + 4 > __indexLimit) {
__returnValue = __currentIndex == __indexLimit;
} else {
bedazzleModeLength = unchecked((LEDTrailLength)((uint)__wireBytes[__currentIndex] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 | (uint)__wireBytes[__currentIndex + 2] << 8 | (uint)__wireBytes[__currentIndex + 3]));
__currentIndex = __currentIndex + 4;
if (__currentIndex + 4 > __indexLimit) {
__returnValue = __currentIndex == __indexLimit;
} else {
bedazzleModeSpeed = unchecked((LEDBedazzleSpeed)((uint)__wireBytes[__currentIndex] << 24 | (uint)__wireBytes[__currentIndex + 1] << 16 | (uint)__wireBytes[__currentIndex + 2] << 8 | (uint)__wireBytes[__currentIndex + 3]));
__currentIndex = __currentIndex + 4;
}
}
}
}
}
if (__returnValue) {
// Advance by the declared size, so a longer record from a newer sender is skipped past its known
// fields.
__index = __index + __structSize;
}
return __returnValue;
} /* end of method: UnpackWireBytes */
public byte[] PackWireBytes() { /* begin of method: PackWireBytes */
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
// Enum values go out as 32-bit big-endian, matching the unpack order of colour, length, speed.
__destination[__index++] = (byte)((uint)bedazzleModeColor >> 24);
__destination[__index++] = (byte)((uint)bedazzleModeColor >> 16);
__destination[__index++] = (byte)((uint)bedazzleModeColor >> 8);
__destination[__index++] = (byte)bedazzleModeColor;
__destination[__index++] = (byte)((uint)bedazzleModeLength >> 24);
__destination[__index++] = (byte)((uint)bedazzleModeLength >> 16);
__destination[__index++] = (byte)((uint)bedazzleModeLength >> 8);
__destination[__index++] = (byte)bedazzleModeLength;
__destination[__index++] = (byte)((uint)bedazzleModeSpeed >> 24);
__destination[__index++] = (byte)((uint)bedazzleModeSpeed >> 16);
__destination[__index++] = (byte)((uint)bedazzleModeSpeed >> 8);
__destination[__index++] = (byte)bedazzleModeSpeed;
} /* end of method: PackWireBytes */
#endregion /* Interface IBAObjectClass */
#region Interface IBAJsonClass Implementation
public JsonNode ToJson() { /* begin of method: ToJson */
JsonObject properties = new JsonObject();
// JSON carries enum names; a value with no named member is written as its number.
properties["bedazzleModeColor"] = (JsonNode)(bedazzleModeColor.ToString());
properties["bedazzleModeLength"] = (JsonNode)(bedazzleModeLength.ToString());
properties["bedazzleModeSpeed"] = (JsonNode)(bedazzleModeSpeed.ToString());
return properties;
} /* end of method: ToJson */
public void FromJson(JsonNode jvalue) { /* begin of method: FromJson */
// Enum.Parse accepts a name or a numeric string and throws on anything else or a missing key.
bedazzleModeColor = (LEDBedazzleColors)Enum.Parse(typeof(LEDBedazzleColors), jvalue["bedazzleModeColor"].ToString());
bedazzleModeLength = (LEDTrailLength)Enum.Parse(typeof(LEDTrailLength), jvalue["bedazzleModeLength"].ToString());
bedazzleModeSpeed = (LEDBedazzleSpeed)Enum.Parse(typeof(LEDBedazzleSpeed), jvalue["bedazzleModeSpeed"].ToString());
} /* end of method: FromJson */
#endregion /* Interface IBAJsonClass */
#region Object IBAWireStructMarshalingClass Value Equivalence
public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) { /* begin of method: ValueEquals */
if (__otherObj == null){
return false;
}
LEDBedazzleCharacteristicsType __otherStruct = (LEDBedazzleCharacteristicsType)(__otherObj);
if (bedazzleModeColor != __otherStruct.bedazzleModeColor) {
return false;
}
if (bedazzleModeLength != __otherStruct.bedazzleModeLength) {
return false;
}
if (bedazzleModeSpeed != __otherStruct.bedazzleModeSpeed) {
return false;
}
return true;
} /* end of method: ValueEquals */
#endregion /* Object IBAWireStructMarshalingClass Value Equivalence */
} /* end of class: LEDBedazzleCharacteristicsType */
#endregion
} /* end of namespace: Welvitec.CmdPipe.BOA2.BFMicDevice */
