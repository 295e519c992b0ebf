/*
 * Holds fourteen per-channel values and converts them to and from a big-endian wire record and a
 * JSON object, and compares two instances field by field. PackWireBytes sizes its buffer from
 * WireByteSize, writes a four-byte total length, then each value in a four-byte slot, then the tid
 * string, and UnpackWireBytes reads that same layout back. WireByteSize and the two methods must
 * therefore change together. ToJson and FromJson use the same key for each field and write enums
 * as their names. Every member works on one set of private fields, which the properties expose
 * without checks.
 */
using System.Collections.Generic;
using Welvitec.CmdPipe.BOA2.ClassCode;
using Welvitec.CmdPipe.BOA2.TICommon;
using System.Text.Json.Nodes;
using System.Text;

namespace Welvitec.CmdPipe.BOA2.TIControlStatusInterface
{
  /// <summary>
  /// Wire layout in byte offsets: 0 total length, 4 aaCount, 8 aaEnable, 12 autoDisconnect, 16
  /// country, 20 localDtmfToneLevel, 24 dtmfOnDuration, 28 dtmfOffDuration, 32 dialToneLevel, 36
  /// waitForDialTone, 40 callerIDEnable, 44 hookFlashDuration, 48 useRedial, 52 tid length, 56 tid
  /// bytes. After these come one zero byte counted in the tid length, three zero bytes, and the
  /// callMonitoringEnable byte.
  /// </summary>
  public sealed class PerChannelAttrs : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
  {

/// auto-answer ring count
    private AutoAnswerCount aaCount; 
/// handling of auto answer calls
    private bool aaEnable; 
/// value that determines when to disconnect 
    private AutoDisconnectType autoDisconnect; 
/// the current calling standard for the DAA 
    private CountryCode country; 
/// signal level of locally generated dtmf tones 
    private float localDtmfToneLevel; 
/// duration of the locally generated dtmf on time 
    private uint dtmfOnDuration; 
/// duration of the locally generated dtmf off time 
    private uint dtmfOffDuration; 
/// level of the local dial tone 
    private float dialToneLevel; 
/// denotes use of dial tone detection 
    private bool waitForDialTone; 
/// denotes caller id enable option 
    private bool callerIDEnable; 
/// timed off-hook pulse duration 
    private uint hookFlashDuration; 
/// to use same digits for redial with defer redial option 
    private bool useRedial; 
/// provideds  TSP tid used to send notification 
    private string tid; 
/// denotes whether to use the call monitoring feature 
    private bool callMonitoringEnable; 
/// Construct PerChannelAttrs with default values
    public PerChannelAttrs() {
       // The enum fields start at their INVALID members. An unpacked record that stops before a
       // field leaves that field at this default.
       aaCount = AutoAnswerCount.INVALID_AUTOANSWERCOUNT;
       aaEnable = false;
       autoDisconnect = AutoDisconnectType.INVALID_AUTODISCONNECTTYPE;
       country = CountryCode.INVALID_COUNTRYCODE;
       localDtmfToneLevel = 0.0f;
       dtmfOnDuration = 0;
       dtmfOffDuration = 0;
       dialToneLevel = 0.0f;
       waitForDialTone = false;
       callerIDEnable = false;
       hookFlashDuration = 0;
       useRedial = false;
       // Starts empty rather than null because WireByteSize and PackWireBytes pass tid to
       // Encoding.UTF8.GetBytes, which throws on null.
       tid = string.Empty;
       callMonitoringEnable = false;
    }
/// auto-answer ring count
    public AutoAnswerCount AaCount { get { return aaCount;} set { aaCount = value;} }
/// handling of auto answer calls
    public bool AaEnable { get { return aaEnable;} set { aaEnable = value;} }
/// value that determines when to disconnect 
    public AutoDisconnectType AutoDisconnect { get { return autoDisconnect;} set { autoDisconnect = value;} }
/// the current calling standard for the DAA 
    public CountryCode Country { get { return country;} set { country = value;} }
/// signal level of locally generated dtmf tones 
    public float LocalDtmfToneLevel { get { return localDtmfToneLevel;} set { localDtmfToneLevel = value;} }
/// duration of the locally generated dtmf on time 
    public uint DtmfOnDuration { get { return dtmfOnDuration;} set { dtmfOnDuration = value;} }
/// duration of the locally generated dtmf off time 
    public uint DtmfOffDuration { get { return dtmfOffDuration;} set { dtmfOffDuration = value;} }
/// level of the local dial tone 
    public float DialToneLevel { get { return dialToneLevel;} set { dialToneLevel = value;} }
/// denotes use of dial tone detection 
    public bool WaitForDialTone { get { return waitForDialTone;} set { waitForDialTone = value;} }
/// denotes caller id enable option 
    public bool CallerIDEnable { get { return callerIDEnable;} set { callerIDEnable = value;} }
/// timed off-hook pulse duration 
    public uint HookFlashDuration { get { return hookFlashDuration;} set { hookFlashDuration = value;} }
/// to use same digits for redial with defer redial option 
    public bool UseRedial { get { return useRedial;} set { useRedial = value;} }
/// provideds  TSP tid used to send notification 
    public string Tid { get { return tid;} set { tid = value;} }
/// denotes whether to use the call monitoring feature 
    public bool CallMonitoringEnable { get { return callMonitoringEnable;} set { callMonitoringEnable = value;} }

/// Get the canonical wire-size of the object in its current state.
    public int WireByteSize
    {
      get
      {
        // The 56 covers the length header, twelve four-byte value slots and the tid length word.
        // The 5 covers the zero byte counted in the tid length, three padding bytes and the
        // callMonitoringEnable byte. For tid "AB" the size is 56 + 2 + 5 = 63.
        return 56  + ( Encoding.UTF8.GetBytes( tid ).Length + 5 );
      }
    }
/// Get if the size of the on-wire serialization is constant
    public bool SizeIsConstant
    {
      get
      {
          // The size depends on how many UTF-8 bytes tid encodes to.
          return false;
      }
    }


/// Get the C# type used to represent values of this object.
    public System.Type ValueType()
    {
      return typeof(PerChannelAttrs);
    }
/// Returns the value of the object (as a C# object)
    public object AsValue()
    {
      // Returns this same instance, so changes made through the result change this object.
      return this;
    }


