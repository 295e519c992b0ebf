/*
 * Holds one boolean for a slot and channel pair as unsigned numbers. It converts the pair and
 * value to and from a big-endian binary record and a JSON object. The record is a 4-byte length
 * that counts itself, then slot, channel and the boolean in 4-byte slots. The boolean is written
 * as 0 or 1 and read back as true for any nonzero slot. Unpacking reports errors by its return
 * value, and packing advances the caller's index.
 */
using System; using System.IO; using System.Collections; using System.Globalization; using System.Text; using System.Text.Json; using System.Text.Json.Nodes; namespace Welvitec.CmdPipe.BOA2.AudioExpanderAEC { public sealed class SlotChannelBooleanType :
IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass { uint slot;
uint channel;
bool _value;
public SlotChannelBooleanType () {

slot = 0;
channel = 0;
_value = false; }
public uint Slot { get { return slot; } set { slot = value; } }
public uint Channel { get { return channel; } set { channel = value; } }
public bool Value { get { return _value; } set { _value = value; } }
/// <summary>
/// 16 = 4-byte prefix + slot + channel + boolean slot.
/// </summary>
public int WireByteSize { get { return 16; } }
public bool SizeIsConstant { get { return true; } } public Type ValueType () {
Type type = typeof(SlotChannelBooleanType);
return type; } public object AsValue () { return ((object) this); }
public bool UnpackWireBytes (byte[] __wireBytes) {

int index = 0;
bool retVal = UnpackWireBytes (__wireBytes, ref index, __wireBytes.Length);
return retVal; }
/// <summary>
/// Decodes one record at __index within __indexLimit. The index moves only on success.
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
// Fails with nothing changed when the length is 4 or less or runs past the bound. For example, a
// length of 16 at __index 8 needs a bound of at least 24.
if ((structLen <= 4) || (__index + structLen > __indexLimit)) {
retVal = false; }
else {
__indexLimit = __index + structLen;
// With the bound narrowed to the record's end, a 12-byte record sets slot only and succeeds. The
// channel and value keep their earlier contents.
if (index + 4 > __indexLimit) {
retVal = (index == __indexLimit); }
else {
// Read as unsigned, so all four bytes count toward the value. For example, FF FF FF FE decodes to
// 4294967294.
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
if (index + 4 > __indexLimit) {
retVal = (index == __indexLimit); }
else {
// Any nonzero byte in the boolean's slot makes it true.
if ((((__wireBytes[index])<<24) & 0xFF000000) != 0 ||
(((__wireBytes[index+1])<<16) & 0xFF0000) != 0 ||
(((__wireBytes[index+2])<<8) & 0xFF00) != 0 ||
((__wireBytes[index+3]) & 0xFF) != 0) {
_value = true; }
else {
_value = false; }
index += 4; }}}}}
// Moving by the declared length keeps a sequence of records aligned even when one carries extra
// slots.
if (retVal) { __index = __index + structLen; }
return retVal; }

public byte[] PackWireBytes () {
int len = WireByteSize;
byte[] result = new byte[len];
int index = 0;
PackWireBytes (result, ref index, len);
return result; }

/// <summary>
/// Writes 16 bytes at __index and advances it. Room for them is the caller's job.
/// </summary>
public void PackWireBytes (byte[] __destination, ref int __index) {
int structLen = WireByteSize;
PackWireBytes (__destination, ref __index, structLen); }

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
// The boolean is padded to a full 4-byte slot, with 0 or 1 in the last byte.
__destination[__index++] = 0;
__destination[__index++] = 0;
__destination[__index++] = 0;
__destination[__index++] = (byte)((_value!=false)?1:0); }
public JsonNode ToJson () { JsonObject jObj = new JsonObject();
jObj.Add ("slot", slot);
jObj.Add ("channel", channel);
// The key keeps the field's leading underscore, and FromJson expects the same spelling.
jObj.Add ("_value", _value);
return jObj;
}
/// <summary>
/// slot and channel must be non-negative numbers that fit a uint, and _value must be a boolean, or
/// the cast fails.
/// </summary>
public void FromJson (JsonNode jvalue) { slot = (uint)jvalue["slot"];
channel = (uint)jvalue["channel"];
_value = (bool)jvalue["_value"]; }
/// <summary>
/// Null gives false. An argument of another class throws from the cast.
/// </summary>
public bool ValueEquals (IBAWireStructMarshalingClass __otherObj) {
if (__otherObj == null)
return false;
SlotChannelBooleanType __tmp = (SlotChannelBooleanType)(__otherObj);
if (slot != __tmp.slot)
return false;
if (channel != __tmp.channel)
return false;
if (_value != __tmp._value)
return false;
return true; }}}
