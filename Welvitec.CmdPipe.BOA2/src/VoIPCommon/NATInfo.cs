namespace Welvitec.CmdPipe.BOA2.VoIPCommon
{
/// <summary>
/// NAT Info
/// </summary>
public sealed class NATInfo: IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
{
  /// <summary>
  /// The list is readonly and created once. Callers change its contents in place, and FromJson and
  /// UnpackWireBytes append to it rather than replace it.
  /// </summary>
  private readonly System.Collections.Generic.List<PerChannelNAT> channelNATInfo;
  /// <summary>
  /// Initializes a new instance of the <see cref="NATInfo"/> class having default properties.
  /// </summary>
  public NATInfo()
  {
  channelNATInfo = new System.Collections.Generic.List<PerChannelNAT>();
  }

  /// <summary>
  /// Hold the local and remote IPV4/IPV6 address and ports
  /// </summary>
  public System.Collections.Generic.List<PerChannelNAT> ChannelNATInfo
  {
    get
    {
      return channelNATInfo;
    }
  }

  /// <summary>
  /// Wire size
  /// </summary>
  public int WireByteSize
  {
    get
    {
      // Example: two channels of N bytes each give 4 + 4 + 2N. The extra 4 is the element count.
      return 4 + __MemberSizeHelper1(channelNATInfo); // struct length self-descriptor (4) + member sizes
    }
  }

  /// <summary>
  /// Declare fixed size
  /// </summary>
  public bool SizeIsConstant
  {
    get { return false; }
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
      __structSize = (__wireBytes[__currentIndex]<<24) | (__wireBytes[__currentIndex + 1]<<16) |
                     (__wireBytes[__currentIndex + 2]<<8) | __wireBytes[__currentIndex + 3];
      __currentIndex += 4;

      // reject negative and too-small indexes, and ones that go off the end of the buffer provided
      if ((__structSize <= 4) || (__index + __structSize > __indexLimit))
      {
        __success = false;
      }
      else
      {
        // Unlike the scalar structs, success is not set true here. Each branch below decides it.
        __indexLimit = __index + __structSize;

        // channelNATInfo [PerChannelNAT] (struct)
        {
          // A body with no count word at all is treated as an empty list.
          if (__currentIndex == __indexLimit)
          {
            __success = true;
          }
          else if (!__UnpackHelper1(__wireBytes, ref __currentIndex, __indexLimit, channelNATInfo))
          {
            __success = false;
          }
          else
          {
            __success = true;
          }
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

    __PackHelper1(channelNATInfo, __destination, ref __index);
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
        {"channelNATInfo", __ToJsonHelper1(channelNATInfo)}
      };
    }

    return jnode;
  }

  /// <summary>
  /// Set this struct from Json
  /// </summary>
  public void FromJson(System.Text.Json.Nodes.JsonNode jvalue)
  {
    // The existing entries are not cleared first, so a reused instance accumulates items. A
    // missing key makes the cast inside the helper throw.
    __FromJsonHelper1(jvalue["channelNATInfo"], channelNATInfo);
  }

  System.Text.Json.Nodes.JsonNode __ToJsonHelper1(System.Collections.Generic.List<PerChannelNAT> __member)
  {
    System.Text.Json.Nodes.JsonNode jsonArray = new System.Text.Json.Nodes.JsonArray();

    foreach (PerChannelNAT __item in __member)
    {
      ((System.Text.Json.Nodes.JsonArray)jsonArray).Add(__item.ToJson());
    }

    return jsonArray;
  }

  void __FromJsonHelper1(System.Text.Json.Nodes.JsonNode jvalue, System.Collections.Generic.List<PerChannelNAT> __l)
  {
    // An explicit cast, so a non-array value throws.
    foreach (System.Text.Json.Nodes.JsonNode jo in (System.Text.Json.Nodes.JsonArray)jvalue)
    {
      var item1 = new PerChannelNAT();
      item1.FromJson(jo);
      __l.Add(item1);
    }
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

    NATInfo otherStruct = (NATInfo)__otherObj;

    // Lists are equal only when they have the same length and their elements match pairwise in
    // order.
    if (!__CompareHelper1(channelNATInfo, otherStruct.channelNATInfo))
    {
      return false;
    }

    return true;
  }

  private int __MemberSizeHelper1(System.Collections.Generic.List<PerChannelNAT> __member)
  {
    int __memberSize = 4; // uint element count

    foreach (PerChannelNAT __item in __member)
    {
      __memberSize += __item.WireByteSize;
    }

    return __memberSize;
  }

  private bool __UnpackHelper1(byte [] __wireBytes, ref int __currentIndex, int __indexLimit, System.Collections.Generic.List<PerChannelNAT> __sequenceList)
  {
    bool __success = true;

    if (__currentIndex + 4 <= __indexLimit)
    {
      uint __unpackCount = (((uint)__wireBytes[__currentIndex]) << 24) |
                           (((uint)__wireBytes[__currentIndex + 1]) << 16) |
                           (((uint)__wireBytes[__currentIndex + 2]) << 8) |
                            ((uint)__wireBytes[__currentIndex + 3]);
      __currentIndex += 4;

      // The count comes straight from the wire. The end-of-data check below is what stops a large
      // count once the bytes run out.
      for (int __i = 0; __i < __unpackCount; ++__i)
      {
        var __item = new PerChannelNAT();

        // Fewer items than the count is a failure. The items unpacked so far have already been
        // appended, though.
        if (__currentIndex == __indexLimit)
        {
          return false; // no more data
        }

        // Each item checks its own size word against the same limit and advances __currentIndex
        // past its declared size.
        if (!__item.UnpackWireBytes(__wireBytes, ref __currentIndex, __indexLimit))
        {
          return false;
        }

        // unpack okay - append this to the list
        __sequenceList.Add(__item);
      }

      return __success;
    }

    return false;
  }

  private void __PackHelper1(System.Collections.Generic.List<PerChannelNAT> __member, byte [] __destination, ref int __index)
  {
    // length prefix
    int __size = __member.Count;
    __destination[__index++] = (byte)(__size >> 24);
    __destination[__index++] = (byte)(__size >> 16);
    __destination[__index++] = (byte)(__size >> 8);
    __destination[__index++] = (byte)__size;

    foreach (PerChannelNAT __item in __member)
    {
      __item.PackWireBytes(__destination, ref __index);
    }
  }

  private bool __CompareHelper1(System.Collections.Generic.IEnumerable<PerChannelNAT> __item1, System.Collections.Generic.IEnumerable<PerChannelNAT> __item2)
  {
    System.Collections.Generic.IEnumerator<PerChannelNAT> __ie1 = __item1.GetEnumerator();
    System.Collections.Generic.IEnumerator<PerChannelNAT> __ie2 = __item2.GetEnumerator();

    try
    {
      while (__ie1.MoveNext())
      {
        if (!__ie2.MoveNext())
        {
          return false;
        }

        if (!__ie1.Current.ValueEquals(__ie2.Current))
        {
          return false;
        }
      }

      // If the second sequence has elements left over, the two are unequal.
      return !__ie2.MoveNext();
    }
    finally
    {
      __ie1.Dispose();
      __ie2.Dispose();
    }
  }
}
}
