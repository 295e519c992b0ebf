/*
 * Holds one reference-channel setting and converts it to and from a big-endian binary record and a
 * JSON object. The setting has a single-channel flag, input and output partition and buffer ids,
 * and an in-use flag. The record starts with a 4-byte length that counts itself. One 4-byte slot
 * follows for each field, in declaration order. Unpacking writes into this instance's own fields
 * and reports bad input by returning false. Packing writes at a caller-owned index and moves that
 * index forward.
 */
using System; using System.IO; using System.Collections; using System.Globalization; using System.Text; using System.Text.Json; using System.Text.Json.Nodes; namespace Welvitec.CmdPipe.BOA2.AudioExpanderAEC { public sealed class ChannelConfiguration_AECReference :
IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass { bool singleChannel;
int partitionId_refIn;
int bufId_refIn;
int partitionId_refOut;
int bufId_refOut;
bool inUse;
/// <summary>
/// Every field starts at zero or false. A short record that ends cleanly leaves its missing
/// trailing fields as they were, so on a fresh instance they keep these defaults.
/// </summary>
public ChannelConfiguration_AECReference () {

singleChannel = false;
partitionId_refIn = 0;
bufId_refIn = 0;
partitionId_refOut = 0;
bufId_refOut = 0;
inUse = false; }
public bool SingleChannel { get { return singleChannel; } set { singleChannel = value; } }
public int PartitionId_refIn { get { return partitionId_refIn; } set { partitionId_refIn = value; } }
public int BufId_refIn { get { return bufId_refIn; } set { bufId_refIn = value; } }
public int PartitionId_refOut { get { return partitionId_refOut; } set { partitionId_refOut = value; } }
public int BufId_refOut { get { return bufId_refOut; } set { bufId_refOut = value; } }
public bool InUse { get { return inUse; } set { inUse = value; } }
/// <summary>
/// 28 is the 4-byte length prefix plus six 4-byte slots. Packing writes exactly this many bytes and
/// stores this number in the prefix.
/// </summary>
public int WireByteSize { get { return 28; } }
public bool SizeIsConstant { get { return true; } } public Type ValueType () {
Type type = typeof(ChannelConfiguration_AECReference);
return type; } public object AsValue () { return ((object) this); }
/// <summary>
/// Parses a record that starts at byte 0, with the array length as the bound. Bytes past the
/// record's declared length are ignored.
/// </summary>
public bool UnpackWireBytes (byte[] __wireBytes) {

int index = 0;
bool retVal = UnpackWireBytes (__wireBytes, ref index, __wireBytes.Length);
return retVal; }
/// <summary>
/// On success, __index moves past the record. On failure __index is not moved, but fields decoded
/// before the failure keep their new values.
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
// The declared length must cover more than the prefix and must fit inside the bound. For example,
// at __index 0 with a limit of 20, a length of 28 fails here and no field is touched.
if ((structLen <= 4) || (__index + structLen > __indexLimit)) {
retVal = false; }
else {
// From here on, the bound is the record's own end, so decoding never reads into the bytes that
// follow it.
__indexLimit = __index + structLen;
if (index + 4 > __indexLimit) {
// A field is read only if all four of its bytes lie inside the record. Ending exactly on a slot
// boundary counts as success: a 12-byte record sets only singleChannel and partitionId_refIn. One
// to three leftover bytes fail.
retVal = (index == __indexLimit); }
else {
// Any nonzero byte in the slot reads as true, not only the 1 that packing writes.
if ((((__wireBytes[index])<<24) & 0xFF000000) != 0 ||
(((__wireBytes[index+1])<<16) & 0xFF0000) != 0 ||
(((__wireBytes[index+2])<<8) & 0xFF00) != 0 ||
((__wireBytes[index+3]) & 0xFF) != 0) {
singleChannel = true; }
else {
singleChannel = false; }
index += 4;
if (index + 4 > __indexLimit) {
retVal = (index == __indexLimit); }
else {
partitionId_refIn = (int)(((((__wireBytes[index])<<24) & 0xFF000000) |
(((__wireBytes[index+1])<<16) & 0xFF0000) |
(((__wireBytes[index+2])<<8) & 0xFF00) |
((__wireBytes[index+3]) & 0xFF)));
index += 4;
if (index + 4 > __indexLimit) {
retVal = (index == __indexLimit); }
else {
bufId_refIn = (int)(((((__wireBytes[index])<<24) & 0xFF000000) |
(((__wireBytes[index+1])<<16) & 0xFF0000) |
(((__wireBytes[index+2])<<8) & 0xFF00) |
((__wireBytes[index+3]) & 0xFF)));
index += 4;
if (index + 4 > __indexLimit) {
retVal = (index == __indexLimit); }
else {
partitionId_refOut = (int)(((((__wireBytes[index])<<24) & 0xFF000000) |
(((__wireBytes[index+1])<<16) & 0xFF0000) |
(((__wireBytes[index+2])<<8) & 0xFF00) |
((__wireBytes[index+3]) & 0xFF)));
index += 4;
if (index + 4 > __indexLimit) {
retVal = (index == __indexLimit); }
else {
bufId_refOut = (int)(((((__wireBytes[index])<<24) & 0xFF000000) |
(((__wireBytes[index+1])<<16) & 0xFF0000) |
(((__wireBytes[index+2])<<8) & 0xFF00) |
((__wireBytes[index+3]) & 0xFF)));
index += 4;
if (index + 4 > __indexLimit) {
retVal = (index == __indexLimit); }
else {
if ((((__wireBytes[index])<<24) & 0xFF000000) != 0 ||
(((__wireBytes[index+1])<<16) & 0xFF0000) != 0 ||
(((__wireBytes[index+2])<<8) & 0xFF00) != 0 ||
((__wireBytes[index+3]) & 0xFF) != 0) {
inUse = true; }
else {
inUse = false; }
index += 4; }}}}}}}}
// The index advances by the declared length, not by the bytes read. A 36-byte record with two
// extra trailing slots is therefore skipped whole, and the next record starts in the right place.
if (retVal) { __index = __index + structLen; }
return retVal; }

