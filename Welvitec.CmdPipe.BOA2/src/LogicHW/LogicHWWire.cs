/*
 * Three fixed-size records are converted to and from wire bytes and JSON, and compared by value.
 * Each record is a 4-byte big-endian size prefix followed by two 4-byte fields. Packing writes the
 * prefix from WireByteSize and then the fields in order. Unpacking reads the prefix, limits the
 * read to that size and fills the fields one at a time, so a shorter record that ends exactly
 * between fields is accepted and leaves the unread fields as they were. On success the caller's
 * index moves past the whole declared size, so records can be read back to back from one buffer.
 */
using System;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using Welvitec.CmdPipe.BOA2.ClassCode;
using ABA = Welvitec.CmdPipe.BOA2;

namespace Welvitec.CmdPipe.BOA2.LogicHW
{
/// <summary>
/// Holds a direction and a power flag. They start as DIRECTION_NONE and false, and a short wire
/// record read into a fresh instance leaves them at those values.
/// </summary>
public sealed class ChannelConfigType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
   private DirectionType direction;
   private bool enablePower;
   
   public ChannelConfigType() 
   {
      direction = DirectionType.DIRECTION_NONE;
      enablePower = false;
   }

   
   public DirectionType Direction {
      get { return direction; }
      set { direction = value; }
   }
   public bool EnablePower {
      get { return enablePower; }
      set { enablePower = value; }
   }


   /// <summary>
   /// Always 12: 4 bytes of size prefix, 4 for direction and 4 for the power flag, which is exactly
   /// what the private packer writes.
   /// </summary>
   public int WireByteSize {
      get { return 12; }
   }
   
   public bool SizeIsConstant {
      get { return true; }
   }
   
   public System.Type ValueType() 
   {
      return typeof(ChannelConfigType);
   }
   
   public object AsValue() 
   {
      return this;
   }
   