    /// Redefine this object's value from a wire-serialization
    public bool UnpackWireBytes( byte[] __wireBytes )
    {
        // Reads from offset 0, uses the whole array as the limit, and discards the updated index.
        int __dummyIndex = 0;
        return UnpackWireBytes( __wireBytes, ref __dummyIndex, __wireBytes.Length );
    }

    /// Redefine this object's value from a wire-serialization
    public bool UnpackWireBytes( byte[] __wireBytes, ref int __index, int __indexLimit )
    {
        // __index moves forward field by field; __initIndex is kept so the caller's position can
        // be restored or set to the record end.
        int  __initIndex = __index, __size = 0;
        bool __retcode = ( __index + 4 <= __indexLimit );

        if ( __retcode )
        {
          // The header holds the record's total size including these four bytes, most significant
          // byte first.
          __size= __wireBytes[__index] << 24 | __wireBytes[__index+1] << 16 | __wireBytes[__index+2] << 8 | __wireBytes[__index+3];
          __index += 4;
          
          // A size of 4 or less, which includes any header with its top bit set, fails the whole
          // call. A size that runs past the caller's limit fails as well.
          if ( __size > 4 && __initIndex + __size <= __indexLimit )
          {
            // Narrows the limit to this record so that no field read goes past it, even when the
            // buffer holds more data after it.
            __indexLimit = __initIndex + __size;


            // Each field is read only if its four bytes fit. If the record ends exactly at this
            // slot, this field and every later one keep their current values and the call can
            // still succeed. A record that ends partway through a slot fails.
            if( __index + 4 <= __indexLimit )
            {
               aaCount = (AutoAnswerCount)(__wireBytes[__index] << 24 | __wireBytes[__index+1] << 16 | __wireBytes[__index+2] << 8 | __wireBytes[__index+3] );
               __index+= 4;
            }
            else if( __index != __indexLimit )
            {
               __retcode = false;
            }


            if( __index + 4 <= __indexLimit )
            {
               // Any nonzero byte in the slot reads as true, although PackWireBytes puts the flag
               // in the last byte only.
               aaEnable = ((__wireBytes[__index] & 0xFF | __wireBytes[__index+1] & 0xFF | __wireBytes[__index+2] & 0xFF | __wireBytes[__index+3] & 0xFF ) != 0);
               __index+= 4;
            }
            else if( __index != __indexLimit )
            {
               __retcode = false;
            }


            if( __index + 4 <= __indexLimit )
            {
               autoDisconnect = (AutoDisconnectType)(__wireBytes[__index] << 24 | __wireBytes[__index+1] << 16 | __wireBytes[__index+2] << 8 | __wireBytes[__index+3] );
               __index+= 4;
            }
            else if( __index != __indexLimit )
            {
               __retcode = false;
            }


            if( __index + 4 <= __indexLimit )
            {
               country = (CountryCode)(__wireBytes[__index] << 24 | __wireBytes[__index+1] << 16 | __wireBytes[__index+2] << 8 | __wireBytes[__index+3] );
               __index+= 4;
            }
            else if( __index != __indexLimit )
            {
               __retcode = false;
            }


            if( __index + 4 <= __indexLimit )
            {
              // The bytes are reversed before BitConverter.ToSingle, mirroring the reversal of
              // BitConverter.GetBytes in PackWireBytes, so a round trip on one host restores the
              // same float.
              byte[] __TMP_float = new byte[4] { __wireBytes[__index+3], __wireBytes[__index+2], __wireBytes[__index+1], __wireBytes[__index] };
              localDtmfToneLevel = System.BitConverter.ToSingle( __TMP_float, 0);

               __index+= 4;
            }
            else if( __index != __indexLimit )
            {
               __retcode = false;
            }


            if( __index + 4 <= __indexLimit )
            {
               // The uint casts keep the whole expression unsigned, so values from 0x80000000
               // upward come back unchanged.
               dtmfOnDuration = (uint)__wireBytes[__index] << 24 | (uint)__wireBytes[__index+1] << 16 | (uint)__wireBytes[__index+2] << 8 | __wireBytes[__index+3];
               __index+= 4;
            }
            else if( __index != __indexLimit )
            {
               __retcode = false;
            }


            if( __index + 4 <= __indexLimit )
            {
               dtmfOffDuration = (uint)__wireBytes[__index] << 24 | (uint)__wireBytes[__index+1] << 16 | (uint)__wireBytes[__index+2] << 8 | __wireBytes[__index+3];
               __index+= 4;
            }
            else if( __index != __indexLimit )
            {
               __retcode = false;
            }


            if( __index + 4 <= __indexLimit )
            {
              byte[] __TMP_float = new byte[4] { __wireBytes[__index+3], __wireBytes[__index+2], __wireBytes[__index+1], __wireBytes[__index] };
              dialToneLevel = System.BitConverter.ToSingle( __TMP_float, 0);

               __index+= 4;
            }
            else if( __index != __indexLimit )
            {
               __retcode = false;
            }


            if( __index + 4 <= __indexLimit )
            {
               waitForDialTone = ((__wireBytes[__index] & 0xFF | __wireBytes[__index+1] & 0xFF | __wireBytes[__index+2] & 0xFF | __wireBytes[__index+3] & 0xFF ) != 0);
               __index+= 4;
            }
            else if( __index != __indexLimit )
            {
               __retcode = false;
            }


            if( __index + 4 <= __indexLimit )
            {
               callerIDEnable = ((__wireBytes[__index] & 0xFF | __wireBytes[__index+1] & 0xFF | __wireBytes[__index+2] & 0xFF | __wireBytes[__index+3] & 0xFF ) != 0);
               __index+= 4;
            }
            else if( __index != __indexLimit )
            {
               __retcode = false;
            }


            if( __index + 4 <= __indexLimit )
            {
               hookFlashDuration = (uint)__wireBytes[__index] << 24 | (uint)__wireBytes[__index+1] << 16 | (uint)__wireBytes[__index+2] << 8 | __wireBytes[__index+3];
               __index+= 4;
            }
            else if( __index != __indexLimit )
            {
               __retcode = false;
            }


            if( __index + 4 <= __indexLimit )
            {
               useRedial = ((__wireBytes[__index] & 0xFF | __wireBytes[__index+1] & 0xFF | __wireBytes[__index+2] & 0xFF | __wireBytes[__index+3] & 0xFF ) != 0);
               __index+= 4;
            }
            else if( __index != __indexLimit )
            {
               __retcode = false;
            }


            if( __index + 4 <= __indexLimit )
            {
                // The length word counts the tid bytes plus one trailing byte.
                uint __strLen = (uint)__wireBytes[__index] << 24 | (uint)__wireBytes[__index+1] << 16 | (uint)__wireBytes[__index+2] << 8 | __wireBytes[__index+3];
                __index += 4;

                // Adding an int and a uint yields a long here, so a huge length fails this check
                // instead of wrapping.
                if( __index + __strLen <= __indexLimit )
                {
                    // A length of 0 or 1 yields an empty string. Otherwise the last counted byte
                    // is left out, so a length of 3 decodes 2 bytes.
                    if ( __strLen > 1 )
                    {
                       tid = Encoding.UTF8.GetString( __wireBytes, __index, (int)__strLen - 1 );
                    }
                    else
                    {
                        tid = string.Empty;
                    }

                    // Skips every counted byte, including the trailing one that was not decoded.
                    __index += (int)__strLen;
                }
                else
                {
                    __retcode = false;
                }
            }
            else if( __index != __indexLimit )
            {
                __retcode = false;
            }


            // The tid step has already consumed the first padding zero, so this slot is the
            // remaining three zeros plus the flag byte.
            if( __index + 4 <= __indexLimit )
            {
               callMonitoringEnable = ((__wireBytes[__index] & 0xFF | __wireBytes[__index+1] & 0xFF | __wireBytes[__index+2] & 0xFF | __wireBytes[__index+3] & 0xFF ) != 0);
               __index+= 4;
            }
            else if( __index != __indexLimit )
            {
               __retcode = false;
            }

          }
          else
          {
            __retcode = false;
          }
        }

        // On success the index jumps to the end given by the header, which skips any bytes after
        // the last known field.
        if( __retcode )
        {
          __index = __initIndex + __size;
        }
        else
        {
          // On failure the index returns to the start, but fields assigned before the failure keep
          // their new values.
          __index = __initIndex;
        }

        return __retcode;
    }


