/*
 * Holds a partition id, a buffer id and an in-use flag for one echo-canceller input channel. It
 * converts them to and from a big-endian binary record and a JSON object. The record is a 4-byte
 * length that counts itself, then three 4-byte slots in declaration order, with the flag as 0 or 1
 * in its last byte. Unpacking checks the length against the caller's bound and then reads only the
 * slots that fit inside the record.
 */
using System; using System.IO; using System.Collections; using System.Globalization; using System.Text; using System.Text.Json; using System.Text.Json.Nodes; namespace Welvitec.CmdPipe.BOA2.AudioExpanderAEC { public sealed class ChannelConfigurationSansAttributes_AECInput :
IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass { int partitionId;
int bufId;
bool inUse;
public ChannelConfigurationSansAttributes_AECInput () {

partitionId = 0;
bufId = 0;
inUse = false; }
public int PartitionId { get { return partitionId; } set { partitionId = value; } }
public int BufId { get { return bufId; } set { bufId = value; } }
public bool InUse { get { return inUse; } set { inUse = value; } }
/// <summary>
/// 16 = 4-byte prefix + partitionId + bufId + flag slot.
/// </summary>
public int WireByteSize { get { return 16; } }
public bool SizeIsConstant { get { return true; } } public Type ValueType () {
Type type = typeof(ChannelConfigurationSansAttributes_AECInput);
return type; } public object AsValue () { return ((object) this); }
public bool UnpackWireBytes (byte[] __wireBytes) {

int index = 0;
bool retVal = UnpackWireBytes (__wireBytes, ref index, __wireBytes.Length);
return retVal; }
/// <summary>
/// Starts at __index and never reads at or beyond __indexLimit. When it succeeds, it returns with
/// __index at the record's declared end.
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
// The length is checked against the caller's bound before any field is decoded. A rejected length
// therefore changes nothing.
if ((structLen <= 4) || (__index + structLen > __indexLimit)) {
retVal = false; }
else {
__indexLimit = __index + structLen;
// Example: an 8-byte record sets partitionId only. bufId and inUse keep their prior values and the
// call succeeds. A 10-byte record fails after partitionId has already been written.
if (index + 4 > __indexLimit) {
retVal = (index == __indexLimit); }
else {
partitionId = (int)(((((__wireBytes[index])<<24) & 0xFF000000) |
(((__wireBytes[index+1])<<16) & 0xFF0000) |
(((__wireBytes[index+2])<<8) & 0xFF00) |
((__wireBytes[index+3]) & 0xFF)));
index += 4;
if (index + 4 > __indexLimit) {
retVal = (index == __indexLimit); }
else {
bufId = (int)(((((__wireBytes[index])<<24) & 0xFF000000) |
(((__wireBytes[index+1])<<16) & 0xFF0000) |
(((__wireBytes[index+2])<<8) & 0xFF00) |
((__wireBytes[index+3]) & 0xFF)));
index += 4;
if (index + 4 > __indexLimit) {
retVal = (index == __indexLimit); }
else {
// The flag is false only when all four bytes are zero.
if ((((__wireBytes[index])<<24) & 0xFF000000) != 0 ||
(((__wireBytes[index+1])<<16) & 0xFF0000) != 0 ||
(((__wireBytes[index+2])<<8) & 0xFF00) != 0 ||
((__wireBytes[index+3]) & 0xFF) != 0) {
inUse = true; }
else {
inUse = false; }
index += 4; }}}}}
// A record declared longer than 16 bytes is consumed in full, including slots this class does not
// read.
if (retVal) { __index = __index + structLen; }
return retVal; }

public byte[] PackWireBytes () {
int len = WireByteSize;
byte[] result = new byte[len];
int index = 0;
PackWireBytes (result, ref index, len);
return result; }

/// <summary>
/// The destination needs 16 free bytes from __index, and __index ends 16 further on.
/// </summary>
public void PackWireBytes (byte[] __destination, ref int __index) {
int structLen = WireByteSize;
PackWireBytes (__destination, ref __index, structLen); }

private void PackWireBytes (byte[] __destination, ref int __index, int __structSize) {
__destination[__index++] = (byte)((__structSize>>24) & 0xFF);
__destination[__index++] = (byte)((__structSize>>16) & 0xFF);
__destination[__index++] = (byte)((__structSize>>8) & 0xFF);
__destination[__index++] = (byte)(__structSize & 0xFF);
__destination[__index++] = (byte)((partitionId>>24) & 0xFF);
__destination[__index++] = (byte)((partitionId>>16) & 0xFF);
__destination[__index++] = (byte)((partitionId>>8) & 0xFF);
__destination[__index++] = (byte)(partitionId & 0xFF);
__destination[__index++] = (byte)((bufId>>24) & 0xFF);
__destination[__index++] = (byte)((bufId>>16) & 0xFF);
__destination[__index++] = (byte)((bufId>>8) & 0xFF);
__destination[__index++] = (byte)(bufId & 0xFF);
// Three zero bytes, then 0 or 1, give the flag its 4-byte slot.
__destination[__index++] = 0;
__destination[__index++] = 0;
__destination[__index++] = 0;
__destination[__index++] = (byte)((inUse!=false)?1:0); }
public JsonNode ToJson () { JsonObject jObj = new JsonObject();
jObj.Add ("partitionId", partitionId);
jObj.Add ("bufId", bufId);
jObj.Add ("inUse", inUse);
return jObj;
}
/// <summary>
/// Each key must exist and hold a number or boolean of the expected kind, or the cast fails.
/// </summary>
public void FromJson (JsonNode jvalue) { partitionId = (int)jvalue["partitionId"];
bufId = (int)jvalue["bufId"];
inUse = (bool)jvalue["inUse"]; }
/// <summary>
/// Field-by-field comparison. Passing a different marshaling type throws from the cast rather than
/// returning false.
/// </summary>
public bool ValueEquals (IBAWireStructMarshalingClass __otherObj) {
if (__otherObj == null)
return false;
ChannelConfigurationSansAttributes_AECInput __tmp = (ChannelConfigurationSansAttributes_AECInput)(__otherObj);
if (partitionId != __tmp.partitionId)
return false;
if (bufId != __tmp.bufId)
return false;
if (inUse != __tmp.inUse)
return false;
return true; }}}