   /// <summary>
   /// Reads one record from offset 0 and lets it use the whole array; a null array throws
   /// NullReferenceException on Length before any check runs.
   /// </summary>
   public bool UnpackWireBytes(byte[] __wireBytes)
   {
      int index = 0;
      return(UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length));
   }


   /// <summary>
   /// Returns false and leaves __index unchanged in three cases: fewer than 4 bytes remain, the
   /// declared size is 4 or less, or the size runs past __indexLimit. A prefix with its top bit set
   /// reads as negative and so also fails. Fields read before a later check fails keep their new
   /// values even though false is returned.
   /// </summary>
   public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
   {
      bool __status = false;
      int __structStartIndex = __index;
      int __structSize = 0;
      if (__structStartIndex + 4 <= __indexLimit)
      {
         __structSize = (int)(__wireBytes[__structStartIndex] << 24 |
                              __wireBytes[__structStartIndex+1] << 16 |
                              __wireBytes[__structStartIndex+2] << 8 |
                              __wireBytes[__structStartIndex+3]);
         __structStartIndex += 4;
         
         if (__structSize > 4 && __index + __structSize <= __indexLimit)
         {
            // From here on the limit is the end of this record, so no field read can spill into
            // whatever follows it in the buffer.
            __indexLimit = __index + __structSize;
            
            if (__structStartIndex + 4 <= __indexLimit) {
               direction = (DirectionType)(__wireBytes[__structStartIndex] << 24 |
                              __wireBytes[__structStartIndex+1] << 16 |
                              __wireBytes[__structStartIndex+2] << 8 |
                              __wireBytes[__structStartIndex+3]);
               __structStartIndex += 4;
               
               if (__structStartIndex + 4 <= __indexLimit) {
                  enablePower = __wireBytes[__structStartIndex] != 0 || __wireBytes[__structStartIndex+1] != 0 || 
                     __wireBytes[__structStartIndex+2] != 0 || __wireBytes[__structStartIndex+3] != 0;
                  __structStartIndex += 4;
                  
                  __status = true;
               } else {
                  // Example from index 0: a prefix of 8 ends the record right after direction, so
                  // 8 equals the limit and the call succeeds with enablePower unchanged. A prefix
                  // of 10 leaves 2 stray bytes, which is neither a full field nor the exact end,
                  // so the call fails.
                  if (__structStartIndex == __indexLimit) { __status = true; }
               }
            } else {
               if (__structStartIndex == __indexLimit) { __status = true; }
            }
         }
      }
      
      if (__status)
      {
         // The index advances by the declared size, not by the bytes consumed, so trailing bytes
         // that a longer record carries past the known fields are skipped. A 16-byte record read
         // from index 0 leaves __index at 16.
         __index = __index + __structSize;
      }
      
      return(__status);
   }
   
   /// <summary>
   /// Allocates exactly WireByteSize bytes and fills them from offset 0.
   /// </summary>
   public byte[] PackWireBytes()
   {
      int __structSize = WireByteSize;
      byte[] __packedBytes = new byte[__structSize];
      int index = 0;
      PackWireBytes(__packedBytes, ref index, __structSize);
      return(__packedBytes);
   }
   
   /// <summary>
   /// The caller must leave 12 writable bytes from __index. Nothing checks the bounds, so a short
   /// buffer throws IndexOutOfRangeException partway through writing; otherwise __index ends 12
   /// past where it started.
   /// </summary>
   public void PackWireBytes(byte[] __destination, ref int __index) 
   {
      PackWireBytes(__destination, ref __index, WireByteSize);
   }
    
   private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
   {
      __destination[__index++] = (byte)((uint)__structSize >> 24);
      __destination[__index++] = (byte)((uint)__structSize >> 16);
      __destination[__index++] = (byte)((uint)__structSize >> 8);
      __destination[__index++] = (byte)((uint)__structSize);
      // The enum's underlying value goes out as a big-endian 32-bit word, which the reader casts
      // straight back to DirectionType.
      __destination[__index++] = (byte)((uint)direction >> 24);
      __destination[__index++] = (byte)((uint)direction >> 16);
      __destination[__index++] = (byte)((uint)direction >> 8);
      __destination[__index++] = (byte)((uint)direction);
      __destination[__index++] = 0; // pad bytes
      __destination[__index++] = 0; // pad bytes
      __destination[__index++] = 0; // pad bytes
      // Only the last of the four flag bytes carries the value; the reader treats a non-zero byte
      // anywhere among the four as true.
      __destination[__index++] = (byte)((uint)(enablePower ? 1 : 0));
   }
   
   /// <summary>
   /// direction is written by its enum name rather than its number, so FromJson has to parse a
   /// name.
   /// </summary>
   public JsonNode ToJson()
   {
      return new JsonObject
      {
         ["direction"] = direction.ToString(),
         ["enablePower"] = enablePower
      };
   }
   
   public void FromJson(JsonNode jvalue)
   {
      // Enum.Parse is case-sensitive here and throws ArgumentException for text that matches no
      // DirectionType name or number. A missing key yields null, and the ToString call then
      // throws.
      direction = (DirectionType)Enum.Parse(typeof(DirectionType), jvalue["direction"].ToString());
      enablePower = (bool)jvalue["enablePower"];
   }
   
   /// <summary>
   /// A null argument gives false, while a record of another type makes the cast throw
   /// InvalidCastException.
   /// </summary>
   public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
   {
      if (__otherObj == null) { return false; }
      var __other = (ChannelConfigType)__otherObj;
      if (direction != __other.direction) { return false; }
      if (enablePower != __other.enablePower) { return false; }
      return true;
   }
   
   
}