    /// Get the wire-serialization of this object
    public byte[] PackWireBytes()
    {
        // The buffer is sized exactly from WireByteSize, so the header value matches the buffer
        // length.
        int __neededLength = WireByteSize;
        byte[] __wireBytes = new byte[__neededLength];

        int __dummyIndex = 0;
        PackWireBytes( __wireBytes, ref __dummyIndex, __neededLength );

        return __wireBytes;
    }


    /// Store this object's wire-serialization
    public void PackWireBytes( byte[] __destination, ref int __index )
    {
        // The destination must have WireByteSize bytes free from __index, or an array write throws
        // IndexOutOfRangeException partway through. On return the index has advanced by that many
        // bytes.
        PackWireBytes( __destination, ref __index, WireByteSize );
    }

    /// Store this object's wire-serialization
    private void PackWireBytes( byte[] __destination, ref int __index, int __structSize )
    {
        byte[] __tmparray; // for bitconverter results
        // This total size is what UnpackWireBytes uses to bound the record and to find its end.
        __destination[__index++] = (byte)(__structSize >> 24);
        __destination[__index++] = (byte)(__structSize >> 16);
        __destination[__index++] = (byte)(__structSize >>  8);
        __destination[__index++] = (byte)(__structSize);
        // Each enum is cast to uint and split with unsigned shifts into four bytes, most
        // significant first.
        __destination[__index++] = (byte)((uint)aaCount >>> 24);
        __destination[__index++] = (byte)((uint)aaCount >>> 16);
        __destination[__index++] = (byte)((uint)aaCount >>>  8);
        __destination[__index++] = (byte)((uint)aaCount);
        // Booleans take a four-byte slot: three zeros, then 0 or 1.
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = (byte)(aaEnable ? 1 : 0);
        __destination[__index++] = (byte)((uint)autoDisconnect >>> 24);
        __destination[__index++] = (byte)((uint)autoDisconnect >>> 16);
        __destination[__index++] = (byte)((uint)autoDisconnect >>>  8);
        __destination[__index++] = (byte)((uint)autoDisconnect);
        __destination[__index++] = (byte)((uint)country >>> 24);
        __destination[__index++] = (byte)((uint)country >>> 16);
        __destination[__index++] = (byte)((uint)country >>>  8);
        __destination[__index++] = (byte)((uint)country);
        __tmparray = System.BitConverter.GetBytes(localDtmfToneLevel);
        // Writes BitConverter's bytes in reverse order; UnpackWireBytes reverses them again.
        __destination[__index++] = __tmparray[3];
        __destination[__index++] = __tmparray[2];
        __destination[__index++] = __tmparray[1];
        __destination[__index++] = __tmparray[0];
        __destination[__index++] = (byte)(dtmfOnDuration >> 24);
        __destination[__index++] = (byte)(dtmfOnDuration >> 16);
        __destination[__index++] = (byte)(dtmfOnDuration >>  8);
        __destination[__index++] = (byte)(dtmfOnDuration);
        __destination[__index++] = (byte)(dtmfOffDuration >> 24);
        __destination[__index++] = (byte)(dtmfOffDuration >> 16);
        __destination[__index++] = (byte)(dtmfOffDuration >>  8);
        __destination[__index++] = (byte)(dtmfOffDuration);
        __tmparray = System.BitConverter.GetBytes(dialToneLevel);
        __destination[__index++] = __tmparray[3];
        __destination[__index++] = __tmparray[2];
        __destination[__index++] = __tmparray[1];
        __destination[__index++] = __tmparray[0];

        // padding
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = 0;


        __destination[__index++] = (byte)(waitForDialTone ? 1 : 0);

        // padding
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = 0;


        __destination[__index++] = (byte)(callerIDEnable ? 1 : 0);
        __destination[__index++] = (byte)(hookFlashDuration >> 24);
        __destination[__index++] = (byte)(hookFlashDuration >> 16);
        __destination[__index++] = (byte)(hookFlashDuration >>  8);
        __destination[__index++] = (byte)(hookFlashDuration);

        // padding
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = 0;

        __destination[__index++] = (byte)(useRedial ? 1 : 0);
            {
                 byte[] __strData = Encoding.UTF8.GetBytes( tid );
                 // The length is one more than the number of bytes copied. The extra byte is the
                 // first of the four padding zeros written right after the copy, and
                 // UnpackWireBytes consumes it as part of the string.
                 int   __strLength = __strData.Length + 1;

                 __destination[__index++] = (byte)(__strLength >> 24);
                 __destination[__index++] = (byte)(__strLength >> 16);
                 __destination[__index++] = (byte)(__strLength >>  8);
                 __destination[__index++] = (byte)(__strLength);

                 __strData.CopyTo( __destination, __index );
                 __index = __index + __strData.Length;
            }

        // padding
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = 0;
        __destination[__index++] = 0;


        // With the three zeros before it, this byte completes the four-byte slot that
        // UnpackWireBytes reads last.
        __destination[__index++] = (byte)(callMonitoringEnable ? 1 : 0);
     }


