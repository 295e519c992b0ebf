/*
 * Holds three SlotName values and a PartitionState, and converts them to and from a fixed 20-byte
 * wire record and a JSON object. Packing writes a 4-byte big-endian length header equal to
 * WireByteSize, then each enum as a 4-byte big-endian word in the order bootSlot, currSlot,
 * lastInvalidSlot, bootSlotState. Unpacking reads the header, keeps within the length it gives and
 * decodes the fields in that same order. JSON stores every field by enum name, and ValueEquals
 * compares the four fields in turn. The field order has to match across WireByteSize, pack,
 * unpack, the JSON pair and ValueEquals.
 */
using System;
using BA = Welvitec.CmdPipe.BOA2;
using System.Text.Json.Nodes;


namespace Welvitec.CmdPipe.BOA2.AmpCommon
{
  public sealed class ImageInfo : BA.IBAWireStructMarshalingClass, BA.IBAJsonClass, BA.IBAObjectClass
  {
    private SlotName bootSlot;
    private SlotName currSlot;
    private SlotName lastInvalidSlot;
    private PartitionState bootSlotState;

    /// <summary>
    /// All four fields start at their INVALID_ members, and any field that a short record does not
    /// reach keeps the value it already had.
    /// </summary>
    public ImageInfo()
    {
      bootSlot = SlotName.INVALID_SLOTNAME; // enum *INVALID_*
      currSlot = SlotName.INVALID_SLOTNAME; // enum *INVALID_*
      lastInvalidSlot = SlotName.INVALID_SLOTNAME; // enum *INVALID_*
      bootSlotState = PartitionState.INVALID_PARTITIONSTATE; // enum *INVALID_*
    }


    // Property accessors for wire format
    public SlotName BootSlot { get { return bootSlot;}
                               set {bootSlot = value;}
    }

    public SlotName CurrSlot { get { return currSlot;}
                               set {currSlot = value;}
    }

    public SlotName LastInvalidSlot { get { return lastInvalidSlot;}
                                      set {lastInvalidSlot = value;}
    }

    public PartitionState BootSlotState { get { return bootSlotState;}
                                          set {bootSlotState = value;}
    }



    // BA.IBAWireStructMarshalingClass wire format interface
    // ----------------------------------------------------------------------
    public int WireByteSize {get {return 20;}}
    /// <summary>
    /// The 20 bytes are the 4-byte header plus four 4-byte enum words; none of them varies in
    /// length, so SizeIsConstant is true.
    /// </summary>
    public bool SizeIsConstant {get {return true;}}

    public Type ValueType()
    {
      return typeof(ImageInfo);
    }

    public Object AsValue()
    {
      return this;
    }

    /// <summary>
    /// Starts at offset 0 with the array's full length as the limit; a null array throws when its
    /// Length is read.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes)
    {
      var __index = 0;
      return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
    }

    /// <summary>
    /// Decodes one record at __index without reading past __indexLimit. On success __index advances
    /// by the header's length, so unknown trailing words in a longer record are stepped over. On
    /// failure __index is left alone, but fields decoded before the failure are already
    /// overwritten. Example: header 00 00 00 10 (16) reads bootSlot, currSlot and lastInvalidSlot,
    /// then finds the cursor exactly on the limit and succeeds with bootSlotState unchanged.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
      var __currentIndex = __index;
      int __structSize = 0;

