/*
 * Carries a completion flag and a list of float samples, and converts them to and from a
 * variable-length wire record and a JSON object. The record is a 4-byte big-endian length header,
 * a 4-byte flag word, a 4-byte element count and then each float as 4 bytes, most significant byte
 * first. Unpacking and FromJson both add to the existing chunk list, so a caller that reuses an
 * instance gets the old elements followed by the new ones. WireByteSize depends on chunk.Count and
 * has to be read after the list is final, because the pack path sizes its buffer and header from
 * it.
 */
using System;
using BA = Welvitec.CmdPipe.BOA2;
using System.Text.Json.Nodes;


namespace Welvitec.CmdPipe.BOA2.AmpCommon
{
  public sealed class MainCardImpedanceData : BA.IBAWireStructMarshalingClass, BA.IBAJsonClass, BA.IBAObjectClass
  {
    private bool complete;
    /// <summary>
    /// chunk is read-only and has no setter; callers fill or clear the same list through the Chunk
    /// property.
    /// </summary>
    private readonly System.Collections.Generic.List<float> chunk;

    public MainCardImpedanceData()
    {
      complete = false; // bool
      chunk = new System.Collections.Generic.List<float>();
    }


    // Property accessors for wire format
    public bool Complete { get { return complete;}
                           set {complete = value;}
    }

    public System.Collections.Generic.List<float> Chunk { get { return chunk;}
    }



    // BA.IBAWireStructMarshalingClass wire format interface
    // ----------------------------------------------------------------------
    public int WireByteSize {get {return 8 + (4 + chunk.Count*4);}}
    /// <summary>
    /// WireByteSize is 4 for the header, 4 for the flag, 4 for the count and 4 per float; for
    /// example, two floats give 8 + (4 + 8) = 20.
    /// </summary>
    public bool SizeIsConstant {get {return false;}}

    public Type ValueType()
    {
      return typeof(MainCardImpedanceData);
    }

    public Object AsValue()
    {
      return this;
    }

    public bool UnpackWireBytes(byte[] __wireBytes)
    {
      var __index = 0;
      return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
    }

    /// <summary>
    /// Decodes one record at __index within __indexLimit and, on success, advances __index by the
    /// header's length. A record that ends right after the flag, with header 8, succeeds and leaves
    /// chunk untouched. Otherwise the count and the elements must fit within the record.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
      var __currentIndex = __index;
      int __structSize = 0;

