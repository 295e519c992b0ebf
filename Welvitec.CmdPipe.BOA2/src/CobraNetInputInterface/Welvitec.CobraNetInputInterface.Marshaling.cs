using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.CobraNetInputInterface;
using Welvitec.CmdPipe.BOA2.BlockInterface;
using Welvitec.CmdPipe.BOA2.ClassCode;

namespace Welvitec.CmdPipe.BOA2.CobraNetInputInterface
{
/// <summary>
/// CobraNet input block configuration blob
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
 // This uses the same layout as the output block: 26 fixed bytes plus a 4-byte count plus 24 bytes
 // per channel. For example, one channel gives 54 bytes.
 return 26 + (4 + channelAttrs.Count * 24);
   }
}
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
 int __currentIndex = __index;
 int __structSize = 0;
 bool __success = true;

// determine the structure size, which must at least be a 4-byte-integer
 if ( __currentIndex + 4 > __indexLimit ) __success = false;
 else
 {
  __structSize = __wireBytes[__currentIndex+0]<<24 | __wireBytes[__currentIndex+1]<<16 | __wireBytes[__currentIndex+2]<<8 | __wireBytes[__currentIndex+3];
  __currentIndex += 4;
  // The total length must be more than 4 and must stay within the caller's limit. Otherwise the
  // unpack fails and the index is left untouched.
  if ( __structSize <= 4 || __index + __structSize > __indexLimit ) __success = false;
  else
  {
   // Everything after this point is bounded by the struct's own declared end.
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
 	// Trailing fields may be absent. Ending exactly on a field boundary succeeds and keeps the
 	// earlier values. Ending inside a field fails.
 	bundleNumber = (ushort)(__wireBytes[__currentIndex+0]<<8 | __wireBytes[__currentIndex+1] );
  	__currentIndex += 2;
     if ( __currentIndex + 4 > __indexLimit ) __success = __currentIndex == __indexLimit;
 else
 {
 	// A nonzero byte anywhere in the word means true.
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
  // The header and the list must pack to the sizes counted in WireByteSize, because the size word
  // is written from it.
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
  // The destination must have room for WireByteSize bytes from the index onward, since no bounds
  // are checked.
  PackWireBytes(__destination,ref __index,WireByteSize);
}
// packs into a user buffer, upon return, index reflects the number of bytes stored
// index must be set to the appropriate start position in the destination buffer
void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
{
          // The field order must mirror UnpackWireBytes.
          __destination[__index++] = (byte)(__structSize>>24);
          __destination[__index++] = (byte)(__structSize>>16);
          __destination[__index++] = (byte)(__structSize>>8);
          __destination[__index++] = (byte)(__structSize);
 hdr.PackWireBytes(__destination, ref __index);
  __PackHelper1(channelAttrs, __destination, ref __index);
          __destination[__index++] = (byte)(bundleNumber>>8);
          __destination[__index++] = (byte)(bundleNumber);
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
   // The header is left out of JSON, and FromJson does not change it.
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
   // Every key is required. A missing or mistyped value throws.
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
    // Parsed channels are appended after any entries the list already holds.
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
  // Passing a different marshaling type throws instead of returning false.
  Configuration otherValue = (Configuration)__otherObj;
     if (!hdr.ValueEquals(otherValue.hdr)) return false;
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
    // The count is unsigned. The loop compares it as a long so that large values stay positive.
    uint __numEntries = (uint)(__wireBytes[__currentIndex+0]<<24 | __wireBytes[__currentIndex+1]<<16 | __wireBytes[__currentIndex+2]<<8 | __wireBytes[__currentIndex+3]);
    __currentIndex += 4;
    for ( int i=0; i < (long)(ulong)__numEntries; ++i )
    {
      PerChannelAttrs __value = new PerChannelAttrs();
        // Hitting the struct end before all declared entries have been read is a failure.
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
    // The count word must precede the entries so that the unpack helper can read it.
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
  // The channel lists are walked in parallel and must match in both length and order.
  using (IEnumerator< PerChannelAttrs > __xenum1 = __item1.GetEnumerator(), __xenum2 = __item2.GetEnumerator())
  {
    while (__xenum1.MoveNext())
    {
      if ( !__xenum2.MoveNext() ) return false; // sequences differ in length, so they're not equal
      if ( !__xenum1.Current.ValueEquals(__xenum2.Current) ) return false;
    }
    if ( __xenum2.MoveNext() ) return false;
  }
 return true;
}
#endregion


} // end of Configuration

} // end of namespace CobraNetInputInterface
