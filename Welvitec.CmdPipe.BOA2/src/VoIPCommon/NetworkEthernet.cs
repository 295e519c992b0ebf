namespace Welvitec.CmdPipe.BOA2.VoIPCommon
{
/// <summary>
/// Ethernet struct to store the options for Ethernet Settings
/// </summary>
public sealed class NetworkEthernet: IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
  private VoIPEthSpeed ethSpeed;
  private VoIPEthDuplex ethDuplex;
  private bool padShortFrame;
  private bool acceptShortFrame;
  private bool ignoreUnsolicitedArp;
  /// <summary>
  /// Initializes a new instance of the <see cref="NetworkEthernet"/> class having default properties.
  /// </summary>
  public NetworkEthernet()
  {
  ethSpeed = VoIPEthSpeed.INVALID_VOIPETHSPEED;
  ethDuplex = VoIPEthDuplex.INVALID_VOIPETHDUPLEX;
  padShortFrame = false;
  acceptShortFrame = false;
  ignoreUnsolicitedArp = false;
  }

  /// <summary>
  /// Ethernet Speed
  /// </summary>
  public VoIPEthSpeed EthSpeed
  {
    get
    {
      return ethSpeed;
    }
    set
    {
      ethSpeed = value;
    }
  }
  /// <summary>
  /// Ethernet Duplex
  /// </summary>
  public VoIPEthDuplex EthDuplex
  {
    get
    {
      return ethDuplex;
    }
    set
    {
      ethDuplex = value;
    }
  }
  /// <summary>
  /// If true, short frames will be padded
  /// </summary>
  public bool PadShortFrame
  {
    get
    {
      return padShortFrame;
    }
    set
    {
      padShortFrame = value;
    }
  }
  /// <summary>
  /// If true, short frames will be accepted on the interface
  /// </summary>
  public bool AcceptShortFrame
  {
    get
    {
      return acceptShortFrame;
    }
    set
    {
      acceptShortFrame = value;
    }
  }
  /// <summary>
  /// If true, unsolicited ARP is ignored
  /// </summary>
  public bool IgnoreUnsolicitedArp
  {
    get
    {
      return ignoreUnsolicitedArp;
    }
    set
    {
      ignoreUnsolicitedArp = value;
    }
  }

  /// <summary>
  /// Wire size
  /// </summary>
  public int WireByteSize
  {
    get
    {
      // Fixed 24 bytes: the length word plus five 4-byte fields.
      return
        4 + // struct length self-descriptor
        4 + // ethSpeed, 4 bytes
        4 + // ethDuplex, 4 bytes
        4 + // padShortFrame, 4 bytes
        4 + // acceptShortFrame, 4 bytes
        4; // ignoreUnsolicitedArp, 4 bytes
    }
  }

  /// <summary>
  /// Declare fixed size
  /// </summary>
  public bool SizeIsConstant
  {
    get { return true; }
  }

  /// <summary>
  /// Get this type
  /// </summary>
  public System.Type ValueType()
  {
    return GetType();
  }

  /// <summary>
  /// Get this as base type
  /// </summary>
  public object AsValue()
  {
    return this;
  }

  /// <summary>
  /// Unpack wire bytes
  /// </summary>
  /// <param name="__wireBytes">Byte array with the data</param>
  /// <returns>Success</returns>
  public bool UnpackWireBytes(byte [] __wireBytes)
  {
    int __index = 0;
    return UnpackWireBytes(__wireBytes, ref __index, __wireBytes.Length);
  }

  /// <summary>
  /// Unpack wire bytes
  /// </summary>
  /// <param name="__wireBytes">Byte array with the data</param>
  /// <param name="__index">Index to start extracting the struct</param>
  /// <param name="__indexLimit">Index where proper parsing is expected to end</param>
  /// <returns>Success</returns>
  public bool UnpackWireBytes(byte [] __wireBytes, ref int __index, int __indexLimit)
  {
    int __currentIndex = __index;
    int __structSize = 0;
    bool __success = false;

    if (__currentIndex+4 <= __indexLimit)
    {
      __structSize = (__wireBytes[__currentIndex]<<24) | (__wireBytes[__currentIndex + 1]<<16) | (__wireBytes[__currentIndex + 2]<<8) | __wireBytes[__currentIndex + 3];
      __currentIndex += 4;

      // The size word counts itself, so 4 or less means an empty body. A top bit set reads as
      // negative and also fails here.
      if (__structSize <= 4 || __index + __structSize > __indexLimit)
      {
        __success = false;
      }
      else
      {
        // From here on reads are limited to the declared end, so anything extra is skipped rather
        // than read as part of the next struct.
        __indexLimit = __index + __structSize;
        __success = true;

        // ethSpeed (VoIPEthSpeed)

        if (__currentIndex + 4 <= __indexLimit)
        {
          // The raw integer is cast without a range check, so undefined enum values get through.
          ethSpeed = (VoIPEthSpeed)( (__wireBytes[__currentIndex]<<24)| (__wireBytes[__currentIndex+1]<<16)| (__wireBytes[__currentIndex+2]<<8)| __wireBytes[__currentIndex+3]);
          __currentIndex += 4;

          // ethDuplex (VoIPEthDuplex)

          if (__currentIndex + 4 <= __indexLimit)
          {
            ethDuplex = (VoIPEthDuplex)( (__wireBytes[__currentIndex]<<24)| (__wireBytes[__currentIndex+1]<<16)| (__wireBytes[__currentIndex+2]<<8)| __wireBytes[__currentIndex+3]);
            __currentIndex += 4;

            // padShortFrame (bool)

            if (__currentIndex + 4 <= __indexLimit)
            {
              // Any nonzero byte in the word reads as true, which is looser than the 0/1 that
              // packing writes.
              padShortFrame = (__wireBytes[__currentIndex] != 0) || (__wireBytes[__currentIndex + 1] != 0) || (__wireBytes[__currentIndex + 2] != 0) || (__wireBytes[__currentIndex + 3] != 0);
              __currentIndex += 4;

              // acceptShortFrame (bool)

              if (__currentIndex + 4 <= __indexLimit)
              {
                acceptShortFrame = (__wireBytes[__currentIndex] != 0) || (__wireBytes[__currentIndex + 1] != 0) || (__wireBytes[__currentIndex + 2] != 0) || (__wireBytes[__currentIndex + 3] != 0);
                __currentIndex += 4;

                // ignoreUnsolicitedArp (bool)

                if (__currentIndex + 4 <= __indexLimit)
                {
                  ignoreUnsolicitedArp = (__wireBytes[__currentIndex] != 0) || (__wireBytes[__currentIndex + 1] != 0) || (__wireBytes[__currentIndex + 2] != 0) || (__wireBytes[__currentIndex + 3] != 0);
                  __currentIndex += 4;
                }
                else
                {
                  // An early end at a field boundary counts as success. The remaining flags keep
                  // their prior values, which are the constructor defaults on a fresh instance.
                  __success = __currentIndex == __indexLimit;
                }
              }
              else
              {
                __success = __currentIndex == __indexLimit;
              }
            }
            else
            {
              __success = __currentIndex == __indexLimit;
            }
          }
          else
          {
            __success = __currentIndex == __indexLimit;
          }
        }
        else
        {
          __success = __currentIndex == __indexLimit;
        }
      }
    }

    // only update the caller's index to one beyond the declared length of this structure -- only unpack known struct members (for forward compatibility)
    if (__success)
    {
      // Advancing by the declared size skips trailing fields added by newer writers.
      __index += __structSize; // index to one beyond the struct size (skipping over struct members "compiled out" -- all preceeded by their size parameter )
    }

    return __success;
  }

  /// <summary>
  /// Pack to wire bytes
  /// </summary>
  public byte[] PackWireBytes()
  {
    int __size = WireByteSize;
    byte [] __bytes = new byte[__size];
    int __index = 0;

    PackWireBytes(__bytes, ref __index, __size);

    return __bytes;
  }

  /// <summary>
  /// Pack to wire bytes
  /// </summary>
  public void PackWireBytes(byte [] __destination, ref int __index)
  {
    PackWireBytes(__destination, ref __index, WireByteSize);
  }

  /// <summary>
  /// No bounds check: 24 bytes must be free from __index onward.
  /// </summary>
  private void PackWireBytes(byte [] __destination, ref int __index, int __structSize)
  {
    __destination[__index++] = (byte)(__structSize>>24);
    __destination[__index++] = (byte)(__structSize>>16);
    __destination[__index++] = (byte)(__structSize>>8);
    __destination[__index++] = (byte)(__structSize);

    // Enums are written as their numeric value. Changing VoIPEthSpeed or VoIPEthDuplex numbering
    // changes the wire meaning.
    __destination[__index++] = (byte)(((int)ethSpeed)>>24);
    __destination[__index++] = (byte)(((int)ethSpeed)>>16);
    __destination[__index++] = (byte)(((int)ethSpeed)>>8);
    __destination[__index++] = (byte)(((int)ethSpeed));

    __destination[__index++] = (byte)(((int)ethDuplex)>>24);
    __destination[__index++] = (byte)(((int)ethDuplex)>>16);
    __destination[__index++] = (byte)(((int)ethDuplex)>>8);
    __destination[__index++] = (byte)(((int)ethDuplex));

    // Bools are written as a big-endian word whose value is 0 or 1.
    __destination[__index++] = (byte)(0);
    __destination[__index++] = (byte)(0);
    __destination[__index++] = (byte)(0);
    __destination[__index++] = (byte)(padShortFrame ? 1 : 0);

    __destination[__index++] = (byte)(0);
    __destination[__index++] = (byte)(0);
    __destination[__index++] = (byte)(0);
    __destination[__index++] = (byte)(acceptShortFrame ? 1 : 0);

    __destination[__index++] = (byte)(0);
    __destination[__index++] = (byte)(0);
    __destination[__index++] = (byte)(0);
    __destination[__index++] = (byte)(ignoreUnsolicitedArp ? 1 : 0);
  }

  /// <summary>
  /// Convert this struct to Json
  /// </summary>
  public System.Text.Json.Nodes.JsonNode ToJson()
  {
    System.Text.Json.Nodes.JsonNode jnode;
    {
      jnode = new System.Text.Json.Nodes.JsonObject()
        {
                {
                "ethSpeed",
                ethSpeed.ToString()
                },
                {
                "ethDuplex",
                ethDuplex.ToString()
                },
                {
                "padShortFrame",
                padShortFrame
                },
                {
                "acceptShortFrame",
                acceptShortFrame
                },
                {
                "ignoreUnsolicitedArp",
                ignoreUnsolicitedArp
                }};
    }

    return jnode;
  }

  /// <summary>
  /// Set this struct from Json
  /// </summary>
  public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
  {

      // This throws on an unknown name or a missing key, and it accepts numeric strings.
      ethSpeed = (VoIPEthSpeed)System.Enum.Parse(typeof(VoIPEthSpeed), jvalue["ethSpeed"].ToString());

      ethDuplex = (VoIPEthDuplex)System.Enum.Parse(typeof(VoIPEthDuplex), jvalue["ethDuplex"].ToString());

      padShortFrame = (bool)jvalue["padShortFrame"];

      acceptShortFrame = (bool)jvalue["acceptShortFrame"];

      ignoreUnsolicitedArp = (bool)jvalue["ignoreUnsolicitedArp"];
  }

  /// <summary>
  /// Member-by-member equality comparison
  /// </summary>
  public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
  {
    if (__otherObj == null)
    {
      return false;
    }

    // The cast throws if the argument is some other marshaling type.
    NetworkEthernet otherStruct = (NetworkEthernet)__otherObj;

    if (ethSpeed != otherStruct.ethSpeed)
    {
      return false;
    }

    if (ethDuplex != otherStruct.ethDuplex)
    {
      return false;
    }

    if (padShortFrame != otherStruct.padShortFrame)
    {
      return false;
    }

    if (acceptShortFrame != otherStruct.acceptShortFrame)
    {
      return false;
    }

    if (ignoreUnsolicitedArp != otherStruct.ignoreUnsolicitedArp)
    {
      return false;
    }

    return true;
  }
}
}
