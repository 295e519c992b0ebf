/*
 * Holds an enable flag, a nominal current as a float and an MblCurve value, and converts them to
 * and from a fixed 16-byte wire record and a JSON object. The wire record is a 4-byte big-endian
 * length header followed by the flag word, the float and the curve enum, each taking 4 bytes, most
 * significant byte first. Unpacking checks the header against the caller's limit, then decodes the
 * fields in that order and accepts a record that stops after any whole field. JSON keeps the flag
 * and the current as JSON values and the curve by name.
 */
using System;
using BA = Welvitec.CmdPipe.BOA2;
using System.Text.Json.Nodes;


namespace Welvitec.CmdPipe.BOA2.AmpCommon
{
  public sealed class MblParams : BA.IBAWireStructMarshalingClass, BA.IBAJsonClass, BA.IBAObjectClass
  {
    private bool enabled;
    private float nominalCurrent;
    private MblCurve curve;

    /// <summary>
    /// Starts disabled, with a current of 0 and the curve at its INVALID_ member; fields that a
    /// short record does not reach keep their previous values.
    /// </summary>
    public MblParams()
    {
      enabled = false; // bool
      nominalCurrent = 0; // Single
      curve = MblCurve.INVALID_MBLCURVE; // enum *INVALID_*
    }


    // Property accessors for wire format
    public bool Enabled { get { return enabled;}
                          set {enabled = value;}
    }

    public float NominalCurrent { get { return nominalCurrent;}
                                  set {nominalCurrent = value;}
    }

    public MblCurve Curve { get { return curve;}
                            set {curve = value;}
    }



    // BA.IBAWireStructMarshalingClass wire format interface
    // ----------------------------------------------------------------------
    public int WireByteSize {get {return 16;}}
    /// <summary>
    /// 16 bytes: header, flag word, float word and curve word.
    /// </summary>
    public bool SizeIsConstant {get {return true;}}

    public Type ValueType()
    {
      return typeof(MblParams);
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
    /// header's length. Example: header 00 00 00 0C (12) reads enabled and nominalCurrent, then
    /// finds the cursor on the limit and returns true with curve unchanged. On failure __index
    /// stays put, but fields already read are overwritten.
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
            // enabled is true when any byte of its word is nonzero.
            this.enabled = ((int)(__wireBytes[__currentIndex]) |
                            (int)(__wireBytes[__currentIndex  ]) |
                            (int)(__wireBytes[__currentIndex+1]) |
                            (int)(__wireBytes[__currentIndex+2]) |
                            (int)(__wireBytes[__currentIndex+3])) != 0;
            __currentIndex = __currentIndex + 4;
            if (__currentIndex + 4 > __indexLimit)
            {
              __noErrors = (__currentIndex == __indexLimit);
            }
            else
            {
              // The wire float is big-endian and is reversed into BitConverter's order, so 3F C0
              // 00 00 reads as 1.5f on a little-endian host.
              this.nominalCurrent = BitConverter.ToSingle(new byte[] {__wireBytes[__currentIndex+3], __wireBytes[__currentIndex+2], __wireBytes[__currentIndex+1], __wireBytes[__currentIndex]}, 0);
              __currentIndex = __currentIndex + 4;
              if (__currentIndex + 4 > __indexLimit)
              {
                __noErrors = (__currentIndex == __indexLimit);
              }
              else
              {
                // The curve word is cast to the enum without checking that it is a defined member.
                this.curve = (MblCurve)((int)(__wireBytes[__currentIndex  ])<<24 |
                                        (int)(__wireBytes[__currentIndex+1])<<16 |
                                        (int)(__wireBytes[__currentIndex+2])<< 8 |
                                        (int)(__wireBytes[__currentIndex+3]));
                __currentIndex = __currentIndex + 4;
              }
            }
          }
        }
      }

      // If encountered any errors along the way, just return false instead of
      // setting __index
      if (__noErrors)
      {
        // Extra bytes in a record longer than 16 are skipped by advancing with the header's
        // length.
        __index = __index + __structSize;
      }

      return __noErrors;
    }


    /// <summary>
    /// Returns a new 16-byte array that begins 00 00 00 10.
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


    public void PackWireBytes(byte[] __destination, ref int __index)
    {
      // Get total size of packed structure
      int __structSize = this.WireByteSize;
      PackWireBytes(__destination, ref __index, __structSize);
    }

    /// <summary>
    /// The caller must leave 16 bytes free at __index; everything is written most significant byte
    /// first to match the unpacker.
    /// </summary>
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
      __destination[__index++] = (byte)(this.enabled ? 1 : 0);

      // BitConverter gives the float in host order, and writing bytes 3 to 0 produces big-endian
      // on a little-endian host, so 1.5f goes out as 3F C0 00 00.
      var __bytes = BitConverter.GetBytes(this.nominalCurrent);
      __destination[__index++] = __bytes[3];
      __destination[__index++] = __bytes[2];
      __destination[__index++] = __bytes[1];
      __destination[__index++] = __bytes[0];

      __destination[__index++] = (byte)(((int)this.curve >> 24) & 0xff);
      __destination[__index++] = (byte)(((int)this.curve >> 16) & 0xff);
      __destination[__index++] = (byte)(((int)this.curve >>  8) & 0xff);
      __destination[__index++] = (byte)(((int)this.curve      ) & 0xff);
    }


    /// <summary>
    /// curve goes out through ToString, so an undefined value appears as a digit string rather than
    /// a name.
    /// </summary>
    public JsonNode ToJson()
    {
      JsonNode __jvalue = new JsonObject {
                          { "enabled", this.enabled },
                          { "nominalCurrent", this.nominalCurrent },
                          { "curve", this.curve.ToString() }
      };
      return __jvalue;
  }


    /// <summary>
    /// Enum.Parse throws on an unknown curve name, and a missing curve key makes the ToString call
    /// on a null node throw.
    /// </summary>
    public void FromJson(JsonNode jvalue)
    {

      this.enabled = (Boolean)jvalue["enabled"];
      this.nominalCurrent = (float)jvalue["nominalCurrent"];
      this.curve = (MblCurve)Enum.Parse(typeof(MblCurve), jvalue["curve"].ToString());
    }


    /// <summary>
    /// Null gives false and another concrete type throws InvalidCastException. nominalCurrent is
    /// compared with !=, so a NaN current never equals anything, not even the same instance.
    /// </summary>
    public bool ValueEquals(BA.IBAWireStructMarshalingClass __otherObj)
    {
      if (__otherObj == null)
      {
        return false;
      }
      var __mostDerivedChild = (MblParams)(__otherObj);
      bool __retVal = true;
      if (this.enabled != __mostDerivedChild.enabled)
      {
        return false;
      }
      if (this.nominalCurrent != __mostDerivedChild.nominalCurrent)
      {
        return false;
      }
      if (this.curve != __mostDerivedChild.curve)
      {
        return false;
      }
      return __retVal;
    }
  }
}
