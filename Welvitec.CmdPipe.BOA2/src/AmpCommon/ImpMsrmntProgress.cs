/*
 * Pairs a channel number with a MeasurementProgress value and converts them to and from a fixed
 * 12-byte wire record and a JSON object. The wire record is a 4-byte big-endian length header
 * followed by the channel and then the progress value, each as a 4-byte big-endian word. Unpacking
 * checks the header against the caller's limit and reads the fields in the same order, allowing
 * the record to stop after any whole field. JSON keeps channel as a number and progress by name.
 */
using System;
using BA = Welvitec.CmdPipe.BOA2;
using System.Text.Json.Nodes;


namespace Welvitec.CmdPipe.BOA2.AmpCommon
{
  public sealed class ImpMsrmntProgress : BA.IBAWireStructMarshalingClass, BA.IBAJsonClass, BA.IBAObjectClass
  {
    private uint channel;
    private MeasurementProgress progress;

    /// <summary>
    /// channel starts at 0 and progress at its INVALID_ member; a record that ends before progress
    /// leaves it as it was.
    /// </summary>
    public ImpMsrmntProgress()
    {
      channel = 0; // uint
      progress = MeasurementProgress.INVALID_MEASUREMENTPROGRESS; // enum *INVALID_*
    }


    // Property accessors for wire format
    public uint Channel { get { return channel;}
                          set {channel = value;}
    }

    public MeasurementProgress Progress { get { return progress;}
                                          set {progress = value;}
    }



    // BA.IBAWireStructMarshalingClass wire format interface
    // ----------------------------------------------------------------------
    public int WireByteSize {get {return 12;}}
    /// <summary>
    /// 12 bytes: header, channel word and progress word, none of which varies in length.
    /// </summary>
    public bool SizeIsConstant {get {return true;}}

    public Type ValueType()
    {
      return typeof(ImpMsrmntProgress);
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
    /// Reads one record at __index within __indexLimit and, on success, advances __index by the
    /// header's length. Example: header 00 00 00 08 (8) reads channel, then finds the cursor
    /// exactly on the limit and returns true with progress unchanged. A header of 0x0A splits the
    /// progress word and fails. On failure __index is not moved, but channel may already hold a new
    /// value.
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

          // Past this point the limit is the record's end, and a field is read only if a whole
          // word remains before it.
          if (__currentIndex + 4 > __indexLimit)
          {
            __noErrors = (__currentIndex == __indexLimit);
          }
          else
          {
            // channel uses all 32 bits as unsigned, so values above int.MaxValue round-trip
            // unchanged.
            this.channel = (uint)(__wireBytes[__currentIndex  ])<<24 |
                           (uint)(__wireBytes[__currentIndex+1])<<16 |
                           (uint)(__wireBytes[__currentIndex+2])<< 8 |
                           (uint)(__wireBytes[__currentIndex+3]);
            __currentIndex = __currentIndex + 4;
            if (__currentIndex + 4 > __indexLimit)
            {
              __noErrors = (__currentIndex == __indexLimit);
            }
            else
            {
              // The progress word is cast to the enum whether or not it names a defined member.
              this.progress = (MeasurementProgress)((int)(__wireBytes[__currentIndex  ])<<24 |
                                                    (int)(__wireBytes[__currentIndex+1])<<16 |
                                                    (int)(__wireBytes[__currentIndex+2])<< 8 |
                                                    (int)(__wireBytes[__currentIndex+3]));
              __currentIndex = __currentIndex + 4;
            }
          }
        }
      }

      // If encountered any errors along the way, just return false instead of
      // setting __index
      if (__noErrors)
      {
        // Records longer than 12 bytes succeed, and their extra bytes are skipped by this jump.
        __index = __index + __structSize;
      }

      return __noErrors;
    }


    /// <summary>
    /// Returns a new 12-byte array that starts with 00 00 00 0C.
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
    /// The caller must leave 12 bytes free at __index; __index ends just past the record.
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

      __destination[__index++] = (byte)(((uint)this.channel >> 24) & 0xff);
      __destination[__index++] = (byte)(((uint)this.channel >> 16) & 0xff);
      __destination[__index++] = (byte)(((uint)this.channel >>  8) & 0xff);
      __destination[__index++] = (byte)(((uint)this.channel      ) & 0xff);

      __destination[__index++] = (byte)(((int)this.progress >> 24) & 0xff);
      __destination[__index++] = (byte)(((int)this.progress >> 16) & 0xff);
      __destination[__index++] = (byte)(((int)this.progress >>  8) & 0xff);
      __destination[__index++] = (byte)(((int)this.progress      ) & 0xff);
    }


    /// <summary>
    /// channel is stored as a JSON number, and progress as its enum name, or as a digit string when
    /// the value is undefined.
    /// </summary>
    public JsonNode ToJson()
    {
      JsonNode __jvalue = new JsonObject {
                          { "channel", this.channel },
                          { "progress", this.progress.ToString() }
      };
      return __jvalue;
  }


    /// <summary>
    /// Enum.Parse throws on an unknown name, and a missing progress key makes the ToString call on
    /// a null node throw.
    /// </summary>
    public void FromJson(JsonNode jvalue)
    {

      this.channel = (uint)jvalue["channel"];
      this.progress = (MeasurementProgress)Enum.Parse(typeof(MeasurementProgress), jvalue["progress"].ToString());
    }


    /// <summary>
    /// Null gives false, another concrete type throws InvalidCastException, and otherwise both
    /// fields must match.
    /// </summary>
    public bool ValueEquals(BA.IBAWireStructMarshalingClass __otherObj)
    {
      if (__otherObj == null)
      {
        return false;
      }
      var __mostDerivedChild = (ImpMsrmntProgress)(__otherObj);
      bool __retVal = true;
      if (this.channel != __mostDerivedChild.channel)
      {
        return false;
      }
      if (this.progress != __mostDerivedChild.progress)
      {
        return false;
      }
      return __retVal;
    }
  }
}