/// <summary>
/// Pairs a channel number with a float level. The wire layout is the size word, the big-endian
/// channel word and the four float bytes.
/// </summary>
public sealed class LevelPercentType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
   private uint channel;
   private float levelPercent;
   
   public LevelPercentType() 
   {
      channel = 0u;
      levelPercent = 0.0f;
   }

   
   public uint Channel {
      get { return channel; }
      set { channel = value; }
   }
   public float LevelPercent {
      get { return levelPercent; }
      set { levelPercent = value; }
   }


   public int WireByteSize {
      get { return 12; }
   }
   
   public bool SizeIsConstant {
      get { return true; }
   }
   
   public System.Type ValueType() 
   {
      return typeof(LevelPercentType);
   }
   
   public object AsValue() 
   {
      return this;
   }
   
   public bool UnpackWireBytes(byte[] __wireBytes)
   {
      int index = 0;
      return(UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length));
   }


   public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
   {
      bool __status = false;
      int __structStartIndex = __index;
      int __structSize = 0;
      if (__structStartIndex + 4 <= __indexLimit)
      {
         __structSize = (int)(__wireBytes[__structStartIndex] << 24 |
                              __wireBytes[__structStartIndex+1] << 16 |
                              __wireBytes[__structStartIndex+2] << 8 |
                              __wireBytes[__structStartIndex+3]);
         __structStartIndex += 4;
         
         if (__structSize > 4 && __index + __structSize <= __indexLimit)
         {
            __indexLimit = __index + __structSize;
            
            if (__structStartIndex + 4 <= __indexLimit) {
               channel = (uint)__wireBytes[__structStartIndex] << 24 |
                           (uint)__wireBytes[__structStartIndex+1] << 16 |
                           (uint)__wireBytes[__structStartIndex+2] << 8 |
                           (uint)__wireBytes[__structStartIndex+3];
               __structStartIndex += 4;
               
               if (__structStartIndex + 4 <= __indexLimit) {
                  // The bytes are copied in reverse before BitConverter.ToSingle, undoing the
                  // reversal the packer applies. For example, wire bytes 3F 80 00 00 become 00 00
                  // 80 3F, which a little-endian host reads as 1.0.
                  byte[] floatBytes = new byte[4];
                  floatBytes[0] = __wireBytes[__structStartIndex+3];
                  floatBytes[1] = __wireBytes[__structStartIndex+2];
                  floatBytes[2] = __wireBytes[__structStartIndex+1];
                  floatBytes[3] = __wireBytes[__structStartIndex];
                  levelPercent = BitConverter.ToSingle(floatBytes, 0);
                  __structStartIndex += 4;
                  
                  __status = true;
               } else {
                  if (__structStartIndex == __indexLimit) { __status = true; }
               }
            } else {
               if (__structStartIndex == __indexLimit) { __status = true; }
            }
         }
      }
      
      if (__status)
      {
         __index = __index + __structSize;
      }
      
      return(__status);
   }
   
   public byte[] PackWireBytes()
   {
      int __structSize = WireByteSize;
      byte[] __packedBytes = new byte[__structSize];
      int index = 0;
      PackWireBytes(__packedBytes, ref index, __structSize);
      return(__packedBytes);
   }
   
   public void PackWireBytes(byte[] __destination, ref int __index) 
   {
      PackWireBytes(__destination, ref __index, WireByteSize);
   }
    
   private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
   {
      __destination[__index++] = (byte)((uint)__structSize >> 24);
      __destination[__index++] = (byte)((uint)__structSize >> 16);
      __destination[__index++] = (byte)((uint)__structSize >> 8);
      __destination[__index++] = (byte)((uint)__structSize);
      __destination[__index++] = (byte)(channel >> 24);
      __destination[__index++] = (byte)(channel >> 16);
      __destination[__index++] = (byte)(channel >> 8);
      __destination[__index++] = (byte)(channel);
      // BitConverter.GetBytes returns the bytes in host order, so writing index 3 first puts the
      // most significant byte first on a little-endian host, as the integer fields do.
      byte[] levelPercentProto = BitConverter.GetBytes(levelPercent);
      __destination[__index++] = levelPercentProto[3];
      __destination[__index++] = levelPercentProto[2];
      __destination[__index++] = levelPercentProto[1];
      __destination[__index++] = levelPercentProto[0];
   }
   
   public JsonNode ToJson()
   {
      return new JsonObject
      {
         ["channel"] = channel,
         ["levelPercent"] = levelPercent
      };
   }
   
   public void FromJson(JsonNode jvalue)
   {
      channel = (uint)jvalue["channel"];
      levelPercent = (float)jvalue["levelPercent"];
   }
   
   public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
   {
      if (__otherObj == null) { return false; }
      var __other = (LevelPercentType)__otherObj;
      if (channel != __other.channel) { return false; }
      // The floats are compared exactly. A NaN level never equals anything, including another NaN,
      // so such records compare unequal.
      if (levelPercent != __other.levelPercent) { return false; }
      return true;
   }
   
   
}

