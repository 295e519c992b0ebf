/*
 * Holds a stateSeverity, an unsigned instance number, an indicatorStates value and a flag, and
 * converts them to and from a fixed 20-byte wire record and a JSON object. Packing writes a 4-byte
 * big-endian length header equal to WireByteSize, then one 4-byte big-endian word per field in
 * declaration order. Unpacking reads that header, limits itself to the record it describes and
 * fills the fields in the same order. The JSON form stores both enums by name, and ValueEquals
 * compares the four fields one at a time. The layout is repeated in WireByteSize, both pack paths,
 * unpack, the JSON pair and ValueEquals, so a field change has to touch all of them.
 */
using System;
using BA = Welvitec.CmdPipe.BOA2;
using System.Text.Json.Nodes;


namespace Welvitec.CmdPipe.BOA2.AmpCommon
{
  public sealed class AmplifiedIndicatorType : BA.IBAWireStructMarshalingClass, BA.IBAJsonClass, BA.IBAObjectClass
  {
    private stateSeverity severity;
    private uint instance;
    private indicatorStates state;
    private bool isSet;

    /// <summary>
    /// A new instance has both enums at their INVALID_ members and instance at 0; an unpack whose
    /// record ends at a field boundary leaves the later fields at whatever they held before.
    /// </summary>
    public AmplifiedIndicatorType()
    {
      severity = stateSeverity.INVALID_STATESEVERITY; // enum *INVALID_*
      instance = 0;  // uint
      state = indicatorStates.INVALID_INDICATORSTATES; // enum *INVALID_*
      isSet = false; // bool
    }


    // Property accessors for wire format
    public stateSeverity Severity { get { return severity;}
                                    set {severity = value;}
    }

    public uint Instance { get { return instance;}
                           set {instance = value;}
    }

    public indicatorStates State { get { return state;}
                                   set {state = value;}
    }

    public bool IsSet { get { return isSet;}
                        set {isSet = value;}
    }



    // BA.IBAWireStructMarshalingClass wire format interface
    // ----------------------------------------------------------------------
    public int WireByteSize {get {return 20;}}
    /// <summary>
    /// The 20 in WireByteSize is the 4-byte header plus four 4-byte fields; SizeIsConstant is true
    /// because none of the fields varies in length.
    /// </summary>
    public bool SizeIsConstant {get {return true;}}

    public Type ValueType()
    {
      return typeof(AmplifiedIndicatorType);
    }

    public Object AsValue()
    {
      return this;
    }

    /// <summary>
    /// Parses from offset 0 with the whole array as the limit; Length is read first, so a null
    /// array throws here.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes)
    {
      var __index = 0;
      return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
    }

    /// <summary>
    /// Reads one record starting at __index and never past __indexLimit. On success __index moves
    /// forward by the header's length, not by the bytes decoded, so extra bytes inside a longer
    /// record are skipped. On failure __index is not moved, but any fields already decoded keep
    /// their new values. Example: header 00 00 00 0C (12) sets the limit to __index+12, severity
    /// and instance are read, then the check before state finds the cursor exactly on the limit and
    /// returns true with state and isSet unchanged.
    /// </summary>
    public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
      var __currentIndex = __index;
      int __structSize = 0;

