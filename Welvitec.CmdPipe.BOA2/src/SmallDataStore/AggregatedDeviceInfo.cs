/*
 * Bundles a static and a dynamic device-info struct into one value and runs binary packing, JSON
 * and equality through its two parts, always static first and then dynamic. On the wire it is a
 * 4-byte big-endian total size followed by the two nested encodings. The constructor creates both
 * parts once and never replaces them, so unpacking and FromJson fill the existing objects in
 * place.
 */
namespace Welvitec.CmdPipe.BOA2.SmallDataStore
{
  using IBA.CmdPipe;
  using System;
  using System.Text.Json.Nodes;

  public sealed class AggregatedDeviceInfo : IBAWireStructMarshalingClass, IBAJsonClass, IBAObjectClass
  {
    public AggregatedDeviceInfo()
    {
      this.staticInfo = new StaticDeviceInfoStruct();
      this.dynamicInfo = new DynamicDeviceInfoStruct();
    }

    /// <summary>
    /// Returns the live nested object, so changes made through it show up in later packing, JSON
    /// and comparison.
    /// </summary>
    public StaticDeviceInfoStruct StaticInfo
    {
      get { return this.staticInfo; }
    }

    public DynamicDeviceInfoStruct DynamicInfo
    {
      get { return this.dynamicInfo; }
    }

    #region IBAWireStructMarshalingClass Impl
    public Int32 WireByteSize
    {
      get
      {
        int totalBytes = 4; // Sizeword

        totalBytes = totalBytes + this.staticInfo.WireByteSize;
        // The total is four header bytes plus each part's own size.
        totalBytes = totalBytes + this.dynamicInfo.WireByteSize;

        return totalBytes;
      }
    }

    public Boolean SizeIsConstant
    {
      get { return false; }
    }

    public Type ValueType()
    {
      return typeof(AggregatedDeviceInfo);
    }

    public object AsValue()
    {
      return this;
    }

    public Boolean UnpackWireBytes(byte[] __wireBytes)
    {
      int index = 0;

      return this.UnpackWireBytes(__wireBytes, ref index, __wireBytes.Length);
    }

    public Boolean UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
    {
      int startIndex = __index;
      int structSize = 0;
      Boolean result = startIndex + 4 <= __indexLimit;
      if (result)
      {
        structSize = (int) __wireBytes[startIndex] << 24 | (int) __wireBytes[startIndex + 1] << 16 | (int) __wireBytes[startIndex + 2] << 8 | (int) __wireBytes[startIndex + 3];
        startIndex += 4;
        // The header counts its own four bytes, so a size of 4 or less, or one past the limit, is
        // rejected.
        if (structSize <= 4 || __index + structSize > __indexLimit)
        {
          result = false;
        }
        else
        {
          // The nested unpacks are bounded by this struct's end. The else-if chain stops at the
          // first failure, so DynamicInfo is only read after StaticInfo succeeds. A struct that
          // ends right after its header, or right after StaticInfo, still succeeds and leaves the
          // unread parts as they were.
          __indexLimit = __index + structSize;
          // AggregatedDeviceInfo Struct StaticInfo...
          if (startIndex == __indexLimit)
            result = true;
          else if (!this.staticInfo.UnpackWireBytes(__wireBytes, ref startIndex, __indexLimit))
            result = false;

          // AggregatedDeviceInfo Struct DynamicInfo...
          else if (startIndex == __indexLimit)
            result = true;
          else if (!this.dynamicInfo.UnpackWireBytes(__wireBytes, ref startIndex, __indexLimit))
            result = false;
        }
      }
      if (result)
      {
        // The caller's index moves by the declared size, and only on success.
        __index = __index + structSize;
      }
      return result;
    }

    public byte[] PackWireBytes()
    {
      Int32 totalBytes = WireByteSize;
      byte[] __destination = new byte[totalBytes];
      int index = 0;

      this.PackWireBytes(__destination, ref index, totalBytes);

      return __destination;
    }

    public void PackWireBytes(byte[] __destination, ref int __index)
    {
      this.PackWireBytes(__destination, ref __index, this.WireByteSize);
    }

    private void PackWireBytes(byte[] __destination, ref int __index, Int32 __structSize)
    {
      __destination[__index++] = (byte)(__structSize >> 24);
      __destination[__index++] = (byte)(__structSize >> 16);
      __destination[__index++] = (byte)(__structSize >> 8);
      __destination[__index++] = (byte)(__structSize);

      // The order must match UnpackWireBytes: static, then dynamic.
      this.staticInfo.PackWireBytes(__destination, ref __index);
      this.dynamicInfo.PackWireBytes(__destination, ref __index);
    }
    #endregion IBAWireStructMarshalingClass Impl

    #region IBAJsonClass Impl
    public JsonNode ToJson()
    {
      return new JsonObject{
        { "staticInfo", this.staticInfo.ToJson() },
        { "dynamicInfo", this.dynamicInfo.ToJson() },
      };
    }

    public void FromJson(JsonNode jvalue)
    {
      // Each part reads its own sub-node in place; the part objects are not replaced.
      this.staticInfo.FromJson(jvalue["staticInfo"]);
      this.dynamicInfo.FromJson(jvalue["dynamicInfo"]);
    }
    #endregion IBAJsonClass Impl

    #region IBAObjectClass Impl
    public Boolean ValueEquals(IBAWireStructMarshalingClass __otherObj)
    {
      if (__otherObj == null)
      {
        return false;
      }
      // Any other type than AggregatedDeviceInfo makes the cast throw InvalidCastException.
      AggregatedDeviceInfo __cmp__ = (AggregatedDeviceInfo)__otherObj;
      if (!this.staticInfo.ValueEquals(__cmp__.staticInfo))
      {
        return false;
      }
      if (!this.dynamicInfo.ValueEquals(__cmp__.dynamicInfo))
      {
        return false;
      }
      return true;
    }
    #endregion IBAObjectClass Impl

    /// <summary>
    /// These are readonly, so the parts handed out by the properties stay the same objects for the
    /// life of this instance.
    /// </summary>
    private readonly StaticDeviceInfoStruct staticInfo;
    private readonly DynamicDeviceInfoStruct dynamicInfo;
  } // end AggregatedDeviceInfo
} // end DeviceSmallDataStore
