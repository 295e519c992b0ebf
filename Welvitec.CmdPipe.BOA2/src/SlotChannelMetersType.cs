/*
 * Holds an AECMeters value for a slot and channel pair and converts the three to and from a
 * big-endian binary record and a JSON object. The record is a 4-byte length that counts itself,
 * then slot and channel in 4-byte slots. The nested meters value follows, and it is packed and
 * unpacked by its own methods. The nested value is created once and updated in place by unpacking
 * and FromJson, so the instance returned by Value stays the same object.
 */
using System; using System.IO; using System.Collections; using System.Globalization; using System.Text; using System.Text.Json; using System.Text.Json.Nodes; using Welvitec.CmdPipe.BOA2.AecCommon; namespace Welvitec.CmdPipe.BOA2.AudioExpanderAEC { public sealed class SlotChannelMetersType :
IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass { uint slot;
uint channel;
/// <summary>
/// Readonly: the meters object is never replaced, only filled, so references taken through Value
/// see later updates.
/// </summary>
readonly AECMeters _value;
public SlotChannelMetersType () {

slot = 0;
channel = 0;
_value = (new AECMeters()); }
public uint Slot { get { return slot; } set { slot = value; } }
public uint Channel { get { return channel; } set { channel = value; } }
public AECMeters Value { get { return _value; } }
/// <summary>
/// 68 leaves 56 bytes for the nested meters after the 4-byte prefix and the two ids.
/// </summary>
public int WireByteSize { get { return 68; } }
public bool SizeIsConstant { get { return true; } } public Type ValueType () {
Type type = typeof(SlotChannelMetersType);
return type; } public object AsValue () { return ((object) this); }
public bool UnpackWireBytes (byte[] __wireBytes) {

int index = 0;
bool retVal = UnpackWireBytes (__wireBytes, ref index, __wireBytes.Length);
return retVal; }
/// <summary>
/// Decodes one record at __index within __indexLimit. The nested meters value is parsed inside this
/// record's bounds.
/// </summary>
public bool UnpackWireBytes (byte[] __wireBytes,
ref int __index, int __indexLimit) {

int structLen = 0;
int index = __index;
bool retVal = (index + 4 <= __indexLimit);
if (retVal) {
structLen = (int)(((((__wireBytes[index])<<24) & 0xFF000000) |
(((__wireBytes[index+1])<<16) & 0xFF0000) |
(((__wireBytes[index+2])<<8) & 0xFF00) |
((__wireBytes[index+3]) & 0xFF)));
index += 4;
// A bad length is rejected before slot, channel or the meters are touched.
if ((structLen <= 4) || (__index + structLen > __indexLimit)) {
retVal = false; }
else {
__indexLimit = __index + structLen;
// A record ending right after its prefix or after slot succeeds with the remaining parts
// unchanged. For example, an 8-byte record sets slot only.
if (index + 4 > __indexLimit) {
retVal = (index == __indexLimit); }
else {
slot = (uint)(((((__wireBytes[index])<<24) & 0xFF000000) |
(((__wireBytes[index+1])<<16) & 0xFF0000) |
(((__wireBytes[index+2])<<8) & 0xFF00) |
((__wireBytes[index+3]) & 0xFF)));
index += 4;
if (index + 4 > __indexLimit) {
retVal = (index == __indexLimit); }
else {
channel = (uint)(((((__wireBytes[index])<<24) & 0xFF000000) |
(((__wireBytes[index+1])<<16) & 0xFF0000) |
(((__wireBytes[index+2])<<8) & 0xFF00) |
((__wireBytes[index+3]) & 0xFF)));
index += 4;
// A record that stops right after channel succeeds with the meters unchanged. Otherwise the nested
// unpack must succeed within the narrowed bound, and its failure fails the whole record.
if (index == __indexLimit)
retVal = true; else if (!((IBAWireStructMarshalingClass)_value).UnpackWireBytes (__wireBytes, ref index, __indexLimit))
retVal = false; }}}}
// __index moves by this record's declared length, not by where the nested parse stopped.
if (retVal) { __index = __index + structLen; }
return retVal; }

public byte[] PackWireBytes () {
int len = WireByteSize;
byte[] result = new byte[len];
int index = 0;
PackWireBytes (result, ref index, len);
return result; }

public void PackWireBytes (byte[] __destination, ref int __index) {
int structLen = WireByteSize;
PackWireBytes (__destination, ref __index, structLen); }

/// <summary>
/// Writes the prefix, slot and channel big-endian, then lets the meters object write itself from
/// the advanced index.
/// </summary>
private void PackWireBytes (byte[] __destination, ref int __index, int __structSize) {
__destination[__index++] = (byte)((__structSize>>24) & 0xFF);
__destination[__index++] = (byte)((__structSize>>16) & 0xFF);
__destination[__index++] = (byte)((__structSize>>8) & 0xFF);
__destination[__index++] = (byte)(__structSize & 0xFF);
__destination[__index++] = (byte)((slot>>24) & 0xFF);
__destination[__index++] = (byte)((slot>>16) & 0xFF);
__destination[__index++] = (byte)((slot>>8) & 0xFF);
__destination[__index++] = (byte)(slot & 0xFF);
__destination[__index++] = (byte)((channel>>24) & 0xFF);
__destination[__index++] = (byte)((channel>>16) & 0xFF);
__destination[__index++] = (byte)((channel>>8) & 0xFF);
__destination[__index++] = (byte)(channel & 0xFF);
((IBAWireStructMarshalingClass)_value).PackWireBytes (__destination, ref __index); }
public JsonNode ToJson () { JsonObject jObj = new JsonObject();
jObj.Add ("slot", slot);
jObj.Add ("channel", channel);
// The meters are stored as a nested JSON object under "_value".
jObj.Add ("_value", _value.ToJson());
return jObj;
}
public void FromJson (JsonNode jvalue) { slot = (uint)jvalue["slot"];
channel = (uint)jvalue["channel"];
// The nested object reads its own keys from "_value" and updates itself. slot and channel are
// already assigned by then, even if this step fails.
_value.FromJson(jvalue["_value"]); }
public bool ValueEquals (IBAWireStructMarshalingClass __otherObj) {
if (__otherObj == null)
return false;
SlotChannelMetersType __tmp = (SlotChannelMetersType)(__otherObj);
if (slot != __tmp.slot)
return false;
if (channel != __tmp.channel)
return false;
// Meters equality is delegated to the nested value's own comparison.
if (!(_value.ValueEquals (__tmp._value)))
return false;
return true; }}}
