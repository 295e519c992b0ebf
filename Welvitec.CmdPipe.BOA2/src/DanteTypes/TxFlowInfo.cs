/*
 * Holds a flow id, a flow name and a slot count, and converts them to and from a big-endian record
 * and a JSON object. The record is a 4-byte size that counts itself, the 2-byte id, a 4-byte
 * length, the UTF-8 name with a trailing zero, and then the 2-byte slot count. Unpacking requires
 * the id but accepts records that end before the name or before the slot count. Omitted fields
 * keep their previous values.
 */
using System;
using System.Text;
using System.Text.Json.Nodes;
namespace Welvitec.CmdPipe.BOA2.DanteTypes;
public sealed class TxFlowInfo :
  IBAWireStructMarshalingClass,
  IBAJsonClass,
  IBAObjectClass
{
  private UInt16 flowId;
  private String flowName;
  private UInt16 numSlots;
  public UInt16 FlowId
  {
    get
    {
      return flowId;
    }
    set
    {
      flowId = value;
    }
  }
  public String FlowName
  {
    get
    {
      return flowName;
    }
    set
    {
      flowName = value;
    }
  }
  public UInt16 NumSlots
  {
    get
    {
      return numSlots;
    }
    set
    {
      numSlots = value;
    }
  }
  public int WireByteSize
  {
    get
    {
      int index;
      // The name term is its UTF-8 byte count plus 5, for the length prefix and the terminating
      // zero. For "ab" the total is 4 + 2 + 7 + 2 = 15. A null name makes the encoding call throw.
      index = 4 + 2 + (System.Text.Encoding.UTF8.GetBytes(flowName).Length + 5) + 2;
      return index;
    }
  }
  public bool SizeIsConstant
  {
    get
    {
      return false;
    }
  }
  public Type ValueType()
  {
    return typeof(TxFlowInfo);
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
        // The 2-byte flow id is the only field that must be present.
        value = value && (2 <= (__indexLimit - index));
        if (value)
        {
          flowId = (UInt16)(__wireBytes[index] << 8 | __wireBytes[index + 1]);
          index += 2;
          // With fewer than 4 bytes left, the name is treated as absent. That succeeds only if the
          // record ends right after the id, at a declared size of 6.
          if (4 > (__indexLimit - index))
            value = index == __indexLimit;
          else
          {
            UInt32 __byteLength;
            __byteLength = (UInt32)(__wireBytes[index] << 24 | __wireBytes[index + 1] << 16 | __wireBytes[index + 2] << 8 | __wireBytes[index + 3]);
            index += 4;
            // The length must fit within this record. A prefix with its top bit set becomes a huge
            // unsigned value and fails here as well.
            value = value && (__byteLength <= (UInt32)(__indexLimit - index));
            if (value)
            {
              // The length counts the trailing zero, which is dropped unchecked. A length of 0 or
              // 1 gives an empty name.
              if (__byteLength > 1)
                flowName = Encoding.UTF8.GetString(__wireBytes, index, (int)__byteLength - 1);
              else
                flowName = string.Empty;
              index += (int)__byteLength;
              // A record that ends right after the name succeeds with numSlots unchanged, while a
              // single leftover byte fails.
              if (2 > (__indexLimit - index))
                value = index == __indexLimit;
              else
              {
                numSlots = (UInt16)(__wireBytes[index] << 8 | __wireBytes[index + 1]);
                index += 2;
              }
            }
          }
        }
      }
    }
    // The caller's index moves by the declared size, so trailing bytes are skipped. On failure the
    // index is unchanged, though flowId, and possibly flowName, were already overwritten.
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
    __destination[__index++] = (byte)(flowId >> 8);
    __destination[__index++] = (byte)flowId;
    byte[] __txMesgBytes;
    int __txMesgBytesLength;
    __txMesgBytes = Encoding.UTF8.GetBytes(flowName);
    __txMesgBytesLength = __txMesgBytes.Length + 1;
    __destination[__index++] = (byte)(__txMesgBytesLength >> 24);
    __destination[__index++] = (byte)(__txMesgBytesLength >> 16);
    __destination[__index++] = (byte)(__txMesgBytesLength >> 8);
    __destination[__index++] = (byte)__txMesgBytesLength;
    __txMesgBytes.CopyTo(__destination, __index);
    __index += __txMesgBytes.Length;
    __destination[__index++] = (byte)0;
    __destination[__index++] = (byte)(numSlots >> 8);
    __destination[__index++] = (byte)numSlots;
  }
  public JsonNode ToJson()
  {
    return new JsonObject(null)
{
{
"flowId",
flowId
},
{
"flowName",
flowName
},
{
"numSlots",
numSlots
}
};
  }
  public void FromJson(JsonNode jvalue)
  {
    // A missing numeric key makes its cast throw. A missing flowName leaves the name null, after
    // which WireByteSize and packing throw.
    flowId = (ushort)jvalue["flowId"];
    flowName = (string)jvalue["flowName"];
    numSlots = (ushort)jvalue["numSlots"];
  }
  public bool ValueEquals(IBAWireStructMarshalingClass __otherObj)
  {
    TxFlowInfo nVal;
    if (__otherObj == null)
      return false;
    nVal = (TxFlowInfo)__otherObj;
    if (flowId != nVal.flowId)
      return false;
    if (flowName != nVal.flowName)
      return false;
    if (numSlots != nVal.numSlots)
      return false;
    return true;
  }
  public TxFlowInfo()
  {
    flowId = (ushort)0;
    flowName = string.Empty;
    numSlots = (ushort)0;
  }
}
