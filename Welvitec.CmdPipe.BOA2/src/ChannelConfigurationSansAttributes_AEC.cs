/*
 * Holds one echo-canceller channel routing and converts it to and from a big-endian binary record
 * and a JSON object. The routing has partition and buffer ids for the algorithm's input and
 * output, a flag for a card raw-input connection, and an in-use flag. The record is a 4-byte
 * self-counting length, then six 4-byte slots in declaration order. The raw-input flag sits in the
 * third slot, between the input and output ids. UnpackWireBytes and the PackWireBytes overloads
 * are mirror images. ToJson and FromJson share one set of key names.
 */
using System; using System.IO; using System.Collections; using System.Globalization; using System.Text; using System.Text.Json; using System.Text.Json.Nodes; namespace Welvitec.CmdPipe.BOA2.AudioExpanderAEC { public sealed class ChannelConfigurationSansAttributes_AEC :
IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass { int partitionId_algoInput;
int bufId_algoInput;
bool connectedToCardRawInput;
int partitionId_algoOutput;
int bufId_algoOutput;
bool inUse;
/// <summary>
/// Zero and false are the values that missing trailing fields of a short record keep on a fresh
/// instance.
/// </summary>
public ChannelConfigurationSansAttributes_AEC () {

partitionId_algoInput = 0;
bufId_algoInput = 0;
connectedToCardRawInput = false;
partitionId_algoOutput = 0;
bufId_algoOutput = 0;
inUse = false; }
public int PartitionId_algoInput { get { return partitionId_algoInput; } set { partitionId_algoInput = value; } }
public int BufId_algoInput { get { return bufId_algoInput; } set { bufId_algoInput = value; } }
public bool ConnectedToCardRawInput { get { return connectedToCardRawInput; } set { connectedToCardRawInput = value; } }
public int PartitionId_algoOutput { get { return partitionId_algoOutput; } set { partitionId_algoOutput = value; } }
public int BufId_algoOutput { get { return bufId_algoOutput; } set { bufId_algoOutput = value; } }
public bool InUse { get { return inUse; } set { inUse = value; } }
/// <summary>
/// 28 = 4-byte length + two input ids + flag + two output ids + in-use flag, each 4 bytes.
/// </summary>
public int WireByteSize { get { return 28; } }
public bool SizeIsConstant { get { return true; } } public Type ValueType () {
Type type = typeof(ChannelConfigurationSansAttributes_AEC);
return type; } public object AsValue () { return ((object) this); }
/// <summary>
/// Treats the whole array as one record that starts at offset 0.
/// </summary>
public bool UnpackWireBytes (byte[] __wireBytes) {

int index = 0;
bool retVal = UnpackWireBytes (__wireBytes, ref index, __wireBytes.Length);
return retVal; }
/// <summary>
/// Decodes one record starting at __index and stays inside __indexLimit. It returns true only when
/// the record's length is valid and the record ends on a slot boundary.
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
// A length of 4 or less holds no fields and is rejected. So is a record that would run past the
// bound. Both cases leave every field unchanged.
if ((structLen <= 4) || (__index + structLen > __indexLimit)) {
retVal = false; }
else {
// Example: at __index 40 with a declared length of 28, reading stops at 68 even if the buffer goes
// on.
__indexLimit = __index + structLen;
if (index + 4 > __indexLimit) {
// Reading stops cleanly when the record ends on a slot boundary. A 20-byte record fills the two
// input ids and the raw-input flag. The output ids and inUse keep their previous values.
retVal = (index == __indexLimit); }
else {
partitionId_algoInput = (int)(((((__wireBytes[index])<<24) & 0xFF000000) |
(((__wireBytes[index+1])<<16) & 0xFF0000) |
(((__wireBytes[index+2])<<8) & 0xFF00) |
((__wireBytes[index+3]) & 0xFF)));
index += 4;
if (index + 4 > __indexLimit) {
retVal = (index == __indexLimit); }
else {
bufId_algoInput = (int)(((((__wireBytes[index])<<24) & 0xFF000000) |
(((__wireBytes[index+1])<<16) & 0xFF0000) |
(((__wireBytes[index+2])<<8) & 0xFF00) |
((__wireBytes[index+3]) & 0xFF)));
index += 4;
if (index + 4 > __indexLimit) {
retVal = (index == __indexLimit); }
else {
// A flag slot is true if any of its four bytes is nonzero.
if ((((__wireBytes[index])<<24) & 0xFF000000) != 0 ||
(((__wireBytes[index+1])<<16) & 0xFF0000) != 0 ||
(((__wireBytes[index+2])<<8) & 0xFF00) != 0 ||
((__wireBytes[index+3]) & 0xFF) != 0) {
connectedToCardRawInput = true; }
else {
connectedToCardRawInput = false; }
index += 4;
if (index + 4 > __indexLimit) {
retVal = (index == __indexLimit); }
else {
partitionId_algoOutput = (int)(((((__wireBytes[index])<<24) & 0xFF000000) |
(((__wireBytes[index+1])<<16) & 0xFF0000) |
(((__wireBytes[index+2])<<8) & 0xFF00) |
((__wireBytes[index+3]) & 0xFF)));
index += 4;
if (index + 4 > __indexLimit) {
retVal = (index == __indexLimit); }
else {
bufId_algoOutput = (int)(((((__wireBytes[index])<<24) & 0xFF000000) |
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
// Advancing by the declared length skips any extra slots a longer record carries, so the next
// record is read from the correct offset. On failure the caller's index stays put.
if (retVal) { __index = __index + structLen; }
return retVal; }

/// <summary>
/// Returns a new 28-byte array holding the packed record.
/// </summary>
public byte[] PackWireBytes () {
int len = WireByteSize;
byte[] result = new byte[len];
int index = 0;
PackWireBytes (result, ref index, len);
return result; }

/// <summary>
/// Writes at __index and moves it forward by 28. The destination must have that much room from
/// __index.
/// </summary>
public void PackWireBytes (byte[] __destination, ref int __index) {
int structLen = WireByteSize;
PackWireBytes (__destination, ref __index, structLen); }

private void PackWireBytes (byte[] __destination, ref int __index, int __structSize) {
// All values are written big-endian, high byte first, starting with the length prefix.
__destination[__index++] = (byte)((__structSize>>24) & 0xFF);
__destination[__index++] = (byte)((__structSize>>16) & 0xFF);
__destination[__index++] = (byte)((__structSize>>8) & 0xFF);
__destination[__index++] = (byte)(__structSize & 0xFF);
__destination[__index++] = (byte)((partitionId_algoInput>>24) & 0xFF);
__destination[__index++] = (byte)((partitionId_algoInput>>16) & 0xFF);
__destination[__index++] = (byte)((partitionId_algoInput>>8) & 0xFF);
__destination[__index++] = (byte)(partitionId_algoInput & 0xFF);
__destination[__index++] = (byte)((bufId_algoInput>>24) & 0xFF);
__destination[__index++] = (byte)((bufId_algoInput>>16) & 0xFF);
__destination[__index++] = (byte)((bufId_algoInput>>8) & 0xFF);
__destination[__index++] = (byte)(bufId_algoInput & 0xFF);
// The raw-input flag is padded to a full slot: three zero bytes, then 0 or 1.
__destination[__index++] = 0;
__destination[__index++] = 0;
__destination[__index++] = 0;
__destination[__index++] = (byte)((connectedToCardRawInput!=false)?1:0);
__destination[__index++] = (byte)((partitionId_algoOutput>>24) & 0xFF);
__destination[__index++] = (byte)((partitionId_algoOutput>>16) & 0xFF);
__destination[__index++] = (byte)((partitionId_algoOutput>>8) & 0xFF);
__destination[__index++] = (byte)(partitionId_algoOutput & 0xFF);
__destination[__index++] = (byte)((bufId_algoOutput>>24) & 0xFF);
__destination[__index++] = (byte)((bufId_algoOutput>>16) & 0xFF);
__destination[__index++] = (byte)((bufId_algoOutput>>8) & 0xFF);
__destination[__index++] = (byte)(bufId_algoOutput & 0xFF);
__destination[__index++] = 0;
__destination[__index++] = 0;
__destination[__index++] = 0;
__destination[__index++] = (byte)((inUse!=false)?1:0); }
public JsonNode ToJson () { JsonObject jObj = new JsonObject();
jObj.Add ("partitionId_algoInput", partitionId_algoInput);
jObj.Add ("bufId_algoInput", bufId_algoInput);
jObj.Add ("connectedToCardRawInput", connectedToCardRawInput);
jObj.Add ("partitionId_algoOutput", partitionId_algoOutput);
jObj.Add ("bufId_algoOutput", bufId_algoOutput);
jObj.Add ("inUse", inUse);
return jObj;
}
/// <summary>
/// Reads the keys written by ToJson. If a key is missing or its value has the wrong type, the cast
/// fails partway, and fields assigned before it stay changed.
/// </summary>
public void FromJson (JsonNode jvalue) { partitionId_algoInput = (int)jvalue["partitionId_algoInput"];
bufId_algoInput = (int)jvalue["bufId_algoInput"];
connectedToCardRawInput = (bool)jvalue["connectedToCardRawInput"];
partitionId_algoOutput = (int)jvalue["partitionId_algoOutput"];
bufId_algoOutput = (int)jvalue["bufId_algoOutput"];
inUse = (bool)jvalue["inUse"]; }
/// <summary>
/// Compares all six fields. Null gives false, and an object of a different class makes the cast
/// throw.
/// </summary>
public bool ValueEquals (IBAWireStructMarshalingClass __otherObj) {
if (__otherObj == null)
return false;
ChannelConfigurationSansAttributes_AEC __tmp = (ChannelConfigurationSansAttributes_AEC)(__otherObj);
if (partitionId_algoInput != __tmp.partitionId_algoInput)
return false;
if (bufId_algoInput != __tmp.bufId_algoInput)
return false;
if (connectedToCardRawInput != __tmp.connectedToCardRawInput)
return false;
if (partitionId_algoOutput != __tmp.partitionId_algoOutput)
return false;
if (bufId_algoOutput != __tmp.bufId_algoOutput)
return false;
if (inUse != __tmp.inUse)
return false;
return true; }}}
