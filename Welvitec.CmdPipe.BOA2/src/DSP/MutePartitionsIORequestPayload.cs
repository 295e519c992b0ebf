using System;
using System.Collections.Generic;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.DSP
{
  /// <summary>
  /// A strongly typed class used to represent data communicated to and from an Amp device
  /// through the command pipe.
  /// </summary>
  public sealed class MutePartitionsIORequestPayload
    : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass{
    /// <summary>
    /// Holds signed 32-bit values, written big-endian after a count; the list object is never
    /// replaced, so callers can keep the reference returned by PartitionIds.
    /// </summary>
    readonly List<System.Int32> partitionIds;
    #region MutePartitionsIORequestPayload Constructors
    /// <summary>
    /// Constructor
    /// </summary>
    public MutePartitionsIORequestPayload()
    {
      partitionIds =  new List<System.Int32>();
    }
    #endregion MutePartitionsIORequestPayload Constructors
    #region MutePartitionsIORequestPayload Public Properties
    /// <summary>
    /// Property to get PartitionIds
    /// </summary>
    public List<System.Int32> PartitionIds
    {
      get
      {
              return this.partitionIds;
      }
    }

    /// <summary>
    /// Property to Get the maximum size of the structure
    /// </summary>
    public int WireByteSize
    {
      get
      {
        // The first 4 bytes are the total-size prefix, then a 4-byte element count, then 4 bytes
        // per element. For example, 4 entries give 4 + 4 + 4 * 4 = 24.
        int __size = 4 ;
        __size = __size + 4 + this.partitionIds.Count * 4;
        return __size;
      }
    }

    /// <summary>
    /// Property to Get if the size is constant
    /// </summary>
    public bool SizeIsConstant
    {
      get
      {
        return false;
      }
    }
    #endregion MutePartitionsIORequestPayload Public Properties
    #region Class overrides
    /// <summary>
    /// Method to Get the Type of the Class
    /// </summary>
    /// <returns>Type of the attribute</returns>

    public Type ValueType()
    {
      return typeof(MutePartitionsIORequestPayload);
    }

    /// <summary>
    /// Method to return the object
    /// </summary>
    /// <returns></returns>
    public object AsValue()
    {
      return this;
    }


    /// <summary>
    /// Does the unpacking of the values from the WireBytes passed
    /// </summary>
    /// <param name="__wireBytes">bytes of data</param>
    /// <returns>Whether the unpacking was successful</returns>
    /// 

    public bool UnpackWireBytes(byte[] __wireBytes)
    {
      int __index = 0;
      return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
    }

    /// <summary>
    /// Does the unpacking of single value from the WireBytes passed
    /// </summary>  
    /// <param name="__wireBytes">bytes of data</param>
    /// <param name="__index">Index of the value to DePacketize</param>
    /// <param name="__indexLimit">IndexLimit of the __wireBytes</param>
    /// <returns>Whether the unpacking was successful</returns>
    /// 
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
      int __currentIndex = __index;
      int __startIndex= 0;
      bool __retVal = true;
      // At least 4 bytes are needed to read the big-endian total-size prefix; with fewer, the
      // method fails before touching the list.
      if (__currentIndex + 4 <= __indexLimit)
      {
        __startIndex = (((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3]));
        __currentIndex = __currentIndex + 4;
      }
      else
      {
        return false;
      }

      // A prefix of 4 or less would cover no body, so it is rejected. A prefix that runs past the
      // limit is rejected as well.
      if (__startIndex <= 4)
      {
        __retVal = false;
      }
      else if (__index + __startIndex > __indexLimit)
      {
        __retVal = false;
      }
      else
      {
        // Later reads are bounded by the size the prefix declares rather than by the caller's
        // limit, so trailing bytes after this structure are left for the next reader.
        __indexLimit= __index + __startIndex;
        // A body that holds only the size prefix is accepted and leaves the list unchanged.
        if (__currentIndex == __indexLimit)
        {
          __retVal = true; // truncated parse is okay
        }
        else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, partitionIds))
        {
          __retVal = false;
        }
      }

      // The index moves forward by the declared size only on success. On failure the caller's
      // index is left where it was, although the list may already hold some values that were
      // added.
      if (__retVal) __index = __index + __startIndex;
      return __retVal;
    }

    /// <summary>
    /// Packs data into bytes
    /// </summary>
    /// <returns>
    /// Returns packed bytes
    /// </returns>
    public byte[] PackWireBytes()
    {
      int __size = WireByteSize;
      byte[] __destination = new byte[__size];
      int __index = 0;
      PackWireBytes(__destination, ref __index, __size);
      return __destination;
    }

    /// <summary>
    /// Does the packing of the values passed to generate packed bytes
    /// </summary>
    /// <param name="__destination">Bytes of data</param>
    /// <param name="__index">Index of the output</param>
    public void PackWireBytes(byte[] __destination, ref int __index)
    {
      PackWireBytes(__destination, ref __index, WireByteSize);
    }

    /// <summary>
    /// PackWireBytes
    /// </summary>
    /// <param name="__destination">Destination Array</param>
    /// <param name="__index">Index in the Destination Array</param>
    /// <param name="__structSize">size of the Array</param>
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
      __destination[__index++] = (byte)((__structSize >> 24) & 0xFF);
      __destination[__index++] = (byte)((__structSize >> 16) & 0xFF);
      __destination[__index++] = (byte)((__structSize >> 8) & 0xFF);
      __destination[__index++] = (byte)(__structSize & 0xFF);
      __PackHelper1(partitionIds, __destination, ref __index);
    }
    #endregion Class overrides
    #region IBAJsonClass methods.
    /// <summary>
    /// Returns a JSON Node that represents the data
    /// </summary>
    /// <returns> JSON Node </returns>

    public JsonNode ToJson()
    {
      return new JsonObject()
      {
        ["partitionIds"] = __ToJsonHelper1(partitionIds),
      };
    }

    /// <summary>
    /// populates the values from the JSON Node
    /// </summary>
    /// <param name="jvalue"> JSON Value</param>
    public void FromJson(JsonNode jvalue)
    {
      // The values are appended to the existing list rather than replacing it. A missing
      // "partitionIds" key or a non-array value throws during the cast.
      __FromJsonHelper1(jvalue["partitionIds"], partitionIds);
    }
    #endregion IBAJsonClass methods.
    #region JSON conversion helper methods.
    private JsonNode __ToJsonHelper1(List<System.Int32> __member)
    {
      JsonArray __jarray = new JsonArray();
      foreach (int __t in __member)
      {
        __jarray.Add((int) __t);
      }
      return __jarray;
    }

    private void __FromJsonHelper1(JsonNode jvalue, List<System.Int32> __l)
    {
      foreach (JsonNode __jn in(JsonArray) jvalue)
      {
        __l.Add((int)__jn);
      }
    }

    #endregion helper methods.
    /// <summary>
    /// Compares the values with other objects
    /// </summary>
    /// <param name="__otherObj">Object to be compared</param>
    /// <returns>true if values are equal; false otherwise</returns>
    /// 
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
      if (__otherObj == null) return false;
      MutePartitionsIORequestPayload __other = ((MutePartitionsIORequestPayload)__otherObj);
      if (!__CompareHelper1(this.partitionIds, __other.partitionIds)) return false;
      return true;
    }

    #region Helper methods.
    private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, List<System.Int32> __sequenceList)
    {
      bool __retVal = true;
      if (__currentIndex + 4 <= __indexLimit)
      {
        uint __count = ((uint)(__wireBytes[__currentIndex] << 24) | (uint)(__wireBytes[__currentIndex + 1] << 16) | (uint)(__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3]);
        __currentIndex = __currentIndex + 4;
        // Each element is bounds-checked before it is read, so a count larger than the body allows
        // stops with a failure. Values read before that point are kept in the list.
        for (int __counter=0; __counter < __count; __counter++)
        {
          if (__currentIndex + 4 > __indexLimit)
          {
            return false;
          }

          // Int32
          int __decval;
          // Shifting a byte of 0x80 or more into the top position produces a negative int, so the
          // sign is carried straight from the wire. For example, FF FF FF FF reads as -1.
          __decval =    ((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3]);
          __currentIndex = __currentIndex + 4;

          __sequenceList.Add(__decval);
        }
        return __retVal;
      }
      return false;
    }

    private void __PackHelper1(List<System.Int32> __member, byte[] __destination, ref int __index)
    {
      int __count = __member.Count;
      __destination[__index++] = (byte)((__count >> 24) & 0xFF);
      __destination[__index++] = (byte)((__count >> 16) & 0xFF);
      __destination[__index++] = (byte)((__count >> 8) & 0xFF);
      __destination[__index++] = (byte)(__count & 0xFF);

      // Negative values are written in two's complement, so -1 becomes FF FF FF FF, which the
      // unpack step reads back as the same value.
      foreach (int __item in __member)
      {
        // Int32
        __destination[__index++] = (byte) ((__item >> 24) & 0xFF);
        __destination[__index++] = (byte) ((__item >> 16) & 0xFF);
        __destination[__index++] = (byte) ((__item >> 8) & 0xFF);
        __destination[__index++] = (byte) ((__item >> 0) & 0xFF);
      }
    }

    private bool __CompareHelper1(IEnumerable<System.Int32> __item1, IEnumerable<System.Int32> __item2)
    {
      // Both sequences must have the same length and the same values in the same order. The final
      // MoveNext catches the case where the second list is longer.
      using (IEnumerator<System.Int32> __en1 = __item1.GetEnumerator(), __en2 = __item2.GetEnumerator())
      {
        while (__en1.MoveNext())
        {
          if (!__en2.MoveNext()) return false;

          // Int32
          if (__en1.Current != __en2.Current) return false;
        }
        return !__en2.MoveNext();
      }
    }

    #endregion Helper methods.
  }
}