/// <summary>
/// Pairs a channel number with an on/off state, using the same layout as ChannelConfigType except
/// that the first field is an unsigned channel instead of an enum.
/// </summary>
public sealed class LogicType : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
   private uint channel;
   private bool state;
   
   public LogicType() 
   {
      channel = 0u;
      state = false;
   }

   
   public uint Channel {
      get { return channel; }
      set { channel = value; }
   }
   public bool State {
      get { return state; }
      set { state = value; }
   }


   public int WireByteSize {
      get { return 12; }
   }
   
   public bool SizeIsConstant {
      get { return true; }
   }
   
   public System.Type ValueType() 
   {
      return typeof(LogicType);
   }
   
   public object AsValue() 
   {
      return this;
   }
   
   public bool UnpackWireBytes(byte[] __wireBytes)
   {
      int index = 0;
      return(UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length));
   }


   public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
   {
      bool __status = false;
      int __structStartIndex = __index;
      int __structSize = 0;
      if (__structStartIndex + 4 <= __indexLimit)
      {
         __structSize = (int)(__wireBytes[__structStartIndex] << 24 |
                              __wireBytes[__structStartIndex+1] << 16 |
                              __wireBytes[__structStartIndex+2] << 8 |
                              __wireBytes[__structStartIndex+3]);
         __structStartIndex += 4;
         
         if (__structSize > 4 && __index + __structSize <= __indexLimit)
         {
            __indexLimit = __index + __structSize;
            
            if (__structStartIndex + 4 <= __indexLimit) {
               channel = (uint)__wireBytes[__structStartIndex] << 24 |
                           (uint)__wireBytes[__structStartIndex+1] << 16 |
                           (uint)__wireBytes[__structStartIndex+2] << 8 |
                           (uint)__wireBytes[__structStartIndex+3];
               __structStartIndex += 4;
               
               if (__structStartIndex + 4 <= __indexLimit) {
                  // Any non-zero byte among the four makes state true, so 00 00 01 00 reads as
                  // true even though the packer writes only 00 00 00 01 for true.
                  state = __wireBytes[__structStartIndex] != 0 || __wireBytes[__structStartIndex+1] != 0 || 
                     __wireBytes[__structStartIndex+2] != 0 || __wireBytes[__structStartIndex+3] != 0;
                  __structStartIndex += 4;
                  
                  __status = true;
               } else {
                  if (__structStartIndex == __indexLimit) { __status = true; }
               }
            } else {
               if (__structStartIndex == __indexLimit) { __status = true; }
            }
         }
      }
      
      if (__status)
      {
         __index = __index + __structSize;
      }
      
      return(__status);
   }
   
   public byte[] PackWireBytes()
   {
      int __structSize = WireByteSize;
      byte[] __packedBytes = new byte[__structSize];
      int index = 0;
      PackWireBytes(__packedBytes, ref index, __structSize);
      return(__packedBytes);
   }
   
   public void PackWireBytes(byte[] __destination, ref int __index) 
   {
      PackWireBytes(__destination, ref __index, WireByteSize);
   }
    
   private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
   {
      __destination[__index++] = (byte)((uint)__structSize >> 24);
      __destination[__index++] = (byte)((uint)__structSize >> 16);
      __destination[__index++] = (byte)((uint)__structSize >> 8);
      __destination[__index++] = (byte)((uint)__structSize);
      __destination[__index++] = (byte)(channel >> 24);
      __destination[__index++] = (byte)(channel >> 16);
      __destination[__index++] = (byte)(channel >> 8);
      __destination[__index++] = (byte)(channel);
      __destination[__index++] = 0; // pad bytes
      __destination[__index++] = 0; // pad bytes
      __destination[__index++] = 0; // pad bytes
      __destination[__index++] = (byte)((uint)(state ? 1 : 0));
   }
   
   public JsonNode ToJson()
   {
      return new JsonObject
      {
         ["channel"] = channel,
         ["state"] = state
      };
   }
   
   public void FromJson(JsonNode jvalue)
   {
      channel = (uint)jvalue["channel"];
      state = (bool)jvalue["state"];
   }
   
   public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
   {
      if (__otherObj == null) { return false; }
      var __other = (LogicType)__otherObj;
      if (channel != __other.channel) { return false; }
      if (state != __other.state) { return false; }
      return true;
   }
   
   
}


} // end namespace ABA.LogicHW
