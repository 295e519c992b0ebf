/*
 * Groups one channel's video and audio attribute objects and converts them between a
 * length-prefixed big-endian wire form, JSON and a value comparison. Both sub-objects are created
 * once in the constructor and never replaced, so every unpack and FromJson call writes into them
 * in place. On the wire a four-byte size comes first, then the video block, then the aux block,
 * each written and read by that sub-object's own methods in that fixed order.
 */
#define __BC_DEFINED__
namespace Welvitec.CmdPipe.BOA2.AVOutputInterface
{
using System;
using System.Text.Json.Nodes;

public sealed class PerAVChannelAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
    readonly VideoAttributes videoAttrs;
    readonly AuxAttributes auxAttrs;

    public PerAVChannelAttrs()
    {
        videoAttrs = new VideoAttributes();
        auxAttrs = new AuxAttributes();
    }
    
/********************************************
  Property videoAttrs.
  Video attributes for this channel, provided the AV output device has video ports.
 ********************************************/
    public VideoAttributes VideoAttrs
    {
        get
        {
            return (videoAttrs);
        }
    }

/********************************************
  Property auxAttrs.
  Audio attributes for this channel, provided the AV output device has audio ports.
 ********************************************/
    public AuxAttributes AuxAttrs
    {
        get
        {
            return (auxAttrs);
        }
    }

/********************************************
  IBAWireStructMarshalingClass interface methods.
 ********************************************/
public int WireByteSize
{
    get
    {
    // The total is 56 fixed bytes, which include this struct's own four-byte size prefix, plus
    // whatever auxAttrs reports; because that part is asked for at run time, SizeIsConstant
    // reports false.
    return (56 + auxAttrs.WireByteSize);
    }
}

public bool SizeIsConstant
{
    get
    {
    return (false);
    }
}

public Type ValueType()
{
    return (typeof(PerAVChannelAttrs));
    }

public object AsValue()
{
    return (this);
}

public bool UnpackWireBytes(byte[] __wireBytes)
{
    int __index = 0;
    return (UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length));
}

public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
{
 int __savedIndex = __index;
 int __structSize = 0;
 // At least the four size bytes must fit before the limit, otherwise nothing is read and __index
 // is left alone.
 bool __success = (__savedIndex + 4 <= __indexLimit);

if (__success)
{
    // The size prefix is big-endian and counts its own four bytes: 00 00 00 40 gives 64, so the
    // struct spans __index to __index + 64. A first byte of 0x80 or more makes the int negative,
    // which the check below rejects.
    __structSize = ((int)(__wireBytes[__savedIndex]) << 24)
                 + ((int)(__wireBytes[__savedIndex + 1]) << 16) 
                 + ((int)(__wireBytes[__savedIndex + 2]) << 8) 
                 + ((int)(__wireBytes[__savedIndex + 3]));
    __savedIndex += 4;
    
    // A size of four or less leaves no room for any field, and a size past __indexLimit would run
    // beyond the caller's range; both fail without moving __index.
    if (__structSize <= 4 || __index + __structSize > __indexLimit)
    {
        __success = false;
    }
     else
    {
        // Narrowing the limit to this struct's end keeps the nested unpacks from reading into
        // whatever follows on the wire.
        __indexLimit = __index + __structSize;
        
        
      // A struct that ends right after its prefix, or right after videoAttrs, is accepted and
      // leaves the remaining sub-objects as they were.
      if (__savedIndex == __indexLimit)
        __success = true;
      else if (!videoAttrs.UnpackWireBytes(__wireBytes, ref __savedIndex, __indexLimit))
        __success = false;
      else if (__savedIndex == __indexLimit)
        __success = true;
      else if (!auxAttrs.UnpackWireBytes(__wireBytes, ref __savedIndex, __indexLimit))
        __success = false;
     }
    
    // __index moves by the declared size, not by what the sub-objects consumed, so extra trailing
    // bytes inside this struct are skipped. On failure __index stays put, though videoAttrs keeps
    // any values it already unpacked.
    if (__success)
    {
        // Make sure that the index is bumped up such that the next object on the wire is
        // marshalled from the next entry on the wire. This update forces that to happen.
        __index = __index + __structSize;
    } 
        
 }
 
 return (__success);
}

public byte[] PackWireBytes()
{
   int __wireBytesIndex = 0;
   int __structSize     = WireByteSize;
   // The array length equals the size written into the prefix, so the unpack side sees a single
   // struct filling the whole array.
   byte[] __bytes       = new byte[__structSize];

   PackWireBytes(__bytes, ref __wireBytesIndex, __structSize);
   return (__bytes);
}

public void PackWireBytes(byte[] __destination, ref int __index)
{
   PackWireBytes(__destination, ref __index, WireByteSize);
}

private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
{
   
   // The size goes out most significant byte first, matching the read in UnpackWireBytes.
   __destination[__index++] = (byte)(__structSize >> 24);
   __destination[__index++] = (byte)(__structSize >> 16);
   __destination[__index++] = (byte)(__structSize >> 8);
   __destination[__index++] = (byte)(__structSize); 
   
   {
      
      /* fields */

      videoAttrs.PackWireBytes(__destination, ref __index);
      // Sub-objects are written in the same order UnpackWireBytes reads them, video before aux.
      auxAttrs.PackWireBytes(__destination, ref __index);
      
   }
 
}

/********************************************
  IBAJsonClass interface methods. 
 ********************************************/
public JsonNode ToJson()
{
   return new JsonObject()
   {
      { "videoAttrs", videoAttrs.ToJson() },
      { "auxAttrs", auxAttrs.ToJson() }
   };
}

public void FromJson(JsonNode jvalue)
{
// Each sub-object reads the JSON under the key ToJson writes and updates itself in place.
videoAttrs.FromJson(jvalue["videoAttrs"]);
auxAttrs.FromJson(jvalue["auxAttrs"]);
}


/********************************************
 IBAObjectClass interface methods. 
 ********************************************/
public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
{
   if (__otherObj == null)
      return false;
   
   // The cast throws InvalidCastException when the argument is a different wire class instead of
   // returning false.
   PerAVChannelAttrs otherObj = (PerAVChannelAttrs)__otherObj;
   
   if (!videoAttrs.ValueEquals(otherObj.videoAttrs)) 
      return false;
   
   if (!auxAttrs.ValueEquals(otherObj.auxAttrs)) 
      return false;

  return (true);
}

}

}
