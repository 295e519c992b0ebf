/*
 * Holds one audio port's level, level range, mute, invert and full-scale values and converts them
 * to and from a fixed 28-byte big-endian wire record, JSON and a field-by-field equality test. The
 * record is a four-byte size prefix followed by six four-byte slots in declaration order: three
 * floats, two booleans, then one more float. UnpackWireBytes walks those slots one at a time
 * inside nested branches, so a record that stops at any slot boundary is still accepted, while
 * PackWireBytes always writes all six.
 */
#define __BC_DEFINED__
namespace Welvitec.CmdPipe.BOA2.AVOutputInterface
{
using System;
using System.Text;
using System.Text.Json.Nodes;

public sealed class PerAuxPortAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
    float level;
    float minLevel;
    float maxLevel;
    bool mute;
    bool invert;
    float fullScale;

public PerAuxPortAttrs()
{
    level = 0.0F;
    minLevel = 0.0F;
    maxLevel = 0.0F;
    mute = false;
    invert = false;
    fullScale = 0.0F;
}

/********************************************
  Property level.
 ********************************************/
public float Level
{
    get
    {
    return (level);
    }
    
    set
    {
    this.level = value;
    }
}

/********************************************
  Property minLevel.
  Minimum and maximum values for the relative audio level control.
 ********************************************/
public float MinLevel
{
    get
    {
    return (minLevel);
    }
    
    set
    {
    this.minLevel = value;
    }
}

public float MaxLevel
{
    get
    {
    return (maxLevel);
    }
    
    set
    {
    this.maxLevel = value;
    }
}

public bool Mute
{
    get
    {
    return (mute);
    }
    
    set
    {
    this.mute = value;
    }
}

public bool Invert
{
    get
    {
    return (invert);
    }
    
    set
    {
    this.invert = value;
    }
}

public float FullScale
{
    get
    {
    return (fullScale);
    }
    
    set
    {
    this.fullScale = value;
    }
}

/********************************************
  IBAWireStructMarshalingClass interface methods.
 ********************************************/
public int WireByteSize
{
    get
    {
    // 28 is the four-byte size prefix plus six four-byte field slots, 4 + 6 × 4.
    return (28);
    }
}

public bool SizeIsConstant
{
    get
    {
    return (true);
    }
}

public Type ValueType()
{
    return (typeof(PerAuxPortAttrs));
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
 bool __success = (__savedIndex + 4 <= __indexLimit);

if (__success)
{
    // The prefix is big-endian and counts its own four bytes, so a full record starts 00 00 00 1C
    // for 28.
    __structSize = ((int)(__wireBytes[__savedIndex]) << 24)
                 + ((int)(__wireBytes[__savedIndex + 1]) << 16) 
                 + ((int)(__wireBytes[__savedIndex + 2]) << 8) 
                 + ((int)(__wireBytes[__savedIndex + 3]));
    __savedIndex += 4;
    
    // Sizes that leave no room for a field or run past the caller's limit fail here, with __index
    // unchanged.
    if (__structSize <= 4 || __index + __structSize > __indexLimit)
    {
        __success = false;
    }
     else
    {
        // From here every slot read is bounded by this record's end rather than the caller's.
        __indexLimit = __index + __structSize;
        
        
      // Each slot follows the same rule: with fewer than four bytes left, success holds only if
      // the record ends exactly here. A size of 12 yields level and minLevel and keeps the old
      // maxLevel, mute, invert and fullScale, while a size of 14 fails on the two stray bytes.
      if (__savedIndex + 4 > __indexLimit)
      {
         __success = (__savedIndex == __indexLimit);
      }
      else
      {
         
         byte[] __ba1 = new byte[4];
         // Wire floats are big-endian; reversing them into a temporary array gives the order
         // BitConverter.ToSingle reads on a little-endian host, so 3F 80 00 00 becomes 1.0.
         __ba1[0] = __wireBytes[__savedIndex + 3];
         __ba1[1] = __wireBytes[__savedIndex + 2];
         __ba1[2] = __wireBytes[__savedIndex + 1];
         __ba1[3] = __wireBytes[__savedIndex];
         
         level = BitConverter.ToSingle(__ba1, 0);
         __savedIndex += 4;
         
      if (__savedIndex + 4 > __indexLimit)
      {
         __success = (__savedIndex == __indexLimit);
      }
      else
      {
         
         byte[] __ba2 = new byte[4];
         __ba2[0] = __wireBytes[__savedIndex + 3];
         __ba2[1] = __wireBytes[__savedIndex + 2];
         __ba2[2] = __wireBytes[__savedIndex + 1];
         __ba2[3] = __wireBytes[__savedIndex];
         
         minLevel = BitConverter.ToSingle(__ba2, 0);
         __savedIndex += 4;
         
      if (__savedIndex + 4 > __indexLimit)
      {
         __success = (__savedIndex == __indexLimit);
      }
      else
      {
         
         byte[] __ba3 = new byte[4];
         __ba3[0] = __wireBytes[__savedIndex + 3];
         __ba3[1] = __wireBytes[__savedIndex + 2];
         __ba3[2] = __wireBytes[__savedIndex + 1];
         __ba3[3] = __wireBytes[__savedIndex];
         
         maxLevel = BitConverter.ToSingle(__ba3, 0);
         __savedIndex += 4;
         
      if (__savedIndex + 4 > __indexLimit)
      {
         __success = (__savedIndex == __indexLimit);
      }
      else
      {
         
         // A boolean fills a whole four-byte slot and reads as true when any of its bytes is
         // nonzero, so 00 00 01 00 is true although the packer writes 00 00 00 01.
         mute = (__wireBytes[__savedIndex] != 0  ||  __wireBytes[__savedIndex+1] != 0  ||  __wireBytes[__savedIndex+2] != 0  ||  __wireBytes[__savedIndex+3] != 0);
         __savedIndex += 4;
         
      if (__savedIndex + 4 > __indexLimit)
      {
         __success = (__savedIndex == __indexLimit);
      }
      else
      {
         
         invert = (__wireBytes[__savedIndex] != 0  ||  __wireBytes[__savedIndex+1] != 0  ||  __wireBytes[__savedIndex+2] != 0  ||  __wireBytes[__savedIndex+3] != 0);
         __savedIndex += 4;
         
      if (__savedIndex + 4 > __indexLimit)
      {
         __success = (__savedIndex == __indexLimit);
      }
      else
      {
         
         byte[] __ba4 = new byte[4];
         __ba4[0] = __wireBytes[__savedIndex + 3];
         __ba4[1] = __wireBytes[__savedIndex + 2];
         __ba4[2] = __wireBytes[__savedIndex + 1];
         __ba4[3] = __wireBytes[__savedIndex];
         
         // fullScale is the last slot; a larger declared size still succeeds, and its extra bytes
         // are skipped by the index move below.
         fullScale = BitConverter.ToSingle(__ba4, 0);
         __savedIndex += 4;
     }
     }
     }
     }
     }
     }
     }

    // On success __index jumps by the declared size; on failure it stays, but fields read before
    // the failing slot keep their new values.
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
   // The array is exactly 28 bytes, the same number written into the prefix.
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
   
   // The size prefix goes out most significant byte first, as UnpackWireBytes reads it.
   __destination[__index++] = (byte)(__structSize >> 24);
   __destination[__index++] = (byte)(__structSize >> 16);
   __destination[__index++] = (byte)(__structSize >> 8);
   __destination[__index++] = (byte)(__structSize); 
   
   {
      
      byte[] bytes;
      
      /* fields */
      
   bytes = BitConverter.GetBytes(level);
    // BitConverter.GetBytes gives host byte order; writing index 3 down to 0 sends a little-endian
    // host's float big-endian, so 1.0 (00 00 80 3F) goes out as 3F 80 00 00.
    __destination[__index++] = bytes[3];
    __destination[__index++] = bytes[2];
    __destination[__index++] = bytes[1];
    __destination[__index++] = bytes[0];
    bytes = BitConverter.GetBytes(minLevel);
    __destination[__index++] = bytes[3];
    __destination[__index++] = bytes[2];
    __destination[__index++] = bytes[1];
    __destination[__index++] = bytes[0];
    bytes = BitConverter.GetBytes(maxLevel);
    __destination[__index++] = bytes[3];
    __destination[__index++] = bytes[2];
    __destination[__index++] = bytes[1];
    __destination[__index++] = bytes[0];
   // Each boolean takes a four-byte slot of three zero bytes followed by 0 or 1, which the
   // unpacker reads back with its any-nonzero test.
   __destination[__index++] = 0;
   __destination[__index++] = 0;
   __destination[__index++] = 0;
    __destination[__index++] = (byte)(mute == false ? 0 : 1);
   __destination[__index++] = 0;
   __destination[__index++] = 0;
   __destination[__index++] = 0;
    __destination[__index++] = (byte)(invert == false ? 0 : 1);
    // fullScale closes the record at byte 28, the 4 + 6 × 4 that WireByteSize reports.
    bytes = BitConverter.GetBytes(fullScale);
    __destination[__index++] = bytes[3];
    __destination[__index++] = bytes[2];
    __destination[__index++] = bytes[1];
    __destination[__index++] = bytes[0];
      
   }
 
}

/********************************************
  IBAJsonClass interface methods. 
 ********************************************/
public JsonNode ToJson()
{
   return new JsonObject()
   {
      { "level", level },
      { "minLevel", minLevel },
      { "maxLevel", maxLevel },
      { "mute", mute },
      { "invert", invert },
      { "fullScale", fullScale }
   };
}

public void FromJson(JsonNode jvalue)
{
// Each value is converted by a direct cast with no fallback, reading the six keys ToJson writes.
level = (float)jvalue["level"];
minLevel = (float)jvalue["minLevel"];
maxLevel = (float)jvalue["maxLevel"];
mute = (bool)jvalue["mute"];
invert = (bool)jvalue["invert"];
fullScale = (float)jvalue["fullScale"];
}


/********************************************
 IBAObjectClass interface methods. 
 ********************************************/
public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
{
   if (__otherObj == null)
      return false;
   
   // The cast throws InvalidCastException for any other wire class instead of returning false.
   PerAuxPortAttrs otherObj = (PerAuxPortAttrs)__otherObj;
   
   // Floats are compared with !=, so a NaN in any float field makes an object unequal even to
   // itself, while 0.0 and -0.0 count as equal.
   if (level != otherObj.level) 
      return false;
   
   if (minLevel != otherObj.minLevel) 
      return false;
   
   if (maxLevel != otherObj.maxLevel) 
      return false;

   if (mute != otherObj.mute) 
      return false;
   
   if (invert != otherObj.invert) 
      return false;

   if (fullScale != otherObj.fullScale) 
      return false;

  return (true);
}

}

}