public byte[] PackWireBytes () {
int len = WireByteSize;
byte[] result = new byte[len];
int index = 0;
PackWireBytes (result, ref index, len);
return result; }

/// <summary>
/// Advances __index by 28. The caller must leave at least 28 bytes free from __index, or the array
/// write throws.
/// </summary>
public void PackWireBytes (byte[] __destination, ref int __index) {
int structLen = WireByteSize;
PackWireBytes (__destination, ref __index, structLen); }

private void PackWireBytes (byte[] __destination, ref int __index, int __structSize) {
__destination[__index++] = (byte)((__structSize>>24) & 0xFF);
__destination[__index++] = (byte)((__structSize>>16) & 0xFF);
__destination[__index++] = (byte)((__structSize>>8) & 0xFF);
__destination[__index++] = (byte)(__structSize & 0xFF);
// A flag takes a whole slot: three zero bytes, then 1 for true or 0 for false.
__destination[__index++] = 0;
__destination[__index++] = 0;
__destination[__index++] = 0;
__destination[__index++] = (byte)((singleChannel!=false)?1:0);
__destination[__index++] = (byte)((partitionId_refIn>>24) & 0xFF);
__destination[__index++] = (byte)((partitionId_refIn>>16) & 0xFF);
__destination[__index++] = (byte)((partitionId_refIn>>8) & 0xFF);
__destination[__index++] = (byte)(partitionId_refIn & 0xFF);
__destination[__index++] = (byte)((bufId_refIn>>24) & 0xFF);
__destination[__index++] = (byte)((bufId_refIn>>16) & 0xFF);
__destination[__index++] = (byte)((bufId_refIn>>8) & 0xFF);
__destination[__index++] = (byte)(bufId_refIn & 0xFF);
__destination[__index++] = (byte)((partitionId_refOut>>24) & 0xFF);
__destination[__index++] = (byte)((partitionId_refOut>>16) & 0xFF);
__destination[__index++] = (byte)((partitionId_refOut>>8) & 0xFF);
__destination[__index++] = (byte)(partitionId_refOut & 0xFF);
__destination[__index++] = (byte)((bufId_refOut>>24) & 0xFF);
__destination[__index++] = (byte)((bufId_refOut>>16) & 0xFF);
__destination[__index++] = (byte)((bufId_refOut>>8) & 0xFF);
__destination[__index++] = (byte)(bufId_refOut & 0xFF);
__destination[__index++] = 0;
__destination[__index++] = 0;
__destination[__index++] = 0;
__destination[__index++] = (byte)((inUse!=false)?1:0); }
public JsonNode ToJson () { JsonObject jObj = new JsonObject();
jObj.Add ("singleChannel", singleChannel);
jObj.Add ("partitionId_refIn", partitionId_refIn);
jObj.Add ("bufId_refIn", bufId_refIn);
jObj.Add ("partitionId_refOut", partitionId_refOut);
jObj.Add ("bufId_refOut", bufId_refOut);
jObj.Add ("inUse", inUse);
return jObj;
}
/// <summary>
/// Every key must be present with a value of the matching type, or the cast fails. Fields assigned
/// before that failure keep their new values.
/// </summary>
public void FromJson (JsonNode jvalue) { singleChannel = (bool)jvalue["singleChannel"];
partitionId_refIn = (int)jvalue["partitionId_refIn"];
bufId_refIn = (int)jvalue["bufId_refIn"];
partitionId_refOut = (int)jvalue["partitionId_refOut"];
bufId_refOut = (int)jvalue["bufId_refOut"];
inUse = (bool)jvalue["inUse"]; }
/// <summary>
/// A null argument gives false. An argument of another marshaling type makes the cast throw
/// instead.
/// </summary>
public bool ValueEquals (IBAWireStructMarshalingClass __otherObj) {
if (__otherObj == null)
return false;
ChannelConfiguration_AECReference __tmp = (ChannelConfiguration_AECReference)(__otherObj);
if (singleChannel != __tmp.singleChannel)
return false;
if (partitionId_refIn != __tmp.partitionId_refIn)
return false;
if (bufId_refIn != __tmp.bufId_refIn)
return false;
if (partitionId_refOut != __tmp.partitionId_refOut)
return false;
if (bufId_refOut != __tmp.bufId_refOut)
return false;
if (inUse != __tmp.inUse)
return false;
return true; }}}
