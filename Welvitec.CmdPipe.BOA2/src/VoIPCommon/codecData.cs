namespace Welvitec.CmdPipe.BOA2.VoIPCommon
{
/// <summary>
/// Codec Data(Needed for the Listing of all the codecs)
/// </summary>
public sealed class codecData: IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
  private VoIPCodecs codec;
  private bool inUse;
  private uint maxJitterBuffer;
  private uint minJitterBuffer;
  /// <summary>
  /// Initializes a new instance of the <see cref="codecData"/> class having default properties.
  /// </summary>
  public codecData()
  {
  codec = VoIPCodecs.INVALID_VOIPCODECS;
  inUse = default (bool);
  maxJitterBuffer = 0;
  minJitterBuffer = 0;
  }

  /// <summary>
  /// Codec
  /// </summary>
  public VoIPCodecs Codec
  {
    get
    {
      return codec;
    }
    set
    {
      codec = value;
    }
  }
  /// <summary>
  /// In Use
  /// </summary>
  public bool InUse
  {
    get
    {
      return inUse;
    }
    set
    {
      inUse = value;
    }
  }
  /// <summary>
  /// Max Jitter Buffer
  /// </summary>
  public uint MaxJitterBuffer
  {
    get
    {
      return maxJitterBuffer;
    }
    set
    {
      maxJitterBuffer = value;
    }
  }
  /// <summary>
  /// Min Jitter Buffer
  /// </summary>
  public uint MinJitterBuffer
  {
    get
    {
      return minJitterBuffer;
    }
    set
    {
      minJitterBuffer = value;
    }
  }

  /// <summary>
  /// Wire size
  /// </summary>
  public int WireByteSize
  {
    get
    {
      // Fixed 20 bytes in all. Each scalar, including the bool, takes a full 4-byte big-endian
      // word.
      return
        4 + // struct length self-descriptor
        4 + // codec, 4 bytes
        4 + // inUse, 4 bytes
        4 + // maxJitterBuffer, 4 bytes
        4; // minJitterBuffer, 4 bytes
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
      __structSize = (__wireBytes[__currentIndex]<<24) | (__wireBytes[__currentIndex+1]<<16) | (__wireBytes[__currentIndex+2]<<8) | __wireBytes[__currentIndex+3];
      __currentIndex += 4;

      // A struct size of 4 or less means no members, so it is rejected. A top bit set decodes as
      // negative and fails this test as well.
      if (__structSize <= 4 || __index + __structSize > __indexLimit)
      {
        __success = false;
      }
      else
      {
        __indexLimit = __index + __structSize;
        __success = true;

        // codec (VoIPCodecs)

        if (__currentIndex + 4 <= __indexLimit)
        {
          // The enum value is taken raw from the wire, so numbers with no named member are kept
          // unchanged.
          codec = (VoIPCodecs)( (__wireBytes[__currentIndex]<<24)| (__wireBytes[__currentIndex+1]<<16)| (__wireBytes[__currentIndex+2]<<8)| __wireBytes[__currentIndex+3]);
          __currentIndex += 4;

          // inUse (bool)

          if (__currentIndex + 4 <= __indexLimit)
          {
            // Any nonzero byte reads as true, though packing only ever writes 0 or 1 in the last
            // byte.
            inUse = (__wireBytes[__currentIndex] != 0) || (__wireBytes[__currentIndex + 1] != 0) || (__wireBytes[__currentIndex + 2] != 0) || (__wireBytes[__currentIndex + 3] != 0);
            __currentIndex += 4;

            // maxJitterBuffer (uint)

            if (__currentIndex + 4 <= __indexLimit)
            {
              maxJitterBuffer = ((uint)__wireBytes[__currentIndex]<<24) | ((uint)__wireBytes[__currentIndex+1]<<16) | ((uint)__wireBytes[__currentIndex+2]<<8) | __wireBytes[__currentIndex+3];
              __currentIndex += 4;

              // minJitterBuffer (uint)

              if (__currentIndex + 4 <= __indexLimit)
              {
                minJitterBuffer = ((uint)__wireBytes[__currentIndex]<<24) | ((uint)__wireBytes[__currentIndex+1]<<16) | ((uint)__wireBytes[__currentIndex+2]<<8) | __wireBytes[__currentIndex+3];
                __currentIndex += 4;
              }
              else
              {
                // Stopping early at the declared end is accepted. Fields that were not sent keep
                // whatever they held before.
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

  private void PackWireBytes(byte [] __destination, ref int __index, int __structSize)
  {
    __destination[__index++] = (byte)(__structSize>>24);
    __destination[__index++] = (byte)(__structSize>>16);
    __destination[__index++] = (byte)(__structSize>>8);
    __destination[__index++] = (byte)(__structSize);

    // The enum is written as its integer value, so renumbering VoIPCodecs changes the wire format.
    __destination[__index++] = (byte)(((int)codec)>>24);
    __destination[__index++] = (byte)(((int)codec)>>16);
    __destination[__index++] = (byte)(((int)codec)>>8);
    __destination[__index++] = (byte)(((int)codec));

    __destination[__index++] = (byte)(0);
    __destination[__index++] = (byte)(0);
    __destination[__index++] = (byte)(0);
    __destination[__index++] = (byte)(inUse ? 1 : 0);

    __destination[__index++] = (byte)(maxJitterBuffer >> 24);
    __destination[__index++] = (byte)(maxJitterBuffer >> 16);
    __destination[__index++] = (byte)(maxJitterBuffer >> 8);
    __destination[__index++] = (byte)(maxJitterBuffer);

    __destination[__index++] = (byte)(minJitterBuffer >> 24);
    __destination[__index++] = (byte)(minJitterBuffer >> 16);
    __destination[__index++] = (byte)(minJitterBuffer >> 8);
    __destination[__index++] = (byte)(minJitterBuffer);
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
                "codec",
                codec.ToString()
                },
                {
                "inUse",
                inUse
                },
                {
                "maxJitterBuffer",
                maxJitterBuffer
                },
                {
                "minJitterBuffer",
                minJitterBuffer
                }};
    }

    return jnode;
  }

  /// <summary>
  /// Set this struct from Json
  /// </summary>
  public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
  {

      // Enum.Parse also accepts numeric strings, and it throws on unknown names or a missing key.
      codec = (VoIPCodecs)System.Enum.Parse(typeof(VoIPCodecs), jvalue["codec"].ToString());

      inUse = (bool)jvalue["inUse"];

      // The explicit cast throws if the key is missing or the value does not fit in a uint.
      maxJitterBuffer = (uint)jvalue["maxJitterBuffer"];

      minJitterBuffer = (uint)jvalue["minJitterBuffer"];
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

    codecData otherStruct = (codecData)__otherObj;

    if (codec != otherStruct.codec)
    {
      return false;
    }

    if (inUse != otherStruct.inUse)
    {
      return false;
    }

    if (maxJitterBuffer != otherStruct.maxJitterBuffer)
    {
      return false;
    }

    if (minJitterBuffer != otherStruct.minJitterBuffer)
    {
      return false;
    }

    return true;
  }
}
}
