using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.CobraNetOutputInterface;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.ClassCode;

namespace Welvitec.CmdPipe.BOA2.CobraNetOutputInterface
{
/// <summary>
/// CobraNet output block configuration blob
/// </summary>
public sealed class Configuration : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
readonly ConfigHeader hdr;
readonly List< PerChannelAttrs > channelAttrs;
public Configuration()
{
hdr = new ConfigHeader();
channelAttrs = new List<PerChannelAttrs>();
}
public Welvitec.CmdPipe.BOA2.BlockInterface.ConfigHeader Hdr { get { return hdr; } }
public List< PerChannelAttrs > ChannelAttrs { get { return channelAttrs; } }
private ushort bundleNumber = 0;
public ushort BundleNumber { get { return bundleNumber; } set { bundleNumber = value; } }
private bool multicast = false;
public bool Multicast { get { return multicast; } set { multicast = value; } }
private bool enable = false;
public bool Enable { get { return enable; } set { enable = value; } }
private uint latency = 0;
public uint Latency { get { return latency; } set { latency = value; } }
#region "wire byte pack/unpack methods"
// get the fixed size of this structure (structs with variable parts don't have a fixed size)
public int WireByteSize
{
  get
   {
 // Channel entries add 24 bytes each, plus a 4-byte count word for the list. For example, two
 // channels give 26 + 4 + 48 = 78 bytes. Keep this in step with PackWireBytes, because the packed
 // buffer is allocated at exactly this size.
 return 26 + (4 + channelAttrs.Count * 24);
   }
}
/// <summary>
/// The size changes with the channel count, so callers must read WireByteSize again after editing
/// ChannelAttrs.
/// </summary>
public bool SizeIsConstant { get { return false; } }

public Type ValueType() {
    return typeof(Configuration);
}

public object AsValue() {
    return this;
}

// unpack wire bytes, returns success or failure
// uses default buffer bounds
public bool UnpackWireBytes(byte[] __wireBytes)
{
  int index = 0;
  return UnpackWireBytes(__wireBytes,ref index,__wireBytes.Length);
}
// unpack wire bytes, returns success or failure
// index is manipulated to reflect the number of bytes consumed
// index is not changed if the function returns failure
public bool UnpackWireBytes(byte[] __wireBytes,ref int __index, int __indexLimit)
{
 // Work on a copy so that the caller's index only moves when the whole unpack succeeds.
 int __currentIndex = __index;
 int __structSize = 0;
 bool __success = true;

// determine the structure size, which must at least be a 4-byte-integer
 if ( __currentIndex + 4 > __indexLimit ) __success = false;
 else
 {
  // This is a big-endian 32-bit total length that includes the 4-byte size word itself. A high bit
  // set gives a negative int, which the next check rejects.
  __structSize = __wireBytes[__currentIndex+0]<<24 | __wireBytes[__currentIndex+1]<<16 | __wireBytes[__currentIndex+2]<<8 | __wireBytes[__currentIndex+3];
  __currentIndex += 4;
  // The length must cover more than the size word and must fit inside the caller's limit. After
  // this check, every later bounds test uses the struct's own end instead of the buffer's end.
  if ( __structSize <= 4 || __index + __structSize > __indexLimit ) __success = false;
  else
  {
   // Narrowing the limit stops nested unpacks from reading into data that follows this struct.
   __indexLimit = __index + __structSize;
   // the wire bytes must contain the structure size field in the first word
   if ( __currentIndex == __indexLimit ) __success = true;
   // unpack with the known size and bounds

      else if ( !hdr.UnpackWireBytes(__wireBytes,ref __currentIndex,__indexLimit) ) __success=false;
     else if ( __currentIndex == __indexLimit ) __success = true;

     else if ( !__UnpackHelper1(__wireBytes,ref __currentIndex,__indexLimit,channelAttrs) ) __success=false;
     else if ( __currentIndex + 2 > __indexLimit ) __success = __currentIndex == __indexLimit;
 else
 {
 	// Each trailing field is optional. When the struct ends exactly before a field, unpacking
 	// succeeds and leaves that field and the later ones at their current values. A partial field
 	// makes the unpack fail.
 	bundleNumber = (ushort)(__wireBytes[__currentIndex+0]<<8 | __wireBytes[__currentIndex+1] );
  	__currentIndex += 2;
     if ( __currentIndex + 4 > __indexLimit ) __success = __currentIndex == __indexLimit;
 else
 {
 	// Any nonzero byte in the 4-byte word reads as true. Packing writes only 0 or 1 in the last
 	// byte.
 	multicast = (__wireBytes[__currentIndex+0]!=0 || __wireBytes[__currentIndex+1]!=0 || __wireBytes[__currentIndex+2]!=0 || __wireBytes[__currentIndex+3]!=0) ;
  	__currentIndex += 4;
     if ( __currentIndex + 4 > __indexLimit ) __success = __currentIndex == __indexLimit;
 else
 {
 	enable = (__wireBytes[__currentIndex+0]!=0 || __wireBytes[__currentIndex+1]!=0 || __wireBytes[__currentIndex+2]!=0 || __wireBytes[__currentIndex+3]!=0) ;
  	__currentIndex += 4;
     if ( __currentIndex + 4 > __indexLimit ) __success = __currentIndex == __indexLimit;
 else
 {
 	// Big-endian unsigned 32-bit value.
 	latency = (uint)(__wireBytes[__currentIndex+0]<<24 | __wireBytes[__currentIndex+1]<<16 | __wireBytes[__currentIndex+2]<<8 | __wireBytes[__currentIndex+3] );
  	__currentIndex += 4;
 }
 }
 }
 }
  }
 }
 // upon success, update the incoming index value to reflect the number of bytes consumed
 if ( __success ) __index += __structSize;
 return __success;
}
// returns a packed byte array
// actual byte length is the .Length property of the returned byte array
public byte[] PackWireBytes()
{
  // The size word written at the front is the computed WireByteSize, so the header and the list
  // must pack to exactly the sizes that WireByteSize assumes.
  int __structSize = WireByteSize;
  byte[] __destination = new byte[__structSize];
  int __index = 0;
  PackWireBytes(__destination,ref __index, __structSize);
  return __destination;
}
// packs into a user buffer, upon return, index reflects the number of bytes stored
// index must be set to the appropriate start position in the destination buffer
public void PackWireBytes(byte[] __destination, ref int __index)
{
  // The caller's buffer must have WireByteSize bytes free from the index onward. There is no
  // bounds check here, so a short buffer throws IndexOutOfRangeException partway through.
  PackWireBytes(__destination,ref __index,WireByteSize);
}
// packs into a user buffer, upon return, index reflects the number of bytes stored
// index must be set to the appropriate start position in the destination buffer
void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
{
          // Field order must match UnpackWireBytes: size, header, channel list, bundle number,
          // multicast, enable, latency.
          __destination[__index++] = (byte)(__structSize>>24);
          __destination[__index++] = (byte)(__structSize>>16);
          __destination[__index++] = (byte)(__structSize>>8);
          __destination[__index++] = (byte)(__structSize);
 hdr.PackWireBytes(__destination, ref __index);
  __PackHelper1(channelAttrs, __destination, ref __index);
          __destination[__index++] = (byte)(bundleNumber>>8);
          __destination[__index++] = (byte)(bundleNumber);
          // Booleans take a full 4-byte big-endian word, with the value in the lowest byte.
          __destination[__index++] = 0;
          __destination[__index++] = 0;
          __destination[__index++] = 0;
          __destination[__index++] = (byte)(multicast==false?0:1);
          __destination[__index++] = 0;
          __destination[__index++] = 0;
          __destination[__index++] = 0;
          __destination[__index++] = (byte)(enable==false?0:1);
          __destination[__index++] = (byte)(latency>>24);
          __destination[__index++] = (byte)(latency>>16);
          __destination[__index++] = (byte)(latency>>8);
          __destination[__index++] = (byte)(latency);
}
#endregion
#region "json methods"
public JsonNode ToJson()
{
  // handle fixed parts
     var jparent = new JsonObject();
   // The header is not written to JSON, so a round trip through JSON keeps whatever header this
   // instance already holds.
   jparent["channelAttrs"] = __ToJsonHelper1(channelAttrs);
   jparent["bundleNumber"] = (JsonNode)bundleNumber;
   jparent["multicast"] = (JsonNode)multicast;
   jparent["enable"] = (JsonNode)enable;
   jparent["latency"] = (JsonNode)latency;
 return jparent;

}
public void FromJson(JsonNode jvalue)
{
    //handle fixed declarations
   __FromJsonHelper1(jvalue["channelAttrs"], channelAttrs);
   // The explicit casts throw if a key is missing or has the wrong type, so the JSON must contain
   // every field.
   bundleNumber = (ushort)jvalue["bundleNumber"];
   multicast = (bool)jvalue["multicast"];
   enable = (bool)jvalue["enable"];
   latency = (uint)jvalue["latency"];
}

#endregion
    private JsonNode __ToJsonHelper1(List<PerChannelAttrs> __member)
    {
    var __jarr = new JsonArray();
    foreach ( var __val in __member )
    {
      __jarr.Add(__val.ToJson());
    }
    return __jarr;
}
    private void __FromJsonHelper1(JsonNode __jvalue, List<PerChannelAttrs> __l)
    {
    // The list is emptied first, then each array element becomes a new entry.
    __l.Clear();
    foreach ( var __jval in (JsonArray)__jvalue  )
    {
      PerChannelAttrs __val = new PerChannelAttrs();
    __val.FromJson(__jval);
      __l.Add(__val);
    }
}
public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
{
  if  ( __otherObj == null ) return false;
  // The cast throws InvalidCastException when the argument is some other marshaling type rather
  // than returning false.
  Configuration otherValue = (Configuration)__otherObj;
     if (!hdr.ValueEquals(otherValue.hdr)) return false;
     // Channels are compared in order and both lists must have the same count.
     if ( !__CompareHelper1(channelAttrs,otherValue.channelAttrs) ) return false;
   if (bundleNumber != otherValue.bundleNumber) return false;
   if (multicast != otherValue.multicast) return false;
   if (enable != otherValue.enable) return false;
   if (latency != otherValue.latency) return false;

  return true;
}
#region "helper methods for Unpack"
  private bool __UnpackHelper1(byte[] __wireBytes,ref int __currentIndex, int __indexLimit, List< PerChannelAttrs > __sequenceList)
{
  if ( __currentIndex + 4 <= __indexLimit )
  {
    // The entry count is read as an unsigned 32-bit value. The loop compares it as a long so that
    // counts above int.MaxValue do not wrap negative.
    uint __numEntries = (uint)(__wireBytes[__currentIndex+0]<<24 | __wireBytes[__currentIndex+1]<<16 | __wireBytes[__currentIndex+2]<<8 | __wireBytes[__currentIndex+3]);
    __currentIndex += 4;
    __sequenceList.Clear();
    for ( int i=0; i < (long)(ulong)__numEntries; ++i )
    {
      PerChannelAttrs __value = new PerChannelAttrs();
        // Running out of bytes before the declared count has been read counts as failure. Each
        // entry then checks its own length against the remaining limit.
        if ( __currentIndex == __indexLimit ) return false;
        if ( ! __value.UnpackWireBytes(__wireBytes,ref __currentIndex,__indexLimit) ) return false;
      __sequenceList.Add(__value);
    }
    return true;
  }
  return false;
}
#endregion
#region "helper methods for Utf8Pack"
  private void __PackHelper1(List< PerChannelAttrs > __member, byte[] __destination, ref int __index)
{
    // The count is written as a big-endian 32-bit word ahead of the entries, and that is the form
    // the unpack helper expects.
    int __len = __member.Count;
          __destination[__index++] = (byte)(__len>>24);
          __destination[__index++] = (byte)(__len>>16);
          __destination[__index++] = (byte)(__len>>8);
          __destination[__index++] = (byte)__len;
  foreach ( var __v in __member )
   {
      __v.PackWireBytes(__destination,ref __index);
   }
}
#endregion
#region "helper methods for ValueEquals"
   private bool __CompareHelper1(IEnumerable< PerChannelAttrs > __item1, IEnumerable< PerChannelAttrs > __item2)
{
  // Both enumerators are walked in step so that the comparison works for any IEnumerable. A length
  // mismatch on either side returns false.
  using (IEnumerator< PerChannelAttrs > __xenum1 = __item1.GetEnumerator(), __xenum2 = __item2.GetEnumerator())
  {
    while (__xenum1.MoveNext())
    {
      if ( !__xenum2.MoveNext() ) return false; // sequences differ in length, so they're not equal
      if ( !__xenum1.Current.ValueEquals(__xenum2.Current) ) return false;
    }
    // The first sequence is exhausted, so any remaining element in the second one means the
    // lengths differ.
    if ( __xenum2.MoveNext() ) return false;
  }
 return true;
}
#endregion


} // end of Configuration


