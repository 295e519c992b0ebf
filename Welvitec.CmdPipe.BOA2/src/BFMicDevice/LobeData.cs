using System;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.BFMicDevice;
namespace Welvitec.CmdPipe.BOA2.BFMicDevice {
#region Struct Declarations
/// <summary>
/// Fixed 16-byte wire form: 4-byte size prefix, then azimuth, intensity and elevation as big-endian
/// IEEE 754 singles.
/// </summary>
public sealed class LobeData : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass {
private float azimuth;
private float intensity;
private float elevation;
public LobeData() {
azimuth = 0;
intensity = 0;
elevation = 0;
} /* end of constructor: LobeData() */
public float Azimuth { /* begin of getter: Azimuth */
get {
return azimuth;
} /* begin of setter: Azimuth */
set {
azimuth = value;
}
} /* end of property: Azimuth */
public float Intensity { /* begin of getter: Intensity */
get {
return intensity;
} /* begin of setter: Intensity */
set {
intensity = value;
}
} /* end of property: Intensity */
public float Elevation { /* begin of getter: Elevation */
get {
return elevation;
} /* begin of setter: Elevation */
set {
elevation = value;
}
} /* end of property: Elevation */
#region Interface IBAWireStructMarshalingClass Implementation
public int WireByteSize { /* begin of getter: WireByteSize */
get {
    // 4 for the prefix plus 3 floats of 4 bytes.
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
return typeof(LobeData);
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
// Rejects a declared size of 4 or less, or one that passes the caller's limit.
if (__structSize <= 4 || __index + __structSize > __indexLimit) {
__returnValue = false;
} else {
__indexLimit = __index + __structSize;
if (__currentIndex + 4 > __indexLimit) {
// A record ending before a field succeeds only on an exact field boundary; unread fields keep
// their current values.
__returnValue = __currentIndex == __indexLimit;
} else {
// Bytes are reversed into a temporary buffer because BitConverter reads in host order; this
// assumes a little-endian host, as the pack side does.
byte[] __f = new byte[4];
__f[0] = __wireBytes[__currentIndex + 3];
__f[1] = __wireBytes[__currentIndex + 2];
__f[2] = __wireBytes[__currentIndex + 1];
__f[3] = __wireBytes[__currentIndex];
azimuth = BitConverter.ToSingle(__f, 0);
__currentIndex = __currentIndex + 4;
if (__currentIndex + 4 > __indexLimit) {
__returnValue = __currentIndex == __indexLimit;
} else {
byte[] __g = new byte[4];
__g[0] = __wireBytes[__currentIndex + 3];
__g[1] = __wireBytes[__currentIndex + 2];
__g[2] = __wireBytes[__currentIndex + 1];
__g[3] = __wireBytes[__currentIndex];
intensity = BitConverter.ToSingle(__g, 0);
__currentIndex = __currentIndex + 4;
if (__currentIndex + 4 > __indexLimit) {
__returnValue = __currentIndex == __indexLimit;
} else {
byte[] __h = new byte[4];
__h[0] = __wireBytes[__currentIndex + 3];
__h[1] = __wireBytes[__currentIndex + 2];
__h[2] = __wireBytes[__currentIndex + 1];
__h[3] = __wireBytes[__currentIndex];
elevation = BitConverter.ToSingle(__h, 0);
__currentIndex = __currentIndex + 4;
}
}
}
}
}
if (__returnValue) {
// Advance by the declared size so trailing unknown fields are skipped.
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
{byte[] __bytes = System.BitConverter.GetBytes(azimuth);
__destination[__index++] = __bytes[3];
__destination[__index++] = __bytes[2];
__destination[__index++] = __bytes[1];
__destination[__index++] = __bytes[0];
}
{byte[] __bytes = System.BitConverter.GetBytes(intensity);
__destination[__index++] = __bytes[3];
__destination[__index++] = __bytes[2];
__destination[__index++] = __bytes[1];
__destination[__index++] = __bytes[0];
}
{byte[] __bytes = System.BitConverter.GetBytes(elevation);
__destination[__index++] = __bytes[3];
__destination[__index++] = __bytes[2];
__destination[__index++] = __bytes[1];
__destination[__index++] = __bytes[0];
}
} /* end of method: PackWireBytes */
#endregion /* Interface IBAObjectClass */
#region Interface IBAJsonClass Implementation
public JsonNode ToJson() { /* begin of method: ToJson */
JsonObject properties = new JsonObject();
properties["azimuth"] = (JsonNode)(azimuth);
properties["intensity"] = (JsonNode)(intensity);
properties["elevation"] = (JsonNode)(elevation);
return properties;
} /* end of method: ToJson */
public void FromJson(JsonNode jvalue) { /* begin of method: FromJson */
// The explicit float conversion throws if the key is missing or not a number.
azimuth = (float)(float)(jvalue["azimuth"]);
intensity = (float)(float)(jvalue["intensity"]);
elevation = (float)(float)(jvalue["elevation"]);
} /* end of method: FromJson */
#endregion /* Interface IBAJsonClass */
#region Object IBAWireStructMarshalingClass Value Equivalence
public bool ValueEquals(IBAWireStructMarshalingClass __otherObj) { /* begin of method: ValueEquals */
if (__otherObj == null){
return false;
}
LobeData __otherStruct = (LobeData)(__otherObj);
// Uses float !=, so NaN never equals itself and 0 equals -0, unlike a byte comparison of the wire
// form.
if (azimuth != __otherStruct.azimuth) {
return false;
}
if (intensity != __otherStruct.intensity) {
return false;
}
if (elevation != __otherStruct.elevation) {
return false;
}
return true;
} /* end of method: ValueEquals */
#endregion /* Object IBAWireStructMarshalingClass Value Equivalence */
} /* end of class: LobeData */
#endregion
} /* end of namespace: Welvitec.CmdPipe.BOA2.BFMicDevice */