    /// Get this objects JSON representation.
    public JsonNode ToJson()
    {
        JsonObject result = new JsonObject();
        // Enums are written as their names with ToString; numbers, bools and tid are stored as
        // JSON values.
        result["aaCount"] = aaCount.ToString();
        result["aaEnable"] = aaEnable;
        result["autoDisconnect"] = autoDisconnect.ToString();
        result["country"] = country.ToString();
        result["localDtmfToneLevel"] = localDtmfToneLevel;
        result["dtmfOnDuration"] = dtmfOnDuration;
        result["dtmfOffDuration"] = dtmfOffDuration;
        result["dialToneLevel"] = dialToneLevel;
        result["waitForDialTone"] = waitForDialTone;
        result["callerIDEnable"] = callerIDEnable;
        result["hookFlashDuration"] = hookFlashDuration;
        result["useRedial"] = useRedial;
        result["tid"] = tid;
        result["callMonitoringEnable"] = callMonitoringEnable;
        return result;
    }


    /// Set the value of this object from the provided JSON representation.
    public void FromJson( JsonNode jvalue )
    {
            // Enum.Parse accepts the names that ToJson writes, as well as numeric strings. A
            // missing key or an unconvertible value throws at that assignment, and fields assigned
            // before it stay updated.
            aaCount = (AutoAnswerCount)(System.Enum.Parse((typeof(AutoAnswerCount)), jvalue["aaCount"].ToString()));
            aaEnable = (bool)jvalue["aaEnable"];
            autoDisconnect = (AutoDisconnectType)(System.Enum.Parse((typeof(AutoDisconnectType)), jvalue["autoDisconnect"].ToString()));
            country = (CountryCode)(System.Enum.Parse((typeof(CountryCode)), jvalue["country"].ToString()));
            localDtmfToneLevel = (float)jvalue["localDtmfToneLevel"];
            dtmfOnDuration = (uint)jvalue["dtmfOnDuration"];
            dtmfOffDuration = (uint)jvalue["dtmfOffDuration"];
            dialToneLevel = (float)jvalue["dialToneLevel"];
            waitForDialTone = (bool)jvalue["waitForDialTone"];
            callerIDEnable = (bool)jvalue["callerIDEnable"];
            hookFlashDuration = (uint)jvalue["hookFlashDuration"];
            useRedial = (bool)jvalue["useRedial"];
            tid = (string)jvalue["tid"];
            callMonitoringEnable = (bool)jvalue["callMonitoringEnable"];
    }


