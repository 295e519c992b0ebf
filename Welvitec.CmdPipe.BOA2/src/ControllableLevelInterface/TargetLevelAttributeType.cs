/*
 * Describes a target attribute by a block address, a 16-bit attribute ID and a variable-length
 * list of index bytes, with wire and JSON conversions. The wire form is a 4-byte size prefix, then
 * the nested Address encoding, then two big-endian ID bytes, then a 4-byte count followed by one
 * byte per index entry, so the size depends on the list length. Unpacking narrows the limit to the
 * declared size and lets trailing fields be absent. Private helpers handle the byte list for
 * packing, unpacking, JSON and equality.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.BOA;
using Welvitec.CmdPipe.BOA2.SmallDataStore;


namespace Welvitec.CmdPipe.BOA2.ControllableLevelInterface
{
 public sealed class TargetLevelAttributeType: IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
 {
  public TargetLevelAttributeType()
  {
   // The address and list fields are read-only and have no setters, so callers change their
   // contents through the returned objects instead of replacing them.
   this.blockAddress = new Address();
   this.attributeID= 0;
   this.indexData = new List<byte>();
  }

  public Address BlockAddress
  {
   get { return this.blockAddress; }
  }

  public UInt16 AttributeID
  {
   get { return this.attributeID; }
   set { this.attributeID = value; }
  }

  public List<byte>IndexData
  {
   get { return this.indexData; }
  }

  public int WireByteSize
  {
   get { 
    int totalSize = 0;
    totalSize += 4;
    totalSize += 16; // this.blockAddress
    totalSize += 2; // this.attributeID
    // For three index bytes the total is 4 + 16 + 2 + 4 + 3 = 29, which is also the size prefix
    // that packing writes.
    totalSize += 4 + this.indexData.Count * 1;
    return totalSize; 
   }
  }

  public bool SizeIsConstant
  {
   get { return false; }
  }

//------ Begin Framework Functions ------//
  public Type ValueType()
  {
   return typeof(TargetLevelAttributeType);
  }

  public Object AsValue()
  {
   return this;
  }

  public bool UnpackWireBytes(byte[] __wireBytes)
  {
   int dummyIndex = 0;
   return UnpackWireBytes(__wireBytes,ref dummyIndex,__wireBytes.Length);
  }

  public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
  {
   // Unmarshal a 4-byte structure size.
   int index = __index;
   int structSize = 0;
   bool ok = (index + 4 <= __indexLimit);
   if (ok) {
    structSize = __wireBytes[index]<<24 | __wireBytes[index+1]<<16 | __wireBytes[index+2]<<8 | __wireBytes[index+3];
    index += 4;
    if (structSize <= 4 || __index + structSize>__indexLimit) {
     ok = false;
    }
    else {
     __indexLimit = __index + structSize;

     // Unmarshal field 'this.blockAddress'.
     if (index == __indexLimit) {
      ok = true;
     }
     else if (!this.blockAddress.UnpackWireBytes(__wireBytes,ref index, __indexLimit)) {
      ok = false;
     }
     else {

      // Unmarshal field 'this.attributeID'.
      if (index + 2 > __indexLimit) {
       ok = index == __indexLimit ;
      }
      else {
       // The ID is big-endian, so bytes 01 02 give 258.
       this.attributeID = (UInt16) ((__wireBytes[index]<<8) + __wireBytes[index+1]);
       index += 2;

       // Unmarshal field 'this.indexData'.
       if (index == __indexLimit) {
        ok = true;
       }
       else if (!__UnpackHelper1(__wireBytes, ref index, __indexLimit, this.indexData)) {
        ok = false;
       }
      }
     }
    }
   }

   if (ok) {
    // Skips to the declared end even when the last fields were absent or the size exceeded what
    // was read.
    __index += structSize;
   }
   return ok;
  }

  public byte[] PackWireBytes()
  {
   int structSize = this.WireByteSize;
   byte[] __wireBytes = new byte[structSize];
   int dummyIndex = 0;
   PackWireBytes(__wireBytes,ref dummyIndex,structSize);
   return __wireBytes;
  }

  public void PackWireBytes(byte[] __destination, ref int __index)
  {
   PackWireBytes(__destination,ref __index,this.WireByteSize);
  }

  /// <summary>
  /// Needs room for WireByteSize bytes from the index, and the address is written by its own packer
  /// between the size prefix and the ID.
  /// </summary>
  private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
  {
   // Marshal the structure size.
   __destination[__index++] = (byte)(__structSize>>24);
   __destination[__index++] = (byte)(__structSize>>16);
   __destination[__index++] = (byte)(__structSize>> 8);
   __destination[__index++] = (byte)__structSize;

   // Marshal field 'this.blockAddress'.
   this.blockAddress.PackWireBytes(__destination, ref __index);

   // Marshal field 'this.attributeID'.
   __destination[__index++] = (byte)(this.attributeID>> 8);
   __destination[__index++] = (byte)this.attributeID;

   // Marshal field 'this.indexData'.
   __PackHelper1(this.indexData,__destination, ref __index);
  }

// ---- Begin JSON Methods ----
   public JsonNode ToJson()
   {
    return new JsonObject {
      { "blockAddress", this.blockAddress.ToJson() },
      { "attributeID", this.attributeID },
      { "indexData", __ToJsonHelper1(this.indexData) }
    };
   }

   public void FromJson(JsonNode jvalue)
   {
    this.blockAddress.FromJson(jvalue["blockAddress"]);
    this.attributeID = (UInt16) jvalue["attributeID"];
    __FromJsonHelper1(jvalue["indexData"], this.indexData);
   }

 // ---- Begin JSON Help Methods ----
  private JsonNode __ToJsonHelper1(List<byte> __member)
  {
   JsonArray __jray = new JsonArray();
   foreach (byte __item in __member) {
        __jray.Add( (byte) __item );
   }
   return __jray;
  }

  private void __FromJsonHelper1(JsonNode jvalue, List<byte> __l)
  {
   // Throws if the node is not a JSON array; null entries are skipped, and values are added after
   // any bytes already in the list.
   foreach (JsonNode __item in (JsonArray) jvalue) {
    if (__item != null) {
     __l.Add((byte) __item);
    }
   }
  }

// ---- Begin Struct Help Methods ----
  public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
  {
   if (__otherObj==null) {
    return false;
   }
   // The cast throws InvalidCastException when the argument is a different marshaling class.
   TargetLevelAttributeType __o = (TargetLevelAttributeType) __otherObj;
   if (!this.blockAddress.ValueEquals(__o.blockAddress)) { return false; }
   if (this.attributeID!=__o.attributeID) { return false; }
   if (!__CompareHelper1(this.indexData, __o.indexData)) { return false; }
   return true;
  }

/// <summary>
/// Reads a big-endian count, then that many single bytes, checking each one against the limit; e.g.
/// a count of 5 with 3 bytes left adds 3 items and returns false. When the count itself does not
/// fit, it returns false without adding anything.
/// </summary>
private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<byte> __sequenceList)
{
 bool ok = true;
 if (__currentIndex + 4 <= __indexLimit) {
  uint __seqCount = (uint) (__wireBytes[__currentIndex]<<24 | __wireBytes[__currentIndex + 1]<<16 | __wireBytes[__currentIndex + 2]<<8 | __wireBytes[__currentIndex + 3]);
  __currentIndex += 4;
  for (int __i = 0; __i < __seqCount; ++__i) {
   if (__currentIndex >= __indexLimit) {
    ok = false;
    break;
   }

   // Unmarshal the structure field.
   byte __item = __wireBytes[__currentIndex++];

   __sequenceList.Add(__item);
  }
  return ok;
 }
 return false;
}

/// <summary>
/// Writes the list length as four big-endian bytes and then the bytes themselves, which is the
/// layout __UnpackHelper1 reads.
/// </summary>
private void __PackHelper1(List<byte> __member, byte[] __destination, ref int __index)
{
 int __seqCount = __member.Count;
 __destination[__index++] = (byte) (__seqCount>>24);
 __destination[__index++] = (byte) (__seqCount>>16);
 __destination[__index++] = (byte) (__seqCount>> 8);
 __destination[__index++] = (byte)__seqCount;
 foreach (byte __item in __member) {
  __destination[__index++] = __item;
 }
}

/// <summary>
/// Walks both sequences in step and requires equal length and equal bytes; e.g. [1,2] against
/// [1,2,3] passes the loop but fails the final MoveNext check.
/// </summary>
private bool __CompareHelper1(IEnumerable<byte> __item1, IEnumerable<byte> __item2)
{
 IEnumerator<byte> __enum1 = __item1.GetEnumerator();
 IEnumerator<byte> __enum2 = __item2.GetEnumerator();
 using ( __enum1 ) using ( __enum2 ) {
  bool mv1 = __enum1.MoveNext();
  while ( mv1 ) {
   if ( !__enum2.MoveNext() ) {
    return false;
   }
   if ( __enum1.Current != __enum2.Current ) {
    return false;
   }
   mv1 = __enum1.MoveNext();
  }
  return !__enum2.MoveNext();
 }
}

// ---- Begin Member Fields ----
  private readonly Address blockAddress;
  private UInt16 attributeID;
  private readonly List<byte> indexData;
 }
}
