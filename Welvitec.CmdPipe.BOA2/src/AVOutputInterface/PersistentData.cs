/*
 * Stores a video blanking mode, a nested set of test format settings and a boolean flag, and
 * converts them between a fixed 36-byte big-endian wire record, JSON and an equality test. On the
 * wire a four-byte size prefix comes first, then the blanking mode as a four-byte integer, then
 * the nested settings record, then the flag in a four-byte slot. testSettings is created once and
 * filled in place by the unpack and JSON paths, while the mode and the flag are plain values that
 * are replaced outright.
 */
#define __BC_DEFINED__
namespace Welvitec.CmdPipe.BOA2.AVOutputInterface
{
using System;
using System.Text.Json.Nodes;

public sealed class PersistentData : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
    VideoBlankingMode blankingMode;
    readonly VideoOutputFormatSettings testSettings;
    bool testSettingsValid;

public PersistentData()
{
    // The mode starts as INVALID_VIDEOBLANKINGMODE and the flag as false until an unpack, FromJson
    // or a setter changes them.
    blankingMode = VideoBlankingMode.INVALID_VIDEOBLANKINGMODE;
    testSettings = new VideoOutputFormatSettings ();
    testSettingsValid = false;
}

/********************************************
  Property blankingMode.
  BlankingMode set by the user for one or more inputs.

  Only applies if the device does not have video crosspoints.
 ********************************************/
public VideoBlankingMode BlankingMode
{
    get
    {
    return (blankingMode);
    }
    
    set
    {
    this.blankingMode = value;
    }
}

/********************************************
  Property testSettings.
 ********************************************/
public VideoOutputFormatSettings TestSettings
{
    get
    {
    return (testSettings);
    }
}

public bool TestSettingsValid
{
    get
    {
    return (testSettingsValid);
    }
    
    set
    {
    this.testSettingsValid = value;
    }
}

/********************************************
  IBAWireStructMarshalingClass interface methods.
 ********************************************/
public int WireByteSize
{
    get
    {
    return (36);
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
    return (typeof(PersistentData));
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
    // The prefix is big-endian and counts its own four bytes; a full record starts 00 00 00 24 for
    // 36.
    __structSize = ((int)(__wireBytes[__savedIndex]) << 24)
                 + ((int)(__wireBytes[__savedIndex + 1]) << 16) 
                 + ((int)(__wireBytes[__savedIndex + 2]) << 8) 
                 + ((int)(__wireBytes[__savedIndex + 3]));
    __savedIndex += 4;
    
    // Sizes that leave no room for a field or run past the caller's limit fail without moving
    // __index.
    if (__structSize <= 4 || __index + __structSize > __indexLimit)
    {
        __success = false;
    }
     else
    {
        // Bounding reads by this record's end also limits how far the nested testSettings unpack
        // may read.
        __indexLimit = __index + __structSize;
        
        
      if (__savedIndex + 4 > __indexLimit)
      {
         // A declared size of 5 to 7 fails here, because the mode slot is cut short and the record
         // does not end on a slot boundary.
         __success = (__savedIndex == __indexLimit);
      }
      else
      {
         
         // The mode is a big-endian int cast straight to the enum; the cast does not check for a
         // named member, so any number is stored as it stands.
         blankingMode  = (VideoBlankingMode)((__wireBytes[__savedIndex] << 24) + (__wireBytes[__savedIndex + 1] << 16) + (__wireBytes[__savedIndex + 2] << 8) + __wireBytes[__savedIndex + 3]);
         __savedIndex += 4;
         
      // A record that ends right after the mode is accepted and leaves testSettings and the flag
      // unchanged; otherwise the nested record must unpack within this record's limit before the
      // flag is looked at.
      if (__savedIndex == __indexLimit)
           __success = true;
      else if (!testSettings.UnpackWireBytes(__wireBytes, ref __savedIndex, __indexLimit))
        __success = false;
      else if (__savedIndex + 4 > __indexLimit)
      {
         __success = (__savedIndex == __indexLimit);
      }
      else
      {
         
         // The flag reads as true when any of its four bytes is nonzero.
         testSettingsValid = (__wireBytes[__savedIndex] != 0  ||  __wireBytes[__savedIndex+1] != 0  ||  __wireBytes[__savedIndex+2] != 0  ||  __wireBytes[__savedIndex+3] != 0);
         __savedIndex += 4;
     }
     }
     }

    // On success __index jumps by the declared size, skipping any trailing bytes; on failure it
    // stays, though fields already read keep their new values.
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
   
   __destination[__index++] = (byte)(__structSize >> 24);
   __destination[__index++] = (byte)(__structSize >> 16);
   __destination[__index++] = (byte)(__structSize >> 8);
   __destination[__index++] = (byte)(__structSize); 
   
   {
      
      /* fields */
      
   __destination[__index++] = (byte)((int)blankingMode >>> 24);
   // The mode goes out big-endian like the size prefix; >>> shifts without sign extension, and
   // each byte cast keeps only the low eight bits.
   __destination[__index++] = (byte)((int)blankingMode >>> 16);
   __destination[__index++] = (byte)((int)blankingMode >>> 8);
   __destination[__index++] = (byte)blankingMode; 
   
      // This method itself writes 12 bytes (prefix, mode and flag), so for the 36-byte buffer from
      // PackWireBytes to fit, testSettings must write the remaining 24.
      testSettings.PackWireBytes(__destination, ref __index);
   // The flag takes a four-byte slot of three zero bytes followed by 0 or 1.
   __destination[__index++] = 0;
   __destination[__index++] = 0;
   __destination[__index++] = 0;
    __destination[__index++] = (byte)(testSettingsValid == false ? 0 : 1);
      
   }
 
}

/********************************************
  IBAJsonClass interface methods. 
 ********************************************/
public JsonNode ToJson()
{
   // The mode is written by name, or as its number if it has no named member.
   return new JsonObject()
   {
      { "blankingMode", blankingMode.ToString() },
      { "testSettings", testSettings.ToJson() },
      { "testSettingsValid", testSettingsValid }
   };
}

public void FromJson(JsonNode jvalue)
{
// Enum.Parse accepts the names ToString writes as well as numeric strings, so unnamed values
// round-trip, while an unknown name throws.
blankingMode = (VideoBlankingMode)Enum.Parse(typeof(VideoBlankingMode), jvalue["blankingMode"].ToString());
testSettings.FromJson(jvalue["testSettings"]);
testSettingsValid = (bool)jvalue["testSettingsValid"];
}


/********************************************
 IBAObjectClass interface methods. 
 ********************************************/
public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
{
   if (__otherObj == null)
      return false;
   
   // The cast throws InvalidCastException for any other wire class instead of returning false.
   PersistentData otherObj = (PersistentData)__otherObj;
   
   // Enum values compare by their underlying integers.
   if (blankingMode != otherObj.blankingMode) 
      return false;
   
   if (!testSettings.ValueEquals(otherObj.testSettings)) 
      return false;
   
   if (testSettingsValid != otherObj.testSettingsValid) 
      return false;

  return (true);
}

}

}