      // The 4-byte header has to fit within the limit before anything else is read.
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
          // Fails when the length is 4 or less, which covers headers with the top bit set because
          // they read as negative. It also fails when the record would end past the caller's
          // limit.
          __noErrors = false;
        }
        else
        {
          // Reset remaining length to  __structSize-4
          __indexLimit = __index + __structSize; // last byte not-processed+1

          // The limit now marks the record's end. Each field is decoded only when a full word
          // remains; if not, success requires the cursor to be exactly on the end, so a length of
          // 14, which splits a word, fails.
          if (__currentIndex + 4 > __indexLimit)
          {
            __noErrors = (__currentIndex == __indexLimit);
          }
          else
          {
            // Each word is assembled as a signed big-endian int and cast to the enum with no check
            // that the value is defined.
            this.bootSlot = (SlotName)((int)(__wireBytes[__currentIndex  ])<<24 |
                                       (int)(__wireBytes[__currentIndex+1])<<16 |
                                       (int)(__wireBytes[__currentIndex+2])<< 8 |
                                       (int)(__wireBytes[__currentIndex+3]));
            __currentIndex = __currentIndex + 4;
            if (__currentIndex + 4 > __indexLimit)
            {
              __noErrors = (__currentIndex == __indexLimit);
            }
            else
            {
              this.currSlot = (SlotName)((int)(__wireBytes[__currentIndex  ])<<24 |
                                         (int)(__wireBytes[__currentIndex+1])<<16 |
                                         (int)(__wireBytes[__currentIndex+2])<< 8 |
                                         (int)(__wireBytes[__currentIndex+3]));
              __currentIndex = __currentIndex + 4;
              if (__currentIndex + 4 > __indexLimit)
              {
                __noErrors = (__currentIndex == __indexLimit);
              }
              else
              {
                this.lastInvalidSlot = (SlotName)((int)(__wireBytes[__currentIndex  ])<<24 |
                                                  (int)(__wireBytes[__currentIndex+1])<<16 |
                                                  (int)(__wireBytes[__currentIndex+2])<< 8 |
                                                  (int)(__wireBytes[__currentIndex+3]));
                __currentIndex = __currentIndex + 4;
                if (__currentIndex + 4 > __indexLimit)
                {
                  __noErrors = (__currentIndex == __indexLimit);
                }
                else
                {
                  this.bootSlotState = (PartitionState)((int)(__wireBytes[__currentIndex  ])<<24 |
                                                        (int)(__wireBytes[__currentIndex+1])<<16 |
                                                        (int)(__wireBytes[__currentIndex+2])<< 8 |
                                                        (int)(__wireBytes[__currentIndex+3]));
                  // After the last known field the cursor is not compared with the limit, so any
                  // record longer than 20 bytes is accepted.
                  __currentIndex = __currentIndex + 4;
                }
              }
            }
          }
        }
      }

      // If encountered any errors along the way, just return false instead of
      // setting __index
      if (__noErrors)
      {
        // Moving by the header's length rather than the cursor keeps records in a shared buffer
        // aligned for the next read.
        __index = __index + __structSize;
      }

      return __noErrors;
    }


    /// <summary>
    /// Allocates exactly WireByteSize bytes and fills them from offset 0, so the array always
    /// begins 00 00 00 14.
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
    /// The caller must leave 20 bytes free at __index; on return __index points just past the
    /// record.
    /// </summary>
    public void PackWireBytes(byte[] __destination, ref int __index)
    {
      // Get total size of packed structure
      int __structSize = this.WireByteSize;
      PackWireBytes(__destination, ref __index, __structSize);
    }

    /// <summary>
    /// Writes the header and the four enums most significant byte first, the order the unpacker
    /// expects.
    /// </summary>
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
      // Write struct length
      __destination[__index++] = (byte)((__structSize >> 24) & 0xff);
      __destination[__index++] = (byte)((__structSize >> 16) & 0xff);
      __destination[__index++] = (byte)((__structSize >>  8) & 0xff);
      __destination[__index++] = (byte)((__structSize      ) & 0xff);

      __destination[__index++] = (byte)(((int)this.bootSlot >> 24) & 0xff);
      __destination[__index++] = (byte)(((int)this.bootSlot >> 16) & 0xff);
      __destination[__index++] = (byte)(((int)this.bootSlot >>  8) & 0xff);
      __destination[__index++] = (byte)(((int)this.bootSlot      ) & 0xff);

      __destination[__index++] = (byte)(((int)this.currSlot >> 24) & 0xff);
      __destination[__index++] = (byte)(((int)this.currSlot >> 16) & 0xff);
      __destination[__index++] = (byte)(((int)this.currSlot >>  8) & 0xff);
      __destination[__index++] = (byte)(((int)this.currSlot      ) & 0xff);

      __destination[__index++] = (byte)(((int)this.lastInvalidSlot >> 24) & 0xff);
      __destination[__index++] = (byte)(((int)this.lastInvalidSlot >> 16) & 0xff);
      __destination[__index++] = (byte)(((int)this.lastInvalidSlot >>  8) & 0xff);
      __destination[__index++] = (byte)(((int)this.lastInvalidSlot      ) & 0xff);

      __destination[__index++] = (byte)(((int)this.bootSlotState >> 24) & 0xff);
      __destination[__index++] = (byte)(((int)this.bootSlotState >> 16) & 0xff);
      __destination[__index++] = (byte)(((int)this.bootSlotState >>  8) & 0xff);
      __destination[__index++] = (byte)(((int)this.bootSlotState      ) & 0xff);
    }


    /// <summary>
    /// Enum values are written through ToString, so undefined numeric values come out as digit
    /// strings rather than names.
    /// </summary>
    public JsonNode ToJson()
    {
      JsonNode __jvalue = new JsonObject {
                          { "bootSlot", this.bootSlot.ToString() },
                          { "currSlot", this.currSlot.ToString() },
                          { "lastInvalidSlot", this.lastInvalidSlot.ToString() },
                          { "bootSlotState", this.bootSlotState.ToString() }
      };
      return __jvalue;
  }


    /// <summary>
    /// Enum.Parse takes either names or numeric strings and throws on an unrecognized name; a
    /// missing key leaves a null node, whose ToString call throws.
    /// </summary>
    public void FromJson(JsonNode jvalue)
    {

      this.bootSlot = (SlotName)Enum.Parse(typeof(SlotName), jvalue["bootSlot"].ToString());
      this.currSlot = (SlotName)Enum.Parse(typeof(SlotName), jvalue["currSlot"].ToString());
      this.lastInvalidSlot = (SlotName)Enum.Parse(typeof(SlotName), jvalue["lastInvalidSlot"].ToString());
      this.bootSlotState = (PartitionState)Enum.Parse(typeof(PartitionState), jvalue["bootSlotState"].ToString());
    }


    /// <summary>
    /// Null gives false, another concrete type throws InvalidCastException, and otherwise the
    /// result is false at the first unequal field.
    /// </summary>
    public bool ValueEquals(BA.IBAWireStructMarshalingClass __otherObj)
    {
      if (__otherObj == null)
      {
        return false;
      }
      var __mostDerivedChild = (ImageInfo)(__otherObj);
      bool __retVal = true;
      if (this.bootSlot != __mostDerivedChild.bootSlot)
      {
        return false;
      }
      if (this.currSlot != __mostDerivedChild.currSlot)
      {
        return false;
      }
      if (this.lastInvalidSlot != __mostDerivedChild.lastInvalidSlot)
      {
        return false;
      }
      if (this.bootSlotState != __mostDerivedChild.bootSlotState)
      {
        return false;
      }
      return __retVal;
    }
  }
}
