/*
 * Wraps one multicast flag as an 8-byte big-endian record (a 4-byte size that counts itself, then
 * a 4-byte flag field) and as a one-property JSON object. Unpacking requires the whole flag field,
 * while packing puts the flag only in the last of its four bytes.
 */
using System;
using System.Text.Json.Nodes;
namespace Welvitec.CmdPipe.BOA2.DanteTypes;
public sealed class RxFlowInfo :
  IBAWireStructMarshalingClass,
  IBAJsonClass,
  IBAObjectClass
{
  private bool multicast;
  public bool Multicast
  {
    get
    {
      return multicast;
    }
    set
    {
      multicast = value;
    }
  }
  public int WireByteSize
  {
    get
    {
      int index;
      // The 4-byte size header plus the 4-byte flag field.
      index = 4 + 4;
      return index;
    }
  }
  public bool SizeIsConstant
  {
    get
    {
      return true;
    }
  }
  public Type ValueType()
  {
    return typeof(RxFlowInfo);
  }
  public object AsValue()
  {
    return this;
  }
  public bool UnpackWireBytes(byte[] __wireBytes)
  {
    int x = 0;
    return UnpackWireBytes(__wireBytes, ref x, __wireBytes.Length);
  }
  public bool UnpackWireBytes(byte[] __wireBytes, ref int __index, int __indexLimit)
  {
    int index;
    int __structSize;
    bool value;
    value = false;
    index = __index;
    __structSize = 0;
    value = true;
    value = value && (4 <= (__indexLimit - __index));
    if (value)
    {
      __structSize = __wireBytes[index] << 24 | __wireBytes[index + 1] << 16 | __wireBytes[index + 2] << 8 | __wireBytes[index + 3];
      index += 4;
      value = value && (4 < __structSize);
      value = value && ((__index + __structSize) <= __indexLimit);
      if (value)
      {
        __indexLimit = __index + __structSize;
        // The flag field must be complete, so a declared size of 5, 6 or 7 fails here. A larger
        // size succeeds, and its extra bytes are skipped when the caller's index advances by the
        // declared size.
        value = value && ((index + 4) <= __indexLimit);
        if (value)
        {
          // Any nonzero byte among the four counts as true, so 00 00 01 00 reads as multicast even
          // though packing only writes 00 00 00 01.
          multicast = (bool)(__wireBytes[index] != 0 || __wireBytes[index + 1] != 0 || __wireBytes[index + 2] != 0 || __wireBytes[index + 3] != 0);
          index += 4;
        }
      }
    }
    // On failure both the caller's index and the flag are left as they were.
    if (value)
      __index = __index + __structSize;
    return value;
  }
  public byte[] PackWireBytes()
  {
    int structSize;
    byte[] wireBytes;
    int tempI;
    structSize = WireByteSize;
    wireBytes = new byte[structSize];
    tempI = 0;
    PackWireBytes(wireBytes, ref tempI, structSize);
    return wireBytes;
  }
  public void PackWireBytes(byte[] __destination, ref int __index)
  {
    PackWireBytes(__destination, ref __index, WireByteSize);
  }
  private void PackWireBytes(byte[] __destination, ref int __index, int __structSize)
  {
    __destination[__index++] = (byte)(__structSize >> 24);
    __destination[__index++] = (byte)(__structSize >> 16);
    __destination[__index++] = (byte)(__structSize >> 8);
    __destination[__index++] = (byte)__structSize;
    __destination[__index++] = (byte)0;
    __destination[__index++] = (byte)0;
    __destination[__index++] = (byte)0;
    __destination[__index++] = (byte)(multicast ? 1 : 0);
  }
  public JsonNode ToJson()
  {
    return new JsonObject
    {
      {
        "multicast",
        (JsonNode)multicast
      }
    };
  }
  public void FromJson(JsonNode jvalue)
  {
    multicast = (bool)jvalue["multicast"];
  }
  /// <summary>
  /// A null argument gives false, and an argument of another type makes the cast throw.
  /// </summary>
  public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
  {
    RxFlowInfo nVal;
    if (__otherObj == null)
      return false;
    nVal = (RxFlowInfo)__otherObj;
    if (multicast != nVal.multicast)
      return false;
    return true;
  }
  public RxFlowInfo()
  {
    multicast = false;
  }
}