      var __noErrors = __currentIndex+4 <= __indexLimit;
      if (__noErrors)
      {
        // Get struct length
        __structSize = ((int)(__wireBytes[__currentIndex  ]) << 24) |
                       ((int)(__wireBytes[__currentIndex+1]) << 16) |
                       ((int)(__wireBytes[__currentIndex+2]) <<  8) |
                       ((int)(__wireBytes[__currentIndex+3]));
        __currentIndex += 4;

        // Sanity check on length and input buffer bounds
        if ( __structSize <= 4  ||  __index + __structSize > __indexLimit )
        {
          __noErrors = false;
        }
        else
        {
          // Reset remaining length to  __structSize-4
          __indexLimit = __index + __structSize; // last byte not-processed+1

          if (__currentIndex + 4 > __indexLimit)
          {
            __noErrors = (__currentIndex == __indexLimit);
          }
          else
          {
            // Any nonzero byte in the flag word makes complete true.
            this.complete = ((int)(__wireBytes[__currentIndex]) |
                             (int)(__wireBytes[__currentIndex  ]) |
                             (int)(__wireBytes[__currentIndex+1]) |
                             (int)(__wireBytes[__currentIndex+2]) |
                             (int)(__wireBytes[__currentIndex+3])) != 0;
            __currentIndex = __currentIndex + 4;
            // A record that ends exactly after the flag is accepted; any other remainder goes to
            // the list reader, which needs a count word.
            if (__currentIndex == __indexLimit)
            {
              __noErrors = true;
            }
            else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, this.chunk))
            {
              __noErrors = false;
            }
          }
        }
      }

      // If encountered any errors along the way, just return false instead of
      // setting __index
      if (__noErrors)
      {
        // Bytes left in the record after the last float are skipped by this jump.
        __index = __index + __structSize;
      }

      return __noErrors;
    }


    /// <summary>
    /// Sizes the array from the current chunk.Count, so a list with no floats gives a 12-byte
    /// record: header 00 00 00 0C, the flag word and a zero count.
    /// </summary>
    public byte[] PackWireBytes()
    {
      // Get total equivalent sizeof packed structure
      int __structSize = this.WireByteSize;
      byte[] __byteArray = new byte[__structSize];
      var __cVarIndex = 0;
      PackWireBytes(__byteArray,ref __cVarIndex, __structSize);
      return __byteArray;
    }


    /// <summary>
    /// The caller must leave WireByteSize bytes free at __index for the current list length.
    /// </summary>
    public void PackWireBytes(byte[] __destination, ref int __index)
    {
      // Get total size of packed structure
      int __structSize = this.WireByteSize;
      PackWireBytes(__destination, ref __index, __structSize);
    }

    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
      // Write struct length
      __destination[__index++] = (byte)((__structSize >> 24) & 0xff);
      __destination[__index++] = (byte)((__structSize >> 16) & 0xff);
      __destination[__index++] = (byte)((__structSize >>  8) & 0xff);
      __destination[__index++] = (byte)((__structSize      ) & 0xff);

      __destination[__index++] = 0;
      __destination[__index++] = 0;
      __destination[__index++] = 0;
      __destination[__index++] = (byte)(this.complete ? 1 : 0);

      __PackHelper1(this.chunk, __destination, ref __index);
    }


    public JsonNode ToJson()
    {
      JsonNode __jvalue = new JsonObject {
                          { "complete", this.complete },
                          { "chunk", __ToJsonHelper1(this.chunk) }
      };
      return __jvalue;
  }

    /// <summary>
    /// Copies each float into a new JsonArray in list order.
    /// </summary>
    private JsonNode __ToJsonHelper1(System.Collections.Generic.List<float> __member)
    {
      JsonNode __jarray = new JsonArray();
      foreach (var __listEl in __member)
      {
        ((JsonArray)__jarray).Add(
          __listEl
          );
      }
      return __jarray;
    }

    public void FromJson(JsonNode jvalue)
    {

      this.complete = (Boolean)jvalue["complete"];
      __FromJsonHelper1(jvalue["chunk"], this.chunk);
    }

    /// <summary>
    /// The node must be a JsonArray, or the cast throws; each element is converted to float and
    /// appended after whatever chunk already holds.
    /// </summary>
    private void __FromJsonHelper1(JsonNode jvalue, System.Collections.Generic.List<float> __l)
    {
      foreach (JsonNode je in (JsonArray)jvalue)
      {
        __l.Add((float)je);
      }
    }


    public bool ValueEquals(BA.IBAWireStructMarshalingClass __otherObj)
    {
      if (__otherObj == null)
      {
        return false;
      }
      var __mostDerivedChild = (MainCardImpedanceData)(__otherObj);
      bool __retVal = true;
      if (this.complete != __mostDerivedChild.complete)
      {
        return false;
      }
      if (!this.__CompareHelper1(this.chunk, __mostDerivedChild.chunk))
      {
        return false;
      }
      return __retVal;
    }
    /// <summary>
    /// Reads a 4-byte big-endian count, then that many floats, appending each one to
    /// __sequenceList. Fewer than 4 bytes for the count fails. Each element is bounds-checked as it
    /// is read, so a count larger than the data fails only after the elements that fit have been
    /// appended.
    /// </summary>
    private bool __UnpackHelper1(byte[] __wireBytes, ref int __currentIndex, int __indexLimit, System.Collections.Generic.List<float> __sequenceList)
    {
      var __noErrors = true;

      // Do we have enough space left for num_els...?
      if (__currentIndex + 4 <= __indexLimit)
      {
        // Get num_els
        uint __listNumEls = ((uint)(__wireBytes[__currentIndex  ]) << 24) |
                            ((uint)(__wireBytes[__currentIndex+1]) << 16) |
                            ((uint)(__wireBytes[__currentIndex+2]) <<  8) |
                            ((uint)(__wireBytes[__currentIndex+3]));
        __currentIndex = __currentIndex + 4;

        // Each float arrives most significant byte first; the bytes are reversed into
        // BitConverter's order before conversion. For example, 3F 80 00 00 becomes 1.0f on a
        // little-endian host.
        for (int __u32 = 0; __u32 < __listNumEls; __u32++)
        {
          // Do we have enough space left for the sequence element...?
          if (__currentIndex + 4 > __indexLimit)
          {
            return false; // we ran out of space in the packed data
          }

          // Unpack a sequence element
          var __seqListElement = BitConverter.ToSingle(new byte[] {__wireBytes[__currentIndex+3], __wireBytes[__currentIndex+2], __wireBytes[__currentIndex+1], __wireBytes[__currentIndex]}, 0);
          __currentIndex = __currentIndex + 4;

          // Add element to list
          __sequenceList.Add(__seqListElement);
        }

        return __noErrors;
      }

        return false; // we ran out of space in the packed data
    }
    /// <summary>
    /// Writes the count as a big-endian int, then each float with BitConverter's bytes reversed; on
    /// a little-endian host this gives the big-endian order the unpacker reads, so 1.0f goes out as
    /// 3F 80 00 00.
    /// </summary>
    private void __PackHelper1(System.Collections.Generic.List<float> __member, byte[] __destination, ref int __index)
    {
      int __listSize = __member.Count;
      __destination[__index++] = (byte)((__listSize >> 24) & 0xff);
      __destination[__index++] = (byte)((__listSize >> 16) & 0xff);
      __destination[__index++] = (byte)((__listSize >>  8) & 0xff);
      __destination[__index++] = (byte)((__listSize      ) & 0xff);

      foreach (float __listElement in __member)
      {
        var __bytes = BitConverter.GetBytes(__listElement);

        __destination[__index++] = __bytes[3];
        __destination[__index++] = __bytes[2];
        __destination[__index++] = __bytes[1];
        __destination[__index++] = __bytes[0];
      }
    }


    /// <summary>
    /// True only when both sequences have the same length and every pair compares equal with !=, so
    /// a NaN element never matches, not even against itself.
    /// </summary>
    private bool __CompareHelper1(System.Collections.Generic.IEnumerable<float> __item1,  System.Collections.Generic.IEnumerable<float> __item2)
    {
      using (var __iterator1 = __item1.GetEnumerator())
      using (var __iterator2 = __item2.GetEnumerator())
      {
        while (__iterator1.MoveNext())
        {
          if (!__iterator2.MoveNext())
          {
            return false;
          }

          if (__iterator1.Current != __iterator2.Current)
          {
            return false;
          }
        }

        return !__iterator2.MoveNext();
      }
    }
  }
}