/// <summary>
/// type for per channel attributes
/// </summary>
public sealed class PerChannelAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
/// <summary>
/// One channel on the wire is 24 bytes: the size word, level, mute, invert, minLevel and maxLevel,
/// each 4 bytes.
/// </summary>
private float level = 0;
public float Level { get { return level; } set { level = value; } }
private bool mute = false;
public bool Mute { get { return mute; } set { mute = value; } }
private bool invert = false;
public bool Invert { get { return invert; } set { invert = value; } }
private float minLevel = 0;
public float MinLevel { get { return minLevel; } set { minLevel = value; } }
private float maxLevel = 0;
public float MaxLevel { get { return maxLevel; } set { maxLevel = value; } }
#region "wire byte pack/unpack methods"
// get the fixed size of this structure (structs with variable parts don't have a fixed size)
public int WireByteSize
{
  get
   {
 return 24;
   }
}
public bool SizeIsConstant { get { return true; } }

public Type ValueType() {
    return typeof(PerChannelAttrs);
}

public object AsValue() {
    return this;
}

// unpack wire bytes, returns success or failure
// uses default buffer bounds
public bool UnpackWireBytes(byte[] __wireBytes)
{
  int index = 0;
  return UnpackWireBytes(__wireBytes,ref index,__wireBytes.Length);
}
// unpack wire bytes, returns success or failure
// index is manipulated to reflect the number of bytes consumed
// index is not changed if the function returns failure
public bool UnpackWireBytes(byte[] __wireBytes,ref int __index, int __indexLimit)
{
 int __currentIndex = __index;
 int __structSize = 0;
 bool __success = true;

// determine the structure size, which must at least be a 4-byte-integer
 if ( __currentIndex + 4 > __indexLimit ) __success = false;
 else
 {
  __structSize = __wireBytes[__currentIndex+0]<<24 | __wireBytes[__currentIndex+1]<<16 | __wireBytes[__currentIndex+2]<<8 | __wireBytes[__currentIndex+3];
  __currentIndex += 4;
  // The same length rule as the configuration applies: the length must exceed the size word and
  // fit inside the limit.
  if ( __structSize <= 4 || __index + __structSize > __indexLimit ) __success = false;
  else
  {
   __indexLimit = __index + __structSize;
   // the wire bytes must contain the structure size field in the first word
 if ( __currentIndex + 4 > __indexLimit ) __success = __currentIndex == __indexLimit;
 else
 {
  // The bytes are reversed to turn the big-endian wire order into little-endian. This assumes
  // BitConverter is running on a little-endian machine.
  byte[] floatbytes = new byte[4];
 	floatbytes[0]=__wireBytes[__currentIndex+3];
 	floatbytes[1]=__wireBytes[__currentIndex+2];
 	floatbytes[2]=__wireBytes[__currentIndex+1];
 	floatbytes[3]=__wireBytes[__currentIndex+0];
 	// Any bit pattern is accepted, including NaN and infinities.
 	level = BitConverter.ToSingle(floatbytes,0);
  	__currentIndex += 4;
     if ( __currentIndex + 4 > __indexLimit ) __success = __currentIndex == __indexLimit;
 else
 {
 	// Each 4-byte flag is true if any of its bytes is nonzero.
 	mute = (__wireBytes[__currentIndex+0]!=0 || __wireBytes[__currentIndex+1]!=0 || __wireBytes[__currentIndex+2]!=0 || __wireBytes[__currentIndex+3]!=0) ;
  	__currentIndex += 4;
     if ( __currentIndex + 4 > __indexLimit ) __success = __currentIndex == __indexLimit;
 else
 {
 	invert = (__wireBytes[__currentIndex+0]!=0 || __wireBytes[__currentIndex+1]!=0 || __wireBytes[__currentIndex+2]!=0 || __wireBytes[__currentIndex+3]!=0) ;
  	__currentIndex += 4;
     if ( __currentIndex + 4 > __indexLimit ) __success = __currentIndex == __indexLimit;
 else
 {
  byte[] floatbytes2 = new byte[4];
 	floatbytes2[0]=__wireBytes[__currentIndex+3];
 	floatbytes2[1]=__wireBytes[__currentIndex+2];
 	floatbytes2[2]=__wireBytes[__currentIndex+1];
 	floatbytes2[3]=__wireBytes[__currentIndex+0];
 	// The same byte reversal is used as for level.
 	minLevel = BitConverter.ToSingle(floatbytes2,0);
  	__currentIndex += 4;
     if ( __currentIndex + 4 > __indexLimit ) __success = __currentIndex == __indexLimit;
 else
 {
  byte[] floatbytes3 = new byte[4];
 	floatbytes3[0]=__wireBytes[__currentIndex+3];
 	floatbytes3[1]=__wireBytes[__currentIndex+2];
 	floatbytes3[2]=__wireBytes[__currentIndex+1];
 	floatbytes3[3]=__wireBytes[__currentIndex+0];
 	maxLevel = BitConverter.ToSingle(floatbytes3,0);
  	__currentIndex += 4;
 }
 }
 }
 }
 }
  }
 }
 // upon success, update the incoming index value to reflect the number of bytes consumed
 if ( __success ) __index += __structSize;
 return __success;
}
// returns a packed byte array
// actual byte length is the .Length property of the returned byte array
public byte[] PackWireBytes()
{
  int __structSize = WireByteSize;
  byte[] __destination = new byte[__structSize];
  int __index = 0;
  PackWireBytes(__destination,ref __index, __structSize);
  return __destination;
}
// packs into a user buffer, upon return, index reflects the number of bytes stored
// index must be set to the appropriate start position in the destination buffer
public void PackWireBytes(byte[] __destination, ref int __index)
{
  PackWireBytes(__destination,ref __index,WireByteSize);
}
// packs into a user buffer, upon return, index reflects the number of bytes stored
// index must be set to the appropriate start position in the destination buffer
void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
{
          // The size word always carries 24 because SizeIsConstant is true.
          __destination[__index++] = (byte)(__structSize>>24);
          __destination[__index++] = (byte)(__structSize>>16);
          __destination[__index++] = (byte)(__structSize>>8);
          __destination[__index++] = (byte)(__structSize);
 // GetBytes returns host order, so writing the bytes from index 3 down to 0 gives big-endian
 // output on a little-endian host.
 byte[] floatBytes=BitConverter.GetBytes(level);
 	__destination[__index++] = floatBytes[3];
 	__destination[__index++] = floatBytes[2];
 	__destination[__index++] = floatBytes[1];
 	__destination[__index++] = floatBytes[0];
          __destination[__index++] = 0;
          __destination[__index++] = 0;
          __destination[__index++] = 0;
          __destination[__index++] = (byte)(mute==false?0:1);
          __destination[__index++] = 0;
          __destination[__index++] = 0;
          __destination[__index++] = 0;
          __destination[__index++] = (byte)(invert==false?0:1);
 floatBytes=BitConverter.GetBytes(minLevel);
 	__destination[__index++] = floatBytes[3];
 	__destination[__index++] = floatBytes[2];
 	__destination[__index++] = floatBytes[1];
 	__destination[__index++] = floatBytes[0];
 floatBytes=BitConverter.GetBytes(maxLevel);
 	__destination[__index++] = floatBytes[3];
 	__destination[__index++] = floatBytes[2];
 	__destination[__index++] = floatBytes[1];
 	__destination[__index++] = floatBytes[0];
}
#endregion
#region "json methods"
public JsonNode ToJson()
{
  // handle fixed parts
     var jparent = new JsonObject();
   // Floats pass through JsonNode unchanged. A NaN or an infinity may fail when the node is
   // written out as JSON text.
   jparent["level"] = (JsonNode)level;
   jparent["mute"] = (JsonNode)mute;
   jparent["invert"] = (JsonNode)invert;
   jparent["minLevel"] = (JsonNode)minLevel;
   jparent["maxLevel"] = (JsonNode)maxLevel;
 return jparent;

}
public void FromJson(JsonNode jvalue)
{
    //handle fixed declarations
   level = (float)(float)jvalue["level"];
   mute = (bool)jvalue["mute"];
   invert = (bool)jvalue["invert"];
   minLevel = (float)(float)jvalue["minLevel"];
   maxLevel = (float)(float)jvalue["maxLevel"];
}

#endregion
public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
{
  if  ( __otherObj == null ) return false;
  PerChannelAttrs otherValue = (PerChannelAttrs)__otherObj;
   // Floats are compared with !=, so a NaN level makes two otherwise identical channels compare
   // unequal. Also, 0 and -0 compare equal.
   if (level != otherValue.level) return false;
   if (mute != otherValue.mute) return false;
   if (invert != otherValue.invert) return false;
   if (minLevel != otherValue.minLevel) return false;
   if (maxLevel != otherValue.maxLevel) return false;

  return true;
}


} // end of PerChannelAttrs

} // end of namespace CobraNetOutputInterface