      // At least 4 bytes must remain for the length header, or the read fails at once.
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
          // A length of 4 or less fails, and so does any header with its top bit set because it
          // reads as a negative int. A length that runs past the caller's limit also fails.
          __noErrors = false;
        }
        else
        {
          // Reset remaining length to  __structSize-4
          __indexLimit = __index + __structSize; // last byte not-processed+1

          // From here the limit is the record's own end. Each field is read only if 4 bytes
          // remain; otherwise the read succeeds only when the cursor sits exactly on that end, so
          // a length such as 10, which splits a field, fails.
          if (__currentIndex + 4 > __indexLimit)
          {
            __noErrors = (__currentIndex == __indexLimit);
          }
          else
          {
            // Enum words are read as a signed big-endian int and cast with no range check, so
            // undefined values are stored as they are.
            this.severity = (stateSeverity)((int)(__wireBytes[__currentIndex  ])<<24 |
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
              this.instance = (uint)(__wireBytes[__currentIndex  ])<<24 |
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
                this.state = (indicatorStates)((int)(__wireBytes[__currentIndex  ])<<24 |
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
                  // The flag is true when any of its four bytes is nonzero, so both 00 00 00 01
                  // and 01 00 00 00 decode as true.
                  this.isSet = ((int)(__wireBytes[__currentIndex]) |
                                (int)(__wireBytes[__currentIndex  ]) |
                                (int)(__wireBytes[__currentIndex+1]) |
                                (int)(__wireBytes[__currentIndex+2]) |
                                (int)(__wireBytes[__currentIndex+3])) != 0;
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
        // Advancing by the header's length lets a caller unpack records back to back from one
        // buffer.
        __index = __index + __structSize;
      }

      return __noErrors;
    }


    /// <summary>
    /// The result is exactly WireByteSize bytes long and always begins with the header 00 00 00 14.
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
    /// Writes starting at __index and leaves __index just past the record; the caller must leave 20
    /// bytes free from __index.
    /// </summary>
    public void PackWireBytes(byte[] __destination, ref int __index)
    {
      // Get total size of packed structure
      int __structSize = this.WireByteSize;
      PackWireBytes(__destination, ref __index, __structSize);
    }

    /// <summary>
    /// Every word goes out most significant byte first, which is the order UnpackWireBytes reads.
    /// </summary>
    private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
    {
      // Write struct length
      __destination[__index++] = (byte)((__structSize >> 24) & 0xff);
      __destination[__index++] = (byte)((__structSize >> 16) & 0xff);
      __destination[__index++] = (byte)((__structSize >>  8) & 0xff);
      __destination[__index++] = (byte)((__structSize      ) & 0xff);

      __destination[__index++] = (byte)(((int)this.severity >> 24) & 0xff);
      __destination[__index++] = (byte)(((int)this.severity >> 16) & 0xff);
      __destination[__index++] = (byte)(((int)this.severity >>  8) & 0xff);
      __destination[__index++] = (byte)(((int)this.severity      ) & 0xff);

      __destination[__index++] = (byte)(((uint)this.instance >> 24) & 0xff);
      __destination[__index++] = (byte)(((uint)this.instance >> 16) & 0xff);
      __destination[__index++] = (byte)(((uint)this.instance >>  8) & 0xff);
      __destination[__index++] = (byte)(((uint)this.instance      ) & 0xff);

      __destination[__index++] = (byte)(((int)this.state >> 24) & 0xff);
      __destination[__index++] = (byte)(((int)this.state >> 16) & 0xff);
      __destination[__index++] = (byte)(((int)this.state >>  8) & 0xff);
      __destination[__index++] = (byte)(((int)this.state      ) & 0xff);

      __destination[__index++] = 0;
      __destination[__index++] = 0;
      __destination[__index++] = 0;
      // The flag fills a whole word, with only the last byte carrying 1 or 0, which satisfies the
      // unpacker's any-nonzero test.
      __destination[__index++] = (byte)(this.isSet ? 1 : 0);
    }


    /// <summary>
    /// Enums are written through ToString, so a defined value appears as its name and an undefined
    /// one as its number in string form.
    /// </summary>
    public JsonNode ToJson()
    {
      JsonNode __jvalue = new JsonObject {
                          { "severity", this.severity.ToString() },
                          { "instance", this.instance },
                          { "state", this.state.ToString() },
                          { "isSet", this.isSet }
      };
      return __jvalue;
  }


    public void FromJson(JsonNode jvalue)
    {

      // Enum.Parse accepts a name or a numeric string and throws on an unknown name; a missing key
      // gives a null node, and calling ToString on it throws.
      this.severity = (stateSeverity)Enum.Parse(typeof(stateSeverity), jvalue["severity"].ToString());
      this.instance = (uint)jvalue["instance"];
      this.state = (indicatorStates)Enum.Parse(typeof(indicatorStates), jvalue["state"].ToString());
      this.isSet = (Boolean)jvalue["isSet"];
    }


    /// <summary>
    /// Returns false for null, throws InvalidCastException for any other concrete type, and
    /// otherwise returns false at the first field that differs.
    /// </summary>
    public bool ValueEquals(BA.IBAWireStructMarshalingClass __otherObj)
    {
      if (__otherObj == null)
      {
        return false;
      }
      var __mostDerivedChild = (AmplifiedIndicatorType)(__otherObj);
      bool __retVal = true;
      if (this.severity != __mostDerivedChild.severity)
      {
        return false;
      }
      if (this.instance != __mostDerivedChild.instance)
      {
        return false;
      }
      if (this.state != __mostDerivedChild.state)
      {
        return false;
      }
      if (this.isSet != __mostDerivedChild.isSet)
      {
        return false;
      }
      return __retVal;
    }
  }
}