    /// Returns the equality of this object and the provided object
    public  bool  ValueEquals( IBAWireStructMarshalingClass __otherObj )
    {
        if ( __otherObj == null )
        {
            return false;
        }

        // The cast throws InvalidCastException when the argument is any other
        // IBAWireStructMarshalingClass type.
        PerChannelAttrs __other = (PerChannelAttrs)__otherObj;
        if ( aaCount != __other.aaCount )      return false;
        if ( aaEnable != __other.aaEnable )      return false;
        if ( autoDisconnect != __other.autoDisconnect )      return false;
        if ( country != __other.country )      return false;
        // Float != means a NaN level never compares equal, not even with the same object.
        if ( localDtmfToneLevel != __other.localDtmfToneLevel )      return false;
        if ( dtmfOnDuration != __other.dtmfOnDuration )      return false;
        if ( dtmfOffDuration != __other.dtmfOffDuration )      return false;
        if ( dialToneLevel != __other.dialToneLevel )      return false;
        if ( waitForDialTone != __other.waitForDialTone )      return false;
        if ( callerIDEnable != __other.callerIDEnable )      return false;
        if ( hookFlashDuration != __other.hookFlashDuration )      return false;
        if ( useRedial != __other.useRedial )      return false;
        // String != compares the contents ordinally, not the references.
        if ( tid != __other.tid )   return false;
        if ( callMonitoringEnable != __other.callMonitoringEnable )      return false;
        return true;

    }
  }
}
