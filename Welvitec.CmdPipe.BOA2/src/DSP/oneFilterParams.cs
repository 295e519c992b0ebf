using System;
using System.Text.Json.Nodes;

namespace Welvitec.CmdPipe.BOA2.DSP
{
  /// <summary>
  /// A strongly typed class used to represent data communicated to and from an Amp device
  /// through the command pipe.
  /// </summary>
  public sealed class oneFilterParams
    : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass{
    /// <summary>
    /// Member variables
    /// </summary>
    float freq;
    /// <summary>
    /// Together with freq and bandwidth, these are the three floats that make up the 12-byte body
    /// after the size prefix.
    /// </summary>
    float gain;
    float bandwidth;

    #region oneFilterParams Constructors
    /// <summary>
    /// Constructor
    /// </summary>
    public oneFilterParams()
    {
      this.freq = 0.0f;
      this.gain = 0.0f;
      this.bandwidth = 0.0f;
    }
    #endregion oneFilterParams Constructors
    #region oneFilterParams Public Properties
    /// <summary>
    /// Property to get/set Freq
    /// </summary>
    public float Freq
    {
      get { return this.freq; }
      set { this.freq = value; }
    }

    /// <summary>
    /// Property to get/set Gain
    /// </summary>
    public float Gain
    {
      get { return this.gain; }
      set { this.gain = value; }
    }

    /// <summary>
    /// Property to get/set Bandwidth
    /// </summary>
    public float Bandwidth
    {
      get { return this.bandwidth; }
      set { this.bandwidth = value; }
    }

    /// <summary>
    /// Property to Get the maximum size of the structure
    /// </summary>
    public int WireByteSize
    {
      get
      {
        // The 4-byte size prefix plus three 4-byte floats gives 4 + 3 * 4 = 16.
        return 16;
      }
    }

    /// <summary>
    /// Property to Get if the size is constant
    /// </summary>
    public bool SizeIsConstant
    {
      get
      {
        return true;
      }
    }
    #endregion oneFilterParams Public Properties
    #region Class overrides
    /// <summary>
    /// Method to Get the Type of the Class
    /// </summary>
    /// <returns>Type of the attribute</returns>

    public Type ValueType()
    {
      return typeof(oneFilterParams);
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
      if (__currentIndex + 4 <= __indexLimit)
      {
        __startIndex = (((__wireBytes[__currentIndex] << 24) | (__wireBytes[__currentIndex + 1] << 16) | (__wireBytes[__currentIndex + 2] << 8) | __wireBytes[__currentIndex + 3]));
        __currentIndex = __currentIndex + 4;
      }
      else
      {
        return false;
      }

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
        __indexLimit= __index + __startIndex;
        // The fields are read in the order freq, gain, bandwidth. A body that ends exactly on a
        // field boundary succeeds, and the remaining fields keep their current values. A body that
        // stops partway through a field fails.
        if (__currentIndex + 4 > __indexLimit)
        {
          __retVal = (__currentIndex == __indexLimit);
        }
        else
        {
          // The wire carries floats big-endian. The bytes are reversed into the order BitConverter
          // reads, which assumes a little-endian host.
          byte[] __temp0 = new byte[4];
          __temp0[0] = __wireBytes[__currentIndex+3];
          __temp0[1] = __wireBytes[__currentIndex+2];
          __temp0[2] = __wireBytes[__currentIndex+1];
          __temp0[3] = __wireBytes[__currentIndex];

          this.freq = BitConverter.ToSingle(__temp0, 0);
          __currentIndex = __currentIndex + 4;
          if (__currentIndex + 4 > __indexLimit)
          {
            __retVal = (__currentIndex == __indexLimit);
          }
          else
          {
            byte[] __temp1 = new byte[4];
            __temp1[0] = __wireBytes[__currentIndex+3];
            __temp1[1] = __wireBytes[__currentIndex+2];
            __temp1[2] = __wireBytes[__currentIndex+1];
            __temp1[3] = __wireBytes[__currentIndex];

            this.gain = BitConverter.ToSingle(__temp1, 0);
            __currentIndex = __currentIndex + 4;
            if (__currentIndex + 4 > __indexLimit)
            {
              __retVal = (__currentIndex == __indexLimit);
            }
            else
            {
              byte[] __temp2 = new byte[4];
              __temp2[0] = __wireBytes[__currentIndex+3];
              __temp2[1] = __wireBytes[__currentIndex+2];
              __temp2[2] = __wireBytes[__currentIndex+1];
              __temp2[3] = __wireBytes[__currentIndex];

              this.bandwidth = BitConverter.ToSingle(__temp2, 0);
              __currentIndex = __currentIndex + 4;
            }
          }
        }
      }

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
      // BitConverter gives the bytes in host order. Writing them from the last to the first
      // produces big-endian output on a little-endian host, which mirrors the unpack step.
      byte[] __temp0 = BitConverter.GetBytes(freq);
      __destination[__index++] = __temp0[3];
      __destination[__index++] = __temp0[2];
      __destination[__index++] = __temp0[1];
      __destination[__index++] = __temp0[0];
      byte[] __temp1 = BitConverter.GetBytes(gain);
      __destination[__index++] = __temp1[3];
      __destination[__index++] = __temp1[2];
      __destination[__index++] = __temp1[1];
      __destination[__index++] = __temp1[0];
      byte[] __temp2 = BitConverter.GetBytes(bandwidth);
      __destination[__index++] = __temp2[3];
      __destination[__index++] = __temp2[2];
      __destination[__index++] = __temp2[1];
      __destination[__index++] = __temp2[0];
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
        ["freq"] = freq,
        ["gain"] = gain,
        ["bandwidth"] = bandwidth,
      };
    }

    /// <summary>
    /// populates the values from the JSON Node
    /// </summary>
    /// <param name="jvalue"> JSON Value</param>
    public void FromJson(JsonNode jvalue)
    {
      // Each key must be present and numeric, or the cast throws. Fields assigned before the
      // failing key keep their new values.
      freq = (float)jvalue["freq"];
      gain = (float)jvalue["gain"];
      bandwidth = (float)jvalue["bandwidth"];
    }
    #endregion IBAJsonClass methods.
    /// <summary>
    /// Compares the values with other objects
    /// </summary>
    /// <param name="__otherObj">Object to be compared</param>
    /// <returns>true if values are equal; false otherwise</returns>
    /// 
    public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
      if (__otherObj == null) return false;
      oneFilterParams __other = ((oneFilterParams)__otherObj);
      // This uses exact float comparison, so NaN never equals itself, while 0.0 and -0.0 count as
      // equal.
      if (this.freq != __other.freq) return false;
      if (this.gain != __other.gain) return false;
      if (this.bandwidth != __other.bandwidth) return false;
      return true;
    }
  }
}
